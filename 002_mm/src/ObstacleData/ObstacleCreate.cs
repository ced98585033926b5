/*
 * Supplies per-battle obstacle data from two fixed lookup tables. One table gives a four-column
 * number row for each enemy set, and the other gives, for each battlefield recipe, four slots that
 * each name up to two set IDs with repeat counts. GetRateTable copies one row out by the enemy
 * set's integer value and draws nothing from it. CreateSetObstacleID maps the field to a recipe
 * position through GetFieldMapID, then expands one slot into an array of obstacle types, resolving
 * each copy through ConvertSetIDtoTypeID, which may draw from UnityEngine.Random. All members are
 * static, and nothing here writes to either table after initialisation.
 */
namespace ObstacleData
{
	// 障害物のID配置を作成するクラス

	// Main
	using System;

	//-------------------------------------------------------------------
	// 障害物設定クラス
	public class ObstacleCreate
	{
		/// <summary>
		/// Number of columns in a number row and of slots in a field recipe. It sizes the array
		/// GetRateTable returns and the slot array of ObstacleMapSet, while ObstacleParcentData
		/// allocates four entries and ObstacleMapSet fills exactly indices 0 to 3. The constant,
		/// the four-argument constructors and the table literals therefore have to change together.
		/// A value above 4 would make GetRateTable read past a four-entry row and throw
		/// IndexOutOfRangeException. A value below 4 would make the ObstacleMapSet constructor
		/// throw when it assigns index 3.
		/// </summary>
		public const int cObstacleSetMax = 4;
		
		//-------------------------------------------------------------------
		// 敵の障害物設定ID定義
		// パーセント
		//-------------------------------------------------------------------
		class ObstacleParcentData
		{
			/// <summary>
			/// Stores the four arguments in column order, so the first argument becomes column 0,
			/// which GetRateTable copies to output index 0. The values are kept exactly as given.
			/// Nothing checks their range or what a row adds up to: a row built from (30, 30, 30,
			/// 0) hands out a total of 90, and a row of four zeros hands out zero in every column.
			/// </summary>
			public ObstacleParcentData( int inParam0 , int inParam1 , int inParam2 , int inParam3){
				// Each row gets its own new array, so no two rows share storage. The length is the
				// literal 4, which GetRateTable's loop bound of cObstacleSetMax has to match.
				DataTable = new int[4];
				DataTable[0] = inParam0;
				DataTable[1] = inParam1;
				DataTable[2] = inParam2;
				DataTable[3] = inParam3;
			}
			/// <summary>
			/// The property has a setter and the array is mutable, but the nested class has default
			/// private accessibility, so only code inside ObstacleCreate can reach it. GetRateTable
			/// reads it and hands out a copy, so callers cannot alter a row through the array they
			/// receive.
			/// </summary>
			public int[] DataTable { get; set; }
		}
		
