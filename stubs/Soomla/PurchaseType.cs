// Stand-in for the billing SDK's way of paying for an item, written from this project's calls; not the SDK's code.
namespace Soomla.Store
{
    public abstract class PurchaseType
    {
        public PurchasableVirtualItem AssociatedItem;
    }
}
