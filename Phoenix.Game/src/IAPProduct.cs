/*
 * Copies the five descriptive fields of a GoogleSkuInfo into an object whose setters are private,
 * so the values stay fixed once the constructor runs, and ToString joins them into one bracketed
 * line.
 */
using P31;
using Phoenix;

/// <summary>
/// Wrapper/helper for GoogleSkuInfo.
/// </summary>
public class IAPProduct
{
    public string productId { get; private set; }

    public string title { get; private set; }

    public string price { get; private set; }

    public string description { get; private set; }

    public string currencyCode { get; private set; }

    public IAPProduct( GoogleSkuInfo prod )
    {
        productId = prod.productId;
        title = prod.title;
        price = prod.price;
        description = prod.description;
        // The source field is priceCurrencyCode; only the property here is named currencyCode.
        currencyCode = prod.priceCurrencyCode;
    }

    public override string ToString()
    {
        return string.Format( "[IAPProduct[: productId: {0}, title: {1}, price: {2}, description: {3}, priceCurrencyCode: {4}]",
            productId, title, price, description, currencyCode );
    }
}
