/*
 * Drives one piece of a boss that appears in the RG world: it rises out of the way, waits, comes
 * back, charges and fires a laser, and then rises again in a loop. Each step is a proc function
 * set with S_SetProc. Procs that check Timer == 0.0f or switch on Phase expect those to start at
 * zero when they are entered. Coordination with other code goes through the static
 * BOSS05.HeadExistIsUnder (set true when this piece rises, waited on until it turns false) and
 * through ParentBoss.BindShotState. S_FuncMain copies the shared boss HP into this monster every
 * tick and adds up the damage taken since the last return. S_FuncDraw places whichever sprite is
 * current, adding the per-animation offsets from BossAnimOffset.
 */
using UnityEngine;

namespace mm
{
    public class BOSS05RG : BOSS05
    {
        /// <summary>
        /// Logical animations. SetAnimation maps each one to a sprite and clip. Shot_0 through
        /// Pierce_1 must stay next to each other in this order, because their distance from Shot_0
        /// selects a row of cAnimOffsetTable. Max has no mapping.
        /// </summary>
        public enum eVirtualAnimID
        {
            Idle,
            MoveToUG,
            UG,
            MoveToRG,
            Shot_0,
            Shot_1,
            Pierce_0,
            Pierce_1,
            Max,
        }

        /// <summary>
        /// Clip indices inside the AnimA sprite loaded from Boss05r_a.
        /// </summary>
        enum eAnimAID
        {
            Boss05_R_00_0,
            Boss05_R_01_0,
            Boss05_R_01_1,
            Boss05_R_01_2,
        }

        /// <summary>
        /// Clip indices inside the AnimB sprite loaded from Boss05r_b.
        /// </summary>
        enum eAnimBID
        {
            Boss05_R_10_0,
            Boss05_R_10_1,
            Boss05_R_12_0,
            Boss05_R_12_1,
        }

        /// <summary>
        /// Index into mSpriteList, CopyMaterial and SynchroMaterialList. Max is the length of all
        /// three arrays.
        /// </summary>
        enum eAnimSpriteID
        {
            AnimA,
            AnimB,
            Max,
        }

        /// <summary>
        /// Static, so every instance shares one value. S_ProcUGWait resets it to false each time
        /// the piece starts returning.
        /// </summary>
        static public bool IsLaserHit
        {
            set;
            get;
        }

        /// <summary>
        /// Sets BasePosition relative to the upper field rect. With xMin 0, width 960 and yMax 540,
        /// LEFT gives (480 + 129, 540 - 192) = (609, 348) and RIGHT gives (351, 348).
        /// </summary>
        const float cBaseYOffset = 192.0f;
        const float cBaseXOffset = 129.0f;
        const float cCollisionYOffset = 84.0f;

        /// <summary>
        /// Seconds, because S_ProcIdle compares it against a running sum of Time.deltaTime.
        /// </summary>
        const float cIdleFrame = 3.0f;

        const int cLaserRatio = 50;
        /// <summary>
        /// The charge runs in two stages of 5 s and then 10 s. The laser therefore fires about 15 s
        /// after the charge effect is created.
        /// </summary>
        const float cLaserAttackCharge0 = 5.0f;
        const float cLaserAttackCharge1 = 10.0f;
        /// <summary>
        /// Seconds to wait after the laser before rising, unless a bind-shot hit cuts the wait
        /// short.
        /// </summary>
        const float cLaserAfterIdle = 3.0f;
        const float cLaserSpeed = 12.0f;
        const int cBindBreakDamage = 100;

