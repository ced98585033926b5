/*
 * Runs one boss enemy in battle, in a standard, shadow or red version, either alone or paired with
 * a BOSS15 that shares one combined HP pool. boot puts S_FuncMain and S_FuncDraw on their
 * pipelines, and S_SetProc swaps the behaviour routine on PIPELINE_PROC while resetting the shared
 * _phase and _cnt, which every routine uses as a step index and as a first-tick marker or timer.
 * OnDamage, OnBlow and OnDead set mNextState before calling the base, and S_FuncMain acts on it on
 * its next tick by switching the routine. From idle the boss heals when its recover countdown has
 * run out (not in the shadow version), steps away when the player is close, or starts one of three
 * attacks, and each of these returns to idle. When paired, it leaves the screen once while the
 * combined HP is between 70 and 40 percent and comes back when it falls to 40 percent.
 */
using System.Collections.Generic;
using UnityEngine;

namespace mm
{
    public class BOSS16 : Monster
    {
        /// <summary>
        /// Pipeline slots passed to Next: MAIN runs S_FuncMain, PROC runs the routine chosen by
        /// S_SetProc, and DRAW runs S_FuncDraw. The Recover fiber uses the same MAIN and DRAW
        /// numbers on its own pipelines.
        /// </summary>
        const int PIPELINE_MAIN = 0;
        const int PIPELINE_PROC = 1;
        const int PIPELINE_DRAW = 2;
        const int ANM_ID_IDLE = 0;
        const int ANM_ID_MOVE_FORWARD_START = 1;
        const int ANM_ID_MOVE_FORWARD_LOOP = 2;
        const int ANM_ID_MOVE_FORWARD_END = 3;
        const int ANM_ID_MOVE_BACK_START = 4;
        const int ANM_ID_MOVE_BACK_LOOP = 5;
        const int ANM_ID_MOVE_BACK_END = 6;
        const int ANM_ID_MOVE_SCR_START = 7;
        const int ANM_ID_MOVE_SCR_END = 8;
        const int ANM_ID_DAMAGE0 = 9;
        const int ANM_ID_DAMAGE1 = 10;
        const int ANM_ID_DAMAGE2 = 11;
        const int ANM_ID_ATTACK0_START = 12;
        const int ANM_ID_ATTACK0_LOOP = 13;
        const int ANM_ID_ATTACK0_END = 14;
        const int ANM_ID_ATTACK1_UP_START = 19;
        const int ANM_ID_ATTACK1_UP_LOOP = 20;
        const int ANM_ID_ATTACK1_FIRE = 21;
        const int ANM_ID_ATTACK1_DOWN_LOOP = 22;
        const int ANM_ID_ATTACK1_DOWN_END = 23;
        const int ANM_ID_ATTACK2_START = 25;
        const int ANM_ID_ATTACK2_LOOP = 26;
        const int ANM_ID_ATTACK2_END = 27;
        const int ANM_ID_RECOVER = 30;

        const int ANM_ID_SHOT_MACHINEGUN = 18;
        const int ANM_ID_SHOT_HOMING = 24;
        const int ANM_ID_SHOT_BLOSSOM = 28;

        /// <summary>
        /// Version index read from the monster parameters. It selects the PrefabName entry, so it
        /// must be 0 to 2. Versions below RED play the first set of voice streams, and SDW gets its
        /// own sound effects and never heals.
        /// </summary>
        const int BTLBOSS16_VER_STD = 0;
        const int BTLBOSS16_VER_SDW = 1;
        const int BTLBOSS16_VER_RED = 2;
        const int BTLBOSS16_VER_MAX = 3;

        /// <summary>
        /// Muzzle offset from the body: horizontal toward the facing side, plus height on z. Both
        /// the machine gun and the blossom shots start here.
        /// </summary>
        const float GUN_OFS_X = 72.0f;
        const float GUN_OFS_Z = 160.0f;

        /// <summary>
        /// The recover countdown is 3600 plus up to 1800 more, scaled by the current HP fraction.
        /// BtlBoss16_GetRecoverCnt computes it.
        /// </summary>
        const int RECOVER_CNT_MIN = 60 * 60;
        const int RECOVER_CNT_HP = 60 * 30;

        const float BLOSSOM_SPEED = 15.0f;
        const float BLOSSOM_DIST = 225.0f;
        const int BLOSSOM_CNT = 75;
        const float BLOSSOM_DEC = 0.32f;
        const float BLOSSOM_CURVE = 0.5f;

        /// <summary>
        /// The homing attack climbs and sinks by 30 on z per tick, between 0 and 240, so each leg
        /// takes 8 ticks. The two angles are the launch directions for facing left and facing
        /// right.
        /// </summary>
        const float HOMING_UP_SPEED = 30.0f;
        const float HOMING_DOWN_SPEED = 30.0f;
        const float HOMING_Z = 240.0f;
        const float HOMING_OFS_X = 120.0f;
        const float HOMING_OFS_Z = 96.0f;
        const float HOMING_ANGLE_L = 180.0f;
        const float HOMING_ANGLE_R = 0.0f;

        const float MOVE_SPEED_X = 9.0f;
        const float MOVE_SPEED_Y = 1.5f;

        const float MACHINEGUN_SPEED = 13.5f;
        const int MACHINEGUN_NUM = 4;
        const int MACHINEGUN_REL = 25;

        const float HOMING_START_SPEED = 15.0f;
        const float HOMING_SPEED = 21.0f;
        const int HOMING_TURN_SPEED = 45;
        const int HOMING_CNT = 300; //  300f / 60 == 5sec

