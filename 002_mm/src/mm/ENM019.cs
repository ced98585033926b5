/*
 * Runs one battle enemy in the UG world that comes in four versions, chosen by a numeric parameter
 * that selects its prefab and animation table. Each instance runs three pipelines: S_FuncMain
 * applies pending state changes and runs the group timers, the proc pipeline runs whichever
 * S_Proc* method S_SetProc installed last, and S_FuncDraw draws the body with per-animation
 * offsets. Instances cooperate by reading and writing each other's fields. One instance times a
 * chain attack, links eligible enemies through _Next and _shotTurn, and S_SyncAttack1 then
 * releases the chain phase by phase. Nested Effect fibers draw the lightning line between each
 * linked pair and place damage along it. Instances also split, spawning a child that starts in
 * S_ProcGrow.
 */
using System;

using UnityEngine;


namespace mm {
    /// <summary>
    /// Behaviour is split across pipeline slots given to Next: MAIN and DRAW are fixed in boot,
    /// while PROC is swapped by S_SetProc. Most procs use _phase for their step and _cnt == 0 to
    /// detect a step's first call. Steps that wait only on an animation bump _cnt once so the setup
    /// does not repeat.
    /// </summary>
    public class ENM019 : Monster {

        /// <summary>
        /// Slot indexes passed to Next. The nested Effect fiber reuses MAIN and DRAW for its own
        /// two pipelines.
        /// </summary>
        private const int PIPELINE_MAIN = 0;
        private const int PIPELINE_PROC = 1;
        private const int PIPELINE_DRAW = 2;

        /// <summary>
        /// Number of AnimSprite pieces each enemy keeps for its chain line. Effect tiles and cycles
        /// through exactly this many.
        /// </summary>
        private const int EFFECT_MAX = 9;

        /// <summary>
        /// Version ids index ENM019_PrefabName directly. GetAnimTable maps VER2 to the b table and
        /// STD_EX to the a table, matching the prefab order.
        /// </summary>
        private const int ENM019_VER_ID_STD = 0;
        private const int ENM019_VER_ID_VER2 = 1;
        private const int ENM019_VER_ID_STD_EX = 2;
        private const int ENM019_VER_ID_VER2_EX = 3;
        private const int ENM019_VER_ID_MAX = 4;

        /// <summary>
        /// Indexes into the active PrefabAnim table, which has ENM019_ANM_ID_MAX entries. _anmId
        /// holds the last one set, and S_FuncDraw and several procs read it back.
        /// </summary>
        private const int ENM019_ANM_ID_IDLE = 0;
        private const int ENM019_ANM_ID_IDLE1 = 1;
        private const int ENM019_ANM_ID_IDLE2 = 2;
        private const int ENM019_ANM_ID_IDLE3 = 3;
        private const int ENM019_ANM_ID_MOVE = 4;
        private const int ENM019_ANM_ID_MOVE1 = 5;
        private const int ENM019_ANM_ID_MOVE2 = 6;
        private const int ENM019_ANM_ID_MOVE3 = 7;
        private const int ENM019_ANM_ID_DAMAGE0 = 8;
        private const int ENM019_ANM_ID_DAMAGE1 = 9;
        private const int ENM019_ANM_ID_DAMAGE2 = 10;
        private const int ENM019_ANM_ID_CATCH0 = 11;
        private const int ENM019_ANM_ID_CATCH1 = 12;
        private const int ENM019_ANM_ID_ATTACK0 = 13;
        private const int ENM019_ANM_ID_ATTACK1 = 14;
        private const int ENM019_ANM_ID_ATTACK2_0 = 15;
        private const int ENM019_ANM_ID_ATTACK2_1 = 16;
        private const int ENM019_ANM_ID_ATTACK2_2 = 17;
        private const int ENM019_ANM_ID_SEGMENT = 18;
        private const int ENM019_ANM_ID_GROW = 19;
        private const int ENM019_ANM_ID_MAX = 20;

        /// <summary>
        /// Inclusive range of the distance from BtlMath_LengthP2_2D that two enemies must keep to
        /// be linked in a chain attack. Pairs closer than 144 or farther than 576 are skipped.
        /// </summary>
        private const float ENM019_LINE_LENGTH_MIN = 144f;
        private const float ENM019_LINE_LENGTH_MAX = 576f;
        /// <summary>
        /// Sideways body slide per update while the catch arm sweeps in S_ProcAttackCatch.
        /// </summary>
        private const float ENM019_ATTACKCATCH_MOVE_SPEED = 1.5f;
        /// <summary>
        /// The split timer limit is 1200 plus Randi(600), re-rolled each time _connect_segTimerCnt
        /// returns to zero.
        /// </summary>
        private const int ENM019_SEGMENT_TIMER = 1200;
        private const int ENM019_SEGMENT_TIMER_RAND = 600;
        /// <summary>
        /// On the first split-move update the body jumps 24 toward the player, then drifts 1.5 per
        /// update while _limit (starting at 48) counts down.
        /// </summary>
        private const float ENM019_SEGMENT_MOVE_OFS = 24f;
        private const float ENM019_SEGMENT_MOVE_SPEED = 1.5f;
        private const int ENM019_SEGMENT_MOVE_LIMIT = 48;
        /// <summary>
        /// A newly spawned child drifts 3 per update away from the player while _limit counts down
        /// from 24.
        /// </summary>
        private const float ENM019_GROW_MOVE_SPEED = 3f;
        private const int ENM019_GROW_MOVE_LIMIT = 24;

        /// <summary>
        /// Timer values are compared with _cnt, which grows by GetDeltaTime. The damage-area sizes
        /// here and for ATT0 are not read elsewhere in this class.
        /// </summary>
        private const int CMN_IDLE1_WAIT_TIMER = 600;
        private const int CMN_IDLE1_WAIT_TIMER_RND = 60;
        private const float CMN_IDLE1_DMG_AREA_W = 72f;
        private const float CMN_IDLE1_DMG_AREA_H = 72f;
        private const float CMN_IDLE1_DMG_AREA_D = 72f;
        /// <summary>
        /// Slow roaming for S_ProcMove0 and the move step of S_ProcAttack0: speed 0.6, heading
        /// re-rolled whenever the truncated _cnt is a multiple of 60, turning by a Randi draw
        /// bounded by ±120 degrees.
        /// </summary>
        private const float CMN_MOVE0_SPEED = 0.6f;
        private const int CMN_MOVE0_MOVE_TIMER = 900;
        private const int CMN_MOVE0_MOVE_TIMER_RND = 60;
        private const int CMN_MOVE0_INTR_TIMER = 60;
        private const int CMN_MOVE0_MOVE_ANGLE = 120;
        /// <summary>
        /// Leap parameters for S_ProcMove1: a horizontal reach of 288 to 384, depth 48 to 96, a
        /// tilt of 14 to 18 degrees, travel at 12 per update, and a fall of 0.6 per update until z
        /// reaches 0.
        /// </summary>
        private const float CMN_MOVE1_SPEED = 12f;
        private const float CMN_MOVE1_FALL_SPEED = 0.6f;
        private const int CMN_MOVE1_MOVE_H_MIN = 288;
        private const int CMN_MOVE1_MOVE_H_MAX = 384;
        private const int CMN_MOVE1_MOVE_V_MIN = 48;
        private const int CMN_MOVE1_MOVE_V_MAX = 96;
        private const int CMN_MOVE1_MOVE_ANGLE_MIN = 14;
        private const int CMN_MOVE1_MOVE_ANGLE_MAX = 18;
        private const float CMN_ATT0_DMG_AREA_W = 72f;
        private const float CMN_ATT0_DMG_AREA_H = 72f;
        private const float CMN_ATT0_DMG_AREA_D = 72f;
        /// <summary>
        /// The group attack timer limit is 420 plus Randi(-60, 60). If the timer expires but no
        /// chain is possible, the count is pulled back by CMN_ATT1_INTR_TIMER_EXT so the check
        /// repeats later.
        /// </summary>
        private const int CMN_ATT1_INTR_TIMER = 420;
        private const int CMN_ATT1_INTR_TIMER_RND = 60;
        private const int CMN_ATT1_INTR_TIMER_EXT = 60;
        /// <summary>
        /// Each chain member waits _shotTurn times this delay before flashing. For example, turn 2
        /// waits 60.
        /// </summary>
        private const int CMN_ATT1_FLASH_DELAY = 30;
        private const int CMN_ATT1_FLASH_FRM = 180;
        private const int CMN_ATT2_RATIO = 20;
        private const int CMN_ATT2_DMG_DELAY = 16;
        /// <summary>
        /// Cap on the split count from S_GetEnm019Num, and the capacity of the candidate arrays in
        /// S_DoAttack1.
        /// </summary>
        private const int CMN_SEG_MAX = 8;
        /// <summary>
        /// Split-move starts once the SEGMENT animation passes this frame. The child is spawned
        /// earlier, at frame 40.
        /// </summary>
        private const int CMN_SEG_BIRTH_FRM = 52;
        /// <summary>
        /// A Randi(100) value below this raises the child's param id by 2.
        /// </summary>
        private const int CMN_SEG_EX_RATIO = 50;

        /// <summary>
        /// Values stored in _req. S_DoAttack1 writes TO_ATT1 into other instances, and the four
        /// chain-eligible procs turn it into S_ProcAttack1.
        /// </summary>
        private const int REQ_ID_NON = 0;
        private const int REQ_ID_TO_ATT1 = 1;
        private const int REQ_ID_ESC_ATT1 = 2;

        private const int IDLE0_PHASE_START = 0;
        private const int IDLE0_PHASE_WAIT = 1;
        private const int IDLE0_PHASE_END = 2;

        private const int IDLE1_PHASE_START = 0;
        private const int IDLE1_PHASE_WAIT = 1;
        private const int IDLE1_PHASE_END = 2;

        private const int MOVE0_PHASE_START = 0;
        private const int MOVE0_PHASE_MOVE = 1;
        private const int MOVE0_PHASE_END = 2;

        private const int MOVE1_PHASE_START = 0;
        private const int MOVE1_PHASE_FLY = 1;
        private const int MOVE1_PHASE_FALL = 2;
        private const int MOVE1_PHASE_END = 3;

        private const int ATT0_PHASE_START = 0;
        private const int ATT0_PHASE_MOVE = 1;
        private const int ATT0_PHASE_END = 2;

        /// <summary>
        /// Chain attack steps. START, SHOT_IN and WAIT each raise _isSync and wait for _isTrig,
        /// which S_SyncAttack1 sets on the whole chain at once.
        /// </summary>
        private const int ATT1_PHASE_START = 0;
        private const int ATT1_PHASE_FLASH_IN = 1;
        private const int ATT1_PHASE_FLASH = 2;
        private const int ATT1_PHASE_SHOT_IN = 3;
        private const int ATT1_PHASE_SHOT = 4;
        private const int ATT1_PHASE_WAIT = 5;
        private const int ATT1_PHASE_END = 6;

        /// <summary>
        /// Catch attack steps. SUCK runs only when the player was grabbed during CATCH; otherwise
        /// TUG goes straight to RETURN.
        /// </summary>
        private const int ATT2_PHASE_START = 0;
        private const int ATT2_PHASE_CATCH = 1;
        private const int ATT2_PHASE_TUG = 2;
        private const int ATT2_PHASE_SUCK = 3;
        private const int ATT2_PHASE_RETURN = 4;
        private const int ATT2_PHASE_END = 5;

        /// <summary>
        /// Cast to int and passed as the eoa argument of BtlAnm_SetAnm.
        /// </summary>
        private enum Reqop {
            REPEAT = 0,
            NON = 1,
        }