        /// <summary>
        /// One row each for Shot_0, Shot_1, Pierce_0 and Pierce_1, in enum order, passed whole to
        /// AnimOffsetInit. Each entry pairs an int with a screen offset for BossAnimOffset to
        /// apply. The rows have 3, 4, 3 and 6 entries.
        /// </summary>
        readonly BossAnimOffset.SetAnimOffsetParam[][] cAnimOffsetTable = new BossAnimOffset.SetAnimOffsetParam[][] {
            new BossAnimOffset.SetAnimOffsetParam[] {
                new BossAnimOffset.SetAnimOffsetParam(12, new Vector2(0.0f, -3.0f)),
                new BossAnimOffset.SetAnimOffsetParam(16, new Vector2(0.0f, -69.0f)),
                new BossAnimOffset.SetAnimOffsetParam(12, new Vector2(0.0f, -93.0f)),
            },
            new BossAnimOffset.SetAnimOffsetParam[] {
                new BossAnimOffset.SetAnimOffsetParam(5, new Vector2(0.0f, -3.0f)),
                new BossAnimOffset.SetAnimOffsetParam(7, new Vector2(0.0f, -21.0f)),
                new BossAnimOffset.SetAnimOffsetParam(9, new Vector2(0.0f, -18.0f)),
                new BossAnimOffset.SetAnimOffsetParam(9, new Vector2(0.0f, -51.0f)),
            },
            new BossAnimOffset.SetAnimOffsetParam[] {
                new BossAnimOffset.SetAnimOffsetParam(10, new Vector2(0.0f, 12.0f)),
                new BossAnimOffset.SetAnimOffsetParam(14, new Vector2(0.0f, -24.0f)),
                new BossAnimOffset.SetAnimOffsetParam(12, new Vector2(0.0f, -39.0f)),
            },
            new BossAnimOffset.SetAnimOffsetParam[] {
                new BossAnimOffset.SetAnimOffsetParam(7, new Vector2(0.0f, -3.0f)),
                new BossAnimOffset.SetAnimOffsetParam(2, new Vector2(0.0f, -18.0f)),
                new BossAnimOffset.SetAnimOffsetParam(3, new Vector2(0.0f, -18.0f)),
                new BossAnimOffset.SetAnimOffsetParam(7, new Vector2(0.0f, -18.0f)),
                new BossAnimOffset.SetAnimOffsetParam(9, new Vector2(0.0f, -3.0f)),
                new BossAnimOffset.SetAnimOffsetParam(8, new Vector2(0.0f, -36.0f)),
            }
        };

        BattleCamera BattleCameraObject
        {
            set;
            get;
        }

        BattleFieldCobra BattleFieldCobraObject
        {
            set;
            get;
        }

        CameraFade CameraFadeObject
        {
            set;
            get;
        }

        eVirtualAnimID VirtualAnimID
        {
            set;
            get;
        }

        /// <summary>
        /// The owning BOSS05. The effect pool is borrowed from it and its BindShotState is read and
        /// written. settle clears it.
        /// </summary>
        BOSS05 ParentBoss
        {
            set;
            get;
        }

        /// <summary>
        /// Created in OnStart. SetAnimation and S_FuncDraw dereference it, so neither can run
        /// before OnStart.
        /// </summary>
        BossAnimOffset AnimOffsetObject
        {
            set;
            get;
        }

        BattleObject.AttackParam AttackParam
        {
            set;
            get;
        }

        Boss05ChargeEffect ChargeEffect
        {
            set;
            get;
        }

        Boss05LaserEffect LaserEffect
        {
            set;
            get;
        }

        /// <summary>
        /// Reset to 0 when the return animation starts. Each S_FuncMain tick adds the HP lost since
        /// the previous tick.
        /// </summary>
        int DamageRGCount
        {
            set;
            get;
        }

        /// <summary>
        /// BossNowHP as seen on the previous tick. S_FuncMain uses it to compute the per-tick HP
        /// loss.
        /// </summary>
        int HPPrev
        {
            set;
            get;
        }

        /// <summary>
        /// Screen rect of the upper cobra field. OnStart derives BasePosition from it.
        /// </summary>
        Rect FieldDispRect
        {
            set;
            get;
        }

        Vector2 BasePosition
        {
            set;
            get;
        }

        BattleCollision.CollisionItem AreaCollisionInfo
        {
            set;
            get;
        }

        Vector2 CollisionPosition
        {
            set;
            get;
        }

