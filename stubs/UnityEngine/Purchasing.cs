// Stand-in for the Unity IAP store (UnityEngine.Purchasing). It answers every purchase unpaid
// (failed); only a test's own call can make one complete.
namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable }
	public enum PurchaseProcessingResult { Complete, Pending }
	public enum PurchaseFailureReason { PaymentDeclined, ProductUnavailable }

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

	public interface IExtensionProvider { }

	public interface IStoreController
	{
		void InitiatePurchase(string productId);
	}

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
	}

	public class StandardPurchasingModule
	{
		public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
	}

	public class ConfigurationBuilder
	{
		internal readonly System.Collections.Generic.List<string> products = new System.Collections.Generic.List<string>();

		public static ConfigurationBuilder Instance(StandardPurchasingModule module) { return new ConfigurationBuilder(); }

		public ConfigurationBuilder AddProduct(string id, ProductType type)
		{
			products.Add(id);
			return this;
		}
	}

	public static class UnityPurchasing
	{
		static bool completeNext;

		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			// Answers at once and with no extensions; Unity IAP calls OnInitialized later, once
			// the store replies, with a provider.
			listener.OnInitialized(new Store { listener = listener, builder = builder }, null);
		}

		/// <summary>Tests only: the next purchase of a registered product is paid.</summary>
		public static void CompleteNextPurchaseForTest() { completeNext = true; }

		class Store : IStoreController
		{
			internal IStoreListener listener;
			internal ConfigurationBuilder builder;

			public void InitiatePurchase(string productId)
			{
				Product product = new Product { definition = new ProductDefinition { id = productId } };
				if (!builder.products.Contains(productId)) {
					listener.OnPurchaseFailed(product, PurchaseFailureReason.ProductUnavailable);
				} else if (completeNext) {
					completeNext = false;
					listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
				} else {
					listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
				}
			}
		}
	}
}
