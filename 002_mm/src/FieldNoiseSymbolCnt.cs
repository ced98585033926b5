/// <summary>
/// Holds static tables of paired values and looks one pair up for the current game state.
/// EnemySymbolCnt_Tbl groups the tables by chapter. Each chapter list groups them by progress step
/// and ends in null. Each table has 40 slots addressed by SymbolCntMap. Fld_NoiseSymbolKindCnt
/// picks the chapter from PlayerParam's ChapterID, the step from the field param's ChapterProgress
/// and the slot from FldMap through s_fld2data, then returns the zako or forbidden column.
/// Fld_NoiseSymbolCnt adds the kinds together. Fld_NoiseSymbolCnt_chapterProgressInc advances
/// ChapterProgress, the only state this code writes.
/// </summary>
public class FieldNoiseSymbolCnt
{
	/// <summary>
	/// One slot of a stage table: a pair of ints that Fld_NoiseSymbolKindCnt returns one at a time,
	/// zako for the NORMAL kind and forbidden for FORBIDDEN. The static arrays share these
	/// instances by reference, and both fields are public and writable, even though the arrays are
	/// declared readonly. Assigning to a field therefore changes every later lookup that lands on
	/// that slot, for all callers, until the process restarts.
	/// </summary>
	public class MAPENMSYMBOL_DAT
	{
		/// <summary>
		/// Value returned for SYMBOL_CNT_KIND.NORMAL, and also for NONE, which has the same value.
		/// Across all tables it takes only 0, 5, 6, 10, 16, 20 or 30, and 6 appears only in slots
		/// 24 to 36 of EnemySymbolCnt_b8_1.
		/// </summary>
		public int zako;

		/// <summary>
		/// Value returned for SYMBOL_CNT_KIND.FORBIDDEN. It is 0 in every s table, in b1 to b4, in
		/// t1 and in the all-zero y tables. The nonzero entries, from 1 to 4, appear only in y2_3,
		/// y3_1, y4_1, y5_1 to y7_1 and b5_1 to b8_1, and 1 occurs only in b8_1.
		/// </summary>
		public int forbidden;

		/// <summary>
		/// Stores both arguments unchanged with no range check, so whatever a table entry holds
		/// reaches Fld_NoiseSymbolKindCnt as given and is summed as given by Fld_NoiseSymbolCnt.
		/// </summary>
		public MAPENMSYMBOL_DAT(int inZako, int inForbidden)
		{
			// The argument order matches the field order, so every table entry below reads as
			// (zako, forbidden); swapping the two parameters would swap the columns in all tables
			// at once.
			this.zako = inZako;
			this.forbidden = inForbidden;
		}
	}

	/// <summary>
	/// Selects which column Fld_NoiseSymbolKindCnt reads. Only NORMAL and FORBIDDEN map to a
	/// column; HUMANTYPE, and any integer cast to this enum that matches neither of those two,
	/// falls through to the final return 0.
	/// </summary>
	public enum SYMBOL_CNT_KIND
	{
		/// <summary>
		/// Underlying value 0; selects MAPENMSYMBOL_DAT.zako.
		/// </summary>
		NORMAL,
		/// <summary>
		/// An alias with the same underlying value 0, so a caller passing NONE takes the NORMAL
		/// branch and gets zako, not an empty result. Because the next member has no explicit
		/// value, it continues from this one and gets 1.
		/// </summary>
		NONE = NORMAL,
		/// <summary>
		/// Underlying value 1; selects MAPENMSYMBOL_DAT.forbidden.
		/// </summary>
		FORBIDDEN,
		/// <summary>
		/// Underlying value 2; no branch in Fld_NoiseSymbolKindCnt tests for it, so it always
		/// yields 0 and its term in Fld_NoiseSymbolCnt adds nothing to the total.
		/// </summary>
		HUMANTYPE
	}

