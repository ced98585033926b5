/*
 * Runs one enemy class in two roles, chosen by which constructor built the instance: a frog enemy
 * (_bubbleFlag false) and the bubbles that frog releases (_bubbleFlag true). boot() picks the
 * init, main and draw routines for the role, and each state is a method installed on the PROC
 * pipeline by S_SetProc. The frog cycles through idle, jump and land in S_ProcAction, and from
 * there starts a leap-kick (S_ProcAttack0) or a charge that spawns bubbles (S_ProcAttack1) through
 * TaskBtlEnm001_Eff. The static sFrogCounter and sBubbleCounter are shared by all instances:
 * constructors raise them, settle lowers them, and they cap bubble output and end every bubble
 * once no frog is left. _ver selects the prefab, the animation tables, the fast timing and some
 * extra behaviour.
 */
using UnityEngine;

namespace mm
{
	public class ENM001 : Monster
	{
		#region 識別定義

		/// <summary>
		/// Variant indices for _ver. PrefabName and S_ver are indexed with _ver without a range
		/// check, so a value outside 0..11 throws there, while the two animation-table lookups fall
		/// back to the first table.
		/// </summary>
		private const int ENM001_VER_ID_a				=	0;
		private const int ENM001_VER_ID_b				=	1;
		private const int ENM001_VER_ID_c				=	2;
		private const int ENM001_VER_ID_d				=	3;
		private const int ENM001_VER_ID_e				=	4;
		private const int ENM001_VER_ID_f				=	5;
		private const int ENM001_VER_ID_g				=	6;
		private const int ENM001_VER_ID_h				=	7;
		private const int ENM001_VER_ID_i				=	8;
		private const int ENM001_VER_ID_j				=	9;
		private const int ENM001_VER_ID_k				=	10;
		private const int ENM001_VER_ID_l				=	11;
		private const int ENM001_VER_ID_MAX				=	12	;

		/// <summary>
		/// Set by the bubble constructor, or parsed from the Version parameter in OnStart for a
		/// frog.
		/// </summary>
		private int _ver;

		/// <summary>
		/// Indices into the 20-entry tables returned by GetAnimTable, in the same order as the
		/// names there.
		/// </summary>
		private const int ANM_ID_IDLE					=	0;
		private const int ANM_ID_MOVE					=	1;
		private const int ANM_ID_LAND					=	2;
		private const int ANM_ID_DAMAGE0				=	3;
		private const int ANM_ID_DAMAGE1				=	4;
		private const int ANM_ID_DAMAGE2				=	5;
		private const int ANM_ID_CATCH0					=	6;
		private const int ANM_ID_CATCH1					=	7;
		private const int ANM_ID_ATTACK0_0				=	8;
		private const int ANM_ID_ATTACK0_1				=	9;
		private const int ANM_ID_ATTACK0_2				=	10;
		private const int ANM_ID_ATTACK0_3				=	11;
		private const int ANM_ID_ATTACK0_4				=	12;
		private const int ANM_ID_ATTACK0_5				=	13;
		private const int ANM_ID_ATTACK0_6				=	14;
		private const int ANM_ID_ATTACK0_7				=	15;
		private const int ANM_ID_ATTACK1_0				=	16;
		private const int ANM_ID_ATTACK1_1				=	17;
		private const int ANM_ID_ATTACK1_2				=	18;
		private const int ANM_ID_ATTACK1_3				=	19;

		private const int ANM_ID_MAX					=	20;
		/// <summary>
		/// Length of every bubble effect table; passed to BtlAnm_SetTable when a bubble starts.
		/// </summary>
		private const int ANM_ID_EFF_MAX				=	8;

		/// <summary>
		/// Starts at ANM_ID_MAX so the first BtlAnm_SetAnm call never matches the current id and
		/// takes the fresh-play branch.
		/// </summary>
		private int _anmID								=	ANM_ID_MAX;

		/// <summary>
		/// Only read back by BtlAnm_Reboot_Enm001, which replays the current animation with the
		/// same loop value.
		/// </summary>
		private int _anmLoop;

		#endregion

		#region BTLENEMY用ワーク

		/// <summary>
		/// Per-variant escort formation for S_EntryEnm000; -1 means no escorts. Only variant j
		/// (index 9, form 0) and variant k (index 10, form 1) spawn ENM000 escorts.
		/// </summary>
		private int[] S_ver = new int[]
		{
			-1, -1, -1, -1, -1, -1, -1, -1, -1, 0, 1, -1,
		};

		/// <summary>
		/// Eight escort offsets, multiplied by 3 when used: the first entry {-32, -6} places an
		/// escort 96 left of and 18 below the frog's position.
		/// </summary>
		private int[,] S_form_0 = new int[,]
		{
			{ -32, -6 }, { -32, 6 }, { -12, -16 }, { -12, 16 },
			{ 12, -16 }, { 12, 16 }, { 32, -6 }, { 32, 6 },
		};
		#endregion

		#region 泡用定数

		/// <summary>
		/// BUBBLE_ONCE is the bubbles released per charge (doubled to 16 for variants g and i);
		/// BUBBLE_ENTRY_MAX caps how many bubbles may be alive across all frogs.
		/// </summary>
		private const int BUBBLE_ONCE					=	8;
		private const int BUBBLE_MAX					=	15;

		private const int BUBBLE_ENTRY_MAX				=	32;

		/// <summary>
		/// Pipeline slots passed to Next: MAIN and DRAW are fixed in boot, PROC holds the current
		/// state method.
		/// </summary>
		private const int PIPELINE_MAIN					=	0;
		private const int PIPELINE_PROC					=	1;
		private const int PIPELINE_DRAW					=	2;

		/// <summary>
		/// Written to the bubble's RegSla and RegPsy in S_FuncInit_Bubble.
		/// </summary>
		private const int PUMP_CNT						=	100;

		/// <summary>
		/// Bits in a bubble's _flag: RIGHT set means x grows each step, DOWN set means y shrinks
		/// each step; a clip against the field edge toggles the bit.
		/// </summary>
		private const uint BTLENM_FLAG_RIGHT			=	0x00000080;
		private const uint BTLENM_FLAG_DOWN				=	0x00000100;

		#endregion

		#region 泡アニメーション

		//泡用
		private ushort[] BUBBLE_ANM_ID_IDLE				=	new ushort[]{  0,  1,  4,  5 };
		/// <summary>
		/// Both arrays are indexed by _bubbleID and give indices into the 8-entry effect table:
		/// bubble 0 idles on entry 0 and bursts on entry 2.
		/// </summary>
		private ushort[] BUBBLE_ANM_ID_EXP				=	new ushort[]{  2,  3,  6,  7 };

		#endregion

		#region 泡用データ

		// 泡
		private const int BUBBLE_ID_L					= 	0;
		/// <summary>
		/// Values _bubbleID can take; they index SIZ, DMG_ID and the two bubble animation arrays.
		/// </summary>
		private const int BUBBLE_ID_S					= 	1;
		private const int BUBBLE_ID_L2					= 	2;		//	依存関係を無くすため計算を修正した時のアニメ
		private const int BUBBLE_ID_S2					= 	3;		//	依存関係を無くすため計算を修正した時のアニメ
		private const int BUBBLE_ID_MAX					= 	4;

		#endregion

		#region 移動用定数

		/// <summary>
		/// Bubble speed ranges. Each main step lowers both speeds by V_DOWN until they reach a
		/// per-bubble floor drawn from 0 to V_MAX: a start speed of 15 with a floor of 0.5 needs
		/// about (15 - 0.5) / 0.21, or 70, steps to settle.
		/// </summary>
		private const float V0_X_MIN					= 	1.5f;
		private const float V0_X_MAX					= 	15f;
		private const float V0_Y_MIN					= 	0.75f;
		private const float V0_Y_MAX					= 	6f;
		private const float V_DOWN						= 	0.21000001f;
		private const float V_MIN						= 	0f;
		private const float V_MAX						= 	0.90000004f;

		/// <summary>
		/// Size handed to the clip field when clamping a bubble's screen position.
		/// </summary>
		private const float CLIP_X						=	20f;
		private const float CLIP_Y						=	4f;


		/// <summary>
		/// SIZ gives a bubble's Thick and Height (36 for IDs 0 and 2, 18 for IDs 1 and 3); DMG_ID
		/// gives the damage ID it locates, KAERU_UG_2 only for IDs 2 and 3.
		/// </summary>
		private ushort[] SIZ							=	new ushort[] { 36, 18, 36, 18 };
		private DamageParam.eDamageID[] DMG_ID = new DamageParam.eDamageID[] {
			DamageParam.eDamageID.KAERU_UG_1, DamageParam.eDamageID.KAERU_UG_1, DamageParam.eDamageID.KAERU_UG_2, DamageParam.eDamageID.KAERU_UG_2 };

