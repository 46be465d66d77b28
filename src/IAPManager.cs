/*
 * Sets up Unity IAP for three charge packs on the surviving instance, which persists across
 * scenes. Completed purchases become lives or unlimited charge. OnInitialized stores the
 * controller that Buy needs, so any purchase requested before that only logs. ProcessPurchase
 * credits a pack by product id, reading pack sizes from Config, and every purchase it handles also
 * sets the ad-free flag.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class IAPManager : MonoBehaviour, IStoreListener
{
	public static IAPManager Instance = null;

	public string m_SmallPackId = "charge_pack_50";

	public string m_MediumPackId = "charge_pack_100";

	public string m_UnlimitedPackId = "charge_pack_unlimited";

	private IStoreController m_StoreController;

	void Awake()
	{
		if (Instance == null)
		{
			Instance = this;
			DontDestroyOnLoad(gameObject);

			ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
			builder.AddProduct(m_SmallPackId, ProductType.Consumable);
			builder.AddProduct(m_MediumPackId, ProductType.Consumable);
			builder.AddProduct(m_UnlimitedPackId, ProductType.NonConsumable);
			UnityPurchasing.Initialize(this, builder);
		}
		else if (Instance != this)
		{
			// A later copy, for example from reloading the scene, removes itself, so only one
			// listener initializes the store.
			Destroy(gameObject);
		}
	}

	void OnDestroy()
	{
		if (Instance == this)
		{
			Instance = null;
		}
	}

	public void Charge50Clicked()
	{
		Buy(m_SmallPackId);
	}

	public void Charge100Clicked()
	{
		Buy(m_MediumPackId);
	}

	public void ChargeUnlimited()
	{
		Buy(m_UnlimitedPackId);
	}

	private void Buy(string productId)
	{
		if (m_StoreController == null)
		{
			Debug.Log("Purchase of " + productId + " failed: the store is not initialized");
			return;
		}
		m_StoreController.InitiatePurchase(productId);
	}

	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
		m_StoreController = controller;
	}

	public void OnInitializeFailed(InitializationFailureReason error)
	{
		Debug.Log("Store initialization failed: " + error);
	}

	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
	{
		string productId = e.purchasedProduct.definition.id;

		if (productId == m_SmallPackId)
		{
			LivesManager.AddLives(Config.Instance.GetIntValue("iap_small_pack_lives", "lives"));
		}
		else if (productId == m_MediumPackId)
		{
			LivesManager.AddLives(Config.Instance.GetIntValue("iap_medium_pack_lives", "lives"));
		}
		else if (productId == m_UnlimitedPackId)
		{
			PlayerPrefs.SetInt("CHARGE_UNLIMITED", 1);
		}

		PlayerPrefs.SetInt("DISABLED_ADS", 1);
		PlayerPrefs.Save();
		// Complete tells the store the purchase is finished, so it is not delivered again.
		return PurchaseProcessingResult.Complete;
	}

	public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
	{
		Debug.Log("Purchase of " + product.definition.id + " failed: " + reason);
	}
}
