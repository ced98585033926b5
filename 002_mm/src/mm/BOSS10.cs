/*
 * Drives one boss enemy in battle as a per-frame state machine. boot registers S_FuncMain and
 * S_FuncDraw on the main and draw pipelines, and S_SetProc puts one S_Proc* routine at a time on
 * the proc pipeline. Each routine keeps its progress in the shared fields _phase, _cnt, _limit,
 * _v, _pos, _a and _b, which S_SetProc resets whenever the routine changes. Hit events from the
 * base class are queued in mNextState and picked up on the next S_FuncMain call, which can replace
 * the running routine. Effects and afterimage trails run as separate Fiber objects that draw
 * through preallocated sprite slots on the boss and end themselves when the boss clears their
 * flags or their animation ends.
 */
namespace mm
{
    using UnityEngine;

    // ----------------------------------------------------------
    // BOSS10
    // ----------------------------------------------------------
    public class BOSS10 : Monster
    {
        /// <summary>
        /// Values count up from 0 in declaration order, so inserting an entry shifts every later
        /// value.
        /// </summary>
        private enum Boss10_prefab
        {
            Boss10_00_0 = 0,

            Boss10_01_0,
            Boss10_01_1,
            Boss10_01_2,

            Boss10_02_0,
            Boss10_02_1,
            Boss10_02_2,
            Boss10_02_3,

            Boss10_10_0,
            Boss10_10_1,

            Boss10_10eff_0,

            Boss10_11_0,
            Boss10_11_1,
            Boss10_11_2,
            Boss10_11_3,
            Boss10_11_4,

            Boss10_11eff_0,

            Boss10_12_0,
            Boss10_12_1,
            Boss10_12_2,
            Boss10_12_3,
            Boss10_12_4,
            Boss10_12_5,

            Boss10_12eff_0,

            Boss10_13_0,
            Boss10_13_1,
            Boss10_13_2,
            Boss10_13_3,
            Boss10_13_4,

            Boss10_13eff_0,

            Boss10_14_0,

            Boss10_14eff_0,
            Boss10_14eff_1,

            Boss10_20_0,
            Boss10_20_1,

            Boss10_21_0,
            Boss10_21_1,
            Boss10_21_2,
        };

        /// <summary>
        /// PIPELINE
        /// </summary>
        private const int PIPELINE_MAIN = 0;
        /// <summary>
        /// The proc slot is only ever filled through S_SetProc; main and draw are set once in boot,
        /// and each effect fiber registers on the main and draw slots too.
        /// </summary>
        private const int PIPELINE_PROC = 1;
        private const int PIPELINE_DRAW = 2;

        /// <summary>
        /// Effect
        /// </summary>
        private AnimSprite[] mEffect = new AnimSprite[EFFECT_MAX];
        /// <summary>
        /// Each index is one fixed sprite slot in mEffect, shared by every fiber of that effect
        /// type; EFFECT_MAX sizes the array, so a new effect needs a new index below it and a bump
        /// of EFFECT_MAX.
        /// </summary>
        private const int EFFECT_BACK = 0;
        private const int EFFECT_DASH = 1;
        private const int EFFECT_JUMP = 2;
        private const int EFFECT_RUSH = 3;
        private const int EFFECT_MAX = 4;

        /// <summary>
        /// AnimId
        /// </summary>
        private const int ANM_ID_IDLE = 0;
        /// <summary>
        /// Ids index animations of the boss sprite; the numbering gaps 10, 16, 23 and 29 are
        /// exactly the ids the four effect fibers pass (GUARD_FRQ, 16, JUMP_WAIT and 29).
        /// </summary>
        private const int ANM_ID_MOVE = 1;
        private const int ANM_ID_MOVE_FAST = 2;
        private const int ANM_ID_MOVE_BACK = 3;

        private const int ANM_ID_MOVE_SCR_START = 33;
        private const int ANM_ID_MOVE_SCR_END = 34;

        private const int ANM_ID_DAMAGE0 = 4;
        private const int ANM_ID_DAMAGE1 = 5;
        private const int ANM_ID_DAMAGE2 = 6;
        private const int ANM_ID_DAMAGE3 = 7;

        private const int ANM_ID_ATTACK0_0 = 8;
        private const int ANM_ID_ATTACK0_1 = 9;

        private const int ANM_ID_ATTACK1_UP_START = 11;
        private const int ANM_ID_ATTACK1_UP_LOOP = 12;
        private const int ANM_ID_ATTACK1_TOP = 13;
        private const int ANM_ID_ATTACK1_DOWN_LOOP = 14;
        private const int ANM_ID_ATTACK1_DOWN_END = 15;

        private const int ANM_ID_ATTACK2_UP_START = 17;
        private const int ANM_ID_ATTACK2_UP_LOOP = 18;
        private const int ANM_ID_ATTACK2_TOP = 19;
        private const int ANM_ID_ATTACK2_DOWN_LOOP = 20;
        private const int ANM_ID_ATTACK2_DOWN_END = 21;
        private const int ANM_ID_ATTACK2_DOWN = 22;

        private const int ANM_ID_ATTACK3_UP_START = 24;
        private const int ANM_ID_ATTACK3_UP_LOOP = 25;
        private const int ANM_ID_ATTACK3_TOP = 26;
        private const int ANM_ID_ATTACK3_DOWN_START = 27;
        private const int ANM_ID_ATTACK3_DOWN_LOOP = 28;

        private const int ANM_ID_ATTACK4 = 30;

        private const int ANM_ID_GUARD_START = 35;
        private const int ANM_ID_GUARD_LOOP = 36;
        private const int ANM_ID_GUARD_END = 37;

        /// <summary>
        /// GUARD
        /// </summary>
        private const int GUARD_FRQ = 10;
        /// <summary>
        /// The guard stance lasts GUARD_LIMIT plus Randi(GUARD_LIMIT_RND), so 60 to 179 counts, and
        /// S_ProcIdle starts it with a 1 in GUARD_FRQ chance.
        /// </summary>
        private const int GUARD_LIMIT = 60;
        private const int GUARD_LIMIT_RND = 120;

        /// <summary>
        /// ATTACK vs Shotgun
        /// </summary>
        private const float SHOT_OFS_X = 96.0f;
        private const float SHOT_OFS_Z = 96.0f;
        /// <summary>
        /// Shot state filled by BtlEnmShot_Init and then adjusted in place before
        /// BtlEnmShot_ShotGun_Entry; it is passed by ref so the helpers write straight into this
        /// field.
        /// </summary>
        private Monster.BTLENMSHOT _shot;
        /// <summary>
        /// Index of the next SHOT_OFS entry to apply during the shotgun animation; reset to 0 when
        /// the attack starts.
        /// </summary>
        private int _shot_ofs_cnt;
        /// <summary>
        /// Per-step displacement applied to the boss during the shotgun animation; x is added when
        /// facing right and subtracted when facing left, and y is added as is. The applied steps
        /// sum to 180 in x and 0 in y, with SHOT_OFS_X * 1 / 4 giving 24.
        /// </summary>
        private Vector2[] SHOT_OFS = new Vector2[]
        {
            new Vector2(                 0, 0 ),
            new Vector2( SHOT_OFS_X * 1 / 4, 0 ),
            new Vector2(                 0, 0 ),
            new Vector2(                 0, 0 ),
            new Vector2(                93, 0 ),
            new Vector2(                -3, -40 ),
            new Vector2(                66, 40 ),

            new Vector2( 0, 0 ),
        };
        /// <summary>
        /// Set once the shot has fired in the current shotgun attack, so the frame check at 19 or
        /// later fires exactly one volley.
        /// </summary>
        private bool _is_attack_shotgun;

        /// <summary>
        /// Limit Battle Time
        /// </summary>
        private const int BTLBOSS10_ENDCNT = 33;

        /// <summary>
        /// ATTACK vs Slide
        /// </summary>
        private const int FAST_DIST = 16 * 24;

        /// <summary>
        /// ATTACK vs Dash
        /// </summary>
        private const float SPEED = 15;

        /// <summary>
        /// AfterImage_Entry creates one fiber per index up to the count it is given, and each
        /// indexes mAfterImage, so the slide, jump and rush counts must stay at or below
        /// AFTERIMAGE_MAX.
        /// </summary>
        private const int AFTERIMAGE_MAX = 6;
        private const int AFTERIMAGE_SLIDE = 4;
        private const int AFTERIMAGE_JUMP = 4;
        private const int AFTERIMAGE_RUSH = 6;

        /// <summary>
        /// AfterImage fibers check this each frame and kill themselves when it is false; S_SetProc
        /// clears it, so every routine change ends the current trail.
        /// </summary>
        private bool _isAfterImage;
        private AnimSprite[] mAfterImage = new AnimSprite[AFTERIMAGE_MAX];

