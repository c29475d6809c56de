// Stand-in for the outside car physics asset (RCC): the scripts the game switches on and off, and the
// settings it writes. Nothing drives: cars move where the host puts them.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour { }

public class RCC_AICarController : MonoBehaviour { }

public class RCC_CameraConfig : MonoBehaviour { }

public class RCC_AIWaypointsContainer : MonoBehaviour { }

public class RCC_UIController : MonoBehaviour
{
	public bool pressing;
}

public class RCC_Camera : MonoBehaviour
{
	public Transform playerCar;
}

public class RCC_Settings
{
	static RCC_Settings instance;

	public static RCC_Settings Instance
	{
		get
		{
			if (instance == null)
				instance = new RCC_Settings();
			return instance;
		}
	}

	public bool useAccelerometerForSteering;
	public bool useSteeringWheelForSteering;
}
