/*
 * Shows the end-of-session results screen: it fills the profile, record and stat texts from the
 * static SkatingScore totals, then animates the career total upward on a repeating timer until the
 * session's points are banked into the player profile. Every onward button first skips an
 * unfinished roll, and only a later press loads the next scene. The same buttons can be driven by
 * RRXperiaController gamepad events, which move a highlight between linked buttons. Share buttons
 * post to Facebook, Twitter or email, grant a one-time experience bonus per channel and record
 * analytics events.
 */
using UnityEngine;
using System.Collections.Generic;

public class SessionResultHandler : UIController
{
	private const string EMAIL_SUBJECT = "Ollie King Skateboard Party";
	
	#region Member Variables
	/// <summary>
	/// Fetched in Start; the texts read from it, and FinishCalcualtion and the share bonuses write
	/// points back to it.
	/// </summary>
	private PlayerProfile currentProfile;
	
	// UI GO
	private GameObject profileGO;
	private GameObject buttonsGO;
	private GameObject mmResultGO;
	private GameObject recordGO;
	private GameObject statGO;
	/// <summary>
	/// Experience label beside the profile. It is hidden at rest, shown briefly with a "+N EXP"
	/// gain or share bonus, then hidden again by HideExp or HideBonusExp.
	/// </summary>
	private SpriteText expText;
	
	private GameObject continueBTN;
	// Button Go
	private GameObject scoreBTN;
	
	// record
	private SpriteText rTitleText;
	private SpriteText bestComboText;
	private SpriteText longGrabText;	// long "time"
	private SpriteText longGrindText;	// long "length"
	private SpriteText longManualText;
	private SpriteText numSlideText;
	private SpriteText numTrickText;
	private SpriteText trickBailedText;
	private SpriteText trickLandedText;
	
	// Stat
	private SpriteText sTitleText;
	private SpriteText careerText;
	private SpriteText gainText;
	private SpriteText totalText;
	
	// time
	private float rollingTime = 0;
	/// <summary>
	/// Each RollCareerTotal tick, every rollingIntervel seconds, adds rollingIntervel *
	/// rollingSpeed = 0.1 * 1000 = 100 points to rollingTime. isSimulating starts true and stays
	/// true until the roll ends or is skipped, and while it is true the onward buttons skip the
	/// roll instead of leaving.
	/// </summary>
	private int rollingSpeed = 1000;
	private bool isSimulating = true;
	private float rollingIntervel = 0.1f;
	#endregion
	
	#region Unity_Method
	/// <summary>
	/// Gives the base class the three prefab names, one per screen size, before its Awake runs.
	/// </summary>
	public override void Awake()
	{
		prefab480 = "SESSION_RESULT_480";	
		prefab960 = "SESSION_RESULT_960";	
		prefab1024 = "SESSION_RESULT_1024";	
	
		// Awake
		base.Awake();
	}
	
	/// <summary>
	/// Order matters: the child groups must be found before the Config methods use them.
	/// ConfigProfile must also run before ConfigStat, because ConfigStat can start the roll, which
	/// later writes to expText.
	/// </summary>
	public override void Start()
	{
		// Start
		base.Start();
		
		// GET
		currentProfile = PlayerProfileManager.GetInstance().GetCurrentProfile();
		
		// Loading UI GO
		profileGO = Utils.FindChildByName(prefabGO, "PROFILE_INFO");
		buttonsGO = Utils.FindChildByName(prefabGO, "BUTTONS");
		mmResultGO = Utils.FindChildByName(prefabGO, "MM_RESULT");
		recordGO = Utils.FindChildByName(prefabGO, "RECORD");
		statGO = Utils.FindChildByName(prefabGO, "STAT");
		
		// Setup
		ConfigProfile();
		ConfigButtons();
		ConfigMMResult();
		ConfigRecord();
		ConfigStat();
		UISoundController.GetInstance().PlayUIMusic();
		
		// Session info
		if (!currentProfile.HasShownSessionInfo())
		{
			// The flag is marked before the popup is shown, so the tips appear once per profile.
			// Closing the popup through the return or back events goes through OnPopUpClose, which
			// unhooks itself.
			currentProfile.MarkSessionInfo();
			PopUpController.GetInstance().ShowLargeInfoPopup(EN_LANG.SESSION_INFO, EN_LANG.TIPS_TITLE, this, null);
			RRXperiaController.xperiaReturn += OnPopUpClose;
			RRXperiaController.xperiaDeviceBack += OnPopUpClose;
		}
	}
	
