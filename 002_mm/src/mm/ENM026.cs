/*
 * Runs one underground battle enemy whose behaviour comes from a version number. The version
 * indexes InfoTable, the resulting status id indexes S_verTbl to pick a gimmick pattern, and that
 * pattern selects the prefab and animation table. boot calls Enm026_FuncInit, which resets state
 * and runs the pattern's init (some patterns spawn extra copies numbered from 2), then starts the
 * appear process. After that, Enm026_FuncMain runs on each pass of the main pipeline: it applies
 * the pattern rules, swaps the process on pipeline 1 when a damage, death, catch, throw, blow or
 * special state is pending, and updates the icon that S_FuncDraw draws. The _g_Enm026_ fields
 * belong to each instance; failure and kill counts are copied into every group member by
 * SetFailedAllEnemy and Inc_g_Enm026_killCntAllButa.
 */
using UnityEngine;
using System;

namespace mm
{
	public class ENM026 : Monster
	{
		/// <summary>
		/// Prefab variants. The numeric values index PrefabName and are compared in GetAnimTable,
		/// so their order must match PrefabName.
		/// </summary>
		private enum PREFAB
		{
			ENM026,
			ENM026a,
			ENM026b,
			ENM026c,
			ENM026d,
			ENM026e,
			ENM026f,
			ENM026g,
			ENM026h,
			ENM026i,
			MAX,
		}

		/// <summary>
		/// The default prefab; GetAnimTable returns AnimName026 for it.
		/// </summary>
		private const PREFAB ENM026_STD_PRE = PREFAB.ENM026;
		private const int ENM026_VAR_STD00 = 0;
		private const int ENM026_VAR_STD01 = 1;
		private const int ENM026_VAR_STD02 = 2;
		private const int ENM026_VAR_STD03 = 3;
		private const int ENM026_VAR_STD04 = 4;
		private const int ENM026_VAR_STD05 = 5;
		private const int ENM026_VAR_STD06 = 6;
		private const int ENM026_VAR_STD07 = 7;
		private const int ENM026_VAR_STD08 = 8;
		private const int ENM026_VAR_STD09 = 9;
		private const int ENM026_VAR_STD10 = 10;
		private const int ENM026_VAR_STD11 = 11;
		private const int ENM026_VAR_STD12 = 12;
		private const int ENM026_VAR_STD13 = 13;
		private const int ENM026_VAR_STD14 = 14;
		private const int ENM026_VAR_STD15 = 15;
		private const int ENM026_VAR_STD16 = 16;
		private const int ENM026_VAR_STD17 = 17;
		private const int ENM026_VAR_STD18 = 18;
		private const int ENM026_VAR_STD19 = 19;
		private const int ENM026_VAR_STD20 = 20;
		private const int ENM026_VAR_STD21 = 21;
		private const int ENM026_VAR_STD22 = 22;
		private const int ENM026_VAR_STD23 = 23;
		private const int ENM026_VAR_STD24 = 24;
		private const int ENM026_VAR_STD25 = 25;
		private const int ENM026_VAR_STD26 = 26;
		private const int ENM026_VAR_STD27 = 27;
		private const int ENM026_VAR_STD28 = 28;
		private const int ENM026_VAR_STD29 = 29;
		private const int ENM026_VAR_STD30 = 30;
		private const int ENM026_VAR_STD31 = 31;
		private const int ENM026_VAR_STD32 = 32;
		private const int ENM026_VAR_STD33 = 33;
		private const int ENM026_VAR_STD34 = 34;
		private const int ENM026_VAR_STD35 = 35;
		private const int ENM026_VAR_STD36 = 36;
		private const int ENM026_VAR_STD37 = 37;
		private const int ENM026_VAR_STD38 = 38;
		private const int ENM026_VAR_STD39 = 39;
		private const int ENM026_VAR_STD40 = 40;
		private const int ENM026_VAR_STD41 = 41;
		private const int ENM026_VAR_STD42 = 42;
		private const int ENM026_VAR_STD43 = 43;
		private const int ENM026_VAR_STD44 = 44;
		private const int ENM026_VAR_STD45 = 45;
		private const int ENM026_VAR_STD46 = 46;
		private const int ENM026_VAR_STD47 = 47;
		private const int ENM026_VAR_STD48 = 48;
		private const int ENM026_VAR_STD49 = 49;
		/// <summary>
		/// Count of versions. InfoTable holds exactly this many entries, so a _ver outside 0 to 49
		/// throws when GetPrefabName indexes it.
		/// </summary>
		private const int ENM026_VAR_VNUM = 50;

		/// <summary>
		/// Animation ids index the 13-entry name tables below. BtlAnm_SetTable receives
		/// ENM026_ANM_ID_MAX as the table length, and _anmID keeps the last id set so
		/// Enm026_FuncMain can choose footstep sounds.
		/// </summary>
		private const int ENM026_ANM_ID_IDLE = 0;
		private const int ENM026_ANM_ID_SLEEP = 1;
		private const int ENM026_ANM_ID_MOVE = 2;
		private const int ENM026_ANM_ID_DASH = 3;
		private const int ENM026_ANM_ID_DAMAGE_0 = 4;
		private const int ENM026_ANM_ID_DAMAGE_1 = 5;
		private const int ENM026_ANM_ID_DAMAGE_2 = 6;
		private const int ENM026_ANM_ID_CATCH_0 = 7;
		private const int ENM026_ANM_ID_CATCH_1 = 8;
		private const int ENM026_ANM_ID_AMAZED = 9;
		private const int ENM026_ANM_ID_ATK_0 = 10;
		private const int ENM026_ANM_ID_ATK_1 = 11;
		private const int ENM026_ANM_ID_ATK_2 = 12;
		private const int ENM026_ANM_ID_MAX = 13;

		/// <summary>
		/// BDG, NUM and SLEEP choose which sprites S_FuncInitIcon creates and which balloon
		/// animation is used. VAL0 to VAL9 equal 3 plus a digit, which is how EffectDraw maps a
		/// digit to its sprite.
		/// </summary>
		private const int ENM026_ANMICON_ID_BDG = 0;
		private const int ENM026_ANMICON_ID_NUM = 1;
		private const int ENM026_ANMICON_ID_SLEEP = 2;
		private const int ENM026_ANMICON_ID_VAL0 = 3;
		private const int ENM026_ANMICON_ID_VAL1 = 4;
		private const int ENM026_ANMICON_ID_VAL2 = 5;
		private const int ENM026_ANMICON_ID_VAL3 = 6;
		private const int ENM026_ANMICON_ID_VAL4 = 7;
		private const int ENM026_ANMICON_ID_VAL5 = 8;
		private const int ENM026_ANMICON_ID_VAL6 = 9;
		private const int ENM026_ANMICON_ID_VAL7 = 10;
		private const int ENM026_ANMICON_ID_VAL8 = 11;
		private const int ENM026_ANMICON_ID_VAL9 = 12;
		private const int ENM026_ANMICON_ID_MAX = 13;

		/// <summary>
		/// Enm026_FuncInit sets _adx to plus or minus this value depending on facing. The metal
		/// pattern doubles it, and a failure replaces it with ENM026_ESCDASH of the same sign.
		/// </summary>
		private const float ENM026_ESCSPEED = 2.25f;
		private const float ENM026_ESCDASH = 18f;
		/// <summary>
		/// Distance beyond the clip field's left or right edge that the monster must pass before
		/// Enm026_isEscape reports it gone.
		/// </summary>
		private const float ENM026_ESC_X = 45f;

		/// <summary>
		/// How long the non-timing damage reaction holds, counted in _cnt by Enm026_ProcDamage.
		/// </summary>
		private const int ENM026_STOPTIME = 15;

		/// <summary>
		/// Hide pattern blink: the monster is visible while _hideBlinkCnt is at most 20, hidden
		/// from there until 200, and then the count restarts.
		/// </summary>
		private const int HideBlinkCntShow = 20;
		private const int HideBlinkCntHide = 180;
		private const int HideBlinkCntMax = 200;

		/// <summary>
		/// Slots passed to Next. boot puts Enm026_FuncMain on 0 and S_FuncDraw on 2, and
		/// Enm026_SetProc swaps the current process on slot 1.
		/// </summary>
		private const int PIPELINE_MAIN = 0;
		private const int PIPELINE_PROC = 1;
		private const int PIPELINE_DRAW = 2;

		private const bool EASYTASK_HDL_INVALID = false;
		private const bool EASYTASK_HDL_VALID = true;

		private const int BTLENM_ID_026 = 0;
		private const int BTLENM_ID_026_01 = 1;
		private const int BTLENM_ID_026_02 = 2;
		private const int BTLENM_ID_026_03 = 3;
		private const int BTLENM_ID_026_04 = 4;
		private const int BTLENM_ID_026_05 = 5;
		private const int BTLENM_ID_026_06 = 6;
		private const int BTLENM_ID_026_07 = 7;
		private const int BTLENM_ID_026_08 = 8;
		private const int BTLENM_ID_026_09 = 9;
		private const int BTLENM_ID_026_10 = 10;
		private const int BTLENM_ID_026_11 = 11;
		private const int BTLENM_ID_026_12 = 12;
		private const int BTLENM_ID_026_MAX = 13;

		/// <summary>
		/// Each name table lists the 13 animation ids in order. Entries 10 to 12 are the attack
		/// animations, and only the ENM026i table gives them their own names.
		/// </summary>
		private string[] AnimName026 = new string[]
		{
							"ENM026_00_0", "ENM026_00_1", "ENM026_01_0", "ENM026_01_1", "ENM026_02_0", "ENM026_02_1", "ENM026_02_2", "ENM026_02_3", "ENM026_02_4", "ENM026_20_0",
			"ENM026_00_0", "ENM026_00_0", "ENM026_00_0"
		};

		private string[] AnimName026a = new string[]
		{
							"ENM026a_00_0", "ENM026a_00_1", "ENM026a_01_0", "ENM026a_01_1", "ENM026a_02_0", "ENM026a_02_1", "ENM026a_02_2", "ENM026a_02_3", "ENM026a_02_4", "ENM026a_20_0",
			"ENM026a_00_0", "ENM026a_00_0", "ENM026a_00_0"
		};

		private string[] AnimName026b = new string[]
		{
							"ENM026b_00_0", "ENM026b_00_1", "ENM026b_01_0", "ENM026b_01_1", "ENM026b_02_0", "ENM026b_02_1", "ENM026b_02_2", "ENM026b_02_3", "ENM026b_02_4", "ENM026b_20_0",
			"ENM026b_00_0", "ENM026b_00_0", "ENM026b_00_0"
		};

		private string[] AnimName026c = new string[]
		{
							"ENM026c_00_0", "ENM026c_00_1", "ENM026c_01_0", "ENM026c_01_1", "ENM026c_02_0", "ENM026c_02_1", "ENM026c_02_2", "ENM026c_02_3", "ENM026c_02_4", "ENM026c_20_0",
			"ENM026c_00_0", "ENM026c_00_0", "ENM026c_00_0"
		};

		private string[] AnimName026d = new string[]
		{
							"ENM026d_00_0", "ENM026d_00_1", "ENM026d_01_0", "ENM026d_01_1", "ENM026d_02_0", "ENM026d_02_1", "ENM026d_02_2", "ENM026d_02_3", "ENM026d_02_4", "ENM026d_20_0",
			"ENM026d_00_0", "ENM026d_00_0", "ENM026d_00_0"
		};

