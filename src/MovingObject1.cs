/*
 * Moves its object from its start to pointB over 3 seconds, then jumps back and repeats; each loop
 * pass runs that same move twice.
 */
using UnityEngine;
using System.Collections;

public class MovingObject1 : MonoBehaviour {
	
	public Vector3 pointB;

	/// <summary>
	/// Start runs as a coroutine, and each yield of StartCoroutine waits until that move has
	/// finished.
	/// </summary>
	IEnumerator Start() {
		Vector3 pointA = transform.position;
		while (true) {
			yield return StartCoroutine(MoveObject(transform, pointA, pointB, 3.0f));
			yield return StartCoroutine(MoveObject(transform, pointA, pointB, 3.0f));
		}
	}

	IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time) {
		float i = 0.0f;
		float rate = 1.0f/time;
		while (i < 1.0f) {
			i += Time.deltaTime * rate;
			thisTransform.position = Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
	}
}
