/*
 * A block destroyed by any hit whatever its damage, after playing a sound and a destroy effect at
 * its position.
 */
using UnityEngine;

public class BreakableBlock : MonoBehaviour, Hittable
{
	public virtual void OnHitByBlock (float damage)
	{
		SoundManager.instance.Play_DestroyBlock ();
		ShootingGameManager.instance.BlockDestroyEffect (transform.position);
		Destroy (gameObject);
	}

	public virtual HittableType GetHittableType ()
	{
		return HittableType.BreakableBlock;
	}

	public int GetGameObjectInstanceID ()
	{
		return gameObject.GetInstanceID ();
	}
}
