using mm;

// The names the enemy classes use for the battle object's animation end modes, worlds and
// monster ids.
public partial class BattleMonster : BattleObject
{
	// End-of-animation modes passed with an animation id: NULL keeps looping, CLEAR plays once.
	public static class ANIME_ID
	{
		public const int NULL = Monster.BTLANM_EOA_LOOP;
		public const int CLEAR = Monster.BTLANM_EOA_END;
	}

	// The world shown on top is the one the bosses fight in.
	public static class eWorldID
	{
		public const WORLD_ID Top = WORLD_ID.UG;
	}

	public static class ENEMY
	{
		public const EMonster AIRBAT_BS = EMonster.Boss00Sml_a;
		public const EMonster AIRBAT_BSa = EMonster.Boss00Sml_a;
		public const EMonster AIRBAT_BSb = EMonster.Boss00Sml_b;
	}

	public enum MONSTER_ID
	{
		ENM019_VER_ID_STD = EMonster.Enm019_a,
		ENM019_VER_ID_VER2_EX = EMonster.Enm019_d,
	}
}
