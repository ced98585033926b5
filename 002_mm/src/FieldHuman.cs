/*
 * Models one field NPC: its sprite, how it moves, its talk icon and its scan-bubble sequence. Put
 * copies the placement data into mArg and calls create, which picks a facing and a move procedure
 * from moveType and builds the sprites. After that, each Update call runs S_FuncMain while the
 * state is USE. S_FuncMain moves the NPC, shows or removes the talk icon, tests the scan circle
 * and ToEvent traps, flips idle NPCs, and drives the Kirakira sequence that ends by placing a
 * FieldScanFukidasi. Leave only hides the sprites; Term frees the icon, destroys both sprites and
 * returns the NPC to IDLE.
 */
using UnityEngine;
using System;

public class FieldHuman{
    //固定値
	public const	int		W_MOYA			= 0x10000;	// [もや]
	/// <summary>
	/// Marks "no wide scan choice". The respawn and line-restart code resets wideScan to this
	/// value, and Kirakira_Main does nothing while wideScan holds it.
	/// </summary>
	public const	int		W_NODISP		= -2;		// ワイドスキャン
	public const	int		D_NODISP		= -2;		// ディテールスキャン
	/// <summary>
	/// The string constructor of HUMAN_DATA stores this in both scan fields. Kirakira_Main then
	/// passes wideStr/detailStr to the bubble instead of numeric ids.
	/// </summary>
	public const	int		W_STR			= -100;		// ワイドスキャン文字列
	public const	int		D_STR			= -100;		// ディテールスキャン文字列

	public	const	int		FLD_EVENT_0		= 0;
	public	const	int		NPC_GRP_0		= 0;		// 0 NPC
	public	const	int		MOVE_TYPE_0		= 0;		// 0 STOP_RAND

	/// <summary>
	/// An idle STOP_RAND NPC flips after a countdown of STOP_FLIP_WAIT plus Random.Range(0,
	/// STOP_FLIP_RAND). That integer overload excludes its maximum, so the countdown lasts 600 to
	/// 1199 S_FuncMain calls.
	/// </summary>
	private	const	int		STOP_FLIP_WAIT	= 600;		// 反転間隔
	private const	int		STOP_FLIP_RAND	= 600;		// 反転間隔[ランダム]

	/// <summary>
	/// Half the width of the touch rectangle in S_isTouch. A quarter of it (12) becomes mPoly.w,
	/// the horizontal wrap margin.
	/// </summary>
	private const	float	XSIZE			= 48f;		// ポリゴン幅/2
	/// <summary>
	/// Scaled by the field scale, this gives the talk icon's height offset and part of the touch
	/// rectangle's height.
	/// </summary>
	private const	float	YSIZE			= 96f;		// ポリゴン高さ

	private const	float	UNDER_BLANK		= 4f;		//  足下の空き
	
	/// <summary>
	/// Becomes mPoly.h, the vertical margin used when a radiating NPC wraps past the top or bottom
	/// of the view.
	/// </summary>
	private const	float	HEIGHT			= 92f;		// ポリゴン高さ
	private const	float	WIDTH			= 24f;		// ポリゴン幅

	/// <summary>
	/// Offset added above mPos, times the field scale, for both the Kirakira sprite and the bubble
	/// position.
	/// </summary>
	private const	int		cKirakiraYAdd	= 70;

	/// <summary>
	/// Created only when grp_num is not -1, so Leave, Term and Scan check it for null.
	/// </summary>
	private	PackedSprite		mNpcSprite;
	private	PackedSprite		mKirakiraSprite;
	private	Color				mCol;
	/// <summary>
	/// mTbl and mTblIdx choose the prefab file and the animation indices through FieldHumanTbl,
	/// unless single-sprite mode is on.
	/// </summary>
	private	FieldHumanTbl.ETBL	mTbl;
	private	int					mTblIdx;
	/// <summary>
	/// When true, the prefab and animation come straight from cNpcSprite[grp_num] instead of the
	/// FieldHumanTbl entry.
	/// </summary>
	private	bool				mIsUseSingleSprite;
	private	Vector2				mDispPos;
	/// <summary>
	/// Current field position. mArg.pos only seeds it in create, and every later movement writes
	/// here.
	/// </summary>
	private	Vector2				mPos;
	private	bool				mIsFlip;
	private	bool				mIsWideDisp;
	/// <summary>
	/// Wrap margins built in create: w = 48 × 0.25 = 12 and h = 92.
	/// </summary>
	private	HUMANPOLY			mPoly;
	/// <summary>
	/// False when grp_num is -1, which means no sprite. It gates the idle flip countdown.
	/// </summary>
	private	bool				mIsAnm;
	/// <summary>
	/// Result of S_FukidasiCheck: 1 inside the scan circle, 0 outside.
	/// </summary>
	private	float				mCercle;
	private	float				mWgt;
	private	int					mStopFlipCnt;
	/// <summary>
	/// mCnt is recomputed each frame as mFrame × 60, so it counts down in sixtieths of a second by
	/// real time rather than by frame count.
	/// </summary>
	private	int					mCnt;
	private	float				mFrame;
	/// <summary>
	/// Kirakira state: -1 inactive, 0 waiting for the entry delay, 1 waiting for animation 39 to
	/// finish.
	/// </summary>
	private	int					mSeq;
	private	bool				mIsShadow;
	private	float				mXAng;
	private	float				mYAng;
	/// <summary>
	/// Defaults to IDLE, so Update does nothing until Put is called.
	/// </summary>
	private	ESTATE				mState;
	public	ARG					mArg = new ARG();
	/// <summary>
	/// Handle returned by FieldTalkIcon.Entry; -1 means no icon is shown. Every path that releases
	/// the icon resets it to -1.
	/// </summary>
	private	int					mTalkIcon = -1;

    //NPC表示種別定義
	public class NPC_SPRITE{
		/// <summary>
		/// Prefab name under Prefabs/NPC. In cNpcSprite the first 162 entries are 27 NPCza prefabs
		/// × 6 types, and type is the animation index played in single-sprite mode.
		/// </summary>
		public	string	name;
		public	int		type;
		public NPC_SPRITE(string inName, int inType){ name = inName; type = inType; }
	}
	
