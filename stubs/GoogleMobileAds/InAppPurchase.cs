// Stands in for Google Mobile Ads' in-app purchase hooks; nothing is ever bought here.
namespace GoogleMobileAds
{
    public interface IInAppPurchaseResult
    {
        void FinishPurchase();
    }

    public interface IInAppPurchaseHandler { }
}
