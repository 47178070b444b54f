using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/**
 * 블록 기본 클래스
 * Init, Shoot 함수에서 각각의 블록에 맞는 초기화, 발사 방식 구현
 * GetDamage 수정으로 블록에 따른 대인 대미지를 조정할 수 있다.
 * OnTriggerEnter 수정으로 대인 히트 방식을 수정 가능하다 (guard 무시 등... ).
 * OnCollisionEnter 수정으로 대물 히트 방식을 수정 가능하다.
 * 
 * owner는 계산에 필요한 목적으로 참조한다.(블록이 다음 블록 생성하는 역할 수행).
 */
public class BulletBlock : MonoBehaviour
{
	protected CharacterObject owner;
	protected Rigidbody2D rgd;


	// 한 곳에서 너무 많이 부딪혀서 한 방에 튀겨나가는 것 방지
	protected const int bounceMax = 3;
	protected int bounceCounter = 0;
	/// <summary>
	/// Reset every FixedUpdate, so several contacts within one physics step count as a single
	/// bounce.
	/// </summary>
	protected bool collisionOccurThisFrame = false;


	void Awake ()
	{
		rgd = GetComponent<Rigidbody2D> ();
		// Gravity stays off until Shoot, so a spawned block hangs in place.
		rgd.gravityScale = 0f;
	}

	void FixedUpdate ()
	{
		collisionOccurThisFrame = false;
	}

	/**
	 * 생성되자마자 블록별로 차이가 있는 경우, Init에서 수정해준다.
	 */
	public virtual void Init (CharacterObject owner_)
	{
		// Must run before any hit or timeout, because DestroyAndWait calls owner.
		owner = owner_;
	}

	/**
	 * 블록별 대인 대미지 수정 함수.
	 */
	public virtual float GetDamage ()
	{
		return 1f;
	}

	/**
	 * 발사방식이 다른 블록의 경우, Shoot 함수 수정.
	 */
	public virtual void Shoot (Vector3 direction)
	{
		rgd.gravityScale = 1f;
		// Direction (0.3,0.4), which has length 0.5, gives (30,40) + (300,400) = (330,440).
		rgd.AddForce (direction * 100f + direction.normalized * 500);
		GetComponent<Animator> ().Play ("None");
		StartCoroutine (TimeOutRoutine ());
	}

	protected IEnumerator TimeOutRoutine ()
	{
		yield return new WaitForSeconds (5f);
		DestroyAndWait (0);
	}

	/**
	 * 블록 삭제
	 */
	protected virtual void DestroyAndWait (float timer)
	{
		// Passes null as the follow-up block, along with the delay before the owner continues.
		owner.OnMyBlockDestroy (null, timer);
		Destroy (gameObject);
	}

	/**
	 * 케릭터 히트 방식이 다른 경우 수정
	 */
	protected virtual void OnTriggerEnter2D (Collider2D c)
	{

	}

	/**
	 * 물체 or 캐릭터 히트 방식이 다른 경우 수정
	 */
	protected virtual void OnCollisionEnter2D (Collision2D c)
	{
		Hittable h = c.gameObject.GetComponent<Hittable> ();
		if (h != null) {
			if (h.GetHittableType () == HittableType.Character) {
				// 블록 뒤에서 치고 들어오면 vibration
				if (c.otherCollider.transform.position.y > -3f) {
					ShootingGameManager.instance.CharacterHitEffectCritical (transform.position);
					h.OnHitByBlock (GetDamage () * 1.5f);
					if (PlayerData.VibOn) {
						Handheld.Vibrate ();
					}
					SoundManager.instance.PlayPunch ();
				} else {
					ShootingGameManager.instance.CharacterHitEffect (transform.position);
					h.OnHitByBlock (GetDamage ());
					SoundManager.instance.Play_CharacterHit ();
				}
				DestroyAndWait (1f);
			} else {
				h.OnHitByBlock (GetDamage ());
				ShootingGameManager.instance.BlockHitEffect (c.contacts [0].point);
			}

		} else {
			// Any hit on something without a Hittable component ends the block.
			DestroyAndWait (1f);
		}
		// The block is destroyed on the third physics step in which it collides.
		if (!collisionOccurThisFrame) {
			bounceCounter++;
			if (bounceCounter >= BulletBlock.bounceMax) {
				DestroyAndWait (1.0f);
			}
		}
		collisionOccurThisFrame = true;
	}
}
