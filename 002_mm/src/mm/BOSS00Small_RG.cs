/*
 * Drives one helper monster spawned by a BOSS00 parent. It borrows a paper sprite (mSIndex) and,
 * while showing idle or damage clips, a cloud sprite (mDIndex) from the parent's pools, and hands
 * both back on release. boot picks a normal or a supplementary entry setup, then registers
 * S_FuncMain and S_FuncDraw, while the running behaviour sits on the proc pipeline and is swapped
 * through S_SetProc. Once it arrives, a helper with either connect flag becomes a storm cloud that
 * idles and asks the parent for sparks; any other helper drifts as paper inside a box. Damage,
 * death and special requests are queued in mNextState and applied at the start of S_FuncMain, and
 * settle lowers the parent's helper counters.
 */
using UnityEngine;
using System;
using elledex;

namespace mm
{
    /// <summary>
    /// BOSS00用、子の魔物
    /// </summary>
    public class BOSS00Small_RG : Monster
    {
        #region const values

        /// <summary>
        /// Pipeline slots passed to Next: one for main logic, one for the swappable behaviour proc,
        /// and one for drawing.
        /// </summary>
        private const int PIPELINE_MAIN = 0;
        private const int PIPELINE_PROC = 1;
        private const int PIPELINE_DRAW = 2;

        /// <summary>
        /// Animation ids. For paper clips each id indexes S_anmTbl, so ANM_ID_MAX (13) matches that
        /// table's length. S_SetAnm maps the idle and damage ids onto the cloud sprite instead.
        /// </summary>
        private const int ANM_ID_IDLE = 0;
        private const int ANM_ID_IDLE2 = 1;
        private const int ANM_ID_IDLE3 = 2;
        private const int ANM_ID_FIDLE = 3;
        private const int ANM_ID_MOVE = 4;
        private const int ANM_ID_FDAMAGE0 = 5;
        private const int ANM_ID_FDAMAGE1 = 6;
        private const int ANM_ID_FDAMAGE2 = 7;
        private const int ANM_ID_FCATCH0 = 8;
        private const int ANM_ID_FCATCH1 = 9;
        private const int ANM_ID_DAMAGE0 = 10;
        private const int ANM_ID_DAMAGE1 = 11;
        private const int ANM_ID_DAMAGE2 = 12;
        private const int ANM_ID_MAX = 13;

        /// <summary>
        /// Speed given to BtlMath_Ellipse_Deg when S_ProcIdle picks a new drift step.
        /// </summary>
        private const float IDLE_MOVE_SPEED = 4.5f;

        #endregion

        /// <summary>
        /// Draw offsets for the paper sprite's MOVE clip, read by S_FuncDraw through
        /// BtlAnm_GetOffset with a factor of 3.0. Each entry holds an int and an x/y pair, the ints
        /// rise through the table, and a -1 entry ends it.
        /// </summary>
        Monster.BTLANM_OFFSET[] ENM004_01_0_Offset = new Monster.BTLANM_OFFSET[]
				{
					new Monster.BTLANM_OFFSET( 4, 0f ,0f), new Monster.BTLANM_OFFSET( 7, 0f ,-1f), new Monster.BTLANM_OFFSET( 14, 0f ,-4f), new Monster.BTLANM_OFFSET( 18, 0f ,7f), new Monster.BTLANM_OFFSET( 22, 0f ,13f),
							new Monster.BTLANM_OFFSET( 29, 0f ,19f), new Monster.BTLANM_OFFSET( 33, 0f ,17f), new Monster.BTLANM_OFFSET( 36, 0f ,13f), new Monster.BTLANM_OFFSET( 43, 0f ,8f), new Monster.BTLANM_OFFSET( 47, 0f ,15f),
							new Monster.BTLANM_OFFSET( 52, 0f ,22f), new Monster.BTLANM_OFFSET( 56, 0f ,15f), new Monster.BTLANM_OFFSET( 62, 0f ,6f), new Monster.BTLANM_OFFSET( 66, 0f ,0f),
new Monster.BTLANM_OFFSET( -1, 0f ,0f),
};
        /// <summary>
        /// 待機のオフセット表 正位置
        /// </summary>
        Monster.BTLANM_OFFSET[] ENM004_01_1_Offset = new Monster.BTLANM_OFFSET[]
				{
					new Monster.BTLANM_OFFSET( 4, 0f ,0f), new Monster.BTLANM_OFFSET( 7, -2f ,-1f), new Monster.BTLANM_OFFSET( 14, -4f ,-4f), new Monster.BTLANM_OFFSET( 18, -6f ,7f), new Monster.BTLANM_OFFSET( 22, -5f ,13f),
							new Monster.BTLANM_OFFSET( 29, -6f ,19f), new Monster.BTLANM_OFFSET( 33, -5f ,17f), new Monster.BTLANM_OFFSET( 36, -4f ,13f), new Monster.BTLANM_OFFSET( 43, -4f ,8f), new Monster.BTLANM_OFFSET( 47, -2f ,15f),
							new Monster.BTLANM_OFFSET( 52, 1f ,22f), new Monster.BTLANM_OFFSET( 56, 1f ,15f), new Monster.BTLANM_OFFSET( 62, 2f ,6f), new Monster.BTLANM_OFFSET( 66, 0f ,0f),
new Monster.BTLANM_OFFSET( -1, 0f ,0f),
};
        /// <summary>
        /// Offsets used while the paper sprite plays FCATCH0. The layout is the same and it also
        /// ends in a -1 entry.
        /// </summary>
        Monster.BTLANM_OFFSET[] ENM004_02_3_Offset = new Monster.BTLANM_OFFSET[]
				{
					new Monster.BTLANM_OFFSET( 10, 1f ,0f), new Monster.BTLANM_OFFSET( 18, 0f ,-1f), new Monster.BTLANM_OFFSET( 36, 0f ,-1f), new Monster.BTLANM_OFFSET( 70, 0f ,-1f), new Monster.BTLANM_OFFSET( 82, 0f ,0f),
							new Monster.BTLANM_OFFSET( 89, 1f ,0f), new Monster.BTLANM_OFFSET( 97, 1f ,0f), new Monster.BTLANM_OFFSET( 119, 1f ,0f), new Monster.BTLANM_OFFSET( 129, 0f ,0f), new Monster.BTLANM_OFFSET( 153, 0f ,0f),
							new Monster.BTLANM_OFFSET( 162, 1f ,0f), new Monster.BTLANM_OFFSET( 184, 0f ,0f), new Monster.BTLANM_OFFSET( 199, 1f ,-1f), new Monster.BTLANM_OFFSET( 207, 1f ,1f), new Monster.BTLANM_OFFSET( 213, 1f ,1f),
							new Monster.BTLANM_OFFSET( 229, 0f ,0f), new Monster.BTLANM_OFFSET( 255, 1f ,-1f), new Monster.BTLANM_OFFSET( 261, 1f ,-1f),
new Monster.BTLANM_OFFSET( -1, 0f ,0f),
};
        /// <summary>
        /// Offsets for the cloud sprite, applied only while one of the three damage clips is
        /// playing.
        /// </summary>
        Monster.BTLANM_OFFSET[] Boss00s_00_345_Offset = new Monster.BTLANM_OFFSET[]
				{
					new Monster.BTLANM_OFFSET( 4, 1f ,0f), new Monster.BTLANM_OFFSET( 8, 0f ,0f), new Monster.BTLANM_OFFSET( 12, 1f ,0f),
new Monster.BTLANM_OFFSET( -1, 0f ,0f),
};
        #region variable
        /// <summary>
        /// Parsed from the Version param in OnStart. A value of 0 makes the cloud clips start at 18
        /// (idle) and 21 (damage); any other value makes them start at 24 and 27.
        /// </summary>
        private int mVersion;

