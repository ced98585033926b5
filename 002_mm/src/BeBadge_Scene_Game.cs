/*
 * Sets up and runs one badge-battle match. MakeGameBuf_Single builds the scene from stage table
 * data, and MakeGameBuf_Multi builds it from the multiplayer menu settings. Both create a
 * SceneGameBuf and register badges in the static BadgePlayer array. SetGameTask must run next,
 * because it fills the spark, obstacle, timer, game-over and arrow tasks that GameMain then drives
 * once per call: end-of-match checks first, then task updates, scrolling and badge interaction,
 * with DelGameTask terminating the same tasks. BadgePlayer, tsk_spark, member_num and spark_idx
 * are static so the static nearest-badge and spark helpers can reach them; a new SceneGameBuf
 * therefore overwrites the slots left by the previous one.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using CompTryInt32 = System.UInt16;

internal class BeBadge_Scene_Game
{
    //==========================================
    private const int BADGE_WEIGHT_MAX = 12;
    /// <summary>
    /// Sparks are pooled in SPARK_BLOCK_NUM blocks of SPARK_BLOCK, giving SPARK_MAX = 16 * 4 = 64
    /// spark tasks; each collision lights one whole block.
    /// </summary>
    private const int SPARK_BLOCK = 16;
    private const int SPARK_BLOCK_NUM = 4;
    private const int SPARK_MAX = (SPARK_BLOCK * SPARK_BLOCK_NUM);
    private const int OBSTACLE_MAX = 8;
    //==========================================
    public const float gravity = 0.075f;
    public const float turn_speed_xy = -4.0f;
    public const float turn_speed_z = -2.0f;
    public const float jump_speed_z = -2.0f;
    public const float dush_speed = 8.0f;
    public const float wall_reflection = 0.5f;
    public const float piyo_reflection = 3.0f;
    public const float radiusofs = 0.00009587380f;
    public const float spark_spd_h_min = 3.0f;
    public const float spark_spd_h_max = 9.5f;
    public const float spark_spd_h_reduce = 0.075f;
    public const float spark_spd_v_min = 2.0f;
    public const float spark_spd_v_max = 4.0f;
    public const float spark_spd_v_gravity = 0.25f;
    public const float spark_spd_v_reflection = 1.0f;
    public const float special_speed = 6.0f;
    public const float rot_speed_base = 0.09587380f;
    public const float rot_speed_reduce = 0.00095873803f;
    /// <summary>
    /// Sizes the BadgePlayer, badge_list and use_badge_id arrays, and tsk_arrow at one less (3),
    /// since arrows are only made for the other badges.
    /// </summary>
    public const Int32 OTOSU_MEMBER_MAX = 4;

    private const Int32 SETBADGE_MAX = 6;

    /// <summary>
    /// Replaced by each MakeGameBuf_* call.
    /// </summary>
    public BeBadge_Scene_Game.SceneGameBuf mScene;

    public enum BadgeParam
    {
        needle_num = 0,
        meteo_num,
        hammer_num,
        turn_num,
        weight,
        recover
    };

    // -Weight Param
    public enum BadgeWeightParam
    {
        speed = 0,
        friction,
        absorb,
        communicate
    };

    // Friction
    public enum FrictionData
    {
        normal = 0,
        slick,
        rough,
        air
    };

    /// <summary>
    /// Has four entries, the same count as the FrictionData members.
    /// </summary>
    public static float[] friction_data = new float[] {
	1.5f,
	0.7f,
	3.0f,
	0.3f
	};

    /// <summary>
    /// Has twelve rows, the same as BADGE_WEIGHT_MAX, with four values per row, the same count as
    /// the BadgeWeightParam members.
    /// </summary>
    public static float[,] weight_param_tbl = new float[,]
		{
			{8,		0.08f,	0.6f,	1.3f},	// 0:100kg
			{7.67f,	0.09f,	0.58f,	1.38f},	// 1:105kg
			{7.33f,	0.10f,	0.57f,	1.46f},	// 2:110kg
			{7,		0.10f,	0.55f,	1.53f},	// 3:115kg
			{6.67f,	0.11f,	0.53f,	1.61f},	// 4:120kg
			{6.33f,	0.12f,	0.51f,	1.69f},	// 5:125kg
			{6,		0.13f,	0.50f,	1.77f},	// 6:130kg
			{5.67f,	0.13f,	0.48f,	1.85f},	// 7:135kg
			{5.33f,	0.14f,	0.46f,	1.92f},	// 8:140kg
			{5,		0.15f,	0.45f,	2.00f},	// 9:145kg
			{5,		0.30f,	0.30f,	3.00f},	// 10:150kg
			{2.5f,	0.15f,	0.30f,	7.00f}	// 11
		};

    // ==============================================
	// Play Mode
	// ==============================================
	public enum Play_Mode
	{
	 SINGLE_MODE,			// Single Play Mode
	 MULTI_MODE,			// Multi Play Mode
	};

	// ==============================================
	// Data Exchange State
	// ==============================================
	private enum DATEXC_STATE
	{
	 WAIT,
	 WAIT_SYNC,
	 INIT,					// Communication Init Sequence
	 CHILD,					// Child Sender
	 CHILD_SYNC,
	 PARENT,				// Parent Receiver
	 PARENT_SYNC,
	 WHITEOUT,				// Whiteout
	 END,					// Communication End Sequence
	};

    // ==============================TIME
	public static int[] multi_stage_time = new int[] {140,160,160,180,160,160,160,160,140,300,};
	// ==============================
	// Zoom Animation Data
	// ==============================
	private class ZoomAnmDat {

		/// <summary>
		/// Holds one slot of a zoom table: its duration in ZoomAnmRec.Update calls and the X/Y
		/// scale shown during it.
		/// </summary>
		public ZoomAnmDat(int intime, float inzx, float inzy) {
			time = intime;
			zx = inzx;
			zy = inzy;
		}
		public int time { get; set; }	// Slot Time
		public float zx { get; set; }			// Scale X
		public float zy { get; set; }			// Scale Y

	};

	// slash
	private static ZoomAnmDat[] zoom_slash = new ZoomAnmDat[12] {
		new ZoomAnmDat(1, 0.4f, 0.4f),
		new ZoomAnmDat(1, 0.6f, 0.6f),
		new ZoomAnmDat(2, 0.8f, 0.8f),
		new ZoomAnmDat(8, 1.0f, 1.3f),
		new ZoomAnmDat(3, 0.8f, 0.9f),
		new ZoomAnmDat(4, 0.95f, 1.2f),
		new ZoomAnmDat(3, 0.8f, 0.9f),
		new ZoomAnmDat(4, 0.98f, 1.15f),
		new ZoomAnmDat(3, 0.9f, 0.9f),
		new ZoomAnmDat(4, 1, 1.1f),
		new ZoomAnmDat(3, 0.95f, 0.95f),
		new ZoomAnmDat(50, 1, 1),
	};

	//==============================
	// Zoom Animation
	//==============================
	private static ZoomAnmDat[] zoom_in = new ZoomAnmDat[14] {
		new ZoomAnmDat(1, 0.4f, 0.4f),
		new ZoomAnmDat(1, 0.6f, 0.6f),
		new ZoomAnmDat(2, 0.8f, 0.8f),
		new ZoomAnmDat(8, 1.0f, 1.3f),
		new ZoomAnmDat(3, 0.8f, 0.9f),
		new ZoomAnmDat(4, 0.95f, 1.2f),
		new ZoomAnmDat(3, 0.8f, 0.9f),
		new ZoomAnmDat(4, 0.98f, 1.15f),
		new ZoomAnmDat(3, 0.95f, 0.95f),
		new ZoomAnmDat(15, 1, 1),
		new ZoomAnmDat(6, 1, 1.2f),
		new ZoomAnmDat(1, 1, 0.5f),
		new ZoomAnmDat(1, 0.6f, 0.08f),
		new ZoomAnmDat(3, 1, 1),
	};

	/// <summary>
	/// The long first slot (16 updates at scale 1,1) holds still, then Y grows from 0.2 back to 1
	/// in steps.
	/// </summary>
	private static ZoomAnmDat[] zoom_last = new ZoomAnmDat[10] {
		new ZoomAnmDat(16, 1, 1),
		new ZoomAnmDat(2, 1, 0.2f),
		new ZoomAnmDat(2, 1, 0.3f),
		new ZoomAnmDat(2, 1, 0.4f),
		new ZoomAnmDat(2, 1, 0.5f),
		new ZoomAnmDat(3, 1, 0.6f),
		new ZoomAnmDat(3, 1, 0.7f),
		new ZoomAnmDat(3, 1, 0.8f),
		new ZoomAnmDat(3, 1, 0.9f),
		new ZoomAnmDat(50, 1, 1),
	};

	/// <summary>
	/// Unlike the other tables, this one ends on a small scale (0.6, 0.2) rather than 1,1; after
	/// the last slot getscale returns zero.
	/// </summary>
	private static ZoomAnmDat[] zoom_land = new ZoomAnmDat[6] {
		new ZoomAnmDat(2, 0.8f, 0.6f),
		new ZoomAnmDat(11, 1.2f, 1.4f),
		new ZoomAnmDat(4, 1.1f, 1.1f),
		new ZoomAnmDat(4, 1, 0.9f),
		new ZoomAnmDat(3, 0.8f, 0.5f),
		new ZoomAnmDat(2, 0.6f, 0.2f),
	};

	// ID
	public enum ZoomAnimID {
		zoomSlash,
		zoomIn,
		zoomLast,
		zoom_land,
		zoom_dat
	};

	// Record
	public class ZoomAnmRec {

		/// <summary>
		/// Starts at slot 0, with the timer loaded from that slot. max must equal the chosen
		/// table's length, or Update and getscale will index past it. For an ID outside the four
		/// handled ones, max and timer stay 0, so Update reports finished at once.
		/// </summary>
		public ZoomAnmRec(ZoomAnimID inid) {
			pdat = inid;
			idx = 0;	// First
			switch (inid) {
			case ZoomAnimID.zoomSlash:
			// zoom_dat shares the zoom_slash table; BADGE_WEIGHT_MAX (12) happens to equal
			// zoom_slash's length.
			case ZoomAnimID.zoom_dat:
				max = BADGE_WEIGHT_MAX;
				timer = zoom_slash[idx].time;	// Slot Time
				break;
			case ZoomAnimID.zoomIn:
				max = 14;
				timer = zoom_in[idx].time;		// Slot Time
				break;
			case ZoomAnimID.zoomLast:
				max = 10;
				timer = zoom_last[idx].time;		// Slot Time
				break;
			case ZoomAnimID.zoom_land:
				max = 6;
				timer = zoom_land[idx].time;		// Slot Time
				break;
			default:
				break;
			}
		}
		public ZoomAnimID  pdat { get; set; }		// Type
		public Int32 idx { get; set; }				// Table Index
		public Int32 max { get; set; }				// Table Max
		public Int32 timer { get; set; }			// Slot Timer

		// Update
		public Boolean Update() {

			// Returns true only when a call begins with the animation already finished. The call
			// that steps past the last slot still returns false. Example with zoom_land (times
			// 2,11,4,4,3,2, total 26): the 26th call sets idx to 6, and the 27th returns true.
			if (idx >= max) {
				return true;
			}

			switch (pdat) {
			case ZoomAnimID.zoomSlash:
			case ZoomAnimID.zoom_dat:
				// Pre-decrement counts this call. A slot time of 1 therefore advances on the very
				// next Update, and a slot time of 2 lasts two calls.
				if (--timer <= 0) {
					if (++idx >= max) {
						idx = max;								// to max
						timer = 0;
					}
					else {
						timer = zoom_slash[idx].time;		// Slot Time
					}
				}
				break;
			case ZoomAnimID.zoomIn:
				if (--timer <= 0) {
					if (++idx >= max) {
						idx = max;								// to max
						timer = 0;
					}
					else {
						timer = zoom_in[idx].time;			// Slot Time
					}
				}
				break;
			case ZoomAnimID.zoomLast:
				if (--timer <= 0) {
					if (++idx >= max) {
						idx = max;								// to max
						timer = 0;
					}
					else {
						timer = zoom_last[idx].time;			// Slot Time
					}
				}
				break;
			case ZoomAnimID.zoom_land:
				if (--timer <= 0) {
					if (++idx >= max) {
						idx = max;								// to max
						timer = 0;
					}
					else {
						timer = zoom_land[idx].time;			// Slot Time
					}
				}
				break;
			default:
				break;
			}
			return false;
		}

		// ScaleX
		public Vector2 getscale() {
			// Returns Vector2.zero once finished or for an unhandled ID, so callers see a zero
			// scale rather than the last slot.
			if (idx >= max) {
				return Vector2.zero;
			}

			switch (pdat) {
			case ZoomAnimID.zoomSlash:
			case ZoomAnimID.zoom_dat:
				return new Vector2(zoom_slash[idx].zx, zoom_slash[idx].zy);
			case ZoomAnimID.zoomIn:
				return new Vector2(zoom_in[idx].zx, zoom_in[idx].zy);
			case ZoomAnimID.zoomLast:
				return new Vector2(zoom_last[idx].zx, zoom_last[idx].zy);
			case ZoomAnimID.zoom_land:
				return new Vector2(zoom_land[idx].zx, zoom_land[idx].zy);
			default:
				break;
			}
			return Vector2.zero;
		}

		// Reset
		public void Reset() {
			// Rewinds to slot 0 while keeping the same table and max, so the record can be
			// replayed without being rebuilt.
			idx = 0;
			switch (pdat) {
			case ZoomAnimID.zoomSlash:
			case ZoomAnimID.zoom_dat:
				timer = zoom_slash[idx].time;		// Slot Time
				break;
			case ZoomAnimID.zoomIn:
				timer = zoom_in[idx].time;			// Slot Time
				break;
			case ZoomAnimID.zoomLast:
				timer = zoom_last[idx].time;		// Slot Time
				break;
			case ZoomAnimID.zoom_land:
				timer = zoom_land[idx].time;		// Slot Time
				break;
			default:
				break;
			}

		}

	}

    //==================
    // Sound
    //==================

    // SE
	public static void SetSEPanVol(SoundManager.eSELabel ise, Vector2 ipos, Vector2 ipofs) {
		// Plays the label through SoundManager.
		SoundManager.PlaySE(ise);
	}

	// Single Mode Initialize Scene Game Work
	// Scene Game Buffer Memory
	public void MakeGameBuf_Single(Int32 stagenumber) {

		// Single-mode setup. It counts enemies from the stage row, creates the scene for that many
		// badges, and enters only slots 1 and up from the table.
		BeBadge_SingleData stagedata = new BeBadge_SingleData();
		// Self
		Int32 badge_num = 1;

		// Set Number
		for (Int32 m = 0; m < 3; m++) {
			// For each of three enemy offsets, a positive value at column 2 + offset marks an
			// enemy as present. This allows 1 to 4 badges in total, matching OTOSU_MEMBER_MAX.
			if (stagedata.SingleData[stagenumber, (2 + stagedata.Single_enemy_offset[m])] > 0) {
				badge_num++;
			}
		}

		// Must come before the entry calls below, since the constructor creates the BadgePlayer
		// slots they use.
		mScene = new SceneGameBuf(badge_num);

		// Column 1 of the stage row is the match time. SetGameTask reads the same column again for
		// the single-mode timer.
		mScene.time = (Int32)stagedata.SingleData[stagenumber, 1];

		// Enemy Badge
		for (Int32 m = 0; m < (badge_num - 1); m++) {
			// Enemy m's seven badge values follow directly after its count column. For example,
			// with offset 5 they sit at columns 8 to 14.
			Int32[] badge_data = new Int32[7];
			for (Int32 n = 0; n < 7; n++) {
				badge_data[n] = (Int32)stagedata.SingleData[stagenumber, (2 + stagedata.Single_enemy_offset[m] + 1 + n)];

			}
			// Passes column 0 of the stage row where the multi path passes the selected map index,
			// and passes the enemy's count column as the last argument.
			SceneGameBuf.BadgePlayer[m + 1].Tsk_OtosuGame_badge_Entry(m + 1, false, stagedata.SingleData[stagenumber, 0], badge_data, false, (Int32)stagedata.SingleData[stagenumber, (2 + stagedata.Single_enemy_offset[m])]);
		}

		// Obstacle Data

		mScene.obstacle_num = BayBg.GetObstacleNum();

		// BGM Start
		SoundManager.PlayBGM(SoundManager.eBGMLabel.B10);
	}

	// Multi Mode Initialize Scene Game Work
	// Scene Game Buffer Memory
	public void MakeGameBuf_Multi(Boolean debugflag) {

		// Multi-mode setup. The player count, map and own-player index all come from the shared
		// MiscParam settings.
		MiscParam param = MiscParam.GetMiscParam;

		// The cast player count becomes member_num. It must not exceed OTOSU_MEMBER_MAX (4), or
		// the BadgePlayer writes go out of range.
		mScene = new SceneGameBuf((int)param.TusinMenu_Num_Player);

		// The stage selection
		mScene.time = multi_stage_time[param.TusinMenu_SelMap];

		// Fills slots 0 to 5 of each badge list from that player's badge_id, or from fixed values
		// in debug mode. Slot 6 is set separately below.
		for (Int32 i = 0; i < param.TusinMenu_Num_Player; i++) {

			Int32[] badge_data = new Int32[7];
			for (Int32 j = 0; j < 6; j++) {
				if (debugflag == true) {
					// Base
					badge_data[j] = (j == 0) ? 229 : 304;
				}
				else {
					badge_data[j] = CommRaw.GameKitControl.players[i].badge_id[j];
				}
			}
			// Slot 6 is always the same constant. In the entry call that follows, the second
			// argument is false only for non-zero players in debug mode, and the fifth is true
			// only for the local player's slot.
			badge_data[6] = 304;

			// Badge entry
			SceneGameBuf.BadgePlayer[i].Tsk_OtosuGame_badge_Entry(i, ((debugflag == true) && (i != 0)) ? false : true, param.TusinMenu_SelMap, badge_data, (i == param.TusinMenu_SelfPlayerNum) ? true : false, 0);

		}

		// Must be set before SetGameTask, which sizes its obstacle loops by this count.
		mScene.obstacle_num = BayBg.GetObstacleNum();

	}

	// Scene Game Buffer Record
	public class SceneGameBuf {

		//............................
		// Scene Game Local Data Define

		public Boolean floortrans;					// Floor Transparency
		/// <summary>
		/// Chosen in the constructors from MiscParam.IS_TUSIN. It drives GetCurrentAid, the timer
		/// source and the win rules in CheckWin.
		/// </summary>
		public Play_Mode playmode;					// Scene Play Mode

		//............................
		// Task Initialize Definition

		public TSK_Timer tsk_timer = new TSK_Timer();					// Timer Task
		public TSK_Gameover tsk_gameover = new TSK_Gameover();			// Gameover Task
		/// <summary>
		/// Static and null until SetGameTask creates all 64 entries. SetOfs, GameMain, WakeUpSpark
		/// and DelGameTask all assume that has happened.
		/// </summary>
		public static TSK_Spark[] tsk_spark = new TSK_Spark[SPARK_MAX];		// Spark Task		(SPARK_MAX)
		public TSK_Arrow[] tsk_arrow = new TSK_Arrow[OTOSU_MEMBER_MAX-1];		// Offset Cursor	(OTOSU_MEMBER_MAX - 1)
		/// <summary>
		/// Static, so the static helpers below share it across instances. Only the first member_num
		/// slots are rebuilt by the sized constructor.
		/// </summary>
		public static TSK_Badge[] BadgePlayer = new TSK_Badge[OTOSU_MEMBER_MAX];		// Badge's Behavior	(OTOSU_MEMBER_MAX)
		public TSK_Obstacle[] tsk_obstacle = new TSK_Obstacle[OBSTACLE_MAX];	// Obstacle Task	(OBSTACLE_MAX)

		public Int32[,] badge_list = new Int32[OTOSU_MEMBER_MAX, 7];			// Player's Badge List
		public Int32[] use_badge_id = new int[OTOSU_MEMBER_MAX];
		public BeBadge_Parm badge_param = new BeBadge_Parm();					// Player's Badge Parameter
		public BeBadge_SingleData round_data = new BeBadge_SingleData();		// Player's Stage Data
		public BeBadge_AIData ai_data = new BeBadge_AIData();					// AI Badge Data

		/// <summary>
		/// Bounds every per-badge loop in this class. It is also static, so the last constructor
		/// called sets it for everyone.
		/// </summary>
		public static Int32 member_num { get; set; }		// The Player

		public Int32 obstacle_num { get; set; }				// Number Obstacles

		/// <summary>
		/// Start of the next spark block to light. It stays a multiple of 16 in 0 to 48 and wraps
		/// to 0 in WakeUpSpark.
		/// </summary>
		public static Int32 spark_idx { get; set; }			// Current
		public Int32 stage_no { get; set; }					// Stage Number
		public Int32 time { get; set; }						// Time
		public TSK_Gameover.GAMEOVER_TYPE result { get; set; }				// Result Gameover Task

		public Vector2 floorpos = new Vector2();					// Floor Position

		public Boolean is_debug { get; set; }				// for Debug
		public Boolean is_text { get; set; }				// for TEXT
		public Boolean exit { get; set; }					// Scene Terminate
		public Boolean is_error { get; set; }				// Error Flag

		public Int32 pm_mode { get; set; }					// Comm Mode State

		public Boolean sr_ebl { get; set; }					// Server Activate

		public Int32 next_stat { get; set; }
		public Int32 play_mode { get; set; }				// Play Mode
		public Boolean is_parent { get; set; }				// Server(TRUE), Client(FALSE)
		public Boolean child_disconnected { get; set; }		// connection error
		public Boolean connect_timeout { get; set; }		// Timeout of the connect

		public Boolean is_bt { get; set; }					//  Bluetooth is Running

		// Whether scene is ready for to switch to an other scene
		public Boolean scene_task_run = true;
		/// <summary>
		/// Cleared by GameMain once the game-over animation has finished, which signals that the
		/// scene may switch.
		/// </summary>
		public Boolean scene_no_change = true;

		/// <summary>
		/// Creates all four badge slots without touching member_num.
		/// </summary>
		public SceneGameBuf() {
			for (int i = 0; i < OTOSU_MEMBER_MAX; i++) {
				BadgePlayer[i] = new TSK_Badge();
				BadgePlayer[i].idx = i;
			}

			if (MiscParam.GetMiscParam.IS_TUSIN) {
				playmode = Play_Mode.MULTI_MODE;
			}
			else {
				playmode = Play_Mode.SINGLE_MODE;
			}
		}

		/// <summary>
		/// Creates only the first member slots. Slots from member up to 3 keep whatever an earlier
		/// instance placed there.
		/// </summary>
		public SceneGameBuf(int member) {
			member_num = member;

			for (Int32 i = 0; i < member_num; i++) {
				BadgePlayer[i] = new TSK_Badge();
				BadgePlayer[i].idx = i;
			}

			if (MiscParam.GetMiscParam.IS_TUSIN) {
				playmode = Play_Mode.MULTI_MODE;
			}
			else {
				playmode = Play_Mode.SINGLE_MODE;
			}
		}

		/// <summary>
		/// Returns Vector2.zero for an index outside 0 to member_num - 1, which callers cannot tell
		/// apart from a badge at the origin.
		/// </summary>
		public static Vector2 GetEnemyPos(Int32 enemynum) {
			if ((enemynum >= 0) && (enemynum < member_num)) {
				return BadgePlayer[enemynum].Tsk_OtosuGame_badge_GetPos();
			}
			return Vector2.zero;
		}

		// Last Hit Badge's index
		public static void ClearLastHitBadge(Int32 ipbadge) {
			// Called with one badge's index; every other badge clears that index as its last-hit
			// record.
			for (Int32 i = 0; i < member_num; i++) {
				if (i != ipbadge) {
					BadgePlayer[i].Tsk_OtosuGame_badge_ClearLastHitBadge(ipbadge);
				}
			}
		}

		// Near the badge!
		public static Int32 GetNearBadge(Int32 iidx) {
			// Collects every other badge that passes the search check, with its distance from
			// badge iidx, then returns the index of the closest one. It returns -1 if iidx is out
			// of range or no badge qualifies.
			if ((iidx >= 0) && (iidx < member_num)) {
				Vector2 iidxpos = new Vector2();
                Vector2 badgepos = new Vector2();
                Single[] len = new Single[member_num];
                Int32[] list = new Int32[member_num];

                iidxpos = BadgePlayer[iidx].Tsk_OtosuGame_badge_GetPos();

				Int32 m = 0;
				Int32 i = 0;
				while (i < member_num) {
					if (i == iidx) {
						i++;
						continue;
					}
                    // m counts the qualifying badges. len and list are filled in step, so len[k]
                    // is the distance to badge list[k].
                    if (BadgePlayer[i].Tsk_OtosuGame_badge_IsSearch(1092)) {
                        badgepos = BadgePlayer[i].Tsk_OtosuGame_badge_GetPos();
                        len[m] = VEC2D.Distance(iidxpos, badgepos);
                        list[m] = i;
                        m++;
                    }
					i++;
				}

				// No search
				if (m <= 0) {
					// None qualified.
					return -1;
				}

				// One search
				if (m <= 1) {
					return list[0];
				}

				// More search
				i = 1;
				Int32 n = 0;
				while (i < m) {
					// The strict comparison keeps the earlier entry on ties. With distances 5, 3
					// and 3, the second badge collected is returned.
					if (len[(int)n] > len[(int)i]) {
						n = i;
					}
					i++;
				}

                return list[n];
			}
			return -1;
		}

		// Piyo's badge state
		public static Int32 GetNearBadgePiyo(Int32 iidx) {
			// Same nearest-badge search as GetNearBadge, but the candidates are badges whose Piyo
			// check is true.
			if ((iidx >= 0) && (iidx < member_num)) {
                Vector2 iidxpos = new Vector2();
                Vector2 badgepos = new Vector2();
                Single[] len = new Single[member_num];
                Int32[] list = new Int32[member_num];

                iidxpos = BadgePlayer[iidx].Tsk_OtosuGame_badge_GetPos();

				Int32 m = 0;
				Int32 i = 0;
				while (i < member_num) {
					if (i == iidx) {
						i++;
						continue;
					}
                    if (BadgePlayer[i].Tsk_OtosuGame_badge_IsPiyo()) {
                        badgepos = BadgePlayer[i].Tsk_OtosuGame_badge_GetPos();
                        len[m] = VEC2D.Distance(iidxpos, badgepos);
                        list[m] = i;
                        m++;
                    }
					i++;
				}

				// No search
				if (m <= 0) {
					return -1;
				}

				// One search
				if (m <= 1) {
					return list[0];
				}

				// More search

				i = 1;
				Int32 n = 0;
				while (i < m) {
					if (len[(int)n] > len[(int)i]) {
						n = i;
					}
					i++;
				}

                return list[n];
			}
			return -1;
		}

		// Needle Badge's State
		public static Int32 GetNearBadgeNeedle(Int32 iidx) {
			// Same nearest-badge search, filtered to badges whose Needle check is true.
			if ((iidx >= 0) && (iidx < member_num)) {
                Vector2 iidxpos = new Vector2();
                Vector2 badgepos = new Vector2();
                Single[] len = new Single[member_num];
                Int32[] list = new Int32[member_num];

                iidxpos = BadgePlayer[iidx].Tsk_OtosuGame_badge_GetPos();

				Int32 m = 0;
				Int32 i = 0;
				while (i < member_num) {
					if (i == iidx) {
						i ++;
						continue;
					}
					if (BadgePlayer[i].Tsk_OtosuGame_badge_IsNeedle()) {
                        badgepos = BadgePlayer[i].Tsk_OtosuGame_badge_GetPos();
                        len[m] = VEC2D.Distance(iidxpos, badgepos);
                        list[m] = i;
                        m++;
                    }
					i++;
				}

				// No search
				if (m <= 0) {
					return -1;
				}

				// One search
				if (m <= 1) {
					return list[0];
				}

				// More search

				i = 1;
				Int32 n = 0;
				while (i < m) {
					if (len[(int)n] > len[(int)i]) {
						n = i;
					}
					i++;
				}

                return list[n];
			}
			return -1;
		}

		// Hammer's Badge State
		public static Int32 GetNearBadgeHammer(Int32 iidx) {
			// Same nearest-badge search, filtered to badges whose Hammer check is true.
			if ((iidx >= 0) && (iidx < member_num)) {
                Vector2 iidxpos = new Vector2();
                Vector2 badgepos = new Vector2();
                Single[] len = new Single[member_num];
                Int32[] list = new Int32[member_num];

                iidxpos = BadgePlayer[iidx].Tsk_OtosuGame_badge_GetPos();

				Int32 m = 0;
				Int32 i = 0;
				while (i < member_num) {
					if (i == iidx) {
						i ++;
						continue;
					}
					if (BadgePlayer[i].Tsk_OtosuGame_badge_IsHammer()) {
                        badgepos = BadgePlayer[i].Tsk_OtosuGame_badge_GetPos();
                        len[m] = VEC2D.Distance(iidxpos, badgepos);
                        list[m] = i;
                        m++;
                    }
					i++;
				}

				// No search
				if (m <= 0) {
					return -1;
				}

				// One search
				if (m <= 1) {
					return list[0];
				}

				// More search

				i = 1;
				Int32 n = 0;
				while (i < m) {
					if (len[(int)n] > len[(int)i]) {
						n = i;
					}
					i ++;
				}

                return list[n];
			}
			return -1;
		}

		// Meteo Badge's State
		public static Int32 GetNearBadgeMeteo(Int32 iidx) {
			// Same nearest-badge search, filtered to badges whose Meteo check is true.
			if ((iidx >= 0) && (iidx < member_num)) {
                Vector2 iidxpos = new Vector2();
                Vector2 badgepos = new Vector2();
                Single[] len = new Single[member_num];
                Int32[] list = new Int32[member_num];

                iidxpos = BadgePlayer[iidx].Tsk_OtosuGame_badge_GetPos();

				Int32 m = 0;
				Int32 i = 0;
				while (i < member_num) {
					if (i == iidx) {
						i ++;
						continue;
					}
					if (BadgePlayer[i].Tsk_OtosuGame_badge_IsMeteo()) {
                        badgepos = BadgePlayer[i].Tsk_OtosuGame_badge_GetPos();
                        len[m] = VEC2D.Distance(iidxpos, badgepos);
                        list[m] = i;
                        m ++;
                    }
					i ++;
				}

				// No search
				if (m <= 0) {
					return -1;
				}

				// One search
				if (m <= 1) {
					return list[0];
				}

				// More search

				i = 1;
				Int32 n = 0;
				while (i < m) {
					if (len[(int)n] > len[(int)i]) {
						n = i;
					}
					i ++;
				}

                return list[n];
			}
			return -1;
		}

		//	Current Aid Index
		public Int32 GetCurrentAid(Play_Mode pmode) {
			// Index of the badge the view follows: 0 in single mode, and the local player's slot
			// in multi mode. It stays 0 for any other mode value.
			Int32 i = 0;
			switch(pmode) {
			case (Play_Mode.SINGLE_MODE):
				i = 0;
				break;
			case (Play_Mode.MULTI_MODE):
				i = (int)MiscParam.GetMiscParam.TusinMenu_SelfPlayerNum;
				break;
			default:
				break;
			}
			return i;
		}

		// Set Current Badge's Position
		public void SetOfs() {
			// Current Badge's Position
			Vector2 ofs = new Vector2();
			Vector2 pos = new Vector2();
			Boolean floortrans;

			// The followed badge's offset becomes the shared scroll offset for badges, floor,
			// sparks and obstacles alike.
			Int32 curaid = GetCurrentAid(playmode); 
			ofs = BadgePlayer[curaid].Tsk_OtosuGame_badge_GetOfs();
			floortrans = BadgePlayer[curaid].Tsk_OtosuGame_badge_GetTrans();

			// Badge's Position Drawing
			BadgePlayer[curaid].Tsk_OtosuGame_badge_SetDrawOfs(ofs);
			// The pen offset is the badge's own offset shifted by (480, 320), which is 16 * 30 and
			// 16 * 20.
			BadgePlayer[curaid].Tsk_OtosuGame_badge_SetPenOfs(ofs.x - 16 * 30.0f, ofs.y - 16 * 20); //Xoffset,Yoffset)

			// Floor's Position Drawing
			floorpos = ofs;
			this.floortrans = floortrans;

			// Badge Setting
			for (int i = 0; i < member_num; i++) {
				// Skips the followed badge, already handled above. The other badges draw with the
				// followed badge's offset but take a pen offset from their own.
				if (i == GetCurrentAid(playmode)) {
					continue;
				}
				BadgePlayer[i].Tsk_OtosuGame_badge_SetDrawOfs(ofs);
				pos = BadgePlayer[i].Tsk_OtosuGame_badge_GetOfs();
				BadgePlayer[i].Tsk_OtosuGame_badge_SetPenOfs(pos.x - 16 * 30.0f, pos.y - 16 * 20);
			}

			// Spark Setting
			for (int i = 0; i < SPARK_MAX; i++) {
				// Applies to all 64 sparks, whether lit or not, so it requires SetGameTask to have
				// created them.
				tsk_spark[i].Tsk_OtosuGame_spark_SetOfs(ofs);
			}

			// Obstacle Setting
			for (int i = 0; i < obstacle_num; i++) {
				tsk_obstacle[i].Tsk_OtosuGame_obstacle_SetOfs(ofs);
			}
		}

		// Set Scene Task Entry
		public void SetGameTask() {

			// Make spark task per block
			for (int i = 0; i < SPARK_MAX; i++) {
				// Builds the whole spark pool up front. Collisions only wake existing blocks and
				// never create sparks.
				tsk_spark[i] = new TSK_Spark();
				tsk_spark[i].S_FuncInit();
				tsk_spark[i].Tsk_OtosuGame_spark_Entry();
			}

			// Set obstacle's gate task
			for (Int32 i = 0; i < obstacle_num; i++) {

				// Each obstacle starts with the followed badge's offset, so it draws in place
				// before the first SetOfs call.
				Int32 aid = GetCurrentAid(playmode);

				Vector2 ofs = new Vector2();
				ofs = BadgePlayer[aid].Tsk_OtosuGame_badge_GetOfs();

				tsk_obstacle[i] = new TSK_Obstacle();
				tsk_obstacle[i].Tsk_OtosuGame_obstacle_Entry(BayBg.GetObstacleType(i), BayBg.GetObstaclePos(i), BayBg.GetObstacleRadius(i));
				tsk_obstacle[i].Tsk_OtosuGame_obstacle_SetOfs(ofs);
				tsk_obstacle[i].S_FuncDraw();
			}

			// Set timer(count down)
			if (playmode == Play_Mode.MULTI_MODE) {
				tsk_timer.Tsk_OtosuGame_timer_Entry(time);
			}
			else {
				// Single mode reads the time again from the stage table using BayBg.stagenumber,
				// rather than from the time property.
				tsk_timer.Tsk_OtosuGame_timer_Entry(round_data.SingleData[BayBg.stagenumber, 1]);
			}

			// Set game-over
			tsk_gameover.Tsk_OtosuGame_gameover_Entry();

			// Set Exdirection
			int cnt = 0;
			// The last badge with is_my set becomes the arrow target, with 0 as the default. One
			// arrow is made for each other badge, so cnt ends at member_num - 1, which fits the
			// three arrow slots.
			int maisinum = 0;
			for (int i = 0; i < member_num; i++) {
				if (BadgePlayer[i].is_my) {
					maisinum = i;
				}
			}

			for (int p = 0; p < member_num; p++) {
				if (p != maisinum) {
					// Currect Badge
					tsk_arrow[cnt] = new TSK_Arrow();
					tsk_arrow[cnt++].Tsk_OtosuGame_arrow_Entry(p, maisinum);
				}
			}
		}

		// Delete Scene Task 
		public void DelGameTask() {
			// Delete spark task
			for (int i = 0; i < SPARK_MAX; i++) {
				// Mirrors SetGameTask, so it expects every task it terminates to have been created
				// there.
				tsk_spark[i].S_FuncTerm();
			}

			// Delete obstacle's task
			for (int i = 0; i < obstacle_num; i++) {
				tsk_obstacle[i].S_FuncTerm();
			}

			// Delete Timer task
			tsk_timer.S_FuncTerm();
			tsk_gameover.S_FuncTerm();

			// Delete the cursor to show Exdirection
			for (int i = 0; i < (member_num - 1); i++) {
				tsk_arrow[i].S_FuncTerm();
			}
		}

		// Special Badnge's
		private void SpecialBadge() {
			// Set Task State
			for (int i = 0; i < member_num; i++) {
				// For each badge whose special state is active, applies it to every other badge in
				// turn.
				if (BadgePlayer[i].Tsk_OtosuGame_badge_IsSpecial() == false) {
					continue;
				}
				// Players
				for (int j = 0; j < member_num; j++) {
					if (i == j) {
						continue;
					}
					BadgePlayer[i].Tsk_OtosuGame_badge_Special(j);
				}
			}
		}

		// Wake Up a spark!
		public static void WakeUpSpark(Vector2 ipos) {
			// Lights the 16 sparks of the current block, then moves to the next block. The fifth
			// wake-up reuses the first block: with spark_idx at 48, it lights 48 to 63 and wraps
			// to 0.
			for (int i = 0; i < SPARK_BLOCK; i++) {
				// Wake up one block of sparks
				tsk_spark[i + spark_idx].Tsk_OtosuGame_spark_WakeUp(ipos);
			}
			if ((spark_idx += SPARK_BLOCK) >= SPARK_MAX) {
				spark_idx = 0;
			}
		}

		public void WakeUpSparkCollision(Int32 iidx1, Int32 iidx2) {
			Vector2 badgepos1 = new Vector2();
			Vector2 badgepos2 = new Vector2();
			Boolean isgrave = false;

			// No sparks are lit if either badge is in the grave state, though the hit sound still
			// plays.
			if ((BadgePlayer[iidx1].Tsk_OtosuGame_badge_IsGrave() == true) || (BadgePlayer[iidx2].Tsk_OtosuGame_badge_IsGrave() == true)) {
				isgrave = true;
			}

			// calculate
			badgepos1 = BadgePlayer[iidx1].Tsk_OtosuGame_badge_GetPos();
			badgepos2 = BadgePlayer[iidx2].Tsk_OtosuGame_badge_GetPos();
			// The sparks appear midway between the two badges, at p1 + 0.5 * (p2 - p1). For
			// example, (0,0) and (10,4) give (5,2).
			badgepos2 = VEC2D.Subtract(badgepos2, badgepos1);
			badgepos2 = VEC2D.Mult(0.5f, badgepos2);
			badgepos2 = VEC2D.Add(badgepos2, badgepos1);

			// The spark is lit
			if (isgrave == false) {
				WakeUpSpark(badgepos2);
			}

			// SE
			var se = ((BadgePlayer[iidx1].Tsk_OtosuGame_badge_IsPiyo() == true) || (BadgePlayer[iidx2].Tsk_OtosuGame_badge_IsPiyo() == true)) ? SoundManager.eSELabel.SE_baybadge_piyori_hit : SoundManager.eSELabel.SE_baybadge_hit;
			// The sound is the piyori hit if either badge is in the Piyo state, and the normal hit
			// otherwise.
			Vector2 offset = new Vector2();
			offset = BadgePlayer[iidx2].Tsk_OtosuGame_badge_GetDrawOfs();
			BeBadge_Scene_Game.SetSEPanVol(se, badgepos1, offset);
		}

		// Collision Check of badge
		private void CollisionBadge() {
			// Tests each unordered pair once, with p < q, so four badges give six checks. On a
			// hit, both badges drop their current AI action before the sparks and sound are
			// triggered.
			for (int p = 0; p < (member_num - 1); p++) {
				for (int q = p + 1; q < member_num; q++) {
					if (BadgePlayer[p].Tsk_OtosuGame_badge_Collision(q) == true) {
						BadgePlayer[p].Tsk_OtosuGame_badge_ResetAIAct();
						BadgePlayer[q].Tsk_OtosuGame_badge_ResetAIAct();

						// Wake Up a spark!!
						WakeUpSparkCollision(p, q);
					}
				}
			}
		}

		// Convergence check of Badge
		private void OverlapBadge() {
			// The badge overlap determination
			for (int i = 0; i < (member_num - 1); i++) {
				// Each pair is passed once, lower index first, and the lower-index badge handles
				// the overlap against the higher one.
				for (int j = i + 1; j < member_num; j++) {
					BadgePlayer[i].Tsk_OtosuGame_badge_Overlap(j);
				}
			}
		}

		// Obstacle check of Badge
		private void ObstacleBadge() {

			// Checks every badge against every obstacle's position and radius, for member_num *
			// obstacle_num calls.
			for (Int32 i = 0; i < member_num; i++) {
				for (Int32 j = 0; j < obstacle_num; j++) {
					BadgePlayer[i].Tsk_OtosuGame_badge_Obstacle(tsk_obstacle[j].Tsk_OtosuGame_obstacle_GetPos(), tsk_obstacle[j].Tsk_OtosuGame_obstacle_GetRadius());
				}
			}
		}

        /// <summary>
        /// Finds the highest score in MiscParam.OtosuGame_BP and a bitmask of the badges holding
        /// it, then judges the followed badge. Example: scores 30, 50, 50 give max 50, mask 0b110
        /// and a tie. Badge 1 then gets DRAW in multi mode and WIN in single mode, while badge 0
        /// gets LOSE.
        /// </summary>
        public TSK_Gameover.GAMEOVER_TYPE CheckWin()
        {
            Int32 i;
            CompTryInt32 m = 0;
            Int32 n = 0;
            TSK_Gameover.GAMEOVER_TYPE result;
            Boolean is_draw_game = false;

            // Is there a winner?
            for (i = 0; i < member_num; i++)
            {
                // m starts at 0, so if every score is 0, every badge joins the mask through the
                // equality branch and the result counts as a tie.
                if (MiscParam.GetMiscParam.OtosuGame_BP[i] > m)
                {
                    m = MiscParam.GetMiscParam.OtosuGame_BP[i];
                    n = 1 << i;
                    is_draw_game = false;
                }
                else if (MiscParam.GetMiscParam.OtosuGame_BP[i] == m)
                {
                    // A tie adds a bit without clearing earlier ones, while a new strict maximum
                    // resets the mask to one bit and clears the tie flag.
                    n |= 1 << (i & 0x001f);
                    is_draw_game = true;
                }
            }

            // Judges
            if ((n & (1 << GetCurrentAid(playmode))) != 0)
            {
                // In single mode, sharing the top score still counts as a win.
                if (playmode == Play_Mode.SINGLE_MODE)
                {
                    result = TSK_Gameover.GAMEOVER_TYPE.TYPE_WIN;
                }
                else if (is_draw_game == true)
                {
                    result = TSK_Gameover.GAMEOVER_TYPE.TYPE_DRAW;
                }
                else
                {
                    result = TSK_Gameover.GAMEOVER_TYPE.TYPE_WIN;
                }
            }
            else//Lose
            {
                result = TSK_Gameover.GAMEOVER_TYPE.TYPE_LOSE;
            }

            return result;
        }

		//===========================
		// Scene Game's main loop
		//===========================
		public void GameMain() {
			// Game -over task related
			// Winner or timeout determination

			if (scene_task_run == true) {
				// Time-up ends the match. The game-over task is started with TIMEUP, while
				// CheckWin's verdict is only stored in result.
				if (tsk_timer.Tsk_OtosuGame_timer_GetTime() == 0) {

					// Timeout of Gameover
					tsk_gameover.Tsk_OtosuGame_gameover_WakeUp(TSK_Gameover.GAMEOVER_TYPE.TYPE_TIMEUP);
					// On time-up every badge scores its points plus 10, cast to the UInt16 alias.
					// The followed badge is put to sleep, and every badge's point display is
					// started.
					for (int i = 0; i < member_num; i++) {
						// Set value of badge point
						MiscParam.GetMiscParam.OtosuGame_BP[i] = (CompTryInt32)(BadgePlayer[i].Tsk_OtosuGame_badge_GetBP() + 10);
						if (i == GetCurrentAid(playmode)) {
							// Gameover
							BadgePlayer[i].Tsk_OtosuGame_badge_SleepEntry();
						}
						// Picked the score display on the ground level
						BadgePlayer[i].Tsk_OtosuGame_badge_SleepPoint();
					}

					// Winner or Loser Check
					result = CheckWin();
					// Once cleared, later calls only run the game-over branch, and the per-frame
					// updates below never run again for this match.
					scene_task_run = false;
					return;
				}
				else {

					// Bit i of surv_data is set for each surviving badge. The & 0x1f keeps the
					// shift below 32.
					int cnt_surv = 0;
					int surv_data = 0;

					// Survivor 's Count (Who The Will Remain)
					for (int i = 0; i < member_num; i++) {
						if (BadgePlayer[i].Tsk_OtosuGame_badge_IsSurvive() == true) {
							cnt_surv++;
							surv_data |= 1 << (i & 0x001f);
						}
					}

					// The match ends when at most one badge survives and not every badge survives.
					// A one-badge game with its badge alive keeps running, but zero survivors
					// always ends it.
					if ((cnt_surv <= 1) && (cnt_surv < member_num)) {
						for (int i = 0; i < member_num; i++) {
							// Last survivor
							if ((surv_data & (1 << i)) != 0) {
								BadgePlayer[i].Tsk_OtosuGame_badge_SetBPSurvive();
							}
							MiscParam.GetMiscParam.OtosuGame_BP[i] = (CompTryInt32)BadgePlayer[i].Tsk_OtosuGame_badge_GetBP();
							if (i == GetCurrentAid(playmode)) {
								// Gameover
								BadgePlayer[i].Tsk_OtosuGame_badge_SleepEntry();
							}
							// Picked the score display on the ground level
							BadgePlayer[i].Tsk_OtosuGame_badge_SleepPoint();
						}
						// Here the game-over task receives the judged result, unlike the time-up
						// path. The arrows are then hidden, since the match is over.
						result = CheckWin();
						tsk_gameover.Tsk_OtosuGame_gameover_WakeUp(result);
						scene_task_run = false;
						// Hide cursors
						for (int i = 0; i < (member_num - 1); i++) {
							tsk_arrow[i].Tsk_OtosuGame_arrow_Hide();
						}
						return;
					}
				}
			}
			else {
				// Waits for the game-over task to finish, then clears scene_no_change to signal
				// that the scene may switch.
				if (tsk_gameover.Tsk_OtosuGame_gameover_IsBusy() == false) {
					// A finish
					if (result == TSK_Gameover.GAMEOVER_TYPE.TYPE_WIN) {
                        scene_no_change = false;
					}
					else {
                        scene_no_change = false;
					}
					return;
				}
                else//Update game over animation
				{
					// While the game-over animation runs, only the two point tasks per badge and
					// the game-over task are updated and drawn. Sparks, timer and badge
					// interaction are frozen.
					for (int p = 0; p < member_num; p++) {
						for (int q = 0; q < 2; q++) {
							BadgePlayer[p].tsk_point[q].S_FuncMain();
							BadgePlayer[p].tsk_point[q].S_FuncDraw();
						}
					}
					tsk_gameover.S_FuncMain();
					tsk_gameover.S_FuncDraw();
					return;
				}
			}


			// Timer's warning
			if (tsk_timer.Tsk_OtosuGame_timer_IsHurryTrg() == true) {
				;
			}

			// Update Spark task(all)
			for (int i = 0; i < SPARK_MAX; i++) {
				// The normal per-frame order follows: sparks, obstacles, timer, scroll offsets,
				// arrows, special badges, collisions, overlap, then obstacle checks. A frame that
				// ends the match returns before any of it runs.
				tsk_spark[i].S_FuncMain();
				tsk_spark[i].S_FuncDraw();
			}

			// Obstacle's gate
			for (int i = 0; i < obstacle_num; i++) {

				tsk_obstacle[i].S_FuncMain();
				tsk_obstacle[i].S_FuncDraw();
			}

			// Update Timer task (all)
			tsk_timer.S_FuncMain();
			tsk_timer.S_FuncDraw();

			// Scroll processing
			SetOfs();

			// Cursor processing
			for (int i = 0; i < (member_num - 1); i++) {
				tsk_arrow[i].S_FuncMain();
				tsk_arrow[i].S_FuncDraw();
			}

			// Special badge processing
			SpecialBadge();

			// Collision processing
			CollisionBadge();

			// Overlap processing
			OverlapBadge();

			// Collision processing with the wall
			ObstacleBadge();
		}
	}
}
