using GoogleMobileAds;
using GoogleMobileAds.Api;

/// <summary>
/// Simple implementation of <see cref="IInAppPurchaseHandler"/> which defines a set of allowed
/// SKUs.
/// 
/// In order to get real In-app purchases from Google Mobile Ads to work on Android, you need to
/// complete approval process which won't let you test it with your existing app. If you
/// download this file from the SDK, you will have all required dependencies but still need to
/// define the AndroidPublicKey variable pointing at a valid Android public key from your
/// Google Play account.
/// 
/// You can then define the list of valid IAPs that can be used in the app in accordance with
/// configuration you previously created in your Google Play account.
/// </summary>
public class GoogleMobileAdsDemoHandler : IInAppPurchaseHandler
{
	/// <summary>
	/// This is a test SKU that is always allowed.
	/// </summary>
	private readonly string[] validSkus =
	{
		"android.test.purchased"
	};

	/// <summary>
	/// Every purchase that reaches this handler is completed at once.
	/// </summary>
	public void OnInAppPurchaseFinished(IInAppPurchaseResult result)
	{
		result.FinishPurchase();
	}

	/// <summary>
	/// Only SKUs in validSkus are accepted; any other string, or null, returns false.
	/// </summary>
	public bool IsValidPurchase(string sku)
	{
		// Allow any purchases that are in our allowed list.
		foreach (string validSku in validSkus)
		{
			if (sku == validSku)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Always null, so no Android public key is supplied to the ads SDK by this handler.
	/// </summary>
	public string AndroidPublicKey
	{
		get
		{
			return null;
		}
	}
}
