// Stand-in for the billing SDK's purchasable item, written from this project's calls; not the SDK's code.
namespace Soomla.Store
{
    public abstract class PurchasableVirtualItem
    {
        public string ItemId;
        public PurchaseType PurchaseType;

        protected PurchasableVirtualItem(string itemId, PurchaseType purchaseType)
        {
            ItemId = itemId;
            PurchaseType = purchaseType;
            purchaseType.AssociatedItem = this;
        }
    }
}
