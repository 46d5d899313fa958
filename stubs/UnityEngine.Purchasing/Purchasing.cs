// Stands in for Unity IAP (UnityEngine.Purchasing): initialises with the products added; every purchase is answered unpaid (PaymentDeclined).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable }
	public enum PurchaseProcessingResult { Complete, Pending }
	public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }
	public enum PurchaseFailureReason { PaymentDeclined }

	public interface IPurchasingModule { }
	public interface IStoreConfiguration { }
	public interface IStoreExtension { }
	public interface IGooglePlayConfiguration : IStoreConfiguration { void SetPublicKey(string key); }
	public interface IAppleExtensions : IStoreExtension { void RestoreTransactions(Action<bool> callback); }

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product i, PurchaseFailureReason p);
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}

	public interface IExtensionProvider { T GetExtension<T>() where T : IStoreExtension; }

	public class StandardPurchasingModule : IPurchasingModule
	{
		public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
	}

	public class ProductDefinition
	{
		public readonly string id, storeSpecificId;
		public readonly ProductType type;
		public ProductDefinition(string id, ProductType type) { this.id = storeSpecificId = id; this.type = type; }
	}

	public class Product
	{
		public readonly ProductDefinition definition;
		public bool availableToPurchase;
		public string receipt;
		public Product(ProductDefinition definition, bool availableToPurchase, string receipt = null)
		{
			this.definition = definition; this.availableToPurchase = availableToPurchase; this.receipt = receipt;
		}
	}

	public class ProductCollection
	{
		public readonly Product[] all;
		public ProductCollection(IEnumerable<Product> products) { all = products.ToArray(); }
		public Product WithID(string id) => all.FirstOrDefault(p => p.definition.id == id);
	}

	public class PurchaseEventArgs
	{
		public readonly Product purchasedProduct;
		public PurchaseEventArgs(Product purchasedProduct) { this.purchasedProduct = purchasedProduct; }
	}

	public class ConfigurationBuilder
	{
		class GooglePlayConfiguration : IGooglePlayConfiguration
		{
			public string publicKey;
			public void SetPublicKey(string key) { publicKey = key; }
		}

		readonly GooglePlayConfiguration googlePlay = new GooglePlayConfiguration();
		public readonly List<ProductDefinition> products = new List<ProductDefinition>();

		/// <summary>
		/// The modules passed in are ignored.
		/// </summary>
		public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest) => new ConfigurationBuilder();
		/// <summary>
		/// Only the Google Play configuration exists here, so any other configuration type fails
		/// the cast with InvalidCastException.
		/// </summary>
		public T Configure<T>() where T : IStoreConfiguration => (T)(object)googlePlay;
		public ConfigurationBuilder AddProduct(string id, ProductType type) { products.Add(new ProductDefinition(id, type)); return this; }
	}

	public static class UnityPurchasing
	{
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			// Every product is offered as available to purchase and has no receipt.
			var store = new Store(listener, builder.products.Select(d => new Product(d, true)));
			// Initialisation always succeeds at once, inside this call, while Unity IAP reports it
			// later and can fail.
			listener.OnInitialized(store, store);
		}

		// The store: no payment can be made here, so every purchase is declined; restoring finds nothing.
		class Store : IStoreController, IExtensionProvider, IAppleExtensions
		{
			readonly IStoreListener listener;
			public ProductCollection products { get; }
			public Store(IStoreListener listener, IEnumerable<Product> products) { this.listener = listener; this.products = new ProductCollection(products); }
			public void InitiatePurchase(Product product) => listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
			/// <summary>
			/// An extension type the store does not implement fails the cast with
			/// InvalidCastException.
			/// </summary>
			public T GetExtension<T>() where T : IStoreExtension => (T)(object)this;
			public void RestoreTransactions(Action<bool> callback) => callback(true);
		}
	}
}
