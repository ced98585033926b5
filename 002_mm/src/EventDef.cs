using UnityEngine;

/// <summary>
/// TALKEVENT
/// </summary>
public class EventDef
{
	/// <summary>
	/// 吹き出し種類
	/// </summary>
	public enum FUKIDASI_KIND : int
	{
		/// <summary>
		/// CENTERING_CENTER_START and WIDE_N00 share the value 4, so either name selects the same
		/// bubble.
		/// </summary>
		DETAIL_N00 = 0,			//0x00
		DETAIL_N01 = 1,			//0x01
		MESSAGE_00 = 2,			//0x02
		MESSAGE_02 = 3,			//0x03
		CENTERING_CENTER_START = 4,//0x04
		WIDE_N00 = 4,			//0x04
		MESSAGE_01 = 5,			//0x05
		SCAN_RG = 6,			//0x06
		/// <summary>
		/// This member has no initializer, so it takes 7 from the member before it and is the same
		/// value as SPEAK_00L. Inserting a member above this line would shift it.
		/// </summary>
		SPEAK_START,			//0x07以降は会話表示
		SPEAK_00L = 7,			//0x07
		SPEAK_00R = 8,			//0x08
		SPEAK_01L = 9,			//0x09
		SPEAK_01R = 10,		//0x0A
		SPEAK_02L = 11,		//0x0B
		SPEAK_02R = 12,		//0x0C
		SPEAK_03L = 13,		//0x0D
		SPEAK_03R = 14,		//0x0E
		SPEAK_04L = 15,		//0x0F
		SPEAK_04R = 16,		//0x10
		SPEAK_05L = 17,		//0x11
		SPEAK_05R = 18,		//0x12
		SPEAK_06L = 19,		//0x13
		SPEAK_06R = 20,		//0x14
		SPEAK_ALLSCREEN = 21,	//0x15
		/// <summary>
		/// MANPU_START is an alias of MANPU_07 (22). Values from 22 up are the symbol marks, values
		/// from 7 to 21 are the speech bubbles.
		/// </summary>
		MANPU_START = 22,		//0x16 以降は漫符
		MANPU_07 = 22,			//0x16
		MANPU_08 = 23,			//0x17
		MANPU_09 = 24,			//0x18
		MANPU_10L = 25,		//0x19
		MANPU_10R = 26,		//0x1A
		MANPU_11L = 27,		//0x1B
		MANPU_11R = 28,		//0x1C
		MANPU_12L = 29,		//0x1D
		MANPU_12R = 30,		//0x1E

		/// <summary>
		/// MESSAGE_MAX is one past the last kind and equals FUKIDASI_GREEN (31). The green
		/// constants below are built as base kind plus 31, so they start right after this range.
		/// </summary>
		MESSAGE_MAX = 31,

		// Kinds from MIZUKI_START are a base kind plus POSITION_MAX (the green bubbles).
		POSITION_MAX = 31,
		MIZUKI_START = 31,
		// SPEAK_03R placed beside the speaker (FUKIDASI_KIND_TALK_MOYAMOYA_POSCHECK).
		SPEAK_03R_S = 93
	};

	/// <summary>
	/// Bubble target X markers, kept unscaled by EventWindow (same values as BUSTSHOT_POS.MES_END_DEFAULT_*)
	/// </summary>
	public enum EVENT_MOVE_POS : int
	{
		MB_SET_LEFT = -1024,
		MB_SET_RIGHT = -1023,
		BALLOON_X = -1022
	};

	/// <summary>
	/// 吹き出し種類
	/// </summary>
	public const int FUKIDASI_GREEN = 31;
		

	/// <summary>
	/// 吹き出し種類：トゲトゲ＝グリーン
	/// </summary>
	public const int FUKIDASI_KIND_TALK_TOGETOGE_GREEN = 12 + FUKIDASI_GREEN;