	private void ConfigProfile()
	{
		GameObject go = null;
		SpriteText spriteText = null;
		
		// Name
		go = Utils.FindChildByName(profileGO, "NAME");
		spriteText = go.GetComponent<SpriteText>();
		spriteText.Text = "NAME: " + currentProfile.Name;
		
		// pts
		go = Utils.FindChildByName(profileGO, "PTS");
		spriteText = go.GetComponent<SpriteText>();
		spriteText.Text = currentProfile.ExpPoint.ToString() + " EXP";
		
		// The gain label starts out holding the total and hidden; FinishCalcualtion and the share
		// bonuses overwrite and reveal it. HideExp calls this method again to refresh the PTS text
		// after points are added, so that call also re-hides this label.
		go = Utils.FindChildByName(profileGO, "EXP_ADD");
		expText = go.GetComponent<SpriteText>();
		expText.Text = currentProfile.ExpPoint.ToString() + " EXP";
		expText.SendMessage("Hide",true);
	}
	
	private void ConfigButtons()
	{
		GameObject go = null;
		RRUIButton rrAnimeButton = null;
		
		// Continue Button
		go = Utils.FindChildByName(buttonsGO, "BTN_CONTINUE");
		GameObject continueBtn = go; // Set to gamepad
		continueBTN = go;
		rrAnimeButton = go.GetComponent<RRUIButton>();
		// On a tap, each button calls the method named here on this object, so renaming a handler
		// breaks its button. The gamepad reaches the same methods through AddNavButton below.
		rrAnimeButton.scriptWithMethodToInvoke = this;
		rrAnimeButton.methodToInvoke = "OnContinue";
		
		// FB Button
		go = Utils.FindChildByName(buttonsGO, "BTN_FB");
		GameObject fbBtn = go;
		rrAnimeButton = go.GetComponent<RRUIButton>();
		rrAnimeButton.scriptWithMethodToInvoke = this;
		rrAnimeButton.methodToInvoke = "OnFB";
		
		// Mail Button
		go = Utils.FindChildByName(buttonsGO, "BTN_MAIL");
		GameObject mailBtn = go;
		rrAnimeButton = go.GetComponent<RRUIButton>();
		rrAnimeButton.scriptWithMethodToInvoke = this;
		rrAnimeButton.methodToInvoke = "OnMail";
		
		// Twitter Button
		go = Utils.FindChildByName(buttonsGO, "BTN_TWITTER");
		GameObject twitterBtn = go;
		rrAnimeButton = go.GetComponent<RRUIButton>();
		rrAnimeButton.scriptWithMethodToInvoke = this;
		rrAnimeButton.methodToInvoke = "OnTwitter";
		
		// Character Button
		go = Utils.FindChildByName(buttonsGO, "BTN_CHAR");
		GameObject charBtn = go;
		rrAnimeButton = go.GetComponent<RRUIButton>();
		rrAnimeButton.scriptWithMethodToInvoke = this;
		rrAnimeButton.methodToInvoke = "OnCharacter";
		
		// Board Button
		go = Utils.FindChildByName(buttonsGO, "BTN_BOARD");
		GameObject boardBtn = go;
		rrAnimeButton = go.GetComponent<RRUIButton>();
		rrAnimeButton.scriptWithMethodToInvoke = this;
		rrAnimeButton.methodToInvoke = "OnBoard";
		
		// Level Button
		go = Utils.FindChildByName(buttonsGO, "BTN_LEVEL");
		GameObject levelBtn = go;
		rrAnimeButton = go.GetComponent<RRUIButton>();
		rrAnimeButton.scriptWithMethodToInvoke = this;
		rrAnimeButton.methodToInvoke = "OnLevel";
		
		// Exit Button
		go = Utils.FindChildByName(buttonsGO, "BTN_EXIT");
		GameObject exitBtn = go;
		rrAnimeButton = go.GetComponent<RRUIButton>();
		rrAnimeButton.scriptWithMethodToInvoke = this;
		rrAnimeButton.methodToInvoke = "OnExit";
		
		/* Nav order for Xperia
		 * exit > character > board > level > continue
		 * exit > twitter > fb > email > continue
		 */
		AddNavButton(continueBtn, null, null, levelBtn, null, "OnContinue");
		// Each call links a button to its neighbours along the two paths above, with null where
		// there is none. It also names the method OnItemSelect sends for that button. The continue
		// button's links are set on the line before.
		AddNavButton(exitBtn, null, charBtn, null, twitterBtn, "OnExit");
		AddNavButton(charBtn, exitBtn,boardBtn, null, twitterBtn, "OnCharacter");
		AddNavButton(boardBtn, charBtn, levelBtn, null, twitterBtn, "OnBoard");
		AddNavButton(levelBtn, boardBtn, null, null, twitterBtn, "OnLevel");
		AddNavButton(twitterBtn, null, fbBtn, exitBtn, continueBtn, "OnTwitter");
		AddNavButton(fbBtn, twitterBtn, mailBtn, exitBtn, continueBtn, "OnFB");
		AddNavButton(mailBtn, fbBtn, null, exitBtn, continueBtn, "OnMail");
	}
	#endregion
	#region Xperia_Nav
	private void OnEnable()
	{
		// These are static events, so every handler added here is removed in OnDisable. Otherwise
		// they would keep calling into this screen after it is gone.
		FacebookManager.loginSucceededEvent += facebookLogin;
		FacebookManager.loginFailedEvent += facebookLoginFailed;
		
		//twitter
		TwitterAndroidManager.loginDidSucceedEvent += loginDidSucceedEvent;
		TwitterAndroidManager.loginDidFailEvent += loginDidFailEvent;
		
		
		RRXperiaController.xperiaNavigationChanged += OnChangeNavigation;
		RRXperiaController.xperiaPadOpened += OnGamePadOpen;
		RRXperiaController.xperiaPadClosed += OnGamePadClose;
		RRXperiaController.xperiaSelect += OnItemSelect;
		RRXperiaController.xperiaUpdate += OnXperiaUpdate;
		// Check if keyboard is visible or not
		if (RRXperiaController.KeypadVisible)
		{
			// Delayed because OnEnable runs before Start, so the nav list that ConfigButtons fills
			// is still empty here. After half a second the first button can be highlighted.
			Invoke("OnGamePadOpen", 0.5f);
		}
	}
	
