/*
 * Static store for the player's gold, owned skins, stage clears and settings, backed by
 * PlayerPrefs. LoadData fills the static fields and must run before any getter is trusted;
 * SoundManager.Awake calls it. Each setter writes PlayerPrefs and then the field, and some also
 * notify the menu or the sound manager so the screen and audio follow the new value.
 */
using UnityEngine;

public class PlayerData : MonoBehaviour
{
	private static int gold = 0;
	public static int Gold
	{
		get
		{
			return gold;
		}
		set
		{
			// Saving before assigning keeps disk and memory in step; the menu gold display
			// refreshes only when a menu instance exists.
			PlayerPrefs.SetInt("gold", value);
			PlayerPrefs.Save();
			gold = value;
			if(MainMenuSystem.instance != null)
				MainMenuSystem.instance.RefreshGold();
		}
	}

	private static bool[] hasSkin = new bool[(int)CharacterType.Count];
	public static void LoadData()
	{
		gold = PlayerPrefs.GetInt("gold", 0);
		// Skin 0 is always owned; the others load from keys skin1 to skin18, where a stored 1
		// means owned.
		hasSkin[0] = true;
		for(int i=1; i<hasSkin.Length; i++)
			hasSkin[i] = (PlayerPrefs.GetInt("skin"+i, 0) == 1);

		// Stage keys run clr0 to clr3, one per StageType.
		for(int i=0; i<(int)StageType.Count; i++)
			clearStage[i] = (PlayerPrefs.GetInt("clr"+i, 0) == 1);
		clearCrazyCount = PlayerPrefs.GetInt("clrczy", 0);
		LoadSettingRegion ();
	}
	
	public static bool HasSkin(int charIndex)
	{
		// charIndex must be 0 to 18, or the array lookup throws.
		return hasSkin[charIndex];
	}

	public static void GetSkin(int charIndex)
	{
		PlayerPrefs.SetInt("skin" + charIndex, 1);
		PlayerPrefs.Save();
		hasSkin[charIndex] = true;
	}


	private static bool bgmOn = true;
	private static bool sfxOn = true;
	private static bool vibOn = true;
	private static LanguageType language = LanguageType.English;


	private static void LoadSettingRegion(){
		// Missing keys default to English with music, effects and vibration all on.
		language = (LanguageType)PlayerPrefs.GetInt("lang", (int)LanguageType.English);
		bgmOn = (PlayerPrefs.GetInt("op_bgm", 1) == 1);
		sfxOn = (PlayerPrefs.GetInt("op_sfx", 1) == 1);
		vibOn = (PlayerPrefs.GetInt("op_vib", 1) == 1);
	}

	public static bool BgmOn{
		get{
			return bgmOn;
		}
		set{
			PlayerPrefs.SetInt("op_bgm", value ? 1 : 0);
			PlayerPrefs.Save();
			bgmOn = value;
			SoundManager.instance.OnChangeBgmOption();
		}
	}
	
	public static bool SfxOn{
		get{
			return sfxOn;
		}
		set{
			PlayerPrefs.SetInt("op_sfx", value ? 1 : 0);
			PlayerPrefs.Save();
			sfxOn = value;
			SoundManager.instance.OnChangeSfxOption();
		}
	}
	
	public static bool VibOn{
		get{
			return vibOn;
		}
		set{
			PlayerPrefs.SetInt("op_vib", value ? 1 : 0);
			PlayerPrefs.Save();
			vibOn = value;
		}
	}

	public static LanguageType Language{
		get{
			return language;
		}
		set
		{
			PlayerPrefs.SetInt("lang", (int)value);
			PlayerPrefs.Save();
			language = value;
		}
	}

	//Stage Play Data

	private static bool[] clearStage = new bool[(int)StageType.Count];
	public static bool IsClearStage(StageType sType)
	{
		return clearStage[(int)sType];
	}
	
	private static int clearCrazyCount = 0;
	public static int ClearCrazyCount
	{
		get
		{
			return clearCrazyCount;
		}
		set
		{
			clearCrazyCount = value;
			PlayerPrefs.SetInt("clrczy", clearCrazyCount);
		}
	}

	public static void SetClear(StageType sType)
	{
		int idx = (int)sType;
		clearStage[idx] = true;
		PlayerPrefs.SetInt("clr"+idx, 1);
		PlayerPrefs.Save();
	}
}
