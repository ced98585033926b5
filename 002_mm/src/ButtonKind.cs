/// <summary>
/// Six button kinds numbered from 0; BTN_KIND_MAX, valued 6, is their count.
/// </summary>
public enum ButtonKind
{
	BTN_KIND_LABEL,
	BTN_KIND_ITEM,
	BTN_KIND_PANEL,
	BTN_KIND_ARROW,
	BTN_KIND_SELECT,
	BTN_KIND_PLAYER,
	BTN_KIND_MAX
}
