/*
 * Tests the level-select menu, the two level-cleared screens and their ad requests by setting
 * player prefs, building a screen on a fresh scene, clicking at screen fractions and checking
 * which level loaded, which textures were drawn, which clips played and how many ads were
 * requested. Menu wires the select screen directly, while Enemies wires either cleared screen by
 * reflection, so one helper fits both.
 */
using UnityEngine;
using Xunit;

// Level select, the level-cleared screens and their ads.
public class ScreenTests : Scene
{
	static GameObject Menu (string sound = "True")
	{
		// Set before the menu is built; the third test shows that a lowercase "true" plays no
		// click.
		PlayerPrefs.SetString("SoundOn", sound);
		GameObject o = Make("menu");
		o.AddComponent<AudioSource>();
		SelectLevel menu = o.AddComponent<SelectLevel>();
		menu.buttonClick = Asset<AudioClip>("click");
		menu.BG = Asset<Texture>("BG");
		menu.gamelevelsSkins = Skin();
		// One frame so the menu draws its background before the test asserts.
		Run(0.02f);
		return o;
	}

	[Fact]
	public void LevelSelectLoadsTheOpenLevels ()
	{
		PlayerPrefs.SetString("level1cleared", "true");
		PlayerPrefs.SetString("level2cleared", "true");
		GameObject menu = Menu();
		Assert.Equal("BG", Assert.Single(GUI.drawn).name);
		int ads = AdController.requests.Count;
		// This point leaves the level at 0 and asks for no ad, yet it still counts among the four
		// clicks heard and indicator starts asserted below.
		Click(0.05f, 0.1f);
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(ads, AdController.requests.Count);
		// Each row holds x, y and the level that button loads; every load adds one ad request.
		float[][] levels = { new[] { 0.1f, 0.8f, 2 }, new[] { 0.35f, 0.5f, 3 }, new[] { 0.6f, 0.2f, 4 } };
		foreach (float[] level in levels)
		{
			Click(level[0], level[1]);
			Assert.Equal((int)level[2], Application.loadedLevel);
			Assert.Equal(++ads, AdController.requests.Count);
		}
		Assert.Equal(4, Heard(menu, "click"));
		Assert.Equal(4, Handheld.activityIndicatorStarts);
		// Levels 4, 5 and 6 do nothing.
		Click(0.55f, 0.8f);
		Click(0.75f, 0.5f);
		Click(0.9f, 0.2f);
		Assert.Equal(4, Application.loadedLevel);
		Assert.Equal(4, Heard(menu, "click"));
	}

	[Fact]
	public void LockedLevelButtonsDoNothing ()
	{
		PlayerPrefs.SetString("level1cleared", "false");
		GameObject menu = Menu();
		// With level 1 not cleared, the level 2 and 3 buttons neither load, sound nor start the
		// indicator.
		Click(0.35f, 0.5f);
		Click(0.6f, 0.2f);
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(0, Heard(menu, "click"));
		Assert.Equal(0, Handheld.activityIndicatorStarts);
	}

	[Fact]
	public void NoClickSoundUnlessSoundOnIsTrue ()
	{
		GameObject menu = Menu("true");
		Click(0.1f, 0.8f);
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(0, Heard(menu, "click"));
	}

	static GameObject[] Enemies (MonoBehaviour screen, params string[] fields)
	{
		GameObject[] enemies = new GameObject[fields.Length];
		for (int i = 0; i < fields.Length; i++)
		{
			enemies[i] = Make(fields[i]);
			// Each enemy goes into the screen field of the same name.
			screen.GetType().GetField(fields[i]).SetValue(screen, enemies[i]);
		}
		screen.GetType().GetField("levelClear").SetValue(screen, Asset<Texture>("cleared"));
		screen.GetType().GetField("gameCleardSkin").SetValue(screen, Skin());
		return enemies;
	}

