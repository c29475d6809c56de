/*
 * Ranks the player's car against AI opponents by following each car through an ordered ring of
 * checkpoint objects in cams. Start fills AIcars with the player at index 0 plus the chosen
 * opponents, disables unused AI cars and seeds the per-car arrays. Each frame, Update scores every
 * car from its laps and checkpoint, advances checkpoints and sorts the scores to rank the player.
 * After the final lap it slows time to a stop and spawns a finish panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class calculatePosition : MonoBehaviour
{
	/// <summary>
	/// After Update, position[rank] holds the AIcars index of the car at that 0-based rank.
	/// </summary>
	private int[] position;

	public GameObject[] totalAICars;

	public GameObject[] cams;

	public GameObject[] AIcars;

	public GameObject[] playerCars;

	private float[] camsDistance;

	/// <summary>
	/// For each car, the cams index of the checkpoint it last reached.
	/// </summary>
	private int[] AICarsAssignedCameras;

	private int[] CarsLaps;

	private float[] CarsDistance;

	/// <summary>
	/// Wrong-way baseline; it follows the player's score whenever the score moves more than 1 away
	/// from it.
	/// </summary>
	private float CarsMinimumDistance;

	private float totalLapDistance;

	public Text positionLabel;

	public Text lapsLabel;

	public Text wrongWay;

	public Text gameOverHealthLabel;

	private float[] distanceFromCamera1Old;

	private float[] distanceFromCamera2Old;

	private float[] distanceFromCamera1new;

	private float[] distanceFromCamera2new;

	private float lapDistance;

	private bool decreaseTimeScale;

	private int Damage;

	private string GameOverReason;

	private int totalLaps;

	private bool gameOver;

	private bool gamestart;

	private float timeTillGameStart;

	public GameObject startGameButton;

	private bool wrongWayActivate;

	public GameObject resetCar;

	private GameObject raceOverPanel;

	public GameObject[] counterSprites;

	private GameObject gameOverUI;

	private bool ButtonTriggered;

	public GameObject wrongWayImg;

	private void GameOver(string reason)
	{
		gameOver = true;
		GameOverReason = reason;
		decreaseTimeScale = true;
	}

	private void Start()
	{
		Time.timeScale = 1f;
		totalLaps = Const.NoOfLaps;
		gameOver = false;
		decreaseTimeScale = false;
		Damage = 0;
		lapDistance = 1000f;
		positionLabel.text = "NA";
		AIcars = new GameObject[Const.NoOfOpponents + 1];
		AIcars[0] = playerCars[PlayerPrefs.GetInt("presentCar")];
		Const.positionCar = AIcars[0].transform.position;
		for (int index = 0; index < Const.NoOfOpponents; ++index)
		{
			// Opponents come from the end of totalAICars. For example, with 5 AI cars and 2
			// opponents, slots 1 and 2 get totalAICars[4] and [3], and the loop below disables
			// indices 0 to 2.
			AIcars[index + 1] = totalAICars[totalAICars.Length - (index + 1)];
		}

		for (int index = 0; index < totalAICars.Length - (AIcars.Length - 1); ++index)
		{
			totalAICars[index].SetActive(false);
		}

		position = new int[AIcars.Length];
		AICarsAssignedCameras = new int[AIcars.Length];
		CarsLaps = new int[AIcars.Length];
		camsDistance = new float[cams.Length];
		camsDistance[0] = 0f;
		CarsDistance = new float[AIcars.Length];
		distanceFromCamera1Old = new float[AICarsAssignedCameras.Length];
		distanceFromCamera2Old = new float[AICarsAssignedCameras.Length];
		distanceFromCamera1new = new float[AICarsAssignedCameras.Length];
		distanceFromCamera2new = new float[AICarsAssignedCameras.Length];
		// Old and new distances start equal, so the first frame has a baseline to compare against.
		for (int index = 0; index < AICarsAssignedCameras.Length; ++index)
		{
			AICarsAssignedCameras[index] = 0;
			CarsLaps[index] = 0;
			distanceFromCamera1Old[index] = Vector3.Distance(cams[AICarsAssignedCameras[index]].transform.position, AIcars[index].transform.position);
			distanceFromCamera2Old[index] = Vector3.Distance(cams[AICarsAssignedCameras[index]].transform.position, AIcars[index].transform.position);
			distanceFromCamera1new[index] = Vector3.Distance(cams[AICarsAssignedCameras[index]].transform.position, AIcars[index].transform.position);
			distanceFromCamera2new[index] = Vector3.Distance(cams[AICarsAssignedCameras[index]].transform.position, AIcars[index].transform.position);
		}

		// Lap length starts at 1000000 plus 1000 per remaining checkpoint, e.g. 5 checkpoints give
		// 1004000, so a lap always outweighs any progress within one lap.
		totalLapDistance = 1000000f;
		for (int index = 0; index < cams.Length - 1; ++index)
		{
			totalLapDistance += lapDistance;
			// camsDistance[0] stays 0 and every later entry is 1000, so checkpoint c adds c times
			// 1000 to a score.
			camsDistance[index + 1] = lapDistance;
		}

		gamestart = true;
		timeTillGameStart = Time.realtimeSinceStartup;
		ButtonTriggered = false;
		CarsMinimumDistance = -5f;
		for (int index = 0; index < counterSprites.Length; ++index)
		{
			if (index == 0)
				counterSprites[index].SetActive(true);
			else
				counterSprites[index].SetActive(false);
		}
	}

	private void Update()
	{
		if (!gamestart)
			return;

		positionLabel.text = Const.position.ToString();
		if (decreaseTimeScale)
		{
			// Time.deltaTime is itself scaled by timeScale, so the drop eases off as time slows.
			// Starting from 1, it takes about 2.8 s of real time to pass 0.25, where it snaps to
			// 0.
			Time.timeScale -= Time.deltaTime * 0.5f;
			if (Time.timeScale < 0.25f)
				Time.timeScale = 0.0f;
			if (Time.timeScale == 0f)
			{
				if (GameOverReason == "CarDamage")
				{
					// Clearing decreaseTimeScale makes the panel spawn only once.
					gameOverUI = (GameObject) Instantiate(Resources.Load("FinishPanel"));
					gameOverUI.transform.parent = GameObject.FindGameObjectWithTag("menuUI").transform;
					gameOverUI.transform.localScale = new Vector3(0.6024096f, 1f, 1f);
					decreaseTimeScale = false;
				}
				else if (GameOverReason == "RaceOver")
				{
					// Damage is never raised, so this stores 100.
					PlayerPrefs.SetInt("PlayerHealth", 100 - Damage);
					raceOverPanel = (GameObject) Instantiate(Resources.Load("GameFinishPanel"));
					raceOverPanel.transform.parent = GameObject.FindGameObjectWithTag("menuUI").transform;
					raceOverPanel.transform.localScale = new Vector3(0.6024096f, 1f, 1f);
					decreaseTimeScale = false;
				}
			}
		}

		if (!gameOver)
		{
			for (int index1 = 0; index1 < CarsDistance.Length; ++index1)
			{
				// The score is laps times totalLapDistance, plus the checkpoint offset, minus the
				// distance to that checkpoint. For example, with 5 checkpoints, lap 1 at
				// checkpoint 3 and 40 units away gives 1004000 + 3000 - 40 = 1006960.
				CarsDistance[index1] = CarsLaps[index1] * totalLapDistance + camsDistance[AICarsAssignedCameras[index1]] * AICarsAssignedCameras[index1] - Vector3.Distance(cams[AICarsAssignedCameras[index1]].transform.position, AIcars[index1].transform.position);
				distanceFromCamera1new[index1] = Vector3.Distance(cams[AICarsAssignedCameras[index1]].transform.position, AIcars[index1].transform.position);
				if (AICarsAssignedCameras[index1] < cams.Length - 1)
					distanceFromCamera2new[index1] = Vector3.Distance(cams[AICarsAssignedCameras[index1] + 1].transform.position, AIcars[index1].transform.position);
				else
					distanceFromCamera2new[index1] = Vector3.Distance(cams[0].transform.position, AIcars[index1].transform.position);
				// A car advances when it moves away from its checkpoint and toward the next one
				// while within 150 units of it. After the last checkpoint it wraps to 0 and counts
				// a lap.
				if (distanceFromCamera1new[index1] > distanceFromCamera1Old[index1] && distanceFromCamera2new[index1] < distanceFromCamera2Old[index1] && Vector3.Distance(cams[AICarsAssignedCameras[index1]].transform.position, AIcars[index1].transform.position) < 150f)
				{
					if (AICarsAssignedCameras[index1] < cams.Length - 1)
						++AICarsAssignedCameras[index1];
					else
					{
						AICarsAssignedCameras[index1] = 0;
						++CarsLaps[index1];
					}
				}
				distanceFromCamera2Old[index1] = distanceFromCamera2new[index1];
				distanceFromCamera1Old[index1] = distanceFromCamera1new[index1];
			}
			float[] sortedDistances = new float[CarsDistance.Length];
			for (int index = 0; index < sortedDistances.Length; ++index)
				sortedDistances[index] = CarsDistance[index];
			// Descending sort, so slot 0 is the leader.
			for (int index1 = 0; index1 < sortedDistances.Length - 1; ++index1)
			{
				for (int index2 = index1 + 1; index2 < sortedDistances.Length; ++index2)
				{
					if (sortedDistances[index1] < sortedDistances[index2])
					{
						float swap = sortedDistances[index1];
						sortedDistances[index1] = sortedDistances[index2];
						sortedDistances[index2] = swap;
					}
				}
			}
			// Each slot whose score equals a car's score gives that car's rank; with tied scores,
			// the last matching slot wins.
			for (int index1 = 0; index1 < sortedDistances.Length; ++index1)
			{
				for (int index2 = 0; index2 < sortedDistances.Length; ++index2)
				{
					if (CarsDistance[index1] == sortedDistances[index2])
					{
						position[index2] = index1;
						if (index1 == 0)
						{
							// The warning shows only when the score drops more than 1 below the
							// baseline, BRAKE is not 1, checks are active, and more than 1 s has
							// passed since the last forward step.
							if (CarsMinimumDistance - CarsDistance[index1] > 1f && PlayerPrefs.GetInt("BRAKE") != 1 && wrongWayActivate)
							{
								if (Time.realtimeSinceStartup - timeTillGameStart > 1f)
								{
									wrongWay.text = "WrongWay";
									wrongWayImg.SetActive(true);
								}
								CarsMinimumDistance = CarsDistance[index1];
							}
							else if (CarsMinimumDistance - CarsDistance[index1] < -1f)
							{
								// A rise of more than 1 counts as a forward step: it clears the
								// warning and restarts the timer.
								timeTillGameStart = Time.realtimeSinceStartup;
								wrongWay.text = string.Empty;
								wrongWayImg.SetActive(false);
								CarsMinimumDistance = CarsDistance[index1];
							}
							// Ends the race once the player's laps reach totalLaps, which is 3 by
							// default.
							if (CarsLaps[index1] >= totalLaps)
								GameOver("RaceOver");
							Const.position = index2 + 1;
							lapsLabel.text = CarsLaps[0] + "/" + totalLaps;
						}
					}
				}
			}
		}
		// Wrong-way checks switch on after 10 s of real time since timeTillGameStart, and forward
		// steps keep resetting that time.
		if (wrongWayActivate || Time.realtimeSinceStartup - timeTillGameStart <= 10f)
			return;
		wrongWayActivate = true;
	}

	private void gameStart()
	{
		if (ButtonTriggered)
			return;
		timeTillGameStart = Time.realtimeSinceStartup;
		ButtonTriggered = true;
	}
}
