/*
 * Runs one boss monster as a per-tick state machine, alongside a background "chaos" fiber that
 * spawns noise monsters and obstacles and alternately pulls them toward or pushes them out of a
 * corner area. The main function drains queued damage, blow, dead and special requests into a proc
 * function that runs on its own pipeline, and counts down the stun timer. It also turns absorbed
 * noise into a heal or a stun. The chaos fiber keeps fixed slots for spawned objects under a total
 * size budget of 500. It cycles between inactive, changing and active states on random timers, and
 * while active it absorbs whatever it overlaps. Below 80% HP the boss is forced into a direct win,
 * so the fight ends early by design of the checks here.
 */
using UnityEngine;

namespace mm
{
    public class BOSS02_00 : Monster
    {
        private const int PIPELINE_MAIN = 0;
        private const int PIPELINE_PROC = 1;
        private const int PIPELINE_DRAW = 2;
        private const int BOSS02_00_IDLE_CNT = 120;
        private const int BOSS02_00_MOVE_CNT = 60;
        private const int BOSS02_00_MOVE = 3;
        private const int DMGSRC_NORMAL = 0;
        private const int DMGSRC_TABOO = 1;
        private const int BTLFLD_BOSS02_00_ANM_INACTIVE_BASE = 6;
        private const int BTLFLD_BOSS02_00_ANM_ACTIVE_BASE = 6;
        private const int BTLFLD_BOSS02_00_ANM_CHANGE_BASE0 = 8;
        private const int BTLFLD_BOSS02_00_ANM_CHANGE_BASE1 = 12;
        private const int BTLFLD_BOSS02_00_ANM_CHANGE_BASE2 = 16;
        private const int BTLFLD_BOSS02_02_ANM_CHANGE_FRAME = 456;
        private const int INACTIVE_SE_CNT_MAX = 72;
        private const int ACTIVE_SE_CNT_MAX = 36;
        private const int CHAOS_STAT_INACTIVE = 0;
        private const int CHAOS_STAT_ACTIVE = 1;
        private const int CHAOS_STAT_CHANGE_TO_INACTIVE = 2;
        private const int CHAOS_STAT_CHANGE_TO_ACTIVE = 3;
        private int mVersion;
        /// <summary>
        /// Shared BOSS02 helper, used for sound streams, the prefab name, the start position table
        /// and gauge storage; the constructor reuses an existing instance or creates one.
        /// </summary>
        private BOSS02 mCommon;
        /// <summary>
        /// Attack values used only for the direct damage dealt in S_ReqChaosStun.
        /// </summary>
        private BattleObject.AttackParam _atk;

        private int _cnt;
        private float _delta;

        private int _phase;

        private System.Action _pvProc;

        /// <summary>
        /// 0 or 1; S_ReqChaosStun sets 1 so that S_ProcDamage goes to the stun sequence, and
        /// S_FuncMain resets it to 0 on any tick where the damage proc is not current.
        /// </summary>
        private int _dmgSrc;
        private bool _blRecover;
        /// <summary>
        /// Stun timer in delta-time units; it counts down only in idle or move, and reaching zero
        /// sets flag 16 again; S_FuncDraw also reads it to choose sprite alpha.
        /// </summary>
        private float _stnCnt;
        private float _spd;
        private float _ang;
        /// <summary>
        /// Sum of the PopData.size of every occupied obstacle and noise slot; S_CheckCost keeps it
        /// at or below 500.
        /// </summary>
        private int _cost;
        private int _popCnt;
        private int _noiseCnt;
        private int _obsCnt;
        /// <summary>
        /// Wait shared by both the obstacle and the noise reservation; it only counts down while a
        /// free slot and enough budget exist.
        /// </summary>
        private float _rsvWait;
        /// <summary>
        /// Index into _popNoiseTbl of the pending noise spawn, or -1 when none is reserved; _obsRsv
        /// works the same for _popObsTbl.
        /// </summary>
        private int _noiseRsv;
        private int _obsRsv;
        private BattleCollision.CollisionItem _col;
        /// <summary>
        /// Chaos state, with the values of the CHAOS_STAT_ constants; only 0, 1 and 3 are assigned
        /// in this class.
        /// </summary>
        private int _stat;
        /// <summary>
        /// Time left before the chaos state flips between inactive and active.
        /// </summary>
        private float _actCnt;
        /// <summary>
        /// Length of the change-to-active transition (456) that runs before state 3 becomes state
        /// 1.
        /// </summary>
        private float _chgCnt;
        /// <summary>
        /// Countdown to the next looping chaos sound; it is reloaded with 72 while inactive and 36
        /// while active.
        /// </summary>
        private float _seCnt;
        /// <summary>
        /// Set in S_FuncTerm when the boss settles; the chaos fiber kills itself on the next tick
        /// once it sees this.
        /// </summary>
        private bool _is_chaos_kill;

        /// <summary>
        /// Fixed spawn slots; a null obj marks a free slot, and the stored PopData lets deletion
        /// subtract the same size that entry added.
        /// </summary>
        private PopNoise[] _noise = new PopNoise[3];
        private PopObs[] _obs = new PopObs[1];
        /// <summary>
        /// Pending absorb results per slot: -1 means empty, 1 means a normal noise was absorbed
        /// (heal) and 2 means a taboo noise was absorbed (stun); S_ChaosVacuumEffect consumes them
        /// on the boss tick.
        /// </summary>
        public int[] _chaosVacuumEffNoise = new int[3];
        public int[] _chaosVacuumEffObs = new int[1];

