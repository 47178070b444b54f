// Stand-in for the game's scene files: builds Main, Select and Ingame in code with every object
// that the scripts' fields expect, wired as the scenes would wire them. Placeholder art is a blank
// object named after its field; panels start hidden off screen.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene in code in place of Unity scene files. Build clears the cover set and makes a
/// fresh Canvas, then one of three builders creates the objects, assigns the scripts' fields and
/// wires button clicks to methods by name. Art and audio fields get blank assets, and objects meant
/// as prefabs are handed to Engine.MakePrefab.
/// </summary>
public static class Scenes
{
	/// <summary>Objects drawn over what comes before them, so that it can't be tapped while they show.</summary>
	public static readonly HashSet<GameObject> covers = new HashSet<GameObject>();
	static Transform canvas;

	public static void Build(string name)
	{
		covers.Clear();
		canvas = Ui("Canvas", null).transform;
		switch (name) {
		case "Main": MainMenu(); break;
		case "Select": Select(); break;
		case "Ingame": Ingame(); break;
		// An unknown scene name throws here, whereas Unity's SceneManager.LoadScene with a scene
		// missing from the build logs an error instead.
		default: throw new ArgumentException("no scene " + name);
		}
	}

	static GameObject World(string name, Transform parent = null, float x = 0f, float y = 0f)
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent, false);
		go.transform.localPosition = new Vector3(x, y, 0f);
		return go;
	}

	static GameObject Ui(string name, Transform parent, float x = 0f, float y = 0f)
	{
		GameObject go = new GameObject(name, true);
		go.transform.SetParent(parent, false);
		go.transform.localPosition = new Vector3(x, y, 0f);
		return go;
	}

	static Text Label(string name, Component parent, string text = "")
	{
		Text t = Ui(name, parent.transform).AddComponent<Text>();
		t.text = text;
		return t;
	}

	static Button Tap(string name, Component parent, UnityEngine.Object target, string method, object argument = null)
	{
		GameObject go = Ui(name, parent.transform);
		go.AddComponent<Image>();
		Button b = go.AddComponent<Button>();
		b.onClick.AddPersistentListener(target, method, argument);
		return b;
	}

	static T Panel<T>(string name) where T : HidablePanel
	{
		return Ui(name, canvas, 0f, 2000f).AddComponent<T>();
	}

	/// <summary>
	/// Unity stops clicks by raycasting the Images that are drawn on top; here an object blocks
	/// taps only if it is in covers, which Host.Covered checks among a button's children and later
	/// siblings.
	/// </summary>
	static GameObject Cover(string name, Component parent, bool active)
	{
		GameObject go = Ui(name, parent.transform);
		go.AddComponent<Image>();
		go.SetActive(active);
		covers.Add(go);
		return go;
	}

	static GameObject Prefab(GameObject go)
	{
		Engine.MakePrefab(go);
		return go;
	}

	/// <summary>Fills the unset art and audio fields, and their arrays' empty slots, with blanks
	/// named after the field.</summary>
	static void Blank(object script)
	{
		// Only public instance fields are scanned, so a private field marked SerializeField, which
		// a Unity scene could also fill, stays null.
		foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) {
			Type t = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
			if (t != typeof(Sprite) && t != typeof(AudioClip) && t != typeof(Material)) continue;
			if (!f.FieldType.IsArray) {
				if (f.GetValue(script) == null) f.SetValue(script, BlankAsset(t, f.Name));
				continue;
			}
			// An array field must already be allocated before Blank runs, as deco.randomSprite is
			// given four slots first; only its null slots are filled.
			Array a = (Array)f.GetValue(script);
			for (int i = 0; i < a.Length; i++)
				if (a.GetValue(i) == null) a.SetValue(BlankAsset(t, f.Name + i), i);
		}
	}

	static UnityEngine.Object BlankAsset(Type t, string name)
	{
		UnityEngine.Object o = (UnityEngine.Object)Activator.CreateInstance(t);
		o.name = name;
		return o;
	}

	static void Common()
	{
		World("ThemeInfo").AddComponent<ThemeInfo>();
		CharacterInfo info = World("CharacterInfo").AddComponent<CharacterInfo>();
		for (int i = 0; i < info.animatorController.Length; i++)
			info.animatorController[i] = (RuntimeAnimatorController)BlankAsset(typeof(RuntimeAnimatorController), ((CharacterType)i).ToString());
	}

	static void MainMenu()
	{
		GameObject soundObject = World("SoundManager");
		SoundManager sound = soundObject.AddComponent<SoundManager>();
		sound.bgmPlayer = soundObject.AddComponent<AudioSource>();
		sound.fxPlayers = new AudioSource[4];
		for (int i = 0; i < sound.fxPlayers.Length; i++)
			sound.fxPlayers[i] = soundObject.AddComponent<AudioSource>();
		Blank(sound);
		Common();
		World("Main Camera", null, 0f, 0f).AddComponent<Camera>();
		World("IAPManager").AddComponent<IAPManager>();

		MainMenuSystem menu = World("MainMenuSystem").AddComponent<MainMenuSystem>();
		Blank(menu);
		menu.topBar = Ui("TopBar", canvas);
		menu.txt_Gold = Label("Gold", menu.topBar.transform);
		menu.img_Shop = Tap("Shop", menu.topBar.transform, menu, "OnClickShop").GetComponent<Image>();
		menu.img_Skin = Tap("Skin", menu.topBar.transform, menu, "OnClickSkin").GetComponent<Image>();
		Button setting = Tap("Setting", menu.topBar.transform, menu, "OnClickSetting");
		menu.img_Setting = setting.GetComponent<Image>();
		menu.icon_Setting = Ui("SettingIcon", setting.transform).AddComponent<Image>();
		menu.icon_Setting.sprite = menu.sprite_Setting;

		menu.mainPanel = Panel<HidablePanel>("MainPanel");
		menu.animator1Player = Tap("1Player", menu.mainPanel, menu, "OnClick1Player").gameObject.AddComponent<Animator>();
		menu.animator2Player = Tap("2Players", menu.mainPanel, menu, "OnClick2Players").gameObject.AddComponent<Animator>();
		MainMenuDeco deco = World("MainMenuDeco").AddComponent<MainMenuDeco>();
		deco.character = World("DecoCharacter", deco.transform).AddComponent<SpriteRenderer>();
		deco.randomSprite = new Sprite[4];
		Blank(deco);
		deco.character.sprite = deco.randomSprite[0];
		Tap("ChangeRandom", menu.mainPanel, deco, "ChangeRandom");

		menu.difficultyPanel = Panel<HidablePanel>("DifficultyPanel");
		Button[] difficulty = new Button[4];
		for (int i = 0; i < 4; i++) {
			difficulty[i] = Tap("Difficulty" + i, menu.difficultyPanel, menu, "OnClickDifficulty", i);
			menu.txt_Cost[i] = Label("Reward" + i, difficulty[i]);
		}
		menu.btn_crazy = difficulty[3];
		menu.crazyText = Label("CrazyText", menu.btn_crazy, "Crazy");
		menu.hardCondition = Cover("HardCondition", difficulty[2], false);
		menu.hardTimer = Label("HardTimer", menu.hardCondition.transform);
		Tap("Hard_Video", menu.hardCondition.transform, menu, "OnClickHard_Video");
		Tap("Hard_Gold", menu.hardCondition.transform, menu, "OnClickHard_Gold");
		menu.crazyCondition = Cover("CrazyCondition", difficulty[3], false);
		menu.crazyTimer = Label("CrazyTimer", menu.crazyCondition.transform);
		Tap("Crazy_Video", menu.crazyCondition.transform, menu, "OnClickCrazy_Video");
		Tap("Crazy_Gold", menu.crazyCondition.transform, menu, "OnClickCrazy_Gold");
		menu.crazyLock = Cover("CrazyLock", difficulty[3], false);

		ShopPanel shop = menu.shopPanel = Panel<ShopPanel>("ShopPanel");
		shop.timerBlocker = Cover("TimerBlocker", Tap("ShowAd", shop, shop, "OnClickShowAd"), true);
		shop.timerText = Label("AdTimer", shop.timerBlocker.transform, "01:00");
		shop.txt_Vat = Label("Vat", shop);
		for (int i = 0; i < 4; i++)
			Tap("Purchase" + i, shop, shop, "OnClickPurchase", i);

		SkinPanel skins = menu.skinPanel = Panel<SkinPanel>("SkinPanel");
		skins.elements = new SkinElement[15];
		for (int i = 1; i < skins.elements.Length; i++) {
			GameObject e = Ui("Skin" + i, skins.transform);
			SkinElement element = skins.elements[i] = e.AddComponent<SkinElement>();
			element.icon = e.AddComponent<Image>();
			element.icon.color = new Color(0.3f, 0.3f, 0.3f, 1f);
			element.txt_Name = Label("Name" + i, e.transform);
			element.txt_Effect = Label("Effect" + i, e.transform);
			element.button = Tap("PurchaseSkin" + i, e.transform, skins, "PurchaseSkin", i);
			element.go_Gold = Ui("GoldIcon" + i, element.button.transform);
			element.txt_Gold = Label("Price" + i, element.button, "");
		}

		OptionPanel option = menu.settingPanel = Panel<OptionPanel>("OptionPanel");
		Button bgm = Tap("Bgm", option, option, "OnClickBgm");
		option.img_Bgm = bgm.GetComponent<Image>();
		option.txt_BgmOnOff = Label("BgmOnOff", bgm, "ON");
		Button sfx = Tap("Sfx", option, option, "OnClickSfx");
		option.img_Sfx = sfx.GetComponent<Image>();
		option.txt_SfxOnOff = Label("SfxOnOff", sfx, "ON");
		Button vibrate = Tap("Vibrate", option, option, "OnClickVibrate");
		option.img_Vib = vibrate.GetComponent<Image>();
		option.txt_VibOnOff = Label("VibOnOff", vibrate, "ON");
		option.txt_Language = Label("LanguageName", Tap("Language", option, option, "OnClickLanguage"), "English");

		ExitPanel exit = menu.exitPanel = Panel<ExitPanel>("ExitPanel");
		exit.exit = Label("ExitText", exit);
		exit.yes = Label("Yes", Tap("ExitTheGame", exit, exit, "ExitTheGame"));
		exit.no = Label("No", Tap("ExitPanelHide", exit, exit, "Hide"));

		menu.blocker = Cover("Blocker", canvas, false);
	}

	static void Select()
	{
		Common();
		World("Main Camera").AddComponent<Camera>();
		SelectMenu select = World("SelectMenu").AddComponent<SelectMenu>();
		Blank(select);
		select.bgRenderer = World("Background").AddComponent<SpriteRenderer>();
		select.animator1P = World("Character1P", null, -3f, 0f).AddComponent<Animator>();
		select.animator2P = World("Character2P", null, 3f, 0f).AddComponent<Animator>();
		select.arrows1PL = Tap("1PLeft", canvas, select, "OnClick1PLeft").gameObject;
		select.arrows1PR = Tap("1PRight", canvas, select, "OnClick1PRight").gameObject;
		select.arrows2PL = Tap("2PLeft", canvas, select, "OnClick2PLeft").gameObject;
		select.arrows2PR = Tap("2PRight", canvas, select, "OnClick2PRight").gameObject;
		Button select1P = Tap("Select1P", canvas, select, "OnClickSelect1P");
		select.btnImg1P = select1P.GetComponent<Image>();
		select.text1P = Label("Text1P", select1P, "Select");
		Button select2P = Tap("Select2P", canvas, select, "OnClickSelect2P");
		select.btnImg2P = select2P.GetComponent<Image>();
		select.text2P = Label("Text2P", select2P, "Select");
		Tap("BackButton", canvas, select, "OnClickBackButton");
	}

	static void Ingame()
	{
		Common();
		GameObject camera = World("Main Camera");
		camera.transform.position = new Vector3(0f, 0f, -10f);
		camera.AddComponent<Camera>();
		camera.AddComponent<CameraAction>();

		StageDesigner designer = World("StageDesigner").AddComponent<StageDesigner>();
		Blank(designer);
		designer.prefab_WorldUnderBright[0] = Bottom("WorldUnderBright");
		designer.prefab_WorldUnderDark[0] = Bottom("WorldUnderDark");
		designer.prefab_WorldOver = new GameObject[] { Layout(0), Layout(1) };
		for (int i = 0; i < designer.prefab_BackGround.Length; i++) {
			GameObject background = World("Background" + (BackGroundTheme)i);
			background.AddComponent<SpriteRenderer>();
			designer.prefab_BackGround[i] = Prefab(background);
		}

		ShootingGameManager game = World("ShootingGameManager").AddComponent<ShootingGameManager>();
		Blank(game);
		game.chargeEffect = Effect("ChargeEffect");
		game.blockEffect = Effect("BlockEffect");
		game.charHitEffect = Effect("CharHitEffect");
		game.charHitEffectCritical = Effect("CharHitEffectCritical");
		game.charHitEffectCritical.gameObject.SetActive(false);
		game.hitEffect = Effect("HitEffect");
		game.endGameEffect = Effect("EndGameEffect");
		game.bossRageParticle = Effect("BossRageParticle");
		game.guideLine = World("GuideLine").AddComponent<LineRenderer>();
		game.guideLine.gameObject.SetActive(false);

		game.prefabNormalBullet = Prefab(Bullet<BulletBlock>("Block").gameObject);
		BoomBlock boom = Bullet<BoomBlock>("BoomBlock");
		GameObject explosion = World("Explosion", boom.transform);
		boom.explosion = explosion.AddComponent<BoomExplosion>();
		explosion.AddComponent<Animator>();
		Collider2D blast = explosion.AddComponent<Collider2D>();
		blast.isTrigger = true;
		blast.radius = 2f;
		DoubleBlock twin = Bullet<DoubleBlock>("DoubleBlock");
		twin.afterBlock = Bullet<FollowingBlock>("FollowingBlock");
		twin.afterBlock.transform.SetParent(twin.transform, false);
		GameObject heal = World("HealBlock");
		heal.AddComponent<SpriteRenderer>();
		heal.AddComponent<HealingBlock>();
		PierceBlock pierce = Bullet<PierceBlock>("PierceBlock");
		pierce.GetComponent<Collider2D>().isTrigger = true;
		game.prefabItemBullets = new GameObject[] {
			Prefab(boom.gameObject), Prefab(twin.gameObject), Prefab(heal), Prefab(pierce.gameObject),
			Prefab(Bullet<PowerBlock>("PowerBlock").gameObject)
		};

		game.characters[0] = Character("LeftCharacter", -6f);
		game.characters[1] = Character("RightCharacter", 6f);
		World("Ground", null, 0f, -5f).AddComponent<Collider2D>();

		game.itemUIParent = Ui("ItemUIParent", canvas).transform;
		for (int i = 0; i < game.prefabItemUIs.Length; i++) {
			GameObject ui = Ui("UI" + i, null);
			ui.AddComponent<Image>();
			ItemUI item = ui.AddComponent<ItemUI>();
			item.itemType = i;
			ui.AddComponent<Button>().onClick.AddPersistentListener(item, "OnClickUI", i);
			game.prefabItemUIs[i] = Prefab(ui);
		}
		game.img_Pause = Tap("Pause", canvas, game, "OnClickPause").GetComponent<Image>();
		// Each blocker covers the idle player's half of the 1280 × 720 pixel screen.
		game.leftBlocker = Ui("LeftBlocker", canvas);
		game.leftBlocker.AddComponent<Image>();
		((RectTransform)game.leftBlocker.transform).screenArea = new Rect(0f, 0f, 640f, 720f);
		game.leftBlocker.SetActive(false);
		game.rightBlocker = Ui("RightBlocker", canvas);
		game.rightBlocker.AddComponent<Image>();
		((RectTransform)game.rightBlocker.transform).screenArea = new Rect(640f, 0f, 640f, 720f);
		game.rightBlocker.SetActive(false);
		game.leftMsg = Ui("LeftMsg", canvas);
		game.txt_LeftMsg = Label("LeftMsgText", game.leftMsg.transform);
		game.leftMsg.SetActive(false);
		game.rightMsg = Ui("RightMsg", canvas);
		game.txt_RightMsg = Label("RightMsgText", game.rightMsg.transform);
		game.rightMsg.SetActive(false);

		game.gameStartPanel = Ui("GameStartPanel", canvas).AddComponent<Animator>();
		Label("ReadyFight", game.gameStartPanel, "Ready Fight");
		game.tutorial = Panel<Tutorial>("Tutorial");
		game.tutorial.gameObject.AddComponent<Animator>();
		Tap("Bg", game.tutorial, game.tutorial, "OnClickBg");

		List<Image> panelButtons = new List<Image>();
		game.pausePanel = Panel<HidablePanel>("PausePanel");
		game.txt_Pause = Label("PauseTitle", game.pausePanel, "Pause");
		game.txt_Resume = Label("ResumeText", PanelButton("Resume", game.pausePanel, game, "OnClickResume", panelButtons), "Resume");
		game.txt_Restart = Label("RestartText", PanelButton("Restart", game.pausePanel, game, "OnClickRestart", panelButtons), "Restart");
		game.txt_MainMenu = Label("MainMenuText", PanelButton("MainMenu", game.pausePanel, game, "OnClickMainMenu", panelButtons), "Main Menu");

		game.endPanel = Panel<HidablePanel>("EndPanel");
		game.endText = Label("EndText", game.endPanel);
		game.endGoldImage = Ui("EndGoldImage", game.endPanel.transform).AddComponent<Animator>();
		game.endGoldText = Label("EndGold", game.endPanel);
		game.adRewardButton = PanelButton("Reward", game.endPanel, game, "OnClickReward", panelButtons);
		game.adRewardIconImage = Ui("AdRewardIcon", game.adRewardButton.transform).AddComponent<Image>();
		game.adRewardGoldImage = Ui("AdRewardGold", game.adRewardButton.transform).AddComponent<Animator>();
		game.adRewardText = Label("AdReward", game.adRewardButton);
		game.txt_Ad = Label("AdText", game.adRewardButton);
		game.txt_Restart2 = Label("RestartText2", PanelButton("Restart", game.endPanel, game, "OnClickRestart", panelButtons), "Restart");
		game.txt_MainMenu2 = Label("MainMenuText2", PanelButton("MainMenu", game.endPanel, game, "OnClickMainMenu", panelButtons), "Main Menu");
		game.panelButtons = panelButtons.ToArray();

		game.forceRewardPanel = Panel<HidablePanel>("ForceRewardPanel");
		Label("ForceReward", game.forceRewardPanel, "+50");
		Tap("ForceRewardOk", game.forceRewardPanel, game, "OnClickForceRewardOk");
	}

	static Button PanelButton(string name, Component parent, UnityEngine.Object target, string method, List<Image> images)
	{
		Button b = Tap(name, parent, target, method);
		images.Add(b.GetComponent<Image>());
		return b;
	}

	static ParticleSystem Effect(string name)
	{
		return World(name).AddComponent<ParticleSystem>();
	}

	static T Bullet<T>(string name) where T : BulletBlock
	{
		GameObject go = World(name);
		go.AddComponent<Rigidbody2D>();
		go.AddComponent<Collider2D>().radius = 0.3f;
		go.AddComponent<Animator>();
		go.AddComponent<SpriteRenderer>();
		return go.AddComponent<T>();
	}

	static CharacterObject Character(string name, float x)
	{
		GameObject go = World(name, null, x, -3.5f);
		CharacterObject c = go.AddComponent<CharacterObject>();
		go.AddComponent<Collider2D>().radius = 0.8f;
		c.animator = go.AddComponent<Animator>();
		c.turnPoint = World(name + "TurnPoint", go.transform, 0f, 1.5f).AddComponent<Animator>();
		c.hitEffect = World(name + "HitEffect", go.transform);
		c.hitEffect.SetActive(false);
		c.hpBar = Ui(name + "Hp", canvas).AddComponent<Image>();
		// Blocks start above the character, toward the middle.
		c.bulletPos = new Vector3(x - Math.Sign(x), -1.5f, 0f);
		return c;
	}

	static GameObject Bottom(string name)
	{
		GameObject go = World(name, null, 0f, -5f);
		StageBottom bottom = go.AddComponent<StageBottom>();
		bottom.blocks = new SpriteRenderer[6];
		for (int i = 0; i < bottom.blocks.Length; i++)
			bottom.blocks[i] = World("Bottom" + i, go.transform, i * 2f - 5f, 0f).AddComponent<SpriteRenderer>();
		return Prefab(go);
	}

	/// <summary>A stage layout: item blocks on both sides, mirrored, and breakable, unbreakable,
	/// random and moving blocks in the middle. Layout 0's moving block loops, layout 1's goes back
	/// and forth.</summary>
	static GameObject Layout(int index)
	{
		GameObject go = World("Stage" + index, null, 0f, index * 0.5f);
		Stage stage = go.AddComponent<Stage>();
		stage.itemsToAllocate = new ItemType[] { ItemType.Boom, ItemType.Double, ItemType.Heal, ItemType.Pierce, ItemType.Power };
		stage.leftItems = new ItemBlock[5];
		stage.rightItems = new ItemBlock[5];
		for (int i = 0; i < 5; i++) {
			stage.leftItems[i] = Block<ItemBlock>("ItemL" + i, go, -3f, i - 3f);
			stage.rightItems[i] = Block<ItemBlock>("ItemR" + i, go, 3f, i - 3f);
		}
		stage.transparentType1 = new SpriteRenderer[4];
		for (int i = 0; i < 4; i++)
			stage.transparentType1[i] = Block<BreakableBlock>("Breakable" + i, go, i % 2 * 2f - 1f, i / 2 - 3f).GetComponent<SpriteRenderer>();
		stage.randomBlocks = new GameObject[3];
		stage.transparentType2 = new SpriteRenderer[3];
		for (int i = 0; i < 3; i++) {
			stage.randomBlocks[i] = Block<BreakableBlock>("RandomBreakable" + i, go, i - 1f, 0f).gameObject;
			stage.transparentType2[i] = stage.randomBlocks[i].GetComponent<SpriteRenderer>();
		}
		BlockMovement moving = Block<UnbreakableBlock>("UnbreakableMoving", go, 0f, 2f).gameObject.AddComponent<BlockMovement>();
		if (index == 0) {
			moving.movementType = MovementType.Loop;
			moving.vertices = new Vector3[] { new Vector3(-1f, 2f), new Vector3(1f, 2f), new Vector3(1f, 3f), new Vector3(-1f, 3f) };
		} else {
			moving.movementType = MovementType.PingPong;
			moving.vertices = new Vector3[] { new Vector3(-2f, 4f), new Vector3(0f, 4f), new Vector3(2f, 4f) };
			moving.startIndex = 1;
		}
		stage.opacityType = new SpriteRenderer[] {
			Block<UnbreakableBlock>("Unbreakable0", go, 0f, -3f).GetComponent<SpriteRenderer>(),
			Block<UnbreakableBlock>("Unbreakable1", go, 0f, -2f).GetComponent<SpriteRenderer>(),
			moving.GetComponent<SpriteRenderer>()
		};
		return Prefab(go);
	}

	static T Block<T>(string name, GameObject layout, float x, float y) where T : Component
	{
		GameObject go = World(name, layout.transform, x, y);
		go.AddComponent<SpriteRenderer>();
		go.AddComponent<Collider2D>();
		return go.AddComponent<T>();
	}
}
