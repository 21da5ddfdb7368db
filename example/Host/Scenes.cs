// The host's part of the engine: builds the scenes "Menu", "Game" and "License" and the assets the
// scripts load, as the editor would have set them up, with the names, tags, fields and button
// wiring that the scripts look up. Engine scenes are not shipped, so this file stands in for them.
using System;
using Assets.Scripts.multiplayer;
using Assets.Scripts.sounds;
using StatsPanel;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// Scene builders are handed to Engine by name, so register has to run before the first
/// Engine.loadScene, as Host.start does. Only emoteSprites is shared: assets fills it and game
/// reads it.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Each color gives a prefab named "d6-&lt;color&gt;-dots", so the mat that Dice.Roll gets must
	/// be one of these, e.g. "d6-blue-dots".
	/// </summary>
	static readonly string[] dieColors = { "blue", "red", "yellow", "black" };
	/// <summary>
	/// Stays null until assets runs; game passes the same array to the emote picker.
	/// </summary>
	static Sprite[] emoteSprites;

	public static void register ()
	{
		// About six times the usual -9.81 pull.
		Physics.gravity = new Vector3 (0, -60, 0);
		Engine.registerAssets (assets);
		Engine.registerScene ("Menu", menu);
		Engine.registerScene ("Game", game);
		Engine.registerScene ("License", license);
	}

	static void assets ()
	{
		foreach (string color in dieColors) {
			GameObject die = new GameObject ("d6-" + color + "-dots");
			die.transform.localScale = new Vector3 (4, 4, 4);
			// The replay moves the die before the die reads its face in the same frame.
			die.AddComponent<DicePositionReplay> ();
			die.AddComponent<Die_d6> ();
			die.AddComponent<Rigidbody> ().drag = 0.5f;
			die.AddComponent<BoxCollider> ();
			die.AddComponent<AudioSource> ().clip = clip ("dice");
			// Registered as "dice/d6-blue-dots" and so on, the exact path Dice.Roll loads and
			// clones.
			Resources.register ("dice/" + die.name, die);
		}
		GameObject yourTurn = new GameObject ("YourTurn");
		yourTurn.AddComponent<Text> ().text = "Your turn";
		Resources.register ("YourTurn", yourTurn);

		GameObject emote = new GameObject ("EmotePrefab");
		emote.AddComponent<Image> ();
		emote.AddComponent<Button> ();
		emote.AddComponent<SendEmote> ();
		Resources.register ("emotes/EmotePrefab", emote);
		// Eight sprites, emote_0 to emote_7. Host.find matches a button by its sprite's name, so
		// "click emote_3" reaches the emote button that shows that sprite.
		emoteSprites = new Sprite[8];
		for (int i = 0; i < emoteSprites.Length; i++) {
			emoteSprites [i] = new Sprite { name = "emote_" + i };
			Resources.register ("emotes/emoteSprites/" + emoteSprites [i].name, emoteSprites [i]);
		}
		foreach (string sound in new[] { "takeScore", "invite", "invite2", "cheer" }) {
			Resources.register ("sounds/" + sound, clip (sound));
		}
		foreach (string sprite in new[] { "quaver2", "quaver2_disabled" }) {
			Resources.register ("sprites/" + sprite, new Sprite { name = sprite });
		}
	}

	static AudioClip clip (string name) { return new AudioClip { name = name }; }

	/// <summary>
	/// SetParent with false keeps the new object's local transform as it is, so a child set up here
	/// sits relative to its parent.
	/// </summary>
	static GameObject obj (string name, Transform parent = null)
	{
		GameObject o = new GameObject (name);
		if (parent != null) {
			o.transform.SetParent (parent, false);
		}
		return o;
	}

	static Text text (string name, string value = "", Transform parent = null)
	{
		Text t = obj (name, parent).AddComponent<Text> ();
		t.text = value;
		return t;
	}

	static Image image (string name, Transform parent = null)
	{
		return obj (name, parent).AddComponent<Image> ();
	}

	/// <summary>
	/// Host.click calls onClick only while the button is interactable and enabled.
	/// </summary>
	static Button button (string name, Action onClick, Transform parent = null)
	{
		Button b = obj (name, parent).AddComponent<Button> ();
		b.onClick.AddListener (onClick);
		return b;
	}

	/// <summary>
	/// Returns the collider so a caller can switch it off, as ClickBlocker does.
	/// </summary>
	static BoxCollider box (GameObject o, Vector3 position, Vector3 size)
	{
		o.transform.position = position;
		BoxCollider c = o.AddComponent<BoxCollider> ();
		c.size = size;
		return c;
	}

	/// <summary>
	/// The MainCamera tag makes it Camera.main, which Host uses to turn object positions into tap
	/// and screen points. It sits 200 units above the table.
	/// </summary>
	static GameObject camera ()
	{
		GameObject cam = obj ("Main Camera");
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3 (0, 200, 25);
		cam.AddComponent<Camera> ();
		return cam;
	}

	/// <summary>
	/// toggle may be null; game passes null because that scene has no sound button.
	/// </summary>
	static void sound (Image toggle)
	{
		GameObject o = obj ("SoundManager");
		SoundManager manager = o.AddComponent<SoundManager> ();
		manager.effectSource = obj ("Effects", o.transform).AddComponent<AudioSource> ();
		manager.backGroundSource = obj ("Music", o.transform).AddComponent<AudioSource> ();
		manager.backGroundSource.clip = clip ("music");
		manager.enableDisableButton = toggle;
	}

	static void escape (string scene)
	{
		obj ("Back key").AddComponent<NavigateToSceneOnEsc> ().scenename = scene;
	}

	static void menu ()
	{
		camera ();
		Button play = button ("Play", () => MainMenuControl.NewGame (false));
		// Under German the LocaleManager returns the key itself, so this text stays "nur
		// Vollversion".
		play.gameObject.AddComponent<DisableMoreThan2PlayerInFreeVersion> ().tooltip = text ("Tooltip", LocaleManager.instance.getTranslation ("nur Vollversion")).gameObject;
		button ("Players", Game.incPresetPlayerCount);
		button ("Mode", Game.togglePresetGameMode);
		Button toggle = button ("Sound", SoundManager.toggleSound);
		// The Image goes on the Sound button's own object, so SoundManager changes the image of
		// the button that toggles it.
		sound (toggle.gameObject.AddComponent<Image> ());

		YatzyMultiplayerController online = obj ("Multiplayer").AddComponent<YatzyMultiplayerController> ();
		button ("Online", online.createNetworkMultiplayerGame);
		GameObject invitation = obj ("Invitation");
		online.invitationButton = invitation;
		online.inviterName = text ("Inviter", "", invitation.transform);
		button ("Accept", online.acceptInvitation, invitation.transform);
		button ("Decline", online.declineInvitation, invitation.transform);
		// Hidden, so Accept and Decline are neither listed by Host.screen nor found by
		// GameObject.Find until the controller shows the group.
		invitation.SetActive (false);

		button ("Rules", () => Application.LoadLevel ("License"));
		text ("LoginName").gameObject.AddComponent<GooglePlayLogin> ();
		text ("Statistics").gameObject.AddComponent<ShowTrophy> ();
		obj ("Ads").AddComponent<GoogleMobileAdsDemoScript> ();
		escape ("quitgame");
	}

	static void game ()
	{
		GameObject cam = camera ();
		// Host.screen reports the twirl only while it is enabled.
		cam.AddComponent<Twirl> ().enabled = false;
		cam.AddComponent<TwirlAnimation> ().duration = 1;
		cam.AddComponent<MoveCam> ();
		// The centre y is -5 and the height 10, so the top lies at y 0. It spans x -70 to 70 and z
		// -22.5 to 77.5. Host.screen skips it by name.
		box (obj ("Table"), new Vector3 (0, -5, 27.5f), new Vector3 (140, 10, 105));

		// Slots for kept dice in a row at the near edge of the table.
		for (int i = 0; i < 5; i++) {
			GameObject slot = obj ("TakeDice" + (i + 1));
			slot.tag = slot.name;
			slot.AddComponent<TakeDice> ().index = i;
			box (slot, new Vector3 (-30 + 15 * i, 8, -22), new Vector3 (6, 2, 6));
		}

		GameObject spawner = obj ("DiceSpawn");
		spawner.transform.position = new Vector3 (0, 20, -15);
		spawner.AddComponent<LineRenderer> ();
		DiceSpawn spawn = spawner.AddComponent<DiceSpawn> ();
		Button roll = button ("Roll", () => spawn.RollDie ());
		GameObject reroll = button ("Reroll", spawn.RerollBurnin).gameObject;

		// The power-ups, each shown in the power-up panel once collected.
		GameObject panel = obj ("PowerUps");
		// Each power-up's next is the one made before it, so ExtraThrow leads to DoubleScore, then
		// to ClearScore, which has none. Coin stands alone.
		PowerUpController clear = powerUp ("ClearScore", PowerUpController.CLEAR_SCORE, panel, null);
		clear.removeOnZeroCharges = true;
		// The count text sits on the icon object, so it shows and hides with the icon.
		clear.text = clear.sprite.AddComponent<Text> ();
		PowerUpController twice = powerUp ("DoubleScore", PowerUpController.DOUBLE_SCORE, panel, clear.gameObject);
		PowerUpController extra = powerUp ("ExtraThrow", PowerUpController.ADD_DICE, panel, twice.gameObject);
		PowerUpController coin = powerUp ("Coin", PowerUpController.COLLECT_COIN, panel, null);
		coin.playOnCollect = obj ("CoinEffect");
		coin.playOnCollect.AddComponent<Animator> ();
		coin.playOnCollect.SetActive (false);
		coin.moveSpriteToTrigger = true;

		GameObject o = obj ("Game");
		o.AddComponent<Text> ();
		Game game = o.AddComponent<Game> ();
		game.currentPlayerLabel = text ("CurrentPlayer");
		game.diceResult = text ("DiceResult");
		game.burningRerollButton = reroll;
		game.throwAVTex = text ("ThrowAchievement");
		// Label and holder are one object, so hiding it also hides the text.
		game.throwAV = game.throwAVTex.gameObject;
		game.throwAV.SetActive (false);
		game.leadingIndicator = image ("LeadingIndicator").gameObject;
		game.coin = coin.gameObject;
		game.startPowerUp = extra.gameObject;

		GameObject sheet = obj ("ScoreUI");
		ScoreUI score = sheet.AddComponent<ScoreUI> ();
		// These are not assigned to any field; they can be reached only by their names.
		text ("PlayerNameInCurrentScore");
		text ("ScoreDiffLabel");
		image ("leadingIcon");
		image ("currentTurnIcon");
		score.achievementFirework = obj ("Firework").AddComponent<ParticleSystem> ();
		score.balloons = obj ("Balloons");
		score.balloons.SetActive (false);
		GameObject end = obj ("EndScore");
		score.endScoreSprite = end;
		score.finalScoreText = text ("FinalScore", "", end.transform);
		EndGameOnClickController stars = end.AddComponent<EndGameOnClickController> ();
		stars.startLeft = obj ("StarLeft", end.transform);
		stars.startRight = obj ("StarRight", end.transform);
		stars.smallStars = obj ("SmallStars", end.transform);
		stars.finalStar = obj ("FinalStar", end.transform);
		stars.playerNameText = text ("Winner", "", end.transform);
		// The same Roll button that DiceSpawn.RollDie listens on.
		stars.rollButton = roll;
		stars.endingGlammer = obj ("Ending", end.transform);
		stars.endingGlammer.SetActive (false);
		// Hidden along with every child made under it above.
		end.SetActive (false);
		button ("Sheet", score.ToggleUIScore);
		button ("NextPlayer", score.ShowNextPlayerScore);

		GameObject hudObject = obj ("HUD");
		for (int i = 0; i < 3; i++) {
			// Named UI_Attempt0 to UI_Attempt2 and not assigned to the HUD.
			image ("UI_Attempt" + i);
		}
		HUD hud = hudObject.AddComponent<HUD> ();
		hud.scoreUI = score;
		hud.powerUpUI = panel;
		hud.instructionLabel = text ("Instruction");
		hudObject.AddComponent<EmoteReceiver> ();

		GameObject emotePanel = obj ("EmotePanel");
		emotePanel.AddComponent<MultiPlayerOnly> ().checkNetwork = true;
		GameObject picker = obj ("Emotes", emotePanel.transform);
		picker.AddComponent<EmotesController> ().sprites = emoteSprites;
		button ("Emote", () => picker.SetActive (true), emotePanel.transform);

		// Host.busy reads NetworkConnectionController.instance whenever the scene is "Game", so
		// this object has to exist in that scene.
		obj ("Network").AddComponent<NetworkConnectionController> ();
		text ("Tutorial").gameObject.AddComponent<TutorialController> ();
		sound (null);
		GameObject light = obj ("Light");
		light.AddComponent<Light> ();
		light.AddComponent<GlowLight> ();
		GameObject marker = obj ("Marker");
		marker.transform.position = new Vector3 (0, 5, 60);
		marker.AddComponent<BounceScript> ();
		// A 300 by 300 flat box at y 150, between the camera at 200 and the table. It starts
		// disabled.
		box (obj ("ClickBlocker"), new Vector3 (0, 150, 25), new Vector3 (300, 1, 300)).enabled = false;
		// GameObject.Find works here because the object is active; only its collider was switched
		// off.
		GameObject.Find ("ClickBlocker").AddComponent<EnableClickAfterRolling> ();
		EnableOnGameMode classic = obj ("ClassicMode").AddComponent<EnableOnGameMode> ();
		classic.component = text ("ClassicLabel", "Classic").gameObject;
		classic.enabledOnGameMode = Game.GAME_MODE_CLASSIC;
		text ("Log").gameObject.AddComponent<Log> ();
		escape ("Menu");
	}

	/// <summary>
	/// Every power-up shares one spot and one 6-unit box. The object and its icon in the panel both
	/// start inactive.
	/// </summary>
	static PowerUpController powerUp (string name, int type, GameObject panel, GameObject next)
	{
		GameObject o = obj (name);
		box (o, new Vector3 (0, 3, 20), new Vector3 (6, 6, 6));
		PowerUpController p = o.AddComponent<PowerUpController> ();
		p.type = type;
		p.nextPowerUp = next;
		p.sprite = image (name + "Icon", panel.transform).gameObject;
		p.sprite.SetActive (false);
		o.SetActive (false);
		return p;
	}

	static void license ()
	{
		camera ();
		LicenseController pages = obj ("License").AddComponent<LicenseController> ();
		pages.localize = true;
		pages.startChapter = "rules";
		pages.headline = text ("Headline");
		pages.text = text ("Page");
		pages.pageIndex = text ("PageIndex");
		ButtonController next = obj ("Next").AddComponent<ButtonController> ();
		pages.nextPageButton = next.gameObject.AddComponent<Button> ();
		pages.nextPageButton.onClick.AddListener (next.nextPage);
		ButtonController prev = obj ("Prev").AddComponent<ButtonController> ();
		pages.prevPageButton = prev.gameObject.AddComponent<Button> ();
		pages.prevPageButton.onClick.AddListener (prev.prevPage);
		ButtonController back = obj ("Back").AddComponent<ButtonController> ();
		back.gameObject.AddComponent<Button> ().onClick.AddListener (back.backToMain);
		ButtonController chapter = obj ("Chapter").AddComponent<ButtonController> ();
		// Matches startChapter, so this button names the chapter that opens first.
		chapter.text = "rules";
		chapter.gameObject.AddComponent<Button> ().onClick.AddListener (chapter.ShowUnityLicense);
		// Esc leads back to the menu, as it does from the game scene.
		escape ("Menu");
	}
}
