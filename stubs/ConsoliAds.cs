// Stand-in for the ConsoliAds ad network plug-in: a singleton whose calls print what they would show
// and keep the banner's state. Its addresses and names are settings here.
using System;

public class ConsoliAds
{
	private static ConsoliAds _instance;

	public bool hideAds;
	public bool bannerShown;
	public string supportEmail = "support@example.com";
	public string productName = "Taxi Game";
	public string bundleVersion = "1.0";
	public string platform = "Android";
	public string moreFunURL = "https://example.com/more-games";

	public static ConsoliAds Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new ConsoliAds();
			}
			return _instance;
		}
	}

	public void ShowBanner(int sceneIndex)
	{
		bannerShown = true;
		Console.WriteLine ("Ads: banner shown (" + sceneIndex + ")");
	}

	public void HideBanner()
	{
		bannerShown = false;
		Console.WriteLine ("Ads: banner hidden");
	}

	public void ShowInterstitial(int sceneIndex)
	{
		Console.WriteLine ("Ads: interstitial shown (" + sceneIndex + ")");
	}

	public string MoreFunURL()
	{
		return moreFunURL;
	}
}
