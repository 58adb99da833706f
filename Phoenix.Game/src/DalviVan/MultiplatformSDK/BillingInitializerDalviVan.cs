/*
 * Runs in-app purchases through a platform backend and confirms them with a verification server.
 * Payments.Initialize moves a status field through billing setup and product loading, and the
 * platform's callbacks drive the next step. Once products are loaded, PaymentsInitialized fires
 * and pending transactions are sent. A reported purchase is kept in a dictionary keyed by store
 * product id until consumed. A background thread posts these to verification servers every five
 * seconds, marks each with the verdict, and asks the platform to consume it. OnPurchaseConsumed
 * then removes it and, only when verified, raises ProductPurchased; GameProduct maps a game
 * product to its store id.
 */
using System.Collections.Generic;
using System.Threading;
using Newtonsoft.Json;

using UnityEngine;

namespace DalviVan.MultiplatformSDK {
	/// <summary>
	/// PlatformId is picked by the running platform; on any platform not listed it stays null, so
	/// IsProductAvailable reports the product as unavailable.
	/// </summary>
	public class GameProduct {
		public string ProductId { get; private set; }
		public string PlatformId { get; private set; }
		public string Price { get; private set; }

		public string LocalPrice { get; set; }
		public string CurrencyCode { get; set; }

		public GameProduct(IProductData product) {
			ProductId = product.Name;
			Price = product.Price;
			switch (Application.platform) {
			case RuntimePlatform.Android:
				PlatformId = product.GoogleIapID;
				break;
			case RuntimePlatform.IPhonePlayer:
				PlatformId = product.iOSIapID;
				break;

			case RuntimePlatform.OSXWebPlayer:
			case RuntimePlatform.WindowsWebPlayer:
			case RuntimePlatform.WebGLPlayer:
				PlatformId = product.FacebookIapID;
				break;
			}
		}

		/// <summary>
		/// The decimal is formatted with the current culture's default ToString, so separators
		/// follow the device locale.
		/// </summary>
		public void SetPrice(string currencyCode, decimal localPrice) {
			CurrencyCode = currencyCode;
			LocalPrice = localPrice.ToString();
		}
	}

	
	public static class Payments {
		/// <summary>
		/// Error covers both a failed HTTP request and a response whose first character is neither
		/// '0' nor '1'.
		/// </summary>
		public enum SentTransactionResult {
			Error = 0,
			VerificationSucceeded,
			VerificationFailed
		};

		public interface IPaymentsConfig {
			string GameId { get; }
			string PlayerId { get; }
			string MainServerUrl { get; }
			string AndroidPublicKey { get; }
			Dictionary<string, GameProduct> ProductsList { get; }
		}

		internal interface IPlatformPayments {
			void Initialize(IPaymentsConfig config);
			void RequestProductsData();

			bool BuyItem(GameProduct product);

			void ConsumeTransaction(Transaction transaction);
		}

		enum Status {
			Uninitialized = 0,
			InitializingBilling,
			BillingInitialized,
			InitializingProducts,
			ProductsInitialized
		};

		static IPaymentsConfig m_config = null;
		static Status m_status = Status.Uninitialized;
		/// <summary>
		/// Keyed by store product id, so at most one unconsumed purchase per store product can be
		/// held; Dictionary.Add throws on a second one.
		/// </summary>
		static Dictionary<string, Transaction> m_transactionsNotConsumed = new Dictionary<string, Transaction>();
		/// <summary>
		/// Worker thread that resends pending transactions; SendAllTransactions allows at most one
		/// live at a time.
		/// </summary>
		static Thread m_paymentsThread = null;

		public static event System.Action PaymentsInitialized;
		public static event System.Action PlatformFlowCompleted;

		public static event System.Action<string> ProductPurchased;

		#region getters and setters

		static bool Initialized { get { return m_status == Status.ProductsInitialized; } }

		public static Dictionary<string, GameProduct> ProductsList { get { return m_config.ProductsList; } }

		#endregion

		#region Initialization
		static Payments() {
			// The static constructor always selects the Android backend.
			platformPayments = AndroidPayments.Instance;
		}


