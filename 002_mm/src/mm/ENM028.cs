/*
 * Runs one enemy as a set of per-frame procedures: boot fills the main and draw pipelines, and
 * S_SetProc puts the current procedure on the proc pipeline and zeroes _phase and _cnt so it
 * starts from its setup step. Procedures move through their phases on counters or on animation
 * end, then return to S_ProcIdleNormal. mVersion % 3 picks the prefab, the animation names and the
 * attack weights, while a value of 3 or more marks the black shadow form that S_ProcWarp switches
 * on and off. The On* overrides only queue a state name in mNextState, and S_FuncMain applies it
 * on the next main tick. Two nested fibers run beside the enemy: EffBack repeats a background
 * effect for the third version, and Intrude adds more enemies through BtlEnm_EntryTask during the
 * EBTL_B5_03 monster set.
 */
using UnityEngine;

namespace mm {

    /// ======================================================
    /// 魚鑑類
    /// ======================================================
    public class ENM028 : Monster {

        #region constant

        //  PipeLine
        private const int PIPELINE_MAIN = 0;
        /// <summary>
        /// Slot 1 takes whichever S_Proc* method is current through S_SetProc; slots 0 and 2 are
        /// set once in boot and stay fixed.
        /// </summary>
        private const int PIPELINE_PROC = 1;
        private const int PIPELINE_DRAW = 2;

        //  Version
        private const int ENM028_VER_ID_1 = 0;
        private const int ENM028_VER_ID_2 = 1;
        private const int ENM028_VER_ID_3 = 2;
        /// <summary>
        /// The shadow IDs start at the border value, so mVersion &gt;= 3 means shadow form and
        /// mVersion % 3 maps both forms onto the same tables; e.g. version 4 gives 4 % 3 = 1 and
        /// loads the second prefab and animation table.
        /// </summary>
        private const int ENM028_VER_BORDER_SHADOW = 3;
        private const int ENM028_VER_ID_SHADOW1 = 3;
        private const int ENM028_VER_ID_SHADOW2 = 4;
        private const int ENM028_VER_ID_SHADOW3 = 5;
        private const int ENM028_VER_ID_MAX = 6;

        //  Anm
        private const int ENM028_ANM_ID_IDLE                = 0;
        /// <summary>
        /// Each ID is a position in the per-version animation name tables, and the order must match
        /// those tables entry by entry; ENM028_ANM_ID_MAX (23) is the table length handed to
        /// BtlAnm_SetTable.
        /// </summary>
        private const int ENM028_ANM_ID_MOVE_FRONT0         = 1;
        private const int ENM028_ANM_ID_MOVE_FRONT1         = 2;
        private const int ENM028_ANM_ID_MOVE_FRONT2         = 3;
        private const int ENM028_ANM_ID_MOVE_BACK0          = 4;
        private const int ENM028_ANM_ID_MOVE_BACK1          = 5;
        private const int ENM028_ANM_ID_MOVE_BACK2          = 6;
        private const int ENM028_ANM_ID_WARP_OUT            = 7;
        private const int ENM028_ANM_ID_WARP_IN             = 8;
        private const int ENM028_ANM_ID_DAMAGE0             = 9;
        private const int ENM028_ANM_ID_DAMAGE1             = 10;
        private const int ENM028_ANM_ID_DAMAGE2             = 11;
        private const int ENM028_ANM_ID_CATCH0              = 12;
        private const int ENM028_ANM_ID_CATCH2              = 13;
        private const int ENM028_ANM_ID_FIRING1_0           = 14;
        private const int ENM028_ANM_ID_FIRING1_1           = 15;
        private const int ENM028_ANM_ID_FIRING1_2           = 16;
        private const int ENM028_ANM_ID_FIRING23_0          = 17;
        private const int ENM028_ANM_ID_FIRING23_1          = 18;
        private const int ENM028_ANM_ID_FIRING23_2          = 19;
        private const int ENM028_ANM_ID_FIRING23_3          = 20;
        private const int ENM028_ANM_ID_BULLET0             = 21;
        private const int ENM028_ANM_ID_BULLET1             = 22;
        private const int ENM028_ANM_ID_MAX                 = 23;

        //  テーブル
        private int[] _S_AttackRatioTbl_1 = new int[] {
            /* FIRING1 */   ENM028_VER1_ATTACK_RATIO_FIRING1_UG,
            /* FIRING2 */   ENM028_VER1_ATTACK_RATIO_FIRING2_UG,
            /* FIRING3 */   ENM028_VER1_ATTACK_RATIO_FIRING3_UG,
        };
        /// <summary>
        /// The arrays can reference these constants before they appear because const values are
        /// fixed at compile time. Each table is read in S_SetProcAttack with a roll of Randi(100),
        /// and its three weights sum to 100; e.g. 60 + 40 + 0 for the first version.
        /// </summary>
        private const int ENM028_VER1_ATTACK_RATIO_FIRING1_UG = ( 60 );
        private const int ENM028_VER1_ATTACK_RATIO_FIRING2_UG = ( 40 );
        private const int ENM028_VER1_ATTACK_RATIO_FIRING3_UG = ( 0 );

        private int[] _S_AttackRatioTbl_2 = new int[] {
            /* FIRING1 */   ENM028_VER2_ATTACK_RATIO_FIRING1_UG,
            /* FIRING2 */   ENM028_VER2_ATTACK_RATIO_FIRING2_UG,
            /* FIRING3 */   ENM028_VER2_ATTACK_RATIO_FIRING3_UG,
        };
        /// <summary>
        /// In the second version's weights, FIRING2 is 0 and FIRING3 takes the 40 share.
        /// </summary>
        private const int ENM028_VER2_ATTACK_RATIO_FIRING1_UG = ( 60 );
        private const int ENM028_VER2_ATTACK_RATIO_FIRING2_UG = ( 0 );
        private const int ENM028_VER2_ATTACK_RATIO_FIRING3_UG = ( 40 );

        private int[] _S_AttackRatioTbl_3 = new int[] {
            /* FIRING1 */   ENM028_VER3_ATTACK_RATIO_FIRING1_UG,
            /* FIRING2 */   ENM028_VER3_ATTACK_RATIO_FIRING2_UG,
            /* FIRING3 */   ENM028_VER3_ATTACK_RATIO_FIRING3_UG,
        };
        private const int ENM028_VER3_ATTACK_RATIO_FIRING1_UG = ( 60 );
        private const int ENM028_VER3_ATTACK_RATIO_FIRING2_UG = ( 40 );
        private const int ENM028_VER3_ATTACK_RATIO_FIRING3_UG = ( 0 );

        //  タイム
        private const int ENM028_BACKEFF_TIMER                  = 300;          //  背景エフェクト間隔
        /// <summary>
        /// Both are counter lengths compared with _cnt in EffBack, which grows by GetDeltaTime.
        /// PHASE_WAIT lasts 300 before the effect plays in again, and PHASE_LOOP holds the loop
        /// animation for 60.
        /// </summary>
        private const int ENM028_BACKEFF_LIMIT                  = 60;           //  背景エフェクト維持

        //  移動
        private const float ENM028_MOVE_SPEED               = 12;           //  移動速度
        /// <summary>
        /// Compared with BtlMath_LengthP2_2D between the player and this enemy. Closer than 192,
        /// idle switches to movement and movement picks a runaway point from S_MoveRunaway.
        /// </summary>
        private const float ENM028_MOVE_PLY_DISTANCE_LIMIT  = 192;           //  こちらへの接近限界
        private const float ENM028_MOVE_RUNAWAY_DISTANCE    = 288;          //  逃走時の距離

        //  ワープ
        private const int ENM028_WARP_TIMER                     = 600;          //  ワープ間隔
        /// <summary>
        /// S_ResetTimer sets the warp countdown to 600 shifted by Randi(-60, +60), so the warp
        /// interval varies around 600 for each cycle.
        /// </summary>
        private const int ENM028_WARP_TIMER_RAND                = 60;           //  実際の間隔

        //  発射
        private const float ENM028_FIRING_OFS_X             = 96;           //  発射座標補正
        /// <summary>
        /// Shots appear 96 from the BtlEnmShot_Init position toward the facing side and 96 higher
        /// on z. FIRING1 also raises the player target by 72 before it computes the aim vector.
        /// </summary>
        private const float ENM028_FIRING_OFS_Z             = 96;
        private const float ENM028_FIRING_LOCK_HIGH         = 72;           //  自機の重心を狙うための高さ

