/// <summary>
/// The last session's figures, filled by gameplay and read by the results screen.
/// </summary>
public class SkatingScore {
	public static int TOTAL_SCORE;
	public static int BEST_COMBO;
	// Seconds
	public static int LONGEST_GRAB;
	// World units
	public static float LONGEST_GRIND;
	public static float LONGEST_MANU;
	public static float LONGEST_SLIDE;
	public static int TRICK_BAILED;
	public static int TRICK_LANDED;
	public static int EXP_GAIN;
	public static int CAREER_TOTAL;
}
