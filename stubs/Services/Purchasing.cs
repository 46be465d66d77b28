// Stand-in for UnityEngine.Purchasing (Unity IAP): billing is not rebuilt; every purchase fails as unpaid unless a test says paid.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable, NonConsumable, Subscription }
	public enum PurchaseProcessingResult { Complete, Pending }
	public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }
	public enum PurchaseFailureReason { PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid, UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown }

	public class ProductDefinition
	{
		public string id { get; private set; }
		public ProductType type { get; private set; }
		internal ProductDefinition(string id, ProductType type) { this.id = id; this.type = type; }
	}

	public class Product
	{
		public ProductDefinition definition { get; private set; }
		public bool availableToPurchase { get { return true; } }
		internal Product(ProductDefinition definition) { this.definition = definition; }
	}

	public class ProductCollection
	{
		internal List<Product> m_Products = new List<Product>();
		public Product[] all { get { return m_Products.ToArray(); } }
		public Product WithID(string id) { return m_Products.Find(p => p.definition.id == id); }
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct { get; private set; }
		internal PurchaseEventArgs(Product product) { purchasedProduct = product; }
	}

	public interface IPurchasingModule { }
	public interface IExtensionProvider { }

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
		void InitiatePurchase(string productId);
		void ConfirmPendingPurchase(Product product);
	}

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
	}

	public class StandardPurchasingModule : IPurchasingModule
	{
		public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
	}

	public class ConfigurationBuilder
	{
		internal List<ProductDefinition> m_Definitions = new List<ProductDefinition>();
		public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest) { return new ConfigurationBuilder(); }
		public ConfigurationBuilder AddProduct(string id, ProductType type) { m_Definitions.Add(new ProductDefinition(id, type)); return this; }
	}

	public static class UnityPurchasing
	{
		// Only tests set this: purchases then succeed as paid.
		public static bool answerPaid;

		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			Controller c = new Controller { m_Listener = listener };
			foreach (ProductDefinition d in builder.m_Definitions) c.products.m_Products.Add(new Product(d));
			// Here OnInitialized is called at once, inside Initialize, whereas Unity IAP calls it
			// later, once the store has answered.
			listener.OnInitialized(c, c);
		}

		class Controller : IStoreController, IExtensionProvider
		{
			internal IStoreListener m_Listener;
			public ProductCollection products { get; } = new ProductCollection();
			public void InitiatePurchase(string productId) { InitiatePurchase(products.WithID(productId) ?? new Product(new ProductDefinition(productId, ProductType.Consumable))); }
			public void ConfirmPendingPurchase(Product product) { }
			public void InitiatePurchase(Product product)
			{
				if (answerPaid)
				{
					Debug.Log("Purchasing: " + product.definition.id + " paid (test)");
					// The result of ProcessPurchase is ignored here, so Pending changes nothing,
					// whereas Unity IAP keeps such a purchase until ConfirmPendingPurchase.
					m_Listener.ProcessPurchase(new PurchaseEventArgs(product));
					return;
				}
				Debug.Log("Purchasing: " + product.definition.id + " failed, not paid (billing is not rebuilt)");
				// Unless answerPaid is set, every purchase fails as PaymentDeclined, where Unity
				// IAP would go through the store.
				m_Listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
			}
		}
	}
}
