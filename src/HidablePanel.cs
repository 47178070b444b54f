using UnityEngine;

/**
 * 화면 밖에 배치된 패널 뒤에 이 스크립트를 넣으면<br/>
 * 처음 배치된 위치(originPos)로 숨기고, Show 시 (0, 0) 위치로 보여준다.
 */
public class HidablePanel : MonoBehaviour
{
	Vector3 originPos;
	// UI라서 rectTransform 사용. transform으로 하면 좌표 오류발생.
	RectTransform rect;
	/// <summary>
	/// Serialized so the starting state can be set in the inspector. Awake never moves the panel to
	/// match it.
	/// </summary>
	[SerializeField]
	bool isShowing = false;


	void Awake ()
	{
		rect = GetComponent<RectTransform> ();
		// The position set in the editor becomes the hidden position. Show always moves the panel
		// to anchoredPosition zero.
		originPos = rect.anchoredPosition;
	}
	public virtual void Hide ()
	{
		rect.anchoredPosition = originPos;
		isShowing = false;
	}
	public virtual void Show ()
	{
		rect.anchoredPosition = Vector3.zero;
		isShowing = true;
	}
	public bool IsShowing ()
	{
		return isShowing;
	}
}
