/*
 * Finds the nearest object with a Rigidbody above a car part and gives a car's renderers one
 * shared cubemap.
 */
using UnityEngine;

public class MonoUtils {
	private static Cubemap sCubemap;

	public static GameObject fetchRigidbodyObjectFromParent(GameObject obj) {
		// The object itself is checked first; null if no ancestor has a Rigidbody.
		for (Transform t = obj.transform; t != null; t = t.parent) {
			if (t.gameObject.rigidbody != null) {
				return t.gameObject;
			}
		}
		return null;
	}

	// The reflection map is a blank placeholder: the renderer is not rebuilt.
	public static void SetRendererCubemap(GameObject car) {
		if (sCubemap == null) {
			sCubemap = new Cubemap(16, TextureFormat.RGB24, false);
		}
		foreach (Renderer renderer in car.GetComponentsInChildren<Renderer>()) {
			renderer.material.SetTexture("_Cube", sCubemap);
		}
	}
}
