using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Sells the gold packs through the store. A scene singleton in the main menu.
/// </summary>
public class IAPManager : MonoBehaviour, IStoreListener
{
	public static IAPManager instance;

	IStoreController storeController;

	// The shop's packs in button order, and the gold each one adds.
	static string[] productIDs = { "bfgold_2000", "bfgold_5000", "bfgold_15000", "bfgold_40000" };
	static int[] productGold = { 2000, 5000, 15000, 40000 };

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
		for (int i = 0; i < productIDs.Length; i++)
			builder.AddProduct(productIDs[i], ProductType.Consumable);
		UnityPurchasing.Initialize(this, builder);
	}

	public void BuyProductID(string productId)
	{
		if (storeController == null) {
			Debug.Log("Store not ready: " + productId);
			return;
		}
		storeController.InitiatePurchase(productId);
	}

	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
		storeController = controller;
	}

	/// <summary>
	/// Only a completed purchase adds the pack's gold.
	/// </summary>
	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
	{
		for (int i = 0; i < productIDs.Length; i++) {
			if (productIDs[i] == e.purchasedProduct.definition.id)
				PlayerData.Gold += productGold[i];
		}
		return PurchaseProcessingResult.Complete;
	}

	public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
	{
		Debug.Log("Purchase failed: " + product.definition.id + " (" + reason + ")");
	}
}
