/*
 * Explodes for twice the owner's power on any collision, then removes itself.
 */
using UnityEngine;

public class BoomBlock : BulletBlock
{
	public BoomExplosion explosion;


	protected override void OnCollisionEnter2D (Collision2D c)
	{
		explosion.Boom (owner.GetCharacterPower () * 2f);
		DestroyAndWait (1.0f);
	}
}
