using UnityEngine;

/// <summary>
/// Scene names, PlayerPrefs keys and the global settings every screen reads.
/// </summary>
public class CONST {
	// Scenes
	public const string MAIN_MENU = "MAIN_MENU";
	public const string CHARA_MOD = "CHARA_MOD";
	public const string SKATE_MOD = "SKATE_MOD";
	public const string SKATE_SHOP = "SKATE_SHOP";
	public const string OPTION_MENU = "OPTION_MENU";
	public const string LEADER_BOARD = "LEADER_BOARD";
	public const string UPGRADE_LITE = "UPGRADE_LITE";
	public const string LEVEL_SELECTION = "LEVEL_SELECTION";
	public const string MULTI_PLAYER = "MULTI_PLAYER";
	
	// PlayerPrefs keys
	public const string KEY_LOADING_INDEX = "LOADING_INDEX";
	public const string KEY_PREV_SCENE = "PREV_SCENE";
	public const string KEY_INTERNET_PERMISSION = "INTERNET_PERMISSION";
	public const string KEY_AUTO_SUBMIT = "AUTO_SUBMIT";
	
	// World units are metres; records are shown in feet.
	public const float WORLD_TO_SCORE_SCALE = 3.28f;
	public const string LOCALYTICS_KEY = "LOCALYTICS_APP_KEY";
	
	// This build is the Lite one; the licence check stays on.
	public static readonly AppType AppTypeLite = AppType.Lite;
	public const bool CHECK_LICENSE = true;
	
	public static UIType GAME_UI = UIType.UIIphone;
	public static eDeviceClass DEVICE_CLASS = eDeviceClass.OTHER;
	public static GameMode GAME_MODE = GameMode.Career;
	public static bool IS_FULL_VERSION = false;
	
	public static void InitGlobal(){
		GAME_MODE = GameMode.Career;
		// Only a paid build or a restored purchase is the full version.
		IS_FULL_VERSION = AppTypeLite == AppType.Paid;
	}
	
	public static void OptimizeBasedOnDevice(){
		switch(Screen.width){
			case 480: GAME_UI = UIType.UIIphone; break;
			case 960: GAME_UI = UIType.UIRetina; break;
			case 1024: GAME_UI = UIType.UIIpad; break;
			default: GAME_UI = UIType.UIOther; break;
		}
	}
}
