using UnityEngine;

public class Grenade : MonoBehaviour {
	public GameObject explosionObj;
	float Damage = 10;

	void Start () {
	}

	/// <summary>
	/// Any collision checks a 5 unit sphere; an enemy inside it cancels the whole blast.
	/// </summary>
	void  OnCollisionEnter (){
		var hitColliders = Physics.OverlapSphere(transform.position, 5);
		foreach (var h in hitColliders)
		{
			if(h.gameObject.transform.tag.Equals("Enemy"))
			{
				return;
			}
			if(h.gameObject.transform.tag.Equals("Player"))
			{
				h.gameObject.transform.root.SendMessage ("TakeDamage", (int)Damage, SendMessageOptions.DontRequireReceiver);
			}
			// Runs for each non-enemy collider until the player's: Destroy waits for the frame's end,
			// so the loop stops there itself and a player of several colliders takes one blast.
			explosionObj.gameObject.transform.parent = null;
			explosionObj.GetComponent<Detonator>().enabled = true;
			explosionObj.GetComponent<DetonatorForce>().enabled = true;
			Destroy (gameObject);
			if(h.gameObject.transform.tag.Equals("Player"))
			{
				return;
			}
		}
	}
}
