/*
 * Creates one object named Main carrying an AdColonyConFig and initializes it with the version and
 * the Android app and zone ids.
 */
using UnityEngine;
using UnityEngine.UI;

public class AdColonySettings : MonoBehaviour
{
  public string version;

  public string iOS_appId;

  public string iOS_zoneId1;

  public string Android_appId;

  public string Android_zoneId1;

  private void Start()
  {
    // If any object named Main already exists, nothing is created or initialized.
    if (GameObject.Find("Main") != null)
      return;
    GameObject main = new GameObject("Main");
    AdColonyConFig adColonyConFig = main.AddComponent<AdColonyConFig>();
    adColonyConFig.name = "Main";
    adColonyConFig.Initialize(this.version, this.Android_appId, this.Android_zoneId1);
  }
}
