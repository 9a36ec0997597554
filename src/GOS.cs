/*
 * Returns the object carrying the given tag that lies nearest to source, or null when no object
 * has the tag.
 */
using UnityEngine;

public static class GOS {

	public static GameObject GetClosestObject (GameObject source, string tag) {

		GameObject[] gos = GameObject.FindGameObjectsWithTag(tag);
		GameObject closest = null;

		foreach (GameObject g in gos) {
			if (closest == null) {
				closest = g;
			}
			// Because the test is <=, the later object wins on equal distances. If source carries
			// the tag itself, it is returned at distance 0.
			if (Vector3.Distance(source.transform.position, g.transform.position) <= Vector3.Distance(source.transform.position, closest.transform.position)) {
				closest = g;
			}
		}

		return closest;
	}
}
