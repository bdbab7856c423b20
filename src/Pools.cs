/*
 * Keeps deactivated instances per prefab. obtain pops and reactivates one, or instantiates a new
 * copy when none is left. free deactivates an instance and pushes it. The prefab is the key, so
 * free must receive the same prefab that obtain used.
 */
using UnityEngine;
using System.Collections.Generic;

public class Pools {
	private static Dictionary<GameObject, Stack<GameObject>> sFree = new Dictionary<GameObject, Stack<GameObject>>();

	public static GameObject obtain(GameObject prefab) {
		Stack<GameObject> free;
		if (sFree.TryGetValue(prefab, out free)) {
			while (free.Count > 0) {
				GameObject obj = free.Pop();
				// Pooled objects destroyed in the meantime, for example by a scene unload, test
				// false through Unity's object bool and are discarded.
				if (obj) {
					obj.SetActiveRecursively(true);
					return obj;
				}
			}
		}
		return (GameObject)Object.Instantiate(prefab);
	}

	public static void free(GameObject prefab, GameObject obj) {
		obj.SetActiveRecursively(false);
		Stack<GameObject> free;
		if (!sFree.TryGetValue(prefab, out free)) {
			free = new Stack<GameObject>();
			sFree[prefab] = free;
		}
		free.Push(obj);
	}
}