        /// <summary>
        /// ATTACK0
        /// </summary>
        private const int DASH_DIST = 180;
        /// <summary>
        /// The dash covers at most DASH_DIST units, split into DASH_CNT equal steps, so a player
        /// 300 away is capped to 180 and approached 45 units per step.
        /// </summary>
        private const int DASH_CNT = 4;

        /// <summary>
        /// ATTACK1
        /// </summary>
        private const float JUMP_DIST = 450;
        /// <summary>
        /// JUMP_WAIT is the wind-up count before take-off; JUMP_Z and JUMP_CNT are not read by the
        /// jump routine, which is driven by the physics values below.
        /// </summary>
        private const int JUMP_CNT = 20;
        private const int JUMP_WAIT = 23;
        private const float JUMP_Z = 180;

        /// <summary>
        /// JUMP_V0 is 45, the horizontal inertia at take-off; JUMP_V is 7.5 and is reused in
        /// S_ProcMove as the speed below which facing is left unchanged.
        /// </summary>
        private const float JUMP_V0 = 3 * 15;
        private const float JUMP_V = 15 * .5f;

        private const float JUMP_VZ = 36;

        /// <summary>
        /// Result of the last damage placement during the rush; while it stays DamageParam.RET.NONE
        /// the hitbox is placed again, so the rush deals at most one hit.
        /// </summary>
        private int _dmgRet;

        /// <summary>
        /// ATTACK2
        /// </summary>
        private const float BACK_FAST_DIST = 16 * 36;
        /// <summary>
        /// BACK_FAST_DIST (576) is the ground slide length in phase 0 of S_ProcAttackBack,
        /// BACK_DIST (192) caps the airborne drift toward the player.
        /// </summary>
        private const float BACK_DIST = 16 * 12;

        /// <summary>
        /// The airborne drift is divided by BACK_CNT, so at most 192 / 30 = 6.4 units per step.
        /// </summary>
        private const int BACK_CNT = 30;
        private const int BACK_CNT_END = 15;

        private const float BACK_Z = 180;

        /// <summary>
        /// Pairs written to BattleMonster.Gravity (negated) and GravityCof for the rise and for the
        /// landing bounce of the back attack; BACK_VZ_DOWN is the fixed fall speed in between.
        /// </summary>
        private const float BACK_VZ_UP = 24;
        private const float BACK_AZ_UP = 1.6f;
        private const float BACK_VZ_DOWN = 30;

        private const float BACK_VZ_END = 11.25f;
        private const float BACK_AZ_END = .75f;

        /// <summary>
        /// ATTACK3
        /// </summary>
        private const float RUSH_VX0 = 1.5f * 20;
        /// <summary>
        /// The rush starts at RUSH_VX0 (30) and gains RUSH_VX0 / RUSH_FOLLOW_CNT (1.5) per step for
        /// 20 steps, which ends at 60, the value of RUSH_VX.
        /// </summary>
        private const float RUSH_VX = 3 * 20;

        private const float RUSH_Z = 0;

        /// <summary>
        /// Height the rush rise must pass before the hovering pause.
        /// </summary>
        private const float RUSH_SIGN_Z = 12 * 15;

        private const float RUSH_SIGN_VX = 6;

        private const float RUSH_SIGN_VZ0 = 12;
        /// <summary>
        /// Rise speed starts at RUSH_SIGN_VZ0 (12), grows by RUSH_SIGN_AZ (3) per step and is
        /// capped at RUSH_SIGN_VZ (60).
        /// </summary>
        private const float RUSH_SIGN_VZ = 3 * 20;

        private const float RUSH_SIGN_AZ = 3;

        /// <summary>
        /// RUSH_WAIT_CNT is the hover time at the top; RUSH_FOLLOW_CNT is the length of the homing
        /// dive and also the count the easing toward the target is given.
        /// </summary>
        private const int RUSH_WAIT_CNT = 15;
        private const int RUSH_FOLLOW_CNT = 20;

        /// <summary>
        /// Parsed from the monster parameters in OnStart; from 4 upward S_ProcIdle can also pick
        /// the shotgun attack.
        /// </summary>
        private int mVersion;

        /// <summary>
        /// Float step counter of the current routine or phase; most routines treat _cnt == 0 as the
        /// first call and either bump it right away with _cnt++ or advance it by GetDeltaTime
        /// afterwards.
        /// </summary>
        private float _cnt;
        /// <summary>
        /// End count of the current routine or phase, compared against _cnt.
        /// </summary>
        private int _limit;
        /// <summary>
        /// Sub-step of multi-stage attacks; reset to 0 by S_SetProc and advanced by the routine
        /// itself, which also zeroes _cnt so the next phase sees its first call.
        /// </summary>
        private int _phase;
        /// <summary>
        /// Scratch vectors shared by every routine: _pos is a target point, _v a per-step velocity,
        /// _a a per-step acceleration for the rush, _b the return point of the shotgun attack.
        /// Their contents carry over between routines, so each routine sets what it reads.
        /// </summary>
        private Vector3 _pos, _v, _a, _b;

        /// <summary>
        /// Latched once by S_Pinch so the pinch voice plays only the first time HP drops below a
        /// quarter.
        /// </summary>
        private bool _isPinch;

        /// <summary>
        /// SHOTGUN
        /// </summary>
        private const int SHOTGUN_CNT_RETURN = 22;


        /// <summary>
        /// Path handed to the base start and to every sprite slot entry, so all effect and
        /// afterimage sprites come from the boss's own prefab.
        /// </summary>
        private string Boss10_PrefabName = "Prefabs/Boss/Boss10";

        public BOSS10(int paramId, float x, float y) :
            base(paramId, x, y)
        {
        }

        public override void OnInitialize()
        {
            base.OnInitialize();
        }

        /// <summary>
        /// Releases every effect and afterimage slot before the base release, mirroring the entries
        /// made in OnStart.
        /// </summary>
        public override void OnRelease()
        {
            for (var i = 0; i < EFFECT_MAX; ++i)
            {
                BtlAnm_Leave(ref mEffect[i]);
            }

            for (var i = 0; i < AFTERIMAGE_MAX; i++)
            {
                BtlAnm_Leave(ref mAfterImage[i]);
            }

            base.OnRelease();
        }

        /// <summary>
        /// Order matters: the version has to be set before base.OnStart loads the prefab, and the
        /// sprite slots can only be entered after it.
        /// </summary>
        public override void OnStart()
        {
            // int.Parse throws on a value that is not an integer, so the Version parameter must be
            // numeric.
            mVersion = int.Parse(mParam[Params.Member.Version]);
            SetVersion(mVersion);

            base.OnStart(Boss10_PrefabName);

            // Slots are entered once and left hidden; the effect and afterimage fibers only switch
            // them on and off, so they never create sprites during the fight.
            for (var i = 0; i < EFFECT_MAX; ++i)
            {
                BtlAnm_Entry(ref mEffect[i], Boss10_PrefabName);
                BtlAnm_Active(mEffect[i], false);
            }

            for (var i = 0; i < AFTERIMAGE_MAX; i++)
            {
                BtlAnm_Entry(ref mAfterImage[i], Boss10_PrefabName);
                BtlAnm_Active(mAfterImage[i], false);
            }
        }

        /// <summary>
        /// These hooks only queue the next state; the state is applied on the next S_FuncMain call,
        /// where the matching routine or sound is chosen.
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

        public override void OnGuard()
        {
            mNextState = StateGuard;

            base.OnGuard();
        }

        public override void OnDead()
        {
            mNextState = StateDead;

            base.OnDead();
        }

        /// <summary>
        /// Runs when the monster starts: S_FuncInit sets the first routine on the proc pipeline,
        /// then the main and draw routines are registered.
        /// </summary>
        protected override void boot()
        {
            // Cleared so the first S_FuncMain call does not act on a leftover state.
            mNextState = string.Empty;

            S_FuncInit();

            Next(PIPELINE_MAIN, S_FuncMain);
            Next(PIPELINE_DRAW, S_FuncDraw);
        }

        /// <summary>
        /// Runs when the monster ends; the boss is then removed from the UG world list of
        /// BattleMonster.
        /// </summary>
        protected override void settle()
        {
            S_FuncTerm();

            global::BattleMonster.RemoveMonster(global::BattleMonster.WORLD_ID.UG, this);
        }

        /// <summary>
        /// Forces a direct win without showing the win display once the battle's total time passes
        /// BTLBOSS10_ENDCNT.
        /// </summary>
        private void BtlBoss10_CheckBtlEnd()
        {
            // The monster set BOS_10_3 is exempt and keeps fighting with no time limit.
            if (BtlMgr_GetMonsterSet() != EMonsterSet.BOS_10_3)
            {
                if (BattleParam.GetBattleParam.TimeTotal > BTLBOSS10_ENDCNT)
                {
                    BtlMgr_SetMode_Direct();
                    BtlMgr_DirectWin();
                    BtlMgr_SetFlag(BTLMGR_FLG_NODISP_WIN);
                }
            }
        }
        
