/*
 * Runs a level-start target briefing and then turns it into an in-game target display. Start
 * pauses the game with the "game" child and the camera hidden and the "targetTip" child shown.
 * TipInit lays out the one or two required icons from GameUI's target1 and target2 with their
 * request_target counts. When onBeginClick runs it unpauses and shows the game. TargetInit then
 * moves the same icons into two rows and calls GameUI's matching Set method with 0. Each icon is a
 * fixed "animalUI/<name>" and "animalUI/txt_<name>" pair chosen by a switch on the target number.
 */
using UnityEngine;

public class TargetManager : MonoBehaviour
{
	/// <summary>
	/// Camera object hidden by Start and shown again by onBeginClick, so it must be assigned in the
	/// inspector or both methods throw.
	/// </summary>
	public GameObject action_camera;
	// Use this for initialization
	void Start ()
	{
		// TipInit only places and labels children; the visibility switches after it decide which
		// panel is shown. The "animalUI" child is never toggled here, so the icons stay in
		// whatever active state the scene gives them.
		TipInit ();
		transform.Find ("game").gameObject.SetActive (false);
		transform.Find ("targetTip").gameObject.SetActive (true);
		action_camera.SetActive (false);
		// Setting Time.timeScale to 0 stops time-scaled updates and physics until onBeginClick
		// sets it back to 1, so the briefing holds the game frozen.
		Time.timeScale = 0;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	/// <summary>
	/// Undoes each step of Start in mirror order. Nothing in this class calls it, so something
	/// outside must call it by name. Running it twice would call TargetInit again and repeat the
	/// same placements and Set calls.
	/// </summary>
	void onBeginClick ()
	{
		Time.timeScale = 1;
		transform.Find ("game").gameObject.SetActive (true);
		transform.Find ("targetTip").gameObject.SetActive (false);
		action_camera.SetActive (true);
		// Runs after the game view is active, so the icons are moved into their in-game rows and
		// the counters are reset only once play begins.
		TargetInit ();
	}

	void TipInit ()
	{
		// The level label shows MadLevelManager.MadLevel.arguments as it is, with no formatting.
		transform.Find ("targetTip/txt_level").GetComponent<UILabel> ().text = MadLevelManager.MadLevel.arguments;
		// The first target goes in the left slot with its icon at (-73, -10) and its count at
		// (-28, -44). For example, target1 = 2 with request_target1 = 5 gives the elephant there
		// with "X 5". Values 6, 7 or anything past 12 match no case, so nothing is moved or
		// labelled.
		switch (GameUI.Instance.target1) {
		case 0:
			transform.Find ("animalUI/zebra").localPosition = new Vector3 (-73f, -10f, 0);
			transform.Find ("animalUI/txt_zebra").localPosition = new Vector3 (-28f, -44f, 0);
			transform.Find ("animalUI/txt_zebra").GetComponent<UILabel> ().text = "X "+GameUI.Instance.request_target1.ToString ();
			break;
		case 1:
			transform.Find ("animalUI/stag").localPosition = new Vector3 (-73f, -10f, 0);
			transform.Find ("animalUI/txt_stag").localPosition = new Vector3 (-28f, -44f, 0);
			transform.Find ("animalUI/txt_stag").GetComponent<UILabel> ().text = "X "+GameUI.Instance.request_target1.ToString ();
			break;
		case 2:
			transform.Find ("animalUI/elephant").localPosition = new Vector3 (-73f, -10f, 0);
			transform.Find ("animalUI/txt_elephant").localPosition = new Vector3 (-28f, -44f, 0);
			transform.Find ("animalUI/txt_elephant").GetComponent<UILabel> ().text = "X "+GameUI.Instance.request_target1.ToString ();
			break;
		case 3:
			transform.Find ("animalUI/bear").localPosition = new Vector3 (-73f, -10f, 0);
			transform.Find ("animalUI/txt_bear").localPosition = new Vector3 (-28f, -44f, 0);
			transform.Find ("animalUI/txt_bear").GetComponent<UILabel> ().text = "X "+GameUI.Instance.request_target1.ToString ();
			break;
		case 4:
			transform.Find ("animalUI/lion").localPosition = new Vector3 (-73f, -10f, 0);
			transform.Find ("animalUI/txt_lion").localPosition = new Vector3 (-28f, -44f, 0);
			transform.Find ("animalUI/txt_lion").GetComponent<UILabel> ().text = "X "+GameUI.Instance.request_target1.ToString ();
			break;
		case 5:
			// The score target has its own layout: the label sits to the right at (67, -7), and it
			// shows the bare request number with no "X " prefix, because it is a total and not a
			// count of animals.
			transform.Find ("animalUI/score").localPosition = new Vector3 (-71f, -7f, 0);
			transform.Find ("animalUI/txt_score").localPosition = new Vector3 (67f, -7f, 0);
			transform.Find ("animalUI/txt_score").GetComponent<UILabel> ().text = GameUI.Instance.request_target1.ToString ();
			break;
		case 8:
			transform.Find ("animalUI/goat").localPosition = new Vector3 (-73f, -10f, 0);
			transform.Find ("animalUI/txt_goat").localPosition = new Vector3 (-28f, -44f, 0);
			transform.Find ("animalUI/txt_goat").GetComponent<UILabel> ().text = "X "+GameUI.Instance.request_target1.ToString ();
			break;
		case 9:
			transform.Find ("animalUI/rabbit").localPosition = new Vector3 (-73f, -10f, 0);
			transform.Find ("animalUI/txt_rabbit").localPosition = new Vector3 (-28f, -44f, 0);
			transform.Find ("animalUI/txt_rabbit").GetComponent<UILabel> ().text = "X "+GameUI.Instance.request_target1.ToString ();
			break;
		case 10:
			transform.Find ("animalUI/hippo").localPosition = new Vector3 (-73f, -10f, 0);
			transform.Find ("animalUI/txt_hippo").localPosition = new Vector3 (-28f, -44f, 0);
			transform.Find ("animalUI/txt_hippo").GetComponent<UILabel> ().text = "X "+GameUI.Instance.request_target1.ToString ();
			break;
		case 11:
			transform.Find ("animalUI/rhin").localPosition = new Vector3 (-73f, -10f, 0);
			transform.Find ("animalUI/txt_rhin").localPosition = new Vector3 (-28f, -44f, 0);
			transform.Find ("animalUI/txt_rhin").GetComponent<UILabel> ().text = "X "+GameUI.Instance.request_target1.ToString ();
			break;
		case 12:
			transform.Find ("animalUI/croco").localPosition = new Vector3 (-73f, -10f, 0);
			transform.Find ("animalUI/txt_croco").localPosition = new Vector3 (-28f, -44f, 0);
			transform.Find ("animalUI/txt_croco").GetComponent<UILabel> ().text = "X "+GameUI.Instance.request_target1.ToString ();
			break;
		}

		// When both targets are the same value, this block is skipped. The single icon then keeps
		// the left slot and the request_target1 text. Without the check, the same icon would be
		// moved to the right slot and relabelled with request_target2.
		if (GameUI.Instance.target1 != GameUI.Instance.target2) {
			// The second target takes the right slot, shifted by 129 in x from the left one: icon
			// at (56, -10), label at (95, -44). For example, target2 = 9 with request_target2 = 3
			// puts the rabbit there with "X 3". There is no case 5, so a score second target is
			// never placed.
			switch (GameUI.Instance.target2) {
			case 0:
				transform.Find ("animalUI/zebra").localPosition = new Vector3 (56f, -10f, 0);
				transform.Find ("animalUI/txt_zebra").localPosition = new Vector3 (95f, -44f, 0);
				transform.Find ("animalUI/txt_zebra").GetComponent<UILabel> ().text = "X "+GameUI.Instance.request_target2.ToString ();
				break;
			case 1:
				transform.Find ("animalUI/stag").localPosition = new Vector3 (56f, -10f, 0);
				transform.Find ("animalUI/txt_stag").localPosition = new Vector3 (95f, -44f, 0);
				transform.Find ("animalUI/txt_stag").GetComponent<UILabel> ().text = "X "+GameUI.Instance.request_target2.ToString ();
				break;
			case 2:
				transform.Find ("animalUI/elephant").localPosition = new Vector3 (56f, -10f, 0);
				transform.Find ("animalUI/txt_elephant").localPosition = new Vector3 (95f, -44f, 0);
				transform.Find ("animalUI/txt_elephant").GetComponent<UILabel> ().text = "X "+GameUI.Instance.request_target2.ToString ();
				break;
			case 3:
				transform.Find ("animalUI/bear").localPosition = new Vector3 (56f, -10f, 0);
				transform.Find ("animalUI/txt_bear").localPosition = new Vector3 (95f, -44f, 0);
				transform.Find ("animalUI/txt_bear").GetComponent<UILabel> ().text = "X "+GameUI.Instance.request_target2.ToString ();
				break;
			case 4:
				transform.Find ("animalUI/lion").localPosition = new Vector3 (56f, -10f, 0);
				transform.Find ("animalUI/txt_lion").localPosition = new Vector3 (95f, -44f, 0);
				transform.Find ("animalUI/txt_lion").GetComponent<UILabel> ().text = "X "+GameUI.Instance.request_target2.ToString ();
				break;

			case 8:
				transform.Find ("animalUI/goat").localPosition = new Vector3 (56f, -10f, 0);
				transform.Find ("animalUI/txt_goat").localPosition = new Vector3 (95f, -44f, 0);
				transform.Find ("animalUI/txt_goat").GetComponent<UILabel> ().text = "X "+GameUI.Instance.request_target2.ToString ();
				break;
			case 9:
				transform.Find ("animalUI/rabbit").localPosition = new Vector3 (56f, -10f, 0);
				transform.Find ("animalUI/txt_rabbit").localPosition = new Vector3 (95f, -44f, 0);
				transform.Find ("animalUI/txt_rabbit").GetComponent<UILabel> ().text = "X "+GameUI.Instance.request_target2.ToString ();
				break;
			case 10:
				transform.Find ("animalUI/hippo").localPosition = new Vector3 (56f, -10f, 0);
				transform.Find ("animalUI/txt_hippo").localPosition = new Vector3 (95f, -44f, 0);
				transform.Find ("animalUI/txt_hippo").GetComponent<UILabel> ().text = "X "+GameUI.Instance.request_target2.ToString ();
				break;
			case 11:
				transform.Find ("animalUI/rhin").localPosition = new Vector3 (56f, -10f, 0);
				transform.Find ("animalUI/txt_rhin").localPosition = new Vector3 (95f, -44f, 0);
				transform.Find ("animalUI/txt_rhin").GetComponent<UILabel> ().text = "X "+GameUI.Instance.request_target2.ToString ();
				break;
			case 12:
				transform.Find ("animalUI/croco").localPosition = new Vector3 (56f, -10f, 0);
				transform.Find ("animalUI/txt_croco").localPosition = new Vector3 (95f, -44f, 0);
				transform.Find ("animalUI/txt_croco").GetComponent<UILabel> ().text = "X "+GameUI.Instance.request_target2.ToString ();
				break;
			}
		}
	}

	/// <summary>
	/// Moves the target icons to the in-game layout: target1 on the row at y 144 and target2 on the
	/// row at y 75. Each label sits 78 units right of its icon. It then calls GameUI's Set method
	/// for that target with 0. The shown labels are not rewritten, so they keep the "X n" text from
	/// TipInit unless GameUI changes them.
	/// </summary>
	void TargetInit ()
	{
		// The same case list as TipInit, so a target value with no case there also gets no
		// placement or Set call here.
		switch (GameUI.Instance.target1) {
		case 0:
			transform.Find ("animalUI/zebra").localPosition = new Vector3 (-393f, 144f, 0);
			// The icon scale is forced back to one, so any scale the icon had during the briefing
			// does not carry into play.
			transform.Find ("animalUI/zebra").localScale = Vector3.one;
			transform.Find ("animalUI/txt_zebra").localPosition = new Vector3 (-315f, 141f, 0);
			GameUI.Instance.SetZebra (0);
			break;
		case 1:
			transform.Find ("animalUI/stag").localPosition = new Vector3 (-393f, 144f, 0);
			transform.Find ("animalUI/stag").localScale = Vector3.one;
			transform.Find ("animalUI/txt_stag").localPosition = new Vector3 (-315f, 141f, 0);
			GameUI.Instance.SetStag (0);
			break;
		case 2:
			transform.Find ("animalUI/elephant").localPosition = new Vector3 (-393f, 144f, 0);
			transform.Find ("animalUI/elephant").localScale = Vector3.one;
			transform.Find ("animalUI/txt_elephant").localPosition = new Vector3 (-315f, 141f, 0);
			GameUI.Instance.SetElephant (0);
			break;
		case 3:
			transform.Find ("animalUI/bear").localPosition = new Vector3 (-393f, 144f, 0);
			transform.Find ("animalUI/bear").localScale = Vector3.one;
			transform.Find ("animalUI/txt_bear").localPosition = new Vector3 (-315f, 141f, 0);
			GameUI.Instance.SetBear (0);
			break;
		case 4:
			transform.Find ("animalUI/lion").localPosition = new Vector3 (-393f, 144f, 0);
			transform.Find ("animalUI/lion").localScale = Vector3.one;
			transform.Find ("animalUI/txt_lion").localPosition = new Vector3 (-315f, 141f, 0);
			GameUI.Instance.SetLion (0);
			break;
		case 5:
			// The score pair uses its own positions, with the label 46 units below the icon. Its
			// scale is not reset.
			transform.Find ("animalUI/score").localPosition = new Vector3 (-350f, 151f, 0);
			transform.Find ("animalUI/txt_score").localPosition = new Vector3 (-360f, 105f, 0);
			GameUI.Instance.SetScore (0);
			break;
		case 8:
			transform.Find ("animalUI/goat").localPosition = new Vector3 (-393f, 144f, 0);
			transform.Find ("animalUI/goat").localScale = Vector3.one;
			transform.Find ("animalUI/txt_goat").localPosition = new Vector3 (-315f, 141f, 0);
			GameUI.Instance.SetGoat (0);
			break;
		case 9:
			transform.Find ("animalUI/rabbit").localPosition = new Vector3 (-393f, 144f, 0);
			transform.Find ("animalUI/rabbit").localScale = Vector3.one;
			transform.Find ("animalUI/txt_rabbit").localPosition = new Vector3 (-315f, 141f, 0);
			GameUI.Instance.SetRabbit (0);
			break;
		case 10:
			transform.Find ("animalUI/hippo").localPosition = new Vector3 (-393f, 144f, 0);
			transform.Find ("animalUI/hippo").localScale = Vector3.one;
			transform.Find ("animalUI/txt_hippo").localPosition = new Vector3 (-315f, 141f, 0);
			GameUI.Instance.SetHippo (0);
			break;
		case 11:
			transform.Find ("animalUI/rhin").localPosition = new Vector3 (-393f, 144f, 0);
			transform.Find ("animalUI/rhin").localScale = Vector3.one;
			transform.Find ("animalUI/txt_rhin").localPosition = new Vector3 (-315f, 141f, 0);
			GameUI.Instance.SetRhin (0);
			break;
		case 12:
			transform.Find ("animalUI/croco").localPosition = new Vector3 (-393f, 144f, 0);
			transform.Find ("animalUI/croco").localScale = Vector3.one;
			transform.Find ("animalUI/txt_croco").localPosition = new Vector3 (-315f, 141f, 0);
			GameUI.Instance.SetCroco (0);
			break;
		}

		// This skips the second row for a shared target, as in TipInit. Without the check, the
		// icon would move down to y 75 and its Set method would be called with 0 a second time.
		if (GameUI.Instance.target1 != GameUI.Instance.target2) {
			switch (GameUI.Instance.target2) {
			case 0:
				transform.Find ("animalUI/zebra").localPosition = new Vector3 (-393f, 75f, 0);
				transform.Find ("animalUI/zebra").localScale = Vector3.one;
				transform.Find ("animalUI/txt_zebra").localPosition = new Vector3 (-315f, 75f, 0);
				GameUI.Instance.SetZebra (0);
				break;
			case 1:
				transform.Find ("animalUI/stag").localPosition = new Vector3 (-393f, 75f, 0);
				transform.Find ("animalUI/stag").localScale = Vector3.one;
				transform.Find ("animalUI/txt_stag").localPosition = new Vector3 (-315f, 75f, 0);
				GameUI.Instance.SetStag (0);
				break;
			case 2:
				transform.Find ("animalUI/elephant").localPosition = new Vector3 (-393f, 75f, 0);
				transform.Find ("animalUI/elephant").localScale = Vector3.one;
				transform.Find ("animalUI/txt_elephant").localPosition = new Vector3 (-315f, 75f, 0);
				GameUI.Instance.SetElephant (0);
				break;
			case 3:
				transform.Find ("animalUI/bear").localPosition = new Vector3 (-393f, 75f, 0);
				transform.Find ("animalUI/bear").localScale = Vector3.one;
				transform.Find ("animalUI/txt_bear").localPosition = new Vector3 (-315f, 75f, 0);
				GameUI.Instance.SetBear (0);
				break;
			case 4:
				transform.Find ("animalUI/lion").localPosition = new Vector3 (-393f, 75f, 0);
				transform.Find ("animalUI/lion").localScale = Vector3.one;
				transform.Find ("animalUI/txt_lion").localPosition = new Vector3 (-315f, 75f, 0);
				GameUI.Instance.SetLion (0);
				break;

			case 8:
				transform.Find ("animalUI/goat").localPosition = new Vector3 (-393f, 75f, 0);
				transform.Find ("animalUI/goat").localScale = Vector3.one;
				transform.Find ("animalUI/txt_goat").localPosition = new Vector3 (-315f, 75f, 0);
				GameUI.Instance.SetGoat (0);
				break;
			case 9:
				transform.Find ("animalUI/rabbit").localPosition = new Vector3 (-393f, 75f, 0);
				transform.Find ("animalUI/rabbit").localScale = Vector3.one;
				transform.Find ("animalUI/txt_rabbit").localPosition = new Vector3 (-315f, 75f, 0);
				GameUI.Instance.SetRabbit (0);
				break;
			case 10:
				transform.Find ("animalUI/hippo").localPosition = new Vector3 (-393f, 75f, 0);
				transform.Find ("animalUI/hippo").localScale = Vector3.one;
				transform.Find ("animalUI/txt_hippo").localPosition = new Vector3 (-315f, 75f, 0);
				GameUI.Instance.SetHippo (0);
				break;
			case 11:
				transform.Find ("animalUI/rhin").localPosition = new Vector3 (-393f, 75f, 0);
				transform.Find ("animalUI/rhin").localScale = Vector3.one;
				transform.Find ("animalUI/txt_rhin").localPosition = new Vector3 (-315f, 75f, 0);
				GameUI.Instance.SetRhin (0);
				break;
			case 12:
				transform.Find ("animalUI/croco").localPosition = new Vector3 (-393f, 75f, 0);
				transform.Find ("animalUI/croco").localScale = Vector3.one;
				transform.Find ("animalUI/txt_croco").localPosition = new Vector3 (-315f, 75f, 0);
				GameUI.Instance.SetCroco (0);
				break;
			}
		}

	}
}
