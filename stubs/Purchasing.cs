// Stand-in for Unity IAP (UnityEngine.Purchasing), the members the game calls: a billing stand-in that never takes payment.
// It initialises with the catalog's products; every purchase fails as unpaid and no product ever holds a receipt, so a restore delivers nothing.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        Consumable,
        NonConsumable
    }

    public enum FakeStoreUIMode
    {
        StandardUser
    }

    public enum InitializationFailureReason
    {
    }

    public enum PurchaseFailureReason
    {
        PaymentDeclined
    }

    public enum PurchaseProcessingResult
    {
        Complete
    }

    public interface IPurchasingModule
    {
    }

    public interface IExtensionProvider
    {
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(string productId);
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
    }

    public class StandardPurchasingModule : IPurchasingModule
    {
        private static StandardPurchasingModule instance;

        public FakeStoreUIMode useFakeStoreUIMode { get; set; }

        public static StandardPurchasingModule Instance()
        {
            if (instance == null)
            {
                instance = new StandardPurchasingModule();
            }
            return instance;
        }
    }

    // This store is the only one, so store-specific ids change nothing.
    public class IDs
    {
        public void Add(string id, params string[] stores)
        {
        }
    }

    public class ConfigurationBuilder
    {
        internal List<ProductDefinition> products = new List<ProductDefinition>();

        /// <summary>
        /// Both module arguments are ignored; the returned builder only collects product ids.
        /// </summary>
        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest)
        {
            return new ConfigurationBuilder();
        }

        /// <summary>
        /// The product type is dropped and only the id is kept, unlike Unity IAP, which keeps each
        /// product's type.
        /// </summary>
        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.Add(new ProductDefinition(id));
            return this;
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
        {
            return AddProduct(id, type);
        }
    }

    public class ProductDefinition
    {
        public ProductDefinition(string id)
        {
            this.id = id;
        }

        public string id { get; private set; }
    }

    public class Product
    {
        public Product(ProductDefinition definition)
        {
            this.definition = definition;
        }

        public ProductDefinition definition { get; private set; }

        // Nothing is ever paid for, so no product holds a receipt.
        public bool hasReceipt
        {
            get { return false; }
        }
    }

    public class ProductCollection
    {
        private List<Product> all;

        public ProductCollection(List<Product> products)
        {
            all = products;
        }

        public Product WithID(string id)
        {
            return all.Find(p => p.definition.id == id);
        }
    }

    public class PurchaseEventArgs
    {
        /// <summary>
        /// Nothing ever sets it, so it is always null in this stub.
        /// </summary>
        public Product purchasedProduct { get; }
    }

    public class StoreID
    {
        public string id { get; }
        public string store { get; }
    }

    public class ProductCatalogItem
    {
        public ProductCatalogItem(string id, ProductType type)
        {
            this.id = id;
            this.type = type;
            allStoreIDs = new List<StoreID>();
        }

        public string id { get; private set; }
        public ProductType type { get; private set; }
        public ICollection<StoreID> allStoreIDs { get; private set; }
    }

    public class ProductCatalog
    {
        public ICollection<ProductCatalogItem> allProducts { get; private set; }

        // The game's products (StoreManager.ProcessPurchase): coin packs and coaching licences.
        public static ProductCatalog LoadDefaultCatalog()
        {
            ProductCatalog catalog = new ProductCatalog();
            catalog.allProducts = new List<ProductCatalogItem>
            {
                new ProductCatalogItem("CoinPack1", ProductType.Consumable),
                new ProductCatalogItem("CoinPack2", ProductType.Consumable),
                new ProductCatalogItem("CoinPack3", ProductType.Consumable),
                new ProductCatalogItem("CoinPack4", ProductType.Consumable),
                new ProductCatalogItem("CoinPack5", ProductType.Consumable),
                new ProductCatalogItem("Uefa2", ProductType.NonConsumable),
                new ProductCatalogItem("UefaA", ProductType.NonConsumable),
                new ProductCatalogItem("UEfaB", ProductType.NonConsumable),
                new ProductCatalogItem("UefaPro", ProductType.NonConsumable),
                new ProductCatalogItem("UefaProCon", ProductType.NonConsumable)
            };
            return catalog;
        }
    }

    public static class UnityPurchasing
    {
        /// <summary>
        /// OnInitialized runs at once inside this call, with one object as both controller and
        /// extensions; Unity IAP reports initialisation later, and OnInitializeFailed is never
        /// called here.
        /// </summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            UnpaidStore store = new UnpaidStore(listener, builder.products.ConvertAll(d => new Product(d)));
            listener.OnInitialized(store, store);
        }
    }

    internal class UnpaidStore : IStoreController, IExtensionProvider
    {
        private IStoreListener listener;

        public UnpaidStore(IStoreListener listener, List<Product> products)
        {
            this.listener = listener;
            this.products = new ProductCollection(products);
        }

        public ProductCollection products { get; private set; }

        /// <summary>
        /// Every purchase fails at once with PaymentDeclined, so ProcessPurchase is never reached;
        /// Unity IAP opens the store's payment flow instead.
        /// </summary>
        public void InitiatePurchase(string productId)
        {
            listener.OnPurchaseFailed(products.WithID(productId), PurchaseFailureReason.PaymentDeclined);
        }
    }

    // The game's buttons never register with StoreManager nor start a purchase themselves, so nothing reaches these.
    public class IAPButton : MonoBehaviour
    {
        public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
        {
            return PurchaseProcessingResult.Complete;
        }

        public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
        {
        }

        public void UpdateText()
        {
        }
    }
}
