/*
 * Drives a battle monster with three versions, 0, 1 and 2 (the text "boss" maps to 2), as a
 * per-frame state machine. boot registers S_FuncMain and S_FuncDraw on the main and draw
 * pipelines, and S_SetProc swaps the single active behaviour on the proc pipeline. Idle movement
 * walks a ring of MOVE_POS_MAX waypoints and, on a timer, hands off to a slash, swallow or tackle
 * attack; each attack returns to idle. Damage, blow, death and special events are queued in
 * mNextState and turned into procs at the top of S_FuncMain. Monsters swallowed during an attack
 * raise _Grade, which scales Frq, FrqAtk and AttackUp and turns on after-images. Nested Fiber
 * classes handle the death splash, the tackle swirls, the carried swallow victim and the
 * after-images, and each reads the owning monster's fields directly.
 */
using System;
using UnityEngine;

namespace mm
{
    public	partial	class	ENM006	:	Monster
    {
        // ------------------------------------------------------------------------
        // 定数

        private string[]	ENM006_PrefabName				=
        {
            "Prefabs/Enemy/ENM006",
            "Prefabs/Enemy/ENM006a",			// アシッドタートル
            "Prefabs/Enemy/ENM006b",			// ハードタートル
        };

        /// <summary>
        /// Animation clip names for version 0, indexed by the ENM006_ANM_ID_* constants, so its 17
        /// entries must stay in step with ENM006_ANM_ID_MAX. SURFACE and SIGN share one clip, as do
        /// BLOW0 and BLOW1. Both ripple slots use the shared ENM006_eff names. In this table TACKLE
        /// reuses the SWALLOW clip.
        /// </summary>
        private string[]	ENM006_PrefabAnim				=
        {
            "ENM006_00_0",
            "ENM006_00_1",
            "ENM006_00_2",
            "ENM006_01_0",
            "ENM006_01_1",
            "ENM006_01_1",
            "ENM006_02_0",
            "ENM006_02_1",
            "ENM006_02_2",
            "ENM006_02_3",
            "ENM006_02_3",
            "ENM006_02_4",
            "ENM006_10_0",
            "ENM006_eff_2",
            "ENM006_11_0",
            "ENM006_eff_3",
            "ENM006_11_0",
        };

        /// <summary>
        /// Version 1 table with the same slot order as ENM006_PrefabAnim; unlike version 0, its
        /// TACKLE slot has a clip of its own.
        /// </summary>
        private string[]	ENM006a_PrefabAnim = {
            "ENM006a_00_0",
            "ENM006a_00_1",
            "ENM006a_00_2",
            "ENM006a_01_0",
            "ENM006a_01_1",
            "ENM006a_01_1",
            "ENM006a_02_0",
            "ENM006a_02_1",
            "ENM006a_02_2",
            "ENM006a_02_3",
            "ENM006a_02_3",
            "ENM006a_02_4",
            "ENM006a_10_0",
            "ENM006_eff_2",
            "ENM006a_11_0",
            "ENM006_eff_3",
            "ENM006a_11_1",
        };

        /// <summary>
        /// Version 2 table, which GetAnimTable returns for every version other than 0 and 1.
        /// </summary>
        private string[] ENM006b_PrefabAnim = {
            "ENM006b_00_0",
            "ENM006b_00_1",
            "ENM006b_00_2",
            "ENM006b_01_0",
            "ENM006b_01_1",
            "ENM006b_01_1",
            "ENM006b_02_0",
            "ENM006b_02_1",
            "ENM006b_02_2",
            "ENM006b_02_3",
            "ENM006b_02_3",
            "ENM006b_02_4",
            "ENM006b_10_0",
            "ENM006_eff_2",
            "ENM006b_11_0",
            "ENM006_eff_3",
            "ENM006b_11_1",
        };

        /// <summary>
        /// Per-frame draw offsets that S_FuncDraw passes to BtlAnm_GetOffset, only while the TACKLE
        /// animation is current. The first column rises from 9 to 88 and a -1 row closes the list,
        /// so any new rows go before it.
        /// </summary>
        private Monster.BTLANM_OFFSET[] ENM006_11_1_Offset =
        {
            new Monster.BTLANM_OFFSET(9,	0,	0),
            new Monster.BTLANM_OFFSET(25,	0,   0),
            new Monster.BTLANM_OFFSET(37,	0,	0),
            new Monster.BTLANM_OFFSET(46,	0,	0),
            new Monster.BTLANM_OFFSET(52,	0,	0),
            new Monster.BTLANM_OFFSET(55,	0,	0),
            new Monster.BTLANM_OFFSET(58,	0,	0),
            new Monster.BTLANM_OFFSET(64,	0,	0),
            new Monster.BTLANM_OFFSET(68,	0,	0),
            new Monster.BTLANM_OFFSET(71,	0,	0),
            new Monster.BTLANM_OFFSET(77,	12,	   3),
            new Monster.BTLANM_OFFSET(83,	12,	   1),
            new Monster.BTLANM_OFFSET(88,	12,	   1),
            new Monster.BTLANM_OFFSET(-1,	0,	0),
        };

        // ------------------------------------------------------------------------

        private enum ENM006_prefab
        {
            /// <summary>
            /// Only the effect members of this enum are read. DeadEff casts ENM006_eff_0 (12) and
            /// Swirl casts ENM006_eff_4 (16) for version 0. The member order differs from the
            /// animation tables.
            /// </summary>
            ENM006_00_0,
            ENM006_00_1,
            ENM006_00_2,
            ENM006_01_0,
            ENM006_01_1,
            ENM006_02_0,
            ENM006_02_1,
            ENM006_02_2,
            ENM006_02_3,
            ENM006_02_4,
            ENM006_10_0,
            ENM006_11_0,
            ENM006_eff_0,
            ENM006_eff_1,
            ENM006_eff_2,
            ENM006_eff_3,
            ENM006_eff_4,			// 竜巻
        };

        /// <summary>
        /// Versions 1 and 2 add an _11_1 member, which shifts their effect members up by one:
        /// ENM006_eff_0 is 13 and ENM006_eff_4 is 17.
        /// </summary>
        private enum ENM006a_prefab
        {
            ENM006a_00_0,
            ENM006a_00_1,
            ENM006a_00_2,
            ENM006a_01_0,
            ENM006a_01_1,
            ENM006a_02_0,
            ENM006a_02_1,
            ENM006a_02_2,
            ENM006a_02_3,
            ENM006a_02_4,
            ENM006a_10_0,
            ENM006a_11_0,
            ENM006a_11_1,
            ENM006_eff_0,
            ENM006_eff_1,
            ENM006_eff_2,
            ENM006_eff_3,			// 津波			使っていない
            ENM006_eff_4,			// 竜巻
        };

        /// <summary>
        /// Same layout as ENM006a_prefab, so the fibers use identical effect values for versions 1
        /// and 2.
        /// </summary>
        private enum ENM006b_prefab
        {
            ENM006b_00_0,
            ENM006b_00_1,
            ENM006b_00_2,
            ENM006b_01_0,
            ENM006b_01_1,
            ENM006b_02_0,
            ENM006b_02_1,
            ENM006b_02_2,
            ENM006b_02_3,
            ENM006b_02_4,
            ENM006b_10_0,
            ENM006b_11_0,
            ENM006b_11_1,
            ENM006_eff_0,
            ENM006_eff_1,
            ENM006_eff_2,
            ENM006_eff_3,			// 津波			使っていない
            ENM006_eff_4,			// 竜巻
        };

        /// <summary>
        /// Pipeline slots passed to Next: main logic, the single behaviour installed by S_SetProc,
        /// and drawing. The nested fibers also register on slots 0 and 2.
        /// </summary>
        private const int PIPELINE_MAIN =		0;
        private const int PIPELINE_PROC =		1;
        private const int PIPELINE_DRAW =		2;

        // ------------------------------------------------------------------------

        private const int ENM006_VER_ID_1 =					0;		// アシッドタートル
        /// <summary>
        /// These values match mVersion, which also indexes ENM006_PrefabName and the fibers' effect
        /// tables, so only 0, 1 and 2 are valid.
        /// </summary>
        private const int ENM006_VER_ID_2 =					1;		// ハードタートル
        private const int ENM006_VER_ID_3 =					2;		// ボス

        /// <summary>
        /// Indices into the active animation table. The two-argument BtlAnm_SetAnm also stores the
        /// index in _anmId, which S_FuncMain and S_FuncDraw compare against these values.
        /// </summary>
        private const int ENM006_ANM_ID_MOVE =			0;
        private const int ENM006_ANM_ID_MOVE_DOWN =		1;
        private const int ENM006_ANM_ID_MOVE_UP =		2;
        private const int ENM006_ANM_ID_UNDERGROUND =		3;
        private const int ENM006_ANM_ID_SURFACE =		4;
        private const int ENM006_ANM_ID_SIGN =					5;
        private const int ENM006_ANM_ID_DAMAGE0 =			6;
        private const int ENM006_ANM_ID_DAMAGE1 =			7;
        private const int ENM006_ANM_ID_DAMAGE2 =			8;
        private const int ENM006_ANM_ID_BLOW0 =				9;
        private const int ENM006_ANM_ID_BLOW1 =						10;
        private const int ENM006_ANM_ID_BLOW2 =						11;
        private const int ENM006_ANM_ID_SLASH =						12;
        private const int ENM006_ANM_ID_SWALLOW_RIPPLE =	13;
        private const int ENM006_ANM_ID_SWALLOW =			14;
        private const int ENM006_ANM_ID_TACKLE_RIPPLE =					15;
        private const int ENM006_ANM_ID_TACKLE =						16;
        private const int ENM006_ANM_ID_MAX	=						17;

        /// <summary>
        /// Grades run from 0 to 3, because S_PowerUp pins anything higher to 3 and the grade
        /// formulas divide by MAX_GRADE - 1 = 3.
        /// </summary>
        private const int ENM006_MAX_GRADE =							4;		// 最大推力

