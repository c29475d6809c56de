/*
 * Holds the chosen vehicle, mission and level in one shared instance reached through
 * Singleton<GameController>.Instance. It stores unlock progress for each mission in PlayerPrefs
 * under the mission number followed by an underscore.
 */
using UnityEngine;

public class GameController : Singleton<GameController> {
	
	public int SelectedVehicle;
	public int SelectedMission=1;
	public int SelectedLevel=1;
	public SoundController soundController;
	public GameObject level;
	public bool isGameCompleted = false;
	public int cameFromLevelCompleted;
	public GameObject player = null;
	
	public void MissionUnLock(){
		if(Singleton<GameController>.Instance.SelectedMission == 1){
			PlayerPrefs.SetInt("Mission_1",0);
		}else if(Singleton<GameController>.Instance.SelectedMission == 2){
			PlayerPrefs.SetInt("Mission_2",0);
		}
	}
	
	public int GetUnlockLevels(){
		return PlayerPrefs.GetInt(SelectedMission+"_",1);
	}
	
	public void SetUnlockLevels(){
		// Progress only advances when the level just played is the highest unlocked one, and it
		// stops at 10. For example, mission 2 with level 3 of 3 unlocked stores 4 under "2_".
		if(SelectedLevel == GetUnlockLevels()){
			int unlockedLevels = GetUnlockLevels();
			if(unlockedLevels != 10){
				unlockedLevels++;
				PlayerPrefs.SetInt(SelectedMission+"_",unlockedLevels);
			}
		}
	}
}
