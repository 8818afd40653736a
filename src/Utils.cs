using UnityEngine;

/// <summary>
/// Helpers shared by the screens.
/// </summary>
public class Utils {
	/// <summary>
	/// Searches every level below root; null when no object has that name.
	/// </summary>
	public static GameObject FindChildByName(GameObject root, string name){
		foreach(Transform child in root.transform){
			if(child.gameObject.name == name) return child.gameObject;
			GameObject found = FindChildByName(child.gameObject, name);
			if(found != null) return found;
		}
		return null;
	}
	
	/// <summary>
	/// The name typed at the prompt, trimmed and in the font's capitals; an empty result makes no profile.
	/// </summary>
	public static string ValidateName(string name){
		return name.Trim().ToUpper();
	}
}