		/// <summary>
		/// One row per enemy set, found only by position. GetRateTable indexes this array with the
		/// set's integer value, so row order must follow the numeric order of mm.EMonsterSet.
		/// Inserting or deleting a row shifts every later set onto its neighbour's numbers without
		/// any compile error. A value with no row at its position, including a negative cast, makes
		/// the lookup throw IndexOutOfRangeException. The readonly modifier only stops the array
		/// reference from being replaced; rows stay unchanged because no member writes to them.
		/// Example: a set whose integer value is 0 reads the first row and gets 0, 0, 25 and 25.
		/// </summary>
		private static readonly ObstacleParcentData[] sParcentDataTable =
		{
			new ObstacleParcentData( 0, 0, 25, 25 ),
			new ObstacleParcentData( 0, 0, 25, 25 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 100, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 100, 0 ),
			new ObstacleParcentData( 0, 0, 100, 0 ),
			new ObstacleParcentData( 0, 0, 100, 0 ),
			new ObstacleParcentData( 0, 0, 100, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 100 ),
			new ObstacleParcentData( 0, 0, 100, 0 ),
			new ObstacleParcentData( 0, 0, 0, 100 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 100, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 100, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 30, 30, 30, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 100, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 100, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 100, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 50, 50, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 100, 0 ),
			new ObstacleParcentData( 100, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 100, 0, 0 ),
			new ObstacleParcentData( 0, 50, 50, 0 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 0, 0, 100, 0 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 0, 0, 50, 50 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 50, 50 ),
			new ObstacleParcentData( 0, 0, 50, 50 ),
			new ObstacleParcentData( 0, 0, 50, 50 ),
			new ObstacleParcentData( 0, 50, 50, 0 ),
			new ObstacleParcentData( 0, 0, 0, 100 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 50, 50, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 10, 30, 30, 20 ),
			new ObstacleParcentData( 20, 30, 30, 10 ),
			new ObstacleParcentData( 0, 20, 50, 30 ),
			new ObstacleParcentData( 10, 30, 30, 20 ),
			new ObstacleParcentData( 10, 30, 30, 20 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 0, 20, 50, 30 ),
			new ObstacleParcentData( 20, 30, 30, 10 ),
			new ObstacleParcentData( 20, 30, 30, 10 ),
			new ObstacleParcentData( 10, 30, 30, 20 ),
			new ObstacleParcentData( 20, 30, 30, 10 ),
			new ObstacleParcentData( 0, 20, 50, 30 ),
			new ObstacleParcentData( 10, 30, 30, 20 ),
			new ObstacleParcentData( 20, 30, 30, 10 ),
			new ObstacleParcentData( 0, 20, 50, 30 ),
			new ObstacleParcentData( 30, 20, 20, 30 ),
			new ObstacleParcentData( 20, 30, 30, 10 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 30, 30, 30, 10 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 20, 30, 30, 20 ),
			new ObstacleParcentData( 20, 30, 30, 10 ),
			new ObstacleParcentData( 30, 30, 30, 10 ),
			new ObstacleParcentData( 30, 20, 20, 30 ),
			new ObstacleParcentData( 20, 20, 30, 30 ),
			new ObstacleParcentData( 30, 30, 20, 20 ),
			new ObstacleParcentData( 10, 30, 30, 30 ),
			new ObstacleParcentData( 30, 10, 30, 30 ),
			new ObstacleParcentData( 0, 0, 50, 50 ),
			new ObstacleParcentData( 30, 30, 10, 30 ),
			new ObstacleParcentData( 20, 10, 50, 20 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 0, 0, 50, 50 ),
			new ObstacleParcentData( 10, 20, 30, 40 ),
			new ObstacleParcentData( 20, 10, 40, 30 ),
			new ObstacleParcentData( 10, 20, 50, 20 ),
			new ObstacleParcentData( 10, 10, 60, 20 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 20, 30, 40 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 0, 20, 50, 30 ),
			new ObstacleParcentData( 0, 30, 60, 10 ),
			new ObstacleParcentData( 15, 25, 20, 40 ),
			new ObstacleParcentData( 20, 10, 30, 40 ),
			new ObstacleParcentData( 15, 15, 30, 40 ),
			new ObstacleParcentData( 20, 30, 20, 30 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 30, 20, 30, 20 ),
			new ObstacleParcentData( 20, 30, 20, 30 ),
			new ObstacleParcentData( 10, 40, 10, 40 ),
			new ObstacleParcentData( 30, 30, 20, 20 ),
			new ObstacleParcentData( 40, 20, 20, 20 ),
			new ObstacleParcentData( 20, 20, 30, 30 ),
			new ObstacleParcentData( 0, 40, 40, 20 ),
			new ObstacleParcentData( 30, 30, 30, 10 ),
			new ObstacleParcentData( 10, 30, 30, 30 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 0, 30, 30, 40 ),
			new ObstacleParcentData( 10, 30, 25, 35 ),
			new ObstacleParcentData( 10, 30, 30, 30 ),
			new ObstacleParcentData( 0, 30, 25, 45 ),
			new ObstacleParcentData( 10, 30, 30, 30 ),
			new ObstacleParcentData( 10, 30, 25, 35 ),
			new ObstacleParcentData( 10, 30, 15, 45 ),
			new ObstacleParcentData( 10, 30, 20, 40 ),
			new ObstacleParcentData( 15, 30, 35, 20 ),
			new ObstacleParcentData( 10, 15, 20, 55 ),
			new ObstacleParcentData( 10, 15, 20, 55 ),
			new ObstacleParcentData( 10, 15, 20, 55 ),
			new ObstacleParcentData( 10, 15, 20, 55 ),
			new ObstacleParcentData( 10, 15, 20, 55 ),
			new ObstacleParcentData( 10, 15, 20, 55 ),
			new ObstacleParcentData( 10, 15, 20, 55 ),
			new ObstacleParcentData( 10, 15, 20, 55 ),
			new ObstacleParcentData( 20, 20, 30, 30 ),
			new ObstacleParcentData( 20, 20, 30, 30 ),
			new ObstacleParcentData( 20, 20, 30, 30 ),
			new ObstacleParcentData( 20, 20, 30, 30 ),
			new ObstacleParcentData( 20, 20, 30, 30 ),
			new ObstacleParcentData( 20, 20, 30, 30 ),
			new ObstacleParcentData( 0, 0, 50, 50 ),
			new ObstacleParcentData( 0, 0, 50, 50 ),
			new ObstacleParcentData( 15, 15, 30, 40 ),
			new ObstacleParcentData( 5, 5, 45, 45 ),
			new ObstacleParcentData( 15, 15, 30, 40 ),
			new ObstacleParcentData( 5, 5, 45, 45 ),
			new ObstacleParcentData( 15, 20, 35, 30 ),
			new ObstacleParcentData( 15, 20, 35, 30 ),
			new ObstacleParcentData( 10, 15, 35, 40 ),
			new ObstacleParcentData( 5, 10, 35, 50 ),
			new ObstacleParcentData( 20, 20, 30, 30 ),
			new ObstacleParcentData( 20, 20, 20, 40 ),
			new ObstacleParcentData( 20, 20, 40, 20 ),
			new ObstacleParcentData( 10, 30, 30, 30 ),
			new ObstacleParcentData( 15, 15, 30, 40 ),
			new ObstacleParcentData( 15, 15, 30, 40 ),
			new ObstacleParcentData( 15, 15, 30, 40 ),
			new ObstacleParcentData( 15, 15, 30, 40 ),
			new ObstacleParcentData( 15, 15, 30, 40 ),
			new ObstacleParcentData( 15, 15, 30, 40 ),
			new ObstacleParcentData( 10, 15, 35, 40 ),
			new ObstacleParcentData( 10, 15, 35, 40 ),
			new ObstacleParcentData( 10, 15, 35, 40 ),
			new ObstacleParcentData( 10, 15, 35, 40 ),
			new ObstacleParcentData( 10, 15, 35, 40 ),
			new ObstacleParcentData( 15, 15, 30, 40 ),
			new ObstacleParcentData( 10, 15, 35, 40 ),
			new ObstacleParcentData( 10, 15, 35, 40 ),
			new ObstacleParcentData( 10, 15, 35, 40 ),
			new ObstacleParcentData( 10, 15, 35, 40 ),
			new ObstacleParcentData( 10, 15, 35, 40 ),
			new ObstacleParcentData( 5, 10, 40, 45 ),
			new ObstacleParcentData( 10, 15, 35, 40 ),
			new ObstacleParcentData( 5, 10, 40, 45 ),
			new ObstacleParcentData( 10, 15, 35, 40 ),
			new ObstacleParcentData( 0, 0, 50, 50 ),
			new ObstacleParcentData( 15, 15, 40, 30 ),
			new ObstacleParcentData( 15, 15, 30, 40 ),
			new ObstacleParcentData( 10, 15, 35, 40 ),
			new ObstacleParcentData( 0, 0, 50, 50 ),
			new ObstacleParcentData( 0, 0, 50, 50 ),
			new ObstacleParcentData( 10, 15, 45, 30 ),
			new ObstacleParcentData( 15, 15, 30, 40 ),
			new ObstacleParcentData( 15, 15, 40, 30 ),
			new ObstacleParcentData( 10, 15, 55, 20 ),
			new ObstacleParcentData( 0, 0, 50, 50 ),
			new ObstacleParcentData( 15, 15, 60, 10 ),
			new ObstacleParcentData( 0, 0, 50, 50 ),
			new ObstacleParcentData( 15, 15, 40, 30 ),
			new ObstacleParcentData( 15, 15, 50, 20 ),
			new ObstacleParcentData( 10, 15, 20, 50 ),
			new ObstacleParcentData( 15, 15, 40, 30 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 20, 25, 45 ),
			new ObstacleParcentData( 10, 20, 25, 45 ),
			new ObstacleParcentData( 10, 20, 25, 45 ),
			new ObstacleParcentData( 10, 20, 25, 45 ),
			new ObstacleParcentData( 10, 20, 25, 45 ),
			new ObstacleParcentData( 10, 20, 25, 45 ),
			new ObstacleParcentData( 10, 20, 25, 45 ),
			new ObstacleParcentData( 10, 20, 25, 45 ),
			new ObstacleParcentData( 10, 20, 25, 45 ),
			new ObstacleParcentData( 10, 20, 25, 45 ),
			new ObstacleParcentData( 10, 20, 25, 45 ),
			new ObstacleParcentData( 10, 20, 25, 45 ),
			new ObstacleParcentData( 5, 20, 30, 45 ),
			new ObstacleParcentData( 10, 20, 25, 45 ),
			new ObstacleParcentData( 5, 20, 30, 45 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 15, 20, 35, 30 ),
			new ObstacleParcentData( 15, 20, 35, 30 ),
			new ObstacleParcentData( 15, 20, 35, 30 ),
			new ObstacleParcentData( 15, 20, 35, 30 ),
			new ObstacleParcentData( 15, 20, 35, 30 ),
			new ObstacleParcentData( 15, 20, 35, 30 ),
			new ObstacleParcentData( 15, 20, 35, 30 ),
			new ObstacleParcentData( 15, 20, 35, 30 ),
			new ObstacleParcentData( 15, 20, 35, 30 ),
			new ObstacleParcentData( 15, 20, 35, 30 ),
			new ObstacleParcentData( 15, 20, 35, 30 ),
			new ObstacleParcentData( 15, 20, 35, 30 ),
			new ObstacleParcentData( 15, 20, 35, 30 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 15, 30, 30, 25 ),
			new ObstacleParcentData( 15, 30, 30, 25 ),
			new ObstacleParcentData( 15, 30, 30, 25 ),
			new ObstacleParcentData( 0, 0, 30, 70 ),
			new ObstacleParcentData( 15, 30, 30, 25 ),
			new ObstacleParcentData( 15, 30, 30, 25 ),
			new ObstacleParcentData( 10, 30, 30, 30 ),
			new ObstacleParcentData( 15, 30, 30, 25 ),
			new ObstacleParcentData( 10, 30, 30, 30 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 10, 30, 30, 30 ),
			new ObstacleParcentData( 10, 30, 30, 30 ),
			new ObstacleParcentData( 10, 30, 30, 30 ),
			new ObstacleParcentData( 10, 30, 30, 30 ),
			new ObstacleParcentData( 10, 30, 30, 30 ),
			new ObstacleParcentData( 10, 30, 30, 30 ),
			new ObstacleParcentData( 10, 30, 30, 30 ),
			new ObstacleParcentData( 10, 30, 30, 30 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 20, 30, 25, 25 ),
			new ObstacleParcentData( 20, 30, 25, 25 ),
			new ObstacleParcentData( 20, 30, 25, 25 ),
			new ObstacleParcentData( 20, 30, 25, 25 ),
			new ObstacleParcentData( 20, 30, 25, 25 ),
			new ObstacleParcentData( 20, 30, 25, 25 ),
			new ObstacleParcentData( 20, 30, 25, 25 ),
			new ObstacleParcentData( 20, 30, 25, 25 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 10, 60 ),
			new ObstacleParcentData( 10, 10, 10, 60 ),
			new ObstacleParcentData( 10, 10, 10, 60 ),
			new ObstacleParcentData( 10, 10, 10, 60 ),
			new ObstacleParcentData( 10, 10, 10, 60 ),
			new ObstacleParcentData( 10, 10, 10, 60 ),
			new ObstacleParcentData( 10, 10, 10, 60 ),
			new ObstacleParcentData( 10, 10, 10, 60 ),
			new ObstacleParcentData( 20, 20, 30, 30 ),
			new ObstacleParcentData( 20, 20, 30, 30 ),
			new ObstacleParcentData( 20, 20, 30, 30 ),
			new ObstacleParcentData( 20, 20, 30, 30 ),
			new ObstacleParcentData( 20, 20, 30, 30 ),
			new ObstacleParcentData( 20, 20, 30, 30 ),
			new ObstacleParcentData( 20, 20, 30, 30 ),
			new ObstacleParcentData( 20, 20, 30, 30 ),
			new ObstacleParcentData( 15, 15, 40, 30 ),
			new ObstacleParcentData( 15, 15, 40, 30 ),
			new ObstacleParcentData( 15, 15, 40, 30 ),
			new ObstacleParcentData( 15, 15, 40, 30 ),
			new ObstacleParcentData( 15, 15, 40, 30 ),
			new ObstacleParcentData( 15, 15, 40, 30 ),
			new ObstacleParcentData( 15, 15, 40, 30 ),
			new ObstacleParcentData( 15, 15, 40, 30 ),
			new ObstacleParcentData( 15, 15, 40, 30 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 15, 15, 40, 30 ),
			new ObstacleParcentData( 15, 15, 40, 30 ),
			new ObstacleParcentData( 10, 15, 35, 40 ),
			new ObstacleParcentData( 10, 15, 35, 40 ),
			new ObstacleParcentData( 10, 15, 35, 40 ),
			new ObstacleParcentData( 10, 15, 35, 40 ),
			new ObstacleParcentData( 10, 15, 35, 40 ),
			new ObstacleParcentData( 10, 15, 35, 40 ),
			new ObstacleParcentData( 10, 15, 35, 40 ),
			new ObstacleParcentData( 10, 15, 35, 40 ),
			new ObstacleParcentData( 10, 15, 35, 40 ),
			new ObstacleParcentData( 10, 15, 35, 40 ),
			new ObstacleParcentData( 5, 10, 40, 45 ),
			new ObstacleParcentData( 5, 10, 40, 45 ),
			new ObstacleParcentData( 5, 10, 40, 45 ),
			new ObstacleParcentData( 5, 10, 40, 45 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 10, 20, 25, 45 ),
			new ObstacleParcentData( 10, 20, 25, 45 ),
			new ObstacleParcentData( 10, 20, 25, 45 ),
			new ObstacleParcentData( 10, 20, 25, 45 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 15, 25, 50 ),
			new ObstacleParcentData( 10, 15, 25, 50 ),
			new ObstacleParcentData( 10, 15, 25, 50 ),
			new ObstacleParcentData( 5, 10, 20, 65 ),
			new ObstacleParcentData( 10, 15, 25, 50 ),
			new ObstacleParcentData( 10, 15, 25, 50 ),
			new ObstacleParcentData( 10, 15, 25, 50 ),
			new ObstacleParcentData( 10, 15, 25, 50 ),
			new ObstacleParcentData( 10, 15, 25, 50 ),
			new ObstacleParcentData( 10, 15, 25, 50 ),
			new ObstacleParcentData( 10, 15, 25, 50 ),
			new ObstacleParcentData( 10, 15, 25, 50 ),
			new ObstacleParcentData( 10, 15, 25, 50 ),
			new ObstacleParcentData( 10, 15, 25, 50 ),
			new ObstacleParcentData( 10, 15, 25, 50 ),
			new ObstacleParcentData( 10, 15, 25, 50 ),
			new ObstacleParcentData( 5, 10, 20, 65 ),
			new ObstacleParcentData( 10, 15, 25, 50 ),
			new ObstacleParcentData( 10, 15, 25, 50 ),
			new ObstacleParcentData( 10, 15, 25, 50 ),
			new ObstacleParcentData( 10, 15, 25, 50 ),
			new ObstacleParcentData( 10, 15, 25, 50 ),
			new ObstacleParcentData( 10, 15, 25, 50 ),
			new ObstacleParcentData( 10, 15, 25, 50 ),
			new ObstacleParcentData( 10, 15, 25, 50 ),
			new ObstacleParcentData( 10, 15, 25, 50 ),
			new ObstacleParcentData( 10, 15, 25, 50 ),
			new ObstacleParcentData( 10, 15, 25, 50 ),
			new ObstacleParcentData( 10, 15, 25, 50 ),
			new ObstacleParcentData( 10, 15, 25, 50 ),
			new ObstacleParcentData( 5, 10, 20, 65 ),
			new ObstacleParcentData( 10, 15, 25, 50 ),
			new ObstacleParcentData( 10, 15, 25, 50 ),
			new ObstacleParcentData( 10, 15, 25, 50 ),
			new ObstacleParcentData( 10, 15, 25, 50 ),
			new ObstacleParcentData( 5, 10, 20, 65 ),
			new ObstacleParcentData( 10, 15, 25, 50 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 5, 15, 45, 35 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 5, 15, 45, 35 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 0, 0, 50, 50 ),
			new ObstacleParcentData( 5, 15, 45, 35 ),
			new ObstacleParcentData( 5, 15, 45, 35 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 5, 15, 45, 35 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 5, 15, 45, 35 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 5, 15, 45, 35 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 5, 15, 45, 35 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 15, 20, 35, 30 ),
			new ObstacleParcentData( 15, 20, 35, 30 ),
			new ObstacleParcentData( 15, 20, 35, 30 ),
			new ObstacleParcentData( 15, 20, 35, 30 ),
			new ObstacleParcentData( 15, 20, 35, 30 ),
			new ObstacleParcentData( 15, 20, 35, 30 ),
			new ObstacleParcentData( 15, 20, 35, 30 ),
			new ObstacleParcentData( 15, 20, 35, 30 ),
			new ObstacleParcentData( 15, 20, 35, 30 ),
			new ObstacleParcentData( 15, 20, 35, 30 ),
			new ObstacleParcentData( 10, 20, 35, 35 ),
			new ObstacleParcentData( 15, 20, 35, 30 ),
			new ObstacleParcentData( 15, 20, 35, 30 ),
			new ObstacleParcentData( 15, 20, 35, 30 ),
			new ObstacleParcentData( 15, 20, 35, 30 ),
			new ObstacleParcentData( 15, 20, 35, 30 ),
			new ObstacleParcentData( 15, 20, 35, 30 ),
			new ObstacleParcentData( 15, 20, 35, 30 ),
			new ObstacleParcentData( 15, 20, 35, 30 ),
			new ObstacleParcentData( 10, 20, 35, 35 ),
			new ObstacleParcentData( 15, 20, 35, 30 ),
			new ObstacleParcentData( 15, 20, 35, 30 ),
			new ObstacleParcentData( 15, 20, 35, 30 ),
			new ObstacleParcentData( 15, 20, 35, 30 ),
			new ObstacleParcentData( 15, 20, 35, 30 ),
			new ObstacleParcentData( 10, 20, 35, 35 ),
			new ObstacleParcentData( 15, 20, 35, 30 ),
			new ObstacleParcentData( 15, 20, 35, 30 ),
			new ObstacleParcentData( 15, 20, 35, 30 ),
			new ObstacleParcentData( 15, 20, 35, 30 ),
			new ObstacleParcentData( 10, 20, 35, 35 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 15, 25, 30, 30 ),
			new ObstacleParcentData( 15, 25, 30, 30 ),
			new ObstacleParcentData( 15, 25, 30, 30 ),
			new ObstacleParcentData( 15, 25, 30, 30 ),
			new ObstacleParcentData( 15, 25, 30, 30 ),
			new ObstacleParcentData( 15, 25, 30, 30 ),
			new ObstacleParcentData( 15, 25, 30, 30 ),
			new ObstacleParcentData( 15, 25, 30, 30 ),
			new ObstacleParcentData( 15, 25, 30, 30 ),
			new ObstacleParcentData( 15, 25, 30, 30 ),
			new ObstacleParcentData( 15, 25, 30, 30 ),
			new ObstacleParcentData( 15, 25, 30, 30 ),
			new ObstacleParcentData( 15, 25, 30, 30 ),
			new ObstacleParcentData( 15, 25, 30, 30 ),
			new ObstacleParcentData( 15, 25, 30, 30 ),
			new ObstacleParcentData( 15, 25, 30, 30 ),
			new ObstacleParcentData( 15, 25, 30, 30 ),
			new ObstacleParcentData( 15, 25, 30, 30 ),
			new ObstacleParcentData( 15, 25, 30, 30 ),
			new ObstacleParcentData( 15, 25, 30, 30 ),
			new ObstacleParcentData( 15, 25, 30, 30 ),
			new ObstacleParcentData( 15, 25, 30, 30 ),
			new ObstacleParcentData( 15, 25, 30, 30 ),
			new ObstacleParcentData( 15, 25, 30, 30 ),
			new ObstacleParcentData( 15, 25, 30, 30 ),
			new ObstacleParcentData( 10, 25, 30, 35 ),
			new ObstacleParcentData( 15, 25, 30, 30 ),
			new ObstacleParcentData( 15, 25, 30, 30 ),
			new ObstacleParcentData( 15, 25, 30, 30 ),
			new ObstacleParcentData( 15, 25, 30, 30 ),
			new ObstacleParcentData( 15, 25, 30, 30 ),
			new ObstacleParcentData( 20, 20, 30, 30 ),
			new ObstacleParcentData( 20, 20, 30, 30 ),
			new ObstacleParcentData( 20, 20, 30, 30 ),
			new ObstacleParcentData( 20, 20, 30, 30 ),
			new ObstacleParcentData( 20, 20, 30, 30 ),
			new ObstacleParcentData( 20, 20, 30, 30 ),
			new ObstacleParcentData( 20, 20, 30, 30 ),
			new ObstacleParcentData( 20, 20, 30, 30 ),
			new ObstacleParcentData( 20, 20, 30, 30 ),
			new ObstacleParcentData( 20, 20, 30, 30 ),
			new ObstacleParcentData( 0, 0, 50, 50 ),
			new ObstacleParcentData( 20, 20, 30, 30 ),
			new ObstacleParcentData( 0, 0, 50, 50 ),
			new ObstacleParcentData( 20, 20, 30, 30 ),
			new ObstacleParcentData( 20, 20, 30, 30 ),
			new ObstacleParcentData( 20, 20, 30, 30 ),
			new ObstacleParcentData( 20, 20, 30, 30 ),
			new ObstacleParcentData( 20, 20, 30, 30 ),
			new ObstacleParcentData( 20, 20, 30, 30 ),
			new ObstacleParcentData( 20, 20, 30, 30 ),
			new ObstacleParcentData( 20, 20, 30, 30 ),
			new ObstacleParcentData( 20, 20, 30, 30 ),
			new ObstacleParcentData( 20, 20, 30, 30 ),
			new ObstacleParcentData( 20, 20, 30, 30 ),
			new ObstacleParcentData( 20, 20, 30, 30 ),
			new ObstacleParcentData( 20, 20, 30, 30 ),
			new ObstacleParcentData( 20, 20, 30, 30 ),
			new ObstacleParcentData( 20, 20, 30, 30 ),
			new ObstacleParcentData( 20, 20, 30, 30 ),
			new ObstacleParcentData( 20, 20, 30, 30 ),
			new ObstacleParcentData( 20, 20, 30, 30 ),
			new ObstacleParcentData( 15, 30, 25, 30 ),
			new ObstacleParcentData( 15, 30, 25, 30 ),
			new ObstacleParcentData( 15, 30, 25, 30 ),
			new ObstacleParcentData( 15, 30, 25, 30 ),
			new ObstacleParcentData( 15, 30, 25, 30 ),
			new ObstacleParcentData( 15, 30, 25, 30 ),
			new ObstacleParcentData( 15, 30, 25, 30 ),
			new ObstacleParcentData( 15, 30, 25, 30 ),
			new ObstacleParcentData( 15, 30, 25, 30 ),
			new ObstacleParcentData( 15, 30, 25, 30 ),
			new ObstacleParcentData( 15, 30, 25, 30 ),
			new ObstacleParcentData( 10, 30, 25, 30 ),
			new ObstacleParcentData( 15, 30, 25, 30 ),
			new ObstacleParcentData( 15, 30, 25, 30 ),
			new ObstacleParcentData( 15, 30, 25, 30 ),
			new ObstacleParcentData( 10, 30, 25, 30 ),
			new ObstacleParcentData( 10, 30, 25, 30 ),
			new ObstacleParcentData( 10, 30, 25, 30 ),
			new ObstacleParcentData( 15, 30, 25, 30 ),
			new ObstacleParcentData( 15, 30, 25, 30 ),
			new ObstacleParcentData( 15, 30, 25, 30 ),
			new ObstacleParcentData( 10, 30, 25, 30 ),
			new ObstacleParcentData( 10, 30, 25, 30 ),
			new ObstacleParcentData( 20, 30, 30, 20 ),
			new ObstacleParcentData( 20, 30, 30, 20 ),
			new ObstacleParcentData( 20, 30, 30, 20 ),
			new ObstacleParcentData( 20, 30, 30, 20 ),
			new ObstacleParcentData( 20, 30, 30, 20 ),
			new ObstacleParcentData( 20, 30, 30, 20 ),
			new ObstacleParcentData( 20, 30, 30, 20 ),
			new ObstacleParcentData( 20, 30, 30, 20 ),
			new ObstacleParcentData( 20, 30, 30, 20 ),
			new ObstacleParcentData( 20, 30, 30, 20 ),
			new ObstacleParcentData( 20, 30, 30, 20 ),
			new ObstacleParcentData( 20, 30, 30, 20 ),
			new ObstacleParcentData( 20, 30, 30, 20 ),
			new ObstacleParcentData( 20, 30, 30, 20 ),
			new ObstacleParcentData( 20, 30, 30, 20 ),
			new ObstacleParcentData( 20, 30, 30, 20 ),
			new ObstacleParcentData( 20, 30, 30, 20 ),
			new ObstacleParcentData( 20, 30, 30, 20 ),
			new ObstacleParcentData( 20, 30, 30, 20 ),
			new ObstacleParcentData( 20, 30, 30, 20 ),
			new ObstacleParcentData( 20, 30, 30, 20 ),
			new ObstacleParcentData( 20, 30, 30, 20 ),
			new ObstacleParcentData( 20, 30, 30, 20 ),
			new ObstacleParcentData( 20, 30, 30, 20 ),
			new ObstacleParcentData( 20, 30, 30, 20 ),
			new ObstacleParcentData( 20, 30, 30, 20 ),
			new ObstacleParcentData( 20, 30, 30, 20 ),
			new ObstacleParcentData( 20, 30, 30, 20 ),
			new ObstacleParcentData( 20, 30, 30, 20 ),
			new ObstacleParcentData( 20, 30, 30, 20 ),
			new ObstacleParcentData( 20, 30, 30, 20 ),
			new ObstacleParcentData( 0, 0, 50, 50 ),
			new ObstacleParcentData( 15, 20, 30, 35 ),
			new ObstacleParcentData( 0, 0, 50, 50 ),
			new ObstacleParcentData( 0, 0, 50, 50 ),
			new ObstacleParcentData( 15, 20, 30, 35 ),
			new ObstacleParcentData( 0, 0, 50, 50 ),
			new ObstacleParcentData( 15, 20, 30, 35 ),
			new ObstacleParcentData( 15, 20, 30, 35 ),
			new ObstacleParcentData( 0, 0, 50, 50 ),
			new ObstacleParcentData( 0, 0, 50, 50 ),
			new ObstacleParcentData( 15, 20, 30, 35 ),
			new ObstacleParcentData( 0, 0, 50, 50 ),
			new ObstacleParcentData( 15, 20, 30, 35 ),
			new ObstacleParcentData( 15, 20, 30, 35 ),
			new ObstacleParcentData( 15, 20, 30, 35 ),
			new ObstacleParcentData( 15, 20, 30, 35 ),
			new ObstacleParcentData( 15, 20, 30, 35 ),
			new ObstacleParcentData( 15, 20, 30, 35 ),
			new ObstacleParcentData( 15, 20, 30, 35 ),
			new ObstacleParcentData( 15, 20, 30, 35 ),
			new ObstacleParcentData( 15, 20, 30, 35 ),
			new ObstacleParcentData( 15, 20, 30, 35 ),
			new ObstacleParcentData( 15, 20, 30, 35 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 10, 20, 40, 30 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 10, 20, 30, 40 ),
			new ObstacleParcentData( 10, 20, 30, 40 ),
			new ObstacleParcentData( 10, 20, 30, 40 ),
			new ObstacleParcentData( 10, 20, 30, 40 ),
			new ObstacleParcentData( 10, 20, 30, 40 ),
			new ObstacleParcentData( 10, 20, 30, 40 ),
			new ObstacleParcentData( 5, 10, 45, 40 ),
			new ObstacleParcentData( 10, 20, 30, 40 ),
			new ObstacleParcentData( 10, 20, 30, 40 ),
			new ObstacleParcentData( 10, 20, 30, 40 ),
			new ObstacleParcentData( 10, 20, 30, 40 ),
			new ObstacleParcentData( 10, 20, 30, 40 ),
			new ObstacleParcentData( 10, 20, 30, 40 ),
			new ObstacleParcentData( 10, 20, 30, 40 ),
			new ObstacleParcentData( 10, 20, 30, 40 ),
			new ObstacleParcentData( 10, 20, 30, 40 ),
			new ObstacleParcentData( 10, 20, 30, 40 ),
			new ObstacleParcentData( 10, 15, 20, 55 ),
			new ObstacleParcentData( 10, 15, 20, 55 ),
			new ObstacleParcentData( 10, 15, 20, 55 ),
			new ObstacleParcentData( 10, 15, 20, 55 ),
			new ObstacleParcentData( 10, 15, 20, 55 ),
			new ObstacleParcentData( 10, 15, 20, 55 ),
			new ObstacleParcentData( 10, 15, 20, 55 ),
			new ObstacleParcentData( 10, 15, 20, 55 ),
			new ObstacleParcentData( 10, 15, 20, 55 ),
			new ObstacleParcentData( 10, 15, 20, 55 ),
			new ObstacleParcentData( 10, 15, 20, 55 ),
			new ObstacleParcentData( 10, 15, 20, 55 ),
			new ObstacleParcentData( 10, 15, 20, 55 ),
			new ObstacleParcentData( 10, 15, 20, 55 ),
			new ObstacleParcentData( 10, 15, 20, 55 ),
			new ObstacleParcentData( 10, 15, 20, 55 ),
			new ObstacleParcentData( 10, 15, 20, 55 ),
			new ObstacleParcentData( 10, 15, 20, 55 ),
			new ObstacleParcentData( 10, 15, 20, 55 ),
			new ObstacleParcentData( 10, 15, 20, 55 ),
			new ObstacleParcentData( 10, 15, 20, 55 ),
			new ObstacleParcentData( 10, 15, 20, 55 ),
			new ObstacleParcentData( 10, 15, 20, 55 ),
			new ObstacleParcentData( 10, 15, 20, 55 ),
			new ObstacleParcentData( 10, 15, 20, 55 ),
			new ObstacleParcentData( 10, 15, 20, 55 ),
			new ObstacleParcentData( 10, 15, 20, 55 ),
			new ObstacleParcentData( 10, 15, 20, 55 ),
			new ObstacleParcentData( 10, 15, 20, 55 ),
			new ObstacleParcentData( 10, 15, 20, 55 ),
			new ObstacleParcentData( 10, 15, 20, 55 ),
			new ObstacleParcentData( 10, 15, 20, 55 ),
			new ObstacleParcentData( 10, 15, 20, 55 ),
			new ObstacleParcentData( 10, 15, 20, 55 ),
			new ObstacleParcentData( 10, 15, 20, 55 ),
			new ObstacleParcentData( 10, 15, 20, 55 ),
			new ObstacleParcentData( 10, 15, 20, 55 ),
			new ObstacleParcentData( 10, 15, 20, 55 ),
			new ObstacleParcentData( 10, 15, 20, 55 ),
			new ObstacleParcentData( 10, 15, 20, 55 ),
			new ObstacleParcentData( 10, 15, 20, 55 ),
			new ObstacleParcentData( 10, 15, 20, 55 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 10, 15, 35, 40 ),
			new ObstacleParcentData( 10, 15, 35, 40 ),
			new ObstacleParcentData( 10, 15, 35, 40 ),
			new ObstacleParcentData( 10, 15, 35, 40 ),
			new ObstacleParcentData( 10, 15, 35, 40 ),
			new ObstacleParcentData( 10, 15, 35, 40 ),
			new ObstacleParcentData( 10, 15, 35, 40 ),
			new ObstacleParcentData( 10, 15, 35, 40 ),
			new ObstacleParcentData( 10, 15, 35, 40 ),
			new ObstacleParcentData( 10, 15, 35, 40 ),
			new ObstacleParcentData( 10, 15, 35, 40 ),
			new ObstacleParcentData( 10, 15, 35, 40 ),
			new ObstacleParcentData( 10, 15, 35, 40 ),
			new ObstacleParcentData( 10, 15, 35, 40 ),
			new ObstacleParcentData( 10, 15, 35, 40 ),
			new ObstacleParcentData( 10, 15, 35, 40 ),
			new ObstacleParcentData( 10, 15, 35, 40 ),
			new ObstacleParcentData( 10, 15, 35, 40 ),
			new ObstacleParcentData( 10, 15, 35, 40 ),
			new ObstacleParcentData( 10, 15, 35, 40 ),
			new ObstacleParcentData( 10, 15, 35, 40 ),
			new ObstacleParcentData( 10, 15, 35, 40 ),
			new ObstacleParcentData( 10, 15, 35, 40 ),
			new ObstacleParcentData( 10, 15, 35, 40 ),
			new ObstacleParcentData( 10, 15, 35, 40 ),
			new ObstacleParcentData( 10, 15, 35, 40 ),
			new ObstacleParcentData( 10, 15, 35, 40 ),
			new ObstacleParcentData( 10, 15, 35, 40 ),
			new ObstacleParcentData( 10, 15, 35, 40 ),
			new ObstacleParcentData( 10, 15, 35, 40 ),
			new ObstacleParcentData( 10, 15, 35, 40 ),
			new ObstacleParcentData( 10, 15, 35, 40 ),
			new ObstacleParcentData( 10, 15, 35, 40 ),
			new ObstacleParcentData( 10, 15, 35, 40 ),
			new ObstacleParcentData( 10, 15, 35, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 30, 40, 20 ),
			new ObstacleParcentData( 10, 30, 40, 20 ),
			new ObstacleParcentData( 10, 30, 40, 20 ),
			new ObstacleParcentData( 10, 30, 40, 20 ),
			new ObstacleParcentData( 10, 30, 40, 20 ),
			new ObstacleParcentData( 10, 30, 40, 20 ),
			new ObstacleParcentData( 10, 30, 40, 20 ),
			new ObstacleParcentData( 10, 30, 40, 20 ),
			new ObstacleParcentData( 10, 30, 40, 20 ),
			new ObstacleParcentData( 10, 30, 40, 20 ),
			new ObstacleParcentData( 10, 30, 40, 20 ),
			new ObstacleParcentData( 10, 30, 40, 20 ),
			new ObstacleParcentData( 10, 30, 40, 20 ),
			new ObstacleParcentData( 10, 30, 40, 20 ),
			new ObstacleParcentData( 10, 30, 40, 20 ),
			new ObstacleParcentData( 10, 30, 40, 20 ),
			new ObstacleParcentData( 10, 30, 40, 20 ),
			new ObstacleParcentData( 10, 30, 40, 20 ),
			new ObstacleParcentData( 10, 30, 40, 20 ),
			new ObstacleParcentData( 10, 30, 40, 20 ),
			new ObstacleParcentData( 10, 30, 40, 20 ),
			new ObstacleParcentData( 10, 30, 40, 20 ),
			new ObstacleParcentData( 10, 30, 40, 20 ),
			new ObstacleParcentData( 10, 30, 40, 20 ),
			new ObstacleParcentData( 10, 30, 40, 20 ),
			new ObstacleParcentData( 10, 30, 40, 20 ),
			new ObstacleParcentData( 10, 30, 40, 20 ),
			new ObstacleParcentData( 10, 30, 40, 20 ),
			new ObstacleParcentData( 10, 30, 40, 20 ),
			new ObstacleParcentData( 10, 30, 40, 20 ),
			new ObstacleParcentData( 10, 30, 40, 20 ),
			new ObstacleParcentData( 10, 30, 40, 20 ),
			new ObstacleParcentData( 10, 30, 40, 20 ),
			new ObstacleParcentData( 10, 30, 40, 20 ),
			new ObstacleParcentData( 10, 30, 40, 20 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 0, 0, 0, 0 ),
			new ObstacleParcentData( 15, 20, 30, 35 ),
			new ObstacleParcentData( 15, 20, 30, 35 ),
			new ObstacleParcentData( 15, 20, 30, 35 ),
			new ObstacleParcentData( 15, 20, 30, 35 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 10, 40, 40 ),
			new ObstacleParcentData( 10, 30, 20, 40 ),
			new ObstacleParcentData( 10, 30, 20, 40 ),
			new ObstacleParcentData( 10, 30, 20, 40 ),
			new ObstacleParcentData( 10, 30, 20, 40 ),
			new ObstacleParcentData( 10, 30, 30, 30 ),
			new ObstacleParcentData( 10, 30, 30, 30 ),
			new ObstacleParcentData( 10, 30, 30, 30 ),
			new ObstacleParcentData( 10, 30, 30, 30 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 10, 40, 30, 20 ),
			new ObstacleParcentData( 10, 40, 30, 20 ),
			new ObstacleParcentData( 10, 40, 30, 20 ),
			new ObstacleParcentData( 10, 40, 30, 20 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 25, 25, 25, 25 ),
			new ObstacleParcentData( 10, 15, 35, 40 ),
			new ObstacleParcentData( 10, 15, 35, 40 ),
			new ObstacleParcentData( 10, 15, 35, 40 ),
			new ObstacleParcentData( 10, 15, 35, 40 ),
			new ObstacleParcentData( 10, 10, 45, 35 ),
			new ObstacleParcentData( 10, 10, 45, 35 ),
			new ObstacleParcentData( 10, 10, 45, 35 ),
			new ObstacleParcentData( 10, 10, 45, 35 ),
			new ObstacleParcentData( 10, 15, 20, 55 ),
			new ObstacleParcentData( 10, 15, 20, 55 ),
			new ObstacleParcentData( 10, 15, 20, 55 ),
			new ObstacleParcentData( 10, 15, 20, 55 ),
		}; 
		