        /// <summary>
        /// Parsed from the Version parameter in OnStart. It must be 0 to 3, because it indexes
        /// ENM019_PrefabName and the Effect S_anmTbl rows.
        /// </summary>
        private int mVersion;
        /// <summary>
        /// True only for instances built by the split constructor. S_FuncInit then starts them in
        /// S_ProcGrow instead of S_ProcAppear.
        /// </summary>
        private bool mSegment;
        private int _anmId;
        /// <summary>
        /// Per-step counter reset to 0 by S_SetProc and at every phase change. 0 marks a step's
        /// first update.
        /// </summary>
        private float _cnt;
        private float _limit;
        private int _phase;
        /// <summary>
        /// The proc last installed by S_SetProc. Other instances compare it with a fresh delegate
        /// on themselves, which is equal when target and method match, to learn which proc this
        /// enemy is in.
        /// </summary>
        private System.Action _pvProc;
        /// <summary>
        /// Per-update displacement shared by the move, leap, split and grow procs. Each proc sets
        /// it before use.
        /// </summary>
        private Vector3 _Move;
        /// <summary>
        /// Counts up to _connect_segTimerLimit in S_FuncMain. S_ProcIdleNormal splits once it is
        /// reached. Damage-type procs and a finished split reset it to 0, which also forces a new
        /// limit.
        /// </summary>
        private float _connect_segTimerCnt;
        private int _connect_segTimerLimit;
        /// <summary>
        /// Written by S_DoAttack1 on other instances to pull them into the chain attack.
        /// </summary>
        private int _req;
        /// <summary>
        /// Set while this enemy holds the player in S_ProcAttackCatch. Every interrupting proc
        /// checks it to clear the player's IGNORE flag and PainFrame.
        /// </summary>
        private bool _flag_isCatch;
        /// <summary>
        /// True while this enemy's Effect fiber lives. effect_term clears it, which lets the SHOT
        /// phase pass the trigger to _Next.
        /// </summary>
        private bool _hdlEff;
        /// <summary>
        /// _isSync means this member is waiting at a chain barrier. _isTrig means it has been
        /// released, either by S_SyncAttack1 or by the previous member during SHOT.
        /// </summary>
        private bool _isSync;
        private bool _isTrig;
        /// <summary>
        /// Position in the chain, starting at 0 for the head; -1 means not in a chain. S_FuncInit,
        /// S_CancelAttack1 and the END phase set it back to -1.
        /// </summary>
        private int _shotTurn;
        /// <summary>
        /// Next member of the chain, or null for the last one. The Effect line is drawn from this
        /// enemy to it.
        /// </summary>
        private BattleMonster _Next;
        /// <summary>
        /// Number of suck hits dealt so far. The first three also set the player's PainFrame.
        /// </summary>
        private int _SuckCnt;
        /// <summary>
        /// Sweep angle of the catch arm in degrees, starting at 90 and clamped to 0 to 180.
        /// </summary>
        private int _angle;
        /// <summary>
        /// Heading for roaming, randomised at init, nudged each re-roll in S_ProcMove0 and
        /// S_ProcAttack0, and set to 0 or 180 after a split or grow.
        /// </summary>
        private int _dirAngle;
        /// <summary>
        /// Group chain-attack timer. It is driven only on the instance for which S_IsReqEnm is
        /// true; a limit of 0 means a new limit must be rolled.
        /// </summary>
        private float _g_att1TimerCnt;
        private int _g_att1TimerLimit;
        /// <summary>
        /// One-shot guards so each sound plays once per animation, even though the frame test stays
        /// true on later updates.
        /// </summary>
        private bool _is_SE_019_tentcle_open_start;
        private bool _is_SE_019_tentcle_open_decay;
        private bool _is_segment;
        private bool _is_SE_019_segment_end;

        /// <summary>
        /// Effect sprites created in OnStart and released in OnRelease. They stay inactive except
        /// while an Effect fiber runs.
        /// </summary>
        private AnimSprite[] mEffect = new AnimSprite[ENM019.EFFECT_MAX];

        /// <summary>
        /// Indexed by mVersion; the order b, a, c matches the table choice in GetAnimTable.
        /// </summary>
        private string[] ENM019_PrefabName = new string[] {
            "Prefabs/Enemy/ENM019",
            "Prefabs/Enemy/ENM019b",
            "Prefabs/Enemy/ENM019a",
            "Prefabs/Enemy/ENM019c",
        };

        /// <summary>
        /// Twenty names indexed by the ENM019_ANM_ID constants. The other three tables use the same
        /// index layout with their own prefix.
        /// </summary>
        private string[] ENM019_PrefabAnim = new string[] {
            "ENM019_00_0", "ENM019_00_1", "ENM019_00_2", "ENM019_00_3",
            "ENM019_00_0", "ENM019_01_0", "ENM019_01_1", "ENM019_01_2",
            "ENM019_02_0", "ENM019_02_1", "ENM019_02_2", "ENM019_02_3", "ENM019_02_4",
            "ENM019_00_0", "ENM019_11_0",
            "ENM019_00_0", "ENM019_00_0", "ENM019_00_0",
            "ENM019_20_0", "ENM019_20_1",
        };

        private string[] ENM019a_PrefabAnim = new string[] {
            "ENM019a_00_0", "ENM019a_00_1", "ENM019a_00_2", "ENM019a_00_3",
            "ENM019a_00_0", "ENM019a_01_0", "ENM019a_01_1", "ENM019a_01_2",
            "ENM019a_02_0", "ENM019a_02_1", "ENM019a_02_2", "ENM019a_02_3", "ENM019a_02_4",
            "ENM019a_00_0", "ENM019a_11_0",
            "ENM019a_00_0", "ENM019a_00_0", "ENM019a_00_0",
            "ENM019a_20_0", "ENM019a_20_1",
        };

        private string[] ENM019b_PrefabAnim = new string[] {
            "ENM019b_00_0", "ENM019b_00_1", "ENM019b_00_2", "ENM019b_00_3",
            "ENM019b_00_0", "ENM019b_01_0", "ENM019b_01_1", "ENM019b_01_2",
            "ENM019b_02_0", "ENM019b_02_1", "ENM019b_02_2", "ENM019b_02_3", "ENM019b_02_4",
            "ENM019b_00_0", "ENM019b_11_0",
            "ENM019b_12_0", "ENM019b_12_1", "ENM019b_12_2",
            "ENM019b_20_0", "ENM019b_20_1",
        };

        private string[] ENM019c_PrefabAnim = new string[] {
            "ENM019c_00_0", "ENM019c_00_1", "ENM019c_00_2", "ENM019c_00_3",
            "ENM019c_00_0", "ENM019c_01_0", "ENM019c_01_1", "ENM019c_01_2",
            "ENM019c_02_0", "ENM019c_02_1", "ENM019c_02_2", "ENM019c_02_3", "ENM019c_02_4",
            "ENM019c_00_0", "ENM019c_11_0",
            "ENM019c_12_0", "ENM019c_12_1", "ENM019c_12_2",
            "ENM019c_20_0", "ENM019c_20_1",
        };

        /// <summary>
        /// Per-frame draw offsets read by S_FuncDraw for IDLE1, IDLE3 and ATTACK2_2. Each table
        /// ends with a row whose first value is -1.
        /// </summary>
        private Monster.BTLANM_OFFSET[] ENM019_00_1_Offset = new Monster.BTLANM_OFFSET[] {
            new Monster.BTLANM_OFFSET(14, 0f, 0f),
            new Monster.BTLANM_OFFSET(30, 0f, 1f),
            new Monster.BTLANM_OFFSET(50, 0f, 3f),
            new Monster.BTLANM_OFFSET(58, 0f, 3f),
            new Monster.BTLANM_OFFSET(66, 0f, -2f),
            new Monster.BTLANM_OFFSET(76, 0f, -6f),
            new Monster.BTLANM_OFFSET(88, 0f, -4f),
            new Monster.BTLANM_OFFSET(100, 0f, 0f),
            new Monster.BTLANM_OFFSET(112, 0f, -2f),
            new Monster.BTLANM_OFFSET(130, 0f, 0f),
            new Monster.BTLANM_OFFSET(-1, 0f, 0f),
        };

        private Monster.BTLANM_OFFSET[] ENM019_00_3_Offset = new Monster.BTLANM_OFFSET[] {
            new Monster.BTLANM_OFFSET(16, 0f, 0f),
            new Monster.BTLANM_OFFSET(32, 0f, 0f),
            new Monster.BTLANM_OFFSET(48, 0f, 0f),
            new Monster.BTLANM_OFFSET(68, 0f, 2f),
            new Monster.BTLANM_OFFSET(80, 0f, 8f),
            new Monster.BTLANM_OFFSET(92, 0f, 2f),
            new Monster.BTLANM_OFFSET(104, 0f, -3f),
            new Monster.BTLANM_OFFSET(-1, 0f, 0f),
        };

        private Monster.BTLANM_OFFSET[] ENM019_12_2_Offset = new Monster.BTLANM_OFFSET[] {
            new Monster.BTLANM_OFFSET(9, 0f, 2f),
            new Monster.BTLANM_OFFSET(20, 0f, 4f),
            new Monster.BTLANM_OFFSET(-1, 0f, 0f),
        };

        /// <summary>
        /// Normal spawn: S_FuncInit will start this instance in S_ProcAppear.
        /// </summary>
        public ENM019(int paramId, float x, float y)
            : base(paramId, x, y) {
            this.mSegment = false;
        }

        /// <summary>
        /// Spawn used by S_ProcSegment for a child at the parent's screen position; mSegment routes
        /// it into S_ProcGrow.
        /// </summary>
        public ENM019(int paramId, Vector2 pos, float zoffset)
            : base(paramId, pos.x, pos.y) {
            this.mSegment = true;
        }

        public override void OnInitialize() {
            base.OnInitialize();
        }

        /// <summary>
        /// Gives back the effect sprites entered in OnStart before the base release runs.
        /// </summary>
        public override void OnRelease() {
            for (int i = 0; i < ENM019.EFFECT_MAX; i++) {
                this.BtlAnm_Leave(ref this.mEffect[i]);
            }
            base.OnRelease();
        }

        public override void OnStart() {
            // The version must be parsed before GetPrefabName is used below. A value outside 0 to
            // 3 makes the prefab lookup throw, and a non-numeric one makes int.Parse throw.
            this.mVersion = int.Parse(this.mParam[Params.Member.Version]);
            this.SetVersion(this.mVersion);
            base.OnStart(this.GetPrefabName());
            // All effect sprites come from the enemy's own prefab and start hidden, so Effect only
            // has to activate them.
            for (int i = 0; i < ENM019.EFFECT_MAX; i++) {
                this.BtlAnm_Entry(ref this.mEffect[i], this.GetPrefabName());
                this.BtlAnm_Active(this.mEffect[i], false);
            }
        }

        /// <summary>
        /// Each On* hook only records the target state. S_FuncMain picks it up on its next update
        /// and installs the matching proc.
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
        /// Clears any queued state, runs S_FuncInit (which installs the first proc on the PROC
        /// slot), then wires the fixed MAIN and DRAW pipelines.
        /// </summary>
        protected override void boot() {
            this.mNextState = string.Empty;
            this.S_FuncInit();
            this.Next(ENM019.PIPELINE_MAIN, new System.Action(this.S_FuncMain));
            this.Next(ENM019.PIPELINE_DRAW, new System.Action(this.S_FuncDraw));
        }

        /// <summary>
        /// Runs the empty term hook, then removes the instance from the UG world.
        /// </summary>
        protected override void settle() {
            this.S_FuncTerm();
            global::BattleMonster.RemoveMonster(global::BattleMonster.WORLD_ID.UG, this);
        }

        private string GetPrefabName() {
            return this.ENM019_PrefabName[this.mVersion];
        }

        /// <summary>
        /// Any version not matched above falls through to the c table. OnStart's prefab lookup
        /// would already have failed for values outside 0 to 3.
        /// </summary>
        private string[] GetAnimTable() {
            if (this.mVersion == ENM019.ENM019_VER_ID_STD) {
                return this.ENM019_PrefabAnim;
            }
            else if (this.mVersion == ENM019.ENM019_VER_ID_VER2) {
                return this.ENM019b_PrefabAnim;
            }
            else if (this.mVersion == ENM019.ENM019_VER_ID_STD_EX) {
                return this.ENM019a_PrefabAnim;
            }
            else {
                return this.ENM019c_PrefabAnim;
            }
        }

        /// <summary>
        /// Records the id in _anmId so procs and S_FuncDraw can tell which animation is playing,
        /// then sets the sprite by name from the version's table.
        /// </summary>
        private void BtlAnm_SetAnm(int id, int eoa) {
            this._anmId = id;
            base.BtlAnm_SetAnm(base.mSprite, this.GetAnimTable()[id]);
        }

        /// <summary>
        /// Installs the proc on the PROC pipeline and resets base proc state. It records the
        /// delegate for other instances to inspect, then restarts the proc at phase 0 with a zero
        /// counter so its first-update setup runs.
        /// </summary>
        private void S_SetProc(System.Action pvProc) {
            this.Next(ENM019.PIPELINE_PROC, pvProc);
            base.BtlEnm_InitProc();
            this._pvProc = pvProc;
            this._phase = 0;
            this._cnt = 0.0f;
        }

        /// <summary>
        /// Idle time ran out without an attack: Randi(100) below 60 roams underground, otherwise
        /// the enemy leaps with S_ProcMove1.
        /// </summary>
        private void S_SetProcAction() {
            if (this.Randi(100) < 60) {
                this.S_SetProc(new System.Action(this.S_ProcMove0));
            }
            else {
                this.S_SetProc(new System.Action(this.S_ProcMove1));
            }
        }

