/*
 * Lays out the on-screen driving buttons for four modes: auto or manual speed, each with a right-
 * or left-handed layout. Start records the positions of eight placeholder objects. Each mode
 * method then moves the real Gas, Brake, Fire, Missile, Right and Left buttons onto those saved
 * spots, using the arrangement set by the WhichCarControlSelect preference (1 or 0). Auto modes
 * hide and disable the Gas button and set its RCC_UIController pressing flag; manual modes show
 * the button and clear the flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class Control_Script : MonoBehaviour
{

	/// <summary>
	/// Placeholder objects whose positions, taken in Start, become the targets for the real buttons
	/// below.
	/// </summary>
	public GameObject Gas_;
	public GameObject Brake_;
	public GameObject Right_;
	public GameObject Left_;

	public GameObject R_Fire;
	public GameObject R_Missile;

	public GameObject L_Fire;
	public GameObject L_Missile;

	/// <summary>
	/// These are saved once in Start, so the mode methods must run after Start. Before that, every
	/// one of them is still Vector3.zero.
	/// </summary>
	private Vector3 Gas_pos;
	private Vector3 Brake_pos;
	private Vector3 Right_pos;
	private Vector3 Left_pos;

	private Vector3 R_Fire_pos;
	private Vector3 R_Missile_pos;

	private Vector3 L_Fire_pos;
	private Vector3 L_Missile_pos;

	public Button Gas;
	public Button Brake;
	public Button Fire;
	public Button Missile;
	public Button Right;
	public Button Left;

	/// <summary>
	/// Record the last chosen mode and are set by the four methods below. They start as auto and
	/// right.
	/// </summary>
	public bool autospeed = true;
	public bool right = true;

	// Use this for initialization
	void Start ()
	{
		Gas_pos = Gas_.transform.position;
		Brake_pos = Brake_.transform.position;
		Right_pos = Right_.transform.position;
		Left_pos = Left_.transform.position;

		R_Fire_pos = R_Fire.transform.position;
		L_Fire_pos = L_Fire.transform.position;


		R_Missile_pos = R_Missile.transform.position;
		L_Missile_pos = L_Missile.transform.position;
	}

	public void close ()
	{
		gameObject.SetActive (false);
	}

	public void AutoSpeed_Right ()
	{

		// The pressing flag is set before the preference check, so it changes even when
		// WhichCarControlSelect is neither 0 nor 1 and no button moves.
		Gas.GetComponent<RCC_UIController> ().pressing = true;
		// Layout 1 puts Brake on the Left slot and Right and Left on the Gas and Brake slots.
		if (PlayerPrefs.GetInt ("WhichCarControlSelect") == 1) {
			Gas.GetComponent<Button> ().enabled = false;
			Gas.GetComponent<Image> ().enabled = false;

			Gas.transform.position = Gas_pos; 
			Brake.transform.position = Left_pos; 
			Fire.transform.position = R_Fire_pos; 
			Missile.transform.position = R_Missile_pos; 

			Right.transform.position = Gas_pos; 
			Left.transform.position = Brake_pos; 
			autospeed = true;
			right = true;
		} else if (PlayerPrefs.GetInt ("WhichCarControlSelect") == 0) {
			Gas.GetComponent<Button> ().enabled = false;
			Gas.GetComponent<Image> ().enabled = false;
			Gas.transform.position = Gas_pos; 
			Brake.transform.position = Brake_pos;
			Fire.transform.position = R_Fire_pos; 
			Missile.transform.position = R_Missile_pos; 
			Right.transform.position = Right_pos; 
			Left.transform.position = Left_pos; 
			autospeed = true;
			right = true;
		}
	}

	public void AutoSpeed_Left ()
	{
		Gas.GetComponent<RCC_UIController> ().pressing = true;
		// Layout 1 moves Gas to the Left slot and Brake to the Gas slot, while the steering
		// buttons stay on their own slots. Fire and Missile take the left-side positions.
		if (PlayerPrefs.GetInt ("WhichCarControlSelect") == 1) {
			Gas.GetComponent<Button> ().enabled = false;
			Gas.GetComponent<Image> ().enabled = false;
			Gas.transform.position = Left_pos; 
			Brake.transform.position = Gas_pos; 
			Fire.transform.position = L_Fire_pos; 
			Missile.transform.position = L_Missile_pos; 
			Right.transform.position = Right_pos; 
			Left.transform.position = Left_pos; 
			autospeed = true;
			right = false;
		} else if (PlayerPrefs.GetInt ("WhichCarControlSelect") == 0) {
			Gas.GetComponent<Button> ().enabled = false;
			Gas.GetComponent<Image> ().enabled = false;
			// Gas is not moved in this branch, so it stays wherever the previous mode left it.
			Brake.transform.position = Left_pos; 
			Fire.transform.position = L_Fire_pos; 
			Missile.transform.position = L_Missile_pos; 
			Right.transform.position = Gas_pos; 
			Left.transform.position = Brake_pos; 
			autospeed = true;
			right = false;
		}
	}

	public void ManualSpeed_Right ()
	{ 
		// Manual modes clear the pressing flag and restore the Gas button's click handling and
		// image.
		Gas.GetComponent<RCC_UIController> ().pressing = false;
		if (PlayerPrefs.GetInt ("WhichCarControlSelect") == 1) {
			Gas.GetComponent<Button> ().enabled = true;
			Gas.GetComponent<Image> ().enabled = true;
			Gas.transform.position = Gas_pos; 
			Brake.transform.position = Left_pos; 
			Fire.transform.position = R_Fire_pos; 
			Missile.transform.position = R_Missile_pos; 
			Right.transform.position = Right_pos; 
			Left.transform.position = Left_pos; 
			autospeed = false;
			right = true;
		} else if (PlayerPrefs.GetInt ("WhichCarControlSelect") == 0) {
			Gas.GetComponent<Button> ().enabled = true;
			Gas.GetComponent<Image> ().enabled = true;
			Gas.transform.position = Gas_pos; 
			Brake.transform.position = Brake_pos; 
			Fire.transform.position = R_Fire_pos; 
			Missile.transform.position = R_Missile_pos; 
			Right.transform.position = Right_pos; 
			Left.transform.position = Left_pos; 
			autospeed = false;
			right = true;
		}
	}

	public void ManualSpeed_Left ()
	{
		Gas.GetComponent<RCC_UIController> ().pressing = false;
		if (PlayerPrefs.GetInt ("WhichCarControlSelect") == 1) {
			Gas.GetComponent<Button> ().enabled = true;
			Gas.GetComponent<Image> ().enabled = true;
			Gas.transform.position = Gas_pos; 
			Brake.transform.position = Left_pos; 
			Fire.transform.position = L_Fire_pos; 
			Missile.transform.position = L_Missile_pos; 
			Right.transform.position = Right_pos; 
			Left.transform.position = Left_pos; 
			autospeed = false;
			right = false;
		} else if (PlayerPrefs.GetInt ("WhichCarControlSelect") == 0) {
			Gas.GetComponent<Button> ().enabled = true;
			Gas.GetComponent<Image> ().enabled = true;
			// Gas and Brake take the Right and Left slots, and the steering buttons take the Gas
			// and Brake slots.
			Gas.transform.position = Right_pos; 
			Brake.transform.position = Left_pos; 
			Fire.transform.position = L_Fire_pos; 
			Missile.transform.position = L_Missile_pos; 
			Right.transform.position = Gas_pos; 
			Left.transform.position = Brake_pos; 
			autospeed = false;
			right = false;
		}
	}
}
