/*
 * Builds payment transactions from Google purchases by splitting the purchase's developer payload.
 * GetPayloadForGooglePurchase creates that payload by joining the product id, a fixed middle field
 * and the player id with '|'. The product id selects the GameProduct from the config's product
 * list. The order id, signature and raw JSON are copied from the purchase.
 */
namespace DalviVan.MultiplatformSDK
{
    using UnityEngine;

    /// <summary>
    /// Represents a payments transaction.
    /// </summary>
    public class Transaction
    {
        public string GameId { get; private set; }
        public string PlayerId { get; private set; }
        public GameProduct Product { get; private set; }
        public string Platform { get; private set; }
        public string OrderId { get; private set; }
        public string TransactionData { get; private set; }
        public bool Verified { get; set; }
        public string Signature { get; private set; }

        internal static Transaction FromGooglePurchase(GooglePurchase purchase, Payments.IPaymentsConfig config)
        {
            string[] fields = purchase.developerPayload.Split('|');
            // The payload must split into exactly three parts. For example,
            // "gem_pack|deprecated|p42" gives product gem_pack and player p42, while an id
            // containing '|' adds a part and yields null.
            if (fields.Length != (int)PayloadFields.Count)
            {
                DalviVanLog.Log("Google purchase {0} doesn't contain proper payload data", purchase);
                return null;
            }
            return new Transaction(fields[(int)PayloadFields.ProductId], config)
            {
                OrderId = purchase.orderId,
                Signature = purchase.signature,
                TransactionData = purchase.originalJson,
                PlayerId = fields[(int)PayloadFields.PlayerId],
                Platform = "android"
            };
        }

        internal static string GetPayloadForGooglePurchase(GameProduct product, string playerId)
        {
            return product.ProductId + "|deprecated|" + playerId;
        }

        private Transaction(string productId, Payments.IPaymentsConfig config)
        {
            GameId = config.GameId;
            Product = config.ProductsList[productId];
        }

        /// <summary>
        /// Order matches the payload string: ProductTag is the ignored middle slot, and Count
        /// equals the number of parts.
        /// </summary>
        private enum PayloadFields { ProductId, ProductTag, PlayerId, Count };
    }
}