        /// <summary>
        /// Fixed Y written to DrawPosition instead of the sprite's own Y. Set to 312 above the clip
        /// field's bottom edge.
        /// </summary>
        float VirtualDrawPosY
        {
            set;
            get;
        }

        /// <summary>
        /// Caches the battle singletons. Casting the field to BattleFieldCobra throws
        /// InvalidCastException if the current field is any other type.
        /// </summary>
        public BOSS05RG(int paramId, float inX, float inY, BOSS05 inParentBoss) :
            base(paramId, inX, inY)
        {
            BattleManagerObject = BattleManager.GetBattleManager;
            BattleCameraObject = BattleCamera.GetBattleCamera;
            BattlePlayerObject = BattlePlayer.GetBattlePlayer;
            BattleFieldCobraObject = (BattleFieldCobra)BattleField.GetBattleField;
            CameraFadeObject = Global.CameraFade;
            ParentBoss = inParentBoss;
        }

        /// <summary>
        /// Hides the current sprite first. AnimA and AnimB are separate sprite objects, so without
        /// this the previous one would stay visible when the sheet changes. Passing Max matches no
        /// case: the old sprite is hidden and not replaced.
        /// </summary>
        void SetAnimation(eVirtualAnimID inAnimID)
        {
            if (ReferenceSprite != null)
            {
                ReferenceSprite.SetShow(false);
            }

            switch (inAnimID)
            {
                case eVirtualAnimID.Idle:
                    SetAnimSprite(mSpriteList[(int)eAnimSpriteID.AnimA], (int)eAnimAID.Boss05_R_00_0);
                    break;

                case eVirtualAnimID.MoveToUG:
                    SetAnimSprite(mSpriteList[(int)eAnimSpriteID.AnimA], (int)eAnimAID.Boss05_R_01_0);
                    break;

                case eVirtualAnimID.UG:
                    SetAnimSprite(mSpriteList[(int)eAnimSpriteID.AnimA], (int)eAnimAID.Boss05_R_01_1);
                    break;

                case eVirtualAnimID.MoveToRG:
                    SetAnimSprite(mSpriteList[(int)eAnimSpriteID.AnimA], (int)eAnimAID.Boss05_R_01_2);
                    break;

                case eVirtualAnimID.Shot_0:
                    SetAnimSprite(mSpriteList[(int)eAnimSpriteID.AnimB], (int)eAnimBID.Boss05_R_10_0);
                    break;

                case eVirtualAnimID.Shot_1:
                    SetAnimSprite(mSpriteList[(int)eAnimSpriteID.AnimB], (int)eAnimBID.Boss05_R_10_1);
                    break;

                case eVirtualAnimID.Pierce_0:
                    SetAnimSprite(mSpriteList[(int)eAnimSpriteID.AnimB], (int)eAnimBID.Boss05_R_12_0);
                    break;

                case eVirtualAnimID.Pierce_1:
                    SetAnimSprite(mSpriteList[(int)eAnimSpriteID.AnimB], (int)eAnimBID.Boss05_R_12_1);
                    break;
            }

            VirtualAnimID = inAnimID;
            // Relies on enum order. Pierce_0 - Shot_0 = 2 selects the third row. Every other
            // animation ends the offset animation instead.
            if (inAnimID >= eVirtualAnimID.Shot_0 && inAnimID <= eVirtualAnimID.Pierce_1)
            {
                AnimOffsetObject.AnimOffsetInit(cAnimOffsetTable[inAnimID - eVirtualAnimID.Shot_0]);
            }
            else
            {
                AnimOffsetObject.AnimOffsetEnd();
            }
        }

        /// <summary>
        /// Makes the given sprite current, shows it and starts the clip.
        /// </summary>
        void SetAnimSprite(AnimSprite inSprite, int inAnimID)
        {
            ReferenceSprite = inSprite;
            ReferenceSprite.SetShow(true);
            ReferenceSprite.PlayAnimation(inAnimID, true);
        }

