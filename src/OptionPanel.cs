/*
 * Settings panel that flips the saved BGM, SFX and vibration flags in PlayerData and redraws each
 * matching label and tint. On Show it redraws all three and the language name from the saved
 * values.
 */
using UnityEngine;
using UnityEngine.UI;

public class OptionPanel : HidablePanel 
{
	public Image img_Bgm;
	public Image img_Sfx;
	public Image img_Vib;

	public Text txt_BgmOnOff;
	public Text txt_SfxOnOff;
	public Text txt_VibOnOff;
	public Text txt_Language;

	public override void Show ()
	{
		base.Show ();
		RefreshBgm();
		RefreshSfx();
		RefreshVibrate();
		
		if (PlayerData.Language == LanguageType.English) {
			txt_Language.text = "English";
		} else if (PlayerData.Language == LanguageType.Japanese) {
			txt_Language.text = "日本語";
		} else {
			txt_Language.text = "한국어";
		}
	}

	public void OnClickBgm()
	{
		PlayerData.BgmOn = !PlayerData.BgmOn;
		RefreshBgm();
	}
	
	private void RefreshBgm()
	{
		if (PlayerData.BgmOn) {
			txt_BgmOnOff.text = "ON";
			// On uses a yellow tint and off uses black; both have alpha 0.6.
			img_Bgm.color = new Color(1f, 0.8f, 0f, 0.6f);
		} else {
			txt_BgmOnOff.text = "OFF";
			img_Bgm.color = new Color(0f, 0f, 0f, 0.6f);
		}
	}

	public void OnClickSfx()
	{
		PlayerData.SfxOn = !PlayerData.SfxOn;
		RefreshSfx();
	}
	
	private void RefreshSfx()
	{
		if (PlayerData.SfxOn) {
			txt_SfxOnOff.text = "ON";
			img_Sfx.color = new Color(1f, 0.8f, 0f, 0.6f);
		} else {
			txt_SfxOnOff.text = "OFF";
			img_Sfx.color = new Color(0f, 0f, 0f, 0.6f);
		}
	}

	public void OnClickVibrate()
	{
		PlayerData.VibOn = !PlayerData.VibOn;
		RefreshVibrate();
	}
	
	private void RefreshVibrate()
	{
		if (PlayerData.VibOn) {
			txt_VibOnOff.text = "ON";
			img_Vib.color = new Color(1f, 0.8f, 0f, 0.6f);
		} else {
			txt_VibOnOff.text = "OFF";
			img_Vib.color = new Color(0f, 0f, 0f, 0.6f);
		}
	}

	/// <summary>
	/// Cycles English, Korean, Japanese and back to English; any other value also resets to
	/// English. Only this label updates here, while panels such as ExitPanel read the language
	/// again on their own Show.
	/// </summary>
	public void OnClickLanguage()
	{
		if (PlayerData.Language == LanguageType.English) {
			PlayerData.Language = LanguageType.Korean;
			txt_Language.text = "한국어";
		} else if (PlayerData.Language == LanguageType.Korean) {
			PlayerData.Language = LanguageType.Japanese;
			txt_Language.text = "日本語";
		} else {
			PlayerData.Language = LanguageType.English;
			txt_Language.text = "English";
		}
	}
}
