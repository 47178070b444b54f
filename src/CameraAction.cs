/*
 * Moves the camera for hit and explosion effects through a static instance, returning to the
 * position and orthographic size recorded in Awake. Action zooms in on a target, shakes it under
 * slowed time, then eases back, and it stops any earlier Action; the shake routines are started
 * without being stopped by Action.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class CameraAction : MonoBehaviour
{
	Vector3 originPos;
	float orthoSize;
	Coroutine cameraRoutine;
	public static CameraAction instance;


	private CameraAction ()
	{
	}

	void Awake ()
	{
		instance = this;
		originPos = transform.position;
		orthoSize = Camera.main.orthographicSize;
	}

	public void Action (Vector3 targetPos)
	{
		if (cameraRoutine != null) {
			StopCoroutine (cameraRoutine);
		}
		cameraRoutine = StartCoroutine (CameraActionRoutine (targetPos));
	}

	IEnumerator CameraActionRoutine (Vector3 targetPos)
	{
		// 배경 다 타겟 위치로 이동.
		targetPos.z = -10f;
		float timer = 0f;
		// 캐릭터 터지기 전 잠시 멈추는 타이밍
		yield return new WaitForSeconds (0.2f);
		while (true) {
			timer += Time.deltaTime;
			// Each frame moves 30% of the remaining gap toward the target and size 3, which is not
			// a fixed speed, for about 0.3 s.
			transform.position = Vector3.Lerp (transform.position, targetPos, 0.3f);
			Camera.main.orthographicSize = Mathf.Lerp (Camera.main.orthographicSize, 3.0f, 0.3f);
			if (timer > 0.3f) {
				break;
			}
			yield return null;
		}
		// 이후 떨기
		GlobalTimer.SetTimeScale (0.2f);
		timer = 0f;
		while (true) {
			timer += Time.deltaTime;
			yield return null;
			// Offsets go only up and right. The timer counts scaled time, so at scale 0.2 this
			// lasts about 0.5 s of real time.
			transform.position = targetPos + new Vector3 (Random.Range (0f, 0.1f), Random.Range (0f, 0.1f), 0f);
			if (timer > 0.1f) {
				break;
			}
		}
		GlobalTimer.SetTimeScale (1f);
		timer = 0f;
		while (true) {
			timer += Time.deltaTime;
			transform.position = Vector3.Lerp (transform.position, originPos, 0.1f);
			Camera.main.orthographicSize = Mathf.Lerp (Camera.main.orthographicSize, orthoSize, 0.1f);
			if (timer > 0.5f) {
				// Snapping at the end removes the gap that the 10% easing leaves.
				transform.position = originPos;
				Camera.main.orthographicSize = orthoSize;
				break;
			}
			yield return null;
		}
	}

	/**
	 * 폭발 카메라 진동
	 */
	public void BoomAction ()
	{
		StartCoroutine (BoomActionRoutine ());
	}

	IEnumerator BoomActionRoutine ()
	{
		// The amplitude shrinks from 0.5 by 0.05 every 0.03 s, which gives about ten shakes.
		for (float i = 0.5f; i > 0; i -= 0.05f) {
			transform.position = originPos + new Vector3 (Random.Range (-i, i), Random.Range (-i, i), 0f);
			yield return new WaitForSeconds (0.03f);
		}
		transform.position = originPos;
	}

	public void CriticalAction ()
	{
		StartCoroutine (CriticalActionRoutine ());
	}

	IEnumerator CriticalActionRoutine ()
	{
		for (float i = 0.5f; i > 0; i -= 0.05f) {
			transform.position = originPos + new Vector3 (Random.Range (-i, i), Random.Range (-i, i), 0f);
			yield return new WaitForSeconds (0.03f);
		}
		transform.position = originPos;
	}
}
