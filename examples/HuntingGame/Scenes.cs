using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// What each scene of the game holds, built in code as the Unity editor would have saved it, then
/// woken with Awake and Start.
/// </summary>
public static class Scenes
{
	public static readonly string[] Icons = { "zebra", "stag", "elephant", "bear", "lion", "score", "goat", "rabbit", "hippo", "rhin", "croco" };
	public static readonly string[] Runners = { "GOAT", "RABBIT", "STAG", "BEAR" };
	/// <summary>The level's animals by name: species in lower case, EnemyRun ones in upper case.</summary>
	public static readonly Dictionary<string, Status> Animals = new Dictionary<string, Status> ();

	public static GameObject Title ()
	{
		Engine.Reset ();
		GameObject title = new GameObject ("title");
		title.AddComponent<UIGameInit> ();
		Wake ();
		return title;
	}

	/// <summary>Loads a level with that title and goal; returns its UI root.</summary>
	public static GameObject Level (string title, int target1, int request1, int target2, int request2)
	{
		Engine.Reset ();
		MadLevelManager.MadLevel.arguments = title;
		GameObject root = new GameObject ("UI Root");
		Child (root, "game");
		Child (Child (root, "targetTip"), "txt_level").AddComponent<UILabel> ();
		GameObject animalUI = Child (root, "animalUI");
		foreach (string icon in Icons) {
			// Parked off screen at the tip panel's size until TargetManager places them.
			GameObject sprite = Child (animalUI, icon);
			sprite.transform.localPosition = new Vector3 (0, 1000f, 0);
			sprite.transform.localScale = new Vector3 (1.5f, 1.5f, 1f);
			Child (animalUI, "txt_" + icon).AddComponent<UILabel> ();
		}
		GameObject actionCamera = new GameObject ("ActionCamera");
		actionCamera.AddComponent<AS_ActionCamera> ();
		root.AddComponent<TargetManager> ().action_camera = actionCamera;
		GameUI ui = root.AddComponent<GameUI> ();
		ui.target1 = target1;
		ui.request_target1 = request1;
		ui.target2 = target2;
		ui.request_target2 = request2;

		// Prefabs are kept under an inactive holder, so only their copies take part in the level.
		GameObject prefabs = new GameObject ("prefabs");
		prefabs.SetActive (false);
		Animals.Clear ();
		Animal ("zebra", prefabs).AddComponent<ZebraEnemy> ();
		Animal ("lion", prefabs).AddComponent<LionEnemy> ();
		Animal ("goat", prefabs).AddComponent<GoatEnemy> ();
		Animal ("rabbit", prefabs).AddComponent<RabbitEnemy> ();
		Animal ("hippo", prefabs).AddComponent<HippoEnemy> ();
		Animal ("rhin", prefabs).AddComponent<RhinEnemy> ();
		Animal ("croco", prefabs).AddComponent<CrocoEnemy> ();
		Animal ("stag", prefabs).AddComponent<StagEnemy> ();
		Animal ("elephant", prefabs).AddComponent<ElephantEnemy> ();
		Animal ("bear", prefabs).AddComponent<BearEnemy> ();
		foreach (string runner in Runners) {
			GameObject animal = Animal (runner, prefabs);
			animal.AddComponent<EnemyRun> ().Myself = animal;
		}
		Wake ();
		return root;
	}

	/// <summary>An animal with Status, a subModle with a renderer, posed bones and two dead bodies.</summary>
	static GameObject Animal (string name, GameObject prefabs)
	{
		GameObject animal = new GameObject (name);
		animal.transform.position = new Vector3 (Animals.Count * 10f, 0, 20f);
		Status status = animal.AddComponent<Status> ();
		status.subModle = Child (animal, "subModle");
		status.subModle.AddComponent<Renderer> ();
		GameObject hips = Bones (animal);
		hips.transform.localPosition = new Vector3 (0, 1f, 0.5f);
		hips.transform.rotation = new Quaternion (0, 0.7071f, 0, 0.7071f);
		status.deadbody = new GameObject[2];
		for (int i = 0; i < status.deadbody.Length; i++) {
			GameObject body = Child (prefabs, name + "_body" + i);
			Bones (body);
			body.AddComponent<AS_RagdollReplace> ().LootAtObject = Child (body, "LootAt");
			status.deadbody [i] = body;
		}
		Animals [name] = status;
		return animal;
	}

	static GameObject Bones (GameObject owner)
	{
		GameObject hips = Child (owner, "Hips");
		Child (hips, "Spine").transform.localPosition = new Vector3 (0, 0.5f, 0);
		return hips;
	}

	static GameObject Child (GameObject parent, string name)
	{
		GameObject child = new GameObject (name);
		child.transform.parent = parent.transform;
		return child;
	}

	static void Wake ()
	{
		Engine.Broadcast ("Awake");
		Engine.Broadcast ("Start");
	}
}