        /// <summary>
        /// 親へのリンク
        /// </summary>
        private BOSS00 mBoss;

        /// <summary>
        /// 折り紙のインデックス
        /// </summary>
        private int mSIndex;

        /// <summary>
        /// 雷雲のインデックス
        /// </summary>
        private int mDIndex;

        /// <summary>
        /// スポーン時の情報
        /// </summary>
        private BOSS00.ARG_SMALL mArg;

        /// <summary>
        /// S_SetProc resets _cnt to 0, and each proc treats that 0 as its first call and runs its
        /// setup then. _limit is the entry flight length, _phase a step inside a proc, and _type is
        /// the 0-2 index chosen on arrival.
        /// </summary>
        private float _cnt;
        private int _limit;
        private int _phase;
        private int _type;
        /// <summary>
        /// The proc installed last. S_FuncMain and S_FuncDraw compare it with method groups to tell
        /// which behaviour is running.
        /// </summary>
        private Action _pvProc;

        /// <summary>
        /// Spawn flags copied from mArg; its connect bits pick the storm form. _bx/_by/_bz is the
        /// entry target, and the paper damage proc also eases back toward it.
        /// </summary>
        private int _flag;
        private float _bx, _by, _bz;

        /// <summary>
        /// Both arrays are indexed by _type, so a storm helper's damage clip stays paired with the
        /// idle clip it was given.
        /// </summary>
        private int[] ANM_ID_IDLE_TYPE = { ANM_ID_IDLE, ANM_ID_IDLE2, ANM_ID_IDLE3 };
        private int[] ANM_ID_DAMAGE_TYPE = { ANM_ID_DAMAGE0, ANM_ID_DAMAGE1, ANM_ID_DAMAGE2 };

        /// <summary>
        /// アニメコード
        /// </summary>
        private int _anmId;

        /// <summary>
        /// アニメコードテーブル
        /// </summary>
        private int[] S_anmTbl = { 
            18, 19, 20,			/* IDLE */
             1,  0,			/* FIDLE/MOVE */
             3,  4,  5,  6,  7,	/* FDAMAGE */ 
			21, 22, 23			/* DAMAGE */ 
        };

        /// <summary>
        /// _cntIdle counts down the current drift leg, _addIdle is the step added on each call, and
        /// _orgIdle is the centre of the box the paper drift is held in.
        /// </summary>
        private float _cntIdle;
        private Vector3 _addIdle;
        private Vector3 _orgIdle;
        #endregion


        #region Superコール
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="boss">親へのリンク</param>
        /// <param name="arg">スポーン時の情報</param>
        /// <param name="index">折り紙のインデックス</param>
        public BOSS00Small_RG(BOSS00 boss, BOSS00.ARG_SMALL arg, int index)
            : base(arg.id, arg.pos.x, arg.pos.y)
        {
            // mDIndex starts at -1, meaning no cloud sprite is held. S_SetAnm requests one when an
            // idle or damage clip is first set.
            mBoss = boss;
            mSIndex = index;
            mDIndex = -1;
            mArg = arg;
        }


