using UnityEngine;

/// <summary>
/// Hands a purchase to the phone's billing; what is bought is granted by the billing side, not here.
/// </summary>
public class AndroidPaymentHandler
{
	public static void purchaseProduct(string productId)
	{
		AndroidJavaClass sdk = new AndroidJavaClass("com.jalnevex.engine.SDK");
		sdk.CallStatic("onPurchase", productId);
	}
}
