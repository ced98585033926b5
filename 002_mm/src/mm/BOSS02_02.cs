/*
 * Runs a boss fight in which the boss and the player each cast a rotating shadow, and contact
 * between a body and the other's shadow decides what happens. The monster class drives three
 * pipelines: a main step for HP, queued state changes, SdwB task spawning and contact flags; a
 * proc slot holding the current behaviour, set through S_SetProc; and a draw step. The nested
 * fiber is created once during S_ProcAppear. Each frame it rotates both shadows, tests contact,
 * and writes _boss02_02_UG_col, _tagPos and _boss02_02_UG_sdw_ang, which the behaviour procs read
 * to choose a mode. State shared with other BOSS02 parts, such as SdwB handles, spawn positions
 * and stored HP, lives in the BOSS02 object held in mCommon.
 */
using System;
using UnityEngine;

namespace mm
{
    public class BOSS02_02 : Monster
    {
        private int mVersion;

        /// <summary>
        /// Shared BOSS02 state. The constructor reuses the existing instance, or creates one bound
        /// to this monster.
        /// </summary>
        private BOSS02 mCommon = null;

        /// <summary>
        /// Procs treat _cnt == 0 as their first frame, and S_SetProc resets it to 0 along with
        /// _phase.
        /// </summary>
        private int		_cnt;
        /// <summary>
        /// Steps through the phases of S_ProcReqShadowB.
        /// </summary>
        private int		_phase;
        /// <summary>
        /// Countdown timer reused by each proc and decreased by GetDeltaTime.
        /// </summary>
        private float	_delta;
        /// <summary>
        /// The proc last installed. S_FuncMain and the fiber compare it against method groups to
        /// find out which behaviour is running.
        /// </summary>
        private Action	_pvProc = null;

        /// <summary>
        /// Holds one of the BOSS02_02_UG_MODE values. S_ChangeMode switches procs only when its
        /// pick differs from this value.
        /// </summary>
        private int _mode;

        /// <summary>
        /// Heading in degrees and distance per frame, both consumed by S_Move.
        /// </summary>
        private float _dir;
        private float _spd;

        /// <summary>
        /// Index into mCommon._posTbl. It is 0 at start and changes only after damage, through
        /// S_ChangePos.
        /// </summary>
        private int _pos;

        /// <summary>
        /// Number of live SdwB tasks in mCommon._sdwB_Hdl. S_ReqShadowB raises it and
        /// S_CheckShadowB lowers it, and spawning stops at 5.
        /// </summary>
        private int	_sdwB;

        /// <summary>
        /// Set whenever a new SdwB task may be requested: at init, after a warp, and after a task
        /// dies or is killed. S_ReqShadowB clears it, so one trigger yields at most one task.
        /// </summary>
        private bool _blMakeSdw;

        /// <summary>
        /// Set to 60 while the player touches the boss's shadow. When it runs out, the pass-disable
        /// and no-hitstop flags cleared in S_FuncMain are set again.
        /// </summary>
        private float _partnerTimer;

        /// <summary>
        /// Latches the one-time badge and sound burst in S_ProcAppear until the enemy phase reaches
        /// 1.
        /// </summary>
        private bool _is_appear_flag;

        /// <summary>
        /// Set in S_ProcDead. The fiber checks it at the start of every main step and kills itself
        /// when it is true.
        /// </summary>
        private bool _Boss02_02Sdw_UG_kill;

        /// <summary>
        /// Contact result written by the fiber each frame. 0 is none, 1 is the player on the boss's
        /// shadow, 2 is the boss on the player's shadow, and 3 is both.
        /// </summary>
        private int _boss02_02_UG_col;
        /// <summary>
        /// Mirrors the fiber's rotation angle in degrees so S_ChangeMode can compare it with the
        /// direction to the player.
        /// </summary>
        private float _boss02_02_UG_sdw_ang;

        /// <summary>
        /// Fourth point of the player's shadow chain, set by the fiber. The Active modes walk
        /// toward it and Passive walks directly away from it.
        /// </summary>
        private Vector3 _tagPos;

        /// <summary>
        /// Pipeline slots passed to Next: main logic, the current behaviour proc, and drawing.
        /// </summary>
        private const int PIPELINE_MAIN = 0;
        private const int PIPELINE_PROC = 1;
        private const int PIPELINE_DRAW = 2;

        /// <summary>
        /// The order must match the proc table in S_ChangeMode, which indexes methods by these
        /// values.
        /// </summary>
        private const int BOSS02_02_UG_MODE_IDLE = 0;
        private const int BOSS02_02_UG_MODE_PASSIVE = 1;
        private const int BOSS02_02_UG_MODE_ACTIVE = 2;
        private const int BOSS02_02_UG_MODE_ACTIVE_FAST = 3;
        private const int BOSS02_02_UG_MODE_RUN_AWAY = 4;
        private const int BOSS02_02_UG_MODE_MAX = 5;

        private const int ANM_LOOP = 0;

        /// <summary>
        /// Bit masks for the flag setters. FLG_OBJ_PASS_DISABLE_MGR and FLG_OBJ_NO_HITSTOP are
        /// cleared and restored as a pair around shadow contact.
        /// </summary>
        private const uint FLG_OBJ_FRACT_A = 16u;
        private const uint FLG_OBJ_NO_HITSTOP = 32u;
        private const uint FLG_OBJ_PASS_ENABLE = 4096u;
        private const uint FLG_OBJ_PASS_DISABLE_MGR = 1048576u;
        private const uint FLG_MGR_PASS_DISABLE_MGR = 1048576u;
        private const uint FLG_ENM_DEAD = 1u;

        /// <summary>
        /// The value -1 cast to a label, passed as the second stream when no follow-up stream is
        /// wanted.
        /// </summary>
        private const SoundManager.eStreamLabel STRM_NONE = (SoundManager.eStreamLabel)(-1);

