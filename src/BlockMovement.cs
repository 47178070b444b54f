/*
 * Moves the object along a path of points, either looping or going back and forth. Start places it
 * at vertices[startIndex], rotates the array so that point is index 0, and with two or more points
 * starts the coroutine that movementType selects; each segment is lerped over 1/timeScale seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/**
 * Block GameObject에 이 스크립트를 추가하면 vertices에 저장된 GameObject 위치를 참조하여 움직인다.
 */
public class BlockMovement : MonoBehaviour
{
	public MovementType movementType;
	public Vector3[] vertices;
	public int startIndex;
	public float timeScale = 0.5f;


	void Start ()
	{
		transform.position = vertices [startIndex];
		// Each Shift rotates the array left by one, so startIndex 2 turns [A,B,C,D] into
		// [C,D,A,B].
		for (int i = 0; i < startIndex; ++i) {
			Shift ();
		}
		if (vertices.Length > 1) {
			if (movementType == MovementType.Loop) {
				StartCoroutine (MovementRoutine_Loop ());
			} else if (movementType == MovementType.PingPong) {
				StartCoroutine (MovementRoutine_PingPong ());
			}
		}
	}

	IEnumerator MovementRoutine_Loop ()
	{
		float timer = 0f;
		// ++i % Length wraps the index, so 3 points run 0,1,2,0 and so on.
		for (int i = 0;; i = ++i % vertices.Length) {
			Vector3 nextPos = vertices [(i + 1) % vertices.Length];
			while (true) {
				timer += Time.deltaTime * timeScale;
				if (timer > 1) {
					// Subtracting the step as well sets timer to its previous-frame value minus 1,
					// which is zero or below, and the next segment adds to it again in the same
					// frame.
					timer -= 1 + Time.deltaTime * timeScale;
					break;
				}
				transform.position = Vector3.Lerp (vertices [i], nextPos, timer);
				yield return null;
			}
		}
	}

	IEnumerator MovementRoutine_PingPong ()
	{
		float timer = 0f;
		// 갑 4칸 기준, 역방향은 3 ~ 0 까지 배회
		while (true) {
			Vector3 nextPos;
			for (int i = 0; i < vertices.Length - 1; ++i) {
				nextPos = vertices [(i + 1) % vertices.Length];
				while (true) {
					timer += Time.deltaTime * timeScale;
					if (timer > 1) {
						timer -= 1 + Time.deltaTime * timeScale;
						break;
					}
					transform.position = Vector3.Lerp (vertices [i], nextPos, timer);
					yield return null;
				}
			}
			// With 4 vertices, the forward pass lerps 0→1→2→3. This pass then lerps 3→2, 2→1 and 1→0.
			for (int i = vertices.Length - 1; i > 0; --i) {
				nextPos = vertices [(i - 1 + vertices.Length) % vertices.Length];
				while (true) {
					timer += Time.deltaTime * timeScale;
					if (timer > 1) {
						timer -= 1 + Time.deltaTime * timeScale;
						break;
					}
					transform.position = Vector3.Lerp (vertices [i], nextPos, timer);
					yield return null;
				}
			}
		}
	}

	void Shift ()
	{
		Vector3 temp = vertices [0];
		for (int i = 0; i < vertices.Length - 1; ++i) {
			vertices [i] = vertices [i + 1];
		}
		vertices [vertices.Length - 1] = temp;
	}
}
