/*
 * Sets this object's local rotation back to zero on request.
 */
using UnityEngine;

public class Heli : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	}

	public void SetRotaion()
	{
		transform.localRotation = Quaternion.Euler (0,0,0);
	}
}
