using UnityEngine;

/**
 * 아이템 들어있는 블록
 * 아이템 타입별 sprite를 밖에서 세팅해준다(Init)
 * 블록 파괴될 때 해당 블록의 아이템 타입을 ShootingGameManager의 GetItem으로 넘긴다.
 */
public class ItemBlock : MonoBehaviour, Hittable
{
	public ItemType containingItemType;
	SpriteRenderer spriteRenderer;


	void Awake ()
	{
		// Fetched in Awake so that Init can be called right after Instantiate.
		spriteRenderer = GetComponent<SpriteRenderer> ();
	}

	public void Init (ItemType itemType_)
	{
		containingItemType = itemType_;
		// itemBlockSprites is indexed by the ItemType value, so it needs one sprite per type, in
		// enum order.
		spriteRenderer.sprite = StageDesigner.instance.itemBlockSprites [(int)containingItemType];
	}

	public void OnHitByBlock (float damage)
	{
		// Damage is ignored. Any hit grants the item and removes the block.
		ShootingGameManager.instance.GetItem (containingItemType);
		ShootingGameManager.instance.BlockDestroyEffect (transform.position);
		SoundManager.instance.Play_GetItem ();
		Destroy (gameObject);
	}

	public HittableType GetHittableType ()
	{
		return HittableType.ItemBlock;
	}

	public int GetGameObjectInstanceID ()
	{
		return gameObject.GetInstanceID ();
	}
}
