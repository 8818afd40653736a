/*
 * Checks the session result scene: its stats, the career total rolling up and being added to the
 * profile once, the internet question, the onward buttons for each game mode, the session tip,
 * share bonuses and gamepad moves. SkatingScore's static fields and CONST.GAME_MODE are not reset
 * by Player.Start, so each test sets them before Start.
 */
using UnityEngine;
using Xunit;

public class SessionResultTests
{
	/// <summary>
	/// Makes a fresh profile through the intro and sets the session's career points and experience.
	/// Player.Start is left to the caller, so more fields can be set first.
	/// </summary>
	static PlayerProfile Session(int careerTotal, int expGain)
	{
		PlayerProfile profile = TestGame.NewProfile();
		SkatingScore.CAREER_TOTAL = careerTotal;
		SkatingScore.EXP_GAIN = expGain;
		return profile;
	}

	[Fact]
	public void ShowsTheProfileRecordsAndStats()
	{
		Session(0, 0);
		SkatingScore.TOTAL_SCORE = 1234;
		SkatingScore.LONGEST_GRAB = 1;
		// Chosen so that the grind is expected to read 1 FOOT.
		SkatingScore.LONGEST_GRIND = 1 / CONST.WORLD_TO_SCORE_SCALE;
		SkatingScore.LONGEST_MANU = 10;
		SkatingScore.TRICK_BAILED = 2;
		// 2 bailed and 5 landed tricks are expected to show as 7.
		SkatingScore.TRICK_LANDED = 5;
		Player.Start("SESSION_RESULT");
		string screen = TestGame.Play("");

		Assert.Contains("text NAME: NAME: SKATER", screen);
		Assert.Contains("text PTS: 0 EXP", screen);
		Assert.Contains("text TEXT_LONG_GRAB: 1 SECOND", screen);
		Assert.Contains("text TEXT_LONG_GRIND: 1 FOOT", screen);
		Assert.Contains("text TEXT_LONG_MANUAL: 33 FEET", screen);
		Assert.Contains("text TEXT_NUM_TRICKS: 7", screen);
		Assert.Contains("text TEXT_TOTAL_SCORE: 1234 PTS", screen);
	}

	[Fact]
	public void CareerTotalRollsUpAndIsAddedOnce()
	{
		PlayerProfile profile = Session(2500, 30);
		Player.Start("SESSION_RESULT");
		string screen = TestGame.Play("");
		// After one second of a 2500 roll, the counter has left 0 but nothing is on the profile
		// yet.
		Assert.DoesNotContain("text TEXT_CAREER_TOTAL: 0 PTS", screen);
		Assert.Equal(0, profile.CareerPTS);

		// An onward button while rolling ends the roll instead of leaving.
		screen = TestGame.Play("tap BTN_CHAR");
		Assert.Equal("SESSION_RESULT", Application.loadedLevelName);
		Assert.Contains("text TEXT_CAREER_TOTAL: 2500 PTS", screen);
		Assert.Equal(2500, profile.CareerPTS);
		Assert.Equal(30, profile.ExpPoint);

		// Coming back from the leaderboard adds nothing again.
		PlayerPrefs.SetString(CONST.KEY_PREV_SCENE, CONST.LEADER_BOARD);
		// Start rereads the prefs file that SetString has just written, and three seconds give a
		// roll time to show if one began.
		Player.Start("SESSION_RESULT");
		TestGame.Play("", "", "");
		Assert.Equal(2500, profile.CareerPTS);
	}

	[Fact]
	public void AButtonPressedJustAfterTheRollEndsLeavesWithoutAddingAgain()
	{
		PlayerProfile profile = Session(1000, 30);
		Player.Start("SESSION_RESULT");
		// Two seconds are enough for 1000 points to finish rolling and be added.
		TestGame.Play("", "");
		Assert.Equal(1000, profile.CareerPTS);
		TestGame.Play("tap BTN_CHAR");
		Assert.Equal(CONST.CHARA_MOD, Application.loadedLevelName);
		Assert.Equal(1000, profile.CareerPTS);
		Assert.Equal(30, profile.ExpPoint);
	}

	[Fact]
	public void EitherAnswerToTheInternetQuestionStartsTheRoll()
	{
		foreach (string answer in new[] { "BTN_YES", "BTN_NO" })
		{
			PlayerProfile profile = Session(100, 0);
			// Auto-submit off and the tip marked as seen leave the internet question as the first
			// popup; the points wait for an answer.
			PlayerPrefs.SetInt(CONST.KEY_AUTO_SUBMIT, (int)ToggleValue.Off);
			profile.MarkSessionInfo();
			Player.Start("SESSION_RESULT");
			Assert.Contains(EN_LANG.INTERNET_PERMISSION, TestGame.Play(""));
			Assert.Equal(0, profile.CareerPTS);
			TestGame.Play("tap " + answer);
			Assert.Equal(100, profile.CareerPTS);
			// The default of -1 makes a missing key fail for either answer.
			Assert.Equal(answer == "BTN_YES" ? ToggleValue.On : ToggleValue.Off, (ToggleValue)PlayerPrefs.GetInt(CONST.KEY_AUTO_SUBMIT, -1));
		}
	}