        // Clips of the Boss02 prefab, numbered as BOSS02.Boss02_prefab lists them.
        private enum Anm_Enm
        {
            WALK_WAIT = (int)BOSS02.Boss02_prefab.Boss02_00_0,
            WALK = (int)BOSS02.Boss02_prefab.Boss02_00_1,
            DASH = (int)BOSS02.Boss02_prefab.Boss02_00_2,
            KAGENNSHIN_DAMAGE = (int)BOSS02.Boss02_prefab.Boss02_02_0,
            KAGENNSHIN_B = (int)BOSS02.Boss02_prefab.Boss02_12_0,
            KAGENNSHIN_LOOP = (int)BOSS02.Boss02_prefab.Boss02_12_1,
            KAGENNSHIN_LOOP2 = (int)BOSS02.Boss02_prefab.Boss02_12_2,
        }

        /// <summary>
        /// Clips shown while contact is 1: WHITE is placed at the boss and BLACK at the player.
        /// </summary>
        private enum PartsFoot
        {
            WHITE = (int)BOSS02.Boss02_prefab.Boss02_14_0,
            BLACK = (int)BOSS02.Boss02_prefab.Boss02_14_1,
        }

        /// <summary>
        /// Clip spawned in three slots around the player while contact is 2.
        /// </summary>
        private enum PartsHeart
        {
            HEART = (int)BOSS02.Boss02_prefab.Boss02_15_0,
        }

        /// <summary>
        /// Rotating shadow clips drawn under the boss (ENEMY) and under the player (PLAYER).
        /// </summary>
        private enum PartsShadow
        {
            ENEMY = (int)BOSS02.Boss02_prefab.Boss02shadow_L,
            PLAYER = (int)BOSS02.Boss02_prefab.Boss02shadow_S,
        }

        public BOSS02_02(int paramId, float x, float y) : base(paramId, x, y)
        {
            // Reusing the instance means every part of this boss reads the same SdwB slots,
            // position table and stored HP.
            this.mCommon = BOSS02.GetInstance;
            if (this.mCommon == null)
            {
                this.mCommon = new BOSS02(this);
            }
        }

        public override void OnInitialize()
        {
            base.OnInitialize();
        }

        public override void OnRelease()
        {
            base.OnRelease();
        }

        public override void OnStart()
        {
            SetVersion(mVersion);

            // Prefab index 0 is the same name the fiber uses for its shadow and effect clips.
            base.OnStart(mCommon.GetPrefabName(0));
        }

        /// <summary>
        /// The damage, blow and dead callbacks only queue a state name. S_FuncMain switches the
        /// proc on its next run, so the current proc finishes its frame first.
        /// </summary>
        public override void OnDamage()
        {
            this.mNextState = StateDamage;
            base.OnDamage();
        }

        public override void OnBlow()
        {
            this.mNextState = StateBlow;
            base.OnBlow();
        }

        public override void OnDead()
        {
            this.mNextState = StateDead;
            base.OnDead();
        }

        protected override void boot()
        {
            // Cleared before S_FuncInit so no stale request is acted on in the first main step.
            this.mNextState = string.Empty;
            this.S_FuncInit();
            this.Next(PIPELINE_MAIN, this.S_FuncMain);
            this.Next(PIPELINE_DRAW, this.S_FuncDraw);
        }

        /// <summary>
        /// Runs S_FuncTerm, then takes this monster out of the UG world list.
        /// </summary>
        protected override void settle()
        {
            this.S_FuncTerm();
            BattleMonster.RemoveMonster(BattleMonster.WORLD_ID.UG, this);
        }

        /// <summary>
        /// Installs a behaviour in the proc pipeline and resets _phase and _cnt so the new proc
        /// runs its first-frame setup. _pvProc is kept for the equality checks elsewhere, which
        /// compare delegates built from the same method on this instance.
        /// </summary>
        private void S_SetProc(Action pvProc)
        {
            this.Next(PIPELINE_PROC, pvProc);
            this.BtlEnm_InitProc();
            this._pvProc = pvProc;
            this._phase = 0;
            this._cnt = 0;
        }

        /// <summary>
        /// Angle in degrees from the boss to the player, from Atan2(y, x). For example, a vector of
        /// (0, 10) gives 90.
        /// </summary>
        private float S_GetDir()
        {
            Vector3 vec = this._ply - this._obj;
            return BtlMath_RadToDeg(Mathf.Atan2(vec.y, vec.x));
        }

        /// <summary>
        /// Same calculation as S_GetDir, but aimed at _tagPos, the last point of the player's
        /// shadow.
        /// </summary>
        private float S_GetDir_Shadow()
        {
            Vector3 vec = this._tagPos - this._obj;
            return BtlMath_RadToDeg(Mathf.Atan2(vec.y, vec.x));
        }

        /// <summary>
        /// Planar distance to the player; z is ignored.
        /// </summary>
        private float S_GetDist()
        {
            Vector3 vec = this._ply - this._obj;
            return Mathf.Sqrt(vec.x * vec.x + vec.y * vec.y);
        }