        /// <summary>
        /// Hooks the empty UpdatePosition and WorldChange into the monster and clears its
        /// UpdateAction. Screen position and Z start at zero until OnStart sets BasePosition.
        /// </summary>
        public override void OnInitialize()
        {
            base.OnInitialize();
            mBattleMonster.PositionAction = UpdatePosition;
            mBattleMonster.WorldChangeAction = WorldChange;
            mBattleMonster.UpdateAction = null;
            mBattleMonster.ScreenPosition = Vector2.zero;
            mBattleMonster.ZOffset = 0.0f;
            mBattleMonster.ShadowSize = ObjectShadow.eShadowSize.NONE;
        }

        /// <summary>
        /// Loads sprites and materials, picks a facing from the enemy set and places the piece at
        /// BasePosition. Set BOS_05_00 faces LEFT and every other set faces RIGHT.
        /// </summary>
        public override void OnStart()
        {
            mVersion = 5;
            SetVersion(mVersion);
            DoOnStart();

            mBattleMonster.ShadowSize = ObjectShadow.eShadowSize.NONE;

            AnimOffsetObject = new BossAnimOffset();
            AttackParam = new BattleObject.AttackParam();

            if (BattleParam.GetBattleParam.CurrentEnemySetID == EMonsterSet.BOS_05_00)
            {
                mBattleMonster.Dir = BattleObject.eBattleObjectDir.LEFT;
            }
            else
            {
                mBattleMonster.Dir = BattleObject.eBattleObjectDir.RIGHT;
            }

            BtlObj_SetFlag(BOSS05.BTLOBJ_FLG_GAUGE_BS);
            // IGNORE_SPECIAL starts set. It is cleared only when the return animation finishes and
            // set again when the laser fires or the piece rises.
            BtlObj_SetFlag((uint)BattleObject.eFlag.IGNORE_SPECIAL);

            FieldDispRect = BattleFieldCobraObject.GetCobraScreenRect(BattleFieldCobra.eCobraFieldID.Upper);

            // 拘束ショット見送り
            BindShotState = eBindShotState.None;

            mBattleMonster.ScreenPosition = Vector2.zero;
            mBattleMonster.ZOffset = 0.0f;

            if (mBattleMonster.Dir == BattleObject.eBattleObjectDir.LEFT)
            {
                BasePosition = new Vector2(FieldDispRect.xMin + FieldDispRect.width / 2.0f + cBaseXOffset, FieldDispRect.yMax - cBaseYOffset);
            }
            else
            {
                BasePosition = new Vector2(FieldDispRect.xMin + FieldDispRect.width / 2.0f - cBaseXOffset, FieldDispRect.yMax - cBaseYOffset);
            }
            mBattleMonster.ScreenPosition = BasePosition;
        }

