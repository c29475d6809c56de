/*
 * Turns this object every frame so it faces the target transform.
 */
using UnityEngine;

public class FollowSlider : MonoBehaviour {

	public Transform target;
	
	void Update () {
		transform.LookAt(target);
	}
}
