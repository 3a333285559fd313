// Stand-in for Unity IAP: there is no store here. It initializes and declines every purchase through
// OnPurchaseFailed; only a test's own call of PayNextPurchase lets one purchase go through.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable, NonConsumable }

	public enum PurchaseProcessingResult { Complete, Pending }

	public enum PurchaseFailureReason { PurchasingUnavailable }

	public class ProductDefinition
	{
		public string id;
	}

	public class Product
	{
		public ProductDefinition definition;
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct;
	}

	public interface IStoreController
	{
		void InitiatePurchase(string productId);
	}

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
	}

	public class ConfigurationBuilder
	{
		internal readonly List<string> products = new List<string>();

		public static ConfigurationBuilder Instance() { return new ConfigurationBuilder(); }

		public ConfigurationBuilder AddProduct(string id, ProductType type) { products.Add(id); return this; }
	}

	public static class UnityPurchasing
	{
		static bool pays;

		/// <summary>
		/// Calls OnInitialized at once, inside this call, where Unity IAP initializes
		/// asynchronously and can report OnInitializeFailed instead; this stub never fails to
		/// initialize.
		/// </summary>
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder) { listener.OnInitialized(new Store(listener, builder.products)); }

		/// <summary>For a test only: the next purchase is paid.</summary>
		public static void PayNextPurchase() { pays = true; }

		class Store : IStoreController
		{
			readonly IStoreListener listener;
			readonly List<string> products;

			public Store(IStoreListener listener, List<string> products) { this.listener = listener; this.products = products; }

			public void InitiatePurchase(string productId)
			{
				Product product = new Product { definition = new ProductDefinition { id = productId } };
				if (pays && products.Contains(productId)) { pays = false; listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product }); }
				else listener.OnPurchaseFailed(product, PurchaseFailureReason.PurchasingUnavailable);
			}
		}
	}
}
