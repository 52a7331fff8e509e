/*
 * Moves its object from its start to pointB over 2 seconds, snapping back to the start and
 * repeating forever.
 */
using UnityEngine;
using System.Collections;

public class MovingPacked : MonoBehaviour {
	
	public Vector3 pointB;
	public Vector3 pointC;

	IEnumerator Start() {
		Vector3 pointA = transform.position;
		while (true) {
			yield return StartCoroutine(MoveObject(transform, pointA, pointB, 2.0f));
		}
	}

	IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time) {
		float i = 0.0f;
		float rate = 1.0f/time;
		// yield return null waits one frame between steps; Lerp clamps i at 1, so an overshoot on
		// the last frame still ends exactly at endPos.
		while (i < 1.0f) {
			i += Time.deltaTime * rate;
			thisTransform.position = Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
	}
}
