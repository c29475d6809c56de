/*
 * Button handlers for the in-game panels. Replay, Home and Resume play the click sound when sound
 * is on and a sound controller exists. All four set time back to normal, then reload the current
 * scene, load MainMenu, destroy the panel or hide it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class BaseUI : MonoBehaviour
{


    public void Replay()
    {
        
        if (Constants.isSoundOn() && Singleton<GameController>.Instance.soundController != null)
        {
            Singleton<GameController>.Instance.soundController.ButtonClick();
        }
        // Pause and end panels set Time.timeScale to 0, and that value is global and stays the
        // same across scene loads, so it is reset before loading.
        Time.timeScale = 1f;
     

         Application.LoadLevel(Application.loadedLevel);


        if (IntegrationManager.Instance != null)
        {
            IntegrationManager.Instance.ReplayButton();
        }


            
    }
    public void Home()
    {

        if (Constants.isSoundOn() && Singleton<GameController>.Instance.soundController != null)
        {
            Singleton<GameController>.Instance.soundController.ButtonClick();
        }
        Time.timeScale = 1f;

        Application.LoadLevel("MainMenu");


        if (IntegrationManager.Instance != null)
        {
            IntegrationManager.Instance.HomeButton();
            

            IntegrationManager.Instance.ShowBanner();
        }

    }

    public void Resume()
    {
        if (Constants.isSoundOn() && Singleton<GameController>.Instance.soundController != null)
        {
            Singleton<GameController>.Instance.soundController.ButtonClick();
        }
        Time.timeScale = 1f;
        // Destroys the panel object, while PauseResume only deactivates it so the same panel can
        // be shown again.
        Destroy(gameObject);

    }

    public void PauseResume()
    {

        Time.timeScale = 1f;

        gameObject.SetActive(false);
    }

   
}
