using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Intro scene: sets up device-wide state and analytics once at startup, then hands off straight to
/// the main menu.
/// </summary>
public class RRIntroController : UIController
{
    #region Unity_Method
    public override void Awake()
    {
        // Define for XPERIA
        DeviceSettingsController.DefineDeviceClass();

        // Init All the global coonstant variables
        CONST.InitGlobal();

        // Optimize variables based on device type
        CONST.OptimizeBasedOnDevice();

        // PopUpController
        GameObject go = new GameObject();
        // The popup controller lives on its own GameObject so later scenes can reach it through
        // its instance.
        go.AddComponent(typeof(PopUpController));

        // The gamepad, licence and plugin controllers live for the whole run too, each on its own
        // GameObject; the phone's gamepad plugin finds its controller by name.
        new GameObject("RRXperiaController").AddComponent(typeof(RRXperiaController));
        new GameObject().AddComponent(typeof(LicenseChecker));
        new GameObject().AddComponent(typeof(PluginController));

        // Different scale
        prefab480 = "RR_INTRO_480";
        prefab960 = "RR_INTRO_960";
        prefab1024 = "RR_INTRO_1024";

        // Prefab names must be set before base.Awake, which picks the prefab for the current
        // scale.
        base.Awake();

        // Start Localytics
        LocalyticsAndroid.startSession(CONST.LOCALYTICS_KEY);

        // Bacause this is intro we needs to modify this values manually
        iPhoneSettings.screenCanDarken = false;
        iPhoneKeyboard.autorotateToPortrait = false;
        iPhoneKeyboard.autorotateToPortraitUpsideDown = false;
        iPhoneKeyboard.autorotateToLandscapeRight = false;
        // Only landscape-left autorotation stays enabled, which keeps the intro in one
        // orientation.
        iPhoneKeyboard.autorotateToLandscapeLeft = true;
    }

    public override void Start()
    {
        // Start Localytics
        LocalyticsAndroid.tagEvent("StartingGame");

        Dictionary<string, string> attributes = new Dictionary<string, string>();
        attributes.Add("DeviceClass", CONST.DEVICE_CLASS.ToString());
        LocalyticsAndroid.tagEventWithAttributes("DeviceClassGroup", attributes);

        // The piracy state is fixed, so this event always reports "Valid".
        attributes = new Dictionary<string, string>();
        attributes.Add("State", "Valid");
        LocalyticsAndroid.tagEventWithAttributes("PiracyStats", attributes);

        // Loads the menu at once from Start, after the startup events have been tagged.
        Application.LoadLevel(CONST.MAIN_MENU);
    }
    #endregion

    private void LoadMainMenu()
    {
        Application.LoadLevel(CONST.MAIN_MENU);
    }
}
