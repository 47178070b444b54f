/*
 * Runs the main menu scene as a small state machine over currentView. Each button handler hides
 * the panel for the current view, changes currentView, then shows the new one, so HideCurrentView
 * must run before currentView changes. The settings icon doubles as a return button, and the
 * Escape key goes through the same back logic. Start picks a first-run language, shows the main
 * panel, locks Crazy until Hard is cleared, and resumes the Hard and Crazy cooldown countdowns
 * kept by GlobalTimer, which gold or a rewarded ad can end early. Choosing two players or a
 * difficulty stores the choice in Config and loads the Select scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainMenuSystem : MonoBehaviour
{
	/// <summary>
	/// Set by the first Awake only; a later instance leaves it unchanged.
	/// </summary>
	public static MainMenuSystem instance = null;

	/// <summary>
	/// Selects the panel that HideCurrentView and ShowCurrentView act on.
	/// </summary>
	MainViewType currentView;

	public Text txt_Gold;
	public HidablePanel mainPanel;
	public HidablePanel difficultyPanel;
	public GameObject hardCondition;
	public GameObject crazyCondition;
	public Text hardTimer;
	public Text crazyTimer;
	public ShopPanel shopPanel;
	public SkinPanel skinPanel;
	public OptionPanel settingPanel;
	public ExitPanel exitPanel;

	public GameObject topBar;

	public GameObject blocker;
	public Animator animator2Player;
	public Animator animator1Player;

	public Image img_Shop;
	public Image img_Skin;
	public Image img_Setting;
	public Image icon_Setting;
	public Sprite sprite_Setting;
	public Sprite sprite_Return;

	/// <summary>
	/// One cost label per StageType, filled by InitDifficultyReward.
	/// </summary>
	public Text[] txt_Cost = new Text[(int)StageType.Count];

	public Button btn_crazy;
	public GameObject crazyLock;
	public Text crazyText;

	/// <summary>
	/// A static flag, so it survives scene loads. When set, InitDifficultyCoolTime opens the
	/// difficulty view once and then clears the flag.
	/// </summary>
	public static bool goToDifficulty = false;

	/// <summary>
	/// Kept so that the gold and video handlers can stop a running countdown.
	/// </summary>
	Coroutine hardCoolRoutine;
	Coroutine crazyCoolRoutine;

	MainMenuSystem() {}

	void Awake()
	{
		if (instance == null) {
			instance = this;
		}
	}

	void Start()
	{
		FirstLanguageSetting();
		GlobalTimer.SetTimeScale(1F);
		skinPanel.Init();
		shopPanel.Init();

		mainPanel.Show();
		RefreshGold();
		SoundManager.instance.Play_BgmMain();
		
		/* Select Crazy Condition */
		if (!PlayerData.IsClearStage(StageType.Hard)) {
			// Crazy stays locked until Hard has been cleared; the button, lock icon and label all
			// change together.
			btn_crazy.interactable = false;
			crazyLock.SetActive(true);
			crazyText.text = string.Empty;
		}

		InitDifficultyCoolTime();
		InitDifficultyReward();
		
		/* Android Back Button */
		StartCoroutine(AndroidInputRoutine());
	}

	void FirstLanguageSetting()
	{
		// The key defaults to 1, so detection runs only until one of the branches below stores 0.
		bool first = PlayerPrefs.GetInt("first", 1) == 1;
		
		if (first) {
			if (Application.systemLanguage == SystemLanguage.Korean) {
				PlayerData.Language = LanguageType.Korean;
				PlayerPrefs.SetInt("first", 0);
			} else if (Application.systemLanguage == SystemLanguage.Japanese) {
				PlayerData.Language = LanguageType.Japanese;
				PlayerPrefs.SetInt("first", 0);
			} else {
				PlayerData.Language = LanguageType.English;
				PlayerPrefs.SetInt("first", 0);
			}
		}
	}

	IEnumerator AndroidInputRoutine()
	{
		while(true) {
			// Escape is also the key Unity reports for the Android back button.
			if (Input.GetKeyDown(KeyCode.Escape)) {
				OnClickBackButton();
			}
			yield return null;
		}
	}

	public void OnClickBackButton()
	{
		// On the main view, back toggles the exit dialog. From any other view it returns to the
		// main view through OnClickSetting.
		if (currentView == MainViewType.Main) {
			if (exitPanel.IsShowing()) {
				exitPanel.Hide();
			} else {
				exitPanel.Show();
			}
		} else {
			OnClickSetting();
		}
	}

	public void RefreshGold()
	{
		txt_Gold.text = PlayerData.Gold.ToString();
	}

	public void OnClick1Player()
	{
		// Hidden only while the difficulty view is open; the Difficulty case in OnClickSetting
		// turns it back on.
		topBar.SetActive(false);

		HideCurrentView();
		Config.gameType = GameType.OnePlayer;
		currentView = MainViewType.Difficulty;
		ShowCurrentView();
	}

	public void OnClick2Players()
	{
		StartCoroutine(OnClick2PlayersRoutine());
	}

	IEnumerator OnClick2PlayersRoutine()
	{
		// Turned on before the 0.2 s wait, while the attack animation plays, and left on until the
		// scene loads.
		blocker.SetActive(true);
		
		animator2Player.Play("Attack");
		
		yield return new WaitForSeconds(0.2f);
		Config.gameType = GameType.TwoPlayer;

		SceneManager.LoadScene("Select");
	}

	public void OnClickDifficulty(int index)
	{
		// index comes from the button and is cast straight to StageType, so it must be a valid
		// stage number.
		Config.stageType = (StageType)index;
		SceneManager.LoadScene("Select");
	}

	public void OnClickShop()
	{
		HideCurrentView();
		currentView = MainViewType.Shop;
		icon_Setting.sprite = sprite_Return;
		ShowCurrentView();
	}

	public void OnClickSkin()
	{
		// Runs Init again on every visit, whereas shopPanel runs Init only in Start.
		skinPanel.Init();
		HideCurrentView();
		currentView = MainViewType.Skin;
		icon_Setting.sprite = sprite_Return;
		ShowCurrentView();
	}

	public void OnClickSetting()
	{
		// Must run before the switch, because HideCurrentView reads the old currentView.
		HideCurrentView();

		// From Main this opens Setting and shows the return icon. From any other view it goes back
		// to Main and restores the settings icon.
		switch (currentView) {
		case MainViewType.Main:
			currentView = MainViewType.Setting;
			icon_Setting.sprite = sprite_Return;
			break;
		case MainViewType.Difficulty:
			topBar.SetActive(true);
			
			currentView = MainViewType.Main;
			icon_Setting.sprite = sprite_Setting;
			break;
		case MainViewType.Shop:
		case MainViewType.Skin:
		case MainViewType.Setting:
			currentView = MainViewType.Main;
			icon_Setting.sprite = sprite_Setting;
			break;
		}

		ShowCurrentView();
	}

	public void HideCurrentView()
	{
		switch (currentView) {
		case MainViewType.Main:
			mainPanel.Hide();
			break;
		case MainViewType.Difficulty:
			difficultyPanel.Hide();
			break;
		case MainViewType.Skin:
			skinPanel.Hide();
			break;
		case MainViewType.Shop:
			shopPanel.Hide();
			break;
		case MainViewType.Setting:
			settingPanel.Hide();
			break;
		}
	}

	public void ShowCurrentView()
	{
		switch (currentView) {
		case MainViewType.Main:
			mainPanel.Show();
			break;
		case MainViewType.Difficulty:
			difficultyPanel.Show();
			break;
		case MainViewType.Skin:
			skinPanel.Show();
			break;
		case MainViewType.Shop:
			shopPanel.Show();
			break;
		case MainViewType.Setting:
			settingPanel.Show();
			break;
		}
	}

	void InitDifficultyCoolTime()
	{
		// Runs OnClick1Player, so the scene opens straight on the difficulty view.
		if (goToDifficulty) {
			OnClick1Player();
			goToDifficulty = false;
		}

		if (GlobalTimer.IsTimerOn(TimerID.Hard)) {
			// A countdown starts only while time remains; otherwise the overlay keeps its scene
			// state.
			int remainSecond = GlobalTimer.GetCurrentRemainSecond(TimerID.Hard);
			if (remainSecond > 0) {
				hardCoolRoutine = StartCoroutine(HardCoolTimeRoutine(remainSecond));
			}
		}

		if (GlobalTimer.IsTimerOn(TimerID.Crazy)) {
			int remainSecond = GlobalTimer.GetCurrentRemainSecond(TimerID.Crazy);
			if (remainSecond > 0) {
				crazyCoolRoutine = StartCoroutine(CrazyCoolTimeRoutine(remainSecond));
			}
		}
	}

	public void OnClickHard_Video()
	{
		AdSystem.ShowAd(HardVideoReward);
	}
	
	void HardVideoReward()
	{
		StopCoroutine(hardCoolRoutine);
		hardCondition.SetActive(false);
	}

	public void OnClickHard_Gold()
	{
		// Deducts the cost only when enough gold is held. It then stops the countdown, hides the
		// overlay and turns off the global timer, so the lock does not come back on the next
		// Start.
		if (PlayerData.Gold >= Config.hardCost) {
			PlayerData.Gold -= Config.hardCost;
			StopCoroutine(hardCoolRoutine);
			hardCondition.SetActive(false);
			GlobalTimer.TimerOff(TimerID.Hard);
		}
	}
	
	IEnumerator HardCoolTimeRoutine(int remainSecond)
	{
		hardCondition.SetActive(true);
		
		// Shows remainSecond down to 1, one value per second. For example, 3 shows 00:03, 00:02
		// and 00:01, and then the overlay hides.
		for (int i=remainSecond; i>0; --i) {
			hardTimer.text = GetTimerString(i);
			yield return new WaitForSeconds(1F);
		}
		
		hardCondition.SetActive(false);
	}

	public void OnClickCrazy_Video()
	{
		AdSystem.ShowAd(CrazyVideoReward);
	}
	
	void CrazyVideoReward()
	{
		StopCoroutine(crazyCoolRoutine);
		crazyCondition.SetActive(false);
	}
	
	public void OnClickCrazy_Gold()
	{
		// Same steps as OnClickHard_Gold, using the Crazy cost and timer.
		if (PlayerData.Gold >= Config.crazyCost) {
			PlayerData.Gold -= Config.crazyCost;
			StopCoroutine(crazyCoolRoutine);
			crazyCondition.SetActive(false);
			GlobalTimer.TimerOff(TimerID.Crazy);
		}
	}
	
	IEnumerator CrazyCoolTimeRoutine(int remainSecond)
	{
		crazyCondition.SetActive(true);
		
		for (int i=remainSecond; i>0; --i) {
			crazyTimer.text = GetTimerString(i);
			yield return new WaitForSeconds(1F);
		}
		
		crazyCondition.SetActive(false);
	}

	/// <summary>
	/// Formats seconds as mm:ss with zero padding. For example, 125 gives min 2 and sec 5, so
	/// "02:05". Minutes are padded only below 10, so 6000 gives "100:00".
	/// </summary>
	string GetTimerString(int second)
	{
		string txt = string.Empty;
		int min = second/60;
		int sec = second%60;
		
		if (min < 10) {
			txt += "0";
		}
		txt += min + ":";
		
		if (sec < 10) {
			txt += "0";
		}
		txt += sec;
		
		return txt;
	}

	void InitDifficultyReward()
	{
		for (int i=0; i<(int)StageType.Count; ++i) {
			if (i==(int)StageType.Crazy) {
				// The Crazy reward grows with each Crazy clear and is capped. For example, with a
				// base of 100, a bonus of 10, 3 clears and a cap of 120, min(130, 120) shows 120.
				txt_Cost[i].text = Mathf.Min(Config.stageReward[i] + Config.crazyRewardBonus*PlayerData.ClearCrazyCount, Config.crazyRewardMax).ToString();
			} else {
				txt_Cost[i].text = Config.stageReward[i].ToString();
			}
		}
	}
}
