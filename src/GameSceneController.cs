/*
 * Sets up a level from the selected level number. Awake activates that level's enemy group and
 * collectables, seeds the wave count from the per-level enemy table and hands the enemy group to
 * the game controller. Start plays in-game music and spawns the chosen vehicle at the first player
 * position, wiring its health text and the camera to it. Enemies lower enemyWaveCount as they die,
 * and comp_level shows the finish and opens the completion screen five seconds later.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class GameSceneController : MonoBehaviour
{
	public int[] TotalNoOfEnemiesInEachLevel;
	public int[] TotalTimeToCompleteLevel;
	public GameObject[] Level_Collectables;
	List<Transform> WayPointList;
	public RCC_AIWaypointsContainer rccWayPointContainer;
	private RCC_AICarController rccAICarController;
	public GameObject EnemyPrefab;

	public MissionProgression[] MP;

	GameObject enemyObj;
	public int enemyWaveCount;
	[HideInInspector]public UIManager uiManager;
	int levelNo;
	public GameObject[] Level_Enemy;
	[HideInInspector]public GameObject playerObj;
	public GameObject Finish;
	public Text health;

	/// <summary>
	/// Each Set method adds to a running total instead of replacing it: SetA(2) then SetA(3) makes
	/// GetA return 5. The private totals are not serialized, so they start at zero on each run.
	/// </summary>
	[System.Serializable] 
	public class MissionProgression
	{
		public int A;
		public int B;
		public int C;
		public int D;
		public int E;

		private int a_val;
		private int b_val;
		private int c_val;
		private int d_val;
		private int e_val;

		public void SetA(int val)
		{
			a_val = a_val + val;
		}

		public int GetA()
		{
			return a_val;
		}

		public void SetB(int val)
		{
			b_val = b_val + val;
		}

		public int GetB()
		{
			return b_val;
		}

		public void SetC(int val)
		{
			c_val = c_val + val;
		}

		public int GetC()
		{
			return c_val;
		}

		public void SetD(int val)
		{
			d_val = d_val + val;
		}

		public int GetD()
		{
			return d_val;
		}

		public void SetE(int val)
		{
			e_val = e_val + val;
		}
		public int GetE()
		{
			return e_val;
		}
	}
	public Transform[] MissionWisePlayerPosition;
	public int[] MissionWiseEnemyPosition;

	void Awake()
	{
		// SelectedLevel counts from 1, so level 1 reads index 0 of every per-level array.
		levelNo = Singleton<GameController>.Instance.SelectedLevel - 1;
		enemyWaveCount = GetTotalTargetTokill ();
		Level_Enemy [levelNo].SetActive (true);
		Level_Collectables [levelNo].SetActive (true);
		if(Singleton<GameController>.Instance){
			// Destroyer reads this group in its Start to activate enemies in turn.
			Singleton<GameController>.Instance.level=Level_Enemy[levelNo];
		}
	}

	void Start ()
	{
		uiManager = (UIManager) FindObjectOfType(typeof(UIManager));

		if (Singleton<GameController>.Instance.soundController != null) {
			//Call to play background sound;
			Singleton<GameController>.Instance.soundController.PlayIngameMusic ();
		}
		PlayerInitialize ();
	}

	//PlayerInitialize 
	void PlayerInitialize()
	{
		Transform startPoint = MissionWisePlayerPosition [0];

		// SelectedVehicle indexes the UI manager's player list, and the spawned copy gets its car
		// controller enabled.
		playerObj = Instantiate (uiManager.PlayerList[Singleton<GameController>.Instance.SelectedVehicle].gameObject);
		playerObj.GetComponent<RCC_CarControllerV3>().enabled = true;
		playerObj.transform.position = startPoint.position;
		playerObj.transform.localEulerAngles = startPoint.localEulerAngles;
		playerObj.GetComponent<PlayerController>().health = health;
		if(Singleton<GameController>.Instance){
			Singleton<GameController>.Instance.player=playerObj;
		}
		FindObjectOfType<RCC_Camera>().playerCar = playerObj.transform;
	}

	public int GetTotalTargetTokill()
	{
		return TotalNoOfEnemiesInEachLevel [levelNo];
	}

	public int GetTotalTimeTokill()
	{
		return TotalTimeToCompleteLevel [levelNo];
	}

	public void comp_level()
	{
		Finish.SetActive (true);
		Singleton<GameController>.Instance.isGameCompleted = true;
		// Invoke finds the method by its name, so renaming LevelCompleted breaks the delayed call.
		Invoke ("LevelCompleted",5.0f);
	}

	void LevelCompleted()
	{
		uiManager.GameCompleted();
	}
}
