using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;

namespace CompleteProject
{
    /// <summary>
    /// Sets up Unity IAP for the shop scene, shows localized prices, and grants experience or ring
    /// flags in game_manager when the store reports a purchase.
    /// </summary>
    public class Purchaser : MonoBehaviour, IStoreListener
    {
        /// <summary>
        /// Start overwrites these fields by looking up objects by name, so values set in the
        /// Inspector are replaced. A missing object makes Start throw.
        /// </summary>
        public Text ui_text_experience1000;
        public Text ui_text_experience6000;
        public Text ui_text_ring_supply;
        public Text ui_text_ring_attack;
        public Text ui_text_ring_defense;
        public Text ui_text_purchase_exp;
        public Text ui_text_current_exp;
        public Text ui_text_purchase_title1;
        public Text ui_text_purchase_title2;




        // Product identifiers for all products capable of being purchased: 
        // "convenience" general product identifiers for the consumable, non-consumable, and subscription products.
        // "store specific" product identifiers for each platform for the products that are available for purchase.

        // General product identifiers for the consumable, non-consumable, and subscription products.
        // Use these handles in the code to reference which product to purchase. Also use these values 
        // when defining the Product Identifiers on the store.
        static string kProductIDConsumable =    "consumable";

        /// <summary>
        /// These general IDs are the keys for AddProduct, WithID and ProcessPurchase.
        /// ProcessPurchase compares them ordinally, so case must match.
        /// </summary>
        static string consumable_experience1000 = "EXPERIENCE1000";
        static string consumable_experience6000 = "EXPERIENCE6000";

        static string kProductIDNonConsumable = "nonconsumable";
        static string nonconsumable_ring_supply = "RING_SUPPLY";
        static string nonconsumable_ring_attack = "RING_ATTACK";
        static string nonconsumable_ring_defense = "RING_DEFENSE";

        static string kProductIDSubscription =  "subscription"; 

        // Apple App Store-specific product identifier for the consumable product.
        static string kProductNameAppleConsumable =     "com.unity3d.test.services.purchasing.consumable";

        static string Product_AppleConsumable_experience1000 = "EXPERIENCE1000";
        static string Product_AppleConsumable_experience6000 = "EXPERIENCE6000";

        // Apple App Store-specific product identifier for the non-consumable product.
        static string kProductNameAppleNonConsumable =  "com.unity3d.test.services.purchasing.nonconsumable";
        static string Product_AppleNonConsumable_ring_supply = "RING_SUPPLY";
        static string Product_AppleNonConsumable_ring_attack = "RING_ATTACK";
        static string Product_AppleNonConsumable_ring_defense = "RING_DEFENSE";

        // Apple App Store-specific product identifier for the subscription product.
        static string kProductNameAppleSubscription =   "com.unity3d.test.services.purchasing.subscription";

        // Google Play Store-specific product identifier for the consumable product.
        static string Product_GoogleConsumable_experience1000 = "experience1000";
        static string Product_GoogleConsumable_experience6000 = "experience6000";

        // Google Play Store-specific product identifier for the non-consumable product.
        static string Product_GoogleNonConsumable_ring_supply = "ring_supply";
        static string Product_GoogleNonConsumable_ring_attack = "ring_attack";
        static string Product_GoogleNonConsumable_ring_defense = "ring_defense";


        static string kProductNameGooglePlayConsumable =    "com.unity3d.test.services.purchasing.consumable";
        static string kProductNameGooglePlayNonConsumable = "com.unity3d.test.services.purchasing.nonconsumable";
        static string kProductNameGooglePlaySubscription =  "com.unity3d.test.services.purchasing.subscription";

        /// <summary>
        /// Static so the store connection outlives this component; a later Purchaser in a reloaded
        /// scene reuses it instead of initializing again.
        /// </summary>
        private static IStoreController m_StoreController;          // The Unity Purchasing system.
        private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.