	/// <summary>
	/// Slot index into every stage table. Members take the implicit values 0 to 39 in declaration
	/// order, and each table holds exactly 40 entries, so a member's value is the array index of
	/// its row. Inserting, removing or reordering a member shifts every later slot and must be
	/// matched in all 40-entry tables and in the list inside s_fld2data. Below, the common sequence
	/// means zako 20,10,10,5,16,10,20,16,20,16,0,5,10,16,5,10,20,30,5,30,0,20,30 in slots 0 to 22
	/// and zero in slots 23 to 39, which most non-empty tables use.
	/// </summary>
	public enum SymbolCntMap
	{
		/// <summary>
		/// Slot 0. s_fld2data also returns this slot when FldMap is past the end of its list, so an
		/// out-of-range map reads this row, which holds 20 in the common sequence.
		/// </summary>
		SymbolCntMap_Ce001,
		SymbolCntMap_Ce002,
		SymbolCntMap_Ce003,
		/// <summary>
		/// Slot 3, which holds 5 in the common sequence. EnemySymbolCnt_s2_2 matches that sequence
		/// everywhere except here, where it holds 0.
		/// </summary>
		SymbolCntMap_Ce004,
		/// <summary>
		/// Slot 4, the first of the No slots 4 to 13; FldMap 4 lands here and reads 16 in the
		/// common sequence.
		/// </summary>
		SymbolCntMap_No001,
		/// <summary>
		/// Slot 5. EnemySymbolCnt_b5_1 keeps zako 10 here but sets forbidden to 0, where the other
		/// tables with forbidden values hold 2.
		/// </summary>
		SymbolCntMap_No002,
		/// <summary>
		/// Slot 6, which holds 20 in the common sequence but 0 in EnemySymbolCnt_s5_2, so chapter
		/// index 4 loses this value after its progress step advances.
		/// </summary>
		SymbolCntMap_No003,
		SymbolCntMap_No004,
		SymbolCntMap_No005,
		SymbolCntMap_No006,
		/// <summary>
		/// Slot 10: both values are 0 in every table, so FldMap 10 yields 0 for every kind, chapter
		/// and progress step.
		/// </summary>
		SymbolCntMap_No007,
		SymbolCntMap_No008,
		/// <summary>
		/// Slot 12. EnemySymbolCnt_y3_1 holds 16 here where the common sequence holds 10; its
		/// forbidden value 2 matches the other tables with forbidden values.
		/// </summary>
		SymbolCntMap_No009,
		/// <summary>
		/// Slot 13, the only nonzero entry of EnemySymbolCnt_b4_1, which holds (16, 0) here and (0,
		/// 0) in all other slots.
		/// </summary>
		SymbolCntMap_No010,
		/// <summary>
		/// Slots 14 and 15 hold 5 and 10 in the common sequence but 0 in EnemySymbolCnt_s4_1.
		/// </summary>
		SymbolCntMap_Ea001,
		SymbolCntMap_Ea002,
		SymbolCntMap_Ea003,
		/// <summary>
		/// Slot 17. Like slots 19 and 22, it holds 30 in the common sequence, the largest zako
		/// value in the file. Tables with forbidden values pair it with 4, so FldMap 17 gives a
		/// Fld_NoiseSymbolCnt total of 34 there.
		/// </summary>
		SymbolCntMap_So001,
		SymbolCntMap_So002,
		SymbolCntMap_We001,
		/// <summary>
		/// Slot 20: both values are 0 in every table, like slot 10.
		/// </summary>
		SymbolCntMap_We002,
		SymbolCntMap_We003,
		/// <summary>
		/// Slot 22, the last slot the common sequence fills, with 30.
		/// </summary>
		SymbolCntMap_We004,
		/// <summary>
		/// Slot 23: both values are 0 in every table, including b7_1 and b8_1, which do fill later
		/// slots.
		/// </summary>
		SymbolCntMap_We005,
		/// <summary>
		/// Slot 24, the first of the mk slots 24 to 36; only EnemySymbolCnt_b8_1 holds nonzero
		/// values in that range. s_fld2data maps both FldMap 24 and FldMap 37 to this slot.
		/// </summary>
		SymbolCntMap_mk001,
		SymbolCntMap_mk002,
		SymbolCntMap_mk003,
		SymbolCntMap_mk004,
		SymbolCntMap_mk005,
		SymbolCntMap_mk006,
		SymbolCntMap_mk007,
		SymbolCntMap_mk008,
		SymbolCntMap_mk009,
		SymbolCntMap_mk010,
		SymbolCntMap_mk011,
		SymbolCntMap_mk012,
		/// <summary>
		/// Slot 36. In b8_1 it holds (6, 3), the end of a run where zako stays 6 while forbidden
		/// climbs through 0, 1, 2 and 3 across slots 24 to 36.
		/// </summary>
		SymbolCntMap_mk013,
		/// <summary>
		/// Slots 37 to 39 are nonzero only in EnemySymbolCnt_b7_1 and EnemySymbolCnt_b8_1. Because
		/// of the repeated mk001 in the s_fld2data list, FldMap reaches them at 38 to 40, one above
		/// their slot values.
		/// </summary>
		SymbolCntMap_ex001,
		SymbolCntMap_ex002,
		/// <summary>
		/// Slot 39, the last. b7_1 holds (20, 0) here while b8_1 holds (20, 3), so FORBIDDEN
		/// differs between those chapters for FldMap 40.
		/// </summary>
		SymbolCntMap_ex003
	}

