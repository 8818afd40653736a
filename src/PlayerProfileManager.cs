using UnityEngine;

/// <summary>
/// Finds the current profile and makes new ones.
/// </summary>
public class PlayerProfileManager {
	private const string KEY_CURRENT_SLOT = "CURRENT_PROFILE";
	private static PlayerProfileManager instance;
	
	public static PlayerProfileManager GetInstance(){
		if(instance == null) instance = new PlayerProfileManager();
		return instance;
	}
	
	// Null when there is none.
	public PlayerProfile GetCurrentProfile(){
		int slot = PlayerPrefs.GetInt(KEY_CURRENT_SLOT, -1);
		return slot < 0 ? null : new PlayerProfile(slot);
	}
	
	// Null when the name is empty or the slot already holds a profile.
	public PlayerProfile CreateNewProfile(string name, int slot){
		PlayerProfile p = new PlayerProfile(slot);
		if(name.Length == 0 || p.Name.Length > 0) return null;
		p.Name = name;
		PlayerPrefs.SetInt(KEY_CURRENT_SLOT, slot);
		return p;
	}
}