	private void OnDisable()
	{
		FacebookManager.loginSucceededEvent -= facebookLogin;
		FacebookManager.loginFailedEvent -= facebookLoginFailed;
		
		//twitter
		TwitterAndroidManager.loginDidSucceedEvent -= loginDidSucceedEvent;
		TwitterAndroidManager.loginDidFailEvent -= loginDidFailEvent;
		
	
		RRXperiaController.xperiaNavigationChanged -= OnChangeNavigation;
		RRXperiaController.xperiaPadOpened -= OnGamePadOpen;
		RRXperiaController.xperiaPadClosed -= OnGamePadClose;
		RRXperiaController.xperiaSelect -= OnItemSelect;
		RRXperiaController.xperiaUpdate -= OnXperiaUpdate;
		// Also drops the popup-close handlers, in case a popup was still open when this screen was
		// disabled.
		RRXperiaController.xperiaReturn -= OnPopUpClose;
		RRXperiaController.xperiaDeviceBack -= OnPopUpClose;
	}	
	
	/// <summary>
	/// Runs on each gamepad update. It re-runs OnGamePadOpen to restore a highlight when none is
	/// set, or when the highlighted button's sprite has been hidden.
	/// </summary>
	private void OnXperiaUpdate()
	{
		if (currentNav == null)
		{
			OnGamePadOpen();
		}
		else
		{
			SpriteRoot spriteRoot = currentNav.owner.GetComponent<SpriteRoot>();
			if (spriteRoot != null && spriteRoot.IsHidden())
			{
				OnGamePadOpen();
			}
		}
	}
	
	private void OnGamePadOpen()
	{
		// Highlights the entry at navIndex and makes it current. It does nothing while a popup is
		// up, so the popup keeps the gamepad.
		if (navButtonList.Count > 0 && !PopUpController.GetInstance().IsPopupActive())
		{
			currentNav = (UIButtonNavigation) navButtonList[navIndex];
			currentNav.owner.SendMessage("SetControlState", (int) RRUIButton.ControlState.HIGHLIGHT);
		}
	}
	
	private void OnGamePadClose()
	{
		if (navButtonList.Count > 0 && !PopUpController.GetInstance().IsPopupActive())
		{
			currentNav.owner.SendMessage("SetControlState", (int) RRUIButton.ControlState.NORMAL);
		}
	}
	
	private void OnItemSelect()
	{
		print ("OnItemSelect -> currentNav.callBack");
		if (!PopUpController.GetInstance().IsPopupActive())
		{
			// Invokes the callback name given to AddNavButton, e.g. "OnContinue" for the continue
			// button, so a gamepad select behaves exactly like a tap.
			SendMessage(currentNav.callBack);
		}
	}

	private void OnChangeNavigation(XperiaNavDirection direction)
	{
		if (navButtonList.Count > 0 && !PopUpController.GetInstance().IsPopupActive())
		{
			// GetNavigationObject gives the neighbour in that direction or null. On null the
			// highlight stays where it is.
			UIButtonNavigation newNav = GetNavigationObject(currentNav.owner, direction);
		
			if (newNav != null)
			{
				currentNav.owner.SendMessage("SetControlState", (int) RRUIButton.ControlState.NORMAL);
				currentNav = newNav;
				currentNav.owner.SendMessage("SetControlState", (int) RRUIButton.ControlState.HIGHLIGHT);
			}
			else
			{
				print ("OnChangeNavigation -> " + direction + " no Nav!");
			}
		}
	}
	