        /// <summary>
        /// Called every main frame; plays the pinch voice once when HP first falls below a quarter
        /// of the maximum.
        /// </summary>
        private void S_Pinch()
        {
            if (!_isPinch)
            {
                // For example, with a maximum of 1000 the threshold is 250, so the pinch starts at
                // 249 HP or lower.
                if (BattleParam.GetBattleParam.BossNowHP < BattleParam.GetBattleParam.BossMaxHP * 1 / 4)
                {
                    _isPinch = true;
                    BtlEnm_PlaySE(SoundManager.eStreamLabel.STRM_biito_btl_pnc01);
                }
            }
        }

        /// <summary>
        /// Single entry point for switching routines: it installs the routine, resets the shared
        /// counters and restores the default gravity factor and air resistance that jump, back and
        /// rush attacks overwrite.
        /// </summary>
        private void S_SetProc(System.Action pvProc)
        {
            Next(PIPELINE_PROC, pvProc);

            BtlEnmHuman_InitProc();

            _phase = 0;
            _cnt = 0;

            // Jump and back attacks change these globals on BattleMonster, so they are reset here
            // for every new routine.
            BattleMonster.GravityCof = .75f;
            BattleMonster.AirRes = BTLENM_MA;

            // Ends any afterimage trail, since the fibers kill themselves when this flag is false.
            _isAfterImage = false;
        }

        /// <summary>
        /// The gauge is entered once on the first call; the routine hands over to idle once
        /// BtlEnm_ProcAppear returns false.
        /// </summary>
        private void S_ProcAppear()
        {
            // _cnt++ makes sure the gauge entry runs only on the first call.
            if (_cnt == 0)
            {
                _cnt++;
                BtlEnm_EntryGaugeBS();
            }

            if (!BtlEnm_ProcAppear())
            {
                S_SetProc(S_ProcIdle);
            }
        }

        /// <summary>
        /// Waits a wait count, then picks the next action; the checks below all run in order, so
        /// later choices take precedence over earlier ones in the same call.
        /// </summary>
        private void S_ProcIdle()
        {
            if (_cnt == 0)
            {
                BtlAnm_SetAnm(ANM_ID_IDLE, 0);
                // Wait length comes from BtlEnm_GetFrq when the idle state starts.
                _limit = BtlEnm_GetFrq();
            }
            // If no branch below picks a routine, _cnt stays above _limit and the choice is tried
            // again on the next call.
            if (_cnt > _limit)
            {
                if (BtlEnm_IsFrqAtk())
                {
                    // Distance from the boss to the player in the 2D ground plane decides between
                    // close and far attacks.
                    float distance = BtlMath_LengthP2_2D(_obj, _ply);
                    System.Action[] action =
                        {
                            S_ProcAttackDash,
                            S_ProcAttackJump,
                            S_ProcAttackBack,
                            S_ProcAttackRush,
                            S_ProcAttackShotGun,
                        };

                    // Every S_SetProc call below goes to the same proc slot and resets _phase and
                    // _cnt, so these selections are applied one after another.
                    S_SetProc(action[Randi(action.Length)]);
                    // Closer than JUMP_DIST (450): dash or jump with even odds; farther: rush.
                    if (distance < JUMP_DIST)
                    {
                        if (Randi(2) != 0)
                        {
                            S_SetProc(S_ProcAttackDash);
                        }
                        else
                        {
                            S_SetProc(S_ProcAttackJump);
                        }
                    }
                    else
                    {
                        S_SetProc(S_ProcAttackRush);
                    }
                    // A further 1 in 4 chance switches to the back attack.
                    if (Randi(4) == 0)
                    {
                        S_SetProc(S_ProcAttackBack);
                    }

                    // Version 4 and above add a 1 in 2 chance of the shotgun attack on top of the
                    // choices above.
                    if (mVersion >= 4)
                    {
                        if (Randi(2) != 0)
                        {
                            S_SetProc(S_ProcAttackShotGun);
                        }
                    }
                }
                else if (BtlEnm_AttackEntry())
                {
                    // When no attack is due but BtlEnm_AttackEntry succeeds, the boss repositions
                    // by a walk or a slide instead.
                    System.Action[] action =
                        {
                            S_ProcMove,
                            S_ProcSlide,
                        };

                    S_SetProc(action[Randi(action.Length)]);
                }

                // A 1 in GUARD_FRQ chance to guard, only while the boss stands inside the field;
                // pending attack and damage state are cleared first so the guard starts clean.
                if (Randi(GUARD_FRQ) == 0 && BtlFld_PointIn(_obj))
                {
                    BtlEnm_AttackFree();
                    BtlEnm_ClearDamage();
                    S_SetProc(S_ProcGuard);
                }
            }
            else
            {
                _cnt += GetDeltaTime;
            }
        }

        /// <summary>
        /// Walks to a random point in the clip field at SPEED; the step count comes from
        /// BtlMath_LimitMoveByP2Speed_3D, which also fills _v with the per-step velocity.
        /// </summary>
        private void S_ProcMove()
        {
            if (_cnt == 0)
            {
                var field = BattleField.GetBattleField.GetClipField();
                // y is drawn between the top edge at the chosen x and the bottom edge, so the
                // target follows the shape of the field.
                _pos.x = Randf(field.ClipLeft, field.ClipRight);
                _pos.y = Randf(field.ClipTop(_pos.x), field.ClipDown);
                _pos.z = 0;
                _limit = BtlMath_LimitMoveByP2Speed_3D(ref _v, _obj, _pos, SPEED);
                BtlAnm_SetAnm(ANM_ID_MOVE, 0);

                // Facing changes only when horizontal speed exceeds JUMP_V (7.5) either way, so a
                // near-vertical walk keeps the current facing.
                if (_v.x > JUMP_V)
                {
                    BtlEnm_SetFlipH(true);
                }
                if (_v.x < -JUMP_V)
                {
                    BtlEnm_SetFlipH(false);
                }

                BtlEnm_PlaySE(SoundManager.eSELabel.SE_B003_move);
            }
            _obj += _v;
            _cnt += GetDeltaTime;
            // At the end: 2 in 3 walk again, then 2 in 3 of the rest slide (2 in 9 overall),
            // otherwise face the player and go idle (1 in 9).
            if (_cnt >= _limit)
            {
                if (Randi(3) != 0)
                {
                    S_SetProc(S_ProcMove);
                }
                else if (Randi(3) != 0)
                {
                    S_SetProc(S_ProcSlide);
                }
                else
                {
                    BtlEnm_Flip2Ply();
                    S_SetProc(S_ProcIdle);
                }
            }
        }

        /// <summary>
        /// Slides FAST_DIST (384) in a random direction with collision asleep, then picks the next
        /// movement.
        /// </summary>
        private void S_ProcSlide()
        {
            if (_cnt == 0)
            {
                BtlEnm_Flip2Ply();

                // Collision sleeps for the whole slide and is woken again when the slide ends.
                BtlCol_Sleep(true);

                BtlAnm_SetAnm(ANM_ID_MOVE_FAST, 0);
                // Randi(360) gives a whole angle from 0 to 359 degrees.
                var ofs = Randi(360);
                _pos.x = _obj_x + Mathf.Cos(BtlMath_DegToRad(ofs)) * FAST_DIST;
                _pos.y = _obj_y + Mathf.Sin(BtlMath_DegToRad(ofs)) * FAST_DIST;
                _pos.z = 0;

                var field = BattleField.GetBattleField.GetClipField();
                // When the boss is already beyond the left or right clip edge, the random
                // direction is replaced by a straight slide back inward.
                if (_obj_x < field.ClipLeft)
                {
                    _pos.x = _obj_x + FAST_DIST;
                    _pos.y = _obj_y;
                }
                else if (_obj_x > field.ClipRight)
                {
                    _pos.x = _obj_x - FAST_DIST;
                    _pos.y = _obj_y;
                }

                // Forward animation when the target lies on the side the boss faces (left facing
                // and target at or left of the boss, or right facing and target at or right),
                // backward animation otherwise.
                if ((Orient == ORIENT.L && _obj_x >= _pos.x) ||
                    (Orient == ORIENT.R && _obj_x <= _pos.x))
                {
                    BtlAnm_SetAnm(ANM_ID_MOVE, 0);
                }
                else
                {
                    BtlAnm_SetAnm(ANM_ID_MOVE_BACK, 0);
                }
                // The slide lasts SHOTGUN_CNT_RETURN (22) counts whatever its length;
                // BtlEnm_SlideMove moves toward _pos every call.
                _limit = SHOTGUN_CNT_RETURN;

                AfterImage_Entry(AFTERIMAGE_SLIDE);

                BtlEnm_PlaySE(SoundManager.eSELabel.SE_B003_move);
            }
            BtlEnm_SlideMove(_pos);

            if (_cnt > _limit)
            {
                // Randi(100) gives 0 to 99: below 30 walk (30%), 30 to 59 slide again (30%,
                // GUARD_LIMIT being 60), otherwise face the player and go idle (40%).
                int rnd = Randi(100);
                // Clears the clip-off flag that the rush sets, before collision is woken.
                BtlObj_ResFlag(BTLOBJ_FLG_CLIP_OFF);
                BtlCol_Sleep(false);
                if (rnd < 30)
                {
                    S_SetProc(S_ProcMove);
                }
                else if (rnd < GUARD_LIMIT)
                {
                    S_SetProc(S_ProcSlide);
                }
                else
                {
                    BtlEnm_Flip2Ply();
                    S_SetProc(S_ProcIdle);
                }
            }
            else
            {
                _cnt += GetDeltaTime;
            }
        }

