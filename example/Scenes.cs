// The host's part: builds, in code, the scenes that the scripts load by name (there are no scene files),
// with the objects, names and fields that their scripts find or use.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects in code and fills the scripts' public fields with the objects they
/// use, since no editor data sets them.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Program indexes this array by the loaded level, so it must keep the order in which Register
	/// adds the scenes.
	/// </summary>
	public static readonly string[] names = { "start", "main", "map", "level" };

	public static void Register()
	{
		// The start scene is a single object carrying the start script.
		Host.AddScene("start", () => Obj("start").AddComponent<start>());
		Host.AddScene("main", MainMenu);
		Host.AddScene("map", Map);
		Host.AddScene("level", Level);
	}

	/// <summary>
	/// Parents the object before applying active, so its activity is judged within the hierarchy; a
	/// new object is already active, so true leaves it as it is, while false hides it and its
	/// children.
	/// </summary>
	public static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		GameObject o = new GameObject(name);
		o.transform.parent = parent?.transform;
		o.SetActive(active);
		return o;
	}

	public static T Add<T>(string name, GameObject parent = null) where T : Component => Obj(name, parent).AddComponent<T>();

	/// <summary>
	/// Sets the world position with z 0; y defaults to 0, the height that CharacterController
	/// treats as ground.
	/// </summary>
	public static GameObject At(GameObject o, float x, float y = 0)
	{
		o.transform.position = new Vector3(x, y, 0);
		return o;
	}

	/// <summary>
	/// The MainCamera tag lets Camera.main find it while it is active and enabled; z -10 puts it in
	/// front of the z 0 plane where the scene's objects stand.
	/// </summary>
	public static GameObject MainCamera(string name, bool active = true)
	{
		GameObject cam = Obj(name, null, active);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.transform.position = new Vector3(0, 0, -10);
		return cam;
	}

	/// <summary>
	/// A button is a positioned object with a BoxCollider of the default unit size, so a click hits
	/// it within half a unit of its x and of y 0.
	/// </summary>
	public static GameObject Button(string name, float x, GameObject parent = null)
	{
		GameObject o = At(Obj(name, parent), x);
		o.AddComponent<BoxCollider>();
		return o;
	}

	public static music Music()
	{
		music m = Add<music>("+SFX");
		// Range(1, 3) yields 1, 2 and 3, so the tracks track1 to track3 are built as children of
		// +SFX.
		m.musics = Enumerable.Range(1, 3).Select(i => Add<AudioSource>("track" + i, m.gameObject)).ToArray();
		return m;
	}

	static void MainMenu()
	{
		Add<AudioSource>("buttonSfx1");
		Add<main>("mainMenu");
		// Skipped when an active +SFX already exists, so returning to this scene does not build a
		// second set of tracks.
		if (!GameObject.Find("+SFX")) Music();
		GameObject cam = MainCamera("Main Camera");
		cam.AddComponent<mCamRot>();
		cam.AddComponent<sky>();
		Animator camAnim = cam.AddComponent<Animator>();
		Animator famil = Add<Animator>("famil");

		// The credit text and the return button both start hidden.
		GameObject creditTxt = Obj("creditText", null, false);
		creditReturnBut back = Button("creditReturn", -5).AddComponent<creditReturnBut>();
		back.gameObject.SetActive(false);
		creditBut credit = Button("credit", 5).AddComponent<creditBut>();
		// The chained assignments give the credit button and the return button the very same text,
		// animators and return-button object.
		credit.creditTxt = back.creditTxt = creditTxt;
		credit.camAnim = back.camAnim = camAnim;
		credit.familAnim = back.familAnim = famil;
		credit.returnBut = back.returnBut = back.gameObject;

		exit quit = Add<exit>("exit");
		quit.familAnimator = famil;
		// The famil sounds are children of famil, and the exit sounds are children of exit.
		quit.familAudio1 = Add<AudioSource>("famil1", famil.gameObject);
		quit.familAudio2 = Add<AudioSource>("famil2", famil.gameObject);
		quit.familAudio3 = Add<AudioSource>("famil3", famil.gameObject);
		quit.exitAudio1 = Add<AudioSource>("exit1", quit.gameObject);
		quit.exitAudio2 = Add<AudioSource>("exit2", quit.gameObject);
		quit.exitAudio3 = Add<AudioSource>("exit3", quit.gameObject);
	}

	// Level buttons 0 to 12 stand 2 apart on x; a click at (2 x num, 0) lands on button num.
	static void Map()
	{
		MainCamera("Main Camera");
		Add<AudioSource>("buttonSfx1");
		mapFollow follow = Add<mapFollow>("followPoint");
		// Pose i is (2 i, 0, -5), at the x of level i's button; for example, pose 5 sits at x 10,
		// the x of level5.
		follow.poses = Enumerable.Range(0, 13).Select(i => new Vector3(i * 2, 0, -5)).ToArray();
		mapLoading loading = Add<mapLoading>("loading");
		// The loading object gets its text first and is hidden afterwards.
		loading.textName = Add<TextMesh>("loadingName", loading.gameObject);
		loading.gameObject.SetActive(false);
		for (int i = 0; i < 13; i++)
		{
			levelBut b = Button("level" + i, i * 2).AddComponent<levelBut>();
			b.num = i;
			// Every level button loads the same scene, "level"; only num tells them apart.
			b.level = "level";
			b.loading = loading.gameObject;
			// The medals and the effect start hidden, and the lock starts shown.
			b.medal1 = Obj("medal1", b.gameObject, false);
			b.medal2 = Obj("medal2", b.gameObject, false);
			b.medal3 = Obj("medal3", b.gameObject, false);
			b.@lock = Obj("lock", b.gameObject);
			b.effect = Obj("effect", b.gameObject, false);
		}
	}

	static GameObject Model(string name, GameObject player)
	{
		GameObject model = Obj(name, player);
		model.AddComponent<Animation>();
		return model;
	}

	static Text Label(string name, GameObject parent) => Add<Text>(name, parent);

	// A story level: the player starts at x 0 and runs right; the enemy's trigger stands at 8, the enemy at
	// 15 walking left to 10, the level end at 30.
	static void Level()
	{
		if (!GameObject.Find("+SFX")) Music();
		// The sound sources are root objects named as listed.
		foreach (string s in new[] { "sfxJump", "sfxSword", "sfxSpell", "sfxDie", "sfxDieFe", "sfxCoin", "gorazHit", "gorazDie", "gorazKill" })
			Add<AudioSource>(s);
		Add<AdadPlugin>("AdadPlugin");
		Add<GPG>("GPG");
		Add<unityAds>("unityAds");
		Add<soomla>("soomla");

		GameObject cam = MainCamera("Main Camera");
		// The story camera follows with SmoothFollow2D; camEndless is also tagged MainCamera but
		// is built inactive, so Camera.main skips it until it is activated.
		SmoothFollow2D follow = cam.AddComponent<SmoothFollow2D>();
		GameObject camEndless = MainCamera("camEndless", false);

		GameObject player = Obj("Player");
		player.tag = "Player";
		SidescrollControl control = player.AddComponent<SidescrollControl>();
		deathTrigger death = player.AddComponent<deathTrigger>();
		BoxCollider box = player.AddComponent<BoxCollider>();
		// The player's box is a trigger, and its rigidbody has gravity off, so stepping the
		// rigidbody adds no fall of its own.
		box.isTrigger = true;
		player.AddComponent<Rigidbody>().useGravity = false;
		control.thirdPController = player.AddComponent<thirdP>();
		// thirdP is added but left disabled; only SidescrollControl holds a reference to it.
		control.thirdPController.enabled = false;
		control.male = death.male = Model("male", player);
		control.female = death.female = Model("female", player);
		// A single followPoint, a child of the player, serves as the controller's follow point and
		// the camera's target; manager gets the same transform below.
		control.followPoint = follow.target = Obj("followPoint", player).transform;
		control.deathTriggerCollider = box;
		control.swordTrail = Obj("swordTrail", player, false);
		control.swordTransform = player.transform;
		control.spellEffectR = Obj("spellR");
		control.spellEffectL = Obj("spellL");
		// The controller starts disabled; canvasActions and startPlayer on the canvas both hold
		// it.
		control.enabled = false;
		death.camSmooth = follow;
		death.blood = Obj("blood", null, false);
		death.respawnEffect = Obj("respawnEffect", null, false);

		// The canvas and its GameButtons start inactive.
		GameObject canvas = Obj("Canvas", null, false);
		canvasActions actions = canvas.AddComponent<canvasActions>();
		startPlayer tap = canvas.AddComponent<startPlayer>();
		startButton hud = canvas.AddComponent<startButton>();
		GameObject buttons = Obj("GameButtons", canvas, false);
		actions.controller = tap.controller = control;
		actions.gameButtons = tap.gameButts = buttons;
		actions.startButton = Obj("startButton", canvas);
		actions.pauseMenu = hud.pauseMenu = Obj("PauseMenu", canvas, false);
		actions.coinText = Label("coinText", canvas);
		actions.coinTextSpell = Label("coinTextSpell", canvas);
		foreach (string offer in new[] { "ala", "crash", "rate", "fb" })
		{
			// Reflection fills the fields ala, crash, rate and fb and their Spell twins; a name
			// without a matching public field makes GetField return null, and the SetValue call
			// then throws.
			typeof(canvasActions).GetField(offer).SetValue(actions, Obj(offer, canvas));
			typeof(canvasActions).GetField(offer + "Spell").SetValue(actions, Obj(offer + "Spell", canvas));
		}
		actions.spellMenu = Obj("spellMenu", canvas, false);
		actions.tapsellErrorUI = Obj("tapsellError", canvas, false);
		// startPlayer's animator is the Animation on the female model.
		tap.charAnimator = control.female.GetComponent<Animation>();
		hud.jumpButton = Obj("jump", buttons);
		hud.slideButton = Obj("slide", buttons);
		hud.attackButton = Obj("attack", buttons);
		hud.hc = Obj("hc", canvas);
		// The pause button is shared by startButton and deathTrigger.
		hud.pauseButton = death.pauseButt = Obj("PauseButton", canvas);
		hud.retryButton = Obj("retry", canvas);
		death.gameUi = Obj("gameUi", canvas);
		death.timerUi = Obj("timerUi", canvas);
		death.killsUi = Obj("killsUi", canvas);
		death.starsUi = Obj("starsUi", canvas);
		saveMeEnable save = Add<saveMeEnable>("saveMe", canvas);
		// saveMe gets the same four offer objects as canvasActions, so both scripts act on one
		// set.
		save.ala = actions.ala;
		save.crash = actions.crash;
		save.rate = actions.rate;
		save.fb = actions.fb;
		death.saveUi = save.gameObject;
		// saveMe and End Endless are built active, then hidden once their fields are set.
		save.gameObject.SetActive(false);
		endEndless endless = Add<endEndless>("End Endless", canvas);
		endless.killsText = Label("endlessKills", endless.gameObject);
		endless.starsText = Label("endlessStars", endless.gameObject);
		death.endlessUi = endless.gameObject;
		endless.gameObject.SetActive(false);

		manager m = Add<manager>("manager");
		// The manager gets thirteen inactive children, level0 to level12, plus three hidden swords
		// under each model.
		m.levels = Enumerable.Range(0, 13).Select(i => Obj("level" + i, m.gameObject, false)).ToArray();
		m.swords = Enumerable.Range(0, 3).Select(i => Obj("sword" + i, control.male, false)).ToArray();
		m.swordsFemale = Enumerable.Range(0, 3).Select(i => Obj("swordFe" + i, control.female, false)).ToArray();
		// This scene builds exactly one enemy, below.
		m.totalKills = 1;
		m.killsText = Label("killsText", canvas);
		m.pointsText = Label("pointsText", canvas);
		m.canvas = canvas;
		m.followPoint = control.followPoint;
		m.followpointPos2 = new Vector3(2, 1, 0);
		m.camPos1 = Obj("camPos1").transform;
		m.camPos2 = Obj("camPos2").transform;
		// camPos1 stays at the origin, while camPos2 is moved to (0, 5, -20).
		m.camPos2.position = new Vector3(0, 5, -20);
		m.camFov2 = 40;
		m.spellButton = Obj("spellButton", canvas, false);
		m.effect1 = Obj("effect1", control.male, false);
		m.effect2 = Obj("effect2", control.male, false);
		m.effect1Fe = Obj("effect1Fe", control.female, false);
		m.effect2Fe = Obj("effect2Fe", control.female, false);
		m.camStory = cam;
		m.camEndless = camEndless;
		m.butL = Obj("butL", buttons);
		m.butR = Obj("butR", buttons);
		// butLR and butRR start hidden, while butL, butR and butRun are shown.
		m.butLR = Obj("butLR", buttons, false);
		m.butRR = Obj("butRR", buttons, false);
		m.butRun = Obj("butRun", buttons);

		endMenuBijan end = Add<endMenuBijan>("endMenu", canvas);
		end.achId = "ACH_LEVEL_DONE";
		end.ach1 = Obj("ach1", end.gameObject, false);
		end.ach2 = Obj("ach2", end.gameObject, false);
		end.ach3 = Obj("ach3", end.gameObject, false);
		// Medal builds each star inactive, so all three medals start hidden.
		end.medal1 = Medal("medal1", end.gameObject);
		end.medal2 = Medal("medal2", end.gameObject);
		end.medal3 = Medal("medal3", end.gameObject);
		hud.endMenu = end.gameObject;
		end.gameObject.SetActive(false);

		timer clock = Add<timer>("timer");
		clock.endMenu = end.gameObject;
		// tap.timer gets the timer's object, not the timer component.
		clock.targetTime = 30;
		tap.timer = clock.gameObject;

		GameObject enemy = At(Obj("enemy"), 15);
		// This is a turn of -90 degrees about y; Translate applies the rotation, so a move of d
		// along local z becomes (-d, 0, 0) in the world, toward the player.
		enemy.transform.rotation = new Quaternion(0, -0.7071f, 0, 0.7071f);
		enemy.AddComponent<Animation>();
		enemy.AddComponent<Rigidbody>().useGravity = false;
		BoxCollider enemyBox = enemy.AddComponent<BoxCollider>();
		enemy1 e = enemy.AddComponent<enemy1>();
		e.speedZ = 3;
		e.dZ = 5;
		// The enemy has two life objects as children.
		e.lives = new[] { Obj("life0", enemy), Obj("life1", enemy) };
		e.blood = Obj("enemyBlood", enemy, false);
		e.pointEffect = Obj("pointEffect", null, false);
		// The trigger holds both the enemy script and the enemy's collider.
		enemyRunTrigger run = Button("enemyRun", 8).AddComponent<enemyRunTrigger>();
		run.enemy = e;
		run.enemyCollider = enemyBox;

		// The level end's canvas field takes the startButton component, whose endMenu is the end
		// menu built above.
		Button("levelEnd", 30).AddComponent<levelEnd>().canvas = hud;
	}

	static GameObject Medal(string name, GameObject parent)
	{
		starEnable star = Add<starEnable>(name, parent);
		star.sprite = star.gameObject.AddComponent<SpriteRenderer>();
		star.transform.localScale = new Vector3(1, 1, 1);
		// The scale starts at 1, with a target of 0.5 on x and y; both effects are root objects
		// that start hidden.
		star.targetLocalScaleX = star.targetLocalScaleY = 0.5f;
		star.effect = Obj(name + "Effect", null, false);
		star.pointEffect = Obj(name + "Point", null, false);
		star.gameObject.SetActive(false);
		return star.gameObject;
	}
}