	/// <summary>
	/// Each popup shown here adds this handler to the return and back events. The handler removes
	/// itself and closes the popup, so one press closes one popup.
	/// </summary>
	private void OnPopUpClose()
	{
		RRXperiaController.xperiaReturn -= OnPopUpClose;
		RRXperiaController.xperiaDeviceBack -= OnPopUpClose;
		PopUpController.GetInstance().OnDone();
	}
	#endregion
	#region Button_Action
	private void OnExit()
	{
		if (isLoading)		// Is it on loading?
		{
			return;
		}
		
		// The same pattern holds for every onward button. A first press while the total is still
		// rolling only jumps to the end and banks the points, and the next press leaves. isLoading
		// keeps a repeated press from starting another load.
		if (isSimulating)	// Still Rolling?
		{
			PlaySoundById(UISound.LOCKED_SOUND);
			FinishCalcualtion();
			isSimulating = false;
			return;
		}
		
		PlaySoundById(UISound.CONTINUE_SOUND);
		StartCoroutine(LoadLevelByName(CONST.MAIN_MENU));
	}
	
	private void OnCharacter()
	{
		if (isLoading)		// Is it on loading?
		{
			return;
		}
		
		if (isSimulating)	// Still Rolling?
		{
			PlaySoundById(UISound.LOCKED_SOUND);
			FinishCalcualtion();
			isSimulating = false;
			return;
		}
		
		PlaySoundById(UISound.CONTINUE_SOUND);
		StartCoroutine(LoadLevelByName(CONST.CHARA_MOD));
	}
	
	private void OnBoard()
	{
		if (isLoading)
		{
			return;
		}
		
		if (isSimulating)	// Still Rolling?
		{
			PlaySoundById(UISound.LOCKED_SOUND);
			FinishCalcualtion();
			isSimulating = false;
			return;
		}
		
		PlaySoundById(UISound.CONTINUE_SOUND);
		StartCoroutine(LoadLevelByName(CONST.SKATE_MOD));
	}
	
	// To level selection
	private void OnLevel()
	{
		if (isLoading)
		{
			return;
		}
		
		if (isSimulating)	// Still Rolling?
		{
			PlaySoundById(UISound.LOCKED_SOUND);
			FinishCalcualtion();
			isSimulating = false;
			return;
		}
		
		PlaySoundById(UISound.CONTINUE_SOUND);
		// Multiplayer returns to its own scene instead of level selection.
		if (CONST.GAME_MODE == GameMode.MultiPlayer)
		{
			StartCoroutine(LoadLevelByName(CONST.MULTI_PLAYER));
		}
		else
		{
			StartCoroutine(LoadLevelByName(CONST.LEVEL_SELECTION));
		}
	}
	
	// Continue
	private void OnContinue()
	{
		if (isLoading)
		{
			return;
		}
		
		if (isSimulating)	// Still Rolling?
		{
			PlaySoundById(UISound.LOCKED_SOUND);
			FinishCalcualtion();
			isSimulating = false;
			return;
		}
		
		PlaySoundById(UISound.CONTINUE_SOUND);
		// Challenge sets go to the leaderboard and multiplayer goes to the multiplayer scene.
		// Otherwise the running total is cleared before level selection.
		if (CONST.GAME_MODE == GameMode.ChallengeSet)
		{
			StartCoroutine(LoadLevelByName(CONST.LEADER_BOARD));
		}
		else if (CONST.GAME_MODE == GameMode.MultiPlayer)
		{
			StartCoroutine(LoadLevelByName(CONST.MULTI_PLAYER));
		}
		else
		{
			SkatingScore.TOTAL_SCORE = 0;
			StartCoroutine(LoadLevelByName(CONST.LEVEL_SELECTION));
		}
	}
	
	// Share to Facebook
	private void OnFB()
	{
		// Share_Clicked , Share_Facebook_Clicked
		Dictionary<string,string> attributes = new Dictionary<string,string>() ;
		attributes.Add("Share_Clicked" , "Share_Facebook_Clicked");
		LocalyticsAndroid.tagEventWithAttributes("SocialMediaClicked", attributes);

		PlaySoundById(UISound.CLICK_SOUND);
		
		// With a valid session the post happens at once. Otherwise login is requested, and
		// facebookLogin, hooked in OnEnable, posts after it succeeds.
		if (FacebookAndroid.isSessionValid())
		{
			facebookPost();
		}
		else
		{
			FacebookAndroid.loginWithRequestedPermissions(new string[]{ "publish_stream", "email", "user_birthday" });	
		}
		
	}
	