	/// <summary>
	/// 吹き出し種類：もやもや＝グリーン
	/// </summary>
	public const int FUKIDASI_KIND_TALK_MOYAMOYA_GREEN = 14 + FUKIDASI_GREEN;

	/// <summary>
	/// 吹き出し種類：上半身＝グリーン
	/// </summary>
	public const int FUKIDASI_KIND_TALK_BUSTSHOT_GREEN = 10 + FUKIDASI_GREEN;

	/// <summary>
	/// 吹き出し種類：NPC＝グリーン
	/// </summary>
	public const int FUKIDASI_KIND_TALK_NPC_GREEN = 8 + FUKIDASI_GREEN;

	/// <summary>
	/// 吹き出し種類：システム＝グリーン
	/// </summary>
	public const int FUKIDASI_KIND_TALK_SYSTEM_GREEN = 2 + FUKIDASI_GREEN;

	/// <summary>
	/// 吹き出し種類：時報＝グリーン
	/// </summary>
	public const int FUKIDASI_KIND_TALK_BROADCAST_GREEN = 5 + FUKIDASI_GREEN;

	/// <summary>
	/// 吹き出し種類：ゴニョゴニョ＝グリーン
	/// </summary>
	public const int FUKIDASI_KIND_TALK_GONYO_GREEN = 16 + FUKIDASI_GREEN;

	/// <summary>
	/// 吹き出し種類：真っ直ぐ＝グリーン
	/// </summary>
	public const int FUKIDASI_KIND_TALK_STRAIGHT_GREEN = 18 + FUKIDASI_GREEN;

	/// <summary>
	/// 吹き出し種類：ナレーション＝グリーン
	/// </summary>
	public const int FUKIDASI_KIND_TALK_NOHUMAN_GREEN = 20 + FUKIDASI_GREEN;
	
	/// <summary>
	/// 吹き出し種類：メール＝グリーン
	/// </summary>
	public const int FUKIDASI_KIND_TALK_MAIL_GREEN = 2 + FUKIDASI_GREEN + 1;

	/// <summary>
	/// 吹き出し種類
	/// </summary>
	public const int FUKIDASI_KIND_DETAIL = 0;
	/// <summary>
	/// Several of these kinds share a value: TALK_R and TALK_NPC are both 8, and TALK_SYSTEM and
	/// TALK_SYSTEM_BLACK are both 2. Code cannot tell the names apart by value.
	/// </summary>
	public const int FUKIDASI_KIND_WIDE = 4;
	public const int FUKIDASI_KIND_TALK_L = 7;
	public const int FUKIDASI_KIND_TALK_R = 8;
	public const int FUKIDASI_KIND_TALK_NPC = 8;
	public const int FUKIDASI_KIND_TALK_BUSTSHOT = 10;
	public const int FUKIDASI_KIND_TALK_TOGETOGE = 12;
	public const int FUKIDASI_KIND_TALK_MOYAMOYA = 14;
	public const int FUKIDASI_KIND_TALK_SYSTEM = 2;
	public const int FUKIDASI_KIND_TALK_SYSTEM_BLACK = 2;
	public const int FUKIDASI_KIND_TALK_BROADCAST = 5;
	/// <summary>
	/// The green mail kind is written as 2 + 31 + 1 = 34, which is this value (3) plus
	/// FUKIDASI_GREEN, like every other green kind.
	/// </summary>
	public const int FUKIDASI_KIND_TALK_MAIL = 3;
	public const int FUKIDASI_KIND_TALK_GONYO = 16;
	public const int FUKIDASI_KIND_TALK_STRAIGHT = 18;
	public const int FUKIDASI_KIND_TALK_NOHUMAN = 20;

	/// <summary>
	/// 吹き出し種類：もやもや位置チェック
	/// </summary>
	public const int FUKIDASI_KIND_TALK_MOYAMOYA_POSCHECK = 93;

