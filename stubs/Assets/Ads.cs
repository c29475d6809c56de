// Stand-in for the outside ads, analytics and billing services: each call logs what was asked. Billing
// always answers unpaid: nothing is granted and no store price is given.
using UnityEngine;

public class AdColonyConFig : MonoBehaviour
{
	public void Initialize(string version, string appId, string zoneId)
	{
		Debug.Log("Ads: AdColony " + version + " initialized with app " + appId + ", zone " + zoneId);
	}
}

public class IntegrationManager : MonoBehaviour
{
	public static IntegrationManager Instance;

	public GameObject CanvasObj;

	void Awake()
	{
		Instance = this;
	}

	public void ReplayButton() { Debug.Log("Ads: replay"); }
	public void HomeButton() { Debug.Log("Ads: home"); }
	public void ShowBanner() { Debug.Log("Ads: banner shown"); }
	public void HideBanner() { Debug.Log("Ads: banner hidden"); }
	public void GameCompletePanel() { Debug.Log("Ads: game complete"); }
	public void GameFailPanel() { Debug.Log("Ads: game failed"); }
	public void GamePausePanel() { Debug.Log("Ads: game paused"); }
	public void SettingsGamePanel() { Debug.Log("Ads: settings"); }
	public void UpdateAnalytics(string screen) { Debug.Log("Analytics: " + screen); }

	public void Purchase_Consumable(string sku)
	{
		Debug.Log("Billing: " + sku + " not paid");
	}

	public string getLocalizePrice(string sku)
	{
		return string.Empty;
	}
}