	/// <summary>
	/// Only progress table for chapter index 0 (EnemySymbolCnt_s1), reached only by ChapterID 0.
	/// All 40 slots are (0, 0), so every kind returns 0 on every map while this table is selected.
	/// </summary>
	public static readonly FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[] EnemySymbolCnt_s1_1 = new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[]
	{
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0)
	};

	/// <summary>
	/// First progress step of chapter index 1, with every slot (0, 0). One call to
	/// Fld_NoiseSymbolCnt_chapterProgressInc moves ChapterProgress from 0 to 1, which switches
	/// lookups to EnemySymbolCnt_s2_2.
	/// </summary>
	public static readonly FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[] EnemySymbolCnt_s2_1 = new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[]
	{
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0)
	};

	/// <summary>
	/// Second step of chapter index 1: the common sequence with slot 3 set to 0 and forbidden 0
	/// throughout. Example: FldMap 4 maps to slot 4 (No001) and reads (16, 0), so
	/// Fld_NoiseSymbolCnt returns 16 + 0 + 0 = 16.
	/// </summary>
	public static readonly FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[] EnemySymbolCnt_s2_2 = new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[]
	{
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(30, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(30, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(30, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0)
	};

	/// <summary>
	/// Sole table of chapter index 2: the common sequence unchanged, forbidden 0 in all slots. With
	/// only one entry before the null, the increment method leaves ChapterProgress at 0 while this
	/// chapter is active.
	/// </summary>
	public static readonly FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[] EnemySymbolCnt_s3_1 = new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[]
	{
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(30, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(30, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(30, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0)
	};

	/// <summary>
	/// Sole table of chapter index 3: the common sequence, except that slots 14 and 15 (Ea001,
	/// Ea002) are 0 instead of 5 and 10, so FldMap 14 and 15 yield 0 here.
	/// </summary>
	public static readonly FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[] EnemySymbolCnt_s4_1 = new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[]
	{
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(30, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(30, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(30, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0)
	};

	/// <summary>
	/// First step of chapter index 4: the common sequence with forbidden 0, identical to s3_1.
	/// </summary>
	public static readonly FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[] EnemySymbolCnt_s5_1 = new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[]
	{
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(30, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(30, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(30, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0)
	};

	/// <summary>
	/// Second step of chapter index 4, identical to s5_1 except slot 6 (No003), which drops from 20
	/// to 0. After the progress increment, FldMap 6 therefore yields 0 instead of 20.
	/// </summary>
	public static readonly FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[] EnemySymbolCnt_s5_2 = new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[]
	{
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(30, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(30, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(30, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0)
	};

	/// <summary>
	/// First of four steps for chapter index 5: the common sequence with forbidden 0. This
	/// chapter's list is the only one with four tables, so ChapterProgress values 2 and 3 index a
	/// table only while ChapterID selects it.
	/// </summary>
	public static readonly FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[] EnemySymbolCnt_s6_1 = new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[]
	{
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(30, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(30, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(30, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0)
	};

	/// <summary>
	/// Second step of chapter index 5: every slot (0, 0), so lookups return 0 between the two
	/// filled steps s6_1 and s6_3.
	/// </summary>
	public static readonly FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[] EnemySymbolCnt_s6_2 = new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[]
	{
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0)
	};

	/// <summary>
	/// Third step of chapter index 5: the common sequence again, with the same values as s6_1.
	/// </summary>
	public static readonly FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[] EnemySymbolCnt_s6_3 = new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[]
	{
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(30, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(30, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(30, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0)
	};

	/// <summary>
	/// Fourth and last step of chapter index 5, with every slot (0, 0). The increment method stops
	/// here because the next list entry is null, so once this step is reached the chapter yields 0
	/// for every map and kind.
	/// </summary>
	public static readonly FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[] EnemySymbolCnt_s6_4 = new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[]
	{
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0)
	};

	/// <summary>
	/// Sole table of chapter index 6: the common sequence with forbidden 0.
	/// </summary>
	public static readonly FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[] EnemySymbolCnt_s7_1 = new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[]
	{
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(30, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(30, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(30, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0)
	};

	/// <summary>
	/// First step of chapter index 7: every slot (0, 0).
	/// </summary>
	public static readonly FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[] EnemySymbolCnt_y1_1 = new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[]
	{
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0)
	};

	/// <summary>
	/// Second step of chapter index 7: the common sequence with forbidden 0.
	/// </summary>
	public static readonly FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[] EnemySymbolCnt_y1_2 = new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[]
	{
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(30, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(30, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(30, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0)
	};

	/// <summary>
	/// First of three steps for chapter index 8: every slot (0, 0).
	/// </summary>
	public static readonly FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[] EnemySymbolCnt_y2_1 = new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[]
	{
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0)
	};

	/// <summary>
	/// Second step of chapter index 8: the common sequence, with forbidden still 0.
	/// </summary>
	public static readonly FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[] EnemySymbolCnt_y2_2 = new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[]
	{
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(30, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(30, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(30, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0)
	};

	/// <summary>
	/// Third step of chapter index 8, the first table in the file with nonzero forbidden values.
	/// Forbidden follows zako slot by slot: 20 pairs with 3, 30 with 4, and 5, 10 and 16 with 2,
	/// while 0 stays 0. Example: FldMap 17 reads (30, 4), so FORBIDDEN alone returns 4 and
	/// Fld_NoiseSymbolCnt returns 34.
	/// </summary>
	public static readonly FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[] EnemySymbolCnt_y2_3 = new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[]
	{
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 3),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 3),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 3),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 3),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(30, 4),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(30, 4),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 3),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(30, 4),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0)
	};

	/// <summary>
	/// Sole table of chapter index 9. It has the y2_3 pairs except slot 12 (No009), which is (16,
	/// 2) instead of (10, 2), so FldMap 12 totals 18 here rather than 12.
	/// </summary>
	public static readonly FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[] EnemySymbolCnt_y3_1 = new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[]
	{
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 3),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 3),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 3),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 3),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(30, 4),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(30, 4),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 3),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(30, 4),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0)
	};

	/// <summary>
	/// First step of chapter index 10, with the same pairs as y2_3.
	/// </summary>
	public static readonly FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[] EnemySymbolCnt_y4_1 = new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[]
	{
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 3),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 3),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 3),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 3),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(30, 4),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(30, 4),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 3),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(30, 4),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0)
	};

	/// <summary>
	/// Second and last step of chapter index 10, with every slot (0, 0). Advancing progress here
	/// turns every lookup in this chapter to 0; this is the reverse of chapter index 7, where the
	/// empty table comes first.
	/// </summary>
	public static readonly FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[] EnemySymbolCnt_y4_2 = new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[]
	{
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0)
	};

	/// <summary>
	/// Sole table of chapter index 11, with the same pairs as y2_3.
	/// </summary>
	public static readonly FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[] EnemySymbolCnt_y5_1 = new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[]
	{
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 3),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 3),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 3),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 3),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(30, 4),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(30, 4),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 3),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(30, 4),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0)
	};

	/// <summary>
	/// Sole table of chapter index 12, with the same pairs as y2_3.
	/// </summary>
	public static readonly FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[] EnemySymbolCnt_y6_1 = new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[]
	{
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 3),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 3),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 3),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 3),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(30, 4),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(30, 4),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 3),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(30, 4),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0)
	};

	/// <summary>
	/// Sole table of chapter index 13, with the same pairs as y2_3.
	/// </summary>
	public static readonly FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[] EnemySymbolCnt_y7_1 = new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[]
	{
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 3),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 3),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 3),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 3),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(30, 4),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(30, 4),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 3),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(30, 4),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0)
	};

	/// <summary>
	/// First step of chapter index 14: every slot (0, 0).
	/// </summary>
	public static readonly FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[] EnemySymbolCnt_b1_1 = new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[]
	{
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0)
	};

	/// <summary>
	/// Second step of chapter index 14: the common sequence with forbidden 0, so the b chapters
	/// start without forbidden values even though the y chapters before them had them.
	/// </summary>
	public static readonly FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[] EnemySymbolCnt_b1_2 = new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[]
	{
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(30, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(30, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(30, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0)
	};

	/// <summary>
	/// Sole table of chapter index 15: the common sequence with forbidden 0.
	/// </summary>
	public static readonly FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[] EnemySymbolCnt_b2_1 = new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[]
	{
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(30, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(30, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(30, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0)
	};

	/// <summary>
	/// Sole table of chapter index 16: the common sequence with forbidden 0.
	/// </summary>
	public static readonly FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[] EnemySymbolCnt_b3_1 = new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[]
	{
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(30, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(30, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(30, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0)
	};

	/// <summary>
	/// Sole table of chapter index 17. Every slot is (0, 0) except slot 13 (No010) = (16, 0), so
	/// only FldMap 13 yields a nonzero result in this chapter.
	/// </summary>
	public static readonly FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[] EnemySymbolCnt_b4_1 = new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[]
	{
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0)
	};

	/// <summary>
	/// Sole table of chapter index 18. It has the y2_3 pairs except slot 5 (No002), where forbidden
	/// is 0, so FldMap 5 totals 10 rather than the 12 the other tables with forbidden values give.
	/// </summary>
	public static readonly FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[] EnemySymbolCnt_b5_1 = new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[]
	{
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 3),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 3),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 3),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 3),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(30, 4),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(30, 4),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 3),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(30, 4),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0)
	};

	/// <summary>
	/// Sole table of chapter index 19, with the same pairs as y2_3.
	/// </summary>
	public static readonly FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[] EnemySymbolCnt_b6_1 = new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[]
	{
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 3),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 3),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 3),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 3),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(30, 4),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(30, 4),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 3),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(30, 4),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0)
	};

	/// <summary>
	/// Sole table of chapter index 20. Slots 0 to 36 hold the y2_3 pairs, and slots 37 to 39 add
	/// (20, 3), (16, 2) and (20, 0). Because s_fld2data sends FldMap 38, 39 and 40 to those slots,
	/// FldMap 40 here gives 20 for NORMAL and 0 for FORBIDDEN.
	/// </summary>
	public static readonly FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[] EnemySymbolCnt_b7_1 = new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[]
	{
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 3),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 3),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 3),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 3),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(30, 4),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(30, 4),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 3),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(30, 4),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 3),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 0)
	};

	/// <summary>
	/// Sole table of chapter index 21 and the only one filling the mk slots 24 to 36. Zako is 6
	/// throughout that range, with forbidden 0 in slots 24 to 30, 1 in 31 to 33, 2 in 34 and 35,
	/// and 3 in 36; slots 37 to 39 hold (20, 3), (16, 2) and (20, 3). Example: FldMap 37 maps back
	/// to slot 24 and totals 6, while FldMap 36 totals 6 + 3 = 9.
	/// </summary>
	public static readonly FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[] EnemySymbolCnt_b8_1 = new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[]
	{
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 3),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 3),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 3),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 3),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(30, 4),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(30, 4),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 3),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(30, 4),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(6, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(6, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(6, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(6, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(6, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(6, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(6, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(6, 1),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(6, 1),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(6, 1),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(6, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(6, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(6, 3),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 3),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 2),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 3)
	};

	/// <summary>
	/// Sole table of chapter index 22, the last entry of EnemySymbolCnt_Tbl, reached by ChapterID
	/// 22 and by ChapterID 44 through the wrap-around: the common sequence with forbidden 0.
	/// </summary>
	public static readonly FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[] EnemySymbolCnt_t1_1 = new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[]
	{
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(16, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(10, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(30, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(5, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(30, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(20, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(30, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0),
		new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT(0, 0)
	};

	/// <summary>
	/// Progress list for chapter index 0. Every chapter list ends in null:
	/// Fld_NoiseSymbolCnt_chapterProgressInc refuses to step onto a null entry, which keeps
	/// ChapterProgress on a real table. With one table and the terminator, this list has Length 2
	/// and progress stays at 0.
	/// </summary>
	public static readonly FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[][] EnemySymbolCnt_s1 = new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[][]
	{
		FieldNoiseSymbolCnt.EnemySymbolCnt_s1_1,
		null
	};

	/// <summary>
	/// Chapter index 1 has two steps, so the valid ChapterProgress values are 0 and 1. Index 2 is
	/// the terminator; if progress pointed there, Fld_NoiseSymbolKindCnt would get null and could
	/// not read a slot.
	/// </summary>
	public static readonly FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[][] EnemySymbolCnt_s2 = new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[][]
	{
		FieldNoiseSymbolCnt.EnemySymbolCnt_s2_1,
		FieldNoiseSymbolCnt.EnemySymbolCnt_s2_2,
		null
	};

	/// <summary>
	/// One step, so ChapterProgress must be 0 while chapter index 2 is active.
	/// </summary>
	public static readonly FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[][] EnemySymbolCnt_s3 = new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[][]
	{
		FieldNoiseSymbolCnt.EnemySymbolCnt_s3_1,
		null
	};

	/// <summary>
	/// One step for chapter index 3.
	/// </summary>
	public static readonly FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[][] EnemySymbolCnt_s4 = new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[][]
	{
		FieldNoiseSymbolCnt.EnemySymbolCnt_s4_1,
		null
	};

	/// <summary>
	/// Two steps for chapter index 4: s5_1, then s5_2 after one increment.
	/// </summary>
	public static readonly FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[][] EnemySymbolCnt_s5 = new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[][]
	{
		FieldNoiseSymbolCnt.EnemySymbolCnt_s5_1,
		FieldNoiseSymbolCnt.EnemySymbolCnt_s5_2,
		null
	};

	/// <summary>
	/// Four steps for chapter index 5, the longest list. Three increments reach s6_4, and a fourth
	/// call finds null at index 4 and leaves progress at 3.
	/// </summary>
	public static readonly FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[][] EnemySymbolCnt_s6 = new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[][]
	{
		FieldNoiseSymbolCnt.EnemySymbolCnt_s6_1,
		FieldNoiseSymbolCnt.EnemySymbolCnt_s6_2,
		FieldNoiseSymbolCnt.EnemySymbolCnt_s6_3,
		FieldNoiseSymbolCnt.EnemySymbolCnt_s6_4,
		null
	};

	/// <summary>
	/// One step for chapter index 6.
	/// </summary>
	public static readonly FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[][] EnemySymbolCnt_s7 = new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[][]
	{
		FieldNoiseSymbolCnt.EnemySymbolCnt_s7_1,
		null
	};

	/// <summary>
	/// Two steps for chapter index 7: an all-zero table, then the common sequence.
	/// </summary>
	public static readonly FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[][] EnemySymbolCnt_y1 = new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[][]
	{
		FieldNoiseSymbolCnt.EnemySymbolCnt_y1_1,
		FieldNoiseSymbolCnt.EnemySymbolCnt_y1_2,
		null
	};

	/// <summary>
	/// Three steps for chapter index 8: an all-zero table, the common sequence with forbidden 0,
	/// then the same zako values paired with forbidden values.
	/// </summary>
	public static readonly FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[][] EnemySymbolCnt_y2 = new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[][]
	{
		FieldNoiseSymbolCnt.EnemySymbolCnt_y2_1,
		FieldNoiseSymbolCnt.EnemySymbolCnt_y2_2,
		FieldNoiseSymbolCnt.EnemySymbolCnt_y2_3,
		null
	};

	/// <summary>
	/// One step for chapter index 9.
	/// </summary>
	public static readonly FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[][] EnemySymbolCnt_y3 = new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[][]
	{
		FieldNoiseSymbolCnt.EnemySymbolCnt_y3_1,
		null
	};

	/// <summary>
	/// Two steps for chapter index 10; the second one is all-zero.
	/// </summary>
	public static readonly FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[][] EnemySymbolCnt_y4 = new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[][]
	{
		FieldNoiseSymbolCnt.EnemySymbolCnt_y4_1,
		FieldNoiseSymbolCnt.EnemySymbolCnt_y4_2,
		null
	};

	/// <summary>
	/// One step for chapter index 11.
	/// </summary>
	public static readonly FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[][] EnemySymbolCnt_y5 = new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[][]
	{
		FieldNoiseSymbolCnt.EnemySymbolCnt_y5_1,
		null
	};

	/// <summary>
	/// One step for chapter index 12.
	/// </summary>
	public static readonly FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[][] EnemySymbolCnt_y6 = new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[][]
	{
		FieldNoiseSymbolCnt.EnemySymbolCnt_y6_1,
		null
	};

	/// <summary>
	/// One step for chapter index 13.
	/// </summary>
	public static readonly FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[][] EnemySymbolCnt_y7 = new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[][]
	{
		FieldNoiseSymbolCnt.EnemySymbolCnt_y7_1,
		null
	};

	/// <summary>
	/// Two steps for chapter index 14: an all-zero table, then the common sequence.
	/// </summary>
	public static readonly FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[][] EnemySymbolCnt_b1 = new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[][]
	{
		FieldNoiseSymbolCnt.EnemySymbolCnt_b1_1,
		FieldNoiseSymbolCnt.EnemySymbolCnt_b1_2,
		null
	};

	/// <summary>
	/// One step for chapter index 15.
	/// </summary>
	public static readonly FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[][] EnemySymbolCnt_b2 = new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[][]
	{
		FieldNoiseSymbolCnt.EnemySymbolCnt_b2_1,
		null
	};

	/// <summary>
	/// One step for chapter index 16.
	/// </summary>
	public static readonly FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[][] EnemySymbolCnt_b3 = new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[][]
	{
		FieldNoiseSymbolCnt.EnemySymbolCnt_b3_1,
		null
	};

	/// <summary>
	/// One step for chapter index 17, holding the single nonzero slot 13.
	/// </summary>
	public static readonly FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[][] EnemySymbolCnt_b4 = new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[][]
	{
		FieldNoiseSymbolCnt.EnemySymbolCnt_b4_1,
		null
	};

	/// <summary>
	/// One step for chapter index 18.
	/// </summary>
	public static readonly FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[][] EnemySymbolCnt_b5 = new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[][]
	{
		FieldNoiseSymbolCnt.EnemySymbolCnt_b5_1,
		null
	};

	/// <summary>
	/// One step for chapter index 19.
	/// </summary>
	public static readonly FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[][] EnemySymbolCnt_b6 = new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[][]
	{
		FieldNoiseSymbolCnt.EnemySymbolCnt_b6_1,
		null
	};

	/// <summary>
	/// One step for chapter index 20.
	/// </summary>
	public static readonly FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[][] EnemySymbolCnt_b7 = new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[][]
	{
		FieldNoiseSymbolCnt.EnemySymbolCnt_b7_1,
		null
	};

	/// <summary>
	/// One step for chapter index 21.
	/// </summary>
	public static readonly FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[][] EnemySymbolCnt_b8 = new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[][]
	{
		FieldNoiseSymbolCnt.EnemySymbolCnt_b8_1,
		null
	};

	/// <summary>
	/// One step for chapter index 22.
	/// </summary>
	public static readonly FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[][] EnemySymbolCnt_t1 = new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[][]
	{
		FieldNoiseSymbolCnt.EnemySymbolCnt_t1_1,
		null
	};

	/// <summary>
	/// Chapter lookup indexed by ChapterID, with 23 lists: s1 to s7 at 0 to 6, y1 to y7 at 7 to 13,
	/// b1 to b8 at 14 to 21, and t1 at 22. Both lookup methods subtract 22 from any ChapterID of 23
	/// or more, so that constant depends on this length; adding or removing a list shifts which
	/// chapter those IDs land on.
	/// </summary>
	public static readonly FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[][][] EnemySymbolCnt_Tbl = new FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[][][]
	{
		FieldNoiseSymbolCnt.EnemySymbolCnt_s1,
		FieldNoiseSymbolCnt.EnemySymbolCnt_s2,
		FieldNoiseSymbolCnt.EnemySymbolCnt_s3,
		FieldNoiseSymbolCnt.EnemySymbolCnt_s4,
		FieldNoiseSymbolCnt.EnemySymbolCnt_s5,
		FieldNoiseSymbolCnt.EnemySymbolCnt_s6,
		FieldNoiseSymbolCnt.EnemySymbolCnt_s7,
		FieldNoiseSymbolCnt.EnemySymbolCnt_y1,
		FieldNoiseSymbolCnt.EnemySymbolCnt_y2,
		FieldNoiseSymbolCnt.EnemySymbolCnt_y3,
		FieldNoiseSymbolCnt.EnemySymbolCnt_y4,
		FieldNoiseSymbolCnt.EnemySymbolCnt_y5,
		FieldNoiseSymbolCnt.EnemySymbolCnt_y6,
		FieldNoiseSymbolCnt.EnemySymbolCnt_y7,
		FieldNoiseSymbolCnt.EnemySymbolCnt_b1,
		FieldNoiseSymbolCnt.EnemySymbolCnt_b2,
		FieldNoiseSymbolCnt.EnemySymbolCnt_b3,
		FieldNoiseSymbolCnt.EnemySymbolCnt_b4,
		FieldNoiseSymbolCnt.EnemySymbolCnt_b5,
		FieldNoiseSymbolCnt.EnemySymbolCnt_b6,
		FieldNoiseSymbolCnt.EnemySymbolCnt_b7,
		FieldNoiseSymbolCnt.EnemySymbolCnt_b8,
		FieldNoiseSymbolCnt.EnemySymbolCnt_t1
	};

	/// <summary>
	/// Turns the field param's FldMap into a slot index for the stage tables. It builds a 41-entry
	/// list, indexes it by FldMap and returns the member's integer value, which always lies in 0 to
	/// 39 and so fits the 40-entry tables. A FldMap of 41 or more returns 0, slot Ce001. Example:
	/// FldMap 14 returns Ea001 = 14, and FldMap 37 returns mk001 = 24.
	/// </summary>
	public static int s_fld2data()
	{
		// Position i in this list is a FldMap value, and the entry is the slot it reads. Positions
		// 0 to 36 equal their slot; position 37 repeats mk001 (slot 24), which pushes ex001 to
		// ex003 to positions 38 to 40. The list is rebuilt on every call, and Fld_NoiseSymbolCnt
		// triggers two calls per total.
		FieldNoiseSymbolCnt.SymbolCntMap[] fldMapRows = new FieldNoiseSymbolCnt.SymbolCntMap[]
		{
			FieldNoiseSymbolCnt.SymbolCntMap.SymbolCntMap_Ce001,
			FieldNoiseSymbolCnt.SymbolCntMap.SymbolCntMap_Ce002,
			FieldNoiseSymbolCnt.SymbolCntMap.SymbolCntMap_Ce003,
			FieldNoiseSymbolCnt.SymbolCntMap.SymbolCntMap_Ce004,
			FieldNoiseSymbolCnt.SymbolCntMap.SymbolCntMap_No001,
			FieldNoiseSymbolCnt.SymbolCntMap.SymbolCntMap_No002,
			FieldNoiseSymbolCnt.SymbolCntMap.SymbolCntMap_No003,
			FieldNoiseSymbolCnt.SymbolCntMap.SymbolCntMap_No004,
			FieldNoiseSymbolCnt.SymbolCntMap.SymbolCntMap_No005,
			FieldNoiseSymbolCnt.SymbolCntMap.SymbolCntMap_No006,
			FieldNoiseSymbolCnt.SymbolCntMap.SymbolCntMap_No007,
			FieldNoiseSymbolCnt.SymbolCntMap.SymbolCntMap_No008,
			FieldNoiseSymbolCnt.SymbolCntMap.SymbolCntMap_No009,
			FieldNoiseSymbolCnt.SymbolCntMap.SymbolCntMap_No010,
			FieldNoiseSymbolCnt.SymbolCntMap.SymbolCntMap_Ea001,
			FieldNoiseSymbolCnt.SymbolCntMap.SymbolCntMap_Ea002,
			FieldNoiseSymbolCnt.SymbolCntMap.SymbolCntMap_Ea003,
			FieldNoiseSymbolCnt.SymbolCntMap.SymbolCntMap_So001,
			FieldNoiseSymbolCnt.SymbolCntMap.SymbolCntMap_So002,
			FieldNoiseSymbolCnt.SymbolCntMap.SymbolCntMap_We001,
			FieldNoiseSymbolCnt.SymbolCntMap.SymbolCntMap_We002,
			FieldNoiseSymbolCnt.SymbolCntMap.SymbolCntMap_We003,
			FieldNoiseSymbolCnt.SymbolCntMap.SymbolCntMap_We004,
			FieldNoiseSymbolCnt.SymbolCntMap.SymbolCntMap_We005,
			FieldNoiseSymbolCnt.SymbolCntMap.SymbolCntMap_mk001,
			FieldNoiseSymbolCnt.SymbolCntMap.SymbolCntMap_mk002,
			FieldNoiseSymbolCnt.SymbolCntMap.SymbolCntMap_mk003,
			FieldNoiseSymbolCnt.SymbolCntMap.SymbolCntMap_mk004,
			FieldNoiseSymbolCnt.SymbolCntMap.SymbolCntMap_mk005,
			FieldNoiseSymbolCnt.SymbolCntMap.SymbolCntMap_mk006,
			FieldNoiseSymbolCnt.SymbolCntMap.SymbolCntMap_mk007,
			FieldNoiseSymbolCnt.SymbolCntMap.SymbolCntMap_mk008,
			FieldNoiseSymbolCnt.SymbolCntMap.SymbolCntMap_mk009,
			FieldNoiseSymbolCnt.SymbolCntMap.SymbolCntMap_mk010,
			FieldNoiseSymbolCnt.SymbolCntMap.SymbolCntMap_mk011,
			FieldNoiseSymbolCnt.SymbolCntMap.SymbolCntMap_mk012,
			FieldNoiseSymbolCnt.SymbolCntMap.SymbolCntMap_mk013,
			FieldNoiseSymbolCnt.SymbolCntMap.SymbolCntMap_mk001,
			FieldNoiseSymbolCnt.SymbolCntMap.SymbolCntMap_ex001,
			FieldNoiseSymbolCnt.SymbolCntMap.SymbolCntMap_ex002,
			FieldNoiseSymbolCnt.SymbolCntMap.SymbolCntMap_ex003
		};
		// FldMap of 41 or more is beyond the list and takes the fallback below instead of
		// indexing.
		if (Global.GetFieldParam().FldMap >= fldMapRows.Length)
		{
			// Zero is slot Ce001, a real row in every table, so callers get that row's values (20
			// in the common sequence) rather than a value they could tell apart from a normal
			// lookup.
			return 0;
		}
		// The enum member is cast to its underlying int to give the slot. Example: FldMap 40 reads
		// ex003 and returns 39, the last slot.
		return (int)fldMapRows[Global.GetFieldParam().FldMap];
	}

	/// <summary>
	/// Returns one column of the current slot. It resolves the chapter list from ChapterID, the
	/// table from ChapterProgress and the slot from s_fld2data, then reads zako for NORMAL or
	/// forbidden for FORBIDDEN. Preconditions: ChapterID from 0 to 44, and ChapterProgress pointing
	/// at a non-null entry of that chapter's list. Example: ChapterID 8, ChapterProgress 2 and
	/// FldMap 0 select y2_3 slot 0, giving 20 for NORMAL and 3 for FORBIDDEN.
	/// </summary>
	public static int Fld_NoiseSymbolKindCnt(FieldNoiseSymbolCnt.SYMBOL_CNT_KIND kind)
	{
		// The chapter's progress list, whose entries are stage tables and whose last entry is
		// null.
		FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[][] stageList;
		// ChapterIDs 0 to 22 index the table directly, because its length is 23.
		if (FieldNoiseSymbolCnt.EnemySymbolCnt_Tbl.Length > (int)PlayerParam.GetPlayerParam.ChapterID)
		{
			// Example: ChapterID 5 selects EnemySymbolCnt_s6, the four-step list.
			stageList = FieldNoiseSymbolCnt.EnemySymbolCnt_Tbl[(int)PlayerParam.GetPlayerParam.ChapterID];
		}
		else
		{
			// ChapterIDs from 23 wrap back by 22: 23 reads index 1 (s2), 30 reads 8 (y2) and 44
			// reads 22 (t1). Index 0 is reached only by ChapterID 0, and IDs from 45 up land
			// outside the table.
			stageList = FieldNoiseSymbolCnt.EnemySymbolCnt_Tbl[(int)PlayerParam.GetPlayerParam.ChapterID - 22];
		}
		// ChapterProgress is used without a range check, so it must be below the number of tables
		// in this list; at that count the entry is the null terminator and stageTable would be
		// null.
		FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[] stageTable = stageList[Global.GetFieldParam().ChapterProgress];
		// NONE has the same value as NORMAL, so it takes this branch and returns zako as well.
		if (kind == FieldNoiseSymbolCnt.SYMBOL_CNT_KIND.NORMAL)
		{
			// s_fld2data is called inside each branch, so the slot is computed only for kinds that
			// read a column.
			return stageTable[FieldNoiseSymbolCnt.s_fld2data()].zako;
		}
		// Reached only when kind is neither NORMAL nor NONE.
		if (kind == FieldNoiseSymbolCnt.SYMBOL_CNT_KIND.FORBIDDEN)
		{
			// Same slot as the NORMAL branch, but the second column of the pair.
			return stageTable[FieldNoiseSymbolCnt.s_fld2data()].forbidden;
		}
		// HUMANTYPE, and any other cast value, ends here with 0 without indexing stageTable, but
		// the chapter and progress lookups above have already run.
		return 0;
	}

	/// <summary>
	/// Total for the current map: it adds the NORMAL, FORBIDDEN and HUMANTYPE results, each a full
	/// lookup through Fld_NoiseSymbolKindCnt, so chapter, progress and slot are resolved three
	/// times. Since HUMANTYPE adds 0, the result equals zako + forbidden; for y2_3 slot 17 that is
	/// 30 + 4 = 34.
	/// </summary>
	public static int Fld_NoiseSymbolCnt()
	{
		// Starts at 0, so a call that selects an all-zero table returns 0.
		int total = 0;
		// Adds zako for the current slot.
		total += FieldNoiseSymbolCnt.Fld_NoiseSymbolKindCnt(FieldNoiseSymbolCnt.SYMBOL_CNT_KIND.NORMAL);
		// Adds forbidden for the same slot.
		total += FieldNoiseSymbolCnt.Fld_NoiseSymbolKindCnt(FieldNoiseSymbolCnt.SYMBOL_CNT_KIND.FORBIDDEN);
		// The HUMANTYPE call adds 0 but still performs the chapter and progress indexing, so it
		// fails under the same conditions as the two calls before it.
		return total + FieldNoiseSymbolCnt.Fld_NoiseSymbolKindCnt(FieldNoiseSymbolCnt.SYMBOL_CNT_KIND.HUMANTYPE);
	}

	/// <summary>
	/// Moves ChapterProgress to the next table of the current chapter's list when one exists. It
	/// resolves the chapter with the same ChapterID wrap as Fld_NoiseSymbolKindCnt, so both read
	/// the same list. Repeated calls stop on the last table: for chapter index 5, progress climbs
	/// 0, 1, 2, 3 and then stays at 3.
	/// </summary>
	public static void Fld_NoiseSymbolCnt_chapterProgressInc()
	{
		// The chapter's progress list, chosen by the same rule as in Fld_NoiseSymbolKindCnt.
		FieldNoiseSymbolCnt.MAPENMSYMBOL_DAT[][] stageList;
		// ChapterIDs 0 to 22 index EnemySymbolCnt_Tbl directly.
		if (FieldNoiseSymbolCnt.EnemySymbolCnt_Tbl.Length > (int)PlayerParam.GetPlayerParam.ChapterID)
		{
			// Example: ChapterID 8 selects EnemySymbolCnt_y2, whose three tables allow progress to
			// reach 2.
			stageList = FieldNoiseSymbolCnt.EnemySymbolCnt_Tbl[(int)PlayerParam.GetPlayerParam.ChapterID];
		}
		else
		{
			// ChapterIDs of 23 or more subtract 22, matching the lookup method; if one of the two
			// rules changed alone, the increment would test a different list from the one the
			// lookups read.
			stageList = FieldNoiseSymbolCnt.EnemySymbolCnt_Tbl[(int)PlayerParam.GetPlayerParam.ChapterID - 22];
		}
		// The null terminator is the stop signal. This reads index ChapterProgress + 1, so
		// ChapterProgress must already sit on a table; for a one-table list such as s1, index 1 is
		// null and nothing changes.
		if (stageList[Global.GetFieldParam().ChapterProgress + 1] != null)
		{
			// Increments the shared field param in place, so every later lookup reads the next
			// table. Nothing in this code sets it back to 0.
			Global.GetFieldParam().ChapterProgress++;
		}
	}
}
