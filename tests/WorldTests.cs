/*
 * Drives loaded levels through a test host that steps frames and seconds and sends trigger enters
 * and exits, mostly from the player's Body, then asserts on components, tags, texts and saved
 * player preferences. Zombie, Hazard and Finish build what a test needs on top of the level. Steps
 * run in order, and each timed assertion reads state left by earlier enters and waits, so
 * reordering them changes what is checked.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scenes;

public class WorldTests : Game
{
	/// <summary>
	/// Builds a zombie at x 3 under zombieRoot with the three sounds it plays, an Animator, a
	/// Rigidbody kept from falling, dZ 5, dY 1 and three child life marks, then steps one frame
	/// before returning it.
	/// </summary>
	static enemyH Zombie(int life)
	{
		foreach (string s in new[] { "zombieHit", "zombieDie", "zombieKill" }) Add<AudioSource>(s);
		enemyH z = Button("zombie", 3, Obj("zombieRoot")).AddComponent<enemyH>();
		z.anim = z.gameObject.AddComponent<Animator>();
		z.gameObject.AddComponent<Rigidbody>().useGravity = false;
		(z.life, z.dZ, z.dY) = (life, 5, 1);
		z.lives = new[] { Obj("mark0", z.gameObject), Obj("mark1", z.gameObject), Obj("mark2", z.gameObject) };
		z.pointEffect = Obj("zombiePoint");
		Host.Frames();
		return z;
	}

	[Fact]
	public void EnemiesTakeHitsDieAndPayOrKillThePlayer()
	{
		SidescrollControl p = Level();
		manager m = Get<manager>("manager");
		enemy1 e = Get<enemy1>("enemy");
		Host.Enter(Body, Find("enemyRun"));
		Host.Seconds(2);
		Assert.Equal(10, e.transform.position.x, 1);
		Assert.False(e.move);
		// With life 1 the first blow only takes life to zero and hides a mark; the kill takes the
		// second blow below.
		e.life = 1;
		// The attack arms the next contact, which uses it up, so canKill is false after the hit.
		p.attackButtonEvent();
		Host.Frames();
		Host.Enter(Body, e.gameObject);
		Assert.Equal(0, e.life);
		Assert.False(e.lives[1].activeSelf || p.canKill);
		Assert.True(e.lives[0].activeSelf && Get<AudioSource>("gorazHit").isPlaying);
		// Knockback along x is 50000 times 2 times 0.02, which is 2000.
		Assert.Equal(50000 * 2 * 0.02f, e.rg.velocity.x);
		Host.Exit(Body, e.gameObject);
		Host.Seconds(0.7f);
		p.attackButtonEvent();
		Host.Frames();
		Host.Enter(Body, e.gameObject);
		Assert.Equal("1 / 1", m.killsText.text);
		Assert.False(e.GetComponent<BoxCollider>().enabled || e.lives[0].activeSelf);
		Assert.True(e.blood.activeSelf && Get<AudioSource>("gorazDie").isPlaying);
		Host.Seconds(2);
		// Points arrive two seconds after the kill, 3 for this enemy, by which time its enemy1
		// component is gone.
		Assert.Equal("3", m.pointsText.text);
		Assert.Null(e.GetComponent<enemy1>());

		enemyH z = Zombie(1);
		Host.Enter(Body, z.gameObject);
		// Touching the zombie with no attack armed makes it attack and disables the player; the
		// save prompt follows two seconds later.
		Assert.True(z.anim.IsPlaying("attack2") && Get<AudioSource>("zombieKill").isPlaying);
		Assert.False(p.enabled);
		Host.Seconds(2);
		Assert.True(p.GetComponent<deathTrigger>().saveUi.activeSelf);
		GameObject missile = Button("missile", 3);
		missile.tag = "missile";
		// A missile-tagged collider kills the zombie outright, adding the second kill and 5 more
		// points, 8 in all.
		Host.Enter(missile.GetComponent<Collider>(), z.gameObject);
		Assert.Equal("2 / 1", m.killsText.text);
		Assert.False(z.enabled || z.lives[0].activeSelf || z.lives[1].activeSelf);
		Host.Seconds(2);
		Assert.Equal("8", m.pointsText.text);
	}

	/// <summary>
	/// Sprinting gives a knockback factor of 1.7, so 1700 along x, and facing left after reset and
	/// buttonL gives -1.5, so -1500. Staying in contact costs no further life even with canKill
	/// set; only a fresh enter does.
	/// </summary>
	[Fact]
	public void EnemyLives_EachContactCostsOneLifeAndKnocksBackByFacingAndSpeed()
	{
		SidescrollControl p = Level();
		enemyH z = Zombie(2);
		Rigidbody rg = z.GetComponent<Rigidbody>();
		p.doSprint();
		p.attackButtonEvent();
		Host.Frames();
		Host.Enter(Body, z.gameObject);
		Assert.Equal(1, z.life);
		Assert.False(z.lives[2].activeSelf);
		Assert.Equal(50000 * 1.7f * 0.02f, rg.velocity.x, 1);
		p.canKill = true;
		Host.Enter(Body, z.gameObject);
		Assert.Equal(1, z.life);
		Host.Exit(Body, z.gameObject);
		rg.velocity = Vector3.zero;
		p.reset();
		p.buttonL();
		p.canKill = true;
		Host.Enter(Body, z.gameObject);
		Assert.Equal(0, z.life);
		Assert.Equal(50000 * -1.5f * 0.02f, rg.velocity.x, 1);
		Assert.False(z.lives[1].activeSelf);
		Assert.True(z.lives[0].activeSelf);
		Host.Exit(Body, z.gameObject);
		// After 1.5 s out of contact the zombie moves again, and one more hit at life 0 kills it.
		Host.Seconds(1.5f);
		Assert.True(z.move);
		p.canKill = true;
		Host.Enter(Body, z.gameObject);
		Assert.Equal("1 / 1", Get<manager>("manager").killsText.text);
		Assert.False(z.lives[0].activeSelf);
	}

	/// <summary>
	/// With the power preference set before loading, one attack kills both the scene enemy and a
	/// two-life zombie: both count, canKill stays true for the second contact, no knockback is
	/// given and neither moves again.
	/// </summary>
	[Fact]
	public void EnemyLives_APoweredStrikeKillsAtOnceWithNoHitOrKnockback()
	{
		PlayerPrefs.SetInt("power", 1);
		SidescrollControl p = Level(sex: 1);
		enemy1 e = Get<enemy1>("enemy");
		e.life = 1;
		enemyH z = Zombie(2);
		p.attackButtonEvent();
		Host.Frames();
		Host.Enter(Body, e.gameObject);
		Host.Enter(Body, z.gameObject);
		Assert.Equal("2 / 1", Get<manager>("manager").killsText.text);
		Assert.True(p.canKill && z.anim.IsPlaying("die2"));
		Assert.Equal(Vector3.zero, e.rg.velocity);
		Assert.Equal(Vector3.zero, z.rg.velocity);
		Host.Exit(Body, e.gameObject);
		Host.Exit(Body, z.gameObject);
		Host.Seconds(1.5f);
		Assert.False(e.move || z.move);
	}

	/// <summary>
	/// A comesFromOut run trigger keeps its enemy hidden until entered, then shows it and sets it
	/// moving; a second enter leaves move false, so it acts once.
	/// </summary>
	[Fact]
	public void RunTriggersBringHiddenEnemiesOutOnce()
	{
		Level();
		enemyH z = Zombie(0);
		enemyRunTrigger1 run = Button("run1", 0).AddComponent<enemyRunTrigger1>();
		run.enemy = z;
		run.comesFromOut = true;
		Host.Frames();
		Assert.False(z.gameObject.activeSelf);
		Host.Enter(Body, run.gameObject);
		Assert.True(z.gameObject.activeSelf && z.move);
		z.move = false;
		Host.Enter(Body, run.gameObject);
		Assert.False(z.move);
	}

	/// <summary>
	/// Contact plays attack1 at once, but the spell clone appears only within the next 0.25 s, then
	/// travels more than 2 toward negative x in 0.5 s before the caster walks again.
	/// </summary>
	[Fact]
	public void EnemySpellIsCastOnContactAndFliesAtThePlayer()
	{
		Level();
		GameObject spell = Obj("enemySpell", null, false);
		spell.AddComponent<enemySpellMove>();
		enemySpell caster = Button("caster", 10).AddComponent<enemySpell>();
		caster.spellEffect = spell;
		caster.startTransform = caster.transform;
		caster.enemyAnim = caster.gameObject.AddComponent<Animation>();
		Host.Enter(Body, caster.gameObject);
		Assert.True(caster.enemyAnim.IsPlaying("attack1"));
		Assert.Null(Find("enemySpell(Clone)"));
		Host.Seconds(0.25f);
		Transform flying = Find("enemySpell(Clone)").transform;
		float x = flying.position.x;
		Host.Seconds(0.5f);
		Assert.True(flying.position.x < x - 2);
		Host.Seconds(0.1f);
		Assert.True(caster.enemyAnim.IsPlaying("walk"));
	}

	/// <summary>
	/// Puts T on a fresh collider object at x, 0 by default, for the player's Body to enter.
	/// </summary>
	static T Hazard<T>(string name, float x = 0) where T : Component => Button(name, x).AddComponent<T>();

	/// <summary>
	/// Every hazard is entered in one pass, then 0.6 s shows their effects: the saw reverses
	/// speedX, the barrel body drops its killer tag and Animator, the floor sinks below 0, the
	/// spike passes 1.5, the lift rises its dY of 1, and show is removed while bridge lasts until a
	/// further 0.8 s.
	/// </summary>
	[Fact]
	public void HazardsStartOnContactMoveAndKill()
	{
		SidescrollControl p = Level();
		arreMove saw = Hazard<arreMove>("saw");
		Animator sawAnim = Add<Animator>("blade", saw.gameObject);
		sawAnim.enabled = false;
		(saw.speedX, saw.dX) = (2, 1);
		boshkehKiller barrel = Hazard<boshkehKiller>("barrel");
		Add<Animator>("barrelBody", barrel.gameObject).enabled = false;
		(barrel.speedX, barrel.dX) = (2, 1);
		faller floor = Hazard<faller>("floor");
		(floor.fallTimer, floor.fallSpeed) = (0.5f, 0.1f);
		movingKillerObj spike = Add<movingKillerObj>("spike");
		(spike.speedX, spike.enabled) = (3, false);
		killerTrigger spikeTrigger = Hazard<killerTrigger>("spikeTrigger");
		spikeTrigger.killerMove = spike;
		movingPlatform lift = Add<movingPlatform>("lift");
		(lift.speedY, lift.dY, lift.enabled) = (2, 1, false);
		Hazard<movingTrigger>("liftTrigger").platformMove = lift;
		rizeshePol bridge = Hazard<rizeshePol>("bridge");
		bridge.effect = Obj("dust", null, false);
		zombieTrap trap = Hazard<zombieTrap>("trap");
		trap.zombie = Obj("trapZombie", null, false);
		playAnim show = Hazard<playAnim>("show");
		(show.animObject, show.time) = (Add<Animator>("shown"), 0.5f);
		show.animObject.enabled = false;
		Host.Frames();
		foreach (string hazard in new[] { "saw", "barrel", "floor", "spikeTrigger", "liftTrigger", "bridge", "trap", "show" })
			Host.Enter(Body, Find(hazard));
		Assert.True(sawAnim.enabled && show.animObject.enabled && trap.zombie.activeSelf && bridge.effect.activeSelf);
		Assert.Equal("killer", Find("barrelBody").tag);
		Host.Seconds(0.6f);
		Assert.Equal(-2, saw.speedX);
		Assert.True(sawAnim.transform.localPosition.x > 0.5f);
		Assert.Equal("Untagged", Find("barrelBody").tag);
		Assert.Null(Find("barrelBody").GetComponent<Animator>());
		Assert.False(barrel.enabled || show.animObject.enabled);
		Assert.True(floor.transform.position.y < 0 && spike.transform.position.x > 1.5f);
		Assert.True(lift.transform.position.y >= 1);
		Assert.Null(Find("show"));
		Assert.NotNull(Find("bridge"));
		Host.Seconds(0.8f);
		Assert.Null(Find("bridge"));

		// The timed blade alternates 0.5 s calm and killer phases, its collider off then on; only
		// its killer collider, not a plain rock, stops the player and plays Die through
		// killerStop.
		timerKiller blade = Hazard<timerKiller>("timed");
		blade.gameObject.AddComponent<Animator>();
		blade.tag = "killer";
		(blade.killerTime, blade.normalTime, blade.normalAnimName, blade.killerAnimName) = (0.5f, 0.5f, "calm", "kill");
		web net = Hazard<web>("web");
		(net.je, net.enemyTransform) = (Obj("strand", null, false), Obj("spider").transform);
		net.enemyTransform.position = new Vector3(5, 0, 0);
		killerStop stop = p.gameObject.AddComponent<killerStop>();
		stop.playerAnimator = Add<Animator>("playerBody", p.gameObject);
		Host.Seconds(0.55f);
		Assert.False(blade.GetComponent<BoxCollider>().enabled);
		Assert.True(blade.GetComponent<Animator>().IsPlaying("calm"));
		Assert.Equal(4.2f, net.transform.position.x, 3);
		Host.Seconds(0.5f);
		Assert.True(blade.GetComponent<BoxCollider>().enabled);
		Host.Enter(Button("rock", 0).GetComponent<Collider>(), p.gameObject);
		Assert.True(p.enabled);
		Host.Enter(blade.GetComponent<Collider>(), p.gameObject);
		Assert.False(p.enabled);
		Assert.True(stop.playerAnimator.IsPlaying("Die"));
		Host.Enter(Body, net.gameObject);
		Assert.Equal("enemy", net.tag);
		Assert.NotNull(Find("strand(Clone)"));
	}

	/// <summary>
	/// The pad sets velocity to its xSpeed 2 and ySpeed 30; leaving the rope, not entering it,
	/// starts hanging, and the slope sets gravity x to its hb only while the player is inside.
	/// </summary>
	[Fact]
	public void TerrainAndCameraTriggersActOnThePlayerAndTheCamera()
	{
		SidescrollControl p = Level();
		Transform aim = Obj("camSmoothAim").transform;
		jumpPad pad = Hazard<jumpPad>("pad");
		(pad.xSpeed, pad.ySpeed) = (2, 30);
		Hazard<rope>("rope");
		Hazard<ropeEnd>("ropeEnd");
		shib slope = Hazard<shib>("slope");
		slope.hb = 3;
		blockRepeat block = Hazard<blockRepeat>("block");
		block.nextBlock = Obj("nextBlock");
		camChangePos camPos = Hazard<camChangePos>("camPos");
		(camPos.posX, camPos.posY) = (5, 2);
		camZoom zoom = Hazard<camZoom>("zoom");
		zoom.zoom = 30;
		Host.Frames();
		Host.Enter(Body, pad.gameObject);
		Assert.Equal(30, p.velocity.y);
		Assert.Equal(2, p.velocity.x);
		Host.Exit(Body, Find("rope"));
		Assert.True(p.isHanging);
		Host.Enter(Body, Find("ropeEnd"));
		Assert.False(p.isHanging);
		Host.Enter(Body, slope.gameObject);
		Assert.True(p.isSlipping);
		Assert.Equal(3, Physics.gravity.x);
		Host.Exit(Body, slope.gameObject);
		Assert.Equal(0, Physics.gravity.x);
		Host.Exit(Body, block.gameObject);
		Assert.Equal(129, block.nextBlock.transform.position.x);
		SmoothFollow2D follow = Get<SmoothFollow2D>("Main Camera");
		// camPos moves camSmoothAim to posX and sets smoothTime 0.6 while inside; the zoom sets
		// the field of view, then disables itself and its collider once left.
		Host.Enter(Body, camPos.gameObject);
		Assert.Equal(5, aim.localPosition.x);
		Assert.Equal(0.6f, follow.smoothTime);
		Host.Exit(Body, camPos.gameObject);
		Assert.Equal(0, aim.localPosition.x);
		Host.Enter(Body, zoom.gameObject);
		Assert.Equal(30, Camera.main.fieldOfView);
		Host.Exit(Body, zoom.gameObject);
		Assert.False(zoom.enabled || zoom.GetComponent<BoxCollider>().enabled);
		Host.Seconds(2);
		Assert.InRange(follow.transform.position.x, p.followPoint.position.x - 2, p.followPoint.position.x);
		Assert.Equal(0, follow.transform.position.y);

		Add<MeshRenderer>("gheysar2");
		teleport gate = Hazard<teleport>("gate");
		(gate.exitPos, gate.count) = (Obj("exit").transform, 10);
		gate.exitPos.position = new Vector3(p.transform.position.x + 20, 0, 0);
		Host.Frames();
		// Teleporting puts the player at z 40 and hides gheysar2; ten frames later the player
		// stands at the exit x and z 9.34, with gheysar2 shown again.
		Host.Enter(Body, gate.gameObject);
		Assert.True(p.isTeleport);
		Assert.Equal(40, p.transform.position.z);
		Assert.False(Get<MeshRenderer>("gheysar2").enabled);
		Host.Frames(10);
		Assert.False(p.isTeleport);
		Assert.Equal(gate.exitPos.position.x, p.transform.position.x, 1);
		Assert.Equal(9.34f, p.transform.position.z, 3);
		Assert.True(Get<MeshRenderer>("gheysar2").enabled);

		// A plain enter leaves the wall's doorCollider on; only after a slide does contact disable
		// it and play break. Each fade takes at most 21 frames, and way reverses the wall's fade
		// through the shared renderers.
		breakDown wall = Hazard<breakDown>("wall");
		(wall.layerUp, wall.layerBlack, wall.doorCollider) = (Add<SpriteRenderer>("up"), Add<SpriteRenderer>("black"), wall.GetComponent<BoxCollider>());
		(wall.doorEnter, wall.animName) = (wall.gameObject.AddComponent<Animator>(), "break");
		wall.layerBlack.color = new Color(1, 1, 1, 0);
		breakExit way = Hazard<breakExit>("way");
		(way.layerUp, way.layerBlack) = (wall.layerUp, wall.layerBlack);
		Host.Frames();
		Host.Enter(Body, wall.gameObject);
		Assert.True(wall.doorCollider.enabled);
		p.slideButtonEvent();
		Host.Enter(Body, wall.gameObject);
		Assert.False(wall.doorCollider.enabled);
		Assert.True(wall.doorEnter.IsPlaying("break"));
		Host.Frames(21);
		Assert.True(wall.layerUp.color.a <= 0 && wall.layerBlack.color.a >= 1);
		Host.Enter(Body, way.gameObject);
		Host.Frames(21);
		Assert.True(wall.layerUp.color.a >= 1 && wall.layerBlack.color.a <= 0);
	}

	// The level end reached after played seconds of running; the timer's target is 2 s.
	static void Finish(int level, float played)
	{
		Level(level);
		Get<timer>("timer").targetTime = 2;
		Host.Seconds(played);
		Host.Enter(Body, Find("levelEnd"));
	}

	/// <summary>
	/// Finishing level 3 in 1.9 s, under the 2 s target, removes the player and saves nextlevel 4;
	/// medals appear in steps, medal1 by 1.5 s and the time medal3 by 2.7 s, saved as m13 and m33,
	/// two in all.
	/// </summary>
	[Fact]
	public void TheLevelEndAwardsMedalsTheTimeMedalAndOpensTheNextLevel()
	{
		Finish(3, 1.9f);
		endMenuBijan end = Get<endMenuBijan>("endMenu");
		Assert.Null(Find("Player"));
		Assert.Equal(4, PlayerPrefs.GetInt("nextlevel"));
		Host.Seconds(1.5f);
		Assert.True(end.ach3.activeSelf && end.medal1.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("m13"));
		Host.Seconds(0.6f);
		Assert.False(end.medal2.activeSelf);
		Host.Seconds(0.6f);
		Assert.True(end.medal3.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("m33"));
		Assert.Equal(2, PlayerPrefs.GetInt("myMedals"));
		Host.Seconds(2);
		Assert.Equal("10", Get<manager>("manager").pointsText.text);
	}

	/// <summary>
	/// A slower replay of level 3 earns no time medal and no recount, while level 1 adds its first
	/// medal yet leaves nextlevel at 4. Each 3 s wait outlasts the 2.7 s medal sequence.
	/// </summary>
	[Fact]
	public void Medals_CountOnceTheTimeMedalNeedsTheTargetAndTheNextLevelOnlyRises()
	{
		Finish(3, 1.9f);
		Host.Seconds(3);
		Finish(3, 2.1f);
		Host.Seconds(3);
		Assert.False(Get<endMenuBijan>("endMenu").medal3.activeSelf);
		Assert.Equal(2, PlayerPrefs.GetInt("myMedals"));
		Finish(1, 2.1f);
		Host.Seconds(3);
		Assert.Equal(4, PlayerPrefs.GetInt("nextlevel"));
		Assert.Equal(3, PlayerPrefs.GetInt("myMedals"));
		Host.Load("map");
		Host.Frames();
		Assert.True(Get<BoxCollider>("level4").enabled);
		Assert.False(Get<BoxCollider>("level5").enabled);
	}

	/// <summary>
	/// In level 12, saveNo hides the save prompt and the timer, kills and stars panels, shows the
	/// manager's 2 kills and 9 points in the endless texts, and loads the level scene a frame
	/// later.
	/// </summary>
	[Fact]
	public void TheEndlessResultsShowTheManagersKillsAndStars()
	{
		SidescrollControl p = Level(12);
		manager m = Get<manager>("manager");
		m.killed();
		m.killed();
		m.GetPoint(9);
		deathTrigger d = p.GetComponent<deathTrigger>();
		d.saveUi.SetActive(true);
		d.saveNo();
		Assert.False(d.saveUi.activeSelf || d.timerUi.activeSelf || d.killsUi.activeSelf || d.starsUi.activeSelf);
		Assert.Equal("2", Get<Text>("endlessKills").text);
		Assert.Equal("9", Get<Text>("endlessStars").text);
		Host.Frames();
		Assert.Equal("level", names[Application.loadedLevel]);
	}
}
