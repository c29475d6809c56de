/*
 * Spins a pickup every frame and, when the Player touches it, applies an effect chosen by the
 * pickup's own tag. Sheild turns on the player's shield, Missile adds one missile through
 * Constants, and Health heals the player. Each branch plays the collect sound if a sound
 * controller exists, then hides the pickup.
 */
using UnityEngine;

public class Collectable_Scripts : MonoBehaviour
{
	// Update is called once per frame
	private void Update()
	{
		// Rotation is scaled by deltaTime, so it runs at 15, 30 and 45 degrees per second whatever
		// the frame rate.
		this.transform.Rotate (new Vector3 (15, 30, 45) * Time.deltaTime);
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player" && gameObject.tag == "Sheild")
	    {
			if (GameController.Instance.soundController != null)
			{
			GameController.Instance.soundController.CashCollectSound();
			}

			if (GameController.Instance)
			{
				GameController.Instance.player.GetComponent<PlayerController>().Enable_Sheild();
				gameObject.SetActive(false);
			}
	    }


		if(other.tag == "Player" && gameObject.tag == "Missile"){
			if (GameController.Instance.soundController != null)
			{
				GameController.Instance.soundController.CashCollectSound();
			}
			Constants.SetTotalMissile(1);
			gameObject.SetActive (false);
		}

		if(other.tag == "Player" && gameObject.tag == "Health"){
			if (GameController.Instance.soundController != null)
			{
				GameController.Instance.soundController.CashCollectSound();
			}

			if (GameController.Instance)
			{
				// Adds 20 and clamps at 100. For example, 90 becomes 110, then 100, and the slider
				// size becomes 100 / 100f = 1.
				GameController.Instance.player.GetComponent<PlayerController>().currentHealth += 20;
				if (GameController.Instance.player.GetComponent<PlayerController>().currentHealth > 100) {
					GameController.Instance.player.GetComponent<PlayerController> ().currentHealth = 100;
				}
				GameController.Instance.player.GetComponent<PlayerController>().healthSlider.size = GameController.Instance.player.GetComponent<PlayerController>().currentHealth / 100f;
				GameController.Instance.player.GetComponent<PlayerController>().health.text = GameController.Instance.player.GetComponent<PlayerController>().currentHealth.ToString() + " %";

				gameObject.SetActive(false);
			}
		}
	}
}
