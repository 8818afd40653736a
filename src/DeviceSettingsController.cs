using UnityEngine;

/// <summary>
/// Tells the Xperia Play, known by its 854 x 480 screen, from other phones.
/// </summary>
public class DeviceSettingsController {
	public static void DefineDeviceClass(){
		if(Screen.width == 854 && Screen.height == 480)
			CONST.DEVICE_CLASS = eDeviceClass.XPERIA;
		else
			CONST.DEVICE_CLASS = eDeviceClass.OTHER;
	}
}