		private string[] AnimName026e = new string[]
		{
							"ENM026e_00_0", "ENM026e_00_1", "ENM026e_01_0", "ENM026e_01_1", "ENM026e_02_0", "ENM026e_02_1", "ENM026e_02_2", "ENM026e_02_3", "ENM026e_02_4", "ENM026e_20_0",
			"ENM026e_00_0", "ENM026e_00_0", "ENM026e_00_0"
		};

		private string[] AnimName026f = new string[]
		{
							"ENM026f_00_0", "ENM026f_00_1", "ENM026f_01_0", "ENM026f_01_1", "ENM026f_02_0", "ENM026f_02_1", "ENM026f_02_2", "ENM026f_02_3", "ENM026f_02_4", "ENM026f_20_0",
			"ENM026f_00_0", "ENM026f_00_0", "ENM026f_00_0"
		};

		private string[] AnimName026g = new string[]
		{
							"ENM026g_00_0", "ENM026g_00_1", "ENM026g_01_0", "ENM026g_01_1", "ENM026g_02_0", "ENM026g_02_1", "ENM026g_02_2", "ENM026g_02_3", "ENM026g_02_4", "ENM026g_20_0",
			"ENM026g_00_0", "ENM026g_00_0", "ENM026g_00_0"
		};

		private string[] AnimName026h = new string[]
		{
							"ENM026h_00_0", "ENM026h_00_1", "ENM026h_01_0", "ENM026h_01_1", "ENM026h_02_0", "ENM026h_02_1", "ENM026h_02_2", "ENM026h_02_3", "ENM026h_02_4", "ENM026h_20_0",
			"ENM026h_00_0", "ENM026h_00_0", "ENM026h_00_0"
		};

		private string[] AnimName026i = new string[]
		{
							"ENM026i_00_0", "ENM026i_00_1", "ENM026i_01_0", "ENM026i_01_1", "ENM026i_02_0", "ENM026i_02_1", "ENM026i_02_2", "ENM026i_02_3", "ENM026i_02_4", "ENM026i_20_0",
			"ENM026i_10_0", "ENM026i_10_1", "ENM026i_10_2"
		};

		/// <summary>
		/// Indexed by icon animation number: 0 to 2 are balloon animations and 3 to 12 are the
		/// digits 0 to 9.
		/// </summary>
		private string[] AnimNameIcon = new string[]
		{
			"ENM026_icon_0", "ENM026_icon_1", "ENM026_icon_2", "ENM026_icon_3", "ENM026_icon_4", "ENM026_icon_5", "ENM026_icon_6", "ENM026_icon_7", "ENM026_icon_8", "ENM026_icon_9", "ENM026_icon_10", "ENM026_icon_11", "ENM026_icon_12"
		};

		/// <summary>
		/// Indexed by _g_Enm026_bdgID. The badge pattern covers versions 10 to 20, which map to
		/// indices 0 to 10, one per entry.
		/// </summary>
		private string[] AnimNameBadge = new string[]
		{
			"ENM026_Badge_01_0", "ENM026_Badge_02_0", "ENM026_Badge_03_0", "ENM026_Badge_04_0", "ENM026_Badge_05_0", "ENM026_Badge_06_0", "ENM026_Badge_07_0", "ENM026_Badge_08_0", "ENM026_Badge_09_0", "ENM026_Badge_10_0", "ENM026_Badge_11_0"
		};

		// 一番目はエスケープ、Eput系はグローバル保持してる数字
		private const int ENM026_GMKPTN_ESC = 0;	// 逃走型
		private const int ENM026_GMKPTN_ESC2 = 1;	// 逃走Eput型
		private const int ENM026_GMKPTN_BADGE = 2;	// プレゼント型
		private const int ENM026_GMKPTN_ACROSS = 3;	// 通過型
		private const int ENM026_GMKPTN_METAL = 4;	// 高速型
		private const int ENM026_GMKPTN_TIMER = 5;	// タイマー型
		private const int ENM026_GMKPTN_NO = 6;		// 載数型
		private const int ENM026_GMKPTN_TIMING = 7;	// タイミング型
		private const int ENM026_GMKPTN_MANY = 8;	// 大量Eput型
		private const int ENM026_GMKPTN_HIDE = 9;	// かくれんぼ型
		private const int ENM026_GMKPTN_COMBO = 10;	// コンボ数型
		private const int ENM026_GMKPTN_SLEEP = 11;	// 寝ている型
		private const int ENM026_GMKPTN_WIND = 12;	// 風スピード型
		private const int ENM026_GMKPTN_LIGHT = 13;	// 開けたらダウン型
		private const int ENM026_GMKPTN_BDGLST = 14;	// バッジ色型
		private const int ENM026_GMKPTN_NOMISS = 15;	// ノーミス型
		private const int ENM026_GMKPTN_SEARCH = 16;	// パーソン型
		private const int ENM026_GMKPTN_FIGHT = 17;	// ファイター型
		private const int ENM026_GMKPTN_NUM = 18;

		/// <summary>
		/// FAILED is the value SetFailedAllEnemy writes into every group member, and
		/// S_Enm026_GimmickMain reacts to it.
		/// </summary>
		private const int ENM026_GMKSEQ_FAILED = -1;
		private const int ENM026_GMKSEQ_NONE = 0;
		private const int ENM026_GMKSEQ_SUCCESS = 1;


		#region ファイター型 系 定義

		/// <summary>
		/// Names for the phases of S_ProcFightAtk, which switches on the matching raw values of
		/// _phase.
		/// </summary>
		private const int ENM026UG_FIGHTATKSTEP_START = 0;
		private const int ENM026UG_FIGHTATKSTEP_SEARCH = 1;
		private const int ENM026UG_FIGHTATKSTEP_STANDBY = 2;
		private const int ENM026UG_FIGHTATKSTEP_ATTACK = 3;
		private const int ENM026UG_FIGHTATKSTEP_END = 4;

		/// <summary>
		/// The approach target sits 240 units to the monster's side of the player, and the charge
		/// needs the monster within 30 units of the player vertically. Enm026_ProcDamage also uses
		/// the 30 as its partner-damage time limit.
		/// </summary>
		private const float ENM026_ATKPERM_X = 240f;
		private const float ENM026_ATKPERM_Y = 30f;
		/// <summary>
		/// Base approach speed; S_ProcFightAtk scales it by 1 to 2 depending on the angle.
		/// </summary>
		private const float ENM026_ATKMOVSPD = 6f;
		/// <summary>
		/// Horizontal charge speed. S_ProcFightAtk also divides the distance to the player by it to
		/// size the charge time.
		/// </summary>
		private const float ENM026_ATKSPD = 24f;
		#endregion //ファイター型 系 定義


		#region ポイント型 系 定義

		/// <summary>
		/// Names for the idle phases; S_ProcIdle uses the raw values 0 to 2.
		/// </summary>
		private const int ENM026UG_IDLESTEP_START = 0;
		private const int ENM026UG_IDLESTEP_WAIT = 1;
		private const int ENM026UG_IDLESTEP_MOVE = 2;
		#endregion //ポイント型 系 定義

		private const global::BattleObject.eRequestType BTLOBJ_REQ_NULL = BattleObject.eRequestType.NONE;
		/// <summary>
		/// Number of extra monsters Enm026_EntryEnm spawns for the escape-spawn pattern. The leader
		/// is number 1 and the extras are numbered from 2.
		/// </summary>
		private const int ENM026_ESC2_NUM = 2;
		/// <summary>
		/// Timer pattern limit; divided by 60 it starts the displayed count at 10.
		/// </summary>
		private const int ENM026_TIMER_CNT = 600;
		private const int ENM026_NO_NUM = 2;
		private const int ENM026_MANY_NUM = 5;
		/// <summary>
		/// Number of combo breaks allowed before the combo pattern fails.
		/// </summary>
		private const int ENM026_COMBO_NUM = 5;
		/// <summary>
		/// Added to the priority CalcDrawPriority returns, so the badge and digit sprites get a
		/// priority slightly below that of their position.
		/// </summary>
		private const float BADGE_PRIO_OFFSET = -0.0001f;
		private const float NUM_PRIO_OFFSET = -0.0001f;
		/// <summary>
		/// Maps a version (0 to 49) to a status id from 0 to 12, which indexes S_verTbl. Example:
		/// version 33 gives 11, S_verTbl[11] is 17 (fighter), and GmkPrefabTable[17] picks ENM026i.
		/// </summary>
		private int[] InfoTable =
		{
			// ステータスID
			0, 0, 0, 1, 1, 1, 2, 2, 2, 3,
			4, 4, 4, 4, 4, 4, 4, 4, 4, 4,
			4, 5, 5, 6, 6, 7, 7, 8, 8, 9,
			9, 10, 10, 11, 12, 0, 0, 0, 0, 1,
			1, 2, 2, 2, 5, 6, 7, 7, 8, 8,
		};

		/// <summary>
		/// Resource paths indexed by the PREFAB value, in the enum's order.
		/// </summary>
		private string[] PrefabName =
		{
			"Prefabs/Enemy/ENM026",
			"Prefabs/Enemy/ENM026a",
			"Prefabs/Enemy/ENM026b",
			"Prefabs/Enemy/ENM026c",
			"Prefabs/Enemy/ENM026d",
			"Prefabs/Enemy/ENM026e",
			"Prefabs/Enemy/ENM026f",
			"Prefabs/Enemy/ENM026g",
			"Prefabs/Enemy/ENM026h",
			"Prefabs/Enemy/ENM026i",
		};

		/// <summary>
		/// Indexed by gimmick pattern number 0 to 17, so its length must stay at ENM026_GMKPTN_NUM.
		/// </summary>
		int[] GmkPrefabTable =
		{
			(int)ENM026.PREFAB.ENM026,	// 通常
			(int)ENM026.PREFAB.ENM026,	// 逃走2匹追加
			(int)ENM026.PREFAB.ENM026b,	// バッジ出現
			(int)ENM026.PREFAB.ENM026h,	// 通常通過
			(int)ENM026.PREFAB.ENM026a,	// 高速1匹
			(int)ENM026.PREFAB.ENM026c,	// X秒逃げ切ればOK
			(int)ENM026.PREFAB.ENM026c,	// 乱数征服ヘ
			(int)ENM026.PREFAB.ENM026g,	// ピッタリ倒す
			(int)ENM026.PREFAB.ENM026d,	// 大量に逃走
			(int)ENM026.PREFAB.ENM026e,	// 本体が出てくる
			(int)ENM026.PREFAB.ENM026f,	// コンボ途切れると逃走
			(int)ENM026.PREFAB.ENM026,	// 寝てる時は当たらない
			(int)ENM026.PREFAB.ENM026,	// 追加
			(int)ENM026.PREFAB.ENM026f,	// 追加
			(int)ENM026.PREFAB.ENM026f,	// 追加
			(int)ENM026.PREFAB.ENM026f,	// 追加
			(int)ENM026.PREFAB.ENM026,	// 追加
			(int)ENM026.PREFAB.ENM026i // ファイター型追加
		};

		/// <summary>
		/// Indexed by the status id from InfoTable and returns the gimmick pattern. For example, id
		/// 4 gives 2, the badge pattern.
		/// </summary>
		int[] S_verTbl =
		{
			0, 4, 1, 11, 2, 6, 5, // 一匹目
			8, 9, 10, 7, 17,	// 二匹目～複数ｳｰ
			3			// 三匹目
		};