		/// <summary>
		/// Safe to call repeatedly: when done it re-raises PaymentsInitialized and resends; from
		/// Uninitialized it stores config and starts billing; from BillingInitialized it retries
		/// loading products; while a step is running it does nothing.
		/// </summary>
		public static void Initialize(IPaymentsConfig config) {

			if (Initialized) {
				EndInitialize();
				return;
			}

			if (m_status == Status.Uninitialized) {
				m_config = config;
				m_status = Status.InitializingBilling;
				platformPayments.Initialize(config);
			}

			if (m_status == Status.BillingInitialized) {
				RequestProductsData();
			}
		}

		static void EndInitialize() {
			if (PaymentsInitialized != null) {
				PaymentsInitialized();
			}
			SendAllTransactions();
		}
		#endregion

		#region Purchasing
		/// <summary>
		/// Returns false without starting a purchase when payments are not initialized, the product
		/// is unknown or has no store id, or an earlier purchase of the same store product is still
		/// pending; otherwise returns the platform's answer.
		/// </summary>
		public static bool BuyItem(string gameProductID) {
			// A purchase attempt also retries an unfinished initialization, though this only
			// completes later through callbacks.
			if (!Initialized  && m_config != null) {
				Initialize(m_config);
			}
			
			if (!Initialized) {
				return false;
			}

			if (!IsProductAvailable(gameProductID)) {
				return false;
			}

			GameProduct product = m_config.ProductsList[gameProductID];
			// A pending purchase of this store product blocks a new one; sending it again lets it
			// be consumed first.
			if (m_transactionsNotConsumed.ContainsKey(product.PlatformId)) {
				SendAllTransactions();
				return false;
			}

			return platformPayments.BuyItem(product);
		}
		#endregion

		#region SendTransactionToServer

		static void RequestProductsData() {
			m_status = Status.InitializingProducts;
			platformPayments.RequestProductsData();
		}

		static bool IsProductAvailable(string gameProductID) {
			return m_config.ProductsList.ContainsKey(gameProductID)
				&& !string.IsNullOrEmpty(m_config.ProductsList[gameProductID].PlatformId);
		}

		/// <summary>
		/// A finished thread is dropped and a new one is started only when there is something to
		/// send.
		/// </summary>
		static void SendAllTransactions() {
			if (m_paymentsThread != null){
				if (m_paymentsThread.IsAlive) {
					return;
				}
				m_paymentsThread = null;
			}

			if (m_transactionsNotConsumed.Count > 0) {
				m_paymentsThread = new Thread(SendAllTransactionsOnThread);
                m_paymentsThread.Name = "Payments";
				m_paymentsThread.Start();
			}
		}

		static void SendAllTransactionsOnThread() {
			// The thread is attached to the Java VM for the Android calls made while sending and
			// detached before it ends.
			AndroidJNI.AttachCurrentThread();
			// Ends only when the dictionary is empty, that is, after consumption callbacks have
			// removed every entry; otherwise it retries every 5 seconds.
			while (true) {
				if (m_transactionsNotConsumed.Count == 0) {
					DalviVanLog.Log("NO transactions");
					break;
				}

				DalviVanLog.Log("Resend transactions: " + m_transactionsNotConsumed.Count);
				SendTransactionsOnThread();
				Thread.Sleep(5000);
			}
			AndroidJNI.DetachCurrentThread();
		}

		static void SendTransactionsOnThread() {
			// Nothing is sent until the server lists are ready; the outer loop tries again 5
			// seconds later.
			if (!ServerRequests.Initialized) {
				DalviVanLog.Log("Attempting to send payment before servers lists init.");
				return;
			}

			int serverNumber = 0;
			// Keys are copied because callbacks can remove entries while the loop runs.
			var keys = new List<string>(m_transactionsNotConsumed.Keys);
			foreach (var key in keys) {
				DalviVanLog.Log(string.Format("Send Transaction: {0}", key));
				SentTransactionResult result = SendTransaction(m_transactionsNotConsumed[key], serverNumber);
				DalviVanLog.Log(string.Format("Send Transaction end: {0}{1}", key, result));

				if (result == SentTransactionResult.Error) {
					// Each error moves the next transaction to the next server, for example with 3
					// servers 0 -> 1 -> 2 -> 0; each pass starts again at server 0.
					serverNumber = (serverNumber + 1) % ServerRequests.TosterServers.Count;
				}
				else if (m_transactionsNotConsumed.ContainsKey(key)) {
					var trans = m_transactionsNotConsumed[key];
					// A failed verification is still consumed, but with Verified false, so
					// OnPurchaseConsumed raises no ProductPurchased.
					trans.Verified = result == SentTransactionResult.VerificationSucceeded;
					platformPayments.ConsumeTransaction(trans);
				}
			}
		}

