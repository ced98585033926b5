/// <summary>
/// Three button display states numbered 0 to 2; BTN_STATE_MAX equals 3, their count.
/// </summary>
public enum ButtonState
{
	BTN_STATE_HIDE,
	BTN_STATE_SHOW,
	BTN_STATE_ANIM,
	BTN_STATE_MAX
}