		#endregion

		#region カエルデータ

		/// <summary>
		/// Indexed by _ver; variants j, k and l reuse the prefabs of variants b, e and a.
		/// </summary>
		private string[] PrefabName = new string[]{
			"Prefabs/Enemy/ENM001","Prefabs/Enemy/ENM001a","Prefabs/Enemy/ENM001b","Prefabs/Enemy/ENM001c","Prefabs/Enemy/ENM001d","Prefabs/Enemy/ENM001e",
			"Prefabs/Enemy/ENM001f","Prefabs/Enemy/ENM001g","Prefabs/Enemy/ENM001h","Prefabs/Enemy/ENM001a","Prefabs/Enemy/ENM001d","Prefabs/Enemy/ENM001",
		};

		/// <summary>
		/// Twenty names in ANM_ID order; the last four map ATTACK1_0..ATTACK1_3 onto the _11_4,
		/// _11_5, _11_6 and _11_3 clips.
		/// </summary>
		private string[] AnimName001	= new string[] { "ENM001_00_0", "ENM001_01_0", "ENM001_01_1", "ENM001_02_0", "ENM001_02_1", "ENM001_02_2", "ENM001_02_3", "ENM001_02_4", "ENM001_10_0", "ENM001_10_1", "ENM001_10_2", "ENM001_10_3", "ENM001_10_4", "ENM001_10_5", "ENM001_10_6", "ENM001_10_7", "ENM001_11_4", "ENM001_11_5", "ENM001_11_6", "ENM001_11_3" };
		private string[] AnimName001a	= new string[] { "ENM001a_00_0", "ENM001a_01_0", "ENM001a_01_1", "ENM001a_02_0", "ENM001a_02_1", "ENM001a_02_2", "ENM001a_02_3", "ENM001a_02_4", "ENM001a_10_0", "ENM001a_10_1", "ENM001a_10_2", "ENM001a_10_3", "ENM001a_10_4", "ENM001a_10_5", "ENM001a_10_6", "ENM001a_10_7", "ENM001a_11_4", "ENM001a_11_5", "ENM001a_11_6", "ENM001a_11_3" };
		private string[] AnimName001b	= new string[] { "ENM001b_00_0", "ENM001b_01_0", "ENM001b_01_1", "ENM001b_02_0", "ENM001b_02_1", "ENM001b_02_2", "ENM001b_02_3", "ENM001b_02_4", "ENM001b_10_0", "ENM001b_10_1", "ENM001b_10_2", "ENM001b_10_3", "ENM001b_10_4", "ENM001b_10_5", "ENM001b_10_6", "ENM001b_10_7", "ENM001b_11_4", "ENM001b_11_5", "ENM001b_11_6", "ENM001b_11_3" };
		private string[] AnimName001c	= new string[] { "ENM001c_00_0", "ENM001c_01_0", "ENM001c_01_1", "ENM001c_02_0", "ENM001c_02_1", "ENM001c_02_2", "ENM001c_02_3", "ENM001c_02_4", "ENM001c_10_0", "ENM001c_10_1", "ENM001c_10_2", "ENM001c_10_3", "ENM001c_10_4", "ENM001c_10_5", "ENM001c_10_6", "ENM001c_10_7", "ENM001c_11_4", "ENM001c_11_5", "ENM001c_11_6", "ENM001c_11_3" };
		private string[] AnimName001d	= new string[] { "ENM001d_00_0", "ENM001d_01_0", "ENM001d_01_1", "ENM001d_02_0", "ENM001d_02_1", "ENM001d_02_2", "ENM001d_02_3", "ENM001d_02_4", "ENM001d_10_0", "ENM001d_10_1", "ENM001d_10_2", "ENM001d_10_3", "ENM001d_10_4", "ENM001d_10_5", "ENM001d_10_6", "ENM001d_10_7", "ENM001d_11_4", "ENM001d_11_5", "ENM001d_11_6", "ENM001d_11_3" };
		private string[] AnimName001e	= new string[] { "ENM001e_00_0", "ENM001e_01_0", "ENM001e_01_1", "ENM001e_02_0", "ENM001e_02_1", "ENM001e_02_2", "ENM001e_02_3", "ENM001e_02_4", "ENM001e_10_0", "ENM001e_10_1", "ENM001e_10_2", "ENM001e_10_3", "ENM001e_10_4", "ENM001e_10_5", "ENM001e_10_6", "ENM001e_10_7", "ENM001e_11_4", "ENM001e_11_5", "ENM001e_11_6", "ENM001e_11_3" };
		private string[] AnimName001f	= new string[] { "ENM001f_00_0", "ENM001f_01_0", "ENM001f_01_1", "ENM001f_02_0", "ENM001f_02_1", "ENM001f_02_2", "ENM001f_02_3", "ENM001f_02_4", "ENM001f_10_0", "ENM001f_10_1", "ENM001f_10_2", "ENM001f_10_3", "ENM001f_10_4", "ENM001f_10_5", "ENM001f_10_6", "ENM001f_10_7", "ENM001f_11_4", "ENM001f_11_5", "ENM001f_11_6", "ENM001f_11_3" };
		private string[] AnimName001g	= new string[] { "ENM001g_00_0", "ENM001g_01_0", "ENM001g_01_1", "ENM001g_02_0", "ENM001g_02_1", "ENM001g_02_2", "ENM001g_02_3", "ENM001g_02_4", "ENM001g_10_0", "ENM001g_10_1", "ENM001g_10_2", "ENM001g_10_3", "ENM001g_10_4", "ENM001g_10_5", "ENM001g_10_6", "ENM001g_10_7", "ENM001g_11_4", "ENM001g_11_5", "ENM001g_11_6", "ENM001g_11_3" };
		private string[] AnimName001h	= new string[] { "ENM001h_00_0", "ENM001h_01_0", "ENM001h_01_1", "ENM001h_02_0", "ENM001h_02_1", "ENM001h_02_2", "ENM001h_02_3", "ENM001h_02_4", "ENM001h_10_0", "ENM001h_10_1", "ENM001h_10_2", "ENM001h_10_3", "ENM001h_10_4", "ENM001h_10_5", "ENM001h_10_6", "ENM001h_10_7", "ENM001h_11_4", "ENM001h_11_5", "ENM001h_11_6", "ENM001h_11_3" };

		/// <summary>
		/// Eight bubble effect names per variant; for most variants entries 4 to 7 repeat 0 to 3,
		/// while the e, f and h tables list eight distinct clips.
		/// </summary>
		private string[] AnimName001Eff	= new string[] { "ENM001_11eff_0", "ENM001_11eff_1", "ENM001_11eff_2", "ENM001_11eff_3", "ENM001_11eff_0", "ENM001_11eff_1", "ENM001_11eff_2", "ENM001_11eff_3" };
		private string[] AnimName001aEff = new string[] { "ENM001a_11eff_0", "ENM001a_11eff_1", "ENM001a_11eff_2", "ENM001a_11eff_3", "ENM001a_11eff_0", "ENM001a_11eff_1", "ENM001a_11eff_2", "ENM001a_11eff_3" };
		private string[] AnimName001bEff = new string[] { "ENM001b_11eff_0", "ENM001b_11eff_1", "ENM001b_11eff_2", "ENM001b_11eff_3", "ENM001b_11eff_0", "ENM001b_11eff_1", "ENM001b_11eff_2", "ENM001b_11eff_3" };
		private string[] AnimName001cEff = new string[] { "ENM001c_11eff_0", "ENM001c_11eff_1", "ENM001c_11eff_2", "ENM001c_11eff_3", "ENM001c_11eff_0", "ENM001c_11eff_1", "ENM001c_11eff_2", "ENM001c_11eff_3" };
		private string[] AnimName001dEff = new string[] { "ENM001d_11eff_0", "ENM001d_11eff_1", "ENM001d_11eff_2", "ENM001d_11eff_3", "ENM001d_11eff_0", "ENM001d_11eff_1", "ENM001d_11eff_2", "ENM001d_11eff_3" };
		private string[] AnimName001eEff = new string[] { "ENM001e_11eff_0", "ENM001e_11eff_1", "ENM001e_11eff_2", "ENM001e_11eff_3", "ENM001e_11eff_4", "ENM001e_11eff_5", "ENM001e_11eff_6", "ENM001e_11eff_7" };
		private string[] AnimName001fEff = new string[] { "ENM001f_11eff_0", "ENM001f_11eff_1", "ENM001f_11eff_2", "ENM001f_11eff_3", "ENM001f_11eff_4", "ENM001f_11eff_5", "ENM001f_11eff_6", "ENM001f_11eff_7" };
		private string[] AnimName001gEff = new string[] { "ENM001g_11eff_0", "ENM001g_11eff_1", "ENM001g_11eff_2", "ENM001g_11eff_3", "ENM001g_11eff_0", "ENM001g_11eff_1", "ENM001g_11eff_2", "ENM001g_11eff_3" };
		private string[] AnimName001hEff = new string[] { "ENM001h_11eff_0", "ENM001h_11eff_1", "ENM001h_11eff_2", "ENM001h_11eff_3", "ENM001h_11eff_4", "ENM001h_11eff_5", "ENM001h_11eff_6", "ENM001h_11eff_7" };

