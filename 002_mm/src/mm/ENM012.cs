/*
 * Runs one enemy of a frame-stepped battle through three routines: a main routine on pipeline slot
 * 0, a proc routine on slot 1 and a draw routine on slot 2. The main routine turns pending state
 * requests into procs, ticks timers, applies a recoil push and keeps HP for measuring damage. Each
 * proc is a phase machine driven by _phase and _cnt, and each one returns to S_ProcIdleNormal when
 * it finishes. The two boss versions pair up through _Cmb and follow a six-step cycle kept in
 * ENM012_Global, which advances by time or by damage and runs three paired attack patterns in
 * turn. Boss damage also fills a faint meter that stalls the boss for a while, and far attacks
 * spawn two Fiber helpers that drive the smoke and travelling-wave sprites.
 */
using System;
using System.Collections.Generic;

namespace mm {
    public class ENM012 : Monster {
        /// <summary>
        /// Holds one object caught by the tornado in S_ProcAttackTornado_obs. angle and radius
        /// place the object on an ellipse around the anchor _b, radius eases toward maxRadius, and
        /// adAngle is added to angle each frame. isActive marks a slot whose object is currently
        /// orbiting.
        /// </summary>
        private struct CIRCLE {
            public BattleObs Obs;

            public bool isActive;

            public float radius;

            public float maxRadius;

            public float angle;

            public float adAngle;

            public bool flag_catch;
        }

        private enum ENM012_prefab {
            ENM012_00_0 = 0,
            ENM012_00_1 = 1,
            ENM012_00_2 = 2,
            ENM012_00_3 = 3,
            ENM012_00_4 = 4,
            ENM012_00_5 = 5,
            ENM012_00_6 = 6,
            ENM012_00_7 = 7,
            ENM012_00_8 = 8,
            ENM012_00_9 = 9,
            ENM012_01_0 = 10,
            ENM012_01_1 = 11,
            ENM012_01_2 = 12,
            ENM012_02_0 = 13,
            ENM012_02_1 = 14,
            ENM012_02_2 = 15,
            ENM012_02_3 = 16,
            ENM012_02_4 = 17,
            ENM012_10_0 = 18,
            ENM012_10eff_0 = 19,
            ENM012_10eff_1 = 20,
            ENM012_10eff_2 = 21,
            ENM012_11_0 = 22,
            ENM012_11_1 = 23,
        }

        private enum ENM012a_prefab {
            ENM012a_00_0 = 0,
            ENM012a_00_1 = 1,
            ENM012a_00_2 = 2,
            ENM012a_00_3 = 3,
            ENM012a_00_4 = 4,
            ENM012a_00_5 = 5,
            ENM012a_00_6 = 6,
            ENM012a_00_7 = 7,
            ENM012a_00_8 = 8,
            ENM012a_00_9 = 9,
            ENM012a_01_0 = 10,
            ENM012a_01_1 = 11,
            ENM012a_01_2 = 12,
            ENM012a_02_0 = 13,
            ENM012a_02_1 = 14,
            ENM012a_02_2 = 15,
            ENM012a_02_3 = 16,
            ENM012a_02_4 = 17,
            ENM012a_10_0 = 18,
            ENM012a_10eff_0 = 19,
            ENM012a_10eff_1 = 20,
            ENM012a_10eff_2 = 21,
            ENM012a_11_0 = 22,
            ENM012a_11_1 = 23,
        }

        /// <summary>
        /// The b variant's list has extra _02_5 and _13_x entries, so its later values, including
        /// the _10eff entries, sit one higher than in the other lists.
        /// </summary>
        private enum ENM012b_prefab {
            ENM012b_00_0 = 0,
            ENM012b_00_1 = 1,
            ENM012b_00_2 = 2,
            ENM012b_00_3 = 3,
            ENM012b_00_4 = 4,
            ENM012b_00_5 = 5,
            ENM012b_00_6 = 6,
            ENM012b_00_7 = 7,
            ENM012b_00_8 = 8,
            ENM012b_00_9 = 9,
            ENM012b_01_0 = 10,
            ENM012b_01_1 = 11,
            ENM012b_01_2 = 12,
            ENM012b_02_0 = 13,
            ENM012b_02_1 = 14,
            ENM012b_02_2 = 15,
            ENM012b_02_3 = 16,
            ENM012b_02_4 = 17,
            ENM012b_02_5 = 18,
            ENM012b_10_0 = 19,
            ENM012b_10eff_0 = 20,
            ENM012b_10eff_1 = 21,
            ENM012b_10eff_2 = 22,
            ENM012b_11_0 = 23,
            ENM012b_11_1 = 24,
            ENM012b_13_0 = 25,
            ENM012b_13_1 = 26,
            ENM012b_13_2 = 27,
        }

        private enum ENM012c_prefab {
            ENM012c_00_0 = 0,
            ENM012c_00_1 = 1,
            ENM012c_00_2 = 2,
            ENM012c_00_3 = 3,
            ENM012c_00_4 = 4,
            ENM012c_00_5 = 5,
            ENM012c_00_6 = 6,
            ENM012c_00_7 = 7,
            ENM012c_00_8 = 8,
            ENM012c_00_9 = 9,
            ENM012c_01_0 = 10,
            ENM012c_01_1 = 11,
            ENM012c_01_2 = 12,
            ENM012c_02_0 = 13,
            ENM012c_02_1 = 14,
            ENM012c_02_2 = 15,
            ENM012c_02_3 = 16,
            ENM012c_02_4 = 17,
            ENM012c_10_0 = 18,
            ENM012c_10eff_0 = 19,
            ENM012c_10eff_1 = 20,
            ENM012c_10eff_2 = 21,
            ENM012c_11_0 = 22,
            ENM012c_11_1 = 23,
            ENM012c_13_0 = 24,
            ENM012c_13_1 = 25,
            ENM012c_13_2 = 26,
        }

        private enum ENM012d_prefab {
            ENM012d_00_0 = 0,
            ENM012d_00_1 = 1,
            ENM012d_00_2 = 2,
            ENM012d_00_3 = 3,
            ENM012d_00_4 = 4,
            ENM012d_00_5 = 5,
            ENM012d_00_6 = 6,
            ENM012d_00_7 = 7,
            ENM012d_00_8 = 8,
            ENM012d_00_9 = 9,
            ENM012d_01_0 = 10,
            ENM012d_01_1 = 11,
            ENM012d_01_2 = 12,
            ENM012d_02_0 = 13,
            ENM012d_02_1 = 14,
            ENM012d_02_2 = 15,
            ENM012d_02_3 = 16,
            ENM012d_02_4 = 17,
            ENM012d_10_0 = 18,
            ENM012d_10eff_0 = 19,
            ENM012d_10eff_1 = 20,
            ENM012d_10eff_2 = 21,
            ENM012d_11_0 = 22,
            ENM012d_11_1 = 23,
        }

        /// <summary>
        /// Indexed by mVersion 0 to 4 in GetPrefabName; the same path is also given to BtlAnm_Entry
        /// when the smoke and wave sprites are created.
        /// </summary>
        private string[] ENM012_PrefabName = new string[] {
            "Prefabs/Enemy/ENM012",
            "Prefabs/Enemy/ENM012a",
            "Prefabs/Enemy/ENM012b",
            "Prefabs/Enemy/ENM012c",
            "Prefabs/Enemy/ENM012d"
        };

        /// <summary>
        /// Clip names indexed by ENM012_ANM_ID_*, 20 entries to match the count passed to
        /// BtlAnm_SetTable. DAMAGE0 maps to _02_1 and DAMAGE1 to _02_0. Slots 12 and 16 to 19 fall
        /// back to the idle clip _00_0 here; only the b table has its own clip in slot 12, and only
        /// the b and c tables have their own clips in slots 17 to 19.
        /// </summary>
        private string[] ENM012_PrefabAnim = new string[] {
            "ENM012_00_0",
            "ENM012_00_1",
            "ENM012_00_2",
            "ENM012_00_3",
            "ENM012_01_0",
            "ENM012_01_1",
            "ENM012_01_2",
            "ENM012_02_1",
            "ENM012_02_0",
            "ENM012_02_2",
            "ENM012_02_3",
            "ENM012_02_4",
            "ENM012_00_0",
            "ENM012_10_0",
            "ENM012_11_0",
            "ENM012_11_1",
            "ENM012_00_0",
            "ENM012_00_0",
            "ENM012_00_0",
            "ENM012_00_0"
        };

        private string[] ENM012a_PrefabAnim = new string[] {
            "ENM012a_00_0",
            "ENM012a_00_1",
            "ENM012a_00_2",
            "ENM012a_00_3",
            "ENM012a_01_0",
            "ENM012a_01_1",
            "ENM012a_01_2",
            "ENM012a_02_1",
            "ENM012a_02_0",
            "ENM012a_02_2",
            "ENM012a_02_3",
            "ENM012a_02_4",
            "ENM012a_00_0",
            "ENM012a_10_0",
            "ENM012a_11_0",
            "ENM012a_11_1",
            "ENM012a_00_0",
            "ENM012a_00_0",
            "ENM012a_00_0",
            "ENM012a_00_0"
        };

        /// <summary>
        /// Slot 12 holds _02_5 and slots 17 to 19 hold the _13_x clips that phase 5 and the
        /// wind-down of S_ProcAttackBossSeq34 play.
        /// </summary>
        private string[] ENM012b_PrefabAnim = new string[] {
            "ENM012b_00_0",
            "ENM012b_00_1",
            "ENM012b_00_2",
            "ENM012b_00_3",
            "ENM012b_01_0",
            "ENM012b_01_1",
            "ENM012b_01_2",
            "ENM012b_02_1",
            "ENM012b_02_0",
            "ENM012b_02_2",
            "ENM012b_02_3",
            "ENM012b_02_4",
            "ENM012b_02_5",
            "ENM012b_10_0",
            "ENM012b_11_0",
            "ENM012b_11_1",
            "ENM012b_00_0",
            "ENM012b_13_0",
            "ENM012b_13_1",
            "ENM012b_13_2"
        };

        private string[] ENM012c_PrefabAnim = new string[] {
            "ENM012c_00_0",
            "ENM012c_00_1",
            "ENM012c_00_2",
            "ENM012c_00_3",
            "ENM012c_01_0",
            "ENM012c_01_1",
            "ENM012c_01_2",
            "ENM012c_02_1",
            "ENM012c_02_0",
            "ENM012c_02_2",
            "ENM012c_02_3",
            "ENM012c_02_4",
            "ENM012c_00_0",
            "ENM012c_10_0",
            "ENM012c_11_0",
            "ENM012c_11_1",
            "ENM012c_00_0",
            "ENM012c_13_0",
            "ENM012c_13_1",
            "ENM012c_13_2"
        };

        private string[] ENM012d_PrefabAnim = new string[] {
            "ENM012d_00_0",
            "ENM012d_00_1",
            "ENM012d_00_2",
            "ENM012d_00_3",
            "ENM012d_01_0",
            "ENM012d_01_1",
            "ENM012d_01_2",
            "ENM012d_02_1",
            "ENM012d_02_0",
            "ENM012d_02_2",
            "ENM012d_02_3",
            "ENM012d_02_4",
            "ENM012d_00_0",
            "ENM012d_10_0",
            "ENM012d_11_0",
            "ENM012d_11_1",
            "ENM012d_00_0",
            "ENM012d_00_0",
            "ENM012d_00_0",
            "ENM012d_00_0"
        };

        /// <summary>
        /// Slot numbers passed to Next: boot puts S_FuncMain on 0 and S_FuncDraw on 2, and
        /// S_SetProc replaces whatever runs on 1.
        /// </summary>
        private const int PIPELINE_MAIN = 0;

        private const int PIPELINE_PROC = 1;

        private const int PIPELINE_DRAW = 2;

        /// <summary>
        /// Values of mVersion and _ver. OnStart maps the Version parameter onto 0 to 4, and the
        /// prefab, animation and effect tables are indexed by mVersion.
        /// </summary>
        private const int ENM012_VER_ID_STD = 0;

        private const int ENM012_VER_ID_VER2 = 1;

        private const int ENM012_VER_ID_BOSS_A = 2;

        private const int ENM012_VER_ID_BOSS_B = 3;

        private const int ENM012_VER_ID_KINDAN = 4;

        private const int ENM012_VER_ID_MAX = 5;

        private const int ENM012_ANM_ID_IDLE = 0;

        private const int ENM012_ANM_ID_IDLE1 = 1;

        private const int ENM012_ANM_ID_IDLE2 = 2;

        private const int ENM012_ANM_ID_IDLE3 = 3;

        private const int ENM012_ANM_ID_MOVE0 = 4;

        private const int ENM012_ANM_ID_MOVE1 = 5;

        private const int ENM012_ANM_ID_MOVE2 = 6;

        private const int ENM012_ANM_ID_DAMAGE0 = 7;

        private const int ENM012_ANM_ID_DAMAGE1 = 8;

        private const int ENM012_ANM_ID_DAMAGE2 = 9;

        private const int ENM012_ANM_ID_CATCH0 = 10;

        private const int ENM012_ANM_ID_CATCH1 = 11;

        private const int ENM012_ANM_ID_BOSS_DEAD = 12;

        private const int ENM012_ANM_ID_ATTACK0 = 13;

        private const int ENM012_ANM_ID_ATTACK1 = 14;

        private const int ENM012_ANM_ID_ATTKNEAR2 = 15;

        private const int ENM012_ANM_ID_ATTACK2 = 16;

        private const int ENM012_ANM_ID_ATTACK3_1 = 17;

        private const int ENM012_ANM_ID_ATTACK3_2 = 18;

        private const int ENM012_ANM_ID_ATTACK3_3 = 19;

        private const int ENM012_ANM_ID_MAX = 20;

        /// <summary>
        /// Steps of the shared boss cycle kept in ENM012_Global._Enm012_BossSeqID.
        /// Enm012_TickBossSeqChgTimer advances it modulo 6, so the order runs wait, step 1, wait,
        /// step 2, wait, step 3/4, then back to the first wait. S_CombiSeq starts an attack proc
        /// only on the odd IDs 1, 3 and 5.
        /// </summary>
        private const int BOSS_SEQ_ID_WAIT_1 = 0;