		//-------------------------------------------------------------------
		// 敵の障害物設定ID定義
		// マップごとにIDを格納してる
		//-------------------------------------------------------------------
		class ObstacleMapClassData
		{
			/// <summary>
			/// Holds one half of a slot recipe. ID is later cast to eObstacleSetType, and Num is
			/// how many obstacle copies CreateSetObstacleID makes from it. An entry written as (0,
			/// 0) fills the empty second half of a slot. In the table as written, every entry with
			/// ID 0 also has Num 0, so it adds no array elements and never reaches the conversion
			/// call.
			/// </summary>
			public ObstacleMapClassData( int inID , int inNum ){
				ID	= inID;
				Num = inNum;
			}
			/// <summary>
			/// The raw set ID is stored as an int so the table literals can use plain numbers.
			/// CreateSetObstacleID casts it only when it uses it, and ConvertSetIDtoTypeID treats
			/// 0, and any value without a matching case, as None.
			/// </summary>
			public int ID { get; set; }
			/// <summary>
			/// Repeat count for the entry. It is added straight into the output array length and
			/// bounds the inner copy loop. A negative count would therefore shorten the array, and
			/// a negative total would make the allocation throw. The table holds only values from 0
			/// to 4.
			/// </summary>
			public int Num { get; set; }
		}
		