	[Fact]
	public void LevelOneClearedOnceAllFiveAreDestroyed ()
	{
		// The loaded level starts at 2, the value the first button below is expected to keep.
		Application.LoadLevel(2);
		GameObject o = Make("level");
		o.AddComponent<AudioSource>();
		playerfire1 screen = o.AddComponent<playerfire1>();
		foreach (GameObject e in Enemies(screen, "e1", "e2", "e3", "e4", "e5")) Object.Destroy(e);
		// Two frames: the destroys take effect, then the screen sees all five gone.
		Run(0.04f);
		Assert.Equal("cleared", Assert.Single(GUI.drawn).name);
		Assert.Equal("true", PlayerPrefs.GetString("level1cleared"));
		Assert.True(playerfire1.goToNext);
		Click(0.6f, 0.48f);
		Assert.Equal(2, Application.loadedLevel);
		Click(0.8f, 0.48f);
		Assert.Equal(0, Application.loadedLevel);
		int ads = AdController.requests.Count;
		// The count is read after the first two clicks, so only the next-level button's request is
		// counted here: exactly one more.
		Click(0.75f, 0.55f);
		Assert.Equal(3, Application.loadedLevel);
		Assert.Equal(ads + 1, AdController.requests.Count);
	}

	[Fact]
	public void LevelTwoClearedOnceAllTenAreDestroyed ()
	{
		playerfire2 screen = Make("level").AddComponent<playerfire2>();
		// The ten field names as the screen declares them.
		foreach (GameObject e in Enemies(screen, "e1", "e2", "e3", "e4", "e5", "e6", "e8", "e9", "e11", "e12")) Object.Destroy(e);
		Run(0.04f);
		Assert.Equal("cleared", Assert.Single(GUI.drawn).name);
		Assert.Equal("true", PlayerPrefs.GetString("level2cleared"));
		Click(0.75f, 0.55f);
		Assert.Equal(4, Application.loadedLevel);
	}

	[Fact]
	public void ClearScreensShowNothingWhileOneWatchedEnemyLives ()
	{
		playerfire1 one = Make("level 1").AddComponent<playerfire1>();
		playerfire2 two = Make("level 2").AddComponent<playerfire2>();
		GameObject[] first = Enemies(one, "e1", "e2", "e3", "e4", "e5");
		GameObject[] second = Enemies(two, "e1", "e2", "e3", "e4", "e5", "e6", "e8", "e9", "e11", "e12");
		// This leaves e5 of level one and e1 of level two alive.
		for (int i = 0; i < 4; i++) Object.Destroy(first[i]);
		for (int i = 1; i < 10; i++) Object.Destroy(second[i]);
		Run(0.04f);
		Assert.Empty(GUI.drawn);
		Assert.Equal("", PlayerPrefs.GetString("level1cleared"));
		Assert.Equal("", PlayerPrefs.GetString("level2cleared"));
	}

	[Fact]
	public void AFailedAdModuleAsksForADisplayAdAgain ()
	{
		GameObject o = Make("screens");
		MonoBehaviour[] screens = { o.AddComponent<SelectLevel>(), o.AddComponent<playerfire1>(), o.AddComponent<playerfire2>() };
		// Disabled so their own frame updates add no requests of their own.
		foreach (MonoBehaviour screen in screens) screen.enabled = false;
		int ads = AdController.requests.Count;
		foreach (MonoBehaviour screen in screens)
		{
			// Cleared before each handler, so the asserted section id must be set again by that
			// handler.
			AdController.sectionId = null;
			screen.Invoke("onModuleFailedEvent", 0);
			// A zero-delay Invoke fires on the next frame, so one frame is stepped before
			// counting.
			Run(0.02f);
			Assert.Equal(++ads, AdController.requests.Count);
			Assert.Equal("YOUR_AD_SECTION_ID", AdController.requests[ads - 1]);
			Assert.Equal(AdController.TYPE_DISPLAY, AdController.adType);
		}
	}
}