		// 数値描画アイコン関連変数
		private AnimSprite[] mSpriteIcon = new AnimSprite[2];

		/// <summary>
		/// Starts at ENM026_ANM_ID_MAX, which matches no animation, so no footstep check fires
		/// before the first BtlAnm_SetAnm.
		/// </summary>
		private int _anmID = 13;

		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ENM026( int paramId, float x, float y ) : base ( paramId, x, y )
		{
			// _mSegment false marks a monster placed by the scene. Its version comes from mParam
			// in OnStart, and it may spawn extra copies.
			_param = MonsterManager.Instance.Param[ paramId ];
			_mSegment = false;
		}

		/// <summary>
		/// Enm026_EntryEnm builds copies with this constructor. Each copy inherits the spawner's
		/// version, starts at pos, and receives entryNumber as its _number in S_Enm026_GimmickInit.
		/// _mSegment true keeps MemClrGlobal from resetting that number and stops copies from
		/// spawning further copies.
		/// </summary>
		public ENM026( int paramId, int ver, Vector3 pos, int entryNumber ) : base( paramId, pos.x, pos.y){
			mPosition = pos;
			mZOffset = pos.z;
			_ver = ver;
			_g_Enm026_enmNumUG = entryNumber;

			_param = MonsterManager.Instance.Param[paramId];
			_mSegment = true;
		}
		#endregion
		#region パラメータ関数等
		/// <summary>
		/// Attack count for one fighter volley: Randi(3) plus 3.
		/// </summary>
		private int ENM026_NUMATK()
		{
			int numAtk = Randi(3) + 3;
			return numAtk;
		}

		/// <summary>
		/// Resets this instance's gimmick fields. Only a scene-placed monster resets its serial to
		/// 1; spawned copies keep the entry number given to their constructor.
		/// </summary>
		private void MemClrGlobal()
		{
			if(!_mSegment)
				_g_Enm026_enmNumUG			= 1;
			_g_Enm026_initFlg	= false;
			_g_Enm026_ptn		= 0;
			_g_Enm026_escFlg	= false;
			_g_Enm026_gameSeq	= 0;
			_g_Enm026_objReq	= (BTLOBJ_REQ_NULL);
			_g_Enm026_timer		= 0.0f;
			_g_Enm026_second	= 0;
			_g_Enm026_killCnt	= 0;
			_g_Enm026_cmbNum	= 0;
			_g_Enm026_cmbFlg	= false;
			_g_Enm026_bdgID		= 0;
		}

		/// <summary>
		/// 呼び出しプレハブ名取得
		/// </summary>
		private string GetPrefabName()
		{
			// Chains three lookups: version to status id, status id to pattern, pattern to prefab.
			// Example: version 12 gives id 4, pattern 2 (badge) and prefab ENM026b. It also stores
			// _penm_id and _prefabNumber, which S_Enm026_GimmickInit and GetAnimTable read later.
			_penm_id		= (ushort)InfoTable[_ver];

			int ptn			= S_Enm026_GetGmkPtn(_penm_id);
			_prefabNumber	= (PREFAB)GmkPrefabTable[ptn];

			return PrefabName[(int)_prefabNumber];
		}

		/// <summary>
		/// Picks the name table for the prefab chosen in GetPrefabName; any other value falls back
		/// to the default table.
		/// </summary>
		private string[] GetAnimTable()
		{
			if(_prefabNumber == ENM026_STD_PRE) return AnimName026;
			else if(_prefabNumber == PREFAB.ENM026a) return AnimName026a;
			else if(_prefabNumber == PREFAB.ENM026b) return AnimName026b;
			else if(_prefabNumber == PREFAB.ENM026c) return AnimName026c;
			else if(_prefabNumber == PREFAB.ENM026d) return AnimName026d;
			else if(_prefabNumber == PREFAB.ENM026e) return AnimName026e;
			else if(_prefabNumber == PREFAB.ENM026f) return AnimName026f;
			else if(_prefabNumber == PREFAB.ENM026g) return AnimName026g;
			else if(_prefabNumber == PREFAB.ENM026h) return AnimName026h;
			else if(_prefabNumber == PREFAB.ENM026i) return AnimName026i;
			else return AnimName026;
		}

		private string GetAnimName( int id )
		{
			return GetAnimTable()[ id ];
		}

		private string GetPrefabNameIcon()
		{
			return "Prefabs/Enemy/ENM026_eff";
		}

		private string GetAnimNameIcon( int id )
		{
			return AnimNameIcon[ id ];
		}

		/// <summary>
		/// Uses this instance's badge index; an index outside 0 to 10 throws.
		/// </summary>
		private string GetAnimNameBadge()
		{
			return AnimNameBadge[ _g_Enm026_bdgID ];
		}
		#endregion
		#region ローカル関数

		/// <summary>
		/// Installs the function as this monster's process on pipeline 1 and resets _phase and _cnt
		/// to 0. That reset is what lets processes treat _cnt == 0 or _phase == 0 as their first
		/// frame.
		/// </summary>
		private void Enm026_SetProc( System.Action function )
		{
			this.Next( 1, function );
			BtlEnm_InitProc();
			_phase = 0;
			_cnt = 0;
		}

		/// <summary>
		/// Returns true for every orientation other than L, so right-facing counts as flipped.
		/// </summary>
		private bool BtlAnm_GetFlagFLIP(){
			if((Orient == Rigidbody.ORIENT.L)) return false;
			return true;
		}

		/// <summary>
		/// Example: MATH_CLAMP(5, -1.5, 1.5) returns 1.5 and MATH_CLAMP(-0.4, -1.5, 1.5) returns
		/// -0.4.
		/// </summary>
		private float MATH_CLAMP(float x, float low, float high)
		{
			float val = (x > high) ? ( high ) : ( ( x < low ) ? ( low ) : ( x ) );
			return val;
		}

		private void Hor_SetObjDir()
		{
			if(BtlAnm_GetFlagFLIP()) BtlObj_SetDirRt();
			else BtlObj_SetDirLt();
		}
		#endregion

		#region EasyMonster関数

		public override void OnInitialize()
		{
			base.OnInitialize();
		}
		public override void OnRelease()
		{
			base.OnRelease();
		}
		/// <summary>
		/// A scene-placed monster reads its version from the parameter string. The value "boss", in
		/// any letter case, leaves _ver at its current value. Spawned copies skip this and keep the
		/// version passed to their constructor.
		/// </summary>
		public override void OnStart()
		{
			if(!_mSegment){
				string ver = mParam[Params.Member.Version];
				if(ver.ToLower() != "boss"){
					_ver = int.Parse(ver);
				}
			}
			SetVersion( _ver );
			base.OnStart( GetPrefabName() );
		}
		/// <summary>
		/// The On handlers only record the next state. Enm026_FuncMain picks it up after the
		/// gimmick rules on its next pass and installs the matching process.
		/// </summary>
		public override void OnDamage()
		{
			mNextState = StateDamage;
			base.OnDamage();
		}
		public override void OnBlow()
		{
			mNextState = StateBlow;
			base.OnBlow();

		}
		public override void OnDead()
		{
			mNextState = StateDead;
			base.OnDead();
		}
		public override void OnCatch()
		{
			mNextState = StateCatch;
			base.OnCatch();
		}
		public override void OnThrow()
		{
			mNextState = StateThrow;
			base.OnThrow();
		}

		/// <summary>
		/// Sets S_ProcIdle as the process to return to after appearing and after other reactions,
		/// then starts the main and draw loops.
		/// </summary>
		protected override void boot()
		{
			mNextState = string.Empty;
			Enm026_FuncInit(S_ProcIdle);

			Next( PIPELINE_MAIN, Enm026_FuncMain );
			Next( PIPELINE_DRAW, S_FuncDraw );
		}

		/// <summary>
		/// Removes the monster from the UG world list and releases any icon sprites.
		/// </summary>
		protected override void settle()
		{
			global::BattleMonster.RemoveMonster(global::BattleMonster.WORLD_ID.UG,this);

			settleIcon();
		}
		#endregion
		#region タスク関数

		/// <summary>
		/// Fighter attack run. Phase 0 starts the move animation, 1 approaches, 2 winds up, 3
		/// charges and 4 brakes. The run repeats until _numAtk is used up.
		/// </summary>
		private void S_ProcFightAtk()
		{
			switch( _phase ){
			case 0:
				BtlAnm_SetAnm( ENM026_ANM_ID_MOVE, 0 );
				_anmID = ENM026_ANM_ID_MOVE;
				BtlEnm_PlaySE( SoundManager.eSELabel.SE_026_move_quick );
				_phase ++;
				break;
			case 1:
			{
				// Aims at a point 240 units from the player on the side the monster is already on,
				// so it lines up beside the player instead of crossing over.
				var px = _ply_x + ((_ply_x > _obj_x)? -240.0f : ENM026_ATKPERM_X);

				Func<float,float,float> atan2 = Mathf.Atan2;
				Func<float,float> cos = Mathf.Cos;
				Func<float,float> sin = Mathf.Sin;
				Func<float,float> abs = Mathf.Abs;
				
				var ang	= atan2(_ply_y - _obj_y,px - _obj_x);
				// Speed grows with horizontal travel: straight sideways (angle 0) gives (1 + 1) ×
				// 6 = 12, and straight up or down gives 6.
				var spd	= (1f + abs(cos(ang))) * ENM026_ATKMOVSPD;

				_movx	= cos(ang) * spd;
				_movy	= sin(ang) * spd;

				_obj_x += _movx * GetDeltaTime;
				_obj_y += _movy * GetDeltaTime;

				BtlEnm_SetFlipH(( _movx > 0f ) ? ( true ) : ( false ));

				// The charge begins once the monster is within 270 units of the player
				// horizontally and 30 vertically; the approach continues until both hold.
				if(( ( _ply_x + 270f ) >= _obj_x )
				&&( ( _ply_x - 270f )  <= _obj_x )
				&&( ( _ply_y + ENM026_ATKPERM_Y ) >= _obj_y )
				&&( ( _ply_y - ENM026_ATKPERM_Y ) <= _obj_y ))
				{
					BtlAnm_SetAnm( ENM026_ANM_ID_ATK_0, 1 );
					_anmID = ENM026_ANM_ID_ATK_0;
					_phase ++;
					// Delay after the wind-up animation ends, counted down in phase 2.
					_cnt = 2f;
				}
				break;
			}
			case 2:
				BtlEnm_Flip2Ply();
				if( BtlAnm_IsEnd() )
				{
					_cnt -= GetDeltaTime;

					if( _cnt < 0f )
					{
						BtlAnm_SetAnm( ENM026_ANM_ID_ATK_1, 0 );
						_anmID = ENM026_ANM_ID_ATK_1;
						_phase ++;
						// Charge time grows with distance: 240 units away gives 240 / 24 + 5 = 15.
						_cnt = Mathf.Abs( _ply_x - _obj_x ) / ( ENM026_ATKSPD ) + 5f;
						BtlEnm_PlaySE( SoundManager.eSELabel.SE_026_tosshin );
					}
				}
				break;
			case 3:
			{
				// Moves 24 units per time step in the facing direction. MATH_CLAMP caps the
				// vertical correction at 1.5, so the charge stays mostly horizontal.
				_obj_x += ( ( BtlAnm_GetFlagFLIP( ) )? (ENM026_ATKSPD * GetDeltaTime) : -24f * GetDeltaTime );
				var ya	= _ply_y - _obj_y;
				ya		= MATH_CLAMP( ya, -1.5f, 1.5f );
				_obj_y += ya * GetDeltaTime;
				var ret	= BtlDmg_LocateID( DamageParam.eDamageID.ENM026_UG_0, _obj );

				// A hit zeroes the count, so the decrement in phase 4 ends the volley with this
				// attack.
				if( ret == ( DamageParam.RET.HIT ) )
					_numAtk = 0;

				_cnt -= GetDeltaTime;

				if( _cnt < 0f )
				{
					_movx = ( BtlAnm_GetFlagFLIP( ) )? ( ENM026_ATKSPD ) : ( -ENM026_ATKSPD );
					BtlAnm_SetAnm( ENM026_ANM_ID_ATK_2, 1 );
					_anmID = ENM026_ANM_ID_ATK_2;
					_phase ++;
				}
				break;
			}
			case 4:
			{
				// Brakes through Hor_CalcBasisSign; the phase ends only when _movx comes back
				// exactly 0.
				_movx = Hor_CalcBasisSign( _movx, -0.75f );
				_obj_x += _movx * GetDeltaTime;
				if( _movx == 0 )
				{
					_numAtk --;
					// With _numAtk at 0 or below the monster returns to idle; otherwise another
					// run starts from phase 0.
					Enm026_SetProc( ( _numAtk <= 0 )? ( S_ProcIdle ) : ( S_ProcFightAtk ) );
				}
				break;
			}
			default:
				break;
			}
		}

