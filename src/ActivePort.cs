using UnityEngine;

/// <summary>
/// Lamp of a port: Diepoint ticks it when a reserve ball is served, and PortBlueGreen keeps its
/// port open while it is ticked.
/// </summary>
public class ActivePort : MonoBehaviour {
	public bool ticked = false;
}
