using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from the stand-in's reset; the game's one static is put back too.
public abstract class Game
{
	protected Game()
	{
		Host.Reset();
		music.isPlaying = false;
		soomla.paid = false;
		UnityEngine.Random.InitState(7);
		Scenes.Register();
	}

	protected static GameObject Find(string name) => GameObject.Find(name);
	protected static T Get<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();
	protected static Collider Body => GameObject.Find("Player").GetComponent<BoxCollider>();

	// The example's level scene, with the player started by a tap.
	protected static SidescrollControl Level(int level = 0, int sex = 0, bool tap = true)
	{
		PlayerPrefs.SetInt("currentLevel", level);
		PlayerPrefs.SetInt("sex", sex);
		Host.Load("level");
		Host.Frames(2);
		if (tap) Host.Click(0, 0);
		return Get<SidescrollControl>("Player");
	}

	// What the scripts printed (Debug.Log, Application.OpenURL and Quit) while act ran.
	protected static string Printed(Action act)
	{
		TextWriter was = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try { act(); }
		finally { Console.SetOut(was); }
		return output.ToString();
	}
}
