/*
 * Tracks the player vehicle's health, a timed invulnerability shield and a reset point. Start
 * takes the health scrollbar from the scene's UIManager, fills health and turns the shield on for
 * 10 seconds. TakeDamage lowers health only while the car is unshielded. At zero or below it tells
 * UIManager the game is over and destroys the car. Trigger volumes tagged ResetPlayerPos set where
 * RefreshClicked moves the car.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerController : MonoBehaviour
{    
    
    public WeaponLauncher[] weaponLauncher;
    public int currentHealth;
    public Scrollbar healthSlider;
    bool isDead;
    public GameObject sheild;
    public RCC_CarControllerV3 rccCarController;
    public RCC_CameraConfig rccCarCameraConfig;
    public WeaponController weaponController;
    GameObject resetPosList;
    public Text health;
    public int startingHealth = 100;
    public bool isSheildActive = true;

    UIManager uiManager;

    void Awake()
    {


    }

    void Start()
    {

        uiManager = FindObjectOfType<UIManager>();

        healthSlider = uiManager.playerHealthSlider;


        InitializeHealth();

        GetComponent<RCC_CarControllerV3>().enabled = true;


        // Until a reset trigger is entered, the reset point is the car itself, so RefreshClicked
        // leaves it where it is.
        resetPosList = gameObject;
        Enable_Sheild();

    }

    void Disable_Sheild()
    {
        sheild.SetActive(false);
        isSheildActive = false;
    }

    public void Enable_Sheild()
    {
        sheild.SetActive(true);
        isSheildActive = true;
        // Each call schedules its own Disable_Sheild 10 seconds later, and earlier pending calls
        // are not cancelled.
        Invoke("Disable_Sheild", 10);
    }

    void InitializeHealth()
    {

        currentHealth = startingHealth;

        // Health maps onto the scrollbar's 0 to 1 size by dividing by 100, so 75 health gives
        // 0.75.
        healthSlider.size = currentHealth / 100f;

        if (health)
        {
            health.text = currentHealth.ToString() + " %";
        }

    }

    public void TakeDamage(int amount)
    {

        if(!isDead && !isSheildActive)
        {
            currentHealth -= amount;


            healthSlider.size = currentHealth / 100f;

            health.text = currentHealth.ToString() + " %";
        }


        // Health only changes inside the unshielded branch, and isDead makes this run once. For
        // example, 20 health taking 25 leaves -5, which ends the game.
        if (currentHealth <= 0 && !isDead)
        {
            isDead = true;
            uiManager.GameOver();
            // GameOver has already run Fading up to its first yield, which disables this car's
            // controller before the deferred Destroy takes effect at the end of the frame.
            Destroy(gameObject);
        }

    }

    /// <summary>
    /// Turns off the driving, camera and weapon scripts and zeroes the motion. It then applies an
    /// upward impulse and a spin torque so the car flips, and last disables this component.
    /// </summary>
    public void DisableAllScripts()
    {
        rccCarController.enabled = false;
        rccCarCameraConfig.enabled = false;
        weaponController.enabled = false;
        gameObject.GetComponent<Rigidbody>().mass = 100;
        gameObject.GetComponent<Rigidbody>().velocity = Vector3.zero;
        gameObject.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
        gameObject.GetComponent<Rigidbody>().AddForce(0,12f,0, ForceMode.Impulse);
        gameObject.GetComponent<Rigidbody>().AddTorque(0,0,640);
        gameObject.GetComponent<PlayerController>().enabled = false;

    }


    void OnTriggerEnter(Collider coll)
    {
        if (coll.gameObject.tag.Equals("ResetPlayerPos"))
        {
            resetPosList = coll.gameObject;
        }
    }

    public void RefreshClicked()
    {

        // Copies local values, so the car lands on the trigger's placement only when both share
        // the same parent space.
        gameObject.transform.localPosition = resetPosList.transform.localPosition;
        gameObject.transform.localEulerAngles = resetPosList.transform.localEulerAngles;

    }
}