        private enum Boss16_prefab
        {
            Boss16_00_0,
            Boss16_01_0,
            Boss16_01_1,
            Boss16_01_2,
            Boss16_01_3,
            Boss16_01_4,
            Boss16_01_5,
            Boss16_01_6,
            Boss16_01_7,
            Boss16_02_0,
            Boss16_02_1,
            Boss16_02_2,
            Boss16_10_0,
            Boss16_10_1,
            Boss16_10_2,
            Boss16_10_3,
            Boss16_10_4,
            Boss16_10_5,
            Boss16_10eff_0,
            Boss16_11_0,
            Boss16_11_1,
            Boss16_11_2,
            Boss16_11_3,
            Boss16_11_4,
            Boss16_11eff_0,
            Boss16_12_0,
            Boss16_12_1,
            Boss16_12_2,
            Boss16_12eff_0,
            Boss16_20_0,
            Boss16_21_0,
            Boss16_21_1
        };

        private string[] PrefabName =
        {
            "Prefabs/Boss/Boss16",
            "Prefabs/Boss/Boss16",
            "Prefabs/Boss/Boss16b"
        };

        /// <summary>
        /// Draw offsets used only while animation Boss16_10_5 is current (see S_FuncDraw). The last
        /// row is keyed -1, and only the row keyed 28 has a nonzero value (2f).
        /// </summary>
        BTLANM_OFFSET[] Boss16_10_5_Offset =
        {
            new BTLANM_OFFSET( 4,                         0f, 0f ),
            new BTLANM_OFFSET( ANM_ID_ATTACK0_LOOP,       0f, 0f ),
            new BTLANM_OFFSET( ANM_ID_ATTACK1_UP_LOOP,    0f, 0f ),
            new BTLANM_OFFSET( 28,                        2f, 0f ),
            new BTLANM_OFFSET( -1,                        0f, 0f ),
        };

        private int mVersion;
        /// <summary>
        /// Separate animation used for the healing effect. It is created inactive in OnStart,
        /// switched on and off by the Recover fiber, and released in OnRelease.
        /// </summary>
        private AnimSprite mEffect;

        /// <summary>
        /// Time left before healing is allowed again. S_FuncMain counts it down by GetDeltaTime,
        /// and S_ProcRecover refills it.
        /// </summary>
        private float BtlBoss16_cntRecover;


        /// <summary>
        /// Shot template that each attack re-initialises with BtlEnmShot_Init before it is offset
        /// and passed to an entry call.
        /// </summary>
        private BTLENMSHOT _shot;


        /// <summary>
        /// Makes sure the homing shot is fired only once during the fire animation, even though the
        /// frame test stays true on later ticks.
        /// </summary>
        private bool _is_attack_homing;

        /// <summary>
        /// Set to 0 by S_SetProc and on each phase change. The `_cnt == 0` blocks use it to run
        /// setup on the first tick. Idle and the machine gun loop also use it as a timer that grows
        /// by GetDeltaTime.
        /// </summary>
        private float _cnt;
        /// <summary>
        /// Wait length compared with _cnt, either the idle delay or the machine gun loop length.
        /// </summary>
        private int _limit;

        private int _phase;
        /// <summary>
        /// Routine last given to S_SetProc. S_FuncMain checks it so that a special state does not
        /// interrupt the off-screen routines.
        /// </summary>
        private System.Action _pvProc;

        private Vector3 _pos;
        /// <summary>
        /// Target position for the walk off screen and back, set on the first tick of
        /// S_ProcFrameOut phase 1 and S_ProcFrameIn phase 0.
        /// </summary>
        private Vector3 _b;

        /// <summary>
        /// Set once when HP first falls below a quarter, so the pinch voice plays only once.
        /// </summary>
        private bool _isPinch;

        private int _flag;

        /// <summary>
        /// Partner BOSS15 found in S_FuncInit, or null when fighting alone. Combined HP, the
        /// frame-out sequence, the aura pass and the death handling all depend on it.
        /// </summary>
        private BOSS15 _pair;
        /// <summary>
        /// True only when a partner exists, and cleared the first time idle starts the frame-out,
        /// so the boss leaves the screen once.
        /// </summary>
        private bool _pair_flag;

        /// <summary>
        /// Makes sure the heal amount is applied only once per recover animation.
        /// </summary>
        private bool _is_recover;

        public BOSS16(int paramId, float x, float y) 
            : base(paramId, x, y)
        {
        }

        public override void OnInitialize()
        {
            base.OnInitialize();
        }

        public override void OnRelease()
        {
            // Releases the healing effect animation created in OnStart before the base release.
            BtlAnm_Leave(ref mEffect);

            base.OnRelease();
        }

        /// <summary>
        /// 更新開始時に呼び出される関数.
        /// </summary>
        public override void OnStart()
        {
            // int.Parse throws if the parameter is not numeric. The parsed value must index
            // PrefabName, so it must be 0, 1 or 2.
            mVersion = int.Parse(mParam[Params.Member.Version]);
            SetVersion(mVersion);

            base.OnStart(GetPrefabName());

            // The healing effect uses the same prefab as the body and stays inactive until a
            // Recover fiber switches it on.
            BtlAnm_Entry(ref mEffect, GetPrefabName());
            BtlAnm_Active(mEffect, false);
        }

        /// <summary>
        /// ダメージを受けた時に呼び出される関数.
        /// </summary>
        public override void OnDamage()
        {
            // Only records the request. S_FuncMain applies it on its next tick, plays a voice and
            // switches to S_ProcDamage.
            mNextState = StateDamage;

            base.OnDamage();
        }

        /// <summary>
        /// 吹き飛ばしを受けた時に呼び出される関数.
        /// </summary>
        public override void OnBlow()
        {
            mNextState = StateBlow;

            base.OnBlow();
        }

        /// <summary>
        /// 倒された時に呼び出される関数.
        /// </summary>
        public override void OnDead()
        {
            mNextState = StateDead;

            base.OnDead();
        }