        /// <summary>
        /// Instantiates both packed sprites hidden and registers them with MonsterManager, then
        /// builds flash and synchro materials for each one. It also binds the BattleMonster to this
        /// object with a collision entry.
        /// </summary>
        void DoOnStart()
        {
            mSpriteList = new AnimSprite[(int)eAnimSpriteID.Max];

            PackedSprite SpriteObject = PackedSprite.LoadFromResource("Prefabs/Boss/Boss05r_a");
            mSpriteList[(int)eAnimSpriteID.AnimA] = new AnimSprite(PackedSprite.Instantiate(
                SpriteObject,
                Vector3.zero,
                Quaternion.identity)
            );
            SpriteObject = PackedSprite.LoadFromResource("Prefabs/Boss/Boss05r_b");
            mSpriteList[(int)eAnimSpriteID.AnimB] = new AnimSprite(PackedSprite.Instantiate(
                SpriteObject,
                Vector3.zero,
                Quaternion.identity)
            );

            for (int i = 0; i < (int)eAnimSpriteID.Max; i++)
            {
                mSpriteList[i].SetShow(false);
                mSpriteList[i].Sprite.CalcCamera = CalcCamera.GetCamera;
                MonsterManager.Instance.AddSprite(mSpriteList[i]);
            }

            // フラッシュ用マテリアル取得
            mDefaultShader = ((SpriteMesh)mSpriteList[(int)eAnimSpriteID.AnimA].Sprite.spriteMesh).material.shader;

            // Each sprite gets its own copy of its material, tinted with cFlashColor, which then
            // replaces the sprite's material. Tinting one sprite therefore never affects another
            // object that shares the source material.
            CopyMaterial = new Material[(int)eAnimSpriteID.Max];
            for (int i = 0; i < (int)eAnimSpriteID.Max; i++)
            {
                SpriteMesh sprite = ((SpriteMesh)mSpriteList[i].Sprite.spriteMesh);
                CopyMaterial[i] = new Material(sprite.material);
                CopyMaterial[i].CopyPropertiesFromMaterial(sprite.material);
                sprite.material = CopyMaterial[i];
                CopyMaterial[i].color = BattleDraw.cFlashColor;
            }

            // Per-sprite materials built from ColorMaskMaterial with that sprite's texture and
            // cBigSynchroColor. They are stored but not assigned to the sprites here.
            SynchroMaterialList = new Material[(int)eAnimSpriteID.Max];
            for (int i = 0; i < (int)eAnimSpriteID.Max; i++)
            {
                SpriteMesh sprite = ((SpriteMesh)mSpriteList[i].Sprite.spriteMesh);
                SynchroMaterialList[i] = new Material(BattleManagerObject.ColorMaskMaterial);
                SynchroMaterialList[i].mainTexture = sprite.texture;
                SynchroMaterialList[i].SetColor("_Color", BattleDraw.cBigSynchroColor);
            }

            mBattleMonster.Monster = this;
            mBattleMonster.MonsterId = (EMonster)mParamID;
            mBattleMonster.MonsterVersion = mMonsterVersion;
            mBattleMonster.SetInitParam();
            // A collision entry is registered and then disabled right away, so this entry takes no
            // hits until something enables it.
            mBattleMonster.CollisionInfo = BattleManager.GetBattleManager.CollisionManager.EntryCollision(
               BattleCollision.eCollisionType.ENEMY, mBattleMonster.Height, mBattleMonster.Thick
            );
            mBattleMonster.CollisionInfo.DisableCollision();

            BattleField.ClipMoveField ClipField = BattleField.GetBattleField.GetClipField();
            VirtualDrawPosY = ClipField.ClipDown - 312.0f;
            // Height and MarkOffset are set after SetInitParam so these values override what it
            // set.
            mBattleMonster.Height = 540.0f;
            Vector2 MarkOffset = mBattleMonster.MarkOffset;
            MarkOffset.y = -234.0f;
            mBattleMonster.MarkOffset = MarkOffset;

            // Registered with the world's FiberManager only when Parent is set. Parent must then
            // be a World, or the cast throws.
            if (Parent != null)
            {
                ((World)Parent).FiberManager.Attach(this);
            }
        }

        /// <summary>
        /// Runs while a special is in progress and hides both sprites on every tick. Once the
        /// special is over it shows Idle and enters the after-laser wait, which can then lead back
        /// into a rise.
        /// </summary>
        void S_ProcSpecial()
        {
            if (!BattleManagerObject.IsSpecial())
            {
                SetAnimation(eVirtualAnimID.Idle);
                S_SetProc(S_ProcLaserAfterWait);
            }
            else
            {
                for (int i = 0; i < (int)eAnimSpriteID.Max; i++)
                {
                    mSpriteList[i].SetShow(false);
                }
            }
        }

        /// <summary>
        /// Clears any pending state, runs initialisation at once, then schedules the main and draw
        /// pipelines.
        /// </summary>
        protected override void boot()
        {
            mNextState = string.Empty;
            S_FuncInit();
            Next(PIPELINE_MAIN, S_FuncMain);
            Next(PIPELINE_DRAW, S_FuncDraw);
        }

        /// <summary>
        /// Removes this monster from the RG world list and drops the parent reference.
        /// </summary>
        protected override void settle()
        {
            global::BattleMonster.RemoveMonster(global::BattleMonster.WORLD_ID.RG, this);
            ParentBoss = null;
        }

