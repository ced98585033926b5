/*
 * Runs one battle enemy in three variants, picked in OnStart from a version string, with the
 * variant choosing the prefab, the animation table, the effect clips, the damage ids and which
 * attacks are allowed. boot installs S_FuncMain and S_FuncDraw on their pipelines, and S_SetProc
 * swaps the behaviour procedure on the proc pipeline. Each procedure is a switch on _phase that
 * advances as animations end or as _cnt runs out. The On* overrides only record a state name in
 * mNextState, which S_FuncMain applies on its next run. Attack effects run as Effect fibers that
 * share the mEffect sprite slots and read the enemy's _effect_* flags to decide when to kill
 * themselves.
 */
using mm;
using System;
using UnityEngine;

namespace elledex
{
	public class ENM024 : Monster
	{
		/// <summary>
		/// Pipeline indices passed to Next: main runs S_FuncMain, proc runs whichever S_Proc*
		/// method S_SetProc last installed, and draw runs S_FuncDraw.
		/// </summary>
		private const int PIPELINE_MAIN = 0;
		private const int PIPELINE_PROC = 1;
		private const int PIPELINE_DRAW = 2;

		// Enemy flag bit of a demo in progress, in the bits the library's BTLENM_FLAG values leave free.
		private enum ENM_FLAG : uint
		{
			DEMO = 0x100,
		}

		// <アニメーション>
		private enum ENM024_prefab
		{
			/// <summary>
			/// The Effect class uses these ordinals for its sprites. The effect members start at 25
			/// here but at 31 in the two variant enums, because those enums have 26 movement
			/// entries (01_0..01_25) instead of 20.
			/// </summary>
			ENM024_00_0 = 0,
			ENM024_00_1,
			ENM024_00_2,
			ENM024_00_3,
			ENM024_00_4,
			ENM024_01_0,
			ENM024_01_1,
			ENM024_01_2,
			ENM024_01_3,
			ENM024_01_4,
			ENM024_01_5,
			ENM024_01_6,
			ENM024_01_7,
			ENM024_01_8,
			ENM024_01_9,
			ENM024_01_10,
			ENM024_01_11,
			ENM024_01_12,
			ENM024_01_13,
			ENM024_01_14,
			ENM024_01_15,
			ENM024_01_16,
			ENM024_01_17,
			ENM024_01_18,
			ENM024_01_19,
			ENM024_10eff_0,
			ENM024_11eff_0,
			ENM024_11eff_1,
			ENM024_11eff_2,
			ENM024_11eff_3,
		}

		/// <summary>
		/// Indexed by mVersion through GetPrefabName. OnStart only ever sets mVersion to 0, 1 or 2,
		/// so the three entries cover every variant.
		/// </summary>
		private string [] ENM024_PrefabName
			= new string[] {
				"Prefabs/Enemy/ENM024",
				"Prefabs/Enemy/ENM024a",
				"Prefabs/Enemy/ENM024b"  };

		/// <summary>
		/// Version 0 table, indexed by the ENM024_ANM_ID_* values, with 31 entries to match
		/// ENM024_ANM_ID_MAX. Ids 25–30 (the ATTACK2 upper clips) all map to ENM024_00_0. Version 0
		/// can never start the upper attack, because S_CheckUpperAtk rejects mVersion 0.
		/// </summary>
		private string [] ENM024_PrefabAnim
			= new string [] {
				"ENM024_00_0",
				"ENM024_00_1",
				"ENM024_00_2",
				"ENM024_00_3",
				"ENM024_00_4",
				"ENM024_01_0",
				"ENM024_01_1",
				"ENM024_01_2",
				"ENM024_01_3",
				"ENM024_01_4",
				"ENM024_01_5",
				"ENM024_01_6",
				"ENM024_01_7",
				"ENM024_01_8",
				"ENM024_01_9",
				"ENM024_01_10",
				"ENM024_01_11",
				"ENM024_01_12",
				"ENM024_01_13",
				"ENM024_01_14",
				"ENM024_01_15",
				"ENM024_01_16",
				"ENM024_01_17",
				"ENM024_01_18",
				"ENM024_01_19",
				"ENM024_00_0",
				"ENM024_00_0",
				"ENM024_00_0",
				"ENM024_00_0",
				"ENM024_00_0",
				"ENM024_00_0",};

		private enum ENM024a_prefab
		{
			ENM024a_00_0 = 0,
			ENM024a_00_1,
			ENM024a_00_2,
			ENM024a_00_3,
			ENM024a_00_4,
			ENM024a_01_0,
			ENM024a_01_1,
			ENM024a_01_2,
			ENM024a_01_3,
			ENM024a_01_4,
			ENM024a_01_5,
			ENM024a_01_6,
			ENM024a_01_7,
			ENM024a_01_8,
			ENM024a_01_9,
			ENM024a_01_10,
			ENM024a_01_11,
			ENM024a_01_12,
			ENM024a_01_13,
			ENM024a_01_14,
			ENM024a_01_15,
			ENM024a_01_16,
			ENM024a_01_17,
			ENM024a_01_18,
			ENM024a_01_19,
			ENM024a_01_20,
			ENM024a_01_21,
			ENM024a_01_22,
			ENM024a_01_23,
			ENM024a_01_24,
			ENM024a_01_25,
			ENM024a_10eff_0,
			ENM024a_11eff_0,
			ENM024a_11eff_1,
			ENM024a_11eff_2,
			ENM024a_11eff_3,
		}
		/// <summary>
		/// Version 1 table. Here ids 25–30 map to the real upper-attack clips 01_20..01_25.
		/// </summary>
		private string [] ENM024a_PrefabAnim
			= new string [] {
				"ENM024a_00_0",
				"ENM024a_00_1",
				"ENM024a_00_2",
				"ENM024a_00_3",
				"ENM024a_00_4",
				"ENM024a_01_0",
				"ENM024a_01_1",
				"ENM024a_01_2",
				"ENM024a_01_3",
				"ENM024a_01_4",
				"ENM024a_01_5",
				"ENM024a_01_6",
				"ENM024a_01_7",
				"ENM024a_01_8",
				"ENM024a_01_9",
				"ENM024a_01_10",
				"ENM024a_01_11",
				"ENM024a_01_12",
				"ENM024a_01_13",
				"ENM024a_01_14",
				"ENM024a_01_15",
				"ENM024a_01_16",
				"ENM024a_01_17",
				"ENM024a_01_18",
				"ENM024a_01_19",
				"ENM024a_01_20",
				"ENM024a_01_21",
				"ENM024a_01_22",
				"ENM024a_01_23",
				"ENM024a_01_24",
				"ENM024a_01_25",};

		private enum ENM024b_prefab
		{
			ENM024b_00_0 = 0,
			ENM024b_00_1,
			ENM024b_00_2,
			ENM024b_00_3,
			ENM024b_00_4,
			ENM024b_01_0,
			ENM024b_01_1,
			ENM024b_01_2,
			ENM024b_01_3,
			ENM024b_01_4,
			ENM024b_01_5,
			ENM024b_01_6,
			ENM024b_01_7,
			ENM024b_01_8,
			ENM024b_01_9,
			ENM024b_01_10,
			ENM024b_01_11,
			ENM024b_01_12,
			ENM024b_01_13,
			ENM024b_01_14,
			ENM024b_01_15,
			ENM024b_01_16,
			ENM024b_01_17,
			ENM024b_01_18,
			ENM024b_01_19,
			ENM024b_01_20,
			ENM024b_01_21,
			ENM024b_01_22,
			ENM024b_01_23,
			ENM024b_01_24,
			ENM024b_01_25,
			ENM024b_10eff_0,
			ENM024b_11eff_0,
			ENM024b_11eff_1,
			ENM024b_11eff_2,
			ENM024b_11eff_3,
		}

		/// <summary>
		/// Version 2 table (version string "k"), laid out like the version 1 table.
		/// </summary>
		private string [] ENM024b_PrefabAnim
			= new string [] {
				"ENM024b_00_0",
				"ENM024b_00_1",
				"ENM024b_00_2",
				"ENM024b_00_3",
				"ENM024b_00_4",
				"ENM024b_01_0",
				"ENM024b_01_1",
				"ENM024b_01_2",
				"ENM024b_01_3",
				"ENM024b_01_4",
				"ENM024b_01_5",
				"ENM024b_01_6",
				"ENM024b_01_7",
				"ENM024b_01_8",
				"ENM024b_01_9",
				"ENM024b_01_10",
				"ENM024b_01_11",
				"ENM024b_01_12",
				"ENM024b_01_13",
				"ENM024b_01_14",
				"ENM024b_01_15",
				"ENM024b_01_16",
				"ENM024b_01_17",
				"ENM024b_01_18",
				"ENM024b_01_19",
				"ENM024b_01_20",
				"ENM024b_01_21",
				"ENM024b_01_22",
				"ENM024b_01_23",
				"ENM024b_01_24",
				"ENM024b_01_25",};

		/// <summary>
		/// Offset lists read by S_FuncDraw while the kick-charge animations play. Each list closes
		/// with a -1, 0, 0 row. Version 2 draws with the ENM024a lists, not with lists of its own.
		/// </summary>
		private BTLANM_OFFSET [] ENM024_01_9_Offset
			= new BTLANM_OFFSET [] {
				new BTLANM_OFFSET(  7, -5f, 0f),
				new BTLANM_OFFSET( 19, -9f, 0f),
				new BTLANM_OFFSET( -1, 0f, 0f),};