	// Share to Mail
	private void OnMail()
	{
		// Share_Clicked , Share_Email_Clicked
		Dictionary<string,string> attributes = new Dictionary<string,string>() ;
		attributes.Add("Share_Clicked" , "Share_Email_Clicked");
		LocalyticsAndroid.tagEventWithAttributes("SocialMediaClicked", attributes);
		
		PlaySoundById(UISound.CLICK_SOUND);
		EtceteraAndroid.showEmailComposer(string.Empty, EMAIL_SUBJECT, GetRegularMessage(), true);
        // Reports "Sent" as soon as the composer is opened, so the bonus, analytics and success
        // popup come right away without waiting on the composer.
        mailComposerFinished("Sent");
	}
	
	// Share to Twitter
	private void OnTwitter()
	{
		
		// Share_Clicked , Share_Twitter_Clicked
		Dictionary<string,string> attributes = new Dictionary<string,string>() ;
		attributes.Add("Share_Clicked" , "Share_Twitter_Clicked");
		LocalyticsAndroid.tagEventWithAttributes("SocialMediaClicked", attributes);
		
		PlaySoundById(UISound.CLICK_SOUND);
		
		// Check for the login status
		if (TwitterAndroid.isLoggedIn())
		{
			twitterPost();
		}
		else
		{
			// When the player is not logged in, loginDidSucceedEvent posts once login completes
			// and loginDidFailEvent shows the failure popup.
			TwitterAndroid.showLoginDialog();
		}
	}
	private void OnTwitterConfirm(string values)
	{
        // Splits on the comma ("," [0] is the char ','). A value with no comma leaves args with
        // one entry, and args[1] then throws. Only the first part is logged.
        string[] args = values.Split("," [0]);
		string name = args[0];
		string pwd = args[1];
		RRDebug.Log("User Name: " + name);
	}
	
	private void OnTwitterCancel()
	{
	}
	
	#endregion
	#region MM_Result
	private void ConfigMMResult()
	{
		// Hides every object under MM_RESULT. DontRequireReceiver lets children without a Hide
		// method be skipped without an error.
		mmResultGO.BroadcastMessage("Hide",true,SendMessageOptions.DontRequireReceiver);
	}
	#endregion
	
	#region Record
	private void ConfigRecord()
	{
		GameObject go = null;
		
		// Title
		go = Utils.FindChildByName(recordGO, "RECORD_TITLE_TEXT");
		rTitleText = go.GetComponent<SpriteText>();
		
		// Combo Text
		go = Utils.FindChildByName(recordGO, "TEXT_BEST_COMBO");
		bestComboText = go.GetComponent<SpriteText>();
		bestComboText.Text = SkatingScore.BEST_COMBO.ToString() + " PTS";
		
		// Long Grab Text
		go = Utils.FindChildByName(recordGO, "TEXT_LONG_GRAB");
		longGrabText = go.GetComponent<SpriteText>();
		// Grab time is shown as stored, with SECOND for exactly 1 and SECONDS otherwise.
		longGrabText.Text = SkatingScore.LONGEST_GRAB.ToString() + " " + TimeSuffix(SkatingScore.LONGEST_GRAB);
		
		// Long Grind Text
		go = Utils.FindChildByName(recordGO, "TEXT_LONG_GRIND");
		longGrindText = go.GetComponent<SpriteText>();
		// Distances are world lengths scaled by WORLD_TO_SCORE_SCALE and rounded. The same rounded
		// value picks the suffix, so a product of 1.4 shows "1 FOOT" and 1.6 shows "2 FEET".
		longGrindText.Text = Mathf.RoundToInt (SkatingScore.LONGEST_GRIND * CONST.WORLD_TO_SCORE_SCALE) + " " + LengthSuffix(Mathf.RoundToInt (SkatingScore.LONGEST_GRIND * CONST.WORLD_TO_SCORE_SCALE));
		
		// Long Manual Text
		go = Utils.FindChildByName(recordGO, "TEXT_LONG_MANUAL");
		longManualText = go.GetComponent<SpriteText>();
		longManualText.Text = Mathf.RoundToInt (SkatingScore.LONGEST_MANU * CONST.WORLD_TO_SCORE_SCALE) + " " + LengthSuffix(Mathf.RoundToInt (SkatingScore.LONGEST_MANU * CONST.WORLD_TO_SCORE_SCALE));
		
		// Long Slide Text
		go = Utils.FindChildByName(recordGO, "TEXT_LONG_SLIDE");
		numSlideText = go.GetComponent<SpriteText>();
		numSlideText.Text = Mathf.RoundToInt (SkatingScore.LONGEST_SLIDE * CONST.WORLD_TO_SCORE_SCALE) + " " + LengthSuffix(Mathf.RoundToInt (SkatingScore.LONGEST_SLIDE * CONST.WORLD_TO_SCORE_SCALE));
		
		// Num Tricks Text
		go = Utils.FindChildByName(recordGO, "TEXT_NUM_TRICKS");
		numTrickText = go.GetComponent<SpriteText>();
		// Total tricks is bailed plus landed, e.g. 3 + 12 shows 15.
		numTrickText.Text = (SkatingScore.TRICK_BAILED + SkatingScore.TRICK_LANDED).ToString();
		
		// Tricks Bailed Text
		go = Utils.FindChildByName(recordGO, "TEXT_TRICKS_BAILED");
		trickBailedText = go.GetComponent<SpriteText>();
		trickBailedText.Text = SkatingScore.TRICK_BAILED.ToString();
		
		// Tricks Landed Text
		go = Utils.FindChildByName(recordGO, "TEXT_TRICKS_LANDED");
		trickLandedText = go.GetComponent<SpriteText>();
		trickLandedText.Text = SkatingScore.TRICK_LANDED.ToString();
	}
	
