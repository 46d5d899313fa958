using System;
using UnityEngine;

// IStoreListener : unity purchasing api 인터페이스 참조
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;


public class IAPManager : MonoBehaviour, IStoreListener
{
    private CrossPlatformValidator validator;


    // The Unity Purchasing system.
    private static IStoreController m_StoreController;//	Store controller implement by UnityIAP or custom implementation.

    // The store-specific Purchasing subsystems.
    private static IExtensionProvider m_StoreExtensionProvider;//platform-dependent store-specific extension interface to access the store's subsystem API.
    private static Action<bool> mj;

    public static string PRODUCT_20_DIAMOND = "diamond20";
    public static string PRODUCT_110_DIAMOND = "diamond110";
    public static string PRODUCT_240_DIAMOND = "diamond240";
    public static string PRODUCT_1400_DIAMOND = "diamond1400";

    void Start()
    {
        // If we haven't set up the Unity Purchasing reference
        if (m_StoreController == null)
        {
            // Begin to configure our connection to Purchasing
            InitializePurchasing();
        }
    }

    public void InitializePurchasing()
    {
        //	Return a flag indicating whether this instance is already initialized.
        if (IsInitialized())
        {
            // ... we are done here.
            return;
        }

        // Create a builder, first passing in a suite of Unity provided stores.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        builder.Configure<IGooglePlayConfiguration>().SetPublicKey("YOUR_GOOGLE_PLAY_PUBLIC_KEY");

        validator = new CrossPlatformValidator(GooglePlayTangle.Data(), AppleTangle.Data(), Application.bundleIdentifier);

        // Add a product to sell by way of its identifier.
        builder.AddProduct(PRODUCT_20_DIAMOND, ProductType.Consumable);      
        builder.AddProduct(PRODUCT_110_DIAMOND, ProductType.Consumable);      
        builder.AddProduct(PRODUCT_240_DIAMOND, ProductType.Consumable);      
        builder.AddProduct(PRODUCT_1400_DIAMOND, ProductType.Consumable);      


        // Commit initial configuration
        UnityPurchasing.Initialize(this, builder);
    }