        private const float ENM028_FIRING1_SINGLE_SPEED     = 18;           //  ショット1 速度

        private const float ENM028_FIRING2_WAVE_SPEED       = 12;           //  ショット2-1 速度
        private const float ENM028_FIRING2_WAVE_SHAKE_WIDTH = 96;           //  ショット2-1 ゆれ幅
        private const float ENM028_FIRING2_WAVE_SHAKE_SPEED = 11.25f;       //  ショット2-1 ゆれスピード
        /// <summary>
        /// The shotgun values go to BtlEnmShot_ShotGun_Entry together with the aim angle in
        /// degrees: speed 12, spread 11.25 and 3 bullets.
        /// </summary>
        private const float ENM028_FIRING2_SHOTGUN_SPEED    = 12;           //  ショット2-2 速度
        private const float ENM028_FIRING2_SHOTGUN_SPREAD   = 11.25f;       //  ショット2-2 拡散幅(角度
        private const int ENM028_FIRING2_SHOTGUN_NUM        = 3;            //  ショット2-2 弾数

        private const float ENM028_FIRING3_MACHINEGUN_SPEED = 12;           //  ショット3 速度
        private const int ENM028_FIRING3_MACHINEGUN_NUM     = 5;            //  ショット3 弾数
        private const int ENM028_FIRING3_MACHINEGUN_RELOAD  = 10;           //  ショット3 間隔
        
        /// <summary>
        /// The counter length S_ProcFiring3 stays in its shot pose before the return animation; it
        /// is compared with _cnt as _limit.
        /// </summary>
        private int ENM028_FIRING3_POSE_TIME { get { return 50; } }    //  ショット3 タメ

        /// <summary>
        /// Indices into the attack weight tables. S_SetProcAttack maps 0, 1 and 2 to S_ProcFiring1,
        /// 2 and 3, and ATTACK_ID_MAX is the table length.
        /// </summary>
        private const int ATTACK_ID_FIRING1 = 0;
        private const int ATTACK_ID_FIRING2 = 1;
        private const int ATTACK_ID_FIRING3 = 2;
        private const int ATTACK_ID_MAX = 3;
                
        //  状態
        private const int INTRUDE_PHASE_LOOP            = 0;
        private const int INTRUDE_PHASE_RETURN          = 1;

        private const int MOVENORM_PHASE_CHARGE         = 0;
        private const int MOVENORM_PHASE_LOOP           = 1;

        private const int MOVENORM_PHASE_RETURN         = 2;

        private const int WARP_PHASE_WARP_OUT           = 0;
        private const int WARP_PHASE_WARP_IN            = 1;

        private const int ATTKFIRI1_PHASE_CHARGE        = 0;
        private const int ATTKFIRI1_PHASE_SHOT          = 1;
	    private const int ATTKFIRI1_PHASE_RETURN        = 2;

        private const int ATTKFIRI2_PHASE_CHARGE        = 0;
        private const int ATTKFIRI2_PHASE_SHOT          = 1;
        private const int ATTKFIRI2_PHASE_RETURN        = 2;

        private const int ATTKFIRI3_PHASE_CHARGE        = 0;
        private const int ATTKFIRI3_PHASE_SHOT          = 1;
        private const int ATTKFIRI3_PHASE_RETURN        = 2;

        #endregion

        #region member
        /// <summary>
        /// Static, so every ENM028 instance shares it. Enm028_InitIntrude creates an Intrude fiber
        /// only while it is false, and Intrude.settle and Enm028_TermIntrude clear it again.
        /// </summary>
        public static bool _intrude_busy = false;

        /// <summary>
        /// Parsed in OnStart, then raised or lowered by 3 in S_ProcWarp, so at run time it can
        /// differ from the parameter row's value.
        /// </summary>
        private int mVersion;   //  バージョン ( CSV.Monster.Table.Param ) の値で動作を変えるとき使う
                                //  ( 0:mm赤ちゃん魚鑑  1:シャドーあり赤ちゃん魚鑑  2:影のみ赤ちゃん魚鑑

        private AnimSprite mEffect;

        /// <summary>
        /// Indexed by mVersion % 3, so each shadow version loads the same prefab as its base
        /// version.
        /// </summary>
        private string[] ENM028_PrefabName = {
            /*  ver1 */ "Prefabs/Enemy/ENM028",
            /*  ver2 */ "Prefabs/Enemy/ENM028a",
            /* ver3 */  "Prefabs/Enemy/ENM028b"
        };

        /// <summary>
        /// Animation names for version 0, listed in ENM028_ANM_ID order. Both catch slots reuse the
        /// idle name, and the last two names sit at the BULLET0 and BULLET1 indices.
        /// </summary>
        private string[] ENM028_PrefabAnim = {
            "ENM028_00_0",
            "ENM028_01_0", "ENM028_01_1", "ENM028_01_2", "ENM028_01_3", "ENM028_01_4", "ENM028_01_5", "ENM028_01_6", "ENM028_01_7",
            "ENM028_02_0", "ENM028_02_1", "ENM028_02_2",

            "ENM028_00_0", "ENM028_00_0",

            "ENM028_11_0", "ENM028_11_1", "ENM028_11_2",

            "ENM028_10_0",

            "ENM028_10_1", "ENM028_10_2", "ENM028_10_3",

            "ENM028_10eff_0",
            "ENM028_11eff_0",
        };

        /// <summary>
        /// Same layout as ENM028_PrefabAnim with the a-prefixed names; the positions must stay
        /// aligned with the ANM_ID constants.
        /// </summary>
        private string[] ENM028a_PrefabAnim = {
            "ENM028a_00_0",
            "ENM028a_01_0", "ENM028a_01_1", "ENM028a_01_2", "ENM028a_01_3", "ENM028a_01_4", "ENM028a_01_5", "ENM028a_01_6", "ENM028a_01_7",
            "ENM028a_02_0", "ENM028a_02_1", "ENM028a_02_2",

            "ENM028a_00_0", "ENM028a_00_0",

            "ENM028a_11_0", "ENM028a_11_1", "ENM028a_11_2",

            "ENM028a_10_0",

            "ENM028a_10_1", "ENM028a_10_2", "ENM028a_10_3",

            "ENM028a_10eff_0",
            "ENM028a_11eff_0",
        };

        /// <summary>
        /// Same layout again with the b-prefixed names, read for version 2 and its shadow 5.
        /// </summary>
        private string[] ENM028b_PrefabAnim = {
            "ENM028b_00_0",
            "ENM028b_01_0", "ENM028b_01_1", "ENM028b_01_2", "ENM028b_01_3", "ENM028b_01_4", "ENM028b_01_5", "ENM028b_01_6", "ENM028b_01_7",
            "ENM028b_02_0", "ENM028b_02_1", "ENM028b_02_2",

            "ENM028b_00_0", "ENM028b_00_0",

            "ENM028b_11_0", "ENM028b_11_1", "ENM028b_11_2",

            "ENM028b_10_0",

            "ENM028b_10_1", "ENM028b_10_2", "ENM028b_10_3",

            "ENM028b_10eff_0",
            "ENM028b_11eff_0",
        };

        /// <summary>
        /// These enum values follow their own name order, which differs from the ANM_ID constants,
        /// so an enum value can't be used as a table index in their place.
        /// </summary>
        private enum ENM028_prefab {
            ENM028_00_0,

            ENM028_01_0,
            ENM028_01_1,
            ENM028_01_2,
            ENM028_01_3,
            ENM028_01_4,
            ENM028_01_5,
            ENM028_01_6,
            ENM028_01_7,

            ENM028_02_0,
            ENM028_02_1,
            ENM028_02_2,

            ENM028_10_0,
            ENM028_10_1,
            ENM028_10_2,
            ENM028_10_3,

            ENM028_10eff_0,

            ENM028_11_0,
            ENM028_11_1,
            ENM028_11_2,

            ENM028_11eff_0,
        }

        private enum ENM028a_prefab {
            ENM028a_00_0,

            ENM028a_00eff_0,
            ENM028a_00eff_1,
            ENM028a_00eff_2,