        /// <summary>
        /// Monsterのintialize
        /// </summary>
        public override void OnInitialize()
        {
            base.OnInitialize();

            // 「IGNORE」を有効にする
            BattleMonster.SetFlag(BattleObject.eFlag.IGNORE);
            BattleMonster.SetFlag(BattleObject.eFlag.TARGET_OFF);
            // Hooks WorldChange so that both borrowed sprites are hidden when this world is
            // switched off.
            BattleMonster.WorldChangeAction = WorldChange;
        }

        /// <summary>
        /// リリース
        /// </summary>
        public override void OnRelease()
        {
            // Returns both pool slots to the parent before base cleanup. mSprite is cleared
            // because it points at the parent's paper sprite and is not owned here.
            mBoss.ReleaseSmallSprite(mSIndex);
            mBoss.ReleaseDenkiSprite(mDIndex);
            mSprite = null;

            base.OnRelease();
        }


        /// <summary>
        /// スタート
        /// </summary>
        public override void OnStart()
        {
            // int.Parse throws if the Version param is not a number. The paper sprite from the
            // parent's pool is activated, passed to the base start, and kept in mSprite.
            mVersion = int.Parse(mParam[Params.Member.Version]);
            SetVersion(mVersion);
            BtlAnm_Active(mBoss.mSmallSpr[mSIndex], true);
            base.OnStart(mBoss.mSmallSpr[mSIndex]);
            mSprite = mBoss.mSmallSpr[mSIndex];
        }


        /// <summary>
        /// ダメージ
        /// </summary>
        public override void OnDamage()
        {
            // Only queues the state; S_FuncMain applies it on its next run.
            mNextState = StateDamage;
            base.OnDamage();
        }


        /// <summary>
        /// 死亡
        /// </summary>
        public override void OnDead()
        {
            // Queued the same way as damage. Once S_FuncMain applies it, the dead proc takes over.
            mNextState = StateDead;
            base.OnDead();
        }


        /// <summary>
        /// 動作開始
        /// </summary>
        protected override void boot()
        {
            // 状態遷移変数の初期化
            mNextState = string.Empty;

            // 行動旗のセットアップ
            if (mArg.supple == false)
            {
                // The normal setup flies in from a random low point over a random 30-60 budget.
                // The supplementary setup starts 576 further along y and uses the budget from the
                // spawn arg.
                S_FuncInit();
            }
            else
            {
                S_FuncInitSpl();
            }

            // パイプラインに各行動を登録
            Next(PIPELINE_MAIN, S_FuncMain);
            // The proc slot has already been filled by the init call through S_SetProc, so all
            // three pipelines are set once boot returns.
            Next(PIPELINE_DRAW, S_FuncDraw);
        }


        /// <summary>
        /// 後始末
        /// </summary>
        protected override void settle()
        {
            // 終了処理
            S_FuncTerm();

            // ターンなどの制御のために、世界から魔物消滅を報告する
            global::BattleMonster.RemoveMonster(global::BattleMonster.WORLD_ID.RG, this);
        }


        /// <summary>
        /// //ワールド変更時
        /// 描画が。。
        /// </summary>
        protected virtual void WorldChange(bool inIsEnable)
        {
            if (!inIsEnable)
            {
                // Hides only the slots actually held, since -1 marks an empty slot. The cloud slot
                // is empty whenever a paper clip is set.
                if (mSIndex != -1)
                {
                    BtlAnm_Hide(mBoss.mSmallSpr[mSIndex]);
                    this.BattleMonster.HideShadow();
                }
                if (mDIndex != -1)
                {
                    BtlAnm_Hide(mBoss.mDenkiSpr[mDIndex]);
                }
            }
            else
            {
                //戻すのは各行動Procで。
            }
        }

        #endregion


        #region local methods

        /// <summary>
        /// Sets the clip and records it in _anmId for S_FuncDraw. Idle and damage ids play on a
        /// cloud sprite taken from the parent and leave the paper clip unchanged. Every other id
        /// gives up the cloud sprite and plays on the paper sprite.
        /// </summary>
        private void S_SetAnm(int id, int eoa)
        {
            _anmId = id;
            switch (id)
            {
                case ANM_ID_IDLE:
                case ANM_ID_IDLE2:
                case ANM_ID_IDLE3:
                    // The cloud slot is fetched only when needed. If the pool returns -1, the clip
                    // is not set and nothing is drawn for the cloud.
                    if (mDIndex == -1)
                    {
                        mDIndex = mBoss.GetDenkiSpriteIndex();
                    }
                    int denki;
                    if (mVersion == 0){
                        denki = 18;
                    }else{
                        denki = 24;
                    }
                    if (mDIndex != -1)
                    {
                        BtlAnm_Active(mBoss.mDenkiSpr[mDIndex], true);
                        // Idle ids are 0-2, so they add straight onto the base: version 1 with
                        // ANM_ID_IDLE3 plays clip 24 + 2 = 26.
                        BtlAnm_SetAnm(mBoss.mDenkiSpr[mDIndex], denki + id, true);
                    }
                    break;
                case ANM_ID_DAMAGE0:
                case ANM_ID_DAMAGE1:
                case ANM_ID_DAMAGE2:
                    if (mDIndex == -1)
                    {
                        mDIndex = mBoss.GetDenkiSpriteIndex();
                    }
                    if (mVersion == 0){
                        denki = 21;
                    }else{
                        denki = 27;
                    }
                    if (mDIndex != -1)
                    {
                        BtlAnm_Active(mBoss.mDenkiSpr[mDIndex], true);
                        // Damage ids start at 10, so they are rebased first: version 0 with
                        // ANM_ID_DAMAGE1 plays clip 21 + 1 = 22.
                        BtlAnm_SetAnm(mBoss.mDenkiSpr[mDIndex], denki + (id - ANM_ID_DAMAGE0), true);
                    }
                    break;
                default:
                    // A paper clip releases the cloud slot so that the parent's pool can hand it
                    // to another helper.
                    if (mDIndex != -1)
                    {
                        mBoss.ReleaseDenkiSprite(mDIndex);
                        mDIndex = -1;
                    }
                    // Maps the id through S_anmTbl, e.g. ANM_ID_FDAMAGE1 (6) becomes S_anmTbl[6] =
                    // 4.
                    BtlAnm_SetAnm(mBoss.mSmallSpr[mSIndex], S_anmTbl[id], true);
                    break;
            }
        }

