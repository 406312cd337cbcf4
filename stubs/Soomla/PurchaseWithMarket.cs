// Stand-in for the billing SDK's payment through the app store, written from this project's calls; not the SDK's code.
namespace Soomla.Store
{
    public class PurchaseWithMarket : PurchaseType
    {
        public string ProductId;
        public double Price;

        public PurchaseWithMarket(string productId, double price)
        {
            ProductId = productId;
            Price = price;
        }
    }
}