            ENM028a_01_0,
            ENM028a_01_1,
            ENM028a_01_2,
            ENM028a_01_3,
            ENM028a_01_4,
            ENM028a_01_5,
            ENM028a_01_6,
            ENM028a_01_7,

            ENM028a_02_0,
            ENM028a_02_1,
            ENM028a_02_2,

            ENM028a_10_0,
            ENM028a_10_1,
            ENM028a_10_2,
            ENM028a_10_3,

            ENM028a_10eff_0,

            ENM028a_11_0,
            ENM028a_11_1,
            ENM028a_11_2,

            ENM028a_11eff_0,
        }

        private enum ENM028b_prefab {
            ENM028b_00_0,

            ENM028b_00eff_0,
            ENM028b_00eff_1,
            ENM028b_00eff_2,

            ENM028b_01_0,
            ENM028b_01_1,
            ENM028b_01_2,
            ENM028b_01_3,
            ENM028b_01_4,
            ENM028b_01_5,
            ENM028b_01_6,
            ENM028b_01_7,

            ENM028b_02_0,
            ENM028b_02_1,
            ENM028b_02_2,

            ENM028b_10_0,
            ENM028b_10_1,
            ENM028b_10_2,
            ENM028b_10_3,

            ENM028b_10eff_0,

            ENM028b_11_0,
            ENM028b_11_1,
            ENM028b_11_2,

            ENM028b_11eff_0,
        }

        /// <summary>
        /// The per-phase counter. A procedure runs one-time setup while _cnt is 0, then either
        /// bumps it with ++ so the setup doesn't repeat, or adds GetDeltaTime to it until it
        /// reaches _limit. S_SetProc and each phase change reset it to 0.
        /// </summary>
        private float _cnt;
        private float _limit;

        private int _phase;
        /// <summary>
        /// Holds the same delegate that S_SetProc put on PIPELINE_PROC, so
        /// S_CheckDamageMotionEnable can tell the current procedure by delegate equality.
        /// </summary>
        private System.Action _pvProc;

        /// <summary>
        /// The movement target chosen in S_ProcMoveNormal or S_MoveRunaway; the step toward it is
        /// kept in _move.
        /// </summary>
        private Vector3 _next;
    
        private Vector3 _move;

        /// <summary>
        /// The warp countdown. S_TickTimer lowers it only during sequence 2 and clamps it at 0, and
        /// S_CheckTimer fires only at exactly 0.
        /// </summary>
        private float _TimerTbl;
        /// <summary>
        /// Set to true when the normal form starts a warp and false on other exits from idle;
        /// S_CheckDamageMotionEnable reads it.
        /// </summary>
        private bool _Flag_isWait;
    
        /// <summary>
        /// One shot descriptor, re-initialised by BtlEnmShot_Init at the start of each firing and
        /// then adjusted before the entry call.
        /// </summary>
        private BTLENMSHOT _Shot;

        /// <summary>
        /// The EffBack fiber reads this through its owner and kills itself when it is set;
        /// _intrude_kill plays the same role for Intrude.
        /// </summary>
        private bool _effback_kill;
        private bool _intrude_kill;

        #endregion

        #region init

        public ENM028(int paramId, float x, float y) : base(paramId, x, y) { }

        public override void OnInitialize() {
            base.OnInitialize();
        }

        /// <summary>
        /// The effect sprite is released before the base release, paired with the BtlAnm_Entry in
        /// OnStart.
        /// </summary>
        public override void OnRelease() {
            BtlAnm_Leave(ref mEffect);
            base.OnRelease();
        }

        /// <summary>
        /// The version has to be parsed and applied before base.OnStart because GetPrefabName
        /// depends on mVersion. The effect sprite comes from the same prefab and stays inactive
        /// until EffBack turns it on.
        /// </summary>
        public override void OnStart() {
            mVersion = int.Parse(mParam[Params.Member.Version]);
            SetVersion(mVersion);
            base.OnStart(GetPrefabName());
            // Shadow versions start as a black silhouette, and S_FuncDraw keeps them black.
            if(mVersion >= ENM028_VER_BORDER_SHADOW) {
                mSprite.Color = new Color(0, 0, 0, 1);
            }
            BtlAnm_Entry(ref mEffect, GetPrefabName());
            BtlAnm_Active(mEffect, false);
        }

        /// <summary>
        /// These handlers only queue a state name. S_FuncMain switches to the matching procedure on
        /// its next run, so the change happens inside the pipeline rather than in the event
        /// callback.
        /// </summary>
        public override void OnDamage() {
            mNextState = StateDamage;
            base.OnDamage();
        }

        public override void OnBlow() {
            mNextState = StateBlow;
            base.OnBlow();
        }

        public override void OnCatch() {
            mNextState = StateCatch;
            base.OnCatch();
        }

        public override void OnThrow() {
            mNextState = StateThrow;
            base.OnThrow();
        }

        public override void OnDead() {
            mNextState = StateDead;
            base.OnDead();
        }

        /// <summary>
        /// Clears any queued state, then S_FuncInit sets up the animations and calls S_SetProc,
        /// which fills PIPELINE_PROC before the main and draw pipelines are attached.
        /// </summary>
        protected override void boot() {
            mNextState = string.Empty;

            S_FuncInit();
            Next(PIPELINE_MAIN, S_FuncMain);
            Next(PIPELINE_DRAW, S_FuncDraw);
        }

        /// <summary>
        /// S_FuncTerm runs before RemoveMonster, while this monster is still in the UG world list.
        /// </summary>
        protected override void settle() {
            S_FuncTerm();
            global::BattleMonster.RemoveMonster(global::BattleMonster.WORLD_ID.UG, this);
        }

        #endregion

        #region tbl

        /// <summary>
        /// mVersion % 3 folds shadow versions 3 to 5 onto 0 to 2; e.g. version 5 gives 5 % 3 = 2
        /// and loads the third prefab.
        /// </summary>
        private string GetPrefabName() {
            return ENM028_PrefabName[mVersion % 3];
        }

        /// <summary>
        /// A negative mVersion would give a negative remainder in C#, which falls to default and so
        /// to the first table.
        /// </summary>
        private string[] GetAnimTable() {
            string[] tbl = null;
            switch(mVersion % 3) {
                default:
                case 0:     tbl = ENM028_PrefabAnim;    break;
                case 1:     tbl = ENM028a_PrefabAnim;   break;
                case 2:     tbl = ENM028b_PrefabAnim;   break;
            }
            return tbl;
        }
        
        /// <summary>
        /// Rows are picked by mVersion % 3 and columns by id minus BULLET0, so only BULLET0 and
        /// BULLET1 are valid. E.g. version 0 with BULLET1 reads row 0, column 1, which is
        /// ENM028_ANM_ID_FIRING23_3 (20). Any other id falls outside the two columns and throws
        /// IndexOutOfRangeException.
        /// </summary>
        private int GetAnimBullet( int id ) {
            int[,] anmTbl = new int[,] {
                { ENM028_ANM_ID_FIRING1_2, ENM028_ANM_ID_FIRING23_3 },  //  ver1
                { ENM028_ANM_ID_FIRING23_2, ENM028_ANM_ID_MAX },        //  ver2
                { ENM028_ANM_ID_FIRING23_2, ENM028_ANM_ID_MAX },        //  ver3
            };
            return anmTbl[ mVersion % 3, ( id - ENM028_ANM_ID_BULLET0 ) ];
        }

        /// <summary>
        /// Looks up the ANM_ID in the current version's name table and plays the animation by name,
        /// so the name shown follows the form that mVersion selects.
        /// </summary>
        private void BtlAnm_SetAnm( int id, int eoa ) {
            string[] tbl = GetAnimTable();
            BtlAnm_SetAnm(tbl[id]);
        }

        #endregion

        #region func