        private const int BOSS_SEQ_ID_1 = 1;

        private const int BOSS_SEQ_ID_WAIT_2 = 2;

        private const int BOSS_SEQ_ID_2 = 3;

        private const int BOSS_SEQ_ID_WAIT_3 = 4;

        private const int BOSS_SEQ_ID_34 = 5;

        private const int BOSS_SEQ_ID_MAX = 6;

        private const int BOSS_REQ_ID_NON = 0;

        private const int BOSS_REQ_ID_WAIT1 = 1;

        private const int BOSS_REQ_ID_SEQ1 = 2;

        private const int BOSS_REQ_ID_WAIT2 = 3;

        private const int BOSS_REQ_ID_SEQ2 = 4;

        private const int BOSS_REQ_ID_WAIT3 = 5;

        private const int BOSS_REQ_ID_SEQ34 = 6;

        private const int BOSS_REQ_ID_MAX = 7;

        private const int ENM012_RUNAWAY_REST_HP_PER = 33;

        private const float ENM012_RUNAWAY_PLY_DISTANCE = 192f;

        private const float ENM012_RUNAWAY_DISTANCE_MIN = 384f;

        private const float ENM012_RUNAWAY_DISTANCE_MAX = 768f;

        private const int ENM012_MOVE_HI_RATIO = 40;

        private const int ENM012_IDLE_TYPHOON_LIMIT_MIN = 60;

        private const int ENM012_IDLE_TYPHOON_LIMIT_MAX = 300;

        private const int ENM012_IDLE_TYPHOON_BLOW_LIMIT_MIN = 60;

        private const int ENM012_IDLE_TYPHOON_BLOW_LIMIT_MAX = 180;

        private const int ENM012_IDLE_TYPHOON_BLOW_RATIO = 30;

        private const float ENM012_IDLE_TYPHOON_HITBACK_SPEED = 9f;

        private const float ENM012_IDLE_TYPHOON_HITBACK_ADD_SPEED = 0.45000002f;

        private const float ENM012_ATTACK_NEAR_RUNAWAY_SPEED_UG = 6f;

        private const int ENM012_FAINT_DMG = 500;

        private const int ENM012_FAINT_TIMER = 600;

        private const int ENM012_START_BOSS_SEQ_ID = 0;

        private const int ENM012_SEQ_DELAY_TIMER = 300;

        private const int ENM012_SEQ1_TIMER = 1800;

        private const int ENM012_SEQ1_SEQ_CHG_DMG = 500;

        private const int ENM012_SEQ2_TIMER = 1800;

        private const int ENM012_SEQ2_SEQ_CHG_DMG = 500;

        private const int ENM012_SEQ2_FORM_CHG_TRIG_TIMER_UG = 600;

        private const int ENM012_SEQ2_FORM_CHG_TRIG_DMG_UG = 200;

        private const int ENM012_SEQ34_TIMER = 1800;

        private const int ENM012_SEQ34_SEQ_CHG_DMG = 500;

        private const float SEQ1_PLY_FLD_SIDE_AREA = 192f;

        private const int SEQ1_ATTK_FAR_DELAY = 180;

        private const float SEQ1_ATTK_NEAR_DIS = 192f;

        private const float SEQ1_AWAY_DIS_MIN = 384f;

        private const float SEQ1_AWAY_DIS_MAX = 576f;

        private const float SEQ1_PLY_CENT_AWAY_DIS_MIN = 240f;

        private const float SEQ1_PLY_CENT_AWAY_DIS_MAX = 384f;

        private const int SEQ2_TYPN_RUSH_TIMER = 300;

        private const float SEQ34_ROT_TYPHOON_SPEED = 1.40625f;

        private const float SEQ34_ROT_TORNADO_SPEED = 2.8125f;

        private const float SEQ34_ROT_RADIUS = 216f;

        private const float SEQ34_ROT_FLAT = 0.5f;

        private const float SEQ34_ROT_MOVE_SPEED = 1.5f;

        private const float SEQ34_CENTER_MIN_DIS_FROM_SIDE = 288f;

        private const int SEQ34_TYPHOON_TIMER = 300;

        private const float SEQ34_ROT_OBS_MIN_RADIUS = 288f;

        private const float SEQ34_ROT_OBS_MAX_RADIUS = 480f;

        /// <summary>
        /// Index order of the _S_AttackTbl_* weight tables. S_SetProcAttack maps 0 to the idle
        /// typhoon, 1 to the far wave, 2 to the near strike and 3 to the typhoon tackle.
        /// </summary>
        private const int ATTACK_ID_IDLE_TYPHOON = 0;

        private const int ATTACK_ID_FAR = 1;

        private const int ATTACK_ID_NEAR = 2;

        private const int ATTACK_ID_TACKLE = 3;

        private const int ATTACK_ID_MAX = 4;

        private const int OBS_MAX = 16;

        private const float SPEED_X = 9.6f;

        private const float SPEED_Y = 2.4f;

        /// <summary>
        /// Values of _phase in S_ProcIdleNormal. Only a boss whose partner is not fainted enters
        /// phase 2, and that phase hands control to S_CombiSeq.
        /// </summary>
        private const int IDLENORM_PHASE_START = 0;

        private const int IDLENORM_PHASE_WAIT = 1;

        private const int IDLENORM_PHASE_REQ_WAIT = 2;

        private const int IDLENORM_PHASE_END = 3;

        private const int SEQ1_PHASE_START = 0;

        private const int SEQ1_PHASE_WAIT = 1;

        private const int SEQ1_PHASE_MOVE = 2;

        private const int SEQ1_PHASE_ATTK_FAR = 3;

        private const int SEQ1_PHASE_ATTK_NEAR = 4;

        private const int SEQ1_PHASE_ESC = 5;

        private const int SEQ1_PHASE_END = 6;

        private const int SEQ2_PHASE_START = 0;

        private const int SEQ2_PHASE_ATTK_WAIT = 1;

        private const int SEQ2_PHASE_ATTK_FAR = 2;

        private const int SEQ2_PHASE_ATTK_TYPN_ROT = 3;

        private const int SEQ2_PHASE_ATTK_TYPN_RUSH1 = 4;

        private const int SEQ2_PHASE_ATTK_TYPN_RUSH2 = 5;

        private const int SEQ2_PHASE_ESC = 6;

        private const int SEQ2_PHASE_END = 7;

        private const int SEQ34_PHASE_START = 0;

        private const int SEQ34_PHASE_MOVE1 = 1;

        private const int SEQ34_PHASE_MOVE2 = 2;

        private const int SEQ34_PHASE_WAIT = 3;

        private const int SEQ34_PHASE_ROT1 = 4;

        private const int SEQ34_PHASE_ROT2 = 5;

        private const int SEQ34_PHASE_STOP = 6;

        private const int SEQ34_PHASE_ESC = 7;

        private const int SEQ34_PHASE_END = 8;

        private const int FAINT_PHASE_LOOP = 0;

        private const int FAINT_PHASE_RETURN = 1;

        /// <summary>
        /// Picks the prefab, animation and effect tables. Behaviour is driven by _ver instead,
        /// which S_FuncInit sets back to 1 when a boss pair cannot be formed.
        /// </summary>
        private int mVersion;

        /// <summary>
        /// Per-step damage budget indexed by boss step ID. The -1 on wait steps makes
        /// Enm012_AddBossSeqChgDmg ignore damage there, and 500 on the attack steps lets 500 points
        /// of damage end a step early.
        /// </summary>
        private int[] _Enm012_BossSeqChgDmgTbl = new int[] {
            -1,
            500,
            -1,
            500,
            -1,
            500
        };

        /// <summary>
        /// Per-step duration in frames indexed by boss step ID: 300 for each wait and 1800 for each
        /// attack step.
        /// </summary>
        private int[] _Enm012_BossSeqChgTimerTbl = new int[] {
            300,
            1800,
            300,
            1800,
            300,
            1800
        };

        /// <summary>
        /// mSmoke and mWave are created lazily by S_IsAttackFarSprite, shown and hidden by the
        /// Attack0_* fibers, and released in OnRelease.
        /// </summary>
        private AnimSprite mSmoke;

        /// <summary>
        /// The last ENM012_ANM_ID_* requested through BtlAnm_SetAnm(int,int). The phase machines
        /// read it to tell which stage of a clip chain they are in.
        /// </summary>
        private int _anmId;

        /// <summary>
        /// Frame counter of the current proc, reset to 0 by S_SetProc. Some procs add GetDeltaTime
        /// and others add 1, so `_cnt == 0f` serves as the first-frame test. Several phases set it
        /// to 1 or -1 only to stop that test firing again.
        /// </summary>
        private float _cnt;

        private int _limit;

        private int _phase;

        /// <summary>
        /// The delegate last given to S_SetProc. Code compares it with freshly built delegates,
        /// which are equal when target and method match, to learn which proc this monster or its
        /// partner is running.
        /// </summary>
        private System.Action _pvProc;

        /// <summary>
        /// Sixteen slots, matching OBS_MAX and the loop bounds in the tornado methods.
        /// </summary>
        private ENM012.CIRCLE[] _cirObs = new ENM012.CIRCLE[16];

        /// <summary>
        /// Equals mVersion unless S_FuncInit falls back to 1, so a boss that has no partner keeps
        /// its boss prefab but behaves as version 1.
        /// </summary>
        private int _ver;

        /// <summary>
        /// Angle in degrees. S_FuncMain adds _adAngle to it every frame whatever proc runs, and the
        /// orbit phases of boss steps 2 and 3/4 place the body on an ellipse at this angle.
        /// </summary>
        private float _angle;

        private float _adAngle;

        private UnityEngine.Vector3 _b = default(UnityEngine.Vector3);

        private UnityEngine.Vector3 _m = default(UnityEngine.Vector3);

        private UnityEngine.Vector3 _n = default(UnityEngine.Vector3);

        /// <summary>
        /// Sideways push that S_FuncMain adds to _obj_x each frame. _HitbackAddX brings it toward
        /// 0, and both are cleared once it would change sign.
        /// </summary>
        private float _HitbackX;

        private float _HitbackAddX;

        /// <summary>
        /// Weights out of 100 for ATTACK_ID 0 to 3; the standard table gives the tackle weight 0. A
        /// _ver 2 or 3 boss whose partner is fainted also draws from this table, through the
        /// default case of S_SetProcAttack.
        /// </summary>
        private int[] _S_AttackTbl_Std = new int[] {
            30,
            40,
            30,
            0
        };

        private int[] _S_AttackTbl_Ver2 = new int[] {
            30,
            30,
            20,
            20
        };

        private int[] _S_AttackTbl_Kindan = new int[] {
            20,
            30,
            20,
            30
        };

        /// <summary>
        /// Faint timer in frames. S_ResTimer sets it to 600 when a boss's _faintHP first reaches
        /// 500, S_TickTimer counts it down to 0, and S_ChkTimer is true only at 0, so a nonzero
        /// value means a faint is in progress.
        /// </summary>
        private float _timerTbl;

        /// <summary>
        /// 0 until the S_CombiSeq* entry of the current boss step has run once. The boss attack
        /// procs set it back to 0 as soon as the shared step ID no longer matches them.
        /// </summary>
        private int _seqCnt;

        /// <summary>
        /// HP at the end of the previous S_FuncMain; the difference from the current HP is the
        /// damage taken since then.
        /// </summary>
        private int _keepHP;

        /// <summary>
        /// Damage a boss has collected toward fainting. IS_FAINT treats 500 or more as fainted, and
        /// the value is cleared when the faint ends.
        /// </summary>
        private int _faintHP;

        /// <summary>
        /// Set by a boss attack proc when the shared step has moved past it. It sends that proc
        /// into its wind-down phase once the current clip allows.
        /// </summary>
        private bool _flag_isSeqChg;

        /// <summary>
        /// Set on both bosses when the step 2 roles swap, so each one winds down and restarts
        /// S_ProcAttackBossSeq2 from phase 0.
        /// </summary>
        private bool _flag_isFormChg;

        /// <summary>
        /// Set on entering S_ProcBlow. The next idle may answer it with a typhoon, and that typhoon
        /// then uses the shorter 60 to 180 limit.
        /// </summary>
        private bool _flag_isBlow;

        /// <summary>
        /// True once S_ProcAttackTornado_obs has filled _cirObs. It keeps that method running every
        /// frame of S_ProcAttackBossSeq34 until S_ProcAttackTornado_obsRelease clears it.
        /// </summary>
        private bool _flag_isObs;

        /// <summary>
        /// Handles of looping sounds. A non-null value means this code started the sound and has
        /// not stopped it yet, and every stop path nulls the field.
        /// </summary>
        private SoundObject _SE_012_idlestart;

        private SoundObject _SE_012_movestart;

        private SoundObject _SE_012_tornade_start;

        /// <summary>
        /// Partner boss found by S_GetCombiWork; null for non-boss behaviour. The two bosses read
        /// and write each other's positions, phases, Reg flags and _b through this field.
        /// </summary>
        private ENM012 _Cmb;

        /// <summary>
        /// Countdown of 600 frames and damage budget of 200 for swapping roles in boss step 2.
        /// Either one reaching 0 triggers the swap in S_ProcAttackBossSeq2.
        /// </summary>
        private float _S_BossFormChgTimer;

        private int _S_BossFormChgDmg;

        /// <summary>
        /// Lets S_SimpleAttackFar launch only one wave per far attack.
        /// </summary>
        private bool _is_attackfar_wave;

        private AnimSprite mWave;

        /// <summary>
        /// One row per mVersion and one column each for ANM_ID_SMOKE, ANM_ID_WAVE_MAG and
        /// ANM_ID_WAVE. The values equal the _10eff_0 to _10eff_2 entries of that version's prefab
        /// enum, which is why the b row is one higher.
        /// </summary>
        private int[,] S_anmTbl0 = new int[,] {
            {
                19,
                20,
                21
            },
            {
                19,
                20,
                21
            },
            {
                20,
                21,
                22
            },
            {
                19,
                20,
                21
            },
            {
                19,
                20,
                21
            }
        };