		//-------------------------------------------------------------------
		// 確率テーブル
		// 4種類分
		//-------------------------------------------------------------------
		class ObstacleMapClassParam
		{
			/// <summary>
			/// Joins exactly two entries into one slot. Order inside the pair matters:
			/// CreateSetObstacleID writes all copies of the first entry before any copy of the
			/// second, so the first entry's types occupy the front of the output array.
			/// </summary>
			public ObstacleMapClassParam( ObstacleMapClassData inClassData0 , ObstacleMapClassData inClassData1 ){
				// The length is fixed at two. CreateSetObstacleID relies on this through the
				// literal 2 in both of its loops.
				ObstacleClassDataTable = new ObstacleMapClassData[2];
				ObstacleClassDataTable[0] = inClassData0;
				ObstacleClassDataTable[1] = inClassData1;
			}
			
			/// <summary>
			/// Not null for any slot built in this file. The constructor is the only code that sets
			/// this property, and every slot in the map table passes two constructed
			/// ObstacleMapClassData objects.
			/// </summary>
			public ObstacleMapClassData[] ObstacleClassDataTable { get; set; }
		}
		
		// マップ
		class ObstacleMapSet
		{
			/// <summary>
			/// Builds one field's recipe from four slots, A to D. The position of a slot in the
			/// stored array is the inTabelID that CreateSetObstacleID later receives to choose it.
			/// </summary>
			public ObstacleMapSet( ObstacleMapClassParam inClassParamA , 
									ObstacleMapClassParam inClassParamB , 
									ObstacleMapClassParam inClassParamC , 
									ObstacleMapClassParam inClassParamD ){
				// The array's length comes from the constant, while the four assignments below are
				// written out by hand. The two have to agree; with the constant at 4, each slot
				// gets exactly one argument and none is left null.
				ObstacleMapClassTable = new ObstacleMapClassParam[cObstacleSetMax];
				// Argument order fixes the slot index: A becomes 0, B becomes 1, C becomes 2 and D
				// becomes 3.
				ObstacleMapClassTable[0] = inClassParamA;
				ObstacleMapClassTable[1] = inClassParamB;
				ObstacleMapClassTable[2] = inClassParamC;
				ObstacleMapClassTable[3] = inClassParamD;
			}
			