        /// <summary>
        /// Spawn table of (id, size, rate); rates are cumulative percentages, and the first eight
        /// sum to 100, so the closing -1 entry only ends the walk in S_GetPopData.
        /// </summary>
        private PopData[] _popNoiseTbl = new PopData[9]
        {
            new PopData(7, 50, 10),
            new PopData(8, 50, 10),
            new PopData(6, 50, 10),
            new PopData(15, 80, 5),
            new PopData(16, 80, 25),
            new PopData(122, 30, 10),
            new PopData(125, 60, 10),
            new PopData(126, 60, 20),
            new PopData(-1, 100, 100)
        };

        /// <summary>
        /// Obstacle table: a draw below 80 picks index 0 and a draw from 80 to 99 picks index 1.
        /// </summary>
        private PopData[] _popObsTbl = new PopData[3]
        {
            new PopData(0, 160, 80),
            new PopData(13, 160, 20),
            new PopData(-1, 100, 100)
        };

        /// <summary>
        /// Candidate spawn offsets, each scaled by 3, e.g. (110, 60) becomes (330, 180);
        /// S_GetInitPos indexes it with 0 to 8.
        /// </summary>
        private Vector2[] _popPosTbl = new Vector2[9]
        {
            new Vector2(110f, 60f) * 3f,
            new Vector2(120f, 0f) * 3f,
            new Vector2(130f, -60f) * 3f,
            new Vector2(140f, 50f) * 3f,
            new Vector2(160f, 0f) * 3f,
            new Vector2(180f, -50f) * 3f,
            new Vector2(190f, 60f) * 3f,
            new Vector2(200f, 0f) * 3f,
            new Vector2(210f, -60f) * 3f
        };