        private const int ENM012_ANM_ID_ATTACK3_OFFSET_Z = 254;

        private const float WAVE_SPEED = 13.5f;

        private const float WAVE_SHOT_DIS = 96f;

        private const int ANM_ID_SMOKE = 0;

        private const int ANM_ID_WAVE_MAG = 1;

        private const int ANM_ID_WAVE = 2;

        private const int ANM_ID_MAX = 3;

        /// <summary>
        /// Output of S_CallBackGetCombiWork, read by S_GetCombiWork after the enumeration.
        /// </summary>
        private ENM012 ret_CombiWork;

        private static Dictionary<string, int> wn;

        private static Dictionary<string, int> wo;

        public ENM012(int paramId, float x, float y) : base(paramId, x, y) {
        }

        /// <summary>
        /// The monster starts with the IGNORE flag set; S_ProcAppear removes it once the appear
        /// routine finishes.
        /// </summary>
        public override void OnInitialize() {
            base.OnInitialize();
            this.BattleMonster.SetFlag(BattleObject.eFlag.IGNORE);
        }

        /// <summary>
        /// Leaves the lazily created effect sprites before the base release; BtlAnm_Leave takes
        /// them by ref.
        /// </summary>
        public override void OnRelease() {
            BtlAnm_Leave(ref this.mSmoke);
            BtlAnm_Leave(ref this.mWave);
            base.OnRelease();
        }

        /// <summary>
        /// Matching is case-insensitive through ToLower, so "BossA" gives 2. An unrecognised string
        /// leaves mVersion unchanged, which is 0 for a new instance. SetVersion runs before the
        /// base start receives the prefab path for that version.
        /// </summary>
        public override void OnStart() {
            string a = mParam[Params.Member.Version];
            switch (a.ToLower()) {
                case "std": {
                    this.mVersion = 0;
                    break;
                }
               case "ver2": {
                    this.mVersion = 1;
                    break;
                }
               case "bossa": {
                    this.mVersion = 2;
                    break;
                }
               case "bossb": {
                    this.mVersion = 3;
                    break;
                }
               case "k": {
                    this.mVersion = 4;
                    break;
                }
            }

            this.SetVersion(this.mVersion);
            base.OnStart(this.GetPrefabName());
        }

        /// <summary>
        /// Each of these callbacks only records the state name. S_FuncMain picks the name up on its
        /// next run, installs the matching proc and clears mNextState.
        /// </summary>
        public override void OnDamage() {
            this.mNextState = StateDamage;
            base.OnDamage();
        }

        public override void OnBlow() {
            this.mNextState = StateBlow;
            base.OnBlow();
        }

        public override void OnCatch() {
            this.mNextState = StateCatch;
            base.OnCatch();
        }

        public override void OnThrow() {
            this.mNextState = StateThrow;
            base.OnThrow();
        }

        public override void OnDead() {
            this.mNextState = StateDead;
            base.OnDead();
        }

        /// <summary>
        /// Clears any pending state and runs S_FuncInit, which installs S_ProcAppear on slot 1.
        /// Only then are the main and draw routines registered on slots 0 and 2.
        /// </summary>
        protected override void boot() {
            this.mNextState = string.Empty;
            this.S_FuncInit();
            this.Next(0, new System.Action(this.S_FuncMain));
            this.Next(2, new System.Action(this.S_FuncDraw));
        }

        /// <summary>
        /// Stops any looping sounds and removes the monster from the UG world list.
        /// </summary>
        protected override void settle() {
            this.S_FuncTerm();
            global::BattleMonster.RemoveMonster(global::BattleMonster.WORLD_ID.UG, this);
        }

        private string GetPrefabName() {
            return this.ENM012_PrefabName[this.mVersion];
        }

        /// <summary>
        /// mVersion 0 to 3 get their own tables; any other value, including 4, gets the d table.
        /// </summary>
        private string[] GetAnimTable() {
            if (this.mVersion == 0) {
                return this.ENM012_PrefabAnim;
            }

            if (this.mVersion == 1) {
                return this.ENM012a_PrefabAnim;
            }

            if (this.mVersion == 2) {
                return this.ENM012b_PrefabAnim;
            }

            if (this.mVersion == 3) {
                return this.ENM012c_PrefabAnim;
            }

            return this.ENM012d_PrefabAnim;
        }

        /// <summary>
        /// Records the ID in _anmId before playing the named clip from this version's table.
        /// </summary>
        private void BtlAnm_SetAnm(int id, int eoa) {
            this._anmId = id;
            this.BtlAnm_SetAnm(this.mSprite, this.GetAnimTable()[id]);
        }

        /// <summary>
        /// True for the clip IDs from which Enm012_AnmChgIdleNormal can wind back to idle: idle,
        /// typhoon start, loop and end, move start, loop and end, and IDs 16 and 18. Boss procs use
        /// it as a gate before jumping to their wind-down phase, so the wind-down does not start
        /// during clips such as the far or near attack.
        /// </summary>
        private bool Enm012_ChkAnmChgIdleNormal() {
            return this._anmId == 0 || this._anmId == 1 || this._anmId == 2 || this._anmId == 3 || this._anmId == 4 || this._anmId == 5 || this._anmId == 6 || this._anmId == 16 || this._anmId == ENM012_ANM_ID_ATTACK3_2;
        }

        /// <summary>
        /// Steps one clip toward idle on each call and returns true once idle is reached. A start
        /// or loop clip is switched to its end clip (1, 2 or 16 to 3, 18 to 19, 4 or 5 to 6), and
        /// an end clip (3, 6 or 19) switches to 0 when it finishes. Example: from loop clip 2 it
        /// sets 3 and returns false, then returns true on the frame clip 3 ends.
        /// </summary>
        private bool Enm012_AnmChgIdleNormal() {
            bool a = false;
            switch (this._anmId) {
                case 0: {
                    a = true;
                    break;
                }
               case 1:
               case 2:
               case 16: {
                    this.BtlAnm_SetAnm(3, 1);
                    break;
                }
               case 18: {
                    this.BtlAnm_SetAnm(ENM012_ANM_ID_ATTACK3_3, 1);
                    break;
                }
               case 4:
               case 5: {
                    this.BtlAnm_SetAnm(6, 1);
                    break;
                }
               case 3:
               case 6:
               case 19: {
                    if (this.BtlAnm_IsEnd()) {
                        this.BtlAnm_SetAnm(0, 0);
                        a = true;
                    }

                    break;
                }
            }

            return a;
        }

        /// <summary>
        /// Writes the step state into ENM012_Global, so both bosses see the same step, timer and
        /// budget, all taken from the tables by step ID.
        /// </summary>
        private void Enm012_InitBossSeqChgTimer(int seqID) {
            ENM012_Global._Enm012_BossSeqID = seqID;
            ENM012_Global._Enm012_BossSeqChgTimer = (float) this._Enm012_BossSeqChgTimerTbl[seqID];
            ENM012_Global._Enm012_BossSeqChgDmg = this._Enm012_BossSeqChgDmgTbl[seqID];
        }

        /// <summary>
        /// Called only by the _ver 2 boss. When the timer is already 0 the step advances modulo 6,
        /// so step 5 wraps to 0, and the new step's timer and budget are loaded. Otherwise the
        /// timer drops by GetDeltaTime and clamps at 0, so a finished step stays at 0 for one frame
        /// before its ID changes.
        /// </summary>
        private void Enm012_TickBossSeqChgTimer() {
            if (ENM012_Global._Enm012_BossSeqChgTimer == 0f) {
                this.Enm012_InitBossSeqChgTimer((ENM012_Global._Enm012_BossSeqID + 1) % 6);
            } else {
                ENM012_Global._Enm012_BossSeqChgTimer -= this.GetDeltaTime;
                if (ENM012_Global._Enm012_BossSeqChgTimer < 0f) {
                    ENM012_Global._Enm012_BossSeqChgTimer = 0f;
                }
            }
        }

        private bool Enm012_ChkBossSeqChgTimer() {
            return ENM012_Global._Enm012_BossSeqChgTimer == 0f;
        }

        private int Enm012_GetBossSeqID() {
            return ENM012_Global._Enm012_BossSeqID;
        }

        /// <summary>
        /// Spends damage from the shared budget of the current step. Wait steps hold -1 and ignore
        /// damage. When the budget hits 0 the timer is forced to 1, so the ticking boss ends the
        /// step within the next few ticks. Example: a budget of 500 hit by 200 and then 350 drops
        /// to 300, then to -50, which clamps to 0 and sets the timer to 1.
        /// </summary>
        private void Enm012_AddBossSeqChgDmg(int dmg) {
            if (ENM012_Global._Enm012_BossSeqChgDmg != -1) {
                ENM012_Global._Enm012_BossSeqChgDmg -= dmg;
                if (ENM012_Global._Enm012_BossSeqChgDmg < 0) {
                    ENM012_Global._Enm012_BossSeqChgDmg = 0;
                }

                if (ENM012_Global._Enm012_BossSeqChgDmg == 0) {
                    ENM012_Global._Enm012_BossSeqChgTimer = 1f;
                }
            }
        }

        private bool VER_IS_BOSS(int ver) {
            return ver == 2 || ver == 3;
        }

        /// <summary>
        /// Takes an instance so a boss can test its partner as well as itself; the threshold of 500
        /// is the same value as ENM012_FAINT_DMG.
        /// </summary>
        private bool IS_FAINT(ENM012 enemy) {
            return enemy._faintHP >= 500;
        }

        /// <summary>
        /// Installs the proc on slot 1 and resets _phase and _cnt, so every proc starts at phase 0
        /// with _cnt 0; the first-frame checks in the procs rely on this reset.
        /// </summary>
        private void S_SetProc(System.Action pvProc) {
            this.Next(1, pvProc);
            this.BtlEnm_InitProc();
            this._pvProc = pvProc;
            this._phase = 0;
            this._cnt = 0f;
        }

        private void S_SetProcAction() {
            this.S_SetProc(new System.Action(this.S_ProcMoveNormal));
        }

        /// <summary>
        /// Draws a weighted attack for this _ver, and versions without their own table use the
        /// standard one. Example with the standard weights 30/40/30/0: the index comes out 0, 1 or
        /// 2, never 3, so the tackle is not chosen.
        /// </summary>
        private void S_SetProcAttack() {
            int a;
            switch (this._ver) {
                case 0:
                default: {
                    a = this.BtlMath_RatioIdx(this._S_AttackTbl_Std, 4, this.Randi(100));
                    break;
                }
               case 1: {
                    a = this.BtlMath_RatioIdx(this._S_AttackTbl_Ver2, 4, this.Randi(100));
                    break;
                }
               case 4: {
                    a = this.BtlMath_RatioIdx(this._S_AttackTbl_Kindan, 4, this.Randi(100));
                    break;
                }
            }

            switch (a) {
                case 0: {
                    this.S_SetProc(new System.Action(this.S_ProcIdleTyphoon));
                    break;
                }
               case 1: {
                    this.S_SetProc(new System.Action(this.S_ProcAttackFar));
                    break;
                }
               case 2: {
                    this.S_SetProc(new System.Action(this.S_ProcAttackNear));
                    break;
                }
               case 3: {
                    this.S_SetProc(new System.Action(this.S_ProcAttackTyphoonTackle));
                    break;
                }
            }
        }

        /// <summary>
        /// Runs the shared appear routine until it returns false, then lifts IGNORE and starts
        /// idling.
        /// </summary>
        private void S_ProcAppear() {
            if (!this.BtlEnm_ProcAppear()) {
                this.BattleMonster.DeleteFlag(BattleObject.eFlag.IGNORE);
                this.S_SetProc(new System.Action(this.S_ProcIdleNormal));
            }
        }

        /// <summary>
        /// Idle hub that every other proc returns to. A boss whose partner is not fainted is pushed
        /// into phase 2, where S_CombiSeq may install the proc for the current shared step. Other
        /// monsters wait BtlEnm_GetFrq frames in phase 1, then in phase 3 attack or move depending
        /// on BtlEnm_IsFrqAtk.
        /// </summary>
        private void S_ProcIdleNormal() {
            this.BtlEnm_Flip2Ply();
            if (this.S_IsBoss(this._ver) && !this.IS_FAINT(this._Cmb) && this._phase < 2) {
                this._phase = 2;
                this._cnt = 0f;
            }

            // A blow is answered only at the next idle. The flag is cleared first, so the 30
            // percent roll happens once per blow.
            if (this._flag_isBlow) {
                this._flag_isBlow = false;
                if (this.Randi(100) < 30) {
                    this.S_SetProc(new System.Action(this.S_ProcIdleTyphoon));
                    return;
                }
            }

            // A non-boss for which BtlEnm_IsRestHpPercent(33) holds, with the player closer than
            // 192, starts a move on every idle instead of waiting; that move takes the fleeing
            // branch of S_ProcMoveNormal.
            if (!this.S_IsBoss(this._ver) && this.BtlEnm_IsRestHpPercent(33)) {
                float a = this.BtlMath_LengthP2_2D((UnityEngine.Vector2) this._ply, (UnityEngine.Vector2) this._obj);
                if (a < 192f) {
                    this.S_SetProc(new System.Action(this.S_ProcMoveNormal));
                    return;
                }
            }

            switch (this._phase) {
                case 0: {
                    this._phase = 1;
                    this._cnt = 0f;
                    break;
                }
               case 1: {
                    // The first frame of the wait sets the idle clip, calls BtlCol_Sleep(false)
                    // and draws the wait length from BtlEnm_GetFrq.
                    if (this._cnt == 0f) {
                        this.BtlAnm_SetAnm(0, 0);
                        this.BtlCol_Sleep(false);
                        this._limit = this.BtlEnm_GetFrq();
                    }

                    if (this._cnt >= (float) this._limit) {
                        this._phase = 3;
                        this._cnt = 0f;
                    } else {
                        this._cnt += this.GetDeltaTime;
                    }

                    break;
                }
               case 2: {
                    // _cnt is set to 1 here only so the idle clip is not restarted. S_CombiSeq
                    // runs every frame and replaces this proc when a faint is running or when the
                    // shared step is 1, 3 or 5.
                    if (this._cnt == 0f) {
                        this._cnt += 1f;
                        this.BtlAnm_SetAnm(0, 0);
                    }

                    this.S_CombiSeq();
                    break;
                }
               case 3: {
                    if (this.BtlEnm_IsFrqAtk()) {
                        this.S_SetProcAttack();
                    } else {
                        this.S_SetProcAction();
                    }

                    break;
                }
            }
        }

