/*
 * Spawns, updates and removes the field's passer-by NPCs, and picks the scan message each one
 * shows. Awake registers the static instance and a Setup, Ready and Main state machine. Setup runs
 * S_NpcInit once, which places chapter-table humans and then PDLC, hashtag, fixed, scattered and
 * line-walking NPCs, all appended through S_PutHuman2 into mHumanList at index mPolyMax. Later
 * placers subtract mPolyMax from their budgets, so that order matters. Message pickers step
 * through ID ranges from the static tables two at a time, with wrap counters kept in
 * Global.GetFieldParam(), and Main updates every human each frame.
 */
using UnityEngine;
using System;

public class FieldHumanGrpMgr : MonoBehaviour
{
		// 定数
		// 各方向の定数
	public enum HUMANGRP_DIR {
		STAND = 0,		// いる
		WALK_LD,		// 左下
		WALK_LU,		// 左上
		WALK_D,			// 下
		WALK_U,			// 上
		DIRECTION = 5,	// 特定の方向を向く
	};
	
	/// <summary>
	/// Styled groups come in blocks of six, A to C then 1_A to 1_C. So SPORTSMAN_A is 0,
	/// SPORTSWOMAN_A 6, HIGHSCHOOLGIRL_A 12, GALO_A 18 and INTERESTNONE_WOMAN_1_C 161, which makes
	/// NPC_00 162 (NPC_GRP_ZATTOU_MAX) and PDLC 206 (NPC_GRP_PDLC). Inserting or removing an entry
	/// shifts every later value and breaks those constants, the _brand2grp windows and the parity
	/// rule in S_isMan.
	/// </summary>
	public enum NPC_GRP {
        /// <summary>
        /// TOP is -1, the same value as NPC_GRP_NO_DISP, and S_FixNpc replaces a -1 group with a
        /// brand-based one.
        /// </summary>
        TOP = -1,
        
        SPORTSMAN_A = 0,
        SPORTSMAN_B,
        SPORTSMAN_C,
        
        SPORTSMAN_1_A,
        SPORTSMAN_1_B,
        SPORTSMAN_1_C,
		
        SPORTSWOMAN_A,
        SPORTSWOMAN_B,
        SPORTSWOMAN_C,
        
        SPORTSWOMAN_1_A,
        SPORTSWOMAN_1_B,
        SPORTSWOMAN_1_C,
        
        HIGHSCHOOLGIRL_A,
        HIGHSCHOOLGIRL_B,
        HIGHSCHOOLGIRL_C,
        
        HIGHSCHOOLGIRL_1_A,
        HIGHSCHOOLGIRL_1_B,
        HIGHSCHOOLGIRL_1_C,
        
        GALO_A,
        GALO_B,
        GALO_C,
        
        GALO_1_A,
        GALO_1_B,
        GALO_1_C,
        
        GALONNA_A,
        GALONNA_B,
        GALONNA_C,
        
        GALONNA_1_A,
        GALONNA_1_B,
        GALONNA_1_C,
        
        B_KIREI_MAN_A,
        B_KIREI_MAN_B,
        B_KIREI_MAN_C,
        
        B_KIREI_MAN_1_A,
        B_KIREI_MAN_1_B,
        B_KIREI_MAN_1_C,
        
        B_KIREI_WOMAN_A,
        B_KIREI_WOMAN_B,
        B_KIREI_WOMAN_C,
        
        B_KIREI_WOMAN_1_A,
        B_KIREI_WOMAN_1_B,
        B_KIREI_WOMAN_1_C,
        
        CASUAL_MAN_A,
        CASUAL_MAN_B,
        CASUAL_MAN_C,
        
        CASUAL_MAN_1_A,
        CASUAL_MAN_1_B,
        CASUAL_MAN_1_C,
        
        CASUAL_WOMAN_A,
        CASUAL_WOMAN_B,
        CASUAL_WOMAN_C,
        
        CASUAL_WOMAN_1_A,
        CASUAL_WOMAN_1_B,
        CASUAL_WOMAN_1_C,
        
        CONSERVATIVE_MAN_A,
        CONSERVATIVE_MAN_B,
        CONSERVATIVE_MAN_C,
        
        CONSERVATIVE_MAN_1_A,
        CONSERVATIVE_MAN_1_B,
        CONSERVATIVE_MAN_1_C,
        
        CONSERVATIVE_WOMAN_A,
        CONSERVATIVE_WOMAN_B,
        CONSERVATIVE_WOMAN_C,
        
        CONSERVATIVE_WOMAN_1_A,
        CONSERVATIVE_WOMAN_1_B,
        CONSERVATIVE_WOMAN_1_C,
        
        KIREI_MAN_A,
        KIREI_MAN_B,
        KIREI_MAN_C,
        
        KIREI_MAN_1_A,
        KIREI_MAN_1_B,
        KIREI_MAN_1_C,
        
        KIREI_WOMAN_A,
        KIREI_WOMAN_B,
        KIREI_WOMAN_C,
        
        KIREI_WOMAN_1_A,
        KIREI_WOMAN_1_B,
        KIREI_WOMAN_1_C,
        
        PUNKMAN_A,
        PUNKMAN_B,
        PUNKMAN_C,
        
        PUNKMAN_1_A,
        PUNKMAN_1_B,
        PUNKMAN_1_C,
        
        PUNKWOMAN_A,
        PUNKWOMAN_B,
        PUNKWOMAN_C,
        
        PUNKWOMAN_1_A,
        PUNKWOMAN_1_B,
        PUNKWOMAN_1_C,
        
        ECCENTRIC_MAN_A,
        ECCENTRIC_MAN_B,
        ECCENTRIC_MAN_C,
        
        ECCENTRIC_MAN_1_A,
        ECCENTRIC_MAN_1_B,
        ECCENTRIC_MAN_1_C,
        
        ECCENTRIC_WOMAN_A,
        ECCENTRIC_WOMAN_B,
        ECCENTRIC_WOMAN_C,
        
        ECCENTRIC_WOMAN_1_A,
        ECCENTRIC_WOMAN_1_B,
        ECCENTRIC_WOMAN_1_C,
		
        ETHNIC_MAN_A,
        ETHNIC_MAN_B,
        ETHNIC_MAN_C,
        
        ETHNIC_MAN_1_A,
        ETHNIC_MAN_1_B,
        ETHNIC_MAN_1_C,
		
        ETHNIC_WOMAN_A,
        ETHNIC_WOMAN_B,
        ETHNIC_WOMAN_C,
        
        ETHNIC_WOMAN_1_A,
        ETHNIC_WOMAN_1_B,
        ETHNIC_WOMAN_1_C,
		
        ROCK_MAN_A,
        ROCK_MAN_B,
        ROCK_MAN_C,
        
        ROCK_MAN_1_A,
        ROCK_MAN_1_B,
        ROCK_MAN_1_C,
		
        ROCK_WOMAN_A,
        ROCK_WOMAN_B,
        ROCK_WOMAN_C,
        
        ROCK_WOMAN_1_A,
        ROCK_WOMAN_1_B,
        ROCK_WOMAN_1_C,
		
        HIGHFASHION_MAN_A,
        HIGHFASHION_MAN_B,
        HIGHFASHION_MAN_C,
        
        HIGHFASHION_MAN_1_A,
        HIGHFASHION_MAN_1_B,
        HIGHFASHION_MAN_1_C,
		
        HIGHFASHION_WOMAN_A,
        HIGHFASHION_WOMAN_B,
        HIGHFASHION_WOMAN_C,
        
        HIGHFASHION_WOMAN_1_A,
        HIGHFASHION_WOMAN_1_B,
        HIGHFASHION_WOMAN_1_C,
		
        GOTHLOLI_MAN_A,
        GOTHLOLI_MAN_B,
        GOTHLOLI_MAN_C,
        
        GOTHLOLI_MAN_1_A,
        GOTHLOLI_MAN_1_B,
        GOTHLOLI_MAN_1_C,
		
        GOTHLOLI_WOMAN_A,
        GOTHLOLI_WOMAN_B,
        GOTHLOLI_WOMAN_C,
        
        GOTHLOLI_WOMAN_1_A,
        GOTHLOLI_WOMAN_1_B,
        GOTHLOLI_WOMAN_1_C,
		
        INTERESTNONE_MAN_A,
        INTERESTNONE_MAN_B,
        INTERESTNONE_MAN_C,
        
        INTERESTNONE_MAN_1_A,
        INTERESTNONE_MAN_1_B,
        INTERESTNONE_MAN_1_C,
       
        INTERESTNONE_WOMAN_A,
        INTERESTNONE_WOMAN_B,
        INTERESTNONE_WOMAN_C,
        
        INTERESTNONE_WOMAN_1_A,
        INTERESTNONE_WOMAN_1_B,
        INTERESTNONE_WOMAN_1_C,
		
        NPC_00,
        NPC_01,
        NPC_02,
        NPC_03,
        NPC_04,
        NPC_05,
        NPC_06,
        NPC_07,
        NPC_08,
        NPC_09,
        NPC_10,
        NPC_11,
        NPC_12,
        NPC_13,
        NPC_14,
        NPC_15,
        NPC_16,
		
        GPC_01,
        GPC_02,
        GPC_03,
        GPC_04,
        GPC_05,
        GPC_06,
        GPC_07,
        GPC_08,
        GPC_09,
        GPC_10,
        GPC_11,
        GPC_12,
        GPC_13,
        GPC_14,
		
        EVC_00,
        EVC_01,
        EVC_02,
        EVC_03,
        EVC_04,
        EVC_05,
        EVC_06,
        EVC_07,
        EVC_08,
        EVC_11,
        EVC_12,
        EVC_13,
		
        GARAKUTA,
        PDLC,

        NPC_test_m,
        NPC_test_f,

        MAX,
	}
	