        /// <summary>
        /// Registers the animation table, plays idle, faces the player and arms the warp timer
        /// before it chooses the first procedure.
        /// </summary>
        private void S_FuncInit() {
            BtlEnm_Init();
            BtlAnm_SetTable(GetAnimTable(), ENM028_ANM_ID_MAX);
            BtlAnm_SetAnm(ENM028_ANM_ID_IDLE, 0, true);
            BtlEnm_Flip2Ply();
            S_ResetTimer();

            //  乱入開始
            if(BtlMgr_GetMonsterSet() == EMonsterSet.EBTL_B5_03 && BtlMgr_GetSeq() == 0) {
                // Only sequence 0 of this monster set starts the shared Intrude fiber, and the
                // static busy flag stops a second one from starting.
                Enm028_InitIntrude();
            }

            // Instances created during sequence 2 of this set enter through S_ProcIntrude with
            // clipping off, because Intrude places them 480 beyond a clip edge. All other
            // instances use S_ProcAppear.
            if(BtlMgr_GetMonsterSet() == EMonsterSet.EBTL_B5_03 && BtlMgr_GetSeq() == 2) {
                BtlObj_SetFlag(BTLOBJ_FLG_CLIP_OFF);
                BtlEnm_SetDmgIgnore(false);
                S_SetProc(S_ProcIntrude);
            } else {
                S_SetProc(S_ProcAppear);
            }
        }

        /// <summary>
        /// A queued state is applied before anything else, so S_SetProc resets the phase and
        /// counter before this tick's main work. The warp timer counts down only during sequence 2
        /// and only while BtlEnm_IsOff is false.
        /// </summary>
        private void S_FuncMain() {
            if(mNextState != string.Empty) {
                mState = mNextState;
                switch(mState) {
                    case StateDamage:   S_SetProc(S_ProcDamage);    break;
                    case StateBlow:     S_SetProc(S_ProcBlow);      break;
                    case StateCatch:    S_SetProc(S_ProcCatch);     break;
                    case StateThrow:    S_SetProc(S_ProcRelease);   break;
                    // Collision is put to sleep before the dying procedure starts.
                    case StateDead:
                        BtlCol_Sleep(true);
                        S_SetProc(S_ProcDead);
                        break;
                    case StateSpecial:  S_SetProc(S_ProcSpecial);   break;
                    default:            break;
                }
                mNextState = string.Empty;
            }

            if(BtlMgr_GetSeq() == 2 && !BtlEnm_IsOff()) {
                S_TickTimer();
            }
            BtlEnm_Main();
        }

        private void S_FuncDraw() {
            BtlEnm_Draw();
            if(mVersion >= ENM028_VER_BORDER_SHADOW) {
                mSprite.Color = new Color(0, 0, 0, 1);
            }
        }

        private void S_FuncTerm() {
            if(BtlMgr_GetMonsterSet() == EMonsterSet.EBTL_B5_03 && BtlEnm_GetEntryNumByType(118) == 1) {
                Enm028_TermIntrude();
            }
        }

        #endregion

        #region proc
        private void S_SetProc( System.Action pvProc ){
            Next(PIPELINE_PROC, pvProc);

            BtlEnm_InitProc();

            _pvProc = pvProc;

            _phase = 0;
            _cnt = 0;
        }

        private void S_SetProcAction( ){
            S_SetProc(S_ProcMoveNormal);
        }

        private void S_SetProcAttack() {
            int ratio = 0;

            switch ( mVersion % 3 ){
            default:
            case 0:
                ratio = BtlMath_RatioIdx(_S_AttackRatioTbl_1, ATTACK_ID_MAX, Randi(100));
                break;
            case 1:
                ratio = BtlMath_RatioIdx(_S_AttackRatioTbl_2, ATTACK_ID_MAX, Randi(100));
                break;
            case 2:
                ratio = BtlMath_RatioIdx(_S_AttackRatioTbl_3, ATTACK_ID_MAX, Randi(100));
                break;
            }

            // An index outside 0 to 2 matches no case and leaves the current procedure unchanged.
            switch ( ratio ){
            case 0: S_SetProc(S_ProcFiring1); break;
            case 1: S_SetProc(S_ProcFiring2); break;
            case 2: S_SetProc(S_ProcFiring3); break;
            }
        }

        /// <summary>
        /// BtlEnm_ProcAppear returns false once the appearance is over. Only then do the background
        /// effect and idle start.
        /// </summary>
        private void S_ProcAppear() {
            if(!BtlEnm_ProcAppear()) {
                //  エフェクト開始
                Enm028_SetEffBack();
                S_SetProc(S_ProcIdleNormal);
    	    }
        }

        private void S_ProcIntrude() {
            switch(_phase) {
                case INTRUDE_PHASE_LOOP:
                    //  ワープ侵入
                    if(_cnt == 0) {
                        // Setup runs while _cnt is 0. This phase doesn't bump _cnt with ++, so it
                        // is the first GetDeltaTime addition that moves it off 0.
                        BtlAnm_SetAnm(ENM028_ANM_ID_MOVE_FRONT1, 0);
                        _move = Vector3.zero;
                        // Moves 12 per tick in the facing direction. With GetDeltaTime at 1, the
                        // test _cnt > 60 first passes on tick 62, and the move is applied on that
                        // tick too, so the enemy covers 62 × 12 = 744 and ends inside the field
                        // from the 480 offset.
                        if(Orient == ORIENT.L) {  _move.x = -ENM028_MOVE_SPEED;   }
                        else {  _move.x = ENM028_MOVE_SPEED; }
                        _limit = 60;
                        BtlEnm_SetDmgIgnore(true);
                        Enm028_SetEffBack();
                    }
		            // The step is applied before the limit test, so the tick that ends this phase
		            // still moves the enemy.
		            _obj += _move;
		            if(_cnt > _limit) {
                        _move = Vector3.zero;
                        _phase = INTRUDE_PHASE_RETURN;
                        _cnt = 0;
		            } else {
		                _cnt += GetDeltaTime;
		            }
                    break;
                // Plays the front-end animation once, restores clipping when it finishes and then
                // goes to idle.
                case INTRUDE_PHASE_RETURN:
                    if(_cnt == 0) {
                        _cnt++;
                        BtlAnm_SetAnm(ENM028_ANM_ID_MOVE_FRONT2, 1);
                    }
                    if(BtlAnm_IsEnd()) {
                        BtlObj_ResFlag(BTLOBJ_FLG_CLIP_OFF);
                        S_SetProc(S_ProcIdleNormal);
                    }
                    break;
            }
        }

        /// <summary>
        /// Each tick it faces the player, then checks in order: warp timer, player distance, idle
        /// time.
        /// </summary>
        private void S_ProcIdleNormal() {
            //  イドル
            BtlEnm_Flip2Ply();

            // _limit takes the base idle frequency once on entry; after that the counter climbs by
            // GetDeltaTime toward it.
            if(_cnt == 0) {
                _cnt++;
                BtlAnm_SetAnm(ENM028_ANM_ID_IDLE, 0);
                _limit = BtlEnm_GetFrq();
            }

            //  ワープ待機
            if ( mVersion < ENM028_VER_BORDER_SHADOW ){
                if(S_CheckTimer()) {
                    _Flag_isWait = true;
                    BtlEnm_SetDmgIgnore(false);
                    S_SetProc(S_ProcWarp);
                    return;
                }
            } else {
                if(S_CheckTimer()) {
                    _Flag_isWait = false;
                    BtlEnm_SetDmgIgnore(false);
                    S_SetProc(S_ProcWarp);
                    return;
                }
            }

            //  逃走判定
            float distance = BtlMath_LengthP2_2D( _ply, _obj );
            // This check runs before the idle time test, so a player closer than 192 cuts idle
            // short and starts movement whatever _limit is.
            if(distance < ENM028_MOVE_PLY_DISTANCE_LIMIT) {
                _Flag_isWait = false;
		        S_SetProcAction();
		        return;
		    }

	        //  移動 or 攻撃
            if ( _cnt >= _limit ){
                // Once idle time is over, BtlEnm_IsFrqAtk chooses between movement and a weighted
                // attack roll.
                _Flag_isWait = false;
                if(!BtlEnm_IsFrqAtk()) {
                    S_SetProcAction();
                } else {
                    S_SetProcAttack();
                }
            } else {
                _cnt += GetDeltaTime;
            }
        }

