using UnityEngine;

/// <summary>
/// The "Direct" child of a wormhole exit: ObjectLink shoots the ball out along -direct with
/// forceShoot when canShoot is set.
/// </summary>
public class AddForeWormHole : MonoBehaviour {
	public bool canShoot = true;
	public Vector2 direct;
	public float forceShoot;
}
