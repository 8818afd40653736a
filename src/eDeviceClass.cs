/// <summary>
/// The kind of phone: the Xperia Play, with its slide-out gamepad, or another.
/// </summary>
public enum eDeviceClass
{
	XPERIA,
	OTHER
}
