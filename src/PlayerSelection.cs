/*
 * Lets the player browse three taxis with arrows, shows their stat sliders and lock state, and
 * spends score to unlock the second and third. The private count, from 1 to 3, is the current
 * choice. The arrows only change count, and Update redraws the whole view from it each frame while
 * writing PlayerID to Preferences. Unlocks are stored in UnlockOne and UnlockTwo, and NextGamePlay
 * loads the gameplay scene, where PlayerActivation reads the chosen ID.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class PlayerSelection : MonoBehaviour {

	public GameObject pleaseWait;

	public Slider speedSlider;
	public Slider handlingSlider;
	public Slider accelerationSlider;
	public Slider brakingSlider;

	public GameObject player1;
	public GameObject player2;
	public GameObject player3;
	public GameObject NextPlayButton ,UnLockButton;

	public Text coinsText, LockUnlockText;

	public GameObject Lock2,Lock3;



	/// <summary>
	/// The current taxi, from 1 to 3; the arrows clamp it to that range.
	/// </summary>
	private int count = 1;


	void Start()
	{
		pleaseWait.SetActive (false);
		// The choice resets to the first taxi on entry, whatever was chosen before.
		Preferences.Instance.PlayerID = 1;

		player1.SetActive (true);
		player2.SetActive (false);
		player3.SetActive (false);

		NextPlayButton.SetActive (true);

		speedSlider.value = 0.5f;
		handlingSlider.value = 0.6f;
		accelerationSlider.value = 0.7f;
		brakingSlider.value = 0.5f;

		LockUnlockText.gameObject.SetActive (false);

		UnLockButton.SetActive (false);

		Lock2.SetActive (false);
		Lock3.SetActive (false);

		if (Preferences.Instance.RemoveAds == 0) {
			ConsoliAds.Instance.ShowInterstitial (1);
		} 
	
	}


	void Update()
	{
		// Redraws from count each frame. Each PlayerID assignment calls Preferences.Save, so the
		// selection is persisted as soon as it changes.
		coinsText.text = Preferences.Instance.Score.ToString ();
		if (count == 1) {
			player1.SetActive (true);
			NextPlayButton.SetActive (true);
			LockUnlockText.gameObject.SetActive (false);
			Preferences.Instance.PlayerID = 1;

			player2.SetActive (false);
			player3.SetActive (false);

			speedSlider.value = 0.5f;
			handlingSlider.value = 0.6f;
			accelerationSlider.value = 0.7f;
			brakingSlider.value = 0.5f;

			UnLockButton.SetActive (false);
			Lock2.SetActive (false);
			Lock3.SetActive (false);
		} else if (count == 2) {
			player2.SetActive (true);
			Preferences.Instance.PlayerID = 2;

			player1.SetActive (false);
			player3.SetActive (false);

			speedSlider.value = 0.7f;
			handlingSlider.value = 0.8f;
			accelerationSlider.value = 0.85f;
			brakingSlider.value = 0.7f;

			// A locked taxi swaps the play button for the unlock button and shows its own lock
			// overlay: Lock2 for taxi 2, Lock3 for taxi 3.
			if (Preferences.Instance.UnlockOne == 1) {
				UnLockButton.SetActive (false);
				NextPlayButton.SetActive (true);
				Lock2.SetActive (false);
				Lock3.SetActive (false);
			}
			else
			{
				UnLockButton.SetActive (true);
				NextPlayButton.SetActive (false);
				Lock2.SetActive (true);
				Lock3.SetActive (false);
			}
		} else if (count == 3) {
			player3.SetActive (true);
			Preferences.Instance.PlayerID = 3;

			player1.SetActive (false);
			player2.SetActive (false);
			speedSlider.value = 0.9f;
			handlingSlider.value = 0.9f;
			accelerationSlider.value = 0.85f;
			brakingSlider.value = 0.9f;

			if (Preferences.Instance.UnlockTwo == 1) {
				UnLockButton.SetActive (false);
				NextPlayButton.SetActive (true);
				Lock2.SetActive (false);
				Lock3.SetActive (false);
			}
			else
			{
				UnLockButton.SetActive (true);
				NextPlayButton.SetActive (false);
				Lock2.SetActive (false);
				Lock3.SetActive (true);
			}
		}
	}



	public void NextGamePlay()
	{
		// The Canvas component must be on this same object.
		gameObject.GetComponent<Canvas> ().renderMode = RenderMode.ScreenSpaceOverlay;
		pleaseWait.SetActive (true);
		SceneManager.LoadScene ("GamePlay");
	}

	public void BackMainMenu(){
		// Makes the main menu open on level selection instead of the menu panel.
		GameManager.Instance.isBackLevelSelection = true;
		SceneManager.LoadScene ("MainMenu");
	}
	public void NextArrow()
	{
		// Stopping coroutines cancels a pending HideStatus, so it cannot hide a later message
		// early; the current message is hidden right away.
		StopAllCoroutines ();
		LockUnlockText.gameObject.SetActive (false);
		if (count != 3) {
			count++;
		}
	}

	public void PrevArrow()
	{
		
		StopAllCoroutines ();
		LockUnlockText.gameObject.SetActive (false);
		if (count != 1) {
			count--;
		}
	}

	public void UnLock()
	{
		// Taxi 2 costs 2000 and taxi 3 costs 5000. With a score of 2500, taxi 2 leaves 500 and
		// taxi 3 is refused. A count of 1 does nothing.
		if (count == 2) {
			if (Preferences.Instance.Score >= 2000) {
				Preferences.Instance.Score = Preferences.Instance.Score - 2000;

				Preferences.Instance.UnlockOne = 1;
				LockUnlockText.gameObject.SetActive (true);
				LockUnlockText.text = "New Taxi Unlocked Successfully..!";
				LockUnlockText.color = Color.green;
				UnLockButton.SetActive (false);
				NextPlayButton.SetActive (true);
				// The message hides after three seconds of scaled time, unless an arrow press
				// stops the coroutine first.
				StartCoroutine (HideStatus ());
			} else {
				LockUnlockText.gameObject.SetActive (true);
				Preferences.Instance.UnlockOne = 0;
				LockUnlockText.text = "You Don't Have Enough Money.!";
				LockUnlockText.color = Color.red;
				UnLockButton.SetActive (true);
				NextPlayButton.SetActive (false);
				StartCoroutine (HideStatus ());
			}
		}
		else if (count == 3) {
			if (Preferences.Instance.Score >= 5000) {
				Preferences.Instance.Score = Preferences.Instance.Score - 5000;
				Preferences.Instance.UnlockTwo = 1;
				LockUnlockText.gameObject.SetActive (true);
				LockUnlockText.text = "New Taxi Unlocked Successfully..!";
				LockUnlockText.color = Color.green;
				UnLockButton.SetActive (false);
				NextPlayButton.SetActive (true);
				StartCoroutine (HideStatus ());
			} else {
				LockUnlockText.gameObject.SetActive (true);
				LockUnlockText.text = "You Don't Have Enough Money.!";
				LockUnlockText.color = Color.red;
				Preferences.Instance.UnlockTwo = 0;
				UnLockButton.SetActive (true);
				NextPlayButton.SetActive (false);
				StartCoroutine (HideStatus ());
			}
		}
	}

	/// <summary>
	/// Shows the device's activity spinner in the large inversed style.
	/// </summary>
	public static void StartDialog ()
	{
		Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.InversedLarge);
		Handheld.StartActivityIndicator ();
	}

	private IEnumerator HideStatus()
	{
		yield return new WaitForSeconds(3f);
		LockUnlockText.gameObject.SetActive (false);

	}

}