        /// <summary>
        /// Installs a behaviour on the proc pipeline and resets the shared proc state. Since _cnt
        /// returns to 0, the new proc runs its first-call setup on its next call.
        /// </summary>
        private void S_SetProc(Action pvProc)
        {
            Next(PIPELINE_PROC, pvProc);

            BtlEnm_InitProc();
            _pvProc = pvProc;

            _phase = 0;
            _cnt = 0.0f;
        }

        private void S_ProcAppear()
        {
            switch (_phase)
            {
                case 0:
                    if (_cnt == 0.0f)
                    {
                        S_SetAnm(ANM_ID_MOVE, 0);
                        BtlObj_SetFlag(BTLOBJ_FLG_TARGET_OFF);
                        BtlObj_SetFlag(BTLOBJ_FLG_IGNORE);
                        BtlObj_SetFlag(BattleObject.eFlag.NO_DROPITEM);

                        // The flight lasts _limit counts of frame time, with _limit drawn by
                        // Randi(30, 60).
                        _limit = Randi(30, 60);
                    }

                    // Each axis is eased toward its target, given the counts still left, so the
                    // helper closes on _bx/_by/_bz as _cnt nears _limit.
                    _obj_x = SMOOTH_cnt2(_obj_x, _bx, _limit - _cnt);
                    _obj_y = SMOOTH_cnt2(_obj_y, _by, _limit - _cnt);
                    _obj_z = SMOOTH_cnt2(_obj_z, _bz, _limit - _cnt);

                    // On arrival the spawn flag picks the form. Spark-flagged helpers become a
                    // storm cloud with one of three random idles, and the stored _type later
                    // chooses the matching damage clip. The others hover as paper with a random
                    // facing. TARGET_OFF and IGNORE are lifted only here, so the helper cannot be hit
                    // while it is still flying in.
                    if (_cnt > _limit)
                    {
                        if ((_flag & (BOSS00.BTLENM_FLAG_CONNECTL | BOSS00.BTLENM_FLAG_CONNECTR)) != 0)
                        {
                            _type = Randi(3);
                            S_SetAnm(ANM_ID_IDLE_TYPE[_type], 0);
                            S_SetProc(S_ProcDIdle);
                        }
                        else
                        {
                            Orient = (Rigidbody.ORIENT)((Randi(2) == 0) ? Rigidbody.ORIENT.L : Rigidbody.ORIENT.R);
                            S_SetAnm(ANM_ID_FIDLE, 0);
                            S_SetProc(S_ProcIdle);
                        }

                        BtlObj_ResFlag(BTLOBJ_FLG_TARGET_OFF);
                        BtlObj_ResFlag(BTLOBJ_FLG_IGNORE);
                    }
                    else
                    {
                        // _cnt advances by frame time, so the flight length follows elapsed time
                        // and not the number of calls.
                        _cnt += GetDeltaTime;
                    }
                    break;
            }
        }
        /// <summary>
        /// Uses the same arrival logic as S_ProcAppear, with these differences: _limit comes from
        /// S_FuncInitSpl, only x eases with SMOOTH_cnt2 while y and z use SMOOTH_cnt, and arrival
        /// triggers at _cnt &gt;= _limit instead of &gt;.
        /// </summary>
        private void S_ProcSupple()
        {
            switch (_phase)
            {
                case 0:
                    if (_cnt == 0.0f)
                    {
                        S_SetAnm(ANM_ID_MOVE, 0);

                        BtlObj_SetFlag(BTLOBJ_FLG_TARGET_OFF);
                        BtlObj_SetFlag(BTLOBJ_FLG_IGNORE);
                        BtlObj_SetFlag(BattleObject.eFlag.NO_DROPITEM);
                    }

                    _obj_x = SMOOTH_cnt2(_obj_x, _bx, _limit - _cnt);
                    _obj_y = SMOOTH_cnt(_obj_y, _by, _limit - _cnt);
                    _obj_z = SMOOTH_cnt(_obj_z, _bz, _limit - _cnt);

                    if (_cnt >= _limit)
                    {
                        if ((_flag & (BOSS00.BTLENM_FLAG_CONNECTL | BOSS00.BTLENM_FLAG_CONNECTR)) != 0)
                        {
                            _type = Randi(3);
                            S_SetAnm(ANM_ID_IDLE_TYPE[_type], 0);
                            S_SetProc(S_ProcDIdle);
                        }
                        else
                        {
                            Orient = (Rigidbody.ORIENT)((Randi(2) == 0) ? Rigidbody.ORIENT.L : Rigidbody.ORIENT.R);
                            S_SetAnm(ANM_ID_FIDLE, 0);
                            S_SetProc(S_ProcIdle);
                        }

                        BtlObj_ResFlag(BTLOBJ_FLG_TARGET_OFF);
                        BtlObj_ResFlag(BTLOBJ_FLG_IGNORE);
                    }
                    else
                    {
                        _cnt += GetDeltaTime;
                    }
                    break;
            }
        }
        private void S_ProcIdle()
        {
            // Setting _cnt to 1 marks setup as done, and _cnt is not advanced after that. _cntIdle
            // of 0 forces a new drift leg on this same call.
            if (_cnt == 0.0f)
            {
                _cnt += 1.0f;

                S_SetAnm(ANM_ID_FIDLE, 0);

                _cntIdle = 0.0f;
            }

            if (_cntIdle <= 0.0f)
            {
                // The leg length is ANM_ID_DAMAGE0 (10) plus Randi(8), used as a plain number: if
                // Randi returns 3, the leg runs for 13 counts of frame time.
                _cntIdle = ANM_ID_DAMAGE0 + Randi(8);
                _addIdle = BtlMath_Ellipse_Deg(Randi(360), IDLE_MOVE_SPEED, BTLENM_GVA);
                // The y of the ellipse result is moved into z and y is zeroed, so the drift stays
                // on the x/z plane. The sprite then faces the x direction of travel.
                _addIdle.z = _addIdle.y;
                _addIdle.y = 0.0f;

                BtlEnm_SetFlipH(_addIdle.x > 0);
            }

            _obj += _addIdle;

            // Past a box edge the helper is pushed back by 5.5 per call. With _orgIdle.x at center
            // + 324, the x band runs from center + 228 to center + 420. With _orgIdle.z at 192,
            // the z band runs from 120 to 264.
            if (_obj_x < _orgIdle.x - 96.0f)
            {
                _obj_x += 5.5f;
            }
            if (_obj_x > _orgIdle.x + 96.0f)
            {
                _obj_x -= 5.5f;
            }

            if (_obj_z < _orgIdle.z - 72.0f)
            {
                _obj_z += 5.5f;
            }
            if (_obj_z > _orgIdle.z + 72.0f)
            {
                _obj_z -= 5.5f;
            }

            _cntIdle -= GetDeltaTime;
        }
        /// <summary>
        /// The storm form stays where it arrived and asks for a spark only when Randi(300) returns
        /// 0. The spark point is jittered on x and z by (Randi(16) - 8) * 3, so a Randi result of 2
        /// gives -18. value0 is 1 when the helper is left of field center, and value1 is fixed at
        /// 3.
        /// </summary>
        private void S_ProcDIdle()
        {
            Monster.BTLPOS bPos = new Monster.BTLPOS();
            if (Randi(300) == 0)
            {
                bPos.pos.x = _obj_x + (Randi(16) - 8) * 3;
                bPos.pos.y = _obj_y;
                bPos.pos.z = _obj_z + (Randi(16) - 8) * 3;
                bPos.value0 = (_obj_x < BtlFld_GetCenterX() ? 1 : 0);
                bPos.value1 = 3;
                mBoss.BOSS00_Spark(bPos);
            }
        }

