/*
 * Shows the level, spawn pose and storyboard for the saved level number, which starts at 1, so
 * level N reads index N-1 of each array. A storyboard freezes time and clears the start flag;
 * closeObjective resumes time and EngineStart sets the flag again.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

public class LevelManager : MonoBehaviour {

	public List<GameObject> Levels = new List<GameObject>();
	public GameObject[] storyBoard;

	public Transform[] playerSpown;
	public Transform[] player;

	void Awake () {
		// A saved level past the end of the list falls back to the last level, with no spawn
		// placement, storyboard or pause.
		if (Preferences.Instance.Level <= Levels.Count) {
			Levels [Preferences.Instance.Level - 1].gameObject.SetActive (true);
			foreach (Transform t in player) {
				t.transform.position = playerSpown [Preferences.Instance.Level - 1].transform.position;
				t.transform.rotation = playerSpown [Preferences.Instance.Level - 1].transform.rotation;
			}
			storyBoard [Preferences.Instance.Level - 1].SetActive (true);
			Time.timeScale = 0;
			GameManager.Instance.isStart = false;
		} else {
			
			Levels [Levels.Count - 1].gameObject.SetActive (true);
		}

	}

	public void closeObjective(){
		StopAllCoroutines ();
		storyBoard [Preferences.Instance.Level - 1].SetActive (false);
		Time.timeScale = 1;
	}

	public void showStory()
	{
		storyBoard [Preferences.Instance.Level - 1].SetActive (true);
		Time.timeScale = 0;
		GameManager.Instance.isStart = false;
	}

	public void EngineStart()
	{
		GameManager.Instance.isStart = true;
	}
}