	/// <summary>
	/// 漫符
	/// </summary>
	public const int FUKIDASI_KIND_MANPU_START = 0;
	public const int FUKIDASI_KIND_MANPU_GIZA_BIKURI = 22;
	public const int FUKIDASI_KIND_MANPU_GIZA_BIKURI2 = 23;
	public const int FUKIDASI_KIND_MANPU_GIZA_BIKURIHATENA = 24;
	public const int FUKIDASI_KIND_MANPU_BIKURI = 26;
	public const int FUKIDASI_KIND_MANPU_HATENA = 28;
	public const int FUKIDASI_KIND_MANPU_GURUGURU = 30;

	/// <summary>
	/// キャラクター配置位置
	/// </summary>
	public enum BUSTSHOT_POS
	{
		/// <summary>
		/// These values are negative, far below any real position, so code can tell a named slot
		/// from a raw coordinate.
		/// </summary>
		MES_END_DEFAULT_LX = -1024,	// メッセージ終了後の退場キャラの状態(左)
		MES_END_DEFAULT_RX = -1023,	// メッセージ終了後の退場キャラの状態(右)
		MES_END_DEFAULT_X = -1022,	// メッセージ終了後の退場キャラの状態

		/// <summary>
		/// X_START is an alias of X_0. There are eleven X slots, X_0 to X_10, from -1021 to -1011.
		/// </summary>
		X_START = -1021,          
		X_0 = -1021,          
		X_1 = -1020,          
		X_2 = -1019,          
		X_3 = -1018,          
		X_4 = -1017,          
		X_5 = -1016,          
		X_6 = -1015,          
		X_7 = -1014,          
		X_8 = -1013,          
		X_9 = -1012,          
		X_10 = -1011,         
		/// <summary>
		/// X_MAX is one past the last X slot and is the same value as Y_START and Y_0 (-1010). An X
		/// range check must stop before X_MAX.
		/// </summary>
		X_MAX = -1010,        
							  
		/// <summary>
		/// Y_START is an alias of Y_0. Y_MAX (-1007) is one past Y_2.
		/// </summary>
		Y_START = -1010,
		Y_0 = -1010,           
		Y_1 = -1009,           
		Y_2 = -1008,           
		Y_MAX = -1007
	};

	/// <summary>
	/// たてえのレイヤー
	/// </summary>
	public enum SORT : int
	{
		/// <summary>
		/// These numbers give the drawing order of the event layers. Gaps between values leave room
		/// to add layers without renumbering.
		/// </summary>
		FRONT_BG = 5,
		SKIP_BUTTON = 6,
		ONEPICTURE_FRONT = 7,
		IMPRINTING_TITLE = 8,
		TALKEVENT_CURSOR = 9,
		TALKEVENT_STRINGPLATE = 10,
		TALKEVENT_PLATE = 11,
		TALKEVENT_EFFECT = 12,
		FLD_CURENT_MES = 13,
		ONEPICTURE_SLIDE = 14,
		FLD_BUSTSHOT_UP = 15,
		EVENT_FADE = 16,
		FLD_BUSTSHOT_TMP_UP = 17,
		FLD_BUSTSHOT_NORMAL = 24,
		FLD_BUSTSHOT_DOWN = 26,
		FLD_MES = 30,
		TALKEVENT_MES_UP = 31,
		ONEPICTURE_BACK = 32,
		BG = 34,
		TOUCH_EVENT_MIN = 35,
		BALLOON = FLD_CURENT_MES,
		NORMAL = FLD_BUSTSHOT_NORMAL
	}

	/// <summary>
	/// バストショットの種類
	/// </summary>
	public enum BUSTSHOT
	{
		/// <summary>
		/// RAND (-1) sits below every real portrait, so it never collides with an index.
		/// </summary>
		RAND = -1,

