/// <summary>
/// Player progression: the share bonus and the items a profile has unlocked.
/// </summary>
public class PLAYER_CONST {
	public const int EXP_BONUS = 50;
	
	// A profile starts with the first of each kind.
	private static UnlockKey[] STARTING_ITEMS = {
		UnlockKey.Board1,
		UnlockKey.Trucks1,
		UnlockKey.Wheels1,
		UnlockKey.Outfit1A,
		UnlockKey.Level_CommunityCenter,
		UnlockKey.P1_MikeVShortHair
	};
	
	public static void UpdateProgression(PlayerProfile p){
		if(p == null) return;
		foreach(UnlockKey item in STARTING_ITEMS)
			p.Unlock(item);
	}
}
