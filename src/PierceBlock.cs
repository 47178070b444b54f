/*
 * Works through triggers. A character takes half the owner's power and ends the bullet, other
 * hittables except unbreakable ones take that damage as it passes, and a collider that is not
 * hittable ends it.
 */
using UnityEngine;

public class PierceBlock : BulletBlock
{
	protected override void OnTriggerEnter2D (Collider2D c)
	{
		Hittable h = c.gameObject.GetComponent<Hittable> ();
		if (h != null) {
			if (h.GetHittableType () == HittableType.Character) {
				h.OnHitByBlock (owner.GetCharacterPower () * 0.5f);
				SoundManager.instance.Play_CharacterHit ();
				ShootingGameManager.instance.CharacterHitEffect (transform.position);
				DestroyAndWait (1f);
			} else if (h.GetHittableType () != HittableType.UnbreakableBlock) {
				ShootingGameManager.instance.BlockHitEffect (c.transform.position);
				h.OnHitByBlock (owner.GetCharacterPower () * 0.5f);
			}
		} else {
			DestroyAndWait (1f);
		}
	}
}
