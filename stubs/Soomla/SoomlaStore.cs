// Stand-in for the billing SDK's store (billing is not rebuilt here): it knows the game's items and
// has nothing to restore.
using System;
using System.Collections.Generic;

namespace Soomla.Store
{
    public static class SoomlaStore
    {
        internal static readonly Dictionary<string, PurchasableVirtualItem> items = new Dictionary<string, PurchasableVirtualItem>();

        public static void Initialize(IStoreAssets assets)
        {
            foreach (PurchasableVirtualItem item in assets.GetGoods())
                items[item.ItemId] = item;
        }

        public static void RestoreTransactions()
        {
            Console.WriteLine("store: nothing to restore");
        }
    }
}