        /// <summary>
        /// Three phases: a short approach in DASH_CNT steps, then two strike animations, each
        /// placing the dash hitbox once at its start.
        /// </summary>
        private void S_ProcAttackDash()
        {
            switch (_phase)
            {
                case 0:
                    if (_cnt == 0)
                    {
                        BtlAnm_SetAnm(ANM_ID_MOVE, 1);
                        BtlEnm_Flip2Ply();
                        // Offset to the player on the ground; the height difference is ignored.
                        _v = _ply - _obj;
                        _v.z = 0;
                        // The approach is capped at DASH_DIST (180); a closer player is reached in
                        // full.
                        if (_v.magnitude > DASH_DIST)
                        {
                            _v.Normalize();
                            _v *= DASH_DIST;
                        }
                        // The vector is passed through BtlFld_ReviseOvalVec before it is split
                        // into steps, and _limit is set to DASH_CNT.
                        _v = BtlFld_ReviseOvalVec(_v);
                        _v *= 1.0f / DASH_CNT;
                        _limit = DASH_CNT;
                    }

                    _obj += _v;

                    // Once the count reaches _limit the strike phase starts; _cnt is zeroed so
                    // phase 1 sees its first call.
                    if (_cnt >= _limit)
                    {
                        _phase++;
                        _cnt = 0;
                    }
                    else
                    {
                        _cnt += GetDeltaTime;
                    }
                    break;

                case 1:
                    if (_cnt == 0)
                    {
                        _cnt++;
                        BtlAnm_SetAnm(ANM_ID_ATTACK0_0, 1);
                        BtlEnm_Flip2Ply();
                        // The dash effect is started facing the same way as the boss, since
                        // BtlEnm_Flip2Ply has just turned it.
                        BtlBoss10_EntryDash();
                        BtlDmgEnm_LocateID(DamageParam.eDamageID.BOSS10_UG_DASH, _obj);

                        BtlEnm_PlaySE(SoundManager.eSELabel.SE_B003_kinkyori_kougeki);

                        {
                            SoundManager.eStreamLabel[] eSE =
                                {
                                    SoundManager.eStreamLabel.STRM_biito_btl_atc01,
                                    SoundManager.eStreamLabel.STRM_biito_btl_atc02,
                                    SoundManager.eStreamLabel.STRM_biito_btl_atc06,
                                    SoundManager.eStreamLabel.STRM_biito_btl_atc07,
                                    SoundManager.eStreamLabel.STRM_biito_btl_atc08,
                                };
                            BtlEnm_PlaySE(eSE[Randi(eSE.Length)]);
                        }
                    }
                    // Phases 1 and 2 advance only when their strike animation ends.
                    if (BtlAnm_IsEnd())
                    {
                        _phase++;
                        _cnt = 0;
                    }
                    break;

                case 2:
                    if (_cnt == 0)
                    {
                        _cnt++;
                        // The second strike places the same dash hitbox again, so the combo can
                        // hit twice.
                        BtlAnm_SetAnm(ANM_ID_ATTACK0_1, 1);
                        BtlDmgEnm_LocateID(DamageParam.eDamageID.BOSS10_UG_DASH, _obj);
                        
                        {
                            SoundManager.eStreamLabel[] eSE =
                                {
                                    SoundManager.eStreamLabel.STRM_biito_btl_atc03,
                                    SoundManager.eStreamLabel.STRM_biito_btl_atc04,
                                    SoundManager.eStreamLabel.STRM_biito_btl_atc05,
                                };
                            BtlEnm_PlaySE(eSE[Randi(eSE.Length)]);
                        }
                    }
                    if (BtlAnm_IsEnd())
                    {
                        S_SetProc(S_ProcIdle);
                    }
                    break;
            }
        }

        /// <summary>
        /// Jump attack in five phases: wind-up, rise, top, fall until z reaches 0, and landing;
        /// collision sleeps from wind-up to landing and the jump hitbox is placed every call while
        /// airborne.
        /// </summary>
        private void S_ProcAttackJump()
        {
            switch (_phase)
            {
                case 0:
                    if (_cnt == 0)
                    {
                        BtlAnm_SetAnm(ANM_ID_ATTACK1_UP_START, 1);
                        // Collision sleeps from the wind-up until the landing in phase 4 wakes it.
                        BtlCol_Sleep(true);
                        BtlEnm_Flip2Ply();
                        AfterImage_Entry(AFTERIMAGE_JUMP);
                        BtlBoss10_EntryJump();
                        _limit = JUMP_WAIT;
                        // Horizontal take-off speed is JUMP_V0 (45) in the facing direction; it is
                        // handed to BattleMonster as inertia in phase 1.
                        _v.x = (Orient == ORIENT.L ? -JUMP_V0 : JUMP_V0);
                        _v.y = 0;
                        _v.z = 0;
                    }
                    if (_cnt >= _limit)
                    {
                        _phase++;
                        _cnt = 0;
                    }
                    else
                    {
                        _cnt += GetDeltaTime;
                    }
                    break;

                case 1:
                    if (_cnt == 0)
                    {
                        _cnt++;
                        BtlAnm_SetAnm(ANM_ID_ATTACK1_UP_LOOP, 1);
                        // Vertical motion is handed to BattleMonster: Gravity starts at -JUMP_VZ
                        // (-36) with a factor of 3.6 and air resistance 1.875; S_SetProc restores
                        // the factor and air resistance afterwards.
                        BattleMonster.InertiaVector = _v;
                        BattleMonster.AirRes = 15 / 8f;
                        BattleMonster.Gravity = -JUMP_VZ;
                        BattleMonster.GravityCof = 36 * 6f / 60;

                        BtlEnm_PlaySE(SoundManager.eSELabel.SE_B003_jump_attack);
                        BtlEnm_PlaySE(SoundManager.eSELabel.SE_B003_skate);
                        BtlEnm_PlaySE(SoundManager.eStreamLabel.STRM_biito_btl_fb05);
                    }
                    BtlDmgEnm_LocateID(DamageParam.eDamageID.BOSS10_UG_JUMP, _obj);
                    // The phase tests expect Gravity to rise from -36: the rising pose ends once
                    // it passes -7.2 (twice the factor of 3.6), and the top pose in phase 2 ends
                    // once it passes 7.2.
                    if (BattleMonster.Gravity > -BattleMonster.GravityCof * 2)
                    {
                        _phase++;
                        _cnt = 0;
                    }
                    break;

                case 2:
                    if (_cnt == 0)
                    {
                        _cnt++;
                        BtlAnm_SetAnm(ANM_ID_ATTACK1_TOP, 1);
                    }
                    BtlDmgEnm_LocateID(DamageParam.eDamageID.BOSS10_UG_JUMP, _obj);
                    if (BattleMonster.Gravity > BattleMonster.GravityCof * 2)
                    {
                        _phase++;
                        _cnt = 0;
                    }
                    break;

                case 3:
                    if (_cnt == 0)
                    {
                        _cnt++;
                        BtlAnm_SetAnm(ANM_ID_ATTACK1_DOWN_LOOP, 1);
                    }
                    BtlDmgEnm_LocateID(DamageParam.eDamageID.BOSS10_UG_JUMP, _obj);
                    // The fall ends when height reaches 0 or below.
                    if (_obj_z <= 0)
                    {
                        _phase++;
                        _cnt = 0;
                    }
                    break;

                case 4:
                    if (_cnt == 0)
                    {
                        _cnt++;
                        BtlAnm_SetAnm(ANM_ID_ATTACK1_DOWN_END, 1);
                        // Collision is woken on landing; the routine returns to idle once the
                        // landing animation ends.
                        BtlCol_Sleep(false);

                        BtlEnm_PlaySE(SoundManager.eSELabel.SE_B003_skate);
                    }
                    if (BtlAnm_IsEnd())
                    {
                        S_SetProc(S_ProcIdle);
                    }
                    break;
            }
        }