        protected override void boot()
        {
            // An empty mNextState means no reaction is pending. S_FuncMain tests this on every
            // tick.
            mNextState = string.Empty;

            // S_FuncInit must run before the pipelines are set up, because it picks the partner,
            // sets up the boss HP bar and starts the appear routine.
            S_FuncInit();

            Next(PIPELINE_MAIN, S_FuncMain);
            Next(PIPELINE_DRAW, S_FuncDraw);
        }

        protected override void settle()
        {
            // Removes this boss from the UG world list after the empty term hook.
            S_FuncTerm();

            global::BattleMonster.RemoveMonster(global::BattleMonster.WORLD_ID.UG, this);
        }

        /// <summary>
        /// Prefabの名前を返す.
        /// </summary>
        /// <returns></returns>
        private string GetPrefabName()
        {
            // STD and SDW share the first path. RED (index 2) uses the other one.
            return PrefabName[mVersion];
        }

        public bool BtlBoss1516_IsCombi()
        {
            // True whenever a BOSS15 partner was found at init. This decides the combined-HP and
            // aura-pass behaviour.
            return _pair != null;
        }

        public bool BtlBoss1516_IsRed()
        {
            // 2 is the value of BTLBOSS16_VER_RED.
            return mVersion == 2;
        }

        /// <summary>
        /// Machine gun attack as a step machine. It returns true while running and false once the
        /// end animation finishes, and S_ProcAttackMachineGun then goes back to idle.
        /// </summary>
        private bool BtlBoss16_ProcAttackMachineGun()
        {
            switch (_phase)
            {
            case 0:
                if (_cnt == 0)
                {
                    _cnt += 1;
                    BtlAnm_SetAnm(ANM_ID_ATTACK0_START, 1);
                    BtlEnm_Flip2Ply();
                }
                if (BtlAnm_IsEnd())
                {
                    // Fires only when the player is beyond the muzzle on the facing side. For
                    // example, at _obj_x 500 facing left, the player must be at x below 428.
                    // Otherwise the attack jumps to phase 2 and plays the end animation without a
                    // shot.
                    if ((Orient == Rigidbody.ORIENT.L && _obj_x - GUN_OFS_X > _ply_x) ||
                        (Orient == Rigidbody.ORIENT.R && _obj_x + GUN_OFS_X < _ply_x))
                    {
                        BtlEnmShot_Init(ref _shot, GetPrefabName(), ANM_ID_SHOT_MACHINEGUN, DamageParam.eDamageID.BOSS16_UG_MACHINEGUN);
                        BtlEnmShot_SetStatus(ref _shot, BTLENMSHOT_STATUS_USEFLASH);
                        BtlEnmShot_SetStatus(ref _shot, BTLENMSHOT_STATUS_USETRACE);
                        if (Orient == Rigidbody.ORIENT.L)
                        {
                            _shot.pos.x -= GUN_OFS_X;
                        }
                        else
                        {
                            _shot.pos.x += GUN_OFS_X;
                        }
                        // Raises the shot to muzzle height after the horizontal offset toward the
                        // facing side.
                        _shot.pos.z += GUN_OFS_Z;
                        if (mVersion == BTLBOSS16_VER_SDW)
                        {
                            _shot.sndIdx = (int)SoundManager.eSELabel.SE_B002_kage_fuku_machine_gun;
                        }
                        else
                        {
                            _shot.sndIdx = (int)SoundManager.eSELabel.SE_B002_fuku_machine_gun;
                        }
                        // Four rounds at speed 13.5 with the value 25 passed as MACHINEGUN_REL.
                        // The angle argument is HOMING_ANGLE_L cast to int (180) for both facings.
                        BtlEnmShot_MachineGun_EntryEx(_shot, MACHINEGUN_SPEED, MACHINEGUN_NUM, MACHINEGUN_REL, 0, true, (int)HOMING_ANGLE_L, true);

                        _phase += 1;
                        _cnt = 0;
                    }
                    else
                    {
                        _phase = 2;
                        _cnt = 0;
                    }
                }
                break;
            case 1:
                // This setup block does not bump _cnt itself. The GetDeltaTime added at the end of
                // the tick moves it past zero.
                if (_cnt == 0)
                {
                    BtlAnm_SetAnm(ANM_ID_ATTACK0_LOOP, 0);
                    // The loop holds for BLOSSOM_CNT (75) time units. The phase ends on the first
                    // tick where _cnt is greater than 75.
                    _limit = BLOSSOM_CNT;

                    if(mVersion < BTLBOSS16_VER_RED)
                    {
                        BtlEnm_PlaySE(SoundManager.eStreamLabel.STRM_yashiro_btl_fb01);
                    }
                    else
                    {
                        BtlEnm_PlaySE(SoundManager.eStreamLabel.STRM_yashiro_b_btl_atcS02);
                    }
                }
                if (_cnt > _limit)
                {
                    _phase += 1;
                    _cnt = 0;
                    return true;
                }

                _cnt += GetDeltaTime;
                break;
            case 2:
                if (_cnt == 0)
                {
                    _cnt += 1;
                    BtlAnm_SetAnm(ANM_ID_ATTACK0_END, 1);
                }
                if (BtlAnm_IsEnd())
                {
                    return false;
                }
                break;
            }

            return true;
        }

