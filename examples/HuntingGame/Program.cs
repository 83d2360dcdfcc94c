/*
 * Drives the game's scripts from text commands. Main splits each input line into words, with
 * double quotes keeping a phrase as one word, and Run picks the action by the first word. The
 * title and level commands rebuild the scene through Scenes, and level keeps its UI root in root,
 * which begin, hit, predict and stun need, so a level has to be loaded first. After each action
 * the Print helpers read state back from the scene objects. Bad numbers or missing words print the
 * usage line; any other exception prints its message, and the loop goes on reading.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// Plays Unity's part for the game's scripts: reads one command a line from standard input, sends
/// the engine's messages and the player's clicks and shots, and prints what changed.
/// </summary>
static class Program
{
	const string Usage = "usage: title | click X Y | level TITLE T1 R1 T2 R2 | begin | hit ANIMAL DAMAGE [BODY]"
		+ " | predict ANIMAL DAMAGE head|body | stun ANIMAL | wait SECONDS | ms MS DIGITS [hour] | sec SECONDS [nohour]";
	static GameObject root;

	static void Main ()
	{
		string line;
		while ((line = Console.ReadLine ()) != null) {
			// A quoted run or a run of non-spaces makes one word, and the quotes are then trimmed:
			// level "Level 1" 0 2 4 1 gives six words, the second being Level 1.
			string[] args = Regex.Matches (line, "\"[^\"]*\"|\\S+").Select (m => m.Value.Trim ('"')).ToArray ();
			if (args.Length == 0) {
				continue;
			}
			// int.Parse and float.Parse throw FormatException, and a missing word throws
			// IndexOutOfRangeException; both print usage. Methods called through SendMessage are
			// invoked by reflection, so their exceptions arrive wrapped, which is why the inner
			// message is printed when there is one.
			try {
				if (!Run (args)) {
					Console.WriteLine (Usage);
				}
			} catch (FormatException) {
				Console.WriteLine (Usage);
			} catch (IndexOutOfRangeException) {
				Console.WriteLine (Usage);
			} catch (Exception e) {
				// Unity logs a script's exception and goes on with the next frame.
				Console.WriteLine ("exception: " + (e.InnerException ?? e).Message);
			}
		}
	}

	static bool Run (string[] args)
	{
		Status animal = null;
		// root reads as null once Engine.Reset has marked it destroyed, as title does, because
		// Object overrides ==. Names match case-sensitively, so goat is the species and GOAT is
		// the runner.
		bool known = root != null && args.Length > 1 && Scenes.Animals.TryGetValue (args [1], out animal);
		switch (args [0]) {
		case "title":
			Scenes.Title ();
			Engine.Broadcast ("OnGUI");
			PrintPrefs ();
			return true;
		case "click":
			Engine.Click (float.Parse (args [1]), float.Parse (args [2]));
			PrintPrefs ();
			return true;
		case "level":
			// The four numbers become GameUI's target1, request_target1, target2 and
			// request_target2, in that order.
			root = Scenes.Level (args [1], int.Parse (args [2]), int.Parse (args [3]), int.Parse (args [4]), int.Parse (args [5]));
			PrintLayout ();
			return true;
		case "begin":
			if (root == null) {
				return false;
			}
			root.SendMessage ("onBeginClick");
			PrintLayout ();
			return true;
		case "hit":
			if (!known) {
				return false;
			}
			// The action camera follows the shot, so it is rooted on the animal hit.
			AS_ActionCamera actionCamera = root.GetComponent<TargetManager> ().action_camera.GetComponent<AS_ActionCamera> ();
			actionCamera.ObjectLookAtRoot = actionCamera.ObjectLookAt = animal.gameObject;
			int damage = int.Parse (args [2]);
			// A fourth word is passed as the body index; without it the two-argument ApplyDamage
			// is used.
			if (args.Length > 3) {
				animal.ApplyDamage (damage, new Vector3 (0, 0, 1f), int.Parse (args [3]));
			} else {
				animal.ApplyDamage (damage, new Vector3 (0, 0, 1f));
			}
			// Destroy only takes effect at EndFrame, so a killed animal is already gone when it is
			// printed.
			Engine.EndFrame ();
			PrintAnimal (animal);
			PrintBodies ();
			Console.WriteLine ("camera looks at " + PathOf (actionCamera.ObjectLookAt.transform));
			Console.WriteLine ("counters:" + string.Concat (Scenes.Icons.Select (icon => " " + icon + " \"" + Label ("txt_" + icon).text + "\"")));
			return true;
		case "predict":
			// && binds tighter than ||, so this rejects an unknown animal, or a third word that is
			// neither head nor body.
			if (!known || args [3] != "head" && args [3] != "body") {
				return false;
			}
			Console.WriteLine (args [1] + " dies: " + animal.IsDead (int.Parse (args [2]), args [3] == "head"));
			PrintAnimal (animal);
			return true;
		case "stun":
			if (!known) {
				return false;
			}
			animal.waitForSet ();
			PrintAnimal (animal);
			return true;
		case "wait":
			// Seconds become 0.1 s frames, rounded: wait 3 runs 30 frames and wait 0.04 runs none.
			int frames = (int)Math.Round (float.Parse (args [1]) * 10);
			for (int i = 0; i < frames; i++) {
				Engine.Frame (0.1f);
			}
			Console.WriteLine ("game time " + Time.time);
			foreach (Status each in Scenes.Animals.Values) {
				PrintAnimal (each);
			}
			PrintBodies ();
			return true;
		case "ms":
			// The fourth word is optional, but if given it must be hour; its presence alone passes
			// true.
			if (args.Length > 3 && args [3] != "hour") {
				return false;
			}
			Console.WriteLine (TimeUtil.FormatMilliSecondsToString (int.Parse (args [1]), int.Parse (args [2]), args.Length > 3));
			return true;
		case "sec":
			// Without a third word true is passed; sec 75 nohour passes false.
			if (args.Length > 2 && args [2] != "nohour") {
				return false;
			}
			Console.WriteLine (TimeUtil.FormatSecondToString (int.Parse (args [1]), args.Length == 2));
			return true;
		}
		return false;
	}

	static void PrintPrefs ()
	{
		// HasKey is checked first because GetInt gives 0 for a missing key, which would look like
		// a stored 0.
		Console.WriteLine ("prefs:" + string.Concat (new[] { "level1", "level2", "curLevel", "totalLevels" }
			.Select (key => " " + key + "=" + (PlayerPrefs.HasKey (key) ? PlayerPrefs.GetInt (key).ToString () : "unset"))));
		Console.WriteLine ("level asked for: " + (Application.loadedLevel < 0 ? "none" : Application.loadedLevel.ToString ()));
	}

	static void PrintLayout ()
	{
		Console.WriteLine ("time scale " + Time.timeScale + "; game " + Active (root.transform.Find ("game").gameObject)
			+ ", targetTip " + Active (root.transform.Find ("targetTip").gameObject)
			+ ", camera " + Active (root.GetComponent<TargetManager> ().action_camera)
			+ "; txt_level \"" + root.transform.Find ("targetTip/txt_level").GetComponent<UILabel> ().text + "\"");
		foreach (Transform child in root.transform.Find ("animalUI")) {
			UILabel label = child.GetComponent<UILabel> ();
			// The icon sprites have no UILabel, so GetComponent gives null, which reads false, and
			// no text is printed for them.
			Console.WriteLine ("  " + child.name + " at " + child.localPosition + " scale " + child.localScale
				+ (label ? " \"" + label.text + "\"" : ""));
		}
	}

	static void PrintAnimal (Status animal)
	{
		AnimalEnemy behaviour = animal.GetComponent<AnimalEnemy> ();
		// A destroyed animal reads false, so after a kill only its hp is printed; runners carry
		// EnemyRun rather than an AnimalEnemy, so their state shows as a dash.
		Console.WriteLine (animal.name + ": hp " + animal.hp + (!animal ? ", gone" : ", state " + (behaviour ? behaviour.state.ToString () : "-")
			+ ", colour " + animal.subModle.renderer.material.color));
	}

	static void PrintBodies ()
	{
		// Objects under an inactive parent are skipped, so the prefab bodies kept under the
		// inactive prefabs holder are left out and only spawned bodies are listed.
		UnityEngine.Object[] bodies = UnityEngine.Object.FindObjectsOfType (typeof(AS_RagdollReplace));
		if (bodies.Length == 0) {
			Console.WriteLine ("no dead bodies");
		}
		foreach (AS_RagdollReplace body in bodies) {
			Console.WriteLine ("body " + body.name + " at " + body.transform.position + ", Hips at " + body.transform.Find ("Hips").position);
		}
	}

	static UILabel Label (string name)
	{
		return root.transform.Find ("animalUI/" + name).GetComponent<UILabel> ();
	}

	static string Active (GameObject gameObject)
	{
		return gameObject.activeSelf ? "on" : "off";
	}

	static string PathOf (Transform transform)
	{
		// Walks up to the top parent, giving a path such as zebra_body1(Clone)/LootAt.
		return transform.parent == null ? transform.name : PathOf (transform.parent) + "/" + transform.name;
	}
}
