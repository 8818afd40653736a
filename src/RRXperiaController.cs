using UnityEngine;
using System;

/// <summary>
/// The Xperia Play's slide-out gamepad: the phone's plugin tells this object when the pad slides, and
/// its keys are read each frame and handed on to the screens as events.
/// </summary>
public class RRXperiaController : MonoBehaviour {
	public static bool KeypadVisible = false;
	
	public static event Action<XperiaNavDirection> xperiaNavigationChanged;
	public static event Action xperiaPadOpened;
	public static event Action xperiaPadClosed;
	public static event Action xperiaSelect;
	public static event Action xperiaReturn;
	public static event Action xperiaDeviceBack;
	// Each frame while the pad is out.
	public static event Action xperiaUpdate;
	
	void Awake(){
		DontDestroyOnLoad(gameObject);
		KeypadVisible = false;
	}
	
	void OnKeypadOpened(string message){
		KeypadVisible = true;
		Raise(xperiaPadOpened);
	}
	
	void OnKeypadClosed(string message){
		KeypadVisible = false;
		Raise(xperiaPadClosed);
	}
	
	void Update(){
		// The device's back key is there with the pad in or out; the rest lie under the pad.
		if(Input.GetKeyDown(KeyCode.Escape)) Raise(xperiaDeviceBack);
		if(!KeypadVisible) return;
		
		if(xperiaNavigationChanged != null){
			if(Input.GetKeyDown(KeyCode.UpArrow)) xperiaNavigationChanged(XperiaNavDirection.Up);
			if(Input.GetKeyDown(KeyCode.DownArrow)) xperiaNavigationChanged(XperiaNavDirection.Down);
			if(Input.GetKeyDown(KeyCode.LeftArrow)) xperiaNavigationChanged(XperiaNavDirection.Left);
			if(Input.GetKeyDown(KeyCode.RightArrow)) xperiaNavigationChanged(XperiaNavDirection.Right);
		}
		if(Input.GetKeyDown(KeyCode.JoystickButton0)) Raise(xperiaSelect);
		if(Input.GetKeyDown(KeyCode.JoystickButton1)) Raise(xperiaReturn);
		Raise(xperiaUpdate);
	}
	
	private static void Raise(Action e){
		if(e != null) e();
	}
}
