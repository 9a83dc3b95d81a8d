using UnityEngine;

/// <summary>
/// Asks the billing store for product data and purchases, and grants what a paid purchase bought:
/// a zone, five unlock tokens or ten extra balls. An unpaid answer grants nothing.
/// </summary>
public class InAppPurchases : MonoBehaviour
{
	private string m_zoneProduct = "wd2_zone";
	
	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}
	
	public void LoadProductData(string[] a_productIds)
	{
		BillingStore.RequestProductData(a_productIds);
	}
	
	/// <summary>
	/// a_consumable changes nothing here.
	/// </summary>
	public void PurchaseProduct(string a_productId, bool a_consumable)
	{
		if(!BillingStore.Purchase(a_productId))
		{
			return;
		}
		
		if(a_productId.StartsWith(m_zoneProduct))
		{
			// Stored where LevelController.GetAllZoneStatus reads it, so the zone opens without a reload.
			EncryptedPlayerPrefs.SetInt("zone" + a_productId.Substring(m_zoneProduct.Length) + "unlocked", 1);
		}
		else if(a_productId == "wd2a_unlock_tokens")
		{
			GameObject.FindWithTag("UnlockLevelController").GetComponent<UnlockLevelController>().Purchased();
		}
		else if(a_productId == "extraballs10")
		{
			GameObject.FindWithTag("UIExtraBallsMenu").GetComponent<ExtraBallsMenu>().IncreaseExtraBalls(10);
		}
	}
}
