// Stand-in for the billing SDK's purchases (billing is not rebuilt here): it answers unpaid, so a
// purchase is cancelled, unless a test's own call lets the next one go through.
using System;
using System.Collections.Generic;

namespace Soomla.Store
{
    public static class StoreInventory
    {
        static bool _approveNext;

        public static void BuyItem(string itemId)
        {
            PurchasableVirtualItem item = SoomlaStore.items[itemId];
            Console.WriteLine("store: buy " + itemId + (_approveNext ? ": paid" : ": cancelled"));
            if (_approveNext)
                StoreEvents.OnMarketPurchase(item, "", new Dictionary<string, string>());
            else
                StoreEvents.OnMarketPurchaseCancelled(item);
            _approveNext = false;
        }

        // For tests only: nothing in the game or the example calls it.
        public static void ApproveNextPurchase()
        {
            _approveNext = true;
        }
    }
}
