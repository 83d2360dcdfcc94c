using UnityEngine;

/// <summary>
/// The level's goal and its in-game counters. Sits on the level's UI root beside TargetManager;
/// target codes as TargetManager's summary says. Each SetX resets its count with 0 and adds any
/// other value, then shows the count on animalUI/txt_x.
/// </summary>
public class GameUI : MonoBehaviour
{
	public static GameUI Instance;
	public int target1;
	public int target2;
	public int request_target1;
	public int request_target2;
	private int score, zebra, stag, elephant, bear, lion, goat, rabbit, hippo, rhin, croco;

	void Awake ()
	{
		Instance = this;
	}

	public void SetScore (int n)
	{
		score = Count (score, n);
		transform.Find ("animalUI/txt_score").GetComponent<UILabel> ().text = score.ToString ();
	}

	public void SetZebra (int n) { zebra = Show ("zebra", Count (zebra, n)); }
	public void SetStag (int n) { stag = Show ("stag", Count (stag, n)); }
	public void SetElephant (int n) { elephant = Show ("elephant", Count (elephant, n)); }
	public void SetBear (int n) { bear = Show ("bear", Count (bear, n)); }
	public void SetLion (int n) { lion = Show ("lion", Count (lion, n)); }
	public void SetGoat (int n) { goat = Show ("goat", Count (goat, n)); }
	public void SetRabbit (int n) { rabbit = Show ("rabbit", Count (rabbit, n)); }
	public void SetHippo (int n) { hippo = Show ("hippo", Count (hippo, n)); }
	public void SetRhin (int n) { rhin = Show ("rhin", Count (rhin, n)); }
	public void SetCroco (int n) { croco = Show ("croco", Count (croco, n)); }

	int Count (int count, int n)
	{
		return n == 0 ? 0 : count + n;
	}

	int Show (string animal, int count)
	{
		transform.Find ("animalUI/txt_" + animal).GetComponent<UILabel> ().text = "X " + count;
		return count;
	}
}
