using UnityEngine;

public class Tiling : MonoBehaviour
{
	public Renderer rend;

	private float offset;

	public float scrollSpeed = 0.6f;

	private void Update()
	{
		// Advances by scrollSpeed a second. Past 1 it wraps to -1.
		offset += scrollSpeed * Time.deltaTime;
		if (offset >= 1f)
			offset = -1f;
		rend.material.SetTextureOffset("_MainTex", new Vector2(-offset, 0.0f));
	}
}