		private BTLANM_OFFSET [] ENM024_01_10_Offset
			= new BTLANM_OFFSET [] {
				new BTLANM_OFFSET(  4, -9f, 0f),
				new BTLANM_OFFSET( -1, 0f, 0f),};

		private BTLANM_OFFSET [] ENM024a_01_9_Offset
			= new BTLANM_OFFSET [] {
				new BTLANM_OFFSET(  7, 4f, 0f),
				new BTLANM_OFFSET( 15, 8f, 0f),
				new BTLANM_OFFSET( 47, 8f, 0f),
				new BTLANM_OFFSET( -1, 0f, 0f),};

		private BTLANM_OFFSET [] ENM024a_01_10_Offset
			= new BTLANM_OFFSET [] {
				new BTLANM_OFFSET( 32, 8f, 0f),
				new BTLANM_OFFSET( -1, 0f, 0f),};

		/// <summary>
		/// Logical animation ids. BtlAnm_SetAnm(id, eoa) turns each one into a clip name through
		/// GetAnimTable. MAX is also the table length given to BtlAnm_SetTable.
		/// </summary>
		private const int ENM024_ANM_ID_IDLE0 = 0;
		private const int ENM024_ANM_ID_IDLE1 = 1;
		private const int ENM024_ANM_ID_IDLE2 = 2;
		private const int ENM024_ANM_ID_IDLE3 = 3;
		private const int ENM024_ANM_ID_IDLE4 = 4;
		private const int ENM024_ANM_ID_MOVE0 = 5;
		private const int ENM024_ANM_ID_MOVE1 = 6;
		private const int ENM024_ANM_ID_MOVE2 = 7;
		private const int ENM024_ANM_ID_MOVE3 = 8;
		private const int ENM024_ANM_ID_DAMAGE0 = 9;
		private const int ENM024_ANM_ID_DAMAGE1 = 10;
		private const int ENM024_ANM_ID_DAMAGE2 = 11;
		private const int ENM024_ANM_ID_CATCH0 = 12;
		private const int ENM024_ANM_ID_CATCH1 = 13;
		private const int ENM024_ANM_ID_ATTACK0_CRG_0 = 14;
		private const int ENM024_ANM_ID_ATTACK0_CRG_1 = 15;
		private const int ENM024_ANM_ID_ATTACK0_2 = 16;
		private const int ENM024_ANM_ID_ATTACK0_3 = 17;
		private const int ENM024_ANM_ID_ATTACK0_4 = 18;
		private const int ENM024_ANM_ID_ATTACK1_0 = 19;
		private const int ENM024_ANM_ID_ATTACK1_1 = 20;
		private const int ENM024_ANM_ID_ATTACK1_2 = 21;
		private const int ENM024_ANM_ID_ATTACK1_3 = 22;
		private const int ENM024_ANM_ID_ATTACK1_4 = 23;
		private const int ENM024_ANM_ID_ATTACK1_5 = 24;
		private const int ENM024_ANM_ID_ATTACK2_0 = 25;
		private const int ENM024_ANM_ID_ATTACK2_1 = 26;
		private const int ENM024_ANM_ID_ATTACK2_2 = 27;
		private const int ENM024_ANM_ID_ATTACK2_3 = 28;
		private const int ENM024_ANM_ID_ATTACK2_4 = 29;
		private const int ENM024_ANM_ID_ATTACK2_5 = 30;
		private const int ENM024_ANM_ID_MAX = 31;

		/// <summary>
		/// Effect ids. Each one is both the mEffect slot index and the column of Effect.Eff_anmTbl,
		/// so two live effects with the same id share one sprite.
		/// </summary>
		private const int ENM024EFF_ANM_ID_ATTACK0_E = 0;
		private const int ENM024EFF_ANM_ID_ATTACK1_E0 = 1;
		private const int ENM024EFF_ANM_ID_ATTACK1_E1 = 2;
		private const int ENM024EFF_ANM_ID_ATTACK1_E2 = 3;
		private const int ENM024EFF_ANM_ID_ATTACK1_E3 = 4;
		private const int ENM024EFF_ANM_ID_MAX = 5;

		/// <summary>
		/// One sprite per effect id. S_IsEffectSprite fills the slots lazily, OnRelease leaves
		/// them, and effect_term only deactivates a slot, so the sprite is kept for reuse.
		/// </summary>
		private AnimSprite [] mEffect = new AnimSprite [ENM024EFF_ANM_ID_MAX];

		private const int ENM024_VAR_01 = 0;
		private const int ENM024_VAR_02 = 1;
		private const int ENM024_VAR_03 = 2;
		private const int ENM024_VAR_NUM = 3;

		// </アニメーション>

		// <ステート>

		private Int32 mVersion = 0;

		// </ステート>

		// <パラメータ>

		private float _cnt = 0f;
		/// <summary>
		/// Step within the current procedure. S_SetProc resets it to 0, and step 0 is each
		/// procedure's INIT/START case.
		/// </summary>
		private int _phase = 0;
		/// <summary>
		/// The procedure last installed by S_SetProc. S_FuncDraw compares it with S_ProcAppear so
		/// that it leaves the shadow alone during the entrance.
		/// </summary>
		public Action _pvProc = null;

		private int _numLoop = 0;

		/// <summary>
		/// Cooldown before the upper attack may fire again. S_FuncMain counts it down and clamps it
		/// at 0. It is reloaded with ENM024UG_UPPERATK_FRQ at init, on each upper attack and on the
		/// special state.
		/// </summary>
		private float _timerUpper = 0f;

		/// <summary>
		/// Jump-attack mode. DOUBLEJUMP repeats the jump once, HIGHJUMP is version 2's higher and
		/// randomly timed jump, and ATKEND marks that the repeat has been used. The value persists
		/// across jumps until a kick or S_AtkSelect overwrites it.
		/// </summary>
		private int _atkStatus = 0;
		private const int ENM024_ATKSTATUS_NONE = 0;
		private const int ENM024_ATKSTATUS_DOUBLEJUMP = 1;
		private const int ENM024_ATKSTATUS_HIGHJUMP = 2;
		private const int ENM024_ATKSTATUS_SUPERKICK = 3;
		private const int ENM024_ATKSTATUS_ATKEND = 4;

		/// <summary>
		/// Shared vector with a different meaning per procedure: the move destination and then the
		/// per-step move velocity, the kick's horizontal speed, the remaining homing range while
		/// the jump hovers, and the upper attack's x/z speeds.
		/// </summary>
		private Vector3 _d = Vector3.zero;

		/// <summary>
		/// Set while the jump hovers at its apex and during the fall. S_FuncDraw passes its inverse
		/// to DispShadow.
		/// </summary>
		private bool _flgSdwoff = false;

		/// <summary>
		/// Hover duration and apex height for the current jump, fixed when the jump leaves the
		/// ground.
		/// </summary>
		private Int32 _timeSky;
		private float _maxHight;
		/// <summary>
		/// Horizontal draw offset that S_FuncDraw adds to the sprite. The jump uses it for sway and
		/// the landing stun uses it for shake.
		/// </summary>
		private float _ofsx;
		/// <summary>
		/// Horizontal offset set for the kick charge and mirrored from _ofsx during the jump rise.
		/// At the jump apex it is folded into _obj_x, and every state change in S_FuncMain zeroes
		/// it.
		/// </summary>
		private float _sdwOfsx;
		private float _JpOfsVal;

		/// <summary>
		/// Zero until BtlDmg_LocateID returns nonzero. Attacks keep calling it every step while
		/// _hit is 0, so damage is placed at most once per attack after it succeeds.
		/// </summary>
		private Int32 _hit;

		/// <summary>
		/// Hops left in the current move: 2 or 3 from ENM024UG_MOVE_NUM, forced to 0 when the move
		/// ends early.
		/// </summary>
		private Int32 _jpCnt;

		// </パラメータ>

		// 定数

		private const float ENM024_KICK_SDWOFS = 45f;
		private const float ENM024_KICK_SDWOFS_V3 = 105f;
		private const int ENM024_JUMP_CHARGETIME = 10;
		private const float ENM024_JUMP_SPEED_UP = 54f;
		private const float ENM024_JUMP_SPEED_DN = 108f;
		private const float ENM024_JUMP_MAXHIGHT = 1000f;
		/// <summary>
		/// Hover steps at the jump apex for versions 0 and 1. Version 2 uses
		/// ENM024_JUMP_TARGETING_V3 instead.
		/// </summary>
		private const int ENM024_JUMP_TARGETING = 60;
		private const int ENM024_JUMP_STUNTIME = 60;
		private const int ENM024_JUMP_STUNTIME_V2 = 75;
		private const int ENM024_JUMP_STUNTIME_V3 = 90;
		/// <summary>
		/// The jump starts 90 units of sway toward the facing side, and the sway changes by a speed
		/// of 6 that is itself reduced by 6/48 each rising step. ENM024_JUMP_OFS_START is also
		/// reused as the 90-step stun after a version 2 landing.
		/// </summary>
		private const float ENM024_JUMP_OFS_START = 90f;
		private const float ENM024_JUMP_OFS_SPEED = 6f;
		/// <summary>
		/// Version 1 picks the double jump when Randi(100) is below this value.
		/// </summary>
		private const int ENM024_SPJUMPATK_FRQ_V2 = 60;

		/// <summary>
		/// The landing shake starts at 9 units. ENM024_JUMPATK_STN_VAL is passed to
		/// Hor_CalcBasisSign on every stun step.
		/// </summary>
		private const float ENM024_JUMPATK_STN_INIT = 9f;
		private const float ENM024_JUMPATK_STN_VAL = 0.15f;

