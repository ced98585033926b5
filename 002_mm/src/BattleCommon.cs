/// <summary>
/// Values shared by the battle screen's parts.
/// </summary>
public static class BattleCommon
{
	// Depth of the battle UI that shakes with the screen (combo count, HP bar): the same 40 the
	// other battle UI (timer, badge slot, boss HP) is drawn at.
	public const float cShakeUI_Priority = 40.0f;
}
