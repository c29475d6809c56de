// Stand-in for the outside explosion asset: enabling it is the explosion; nothing is drawn.
using UnityEngine;

public class Detonator : MonoBehaviour
{
	void OnEnable()
	{
		Debug.Log("Explosion: " + name);
	}
}

public class DetonatorForce : MonoBehaviour { }
