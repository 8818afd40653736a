/*
 * Checks the hand-off between scenes: what survives the intro's load of the main menu, and the
 * loading screen shown while a scene changes.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuFrameworkTests
{
	[Fact]
	public void IntroHandsOnToTheMainMenuKeepingTheRunLongObjects()
	{
		File.Delete("PlayerPrefs.txt");
		Player.Start("RR_INTRO");
		TestGame.Play("");

		Assert.Equal(CONST.MAIN_MENU, Application.loadedLevelName);
		Assert.NotNull(Object.FindObjectOfType(typeof(PopUpController)));
		Assert.NotNull(Object.FindObjectOfType(typeof(RRXperiaController)));
		Assert.NotNull(Object.FindObjectOfType(typeof(LicenseChecker)));
		Assert.NotNull(Object.FindObjectOfType(typeof(PluginController)));
	}

	[Fact]
	public void LoadingScreenShowsTheNextBackgroundAndATipUntilTheNextSceneStarts()
	{
		TestGame.NewProfile();
		Player.Start("SESSION_RESULT");
		TestGame.Play("");
		Player.Do("tap BTN_EXIT");
		// Two frames after the tap, the loading screen is up but the main menu has not loaded yet;
		// one more frame completes the load.
		Player.Wait(2 * Time.deltaTime);

		LoadingScreenHandler loading = (LoadingScreenHandler)Object.FindObjectOfType(typeof(LoadingScreenHandler));
		Assert.Equal(1, PlayerPrefs.GetInt(CONST.KEY_LOADING_INDEX, 0));
		Assert.NotNull(Utils.FindChildByName(loading.gameObject, "LOADING_02"));
		string tip = Utils.FindChildByName(loading.gameObject, "TIPS").GetComponent<SpriteText>().Text;
		// The tip is expected to be one of TIPS_STRING in upper case.
		Assert.Contains(tip, EN_LANG.TIPS_STRING.Select(t => t.ToUpper()));

		Player.Wait(Time.deltaTime);
		Assert.Equal(CONST.MAIN_MENU, Application.loadedLevelName);
		Assert.Null(Object.FindObjectOfType(typeof(LoadingScreenHandler)));
	}
}