        private void S_ProcMoveNormal() {
            switch(_phase) {
                case MOVENORM_PHASE_CHARGE:
                    // The charge phase picks the target, computes the step and chooses front or
                    // back animations, all on its first tick.
                    if(_cnt == 0) {
                        _cnt++;
                        BtlSnd_PlaySE_Disp(SoundManager.eSELabel.SE_B000_move, _obj_x);
                        {
                            //  移動先決定
                            float distance = BtlMath_LengthP2_2D(_ply, _obj);
                            // A close player sends the enemy to the farthest runaway point.
                            // Otherwise it goes to a random point inside the clip field.
                            if(distance < ENM028_MOVE_PLY_DISTANCE_LIMIT) {
                                //  逃走
                                S_MoveRunaway();
                            } else {
                                //  移動
                                BattleField.ClipMoveField field = BattleField.GetBattleField.GetClipField();
                                _next.x = Randf(field.ClipLeft, field.ClipRight);
                                // The top bound depends on x, so y is drawn after x.
                                _next.y = Randf(field.ClipTop(_next.x), field.ClipDown);
                                _next.z = 0;
                            }
                            // Fills _move by ref with a step toward _next at speed 12. The return
                            // value becomes _limit, the counter length of the loop phase.
                            _limit = BtlMath_LimitMoveByP2Speed_3D(ref _move, _obj, _next, ENM028_MOVE_SPEED);
                        }
                        //  向きを基点に状態決定
                        if(Orient == ORIENT.L && _move.x < 0 || Orient == ORIENT.R && _move.x >= 0) {  //  前へ
                            // && binds tighter than ||, so the test above reads (facing left and
                            // moving left) or (facing right and moving right or not at all).
                            BtlAnm_SetAnm(ENM028_ANM_ID_MOVE_FRONT0, 1);
                        } else {    //  後ろへ
                            BtlAnm_SetAnm(ENM028_ANM_ID_MOVE_BACK0, 1);
                        }
                    }
                    if(BtlAnm_IsEnd()) {
                        //  チャージ終了
                        _phase = MOVENORM_PHASE_LOOP;
                        _cnt = 0;
                    }
                    break;
                case MOVENORM_PHASE_LOOP:
                    //  移動ループ
                    if(_cnt == 0) {
                        // Plays the animation after the current one. FRONT0 or BACK0 leads to
                        // FRONT1 or BACK1 here, and the return phase moves on to FRONT2 or BACK2,
                        // so each group of three IDs must stay consecutive.
                        BtlAnm_SetAnm(mSprite, mSprite.CurAnimIndex + 1, 0);
                    }
                    if(_cnt >= _limit) {
                        _phase = MOVENORM_PHASE_RETURN;
                        _cnt = 0;
                    } else {
                        _cnt += GetDeltaTime;
                    }
                    break;
                case MOVENORM_PHASE_RETURN:
                    if(_cnt == 0) {
                        _cnt++;
                        //  ループ終了
                        BtlAnm_SetAnm(mSprite, mSprite.CurAnimIndex + 1, 1);
                    }
                    // _move is cleared before the add at the end of the method, so the tick that
                    // returns to idle adds nothing.
                    if(BtlAnm_IsEnd()) {
                        S_SetProc(S_ProcIdleNormal);
                        _move = Vector3.zero;
                    }
                    break;
            }
            // The step is applied in every phase, including charge and return, until the return
            // animation ends.
            _obj += _move;
        }

        /// <summary>
        /// Warp out, then warp in. The form switch happens at the start of the warp-in animation.
        /// </summary>
        private void S_ProcWarp() {
            switch(_phase) {
                case WARP_PHASE_WARP_OUT:
                    if(_cnt == 0) {
                        _cnt++;
                        BtlAnm_SetAnm(ENM028_ANM_ID_WARP_OUT, 1);
                        BtlSnd_PlaySE_Disp(SoundManager.eSELabel.SE_B000_shadow, _obj_x);
                    }
                    if(BtlAnm_IsEnd()) {
                        _phase = WARP_PHASE_WARP_IN;
                        _cnt = 0;
                    }
                    break;
                case WARP_PHASE_WARP_IN:
                    if(_cnt == 0) {
                        _cnt++;

                        BtlAnm_SetAnm(ENM028_ANM_ID_WARP_IN, 1);
                        BtlSnd_PlaySE_Disp(SoundManager.eSELabel.SE_B000_shadow, _obj_x);

                        //  色変更
                        if(mVersion < ENM028_VER_BORDER_SHADOW) {
                            mVersion += ENM028_VER_BORDER_SHADOW;
                            mSprite.Color = new Color(0, 0, 0, 1);
                            {
                                mParam = MonsterManager.Instance.Param[116 + mVersion];     //  通常型体 + versionNum はそのまま行番号に反映される
                                BattleMonster.Param = mParam;
                                RegSla = int.Parse(mParam[Params.Member.RegSla]);
                                RegPsy = int.Parse(mParam[Params.Member.RegPsy]);
                            }
                        } else { //  逆
                            mVersion -= ENM028_VER_BORDER_SHADOW;
                            mSprite.Color = new Color(1, 1, 1, 1);
                            {
                                mParam = MonsterManager.Instance.Param[116 + mVersion];
                                BattleMonster.Param = mParam;
                                RegSla = int.Parse(mParam[Params.Member.RegSla]);
                                RegPsy = int.Parse(mParam[Params.Member.RegPsy]);
                            }
                        }
                    }
                    // When warp-in ends, the timer is rearmed for the next cycle, damage-ignore is
                    // turned on again and RegBlow is cleared.
                    if(BtlAnm_IsEnd()) {
                        S_SetProc(S_ProcIdleNormal);
                        S_ResetTimer();

                        BtlEnm_SetDmgIgnore(true);
                        RegBlow = false;
                    }
                    break;
            }
        }

        private void S_ProcFiring1() {
            switch(_phase) {
                case ATTKFIRI1_PHASE_CHARGE:
                    if(_cnt == 0) {
                        _cnt++;
                        BtlAnm_SetAnm(ENM028_ANM_ID_FIRING1_0, 1);
                        BtlSnd_PlaySE_Disp(SoundManager.eStreamLabel.STRM_h_shini_btl_atcS01, _obj_x);
                    }
                    if(BtlAnm_IsEnd()) {
                        _phase = ATTKFIRI1_PHASE_SHOT;
                        _cnt = 0;
                    }
                    break;
                case ATTKFIRI1_PHASE_SHOT:
                    if(_cnt == 0) {
                        _cnt++;
                        BtlAnm_SetAnm(ENM028_ANM_ID_FIRING1_1, 1);

                        // singleショットEntry
                        BtlEnmShot_Init(ref _Shot, GetPrefabName(), GetAnimBullet(ENM028_ANM_ID_BULLET0), DamageParam.eDamageID.ENM028_UG_SINGLE);
                        BtlEnmShot_ClrEndFlg(ref _Shot);
                        BtlEnmShot_SetEndFlg(ref _Shot, 32);

                        // The x offset follows the facing side. The z offset and the aim are
                        // applied on the same tick the shot is entered.
                        if(Orient == ORIENT.L) {  _Shot.pos.x -= ENM028_FIRING_OFS_X;    }
                        else {  _Shot.pos.x += ENM028_FIRING_OFS_X;   }
                        _Shot.pos.z += ENM028_FIRING_OFS_Z;

                        // The target is a copy of the player position raised by 72 on z.
                        // BtlMath_InclineP2_3D turns the path from the shot to that point into a
                        // velocity of speed 18.
                        Vector3 ply = _ply;
                        ply.z += ENM028_FIRING_LOCK_HIGH;

                        Vector3 v = BtlMath_InclineP2_3D(_Shot.pos, ply, ENM028_FIRING1_SINGLE_SPEED);
                        BtlEnmShot_Single_EntryRot(_Shot, v, false, true, 180);
                        BtlSnd_PlaySE_Disp(SoundManager.eSELabel.SE_B000_firing_single, _Shot.pos.x);
                    }
                    if(BtlAnm_IsEnd()) {
                        _phase = ATTKFIRI1_PHASE_RETURN;
                        _cnt = 0;
                    }
                    break;
                case ATTKFIRI1_PHASE_RETURN:
                    if(_cnt == 0) {
                        _cnt++;
                        BtlAnm_SetAnm(ENM028_ANM_ID_FIRING1_2, 1);
                    }
                    if(BtlAnm_IsEnd()) {
                        S_SetProc(S_ProcIdleNormal);
                    }
                    break;
            }
        }


