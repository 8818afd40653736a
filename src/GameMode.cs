/// <summary>
/// The mode chosen in the main menu; the screens after a session pick their way on by it.
/// </summary>
public enum GameMode
{
	Career,
	FreeSkate,
	ChallengeSet,
	MultiPlayer
}
