/*
 * Drives a seven-day reward panel. Awake finds the CheckDailyInapp in the scene and locks all
 * seven reward buttons. It labels each one with X and its amount, then turns on child 0 of every
 * day already claimed. ActiveRewardImage unlocks the next day from the saved count. Each
 * RewardCollected_DayN method pays that day's amount through CheckDailyInapp, marks and locks its
 * button, and plays a coin effect.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class DailyInAppUiController : MonoBehaviour
{

    private CheckDailyInapp refCheckDailyInApp;
    /// <summary>
    /// Needs at least seven entries in day order. RewardAmount must line up with it, since index i
    /// of both lists is read together.
    /// </summary>
    public List<Button> RewardImages;
    //Reward amount collected
    public List<int> RewardAmount;

    public GameObject CoinsEffect;

    public AudioClip CoinSound;
    public Text Price;
    public Text price1;
    

    // Use this for initialization
    void Start()
    {
        SetServerValues();
    }

    void Awake()
    {
        refCheckDailyInApp = FindObjectOfType<CheckDailyInapp>();
        if (refCheckDailyInApp != null)
        {

            // The saved count of claimed days. For example, 3 turns on child 0 of buttons 0, 1 and
            // 2.
            int currentTimeStatus = refCheckDailyInApp.CurrentGiftStatus();
            for (int i = 0; i < 7; i++)
            {
                // Child 1 of each button holds its amount label, and child 0 is switched on once
                // that day is claimed.
                RewardImages[i].interactable = false;
                RewardImages[i].gameObject.transform.GetChild(1).transform.gameObject.GetComponent<Text>().text ="X"+ RewardAmount[i];
                print("name is :" + RewardImages[i].gameObject.transform.GetChild(1).transform.gameObject.name);
            }

            if (currentTimeStatus != 0)
            {

                for (int i = 0; i < currentTimeStatus; i++)
                {
                   
                    RewardImages[i].gameObject.transform.GetChild(0).transform.gameObject.SetActive(true);
                }
            }

        }
    }
    // Update is called once per frame
    void Update()
    {

    }

    public void ClosePress()
    {
        gameObject.SetActive(false);
    }


    //Call this function to mark day1 collected reward
    public void RewardCollected_Day1()
    {
        // RewardCollected adds the amount to TotalCash, advances the claimed count and restarts
        // the 24-hour clock. On the seventh claim (previous count 6), it zeroes the count and the
        // dailyInApp flag.
        refCheckDailyInApp.RewardCollected(RewardAmount[0]);
        RewardImages[0].gameObject.transform.GetChild(0).transform.gameObject.SetActive(true);
        RewardImages[0].interactable = false;
        ShowCoins_Effect_And_Sound(0);
    }
    public void RewardCollected_Day2()
    {
        refCheckDailyInApp.RewardCollected(RewardAmount[1]);
        RewardImages[1].gameObject.transform.GetChild(0).transform.gameObject.SetActive(true);
        RewardImages[1].interactable = false;
        ShowCoins_Effect_And_Sound(1);
    }
    public void RewardCollected_Day3()
    {
        refCheckDailyInApp.RewardCollected(RewardAmount[2]);
        RewardImages[2].gameObject.transform.GetChild(0).transform.gameObject.SetActive(true);
        RewardImages[2].interactable = false;
        ShowCoins_Effect_And_Sound(2);
    }
    public void RewardCollected_Day4()
    {
        refCheckDailyInApp.RewardCollected(RewardAmount[3]);
        RewardImages[3].gameObject.transform.GetChild(0).transform.gameObject.SetActive(true);
        RewardImages[3].interactable = false;
        ShowCoins_Effect_And_Sound(3);
    }
    public void RewardCollected_Day5()
    {
        refCheckDailyInApp.RewardCollected(RewardAmount[4]);
        RewardImages[4].gameObject.transform.GetChild(0).transform.gameObject.SetActive(true);
        RewardImages[4].interactable = false;
        ShowCoins_Effect_And_Sound(4);
    }
    public void RewardCollected_Day6()
    {
        refCheckDailyInApp.RewardCollected(RewardAmount[5]);
        RewardImages[5].gameObject.transform.GetChild(0).transform.gameObject.SetActive(true);
        RewardImages[5].interactable = false;
        ShowCoins_Effect_And_Sound(5);
    }
    public void RewardCollected_Day7()
    {
        refCheckDailyInApp.RewardCollected(RewardAmount[6]);
        RewardImages[6].gameObject.transform.GetChild(0).transform.gameObject.SetActive(true);
        RewardImages[6].interactable = false;
        ShowCoins_Effect_And_Sound(6);
        
    }

    public void ShowCoins_Effect_And_Sound(int id)
    {
        GameObject particle = Instantiate(CoinsEffect,transform.position,Quaternion.identity);
        // The effect is parented to the claimed button and placed on it, turned to a Y angle of
        // -180, and destroyed after 2 seconds.
        particle.transform.parent = RewardImages[id].transform;
        particle.transform.position = RewardImages[id].transform.position;
        particle.transform.eulerAngles = new Vector3(0, -180, 0);
        print("particle has been shown");
        Destroy(particle,2);
    }

   

    public void ActiveRewardImage()
    {

        // The count of claimed days is also the index of the next day. With 2 claimed, button 2
        // (day three) becomes clickable.
        int currentGiftStatus = refCheckDailyInApp.CurrentGiftStatus();
        RewardImages[currentGiftStatus].interactable = true;
    }

    

    public void PurchaseConsumable(string InAppID)
    {
        // Forwards the product id to IntegrationManager's consumable purchase.
        IntegrationManager.Instance.Purchase_Consumable(InAppID);
    }




    private void SetServerValues()
    {

    }


}