		/// <summary>
		/// Default process. A pending fighter hit starts a volley, an escaping or failed group
		/// switches to S_ProcMove, and the sleep pattern stays put. Otherwise the monster
		/// alternates between standing and wandering.
		/// </summary>
		private void S_ProcIdle()
		{
			// Enm026GmkPtn_Fight_Main sets _objReq and this process clears it, so a hit only
			// starts an attack while the monster is idle.
			if( ( _g_Enm026_ptn == ENM026_GMKPTN_FIGHT ) && ( _objReq == BattleObject.eRequestType.DAMAGE ) )
			{
				_objReq = BattleObject.eRequestType.NONE;
				_numAtk = ENM026_NUMATK( );
				Enm026_SetProc( S_ProcFightAtk );
				return ;
			}

			if( _g_Enm026_escFlg || _g_Enm026_gameSeq == ENM026_GMKSEQ_FAILED )
			{
				// Only monster number 1 plays the escape voice, and _escSndFlg limits it to once
				// per monster.
				if( ((_number == 1) && !_escSndFlg ) ){
					BtlEnm_PlaySE(SoundManager.eSELabel.SE_026_voc_escape);
					_escSndFlg = true;
				}
				Enm026_SetProc( S_ProcMove );
				return ;
			}

			if( _g_Enm026_ptn == ENM026_GMKPTN_SLEEP )
			{
				return ;
			}

			switch( _phase )
			{
			case 0:
				BtlAnm_SetAnm( ENM026_ANM_ID_IDLE, 0 );
				_anmID = ENM026_ANM_ID_IDLE;
				_phase ++;
				// The monster stands for the time BtlEnm_GetFrq returns before it wanders.
				_cnt = BtlEnm_GetFrq( );
				break;
			case 1:
				_cnt -= GetDeltaTime;
				if( _cnt < 0f )
				{
					BtlAnm_SetAnm( ENM026_ANM_ID_MOVE, 0 );
					_anmID = ENM026_ANM_ID_MOVE;
					// Picks a random direction in radians. Vertical speed is half of horizontal,
					// and both are tripled. Example: with _adx 2.25 at 0 degrees, _movx is 6.75
					// and _movy is 0; at 90 degrees _movx is 0 and _movy is 3.375.
					float rad = Randf( 360f ) / 180f * Mathf.PI;
					_movx = Mathf.Cos( rad ) * _adx;
					_movy = Mathf.Sin( rad ) * _adx / 2f;
					_movx *= 3;
					_movy *= 3;
					BtlEnm_SetFlipH(( _movx > 0f )? ( true ) : ( false ));
					_phase ++;
					// Wander time comes from Randi(_penm_frq), using the frequency read from the
					// parameter row.
					_cnt = Randi( _penm_frq );
				}
				break;
			case 2:
				_obj_x += _movx * GetDeltaTime;
				_obj_y += _movy * GetDeltaTime;
				_cnt -= GetDeltaTime;
				if( _cnt < 0f )
				{
					_phase = 0;
				}
				break;
			default:
				break;
			}
		}

		/// <summary>
		/// Runs horizontally at _adx until Enm026_isEscape sees the monster past the field edge.
		/// The first frame picks the walk animation, or the dash after a failure, by which time
		/// _adx has been raised to 18.
		/// </summary>
		private void S_ProcMove()
		{
			if( _cnt == 0 )
			{
				_cnt ++;
				if( _g_Enm026_gameSeq != ENM026_GMKSEQ_FAILED )
				{
					BtlAnm_SetAnm( ENM026_ANM_ID_MOVE, 0 );
					_anmID = ENM026_ANM_ID_MOVE;
				}
				else
				{
					BtlAnm_SetAnm( ENM026_ANM_ID_DASH, 0 );
					_anmID = ENM026_ANM_ID_DASH;
				}
			}
			_obj_x += _adx * GetDeltaTime;
			BtlEnm_SetFlipH(( _adx > 0f )? ( true ) : ( false ));
		}
		#endregion
		#region ギミック関数
		private int S_Enm026_GetGmkPtn( ushort id )
		{
			return S_verTbl[ id ];
		}
		/// <summary>
		/// The pattern is fixed the first time this instance initializes. escFlg starts true, and
		/// the sleep, timer, combo and fighter inits clear it so those monsters stay instead of
		/// running.
		/// </summary>
		private void S_Enm026_GimmickInit()
		{
			if( !_g_Enm026_initFlg )
			{
				MemClrGlobal( );
				_g_Enm026_ptn		= S_Enm026_GetGmkPtn( _penm_id );
				_g_Enm026_escFlg	= true;
				_g_Enm026_initFlg	= true;
			}
			BtlAnm_SetTable( GetAnimTable( ), ENM026_ANM_ID_MAX );
			BtlAnm_SetAnm( ENM026_ANM_ID_IDLE, 0 );
			_anmID = ENM026_ANM_ID_IDLE;
			BtlEnm_Flip2Ply( );

			// Serial 1 is the scene-placed monster and 2 onward are spawned copies; the pattern
			// rules use it to tell the leader from the others.
			_number = _g_Enm026_enmNumUG;
			pvInit( _g_Enm026_ptn );
		}

		private void pvInit( int ptn )
		{
			switch( ptn )
			{
			case ENM026_GMKPTN_ESC:
				Enm026GmkPtn_Esc_Init();
				break;
			case ENM026_GMKPTN_ESC2:
				Enm026GmkPtn_Esc2_Init();
				break;
			case ENM026_GMKPTN_BADGE:
				Enm026GmkPtn_Bdg_Init();
				break;
			case ENM026_GMKPTN_ACROSS:
				break;
			case ENM026_GMKPTN_METAL:
				Enm026GmkPtn_Metal_Init();
				break;
			case ENM026_GMKPTN_TIMER:
				Enm026GmkPtn_Timer_Init();
				break;
			case ENM026_GMKPTN_NO:
				Enm026GmkPtn_No_Init();
				break;
			case ENM026_GMKPTN_TIMING:
				Enm026GmkPtn_Timing_Init();
				break;
			case ENM026_GMKPTN_MANY:
				Enm026GmkPtn_Many_Init();
				break;
			case ENM026_GMKPTN_HIDE:
				Enm026GmkPtn_Hide_Init();
				break;
			case ENM026_GMKPTN_COMBO:
				Enm026GmkPtn_Combo_Init();
				break;
			case ENM026_GMKPTN_SLEEP:
				Enm026GmkPtn_Sleep_Init();
				break;
			case ENM026_GMKPTN_WIND:
				Enm026GmkPtn_Wind_Init();
				break;
			case ENM026_GMKPTN_LIGHT:
				Enm026GmkPtn_Light_Init();
				break;
			case ENM026_GMKPTN_BDGLST:
				Enm026GmkPtn_Bdglst_Init();
				break;
			case ENM026_GMKPTN_NOMISS:
				break;
			case ENM026_GMKPTN_SEARCH:
				break;
			case ENM026_GMKPTN_FIGHT:
				Enm026GmkPtn_Fight_Init( );
				break;
			default:
				break;
			}
		}
		/// <summary>
		/// メイン
		/// </summary>
		private void S_Enm026_GimmickMain()
		{
			// Gimmick rules only run while the battle manager's sequence is 2.
			if( BtlMgr_GetSeq() != 2 ) return;
			// Copies the request before any pattern code reads it. The sleep pattern then clears
			// the monster's own request, so later checks see it only through this copy.
			_g_Enm026_objReq = mBattleMonster.Request;
			if( _g_Enm026_escFlg )
			{
				BtlObj_SetFlag(BTLOBJ_FLG_CLIP_OFF);
			}

			// A monster that runs off the field is deactivated and gets the escape-death process.
			// A lone leader (number 1) always fails the whole group; other monsters fail it only
			// in the ordered-count and escape-spawn patterns.
			if(Enm026_isEscape())
			{
				if(_number != 1)
				{	//1匹しかいないやつは強制的にシーン終了
					_blActive = false;
					Enm026_SetProc( S_Enm026_EscapeDead );
					
					if( _g_Enm026_ptn == ENM026_GMKPTN_NO )
					{
						_g_Enm026_gameSeq = ENM026_GMKSEQ_FAILED;
						SetFailedAllEnemy();
                    }
					else if ( _g_Enm026_ptn == ENM026_GMKPTN_ESC2){
						_g_Enm026_gameSeq = ENM026_GMKSEQ_FAILED;
						SetFailedAllEnemy();
                    }
				}
				else{
					//1匹で逃げる奴は戦闘シーン終了
					_blActive = false;
					Enm026_SetProc( S_Enm026_EscapeDead );
					_g_Enm026_gameSeq = ENM026_GMKSEQ_FAILED;
					SetFailedAllEnemy();
				}
			}

			pvMain( _g_Enm026_ptn );

			// Once the group has failed, the monster flees at 18 units in its current direction
			// and is no longer a target, and the no-win-display flag is set. The sleep pattern
			// drops its icon first. The pass-through pattern calls BtlMgr_SetMode_Direct and
			// BtlMgr_DirectWin.
			if(_g_Enm026_gameSeq == ENM026_GMKSEQ_FAILED )
			{
				if( _g_Enm026_ptn == ENM026_GMKPTN_SLEEP )
				{
					EasyTask_Leave();
				}
				_g_Enm026_escFlg = true;
				// Example: _adx of -2.25 becomes -18, and 2.25 becomes 18.
				_adx = ( _adx > 0f )? (ENM026_ESCDASH) : ( -ENM026_ESCDASH );
				Hor_SetTargetOff( true );
				BtlMgr_SetFlag( (BTLMGR_FLG_NODISP_WIN) );

				if( _g_Enm026_ptn == ENM026_GMKPTN_ACROSS )
				{
					BtlMgr_SetMode_Direct();
					BtlMgr_DirectWin();
				}
			}
		}

