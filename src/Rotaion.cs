/*
 * Spins its object around the world up axis at speed degrees per second, independent of frame
 * rate.
 */
using UnityEngine;

public class Rotaion : MonoBehaviour
{
	public float speed = 250f;

	private void Start()
	{
	}

	private void Update()
	{
		transform.Rotate(Vector3.up * Time.deltaTime * speed, Space.World);
	}
}
