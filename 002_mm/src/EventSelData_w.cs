/// <summary>
/// Holds fixed lookup tables of EventSel.EventData, where each entry pairs one EventList.FLD_EVENT
/// value with one FieldMap.eIdx value. The class has no methods and no instance state. Every table
/// is a public static readonly array that is built once when the type initializes and then shared
/// by all readers. The tables above the Diorama_Mode region pair every event with ce002, while the
/// tables inside it use no002 or no003. Elements keep their declaration order, so any code that
/// reads a table by position depends on the order shown here.
/// </summary>
public class EventSelData_w
{
	/// <summary>
	/// Five entries, all paired with ce002, with event suffixes 001, 007, 008, 009 and 011 in that
	/// order. Here, as in every table below, readonly fixes only the field reference and not the
	/// array's elements. Because the array is static, a write to any element would be seen by every
	/// reader for as long as the type stays loaded.
	/// </summary>
	public static readonly EventSel.EventData[] _e02_w = new EventSel.EventData[]
	{
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_02_001_w01,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_02_007_w01,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_02_008_w03,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_02_009_w01,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_02_011_w01,FieldMap.eIdx.ce002),
	};

	/// <summary>
	/// Thirty-five entries, all paired with ce002. The count comes from one 007 entry, nine 012
	/// entries (w01 to w09) and seven 016 entries (w01 to w07), giving 17. Then come the t01, t02
	/// and t03 groups, each with suffixes a, c, d, e, f and g, adding 6 + 6 + 6 for a total of 1 +
	/// 9 + 7 + 18 = 35. Valid indices therefore run from 0 to 34.
	/// </summary>
	public static readonly EventSel.EventData[] _e03_w = new EventSel.EventData[]
	{
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_007_w01,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_012_w01,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_012_w02,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_012_w03,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_012_w04,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_012_w05,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_012_w06,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_012_w07,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_012_w08,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_012_w09,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_016_w01,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_016_w02,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_016_w03,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_016_w04,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_016_w05,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_016_w06,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_016_w07,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_t01a,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_t01c,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_t01d,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_t01e,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_t01f,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_t01g,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_t02a,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_t02c,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_t02d,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_t02e,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_t02f,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_t02g,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_t03a,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_t03c,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_t03d,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_t03e,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_t03f,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_t03g,FieldMap.eIdx.ce002),
	};

	/// <summary>
	/// A one-element table, so index 0 is its only valid position and Length is 1.
	/// </summary>
	public static readonly EventSel.EventData[] _e04_w = new EventSel.EventData[]
	{
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_04_002_w01,FieldMap.eIdx.ce002),
	};

	/// <summary>
	/// Seven entries, all paired with ce002. The t01 group has suffixes a, c and d (three entries),
	/// and the t02 group has a, c, d and e (four entries), so 3 + 4 = 7.
	/// </summary>
	public static readonly EventSel.EventData[] _e05_w = new EventSel.EventData[]
	{
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_05_t01a,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_05_t01c,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_05_t01d,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_05_t02a,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_05_t02c,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_05_t02d,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_05_t02e,FieldMap.eIdx.ce002),
	};

	/// <summary>
	/// Sixteen entries, all paired with ce002. The t01 group has a, c, d, e and f (5). The t02
	/// group has a, c, d, e, f and then h, with no g (6). The t03 group has a, c, d, e and f (5).
	/// That gives 5 + 6 + 5 = 16, with indices 0 to 15.
	/// </summary>
	public static readonly EventSel.EventData[] _e06_w = new EventSel.EventData[]
	{
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_06_t01a,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_06_t01c,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_06_t01d,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_06_t01e,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_06_t01f,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_06_t02a,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_06_t02c,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_06_t02d,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_06_t02e,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_06_t02f,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_06_t02h,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_06_t03a,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_06_t03c,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_06_t03d,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_06_t03e,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_06_t03f,FieldMap.eIdx.ce002),
	};

	/// <summary>
	/// A one-element table paired with ce002, so index 0 is its only valid position.
	/// </summary>
	public static readonly EventSel.EventData[] _e07_w = new EventSel.EventData[]
	{
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_07_005_w01,FieldMap.eIdx.ce002),
	};

	/// <summary>
	/// Six entries, all paired with ce002, covering the t01 group with suffixes a, c, d, e, f and g
	/// in that order.
	/// </summary>
	public static readonly EventSel.EventData[] _r03_w = new EventSel.EventData[]
	{
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_03_t01a,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_03_t01c,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_03_t01d,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_03_t01e,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_03_t01f,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_03_t01g,FieldMap.eIdx.ce002),
	};

	/// <summary>
	/// Three entries, all paired with ce002: the 002 event with w01 and w02, followed by the 004
	/// event with w01.
	/// </summary>
	public static readonly EventSel.EventData[] _r07_w = new EventSel.EventData[]
	{
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_07_002_w01,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_07_002_w02,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_07_004_w01,FieldMap.eIdx.ce002),
	};

	/// <summary>
	/// A one-element table paired with ce002, so index 0 is its only valid position.
	/// </summary>
	public static readonly EventSel.EventData[] _b07_w = new EventSel.EventData[]
	{
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_07_003_w01,FieldMap.eIdx.ce002),
	};

	/// <summary>
	/// Twenty entries, all paired with ce002. Twelve entries without a letter prefix come first
	/// (scan through sticker). They are followed by two E entries, four R entries and two B
	/// entries, so 12 + 2 + 4 + 2 = 20, with indices 0 to 19.
	/// </summary>
	public static readonly EventSel.EventData[] _tutrial = new EventSel.EventData[]
	{
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_tutrial_scan,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_tutrial_equip,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_tutrial_gameover,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_tutrial_shop1,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_tutrial_food,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_tutrial_imprint,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_tutrial_shop2,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_tutrial_brand,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_tutrial_trend,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_tutrial_chain,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_tutrial_lvdown,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_tutrial_sticker,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_tutrial_E_jump,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_tutrial_E_counter,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_tutrial_R_spec,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_tutrial_R_sway,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_tutrial_R_counter,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_tutrial_R_jump,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_tutrial_B_spec,FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_tutrial_B_counter,FieldMap.eIdx.ce002),
	};