		/// <summary>
		/// Runs the per-frame rule for the pattern; patterns whose case has no call have no rule.
		/// </summary>
		private void pvMain( int ptn )
		{
			switch(ptn)
			{
			case ENM026_GMKPTN_ESC:
				Enm026GmkPtn_Esc_Main( );
				break;
			case ENM026_GMKPTN_ESC2:
				Enm026GmkPtn_Esc2_Main( );
				break;
			case ENM026_GMKPTN_BADGE:
				Enm026GmkPtn_Bdg_Main( );
				break;
			case ENM026_GMKPTN_ACROSS:
				break;
			case ENM026_GMKPTN_METAL:
				Enm026GmkPtn_Metal_Main( );
				break;
			case ENM026_GMKPTN_TIMER:
				Enm026GmkPtn_Timer_Main( );
				break;
			case ENM026_GMKPTN_NO:
				Enm026GmkPtn_No_Main( );
				break;
			case ENM026_GMKPTN_TIMING:
				Enm026GmkPtn_Timing_Main( );
				break;
			case ENM026_GMKPTN_MANY:
				Enm026GmkPtn_Many_Main( );
				break;
			case ENM026_GMKPTN_HIDE:
				Enm026GmkPtn_Hide_Main( );
				break;
			case ENM026_GMKPTN_COMBO:
				Enm026GmkPtn_Combo_Main( );
				break;
			case ENM026_GMKPTN_SLEEP:
				Enm026GmkPtn_Sleep_Main( );
				break;
			case ENM026_GMKPTN_WIND:
				Enm026GmkPtn_Wind_Main( );
				break;
			case ENM026_GMKPTN_LIGHT:
				Enm026GmkPtn_Light_Main( );
				break;
			case ENM026_GMKPTN_BDGLST:
				Enm026GmkPtn_Bdglst_Main( );
				break;
			case ENM026_GMKPTN_NOMISS:
				break;
			case ENM026_GMKPTN_SEARCH:
				break;
			case ENM026_GMKPTN_FIGHT:
				Enm026GmkPtn_Fight_Main( );
				break;
			default:
				break;
			}
		}
		#endregion
		#region イージータスク

		/// <summary>
		/// 置いてく描画用タスクを泣く泣く消す
		/// </summary>
		private void EasyTask_Leave()
		{
			settleIcon();
		}

		/// <summary>
		/// アイコン表示設定
		/// </summary>
		/// <param name="iconID">Icon I.</param>
		/// <param name="picnVal">Picn value.</param>
		private bool Enm026_SetEffect( int iconID, int picnVal )
		{
			// Builds the icon sprites and always returns true, which S_Enm026_IconEntry stores in
			// _iconHdl.
			Task_BtlEnm026_Icon( _obj, _g_Enm026_ptn, iconID, picnVal );
			return true;
		}

		/// <summary>
		/// The fighter never escapes. For other patterns, the edge checked depends on the run
		/// direction: with positive _adx the monster must pass ClipRight + 45, with negative _adx
		/// it must pass ClipLeft − 45.
		/// </summary>
		private bool Enm026_isEscape()
		{
			if(_g_Enm026_ptn == ENM026_GMKPTN_FIGHT)
				return false;

			BattleField.ClipMoveField clip = BattleField.GetBattleField.GetClipField();
			if(_adx > 0f){
				return _obj_x > clip.ClipRight + ENM026_ESC_X;
			}else{
				return _obj_x < clip.ClipLeft - ENM026_ESC_X;
			}
		}

		/// <summary>
		/// エスケープ型追加Eput
		/// 指定引数num分だけ追加エントリする
		/// </summary>
		/// <param name="num">Number.</param>
		private void Enm026_EntryEnm( int num )
		{
			// Spawns num copies with this monster's version at random points in the current clip
			// field. They are inset horizontally by BattleMonster.Thick, placed vertically between
			// ClipTop at that x and ClipDown, and numbered 2, 3 and so on.
			int ver = _ver;
			Monster mon;
			Vector2 pos;
			float left, right, down;

			BattleField.ClipMoveField clip = BattleField.GetBattleField.GetClipField();
			left	= clip.ClipLeft	+ BattleMonster.Thick;
			right	= clip.ClipRight - BattleMonster.Thick;
			down	= clip.ClipDown;

			for(int i = 0; i < num; i++)
			{
				pos.x = Randf( left, right );
				pos.y = Randf( clip.ClipTop( pos.x ), down );
				mon = new ENM026( mParamID, ver, pos, 2 + i);
				global::BattleMonster.SetMonster(global::BattleMonster.WORLD_ID.UG,mon);
			}
		}

		/// <summary>
		/// While DMG_PARTNER is set, the listed param ids hold for up to 30 time units and the
		/// special ids end at once, after which the flag is cleared. Otherwise the timing pattern
		/// uses Hor_ProcDamage and the others stand idle for ENM026_STOPTIME. Every branch returns
		/// to _pvNextProc when it finishes.
		/// </summary>
		private void Enm026_ProcDamage()
		{
			bool ret = false;

			if( BattleMonster.IsFlag( BattleObject.eFlag.DMG_PARTNER ) )
			{
				switch( mParamID )
				{
				case ParamID.ID_ENM_066:
				case ParamID.ID_ENM_067:
				case ParamID.ID_ENM_068:
				case ParamID.ID_ENM_069:
				case ParamID.ID_ENM_070:
				case ParamID.ID_ENM_071:
				case ParamID.ID_ENM_072:
				case ParamID.ID_ENM_073:
				case ParamID.ID_ENM_075:
				case ParamID.ID_ENM_076:
				case ParamID.ID_ENM_077:
				case ParamID.ID_ENM_078:
				case ParamID.ID_ENM_079:
				case ParamID.ID_ENM_080:
				case ParamID.ID_ENM_081:
				case ParamID.ID_ENM_082:
				case ParamID.ID_ENM_083:
				case ParamID.ID_ENM_085:
				case ParamID.ID_ENM_086:
				case ParamID.ID_ENM_087:
				case ParamID.ID_ENM_088:
				case ParamID.ID_ENM_089:
				case ParamID.ID_ENM_090:
				case ParamID.ID_ENM_091:
				case ParamID.ID_ENM_092:
				case ParamID.ID_ENM_093:
				case ParamID.ID_ENM_094:
				case ParamID.ID_ENM_095:
				case ParamID.ID_ENM_096:
				case ParamID.ID_ENM_097:
				case ParamID.ID_ENM_098:
				case ParamID.ID_ENM_102:
				case ParamID.ID_ENM_103:
				case ParamID.ID_ENM_104:
				case ParamID.ID_ENM_105:
				case ParamID.ID_ENM_112:
				case ParamID.ID_ENM_113:
					_cnt += GetDeltaTime;
					ret = ( _cnt <= ENM026_ATKPERM_Y );
					break;
				case ParamID.ID_ENM_074:	//特殊
				case ParamID.ID_ENM_084:	//特殊
				case ParamID.ID_ENM_099:	//特殊	
				case ParamID.ID_ENM_100:	//特殊
				case ParamID.ID_ENM_101:	//特殊
				case ParamID.ID_ENM_106:	//特殊
				case ParamID.ID_ENM_107:	//特殊
				case ParamID.ID_ENM_108:	//特殊
				case ParamID.ID_ENM_109:	//特殊
				case ParamID.ID_ENM_114:	//特殊
				case ParamID.ID_ENM_115: 	//特殊
					break;	//特殊荷物は最もえらい

				default:
					break;
				}

				if(!ret){
					BattleMonster.DeleteFlag( BattleObject.eFlag.DMG_PARTNER );
					Enm026_SetProc( _pvNextProc );
				}
				return;
			}

			if( _g_Enm026_ptn != ENM026_GMKPTN_TIMING )
			{
				// _cnt is 0 on the first frame because Enm026_SetProc reset it.
				if( _cnt == 0 )
				{
					BtlAnm_SetAnm( ENM026_ANM_ID_IDLE, 0 );
					_anmID = ENM026_ANM_ID_IDLE;
				}
				_cnt += GetDeltaTime;
				ret = ( _cnt < ENM026_STOPTIME );
			}
			else
			{
				ret = Hor_ProcDamage( ENM026_ANM_ID_DAMAGE_0 );
			}
			if( !ret ){ Enm026_SetProc( _pvNextProc ); }
		}

		private void Enm026_ProcBlow( )
		{
			bool ret = BtlEnm_ProcBlow( ENM026_ANM_ID_CATCH_0 );
			if( !ret ){ Enm026_SetProc( _pvNextProc ); }
		}

		/// <summary>
		/// Creates the pattern's icon at most once. The badge pattern shows its badge; the timer,
		/// ordered-count and combo patterns show a number (seconds left, _number, or remaining
		/// breaks); the sleep pattern shows a balloon. Other patterns get no icon.
		/// </summary>
		private void S_Enm026_IconEntry()
		{
			if( _iconHdl ) return;
			switch( _g_Enm026_ptn ){
			case ENM026_GMKPTN_BADGE:
				_iconHdl = Enm026_SetEffect( ENM026_ANMICON_ID_BDG, -1 );
				break;
			case ENM026_GMKPTN_TIMER:
				_iconHdl = Enm026_SetEffect( ENM026_ANMICON_ID_NUM, (int)_g_Enm026_second );

				break;
			case ENM026_GMKPTN_NO:
				_iconHdl = Enm026_SetEffect( ENM026_ANMICON_ID_NUM, _number );
				break;
			case ENM026_GMKPTN_COMBO:				
				_iconHdl = Enm026_SetEffect( ENM026_ANMICON_ID_NUM, _g_Enm026_cmbNum );
				break;
			case ENM026_GMKPTN_SLEEP:
				_iconHdl = Enm026_SetEffect( ENM026_ANMICON_ID_SLEEP, -1 );
				break;
			case ENM026_GMKPTN_NOMISS:
				break;
			}
		}

		/// <summary>
		/// Icons are attached once collision is awake. When the appear routine finishes,
		/// _bAppearEnd lets the timer start, collision is put to sleep, the hide pattern plays
		/// SE_026_invisible, and the next process starts.
		/// </summary>
		private void S_Enm026_ProcAppear()
		{
			bool ret = BtlEnm_ProcAppear( );
			if( !BattleMonster.CollisionInfo.IsSleep )
			{
				S_Enm026_IconEntry( );
			}

			if( !ret )
			{
				_bAppearEnd = true;
				BtlCol_Sleep( true );
				if( _g_Enm026_ptn == ENM026_GMKPTN_HIDE ){
					BtlEnm_PlaySE(SoundManager.eSELabel.SE_026_invisible);	
				}
				Enm026_SetProc( _pvNextProc );
			}
		}

		/// <summary>
		/// Object flag 4 also makes S_FuncMainIcon drop the icon and stops Enm026GmkPtn_Timer_Main.
		/// The leader (number 3 in the ordered-count pattern, number 1 otherwise) uses Hor_ProcDead
		/// unless the group has failed; all others use Hor_ProcDeadEnm. Kill runs once the chosen
		/// routine returns false.
		/// </summary>
		private void S_Enm026_ProcDead()
		{
			BtlObj_SetFlag(4);
			bool ret;
			if(_g_Enm026_ptn == ENM026_GMKPTN_NO)
			{
				ret = ( _g_Enm026_gameSeq != ENM026_GMKSEQ_FAILED ) && ( _number == 3 )? ( Hor_ProcDead( ) ) : ( Hor_ProcDeadEnm( ) );
			}
			else{
				ret = ( _g_Enm026_gameSeq != ENM026_GMKSEQ_FAILED ) && ( _number == 1 )? ( Hor_ProcDead( ) ) : ( Hor_ProcDeadEnm( ) );
			}
			
			if( !ret ) Kill( );
		}

