/*
 * Launch slides the block one unit down from where it stood, easing in. Shoot pushes it like a
 * plain bullet but plays no animation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/**
 * Double 블록에 Attach하여 쏘는 블록.
 */
public class FollowingBlock : BulletBlock
{
	public void Launch ()
	{
		StartCoroutine (LaunchRoutine ());
	}

	IEnumerator LaunchRoutine ()
	{
		float timer = 0f;
		float shiftAmount = 0f;
		Vector3 originPos = transform.position;
		while (true) {
			timer += Time.deltaTime;
			// 2t² reaches 1 at t ≈ 0.71 s, and there the position is set to exactly one unit down.
			shiftAmount = timer * timer * 2.0f;
			if (shiftAmount > 1f) {
				transform.position = originPos - new Vector3 (0, 1.0f, 0);
				yield break;
			}
			transform.position = originPos - new Vector3 (0, shiftAmount, 0);
			yield return null;
		}
	}

	public override void Shoot (Vector3 direction)
	{
		rgd.gravityScale = 1f;
		rgd.AddForce (direction * 100f + direction.normalized * 500);
		StartCoroutine (TimeOutRoutine ());
	}
}
