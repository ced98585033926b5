using UnityEngine;

namespace mm
{
	/// <summary>
	/// The enemy group tables BattleMonster.EntryGroupTable reads: per EMonsterSet (START to MAX) a
	/// list of enemy rows closed by a row whose id is -1 (its rnd is the random-placement flag),
	/// and the placement positions the rows' pos numbers index. The first commit holds none of the
	/// groups' rows: only the groups whose monster the code names (ENM006 in EBTL_S4_01, ENM028 in
	/// EBTL_B5_03) hold it, once, at the one position; every other group is only its closing row.
	/// </summary>
	public partial class EntryData
	{
		private static ENEMY_DATA[][] sEntryGroupData = CreateGroupTable();
		private static Vector2[] sEntryPosData = new Vector2[]{ Vector2.zero };

		private static ENEMY_DATA[][] CreateGroupTable()
		{
			ENEMY_DATA[][] table = new ENEMY_DATA[ (int)EMonsterSet.MAX + 1 ][];
			for( int i = 0; i < table.Length; i++ ){
				table[ i ] = new ENEMY_DATA[]{ new ENEMY_DATA( (short)0, (short)0, false ) };
			}
			table[ (int)EMonsterSet.EBTL_S4_01 ] = new ENEMY_DATA[]{ new ENEMY_DATA( EMonster.Enm006_a, 0, false ), new ENEMY_DATA( (short)0, (short)0, false ) };
			table[ (int)EMonsterSet.EBTL_B5_03 ] = new ENEMY_DATA[]{ new ENEMY_DATA( EMonster.Enm028_a, 0, false ), new ENEMY_DATA( (short)0, (short)0, false ) };
			return table;
		}

		public ENEMY_DATA[][] EntryGroupData { get { return sEntryGroupData; } }
		public Vector2[] EntryPosData { get { return sEntryPosData; } }
	}
}
