// Stand-in for the billing SDK's item bought once for good, written from this project's calls; not the SDK's code.
namespace Soomla.Store
{
    public class LifetimeVG : PurchasableVirtualItem
    {
        public LifetimeVG(string itemId, PurchaseType purchaseType)
            : base(itemId, purchaseType)
        {
        }
    }
}
