using UnityEngine;

namespace mm
{
	/// <summary>
	/// The enemy group tables BattleMonster.EntryGroupTable reads: per EMonsterSet (START to MAX) a
	/// list of enemy rows closed by a row whose id is -1 (its rnd is the random-placement flag),
	/// and the placement positions the rows' pos numbers index. The first commit holds none of the
	/// groups' rows: each group holds one monster, once, at the one position (right of the field's
	/// centre, away from the player). The groups whose monster the code names (ENM006 in
	/// EBTL_S4_01, ENM028 in EBTL_B5_03) and the boss groups hold that monster (each BOS_ group the
	/// first id of its boss class); every other group holds Enm000_a. The third boss's first form
	/// (BOS_03_00) waits on its forbidden noise (kindan), so its group also holds ENM012's kindan
	/// version (Enm012_e); the crow boss (BOS_01) starts once no crow is left, so its group also
	/// holds a crow (Enm011_a). The two-boss groups hold both bosses, each looking up the other:
	/// BOS_15_16 and BOS_15_16_2 BOSS15 and BOSS16, BOS_SEC BOSS03_04 and BOSS02_Ex.
	/// </summary>
	public partial class EntryData
	{
		private static ENEMY_DATA[][] sEntryGroupData = CreateGroupTable();
		private static Vector2[] sEntryPosData = new Vector2[]{ new Vector2( 240.0f, 0.0f ) };

		private static ENEMY_DATA[][] CreateGroupTable()
		{
			ENEMY_DATA[][] table = new ENEMY_DATA[ (int)EMonsterSet.MAX + 1 ][];
			for( int i = 0; i < table.Length; i++ ){
				table[ i ] = Group( EMonster.Enm000_a );
			}
			table[ (int)EMonsterSet.EBTL_S4_01 ] = Group( EMonster.Enm006_a );
			table[ (int)EMonsterSet.EBTL_B5_03 ] = Group( EMonster.Enm028_a );
			table[ (int)EMonsterSet.BOS_00 ] = Group( EMonster.Boss00Lrg_a );
			table[ (int)EMonsterSet.BOS_00_01 ] = Group( EMonster.Boss00Lrg_a );
			table[ (int)EMonsterSet.BOS_01 ] = Group( EMonster.Boss01_a, EMonster.Enm011_a );
			table[ (int)EMonsterSet.BOS_02_00 ] = Group( EMonster.Boss02_00_a );
			table[ (int)EMonsterSet.BOS_02_01 ] = Group( EMonster.Boss02_01_a );
			table[ (int)EMonsterSet.BOS_02_02 ] = Group( EMonster.Boss02_02_a );
			table[ (int)EMonsterSet.BOS_02_03 ] = Group( EMonster.Boss02_03_a );
			table[ (int)EMonsterSet.BOS_02_04 ] = Group( EMonster.Boss02_04_a );
			table[ (int)EMonsterSet.BOS_03_00 ] = Group( EMonster.Boss03_00_a, EMonster.Enm012_e );
			table[ (int)EMonsterSet.BOS_03_01 ] = Group( EMonster.Boss03_01_a );
			table[ (int)EMonsterSet.BOS_03_01B ] = Group( EMonster.Boss03_01_b );
			table[ (int)EMonsterSet.BOS_03_02 ] = Group( EMonster.Boss03_02_a );
			table[ (int)EMonsterSet.BOS_03_03 ] = Group( EMonster.Boss03_03_a );
			table[ (int)EMonsterSet.BOS_04 ] = Group( EMonster.Boss04_a );
			table[ (int)EMonsterSet.BOS_05_00 ] = Group( EMonster.Boss05_a );
			table[ (int)EMonsterSet.BOS_05_01 ] = Group( EMonster.Boss05_a );
			table[ (int)EMonsterSet.BOS_06 ] = Group( EMonster.Boss06_a );
			table[ (int)EMonsterSet.BOS_10_0 ] = Group( EMonster.Boss10_a );
			table[ (int)EMonsterSet.BOS_10_1 ] = Group( EMonster.Boss10_a );
			table[ (int)EMonsterSet.BOS_10_2 ] = Group( EMonster.Boss10_a );
			table[ (int)EMonsterSet.BOS_10_3 ] = Group( EMonster.Boss10_a );
			table[ (int)EMonsterSet.BOS_11 ] = Group( EMonster.Boss11_a );
			table[ (int)EMonsterSet.BOS_15 ] = Group( EMonster.Boss15UG_a );
			table[ (int)EMonsterSet.BOS_15_16 ] = Group( EMonster.Boss15UG_a, EMonster.Boss16UG_a );
			table[ (int)EMonsterSet.BOS_15_16_2 ] = Group( EMonster.Boss15UG_a, EMonster.Boss16UG_a );
			table[ (int)EMonsterSet.BOS_16 ] = Group( EMonster.Boss16UG_a );
			table[ (int)EMonsterSet.BOS_SEC ] = Group( EMonster.Boss03_04_a, EMonster.Boss02_Ex_a );
			return table;
		}

		private static ENEMY_DATA[] Group( params EMonster[] inMonsters )
		{
			ENEMY_DATA[] group = new ENEMY_DATA[ inMonsters.Length + 1 ];
			for( int i = 0; i < inMonsters.Length; i++ ){
				group[ i ] = new ENEMY_DATA( inMonsters[ i ], 0, false );
			}
			group[ inMonsters.Length ] = new ENEMY_DATA( (short)0, (short)0, false );
			return group;
		}

		public ENEMY_DATA[][] EntryGroupData { get { return sEntryGroupData; } }
		public Vector2[] EntryPosData { get { return sEntryPosData; } }
	}
}