#region Diorama_Mode
	/// <summary>
	/// Seven entries, all paired with no002. They run in the sequence WHITE, BLACK, SHRINE, CHECK,
	/// miss, miss2, end, so end sits at index 6.
	/// </summary>
	public static readonly EventSel.EventData[] _d01_q01 = new EventSel.EventData[]
	{
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_d01_q01_WHITE,FieldMap.eIdx.no002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_d01_q01_BLACK,FieldMap.eIdx.no002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_d01_q01_SHRINE,FieldMap.eIdx.no002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_d01_q01_CHECK,FieldMap.eIdx.no002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_d01_q01_miss,FieldMap.eIdx.no002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_d01_q01_miss2,FieldMap.eIdx.no002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_d01_q01_end,FieldMap.eIdx.no002),
	};

	/// <summary>
	/// Eight entries whose field index is not uniform. Index 0 holds the q00 event with no002,
	/// while indices 1 to 7 follow the WHITE-to-end sequence with no003. Code must therefore read
	/// the field index from each entry rather than from any single one.
	/// </summary>
	public static readonly EventSel.EventData[] _d02_q01 = new EventSel.EventData[]
	{
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_d02_q00,FieldMap.eIdx.no002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_d02_q01_WHITE,FieldMap.eIdx.no003),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_d02_q01_BLACK,FieldMap.eIdx.no003),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_d02_q01_SHRINE,FieldMap.eIdx.no003),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_d02_q01_CHECK,FieldMap.eIdx.no003),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_d02_q01_miss,FieldMap.eIdx.no003),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_d02_q01_miss2,FieldMap.eIdx.no003),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_d02_q01_end,FieldMap.eIdx.no003),
	};

	/// <summary>
	/// Seven entries, all paired with no003, in the same WHITE, BLACK, SHRINE, CHECK, miss, miss2,
	/// end order as the other q tables. As a result, the same position holds the same suffix in
	/// each of them.
	/// </summary>
	public static readonly EventSel.EventData[] _d02_q02 = new EventSel.EventData[]
	{
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_d02_q02_WHITE,FieldMap.eIdx.no003),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_d02_q02_BLACK,FieldMap.eIdx.no003),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_d02_q02_SHRINE,FieldMap.eIdx.no003),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_d02_q02_CHECK,FieldMap.eIdx.no003),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_d02_q02_miss,FieldMap.eIdx.no003),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_d02_q02_miss2,FieldMap.eIdx.no003),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_d02_q02_end,FieldMap.eIdx.no003),
	};

	/// <summary>
	/// Seven entries, all paired with no003, in the same seven-step suffix order as the preceding
	/// table, with end at index 6.
	/// </summary>
	public static readonly EventSel.EventData[] _d02_q03 = new EventSel.EventData[]
	{
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_d02_q03_WHITE,FieldMap.eIdx.no003),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_d02_q03_BLACK,FieldMap.eIdx.no003),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_d02_q03_SHRINE,FieldMap.eIdx.no003),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_d02_q03_CHECK,FieldMap.eIdx.no003),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_d02_q03_miss,FieldMap.eIdx.no003),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_d02_q03_miss2,FieldMap.eIdx.no003),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_d02_q03_end,FieldMap.eIdx.no003),
	};

	/// <summary>
	/// Six entries, all paired with no002. The suffix sequence runs WHITE, BLACK, SHRINE, CHECK,
	/// miss, miss2 and stops there, so valid indices are 0 to 5 and Length is 6, one shorter than
	/// the seven-entry q tables above.
	/// </summary>
	public static readonly EventSel.EventData[] _d03_q01 = new EventSel.EventData[]
	{
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_d03_q01_WHITE,FieldMap.eIdx.no002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_d03_q01_BLACK,FieldMap.eIdx.no002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_d03_q01_SHRINE,FieldMap.eIdx.no002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_d03_q01_CHECK,FieldMap.eIdx.no002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_d03_q01_miss,FieldMap.eIdx.no002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_d03_q01_miss2,FieldMap.eIdx.no002),
	};
#endregion
}