		//カエル用
		private Monster.BTLANM_OFFSET[] ENM001_11_3_Offset = new BTLANM_OFFSET[]{
			new Monster.BTLANM_OFFSET( 6, 0.0f, 0.0f), new Monster.BTLANM_OFFSET(12, 0.0f, 0.0f),
			new Monster.BTLANM_OFFSET(17, 0.0f, 0.0f), new Monster.BTLANM_OFFSET(19, 0.0f, 0.0f),
			new Monster.BTLANM_OFFSET(39, 1.0f, 0.0f), new Monster.BTLANM_OFFSET(45, 0.0f, 0.0f),
			new Monster.BTLANM_OFFSET(49, 0.0f, 0.0f), new Monster.BTLANM_OFFSET(-1, 0.0f, 0.0f),
		};
		/// <summary>
		/// Start frame used whenever ATTACK1_3 is played; S_FuncDraw adds the ENM001_11_3_Offset
		/// table offset to the draw position during that animation.
		/// </summary>
		private int ENM001_11_3_START_FRAME = 6;

		#endregion
		#region カエル用変数

		// 共通
		private float _cnt;                             //カウンタ
		/// <summary>
		/// Reused: the idle wait in S_ProcAction phase 0 and the length of each charge stage in
		/// S_ProcAttack1.
		/// </summary>
		private float _limit;                           //汎用リミット

		// 攻撃３用
		private float _frqCnt;                          //リミットカウンタ
		/// <summary>
		/// Refilled from BtlEnm_GetFrq whenever _frqCnt is 0, which a frog's S_SetProc guarantees
		/// on every state change.
		/// </summary>
		private int _frqLimit;                          //次行動開始までのカウント
		/// <summary>
		/// Step index inside the current state method; S_SetProc zeroes it.
		/// </summary>
		private int _phase;                             //フェーズ
		/// <summary>
		/// Current state method, compared by reference in S_FuncMain to tell which state the frog
		/// is in.
		/// </summary>
		private System.Action _pvProc;                  //モンスターの状態を記入

		// [投擲用]
		private float _ax;                              //X移動力
		/// <summary>
		/// In a jump these hold an absolute target point; in the leap-kick _ax is a horizontal
		/// velocity instead.
		/// </summary>
		private float _ay;                              //Y移動力
		/// <summary>
		/// Charge progress; S_SetProc never resets these, so after damage S_ProcDamage can see that
		/// a charge was under way and resume it.
		/// </summary>
		private float _tameCnt;                         //タメる時間
		private int _tamePhase;							//タメのフェーズ

		//[泡用]
		private bool _bubbleFlag;						//泡用のフラグ

		/// <summary>
		/// The frog's Orient cast to int; 1 puts the new bubble 48 to the right and starts it
		/// moving right.
		/// </summary>
		private int _kaeruOrient;						//カエルの向きを入れる
		/// <summary>
		/// Attack values copied from the frog's mAttackParam by TaskBtlEnm001_Eff and written into
		/// the bubble's own mAttackParam at init.
		/// </summary>
		private int _ap;
		private int _ac;
		private int _au;
		private int _ad;

		/// <summary>
		/// Makes the bubble release in charge stage 3 happen once per ATTACK1_3 play.
		/// </summary>
		private bool _Attack1BubbleEntryFlag;		//エフェクト演出用

		/// <summary>
		/// How many of the up to three idle croaks have played in the current idle cycle.
		/// </summary>
		private int _SE_frog_voc_idle_FlagCounter;

		#endregion

		#region 泡用攻撃パラメータ設定

		/// <summary>
		/// For a frog it is the source of the values handed to new bubbles; for a bubble it
		/// receives _ap, _ac, _au and _ad.
		/// </summary>
		private BattleObject.AttackParam mAttackParam = new BattleObject.AttackParam();

		private int _atkPower;
		private int _atkComboFrame;
		private int _atkAttackUp;
		private int _atkAttackDown;

		/// <summary>
		/// Shared by every instance: frog and bubble constructors increment them, settle decrements
		/// them with a floor of 0, and ResetENM001 zeroes both.
		/// </summary>
		public static int sFrogCounter     { get; set; }					//カエルカウンター
		public static int sBubbleCounter   { get; set; }					//泡カウンター

		#endregion

		#region 泡用変数

		/// <summary>
		/// Per-step displacement of a bubble, applied without scaling by delta time.
		/// </summary>
		private float _speedX;					//Ｘ速度
		private float _speedY;					//Ｙ速度
		private float _clpSpdX;					//クリップ用Ｘ速度
		private float _clpSpdY;					//クリップ用Ｙ速度
		private int _bubbleID;					//泡ＩＤ
		private BattleField.ClipMoveField clipMoveField { get; set; }
		private UnityEngine.Vector2 ClipSize { get; set; }
		private float DrawOffset { get; set; }
		private uint _flag;
		/// <summary>
		/// Value of sBubbleCounter when the bubble was created; its value mod 4 picks which main
		/// steps run the bubble's damage check.
		/// </summary>
		private int _entryNumber;

		/// <summary>
		/// Counts bubble main steps; compared mod 4 against _entryNumber.
		/// </summary>
		private int _mainCounter;

		#endregion

		/// <summary>
		/// Frog constructor: the variant is read later in OnStart, and the shared frog count goes
		/// up here.
		/// </summary>
		public ENM001( int paramId, float x, float y ) : base( paramId, x, y )
		{
			_bubbleFlag = false;
			ENM001.sFrogCounter++;
		}

		/// <summary>
		/// Bubble constructor, called by TaskBtlEnm001_Eff; takes the variant, spawn order,
		/// position, facing and attack values from the releasing frog, and raises the shared bubble
		/// count.
		/// </summary>
		public ENM001( int paramId, int ver ,int entryNumber, UnityEngine.Vector3 pos,int kaeruOrient , int ap, int ac, int au, int ad ) : base( paramId, pos.x , pos.y )
		{
			_ver	 = ver;
			_entryNumber = entryNumber;

			_kaeruOrient = kaeruOrient;

			_ap = ap;
			_ac = ac;
			_au = au;
			_ad = ad;

			// 泡フラグを立てる
			_bubbleFlag = true;
			ENM001.sBubbleCounter++;
		}

		#region 識別アクセスメソッド

		/// 識別ごとのプレハブ名
		private string GetPrefabName()
		{
			// No range check, so a _ver outside 0..11 throws an index exception here.
			return PrefabName[_ver];
		}

		/// <summary>
		/// Variant a uses the unsuffixed table and each later letter uses the table one letter
		/// back, so b gets AnimName001a; j, k and l repeat the tables of b, e and a.
		/// </summary>
		private string[] GetAnimTable()
		{
			if( _ver == ENM001_VER_ID_a ){ return AnimName001; }
			else if( _ver == ENM001_VER_ID_b ){ return AnimName001a; }
			else if( _ver == ENM001_VER_ID_c ){ return AnimName001b; }
			else if( _ver == ENM001_VER_ID_d ){ return AnimName001c; }
			else if( _ver == ENM001_VER_ID_e ){ return AnimName001d; }
			else if( _ver == ENM001_VER_ID_f ){ return AnimName001e; }
			else if( _ver == ENM001_VER_ID_g ){ return AnimName001f; }
			else if( _ver == ENM001_VER_ID_h ){ return AnimName001g; }
			else if( _ver == ENM001_VER_ID_i ){ return AnimName001h; }
			else if( _ver == ENM001_VER_ID_j ){ return AnimName001a; }
			else if( _ver == ENM001_VER_ID_k ){ return AnimName001d; }
			else if( _ver == ENM001_VER_ID_l ){ return AnimName001; }
			return AnimName001;
		}

		/// <summary>
		/// An id of 20 or more throws, as the tables hold 20 names.
		/// </summary>
		private string GetAnimName( int id ){ return GetAnimTable()[id]; }

