/*
 * Checks the level scripts in a running level: manager setup, SidescrollControl movement and
 * combat, the endless lanes, canvasActions menus and offers, and deathTrigger's death and revival.
 * Most tests start with Level, which builds the level scene and returns the player. Optional
 * arguments pick the level index and sex, and whether the opening tap happens. PlayerPrefs values
 * are set before Level when startup reads them, and read back afterwards to check coin arithmetic.
 * Printed captures console output, so calls that only log are checked by their text.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scenes;

public class LevelTests : Game
{
	[Fact]
	public void ManagerSetsUpTheLevelSwordPowerCameraAndKills()
	{
		// Power 2 and sword 2 are set before Level so the manager reads them at startup.
		PlayerPrefs.SetInt("power", 2);
		PlayerPrefs.SetInt("currentSword", 2);
		Level(9, sex: 1, tap: false);
		manager m = Get<manager>("manager");
		// sex: 1 selects the male set: swords[2] shows and swordsFemale[0] stays hidden. Only the
		// chosen level, here 9, is active.
		Assert.True(m.levels[9].activeSelf && m.swords[2].activeSelf && m.spellButton.activeSelf && m.effect2.activeSelf);
		Assert.False(m.effect1.activeSelf || m.swordsFemale[0].activeSelf || m.levels[12].activeSelf);
		// The kill counter starts as "0 / 1".
		Assert.Equal("0 / 1", m.killsText.text);
		Assert.True(m.canvas.activeSelf);
		Assert.Equal(CameraClearFlags.SolidColor, Camera.main.clearFlags);
		Assert.Equal(40, Camera.main.fieldOfView);
		Assert.Equal(-20, Camera.main.transform.position.z);
		Assert.Equal(2, m.followPoint.localPosition.x);
	}

	[Fact]
	public void Level12_RunsTheEndlessBranch()
	{
		// Printed captures what Level writes to the console.
		string printed = Printed(() => Level(12, tap: false));
		manager m = Get<manager>("manager");
		Assert.True(m.levels[12].activeSelf && m.camEndless.activeSelf && m.butLR.activeSelf && m.butRR.activeSelf);
		Assert.False(m.camStory.activeSelf || m.butL.activeSelf || m.butR.activeSelf || m.butRun.activeSelf);
		Assert.Contains("GPG: unlock achievement ACHIEVEMENT_ID_PLACEHOLDER", printed);
		// Loading level 4 afterwards sets a 60° field of view, unlike level 9's 40.
		Level(4, tap: false);
		Assert.Equal(CameraClearFlags.SolidColor, Camera.main.clearFlags);
		Assert.Equal(60, Camera.main.fieldOfView);
	}

	[Fact]
	public void MovingByKeysAndButtonsTurnsLeadsRunsSitsSlidesAndResets()
	{
		// Power 1 before Level makes gotPower true.
		PlayerPrefs.SetInt("power", 1);
		SidescrollControl p = Level(sex: 1);
		Assert.True(p.male.activeSelf && p.gotPower);
		Assert.False(p.female.activeSelf);
		Assert.Same(p.male.GetComponent<Animation>(), p.charAnimator);
		Host.Seconds(1);
		// One second of running at the starting speed of 4 puts the player between 3.9 and 4.3.
		Assert.InRange(p.transform.position.x, 3.9f, 4.3f);
		// Releasing the right button stops the auto-run, so the keys alone steer.
		p.buttonRUp();
		Host.Press(KeyCode.A);
		// Nine frames with A held turn the player to 0° and move the follow point to x -3, leading
		// the camera left.
		Host.Frames(9);
		Assert.Equal(0, p.currentDegree);
		Assert.Equal(-3, p.followPoint.localPosition.x);
		Assert.True(p.isL && p.transform.position.x < 4);
		Host.Release(KeyCode.A);
		p.buttonR();
		Host.Frames(9);
		// Nine frames after buttonR turn the player to 180° with the follow point at x 4.4.
		Assert.Equal(180, p.currentDegree);
		Assert.Equal(4.4f, p.followPoint.localPosition.x);
		p.buttonL();
		Assert.True(p.moveL && !p.moveR && p.isL);
		p.buttonLUp();
		float x = p.transform.position.x;
		Host.Frames(5);
		// After buttonLUp the x position is unchanged over five frames, so releasing stops
		// movement.
		Assert.Equal(x, p.transform.position.x);
		// The run button toggles the speed between 6 and 4.
		p.runButtonEvent();
		Assert.Equal(6, p.speed);
		p.runButtonEvent();
		Assert.Equal(4, p.speed);
		p.doSprint();
		Assert.Equal("sprintSword", p.currentMoveAnim);
		CharacterController body = p.GetComponent<CharacterController>();
		// Sitting shrinks the CharacterController to height 0.5 and a second press restores 2;
		// sliding also sets 0.5.
		p.sitButton();
		Assert.Equal(0.5f, body.height);
		p.sitButton();
		Assert.Equal(2, body.height);
		p.slideButtonEvent();
		Assert.True(p.canSlide);
		Assert.Equal(0.5f, body.height);
		// reset returns the speed to 4 and the move animation to runSword.
		p.reset();
		Assert.Equal(4, p.speed);
		Assert.Equal("runSword", p.currentMoveAnim);
	}

	[Fact]
	public void AttackOpensAKillWindowAndTheSpellIsCastLater()
	{
		SidescrollControl p = Level();
		p.attackButtonEvent();
		Assert.True(Get<AudioSource>("sfxSword").isPlaying);
		Host.Frames();
		// The kill window opens on the next frame and is still open at 0.55 s. It has closed by
		// 0.65 s, and isAttacking is cleared with it.
		Assert.True(p.canKill);
		Host.Seconds(0.55f);
		Assert.True(p.canKill);
		Host.Seconds(0.1f);
		Assert.False(p.canKill || p.isAttacking);
		p.spellButtonEvent();
		Assert.True(Get<AudioSource>("sfxSpell").isPlaying);
		// The spell sound starts at once, but the spellR clone appears only between 0.35 and 0.45
		// s.
		Host.Seconds(0.35f);
		Assert.Null(Find("spellR(Clone)"));
		Host.Seconds(0.1f);
		Assert.NotNull(Find("spellR(Clone)"));
	}

	[Fact]
	public void KillWindow_AirborneAttackHangsUntilTheWindowEndsAndSittingBlocksIt()
	{
		SidescrollControl p = Level();
		// An attack while sitting opens no kill window.
		p.sitButton();
		p.attackButtonEvent();
		Host.Frames();
		Assert.False(p.canKill);
		p.sitButton();
		p.jumpButton();
		Host.Frames(5);
		p.attackButtonEvent();
		// An airborne attack lowers gravity to -5 so the player hangs. A second attack 0.3 s later
		// does not stretch the window, which has closed with gravity back at -9.8 by 0.65 s.
		Assert.Equal(-5, Physics.gravity.y);
		Host.Seconds(0.3f);
		p.attackButtonEvent();
		Host.Seconds(0.35f);
		Assert.False(p.canKill);
		Assert.Equal(-9.8f, Physics.gravity.y);
		p.jumpButton();
		Host.Seconds(0.5f);
		p.attackButtonEvent();
		Host.Seconds(0.4f);
		// Sliding during an attack's window closes it by the next frame and restores gravity.
		p.slideButtonEvent();
		Assert.True(p.isSliding);
		Host.Frames();
		Assert.False(p.canKill);
		Assert.Equal(-9.8f, Physics.gravity.y);
	}

	[Fact]
	public void EndlessLanesAndTheThirdPersonAndDirectionSwitches()
	{
		SidescrollControl p = Level(12);
		thirdP lanes = p.thirdPController;
		// Level 12 enables the lane controller and starts at speed 6.
		Assert.True(lanes.enabled);
		Assert.Equal(6, p.speed);
		p.buttonRUp();
		Host.Seconds(1.5f);
		Assert.True(p.moveR);
		// Two lefts from the middle leave pos at -1, so the lane index stops at -1. Two rights
		// likewise stop at 1.
		p.thirdPLeft();
		p.thirdPLeft();
		Assert.True(p.isLe);
		Assert.Equal(-1, lanes.pos);
		float z = p.transform.position.z;
		Host.Frames(13);
		// Thirteen frames move z by 13 × 0.15 = 1.95, checked to three decimals.
		Assert.Equal(z + 13 * 0.15f, p.transform.position.z, 3);
		p.thirdPRight();
		p.thirdPRight();
		Assert.True(p.isRi && !p.isLe);
		Assert.Equal(1, lanes.pos);
		// One left from lane 1 returns to the middle. Fourteen frames later the test expects z
		// -0.769.
		p.thirdPLeft();
		Host.Frames(14);
		Assert.True(p.isMi);
		Assert.Equal(-0.769f, p.transform.position.z, 3);

		Collider body = p.GetComponent<BoxCollider>();
		// goThird is wired to the endless camera and an inactive second camera. The second
		// camera's rotation script starts disabled so the switch can be seen.
		goThird third = Button("third", 0).AddComponent<goThird>();
		third.controller = p;
		third.thirdPController = lanes;
		third.cam1 = Find("camEndless");
		third.cam2 = Obj("cam2", null, false);
		third.cam2Rotate = third.cam2.AddComponent<mCamRot>();
		third.cam2Rotate.enabled = false;
		p.reset();
		Host.Enter(body, third.gameObject);
		// Entering goThird switches to third person, swaps cam1 for cam2, enables cam2's rotation
		// and keeps speed 6 after the reset.
		Assert.True(p.isThirdP && third.cam2Rotate.enabled && third.cam2.activeSelf);
		Assert.False(third.cam1.activeSelf);
		Assert.Equal(6, p.speed);

		// camSmoothAim starts at x 2 so the direction change can be seen mirroring it to -2.
		Obj("camSmoothAim").transform.localPosition = new Vector3(2, 0, 0);
		changeDir back = Button("back", 0).AddComponent<changeDir>();
		back.dir = 2;
		Host.Frames();
		Host.Enter(body, back.gameObject);
		Assert.False(p.isForward);
		Assert.Equal(-2, Find("camSmoothAim").transform.localPosition.x);
	}

	[Fact]
	public void TheFirstTapStartsTheRunAndTutorsSlowAndStopIt()
	{
		SidescrollControl p = Level(tap: false);
		// Without a tap the player stays disabled for a second and the game buttons do not exist
		// yet.
		Host.Seconds(1);
		Assert.False(p.enabled);
		Assert.Null(Find("GameButtons"));
		// The first click starts the run, brings in GameButtons and disables startPlayer so later
		// taps do nothing.
		Host.Click(0, 0);
		Assert.True(p.enabled && p.moveR && Find("GameButtons"));
		Assert.False(Get<startPlayer>("Canvas").enabled);

		GameObject board = Button("board", 0);
		board.AddComponent<Animator>();
		board.AddComponent<tutor>();
		board.SetActive(false);
		tutorTrigger trigger = Button("tutorTrigger", 0).AddComponent<tutorTrigger>();
		trigger.tutor = board;
		// isEnd is set on the trigger. The board starts inactive and is shown on contact.
		trigger.isEnd = true;
		Host.Frames();
		Collider body = p.GetComponent<BoxCollider>();
		Host.Enter(body, trigger.gameObject);
		Assert.True(board.activeSelf);
		// The tutor slows time to 0.5 and freezes the player and camera follow. It also removes
		// the game and pause buttons.
		Assert.Equal(0.5f, Time.timeScale);
		Assert.False(p.enabled || Get<SmoothFollow2D>("Main Camera").enabled);
		Assert.Null(Find("GameButtons"));
		Assert.Null(Find("PauseButton"));
		// Touching the board restores full speed and plays its closing animation.
		Host.Enter(body, board);
		Assert.Equal(1, Time.timeScale);
		Assert.True(board.GetComponent<Animator>().IsPlaying("panelpClose"));
	}

	[Fact]
	public void CanvasStartsPausesResumesRetriesAndLeaves()
	{
		SidescrollControl p = Level();
		canvasActions c = Get<canvasActions>("Canvas");
		// The auto-run is stopped first so StartButton is what sets moveR.
		p.buttonRUp();
		c.StartButton();
		Assert.True(c.gameButtons.activeSelf && p.moveR);
		Assert.False(c.startButton.activeSelf);
		Host.Frames();
		c.PauseButton();
		Assert.True(c.pauseMenu.activeSelf);
		Assert.Equal(0, Time.timeScale);
		float x = p.transform.position.x;
		// While paused at time scale 0, ten frames leave x unchanged; after resuming, ten frames
		// move the player on.
		Host.Frames(10);
		Assert.Equal(x, p.transform.position.x);
		c.ResumeButton();
		Assert.False(c.pauseMenu.activeSelf);
		Host.Frames(10);
		Assert.True(p.transform.position.x > x);
		c.PauseButton();
		// Retry while paused must restore time scale 1 before the reload replaces the player.
		c.RetryButton();
		Assert.Equal(1, Time.timeScale);
		Host.Frames(2);
		Assert.NotSame(p, Get<SidescrollControl>("Player"));
		Get<canvasActions>("Canvas").MenuButton();
		Host.Frames();
		Assert.Equal("main", names[Application.loadedLevel]);

		Level(tap: false);
		Time.timeScale = 0;
		// The static music flag is cleared so the check proves exit turns it back on.
		music.isPlaying = false;
		Get<canvasActions>("Canvas").exit();
		Assert.Equal(1, Time.timeScale);
		Assert.True(music.isPlaying);
		Host.Frames();
		Assert.Equal("main", names[Application.loadedLevel]);
	}

	[Fact]
	public void OffersPayCoinsOnceAndAdsAndPurchasesGoThroughThePlugins()
	{
		PlayerPrefs.SetInt("coins", 250);
		Level(tap: false);
		canvasActions c = Get<canvasActions>("Canvas");
		Assert.Equal("250", c.coinText.text);
		// Each offer pays once: installAla adds 50 to reach 300.
		c.installAla();
		Assert.Equal("300", c.coinText.text);
		string printed = Printed(() => { c.rateApp(); c.like(); c.installCrash(); });
		// Each of the three calls opens one URL. Coins go from 300 to 550, so those three add 250
		// between them.
		Assert.Equal(3, printed.Split("OpenURL").Length - 1);
		Assert.Equal(550, PlayerPrefs.GetInt("coins"));
		Assert.Equal("550", c.coinText.text);
		Assert.False(c.ala.activeSelf || c.alaSpell.activeSelf || c.rate.activeSelf || c.fb.activeSelf || c.crashSpell.activeSelf);
		// The bitwise AND is 1 only if every flag has its low bit set, so all four offers must be
		// marked taken.
		Assert.Equal(1, PlayerPrefs.GetInt("ala") & PlayerPrefs.GetInt("rate") & PlayerPrefs.GetInt("fb") & PlayerPrefs.GetInt("crash"));
		Assert.True(c.sfxGetCoin.isPlaying);

		// iAP with no payment adds nothing. Once soomla.paid is true it adds 1000 coins and
		// addCount reads 1000.
		c.iAP();
		Assert.Equal(550, PlayerPrefs.GetInt("coins"));
		soomla.paid = true;
		c.iAP();
		Assert.Equal(1550, PlayerPrefs.GetInt("coins"));
		Assert.Equal(1000, PlayerPrefs.GetInt("addCount"));
		// An ad adds 100 coins and 1 to addCount, and both coin texts show the new total of 1650.
		c.showAdd();
		Assert.Equal(1650, PlayerPrefs.GetInt("coins"));
		Assert.Equal(1001, PlayerPrefs.GetInt("addCount"));
		Assert.Equal("1650", c.coinText.text);
		Assert.Equal("1650", c.coinTextSpell.text);
		Assert.Contains("GPG: leaderboard", Printed(c.ShowLB));
		// The error callback only shows tapsellErrorUI.
		c.TapsellError();
		Assert.True(c.tapsellErrorUI.activeSelf);
	}

	[Fact]
	public void SaveMe_ShowsTheNextOfferForEachOneTaken()
	{
		Level(tap: false);
		canvasActions c = Get<canvasActions>("Canvas");
		// With three offers taken and rate hidden, showing the save prompt brings back only the
		// untaken rate offer.
		PlayerPrefs.SetInt("ala", 1);
		PlayerPrefs.SetInt("crash", 1);
		PlayerPrefs.SetInt("fb", 1);
		c.rate.SetActive(false);
		Find("Player").GetComponent<deathTrigger>().saveUi.SetActive(true);
		Assert.False(c.ala.activeSelf || c.crash.activeSelf || c.fb.activeSelf);
		Assert.True(c.rate.activeSelf);
	}

	[Fact]
	public void TheLockedSpellOpensTheMenuWhichUnlocksItFor100Coins()
	{
		SidescrollControl p = Level();
		canvasActions c = Get<canvasActions>("Canvas");
		p.spellActive = false;
		// A locked spell opens the spell menu and freezes time without playing the spell sound.
		p.spellButtonEvent();
		Assert.True(c.spellMenu.activeSelf);
		Assert.Equal(0, Time.timeScale);
		Assert.False(Get<AudioSource>("sfxSpell").isPlaying);
		// 99 coins are refused, leaving the menu open. With 120 the unlock costs 100 and leaves
		// 20, closes the menu, resumes time and casts the spell.
		PlayerPrefs.SetInt("coins", 99);
		c.spellActive();
		Assert.True(c.spellMenu.activeSelf);
		Assert.Equal(0, Time.timeScale);
		c.spellActiveNo();
		Assert.False(c.spellMenu.activeSelf);
		Assert.Equal(1, Time.timeScale);
		c.openSpellMenu();
		PlayerPrefs.SetInt("coins", 120);
		c.spellActive();
		Assert.False(c.spellMenu.activeSelf);
		Assert.Equal(1, Time.timeScale);
		Assert.True(p.spellActive && Get<AudioSource>("sfxSpell").isPlaying);
		Assert.Equal(20, PlayerPrefs.GetInt("coins"));
		Assert.Equal("20", c.coinText.text);
	}

	/// <summary>
	/// Makes a collider object whose tag equals its name, for tests that touch the player with a
	/// tagged killer.
	/// </summary>
	static GameObject Tagged(string tag)
	{
		GameObject o = Button(tag, 0);
		o.tag = tag;
		return o;
	}

	[Fact]
	public void DeathShowsTheSavePromptAndRevivalNeeds100Coins()
	{
		SidescrollControl p = Level();
		deathTrigger d = p.GetComponent<deathTrigger>();
		Host.Seconds(1);
		Host.Enter(Tagged("killer").GetComponent<Collider>(), p.gameObject);
		Assert.False(p.enabled || d.gameUi.activeSelf || d.pauseButt.activeSelf);
		Assert.True(Get<AudioSource>("sfxDieFe").isPlaying && d.animator.IsPlaying("die2") && Find("blood(Clone)"));
		// After death the player's BoxCollider is no longer a trigger; revival makes it one again.
		Assert.False(p.GetComponent<BoxCollider>().isTrigger);
		// The save prompt is still hidden at 1.9 s and shows by 2.0 s.
		Host.Seconds(1.9f);
		Assert.False(d.saveUi.activeSelf);
		Host.Seconds(0.1f);
		Assert.True(d.saveUi.activeSelf);

		// 99 coins are refused: the prompt stays and the coins are untouched.
		PlayerPrefs.SetInt("coins", 99);
		d.saveYes();
		Assert.True(d.saveUi.activeSelf);
		Assert.Equal(99, PlayerPrefs.GetInt("coins"));
		// 150 coins pay 100, leaving 50. The player revives at x 0 without running, and a respawn
		// effect is spawned.
		PlayerPrefs.SetInt("coins", 150);
		Assert.Contains("GPG: unlock achievement YOUR_ACHIEVEMENT_ID", Printed(d.saveYes));
		Assert.Equal(50, PlayerPrefs.GetInt("coins"));
		Assert.False(d.saveUi.activeSelf || p.moveR);
		Assert.True(p.enabled && d.gameUi.activeSelf && p.GetComponent<BoxCollider>().isTrigger);
		Assert.Equal(0, p.transform.position.x);
		Assert.NotNull(Find("respawnEffect(Clone)"));

		// Declining reloads the level, so a new deathTrigger is found a frame later.
		d.saveNo();
		Host.Frames();
		Assert.NotSame(d, Get<deathTrigger>("Player"));
	}

	[Fact]
	public void DeathGuard_OnlyTheFirstDeathRunsUntilTheRevival()
	{
		SidescrollControl p = Level();
		deathTrigger d = p.GetComponent<deathTrigger>();
		Host.Enter(Tagged("enemy").GetComponent<Collider>(), p.gameObject);
		Host.Enter(Tagged("fall").GetComponent<Collider>(), p.gameObject);
		// Enemy, fall and a direct Died call follow the first death.
		d.StartCoroutine(d.Died());
		Assert.True(d.camSmooth.yFollow == false && Find("blood(Clone)"));
		// The blood clone is renamed, so any clone found afterwards must come from a later death.
		Find("blood(Clone)").name = "first";
		Host.Enter(Tagged("killer").GetComponent<Collider>(), p.gameObject);
		// A killer touch during the same death spawns no second blood clone.
		Assert.Null(Find("blood(Clone)"));
		Host.Seconds(2);
		d.reborn();
		d.camSmooth.yFollow = true;
		// After reborn, a fall stops vertical camera follow at once. The player stays enabled for
		// under 0.5 s, then is disabled and the save prompt shows.
		Host.Enter(Find("fall").GetComponent<Collider>(), p.gameObject);
		Assert.False(d.camSmooth.yFollow);
		Assert.True(p.enabled);
		Assert.Null(Find("blood(Clone)"));
		Host.Seconds(0.5f);
		Assert.False(p.enabled);
		Assert.True(d.saveUi.activeSelf);
	}
}