        /// <summary>
        /// Every BOSS02_00 shares one BOSS02 object; if none exists yet, this boss creates it with
        /// itself as the argument.
        /// </summary>
        public BOSS02_00(int paramId, float x, float y) : base(paramId, x, y)
        {
            mCommon = BOSS02.GetInstance;
            if (mCommon == null)
            {
                mCommon = new BOSS02(this);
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

        /// <summary>
        /// Reads the version number from the parameter table and applies it before the base start
        /// loads prefab 0 from the shared helper.
        /// </summary>
        public override void OnStart()
        {
            mVersion = int.Parse(mParam[Params.Member.Version]);
            SetVersion(mVersion);
            base.OnStart(mCommon.GetPrefabName(0));
        }

        /// <summary>
        /// These three overrides only queue a state name; S_FuncMain swaps it into mState and picks
        /// the matching proc on its next run.
        /// </summary>
        public override void OnDamage()
        {
            mNextState = Monster.StateDamage;
            base.OnDamage();
        }

        public override void OnBlow()
        {
            mNextState = Monster.StateBlow;
            base.OnBlow();
        }

        public override void OnDead()
        {
            mNextState = Monster.StateDead;
            base.OnDead();
        }

        /// <summary>
        /// The main function runs on pipeline 0 and the draw function on pipeline 2, while
        /// S_SetProc puts the current proc on pipeline 1, matching the PIPELINE_ constants.
        /// </summary>
        protected override void boot()
        {
            mNextState = string.Empty;
            S_FuncInit();
            Next(0, S_FuncMain);
            Next(2, S_FuncDraw);
        }

        /// <summary>
        /// Setting the kill flag first lets the chaos fiber stop itself on its next tick; then the
        /// boss leaves the UG world list.
        /// </summary>
        protected override void settle()
        {
            S_FuncTerm();
            BattleMonster.RemoveMonster(BattleMonster.WORLD_ID.UG, this);
        }

        /// <summary>
        /// Resetting _phase and _cnt is what makes each proc's "_cnt == 0" block run once on entry;
        /// _pvProc records the proc so S_FuncMain can compare against it.
        /// </summary>
        private void S_SetProc(System.Action pvProc)
        {
            Next(1, pvProc);
            BtlEnm_InitProc();
            _pvProc = pvProc;
            _phase = 0;
            _cnt = 0;
        }

        /// <summary>
        /// Moves _spd units per call along _ang degrees, not scaled by delta time; e.g. angle 180
        /// and speed 3 move x by -3 and y by about 0.
        /// </summary>
        private void S_Move()
        {
            float rad = BtlMath_DegToRad(_ang);
            _obj_x += Mathf.Cos(rad) * _spd;
            _obj_y += Mathf.Sin(rad) * _spd;
        }

        /// <summary>
        /// Heals 3% of max HP, truncated to an int, e.g. MaxHP 10000 gives 300; it does nothing
        /// once S_ProcDead has cleared _blRecover.
        /// </summary>
        private void S_ReqChaosRecover()
        {
            if (_blRecover)
            {
                int ro = (int)(BattleMonster.MaxHP * 0.03f);
                mCommon.Boss02_PlayStrm(SoundManager.eStreamLabel.STRM_konishi_n_btl_fb06, (SoundManager.eStreamLabel) (-1), _obj_x);
                BtlMgr_GainEnmHP(ro);
                BtlPop_Recover(ro);
            }
        }

        /// <summary>
        /// Clears flag 16, deals direct damage and arms a 480-unit stun timer. Setting _dmgSrc
        /// after the reset in S_FuncMain keeps it at 1 for one tick, so if a damage state arrives
        /// on the next tick S_ProcDamage sees it and chooses the stun sequence.
        /// </summary>
        private void S_ReqChaosStun()
        {
            BtlObj_ResFlag(16u);
            mCommon.Boss02_PlayStrm(SoundManager.eStreamLabel.STRM_konishi_n_btl_dmg03, (SoundManager.eStreamLabel) (-1), _obj_x);
            BtlDmg_DirectID(DamageParam.eDamageID.BOSS02_NOISE, _atk, BattleMonster, _obj);
            _stnCnt = 480f;
            _dmgSrc = 1;
        }

        /// <summary>
        /// Only the noise result slots are read here; each result code is handled once, because the
        /// slot goes back to -1 before its action runs.
        /// </summary>
        private void S_ChaosVacuumEffect()
        {
            for (int i = 0; i < 3; i++)
            {
                if (_chaosVacuumEffNoise[i] == 1)
                {
                    _chaosVacuumEffNoise[i] = -1;
                    S_ReqChaosRecover();
                }
                if (_chaosVacuumEffNoise[i] == 2)
                {
                    _chaosVacuumEffNoise[i] = -1;
                    S_ReqChaosStun();
                }
            }
        }

        /// <summary>
        /// The boss gauge is entered on the first tick; after the appear routine reports done,
        /// collision is put to sleep and the boss idles.
        /// </summary>
        private void S_ProcAppear()
        {
            if (_cnt == 0)
            {
                _cnt++;
                BtlEnm_EntryGaugeBS();
            }
            if (!BtlEnm_ProcAppear())
            {
                BtlCol_Sleep(true);
                S_SetProc(S_ProcIdle);
            }
        }

        /// <summary>
        /// Waits 120 units facing the player; once the wait is over, each tick a nonzero Randi(2)
        /// result starts a move, so the move may begin a few ticks late.
        /// </summary>
        private void S_ProcIdle()
        {
            BtlEnm_Flip2Ply();
            if (_cnt == 0)
            {
                _cnt++;
                BtlAnm_SetAnm(0, 0);
                _delta = 120f;
            }
            _delta -= GetDeltaTime;
            if (_delta < 0f && Randi(2) != 0)
            {
                S_SetProc(S_ProcMove);
            }
        }

        /// <summary>
        /// Picks a heading near right (0) or left (180) with a Randi(-15, 15) offset, e.g. 180 +
        /// (-10) = 170 degrees, then moves 3 per tick for 60 units of time before idling again.
        /// </summary>
        private void S_ProcMove()
        {
            BtlEnm_Flip2Ply();
            if (_cnt == 0)
            {
                _cnt++;
                _delta = 60f;
                _spd = 3f;
                if (Randi(2) != 0)
                {
                    _ang = 0 + Randi(-15, 15);
                }
                else
                {
                    _ang = 180 + Randi(-15, 15);
                }
            }
            S_Move();
            _delta -= GetDeltaTime;
            if (_delta < 0f)
            {
                S_SetProc(S_ProcIdle);
            }
        }

        /// <summary>
        /// The sound is chosen once on entry from mState, one cue for damage and another for blow.
        /// </summary>
        private void S_ProcDamage()
        {
            if (_cnt == 0)
            {
                _cnt++;
                if (mState == StateDamage)
                {
                    mCommon.Boss02_PlayStrm(SoundManager.eStreamLabel.STRM_konishi_n_btl_dmg01, SoundManager.eStreamLabel.STRM_konishi_n_btl_dmg_L01, _obj_x);
                }
                else
                {
                    mCommon.Boss02_PlayStrm(SoundManager.eStreamLabel.STRM_konishi_n_btl_dmg02, (SoundManager.eStreamLabel) (-1), _obj_x);
                }
            }
            // Normal damage plays out through animation base 6; at the end flag 16 is restored and
            // the stun timer is cleared, so S_FuncDraw shows the half-transparent sprite.
            if (_dmgSrc == 0)
            {
                if (!BtlEnm_ProcDamage(6))
                {
                    S_SetProc(S_ProcIdle);
                    BtlObj_SetFlag(16u);
                    _stnCnt = 0f;
                }
            }
            else
            {
                // A stun-sourced hit skips the normal damage routine and hands over to the stun
                // sequence on the next proc tick.
                S_SetProc(S_ProcStun);
            }
        }

        /// <summary>
        /// Plays animations 6, 7 and 8 in turn, advancing _phase only when the current one ends,
        /// then idles. The 480-unit _stnCnt set by S_ReqChaosStun is still pending and counts down
        /// from there.
        /// </summary>
        private void S_ProcStun()
        {
            switch (_phase)
            {
                case 0:
                    BtlAnm_SetAnm(6, 1);
                    BtlEnm_Flip2Ply();
                    _phase++;
                    break;
                case 1:
                    if (BtlAnm_IsEnd())
                    {
                        BtlAnm_SetAnm(7, 1);
                        _phase++;
                    }
                    break;
                case 2:
                    if (BtlAnm_IsEnd())
                    {
                        BtlAnm_SetAnm(8, 1);
                        _phase++;
                    }
                    break;
                case 3:
                    if (BtlAnm_IsEnd())
                    {
                        S_SetProc(S_ProcIdle);
                    }
                    break;
            }
        }

        /// <summary>
        /// Clearing _blRecover stops any heal still queued from absorbed noise; Kill is then
        /// requested on every tick this proc runs.
        /// </summary>
        private void S_ProcDead()
        {
            if (_cnt == 0)
            {
                _cnt++;
                _blRecover = false;
            }
            Kill();
        }

        /// <summary>
        /// Flag 16 stays cleared while the special routine runs; when it finishes, a 10-unit stun
        /// timer restores the flag after a short spell in idle or move.
        /// </summary>
        private void S_ProcSpecial()
        {
            bool busy = BtlEnm_ProcSpecial(0, 6);
            BtlObj_ResFlag(16u);
            if (!busy)
            {
                _stnCnt = 10f;
                S_SetProc(S_ProcIdle);
            }
        }

        /// <summary>
        /// Order matters here: the start position comes from the shared table before facing the
        /// player; S_SetProc queues the appear proc; and the chaos fiber is created after the
        /// vacuum result arrays are cleared. Its own init also resets the spawn slots.
        /// </summary>
        private void S_FuncInit()
        {
            BtlEnm_Init();
            BtlAnm_SetMode(1);
            BtlAnm_SetAnm(0, 0);
            _blRecover = true;
            _stnCnt = 0f;
            _dmgSrc = 0;
            _atk = new BattleObject.AttackParam();
            _atk.Power = 100;
            _atk.AttackUp = 100;
            _atk.AttackDown = 100;
            _obj = mCommon._posTbl[0];
            BtlEnm_Flip2Ply();
            S_SetProc(S_ProcAppear);
            for (int i = 0; i < 1; i++)
            {
                _chaosVacuumEffObs[i] = -1;
            }
            for (int j = 0; j < 3; j++)
            {
                _chaosVacuumEffNoise[j] = -1;
            }
            // The Boss02_00_Chaos constructor attaches the fiber to the fiber manager itself, so
            // no reference needs to be kept here.
            new Boss02_00_Chaos(this);
            _is_chaos_kill = false;
            BtlObj_SetFlag(16u);
            BtlObj_SetFlag(BTLOBJ_FLG_GAUGE_BS);
            BtlMgr_SetMode_Direct();
            BtlMgr_SetFlag(BTLMGR_FLG_NODISP_WIN);
            mCommon.Boss02_InitStrm();
            BtlMgr_SetBossBattle();
        }

        /// <summary>
        /// The HP limit and boss HP query run before the threshold test. Below 80% of max HP, e.g.
        /// under 800 of 1000, a dead request and a direct win are issued, and the gauge is stored.
        /// This repeats each tick until the dead proc becomes current.
        /// </summary>
        private void S_FuncMain()
        {
            BtlMgr_LimitBossBattleHP1();
            BtlMgr_GetBossBattleHP();
            if (BattleMonster.HP < BattleMonster.MaxHP * 0.8f && _pvProc != S_ProcDead)
            {
                BattleMonster.SetRequest(BattleObject.eRequestType.DEAD);
                BtlMgr_DirectWin();
                mCommon.Boss02_StoreGauge(BattleMonster);
            }
            // Blow shares the damage proc with damage; the proc tells them apart by mState, which
            // is updated here first.
            if (mNextState != string.Empty)
            {
                mState = mNextState;
                switch (mState)
                {
                    case Monster.StateDamage:
                    case Monster.StateBlow:
                        S_SetProc(S_ProcDamage);
                        break;
                    case Monster.StateDead:
                        S_SetProc(S_ProcDead);
                        break;
                    case Monster.StateSpecial:
                        S_SetProc(S_ProcSpecial);
                        break;
                }
                mNextState = string.Empty;
            }
            // This runs after the state switch, so a tick that has just entered S_ProcDamage keeps
            // _dmgSrc for the proc to read.
            if (_pvProc != S_ProcDamage)
            {
                _dmgSrc = 0;
            }
            // The stun timer only advances while idling or moving, so damage, stun or special
            // procs pause it.
            if (_pvProc == S_ProcIdle || _pvProc == S_ProcMove)
            {
                if (_stnCnt > 0f)
                {
                    _stnCnt -= GetDeltaTime;
                    if (_stnCnt <= 0f)
                    {
                        BtlObj_SetFlag(16u);
                        _stnCnt = 0f;
                    }
                }
            }
            // Absorb results are applied before the generic enemy update, so a heal or the stun
            // damage is processed in the same tick.
            S_ChaosVacuumEffect();
            BtlEnm_Main();
            mCommon.Boss02_CntStrm();
        }

        /// <summary>
        /// A zero stun timer draws the boss at half alpha, and any pending stun time draws it
        /// opaque.
        /// </summary>
        private void S_FuncDraw()
        {
            BtlEnm_Draw();
            if (_stnCnt == 0f)
            {
                mSprite.Color = new Color(1f, 1f, 1f, 0.5f);
            }
            else
            {
                mSprite.Color = new Color(1f, 1f, 1f);
            }
        }

        private void S_FuncTerm()
        {
            _is_chaos_kill = true;
        }

        /// <summary>
        /// Id 13 spawns 192 further right. On success the slot takes the object and its PopData,
        /// and the budget and counters grow; on failure the slot is left free.
        /// </summary>
        private bool S_ObsEntry(ref PopObs obs, PopData pop, Vector3 pos)
        {
            if (pop.id == 13)
            {
                pos.x += 192f;
            }
            BattleObs entry = BtlObs_Entry(pop.id, pos);
            if (entry != null)
            {
                obs.obj = entry;
                obs.pop = pop;
                _cost += pop.size;
                _popCnt++;
                _obsCnt++;
                return true;
            }
            obs.obj = null;
            return false;
        }

        /// <summary>
        /// The reverse of S_ObsEntry, using the PopData stored in the slot so the budget goes back
        /// down by exactly what was added.
        /// </summary>
        private void S_ObsDelete(ref PopObs obs)
        {
            _cost -= obs.pop.size;
            _popCnt--;
            _obsCnt--;
            obs.obj = null;
        }

        /// <summary>
        /// Noise entries are monster tasks; the bookkeeping matches S_ObsEntry but counts in
        /// _noiseCnt.
        /// </summary>
        private bool S_NoiseEntry(ref PopNoise noise, PopData pop, Vector3 pos)
        {
            Monster entry = BtlEnm_EntryTask(pop.id, pos);
            if (entry != null)
            {
                noise.obj = entry;
                noise.pop = pop;
                _cost += pop.size;
                _popCnt++;
                _noiseCnt++;
                return true;
            }
            noise.obj = null;
            return false;
        }

        private void S_NoiseDelete(ref PopNoise noise)
        {
            _cost -= noise.pop.size;
            _popCnt--;
            _noiseCnt--;
            noise.obj = null;
        }

        /// <summary>
        /// Walks the cumulative rates until the random value falls below the running total; e.g. a
        /// draw of 33 in the noise table gives totals 10, 20, 30, 35, so it stops at index 3.
        /// </summary>
        private int S_GetPopData(PopData[] tbl)
        {
            int rnd = Randi(100);
            int total = 0;
            int idx = 0;
            while (true)
            {
                total += tbl[idx].rate;
                if (rnd < total)
                {
                    break;
                }
                idx++;
            }
            return idx;
        }

        /// <summary>
        /// Checks the budget including the new entry; e.g. 450 + 50 = 500 passes, while 450 + 80 =
        /// 530 fails.
        /// </summary>
        private bool S_CheckCost(int cost, PopData pop)
        {
            cost += pop.size;
            return cost <= 500;
        }

        private void S_GetInitPos(int cnt, ref Vector2 pos)
        {
            pos = _popPosTbl[cnt];
        }

        /// <summary>
        /// Clears all slots, counters and reservations; a reservation of -1 means nothing is
        /// pending.
        /// </summary>
        private void S_InitEnmObs()
        {
            _cost = 0;
            _popCnt = 0;
            _noiseCnt = 0;
            _obsCnt = 0;
            _noiseRsv = -1;
            _obsRsv = -1;
            for (int i = 0; i < 3; i++)
            {
                _noise[i].obj = null;
                _chaosVacuumEffNoise[i] = -1;
            }
            for (int j = 0; j < 1; j++)
            {
                _obs[j].obj = null;
                _chaosVacuumEffObs[j] = -1;
            }
        }

        /// <summary>
        /// A slot is freed only once its object carries the DEAD flag, so absorbed noise keeps its
        /// budget until then.
        /// </summary>
        private void S_CheckObs()
        {
            for (int i = 0; i < 1; i++)
            {
                if (_obs[i].obj != null && _obs[i].obj.IsFlag(BattleObject.eFlag.DEAD))
                {
                    S_ObsDelete(ref _obs[i]);
                }
            }
        }

        private void S_CheckNoise()
        {
            for (int i = 0; i < 3; i++)
            {
                if (_noise[i].obj != null && _noise[i].obj.BattleMonster.IsFlag(BattleObject.eFlag.DEAD))
                {
                    S_NoiseDelete(ref _noise[i]);
                }
            }
        }

        /// <summary>
        /// New spawns always appear at the right clip edge on the ground line; S_ObsEntry may shift
        /// id 13 further right.
        /// </summary>
        private void S_GetPopPos(ref Vector3 pos)
        {
            pos.x = BattleField.GetBattleField.GetClipField().ClipRight;
            pos.y = 0f;
            pos.z = 0f;
        }

        private int S_GetBlankObs()
        {
            for (int i = 0; i < 1; i++)
            {
                if (_obs[i].obj == null)
                {
                    return i;
                }
            }
            return -1;
        }

        private int S_GetBlankNoise()
        {
            for (int i = 0; i < 3; i++)
            {
                if (_noise[i].obj == null)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// 20% of draws reserve an obstacle and the rest a noise, and both share a fresh 20-unit
        /// wait.
        /// </summary>
        private void S_ReserveEnmObs()
        {
            int rnd = Randi(100);
            if (rnd < 20)
            {
                _obsRsv = S_GetPopData(_popObsTbl);
            }
            else
            {
                _noiseRsv = S_GetPopData(_popNoiseTbl);
            }
            _rsvWait = 20f;
        }

        /// <summary>
        /// An obstacle reservation is tried first, and a successful obstacle spawn ends the call.
        /// When no noise is reserved, a fresh draw is made on every call, which resets the shared
        /// wait to 20 and can replace a pending obstacle choice.
        /// </summary>
        private void S_ReqEnmObs()
        {
            Vector3 pos = Vector3.zero;
            int idx;
            if (_obsRsv != -1)
            {
                idx = S_GetBlankObs();
                if (idx != -1 && S_CheckCost(_cost, _popObsTbl[_obsRsv]))
                {
                    _rsvWait -= GetDeltaTime;
                    if (_rsvWait < 0f)
                    {
                        S_GetPopPos(ref pos);
                        S_ObsEntry(ref _obs[idx], _popObsTbl[_obsRsv], pos);
                        _obsRsv = -1;
                        return;
                    }
                }
            }
            if (_noiseRsv != -1)
            {
                idx = S_GetBlankNoise();
                if (idx != -1 && S_CheckCost(_cost, _popNoiseTbl[_noiseRsv]))
                {
                    _rsvWait -= GetDeltaTime;
                    if (_rsvWait < 0f)
                    {
                        S_GetPopPos(ref pos);
                        S_NoiseEntry(ref _noise[idx], _popNoiseTbl[_noiseRsv], pos);
                        _noiseRsv = -1;
                    }
                }
            }
            else
            {
                S_ReserveEnmObs();
            }
        }

        /// <summary>
        /// Dead objects are released first so that free slots and the budget are current before a
        /// spawn is attempted.
        /// </summary>
        private void S_MainEnmObs()
        {
            S_CheckNoise();
            S_CheckObs();
            S_ReqEnmObs();
        }

        /// <summary>
        /// The chaos area is an AREAENEMY collision placed at the bottom-left corner of the clip
        /// field; S_ChaosSetVecSub pulls toward that same corner.
        /// </summary>
        private void S_InitCol()
        {
            _col = BattleManager.GetBattleManager.CollisionManager.EntryCollision(BattleCollision.eCollisionType.AREAENEMY, 256f, 768f);
            BattleField.ClipMoveField clip = BattleField.GetBattleField.GetClipField();
            _col.UpdateCollisoin(new Vector2(clip.ClipLeft, clip.ClipDown), 0f);
        }

        private void S_MainCol()
        {
        }

        /// <summary>
        /// Maps a collision item back to the tracked slot that owns it, or -1 for objects this boss
        /// did not spawn.
        /// </summary>
        private int S_ColToObs(BattleCollision.CollisionItem col)
        {
            for (int i = 0; i < 1; i++)
            {
                if (_obs[i].obj != null && _obs[i].obj.CollisionInfo == col)
                {
                    return i;
                }
            }
            return -1;
        }

        private int S_ColToNoise(BattleCollision.CollisionItem col)
        {
            for (int i = 0; i < 3; i++)
            {
                if (_noise[i].obj != null && _noise[i].obj.BattleMonster.CollisionInfo == col)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Stores the code in the first empty result slot; if every slot is taken the code is
        /// dropped.
        /// </summary>
        private void S_ReserveVacuumEffectObs(int eff)
        {
            for (int i = 0; i < 1; i++)
            {
                if (_chaosVacuumEffObs[i] == -1)
                {
                    _chaosVacuumEffObs[i] = eff;
                    break;
                }
            }
        }

        private void S_ReserveVacuumEffectNoise(int eff)
        {
            for (int i = 0; i < 3; i++)
            {
                if (_chaosVacuumEffNoise[i] == -1)
                {
                    _chaosVacuumEffNoise[i] = eff;
                    break;
                }
            }
        }

        /// <summary>
        /// Caught obstacles are left alone; the others are killed and their slot freed at once,
        /// with result code 0, which S_ChaosVacuumEffect does not read.
        /// </summary>
        private void S_AbsorpObs(ref PopObs obs)
        {
            BattleObs target = obs.obj;
            if (!target.IsFlag(BattleObject.eFlag.CATCH))
            {
                S_ReserveVacuumEffectObs(0);
                target.SetRequest(BattleObject.eRequestType.DEAD);
                target.SetFlag(BattleObject.eFlag.DEAD);
                S_ObsDelete(ref obs);
            }
        }

        /// <summary>
        /// Noise marked with any bit of the 516 mask is skipped. Otherwise a taboo-registered noise
        /// queues code 2 (stun) and any other noise queues code 1 (heal). The slot is freed later
        /// by S_CheckNoise once the DEAD flag is set.
        /// </summary>
        private void S_AbsorpNoise(ref PopNoise noise)
        {
            BattleMonster target = noise.obj.BattleMonster;
            if (!target.IsFlag((BattleObject.eFlag)516))
            {
                if (!target.RegTaboo)
                {
                    S_ReserveVacuumEffectNoise(1);
                }
                else
                {
                    S_ReserveVacuumEffectNoise(2);
                }
                BtlEnm_DeadEnd(target);
            }
        }

        /// <summary>
        /// In the active state the player is pushed out of the area, while tracked obstacles and
        /// noise that overlap it are absorbed.
        /// </summary>
        private void S_ChaosCheckHit()
        {
            BattlePlayer player = BattlePlayer.GetBattlePlayer;
            Vector2 push = Vector2.zero;
            if (_ChaosCalcCollision(player.CollisionInfo, ref push))
            {
                player.ScreenPosition += push;
            }
            int i = 0;
            for (int obsNum = BtlObs_GetEntryNum(); i < obsNum; i++)
            {
                BattleObs obsEntry = BtlObs_GetEntry(i);
                Vector2 obsPush = Vector2.zero;
                if (_ChaosCalcCollision(obsEntry.CollisionInfo, ref obsPush))
                {
                    int obsIdx = S_ColToObs(obsEntry.CollisionInfo);
                    if (obsIdx != -1)
                    {
                        S_AbsorpObs(ref _obs[obsIdx]);
                    }
                }
            }
            int j = 0;
            for (int enmNum = BtlEnm_GetEntryNum(); j < enmNum; j++)
            {
                BattleMonster enmEntry = BtlEnm_GetEntry(j);
                Vector2 enmPush = Vector2.zero;
                if (_ChaosCalcCollision(enmEntry.CollisionInfo, ref enmPush))
                {
                    int noiseIdx = S_ColToNoise(enmEntry.CollisionInfo);
                    if (noiseIdx != -1)
                    {
                        S_AbsorpNoise(ref _noise[noiseIdx]);
                    }
                }
            }
        }

        /// <summary>
        /// Outside the active state nothing is absorbed: the player and tracked obstacles are
        /// pushed fully clear, while noise is pushed only half the overlap per tick.
        /// </summary>
        private void S_ChaosCheckDetach()
        {
            BattlePlayer player = BattlePlayer.GetBattlePlayer;
            Vector2 push = Vector2.zero;
            if (_ChaosCalcCollision(player.CollisionInfo, ref push))
            {
                player.ScreenPosition += push;
            }
            int i = 0;
            for (int obsNum = BtlObs_GetEntryNum(); i < obsNum; i++)
            {
                BattleObs obsEntry = BtlObs_GetEntry(i);
                Vector2 obsPush = Vector2.zero;
                if (_ChaosCalcCollision(obsEntry.CollisionInfo, ref obsPush))
                {
                    int obsIdx = S_ColToObs(obsEntry.CollisionInfo);
                    if (obsIdx != -1)
                    {
                        obsEntry.ScreenPosition += obsPush;
                    }
                }
            }
            int j = 0;
            for (int enmNum = BtlEnm_GetEntryNum(); j < enmNum; j++)
            {
                BattleMonster enmEntry = BtlEnm_GetEntry(j);
                Vector2 enmPush = Vector2.zero;
                if (_ChaosCalcCollision(enmEntry.CollisionInfo, ref enmPush))
                {
                    int noiseIdx = S_ColToNoise(enmEntry.CollisionInfo);
                    if (noiseIdx != -1)
                    {
                        enmEntry.ScreenPosition += enmPush / 2f;
                    }
                }
            }
        }

        /// <summary>
        /// Starts in state 0 with the inactive sound interval, and creates the collision area.
        /// </summary>
        private void S_InitChaos()
        {
            _stat = 0;
            _seCnt = 72f;
            S_InitCol();
        }

        /// <summary>
        /// Objects with any bit of the 16896 mask are not pulled. Power is (3072 - distance) / 2048
        /// per tick, and the angle is turned by 180 degrees to point at the corner. E.g. a distance
        /// of 1024 moves the object 1 unit toward the corner; at 3072 it does not move, and beyond
        /// that it is pushed away.
        /// </summary>
        private void S_ChaosSetVecSub(BattleObject obj)
        {
            if (!obj.IsFlag((BattleObject.eFlag)16896))
            {
                BattleField.ClipMoveField clip = BattleField.GetBattleField.GetClipField();
                Vector2 diff = obj.ScreenPosition - new Vector2(clip.ClipLeft, clip.ClipDown);
                float dist = Mathf.Sqrt(diff.x * diff.x + diff.y * diff.y);
                float power = (3072f - dist) * 0.00048828125f;
                float rad = Mathf.Atan2(diff.y, diff.x) + BtlMath_DegToRad(180f);
                Vector2 move;
                move.x = Mathf.Cos(rad) * power;
                move.y = Mathf.Sin(rad) * power;
                obj.ScreenPosition += move;
            }
        }

        /// <summary>
        /// The pull applies to the player and to every occupied slot, obstacle and noise alike.
        /// </summary>
        private void S_ChaosSetVec()
        {
            S_ChaosSetVecSub(BattlePlayer.GetBattlePlayer);
            for (int i = 0; i < 1; i++)
            {
                if (_obs[i].obj != null)
                {
                    S_ChaosSetVecSub(_obs[i].obj);
                }
            }
            for (int j = 0; j < 3; j++)
            {
                if (_noise[j].obj != null)
                {
                    S_ChaosSetVecSub(_noise[j].obj.BattleMonster);
                }
            }
        }

        /// <summary>
        /// When _actCnt runs out, inactive (0) becomes change-to-active (3) for 1500 + Randi(300),
        /// and any other state returns to 0 for 300 + Randi(300). The 456-unit _chgCnt then turns 3
        /// into 1, so e.g. 1600 gives about 1144 units fully active. Between flips, a looping sound
        /// plays every 72 units while inactive and every 36 while active.
        /// </summary>
        private void S_CheckChangeChaosStat()
        {
            _actCnt -= GetDeltaTime;
            if (_actCnt < 0f)
            {
                if (_stat == 0)
                {
                    _stat = 3;
                    _actCnt = 1500 + Randi(300);
                    _chgCnt = 456f;
                    _seCnt = 72f;
                }
                else
                {
                    _stat = 0;
                    _actCnt = 300 + Randi(300);
                    _chgCnt = 0f;
                    BtlSnd_PlaySE(SoundManager.eSELabel.SE_B008_chaos_S, 0f);
                }
            }
            else
            {
                float clipLeft = BattleField.GetBattleField.GetClipField().ClipLeft;
                if (_stat == 0)
                {
                    _seCnt -= GetDeltaTime;
                    if (_seCnt < 0f)
                    {
                        BtlSnd_PlaySE(SoundManager.eSELabel.SE_B008_chaos_S02, clipLeft);
                        _seCnt = 72f;
                    }
                }
                else if (_stat == 1)
                {
                    _seCnt -= GetDeltaTime;
                    if (_seCnt < 0f)
                    {
                        BtlSnd_PlaySE(SoundManager.eSELabel.SE_B008_chaos_L02, clipLeft);
                        _seCnt = 36f;
                    }
                }
            }
            if (_chgCnt > 0f)
            {
                _chgCnt -= GetDeltaTime;
                if (_chgCnt <= 0f)
                {
                    _chgCnt = 0f;
                    if (_stat == 3)
                    {
                        _stat = 1;
                        _seCnt = 36f;
                    }
                }
            }
        }

        /// <summary>
        /// Only the fully active state pulls and absorbs; the inactive and transition states only
        /// push objects out.
        /// </summary>
        private void S_MainChaos()
        {
            if (_stat == 1)
            {
                S_ChaosSetVec();
                S_MainCol();
                S_ChaosCheckHit();
            }
            else
            {
                S_MainCol();
                S_ChaosCheckDetach();
            }
            S_CheckChangeChaosStat();
        }

        /// <summary>
        /// Fast per-axis rejection, then a circle test on the summed ranges, then a vertical
        /// overlap check against each height. The result pushes the item away from the area by the
        /// overlap; e.g. the area at (0,0), the item at (100,0) and a summed range of 150 give
        /// (50,0).
        /// </summary>
        private bool _ChaosCalcCollision(BattleCollision.CollisionItem item, ref Vector2 result)
        {
            if (item == null)
            {
                return false;
            }
            Vector2 vector = new Vector2(_col.Position.x - item.Position.x, _col.Position.y - item.Position.y);
            float range = _col.Range + item.Range;
            if (Mathf.Abs(vector.x) >= range || Mathf.Abs(vector.y) >= range)
            {
                return false;
            }
            if (vector.sqrMagnitude > range * range)
            {
                return false;
            }
            float dz = _col.Position.z - item.Position.z;
            if (dz > _col.Height || -dz > item.Height)
            {
                return false;
            }
            float overlap = range - vector.magnitude;
            vector.Normalize();
            result = vector * -overlap;
            return true;
        }

        /// <summary>
        /// Fiber that runs the spawn and chaos logic beside the boss; it reads and writes the
        /// boss's private fields directly through mBoss.
        /// </summary>
        private class Boss02_00_Chaos : Fiber
        {
            private BOSS02_00 mBoss;

            public Boss02_00_Chaos(BOSS02_00 boss)
            {
                MonsterManager.Instance.FiberManager.Attach(this);
                mBoss = boss;
                chaos_init();
                Next(0, chaos_main);
                Next(2, chaos_draw);
            }

            protected override void settle()
            {
                chaos_term();
            }

            private void chaos_init()
            {
                mBoss._actCnt = 300 + mBoss.Randi(300);
                mBoss.S_InitEnmObs();
                mBoss.S_InitChaos();
            }

            /// <summary>
            /// Stops when the battle manager has flag 4096 set or when the boss has settled; while
            /// BtlEnm_IsEffOff reports true it stays alive but skips spawning and chaos work.
            /// </summary>
            private void chaos_main()
            {
                if (mBoss.BtlMgr_GetFlag(4096u) || mBoss._is_chaos_kill)
                {
                    Kill();
                }
                else if (!mBoss.BtlEnm_IsEffOff())
                {
                    mBoss.S_MainEnmObs();
                    mBoss.S_MainChaos();
                }
            }

            private void chaos_draw()
            {
            }

            private void chaos_term()
            {
            }
        }

        private struct PopNoise
        {
            public Monster obj;
            public PopData pop;
        }

        private struct PopObs
        {
            public BattleObs obj;
            public PopData pop;
        }

        /// <summary>
        /// One table row: id is the entry identifier passed to spawning, size counts against the
        /// 500 budget, and rate is the percentage weight.
        /// </summary>
        private struct PopData
        {
            public int id;
            public int size;
            public int rate;

            public PopData(int arg_id, int arg_size, int arg_rate)
            {
                id = arg_id;
                size = arg_size;
                rate = arg_rate;
            }
        }
    }
}