	/// <summary>
	/// Percentages of the map's NpcNum that S_radiationNpc and S_lineNpc get; S_NpcInit looks one
	/// up by FldMap.
	/// </summary>
	public class MapNPC{
		public int radiationRate;
		public int lineRate;
		public MapNPC(int inRadiationRate, int inLineRate){
			radiationRate = inRadiationRate;
			lineRate = inLineRate;
		}
	}
	
	/// <summary>
	/// Inclusive first and last message IDs for men and for women. The pickers step through a range
	/// by 2 because a pick n is the wide scan text and n + 1 the detail text, so the end value is
	/// the first ID of the last pair.
	/// </summary>
	public class FLD_FREEMES{
		public int manStart;
		public int manEnd;
		public int womanStart;
		public int womanEnd;
		public FLD_FREEMES(SCAN_.SCAN_L inManStart, SCAN_.SCAN_L inManEnd, SCAN_.SCAN_L inWomanStart, SCAN_.SCAN_L inWomanEnd)
		{
			manStart = (int)inManStart;
			manEnd = (int)inManEnd;
			womanStart = (int)inWomanStart;
			womanEnd = (int)inWomanEnd;
		}
	};

	/// <summary>
	/// One placed NPC for S_FixNpc: position, group, move type, and idx, the HATI table index used
	/// only when grp is not TOP.
	/// </summary>
	public class HUMAN_FIX_DATA{
		public int x;
		public int y;
		public NPC_GRP grp;
		public FieldHuman.MOVE_TYPE moveType;
		public int idx;
		public HUMAN_FIX_DATA( int inX, int inY, NPC_GRP inGrp, FieldHuman.MOVE_TYPE inMoveType, int inIdx)
		{
			x = inX;
			y = inY;
			grp = inGrp;
			moveType = inMoveType;
			idx = inIdx;
		}
	};
	
	public const int HUMAN_ANM_MAX				= 27;
	/// <summary>
	/// Sizes mHumanList and caps the spawn count. It is also the 100 in several odds:
	/// Random.Range(0, 1000) &lt; POLY_MAX is a 10% chance and Random.Range(0, POLY_MAX) &lt; r is
	/// r percent, so changing it changes those odds too.
	/// </summary>
	public const int POLY_MAX					= 100;
	public const HUMANGRP_DIR HUMANGRP_DIR_WAIT		= HUMANGRP_DIR.DIRECTION;
	public const HUMANGRP_DIR HUMANGRP_DIR_SITDOWN	= HUMANGRP_DIR.DIRECTION;

	public const int	HUMANGRPMGR_ENTRY_STAND		= 65536;
	public const int	HUMANGRPMGR_ENTRY_DIRECTION	= 131072;

	public const int HUMAN_GRP_NO_DISP				= -1;		// 非表示
	public const int NPC_GRP_NO_DISP				= -1;		// 非表示
	/// <summary>
	/// Fixed group values at or above 162, past the styled range 0 to 161. A few share a value,
	/// such as 183 for MS_HASEGAWA and SCAN_STATUEMANIA.
	/// </summary>
	public const int NPC_GRP_MAIN_SHIKI				= 202;
	public const int NPC_GRP_MAIN_JOSHUA			= 203;
	public const int NPC_GRP_MAIN_BEAT				= 204;
	public const int NPC_GRP_MAIN_RHYME				= 193;
	public const int NPC_GRP_DEATH_NORTH			= 194;
	public const int NPC_GRP_DEATH_WEST				= 195;
	public const int NPC_GRP_DEATH_SOUTH			= 196;
	public const int NPC_GRP_DEATH_EAST				= 197;
	public const int NPC_GRP_MAIN_SARU				= 198;
	public const int NPC_GRP_DEATH_UDUKI			= 199;
	public const int NPC_GRP_DEATH_KOUKI			= 200;
	public const int NPC_GRP_DEATH_SOUTH_KINDAN		= 201;
	public const int NPC_GRP_NPC_MINA				= 163;
	public const int NPC_GRP_NPC_AI					= 164;
	public const int NPC_GRP_NPC_MIDDLE				= 165;
	public const int NPC_GRP_NPC_DON				= 166;
	public const int NPC_GRP_NPC_STAFF				= 167;
	public const int NPC_GRP_NPC_SALESMAN			= 168;
	public const int NPC_GRP_NPC_PROMOTER			= 169;
	public const int NPC_GRP_NPC_SOUTA				= 170;
	public const int NPC_GRP_NPC_NAO				= 171;
	public const int NPC_GRP_NPC_OUJI				= 172;
	public const int NPC_GRP_DEATH_DJ				= 173;
	public const int NPC_GRP_DEATH_DJ_NOWING		= 176;
	public const int NPC_GRP_DEATH_WALL				= 174;
	public const int NPC_GRP_DEATH_BLACK			= 175;
	public const int NPC_GRP_DEATH_YELLOW			= 178;
	public const int NPC_GRP_NPC_ERINE				= 208;

	public const int NPC_GRP_MS_HERO				= 179;
	public const int NPC_GRP_MS_RIVAL				= 180;
	public const int NPC_GRP_MS_HASHIMOTO			= 181;
	public const int NPC_GRP_MS_ARK					= 182;
	public const int NPC_GRP_MS_HASEGAWA			= 183;
	public const int NPC_GRP_SCAN_STATUEMANIA 		= 183;
	public const int NPC_GRP_HATIKO					= 162;
	/// <summary>
	/// Equals NPC_GRP.NPC_00, the first group after the styled ones. S_isMan and S_isMap apply
	/// their six-block parity rule only below it.
	/// </summary>
	public const int NPC_GRP_ZATTOU_MAX				= 162;
	public const int NPC_GRP_PDLC					= 206;

	
	
	
	/// <summary>
	/// Each row pairs a brand value with the first of its twelve groups, six men's (A to 1_C) then
	/// six women's. Rows are in brand order 0 to 12, and their windows cover 0 to 11 and 18 to 161,
	/// so HIGHSCHOOLGIRL groups 12 to 17 fall in none.
	/// </summary>
	public static readonly int[,] _brand2grp = new int[,]{
		{	0,		(int)NPC_GRP.INTERESTNONE_MAN_A,	},
		{	1,		(int)NPC_GRP.GALO_A,	},
		{	2,		(int)NPC_GRP.PUNKMAN_A,	},
		{	3,		(int)NPC_GRP.GOTHLOLI_MAN_A,	},
		{	4,		(int)NPC_GRP.KIREI_MAN_A,	},
		{	5,		(int)NPC_GRP.ROCK_MAN_A,	},
		{	6,		(int)NPC_GRP.HIGHFASHION_MAN_A,	},
		{	7,		(int)NPC_GRP.ECCENTRIC_MAN_A,	},
		{	8,		(int)NPC_GRP.CASUAL_MAN_A,	},
		{	9,		(int)NPC_GRP.B_KIREI_MAN_A,	},
		{	10,		(int)NPC_GRP.CONSERVATIVE_MAN_A,	},
		{	11,		(int)NPC_GRP.SPORTSMAN_A,	},
		{	12,		(int)NPC_GRP.ETHNIC_MAN_A,	},
	};

	/// <summary>
	/// 24 entries indexed by FldMap. Map 0 is all scattered walkers, maps 10, 20 and 23 get neither
	/// kind, and the rest use line walkers only.
	/// </summary>
	public static readonly MapNPC[] mapNpcData = 
	{
		new MapNPC(100,0),
		new MapNPC(0,100),new MapNPC(0,100),new MapNPC(0,100),new MapNPC(0,100),new MapNPC(0,100),
		new MapNPC(0,100),new MapNPC(0,100),new MapNPC(0,100),new MapNPC(0,100),new MapNPC(0,0),
		new MapNPC(0,100),new MapNPC(0,100),new MapNPC(0,100),new MapNPC(0,100),new MapNPC(0,100),
		new MapNPC(0,100),new MapNPC(0,100),new MapNPC(0,100),new MapNPC(0,100),
		new MapNPC(0,0),new MapNPC(0,100), new MapNPC(0,100),new MapNPC(0,0)
	};

	/// <summary>
	/// Indexed by FieldPartner.PartnerTypeToIndex in Fld_InitNpc_GetFreeMes, so that index must be
	/// 0 to 3.
	/// </summary>
	public static readonly FLD_FREEMES[] FreeMes = 
	{
		new FLD_FREEMES(SCAN_.SCAN_L.SCAN_SHIKI_FREE_MAN_001_01, SCAN_.SCAN_L.SCAN_SHIKI_FREE_MAN_034_01, SCAN_.SCAN_L.SCAN_SHIKI_FREE_WOMAN_001_01, SCAN_.SCAN_L.SCAN_SHIKI_FREE_WOMAN_035_01),
		new FLD_FREEMES(SCAN_.SCAN_L.SCAN_JOSHUA_FREE_MAN_001_01, SCAN_.SCAN_L.SCAN_JOSHUA_FREE_MAN_035_01, SCAN_.SCAN_L.SCAN_JOSHUA_FREE_WOMAN_001_01, SCAN_.SCAN_L.SCAN_JOSHUA_FREE_WOMAN_035_01),
		new FLD_FREEMES(SCAN_.SCAN_L.SCAN_BEAT_FREE_MAN_001_01, SCAN_.SCAN_L.SCAN_BEAT_FREE_MAN_034_01, SCAN_.SCAN_L.SCAN_BEAT_FREE_WOMAN_001_01, SCAN_.SCAN_L.SCAN_BEAT_FREE_WOMAN_035_01),
		new FLD_FREEMES(SCAN_.SCAN_L.SCAN_KAIKETSU_FREE_MAN_001_01, SCAN_.SCAN_L.SCAN_KAIKETSU_FREE_MAN_034_01, SCAN_.SCAN_L.SCAN_KAIKETSU_FREE_WOMAN_001_01, SCAN_.SCAN_L.SCAN_KAIKETSU_FREE_WOMAN_034_01),
	};
	