		/// <summary>
		/// PLAYER
		/// </summary>
		g_001a = 0,
		g_001b,
		g_001c,
		g_002,
		g_003,
		g_004,
		g_005,
		g_006,
		g_007,
		g_008,
		g_009,
		g_010,
		g_013,
		g_014,
		g_015,
		g_016,
		g_017,
		/// <summary>
		/// Each *_MAX is one past its group and is also the first value of the next group. For
		/// example HERO_MAX is 17 and equals e_001a. Adding or removing a member shifts every later
		/// value.
		/// </summary>
		HERO_MAX,

		/// <summary>
		/// パートナー
		/// </summary>
		e_001a = HERO_MAX,
		e_001b,
		e_001c,
		e_002a,
		e_002b,
		e_003,
		e_004,
		e_005,
		e_006,
		e_007,
		e_008a,
		e_008b,
		e_009,
		e_010,
		e_013,
		e_014,
		e_015,
		e_016,
		PARTNER_MAX,

		/// <summary>
		/// r
		/// </summary>
		r_001a = PARTNER_MAX,
		r_001b,
		r_001c,
		r_002,
		r_003,
		r_004,
		r_005,
		r_006,
		r_007,
		r_008,
		r_010,
		r_013,
		r_014,
		r_016,
		r_MAX,

		/// <summary>
		/// b
		/// </summary>
		b_001a = r_MAX,
		b_001b,
		b_001c,
		b_001d,
		b_002,
		b_003a,
		b_003b,
		b_004,
		b_005,
		b_006,
		b_007,
		b_008,
		b_009,
		b_010,
		b_013,
		b_014,
		b_MAX,

		/// <summary>
		/// m01
		/// </summary>
		m01_001 = b_MAX,
		m01_002,
		m01_003,
		m01_005,
		m01_007,
		m01_008,
		m01_010,
		m01_013,
		m01_014,
		m01_015,
		m01_016,
		m01_017,
		/// <summary>
		/// DEATH_GUN is counted inside the m01 group, so it moves m01_MAX and every later group.
		/// </summary>
		DEATH_GUN,
		m01_MAX,

		/// <summary>
		/// ra
		/// </summary>
		ra_001 = m01_MAX,
		ra_002,
		ra_004,
		ra_005,
		ra_006,
		ra_MAX,

		/// <summary>
		/// h01
		/// </summary>
		h01_001 = ra_MAX,
		h01_002a,
		h01_002b,
		h01_003,
		h01_005,
		h01_007,
		h01_015,
		h01_017,
		h01_MAX,

		/// <summary>
		/// h02
		/// </summary>
		h02_001 = h01_MAX,
		h02_002a,
		h02_002b,
		h02_003,
		h02_005,
		h02_007,
		h02_008,
		h02_017,
		h02_MAX,

		/// <summary>
		/// h03
		/// </summary>
		h03_001a = h02_MAX,
		h03_002a,
		h03_003a,
		h03_004,
		h03_005,
		h03_007,
		h03_008a,
		h03_013,
		h03_017,
		h03_MAX,

		/// <summary>
		/// h04
		/// </summary>
		h04_001 = h03_MAX,
		h04_002a,
		h04_002b,
		h04_003,
		h04_017,
		h04_MAX,

		/// <summary>
		/// s
		/// </summary>
		s_001 = h04_MAX,
		s_002,
		s_002b,
		s_004,
		s_005,
		s_014,
		s_016,
		s_MAX,

		/// <summary>
		/// m02
		/// </summary>
		m02_001 = s_MAX,
		m02_002,
		m02_003,
		m02_005,
		m02_007,
		m02_008,
		m02_014,
		m02_015,
		m02_016,
		m02_017,
		m02_MAX,

		/// <summary>
		/// h03a
		/// </summary>
		h03a_001a = m02_MAX,
		h03a_001b,
		h03a_002a,
		h03a_002b,
		h03a_015a,
		h03a_015b,
		h03a_MAX,

		/// <summary>
		/// nr
		/// </summary>
		nr_001c = h03a_MAX,
		nr_001d,
		nr_003a,
		nr_003b,
		nr_005,
		nr_007,
		nr_007b,
		nr_008,
		nr_009,
		nr_014,
		nr_MAX,