	private string LengthSuffix(int length)
	{
		// Only exactly 1 is singular; 0 and every other count read FEET.
		if (length == 1)
		{
			return "FOOT";
		}
		else
		{
			return "FEET";
		}
	}

    private string TimeSuffix(int timeLength)
    {
        if (timeLength == 1)
        {
            return "SECOND";
        }
        return "SECONDS";
    }
	#endregion
	
	#region Stat
	private void ConfigStat()
	{
		GameObject go = null;
		
		// Title
		go = Utils.FindChildByName(statGO, "STATE_TITLE_TEXT");
		sTitleText = go.GetComponent<SpriteText>();
		
		// Career Text
		go = Utils.FindChildByName(statGO, "TEXT_CAREER_TOTAL");
		careerText = go.GetComponent<SpriteText>();
		careerText.Text = currentProfile.CareerPTS.ToString() + " PTS";
		
		// Gain Text
		go = Utils.FindChildByName(statGO, "TEXT_GAIN");
		gainText = go.GetComponent<SpriteText>();
		gainText.Text = "+" + SkatingScore.EXP_GAIN + " EXP";
		
		// Total Text
		go = Utils.FindChildByName(statGO, "TEXT_TOTAL_SCORE");
		totalText = go.GetComponent<SpriteText>();
		totalText.Text = SkatingScore.TOTAL_SCORE.ToString() + " PTS";
		
		// The scene recorded as previous, with the main menu as the default when none is stored.
		string prevScene = PlayerPrefs.GetString(CONST.KEY_PREV_SCENE, CONST.MAIN_MENU);
		
		// To integrate with OF, check if you came from leaderboard
		// Simply Hide Bonus exp and show career total
		if (prevScene == CONST.LEADER_BOARD)
		{
			// No roll runs on this path, so no points are added. Only the gain is revealed, and a
			// gain of 0 or less is shown without the plus sign.
			isSimulating = false;
			gainText.SendMessage("Hide", false);
			if (SkatingScore.EXP_GAIN > 0)
			{
				gainText.Text = "+" + SkatingScore.EXP_GAIN + " EXP";
			}
			else
			{
				gainText.Text = SkatingScore.EXP_GAIN + " EXP";
			}
			careerText.Text = currentProfile.CareerPTS.ToString() + " PTS";
		}
		else 
		{
			// Check if auto submit set to true, if true, start simulation right a way, 
			// if false, show confirm before start simulation
			int permission = PlayerPrefs.GetInt(CONST.KEY_INTERNET_PERMISSION, 0);
			ToggleValue autoSubmit = (ToggleValue) PlayerPrefs.GetInt(CONST.KEY_AUTO_SUBMIT, (int) ToggleValue.On);
			
			// With the defaults (permission 0, auto submit On) the roll starts at once. The
			// confirm popup appears only when auto submit is Off and permission was never set.
			// Permission is stored first, so the question is asked once. Both answers start the
			// roll, and yes also turns auto submit on.
			if (autoSubmit == ToggleValue.Off && permission == 0)
			{
				PlayerPrefs.SetInt(CONST.KEY_INTERNET_PERMISSION, 1);
				PopUpController.GetInstance().ShowSmallConfirmPopup(EN_LANG.INTERNET_PERMISSION, EN_LANG.OPTION_TITLE, this, "OnAutoSubmitYes", "StartSimulation");
			}
			else
			{
				StartSimulation();
			}
		}
	}
	private void OnAutoSubmitYes()
	{
		PlayerPrefs.SetInt(CONST.KEY_INTERNET_PERMISSION, 1);
		PlayerPrefs.SetInt(CONST.KEY_AUTO_SUBMIT, (int) ToggleValue.On);
		
		StartSimulation();
	}
	
	private void StartSimulation()
	{
		// The first tick comes after 0.1 s, then one every rollingIntervel seconds until
		// FinishCalcualtion cancels it.
		InvokeRepeating("RollCareerTotal", 0.1f, rollingIntervel);
	}
	