	/// <summary>
	/// Indexed directly by FldMap in Fld_InitNpc_GetMapMes, so row order must follow map numbering;
	/// it has 23 rows. Rows 10 and 20 use one ID for every bound, so each pick there returns that
	/// same ID, because the counter wraps back to 0 on every second call.
	/// </summary>
	public static readonly FLD_FREEMES[] MapMes = 
	{
		new FLD_FREEMES(SCAN_.SCAN_L.SCAN_MAP_ce001_MAN_001_01, SCAN_.SCAN_L.SCAN_MAP_ce001_MAN_004_01, SCAN_.SCAN_L.SCAN_MAP_ce001_WOMAN_001_01, SCAN_.SCAN_L.SCAN_MAP_ce001_WOMAN_005_01),
		new FLD_FREEMES(SCAN_.SCAN_L.SCAN_MAP_ce002_MAN_001_01, SCAN_.SCAN_L.SCAN_MAP_ce002_MAN_005_01, SCAN_.SCAN_L.SCAN_MAP_ce002_WOMAN_001_01, SCAN_.SCAN_L.SCAN_MAP_ce002_WOMAN_005_01),
		new FLD_FREEMES(SCAN_.SCAN_L.SCAN_MAP_ce003_MAN_001_01, SCAN_.SCAN_L.SCAN_MAP_ce003_MAN_005_01, SCAN_.SCAN_L.SCAN_MAP_ce003_WOMAN_001_01, SCAN_.SCAN_L.SCAN_MAP_ce003_WOMAN_005_01),
		new FLD_FREEMES(SCAN_.SCAN_L.SCAN_MAP_ce004_MAN_001_01, SCAN_.SCAN_L.SCAN_MAP_ce004_MAN_005_01, SCAN_.SCAN_L.SCAN_MAP_ce004_WOMAN_001_01, SCAN_.SCAN_L.SCAN_MAP_ce004_WOMAN_003_01),
		new FLD_FREEMES(SCAN_.SCAN_L.SCAN_MAP_no001_MAN_001_01, SCAN_.SCAN_L.SCAN_MAP_no001_MAN_004_01, SCAN_.SCAN_L.SCAN_MAP_no001_WOMAN_001_01, SCAN_.SCAN_L.SCAN_MAP_no001_WOMAN_004_01),
		new FLD_FREEMES(SCAN_.SCAN_L.SCAN_MAP_no002_MAN_001_01, SCAN_.SCAN_L.SCAN_MAP_no002_MAN_004_01, SCAN_.SCAN_L.SCAN_MAP_no002_WOMAN_001_01, SCAN_.SCAN_L.SCAN_MAP_no002_WOMAN_004_01),
		new FLD_FREEMES(SCAN_.SCAN_L.SCAN_MAP_no003_MAN_001_01, SCAN_.SCAN_L.SCAN_MAP_no003_MAN_006_01, SCAN_.SCAN_L.SCAN_MAP_no003_WOMAN_001_01, SCAN_.SCAN_L.SCAN_MAP_no003_WOMAN_006_01),
		new FLD_FREEMES(SCAN_.SCAN_L.SCAN_MAP_no004_MAN_001_01, SCAN_.SCAN_L.SCAN_MAP_no004_MAN_005_01, SCAN_.SCAN_L.SCAN_MAP_no004_WOMAN_001_01, SCAN_.SCAN_L.SCAN_MAP_no004_WOMAN_004_01),
		new FLD_FREEMES(SCAN_.SCAN_L.SCAN_MAP_no005_MAN_001_01, SCAN_.SCAN_L.SCAN_MAP_no005_MAN_005_01, SCAN_.SCAN_L.SCAN_MAP_no005_WOMAN_001_01, SCAN_.SCAN_L.SCAN_MAP_no005_WOMAN_003_01),
		new FLD_FREEMES(SCAN_.SCAN_L.SCAN_MAP_no006_MAN_001_01, SCAN_.SCAN_L.SCAN_MAP_no006_MAN_006_01, SCAN_.SCAN_L.SCAN_MAP_no006_WOMAN_001_01, SCAN_.SCAN_L.SCAN_MAP_no006_WOMAN_003_01),
        new FLD_FREEMES(SCAN_.SCAN_L.W_E1_001_w, SCAN_.SCAN_L.W_E1_001_w, SCAN_.SCAN_L.W_E1_001_w, SCAN_.SCAN_L.W_E1_001_w),
		new FLD_FREEMES(SCAN_.SCAN_L.SCAN_MAP_no008_MAN_001_01, SCAN_.SCAN_L.SCAN_MAP_no008_MAN_005_01, SCAN_.SCAN_L.SCAN_MAP_no008_WOMAN_001_01, SCAN_.SCAN_L.SCAN_MAP_no008_WOMAN_005_01),
		new FLD_FREEMES(SCAN_.SCAN_L.SCAN_MAP_no009_MAN_001_01, SCAN_.SCAN_L.SCAN_MAP_no009_MAN_005_01, SCAN_.SCAN_L.SCAN_MAP_no009_WOMAN_001_01, SCAN_.SCAN_L.SCAN_MAP_no009_WOMAN_005_01),
		new FLD_FREEMES(SCAN_.SCAN_L.SCAN_MAP_no010_MAN_001_01, SCAN_.SCAN_L.SCAN_MAP_no010_MAN_004_01, SCAN_.SCAN_L.SCAN_MAP_no010_WOMAN_001_01, SCAN_.SCAN_L.SCAN_MAP_no010_WOMAN_004_01),
		new FLD_FREEMES(SCAN_.SCAN_L.SCAN_MAP_ea001_MAN_001_01, SCAN_.SCAN_L.SCAN_MAP_ea001_MAN_007_01, SCAN_.SCAN_L.SCAN_MAP_ea001_WOMAN_001_01, SCAN_.SCAN_L.SCAN_MAP_ea001_WOMAN_004_01),
		new FLD_FREEMES(SCAN_.SCAN_L.SCAN_MAP_ea002_MAN_001_01, SCAN_.SCAN_L.SCAN_MAP_ea002_MAN_006_01, SCAN_.SCAN_L.SCAN_MAP_ea002_WOMAN_001_01, SCAN_.SCAN_L.SCAN_MAP_ea002_WOMAN_006_01),
		new FLD_FREEMES(SCAN_.SCAN_L.SCAN_MAP_ea003_MAN_001_01, SCAN_.SCAN_L.SCAN_MAP_ea003_MAN_004_01, SCAN_.SCAN_L.SCAN_MAP_ea003_WOMAN_001_01, SCAN_.SCAN_L.SCAN_MAP_ea003_WOMAN_006_01),
		new FLD_FREEMES(SCAN_.SCAN_L.SCAN_MAP_so001_MAN_001_01, SCAN_.SCAN_L.SCAN_MAP_so001_MAN_004_01, SCAN_.SCAN_L.SCAN_MAP_so001_WOMAN_001_01, SCAN_.SCAN_L.SCAN_MAP_so001_WOMAN_004_01),
		new FLD_FREEMES(SCAN_.SCAN_L.SCAN_MAP_so002_MAN_001_01, SCAN_.SCAN_L.SCAN_MAP_so002_MAN_006_01, SCAN_.SCAN_L.SCAN_MAP_so002_WOMAN_001_01, SCAN_.SCAN_L.SCAN_MAP_so002_WOMAN_004_01),
		new FLD_FREEMES(SCAN_.SCAN_L.SCAN_MAP_we001_MAN_001_01, SCAN_.SCAN_L.SCAN_MAP_we001_MAN_005_01, SCAN_.SCAN_L.SCAN_MAP_we001_WOMAN_001_01, SCAN_.SCAN_L.SCAN_MAP_we001_WOMAN_007_01),
        new FLD_FREEMES(SCAN_.SCAN_L.W_E1_001_w, SCAN_.SCAN_L.W_E1_001_w, SCAN_.SCAN_L.W_E1_001_w, SCAN_.SCAN_L.W_E1_001_w),
        new FLD_FREEMES(SCAN_.SCAN_L.SCAN_MAP_we003_MAN_001_01, SCAN_.SCAN_L.SCAN_MAP_we003_MAN_004_01, SCAN_.SCAN_L.SCAN_MAP_we003_WOMAN_001_01,	SCAN_.SCAN_L.SCAN_MAP_we003_WOMAN_003_01),
        new FLD_FREEMES(SCAN_.SCAN_L.SCAN_MAP_we004_MAN_001_01, SCAN_.SCAN_L.SCAN_MAP_we004_MAN_004_01, SCAN_.SCAN_L.SCAN_MAP_we004_WOMAN_001_01, SCAN_.SCAN_L.SCAN_MAP_we004_WOMAN_004_01),
    };
	
		
	/// <summary>
	/// Indexed by brand value 0 to 12, the same numbering as _brand2grp's first column, by both
	/// brand message pickers.
	/// </summary>
	public static readonly FLD_FREEMES[] BrandMes = 
	{
		new FLD_FREEMES(SCAN_.SCAN_L.SCAN_BRAND_MUSRATTUS_MAN_001_01, SCAN_.SCAN_L.SCAN_BRAND_MUSRATTUS_MAN_005_01, SCAN_.SCAN_L.SCAN_BRAND_MUSRATTUS_WOMAN_001_01, SCAN_.SCAN_L.SCAN_BRAND_MUSRATTUS_WOMAN_005_01),
		new FLD_FREEMES(SCAN_.SCAN_L.SCAN_BRAND_DB_MAN_001_01, SCAN_.SCAN_L.SCAN_BRAND_DB_MAN_005_01, SCAN_.SCAN_L.SCAN_BRAND_DB_WOMAN_001_01, SCAN_.SCAN_L.SCAN_BRAND_DB_WOMAN_005_01),
		new FLD_FREEMES(SCAN_.SCAN_L.SCAN_BRAND_TIGREPUNKS_MAN_001_01, SCAN_.SCAN_L.SCAN_BRAND_TIGREPUNKS_MAN_007_01, SCAN_.SCAN_L.SCAN_BRAND_TIGREPUNKS_WOMAN_001_01, SCAN_.SCAN_L.SCAN_BRAND_TIGREPUNKS_WOMAN_007_01),
		new FLD_FREEMES(SCAN_.SCAN_L.SCAN_BRAND_LAPINANGELIQUE_MAN_001_01, SCAN_.SCAN_L.SCAN_BRAND_LAPINANGELIQUE_MAN_008_01, SCAN_.SCAN_L.SCAN_BRAND_LAPINANGELIQUE_WOMAN_001_01, SCAN_.SCAN_L.SCAN_BRAND_LAPINANGELIQUE_WOMAN_009_01),
		new FLD_FREEMES(SCAN_.SCAN_L.SCAN_BRAND_DRAGONCOUTURE_MAN_001_01, SCAN_.SCAN_L.SCAN_BRAND_DRAGONCOUTURE_MAN_005_01, SCAN_.SCAN_L.SCAN_BRAND_DRAGONCOUTURE_WOMAN_001_01, SCAN_.SCAN_L.SCAN_BRAND_DRAGONCOUTURE_WOMAN_005_01),
		new FLD_FREEMES(SCAN_.SCAN_L.SCAN_BRAND_HIPSNAKE_MAN_001_01, SCAN_.SCAN_L.SCAN_BRAND_HIPSNAKE_MAN_006_01, SCAN_.SCAN_L.SCAN_BRAND_HIPSNAKE_WOMAN_001_01, SCAN_.SCAN_L.SCAN_BRAND_HIPSNAKE_WOMAN_006_01),
		new FLD_FREEMES(SCAN_.SCAN_L.SCAN_BRAND_PEGASO_MAN_001_01, SCAN_.SCAN_L.SCAN_BRAND_PEGASO_MAN_006_01, SCAN_.SCAN_L.SCAN_BRAND_PEGASO_WOMAN_001_01, SCAN_.SCAN_L.SCAN_BRAND_PEGASO_WOMAN_007_01),
		new FLD_FREEMES(SCAN_.SCAN_L.SCAN_BRAND_SHEEPHEAVENLY_MAN_001_01, SCAN_.SCAN_L.SCAN_BRAND_SHEEPHEAVENLY_MAN_006_01, SCAN_.SCAN_L.SCAN_BRAND_SHEEPHEAVENLY_WOMAN_001_01, SCAN_.SCAN_L.SCAN_BRAND_SHEEPHEAVENLY_WOMAN_006_01),
		new FLD_FREEMES(SCAN_.SCAN_L.SCAN_BRAND_JUPITEROFTHEMONKEY_MAN_001_01, SCAN_.SCAN_L.SCAN_BRAND_JUPITEROFTHEMONKEY_MAN_005_01, SCAN_.SCAN_L.SCAN_BRAND_JUPITEROFTHEMONKEY_WOMAN_001_01, SCAN_.SCAN_L.SCAN_BRAND_JUPITEROFTHEMONKEY_WOMAN_005_01),
		new FLD_FREEMES(SCAN_.SCAN_L.SCAN_BRAND_PAVOREAL_MAN_001_01, SCAN_.SCAN_L.SCAN_BRAND_PAVOREAL_MAN_004_01, SCAN_.SCAN_L.SCAN_BRAND_PAVOREAL_WOMAN_001_01, SCAN_.SCAN_L.SCAN_BRAND_PAVOREAL_WOMAN_005_01),
		new FLD_FREEMES(SCAN_.SCAN_L.SCAN_BRAND_NATURALPUPPY_MAN_001_01, SCAN_.SCAN_L.SCAN_BRAND_NATURALPUPPY_MAN_007_01, SCAN_.SCAN_L.SCAN_BRAND_NATURALPUPPY_WOMAN_001_01, SCAN_.SCAN_L.SCAN_BRAND_NATURALPUPPY_WOMAN_007_01),
		new FLD_FREEMES(SCAN_.SCAN_L.SCAN_BRAND_WILDBOAR_MAN_001_01, SCAN_.SCAN_L.SCAN_BRAND_WILDBOAR_MAN_007_01, SCAN_.SCAN_L.SCAN_BRAND_WILDBOAR_WOMAN_001_01, SCAN_.SCAN_L.SCAN_BRAND_WILDBOAR_WOMAN_007_01),
		new FLD_FREEMES(SCAN_.SCAN_L.SCAN_BRAND_GATITO_MAN_001_01, SCAN_.SCAN_L.SCAN_BRAND_GATITO_MAN_005_01, SCAN_.SCAN_L.SCAN_BRAND_GATITO_WOMAN_001_01, SCAN_.SCAN_L.SCAN_BRAND_GATITO_WOMAN_005_01),		
	};
	
