// The host's part: registers the scenes and plays the game's start on the engine stand-in, printing what
// happens. Each figure it prints is computed by the scripts in src/.
using System;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	static void Main()
	{
		// Seeds UnityEngine.Random, so the draws the scripts make, and the figures printed from
		// them, repeat on every run.
		UnityEngine.Random.InitState(1);
		// The scene builders must be registered before Host.Load below asks for "start" by name.
		Scenes.Register();

		Step("Boot: the start scene loads the main menu", () => { Host.Load("start"); Host.Frames(2); });
		Step("Main menu: press play", () => { GameObject.Find("mainMenu").SendMessage("StartButton"); Host.Frames(2); });
		// Level 0's button stands at x 0 with a unit box, so a click at (0, 0) lands on it.
		Step("Map: click level 0's button", () => { Host.Click(0, 0); Host.Seconds(1.1f); });
		Step("Level: tap to start", () => { Host.Click(0, 0); });

		GameObject player = GameObject.Find("Player");
		// This BoxCollider is the player's side of every contact that Host.Enter reports below.
		Collider body = player.GetComponent<BoxCollider>();
		Step("Run right, then jump", () =>
		{
			Until(() => player.transform.position.x >= 3);
			player.SendMessage("jumpButton");
			Host.Frames(20);
			Console.WriteLine($"  in the air: y = {player.transform.position.y:0.00}");
			Until(() => player.GetComponent<CharacterController>().isGrounded);
		});
		Step("Reach the enemy's trigger", () => Reach(player, "enemyRun", body));
		Step("Attack the enemy when it comes", () =>
		{
			GameObject enemy = GameObject.Find("enemy");
			// The attack waits until the walking enemy is less than 1.5 units ahead on x; the
			// contact is reported two frames after the attack message.
			Until(() => enemy.transform.position.x - player.transform.position.x < 1.5f);
			player.SendMessage("attackButtonEvent");
			Host.Frames(2);
			Host.Enter(body, enemy);
			Host.Seconds(2.5f);
		});
		Step("Reach the level end and see the medals", () => { Reach(player, "levelEnd", body); Host.Seconds(5); });
	}

	static void Until(Func<bool> done)
	{
		// Runs one frame at a time until done holds, for at most 3600 frames; a condition that
		// never comes true still ends the loop, and the step goes on without it.
		for (int i = 0; i < 3600 && !done(); i++) Host.Frames();
	}

	// The host delivers a trigger contact when the player reaches the trigger object.
	static void Reach(GameObject player, string trigger, Collider body)
	{
		GameObject target = GameObject.Find(trigger);
		// The player counts as arrived half a unit short of the target's x; for example, a trigger
		// at x 8 is reached at x 7.5.
		Until(() => player.transform.position.x >= target.transform.position.x - 0.5f);
		Host.Enter(body, target);
	}

	static void Step(string title, Action act)
	{
		Console.WriteLine("== " + title);
		act();
		// Scenes.names is indexed by the loaded level, so its order must match the order in which
		// Scenes.Register adds the scenes.
		Console.WriteLine($"  scene: {Scenes.names[Application.loadedLevel]}, time {Time.time:0.00} s");
		if (GameObject.Find("Player") is GameObject p) Console.WriteLine($"  player at {p.transform.position}");
		// GameObject.Find gives null for an absent or inactive object, so only what the current
		// scene shows is printed; pointsText is looked up unchecked once killsText is found.
		if (GameObject.Find("killsText") is GameObject k) Console.WriteLine($"  kills {k.GetComponent<Text>().text}, points {GameObject.Find("pointsText").GetComponent<Text>().text}");
		// GetInt gives 0 for a key never set, so a key is printed only once it holds a nonzero
		// value.
		foreach (string key in new[] { "currentLevel", "nextlevel", "m10", "m20", "m30", "myMedals" })
			if (PlayerPrefs.GetInt(key) != 0) Console.WriteLine($"  PlayerPrefs {key} = {PlayerPrefs.GetInt(key)}");
	}
}