	// Rolling while is rolling set another func. to call
	private void RollCareerTotal()
	{
		// For example, with CAREER_TOTAL 250 the first two ticks show +100 and +200. The third
		// reaches 300 ≥ 250 and banks exactly 250, not 300. A total of 100 or less finishes on the
		// first tick.
		rollingTime += rollingIntervel * rollingSpeed;
		if (rollingTime >= SkatingScore.CAREER_TOTAL)
		{
			FinishCalcualtion();
			// Ended: an onward button now leaves instead of adding the points again.
			isSimulating = false;
		}
		else
		{
			careerText.Text = (currentProfile.CareerPTS + (int) rollingTime).ToString() + " PTS";
		}
	}
	
	// Manully stop the animation
	private void FinishCalcualtion()
	{
		// Set gain and exp point
		gainText.SendMessage("Hide", false);
		// A positive gain is shown with a plus and also flashed on the profile label. A zero or
		// negative gain is shown only here.
		if (SkatingScore.EXP_GAIN > 0)
		{
			gainText.Text = "+" + SkatingScore.EXP_GAIN + " EXP";
			expText.SendMessage("Hide", false);
			expText.Text = "+" + SkatingScore.EXP_GAIN + " EXP";
		}
		else
		{
			gainText.Text = SkatingScore.EXP_GAIN + " EXP";
		}
		
		// Save in profile
		currentProfile.CareerPTS += SkatingScore.CAREER_TOTAL;
		currentProfile.ExpPoint += SkatingScore.EXP_GAIN;
		
		careerText.Text = currentProfile.CareerPTS.ToString() + " PTS";
		
		// Restarting the timer gives the label a full 3 seconds counted from the last call.
		CancelInvoke("HideExp");
		Invoke("HideExp", 3.0f);
		
		// Stops the roll, so after a skip from a button no later tick can bank the points again.
		CancelInvoke("RollCareerTotal");
	}
	
	private void HideExp()
	{
		isSimulating = false;
		expText.SendMessage("Hide", true);
		// Rebuilds the profile texts so that PTS shows the new ExpPoint.
		ConfigProfile();
	}
	#endregion
	
	#region Share
	private string GetRegularMessage()
	{
		// LevelIndex must be a valid index into LEVEL_TITLE. The score shown is the session's
		// TOTAL_SCORE.
		string msg = currentProfile.Name + " Just Scored " + SkatingScore.TOTAL_SCORE.ToString() +
			" PTS at the " + EN_LANG.LEVEL_TITLE[currentProfile.LevelIndex] +
			" in Ollie King: Skateboard Party! You think you can beat me? Get the game on your Android at http://skateparty.example.";
		
		return msg;
	}
	
	private string GetTwitterRegularMSG()
	{
		// A shorter text than the email and Facebook message, used only for the Twitter post.
		string msg = currentProfile.Name + " Just Scored " + SkatingScore.TOTAL_SCORE.ToString() +
			" PTS at the " + EN_LANG.LEVEL_TITLE[currentProfile.LevelIndex] +
			" in Ollie King: Skateboard Party! Get the game at http://skateparty.example";
		
		return msg;
	}
	
	// Helper method
	private void HideBonusExp()
	{
		expText.SendMessage("Hide", true);
	}
	
	void loginDidSucceedEvent( string username )
	{
		Debug.Log( "loginDidSucceedEvent.  username: " + username );
		
		twitterPost();
	}
	
	void loginDidFailEvent( string error )
	{
		Debug.Log( "loginDidFailEvent. error: " + error);
		twitterPostFailed(error);
	}
	#endregion
	
	#region Twitter
	private void twitterPost()
	{
		
		Dictionary<string,string> attributes = new Dictionary<string,string>() ;
		attributes.Add("Share_Submitted" , "Share_Twitter_Sent");
		LocalyticsAndroid.tagEventWithAttributes("SocialMediaSubmitted", attributes);
		
		
		RRDebug.Log("Successfully posted to Twitter");
		// The analytics event and success popup come before postUpdate is called, and no result
		// from postUpdate is checked here.
		PopUpController.GetInstance().ShowSmallInfoPopup(EN_LANG.TW_POST_DONE, EN_LANG.SUCCESSFUL_TEXT, this, null, false);
		RRXperiaController.xperiaReturn += OnPopUpClose;
		RRXperiaController.xperiaDeviceBack += OnPopUpClose;
		
		// Give exp point, if not given yet
		if (!currentProfile.HasGivenTwitterBonus())
		{
			// The bonus is paid once per profile. The flag is set together with the points, so
			// later posts only show the popup.
			expText.SendMessage("Hide", false);
			expText.Text = "+" + PLAYER_CONST.EXP_BONUS + " EXP";
			Invoke("HideBonusExp", 3.0f);

			currentProfile.MarkTwitterBonus();
			currentProfile.ExpPoint += PLAYER_CONST.EXP_BONUS;
		}
		
		// Must update after check or message will change immediately
		TwitterAndroid.postUpdate(GetTwitterRegularMSG());
	}
	
