/*
 * One skin row in the shop; AlreadyPurchase switches it into the owned state.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkinElement : MonoBehaviour
{
	public Image icon;
	
	public GameObject go_Gold;
	
	public Text txt_Name;
	public Text txt_Effect;
	public Text txt_Gold;

	public Button button;

	public void AlreadyPurchase()
	{
		this.button.interactable = false;
		// The label moves to the anchor centre and the gold object hides, since no price is shown;
		// languages other than Korean and Japanese get Owned.
		this.txt_Gold.rectTransform.anchoredPosition = Vector2.zero;
		if(PlayerData.Language == LanguageType.Korean)
			this.txt_Gold.text = "보유중";
		else if(PlayerData.Language == LanguageType.Japanese)
			this.txt_Gold.text = "保有中";
		else
			this.txt_Gold.text = "Owned";
		this.go_Gold.SetActive(false);
		this.icon.color = Color.white;
	}

	public void SetEffectMessage(string msg)
	{
		txt_Effect.text = msg;
	}
}
