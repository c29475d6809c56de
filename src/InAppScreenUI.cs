/*
 * Runs the store panel. The back button plays a click sound when a sound controller exists, hides
 * the panel and its back button, and re-enables the camera object. Purchases forward a product id.
 */
using UnityEngine;
using UnityEngine.UI;

public class InAppScreenUI : MonoBehaviour {
	public GameObject backBtn;
	public GameObject cam;

	public Text[] pricetxt;

	void Start () {
		SetServerValues ();
	}

	void SetServerValues()
	{
	}

	public void BackBtn()
	{
		if(Singleton<GameController>.Instance.soundController != null) {
			Singleton<GameController> .Instance.soundController.ButtonClick ();
		}

		gameObject.SetActive (false);
		backBtn.SetActive(false);
		cam.SetActive(true);
	}
	/// <summary>
	/// Hands the product id to the store.
	/// </summary>
	public void PurchaseConsumable(string InAppID)
	{
		Debug.Log ("Inapp Clicked");
		IntegrationManager.Instance.Purchase_Consumable(InAppID);
	}
}
