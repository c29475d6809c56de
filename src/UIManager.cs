/*
 * Runs the in-game HUD and the round flow. Start clears GameController's completion flags, finds
 * the player and the scene controller, and fills in the target count, the countdown and the
 * missile count. Update then refreshes the missile text, reads the keyboard fire and missile keys,
 * ticks the countdown and repeats gun shots. Game over and level complete both go through the
 * Fading coroutine, which stops the car, pauses time and spawns an end panel under UIParent.
 * Control buttons switch RCC steering modes and store the choice in a PlayerPrefs key.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
    
    public Control_Script control;

    public GameObject[] PlayerList;


    public RCC_Camera rccCarCamera;

    public Text TargetStatus_lbl;
    public Text timer_lbl;
    public Text cashCollect_lbl;

    bool IsGameStart;

    public GameObject pausePanel;

    [HideInInspector]
    public PlayerController playerController;

    GameSceneController gameSceneController;

    public GameObject LevelComppleteUI_Prefab;
    public GameObject GameOverUI_Prefab;

    public GameObject UIParent;

    public int TotalCashEarn;
    public int TotalTargetKill;


    public GameObject coin_particle;
    public GameObject CoinEffectPos;
    public GameObject controlpanel;

    public Scrollbar playerHealthSlider;


    public Text missileCount_txt;
    public Text EndingMsg_txt;

    WeaponLauncher[] playerWeaponLauncher;

    public float timerCounter;

    bool MotionBlurStatus=true;

    void Start()
    {
        // Level 1 shows the control choice panel, and choosing buttons or tilt hides it again.
        if (Singleton<GameController>.Instance.SelectedLevel == 1)
        {
            controlpanel.SetActive(true);
        }


        Singleton<GameController>.Instance.cameFromLevelCompleted = 0;
        Singleton<GameController>.Instance.isGameCompleted = false;

        playerController = GameObject.FindObjectOfType<PlayerController>();
        gameSceneController = GameObject.FindObjectOfType<GameSceneController>();

        // Adding 0 only draws the label, for example 0/5 when the scene has five targets.
        UITargetStatus(0);


        InitializeTimer();
        IsGameStart = true;
        // Index 0 feeds GogaFire and index 1 feeds MissileBtn, so the player needs at least two
        // launchers.
        playerWeaponLauncher = FindObjectOfType<PlayerController>().weaponLauncher;
        MissileCountUI();


        // Starting 5 seconds in, this asks any object tagged Admob to hide its banner every 5
        // seconds.
        InvokeRepeating("HideBanner", 5, 5);
        if (IntegrationManager.Instance != null)
        {
            IntegrationManager.Instance.UpdateAnalytics("Ingame_Screen");
        }

         

    }


    void Update()
    {
        // This runs before the completion check, so the missile count keeps updating after the
        // round ends.
        MissileCountUI();

        // Once GameController marks the game completed, keyboard input, firing and the countdown
        // all stop.
        if (Singleton<GameController>.Instance.isGameCompleted)
        {
            return;
        }


        if (Input.GetKeyDown(KeyCode.F))
        {
            FireBtn(true);
        }
        else if (Input.GetKeyUp(KeyCode.F))
        {
            FireBtn(false);
        }


        // GetKey is true every frame while G is held, so MissileBtn limits shots only through the
        // launcher's isFireMissile flag.
        if (Input.GetKey(KeyCode.G))
        {
            MissileBtn();
        }


        Timer();

        // While fire is held, a shot goes out once more than 0.22 s has passed since the last one.
        // FireBtn(true) sets fireTimer to now, so the first shot comes about 0.22 s after the
        // press.
        if (isFire && playerWeaponLauncher != null)
        {
            if (Time.time- fireTimer>0.22f)
            {
                GogaFire();
                fireTimer = Time.time;
            }
        }

        // Holding Home, Escape or Menu quits the app, first storing 0 under AppOnceOpeningStatus.
        if (Input.GetKey(KeyCode.Home) || Input.GetKey(KeyCode.Escape) || Input.GetKey(KeyCode.Menu))
        {

            PlayerPrefs.SetInt("AppOnceOpeningStatus",0);
            
            Application.Quit();

        }

    }

    bool isFire;
    float fireTimer;
    public void FireBtn(bool val)
    {
        isFire = val;
        if (val)
        {
            fireTimer = Time.time;
        }
    }
    public void GogaFire()
    {
        playerWeaponLauncher[0].Shoot();
    }
    public void RefreshBtn()
    {
        // Always resets to identity rotation and the first entry of MissionWisePlayerPosition.
        gameSceneController.playerObj.transform.rotation =Quaternion.identity;
        gameSceneController.playerObj.transform.position=gameSceneController.MissionWisePlayerPosition[0].transform.position;
    }

    public void MissileBtn()
    {

        if (playerWeaponLauncher[1].isFireMissile == true)
        {
            // Shoots only when missiles remain, but redraws the count either way.
            if (Constants.GetTotalMissile() > 0)
            {
                playerWeaponLauncher[1].Shoot();
            }
            MissileCountUI();
        }
    }


    void MissileCountUI()
    {
        missileCount_txt.text = Constants.GetTotalMissile().ToString();
    }


    public void CoinParticle()
    {
        // Parented with worldPositionStays false so the effect keeps its UI layout, then removed
        // after 1 second.
        GameObject obj = Instantiate(coin_particle);
        obj.transform.SetParent(CoinEffectPos.transform, false);
        Destroy(obj, 1);
    }

    public void GameCompleted()
    {

        StartCoroutine(Fading(LevelComppleteUI_Prefab,2));
        if (IntegrationManager.Instance != null)
        {
            IntegrationManager.Instance.GameCompletePanel();
        }
    }

    public void EndingMsg(string val )
    {
        EndingMsg_txt.gameObject.SetActive(true);
        EndingMsg_txt.text = val;
    }


    public void GameOver()
    {

        StartCoroutine(Fading(GameOverUI_Prefab,1));

        if (IntegrationManager.Instance)
        {
            IntegrationManager.Instance.GameFailPanel();
        }

    }


    public void ControlSwitchingBtnClicked()
    {
        // Toggles between 0 for buttons and 1 for tilt. An unset key reads as 0, so the first
        // click picks tilt.
        if (PlayerPrefs.GetInt("WhichCarControlSelect",0) == 0)
        {
            PlayerPrefs.SetInt("WhichCarControlSelect",1);
        }
        else
        {
            PlayerPrefs.SetInt("WhichCarControlSelect",0);
        }

        ControlSwitching();
    }


    void ControlSwitching()
    {
        if (PlayerPrefs.GetInt("WhichCarControlSelect",0) == 0)
        {
            ButtonsControl();
        }
        else
        {
            TiltControl();
        }
    }



    public void ButtonsControl()
    {

        // Both RCC steering inputs are switched off here, and SetValues(false, false) matches
        // neither of its branches.
        RCC_Settings.Instance.useAccelerometerForSteering = false;
        RCC_Settings.Instance.useSteeringWheelForSteering = false;

        SetValues(false, false);

        PlayerPrefs.SetInt("WhichCarControlSelect", 0);

        if (Singleton<GameController>.Instance.SelectedLevel == 1)
        {
            controlpanel.SetActive(false);
        }

    }

    /// <summary>
    /// Picks one of four Control_Script setups from the autospeed and right flags, and the final
    /// branch covers manual speed with right false.
    /// </summary>
    void Check()
    {
        if (control.autospeed && control.right)
        {
            control.AutoSpeed_Right();
        }
        else if (control.autospeed && !control.right)
        {
            control.AutoSpeed_Left();
        }
        else if (!control.autospeed && control.right)
        {
            control.ManualSpeed_Right();
        }
        else
        {
            control.ManualSpeed_Left();
        }
    }

    public void TiltControl()
    {


        RCC_Settings.Instance.useAccelerometerForSteering = true;
        RCC_Settings.Instance.useSteeringWheelForSteering = false;

        SetValues(true, false);

        PlayerPrefs.SetInt("WhichCarControlSelect", 1);

        if (Singleton<GameController>.Instance.SelectedLevel == 1)
        {
            controlpanel.SetActive(false);
        }

    }



    /// <summary>
    /// With tilt true this repeats what TiltControl set. The steering branch writes false to both
    /// settings.
    /// </summary>
    void SetValues(bool tilt, bool steering)
    {

        if (tilt)
        {
            RCC_Settings.Instance.useAccelerometerForSteering = true;
            RCC_Settings.Instance.useSteeringWheelForSteering = false;
        }
        else if (steering)
        {
            RCC_Settings.Instance.useAccelerometerForSteering = false;
            RCC_Settings.Instance.useSteeringWheelForSteering = false;

        }
    }




    IEnumerator Fading(GameObject objPrefab, int val)
    {

        // Stops driving and this script's control of the car before the end panel appears.
        playerController.gameObject.GetComponent<RCC_CarControllerV3>().enabled = false;
        playerController.enabled = false;



        // A zero-second wait still resumes on a later frame, so the pause and the panel come after
        // the current frame's work.
        yield return new WaitForSeconds(0f);

        // BaseUI's buttons set time back to 1 when leaving the panel.
        Time.timeScale = 0;


        GameObject obj = Instantiate(objPrefab);
        // Passing false keeps the prefab's UI layout relative to UIParent.
        obj.transform.SetParent(UIParent.transform, false);

    }


    public void UITargetStatus(int val)
    {

        // Keeps a running total and shows it as kills/target count.
        TotalTargetKill += val;

        TargetStatus_lbl.text = TotalTargetKill + "/" + gameSceneController.GetTotalTargetTokill().ToString();
    }


    public void UICollectCash()
    {

        // Only displays TotalCashEarn, so callers update that field first.
        cashCollect_lbl.text = TotalCashEarn.ToString();
    }

    void InitializeTimer()
    {
        timerCounter = gameSceneController.GetTotalTimeTokill();
    }


    void Timer()
    {
        if (IsGameStart)
        {
            timerCounter -= Time.deltaTime;
            // Clamping to 0 and clearing IsGameStart makes DelayGameOver run only once. The label
            // truncates, so 4.7 shows 4.
            if (timerCounter <= 0)
            {
                timerCounter = 0;
                IsGameStart = false;
                DelayGameOver();
            }
            timer_lbl.text = ((int)timerCounter).ToString();
        }
    }

    void HideBanner()
    {
        GameObject admob = GameObject.FindGameObjectWithTag("Admob");
        if (admob != null)
            admob.SendMessage("HideBanner");
    }

    public void DelayGameOver()
    {
        EndingMsg_txt.enabled = true;
        EndingMsg_txt.text = "You Are failed to complete this misison";
        // The message stays on screen for 2 seconds before GameOver pauses time and spawns the
        // fail panel.
        Invoke("GameOver", 2);
    }
    public void PauseBtnPressed()
    {

        // At timeScale 0, Time.deltaTime is 0, so the countdown in Timer also freezes.
        Time.timeScale = 0;

        pausePanel.SetActive(true);

        if (IntegrationManager.Instance != null)
        {
            IntegrationManager.Instance.GamePausePanel();

        }
        if (IntegrationManager.Instance != null)
        {
            IntegrationManager.Instance.UpdateAnalytics("Pause_Button_Click");
        }
    }
}
