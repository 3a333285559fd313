/*
 * Registers each product in purchaseIDController with the store as non-consumable when the
 * component starts, and keeps the controller that initialization hands back so BuyProductID can
 * start purchases through it. A completed purchase of entry 0 saves AdsRemoved as 1 in the
 * preferences.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class MyIAPManager : MonoBehaviour, IStoreListener {

	public class PurchaseID {
		public string purchaseID;
	}

	// Entry 0 is the ad-removal product.
	public static PurchaseID[] purchaseIDController = { new PurchaseID { purchaseID = "remove_ads" } };

	IStoreController controller;

	void Start () {
		ConfigurationBuilder builder = ConfigurationBuilder.Instance ();
		foreach (PurchaseID product in purchaseIDController) {
			builder.AddProduct (product.purchaseID, ProductType.NonConsumable);
		}
		UnityPurchasing.Initialize (this, builder);
	}

	public void BuyProductID (string productId, int index) {
		controller.InitiatePurchase (productId);
	}

	public void OnInitialized (IStoreController controller) {
		this.controller = controller;
	}

	public PurchaseProcessingResult ProcessPurchase (PurchaseEventArgs e) {
		// Any other product id is still marked complete, with nothing stored.
		if (e.purchasedProduct.definition.id == purchaseIDController [0].purchaseID) {
			Preferences.Instance.AdsRemoved = 1;
		}
		return PurchaseProcessingResult.Complete;
	}

	public void OnPurchaseFailed (Product product, PurchaseFailureReason reason) {
		Debug.Log ("Purchase failed: " + product.definition.id + " " + reason);
	}
}