    //NPC表示情報（生成したint値をNPCリストの番号とする）
	public static readonly NPC_SPRITE[] cNpcSprite = new NPC_SPRITE[]{
		new NPC_SPRITE("NPCza_001",0), new NPC_SPRITE("NPCza_001",1),
		new NPC_SPRITE("NPCza_001",2),new NPC_SPRITE("NPCza_001",3),
		new NPC_SPRITE("NPCza_001",4),new NPC_SPRITE("NPCza_001",5),
		new NPC_SPRITE("NPCza_002",0),new NPC_SPRITE("NPCza_002",1),
		new NPC_SPRITE("NPCza_002",2),new NPC_SPRITE("NPCza_002",3),
		new NPC_SPRITE("NPCza_002",4),new NPC_SPRITE("NPCza_002",5),
		new NPC_SPRITE("NPCza_003",0),new NPC_SPRITE("NPCza_003",1),
		new NPC_SPRITE("NPCza_003",2),new NPC_SPRITE("NPCza_003",3),
		new NPC_SPRITE("NPCza_003",4),new NPC_SPRITE("NPCza_003",5),
		new NPC_SPRITE("NPCza_004",0),new NPC_SPRITE("NPCza_004",1),
		new NPC_SPRITE("NPCza_004",2),new NPC_SPRITE("NPCza_004",3),
		new NPC_SPRITE("NPCza_004",4),new NPC_SPRITE("NPCza_004",5),
		new NPC_SPRITE("NPCza_005",0),new NPC_SPRITE("NPCza_005",1),
		new NPC_SPRITE("NPCza_005",2),new NPC_SPRITE("NPCza_005",3),
		new NPC_SPRITE("NPCza_005",4),new NPC_SPRITE("NPCza_005",5),
		new NPC_SPRITE("NPCza_006",0),new NPC_SPRITE("NPCza_006",1),
		new NPC_SPRITE("NPCza_006",2),new NPC_SPRITE("NPCza_006",3),
		new NPC_SPRITE("NPCza_006",4),new NPC_SPRITE("NPCza_006",5),
		new NPC_SPRITE("NPCza_007",0),new NPC_SPRITE("NPCza_007",1),
		new NPC_SPRITE("NPCza_007",2),new NPC_SPRITE("NPCza_007",3),
		new NPC_SPRITE("NPCza_007",4),new NPC_SPRITE("NPCza_007",5),
		new NPC_SPRITE("NPCza_008",0),new NPC_SPRITE("NPCza_008",1),
		new NPC_SPRITE("NPCza_008",2),new NPC_SPRITE("NPCza_008",3),
		new NPC_SPRITE("NPCza_008",4),new NPC_SPRITE("NPCza_008",5),
		new NPC_SPRITE("NPCza_009",0),new NPC_SPRITE("NPCza_009",1),
		new NPC_SPRITE("NPCza_009",2),new NPC_SPRITE("NPCza_009",3),
		new NPC_SPRITE("NPCza_009",4),new NPC_SPRITE("NPCza_009",5),
		new NPC_SPRITE("NPCza_010",0),new NPC_SPRITE("NPCza_010",1),
		new NPC_SPRITE("NPCza_010",2),new NPC_SPRITE("NPCza_010",3),
		new NPC_SPRITE("NPCza_010",4),new NPC_SPRITE("NPCza_010",5),
		new NPC_SPRITE("NPCza_011",0),new NPC_SPRITE("NPCza_011",1),
		new NPC_SPRITE("NPCza_011",2),new NPC_SPRITE("NPCza_011",3),
		new NPC_SPRITE("NPCza_011",4),new NPC_SPRITE("NPCza_011",5),
		new NPC_SPRITE("NPCza_012",0),new NPC_SPRITE("NPCza_012",1),
		new NPC_SPRITE("NPCza_012",2),new NPC_SPRITE("NPCza_012",3),
		new NPC_SPRITE("NPCza_012",4),new NPC_SPRITE("NPCza_012",5),
		new NPC_SPRITE("NPCza_013",0),new NPC_SPRITE("NPCza_013",1),
		new NPC_SPRITE("NPCza_013",2),new NPC_SPRITE("NPCza_013",3),
		new NPC_SPRITE("NPCza_013",4),new NPC_SPRITE("NPCza_013",5),
		new NPC_SPRITE("NPCza_014",0),new NPC_SPRITE("NPCza_014",1),
		new NPC_SPRITE("NPCza_014",2),new NPC_SPRITE("NPCza_014",3),
		new NPC_SPRITE("NPCza_014",4),new NPC_SPRITE("NPCza_014",5),
		new NPC_SPRITE("NPCza_015",0),new NPC_SPRITE("NPCza_015",1),
		new NPC_SPRITE("NPCza_015",2),new NPC_SPRITE("NPCza_015",3),
		new NPC_SPRITE("NPCza_015",4),new NPC_SPRITE("NPCza_015",5),
		new NPC_SPRITE("NPCza_016",0),new NPC_SPRITE("NPCza_016",1),
		new NPC_SPRITE("NPCza_016",2),new NPC_SPRITE("NPCza_016",3),
		new NPC_SPRITE("NPCza_016",4),new NPC_SPRITE("NPCza_016",5),
		new NPC_SPRITE("NPCza_017",0),new NPC_SPRITE("NPCza_017",1),
		new NPC_SPRITE("NPCza_017",2),new NPC_SPRITE("NPCza_017",3),
		new NPC_SPRITE("NPCza_017",4),new NPC_SPRITE("NPCza_017",5),
		new NPC_SPRITE("NPCza_018",0),new NPC_SPRITE("NPCza_018",1),
		new NPC_SPRITE("NPCza_018",2),new NPC_SPRITE("NPCza_018",3),
		new NPC_SPRITE("NPCza_018",4),new NPC_SPRITE("NPCza_018",5),
		new NPC_SPRITE("NPCza_019",0),new NPC_SPRITE("NPCza_019",1),
		new NPC_SPRITE("NPCza_019",2),new NPC_SPRITE("NPCza_019",3),
		new NPC_SPRITE("NPCza_019",4),new NPC_SPRITE("NPCza_019",5),
		new NPC_SPRITE("NPCza_020",0),new NPC_SPRITE("NPCza_020",1),
		new NPC_SPRITE("NPCza_020",2),new NPC_SPRITE("NPCza_020",3),
		new NPC_SPRITE("NPCza_020",4),new NPC_SPRITE("NPCza_020",5),
		new NPC_SPRITE("NPCza_021",0),new NPC_SPRITE("NPCza_021",1),
		new NPC_SPRITE("NPCza_021",2),new NPC_SPRITE("NPCza_021",3),
		new NPC_SPRITE("NPCza_021",4),new NPC_SPRITE("NPCza_021",5),
		new NPC_SPRITE("NPCza_022",0),new NPC_SPRITE("NPCza_022",1),
		new NPC_SPRITE("NPCza_022",2),new NPC_SPRITE("NPCza_022",3),
		new NPC_SPRITE("NPCza_022",4),new NPC_SPRITE("NPCza_022",5),
		new NPC_SPRITE("NPCza_023",0),new NPC_SPRITE("NPCza_023",1),
		new NPC_SPRITE("NPCza_023",2),new NPC_SPRITE("NPCza_023",3),
		new NPC_SPRITE("NPCza_023",4),new NPC_SPRITE("NPCza_023",5),
		new NPC_SPRITE("NPCza_024",0),new NPC_SPRITE("NPCza_024",1),
		new NPC_SPRITE("NPCza_024",2),new NPC_SPRITE("NPCza_024",3),
		new NPC_SPRITE("NPCza_024",4),new NPC_SPRITE("NPCza_024",5),
		new NPC_SPRITE("NPCza_025",0),new NPC_SPRITE("NPCza_025",1),
		new NPC_SPRITE("NPCza_025",2),new NPC_SPRITE("NPCza_025",3),
		new NPC_SPRITE("NPCza_025",4),new NPC_SPRITE("NPCza_025",5),
		new NPC_SPRITE("NPCza_026",0),new NPC_SPRITE("NPCza_026",1),
		new NPC_SPRITE("NPCza_026",2),new NPC_SPRITE("NPCza_026",3),
		new NPC_SPRITE("NPCza_026",4),new NPC_SPRITE("NPCza_026",5),
		new NPC_SPRITE("NPCza_027",0),new NPC_SPRITE("NPCza_027",1),
		new NPC_SPRITE("NPCza_027",2),new NPC_SPRITE("NPCza_027",3),
		new NPC_SPRITE("NPCza_027",4),new NPC_SPRITE("NPCza_027",5),

		new NPC_SPRITE("NPC_00",0),
		new NPC_SPRITE("NPC_01",0),
		new NPC_SPRITE("NPC_02",0),
		new NPC_SPRITE("NPC_03",0),
		new NPC_SPRITE("NPC_04",0),
		new NPC_SPRITE("NPC_05",0),
		new NPC_SPRITE("NPC_06",0),
		new NPC_SPRITE("NPC_07",0),
		new NPC_SPRITE("NPC_08",0),
		new NPC_SPRITE("NPC_09",0),
		new NPC_SPRITE("NPC_10",0),
		new NPC_SPRITE("NPC_11",0),
		new NPC_SPRITE("NPC_12",0),
		new NPC_SPRITE("NPC_13",0),
		new NPC_SPRITE("NPC_14",0),
		new NPC_SPRITE("NPC_15",0),
		new NPC_SPRITE("NPC_16",0),
		new NPC_SPRITE("GPC_01",0),
		new NPC_SPRITE("GPC_02",0),
		new NPC_SPRITE("GPC_03",0),
		new NPC_SPRITE("GPC_04",0),
		new NPC_SPRITE("GPC_05",0),
		new NPC_SPRITE("GPC_06",0),
		new NPC_SPRITE("GPC_07",0),
		new NPC_SPRITE("GPC_08",0),
		new NPC_SPRITE("GPC_09",0),
		new NPC_SPRITE("GPC_10",0),
		new NPC_SPRITE("GPC_11",0),
		new NPC_SPRITE("GPC_12",0),
		new NPC_SPRITE("GPC_13",0),
		new NPC_SPRITE("GPC_14",0),
		new NPC_SPRITE("EVC_00",0),
		new NPC_SPRITE("EVC_01",0),
		new NPC_SPRITE("EVC_02",0),
		new NPC_SPRITE("EVC_03",0),
		new NPC_SPRITE("EVC_04",0),
		new NPC_SPRITE("EVC_05",0),
		new NPC_SPRITE("EVC_06",0),
		new NPC_SPRITE("EVC_07",0),
		new NPC_SPRITE("EVC_08",0),
		new NPC_SPRITE("EVC_11",0),
		new NPC_SPRITE("EVC_12",0),
		new NPC_SPRITE("EVC_13",0),
		new NPC_SPRITE("NPCha_002",0),
		new NPC_SPRITE("GPC_10",0),
	};

