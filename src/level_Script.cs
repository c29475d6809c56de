using UnityEngine;

/// <summary>
/// A level's enemies in the order they appear. Enemy_no is the index of the enemy being fought;
/// Destroyer raises it on each kill and shows the next one.
/// </summary>
public class level_Script : MonoBehaviour
{
	public GameObject[] Enemy;
	public int Enemy_no;
}
