using System;
using System.Text;
using UnityEngine;

public class CheckDailyInapp : MonoBehaviour {

    public static CheckDailyInapp Instance;
    public GameObject DailyInapp;
    public GameObject InApp_Popup;
    public GameObject daily_Popup;
    private DailyInAppUiController refDailyInAppUIController;
    public static bool InApp;
    // Use this for initialization
    void Start () {

        // The first instance keeps Instance, and later ones do not replace it.
        if (Instance == null)
        {
            Instance = this;
        }

        DateTime currentTime = DateTime.Now;

        //first check weather the user had purchased daily inapp packages or not
        
        if (PlayerPrefs.GetInt("dailyInApp", 0) == 1)
        {
            // HasLoginInApp is written only by RewardCollected, so this branch runs until the
            // first reward of the pack is taken.
            if (!PlayerPrefs.HasKey("HasLoginInApp"))
            {
                print("user has login first time in InApp");

                PlayerPrefs.SetString("LoginDayTime", currentTime.ToString());
                print("use is login first time . give reward -in InApp");

                InApp_Popup.SetActive(false);
                daily_Popup.SetActive(true);

                // Both methods run after one second through Invoke by name, so their names must
                // stay as written.
                Invoke("ShowDailyInAppPopUp", 1);
                Invoke("ShowRewardButton", 1);

            }
            else
            {
                print("pprevious time is :  " + Convert.ToDateTime(PlayerPrefs.GetString("LoginDayTime")));

                // LoginDayTime is written with DateTime.ToString and read with Convert.ToDateTime,
                // both using the current culture's format.
                TimeSpan timeDifference = currentTime - Convert.ToDateTime(PlayerPrefs.GetString("LoginDayTime"));

                print("time difference is -in InApp: " + timeDifference.Hours + " dfsd" + timeDifference.TotalHours + "days : " + timeDifference.TotalDays);

                // Both tests mean more than 24 hours, so a wait of 23 hours shows nothing and 25
                // hours shows the reward.
                if (timeDifference.TotalHours > 24 || timeDifference.TotalDays >1)
                {
                    print("it is login after 24 hours");
                   
                    InApp_Popup.SetActive(false);
                    daily_Popup.SetActive(true);
                    Invoke("ShowDailyInAppPopUp", 1);
                    Invoke("ShowRewardButton", 1);
                    //activate daily bonus pop up
                }
            }

        }
    }
	
    void Awake()
    {
        refDailyInAppUIController = DailyInapp.GetComponent<DailyInAppUiController>();
    }

	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Marks the pack as bought and shows the first reward straight away.
    /// </summary>
    public void ShowAfterPurchaseInApp()
    {
        PlayerPrefs.SetInt("dailyInApp",1);

        InApp_Popup.SetActive(false);
        daily_Popup.SetActive(true);

        Invoke("ShowDailyInAppPopUp", 1);
        Invoke("ShowRewardButton", 1);
    }

    public void ShowDailyInAppPopUp()
    {
        DailyInapp.SetActive(true);
    }


    public void ShowRewardButton()
    {
        if (refDailyInAppUIController != null)
        {
            refDailyInAppUIController.ActiveRewardImage();
        }
    }

    //call this function to check what is the reward collected status. how much reward is collected
    //it will return number between 0 to 6.
    //with o meaning no reward has been collected till now.

    public int CurrentGiftStatus()
    {
        int currentCollectedGift = PlayerPrefs.GetInt("CurrentInAppCollected",0);
        print("current gift status is : " +currentCollectedGift);
        return currentCollectedGift;
    }

    //call this function to show that reward been collected. Give parameter as amount of reward collected
    public void RewardCollected(int reward)
    {
        //now user can again login. so whatever case is there sey to 0
        PlayerPrefs.SetInt("HasLoginInApp",0 );

        // currentCollectedGift is the count before this collection. When it is 6, the seventh
        // reward was just taken.
        int currentCollectedGift = PlayerPrefs.GetInt("CurrentInAppCollected", 0);
        PlayerPrefs.SetInt("CurrentInAppCollected",currentCollectedGift+1 );


        int cash = PlayerPrefs.GetInt("TotalCash");
        print("cash before addition is : " +cash);
        cash = cash + reward;
        PlayerPrefs.SetInt("TotalCash", cash);
        FindObjectOfType<TopBarUI>().TotalCashUI();

        cash = PlayerPrefs.GetInt("TotalCash");
        print("current after addition is : " + cash);

        //as all the current collected gift is completely colleted for week . so set value again
        if (currentCollectedGift >=6)
        {
            // After the seventh collection the count returns to 0 and dailyInApp to 0, so Start
            // stops offering rewards until the pack is bought again.
            PlayerPrefs.SetInt("CurrentInAppCollected", 0);
            PlayerPrefs.SetInt("dailyInApp",0);
        }
        // The next reward waits 24 hours from this collection, not from the login.
        ResetTime();

    }

    public void ResetTime()
    {
        DateTime currentTime = DateTime.Now;
        PlayerPrefs.SetString("LoginDayTime", currentTime.ToString()); 
    }

    /// <summary>
    /// A bought pack opens on the daily page, otherwise the purchase page is shown.
    /// </summary>
    public void OpenDailyInApp()
    {
        if (PlayerPrefs.GetInt("dailyInApp") == 1)
        {

            InApp_Popup.SetActive(false);
            daily_Popup.SetActive(true);
            DailyInapp.SetActive(true);
        }
        else
        {

            InApp_Popup.SetActive(true);
            daily_Popup.SetActive(false);
            DailyInapp.SetActive(true);
        }
    }

    

}
