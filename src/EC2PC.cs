/*
 * Replaces every EdgeCollider2D on this object and its children with a PolygonCollider2D built
 * from the same points as a single path, copying the shared material and trigger flag before
 * destroying the edge collider.
 */
using UnityEngine;

public class EC2PC : MonoBehaviour
{

	// Use this for initialization
	void Start ()
    {
        EdgeCollider2D[] col2D = gameObject.GetComponentsInChildren<EdgeCollider2D>();
        foreach (EdgeCollider2D C in col2D)
        {
            Vector2[] vc = C.points;
            PolygonCollider2D pc = C.gameObject.AddComponent<PolygonCollider2D>();
            pc.points = vc;
            pc.pathCount = 1;
            pc.SetPath(0, vc);
            if (C.sharedMaterial != null)
            {
                pc.sharedMaterial = C.sharedMaterial;
            }
            pc.isTrigger = C.isTrigger;
            Destroy(C);
        }
	}
}