        private const float ENM006_MIN_ATK_MUL =		1f;
        private const float ENM006_MAX_ATK_MUL =		2f;

        private const float ENM006_MIN_FRQ_MUL =		1f;
        private const float ENM006_MAX_FRQ_MUL =		0.5f;

        private const float ENM006_MIN_ATK_RATIO_MUL =		1f;
        private const float ENM006_MAX_ATK_RATIO_MUL =		1.5f;

        // アイドル - 通常移動 -
        private const float ENM006_MOVENORMAL_WIDTH0 =				192;
        /// <summary>
        /// Horizontal gap the tackle keeps from the player when it surfaces: 288 units, on the side
        /// picked by Orient.
        /// </summary>
        private const float ENM006_MOVENORMAL_WIDTH1 =				288;
        private const float ENM006_MOVENORMAL_DEPTH =				72;
        private const float ENM006_MOVENORMAL_SPEED_RG =			6;
        private const float ENM006_MOVENORMAL_SPEED_UG =			7.5f;

        // 攻撃 - 飲み込み
        private const float ENM006_ATTACKSWALLOW_MIN_Y =				(6 * 16);
        private const float ENM006_ATTACKTACKLE_MIN_Y =				(6 * 16);

        // 攻撃 - タックル -

        // スワール
        private const int ENM006_ATTACKTACKLE_SWIRL_W =				(6 * 16);
        private const int ENM006_ATTACKTACKLE_SWIRL_D =				(6 * 16);
        private const int ENM006_ATTACKTACKLE_SWIRL_NUM =				8;
        private const int ENM006_ATTACKTACKLE_SWIRL_REVO_SPEED =		0;
        /// <summary>
        /// The swirl revolution speed grows by 2.8125 / 16 = 0.17578125 degrees per frame, so it
        /// reaches the 2.8125 cap after 16 frames.
        /// </summary>
        private const float ENM006_ATTACKTACKLE_SWIRL_REVO_ADD_SPEED =	2.8125f / 16;
        private const float ENM006_ATTACKTACKLE_SWIRL_REVO_SPEED_MAX =	2.8125f;
        private const float ENM006_ATTACKTACKLE_SWIRL_RADIUS_SPEED =	0f;
        /// <summary>
        /// The swirl radius speed grows by 0.1 per frame up to 12, reaching the cap after 120
        /// frames. AfterImage also uses this 0.1 as its vertical step.
        /// </summary>
        private const float ENM006_ATTACKTACKLE_SWIRL_RADIUS_ADD_SPEED =	0.1f;
        private const float ENM006_ATTACKTACKLE_SWIRL_RADIUS_SPEED_MAX =	(12f);
        private const float ENM006_ATTACKTACKLE_SWIRL_FLIP =				0.5f;

        // 飲み込み
        private const float ENM006_ATTACKSWALLOW_RANGE_W =				(4.5f * 16);
        /// <summary>
        /// The swallow hit box is 72 wide and 96 high; its 192 depth is set in S_HitAttackSwallow.
        /// RANGE_D is also the radius Swallow uses to swing the victim.
        /// </summary>
        private const float ENM006_ATTACKSWALLOW_RANGE_D =				(6 * 16);
        private const float ENM006_ATTACKSWALLOW_RANGE_H =				(6 * 16);
        /// <summary>
        /// Frame counts for the dive waits: DIVE0_LIMIT covers the first dive of both attacks and
        /// DIVE1_LIMIT the second. The tackle also multiplies DIVE0_LIMIT by 3.6 to get its
        /// 216-unit lunge distance.
        /// </summary>
        private const int ENM006_ATTACKSWALLOW_DIVE0_LIMIT =			60;
        private const int ENM006_ATTACKSWALLOW_DIVE0_1_LIMIT =			120;
        private const int ENM006_ATTACKSWALLOW_DIVE0_2_LIMIT =			30;
        private const int ENM006_ATTACKSWALLOW_DIVE1_LIMIT =			60;
        private const int ENM006_ATTACKSWALLOW_2_RATIO		=		30;

        // ---------------------------------------------------------------------
        private const int MOVE_POS_MAX = 10;

        // 行動フェーズ定数
        //			地中移動
        //	海面移動
        //飲み込み　　　　潜航
        //			地中移動

        //			地中移動
        //	海面移動
        //飲み込み　	タックル　　　　　　　潜航
        //						地中移動

        // ------------------------------------------------------------------------

        private const int ATTKSWLO_PHASE_UNDERGROUND = 0;
        /// <summary>
        /// Swallow phases run strictly in order. Every phase change resets _cnt to 0, so the next
        /// phase runs its one-time setup on its first frame.
        /// </summary>
        private const int ATTKSWLO_PHASE_DIVE0 = 1;
        private const int ATTKSWLO_PHASE_SIGN = 2;
        private const int ATTKSWLO_PHASE_SWALLOW = 3;
        private const int ATTKSWLO_PHASE_DIVE1 = 4;
        private const int ATTKSWLO_PHASE_SURFACE = 5;

        /// <summary>
        /// The tackle phases mirror the swallow phases, with TACKLE in the SWALLOW slot.
        /// </summary>
        private const int ATTKTACL_PHASE_UNDERGROUND = 0;
        private const int ATTKTACL_PHASE_DIVE0 = 1;
        private const int ATTKTACL_PHASE_SIGN = 2;
        private const int ATTKTACL_PHASE_TACKLE = 3;
        private const int ATTKTACL_PHASE_DIVE1 = 4;
        private const int ATTKTACL_PHASE_SURFACE = 5;

        private const float _WIDTH = (6 * 24);
        private const float _DEPTH = (6 * 16);

        /// <summary>
        /// Tells a Swallow fiber whether it carries the player or another monster.
        /// </summary>
        private	const	int		TARGET_PLY  = (0);
        private	const	int		TARGET_ENM  = (1);

        /// <summary>
        /// 0, 1 or 2, taken from the Version parameter in OnStart.
        /// </summary>
        private int mVersion;
        /// <summary>
        /// Effect sprite that OnStart creates inactive. DeadEff switches it on and off, and
        /// OnRelease frees it.
        /// </summary>
        private AnimSprite mEffect;

        /// <summary>
        /// Animation index most recently set through the two-argument BtlAnm_SetAnm.
        /// </summary>
        private	int				_anmId;
        /// <summary>
        /// Per-proc counter. S_SetProc and every phase change reset it to 0, and a value of 0 marks
        /// the first call, which runs one-time setup. Animation-wait phases bump it to 1 only to
        /// suppress that setup. Timed phases add GetDeltaTime until it reaches _limit.
        /// </summary>
        private	float			_cnt;
        private	float			_limit;
        private	int			 	_phase;
        /// <summary>
        /// The current behaviour. AfterImage compares it by reference to decide when after-images
        /// show.
        /// </summary>
        private	Action			_pvProc;
        /// <summary>
        /// _next is the current movement goal and _move is the per-frame step that S_FuncMain adds
        /// to _obj.
        /// </summary>
        private	Vector3			_next;
        private	Vector3			_move;

        /// <summary>
        /// Power grade from 0 to 3, raised only by S_PowerUp after monsters are swallowed.
        /// </summary>
        private	int				_Grade;

		// アイドル - ロック移動
		private int				_SimpleMoveNormal_dir;
		/// <summary>
		/// State of the waypoint walk. _SimpleMoveNormal_dir is the next waypoint index.
		/// _SimpleMoveNormal_cnt counts frames into the current leg, and 0 means a new leg is
		/// starting. _SimpleMoveNormal_limit is that leg's frame budget.
		/// </summary>
		private float			_SimpleMoveNormal_cnt;
		private float			_SimpleMoveNormal_limit;

        /// <summary>
        /// _Flag_isTargetEnm records whether the swallow target is a monster. _Flag_isRotClock
        /// fixes the ring direction for a whole idle spell. _Flag_isHitbackOff is true when
        /// FRONT_LOCK was already set before a swallow, and in that case this code leaves the flag
        /// alone when releasing.
        /// </summary>
        private bool			_Flag_isTargetEnm;
        private bool			_Flag_isRotClock;
        private bool 			_Flag_isHitbackOff;

        /// <summary>
        /// Grade increase earned by a swallow, held until S_FuncMain can apply it.
        /// </summary>
        private int				_connect_GradeCntUG;

        /// <summary>
        /// One-shot latches. Frame tests stay true for many frames, so these make each sound, the
        /// swallow hit check, the swirl spawn, the tackle damage and the tackle lunge happen only
        /// once per attack.
        /// </summary>
        private bool			_is_attack_swallow;
        private bool			_is_SE_006_water_sign;
        private bool			_is_SE_006_bite;
        private bool			_is_SE_006_splush_SP;
        private bool			_is_swirl;
        private bool			_is_damage;
        private bool			_is_tackle;

        // ------------------------------------------------------------------------
        // コンストラクタ

        public ENM006(int paramId, float x, float y)
            : base(paramId, x, y)
        {
        }

        public override void OnInitialize()
        {
            base.OnInitialize();
        }

        public override void OnRelease()
        {
            // Frees the death-effect sprite made in OnStart before the base release runs.
            BtlAnm_Leave(ref mEffect);

            base.OnRelease();
        }

        public override void OnStart()
        {
            // The Version parameter is either the text boss in any letter case, which maps to 2,
            // or an integer read by int.Parse, which throws on any other text. Values outside 0..2
            // later fail the ENM006_PrefabName lookup.
            string ver = mParam[Params.Member.Version];
			if (ver.ToLower() == "boss") {
				mVersion = 2;
			} else {
				mVersion = int.Parse(ver);
			}

			SetVersion (mVersion);
			base.OnStart(GetPrefabName());

			// Captured once so that S_PowerUp recomputes AttackUp from the starting value instead
			// of stacking on earlier boosts.
			BaseAttackUp = mBattleMonster.AttackUp;

            // The death splash sprite is built now but stays inactive until DeadEff needs it.
            BtlAnm_Entry(ref mEffect, this.GetPrefabName());
            BtlAnm_Active(mEffect, false);
        }

