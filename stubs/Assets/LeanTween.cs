// Stand-in for the outside tween asset: moves or turns an object to a target over game time.
using UnityEngine;

public static class LeanTween
{
	/// <summary>
	/// move returns nothing here, unlike LeanTween, whose move and rotate return an LTDescr for
	/// chaining.
	/// </summary>
	public static void move(GameObject gameObject, Vector3 to, float time)
	{
		gameObject.AddComponent<LeanTweenMotion>().Begin(false, gameObject.transform.position, to, time);
	}

	public static void rotate(GameObject gameObject, Vector3 to, float time)
	{
		gameObject.AddComponent<LeanTweenMotion>().Begin(true, gameObject.transform.eulerAngles, to, time);
	}
}

public class LeanTweenMotion : MonoBehaviour
{
	bool turn;
	Vector3 from, to;
	float time, passed;

	public void Begin(bool turn, Vector3 from, Vector3 to, float time)
	{
		this.turn = turn;
		this.from = from;
		this.to = to;
		this.time = time;
	}

	void Update()
	{
		passed += Time.deltaTime;
		float part = time > 0 ? Mathf.Clamp01(passed / time) : 1f;
		Vector3 value = from + (to - from) * part;
		if (turn)
			transform.eulerAngles = value;
		else
			transform.position = value;
		if (part >= 1f)
			Destroy(this);
	}
}
