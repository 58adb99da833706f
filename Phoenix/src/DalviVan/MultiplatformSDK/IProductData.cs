/*
 * Read-only product data: name, price, and per-store in-app purchase identifiers.
 */
namespace DalviVan.MultiplatformSDK
{
    public interface IProductData
    {
        string Name { get; }
        string GoogleIapID { get; }
        string iOSIapID { get; }
        string FacebookIapID { get; }
        string Price { get; }
    }
}