	/// <summary>
	/// Fixed NPCs for FldMap 3, whose MapMes row is ce004. Rows with group TOP get a brand-based
	/// group at placement and ignore idx. S_FixNpc takes rows from the front, so order decides
	/// which are placed under a small budget.
	/// </summary>
	public static readonly HUMAN_FIX_DATA[] FixNpc_Ce004 = {
		new HUMAN_FIX_DATA( 675, 340, NPC_GRP.HIGHSCHOOLGIRL_A		, FieldHuman.MOVE_TYPE.STOP_R_DIRECTION, 0),
		new HUMAN_FIX_DATA( 555, 305, NPC_GRP.B_KIREI_MAN_A			, FieldHuman.MOVE_TYPE.STOP_R_DIRECTION, 2),
		new HUMAN_FIX_DATA( 265, 315, NPC_GRP.ECCENTRIC_WOMAN_A		, FieldHuman.MOVE_TYPE.STOP_L_DIRECTION, 5),
		new HUMAN_FIX_DATA( 480, 310, NPC_GRP.CONSERVATIVE_WOMAN_A	, FieldHuman.MOVE_TYPE.STOP_L_DIRECTION, 3),
		new HUMAN_FIX_DATA( 745,  66, NPC_GRP.TOP					, FieldHuman.MOVE_TYPE.STOP_R			,-1),
		new HUMAN_FIX_DATA( 880, 115, NPC_GRP.TOP					, FieldHuman.MOVE_TYPE.STOP_R			,-1),
		new HUMAN_FIX_DATA( 735, 340, NPC_GRP.HIGHSCHOOLGIRL_1_A	, FieldHuman.MOVE_TYPE.STOP_L_DIRECTION, 0),
		new HUMAN_FIX_DATA(  95,  95, NPC_GRP.CONSERVATIVE_WOMAN_A	, FieldHuman.MOVE_TYPE.STOP_R_DIRECTION, 3),
		new HUMAN_FIX_DATA(1030, 325, NPC_GRP.GALONNA_A				, FieldHuman.MOVE_TYPE.STOP_L_DIRECTION, 1),
		new HUMAN_FIX_DATA( 985, 338, NPC_GRP.GALONNA_A				, FieldHuman.MOVE_TYPE.STOP_R_DIRECTION, 1),
		new HUMAN_FIX_DATA( 235, 265, NPC_GRP.HIGHSCHOOLGIRL_A		, FieldHuman.MOVE_TYPE.STOP_R_DIRECTION, 0),
		new HUMAN_FIX_DATA( 140, 230, NPC_GRP.HIGHSCHOOLGIRL_A		, FieldHuman.MOVE_TYPE.STOP_R_DIRECTION, 0),
		new HUMAN_FIX_DATA( 205, 120, NPC_GRP.B_KIREI_MAN_A			, FieldHuman.MOVE_TYPE.STOP_L_DIRECTION, 2),
		new HUMAN_FIX_DATA( 925, 345, NPC_GRP.TOP					, FieldHuman.MOVE_TYPE.STOP_L			,-1),
	};

	/// <summary>
	/// Same argument layout as the other HUMAN_DATA calls in this file: position (100, 100) and
	/// group PDLC. S_PDLCNpc passes this one static object each time.
	/// </summary>
	public static readonly FieldHuman.HUMAN_DATA cPDLCHumanData = new FieldHuman.HUMAN_DATA(
			0, 0,
			100, 100,
			(int)NPC_GRP.PDLC,
			1,2026,
			-2,-2,false
	);

	/// <summary>
	/// Set in Awake to the latest instance that woke; instance returns it and is null before any
	/// has.
	/// </summary>
	public static FieldHumanGrpMgr mFieldHumanGrpMgr;
	public static FieldHumanGrpMgr instance{
		get{
			return mFieldHumanGrpMgr;
		}
	}

	/// <summary>
	/// Count of humans placed so far and also the next free slot of mHumanList; only S_NpcInit
	/// resets it.
	/// </summary>
	private int				mPolyMax;
	/// <summary>
	/// Turns false when mHumanList is full; Start and MapChange set it back to true.
	/// </summary>
	private bool			mCanPutHuman = true;
	private FieldHuman[]	mHumanList = new FieldHuman[POLY_MAX];
	private int[]			mFriendList = new int[99];
	/// <summary>
	/// Tint for the hashtag NPCs from S_TwitterNpc; the other placers pass Color.white.
	/// </summary>
	private Color			cHashTagCol = new Color(0f, 1f, 1f, 1f);
	private Color			cAcountCol = new Color(1f, 0.8235294f, 0f, 1f);
	
