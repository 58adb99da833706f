// Stand-in for the Prime31 Google in-app billing plugin's product record (GoogleSkuInfo, namespace P31 as the
// caller IAPProduct.cs imports it). There is no store here: no product list is ever fetched.
namespace P31
{
    public class GoogleSkuInfo
    {
        public string productId { get; set; }

        public string title { get; set; }

        public string price { get; set; }

        public string description { get; set; }

        public string priceCurrencyCode { get; set; }
    }
}
