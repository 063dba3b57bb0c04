/*
 * Sorts points by descending y, then by ascending x when the y values are about equal, so (0,5)
 * comes before (0,2), and (1,3) before (4,3).
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

class Vector2Comparer : IComparer<Vector2>
{
	public int Compare(Vector2 a,Vector2 b) {
		if (a.y > b.y && !Mathf.Approximately (a.y, b.y)) {
			return -1;
		}
		if (Mathf.Approximately (a.y, b.y)) {
			if (Mathf.Approximately (a.x, b.x)) {
				return 0;
			}
			if (a.x < b.x) {
				return -1;
			}
		}
		return 1;
	}
}