        private void S_ProcFiring2() {
            switch(_phase) {
                case ATTKFIRI2_PHASE_CHARGE:
                    if(_cnt == 0) {
                        _cnt++;
                        BtlAnm_SetAnm(ENM028_ANM_ID_FIRING23_0, 1);
                        // Version 0 and its shadow 3 play one charge voice; every other version
                        // plays another.
                        if(mVersion == ENM028_VER_ID_1 || mVersion == (ENM028_VER_ID_1 + ENM028_VER_BORDER_SHADOW)) {
                            BtlSnd_PlaySE_Disp(SoundManager.eStreamLabel.STRM_h_shini_btl_atcS02, _obj_x);
                        } else {
                            BtlSnd_PlaySE_Disp(SoundManager.eStreamLabel.STRM_h_shini_btl_atcM02, _obj_x);
                        }
                    }
                    if(BtlAnm_IsEnd()) {
                        _phase = ATTKFIRI2_PHASE_SHOT;
                        _cnt = 0;
                    }
                    break;
                case ATTKFIRI2_PHASE_SHOT:
                    if(_cnt == 0) {
                        {
                            _cnt++;
                            BtlAnm_SetAnm(ENM028_ANM_ID_FIRING23_1, 1);

                            //  発射位置オフセット分
                            float firingOfsX = (Orient == ORIENT.L) ? -ENM028_FIRING_OFS_X : +ENM028_FIRING_OFS_X;

                            //  弾到達角度
                            Vector3 obj = _obj;
                            // The value from BtlMath_AngleP2_2D goes through BtlMath_RadToDeg, so
                            // ang is in degrees. The wave entry receives it truncated to int, the
                            // shotgun entry as a float.
                            float deg = BtlMath_AngleP2_2D(obj, _ply);
                            float ang = BtlMath_RadToDeg(deg);

                            // Versions 0 and 3 fire the wave and versions 2 and 5 the shotgun. For
                            // versions 1 and 4 no shot is entered here, but the animations still
                            // play.
                            if(mVersion == ENM028_VER_ID_1 || mVersion == (ENM028_VER_ID_1 + ENM028_VER_BORDER_SHADOW)) {
                                // waveショットEntry
                                BtlEnmShot_Init(ref _Shot, GetPrefabName(), GetAnimBullet(ENM028_ANM_ID_BULLET1), DamageParam.eDamageID.ENM028_UG_WAVE);
                                BtlEnmShot_ClrEndFlg(ref _Shot);
                                BtlEnmShot_SetEndFlg(ref _Shot, 32);

                                _Shot.pos.x += firingOfsX;
                                _Shot.pos.z += ENM028_FIRING_OFS_Z;

                                BtlEnmShot_Wave_Entry(_Shot, (int)ang, ENM028_FIRING2_WAVE_SPEED, ENM028_FIRING2_WAVE_SHAKE_WIDTH, ENM028_ANM_ID_DAMAGE2);
                                BtlSnd_PlaySE_Disp(SoundManager.eSELabel.SE_B000_firing_wave, _obj_x);
                            } else if(mVersion == ENM028_VER_ID_3 || mVersion == (ENM028_VER_ID_3 + ENM028_VER_BORDER_SHADOW)) {
                                // shotgunショットEntry
                                BtlEnmShot_Init(ref _Shot, GetPrefabName(), GetAnimBullet(ENM028_ANM_ID_BULLET1), DamageParam.eDamageID.ENM028_UG_SHOTGUN);
                                BtlEnmShot_ClrEndFlg(ref _Shot);
                                BtlEnmShot_SetEndFlg(ref _Shot, 32);

                                _Shot.pos.x += firingOfsX;
                                _Shot.pos.z += ENM028_FIRING_OFS_Z;

                                BtlEnmShot_ShotGun_Entry(_Shot, ang, ENM028_FIRING2_SHOTGUN_SPEED, ENM028_FIRING2_SHOTGUN_SPREAD, ENM028_FIRING2_SHOTGUN_NUM);
                                BtlSnd_PlaySE_Disp(SoundManager.eSELabel.SE_B000_firing_shot, _obj_x);
                            }
                        }
                    }
                    if(BtlAnm_IsEnd()) {
                        _phase = ATTKFIRI2_PHASE_RETURN;
                        _cnt = 0;
                    }
                    break;
                case ATTKFIRI2_PHASE_RETURN:
                    if(_cnt == 0) {
                        _cnt++;
                        BtlAnm_SetAnm(ENM028_ANM_ID_FIRING23_3, 1);
                    }
                    if(BtlAnm_IsEnd()) {
                        S_SetProc(S_ProcIdleNormal);
                    }
                    break;
            }
        }

        private void S_ProcFiring3() {
            switch(_phase) {
                case ATTKFIRI3_PHASE_CHARGE:
                    if(_cnt == 0) {
                        _cnt++;
                        BtlAnm_SetAnm(ENM028_ANM_ID_FIRING23_0, 1);
                        BtlSnd_PlaySE_Disp(SoundManager.eStreamLabel.STRM_h_shini_btl_atcS02, _obj_x);
                    }
                    if(BtlAnm_IsEnd()) {
                        _phase = ATTKFIRI3_PHASE_SHOT;
                        _cnt = 0;
                    }
                    break;
                case ATTKFIRI3_PHASE_SHOT:
                    if(_cnt == 0) {
                        _cnt++;
                        // The pose animation loops (eoa 0), so this phase ends on the 50 count,
                        // not on animation end.
                        BtlAnm_SetAnm(ENM028_ANM_ID_FIRING23_2, 0);

                        _limit = ENM028_FIRING3_POSE_TIME;

                        //  発射位置オフセット分
                        float firingOfsX = (Orient == ORIENT.L) ? -ENM028_FIRING_OFS_X : +ENM028_FIRING_OFS_X;

                        // machinegunショットEntry
                        BtlEnmShot_Init(ref _Shot, GetPrefabName(), GetAnimBullet(ENM028_ANM_ID_BULLET0), DamageParam.eDamageID.ENM028_UG_SINGLE);
                        BtlEnmShot_ClrEndFlg(ref _Shot);
                        BtlEnmShot_SetEndFlg(ref _Shot, 32);

                        _Shot.pos.x += firingOfsX;
                        _Shot.pos.z += ENM028_FIRING_OFS_Z;

                        _Shot.sndIdx = 540;
                        // All five shots, with reload 10, are passed to
                        // BtlEnmShot_MachineGun_EntryEx in a single call. The procedure itself
                        // waits only for the pose count.
                        BtlEnmShot_MachineGun_EntryEx(_Shot, ENM028_FIRING3_MACHINEGUN_SPEED, ENM028_FIRING3_MACHINEGUN_NUM, ENM028_FIRING3_MACHINEGUN_RELOAD, 1, true, 180, false);
                    }
                    if(_cnt >= _limit) {
                        _phase = ATTKFIRI3_PHASE_RETURN;
                        _cnt = 0;
                    } else {
                        _cnt += GetDeltaTime;
                    }
                    break;
                case ATTKFIRI3_PHASE_RETURN:
                    if(_cnt == 0) {
                        _cnt++;
                        BtlAnm_SetAnm(ENM028_ANM_ID_FIRING23_3, 1);
                    }
                    if(BtlAnm_IsEnd()) {
                        S_SetProc(S_ProcIdleNormal);
                    }
                    break;
            }
        }

        /// <summary>
        /// Each reaction procedure does its entry setup once, then hands control to a base helper
        /// that returns false when the reaction is over.
        /// </summary>
        private void S_ProcDamage() {
            if(_cnt == 0) {
                _cnt++;
                // A new voice is chosen at random only if neither damage voice is already playing,
                // so repeated hits don't stack them.
                if(!SndMgr_IsPlaying(SoundManager.eStreamLabel.STRM_h_shini_btl_dmg01) && !SndMgr_IsPlaying(SoundManager.eStreamLabel.STRM_h_shini_btl_dmg02)) {
                    if(Randi(2) == 0) {
                        BtlSnd_PlaySE_Disp(SoundManager.eStreamLabel.STRM_h_shini_btl_dmg01, _obj_x);
                    } else {
                        BtlSnd_PlaySE_Disp(SoundManager.eStreamLabel.STRM_h_shini_btl_dmg02, _obj_x);
                    }
                }
                // Clearing the clip-off flag here also undoes the flag S_FuncInit set if the enemy
                // is hit during its intrude entry.
                RegBlow = false;
                BtlObj_ResFlag(BTLOBJ_FLG_CLIP_OFF);
            }
            if(!BtlEnm_ProcDamage(ENM028_ANM_ID_DAMAGE0)) {
                S_SetProc(S_ProcIdleNormal);
            }
        }

