using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// The GamePlay scene's game logic: a clean start for each level, the on-screen prompt, the
/// tutorial's end, and the level-complete and game-over panels.
/// </summary>
public class GameLogic : MonoBehaviour {

	public GameObject levelCompletePanel, gameOverPanel;
	public Text generalText;
	public int reward = 1000;

	void Awake () {
		// GameManager outlives the scene, so a second level in one run would count on from the first.
		GameManager.Instance.objectiveCount = 0;
		GameManager.Instance.isLevelComplete = false;
		GameManager.Instance.isGameOver = false;
		GameManager.Instance.isGeneral = false;
	}

	void Update () {
		if (GameManager.Instance.isGeneral) {
			GameManager.Instance.isGeneral = false;
			generalText.text = GameManager.Instance.GeneralText;
			generalText.gameObject.SetActive (true);
			StopAllCoroutines ();
			StartCoroutine (HideGeneral ());
		}
	}

	/// <summary>
	/// The level-1 tutorial's close button: level 1's finish counts only after it.
	/// </summary>
	public void TutorialComplete () {
		GameManager.Instance.isToturialComplete = true;
	}

	public void OnLevelComplete () {
		GameManager.Instance.isLevelComplete = true;
		if (Preferences.Instance.LevelUnlock < Preferences.Instance.Level + 1) {
			Preferences.Instance.LevelUnlock = Preferences.Instance.Level + 1;
		}
		Preferences.Instance.Score = Preferences.Instance.Score + reward;
		levelCompletePanel.SetActive (true);
	}

	public void OnGameOver () {
		GameManager.Instance.isGameOver = true;
		gameOverPanel.SetActive (true);
	}

	private IEnumerator HideGeneral () {
		yield return new WaitForSeconds (3f);
		generalText.gameObject.SetActive (false);
	}
}
