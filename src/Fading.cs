/*
 * Draws a full-screen texture on each GUI pass and moves its alpha by fadeSpeed per second,
 * clamped to 0..1. Direction -1 fades toward transparent and +1 toward opaque; each loaded level
 * starts fading toward transparent.
 */
using UnityEngine;

public class Fading : MonoBehaviour
{
	public Texture2D  fadeOutTexture;
	public float fadeSpeed = 0.8f;
	int drawDepth = -1000; 
	public float alpha = 1.0f;
	int fadeDir = -1;

	void Start ()
	{
	}
	void OnGUI() {
		alpha += fadeDir * fadeSpeed * Time.deltaTime;
		alpha = Mathf.Clamp01 (alpha);
		GUI.color = new Color (GUI.color.r, GUI.color.g, GUI.color.b, alpha);
		// A low depth draws this texture over other GUI.
		GUI.depth = drawDepth;
		GUI.DrawTexture (new Rect(0,0,Screen.width,Screen.height), fadeOutTexture);
	}

	public float BeginFade(int direction) {
		fadeDir = direction;
		return (fadeSpeed);
	}
	void OnLevelWasLoaded() {
		BeginFade (-1);
	}
}