	/// <summary>
	/// Row per NPC group 0–26; columns follow the ANM enum order, and -1 means the group has no
	/// such animation.
	/// </summary>
	public	int[,]			NPC_Anm	=	{
	//		U_STOP,U_WALK,UL_STOP,UL_WALK,DL_STOP,DL_WALK,D_STOP,D_WALK,S_1,S_2
			{ -1,	6,	  -1,	4,	  0,	2,    -1,   -1,   -1,  -1}, // 0
			{ -1,   -1,   -1,	4,	  0,	2,    -1,   6,    -1,  -1}, // 1
			{ -1,   8,    -1,	4,	  0,	2,    -1,   6,    10,  11}, // 2
			{ -1,	-1,	  -1,	4,	  0,	2,    -1,   -1,   -1,  -1}, // 3
			{ -1,	-1,	  -1,	4,	  0,	2,    -1,   6,	  8,   -1}, // 4
			{ -1,	-1,	  -1,	4,	  0,	2,    -1,   6,	  8,   -1}, // 5
			{ -1,	-1,	  -1,	4,	  0,	2,    -1,   -1,   -1,  -1}, // 6
			{ -1,	6,	  -1,	4,	  0,	2,    -1,   -1,	  -1,  -1}, // 7
			{ -1,	6,	  -1,	4,	  0,	2,    -1,   -1,	  -1,  -1}, // 8
			{ -1,	-1,	  -1,	4,	  0,	2,    -1,   -1,	  -1,  -1}, // 9
			{ -1,	-1,	  -1,	4,	  0,	2,    -1,   -1,	  6,   -1}, //10
			{ -1,	-1,	  -1,	4,	  0,	2,    -1,   -1,	  -1,  -1}, //11
			{ -1,	-1,	  -1,	4,	  0,	2,    -1,   -1,	  -1,  -1}, //12
			{ -1,	-1,	  -1,	4,	  0,	2,    -1,   -1,	  6,   -1}, //13
			{ -1,	-1,	  -1,	4,	  0,	2,    -1,   -1,	  -1,  -1}, //14
			{ -1,	-1,	  -1,	4,	  0,	2,    -1,   -1,	  -1,  -1}, //15
			{ -1,	-1,	  -1,	4,	  0,	2,    -1,   -1,	  6,   -1}, //16
			{ -1,	-1,	  -1,	4,	  0,	2,    -1,   -1,	  -1,  -1}, //17
			{ -1,	-1,	  -1,	4,	  0,	2,    -1,   -1,	  -1,  -1}, //18
			{ -1,	-1,	  -1,	4,	  0,	2,    -1,   -1,	  -1,  -1}, //19
			{ -1,	-1,	  -1,	4,	  0,	2,    -1,   -1,	  -1,  -1}, //20
			{ -1,	-1,	  -1,	4,	  0,	2,    -1,   -1,	  -1,  -1}, //21
			{ -1,	-1,	  -1,	4,	  0,	2,    -1,   -1,	  -1,  -1}, //22
			{ -1,	-1,	  -1,	4,	  0,	2,    -1,   -1,	  -1,  -1}, //23
			{ -1,	-1,	  -1,	4,	  0,	2,    -1,   -1,	  -1,  -1}, //24
			{ -1,	-1,	  -1,	4,	  0,	2,    -1,   -1,	  -1,  -1}, //25
			{ -1,	-1,	  -1,	4,	  0,	2,    -1,   -1,	  -1,  -1}, //26
		};

    //移動種別定義
	public enum MOVE_TYPE{
		/// <summary>
		/// Values below MOVE (9) are stationary, and S_Move returns early for them. Only MOVE_LINE
		/// and MOVE_RADIATION get a move procedure in create.
		/// </summary>
		STOP_RAND			= 0,

		STOP_L				= 1,
		STOP_R				= 2,

		STOOP_RED_LIGHT		= 3,

		STOP_L_DIRECTION	= 4,
		STOP_R_DIRECTION	= 5,

		STOP_ARROW_U		= 6,
		STOP_ARROW_D		= 7,

		/// <summary>
		/// A trap NPC. When the player touches it outside the scan circle, S_FuncMain turns it into
		/// STOP_RAND and starts event "talk".
		/// </summary>
		ToEvent				= 8,

		MOVE				= 9,
		MOVE_LINE			= 9,
		MOVE_RADIATION		= 10,

		/// <summary>
		/// Aliases: STOP equals STOP_RAND, WALK equals MOVE_RADIATION, and LINE, MOVE and MOVE_LINE
		/// all equal 9.
		/// </summary>
		STOP = STOP_RAND, WALK = MOVE_RADIATION, LINE = MOVE_LINE,
	}
	
    //スプライト種別定義
	public enum SPR_TYPE{
		NORMAL,
		VARIATION,
	}

	/// <summary>
	/// Its order matches the columns of NPC_Anm.
	/// </summary>
	public enum ANM{
		U_STOP,
		U_WALK,
		UL_STOP,
		UL_WALK,
		DL_STOP,
		DL_WALK,
		D_STOP,
		D_WALK,

		S_1,
		S_2,
	};

	private enum ESTATE{
		IDLE,
		USE,
	}

    //引数情報
    public class ARG
    {
        public Vector2						pos;
        public int							poly_num;
        public FieldHuman.HUMAN_DATA		human;
        public int							grp_num;
        public float						speed;
        /// <summary>
        /// Line table used by S_MapCheckLine. A non-negative lineNum walks pData[lineNum] from src
        /// to dst; a negative one walks pData[-lineNum-1] from dst to src.
        /// </summary>
        public FieldNpcLineData.NPC_LINE_DATA[]		    pData;
		public int							lineMax;
		public int							lineNum;
		/// <summary>
		/// Heading in whole degrees, measured like Atan2. 90 moves toward larger y, which this code
		/// treats as up, and 0 moves toward larger x.
		/// </summary>
		public int							ang;
		public Vector2						dst;

        /// <summary>
        /// Defaults: poly_num -1, zero speed and angle, and no line data.
        /// </summary>
        public ARG()
        {
            pos = Vector2.zero;
            poly_num = -1;
            grp_num = 0;
            speed = 0;
			lineMax = lineNum = 0;
			ang = 0;
			dst = Vector2.zero;
        }
    };

    //表示情報
    public class HUMAN_DATA
    {
        public Vector2	pos;    //表示位置
        public int		grp;    //表示グループ
        public int		moveType;   //移動タイプ
        /// <summary>
        /// 0 means the NPC cannot be talked to. For ToEvent NPCs the same value is the event id
        /// passed to S_SetEventEx.
        /// </summary>
        public int		talk;
        /// <summary>
        /// Message ids. Whenever they are re-rolled, detailScan is set to wideScan + 1.
        /// </summary>
        public int		detailScan;
        public int		wideScan;
        public UInt32	checkflag;  //表示条件に必要なフラグ
        public UInt32	equalflag;  //復帰条件に必要なフラグ
        public String	wideStr;    //ワイドスキャン選択肢文字列
        public String	detailStr;
		public bool		isBattleFlagSet;//関連フラグを変更するか