        /// <summary>
        /// Same pattern as damage, with the heavier voice pair and the DAMAGE1 animation.
        /// </summary>
        private void S_ProcBlow() {
            if(_cnt == 0) {
                _cnt++;
                if(!SndMgr_IsPlaying(SoundManager.eStreamLabel.STRM_h_shini_btl_dmg_L01) && !SndMgr_IsPlaying(SoundManager.eStreamLabel.STRM_h_shini_btl_dmg_L02)) {
                    if(Randi(2) == 0) {
                        BtlSnd_PlaySE_Disp(SoundManager.eStreamLabel.STRM_h_shini_btl_dmg_L01, _obj_x);
                    } else {
                        BtlSnd_PlaySE_Disp(SoundManager.eStreamLabel.STRM_h_shini_btl_dmg_L02, _obj_x);
                    }
                }
                RegBlow = false;
                BtlObj_ResFlag(BTLOBJ_FLG_CLIP_OFF);
            }
            if(!BtlEnm_ProcBlow(ENM028_ANM_ID_DAMAGE1)) {
                S_SetProc(S_ProcIdleNormal);
            }
        }

        private void S_ProcCatch() {
            if(_cnt == 0) {
                _cnt++;
                RegBlow = false;
                BtlObj_ResFlag(BTLOBJ_FLG_CLIP_OFF);
            }
            // When the catch ends, the enemy goes through S_ProcRelease instead of straight to
            // idle.
            if(!BtlEnm_ProcCatch(ENM028_ANM_ID_CATCH0)) {
                S_SetProc(S_ProcRelease);
            }
        }

        private void S_ProcRelease() {
            if(_cnt == 0) {
                _cnt++;
                RegBlow = false;
                BtlObj_ResFlag(BTLOBJ_FLG_CLIP_OFF);
            }
            if(!BtlEnm_ProcRelease(ENM028_ANM_ID_CATCH0)) {
                S_SetProc(S_ProcIdleNormal);
            }
        }

        /// <summary>
        /// Setting _effback_kill before Kill lets the background fiber end itself on its next main
        /// tick.
        /// </summary>
        private void S_ProcDead() {
            if(_cnt == 0) {
                _cnt++;
                _Flag_isWait = false;
                RegBlow = false;
                BtlObj_ResFlag(BTLOBJ_FLG_CLIP_OFF);
            }
            if(!BtlEnm_ProcDead()) {
                _effback_kill = true;
                Kill();
            }
        }

        /// <summary>
        /// Same entry setup as the other reactions, then BtlEnm_ProcSpecial with argument 0 and the
        /// CATCH0 animation.
        /// </summary>
        private void S_ProcSpecial() {
            if(_cnt == 0) {
                _cnt++;
                RegBlow = false;
                BtlObj_ResFlag(BTLOBJ_FLG_CLIP_OFF);
            }
            if(!BtlEnm_ProcSpecial(0, ENM028_ANM_ID_CATCH0)) {
                S_SetProc(S_ProcIdleNormal);
            }
        }

        #endregion

        #region timer;

        /// <summary>
        /// Called in S_FuncInit and at the end of every warp, so each warp cycle gets a new random
        /// interval.
        /// </summary>
        private void S_ResetTimer() {
            _TimerTbl = ENM028_WARP_TIMER + Randi( -ENM028_WARP_TIMER_RAND, +ENM028_WARP_TIMER_RAND );
        }

        private void S_TickTimer() {
            _TimerTbl -= GetDeltaTime;
            // The clamp is what lets S_CheckTimer's exact test fire. Without it the float
            // countdown would step past 0 and never equal 0.
            if(_TimerTbl < 0) {
                _TimerTbl = 0;
            }
        }

        private bool S_CheckTimer() {
            return _TimerTbl == 0 ? true : false;
        }

        #endregion

        #region check

        /// <summary>
        /// Idle blocks the damage motion after its first tick, because _cnt has left 0, unless
        /// _Flag_isWait is set. Warp blocks it every time, and all other procedures allow it.
        /// </summary>
        private bool S_CheckDamageMotionEnable( ){
            if ( _pvProc == S_ProcIdleNormal ){
		        if ( _phase != 0 || _cnt != 0 ){
                    if(!_Flag_isWait) {
			            return ( false );
                    }
		        }
            }
            if ( _pvProc == S_ProcWarp ){
                return ( false );
            }
            return ( true );
        }

        #endregion
        
        private void S_MoveRunaway() {
            BattleField.ClipMoveField field = BattleField.GetBattleField.GetClipField();
        
            // The bounds shrink the clip field by Thick on x and by half Thick on y; the top edge
            // uses ClipTop at x 0.
            float ex1 = field.ClipLeft + BattleMonster.Thick;
            float ex2 = field.ClipRight - BattleMonster.Thick;
            float ey1 = field.ClipTop(0) + BattleMonster.Thick / 2;
            float ey2 = field.ClipDown - BattleMonster.Thick / 2;

            //  完全な逃走
            {
                //  プレイヤーを中心に 45 ずつの 8 方位上、制限内に含まれる有効位置
                bool[] fil = new bool[8];
                Vector2[] vpos = new Vector2[8];
                int fnum = 0;
                // Samples 8 directions at 45-degree steps around this enemy's position, on an
                // ellipse of radius 288 with the 0.5 factor, and marks which points fall inside
                // the bounds.
                for(int ti = 0;ti < 8;++ti) {
                    Vector2 p = BtlMath_Ellipse_Deg(ti * 45, ENM028_MOVE_RUNAWAY_DISTANCE, 0.5f);   //  円という表現だが、現状では思いっきり楕円を使う(*0.5
                    p.x += _obj_x;
                    p.y += _obj_y;
                    vpos[ti] = p;
                    if(p.x >= ex1 && p.x <= ex2 && p.y >= ey1 && p.y <= ey2) {
                        fil[ti] = true;
                        fnum++;
                    } else {
                        fil[ti] = false;
                    }
                }
                //  最も離れた場所
                float work = -32768;
                // work starts at -32768, so any in-bounds distance replaces it, and the farthest
                // point from the player wins. If no point is in bounds, temp stays 0 and direction
                // 0 is used anyway.
                int temp = 0;
                float fv;
                for(int ti = 0;ti < 8;++ti) {
                    if(!fil[ti]) {
                        continue;
                    }
                    fv = BtlMath_LengthP2_2D(_ply, vpos[ti]);
                    if(fv > work) { work = fv; temp = ti; }
                }
                // Assigning the Vector2 to the Vector3 _next keeps x and y and sets z to 0.
                _next = vpos[temp];
            }
        }

        //  ぐばー
        private class EffBack:Fiber {

            #region member

            /// <summary>
            /// The phase IDs go through S_anmTbl by mVersion % 3 onto the effect sprite's own
            /// animation indices; the row for version 0 maps every phase to 0.
            /// </summary>
            private const int ANM_ID_BACKEFF_IN = 0;
            private const int ANM_ID_BACKEFF_LOOP = 1;
            private const int ANM_ID_BACKEFF_OUT = 2;
            private const int ANM_ID_MAX = 3;

            /// <summary>
            /// Rows must cover every value of mVersion % 3, which is 0 to 2; the column is the
            /// phase ID.
            /// </summary>
            private int[,] S_anmTbl = new int[,] {
                /* version-0 */   { 0,  0,  0 }
            ,   /* version-1 */   { 1,  2,  3 }
            ,   /* version-2 */   { 1,  2,  3 }
            };
        
            private const int PHASE_WAIT                        = 0;
            private const int PHASE_IN                          = 1;
            private const int PHASE_LOOP                        = 2;
            private const int PHASE_OUT                         = 3;

            private ENM028 mEnemy;

            private float _cnt;
            private int _limit;

            private int _phase;

            private bool _Flag_isDisp;

            #endregion

            #region init

            /// <summary>
            /// Attaches itself to the fiber manager and keeps its owner. It starts in PHASE_IN with
            /// the effect active, so the first effect plays at once instead of after the 300 wait.
            /// </summary>
            public EffBack( ENM028 monster ){
                MonsterManager.Instance.FiberManager.Attach(this);
                mEnemy = monster;

                effback_init();

                Next( PIPELINE_MAIN, effback_main );
                Next( PIPELINE_DRAW, effback_draw );
            }