		/// <summary>
		/// Sets the escape flags and calls Kill once BtlEnm_DeadEnd returns false. The escape-spawn
		/// pattern checks object flag 8192, and Hor_ProcDeadEnm clears it.
		/// </summary>
		private void S_Enm026_EscapeDead()
		{
			BtlEnm_SetFlag(4096);
			BtlObj_SetFlag(8192);
			bool ret = BtlEnm_DeadEnd( );
			if( !ret ) Kill( );
		}

		private bool Hor_ProcDeadEnm( )
		{
			BtlObj_ResFlag(8192);
			var ret = BtlEnm_ProcDead( );
			if(!ret) return false;
			return true;
		}

		/// <summary>
		/// When the catch ends the monster moves to release, and release then returns to
		/// _pvNextProc.
		/// </summary>
		private void S_Enm026_ProcCatch( )
		{
			bool ret = BtlEnm_ProcCatch( ENM026_ANM_ID_CATCH_0 );
			if( !ret ) Enm026_SetProc( S_Enm026_ProcRelease );
		}

		private void S_Enm026_ProcRelease( )
		{
			bool ret = BtlEnm_ProcRelease( ENM026_ANM_ID_CATCH_0 );
			if( !ret ){ Enm026_SetProc( _pvNextProc ); }
		}

		private void S_Enm026_ProcSpecial()
		{
			bool ret = BtlEnm_ProcSpecial( 0, ENM026_ANM_ID_CATCH_0 );
			if( !ret ){ Enm026_SetProc( _pvNextProc );}
		}

		/// <summary>
		/// 初期化
		/// </summary>
		private void Enm026_FuncInit( System.Action pvNextProc )
		{
			// int.Parse throws if the frequency is not a number. Facing and _adx are set before
			// S_Enm026_GimmickInit so the metal init can double that value. The appear process is
			// installed last, replacing any earlier one.
			_penm_frq		= int.Parse( _param[ Params.Member.Frq ] );
			_cnt			= 0f;
			_phase			= 0;
			_bAppearEnd		= false;
			_SoundObj_ibiki	= null;
			_sleepFlag		= false;
			BtlEnm_Init( );
			_iconHdl		= false;
			_blActive		= true;
			_dieFlag		= false;
			_pvNextProc		= pvNextProc;
			BtlEnm_Flip2Ply( );
			_adx = ( BtlAnm_GetFlagFLIP( ) )? ( ENM026_ESCSPEED ) : ( -ENM026_ESCSPEED );
			S_Enm026_GimmickInit( );
			BtlCol_Sleep( true );
			Enm026_SetProc( S_Enm026_ProcAppear );

			// These two param ids also get object flag 0x100000.
			if( ( mParamID == ParamID.ID_ENM_110 ) || ( mParamID == ParamID.ID_ENM_111 ) )
			{
				BtlObj_SetFlag( 0x100000 );
			}
		}

		/// <summary>
		/// メイン
		/// </summary>
		private void Enm026_FuncMain()
		{
			// Per-frame order: gimmick rules, pending state change, base update and facing,
			// footstep sounds, icon update, and finally removal if _blActive was cleared.
			S_Enm026_GimmickMain( );

			// mNextState is cleared after use so each state request is handled once.
			if( mNextState != string.Empty )
			{
				mState = mNextState;
				switch( mState )
				{
				case StateDamage:
					Enm026_SetProc( Enm026_ProcDamage );
					break;
				case StateDead:
					BtlCol_Sleep( true );
					Enm026_SetProc( S_Enm026_ProcDead );
					break;
				case StateCatch:
					Enm026_SetProc( S_Enm026_ProcCatch );
					break;
				case StateThrow:
					Enm026_SetProc( S_Enm026_ProcRelease );
					break;
				case StateBlow:
					Enm026_SetProc( Enm026_ProcBlow );
					break;
				case StateSpecial:
					Enm026_SetProc( S_Enm026_ProcSpecial );
					break;
				default:
					break;
				}
				mNextState = string.Empty;
			}

			BtlEnm_Main( );
			Hor_SetObjDir( );

			// 足音
			if( _anmID == ENM026_ANM_ID_MOVE )
			{
				// Footsteps play only for the leader: the walk sound at frame 4 of the move
				// animation and the run sound at frame 12 of the dash. The latch resets while the
				// frame is below the threshold, so each sound plays once per animation loop.
				if( ( BtlAnm_GetFrame( ) >= 4 ) && ( _number == 1 ) )
				{
					if( !_SE_026_fs_Flag )
					{
						BtlEnm_PlaySE( SoundManager.eSELabel.SE_026_fs_walk );
						_SE_026_fs_Flag = true;
					}
				}
				else
				{
					_SE_026_fs_Flag = false;
				}
			}
			else if( _anmID == ENM026_ANM_ID_DASH )
			{
				if( ( BtlAnm_GetFrame( ) >= 12 ) && ( _number == 1 ) )
				{
					if( !_SE_026_fs_Flag )
					{
						BtlEnm_PlaySE( SoundManager.eSELabel.SE_026_fs_run );
						_SE_026_fs_Flag = true;
					}
				}
				else
				{
					_SE_026_fs_Flag = false;
				}
			}

			if( _iconHdl )
			{
				S_EasyTask_FuncIcon( );
			}

			// Escaping clears _blActive, so the monster is removed in the same frame its escape
			// process was installed.
			if( !_blActive )
			{
				Kill( );
			}
		}

		/// <summary>
		/// 描画
		/// </summary>
		private void S_FuncDraw()
		{
			// Draws the monster, then its icons while _iconHdl is set.
			BtlEnm_Draw( );
			if( _iconHdl )
			{
				EffectDraw( );
			}
		}
		#endregion
		#region タスク関数

		private int _ver = 0;

		/// <summary>
		/// Time counter for the current process; Enm026_SetProc zeroes it.
		/// </summary>
		private float _cnt = 0f;							// 主な処理用カウンタ
		private int _phase = 0;							// Enemy26メイン処理内容
		/// <summary>
		/// Process to return to after appear, damage, blow, release and special; boot sets it to
		/// S_ProcIdle.
		/// </summary>
		private System.Action _pvNextProc = null;				// 最後に呼んで欲しいプロセス
		/// <summary>
		/// When false, Enm026_FuncMain calls Kill at the end of the frame.
		/// </summary>
		private bool _blActive = false;						// 描画が生きているかの管理変数
		/// <summary>
		/// Signed horizontal speed whose sign gives the run direction; it is also the base speed
		/// for idle wandering.
		/// </summary>
		private float _adx = 0f;							// 横の移動量
		/// <summary>
		/// Serial within the group: 1 for the scene-placed leader, 2 and up for spawned copies. The
		/// escape-spawn pattern overwrites it with 1 or 3.
		/// </summary>
		private int _number = 0;
		/// <summary>
		/// Pending fighter hit, set by Enm026GmkPtn_Fight_Main and consumed by S_ProcIdle.
		/// </summary>
		private BattleObject.eRequestType _objReq = ( BTLOBJ_REQ_NULL );
		private int _dmgCnt = 0;

		// 数値描画アイコン関連変数
		private bool _iconHdl = false;						// 数値描画ハンドラ

		// 効果音鳴動処理用
		private bool _escSndFlg = false;

		// ファイター型 系 変数
		private float _movx = 0f;							// ファイター型 系 UG処理内容
		/// <summary>
		/// Velocity per time step used by the fighter approach and idle wandering.
		/// </summary>
		private float _movy = 0f;							// ファイター型 系 UG処理内容
		/// <summary>
		/// Attacks left in the current fighter volley.
		/// </summary>
		private int _numAtk = 0;							// ファイター型 系 UG処理内容

		// ギミック変数
		private bool _g_Enm026_initFlg = false;
		/// <summary>
		/// Group state held per instance. SetFailedAllEnemy and Inc_g_Enm026_killCntAllButa keep
		/// gameSeq and killCnt in step across the group; the other fields stay this monster's own
		/// copy.
		/// </summary>
		private int _g_Enm026_ptn = 0;						// ギミックの出現パターン
		private bool _g_Enm026_escFlg = false;
		/// <summary>
		/// Serial handed to _number in S_Enm026_GimmickInit.
		/// </summary>
		private int _g_Enm026_enmNumUG = 1;					// 複数同時の通し番号
		private int _g_Enm026_gameSeq = 0;					// ゲームシーケンス
		private global::BattleObject.eRequestType _g_Enm026_objReq = BTLOBJ_REQ_NULL;
		private float _g_Enm026_timer = 0f;					// タイマー型
		/// <summary>
		/// The timer divided by 60, plus 1 while running; the number icon shows its integer part.
		/// </summary>
		private float _g_Enm026_second = 0;					// タイマー型
		private int _g_Enm026_killCnt = 0;					// 載数型
		private int _g_Enm026_cmbNum = 0;					// コンボ型
		private bool _g_Enm026_cmbFlg = false;				// コンボ型
		/// <summary>
		/// Badge animation index, set by the badge leader to its version minus 10.
		/// </summary>
		private ushort _g_Enm026_bdgID = 0;					// バッジ取得IDを汎用化

		// マスターパラメータ
		private PREFAB _prefabNumber;		// 呼び出しプレハブ番号
		/// <summary>
		/// Status id from 0 to 12 taken from InfoTable.
		/// </summary>
		private ushort _penm_id;			// グローバルに参照される構造体、パラメータ用途
		private int _penm_frq = 0;			// Frequency

		/// <summary>
		/// Set when appearing finishes; the timer counts only after that.
		/// </summary>
		private bool _bAppearEnd = false;

		/// <summary>
		/// True for copies built by the spawning constructor.
		/// </summary>
		private bool _mSegment = false;

		private Params.Param _param;

		private bool _SE_026_fs_Flag = false;

		// 026専用音追加

		private SoundObject _SoundObj_ibiki = null;
		/// <summary>
		/// Makes the sleep pattern's forced death request happen only once.
		/// </summary>
		private bool _sleepFlag = false;

