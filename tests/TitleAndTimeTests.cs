/*
 * These tests cover the title scene's click handling and the TimeUtil formatters. Title resets
 * level progress in PlayerPrefs. A click inside START stores the level keys and loads scene 0,
 * while a miss leaves both untouched. Console output is captured during the click because drawn
 * GUI text is written there.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in keeps its state in statics, so tests must not run side by side.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class TitleAndTimeTests {
    [Fact]
    public void TitleResetsProgressDrawsAndStartClickStoresLevelsAndLoadsSceneZero() {
        // DeleteAll clears keys left by earlier tests, and level2 is set to 1 so the reset to 0 is
        // observable.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("level2", 1);
        Scenes.Title();
        Assert.Equal(0, PlayerPrefs.GetInt("level1"));
        Assert.Equal(0, PlayerPrefs.GetInt("level2"));

        TextWriter console = Console.Out;
        var drawn = new StringWriter();
        Console.SetOut(drawn);
        try {
            Engine.Click(640, 560);
        } finally {
            Console.SetOut(console);
        }
        Assert.Contains("\"welcome\"", drawn.ToString());
        Assert.Contains("\"START\"", drawn.ToString());
        Assert.Equal(1, PlayerPrefs.GetInt("curLevel"));
        Assert.Equal(2, PlayerPrefs.GetInt("totalLevels"));
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void ClickOutsideStartStoresAndLoadsNothing() {
        PlayerPrefs.DeleteAll();
        Scenes.Title();
        // y 530 falls outside the START button, while y 560 is inside it.
        Engine.Click(640, 530);
        Assert.False(PlayerPrefs.HasKey("curLevel"));
        Assert.False(PlayerPrefs.HasKey("totalLevels"));
        Assert.Equal(-1, Application.loadedLevel);
    }

    [Fact]
    public void FormatsMilliSecondsByDigitCountAndHour() {
        // 65432 ms is 1 min 5 s 432 ms. One digit gives "4", the default two give "43", and 65070
        // gives "07" with its leading zero kept. 3725432 ms shows 62 minutes unless the hour flag
        // splits it into "1:02".
        Assert.Equal("01:05:4", TimeUtil.FormatMilliSecondsToString(65432, 1));
        Assert.Equal("01:05:43", TimeUtil.FormatMilliSecondsToString(65432));
        Assert.Equal("01:05:07", TimeUtil.FormatMilliSecondsToString(65070));
        Assert.Equal("01:05:432", TimeUtil.FormatMilliSecondsToString(65432, 3));
        Assert.Equal("01:05:043", TimeUtil.FormatMilliSecondsToString(65043, 3));
        Assert.Equal("01:05:007", TimeUtil.FormatMilliSecondsToString(65007, 3));
        Assert.Equal("62:05:43", TimeUtil.FormatMilliSecondsToString(3725432));
        Assert.Equal("1:02:05:43", TimeUtil.FormatMilliSecondsToString(3725432, 2, true));
    }

    [Fact]
    public void FormatsSecondsWithAndWithoutHours() {
        // 3725 s is 1 h 2 min 5 s, shown with an hour by default. Passing false folds the hour
        // into 62 minutes.
        Assert.Equal("01:05", TimeUtil.FormatSecondToString(65));
        Assert.Equal("10:50", TimeUtil.FormatSecondToString(650));
        Assert.Equal("1:02:05", TimeUtil.FormatSecondToString(3725));
        Assert.Equal("1:12:15", TimeUtil.FormatSecondToString(4335));
        Assert.Equal("62:05", TimeUtil.FormatSecondToString(3725, false));
    }
}