		//戦闘復帰フラグ必要
        public HUMAN_DATA(UInt32 inCheckFlg, UInt32 inEqualFlg, float inX, float inY, int inGrp, int inMoveType, int inTalk, int inWideScan, int inDetailScan,bool inIsBattleFlagSet=false)
        {
            // Numeric-message constructor; wideStr and detailStr stay null.
            pos.x       = inX;
            pos.y       = inY;
            grp         = inGrp;
            moveType    = inMoveType;
            talk        = inTalk;
            detailScan  = inDetailScan;
            wideScan    = inWideScan;
            detailStr   = null;
            wideStr     = null;
            checkflag   = inCheckFlg;
            equalflag   = inEqualFlg;
			isBattleFlagSet = inIsBattleFlagSet;
        }

		//戦闘復帰フラグ必要ではない
        public HUMAN_DATA(UInt32 inCheckFlg, UInt32 inEqualFlg, float inX, float inY, int inGrp, int inMoveType, int inTalk, String inWideStr, String inDetailStr)
        {
            pos.x       = inX;
            pos.y       = inY;
            grp         = inGrp;
            moveType    = inMoveType;
            talk        = inTalk;
            // The string constructor marks both ids with W_STR so Kirakira_Main sends the strings.
            // D_STR has the same value.
            detailScan  = W_STR;
            wideScan    = W_STR;
            detailStr   = inDetailStr;
            wideStr     = inWideStr;
            checkflag   = inCheckFlg;
            equalflag   = inEqualFlg;
			isBattleFlagSet = false;
        }


		public HUMAN_DATA(HUMAN_DATA inData){
			// Copy constructor used by Put. Changes this NPC makes to moveType, talk or scan ids
			// therefore do not touch the caller's HUMAN_DATA. The string fields share references.
			pos         = new Vector2( inData.pos.x, inData.pos.y );
			grp         = inData.grp;
            moveType    = inData.moveType;
            talk        = inData.talk;
            detailScan  = inData.detailScan;
            wideScan    = inData.wideScan;
            detailStr   = inData.detailStr;
            wideStr     = inData.wideStr;
            checkflag   = inData.checkflag;
            equalflag   = inData.equalflag;
			isBattleFlagSet = inData.isBattleFlagSet;
        }
    };

    //ポリゴン情報
	private class HUMANPOLY{
		/// <summary>
		/// Half-width and height margins used only by the wrap logic in S_isDisplayCheck.
		/// </summary>
		public	float	w;
		public	float	h;
		public HUMANPOLY(float inW, float inH){ w = inW; h = inH; }
	}
	
	//*************

	public FieldHuman()
	{
	}

	/// <summary>
	/// Per-frame entry point; it does nothing before Put or after Term.
	/// </summary>
	public void Update()
    {
        if(mState == ESTATE.IDLE)
            return;

        S_FuncMain();
    }
 
    //配置メソッド
	public void Put(Vector2 inPos, int inPolyNum, HUMAN_DATA inHuman, int inGrp, float inSpeed, FieldNpcLineData.NPC_LINE_DATA[] inData, int inAng, int inLineMax, int inLineNum, Vector2 inDst,FieldHumanTbl.ETBL inTbl,int inTblIdx,Color inCol,bool inIsUseSingleSprite = false )
    {
        // All arguments are stored before create runs, because create reads mArg.
        mState          = ESTATE.USE;
        mArg.pos        = inPos;
        mArg.poly_num   = inPolyNum;
        mArg.human      = new HUMAN_DATA(inHuman);
        mArg.grp_num    = inGrp;
        mArg.speed      = inSpeed;
        mArg.pData		= inData;
		mArg.ang		= inAng;
		mArg.lineMax	= inLineMax;
		mArg.lineNum	= inLineNum;
		mArg.dst		= inDst;
		mTbl			= inTbl;
		mTblIdx			= inTblIdx;
		mCol			= inCol;
		mIsUseSingleSprite = inIsUseSingleSprite;
        create();
    }

    //初期化メソッド
    private void create()
    {
        // Resets the per-placement state, so a reused instance starts fresh on each Put.
        mPos = mArg.pos;

        mPoly = new HUMANPOLY(XSIZE * 0.25f, HEIGHT);


        mIsWideDisp     = false;
        mSeq            = -1;
        mCnt            = 0;
        mFrame          = 0f;
		mTalkIcon		= -1;
        mIsFlip         = false;

        // Random facing: Range(0,256) < 128 gives a 128/256 = 50% chance of mirroring.
        if (mArg.human.moveType == FieldHuman.MOVE_TYPE_0 ||
			mArg.human.moveType == (int)MOVE_TYPE.ToEvent || 
			mArg.human.moveType == (int)MOVE_TYPE.STOOP_RED_LIGHT
			)
        {
            mIsFlip = false;

            if(UnityEngine.Random.Range(0, 256) < 128)
				mIsFlip = true;
        }
        else if (mArg.human.moveType == (int)MOVE_TYPE.STOP_R ||
			mArg.human.moveType == (int)MOVE_TYPE.STOP_R_DIRECTION)
        {
			mIsFlip = true;
        }
        else if (mArg.human.moveType == (int)MOVE_TYPE.STOP_L ||
			mArg.human.moveType == (int)MOVE_TYPE.STOP_L_DIRECTION)
        {
            mIsFlip = false;
        } 
		else if(mArg.human.moveType == (int)MOVE_TYPE.MOVE_LINE){
			mMoveProc		= S_MapCheckLine;
			S_SetFlip2Ang();
		}
		else if(mArg.human.moveType == (int)MOVE_TYPE.MOVE_RADIATION){
			mMoveProc		= S_isDisplayCheck;
			S_SetFlip2Ang();
			S_SetupAngMove();
		}

        // grp_num -1 makes an invisible NPC, with no sprites and no idle flipping; it can still
        // talk and trigger events.
        if (mArg.grp_num == -1)
        {
            mIsAnm = false;
        }
        else
        {
            mIsAnm = true;
            create_spr();
            mStopFlipCnt = (int)UnityEngine.Random.Range(0, FieldHuman.STOP_FLIP_RAND) + FieldHuman.STOP_FLIP_WAIT;
        }
    }

    //スプライト生成メソッド
    private void create_spr()
    {
        // Indices 162 and up are the single prefabs listed after the 27×6 NPCza block. They always
        // use their own prefab, ignore mTbl, and GetAnmIdx returns animation 0 for them.
        if (mArg.grp_num >= 162)
        {
			mNpcSprite = PackedSprite.Instantiate(PackedSprite.LoadFromResource(
				"Prefabs/NPC/" + cNpcSprite[mArg.grp_num].name), Vector3.zero, Quaternion.identity);

			mNpcSprite.CalcCamera = CalcCamera.GetCamera;
			mNpcSprite.Hide( false );
        }
        else
        {
			string fileName;
			// Single-sprite mode loads the cNpcSprite prefab; otherwise the file name comes from
			// the FieldHumanTbl entry.
			if(mIsUseSingleSprite)
				fileName = "prefabs/NPC/" + cNpcSprite[mArg.grp_num].name;
			else
				fileName = "Prefabs/NPC/" + FieldHumanTbl.GetFileName(mTbl);

			mNpcSprite = PackedSprite.Instantiate(PackedSprite.LoadFromResource(
				fileName), Vector3.zero, Quaternion.identity);

			mNpcSprite.CalcCamera = CalcCamera.GetCamera;
			mNpcSprite.Hide( false );
		}
        // The animation is chosen right after the sprite exists; S_MapCheckLine calls SetAnm again
        // whenever the heading changes.
        SetAnm();

        // The Kirakira sprite starts hidden and inactive; Kirakira_Entry shows it.
        mKirakiraSprite = PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/UI/UI_Encount/UI_Encount"), Vector3.zero, Quaternion.identity);
        mKirakiraSprite.CalcCamera = CalcCamera.GetCamera;

        mKirakiraSprite.Hide( true );
		mKirakiraSprite.PlayAnim(0);
		mKirakiraSprite.gameObject.active = false;

        // The draw priority comes from the y coordinate so that NPCs layer by depth.
        Vector3 npcPos  = FieldManager.FieldToWorldPos( mPos, FieldPri.GetPriority( mPos.y ) );
        float scale     = FieldManager.instance.GetScale( mPos.y );

		// Table-driven NPCs are drawn 5% smaller: a field scale of 1.0 becomes 0.95. S_Move
		// applies the same factor.
		if(mArg.grp_num<162)
			scale *= 0.95f;

		mNpcSprite.transform.position = npcPos;

		// Stores whether the NPC is in shadow, so S_Move recolours only when this state changes.
		mIsShadow = FieldShadow.IsShadow( mPos );
		if( mIsShadow )
			mNpcSprite.SetColor( FieldShadow.DarkColor[Global.GetFieldParam().FldMap] );

		// A negative x scale mirrors the sprite when mIsFlip is set.
		mNpcSprite.transform.localScale = new Vector3(	mIsFlip ? -scale : scale, scale, 1 );
	}

