/// <summary>
/// Lists four interface layout categories, valued zero to three in declaration order.
/// </summary>
public enum UIType
{
    UIIphone,
    UIRetina,
    UIIpad,
    UIOther
}
