/*
 * Drives the intro and main menu through Player and TestGame: first-run name entry and the licence
 * result, the scene each button loads, a restored purchase and gamepad highlighting. The prompts
 * that end the app are run in separate processes. Tests that need a first run delete the prefs
 * file before Player.Start, because Start reads the prefs from that file.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MainMenuTests
{
	[Fact]
	public void FirstRunAsksForANameUntilOneMakesAProfile()
	{
		File.Delete("PlayerPrefs.txt");
		Player.Start("RR_INTRO");
		// The empty line only lets the intro run. "type " then enters an empty name, after which
		// the keyboard is expected to be open again and no profile to exist.
		Assert.Contains("keyboard open", TestGame.Play(""));
		Assert.Contains("keyboard open", TestGame.Play("type "));
		Assert.Null(PlayerProfileManager.GetInstance().GetCurrentProfile());

		// Split keeps everything after the first space, so the name entered is " skater "; the
		// later check expects it to be stored as SKATER.
		string screen = TestGame.Play("type  skater ");
		Assert.DoesNotContain("keyboard open", screen);
		Assert.Contains(EN_LANG.NOT_LICENSED, screen);
		Assert.Equal(eLicenseState.NOT_LICENSED, LicenseChecker.INSTANCE.licenseState);
		Assert.Equal(1, PlayerPrefs.GetInt("PROFILE_0_UNLOCK_" + (int)UnlockKey.Board1, 0));

		// A later start finds the saved profile and checks the licence at once.
		Player.Start("RR_INTRO");
		screen = TestGame.Play("");
		Assert.Equal("SKATER", PlayerProfileManager.GetInstance().GetCurrentProfile().Name);
		Assert.DoesNotContain("keyboard open", screen);
		Assert.Contains(EN_LANG.NOT_LICENSED, screen);
	}

	[Fact]
	public void LicenceRefusalButtonsOpenTheMarketAndEndTheApp()
	{
		string output;
		// Each run starts in a new folder with no prefs, so "type SKATER" answers the first-run
		// prompt. The process's standard input is never closed, so a true result means the game
		// ended itself after the licence popup's button.
		Assert.True(TestGame.EndsItself(out output, "type SKATER", "tap BTN_YES"));
		Assert.Contains("open URL https://market.example/", output);
		Assert.True(TestGame.EndsItself(out output, "type SKATER", "tap BTN_NO"));
		Assert.DoesNotContain("open URL", output);
	}

	[Fact]
	public void ExitAsksOnceAndYesEndsTheApp()
	{
		string output;
		Assert.True(TestGame.EndsItself(out output, "key back", "tap EXIT_GAME", "tap BTN_YES"));
		Assert.Contains(EN_LANG.QUIT_APP, output);
	}

	[Fact]
	public void MenuButtonsLoadTheirScenes()
	{
		TestGame.NewProfile();
		// Do without Wait puts both taps into the same frame.
		Player.Do("tap CAREER");
		Player.Do("tap CAREER");
		TestGame.Play("");
		Assert.Equal(CONST.CHARA_MOD, Application.loadedLevelName);
		Assert.Equal(GameMode.Career, CONST.GAME_MODE);
		// The second press made no second loading screen.
		Assert.Equal(1, PlayerPrefs.GetInt(CONST.KEY_LOADING_INDEX, 0));

		foreach (string[] press in new[] {
			new[] { "FULL_VERSION", CONST.UPGRADE_LITE }, new[] { "BUY_POINT", CONST.SKATE_SHOP },
			new[] { "HIGH_SCORE", CONST.LEADER_BOARD }, new[] { "OPTIONS", CONST.OPTION_MENU } })
		{
			// The prefs file is kept, so each restart finds the saved profile; the empty line lets
			// the intro reach the menu before the tap.
			Player.Start("RR_INTRO");
			TestGame.Play("", "tap " + press[0]);
			Assert.Equal(press[1], Application.loadedLevelName);
		}
	}

	[Fact]
	public void RestoredPurchaseShowsFreeSkate()
	{
		TestGame.NewProfile();
		Assert.DoesNotContain("button FREE_SKATE", TestGame.Play(""));

		// Feeds the restore result straight to InAppBilling's callback.
		InAppBilling.restoreFinished(new[] { "full_version" });
		string screen = TestGame.Play("");
		Assert.Contains("button FREE_SKATE", screen);
		Assert.DoesNotContain("button FULL_VERSION", screen);

		TestGame.Play("tap FREE_SKATE");
		Assert.Equal(CONST.CHARA_MOD, Application.loadedLevelName);
		Assert.Equal(GameMode.FreeSkate, CONST.GAME_MODE);
	}

	[Fact]
	public void GamepadMovesAlongTheNeighboursPassingHiddenOnes()
	{
		File.Delete("PlayerPrefs.txt");
		Player.Start("RR_INTRO");
		Assert.Contains("button CAREER (highlighted)", TestGame.Play("", "pad open"));
		// No neighbour below: the highlight stays.
		Assert.Contains("button CAREER (highlighted)", TestGame.Play("key down"));
		// FREE_SKATE is hidden in this build, so right goes on to FULL_VERSION.
		Assert.Contains("button FULL_VERSION (highlighted)", TestGame.Play("key right"));
		Assert.Contains("button BUY_POINT (highlighted)", TestGame.Play("key right"));
		TestGame.Play("key select");
		Assert.Equal(CONST.SKATE_SHOP, Application.loadedLevelName);
	}
}
