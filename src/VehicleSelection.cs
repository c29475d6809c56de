/*
 * Drives a vehicle-selection screen. Arrow buttons move ArrowCounter through vehicleList, showing
 * one vehicle and its matching stats panel at a time, and each move refreshes the price text, the
 * lock and buy state, and GameController's SelectedVehicle. Ownership lives in PlayerPrefs keys
 * "VehicleBuy_<index>", where 0 means usable and any other value locks the vehicle behind the buy
 * button. Purchases go through IntegrationManager by SKU "car<index>" or "unlock_all". Back and
 * Play run a coroutine that plays a click, waits briefly, then moves to another screen through
 * UIController.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class VehicleSelection : MonoBehaviour
{

    public GameObject BuyBtn;
    public GameObject price_txt;
    public GameObject raceBtn;
    public GameObject lockImg;

    public float[] vehiclePrice_val;
    public GameObject[] vehicleStatsList;
    public GameObject[] vehicleList;

    /// <summary>
    /// ArrowCounter is the shared index into vehicleList, vehicleStatsList, vehiclePrice_val and
    /// the PlayerPrefs and SKU suffix. Those arrays must line up by position and be at least as
    /// long as vehicleList.
    /// </summary>
    [HideInInspector]
    public int ArrowCounter;
    public UIController ui_Controller;

    public GameObject vehicleBtn;
    public GameObject unlockAllBtn;
    /// <summary>
    /// Keeps vehicleBtn visible only while this component is enabled.
    /// </summary>
    void OnEnable()
    {
        vehicleBtn.SetActive(true);
    }
    void OnDisable()
    {
        vehicleBtn.SetActive(false);
    }
    // Use this for initialization
    void Start()
    {
        // Start always begins at vehicle 0. InitVehicle must run before VehicleUI, because
        // PlayerPrefs.GetInt returns 0 for a missing key and VehicleUI would treat that as owned.
        ArrowCounter = 0;
        InitVehicle();
        VehicleUI();
        VehicleStats();
        IntegrationManager.Instance.UpdateAnalytics("Vehicle_Selection_Screen");
    }

    public void UnlockAllBtn()
    {
        if (Singleton<GameController>.Instance.soundController != null)
        {
            Singleton<GameController>.Instance.soundController.ButtonClick();
        }
        IntegrationManager.Instance.Purchase_Consumable("unlock_all");
    }
    public void UnlockAll_Content()
    {
        // Clears the lock on indices 1 to 6; index 0 is not written here. VehicleUI then refreshes
        // only the vehicle currently shown.
        PlayerPrefs.SetInt("VehicleBuy_" + 1, 0);
        PlayerPrefs.SetInt("VehicleBuy_" + 2, 0);
        PlayerPrefs.SetInt("VehicleBuy_" + 3, 0);
        PlayerPrefs.SetInt("VehicleBuy_" + 4, 0);
        PlayerPrefs.SetInt("VehicleBuy_" + 5, 0);
        PlayerPrefs.SetInt("VehicleBuy_" + 6, 0);		
        VehicleUI();	        
        unlockAllBtn.SetActive(false);
    }

    void InitVehicle()
    {
        // Seeding happens only when none of keys 0 through 6 exist, so an existing save, even a
        // partial one, is never overwritten. A fresh save gets vehicle 0 usable and 1 to 6 locked.
        if (!PlayerPrefs.HasKey("VehicleBuy_" + 0) && !PlayerPrefs.HasKey("VehicleBuy_" + 1) && !PlayerPrefs.HasKey("VehicleBuy_" + 2) && !PlayerPrefs.HasKey("VehicleBuy_" + 3) && !PlayerPrefs.HasKey("VehicleBuy_" + 4) && !PlayerPrefs.HasKey("VehicleBuy_" + 5) && !PlayerPrefs.HasKey("VehicleBuy_" + 6))
        {
            PlayerPrefs.SetInt("VehicleBuy_" + 0, 0);
            PlayerPrefs.SetInt("VehicleBuy_" + 1, 1);
            PlayerPrefs.SetInt("VehicleBuy_" + 2, 1);
            PlayerPrefs.SetInt("VehicleBuy_" + 3, 1);
            PlayerPrefs.SetInt("VehicleBuy_" + 4, 1);
            PlayerPrefs.SetInt("VehicleBuy_" + 5, 1);
            PlayerPrefs.SetInt("VehicleBuy_" + 6, 1);
        }
    }

    public void LeftArrowPressed()
    {
        if (Singleton<GameController>.Instance.soundController != null)
        {
            Singleton<GameController>.Instance.soundController.ButtonClick();
        }

        // Wraps backwards. With 7 vehicles, from index 0 the counter is set to 7 and then
        // decremented to 6, the last vehicle.
        if (ArrowCounter == 0)
        {
            ArrowCounter = vehicleList.Length;
        }
        for (int i = 0; i < vehicleList.Length; i++)
        {
            vehicleList[i].SetActive(false);
        }
        ArrowCounter--;
        vehicleList[ArrowCounter].SetActive(true);
        VehicleStats();
        // VehiclePriceUI also refreshes the lock state and stats and stores the selection in
        // GameController.
        VehiclePriceUI();
    }

    public void RightArrowPressed()
    {

        if (Singleton<GameController>.Instance.soundController != null)
        {
            Singleton<GameController>.Instance.soundController.ButtonClick();
        }

        // Wraps forwards. At the last index the counter becomes -1, so the increment below lands
        // on 0.
        if (ArrowCounter == vehicleList.Length - 1)
        {
            ArrowCounter = -1;
        }
        for (int i = 0; i < vehicleList.Length; i++)
        {
            vehicleList[i].SetActive(false);
        }
        ArrowCounter++;
        vehicleList[ArrowCounter].SetActive(true);
        VehicleStats();
        VehiclePriceUI();
    }

    public void VehicleUI()
    {
        // A value of 0 means owned: racing is enabled and the buy button and lock are hidden. Any
        // other value, including the 1 written by seeding, shows the buy button and lock and
        // disables racing.
        if (PlayerPrefs.GetInt("VehicleBuy_" + ArrowCounter) == 0)
        {
            BuyBtn.SetActive(false);
            raceBtn.GetComponent<Button>().interactable=true;
            lockImg.SetActive(false);
        }
        else
        {
            BuyBtn.SetActive(true);
            lockImg.SetActive(true);
            raceBtn.GetComponent<Button>().interactable = false;
        }
    }

    public void VehicleStats()
    {
        for (int i = 0; i < vehicleStatsList.Length; i++)
        {
            vehicleStatsList[i].SetActive(false);
        }
        vehicleStatsList[ArrowCounter].SetActive(true);
    }
    public void VehiclePriceUI()
    {
        // A non-empty store price for SKU "car<index>" is shown as is. Otherwise the inspector
        // price from vehiclePrice_val is shown with a "$" suffix.
        if (IntegrationManager.Instance.getLocalizePrice("car" + ArrowCounter) != string.Empty)
        {
            price_txt.GetComponent<Text>().text = IntegrationManager.Instance.getLocalizePrice("car" + ArrowCounter).ToString();
        }
        else
        {
            price_txt.GetComponent<Text>().text = vehiclePrice_val[ArrowCounter] + "$";
        }
        print("vehicle Price " + vehiclePrice_val[ArrowCounter]);

        VehicleUI();
        VehicleStats();

        // Every price refresh, and so every arrow press, records the shown vehicle as selected,
        // whether it is owned or not.
        Singleton<GameController>.Instance.SelectedVehicle = ArrowCounter;
    }

    public void VehiclePurchasedPressed()
    {
        if(Constants.isSoundOn() && Singleton<GameController>.Instance.soundController != null)
        {
            Singleton<GameController>.Instance.soundController.ButtonClick();
        }

        print("SKU car" + ArrowCounter);
        IntegrationManager.Instance.Purchase_Consumable("car" + ArrowCounter);
        VehicleUI();
    }
    public void BackBtnPressed()
    {
        StartCoroutine(waitforSound(1));
        
        IntegrationManager.Instance.SettingsGamePanel();
        IntegrationManager.Instance.UpdateAnalytics("Vehicle_Selection_Back_Click");

        Singleton<GameController>.Instance.soundController.FemaleVoice1();
    }
    public void PlayBtnPressed()
    {
        StartCoroutine(waitforSound(2));
        IntegrationManager.Instance.UpdateAnalytics("Vehicle_Selection_Play_Button_Click");
    }
    IEnumerator waitforSound(int id)
    {
        if (Constants.isSoundOn() && Singleton<GameController>.Instance.soundController != null)
        {
            Singleton<GameController>.Instance.soundController.ButtonClick();
        }
        // Delays the screen change by 0.05 seconds after the click sound starts.
        yield return new WaitForSeconds(0.05f);
        switch (id)
        {
            case 1:
                Singleton<GameController>.Instance.soundController.GetComponent<Fading>().enabled = true;
                Singleton<GameController>.Instance.soundController.GetComponent<Fading>().alpha = 0;
                // The value returned by BeginFade is how long to wait before turning the Fading
                // component off again and moving the camera to the first panel position.
                float fadeTime = Singleton<GameController>.Instance.soundController.GetComponent<Fading>().BeginFade(2);
                yield return new WaitForSeconds(fadeTime);
                Singleton<GameController>.Instance.soundController.GetComponent<Fading>().enabled = false;

                ui_Controller.mainCam.transform.position = ui_Controller.PanelPosList[0].transform.position;
                StartCoroutine(ui_Controller.DelayNextScreen(5));
                Resources.UnloadUnusedAssets();
                break;
            case 2:
                // Play skips the fade and asks UIController for screen 7 instead of 5.
                yield return new WaitForSeconds(0f);
                StartCoroutine(ui_Controller.DelayNextScreen(7));
                Resources.UnloadUnusedAssets();
                break;
            
            

        }
    }
}
