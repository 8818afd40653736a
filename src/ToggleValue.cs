/// <summary>
/// An option's value as stored in PlayerPrefs.
/// </summary>
public enum ToggleValue
{
	On,
	Off
}
