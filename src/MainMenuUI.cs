/*
 * Drives the main menu: it picks the menu or level selection panel, decides whether to show the
 * rate prompt, shows or hides ads by the saved removal flag, and handles the menu buttons.
 * Preferences holds the shared state: RateUs counts menu visits, isRate records a rating tap and
 * RemoveAds suppresses ads. GameManager's back flag reopens level selection.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class MainMenuUI : MonoBehaviour {

	public GameObject mainMenu, levelSelection, exitDial, rateUsDial, HelpScreen;

	// Use this for initialization
	void Start () {

		// PlayerSelection.BackMainMenu sets this flag, so returning from car selection lands back
		// on level selection.
		if (GameManager.Instance.isBackLevelSelection) {
			
			mainMenu.SetActive (false);
			levelSelection.SetActive (true);
		} else {
			mainMenu.SetActive (true);
			levelSelection.SetActive (false);
		}


		exitDial.SetActive (false);
		rateUsDial.SetActive (false);
		HelpScreen.SetActive (false);
		// Resets the time scale and audio pause, because other scenes, such as the storyboard, set
		// the time scale to 0.
		Time.timeScale = 1;
		AudioListener.pause = false;

		// The rate prompt stays hidden on the first visit, when the count is 0. After a rating tap
		// it reappears only on every seventh visit, for example at counts 7 and 14. Otherwise it
		// shows on each visit.
		if (Preferences.Instance.RateUs == 0) {
			rateUsDial.SetActive (false);

		} else if (Preferences.Instance.isRate == 1) {
			if (Preferences.Instance.RateUs % 7 == 0) {
				rateUsDial.SetActive (true);
			} else {
				rateUsDial.SetActive (false);
			}
		} else {
			rateUsDial.SetActive (true);
		}

		// Ads are hidden first and shown again only while RemoveAds is 0.
		ConsoliAds.Instance.hideAds = true;
		ConsoliAds.Instance.HideBanner ();

		if (Preferences.Instance.RemoveAds == 0) {
			ConsoliAds.Instance.hideAds = false;
			ConsoliAds.Instance.ShowBanner (0);
			ConsoliAds.Instance.ShowInterstitial (0);
		
		} 
		// The count is incremented after the check, so the first visit is seen as 0.
		Preferences.Instance.RateUs = Preferences.Instance.RateUs + 1;
	}


	void Update()
	{
		if (Input.GetKey(KeyCode.Escape)){
			exitDial.SetActive (true);
		}
	}


	public void Play(){
		mainMenu.SetActive (false);
		levelSelection.SetActive (true);
		if (Preferences.Instance.RemoveAds == 0) {
			ConsoliAds.Instance.ShowInterstitial (1);
		} 

	}
	public void MoreFun(){

		Application.OpenURL (ConsoliAds.Instance.MoreFunURL());
	}

	public void RateUs(){
		Preferences.Instance.isRate = 1;

		NPBinding.Utility.RateMyApp.AskForReviewNow ();
	}

	public void Help(){
		HelpScreen.SetActive (true);
	}

	public void CloseHelp(){
		HelpScreen.SetActive (false);
	}

	public void Exit(){
		exitDial.SetActive (true);
	}
	public void CloseLevelSelection(){
		GameManager.Instance.isBackLevelSelection = false;
		mainMenu.SetActive (true);
		levelSelection.SetActive (false);
		if (Preferences.Instance.RemoveAds == 0) {
			ConsoliAds.Instance.ShowInterstitial (0);
		}
	}


	public void NoExit(){
		exitDial.SetActive (false);
	}

	public void YesExit(){
		Application.Quit ();
	}

	public void RateUsNow()
	{
		Preferences.Instance.isRate = 1;
	}

	public void RateUsLater()
	{
		rateUsDial.SetActive (false);
	}

	public void RateUsNO()
	{
		string emailSupport = ConsoliAds.Instance.supportEmail;
		string subject = MyEscapeURL ("Feeback:" + ConsoliAds.Instance.productName + "|V" + ConsoliAds.Instance.bundleVersion + "|" + ConsoliAds.Instance.platform);
		string body = MyEscapeURL("");
		Application.OpenURL("mailto:" + emailSupport + "?subject=" + subject + "&body=" + body);
	}


	string MyEscapeURL(string url )
	{
		return WWW.EscapeURL(url).Replace("+","%20");
	}

	public void RemoveAds()
	{
		if (Store.Buy ("remove_ads")) {
			AdsRemoved ();
		}
	}

	public void Restore()
	{
		if (Store.Restore ("remove_ads")) {
			AdsRemoved ();
		}
	}

	// A paid removal keeps the banner off, as Start does when RemoveAds is not 0.
	void AdsRemoved()
	{
		Preferences.Instance.RemoveAds = 1;
		ConsoliAds.Instance.hideAds = true;
		ConsoliAds.Instance.HideBanner ();
	}
}
