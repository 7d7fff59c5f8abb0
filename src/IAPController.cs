using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Sets up Unity IAP for the single non-consumable remove-ads product and forwards its result to
/// GameController.
/// </summary>
public class IAPController : MonoBehaviour, IStoreListener
{
	const string REMOVE_ADS = "com.dravodex.removeads";
	IStoreController controller; // The Unity Purchasing system.
	IExtensionProvider extensions; //to restore purchases via IAP support
	Product removeAdsProduct;

	GameController gc;

	public void Awake()
	{
		gc=GetComponent<GameController>();

		// GameController must be on the same GameObject; purchase callbacks use gc.
		ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

		bool useIAP = true;

		if(useIAP)
		{
			builder.AddProduct(REMOVE_ADS, ProductType.NonConsumable);

			IsInitialized = false;
			UnityPurchasing.Initialize(this, builder);
		}
	}

	public bool IsInitialized{ get; private set;}

	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
		IsInitialized = true;
		this.controller = controller;
		this.extensions = extensions;

		// Obtain the initialized products
		Product[] products = this.controller.products.all;
		print("IAP PRODUCTS: " + products.Length);

		// Enumerate all products - available to purchase
		for (int i = 0; i < products.Length;i++)
		{
			switch(products[i].definition.id)
			{
				case REMOVE_ADS:
					print("remove ads initialized!");
					removeAdsProduct = products[i];
					// Kept for display; stays null until initialization succeeds.
					RemoveAdsPrice = removeAdsProduct.metadata.localizedPriceString;
					break;
				default:
					print("unkkonw product: " + products[i].definition.id);
					break;
			}
		}

	}

	public void OnInitializeFailed(InitializationFailureReason error)
	{
		print("iap initialization failed!");
	}

	public string RemoveAdsPrice{ get; private set;}


	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
	{
		string productID = e.purchasedProduct.definition.id;
		print("processing purchase: " + e.purchasedProduct);

		// Also runs for restored transactions, so a reinstall gets ads removed again after a
		// restore.
		if(REMOVE_ADS.Equals(productID))
		{
			print("setting ads removed!");
			gc.SetAdsRemoved(true);
		}

		// Complete tells the store the purchase is fully handled and granted locally, so it is not
		// redelivered.
		return PurchaseProcessingResult.Complete;
	}
	
	public void PurchaseRemoveAds()
	{
		// Does nothing before initialization or when the store says the product is unavailable.
		if(null != removeAdsProduct && removeAdsProduct.availableToPurchase)
		{
			print("try to purchase remove ads");
			controller.InitiatePurchase(removeAdsProduct);
		}
	}

	public void OnPurchaseFailed(Product i, PurchaseFailureReason p)
	{
		string productID = i.definition.id;

		if(REMOVE_ADS.Equals(productID))
		{
			// A failed or cancelled purchase clears the ads-removed flag.
			gc.SetAdsRemoved(false);
			print("remove ads purchase failed: " + p.ToString());
		}
	}

	public void RestoreTransactions()
	{
		// Uses the Apple extension, so it is only meaningful on iOS.
		if (IsInitialized) {
			// Fetch the Apple store-specific subsystem.
			var apple = extensions.GetExtension<IAppleExtensions>();
			// Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
			// the Action<bool> below, and ProcessPurchase if there are previously purchased Consumables.
			apple.RestoreTransactions((result) => {
				// no further work needed here - will wait for ProcessPurchase above
				// to set flag.
			});
		}
	}
}