        public override void OnDamage()
        {
            // These event handlers only queue a state name. S_FuncMain swaps in the matching proc
            // on its next run.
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

        protected override void boot()
        {
            // Clears any queued event before the first frame. S_FuncInit fills the proc pipeline
            // through S_SetProc, while the main and draw pipelines are registered here.
            mNextState = string.Empty;

            S_FuncInit();

            Next(PIPELINE_MAIN, S_FuncMain);
            Next(PIPELINE_DRAW, S_FuncDraw);
        }

        protected override void settle()
        {
            S_FuncTerm();

            // Removes the monster from the UG world list when its fiber settles.
            BattleMonster.RemoveMonster(BattleMonster.WORLD_ID.UG, this);
        }

        private string GetPrefabName()
        {
            return ENM006_PrefabName[mVersion];
        }

        private string[] GetAnimTable()
        {
            if (mVersion == ENM006_VER_ID_1) {
                return ENM006_PrefabAnim;
            } else if (mVersion == ENM006_VER_ID_2) {
                return ENM006a_PrefabAnim;
            } else {
                return ENM006b_PrefabAnim;
            }
        }

        /// <summary>
        /// Stores the index for S_FuncMain and S_FuncDraw, then plays the clip name at that index
        /// in the version's table. For example, index 16 plays ENM006_11_0 on version 0 and
        /// ENM006a_11_1 on version 1.
        /// </summary>
        private	void	BtlAnm_SetAnm(int id,int eoa){
            _anmId	=	id;
            this.BtlAnm_SetAnm(GetAnimTable()[id]);
        }

        // ------------------------------------------------------------------------
        // パイプライン：処理

        private int BaseAttackUp { get; set; }

        /// <summary>
        /// The only way behaviours change. It installs pvProc on the proc pipeline and lets
        /// BtlEnm_InitProc reset the shared enemy state. It then zeroes _phase and _cnt so the new
        /// proc runs its first-call setup.
        /// </summary>
        private	void	S_SetProc(Action pvProc){
            Next(PIPELINE_PROC,pvProc);
            BtlEnm_InitProc();
            _pvProc	=	pvProc;
            _phase	=	0;
            _cnt	=	0f;
        }

        /// <summary>
        /// Version 0 never tackles, and other versions tackle only when Randi(100) returns 90 or
        /// more. Otherwise a second roll against S_AttackSwallowRatio chooses between swallow and
        /// slash. For example, with no monsters of another param id present the ratio is 25, so
        /// rolls of 0 to 24 swallow.
        /// </summary>
        private void S_SetProcAttack()
        {
            if (mVersion == ENM006_VER_ID_1 ||					// 通常
                (Randi(100) < 90)					// ハードタートル
                ) {
                if (Randi(100) < S_AttackSwallowRatio()) {
                    S_SetProc(S_ProcAttackSwallow);
                } else {
                    S_SetProc(S_ProcAttackSlash);
                }
            } else {
                S_SetProc(S_ProcAttackTackle);
            }
        }

        // データ反映出現
        private void S_ProcAppear()
        {

            // Waits while BtlEnm_ProcAppear keeps returning true. The first false ends the
            // entrance and opens with a swallow attack.
            if (!BtlEnm_ProcAppear()) {

                // 海中からスタートするのでZチェックを行わない
                BtlCol_Sleep(true);
                S_SetProc(S_ProcAttackSwallow);
            }
        }

        // アイドル - 通常移動 -
        private void S_ProcIdleNormal()
        {
            // Setup on each fresh entry, where the grade scales the parameters. Frq is multiplied
            // by 1 - 0.5 * grade / 3 and FrqAtk by 1 + 0.5 * grade / 3, and both results are
            // truncated to int. At grade 3, a Frq of 120 becomes 60 and a FrqAtk of 40 becomes 60.
            if (_cnt == 0) {
                float a = -0.5f;
                float b = a * _Grade / (ENM006_MAX_GRADE -1) + 1;
                Frq = (int)(b * float.Parse (mParam [Params.Member.Frq]));

                a = 0.5f;
                b = a * _Grade / (ENM006_MAX_GRADE -1) + 1;
                FrqAtk = (int)(b * float.Parse (mParam [Params.Member.FrqAtk]));

                _limit	=	BtlEnm_GetFrq();
            }

            // Movement runs every frame. Passing _cnt lets the waypoint walk restart only when
            // _cnt is 0.
            S_SimpleMoveNormal(_cnt);

            if (_cnt >= _limit) {
                if (BtlEnm_IsFrqAtk()) {				// 攻撃

                    _move = Vector3.zero;
                    S_SetProcAttack();

                } else {							// 停止

                    // Set to 1, not 0, so the pause restarts without rerunning the setup above or
                    // resetting the waypoint walk.
                    _cnt = 1;

                    _limit = BtlEnm_GetFrq();
                }
            } else {
                _cnt	+=	GetDeltaTime;
            }
        }

        // 攻撃 - 切り裂き
        private void S_ProcAttackSlash()
        {
            if (_cnt == 0) {
                BtlAnm_SetAnm(ENM006_ANM_ID_SLASH, 0);

                // 目的地
                _next										=	_obj;
                // Aims 384 units away from the current side: a monster left of center heads right,
                // otherwise left.
                if( _obj_x < BtlFld_GetCenterX() ) {
                    _next.x +=	384;
                }else{
                    _next.x -=	384;
                }

                // Fills _move toward _next at speed 12 and returns the frame budget. The flip must
                // come after this call because it reads the new _move.
                _limit = S_LimitMoveByP2Speed_3D(
                    ENM006_ATTACKTACKLE_SWIRL_RADIUS_SPEED_MAX);

                this.BtlEnm_SetFlipH(_move.x > 0);
            }

            if (this.BtlAnm_GetFrame() == 0) {
                this.BtlSnd_PlaySE_Disp(SoundManager.eSELabel.SE_006_water_moveL,_obj_x);
            }

            // Places the slash damage at the current position on every frame, so the damage
            // follows the charge.
            BtlDmgEnm_LocateID(DamageParam.eDamageID.ENM006_UG_SLASH, _obj);

            if (_cnt >= _limit) {
                S_SetProc(S_ProcIdleNormal);
            } else {
                _cnt	+=	GetDeltaTime;
            }
        }

        // 攻撃 - 飲み込み
        private void S_ProcAttackSwallow()
        {
            // Clip bounds used when the swallow repositions the monster.
            BattleField.ClipMoveField	b_field			=	BattleField.GetBattleField.GetClipField();

            switch( _phase ) {
            case ATTKSWLO_PHASE_UNDERGROUND:	// 地中からスタート　モーション再生待ち
                if( _cnt == 0 ) {
                    _cnt++;

                    BtlAnm_SetAnm(ENM006_ANM_ID_UNDERGROUND	, 1);
                    BtlEnm_Flip2Center();

                    // FRONT_LOCK is set here only if it was clear, and _Flag_isHitbackOff records
                    // that. SURFACE, S_ProcBlow and S_ProcSpecial then clear the flag only when
                    // this attack set it.
                    if (BtlObj_GetFlag (BattleObject.eFlag.FRONT_LOCK)) {
                        _Flag_isHitbackOff = true;
                    } else {
                        _Flag_isHitbackOff = false;
                        BtlObj_SetFlag (BattleObject.eFlag.FRONT_LOCK);
                    }

                    BtlSnd_PlaySE_Disp(SoundManager.eSELabel.SE_006_splush,_obj_x);
                }

                if(BtlAnm_IsEnd()){
                    _phase	=	ATTKSWLO_PHASE_DIVE0;
                    _cnt	=	0;
                }
                break;

            case ATTKSWLO_PHASE_DIVE0:			// 海中移動
                if(_cnt == 0){
                    // The monster is underwater and asleep while it travels, and damage is not
                    // ignored during the dive.
                    BtlEnm_SetFlag( BattleObject.eFlag.UNDER );
                    BtlObj_SetFlag( BattleObject.eFlag.SLEEP  );

                    // アタック対象
                    BtlEnm_SetDmgIgnore( false );

                    _limit = ENM006_ATTACKSWALLOW_DIVE0_LIMIT;
                }

                if(_cnt >= _limit ){

                    _phase	=	ATTKSWLO_PHASE_SIGN;
                    _cnt	=	0;

                }else{
                    _cnt	+=	GetDeltaTime;
                }
                break;

            case ATTKSWLO_PHASE_SIGN:			// モーション再生待ち

                if( _cnt == 0 ) {
                    _cnt++;

                    // The target is chosen once per swallow: the player, or a random eligible
                    // monster picked by S_AttackSwallowTarget.
                    BattleObject	target_object	=	S_AttackSwallowTarget();
                    if( target_object != null ){
                        if( target_object.Type == BattleObject.eBattleObjectType.ENEMY ){
                            _Flag_isTargetEnm = true;
                        }else{
                            _Flag_isTargetEnm = false;
                        }
                    }

                    BtlAnm_SetAnm(ENM006_ANM_ID_SWALLOW_RIPPLE, 1);

                    BtlEnm_ResFlag( BattleObject.eFlag.UNDER );
                    this.BtlEnm_SetFlipH( _obj_x < target_object.ScreenPosition.x );

                    // The monster surfaces level with the target, but at least 96 units below the
                    // clip top, and 84 units to the side picked by Orient. If that spot is off the
                    // field, it flips and takes the other side. For example, a target at x 500
                    // while facing L gives x 584.
                    _obj_y			=	target_object.ScreenPosition.y;
                    _obj_z			=	 0;
                    if(_obj_y		<	b_field.ClipTop(_obj_x) + (6 * 16) ) {
                        _obj_y		=	b_field.ClipTop(_obj_x) + (6 * 16);
                    }

                    if( Orient == ORIENT.L ) {
                        _obj_x = target_object.ScreenPosition.x + 84;
                    } else {
                        _obj_x = target_object.ScreenPosition.x - 84;
                    }

                    if( !BtlObj_OnField() ) {
                        BtlEnm_FlipReverse();
                        if( Orient == ORIENT.L ) {
                            _obj_x = target_object.ScreenPosition.x + 84;
                        } else {
                            _obj_x = target_object.ScreenPosition.x - 84;
                        }
                    }

                    _is_SE_006_water_sign = false;
                }

                // The ENM006_ANM_ID_TACKLE_RIPPLE value is compared with the frame here, so the
                // warning sound plays once from frame 15 on.
                if (this.BtlAnm_GetFrame () >= ENM006_ANM_ID_TACKLE_RIPPLE &&
                                               !_is_SE_006_water_sign) {
                    _is_SE_006_water_sign = true;
                    this.BtlSnd_PlaySE_Disp(SoundManager.eSELabel.SE_006_water_sign,_obj_x);
                }

                if(BtlAnm_IsEnd()){
                    _phase	=	ATTKSWLO_PHASE_SWALLOW;
                    _cnt	=	0;
                }
                break;

            case ATTKSWLO_PHASE_SWALLOW:
                if( _cnt == 0 ) {
                    _cnt++;

                    BtlAnm_SetAnm(ENM006_ANM_ID_SWALLOW, 1);

                    // Wakes collisions for the bite. SetDmgIgnore(true) is applied only when the
                    // target is the player.
                    BtlObj_ResFlag( BattleObject.eFlag.SLEEP  );

                    // アタック対象
                    if( !_Flag_isTargetEnm ) {
                        BtlEnm_SetDmgIgnore( true );
                    }

                    BtlEnm_FlipReverse();

                    this.BtlSnd_PlaySE_Disp(SoundManager.eSELabel.SE_006_voc_bite,_obj_x);
                    _is_attack_swallow = false;
                    _is_SE_006_bite = false;
                    _is_SE_006_splush_SP = false;
                }

                // Sound cues at frames 30 and 50, each latched so it plays once.
                if (this.BtlAnm_GetFrame () >= 30 && !_is_SE_006_bite) {
                    _is_SE_006_bite = true;
                    this.BtlSnd_PlaySE_Disp(SoundManager.eSELabel.SE_006_bite,_obj_x);
                }

                if (this.BtlAnm_GetFrame () >= 50 && !_is_SE_006_splush_SP) {
                    _is_SE_006_splush_SP = true;
                    this.BtlSnd_PlaySE_Disp(SoundManager.eSELabel.SE_006_splush_SP,_obj_x);
                }

                // From frame 12 (the value of ENM006_ANM_ID_SLASH) the bite resolves once. The
                // player is tested against the swallow box and, if hit, carried by a Swallow
                // fiber. Then each monster is offered to S_CallBack_AttackSwallowKill, and the
                // call's int result becomes the pending grade increase.
                if (this.BtlAnm_GetFrame () >= ENM006_ANM_ID_SLASH && !_is_attack_swallow) {
                    _is_attack_swallow = true;
                    BattlePlayer player = BattlePlayer.GetBattlePlayer;
                    if( this.S_HitAttackSwallow (player)) {
                        this.Enm006_Swallow_EntryPly(player);
                    }

                    _connect_GradeCntUG	=	BtlEnm_CallBackEnm(S_CallBack_AttackSwallowKill);
                }

                // --
                if( this.BtlAnm_GetFrame() < 50) {
                    if( Orient == ORIENT.L ) {
                        this._obj_x += 1.5f;
                    } else {
                        this._obj_x -= 1.5f;
                    }
                }

                if(BtlAnm_IsEnd()){
                    _phase	=	ATTKSWLO_PHASE_DIVE1;
                    _cnt	=	0;
                }
                break;

            case ATTKSWLO_PHASE_DIVE1:			// 移動待ち
                if(_cnt == 0){
                    BtlEnm_SetFlag( BattleObject.eFlag.UNDER );
                    BtlObj_SetFlag( BattleObject.eFlag.SLEEP  );

                    // アタック対象
                    BtlEnm_SetDmgIgnore( false );

                    _limit = ENM006_ATTACKSWALLOW_DIVE1_LIMIT;
                }

                if(_cnt >= _limit ){

                    _phase	=	ATTKSWLO_PHASE_SURFACE;
                    _cnt	=	0;

                }else{
                    _cnt	+=	GetDeltaTime;
                }

                break;

            case ATTKSWLO_PHASE_SURFACE:			// 海面へ開放　終了待ち
                if(_cnt == 0){

                    _cnt++;

                    BtlAnm_SetAnm(ENM006_ANM_ID_SURFACE , 1);

                    // 海面に行くので「UNDER」解除
                    BtlEnm_ResFlag( BattleObject.eFlag.UNDER );
                    BtlObj_ResFlag( BattleObject.eFlag.SLEEP  );
                    BtlEnm_SetDmgIgnore( true );

                    BtlEnm_Flip2Center();

                    // Resurfaces at a random point inside the clip field, with y between the clip
                    // top at that x and the clip bottom.
                    _obj_x				=	Randf( b_field.ClipLeft, b_field.ClipRight );
                    _obj_y				=	Randf( b_field.ClipTop(_obj_x), b_field.ClipDown );
                    _obj_z				=	0;

                    BtlSnd_PlaySE_Disp(SoundManager.eSELabel.SE_006_splush,_obj_x);
                }

                if(BtlAnm_IsEnd()){

                    // Releases FRONT_LOCK only if this attack set it in the UNDERGROUND phase.
                    if (!_Flag_isHitbackOff) {
                        BtlObj_ResFlag (BattleObject.eFlag.FRONT_LOCK);
                    }

                    S_SetProc( S_ProcIdleNormal );
                }
                break;
            }


        }

        // 攻撃 - タックル
        private void S_ProcAttackTackle()
        {
            BattleField.ClipMoveField	b_field			=	BattleField.GetBattleField.GetClipField();

            switch( _phase ) {
            case ATTKTACL_PHASE_UNDERGROUND:	// 地中からスタート　モーション再生待ち
                if( _cnt == 0 ) {
                    _cnt++;

                    // Unlike the swallow, the tackle keeps its current facing and does not touch
                    // FRONT_LOCK.
                    BtlAnm_SetAnm(ENM006_ANM_ID_UNDERGROUND	, 1);

                    this.BtlSnd_PlaySE_Disp(SoundManager.eSELabel.SE_006_splush,_obj_x);
                }
                if(BtlAnm_IsEnd()){
                    _phase	=	ATTKTACL_PHASE_DIVE0;
                    _cnt	=	0;
                }
                break;

            case ATTKTACL_PHASE_DIVE0:			// 海中移動
                if(_cnt == 0){
                    BtlEnm_SetFlag( BattleObject.eFlag.UNDER );
                    BtlObj_SetFlag( BattleObject.eFlag.SLEEP  );

                    // アタック対象
                    BtlEnm_SetDmgIgnore( false );

                    _limit = ENM006_ATTACKSWALLOW_DIVE0_LIMIT;
                }

                if(_cnt >= _limit ){

                    _phase	=	ATTKTACL_PHASE_SIGN;
                    _cnt	=	0;

                }else{
                    _cnt	+=	GetDeltaTime;
                }
                break;

            case ATTKTACL_PHASE_SIGN:			// モーション再生待ち

                if( _cnt == 0 ) {
                    _cnt++;

                    BtlAnm_SetAnm(ENM006_ANM_ID_TACKLE_RIPPLE, 1);

                    BtlEnm_ResFlag( BattleObject.eFlag.UNDER );
                    // Faces the player and surfaces 288 units away on the side picked by Orient,
                    // at the player's y clamped to at least 96 below the clip top. If that spot is
                    // off the field, it flips and uses the other side.
                    this.BtlEnm_SetFlipH( _obj_x > _ply_x );

                    _obj_y			=	_ply_y;
                    _obj_z			=	 0;
                    if(_obj_y		<	b_field.ClipTop(_obj_x) + (6 * 16) ) {
                        _obj_y		=	b_field.ClipTop(_obj_x) + (6 * 16);
                    }

                    if( Orient == ORIENT.L ) {
                        _obj_x = _ply_x - ENM006_MOVENORMAL_WIDTH1;
                    } else {
                        _obj_x = _ply_x + ENM006_MOVENORMAL_WIDTH1;
                    }

                    if( !BtlObj_OnField() ) {
                        BtlEnm_FlipReverse();
                        if( Orient == ORIENT.L ) {
                            _obj_x = _ply_x - ENM006_MOVENORMAL_WIDTH1;
                        } else {
                            _obj_x = _ply_x + ENM006_MOVENORMAL_WIDTH1;
                        }
                    }
                }

                // The sign sound is keyed to frame 0, so it plays on every call that sees frame 0.
                if (this.BtlAnm_GetFrame () == 0) {
                    this.BtlSnd_PlaySE_Disp(SoundManager.eSELabel.SE_006_water_sign,_obj_x);
                }

                if(BtlAnm_IsEnd()){
                    _phase	=	ATTKTACL_PHASE_TACKLE;
                    _cnt	=	0;
                }

                break;

            case ATTKTACL_PHASE_TACKLE:
                if( _cnt == 0 ) {
                    _cnt++;

                    BtlAnm_SetAnm(ENM006_ANM_ID_TACKLE, 1);

                    BtlEnm_ResFlag( BattleObject.eFlag.UNDER );
                    BtlObj_ResFlag( BattleObject.eFlag.SLEEP  );

                    BtlEnm_SetDmgIgnore( true );

                    _is_swirl = false;
                    _is_damage = false;
                    _is_tackle = false;
                }

                // At frame 37, once, version 2 spawns the eight Swirl fibers, and every version
                // plays the splash-in sound.
                if (this.BtlAnm_GetFrame () >= 37 && !_is_swirl) {
                    _is_swirl = true;
                    if (mVersion == 2) {
                        Enm006_Swirl_Entry ();
                    }

                    this.BtlSnd_PlaySE_Disp(SoundManager.eSELabel.SE_006_water_in,_obj_x);

                }

                // Damage ID for each version, cast to DamageParam.eDamageID. Version 0 keeps -1
                // and so places no tackle damage.
                int attackId = -1;
                if (mVersion == 1) {
                    attackId = 78;
                } else if (mVersion == 2) {
                    attackId = 79;
                }

                // The damage is placed once, on the first call whose frame is in 25..36, using the
                // position before the lunge below. For example, facing L at x 100 with a size.x of
                // 20 gives 100 + 216 - 60 = 256. If the first frame seen is already 37, no damage
                // is placed.
                if (this.BtlAnm_GetFrame () >= 25 && this.BtlAnm_GetFrame () < 37 && (attackId != -1) && !_is_damage) {
                    _is_damage = true;
                    Vector3 attackScale = DamageParam.GetDamageParam((DamageParam.eDamageID)attackId).Size;
                    Vector3 attackPos = _obj;
                    if (Orient == ORIENT.L) {
                        attackPos.x = _obj_x + ENM006_ATTACKSWALLOW_DIVE0_LIMIT * 3.6f - attackScale.x * 3.0f;
                    } else {
                        attackPos.x = _obj_x - ENM006_ATTACKSWALLOW_DIVE0_LIMIT * 3.6f + attackScale.x * 3.0f;
                    }
                    BtlDmgEnm_LocateID((DamageParam.eDamageID)attackId, attackPos);
                }

                // Lunge: jumps 60 * 3.6 = 216 units once from frame 25. It runs after the damage
                // block so that block still sees the old x.
                if (this.BtlAnm_GetFrame () >= 25 && !_is_tackle) {
                    _is_tackle = true;
                    if( Orient == ORIENT.L ) {
                        _obj_x += ENM006_ATTACKSWALLOW_DIVE0_LIMIT * 3.6f;
                    } else {
                        _obj_x -= ENM006_ATTACKSWALLOW_DIVE0_LIMIT * 3.6f;
                    }
                }

                if(BtlAnm_IsEnd()){
                    _phase	=	ATTKTACL_PHASE_DIVE1;
                    _cnt	=	0;
                }

                break;

            case ATTKTACL_PHASE_DIVE1:			// 移動待ち
                if(_cnt == 0){
                    BtlEnm_SetFlag( BattleObject.eFlag.UNDER );
                    BtlObj_SetFlag( BattleObject.eFlag.SLEEP  );

                    // アタック対象
                    BtlEnm_SetDmgIgnore( false );

                    _limit = ENM006_ATTACKSWALLOW_DIVE1_LIMIT;
                }

                if(_cnt >= _limit ){

                    _phase	=	ATTKTACL_PHASE_SURFACE;
                    _cnt	=	0;

                }else{
                    _cnt	+=	GetDeltaTime;
                }

                break;

            case ATTKTACL_PHASE_SURFACE:			// 海面へ開放　終了待ち
                if(_cnt == 0){

                    _cnt++;

                    BtlAnm_SetAnm(ENM006_ANM_ID_SURFACE , 1);

                    // 海面に行くので「UNDER」解除
                    BtlEnm_ResFlag( BattleObject.eFlag.UNDER );
                    BtlObj_ResFlag( BattleObject.eFlag.SLEEP  );
                    BtlEnm_SetDmgIgnore( true );

                    BtlEnm_Flip2Center();

                    _obj_x				=	Randf( b_field.ClipLeft, b_field.ClipRight );
                    _obj_y				=	Randf( b_field.ClipTop(_obj_x), b_field.ClipDown );
                    _obj_z				=	0;

                    this.BtlSnd_PlaySE_Disp(SoundManager.eSELabel.SE_006_splush,_obj_x);
                }

                if(BtlAnm_IsEnd()){

                    S_SetProc( S_ProcIdleNormal );
                }

                break;
            }
        }

        // 攻撃ヒット
        private void S_ProcDamage()
        {
            if( _cnt == 0 ) {
                _cnt++;
                _move				=	Vector3.zero;

                // 重力停止
                BattleMonster.Gravity	=	0.0f;
            }

            // BtlEnm_ProcDamage drives the hit reaction starting from DAMAGE0 and returns false
            // when done, which sends the monster back to idle.
            if( !BtlEnm_ProcDamage( ENM006_ANM_ID_DAMAGE0 ) ){
                S_SetProc( S_ProcIdleNormal );
            }
        }

        // 攻撃ヒットよりノックバック
        private void S_ProcBlow()
        {
            if( _cnt == 0 ) {
                _cnt++;
                _move				=	Vector3.zero;

                // 重力停止
                BattleMonster.Gravity	=	0.0f;

                // 滑りが目立つので減速を追加
                Vector2		v_vector	=	BattleMonster.InertiaVector;
                // Inertia is divided by 7.5 to add the slowdown noted above; the blow state depends
                // on this sign and size.
                v_vector.x			=	v_vector.x / ENM006_MOVENORMAL_SPEED_UG;
                BattleMonster.InertiaVector	=	v_vector;

                // Releases FRONT_LOCK only if the swallow set it, and lets the monster be clipped
                // again.
                if (!_Flag_isHitbackOff) {
                    BtlObj_ResFlag (BattleObject.eFlag.FRONT_LOCK);
                }
                BtlObj_ResFlag( BattleObject.eFlag.CLIP_OFF );
            }

            if( !BtlEnm_ProcDamage( ENM006_ANM_ID_BLOW0 ) ){
                S_SetProc( S_ProcIdleNormal );
            }
        }

        // 死亡
        private void S_ProcDead()
        {
            if( _cnt == 0 ) {
                _cnt++;
                _move				=	Vector3.zero;
            }

            if( !BtlEnm_ProcDead() ){
                Kill();
            }
        }

        // 仲間を呼ぶ
        private void S_ProcSpecial()
        {
            if( _cnt == 0 ) {
                _cnt++;
                _move				=	Vector3.zero;

                if (!_Flag_isHitbackOff) {
                    BtlObj_ResFlag (BattleObject.eFlag.FRONT_LOCK);
                }
            }

            // BtlEnm_ProcSpecial receives the MOVE and BLOW0 indices and returns false when the
            // special action is done.
            if( !BtlEnm_ProcSpecial(
                    ENM006_ANM_ID_MOVE,
                    ENM006_ANM_ID_BLOW0
                ) ){
                S_SetProc( S_ProcIdleNormal );
            }
        }

        /// <summary>
        /// Returns the nearest waypoint that lies behind or level with the monster relative to its
        /// facing. Facing L skips points to the right of _obj_x, and facing R skips points to the
        /// left. If none qualify, it uses index 0 left of BtlFld_GetBaseX and index 5 otherwise.
        /// </summary>
        private int S_SearchMoveNormalIndex()
        {
            float	min_length	=	(float)Int32.MaxValue;
            int		min_index	=	-1;
            Vector2	v_pos		=	Vector2.zero;

            for (int i = 0; i < MOVE_POS_MAX; i++) {

                S_GetMoveNormalPos(ref v_pos, i);

                if(	(Orient == ORIENT.L && v_pos.x > _obj_x) ||
                        (Orient == ORIENT.R && v_pos.x < _obj_x)
                    ){
                    continue;
                }

                float length = BtlMath_LengthP2_2D(_obj, v_pos);

                if (length < min_length) {
                    min_length = length;
                    min_index = i;
                }
            }

            if( min_index == -1 ){		// 見つからない場合は指定の索敵場所を割り当てる
                if( _obj_x < BtlFld_GetBaseX() ) {
                    min_index	=	0;
                }else{
                    min_index	=	MOVE_POS_MAX / 2;
                }
            }

            return min_index;
        }

        private void S_GetMoveNormalAnmID_Flip(Vector2 next,ref int anmID,ref bool flip)
        {
            // Angle from _obj to next in degrees, folded into 0..360.
            int a = (int)BtlMath_RadToDeg(BtlMath_AngleP2_2D(_obj, next));			// 移動元角度
            while (a < 0) {
                a += 360;
            }
            while (a > 360) {
                a -= 360;
            }

            int b;
            // A heading within 15 degrees of 34, 146, 214 or 326 picks the matching diagonal case;
            // the bound is the value of ENM006_ANM_ID_TACKLE_RIPPLE. For example, a = 40 gives b =
            // 354 against 34, which is above 345, so i = 0 and MOVE_DOWN plays flipped. At a = 90
            // no entry matches, i ends at 4, and the default plain MOVE faces toward next.
            int[] angle_tbl = { 34, 146, 214, 326 };
            int i;
            for (i = 0; i < 4; i++) {
                b = angle_tbl[i] - a;
                while (b < 0) {
                    b += 360;
                }
                while (b > 360) {
                    b -= 360;
                }
                if ((b < ENM006_ANM_ID_TACKLE_RIPPLE) || (b > 345)) break;
            }

            switch(i) {
            case 0:
                anmID = ENM006_ANM_ID_MOVE_DOWN;
                flip = true;
                break;
            case 1:
                anmID = ENM006_ANM_ID_MOVE_DOWN;
                flip = false;
                break;
            case 2:
                anmID = ENM006_ANM_ID_MOVE_UP;
                flip = false;
                break;
            case 3:
                anmID = ENM006_ANM_ID_MOVE_UP;
                flip = true;
                break;
            default:
                anmID = ENM006_ANM_ID_MOVE;
                flip = (_obj_x < next.x);
                break;
            }
        }

        // アイドル - ロック移動
        private	void	S_SimpleMoveNormal_Sub( float cnt )
        {

            // A fresh idle spell (cnt 0) starts from the nearest suitable waypoint.
            if( cnt == 0 ) {
                _SimpleMoveNormal_dir = S_SearchMoveNormalIndex();
                _SimpleMoveNormal_cnt = 0;
            }

            // 移動開始時
            if( _SimpleMoveNormal_cnt == 0 ) {

                Vector2 p0 = Vector2.zero;
                Vector2 p1 = Vector2.zero;

                // Each leg heads to waypoint dir; dir + 1 is read only to choose the ring
                // direction.
                S_GetMoveNormalPos( ref p0,  _SimpleMoveNormal_dir );				// 移動元
                S_GetMoveNormalPos( ref p1,  _SimpleMoveNormal_dir + 1 );			// 移動先

                if( cnt == 0 ) {
                    Vector3	left_vec;
                    left_vec.x				=	_obj_x - p0.x;
                    left_vec.y				=	_obj_y - p0.y;
                    left_vec.z				=	0;

                    Vector3	right_vec;
                    right_vec.x				=	p1.x - p0.x;
                    right_vec.y				=	p1.y - p0.y;
                    right_vec.z				=	0;

                    // Chosen once per idle spell. If the monster lies on the p1 side of p0 (a dot
                    // product of 0 or more), it walks toward lower indices; otherwise toward
                    // higher ones.
                    _Flag_isRotClock		=	( Vector3.Dot( left_vec, right_vec ) >= 0 );
                }

                _next			=	p0;
                _next.z			=	0;

                int		anm_id = 0;
                bool	flip = false;
                S_GetMoveNormalAnmID_Flip(p0, ref anm_id, ref flip);
                BtlAnm_SetAnm( anm_id, 0 );
                BtlEnm_SetFlipH( flip );

                // Fills _move toward p0 at 7.5 units per frame and returns the leg's frame budget.
                _SimpleMoveNormal_limit = S_LimitMoveByP2Speed_3D(ENM006_MOVENORMAL_SPEED_UG);

                // 回転方向（半）進める
                if( _Flag_isRotClock ){
                    _SimpleMoveNormal_dir--;
                }else{
                    _SimpleMoveNormal_dir++;
                }

                // 負の数も考慮する
                _SimpleMoveNormal_dir += MOVE_POS_MAX;
                _SimpleMoveNormal_dir %= MOVE_POS_MAX;
            }

            // A leg ends when its budget runs out or once the monster is within one step of _next.
            // Zeroing the counter makes the next call start the following leg.
            if( _SimpleMoveNormal_cnt >= _SimpleMoveNormal_limit ||
                    S_MoveNextLength() < ENM006_MOVENORMAL_SPEED_UG ) {
                _SimpleMoveNormal_cnt = 0;
                _move = Vector3.zero;
            } else {
                _SimpleMoveNormal_cnt += GetDeltaTime;
            }
        }

        private void S_SimpleMoveNormal(float cnt)
        {

            if( cnt == 0 ) {
                _SimpleMoveNormal_cnt = 0;
            }

            S_SimpleMoveNormal_Sub(cnt);

            // The small move sound plays on calls where the animation is on frame 0.
            if (this.BtlAnm_GetFrame () == 0) {
                this.BtlSnd_PlaySE_Disp(SoundManager.eSELabel.SE_006_water_moveS,_obj_x);
            }

        }


        // 指定速度ｘ４サンドロップ段階に合わせた速度
        private float S_LimitMoveByP2Speed_3D(float speed)
        {
            // Wraps the shared helper so that _move is written in place, from _obj toward _next.
            return BtlMath_LimitMoveByP2Speed_3D (ref _move, _obj, _next, speed);
        }

        private float S_MoveNextLength()
        {
            return BtlMath_LengthP2_3D ( _obj, _next );
        }

        // 飲み込み攻撃先に対する割合
        private int	S_AttackSwallowRatio()
        {
            // e_count counts entered monsters whose param id differs from this one's. ratio = 1 +
            // 0.5 * e_count, and the result is 100 / (3 + ratio) truncated: 25 with none, 20 with
            // two, 16 with four.
            int		e_count		=	(BtlEnm_GetEntryNum() - BtlEnm_GetEntryNumByType(mParamID));

            float	ratio;
            ratio	=	1 + (e_count * 0.5f);

            return	(int)(100 / (3 + ratio));
        }

        private BattleObject S_AttackSwallowTarget()
        {
            // The first pass counts eligible monsters. The player is the target when there are
            // none or when Randi(100) is below 20. Otherwise a second pass walks the same filter
            // and stores the monster at the random index in ret_object.
            int	enm_num = BtlEnm_CallBackEnm (S_CallBack_AttackSwallowTargetNum);
            if (enm_num == 0 || Randi(100) < 20) {
                return BattlePlayer.GetBattlePlayer;
            }

            _EnmIndex = Randi(enm_num);
            ret_object = null;
            BtlEnm_CallBackEnm (S_CallBack_AttackSwallowTarget);
            return ret_object;
        }

        private bool	S_HitAttackSwallow( BattleObject obj )
        {
            // The box sits 24 units ahead in the facing direction (L adds, R subtracts) and 24
            // units along y, and measures 72 by 96 by 192. Invalid objects never hit.
            Vector3		v_pos		= _obj;

            if(BtlObj_IsInvalid( obj ) ) {
                return false;
            }

            if( Orient == ORIENT.L ) {
                v_pos.x += 24;
            } else {
                v_pos.x -= 24;
            }

            v_pos.y	+=	24;

            // 判定用に大きめ
            Vector3 mesure;
            mesure.x		=	ENM006_ATTACKSWALLOW_RANGE_W;
            mesure.y		=	ENM006_ATTACKSWALLOW_RANGE_H;
            mesure.z		=	6 * 16 * 2;

            return BtlObj_IsHit(	obj,	v_pos, mesure );
        }

        private bool	S_CallBack_AttackSwallowTargetNum(int cnt,BattleMonster monster )
        {
            // Monsters with an id below -1 and the three AIRBAT_BS ids are never swallow targets.
            // The target pass below uses the same filter, so the counted indices line up.
            if(		( (int)monster.MonsterId < -1 ) ||
                    ( monster.MonsterId == BattleMonster.ENEMY.AIRBAT_BS ) ||
                    ( monster.MonsterId == BattleMonster.ENEMY.AIRBAT_BSa ) ||
                    ( monster.MonsterId == BattleMonster.ENEMY.AIRBAT_BSb ) ){

                return	false;
            }

            return true;
        }

        /// <summary>
        /// Scratch state for the target pass: _EnmIndex counts down over eligible monsters, and
        /// ret_object receives the monster reached at 0.
        /// </summary>
        private BattleObject ret_object;
        private int _EnmIndex;
        private bool	S_CallBack_AttackSwallowTarget( int cnt, BattleMonster monster )
        {
            if(		( (int)monster.MonsterId < -1 ) ||
                    ( monster.MonsterId == BattleMonster.ENEMY.AIRBAT_BS ) ||
                    ( monster.MonsterId == BattleMonster.ENEMY.AIRBAT_BSa ) ||
                    ( monster.MonsterId == BattleMonster.ENEMY.AIRBAT_BSb ) ){

                return	false;
            }

            // Once the index is below 0, the remaining monsters are skipped. This callback returns
            // false in every case.
            if( _EnmIndex < 0 ) {
                return	false;
            }

            if( _EnmIndex == 0 ) {
                ret_object = monster;
            }

            _EnmIndex --;

            return false;
        }

        // コールバック：コライダー衝突判定bool
        private bool	S_CallBack_AttackSwallowKill(int cnt,BattleMonster monster)
        {
            // Dead monsters and the AIRBAT_BS ids are skipped. Each monster inside the swallow box
            // gets its own Swallow fiber, but only a hit with cnt 0 returns true.
            if (	( monster.MonsterId == BattleMonster.ENEMY.AIRBAT_BS ) ||
                    ( monster.MonsterId == BattleMonster.ENEMY.AIRBAT_BSa ) ||
                    ( monster.MonsterId == BattleMonster.ENEMY.AIRBAT_BSb )	) {

                return	false;
            }

            if(monster.IsFlag(BattleObject.eFlag.DEAD))
            {
                return false;
            }

            if(S_HitAttackSwallow(monster))
            {
                Enm006_Swallow_EntryEnm(monster);

                return (cnt==0);
            }

            return false;
        }

        // 襲の突きパワーアップ
        private	void	S_PowerUp(int GradeUp)
        {
            // Adds the increase. At 4 or more, the grade is pinned to 3 and AttackUp keeps its
            // previous value. Otherwise AttackUp = BaseAttackUp + (int)((grade / 3 + 1) * 100) -
            // 50, so grade 1 adds 83 and grade 2 adds 116. FRONT_LOCK is set in every case.
            _Grade += GradeUp;
            if(_Grade >= ENM006_MAX_GRADE){
                _Grade = ENM006_MAX_GRADE - 1;
            }else{
                float a = 1.0f;
                float b = a * _Grade / (ENM006_MAX_GRADE -1) + 1;

                this.BattleMonster.AttackUp = BaseAttackUp + ((int)(b * 100) - 50);
            }

            BtlObj_SetFlag ( BattleObject.eFlag.FRONT_LOCK );
        }

        // ------------------------------------------------------------------------
        // ステートマシン：処理

        private	void	S_FuncInit()
        {
            // The animation table is set before the first animation is chosen from it. Grade
            // starts at 0 for each spawn.
            BtlEnm_Init();

            BtlAnm_SetTable(GetAnimTable(),ENM006_ANM_ID_MAX);
            BtlAnm_SetAnm( ENM006_ANM_ID_MOVE, 0 ,true );
            BtlEnm_Flip2Ply();

            BtlCol_Sleep(true);

            S_SetProc( S_ProcAppear );

            _move		=	Vector3.zero;

            _Grade			=	0;

            // The EBTL_S4_01 monster set marks a boss battle and gets a boss gauge.
            if( BtlMgr_GetMonsterSet() == EMonsterSet.EBTL_S4_01 ) {		// Boss
                BtlMgr_SetBossBattle();
                BtlEnm_EntryGaugeBS();
            }

            AfterImage_Entry ();
        }

        private	void	S_FuncMain()
        {
            if( BtlMgr_GetMonsterSet() == EMonsterSet.EBTL_S4_01 ) {		// Boss
                BtlMgr_GetBossBattleHP();
            }

            // Gravity and Z offset are forced to 0 on every main-pipeline run.
            BattleMonster.Gravity	=	 0.0f;
            BattleMonster.ZOffset	=	0.0f;

            // Queued events are turned into procs here, once, and the queue is then cleared.
            // Unknown names only update mState.
            if( mNextState != string.Empty ){
                mState	=	mNextState;

                switch( mState ) {
                case StateDamage:
                    S_SetProc( S_ProcDamage );
                    BattleMonster.Gravity	=	0.0f;
                    break;
                case StateBlow:
                    S_SetProc( S_ProcBlow );
                    break;
                case StateDead:
                    S_SetProc( S_ProcDead );
                    break;
                case StateSpecial:
                    S_SetProc( S_ProcSpecial );
                    break;
                default:
                    break;
                }

                mNextState	=	string.Empty;
            }

            // Applies the current _move step once per main-pipeline run.
            _obj			+=	_move;

            // A pending grade increase is applied only while the monster is underwater or playing
            // either ripple animation, and is then cleared.
            if( _connect_GradeCntUG != 0 ) {
                if( BtlEnm_GetFlag( BattleObject.eFlag.UNDER ) ||
                        _anmId == ENM006_ANM_ID_SWALLOW_RIPPLE ||
                        _anmId == ENM006_ANM_ID_TACKLE_RIPPLE ) {
                    S_PowerUp(_connect_GradeCntUG);
                    _connect_GradeCntUG = 0;
                }
            }

            BtlObj_SetFlag( BattleObject.eFlag.SCR_ENM_ZOFS		);

            BtlEnm_Main();
        }

        private	void	S_FuncDraw()
        {
            Vector3			v_pos		=	Vector3.zero;

            // Only the TACKLE animation uses the offset table; every other animation draws at zero
            // offset.
            if( _anmId == ENM006_ANM_ID_TACKLE ) {
                v_pos						=	BtlAnm_GetOffset( ENM006_11_1_Offset );
            }

            BtlEnm_Draw(v_pos);
        }

        private	void	S_FuncTerm()
        {
        }

        private void Enm006_SetDeadEff(ENM006 monster){
            new DeadEff (monster);
        }

        /// <summary>
        /// Spawns one Swirl for each index 0..7; each computes its own position, 45 degrees apart
        /// from the next.
        /// </summary>
        private void Enm006_Swirl_Entry()
        {
            for (int i = 0; i < ENM006_ATTACKTACKLE_SWIRL_NUM; i++ ) {
                new Swirl(this, i);
            }

            this.BtlSnd_PlaySE_Disp(SoundManager.eSELabel.SE_006_water_swirl,_obj_x);

        }

        /// <summary>
        /// Each swallowed object gets its own fiber, tagged with its target kind.
        /// </summary>
        private void Enm006_Swallow_EntryPly(BattlePlayer player)
        {
            new Swallow (this, player, TARGET_PLY);
        }

        private void Enm006_Swallow_EntryEnm(BattleMonster monster)
        {
            new Swallow (this, monster, TARGET_ENM);
        }

        private void AfterImage_Entry()
        {
            new AfterImage (this);
        }

        /// <summary>
        /// Plays the version's death splash once on the monster's mEffect sprite and kills itself
        /// when the animation ends. settle switches the sprite off again.
        /// </summary>
        protected class DeadEff : Fiber
        {
            private ENM006 mEnemy;
            /// <summary>
            /// Effect index for each version: 12 for version 0, 13 for versions 1 and 2.
            /// </summary>
            private int[]	S_anmTbl			=	{
                (int)ENM006_prefab.ENM006_eff_0,
                (int)ENM006a_prefab.ENM006_eff_0,
                (int)ENM006b_prefab.ENM006_eff_0
            };

            public DeadEff (ENM006 monster)
            {
                MonsterManager.Instance.FiberManager.Attach (this);
                mEnemy = monster;
                deadeff_init ();
                Next (PIPELINE_MAIN, deadeff_main);
                Next (PIPELINE_DRAW, deadeff_draw);
            }

            protected override void settle()
            {
                deadeff_term();
            }

            private void	deadeff_init()
            {
                mEnemy.BtlAnm_Active( mEnemy.mEffect,	true				);
                mEnemy.BtlAnm_SetAnm( mEnemy.mEffect, S_anmTbl[mEnemy.mVersion], 1 ,true );
                // The splash is flipped when the monster faces R.
                mEnemy.BtlAnm_SetFlipH( mEnemy.mEffect , mEnemy.Orient == ORIENT.R	);
            }

            private void	deadeff_main()
            {
                mEnemy.BtlAnm_Main( mEnemy.mEffect	);

                if( mEnemy.BtlAnm_IsEnd( mEnemy.mEffect ) ){
                    Kill();
                }
            }

            private void	deadeff_draw()
            {
                Vector3		v_pos				=	mEnemy._obj;
                v_pos.y++;			// 海中に沈み気味になるので浮かせる。

                mEnemy.BtlAnm_SetPos( mEnemy.mEffect, v_pos );
                mEnemy.BtlAnm_Draw( mEnemy.mEffect );
            }

            private void	deadeff_term()
            {
                mEnemy.BtlAnm_Active( mEnemy.mEffect,	false				);
            }
        }

        /// <summary>
        /// One of eight rotating water swirls around a point 96 units ahead of the monster. Each
        /// places swirl damage every frame until it nears the field edge or BtlEnm_IsEffOff returns
        /// true.
        /// </summary>
        protected class Swirl : Fiber
        {
            private ENM006 mEnemy;
            private int mIndex;

            private const int ANM_ID_RIPPLE_SWALLOW = 0;
            private const int ANM_ID_RIPPLE_TACKLE = 1;
            /// <summary>
            /// Effect index for each version: 16 for version 0, 17 for versions 1 and 2.
            /// </summary>
            private int[] S_anmTbl = {
                (int)ENM006_prefab.ENM006_eff_4,
                (int)ENM006a_prefab.ENM006_eff_4,
                (int)ENM006b_prefab.ENM006_eff_4
            };

            private	AnimSprite		_anm;
            private	Vector2			_Center;
            private	float			_Radius;
            private	float			_RadiusSpeed;
            private	bool			_isRevoClock;
            private	float			_RevoAngle;
            private	float			_RevoSpeed;
            private	bool			_isBusy;

            public	Swirl(ENM006 monster, int index)
            {
                MonsterManager.Instance.FiberManager.Attach (this);
                mEnemy = monster;
                mIndex = index;
                swirl_init ();
                Next (PIPELINE_MAIN, swirl_main);
                Next (PIPELINE_DRAW, swirl_draw);
            }

            protected override void settle()
            {
                swirl_term ();
            }

            /// <summary>
            /// 360 * index / 8 is integer math, giving 0, 45, ..., 315. The point lies on an
            /// ellipse with radius _Radius and ratio 0.5, offset by _Center.
            /// </summary>
            private Vector2	S_GetSwirlPos(int index)
            {
                float ang = _RevoAngle + 360 * index / 8;
                Vector2 v = mEnemy.BtlMath_Ellipse_Deg(ang , _Radius , 0.5f );
                return v + _Center;
            }

            private void swirl_init()
            {
                mEnemy.BtlAnm_Entry( ref _anm, mEnemy.GetPrefabName() );
                mEnemy.BtlAnm_SetAnm( _anm, S_anmTbl[mEnemy.mVersion], 0 );

                // _Center copies the monster position once, so the swirls stay in place when the
                // monster moves. _Radius and _RevoAngle start at 0.
                _Center					=	mEnemy._obj;

                _RadiusSpeed			=	0.0f;
                _RevoSpeed				=	0;

                // Facing L sets _isRevoClock, which makes _RevoAngle increase; facing R makes it
                // decrease.
                if( mEnemy.Orient == ORIENT.L ) {			// 反時計周り
                    _isRevoClock		=	true;
                    _Center.x			=	_Center.x + 96;
                }else{								// 時計周り
                    _isRevoClock		=	false;
                    _Center.x			=	_Center.x - 96;
                }
            }

            private void swirl_main()
            {
                if( mEnemy.BtlEnm_IsEffOff() ){
                    Kill();
                    return;
                }

                // The radius grows by the current speed before the speed rises, so it is 0 on the
                // first frame, 0.1 on the second and 0.3 on the third, until the speed caps at 12.
                _Radius						+=	_RadiusSpeed;
                _RadiusSpeed				+=	ENM006_ATTACKTACKLE_SWIRL_RADIUS_ADD_SPEED;
                if( _RadiusSpeed > ENM006_ATTACKTACKLE_SWIRL_RADIUS_SPEED_MAX ){
                    _RadiusSpeed			=	ENM006_ATTACKTACKLE_SWIRL_RADIUS_SPEED_MAX;
                }

                // Rotation follows the same pattern: the angle moves by the current speed, which
                // climbs 0.17578125 per frame up to 2.8125.
                if( _isRevoClock ){
                    _RevoAngle				+=	_RevoSpeed;
                }else{
                    _RevoAngle				-=	_RevoSpeed;
                }
                _RevoSpeed					+=	ENM006_ATTACKTACKLE_SWIRL_REVO_ADD_SPEED;
                if( _RevoSpeed > ENM006_ATTACKTACKLE_SWIRL_REVO_SPEED_MAX ){
                    _RevoSpeed				=	ENM006_ATTACKTACKLE_SWIRL_REVO_SPEED_MAX;
                }

                Vector2		s_pos				=	S_GetSwirlPos( mIndex );
                BattleField.ClipMoveField	b_field			=	BattleField.GetBattleField.GetClipField();
                // The swirl ends once any side of a 96-unit square around it crosses the clip
                // bounds.
                if (s_pos.x - (3 * 16) < b_field.ClipLeft ||
                        s_pos.x + (3 * 16) > b_field.ClipRight ||
                        s_pos.y - (3 * 16) < b_field.ClipTop(s_pos.x) ||
                        s_pos.y + (3 * 16) > b_field.ClipDown) {

                    Kill();
                    return;
                }

                mEnemy.BtlDmgEnm_LocateID( DamageParam.eDamageID.ENM006_UG_SWIRL, s_pos );
            }

            private void swirl_draw()
            {
                Vector2	sc_pos		=	S_GetSwirlPos( mIndex );

                mEnemy.BtlAnm_SetPos( _anm,  sc_pos, BattleObject.CalcDrawPriority( sc_pos ) );
                mEnemy.BtlAnm_Draw( _anm );
            }

            private void swirl_term()
            {
                mEnemy.BtlAnm_Leave( ref _anm );
            }
        }

        /// <summary>
        /// Carries a swallowed object along a half ellipse from 90 to 270 degrees around the
        /// monster's position at the bite, then releases it. The player is knocked away; a monster
        /// is finished off.
        /// </summary>
        protected class Swallow : Fiber
        {
            private ENM006 mEnemy;
            private int _Target;
            private BattleObject _Object;

            private Vector3		_Cir;
            private Vector3		_Rand;
            private float		_RevoAngle;

            public Swallow(ENM006 monster, BattleObject obj, int target)
            {
                MonsterManager.Instance.FiberManager.Attach (this);
                mEnemy = monster;
                swallow_init (obj, target);
                Next (PIPELINE_MAIN, swallow_main);
                Next (PIPELINE_DRAW, swallow_draw);
            }

            protected override void settle()
            {
                swallow_term ();
            }

            private void swallow_init(BattleObject obj, int target)
            {
                _Target = target;
                _Object = obj;

                // For the player, BtlDmgEnm_DirectPlyID must return 1, or the fiber ends at once
                // without moving anyone. A monster target is put to sleep and sent a DAMAGE
                // request, and the death splash plays on this monster's sprite.
                if (_Target == TARGET_PLY) {
                    if (mEnemy.BtlDmgEnm_DirectPlyID (DamageParam.eDamageID.ENM006_UG_SWALLOW, mEnemy._ply) != 1) {
                        Kill ();
                        return;
                    }
                } else { // TARGET_ENM
                    mEnemy.BtlCol_Sleep ((BattleMonster)_Object, true);
                    _Object.SetRequest (BattleObject.eRequestType.DAMAGE);
                    mEnemy.Enm006_SetDeadEff (mEnemy);
                }
                _Object.SetFlag (BattleObject.eFlag.CLIP_OFF);
                _Object.PainFrame = 10; // hitbackを無視。10frame待つ
                // The center is fixed at the bite position. A random offset of up to 12 in x and z
                // separates several victims.
                _Cir = mEnemy._obj;
                _RevoAngle = 90;

                _Rand.x = mEnemy.Randf (-4, 4) * 3;
                _Rand.y = 0;
                _Rand.z = mEnemy.Randf (-4, 4) * 3;
            }

            private void swallow_main()
            {
                bool to = true;

                // The angle advances 8.4375 degrees per call. Starting from 90, it passes 270 on
                // the 22nd call (21 steps reach 267.1875), is pinned there, and that call releases
                // the object.
                if((_RevoAngle += 8.4375f) >= 270 ){		// 東スタート
                    _RevoAngle				=	270;
                    to						=	false;
                }

                // Ellipse with radius 96 and ratio 0.25, mirrored in x when the monster faces L.
                Vector3	diff =  mEnemy.BtlMath_Ellipse_Deg(_RevoAngle, ENM006_ATTACKSWALLOW_RANGE_D , 0.25f );
                if(mEnemy.Orient == ORIENT.L ){
                    diff.x				=	-diff.x;
                }

                if( _Target == TARGET_PLY ) {
                    BattlePlayer ply	=	(BattlePlayer)_Object;
                    ply.ScreenPosition	=	diff + _Cir + _Rand;
                    ply.ZOffset			=	24 + _Rand.z;
                }else{
                    BattleMonster  enm	=	(BattleMonster)_Object;
                    enm.ScreenPosition	=	diff + _Cir + _Rand;
                    enm.ZOffset			=	24 + _Rand.z;
                }

                // On release, the player gets x inertia of 4.5 when it faces LEFT and -4.5
                // otherwise, zero pain frames, gravity -15 and a BLOW request. A monster is
                // flagged DEAD and finished by BtlEnm_DeadEnd. The CLIP_OFF flag set in init is
                // cleared in both cases.
                if( !to ){

                    if( _Target == TARGET_PLY ) {
                        BattlePlayer ply				=	(BattlePlayer)_Object;
                        Vector2			v_vector		=	ply.InertiaVector;

                        if( ply.Dir == BattleObject.eBattleObjectDir.LEFT ) {
                            v_vector.x =	4.5f;
                        }else{
                            v_vector.x =	-4.5f;
                        }

                        ply.InertiaVector	=	v_vector;

                        ply.PainFrame	=	0;
                        // 重力
                        ply.Gravity = -15f;
                        // 吹き飛ばしリクエスト
                        ply.SetRequest(BattleObject.eRequestType.BLOW);
                    }else{
                        BattleMonster			enm				=	(BattleMonster)_Object;

                        mEnemy.BtlEnm_SetFlag ( enm.Monster, BattleObject.eFlag.DEAD );
                        mEnemy.BtlEnm_DeadEnd ( enm );
                    }

                    _Object.DeleteFlag( BattleObject.eFlag.CLIP_OFF );

                    Kill();
                }
            }

            private void swallow_draw()
            {
            }

            private void swallow_term()
            {
            }
        }

        /// <summary>
        /// Ghost copies of the monster sprite, shown while idle or while slashing, only at a grade
        /// above 0; one copy per grade step.
        /// </summary>
        private class AfterImage : Fiber
        {
            private ENM006 mEnemy;
            private int _anmId;
            private float _cnt;
            private int _idx;
            /// <summary>
            /// Four half-transparent sprites, but only indices below _Grade (at most 3) are ever
            /// drawn.
            /// </summary>
            private AnimSprite[]	_anm                           =	new AnimSprite[4];

            public AfterImage(ENM006 monster)
            {
                MonsterManager.Instance.FiberManager.Attach (this);
                mEnemy = monster;
                afterimage_init ();
                Next (PIPELINE_MAIN, afterimage_main);
                Next (PIPELINE_DRAW, afterimage_draw);
            }

            protected override void settle()
            {
                afterimage_term ();
            }

            private void afterimage_init()
            {
                for( int i = 0 ; i < 4 ; i++ ){
                    mEnemy.BtlAnm_Entry( ref _anm[i], mEnemy.GetPrefabName() );

                    _anm[ i ].Color			=	new Color( 1, 1, 1, 0.5f );
                }
            }

            private void afterimage_main()
            {
                if (mEnemy._pvProc == mEnemy.S_ProcIdleNormal ||
                        (mEnemy._pvProc == mEnemy.S_ProcAttackSlash && mEnemy._Grade > 0)) {
                    if (mEnemy._Grade > 0) {
                        // Keeps every copy on the monster's current animation index, re-setting
                        // them only when that index changes.
                        if (_anmId != mEnemy.mSprite.CurAnimIndex) {
                            for (int i = 0 ; i < 4 ; i++) {
                                mEnemy.BtlAnm_SetAnm (_anm [i], (int)mEnemy.mSprite.CurAnimIndex);
                            }
                            _anmId = mEnemy.mSprite.CurAnimIndex;
                        }

                        // Every 2 frames, draws the next copy at the monster's position shifted by
                        // -0.1 * (idx + 1) in y, then cycles idx through 0.._Grade - 1.
                        _cnt -= mEnemy.GetDeltaTime;
                        if (_cnt < 0) {
                            _cnt = 2;
                            Vector3		pos = mEnemy._obj;
                            pos.y -= ENM006_ATTACKTACKLE_SWIRL_RADIUS_ADD_SPEED * (_idx + 1);
                            mEnemy.BtlAnm_SetPos (_anm [_idx], pos);
                            mEnemy.BtlAnm_SetFlipH (_anm [_idx], mEnemy.Orient == ORIENT.R);
                            mEnemy.BtlAnm_Draw (_anm [_idx]);
                            if( ( _idx += 1 ) >= mEnemy._Grade ){
                                _idx = 0;
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Outside idle and the graded slash, all four copies are hidden.
            /// </summary>
            private void afterimage_draw()
            {
                if (mEnemy._pvProc == mEnemy.S_ProcIdleNormal ||
                        (mEnemy._pvProc == mEnemy.S_ProcAttackSlash && mEnemy._Grade > 0)) {
                } else {
                    for (int i = 0; i < 4; i++) {
                        _anm[i].Hide (true);
                    }
                }
            }

            /// <summary>
            /// Releases all four sprites created in afterimage_init.
            /// </summary>
            private void afterimage_term()
            {
                for( int i = 0 ; i < 4 ; i++ ){
                    mEnemy.BtlAnm_Leave( ref _anm[i] );
                }
            }
        }
    }
}