	/// <summary>
	/// Scans only rows 0 to 11. A brand that matches none leaves i at 12, so row 12 (ETHNIC_MAN_A)
	/// is returned; that is how brand 12 resolves, and any unknown brand gets it too. Example:
	/// brand 8 stops at row 8 and gives CASUAL_MAN_A, 42.
	/// </summary>
	public static NPC_GRP S_brand2grp(PlayerParam.eBrandType inBrand)
	{
		int	i;
		
		for(i = 0 ;i < 12 ;i ++){
			if(_brand2grp[i, 0] == (int)inBrand){
				break;
			}
		}
		return (NPC_GRP)_brand2grp[i, 1];
	}
	/// <summary>
	/// Finds the row whose twelve-group window holds inGrp. Example: 25 lies in 18 to 29, so row 1
	/// gives brand 1. Only rows 0 to 11 are tested, so when none matches i is 12 and brand 12 is
	/// returned; this covers ETHNIC groups 102 to 113 and also groups 12 to 17 or 162 and up.
	/// </summary>
	public static PlayerParam.eBrandType S_grp2brand( NPC_GRP inGrp )
	{
		int	i;
		
		for(i = 0 ;i < 12 ;i ++){
			if(_brand2grp[i, 1] <= (int)inGrp && (int)inGrp < (_brand2grp[i, 1] + 12)){
				return (PlayerParam.eBrandType)_brand2grp[i, 0];
			}
		}
		return (PlayerParam.eBrandType)_brand2grp[i, 0];
	}

	/// <summary>
	/// Picks a group and also the table and table index that FieldHuman.Put gets. r =
	/// Random.Range(0, 1000) / 10 is 0 to 99: under 70 takes the brand map's top trend brand, 70 to
	/// 89 the second, and 90 to 99 keeps None. On a negative map index brand also stays None.
	/// </summary>
	public static int S_GetGrp(int inIdx, ref FieldHumanTbl.ETBL ioTbl, ref int ioTblIdx)
	{
		int	ret;
		
		ioTblIdx = 0;

		PlayerParam.eBrandType	brand = PlayerParam.eBrandType.None;
		int mapIdx = FieldManager.Seq_Fld_GetBrandMap();
		if( mapIdx >= 0 ){
			int	r = UnityEngine.Random.Range(0, 1000) / 10;
			if( r < 70 ){
				brand = PlayerParam.GetPlayerParam.Trend.TrendInfoArray[mapIdx].Ranking[0];
			}else if(r < 90){
				brand = PlayerParam.GetPlayerParam.Trend.TrendInfoArray[mapIdx].Ranking[1];
			}
	    }
		// A brand below Invalid picks one of its twelve groups. Brand 1 with ioTblIdx 7 gives 18 +
		// 7 = 25, and table (ETBL)1, so the cast relies on ETBL's first values lining up with
		// brand numbers.
		if( brand < PlayerParam.eBrandType.Invalid ){
			ioTblIdx = UnityEngine.Random.Range(0, 12);
			ret = (int)S_brand2grp(brand) + ioTblIdx;
			ioTbl = (FieldHumanTbl.ETBL)brand;
		}
		else{
			// Otherwise it chooses a random table 14 to 19 and index 0 to 7, since int
			// Random.Range excludes its top, and FieldHumanTbl.TblToGrp turns them into a group.
			ioTbl = (FieldHumanTbl.ETBL)UnityEngine.Random.Range(14, 20);
			ioTblIdx = UnityEngine.Random.Range(0, 8);
			ret = FieldHumanTbl.TblToGrp(ioTbl, ioTblIdx);
		}
		return ret;
	}
		
	/// <summary>
	/// Gives the same answer as S_isMan for every input.
	/// </summary>
	public static bool S_isMap(int inGrp)
	{
		if(inGrp < 6) return true;
		if(inGrp < 18) return false;
		if(inGrp < NPC_GRP_ZATTOU_MAX){
			inGrp -= 18;
			if( ((inGrp / 6) & 1) == 1) return false;
			return true;
		}
		return true;
	}
	

	/// <summary>
	/// Inclusive ID ranges 480 to 789 and 1066 to 1457. Leading zeros are decimal in C#, not octal.
	/// </summary>
	public static bool Fld_InitNpc_isBrandMapMes(int inMes)
	{
		if( 0480 <= inMes && inMes <= 0789){
			return true;
		}
		if( 1066 <= inMes && inMes <= 1457){
			return true;
		}
		return false;
	}

    /// <summary>
    /// Returns the next man's or woman's map message for FldMap and advances the shared counter by
    /// 2. If start plus counter would pass end, the counter restarts at 0. Example with start 100
    /// and end 106: it picks 100, 102, 104, 106, then 108 &gt; 106 resets and it picks 100 again.
    /// The counters live in FieldParam, so they carry over across calls and maps.
    /// </summary>
    public static int Fld_InitNpc_GetMapMes(int inGrp)
    {
    	int ret = 0;
    	int manStart, manEnd, womanStart, womanEnd;
    	// FldMap must be below MapMes.Length, 23.
    	int	fldMap = Global.GetFieldParam().FldMap;
		manStart = MapMes[fldMap].manStart;
		manEnd = MapMes[fldMap].manEnd;
		womanStart = MapMes[fldMap].womanStart;
		womanEnd = MapMes[fldMap].womanEnd;
	
		if(S_isMan(inGrp)){
			if(manStart + Global.GetFieldParam().MapMesMan > manEnd){
				Global.GetFieldParam().MapMesMan = 0;
			}
			ret = manStart + Global.GetFieldParam().MapMesMan;
			Global.GetFieldParam().MapMesMan += 2;
		}
		else{
			if(womanStart + Global.GetFieldParam().MapMesWoman > womanEnd){
				Global.GetFieldParam().MapMesWoman = 0;
			}
			ret = womanStart + Global.GetFieldParam().MapMesWoman;
			Global.GetFieldParam().MapMesWoman += 2;
		}
		return ret;
    }
	
	/// <summary>
	/// Same walk as Fld_InitNpc_GetMapMes, but over BrandMes for the top trend brand of the current
	/// brand map. It expects Seq_Fld_GetBrandMap to give a valid TrendInfoArray index; a negative
	/// one is not handled here.
	/// </summary>
	public static int Fld_InitNpc_GetBrandMes(int inGrp)
	{
		int ret = 0;
		int manStart, manEnd, womanStart, womanEnd;
		int brand = 0;

		int mapidx = FieldManager.Seq_Fld_GetBrandMap();
		brand = (int)PlayerParam.GetPlayerParam.Trend.TrendInfoArray[mapidx].Ranking[0];	

		manStart = BrandMes[brand].manStart;
		manEnd = BrandMes[brand].manEnd;
		womanStart = BrandMes[brand].womanStart;
		womanEnd = BrandMes[brand].womanEnd;
	
		if(S_isMan(inGrp)){
			if(manStart + Global.GetFieldParam().BrandMesMan > manEnd){
				Global.GetFieldParam().BrandMesMan = 0;
			}
			ret = manStart + Global.GetFieldParam().BrandMesMan;
			Global.GetFieldParam().BrandMesMan += 2;
		}
		else{
			if(womanStart + Global.GetFieldParam().BrandMesWoman > womanEnd){
				Global.GetFieldParam().BrandMesWoman = 0;
			}
			ret = womanStart + Global.GetFieldParam().BrandMesWoman;
			Global.GetFieldParam().BrandMesWoman += 2;
		}
		return ret;
	}
    /// <summary>
    /// Same walk again, but the brand comes from the group through S_grp2brand, so a GALONNA group
    /// reads brand 1's women's range. It shares the BrandMesMan and BrandMesWoman counters with
    /// Fld_InitNpc_GetBrandMes.
    /// </summary>
    public static int S_GetGrpBrandMes(int inGrp)
    {
        int ret = 0;
        int manStart, manEnd, womanStart, womanEnd;
        int brand = 0;

        brand = (int)S_grp2brand((NPC_GRP)inGrp);

        manStart = BrandMes[brand].manStart;
        manEnd = BrandMes[brand].manEnd;
        womanStart = BrandMes[brand].womanStart;
        womanEnd = BrandMes[brand].womanEnd;

        if (S_isMan(inGrp))
        {
            if (manStart + Global.GetFieldParam().BrandMesMan > manEnd)
            {
                Global.GetFieldParam().BrandMesMan = 0;
            }

            ret = manStart + Global.GetFieldParam().BrandMesMan;
            Global.GetFieldParam().BrandMesMan += 2;
        }
        else
        {
            if (womanStart + Global.GetFieldParam().BrandMesWoman > womanEnd)
            {
                Global.GetFieldParam().BrandMesWoman = 0;
            }

            ret = womanStart + Global.GetFieldParam().BrandMesWoman;
            Global.GetFieldParam().BrandMesWoman += 2;
        }
        return ret;
    }
	
	/// <summary>
	/// The chapter's partner picks the FreeMes row, then the same step-by-2 wrap runs on FreeMesMan
	/// or FreeMesWoman.
	/// </summary>
	public static int Fld_InitNpc_GetFreeMes(int inGrp)
	{
		int ret = 0;
		int manStart, manEnd, womanStart, womanEnd;
		int	index = FieldPartner.PartnerTypeToIndex(FieldPartner.Fld_Get_Chapter2partner());
		manStart = FreeMes[index].manStart;
		manEnd = FreeMes[index].manEnd;
		womanStart = FreeMes[index].womanStart;
		womanEnd = FreeMes[index].womanEnd;
	
		if(S_isMan(inGrp)){
			if(manStart + Global.GetFieldParam().FreeMesMan > manEnd){
				Global.GetFieldParam().FreeMesMan = 0;
			}
			ret = manStart + Global.GetFieldParam().FreeMesMan;
			Global.GetFieldParam().FreeMesMan += 2;
		}
		else{
			if(womanStart + Global.GetFieldParam().FreeMesWoman > womanEnd){
				Global.GetFieldParam().FreeMesWoman = 0;
			}
			ret = womanStart + Global.GetFieldParam().FreeMesWoman;
			Global.GetFieldParam().FreeMesWoman += 2;
		}
		return ret;
	}

