/*
 * Checks the menu, map and shared audio and effect scripts by loading the built scenes or by
 * building small hand-wired object sets. Load and Scene wrap scene loading and report the current
 * scene's name. ChapterMenu builds a chapter strip whose StartButton, back1Button, back2Button and
 * chapter scripts point at one another. Fader gives every object it makes a half-transparent
 * image, so a fade's direction shows as alpha above or below 0.5. Clicks and key presses go
 * through Host, and quitting is seen only in the printed log.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scenes;

public class MenuTests : Game
{
	/// <summary>
	/// Turns the loaded scene's index into its name through names.
	/// </summary>
	static string Scene => names[Application.loadedLevel];

	static void Load(string scene)
	{
		Host.Load(scene);
		// One frame lets the new scene's startup scripts run before the test checks them.
		Host.Frames();
	}

	[Fact]
	public void BootLoadsTheMainMenu()
	{
		// The start scene hands over to main within that first frame.
		Load("start");
		Assert.Equal("main", Scene);
	}

	[Fact]
	public void MainMenuPlayPlaysTheSoundAndLoadsTheMap()
	{
		Load("main");
		// SendMessage calls StartButton on the mainMenu object's scripts.
		Find("mainMenu").SendMessage("StartButton");
		Assert.True(Get<AudioSource>("buttonSfx1").isPlaying);
		Host.Frames();
		Assert.Equal("map", Scene);
	}

	[Fact]
	public void CreditsShowAfterHalfASecondAndReturnHidesThem()
	{
		Load("main");
		Animator cam = Get<Animator>("Main Camera");
		// The click at x 5 starts the credits camera move. The credit text appears only after 0.5
		// s.
		Host.Click(5, 0);
		Assert.True(cam.IsPlaying("camCredit"));
		Assert.Null(Find("creditText"));
		Host.Seconds(0.5f);
		Assert.NotNull(Find("creditText"));
		Assert.True(Get<Animator>("famil").IsPlaying("familCredit"));
		// The click at x -5 returns the camera. Within 0.1 s the credit text and its return button
		// are gone and famil plays "start".
		Host.Click(-5, 0);
		Assert.True(cam.IsPlaying("camReturn"));
		Host.Seconds(0.1f);
		Assert.Null(Find("creditText"));
		Assert.Null(Find("creditReturn"));
		Assert.True(Get<Animator>("famil").IsPlaying("start"));
	}

	[Fact]
	public void EscapeSilencesTheFamilyPlaysOneExitSoundAndQuitsThreeSecondsLater()
	{
		Load("main");
		exit quit = Get<exit>("exit");
		quit.familAudio2.Play();
		Host.Press(KeyCode.Escape);
		// In the first frame after Escape nothing quits. The family sound stops and exactly one
		// exit sound plays. The quit shows in the log within three seconds.
		Assert.DoesNotContain("Quit", Printed(() => Host.Frames()));
		Assert.False(quit.familAudio2.isPlaying);
		Assert.Single(new[] { quit.exitAudio1, quit.exitAudio2, quit.exitAudio3 }, a => a.isPlaying);
		Assert.Contains("[Application] Quit", Printed(() => Host.Seconds(3)));
	}

	[Fact]
	public void LinkOpensOnlyWhenTheClickLandsOnItsOwnCollider()
	{
		MainCamera("cam");
		URLOpener link = Button("link", 3).AddComponent<URLOpener>();
		link.url = "https://example.org/page";
		// cover shares the link's x and is placed at z -5. The test expects it to take the click,
		// so the link opens only once cover is hidden.
		GameObject cover = Button("cover", 3);
		cover.transform.position = new Vector3(3, 0, -5);
		Assert.DoesNotContain("OpenURL", Printed(() => Host.Click(3, 0)));
		cover.SetActive(false);
		Assert.Contains("OpenURL https://example.org/page", Printed(() => Host.Click(3, 0)));
	}

	[Fact]
	public void MusicPlaysOneTrackAndOutlivesTheLoads()
	{
		Load("main");
		music m = Get<music>("+SFX");
		// Exactly one track plays in main, and the same music object and track survive the load
		// into map.
		AudioSource track = Assert.Single(m.musics, a => a.isPlaying);
		Find("mainMenu").SendMessage("StartButton");
		Host.Frames(2);
		Assert.Equal("map", Scene);
		Assert.Same(m, Get<music>("+SFX"));
		Assert.True(track.isPlaying);
		// A second music instance added later stays silent.
		music second = Music();
		second.name = "second";
		Host.Frames();
		Assert.DoesNotContain(second.musics, a => a.isPlaying);
		// stopMusic clears the static flag; playNewMusic starts exactly one track again.
		m.stopMusic();
		Assert.False(music.isPlaying);
		m.playNewMusic();
		Assert.Single(m.musics, a => a.isPlaying);
		// Adding a stopMusic script silences every track within a frame.
		Add<stopMusic>("stopper");
		Host.Frames();
		Assert.DoesNotContain(m.musics, a => a.isPlaying);
		audioRandom radio = Add<audioRandom>("radio");
		radio.music1 = Add<AudioSource>("one");
		radio.music2 = Add<AudioSource>("two");
		Host.Frames();
		// audioRandom starts exactly one of its two sources.
		Assert.True(radio.music1.isPlaying ^ radio.music2.isPlaying);
	}

	[Fact]
	public void MenuEffectsTurnZoomFadeAndGrow()
	{
		Transform turning = Add<mCamRot>("rot").transform;
		Add<sky>("sky");
		UiCamZoom zoom = Add<UiCamZoom>("zoom");
		menuOpen open = Add<menuOpen>("menu");
		open.rect = open.gameObject.AddComponent<RectTransform>();
		uiFades ui = Add<uiFades>("ui");
		Image image = ui.gameObject.AddComponent<Image>();
		image.color = new Color(1, 1, 1, 0);
		ui.content = Obj("content", null, false);
		SpriteRenderer sprite = Add<SpriteRenderer>("sprite");
		sprite.gameObject.AddComponent<spriteFades>();
		starAnim star = Add<starAnim>("star");
		star.rect = star.gameObject.AddComponent<RectTransform>();
		star.image = star.gameObject.AddComponent<Image>();
		achEnable ach = Add<achEnable>("ach");
		ach.targetLocalScaleX = 2;
		Image pause = Add<Image>("pauseStar");
		pause.gameObject.AddComponent<pauseStar>();
		Host.Frames();
		// After one frame menuOpen has scaled to 0.05 and the star to 5.9. After 1.5 s they settle
		// near 1, and the star's alpha reaches 0.91.
		Assert.Equal(0.05f, open.rect.localScale.x, 3);
		Assert.Equal(5.9f, star.rect.localScale.x, 3);
		zoom.zoomIn(1);
		ui.fadeIn();
		sprite.SendMessage("fadeOut");
		Host.Seconds(1.5f);
		Assert.NotEqual(Quaternion.identity.w, turning.rotation.w);
		// 0.02 × 91 = 1.82, which fits 0.02 per frame over the first frame plus the 90 frames the
		// 1.5 s wait is expected to run.
		Assert.Equal(0.02f * 91, RenderSettings.skybox.GetFloat("_Rotation"), 2);
		// zoomIn(1) brings the camera to z 1–1.17; zoomOut(0) returns it to between -0.17 and 0
		// within a second.
		Assert.InRange(zoom.transform.localPosition.z, 1, 1.17f);
		Assert.InRange(open.rect.localScale.x, 1, 1.05f);
		Assert.True(ui.content.activeSelf);
		Assert.True(sprite.color.a <= 0);
		Assert.InRange(star.rect.localScale.x, 0.9f, 1);
		Assert.Equal(0.91f, star.image.color.a, 2);
		zoom.zoomOut(0);
		ui.fadeOut();
		// fadeOut hides the content immediately, while fadeIn had shown it.
		Assert.False(ui.content.activeSelf);
		Host.Seconds(1);
		Assert.InRange(zoom.transform.localPosition.z, -0.17f, 0);
		// achEnable grows to its target scale x of 2, overshooting by at most 0.02, then disables
		// itself.
		Assert.False(ach.enabled);
		Assert.InRange(ach.transform.localScale.x, 2, 2.02f);
		// Turning pauseStar's object off and on resets its alpha from 0.2 to 1.
		pause.color = new Color(1, 1, 1, 0.2f);
		pause.gameObject.SetActive(false);
		pause.gameObject.SetActive(true);
		Assert.Equal(1, pause.color.a);
	}

	static GameObject Fader(string name, GameObject parent = null)
	{
		GameObject o = Obj(name, parent);
		o.AddComponent<Image>().color = new Color(1, 1, 1, 0.5f);
		o.AddComponent<uiFades>();
		return o;
	}

	// The chapter menu as its scripts find it: five chapter buttons on a strip, each opening its own levels
	// panel; back2's back1button is the back1 object.
	static (StartButton, back1Button, back2Button, chapter[], GameObject[]) ChapterMenu()
	{
		// The logo is a fader too, so the test can see it fade out when the chapters open and back
		// in after back1.
		Fader("logo");
		GameObject list = Fader("Chapters");
		RectTransform strip = list.AddComponent<RectTransform>();
		// Five buttons are children of the strip and three level panels each hold one fading level
		// image. Only the first two buttons get a chapter script.
		GameObject[] buttons = Enumerable.Range(1, 5).Select(i => Fader("chapter" + i, list)).ToArray();
		GameObject[] levels = Enumerable.Range(1, 3).Select(i => Obj("Levels" + i)).ToArray();
		foreach (GameObject panel in levels) Fader("level", panel);
		StartButton begin = Fader("begin").AddComponent<StartButton>();
		back1Button back1 = Add<back1Button>("back1");
		back2Button back2 = Add<back2Button>("back2");
		begin.chaptersButtons = back1.chaptersButtons = list;
		begin.backButton1 = back1.gameObject;
		back1.startButton = begin.gameObject;
		back2.back1button = back1.gameObject;
		(back2.levelButtons, back2.levelButtons2, back2.levelButtons3) = (levels[0], levels[1], levels[2]);
		chapter[] chapters = Enumerable.Range(0, 2).Select(i =>
		{
			chapter c = buttons[i].AddComponent<chapter>();
			c.rect = buttons[i].AddComponent<RectTransform>();
			// Each chapter starts at 500 × 250, which the mid-zoom test expects it to return to
			// exactly.
			c.rect.sizeDelta = new Vector2(500, 250);
			c.chaptersRect = strip;
			c.centerPosX = 400;
			c.thisChapter = levels[i];
			// The other four buttons are the ones a chapter hides while it is open.
			GameObject[] others = buttons.Where(b => b != buttons[i]).ToArray();
			(c.otherButton1, c.otherButton2, c.otherButton3, c.otherButton4) = (others[0], others[1], others[2], others[3]);
			(c.back1button, c.back2button) = (back1.gameObject, back2.gameObject);
			return c;
		}).ToArray();
		// One frame lets the new scripts start before any button is pressed.
		Host.Frames();
		return (begin, back1, back2, chapters, buttons);
	}

	// The back button of an open chapter: the chapter returns, and back2 fades its levels out.
	static void Back(chapter open, back2Button back2)
	{
		open.returnToStartPos();
		back2.back2();
		Host.Seconds(1);
	}

	[Fact]
	public void ChapterMenuShowsTheChaptersAChaptersLevelsAndGoesBack()
	{
		(StartButton begin, back1Button back1, back2Button back2, chapter[] chapters, GameObject[] buttons) = ChapterMenu();
		GameObject list = back1.chaptersButtons;
		GameObject levels = chapters[0].thisChapter;
		Assert.False(list.activeSelf || levels.activeSelf);

		begin.startButton();
		Assert.True(list.activeSelf && back1.gameObject.activeSelf);
		Assert.False(begin.gameObject.activeSelf);
		// Five frames are enough for the strip's buttons to brighten past 0.5 and the logo to dim
		// below it.
		Host.Frames(5);
		Assert.True(buttons[4].GetComponent<Image>().color.a > 0.5f);
		Assert.True(Get<Image>("logo").color.a < 0.5f);

		chapters[0].openChapter();
		Assert.True(levels.activeSelf && back2.gameObject.activeSelf);
		Assert.False(buttons[1].activeSelf || buttons[4].activeSelf || back1.gameObject.activeSelf);
		Host.Seconds(1);
		Assert.True(levels.transform.GetChild(0).GetComponent<Image>().color.a > 0.5f);
		// After a second open, the chapter has grown to at least 625 high, 2.5 times its start,
		// and the strip has moved past 350 toward centerPosX 400.
		Assert.True(chapters[0].rect.sizeDelta.y >= 625 && chapters[0].chaptersRect.anchoredPosition.x > 350);

		Back(chapters[0], back2);
		Assert.True(list.activeSelf && buttons[1].activeSelf && buttons[4].activeSelf && back1.gameObject.activeSelf);
		Assert.False(back2.gameObject.activeSelf);
		Assert.True(levels.transform.GetChild(0).GetComponent<Image>().color.a < 0.5f);
		// Going back shrinks the chapter to 250 high or less and brings the strip back under 50.
		Assert.True(chapters[0].rect.sizeDelta.y <= 250 && chapters[0].chaptersRect.anchoredPosition.x < 50);

		chapters[1].openChapter();
		Assert.True(chapters[1].thisChapter.activeSelf && back2.gameObject.activeSelf);
		Assert.False(buttons[0].activeSelf || back1.gameObject.activeSelf);
		Back(chapters[1], back2);

		back1.back1();
		Assert.True(begin.gameObject.activeSelf);
		// 0.45 s after back1 the strip and back1 are hidden and the logo is bright again.
		Host.Seconds(0.45f);
		Assert.False(list.activeSelf || back1.gameObject.activeSelf);
		Assert.True(Get<Image>("logo").color.a > 0.5f);
	}

	[Fact]
	public void BackPressedMidZoomReturnsTheChapterToItsStartSize()
	{
		(StartButton begin, _, back2Button back2, chapter[] chapters, _) = ChapterMenu();
		begin.startButton();
		chapters[0].openChapter();
		// Back pressed 0.15 s into the zoom must still land on exactly 500 × 250.
		Host.Seconds(0.15f);
		Back(chapters[0], back2);
		Assert.Equal(500, chapters[0].rect.sizeDelta.x, 0);
		Assert.Equal(250, chapters[0].rect.sizeDelta.y, 0);
	}

	[Fact]
	public void MapStartsAtTheNextLevelAndStepsWithinZeroToEleven()
	{
		PlayerPrefs.SetInt("nextlevel", 3);
		Load("map");
		mapFollow map = Get<mapFollow>("followPoint");
		// nextlevel 3 puts the follow point at x 6, two units per level.
		Assert.Equal(6, map.transform.position.x);
		// Ten steps from 3 stop at 11 (x 22), and thirteen steps back stop at 0, so the index
		// stays within 0–11.
		for (int i = 0; i < 10; i++) map.goNext();
		Assert.Equal(11, map.current);
		Assert.Equal(22, map.transform.position.x);
		for (int i = 0; i < 13; i++) map.goPrev();
		Assert.Equal(0, map.current);
		map.load();
		// load lifts the follow point to y 60.
		Assert.Equal(60, map.transform.position.y);
		mapLoading loading = Get<levelBut>("level0").loading.GetComponent<mapLoading>();
		loading.getNameText("Level 1");
		Assert.Equal("Level 1", loading.textName.text);
		map.gotoMain();
		Host.Frames();
		Assert.Equal("main", Scene);
	}

	[Fact]
	public void LevelButtonsShowMedalsUnlockAndLoadTheChosenLevel()
	{
		PlayerPrefs.SetInt("nextlevel", 5);
		// m10 gives level0 only its first medal, and m32 gives level2 its third.
		PlayerPrefs.SetInt("m10", 1);
		PlayerPrefs.SetInt("m32", 1);
		Host.Load("map");
		levelBut[] buttons = Enumerable.Range(0, 13).Select(i => Get<levelBut>("level" + i)).ToArray();
		// A targetMedal of 3 on level4 is expected to disable its collider.
		buttons[4].targetMedal = 3;
		Host.Frames();
		Assert.True(buttons[0].medal1.activeSelf);
		Assert.False(buttons[0].medal2.activeSelf || buttons[2].medal1.activeSelf);
		Assert.True(buttons[2].medal3.activeSelf);
		// nextlevel 5 unlocks level5 with its effect, while level6 stays locked with its collider
		// disabled.
		Assert.False(buttons[5].@lock.activeSelf);
		Assert.True(buttons[5].effect.activeSelf && buttons[6].@lock.activeSelf);
		Assert.False(buttons[6].GetComponent<BoxCollider>().enabled || buttons[4].GetComponent<BoxCollider>().enabled);
		// Clicks at x 12 (locked level6) and x 8 (level4) start no loading.
		Host.Click(12, 0);
		Host.Click(8, 0);
		Assert.Null(Find("loading"));

		// Clicking level5 at x 10 moves the map to x -52, plays its sound and opens the loading
		// panel. One second later currentLevel is 5 and the level scene is loaded.
		Host.Click(10, 0);
		Assert.Equal(-52, Get<mapFollow>("followPoint").transform.position.x);
		Assert.True(buttons[5].sfx.isPlaying);
		Assert.NotNull(Find("loading"));
		Assert.Equal("level", Get<mapLoading>("loading").textName.text);
		Host.Seconds(1);
		Assert.Equal(5, PlayerPrefs.GetInt("currentLevel"));
		Assert.Equal("level", Scene);
		Host.Frames();
		manager m = Get<manager>("manager");
		Assert.True(m.levels[5].activeSelf);
		// The manager activates exactly one level, the chosen one.
		Assert.Single(m.levels, l => l.activeSelf);
		// uiLevelLoader loads the map scene a frame after loadLevel.
		Add<uiLevelLoader>("loader").loadLevel("map");
		Host.Frames();
		Assert.Equal("map", Scene);
	}
}