        /// <summary>
        /// Six phases: a fast ground slide toward the player, a hop that drifts toward the player,
        /// a hover, a straight fall, and a landing bounce that places the back hitbox.
        /// </summary>
        private void S_ProcAttackBack()
        {
            switch (_phase)
            {
                case 0:
                    if (_cnt == 0)
                    {
                        BtlAnm_SetAnm(ANM_ID_MOVE_FAST, 0);
                        BtlEnm_Flip2Ply();
                        BtlCol_Sleep(true);
                        // Unit direction to the player on the ground times BACK_FAST_DIST (576),
                        // revised by the field shape; Unity's Normalize turns a near-zero vector
                        // into zero, so the slide target stays in place when the player stands on
                        // the boss.
                        _v = _ply - _obj;
                        _v.z = 0;
                        _v.Normalize();
                        _v *= BACK_FAST_DIST;
                        _v = BtlFld_ReviseOvalVec(_v);
                        _pos = _obj + _v;
                        // The slide takes SHOTGUN_CNT_RETURN (22) counts, like S_ProcSlide.
                        _limit = SHOTGUN_CNT_RETURN;
                    }
                    BtlEnm_SlideMove(_pos);
                    if (_cnt > _limit)
                    {
                        _phase++;
                        _cnt = 0;
                    }
                    else
                    {
                        _cnt += GetDeltaTime;
                    }
                    break;

                case 1:
                    if (_cnt == 0)
                    {
                        _cnt++;
                        BtlAnm_SetAnm(ANM_ID_ATTACK2_UP_START, 1);

                        // Drift toward the player capped at BACK_DIST (192) and split over
                        // BACK_CNT (30) steps, so at most 6.4 units per step while airborne.
                        _v = _ply - _obj;
                        _v.z = 0;
                        if (_v.magnitude > BACK_DIST)
                        {
                            _v.Normalize();
                            _v *= BACK_DIST;
                        }
                        _v *= 1.0f / BACK_CNT;

                        BtlEnm_PlaySE(SoundManager.eStreamLabel.STRM_biito_btl_fb02);
                    }
                    if (BtlAnm_IsEnd())
                    {
                        _phase++;
                        _cnt = 0;
                    }
                    break;

                case 2:
                    if (_cnt == 0)
                    {
                        BtlAnm_SetAnm(ANM_ID_ATTACK2_UP_LOOP, 1);
                        // Rise is handed to BattleMonster with Gravity -24 and factor 1.6; _v.z is
                        // zeroed so the manual drift below stays horizontal.
                        BattleMonster.Gravity = -BACK_VZ_UP;
                        BattleMonster.GravityCof = BACK_AZ_UP;

                        BtlEnm_PlaySE(SoundManager.eSELabel.SE_B003_jump_attack);
                        BtlEnm_PlaySE(SoundManager.eSELabel.SE_B003_skate);

                        _v.z = 0;
                    }
                    _obj += _v;

                    // The rising phase drifts for 8 counts before the top pose.
                    if (_cnt >= 8)
                    {
                        _phase++;
                        _cnt = 0;
                    }
                    else
                    {
                        _cnt += GetDeltaTime;
                    }
                    break;

                case 3:
                    if (_cnt == 0)
                    {
                        BtlAnm_SetAnm(ANM_ID_ATTACK2_TOP, 1);
                    }
                    // The drift continues for the first 10 counts of the top pose; after that
                    // Gravity and its factor are zeroed so the boss hangs in the air until the
                    // animation ends.
                    if (_cnt < 10)
                    {
                        _obj += _v;
                    }
                    else
                    {
                        // Gravity and its factor are zeroed here so the fall in phase 4 is driven
                        // only by _v.z.
                        BattleMonster.Gravity = 0;
                        BattleMonster.GravityCof = 0;
                    }

                    if (BtlAnm_IsEnd())
                    {
                        _phase++;
                        _cnt = 0;
                    }
                    else
                    {
                        _cnt += GetDeltaTime;
                    }
                    break;

                case 4:
                    if (_cnt == 0)
                    {
                        _cnt++;
                        BtlAnm_SetAnm(ANM_ID_ATTACK2_DOWN_LOOP, 1);
                        // The fall is a fixed 30 units per step added directly to the position,
                        // keeping the drift in x and y.
                        _v.z = -BACK_VZ_DOWN;
                    }
                    _obj += _v;
                    if (_obj_z <= 0)
                    {
                        _phase++;
                        _cnt = 0;
                    }
                    break;

                case 5:
                    if (_cnt == 0)
                    {
                        BtlAnm_SetAnm(ANM_ID_ATTACK2_DOWN_END, 1);
                        // The landing starts the back effect and places the hitbox once, then a
                        // small bounce (Gravity -11.25, factor 0.75) is handed to BattleMonster.
                        BtlBoss10_EntryBack();
                        BattleMonster.Gravity = -BACK_VZ_END;
                        BattleMonster.GravityCof = BACK_AZ_END;
                        BtlDmgEnm_LocateID(DamageParam.eDamageID.BOSS10_UG_BACK, _obj);

                        BtlEnm_PlaySE(SoundManager.eSELabel.SE_B003_skate);

                        _v.z = 0;
                    }

                    // The bounce moves the boss back by half the drift per step; _v.z was zeroed
                    // above, so only x and y change.
                    _obj -= _v / 2;

                    // When the landing animation ends before the bounce does, it is restarted in
                    // mode 0.
                    if (BtlAnm_IsEnd())
                    {
                        BtlAnm_SetAnm(ANM_ID_ATTACK2_DOWN_END, 0);
                    }
                    // _cnt > 0 skips the first call, where the height is still 0 from the fall, so
                    // the bounce must take off and land again before idle; collision wakes only
                    // then.
                    if (_cnt > 0 && _obj_z <= 0)
                    {
                        BtlCol_Sleep(false);
                        S_SetProc(S_ProcIdle);
                    }
                    else
                    {
                        _cnt++;
                    }
                    break;
            }
        }