	/// <summary>
	/// idx caps how many brand or map messages are handed out, counted in IsMapBrandCnt, which is
	/// never reset here: inMax 15 gives 1, and inMax 6 gives 0, raised to 1. While under the cap
	/// there is a 10% chance of a brand or map message, split evenly by r &lt; 128 of 256; every
	/// other case uses a free message.
	/// </summary>
	public static int Fld_InitNpc_GetMes(int inGrp, int inMax)
	{
		int		r;
		int		ret;
		int		idx;
		idx = inMax / 10;
		if( idx == 0 ){
			idx = 1;
		}
		bool	isBrandMapMes = false;
		
		isBrandMapMes = (Global.GetFieldParam().IsMapBrandCnt < idx && UnityEngine.Random.Range(0, 1000) < POLY_MAX);
		if(isBrandMapMes){
			Global.GetFieldParam().IsMapBrandCnt ++;
			r = UnityEngine.Random.Range(0, 256);
			if(r < 128){
				ret = S_GetGrpBrandMes(inGrp);
			}
			else{
				ret = Fld_InitNpc_GetMapMes(inGrp);
			}
		}
		else{
			ret = Fld_InitNpc_GetFreeMes(inGrp);
		}
		
        // Every pick adds 1 to the display count that S_SetMes compares with inMax.
        FieldManager.instance.Seq_Fld_Add_mesDispCnt(1);
		return ret;
	}
	
	/// <summary>
	/// Gives inHuman a message only when scan messages are allowed, fewer than inMax have been
	/// handed out (Seq_Fld_Add_mesDispCnt(0) supplies that count), and a 64-in-256 (25%) roll
	/// succeeds. The detail ID is always the wide ID plus 1. Otherwise both become -2, the value
	/// this file uses for no message.
	/// </summary>
	public static void S_SetMes(int inGrp, ref FieldHuman.HUMAN_DATA inHuman, int inMax)
	{
		if(Global.GetFieldParam().GetGlobalFlg(FieldParam.FLD_GLOBAL_FLG.CANNOT_SCANMESSAGE) == false && FieldManager.instance.Seq_Fld_Add_mesDispCnt(0) < inMax && UnityEngine.Random.Range(0, 256) < 64){
			int	mes = Fld_InitNpc_GetMes(inGrp, inMax);
			inHuman.wideScan = mes;
			inHuman.detailScan = mes + 1;
		}
		else{
			inHuman.wideScan = -2;
			inHuman.detailScan = -2;
		}
	}
	
	/// <summary>
	/// Groups 0 to 5 are men and 6 to 17 women. From 18 to 161 the six-group blocks alternate man,
	/// woman: (inGrp - 18) / 6 odd means woman. Example: 25 gives 7 / 6 = 1, odd, so woman; 31
	/// gives 13 / 6 = 2, even, so man. Groups 162 and up, and negative ones, count as men.
	/// </summary>
	public static bool S_isMan(int inGrp)
	{
		if( inGrp < 6 ){ return true; }
		if( inGrp < 18 ){ return false; }

		if( inGrp < NPC_GRP_ZATTOU_MAX ){
			inGrp -= 18;
			if( ((inGrp / 6) & 1) == 1 ){
				return false;
			}
			return true;
		}
		return true;
	}

	/// <summary>
	/// Percent chance that a spawned NPC is a standing, non-scannable one: 20, 50, 80 and 100 for
	/// Beat_Day4 to Beat_Day7, and 0 in every other chapter.
	/// </summary>
	public static int Fld_InitNpc_GetNotScanRatio()
	{
		int retcnt;
		PlayerParam.eChapterType chapterID =  PlayerParam.GetPlayerParam.ChapterID;

		if(chapterID == PlayerParam.eChapterType.Beat_Day4){
			retcnt = 20;
		}
		else if(chapterID == PlayerParam.eChapterType.Beat_Day5){
			retcnt = 50;
		}
		else if(chapterID == PlayerParam.eChapterType.Beat_Day6){
			retcnt = 80;
		}
		else if(chapterID == PlayerParam.eChapterType.Beat_Day7){
			retcnt = 100;
		}
		else{
			retcnt = 0;
		}
		return retcnt;
	}

	


	/// <summary>
	/// True with the chapter's ratio as a percentage: Random.Range(0, 100) &lt; 20 is 20 outcomes
	/// in 100, and at 100 it is always true. At 0 no random number is drawn.
	/// </summary>
	public static bool S_isNotScan()
	{
		int r = Fld_InitNpc_GetNotScanRatio();

		if(r == 0 ){
			return false;
		}

		if(UnityEngine.Random.Range(0, POLY_MAX) < r){
			return true;
		}
		return false;
	}
		


	// ツイッターのＮＰＣを配置
	public void S_TwitterNpc( )
	{
		// Places hashtag NPCs at shuffled map positions; chapters Beat_Trio1_Day1 through
		// Beat_Trio1_Day2 get none.
		if( (int)PlayerParam.GetPlayerParam.ChapterID >= (int)PlayerParam.eChapterType.Beat_Trio1_Day1 &&
			(int)PlayerParam.GetPlayerParam.ChapterID <= (int)PlayerParam.eChapterType.Beat_Trio1_Day2 ){
			return;
		}


		// A map with a null position list gets none, though FldMap must still be a valid index
		// into cTwitterNpcPos.
		UnityEngine.Vector2[] pos = FieldHumanTbl.cTwitterNpcPos[Global.GetFieldParam().FldMap];
		if( pos == null ){
			return;
		}

		// 配置できるのはポジション一箇所につき一人。　
		// ポジションのインデックスを作って、はめ込んでく

		int[] posIdx = new int[pos.Length];
		// posIdx is shuffled by a Fisher-Yates pass: each step swaps slot ct with a random slot 0
		// to ct, so every order is equally likely.
		for( int i = 0; i < pos.Length; i++ ){
			posIdx[ i ] = i;
		}
		int ct = posIdx.Length;
		while( ct > 1 ){
			ct--;
			int r = UnityEngine.Random.Range(0, ct + 1);
			int t = posIdx[r]; posIdx[r] = posIdx[ct]; posIdx[ct] = t;
		}

		bool	stat = false;
	
		string	name = null;
		string	mes = null;
		int		grp = NPC_GRP_ZATTOU_MAX;


		name		= null;
		mes			= null;
		grp			= UnityEngine.Random.Range(0, NPC_GRP_ZATTOU_MAX);


		// Hashtag NPCs are placed only while IsHashHide is false.
		if( MiscParam.GetMiscParam.IsHashHide == false ){
	
			int	miniNum = FieldHumanTbl.cHashTagNpcNum[Global.GetFieldParam().FldMap][ (int)FieldHumanTbl.cHashTagNpcNumParam.MIN ];
			int	maxNum  = FieldHumanTbl.cHashTagNpcNum[Global.GetFieldParam().FldMap][ (int)FieldHumanTbl.cHashTagNpcNumParam.MAX ];

			// Per-map count limits. A max of 0, or a max below the min, places nobody.
			if( maxNum == 0 ){ return; }
			if( maxNum <  miniNum ){ return; } // 不正なデータ


			int	num = 0;
			if( miniNum == maxNum ){
				num = maxNum;
			}
			else{
				// The + 1 makes maxNum itself reachable, since int Random.Range excludes its top.
				num = UnityEngine.Random.Range( miniNum, maxNum + 1);
			}

			if( num == 0 ){ return; }

			// The loop reads posIdx[i + 1], so posIdx[0] is never used and num must be below
			// pos.Length. A blank name or message skips that NPC and leaves its position empty.
			for( int i = 0; i < num; i++ ){
				name = UITextControl.GetCommentUserName(99);
				mes = UITextControl.GetCommentString(99);

				if( name == null || name == string.Empty || mes == null || mes == string.Empty ){
					continue;
				}

				FieldHumanTbl.ETBL	ioTbl = FieldHumanTbl.ETBL.RDM_A;
				int	ioTblIdx = 0;
				grp = S_GetGrp( i, ref ioTbl, ref ioTblIdx );

				FieldHuman.HUMAN_DATA data = new FieldHuman.HUMAN_DATA(
					0, 0,
					pos[ posIdx[ i + 1] ].x,
					pos[ posIdx[ i + 1] ].y,
					grp,
					GetTwitterNpcMoveType(),0,
					name,
					mes
				);
				// Placed with the hashtag tint and without the single-sprite option.
				S_PutHuman(data.pos, data.grp, data, 0, ioTbl, ioTblIdx, cHashTagCol, false);
			}
			return;
		}
	}
	
	/// <summary>
	/// Random.Range(0, 255) gives 0 to 254, so r &lt; 128 happens 128 times in 255, just over half,
	/// and picks STOP_R_DIRECTION; otherwise STOP_R.
	/// </summary>
	private int GetTwitterNpcMoveType(){
	
		int	r = UnityEngine.Random.Range(0, 255);
		if(r < 128){
			return (int)FieldHuman.MOVE_TYPE.STOP_R_DIRECTION;
		}
		return (int)FieldHuman.MOVE_TYPE.STOP_R;
	}
		