		/// <summary>
		/// npc_001_
		/// </summary>
		npc_001_01 = nr_MAX,
		npc_001_02,
		npc_001_03,
		npc_001_04,
		npc_001_05,
		npc_001_06,
		npc_001_07,
		npc_001_08,
		npc_001_MAX,

		/// <summary>
		/// npc_002_
		/// </summary>
		npc_002_01 = npc_001_MAX,
		npc_002_02,
		npc_002_03,
		npc_002_04,
		npc_002_05,
		npc_002_06,
		npc_002_07,
		npc_002_08,
		npc_002_MAX,

		/// <summary>
		/// npc_003_
		/// </summary>
		npc_003_01 = npc_002_MAX,
		npc_003_02,
		npc_003_03,
		npc_003_04,
		npc_003_05,
		npc_003_06,
		npc_003_07,
		npc_003_MAX,

		/// <summary>
		/// npc_004_
		/// </summary>
		npc_004_01 = npc_003_MAX,
		npc_004_02,
		npc_004_03,
		npc_004_04,
		npc_004_05,
		npc_004_06,
		npc_004_07,
		npc_004_MAX,

		/// <summary>
		/// npc_005_
		/// </summary>
		npc_005_01 = npc_004_MAX,
		npc_005_02,
		npc_005_03,
		npc_005_04,
		npc_005_05,
		npc_005_06,
		npc_005_07,
		npc_005_MAX,

		/// <summary>
		/// npc_006_
		/// </summary>
		npc_006_01 = npc_005_MAX,
		npc_006_02,
		npc_006_03,
		npc_006_04,
		npc_006_05,
		npc_006_06,
		npc_006_07,
		npc_006_MAX,

		/// <summary>
		/// npc_007_
		/// </summary>
		npc_007_01 = npc_006_MAX,
		npc_007_02,
		npc_007_03,
		npc_007_04,
		npc_007_05,
		npc_007_06,
		npc_007_MAX,

		/// <summary>
		/// npc_008_
		/// </summary>
		npc_008_01 = npc_007_MAX,
		npc_008_02,
		npc_008_03,
		npc_008_04,
		npc_008_05,
		npc_008_06,
		npc_008_MAX,

		/// <summary>
		/// npc_009_
		/// </summary>
		npc_009_01 = npc_008_MAX,
		npc_009_02,
		npc_009_03,
		npc_009_04,
		npc_009_05,
		npc_009_06,
		npc_009_MAX,

		/// <summary>
		/// npc_010_
		/// </summary>
		npc_010_01 = npc_009_MAX,
		npc_010_02,
		npc_010_03,
		npc_010_04,
		npc_010_05,
		npc_010_06,
		npc_010_07,
		npc_010_MAX,

		/// <summary>
		/// npc_011_
		/// </summary>
		npc_011_01 = npc_010_MAX,
		npc_011_02,
		npc_011_03,
		npc_011_04,
		npc_011_05,
		npc_011_06,
		npc_011_07,
		npc_011_MAX,

		/// <summary>
		/// npc_012_
		/// </summary>
		npc_012_01 = npc_011_MAX,
		npc_012_MAX,

		/// <summary>
		/// npc_013_
		/// </summary>
		npc_013_01 = npc_012_MAX,
		npc_013_MAX,

		/// <summary>
		/// npc_014_
		/// </summary>
		npc_014_01 = npc_013_MAX,
		npc_014_02,
		npc_014_03,
		npc_014_04,
		npc_014_05,
		npc_014_06,
		npc_014_MAX,

		/// <summary>
		/// npc_015_
		/// </summary>
		npc_015_01 = npc_014_MAX,
		npc_015_02,
		npc_015_03,
		npc_015_04,
		npc_015_MAX,