		/// <summary>
		/// Same variant mapping as GetAnimTable, applied to the 8-entry bubble effect tables.
		/// </summary>
		private string[] GetAnimEffTable()
		{
			if( _ver == ENM001_VER_ID_a ){ return AnimName001Eff; }
			else if( _ver == ENM001_VER_ID_b ){ return AnimName001aEff; }
			else if( _ver == ENM001_VER_ID_c ){ return AnimName001bEff; }
			else if( _ver == ENM001_VER_ID_d ){ return AnimName001cEff; }
			else if( _ver == ENM001_VER_ID_e ){ return AnimName001dEff; }
			else if( _ver == ENM001_VER_ID_f ){ return AnimName001eEff; }
			else if( _ver == ENM001_VER_ID_g ){ return AnimName001fEff; }
			else if( _ver == ENM001_VER_ID_h ){ return AnimName001gEff; }
			else if( _ver == ENM001_VER_ID_i ){ return AnimName001hEff; }
			else if( _ver == ENM001_VER_ID_j ){ return AnimName001aEff; }
			else if( _ver == ENM001_VER_ID_k ){ return AnimName001dEff; }
			else if( _ver == ENM001_VER_ID_l ){ return AnimName001Eff; }
			return AnimName001Eff;
		}

		private string GetAnimNameEff( int id ){ return GetAnimEffTable()[id]; }
		#endregion

		#region BTLENEMY用メソッド

		/// <summary>
		/// When the id is already playing, the clip is restarted with the extra true argument; a
		/// new id plays without it. ATTACK1_3 is the exception and always starts at
		/// ENM001_11_3_START_FRAME with true. Bubbles look names up in the effect table. The id and
		/// loop are stored afterwards so a reboot can replay them.
		/// </summary>
		private void BtlAnm_SetAnm( int id, int loop )
		{
			if( id == _anmID )
			{
				if( !_bubbleFlag ){

					if( id == ANM_ID_ATTACK1_3 )  mSprite.PlayAnimation( GetAnimName( id ),ENM001_11_3_START_FRAME,true);
					else                          mSprite.PlayAnimation( GetAnimName( id ), true );
				}
				else mSprite.PlayAnimation( GetAnimNameEff( id ), true );
			}
			else
			{
				if( !_bubbleFlag ){

					if( id == ANM_ID_ATTACK1_3 )  mSprite.PlayAnimation( GetAnimName( id ),ENM001_11_3_START_FRAME,true);
					else                          mSprite.PlayAnimation( GetAnimName( id ) );
				}
				else mSprite.PlayAnimation( GetAnimNameEff( id ) );
			}

			_anmID		= id;
			_anmLoop	= loop;
		}

		/// <summary>
		/// Same as BtlAnm_SetAnm; used by the bubble burst.
		/// </summary>
		private void BtlAnm_SetSeq( int id, int loop )
		{
			BtlAnm_SetAnm( id, loop );
		}

		/// <summary>
		/// Because the id equals _anmID, this takes the restart branch of BtlAnm_SetAnm.
		/// </summary>
		private void BtlAnm_Reboot_Enm001()
		{
			BtlAnm_SetAnm( _anmID, _anmLoop );
		}

		/// <summary>
		/// Installs a new state on the PROC pipeline and zeroes _phase and _cnt. A frog also zeroes
		/// _frqCnt, so the wait before its next attack check starts over with a fresh limit; a
		/// bubble also clears its catch and release flags.
		/// </summary>
		private void S_SetProc( System.Action function )
		{
			if( !_bubbleFlag ){

				Next( PIPELINE_PROC, function );

				BtlEnm_InitProc();

				_pvProc		= function;

				_phase		= 0;
				_cnt		= 0.0f;
				_frqCnt		= 0.0f;
			}
			else
			{
				Next( PIPELINE_PROC, function );

				BtlEnm_InitProc();

				BtlObj_ResFlag( BTLOBJ_FLG_CATCH );
				BtlObj_ResFlag( BTLOBJ_FLG_RELEASE ); // バックを起こして直タッチで当たり判定出すため

				_pvProc		= function;

				_phase		= 0;
				_cnt		= 0.0f;
			}
		}

		/// <summary>
		/// Same as the other overload but with a caller-chosen pipeline.
		/// </summary>
		private void S_SetProc( int pipeline, System.Action function )
		{
			if( !_bubbleFlag ){

				Next( pipeline, function );

				BtlEnm_InitProc();

				_pvProc		= function;

				_phase		= 0;
				_cnt		= 0.0f;
				_frqCnt		= 0.0f;
			}
			else
			{
				Next( pipeline, function );

				BtlEnm_InitProc();

				BtlObj_ResFlag( BTLOBJ_FLG_CATCH );
				BtlObj_ResFlag( BTLOBJ_FLG_RELEASE ); // バックを起こして直タッチで当たり判定出すため

				_pvProc		= function;

				_phase		= 0;
				_cnt		= 0.0f;
			}
		}

		/// <summary>
		/// Any Orient other than 0 counts as flipped.
		/// </summary>
		private bool BtlAnm_GetFlagFLIP()
		{
			if( (int)( Orient ) == 0 )
			{
				return ( false );
			}
			return ( true );
		}

		/// <summary>
		/// Truncates toward zero, unlike FX_Whole, which floors: -1.5 becomes -1 here and -2 there.
		/// </summary>
		private int Fx32_ToInt( float value )
		{
			return (int)value;
		}

		private float Fx32_IntTo( int value )
		{
			return value;
		}

		/// <summary>
		/// Floors; S_ProcAction applies it to an absolute distance, where both helpers agree.
		/// </summary>
		private int FX_Whole( float v )
		{
			return Mathf.FloorToInt( v );
		}

		#endregion

		#region カエル基本動作

		/// <summary>
		/// The IGNORE flag stays set until the frog finishes appearing or the bubble finishes
		/// initialising.
		/// </summary>
		public override void OnInitialize()
		{
			base.OnInitialize();

			BattleMonster.SetFlag( BattleObject.eFlag.IGNORE );
		}

		public override void OnRelease()
		{
			if( !_bubbleFlag ){
				
				base.OnRelease();
			}
			else
			{
				base.OnRelease();
			}
		}

		/// <summary>
		/// A frog reads its variant from the Version parameter unless that is "boss" in any case,
		/// which leaves _ver at 0; int.Parse throws on any other non-numeric value. A bubble keeps
		/// the variant given to its constructor.
		/// </summary>
		public override void OnStart()
		{
			if( !_bubbleFlag ){

				// カエルの場合
				string ver = mParam[ Params.Member.Version ];
				if( ver.ToLower() != "boss" )
				{
					_ver = int.Parse( ver );
				}
			}

			SetVersion( _ver );

			base.OnStart( this.GetPrefabName() );
		}

		/// <summary>
		/// Only queues the state for the next S_FuncMain; a bubble skips the base call.
		/// </summary>
		public override void OnDamage()
		{
			if( !_bubbleFlag ){

				mNextState = StateDamage;
				base.OnDamage();
			}
			else mNextState = StateDamage;
		}

		public override void OnBlow()
		{
			if( !_bubbleFlag ){

				mNextState = StateBlow;
				base.OnBlow();
			}
			else  mNextState = StateBlow;
		}

		public override void OnDead() 
		{
			if( !_bubbleFlag ){

				mNextState = StateDead;
				base.OnDead();
			}
			else  mNextState = StateDead;
		}

		/// <summary>
		/// Bubbles ignore catch and throw, so they never enter those states.
		/// </summary>
		public override void OnCatch()
		{
			if( !_bubbleFlag ){

				mNextState = StateCatch;
				base.OnCatch();
			}
		}

		public override void OnThrow()
		{
			if( !_bubbleFlag ){

				mNextState = StateThrow;
				base.OnThrow();
			}
		}

		/// <summary>
		/// Clears any queued state and installs the frog or bubble init, main and draw routines.
		/// </summary>
		protected override void boot()
		{
			mNextState = string.Empty;

			if( !_bubbleFlag ){

				S_FuncInit();

				Next( PIPELINE_MAIN, S_FuncMain );
				Next( PIPELINE_DRAW, S_FuncDraw );
			}
			else
			{
				S_FuncInit_Bubble();

				Next( PIPELINE_MAIN, S_FuncMain_Bubble );
				Next( PIPELINE_DRAW, S_FuncDraw_Bubble );
			}
		}


		/// <summary>
		/// Removes the instance from the UG world and lowers the matching shared count, never below
		/// 0.
		/// </summary>
		protected override void settle()
		{
			BattleMonster.RemoveMonster( BattleMonster.WORLD_ID.UG, this );

			if( !_bubbleFlag ){

				ENM001.sFrogCounter--;
				if( ENM001.sFrogCounter < 0 ){ ENM001.sFrogCounter = 0; }
			}
			else
			{
				ENM001.sBubbleCounter--;
				if( ENM001.sBubbleCounter < 0 ){ ENM001.sBubbleCounter = 0; }
			}
		}