        /// <summary>
        /// Blossom attack: start animation, one pass of the loop animation, then the end animation,
        /// which spawns the shots on its first tick. Returns false once the end animation finishes.
        /// </summary>
        private bool BtlBoss16_ProcAttackBlossom()
        {
            switch (_phase)
            {
            case 0:
                if (_cnt == 0)
                {
                    _cnt += 1;
                    BtlAnm_SetAnm(ANM_ID_ATTACK2_START, 1);
                    BtlEnm_Flip2Ply();
                }
                if (BtlAnm_IsEnd())
                {
                    _phase += 1;
                    _cnt = 0;
                }
                break;
            case 1:
                if (_cnt == 0)
                {
                    _cnt += 1;
                    BtlAnm_SetAnm(ANM_ID_ATTACK2_LOOP, 1);
                }
                if (BtlAnm_IsEnd())
                {
                    _phase += 1;
                    _cnt = 0;
                }
                break;
            case 2:
                if (_cnt == 0)
                {
                    _cnt += 1;
                    BtlAnm_SetAnm(ANM_ID_ATTACK2_END, 1);
                    BtlEnmShot_Init(ref _shot, GetPrefabName(), ANM_ID_SHOT_BLOSSOM, DamageParam.eDamageID.BOSS16_UG_BLOSSOM);
                    BtlEnmShot_ResEndFlg(ref _shot, 1);
                    BtlEnmShot_SetEndFlg(ref _shot, 64);
                    BtlEnmShot_SetStatus(ref _shot, BTLENMSHOT_STATUS_USEFLASH);
                    _shot.cnt = 146f;
                    if (Orient == Rigidbody.ORIENT.L)
                    {
                        _shot.pos.x -= GUN_OFS_X;
                    }
                    else
                    {
                        _shot.pos.x += GUN_OFS_X;
                    }
                    _shot.pos.z += GUN_OFS_Z;
                    // Five shots at angles 72 × a, so 0, 72, 144, 216 and 288, spread evenly
                    // around a full turn.
                    for (int a = 0; a < 5; a++)
                    {
                        float angle = GUN_OFS_X * a;
                        BtlEnmShot_Blossom_Entry(_shot, angle, BLOSSOM_SPEED, BLOSSOM_DEC, BLOSSOM_CURVE);
                    }
                    
                    if (mVersion == BTLBOSS16_VER_SDW)
                    {
                        BtlEnm_PlaySE(SoundManager.eSELabel.SE_B002_kage_blossom);
                    }
                    else
                    {
                        BtlEnm_PlaySE(SoundManager.eSELabel.SE_B002_blossom);
                    }

                    if (mVersion < BTLBOSS16_VER_RED)
                    {
                        BtlEnm_PlaySE(SoundManager.eStreamLabel.STRM_yashiro_btl_atcM03);
                    }
                    else
                    {
                        BtlEnm_PlaySE(SoundManager.eStreamLabel.STRM_yashiro_b_btl_atcS03);
                    }
                }
                if (BtlAnm_IsEnd())
                {
                    return false;
                }
                break;
            }

            return true;
        }

        /// <summary>
        /// Homing attack: rise with gravity off, fire one homing shot at frame 6 of the fire
        /// animation, sink back to z 0, then restore gravity. Returns false after the landing
        /// animation.
        /// </summary>
        private bool BtlBoss16_ProcAttackHoming()
        {
            float angle;

            switch (_phase)
            {
            case 0:
                if (_cnt == 0)
                {
                    _cnt += 1;
                    BtlAnm_SetAnm(ANM_ID_ATTACK1_UP_START, 1);
                    BtlEnm_Flip2Ply();
                }
                if (BtlAnm_IsEnd())
                {
                    _phase += 1;
                    _cnt = 0;
                }
                break;
            case 1:
                if (_cnt == 0)
                {
                    _cnt += 1;
                    BtlAnm_SetAnm(ANM_ID_ATTACK1_UP_LOOP, 0);
                    // Gravity is switched off so the fixed climb in the next lines is not pulled
                    // back. Phase 4 sets it back to BTLENM_GVA.
                    BattleMonster.GravityCof = 0.0f;
                }
                // Fixed step per tick, not scaled by GetDeltaTime. From z 0 it reaches 240 after 8
                // ticks and may overshoot if it started above 0.
                _obj_z += HOMING_UP_SPEED;
                if (_obj_z >= HOMING_Z)
                {
                    _phase += 1;
                    _cnt = 0;
                }
                break;
            case 2:
                if (_cnt == 0)
                {
                    _cnt += 1;
                    BtlAnm_SetAnm(ANM_ID_ATTACK1_FIRE, 1);
                    BtlEnm_Flip2Ply();

                    if (mVersion < BTLBOSS16_VER_RED)
                    {
                        if (Randi(2) != 0)
                        {
                            BtlEnm_PlaySE(SoundManager.eStreamLabel.STRM_yashiro_btl_fb05);
                        }
                        else
                        {
                            BtlEnm_PlaySE(SoundManager.eStreamLabel.STRM_yashiro_btl_atcM04);
                        }
                    }
                    else
                    {
                        BtlEnm_PlaySE(SoundManager.eStreamLabel.STRM_yashiro_b_btl_atcS04);
                    }

                    _is_attack_homing = false;
                }
                // The frame test stays true for the rest of the animation, so the flag limits it
                // to one launch per attack.
                if (BtlAnm_GetFrame() >= 6 && _is_attack_homing == false)
                {
                    _is_attack_homing = true;
                    BtlEnmShot_Init(ref _shot, GetPrefabName(), ANM_ID_SHOT_HOMING, DamageParam.eDamageID.BOSS16_UG_HOMING);
                    BtlEnmShot_SetStatus(ref _shot, BTLENMSHOT_STATUS_USETRACE);
                    if (Orient == Rigidbody.ORIENT.L)
                    {
                        // The shot starts 120 out toward the facing side and 96 up, and launches
                        // at 180 when facing left or 0 when facing right.
                        _shot.pos.x -= HOMING_OFS_X;
                        angle = HOMING_ANGLE_L;
                    }
                    else
                    {
                        _shot.pos.x += HOMING_OFS_X;
                        angle = HOMING_ANGLE_R;
                    }
                    _shot.pos.z += HOMING_OFS_Z;

                    if (mVersion == BTLBOSS16_VER_SDW)
                    {
                        _shot.sndIdx = (int)SoundManager.eSELabel.SE_B002_kage_homing;
                    }
                    else
                    {
                        _shot.sndIdx = (int)SoundManager.eSELabel.SE_B002_homing;
                    }

                    BtlEnmShot_Homing_Entry(_shot, angle, HOMING_START_SPEED, HOMING_SPEED, HOMING_TURN_SPEED, HOMING_CNT);
                }
                if (BtlAnm_IsEnd())
                {
                    _phase += 1;
                    _cnt = 0;
                }
                break;
            case 3:
                if (_cnt == 0)
                {
                    _cnt += 1;
                    BtlAnm_SetAnm(ANM_ID_ATTACK1_DOWN_LOOP, 0);
                }
                // Sinks 30 per tick and is clamped to exactly 0 so the landing animation starts on
                // the ground.
                _obj_z -= HOMING_DOWN_SPEED;
                if (_obj_z <= 0.0f)
                {
                    _obj_z = 0.0f;
                    _phase += 1;
                    _cnt = 0;
                }
                break;
            case 4:
                if (_cnt == 0)
                {
                    _cnt += 1;
                    BtlAnm_SetAnm(ANM_ID_ATTACK1_DOWN_END, 1);
                    BattleMonster.GravityCof = BTLENM_GVA;
                }
                if (BtlAnm_IsEnd())
                {
                    return false;
                }
                break;
            }

            return true;
        }