		/// <summary>
		/// mini_001_
		/// </summary>
		mini_001_01 = npc_015_MAX,
		mini_001_02,
		mini_001_03,
		mini_001_04,
		mini_001_05,
		mini_001_06,
		mini_001_07,
		mini_001_MAX,

		/// <summary>
		/// mini_002_
		/// </summary>
		mini_002_01 = mini_001_MAX,
		mini_002_02,
		mini_002_03,
		mini_002_04,
		mini_002_05,
		mini_002_06,
		mini_002_07,
		mini_002_MAX,

		/// <summary>
		/// mini_003_
		/// </summary>
		mini_003_01 = mini_002_MAX,
		mini_003_02,
		mini_003_03,
		mini_003_MAX,

		/// <summary>
		/// mini_004_
		/// </summary>
		mini_004_01 = mini_003_MAX,
		mini_004_02,
		mini_004_03,
		mini_004_MAX,

		/// <summary>
		/// mini_005_
		/// </summary>
		mini_005_01 = mini_004_MAX,
		mini_005_02,
		mini_005_03,
		mini_005_MAX,

		/// <summary>
		/// mini_006_
		/// </summary>
		mini_006_01 = mini_005_MAX,
		mini_006_02,
		mini_006_03,
		mini_006_MAX,

		/// <summary>
		/// gpc_010_
		/// </summary>
		gpc_010_01 = mini_006_MAX,
		gpc_010_02,
		gpc_010_03,
		gpc_010_04,
		gpc_010_05,
		gpc_010_MAX,

		/// <summary>
		/// shop_001_
		/// </summary>
		shop_001_01 = gpc_010_MAX + 1,
		shop_001_02,

		/// <summary>
		/// shop_002_
		/// </summary>
		shop_002_01,
		shop_002_02,

		/// <summary>
		/// shop_005_
		/// </summary>
		shop_005_01,
		shop_005_02,

		/// <summary>
		/// shop_007_
		/// </summary>
		shop_007_01,
		shop_007_02,

		/// <summary>
		/// shop_008_
		/// </summary>
		shop_008_01,
		shop_008_02,

		/// <summary>
		/// shop_009_
		/// </summary>
		shop_009_01,
		shop_009_02,

		/// <summary>
		/// shop_010_
		/// </summary>
		shop_010_01,
		shop_010_02,

		/// <summary>
		/// shop_023_
		/// </summary>
		shop_023_01,
		shop_023_02,

		/// <summary>
		/// shop_030_
		/// </summary>
		shop_030_01,
		shop_030_02,

		/// <summary>
		/// shop_031_
		/// </summary>
		shop_031_01,
		shop_031_02,

		/// <summary>
		/// Unlike the group *_MAX values, NPC_MAX is the last real entry (shop_031_02), not one
		/// past it. RAND_MAX and JUSTBEFORE share this same value.
		/// </summary>
		NPC_MAX = shop_031_02,

		RAND_MAX = NPC_MAX,
		JUSTBEFORE = RAND_MAX
	}

	/// <summary>
	/// These are static fields, not constants, so they can be reassigned at run time. Some
	/// expressions share a portrait: ANGER and SURPRISE are both g_005.
	/// </summary>
	public static BUSTSHOT BUSTSHOT_HERO_NORMAL		= BUSTSHOT.g_002;
	public static BUSTSHOT BUSTSHOT_HERO_ANGER		= BUSTSHOT.g_005;
	public static BUSTSHOT BUSTSHOT_HERO_LAUGH		= BUSTSHOT.g_004;
	public static BUSTSHOT BUSTSHOT_HERO_SURPRISE	= BUSTSHOT.g_005;
	/// <summary>
	/// HERO_MAX has the same value as e_001a, so this is the first partner portrait.
	/// </summary>
	public static BUSTSHOT BUSTSHOT_PARTNER_NORMAL	= BUSTSHOT.HERO_MAX;
	public static BUSTSHOT BUSTSHOT_PARTNER_ANGER	= BUSTSHOT.e_008a;
	public static BUSTSHOT BUSTSHOT_PARTNER_LAUGH	= BUSTSHOT.e_004;
	public static BUSTSHOT BUSTSHOT_PARTNER_SURPRISE= BUSTSHOT.e_010;
	public static BUSTSHOT BUSTSHOT_PARTNER_TROUBLE	= BUSTSHOT.e_006;
	public static BUSTSHOT BUSTSHOT_PARTNER_NORMAL2	= BUSTSHOT.e_002a;
	public static BUSTSHOT BUSTSHOT_PARTNER_ANGER2	= BUSTSHOT.e_008b;