		/// <summary>
		/// Hide pattern blink counter.
		/// </summary>
		private float _hideBlinkCnt = 0;
		/// <summary>
		/// Escape-spawn pattern: set once this monster's death has been counted.
		/// </summary>
		private bool _dieFlag = false;
		#endregion
		#region 寝ている型
		/// <summary>
		/// The sleeping monster stays in place, cannot be blown and does not flee.
		/// </summary>
		private void Enm026GmkPtn_Sleep_Init(){
			_g_Enm026_escFlg = false;
			BtlAnm_SetAnm( ENM026_ANM_ID_SLEEP, 0 );
			_anmID = ENM026_ANM_ID_SLEEP;
			BattleMonster.RegBlow = false;
		}
		/// <summary>
		/// Any damage, blow or death request wakes the monster and fails the group. The request is
		/// cleared every frame, so the hit has no other effect. When the battle manager's sleep
		/// flag is up during sequence 2 and the group has not failed, the monster requests its own
		/// fatal death once and stops the snore.
		/// </summary>
		private void Enm026GmkPtn_Sleep_Main( )
		{
			mBattleMonster.SetRequest(BTLOBJ_REQ_NULL);
			if( ( ( _g_Enm026_objReq == BattleObject.eRequestType.DEAD  )
			  ||  ( _g_Enm026_objReq == BattleObject.eRequestType.BLOW  )
			  ||  ( _g_Enm026_objReq == BattleObject.eRequestType.DAMAGE )) )
			{
				_g_Enm026_gameSeq = ENM026_GMKSEQ_FAILED;
				SetFailedAllEnemy();
			}
			if(BattleManager.GetBattleManager.IsSleepFlag)
			{
				if(BtlMgr_GetSeq() == 2 )
				{
					if(_g_Enm026_gameSeq != ENM026_GMKSEQ_FAILED )
					{
						if(_sleepFlag)return;
						_sleepFlag = true;
						BattleMonster.SetRequest(BattleObject.eRequestType.DEAD);
						BattleMonster.SetFlag(BattleObject.eFlag.DMG_FATAL);

						if(_SoundObj_ibiki != null){
							_SoundObj_ibiki.Stop();
							_SoundObj_ibiki = null;
						}
					}
				}
			}
		}
		#endregion
		#region タイミング型
		/// <summary>
		/// Sets the monster's RegSla and RegPsy to 0 for this pattern.
		/// </summary>
		private void Enm026GmkPtn_Timing_Init( )
		{
			mBattleMonster.RegSla = 0;
			mBattleMonster.RegPsy = 0;
		}
		private void Enm026GmkPtn_Timing_Main( )
		{
		}
		#endregion
		#region 風スピード型
		private void Enm026GmkPtn_Wind_Init( )
		{
		}
		private void Enm026GmkPtn_Wind_Main( )
		{
		}
		#endregion
		#region ライト当てると寝る型
		private void Enm026GmkPtn_Light_Init( )
		{
		}
		private void Enm026GmkPtn_Light_Main( )
		{
		}
		#endregion
		#region バッジ色型
		private void Enm026GmkPtn_Bdglst_Init( )
		{
		}
		private void Enm026GmkPtn_Bdglst_Main( )
		{
		}
		#endregion
		#region ファイター型
		/// <summary>
		/// The fighter stays instead of running and cannot be blown.
		/// </summary>
		private void Enm026GmkPtn_Fight_Init( )
		{
			_g_Enm026_escFlg = false;
			BattleMonster.RegBlow = false;
		}
		/// <summary>
		/// A damage or blow request queues an attack volley in _objReq.
		/// </summary>
		private void Enm026GmkPtn_Fight_Main( )
		{
			if( ( ( _g_Enm026_objReq == BattleObject.eRequestType.DAMAGE  )
			  ||  ( _g_Enm026_objReq == BattleObject.eRequestType.BLOW  )) )
			{
				_objReq = BattleObject.eRequestType.DAMAGE;
			}
		}
		#endregion

		/// <summary>
		/// Icon state: anchor position, pattern, icon id and shown value.
		/// </summary>
		private UnityEngine.Vector3 _pos;
		private int _gmkPtn;
		private int _iconID;
		private int _picnVal;

		/// <summary>
		/// 0 until the first S_FuncMainIcon pass shows the sprites.
		/// </summary>
		private int _cntIcon;
		/// <summary>
		/// Last value checked for sound; a change plays the tick.
		/// </summary>
		private int _oldVal;
		/// <summary>
		/// Set after the zero sound so it plays only once.
		/// </summary>
		private bool _sndOff;
		private int _value;
		private AnimSprite mSpriteBalloon;

		/// <summary>
		/// Stores the icon parameters and clears the sprite references so S_FuncInitIcon creates
		/// new sprites.
		/// </summary>
		private void Task_BtlEnm026_Icon( UnityEngine.Vector3 pos, int gmkPtn, int iconID, int picnVal )
		{
			_pos			= pos;
			_gmkPtn			= gmkPtn;
			_iconID			= iconID;
			_picnVal		= picnVal;
			mSpriteBalloon	= null;
			for(int i = 0; i < 2; ++i){
				mSpriteIcon[ i ] = null; 
			}
			S_FuncInitIcon();
		}

		/// <summary>
		/// After this, Enm026_FuncMain and S_FuncDraw no longer touch the icon sprites.
		/// </summary>
		private void settleIcon(){
			_iconHdl = false;

			BtlAnm_Leave( ref mSpriteBalloon );
			for(int i = 0; i < 2 ; ++i)
			{
				BtlAnm_Leave( ref mSpriteIcon[ i ] );
			}
		}

		/// <summary>
		///  Task_BtlEnm026_Icon初期化
		/// </summary>
		private void S_FuncInitIcon()
		{
			// The badge uses slot 0, the number uses both slots for two digits starting on digit
			// 0, and the sleep balloon uses neither slot. The balloon uses icon animation 0, 1 or
			// 2. All sprites start inactive until the first main pass.
			_cntIcon = 0;
			_oldVal = 0;
			_sndOff = false;
			int id = 0;
			switch(_iconID)
			{
			case ENM026_ANMICON_ID_BDG:
				id = 0;
				BtlAnm_Entry(ref mSpriteIcon[0],GetPrefabNameIcon(), GetAnimNameBadge());
				mSpriteIcon[0].SetActive(false);
				break;
			case ENM026_ANMICON_ID_NUM:
				id = 1;
				BtlAnm_Entry(ref mSpriteIcon[0],GetPrefabNameIcon(), GetAnimNameIcon( 3 )); 
				mSpriteIcon[0].SetActive(false);
				BtlAnm_Entry(ref mSpriteIcon[1],GetPrefabNameIcon(), GetAnimNameIcon( 3 )); 
				mSpriteIcon[1].SetActive(false);
				break;
			case ENM026_ANMICON_ID_SLEEP:
				id = 2;
				break;
			}
			BtlAnm_Entry(ref mSpriteBalloon,GetPrefabNameIcon(), GetAnimNameIcon( id ));
			mSpriteBalloon.SetActive(false);
		}

		/// <summary>
		/// Task_BtlEnm026_Icon描画
		/// </summary>
		private bool S_FuncMainIcon()
		{
			// Returns false once object flag 4 is set by S_Enm026_ProcDead, which makes the caller
			// release the icon.
			int val = 0;
			if( BtlObj_GetFlag(4) )return false;

			if( _cntIcon == 0 )
			{
				mSpriteBalloon.SetActive(true);
				mSpriteBalloon.Hide(false);

				for(int i = 0;i < 2;i++){
					if(mSpriteIcon[i] != null){
						mSpriteIcon[i].SetActive(true);
						mSpriteIcon[i].Hide(false);
					}
				}
				_cntIcon ++;
			}
			switch(_iconID)
			{
			case ENM026_ANMICON_ID_BDG:
				break;
			case ENM026_ANMICON_ID_NUM:
				// Refreshes the shown value from group state: seconds left, the monster's serial,
				// or remaining combo breaks.
				if( _gmkPtn == ENM026_GMKPTN_TIMER )
				{
					_picnVal = (int)_g_Enm026_second;
				}
				else if( _gmkPtn == ENM026_GMKPTN_NO )
				{
					_picnVal = _number;
				}
				else if( _gmkPtn == ENM026_GMKPTN_COMBO )
				{
					_picnVal = _g_Enm026_cmbNum;
				}
				val = _picnVal;
				// Caps the value used for the sound checks at 99.
				if( val > 99 )
				{
					val = 99;
				}
				// During sequence 2, reaching 0 plays SE_026_timer0 and silences further icon
				// sounds; any other change plays SE_026_timer unless it is still playing. Example:
				// going from 4 to 3 ticks, and reaching 0 plays the end sound.
				if( ( !_sndOff )
				 && ( BtlMgr_GetSeq() == 2 ) )
				{
					if(val == 0)
					{
						if( !SndMgr_IsPlaying( SoundManager.eSELabel.SE_026_timer0 ) )
						{	//鳴ってなかったら鳴らす
							BtlSnd_PlaySE_FixPan( SoundManager.eSELabel.SE_026_timer0 );
						}
						_sndOff = true;
					}
					else if( _oldVal != val )
					{
						if( !SndMgr_IsPlaying( SoundManager.eSELabel.SE_026_timer ) )
						{	//鳴ってなかったら鳴らす
							BtlSnd_PlaySE_FixPan( SoundManager.eSELabel.SE_026_timer );
						}
					}
				}
				_oldVal = val;
				break;
			case ENM026_ANMICON_ID_SLEEP:
				// Whenever the balloon animation has stopped it restarts looping. The snore starts
				// once, and only if the monster is not fleeing and the sequence is 2.
				if( !mSpriteBalloon.IsAnimating())
				{
					mSpriteBalloon.PlayAnimation(ENM026_ANMICON_ID_SLEEP,true);
					
					if( ( _SoundObj_ibiki == null )
					&&( !_g_Enm026_escFlg )
					&& ( BtlMgr_GetSeq() == 2 ) )
					{
						_SoundObj_ibiki = BtlSnd_PlaySE_FixPan( SoundManager.eSELabel.SE_026_voc_ibiki );
					}
				}
				break;
			default:
				break;
			}
			return true;
		}

		private void S_EasyTask_FuncIcon()
		{
			if(!S_FuncMainIcon()){
				settleIcon();
			}
		}
		/// <summary>
		/// エフェクト描画メインヘッダ
		///  タスク用非稼働プロセス
		/// </summary>
		private void EffectDraw( )
		{
			// Anchors the icons 69 units to the monster's facing side at z 111.
			int id = 0;
			_pos.x = _obj_x + ( ( BtlAnm_GetFlagFLIP() ) ? ( 69f ) : ( -69f ) );
			_pos.y = _obj_y;
			_pos.z = 111f;
			switch(_iconID)
			{
			case ENM026_ANMICON_ID_BDG:
				mSpriteIcon[0].PlayAnimation(GetAnimNameBadge() );
				var baseP	= BattleObject.CalcDrawPriority(_pos);
				var prio	= (baseP + BADGE_PRIO_OFFSET); 
				BtlAnm_SetPos( mSpriteIcon[0], _pos, prio );
				BtlAnm_SetFlipH( mSpriteIcon[0], false );
				id = 0;
				break;
			case ENM026_ANMICON_ID_NUM:
			{
				ushort	voff		= 3;
				int		numDraw		= _picnVal;
				// baseP and prio were declared in the badge case; C# switch sections share one
				// scope, so they can be assigned here.
				baseP				= BattleObject.CalcDrawPriority( _pos );
				prio				= (baseP +  NUM_PRIO_OFFSET);

				// For two digits, the ones digit goes right at x+12 and the tens digit left at
				// x−12, each drawn with icon animation 3 plus the digit. Example: 10 draws 1 at
				// x−12 and 0 at x+12.
				if( numDraw >= 10 )
				{
					var pos	= _pos;
					mSpriteIcon[0].PlayAnimation( GetAnimNameIcon( voff + numDraw % 10 ) );
					pos.x	= _pos.x + 12f;
					BtlAnm_SetPos( mSpriteIcon[0], pos, prio );
					numDraw	/= 10;
					mSpriteIcon[1].PlayAnimation( GetAnimNameIcon( voff + numDraw ) );
					pos.x	= _pos.x - 12f;
					BtlAnm_SetPos( mSpriteIcon[1], pos, prio );
				}
				else
				{
					// A single digit uses slot 0 at the anchor and hides slot 1.
					mSpriteIcon[0].PlayAnimation( GetAnimNameIcon( voff + (numDraw % 10) ) );
					BtlAnm_SetPos( mSpriteIcon[0], _pos, prio );
					mSpriteIcon[1].Hide( true );
					mSpriteIcon[1].SetActive( false );
				}
				id = 1;
			}
			break;
			case ENM026_ANMICON_ID_SLEEP:
				id = 2;
				break;
			default:
				break;
			}
			// The sleep balloon is hidden once the monster flees; other balloons flip with facing.
			if( _iconID == ENM026_ANMICON_ID_SLEEP )
			{
				if( _g_Enm026_escFlg )
				{
					mSpriteBalloon.Hide( true );
					mSpriteBalloon.SetActive(false);
				}
				else
				{
					mSpriteBalloon.PlayAnimation( GetAnimNameIcon( id ) );
					BtlAnm_SetPos( mSpriteBalloon, _pos );
					BtlAnm_SetFlipH( mSpriteBalloon, false );
				}
			}
			else
			{
				mSpriteBalloon.PlayAnimation( GetAnimNameIcon( id ) );
				BtlAnm_SetPos( mSpriteBalloon, _pos );
				BtlAnm_SetFlipH( mSpriteBalloon, ( Orient == Rigidbody.ORIENT.R ) );
			}
		}

