/*
 * Locks level buttons by the saved unlock count and, when one is picked, stores its number and
 * loads the car selection scene.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class LevelSelection : MonoBehaviour {

	public List<Button> selectionButtons = new List<Button>();
	public Sprite lockSprite;
	// Use this for initialization
	void Start () {
		for (int i = 0; i < selectionButtons.Count; i++) {

			// With LevelUnlock at 2, buttons 0 and 1 stay enabled; the rest are disabled and show
			// the lock sprite on their child named Lock.
			if (i < Preferences.Instance.LevelUnlock) {
				selectionButtons [i].enabled = true;
			} else {
				selectionButtons [i].enabled = false;
				selectionButtons [i].gameObject.transform.FindChild ("Lock").GetComponent<Image> ().sprite = lockSprite;
				selectionButtons [i].gameObject.transform.FindChild ("Lock").GetComponent<Image> ().enabled = true;
			}
		}
	}

	void LateUpdate()
	{
		if (Input.GetKey(KeyCode.Escape)){
		}
	}


	public void LevelsCommon(int LevelNumber)
	{
		Preferences.Instance.Level = LevelNumber;
		SceneManager.LoadScene ("CarSelection");
	}


}
