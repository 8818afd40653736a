// Stand-in for the GUI controls' library: sprites that can be hidden, texts, and buttons that call a
// script's method by name when touched. Only the members the game's scripts call.
using UnityEngine;

public class SpriteRoot : MonoBehaviour
{
	private bool hidden;

	public void Hide(bool tf) { hidden = tf; }
	public bool IsHidden() { return hidden; }
}

public class SpriteText : SpriteRoot
{
	public string Text = "";
}

public class UIButton : SpriteRoot
{
	public MonoBehaviour scriptWithMethodToInvoke;
	public string methodToInvoke;

	// A touch (the player's tap) calls the method on that script.
	internal void Touch()
	{
		if (scriptWithMethodToInvoke != null) scriptWithMethodToInvoke.Invoke(methodToInvoke, 0);
	}
}