        private int BtlBoss16_GetRecoverCnt()
        {
            // Integer arithmetic with the multiply done first. With HP 500 of MaxHP 1000: 3600 +
            // 1800 × 500 / 1000 = 4500. At full HP it is 5400, and at 0 HP it is 3600.
            return RECOVER_CNT_MIN + RECOVER_CNT_HP * BattleMonster.HP / BattleMonster.MaxHP;
        }

        private void S_Pinch()
        {
            // Uses the boss-battle HP from BattleParam, which is the combined pool when paired.
            // For example, with max 1000 it triggers once HP is under 250.
            if (_isPinch == false &&
                BattleParam.GetBattleParam.BossNowHP < BattleParam.GetBattleParam.BossMaxHP * 1 / 4)
            {
                _isPinch = true;

                if(mVersion < BTLBOSS16_VER_RED)
                {
                    BtlEnm_PlaySE(SoundManager.eStreamLabel.STRM_yashiro_btl_pnc01);
                }
            }
        }

        /// <summary>
        /// Every routine change goes through here. It resets _phase and _cnt so the new routine's
        /// `_cnt == 0` setup runs on its first tick, and it records the routine in _pvProc for the
        /// special-state check.
        /// </summary>
        private void S_SetProc(System.Action pvProc)
        {
            Next(PIPELINE_PROC, pvProc);
            BtlEnmHuman_InitProc();
            _pvProc = pvProc;
            _phase = 0;
            _cnt = 0;
        }

        private void S_ProcAppear()
        {
            if (_cnt == 0)
            {
                _cnt += 1;
                // The boss gauge is entered only when fighting alone.
                if (_pair == null)
                {
                    BtlEnm_EntryGaugeBS();
                }
            }
            // Stays in appear until BtlEnm_ProcAppear returns false, then moves to idle.
            if (!BtlEnm_ProcAppear())
            {
                S_SetProc(S_ProcIdle);

                if(mVersion < BTLBOSS16_VER_RED)
                {
                    BtlEnm_PlaySE(SoundManager.eStreamLabel.STRM_yashiro_btl_other03);
                }
            }
        }

        /// <summary>
        /// Decides whether idle should step away instead of attacking. It uses only the horizontal
        /// distance (z dropped), and the random roll applies only within 192 units.
        /// </summary>
        private bool S_IsMove()
        {
            Vector3 a = _obj - _ply;
            a.z = 0.0f;

            if (a.magnitude < 192f)
            {
                // Randi(3) below 2 lets the move happen. Otherwise idle tries an attack.
                return Randi(3) < 2;
            }

            return false;
        }

        /// <summary>
        /// Idle: faces the player, waits a time scaled by HP, then picks recover, move or attack.
        /// On its first tick, when paired, it may instead send the boss off screen.
        /// </summary>
        private void S_ProcIdle()
        {
            if (_cnt == 0)
            {
                _cnt += 1;

                // Once only, while combined HP is in the range from 40 percent (exclusive) to 70
                // percent (inclusive). For example, with max 1000, HP 700 down to 401 triggers it.
                if (_pair != null &&
                    BattleParam.GetBattleParam.BossNowHP <= BattleParam.GetBattleParam.BossMaxHP * 0.7f &&
                    BattleParam.GetBattleParam.BossNowHP > BattleParam.GetBattleParam.BossMaxHP * 0.4f && _pair_flag)
                {
                    _pair_flag = false;
                    S_SetProc(S_ProcFrameOut);
                    // Sets flag 16 and turns off clipping and collision for the off-screen walk.
                    // S_ProcFrameIn clears all three when it arrives.
                    BtlObj_SetFlag(16u);
                    BtlObj_SetFlag(BTLOBJ_FLG_CLIP_OFF);
                    BtlCol_Sleep(true);
                    return;
                }
                BtlAnm_SetAnm(ANM_ID_IDLE, 0);
                BtlEnm_Flip2Ply();
                _limit = BtlEnm_GetFrq();
                // Lower HP means a shorter wait. With BtlEnm_GetFrq() 120: full HP gives 60 + 60 =
                // 120, half HP gives 60 + 30 = 90, and 0 HP gives 60.
                _limit = _limit / 2 + _limit / 2 * BattleMonster.HP / BattleMonster.MaxHP;
            }
            if (_cnt > _limit)
            {
                // Healing comes first once the countdown has run out, except for the shadow
                // version.
                if ((mVersion != BTLBOSS16_VER_SDW) && BtlBoss16_cntRecover <= 0)
                {
                    S_SetProc(S_ProcRecover);
                }
                else if (S_IsMove())
                {
                    S_SetProc(S_ProcMove);
                }
                else if (BtlEnm_AttackEntry())
                {
                    System.Action[] action = {
                        S_ProcAttackMachineGun,
                        S_ProcAttackBlossom,
                        S_ProcAttackHoming
                    };
                    // The result indexes the three-entry table, so Randi(3) must give 0 to 2.
                    int a = Randi(3);
                    S_SetProc(action[a]);
                }
                return;
            }

            // Counted in GetDeltaTime units, starting from 1 after the setup tick.
            _cnt += GetDeltaTime;
        }

