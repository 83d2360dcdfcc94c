using System;

/// <summary>
/// 时间工具类
/// </summary>
public class TimeUtil
{
    /// <summary>
    /// 零
    /// </summary>
    private const string ZERO = "0";

    /// <summary>
    /// 双零
    /// </summary>
    private const string DOUBLE_ZERO = "00";

    /// <summary>
    /// 构造函数
    /// </summary>
    private TimeUtil()
    { }

    /// <summary>
    /// 格式化毫秒为字符串
    /// </summary>
    /// <param name="time">时间，单位为：毫秒</param>
    /// <param name="milliSecondsDigitNum">毫秒位数，默认2位</param>
    /// <param name="isShowHour">是否显示小时，默认false</param>
    public static string FormatMilliSecondsToString(int time, int milliSecondsDigitNum = 2, bool isShowHour = false)
    {
        // Example: 65432 ms gives 65 s and 432 ms.
        var seconds = time / 1000;
        var milliSeconds = time % 1000;

        // With 1 digit only tenths are kept (432 becomes 4, giving "01:05:4"). With 2 digits
        // hundredths are kept and padded to two (432 becomes 43, giving "01:05:43"). Any other
        // value keeps all three digits, padded (7 gives "007").
        if (milliSecondsDigitNum == 1)
        {
            milliSeconds = milliSeconds / 100;
            return String.Format("{0}:{1}", FormatSecondToString(seconds, isShowHour), milliSeconds);
        }
        else if (milliSecondsDigitNum == 2)
        {
            milliSeconds = milliSeconds / 10;
            // isShowHour defaults to false, so for an hour or more the minutes run on past 59.
            return String.Format("{0}:{1}", FormatSecondToString(seconds, isShowHour),
                                           (milliSeconds < 10 ? ZERO + milliSeconds : milliSeconds.ToString()));
        }
        else
        {
            return String.Format("{0}:{1}", FormatSecondToString(seconds, isShowHour),
                                           (milliSeconds < 10 ? DOUBLE_ZERO + milliSeconds :
                                            (milliSeconds < 100 ? ZERO + milliSeconds : milliSeconds.ToString())));
        }
    }

    /// <summary>
    /// 格式化秒为字符串
    /// </summary>
    /// <param name="seconds">时间，单位为：秒</param>
    /// <param name="isShowHour">是否显示小时，默认为true</param>
    public static string FormatSecondToString(int seconds, bool isShowHour = true)
    {
        // Example: 65 s gives "01:05". With 3725 s there are 62 minutes and 5 seconds, and with
        // hours shown this becomes "1:02:05". The hour is not padded.
        var minute = seconds / 60;
        var second = seconds - minute * 60;

        // With hours not shown the minutes run on past 59: 3725 s gives "62:05".
        var timeStr = string.Empty;

        //是否显示小时
        if (minute < 60 || !isShowHour)
            timeStr = String.Format("{0}:{1}", minute < 10 ? ZERO + minute : minute.ToString(), second < 10 ? ZERO + second : second.ToString());
        else
        {
            var hour = seconds / 3600;
            minute = minute - hour * 60;

            timeStr = String.Format("{0}:{1}:{2}", hour, minute < 10 ? ZERO + minute : minute.ToString(), second < 10 ? ZERO + second : second.ToString());
        }

        return timeStr;
    }

}
