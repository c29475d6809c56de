/*
 * Moves the main camera between menu screens. Run as a coroutine, DelayNextScreen waits 0.1 s and
 * tweens the camera over 1 s to PanelPosList[screenIndex]'s pose. It then hides the other panels
 * and shows that PanelList entry, so both arrays must share indexes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UIController : MonoBehaviour
{
	public GameObject[] PanelList;

	public GameObject[] PanelPosList;

	public GameObject mainCam;

	public GameObject overlayObj;

	private void Start()
	{
		if (IntegrationManager.Instance != null)
			IntegrationManager.Instance.CanvasObj = overlayObj;
	}

	private void Update()
	{
	}

	public void DisableAllPanel()
	{
		// Starting at 1 leaves PanelList[0] as it is.
		for (int index = 1; index < PanelList.Length; ++index)
			PanelList[index].SetActive(false);
	}

	public System.Collections.IEnumerator DelayNextScreen(int screenIndex)
	{
		yield return new WaitForSeconds(0.1f);
		LeanTween.move(mainCam, PanelPosList[screenIndex].transform.position, 1f);
		LeanTween.rotate(mainCam, PanelPosList[screenIndex].transform.localEulerAngles, 1f);
		DisableAllPanel();
		PanelList[screenIndex].SetActive(true);
		StopCoroutine("DelayNextScreen");
	}
}
