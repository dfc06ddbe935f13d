/*
 * Drives the splash and menu scripts through the stub engine and checks panel flags, prefs and
 * console output. The constructor clears PlayerPrefs and captures Console output, so logged lines
 * can be read back by prefix. Nothing resets Time.time, Application.loadedLevel or the behaviours
 * list, so behaviours from earlier tests still get frames.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Tests
{
	StringWriter log = new();

	public Tests()
	{
		PlayerPrefs.DeleteAll();
		Console.SetOut(log);
	}

	static mainmenu Menu()
	{
		var menu = Program.MenuScene();
		MonoBehaviour.Frame(0);
		return menu;
	}

	/// <summary>
	/// Turns the panels into digits in main, level, quit, gun order: "0100" means only the level
	/// panel is shown.
	/// </summary>
	static string Shown(mainmenu menu) => string.Concat(menu.main_.Select(p => p.activeSelf ? 1 : 0));
	/// <summary>
	/// Returns the rest of each captured line that begins with start.
	/// </summary>
	string[] Logged(string start) => log.ToString().Split('\n').Where(l => l.StartsWith(start)).Select(l => l[start.Length..]).ToArray();

	[Fact]
	public void SplashLoadsMenuAfterSixSeconds()
	{
		// Resets the scene and sleep timeout so that the first assertion tests the splash and not
		// earlier state.
		Application.LoadLevel(0);
		Screen.sleepTimeout = 0;
		new GameObject().AddComponent<testsplash>();
		MonoBehaviour.Frame(0);
		// At 5.9 seconds the level is still 0 and the screen is set to NeverSleep; the 0.2 that
		// follows passes six seconds.
		MonoBehaviour.Frame(5.9f);
		Assert.Equal((0, -1), (Application.loadedLevel, Screen.sleepTimeout));
		MonoBehaviour.Frame(0.2f);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void StartUnlocksSavedLevelsAndPicksPanel()
	{
		PlayerPrefs.SetInt("lvl", 2);
		mainmenu.totalEnemy_ = 9;
		var menu = Menu();
		// A saved lvl of 2 unlocks three buttons, giving "11100".
		Assert.Equal("11100", string.Concat(Enumerable.Range(0, 5).Select(i => menu.lvls.transform.GetChild(i).GetComponent<Button>().interactable ? 1 : 0)));
		Assert.Equal((0, "1000"), (mainmenu.totalEnemy_, Shown(menu)));
		PlayerPrefs.SetInt("levelsmenu", 1);
		// The levelsmenu flag opens the level panel and is then cleared.
		Assert.Equal("0100", Shown(Menu()));
		Assert.Equal(0, PlayerPrefs.GetInt("levelsmenu"));
		PlayerPrefs.SetInt("lvl", 5);
		// Frame calls Start by reflection, which wraps the exception, so ThrowsAny is used.
		Assert.ThrowsAny<Exception>(Menu);
	}

	[Fact]
	public void PlayAndBackSwitchPanels()
	{
		var menu = Menu();
		menu.play();
		menu.play();
		Assert.Equal("0100", Shown(menu));
		// A second play still logs only one sound.
		Assert.Single(Logged("PlayOneShot"));
		// Update acts on isback or isplay and then clears it.
		menu.isback = true;
		MonoBehaviour.Frame(0);
		Assert.Equal("1000", Shown(menu));
		menu.isplay = true;
		MonoBehaviour.Frame(0);
		Assert.Equal("0100", Shown(menu));
		Assert.False(menu.isplay || menu.isback);
	}

	[Fact]
	public void GunPanelOpensAndBackClosesIt()
	{
		var menu = Menu();
		menu.gunpanel();
		Assert.Equal("0001", Shown(menu));
		menu.back();
		Assert.Equal("1000", Shown(menu));
	}

	[Fact]
	public void LevelSelectionLoadsTheLevel()
	{
		var menu = Menu();
		menu.fnc_totalEnemy(7);
		menu.levelselection(3);
		// Level 3 loads scene 2 and shows the loading panel.
		Assert.Equal((3, 7, 2, true), (mainmenu.currentlevel, mainmenu.totalEnemy_, Application.loadedLevel, menu.loading.activeSelf));
	}

	[Fact]
	public void StoreLinksOpen()
	{
		Application.bundleIdentifier = "com.example.menu";
		var menu = Menu();
		menu.moreGames();
		menu.rateUs();
		// Both store links are expected in this order; rateUs uses the bundle identifier.
		Assert.Equal(new[] { "developer?id=Example+Studio", "details?id=com.example.menu" }, Logged("OpenURL https://play.google.com/store/apps/"));
	}

	[Fact]
	public void QuitDialogClosesOnNoAndQuitsOnYes()
	{
		var menu = Menu();
		menu.quit();
		Assert.Equal("0010", Shown(menu));
		menu.no();
		Assert.Equal(("1000", false), (Shown(menu), Application.quitRequested));
		menu.yes();
		Assert.True(Application.quitRequested);
	}

	[Theory]
	[InlineData(0, "HideBanner Nativealargedestroy ShowBannerAtTop BackPressads HideBanner Nativealargedestroy ShowBannerAtTop LevelCompleteee Nativealargedestroy ShowBannerAtTop")]
	[InlineData(1, "")]
	public void AdsAreAskedUnlessRemoved(int removeads, string requests)
	{
		// With removeads 0 the ten requests come from Start and the four calls together; with 1
		// none are made.
		PlayerPrefs.SetInt("removeads", removeads);
		var menu = Menu();
		menu.back();
		menu.gunpanel();
		menu.quit();
		menu.no();
		Assert.Equal(requests, string.Join(" ", Logged("Ads: ")));
	}

	[Fact]
	public void KeyDKeepsPrefs()
	{
		Menu();
		PlayerPrefs.SetInt("lvl", 3);
		// D is held for one frame, and the saved level must survive it.
		Input.held = KeyCode.D;
		MonoBehaviour.Frame(0);
		Assert.Equal(3, PlayerPrefs.GetInt("lvl"));
	}
}
