/// <summary>
/// ItemBoxState and ITEMBOXSTATE line up value for value in the same order, and every enum here
/// ends with a MAX count.
/// </summary>
public enum UIMode
{
	UIMODE_NORM,
	UIMODE_ITEMSEL,
	UIMODE_ITEMSEL_SLIDEIN,
	UIMODE_ITEMSEL_SLIDEOUT,
	UIMODE_DIALOG,
	UIMODE_TUTORIAL,
	UIMODE_EXIT,
	UIMODE_SORTOPEN,
	UIMODE_MAX
};

public enum ItemBoxState
{
	NONE,
	EQUIPABLE,
	REMOVABLE,
	NOTACCESS,
	MAX
};

public enum ITEMBOXSTATE
{
	STATE_NONE,
	STATE_EQUIPABLE,
	STATE_REMOVAL,
	STATE_CANTACCESS,
	STATE_MAX
};
