using Soomla.Store;

/// <summary>
/// The items the store sells.
/// </summary>
public class StoreAssets : IStoreAssets
{
    public const string NO_ADS_PRODUCT_ID = "no_ads";

    public static readonly PurchasableVirtualItem PLUCKY_AD_REMOVAL =
        new LifetimeVG(NO_ADS_PRODUCT_ID, new PurchaseWithMarket(NO_ADS_PRODUCT_ID, 0.99));

    public PurchasableVirtualItem[] GetGoods()
    {
        return new[] { PLUCKY_AD_REMOVAL };
    }
}