        /// <summary>
        /// Set BOS_05_00 starts visible and rises after a wait. Any other set starts already
        /// raised. S_FuncDraw runs right away so the sprite is positioned before the first draw
        /// pipeline tick.
        /// </summary>
        void S_FuncInit()
        {
            mBattleMonster.DisablePhysics();

            if (BattleManagerObject.Param.CurrentEnemySetID == EMonsterSet.BOS_05_00)
            {
                SetAnimation(eVirtualAnimID.Idle);
                S_FuncDraw();
                S_SetProc(S_ProcStartWait);
            }
            else
            {
                SetAnimation(eVirtualAnimID.UG);
                S_FuncDraw();
                S_SetProc(S_ProcUGWait);
            }
        }

        /// <summary>
        /// Waits 1 s of accumulated deltaTime before starting the rise.
        /// </summary>
        void S_ProcStartWait()
        {
            Timer += Time.deltaTime;
            if (Timer >= 1.0f)
            {
                SetAnimation(eVirtualAnimID.MoveToUG);
                S_SetProc(S_ProcStartIdle);
            }
        }

        /// <summary>
        /// Once the rise clip has finished, marks the head as under and waits raised.
        /// </summary>
        void S_ProcStartIdle()
        {
            if (ReferenceSprite.IsAnimating() == false)
            {
                BOSS05.HeadExistIsUnder = true;
                SetAnimation(eVirtualAnimID.UG);
                S_SetProc(S_ProcUGWait);
            }
        }

        /// <summary>
        /// Waits until other code sets HeadExistIsUnder false and any camera fade has finished. It
        /// then resyncs HP so the next S_FuncMain tick counts no damage from the time spent raised.
        /// </summary>
        void S_ProcUGWait()
        {
            if (BOSS05.HeadExistIsUnder == false)
            {
                if (CameraFadeObject.IsFade())
                {
                    return;
                }

                int BossHp = BattleParam.GetBattleParam.BossNowHP;
                this.BattleMonster.HP = BossHp;
                HPPrev = BossHp;

                IsLaserHit = false;
                S_SetProc(S_ProcRetrun);
            }
        }

        /// <summary>
        /// On its first frame, clears the damage counter and plays the return clip. When the clip
        /// ends, specials can target the piece again and idling begins.
        /// </summary>
        void S_ProcRetrun()
        {
            if (Timer == 0.0f)
            {
                DamageRGCount = 0;
                SetAnimation(eVirtualAnimID.MoveToRG);
            }

            Timer += Time.deltaTime;
            if (ReferenceSprite.IsAnimating() == false)
            {
                BtlObj_ResFlag((uint)BattleObject.eFlag.IGNORE_SPECIAL);
                SetAnimation(eVirtualAnimID.Idle);
                S_SetProc(S_ProcIdle);
            }
        }

        /// <summary>
        /// Sets Limit on the first frame, then moves to the laser after 3 s.
        /// </summary>
        void S_ProcIdle()
        {
            if (Timer == 0.0f)
            {
                Limit = cIdleFrame;
            }

            Timer += Time.deltaTime;
            if (Timer >= Limit)
            {
                S_SetProc(S_ProcLaser);
            }
        }

