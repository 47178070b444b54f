/*
 * Skin shop list that fills each row from the language tables and prices, and buys a skin when
 * gold suffices.
 */
using UnityEngine;

public class SkinPanel : HidablePanel
{
	public SkinElement[] elements;

	public void Init()
	{
		// Starts at 1 because skin 0 is always owned.
		for(int i=1; i<elements.Length; i++)
			SetElement(i);
	}

	public void PurchaseSkin(int index)
	{
		// With too little gold nothing happens; the Gold setter saves and refreshes the menu.
		if(PlayerData.Gold >= Config.skinPrice[index])
		{
			PlayerData.Gold -= Config.skinPrice[index];
			PlayerData.GetSkin(index);
			SetElement(index);
		}
	}

	public void SetElement(int i)
	{
		if(elements[i] == null)
			return;

		elements[i].txt_Name.text = LanguageManager.characterName[i, (int)PlayerData.Language];
		elements[i].SetEffectMessage(LanguageManager.effectText[i, (int)PlayerData.Language]);
		if(PlayerData.HasSkin(i))
			elements[i].AlreadyPurchase();
		else
			elements[i].txt_Gold.text = Config.skinPrice[i].ToString();
	}
}