        /// <summary>
        /// Walks off to the nearer side of the clip field and then waits in S_ProcStandby. It does
        /// not advance while a special is active.
        /// </summary>
        private void S_ProcFrameOut()
        {
            if (BtlMgr_IsSpecial())
            {
                return;
            }

            BattleField.ClipMoveField field = BattleField.GetBattleField.GetClipField();

            switch (_phase)
            {
            case 0:
                if (_cnt == 0)
                {
                    _cnt += 1;
                    BtlEnm_Flip2Center();
                    BtlAnm_SetAnm(ANM_ID_MOVE_BACK_START, 1);
                    BtlEnm_PlaySE(SoundManager.eSELabel.SE_B002_move);
                }
                if (BtlAnm_IsEnd())
                {
                    _phase += 1;
                    _cnt = 0;
                }
                break;

            case 1:
                float x = BtlFld_GetCenterX();
                if (_cnt == 0)
                {
                    _cnt += 1;
                    BtlAnm_SetAnm(ANM_ID_MOVE_BACK_LOOP, 0);

                    // The target is 384 beyond the clip edge on the side where the boss stands
                    // relative to the field center.
                    _b = _obj;
                    if (_obj_x < x)
                    {
                        _b.x = field.ClipLeft - 384f;
                    }
                    else
                    {
                        _b.x = field.ClipRight + 384f;
                    }
                }

                // Fixed 10 per tick. The end test then snaps to the target once it has been
                // reached or passed.
                if (_b.x < x)
                {
                    _obj_x -= 10;
                }
                else
                {
                    _obj_x += 10;
                }
                if ((_b.x < x && _b.x >= _obj_x) ||
                    (_b.x > x && _b.x <= _obj_x))
                {
                    _obj_x = _b.x;
                    S_SetProc(S_ProcStandby);
                }
                break;
            }
        }

        /// <summary>
        /// Stays idle and off screen until the combined HP falls to 40 percent, then comes back in.
        /// </summary>
        private void S_ProcStandby()
        {
            if (_cnt == 0)
            {
                _cnt += 1;
                BtlAnm_SetAnm(ANM_ID_IDLE, 0);
            }
            if (BattleParam.GetBattleParam.BossNowHP <= BattleParam.GetBattleParam.BossMaxHP * 0.4f)
            {
                S_SetProc(S_ProcFrameIn);
            }
        }

        /// <summary>
        /// Re-enters from beyond the clip edge opposite the partner and stops 380 from center on
        /// that side. For example, with the partner left of center, it starts at ClipRight + 384
        /// and walks left to center + 380.
        /// </summary>
        private void S_ProcFrameIn()
        {
            if (BtlMgr_IsSpecial())
            {
                return;
            }

            BattleField.ClipMoveField field = BattleField.GetBattleField.GetClipField();

            switch (_phase)
            {
            case 0:
                float x = BtlFld_GetCenterX();
                if (_cnt == 0)
                {
                    _cnt += 1;
                    BtlAnm_SetAnm(ANM_ID_MOVE_FORWARD_LOOP, 0);

                    _b = _obj;
                    if (_pair._obj_x < x)
                    {
                        _obj_x = field.ClipRight + 384f;
                        _b.x = x + 380f;
                    }
                    else
                    {
                        _obj_x = field.ClipLeft - 384f;
                        _b.x = x - 380f;
                    }
                    BtlEnm_Flip2Center();
                }

                if (_b.x < x)
                {
                    _obj_x += 10;
                }
                else
                {
                    _obj_x -= 10;
                }
                if ((_b.x < x && _b.x <= _obj_x) || 
                    (_b.x > x && _b.x >= _obj_x))
                {
                    _obj_x = _b.x;
                    _phase += 1;
                    _cnt = 0;
                }
                break;
            case 1:
                if (_cnt == 0)
                {
                    _cnt += 1;
                    // Undoes the flags and collision sleep set when idle started the frame-out.
                    BtlObj_ResFlag(16u);
                    BtlObj_ResFlag(BTLOBJ_FLG_CLIP_OFF);
                    BtlCol_Sleep(false);
                    BtlAnm_SetAnm(ANM_ID_MOVE_FORWARD_END, 1);
                }
                if (BtlAnm_IsEnd())
                {
                    BtlEnm_Flip2Ply();
                    S_SetProc(S_ProcIdle);
                }
                break;
            }
        }

        private void S_ProcMove()
        {
            if(_cnt == 0)
            {
                _cnt += 1;
                BtlEnm_PlaySE(SoundManager.eSELabel.SE_B002_move);
            }
            // Movement, speed and animation are handled by BtlEnmHuman_ProcMove. Idle resumes when
            // it returns false.
            if (!BtlEnmHuman_ProcMove(ANM_ID_MOVE_FORWARD_START, MOVE_SPEED_X, MOVE_SPEED_Y))
            {
                S_SetProc(S_ProcIdle);
            }
        }

        /// <summary>
        /// The three attack wrappers only go back to idle when their step machine returns false.
        /// </summary>
        private void S_ProcAttackMachineGun()
        {
            if (!BtlBoss16_ProcAttackMachineGun())
            {
                S_SetProc(S_ProcIdle);
            }
        }

