/*
 * Runs the level selection screen: on start it marks each stage as open or locked. Its button
 * handlers play a click, wait briefly, then load another scene. The Escape key returns to mission
 * selection without the click delay.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelUIController : MonoBehaviour {

	public GameObject[] stagesArray;
	public GameObject loadingPanel;
	public GameObject StoreUI;
	private int unlockedLevels=1;

	void Start () {
		StartCoroutine(InstantiateStages());
	}

	void Update(){
		if(Input.GetKeyDown(KeyCode.Escape)){
			Application.LoadLevel("MissionSelection");
			Resources.UnloadUnusedAssets();
		}
	}

	IEnumerator InstantiateStages(){

		Debug.Log("unlocked stages "+unlockedLevels);
		// Stages with an index below unlockedLevels hide their overlay object and enable the
		// parent Button, and the rest show it and disable the button. Each stage object must
		// therefore sit under a GameObject that carries a Button.
		for(int i=0; i<stagesArray.Length;i++){
			if(i < unlockedLevels){		
				stagesArray[i].SetActive(false);
				stagesArray[i].transform.parent.GetComponent<Button>().interactable = true;
			}else{
				stagesArray[i].SetActive(true);
				stagesArray[i].transform.parent.GetComponent<Button>().interactable = false;
			}
		}

		yield return new WaitForSeconds(0.2f);
	}

	public void Play(){
		// HideBanner is only sent when an object tagged Admob exists in the scene.
		GameObject admob = GameObject.FindGameObjectWithTag("Admob");
		if(admob != null)
			admob.SendMessage("HideBanner");
		StartCoroutine(waitforSound(2));
		loadingPanel.SetActive(true);
	}

	/// <summary>
	/// An id of 1 loads MissionSelection, 2 loads PlayScene and 3 loads MainMenu; any other id
	/// plays the click and loads nothing. The 0.08 s wait lets the click start before the scene
	/// changes.
	/// </summary>
	IEnumerator waitforSound(int id){
		if(Constants.isSoundOn() && Singleton<GameController>.Instance.soundController != null){
			Singleton<GameController>.Instance.soundController.ButtonClick();
		}
		yield return new WaitForSeconds(0.08f);
		
		switch(id){
		case 1: 
			Application.LoadLevel("MissionSelection");		Resources.UnloadUnusedAssets();
			break;
		case 2: 
			Application.LoadLevel("PlayScene");		Resources.UnloadUnusedAssets();
			break;
		case 3: 
			Application.LoadLevel("MainMenu");		Resources.UnloadUnusedAssets();
			break;
		}
	}
	
	public void BackClicked(){
		StartCoroutine(waitforSound(1));
	}
}
