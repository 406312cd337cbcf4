// Stand-in for the billing SDK's list of the game's items, written from this project's calls; not the SDK's code.
namespace Soomla.Store
{
    public interface IStoreAssets
    {
        PurchasableVirtualItem[] GetGoods();
    }
}
