/*
 * Holds fixed lookup tables of field events, one table per event group. Each table is a static
 * readonly array of EventSel.EventData, and each entry pairs one EventList.FLD_EVENT value with
 * FieldMap.eIdx.ce002, the map index every entry here uses. The tables have no methods and share
 * no mutable state. Any code that reads them just indexes or walks a table. Most tables end with a
 * treasure-box entry and then three mail entries. The order of entries does not always follow the
 * numeric suffix. For example, _r_04 lists 013 right after 003, and _b_04 puts 002 before 001_i01.
 */
using UnityEngine;

/// <summary>
/// Has only static fields, which C# initializes before any of them is first read, so the type needs
/// no setup call. There are 25 tables: _g, seven each of _e_, _r_ and _b_, then _m_01, _m_01s and
/// _m_02s. Sizes come from the initializers. For example, _m_02s has rooms s01 to s29, each with a
/// follow-up _i01 entry except s25, which gives 28 × 2 + 1 = 57 entries. readonly fixes only the
/// array reference. A write to an element would change the data for every reader of that shared
/// table.
/// </summary>
public class EventSelData_i {
	//runaway
	//遭遇・全般 クエスト逃げ
	public static readonly EventSel.EventData[] _g = {
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_g_runaway_e01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_g_runaway_e02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_g_runaway_e03, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_g_runaway_e04, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_g_runaway_e05, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_g_runaway_e06, FieldMap.eIdx.ce002),

		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_g_runaway_r01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_g_runaway_r02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_g_runaway_r03, FieldMap.eIdx.ce002),

		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_g_runaway_b01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_g_runaway_b02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_g_runaway_b03, FieldMap.eIdx.ce002),

		// トリビア
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_g_encount_before_01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_g_encount_after_01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_g_encount_before_02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_g_encount_after_02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_g_encount_before_03, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_g_encount_after_03, FieldMap.eIdx.ce002),
		
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_trivia_01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_trivia_01_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_trivia_02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_trivia_03, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_trivia_04, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_trivia_04_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_trivia_04_i02, FieldMap.eIdx.ce002),
		
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_mab_01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_mab_02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_mab_03, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_mab_04, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_mab_05, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_mab_06, FieldMap.eIdx.ce002)
	};
	
	//e_01
	// イベント用
	public static readonly EventSel.EventData[] _e_01 = {
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_01_001, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_01_002, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_01_003, FieldMap.eIdx.ce002),			//Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_01_003_i01, FieldMap.eIdx.ce002),	//Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_01_004, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_01_005, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_01_006, FieldMap.eIdx.ce002),			
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_01_006_i01, FieldMap.eIdx.ce002),	//Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_01_007, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_01_008, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_01_009, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_01_010, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_01_011, FieldMap.eIdx.ce002),			//Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_01_011_i01, FieldMap.eIdx.ce002),	//Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_01_011_i02, FieldMap.eIdx.ce002),	//Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_01_012, FieldMap.eIdx.ce002),

		// 宝箱
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_01_box, FieldMap.eIdx.ce002),			// エルの洞窟宝箱

		// 情報管理者
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_01_mail01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_01_mail02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_01_mail03, FieldMap.eIdx.ce002),
	};
	
	//e_02
	// イベント用
	public static readonly EventSel.EventData[] _e_02 = {
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_02_001, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_02_002, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_02_003, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_02_004, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_02_005, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_02_006, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_02_006_i01, FieldMap.eIdx.ce002),	//Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_02_006_i02, FieldMap.eIdx.ce002),	//Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_02_006_i03, FieldMap.eIdx.ce002),	//Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_02_006_i04, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_02_006_i05, FieldMap.eIdx.ce002),	//Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_02_007, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_02_008, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_02_009, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_02_009_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_02_010, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_02_011, FieldMap.eIdx.ce002),			
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_02_011_i01, FieldMap.eIdx.ce002),	//Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_02_011_i02, FieldMap.eIdx.ce002),	//Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_02_011_i03, FieldMap.eIdx.ce002),	//Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_02_011_i04, FieldMap.eIdx.ce002),	//Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_02_011_i05, FieldMap.eIdx.ce002),	//Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_02_011_i06, FieldMap.eIdx.ce002),	//Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_02_012, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_02_013, FieldMap.eIdx.ce002),		//Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_02_014, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_02_015, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_02_016, FieldMap.eIdx.ce002),

		// 宝箱
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_02_box, FieldMap.eIdx.ce002),		// 砦地下宝箱

		// 情報管理者
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_02_mail01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_02_mail02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_02_mail03, FieldMap.eIdx.ce002),
	};
	
	//e_03
	// イベント用
	public static readonly EventSel.EventData[] _e_03 = {
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_001, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_002, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_002_i01, FieldMap.eIdx.ce002),	//Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_003, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_004, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_005, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_006, FieldMap.eIdx.ce002),			
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_006_i01, FieldMap.eIdx.ce002),	//Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_007, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_007_i01, FieldMap.eIdx.ce002),	//Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_007_i02, FieldMap.eIdx.ce002),	//Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_007_i03, FieldMap.eIdx.ce002),	//Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_007_i04, FieldMap.eIdx.ce002),	//Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_007_i05, FieldMap.eIdx.ce002),	//Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_007_i06, FieldMap.eIdx.ce002),	//Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_007_i07, FieldMap.eIdx.ce002),	//Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_007_i08, FieldMap.eIdx.ce002),	//Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_008, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_008_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_008_i02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_008_i03, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_008_i04, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_009, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_010, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_010_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_010_i02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_010_i03, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_010_i04, FieldMap.eIdx.ce002),	//Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_010_i05, FieldMap.eIdx.ce002),	//Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_010_i06, FieldMap.eIdx.ce002),	//Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_011, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_011_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_011_i02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_011_i03, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_011_i04, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_011_i05, FieldMap.eIdx.ce002),	//Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_012, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_013, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_014, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_015, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_016, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_016_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_016_i02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_016_i03, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_016_i04, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_016_i05, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_016_i06, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_017, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_018, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_018_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_019, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_020, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_021, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_022, FieldMap.eIdx.ce002),

		// 宝箱
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_box, FieldMap.eIdx.ce002),	// 孤島の要塞地下宝箱

		// 情報管理者
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_mail01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_mail02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_03_mail03, FieldMap.eIdx.ce002),
	};
	
	//e_04
	// イベント用
	public static readonly EventSel.EventData[] _e_04 = {
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_04_001, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_04_002, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_04_002_i01, FieldMap.eIdx.ce002), //Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_04_002_i02, FieldMap.eIdx.ce002), //Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_04_003, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_04_004, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_04_004_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_04_004_i02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_04_004_i03, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_04_004_i04, FieldMap.eIdx.ce002), //Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_04_004_i05, FieldMap.eIdx.ce002), //Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_04_004_i06, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_04_005, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_04_006, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_04_006_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_04_007, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_04_008, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_04_008_i01, FieldMap.eIdx.ce002), //Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_04_009, FieldMap.eIdx.ce002),

		// 宝箱
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_04_box, FieldMap.eIdx.ce002),	// 火山地帯頂上宝箱
		
		// 情報管理者
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_04_mail01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_04_mail02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_04_mail03, FieldMap.eIdx.ce002),
	};
	
	//e_05
	// イベント用
	public static readonly EventSel.EventData[] _e_05 = {
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_05_001, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_05_002, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_05_002_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_05_003, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_05_004, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_05_005, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_05_005_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_05_006, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_05_006_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_05_007, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_05_008, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_05_009, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_05_009_i01, FieldMap.eIdx.ce002), //Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_05_009_i02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_05_009_i03, FieldMap.eIdx.ce002), //Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_05_010, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_05_011, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_05_012, FieldMap.eIdx.ce002),
		
		// 宝箱
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_05_box, FieldMap.eIdx.ce002),		// イザイアオ洞窟宝箱
		
		// 情報管理者
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_05_mail01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_05_mail02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_05_mail03, FieldMap.eIdx.ce002),
	};
	
	//e_06
	// イベント用
	public static readonly EventSel.EventData[] _e_06 = {
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_06_001, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_06_002, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_06_003, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_06_004, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_06_004_i01, FieldMap.eIdx.ce002),	//Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_06_005, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_06_006, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_06_007, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_06_007_i01, FieldMap.eIdx.ce002),	//Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_06_007_i02, FieldMap.eIdx.ce002),	//Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_06_007_i03, FieldMap.eIdx.ce002),	//Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_06_008, FieldMap.eIdx.ce002),		//Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_06_008_i01, FieldMap.eIdx.ce002),	//Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_06_008_i02, FieldMap.eIdx.ce002),	//Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_06_009, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_06_009_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_06_009_i02, FieldMap.eIdx.ce002),	//Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_06_009_i03, FieldMap.eIdx.ce002),	//Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_06_009_i04, FieldMap.eIdx.ce002),	//Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_06_009_i05, FieldMap.eIdx.ce002),	//Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_06_010, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_06_011, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_06_012, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_06_013, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_06_014, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_06_014_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_06_015, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_06_016, FieldMap.eIdx.ce002),

		// 宝箱
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_06_box, FieldMap.eIdx.ce002),		// 宝の跡地隠し宝箱
		
		// 情報管理者
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_06_mail01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_06_mail02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_06_mail03, FieldMap.eIdx.ce002),
	};
	
	//e_07
	// イベント用
	public static readonly EventSel.EventData[] _e_07 = {
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_07_001, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_07_002, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_07_003, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_07_003_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_07_003_i02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_07_003_i03, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_07_003_i04, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_07_003_i05, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_07_003_i06, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_07_004, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_07_005, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_07_006, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_07_007, FieldMap.eIdx.ce002),
		
		// 宝箱
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_07_box, FieldMap.eIdx.ce002),		// 要塞付近宝箱
		
		// 情報管理者
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_07_mail01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_07_mail02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_e_07_mail03, FieldMap.eIdx.ce002),
	};
	
	//r_01
	// ビンゴ用
	public static readonly EventSel.EventData[] _r_01 = {
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_01_001, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_01_002, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_01_003, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_01_003_i01, FieldMap.eIdx.ce002),//Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_01_004, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_01_004_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_01_004_i02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_01_005, FieldMap.eIdx.ce002),	// 結果分岐［主宰・看破］
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_01_005_i01, FieldMap.eIdx.ce002),	// ビンゴ成功
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_01_005_i02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_01_005_i03, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_01_005_i04, FieldMap.eIdx.ce002),	// ビンゴ失敗
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_01_005_i05, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_01_005_i06, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_01_006, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_01_007, FieldMap.eIdx.ce002),

		// 宝箱
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_01_box, FieldMap.eIdx.ce002),		// ビンゴ内部宝箱
		
		// 情報管理者
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_01_mail01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_01_mail02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_01_mail03, FieldMap.eIdx.ce002),
	};
	
	//r_02
	// ビンゴ用
	public static readonly EventSel.EventData[] _r_02 = {
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_02_001, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_02_002, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_02_002_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_02_002_i02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_02_003, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_02_004, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_02_005, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_02_005_i01, FieldMap.eIdx.ce002),//Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_02_006, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_02_007, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_02_008, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_02_009, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_02_010, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_02_010_i01, FieldMap.eIdx.ce002),//Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_02_010_i02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_02_011, FieldMap.eIdx.ce002),
	
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_02_011_i01, FieldMap.eIdx.ce002), //Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_02_011_i02, FieldMap.eIdx.ce002), //Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_02_011_i03, FieldMap.eIdx.ce002), //Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_02_011_i04, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_02_011_i05, FieldMap.eIdx.ce002), //Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_02_011_i06, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_02_012, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_02_013, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_02_014, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_02_015, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_02_016, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_02_017, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_02_018, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_02_018_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_02_019, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_02_020, FieldMap.eIdx.ce002),

		// 宝箱
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_02_box, FieldMap.eIdx.ce002),			// 外壁突破宝箱

		// 情報管理者
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_02_mail01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_02_mail02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_02_mail03, FieldMap.eIdx.ce002),
	};
	
	//r_03
	// ビンゴ用
	public static readonly EventSel.EventData[] _r_03 = {
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_03_001, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_03_001_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_03_001_i02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_03_002, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_03_002_i01, FieldMap.eIdx.ce002),//Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_03_003, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_03_004, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_03_004_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_03_004_i02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_03_004_i03, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_03_004_i04, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_03_004_i05, FieldMap.eIdx.ce002),//Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_03_005, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_03_006, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_03_006_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_03_006_i02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_03_006_i03, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_03_006_i04, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_03_006_i05, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_03_006_i06, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_03_006_i06_01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_03_006_i06_02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_03_006_i06_03, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_03_006_i06_04, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_03_007, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_03_008, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_03_009, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_03_010, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_03_011, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_03_011_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_03_012, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_03_013, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_03_014, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_03_015, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_03_015_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_03_016, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_03_016_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_03_016_i02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_03_017, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_03_017_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_03_017_i02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_03_017_i03, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_03_017_i04, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_03_017_i05, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_03_017_i06, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_03_018, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_03_018_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_03_018_i02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_03_018_i03, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_03_019, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_03_020, FieldMap.eIdx.ce002),

		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_03_mini, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_03_mini_yes, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_03_mini_no, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_03_mini_win, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_03_mini_lose, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_03_mini_retry, FieldMap.eIdx.ce002),
		
		// 宝箱
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_03_box, FieldMap.eIdx.ce002),		// 王城街宝箱

		// 情報管理者
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_03_mail01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_03_mail02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_03_mail03, FieldMap.eIdx.ce002),
	};
	
	//r_04
	// ビンゴ用
	public static readonly EventSel.EventData[] _r_04 = {
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_001, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_002, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_003, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_013, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_014, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_014_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_014_i02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_014_i03, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_015, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_015_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_015_i02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_016, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_016_i01, FieldMap.eIdx.ce002),//Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_016_i02, FieldMap.eIdx.ce002),//Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_016_i03, FieldMap.eIdx.ce002),//Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_016_i04, FieldMap.eIdx.ce002),//Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_017, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_018, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_018_i01, FieldMap.eIdx.ce002),//Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_018_i02, FieldMap.eIdx.ce002),//Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_018_i03, FieldMap.eIdx.ce002),//Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_005, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_019, FieldMap.eIdx.ce002),

		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_020, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_020_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_020_i02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_020_i03, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_004, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_021, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_021_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_021_i02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_021_i03, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_021_i04, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_022, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_023, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_023_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_023_i02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_023_i03, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_023_i04, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_023_i05, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_023_i06, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_023_i07, FieldMap.eIdx.ce002), //Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_024, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_024_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_024_i02, FieldMap.eIdx.ce002), //Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_025, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_025_i01, FieldMap.eIdx.ce002), //Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_025_i02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_025_i03, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_025_i04, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_025_i05, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_025_i06, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_026, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_027, FieldMap.eIdx.ce002),//Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_028, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_029, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_030, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_006, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_007, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_008, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_009, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_010, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_011, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_011_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_012, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_mini, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_mini_yes, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_mini_no, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_mini_win, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_mini_lose, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_mini_retry, FieldMap.eIdx.ce002),

		// 宝箱
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_box, FieldMap.eIdx.ce002),		// 下層街中央噴水内

		// 情報管理者
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_mail01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_mail02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_04_mail03, FieldMap.eIdx.ce002),
	};
	
	//r_05
	// ビンゴ用
	public static readonly EventSel.EventData[] _r_05 = {
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_05_001, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_05_001_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_05_001_i02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_05_001_i03, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_05_001_i04, FieldMap.eIdx.ce002), //Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_05_001_i05, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_05_002, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_05_003, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_05_004, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_05_005, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_05_006, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_05_006_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_05_007, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_05_008, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_05_009, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_05_010, FieldMap.eIdx.ce002),
		
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_05_mini, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_05_mini_hero, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_05_mini_rival, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_05_mini_quit, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_05_mini_hero_win, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_05_mini_hero_lose, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_05_mini_rival_win, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_05_mini_rival_lose, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_05_mini_retry, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_05_mini_item, FieldMap.eIdx.ce002),

		// 宝箱
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_05_box, FieldMap.eIdx.ce002),		// ほこらの中宝箱
		
		// 情報管理者
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_05_mail01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_05_mail02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_05_mail03, FieldMap.eIdx.ce002),
	};
	
	//r_06
	// ビンゴ用
	public static readonly EventSel.EventData[] _r_06 = {
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_06_001, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_06_001_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_06_002, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_06_002_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_06_002_i02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_06_002_i03, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_06_002_i04, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_06_002_i05, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_06_002_i06, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_06_003, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_06_003_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_06_003_i02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_06_004, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_06_005, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_06_005_i01, FieldMap.eIdx.ce002),//Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_06_005_i02, FieldMap.eIdx.ce002),//Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_06_005_i03, FieldMap.eIdx.ce002),//Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_06_005_i04, FieldMap.eIdx.ce002),//Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_06_006, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_06_007, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_06_008, FieldMap.eIdx.ce002),

		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_06_mini, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_06_mini_hero, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_06_mini_rival, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_06_mini_quit, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_06_mini_hero_win, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_06_mini_hero_lose, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_06_mini_rival_win, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_06_mini_rival_lose, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_06_mini_retry, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_06_mini02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_06_mini02_mix, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_06_mini02_mix_win, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_06_mini02_mix_lose, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_06_mini02_retry, FieldMap.eIdx.ce002),
		
		// 宝箱
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_06_box, FieldMap.eIdx.ce002),		// 逃走地下宝箱
		
		// 情報管理者
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_06_mail01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_06_mail02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_06_mail03, FieldMap.eIdx.ce002),
	};
	
	//r_07
	// ビンゴ用
	public static readonly EventSel.EventData[] _r_07 = {
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_07_001, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_07_001_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_07_001_i02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_07_001_i03, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_07_001_i04, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_07_002, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_07_002_i01, FieldMap.eIdx.ce002),//Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_07_002_i02, FieldMap.eIdx.ce002),//Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_07_002_i03, FieldMap.eIdx.ce002),//Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_07_002_i04, FieldMap.eIdx.ce002),//Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_07_002_i05, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_07_002_i06, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_07_003, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_07_004, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_07_005, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_07_006, FieldMap.eIdx.ce002),
	
		// 宝箱
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_07_box, FieldMap.eIdx.ce002),		// 内壁地下宝箱

		// 情報管理者
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_07_mail01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_07_mail02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_r_07_mail03, FieldMap.eIdx.ce002),
	};
	
	//b_01
	// ビンゴ用
	public static readonly EventSel.EventData[] _b_01 = {
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_01_001, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_01_002, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_01_003, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_01_004, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_01_004_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_01_005, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_01_006, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_01_006_i01, FieldMap.eIdx.ce002),//Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_01_006_i02, FieldMap.eIdx.ce002),//Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_01_006_i03, FieldMap.eIdx.ce002),//Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_01_007, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_01_008, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_01_009, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_01_010, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_01_010_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_01_010_i02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_01_010_i03, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_01_010_i04, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_01_010_i05, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_01_010_i06, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_01_011, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_01_012, FieldMap.eIdx.ce002),

		// 宝箱
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_01_box, FieldMap.eIdx.ce002),		// 城下町宝箱

		// 情報管理者
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_01_mail01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_01_mail02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_01_mail03, FieldMap.eIdx.ce002),
	};
	
	//b_02
	// ビンゴ用
	public static readonly EventSel.EventData[] _b_02 = {
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_02_001, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_02_002, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_02_003, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_02_004, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_02_005, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_02_006, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_02_007, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_02_008, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_02_008_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_02_008_i02, FieldMap.eIdx.ce002),//Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_02_009, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_02_009_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_02_010, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_02_010_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_02_011, FieldMap.eIdx.ce002),//Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_02_011_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_02_012, FieldMap.eIdx.ce002),
		
		// 宝箱
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_02_box, FieldMap.eIdx.ce002),		// 沼地宝箱

		// 情報管理者
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_02_mail01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_02_mail02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_02_mail03, FieldMap.eIdx.ce002),
	};
	
	//b_03
	// ビンゴ用
	public static readonly EventSel.EventData[] _b_03 = {
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_03_001, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_03_001_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_03_001_i02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_03_002, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_03_009, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_03_009_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_03_009_i02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_03_009_i03, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_03_009_i04, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_03_010, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_03_011, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_03_012, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_03_013, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_03_013_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_03_013_i02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_03_013_i03, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_03_014, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_03_015, FieldMap.eIdx.ce002),
		
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_03_003, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_03_004, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_03_005, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_03_006, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_03_007, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_03_008, FieldMap.eIdx.ce002),

		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_03_mini, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_03_mini_yes, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_03_mini_no, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_03_mini_win, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_03_mini_lose, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_03_mini_retry, FieldMap.eIdx.ce002),
		
		// 宝箱
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_03_box, FieldMap.eIdx.ce002),		// 湿地洞窟宝箱

		// 情報管理者
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_03_mail01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_03_mail02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_03_mail03, FieldMap.eIdx.ce002),
	};
	
	//b_04
	// ビンゴ用
	public static readonly EventSel.EventData[] _b_04 = {
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_04_001, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_04_002, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_04_001_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_04_001_i02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_04_009, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_04_009_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_04_010, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_04_010_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_04_010_i02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_04_010_i03, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_04_010_i04, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_04_011, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_04_011_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_04_011_i02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_04_011_i03, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_04_012, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_04_012_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_04_012_i02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_04_013, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_04_014, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_04_014_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_04_014_i02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_04_014_i03, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_04_014_i04, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_04_015, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_04_015_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_04_015_i02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_04_015_i03, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_04_016, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_04_016_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_04_016_i02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_04_016_i03, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_04_016_i04, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_04_017, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_04_017_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_04_017_i02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_04_017_i03, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_04_018, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_04_018_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_04_019, FieldMap.eIdx.ce002),

		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_04_004, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_04_020, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_04_004_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_04_004_i02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_04_003, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_04_005, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_04_005_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_04_006, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_04_007, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_04_008, FieldMap.eIdx.ce002),
		
		// 宝箱
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_04_box, FieldMap.eIdx.ce002),		// 新市街地研究所宝箱

		// 情報管理者
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_04_mail01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_04_mail02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_04_mail03, FieldMap.eIdx.ce002),
	};
	
	//b_05
	// ビンゴ用
	public static readonly EventSel.EventData[] _b_05 = {
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_05_001, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_05_002, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_05_002_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_05_002_i02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_05_002_i03, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_05_003, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_05_003_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_05_003_i02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_05_003_i03, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_05_003_i04, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_05_003_i05, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_05_004, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_05_005, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_05_005_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_05_005_i02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_05_006, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_05_007, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_05_008, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_05_009, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_05_010, FieldMap.eIdx.ce002),
		
		// 宝箱
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_05_box, FieldMap.eIdx.ce002),		// ビンゴ32関係宝箱

		// 情報管理者
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_05_mail01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_05_mail02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_05_mail03, FieldMap.eIdx.ce002),
	};
	
	//b_06
	// ビンゴ用
	public static readonly EventSel.EventData[] _b_06 = {
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_06_001, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_06_002, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_06_003, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_06_004, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_06_005, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_06_005_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_06_006, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_06_006_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_06_006_i02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_06_007, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_06_008, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_06_009, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_06_010, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_06_011, FieldMap.eIdx.ce002),
		
		// 宝箱
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_06_box, FieldMap.eIdx.ce002),		// 新市街地宝箱
	
		// 情報管理者
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_06_mail01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_06_mail02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_06_mail03, FieldMap.eIdx.ce002),
	};
	
	//b_07
	// ビンゴ用
	public static readonly EventSel.EventData[] _b_07 = {
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_07_001, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_07_001_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_07_002, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_07_002_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_07_003, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_07_004, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_07_004_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_07_005, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_07_005_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_07_005_i02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_07_005_i03, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_07_005_i04, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_07_005_i05, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_07_006, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_07_006_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_07_006_i02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_07_007, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_07_007_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_07_008, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_07_009, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_07_010, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_07_011, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_07_012, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_07_013, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_07_013_i01, FieldMap.eIdx.ce002),			
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_07_013_i02, FieldMap.eIdx.ce002),			
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_07_013_i03, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_07_013_i04, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_07_013_i05, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_07_014, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_07_015, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_07_016, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_07_017, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_07_018, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_07_018_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_07_019, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_07_020, FieldMap.eIdx.ce002),
		
		// 宝箱
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_07_box, FieldMap.eIdx.ce002),		// 侵入前箱
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_07_box02, FieldMap.eIdx.ce002),		// 侵入後箱

		// 情報管理者
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_07_mail01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_07_mail02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_b_07_mail03, FieldMap.eIdx.ce002),
	};
	
	//m_01
	// イベント用
	public static readonly EventSel.EventData[] _m_01 = {
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_000, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_001, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_002, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_003, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_003_i01, FieldMap.eIdx.ce002),//Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_003_i02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_003_i03, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_004, FieldMap.eIdx.ce002),	// 分岐
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_004_i01, FieldMap.eIdx.ce002),// 触れる
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_004_i02, FieldMap.eIdx.ce002),// 無視する
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_004_i03, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_004_i04, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_004_i05, FieldMap.eIdx.ce002), //Y
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_005, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_006, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_007, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_008, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_009, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_010, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_011, FieldMap.eIdx.ce002),	// 分岐
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_011_i01, FieldMap.eIdx.ce002),//? ビンゴ未達成
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_011_i02, FieldMap.eIdx.ce002),//! ビンゴ達成
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_012, FieldMap.eIdx.ce002),	// 分岐
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_012_i01, FieldMap.eIdx.ce002),//見る（みどり）
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_013, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_014, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_015, FieldMap.eIdx.ce002),	// 分岐
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_015_i01, FieldMap.eIdx.ce002),//見た
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_015_i02, FieldMap.eIdx.ce002),//見ない
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_016, FieldMap.eIdx.ce002),	// 分岐
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_016_i01, FieldMap.eIdx.ce002),//見る（しろ）
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_017, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_017_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_017_i02, FieldMap.eIdx.ce002),//見ない
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_018, FieldMap.eIdx.ce002),	// 分岐
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_018_i01, FieldMap.eIdx.ce002),//見る（しろ）
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_019, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_019_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_019_i02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_020, FieldMap.eIdx.ce002),	// 分岐
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_020_i01, FieldMap.eIdx.ce002),//見る（あか）
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_021, FieldMap.eIdx.ce002),	// 分岐
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_021_i01, FieldMap.eIdx.ce002),//見た
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_021_i02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_022, FieldMap.eIdx.ce002),	// 分岐
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_022_i01, FieldMap.eIdx.ce002),//見る（黄色）
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_023, FieldMap.eIdx.ce002),	// 分岐
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_023_i01, FieldMap.eIdx.ce002),//見た
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_023_i02, FieldMap.eIdx.ce002),//見ない
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_024, FieldMap.eIdx.ce002),	// 分岐
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_024_i01, FieldMap.eIdx.ce002),//見る（黄色）
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_024_i02, FieldMap.eIdx.ce002),//見る（あか）
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_024_i03, FieldMap.eIdx.ce002),//見る（しろ）
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_025, FieldMap.eIdx.ce002),	// 分岐
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_025_i01, FieldMap.eIdx.ce002),//見た
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_026, FieldMap.eIdx.ce002),	// 分岐
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_026_i01, FieldMap.eIdx.ce002),//見た
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_027, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_028, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_029, FieldMap.eIdx.ce002),	// 分岐
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_029_i01, FieldMap.eIdx.ce002),//[] 与える
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_029_i02, FieldMap.eIdx.ce002),//[] 拒否
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_030, FieldMap.eIdx.ce002),	// 分岐
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_030_i01, FieldMap.eIdx.ce002),//渡す
		// ここから4分岐
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_050, FieldMap.eIdx.ce002),	// 分岐
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_050_i01, FieldMap.eIdx.ce002),//確認せずに戻る
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_051, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_052, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_053, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_054, FieldMap.eIdx.ce002),	// 分岐
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_054_i01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_054_i02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_055, FieldMap.eIdx.ce002),	// 分岐
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_056, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_060, FieldMap.eIdx.ce002),	// 分岐
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_060_i01, FieldMap.eIdx.ce002),//確認せずに戻る
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_061, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_062, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_063, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_064, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_065, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_066, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_067, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_068, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_069, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_070, FieldMap.eIdx.ce002),

		// 宝箱
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_box, FieldMap.eIdx.ce002),		// 美術館宝箱
		
		// 情報管理者
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_mail01, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_mail02, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_mail03, FieldMap.eIdx.ce002),

		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_finish, FieldMap.eIdx.ce002),//魔族絵規定クリア時
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_ankoku_close, FieldMap.eIdx.ce002),//暗黒塔封鎖シーン
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_ankoku_open, FieldMap.eIdx.ce002),	//暗黒塔開放シーン
	};
	
	//m_01s
	// イベント用
	public static readonly EventSel.EventData[] _m_01s = {
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_s01, FieldMap.eIdx.ce002), // 分岐[部屋移動]
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_s02, FieldMap.eIdx.ce002), // 分岐[部屋移動]
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_s03, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_s04, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_s05, FieldMap.eIdx.ce002), // 分岐[部屋移動]
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_s06, FieldMap.eIdx.ce002), // 分岐[部屋移動]
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_s07, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_s08, FieldMap.eIdx.ce002), // 分岐[部屋移動]
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_s09, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_s10, FieldMap.eIdx.ce002), // 分岐[部屋移動]
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_s11, FieldMap.eIdx.ce002), // 分岐[部屋移動]
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_s12, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_s13, FieldMap.eIdx.ce002), // 分岐[部屋移動]
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_s14, FieldMap.eIdx.ce002), // 分岐[部屋移動]
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_s15, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_s16, FieldMap.eIdx.ce002), // 分岐[部屋移動]
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_s17, FieldMap.eIdx.ce002), // 分岐[部屋移動]
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_s18, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_s19, FieldMap.eIdx.ce002), // 分岐[部屋移動]
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_s20, FieldMap.eIdx.ce002), // 分岐[部屋移動]
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_s21, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_s22, FieldMap.eIdx.ce002), // 分岐[部屋移動]
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_s23, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_s24, FieldMap.eIdx.ce002), // 分岐[部屋移動]
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_s25, FieldMap.eIdx.ce002), // 分岐[部屋移動]
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_s26, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_s27, FieldMap.eIdx.ce002), // 分岐[部屋移動]
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_s28, FieldMap.eIdx.ce002), // 分岐[部屋移動]
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_s29, FieldMap.eIdx.ce002),
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_s30, FieldMap.eIdx.ce002), // 分岐[部屋移動]
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_01_s31, FieldMap.eIdx.ce002), // 分岐[部屋移動]
	};
	
	//m_02
	// イベント用
	public static readonly EventSel.EventData[] _m_02s = {
		// [s_01]
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_02_s01, FieldMap.eIdx.ce002), // 部屋移動分岐
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_02_s01_i01, FieldMap.eIdx.ce002),
		// [s_02]
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_02_s02, FieldMap.eIdx.ce002), // 部屋移動分岐
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_02_s02_i01, FieldMap.eIdx.ce002),
		
		// [s_03]
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_02_s03, FieldMap.eIdx.ce002), // 部屋移動分岐
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_02_s03_i01, FieldMap.eIdx.ce002),
		
		// [s_04]
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_02_s04, FieldMap.eIdx.ce002), // 部屋移動分岐
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_02_s04_i01, FieldMap.eIdx.ce002),
		
		// [s_05]
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_02_s05, FieldMap.eIdx.ce002), // 部屋移動分岐
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_02_s05_i01, FieldMap.eIdx.ce002),
		
		// [s_06]
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_02_s06, FieldMap.eIdx.ce002), // 部屋移動分岐
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_02_s06_i01, FieldMap.eIdx.ce002),
		
		// [s_07]
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_02_s07, FieldMap.eIdx.ce002), // 部屋移動分岐
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_02_s07_i01, FieldMap.eIdx.ce002),
		
		// [s_08]
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_02_s08, FieldMap.eIdx.ce002), // 部屋移動分岐
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_02_s08_i01, FieldMap.eIdx.ce002),
		
		// [s_09]
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_02_s09, FieldMap.eIdx.ce002), // 部屋移動分岐
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_02_s09_i01, FieldMap.eIdx.ce002),
		
		// [s_10]
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_02_s10, FieldMap.eIdx.ce002), // 部屋移動分岐
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_02_s10_i01, FieldMap.eIdx.ce002),
		
		// [s_11]
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_02_s11, FieldMap.eIdx.ce002), // 部屋移動分岐
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_02_s11_i01, FieldMap.eIdx.ce002),
		
		// [s_12]
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_02_s12, FieldMap.eIdx.ce002), // 部屋移動分岐
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_02_s12_i01, FieldMap.eIdx.ce002),
		
		// [s_13]
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_02_s13, FieldMap.eIdx.ce002), // 部屋移動分岐
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_02_s13_i01, FieldMap.eIdx.ce002),
		
		// [s_14]
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_02_s14, FieldMap.eIdx.ce002), // 部屋移動分岐
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_02_s14_i01, FieldMap.eIdx.ce002),
		
		// [s_15]
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_02_s15, FieldMap.eIdx.ce002), // 部屋移動分岐
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_02_s15_i01, FieldMap.eIdx.ce002),
		
		// [s_16]
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_02_s16, FieldMap.eIdx.ce002), // 部屋移動分岐
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_02_s16_i01, FieldMap.eIdx.ce002),
		
		// [s_17]
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_02_s17, FieldMap.eIdx.ce002), // 部屋移動分岐
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_02_s17_i01, FieldMap.eIdx.ce002),
		
		// [s_18]
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_02_s18, FieldMap.eIdx.ce002), // 部屋移動分岐
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_02_s18_i01, FieldMap.eIdx.ce002),
		
		// [s_19]
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_02_s19, FieldMap.eIdx.ce002), // 部屋移動分岐
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_02_s19_i01, FieldMap.eIdx.ce002),
		
		// [s_20]
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_02_s20, FieldMap.eIdx.ce002), // 部屋移動分岐
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_02_s20_i01, FieldMap.eIdx.ce002),
		
		// [s_21]
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_02_s21, FieldMap.eIdx.ce002), // 部屋移動分岐
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_02_s21_i01, FieldMap.eIdx.ce002),
		
		// [s_22]
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_02_s22, FieldMap.eIdx.ce002), // 部屋移動分岐
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_02_s22_i01, FieldMap.eIdx.ce002),
		
		// [s_23]
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_02_s23, FieldMap.eIdx.ce002), // 部屋移動分岐
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_02_s23_i01, FieldMap.eIdx.ce002),
		
		// [s_24]
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_02_s24, FieldMap.eIdx.ce002), // 部屋移動分岐
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_02_s24_i01, FieldMap.eIdx.ce002),
		
		// [s_25]
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_02_s25, FieldMap.eIdx.ce002), // 部屋移動分岐
		
		// [s_26]
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_02_s26, FieldMap.eIdx.ce002), // 部屋移動分岐
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_02_s26_i01, FieldMap.eIdx.ce002),
		
		// [s_27]
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_02_s27, FieldMap.eIdx.ce002), // 部屋移動分岐
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_02_s27_i01, FieldMap.eIdx.ce002),
		
		// [s_28]
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_02_s28, FieldMap.eIdx.ce002), // 部屋移動分岐
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_02_s28_i01, FieldMap.eIdx.ce002),
		
		// [s_29]
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_02_s29, FieldMap.eIdx.ce002), // 部屋移動分岐
		new EventSel.EventData(EventList.FLD_EVENT.FLD_EVENT_m_02_s29_i01, FieldMap.eIdx.ce002),
	};
}