        /// <summary>
        /// Plays the damage reaction for the current form, then returns that form to its idle proc.
        /// </summary>
        private void S_ProcDamage()
        {
            // These flags are cleared on every call, not just on the first.
            BtlObj_ResFlag(BTLOBJ_FLG_DAMAGE);
            BtlObj_ResFlag(BattleObject.eFlag.NO_DROPITEM);

            Monster.BTLPOS bPos = new Monster.BTLPOS();
            if (_cnt == 0.0f)
            {
                if ((_flag & (BOSS00.BTLENM_FLAG_CONNECTL | BOSS00.BTLENM_FLAG_CONNECTR)) != 0)
                {
                    S_SetAnm(ANM_ID_DAMAGE_TYPE[_type], 1);

                    // On the first call the storm form may also spark. This happens when Randi(10)
                    // returns 0, with value1 set to Randi(2) + 1.
                    if (Randi(10) == 0)
                    {
                        bPos.pos.x = _obj_x + (Randi(16) - 8) * 3;
                        bPos.pos.y = _obj_y;
                        bPos.pos.z = _obj_z + (Randi(16) - 8) * 3;
                        bPos.value0 = (_obj_x < BtlFld_GetCenterX() ? 1 : 0);
                        bPos.value1 = Randi(2) + 1;
                        mBoss.BOSS00_Spark(bPos);
                    }
                    BtlSnd_PlaySE(SoundManager.eSELabel.SE_sbat_voc_damage, _obj_x);
                }
                else
                {
                    S_SetAnm(ANM_ID_FDAMAGE0, 1);
                }
            }

            if ((_flag & (BOSS00.BTLENM_FLAG_CONNECTL | BOSS00.BTLENM_FLAG_CONNECTR)) == 0)
            {
                // The paper form eases back toward its entry x/y and to z 120 over 10 counts,
                // while turning to face the field center.
                _obj_x = SMOOTH_cnt(_obj_x, _bx, 10.0f - _cnt);
                _obj_y = SMOOTH_cnt(_obj_y, _by, 10.0f - _cnt);
                _obj_z = SMOOTH_cnt(_obj_z, 120.0f, 10.0f - _cnt);

                BtlEnm_Flip2Center();
            }

            if (BtlAnm_IsEnd() == true)
            {
                if ((_flag & (BOSS00.BTLENM_FLAG_CONNECTL | BOSS00.BTLENM_FLAG_CONNECTR)) != 0)
                {
                    S_SetAnm(ANM_ID_IDLE_TYPE[_type], 0);
                    S_SetProc(S_ProcDIdle);
                }
                else
                {
                    // Paper damage plays three clips in a row. Phase 0 plays FDAMAGE0, phases 1
                    // and 2 play FDAMAGE0 + _phase (6, then 7), and after the third clip the
                    // helper drifts again. _cnt is not reset between the clips.
                    if (_phase < 2)
                    {
                        _phase += 1;
                        S_SetAnm(ANM_ID_FDAMAGE0 + _phase, 1);
                    }
                    else
                    {
                        S_SetProc(S_ProcIdle);
                    }
                }
            }
            else
            {
                // _cnt is not advanced on the call that sees the clip end.
                _cnt += GetDeltaTime;
            }
        }