			/// <summary>
			/// CreateSetObstacleID reads this array with an unchecked inTabelID. A value outside 0
			/// to 3 throws IndexOutOfRangeException before any output array is allocated.
			/// </summary>
			public ObstacleMapClassParam[] ObstacleMapClassTable { get; set; }
		}
		/// <summary>
		/// Twenty-three field recipes, found only by the position numbers that GetFieldMapID
		/// returns; its cases reach every position from 0 to 22. The trailing FieldNN comments give
		/// each entry's position, and reordering entries changes which battlefields get which
		/// recipe without any compile error. As filled, each slot yields between one and five
		/// obstacles. For example, Field00's slot D holds (10, 2) and (13, 3), which gives 2 + 3 =
		/// 5. Every slot of the last entry, marked for editing, gives a single obstacle from set ID
		/// 1.
		/// </summary>
		private static readonly ObstacleMapSet[] sMapSetDataTable =
		{
			new ObstacleMapSet( new ObstacleMapClassParam( new ObstacleMapClassData( 1 , 1 ) , new ObstacleMapClassData( 4 , 1 ) ),
								new ObstacleMapClassParam( new ObstacleMapClassData( 2 , 1 ) , new ObstacleMapClassData( 6 , 2 ) ),
								new ObstacleMapClassParam( new ObstacleMapClassData( 3 , 1 ) , new ObstacleMapClassData( 10 , 3 ) ),
								new ObstacleMapClassParam( new ObstacleMapClassData( 10 , 2 ) , new ObstacleMapClassData( 13 , 3 ) ) ),	// Field00 (CE001)
			new ObstacleMapSet( new ObstacleMapClassParam( new ObstacleMapClassData( 1 , 1 ) , new ObstacleMapClassData( 0 , 0 ) ),
								new ObstacleMapClassParam( new ObstacleMapClassData( 3 , 1 ) , new ObstacleMapClassData( 7 , 1 ) ),
								new ObstacleMapClassParam( new ObstacleMapClassData( 4 , 1 ) , new ObstacleMapClassData( 0 , 0 ) ),
								new ObstacleMapClassParam( new ObstacleMapClassData( 11 , 2 ) , new ObstacleMapClassData( 0 , 0 ) ) ),	// Field01 (CE002)
			new ObstacleMapSet( new ObstacleMapClassParam( new ObstacleMapClassData( 3 , 1 ) , new ObstacleMapClassData( 0 , 0 ) ),
								new ObstacleMapClassParam( new ObstacleMapClassData( 5 , 2 ) , new ObstacleMapClassData( 0 , 0 ) ),
								new ObstacleMapClassParam( new ObstacleMapClassData( 6 , 2 ) , new ObstacleMapClassData( 8 , 1 ) ),
								new ObstacleMapClassParam( new ObstacleMapClassData( 7 , 1 ) , new ObstacleMapClassData( 13 , 2 ) ) ),	// Field02 (CE003)
			new ObstacleMapSet( new ObstacleMapClassParam( new ObstacleMapClassData( 6 , 2 ) , new ObstacleMapClassData( 0 , 0 ) ),
								new ObstacleMapClassParam( new ObstacleMapClassData( 10 , 2 ) , new ObstacleMapClassData( 0 , 0 ) ),
								new ObstacleMapClassParam( new ObstacleMapClassData( 11 , 1 ) , new ObstacleMapClassData( 12 , 1 ) ),
								new ObstacleMapClassParam( new ObstacleMapClassData( 13 , 4 ) , new ObstacleMapClassData( 0 , 0 ) ) ),	// Field03 (CE004)
			new ObstacleMapSet( new ObstacleMapClassParam( new ObstacleMapClassData( 1 , 1 ) , new ObstacleMapClassData( 5 , 1 ) ),
								new ObstacleMapClassParam( new ObstacleMapClassData( 2 , 1 ) , new ObstacleMapClassData( 11 , 2 ) ),
								new ObstacleMapClassParam( new ObstacleMapClassData( 4 , 2 ) , new ObstacleMapClassData( 0 , 0 ) ),
								new ObstacleMapClassParam( new ObstacleMapClassData( 10 , 1 ) , new ObstacleMapClassData( 13 , 2 ) ) ),	// Field04
			new ObstacleMapSet( new ObstacleMapClassParam( new ObstacleMapClassData( 3 , 1 ) , new ObstacleMapClassData( 9 , 1 ) ),
								new ObstacleMapClassParam( new ObstacleMapClassData( 4 , 1 ) , new ObstacleMapClassData( 6 , 1 ) ),
								new ObstacleMapClassParam( new ObstacleMapClassData( 10 , 1 ) , new ObstacleMapClassData( 13 , 2 ) ),
								new ObstacleMapClassParam( new ObstacleMapClassData( 6 , 2 ) , new ObstacleMapClassData( 0 , 0 ) ) ),	// Field05
			new ObstacleMapSet( new ObstacleMapClassParam( new ObstacleMapClassData( 4 , 2 ) , new ObstacleMapClassData( 0 , 0 ) ),
								new ObstacleMapClassParam( new ObstacleMapClassData( 5 , 1 ) , new ObstacleMapClassData( 14 , 1 ) ),
								new ObstacleMapClassParam( new ObstacleMapClassData( 6 , 3 ) , new ObstacleMapClassData( 0 ,  0 ) ),
								new ObstacleMapClassParam( new ObstacleMapClassData( 7 , 1 ) , new ObstacleMapClassData( 8 , 1 ) ) ),	// Field06
			new ObstacleMapSet( new ObstacleMapClassParam( new ObstacleMapClassData( 1 , 1 ) , new ObstacleMapClassData( 0 , 0 ) ),
								new ObstacleMapClassParam( new ObstacleMapClassData( 10 , 1 ) , new ObstacleMapClassData( 9 , 1 ) ),
								new ObstacleMapClassParam( new ObstacleMapClassData( 4 , 1 ) , new ObstacleMapClassData( 13 , 1 ) ),
								new ObstacleMapClassParam( new ObstacleMapClassData( 6 , 1 ) , new ObstacleMapClassData( 7 , 1 ) ) ),	// Field07
			new ObstacleMapSet( new ObstacleMapClassParam( new ObstacleMapClassData( 4 , 2 ) , new ObstacleMapClassData( 0 , 0 ) ),
								new ObstacleMapClassParam( new ObstacleMapClassData( 6 , 3 ) , new ObstacleMapClassData( 0 , 0 ) ),
								new ObstacleMapClassParam( new ObstacleMapClassData( 10 , 2 ) , new ObstacleMapClassData( 0 , 0 ) ),
								new ObstacleMapClassParam( new ObstacleMapClassData( 12 , 1 ) , new ObstacleMapClassData( 13 , 2 ) ) ),	// Field08
			new ObstacleMapSet( new ObstacleMapClassParam( new ObstacleMapClassData( 3 , 1 ) , new ObstacleMapClassData( 0 , 0 ) ),
								new ObstacleMapClassParam( new ObstacleMapClassData( 4 , 2 ) , new ObstacleMapClassData( 0 , 0 ) ),
								new ObstacleMapClassParam( new ObstacleMapClassData( 11 , 2 ) , new ObstacleMapClassData( 0 , 0 ) ),
								new ObstacleMapClassParam( new ObstacleMapClassData( 6 , 2 ) , new ObstacleMapClassData( 0 , 0 ) ) ),	// Field09 (NO008? ) (CE005)
			new ObstacleMapSet( new ObstacleMapClassParam( new ObstacleMapClassData( 4 , 2 ) , new ObstacleMapClassData( 0 , 0 ) ),
								new ObstacleMapClassParam( new ObstacleMapClassData( 6 , 1 ) , new ObstacleMapClassData( 10 , 2 ) ),
								new ObstacleMapClassParam( new ObstacleMapClassData( 7 , 1 ) , new ObstacleMapClassData( 14 , 1 ) ),
								new ObstacleMapClassParam( new ObstacleMapClassData( 10 , 1 ) , new ObstacleMapClassData( 12 , 1 ) ) ),	// Field10
			new ObstacleMapSet( new ObstacleMapClassParam( new ObstacleMapClassData( 6 , 2 ) , new ObstacleMapClassData( 7 , 1 ) ),
								new ObstacleMapClassParam( new ObstacleMapClassData( 10 , 2 ) , new ObstacleMapClassData( 12 , 2 ) ),
								new ObstacleMapClassParam( new ObstacleMapClassData( 7 , 1 ) , new ObstacleMapClassData( 0 , 0 ) ),
								new ObstacleMapClassParam( new ObstacleMapClassData( 10 , 1 ) , new ObstacleMapClassData( 0 , 0 ) ) ),	// Field11
			new ObstacleMapSet( new ObstacleMapClassParam( new ObstacleMapClassData( 1 , 1 ) , new ObstacleMapClassData( 0 , 0 ) ),
								new ObstacleMapClassParam( new ObstacleMapClassData( 4 , 2 ) , new ObstacleMapClassData( 0 , 0 ) ),
								new ObstacleMapClassParam( new ObstacleMapClassData( 6 , 1 ) , new ObstacleMapClassData( 10 , 1 ) ),
								new ObstacleMapClassParam( new ObstacleMapClassData( 13 , 2 ) , new ObstacleMapClassData( 0 , 0 ) ) ),	// Field12 (CE006)
			new ObstacleMapSet( new ObstacleMapClassParam( new ObstacleMapClassData( 6 , 3 ) , new ObstacleMapClassData( 0 , 0 ) ),
								new ObstacleMapClassParam( new ObstacleMapClassData( 10 , 2 ) , new ObstacleMapClassData( 13 , 2 ) ),
								new ObstacleMapClassParam( new ObstacleMapClassData( 12 , 2 ) , new ObstacleMapClassData( 13 , 1 ) ),
								new ObstacleMapClassParam( new ObstacleMapClassData( 13 , 2 ) , new ObstacleMapClassData( 0 , 0 ) ) ),	// Field13 (CE007)
			new ObstacleMapSet( new ObstacleMapClassParam( new ObstacleMapClassData( 4 , 2 ) , new ObstacleMapClassData( 0 , 0 ) ),
								new ObstacleMapClassParam( new ObstacleMapClassData( 6 , 2 ) , new ObstacleMapClassData( 0 , 0 ) ),
								new ObstacleMapClassParam( new ObstacleMapClassData( 10 , 2 ) , new ObstacleMapClassData( 0 , 0 ) ),
								new ObstacleMapClassParam( new ObstacleMapClassData( 13 , 2 ) , new ObstacleMapClassData( 0 , 0 ) ) ),	// Field14 (CE008)
			new ObstacleMapSet( new ObstacleMapClassParam( new ObstacleMapClassData( 1 , 1 ) , new ObstacleMapClassData( 13 , 2 ) ),
								new ObstacleMapClassParam( new ObstacleMapClassData( 2 , 1 ) , new ObstacleMapClassData( 12 , 1 ) ),
								new ObstacleMapClassParam( new ObstacleMapClassData( 4 , 1 ) , new ObstacleMapClassData( 8 , 1 ) ),
								new ObstacleMapClassParam( new ObstacleMapClassData( 6 , 2 ) , new ObstacleMapClassData( 14 , 1 ) ) ),	// Field15
			new ObstacleMapSet( new ObstacleMapClassParam( new ObstacleMapClassData( 1 , 1 ) , new ObstacleMapClassData( 0 , 0 ) ),
								new ObstacleMapClassParam( new ObstacleMapClassData( 2 , 1 ) , new ObstacleMapClassData( 10 , 1 ) ),
								new ObstacleMapClassParam( new ObstacleMapClassData( 3 , 1 ) , new ObstacleMapClassData( 13 , 2 ) ),
								new ObstacleMapClassParam( new ObstacleMapClassData( 4 , 1 ) , new ObstacleMapClassData( 10 , 2 ) ) ),	// Field16
			new ObstacleMapSet( new ObstacleMapClassParam( new ObstacleMapClassData( 4 , 2 ) , new ObstacleMapClassData( 0 , 0 ) ),
								new ObstacleMapClassParam( new ObstacleMapClassData( 4 , 1 ) , new ObstacleMapClassData( 10 , 2 ) ),
								new ObstacleMapClassParam( new ObstacleMapClassData( 6 , 2 ) , new ObstacleMapClassData( 13 , 1 ) ),
								new ObstacleMapClassParam( new ObstacleMapClassData( 13 , 4 ) , new ObstacleMapClassData( 0 , 0 ) ) ),	// Field17
			new ObstacleMapSet( new ObstacleMapClassParam( new ObstacleMapClassData( 1 , 1 ) , new ObstacleMapClassData( 0 , 0 ) ),
								new ObstacleMapClassParam( new ObstacleMapClassData( 2 , 1 ) , new ObstacleMapClassData( 9 , 1 ) ),
								new ObstacleMapClassParam( new ObstacleMapClassData( 4 , 2 ) , new ObstacleMapClassData( 0 , 0 ) ),
								new ObstacleMapClassParam( new ObstacleMapClassData( 7 , 1 ) , new ObstacleMapClassData( 8 , 1 ) ) ),	// Field18
			new ObstacleMapSet( new ObstacleMapClassParam( new ObstacleMapClassData( 1 , 1 ) , new ObstacleMapClassData( 0 , 0 ) ),
								new ObstacleMapClassParam( new ObstacleMapClassData( 3 , 1 ) , new ObstacleMapClassData( 13 , 2 ) ),
								new ObstacleMapClassParam( new ObstacleMapClassData( 4 , 2 ) , new ObstacleMapClassData( 12 , 1 ) ),
								new ObstacleMapClassParam( new ObstacleMapClassData( 10 , 1 ) , new ObstacleMapClassData( 13 , 2 ) ) ),	// Field19
			new ObstacleMapSet( new ObstacleMapClassParam( new ObstacleMapClassData( 3 , 1 ) , new ObstacleMapClassData( 9 , 1 ) ),
								new ObstacleMapClassParam( new ObstacleMapClassData( 3 , 1 ) , new ObstacleMapClassData( 0 , 0 ) ),
								new ObstacleMapClassParam( new ObstacleMapClassData( 4 , 1 ) , new ObstacleMapClassData( 13 , 2 ) ),
								new ObstacleMapClassParam( new ObstacleMapClassData( 10 , 2 ) , new ObstacleMapClassData( 0 , 0 ) ) ),	// Field20
			new ObstacleMapSet( new ObstacleMapClassParam( new ObstacleMapClassData( 2 , 1 ) , new ObstacleMapClassData( 0 , 0 ) ),
								new ObstacleMapClassParam( new ObstacleMapClassData( 4 , 2 ) , new ObstacleMapClassData( 7 , 1 ) ),
								new ObstacleMapClassParam( new ObstacleMapClassData( 5 , 2 ) , new ObstacleMapClassData( 0 , 0 ) ),
								new ObstacleMapClassParam( new ObstacleMapClassData( 10 , 1 ) , new ObstacleMapClassData( 13 , 2 ) ) ),	// Field21
			// エディット用
			new ObstacleMapSet( new ObstacleMapClassParam( new ObstacleMapClassData( 1 , 1 ) , new ObstacleMapClassData( 0 , 0 ) ),
								new ObstacleMapClassParam( new ObstacleMapClassData( 1 , 1 ) , new ObstacleMapClassData( 0 , 0 ) ),
								new ObstacleMapClassParam( new ObstacleMapClassData( 1 , 1 ) , new ObstacleMapClassData( 0 , 0 ) ),
								new ObstacleMapClassParam( new ObstacleMapClassData( 1 , 1 ) , new ObstacleMapClassData( 0 , 0 ) ) ),	// Field22
		}; 

