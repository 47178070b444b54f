using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 아이템 UI입니다.
/// </summary>
public class ItemUI : MonoBehaviour
{
	//인덱스는 메니저에 보관되어있습니다.
	int index;

	/// <summary>
	/// The click handler uses its parameter, which shadows this field, rather than the field.
	/// </summary>
	public int itemType;

	/// <summary>
	/// 인덱스를 설정합니다.
	/// </summary>
	/// <param name="i"></param>
	public void SetIndex(int i)
	{
		index = i;
	}

	/// <summary>
	/// UI가 클릭될 경우입니다.
	/// </summary>
	/// <param name="itemType"></param>
	public void OnClickUI(int itemType)
	{
		// Passes the index set by SetIndex alongside the clicked item type.
		ShootingGameManager.instance.OnClickUI(itemType, index);
	}
}
