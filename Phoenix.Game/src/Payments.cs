/*
 * Connects the game's in-app products to the multiplatform payments SDK. Initialize subscribes to
 * the SDK's events and hands it a product list built from InAppProductDataManager.
 * PaymentsInitialized then copies the platform's local prices back onto the game's product data.
 * BuyItem starts a purchase and queues a please-wait popup, which OnPlatformFlowCompleted later
 * removes. OnProductPurchased reports each completed purchase to analytics and Adjust.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using MultiplatformSDK = DalviVan.MultiplatformSDK;
using GameFramework = DalviVan.GameFramework;

using UnityEngine;

using Phoenix;
using DalviVan;
using DalviVan.GameFramework.Unity;

public class Payments
{
    /// <summary>
    /// The settings object that is passed to the SDK during Initialize. Its PlayerId is read from
    /// the current account on each access.
    /// </summary>
    private class PaymentsConfig : DalviVan.MultiplatformSDK.Payments.IPaymentsConfig
    {
        public string AndroidPublicKey { get; set; }
        public string GameId { get; set; }
        public string MainServerUrl { get; set; }

        public string PlayerId
        {
            get
            {
                return NetworkManager.Singleton.AccountId.ToString();
            }
        }

        public Dictionary<string, MultiplatformSDK.GameProduct> ProductsList { get; set; }
    }

    private static Payments m_instance = null;

    /// <summary>
    /// Creates the single instance on first use and returns the same object after that.
    /// </summary>
    public static Payments GetInstance()
    {
        if (null == m_instance)
            m_instance = new Payments();

        return m_instance;
    }

	public void Initialize()
	{
        // Without a game ID, nothing is subscribed and the SDK is never initialized.
        if (string.IsNullOrEmpty(Config.Current.pi_gameID))
        {
            PhoenixLog.LogWarning("GameID for Multiplatform SDK is not set!");
            return;
        }

        // The handlers are attached before the SDK's Initialize call, so an initialized event
        // raised during that call is still handled. Each call to this method adds the handlers
        // again.
        MultiplatformSDK.Payments.PaymentsInitialized += PaymentsInitialized;
        MultiplatformSDK.Payments.ProductPurchased += OnProductPurchased;
        MultiplatformSDK.Payments.PlatformFlowCompleted += OnPlatformFlowCompleted;

        MultiplatformSDK.Payments.Initialize(new PaymentsConfig()
        {
            AndroidPublicKey = Config.Current.pi_androidPublicKey,
            GameId = Config.Current.pi_gameID,
            MainServerUrl = "http://cds.example/",
            ProductsList = CreateProductsDictionary()
        });
    }

    /// <summary>
    /// Removes the three SDK event handlers that Initialize added.
    /// </summary>
    ~Payments()
    {
        DettachEvents();
    }

    private void DettachEvents()
    {
        MultiplatformSDK.Payments.ProductPurchased -= OnProductPurchased;
        MultiplatformSDK.Payments.PlatformFlowCompleted -= OnPlatformFlowCompleted;
        MultiplatformSDK.Payments.PaymentsInitialized -= PaymentsInitialized;
    }

    public void BuyItem(InAppProductData data)
    {
        // If the SDK refuses to start the purchase, only a log entry is made and no popup is
        // shown.
        if (!MultiplatformSDK.Payments.BuyItem(data.Name))
        {
            PhoenixLog.Log("Failed to initialize payment for " + data.Name);
            return;
        }

        // This please-wait popup stays up until OnPlatformFlowCompleted queues g_popPopUp.
        GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.CommandsManager.QueueCommandLine("g_appendPopUp networkMessage NetworkMsg_PleaseWait true", null);
    }

    private void PaymentsInitialized()
    {
        PhoenixLog.Log("PaymentsInitialized");
        // With no game instance, prices are not copied and the game is not notified.
        PhoenixGame gF = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (gF == null)
            return;

        Dictionary<string, MultiplatformSDK.GameProduct> products = MultiplatformSDK.Payments.ProductsList;
        if (null != products)
        {
            // Matches SDK products to game products by ProductId, which CreateProductsDictionary
            // set from each product's Name. Products that have no match are skipped.
            List<string> keys = new List<string>(products.Keys);
            for (int i = 0; i < keys.Count; i++)
            {
                if (MultiplatformSDK.DalviVanLog.ShowDebug)
                {
                    PhoenixLog.Log(string.Format("GameproductID: {0}, Googlepid: {1}, price: {2} , currency sign: {3}",
                        products[keys[i]].ProductId, products[keys[i]].PlatformId, products[keys[i]].LocalPrice,
                        products[keys[i]].CurrencyCode));
                }

                // try finding the InAppProductData item based on the ProductId
                InAppProductData inAppItem = PhoenixGame.InAppProductDataManager.FindDataByName(products[keys[i]].ProductId);
                if (null != inAppItem)
                {
                    inAppItem.LocalCurrency = products[keys[i]].CurrencyCode;
                    inAppItem.LocalPrice = products[keys[i]].LocalPrice;
                }
            }
        }

        // Notifies the game only after the local prices are in place, so listeners see them.
        gF.InvokePaymentsInitialized();
    }

    /// <summary>
    /// Builds the product list keyed by product name and skips entries whose ID is 0. If two
    /// products share a name, the later one replaces the earlier.
    /// </summary>
    private Dictionary<string, MultiplatformSDK.GameProduct> CreateProductsDictionary()
    {
        Dictionary<string, MultiplatformSDK.GameProduct> resultProductsList = new Dictionary<string, MultiplatformSDK.GameProduct>();

        int itemsCount = PhoenixGame.InAppProductDataManager.ItemsCount;
        for (int i = 0; i < itemsCount; ++i)
        {
            InAppProductData inAppData = PhoenixGame.InAppProductDataManager.GetDataByIndex(i);
            if (inAppData.ID != 0)
            {
                resultProductsList[inAppData.Name] = new MultiplatformSDK.GameProduct(inAppData);
            }
        }

        return resultProductsList;
    }

    private void OnProductPurchased(string productId)
    {
        // The SDK reports the product by name, so unknown names are ignored.
        InAppProductData item = PhoenixGame.InAppProductDataManager.FindDataByName(productId);
        if (null == item)
            return;

        // check game instance to prevent exceptions when called from the login screen
        if (GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance == null)
            return;

        List<Dictionary<string, object>> virtualCurrency = new List<Dictionary<string, object>>();
        virtualCurrency.Add(new Dictionary<string, object>() { { "virtualCurrency",
                new Dictionary<string, object>() {
                                    { "virtualCurrencyName", "Gems" },
                                    { "virtualCurrencyType", "PREMIUM" },
                                    { "virtualCurrencyAmount", item.RewardAmount } //the amount of virtual currency
                                }
        } });//e.g {virtualCurrency: [{virtualCurrency: {virtualCurrencyName: ”Gems”, virtualCurrencyAmount: 1}}]}

        GameFramework.IAnalyticsData data = GameFramework.GameBase.Analytics.CreateData();
        // Any platform other than Android is reported as APPLE.
        data.AddParam("transactionName", "IAP - " + item.RewardType.ToString())
                .AddParam("productID", item.Name)
                .AddParam("transactionServer", Application.platform == RuntimePlatform.Android ? "GOOGLE" : "APPLE")
                .AddParam("transactionType", "PURCHASE")
                .AddParam("productsReceived", GameFramework.GameBase.Analytics.CreateData().AddParam("virtualCurrencies", virtualCurrency))
                .AddParam("productsSpent", GameFramework.GameBase.Analytics.CreateData().AddParam("realCurrency", GameFramework.GameBase.Analytics.CreateData()
                            .AddParam("realCurrencyType", "USD")
                            .AddParam("realCurrencyAmount", int.Parse(item.Price.Replace(".", "")) ) //amount * 100
                            ));
        GameFramework.GameBase.Analytics.SendEvent("transaction", data);

        double dVal = 0.0f;
        // The price is parsed with the invariant culture, so "4.99" gives 4.99 whatever the device
        // locale. If parsing fails, dVal stays 0 and Adjust is not called.
        double.TryParse(item.Price, NumberStyles.Float, CultureInfo.InvariantCulture, out dVal);
        if (dVal > 0)
        {
            AdjustSDKBehaviour.TrackTransaction(dVal, "USD");
        }
    }

    /// <summary>
    /// Removes the please-wait popup that BuyItem queued.
    /// </summary>
    private void OnPlatformFlowCompleted()
    {
        // close the payment components pop-up
        PhoenixGame gF = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (gF == null)
            return;
        gF.CommandsManager.QueueCommandLineForFrame
        (
            gF.Timer.Frame + gF.CommandsManager.GetFrameDelay() + 1,
            "g_popPopUp",
            null
        );
    }
}