        /// <summary>
        /// Spins in place for a random number of frames and then winds down. The proc waits without
        /// counting while BtlMgr_IsSpecial is true. A count of -1 passed to S_SimpleIdleTyphoon
        /// requests the wind-down, and the proc returns to idle when that method returns false.
        /// </summary>
        private void S_ProcIdleTyphoon() {
            if (BtlMgr_IsSpecial()) {
                return;
            }

            // The limit is 60 to 180 frames after a blow and 60 to 300 otherwise.
            if (this._cnt == 0f) {
                if (this._flag_isBlow) {
                    this._limit = this.Randi(60, 180);
                } else {
                    this._limit = this.Randi(60, 300);
                }

                this._flag_isBlow = false;
            }

            // After 60 frames, any HP lost since the previous frame (held in _keepHP) cuts the
            // spin short by jumping the counter to the limit.
            if (this._cnt > 60f && (float) this.BattleMonster.HP < (float) this._keepHP) {
                this._cnt = (float) this._limit;
            }

            int a;
            if (this._cnt >= (float) this._limit) {
                a = -1;
            } else {
                a = (int) this._cnt;
            }

            this._cnt += this.GetDeltaTime;
            if (!this.S_SimpleIdleTyphoon(a)) {
                this.S_SetProc(new System.Action(this.S_ProcIdleNormal));
            }
        }

        /// <summary>
        /// Typhoon clip chain 1 (start), 2 (loop), 3 (end), then 0. A caller not already in clips 1
        /// to 3 is treated as cnt 0 and restarts from clip 1, and cnt -1 requests the end clip.
        /// Flag 16 is set at the start and reset when idle is reached. The method returns false
        /// only on that last frame.
        /// </summary>
        private bool S_SimpleIdleTyphoon(int cnt) {
            bool a = this._anmId >= 1 && this._anmId <= 3;
            if (!a) {
                cnt = 0;
            }

            if (cnt == 0) {
                if (!a) {
                    this.BtlAnm_SetAnm(1, 1);
                }

                this.BtlObj_SetFlag(16u);
            } else if (this._anmId == 1 && this.BtlAnm_IsEnd()) {
                this.BtlAnm_SetAnm(2, 0);
            } else if (cnt == -1) {
                // The end sound plays only on the first -1 frame, because clip 3 is set on that
                // same frame.
                if (this._anmId != 3) {
                    if (this._SE_012_idlestart != null) {
                        this._SE_012_idlestart.Stop();
                        this._SE_012_idlestart = null;
                    }

                    this.BtlSnd_PlaySE_FixPan(SoundManager.eSELabel.SE_012_idleend);
                    this.BtlAnm_SetAnm(3, 1);
                } else if (this.BtlAnm_IsEnd()) {
                    this.BtlObj_ResFlag(16u);
                    this.BtlAnm_SetAnm(0, 0);
                    return false;
                }
            }

            // While the loop plays, a return of 1 from the damage placement pushes the monster
            // away from the player's side. The push starts at 9 per frame and shrinks by 0.45 each
            // frame, so S_FuncMain moves the monster about 85 units over about 20 frames.
            if (this._anmId == 2 && this.BtlDmgEnm_LocateID(DamageParam.eDamageID.ENM012_UG_TYPHOON, this._obj) == 1) {
                if (this._obj_x < this._ply_x) {
                    this._HitbackX = -9f;
                    this._HitbackAddX = 0.45000002f;
                } else {
                    this._HitbackX = 9f;
                    this._HitbackAddX = -0.45000002f;
                }
            }

            // The loop sound starts once per loop and is kept in _SE_012_idlestart so every
            // wind-down path can stop it.
            if (this._anmId == 2 && this._SE_012_idlestart == null) {
                this._SE_012_idlestart = this.BtlSnd_PlaySE_FixPan(SoundManager.eSELabel.SE_012_idlestart);
            }

            return true;
        }

        /// <summary>
        /// Chooses a target on the first frame, then walks there through S_SimpleMoveNormal.
        /// </summary>
        private void S_ProcMoveNormal() {
            if (this._cnt == 0f) {
                bool a = false;
                // Fleeing move: pick a distance of 384 to 768 and get a mask of directions from
                // BtlObj_SafeMoveAngle, then choose one set bit uniformly. The bit index times
                // 11.25 gives the angle in degrees, so 32 bits cover 360 degrees.
                if (!this.S_IsBoss(this._ver) && this.BtlEnm_IsRestHpPercent(33) && this.BtlMath_LengthP2_2D((UnityEngine.Vector2) this._ply, (UnityEngine.Vector2) this._obj) < 192f) {
                    float b = this.Randf(384f, 768f);
                    int c = this.BtlObj_SafeMoveAngle(this._obj, b, BTLENM_GVA);
                    // d is the rank of the set bit to take, and the loop counts set bits down to
                    // it. Example: mask 0b1010 with d = 1 skips bit 1 and stops at bit 3, giving
                    // 33.75 degrees. With no bit set the loop runs out at 32 and the random field
                    // target below is used instead.
                    int d = this.Randi(MATH_CountPopulation((uint) c));
                    int e = 0;
                    while (e < 32) {
                        if ((c & 1) != 0) {
                            if (d == 0) {
                                break;
                            }

                            --d;
                        }

                        c >>= 1;
                        ++e;
                    }

                    if (e < 32) {
                        UnityEngine.Vector2 f = this.BtlMath_Ellipse_Deg((float) e * 11.25f, b, BTLENM_GVA);
                        this._n.x = this._obj_x + f.x;
                        this._n.y = this._obj_y + f.y;
                        this._n.z = 0f;
                        a = true;
                    }
                }

                // Fallback target anywhere inside the clip field; y is drawn between the top edge
                // at that x and ClipDown.
                if (!a) {
                    BattleField.ClipMoveField g = BattleField.GetBattleField.GetClipField();
                    float h = this.Randf(g.ClipLeft, g.ClipRight);
                    float i = this.Randf(g.ClipTop(h), g.ClipDown);
                    this.S_SetMoveNext(h, i, 0f);
                }
            }

            // _cnt is passed before its increment, so S_SimpleMoveNormal sees 0 on the first
            // frame.
            if (!this.S_SimpleMoveNormal((int) this._cnt++)) {
                this.S_SetProc(new System.Action(this.S_ProcIdleNormal));
            }
        }