		private const int ENM024_UPPER_CHARGETIME = 1;
		private const float ENM024_UPPER_VALGRV = 15f;
		private const float ENM024_UPPER_SPEED = 15f;
		private const float ENM024_UPPER_FLOAT = 18f;

		/// <summary>
		/// Trigger boxes. The kick reaches 210 ahead in the facing direction and ±36 in y, and the
		/// upper reaches 240 and ±60. S_SetMovePos also uses the kick reach as the distance to keep
		/// from the player.
		/// </summary>
		private const float ENM024UG_KICKATK_DISTANCE_X = 210f;
		private const float ENM024UG_KICKATK_DISTANCE_Y = 36f;
		private const float ENM024UG_UPPERATK_DISTANCE_X = 240f;
		private const float ENM024UG_UPPERATK_DISTANCE_Y = 60f;
		private const float ENM024UG_MOVE_DISTANCE = 210f;
		/// <summary>
		/// S_SetMovePos rejects a destination that is within 30 of the enemy on both axes.
		/// </summary>
		private const float ENM024UG_MOVE_DISTANCE_START = 30f;
		/// <summary>
		/// A move hop covers its distance in 16 steps before the per-axis clamp to
		/// ENM024UG_MOVE_SPEED is applied.
		/// </summary>
		private const int ENM024UG_MOVE_TIME = 16;
		private const float ENM024UG_MOVE_VALGRV = 6f;
		private const float ENM024UG_MOVE_SPEED = 9f;
		private const int ENM024UG_KICK_CHARGETIME = 10;
		private const int ENM024UG_KICK_CHARGETIME_V2 = 15;
		private const int ENM024UG_KICK_TIME = 10;
		private const float ENM024UG_KICK_SPEED = 36f;
		private const float ENM024UG_KICK_LIMIT_V2 = 210f;

		/// <summary>
		/// _phase values, one group per procedure. Each group starts at 0 because S_SetProc resets
		/// _phase.
		/// </summary>
		private const int ENM024UG_IDLESTEP_START = 0;
		private const int ENM024UG_IDLESTEP_CHKKOKIDLE = 1;
		private const int ENM024UG_IDLESTEP_MAIN = 2;

		private const int ENM024UG_KOKIDLESTEP_INIT = 0;
		private const int ENM024UG_KOKIDLESTEP_START = 1;
		private const int ENM024UG_KOKIDLESTEP_IDLE = 2;
		private const int ENM024UG_KOKIDLESTEP_IDLE2 = 3;
		private const int ENM024UG_KOKIDLESTEP_END = 4;
		private const int ENM024UG_MOVESTEP_SETNUM = 0;
		private const int ENM024UG_MOVESTEP_INIT = 1;
		private const int ENM024UG_MOVESTEP_START = 2;
		private const int ENM024UG_MOVESTEP_MAIN = 3;
		private const int ENM024UG_MOVESTEP_END = 4;
		private const int ENM024UG_KICKSTEP_INIT = 0;
		private const int ENM024UG_KICKSTEP_CHARGE = 1;
		private const int ENM024UG_KICKSTEP_MAIN = 2;
		private const int ENM024UG_KICKSTEP_FALL = 3;
		private const int ENM024UG_KICKSTEP_END = 4;
		private const int ENM024UG_JUMPSTEP_INIT = 0;
		private const int ENM024UG_JUMPSTEP_CHARGE = 1;
		private const int ENM024UG_JUMPSTEP_JUMP = 2;
		private const int ENM024UG_JUMPSTEP_TARGET = 3;
		private const int ENM024UG_JUMPSTEP_FALL = 4;
		private const int ENM024UG_JUMPSTEP_STUN = 5;
		private const int ENM024UG_JUMPSTEP_END = 6;
		private const int ENM024UG_UPPERSTEP_INIT = 0;
		private const int ENM024UG_UPPERSTEP_CHARGE = 1;
		private const int ENM024UG_UPPERSTEP_SWING = 2;
		private const int ENM024UG_UPPERSTEP_UPPER = 3;
		private const int ENM024UG_UPPERSTEP_FALL = 4;
		private const int ENM024UG_UPPERSTEP_END = 5;

		/// <summary>
		/// _effect_leave makes every live Effect fiber kill itself. Each _effect_kill_* flag kills
		/// only the effect with the matching id. Enm024Eff_SetEffect clears the matching flag
		/// whenever it spawns that effect.
		/// </summary>
		private Boolean _effect_leave = false;
		private Boolean _effect_kill_kick = false;
		private Boolean _effect_kill_fall = false;
		private Boolean _effect_kill_target = false;

		/// <summary>
		/// When set on a version 2 enemy, S_ProcIdle returns at once, so that enemy neither turns
		/// nor starts any attack or move.
		/// </summary>
		public Boolean _boss03_noisattk = false;

		/// <summary>
		/// Landing damage for the jump attack, indexed by mVersion, so entry 0, 1 or 2 matches
		/// version v1, v2 or k.
		/// </summary>
		int [] Enm024_JumpDmgTbl = new int [3] {
			(int)DamageParam.eDamageID.ENM024_UG_1,
			(int)DamageParam.eDamageID.ENM024_UG_2,
			(int)DamageParam.eDamageID.ENM024_UG_3
		};

		public ENM024
		(
			Int32 paramId,
			float x,
			float y
		)
		:
		base( paramId, x, y )
		{
		}

		/// <summary>
		/// The IGNORE flag set here stays on until S_ProcAppear finishes the entrance.
		/// </summary>
		public override void OnInitialize()
		{
			base.OnInitialize();
			BattleMonster.SetFlag( BattleObject.eFlag.IGNORE );
		}

		/// <summary>
		/// Leaves every effect slot before base release, including slots that S_IsEffectSprite
		/// never filled.
		/// </summary>
		public override void OnRelease()
		{
			for ( Int32 i = 0; i < ENM024EFF_ANM_ID_MAX; i++ ) {
				BtlAnm_Leave( ref mEffect [i] );
			}
			base.OnRelease();
		}

		/// <summary>
		/// The match is case-insensitive. "v1", "v2" and "k" give versions 0, 1 and 2; any other
		/// string keeps the field's current value, which is 0 unless set elsewhere. For example
		/// "V2" becomes 1, which loads Prefabs/Enemy/ENM024a and the ENM024a animation table.
		/// </summary>
		public override void OnStart()
		{
			String param = mParam[ Params.Member.Version ];
			switch( param.ToLower() ) {
				case "v1":  mVersion = 0; break;
				case "v2":  mVersion = 1; break;
				case "k":  mVersion = 2; break;
			}
			SetVersion( mVersion );
			base.OnStart( GetPrefabName() );
	    }

		/// <summary>
		/// This handler and OnBlow, OnCatch, OnThrow and OnDead below only record the target state.
		/// S_FuncMain picks it up on its next run and installs the procedure, so the current
		/// procedure may run once more first.
		/// </summary>
		public override void OnDamage()
		{
			// ダメージ処理開始
			mNextState = StateDamage;
			base.OnDamage();
		}

		public override void OnBlow()
		{
			mNextState = StateBlow;
			base.OnBlow();
		}

		public override void OnCatch()
		{
			// 掴まれる処理開始
			mNextState = StateCatch;
			base.OnCatch();
		}

		public override void OnThrow()
		{
			// 掴み解除処理開始
			mNextState = StateThrow;
			base.OnThrow();
		}

		public override void OnDead()
		{
			// 死亡処理開始
			mNextState = StateDead;
			base.OnDead();
		}

		/// <summary>
		/// Clears any pending state before S_FuncInit installs S_ProcAppear, then starts the main
		/// and draw pipelines.
		/// </summary>
		protected override void boot()
		{
			// 状態初期化
			mNextState = string.Empty;
			S_FuncInit();
			Next( PIPELINE_MAIN, S_FuncMain );
			Next( PIPELINE_DRAW, S_FuncDraw );
		}

		/// <summary>
		/// Setting _effect_leave makes any Effect fiber still alive kill itself on its next main
		/// step. Then the monster leaves the UG world list.
		/// </summary>
		protected override void settle()
		{
			// 終了処理
			S_FuncTerm();
			BattleMonster.RemoveMonster(BattleMonster.WORLD_ID.UG, this);
		}

		// バージョンに対する対称アニメのId変換
		private String GetPrefabName()
		{
			// mVersion 0, 1 and 2 select ENM024, ENM024a and ENM024b. S_IsEffectSprite loads
			// effect sprites from this same path.
			return ENM024_PrefabName[mVersion];
		}

		// バージョンに対する対称アニメのId変換
		private String[] GetAnimTable()
		{
			// Any value other than 0 or 1 falls through to the version 2 table.
			if (mVersion == 0) {
				return ENM024_PrefabAnim;
			} else if (mVersion == 1) {
				return ENM024a_PrefabAnim;
			} else {
				return ENM024b_PrefabAnim;
			}
		}

		// Access Enemy Utility
        //  general
        private void BtlAnm_SetAnm(Int32 id, Int32 eoa)
        {
            // Maps a logical id to the current version's clip name. eoa is not passed on: only the
            // name reaches the base overload.
            BtlAnm_SetAnm(GetAnimTable()[id]);
        }