	private void twitterPostFailed(string error)
	{
		RRDebug.Log("Twitter post failed: " + error);
		// Shows the failure popup and hooks the same close handlers as a success, then logs an
		// error event; no bonus is given.
		PopUpController.GetInstance().ShowSmallInfoPopup(EN_LANG.TW_POST_FAILED, EN_LANG.FAILED_TEXT, this, null, false);
		RRXperiaController.xperiaReturn += OnPopUpClose;
		RRXperiaController.xperiaDeviceBack += OnPopUpClose;
		
		Dictionary<string,string> attributes = new Dictionary<string,string>() ;
		attributes.Add("Share_Errors" , "Share_Twitter_Errors");
		LocalyticsAndroid.tagEventWithAttributes("SocialMediaError", attributes);
	}
	#endregion
	
	#region Facebook
	private void facebookLogin()
	{
		Debug.Log("authDidSucceedEvent");
		facebookPost();
	}
	
	
	private void facebookLoginFailed(string error)
	{
		Debug.Log("authDidFailEvent: " + error);
		facebookPostFailed(error);
	}
	
	private void facebookPost()
	{
		
		Dictionary<string,string> attributes = new Dictionary<string,string>() ;
		attributes.Add("Share_Submitted" , "Share_Facebook_Sent");
		LocalyticsAndroid.tagEventWithAttributes("SocialMediaSubmitted", attributes);
		
		RRDebug.Log("Successfully posted to Facebook");
		PopUpController.GetInstance().ShowSmallInfoPopup(EN_LANG.FB_POST_DONE, EN_LANG.SUCCESSFUL_TEXT, this, null, false);
		RRXperiaController.xperiaReturn += OnPopUpClose;
		RRXperiaController.xperiaDeviceBack += OnPopUpClose;
		
		// Give exp point, if not given yet
		if (!currentProfile.HasGivenFBBonus())
		{
			expText.SendMessage("Hide", false);
			expText.Text = "+" + PLAYER_CONST.EXP_BONUS + " EXP";
			Invoke("HideBonusExp", 3.0f);

			currentProfile.MarkFbBonus();
			currentProfile.ExpPoint += PLAYER_CONST.EXP_BONUS;
		}

		// completionHandler only logs the outcome; the popup and bonus above are already done by
		// then.
		Facebook.instance.postMessage(GetRegularMessage(), completionHandler);
	}
	
	void completionHandler( string error, object result )
	{
		if (error != null)
			Debug.LogError( error );
		else
			ResultLogger.logObject( result );
	}
	
	private void facebookPostFailed(string error)
	{
		RRDebug.Log("Facebook post failed: " + error);
		PopUpController.GetInstance().ShowSmallInfoPopup(EN_LANG.FB_POST_FAILED, EN_LANG.FAILED_TEXT, this, null, false);
		RRXperiaController.xperiaReturn += OnPopUpClose;
		RRXperiaController.xperiaDeviceBack += OnPopUpClose;
		
		Dictionary<string,string> attributes = new Dictionary<string,string>() ;
		attributes.Add("Share_Errors" , "Share_Facebook_Errors");
		LocalyticsAndroid.tagEventWithAttributes("SocialMediaError", attributes);
		
	}
	#endregion
	#region Email
	private void mailComposerFinished(string result)
	{
        RRDebug.Log("mailComposerFinished : " + result);
	    // Only the exact string "Sent" counts. Any other result only records an error event, with
	    // no popup and no bonus.
	    if (result == "Sent")
		{
		
			Dictionary<string,string> attributes = new Dictionary<string,string>() ;
			attributes.Add("Share_Submitted" , "Share_Email_Sent");
			LocalyticsAndroid.tagEventWithAttributes("SocialMediaSubmitted", attributes);
			
			// Give exp point, if not given yet
			if (!currentProfile.HasGivenEmailBonus())
			{
				expText.SendMessage("Hide", false);
				expText.Text = "+" + PLAYER_CONST.EXP_BONUS + " EXP";
				Invoke("HideBonusExp", 3.0f);
	
				currentProfile.MarkEmailBonus();
				currentProfile.ExpPoint += PLAYER_CONST.EXP_BONUS;
			}
			PopUpController.GetInstance().ShowSmallInfoPopup(EN_LANG.EMAIL_SENT, EN_LANG.SUCCESSFUL_TEXT, this, null, false);
			RRXperiaController.xperiaReturn += OnPopUpClose;
			RRXperiaController.xperiaDeviceBack += OnPopUpClose;
		}
		else
		{
			Dictionary<string,string> attributes = new Dictionary<string,string>() ;
			attributes.Add("Share_Errors" , "Share_Email_Errors");
			LocalyticsAndroid.tagEventWithAttributes("SocialMediaError", attributes);
		}
	}
	#endregion
}
