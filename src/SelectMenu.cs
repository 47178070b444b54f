/*
 * Character select scene. On Start it picks a random background theme, stored in Config.theme, and
 * tints both buttons with its select color. It restores each side's saved character if that skin
 * is owned. In one-player mode it fixes the opponent by stage and treats player 2 as ready. The
 * arrow handlers step through CharacterType to the next owned skin and swap the animator
 * controller. When both sides are ready, the choices are copied to Config and the Ingame scene
 * loads.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SelectMenu : MonoBehaviour
{
	public Animator animator1P;
	public Animator animator2P;

	public GameObject arrows1PL;
	public GameObject arrows1PR;
	public GameObject arrows2PL;
	public GameObject arrows2PR;

	public Image btnImg1P;
	public Image btnImg2P;
	public Text text1P;
	public Text text2P;

	/// <summary>
	/// Current picks; they are copied to Config only in GotoIngame.
	/// </summary>
	CharacterType cType1P;
	CharacterType cType2P;
	/// <summary>
	/// Both must be true to start; each select button toggles its own flag.
	/// </summary>
	bool player1Ready = false;
	bool player2Ready = false;
	
	public SpriteRenderer bgRenderer;
	public Sprite[] bgSprites = new Sprite[(int)BackGroundTheme.Count];
	Color themeButtonColor;


	void Awake()
	{
		GlobalTimer.SetTimeScale(1F);
	}

	void Start () 
	{
		SetBG();

		// A saved choice whose skin is not owned falls back to TaekwonGirl.
		if (PlayerData.HasSkin((int)Config.player1CharType)) {
			cType1P = Config.player1CharType;
		} else {
			cType1P = CharacterType.TaekwonGirl;
		}

		if (Config.gameType == GameType.OnePlayer) {
			arrows2PL.SetActive(false);
			arrows2PR.SetActive(false);
			btnImg2P.gameObject.SetActive(false);
			// Treated as already ready, so one press of the 1P button starts the game.
			player2Ready = true;

			// There is no default case, so another stage value leaves cType2P at the enum's
			// default.
			switch (Config.stageType) {
			case StageType.Easy:
				cType2P = CharacterType.TaekwonGirlYellow;
				break;
			
			case StageType.Normal:
				cType2P = CharacterType.TaekwonBoyRed;
				break;
			
			case StageType.Hard:
				cType2P = CharacterType.AngrySalarymanBlack;
				break;
			
			case StageType.Crazy:
				cType2P = CharacterType.KungfuGirlGreen;
				break;
			
			}
		} else {
			if (PlayerData.HasSkin((int)Config.player2CharType)) {
				cType2P = Config.player2CharType;
			} else {
				cType2P = CharacterType.TaekwonGirl;
			}
		}
		
		Refresh1PCharacter();
		Refresh2PCharacter();

		/* Android Back Button */
		StartCoroutine(AndroidInputRoutine());
	}
	
	IEnumerator AndroidInputRoutine()
	{
		while(true) {
			if (Input.GetKeyDown(KeyCode.Escape)) {
				OnClickBackButton();
			}
			yield return null;
		}
	}
	
	public void OnClickBackButton()
	{
		SceneManager.LoadScene("Main");
	}

	public void OnClickSelect1P()
	{
		player1Ready = !player1Ready;
		if (player1Ready) {
			// Called before the labels change. LoadScene takes effect on a later frame, so the
			// lines below still run.
			if (player2Ready) GotoIngame();
			text1P.text = "Ready";
			// Brightens by adding 0.3 to each channel and 0.1 to alpha. The Forest tint (0.9, 0.6,
			// 0.3, 0.5) becomes (1.2, 0.9, 0.6, 0.6). Deselecting restores the saved
			// themeButtonColor.
			btnImg1P.color = themeButtonColor + new Color(0.3f, 0.3f, 0.3f, 0.1f);
			arrows1PL.SetActive(false);
			arrows1PR.SetActive(false);
		} else {
			text1P.text = "Select";
			btnImg1P.color = themeButtonColor;
			arrows1PL.SetActive(true);
			arrows1PR.SetActive(true);
		}
	}

	public void OnClickSelect2P()
	{
		player2Ready = !player2Ready;
		if (player2Ready) {
			if (player1Ready) GotoIngame();
			text2P.text = "Ready";
			btnImg2P.color = themeButtonColor + new Color(0.3f, 0.3f, 0.3f, 0.1f);
			arrows2PL.SetActive(false);
			arrows2PR.SetActive(false);
		} else {
			text2P.text = "Select";
			btnImg2P.color = themeButtonColor;
			arrows2PL.SetActive(true);
			arrows2PR.SetActive(true);
		}
	}

	/// <summary>
	/// Steps backward, wrapping from 0 to the last CharacterType, until an owned skin is found; it
	/// loops forever if no skin is owned.
	/// </summary>
	public void OnClick1PLeft()
	{
		int num = (int)cType1P;
		do {
			--num;
			if (num < 0) {
				num = (int)CharacterType.Count - 1;
			}
		} while (!PlayerData.HasSkin(num));
		cType1P = (CharacterType)num;

		Refresh1PCharacter();
	}
	
	/// <summary>
	/// Steps forward, wrapping past the last CharacterType to 0.
	/// </summary>
	public void OnClick1PRight()
	{
		int num = (int)cType1P;
		do {
			++num;
			if (num >= (int)CharacterType.Count) {
				num = 0;
			}
		} while (!PlayerData.HasSkin(num));
		cType1P = (CharacterType)num;

		Refresh1PCharacter();
	}

	/// <summary>
	/// The same wrap-and-skip search as OnClick1PLeft, applied to player 2.
	/// </summary>
	public void OnClick2PLeft()
	{
		int num = (int)cType2P;
		do {
			--num;
			if (num < 0) {
				num = (int)CharacterType.Count - 1;
			}
		} while (!PlayerData.HasSkin(num));
		cType2P = (CharacterType)num;

		Refresh2PCharacter();
	}
	
	/// <summary>
	/// Mirrors OnClick1PRight for player 2.
	/// </summary>
	public void OnClick2PRight()
	{
		int num = (int)cType2P;
		do {
			++num;
			if (num >= (int)CharacterType.Count) {
				num = 0;
			}
		} while (!PlayerData.HasSkin(num));
		cType2P = (CharacterType)num;

		Refresh2PCharacter();
	}
	
	void GotoIngame()
	{
		Config.player1CharType = cType1P;
		Config.player2CharType = cType2P;
		SceneManager.LoadScene("Ingame");
	}

	void Refresh1PCharacter()
	{
		// The controller array is indexed by the CharacterType value, so its order must match the
		// enum.
		animator1P.runtimeAnimatorController = CharacterInfo.instance.animatorController[(int)cType1P];
	}

	void Refresh2PCharacter()
	{
		animator2P.runtimeAnimatorController = CharacterInfo.instance.animatorController[(int)cType2P];
	}

	void SetBG()
	{
		// The int Random.Range excludes its upper bound, so any theme from 0 to Count-1 can be
		// picked. Config keeps it for the in-game scene.
		Config.theme = (BackGroundTheme)Random.Range(0, (int)BackGroundTheme.Count);

		bgRenderer.sprite = bgSprites[(int)Config.theme];
		
		themeButtonColor = ThemeInfo.instance.GetSelectButtonColor(Config.theme);
		btnImg1P.color = themeButtonColor;
		btnImg2P.color = themeButtonColor;
	}
}
