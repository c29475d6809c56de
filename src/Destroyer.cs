/*
 * When it starts, this component switches off the enemy's driving, AI, marker, animation and
 * camera components and blows the enemy up. Its listed parts become physics debris, the wave count
 * and target UI update, and a cash pickup drops. The next enemy in the level's list is then
 * activated, so enemies appear one at a time.
 */
using UnityEngine;

public class Destroyer : MonoBehaviour
{
	public GameObject[] Obj;
	public GameObject explosionObj;
	public RCC_CarControllerV3 rccCarControllerV3;
	public EnemyController enemyControlller;
	public MapMarker mapMarker;
	public Animator anim;
	public RCC_AICarController  rccAICarController;
	public RCC_CameraConfig rccCameraConfig;
	[HideInInspector]public GameSceneController gameSceneController;
	[HideInInspector]public UIManager uiManager;
	public level_Script level;
	public GameObject cashPrefab;
	public int CashPrice;

	void Start () {
		gameSceneController = (GameSceneController) FindObjectOfType(typeof(GameSceneController));
		uiManager = (UIManager) FindObjectOfType(typeof(UIManager));
		level = Singleton<GameController>.Instance.level.GetComponent<level_Script>();
		DisableAllScripts();
		DestroyEnemy();
	}

	void DisableAllScripts()
	{
		rccCarControllerV3.enabled = false;
		enemyControlller.enabled = false;
		mapMarker.enabled = false;
		anim.enabled = false;
		rccAICarController.enabled = false;
		rccCameraConfig.enabled = false;
	}

	public void DestroyEnemy()
	{
		// Unparenting keeps the explosion alive after Destroy(gameObject) removes this object and
		// its children.
		explosionObj.gameObject.transform.parent = null;
		explosionObj.GetComponent<Detonator>().enabled = true;
		explosionObj.GetComponent<DetonatorForce>().enabled = true;

		// Each part is pushed outward from this object within a 10 unit radius, detached so it
		// outlives the enemy, and removed after 5 seconds.
		for (int i = 0; i < Obj.Length; i++) {
			Obj [i].AddComponent<BoxCollider>();
			Obj [i].AddComponent<Rigidbody>();
			Obj [i].GetComponent<Rigidbody> ().mass = 20;
			Obj [i].GetComponent<Rigidbody> ().AddExplosionForce (100f, transform.position, 10);
			Obj[i].transform.SetParent(null);
			Destroy (Obj [i], 5f);
		}
		// When the count reaches zero the level ends.
		gameSceneController.enemyWaveCount--;
		if (gameSceneController.enemyWaveCount == 0) {
			gameSceneController.comp_level ();
		}
		uiManager.UITargetStatus(1);
		var cashPack = Instantiate(cashPrefab);
		cashPack.transform.position = gameObject.transform.position;
		cashPack.transform.FindChild("MoneyStack").GetComponent<MoneyPack>().SpecificCarCash = CashPrice;
		// Destroy takes effect at the frame's end, so the level counter below still updates.
		Destroy (gameObject);
		level.Enemy_no++;
		if (level.Enemy_no < level.Enemy.Length) {
			level.Enemy [level.Enemy_no].SetActive (true);
		}
	}
}
