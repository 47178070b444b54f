using UnityEngine;

/**
 * 쏘는 모양은 일반 블록과 똑같지만 2.5배의 damage 보유.
 */
public class PowerBlock : BulletBlock
{
	public override float GetDamage ()
	{
		// 2.5 per normal hit, and 3.75 on a critical hit after the 1.5x multiplier.
		return base.GetDamage () * 2.5f;
	}
}
