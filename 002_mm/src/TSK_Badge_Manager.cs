/// <summary>
/// Shared values of the badge game's badge tasks.
/// </summary>
public class TSK_Badge_Manager
{
	// What the nearest-badge searches of BeBadge_Scene_Game.SceneGameBuf give when none is found.
	public const int ENEMYPOS_NONE = -1;
}
