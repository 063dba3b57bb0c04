using UnityEngine;

public static class RendererExtensions {
	/// <summary>
	/// True when the renderer's bounds overlap the view of the orthographic camera.
	/// </summary>
	public static bool IsVisibleFrom(this Renderer renderer, Camera camera) {
		Vector3 c = camera.transform.position;
		float h = camera.orthographicSize, w = h * camera.aspect;
		Bounds b = renderer.bounds;
		return b.max.x >= c.x - w && b.min.x <= c.x + w && b.max.y >= c.y - h && b.min.y <= c.y + h;
	}
}
