/*
 * Scene-persistent audio singleton that plays one background track and short effects through a
 * rotating set of sources. Its Awake also loads saved player data, initializes ads and loads
 * timers, and its quit hook saves the timers. Playback respects PlayerData's music and effect
 * switches, and PlayerData's setters call OnChangeBgmOption and OnChangeSfxOption when those
 * switches change.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
	public static SoundManager instance;
	private SoundManager() { }
	
	//BGM
	public AudioClip bgm_Main;
	public AudioClip bgm_Desert;
	public AudioClip bgm_Jungle;
	public AudioClip bgm_Winter;
	public AudioClip bgm_Forest;
	
	//Voice
	public AudioClip voice_Attack_FemaleA;
	public AudioClip voice_Attack_FemaleB;
	public AudioClip voice_Attack_FemaleC;
	public AudioClip voice_Attack_MaleA;
	public AudioClip voice_Attack_MaleB;
	public AudioClip voice_Attack_MaleC;
	public AudioClip voice_Ouch_FemaleA;
	public AudioClip voice_Ouch_FemaleB;
	public AudioClip voice_Ouch_FemaleC;
	public AudioClip voice_Ouch_MaleA;
	public AudioClip voice_Ouch_MaleB;
	public AudioClip voice_Ouch_MaleC;
	
	//Clip
	public AudioClip clip_ReadyFight;
	public AudioClip clip_Hit;
	public AudioClip clip_CharHit;
	public AudioClip clip_DestroyBlock;
	public AudioClip clip_UseItem;
	public AudioClip clip_GetItem;
	public AudioClip clip_Healing;
	public AudioClip clip_Bounce;
	public AudioClip clip_Boom;

	public AudioSource bgmPlayer;
	
	public AudioSource[] fxPlayers;
	/// <summary>
	/// Next effect source PlayFx will use; it wraps back to 0 so it stays within fxPlayers.
	/// </summary>
	private int fxPlayerIndex = 0;

	private void Awake()
	{
		// A second copy destroys itself before touching any data, so the loads below run only for
		// the first instance.
		if(instance != null)
		{
			Destroy(gameObject);
			return;
		}

		// Player data loads before instance is set, so nothing in these calls may rely on
		// SoundManager.instance.
		PlayerData.LoadData();
		AdSystem.Init();
		GlobalTimer.LoadAll();

		instance = this;
		DontDestroyOnLoad(gameObject);
	}

	void OnApplicationQuit()
	{
		GlobalTimer.SaveAll();
	}

	public void Play_BgmMain()
	{
		PlayBgm(bgm_Main);
	}
	public void Play_BgmTheme(BackGroundTheme theme)
	{
		// Count or any other value plays nothing and leaves the current track running.
		switch(theme)
		{
		case BackGroundTheme.Desert:
			PlayBgm(bgm_Desert);
			break;
		case BackGroundTheme.Jungle:
			PlayBgm(bgm_Jungle);
			break;
		case BackGroundTheme.Winter:
			PlayBgm(bgm_Winter);
			break;
		case BackGroundTheme.Forest:
			PlayBgm(bgm_Forest);
			break;
		}
	}
	
	//Voice API
	public void PlayAttack(CharacterType cType)
	{
		// All nineteen character types map to one of six voice clips; Count matches no case and
		// stays silent. PlayOuch uses the same grouping.
		switch(cType)
		{
			
		case CharacterType.TaekwonGirl:
		case CharacterType.FarewellWoman:
		case CharacterType.TaekwonGirlYellow:
			PlayFx(voice_Attack_FemaleA);
			break;
			
		case CharacterType.TennisGirl:
		case CharacterType.KungfuGirl:
		case CharacterType.GolfGirl:
		case CharacterType.KungfuGirlGreen:
			PlayFx(voice_Attack_FemaleB);
			break;
			
		case CharacterType.MuayThaiGirl:
		case CharacterType.OL:
			PlayFx(voice_Attack_FemaleC);
			break;
			
		case CharacterType.TaekwonBoy:
		case CharacterType.SoccerPlayer:
		case CharacterType.FarewellMan:
		case CharacterType.BaseballPlayer:
		case CharacterType.TaekwonBoyRed:
			PlayFx(voice_Attack_MaleA);
			break;
			
		case CharacterType.Boxer:
		case CharacterType.AngrySalaryman:
		case CharacterType.Judge:
		case CharacterType.AngrySalarymanBlack:
			PlayFx(voice_Attack_MaleB);
			break;
			
		case CharacterType.KarateMaster:
			PlayFx(voice_Attack_MaleC);
			break;
		}
	}

	public void PlayOuch(CharacterType cType)
	{
		switch(cType)
		{
			
		case CharacterType.TaekwonGirl:
		case CharacterType.FarewellWoman:
		case CharacterType.TaekwonGirlYellow:
			PlayFx(voice_Ouch_FemaleA);
			break;
			
		case CharacterType.TennisGirl:
		case CharacterType.KungfuGirl:
		case CharacterType.GolfGirl:
		case CharacterType.KungfuGirlGreen:
			PlayFx(voice_Ouch_FemaleB);
			break;
			
		case CharacterType.MuayThaiGirl:
		case CharacterType.OL:
			PlayFx(voice_Ouch_FemaleC);
			break;
			
		case CharacterType.TaekwonBoy:
		case CharacterType.SoccerPlayer:
		case CharacterType.FarewellMan:
		case CharacterType.BaseballPlayer:
		case CharacterType.TaekwonBoyRed:
			PlayFx(voice_Ouch_MaleA);
			break;
			
		case CharacterType.Boxer:
		case CharacterType.AngrySalaryman:
		case CharacterType.Judge:
		case CharacterType.AngrySalarymanBlack:
			PlayFx(voice_Ouch_MaleB);
			break;
			
		case CharacterType.KarateMaster:
			PlayFx(voice_Ouch_MaleC);
			break;
		}
	}

	public void PlayPunch()
	{
		PlayFx(clip_Hit);
	}

	public void Play_CharacterHit()
	{
		PlayFx(clip_CharHit);
	}

	public void Play_DestroyBlock()
	{
		PlayFx(clip_DestroyBlock);
	}

	public void Play_UseItem()
	{
		PlayFx(clip_UseItem);
	}

	public void Play_GetItem()
	{
		PlayFx(clip_GetItem);
	}

	public void Play_Healing()
	{
		PlayFx(clip_Healing);
	}

	public void Play_Bounce()
	{
		PlayFx(clip_Bounce);
	}

	public void Play_Boom()
	{
		PlayFx(clip_Boom);
	}

	public void Play_ReadyFight()
	{
		PlayFx(clip_ReadyFight);
	}

	public void PlayBgm(AudioClip clip_)
	{
		// The clip is stored even when music is off, so OnChangeBgmOption can start it later.
		if(bgmPlayer.isPlaying)
			bgmPlayer.Stop();
		bgmPlayer.clip = clip_;
		if(PlayerData.BgmOn)
			bgmPlayer.Play();
	}

	public void PlayFx(AudioClip clip_)
	{
		// When effects are off the source index does not advance.
		if(!PlayerData.SfxOn)
			return;

		fxPlayers[fxPlayerIndex].clip = clip_;
		fxPlayers[fxPlayerIndex].Play();
		// Round robin: with three sources, calls use 0, 1, 2, 0, so the fourth sound replaces the
		// first if it is still playing.
		fxPlayerIndex++;
		if(fxPlayerIndex >= fxPlayers.Length)
			fxPlayerIndex = 0;
	}

	public void OnChangeBgmOption()
	{
		// Play starts the stored clip from the beginning; turning music off just stops it.
		if(PlayerData.BgmOn)
			bgmPlayer.Play();
		else
			bgmPlayer.Stop();
	}

	public void OnChangeSfxOption()
	{
		// Turning effects off silences active sources; turning them on waits for the next PlayFx.
		if(!PlayerData.SfxOn)
		{
			for(int i=0; i<fxPlayers.Length; i++)
			{
				if(fxPlayers[i].isPlaying)
					fxPlayers[i].Stop();
			}
		}
	}
}