		#region 逃走型
		private void Enm026GmkPtn_Esc_Init( )
		{
		}
		private void Enm026GmkPtn_Esc_Main( )
		{
		}
		#endregion
		#region 逃走Eput型
		/// <summary>
		/// Only the scene-placed leader spawns the two extra copies.
		/// </summary>
		private void Enm026GmkPtn_Esc2_Init( )
		{
			if(( !_mSegment )&&(_number == 1) )
				Enm026_EntryEnm( ENM026_ESC2_NUM );
		}
		/// <summary>
		/// Until this monster's death is counted, its serial is forced to 3 every frame. When a
		/// death request arrives with object flag 8192 set, the kill is added to every group
		/// member, and the serial becomes 1 only if killCnt exceeds 2, such as on the third counted
		/// kill. The serial then chooses the dead routine and the escape rule in
		/// S_Enm026_GimmickMain.
		/// </summary>
		private void Enm026GmkPtn_Esc2_Main( )
		{
			if(_dieFlag)return;
			if( ( mBattleMonster.Request == BattleObject.eRequestType.DEAD)&&
				BtlObj_GetFlag( 8192 ) )
			{
				// ギミック
				_dieFlag = true;
				Inc_g_Enm026_killCntAllButa();
				this._number	= (_g_Enm026_killCnt > ENM026_ESC2_NUM ) ? 1 : 3;
			}
			else
			{
				this._number	= 3;
			}
		}
		#endregion
		#region プレゼント型
		/// <summary>
		/// The leader picks its badge from its version: versions 10 to 20 give indices 0 to 10, so
		/// version 13 gives 3.
		/// </summary>
		private void Enm026GmkPtn_Bdg_Init( )
		{
			if(_number == 1)
			{
				_g_Enm026_bdgID = (ushort)(_ver - 10);
			}
		}
		private void Enm026GmkPtn_Bdg_Main( )
		{
		}
		#endregion
		#region 高速型
		/// <summary>
		/// Doubles the run speed: 2.25 becomes 4.5.
		/// </summary>
		private void Enm026GmkPtn_Metal_Init( )
		{
			_adx *= 2.0f;
		}
		private void Enm026GmkPtn_Metal_Main( )
		{
		}
		#endregion
		#region タイマー型
		/// <summary>
		/// 600 / 60 gives a starting display of 10; the timer monster does not run.
		/// </summary>
		private void Enm026GmkPtn_Timer_Init( )
		{
			_g_Enm026_timer = ENM026_TIMER_CNT;
			_g_Enm026_second = _g_Enm026_timer / 60;
			_g_Enm026_escFlg = false;
		}
		/// <summary>
		/// Counts only for the leader, during sequence 2, before its death flag is set and after it
		/// has appeared. Example: a timer of 599.5 gives 599.5 / 60 + 1 ≈ 10.99, shown as 10. Below
		/// 0 the timer clamps to 0 and fails the group.
		/// </summary>
		private void Enm026GmkPtn_Timer_Main( )
		{
			if( ( _number == 1 )&&( BtlMgr_GetSeq() == 2 ) )
			{
				if(BtlObj_GetFlag(4))return;
				if( !_bAppearEnd )
				{
					return ;
				}
				_g_Enm026_timer -= GetDeltaTime;

				_g_Enm026_second = ((_g_Enm026_timer > 0) ? _g_Enm026_timer / 60 : 0) + 1;
				
				if( _g_Enm026_timer < 0f )
				{
					// タイマー型での1匹時の制限時間判定
					_g_Enm026_timer = 0f;
					_g_Enm026_second = 0;
					_g_Enm026_gameSeq = ENM026_GMKSEQ_FAILED;
					SetFailedAllEnemy();
				}
			}
		}
		#endregion
		#region 載数型
		/// <summary>
		/// Only the scene-placed leader spawns copies 2 and 3.
		/// </summary>
		private void Enm026GmkPtn_No_Init( )
		{
			if(( !_mSegment )&&(_number == 1) )
				Enm026_EntryEnm( ENM026_NO_NUM );
		}
		/// <summary>
		/// Monsters must die in serial order. A death request is accepted only when _number equals
		/// killCnt + 1, so the order is 1, then 2, then 3; killing number 2 first (killCnt 0) fails
		/// the group.
		/// </summary>
		private void Enm026GmkPtn_No_Main( )
		{
			if( mBattleMonster.Request == BattleObject.eRequestType.DEAD )
			{
				if( _number == ( _g_Enm026_killCnt + 1 ) )
				{
					Inc_g_Enm026_killCntAllButa();
				}
				else
				{//載数型で順番に満たないうちに倒す場合　
					_g_Enm026_gameSeq = ENM026_GMKSEQ_FAILED;
					SetFailedAllEnemy();
				}
			}
		}
		#endregion
		#region 大量Eput型
		/// <summary>
		/// Collision starts asleep, and the leader spawns five copies.
		/// </summary>
		private void Enm026GmkPtn_Many_Init( )
		{
			BtlCol_Sleep( true );

			if((!_mSegment)&&(_number == 1) )
				Enm026_EntryEnm( ENM026_MANY_NUM );
		}
		/// <summary>
		/// Copies that leave the field are removed without failing the group. When the leader
		/// receives a death request, BtlEnm_DeadEnd runs on each entry from the last index down.
		/// </summary>
		private void Enm026GmkPtn_Many_Main( )
		{
			if( ( _number != 1 ) && ( Enm026_isEscape( ) ) )
			{	//1匹しかいないやつは強制的にシーン終了
				_blActive = false;
				Enm026_SetProc( S_Enm026_EscapeDead );
			}
			if(( _number == 1 )&&( _g_Enm026_objReq == BattleObject.eRequestType.DEAD ))
			{
                int num = BtlEnm_GetEntryNum();
                while (num != 0){
                    num--;
                    var entry = BtlEnm_GetEntry(num);
                    BtlEnm_DeadEnd(entry);
                };
			}
		}
		#endregion

		#region かくれんぼ型
		/// <summary>
		/// The monster cannot be blown, and the blink counter starts at 0.
		/// </summary>
		private void Enm026GmkPtn_Hide_Init( )
		{
			BattleMonster.RegBlow = false;
			_hideBlinkCnt = 0;
		}

		/// <summary>
		/// While the player's SynchroCounter is at least 1, the monster stays visible and the blink
		/// restarts. Otherwise it is visible up to a count of 20 and hidden until 200, where the
		/// count restarts.
		/// </summary>
		private void Enm026GmkPtn_Hide_Main( )
		{
			if( BattlePlayer.GetBattlePlayer.SynchroCounter >= 1 ){
				BtlEnm_ResFlag( 1 );
				BtlObj_ResFlag( 0x80000000 );	//ON = Alpha 0%
				_hideBlinkCnt = 0;
			}else{
				if( _hideBlinkCnt <= HideBlinkCntShow )
				{
					BtlEnm_ResFlag( 1 );
					BtlObj_ResFlag( 0x80000000 ); //ON = Alpha 0%
				}
				else
				{
					BtlEnm_SetFlag( 1 );
					BtlObj_SetFlag( 0x80000000 ); //ON = Alpha 0%
				}
				_hideBlinkCnt += GetDeltaTime;
				if(_hideBlinkCnt >= HideBlinkCntMax){
					_hideBlinkCnt = 0;
				}
			}
		}
		#endregion

		#region コンボ数型
		/// <summary>
		/// Allows five combo breaks, and the monster stays instead of running.
		/// </summary>
		private void Enm026GmkPtn_Combo_Init( )
		{
			_g_Enm026_escFlg = false;
			_g_Enm026_cmbNum = ENM026_COMBO_NUM;
			_g_Enm026_cmbFlg = false;
		}
		/// <summary>
		/// Counts a break each time ComboCounter falls from nonzero back to 0: cmbFlg is set while
		/// a combo runs, then cleared when cmbNum is decremented. At 0 the group fails unless this
		/// monster's HP is already 0. Example: five combos that end take 5 down to 0 and fail.
		/// </summary>
		private void Enm026GmkPtn_Combo_Main( )
		{
			if( !_g_Enm026_escFlg )
			{
				if( _g_Enm026_cmbFlg )
				{
					if( BattleManager.GetBattleManager.ComboCounter == 0 )
					{
						_g_Enm026_cmbFlg = false;
						_g_Enm026_cmbNum --;
						if( _g_Enm026_cmbNum <= 0 )
						{
							if( BattleMonster.HP == 0 ) return ;
							_g_Enm026_gameSeq = ENM026_GMKSEQ_FAILED;
							SetFailedAllEnemy();
						}
					}
				}
				else
				{
					if( BattleManager.GetBattleManager.ComboCounter != 0 )
					{
						_g_Enm026_cmbFlg = true;
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// 倒すと死んで倒す型
		/// </summary>
		private void Inc_g_Enm026_killCntAllButa()
		{
            // Walks the battle's enemy entries from last to first, skipping any MonsterId outside
            // 066 to 115. Each remaining entry is cast to ENM026 and its killCnt incremented, so
            // every entry in that range is treated as this class.
            int num = BtlEnm_GetEntryNum();
            while (num != 0)
			{
                num--;
				Monster	mon;
                var entry = BtlEnm_GetEntry(num);
				if( ( (int)entry.MonsterId < ParamID.ID_ENM_066 )
				  || ( (int)entry.MonsterId > ParamID.ID_ENM_115 ) )continue;
				mon	= entry.Monster;
                ENM026 enm026 = (ENM026)mon;
                enm026._g_Enm026_killCnt++;
            };
		}

		/// <summary>
		/// 本体が寝てる状態で起きた時に、失敗にする型
		/// </summary>
		private void SetFailedAllEnemy()
		{
            // Same walk, writing FAILED into each member's gameSeq so every ENM026's own checks
            // see the failure on its next frame.
            int num = BtlEnm_GetEntryNum();
            while (num != 0)
			{
                num--;
				Monster	mon;
                var entry = BtlEnm_GetEntry(num);
				if( ( (int)entry.MonsterId < ParamID.ID_ENM_066 )
				  || ( (int)entry.MonsterId > ParamID.ID_ENM_115 ) )continue;
				mon	= entry.Monster;
                ENM026 enm026 = (ENM026)mon;
                enm026._g_Enm026_gameSeq = ENM026_GMKSEQ_FAILED;
            };
		}
	}
}
