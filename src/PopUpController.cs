/*
 * Keeps one popup, built from the POPUP resource and carried across scenes, whose Yes, OK and No
 * buttons all call back into this object. Each Show records one target script and the method names
 * for Yes/OK and No. OnDone and OnNo hide the popup and then send the stored name to that target,
 * so a second Show before an answer replaces the first one's callbacks. The name prompt is apart
 * from it: TakeUserName opens the keyboard and Update polls it each frame, sending the finished
 * text to its own target.
 */
using UnityEngine;

/// <summary>
/// The one popup of the game and the name prompt. It lives for the whole run, so every scene reaches it
/// through GetInstance; its buttons call the target's methods by name.
/// </summary>
public class PopUpController : MonoBehaviour {
	private static PopUpController instance;
	
	private GameObject popupGO;
	private bool isActive = false;
	private MonoBehaviour target;
	private string doneMethod;
	private string noMethod;
	
	private iPhoneKeyboard keyboard;
	private MonoBehaviour keyboardTarget;
	private string keyboardMethod;
	
	public static PopUpController GetInstance(){
		// Awake runs inside AddComponent and sets instance, so the first call builds the object
		// and still returns it.
		if(instance == null)
			new GameObject().AddComponent(typeof(PopUpController));
		return instance;
	}
	
	void Awake(){
		instance = this;
		DontDestroyOnLoad(gameObject);
		popupGO = Instantiate(Resources.Load("POPUP")) as GameObject;
		popupGO.transform.parent = transform;
		SetButton("BTN_YES", "OnDone");
		SetButton("BTN_OK", "OnDone");
		SetButton("BTN_NO", "OnNo");
		HidePopup();
	}
	
	private void SetButton(string name, string method){
		UIButton b = Utils.FindChildByName(popupGO, name).GetComponent<UIButton>();
		b.scriptWithMethodToInvoke = this;
		b.methodToInvoke = method;
	}
	
	void Update(){
		if(keyboard != null && keyboard.done){
			string text = keyboard.text;
			// Cleared before the message goes out, so the text is sent once, and a handler may
			// open the keyboard again.
			keyboard = null;
			keyboardTarget.SendMessage(keyboardMethod, text);
		}
	}
	
	public bool IsPopupActive(){
		return isActive;
	}
	
	public void HidePopup(){
		isActive = false;
		popupGO.BroadcastMessage("Hide", true, SendMessageOptions.DontRequireReceiver);
	}
	
	// Yes or OK
	public void OnDone(){
		HidePopup();
		// Hiding first lets a handler open another popup that stays shown; a null method makes the
		// button only close the popup.
		if(doneMethod != null) target.SendMessage(doneMethod);
	}
	
	void OnNo(){
		HidePopup();
		if(noMethod != null) target.SendMessage(noMethod);
	}
	
	public void ShowLargeYesNoPopup(string text, string title, MonoBehaviour target, string yesMethod, string noMethod){
		Show(text, title, target, yesMethod, noMethod, "BTN_YES", "BTN_NO");
	}
	
	public void ShowSmallConfirmPopup(string text, string title, MonoBehaviour target, string yesMethod, string noMethod){
		Show(text, title, target, yesMethod, noMethod, "BTN_YES", "BTN_NO");
	}
	
	public void ShowLargeInfoPopup(string text, string title, MonoBehaviour target, string okMethod){
		Show(text, title, target, okMethod, null, "BTN_OK");
	}
	
	public void ShowSmallInfoPopup(string text, string title, MonoBehaviour target, string okMethod, bool modal){
		Show(text, title, target, okMethod, null, "BTN_OK");
	}
	
	private void Show(string text, string title, MonoBehaviour target, string doneMethod, string noMethod, params string[] buttons){
		this.target = target;
		this.doneMethod = doneMethod;
		this.noMethod = noMethod;
		isActive = true;
		ShowText("POPUP_TITLE", title);
		ShowText("POPUP_TEXT", text);
		// HidePopup hid every part, so only the listed buttons show: an info popup shows OK, a
		// yes/no popup Yes and No.
		foreach(string name in buttons)
			Utils.FindChildByName(popupGO, name).SendMessage("Hide", false);
	}
	
	private void ShowText(string name, string value){
		SpriteText s = Utils.FindChildByName(popupGO, name).GetComponent<SpriteText>();
		s.Text = value;
		s.Hide(false);
	}
	
	/// <summary>
	/// Opens the keyboard with text; what is typed goes to the target's doneMethod.
	/// </summary>
	public void TakeUserName(string text, MonoBehaviour target, string doneMethod, string cancelMethod, bool isNew){
		keyboardTarget = target;
		keyboardMethod = doneMethod;
		keyboard = iPhoneKeyboard.Open(text);
	}
}