	/// <summary>
	/// Hides and deactivates the sprites but keeps them; Term destroys them.
	/// </summary>
	public void Leave(){
		if( mNpcSprite != null ){
			mNpcSprite.Hide( true );
			mNpcSprite.gameObject.active = false;
		}
		if( mKirakiraSprite != null ){
			mKirakiraSprite.Hide( true );
			mKirakiraSprite.gameObject.active = false;
		}
	}

	/// <summary>
	/// Releases the talk icon first, then destroys both sprites and nulls them, so a second call
	/// has nothing to free.
	/// </summary>
	public void Term(){
		if(mTalkIcon!=-1){
			FieldTalkIcon.instance.Leave(mTalkIcon);
			mTalkIcon = -1;
		}
		if( mNpcSprite != null ){
			UnityEngine.Object.Destroy( mNpcSprite.gameObject );
			mNpcSprite = null;
		}
		if( mKirakiraSprite != null ){
			UnityEngine.Object.Destroy( mKirakiraSprite.gameObject );
			mKirakiraSprite = null;
		}
        mState = ESTATE.IDLE;
    }

	/// <summary>
	/// Headings strictly between -90 and 90 (rightward) mirror the sprite. For example 45 gives
	/// true, while 90 and 180 give false.
	/// </summary>
	private void S_SetFlip2Ang(){
		if( mArg.ang < 90 && mArg.ang > -90 ){
			mIsFlip = true;
		}else{
			mIsFlip = false;
		}
	}

	/// <summary>
	/// Maps an angle to a walk direction by thresholds: 0 gives WALK_U, -45 WALK_LU, -100 WALK_LD
	/// and -170 WALK_D.
	/// </summary>
	FieldHumanGrpMgr.HUMANGRP_DIR S_ang2dir( int inAng ){
		if( inAng > -22 ) return FieldHumanGrpMgr.HUMANGRP_DIR.WALK_U;
		if( inAng > -90 ) return FieldHumanGrpMgr.HUMANGRP_DIR.WALK_LU;
		if( inAng > -158 ) return FieldHumanGrpMgr.HUMANGRP_DIR.WALK_LD;
		return FieldHumanGrpMgr.HUMANGRP_DIR.WALK_D;
	}

    /// <summary>
    /// Returns 1 when the scan bubble mode is on and the player is within radius z of a point
    /// raised 44×scale+8 above the NPC. The player's point is lowered by 44×scale. It returns 0
    /// otherwise.
    /// </summary>
    private float S_FukidasiCheck(Vector2 inPos)
    {
        float	r;
		float	rc = 0;
        if(FieldManager.instance.Seq_Fld_IsFukidasi())
        {
			float y = inPos.y + 44f * FieldManager.instance.GetScale(inPos.y) + 8f;
            float x = Global.GetFieldParam().PlayerPos.x - inPos.x;
            float dy = Global.GetFieldParam().PlayerPos.y - 44f * FieldManager.instance.GetScale(Global.GetFieldParam().PlayerPos.y) - y;

            float z = FieldManager.instance.Seq_Fld_getScanAreaR();

            // A large gap on either axis (960 horizontally or 640 vertically) returns 0 before the
            // square root is taken.
            if (Mathf.Abs(x) >= 960 || Mathf.Abs(dy) >= 640)
            {
                return 0;
            }
            r = Mathf.Sqrt(x * x + dy * dy);

            if(r <= z)
            {
                rc = 1f;
            }
        }
        return rc;
    }

    /// <summary>
    /// Touch test for ToEvent traps. The squared distance is compared with 32² × scale, so at scale
    /// 0.5 the NPC fires inside a radius of about 22.6.
    /// </summary>
    public bool S_playerCollCheck()
    {
        float	r, z;
        float	x = mPos.x - Global.GetFieldParam().PlayerPos.x;
        float	y = mPos.y - Global.GetFieldParam().PlayerPos.y;

        if( Mathf.Abs(x) > 32f ) return false;
        if( Mathf.Abs(x) > 32f ) return false;

        r = x * x + y * y;
        z = (32f * 32f)
				* FieldManager.instance.GetScale( mPos.y );
        if( r < z ) return true;
        return false;
    }

	/// <summary>
	/// Caches the unit direction of mArg.ang for S_isDisplayCheck. mArg.ang does not change
	/// afterward in that mode.
	/// </summary>
	private void S_SetupAngMove(){
		mXAng = Mathf.Cos( Mathf.Deg2Rad * (mArg.ang) );
		mYAng = Mathf.Sin( Mathf.Deg2Rad * (mArg.ang) );
	}

	/// <summary>
	/// Moves by speed per second times Time.deltaTime, so the distance covered does not depend on
	/// frame rate.
	/// </summary>
	public void S_AngMove(	ref float ioX, ref float ioY,
							int inAng, float inSpeed ){
		ioX = ioX + (Mathf.Cos(Mathf.Deg2Rad * (inAng)) * inSpeed * Time.deltaTime);		
		ioY = ioY + (Mathf.Sin(Mathf.Deg2Rad * (inAng)) * inSpeed * Time.deltaTime);
	}

	/// <summary>
	/// Position relative to the camera, used for the screen-edge wrap tests.
	/// </summary>
	public Vector2 S_GetDispPos(){
		Vector2	camera = FieldCamera.instance.GetPos();
		return new Vector2( mPos.x - camera.x, mPos.y - camera.y );
	}

	/// <summary>
	/// Radiation walker. It moves along the cached direction, speed scaled by depth, and wraps
	/// around the view. On each wrap it reconsiders the NPC's scan message as if a new person had
	/// appeared.
	/// </summary>
	public void S_isDisplayCheck(){
		float	ly;
		bool	isMove = false;
		float	inSpeed =
				FieldManager.instance.GetScale( mPos.y ) * mArg.speed;

		mPos.x += mXAng * inSpeed * Time.deltaTime;		
		mPos.y += mYAng * inSpeed * Time.deltaTime;

		Vector2	disp = S_GetDispPos();

		// Horizontal wrap past ±(512+12). For example, a disp.x of -530 gets +1036 added, so the
		// NPC reappears near the right edge.
		if( disp.x < -512f + -mPoly.w ){
			mPos.x += 1024f + mPoly.w;
			isMove = true;
		}else if( disp.x > 512f + mPoly.w ){
			mPos.x += -1024f - mPoly.w;
			isMove = true;
		}

		Vector2	camera = FieldCamera.instance.GetPos();
		// ly, the top respawn line, is 570 or camera.y+384, whichever is lower.
		float	c = camera.y + 384f;
		ly = 570f;
		if( c < ly ) ly = c;

		// A downward walker (ang < 0) that falls below -320-92 on screen reappears at ly.
		if( mArg.ang < 0 && disp.y <= -320f + -mPoly.h ){
			mPos.y = ly;
			isMove = true;
		}
		// An upward walker, or one just moved, that ends above ly reappears below the view at
		// camera.y-384-92.
		if( isMove || mArg.ang > 0 ){
			if( mPos.y > ly ){
				mPos.y = camera.y - 384f - mPoly.h;
				isMove = true;
			}
		}
		// After a wrap there is a 64/256 = 25% chance of rolling a new message, if scan messages
		// are allowed and the count returned for argument 0 is under 6. Otherwise any existing
		// message is cleared, which lowers the count, and a message is rolled if that count is
		// under 4.
		if( isMove ){
			if(		!Global.GetFieldParam().GetGlobalFlg(
						FieldParam.FLD_GLOBAL_FLG.CANNOT_SCANMESSAGE ) &&
					FieldManager.instance.Seq_Fld_Add_mesDispCnt( 0 ) < 6 &&
					UnityEngine.Random.Range( 0, 256 ) < 64 ){
                //ワイドスキャンの初期化
				if(FieldHumanGrpMgr.isBrandMapMes(mArg.human.wideScan)) Global.GetFieldParam().IsMapBrandCnt -= 1;
            	// A new message pair comes from the group's table. If the old wideScan counted
            	// toward IsMapBrandCnt, that counter is lowered first.
            	int	id	= FieldHumanGrpMgr.Fld_InitNpc_GetMes( mArg.grp_num, 4 );
            	mArg.human.wideScan		= id;
				mArg.human.detailScan	= id+1;
            }else{
                //ワイドスキャンの再抽選処理
				//すでに話しかけ可能
				if( mArg.human.wideScan != FieldHuman.W_NODISP ){
					FieldManager.instance.Seq_Fld_Add_mesDispCnt( -1 );
					if(FieldHumanGrpMgr.isBrandMapMes(mArg.human.wideScan)) Global.GetFieldParam().IsMapBrandCnt -= 1;
					//選択肢情報を無しにする
					mArg.human.wideScan		= FieldHuman.W_NODISP;
					mArg.human.detailScan	= FieldHuman.D_NODISP;
				}

				//話しかけ可能状態へ
				if(		!Global.GetFieldParam().GetGlobalFlg(
							FieldParam.FLD_GLOBAL_FLG.CANNOT_SCANMESSAGE ) &&
						(FieldManager.instance.Seq_Fld_Add_mesDispCnt( 0 ) <4) ){
					if(FieldHumanGrpMgr.isBrandMapMes(mArg.human.wideScan)) Global.GetFieldParam().IsMapBrandCnt -= 1;
					int	id	= FieldHumanGrpMgr.Fld_InitNpc_GetMes( mArg.grp_num, 4 );
					mArg.human.wideScan		= id;
					mArg.human.detailScan	= id+1;					
				}
			}
		}
	}