        /// <summary>
        /// Six phases: wind-up, rise off screen with clipping and collision off, hover, target
        /// lock, a homing dive that accelerates horizontally, and a straight run until the boss
        /// leaves the field.
        /// </summary>
        private void S_ProcAttackRush()
        {
            switch (_phase)
            {
                case 0:
                    if (_cnt == 0)
                    {
                        _cnt++;
                        BtlAnm_SetAnm(ANM_ID_ATTACK3_UP_START, 1);
                        BtlEnm_Flip2Ply();
                        AfterImage_Entry(AFTERIMAGE_RUSH);
                    }
                    if (BtlAnm_IsEnd())
                    {
                        _phase++;
                        _cnt = 0;
                    }
                    break;

                case 1:
                    if (_cnt == 0)
                    {
                        _cnt++;
                        BtlAnm_SetAnm(ANM_ID_ATTACK3_UP_LOOP, 0);
                        // The rise drifts 6 units per step with the opposite sign to the dash in
                        // phase 4 (positive when facing left).
                        if (Orient == ORIENT.L)
                        {
                            _v.x = RUSH_SIGN_VX;
                        }
                        else
                        {
                            _v.x = -RUSH_SIGN_VX;
                        }
                        // Gravity's factor is zeroed below so height is driven by _v.z alone, and
                        // the clip-off flag lets the boss leave the visible area.
                        _v.z = RUSH_SIGN_VZ0;

                        BtlObj_SetFlag(BTLOBJ_FLG_CLIP_OFF);
                        BtlCol_Sleep(true);
                        BattleMonster.GravityCof = 0;
                    }
                    // Rise speed grows 3 per step up to 60; from the ground the heights run 15,
                    // 33, 54, 78, 105, 135, 168, 204, so the rise ends on the eighth step.
                    _v.z += RUSH_SIGN_AZ;
                    if (_v.z > RUSH_SIGN_VZ)
                    {
                        _v.z = RUSH_SIGN_VZ;
                    }
                    _obj_x += _v.x;
                    _obj_z += _v.z;
                    if (_obj_z > RUSH_SIGN_Z)
                    {
                        _phase++;
                        _cnt = 0;
                    }
                    break;

                case 2:
                    if (_cnt == 0)
                    {
                        BtlAnm_SetAnm(ANM_ID_ATTACK3_TOP, 0);
                        // Hover at the top for RUSH_WAIT_CNT (15) counts.
                        _limit = RUSH_WAIT_CNT;
                    }
                    if (_cnt >= _limit)
                    {
                        _phase++;
                        _cnt = 0;
                    }
                    else
                    {
                        _cnt += GetDeltaTime;
                    }
                    break;

                case 3:
                    if (_cnt == 0)
                    {
                        _cnt++;
                        BtlAnm_SetAnm(ANM_ID_ATTACK3_DOWN_START, 1);
                        // The target is locked once here: the player's y plus 1 and ground height
                        // RUSH_Z; the dive eases toward this point even if the player moves.
                        _pos.x = _ply_x;
                        _pos.y = _ply_y + 1;
                        _pos.z = RUSH_Z;
                        BtlEnm_PlaySE(SoundManager.eSELabel.SE_B003_tsuibi_kougeki);
                        BtlEnm_PlaySE(SoundManager.eStreamLabel.STRM_biito_btl_fb07);
                    }
                    if (BtlAnm_IsEnd())
                    {
                        _phase++;
                        _cnt = 0;
                    }
                    break;

                case 4:
                    if (_cnt == 0)
                    {
                        BtlAnm_SetAnm(ANM_ID_ATTACK3_DOWN_LOOP, 0);
                        // _cnt is loaded with RUSH_FOLLOW_CNT (20) and counts down; that count
                        // doubles as the remaining time passed to the easing.
                        _cnt = RUSH_FOLLOW_CNT;
                        _v.x = RUSH_VX0;
                        _v.y = 0;
                        _v.z = 0;
                        // Acceleration is the start speed over 20 steps, so speed goes 30, 31.5,
                        // ... and reaches 60 after the 20th step.
                        _a.x = RUSH_VX0 / _cnt;
                        _a.y = 0;
                        _a.z = 0;
                        // Both speed and acceleration are mirrored for a left-facing boss so the
                        // dash runs the way the boss faces.
                        if (Orient == ORIENT.L)
                        {
                            _v.x *= -1;
                            _a.x *= -1;
                        }
                        // Reset so the hitbox is placed until it reports a result, once per rush.
                        _dmgRet = DamageParam.RET.NONE;
                        BtlBoss10_EntryRush();
                    }
                    _v += _a;
                    _obj_x += _v.x;
                    // y and z ease toward the locked target with SMOOTH_cnt2 given the counts
                    // left, while x moves freely at the growing speed.
                    _obj_y = SMOOTH_cnt2(_obj_y, _pos.y, _cnt);
                    _obj_z = SMOOTH_cnt2(_obj_z, _pos.z, _cnt);
                    if (_dmgRet == DamageParam.RET.NONE)
                    {
                        _dmgRet = BtlDmgEnm_LocateID(DamageParam.eDamageID.BOSS10_UG_RUSH, _obj);
                    }
                    _cnt -= GetDeltaTime;
                    if (_cnt <= 0)
                    {
                        _phase++;
                        _cnt = 0;
                    }
                    break;
                case 5:
                    _obj_x += _v.x;
                    if (_dmgRet == DamageParam.RET.NONE)
                    {
                        _dmgRet = BtlDmgEnm_LocateID(DamageParam.eDamageID.BOSS10_UG_RUSH, _obj);
                    }
                    // The run continues at the final speed until the boss is more than twice
                    // BattleMonster.Thick beyond either side edge, then collision wakes and the
                    // boss goes idle; EffRush uses the same bound.
                    var field = BattleField.GetBattleField.GetClipField();
                    if (_obj_x < field.ClipLeft - BattleMonster.Thick * 2 ||
                        _obj_x > field.ClipRight + BattleMonster.Thick * 2)
                    {
                        BtlCol_Sleep(false);
                        S_SetProc(S_ProcIdle);
                    }
                    break;
            }
        }

        /// <summary>
        /// Fires one shotgun volley during the ATTACK4 animation while stepping forward along
        /// SHOT_OFS, then slides back to the starting point.
        /// </summary>
        private void S_ProcAttackShotGun()
        {
            switch (_phase)
            {
                case 0:
                    if (_cnt == 0)
                    {
                        _cnt++;
                        BtlAnm_SetAnm(ANM_ID_ATTACK4, 1);
                        BtlEnm_Flip2Ply();
                        
                        // Starting point saved in _b for the return slide in phase 1.
                        _b = _obj;
                        _shot_ofs_cnt = 0;
                        _is_attack_shotgun = false;
                    }
                    {
                        // The animation frame, not _cnt, drives this phase.
                        int ani_cnt = BtlAnm_GetFrame();
                        // One table entry is applied per call, in order, while the frame stays
                        // below that entry's limit (4, 10, 15, 19, 27, 32, 38); once a limit is
                        // missed no further entry matches and the stepping stops.
                        if ((ani_cnt < 4 && _shot_ofs_cnt == 0) ||
                            (ani_cnt < 10 && _shot_ofs_cnt == 1) ||
                            (ani_cnt < 15 && _shot_ofs_cnt == 2) ||
                            (ani_cnt < 19 && _shot_ofs_cnt == 3) ||
                            (ani_cnt < 27 && _shot_ofs_cnt == 4) ||
                            (ani_cnt < 32 && _shot_ofs_cnt == 5) ||
                            (ani_cnt < 38 && _shot_ofs_cnt == 6))
                        {
                            if (Orient == ORIENT.R)
                            {
                                _obj_x += SHOT_OFS[_shot_ofs_cnt].x;
                            }
                            else
                            {
                                _obj_x -= SHOT_OFS[_shot_ofs_cnt].x;
                            }
                            _obj_y += SHOT_OFS[_shot_ofs_cnt].y;
                            _shot_ofs_cnt++;
                        }
                        // Fires on the first call at frame 19 or later; _is_attack_shotgun keeps
                        // it to one volley.
                        if (ani_cnt >= 19 && !_is_attack_shotgun)
                        {
                            _is_attack_shotgun = true;
                            // Aim angle in degrees from the boss to the player in the ground
                            // plane, measured before the muzzle offset is added.
                            float r = BtlMath_RadToDeg(Mathf.Atan2(_ply_y - _obj_y, _ply_x - _obj_x));
                            BtlEnmShot_Init(ref _shot, Boss10_PrefabName, 31, DamageParam.eDamageID.BOSS10_UG_SHOTGUN);
                            BtlEnmShot_ResEndFlg(ref _shot, 1);
                            BtlEnmShot_SetEndFlg(ref _shot, 32);
                            BtlEnmShot_SetEndFlg(ref _shot, 4);
                            // The shot starts SHOT_OFS_X (96) ahead in the facing direction and
                            // SHOT_OFS_Z (96) up from where BtlEnmShot_Init placed it.
                            if (Orient == ORIENT.R)
                            {
                                _shot.pos.x += SHOT_OFS_X;
                            }
                            else
                            {
                                _shot.pos.x -= SHOT_OFS_X;
                            }
                            _shot.pos.z += SHOT_OFS_Z;
                            BtlEnmShot_ShotGun_Entry(_shot, r, 6 * 1.0f, BACK_VZ_END, 5);

                            BtlEnm_PlaySE(SoundManager.eSELabel.SE_B003_tobi_dougu);
                            BtlEnm_PlaySE(SoundManager.eStreamLabel.STRM_biito_btl_fb03);
                        }
                    }
                    if (BtlAnm_IsEnd())
                    {
                        _phase++;
                        _cnt = 0;
                    }
                    break;

                case 1:
                    if (_cnt == 0)
                    {
                        // Backward animation with a slide trail while returning to _b over
                        // SHOTGUN_CNT_RETURN (22) counts.
                        BtlAnm_SetAnm(ANM_ID_MOVE_BACK, 0);
                        AfterImage_Entry(AFTERIMAGE_SLIDE);
                        _isAfterImage = true;
                        _limit = SHOTGUN_CNT_RETURN;
                    }
                    BtlEnm_SlideMove(_b);
                    if (_cnt >= _limit)
                    {
                        S_SetProc(S_ProcIdle);
                    }
                    else
                    {
                        _cnt += GetDeltaTime;
                    }
                    break;
            }
        }

        /// <summary>
        /// Runs the shared damage reaction and goes idle when BtlEnm_ProcDamage returns false.
        /// </summary>
        private void S_ProcDamage()
        {
            if (!BtlEnm_ProcDamage(ANM_ID_DAMAGE0))
            {
                S_SetProc(S_ProcIdle);
            }
        }

        /// <summary>
        /// Same pattern for being knocked away, using BtlEnm_ProcBlow3.
        /// </summary>
        private void S_ProcBlow()
        {
            if (!BtlEnm_ProcBlow3(ANM_ID_DAMAGE0))
            {
                S_SetProc(S_ProcIdle);
            }
        }

