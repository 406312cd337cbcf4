// Stand-in for the billing SDK's purchasable item, written from this project's calls; not the SDK's code.
namespace Soomla.Store
{
    public abstract class PurchasableVirtualItem
    {
        public string Name;
        public string ItemId;
        public PurchaseType PurchaseType;

        protected PurchasableVirtualItem(string name, string itemId, PurchaseType purchaseType)
        {
            Name = name;
            ItemId = itemId;
            PurchaseType = purchaseType;
            purchaseType.AssociatedItem = this;
        }
    }
}
