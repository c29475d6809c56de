/*
 * Handles the menu's top-bar buttons. Each handler plays the click sound when a sound controller
 * exists, then shows or hides a panel or opens an external store page. Start fills the cash label
 * and finds the UIHandler, whose backMoreGame button is toggled together with the more-games
 * panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TopBarUI : MonoBehaviour
{
	public GameObject storeUI;

	public GameObject backBtn;

	public GameObject cam;

	public GameObject totalCash_txt;

	public GameObject popUp;

	public GameObject MoreGamesPanel;

	public GameObject dailybonus;

	private UIHandler uiHandler;

	private void Start()
	{
		TotalCashUI();
		uiHandler = FindObjectOfType<UIHandler>();
	}

	public void StoreBtnPressed()
	{
		if (Singleton<GameController>.Instance.soundController != null)
			Singleton<GameController>.Instance.soundController.ButtonClick();
		storeUI.SetActive(true);
		backBtn.SetActive(true);
		// The camera object is switched off while the store panel is shown, and nothing in this
		// class turns it back on.
		cam.SetActive(false);
	}

	public void TotalCashUI()
	{
		// Call this again after cash changes, because the label is set only here.
		totalCash_txt.GetComponent<Text>().text = Constants.GetTotalCash().ToString();
	}

	public void MoreGames()
	{
		if (Singleton<GameController>.Instance.soundController != null)
			Singleton<GameController>.Instance.soundController.ButtonClick();
		MoreGamesPanel.SetActive(true);
		uiHandler.backMoreGame.SetActive(true);
	}

	public void dailyBonus()
	{
		dailybonus.SetActive(true);
	}

	public void RateUs()
	{
		if (Singleton<GameController>.Instance.soundController != null)
			Singleton<GameController>.Instance.soundController.ButtonClick();
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.racinggame");
	}

	public void ExitMoreGamePanel()
	{
		if (Singleton<GameController>.Instance.soundController != null)
			Singleton<GameController>.Instance.soundController.ButtonClick();
		MoreGamesPanel.SetActive(false);
		uiHandler.backMoreGame.SetActive(false);
	}

	public void WatchVideo()
	{
		if (Singleton<GameController>.Instance.soundController != null)
			Singleton<GameController>.Instance.soundController.ButtonClick();
	}

	/// <summary>
	/// Passes the product ID unchanged to the integration manager's consumable purchase.
	/// </summary>
	public void PurchaseNonConsumable(string InAppID)
	{
		IntegrationManager.Instance.Purchase_Consumable(InAppID);
	}
}