	/// <summary>
	/// Arrival test by octant of mArg.ang: the NPC has arrived once it reaches or passes dst on the
	/// axis it travels. Diagonal octants arrive when either axis is reached; for example at 135°
	/// this is y ≥ dst.y or x ≤ dst.x.
	/// </summary>
	public bool S_MapCheckLine_IsDstArrive(){
		//方向別判定
		if( mArg.ang > 68 && mArg.ang <= 112 ){
			//上
			if( mArg.dst.y <= mPos.y ){ return true; }
		}else if( mArg.ang > 112 && mArg.ang <= 157 ){
			//左上
			if( mArg.dst.y <= mPos.y ){ return true; }
			if( mArg.dst.x >= mPos.x ){ return true; }
		}else if( mArg.ang > 157 || mArg.ang <= -157 ){
			// Leftward band (above 157 or at most -157): only x is tested.
			if( mArg.dst.x >= mPos.x ){ return true; }
		}else if( mArg.ang > -157 && mArg.ang <= -112 ){
			//左下
			if( mArg.dst.y >= mPos.y ){ return true; }
			if( mArg.dst.x >= mPos.x ){ return true; }
		}else if( mArg.ang > -112 && mArg.ang <= -68 ){
			//下
			if( mArg.dst.y >= mPos.y ){ return true; }
		}else if( mArg.ang > -68 && mArg.ang <= -23 ){
			//右下
			if( mArg.dst.x <= mPos.x ){ return true; }
			if( mArg.dst.y >= mPos.y ){ return true; }
		}else if( mArg.ang > -23 && mArg.ang < 23 ){
			//右
			if( mArg.dst.x <= mPos.x ){ return true; }
		}else if( mArg.ang <= 68 && mArg.ang >= 23 ){
			//右上
			if( mArg.dst.x <= mPos.x ){ return true; }
			if( mArg.dst.y <= mPos.y ){ return true; }
		}
		return false;
	}

	/// <summary>
	/// Line walker. It steps along its heading and, on arrival, restarts the same line from its
	/// start with random offsets, so the NPC appears to be a stream of passers-by.
	/// </summary>
	public void S_MapCheckLine(){
		S_AngMove( ref mPos.x, ref mPos.y,
					mArg.ang,
					mArg.speed * FieldManager.instance.GetScale( mPos.y ) );

		if( !S_MapCheckLine_IsDstArrive() ) return;

		//折り返し
		FieldNpcLineData.NPC_LINE_DATA	wLine;
		// Negative lineNum walks the line in reverse. For example, -1 uses pData[0], starting at
		// dst and heading for src.
		if( mArg.lineNum < 0 ){
			wLine = mArg.pData[-mArg.lineNum-1];
			// Each endpoint gets a random offset of up to its error value on each axis.
			mArg.dst.x = wLine.src.x + UnityEngine.Random.Range( 0, wLine.srcError.x );
			mArg.dst.y = wLine.src.y + UnityEngine.Random.Range( 0, wLine.srcError.y );
			mPos.x = wLine.dst.x + UnityEngine.Random.Range( 0, wLine.dstError.x );
			mPos.y = wLine.dst.y + UnityEngine.Random.Range( 0, wLine.dstError.y );
		}else{
			wLine = mArg.pData[mArg.lineNum];
			mArg.dst.x = wLine.dst.x + UnityEngine.Random.Range( 0, wLine.dstError.x );
			mArg.dst.y = wLine.dst.y + UnityEngine.Random.Range( 0, wLine.dstError.y );
			mPos.x = wLine.src.x + UnityEngine.Random.Range( 0, wLine.srcError.x );
			mPos.y = wLine.src.y + UnityEngine.Random.Range( 0, wLine.srcError.y );
		}

		// The new heading is truncated to whole degrees. For example, dst - pos = (-10, 10) gives
		// 135, up-left.
		mArg.ang = (int)(Mathf.Rad2Deg *
			Mathf.Atan2( mArg.dst.y - mPos.y, mArg.dst.x - mPos.x ));
		S_SetFlip2Ang();
		SetAnm();

		// Same message roll as the radiation case, but with a 25% chance and a limit of 15. If the
		// roll fails, any shown message is removed and the count lowered.
		if(	!Global.GetFieldParam().GetGlobalFlg(
					FieldParam.FLD_GLOBAL_FLG.CANNOT_SCANMESSAGE ) &&
				FieldManager.instance.Seq_Fld_Add_mesDispCnt( 0 ) < 15 &&
				UnityEngine.Random.Range( 0, 256 ) < 64 ){

			//ワイドスキャン生成
			if(FieldHumanGrpMgr.isBrandMapMes(mArg.human.wideScan)) Global.GetFieldParam().IsMapBrandCnt -= 1;
			int	id	= FieldHumanGrpMgr.Fld_InitNpc_GetMes(mArg.grp_num, 4 );
			mArg.human.wideScan		= id;
			mArg.human.detailScan	= id+1;					

		}else{
			//ワイドスキャン削除
			if( mArg.human.wideScan != FieldHuman.W_NODISP ){
				
				FieldManager.instance.Seq_Fld_Add_mesDispCnt( -1 );
				if(FieldHumanGrpMgr.isBrandMapMes(mArg.human.wideScan)) Global.GetFieldParam().IsMapBrandCnt -= 1;
				//選択肢情報を無しにする
				mArg.human.wideScan		= FieldHuman.W_NODISP;
				mArg.human.detailScan	= FieldHuman.D_NODISP;
			}
		}
	}

	/// <summary>
	/// Set in create for the two moving types and called each frame by S_Move.
	/// </summary>
	private delegate	void	MoveProc();
	private	MoveProc	mMoveProc;

    //移動メソッド
    public void S_Move()
    {
		// The NPC is frozen while a scan is in use or when the field disallows movement.
		// Stationary types never reach the move procedure.
		if( FieldScan.instance.IsUse() ) return;
		if(mArg.human.moveType < (int)MOVE_TYPE.MOVE || !FieldManager.instance.Seq_Fld_canMove() )
			return;

		mMoveProc.Invoke();
		
		// After moving, the sprite's world position and draw priority follow the new y.
		mNpcSprite.transform.position =
			FieldManager.FieldToWorldPos(mPos,FieldPri.GetPriority(mPos.y));

		// Recolours only when the shadow state changes, switching between the map's dark colour
		// and white.
		bool	b = FieldShadow.IsShadow( mPos );
		if( b != mIsShadow ){
			mIsShadow = b;

			if( mIsShadow )
				mNpcSprite.SetColor( FieldShadow.DarkColor[Global.GetFieldParam().FldMap] );
			else
				mNpcSprite.SetColor( Color.white );
		}

        // The scale is recomputed because depth changes with y. The 0.95 factor matches
        // create_spr.
        float	scale = FieldManager.instance.GetScale( mPos.y );
		if(mArg.grp_num < 162)
			scale *= 0.95f;
		
		mNpcSprite.transform.localScale = new Vector3(	mIsFlip ? -scale : scale, scale, 1 );
	}

