using UnityEngine;

/// <summary>
/// An enemy car's own script; Destroyer switches it off when the enemy is destroyed.
/// </summary>
public class EnemyController : MonoBehaviour
{
}
