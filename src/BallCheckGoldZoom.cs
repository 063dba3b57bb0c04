using UnityEngine;

/// <summary>
/// On the ball: remembers its own parent, and follows the lane gates that CheckCollisionInOut
/// reports. Passing an entry gate opens the lane (InOutGo shows off), turns off collisions with
/// the gate's layerIgnore and arms the secret zones; passing the exit gate closes the lane again
/// (InOutGo pays when it may) and gives the collisions back, as does a lane closed by someone else
/// or the ball's end.
/// </summary>
public class BallCheckGoldZoom : MonoBehaviour {
	public bool start;
	public InOutGo iog;
	public bool trueFalse;
	public LayerMask layerIgnore;
	public Transform parent;
	bool inLane;
	int ignoredLayer = -1;

	void Awake () {
		parent = transform.parent;
	}

	void Update () {
		if (!iog) {
			return;
		}
		if (inLane && iog.off && !iog.off.activeSelf) {
			// Someone else closed the lane (the ball was reset onto the spring): forget it.
			Leave();
		} else if (start && trueFalse && !inLane) {
			inLane = true;
			iog.UpdateEvent(true);
			if (layerIgnore.value != 0) {
				ignoredLayer = Mathf.RoundToInt(Mathf.Log(layerIgnore.value, 2));
				Physics2D.IgnoreLayerCollision(ignoredLayer, gameObject.layer, true);
			}
			foreach (CheckZoom cz in FindObjectsOfType<CheckZoom>()) {
				cz.haveEnter = true;
			}
		} else if (!trueFalse && inLane) {
			Leave();
			iog.UpdateEvent(false);
		}
	}

	// A ball drained inside a lane gives the wall's layer back.
	void OnDestroy () {
		Leave();
	}

	void Leave () {
		inLane = false;
		start = false;
		if (ignoredLayer >= 0) {
			Physics2D.IgnoreLayerCollision(ignoredLayer, gameObject.layer, false);
			ignoredLayer = -1;
		}
	}
}