		/// <summary>
		/// Each read draws a fresh random value. The height is 1000 plus Randi(320), so it is read
		/// once per jump and stored in _maxHight.
		/// </summary>
		private float ENM024_JUMP_MAXHIGHT_V3 {
			get {
				return ENM024_JUMP_MAXHIGHT + (Single)Randi(320);
			}
		}
		/// <summary>
		/// Hover time of 40 + Randi(40) steps for version 2, read once into _timeSky.
		/// </summary>
		private int ENM024_JUMP_TARGETING_V3 {
			get {
				return 60-20 + Randi(40);
			}
		}
		/// <summary>
		/// (10 + Randi(5)) * 60. For example, Randi giving 2 yields a cooldown of 720.
		/// </summary>
		private int ENM024UG_UPPERATK_FRQ {
			get {
				return (10 + Randi(5)) * 60;
			}
		}
		private int ENM024UG_JUMPATK_FRQ() {
			return Frq + Randi(FrqAtk);
		}
		/// <summary>
		/// True when Randi(15) is 0. The idle then plays the child sequence if the enemy is near
		/// the ground.
		/// </summary>
		private Boolean ENM024UG_IDLE_GETKOKPER {
			get {
				return Randi(15) == 0;
			}
		}
		/// <summary>
		/// Chooses between S_SetMovePos's two destination modes: line up with the player, or keep
		/// the current angle to the player.
		/// </summary>
		private Boolean ENM024UG_MOVE_GETLINEPER {
			get {
				return Randi(2) != 0;
			}
		}
		private int ENM024UG_MOVE_NUM {
			get {
				return Randi(2) + 2;
			}
		}

