using UnityEngine;

/// <summary>
/// Helpers shared by the screens.
/// </summary>
public class Utils {
	private const int MAX_NAME_LENGTH = 12;
	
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
	/// The name typed at the prompt, trimmed, in the font's capitals and cut to the length the screens
	/// show; an empty result makes no profile.
	/// </summary>
	public static string ValidateName(string name){
		name = name.Trim().ToUpper();
		if(name.Length > MAX_NAME_LENGTH) name = name.Substring(0, MAX_NAME_LENGTH);
		return name;
	}
}