        /// <summary>
        /// Phase 0 starts Shot_0. Phase 1 waits for it to end, then starts the charge sound and
        /// effect. Phase 2 advances the charge effect after 5 s. Phase 3 fires after another 10 s.
        /// Phase 4 waits for Shot_1 to end.
        /// </summary>
        void S_ProcLaser()
        {
            switch (Phase)
            {
                case 0:
                    SetAnimation(eVirtualAnimID.Shot_0);
                    Phase++;
                    break;

                case 1:
                    if (ReferenceSprite.IsAnimating() == false)
                    {
                        SoundManager.PlayStream(SoundManager.eStreamLabel.STRM_kita_n_btl_fb05);
                        IsChargeEffect = true;
                        ChargeEffect = new Boss05ChargeEffect(this, Boss05ChargeEffect.eChargeType.Upper);
                        PhaseTimer = 0.0f;
                        Phase++;
                    }
                    break;

                case 2:
                    PhaseTimer += Time.deltaTime;
                    if (PhaseTimer >= cLaserAttackCharge0)
                    {
                        ChargeEffect.SetNextAnim();
                        PhaseTimer = 0.0f;
                        Phase++;
                    }
                    break;

                case 3:
                    PhaseTimer += Time.deltaTime;
                    if (PhaseTimer >= cLaserAttackCharge1)
                    {
                        SoundManager.PlayStream(SoundManager.eStreamLabel.STRM_kita_n_btl_atcS03);

                        IsChargeEffect = false; // 1F、エフェクトがフェードインしてこないように
                        PhaseTimer = 0.0f;
                        Phase++;

                        SetLaser();

                        // Specials stop targeting the piece from the moment it fires.
                        BtlObj_SetFlag((uint)BattleObject.eFlag.IGNORE_SPECIAL);
                        SetAnimation(eVirtualAnimID.Shot_1);
                    }
                    break;

                case 4:
                    if (ReferenceSprite.IsAnimating() == false)
                    {
                        SetAnimation(eVirtualAnimID.Idle);
                        S_SetProc(S_ProcLaserAfterWait);
                    }
                    break;
            }
        }

        /// <summary>
        /// If the parent is bind-stayed, phase 0 waits until the laser reports a hit, marks the
        /// parent Burst and presets Timer to cLaserAfterIdle. Phase 1 then leaves on its next tick,
        /// because any positive deltaTime pushes Timer past 3. Otherwise Timer restarts at 0 and
        /// the full 3 s wait applies.
        /// </summary>
        void S_ProcLaserAfterWait()
        {
            switch (Phase)
            {
                case 0:
                    // 拘束中の撃ちこみ確認
                    if (ParentBoss.BindShotState == eBindShotState.Stay)
                    {
                        if (LaserEffect.IsHit == true)
                        {
                            Timer = cLaserAfterIdle;
                            ParentBoss.BindShotState = eBindShotState.Burst;
                            Phase++;
                        }
                    }
                    else
                    {
                        Timer = 0.0f;
                        Phase++;
                    }
                    break;

                case 1:
                    Timer += Time.deltaTime;
                    // While the player's HP is 0 or below, this never advances and the piece stays
                    // here.
                    if (BattlePlayerObject.HP > 0 && Timer > cLaserAfterIdle)
                    {
                        S_SetProc(S_ProcMove);
                    }
                    break;
            }
        }

        /// <summary>
        /// On its first frame, plays the rise clip. When it ends, the piece ignores specials again
        /// and SURE_BLOW is removed from the player. It then marks the head under, asks the cobra
        /// field to change world and waits raised, closing the loop.
        /// </summary>
        void S_ProcMove()
        {
            if (Timer == 0.0f)
            {
                SetAnimation(eVirtualAnimID.MoveToUG);
            }

            Timer += Time.deltaTime;
            if (ReferenceSprite.IsAnimating() == false)
            {
                BtlObj_SetFlag((uint)BattleObject.eFlag.IGNORE_SPECIAL);
                BattlePlayer.GetBattlePlayer.DeleteFlag(BattleObject.eFlag.SURE_BLOW);
                BOSS05.HeadExistIsUnder = true;
                BattleFieldCobraObject.SetChangeWorld(true);
                SetAnimation(eVirtualAnimID.UG);
                S_SetProc(S_ProcUGWait);
            }
        }

        /// <summary>
        /// Marks the parent's bind shot as Burst, clears the player's PainFrame and goes straight
        /// to the rise.
        /// </summary>
        void S_ProcBindBreak()
        {
            ParentBoss.BindShotState = eBindShotState.Burst;
            BattlePlayerObject.PainFrame = 0.0f;
            S_SetProc(S_ProcMove);
        }

