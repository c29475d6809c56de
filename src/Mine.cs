/*
 * A mine that removes itself after destroyTime seconds. A Player-tagged collider entering it
 * damages, disables and tosses the player's root object, then sets off the detached explosion and
 * removes the mine.
 */
using UnityEngine;

public class Mine : MonoBehaviour {
	public GameObject explosionObj;
	public float Damage = 10;
	public float destroyTime = 30;


	void Start () 
	{
		Destroy (gameObject, destroyTime);
	}

	void  OnTriggerEnter ( Collider coll  ){
		if(coll.gameObject.tag.Equals("Player")){
			// Damage is cast to int, so a value of 10.7 sends 10.
			coll.gameObject.transform.root.SendMessage ("TakeDamage", (int)Damage, SendMessageOptions.DontRequireReceiver);

			coll.gameObject.transform.root.GetComponent<PlayerController>().DisableAllScripts();
			coll.gameObject.transform.root.GetComponent<Rigidbody>().AddRelativeForce(Vector3.up * 100);
			coll.gameObject.transform.root.GetComponent<Rigidbody>().AddTorque(Vector3.up * 10);

			explosionObj.gameObject.transform.parent = null;
			explosionObj.GetComponent<Detonator>().enabled = true;
			explosionObj.GetComponent<DetonatorForce>().enabled = true;
			Destroy (gameObject);
		}
	}
}