            protected override void settle() {
                effback_term();
            }
        
            /// <summary>
            /// Plays on the owner's effect sprite, not its body, and passes true as the third
            /// argument.
            /// </summary>
            private void BtlAnm_SetAnm( int id, int eoa ){
                mEnemy.BtlAnm_SetAnm( mEnemy.mEffect, S_anmTbl[ mEnemy.mVersion % 3, id ], true );
            }
            
            #endregion

            #region proc

            /// <summary>
            /// _Flag_isDisp stays false until PHASE_IN has set its animation, so the first draw
            /// hides the sprite.
            /// </summary>
            private void effback_init(){
                _Flag_isDisp = false;
                _phase = PHASE_IN;
                _cnt = 0;
                mEnemy.BtlAnm_Active( mEnemy.mEffect, true );
            }

            /// <summary>
            /// Paused without advancing while effects are off. It ends when the owner is invalid or
            /// has set _effback_kill.
            /// </summary>
            private void effback_main(){
                if ( mEnemy.BtlEnm_IsEffOff() ){
                    return;
                }
                if ( mEnemy.BtlObj_IsInvalid() || mEnemy._effback_kill){
                    //  死亡
                    Kill();
                    return;
                }
                // Cycle: wait 300, play in, hold the loop for 60, play out, back to wait. It is
                // hidden only during the wait.
                switch ( _phase ){
                case PHASE_WAIT:
                    if ( _cnt == 0){
                        _limit = ENM028_BACKEFF_TIMER;
                        _Flag_isDisp = false;
                    }

                    if ( _cnt >= _limit){
                        _phase = PHASE_IN;
                        _cnt = 0;
                    }
                    else{
                        _cnt += mEnemy.GetDeltaTime;
                    }
                    break;
                    
                case PHASE_IN:
                    if ( _cnt == 0){
                        _cnt++;
                        BtlAnm_SetAnm(ANM_ID_BACKEFF_IN, 1);
                        _Flag_isDisp = true;
                    }

                    if (mEnemy.BtlAnm_IsEnd(mEnemy.mEffect) ){
                        _phase = PHASE_LOOP;
                        _cnt = 0;
                    }
                    break;
                    
                case PHASE_LOOP:
                    if ( _cnt == 0){
                        _limit = ENM028_BACKEFF_LIMIT;
                        BtlAnm_SetAnm(ANM_ID_BACKEFF_LOOP, 0);
                    }
                    if ( _cnt >= _limit){
                        _phase = PHASE_OUT;
                        _cnt = 0;
                    }
                    else{
                        _cnt += mEnemy.GetDeltaTime;
                    }
                    break;
                    
                case PHASE_OUT:
                    if ( _cnt == 0){
                        _cnt++;
                        BtlAnm_SetAnm(ANM_ID_BACKEFF_OUT, 1);
                    }
                    if (mEnemy.BtlAnm_IsEnd(mEnemy.mEffect) ){
                        _phase = PHASE_WAIT;
                        _cnt = 0;
                    }
                    break;
                }
            }

            /// <summary>
            /// Hidden while effects are off or during the wait phase. Otherwise it is placed at the
            /// owner's current position every frame, so it follows the enemy as it moves.
            /// </summary>
            private void effback_draw(){
                if ( mEnemy.BtlEnm_IsEffOff() || !_Flag_isDisp){
                    mEnemy.BtlAnm_Hide( mEnemy.mEffect );
                    return;
                }
                Vector3 obj = new Vector3();
                obj = mEnemy._obj;
                mEnemy.BtlAnm_SetPos( mEnemy.mEffect, obj, 52f );
                mEnemy.BtlAnm_Draw( mEnemy.mEffect );
            }

            /// <summary>
            /// Turns the effect sprite off when the fiber is settled, undoing effback_init.
            /// </summary>
            private void effback_term(){
                mEnemy.BtlAnm_Active( mEnemy.mEffect, false );
            }

            #endregion
        };

        //  乱入
        private class Intrude:Fiber {

            #region member

            /// <summary>
            /// Counter lengths here use the same GetDeltaTime units as the enemy; APPEAR_MAX counts
            /// spawns over the fiber's whole life.
            /// </summary>
            private const int APPEAR_MAX = 7;   //  一戦で出てくる数
            private const int MAX_ENTRY = 5;    //  最大出現数
            private const int INTRUDE_DELAY = 600;  //  インターバル

            private ENM028 mEnemy;

            private float _Delay;

            private int _AppearCnt;
            

            #endregion

            #region init
            public Intrude( ENM028 monster ){
                MonsterManager.Instance.FiberManager.Attach(this);
                mEnemy = monster;

                intrude_init();

                Next( PIPELINE_MAIN, intrude_main );
            }

            /// <summary>
            /// Clearing the static flag here lets a later sequence-0 init start a new Intrude fiber
            /// once this one has ended.
            /// </summary>
            protected override void settle() {
                intrude_term();
                _intrude_busy = false;
            }
            #endregion

            #region process
            /// <summary>
            /// Picks the left or right side with equal odds, 480 beyond the clip edge, and a random
            /// y inside the field; S_ProcIntrude then walks the new enemy in.
            /// </summary>
            private Vector3 S_GetAppearPos() {
                BattleField.ClipMoveField field = BattleField.GetBattleField.GetClipField();
                Vector3 pos = Vector3.zero;

                if(mEnemy.Randi(100) < 50) {
                    pos.x = field.ClipLeft - 480;
                } else {
                    pos.x = field.ClipRight + 480;
                }

                pos.y = mEnemy.Randf(field.ClipTop(0), field.ClipDown);

                pos.z = 0;

                return (pos);
            }
            #endregion

            #region init

            private void intrude_init() {
                _Delay = INTRUDE_DELAY;
            }

            /// <summary>
            /// Checked in order: only sequence 2, paused while effects are off, ended by
            /// _intrude_kill, stopped after 7 spawns, then the 600 delay.
            /// </summary>
            private void intrude_main() {
                if(mEnemy.BtlMgr_GetSeq() != 2) { return; }
                if(mEnemy.BtlEnm_IsEffOff()) {   return;  }
                if(mEnemy._intrude_kill) { Kill();  return; }

                //  出現上限に達する
                if(_AppearCnt >= APPEAR_MAX) {   return; }

                // The decrement and the second test are separate, so the tick on which the delay
                // runs out goes on to the spawn checks.
                if(_Delay > 0) {
                    _Delay -= mEnemy.GetDeltaTime;
                }
                if(_Delay > 0) {
                    return;
                }

                // A full field doesn't reset the delay. E.g. with 5 alive, the next spawn happens
                // on the first tick the count drops to 4.
                if(mEnemy.BtlEnm_GetEntryNumByType(118) >= MAX_ENTRY) { return; }

                mEnemy.BtlEnm_EntryTask(118, S_GetAppearPos());   //  こうりゃくちゃんと同様に、行番号でID渡すのは、適当/どうかなとは思いつつ
                _Delay = INTRUDE_DELAY;
                _AppearCnt++;
            }

            private void intrude_draw() {
            }

            private void intrude_term() {
            }

            #endregion
        }

        #region Effect

        /// <summary>
        /// Only the third version and its shadow get the effect. Each call creates a new EffBack
        /// fiber and clears _effback_kill.
        /// </summary>
        private void Enm028_SetEffBack() {
            if(mVersion != ENM028_VER_ID_3 && mVersion != ENM028_VER_ID_SHADOW3) {    return; } 

            new EffBack(this);
            _effback_kill = false;
            return;
        }

        #endregion

        #region Intrude
        /// <summary>
        /// Checks the static busy flag first, so one Intrude fiber serves every instance. The fiber
        /// reads _intrude_kill from the instance that created it.
        /// </summary>
        private void Enm028_InitIntrude() {
            if(!_intrude_busy) {
                new Intrude(this);
                _intrude_busy = true;
                _intrude_kill = false;
                return;
            }
        }

        /// <summary>
        /// Clears the shared busy flag and sets this instance's _intrude_kill for the fiber to
        /// read.
        /// </summary>
        private void Enm028_TermIntrude() {
            _intrude_busy = false;
            _intrude_kill = true;
        }

        #endregion
    }
}
