/// <summary>
/// Contract for anything a block can hit: takes damage, reports its kind and instance ID.
/// </summary>
public interface Hittable
{
	void OnHitByBlock(float damage);
	HittableType GetHittableType();
	int GetGameObjectInstanceID();
}