		/// <summary>
		/// Spawns eight ENM000 escorts around the frog at the S_form_0 offsets times 3; variants
		/// with S_ver of -1 return at once.
		/// </summary>
		private void S_EntryEnm000() {

			if( S_ver[_ver] < 0 ){ return; }

			for( int i = 0; i < 8; i++ )
			{
				int formVer = S_ver[_ver];
				int form;
				if( formVer == 0 ){   form = 0; }
				else             {    form = 1; }

				Vector2 mePos;
				mePos.x = _obj_x + S_form_0[i,0] * 3;
				mePos.y = _obj_y + S_form_0[i,1] * 3;

				Monster monster = new ENM000(form, mePos.x, mePos.y);

				BattleMonster.SetMonster( BattleMonster.WORLD_ID.UG, monster );
			}
		}

		/// <summary>
		/// Once BtlEnm_ProcAppear returns false, the frog becomes hittable and moves to the action
		/// loop.
		/// </summary>
		private void S_ProcAppear()
		{
			if( !BtlEnm_ProcAppear() )
			{
				BattleMonster.DeleteFlag( BattleObject.eFlag.IGNORE );
				S_SetProc( S_ProcAction );
			}
		}

		/// <summary>
		/// Phase 0 idles, 1 jumps, 2 lands and loops back to 0; after the switch the attack check
		/// runs on every call whatever the phase.
		/// </summary>
		private void S_ProcAction()
		{

			switch( _phase )
			{
			case 0:
				// Idle length: Randi(3, 10) when Randi(5) is non-zero, otherwise Randi(120, 300);
				// fast variants halve it, so 200 becomes 100.
				if( _cnt == 0 )
				{
					BtlCol_Sleep( false );
					BtlAnm_SetAnm( ANM_ID_IDLE, 0 );

					if( Randi( 5 ) != 0 )
					{
						_limit = Randi( 3, 10 );
					}
					else
					{
						_limit = Randi( 120, 300 );
					}

					if( BtlEnm001_IsFast( ) ){ _limit = _limit / 2f; }

					_SE_frog_voc_idle_FlagCounter = 0;
				}
				BtlEnm001_PlaySE_Idle( (int)_cnt );

				_limit -= GetDeltaTime;
				// Idle ends only when the time is used up and the frog is on the ground.
				if( _limit <= 0 && _obj_z <= 0 )
				{
					_cnt = 0.0f;
					_phase++;
				}
				else
				{
					_cnt += GetDeltaTime;
				}
				break;

			case 1:
				// _ax and _ay start as jump distances; gravity is tied to _ax, so _ax = 200 gives
				// -6. Fast variants double the distances and multiply gravity and its coefficient
				// by 4.5.
				if( _cnt == 0 )
				{
					BtlAnm_SetAnm( ANM_ID_MOVE, 1 );
					BtlSnd_PlaySE( SoundManager.eSELabel.SE_frog_JumpS, _obj_x );

					_ax = Randf( 120, 300 );
					_ay = Randf(  60, 150 );

					BattleMonster.Gravity = -0.03f * _ax;
					BattleMonster.GravityCof = 1.3499999f;

					if( BtlEnm001_IsFast( ) )
					{
						_ax = _ax * 2f;
						_ay = _ay * 2f;
						BattleMonster.Gravity = 4.5f * BattleMonster.Gravity;
						BattleMonster.GravityCof = 4.5f * BattleMonster.GravityCof;
					}

					// When the random value over the horizontal gap is non-zero, each axis is
					// signed toward the player; otherwise each sign is set by a separate Randi(2).
					if( Randf( Mathf.Abs( _obj_x - _ply_x ) ) != 0 )
					{
						if( _ply_x < _obj_x )
						{
							_ax = -_ax;
						}

						if( _ply_y < _obj_y )
						{
							_ay = -_ay;
						}
					}
					else
					{
						if( Randi( 2 ) != 0 )
						{
							_ax = -_ax;
						}

						if( Randi( 2 ) != 0 )
						{
							_ay = -_ay;
						}
					}

					if( _ax < 0 )
					{
						BtlEnm_SetFlipH( false );
					}
					else
					{
						BtlEnm_SetFlipH( true );
					}

					// Turns the distances into an absolute target point.
					_ax = _ax + _obj_x;
					_ay = _ay + _obj_y;
				}

				// Closes 1/28 of the remaining gap per unit of delta time: with 280 left and a
				// delta of 1, the frog moves 10.
				_obj_x = _obj_x + ( ( _ax - _obj_x ) / 28 * GetDeltaTime );
				_obj_y = _obj_y + ( ( _ay - _obj_y ) / 28 * GetDeltaTime );

				// The jump ends only when the animation has finished and the frog has landed; _cnt
				// here just counts calls and is compared only with 0.
				if( BtlAnm_IsEnd() && _obj_z <= 0 )
				{
					_cnt = 0f;
					_phase++;
				}
				else
				{
					_cnt++;
				}
				break;

			case 2:
				if( _cnt == 0 )
				{
					BtlAnm_SetAnm( ANM_ID_LAND, 1 );
					BtlSnd_PlaySE( SoundManager.eSELabel.SE_frog_land, _obj_x );
				}

				if( BtlAnm_IsEnd() )
				{
					_cnt = 0;
					_phase = 0;
				}
				else
				{
					_cnt++;
				}
				break;
			}

			// _frqCnt is 0 right after each S_SetProc, so the limit is read once per state.
			if( _frqCnt == 0 )
			{
				_frqLimit = BtlEnm_GetFrq();
			}

			// Once the wait has passed, the check repeats on each call while the player stays 384
			// or more away horizontally, because _frqCnt is no longer advanced. Attack0 is picked
			// when Randi(384) exceeds the distance, when 15 or more bubbles exist, or for variants
			// a and l; otherwise Attack1. DMG_PARTNER is cleared first so only a block during the
			// new charge aborts it.
			if( _frqCnt > _frqLimit )
			{
				int distance = FX_Whole( Mathf.Abs( _ply_x - _obj_x ) );
				// カウンタ設置チェック
				if( distance < 384 )							// 横幅の半分
				{
					if( Randi( 384 ) > distance || ENM001.sBubbleCounter >= 15 || _ver == ENM001_VER_ID_a || _ver == ENM001_VER_ID_l )
					{
						S_SetProc( S_ProcAttack0 );
					}
					else
					{
						BattleMonster.DeleteFlag( BattleObject.eFlag.DMG_PARTNER );
						S_SetProc( S_ProcAttack1 );
					}
				}
			}
			else
			{
				_frqCnt += GetDeltaTime;
			}
		}