        private void S_ProcDead()
        {
            // BtlEnm_ProcDead runs on each call, and Kill is called on the first call where it
            // returns false.
            if (BtlEnm_ProcDead() == false)
            {
                Kill();
            }
        }

        private void S_ProcSpecial()
        {
            if (_cnt == 0.0f)
            {
                _cnt += 1.0f;

                // The noise state picks the starting clip: catch uses FCATCH0, while idle and
                // every other state use FIDLE.
                switch (SPBattleFeatSub.getInstance().GetSpclNoiseStat())
                {
                    case SPBattleFeatSub.BTLSPCL_NOISE_STAT.BTLSPL_NOISE_IDLE:
                        S_SetAnm(ANM_ID_FIDLE, 0);
                        break;
                    case SPBattleFeatSub.BTLSPCL_NOISE_STAT.BTLSPL_NOISE_CATCH:
                        S_SetAnm(ANM_ID_FCATCH0, 0);
                        break;
                    default:
                        S_SetAnm(ANM_ID_FIDLE, 0);
                        break;
                }
            }

            // BtlEnm_ProcSpecial drives the special state on each call. Once it returns false, the
            // helper goes back to drifting.
            if (BtlEnm_ProcSpecial(ANM_ID_FIDLE, ANM_ID_FCATCH0) == false)
            {
                S_SetProc(S_ProcIdle);
            }
        }

        private void S_FuncInit()
        {
            // Sets up the normal entry: a random start, a target taken from the spawn arg, and the
            // drift box. It then installs S_ProcAppear.
            var lClipField = BattleField.GetBattleField.GetClipField();
            // lBottomPosZ is ClipDown minus 96. Both the start y and the target y are taken
            // relative to this band.
            var lBottomPosZ = lClipField.ClipDown - 96.0f;
            var lCenterX = BtlFld_GetCenterX();

            BtlEnm_Init();

            // 質感を「トゥーンライト」に
            BtlAnm_SetMode(1);

            // 飛行モードに差し替え
            S_SetAnm(ANM_ID_MOVE, 0);

            // 足もとの位置を決定する
            _obj_x += Randf(lClipField.ClipLeft, lClipField.ClipRight);
            _obj_y += Randf(lBottomPosZ, lClipField.ClipDown);
            // Start depth is (256 - Randi(128)) * 3: a Randi result of 0 gives 768, and 100 gives
            // 468.
            _obj_z = (256 - Randi(128)) * 3;

            // 目標位置を決定する
            _bx = mArg.pos.x + lCenterX;
            // Target x is measured from field center and target y from the bottom band, so arg.pos
            // is a relative position here; target z is used as given.
            _by = mArg.pos.y + lBottomPosZ;
            _bz = mArg.pos.z;

            // その他
            _flag = mArg.flag;

            // 待機位置を決定
            if (mArg.pos.x < 0.0f)
            {
                // The sign of arg.pos.x picks the side of the drift box: a negative value gives
                // center - 324, any other value gives center + 324.
                _orgIdle.x = lCenterX - 324.0f;
            }
            else
            {
                _orgIdle.x = lCenterX + 324.0f;
            }
            _orgIdle.y = mArg.pos.y;
            _orgIdle.z = 192.0f;

            // The sprite faces by whether the start point lies right of center.
            BtlEnm_SetFlipH(_obj_x > lCenterX);

            // 重力と飛行力を無視する
            BtlEnm_SetGvaEnable(false);

            // 出現
            S_SetProc(S_ProcAppear);
        }

