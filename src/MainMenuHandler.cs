/*
 * Runs the main menu. It slides its elements into place, wires each button to a handler named by
 * string, and asks for a player name when no profile exists. It also builds a gamepad navigation
 * graph from the buttons. Awake sets the three prefab names before base.Awake runs. Start looks up
 * children of prefabGO, offsets each one and tweens it back to local 0. OnEnable and OnDisable
 * attach the gamepad and restore handlers. Those handlers move a highlight through the graph and
 * call the button callbacks with SendMessage. Each menu action checks isLoading and then starts
 * the LoadLevelByName coroutine.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
public class MainMenuHandler : UIController {
	/// <summary>
	/// Every tween in Start passes baseDelay+delayDt*0, so the elements slide for 0.35 s and
	/// delayDt adds nothing.
	/// </summary>
	private float baseDelay = 0.35f;
	private float delayDt = 0.1f;
	public override void Awake(){
		prefab480 = "MAIN_MENU_480";
		prefab960 = "MAIN_MENU_960";
		prefab1024 = "MAIN_MENU_1024";
		base.Awake();
	}
	
	public override void Start () {
		base.Start();
		
		GameObject go = null;
		RRUIButton b = null;
		 
		go = Utils.FindChildByName(prefabGO, "BLACK_TOP_BAR");
		// Each element starts offset from its final spot, here 10 units up, and the tween below
		// brings it back to local 0.
		go.transform.localPosition = new Vector3(0, 10, go.transform.localPosition.z);
		iTween.MoveTo(go, iTween.Hash("y", 0, "islocal", true, "time",baseDelay+delayDt*0,"easeType", "linear") );
		
		go = Utils.FindChildByName(prefabGO, "LOGO");
		go.transform.localPosition = new Vector3(0, 20, go.transform.localPosition.z);
		// The logo has its own fixed 0.5 s spring tween, so it does not follow baseDelay.
		iTween.MoveTo(go, iTween.Hash("y", 0, "islocal", true, "time", 0.5,"easeType", "spring") );
		
		go = Utils.FindChildByName(prefabGO, "BLACK_BOTTOM_BAR");	
		go.transform.localPosition = new Vector3(0, -10, go.transform.localPosition.z);
		iTween.MoveTo(go, iTween.Hash("y", 0, "islocal", true, "time", baseDelay+delayDt*0,"easeType", "linear") );
		
		go = Utils.FindChildByName(prefabGO, "MIKE_V_CUT");	
		go.transform.localPosition = new Vector3(-20, 0, go.transform.localPosition.z);
		iTween.MoveTo(go, iTween.Hash("x", 0, "islocal", true, "time", baseDelay+delayDt*0,"easeType", "linear") );
		
		// The exit button is kept in exit so it can be a neighbor in the navigation graph built at
		// the end of Start.
		GameObject exit = go = Utils.FindChildByName(prefabGO, "EXIT_GAME");	
		b = go.GetComponent<RRUIButton>();
		b.scriptWithMethodToInvoke = this;
		// The button calls this method by its name as a string, so renaming the handler without
		// changing this string silently breaks the button.
		b.methodToInvoke = "OnExitGame";
		go.transform.localPosition = new Vector3( -20, 0, go.transform.localPosition.z);
		iTween.MoveTo(go, iTween.Hash("x", 0, "islocal", true, "time", baseDelay+delayDt*0,"easeType", "linear") );
		
		go = Utils.FindChildByName(prefabGO, "MUSIC_NOTE");	
		
		//BUTTONS
		go = Utils.FindChildByName(prefabGO, "CAREER");	
		GameObject career = go;
		b = go.GetComponent<RRUIButton>();
		b.scriptWithMethodToInvoke = this;
		b.methodToInvoke = "OnCareer";
		go.transform.localPosition = new Vector3( 20, 0, go.transform.localPosition.z);
		iTween.MoveTo(go, iTween.Hash("x", 0, "islocal", true, "time", baseDelay+delayDt*0,"easeType", "linear") );
		
		GameObject freeskate = null;
		GameObject fullversion = null;
		// Both FREE_SKATE and FULL_VERSION are wired whatever the app type, because
		// restorationDoneEvent can later swap which one is visible.
		go = Utils.FindChildByName(prefabGO, "FREE_SKATE");	
		freeskate = go;
		b = go.GetComponent<RRUIButton>();
		b.scriptWithMethodToInvoke = this;
		b.methodToInvoke = "OnFreeSkate";
		
		go = Utils.FindChildByName(prefabGO, "FULL_VERSION");	
		fullversion = go;
		b = go.GetComponent<RRUIButton>();
		b.scriptWithMethodToInvoke = this;
		b.methodToInvoke = "OnFulllversion";
		
		// A Paid build slides in free skate and hides the full-version button. Any other type does
		// the opposite.
		if(CONST.AppTypeLite == AppType.Paid){
			freeskate.transform.localPosition = new Vector3( 20, 0, freeskate.transform.localPosition.z);
			iTween.MoveTo(freeskate, iTween.Hash("x", 0, "islocal", true, "time", baseDelay+delayDt*0,"easeType", "linear") );
			
			fullversion.SendMessage("Hide", true, SendMessageOptions.DontRequireReceiver);
		}else{
			fullversion.transform.localPosition = new Vector3( 20, 0, fullversion.transform.localPosition.z);
			iTween.MoveTo(fullversion, iTween.Hash("x", 0, "islocal", true, "time", baseDelay+delayDt*0,"easeType", "linear") );
			
			freeskate.SendMessage("Hide", true, SendMessageOptions.DontRequireReceiver);
		}
				
		go = Utils.FindChildByName(prefabGO, "HIGH_SCORE");	
		GameObject leaderBoard = go;
		b = go.GetComponent<RRUIButton>();
		b.scriptWithMethodToInvoke = this;
		b.methodToInvoke = "OnLeaderBoard";
		go.transform.localPosition = new Vector3( 20, 0, go.transform.localPosition.z);
		iTween.MoveTo(go, iTween.Hash("x", 0, "islocal", true, "time", baseDelay+delayDt*0,"easeType", "linear") );
		
		go = Utils.FindChildByName(prefabGO, "BUY_POINT");
		GameObject shop = go;	
		b = go.GetComponent<RRUIButton>();
		b.scriptWithMethodToInvoke = this;
		b.methodToInvoke = "OnSkateShop";
		go.transform.localPosition = new Vector3( 20, 0, go.transform.localPosition.z);
		iTween.MoveTo(go, iTween.Hash("x", 0, "islocal", true, "time", baseDelay+delayDt*0,"easeType", "linear") );
		
		go = Utils.FindChildByName(prefabGO, "OPTIONS");
		GameObject option = go;
		b = go.GetComponent<RRUIButton>();
		b.scriptWithMethodToInvoke = this;
		b.methodToInvoke = "OnOptionManu";
		go.transform.localPosition = new Vector3( 20, 0, go.transform.localPosition.z);
		iTween.MoveTo(go, iTween.Hash("x", 0, "islocal", true, "time", baseDelay+delayDt*0,"easeType", "linear") );
		
		go = Utils.FindChildByName(prefabGO, "COPYRIGHT");	
		go.transform.localPosition = new Vector3( 20, 0, go.transform.localPosition.z);
		iTween.MoveTo(go, iTween.Hash("x", 0, "islocal", true, "time", baseDelay+delayDt*0,"easeType", "linear") );
		
		PlayerProfile p = PlayerProfileManager.GetInstance().GetCurrentProfile();
		
		// With no profile, Start only opens the name prompt, and OnKeyboardDone does the license
		// check and plugin setup. With a profile, both run here at once.
		if(p == null){
			//no profile  create new one.			
			PopUpController.GetInstance().TakeUserName("NAME", this , "OnKeyboardDone", null, true );	
		}else{
			print( "iPhoneUtils.isApplicationGenuineAvailable: " + iPhoneUtils.isApplicationGenuineAvailable);
			if(CONST.CHECK_LICENSE && LicenseChecker.INSTANCE != null)
					LicenseChecker.INSTANCE.CheckLicense();
		
			PluginController.INSTANCE.Initalize();
		}
		
		UISoundController.GetInstance().PlayUIMusic();
		
		// Career and shop each get two entries, one linked to free skate and one to full version,
		// so navigation works whichever of those buttons is visible. The last argument is the
		// method name that OnItemSelect sends.
		AddNavButton(career, exit,		null,		null,  		freeskate,	"OnCareer");
		AddNavButton(career, exit,		null,		null,  		fullversion,"OnCareer");
		AddNavButton(freeskate, exit,	null,		career,  		shop,		"OnFreeSkate");
		AddNavButton(fullversion,exit,	null,		career,		shop,		"OnFulllversion");
		AddNavButton(shop, exit,		null,		freeskate, 		leaderBoard,"OnSkateShop");
		AddNavButton(shop, exit,		null,		fullversion, 	leaderBoard,"OnSkateShop");
		AddNavButton(leaderBoard,exit,	null,		shop, 			option,		"OnLeaderBoard");
		AddNavButton(option,exit,		null,		leaderBoard, 	null,		"OnOptionManu");
		AddNavButton(exit,null,			option,		null, 			null,		"OnExitGame");
		
		// If the keypad is already open when the menu starts, the first button is highlighted
		// after a 0.5 s delay.
		if(RRXperiaController.KeypadVisible)
			Invoke("OnGamePadOpen", 0.5f);				
		//ad
		MobclixAndroidAdapter.HideAllAd();
	}
	
	/// <summary>
	/// Opens the store page, then ends the app through OnExit.
	/// </summary>
	void OnGotoMarket(){
		Application.OpenURL("https://market.example/details?id=com.example.skategame");
		OnExit();
	}
	 
	void OnExit(){
		PopUpController.GetInstance().HidePopup();
		// The popup is closed first, then the process is killed at once.
		System.Diagnostics.Process.GetCurrentProcess().Kill(); 
	} 
	void OnXperiaExit(){
	}
	
	/// <summary>
	/// The entered name is cleaned first. If CreateNewProfile returns null, the prompt opens again
	/// with this same callback. The plugin setup and progression update run after either branch.
	/// </summary>
	void OnKeyboardDone( string str ){
		str = Utils.ValidateName(str);
		PlayerProfile p = PlayerProfileManager.GetInstance().CreateNewProfile(str, 0);
		
		if(p == null){
			//current profile already exist. do not create, ask again.			
			PopUpController.GetInstance().TakeUserName("NAME", this , "OnKeyboardDone", null, true );			
		}else{
			if(CONST.CHECK_LICENSE && LicenseChecker.INSTANCE != null)
					LicenseChecker.INSTANCE.CheckLicense();
		}
		
		PluginController.INSTANCE.Initalize();
		PLAYER_CONST.UpdateProgression(p);
	}
	
	/// <summary>
	/// Opens the prompt again, this time with a cancel callback and a last argument of false.
	/// </summary>
	void OnKeyboardCancel(){
		PopUpController.GetInstance().TakeUserName("NAME", this , "OnKeyboardDone", "OnKeyboardCancel", false );	
	}
	
	
	/// <summary>
	/// Career and free skate both load the same CHARA_MOD scene. They differ only in the analytics
	/// attribute and the GAME_MODE set before loading.
	/// </summary>
	void OnCareer(){
		// isLoading guards against a second level load from repeated presses.
		if(isLoading) return;
		
		//Localytics Analytic
		var careerEvent = new Dictionary<string, string>();
		careerEvent.Add("SkateboardModesUsed", "Career_Mode");
		LocalyticsAndroid.tagEventWithAttributes("FavoriteSkateboardMode", careerEvent);
		
		PlaySoundById(UISound.CONTINUE_SOUND);
		CONST.GAME_MODE = GameMode.Career;
		StartCoroutine( LoadLevelByName( CONST.CHARA_MOD ) );
	}
	
	void OnFreeSkate(){
		if(isLoading) return;
		
		//Localytics Analytic
		var freeSkateEvent = new Dictionary<string, string>();
		freeSkateEvent.Add("SkateboardModesUsed", "FreeSkate_Mode");
		LocalyticsAndroid.tagEventWithAttributes("FavoriteSkateboardMode", freeSkateEvent);
		
		PlaySoundById(UISound.CONTINUE_SOUND);
		CONST.GAME_MODE = GameMode.FreeSkate;
		StartCoroutine( LoadLevelByName( CONST.CHARA_MOD ) );
	}
	
	/// <summary>
	/// The spelling must match the string "OnFulllversion" used for the button and the navigation
	/// entry.
	/// </summary>
	void OnFulllversion(){
		if(isLoading) return;
		PlaySoundById(UISound.CONTINUE_SOUND);
		StartCoroutine( LoadLevelByName( CONST.UPGRADE_LITE ) );	
	}
	
	void OnOptionManu(){
		if(isLoading) return;
		PlaySoundById(UISound.CONTINUE_SOUND);
		StartCoroutine( LoadLevelByName( CONST.OPTION_MENU ) );		
	}
	
	void OnSkateShop(){
		if(isLoading) return;
		PlaySoundById(UISound.CONTINUE_SOUND);
		StartCoroutine( LoadLevelByName( CONST.SKATE_SHOP ) );		
	}
	
	/// <summary>
	/// Also bound to the device back event. The popup check stops repeated presses from stacking
	/// confirm dialogs. Answering yes calls OnExit.
	/// </summary>
	void OnExitGame(){
		if(!PopUpController.GetInstance().IsPopupActive()){
			PlaySoundById(UISound.CONTINUE_SOUND);
			PopUpController.GetInstance().ShowLargeYesNoPopup( EN_LANG.QUIT_APP , EN_LANG.WARNING_TEXT, this, "OnExit", null);
		}
	}
	
	void OnLeaderBoard(){
		if(isLoading) return;
		PlaySoundById(UISound.CONTINUE_SOUND);
		StartCoroutine( LoadLevelByName( CONST.LEADER_BOARD ) );	
	}
	
	
	/// <summary>
	/// Every subscription here must have a matching removal in OnDisable, so static events do not
	/// call into a disabled or destroyed menu.
	/// </summary>
	void OnEnable () {
		PluginController.restorationDone += restorationDoneEvent;
		RRXperiaController.xperiaNavigationChanged += OnChangeNavigation;
		RRXperiaController.xperiaPadOpened			+= OnGamePadOpen;
		RRXperiaController.xperiaPadClosed 			+= OnGamePadClose;
		RRXperiaController.xperiaSelect				+= OnItemSelect;
		RRXperiaController.xperiaDeviceBack			+= OnExitGame;
	}
	
	
	void OnDisable () {
		PluginController.restorationDone -= restorationDoneEvent;
		RRXperiaController.xperiaNavigationChanged -= OnChangeNavigation;
		RRXperiaController.xperiaPadOpened			-= OnGamePadOpen;
		RRXperiaController.xperiaPadClosed 			-= OnGamePadClose;
		RRXperiaController.xperiaSelect				-= OnItemSelect;
		RRXperiaController.xperiaDeviceBack			-= OnExitGame;
	 
	}
	
	/// <summary>
	/// Runs when the plugin reports restored purchases. On a full version it reverses the lite
	/// layout by showing free skate and hiding the full-version button.
	/// </summary>
	void restorationDoneEvent () {
		if(CONST.IS_FULL_VERSION){			
			GameObject go = null;
			go = Utils.FindChildByName(prefabGO, "FREE_SKATE");	
			go.SendMessage("Hide", false,  SendMessageOptions.DontRequireReceiver);
			
			go = Utils.FindChildByName(prefabGO, "FULL_VERSION");	
			go.SendMessage("Hide", true,  SendMessageOptions.DontRequireReceiver);
		}
	}
	
	
	void OnXperiaUpdate(){
		
	}
	
	/// <summary>
	/// Sets currentNav to the entry at navIndex and highlights its button. Until this runs,
	/// currentNav is unset, and OnItemSelect and OnChangeNavigation do nothing.
	/// </summary>
	void OnGamePadOpen(){
		if(navButtonList.Count   > 0){
			print( "navButtonList.Count -> " + navButtonList.Count);
			// Highlights the entry at navIndex.
			currentNav = (UIButtonNavigation)navButtonList[navIndex];
			currentNav.owner.SendMessage("SetControlState", (int) RRUIButton.ControlState.HIGHLIGHT);
		}
	}
	
	/// <summary>
	/// Returns the highlighted button to its normal state without clearing currentNav, so reopening
	/// the pad highlights the navIndex entry again.
	/// </summary>
	void OnGamePadClose(){
		if(navButtonList.Count > 0)
			currentNav.owner.SendMessage("SetControlState", (int) RRUIButton.ControlState.NORMAL);
	}
	
	/// <summary>
	/// Sends the callback name to this component, so each AddNavButton callback must name a method
	/// on this class. It is ignored while a popup is open.
	/// </summary>
	void OnItemSelect(){
		if(currentNav != null && !PopUpController.GetInstance().IsPopupActive())
			SendMessage(currentNav.callBack);
	}
	
	 
	/// <summary>
	/// Asks GetNavigationObject for the neighbor of the current button in the given direction. If
	/// one exists, the highlight moves to it. If not, the highlight stays and the miss is logged.
	/// </summary>
	void OnChangeNavigation(XperiaNavDirection direction){
		if(currentNav != null && navButtonList.Count > 0 && !PopUpController.GetInstance().IsPopupActive()){
			UIButtonNavigation nav = GetNavigationObject(currentNav.owner, direction);
			if(nav != null){
				currentNav.owner.SendMessage("SetControlState", (int) RRUIButton.ControlState.NORMAL);
				currentNav = nav;
				currentNav.owner.SendMessage("SetControlState", (int) RRUIButton.ControlState.HIGHLIGHT);
			} else { 
				print ("OnChangeNavigation -> " + direction.ToString() + " no Nav!");
			}
		}
	}
}