		//-------------------------------------------------------------------
		//-------------------------------------------------------------------
		// 敵の障害物のID取得（セット数）
		//-------------------------------------------------------------------
		public static void GetRateTable( mm.EMonsterSet inEnemySetID , out int[] outParcentTable )
		{
			// Each call builds a new array, so the caller owns the result and can change it
			// without touching the shared row.
			outParcentTable = new int[cObstacleSetMax];
			// Copies columns 0 to 3 in order from the one row chosen by the enemy set. The index
			// is not checked, so a set value with no row throws on the first pass. Example: for a
			// set whose integer value is 0, the output is {0, 0, 25, 25}. The method does not
			// normalise these numbers, choose a column from them or check that they add up to
			// anything; it only returns them.
			for( int i = 0 ; i < cObstacleSetMax ; i++ ){
				// The row is looked up again on every pass. It gives the same row each time
				// because the table does not change during the call.
				outParcentTable[i] = sParcentDataTable[(int)inEnemySetID].DataTable[i];
			}
		}

		//-------------------------------------------------------------------
		// 敵の障害物のID取得（セット数）
		//-------------------------------------------------------------------
		public static int CreateSetObstacleID( BattleParam.eBattleField inFieldID , int inTabelID , out eObstacleType[] outTypeTable )
		{
			// Turns the field into a recipe position through GetFieldMapID. That method returns
			// position 0 for any field value it has no case for, so such a field gets Field00's
			// recipe.
			ObstacleMapSet MapSet = sMapSetDataTable[GetFieldMapID(inFieldID)];
			
			// 最大数取得
			int MaxNum = 0;
			// The first pass only adds up the two entries' Num values in the chosen slot to size
			// the output. No conversion happens yet, so all random draws happen in the second
			// pass. Example: Field00's slot C holds (3, 1) and (10, 3), giving MaxNum = 1 + 3 = 4.
			for( int i = 0 ; i < 2 ; i++ ){
				// The slot lookup by inTabelID happens here for the first time. An out-of-range
				// slot therefore throws before outTypeTable is assigned.
				MaxNum += MapSet.ObstacleMapClassTable[inTabelID].ObstacleClassDataTable[i].Num;
			}
			// Allocated once at the full planned total. Every element holds the default value of
			// eObstacleType until the second pass writes it.
			outTypeTable = new eObstacleType[MaxNum];
			// 作成
			int EntryIndex = 0;
			// The second pass walks the first entry, then the second, and writes the copies one
			// after another through EntryIndex. Continuing the Field00 slot C example, index 0
			// gets one conversion of set ID 3, and indices 1 to 3 get three separate conversions
			// of set ID 10.
			for( int i = 0 ; i < 2 ; i++ ){
				// The inner bound is read from the table again on each check. It cannot change
				// during the call, so the loop runs exactly Num times for that entry, and not at
				// all for a (0, 0) entry.
				for( int k = 0 ; k < MapSet.ObstacleMapClassTable[inTabelID].ObstacleClassDataTable[i].Num ; k++ ){
					// ConvertSetIDtoTypeID is called once per copy, not once per entry. For a set
					// type that draws from UnityEngine.Random, repeated copies can come out as
					// different obstacle types; for a fixed set type, every copy is the same.
					eObstacleType TypeID = ConvertSetIDtoTypeID( (eObstacleSetType)MapSet.ObstacleMapClassTable[inTabelID].ObstacleClassDataTable[i].ID );
					// A None result is not stored, and EntryIndex does not advance, so later types
					// move forward and the filled part stays packed at the front. Each dropped
					// copy leaves one trailing element at its default value.
					if( TypeID != eObstacleType.None ){
						// The write goes to the next free position rather than to a position
						// worked out from i and k. This is what keeps stored types packed together
						// when a copy is dropped.
						outTypeTable[EntryIndex] = TypeID;
						// EntryIndex counts only stored types. It cannot pass MaxNum, because both
						// passes visit the same entries the same number of times.
						EntryIndex++;
					}
				}
			}
			// Returns the planned total, which equals outTypeTable.Length. Dropped None copies are
			// counted too, so this is the array size and not necessarily the number of types
			// written.
			return MaxNum;
		}
		