	/// <summary>
	/// These copy the value once, when the class is initialised. Reassigning BUSTSHOT_HERO_NORMAL
	/// later does not change BUSTSHOT_HERO_A.
	/// </summary>
	public static BUSTSHOT BUSTSHOT_HERO_A		    = BUSTSHOT_HERO_NORMAL;
	public static BUSTSHOT BUSTSHOT_HERO_B		    = BUSTSHOT_HERO_LAUGH;
	public static BUSTSHOT BUSTSHOT_PARTNER_A	    = BUSTSHOT_PARTNER_NORMAL;
	public static BUSTSHOT BUSTSHOT_PARTNER_B	    = BUSTSHOT_PARTNER_LAUGH;

	///////////////////////
	//死亡時表示用
	public static BUSTSHOT BUSTSHOT_DEATH			= BUSTSHOT.b_MAX;
	/// <summary>
	/// b_MAX has the same value as m01_001, the first member of the m01 group.
	/// </summary>
	public static BUSTSHOT BUSTSHOT_DEATH_NORMAL	= BUSTSHOT.b_MAX;
	public static BUSTSHOT BUSTSHOT_DEATH_GUNSETUP	= BUSTSHOT.m01_013;
	public static BUSTSHOT BUSTSHOT_DEATH_FAKE		= BUSTSHOT.m01_016;
	///////////////////////

	public enum WINDOW_STOP : int
	{
		NONE = 0,
		UPDOWN = 1,
		SHAKE = 2,
		UPDOWN_LARGE = 3,
		UPDOWN_SMALL = 4,
		UPDOWN_WIDE = 5,
		UPDOWN_WIDEFAST = 6
	}

	public const int FLD_WHICH_INIT_TIME	= 20;
	public const int FLD_WHICH_INIT_TIME_2	= 32;

	public const int BUSTSHOT_MOVE_SPEED	= 20;

	/// <summary>
	/// A speed of 0 is the immediate case. Larger values are slower: FAST is 10, NORMAL is 20, SLOW
	/// is 60.
	/// </summary>
	public const int EVENT_SPEED_MOMENT		= 0;
	public const int EVENT_SPEED_NORMAL		= 20;
	public const int EVENT_SPEED_FAST		= 10;
	public const int EVENT_SPEED_SLOW		= 60;

	public const int FKUKIDASI_SPEED		= 8;
	public const int PC_MES_X				= 192;
	public const int NPC_MES_X				= 64;
	public const int MES_Y					= 112;
	public const int ENGA_MES_Y				= 208;
	public const int SYSTEM_MES_X			= 128;
	public const int SYSTEM_MES_Y			= 96;

	public enum EVENT_FADE : int
	{
		WHITEOUT,
		BLACKOUT,
		WHITEIN,
		BLACKIN
	}
	
	public enum TALK_CMD : int
	{
		/// <summary>
		/// These codes are implicit and sequential. The hex comments only stay correct while no
		/// command is inserted or reordered above them.
		/// </summary>
		BgInit = 0x00,								//	0x00
		BgInit_FADE_WHITE,							//	0x01
		BgInit_FADE_BLACK,							//	0x02
		BgInit_FADE_WHITE_SetTime,					//	0x03
		BgInit_FADE_BLACK_SetTime,					//	0x04