        void Start()
        {


            ui_text_experience1000 = GameObject.Find("ui_text_experience1000").GetComponent<Text>();
            ui_text_experience6000 = GameObject.Find("ui_text_experience6000").GetComponent<Text>();

            ui_text_ring_supply = GameObject.Find("ui_text_ring_supply").GetComponent<Text>();
            ui_text_ring_attack = GameObject.Find("ui_text_ring_attack").GetComponent<Text>();
            ui_text_ring_defense = GameObject.Find("ui_text_ring_defense").GetComponent<Text>();


            ui_text_purchase_exp = GameObject.Find("ui_text_purchase_exp").GetComponent<Text>();
            ui_text_current_exp = GameObject.Find("ui_text_current_exp").GetComponent<Text>();
            ui_text_purchase_title1 = GameObject.Find("Text_purchase_title1").GetComponent<Text>();
            ui_text_purchase_title2 = GameObject.Find("Text_purchase_title2").GetComponent<Text>();


            // Only language 1 relabels at start; otherwise the labels keep the text they have in
            // the scene.
            if (game_manager.gamegod_system_language == 1)
            {
                ui_text_purchase_title1.text = "購入ショップ";
                ui_text_purchase_title2.text = "魔法指輪と戦闘経験値";
                ui_text_purchase_exp.text = "今回購入経験値 = " + game_manager.gamegod_purchase_experience.ToString();
                ui_text_current_exp.text = "現在の合計経験値 = " + game_manager.gamegod_my_experience.ToString();
                
            }


            // If we haven't set up the Unity Purchasing reference


            if (m_StoreController == null)
            {
                // Begin to configure our connection to Purchasing
                InitializePurchasing();
            }
            else
            {
                // Each label reads "description : price  currency", e.g. "X : $0.99  USD". WithID
                // must find the product, or reading metadata throws and the labels after it stay
                // unset.
                ui_text_experience1000.text =  m_StoreController.products.WithID(consumable_experience1000).metadata.localizedDescription + " : " + m_StoreController.products.WithID(consumable_experience1000).metadata.localizedPriceString + "  " + m_StoreController.products.WithID(consumable_experience1000).metadata.isoCurrencyCode;
                ui_text_experience6000.text =  m_StoreController.products.WithID(consumable_experience6000).metadata.localizedDescription + " : " + m_StoreController.products.WithID(consumable_experience6000).metadata.localizedPriceString + "  " + m_StoreController.products.WithID(consumable_experience6000).metadata.isoCurrencyCode;

                ui_text_ring_supply.text = m_StoreController.products.WithID(nonconsumable_ring_supply).metadata.localizedDescription + " : " + m_StoreController.products.WithID(nonconsumable_ring_supply).metadata.localizedPriceString + "  " + m_StoreController.products.WithID(nonconsumable_ring_supply).metadata.isoCurrencyCode;
                ui_text_ring_attack.text =  m_StoreController.products.WithID(nonconsumable_ring_attack).metadata.localizedDescription + " : " + m_StoreController.products.WithID(nonconsumable_ring_attack).metadata.localizedPriceString + "  " + m_StoreController.products.WithID(nonconsumable_ring_attack).metadata.isoCurrencyCode;
                ui_text_ring_defense.text = m_StoreController.products.WithID(nonconsumable_ring_defense).metadata.localizedDescription + " : " + m_StoreController.products.WithID(nonconsumable_ring_defense).metadata.localizedPriceString + "  " + m_StoreController.products.WithID(nonconsumable_ring_defense).metadata.isoCurrencyCode;

            }
        }

        /// <summary>
        /// Can be called more than once: it returns early once both references are set. Setup is
        /// asynchronous, and until OnInitialized runs, buying and restoring only log.
        /// </summary>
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

            //use the google play service
            builder.Configure<IGooglePlayConfiguration>().SetPublicKey("YOUR_GOOGLE_PLAY_PUBLIC_KEY");

            // Add a product to sell / restore by way of its identifier, associating the general identifier
            // with its store-specific identifiers.
            builder.AddProduct(consumable_experience1000, ProductType.Consumable, new IDs(){{ Product_AppleConsumable_experience1000, AppleAppStore.Name },{ Product_GoogleConsumable_experience1000, GooglePlay.Name },});
            // Maps one general ID to a separate ID for each store; a product not added here cannot
            // be found by WithID.
            builder.AddProduct(consumable_experience6000, ProductType.Consumable, new IDs(){{ Product_AppleConsumable_experience6000, AppleAppStore.Name },{ Product_GoogleConsumable_experience6000, GooglePlay.Name },});