		/// <summary>
		/// Creates at most one missing sprite per call, inactive, and returns false. Callers break
		/// out and retry on the next step. The first kick or jump therefore waits five steps while
		/// slots 0–4 are created, and the sixth call returns true.
		/// </summary>
		private Boolean S_IsEffectSprite()
		{
			for( int i = 0; i < ENM024EFF_ANM_ID_MAX; i++ ) {
				if( mEffect[i] == null ) {
					BtlAnm_Entry( ref mEffect[i], GetPrefabName() );
					BtlAnm_Active( mEffect[i], false );
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Replaces the proc pipeline function and resets the shared per-procedure state. Because
		/// _cnt becomes 0, the damage, blow and catch procedures use _cnt == 0 to run their
		/// one-time setup on their first step.
		/// </summary>
		private void S_SetProc( Action pvProc )
		{
			Next( PIPELINE_PROC, pvProc );
			BtlEnm_InitProc();
			_pvProc = pvProc;
			_phase = 0;
			_cnt = 0.0f;
		}

		/// <summary>
		/// The flag stays set until S_ProcSpecial finishes. Until then every new Effect kills
		/// itself on its first main step.
		/// </summary>
		private void S_LeaveEffectTask()
		{
			_effect_leave = true;
		}

		/// <summary>
		/// Clearing _atkStatus here also lets a version 1 enemy pick a double jump again after an
		/// earlier one ended in ATKEND.
		/// </summary>
		private Boolean S_AtkSelect()
		{
			_atkStatus = ENM024_ATKSTATUS_NONE;
			if( S_CheckKickAtk() ) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// Needs all of these: the enemy near the ground (z at most 9), a version other than 0, a
		/// spent cooldown, and the player inside the box. Facing right, the box spans [_obj_x,
		/// _obj_x+240] widened by the player's Thick, and ±60 in y, with open bounds. For example,
		/// _obj_x 100 and Thick 20 accept a player x strictly between 80 and 360.
		/// </summary>
		private Boolean S_CheckUpperAtk()
		{
			if ( 9f < _obj_z ) {
				return false;
			}
			if( mVersion == 0 ) {
				return false;
			}

			if( _timerUpper > 0 ) {
				return false;
			}

			Single prmlx = ( Orient == Rigidbody.ORIENT.R )
				? _obj_x : _obj_x - ENM024UG_UPPERATK_DISTANCE_X;

			// attack(detect hit)
			if( _ply_x - BattlePlayer.GetBattlePlayer.Thick < ( prmlx + ENM024UG_UPPERATK_DISTANCE_X )
			&& _ply_x + BattlePlayer.GetBattlePlayer.Thick	> prmlx
			&& _ply_y < ( _obj_y + ENM024UG_UPPERATK_DISTANCE_Y )
			&& _ply_y > ( _obj_y - ENM024UG_UPPERATK_DISTANCE_Y )
			) {
				_timerUpper = ENM024UG_UPPERATK_FRQ;
				S_SetProc( S_ProcUpperAtk );
				return true;
			}

			return false;
		}

		/// <summary>
		/// Starts the jump unless the enemy is airborne or a catch is requested or active.
		/// Target-off is set here and cleared on landing or in the damage, blow, catch, release and
		/// special handling.
		/// </summary>
		private Boolean S_CheckJumpAtk()
		{
			if ( 9f < _obj_z ) {
				return false;
			}

			if( BattleMonster.Request == BattleObject.eRequestType.CATCH
			|| BattleMonster.IsFlag( BattleObject.eFlag.CATCH ) 
			) {
				return false;
			}

			Hor_SetTargetOff( true );
			S_SetProc( S_ProcJumpAtk );

			return true;
		}

		/// <summary>
		/// The random Randi(FrqAtk) gate is checked before the range test, so most calls fail on
		/// chance alone. The box is the same as the upper attack's, with a reach of 210 and ±36.
		/// </summary>
		private Boolean S_CheckKickAtk()
		{
			if ( 9f < _obj_z ) {
				return false;
			}

			if ( Randi(FrqAtk) != 0 ) {
				return false;
			}

			Single prmlx = ( Orient == Rigidbody.ORIENT.R )
				? _obj_x : _obj_x - ENM024UG_KICKATK_DISTANCE_X;

			// attack(detect hit)
			if( _ply_x - BattlePlayer.GetBattlePlayer.Thick < ( prmlx + ENM024UG_KICKATK_DISTANCE_X )
			&& _ply_x + BattlePlayer.GetBattlePlayer.Thick	> prmlx
			&& _ply_y < ( _obj_y + ENM024UG_KICKATK_DISTANCE_Y )
			&& _ply_y > ( _obj_y - ENM024UG_KICKATK_DISTANCE_Y )
			) {
				S_SetProc( S_ProcKickAtk );
				return true;
			}

			return false;
		}

		/// <summary>
		/// Line mode keeps the player's y and stands 210 to the enemy's side of the player. Angle
		/// mode puts the destination on an ellipse around the player in the enemy's direction, with
		/// radius 210 in x and 105 in y. For example, an enemy straight right of the player gives
		/// angle 0 and the destination (ply_x+210, ply_y).
		/// </summary>
		private Boolean S_SetMovePos()
		{
			Vector2 prm;

			// set move angle
			if( ENM024UG_MOVE_GETLINEPER ) {
				// ライン取得
				if ( _obj_x < _ply_x ) {
					prm.x = _ply_x - ENM024UG_KICKATK_DISTANCE_X;
				}
				else {
					prm.x = _ply_x + ENM024UG_KICKATK_DISTANCE_X;
				}
				prm.y = _ply_y;
			}
			else {
				Single ofsx,ofsy,ang;
				// 角度取得
				ofsx = _obj_x - _ply_x;
				ofsy = _obj_y - _ply_y;
				ang = Mathf.Atan2( ofsy, ofsx ) ;
				prm.x = _ply_x + Mathf.Cos(ang) * ENM024UG_KICKATK_DISTANCE_X;
				prm.y = _ply_y + Mathf.Sin(ang) * ENM024_KICK_SDWOFS_V3;
			}

			// 目的地の近くならばセットしない
			Single chkval = ENM024UG_MOVE_DISTANCE_START;
			Single chkofx = _obj_x - prm.x;
			Single chkofy = _obj_y - prm.y;
			// Half-open test on both axes. A destination 30 away on either axis still counts as
			// far enough and is set.
			if ( (-chkval) <= chkofx && chkofx < chkval
			&& (-chkval) <= chkofy && chkofy < chkval
			) {
				return false;
			}

			// Stored as the destination. The Vector2-to-Vector3 conversion sets z to 0, and the
			// START step later turns this into a velocity.
			_d = prm;

			return true;
		}

		// </Proc>

		// <State : 攻撃>

		// 待機中
		public void S_ProcIdle()
		{
			// Version 2 with _boss03_noisattk set stays completely still, not even turning toward
			// the player.
			if( mVersion == 2 ) {
				if( _boss03_noisattk ) {
					// ボスは攻撃禁止で終了
					return;
				}
			}
			// プレイヤーの方を向く
			BtlEnm_Flip2Ply();

			// 攻撃判定
			if ( S_CheckKickAtk() ) {
				return;
			}

			// IDLEの処理
			switch ( _phase ) {
			case ENM024UG_IDLESTEP_START:
				BtlAnm_SetAnm( ENM024_ANM_ID_IDLE0, 1 );
				_phase = ENM024UG_IDLESTEP_CHKKOKIDLE;
				break;
			case ENM024UG_IDLESTEP_CHKKOKIDLE:
				if( BtlAnm_IsEnd() ) {
					// After the first idle animation ends, there is a 1-in-15 chance of the child
					// sequence when near the ground. Otherwise the idle waits BtlEnm_GetFrq time
					// before moving.
					if ( ENM024UG_IDLE_GETKOKPER
					&& 	 _obj_z < 9f
					) {
						S_SetProc( S_ProcKokIdle );
						break;
					}
					_phase = ENM024UG_IDLESTEP_MAIN;
					_cnt = BtlEnm_GetFrq();
				}
				break;
			case ENM024UG_IDLESTEP_MAIN:
				// While airborne the wait timer is frozen and no attack or move is started.
				if ( 9f < _obj_z ) {
					return;
				}

				_cnt -= GetDeltaTime;

				// Each step first rolls for a jump attack. The move only starts on a step where
				// that roll fails and the wait has run out.
				if ( Randi(FrqAtk) == 0 ) {
					S_CheckJumpAtk();
				}
				else if ( _cnt <= 0.0f ) {
					S_SetProc( S_ProcMove );
				}
				break;
			default: 
				break;
			}
		}

		// 子ども出す処理
		private void S_ProcKokIdle()
		{
			// Phases 1–3 each wait for the current clip and then play IDLE2, IDLE3 and IDLE4
			// through anmid[_phase-1]. Trace: phase 3 plays IDLE4 and becomes 4 (END), which is
			// when the child_in sound plays.
			switch ( _phase ) {
			case ENM024UG_KOKIDLESTEP_INIT:
				BtlAnm_SetAnm( ENM024_ANM_ID_IDLE1, 1 );
				BtlEnm_PlaySE(SoundManager.eSELabel.SE_024_child_out);
				_phase = ENM024UG_KOKIDLESTEP_START;
				break;
			case ENM024UG_KOKIDLESTEP_START:
			case ENM024UG_KOKIDLESTEP_IDLE:
			case ENM024UG_KOKIDLESTEP_IDLE2:
				if( BtlAnm_IsEnd() ) {
					Int32 [] anmid = new Int32 [] {
						ENM024_ANM_ID_IDLE2,
						ENM024_ANM_ID_IDLE3,
						ENM024_ANM_ID_IDLE4 };
					BtlAnm_SetAnm( anmid[_phase-1], 1 );
					if ( ( _phase += 1) == ENM024UG_KOKIDLESTEP_END ) {
						BtlEnm_PlaySE(SoundManager.eSELabel.SE_024_child_in);
					}
				}
				break;
			case ENM024UG_KOKIDLESTEP_END:
				if( BtlAnm_IsEnd() ) {
					S_SetProc( S_ProcIdle );
				}
				break;
			default: 
				break;
			}
		}

		// 移動の処理
		private void S_ProcMove()
		{
			switch( _phase ) {
			case ENM024UG_MOVESTEP_SETNUM:
				_jpCnt = ENM024UG_MOVE_NUM;

				// 位置をセット
				if ( !S_SetMovePos() ) {

					// 攻撃関数を呼び出す
					if ( !S_CheckUpperAtk() ) {
						S_SetProc( S_ProcIdle );
					}

					break;
				}

				BtlAnm_SetAnm( ENM024_ANM_ID_MOVE0 , 1 );
				_phase = ENM024UG_MOVESTEP_INIT;
				break;
			case ENM024UG_MOVESTEP_INIT:
				BtlEnm_Flip2Ply();
				_phase = ENM024UG_MOVESTEP_START;
				break;
			case ENM024UG_MOVESTEP_START:
				if( BtlAnm_IsEnd() ) {
					BtlAnm_SetAnm( ENM024_ANM_ID_MOVE1 , 1 );
					BtlEnm_PlaySE(SoundManager.eSELabel.SE_024_jump);

					// Turns the destination in _d into a per-step velocity: (position -
					// destination) / 16, clamped to ±9 per axis and subtracted each step. For
					// example, x 500 to a destination of 290 gives 13.125, clamped to 9, so x
					// drops 9 per step. z starts rising at 6.
					_d = _obj - _d;
					_d /= ENM024UG_MOVE_TIME;
					_d.x = Mathf.Clamp( _d.x, -ENM024UG_MOVE_SPEED, ENM024UG_MOVE_SPEED );
					_d.y = Mathf.Clamp( _d.y, -ENM024UG_MOVE_SPEED, ENM024UG_MOVE_SPEED );
					_d.z = ENM024UG_MOVE_VALGRV;
					_phase = ENM024UG_MOVESTEP_MAIN;
				}
				break;
			case ENM024UG_MOVESTEP_MAIN:
				_obj_x -= _d.x;
				_obj_y -= _d.y;
				_obj_z += _d.z;
				// The hop continues until the MOVE1 clip ends. z is only moved here and is not
				// clamped to the ground in this step.
				_d.z -= BTLENM_GVA;

				if( BtlAnm_IsEnd() ) {
					BtlEnm_PlaySE(SoundManager.eSELabel.SE_024_land);
					_jpCnt--;
					// S_SetMovePos runs first and puts the next destination into _d, which START
					// converts back into a velocity after INIT. If it fails, or the hops are used
					// up, the move ends.
					if ( !S_SetMovePos() || _jpCnt <= 0 ) {
						BtlAnm_SetAnm( ENM024_ANM_ID_MOVE3 , 1 );
						_phase = ENM024UG_MOVESTEP_END;
						_jpCnt = 0;
					}
					else {
						BtlAnm_SetAnm( ENM024_ANM_ID_MOVE2 , 1 );
						_phase = ENM024UG_MOVESTEP_END;
					}
				}
				break;
			case ENM024UG_MOVESTEP_END:
				if( BtlAnm_IsEnd() ) {
					// After the last hop the upper attack has priority, then the kick chance.
					// Otherwise the enemy goes back to idle.
					if ( _jpCnt <= 0 ) {
						// 攻撃関数を呼び出す
						if ( S_CheckUpperAtk() ) {
							break;
						}
						if ( !S_AtkSelect() ) {
							S_SetProc( S_ProcIdle );
						}
					}
					else {
						_phase = ENM024UG_MOVESTEP_INIT;
					}
				}
				break;
			default: 
				break;
			}
		}

		// キック攻撃の処理
		private void S_ProcKickAtk()
		{
			switch( _phase ) {
			case ENM024UG_KICKSTEP_INIT:
				// Waits until every effect slot has a sprite, one slot per step.
				if ( !S_IsEffectSprite() ) {
					break;
				}
				// Version 2's super kick charges for 15 and sets a 105 offset against the facing
				// direction. Other versions charge for 10 with a 45 offset.
				if( mVersion == 2 ) {
					_atkStatus = ENM024_ATKSTATUS_SUPERKICK;
					_cnt = ENM024UG_KICK_CHARGETIME_V2;
					_sdwOfsx = ( Orient == Rigidbody.ORIENT.R
						? -ENM024_KICK_SDWOFS_V3 : ENM024_KICK_SDWOFS_V3 );
				}
				else {
					_atkStatus = ENM024_ATKSTATUS_NONE;
					_cnt = ENM024UG_KICK_CHARGETIME;
					_sdwOfsx = ( Orient == Rigidbody.ORIENT.R
						? -ENM024_KICK_SDWOFS : ENM024_KICK_SDWOFS );
				}
				BtlAnm_SetAnm( ENM024_ANM_ID_ATTACK0_CRG_0, 1 );
				_hit = 0;
				_phase = ENM024UG_KICKSTEP_CHARGE;
				break;
			case ENM024UG_KICKSTEP_CHARGE:
				// The charge timer only runs once the charge-up clip has ended.
				if( BtlAnm_IsEnd() ) {
					_cnt -= GetDeltaTime;
					if ( _cnt < 0 ) {
						BtlAnm_SetAnm( ENM024_ANM_ID_ATTACK0_2, 1 );
						BtlEnm_PlaySE(SoundManager.eSELabel.SE_024_jumpkick);

						Enm024Eff_SetEffect( ENM024EFF_ANM_ID_ATTACK0_E );
						// Collision sleeps for the whole dash and is woken when the fall clip
						// ends, or by damage handling.
						BtlCol_Sleep( true );

						_d.x = Orient == Rigidbody.ORIENT.R
							? ENM024UG_KICK_SPEED : -ENM024UG_KICK_SPEED;
						_sdwOfsx = 0f;

						_phase = ENM024UG_KICKSTEP_MAIN;

						_cnt = ENM024UG_KICK_TIME;
					}
				}
				break;
			case ENM024UG_KICKSTEP_MAIN:
				_obj_x += _d.x;

				if ( _hit == 0 ) {
					DamageParam.eDamageID dprm = ( mVersion == 2 )
						? DamageParam.eDamageID.ENM024_UG_5
						: DamageParam.eDamageID.ENM024_UG_0;
					Vector3 hitpos = _obj;
					// The super kick's damage point is shifted 96 against the facing direction.
					if ( _atkStatus == ENM024_ATKSTATUS_SUPERKICK ) {
						if ( Orient == Rigidbody.ORIENT.R ) {
							hitpos.x -= 96f;
						}
						else {
							hitpos.x += 96f;
						}
					}
					_hit = BtlDmg_LocateID( dprm, hitpos );
				}

				// The super kick never counts down or slows down. It ends once it is within 210 of
				// the clip-field edge it is heading for. For example, with ClipRight 1920 and
				// facing right, it ends when _obj_x exceeds 1710.
				if ( _atkStatus == ENM024_ATKSTATUS_SUPERKICK ) {
					BattleField.ClipMoveField bfield = BattleField.GetBattleField.GetClipField();
					if ( Orient == Rigidbody.ORIENT.R ) {
						// 右向き
						if ( _obj_x > (bfield.ClipRight-ENM024UG_KICKATK_DISTANCE_X) ) {
							// _cnt に 0未満の値を入れておいて時間切れとして処理が進むよう処理する
							_cnt = -1f;
						}
					}
					else {
						// 左向き
						if ( _obj_x < (bfield.ClipLeft+ENM024UG_KICKATK_DISTANCE_X) ) {
							// _cnt に 0未満の値を入れておいて時間切れとして処理が進むよう処理する
							_cnt = -1f;
						}
					}
				}
				else {
					// The normal kick lasts until _cnt (starting at 10) goes negative, and its
					// speed is adjusted by Hor_CalcBasisSign each step.
					_cnt -= GetDeltaTime;
					_d.x = Hor_CalcBasisSign(_d.x, -0.5f);
				}

				if ( _cnt < 0 ) {
					// Kills the dash effect through its flag, since the effect fiber only checks
					// flags.
					_effect_kill_kick = true;
					BtlAnm_SetAnm( ENM024_ANM_ID_ATTACK0_3, 1 );
					_phase = ENM024UG_KICKSTEP_FALL;
				}
				break;
			case ENM024UG_KICKSTEP_FALL:
				_obj_x += _d.x;
				_d.x = Hor_CalcBasisSign(_d.x, -0.5f);

				if( BtlAnm_IsEnd() ) {
					BtlCol_Sleep( false );

					BtlAnm_SetAnm( ENM024_ANM_ID_ATTACK0_4, 1 );
					_phase = ENM024UG_KICKSTEP_END;
				}
				break;
			case ENM024UG_KICKSTEP_END:
				_obj_x += _d.x;
				_d.x = Hor_CalcBasisSign(_d.x, -0.75f);

				if( BtlAnm_IsEnd() ) {
					S_SetProc( S_ProcIdle );
				}
				break;
			default: 
				break;
			}
		}

		// 大ジャンプ攻撃の処理
		private void S_ProcJumpAtk()
		{
			switch( _phase ) {
			case ENM024UG_JUMPSTEP_INIT:
				if ( !S_IsEffectSprite() ) {
					break;
				}
				// Version 1 skips the roll when the last jump was already the repeat (ATKEND), and
				// a failed roll keeps the previous _atkStatus. Version 2 always goes high. Version
				// 0 keeps whatever _atkStatus holds.
				switch ( mVersion ) {
					case 1:
						// ２週目
						if ( _atkStatus == ENM024_ATKSTATUS_ATKEND ) {
							break;
						}
						if( Randi(100) < ENM024_SPJUMPATK_FRQ_V2 ) {
							// 大ジャンプ攻撃開始
							_atkStatus = ENM024_ATKSTATUS_DOUBLEJUMP;
						}
						break;
					case 2:
						// 子供襲来版
						_atkStatus = ENM024_ATKSTATUS_HIGHJUMP;
						break;
				}
				BtlAnm_SetAnm( ENM024_ANM_ID_ATTACK1_0, 1 );
				// ATTACK_SAFETY stays set from here until landing or the special state.
				BtlObj_SetFlag( BattleObject.eFlag.ATTACK_SAFETY );
				_hit = 0;
				_phase = ENM024UG_JUMPSTEP_CHARGE;
				_cnt = ENM024_JUMP_CHARGETIME;
				break;
			case ENM024UG_JUMPSTEP_CHARGE:
				if( BtlAnm_IsEnd() ) {
					_cnt -= GetDeltaTime;
					if ( _cnt < 0 ) {
						BtlAnm_SetAnm( ENM024_ANM_ID_ATTACK1_2, 1 );
						BtlEnm_PlaySE(SoundManager.eSELabel.SE_024_upjump_jump);

						Enm024Eff_SetEffect( ENM024EFF_ANM_ID_ATTACK1_E0 );
						BtlCol_Sleep( true );

						// The apex and hover time are fixed here. Version 2 draws random values
						// once per jump.
						if ( _atkStatus == ENM024_ATKSTATUS_HIGHJUMP ) {
							_maxHight = ENM024_JUMP_MAXHIGHT_V3;
							_timeSky = ENM024_JUMP_TARGETING_V3;
						}
						else {
							_maxHight = ENM024_JUMP_MAXHIGHT;
							_timeSky = ENM024_JUMP_TARGETING;
						}

						if( Orient == Rigidbody.ORIENT.R ) {
							_ofsx = ENM024_JUMP_OFS_START;
						}
						else {
							_ofsx = -ENM024_JUMP_OFS_START;
						}
						_JpOfsVal = ENM024_JUMP_OFS_SPEED;

						_phase = ENM024UG_JUMPSTEP_JUMP;
					}
				}
				break;
			case ENM024UG_JUMPSTEP_JUMP:
				// Rises 54 per step with gravity zeroed on each step. For example, a 1000 apex is
				// passed on the 19th step (19 × 54 = 1026).
				_obj_z += ENM024_JUMP_SPEED_UP;

				this.BattleMonster.Gravity = 0f;

				_ofsx = Hor_CalcBasisSign(_ofsx,_JpOfsVal);
				_sdwOfsx = _ofsx;
				_JpOfsVal = Hor_CalcBasisSign(_JpOfsVal,-(ENM024_JUMP_OFS_SPEED/48));

				// At the apex the sway is folded into _obj_x so the sprite doesn't jump when _ofsx
				// is zeroed. The shadow hides, and the stage size becomes the starting homing
				// range.
				if ( _maxHight < _obj_z ) {
					_ofsx = 0f;
					_flgSdwoff = true;
					_obj_x += _sdwOfsx;
					_sdwOfsx = 0f;

					_d.x = BtlFld_GetStageSizeX();
					_d.y = BtlFld_GetStageSizeY();

					Enm024Eff_SetEffect( ENM024EFF_ANM_ID_ATTACK1_E3 );
					BtlEnm_PlaySE(SoundManager.eSELabel.SE_024_target);

					_phase = ENM024UG_JUMPSTEP_TARGET;
					_cnt = _timeSky;
				}
				break;
			// z is pinned at the apex while _d.x/_d.y are smoothed toward 0 over _cnt. On each
			// axis the enemy aims at the player when the player is within the remaining range,
			// otherwise at a point _d away toward the player.
			case ENM024UG_JUMPSTEP_TARGET:
				_obj_z = _maxHight;
				SMOOTH_cnt2( ref _d.x, 0f, _cnt );
				SMOOTH_cnt2( ref _d.y, 0f, _cnt );
				{
					// x
					if ( _d.x >= Mathf.Abs(_obj_x - _ply_x) ) {
						_obj_x = SMOOTH_cnt2(
							_obj_x,
							_ply_x,
							_cnt);
					}
					else if ( _obj_x < _ply_x ) {
						_obj_x = SMOOTH_cnt2(
							_obj_x,
							_obj_x+_d.x,
							_cnt);
					}
					else {
						_obj_x = SMOOTH_cnt2(
							_obj_x,
							_obj_x-_d.x,
							_cnt);
					}
					// y
					if ( _d.y >= Mathf.Abs(_obj_y - _ply_y) ) {
						_obj_y = SMOOTH_cnt2(
							_obj_y,
							_ply_y,
							_cnt );
					}
					else if ( _obj_y < _ply_y ) {
						_obj_y = SMOOTH_cnt2(
							_obj_y,
							_obj_y+_d.y,
							_cnt );
					}
					else {
						_obj_y = SMOOTH_cnt2(
							_obj_y,
							_obj_y-_d.y,
							_cnt );
					}
				}
				_cnt -= GetDeltaTime;
				if ( _cnt < 0 ) {
					BtlAnm_SetAnm( ENM024_ANM_ID_ATTACK1_3, 1 );
					BtlEnm_PlaySE(SoundManager.eSELabel.SE_024_upjump_preland);

					Enm024Eff_SetEffect( ENM024EFF_ANM_ID_ATTACK1_E1 );
					_phase = ENM024UG_JUMPSTEP_FALL;
				}
				break;
			case ENM024UG_JUMPSTEP_FALL:
				// Falls 108 per step. From 1000 it reaches 0 on the 10th step, clamped from -80.
				// The damage point sits 150 above the current position.
				_obj_z -= ENM024_JUMP_SPEED_DN;

				if ( _hit == 0 ) {
					Vector3 hitpos = _obj;
					hitpos.z += 150f;
					_hit = BtlDmg_LocateID( (DamageParam.eDamageID)Enm024_JumpDmgTbl[mVersion], hitpos );
				}
				if ( _obj_z <= 0f ) {
					_obj_z = 0f;
					Hor_SetTargetOff( false );
					BtlAnm_SetAnm( ENM024_ANM_ID_ATTACK1_4, 1 );
					BtlEnm_PlaySE(SoundManager.eSELabel.SE_024_upjump_land);

					Enm024Eff_SetEffect( ENM024EFF_ANM_ID_ATTACK1_E2 );
					_effect_kill_fall = true;
					_effect_kill_target = true;

					_flgSdwoff = false;

					BtlCol_Sleep( false );
					BtlObj_ResFlag( BattleObject.eFlag.ATTACK_SAFETY );

					// Stun length after landing: 90 for version 2's high jump, 75 after a version
					// 1 repeat, and 60 otherwise. The last two reuse the values of
					// ENM024_JUMP_STUNTIME_V2 and ENM024UG_UPPERATK_DISTANCE_Y.
					if ( _atkStatus == ENM024_ATKSTATUS_HIGHJUMP ) {
						_cnt = ENM024_JUMP_OFS_START;
					}
					else if ( _atkStatus == ENM024_ATKSTATUS_ATKEND ) {
						_cnt = ENM024_JUMP_STUNTIME_V2;
					}
					else {
						_cnt = ENM024UG_UPPERATK_DISTANCE_Y;
					}
					_ofsx = ENM024_JUMPATK_STN_INIT;
					_phase = ENM024UG_JUMPSTEP_STUN;
				}
				break;
			case ENM024UG_JUMPSTEP_STUN:
				// The first landing of a double jump skips the stun and goes straight back to
				// CHARGE with a zero timer. ATKEND makes the second landing stun for 75 and stops
				// a third jump.
				if ( _atkStatus == ENM024_ATKSTATUS_DOUBLEJUMP ) {
					BtlAnm_SetAnm( ENM024_ANM_ID_ATTACK1_1, 1 );
					_hit = 0;
					_phase = ENM024UG_JUMPSTEP_CHARGE;
					_cnt = 0f;
					_atkStatus = ENM024_ATKSTATUS_ATKEND;
				}
				else {
					// Flipping the sign every step makes a left-right shake through _ofsx. The
					// timer only runs after the landing clip ends.
					_ofsx = -_ofsx;
					_ofsx = Hor_CalcBasisSign(_ofsx,-ENM024_JUMPATK_STN_VAL);

					if( BtlAnm_IsEnd() ) {
						_cnt -= GetDeltaTime;
						if ( _cnt < 0 ) {
							BtlAnm_SetAnm( ENM024_ANM_ID_ATTACK1_5, 1 );
							_phase = ENM024UG_JUMPSTEP_END;
							_ofsx = 0f;
						}
					}
				}
				break;
			case ENM024UG_JUMPSTEP_END:
				if( BtlAnm_IsEnd() ) {
					S_SetProc( S_ProcIdle );
				}
				break;
			default: 
				break;
			}
		}

		// 気合ため攻撃の処理
		private void S_ProcUpperAtk()
		{
			switch( _phase ) {
			case ENM024UG_UPPERSTEP_INIT:
				BtlAnm_SetAnm( ENM024_ANM_ID_ATTACK2_0, 1 );
				_hit = 0;
				_phase = ENM024UG_UPPERSTEP_CHARGE;
				_cnt = ENM024_UPPER_CHARGETIME;
				break;
			case ENM024UG_UPPERSTEP_CHARGE:
				if( BtlAnm_IsEnd() ) {
					_cnt -= GetDeltaTime;
					if ( _cnt < 0 ) {
						BtlAnm_SetAnm( ENM024_ANM_ID_ATTACK2_2, 1 );
						_phase = ENM024UG_UPPERSTEP_SWING;
					}
				}
				break;
			case ENM024UG_UPPERSTEP_SWING:
				if( BtlAnm_IsEnd() ) {
					// Leaves the ground with 15 horizontal speed toward the facing side and 15
					// upward. z is set to 1 so it is off the ground before the fall check.
					BtlAnm_SetAnm( ENM024_ANM_ID_ATTACK2_3, 0 );
					BtlEnm_PlaySE(SoundManager.eSELabel.SE_024_upper);

					if( Orient == Rigidbody.ORIENT.R ) {
						_d.x = ENM024_UPPER_SPEED;
					}
					else {
						_d.x = -ENM024_UPPER_SPEED;
					}
					_d.z = ENM024_UPPER_VALGRV;
					_obj_z = 1f;
					_phase = ENM024UG_UPPERSTEP_UPPER;
				}
				break;
			case ENM024UG_UPPERSTEP_UPPER:
				this.BattleMonster.Gravity = 0f;

				_obj_x += _d.x;
				_obj_z += _d.z;

				{
					// The horizontal speed is passed to Hor_CalcBasisSign with an eighth of its
					// own size each step.
					Single s = Mathf.Abs(_d.x) / 8f;
					_d.x = Hor_CalcBasisSign(_d.x, -s);
				}
				_d.z = Hor_CalcBasisSign(_d.z, -0.75f );

				if ( _hit == 0 ) {
					Single ofsx = Hor_GetDmgPrm_sizX( (Int32)DamageParam.eDamageID.ENM024_UG_4 );
					Single setx = _obj_x + ( Orient == Rigidbody.ORIENT.R ? ofsx : -ofsx);
					Vector3 hitpos = _obj;
					hitpos.x = setx;
					_hit = BtlDmg_LocateID( DamageParam.eDamageID.ENM024_UG_4, hitpos );
				}

				// Once the vertical speed is used up, the fall starts from a speed of 1. The fall
				// ends when z reaches 0, and z is not clamped there.
				if ( _d.z <= 0 ) {
					BtlAnm_SetAnm( ENM024_ANM_ID_ATTACK2_4, 1 );
					_d.z = 1f;
					_phase = ENM024UG_UPPERSTEP_FALL;
				}
				break;
			case ENM024UG_UPPERSTEP_FALL:
				this.BattleMonster.Gravity = 0f;

				_obj_x += _d.x;
				_obj_z -= _d.z;
				{
					Single s = Mathf.Abs(_d.x) / 8f;
					_d.x = Hor_CalcBasisSign(_d.x, -s);
				}
				_d.z = Hor_CalcBasisSign(_d.z, BTLENM_GVA);

				if ( _obj_z <= 0 ) {
					BtlAnm_SetAnm( ENM024_ANM_ID_ATTACK2_5, 1 );
					_phase = ENM024UG_UPPERSTEP_END;
				}
				break;
			case ENM024UG_UPPERSTEP_END:
				if ( BtlAnm_IsEnd() ) {
					S_SetProc( S_ProcIdle );
				}
				break;
			default: 
				break;
			}
		}

		// 登場
		private void S_ProcAppear()
		{
			// Stays in the entrance until BtlEnm_ProcAppear reports done, then clears the IGNORE
			// flag set in OnInitialize.
			if ( !BtlEnm_ProcAppear() ) {
				BattleMonster.DeleteFlag( BattleObject.eFlag.IGNORE );
				this.S_SetProc(this.S_ProcIdle);
			}
		}

		private void S_ProcDamage()
		{
			// _cnt is 0 only on the first step after S_SetProc, so this kills the kick, fall and
			// target effects once.
			if ( _cnt == 0) {
				_cnt++;
				_effect_kill_kick = true;
				_effect_kill_fall = true;
				_effect_kill_target = true;
			}
			if( !BtlEnm_ProcDamage( ENM024_ANM_ID_DAMAGE0 ) ) {
				Hor_SetTargetOff( false );
				this.S_SetProc(this.S_ProcIdle);
			}
		}

		private void S_ProcBlow()
		{
			if ( _cnt == 0) {
				_cnt++;
				_effect_kill_kick = true;
				_effect_kill_fall = true;
				_effect_kill_target = true;
			}
			if( !BtlEnm_ProcBlow( ENM024_ANM_ID_CATCH0 ) ) {
				Hor_SetTargetOff( false );
				this.S_SetProc(this.S_ProcIdle);
			}
		}

		private void S_ProcCatch()
		{
			if ( _cnt == 0) {
				_cnt++;
				_effect_kill_kick = true;
				_effect_kill_fall = true;
				_effect_kill_target = true;
			}
			// A finished catch goes to the release procedure instead of idle.
			if( !BtlEnm_ProcCatch( ENM024_ANM_ID_CATCH0 ) ) {
				Hor_SetTargetOff( false );
				this.S_SetProc(this.S_ProcRelease);
			}
		}

		private void S_ProcRelease()
		{
			if( !BtlEnm_ProcRelease( ENM024_ANM_ID_CATCH0 ) ) {
				Hor_SetTargetOff( false );
				this.S_SetProc(this.S_ProcIdle);
			}
		}

		private void S_ProcDead()
		{
			if( !BtlEnm_ProcDead() ) {
				Kill();
			}
		}

		private void S_ProcSpecial()
		{
			// Gravity is zeroed on every special step. When the special ends, the flag set by
			// S_LeaveEffectTask is cleared so new effects can live again.
			this.BattleMonster.Gravity = 0f;
			if ( !BtlEnm_ProcSpecial( ENM024EFF_ANM_ID_ATTACK0_E, ENM024_ANM_ID_CATCH0 ) ) {
				_effect_leave = false;
				_obj_z = 0f;
				this.S_SetProc(this.S_ProcIdle);
			}
		}

		// </State>

		// <Function>

		private void S_FuncInit()
		{
			// Enemy initialize
			BtlEnm_Init();

			// Animation table
			BtlAnm_SetTable( GetAnimTable(), ENM024_ANM_ID_MAX );
			// The table must be set before the first BtlAnm_SetAnm. The initial upper cooldown
			// keeps the upper attack from firing right after the entrance.
			BtlAnm_SetAnm( ENM024_ANM_ID_IDLE0, 0, true );
			BtlEnm_Flip2Ply();

			// <状態セット>
			S_SetProc( S_ProcAppear );
			// </状態セット>

			_timerUpper = ENM024UG_UPPERATK_FRQ;
		}

		private void S_FuncMain()
		{
			// State
			if( mNextState != string.Empty ) {
				// The state names are applied here, one per run. Each case installs a procedure
				// and zeroes _sdwOfsx so a half-finished kick or jump leaves no offset behind.
				mState = mNextState;
				switch( mState ) {
					case StateDamage:
						// <被弾>
						if ( BtlMgr_GetFlag( BTLMGR_FLG_ACTIVE_TIMESTOP ) ) {
							_obj_z = 0f;
						}
						BtlCol_Sleep( false );
						S_SetProc( S_ProcDamage );
						_sdwOfsx = 0f;
						break;
					case StateBlow:
						// <空中で被弾>
						S_SetProc( S_ProcBlow );
						_sdwOfsx = 0f;
						break;
					case StateCatch:
						// <捕捉>
						S_SetProc( S_ProcCatch );
						_sdwOfsx = 0f;
						break;
					case StateThrow:
						// <捕捉解除>
						S_SetProc( S_ProcRelease );
						_sdwOfsx = 0f;
						break;
					case StateDead:
						// <死亡>
						BtlCol_Sleep( true );
						S_SetProc( S_ProcDead );
						_sdwOfsx = 0f;
						break;
					// The special state undoes every leftover of an attack: effects, target-off,
					// attack safety, sleeping collision, hidden shadow, offsets and height. It
					// also restarts the upper cooldown.
					case StateSpecial:
						S_SetProc( S_ProcSpecial );
						S_LeaveEffectTask();
						Hor_SetTargetOff( false );
						BtlObj_ResFlag( BattleObject.eFlag.ATTACK_SAFETY );
						BtlCol_Sleep( false );
						_flgSdwoff = false;
						_sdwOfsx = 0f;
						_ofsx = 0f;
						_obj_z = 0f;
						_timerUpper = ENM024UG_UPPERATK_FRQ;
						break;
					default: break;
				}
				mNextState = string.Empty;
			}

			// The upper cooldown pauses during the demo flag and during a time stop.
			if( !BtlEnm_GetFlag( (UInt32)ENM_FLAG.DEMO )
			&&	!BtlMgr_GetFlag( BTLMGR_FLG_ACTIVE_TIMESTOP ) ) {
				_timerUpper -= GetDeltaTime;
				if ( _timerUpper < 0 ) {
					_timerUpper = 0;
				}
			}

			BtlEnm_Main();
		}

		private void S_FuncDraw()
		{
			Vector3 ofs = Vector3.zero;
			// The extra offset applies only while a kick-charge clip is current. Version 2 shares
			// version 1's lists.
			switch( mVersion ) {
				case 0:
					switch( mSprite.CurAnimIndex ) {
						case ENM024_ANM_ID_ATTACK0_CRG_0:
							ofs = BtlAnm_GetOffset( ENM024_01_9_Offset );
							break;
						case ENM024_ANM_ID_ATTACK0_CRG_1:
							ofs = BtlAnm_GetOffset( ENM024_01_10_Offset );
							break;
					}
					break;
				case 1:
					switch( mSprite.CurAnimIndex ) {
						case ENM024_ANM_ID_ATTACK0_CRG_0:
							ofs = BtlAnm_GetOffset( ENM024a_01_9_Offset );
							break;
						case ENM024_ANM_ID_ATTACK0_CRG_1:
							ofs = BtlAnm_GetOffset( ENM024a_01_10_Offset );
							break;
					}
					break;
				case 2:
					switch( mSprite.CurAnimIndex ) {
						case ENM024_ANM_ID_ATTACK0_CRG_0:
							ofs = BtlAnm_GetOffset( ENM024a_01_9_Offset );
							break;
						case ENM024_ANM_ID_ATTACK0_CRG_1:
							ofs = BtlAnm_GetOffset( ENM024a_01_10_Offset );
							break;
					}
					break;
			}

			// のけぞり対応
			ofs.x += _ofsx;
			BtlEnm_Draw( mSprite, ofs );
			// During the entrance the shadow is left as it was, otherwise it follows _flgSdwoff.
			if ( _pvProc != S_ProcAppear ) {
				this.BattleMonster.DispShadow( !_flgSdwoff );
			}
		}

		private void S_FuncTerm()
		{
			S_LeaveEffectTask();
		}

		/// <summary>
		/// Clearing the matching kill flag stops a flag left over from an earlier attack from
		/// killing the new effect on its first step.
		/// </summary>
		private void Enm024Eff_SetEffect(Int32 id)
		{
			new Effect( this, id );
			switch( id ) {
			case ENM024EFF_ANM_ID_ATTACK0_E:
				_effect_kill_kick = false;
				break;
			case ENM024EFF_ANM_ID_ATTACK1_E1:
				_effect_kill_fall = false;
				break;
			case ENM024EFF_ANM_ID_ATTACK1_E3:
				_effect_kill_target = false;
				break;
			}
		}

		/// <summary>
		/// A fiber that draws one effect sprite from the enemy's mEffect slot, following the enemy
		/// until its clip ends or a kill condition holds.
		/// </summary>
		private class Effect : Fiber
		{
			/// <summary>
			/// Rows are indexed by mVersion and columns by effect id. Each cell is the ordinal from
			/// that version's prefab enum.
			/// </summary>
			int [,] Eff_anmTbl = new int [,] {
				{ (int)ENM024_prefab.ENM024_10eff_0,
					(int)ENM024_prefab.ENM024_11eff_0, (int)ENM024_prefab.ENM024_11eff_1,
					(int)ENM024_prefab.ENM024_11eff_2, (int)ENM024_prefab.ENM024_11eff_3 },
				{ (int)ENM024a_prefab.ENM024a_10eff_0,
					(int)ENM024a_prefab.ENM024a_11eff_0, (int)ENM024a_prefab.ENM024a_11eff_1,
					(int)ENM024a_prefab.ENM024a_11eff_2, (int)ENM024a_prefab.ENM024a_11eff_3 },
				{ (int)ENM024b_prefab.ENM024b_10eff_0,
					(int)ENM024b_prefab.ENM024b_11eff_0, (int)ENM024b_prefab.ENM024b_11eff_1,
					(int)ENM024b_prefab.ENM024b_11eff_2, (int)ENM024b_prefab.ENM024b_11eff_3 },
				};

			private ENM024 mEnemy;
			private Int32 mIndex;

			private Vector3 _pos;
			private int _anmId;
			private Boolean _flgEarth;

			/// <summary>
			/// Registers with the fiber manager, sets up the sprite, then starts its own main and
			/// draw pipelines.
			/// </summary>
			public Effect(ENM024 monster, int id)
			{
				MonsterManager.Instance.FiberManager.Attach(this);
				mEnemy = monster;
				mIndex = id;
				effect_init(id);
				Next(PIPELINE_MAIN, effect_main);
				Next(PIPELINE_DRAW, effect_draw);
			}

			protected override void settle()
			{
				effect_term();
			}

			private void BtlAnm_SetAnm(Int32 id, Int32 eoa)
			{
				// eoa is not used. The version row and effect column choose the ordinal passed to
				// the enemy's three-argument overload.
				mEnemy.BtlAnm_SetAnm(mEnemy.mEffect[mIndex], Eff_anmTbl[mEnemy.mVersion, id], true);
			}

			private void effect_init(Int32 id)
			{
				_pos = mEnemy._obj;
				_anmId = id;
				mEnemy.BtlAnm_Active(mEnemy.mEffect[mIndex], true);

				// E0, E2 and E3 are pinned to the ground through _flgEarth. The sprite's flip
				// follows the enemy's facing at spawn only.
				switch( _anmId ) {
					case ENM024EFF_ANM_ID_ATTACK0_E:
						this.BtlAnm_SetAnm(_anmId, 0);
						break;
					case ENM024EFF_ANM_ID_ATTACK1_E1:
						this.BtlAnm_SetAnm(_anmId, 0);
						break;
					case ENM024EFF_ANM_ID_ATTACK1_E2:
						_flgEarth = true;
						this.BtlAnm_SetAnm(_anmId, 1);
						break;
					case ENM024EFF_ANM_ID_ATTACK1_E3:
						_flgEarth = true;
						this.BtlAnm_SetAnm(_anmId, 0);
						break;
					case ENM024EFF_ANM_ID_ATTACK1_E0:
						_flgEarth = true;
						this.BtlAnm_SetAnm(_anmId, 1);
						break;
				}
				mEnemy.BtlAnm_SetFlipH(mEnemy.mEffect[mIndex], mEnemy.Orient == Rigidbody.ORIENT.R);
			}

			private void effect_main()
			{
				// Dies at once when the enemy reports effects off or a pending request.
				if( mEnemy.BtlEnm_IsEffOff()
				||  mEnemy.BtlEnm_GetFlagReq() ) {
					Kill();
					return;
				}

				// Follows the enemy each step one unit above it, or at z 0 when pinned to the
				// ground.
				_pos = mEnemy._obj;
				_pos.z++;

				if ( _flgEarth ) {
					// z = 0にする
					_pos.z = 0;
				}

				// Dies when its clip ends, on _effect_leave, or when the kill flag for its own id
				// is set.
				if ( mEnemy.BtlAnm_IsEnd(mEnemy.mEffect[mIndex])
				|| mEnemy._effect_leave
				|| ( _anmId == ENM024EFF_ANM_ID_ATTACK0_E && mEnemy._effect_kill_kick )
				|| ( _anmId == ENM024EFF_ANM_ID_ATTACK1_E1 && mEnemy._effect_kill_fall )
				|| ( _anmId == ENM024EFF_ANM_ID_ATTACK1_E3 && mEnemy._effect_kill_target )
				) {
					Kill();
					return;
				}
				mEnemy.BtlAnm_Main(mEnemy.mEffect[mIndex]);
			}

			private void effect_draw()
			{
				// Only the apex target marker is placed with the extra 52 argument.
				if ( _anmId == ENM024EFF_ANM_ID_ATTACK1_E3 ) { 
					mEnemy.BtlAnm_SetPos(mEnemy.mEffect[mIndex], _pos, 52f);
				}
				else {
					mEnemy.BtlAnm_SetPos(mEnemy.mEffect[mIndex], _pos);
				}
				mEnemy.BtlAnm_Draw(mEnemy.mEffect[mIndex]);
			}

			private void effect_term()
			{
				mEnemy.BtlAnm_Active(mEnemy.mEffect[mIndex], false);
			}
		}
		// </Function>
	}

}
