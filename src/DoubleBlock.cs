/*
 * A bullet that carries a FollowingBlock, detaching it on Init and starting its drop on Shoot.
 */
using UnityEngine;

public class DoubleBlock : BulletBlock
{
	public FollowingBlock afterBlock;


	public override void Init (CharacterObject owner_)
	{
		base.Init (owner_);
		afterBlock.Init (owner_);
		afterBlock.transform.SetParent (null);
	}

	protected override void DestroyAndWait (float timer)
	{
		// Passes afterBlock to the owner with a fixed 0.5 delay; timer is not used.
		owner.OnMyBlockDestroy (afterBlock, 0.5f);
		Destroy (gameObject);
	}

	public override void Shoot (Vector3 direction)
	{
		rgd.gravityScale = 1f;
		rgd.AddForce (direction * 100f + direction.normalized * 500);
		StartCoroutine (TimeOutRoutine ());
		afterBlock.Launch ();
	}
}
