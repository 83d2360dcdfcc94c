/*
 * Welcome screen that resets the per-level PlayerPrefs keys on start, then stores the level
 * settings when START is pressed and loads scene 0.
 */
using UnityEngine;

public class UIGameInit : MonoBehaviour
{
	private int curlevel = 1;
	private int totalLevels = 2;
	// Use this for initialization
	void Start ()
	{
		// With totalLevels 2, this writes "level1" and "level2" as 0 on every start.
		for (int i=0; i<totalLevels; ++i) {
			PlayerPrefs.SetInt ("level" + (i+1), 0);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnGUI ()
	{

		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.skin.label.fontSize = 40;
		GUI.Label (new Rect (0, 0, Screen.width, Screen.height), "welcome");
		// GUI.skin changes persist, so the button is drawn at size 30 while the label uses 40.
		GUI.skin.label.fontSize = 30;
		//StartGame
		if (GUI.Button (new Rect (Screen.width * 0.5f - 150, Screen.height * 0.75f, 300, 40), "START")) {
			PlayerPrefs.SetInt ("curLevel", curlevel);
			PlayerPrefs.SetInt ("totalLevels", totalLevels);
			Application.LoadLevel (0);
		}
	}

}
