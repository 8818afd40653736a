using UnityEngine;

/// <summary>
/// A player's profile. It is kept in PlayerPrefs under its slot and each change is written as it is made,
/// so it survives a restart.
/// </summary>
public class PlayerProfile {
	private string key;
	
	public PlayerProfile(int slot){
		key = "PROFILE_" + slot + "_";
	}
	
	public string Name {
		get { return PlayerPrefs.GetString(key + "NAME", ""); }
		set { PlayerPrefs.SetString(key + "NAME", value); }
	}
	
	public int ExpPoint {
		get { return PlayerPrefs.GetInt(key + "EXP", 0); }
		set { PlayerPrefs.SetInt(key + "EXP", value); }
	}
	
	public int CareerPTS {
		get { return PlayerPrefs.GetInt(key + "CAREER_PTS", 0); }
		set { PlayerPrefs.SetInt(key + "CAREER_PTS", value); }
	}
	
	// Index into EN_LANG.LEVEL_TITLE of the level last played.
	public int LevelIndex {
		get { return PlayerPrefs.GetInt(key + "LEVEL_INDEX", 0); }
	}
	
	public bool HasShownSessionInfo(){ return HasFlag("SESSION_INFO"); }
	public void MarkSessionInfo(){ SetFlag("SESSION_INFO"); }
	public bool HasGivenTwitterBonus(){ return HasFlag("TWITTER_BONUS"); }
	public void MarkTwitterBonus(){ SetFlag("TWITTER_BONUS"); }
	public bool HasGivenFBBonus(){ return HasFlag("FB_BONUS"); }
	public void MarkFbBonus(){ SetFlag("FB_BONUS"); }
	public bool HasGivenEmailBonus(){ return HasFlag("EMAIL_BONUS"); }
	public void MarkEmailBonus(){ SetFlag("EMAIL_BONUS"); }
	
	// Stored by the key's number.
	public void Unlock(UnlockKey item){
		SetFlag("UNLOCK_" + (int)item);
	}
	
	private bool HasFlag(string flag){
		return PlayerPrefs.GetInt(key + flag, 0) == 1;
	}
	
	private void SetFlag(string flag){
		PlayerPrefs.SetInt(key + flag, 1);
	}
}