		/// <summary>
		/// Leap-kick: 0 waits for the ground, 1 winds up facing the player, 2 leaps, 3 and 4 cling
		/// to the player, 5 kicks off, 6 falls, 7 slides on landing, and 8 is the miss landing.
		/// </summary>
		private void S_ProcAttack0()
		{
			switch( _phase )
			{
			case 0:
				if( _obj_z <= 0 )
				{
					_phase++;
				}
				break;

			case 1:
				if( _cnt == 0 )
				{
					BtlAnm_SetAnm( ANM_ID_ATTACK0_4, 1 );
					BtlSnd_PlaySE( SoundManager.eSELabel.SE_frog_voc_attack, _obj_x );
					BtlEnm_Flip2Ply();
				}

				if( BtlAnm_IsEnd())
				{
					_cnt = 0;
					_phase++;
				}
				else
				{
					_cnt++;
				}
				break;

			case 2:
				if( _cnt == 0 )
				{
					// The frog jumps 96 forward and 72 up with collision asleep, then moves 9 per
					// unit of delta time (18 for fast variants).
					BtlAnm_SetAnm( ANM_ID_ATTACK0_0, 1 );

					BtlCol_Sleep( true );

					if( Orient == Rigidbody.ORIENT.R )
					{
						_obj_x += 96;
						_ax = 9f;
					}
					else
					{
						_obj_x -= 96;
						_ax = -9f;
					}
					_obj_z += 72;

					BattleMonster.Gravity = -10.200001f;
					BattleMonster.GravityCof = 0.75f;

					if( BtlEnm001_IsFast( ) )
					{
						_ax = _ax * 2;
						BattleMonster.Gravity = -15f;
						BattleMonster.GravityCof = 1.5f;
					}

					BtlSnd_PlaySE( SoundManager.eSELabel.SE_frog_JumpL, _obj_x );
				}

				_obj_x += _ax * GetDeltaTime;

				// Contact counts within 48 horizontally and 96 vertically of the player; if
				// gravity reaches zero or above while z is at most 120 without contact, the leap
				// goes to the miss phase 8.
				if( Mathf.Abs( _ply_x - _obj_x ) < 48 && Mathf.Abs( _ply_y - _obj_y ) < 96 )
				{
					_cnt = 0;
					_phase++;
				}
				else if( BattleMonster.Gravity >= 0f && _obj_z <= 120 )
				{
					_cnt=0;
					_phase=8;
				}
				else
				{
					_cnt++;
				}
				break;

			case 3:
				if( _cnt == 0 )
				{
					BtlAnm_SetAnm( ANM_ID_ATTACK0_1, 1 );
					BtlSnd_PlaySE( SoundManager.eSELabel.SE_frog_Jumphit, _obj_x );
				}

				// The frog is pinned 36 beside the player on its facing side and 6 above in y,
				// with gravity held at zero so it does not fall.
				if( Orient == Rigidbody.ORIENT.R )
				{
					_obj_x = _ply_x - 36;
				}
				else
				{
					_obj_x = _ply_x + 36;
				}

				_obj_y = _ply_y + 6;

				BattleMonster.Gravity = 0.0f;

				if( BtlAnm_IsEnd() )
				{
					_cnt = 0;
					_phase++;
				}
				else
				{
					_cnt++;
				}
				break;

			case 4:
				if( _cnt == 0 )
				{
					BtlAnm_SetAnm( ANM_ID_ATTACK0_5, 1 );
				}

				if( Orient == Rigidbody.ORIENT.R )
				{
					_obj_x = _ply_x - 36;
				}
				else
				{
					_obj_x = _ply_x + 36;
				}

				_obj_y = _ply_y + 6;

				BattleMonster.Gravity = 0.0f;

                if ( BtlAnm_IsEnd() )
                {
                    _cnt = 0;
                    _phase++;
                }
                else
                {
                    _cnt++;
                }
                break;

			case 5:
				if( _cnt == 0 )
				{
					BtlAnm_SetAnm( ANM_ID_ATTACK0_2, 1 );

					// Damage is dealt once, on the first call of the kick, before the frog bounces
					// 105 back and 72 up.
					BtlDmgEnm_DirectPlyID( DamageParam.eDamageID.KAERU_UG_0, _obj );
					BtlSnd_PlaySE( SoundManager.eSELabel.SE_frog_Jumpkick, _obj_x );

					if( Orient == Rigidbody.ORIENT.R )
					{
						_obj_x -= 96;
						_obj_x -= 9;
						_ax = -10.5f;
					}
					else
					{
						_obj_x += 96;
						_obj_x += 9;
						_ax = 10.5f;
					}

					_obj_z += 72;

					BattleMonster.Gravity = -9.9f;

					if( BtlEnm001_IsFast( ) )
					{
						_ax = _ax * 2;
						BattleMonster.Gravity = -15f;
					}
				}

				_obj_x += _ax * GetDeltaTime;

				// Collision wakes once gravity has turned positive.
				if( BattleMonster.Gravity > 0 )
				{
					BtlCol_Sleep( false );
					_cnt = 0;
					_phase++;
				}
				else
				{
					_cnt++;
				}
				break;

			case 6:
				if( _cnt == 0 )
				{
					BtlAnm_SetAnm( ANM_ID_ATTACK0_3, 1 );
				}

				_obj_x += _ax * GetDeltaTime;

				if( _obj_z <= 0 )
				{
					_cnt = 0;
					_phase++;
				}
				else
				{
					_cnt++;
				}
				break;

			case 7:
				if( _cnt == 0 )
				{
					BtlAnm_SetAnm( ANM_ID_ATTACK0_7, 1 );
					BtlSnd_PlaySE( SoundManager.eSELabel.SE_frog_land, _obj_x );

					// Slides away from its facing at 4.5 per unit of delta time (9 for fast
					// variants) until the landing animation ends.
					if( Orient == Rigidbody.ORIENT.R )
					{
						_ax = -4.5f;
					}
					else
					{
						_ax = 4.5f;
					}

					if( BtlEnm001_IsFast( ) )
					{
						_ax = _ax * 2;
					}
				}

				_obj_x += _ax * GetDeltaTime;

				if( BtlAnm_IsEnd() )
				{
					S_SetProc( S_ProcAction );
				}
				else
				{
					_cnt++;
				}
				break;

			case 8:
				if( _cnt == 0 )
				{
					BtlAnm_SetAnm( ANM_ID_ATTACK0_6, 1 );
				}

				if( BtlAnm_IsEnd() )
				{
					S_SetProc( S_ProcAction );
				}
				else
				{
					_cnt++;
				}
				break;
			}
		}

		/// <summary>
		/// Charge: stages 0 to 2 each last more than _limit time units (100, or 50 for fast
		/// variants), with the frog facing the player and its animation replayed at random by
		/// BtlEnm001_TameReboot; stage 3, and any higher value, plays ATTACK1_3 and releases the
		/// bubbles.
		/// </summary>
		private void S_ProcAttack1()
		{
			switch( this._tamePhase )
			{
			case 0:
				if( _tameCnt == 0 )
				{
					_limit = 100;
					if( BtlEnm001_IsFast( ) ){ _limit = _limit / 2; }
				}

				if( _tameCnt == 0 )
				{
					BtlAnm_SetAnm( ANM_ID_ATTACK1_0, 1 );
				}

				BtlEnm_Flip2Ply();

				if( BtlAnm_IsEnd() )
				{
					BtlEnm001_TameReboot();
				}

				if( _tameCnt > _limit )
				{
					_tameCnt = 0.0f;
					_tamePhase++;
				}
				else
				{
					_tameCnt += GetDeltaTime;
				}
				break;

			case 1:
				if( _tameCnt == 0 )
				{
					BtlAnm_SetAnm( ANM_ID_ATTACK1_1, 1 );
				}

				BtlEnm_Flip2Ply();

				if( BtlAnm_IsEnd() )
				{
					BtlEnm001_TameReboot();
				}

				if( _tameCnt > _limit )
				{
					_tameCnt = 0.0f;
					_tamePhase++;
				}
				else
				{
					_tameCnt += GetDeltaTime;
				}
				break;

			case 2:
				if( _tameCnt == 0 )
				{
					BtlAnm_SetAnm( ANM_ID_ATTACK1_2, 1 );
				}

				BtlEnm_Flip2Ply();

				if( BtlAnm_IsEnd() )
				{
					BtlEnm001_TameReboot();
				}

				if( _tameCnt > _limit )
				{
					_tameCnt = 0.0f;
					_tamePhase++;
				}
				else
				{
					_tameCnt += GetDeltaTime;
				}
				break;

			case 3:
			default:
				// Set on every call of the release stage.
				BattleMonster.InvalidFrame = 0.05f;

				if( _tameCnt == 0 )
				{
					BtlAnm_SetAnm( ANM_ID_ATTACK1_3, 1 );
					_Attack1BubbleEntryFlag = false;
				}

				BtlEnm_Flip2Ply();

				// エフェクト完全準拠（ただしERRORを吐かないように調整してます。）
				if( _tameCnt >= 10 && !_Attack1BubbleEntryFlag )
				{
					_Attack1BubbleEntryFlag = true;

					int i;
					// The count is clamped so the total stays within BUBBLE_ENTRY_MAX: with 28
					// bubbles alive and 8 to release, only 4 are made. Each new bubble raises
					// sBubbleCounter in its constructor, so the bubbles from one release get
					// consecutive entry numbers.
					int mom = BUBBLE_ONCE;
					int to = BUBBLE_MAX;
					if( _ver == ENM001_VER_ID_g || _ver == ENM001_VER_ID_i ){
						mom *= 2;
						to *= 2;
					}
					int once = mom;

					// 32排出するタイミング
					if( ( ENM001.sBubbleCounter + mom ) >= BUBBLE_ENTRY_MAX )
					{
						once = BUBBLE_ENTRY_MAX - ENM001.sBubbleCounter;
						if( once < 0 ){ once = 0; }
					}

					for( i = 0; i < once; i++ )
					{
						TaskBtlEnm001_Eff();
					}
					BtlSnd_PlaySE( SoundManager.eSELabel.SE_frog_babble, _obj_x );
				}

				// Both charge fields are zeroed before leaving, because S_SetProc does not reset
				// them.
				if( BtlAnm_IsEnd() )
				{
					_tameCnt = 0;
					_tamePhase = 0;
					S_SetProc( S_ProcAction );
				}
				else
				{
					_tameCnt += GetDeltaTime;
				}
				break;
			}

			// 攻撃を防いだら
			if( BattleMonster.IsFlag( BattleObject.eFlag.DMG_PARTNER ) )
			{
				// Zeroing the charge fields makes the next Attack1 start again from stage 0.
				BattleMonster.DeleteFlag( BattleObject.eFlag.DMG_PARTNER );
				_tameCnt=0;
				_tamePhase=0;
				S_SetProc( S_ProcAction );
			}
		}