        private void S_ProcAttackBlossom()
        {
            if (!BtlBoss16_ProcAttackBlossom())
            {
                S_SetProc(S_ProcIdle);
            }
        }

        private void S_ProcAttackHoming()
        {
            if (!BtlBoss16_ProcAttackHoming())
            {
                S_SetProc(S_ProcIdle);
            }
        }

        /// <summary>
        /// Heal: plays the recover animation, starts the Recover effect fiber, refills the
        /// countdown from current HP, and applies the heal once partway through the animation.
        /// </summary>
        void S_ProcRecover()
        {
            if (_cnt == 0)
            {
                _cnt += 1;
                BtlAnm_SetAnm(ANM_ID_RECOVER, 1);
                BtlBoss16_EntryRecover();
                // The refill uses HP before this heal is applied.
                BtlBoss16_cntRecover = BtlBoss16_GetRecoverCnt();
                if (mVersion < BTLBOSS16_VER_RED)
                {
                    BtlEnm_PlaySE(SoundManager.eStreamLabel.STRM_yashiro_btl_fb04);
                }
                _is_recover = false;
            }

            // The threshold is the value of ANM_ID_ATTACK1_UP_LOOP (20), compared with the
            // animation frame.
            if (BtlAnm_GetFrame() >= ANM_ID_ATTACK1_UP_LOOP && _is_recover == false)
            {
                _is_recover = true;
                // The heal size is the absolute value of the BOSS16_UG_RECOVER damage entry's
                // Attack. The same amount is added to enemy HP and shown as a recover pop-up.
                int a = Mathf.Abs(DamageParam.GetDamageParam(DamageParam.eDamageID.BOSS16_UG_RECOVER).Attack);
                BtlMgr_GainEnmHP(a);
                BtlPop_Recover(a);
                // When paired and the combined HP is at or below 40 percent, a heal also passes
                // the aura, as a blossom hit does in S_FuncMain.
                if (BtlBoss1516_IsCombi() && BattleParam.GetBattleParam.BossNowHP <= BattleParam.GetBattleParam.BossMaxHP * 0.4f)
                {
                    BtlEnmAura_Pass();
                }
            }

            if (BtlAnm_IsEnd())
            {
                S_SetProc(S_ProcIdle);
            }
        }

        private void S_ProcDamage()
        {
            if(!BtlEnm_ProcDamage(ANM_ID_DAMAGE0))
            {
                S_SetProc(S_ProcIdle);
            }
        }

        private void S_ProcBlow()
        {
            if (!BtlEnm_ProcBlow3(ANM_ID_DAMAGE0))
            {
                S_SetProc(S_ProcIdle);
            }
        }

        /// <summary>
        /// When paired and the partner is still alive, ends the partner's boss battle and plays
        /// this boss's death. When the partner is already dead, it ends the battle and is killed at
        /// once. Alone, it only plays the death animation.
        /// </summary>
        private void S_ProcDead()
        {
            if (_cnt == 0)
            {
                _cnt += 1;
                if (_pair != null)
                {
                    if (!_pair.BattleMonster.IsFlag(BattleObject.eFlag.DEAD))
                    {
                        BtlEnm_DeadEnd(_pair.BattleMonster);

                        BtlMgr_RemoveBossBattle(_pair.BattleMonster);
                    }
                    else
                    {
                        BtlEnm_DeadEnd();

                        BtlMgr_RemoveBossBattle();

                        Kill();
                        return;
                    }
                }
            }
            // Kill follows once the death processing returns false.
            if (!BtlEnm_ProcDead())
            {
                Kill();
            }
        }

        private void S_ProcSpecial()
        {
            if (!BtlEnm_ProcSpecial(0, 0))
            {
                S_SetProc(S_ProcIdle);
            }
        }

        private void S_FuncInit()
        {
            BtlEnm_Init();
            BtlAnm_SetMode(1);
            // Starts on the idle animation facing the player before the appear routine runs.
            BtlAnm_SetAnm(0, ANM_ID_IDLE, true);
            BtlEnm_Flip2Ply();
            BtlEnmHuman_Init();
            BtlObj_SetFlag(1073741824u);
            // The partner is looked up as Boss15UG_a. A lookup that is not a BOSS15 also gives
            // null because of `as`.
            _pair = BtlEnm_GetPairID((int)EMonster.Boss15UG_a) as BOSS15;
            if (_pair != null)
            {
                // Paired, the boss battle gets summed max HP and summed current HP. For example,
                // 1000 + 800 and 1000 + 800 give one pool of 1800.
                BtlMgr_SetBossBattle(BattleMonster.MaxHP + _pair.BattleMonster.MaxHP, BattleMonster.HP + _pair.BattleMonster.HP);
                _pair_flag = true;
            }
            else
            {
                BtlMgr_SetBossBattle();
                _pair_flag = false;
            }
            // Starts with a full countdown, so the first heal cannot happen until it has run out.
            BtlBoss16_cntRecover = BtlBoss16_GetRecoverCnt();
            S_SetProc(S_ProcAppear);
        }

