/*
 * Holds references to menu panels and back buttons for other scripts. TopBarUI toggles
 * backMoreGame together with the more-games panel.
 */
using UnityEngine;

public class UIHandler : MonoBehaviour
{
	public GameObject mainMenuPanel;

	public GameObject missionSelectionPanel;

	public GameObject vehicleSelectionPanel;

	public GameObject missileScreenUI;

	public GameObject vehiclePanel;

	public GameObject backExitBtn;

	public GameObject backMissionSelectionBtn;

	public GameObject backSpin;

	public GameObject backVehicleScreenBtn;

	public GameObject backMissileScreenBtn;

	public GameObject backInapp;

	public GameObject backMoreGame;
}
