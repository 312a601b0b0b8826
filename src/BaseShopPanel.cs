/*
 * Base class for shop panels: holds the shared Menu and lets subclasses call the native Android
 * SDK's onShowMore.
 */
using UnityEngine;

public class BaseShopPanel : MonoBehaviour {
    public Menu menu;

    protected void showFeedBack()
    {
        AndroidJavaClass sdk = new AndroidJavaClass("com.jalnevex.engine.SDK");
        sdk.CallStatic("onShowMore");
    }

	private string MyEscapeURL (string url)
	{
		return WWW.EscapeURL(url).Replace("+","%20");
	}
}