        /// <summary>
        /// When S_ChkAttack2 allows a grab, values below 40 pick S_ProcIdle1, 40 to 69 pick
        /// S_ProcAttack0 and the rest pick the catch. Otherwise the split is 60 to Idle1 and the
        /// rest to Attack0.
        /// </summary>
        private void S_SetProcAttack() {
            int r = this.Randi(100);

            if (this.S_ChkAttack2()) {
                if (r < 40) {
                    this.S_SetProc(new System.Action(this.S_ProcIdle1));
                }
                else if (r < 70) {
                    this.S_SetProc(new System.Action(this.S_ProcAttack0));
                }
                else {
                    this.S_SetProc(new System.Action(this.S_ProcAttackCatch));
                }
            }
            else {
                if (r < 60) {
                    this.S_SetProc(new System.Action(this.S_ProcIdle1));
                }
                else {
                    this.S_SetProc(new System.Action(this.S_ProcAttack0));
                }
            }
        }

        /// <summary>
        /// Counts entries whose MonsterId lies in the ENM019 range. An entry that is mid-split
        /// counts twice because it is about to add a child. For example, three enemies with one
        /// splitting give 4, checked against CMN_SEG_MAX.
        /// </summary>
        private int S_GetEnm019Num() {
            int i;
            int num2 = 0;
            i = base.BtlEnm_GetEntryNum();
            while (i != 0) {
                i--;
                BattleMonster obj = base.BtlEnm_GetEntry(i);
                if ((int)obj.MonsterId < (int)global::BattleMonster.MONSTER_ID.ENM019_VER_ID_STD || (int)obj.MonsterId > (int)global::BattleMonster.MONSTER_ID.ENM019_VER_ID_VER2_EX) {
                    continue;
                }
                num2 = num2 + 1;
                ENM019 eNM = (ENM019)obj.Monster;
                if (eNM._pvProc == new System.Action(eNM.S_ProcSegment)) {
                    num2 += 1;
                }
            }
            return num2;
        }

        /// <summary>
        /// True when this enemy's screen position equals that of entry 0 of its own type.
        /// S_FuncMain uses this so that one instance drives the group attack timer.
        /// </summary>
        private bool S_IsReqEnm() {
            BattleMonster monster = base.BtlEnm_GetEntryByType((int)this.BattleMonster.MonsterId, 0);
            return monster.ScreenPosition == this.BattleMonster.ScreenPosition;
        }

        /// <summary>
        /// Each of these four procs checks _req for REQ_ID_TO_ATT1 and moves on to S_ProcAttack1.
        /// An enemy picked while in one of them will join the chain.
        /// </summary>
        private bool S_ChkProcDoAction1(ENM019 enm) {
            return enm._pvProc == new System.Action(enm.S_ProcIdleNormal)
                || enm._pvProc == new System.Action(enm.S_ProcIdle1)
                || enm._pvProc == new System.Action(enm.S_ProcMove0)
                || enm._pvProc == new System.Action(enm.S_ProcAttack0);
        }