		//-------------------------------------------------------------------
		// Fieldの取得
		// BattleParam.eBattleField inFieldID
		//-------------------------------------------------------------------
		static int GetFieldMapID( BattleParam.eBattleField inFieldID )
		{
			// Starts at 0 before the switch, so any eBattleField value with no case below gets the
			// first recipe. The switch only maps battlefields to positions in sMapSetDataTable.
			// Several fields share a position: NO006, NO007 and MK006 all get 9, and EX001 and
			// EX002 both get 22.
			int MapID = 0;
			// Each case is a plain constant mapping. The method keeps no state and makes no random
			// draw, so the same field always gives the same position.
			switch( inFieldID ){
			// None gets position 4, the same recipe as NO001 and MK012, rather than the starting
			// value of 0.
			case BattleParam.eBattleField.None			: MapID = 4; break;
				
			// The four CE fields take positions 0 to 3 in order, matching the first four table
			// entries.
			case BattleParam.eBattleField.CE001			: MapID = 0; break;
			case BattleParam.eBattleField.CE002			: MapID = 1; break;
			case BattleParam.eBattleField.CE003			: MapID = 2; break;
			case BattleParam.eBattleField.CE004			: MapID = 3; break;
				
			// NO001 to NO006 take positions 4 to 9 in order. NO007 reuses 9, so NO008 to NO010
			// land one step back, on 10, 11 and 12.
			case BattleParam.eBattleField.NO001			: MapID = 4; break;
			case BattleParam.eBattleField.NO002			: MapID = 5; break;
			case BattleParam.eBattleField.NO003			: MapID = 6; break;
			case BattleParam.eBattleField.NO004			: MapID = 7; break;
			case BattleParam.eBattleField.NO005			: MapID = 8; break;
			case BattleParam.eBattleField.NO006			: MapID = 9; break;
			// Because this case repeats 9, position 9 serves two consecutive NO fields, and every
			// later NO field sits one position lower than its own number would suggest.
			case BattleParam.eBattleField.NO007			: MapID = 9; break;		// NO008
			case BattleParam.eBattleField.NO008			: MapID = 10; break;	// NO010
			case BattleParam.eBattleField.NO009			: MapID = 11; break;	// NO013
			case BattleParam.eBattleField.NO010			: MapID = 12; break;	// NO012
				
			// EA001 to EA003 take positions 13 to 15 in order.
			case BattleParam.eBattleField.EA001			: MapID = 13; break;
			case BattleParam.eBattleField.EA002			: MapID = 14; break;
			case BattleParam.eBattleField.EA003			: MapID = 15; break;

			// SO001 and SO002 take 16 and 17. Position 16 is shared with EX003 further down.
			case BattleParam.eBattleField.SO001 			: MapID = 16; break;
			case BattleParam.eBattleField.SO002 			: MapID = 17; break;

			// WE001 to WE004 take 18 to 21 in order. Each of these positions is also reused by one
			// MK field.
			case BattleParam.eBattleField.WE001 			: MapID = 18; break;
			case BattleParam.eBattleField.WE002 			: MapID = 19; break;
			case BattleParam.eBattleField.WE003 			: MapID = 20; break;
			case BattleParam.eBattleField.WE004 			: MapID = 21; break;
			
			// EX001 and EX002 both take position 22, the last entry. Its four slots each hold only
			// the single entry (1, 1), so any slot gives exactly one obstacle of set ID 1.
			case BattleParam.eBattleField.EX001 			: MapID = 22; break;
			case BattleParam.eBattleField.EX002 			: MapID = 22; break;			
			// From here on, every case reuses a recipe that another field already has. EX003 takes
			// SO001's 16.
			case BattleParam.eBattleField.EX003 			: MapID = 16; break;
			// OriginMAX takes 5, the recipe also used by NO002.
			case BattleParam.eBattleField.OriginMAX 		: MapID = 5; break;
			// The MK fields borrow recipes from across the table. MK002 shares 11 with NO009,
			// MK003 shares 15 with EA003, MK004 shares 1 with CE002, and MK005 shares 12 with
			// NO010.
			case BattleParam.eBattleField.MK002 			: MapID = 11; break;
			case BattleParam.eBattleField.MK003 			: MapID = 15; break;
			case BattleParam.eBattleField.MK004		 		: MapID = 1; break;
			case BattleParam.eBattleField.MK005 			: MapID = 12; break;
			// MK006 to MK008 reuse 9, 10 and 8, the positions also given to NO006, NO008 and
			// NO005.
			case BattleParam.eBattleField.MK006 			: MapID = 9; break;
			case BattleParam.eBattleField.MK007 			: MapID = 10; break;
			case BattleParam.eBattleField.MK008 			: MapID = 8; break;
			// MK009 to MK014 reuse 21, 3, 20, 4, 0 and 19. So MK013 shares CE001's recipe, and
			// MK012 shares the recipe used by None and NO001.
			case BattleParam.eBattleField.MK009 			: MapID = 21; break;
			case BattleParam.eBattleField.MK010 			: MapID = 3; break;
			case BattleParam.eBattleField.MK011 			: MapID = 20; break;
			case BattleParam.eBattleField.MK012 			: MapID = 4; break;
			case BattleParam.eBattleField.MK013 			: MapID = 0; break;
			case BattleParam.eBattleField.MK014 			: MapID = 19; break;
			}
			// The result always lies between 0 and 22, the valid index range of sMapSetDataTable,
			// because the starting value and every case use a number in that range. A new case
			// with a higher number needs a matching new table entry.
			return MapID;
		}
		
