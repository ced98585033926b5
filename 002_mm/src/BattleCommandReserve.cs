/// <summary>
/// Command values the sword psychics queue in the player's CommandReserve.
/// </summary>
public static class BattleCommandReserve
{
	public enum eCommandType
	{
		END,			// 0: the circle input failed; the spin does not start
		LAND,			// 1: the circle input succeeded; the spin starts
		MIKE_INPUT_01,	// a shake or mic input; the spin goes on
	}
}
