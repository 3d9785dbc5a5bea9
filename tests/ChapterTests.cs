/*
 * Exercises the chapter gameplay scripts through the harness inherited from Game. Each test builds
 * a level or bare objects with Level, Add, Button and Obj, and wires the script's public fields by
 * hand. It then drives the script with Host.Enter, Host.Click, Host.Frames and Host.Seconds and
 * checks active states, audio, animations, counters and scene loads. Host.Seconds is what lets
 * delayed coroutines fire, so assertions on either side of a wait bracket when a delay ends.
 * Shared globals such as Time.timeScale and Physics.gravity are set to odd values first, so the
 * test can see the scripts restore them.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scenes;

public class ChapterTests : Game
{
	[Fact]
	public void HudStartsPausesResumesRetriesLeavesAndEnds()
	{
		// tap: false leaves the run unstarted, so startButtonEvent is what enables the player and
		// shows the game buttons.
		SidescrollControl p = Level(tap: false);
		startButton hud = Get<startButton>("Canvas");
		hud.startButtonEvent();
		Assert.True(p.enabled && hud.jumpButton.activeSelf && hud.attackButton.activeSelf && hud.pauseButton.activeSelf);
		Assert.False(hud.hc.activeSelf);
		hud.pauseButtonEvent();
		Assert.Equal(0, Time.timeScale);
		Assert.True(hud.pauseMenu.activeSelf);
		Assert.False(hud.jumpButton.activeSelf || hud.pauseButton.activeSelf);
		hud.resumeButtonEvent();
		Assert.Equal(1, Time.timeScale);
		Assert.True(hud.jumpButton.activeSelf && hud.retryButton.activeSelf);
		// A zero time scale and a skewed gravity are set first, so the next assertions prove
		// homeButtonEvent restores both rather than finding them already normal.
		Time.timeScale = 0;
		Physics.gravity = new Vector3(3, -5, 0);
		hud.homeButtonEvent();
		Assert.Equal(1, Time.timeScale);
		// Gravity is compared as strings so tiny float differences in the components cannot fail
		// the check.
		Assert.Equal(new Vector3(0, -9.8f, 0).ToString(), Physics.gravity.ToString());
		Physics.gravity = new Vector3(3, -5, 0);
		hud.retryButtonEvent();
		Assert.Equal(-9.8f, Physics.gravity.y);
		// Two frames give the retry reload time to replace the scene, so a different
		// SidescrollControl instance is expected.
		Host.Frames(2);
		Assert.NotSame(p, Get<SidescrollControl>("Player"));
		// The canvas is fetched again because the reload replaced the old one.
		hud = Get<startButton>("Canvas");
		// Reaching levelEnd shows the end menu, removes the player and hides the in-run buttons.
		Host.Enter(Body, Find("levelEnd"));
		Assert.True(hud.endMenu.activeSelf);
		Assert.Null(Find("Player"));
		Assert.False(hud.jumpButton.activeSelf || hud.retryButton.activeSelf);
		// nextLevel is pointed at "map" and time is frozen, so the check proves nextButtonEvent
		// both resumes time and loads that scene a frame later.
		hud.nextLevel = "map";
		Time.timeScale = 0;
		hud.nextButtonEvent();
		Assert.Equal(1, Time.timeScale);
		Host.Frames();
		Assert.Equal("map", names[Application.loadedLevel]);
	}

	/// <summary>
	/// Creates the objects hudManager looks up by name, the two coin texts and the coin sound, with
	/// the manager itself added last.
	/// </summary>
	static hudManager Hud()
	{
		Add<Text>("coinText");
		Add<Text>("coinText2");
		Add<AudioSource>("audioCoin");
		return Add<hudManager>("hudManager");
	}

	[Fact]
	public void CoinsJarsAndRoofsCountOnceIntoTheHud()
	{
		SidescrollControl p = Level();
		hudManager hud = Hud();
		coin one = Button("coin", 0).AddComponent<coin>();
		coin2 two = Button("coin2", 0).AddComponent<coin2>();
		koozeh jar = Button("jar", 0).AddComponent<koozeh>();
		(jar.coins, jar.animName) = (5, "break");
		jar.gameObject.AddComponent<Animator>();
		koozeh roof = Button("roof", 0).AddComponent<koozeh>();
		(roof.isRoofBreak, roof.animName) = (true, "fall");
		roof.gameObject.AddComponent<Animator>();
		// One frame lets the new scripts run their startup before any contact.
		Host.Frames();
		Host.Enter(Body, one.gameObject);
		Assert.False(one.gameObject.activeSelf);
		Assert.True(Get<AudioSource>("audioCoin").isPlaying);
		Host.Enter(Body, two.gameObject);
		// One coin and one coin2 leave both texts at 1, so each kind has its own count.
		Assert.Equal("1", Get<Text>("coinText").text);
		Assert.Equal("1", Get<Text>("coinText2").text);
		// A plain touch, and a touch while sliding in the air, both leave coin1 at 1, so the jar
		// pays out only on a later grounded slide.
		Host.Enter(Body, jar.gameObject);
		Assert.Equal(1, hud.coin1);
		p.slideButtonEvent();
		p.jumpButton();
		Host.Enter(Body, jar.gameObject);
		Assert.Equal(1, hud.coin1);
		Host.Seconds(2);
		p.slideButtonEvent();
		Host.Enter(Body, jar.gameObject);
		Host.Enter(Body, jar.gameObject);
		// 1 earlier coin plus the jar's 5 gives 6, even though the jar was hit twice, so it pays
		// only once.
		Assert.Equal("6", Get<Text>("coinText").text);
		Assert.True(jar.GetComponent<Animator>().IsPlaying("break"));
		Host.Enter(Body, roof.gameObject);
		Assert.True(roof.GetComponent<Animator>().IsPlaying("fall"));
		// The roof disables its own collider, so it cannot fall again.
		Assert.False(roof.GetComponent<BoxCollider>().enabled);
	}

	[Fact]
	public void TheBigKeyOpensADoorAndADoorWithoutAKeySendsThePlayerBack()
	{
		SidescrollControl p = Level();
		score count = Add<score>("score");
		bigKey key = Button("key", 0).AddComponent<bigKey>();
		key.gameObject.AddComponent<SpriteRenderer>();
		(key.score, key.sideScroll, key.keyLight) = (count, p, Add<SpriteRenderer>("keyLight").gameObject);
		(key.keyAudio1, key.keyAudio2, key.keyAudio3) = (Add<AudioSource>("k1"), Add<AudioSource>("k2"), Add<AudioSource>("k3"));
		// Touching the key hides its sprite and plays keyAudio1 at once. After 0.5 s bigKey is 1
		// and exactly one of the two follow-up sounds plays. At 2 s the sprite shows again.
		Host.Enter(Body, key.gameObject);
		Assert.False(key.GetComponent<SpriteRenderer>().enabled);
		Assert.True(key.keyAudio1.isPlaying);
		Host.Seconds(0.5f);
		Assert.Equal(1, count.bigKey);
		Assert.True(key.keyAudio2.isPlaying ^ key.keyAudio3.isPlaying);
		Host.Seconds(1.5f);
		Assert.True(key.GetComponent<SpriteRenderer>().enabled);

		door gate = Button("door", 0).AddComponent<door>();
		(gate.score, gate.dar, gate.darL, gate.darR, gate.flowers) = (count, Obj("dar"), Obj("darL", null, false), Obj("darR", null, false), Obj("flowers", null, false));
		(gate.doorAudio, gate.doorAudio1, gate.doorAudio2, gate.doorAudio3) = (Add<AudioSource>("d"), Add<AudioSource>("d1"), Add<AudioSource>("d2"), Add<AudioSource>("d3"));
		// With the key held, the door swaps dar for darL and the flowers. 0.5 s later the key is
		// spent, bigKey is 0 and door is 1. A second touch with no key leaves dar shut.
		Host.Enter(Body, gate.gameObject);
		Assert.False(gate.dar.activeSelf);
		Assert.True(gate.darL.activeSelf && gate.flowers.activeSelf && gate.doorAudio.isPlaying);
		Host.Seconds(0.5f);
		Assert.Equal(0, count.bigKey);
		Assert.Equal(1, count.door);
		Host.Seconds(1.5f);
		Assert.True(gate.dar.activeSelf);
		Host.Enter(Body, gate.gameObject);
		Assert.True(gate.dar.activeSelf);

		door1 shut = Button("door1", 0).AddComponent<door1>();
		(shut.score, shut.sideScroll, shut.player, shut.respawn) = (count, p, p.gameObject, Obj("respawn").transform);
		(shut.animator, shut.familAnimator) = (shut.gameObject.AddComponent<Animator>(), Add<Animator>("famil"));
		// The respawn point is put at x -4 so the push back is measurable.
		shut.respawn.position = new Vector3(-4, 0, 0);
		// Without a key, door1 freezes the player and plays the door and slide animations. After
		// 0.5 s the player is enabled again at the respawn x.
		Host.Enter(Body, shut.gameObject);
		Assert.False(p.enabled);
		Assert.True(shut.animator.IsPlaying("door1") && shut.familAnimator.IsPlaying("slide"));
		Host.Seconds(0.5f);
		Assert.True(p.enabled);
		Assert.Equal(-4, p.transform.position.x, 1);
		// Holding a key makes the same door play doorOpen instead.
		count.key = 1;
		Host.Enter(Body, shut.gameObject);
		Assert.True(shut.animator.IsPlaying("doorOpen"));
	}

	/// <summary>
	/// Builds the objects shared by the fail endings. retry starts inactive so tests can see it
	/// appear.
	/// </summary>
	static (Animator famil, GameObject retry, GameObject ui, GameObject camTarget, GameObject shadow) Family() =>
		(Add<Animator>("famil"), Obj("retry", null, false), Obj("ui"), Obj("camTarget"), Obj("shadow"));

	[Fact]
	public void BabaeiPacesStopsWhenTappedAndEndsTheRunOnTouch()
	{
		SidescrollControl p = Level();
		GameObject enemy = Button("babaei", 4);
		// The enemy starts at x 4. With distance 2 and speedMulti 1 the test expects x 3 after one
		// second.
		enemy.transform.position = new Vector3(4, 3, 0);
		babaeiWalk walk = enemy.AddComponent<babaeiWalk>();
		(walk.distance, walk.speedMulti) = (2, 1);
		babei b = enemy.AddComponent<babei>();
		(b.animator, b.sideScroll, b.sirdaghAudio, b.babaeiAudio) = (enemy.AddComponent<Animator>(), p, Add<AudioSource>("sirdagh"), Add<AudioSource>("babaeiSay"));
		(b.familAnimator, b.retryMenu, b.ui, b.camTarget, b.shaddow) = Family();
		babaeiHelp help = Add<babaeiHelp>("help");
		(help.df, help.babaeiWalk) = (Obj("df"), walk);
		Host.Seconds(1);
		Assert.Equal(3, enemy.transform.position.x, 1);
		// Touching the enemy ends the run: the player stops at speed 0, the UI and shadow hide,
		// and the camera target jumps to x -5. The retry menu follows 2.5 s later.
		Host.Enter(Body, enemy);
		Assert.True(b.babaeiAudio.isPlaying && b.familAnimator.IsPlaying("slide"));
		Assert.False(p.enabled || b.ui.activeSelf || b.shaddow.activeSelf);
		Assert.Equal(0, p.speed);
		Assert.Equal(-5, b.camTarget.transform.position.x);
		Host.Seconds(2.5f);
		Assert.True(b.retryMenu.activeSelf);
		// A click at the enemy's current x hits its collider. That plays "sir" and disables the
		// walk, the collider and the df hint.
		Host.Click(enemy.transform.position.x, 3);
		Assert.True(b.animator.IsPlaying("sir") && b.sirdaghAudio.isPlaying);
		Assert.False(walk.enabled || enemy.GetComponent<BoxCollider>().enabled || help.df.activeSelf);
	}

	[Fact]
	public void RandomSounds_ExitDoorAndFailEachPlayExactlyOneOfTheirSounds()
	{
		SidescrollControl p = Level();
		exit quit = Add<exit>("exit");
		quit.familAnimator = Add<Animator>("familExit");
		(quit.familAudio1, quit.familAudio2, quit.familAudio3) = (Add<AudioSource>("f1"), Add<AudioSource>("f2"), Add<AudioSource>("f3"));
		AudioSource[] exits = { quit.exitAudio1 = Add<AudioSource>("e1"), quit.exitAudio2 = Add<AudioSource>("e2"), quit.exitAudio3 = Add<AudioSource>("e3") };
		score count = Add<score>("score");
		door gate = Button("door", 0).AddComponent<door>();
		(gate.score, gate.dar, gate.darL, gate.darR, gate.flowers, gate.doorAudio) = (count, Obj("dar"), Obj("darL"), Obj("darR"), Obj("flowers"), Add<AudioSource>("d"));
		AudioSource[] doors = { gate.doorAudio1 = Add<AudioSource>("d1"), gate.doorAudio2 = Add<AudioSource>("d2"), gate.doorAudio3 = Add<AudioSource>("d3") };
		boxD box = Button("box", 0).AddComponent<boxD>();
		box.sideScroll = p;
		(box.familAnimator, box.retryMenu, box.ui, box.camTarget, box.shaddow) = Family();
		AudioSource[] fails = Enumerable.Range(1, 5).Select(i => Add<AudioSource>("fail" + i)).ToArray();
		(box.failAudio1, box.failAudio2, box.failAudio3, box.failAudio4, box.failAudio5) = (fails[0], fails[1], fails[2], fails[3], fails[4]);
		var heard = new System.Collections.Generic.HashSet<AudioSource>();
		// Forty seeds: every source is stopped, then Random is reseeded so each pick can be
		// repeated. bigKey is reset to 1 so the door opens each time.
		for (int seed = 0; seed < 40; seed++)
		{
			foreach (AudioSource a in exits.Concat(doors).Concat(fails)) a.Stop();
			UnityEngine.Random.InitState(seed);
			quit.StartCoroutine(quit.quit());
			count.bigKey = 1;
			Host.Enter(Body, gate.gameObject);
			Host.Enter(Body, box.gameObject);
			Host.Seconds(0.5f);
			foreach (AudioSource[] set in new[] { exits, doors, fails })
				heard.Add(Assert.Single(set, a => a.isPlaying));
		}
		// 3 exit + 3 door + 5 fail sounds make 11, so across the seeds every sound was chosen at
		// least once.
		Assert.Equal(11, heard.Count);
		// The box's fail ending shows the retry menu and leaves the player disabled.
		Host.Seconds(2);
		Assert.True(box.retryMenu.activeSelf);
		Assert.False(p.enabled);
	}

	[Fact]
	public void EndStarsFollowTheCoinTargetsAndTheTimer()
	{
		hudManager hud = Hud();
		timer clock = Add<timer>("timer");
		// With a target time of 5 and 4 seconds run, the timer is under target when the end menu
		// opens.
		clock.targetTime = 5;
		endMenu end = Add<endMenu>("endMenu");
		(end.hud, end.timer, end.counters) = (hud, clock.gameObject, Add<RectTransform>("counters"));
		(end.star1, end.star2, end.star3) = (Obj("star1", null, false), Obj("star2", null, false), Obj("star3", null, false));
		(end.starText1, end.starText2, end.starText3) = (Add<Text>("s1"), Add<Text>("s2"), Add<Text>("s3"));
		// The end menu stays inactive until the counts and timer are set, so it reads them when
		// enabled.
		end.gameObject.SetActive(false);
		clock.endMenu = end.gameObject;
		Host.Frames();
		// 100 coin1s and two coin2s should appear as "100" and "2" in the star texts.
		hud.getCoin1s(100);
		hud.getCoin2();
		hud.getCoin2();
		clock.SendMessage("startTimer");
		Host.Seconds(4);
		end.gameObject.SetActive(true);
		// The counters panel is expected at x -200 as soon as the menu opens.
		Assert.Equal(-200, end.counters.position.x);
		Assert.Equal("100", end.starText1.text);
		Assert.Equal("2", end.starText2.text);
		// star3 shows at once, star1 one second later, and star2 stays hidden even after another
		// second.
		Assert.True(end.star3.activeSelf);
		Assert.False(end.star1.activeSelf);
		Host.Seconds(1);
		Assert.True(end.star1.activeSelf);
		Host.Seconds(1);
		Assert.False(end.star2.activeSelf);
	}

	[Fact]
	public void AjanLoadsTheNextSceneWhenItReachesGheysar()
	{
		// Registers a scene se3_l01 whose setup makes "next", so finding that object proves the
		// load.
		Host.AddScene("se3_l01", () => Obj("next"));
		ajan walker = Add<ajan>("ajan");
		walker.gheysarTransform = Obj("gheysar").transform;
		// At (-0.5, 0) no load happens. Moving to (-0.4, 0.4) is expected to trigger it on the
		// next frame.
		walker.transform.position = new Vector3(-0.5f, 0, 0);
		Host.Frames();
		Assert.Null(Find("next"));
		walker.transform.position = new Vector3(-0.4f, 0.4f, 0);
		Host.Frames();
		Assert.NotNull(Find("next"));
	}
}