            // Rings are registered as ProductType.Consumable, the same as the experience packs;
            // the "nonconsumable" in the names does not change how the store treats them.
            builder.AddProduct(nonconsumable_ring_supply, ProductType.Consumable, new IDs(){{ Product_AppleNonConsumable_ring_supply, AppleAppStore.Name },{ Product_GoogleNonConsumable_ring_supply, GooglePlay.Name },});
            builder.AddProduct(nonconsumable_ring_attack, ProductType.Consumable, new IDs(){{ Product_AppleNonConsumable_ring_attack, AppleAppStore.Name },{ Product_GoogleNonConsumable_ring_attack, GooglePlay.Name },});
            builder.AddProduct(nonconsumable_ring_defense, ProductType.Consumable, new IDs(){{ Product_AppleNonConsumable_ring_defense, AppleAppStore.Name },{ Product_GoogleNonConsumable_ring_defense, GooglePlay.Name },});


            // Kick off the remainder of the set-up with an asynchrounous call, passing the configuration 
            // and this class' instance. Expect a response either in OnInitialized or OnInitializeFailed.
            UnityPurchasing.Initialize(this, builder);
        }


        /// <summary>
        /// Both references are set together in OnInitialized. Requiring both also covers
        /// RestorePurchases, which uses the extension provider.
        /// </summary>
        private bool IsInitialized()
        {
            // Only say we are initialized if both the Purchasing references are set.
            return m_StoreController != null && m_StoreExtensionProvider != null;
        }

        //買物 経験値１０００
        public void BuyExperience1000()
        {
            // Buy the consumable product using its general identifier. Expect a response either 
            // through ProcessPurchase or OnPurchaseFailed asynchronously.
            BuyProductID(consumable_experience1000);
        }

        //買物 経験値６０００
        public void BuyExperience6000()
        {
            // Buy the consumable product using its general identifier. Expect a response either 
            // through ProcessPurchase or OnPurchaseFailed asynchronously.
            BuyProductID(consumable_experience6000);
        }


        //魔法指輪 Ring_Supply
        public void Buy_RING_SUPPLY()
        {
            // Buy the ring product using its general identifier. Expect a response either 
            // through ProcessPurchase or OnPurchaseFailed asynchronously.
            BuyProductID(nonconsumable_ring_supply);
        }

        //魔法指輪 Ring_Attack
        public void Buy_RING_ATTACK()
        {
            // Buy the ring product using its general identifier. Expect a response either 
            // through ProcessPurchase or OnPurchaseFailed asynchronously.
            BuyProductID(nonconsumable_ring_attack);
        }


        //魔法指輪 Ring_Defense
        public void Buy_RING_DEFENSE()
        {
            // Buy the ring product using its general identifier. Expect a response either 
            // through ProcessPurchase or OnPurchaseFailed asynchronously.
            BuyProductID(nonconsumable_ring_defense);
        }




        public void BuyConsumable()
        {
            // Buy the consumable product using its general identifier. Expect a response either 
            // through ProcessPurchase or OnPurchaseFailed asynchronously.
            BuyProductID(kProductIDConsumable);
        }


        public void BuyNonConsumable()
        {
            // Buy the non-consumable product using its general identifier. Expect a response either 
            // through ProcessPurchase or OnPurchaseFailed asynchronously.
            BuyProductID(kProductIDNonConsumable);
        }


        public void BuySubscription()
        {
            // Buy the subscription product using its the general identifier. Expect a response either 
            // through ProcessPurchase or OnPurchaseFailed asynchronously.
            BuyProductID(kProductIDSubscription);
        }