	/// <summary>
	/// Shows the talk icon while the player is within 192 (squared radius scaled by depth) and
	/// removes it otherwise or when talk is 0.
	/// </summary>
	public void S_talk_AreaCheck(){
		int e = mArg.human.talk;
		if( e == 0 ){
			if(mTalkIcon != -1 ){
				FieldTalkIcon.instance.Leave(mTalkIcon);
				mTalkIcon = -1;
			}
			return;
		}

        float	r, j;
        float	x = mPos.x - Global.GetFieldParam().PlayerPos.x;
        float	y = mPos.y - Global.GetFieldParam().PlayerPos.y;

		// Far positions are given r = 960², which exceeds j for any scale below 25, so the icon is
		// removed.
		if( Mathf.Abs(x) >= 960 || Mathf.Abs(y) >= 640 ){
			r = 960 * 960;
		}else{
        	r = x * x + y * y;
		}

        j = 192f * 192f
				* FieldManager.instance.GetScale( mPos.y );

        if( r > j ){
			if(mTalkIcon!=-1){
				FieldTalkIcon	mng = FieldTalkIcon.instance;
				mng.Leave(mTalkIcon);
				mTalkIcon = -1;
			}
		}else{
			if(mTalkIcon==-1){
				// The icon normally sits 96×scale + 20 above the NPC. Invisible NPCs and entry 205
				// (NPCha_002) get the THIS icon at the NPC's position instead.
				float	addY = YSIZE * FieldManager.instance.GetScale( mPos.y ) + 20;
				FieldTalkIcon.TALKICON_ANM	wMode = FieldTalkIcon.TALKICON_ANM.TALK;

				if( mArg.grp_num == -1 || mArg.grp_num == 205 ){
					addY = 0;
					wMode = FieldTalkIcon.TALKICON_ANM.THIS;
				}

				mTalkIcon = FieldTalkIcon.instance.Entry( mPos, addY, wMode );
			}
		}
	}
	
	//widescanにした時に
	public void s_wide()
    {
        Kirakira_Entry();
        mIsWideDisp = true;
    }
	
    //更新メソッド
    public void S_FuncMain()
    {
        S_Move();

        //< 話しかけ可能
        S_talk_AreaCheck();
        //>

        mCercle = S_FukidasiCheck(mPos);
        if( mCercle > 0.01f ){
			if( mTalkIcon != -1 ){
				FieldTalkIcon.instance.SetScanAnm(mTalkIcon);
			}
			if(!mIsWideDisp){
				// The sequence starts only in WIDE scan mode, once per entry into the circle, and
				// never for invisible NPCs or entry 205.
				if(FieldScan.instance.Seq_Fld_scanMode()== FieldScan.SCANMODE.WIDE)
				{
					if( mArg.grp_num != -1 &&
						mArg.grp_num != 205 )
	        	    {
					    s_wide();
	    	        }
				}
        	}
        }
        else
        {
			if(mTalkIcon!=-1){
				FieldTalkIcon.instance.SetNormalAnm(mTalkIcon);
			}

        	// Leaving the circle clears the flag, so re-entering can show the sequence again.
        	mIsWideDisp = false;//ディテール表示可能判定false

            //トラップチェック
            if( mArg.human.moveType == (int)MOVE_TYPE.ToEvent && S_playerCollCheck() )
            {
                mArg.human.moveType = FieldHuman.MOVE_TYPE_0;
                FieldManager.instance.S_SetEventEx(mArg.human.talk);
            }
        }

        // Only STOP_RAND NPCs with a sprite run the flip countdown; the next countdown is
        // re-rolled at 600–1199.
        if (mIsAnm && mArg.human.moveType == FieldHuman.MOVE_TYPE_0)
        {
            --mStopFlipCnt;
            if (mStopFlipCnt == 0)
            {
                mStopFlipCnt = (int)UnityEngine.Random.Range(0, FieldHuman.STOP_FLIP_RAND) +
                                                FieldHuman.STOP_FLIP_WAIT;

                mIsFlip = !mIsFlip;
            }
        }

        Kirakira_Main();
    }	   

    //表示判定メソッド
    public bool S_isDisp()
    {
        // Invisible NPCs (grp_num -1) report as not displayed.
        if (mArg.grp_num == -1)
            return false;

        return true;
    }

	public void S_ScanBlink(){
	}

	/// <summary>
	/// Touch rectangle spans x from mPos.x-48 to mPos.x+48 and y from mPos.y up by 96×scale+92, all
	/// bounds exclusive. At scale 1 that is 188 high.
	/// </summary>
	public bool S_isTouch()
	{
		float	x, y, yu, xl, yd;
		Vector2	p = Vector2.zero;
		x = FieldHuman.XSIZE;
		yu = (FieldHuman.YSIZE * FieldManager.instance.GetScale(mPos.y) ) + 72f + 20f;
		xl = mPos.x - x;
		yd = mPos.y + yu;
		x = mPos.x + x;
		y = mPos.y;

        if(!FieldManager.instance.GetTouchFieldPos(ref p))
            return false;

		if(xl < p.x && p.x < x && yd > p.y && p.y > y)
			return true;

		return false;
	}

	public int TaskFldHuman_GetTalk(){ return mArg.human.talk; }
	/// <summary>
	/// The NPC answers a touch for talking only while its talk icon is shown.
	/// </summary>
	public bool TaskFldHuman_IsTalkTouch(){
		if(mTalkIcon==-1)
			return false;
		return S_isTouch();
	}
	
	/// <summary>
	/// The NPC answers a touch for details only after s_wide, while the player is still inside the
	/// scan circle.
	/// </summary>
	public bool TaskFldHuman_IsDetailTouch(){
		if(!mIsWideDisp)
			return false;
		return S_isTouch();
	}

	public void TaskFldHuman_SetScanBlink( bool isBlink ){
	}

	/// <summary>
	/// Overwrites the copied human data in place. mMoveProc, facing and the current animation are
	/// left as they are.
	/// </summary>
	public void TaskFldHuman_SetHumanData( int inTalk,int inWideScan,int inDetailScan,int inMoveType ){
			mArg.human.talk			= inTalk;
			mArg.human.wideScan		= inWideScan;
			mArg.human.detailScan	= inDetailScan;
			mArg.human.moveType		= inMoveType;
	}
	public void TaskFldHuman_SetNegative(int inFlag,int inDetailScan,int inWide){
	}
	/// <summary>
	/// Moves the NPC directly. The sprite position is written the next time S_Move runs past its
	/// early returns.
	/// </summary>
	public void TaskFldHuman_SetPos(float inX,float inY){
		mPos.x = inX;
		mPos.y = inY;
	}
	public float TaskFldHuman_GetPosY(){
		return mPos.y;
	}
	/// <summary>
	/// Returns the display-condition flag copied from HUMAN_DATA.
	/// </summary>
	public uint  TaskFldHuman_GetFlag(){
		return mArg.human.checkflag;
	}

    //きらきらエントリーメソッド
    public void Kirakira_Entry()
    {
		// Entry delay is 20 sixtieths, so mFrame = 0.333 s before animation 39 starts.
		mCnt		= 20;
		mFrame		= mCnt / 60f;
		mSeq		= 0;

        Vector2 pos = mPos;

		float	scale = FieldManager.instance.GetScale(mPos.y);

		// The sprite goes 70×scale above the NPC, drawn 46 priority steps off the NPC's own
		// priority.
		pos.y += cKirakiraYAdd * scale;

		Vector3	kirapos = FieldManager.FieldToWorldPos(
			pos, FieldPri.GetPriority( mPos.y ) -46 );

		mKirakiraSprite.gameObject.active = true;

        mKirakiraSprite.transform.position = kirapos;
		
        mKirakiraSprite.Hide( false );

		// STOOP_RED_LIGHT NPCs play animation 14; all others play 38.
		if(mArg.human.moveType == (int)MOVE_TYPE.STOOP_RED_LIGHT){
			//止まれなら赤

			mKirakiraSprite.PlayAnim(14);
		}else{
			//そうでなければ

			mKirakiraSprite.PlayAnim(38);
		}
    }