        /// <summary>
        /// Guard stance of random length; sleep and wake of collision stay with BtlEnm_ProcGuard.
        /// </summary>
        private void S_ProcGuard()
        {
            if (_cnt == 0)
            {
                _cnt++;
                // 60 plus 0 to 119, so the guard lasts 60 to 179 counts; computed once because
                // _cnt++ blocks the first-call branch afterwards.
                _limit = GUARD_LIMIT + Randi(GUARD_LIMIT_RND);
                BtlEnm_PlaySE(SoundManager.eSELabel.SE_B003_skate);
            }
            if (!BtlEnm_ProcGuard(_limit, ANM_ID_GUARD_START))
            {
                S_SetProc(S_ProcIdle);
            }
        }

        /// <summary>
        /// Kills the boss fiber once the death routine returns false, which leads to settle.
        /// </summary>
        private void S_ProcDead()
        {
            if (!BtlEnm_ProcDead())
            {
                Kill();
            }
        }

        /// <summary>
        /// Runs the shared special routine with arguments 0 and 0 and goes idle when it returns
        /// false.
        /// </summary>
        private void S_ProcSpecial()
        {
            if (!BtlEnm_ProcSpecial(0, 0))
            {
                S_SetProc(S_ProcIdle);
            }
        }

        /// <summary>
        /// Sets up the shared enemy state, the idle animation and the boss battle flag, then starts
        /// the appearance routine.
        /// </summary>
        private void S_FuncInit()
        {
            BtlEnm_Init();

            BtlAnm_SetMode(1);
            BtlAnm_SetAnm(ANM_ID_IDLE, 0, true);

            BtlEnm_Flip2Ply();

            BtlEnmHuman_Init();

            BtlMgr_SetBossBattle();

            // S_SetProc is called last so its resets of the counters and physics globals follow
            // the setup calls above.
            S_SetProc(S_ProcAppear);
        }

        /// <summary>
        /// Applies any queued state once, then runs the pinch check, the shared enemy update and
        /// the time limit check, in that order, every frame.
        /// </summary>
        private void S_FuncMain()
        {
            // Damage and guard only play voices here; blow, dead and special also switch the
            // routine, replacing whatever attack was running.
            if (mNextState != string.Empty)
            {
                mState = mNextState;

                switch (mState)
                {
                    case StateDamage:
                        {
                            SoundManager.eStreamLabel[] eSE =
                                {
                                    SoundManager.eStreamLabel.STRM_biito_btl_dmg01,
                                    SoundManager.eStreamLabel.STRM_biito_btl_dmg02,
                                    SoundManager.eStreamLabel.STRM_biito_btl_dmg03,
                                };

                            BtlEnm_PlaySE(eSE[Randi(3)]);
                        }
                        break;

                    case StateBlow:
                        {
                            SoundManager.eStreamLabel[] eSE =
                                {
                                    SoundManager.eStreamLabel.STRM_biito_btl_dmg_L01,
                                    SoundManager.eStreamLabel.STRM_biito_btl_dmg_L02,
                                };

                            BtlEnm_PlaySE(eSE[Randi(2)]);

                            // Collision is woken because a blow can arrive during a slide or jump
                            // that put it to sleep.
                            BtlCol_Sleep(false);
                            S_SetProc(S_ProcBlow);
                        }
                        break;

                    case StateGuard:
                        BtlEnm_PlaySE(SoundManager.eStreamLabel.STRM_biito_btl_fb01);
                        BtlEnm_PlaySE(SoundManager.eSELabel.SE_partner_guard);
                        break;

                    case StateDead:
                        // Collision sleeps for the death routine so the boss takes no further
                        // hits.
                        BtlCol_Sleep(true);
                        S_SetProc(S_ProcDead);
                        break;

                    case StateSpecial:
                        BtlCol_Sleep(false);
                        S_SetProc(S_ProcSpecial);
                        break;

                    default:
                        break;
                }

                // Cleared after handling so a state is acted on only once per event.
                mNextState = string.Empty;
            }

            S_Pinch();

            BtlEnm_Main();

            BtlBoss10_CheckBtlEnd();
        }

        private void S_FuncDraw()
        {
            BtlEnm_Draw();
        }

        private void S_FuncTerm()
        {
        }

        /// <summary>
        /// Each entry constructs a fiber that attaches itself to the manager, so no reference is
        /// kept here.
        /// </summary>
        private void BtlBoss10_EntryBack()
        {
            new EffBack(this);
        }

        private void BtlBoss10_EntryDash()
        {
            new EffDash(this);
        }

        private void BtlBoss10_EntryJump()
        {
            new EffJump(this);
        }

        private void BtlBoss10_EntryRush()
        {
            new EffRush(this);
        }

        /// <summary>
        /// Creates one trail fiber per index from 0 to posMax - 1, each using the mAfterImage slot
        /// of the same index, so posMax must not exceed AFTERIMAGE_MAX or the index goes out of
        /// range.
        /// </summary>
        private void AfterImage_Entry(int posMax)
        {
            for (var i = 0; i < posMax; i++)
            {
                new AfterImage(this, posMax, i);
            }

            // Set after the fibers are made; S_SetProc clears it, which ends the whole trail on
            // the next routine change.
            _isAfterImage = true;
        }


        /// <summary>
        /// Shows the landing effect of the back attack in the EFFECT_BACK slot, following the boss
        /// until the effect animation ends or effects are switched off.
        /// </summary>
        private class EffBack : Fiber
        {
            private BOSS10 mBoss;

            public EffBack(BOSS10 monster)
            {
                // Attached before any setup, and registered on the main and draw pipelines after
                // its slot is switched on.
                MonsterManager.Instance.FiberManager.Attach(this);

                mBoss = monster;

                effback_init();

                Next(BOSS10.PIPELINE_MAIN, effback_main);
                Next(BOSS10.PIPELINE_DRAW, effback_draw);
            }

            protected override void settle()
            {
                effback_term();
            }

            private void effback_init()
            {
                mBoss.BtlAnm_Active(mBoss.mEffect[BOSS10.EFFECT_BACK], true);
                // The value of JUMP_WAIT (23) is passed here as the animation index of the effect.
                mBoss.BtlAnm_SetAnm(mBoss.mEffect[BOSS10.EFFECT_BACK], BOSS10.JUMP_WAIT, 1, true);

                mBoss.BtlEnm_PlaySE(SoundManager.eSELabel.SE_B003_jump_attack_hit);
            }

            /// <summary>
            /// Checks the end conditions before advancing the animation, so a finished effect is
            /// not updated again.
            /// </summary>
            private void effback_main()
            {
                // 子が消えていたら、親も終了
                if (mBoss.BtlEnm_IsEffOff() || mBoss.BtlAnm_IsEnd(mBoss.mEffect[BOSS10.EFFECT_BACK]))
                {
                    Kill();
                    return;
                }

                mBoss.BtlAnm_Main(mBoss.mEffect[BOSS10.EFFECT_BACK]);
            }

            private void effback_draw()
            {
                // Position is taken from the boss at draw time, so the effect follows the boss as
                // it bounces.
                mBoss.BtlAnm_SetPos(mBoss.mEffect[BOSS10.EFFECT_BACK], mBoss._obj);
                mBoss.BtlAnm_Draw(mBoss.mEffect[BOSS10.EFFECT_BACK]);
            }

            /// <summary>
            /// Hides the slot again when the fiber settles; the sprite stays entered until
            /// OnRelease.
            /// </summary>
            private void effback_term()
            {
                mBoss.BtlAnm_Active(mBoss.mEffect[BOSS10.EFFECT_BACK], false);
            }
        }

        /// <summary>
        /// Shows the dash slash effect in the EFFECT_DASH slot, following the boss until the
        /// animation ends or effects are switched off.
        /// </summary>
        private class EffDash : Fiber
        {
            private BOSS10 mBoss;

            public EffDash(BOSS10 monster)
            {
                MonsterManager.Instance.FiberManager.Attach(this);

                mBoss = monster;

                effdash_init();

                Next(BOSS10.PIPELINE_MAIN, effdash_main);
                Next(BOSS10.PIPELINE_DRAW, effdash_draw);
            }

            protected override void settle()
            {
                effdash_term();
            }

            private void effdash_init()
            {
                mBoss.BtlAnm_Active(mBoss.mEffect[BOSS10.EFFECT_DASH], true);
                // The value of GUARD_FRQ (10) is passed here as the animation index of the effect.
                mBoss.BtlAnm_SetAnm(mBoss.mEffect[BOSS10.EFFECT_DASH], BOSS10.GUARD_FRQ, 1, true);
                // Mirrored once at start from the boss's facing; later turns of the boss do not
                // flip it.
                mBoss.BtlAnm_SetFlipH(mBoss.mEffect[BOSS10.EFFECT_DASH], mBoss.Orient == ORIENT.R);
            }

            private void effdash_main()
            {
                // 子が消えていたら、親も終了
                if (mBoss.BtlEnm_IsEffOff() || mBoss.BtlAnm_IsEnd(mBoss.mEffect[BOSS10.EFFECT_DASH]))
                {
                    Kill();
                    return;
                }

                mBoss.BtlAnm_Main(mBoss.mEffect[BOSS10.EFFECT_DASH]);
            }

