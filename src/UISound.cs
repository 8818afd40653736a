/// <summary>
/// Names the interface sound cues; MAX_UI_SOUND, valued 13, equals the count of cues before it.
/// </summary>
public enum UISound
{
    ACCEPT_SOUND,
    CLICK_SOUND,
    LOCKED_SOUND,
    CHANGE_SELECTION_SOUND,
    POPUP_APPEAR,
    POPUP_CLOSE,
    PURCHASE_CONFIRM,
    ATTRIBUTE_FULL,
    BONUS_GIVEN,
    TOTAL_BONUS,
    CONTINUE_SOUND,
    BACK_SOUND,
    ITEM_PICKED,
    MAX_UI_SOUND
}
