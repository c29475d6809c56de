using System.Runtime.CompilerServices;
using UnityEngine;

public class Tiling : MonoBehaviour
{
	public Renderer rend;

	private float offset;

	public float scrollSpeed = 0.6f;

	private void Update()
	{
		// Advances by a fixed amount each frame rather than per second, so the scroll rate depends
		// on frame rate. Past 1 it wraps to -1.
		offset += scrollSpeed;
		if (offset >= 1.0)
			offset = -1f;
		rend.material.SetTextureOffset("_MainTex", new Vector2(-offset, 0.0f));
	}
}