    private bool IsInitialized()
    {
        // Only say we are initialized if both the Purchasing references are set.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    // 다이아몬드 구매시 호출될 함수 코드
    public void Buy20Diamond()
    {
        SoundManager.Instance.ClickSound();
        BuyProductID(PRODUCT_20_DIAMOND);
    }

    // 다이아몬드 구매시 호출될 함수 코드
    public void Buy110Diamond()
    {
        SoundManager.Instance.ClickSound();
        BuyProductID(PRODUCT_110_DIAMOND);
    }

    // 다이아몬드 구매시 호출될 함수 코드
    public void Buy240Diamond()
    {
        SoundManager.Instance.ClickSound();
        BuyProductID(PRODUCT_240_DIAMOND);
    }

    // 다이아몬드 구매시 호출될 함수 코드
    public void Buy1400Diamond()
    {
        SoundManager.Instance.ClickSound();
        BuyProductID(PRODUCT_1400_DIAMOND);
    }

    void BuyProductID(string productId)
    {
        // If Purchasing has been initialized ...
        if (IsInitialized())
        {
            // ... look up the Product reference with the general product identifier and the Purchasing 
            // system's products collection.
            Product product = m_StoreController.products.WithID(productId);

            // If the look up found a product for this device's store and that product is ready to be sold ... 
            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                // ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed 
                // asynchronously.
                m_StoreController.InitiatePurchase(product);
            }
            // Otherwise ...
            else
            {
                // ... report the product look-up failure situation  
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        // Otherwise ...
        else
        {
            // ... report the fact Purchasing has not succeeded initializing yet.
            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
    }


    // IStoreListener 인터페이스 구현 -  초기화 될 때 //	Called when Unity IAP is ready to make purchases.
    //	Initialization result handling : This method is called only after initialization succeeded. It provides caller with the 
    // result of initialization. All products listed in the configuration builder that are also available from the store are now active and ready for purchase.
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        // Purchasing has succeeded initializing. Collect our Purchasing references.
        Debug.Log("OnInitialized: PASS");

        // Overall Purchasing system, configured with products for this application.
        m_StoreController = controller;
        // Store specific subsystem, for accessing device-specific store features.
        m_StoreExtensionProvider = extensions;

    }


    // IStoreListener 인터페이스 구현 - 초기화 실패했을 때
    // Initialization result handling: This method is called when initialization fails. In either case the application should disable in-app purchasing. 
    //	Called when Unity IAP encounters an unrecoverable initialization error. Note that this will not be called if Internet
    // is unavailable; Unity IAP will attempt initialization until it becomes available.
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        // Purchasing set-up has not succeeded. Check error for reason. Consider sharing this reason with the user.
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }

    // IStoreListener 인터페이스 구현 - 구매 성공했을 때
    // Process the validated purchase result
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        if (Application.platform == RuntimePlatform.Android
            || Application.platform == RuntimePlatform.IPhonePlayer
            || Application.platform == RuntimePlatform.OSXPlayer
          )
        {
            try
            {
                var result = validator.Validate(args.purchasedProduct.receipt);

                Debug.Log("Receipt is valid. Contents:");
                foreach (IPurchaseReceipt productReceipt in result)
                {
                    Debug.Log(productReceipt.productID);
                    Debug.Log(productReceipt.purchaseDate);
                    Debug.Log(productReceipt.transactionID);

                    GooglePlayReceipt google = productReceipt as GooglePlayReceipt;
                    if (null != google)
                    {
                        Debug.Log(google.purchaseState);
                    }

                    AppleInAppPurchaseReceipt apple = productReceipt as AppleInAppPurchaseReceipt;
                    if (null != apple)
                    {
                        Debug.Log(apple.originalTransactionIdentifier);
                        Debug.Log(apple.cancellationDate);
                        Debug.Log(apple.quantity);
                    }
                }
            }
            catch (IAPSecurityException)
            {
                Debug.Log("Invalid receipt, not unlocking content");
                return PurchaseProcessingResult.Complete;
            }
        }

        // A consumable product has been purchased by this user.
        if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_20_DIAMOND, StringComparison.Ordinal))
        {
            SoundManager.Instance.GetGoldSound();
            
            DataManager.Instance.currentDiamond += 20;

            if (GameObject.Find("GameManager") != null)
            {
                GameObject.Find("GameManager").SendMessage("ResetGoldAndGem");
            }
            else if (GameObject.Find("FishFarmManager") != null)
            {
                GameObject.Find("FishFarmManager").SendMessage("ResetGold");
            }

            SaveAndLoad.Instance.Save();
        }
        else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_110_DIAMOND, StringComparison.Ordinal))
        {
            SoundManager.Instance.GetGoldSound();

            DataManager.Instance.currentDiamond += 110;

            if (GameObject.Find("GameManager") != null)
            {
                GameObject.Find("GameManager").SendMessage("ResetGoldAndGem");
            }
            else if (GameObject.Find("FishFarmManager") != null)
            {
                GameObject.Find("FishFarmManager").SendMessage("ResetGold");
            }

            SaveAndLoad.Instance.Save();
        }
        else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_240_DIAMOND, StringComparison.Ordinal))
        {
            SoundManager.Instance.GetGoldSound();
            
            DataManager.Instance.currentDiamond += 240;

            if (GameObject.Find("GameManager") != null)
            {
                GameObject.Find("GameManager").SendMessage("ResetGoldAndGem");
            }
            else if (GameObject.Find("FishFarmManager") != null)
            {
                GameObject.Find("FishFarmManager").SendMessage("ResetGold");
            }

            SaveAndLoad.Instance.Save();
        }
        else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_1400_DIAMOND, StringComparison.Ordinal))
        {
            SoundManager.Instance.GetGoldSound();

            DataManager.Instance.currentDiamond += 1400;

            if (GameObject.Find("GameManager") != null)
            {
                GameObject.Find("GameManager").SendMessage("ResetGoldAndGem");
            }
            else if (GameObject.Find("FishFarmManager") != null)
            {
                GameObject.Find("FishFarmManager").SendMessage("ResetGold");
            }
            SaveAndLoad.Instance.Save();
        }
       // Or ... an unknown product has been purchased by this user.
       else
        {
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }
        //	Result Indicating whether the order is still pending or has been completed.
        return PurchaseProcessingResult.Complete;
    }

    // IStoreListener 인터페이스 구현 - 구매 실패 했을 때
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
        // this reason with the user to guide their troubleshooting actions.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }


    public void RestorePurchases()
    {
        // If Purchasing has not yet been set up ...
        if (!IsInitialized())
        {
            // ... report the situation and stop restoring. Consider either waiting longer, or retrying initialization.
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }

        // If we are running on an Apple device ... 
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            // ... begin restoring purchases
            Debug.Log("RestorePurchases started ...");

            // Fetch the Apple store-specific subsystem.
            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            // Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
            // the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
            apple.RestoreTransactions((result) =>
            {
                // The first phase of restoration. If no more responses are received on ProcessPurchase then 
                // no purchases are available to be restored.
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
            });
        }
        // Otherwise ...
        else
        {
            // We are not running on an Apple device. No work is necessary to restore purchases.
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }
}
