using UnityEngine;

/// <summary>
/// The cash pack a destroyed enemy drops. Destroyer sets SpecificCarCash to the enemy's value, and
/// the player's car collects it by touching it.
/// </summary>
public class MoneyPack : MonoBehaviour
{
	public int SpecificCarCash;

	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player")
		{
			UIManager uiManager = FindObjectOfType<UIManager>();
			uiManager.TotalCashEarn += SpecificCarCash;
			uiManager.UICollectCash();
			Constants.SetTotalCash(SpecificCarCash);
			uiManager.CoinParticle();
			if (Singleton<GameController>.Instance.soundController != null)
			{
				Singleton<GameController>.Instance.soundController.CashCollectSound();
			}
			Destroy(transform.root.gameObject);
		}
	}
}