            private void effdash_draw()
            {
                mBoss.BtlAnm_SetPos(mBoss.mEffect[BOSS10.EFFECT_DASH], mBoss._obj);
                mBoss.BtlAnm_Draw(mBoss.mEffect[BOSS10.EFFECT_DASH]);
            }

            private void effdash_term()
            {
                mBoss.BtlAnm_Active(mBoss.mEffect[BOSS10.EFFECT_DASH], false);
            }
        }

        /// <summary>
        /// Shows the jump effect in the EFFECT_JUMP slot and plays the landing hit sound once at
        /// frame 30.
        /// </summary>
        private class EffJump : Fiber
        {
            private BOSS10 mBoss;
            private bool _is_SE_B003_jump_attack_hit;  //  ジャンプ着地のヒット音SEを出したかどうか

            public EffJump(BOSS10 monster)
            {
                MonsterManager.Instance.FiberManager.Attach(this);

                mBoss = monster;

                effjump_init();

                Next(BOSS10.PIPELINE_MAIN, effjump_main);
                Next(BOSS10.PIPELINE_DRAW, effjump_draw);
            }

            protected override void settle()
            {
                effjump_term();
            }

            private void effjump_init()
            {
                mBoss.BtlAnm_Active(mBoss.mEffect[BOSS10.EFFECT_JUMP], true);
                // Animation 16 is started in mode 1 with its facing taken from the boss once.
                mBoss.BtlAnm_SetAnm(mBoss.mEffect[BOSS10.EFFECT_JUMP], 16, 1, true);
                mBoss.BtlAnm_SetFlipH(mBoss.mEffect[BOSS10.EFFECT_JUMP], mBoss.Orient == ORIENT.R);

                _is_SE_B003_jump_attack_hit = false;
            }

            private void effjump_main()
            {
                // 子が消えていたら、親も終了
                if (mBoss.BtlEnm_IsEffOff() || mBoss.BtlEnm_GetFlagReq() ||
                    mBoss.BtlAnm_IsEnd(mBoss.mEffect[BOSS10.EFFECT_JUMP]))
                {
                    Kill();
                    return;
                }

                mBoss.BtlAnm_Main(mBoss.mEffect[BOSS10.EFFECT_JUMP]);

                // The flag makes sure the sound is played only once, however long the frame stays
                // at 30 or above.
                if (mBoss.BtlAnm_GetFrame(mBoss.mEffect[BOSS10.EFFECT_JUMP]) >= 30)
                {
                    if (!_is_SE_B003_jump_attack_hit)
                    {
                        _is_SE_B003_jump_attack_hit = true;

                        mBoss.BtlEnm_PlaySE(SoundManager.eSELabel.SE_B003_jump_attack_hit);
                    }
                }
            }

            private void effjump_draw()
            {
                mBoss.BtlAnm_SetPos(mBoss.mEffect[BOSS10.EFFECT_JUMP], mBoss._obj);
                mBoss.BtlAnm_Draw(mBoss.mEffect[BOSS10.EFFECT_JUMP]);
            }

            private void effjump_term()
            {
                mBoss.BtlAnm_Active(mBoss.mEffect[BOSS10.EFFECT_JUMP], false);
            }
        }

        /// <summary>
        /// Shows the rush trail in the EFFECT_RUSH slot; it has no animation end check and stops
        /// only when effects are off, a flag request is set, or the boss leaves the field.
        /// </summary>
        private class EffRush : Fiber
        {
            private BOSS10 mBoss;

            public EffRush(BOSS10 monster)
            {
                MonsterManager.Instance.FiberManager.Attach(this);

                mBoss = monster;

                effrush_init();

                Next(BOSS10.PIPELINE_MAIN, effrush_main);
                Next(BOSS10.PIPELINE_DRAW, effrush_draw);
            }

            protected override void settle()
            {
                effrush_term();
            }

            private void effrush_init()
            {
                mBoss.BtlAnm_Active(mBoss.mEffect[BOSS10.EFFECT_RUSH], true);
                // Animation 29 in mode 0, facing taken from the boss once.
                mBoss.BtlAnm_SetAnm(mBoss.mEffect[BOSS10.EFFECT_RUSH], 29, 0, true);
                mBoss.BtlAnm_SetFlipH(mBoss.mEffect[BOSS10.EFFECT_RUSH], mBoss.Orient == ORIENT.R);
            }

            private void effrush_main()
            {
                // 子が消えていたら、親も終了
                if (mBoss.BtlEnm_IsEffOff() || mBoss.BtlEnm_GetFlagReq())
                {
                    Kill();
                    return;
                }

                // ステージ外に出たら、親も終了
                var field = BattleField.GetBattleField.GetClipField();
                if (mBoss._obj_x < field.ClipLeft - mBoss.BattleMonster.Thick * 2 ||
                    mBoss._obj_x > field.ClipRight + mBoss.BattleMonster.Thick * 2)
                {
                    Kill();
                    return;
                }

                mBoss.BtlAnm_Main(mBoss.mEffect[BOSS10.EFFECT_RUSH]);
            }

            private void effrush_draw()
            {
                mBoss.BtlAnm_SetPos(mBoss.mEffect[BOSS10.EFFECT_RUSH], mBoss._obj);
                mBoss.BtlAnm_Draw(mBoss.mEffect[BOSS10.EFFECT_RUSH]);
            }

            private void effrush_term()
            {
                mBoss.BtlAnm_Active(mBoss.mEffect[BOSS10.EFFECT_RUSH], false);
            }
        }

        /// <summary>
        /// One copy of the boss sprite in a trail: each copy mirrors the boss's current animation
        /// and facing but refreshes its position only every _max calls, at a step given by its
        /// index.
        /// </summary>
        private class AfterImage : Fiber
        {
            private BOSS10 mBoss;
            private int mIndex;
            private Vector3 _pos;
            private int _cnt;
            private int _max;
            private int _idx;
            private int _anmId;

            public AfterImage(BOSS10 monster, int max, int idx)
            {
                MonsterManager.Instance.FiberManager.Attach(this);

                mBoss = monster;
                mIndex = idx;

                afterimage_init(max, idx);

                Next(BOSS10.PIPELINE_MAIN, afterimage_main);
                Next(BOSS10.PIPELINE_DRAW, afterimage_draw);
            }

            protected override void settle()
            {
                afterimage_term();
            }

            private void afterimage_init(int max, int idx)
            {
                _pos = mBoss._obj;
                // Each copy is nudged down in y by 0.1 per index step, so no two copies share the
                // exact same position.
                _pos.y -= 0.1f * (idx + 1);
                _cnt = 0;
                _max = max;
                _idx = idx;
                // Current boss animation is recorded so a later change can be mirrored onto the
                // copy.
                _anmId = mBoss.mSprite.CurAnimIndex;

                mBoss.BtlAnm_Active(mBoss.mAfterImage[mIndex], true);
                mBoss.BtlAnm_SetAnm(mBoss.mAfterImage[mIndex], mBoss.mSprite.CurAnimIndex, true);
            }

            private void afterimage_main()
            {
                // 親が終了していたら、自分も終了
                if (!mBoss._isAfterImage)
                {
                    Kill();
                    return;
                }

                // When the boss switches animation, the copy restarts on the new one.
                if (_anmId != mBoss.mSprite.CurAnimIndex)
                {
                    mBoss.BtlAnm_SetAnm(mBoss.mAfterImage[mIndex], mBoss.mSprite.CurAnimIndex, true);
                    _anmId = mBoss.mSprite.CurAnimIndex;
                }

                // A copy refreshes when its counter modulo _max equals its index; with _max 4,
                // copy 0 refreshes on counts 0, 4, 8 and copy 2 on 2, 6, 10, so the copies trail
                // the boss by different amounts.
                if (_cnt++ % _max == _idx)
                {
                    _pos = mBoss._obj;
                    _pos.y -= 0.1f * (_idx + 1);
                }
            }

            private void afterimage_draw()
            {
                // Facing follows the boss every draw, while position comes from the last refresh.
                mBoss.BtlAnm_SetPos(mBoss.mAfterImage[mIndex], _pos);
                mBoss.BtlAnm_SetFlipH(mBoss.mAfterImage[mIndex], mBoss.Orient == ORIENT.R);
                mBoss.BtlAnm_Draw(mBoss.mAfterImage[mIndex]);
            }

            /// <summary>
            /// Hides this copy's slot when the fiber settles.
            /// </summary>
            private void afterimage_term()
            {
                mBoss.BtlAnm_Active(mBoss.mAfterImage[mIndex], false);
            }
        }
    }
}