		/// <summary>
		/// After the damage reaction ends, a frog that was charging goes back to Attack1 one stage
		/// further on (hit during stage 1, it resumes at stage 2); otherwise it returns to the
		/// action loop.
		/// </summary>
		private void S_ProcDamage()
		{
			if( !BtlEnm_ProcDamage( ANM_ID_DAMAGE0 ) )
			{
				if( _tamePhase > 0 || _tameCnt > 0 )
				{
					_tameCnt = 0;
					_tamePhase++;

					S_SetProc( S_ProcAttack1 );
				}
				else
				{
					S_SetProc( S_ProcAction );
				}
			}
		}

		/// <summary>
		/// Blow, catch and special reactions return to the action loop; catch goes through the
		/// release state first.
		/// </summary>
		private void S_ProcBlow()
		{
			if( !BtlEnm_ProcBlow( ANM_ID_CATCH0 ) )
			{
				S_SetProc( S_ProcAction );
			}
		}

		private void S_ProcCatch()
		{
			if( !BtlEnm_ProcCatch( ANM_ID_CATCH0 ) )
			{
				S_SetProc( S_ProcRelease );
			}
		}

		private void S_ProcRelease()
		{
			if( !BtlEnm_ProcRelease( ANM_ID_CATCH0 ) )
			{
				S_SetProc( S_ProcAction );
			}
		}

		private void S_ProcDead()
		{
			if( !BtlEnm_ProcDead() )
			{
				// The frog is removed once the death sequence reports it has finished.
				Kill();
			}
		}

		private void S_ProcSpecial()
		{
			if( !BtlEnm_ProcSpecial( ANM_ID_IDLE, ANM_ID_CATCH0 ) )
			{
				S_SetProc( S_ProcAction );
			}
		}

		/// <summary>
		/// Variants d and i are the fast ones: shorter waits, doubled movement and stronger
		/// gravity.
		/// </summary>
		private bool BtlEnm001_IsFast()
		{
			bool isFast = false;

			switch( _ver )
			{
			case ENM001_VER_ID_d:
			case ENM001_VER_ID_i:
				isFast = true;
				break;
			default:
				isFast = false;
				break;
			}

			return isFast;
		}

		/// <summary>
		/// Plays up to three idle croaks as the truncated idle counter passes each threshold in
		/// turn, one per call because of the else-if chain; fast variants use 91, 102 and 116, the
		/// others 183, 205 and 232.
		/// </summary>
		private void BtlEnm001_PlaySE_Idle( int cnt )
		{
			if( BtlEnm001_IsFast() )
			{
				if( cnt >= 91 && _SE_frog_voc_idle_FlagCounter == 0 )
				{
					BtlSnd_PlaySE( SoundManager.eSELabel.SE_frog_voc_idle, _obj_x );
					_SE_frog_voc_idle_FlagCounter++;
				}
				else if( cnt >= 102 && _SE_frog_voc_idle_FlagCounter == 1 )
				{
					BtlSnd_PlaySE( SoundManager.eSELabel.SE_frog_voc_idle, _obj_x );
					_SE_frog_voc_idle_FlagCounter++;
				}
				else if( cnt >= 116 && _SE_frog_voc_idle_FlagCounter == 2 )
				{
					BtlSnd_PlaySE( SoundManager.eSELabel.SE_frog_voc_idle, _obj_x );
					_SE_frog_voc_idle_FlagCounter++;
				}

				if( cnt >= 185){ _SE_frog_voc_idle_FlagCounter = 0; }
			}
			else
			{
				if( cnt >= 183 && _SE_frog_voc_idle_FlagCounter == 0 )
				{
					BtlSnd_PlaySE( SoundManager.eSELabel.SE_frog_voc_idle, _obj_x );
					_SE_frog_voc_idle_FlagCounter++;
				}
				else if( cnt >= 205 && _SE_frog_voc_idle_FlagCounter == 1 )
				{
					BtlSnd_PlaySE( SoundManager.eSELabel.SE_frog_voc_idle, _obj_x );
					_SE_frog_voc_idle_FlagCounter++;
				}
				else if( cnt >= 232 && _SE_frog_voc_idle_FlagCounter == 2 )
				{
					BtlSnd_PlaySE( SoundManager.eSELabel.SE_frog_voc_idle, _obj_x );
					_SE_frog_voc_idle_FlagCounter++;
				}

				if( cnt >= 370){ _SE_frog_voc_idle_FlagCounter = 0; }
			}
		}

		/// <summary>
		/// When a charge animation has ended, it is replayed only when Randi(15) is 0 for fast
		/// variants or Randi(30) is 0 for the others.
		/// </summary>
		private void BtlEnm001_TameReboot()
		{
			if( BtlEnm001_IsFast() )
			{
				if( Randi( 15 ) == 0 )
				{
					BtlAnm_Reboot_Enm001();
				}
			}
			else
			{
				if( Randi( 30 ) == 0 )
				{
					BtlAnm_Reboot_Enm001();
				}
			}
		}

		#endregion

		#region カエル泡発射メソッド

		/// <summary>
		/// Creates one bubble with this frog's parameter ID, variant, position, facing and attack
		/// values, using the current bubble count as its entry number, and registers it in the UG
		/// world.
		/// </summary>
		private void TaskBtlEnm001_Eff()
		{
			Monster monster;

			int ap = mAttackParam.Power;
			int ac = mAttackParam.ComboFrame;
			int au = mAttackParam.AttackUp;
			int ad = mAttackParam.AttackDown;

			monster = new ENM001( this.mParamID, _ver, ENM001.sBubbleCounter, _obj ,(int)Orient, ap, ac, au, ad);
			BattleMonster.SetMonster( BattleMonster.WORLD_ID.UG, monster );
		}

		#endregion

		#region カエル基本状態管理メソッド

		/// カエル
		/// 初期化処理
		private void S_FuncInit()
		{
			// Frog setup: clears the counters, loads the variant's animation table, starts idle
			// facing the player, spawns any escorts and enters the appear state.
			_cnt		= 0;
			_phase		= 0;
			_limit		= 0;
			_tameCnt	= 0;
			_tamePhase	= 0;

			BtlEnm_Init();
			BtlAnm_SetTable( GetAnimTable(), ANM_ID_MAX );

			BtlAnm_SetAnm( ANM_ID_IDLE, 0 );

			BtlEnm_Flip2Ply();

			S_EntryEnm000();
			S_SetProc( S_ProcAppear );
		}

		private void S_FuncMain()
		{
			// Consumes at most one queued state per call; collision is woken for every reaction
			// except death.
			if( mNextState != string.Empty )
			{
				mState = mNextState;

				switch( mState )
				{
				case StateDamage:
					BtlCol_Sleep( false );
					S_SetProc( S_ProcDamage );
					break;

				case StateBlow:
					BtlCol_Sleep( false );
					S_SetProc( S_ProcBlow );
					break;

				case StateDead:
					BtlCol_Sleep( true );
					S_SetProc( S_ProcDead );
					break;

				case StateCatch:
					BtlCol_Sleep( false );
					S_SetProc( S_ProcCatch );
					break;

				case StateThrow:
					BtlCol_Sleep( false );
					S_SetProc( S_ProcRelease );
					break;

				case StateSpecial:
					S_SetProc( S_ProcSpecial );
					break;

				default:
					break;
				}

				mNextState = string.Empty;
			}

			// かみつき攻撃中は触れても痛くないver
			if( _ver == ENM001_VER_ID_e || _ver == ENM001_VER_ID_i || _ver == ENM001_VER_ID_k )
			{
				// Variants e, i and k carry KAERU_UG_3 contact damage on every call except during
				// the leap-kick, catch and death.
				if( _pvProc != S_ProcAttack0 && _pvProc != S_ProcCatch && _pvProc != S_ProcDead )
				{
					BtlDmgEnm_LocateID( DamageParam.eDamageID.KAERU_UG_3, _obj );
				}
			}

			BtlEnm_Main();
		}

		/// カエル
		/// 描画処理
		private void S_FuncDraw()
		{
			// Only ATTACK1_3 uses a draw offset, read from ENM001_11_3_Offset for the current
			// frame.
			Vector3 offset = Vector3.zero;

			if( _anmID == ANM_ID_ATTACK1_3 ) offset = BtlAnm_GetOffset( ENM001_11_3_Offset );

			BtlEnm_Draw( offset );
		}

		#endregion

		#region 泡用基本状態管理メソッド

		/// <summary>
		/// Hides the shadow and sprite before killing the bubble.
		/// </summary>
		private void Kill_Bubble()
		{
			mBattleMonster.DispShadow( false );
			mSprite.Hide( true );
			this.Kill();
		}

