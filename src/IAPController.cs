using System;
using System.Collections.Generic;
using Soomla.Store;
using UnityEngine;

/// <summary>
/// Purchases through the store, on the ADStore prefab that lives across scenes.
/// </summary>
public class IAPController : MonoSingleton<IAPController>
{
    public static event Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnPurchase;
    public static event Action<PurchasableVirtualItem> OnCancelPurchase;

    protected override void Init()
    {
        DontDestroyOnLoad(gameObject);
        StoreEvents.OnMarketPurchase += onMarketPurchase;
        StoreEvents.OnMarketPurchaseCancelled += onMarketPurchaseCancelled;
        SoomlaStore.Initialize(new StoreAssets());
    }

    void onMarketPurchase(PurchasableVirtualItem pvi, string payload, Dictionary<string, string> extra)
    {
        if (OnPurchase != null)
            OnPurchase(pvi, payload, extra);
    }

    void onMarketPurchaseCancelled(PurchasableVirtualItem pvi)
    {
        if (OnCancelPurchase != null)
            OnCancelPurchase(pvi);
    }

    public void NoAdsPurchase(PurchasableVirtualItem item)
    {
        StoreInventory.BuyItem(item.ItemId);
    }

    public void Restore()
    {
        SoomlaStore.RestoreTransactions();
    }
}