		/// <summary>
		/// Posts the transaction as indented JSON to the server's /api/verifypayment and reads only
		/// the first response character: "0..." means succeeded, "1..." failed, and an empty or
		/// other reply means Error.
		/// </summary>
		static SentTransactionResult SendTransaction(Transaction transaction, int tosterId) {
			string url = ServerRequests.TosterServers[tosterId].HostAndPort + "/api/verifypayment";
			string json = JsonConvert.SerializeObject(transaction, Formatting.Indented);
			DalviVanLog.Log("json: " + json);
			string responseText = "";
			if (!ServerRequests.HttpSyncRequest(url, "", json, out responseText, "POST")) {
				return SentTransactionResult.Error;
			}
			if (responseText.Length > 0) {
				switch (responseText[0]) {
				case '0': return SentTransactionResult.VerificationSucceeded;
				case '1': return SentTransactionResult.VerificationFailed;
				}
			}
			return SentTransactionResult.Error;
		}

		static void AddNotConsumedTransaction(Transaction transaction) {
			lock (m_transactionsNotConsumed) {
				m_transactionsNotConsumed.Add(transaction.Product.PlatformId, transaction);
			}
		}

		static void RemoveNotConsumedTransaction(string platformProductId) {
			lock (m_transactionsNotConsumed) {
				m_transactionsNotConsumed.Remove(platformProductId);
			}
		}

		#endregion

		#region Events

		static IPlatformPayments platformPayments { get; set; }

		/// <summary>
		/// On failure the status returns to Uninitialized so the next Initialize starts over; on
		/// success it goes straight to loading products.
		/// </summary>
		internal static void OnBillingInitialized(bool success) {
			if (!success) {
				m_status = Status.Uninitialized;
				return;
			}

			RequestProductsData();
		}

		/// <summary>
		/// On failure the status falls back to BillingInitialized, so the next Initialize only
		/// retries loading products.
		/// </summary>
		internal static void OnProductsDataReceived(bool success) {
			if (!success) {
				m_status = Status.BillingInitialized;
				return;
			}

			m_status = Status.ProductsInitialized;
			EndInitialize();
		}

		/// <summary>
		/// A null transaction still ends the platform flow; before initialization a stored
		/// transaction waits for EndInitialize to send it.
		/// </summary>
		internal static void OnPurchaseSucceeded(Transaction transaction) {
			if (transaction != null) {
				AddNotConsumedTransaction(transaction);
				if (Initialized) {
					SendAllTransactions();
				}
			}
			if (PlatformFlowCompleted != null) {
				PlatformFlowCompleted();
			}
		}

		internal static void OnPurchaseFailed() {
			if (PlatformFlowCompleted != null) {
				PlatformFlowCompleted();
			}
		}

		/// <summary>
		/// Unknown ids are logged and ignored, so a repeated consumption callback has no effect.
		/// </summary>
		internal static void OnPurchaseConsumed(string platformProductId) {
			if (!m_transactionsNotConsumed.ContainsKey(platformProductId)) {
				DalviVanLog.Log("Can't process {0} successful purchase", platformProductId);
				return;
			}

			var trans = m_transactionsNotConsumed[platformProductId];
			RemoveNotConsumedTransaction(platformProductId);

			if (ProductPurchased != null && trans.Verified) {
				ProductPurchased(trans.Product.ProductId);
			}
		}

		#endregion
	}
}
