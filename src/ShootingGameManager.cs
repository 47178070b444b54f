/*
 * Runs one match of a turn-based shooting duel between a left and a right character. Start calls
 * InitGame, which builds the world, sets up both characters and runs GameStartRoutine; that
 * routine either shows the tutorial, whose EndTutorial resumes the same path, or opens the first
 * turn. Each turn runs InputRoutine, where a touch drag aims and fires, or in one-player mode runs
 * AITurn and AIRoutine for the right side; NextTurn flips currentTurn and repeats the cycle.
 * Picked-up items become buttons in per-side lists whose order must match the index stored on each
 * ItemUI. EndGame settles rewards, ad counters and the end panel, guarded by gameIsOver.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class ShootingGameManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake; StageDesigner and Tutorial reach the manager through this field, so one
    /// manager per scene is expected.
    /// </summary>
    public static ShootingGameManager instance = null;

    public ParticleSystem chargeEffect;
    public ParticleSystem blockEffect;
    public ParticleSystem charHitEffect;
    public ParticleSystem charHitEffectCritical;
    public ParticleSystem hitEffect;
    public LineRenderer guideLine;
    public GameObject[] prefabItemBullets = new GameObject[(int)ItemType.Count];
    public GameObject prefabNormalBullet;
    public CharacterObject[] characters = new CharacterObject[(int)TurnType.Count]; // [0] is left, [1] is right
    public GameObject leftBlocker;
    public GameObject rightBlocker;

    private GameType currentGameType;
    private TurnType currentTurn;
    /// <summary>
    /// True once an item has been used this turn; OnClickUI refuses further items until NextTurn
    /// clears it. AITurn also sets it, so taps on item buttons do nothing during the AI's turn.
    /// </summary>
    private bool useItemThisTurn;
    /// <summary>
    /// Set through CharacterShoot; once the shot is fired, OnClickUI refuses items for the rest of
    /// the turn.
    /// </summary>
    private bool alreadyShootThisTurn;
    private bool gameIsOver;

    public Animator gameStartPanel;
    public Tutorial tutorial;

    public ParticleSystem endGameEffect;
    /// <summary>
    /// Static, so it keeps its value when the "Main" scene is loaded and a new match starts; it
    /// walks through reward tiers 0 to 4 (see SetAdRewardUI).
    /// </summary>
    private static int bonusAdCounter = 0;
    /// <summary>
    /// Counts finished matches across scene loads; EndGame shows a forced ad once it reaches 3.
    /// </summary>
    private static int forceAdCounter = 0;
    public HidablePanel forceRewardPanel;

    /// <summary>
    /// A button's position in its list is the index handed to its ItemUI, which OnClickUI later
    /// uses to find and remove it.
    /// </summary>
    List<Button> leftItems = new List<Button>();
    List<Button> rightItems = new List<Button>();

    public GameObject[] prefabItemUIs = new GameObject[(int)ItemType.Count];

    private Coroutine inputRoutine = null;

    /// <summary>
    /// Screen position, in pixels, where the current aiming touch began.
    /// </summary>
    private Vector3 startPos = Vector3.zero;
    /// <summary>
    /// Minimum drag length in world units, after the 0.03 scaling, that counts as a shot; shorter
    /// releases cancel the aim.
    /// </summary>
    private const float magnitudeThreshold = 1.0f;

    [Header("Pause Element")]
    public Image img_Pause;

    [Header("EndPanel Element")]
    public HidablePanel endPanel;
    public HidablePanel pausePanel;
    public Text endText;
    public Text endGoldText;
    public Animator endGoldImage;
    public Text adRewardText;
    public Animator adRewardGoldImage;
    public Image adRewardIconImage;
    public Sprite sprite_Gift;
    public Sprite sprite_Video;
    public Button adRewardButton;

    [Header("Skill Element")]
    public Transform itemUIParent;
    public Image[] panelButtons;
    /// <summary>
    /// Number of item buttons per row in the grid built by GetItemUIPos.
    /// </summary>
    private const int itemUIsPerLine = 5;
    public Material brigterMat;
    public Material darkerMat;

    [Header("Language Element")]
    public Text txt_Pause;
    public Text txt_Resume;
    public Text txt_Restart;
    public Text txt_MainMenu;
    public Text txt_Restart2;
    public Text txt_Ad;
    public Text txt_MainMenu2;
    public GameObject leftMsg;
    public Text txt_LeftMsg;
    public GameObject rightMsg;
    public Text txt_RightMsg;
    public ParticleSystem bossRageParticle;

    /// <summary>
    /// Turn counter driving the stage-specific item use in AIRoutine.
    /// </summary>
    private int aiCounter = 0;
    /// <summary>
    /// Makes AIUseItemBlock try an item only on every other call.
    /// </summary>
    private int aiItemCounter = 0;

    private void Awake()
    {
        // Awake runs before any Start, so the instance exists when StageDesigner.WorldGen, called
        // from InitGame in Start, calls back into SetUITheme.
        instance = this;
    }

    void Start()
    {
        chargeEffect.Stop();
        bossRageParticle.Stop();
        SetLanguage();
        // SetLanguage runs first, so the pause and end texts are already localized when any panel
        // appears.
        InitGame();

        /* Android Back Button */
        StartCoroutine(AndroidInputRoutine());
    }

    public void InitGame()
    {
        currentGameType = Config.gameType;
        StageDesigner.instance.WorldGen();

        characters[(int)TurnType.LeftCharacter].Init(TurnType.LeftCharacter, Config.player1CharType);
        characters[(int)TurnType.RightCharacter].Init(TurnType.RightCharacter, Config.player2CharType);

        StartCoroutine(GameStartRoutine());
    }

    /// <summary>
    /// Plays the start animation and waits 2 seconds of scaled time before removing the panel.
    /// PlayerPrefs returns 0 when "tuto" was never saved, so the tutorial appears until
    /// Tutorial.OnClickBg stores 1. Otherwise the first turn opens for whatever side currentTurn
    /// still holds as its default value.
    /// </summary>
    private IEnumerator GameStartRoutine()
    {
        gameStartPanel.Play("Start");
        SoundManager.instance.Play_ReadyFight();
        yield return new WaitForSeconds(2.0f);
        Destroy(gameStartPanel.gameObject);

        if (PlayerPrefs.GetInt("tuto", 0) == 0)
        {
            tutorial.Show();
        }
        else
        {
            characters[(int)currentTurn].OnMyTurn();
            inputRoutine = StartCoroutine(InputRoutine());
        }
        
    }

    /// <summary>
    /// Same turn start as the else branch of GameStartRoutine; reached after the tutorial is
    /// dismissed.
    /// </summary>
    public void EndTutorial()
    {
        characters[(int)currentTurn].OnMyTurn();
        inputRoutine = StartCoroutine(InputRoutine());
    }

    /// <summary>
    /// Unity maps the Android back button to KeyCode.Escape, and the key toggles between pause and
    /// resume. Waiting with yield return null keeps this loop polling even while the time scale is
    /// 0, which a WaitForSeconds wait would not.
    /// </summary>
    IEnumerator AndroidInputRoutine()
    {
        while (true)
        {
            if (Input.GetKeyDown(KeyCode.Escape)) {
                if (pausePanel.IsShowing())
                {
                    OnClickResume();
                }
                else
                {
                    OnClickPause();
                }
                
            }

            yield return null;
        }
        
    }

    /// <summary>
    /// In one-player mode a LeftCharacter winner is the human player. The gameIsOver guard makes a
    /// repeated call do nothing, so gold and counters are granted only once.
    /// </summary>
    public void EndGame(TurnType winner)
    {
        if (gameIsOver)
            return;

        if (winner == TurnType.LeftCharacter)
        {
            if (currentGameType == GameType.OnePlayer)
            {
                if (PlayerData.IsClearStage(Config.stageType)) // 스테이지별 1회 클리어보상
                {
                    endText.text = "You Win!              ";
                }
                else
                {
                    endText.text = "1st Win Bonus!                     ";
                }

                // Must come after the IsClearStage check above, because CalcRewardGold marks a
                // first clear and the win text would then read as a repeat clear.
                int rewardGold = CalcRewardGold();
                endGoldImage.Play("Spin");
                endGoldText.text = "" + rewardGold;
                PlayerData.Gold = PlayerData.Gold + rewardGold;

                // Incremented after the reward is computed, so this win's Crazy bonus still uses
                // the count from earlier clears.
                if (Config.stageType == StageType.Crazy)
                {
                    PlayerData.ClearCrazyCount  = PlayerData.ClearCrazyCount + 1;
                }
                StartCoroutine(ConfettiRoutine());
            }
            else
            {
                endText.text = "Player 1 Win!";
                endGoldImage.gameObject.SetActive(false);
                endGoldText.gameObject.SetActive(false);
                StartCoroutine(ConfettiRoutine());
            }
        }
        else
        {
            if (currentGameType == GameType.OnePlayer)
            {
                // A one-player loss hides the gold display and starts no confetti.
                endText.text = "You Lose";
                endGoldImage.gameObject.SetActive(false);
                endGoldText.gameObject.SetActive(false);
            }
            else
            {
                endText.text = "Player 2 Win!";
                endGoldImage.gameObject.SetActive(false);
                endGoldText.gameObject.SetActive(false);
                StartCoroutine(ConfettiRoutine());
            }
        }
        // May reset bonusAdCounter from 4 to 0, so the ad button state is decided before the end
        // panel is shown.
        SetAdRewardUI();
        
        gameIsOver = true;
        ShowGameOverDialogue(winner);
        // Every third finished match shows a forced ad when one is available. If no ad can show,
        // the counter stays at 3 or more and triggers on the next match where one can. Example:
        // matches one and two open the end panel, match three plays the ad and resets the counter
        // to 0; ForceAdCallback grants 50 gold and OnClickForceRewardOk then opens the end panel.
        forceAdCounter = forceAdCounter + 1;
        if ((forceAdCounter >= 3) && AdSystem.CanShow())
        {
            AdSystem.ShowAd(new GiveReward(ForceAdCallback));
            forceAdCounter = 0;
        }
        else
        {
            endPanel.Show();
        }
    }

    private void ForceAdCallback()
    {
        forceRewardPanel.Show();
        PlayerData.Gold = PlayerData.Gold + 50;
    }

    public void OnClickForceRewardOk()
    {
        endPanel.Show();
    }

    /// <summary>
    /// Loops until the manager is destroyed, for example by a scene load. The integer Range
    /// excludes its maximum, so bursts appear at x from -13 to 12 and y from 0 to 7.
    /// </summary>
    private IEnumerator ConfettiRoutine()
    {
        while (true)
        {
            endGameEffect.transform.position = new Vector3(Random.Range(-13, 13), Random.Range(0, 8), 0);
            endGameEffect.Emit(35);
            yield return new WaitForSeconds(1f);
        }
    }

    /// <summary>
    /// Repeat clears pay the stage reward times the left character's gold power, and the result is
    /// truncated to int. On Crazy, the base grows by crazyRewardBonus per earlier Crazy clear,
    /// capped at crazyRewardMax before the multiplier. Example: reward 100, bonus 10, 3 clears, max
    /// 150 gives min(130, 150) = 130, and a gold power of 1.5 makes 195. A first clear pays the
    /// fixed first-clear amount with no multiplier and records the clear.
    /// </summary>
    private int CalcRewardGold()
    {
        float rewardGold = 0;

        if (PlayerData.IsClearStage(Config.stageType)) // 스테이지별 1회 클리어보상
        {
            if (Config.stageType == StageType.Crazy)
            {
                rewardGold = Mathf.Min(Config.stageReward[(int)(Config.stageType)] + Config.crazyRewardBonus * PlayerData.ClearCrazyCount, Config.crazyRewardMax) * characters[(int)TurnType.LeftCharacter].GetGoldPower();
            }
            else
            {
                rewardGold = Config.stageReward[(int)(Config.stageType)] * characters[(int)TurnType.LeftCharacter].GetGoldPower();
            }
        }
        else
        {
            rewardGold = Config.stageRewardFirst[(int)(Config.stageType)];
            PlayerData.SetClear(Config.stageType);
        }

        return (int)rewardGold;
    }

    /// <summary>
    /// In two-player mode the blocker on the side not playing is enabled; in one-player mode both
    /// are off. The loop then follows only the first touch.
    /// </summary>
    private IEnumerator InputRoutine()
    {
        bool downFlag = false;
        Vector3 directionVector = Vector3.zero;

        if (currentGameType == GameType.TwoPlayer)
        {
            if (currentTurn == TurnType.LeftCharacter)
            {
                leftBlocker.SetActive(false);
                rightBlocker.SetActive(true);
            }
            else
            {
                leftBlocker.SetActive(true);
                rightBlocker.SetActive(false);
            }
        }
        else
        {
            leftBlocker.SetActive(false);
            rightBlocker.SetActive(false);
        }

        while (true)
        {
            if (Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    // Touches that begin over a UI element, such as an item button, do not start
                    // aiming.
                    if (!EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId))
                    {
                        startPos = Input.GetTouch(0).position;
                        guideLine.gameObject.SetActive(true);
                        guideLine.SetPosition(0, characters[(int)currentTurn].bulletPos);
                        guideLine.SetPosition(1, characters[(int)currentTurn].bulletPos);
                        guideLine.transform.position = characters[(int)currentTurn].bulletPos;
                        chargeEffect.transform.position = characters[(int)currentTurn].transform.position + new Vector3(0, 1.5f, 0);
                        chargeEffect.Play();
                        downFlag = true;
                    }
                    
                }

                if (downFlag)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Moved)
                    {
                        // The vector points from the finger back toward the start, like a
                        // slingshot, scaled at 0.03 world units per pixel. Example: the finger
                        // ends 200 px left of and 100 px below the start, giving (200, 100) × 0.03
                        // = (6, 3).
                        directionVector = startPos - Input.mousePosition;
                        directionVector *= 0.03f;

                        // The left character can only aim right, the right character only aim
                        // left, and no shot aims downward.
                        if (currentTurn == TurnType.LeftCharacter)
                        {
                            if (directionVector.x < 0f)
                                directionVector.x = 0f;
                        }
                        else
                        {
                            if (directionVector.x > 0f)
                                directionVector.x = 0f;
                        }

                        if (directionVector.y < 0f)
                            directionVector.y = 0f;

                        // Caps the shot length at 7. Example: (9, 12) has length 15 and becomes
                        // (4.2, 5.6).
                        if (directionVector.magnitude > 7)
                            directionVector = directionVector.normalized * 7.0f;

                        guideLine.SetPosition(1, guideLine.GetPosition(0) + directionVector);
                    }
                }

                if (downFlag)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Ended)
                    {
                        downFlag = false;
                        chargeEffect.Stop();
                        guideLine.gameObject.SetActive(false);
                        // A release below the threshold only cancels the aim and the loop waits
                        // for a new touch. A real shot ends the coroutine, so input stays off
                        // until NextTurn starts a new one.
                        if (directionVector.magnitude > magnitudeThreshold)
                        {
                            characters[(int)currentTurn].Shoot(directionVector);
                            yield break;
                        }
                    }
                }
            }
            yield return null;
        }
    }

    public void BlockDestroyEffect(Vector3 pos)
    {
        blockEffect.transform.position = pos;
        blockEffect.Emit(30);
    }

    public void BlockHitEffect(Vector3 pos)
    {
        hitEffect.transform.position = pos;
        hitEffect.Emit(2);
    }

    public void CharacterHitEffect(Vector3 pos)
    {
        charHitEffect.transform.position = pos;
        charHitEffect.Emit(1);
    }

    /// <summary>
    /// Unlike the other effects, this one is shown by enabling its object for one second in
    /// CriticalRoutine, along with a camera action.
    /// </summary>
    public void CharacterHitEffectCritical(Vector3 pos)
    {
        charHitEffectCritical.transform.position = pos;
        CameraAction.instance.CriticalAction();
        StartCoroutine(CriticalRoutine());
    }

    private IEnumerator CriticalRoutine()
    {
        charHitEffectCritical.gameObject.SetActive(true);
        yield return new WaitForSeconds(1f);
        charHitEffectCritical.gameObject.SetActive(false);
    }

    /// <summary>
    /// The new button goes to whichever side currentTurn names (see CreateItemUI).
    /// </summary>
    public void GetItem(ItemType itemType_)
    {
        CreateItemUI(itemType_);
    }

    public bool IsGameOver()
    {
        return gameIsOver;
    }

    /// <summary>
    /// The stored handle is kept after stopping.
    /// </summary>
    public void StopInputRoutine()
    {
        if (inputRoutine != null)
            StopCoroutine(inputRoutine);
    }

    /// <summary>
    /// Clears the per-turn flags, disables the finished side's item buttons and enables the next
    /// side's. In one-player mode the right side's turn goes to AITurn and gets no input routine.
    /// </summary>
    public void NextTurn()
    {
        if (gameIsOver)
            return;

        useItemThisTurn = false;
        alreadyShootThisTurn = false;

        SetActiveItemUI(currentTurn, false);
        if (currentTurn == TurnType.LeftCharacter)
            currentTurn = TurnType.RightCharacter;
        else
            currentTurn = TurnType.LeftCharacter;
        SetActiveItemUI(currentTurn, true);

        if (Config.gameType == GameType.OnePlayer)
        {
            if (currentTurn == TurnType.RightCharacter)
            {
                AITurn();
                return;
            }
        }

        characters[(int)currentTurn].OnMyTurn();
        inputRoutine = StartCoroutine(InputRoutine());
    }

    public void CharacterShoot()
    {
        alreadyShootThisTurn = true;
    }
    
    public void OnClickPause()
    {
        // With the time scale at 0, routines waiting on WaitForSeconds, such as the AI delays and
        // confetti, stall until RestoreTimeScale.
        GlobalTimer.SetTimeScaleWithOutSave(0);
        pausePanel.Show();
    }

    public void OnClickResume()
    {
        GlobalTimer.RestoreTimeScale();
        pausePanel.Hide();
    }

    public void OnClickRestart()
    {
        // Sets MainMenuSystem.goToDifficulty before loading "Main"; OnClickMainMenu performs the
        // same steps without this flag.
        MainMenuSystem.goToDifficulty = true;
        if (Config.stageType == StageType.Hard)
        {
            // Leaving a Hard or Crazy stage starts that stage's 300-second ad timer.
            GlobalTimer.AdTimerStart(TimerID.Hard, 300);
        }
        if (Config.stageType == StageType.Crazy)
        {
            GlobalTimer.AdTimerStart(TimerID.Crazy, 300);
        }

        SceneManager.LoadScene("Main");
    }

    public void OnClickMainMenu()
    {
        if (Config.stageType == StageType.Hard)
        {
            GlobalTimer.AdTimerStart(TimerID.Hard, 300);
        }
        if (Config.stageType == StageType.Crazy)
        {
            GlobalTimer.AdTimerStart(TimerID.Crazy, 300);
        }
        SceneManager.LoadScene("Main");
    }

    /// <summary>
    /// At tier 3 the reward is a gift of 50 gold with no ad, and the counter moves to 4. At tiers 0
    /// to 2 an ad plays and RewardCallBack pays later. The button is disabled after one click on
    /// each end screen.
    /// </summary>
    public void OnClickReward()
    {
        if (bonusAdCounter == 3)
        {
            bonusAdCounter++;
            PlayerData.Gold = PlayerData.Gold + 50;
        }
        else
        {
            AdSystem.ShowAd(new GiveReward(RewardCallBack));
        }
        adRewardGoldImage.Play("Spin");
        adRewardButton.interactable = false;
    }

    /// <summary>
    /// Pays 50, 60 or 70 gold for tiers 0, 1 and 2, then advances the tier. The counter advances
    /// only when this callback runs.
    /// </summary>
    void RewardCallBack()
    {
        switch (bonusAdCounter)
        {
            case 0:
                PlayerData.Gold = PlayerData.Gold + 50;
                break;
            case 1:
                PlayerData.Gold = PlayerData.Gold + 60;
                break;
            case 2:
                PlayerData.Gold = PlayerData.Gold + 70;
                break;
        }
        bonusAdCounter++;
    }

    /// <summary>
    /// Tier 4 hides the button for this match and restarts the cycle at 0. So across matches the
    /// button offers 50, 60 and 70 by video, then a 50 gift, then one match with no button.
    /// </summary>
    private void SetAdRewardUI()
    {
        if (AdSystem.CanShow())
        {
            switch (bonusAdCounter)
            {
                case 0:
                    adRewardText.text = "50";
                    adRewardIconImage.sprite = sprite_Video;
                    break;
                case 1:
                    adRewardText.text = "60";
                    adRewardIconImage.sprite = sprite_Video;
                    break;
                case 2:
                    adRewardText.text = "70";
                    adRewardIconImage.sprite = sprite_Video;
                    break;
                case 3:
                    adRewardText.text = "50";
                    adRewardIconImage.sprite = sprite_Gift;
                    break;
                case 4:
                    adRewardButton.gameObject.SetActive(false);
                    bonusAdCounter= 0;
                    break;
            }
        }
        else
        {
            adRewardButton.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The parameter shadows the currentTurn field.
    /// </summary>
    private void SetActiveItemUI(TurnType currentTurn, bool isActive)
    {
        if (currentTurn == TurnType.LeftCharacter)
        {
            for (int i = 0; i < leftItems.Count; i++)
            {
                leftItems[i].interactable = isActive;
            }
        }
        else
        {
            for (int i = 0; i < rightItems.Count; i++)
            {
                rightItems[i].interactable = isActive;
            }
        }
    }

    /// <summary>
    /// The button's index is its position in its list. Example: the third left item gets index 2
    /// and is placed at (-420, 280).
    /// </summary>
    public void CreateItemUI(ItemType iType)
    {
        GameObject prefab = prefabItemUIs[(int)iType];
        Button instance = Instantiate(prefab, itemUIParent).GetComponent<Button>();

        if (currentTurn == TurnType.LeftCharacter)
        {
            leftItems.Add(instance);
            instance.GetComponent<RectTransform>().anchoredPosition = GetItemUIPos(currentTurn, leftItems.Count - 1);
            instance.GetComponent<ItemUI>().SetIndex(leftItems.Count - 1);
        }
        else
        {
            rightItems.Add(instance);
            instance.GetComponent<RectTransform>().anchoredPosition = GetItemUIPos(currentTurn, rightItems.Count - 1);
            instance.GetComponent<ItemUI>().SetIndex(rightItems.Count - 1);
        }
    }

    /// <summary>
    /// After a button is removed, RefreshItemUIPos renumbers the remaining ones so their stored
    /// indices match their new list positions. iType_ is an int cast back to ItemType.
    /// </summary>
    public void OnClickUI(int iType_, int itemIndex)
    {
        if (useItemThisTurn || alreadyShootThisTurn)
            return;

        ItemType iType = (ItemType)iType_;
        useItemThisTurn = true;
        characters[(int)currentTurn].UseItem(iType);

        if (currentTurn == TurnType.LeftCharacter)
        {
            Destroy(leftItems[itemIndex].gameObject);
            leftItems.RemoveAt(itemIndex);
        }
        else
        {
            Destroy(rightItems[itemIndex].gameObject);
            rightItems.RemoveAt(itemIndex);
        }
        RefreshItemUIPos(currentTurn);
    }

    /// <summary>
    /// The left grid grows rightward from x = -580 and the right grid grows leftward from 580, in
    /// 80-unit steps, with a new row 80 units lower every five items. Example: right index 7 is
    /// column 2, row 1, placed at (420, 200).
    /// </summary>
    private Vector3 GetItemUIPos(TurnType targetTurn, int index)
    {
        Vector3 pos = Vector3.zero;
        if (targetTurn == TurnType.LeftCharacter)
        {
            pos.x = -580 + (index % itemUIsPerLine) * 80;
        }
        else
        {
            pos.x = 580 - (index % itemUIsPerLine) * 80;
        }

        pos.y = 280 - (index / itemUIsPerLine) * 80;

        return pos;
    }

    private void RefreshItemUIPos(TurnType targetTurn)
    {
        if (targetTurn == TurnType.LeftCharacter)
        {
            for (int i = 0; i < leftItems.Count; i++)
            {
                leftItems[i].GetComponent<RectTransform>().anchoredPosition = GetItemUIPos(targetTurn, i);
                leftItems[i].GetComponent<ItemUI>().SetIndex(i);
            }
        }
        else
        {
            for (int i = 0; i < rightItems.Count; i++)
            {
                rightItems[i].GetComponent<RectTransform>().anchoredPosition = GetItemUIPos(targetTurn, i);
                rightItems[i].GetComponent<ItemUI>().SetIndex(i);
            }
        }
    }

    /// <summary>
    /// Both HP bars, the pause image and every panel button get the theme's first bright color.
    /// </summary>
    public void SetUITheme(BackGroundTheme theme)
    {
        characters[0].hpBar.color = ThemeInfo.instance.GetBrightThemeColor1(theme);
        characters[1].hpBar.color = ThemeInfo.instance.GetBrightThemeColor1(theme);

        img_Pause.color = ThemeInfo.instance.GetBrightThemeColor1(theme);

        for(int i = 0; i < panelButtons.Length; ++i)
            panelButtons[i].color = ThemeInfo.instance.GetBrightThemeColor1(theme);
    }

    /// <summary>
    /// English keeps the texts as set in the scene.
    /// </summary>
    private void SetLanguage()
    {
        switch (PlayerData.Language)
        {
            case LanguageType.English:
                break;
            case LanguageType.Korean:
                txt_Pause.text = "일시정지";
                txt_Resume.text = "계속하기";
                txt_MainMenu.text = "메인 메뉴";
                txt_MainMenu2.text = "메인 메뉴";
                txt_Restart.text = "재시작";
                txt_Restart2.text = "재시작";
                break;
            case LanguageType.Japanese:
                txt_Pause.text = "ポーズ";
                txt_Resume.text = "ツズク";
                txt_MainMenu.text = "メイン";
                txt_MainMenu2.text = "メイン";
                txt_Restart.text = "リスタート";
                txt_Restart2.text = "リスタート";
                break;

        }
    }

    private void ShowGameOverDialogue(TurnType winner)
    {
        // Both speech boxes are shown, one with a win line and one with a lose line.
        leftMsg.SetActive(true);
        rightMsg.SetActive(true);
        if (winner == TurnType.LeftCharacter)
        {
            txt_LeftMsg.text = characters[(int)(TurnType.LeftCharacter)].GetCharacterWinMsg();
            txt_RightMsg.text = characters[(int)(TurnType.RightCharacter)].GetCharacterLoseMsg();
        }
        else
        {
            txt_LeftMsg.text = characters[(int)(TurnType.LeftCharacter)].GetCharacterLoseMsg();
            txt_RightMsg.text = characters[(int)(TurnType.RightCharacter)].GetCharacterWinMsg();
        }
    }



    /// <summary>
    /// The AI always plays the right side. Harder stages narrow the random launch ranges, with x
    /// pointing left toward the player and y upward. On Crazy, the boss enters rage mode once its
    /// HP bar falls below half.
    /// </summary>
    public void AITurn()
    {
        useItemThisTurn = true;

        Vector3 randomDirection = Vector3.zero;
        switch(Config.stageType)
        {
            case StageType.Easy :
                randomDirection = new Vector3(Random.Range(-2.5f, -6.0f), Random.Range(2.5f, 6.0f), 0);
                break;
            case StageType.Normal:
                randomDirection = new Vector3(Random.Range(-3.0f, -5.5f), Random.Range(3.0f, 5.5f), 0);
                break;
            case StageType.Hard:
                randomDirection = new Vector3(Random.Range(-3.0f, -5.0f), Random.Range(3.0f, 5.0f), 0);
                break;
            case StageType.Crazy:
                randomDirection = new Vector3(Random.Range(-3.5f, -4.0f), Random.Range(3.0f, 4.5f), 0);
                if((characters[(int)currentTurn].hpBar.fillAmount < 0.5f) && (!characters[(int)currentTurn].IsRage()))
                {
                    bossRageParticle.Play();
                    characters[(int)currentTurn].RageMode();
                }
                break;
        }

        StartCoroutine(AIRoutine(randomDirection));
    }

    /// <summary>
    /// Waits 0.2 s, then uses a heal if one qualifies and ends without shooting. Otherwise it tries
    /// a held item and falls back to the stage's item pattern. Finally it shows the aim line for
    /// 0.3 s and shoots.
    /// </summary>
    private IEnumerator AIRoutine(Vector3 directionVector)
    {
        characters[(int)currentTurn].OnAITurn();
        yield return new WaitForSeconds(0.2f);

        if (AIUseHeal())
        {
            yield break;
        }
        if (AIUseItemBlock())
        {
            yield return new WaitForSeconds(0.1f);
        }
        else
        {
            switch (Config.stageType)
            {
                // The counter goes 1, 2, 3 and resets at 3, so Boom is used every third turn on
                // which no held item was used.
                case StageType.Easy:
                    aiCounter++;
                    if (aiCounter > 2)
                    {
                        aiCounter = 0;
                        characters[(int)currentTurn].UseItem(ItemType.Boom);
                    }
                    break;

                case StageType.Normal:
                    aiCounter++;
                    if (aiCounter > 2)
                    {
                        aiCounter = 0;
                        characters[(int)currentTurn].UseItem(ItemType.Pierce);
                    }
                    break;

                case StageType.Hard:
                    aiCounter++;
                    // The odd count 1 uses Boom and the even count 2 uses Pierce and resets to 0,
                    // so the two alternate.
                    if (aiCounter % 2 == 0)
                    {
                        aiCounter = 0;
                        characters[(int)currentTurn].UseItem(ItemType.Pierce);
                    }
                    else
                    {
                        characters[(int)currentTurn].UseItem(ItemType.Boom);
                    }
                    break;

                case StageType.Crazy:
                    characters[(int)currentTurn].UseItem(ItemType.Pierce);
                    break;
            }
        }

        yield return new WaitForSeconds(0.1f);

        guideLine.transform.position = characters[(int)currentTurn].bulletPos;
        guideLine.gameObject.SetActive(true);
        guideLine.SetPosition(0, characters[(int)currentTurn].bulletPos);
        guideLine.SetPosition(1, guideLine.GetPosition(0) + directionVector);
        yield return new WaitForSeconds(0.3f);
        guideLine.gameObject.SetActive(false);

        characters[(int)currentTurn].Shoot(directionVector);
    }

    /// <summary>
    /// The counter reaches 1 on one call and tries an item, then reaches 2 on the next call, resets
    /// and returns false, so items are tried every other call. The first non-heal item in the right
    /// list is used and its button removed.
    /// </summary>
    public bool AIUseItemBlock()
    {
        aiItemCounter++;
        if (aiItemCounter > 1)
        {
            aiItemCounter = 0;
            return false;
        }

        int i = 0;
        for (i = 0; i < rightItems.Count; i++)
        {
            int t = rightItems[i].GetComponent<ItemUI>().itemType;
            if (t != (int)ItemType.Heal)
            {
                characters[(int)currentTurn].UseItem((ItemType)t);
                Destroy(rightItems[i].gameObject);
                rightItems.RemoveAt(i);
                RefreshItemUIPos(currentTurn);
                return true;
            }
        }
        return false;
    }
    
    /// <summary>
    /// Uses the first heal item only while the AI's HP bar is below half; heal items are never
    /// spent by AIUseItemBlock.
    /// </summary>
    public bool AIUseHeal()
    {
        int i = 0;
        for (i = 0; i < rightItems.Count; i++)
        {
            if ((rightItems[i].GetComponent<ItemUI>().itemType == (int)ItemType.Heal)
                  && (characters[(int)currentTurn].hpBar.fillAmount < 0.5f))
            {
                characters[(int)currentTurn].UseItem(ItemType.Heal);
                Destroy(rightItems[i].gameObject);
                rightItems.RemoveAt(i);
                RefreshItemUIPos(currentTurn);
                return true;
            }
        }
        return false;
    }
    
}
