/// <summary>
/// Every text the screens show, in English.
/// </summary>
public class EN_LANG {
	/// <summary>
	/// The last tip promises a share bonus: PLAYER_CONST.EXP_BONUS is 50, and PlayerProfile keeps
	/// one flag each for the Twitter, Facebook and e-mail bonus, so each can be marked as given
	/// once per profile.
	/// </summary>
	public static string[] TIPS_STRING = {
		"Hold a grab longer for more points.",
		"Link tricks into combos to multiply your score.",
		"Land straight or you will bail.",
		"Grind, manual and slide further to set new records.",
		"Share your score to earn bonus EXP."
	};
	
	// In the order UnlockKey gives the levels.
	public static string[] LEVEL_TITLE = {
		"Community Center",
		"Sunset Road Motel",
		"Downtown Plaza",
		"Junkyard",
		"Indoor Skate Park",
		"Ocean Side Vert"
	};
	
	public const string WARNING_TEXT = "Warning";
	public const string QUIT_APP = "Do you want to quit the game?";
	/// <summary>
	/// LicenseChecker shows this under WARNING_TEXT in a large yes/no popup when the licence server
	/// says no; Yes calls the main menu's OnGotoMarket and No its OnExit.
	/// </summary>
	public const string NOT_LICENSED = "This copy is not licensed. Get it from the market?";
	public const string TIPS_TITLE = "Tips";
	public const string SESSION_INFO = "Your session's points roll into your career total. Share your score for bonus EXP.";
	public const string OPTION_TITLE = "Options";
	public const string INTERNET_PERMISSION = "Submit your scores online automatically?";
	public const string SUCCESSFUL_TEXT = "Success";
	public const string FAILED_TEXT = "Failed";
	public const string FB_POST_DONE = "Your score was posted to Facebook.";
	public const string FB_POST_FAILED = "Your score could not be posted to Facebook.";
	public const string TW_POST_DONE = "Your score was posted to Twitter.";
	public const string TW_POST_FAILED = "Your score could not be posted to Twitter.";
	public const string EMAIL_SENT = "Your score was sent by e-mail.";
}
