using UnityEngine;

/// <summary>
/// Hands banner and interstitial requests to the phone's SDK. Menu asks every frame, so a banner
/// request that would not change the banner is not passed on.
/// </summary>
public class AdsManager
{
	private static bool bannerShown = false;

	public static void showBanner()
	{
		if (bannerShown)
			return;
		bannerShown = true;
		AndroidJavaClass sdk = new AndroidJavaClass("com.jalnevex.engine.SDK");
		sdk.CallStatic("onShowBanner");
	}

	public static void hideBanner()
	{
		if (!bannerShown)
			return;
		bannerShown = false;
		AndroidJavaClass sdk = new AndroidJavaClass("com.jalnevex.engine.SDK");
		sdk.CallStatic("onHideBanner");
	}

	public static void showInterestialAd(string placement)
	{
		AndroidJavaClass sdk = new AndroidJavaClass("com.jalnevex.engine.SDK");
		sdk.CallStatic("onShowInterstitial", placement);
	}
}
