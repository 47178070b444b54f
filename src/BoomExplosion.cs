using System.Collections.Generic;
using UnityEngine;

/**
 *  Boom Block에 추가한다.
 */
public class BoomExplosion : MonoBehaviour
{
	// 블록별로 Trigger 되어있는 것 저장
	List<Hittable> targetList = new List<Hittable> ();


	void OnTriggerEnter2D (Collider2D c)
	{
		Hittable h = c.GetComponent<Hittable> ();
		if (h != null) {
			// An object with several colliders is added once per collider. Each exit removes only
			// one matching entry.
			targetList.Add (h);
		}
	}

	void OnTriggerExit2D (Collider2D c)
	{
		int id = c.gameObject.GetInstanceID ();
		for (int i = 0; i < targetList.Count; ++i) {
			// 여러개의 boom 블럭 있을 수 있으니 instanceID로 구분하여 trigger범위 밖으로 나가면 list에서 제거
			if (targetList [i].GetGameObjectInstanceID () == id) {
				targetList.RemoveAt (i);
				break;
			}
		}
	}

	/**
	 * Hittable Object의 OnHit 함수를 리스트 돌면서 호출한다.
	 */
	public void Boom (float damage)
	{
		SoundManager.instance.Play_Boom ();
		// Iterates backwards so that removing entries during the loop keeps the remaining indices
		// valid.
		for (int i = targetList.Count - 1; i >= 0; --i) {
			targetList [i].OnHitByBlock (damage);
		}
		GetComponent<Animator> ().Play ("Boom");
		// Unparented so that destroying the block does not destroy this object before the
		// animation finishes.
		transform.SetParent (null);
		CameraAction.instance.BoomAction ();
		Destroy (gameObject, 2.0f);
	}
}
