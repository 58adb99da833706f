// Only the test assembly's own code can reach the store's Paid switch below (no setting or start option does).
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Phoenix.Tests")]

namespace DalviVan.MultiplatformSDK
{
	/// <summary>
	/// Bridge to the device store. No store is part of this build, so the bridge is the plain
	/// platform implementation: billing comes up with no store behind it and nothing can be bought.
	/// Only a test's own call may set Paid: the store then answers each purchase as paid.
	/// </summary>
	internal static class AndroidPayments
	{
		internal static bool Paid;

		internal static Payments.IPlatformPayments Instance
		{
			get { return Store.Instance; }
		}

		private class Store : Payments.IPlatformPayments
		{
			internal static readonly Store Instance = new Store();
			private Payments.IPaymentsConfig m_config;
			private int m_orders;

			public void Initialize(Payments.IPaymentsConfig config)
			{
				m_config = config;
				EmptyPlatformImplementation.Instance.Initialize(config);
			}

			public void RequestProductsData()
			{
				EmptyPlatformImplementation.Instance.RequestProductsData();
			}

			public bool BuyItem(GameProduct product)
			{
				if (!Paid)
					return EmptyPlatformImplementation.Instance.BuyItem(product);
				GooglePurchase purchase = new GooglePurchase
				{
					orderId = "stand-in-order-" + (++m_orders), signature = "", originalJson = "{}",
					developerPayload = Transaction.GetPayloadForGooglePurchase(product, m_config.PlayerId)
				};
				Payments.OnPurchaseSucceeded(Transaction.FromGooglePurchase(purchase, m_config));
				return true;
			}

			public void ConsumeTransaction(Transaction transaction)
			{
				if (Paid)
					Payments.OnPurchaseConsumed(transaction.Product.PlatformId);
			}
		}
	}
}