        /// <summary>
        /// Link test between two enemies on the distance from BtlMath_LengthP2_2D. Both ends of the
        /// 144 to 576 range are accepted.
        /// </summary>
        private bool S_ChkDoActionLength(ENM019 enm1, ENM019 enm2) {
            float len = base.BtlMath_LengthP2_2D((Vector2)enm1._obj, (Vector2)enm2._obj);
            if (len < ENM019.ENM019_LINE_LENGTH_MIN || len > ENM019.ENM019_LINE_LENGTH_MAX) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// An enemy can take part when it is in a chain-eligible proc and at least one other
        /// STD-type entry is also eligible and within link range of it.
        /// </summary>
        private bool S_ChkDoAttack1Enm(BattleMonster monster) {
            ENM019 enm1 = ((ENM019)monster.Monster);
            int i;
            BattleMonster monster2;
            if (!this.S_ChkProcDoAction1(enm1)) {
                return false;
            }

            i = base.BtlEnm_GetEntryNumByType((int)global::BattleMonster.MONSTER_ID.ENM019_VER_ID_STD);
            while (i != 0) {
                monster2 = base.BtlEnm_GetEntryByType((int)global::BattleMonster.MONSTER_ID.ENM019_VER_ID_STD, --i);
                if (monster2 == monster) {
                    continue;
                }
                ENM019 enm2 = (ENM019)monster2.Monster;
                if (!this.S_ChkProcDoAction1(enm2)) {
                    continue;
                }
                if (this.S_ChkDoActionLength(enm1, enm2)) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns false as soon as any STD-type entry is already in S_ProcAttack1, so a new chain
        /// cannot start while one runs. Otherwise it is true if any entry has a partner.
        /// </summary>
        private bool S_ChkDoAttack1EnmAll() {
            bool r = false;
            int i;
            BattleMonster monster;
            i = base.BtlEnm_GetEntryNumByType((int)global::BattleMonster.MONSTER_ID.ENM019_VER_ID_STD);
            while (i != 0) {
                monster = base.BtlEnm_GetEntryByType((int)global::BattleMonster.MONSTER_ID.ENM019_VER_ID_STD, --i);
                ENM019 enm = (ENM019)monster.Monster;
                if (enm._pvProc == new System.Action(enm.S_ProcAttack1)) return false;

                if (this.S_ChkDoAttack1Enm(monster)) {
                    r = true;
                }
            }
            return r;
        }

        /// <summary>
        /// Builds one chain. It collects every eligible enemy, starts at a random one, then
        /// repeatedly gives the current enemy its turn number, removes it from the pool, and links
        /// it through _Next to a random remaining enemy within range. The chain ends when no such
        /// enemy is left.
        /// </summary>
        private void S_DoAttack1() {
            int i = 0, j;
            BattleMonster monster;
            // Both lists hold CMN_SEG_MAX entries, so the number of candidates must not exceed
            // that.
            BattleMonster[] mList = new BattleMonster[ENM019.CMN_SEG_MAX];
            int mListLen = 0;
            BattleMonster[] mList2 = new BattleMonster[ENM019.CMN_SEG_MAX];
            int mListLen2 = 0;
            int shotCnt = 0;

            // ターゲット候補
            i = base.BtlEnm_GetEntryNumByType((int)global::BattleMonster.MONSTER_ID.ENM019_VER_ID_STD);
            while (i != 0) {
                monster = base.BtlEnm_GetEntryByType((int)global::BattleMonster.MONSTER_ID.ENM019_VER_ID_STD, --i);
                if (this.S_ChkDoAttack1Enm(monster)) {
                    mList[mListLen++] = monster;
                }
            }
            // A chain needs a start and at least one partner; with fewer than 2 candidates nothing
            // is changed.
            if (mListLen < 2) return;

            monster = mList[this.Randi(mListLen)];
            // The loop runs until _Next is set to null below. Turns count up from 0, so the head
            // has _shotTurn 0 and S_SyncAttack1 finds the chain from it.
            while (monster) {
                ENM019 enm = (ENM019)monster.Monster;
                enm._req = ENM019.REQ_ID_TO_ATT1;
                enm._shotTurn = shotCnt;
                monster.SetFlag(BattleObject.eFlag.HITBACK_OFF);
                // Finds the current enemy's slot and shifts later entries down over it. If it is
                // the last entry the shift loop does nothing and the null store below clears its
                // slot.
                for (j = 0; j < mListLen - 1; j++) {
                    if (mList[j] == monster) break;
                }
                for (; j < mListLen - 1; j++) {
                    mList[j] = mList[j + 1];
                }
                mList[mListLen - 1] = null;
                mListLen--;
                // Only enemies not yet in the chain and within link range of the current one can
                // follow it. For example, with A, C left and only C in range, C becomes _Next.
                mListLen2 = 0;
                for (j = 0; j < mListLen; j++) {
                    if (this.S_ChkDoActionLength(enm, (ENM019)mList[j].Monster)) {
                        mList2[mListLen2++] = mList[j];
                    }
                }
                // Chain members resist catch and blow. S_FuncMain skips the blow proc while
                // RegBlow is set.
                monster.RegCatch = true;
                monster.RegBlow = true;
                if (mListLen2 != 0) {
                    monster = enm._Next = mList2[this.Randi(mListLen2)];
                }
                else {
                    monster = enm._Next = null;
                }
                shotCnt++;
            }
        }

        /// <summary>
        /// A barrier for the chain: it finds the head (turn 0) among STD-type entries. If every
        /// member reached through _Next has _isSync set, it clears _isSync and sets _isTrig on all
        /// of them in the same update.
        /// </summary>
        private void S_SyncAttack1() {
            BattleMonster monster = null, monster2;

            int i;
            bool r = false;
            ENM019 enm;
            i = base.BtlEnm_GetEntryNumByType((int)global::BattleMonster.MONSTER_ID.ENM019_VER_ID_STD);
            while (i != 0) {
                monster = base.BtlEnm_GetEntryByType((int)global::BattleMonster.MONSTER_ID.ENM019_VER_ID_STD, --i);
                // With no head found, nothing in a chain is waiting, so the barrier returns.
                if (((ENM019)monster.Monster)._shotTurn == 0) {
                    r = true;
                    break;
                }
            }
            if (!r) {
                return;
            }
            // The first walk only checks; flags are changed in the second walk, so a partly synced
            // chain stays untouched.
            monster2 = monster;
            while (monster2) {
                enm = (ENM019)monster2.Monster;
                if (!enm._isSync) {
                    return;
                }
                monster2 = enm._Next;
            }
            monster2 = monster;
            while (monster2) {
                enm = (ENM019)monster2.Monster;
                enm._isSync = false;
                enm._isTrig = true;
                monster2 = enm._Next;
            }
        }

        /// <summary>
        /// Unwinds a chain after one member is interrupted. Any STD-type entry in S_ProcAttack1 or
        /// holding a turn loses its sync flags, turn, catch and blow registration and no-hitback
        /// flag. S_ProcAttack1 treats the -1 turn as an interruption.
        /// </summary>
        private void S_CancelAttack1() {
            int i = base.BtlEnm_GetEntryNumByType((int)global::BattleMonster.MONSTER_ID.ENM019_VER_ID_STD);
            while (i != 0) {
                BattleMonster monster = base.BtlEnm_GetEntryByType((int)global::BattleMonster.MONSTER_ID.ENM019_VER_ID_STD, --i);
                ENM019 enm = (ENM019)monster.Monster;
                if (enm._pvProc == new System.Action(enm.S_ProcAttack1) || enm._shotTurn != -1) {
                    enm._isSync = false;
                    enm._isTrig = false;
                    enm._shotTurn = -1;
                    enm.RegCatch = false;
                    enm.RegBlow = false;
                    enm.BtlObj_ResFlag((uint)BattleObject.eFlag.HITBACK_OFF);
                    if (enm._pvProc == new System.Action(enm.S_ProcAttack1) && enm._shotTurn != -1) {
                        enm._req = ENM019.REQ_ID_ESC_ATT1;
                    }
                }
            }
        }

        /// <summary>
        /// Runs the base appearance routine until it reports completion, then enters the normal
        /// idle.
        /// </summary>
        private void S_ProcAppear() {
            if (!base.BtlEnm_ProcAppear()) {
                this.S_SetProc(new System.Action(this.S_ProcIdleNormal));
            }
        }

        // 攻撃パターンの1つ捕獲攻撃を出していいか判定する
        private bool S_ChkAttack2() {
            int i;
            BattleMonster monster;
            Vector2 vecTHdt;
            float degTH;
            Vector2 vecTHrf;
            float lenHdt;
            float lenHrf;

            // Only VER2 and VER2_EX can grab, and only when no STD-type entry is already in
            // S_ProcAttackCatch, so at most one grab runs at a time.
            if (this.mVersion != ENM019.ENM019_VER_ID_VER2 && this.mVersion != ENM019.ENM019_VER_ID_VER2_EX)
                return false;
            i = this.BtlEnm_GetEntryNumByType((int)global::BattleMonster.MONSTER_ID.ENM019_VER_ID_STD);
            while (i != 0) {
                monster = this.BtlEnm_GetEntryByType((int)global::BattleMonster.MONSTER_ID.ENM019_VER_ID_STD, --i);
                ENM019 enm = (ENM019)monster.Monster;
                if (enm._pvProc == new System.Action(enm.S_ProcAttackCatch)) {
                    return false;
                }
            }

            // Direction to the player in degrees, wrapped into 0 to 360 by the two loops. For
            // example, -90 becomes 270.
            vecTHdt = this._ply - this._obj;
            degTH = base.BtlMath_RadToDeg(Mathf.Atan2(vecTHdt.y, vecTHdt.x));
            for (; degTH < 0.0f; degTH += 360.0f) { }
            for (; degTH > 360.0f; degTH -= 360.0f) { }
            // Angles strictly between 185.625 and 354.375 are rejected. For example, 90 passes and
            // 270 fails.
            if (degTH > 185.625f && degTH < 354.375f) {
                return false;
            }
            // The player must be no farther than the point that BtlMath_Ellipse_Deg gives for that
            // angle with 288 and 0.25. That is the same shape, with a smaller radius, as the reach
            // swept in the CATCH phase.
            vecTHrf = this.BtlMath_Ellipse_Deg(degTH, 288.0f, 0.25f);
            lenHdt = this.BtlMath_LengthP2_2D(Vector2.zero, vecTHdt);
            lenHrf = this.BtlMath_LengthP2_2D(Vector2.zero, vecTHrf);
            if (lenHdt > lenHrf) {
                return false;
            }
            return true;
        }

        /// <summary>通常の待機動作。</summary>
        private void S_ProcIdleNormal() {
            // Splitting is checked first and only for versions below STD_EX. It needs the split
            // timer to have run out and the doubled split count to stay under CMN_SEG_MAX. The
            // enemy then ignores hits and resists catch and blow while splitting.
            this.BtlEnm_Flip2PlyReverse();
            if (this.mVersion < ENM019.ENM019_VER_ID_STD_EX && this._connect_segTimerCnt >= this._connect_segTimerLimit) {
                if (this.S_GetEnm019Num() < ENM019.CMN_SEG_MAX) {
                    this.BtlObj_SetFlag((uint)BattleObject.eFlag.IGNORE);
                    this.RegCatch = true;
                    this.RegBlow = true;
                    this.S_SetProc(new System.Action(this.S_ProcSegment));
                    return;
                }
            }
            // A pending chain request beats the normal idle timer, so a linked enemy joins
            // S_ProcAttack1 without waiting.
            if (this._req == ENM019.REQ_ID_TO_ATT1) {
                // 攻撃要請に基づき全体攻撃開始
                this._req = ENM019.REQ_ID_NON;
                this.S_SetProc(new System.Action(this.S_ProcAttack1));
                return;
            }

            // First update: wakes collision, which S_ProcAttackCatch put to sleep, and takes the
            // idle length from BtlEnm_GetFrq.
            if (this._cnt == 0.0f) {
                this.BtlAnm_SetAnm(ENM019.ENM019_ANM_ID_IDLE, (int)Reqop.REPEAT);
                this.BtlCol_Sleep(false);
                this._limit = this.BtlEnm_GetFrq();
            }
            // When idle ends, BtlEnm_IsFrqAtk chooses between the attack picker and the movement
            // picker. The counter only grows on updates where idle continues.
            if (this._cnt >= this._limit) {
                if (this.BtlEnm_IsFrqAtk()) {
                    this.S_SetProcAttack();
                }
                else {
                    this.S_SetProcAction();
                }
            }
            else {
                this._cnt += this.GetDeltaTime;
            }
        }

        /// <summary>地面待機。</summary>
        private void S_ProcIdle1() {
            // A chain request skips straight to END so the closing animation plays before the
            // chain starts.
            if (this._req == ENM019.REQ_ID_TO_ATT1 && this._phase != ENM019.IDLE1_PHASE_END) {
                this._phase = ENM019.IDLE1_PHASE_END;
                this._cnt = 0.0f;
            }
            this.BtlEnm_Flip2PlyReverse();
            switch (this._phase) {
            case ENM019.IDLE1_PHASE_START:
                if (this._cnt == 0.0f) {
                    this._cnt++;
                    this.BtlAnm_SetAnm(ENM019.ENM019_ANM_ID_IDLE1, (int)Reqop.NON);
                    this._is_SE_019_tentcle_open_start = false;
                }
                // The open sound plays once, the first update at or past animation frame 66.
                if (this.BtlAnm_GetFrame() >= 66) {
                    if (!this._is_SE_019_tentcle_open_start) {
                        this._is_SE_019_tentcle_open_start = true;
                        this.BtlSnd_PlaySE_Disp(SoundManager.eSELabel.SE_019_tentcle_open_start, this._obj_x);
                    }
                }
                if (this.BtlAnm_IsEnd()) {
                    this._phase = ENM019.IDLE1_PHASE_WAIT;
                    this._cnt = 0.0f;
                }
                break;

            case ENM019.IDLE1_PHASE_WAIT:
                if (this._cnt == 0.0f) {
                    this.BtlAnm_SetAnm(ENM019.ENM019_ANM_ID_IDLE2, (int)Reqop.REPEAT);
                    // The wait length is CMN_IDLE1_WAIT_TIMER plus a Randi draw with the bounds
                    // written here.
                    this._limit = ENM019.CMN_IDLE1_WAIT_TIMER + this.Randi(-ENM019.CMN_IDLE1_WAIT_TIMER, ENM019.CMN_IDLE1_WAIT_TIMER);
                    this._is_SE_019_tentcle_open_decay = false;
                }
                if (this.BtlAnm_GetFrame() >= 16) {
                    if (!this._is_SE_019_tentcle_open_decay) {
                        this._is_SE_019_tentcle_open_decay = true;
                        this.BtlSnd_PlaySE_Disp(SoundManager.eSELabel.SE_019_tentcle_open_decay, this._obj_x);
                    }
                }
                // When the ENM019_UG_IDLE damage locate returns 1, the counter jumps to the limit
                // so the enemy closes on this same update.
                if (this.BtlDmgEnm_LocateID(DamageParam.eDamageID.ENM019_UG_IDLE, this._obj) == 1) {
                    this._cnt = this._limit;
                }
                if (this._cnt >= this._limit) {
                    this._phase = ENM019.IDLE1_PHASE_END;
                    this._cnt = 0.0f;
                }
                else {
                    this._cnt += this.GetDeltaTime;
                }
                break;

            case ENM019.IDLE1_PHASE_END:
                if (this._cnt == 0.0f) {
                    this._cnt++;
                    this.BtlAnm_SetAnm(ENM019.ENM019_ANM_ID_IDLE3, (int)Reqop.NON);
                }
                if (this.BtlAnm_IsEnd()) {
                    // Either a chain request that came in during the wait, or a return to normal
                    // idle once IDLE3 has played.
                    if (this._req == ENM019.REQ_ID_TO_ATT1) {
                        // 攻撃要請に基づき全体攻撃開始
                        this._req = ENM019.REQ_ID_NON;
                        this.S_SetProc(new System.Action(this.S_ProcAttack1));
                    }
                    else {
                        this.S_SetProc(new System.Action(this.S_ProcIdleNormal));
                    }
                }
                break;
            }
        }

        /// <summary>地中から地中へ移動。</summary>
        private void S_ProcMove0() {
            // As in S_ProcIdle1, a chain request cuts the roam short. END here plays no animation
            // and leaves at once.
            if (this._req == ENM019.REQ_ID_TO_ATT1 && this._phase != ENM019.MOVE0_PHASE_END) {
                this._phase = ENM019.MOVE0_PHASE_END;
                this._cnt = 0.0f;
            }

            switch (this._phase) {
            case ENM019.MOVE0_PHASE_START:
                this.BtlAnm_SetAnm(ENM019.ENM019_ANM_ID_MOVE, (int)Reqop.REPEAT);
                this._phase = ENM019.MOVE0_PHASE_MOVE;
                this._cnt = 0.0f;
                break;

            case ENM019.MOVE0_PHASE_MOVE:
                if (this._cnt == 0.0f) {
                    // The roam length is CMN_MOVE0_MOVE_TIMER plus a Randi draw with the bounds
                    // written here.
                    this._limit = ENM019.CMN_MOVE0_MOVE_TIMER + this.Randi(-ENM019.CMN_MOVE0_MOVE_TIMER_RND, ENM019.CMN_MOVE0_MOVE_TIMER);
                }
                // The heading is re-rolled when the truncated counter is a multiple of 60,
                // including the first update where it is 0. The sprite is flipped to face the
                // move.
                if ((int)this._cnt % ENM019.CMN_MOVE0_INTR_TIMER == 0) {
                    this._dirAngle += this.Randi(-ENM019.CMN_MOVE0_MOVE_ANGLE, ENM019.CMN_MOVE0_MOVE_ANGLE);
                    this._Move = this.BtlMath_Circle_Deg(this._dirAngle, ENM019.CMN_MOVE0_SPEED);
                    this.BtlEnm_SetFlipH(this._Move.x < 0.0f);
                }
                this._obj_x += this._Move.x;
                this._obj_y += this._Move.y;
                if (this._cnt >= this._limit) {
                    this._phase = ENM019.MOVE0_PHASE_END;
                    this._cnt = 0.0f;
                }
                else {
                    this._cnt += this.GetDeltaTime;
                }
                break;

            case ENM019.MOVE0_PHASE_END:
                if (this._req == ENM019.REQ_ID_TO_ATT1) {
                    // 攻撃要請に基づき全体攻撃開始
                    this._req = ENM019.REQ_ID_NON;
                    this.S_SetProc(new System.Action(this.S_ProcAttack1));
                }
                else {
                    this.S_SetProc(new System.Action(this.S_ProcIdleNormal));
                }
                break;
            }
        }

        /// <summary>地中から地上へ移動。</summary>
        private void S_ProcMove1() {
            // Rolls the leap once on the first update. It also turns gravity off so that the
            // enemy's z can be driven directly until END turns it back on.
            BattleField.ClipMoveField field = BattleField.GetBattleField.GetClipField();
            Vector3 vect;
            float rad = 0.0f;
            float dlt = 0.0f;

            switch (this._phase) {
            case ENM019.MOVE1_PHASE_START:
                if (this._cnt == 0.0f) {
                    this._cnt++;
                    this.BtlAnm_SetAnm(ENM019.ENM019_ANM_ID_MOVE1, (int)Reqop.NON);
                    rad = this.Randi(ENM019.CMN_MOVE1_MOVE_H_MIN, ENM019.CMN_MOVE1_MOVE_H_MAX);
                    dlt = this.Randi(ENM019.CMN_MOVE1_MOVE_V_MIN, ENM019.CMN_MOVE1_MOVE_V_MAX);
                    int ang = this.Randi(ENM019.CMN_MOVE1_MOVE_ANGLE_MIN, ENM019.CMN_MOVE1_MOVE_ANGLE_MAX);
                    // Within 384 of the left clip edge the angle is negated. Within 384 of the
                    // right edge 180 is added. Otherwise a coin flip picks one of the two.
                    if (this._obj_x < field.ClipLeft + ENM019.CMN_MOVE1_MOVE_H_MAX) {
                        ang = -ang;
                    }
                    else if (this._obj_x > field.ClipRight - ENM019.CMN_MOVE1_MOVE_H_MAX) {
                        ang += 180;
                    }
                    else {
                        if (this.Randi(2) == 0) {
                            ang += 180;
                        }
                        else {
                            ang = -ang;
                        }
                    }

                    // The circle vector's y part becomes the z component and y is replaced by
                    // -dlt, so the leap combines the tilted horizontal reach with a depth shift.
                    vect = this.BtlMath_Circle_Deg(ang, rad);
                    vect.z = -vect.y;
                    vect.y = -dlt;

                    // Travel time is length / 12, and _Move spreads the whole vector over it. For
                    // example, a length of 360 gives a limit of 30 and _Move equal to vect / 30.
                    float len = this.BtlMath_LengthP2_3D(Vector3.zero, vect);
                    float tm = len / ENM019.CMN_MOVE1_SPEED;
                    this._limit = tm;
                    this._Move = vect / tm;
                    this.BtlEnm_SetFlipH(this._Move.x < 0.0f); // 左右反転
                    this.BtlEnm_SetGvaEnable(false);
                }

                if (this.BtlAnm_IsEnd()) {
                    this._phase = ENM019.MOVE1_PHASE_FLY;
                    this._cnt = 0.0f;
                }
                break;

            case ENM019.MOVE1_PHASE_FLY:
                if (this._cnt == 0.0f) {
                    this.BtlAnm_SetAnm(ENM019.ENM019_ANM_ID_MOVE2, (int)Reqop.NON);
                    this.BtlSnd_PlaySE_Disp(SoundManager.eSELabel.SE_019_move, this._obj_x);
                }
                this._obj += this._Move;
                if (this._cnt >= this._limit) {
                    this._phase = ENM019.MOVE1_PHASE_FALL;
                    this._cnt = 0.0f;
                }
                else {
                    this._cnt += this.GetDeltaTime;
                }
                break;

            // MOVE3 plays first. Once it ends, the idle animation takes over, and only from then
            // does z drop by 0.6 per update, clamped at 0 to finish.
            case ENM019.MOVE1_PHASE_FALL:
                if (this._cnt == 0.0f) {
                    this._cnt++;
                    this.BtlAnm_SetAnm(ENM019.ENM019_ANM_ID_MOVE3, (int)Reqop.NON);
                }
                if (this._anmId == ENM019.ENM019_ANM_ID_MOVE3) {
                    if (this.BtlAnm_IsEnd()) {
                        this.BtlAnm_SetAnm(ENM019.ENM019_ANM_ID_IDLE, (int)Reqop.REPEAT);
                    }
                }
                else {
                    this._obj_z -= ENM019.CMN_MOVE1_FALL_SPEED;
                }
                if (this._obj_z <= 0.0f) {
                    this._obj_z = 0.0f;
                    this._phase = ENM019.MOVE1_PHASE_END;
                    this._cnt = 0.0f;
                }
                break;

            case ENM019.MOVE1_PHASE_END:
                // Restores the gravity disabled in START before handing back to idle.
                this.BtlEnm_SetGvaEnable(true);
                this.S_SetProc(new System.Action(this.S_ProcIdleNormal));
                break;
            }
        }

        /// <summary>地上の放射状攻撃（単体）。</summary>
        private void S_ProcAttack0() {
            // A chain request cuts the attack short, like S_ProcIdle1, so the enemy closes before
            // joining the chain.
            if(this._req == ENM019.REQ_ID_TO_ATT1 && this._phase != ENM019.ATT0_PHASE_END) {
                this._phase = ENM019.ATT0_PHASE_END;
                this._cnt = 0.0f;
            }

            switch (this._phase) {
            case ENM019.ATT0_PHASE_START:
                if (this._cnt == 0.0f) {
                    this._cnt++;
                    this.BtlAnm_SetAnm(ENM019.ENM019_ANM_ID_IDLE1, (int)Reqop.NON);
                    this._is_SE_019_tentcle_open_start = false;
                }
                if (this.BtlAnm_GetFrame() >= 66) {
                    if(!this._is_SE_019_tentcle_open_start) {
                        this._is_SE_019_tentcle_open_start = true;
                        this.BtlSnd_PlaySE_Disp(SoundManager.eSELabel.SE_019_tentcle_open_start, this._obj_x);
                    }
                }
                if (this.BtlAnm_IsEnd()) {
                    this._phase = ENM019.ATT0_PHASE_MOVE;
                    this._cnt = 0.0f;
                }
                break;

            case ENM019.ATT0_PHASE_MOVE:
                // Opens and roams at once, using the same timer, heading re-roll and speed as
                // S_ProcMove0.
                if (this._cnt == 0.0f) {
                    this.BtlAnm_SetAnm(ENM019.ENM019_ANM_ID_IDLE2, (int)Reqop.REPEAT);
                    this._limit = ENM019.CMN_MOVE0_MOVE_TIMER + this.Randi(-ENM019.CMN_MOVE0_MOVE_TIMER_RND, ENM019.CMN_MOVE0_MOVE_TIMER);
                    this._is_SE_019_tentcle_open_decay = false;
                }
                if (this.BtlAnm_GetFrame() >= 16) {
                    if (!this._is_SE_019_tentcle_open_decay) {
                        this._is_SE_019_tentcle_open_decay = true;
                        this.BtlSnd_PlaySE_Disp(SoundManager.eSELabel.SE_019_tentcle_open_decay, this._obj_x);
                    }
                }
                if ((int)this._cnt % ENM019.CMN_MOVE0_INTR_TIMER == 0) {
                    this._dirAngle += this.Randi(-ENM019.CMN_MOVE0_MOVE_ANGLE, ENM019.CMN_MOVE0_MOVE_ANGLE);
                    this._Move = this.BtlMath_Circle_Deg(this._dirAngle, ENM019.CMN_MOVE0_SPEED);
                    this.BtlEnm_SetFlipH(this._Move.x < 0.0f);
                }
                this._obj_x += this._Move.x;
                this._obj_y += this._Move.y;

                // A damage locate that returns 1 while open starts the closing animation; after
                // IDLE3 ends the enemy keeps roaming with IDLE on repeat.
                if (this._anmId == ENM019.ENM019_ANM_ID_IDLE2
                    && this.BtlDmgEnm_LocateID(DamageParam.eDamageID.ENM019_UG_IDLE, this._obj) == 1) {
                        this.BtlAnm_SetAnm(ENM019.ENM019_ANM_ID_IDLE3, (int)Reqop.NON);
                }

                if (this._anmId == ENM019.ENM019_ANM_ID_IDLE3 && this.BtlAnm_IsEnd()) {
                    this.BtlAnm_SetAnm(ENM019.ENM019_ANM_ID_IDLE, (int)Reqop.REPEAT);
                }

                if (this._cnt >= this._limit) {
                    this._phase = ENM019.ATT0_PHASE_END;
                    this._cnt = 0.0f;
                }
                else {
                    this._cnt += this.GetDeltaTime;
                }
                break;

            case ENM019.ATT0_PHASE_END:
                if (this._cnt == 0.0f) {
                    this._cnt++;
                    if (this._anmId != ENM019.ENM019_ANM_ID_IDLE3) {
                        this.BtlAnm_SetAnm(ENM019.ENM019_ANM_ID_IDLE3, (int)Reqop.NON);
                    }
                }

                // Leaves when it has already closed (IDLE) or when the IDLE3 started here or
                // during MOVE finishes.
                if (this._anmId == ENM019.ENM019_ANM_ID_IDLE || this.BtlAnm_IsEnd()) {
                    if (this._req == ENM019.REQ_ID_TO_ATT1) {
                        // 攻撃要請に基づき全体攻撃開始
                        this._req = ENM019.REQ_ID_NON;
                        this.S_SetProc(new System.Action(this.S_ProcAttack1));
                    }
                    else {
                        this.S_SetProc(new System.Action(this.S_ProcIdleNormal));
                    }
                }
                break;
            }
        }

        /// <summary>地上の放射状攻撃（全体）。</summary>
        private void S_ProcAttack1() {
            bool req = false;

            // An escape request or an interrupted chain (turn -1) both force END. The turn check
            // waits until the current animation has ended or IDLE is showing.
            if (this._req == ENM019.REQ_ID_ESC_ATT1) {
                this._req = ENM019.REQ_ID_NON;
                req = true;
            }
            /* 外部要因(ダメージ受..)その他想定外の中断とみなす */
            if (this._shotTurn == -1 && this._phase != ENM019.ATT1_PHASE_END) {
                if (this._anmId == ENM019.ENM019_ANM_ID_IDLE || this.BtlAnm_IsEnd()) {
                    req = true;
                }
            }
            if (req && this._phase != ENM019.ATT1_PHASE_END) {
                this._phase = ENM019.ATT1_PHASE_END;
                this._cnt = 0.0f;
            }

            switch(this._phase) {
            // Every member starts by raising _isSync and slowing its gravity state. When
            // S_SyncAttack1 sees the whole chain waiting it sets _isTrig, and all members enter
            // FLASH_IN on the same update.
            case ENM019.ATT1_PHASE_START:
                if (this._cnt == 0.0f) {
                    this._cnt++;
                    this._isSync = true;
                    this._isTrig = false;
                    this.BtlAnm_SetAnm(ENM019.ENM019_ANM_ID_IDLE, (int)Reqop.REPEAT);
                    this.BtlEnm_SetFlag(MonsterParam.STAT_GVASLOWER);
                }
                if (this._isTrig) {
                    this._phase = ENM019.ATT1_PHASE_FLASH_IN;
                    this._cnt = 0.0f;
                    this._isSync = false;
                    this._isTrig = false;
                }
                break;

            case ENM019.ATT1_PHASE_FLASH_IN:
                if(this._cnt == 0.0f) {
                    // The flash is staggered by chain position. For example, turn 0 flashes at
                    // once and turn 3 after 90.
                    this._limit = this._shotTurn * ENM019.CMN_ATT1_FLASH_DELAY;
                }
                if (this._cnt >= this._limit) {
                    this._phase = ENM019.ATT1_PHASE_FLASH;
                    this._cnt = 0.0f;
                }
                else {
                    this._cnt += this.GetDeltaTime;
                }
                break;

            case ENM019.ATT1_PHASE_FLASH:
                if (this._cnt == 0.0f) {
                    this._cnt++;
                    this.BtlAnm_SetAnm(ENM019.ENM019_ANM_ID_ATTACK1, (int)Reqop.NON);
                    this.BtlSnd_PlaySE_Disp(SoundManager.eSELabel.SE_019_slowflash, this._obj_x);
                }
                if (this.BtlAnm_IsEnd()) {
                    this._phase = ENM019.ATT1_PHASE_SHOT_IN;
                    this._cnt = 0.0f;
                }
                break;

            case ENM019.ATT1_PHASE_SHOT_IN:
                // Second barrier: members raise _isSync after their flash. When released, only the
                // head keeps _isTrig, so the shot starts at turn 0.
                if (this._cnt == 0.0f) {
                    this._cnt++;
                    this._isSync = true;
                    this._isTrig = false;
                }
                if (this._isTrig) {
                    this._isSync = false;
                    this._isTrig = false;
                    this._phase = ENM019.ATT1_PHASE_SHOT;
                    this._cnt = 0.0f;
                    if (this._shotTurn == 0) {
                        this._isTrig = true;
                    }
                }
                break;

            case ENM019.ATT1_PHASE_SHOT:
                if (this._isTrig == false) {
                    break;
                }
                // A member with a next link spawns one Effect for the line to it, once. _hdlEff
                // stays set until that effect ends.
                if (this._cnt == 0.0f && this._Next != null) {
                    this._cnt++;
                    this.BtlEnm019_Eff();
                    this._hdlEff = true;
                }
                // Once the line is gone, or at once for the last member, the trigger passes to
                // _Next. The shot runs down the chain one link at a time.
                if (this._hdlEff == false) {
                    if (this._Next != null) {
                        ((ENM019)this._Next.Monster)._isTrig = true;
                    }
                    this._isTrig = false;
                    this._phase = ENM019.ATT1_PHASE_WAIT;
                    this._cnt = 0.0f;
                }
                break;

            // Third barrier: S_SyncAttack1 releases the chain only after every member, the tail
            // included, has shot and reached WAIT.
            case ENM019.ATT1_PHASE_WAIT:
                if (this._cnt == 0.0f) {
                    this._cnt++;
                    this._isSync = true;
                    this._isTrig = false;
                }
                if (this._isTrig) {
                    this._phase = ENM019.ATT1_PHASE_END;
                    this._cnt = 0.0f;
                    this._isSync = false;
                    this._isTrig = false;
                }
                break;

            case ENM019.ATT1_PHASE_END:
                // Clears every flag set for the chain: IGNORE, no-hitback, catch and blow
                // registration, the gravity flag, and the turn. This lets the enemy take part in a
                // later chain.
                this.BtlObj_ResFlag((uint)BattleObject.eFlag.IGNORE);
                this.BtlObj_ResFlag((uint)BattleObject.eFlag.HITBACK_OFF);
                this.RegCatch = false;
                this.RegBlow = false;
                this.BtlEnm_ResFlag(MonsterParam.STAT_GVASLOWER);
                this._isSync = false;
                this._isTrig = false;
                this._shotTurn = -1;
                this._req = ENM019.REQ_ID_NON;
                this.S_SetProc(new System.Action(this.S_ProcIdleNormal));
                break;
            }
        }

        /// <summary>空中捕獲攻撃。</summary>
        private void S_ProcAttackCatch() {
            // Starts the grab with collision asleep and the sprite turned by
            // BtlEnm_Flip2PlyReverse. S_ProcIdleNormal wakes collision again on its first update.
            BattlePlayer player = BattlePlayer.GetBattlePlayer;

            switch (this._phase) {
            case ENM019.ATT2_PHASE_START:
                if (this._cnt == 0.0f) {
                    this.BtlAnm_SetAnm(ENM019.ENM019_ANM_ID_ATTACK2_0, (int)Reqop.NON);
                    this.BtlCol_Sleep(true);
                    this.BtlEnm_Flip2PlyReverse();
                }
                // A fixed wind-up of 27 before the arm starts to sweep.
                if (this._cnt >= 27.0f) {
                    this._phase = ENM019.ATT2_PHASE_CATCH;
                    this._cnt = 0.0f;
                }
                else {
                    this._cnt += this.GetDeltaTime;
                }
                break;

            case ENM019.ATT2_PHASE_CATCH:
                if (this._cnt == 0.0f) {
                    this.BtlSnd_PlaySE_Disp(SoundManager.eSELabel.SE_019_needleB01, this._obj_x);
                    // The arm sweeps 3 degrees per update from 90 toward 180 when facing R, or
                    // toward 0 when facing L. For example, after 30 updates it sits at the limit
                    // and stays there.
                    this._angle = 90;
                }
                if (this.Orient == Rigidbody.ORIENT.R) {
                    this._angle += 3;
                    if (this._angle > 180) {
                        this._angle = 180;
                    }
                }
                else {
                    this._angle -= 3;
                    if (this._angle < 0) {
                        this._angle = 0;
                    }
                }
                // The body slides 1.5 per update in the opposite sense to the orientation label.
                if (this.Orient == Rigidbody.ORIENT.L) {
                    this._obj_x += ENM019.ENM019_ATTACKCATCH_MOVE_SPEED;
                }
                else {
                    this._obj_x -= ENM019.ENM019_ATTACKCATCH_MOVE_SPEED;
                }
                // Arm tip: the point from BtlMath_Ellipse_Deg at the sweep angle with 336 and
                // 0.25, offset by the body position.
                Vector3 vec = this.BtlMath_Ellipse_Deg(this._angle, 336.0f, 0.25f);
                vec += this._obj;
                float len = this.BtlMath_LengthP2_2D(player.ScreenPosition, (Vector2)vec);
                // A catch happens once, when the tip comes within 72 of the player and
                // BtlObj_IsInvalid rejects the player. It damages the player and makes the player
                // IGNORE further hits.
                if (this._flag_isCatch == true || len < 72.0f) {
                    if (this._flag_isCatch == false && !this.BtlObj_IsInvalid((BattleObject)player)) {
                        this._flag_isCatch = true;
                        this.BtlSnd_PlaySE_Disp(SoundManager.eSELabel.SE_019_needleA, this._obj_x);
                        player.SetRequest(BattleObject.eRequestType.DAMAGE);
                        player.PainFrame = 2.0f;
                        player.SetFlag(BattleObject.eFlag.IGNORE);
                    }
                    // While caught, the player is pinned to the arm tip each update and the aim
                    // follows.
                    player.ScreenPosition = (Vector2)vec;
                    this.BtlFld_SetAim(player.ScreenPosition);						//エイム
                }
                // The sweep lasts 31 before the tug.
                if (this._cnt >= 31.0f) {
                    this._phase = ENM019.ATT2_PHASE_TUG;
                    this._cnt = 0.0f;
                }
                else {
                    this._cnt += this.GetDeltaTime;
                }
                break;

            case ENM019.ATT2_PHASE_TUG:
                if (this._cnt == 0.0f) {
                    this._cnt++;
                    vec = this._obj;
                    if (this.Orient == Rigidbody.ORIENT.L) {
                        vec.x += 24.0f;
                    }
                    else {
                        vec.x -= 24.0f;
                    }
                    this._Move = this.BtlMath_InclineP2_2D((Vector2)this._ply, (Vector2)vec, 24.0f);
                }
                // A caught player is held 264 away from the body until animation frame 7, then 24
                // until frame 15, then on the body. The side follows the orientation.
                if (this._flag_isCatch == true) {
                    float val = 0.0f;
                    if (this.Orient == Rigidbody.ORIENT.L) {
                        val = 1.0f;
                    }
                    else {
                        val = -1.0f;
                    }
                    if (this.BtlAnm_GetFrame() < 7) {
                        val *= 264.0f;
                    }
                    else if (this.BtlAnm_GetFrame() < 15) {
                        val *= 24.0f;
                    }
                    else {
                        val *= 0.0f;
                    }
                    vec = this._obj;
                    vec.x += val;
                    player.ScreenPosition = (Vector2)vec;
                    this.BtlFld_SetAim(player.ScreenPosition);						//エイム
                }

                // TUG has no animation of its own and ends with ATTACK2_0 from START. Without a
                // catch, SUCK is skipped.
                if (this.BtlAnm_IsEnd()) {
                    if (this._flag_isCatch == true) {
                        this._phase = ENM019.ATT2_PHASE_SUCK;
                    }
                    else {
                        this._phase = ENM019.ATT2_PHASE_RETURN;
                    }
                    this._cnt = 0.0f;
                }
                break;

            case ENM019.ATT2_PHASE_SUCK:
                // Plays the suck animation and starts the hit count at 0.
                if (this._cnt == 0.0f) {
                    this._cnt++;
                    this.BtlAnm_SetAnm(ENM019.ENM019_ANM_ID_ATTACK2_1, (int)Reqop.NON);
                    this._SuckCnt = 0;
                }
                int frm = this.BtlAnm_GetFrame();
                // Hits land on these four animation frames only.
                if(frm == 4
                    || frm == 25
                    || frm == 56
                    || frm == 123) {
                    this.BtlSnd_PlaySE_Disp(SoundManager.eSELabel.SE_019_needleB02, this._obj_x);
                    if (this._flag_isCatch == true) {
                        // IGNORE is cleared just before the direct damage and set again after, so
                        // each hit lands while the hold continues.
                        player.DeleteFlag(BattleObject.eFlag.IGNORE);
                        this.BtlDmgEnm_DirectPlyID(DamageParam.eDamageID.ENM019_UG_SUCK, this._obj);
                        // Only the first three hits set PainFrame; the fourth deals damage without
                        // it.
                        if (this._SuckCnt < 3) {
                            player.PainFrame = 3.0f;
                        }
                        player.SetFlag(BattleObject.eFlag.IGNORE); // これ無いと継続しない
                        this._SuckCnt++;
                        // After each hit the player is moved onto the body.
                        player.ScreenPosition = (Vector2)this._obj;
                    }
                }
                if (this.BtlAnm_IsEnd()) {
                    this._phase = ENM019.ATT2_PHASE_RETURN;
                    this._cnt = 0.0f;
                }
                break;

            case ENM019.ATT2_PHASE_RETURN:
                if(this._cnt == 0.0f) {
                    this._cnt++;
                    this.BtlAnm_SetAnm(ENM019.ENM019_ANM_ID_ATTACK2_2, (int)Reqop.NON);
                }
                if (this.BtlAnm_IsEnd()) {
                    this._phase = ENM019.ATT2_PHASE_END;
                    this._cnt = 0.0f;
                }
                break;

            case ENM019.ATT2_PHASE_END:
                // Frees a still-held player before returning to idle.
                if (this._flag_isCatch == true) {
                    this._flag_isCatch = false;
                    player.DeleteFlag(BattleObject.eFlag.IGNORE);
                }
                this.S_SetProc(new System.Action(this.S_ProcIdleNormal));
                break;
            }
        }

        /// <summary>
        /// Split: plays SEGMENT and spawns one child at frame 40. Past CMN_SEG_BIRTH_FRM the parent
        /// jumps 24 toward the player and drifts 1.5 per update while _limit counts down from 48.
        /// With a delta of 1 that is 24 + 72 = 96 in total.
        /// </summary>
        private void S_ProcSegment() {
            if (this._cnt == 0.0f) {
                this._cnt++;
                this.BtlAnm_SetAnm(ENM019.ENM019_ANM_ID_SEGMENT, (int)Reqop.NON);
                this._limit = ENM019.ENM019_SEGMENT_MOVE_LIMIT;
                this._is_segment = false;
                this._Move = Vector3.zero;
            }
            if (this.BtlAnm_GetFrame() > ENM019.CMN_SEG_BIRTH_FRM) {
                // _Move was zeroed on the first update, so the jump and the choice of side happen
                // only once.
                if(this._Move == Vector3.zero) {
                    if(this._obj_x < this._ply_x) {
                        this._obj_x += ENM019.ENM019_SEGMENT_MOVE_OFS;
                        this._Move.x = ENM019.ENM019_SEGMENT_MOVE_SPEED;
                    }
                    else {
                        this._obj_x -= ENM019.ENM019_SEGMENT_MOVE_OFS;
                        this._Move.x = -ENM019.ENM019_SEGMENT_MOVE_SPEED;
                    }
                }
                if (this._limit > 0.0f) {
                    this._obj_x += this._Move.x;
                    this._limit -= this.GetDeltaTime;
                }
            }
            if (this.BtlAnm_GetFrame() >= 40) {
                if (!this._is_segment) {
                    this._is_segment = true;
                    Monster mons;
                    int monsterid = this.mParamID;
                    // Raises the child's param id by 2 when Randi(100) is below CMN_SEG_EX_RATIO.
                    if (this.Randi(100) < ENM019.CMN_SEG_EX_RATIO) {
                        monsterid += 2;
                    }
                    // The child uses the split constructor, so it ignores hits, resists catch and
                    // blow, and starts in S_ProcGrow.
                    mons = new ENM019(monsterid, this.BattleMonster.ScreenPosition, this.BattleMonster.ZOffset);
                    global::BattleMonster.SetMonster(global::BattleMonster.WORLD_ID.UG, mons);
                }
            }

            if (this.BtlAnm_IsEnd()) {
                // Restarts the split timer and clears the hit and catch exemptions set when the
                // split began.
                this._connect_segTimerCnt = 0.0f;
                this._dirAngle = (this._obj_x < 0.0f) ? 0 : 180;
                this.BtlObj_ResFlag((uint)BattleObject.eFlag.IGNORE);
                this.RegCatch = false;
                this.RegBlow = false;
                this.S_SetProc(new System.Action(this.S_ProcIdleNormal));
            }
        }

        /// <summary>
        /// A child's entry proc: it drifts 3 per update away from the player for 24 (72 in total
        /// with a delta of 1) while the parent moves toward the player, so the two separate.
        /// </summary>
        private void S_ProcGrow() {
            if (this._cnt == 0.0f) {
                this._cnt++;
                this.BtlAnm_SetAnm(ENM019.ENM019_ANM_ID_GROW, (int)Reqop.NON);
                this.BtlSnd_PlaySE_Disp(SoundManager.eSELabel.SE_019_segment_start, this._obj_x);
                if (this._obj_x < this._ply_x) {
                    this._Move.x = -ENM019.ENM019_GROW_MOVE_SPEED;
                }
                else {
                    this._Move.x = ENM019.ENM019_GROW_MOVE_SPEED;
                }
                this._limit = ENM019.ENM019_GROW_MOVE_LIMIT;
                this._is_SE_019_segment_end = false;
            }
            if (this._limit > 0.0f) {
                this._obj_x += this._Move.x;
                this._limit -= this.GetDeltaTime;
            }
            // The end sound plays once at animation frame 62 or later.
            if (this.BtlAnm_GetFrame() >= 62) {
                if(!this._is_SE_019_segment_end) {
                    this._is_SE_019_segment_end = true;
                    this.BtlSnd_PlaySE_Disp(SoundManager.eSELabel.SE_019_segment_end, this._obj_x);
                }
            }
            if (this.BtlAnm_IsEnd()) {
                // Clears the exemptions S_FuncInit set for a split spawn and hands over to normal
                // idle.
                this._dirAngle = (this._obj_x < 0.0f) ? 180 : 0;
                this.BtlObj_ResFlag((uint)BattleObject.eFlag.IGNORE);
                this.RegCatch = false;
                this.RegBlow = false;
                this.S_SetProc(new System.Action(this.S_ProcIdleNormal));
            }
        }

        /// <summary>
        /// Every interrupting proc starts by releasing a held player and resetting the split timer.
        /// It then undoes gravity changes and cancels the whole chain if this enemy was requested
        /// for it or held a turn.
        /// </summary>
        private void S_ProcDamage() {
            if (this._cnt == 0.0f) {
                this._cnt++;
                if (this._flag_isCatch == true) {
                    this._flag_isCatch = false;
                    BattlePlayer.GetBattlePlayer.DeleteFlag(BattleObject.eFlag.IGNORE);
                    BattlePlayer.GetBattlePlayer.PainFrame = 0.0f;
                }
                this._connect_segTimerCnt = 0.0f;
                this.BtlEnm_SetGvaEnable(true);
                this.BtlEnm_ResFlag(MonsterParam.STAT_GVASLOWER);
                if (this._req == ENM019.REQ_ID_TO_ATT1 || this._shotTurn != -1) {
                    this.S_CancelAttack1();
                }
            }
            // The base damage routine runs until it returns false, then normal idle resumes.
            if (!this.BtlEnm_ProcDamage(ENM019.ENM019_ANM_ID_DAMAGE0)) {
                this.S_SetProc(new System.Action(this.S_ProcIdleNormal));
            }
        }

        /// <summary>
        /// Same entry cleanup as S_ProcDamage, plus clearing IGNORE.
        /// </summary>
        private void S_ProcBlow() {
            if (this._cnt == 0.0f) {
                this._cnt++;
                if (this._flag_isCatch == true) {
                    this._flag_isCatch = false;
                    BattlePlayer.GetBattlePlayer.DeleteFlag(BattleObject.eFlag.IGNORE);
                    BattlePlayer.GetBattlePlayer.PainFrame = 0.0f;
                }
                this._connect_segTimerCnt = 0.0f;
                this.BtlEnm_SetGvaEnable(true);
                this.BtlObj_ResFlag((uint)BattleObject.eFlag.IGNORE);
                this.BtlEnm_ResFlag(MonsterParam.STAT_GVASLOWER);
                if (this._req == ENM019.REQ_ID_TO_ATT1 || this._shotTurn != -1) {
                    this.S_CancelAttack1();
                }
            }
            // Returns to idle when the base blow routine is done.
            if (!this.BtlEnm_ProcBlow(ENM019.ENM019_ANM_ID_CATCH0)) {
                this.S_SetProc(new System.Action(this.S_ProcIdleNormal));
            }
        }

        /// <summary>
        /// Same entry cleanup. When the base catch routine finishes it hands over to S_ProcRelease
        /// rather than idle.
        /// </summary>
        private void S_ProcCatch() {
            if (this._cnt == 0.0f) {
                this._cnt++;
                if (this._flag_isCatch == true) {
                    this._flag_isCatch = false;
                    BattlePlayer.GetBattlePlayer.DeleteFlag(BattleObject.eFlag.IGNORE);
                    BattlePlayer.GetBattlePlayer.PainFrame = 0.0f;
                }
                this._connect_segTimerCnt = 0.0f;
                this.BtlEnm_SetGvaEnable(true);
                this.BtlObj_ResFlag((uint)BattleObject.eFlag.IGNORE);
                this.BtlEnm_ResFlag(MonsterParam.STAT_GVASLOWER);
                if (this._req == ENM019.REQ_ID_TO_ATT1 || this._shotTurn != -1) {
                    this.S_CancelAttack1();
                }
            }
            if (!this.BtlEnm_ProcCatch(ENM019.ENM019_ANM_ID_CATCH0)) {
                this.S_SetProc(new System.Action(this.S_ProcRelease));
            }
        }

        /// <summary>
        /// Entered after a catch or directly on a throw; repeats the cleanup before the base
        /// release routine.
        /// </summary>
        private void S_ProcRelease() {
            if (this._cnt == 0.0f) {
                this._cnt++;
                if (this._flag_isCatch == true) {
                    this._flag_isCatch = false;
                    BattlePlayer.GetBattlePlayer.DeleteFlag(BattleObject.eFlag.IGNORE);
                    BattlePlayer.GetBattlePlayer.PainFrame = 0.0f;
                }
                this._connect_segTimerCnt = 0.0f;
                this.BtlEnm_SetGvaEnable(true);
                this.BtlObj_ResFlag((uint)BattleObject.eFlag.IGNORE);
                this.BtlEnm_ResFlag(MonsterParam.STAT_GVASLOWER);
                if (this._req == ENM019.REQ_ID_TO_ATT1 || this._shotTurn != -1) {
                    this.S_CancelAttack1();
                }
            }
            if (!this.BtlEnm_ProcRelease(ENM019.ENM019_ANM_ID_CATCH0)) {
                this.S_SetProc(new System.Action(this.S_ProcIdleNormal));
            }
        }

        /// <summary>
        /// Same cleanup without re-enabling gravity. When the base death routine ends the instance
        /// is killed.
        /// </summary>
        private void S_ProcDead() {
            if (this._cnt == 0.0f) {
                this._cnt++;
                if (this._flag_isCatch == true) {
                    this._flag_isCatch = false;
                    BattlePlayer.GetBattlePlayer.DeleteFlag(BattleObject.eFlag.IGNORE);
                    BattlePlayer.GetBattlePlayer.PainFrame = 0.0f;
                }
                this._connect_segTimerCnt = 0.0f;
                this.BtlObj_ResFlag((uint)BattleObject.eFlag.IGNORE);
                this.BtlEnm_ResFlag(MonsterParam.STAT_GVASLOWER);
                if (this._req == ENM019.REQ_ID_TO_ATT1 || this._shotTurn != -1) {
                    this.S_CancelAttack1();
                }
            }
            if (!this.BtlEnm_ProcDead()) {
                this.Kill();
            }
        }

        /// <summary>
        /// Releases a held player and clears IGNORE, then runs the base special routine until it
        /// ends.
        /// </summary>
        private void S_ProcSpecial() {
            if (this._cnt == 0.0f) {
                this._cnt++;
                if (this._flag_isCatch == true) {
                    this._flag_isCatch = false;
                    BattlePlayer.GetBattlePlayer.DeleteFlag(BattleObject.eFlag.IGNORE);
                    BattlePlayer.GetBattlePlayer.PainFrame = 0.0f;
                }
                this._connect_segTimerCnt = 0.0f;
                this.BtlEnm_SetGvaEnable(true);
                this.BtlObj_ResFlag((uint)BattleObject.eFlag.IGNORE);
            }
            if (!this.BtlEnm_ProcSpecial(0, ENM019.ENM019_ANM_ID_CATCH0)) {
                this.S_SetProc(new System.Action(this.S_ProcIdleNormal));
            }
        }

        /// <summary>
        /// Only IDLE1, IDLE3 and ATTACK2_2 have offset tables; every other animation is drawn with
        /// no offset.
        /// </summary>
        private void S_FuncDraw() {
            Vector3 vectOffset = Vector3.zero;

            switch (this._anmId) {
            case ENM019.ENM019_ANM_ID_IDLE1: vectOffset = base.BtlAnm_GetOffset(this.ENM019_00_1_Offset); break;
            case ENM019.ENM019_ANM_ID_IDLE3: vectOffset = base.BtlAnm_GetOffset(this.ENM019_00_3_Offset); break;
            case ENM019.ENM019_ANM_ID_ATTACK2_2: vectOffset = base.BtlAnm_GetOffset(this.ENM019_12_2_Offset); break;
            }

            base.BtlEnm_Draw(vectOffset);
        }

        /// <summary>共通初期化。</summary>
        private void S_FuncInit() {
            // Resets the group chain timer so an instance driving it rolls a new limit.
            this._g_att1TimerCnt = 0.0f;
            this._g_att1TimerLimit = 0;

            base.BtlEnm_Init();
            // Registers the version's table before the first BtlAnm_SetAnm, which indexes it.
            base.BtlAnm_SetTable(this.GetAnimTable(), ENM019.ENM019_ANM_ID_MAX);
            this.BtlAnm_SetAnm(ENM019.ENM019_ANM_ID_IDLE, (int)Reqop.REPEAT);
            // Starts outside any chain and with no request, which S_CancelAttack1 and
            // S_ProcAttack1 rely on.
            this._shotTurn = -1;
            this._req = ENM019.REQ_ID_NON;

            this._dirAngle = this.Randi(360);

            // A normal spawn plays its appearance. A split child ignores hits and resists catch
            // and blow until S_ProcGrow ends.
            if (this.mSegment == false) {
                this.S_SetProc(new System.Action(S_ProcAppear));
            }
            else {
                this.BtlObj_SetFlag((uint)BattleObject.eFlag.IGNORE);
                this.RegCatch = true;
                this.RegBlow = true;
                this.S_SetProc(new System.Action(this.S_ProcGrow));
            }

        }

        /// <summary>共通メイン。</summary>
        private void S_FuncMain() {
            // While the enemy is off and in the special proc, nothing in this update runs, not
            // even pending states or timers.
            if (this.BtlEnm_IsOff() && this._pvProc == new System.Action(S_ProcSpecial)) return;

            // Applies one queued state per update and replaces the running proc. The switch
            // handles StateDamage, StateBlow, StateCatch, StateThrow, StateDead and StateSpecial.
            if (this.mNextState != string.Empty) {
                this.mState = this.mNextState;
                switch (this.mState) {
                case ENM019.StateDamage:
                    this.BtlCol_Sleep(false);
                    this.S_SetProc(new System.Action(this.S_ProcDamage));
                    break;
                case ENM019.StateBlow:
                    // With RegBlow set (chain member or splitting), a blow does not change proc;
                    // it only clears HITSTOP_2 and zeroes gravity.
                    if (this.RegBlow == false) {
                        this.BtlCol_Sleep(false);
                        this.S_SetProc(new System.Action(this.S_ProcBlow));
                    }
                    else {
                        this.BtlObj_ResFlag((uint)BattleObject.eFlag.HITSTOP_2);
                        this.BattleMonster.Gravity = 0.0f;
                    }
                    break;
                case ENM019.StateCatch:
                    this.BtlCol_Sleep(false);
                    this.S_SetProc(new System.Action(this.S_ProcCatch));
                    break;
                case ENM019.StateThrow:
                    this.BtlCol_Sleep(false);
                    this.S_SetProc(new System.Action(this.S_ProcRelease));
                    break;
                case ENM019.StateDead:
                    this.BtlCol_Sleep(true);
                    this.S_SetProc(new System.Action(this.S_ProcDead));
                    break;
                case ENM019.StateSpecial:
                    this.S_SetProc(new System.Action(this.S_ProcSpecial));
                    break;
                }
                this.mNextState = string.Empty;
            }
            base.BtlEnm_Main();

            // The split and chain timers run only during the BATTLE flow and while the enemy is
            // not off.
            if (this.BtlMgr_GetSeq() == (int)BattleManager.FLOW.BATTLE) {
                if (this.BtlEnm_IsOff()) return;

                // A zero count means a fresh timer, so a new limit of 1200 plus Randi(600) is
                // rolled. The count stops at the limit until something resets it.
                if (this._connect_segTimerCnt == 0.0f) {
                    this._connect_segTimerLimit = ENM019.ENM019_SEGMENT_TIMER + this.Randi(ENM019.ENM019_SEGMENT_TIMER_RAND);
                }
                if (this._connect_segTimerCnt < this._connect_segTimerLimit) {
                    this._connect_segTimerCnt += this.GetDeltaTime;
                }
                // Only the instance chosen by S_IsReqEnm runs the group timer, so one instance
                // drives chain starts and the barrier.
                if (this.S_IsReqEnm()) {
                    if (this._g_att1TimerLimit == 0) {
                        this._g_att1TimerCnt = 0.0f; // 時間調整
                        this._g_att1TimerLimit = ENM019.CMN_ATT1_INTR_TIMER + this.Randi(-ENM019.CMN_ATT1_INTR_TIMER_RND, ENM019.CMN_ATT1_INTR_TIMER_RND);
                    }
                    // Time accrues only while a chain is possible.
                    if (this.S_ChkDoAttack1EnmAll() && this._g_att1TimerCnt < this._g_att1TimerLimit) {
                        this._g_att1TimerCnt += this.GetDeltaTime;
                    }
                    // At the limit a chain starts if still possible and the limit is cleared for a
                    // new roll; otherwise the count is pulled back by 60 and tried again later.
                    if (this._g_att1TimerCnt >= this._g_att1TimerLimit) {
                        if (this.S_ChkDoAttack1EnmAll()) {
                            this._g_att1TimerLimit = 0;
                            this.S_DoAttack1();
                        }
                        else {
                            this._g_att1TimerCnt -= ENM019.CMN_ATT1_INTR_TIMER_EXT;
                        }
                    }
                    // Runs the chain barrier every update, independent of the timer.
                    this.S_SyncAttack1();
                }
            }
        }

        private void S_FuncTerm() {
        }

        /// <summary>
        /// Creates the line effect from this enemy to its next chain member. The caller checks that
        /// _Next is not null.
        /// </summary>
        private void BtlEnm019_Eff() {
            new ENM019.Effect(this, (ENM019)this._Next.Monster);
        }

        /// <summary>
        /// A self-running fiber for one chain link. A leading point runs from this enemy to the
        /// next in the first half of its life, then a trailing point follows. Meanwhile it damages
        /// along the span and tiles the owner's effect sprites over it.
        /// </summary>
        private class Effect : Fiber {

            const int ANM_ID_EFF1 = 0;
            const int ANM_ID_EFF2 = 1;
            const int ANM_ID_EFF3 = 2;

            const int ANM_ID_MAX = 3;

            /// <summary>
            /// The line is raised 96 above the ground; 96 is also the length of one full sprite
            /// tile.
            /// </summary>
            const float CMN_EFF_LINE_OFF = 96.0f;
            /// <summary>
            /// Damage is placed along the line every 8 updates.
            /// </summary>
            const int CMN_EFF_DMG_DELAY = 8;

            const float LINE_SPEED = 12.0f;

            ENM019 mEnemy;
            ENM019 mNext;

            /// <summary>
            /// Row per version, column per sprite slot i % 3, giving the animation id each effect
            /// sprite plays.
            /// </summary>
            private int[,] S_anmTbl = new int[,] {
                {ENM019.ENM019_ANM_ID_ATTACK0, ENM019.ENM019_ANM_ID_ATTACK1, ENM019.ENM019_ANM_ID_ATTACK2_0},
                {ENM019.ENM019_ANM_ID_ATTACK0, ENM019.ENM019_ANM_ID_ATTACK1, ENM019.ENM019_ANM_ID_ATTACK2_0},
                {ENM019.ENM019_ANM_ID_ATTACK0, ENM019.ENM019_ANM_ID_ATTACK1, ENM019.ENM019_ANM_ID_ATTACK2_0},
                {ENM019.ENM019_ANM_ID_ATTACK0, ENM019.ENM019_ANM_ID_ATTACK1, ENM019.ENM019_ANM_ID_ATTACK2_0},
            };

            int _cnt = 0;
            int _limit;
            int _phase = 0;
            /// <summary>
            /// Update at which the leading point snaps to the end and the trailing point starts
            /// moving.
            /// </summary>
            int _boder;
            /// <summary>
            /// _posPrev is the leading end and _posNext the trailing end; both start at the owner.
            /// </summary>
            Vector3 _posSt, _posEnd, _posPrev, _posNext, _add;
            float _angle;

            public Effect(ENM019 monster, ENM019 next)
                : base() {
                // Attaching to the shared fiber manager is what makes it run; the constructor then
                // sets up positions and wires MAIN and DRAW.
                MonsterManager.Instance.FiberManager.Attach(this);
                this.mEnemy = monster;
                this.mNext = next;
                effect_init();
                this.Next(ENM019.PIPELINE_MAIN, new System.Action(this.effect_main));
                this.Next(ENM019.PIPELINE_DRAW, new System.Action(this.effect_draw));
            }

            protected override void settle() {
                this.effect_term();
            }

            /// <summary>
            /// Takes both end points at creation; the line does not follow later moves of either
            /// enemy.
            /// </summary>
            private void effect_init() {
                this._posSt = mEnemy._obj;
                this._posEnd = mNext._obj;
                this._posPrev = this._posSt;
                this._posNext = this._posSt;

                {
                    Vector3 vectSt = this._posSt, vectEnd = this._posEnd, vect;

                    // The angle is taken in screen space, with height folded into y and lifted by
                    // the line offset, pointing from the next enemy back to this one.
                    vectSt.y -= vectSt.z + ENM019.Effect.CMN_EFF_LINE_OFF; vectSt.z = 0.0f;
                    vectEnd.y -= vectEnd.z + ENM019.Effect.CMN_EFF_LINE_OFF; vectEnd.z = 0.0f;
                    vect = vectSt - vectEnd;
                    this._angle = mEnemy.BtlMath_RadToDeg(Mathf.Atan2(vect.y, vect.x));
                }

                {
                    // Depth is weighted double when measuring. Life is length / 12 + 1. For
                    // example, a length of 240 gives 21 updates, _boder 10 and a step of one
                    // 10.5th of the span.
                    UnityEngine.Vector3 vect = this._posEnd - this._posSt;
                    UnityEngine.Vector3 vectA = new UnityEngine.Vector3(vect.x, vect.y * 2.0f, vect.z);
                    float len = mEnemy.BtlMath_LengthP2_3D(Vector3.zero, vectA);
                    float tm = len / ENM019.Effect.LINE_SPEED + 1.0f;
                    this._boder = (int)(tm / 2.0f);
                    this._limit = (int)tm;
                    this._add = vect / (tm / 2.0f);
                }

                // Activates all nine sprites, cycling their animations through the three ids of
                // this version's row.
                for (int i = 0; i < ENM019.EFFECT_MAX; i++) {
                    mEnemy.BtlAnm_Active(mEnemy.mEffect[i], true);
                    mEnemy.BtlAnm_SetAnm(mEnemy.mEffect[i], S_anmTbl[mEnemy.mVersion, i % ENM019.Effect.ANM_ID_MAX], true);
                }
            }
            /// <summary>
            /// Ends early when BtlEnm_IsEffOff reports true; settle still runs effect_term in that
            /// case.
            /// </summary>
            private void effect_main() {
                if (mEnemy.BtlEnm_IsEffOff()) {
                    this.Kill();
                    return;
                }
                if (this._cnt == 0) {
                    mEnemy.BtlSnd_PlaySE_Disp(SoundManager.eSELabel.SE_019_dengeki, mEnemy._obj_x);
                }

                // At the border the leading point snaps exactly to the end, absorbing the rounding
                // of the step. After that only the trailing point moves.
                if (this._cnt == this._boder) {
                    this._posPrev = this._posEnd;
                }
                if (this._cnt < this._boder) {
                    this._posPrev += this._add;
                }
                else {
                    this._posNext += this._add;
                }
                // Places ENM019_UG_LINE damage locators at steps of 48 along the current span,
                // using its larger axis as the divisor. For example, a larger axis of 200 gives
                // points at 0, 48, 96, 144 and 192.
                if (this._cnt % ENM019.Effect.CMN_EFF_DMG_DELAY == 0) {
                    Vector3 vect = this._posNext - this._posPrev;
                    int len1 = System.Math.Abs((int)vect.x + 1);
                    int len2 = System.Math.Abs((int)vect.y + 1);
                    int len3 = (len1 > len2) ? len1 : len2;

                    for (int pos = 0; pos < len3 + 15; pos += 48) {
                        Vector3 vecTmp = vect * (float)pos / (float)(len3) + this._posPrev;
                        vecTmp.z = ENM019.Effect.CMN_EFF_LINE_OFF; // 地面を元の高さにして、固定の高さを加算する
                        mEnemy.BtlDmgEnm_LocateID(DamageParam.eDamageID.ENM019_UG_LINE, vecTmp);
                    }
                }

                for (int i = 0; i < ENM019.EFFECT_MAX; i++) {
                    mEnemy.BtlAnm_Main(mEnemy.mEffect[i]);
                }
                // The post-increment compares the old count, so the fiber lives for _limit + 1
                // updates, from 0 through _limit.
                if (this._cnt++ >= this._limit) {
                    this.Kill();
                }
            }
            /// <summary>
            /// Hides every sprite, then lays tiles along the span in screen space. Full 96-long
            /// tiles come first, then one tile scaled to the remainder. For example, a span of 250
            /// gives tiles at 0 and 96, then one at 192 scaled 58/96.
            /// </summary>
            private void effect_draw() {
                float pos_now = 0.0f, pos_add = 0.0f;
                int effIdx = 0;
                Vector3 vecTmp;

                for (int i = 0; i < ENM019.EFFECT_MAX; i++) {
                    mEnemy.BtlAnm_Hide(mEnemy.mEffect[i]);
                }

                {
                    UnityEngine.Vector3 vecStL = this._posPrev, vecEndL = this._posNext;

                    vecStL.y -= vecStL.z + ENM019.Effect.CMN_EFF_LINE_OFF; vecStL.z = 0.0f;
                    vecEndL.y -= vecEndL.z + ENM019.Effect.CMN_EFF_LINE_OFF; vecEndL.z = 0.0f;
                    float pos_len = mEnemy.BtlMath_LengthP2_2D((Vector2)vecStL, (Vector2)vecEndL);

                    // Pass 0 lays full tiles; pass 1 lays the remainder. It stops early when the
                    // remainder is zero, as for a span of exactly 192.
                    for (int j = 0; j < 2; j++) {
                        if (j == 0) {
                            pos_add = ENM019.Effect.CMN_EFF_LINE_OFF;
                        }
                        else {
                            pos_add = pos_len - pos_now;
                        }
                        if (pos_add <= 0.0f) break;

                        // Only x is scaled, stretching a sprite along the line; the rotation is
                        // the angle fixed in effect_init.
                        UnityEngine.Vector3 scale = new UnityEngine.Vector2(pos_add / ENM019.Effect.CMN_EFF_LINE_OFF, 1.0f);

                        for (int i = 0; i < ENM019.EFFECT_MAX; i++) {
                            mEnemy.BtlAnm_SetAfn(this.mEnemy.mEffect[i], this._angle, (Vector2)scale);
                        }

                        while (pos_len - pos_now >= pos_add) {
                            UnityEngine.Vector2 vecTmp2 = mEnemy.BtlMath_Circle_Deg(this._angle, pos_now);
                            vecTmp = vecStL;
                            vecTmp.x += vecTmp2.x;
                            vecTmp.y += vecTmp2.y;

                            mEnemy.BtlAnm_SetPos(mEnemy.mEffect[effIdx], vecTmp);
                            mEnemy.BtlAnm_Draw(mEnemy.mEffect[effIdx]);
                            pos_now += pos_add;

                            effIdx++;
                            // Sprite slots are reused modulo EFFECT_MAX when a span needs more
                            // than nine tiles.
                            effIdx %= ENM019.EFFECT_MAX;
                        }
                    }
                }
            }

            /// <summary>
            /// Hides the sprites and clears the owner's _hdlEff. That is what lets the owner's SHOT
            /// phase pass the trigger to the next chain member.
            /// </summary>
            private void effect_term() {
                for (int i = 0; i < ENM019.EFFECT_MAX; i++) {
                    mEnemy.BtlAnm_Active(mEnemy.mEffect[i], false);
                }
                mEnemy._hdlEff = false;
            }
        }

        /// <summary>
        /// These numberings differ from the ANM_ID indexes used by the PrefabAnim tables. For
        /// example, ENM019_02_0 is 7 here but sits at index 8 in the table. The b and c forms add
        /// three 12_x entries, moving 20_0 and 20_1 to 19 and 20.
        /// </summary>
        private enum ENM019_prefab : int {
            ENM019_00_0 = 0,
            ENM019_00_1 = 1,
            ENM019_00_2 = 2,
            ENM019_00_3 = 3,
            ENM019_01_0 = 4,
            ENM019_01_1 = 5,
            ENM019_01_2 = 6,
            ENM019_02_0 = 7,
            ENM019_02_1 = 8,
            ENM019_02_2 = 9,
            ENM019_02_3 = 10,
            ENM019_02_4 = 11,
            ENM019_11_0 = 12,
            ENM019_11eff_0 = 13,
            ENM019_11eff_1 = 14,
            ENM019_11eff_2 = 15,
            ENM019_20_0 = 16,
            ENM019_20_1 = 17,
        }

        private enum ENM019a_prefab : int {
            ENM019a_00_0 = 0,
            ENM019a_00_1 = 1,
            ENM019a_00_2 = 2,
            ENM019a_00_3 = 3,
            ENM019a_01_0 = 4,
            ENM019a_01_1 = 5,
            ENM019a_01_2 = 6,
            ENM019a_02_0 = 7,
            ENM019a_02_1 = 8,
            ENM019a_02_2 = 9,
            ENM019a_02_3 = 10,
            ENM019a_02_4 = 11,
            ENM019a_11_0 = 12,
            ENM019a_11eff_0 = 13,
            ENM019a_11eff_1 = 14,
            ENM019a_11eff_2 = 15,
            ENM019a_20_0 = 16,
            ENM019a_20_1 = 17,
        }

        private enum ENM019b_prefab : int {
            ENM019b_00_0 = 0,
            ENM019b_00_1 = 1,
            ENM019b_00_2 = 2,
            ENM019b_00_3 = 3,
            ENM019b_01_0 = 4,
            ENM019b_01_1 = 5,
            ENM019b_01_2 = 6,
            ENM019b_02_0 = 7,
            ENM019b_02_1 = 8,
            ENM019b_02_2 = 9,
            ENM019b_02_3 = 10,
            ENM019b_02_4 = 11,
            ENM019b_11_0 = 12,
            ENM019b_11eff_0 = 13,
            ENM019b_11eff_1 = 14,
            ENM019b_11eff_2 = 15,
            ENM019b_12_0 = 16,
            ENM019b_12_1 = 17,
            ENM019b_12_2 = 18,
            ENM019b_20_0 = 19,
            ENM019b_20_1 = 20,
        }

        private enum ENM019c_prefab : int {
            ENM019c_00_0 = 0,
            ENM019c_00_1 = 1,
            ENM019c_00_2 = 2,
            ENM019c_00_3 = 3,
            ENM019c_01_0 = 4,
            ENM019c_01_1 = 5,
            ENM019c_01_2 = 6,
            ENM019c_02_0 = 7,
            ENM019c_02_1 = 8,
            ENM019c_02_2 = 9,
            ENM019c_02_3 = 10,
            ENM019c_02_4 = 11,
            ENM019c_11_0 = 12,
            ENM019c_11eff_0 = 13,
            ENM019c_11eff_1 = 14,
            ENM019c_11eff_2 = 15,
            ENM019c_12_0 = 16,
            ENM019c_12_1 = 17,
            ENM019c_12_2 = 18,
            ENM019c_20_0 = 19,
            ENM019c_20_1 = 20,
        }
    }
}
