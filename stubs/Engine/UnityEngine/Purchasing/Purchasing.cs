// Stand-in for the engine's in-app purchasing package (UnityEngine.Purchasing) with the project's modified IAPButton.IAPButtonStoreManager: a store that answers unpaid. Its catalogue is Assets/StreamingAssets/iap-products.txt (productId=price lines, in shop order); every purchase fails with a PurchaseFailureReason: nothing pays.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine.Events;

namespace UnityEngine.Purchasing
{
	public enum PurchaseFailureReason { PurchasingUnavailable, ProductUnavailable, PaymentDeclined }

	public class ProductDefinition
	{
		public ProductDefinition(string id) { this.id = id; }
		public string id { get; }
	}

	public class ProductMetadata
	{
		public ProductMetadata(decimal price) { localizedPrice = price; localizedPriceString = "$" + price.ToString("0.00", CultureInfo.InvariantCulture); }
		public decimal localizedPrice { get; }
		public string localizedPriceString { get; }
	}

	public class Product
	{
		public Product(string id, decimal price) { definition = new ProductDefinition(id); metadata = new ProductMetadata(price); }
		public ProductDefinition definition { get; }
		public ProductMetadata metadata { get; }
		/// <summary>Empty: no purchase is paid.</summary>
		public string receipt { get; } = string.Empty;
	}

	public class ProductCollection
	{
		public ProductCollection(Product[] all) { this.all = all; }
		public Product[] all { get; }
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
	}

	public class IAPButton : MonoBehaviour
	{
		public class OnPurchaseCompletedEvent : UnityEvent<Product> { }
		public class OnPurchaseFailedEvent : UnityEvent<Product, PurchaseFailureReason> { }

		public string productId;
		public OnPurchaseCompletedEvent onPurchaseComplete = new OnPurchaseCompletedEvent();
		public OnPurchaseFailedEvent onPurchaseFailed = new OnPurchaseFailedEvent();

		/// <summary>Asks the store for this button's product; the answer, unpaid, comes on the next frame through onPurchaseFailed.</summary>
		public void PurchaseProduct() => IAPButtonStoreManager.Instance.Purchase(this);

		/// <summary>The project's store manager: initializes from the catalogue file and reports through onPurchaseEvent.</summary>
		public class IAPButtonStoreManager
		{
			public const string CatalogueFile = "iap-products.txt";

			public enum PurchaseEvent { InitializeSuccess, InitializeFailed, PurchaseFailed }
			public class PurchaseEventCallback : UnityEvent<PurchaseEvent, string> { }

			class Store : IStoreController
			{
				public ProductCollection products { get; set; }
			}

			static IAPButtonStoreManager() { EngineHost.OnReset += () => s_instance = null; }
			static IAPButtonStoreManager s_instance;

			public static IAPButtonStoreManager Instance => s_instance ??= new IAPButtonStoreManager();

			/// <summary>Raised with (InitializeSuccess, "") or (InitializeFailed, reason) a frame after start or InitAgain, and with (PurchaseFailed, "") when a purchase fails.</summary>
			public PurchaseEventCallback onPurchaseEvent = new PurchaseEventCallback();
			/// <summary>Null until initialization succeeds.</summary>
			public IStoreController StoreController { get; private set; }

			IAPButtonStoreManager() { InitAgain(); }

			public void InitAgain() => NextFrame(Initialize);

			/// <summary>The store's id for a product: the same id here.</summary>
			public string GetStoreID(string productId) => productId;

			void Initialize()
			{
				var products = new List<Product>();
				string path = Path.Combine(Application.streamingAssetsPath ?? "", CatalogueFile);
				if (File.Exists(path))
					foreach (string raw in File.ReadAllLines(path))
					{
						string line = raw.Trim();
						int eq = line.IndexOf('=');
						if (line.Length == 0 || line.StartsWith("#") || eq <= 0) continue;
						products.Add(new Product(line.Substring(0, eq).Trim(), decimal.Parse(line.Substring(eq + 1).Trim(), CultureInfo.InvariantCulture)));
					}
				if (products.Count == 0)
				{
					StoreController = null;
					onPurchaseEvent.Invoke(PurchaseEvent.InitializeFailed, "NoProductsAvailable");
					return;
				}
				StoreController = new Store { products = new ProductCollection(products.ToArray()) };
				onPurchaseEvent.Invoke(PurchaseEvent.InitializeSuccess, string.Empty);
			}

			internal void Purchase(IAPButton button)
			{
				NextFrame(() =>
				{
					Product product = Array.Find(StoreController?.products.all ?? new Product[0], p => p.definition.id == button.productId);
					PurchaseFailureReason reason = StoreController == null ? PurchaseFailureReason.PurchasingUnavailable
						: product == null ? PurchaseFailureReason.ProductUnavailable : PurchaseFailureReason.PaymentDeclined;
					product ??= new Product(button.productId, 0m);
					button.onPurchaseFailed?.Invoke(product, reason);
					onPurchaseEvent.Invoke(PurchaseEvent.PurchaseFailed, string.Empty);
				});
			}

			void NextFrame(Action action)
			{
				Action once = null;
				once = () => { EngineHost.OnFrame -= once; if (s_instance == this) action(); };
				EngineHost.OnFrame += once;
			}
		}
	}
}