	// 固定ＮＰＣを配置
	public void S_FixNpc( )
	{
		// Only FldMap 3 has fixed NPCs.
		if( Global.GetFieldParam().FldMap != 3 ){ return; }

		// The budget is the smaller of the table length (14) and the map's NpcNum, minus humans
		// already placed. Example: NpcNum 20 and mPolyMax 3 give 14 - 3 = 11, so rows 0 to 10 are
		// placed; zero or less places none.
		int	max = FixNpc_Ce004.Length;
		if( max >= Global.GetFieldParam().NpcNum[ Global.GetFieldParam().FldMap ]){
			max = Global.GetFieldParam().NpcNum[ Global.GetFieldParam().FldMap ];
		}
		max -= mPolyMax;

		int	i;
		
		for( i = 0; i < max; i ++ ){

			FieldHuman.HUMAN_DATA data = new FieldHuman.HUMAN_DATA(
				0, 0,
				(float)FixNpc_Ce004[i].x,
				(float)FixNpc_Ce004[i].y,
				(int)FixNpc_Ce004[i].grp,
				(int)FixNpc_Ce004[i].moveType,0,
				-2, -2,false
			);

			
			FieldHumanTbl.ETBL	ioTbl = FieldHumanTbl.ETBL.RAT;
			int	ioTblIdx = 0;
			// A TOP row takes a random one of the twelve groups of the top brand in
			// TrendInfoArray[1], with that brand as its table, the same way S_GetGrp does.
			if( data.grp == NPC_GRP_NO_DISP ){
				PlayerParam.eBrandType	brandType = PlayerParam.GetPlayerParam.Trend.TrendInfoArray[1].Ranking[0];

								ioTblIdx = UnityEngine.Random.Range(0, 12);
			                    data.grp = (int)S_brand2grp((PlayerParam.eBrandType)brandType) + ioTblIdx;
								ioTbl = (FieldHumanTbl.ETBL)brandType;
			}
			else{
				// Other rows keep their group and use the HATI table at the row's idx.
				ioTbl = FieldHumanTbl.ETBL.HATI;
				ioTblIdx = FixNpc_Ce004[i].idx;
			}
			// Non-scannable NPCs stand still with no message; scannable ones may get one, capped
			// at 15 shown messages.
			if(S_isNotScan()){
				data.moveType = (int)FieldHuman.MOVE_TYPE.STOP;
				data.wideScan = -2;
				data.detailScan = -2;
			}
			else{
				S_SetMes(data.grp, ref data, 15);
			}
			S_PutHuman(data.pos, data.grp, data, 0, ioTbl, ioTblIdx, Color.white, false);
		}
	}

	// 通行人を配置
	public void S_NpcInit()
	{
		int	i;
		Vector2	pos;
		int	size = 0;

		// Slot filling restarts at 0 along with the shown-message count. mHumanList is not cleared
		// here, so MapChange runs S_NpcTerm first.
		mPolyMax = 0;
		
		FieldManager.instance.Seq_Fld_Set_mesDispCnt(0);

		// The chapter's own humans come first and are placed only when their check flags ANDed
		// with the field bit flags equal equalflag; they use the single-sprite option.
		FieldHuman.HUMAN_DATA[]	table = GetHumanDataTbl( ref size );


		for( i = 0 ;i < size ;i ++ ){
			if( FieldManager.Seq_Fld_GetBitFlgAnd( table[i].checkflag ) == table[i].equalflag ){
				pos = table[i].pos;
				S_PutHuman(pos, table[i].grp,table[i], 0, FieldHumanTbl.ETBL.RDM_A, 0, Color.white, true);
			}
		}

		// An FldMap at or past mapNpcData's 24 entries stops here and skips every placer below.
		int fldmap = Global.GetFieldParam().FldMap;
		if(fldmap >= mapNpcData.Length){
			return;
		}

		// S_FixNpc, S_radiationNpc and S_lineNpc subtract mPolyMax, so humans placed earlier in
		// this order shrink their budgets.
		S_PDLCNpc();
		S_TwitterNpc();
		S_FixNpc();
		S_radiationNpc(mapNpcData[fldmap].radiationRate);
		S_lineNpc(mapNpcData[fldmap].lineRate);
	}
	
	// ターミネート
	public void S_NpcTerm()
	{
		// Ends and drops every human but leaves mPolyMax and mCanPutHuman unchanged; S_NpcInit and
		// MapChange reset those.
		int	i;
		
		for( i = 0 ;i < POLY_MAX ;i ++ ){
			if(mHumanList[i] != null){
				mHumanList[i].Term();
				mHumanList[i] = null;
			}
		}
	}
	
	//////////////////////////////////////////////////////////////////////////
	// 【追加】
	//////////////////////////////////////////////////////////////////////////
	public FieldHuman.HUMAN_DATA[] GetHumanDataTbl( ref int ioSize )
	{
		// A chapter past the end of ChapterInitNpcProcTbl is written back into PlayerParam as
		// Shiki_Day1, so this call can change the player's chapter.
		if( ChapterNpcFile.ChapterInitNpcProcTbl.Length <= (int)PlayerParam.GetPlayerParam.ChapterID ){
			PlayerParam.GetPlayerParam.ChapterID = PlayerParam.eChapterType.Shiki_Day1;
		}
		// Each entry is a delegate that returns its chapter's human table and sets ioSize, which
		// S_NpcInit uses as its loop count.
		return ChapterNpcFile.ChapterInitNpcProcTbl[ (int)PlayerParam.GetPlayerParam.ChapterID ]( ref ioSize);
	}
	
	///////////////////////////////////////
	// ステートマシーン ゾーン
	////////////////////////////////////////
	StateFuncs		mStateFunc;

	/// <summary>
	/// Registers this as the static instance and builds the three states; only Setup is given a
	/// second function, State_Setup_Init.
	/// </summary>
	private void Awake()
	{
		mFieldHumanGrpMgr = this;

		mStateFunc = new StateFuncs();
		mStateFunc.Add( new StateFuncs.StateFuncBase( "Setup",  State_Setup, State_Setup_Init ) );
		mStateFunc.Add( new StateFuncs.StateFuncBase( "Ready",  State_Ready,  null ) );
		mStateFunc.Add( new StateFuncs.StateFuncBase( "Main",   State_Main,   null ) );
	}
	
	/// <summary>
	/// Empties mHumanList and enters Setup, so placement happens in State_Setup during an Update.
	/// </summary>
	private void Start ()
	{
		mCanPutHuman = true;
		
		for(int	i = 0 ;i < POLY_MAX ;i ++){
			mHumanList[i] = null;
		}
		
		mStateFunc.SetState( "Setup" );
    }
	
	private void Update ()
	{
		mStateFunc.Update();
	}
	
	/// <summary>
	/// Setup moves straight to Ready, so this is true once State_Setup has placed everyone and
	/// until DoStart switches to Main.
	/// </summary>
	public bool IsSetupEnd()
	{
		return mStateFunc.GetStateName() == "Ready";
	}
	
	/// <summary>
	/// Same test as IsSetupEnd; after MapChange it becomes true again once Setup has rerun.
	/// </summary>
	public bool IsMapChangeEnd()
	{
		return mStateFunc.GetStateName() == "Ready";
	}
	
	/// <summary>
	/// Humans' Update is only called in Main, so nothing updates them between Ready and this call.
	/// </summary>
	public void DoStart()
	{
		mStateFunc.SetState( "Main" );
	}
	
	/// <summary>
	/// Drops every human and reruns Setup, which calls S_NpcInit again. mPolyMax is reset there,
	/// and mCanPutHuman is reset here.
	/// </summary>
	public void MapChange()
	{
		S_NpcTerm();
		mCanPutHuman = true;
		mStateFunc.SetState( "Setup" );
	}

	private void State_Setup_Init()
	{
            FieldMapEnmSet.FLD_GetEnmParty( FieldNoiseSymbolCnt.SYMBOL_CNT_KIND.NORMAL );
            FieldNSymbol.NSYMBOL_KIND nsKind = FieldBtlEnmSmb.Fld_BtlEnmSmb_GetSymbolKind( FieldBtlEnmSmb.SYMBOL_RESULT_STATE.AVOID_SYMBOL_KIND );
	}
	
	/// <summary>
	/// Places everything within one Update and moves straight to Ready.
	/// </summary>
	private void State_Setup()
	{
		S_NpcInit();
		mStateFunc.SetState( "Ready" );
	}
	
	private void State_Ready()
	{
		
	}
	
	private void State_Main()
	{
		int	i;
		
		// Walks all POLY_MAX slots and skips nulls, rather than stopping at mPolyMax.
		for(i = 0 ;i < POLY_MAX ;i ++){
			if(mHumanList[i] != null){
				mHumanList[i].Update();
			}
		}
		
	}

	//
	// 配置
	public void S_PutHuman(Vector2 inPos, int inGrp, FieldHuman.HUMAN_DATA inHuman, int inAng, FieldHumanTbl.ETBL inTbl, int inIdx, Color inCol, bool inIsUseSingleSprite=false)
	{
		// Non-line placement: no route table, route counts 0 and a zero destination.
		Vector2 dst = Vector2.zero;
		S_PutHuman2(inPos, inGrp, inHuman, null, 0,0, inAng, dst, inTbl, inIdx, inCol, inIsUseSingleSprite);
	}

	/// <summary>
	/// Appends into the next free slot at mPolyMax and never reuses slots; once POLY_MAX (100)
	/// humans exist, mCanPutHuman turns false and later calls are silently dropped until the object
	/// starts again or the map changes. Speed is (0.75 + [0,0.2)) * 60, so 45 to just under 57 per second.
	/// </summary>
	public void S_PutHuman2(Vector2 inPos, int inGrp, FieldHuman.HUMAN_DATA inHuman, FieldNpcLineData.NPC_LINE_DATA[] inData, int lineMax, int lineNum, int inAng, Vector2 inDst, FieldHumanTbl.ETBL inTbl, int inIdx, Color inCol,bool inIsUseSingleSprite=false)
	{
		if(mCanPutHuman == true){

			float	speed = (0.75f + UnityEngine.Random.Range(0.0f, 0.2f)) * 60f;
			// The slot index is also passed to Put as the human's number.
			mHumanList[mPolyMax] = new FieldHuman();
			mHumanList[mPolyMax].Put(inPos, mPolyMax, inHuman, inGrp, speed, inData, inAng, lineMax, lineNum, inDst, inTbl, inIdx, inCol, inIsUseSingleSprite);
			mPolyMax++;
			if(mPolyMax >= POLY_MAX){
				mCanPutHuman = false;
			}
		}
	}
	
