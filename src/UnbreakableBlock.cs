/*
 * A hittable that ignores damage and only plays a bounce sound, reporting itself as
 * UnbreakableBlock.
 */
using UnityEngine;

public class UnbreakableBlock : MonoBehaviour, Hittable
{
	public void OnHitByBlock (float damage)
	{
		SoundManager.instance.Play_Bounce ();
	}

	public HittableType GetHittableType ()
	{
		return HittableType.UnbreakableBlock;
	}

	public int GetGameObjectInstanceID ()
	{
		return gameObject.GetInstanceID ();
	}


}
