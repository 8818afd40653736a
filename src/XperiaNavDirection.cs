/// <summary>
/// A direction on the gamepad; the order is that of UIController.AddNavButton's neighbours.
/// </summary>
public enum XperiaNavDirection
{
	Up,
	Down,
	Left,
	Right
}