        /// <summary>
        /// Spawns the laser 264 units ahead of the facing side. A LEFT-facing piece at x 609 emits
        /// from x 345 with direction 315, while RIGHT uses x + 264 and direction 225. The Z offset
        /// matches the monster's.
        /// </summary>
        void SetLaser()
        {
            Vector2 Position = mBattleMonster.ScreenPosition;
            float ZOffset = mBattleMonster.ZOffset;
            float Direct = 0.0f;
            if (mBattleMonster.Dir == BattleObject.eBattleObjectDir.LEFT)
            {
                Position.x -= 264.0f;
                Direct = 315.0f;
            }
            else
            {
                Position.x += 264.0f;
                Direct = 225.0f;
            }
            LaserEffect = new Boss05LaserEffect(this, true, Direct, Position, ZOffset, cLaserSpeed, true);
        }

        /// <summary>
        /// Applies a requested state once, then clears the request. On death during a special it
        /// restores the Idle sprite, because S_ProcSpecial had hidden both.
        /// </summary>
        void S_FuncMain()
        {
            if (mNextState != string.Empty)
            {
                mState = mNextState;
                switch (mState)
                {
                    case StateDead:
                        if (GetAction(PIPELINE_PROC) == S_ProcSpecial)
                        {
                            SetAnimation(eVirtualAnimID.Idle);
                        }
                        S_SetProc(S_ProcDead);
                        break;

                    case StateSpecial:
                        S_SetProc(S_ProcSpecial);
                        break;
                }
                mNextState = string.Empty;
            }

            // Example: HPPrev 1000 with BossNowHP 970 adds 30. The piece's HP then follows the
            // shared boss HP.
            DamageRGCount += HPPrev - BattleParam.GetBattleParam.BossNowHP;

            int BossHp = BattleParam.GetBattleParam.BossNowHP;
            this.BattleMonster.HP = BossHp;
            HPPrev = BossHp;
        }

        /// <summary>
        /// Applies the current animation offset, mirrored for LEFT facing, and draws at priority
        /// 50. RIGHT facing turns the sprite 180° about Y. DrawPosition keeps the monster's X but
        /// uses the fixed VirtualDrawPosY, without the animation offset.
        /// </summary>
        void S_FuncDraw()
        {
            Vector2 AnimOffset = AnimOffsetObject.UpdateAnimOffset(ReferenceSprite, mBattleMonster.Dir == BattleObject.eBattleObjectDir.LEFT, Time.deltaTime);
            Vector2 DrawCenter = mBattleMonster.ScreenPosition + AnimOffset;
            mBattleMonster.Priority = ReferenceSprite.Priority = 50.0f;
            float YDeg = 0.0f;
            if (mBattleMonster.Dir == BattleObject.eBattleObjectDir.RIGHT)
            {
                YDeg = 180.0f;
            }
            ReferenceSprite.transform.rotation = Quaternion.Euler(0.0f, YDeg, 0.0f);
            ReferenceSprite.Position = CalcCamera.ScreenToGlobal(DrawCenter, ReferenceSprite.Priority);
            DrawCenter = mBattleMonster.ScreenPosition;
            DrawCenter.y = VirtualDrawPosY;
            mBattleMonster.DrawPosition = DrawCenter;
        }

        /// <summary>
        /// Installed as PositionAction. It leaves ScreenPosition unchanged, so the piece stays
        /// where OnStart placed it.
        /// </summary>
        void UpdatePosition()
        {
        }

        /// <summary>
        /// Effects are rented from the parent boss's pool rather than a pool of this piece.
        /// </summary>
        public override AnimSprite RentEffect()
        {
            return ParentBoss.RentEffect();
        }

        /// <summary>
        /// Returns the sprite to the parent boss's pool, matching RentEffect.
        /// </summary>
        public override void ReturnEffect(AnimSprite inSprite)
        {
            ParentBoss.ReturnEffect(inSprite);
        }

        protected override void WorldChange(bool inIsEnable)
        {
            base.WorldChange(inIsEnable);
        }
    }
}