        /// <summary>
        /// Picks a movement mode from where the player lies relative to the shadow angle, and
        /// switches procs when the pick changes; returns true on a switch. The pick is never IDLE,
        /// so a call made while _mode is IDLE always switches.
        /// </summary>
        private bool S_ChangeMode()
        {
            float dir = this.S_GetDir();
            float dist = this.S_GetDist();

            int next;

            // Normalises the difference into 0..360. Example: player at 10 degrees and shadow
            // angle 350 give -340, then +360 = 20, so Passive. Player at 200 and shadow at 10 give
            // 190, which lies in the 90..270 band, so Active, or ActiveFast if the player is 384
            // or more away.
            float differ = dir - this._boss02_02_UG_sdw_ang;
            while (differ < 0.0f)
            {
                differ += 360.0f;
            }
            while (differ > 360.0f)
            {
                differ -= 360.0f;
            }

            if (differ > 90.0f && differ < 270.0f)
            {
                if (dist >= 384)
                {
                    next = BOSS02_02_UG_MODE_ACTIVE_FAST;
                }
                else
                {
                    next = BOSS02_02_UG_MODE_ACTIVE;
                }
            }
            else
            {
                next = BOSS02_02_UG_MODE_PASSIVE;
            }

            // Contact 1 overrides the angle test: the boss runs away, and its object is flagged
            // pass-enabled.
            if (this._boss02_02_UG_col == 1)
            {
                next = BOSS02_02_UG_MODE_RUN_AWAY;
                BtlObj_SetFlag(FLG_OBJ_PASS_ENABLE);
            }

            if (this._mode != next)
            {
                // Indexed by the mode constants, so the entries must stay in the same order.
                Action[] tbl = {
                    S_ProcIdle,
                    S_ProcPassive,
                    S_ProcActive,
                    S_ProcActiveFast,
                    S_ProcRunAway
                };
                this._mode = next;
                this.S_SetProc(tbl[next]);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Steps the position by _spd along _dir on each call. The speed is per frame and is not
        /// scaled by delta time; for example, _dir 90 with _spd 6 moves y by about 6.
        /// </summary>
        private void S_Move()
        {
            float rad = BtlMath_DegToRad(this._dir);
            this._obj_x += Mathf.Cos(rad) * this._spd;
            this._obj_y += Mathf.Sin(rad) * this._spd;
        }

        /// <summary>
        /// Repeats Randi(4) until the result differs from _pos, so a warp always picks another
        /// entry of the position table. It also allows one more SdwB request.
        /// </summary>
        private int S_ChangePos()
        {
            int next;

            do
            {
                next = Randi(4);
            }
            while (this._pos == next);

            this._blMakeSdw = true;

            return (next);
        }

        private void S_SetPos()
        {
            this._obj = this.mCommon._posTbl[this._pos];
        }

        /// <summary>
        /// Fills the first free slot of five with a new SdwB task, placed 24 units to the side the
        /// boss faces, and gives it the heading stored for that slot in _sdwB_DirTbl. Only one task
        /// is made per call, and _blMakeSdw is cleared even when every slot is taken.
        /// </summary>
        private void S_ReqShadowB()
        {
            for (int i = 0; i < 5; i++)
            {
                if (this.mCommon._sdwB_Hdl[i] == null)
                {
                    Vector3 vec = this._obj;
                    if (this.Orient == Rigidbody.ORIENT.RIGHT)
                    {
                        vec.x += 24;
                    }
                    else
                    {
                        vec.x -= 24;
                    }
                    this.mCommon._sdwB_Hdl[i] = BtlEnm_EntryTask((int)EMonster.Boss02_SdwB02_a, vec);
                    
                    this._sdwB++;

                    BOSS02_SdwB02 task = (BOSS02_SdwB02)this.mCommon._sdwB_Hdl[i];
                    task._dir = this.mCommon._sdwB_DirTbl[i];

                    break;
                }
            }
            this._blMakeSdw = false;
        }

        /// <summary>
        /// When a task in a slot has its DEAD flag set, frees the slot, lowers the count, holds new
        /// spawns for 32 time units through the shared pop wait, and allows one more request.
        /// </summary>
        private void S_CheckShadowB()
        {
            for (int i = 0; i < 5; i++)
            {
                if (this.mCommon._sdwB_Hdl[i] != null)
                {
                    BattleMonster bo = this.mCommon._sdwB_Hdl[i].BattleMonster;

                    if (bo.IsFlag(BattleObject.eFlag.DEAD))
                    {
                        this.mCommon._sdwB_Hdl[i] = null;
                        this._sdwB--;
                        this.mCommon._sdwB_pop_wait = 32.0f;
                        this._blMakeSdw = true;
                    }
                }
            }
        }

        /// <summary>
        /// Called while contact is 1. Ends every live SdwB task but leaves the slots and _sdwB as
        /// they are; only S_CheckShadowB clears them, once it sees a task's DEAD flag.
        /// </summary>
        private void S_DelShadowB()
        {
            for (int i = 0; i < 5; i++)
            {
                if (this.mCommon._sdwB_Hdl[i] != null)
                {
                    this.BtlEnm_DeadEnd(this.mCommon._sdwB_Hdl[i].BattleMonster);
                    this.mCommon._sdwB_pop_wait = 32.0f;
                    this._blMakeSdw = true;
                }
            }
        }

        /// <summary>
        /// Entrance proc. On its first frame it adds the boss gauge and starts the shadow fiber.
        /// The fiber's constructor attaches it to the fiber manager, so no reference is kept here.
        /// </summary>
        private void S_ProcAppear()
        {
            if (this._cnt == 0)
            {
                this._cnt++;

                this.BtlEnm_EntryGaugeBS();

                new Boss02_02Sdw_UG(this.mCommon, this);
                this._Boss02_02Sdw_UG_kill = false;

                this._is_appear_flag = true;
            }

            // Runs once, when the enemy phase first reaches 1. It plays the stream and sound,
            // enters six badges 120 z-units above the player at random angles offset by 45, then
            // posts LOST to every badge in the manager's list.
            if (this._is_appear_flag == true && this.BtlEnm_GetPhase() == 1)
            {
                this._is_appear_flag = false;

                this.mCommon.Boss02_PlayStrm(SoundManager.eStreamLabel.STRM_konishi_n_btl_other02, STRM_NONE, this._obj_x);
                this.BtlSnd_PlaySE(SoundManager.eSELabel.SE_B008_badge, this.BtlFld_GetCenterX());

                Vector3 pos = this._ply;
                pos.z += 120.0f;
                for (int i = 0; i < 6; i++)
                {
                    this.mCommon.Boss02_BadgeEntry(this, 0, pos, BTLENM_MA, this.Randi(180) + 45);
                }

                for (int i = 0; i < BattleManager.GetBattleManager.BadgeList.Count; i++)
                {
                    BattleBadge bo = BattleManager.GetBattleManager.BadgeList[i] as BattleBadge;
                    bo.PostRequest(BattleBadge.eBadgeRequest.LOST);
                }
            }

            // When the shared appear logic reports it is done, collision is woken and the boss
            // goes idle. This also ends the fiber's pause during the entrance.
            if (this.BtlEnm_ProcAppear() == false)
            {
                this.BtlCol_Sleep(false);

                this._mode = BOSS02_02_UG_MODE_IDLE;
                this.S_SetProc(this.S_ProcIdle);
            }
        }

        /// <summary>
        /// Spawn proc, entered only from S_FuncMain. Phase 0 starts the KAGENNSHIN_B clip and phase
        /// 1 waits for it to finish, then starts the loop clip. Phase 2 waits 60 delta units and
        /// then spawns one SdwB task. Phase 3 waits for the last clip to finish, then returns to
        /// idle.
        /// </summary>
        private void S_ProcReqShadowB()
        {
            switch (this._phase)
            {
                case 0:
                    BtlAnm_SetAnm((int)Anm_Enm.KAGENNSHIN_B, (int)WrapMode.Once);
                    this._phase++;
                    break;
                case 1:
                    if (BtlAnm_IsEnd() == true)
                    {
                        BtlAnm_SetAnm((int)Anm_Enm.KAGENNSHIN_LOOP, ANM_LOOP);
                        this.mCommon.Boss02_PlayStrm(SoundManager.eStreamLabel.STRM_konishi_n_btl_atcM03, STRM_NONE, this._obj_x);

                        this._phase++;
                        this._delta = 60;
                    }
                    break;
                case 2:
                    this._delta -= base.GetDeltaTime;
                    if (this._delta < 0)
                    {
                        BtlAnm_SetAnm((int)Anm_Enm.KAGENNSHIN_LOOP2, (int)WrapMode.Once);

                        this.BtlSnd_PlaySE(SoundManager.eSELabel.SE_B008_kagebunnshinB_hassei, this._obj_x);

                        this.S_ReqShadowB();
                        this._phase++;
                    }
                    break;
                case 3:
                    if (BtlAnm_IsEnd() == true)
                    {
                        this._mode = BOSS02_02_UG_MODE_IDLE;
                        this.S_SetProc(this.S_ProcIdle);
                    }
                    break;
            }
        }

        /// <summary>
        /// Plays the wait clip and faces the player on its first frame. When the countdown from
        /// BtlEnm_GetFrq expires, clearing _cnt reruns that setup. Because _mode is IDLE whenever
        /// this proc runs, the S_ChangeMode call at the end moves to a movement proc.
        /// </summary>
        private void S_ProcIdle()
        {
            if (this._cnt == 0)
            {
                this._cnt++;
                BtlAnm_SetAnm((int)Anm_Enm.WALK_WAIT, ANM_LOOP);

                this.BtlEnm_Flip2Ply();

                this._delta = this.BtlEnm_GetFrq();
            }

            this._delta -= base.GetDeltaTime;

            if (this._delta < 0)
            {
                this._cnt = 0;
            }

            this.S_ChangeMode();
        }

        /// <summary>
        /// Walks at 6 per frame directly away from the tip of the player's shadow (heading toward
        /// _tagPos plus 180), while turning to face the player.
        /// </summary>
        private void S_ProcPassive()
        {
            if (this._cnt == 0)
            {
                this._cnt++;
                BtlAnm_SetAnm((int)Anm_Enm.WALK, ANM_LOOP);

                this._spd = 6.0f;
            }

            this._dir = this.S_GetDir_Shadow() + 180;

            this.S_Move();

            this.BtlEnm_Flip2Ply();

            this.S_ChangeMode();
        }

        /// <summary>
        /// Walks at 6 per frame toward the tip of the player's shadow.
        /// </summary>
        private void S_ProcActive()
        {
            if (this._cnt == 0)
            {
                this._cnt++;
                BtlAnm_SetAnm((int)Anm_Enm.WALK, ANM_LOOP);

                this._spd = 6.0f;
            }

            this._dir = this.S_GetDir_Shadow();

            this.S_Move();

            this.BtlEnm_Flip2Ply();

            this.S_ChangeMode();
        }

        /// <summary>
        /// Dashes at 24 per frame toward the player's shadow tip. Contact 2 returns it to idle and
        /// contact 1 makes it run away. Otherwise, including contact 3, the mode is re-evaluated
        /// only after a quarter of BtlEnm_GetFrq. After that it is re-evaluated every frame for as
        /// long as S_ChangeMode keeps the same mode.
        /// </summary>
        private void S_ProcActiveFast()
        {
            if (this._cnt == 0)
            {
                this._cnt++;
                BtlAnm_SetAnm((int)Anm_Enm.DASH, ANM_LOOP);

                this._delta = this.BtlEnm_GetFrq() / 4;
                this._spd = 24.0f;
            }

            this._dir = this.S_GetDir_Shadow();

            this.S_Move();

            this.BtlEnm_Flip2Ply();

            switch (this._boss02_02_UG_col)
            {
                case 2:
                    this._mode = BOSS02_02_UG_MODE_IDLE;
                    this.S_SetProc(this.S_ProcIdle);
                    break;
                case 1:
                    this._mode = BOSS02_02_UG_MODE_RUN_AWAY;
                    this.S_SetProc(this.S_ProcRunAway);
                    break;
                default:
                    this._delta -= base.GetDeltaTime;
                    if (this._delta < 0)
                    {
                        this.S_ChangeMode();
                    }
                    break;
            }
        }

        /// <summary>
        /// Runs away at 24 per frame for a tenth of BtlEnm_GetFrq. The heading is fixed on the
        /// first frame as the direction to the player plus 90 plus Randi(180). For example, a
        /// player at 0 degrees with an offset of 90 gives a heading of 180, straight away from the
        /// player.
        /// </summary>
        private void S_ProcRunAway()
        {
            if (this._cnt == 0)
            {
                this._cnt++;
                BtlAnm_SetAnm((int)Anm_Enm.DASH, ANM_LOOP);

                this._delta = this.BtlEnm_GetFrq() / 10;
                this._spd = 24.0f;

                this._dir = this.S_GetDir() + 90 + this.Randi(180);
            }

            this.S_Move();

            this.BtlEnm_Flip2Ply();

            this._delta -= base.GetDeltaTime;
            if (this._delta < 0)
            {
                this._mode = BOSS02_02_UG_MODE_IDLE;
                this.S_SetProc(this.S_ProcIdle);
            }
        }

        /// <summary>
        /// Hit reaction. The first frame plays one stream pair for StateDamage and a single stream
        /// for a blow. When BtlEnm_ProcDamage reports the reaction done, the boss warps to another
        /// table position and goes idle.
        /// </summary>
        private void S_ProcDamage()
        {
            if (this._cnt == 0)
            {
                this._cnt++;

                if (this.mState == StateDamage)
                {
                    this.mCommon.Boss02_PlayStrm(SoundManager.eStreamLabel.STRM_konishi_n_btl_dmg01, SoundManager.eStreamLabel.STRM_konishi_n_btl_dmg_L01, this._obj_x);
                }
                else
                {
                    this.mCommon.Boss02_PlayStrm(SoundManager.eStreamLabel.STRM_konishi_n_btl_dmg02, STRM_NONE, this._obj_x);
                }
            }

            if (this.BtlEnm_ProcDamage((int)Anm_Enm.KAGENNSHIN_DAMAGE) == false)
            {
                this._pos = this.S_ChangePos();
                this.S_SetPos();

                this._mode = BOSS02_02_UG_MODE_IDLE;
                this.S_SetProc(this.S_ProcIdle);
            }
        }

        /// <summary>
        /// Marks the enemy dead, drops a prize, ends the battle with a direct win and tells the
        /// fiber to end, all on the first frame; then kills this task.
        /// </summary>
        private void S_ProcDead()
        {
            if (this._cnt == 0)
            {
                this._cnt++;

                this.BtlEnm_SetFlag(FLG_ENM_DEAD);
                BattlePrize.EntryPrizeDrop(261, BattlePrize.BattlePrizeTask.ePrizeType.Lime, this.BattleMonster.ScreenPosition, this.BattleMonster.ZOffset);

                this.BtlMgr_DirectWin();

                this._Boss02_02Sdw_UG_kill = true;
            }

            this.Kill();
        }

        /// <summary>
        /// Called once from boot, before the main and draw pipelines are set.
        /// </summary>
        private void S_FuncInit()
        {
            this.BtlEnm_Init();

            this.BtlAnm_SetMode(BTLANM_MODE_INDEX);
            this.BtlAnm_SetAnm((int)Anm_Enm.WALK_WAIT, ANM_LOOP, true);

            this._mode = BOSS02_02_UG_MODE_IDLE;

            this._pos = 0;
            this._sdwB = 0;
            this._blMakeSdw = true;
            this._partnerTimer = 0.0f;

            this.S_SetPos();
            this.BtlEnm_Flip2Ply();

            // Replaces the default collision entry with an ENEMY entry that uses half the
            // thickness, and starts it disabled.
            BattleCollision battleCol = BattleManager.GetBattleManager.CollisionManager;
            battleCol.RemoveCollisionItem(this.mBattleMonster.CollisionInfo);

            this.mBattleMonster.CollisionInfo = battleCol.EntryCollision(BattleCollision.eCollisionType.ENEMY, this.mBattleMonster.Height, this.mBattleMonster.Thick * 0.5f);
            this.mBattleMonster.CollisionInfo.DisableCollision();

            // Clears all five shared SdwB slots and the spawn wait, because mCommon may be an
            // instance that already existed.
            for (int i = 0; i < 5; i++)
            {
                this.mCommon._sdwB_Hdl[i] = null;
            }
            this.mCommon._sdwB_pop_wait = 0.0f;

            this.mCommon._boss02_id = this.mParamID;

            this.mCommon.Boss02_InitStrm();
            // HP is restored from the shared object. S_FuncMain stores the gauge back there once
            // HP falls below 10%.
            this.mCommon.Boss02_RestoreHP(ref this.mBattleMonster);

            BattlePlayer.GetBattlePlayer.SetFlag(BattleObject.eFlag.HITBACK_OFF);

            this.BtlObj_SetFlag(BTLOBJ_FLG_GAUGE_BS);
            this.BtlObj_SetFlag(FLG_OBJ_PASS_DISABLE_MGR);
            this.BtlObj_SetFlag(FLG_OBJ_NO_HITSTOP);

            this.BtlMgr_SetMode_Direct();
            this.BtlMgr_SetFlag(FLG_MGR_PASS_DISABLE_MGR);
            this.BtlMgr_SetFlag(BTLMGR_FLG_NODISP_WIN);
            this.BtlMgr_SetBossBattle();

            this.S_SetProc(this.S_ProcAppear);
        }

        /// <summary>
        /// Main step each frame, in this order: SdwB bookkeeping, the low-HP death request, queued
        /// state changes, SdwB spawning, the shared enemy update, then the pass and hitstop flags
        /// driven by shadow contact.
        /// </summary>
        private void S_FuncMain()
        {
            this.BtlMgr_LimitBossBattleHP1();
            this.BtlMgr_GetBossBattleHP();

            // Runs before the spawn check below, so a task that died this frame frees its slot
            // first.
            this.S_CheckShadowB();

            if (this._boss02_02_UG_col == 1)
            {
                this.S_DelShadowB();
            }

            // Defeat comes at under 10% of MaxHP; for example, MaxHP 1000 and HP 99 triggers the
            // DEAD request. The S_ProcDead check stops the request once the dead proc is running.
            if (this.BattleMonster.HP < (this.BattleMonster.MaxHP * 0.1f) && this._pvProc != this.S_ProcDead)
            {
                this.BattleMonster.SetRequest(BattleObject.eRequestType.DEAD);
                this.BtlObj_SetFlag(FLG_OBJ_FRACT_A);
                this.mCommon.Boss02_StoreGauge(this.BattleMonster);
            }

            // Applies the state queued by OnDamage, OnBlow or OnDead. Damage and blow share
            // S_ProcDamage.
            if (this.mNextState != string.Empty)
            {
                this.mState = this.mNextState;

                switch (this.mState)
                {
                    case StateDamage:
                    case StateBlow:
                        this.BtlCol_Sleep(false);
                        this.S_SetProc(this.S_ProcDamage);
                        break;
                    case StateDead:
                        this.BtlCol_Sleep(true);
                        this.S_SetProc(this.S_ProcDead);
                        break;
                    default:
                        break;
                }

                this.mNextState = string.Empty;
            }
            // New SdwB tasks start only from the movement procs, so they never interrupt the
            // entrance, a hit reaction, death or a spawn already in progress.
            if (this._pvProc == this.S_ProcIdle ||
                this._pvProc == this.S_ProcPassive ||
                this._pvProc == this.S_ProcActive ||
                this._pvProc == this.S_ProcActiveFast ||
                this._pvProc == this.S_ProcRunAway)
            {
                if (this.mCommon._sdwB_pop_wait > 0.0f)
                {
                    this.mCommon._sdwB_pop_wait -= base.GetDeltaTime;
                    if (this.mCommon._sdwB_pop_wait < 0.0f)
                    {
                        this.mCommon._sdwB_pop_wait = 0.0f;
                    }
                }

                // All four conditions must hold: the wait has elapsed, contact is not 1, a request
                // is pending, and a slot is free. Example: after a task dies the wait is 32, so
                // with a delta of 1 per frame the next spawn starts about 32 frames later.
                if (this.mCommon._sdwB_pop_wait == 0.0f && this._boss02_02_UG_col != 1 && this._blMakeSdw == true && this._sdwB < 5)
                {
                    this.S_SetProc(this.S_ProcReqShadowB);
                }
            }

            this.BtlEnm_Main();
            
            this.mCommon.Boss02_CntStrm();
            
            // While contact is 1 or 3, both flags stay cleared and the timer is held at 60.
            if (this._boss02_02_UG_col == 1 || this._boss02_02_UG_col == 3)
            {
                this.BtlObj_ResFlag(FLG_OBJ_PASS_DISABLE_MGR);
                this.BtlObj_ResFlag(FLG_OBJ_NO_HITSTOP);

                this._partnerTimer = 60.0f;
            }

            // The timer pauses during the spawn proc. Once it reaches zero, both flags are set
            // again.
            if (this._pvProc != this.S_ProcReqShadowB)
            {
                if (this._partnerTimer > 0.0f)
                {
                    this._partnerTimer -= base.GetDeltaTime;
                    if (this._partnerTimer <= 0.0f)
                    {
                        this.BtlObj_SetFlag(FLG_OBJ_PASS_DISABLE_MGR);
                        this.BtlObj_SetFlag(FLG_OBJ_NO_HITSTOP);
                    }
                }
            }
        }

        /// <summary>
        /// Draws the boss, then hides the regular shadows of both the boss and the player every
        /// frame, because the fiber draws rotating shadow sprites for both.
        /// </summary>
        private void S_FuncDraw()
        {
            this.BtlEnm_Draw();

            if (this.BattleMonster.Shadow != null)
            {
                this.BattleMonster.Shadow.SetShow(false);
            }
            
            BattlePlayer bp = BattlePlayer.GetBattlePlayer;
            if (bp != null && bp.Shadow != null)
            {
                bp.Shadow.SetShow(false);
            }
        }

        private void S_FuncTerm()
        {
            
        }

        /// <summary>
        /// Fiber that owns the two rotating shadows and the contact effects. Each main step it
        /// writes contact, angle and shadow tip into the boss. It ends when the boss sets
        /// _Boss02_02Sdw_UG_kill.
        /// </summary>
        private class Boss02_02Sdw_UG : Fiber
        {
            /// <summary>
            /// Delta units between repeated step sounds while a contact lasts.
            /// </summary>
            private const int SE_REQ_FRAME = 27;

            private BOSS02 mCommon = null;
            private BOSS02_02 mMonster = null;

            private BattleMonster _btlobj;

            private AnimSprite _sdwAnmEnm;
            private AnimSprite _sdwAnmPly;
            private AnimSprite _enmFootAnm;
            private AnimSprite _plyFootAnm;
            /// <summary>
            /// Three heart slots. For each slot, _enmEffDelay is a countdown while positive, 0 when
            /// ready to spawn, and -1 once the clip is spawned.
            /// </summary>
            private AnimSprite[] _enmEffAnm = new AnimSprite[3];

            /// <summary>
            /// Four screen-space points along each shadow, used for the contact tests.
            /// </summary>
            private Vector3[] _sdwPosEnm = new Vector3[4];
            private Vector3[] _sdwPosPly = new Vector3[4];
            private Vector3 _enmFootPos;
            private Vector3 _plyFootPos;
            private Vector3[] _enmEffPos = new Vector3[3];
            private float[] _enmEffDelay = new float[3];

            /// <summary>
            /// Contact value from the previous main step, used to tell the first frame of a contact
            /// from later ones.
            /// </summary>
            private int _bfCol;

            /// <summary>
            /// Rotation in degrees, raised by 0.4 every main step.
            /// </summary>
            private float _ang;
            private float _seCnt;
            /// <summary>
            /// Shadow length at angle 0; _scl is the current length divided by it.
            /// </summary>
            private float _len;
            private float _scl;

            public Boss02_02Sdw_UG(BOSS02 common, BOSS02_02 monster)
            {
                MonsterManager.Instance.FiberManager.Attach(this);
                this.mCommon = common;
                this.mMonster = monster;
                this.S_FuncInit();
                this.Next(PIPELINE_MAIN, this.S_FuncMain);
                this.Next(PIPELINE_DRAW, this.S_FuncDraw);
            }

            protected override void settle()
            {
                this.S_FuncTerm();
            }

            /// <summary>
            /// Overlap test between two points with radii. It first checks a box whose y
            /// half-extent is half the x one, then the real distance. Example: radii 36 and 24 sum
            /// to 60. An offset of (50, 20) passes the box and has length about 53.9, below 60, so
            /// it hits. An offset of (50, 35) fails because 35 is not below 30.
            /// </summary>
            private bool S_ShadowColSub(Vector2 pos0, float rng0, Vector2 pos1, float rng1)
            {
                float range = rng0 + rng1;
                Vector2 dist = (pos0 - pos1);

                if (Mathf.Abs(dist.x) < range && Mathf.Abs(dist.y) < (range / 2.0f))
                {
                    float len = Mathf.Sqrt(dist.x * dist.x + dist.y * dist.y);
                    float row = range - len;
                    if (row > 0.0f)
                    {
                        return true;
                    }
                }
                return false;
            }

            /// <summary>
            /// Sums two independent tests: 2 if the boss's position is on any point of the player's
            /// shadow, and 1 if the player's position is on any point of the boss's shadow, so 3
            /// means both. Each loop stops at its first hit.
            /// </summary>
            private int S_ShadowCol()
            {
                int ret = 0;

                //Playerの影Col
                for (int i = 0; i < 4; i++)
                {
                    if (this.S_ShadowColSub(this._btlobj.ScreenPosition, 36, this._sdwPosPly[i], 24))
                    {
                        ret += 2;
                        break;
                    }
                }

                //Enemyの影Col
                for (int i = 0; i < 4; i++)
                {
                    if (this.S_ShadowColSub(BattlePlayer.GetBattlePlayer.ScreenPosition, 24, this._sdwPosEnm[i], 36))
                    {
                        ret++;
                        break;
                    }
                }

                return ret;
            }

            /// <summary>
            /// Removes any heart clips first. The foot clips and their stream start only when the
            /// previous contact was not 1 and neither foot clip is present.
            /// </summary>
            private void S_EntryAnm_ColPly()
            {
                this.S_LeaveAnm_ColEnm();

                if (this._bfCol != 1 && this._enmFootAnm == null && this._plyFootAnm == null)
                {
                    this.mCommon.Boss02_PlayStrm(SoundManager.eStreamLabel.STRM_konishi_n_btl_dmg01, STRM_NONE, this._btlobj.Monster._obj_x);
                    
                    this.mMonster.BtlAnm_Entry(ref this._enmFootAnm, this.mCommon.GetPrefabName(0), (int)PartsFoot.WHITE);
                    this.mMonster.BtlAnm_Entry(ref this._plyFootAnm, this.mCommon.GetPrefabName(0), (int)PartsFoot.BLACK);
                }
            }

            /// <summary>
            /// Removes the foot clips only while _bfCol still holds 1, which is the first frame
            /// after contact 1 ends.
            /// </summary>
            private void S_LeaveAnm_ColPly()
            {
                if (this._bfCol == 1)
                {
                    this.mMonster.BtlAnm_Leave(ref this._enmFootAnm);
                    this.mMonster.BtlAnm_Leave(ref this._plyFootAnm);
                }
            }

            /// <summary>
            /// On the first frame of contact 2, gives each heart a random delay from Randi(30).
            /// Every frame it counts the delays down, clamps them at 0, and spawns a heart when its
            /// delay reaches 0.
            /// </summary>
            private void S_EntryAnm_ColEnm()
            {
                this.S_LeaveAnm_ColPly();

                if (this._bfCol != 2)
                {
                    this.mCommon.Boss02_PlayStrm(SoundManager.eStreamLabel.STRM_konishi_n_event_yorokobiM01, STRM_NONE, this._btlobj.Monster._obj_x);
                    for (int i = 0; i < 3; i++)
                    {
                        this._enmEffDelay[i] = this.mMonster.Randi(30);
                    }
                }

                for (int i = 0; i < 3; i++)
                {
                    if (this._enmEffDelay[i] > 0)
                    {
                        this._enmEffDelay[i] -= this.mMonster.GetDeltaTime;
                        if (this._enmEffDelay[i] < 0.0f)
                        {
                            this._enmEffDelay[i] = 0.0f;
                        }
                    }

                    if (this._enmEffDelay[i] == 0.0f && this._enmEffAnm[i] == null)
                    {
                        this.mMonster.BtlAnm_Entry(ref this._enmEffAnm[i], this.mCommon.GetPrefabName(0), (int)PartsHeart.HEART);
                        this._enmEffDelay[i] = -1.0f;
                    }
                }
            }

            /// <summary>
            /// Removes only hearts that were spawned (delay -1). Pending delays are kept, and they
            /// are replaced when contact 2 starts again.
            /// </summary>
            private void S_LeaveAnm_ColEnm()
            {
                for (int i = 0; i < 3; i++)
                {
                    if (this._enmEffDelay[i] == -1.0f)
                    {
                        this.mMonster.BtlAnm_Leave(ref this._enmEffAnm[i]);
                    }
                }
            }

            private void S_FuncInit()
            {
                this._btlobj = this.mMonster.BattleMonster;
                this._ang = 0.0f;

                this.mMonster._boss02_02_UG_col = 0;

                this.mMonster.BtlAnm_Entry(ref this._sdwAnmEnm, this.mCommon.GetPrefabName(0), (int)PartsShadow.ENEMY);
                this.mMonster.BtlAnm_Entry(ref this._sdwAnmPly, this.mCommon.GetPrefabName(0), (int)PartsShadow.PLAYER);

                // Reference length at angle 0: the offset (72, 0) times 4 gives 288, so _scl
                // starts at 1.
                Vector2 range;
                range.x = Mathf.Cos(0) * 72;
                range.y = Mathf.Sin(0) * 72 * 0.5f;

                Vector2 tmp = range * 4;
                this._len = tmp.magnitude;
                this._scl = 1.0f;
            }

            /// <summary>
            /// Order each frame: exit on the kill flag; pause while effects are off or the boss is
            /// appearing; rebuild both point chains at the current angle; test contact; start or
            /// stop effects and sounds; advance the angle.
            /// </summary>
            private void S_FuncMain()
            {
                if (this.mMonster._Boss02_02Sdw_UG_kill)
                {
                    this.Kill();
                    return;
                }

                if (this.mMonster.BtlEnm_IsEffOff() || this.mMonster._pvProc == this.mMonster.S_ProcAppear)
                {
                    return;
                }

                float rad = this.mMonster.BtlMath_DegToRad(this._ang);

                // The y offset is halved so the shadows lie flat. Example: at 90 degrees the boss
                // step is about (0, 36), four steps give a length of 144, and _scl = 144 / 288 =
                // 0.5. The player's shadow uses half the boss's step size.
                Vector2 epos = this._btlobj.ScreenPosition;
                Vector2 epos_offset;
                epos_offset.x = Mathf.Cos(rad) * 72;
                epos_offset.y = Mathf.Sin(rad) * 72 * 0.5f;

                Vector2 epos_len = epos_offset * 4;
                this._scl = epos_len.magnitude / this._len;

                Vector2 ppos = BattlePlayer.GetBattlePlayer.ScreenPosition;
                Vector2 ppos_offset;
                ppos_offset.x = Mathf.Cos(rad) * 36;
                ppos_offset.y = Mathf.Sin(rad) * 36 * 0.5f;

                // The points are cumulative. The boss's points lie 1 to 4 steps from its position
                // (72 to 288 at angle 0), and the player's lie 36 to 144 away.
                for (int pos_fill = 0; pos_fill < 4; pos_fill++)
                {
                    epos.x += epos_offset.x;
                    epos.y += epos_offset.y;
                    this._sdwPosEnm[pos_fill] = epos;

                    ppos.x += ppos_offset.x;
                    ppos.y += ppos_offset.y;
                    this._sdwPosPly[pos_fill] = ppos;
                }
                this.mMonster._tagPos = this._sdwPosPly[3];

                // Keeps the old value in _bfCol before overwriting it, so the effect helpers can
                // detect a new contact.
                this._bfCol = this.mMonster._boss02_02_UG_col;
                this.mMonster._boss02_02_UG_col = this.S_ShadowCol();
                switch (this.mMonster._boss02_02_UG_col)
                {
                    case 1:
                        this.S_EntryAnm_ColPly();

                        this._seCnt -= this.mMonster.GetDeltaTime;
                        if (this._seCnt < 0.0f)
                        {
                            this._seCnt = SE_REQ_FRAME;
                            this.mMonster.BtlSnd_PlaySE(SoundManager.eSELabel.SE_B008_kage_fumi, this._btlobj.ScreenPosition.x);
                        }
                        break;
                    case 2:
                        this.S_EntryAnm_ColEnm();

                        // The player takes direct damage on every frame of contact 2. Contact 3
                        // takes the default branch, so no damage and no effects.
                        this.mMonster.BtlDmg_DirectPlyID(DamageParam.eDamageID.BOSS02_02_UG, BattlePlayer.GetBattlePlayer.ScreenPosition);

                        this._seCnt -= this.mMonster.GetDeltaTime;
                        if (this._seCnt < 0.0f)
                        {
                            this._seCnt = SE_REQ_FRAME;
                            this.mMonster.BtlSnd_PlaySE(SoundManager.eSELabel.SE_B008_kage_fumare, BattlePlayer.GetBattlePlayer.ScreenPosition.x);
                        }
                        break;
                    default:
                        this.S_LeaveAnm_ColPly();
                        this.S_LeaveAnm_ColEnm();

                        this._seCnt = 0.0f; //即時req_SEさせる
                        break;
                }

                // Not scaled by delta time and never wrapped. S_ChangeMode copes with this by
                // normalising the angle difference.
                this._ang += 0.4f;
                this.mMonster._boss02_02_UG_sdw_ang = this._ang;
            }

            private void S_FuncDraw()
            {
                // When effects are off, every sprite is hidden and nothing is drawn.
                if (this.mMonster.BtlEnm_IsEffOff())
                {
                    this.mMonster.BtlAnm_Hide(this._sdwAnmEnm);
                    this.mMonster.BtlAnm_Hide(this._sdwAnmPly);
                    for (int i = 0; i < 3; i++)
                    {
                        this.mMonster.BtlAnm_Hide(this._enmEffAnm[i]);
                    }
                    this.mMonster.BtlAnm_Hide(this._enmFootAnm);
                    this.mMonster.BtlAnm_Hide(this._plyFootAnm);
                    return;
                }

                // Heart offsets around the player: 36 to the left, 36 to the right, and 12 on y.
                Vector3[] effOffsetTbl = {
                    new Vector3(-12, 0, 0) * 3.0f,
                    new Vector3( 12, 0, 0) * 3.0f,
                    new Vector3(  0, 4, 0) * 3.0f
                };
                Vector3 pos;

                // The boss's shadow is drawn only while its sprite is shown. Both shadows are
                // lowered 0.1 on y and share the rotation and scale from the main step.
                if (this.mMonster.mSprite != null && this.mMonster.mSprite.IsShow())
                {
                    pos = this.mMonster._obj;
                    pos.y -= 0.1f;
                    this.mMonster.BtlAnm_SetPos(this._sdwAnmEnm, pos);
                    this.mMonster.BtlAnm_SetAfn(this._sdwAnmEnm, this._ang, this._scl, 1.0f);
                    this.mMonster.BtlAnm_Draw(this._sdwAnmEnm);
                }

                pos = this.mMonster._ply;
                pos.y -= 0.1f;
                this.mMonster.BtlAnm_SetPos(this._sdwAnmPly, pos);
                this.mMonster.BtlAnm_SetAfn(this._sdwAnmPly, this._ang, this._scl, 1.0f);
                this.mMonster.BtlAnm_Draw(this._sdwAnmPly);

                // Draws the foot clips for contact 1 and the spawned hearts for contact 2.
                // Contacts 0 and 3 draw nothing extra.
                BattlePlayer bp = BattlePlayer.GetBattlePlayer;
                switch (this.mMonster._boss02_02_UG_col)
                {
                    case 1:
                        pos = this._btlobj.ScreenPosition;

                        pos.y -= -72.0f;
                        pos.z = this._btlobj.ZOffset;
                        this.mMonster.BtlAnm_SetPos(this._enmFootAnm, pos);
                        this.mMonster.BtlAnm_Draw(this._enmFootAnm);

                        pos = bp.ScreenPosition;
                        pos.z = bp.ZOffset;
                        this.mMonster.BtlAnm_SetPos(this._plyFootAnm, pos);
                        this.mMonster.BtlAnm_Draw(this._plyFootAnm);

                        break;
                    case 2:
                        pos = bp.ScreenPosition;
                        pos.z = bp.ZOffset;

                        for (int i = 0; i < 3; i++)
                        {
                            if (this._enmEffDelay[i] == -1)
                            {
                                this._enmEffPos[i] = pos + effOffsetTbl[i];
                                this.mMonster.BtlAnm_SetPos(this._enmEffAnm[i], this._enmEffPos[i]);
                                this.mMonster.BtlAnm_Draw(this._enmEffAnm[i]);
                            }
                        }

                        break;
                }
            }

            /// <summary>
            /// Releases every sprite handle this fiber may hold; called from settle.
            /// </summary>
            private void S_FuncTerm()
            {
                this.mMonster.BtlAnm_Leave(ref this._sdwAnmEnm);
                this.mMonster.BtlAnm_Leave(ref this._sdwAnmPly);
                this.mMonster.BtlAnm_Leave(ref this._enmFootAnm);
                this.mMonster.BtlAnm_Leave(ref this._plyFootAnm);
                for (int i = 0; i < 3; i++)
                {
                    this.mMonster.BtlAnm_Leave(ref this._enmEffAnm[i]);
                }
            }
        }
    }
}