        /// <summary>
        /// Main tick: applies any pending reaction, checks the aura pass, counts down the recover
        /// timer, checks pinch, then runs the shared enemy main.
        /// </summary>
        private void S_FuncMain()
        {
            // Runs before every BossNowHP comparison in this tick.
            BtlMgr_GetBossBattleHP();

            if (mNextState != string.Empty)
            {
                mState = mNextState;
                switch (mState)
                {
                case StateDamage:
                    // Collision is woken for damage and blow, and put to sleep for death.
                    BtlCol_Sleep(false);
                    if (mVersion < BTLBOSS16_VER_RED)
                    {
                        if (Randi(2) != 0)
                        {
                            BtlEnm_PlaySE(SoundManager.eStreamLabel.STRM_yashiro_btl_dmg01);
                        }
                        else
                        {
                            BtlEnm_PlaySE(SoundManager.eStreamLabel.STRM_yashiro_btl_dmg02);
                        }
                    }
                    else
                    {
                        if (Randi(2) != 0)
                        {
                            BtlEnm_PlaySE(SoundManager.eStreamLabel.STRM_yashiro_b_btl_dmg01);
                        }
                        else
                        {
                            BtlEnm_PlaySE(SoundManager.eStreamLabel.STRM_yashiro_b_btl_dmg02);
                        }
                    }
                        S_SetProc(S_ProcDamage);
                    break;
                case StateBlow:
                    BtlCol_Sleep(false);
                    if (mVersion < BTLBOSS16_VER_RED)
                    {
                        BtlEnm_PlaySE(SoundManager.eStreamLabel.STRM_yashiro_btl_dmg_L02);
                    }
                    else
                    {
                        BtlEnm_PlaySE(SoundManager.eStreamLabel.STRM_yashiro_b_btl_dmg_L02);
                    }
                    S_SetProc(S_ProcBlow);
                    break;
                case StateDead:
                    if (mVersion < BTLBOSS16_VER_RED)
                    {
                        BtlEnm_PlaySE(SoundManager.eStreamLabel.STRM_yashiro_btl_dmg_L02);
                    }
                    else
                    {
                        BtlEnm_PlaySE(SoundManager.eStreamLabel.STRM_yashiro_b_btl_dmg_L02);
                    }
                        BtlCol_Sleep(true);
                    S_SetProc(S_ProcDead);
                    break;
                case StateSpecial:
                    // Delegate equality compares target and method, so a fresh Action of the same
                    // method matches _pvProc. A special is ignored while the boss is walking out,
                    // waiting off screen or walking in.
                    if (_pvProc == new System.Action(S_ProcFrameIn) || _pvProc == new System.Action(S_ProcFrameOut) || _pvProc == new System.Action(S_ProcStandby))
                    {
                        break;
                    }
                    S_SetProc(S_ProcSpecial);
                    break;
                }

                // Cleared after handling, so each request is applied once. A request for a state
                // the switch does not list is dropped here.
                mNextState = string.Empty;
            }
            // Paired, at or below 40 percent, and a blossom hit reported as 1 passes the aura.
            if (BtlBoss1516_IsCombi() && BattleParam.GetBattleParam.BossNowHP <= BattleParam.GetBattleParam.BossMaxHP * 0.4f &&
                BtlEnmShot_Blossom_IsHit() == 1)
            {
                BtlEnmAura_Pass();
            }
            // Stops at or just below zero. Idle tests `<= 0`, and S_ProcRecover refills it.
            if (BtlBoss16_cntRecover > 0)
            {
                BtlBoss16_cntRecover -= GetDeltaTime;
            }
            S_Pinch();
            BtlEnm_Main();
        }

        private void S_FuncDraw()
        {
            Vector3 offset = Vector3.zero;

            // The offset table applies only while animation Boss16_10_5 (enum value 17) is
            // current. Otherwise it draws with no offset.
            if(mSprite.CurAnimIndex == (int)Boss16_prefab.Boss16_10_5)
            {
                offset = BtlAnm_GetOffset(Boss16_10_5_Offset);
            }

            BtlEnm_Draw(offset);
        }

        private void S_FuncTerm()
        {
        }

        private void BtlBoss16_EntryRecover()
        {
            // The fiber attaches itself in its constructor, so no reference needs to be kept.
            new Recover(this);
        }

        /// <summary>
        /// Short-lived fiber that shows the healing effect on the boss and hides it again when it
        /// ends.
        /// </summary>
        private class Recover : Fiber
        {
            private BOSS16 mBoss;

            public Recover(BOSS16 monster)
            {
                // Attached first so the manager drives it, then the effect is set up and the
                // pipelines are filled.
                MonsterManager.Instance.FiberManager.Attach(this);

                mBoss = monster;

                recover_init();

                Next(BOSS16.PIPELINE_MAIN, recover_main);
                Next(BOSS16.PIPELINE_DRAW, recover_draw);
            }

            /// <summary>
            /// Hides the effect on every exit path that reaches settle.
            /// </summary>
            protected override void settle()
            {
                recover_term();
            }

            void recover_init()
            {
                mBoss.BtlAnm_Active(mBoss.mEffect, true);
                // Effect animation 31, the one after ANM_ID_RECOVER, mirrored when the boss faces
                // right.
                mBoss.BtlAnm_SetAnm(mBoss.mEffect, ANM_ID_RECOVER + 1, 1, true);
                mBoss.BtlAnm_SetFlipH(mBoss.mEffect, mBoss.Orient == Rigidbody.ORIENT.R);
                mBoss.BtlEnm_PlaySE(SoundManager.eSELabel.SE_B002_kaifuku);
            }

            void recover_main()
            {
                // Ends when effects are switched off, when BtlEnm_GetFlagReq reports a request, or
                // when the effect animation finishes.
                if (mBoss.BtlEnm_IsEffOff() || mBoss.BtlEnm_GetFlagReq() || mBoss.BtlAnm_IsEnd( mBoss.mEffect))
                {
                    Kill();
                }
            }

            void recover_draw()
            {
                // The position is copied from the boss on every draw so the effect follows it.
                mBoss.BtlAnm_SetPos(mBoss.mEffect, mBoss._obj);
                mBoss.BtlAnm_Draw(mBoss.mEffect);
            }

            void recover_term()
            {
                mBoss.BtlAnm_Active(mBoss.mEffect, false);
            }

        }

        /* STATIC PARAMETER */
        private static Dictionary<string, int> wd;

    }
}
