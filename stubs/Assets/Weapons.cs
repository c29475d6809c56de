// Stand-in for the outside weapon asset: a launcher's shot puts a projectile at the launcher, and a
// missile launcher spends one saved missile. Projectiles do not fly; a hit is the host's to make.
using UnityEngine;

public class WeaponController : MonoBehaviour { }

public class WeaponLauncher : MonoBehaviour
{
	public bool isFireMissile;

	public void Shoot()
	{
		GameObject shot = new GameObject(isFireMissile ? "MissileShot" : "Bullet");
		shot.transform.position = transform.position;
		Destroy(shot, 2f);
		if (isFireMissile)
			Constants.SetTotalMissile(-1);
	}
}