	[Fact]
	public void OnwardButtonsLoadTheirScenes()
	{
		Session(0, 0);
		SkatingScore.TOTAL_SCORE = 500;
		foreach (object[] press in new[] {
			new object[] { GameMode.Career, "BTN_EXIT", CONST.MAIN_MENU },
			new object[] { GameMode.Career, "BTN_CHAR", CONST.CHARA_MOD },
			new object[] { GameMode.Career, "BTN_BOARD", CONST.SKATE_MOD },
			new object[] { GameMode.Career, "BTN_LEVEL", CONST.LEVEL_SELECTION },
			new object[] { GameMode.MultiPlayer, "BTN_LEVEL", CONST.MULTI_PLAYER },
			new object[] { GameMode.ChallengeSet, "BTN_CONTINUE", CONST.LEADER_BOARD },
			new object[] { GameMode.MultiPlayer, "BTN_CONTINUE", CONST.MULTI_PLAYER },
			new object[] { GameMode.Career, "BTN_CONTINUE", CONST.LEVEL_SELECTION } })
		{
			// The mode is static and read by the scene, so it is set before each Start.
			CONST.GAME_MODE = (GameMode)press[0];
			Player.Start("SESSION_RESULT");
			TestGame.Play("", "tap " + press[1]);
			Assert.Equal(press[2], Application.loadedLevelName);
		}
		// The score set at the start is expected to be cleared once all presses are done.
		Assert.Equal(0, SkatingScore.TOTAL_SCORE);
	}

	[Fact]
	public void SessionTipShowsOncePerProfileAndBackClosesIt()
	{
		Session(0, 0);
		Player.Start("SESSION_RESULT");
		// Start leaves no objects, so the object named RRXperiaController that the pad message
		// looks for is made by hand, after Start and before the first frame.
		new GameObject("RRXperiaController").AddComponent(typeof(RRXperiaController));
		Assert.Contains(EN_LANG.SESSION_INFO, TestGame.Play(""));
		Assert.DoesNotContain(EN_LANG.SESSION_INFO, TestGame.Play("key back"));

		Player.Start("SESSION_RESULT");
		// Start rereads the prefs file, yet the tip stays away for this profile.
		Assert.DoesNotContain(EN_LANG.SESSION_INFO, TestGame.Play(""));
	}

	[Fact]
	public void EachShareGivesItsBonusOnce()
	{
		PlayerProfile profile = Session(0, 0);
		Player.Start("SESSION_RESULT");
		TestGame.Play("");
		Assert.Contains(EN_LANG.FB_POST_DONE, TestGame.Play("tap BTN_FB"));
		Assert.Contains(EN_LANG.TW_POST_DONE, TestGame.Play("tap BTN_TWITTER"));
		Assert.Contains(EN_LANG.EMAIL_SENT, TestGame.Play("tap BTN_MAIL"));
		Assert.Equal(3 * PLAYER_CONST.EXP_BONUS, profile.ExpPoint);

		// Repeating all three shares leaves the experience at three bonuses.
		TestGame.Play("tap BTN_FB", "tap BTN_TWITTER", "tap BTN_MAIL");
		Assert.Equal(3 * PLAYER_CONST.EXP_BONUS, profile.ExpPoint);
	}

	[Fact]
	public void FailedLoginShowsTheFailureAndGivesNothing()
	{
		PlayerProfile profile = Session(0, 0);
		Player.Start("SESSION_RESULT");
		TestGame.Play("");
		// The login failure callback is called directly with a reason.
		FacebookManager.loginFailed("cancelled");
		Assert.Contains(EN_LANG.FB_POST_FAILED, TestGame.Play(""));
		Assert.Equal(0, profile.ExpPoint);
	}

	[Fact]
	public void GamepadFollowsTheButtonLayout()
	{
		// The tip is marked as seen so that no popup covers the buttons when the pad opens.
		Session(0, 0).MarkSessionInfo();
		Player.Start("SESSION_RESULT");
		new GameObject("RRXperiaController").AddComponent(typeof(RRXperiaController));
		Assert.Contains("button BTN_CONTINUE (highlighted)", TestGame.Play("", "pad open"));
		Assert.Contains("button BTN_LEVEL (highlighted)", TestGame.Play("key left"));
		TestGame.Play("key up", "key up");
		Assert.Contains("button BTN_EXIT (highlighted)", TestGame.Play("key up"));
		Assert.Contains("button BTN_TWITTER (highlighted)", TestGame.Play("key right"));
		Assert.Contains("button BTN_FB (highlighted)", TestGame.Play("key down"));
		Assert.Contains(EN_LANG.FB_POST_DONE, TestGame.Play("key select"));
	}
}