        /// <summary>
        /// Looks up the product by its general ID. It is null when the ID was never added to the
        /// builder or the device's store has no match. Every failure, exceptions included, is only
        /// logged, so a UI button that calls this never throws.
        /// </summary>
        void BuyProductID(string productId)
        {
            // If Purchasing has been initialized ...
            try { 
                if (IsInitialized())
                { 
                    // ... look up the Product reference with the general product identifier and the Purchasing 
                    // system's products collection.
                    Product product = m_StoreController.products.WithID(productId);


                    // If the look up found a product for this device's store and that product is ready to be sold ... 
                    if (product != null && product.availableToPurchase)
                    {
                        Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));// ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed 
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
                    // ... report the fact Purchasing has not succeeded initializing yet. Consider waiting longer or 
                    // retrying initiailization.
                    Debug.Log("BuyProductID FAIL. Not initialized.");
                }
            }
            // Complete the unexpected exception handling ...
            catch (Exception e)
            {
                // ... by reporting any unexpected exception for later diagnosis.
                Debug.Log("BuyProductID: FAIL. Exception during purchase. " + e);
            }
        }


        // Restore purchases previously made by this customer. Some platforms automatically restore purchases, like Google. 
        // Apple currently requires explicit purchase restoration for IAP, conditionally displaying a password prompt.
        public void RestorePurchases()
        {
            // If Purchasing has not yet been set up ...
            if (!IsInitialized())
            {
                // ... report the situation and stop restoring. Consider either waiting longer, or retrying initialization.
                Debug.Log("RestorePurchases FAIL. Not initialized.");
                // Stops before the platform check, so nothing is restored on any platform until
                // setup has finished.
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
                apple.RestoreTransactions((result) => {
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


        //
        // --- IStoreListener
        //


        public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
        {
            // Purchasing has succeeded initializing. Collect our Purchasing references.
            Debug.Log("OnInitialized: PASS");


            // Only logs products the store offers on this device; the loop sets nothing.
            foreach (var product in controller.products.all) {


                if (product.availableToPurchase)
                {
                    Debug.Log(string.Join(" - ", new [] {
                        product.metadata.localizedTitle,
                        product.metadata.localizedDescription,
                        product.metadata.isoCurrencyCode,
                        product.metadata.localizedPrice.ToString(),
                        product.metadata.localizedPriceString
                    }));
                }


            }



            // Overall Purchasing system and store specific subsystem, for accessing device-specific store features.
            m_StoreController = controller;
            // Both references must be set before the label code below, which reads through
            // m_StoreController. From here on IsInitialized returns true.
            m_StoreExtensionProvider = extensions;

            // Same format as in Start. If one of these IDs is missing, the throw here comes after
            // the references are stored, so buying still works with some labels left blank.
            ui_text_experience1000.text =  m_StoreController.products.WithID(consumable_experience1000).metadata.localizedDescription + " : " + m_StoreController.products.WithID(consumable_experience1000).metadata.localizedPriceString + "  " + m_StoreController.products.WithID(consumable_experience1000).metadata.isoCurrencyCode;
            ui_text_experience6000.text =  m_StoreController.products.WithID(consumable_experience6000).metadata.localizedDescription + " : " + m_StoreController.products.WithID(consumable_experience6000).metadata.localizedPriceString + "  " + m_StoreController.products.WithID(consumable_experience6000).metadata.isoCurrencyCode;

            ui_text_ring_supply.text = m_StoreController.products.WithID(nonconsumable_ring_supply).metadata.localizedDescription + " : " + m_StoreController.products.WithID(nonconsumable_ring_supply).metadata.localizedPriceString + "  " + m_StoreController.products.WithID(nonconsumable_ring_supply).metadata.isoCurrencyCode;
            ui_text_ring_attack.text =  m_StoreController.products.WithID(nonconsumable_ring_attack).metadata.localizedDescription + " : " + m_StoreController.products.WithID(nonconsumable_ring_attack).metadata.localizedPriceString + "  " + m_StoreController.products.WithID(nonconsumable_ring_attack).metadata.isoCurrencyCode;
            ui_text_ring_defense.text = m_StoreController.products.WithID(nonconsumable_ring_defense).metadata.localizedDescription + " : " + m_StoreController.products.WithID(nonconsumable_ring_defense).metadata.localizedPriceString + "  " + m_StoreController.products.WithID(nonconsumable_ring_defense).metadata.isoCurrencyCode;

        }


        /// <summary>
        /// The references stay null, so IsInitialized stays false and the next Start calls
        /// InitializePurchasing again.
        /// </summary>
        public void OnInitializeFailed(InitializationFailureReason error)
        {
            // Purchasing set-up has not succeeded. Check error for reason. Consider sharing this reason with the user.
            Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
        }

        void SaveTotalHoudanStock()
        {
        }

        /// <summary>
        /// Unity IAP calls this for each new or restored purchase. Returning Complete, even for
        /// unknown products, tells the store not to deliver the transaction again, so the grant
        /// made here is the only one.
        /// </summary>
        public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args) 
        {
            //経験値１０００ 購入
            if (String.Equals(args.purchasedProduct.definition.id, consumable_experience1000, StringComparison.Ordinal))
            {
                Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));    

                // The consumable item has been successfully purchased, add 1000 to the purchased experience.
                game_manager.gamegod_purchase_experience += 1000;

                // Bought experience builds up in gamegod_purchase_experience, apart from
                // gamegod_my_experience, which this method never changes. For example, two 1000
                // packs and one 6000 pack show 8000.
                if (game_manager.gamegod_system_language == 1)
                {
                    ui_text_purchase_exp.text = "今回購入経験値 = " + game_manager.gamegod_purchase_experience.ToString();
                    ui_text_current_exp.text = "現在の合計経験値 = " + game_manager.gamegod_my_experience.ToString();
                    
                }
                else
                {
                    ui_text_purchase_exp.text = "Purchase Experience = " + game_manager.gamegod_purchase_experience.ToString();
                    ui_text_current_exp.text = "Current Total Experience = " + game_manager.gamegod_my_experience.ToString();
                    
                }


            }

            //経験値６０００ 購入
            else if (String.Equals(args.purchasedProduct.definition.id, consumable_experience6000, StringComparison.Ordinal))
            {
                Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));    

                // The consumable item has been successfully purchased, add 6000 to the purchased experience.
                game_manager.gamegod_purchase_experience += 6000;

                if (game_manager.gamegod_system_language == 1)
                {
                    ui_text_purchase_exp.text = "今回購入経験値 = " + game_manager.gamegod_purchase_experience.ToString();
                    ui_text_current_exp.text = "現在の合計経験値 = " + game_manager.gamegod_my_experience.ToString();

                }
                else
                {
                    ui_text_purchase_exp.text = "Purchase Experience = " + game_manager.gamegod_purchase_experience.ToString();
                    ui_text_current_exp.text = "Current Total Experience = " + game_manager.gamegod_my_experience.ToString();

                }

            }   


            // Or ... a ring product has been purchased by this user.
            else if (String.Equals(args.purchasedProduct.definition.id, nonconsumable_ring_supply, StringComparison.Ordinal))
            {
                // Set to 1, not incremented, so buying or restoring the same ring again leaves the
                // owned flag unchanged.
                game_manager.gamegod_my_ring_supply = 1;
                Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));    
            }

            // Or ... a ring product has been purchased by this user.
            else if (String.Equals(args.purchasedProduct.definition.id, nonconsumable_ring_attack, StringComparison.Ordinal))
            {
                game_manager.gamegod_my_ring_attack = 1;
                Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));    
            }

            // Or ... a ring product has been purchased by this user.
            else if (String.Equals(args.purchasedProduct.definition.id, nonconsumable_ring_defense, StringComparison.Ordinal))
            {
                game_manager.gamegod_my_ring_deffence = 1;
                Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));    
            }

            // Or ... an unknown product has been purchased by this user.
            else 
            {
                // Unrecognized IDs still fall through to Complete below.
                Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
            }

            // Return a flag indicating wither this product has completely been received, or if the application needs 
            // to be reminded of this purchase at next app launch. Use PurchaseProcessingResult.Pending when still 
            // saving purchased products to the cloud, and when that save is delayed. 
            return PurchaseProcessingResult.Complete;
        }


        /// <summary>
        /// Logs the store-specific ID, not the general one used elsewhere.
        /// </summary>
        public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
        {
            // A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
            // this reason with the user to guide their troubleshooting actions.
            Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
        }
    }
}
