/// <summary>
/// Static race values shared across scenes: lap and opponent counts, the player's rank and start
/// position.
/// </summary>
public static class Const
{
	public static int NoOfOpponents;

	public static UnityEngine.Vector3 positionCar;

	public static int position;

	public static int NoOfLaps = 3;
}
