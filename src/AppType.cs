/// <summary>
/// Which build this is: the paid one or the Lite one, which sells the full version.
/// </summary>
public enum AppType
{
	Paid,
	Lite
}