        /// <summary>
        /// Works like S_FuncInit with these differences: start y adds 576, and start z equals the
        /// target z, so only x and y travel. It also sets TARGET_OFF, faces by the target instead
        /// of the start, and consumes a pending SPECIAL request before installing S_ProcSupple.
        /// </summary>
        private void S_FuncInitSpl()
        {
            var lClipField = BattleField.GetBattleField.GetClipField();
            var lBottomPosZ = lClipField.ClipDown - 96.0f;
            var lCenterX = BtlFld_GetCenterX();

            BtlEnm_Init();

            // 質感を「トゥーンライト」に
            BtlAnm_SetMode(1);

            // 飛行モードに差し替え
            S_SetAnm(ANM_ID_MOVE, 0);

            // 足もとの位置を決定する
            _obj_x += Randf(lClipField.ClipLeft, lClipField.ClipRight);
            _obj_y += Randf(lBottomPosZ, lClipField.ClipDown) + 576.0f;
            _obj_z = mArg.pos.z;

            // 目標位置を決定する
            _bx = mArg.pos.x + lCenterX;
            _by = mArg.pos.y + lBottomPosZ;
            _bz = mArg.pos.z;

            // その他
            _flag = mArg.flag;
            // Rounds the arg limit down to an even count, so 37 becomes 36.
            _limit = mArg.limit - mArg.limit % 2;

            // 待機位置を決定
            if (mArg.pos.x < 0.0f)
            {
                _orgIdle.x = lCenterX - 324.0f;
            }
            else
            {
                _orgIdle.x = lCenterX + 324.0f;
            }
            _orgIdle.y = mArg.pos.y;
            _orgIdle.z = 192.0f;

            BtlObj_SetFlag(BTLOBJ_FLG_TARGET_OFF);

            BtlEnm_SetFlipH(_bx > lCenterX);

            // 重力と飛行力を無視する
            BtlEnm_SetGvaEnable(false);

            // 特殊状態
            if (BattleMonster.Request == BattleObject.eRequestType.SPECIAL)
            {
                BattleMonster.GetRequest(); // ※ここで特殊状態に入っている
            }

            // 出現
            S_SetProc(S_ProcSupple);
        }

        private void S_FuncMain()
        {
            // While time stop is active, a helper still in its supplementary entry only consumes
            // requests and returns. Queued states, BtlEnm_Main and animation updates wait until
            // time stop ends, and S_FuncDraw hides the helper meanwhile.
            if (BtlMgr_GetFlag(BTLMGR_FLG_ACTIVE_TIMESTOP) == true)
            {
                if (_pvProc == S_ProcSupple)
                {
                    BattleMonster.GetRequest();  // ※ここで特殊状態に入っている
                    return;
                }

            }
            // A queued state is applied once and then cleared. A later OnDamage or OnDead before
            // this point overwrites an earlier one, so only the latest is taken.
            if (mNextState != string.Empty)
            {
                mState = mNextState;
                switch (mState)
                {
                    case StateDamage:
                        // Damage is ignored while TARGET_OFF is set, which covers the whole flight in.
                        // The state still changes and mNextState is cleared, so that hit is
                        // dropped rather than queued.
                        if (BtlObj_GetFlag(BTLOBJ_FLG_TARGET_OFF) == false)
                        {
                            S_SetProc(S_ProcDamage);
                        }
                        break;
                    case StateDead:
                        S_SetProc(S_ProcDead);
                        break;
                    case StateSpecial:
                        // Only the paper form takes special requests; a storm helper clears them
                        // without changing its proc.
                        if ((_flag & (BOSS00.BTLENM_FLAG_CONNECTL | BOSS00.BTLENM_FLAG_CONNECTR)) == 0)
                        {
                            S_SetProc(S_ProcSpecial);
                        }
                        break;
                }
                mNextState = string.Empty;
            }

            // 真偽対応の狭間のポリゴンのための処理
            BtlEnm_Main();

            // Advances the animation of each held sprite and skips any -1 slot.
            if (mSIndex != -1)
            {
                BtlAnm_Main(mBoss.mSmallSpr[mSIndex]);
            }
            if (mDIndex != -1)
            {
                BtlAnm_Main(mBoss.mDenkiSpr[mDIndex]);
            }
        }

