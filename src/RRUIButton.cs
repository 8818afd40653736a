using UnityEngine;

/// <summary>
/// The screens' button: a GUI button that the gamepad can highlight.
/// </summary>
public class RRUIButton : UIButton {
	public enum ControlState { NORMAL = 0, HIGHLIGHT = 1 }
	
	public ControlState controlState = ControlState.NORMAL;
	
	// Reached by SendMessage with the state's number.
	void SetControlState(int state){
		controlState = (ControlState)state;
	}
}