		//-------------------------------------------------------------------
		// SetIDからタイプを割り出す
		//-------------------------------------------------------------------
		static eObstacleType ConvertSetIDtoTypeID( eObstacleSetType inSetType )
		{
			// ID 0 returns None before the switch is reached. This would hold even if some
			// eObstacleSetType member had the value 0, so an empty pair entry cannot produce an
			// obstacle here. The comparison works directly on the enum because the literal 0
			// converts implicitly to any enum type.
			if( inSetType == 0 ){
				return eObstacleType.None;
			}
			// Starts as None, so a set type with no case in the switch comes back as None, and
			// CreateSetObstacleID then leaves it out of its output.
			eObstacleType TypeID = eObstacleType.None;
			// Cases split into two kinds: random cases draw an integer and cast it to
			// eObstacleType, and fixed cases name one member directly. Only the random cases use
			// UnityEngine.Random, so only those make repeated copies from the same entry able to
			// differ.
			switch( inSetType ){
			// UnityEngine.Random.Range with int arguments never returns its upper bound, so this
			// draws 13 or 14 with equal chance. The number is cast straight to eObstacleType, so
			// these bounds have to stay in step with that enum's numbering.
			case eObstacleSetType.L1		: TypeID = (eObstacleType)UnityEngine.Random.Range( 13 , 15 ); break;
			// Draws 11 or 12, each with one chance in two, by the same exclusive-upper-bound rule.
			case eObstacleSetType.L2		: TypeID = (eObstacleType)UnityEngine.Random.Range( 11 , 13 ); break;
			// A fixed case: no random draw, and the same named type comes back on every call.
			case eObstacleSetType.L3		: TypeID = eObstacleType.Obstacle14; break;
			// Draws 15, 16 or 17, each with about one chance in three.
			case eObstacleSetType.M1		: TypeID = (eObstacleType)UnityEngine.Random.Range( 15 , 18 ); break;
			// Draws 7 or 8, each with one chance in two.
			case eObstacleSetType.M2		: TypeID = (eObstacleType)UnityEngine.Random.Range( 7 , 9 ); break;
			// Draws 18, 19, 20 or 21, each with one chance in four; this is the widest range in
			// the switch.
			case eObstacleSetType.S1		: TypeID = (eObstacleType)UnityEngine.Random.Range( 18 , 22 ); break;
			// From S2 on, each set type maps to one named type. So only L1, L2, M1, M2 and S1 take
			// values from Unity's shared random sequence, and seeding that sequence, for example
			// with UnityEngine.Random.InitState, makes only those choices repeatable.
			case eObstacleSetType.S2		: TypeID = eObstacleType.Obstacle03; break;
			case eObstacleSetType.S3		: TypeID = eObstacleType.Obstacle06; break;
			case eObstacleSetType.S4		: TypeID = eObstacleType.Obstacle01; break;
			case eObstacleSetType.S5		: TypeID = eObstacleType.Obstacle05; break;
			case eObstacleSetType.S6		: TypeID = eObstacleType.Obstacle02; break;
			case eObstacleSetType.S7		: TypeID = eObstacleType.Obstacle04; break;
			case eObstacleSetType.S8		: TypeID = eObstacleType.Obstacle00; break;
			// S9 is the last case. Any other non-zero set type falls through the switch unmatched
			// and keeps the None set above.
			case eObstacleSetType.S9		: TypeID = eObstacleType.Obstacle22; break;
			}
			// Returns the chosen type or None. In this file, CreateSetObstacleID is the caller
			// that receives the result, and it drops None instead of storing it.
			return TypeID;
		}
		
	}
}