        /// <summary>
        /// Move clip chain 4 (start), 5 (move), 6 (stop), then 0. In clip 5 each step toward _n is
        /// limited to 9.6, and the stop begins once the target is closer than one step or the
        /// monster is off the field. Returns false on the frame idle is reached, after turning to
        /// face the player.
        /// </summary>
        private bool S_SimpleMoveNormal(int cnt) {
            if (cnt == 0) {
                this.BtlAnm_SetAnm(4, 1);
                this.BtlEnm_SetFlipH(this._n.x > this._obj_x);
            } else if (this._anmId == 4) {
                if (this.BtlAnm_IsEnd()) {
                    this.BtlAnm_SetAnm(5, 0);
                }
            } else if (this._anmId == 5) {
                this.S_LimitMoveByP2Speed_3D(9.6f);
                this._obj += this._m;
                if (this.S_MoveNextLength() < 9.6f || !this.BtlObj_OnField()) {
                    if (this._SE_012_movestart != null) {
                        this._SE_012_movestart.Stop();
                        this._SE_012_movestart = null;
                    }

                    this.BtlSnd_PlaySE_FixPan(SoundManager.eSELabel.SE_012_moveend);
                    this.BtlAnm_SetAnm(6, 1);
                } else if (this._SE_012_movestart == null) {
                    this._SE_012_movestart = this.BtlSnd_PlaySE_FixPan(SoundManager.eSELabel.SE_012_movestart);
                }
            } else if (this._anmId == 6 && this.BtlAnm_IsEnd()) {
                this.BtlAnm_SetAnm(0, 0);
                this.BtlEnm_Flip2Ply();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Typhoon version of the move chain, used by the tackle: clips 1, 2, 3, then 0, with
        /// typhoon damage placed on every frame of the loop. The rush ends within one 9.6 step of
        /// the target, off the field, or once cnt passes 300.
        /// </summary>
        private bool S_SimpleMoveTyphoon(int cnt) {
            if (cnt == 0) {
                // If a spin is already running, cnt 0 keeps it instead of restarting the start
                // clip.
                if (this._anmId != 1 && this._anmId != 2 && this._anmId != 3) {
                    this.BtlAnm_SetAnm(1, 1);
                    this.BtlEnm_SetFlipH(this._n.x > this._obj_x);
                    this.BtlObj_SetFlag(16u);
                }
            } else if (this._anmId == 1 && this.BtlAnm_IsEnd()) {
                this.BtlAnm_SetAnm(2, 0);
            } else {
                if (this._anmId == 3 && this.BtlAnm_IsEnd()) {
                    this.BtlAnm_SetAnm(0, 0);
                    this.BtlEnm_Flip2Ply();
                    this.BtlObj_ResFlag(16u);
                    return false;
                }

                if (this._anmId == 2) {
                    this.S_LimitMoveByP2Speed_3D(9.6f);
                    this._obj += this._m;
                    if (this.S_MoveNextLength() < 9.6f || !this.BtlObj_OnField() || (float) cnt > 300f) {
                        if (this._SE_012_idlestart != null) {
                            this._SE_012_idlestart.Stop();
                            this._SE_012_idlestart = null;
                        }

                        this.BtlSnd_PlaySE_FixPan(SoundManager.eSELabel.SE_012_idleend);
                        this.BtlAnm_SetAnm(3, 1);
                    }

                    if (this._anmId == 2) {
                        this.BtlDmgEnm_LocateID(DamageParam.eDamageID.ENM012_UG_TYPHOON, this._obj);
                    }
                }
            }

            if (this._anmId == 2 && this._SE_012_idlestart == null) {
                this._SE_012_idlestart = this.BtlSnd_PlaySE_FixPan(SoundManager.eSELabel.SE_012_idlestart);
            }

            return true;
        }

        /// <summary>
        /// Creates the smoke sprite on one call and the wave sprite on the next, both hidden. It
        /// returns true only once both exist, so the first far attack waits two frames.
        /// </summary>
        private bool S_IsAttackFarSprite() {
            if (this.mSmoke == null) {
                this.BtlAnm_Entry(ref this.mSmoke, this.GetPrefabName());
                this.BtlAnm_Active(this.mSmoke, false);
                return false;
            }

            if (this.mWave == null) {
                this.BtlAnm_Entry(ref this.mWave, this.GetPrefabName());
                this.BtlAnm_Active(this.mWave, false);
                return false;
            }

            return true;
        }

        private void S_ProcAttackFar() {
            if (!this.S_IsAttackFarSprite()) {
                return;
            }

            if (!this.S_SimpleAttackFar((int) this._cnt++)) {
                this.S_SetProc(new System.Action(this.S_ProcIdleNormal));
            }
        }

        /// <summary>
        /// Far attack on clip 13. On cnt 0 it plays both sounds, spawns the smoke fiber and starts
        /// the clip, and the wave fiber is spawned once the clip reaches frame 23. Returns false
        /// when clip 13 ends. The fibers use mSmoke and mWave, so callers run S_IsAttackFarSprite
        /// first.
        /// </summary>
        private bool S_SimpleAttackFar(int cnt) {
            if (cnt == 0) {
                this.BtlSnd_PlaySE_Disp(SoundManager.eSELabel.SE_012_attack00, this._obj_x);
                this.BtlEnm012_Attack0_Smoke();
                this._is_attackfar_wave = false;
            }

            if (cnt == 0) {
                this.BtlSnd_PlaySE_Disp(SoundManager.eSELabel.SE_012_attack00_01, this._obj_x);
                this.BtlAnm_SetAnm(13, 1);
            }

            // _is_attackfar_wave stops a second wave on the later frames of the same clip.
            if ((float) this.BtlAnm_GetFrame() >= 23f && !this._is_attackfar_wave) {
                this._is_attackfar_wave = true;
                this.BtlEnm012_Attack0_Wave();
            }

            if (this._anmId == 13 && this.BtlAnm_IsEnd()) {
                this.BtlAnm_SetAnm(0, 0);
                return false;
            }

            return true;
        }

        /// <summary>
        /// While clip 14 is at frame 48 or later, or clip 15 is before frame 17, the body slides 6
        /// per frame away from the side the hit boxes are placed on.
        /// </summary>
        private void S_ProcAttackNear() {
            bool a = this.S_SimpleAttackNear((int) this._cnt++);
            if (this._anmId == 14 && (float) this.BtlAnm_GetFrame() >= 48f || this._anmId == 15 && (float) this.BtlAnm_GetFrame() < 17f) {
                if (this.Orient == Rigidbody.ORIENT.L) {
                    this._obj_x += 6f;
                } else {
                    this._obj_x -= 6f;
                }
            }

            if (!a) {
                this.BtlEnm_SetGvaEnable(true);
                this.S_SetProc(new System.Action(this.S_ProcIdleNormal));
            }
        }

        /// <summary>
        /// Clip 14 then clip 15. During clip 14 damage boxes are placed by frame: frames 20 to 34
        /// and from 48 on use ID 111 at 120 to the side, and frames 35 to 47 use ID 112 at 240. The
        /// offset is negative when facing L and mirrored for R. _obj_z is reset to 0 as clip 15
        /// starts.
        /// </summary>
        private bool S_SimpleAttackNear(int cnt) {
            if (cnt == 0) {
                this.BtlSnd_PlaySE_Disp(SoundManager.eSELabel.SE_012_attack01, this._obj_x);
                this.BtlAnm_SetAnm(14, 1);
            }

            if (this._anmId == 14 && this.BtlAnm_IsEnd()) {
                this.BtlAnm_SetAnm(15, 1);
                this._obj_z = 0f;
            }

            if (this._anmId == 14) {
                int a = -1;
                float b = 0f;
                int c = this.BtlAnm_GetFrame();
                if (c >= 20 && c < 35 || c >= 48) {
                    a = 111;
                    b = -120f;
                } else if (c >= 35 && c < 48) {
                    a = 112;
                    b = -240f;
                }

                if (a != -1) {
                    if (this.Orient == Rigidbody.ORIENT.R) {
                        b = -b;
                    }

                    UnityEngine.Vector3 d = this._obj;
                    d.x += b;
                    this.BtlDmgEnm_LocateID((DamageParam.eDamageID) a, d);
                }
            }

            if (this._anmId == 15 && this.BtlAnm_IsEnd()) {
                this.BtlAnm_SetAnm(0, 0);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Takes the player's position on the first frame as the target, keeps the current height,
        /// and rushes there in a typhoon; it waits while BtlMgr_IsSpecial is true.
        /// </summary>
        private void S_ProcAttackTyphoonTackle() {
            if (BtlMgr_IsSpecial()) {
                return;
            }

            if (this._cnt == 0f) {
                this.S_SetMoveNext(this._ply_x, this._ply_y, this._obj_z);
            }

            if (!this.S_SimpleMoveTyphoon((int) this._cnt++)) {
                this.S_SetProc(new System.Action(this.S_ProcIdleNormal));
            }
        }

        /// <summary>
        /// Boss step 1: each boss keeps a position set by the player and the field edges, fires a
        /// far wave after each 180-frame wait, and strikes when the player is within 192. When the
        /// shared step moves on, _flag_isSeqChg is set and, once the clip allows, phase 5 winds
        /// down and phase 6 returns to idle.
        /// </summary>
        private void S_ProcAttackBossSeq1() {
            if (BtlEnm_IsOff()) {
                return;
            }

            if (this.Enm012_GetBossSeqID() != 1) {
                this._flag_isSeqChg = true;
                this._seqCnt = 0;
            }

            if (this._flag_isSeqChg && this.Enm012_ChkAnmChgIdleNormal() && this._phase < 5) {
                this._phase = 5;
                this._cnt = 0f;
            }

            BattleField.ClipMoveField a = BattleField.GetBattleField.GetClipField();
            // Player within 192 of the left or right clip edge, or strictly between those bands. A
            // player exactly on a band edge is in none of them, and only the distance checks below
            // apply.
            bool b = this._ply_x < a.ClipLeft + 192f;
            bool c = this._ply_x > a.ClipRight - 192f;
            bool d = this._ply_x > a.ClipLeft + 192f && this._ply_x < a.ClipRight - 192f;
            UnityEngine.Vector2 e = new UnityEngine.Vector2();
            switch (this._phase) {
                case 0: {
                    if (!this.S_IsAttackFarSprite()) {
                        break;
                    }

                    this._phase = 1;
                    this._cnt = 0f;
                    break;
                }
               case 1: {
                    if (this._cnt == 0f) {
                        this._limit = 180;
                    }

                    this.BtlEnm_Flip2Ply();
                    if (b || c) {
                        // The bosses keep separate vertical bands: _ver 2 draws y between
                        // ClipTop(0) and half of ClipDown, the partner between half of ClipDown
                        // and ClipDown.
                        if (this._ver == 2) {
                            e.y = this.Randf(a.ClipTop(0f), a.ClipDown / 2f);
                        } else {
                            e.y = this.Randf(a.ClipDown / 2f, a.ClipDown);
                        }

                        // The boss moves only when it is within 384 of the edge the player is
                        // near; the new x lies 384 to 576 in from that edge.
                        if (b && this._obj_x < a.ClipLeft + 384f) {
                            e.x = a.ClipLeft + this.Randf(384f, 576f);
                            this.S_SetMoveNext(e.x, e.y, 0f);
                            this._phase = 2;
                            this._cnt = 0f;
                        } else if (c && this._obj_x > a.ClipRight - 384f) {
                            e.x = a.ClipRight - this.Randf(384f, 576f);
                            this.S_SetMoveNext(e.x, e.y, 0f);
                            this._phase = 2;
                            this._cnt = 0f;
                        }
                    } else if (d) {
                        float g;
                        float h;
                        float i = BtlFld_GetCenterX();
                        // With the player mid-field, each boss keeps 240 to 384 from the field
                        // centre on its own side of its partner and moves only when outside that
                        // range. Example: centre 960 with this boss left of its partner gives the
                        // range 576 to 720.
                        if (this._obj_x < this._Cmb._obj_x) {
                            g = i - 384f;
                            h = i - 240f;
                        } else {
                            g = i + 240f;
                            h = i + 384f;
                        }

                        if (this._obj_x < g || this._obj_x > h) {
                            e.x = this.Randf(g, h);
                            e.y = this.Randf(a.ClipTop(e.x), a.ClipDown);
                            this.S_SetMoveNext(e.x, e.y, 0f);
                            this._phase = 2;
                            this._cnt = 0f;
                            break;
                        }
                    }

                    // Reached only when no move was started: a near strike if the player is within
                    // 192, otherwise a far attack after 180 frames of waiting.
                    if (this.BtlMath_LengthP2_2D((UnityEngine.Vector2) this._ply, (UnityEngine.Vector2) this._obj) < 192f) {
                        this._phase = 4;
                        this._cnt = 0f;
                    } else {
                        if (this._cnt >= (float) this._limit) {
                            this._phase = 3;
                            this._cnt = 0f;
                        } else {
                            this._cnt += this.GetDeltaTime;
                        }

                        break;
                    }
                    break;
                }
               case 2: {
                    // Once within 9.6 of the target, _cnt is set to -1 so it stops growing while
                    // the stop clip plays; S_SimpleMoveNormal still sees a nonzero cnt.
                    if (!this.S_SimpleMoveNormal((int) this._cnt)) {
                        this._phase = 1;
                        this._cnt = 0f;
                    } else if (this._cnt >= 0f) {
                        if (this.S_MoveNextLength() < 9.6f) {
                            this._cnt = -1f;
                        } else {
                            this._cnt += 1f;
                        }
                    }

                    break;
                }
               case 3: {
                    if (!this.S_SimpleAttackFar((int) this._cnt++)) {
                        this._phase = 1;
                        this._cnt = 0f;
                    }

                    break;
                }
               case 4: {
                    bool j = this.S_SimpleAttackNear((int) this._cnt++);
                    // Same slide as in S_ProcAttackNear.
                    if (this._anmId == 14 && (float) this.BtlAnm_GetFrame() >= 48f || this._anmId == 15 && (float) this.BtlAnm_GetFrame() < 17f) {
                        if (this.Orient == Rigidbody.ORIENT.L) {
                            this._obj_x += 6f;
                        } else {
                            this._obj_x -= 6f;
                        }
                    }

                    if (!j) {
                        this._phase = 1;
                        this._cnt = 0f;
                    }

                    break;
                }
               case 5: {
                    // Winds back to idle and resets flag 16 before leaving.
                    if (this.Enm012_AnmChgIdleNormal()) {
                        this.BtlObj_ResFlag(16u);
                        this._phase = 6;
                        this._cnt = 0f;
                    }

                    break;
                }
               case 6: {
                    this.S_SetProc(new System.Action(this.S_ProcIdleNormal));
                    break;
                }
            }
        }

        /// <summary>
        /// Boss step 2: the bosses split roles by their Reg flags. The RegForward boss spins toward
        /// the midpoint between the player and the partner: _ver 2 orbits a point that moves there,
        /// while _ver 3 chases it and rushes the player after every 300 counts. The other boss
        /// fires far waves after each 180-frame wait. Roles swap after 600 frames or 200 damage,
        /// and a fainted partner or a step change ends the proc through phases 6 and 7.
        /// </summary>
        private void S_ProcAttackBossSeq2() {
            if (BtlEnm_IsOff()) {
                return;
            }

            UnityEngine.Vector2 a = this.BtlMath_CenterP2_2D((UnityEngine.Vector2) this._ply, (UnityEngine.Vector2) this._Cmb._obj);
            if (this.IS_FAINT(this._Cmb) && this.Enm012_ChkAnmChgIdleNormal() && this._phase < 6) {
                this._phase = 6;
                this._cnt = 0f;
            }

            if (this.Enm012_GetBossSeqID() != 3) {
                this._flag_isSeqChg = true;
                this._seqCnt = 0;
            }

            if (this._flag_isSeqChg && this.Enm012_ChkAnmChgIdleNormal() && this._phase < 6) {
                this._phase = 6;
                this._cnt = 0f;
            }

            // Role swap: the partner takes this boss's current flags and this boss inverts its
            // own, so the roles are exchanged, and both get _flag_isFormChg so both wind down.
            // Only the _ver 2 boss counts the timer down in S_FuncMain, and the damage budget
            // shrinks only while RegBack is set in step 2.
            if (this._S_BossFormChgTimer == 0f || this._S_BossFormChgDmg == 0) {
                this._S_BossFormChgTimer = 600f;
                this._S_BossFormChgDmg = 200;
                this._flag_isFormChg = true;
                this._Cmb._flag_isFormChg = true;
                this._Cmb.RegForward = this.RegForward;
                this._Cmb.RegBack = this.RegBack;
                this.RegForward = !this.RegForward;
                this.RegBack = !this.RegBack;
            }

            if (this._flag_isFormChg && this.Enm012_ChkAnmChgIdleNormal()) {
                this._flag_isFormChg = false;
                this._phase = 6;
                this._cnt = 0f;
            }

            switch (this._phase) {
                case 0: {
                    if (!this.S_IsAttackFarSprite()) {
                        break;
                    }

                    // Waits for the far-attack sprites, then branches on the current role.
                    if (this.RegForward) {
                        if (this._ver == 2) {
                            this._phase = 3;
                        } else {
                            this._phase = 4;
                        }
                    } else {
                        this._phase = 1;
                    }

                    this._cnt = 0f;
                    break;
                }
               case 1: {
                    this.BtlEnm_Flip2Ply();
                    if (this._cnt == 0f) {
                        this._limit = 180;
                    }

                    if (this._cnt >= (float) this._limit) {
                        this._phase = 2;
                        this._cnt = 0f;
                    } else {
                        this._cnt += this.GetDeltaTime;
                    }

                    break;
                }
               case 2: {
                    // The boss keeps facing the player only for the first 65 counts of the far
                    // attack.
                    if (this._cnt <= 65f) {
                        this.BtlEnm_Flip2Ply();
                    }

                    if (!this.S_SimpleAttackFar((int) this._cnt)) {
                        this._phase = 1;
                        this._cnt = 0f;
                    } else {
                        this._cnt += this.GetDeltaTime;
                    }

                    break;
                }
               // _b is the orbit centre and moves 1.5 per frame toward the midpoint; the body sits
               // on an ellipse of radius 96, flattened to half height, around it. S_FuncMain adds
               // _adAngle of -2.8125 to _angle each frame, one turn every 128 frames. This phase
               // has no exit of its own; the checks above move it to phase 6.
               case 3: {
                    if (this._cnt == 0f) {
                        this._b = this._obj;
                        this._adAngle = -2.8125f;
                    }

                    this.S_SimpleIdleTyphoon((int) this._cnt++);
                    this.S_SetMoveNext(a.x, a.y, 0f);
                    this.S_LimitMoveByP2Speed_3D(1.5f);
                    this._b += this._m;
                    UnityEngine.Vector2 b = this.BtlMath_Ellipse_Deg(this._angle, 96f, 0.5f);
                    this._obj_x = this._b.x + b.x;
                    this._obj_y = this._b.y + b.y;
                    break;
                }
               // Spins and drifts toward the midpoint at 3 per frame, but only while loop clip 2
               // plays. After 300 counts it switches to a rush.
               case 4: {
                    if (this._cnt == 0f) {
                        this._limit = 300;
                    }

                    this.S_SimpleIdleTyphoon((int) this._cnt);
                    if (this._anmId == 2) {
                        this.S_SetMoveNext(a.x, a.y, 0f);
                        this.S_LimitMoveByP2Speed_3D(3f);
                        this._obj += this._m;
                    }

                    if (this._cnt >= (float) this._limit) {
                        this._phase = 5;
                        this._cnt = 0f;
                    } else {
                        this._cnt += this.GetDeltaTime;
                    }

                    break;
                }
               // Rushes at 6 per frame at the player's position taken on the first frame. On
               // reaching it or leaving the field it returns to phase 4, whose counter restarts.
               case 5: {
                    if (this._cnt == 0f) {
                        this.S_SetMoveNext(this._ply_x, this._ply_y, 0f);
                    }

                    this.S_SimpleIdleTyphoon((int) this._cnt++);
                    this.S_LimitMoveByP2Speed_3D(6f);
                    this._obj += this._m;
                    if (!this.BtlObj_OnField() || this.S_MoveNextLength() < 6f) {
                        this._phase = 4;
                        this._cnt = 0f;
                    }

                    break;
                }
               // Wind-down. If the loop clip is playing on the first frame, the spin sound is
               // stopped and the end sound plays. Once idle is reached flag 16 is reset, and the
               // proc either leaves (step change or fainted partner) or starts a new round at
               // phase 0 with the possibly swapped roles.
               case 6: {
                    if (this._cnt == 0f) {
                        this._cnt += 1f;
                        if (this._anmId == 2) {
                            if (this._SE_012_idlestart != null) {
                                this._SE_012_idlestart.Stop();
                                this._SE_012_idlestart = null;
                            }

                            this.BtlSnd_PlaySE_FixPan(SoundManager.eSELabel.SE_012_idleend);
                        }
                    }

                    if (this.Enm012_AnmChgIdleNormal()) {
                        this.BtlObj_ResFlag(16u);
                        if (this._flag_isSeqChg || this.IS_FAINT(this._Cmb)) {
                            this._phase = 7;
                        } else {
                            this._phase = 0;
                        }

                        this._cnt = 0f;
                    }

                    break;
                }
               case 7: {
                    this.S_SetProc(new System.Action(this.S_ProcIdleNormal));
                    break;
                }
            }
        }

        /// <summary>
        /// Boss step 3/4: both bosses meet at a shared anchor _b, wait for each other, then orbit
        /// it from opposite sides while the anchor drifts between the field margins. After 300
        /// counts they switch to the faster tornado clip, and the _ver 2 boss starts pulling field
        /// objects into orbit. A step change winds down, lets go of held objects and returns to
        /// idle.
        /// </summary>
        private void S_ProcAttackBossSeq34() {
            if (BtlEnm_IsOff()) {
                return;
            }

            // a is true for the _ver 2 boss; b places damage this frame, c places the body on the
            // orbit this frame, and d starts the object orbit this frame.
            bool a = this._ver == 2;
            bool b = true;
            bool c = false;
            bool d = false;
            if (this.Enm012_GetBossSeqID() != 5) {
                this._flag_isSeqChg = true;
                this._seqCnt = 0;
            }

            // The _ver 2 boss lets go of any held objects before winding down.
            if (this._flag_isSeqChg && this.Enm012_ChkAnmChgIdleNormal() && this._phase < 7) {
                if (this._ver == 2) {
                    this.S_ProcAttackTornado_obsRelease();
                }

                this._phase = 7;
                this._cnt = 0f;
            }

            switch (this._phase) {
                case 0: {
                    this.BtlObj_SetFlag(16u);
                    b = false;
                    // True when the partner is itself running S_ProcAttackBossSeq34 past phase 0,
                    // so its anchor is shared. Otherwise the anchor x is the player's x kept 288
                    // inside each clip edge, and y is the field centre line at that x.
                    if (this._Cmb._pvProc == new System.Action(this._Cmb.S_ProcAttackBossSeq34) && this._Cmb._phase > 0) {
                        this._b = this._Cmb._b;
                    } else {
                        BattleField.ClipMoveField e = BattleField.GetBattleField.GetClipField();
                        this._b.x = UnityEngine.Mathf.Clamp(this._ply_x, e.ClipLeft + 288f, e.ClipRight - 288f);
                        this._b.y = this.BtlFld_GetCenterY(this._ply_x);
                        this._b.z = 0f;
                    }

                    this._phase = 1;
                    this._cnt = 0f;
                    break;
                }
               case 1: {
                    if (this._cnt == 0f) {
                        this._cnt += 1f;
                        this.BtlAnm_SetAnm(1, 1);
                        this.BtlEnm_SetFlipH(this._n.x > this._obj_x);
                    }

                    if (this.BtlAnm_IsEnd()) {
                        this._phase = 2;
                        this._cnt = 0f;
                    }

                    break;
                }
               // Moves at 6 per frame to the anchor shifted 216 toward this boss's own side of the
               // partner, so the two arrive on opposite sides of the anchor.
               case 2: {
                    if (this._cnt == 0f) {
                        this._cnt += 1f;
                        this.BtlAnm_SetAnm(2, 0);
                        this.S_SetMoveNext(this._b.x, this._b.y, this._b.z);
                        if (this._obj_x < this._Cmb._obj_x) {
                            this._n.x -= 216f;
                        } else {
                            this._n.x += 216f;
                        }
                    }

                    this.S_LimitMoveByP2Speed_3D(6f);
                    this._obj += this._m;
                    if (this.S_MoveNextLength() < 6f) {
                        this._phase = 3;
                        this._cnt = 0f;
                    }

                    break;
                }
               // Whichever boss reaches phase 3 second moves both into phase 4 on the same frame,
               // so their orbits start together. A boss whose partner never reaches phase 3 waits
               // here until a step change.
               case 3: {
                    if (this._Cmb._pvProc == new System.Action(this._Cmb.S_ProcAttackBossSeq34) && this._Cmb._phase == 3) {
                        this._phase = 4;
                        this._cnt = 0f;
                        this._Cmb._phase = 4;
                        this._Cmb._cnt = 0f;
                    }

                    break;
                }
               // Start angles of 180 for _ver 2 and 0 for the partner put the bosses on opposite
               // ends of the ellipse. An _adAngle of -1.40625 gives one turn every 256 frames, and
               // _m.x is reused as the anchor's sideways drift of 1.5 per frame. The phase lasts
               // 300 counts.
               case 4: {
                    if (this._cnt == 0f) {
                        if (this._ver == 2) {
                            this._angle = 180f;
                        } else {
                            this._angle = 0f;
                        }

                        this._adAngle = -1.40625f;
                        this._m.x = 1.5f;
                        this._limit = 300;
                    }

                    if (this._anmId == 2 && this._SE_012_idlestart == null) {
                        this._SE_012_idlestart = this.BtlSnd_PlaySE_FixPan(SoundManager.eSELabel.SE_012_idlestart);
                    }

                    c = true;
                    if (this._cnt >= (float) this._limit) {
                        if (this._SE_012_idlestart != null) {
                            this._SE_012_idlestart.Stop();
                            this._SE_012_idlestart = null;
                        }

                        this._phase = 5;
                        this._cnt = 0f;
                    } else {
                        this._cnt += this.GetDeltaTime;
                    }

                    break;
                }
               // Tornado: clip 17, then looping clip 18 at double spin speed, one turn every 128
               // frames. When clip 18 starts, the _ver 2 boss lets go of any held objects and sets
               // d so the capture runs this same frame. This phase has no exit of its own and
               // lasts until the step changes.
               case 5: {
                    if (this._cnt == 0f) {
                        this._cnt += 1f;
                        this.BtlAnm_SetAnm(17, 1);
                        this._adAngle = -2.8125f;
                    }

                    if (this._anmId == 18 && this._SE_012_tornade_start == null) {
                        this._SE_012_tornade_start = this.BtlSnd_PlaySE_FixPan(SoundManager.eSELabel.SE_012_tornade_start);
                    }

                    if (this._anmId == 17 && this.BtlAnm_IsEnd()) {
                        this.BtlAnm_SetAnm(18, 0);
                        if (a) {
                            d = true;
                        }

                        if (this._ver == 2) {
                            this.S_ProcAttackTornado_obsRelease();
                        }
                    }

                    if (this._anmId == 18) {
                        c = true;
                    }

                    break;
                }
               case 6: {
                    if (this._cnt == 0f) {
                        this._cnt += 1f;
                        this.BtlAnm_SetAnm(19, 1);
                    }

                    b = false;
                    if (this.BtlAnm_IsEnd()) {
                        this._phase = 8;
                        this._cnt = 0f;
                    }

                    break;
                }
               // Stops whichever loop sound is held, plays its end sound once, then waits for
               // idle.
               case 7: {
                    if (this._cnt == 0f) {
                        this._cnt += 1f;
                        if (this._SE_012_idlestart != null) {
                            this._SE_012_idlestart.Stop();
                            this._SE_012_idlestart = null;
                            this.BtlSnd_PlaySE_FixPan(SoundManager.eSELabel.SE_012_idleend);
                        } else if (this._SE_012_tornade_start != null) {
                            this._SE_012_tornade_start.Stop();
                            this._SE_012_tornade_start = null;
                            this.BtlSnd_PlaySE_FixPan(SoundManager.eSELabel.SE_012_tornade_end);
                        }
                    }

                    if (this.Enm012_AnmChgIdleNormal()) {
                        this.BtlObj_ResFlag(16u);
                        this._phase = 8;
                        this._cnt = 0f;
                    }

                    break;
                }
               case 8: {
                    this.BtlObj_ResFlag(16u);
                    b = false;
                    this.S_SetProc(new System.Action(this.S_ProcIdleNormal));
                    break;
                }
            }

            // Places the body on an ellipse of radius 240 and half height around _b at ground
            // level, then moves the anchor by _m.x, bouncing between ClipLeft + 288 and ClipRight
            // - 288. Example: an anchor at ClipRight - 289 moving +1.5 passes the limit, is set to
            // ClipRight - 288, and moves -1.5 from the next frame.
            if (c) {
                BattleField.ClipMoveField g = BattleField.GetBattleField.GetClipField();
                UnityEngine.Vector2 h = this.BtlMath_Ellipse_Deg(this._angle, 240f, 0.5f);
                this._obj_x = this._b.x + h.x;
                this._obj_y = this._b.y + h.y;
                this._obj_z = 0f;
                this._b.x += this._m.x;
                if (this._b.x < g.ClipLeft + 288f) {
                    this._b.x = g.ClipLeft + 288f;
                    this._m.x = -this._m.x;
                } else if (this._b.x > g.ClipRight - 288f) {
                    this._b.x = g.ClipRight - 288f;
                    this._m.x = -this._m.x;
                }
            }

            // Damage goes at the body in every phase except 0, 6 and 8: typhoon damage before
            // phase 5 and tornado damage from phase 5 on.
            if (b) {
                if (this._phase < 5) {
                    this.BtlDmgEnm_LocateID(DamageParam.eDamageID.ENM012_UG_TYPHOON, this._obj);
                } else {
                    this.BtlDmgEnm_LocateID(DamageParam.eDamageID.ENM012_UG_TORNADO, this._obj);
                }
            }

            // Once started, the object orbit runs every frame through _flag_isObs until it is
            // released.
            if (this._flag_isObs || d) {
                this.S_ProcAttackTornado_obs();
            }
        }

        /// <summary>
        /// Phase 0 plays clip 8 and shakes 3 units per frame in the pattern +, -, -, +, which nets
        /// zero every four frames, until the faint timer reaches 0. Phase 1 plays clip 9 once,
        /// clears _faintHP and returns to idle. The shake count steps in whole frames whatever the
        /// delta time.
        /// </summary>
        private void S_ProcFaint() {
            switch (this._phase) {
                case 0: {
                    if (this._cnt == 0f) {
                        this.BtlAnm_SetAnm(8, 0);
                    }

                    switch ((int) (this._cnt++ % 4f)) {
                        case 0:
                        case 3: {
                            this._obj_x += 3f;
                            break;
                        }
                       case 1:
                       case 2: {
                            this._obj_x -= 3f;
                            break;
                        }
                    }

                    if (this.S_ChkTimer()) {
                        this._phase = 1;
                        this._cnt = 0f;
                    }

                    break;
                }
               case 1: {
                    if (this._cnt == 0f) {
                        this._cnt += 1f;
                        this.BtlAnm_SetAnm(9, 1);
                    }

                    if (this.BtlAnm_IsEnd()) {
                        this._faintHP = 0;
                        this.S_SetProc(new System.Action(this.S_ProcIdleNormal));
                    }

                    break;
                }
            }
        }

        /// <summary>
        /// Pulls field objects into orbit around _b. On the first call the slots are cleared and
        /// filled by index from BtlObs_GetEntry. Each frame an orbiting object flagged DEAD is let
        /// go with a THROW request. A free object that is not invalid, caught or thrown gets
        /// caught, takes its current angle and distance from _b, and gets a target radius of 288 to
        /// 480. Orbiting objects lose gravity and collision and carry a KAERU_UG_1 damage box at
        /// their position, with z set to their ZOffset of 48.
        /// </summary>
        private void S_ProcAttackTornado_obs() {
            BattleObs a;
            int b;
            if (!this._flag_isObs) {
                this._flag_isObs = true;
                b = 0;
                while (b < 16) {
                    this._cirObs[b].Obs = null;
                    this._cirObs[b].isActive = false;
                    this._cirObs[b].flag_catch = false;
                    ++b;
                }

                b = this.BtlObs_GetEntryNum();
                while (b != 0) {
                    --b;
                    this._cirObs[b].Obs = this.BtlObs_GetEntry(b);
                }
            }

            for (b = 0; b < 16; b++) {
                a = this._cirObs[b].Obs;
                if (a == null) {
                    continue;
                }

                if (a.IsFlag(BattleObject.eFlag.DEAD) && this._cirObs[b].isActive) {
                    this._cirObs[b].isActive = false;
                    this._cirObs[b].Obs = null;
                    a.SetRequest(BattleObject.eRequestType.THROW);
                    a.GravityCof = BTLENM_GVA;
                } else {
                    if (!this._cirObs[b].isActive && a != null) {
                        if (this.BtlObj_IsInvalid(a) || a.IsFlag(BattleObject.eFlag.CATCH) || a.IsFlag(BattleObject.eFlag.THROW)) {
                            continue;
                        }

                        a.SetRequest(BattleObject.eRequestType.CATCH);
                        float c = a.ScreenPosition.x - this._b.x;
                        float d = a.ScreenPosition.y - this._b.y;
                        // Start angle in degrees from the anchor to the object, computed with the
                        // y difference negated.
                        float e = this.BtlMath_RadToDeg(UnityEngine.Mathf.Atan2(-d, c));
                        this._cirObs[b].isActive = true;
                        this._cirObs[b].angle = e;
                        this._cirObs[b].adAngle = this._adAngle;
                        this._cirObs[b].radius = this.BtlMath_LengthP2_2D((UnityEngine.Vector2) this._b, a.ScreenPosition);
                        this._cirObs[b].maxRadius = this.Randf(288f, 480f);
                        a.SetFlag(BattleObject.eFlag.CLIP_OFF);
                        a.CollisionInfo.DisableCollision();
                    }

                    if (!this._cirObs[b].isActive) {
                        continue;
                    }

                    if (!a.IsFlag(BattleObject.eFlag.CATCH)) {
                        a.SetRequest(BattleObject.eRequestType.CATCH);
                    }

                    a.GravityCof = 0f;
                    a.SetFlag(BattleObject.eFlag.CLIP_OFF);
                    a.CollisionInfo.DisableCollision();
                    // The radius moves by BTLENM_GVA each frame toward maxRadius from either side
                    // and clamps on it. Example: with a step of 20, a radius of 250 aiming for 300
                    // goes to 270, 290, then 300.
                    if (this._cirObs[b].radius != this._cirObs[b].maxRadius) {
                        if (this._cirObs[b].radius < this._cirObs[b].maxRadius) {
                            this._cirObs[b].radius += BTLENM_GVA;
                            if (this._cirObs[b].radius >= this._cirObs[b].maxRadius) {
                                this._cirObs[b].radius = this._cirObs[b].maxRadius;
                            }
                        } else if (this._cirObs[b].radius > this._cirObs[b].maxRadius) {
                            this._cirObs[b].radius -= BTLENM_GVA;
                            if (this._cirObs[b].radius <= this._cirObs[b].maxRadius) {
                                this._cirObs[b].radius = this._cirObs[b].maxRadius;
                            }
                        }
                    }

                    this._cirObs[b].angle += this._cirObs[b].adAngle;
                    this._cirObs[b].adAngle -= 0.01f;
                    if (this._cirObs[b].adAngle < 354.375f) {
                        this._cirObs[b].adAngle = 354.375f;
                    }

                    UnityEngine.Vector3 f = this.BtlMath_Ellipse_Deg(this._cirObs[b].angle, this._cirObs[b].radius, 0.5f);
                    f += this._b;
                    a.ScreenPosition = f;
                    a.ZOffset = 48f;
                    f = a.ScreenPosition;
                    f.z = a.ZOffset;
                    this.BtlDmgEnm_LocateID(DamageParam.eDamageID.KAERU_UG_1, f);
                }
            }
        }

        /// <summary>
        /// Lets go of every orbiting object: clipping and collision are restored, a THROW request
        /// is made with gravity back on, inertia is cleared and Gravity is set to -24. It does
        /// nothing unless the orbit was started.
        /// </summary>
        private void S_ProcAttackTornado_obsRelease() {
            if (!this._flag_isObs) {
                return;
            }

            this._flag_isObs = false;
            for (int a = 0; a < 16; a++) {
                ENM012.CIRCLE b = this._cirObs[a];
                if (b.isActive) {
                    b.isActive = false;
                    if (this.BtlObj_IsInvalid(b.Obs) && b.flag_catch) {
                        continue;
                    }

                    b.Obs.DeleteFlag(BattleObject.eFlag.CLIP_OFF);
                    b.Obs.CollisionInfo.EnabelCollision();
                    b.Obs.SetRequest(BattleObject.eRequestType.THROW);
                    b.Obs.GravityCof = BTLENM_GVA;
                    b.Obs.InertiaVector = UnityEngine.Vector2.zero;
                    b.Obs.Gravity = -24f;
                    b.Obs = null;
                }
            }
        }

        /// <summary>
        /// The catch routine runs first, then the release routine, then idle.
        /// </summary>
        private void S_ProcCatch() {
            if (this._cnt == 0f) {
                this._cnt += 1f;
                this.BtlEnm_SetGvaEnable(true);
            }

            if (!this.BtlEnm_ProcCatch(10)) {
                this.S_SetProc(new System.Action(this.S_ProcRelease));
            }
        }

        private void S_ProcRelease() {
            if (!this.BtlEnm_ProcRelease(10)) {
                this.S_SetProc(new System.Action(this.S_ProcIdleNormal));
            }
        }

        /// <summary>
        /// Stops the loop sounds, runs the shared damage routine, then resets flag 16. If a faint
        /// timer is running (S_ChkTimer false) the proc moves to S_ProcFaint; otherwise _faintHP is
        /// cleared if it had reached 500, and the monster idles.
        /// </summary>
        private void S_ProcDamage() {
            if (this._cnt == 0f) {
                this._cnt += 1f;
                this.BtlEnm_SetGvaEnable(true);
                if (this._SE_012_idlestart != null) {
                    this._SE_012_idlestart.Stop();
                    this._SE_012_idlestart = null;
                }

                if (this._SE_012_movestart != null) {
                    this._SE_012_movestart.Stop();
                    this._SE_012_movestart = null;
                }
            }

            if (!this.BtlEnm_ProcDamage(7)) {
                this.BtlObj_ResFlag(16u);
                if (!this.S_ChkTimer()) {
                    this.S_SetProc(new System.Action(this.S_ProcFaint));
                } else {
                    if (this.IS_FAINT(this)) {
                        this._faintHP = 0;
                    }

                    this.S_SetProc(new System.Action(this.S_ProcIdleNormal));
                }
            }
        }

        /// <summary>
        /// Same as S_ProcDamage with the blow routine, and it also sets _flag_isBlow for the next
        /// idle.
        /// </summary>
        private void S_ProcBlow() {
            if (this._cnt == 0f) {
                this._cnt += 1f;
                this.BtlEnm_SetGvaEnable(true);
                if (this._SE_012_idlestart != null) {
                    this._SE_012_idlestart.Stop();
                    this._SE_012_idlestart = null;
                }

                if (this._SE_012_movestart != null) {
                    this._SE_012_movestart.Stop();
                    this._SE_012_movestart = null;
                }

                this._flag_isBlow = true;
            }

            if (!this.BtlEnm_ProcBlow(10)) {
                this.BtlObj_ResFlag(16u);
                if (!this.S_ChkTimer()) {
                    this.S_SetProc(new System.Action(this.S_ProcFaint));
                } else {
                    if (this.IS_FAINT(this)) {
                        this._faintHP = 0;
                    }

                    this.S_SetProc(new System.Action(this.S_ProcIdleNormal));
                }
            }
        }

        /// <summary>
        /// Uses mVersion, so a boss that fell back to _ver 1 also takes this path; its _Cmb is null
        /// then, so the partner calls are skipped. The first frame does the one-off cleanup, then
        /// the shared death routine runs until it returns false and the monster is killed.
        /// </summary>
        private void S_ProcDead() {
            if (this._cnt == 0f) {
                this._cnt += 1f;
                if (this.mVersion == 2) {
                    this.S_ProcAttackTornado_obsRelease();
                }

                this.BtlEnm_SetGvaEnable(true);
                if (this._SE_012_idlestart != null) {
                    this._SE_012_idlestart.Stop();
                    this._SE_012_idlestart = null;
                }

                if (this._SE_012_movestart != null) {
                    this._SE_012_movestart.Stop();
                    this._SE_012_movestart = null;
                }

                // A boss with a partner sets flag 8192 for version 2 or resets it for version 3.
                // It sends the partner to BtlEnm_DeadEnd if the partner is not already DEAD, and
                // removes the partner from the boss battle.
                if (this.VER_IS_BOSS(this.mVersion)) {
                    if (this.mVersion == 2) {
                        this.BtlObj_SetFlag(8192u);
                    } else if (this.mVersion == 3) {
                        this.BtlObj_ResFlag(8192u);
                    }

                    if (this._Cmb != null && !this._Cmb.BattleMonster.IsFlag(BattleObject.eFlag.DEAD)) {
                        this.BtlEnm_DeadEnd(this._Cmb.BattleMonster);
                    }

                    if (this._Cmb != null) {
                        this.BtlMgr_RemoveBossBattle(this._Cmb.BattleMonster);
                    }
                }
            }

            if (!this.BtlEnm_ProcDead()) {
                this.Kill();
            }
        }

        /// <summary>
        /// Stops the loop sounds, runs the shared special routine, then idles.
        /// </summary>
        private void S_ProcSpecial() {
            if (this._cnt == 0f) {
                this._cnt += 1f;
                this.BtlEnm_SetGvaEnable(true);
                if (this._SE_012_idlestart != null) {
                    this._SE_012_idlestart.Stop();
                    this._SE_012_idlestart = null;
                }

                if (this._SE_012_movestart != null) {
                    this._SE_012_movestart.Stop();
                    this._SE_012_movestart = null;
                }
            }

            if (!this.BtlEnm_ProcSpecial(0, 10)) {
                this.S_SetProc(new System.Action(this.S_ProcIdleNormal));
            }
        }

        /// <summary>
        /// Called each frame from idle phase 2. A running faint timer sends the boss to
        /// S_ProcFaint. Otherwise step IDs 1, 3 and 5 install their procs, and on wait steps it
        /// returns false so the boss keeps idling.
        /// </summary>
        private bool S_CombiSeq() {
            if (!this.S_ChkTimer()) {
                this.S_SetProc(new System.Action(this.S_ProcFaint));
                return true;
            }

            bool a;
            switch (this.Enm012_GetBossSeqID()) {
                case 1: {
                    a = this.S_CombiSeq1();
                    break;
                }
               case 3: {
                    a = this.S_CombiSeq2();
                    break;
                }
               case 5: {
                    a = this.S_CombiSeq3();
                    break;
                }
               default: {
                    a = false;
                    break;
                }
            }

            return a;
        }

        /// <summary>
        /// _seqCnt stays 1 until the step moves on, so the flag is cleared only on the first entry.
        /// </summary>
        private bool S_CombiSeq1() {
            if (this._seqCnt == 0) {
                this._seqCnt += 1;
                this._flag_isSeqChg = false;
            }

            this.S_SetProc(new System.Action(this.S_ProcAttackBossSeq1));
            return true;
        }

        /// <summary>
        /// On the first entry to step 2, if the partner is not already running
        /// S_ProcAttackBossSeq2, this boss sets both roles: whichever boss is nearer the player
        /// gets RegForward and the other RegBack, and the swap budgets are reset. Example: a player
        /// 100 from this boss and 300 from the partner gives this boss RegForward.
        /// </summary>
        private bool S_CombiSeq2() {
            float a = this.BtlMath_LengthP2_2D((UnityEngine.Vector2) this._ply, (UnityEngine.Vector2) this._obj);
            float b = this.BtlMath_LengthP2_2D((UnityEngine.Vector2) this._ply, (UnityEngine.Vector2) this._Cmb._obj);
            if (this._seqCnt == 0) {
                this._seqCnt += 1;
                this._flag_isSeqChg = false;
                this._flag_isFormChg = false;
                if (this._Cmb._pvProc != new System.Action(this._Cmb.S_ProcAttackBossSeq2)) {
                    this._S_BossFormChgTimer = 600f;
                    this._S_BossFormChgDmg = 200;
                    this.RegForward = a < b;
                    this.RegBack = !this.RegForward;
                    this._Cmb.RegForward = !this.RegForward;
                    this._Cmb.RegBack = !this.RegBack;
                }
            }

            this.S_SetProc(new System.Action(this.S_ProcAttackBossSeq2));
            return true;
        }

        /// <summary>
        /// A fainted partner while this boss is idle keeps it idling instead of starting step 3/4.
        /// </summary>
        private bool S_CombiSeq3() {
            if (this._seqCnt == 0) {
                this._seqCnt += 1;
                this._flag_isSeqChg = false;
            }

            if (this.IS_FAINT(this._Cmb) && this._anmId == 0) {
                this.S_SetProc(new System.Action(this.S_ProcIdleNormal));
                return true;
            }

            this.S_SetProc(new System.Action(this.S_ProcAttackBossSeq34));
            return true;
        }

        /// <summary>
        /// Fills _m through BtlMath_LimitMoveByP2Speed_3D from _obj, the target _n and the speed;
        /// callers then add _m to _obj or _b.
        /// </summary>
        private float S_LimitMoveByP2Speed_3D(float speed) {
            return this.BtlMath_LimitMoveByP2Speed_3D(ref this._m, this._obj, this._n, speed);
        }

        private void S_SetMoveNext(float nx, float ny, float nz) {
            this._n.x = nx;
            this._n.y = ny;
            this._n.z = nz;
        }

        /// <summary>
        /// Distance from the body to _n; the movers stop once it drops below one step.
        /// </summary>
        private float S_MoveNextLength() {
            return this.BtlMath_LengthP2_3D(this._obj, this._n);
        }

        private void S_SetMoveValue(float mx, float my, float mz) {
            this._m.x = mx;
            this._m.y = my;
            this._m.z = mz;
        }

        private void S_ClrTimer() {
            this._timerTbl = 0f;
        }

        /// <summary>
        /// 600 frames, the same value as ENM012_FAINT_TIMER.
        /// </summary>
        private void S_ResTimer() {
            this._timerTbl = 600f;
        }

        /// <summary>
        /// Counts the faint timer down and clamps it at 0. S_FuncMain calls it only while
        /// BtlMgr_GetSeq returns 2 and the monster is not off.
        /// </summary>
        private void S_TickTimer() {
            if (this._timerTbl > 0f) {
                this._timerTbl -= this.GetDeltaTime;
                if (this._timerTbl < 0f) {
                    this._timerTbl = 0f;
                }
            }
        }

        private bool S_ChkTimer() {
            return this._timerTbl == 0f;
        }

        /// <summary>
        /// Non-boss behaviour never has a partner. Otherwise it enumerates through
        /// BtlEnm_CallBackEnmByType with S_CallBackGetCombiWork and returns ret_CombiWork when that
        /// call returns nonzero.
        /// </summary>
        private ENM012 S_GetCombiWork() {
            if (!this.S_IsBoss(this._ver)) {
                return null;
            }

            if (this.BtlEnm_CallBackEnmByType(33, new System.Func<int, BattleMonster, bool>(this.S_CallBackGetCombiWork)) != 0) {
                return this.ret_CombiWork;
            }

            return null;
        }

        /// <summary>
        /// Accepts a monster only when cnt is 0 and its mVersion is a boss version other than this
        /// _ver. The cast treats every enumerated monster as an ENM012.
        /// </summary>
        private bool S_CallBackGetCombiWork(int cnt, BattleMonster monster) {
            ENM012 a = (ENM012) monster.Monster;
            if (cnt != 0) {
                return false;
            }

            if (!this.S_IsBoss(a.mVersion)) {
                return false;
            }

            if (a.mVersion == this._ver) {
                return false;
            }

            this.ret_CombiWork = a;
            return true;
        }

        private bool S_IsBoss(int ver) {
            return ver == 2 || ver == 3;
        }

        /// <summary>
        /// Matches monsters with the same mVersion; S_FuncInit requires the enumeration to return
        /// 1.
        /// </summary>
        private bool S_CallBackGetBossNum(int cnt, BattleMonster monster) {
            ENM012 a = (ENM012) monster.Monster;
            if (a.mVersion != this.mVersion) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Loads the animation table, faces the player and decides the behaviour version. A boss
        /// version stays a boss only if the same-version count returns 1 and a partner of the other
        /// boss version is found; otherwise _ver falls back to 1. The _ver 2 boss starts the shared
        /// cycle at step 0 and sets up the boss battle and gauge, and the _ver 3 boss joins it.
        /// </summary>
        private void S_FuncInit() {
            this.BtlEnm_Init();
            this.BtlAnm_SetTable(this.GetAnimTable(), 20);
            this.BtlAnm_SetAnm(0, 0);
            this.BtlEnm_Flip2Ply();
            this._ver = this.mVersion;
            if (this.S_IsBoss(this._ver)) {
                // Only the _ver 2 boss resets the shared step, so the cycle starts once per pair.
                if (this.BtlEnm_CallBackEnmByType(33, new System.Func<int, BattleMonster, bool>(this.S_CallBackGetBossNum)) != 1) {
                    this._ver = 1;
                } else if (this._ver == 2) {
                    this.Enm012_InitBossSeqChgTimer(0);
                }

                if (this._ver == 2 || this._ver == 3) {
                    this._Cmb = this.S_GetCombiWork();
                }

                if (this._Cmb != null) {
                    if (this._ver == 2) {
                        this.BtlMgr_SetBossBattle();
                        this.BtlEnm_EntryGaugeBS();
                    }

                    if (this._ver == 3) {
                        this.BtlMgr_AddBossBattle();
                    }
                } else {
                    this._ver = 1;
                }
            }

            this.S_SetProc(new System.Action(this.S_ProcAppear));
        }

        /// <summary>
        /// Per-frame main. It syncs boss HP, turns pending state requests into procs, ticks the
        /// timers, applies the recoil push and turns _angle. It then runs the shared enemy main and
        /// stores HP for the next frame's damage reading.
        /// </summary>
        private void S_FuncMain() {
            if (this._Cmb != null) {
                this.BtlMgr_GetBossBattleHP();
            }

            // Once past the appear proc, a frame where the monster is off with flag 16 set is
            // skipped, and a pending SPECIAL request is taken with GetRequest.
            if (this._pvProc != new System.Action(this.S_ProcAppear) && this.BtlEnm_IsOff() && this.BtlObj_GetFlag(16u)) {
                if (this.BattleMonster.Request == BattleObject.eRequestType.SPECIAL) {
                    this.BattleMonster.GetRequest();
                }

                return;
            }

            if (this.mNextState != string.Empty) {
                this.mState = this.mNextState;
                switch (this.mState) {
                    case StateDamage: {
                        // Damage is the HP lost since the previous frame. A boss spends it from
                        // the shared step budget and adds it to _faintHP, and crossing 500 starts
                        // the 600-frame faint timer. Example: _faintHP at 350 plus a hit of 200
                        // gives 550, so the timer starts, and S_ProcDamage leads into the faint
                        // when it finishes.
                        int a = this._keepHP - this.BattleMonster.HP;
                        this.BtlCol_Sleep(false);
                        this.S_SetProc(new System.Action(this.S_ProcDamage));
                        if (this.S_IsBoss(this._ver)) {
                            this.Enm012_AddBossSeqChgDmg(a);
                            int b = this._faintHP;
                            this._faintHP += a;
                            if (b < 500 && this._faintHP >= 500) {
                                this.S_ResTimer();
                            }

                            // In step 2 only the boss with RegBack set counts damage toward the
                            // role swap.
                            if (this.Enm012_GetBossSeqID() == 3 && this.RegBack) {
                                this._S_BossFormChgDmg -= a;
                                if (this._S_BossFormChgDmg < 0) {
                                    this._S_BossFormChgDmg = 0;
                                }
                            }
                        }

                        break;
                    }
                   case StateBlow: {
                        this.BtlCol_Sleep(false);
                        this.S_SetProc(new System.Action(this.S_ProcBlow));
                        break;
                    }
                   case StateCatch: {
                        this.BtlCol_Sleep(false);
                        this.S_SetProc(new System.Action(this.S_ProcCatch));
                        break;
                    }
                   case StateThrow: {
                        this.BtlCol_Sleep(false);
                        this.S_SetProc(new System.Action(this.S_ProcRelease));
                        break;
                    }
                   case StateDead: {
                        this.BtlCol_Sleep(true);
                        this.S_SetProc(new System.Action(this.S_ProcDead));
                        break;
                    }
                   case StateSpecial: {
                        this.S_SetProc(new System.Action(this.S_ProcSpecial));
                        break;
                    }
                   default: {
                        break;
                    }
                }

                this.mNextState = string.Empty;
            }

            // Only the _ver 2 boss advances the shared step and the role-swap timer, so each is
            // counted once per frame even with two bosses.
            if (this.BtlMgr_GetSeq() == 2 && !this.BtlEnm_IsOff()) {
                if (this._ver == 2) {
                    this.Enm012_TickBossSeqChgTimer();
                    this._S_BossFormChgTimer -= this.GetDeltaTime;
                    if (this._S_BossFormChgTimer < 0f) {
                        this._S_BossFormChgTimer = 0f;
                    }
                }

                this.S_TickTimer();
            }

            // _HitbackX moves toward 0 by _HitbackAddX, and both clear once it would cross 0.
            // Example: -9 with +0.45 gives -8.55, -8.1 and so on, about 20 pushes totalling
            // roughly 85 units.
            if (!this.BtlEnm_IsOff() && this._HitbackAddX != 0f) {
                this._HitbackX += this._HitbackAddX;
                if (this._HitbackAddX < 0f) {
                    if (this._HitbackX < 0f) {
                        this._HitbackX = 0f;
                        this._HitbackAddX = 0f;
                    }
                } else if (this._HitbackAddX > 0f && this._HitbackX > 0f) {
                    this._HitbackX = 0f;
                    this._HitbackAddX = 0f;
                }

                this._obj_x += this._HitbackX;
            }

            // _angle turns every frame whatever proc runs, so the orbit phases only need to set
            // _adAngle.
            this._angle += this._adAngle;
            this.BtlCol_Sleep(true);
            this.BtlEnm_Main();
            // Must stay after BtlEnm_Main, so the next frame's damage is measured against this
            // frame's final HP.
            this._keepHP = this.BattleMonster.HP;
        }

        /// <summary>
        /// Clips 17 to 19 are drawn with a z offset of 254 and with the shadow hidden.
        /// </summary>
        private void S_FuncDraw() {
            UnityEngine.Vector3 a = UnityEngine.Vector3.zero;
            if (this._anmId >= ENM012_ANM_ID_ATTACK3_1 && this._anmId <= ENM012_ANM_ID_ATTACK3_3) {
                a.z = 254f;
            }

            this.BtlEnm_Draw(a);
            if (this._anmId >= ENM012_ANM_ID_ATTACK3_1 && this._anmId <= ENM012_ANM_ID_ATTACK3_3) {
                this.BattleMonster.HideShadow();
            }
        }

        /// <summary>
        /// Stops every looping sound still held, so none outlives the monster.
        /// </summary>
        private void S_FuncTerm() {
            if (this._SE_012_tornade_start != null) {
                this._SE_012_tornade_start.Stop();
                this._SE_012_tornade_start = null;
            }

            if (this._SE_012_idlestart != null) {
                this._SE_012_idlestart.Stop();
                this._SE_012_idlestart = null;
            }

            if (this._SE_012_movestart != null) {
                this._SE_012_movestart.Stop();
                this._SE_012_movestart = null;
            }
        }

        /// <summary>
        /// Row from mVersion; column 0, 1 or 2 for smoke, wave start or wave loop.
        /// </summary>
        private int GetEffectAnim(int id) {
            return this.S_anmTbl0[this.mVersion, id];
        }

        private void BtlEnm012_Attack0_Smoke() {
            new ENM012.Attack0_Smoke(this);
        }

        private void BtlEnm012_Attack0_Wave() {
            new ENM012.Attack0_Wave(this);
        }

        /// <summary>
        /// Fiber that shows the shared mSmoke sprite at the monster's launch position, raised 48 in
        /// z and flipped for R. It runs the sprite until its clip ends or BtlEnm_IsEffOff is true,
        /// and settle hides the sprite.
        /// </summary>
        private class Attack0_Smoke : Fiber {
            private ENM012 mEnemy;

            private UnityEngine.Vector3 _pos = default(UnityEngine.Vector3);

            public Attack0_Smoke(ENM012 monster) {
                MonsterManager.Instance.FiberManager.Attach(this);
                this.mEnemy = monster;
                this.smoke_init();
                this.Next(0, new System.Action(this.smoke_main));
                this.Next(2, new System.Action(this.smoke_draw));
            }

            protected override void settle() {
                this.smoke_term();
            }

            private void smoke_init() {
                this.mEnemy.BtlAnm_Active(this.mEnemy.mSmoke, true);
                this.mEnemy.BtlAnm_SetAnm(this.mEnemy.mSmoke, this.mEnemy.GetEffectAnim(0), 1, true);
                this.mEnemy.BtlAnm_SetFlipH(this.mEnemy.mSmoke, this.mEnemy.Orient == Rigidbody.ORIENT.R);
                this._pos = this.mEnemy._obj;
                this._pos.z += 48f;
            }

            private void smoke_main() {
                if (this.mEnemy.BtlEnm_IsEffOff() || this.mEnemy.BtlAnm_IsEnd(this.mEnemy.mSmoke)) {
                    this.Kill();
                    return;
                }

                this.mEnemy.BtlAnm_Main(this.mEnemy.mSmoke);
            }

            private void smoke_draw() {
                this.mEnemy.BtlAnm_SetPos(this.mEnemy.mSmoke, this._pos);
                this.mEnemy.BtlEnm_Draw(this.mEnemy.mSmoke);
            }

            private void smoke_term() {
                this.mEnemy.BtlAnm_Active(this.mEnemy.mSmoke, false);
            }
        }

        /// <summary>
        /// Fiber for the travelling wave: it starts 96 from the monster toward the player, 48 above
        /// it, and moves 20.25 per frame placing ENM012_UG_FAR damage. It ends when it leaves the
        /// field, when flag 4 is set on the monster or when BtlEnm_IsEffOff is true, and settle
        /// hides mWave.
        /// </summary>
        private class Attack0_Wave : Fiber {
            private ENM012 mEnemy;

            private UnityEngine.Vector3 _pos = default(UnityEngine.Vector3);

            private UnityEngine.Vector3 _m = default(UnityEngine.Vector3);

            private int _cnt;

            public Attack0_Wave(ENM012 monster) {
                MonsterManager.Instance.FiberManager.Attach(this);
                this.mEnemy = monster;
                this.wave_init();
                this.Next(0, new System.Action(this.wave_main));
                this.Next(2, new System.Action(this.wave_draw));
            }

            protected override void settle() {
                this.wave_term();
            }

            private void wave_init() {
                // BtlMath_LimitMoveByP2Speed_2D writes an offset toward the player, with 96 as its
                // limit, into _pos, and the monster's x and y are added afterwards.
                this.mEnemy.BtlMath_LimitMoveByP2Speed_2D(ref this._pos, (UnityEngine.Vector2) this.mEnemy._obj, (UnityEngine.Vector2) this.mEnemy._ply, 96f);
                this._pos.x += this.mEnemy._obj.x;
                this._pos.y += this.mEnemy._obj.y;
                this._pos.z = this.mEnemy._obj_z + 48f;
                this._m = (UnityEngine.Vector3) this.mEnemy.BtlMath_InclineP2_2D((UnityEngine.Vector2) this.mEnemy._obj, (UnityEngine.Vector2) this.mEnemy._ply, 20.25f);
                this._m.z = 0f;
                // If the step is 1 or less, as when the player stands on the monster, a horizontal
                // step of 20.25 is used instead, negative when facing L.
                if ((double) this._m.magnitude <= 1.0) {
                    if (this.mEnemy.Orient == Rigidbody.ORIENT.L) {
                        this._m.x = -20.25f;
                    } else {
                        this._m.x = 20.25f;
                    }

                    this._m.y = 0f;
                }

                this.mEnemy.BtlAnm_Active(this.mEnemy.mWave, true);
                // The sprite is flipped when the wave travels toward positive x.
                this.mEnemy.BtlAnm_SetFlipH(this.mEnemy.mWave, this._m.x >= 0f);
            }

            private void wave_main() {
                if (this.mEnemy.BtlObj_GetFlag(4u) || this.mEnemy.BtlEnm_IsEffOff()) {
                    this.Kill();
                    return;
                }

                // The first frame plays the start clip once, and the looping clip takes over when
                // it ends.
                if (this._cnt == 0) {
                    ++this._cnt;
                    this.mEnemy.BtlAnm_SetAnm(this.mEnemy.mWave, this.mEnemy.GetEffectAnim(1), 1, true);
                }

                if (this.mEnemy.BtlAnm_IsEnd(this.mEnemy.mWave)) {
                    this.mEnemy.BtlAnm_SetAnm(this.mEnemy.mWave, this.mEnemy.GetEffectAnim(2), 0);
                }

                this._pos += this._m;
                this.mEnemy.BtlDmgEnm_LocateID(DamageParam.eDamageID.ENM012_UG_FAR, this._pos);
                if (!this.mEnemy.BtlFld_PointIn(this._pos)) {
                    this.Kill();
                }
            }

            private void wave_draw() {
                this.mEnemy.BtlAnm_SetPos(this.mEnemy.mWave, this._pos);
                this.mEnemy.BtlAnm_Draw(this.mEnemy.mWave);
            }

            private void wave_term() {
                this.mEnemy.BtlAnm_Active(this.mEnemy.mWave, false);
            }
        }
    }
}