		/// 泡
		/// 初期化処理
		private void S_FuncInit_Bubble()
		{
			// Bubble setup: one HP, resistances set, attack values copied from the constructor, a
			// random size, speeds and vertical direction, a spawn point 48 to the frog's facing
			// side, the idle effect frame held paused, and the clip field cached for movement.
			_cnt		= 0;
			_phase		= 0;
			_limit		= 0;
			_tameCnt	= 0;
			_tamePhase	= 0;

			_mainCounter = 0;

			BtlEnm_Init();
			mBattleMonster.SetFlag( BattleObject.eFlag.HITEFF_OFF );

			mBattleMonster.HP					= 1;
			mBattleMonster.MaxHP				= 1;
			mBattleMonster.RegSla				= PUMP_CNT;
			mBattleMonster.RegPsy				= PUMP_CNT;
			mBattleMonster.RegCatch				= true;
			mBattleMonster.RegSlip				= true;
			mBattleMonster.RegStun				= true;
			mBattleMonster.RegAtkdown			= true;
			mBattleMonster.RegDefdown			= true;

			mBattleMonster.MarkOffset = new UnityEngine.Vector2( 0.0f, 0.0f );

			mAttackParam.Power			= _ap;
			mAttackParam.ComboFrame		= _ac;
			mAttackParam.AttackUp		= _au;
			mAttackParam.AttackDown		= _ad;

			// _bubbleID is Randi(2); for variant f an ID of 0 becomes 2 when Randi(4) is also 0,
			// which switches its damage to KAERU_UG_2.
			_bubbleID = Randi( 2 );
			if( _ver == ENM001_VER_ID_f && _bubbleID == 0 && Randi( 4 ) == 0 )
			{
				_bubbleID += 2;
			}

			BattleMonster.Thick = SIZ[_bubbleID];
			BattleMonster.Height = SIZ[_bubbleID];

			_speedX = Randf( V0_X_MIN, V0_X_MAX );
			_speedY = Randf( V0_Y_MIN, V0_Y_MAX );
			_clpSpdX = Randf( 0.0f, V_MAX );
			_clpSpdY = Randf( 0.0f, V_MAX );

			if( Randi( 2 ) != 0 )
			{
				_flag |= BTLENM_FLAG_DOWN;
			}
			else
			{
				_flag &= ~BTLENM_FLAG_DOWN;
			}

			if( _kaeruOrient == 1 )
			{
				_obj_x += 48;
				_flag |= BTLENM_FLAG_RIGHT;
			}
			else
			{
				_obj_x -= 48;
			}

			BtlAnm_SetTable( GetAnimEffTable(), ANM_ID_EFF_MAX );

			BtlAnm_SetAnm( BUBBLE_ANM_ID_IDLE[_bubbleID], 0 );

			// The idle frame stays frozen until S_ProcDead_Bubble unpauses the sprite for the
			// burst.
			BtlAnm_SetPause( true );

			BattleMonster.ZOffset = _obj_z;
			BattleMonster.DispShadow( false );
			mSprite.Hide( false );

			clipMoveField = BattleField.GetBattleField.GetClipField();
			ClipSize = new UnityEngine.Vector2( CLIP_X, CLIP_Y );

			S_SetProc( S_ProcMain_Bubble );

			BattleMonster.DeleteFlag( BattleObject.eFlag.IGNORE );
		}

		/// 泡
		/// メイン処理
		private void S_FuncMain_Bubble()
		{
			// Damage or blow ends the bubble through BtlEnm_DeadEnd, death starts the burst, and
			// other states are ignored.
			if( BtlEnm_IsEffOff() ){ return; }

			if( mNextState != string.Empty )
			{
				mState = mNextState;

				switch( mState )
				{
				case StateDamage:
				case StateBlow:
					BtlEnm_DeadEnd( mBattleMonster );

					break;

				case StateDead:
					S_SetProc( S_ProcDead_Bubble );
					break;

				case StateCatch:    // 泡は掴めない
				case StateThrow:
				case StateSpecial:
				default:
					break;
				}

				mNextState = string.Empty;
			}

			// カエルが全滅したら
			if( ENM001.sFrogCounter == 0 )
			{
				BtlEnm_DeadEnd( mBattleMonster );
			}
		}

		/// 泡
		/// 描画処理
		private void S_FuncDraw_Bubble()
		{
			// DrawOffset comes from the last S_ProcMain_Bubble step.
			BtlAnm_SetPos( mSprite, _obj, DrawOffset );
		}

		#endregion

		#region 泡用状態管理メソッド

		/// 移動
		/// プロセス
		private void S_ProcMain_Bubble()
		{
			// Phase 0 lasts until both speeds reach their floors, then clears the release flag and
			// stores a Randi(2880) wait in _cnt; phase 1 does nothing extra. Movement runs on
			// every call in either phase.
			if( BtlEnm_IsEffOff() ){ return; }

			switch( _phase )
			{
			case 0:
				if( this.BtlObj_GetFlag( BTLOBJ_FLG_RELEASE ) && BtlDmg_Throw() != 0 )
				{
					BtlEnm_DeadEnd( mBattleMonster );
				}

				if( _speedX <= _clpSpdX && _speedY <= _clpSpdY )
				{
					BtlObj_ResFlag( BTLOBJ_FLG_RELEASE );
					_cnt = Randi( 2880 ); // 待ち時間
					_phase++;
				}
				break;

			case 1:
				break;
			}

			_speedX -= V_DOWN;
			_speedY -= V_DOWN;

			if( _speedX < _clpSpdX ){ _speedX = _clpSpdX; }
			if( _speedY < _clpSpdY ){ _speedY = _clpSpdY; }

			if( ( _flag & BTLENM_FLAG_RIGHT ) == BTLENM_FLAG_RIGHT )
			{
				_obj_x  = _obj_x + _speedX;
			}
			else
			{
				_obj_x  = _obj_x - _speedX;
			}

			if( ( _flag & BTLENM_FLAG_DOWN ) == BTLENM_FLAG_DOWN )
			{
				_obj_y  = _obj_y - _speedY;
			}
			else
			{
				_obj_y  = _obj_y + _speedY;
			}

			Vector2 position = BattleMonster.ScreenPosition;
			bool isClipped = false;

			// A clip on either axis reverses that axis by toggling its flag bit. ZOffset is added
			// to y before the vertical clip and removed after it; when anything was clipped, the
			// clamped position is written back and ZOffset is zeroed.
			float clipX = clipMoveField.ClipXObjectPosition( position, ClipSize );
			if( clipX != position.x )
			{
				_flag ^= BTLENM_FLAG_RIGHT;
				position.x = clipX;
				isClipped = true;
			}

			position.y = position.y + BattleMonster.ZOffset;
			float clipY = clipMoveField.ClipYObjectPosition( position, ClipSize );
			if( clipY != position.y )
			{
				_flag ^= BTLENM_FLAG_DOWN;
				position.y = clipY;
				isClipped = true;
			}
			position.y = position.y - BattleMonster.ZOffset;

			if( isClipped )
			{
				BattleMonster.ScreenPosition = position;
				BattleMonster.ZOffset = 0.0f;
			}

			DrawOffset = BattleObject.CalcDrawPriority( position );

			// Spreads damage checks over four calls: a bubble with entry number 5 checks when
			// _mainCounter is 1, 5, 9 and so on. A non-zero result ends the bubble.
			if( _mainCounter % 4 == _entryNumber % 4 )
			{
				Vector3 pos;

				pos.x	= _obj_x;
				pos.y	= _obj_y;
				pos.z	= 0;

				if( this.BtlDmgEff_LocateID( DMG_ID[_bubbleID], pos ) != 0 )
				{
					BtlEnm_DeadEnd( mBattleMonster );
				}
			}

			_cnt++;
			_mainCounter++;

			// On collision, a copy of the position is passed by ref to BtlCol_Detach and the
			// adjusted value is stored back.
			if( BtlCol_IsHit() )
			{
				Vector2 pos = _obj;			//格納処理

				BtlCol_Detach( ref pos );						//参照渡し

				_obj = pos;					//格納処理
			}

		}

		/// <summary>
		/// On the first call it unpauses the sprite and plays the burst clip for this bubble (ID 1
		/// uses effect entry 3); damage is located on every call until the clip ends and the bubble
		/// is killed.
		/// </summary>
		private void S_ProcDead_Bubble()
		{
			if( _cnt == 0 )
			{
				BtlAnm_SetPause( false );
				BtlAnm_SetSeq( BUBBLE_ANM_ID_EXP[_bubbleID], 1 );
			}

			this.BtlDmgEff_LocateID( DMG_ID[_bubbleID], _obj );

			if( BtlAnm_IsEnd() )
			{
				Kill_Bubble();
			}
			else
			{
				_cnt++;
			}
		}

		#endregion

		/// かえるカウンターをリセットする
		public static void ResetENM001()
		{
			// Zeroing sFrogCounter also makes every live bubble end itself on its next main call.
			ENM001.sFrogCounter = 0;
			ENM001.sBubbleCounter = 0;
		}

	}
}