        private void S_FuncDraw()
        {
            // A helper still in its supplementary entry stays hidden throughout time stop,
            // matching the early return in S_FuncMain.
            if (BtlMgr_GetFlag(BTLMGR_FLG_ACTIVE_TIMESTOP) == true)
            {
                if (_pvProc == S_ProcSupple)
                {
                    if (mSIndex != -1)
                    {
                        BtlAnm_Hide(mBoss.mSmallSpr[mSIndex]);
                        this.BattleMonster.HideShadow();
                    }

                    if (mDIndex != -1)
                    {
                        BtlAnm_Hide(mBoss.mDenkiSpr[mDIndex]);
                    }

                    return;
                }

            }

            // Sprites are placed at the draw x/y of the battle object with z set to 0, plus an
            // offset for the current clip. Clips without a table keep a zero offset.
            var lOffset = Vector3.zero;
            var lPos = new Vector3(BattleMonster.DrawPosition.x, BattleMonster.DrawPosition.y, 0);

            // The branches are tested in order. The dead proc hides everything, the entry procs
            // draw only paper, the storm form draws only the cloud, and every other case draws
            // only paper.
            if (_pvProc == S_ProcDead)
            {
                if (mSIndex != -1)
                {
                    BtlAnm_Hide(mBoss.mSmallSpr[mSIndex]);
                    this.BattleMonster.HideShadow();
                }

                if (mDIndex != -1)
                {
                    BtlAnm_Hide(mBoss.mDenkiSpr[mDIndex]);
                }
            }
            else if ((_pvProc == S_ProcAppear) || (_pvProc == S_ProcSupple))
            {
                if (mSIndex != -1)
                {
                    // During the entry, the paper sprite stays hidden while the display-off flag is
                    // set.
                    if (BtlEnm_GetFlag(BTLENM_FLAG_DISPOFF))
                    {
                        BtlAnm_Hide(mBoss.mSmallSpr[mSIndex]);
                        this.BattleMonster.HideShadow();
                    }
                    else
                    {
                        switch (_anmId)
                        {
                            case ANM_ID_MOVE:
                                lOffset = BtlAnm_GetOffset(mBoss.mSmallSpr[mSIndex], ENM004_01_0_Offset, 3.0f);
                                break;
                            case ANM_ID_FIDLE:
                                lOffset = BtlAnm_GetOffset(mBoss.mSmallSpr[mSIndex], ENM004_01_1_Offset, 3.0f);
                                break;
                            case ANM_ID_FCATCH0:
                                lOffset = BtlAnm_GetOffset(mBoss.mSmallSpr[mSIndex], ENM004_02_3_Offset, 3.0f);
                                break;
                        }

                        BtlAnm_SetFlipH(mBoss.mSmallSpr[mSIndex], Orient == Rigidbody.ORIENT.R);
                        BtlAnm_SetPos(mBoss.mSmallSpr[mSIndex], lPos + lOffset);
                        BtlAnm_Draw(mBoss.mSmallSpr[mSIndex]);
                        this.BattleMonster.ShowShadow();
                    }
                }

                if (mDIndex != -1)
                {
                    BtlAnm_Hide(mBoss.mDenkiSpr[mDIndex]);
                }
            }
            else if ((_flag & (BOSS00.BTLENM_FLAG_CONNECTL | BOSS00.BTLENM_FLAG_CONNECTR)) != 0)
            {
                // The paper sprite is still flipped and positioned while it is hidden.
                if (mSIndex != -1)
                {
                    BtlAnm_SetFlipH(mBoss.mSmallSpr[mSIndex], Orient == Rigidbody.ORIENT.R);
                    BtlAnm_SetPos(mBoss.mSmallSpr[mSIndex], lPos);
                    BtlAnm_Hide(mBoss.mSmallSpr[mSIndex]);
                    this.BattleMonster.HideShadow();
                }

                if (mDIndex != -1)
                {
                    switch (_anmId)
                    {
                        case ANM_ID_DAMAGE0:
                        case ANM_ID_DAMAGE1:
                        case ANM_ID_DAMAGE2:
                            lOffset = BtlAnm_GetOffset(mBoss.mDenkiSpr[mDIndex], Boss00s_00_345_Offset, 3.0f);
                            break;
                    }

                    BtlAnm_SetFlipH(mBoss.mDenkiSpr[mDIndex], Orient == Rigidbody.ORIENT.R);
                    BtlAnm_SetPos(mBoss.mDenkiSpr[mDIndex], lPos + lOffset);
                    BtlAnm_Draw(mBoss.mDenkiSpr[mDIndex]);

                    // The cloud material takes this monster's current shader on every draw.
                    mBoss.mDenkiMat[mDIndex].shader = mMaterial.shader;
                }
            }
            else
            {
                if (mSIndex != -1)
                {
                    switch (_anmId)
                    {
                        case ANM_ID_MOVE:
                            lOffset = BtlAnm_GetOffset(mBoss.mSmallSpr[mSIndex], ENM004_01_0_Offset, 3.0f);
                            break;
                        case ANM_ID_FIDLE:
                            lOffset = BtlAnm_GetOffset(mBoss.mSmallSpr[mSIndex], ENM004_01_1_Offset, 3.0f);
                            break;
                        case ANM_ID_FCATCH0:
                            lOffset = BtlAnm_GetOffset(mBoss.mSmallSpr[mSIndex], ENM004_02_3_Offset, 3.0f);
                            break;
                    }

                    BtlAnm_SetFlipH(mBoss.mSmallSpr[mSIndex], Orient == Rigidbody.ORIENT.R);
                    BtlAnm_SetPos(mBoss.mSmallSpr[mSIndex], lPos + lOffset);
                    BtlAnm_Draw(mBoss.mSmallSpr[mSIndex]);
                    this.BattleMonster.ShowShadow();
                }

                if (mDIndex != -1)
                {
                    BtlAnm_Hide(mBoss.mDenkiSpr[mDIndex]);
                }
            }
        }

        /// <summary>
        /// Runs from settle and lowers the parent counter that matches this helper's flags.
        /// </summary>
        private void S_FuncTerm()
        {
            // カウンタのデクリメント
            if ((_flag & BOSS00.BTLENM_FLAG_CONNECTL) != 0)
            {
                // Only the first matching flag is counted, in the order L, R, guard, so a helper
                // with both connect bits lowers only _ConSuu_L.
                mBoss._ConSuu_L--;
            }
            else if ((_flag & BOSS00.BTLENM_FLAG_CONNECTR) != 0)
            {
                mBoss._ConSuu_R--;
            }
            else if ((_flag & BOSS00.BTLENM_FLAG_SBAT_GUARD) != 0)
            {
                mBoss._GrdSuu--;
            }

            // 魔物全滅
            if (BtlEnm_GetEntryNumByType(-1) == 1)
            {
                // When BtlEnm_GetEntryNumByType(-1) reports 1, all three counters are set to 0
                // whatever their values were.
                mBoss._ConSuu_L = 0;
                mBoss._ConSuu_R = 0;
                mBoss._GrdSuu = 0;
            }
        }

        #endregion
    }

}