    //きらきらメインメソッド
    public void Kirakira_Main()
    {
		// Does nothing unless a sequence started by Kirakira_Entry is running.
		if( mSeq == -1 ) return;
        if( mArg.human.wideScan != FieldHuman.W_NODISP && S_isDisp(mPos) )
        {
            if( mCnt > 0 )
            {
                mFrame -= Time.deltaTime;
                // Truncation means the step fires once under 1/60 s remains. For example, mFrame
                // 0.01 gives mCnt 0.
                mCnt = (int)(mFrame * 60f);
            }

            // After the delay it switches to animation 39. Step 1 then waits for that animation to
            // finish, not for the count of 16.
            if( mSeq == 0 && mCnt <= 0 )
            {
                mSeq++;
                mKirakiraSprite.PlayAnim(39);
                mCnt = 16;
                mFrame = mCnt / 60f;
            }
            else if( mSeq == 1 && !mKirakiraSprite.IsAnimating() )
            {
                Vector2 pos = mPos;
				float	scale = FieldManager.instance.GetScale(mPos.y);

				pos.y += cKirakiraYAdd * scale;

				// W_STR selects the string overload of the bubble, passing mCol; numeric ids use
				// the other overload.
				if( mArg.human.wideScan == W_STR ){
                	FieldScanFukidasi.instance.TaskFldScanFukidasi_PutFukidasi( pos, mArg.human.wideStr, mArg.human.detailStr, mArg.grp_num,this,mTbl,mTblIdx,mCol,mIsUseSingleSprite );
				}else{
                	FieldScanFukidasi.instance.TaskFldScanFukidasi_PutFukidasi( pos, mArg.human.wideScan, mArg.human.detailScan, mArg.grp_num,this,mTbl,mTblIdx,mIsUseSingleSprite );
				}
                // After placing the bubble the sprite is hidden and the sequence ends.
                mKirakiraSprite.Hide( true );
                mKirakiraSprite.gameObject.active = false;
                mSeq = -1;
            }
        }

        // Cancels the sequence whenever bubble mode is off or an encounter is active; this is
        // checked after the steps above on every call.
        if( !FieldManager.instance.Seq_Fld_IsFukidasi() )
        {
            mKirakiraSprite.Hide( true );
            mKirakiraSprite.gameObject.active = false;
            mSeq = -1;
        }

		if( FieldScan.instance.Seq_Fld_IsEncount() ){
			mKirakiraSprite.Hide( true );
			mKirakiraSprite.gameObject.active = false;
        	mSeq = -1;
		}
    }

    //表示判定メソッド
    public bool S_isDisp(Vector2 inPos)
    {
		return true;
    }

	/// <summary>
	/// Picks and plays the body animation. Single-sprite mode plays cNpcSprite's type directly;
	/// otherwise moveType and heading map to a FieldHumanTbl.ANM, which GetAnmIdx converts to an
	/// index.
	/// </summary>
	public void SetAnm(){

		if( mIsUseSingleSprite ){
			mNpcSprite.PlayAnim( cNpcSprite[mArg.grp_num].type );
			return;
		}

		int i=0;
		FieldHumanTbl.ANM	a	= FieldHumanTbl.ANM.WAIT;
		switch((MOVE_TYPE)mArg.human.moveType){
			case MOVE_TYPE.STOP_RAND:
			a	= FieldHumanTbl.ANM.WAIT;
			break;

			case MOVE_TYPE.STOP_L:
			a	= FieldHumanTbl.ANM.WAIT;
			break;

			case MOVE_TYPE.STOP_R:
			a	= FieldHumanTbl.ANM.WAIT;
			break;

			case MOVE_TYPE.STOOP_RED_LIGHT:
			a 	= FieldHumanTbl.ANM.WAIT;
			break;

			case MOVE_TYPE.STOP_L_DIRECTION:
			case MOVE_TYPE.STOP_R_DIRECTION:
			a	= FieldHumanTbl.ANM.S_1;
			// Group 15 uses S_2 instead of S_1 for directional stops.
			if( mArg.grp_num == 15 )
				a	= FieldHumanTbl.ANM.S_2;
			break;

			// Arrow and ToEvent types keep the WAIT default.
			case MOVE_TYPE.STOP_ARROW_U:
			case MOVE_TYPE.STOP_ARROW_D:
			break;

			case MOVE_TYPE.ToEvent:
			break;

			// Because MOVE_LINE equals MOVE, this case covers line walkers too. For example, 0°
			// gives WALK_DL mirrored, 45° gives WALK_UL mirrored, and 90° gives WALK_U.
			case MOVE_TYPE.MOVE:
			case MOVE_TYPE.MOVE_RADIATION:
			if( mArg.ang > 68 && mArg.ang <= 112 ){
				a = FieldHumanTbl.ANM.WALK_U;
			}else if( mArg.ang > 112 && mArg.ang <= 170 ){
				a = FieldHumanTbl.ANM.WALK_UL;
			}else if( mArg.ang <= -112 || mArg.ang > 170 ){
				a = FieldHumanTbl.ANM.WALK_DL;
			}else if( mArg.ang > -112 && mArg.ang <= -68 ){
				a = FieldHumanTbl.ANM.WALK_D;
			}else if( mArg.ang > -68 && mArg.ang <= 10 ){
				a = FieldHumanTbl.ANM.WALK_DL;
			}else if( mArg.ang <= 68 && mArg.ang > 10 ){
				a = FieldHumanTbl.ANM.WALK_UL;
			}
			break;
		}
		i = GetAnmIdx(a);
		mNpcSprite.PlayAnim(i);
	}

	/// <summary>
	/// Indices 162 and up always use animation 0. A missing WALK_D or WALK_U (-1) falls back to its
	/// diagonal; any other missing entry is returned as -1.
	/// </summary>
	public int GetAnmIdx( FieldHumanTbl.ANM inAnm ){
		if(mArg.grp_num >= 162 )
			return 0;
		int i = FieldHumanTbl.GetAnm(mTbl,mTblIdx,inAnm);
		if( i == -1 ){
			if( inAnm == FieldHumanTbl.ANM.WALK_D ){
				i = FieldHumanTbl.GetAnm(mTbl,mTblIdx,FieldHumanTbl.ANM.WALK_DL);
			}else if( inAnm == FieldHumanTbl.ANM.WALK_U ){
				i = FieldHumanTbl.GetAnm(mTbl,mTblIdx,FieldHumanTbl.ANM.WALK_UL);
			}
		}
		return i;
	}

	/// <summary>
	/// Opaque dark blue tint applied to the NPC and its icon while scanning.
	/// </summary>
	public static readonly Color cScanColor = new Color( 0, 0, 0.7f, 1 );

	/// <summary>
	/// True tints the NPC and its icon. False restores the shadow or white colour from the current
	/// position. Either way the Kirakira sprite is hidden.
	/// </summary>
	public void Scan( bool inIsScan ){
		if( mNpcSprite != null ){
			if( inIsScan ){
				mNpcSprite.SetColor( cScanColor );
				if(mTalkIcon!=-1)
					FieldTalkIcon.instance.SetScanColor( mTalkIcon, true );
			}else{
				mIsShadow = FieldShadow.IsShadow( mPos );
				if( mIsShadow )
					mNpcSprite.SetColor( FieldShadow.DarkColor[Global.GetFieldParam().FldMap] );
				else
					mNpcSprite.SetColor( Color.white );
				if(mTalkIcon!=-1)
					FieldTalkIcon.instance.SetScanColor( mTalkIcon, false );
			}
		}

		if( mKirakiraSprite != null ){
			mKirakiraSprite.Hide( true );
			mKirakiraSprite.gameObject.active = false;
		}
	}
}
