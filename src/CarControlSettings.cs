/*
 * Applies the player's chosen steering mode to the shared RCC settings and saves the choice in
 * PlayerPrefs. It then enables the car controller and destroys this object, so each instance
 * handles one choice.
 */
using UnityEngine;

public class CarControlSettings : MonoBehaviour
{
	public RCC_CarControllerV3 carControllerObj;

	private UIManager uiManager;

	private void Start()
	{
		uiManager = FindObjectOfType<UIManager>();
	}

	public void ButtonsControl()
	{
		SetValues(false, false);
		PlayerPrefs.SetInt("WhichCarControlSelect", 0);
	}

	public void SteeringControl()
	{
		SetValues(false, true);
		PlayerPrefs.SetInt("WhichCarControlSelect", 1);
	}

	public void TiltControl()
	{
		SetValues(true, false);
		PlayerPrefs.SetInt("WhichCarControlSelect", 1);
	}

	private void SetValues(bool tilt, bool steering)
	{
		// When both flags are false, as from ButtonsControl, neither RCC flag is changed and the
		// earlier settings stay in effect.
		if (tilt)
		{
			RCC_Settings.Instance.useAccelerometerForSteering = true;
			RCC_Settings.Instance.useSteeringWheelForSteering = false;
		}
		else if (steering)
		{
			RCC_Settings.Instance.useAccelerometerForSteering = false;
			RCC_Settings.Instance.useSteeringWheelForSteering = true;
		}
		carControllerObj.enabled = true;
		Destroy(gameObject);
	}
}