	/// <summary>
	/// Same test as Fld_InitNpc_isBrandMapMes, except that the upper range ends at 1459 instead of
	/// 1457.
	/// </summary>
	public static bool isBrandMapMes(int inWideScan)
	{
		if(480 <= inWideScan && inWideScan <= 789){
			return true;
		}
		if(1066 <= inWideScan && inWideScan <= 1459){
			return true;
		}
		return false;
	}
	/// <summary>
	/// Returns the first human, in placement order, that reports a talk touch, or -1. It reads
	/// slots 0 to mPolyMax - 1 without a null check, so it must not run between S_NpcTerm and the
	/// next S_NpcInit, when those slots are null.
	/// </summary>
	public int S_isHumanTalkTouch()
	{
		int i;
		for(i = 0 ;i < mPolyMax ;i ++){
			if(mHumanList[i].TaskFldHuman_IsTalkTouch()){
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// i must be a filled slot, such as a non-negative result of S_isHumanTalkTouch; the caller has
	/// to handle -1.
	/// </summary>
	public int GetHumanTalk(int i)
	{
		return mHumanList[i].TaskFldHuman_GetTalk();
	}

	/// <summary>
	/// Same index rule as GetHumanTalk.
	/// </summary>
	public float GetHumanPosY(int i)
	{
		return mHumanList[i].TaskFldHuman_GetPosY();
	}

	/// <summary>
	/// Scatters NPCs. The budget is NpcNum * inRate / 100 minus humans already placed, floored at
	/// 0: NpcNum 30, rate 100 and mPolyMax 5 give 25.
	/// </summary>
	public void S_radiationNpc(int inRate)
	{
		Vector2 pos;
		
		int	i;
		int	grp;
		int	max;
		int	r;
		int	num = 0;
		
		max = Global.GetFieldParam().NpcNum[Global.GetFieldParam().FldMap];
		max = max * inRate / 100;
		max -= mPolyMax;
		if(max < 0){
			max = 0;
		}
		
		for(i = 0 ;i < max ;i ++){
			r = 0;
			FieldHuman.HUMAN_DATA	data = null;
			
			int	anm;
			// Every third non-scannable NPC adds one to the budget. With a budget of 9 and every
			// roll non-scannable, as in Beat_Day7, max grows at i = 2, 5, 8 and 11 to reach 13,
			// and 13 NPCs are placed.
			if(S_isNotScan()){
				num ++;

				if(num >= 3){
					max += 1;
					num = 0;
				}
				anm = (int)FieldHuman.MOVE_TYPE.STOP;
				// Standing NPCs go anywhere in x 0 to 2030 and y -60 to 593.6.
				pos.x = UnityEngine.Random.Range(000.0f, 2030.0f);
				pos.y = UnityEngine.Random.Range(-060.0f, 593.6f);
			}
			else{
				anm = (int)FieldHuman.MOVE_TYPE.WALK;
				Vector2 playerpos = Global.GetFieldParam().PlayerPos;
				// Walkers start within 480 of the player's x (int range -480 to 479) and at y -30
				// to 569.
				pos.x =  playerpos.x + UnityEngine.Random.Range(-480, 480);
				pos.y = UnityEngine.Random.Range(-030, 570);
				while(pos.y > 570){
					pos.y = UnityEngine.Random.Range(-030, 570);
					r ++;
					if(r == 99){
						pos.y = UnityEngine.Random.Range(-030, 570);
					}
				}
			}
			FieldHumanTbl.ETBL	ioTbl = FieldHumanTbl.ETBL.RDM_A;
			int	ioTblIdx = 0;
			grp = S_GetGrp(i, ref ioTbl, ref ioTblIdx);
			data = new FieldHuman.HUMAN_DATA(0, 0, pos.x, pos.y, grp, anm, 0, -2, -2, false);
			// Only walkers may get a message, capped at 6 shown.
			if(anm != (int)FieldHuman.MOVE_TYPE.STOP){
				S_SetMes(grp, ref  data, 6);
			}
			// Each one gets a random facing angle from -180 to 179.
			S_PutHuman(pos, grp, data, UnityEngine.Random.Range(-180, 180), ioTbl, ioTblIdx, Color.white, false);
		}
	}
	
	/// <summary>
	/// Places NPCs along the map's line routes.
	/// </summary>
	public void S_lineNpc(int inRate)
	{
		Vector2	pos;
		int	i;
		int	j;
		int	grp;
		int	max;							// 全npc数
		int	maxNum;
		
		max = Global.GetFieldParam().NpcNum[Global.GetFieldParam().FldMap];
		max = max * inRate / 100;
		max -= mPolyMax;
		// Only a negative budget returns here; zero goes on to the second subtraction below.
		if(max < 0){
			return;
		}
		
		if( Global.GetFieldParam().FldMap >= FieldNpcLineData.lineMapTbl.Length ){ return; }

		FieldNpcLineData.NPC_LINE_DATA[] tbl = FieldNpcLineData.lineMapTbl[Global.GetFieldParam().FldMap];
		if( tbl == null ){ return; }

		maxNum = tbl.Length;
		
		// mPolyMax is subtracted a second time, so the loop count is NpcNum * inRate / 100 minus
		// twice mPolyMax. For example 30, rate 100 and 4 placed give 22, and a negative count runs
		// no iterations.
		max -= mPolyMax;
		
		for(i = 0 ;i < max ;i ++){
			// j cycles through the routes forward, then backward. With 3 routes, i = 0, 1, 2 give
			// j 0, 1, 2, and i = 3, 4, 5 give -3, -2, -1, which read routes -j - 1 = 2, 1, 0 with
			// src and dst swapped.
			j = i % (maxNum * 2);
			if(j >= maxNum ){
				j -= (maxNum * 2);
			}
			Vector2	dst;
			Vector2	src;
			if(j < 0){
	            // Each end gets a random offset of 0 up to its error amount on each axis.
	            src = new Vector2(tbl[-j-1].dst.x + UnityEngine.Random.Range(0.0f, tbl[-j-1].dstError.x)
	                            , tbl[-j-1].dst.y + UnityEngine.Random.Range(0.0f, tbl[-j-1].dstError.y));

	            dst = new Vector2(tbl[-j-1].src.x + UnityEngine.Random.Range(0.0f, tbl[-j-1].srcError.x)
								  , tbl[-j-1].src.y + UnityEngine.Random.Range(0.0f, tbl[-j-1].srcError.y));
	        }
	        else{
	            src = new Vector2(tbl[j].src.x + UnityEngine.Random.Range(0.0f, tbl[j].srcError.x)
	                              , tbl[j].src.y + UnityEngine.Random.Range(0.0f, tbl[j].srcError.y));
				
	            dst = new Vector2(tbl[j].dst.x + UnityEngine.Random.Range(0.0f, tbl[j].dstError.x) 
	                            , tbl[j].dst.y + UnityEngine.Random.Range(0.0f, tbl[j].dstError.y));
	        }

			// Starts the NPC a random distance from src toward dst. The angle is cut to whole
			// degrees, so the start can sit slightly off the exact line. Example: dx 300 and dy
			// 400 give a length of 500 and 53 degrees.
			int dy = (int)(dst.y - src.y);
			int dx = (int)(dst.x - src.x);
			int dist = (int)Mathf.Sqrt(dx * dx + dy * dy);
			// int Random.Range excludes its top, so the distance is 0 to length - 1, and a length
			// of 0 gives 0.
			dist = UnityEngine.Random.Range(0, dist);
			int deg = (int)(Mathf.Atan2(dy, dx) * Mathf.Rad2Deg);

			pos.x = (src.x + (Mathf.Cos(deg * Mathf.Deg2Rad) * dist));
			pos.y = (src.y + (Mathf.Sin(deg * Mathf.Deg2Rad) * dist));
			
			FieldHumanTbl.ETBL	ioTbl = FieldHumanTbl.ETBL.RDM_A;
			int	ioTblIdx = 0;
			grp = S_GetGrp(i, ref ioTbl, ref ioTblIdx);

			// Line walkers use MOVE_TYPE.LINE unless the not-scan roll makes them stand still.
			FieldHuman.HUMAN_DATA data = new FieldHuman.HUMAN_DATA(0, 0, pos.x, pos.y, grp, (int)FieldHuman.MOVE_TYPE.LINE, 0, -2, -2, false);
			if(S_isNotScan() == true){
				data.moveType = (int)FieldHuman.MOVE_TYPE.STOP;
				data.wideScan = -2;
				data.detailScan = -2;
			}
			else{
				S_SetMes(grp, ref data, 15);
			}
			
			// The route table, its length, the signed route index j, the angle and dst are passed
			// on to FieldHuman.Put.
			S_PutHuman2(pos, grp, data, tbl, maxNum, j, deg, dst, ioTbl, ioTblIdx, Color.white, false);
		}
	}

	/// <summary>
	/// Tells each human to leave, then deactivates this GameObject, which stops its Update and with
	/// it the state machine.
	/// </summary>
	public void Leave()
	{
		int	i;
		for(i = 0 ;i < POLY_MAX ;i ++){
			if(mHumanList[i] != null){
				mHumanList[i].Leave();
			}
		}
		base.gameObject.active = false;
	}
	
	/// <summary>
	/// Passes the scan on or off flag to every placed human.
	/// </summary>
	public void Scan(bool inIsScan)
	{
		for(int	i = 0 ;i < POLY_MAX ;i ++){
			if(mHumanList[i] != null){
				mHumanList[i].Scan(inIsScan);
			}
		}
	}
	
	/// <summary>
	/// Places the PDLC NPC only on the PDLC_CE001001 map and in chapters from PDLC_Day1 on. It runs
	/// first among S_NpcInit's extra placers, so it counts against their budgets.
	/// </summary>
	private void S_PDLCNpc()
	{
		if( Global.GetFieldParam().FldMap != (int)FieldManager.eMAP.PDLC_CE001001 ){ return; }
		if( (int)PlayerParam.GetPlayerParam.ChapterID < (int)PlayerParam.eChapterType.PDLC_Day1 ){ return; }
		
		S_PutHuman( cPDLCHumanData.pos, cPDLCHumanData.grp, cPDLCHumanData, 0, FieldHumanTbl.ETBL.RDM_A, 0, Color.white, true);
	}
}