		BgEnd_FADE_WHITE,							//	0x05
		BgEnd_FADE_BLACK,							//	0x06
		BgEnd_FADE_WHITE_SetTime,					//	0x07
		BgEnd_FADE_BLACK_SetTime,					//	0x08

		FADE_WHITE_SetTime,							//	0x09
		FADE_BLACK_SetTime,							//	0x0A

		BustShotIn,									//	0x0B
		BustShotInL,								//	0x0C
		BustShotInSetSpeed,							//	0x0D
		BustShotInSetSpeedL,						//	0x0E

		BustShotIn_AllSet,							//	0x0F

		KeyWait,									//	0x10
		MesMove,									//	0x11
		SetFlag,									//	0x12

		MesUp,										//	0x13
		MesUpAll,									//	0x14

		EngAMesUp,									//	0x15
		EngAMesUpAll,								//	0x16

		MesAll_UpOut,								//	0x17
		EngAMesAll_UpOut,							//	0x18

		MesDel,										//	0x19
		TextDispNPC,								//	0x1A
		TextDispNPCSpeed,							//	0x1B
		TextDispSYSTEM,								//	0x1C
		TextDispTOGETOGE,							//	0x1D
		TextDispTOGETOGESpeed,						//	0x1E
		TextDispMOYAMOYA,							//	0x1F
		TextDisp,									//	0x20
		TextDispSpeed,								//	0x21
		TextDispAllSet,								//	0x22
		EngATextDispAllSet,							//	0x23

		TextDispSetKind,							//	0x24

		WINDDOW_UPWAIT,								//	0x25
		PAGE_WAIT,									//	0x26

		NpcChange,									//	0x27

		BustShotOut,								//	0x28
		BustShotOutJustBefore,						//	0x29
		BustShotOutOpposite,						//	0x2A
		BustShotOutNoWait,							//	0x2B
		BustShotDispOpposite,						//	0x2C

		ToBattle,									//	0x2D
		ToEnding,									//	0x2E

		SetMessLeft,								//	0x2F

		SetKeyWord,									//	0x30

		Bright16,									//	0x31
		Bright0,									//	0x32

		FADE_INIT_SET_TIME,							//	0x33
		FADE_INIT,									//	0x34
		FADE_WAIT,									//	0x35

		HEARTIN,									//	0x36
		HEARTOUT,									//	0x37

		HEARTOUT_WAIT,								//	0x38

		ScreenShake,								//	0x39

		ReqSE,										//	0x3A
		StopSE,										//	0x3B

		ReqStream,									//	0x3C

		BadgeAnmSet,								//	0x3D

		KeywordScanLight,							//	0x3E

		ReqBGM,										//	0x3F
		StopBGM,									//	0x40

		WAIT_INIT,									//	0x41
		WAIT,										//	0x42
		Obj_GoOut,									//	0x43

		GetKeyWord_Init,							//	0x44
		GetKeyWord_End,								//	0x45
		GetItem_Init,                               //　0x46
		GetItem_End,                                //　0x47

		BustShotMoveWait,							//	0x48
		BustShotFlip,								//	0x49
		BustShotMove,								//	0x4A
		BustShotSetCenter,							//	0x4B
		BustShotSetSort,							//	0x4C
		BustShotSetDstXY,							//	0x4D
		BustShotChange,								//	0x4E
		BustShotChangePriSet,						//	0x4F
		BustShotChangeXFade,						//	0x50
		BustShotVib,								//	0x51

		OnePicturSet,								//	0x52
		OnePicturFree,								//	0x53

		EventBGChange,								//	0x54
		
		ThrongNpc_Init,								//	0x55

		END,										//	0x56
		End_MoveToScreen,							//	0x57

		BGMOff,										//	0x58
		BGMContinue,								//	0x59

	};

	public enum EVENT_TARGET_SCREEN
	{
		UP,
		DOWN,
		UPDOWN
	};
}
