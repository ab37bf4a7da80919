using System;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;



// Deriving the Purchaser class from IStoreListener enables it to receive messages from Unity Purchasing.
public class Purchaser : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// These are static, so a controller obtained once is kept across instances and scene loads,
    /// and Start on a later instance skips initialization.
    /// </summary>
    private static IStoreController m_StoreController;          // The Unity Purchasing system.
    private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.

    public GameObject Buy_Obj;
    public GameObject Thanks_Obj;

    // Product identifier for the non-consumable product.
    public static string LanrotraVIP = "idiotsvip";
    void Awake()
    {

    }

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
        // If we have already connected to Purchasing ...
        if (IsInitialized())
        {
            // ... we are done here.
            return;
        }

        // Create a builder, first passing in a suite of Unity provided stores.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        // Add a product to sell / restore by way of its identifier.

        builder.AddProduct(LanrotraVIP, ProductType.NonConsumable);    
        // Initialization completes asynchronously. Both static fields stay null until
        // OnInitialized runs, and they stay null if initialization fails.
        UnityPurchasing.Initialize(this, builder);
    }


    /// <summary>
    /// Both fields are only assigned together in OnInitialized, so a half-set state counts as not
    /// ready.
    /// </summary>
    private bool IsInitialized()
    {
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }


    public void BuyConsumable()
    {
    }

    public void BuyNonConsumable()
    {
        BuyProductID(LanrotraVIP);
    }


    private void BuyProductID(string productId)
    {

        if (String.Equals(productId,LanrotraVIP, StringComparison.Ordinal))
        {
            // The grant and the panel swap only happen once; when VIP is already 999 nothing
            // changes. Buy_Obj and Thanks_Obj must be assigned.
            if ( PlayerPrefs.GetInt("VIP") != 999)
            {    
                Debug.Log("感謝你購買移除廣告!");
                PlayerPrefs.SetInt("VIP",999);
                Buy_Obj.gameObject.SetActive(false);
                Thanks_Obj.gameObject.SetActive(true);
            }
        }
        else
        {
            Debug.Log("發生錯誤，無法辨識商品!");
        }
    }


    // This will be called when Unity IAP has finished initialising.
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        Debug.Log("初始化成功");
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
    }

    // This will be called when Unity IAP encounters an unrecoverable initialisation error.
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("初始化失敗，初始化失敗原因為:" + error);
    }

    // Store-specific IAP listener.
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        //若目標商品與"切換強制關閉廣告"相符合時
        if (String.Equals(args.purchasedProduct.definition.id, LanrotraVIP, StringComparison.Ordinal))
        {
            //如果尚未取得強制關閉廣告
            if ( PlayerPrefs.GetInt("VIP") != 999)
            {    
                //給予消費者-永久去廣告的使用權，在PlayerPrefs中設置一個遊戲記錄碼
                Debug.Log("感謝你購買移除廣告!");
                PlayerPrefs.SetInt("VIP",999);
                Buy_Obj.gameObject.SetActive(false);
                Thanks_Obj.gameObject.SetActive(true);
            }
            
        }
        else
        {
            Debug.Log("發生錯誤，無法辨識商品!");
        }
        // Complete is returned for every product, recognised or not, so Unity IAP treats each
        // transaction as finished rather than pending.
        return PurchaseProcessingResult.Complete;
    }


    // If a purchase fails to process, this will be called.
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        Debug.Log(String.Format("購買失敗: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }


    /// <summary>
    /// Restored purchases arrive later through ProcessPurchase, which grants VIP; the callback
    /// below only reports the first phase. Restore is only attempted on iPhone and macOS players.
    /// </summary>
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
            // Begin the asynchronous process of restoring purchases.
            apple.RestoreTransactions((result) => 
            {
                // The first phase of restoration. If no more responses are received on ProcessPurchase then 
                // no purchases are available to be restored.
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
            });
        }
        else
        {
            // We are not running on an Apple device. No work is necessary to restore purchases.
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }
}
