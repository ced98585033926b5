
/// <summary>
/// 式人形の人形
/// </summary>
public class ShikiDollChildTask : TaskBase
{
    #region 定数
    /// <summary>
    /// 人形のエフェクト管理数
    /// </summary>
    private const int cDollEffectNum = 2;

    /// <summary>
    /// 式人形人形の基点位置
    /// </summary>
    private const float BaseOffsetX = 48.0f;   //前後
    /// <summary>
    /// Added to the parent's Y in GetShikiBasePosition, while BaseOffsetX moves the point forward
    /// or back depending on which way the parent faces.
    /// </summary>
    private const float BaseOffsetY = 24.0f; //上

    /// <summary>
    /// Used only in ProcessStart. StartOffsetY is added to the incoming Z offset, so the doll
    /// appears 72 units higher than the given height and then settles during FirstMove.
    /// </summary>
    private const float StartOffsetX = 0.0f;
    private const float StartOffsetY = 72.0f;
    /// <summary>
    /// 人形のモーションの基本時間
    /// </summary>
    private const float cMoveBaseFrame = 0.13333334f;
    /// <summary>
    /// 攻撃回数
    /// </summary>
    private const int cAttackCountMax = 3;
    /// <summary>
    /// 攻撃を開始するまでのフレーム数
    /// </summary>
    private const float cCheckAttackFrame = 8.0f / 60.0f;
    /// <summary>
    /// フィニッシュ攻撃時の手前側の拳位置（人形の中心を基点としたオフセット）
    /// </summary>
    private const float cFinishOffsetX = 24.0f;
    /// <summary>
    /// 重力反映係数（画面外に戻す場合）
    /// </summary>
    private const float cReturnGravityCof = 7.5f;
    /// <summary>
    /// 画面外に戻すときのフレーム数
    /// </summary>
    private const int cReturnCount = 8;


    /// <summary>
    /// 連続攻撃時の座標オフセットテーブル
    /// </summary>
    private readonly UnityEngine.Vector2[,] cAttackOffset = new UnityEngine.Vector2[,] {
        //通常
        {
            //ステップアニメ
            new UnityEngine.Vector2(0.0f, 0.0f),
            new UnityEngine.Vector2(0.0f * 0.5f, 0.0f * 0.5f),
            new UnityEngine.Vector2(0.0f * 0.5f, 0.0f * 0.5f),
            new UnityEngine.Vector2(0.0f * 0.5f, 0.0f * 0.5f),
            new UnityEngine.Vector2(0.0f * 0.5f, 0.0f * 0.5f),

            new UnityEngine.Vector2(-1.5f - 1.5f, 1.5f + 1.5f),
            new UnityEngine.Vector2(-1.5f - 1.5f, -1.5f - 1.5f),
            new UnityEngine.Vector2(-1.5f - 1.5f, 1.5f + 1.5f),

            new UnityEngine.Vector2(-3.0f - 3.0f, 3.0f + 3.0f),
            new UnityEngine.Vector2(-3.0f - 3.0f, 1.5f + 1.5f),
            new UnityEngine.Vector2(-1.5f - 1.5f, 3.0f + 3.0f),
            new UnityEngine.Vector2(-1.5f - 1.5f, 1.5f + 1.5f),

            new UnityEngine.Vector2(-1.5f - 1.5f, 0.0f),

            new UnityEngine.Vector2(0.0f, 0.0f),
        },
        //上
        {
            //ステップアニメ
            new UnityEngine.Vector2(0.0f, 0.0f),
            new UnityEngine.Vector2(0.0f * 0.5f, 0.0f * 0.5f),
            new UnityEngine.Vector2(0.0f * 0.5f, 0.0f * 0.5f),
            new UnityEngine.Vector2(0.0f * 0.5f, 0.0f * 0.5f),
            new UnityEngine.Vector2(0.0f * 0.5f, 0.0f * 0.5f),

            new UnityEngine.Vector2(-1.5f - 1.5f, -3.0f - 3.0f),
            new UnityEngine.Vector2(1.5f + 1.5f, -3.0f),
            new UnityEngine.Vector2(-1.5f - 1.5f, -3.0f - 3.0f),

            new UnityEngine.Vector2(-1.5f - 1.5f, -3.0f - 3.0f),
            new UnityEngine.Vector2(-1.5f - 1.5f, -3.0f - 3.0f),
            new UnityEngine.Vector2(0.0f, -3.0f - 3.0f),
            new UnityEngine.Vector2(0.0f, -3.0f),

            new UnityEngine.Vector2(0.0f, -3.0f),

            new UnityEngine.Vector2(0.0f, 0.0f),
        },
        //下
        {
            //ステップアニメ
            new UnityEngine.Vector2(0.0f, 0.0f),
            new UnityEngine.Vector2(0.0f * 0.5f, 0.0f * 0.5f),
            new UnityEngine.Vector2(0.0f * 0.5f, 0.0f * 0.5f),
            new UnityEngine.Vector2(0.0f * 0.5f, 0.0f * 0.5f),
            new UnityEngine.Vector2(0.0f * 0.5f, 0.0f * 0.5f),

            new UnityEngine.Vector2(-3.0f - 3.0f, -1.5f - 1.5f),
            new UnityEngine.Vector2(-1.5f - 1.5f, 1.5f + 1.5f),
            new UnityEngine.Vector2(-3.0f - 3.0f, -1.5f - 1.5f),

            new UnityEngine.Vector2(-3.0f - 3.0f, -1.5f - 1.5f),
            new UnityEngine.Vector2(-1.5f - 1.5f, -1.5f - 1.5f),
            new UnityEngine.Vector2(-1.5f - 1.5f, -1.5f - 1.5f),
            new UnityEngine.Vector2(-3.0f - 3.0f, -1.5f - 1.5f),

            new UnityEngine.Vector2(-1.5f - 1.5f, 1.5f + 1.5f),

            new UnityEngine.Vector2(0.0f, 0.0f),
        },

    };
    #endregion

    #region アニメーションID
    /// <summary>
    /// 人形のアニメーションID
    /// </summary>
    private enum eAnimID : int
    {
        /// <summary>
        /// Animation IDs passed to DollSprite.PlayAnimation. Attack1 to Attack3 are consecutive (8,
        /// 9, 10), so Func_AttackInit selects one by adding AttackCounter (0 to 2) to Attack1. Keep
        /// them consecutive if they are renumbered.
        /// </summary>
        PC1_R_doll_00_IdleStart = 5,
        PC1_R_doll_00_Idle = 6,
        PC1_R_doll_10_AttackStart = 7,
        PC1_R_doll_10_Attack1 = 8,
        PC1_R_doll_10_Attack2 = 9,
        PC1_R_doll_10_Attack3 = 10,
        PC1_R_doll_10_AttackEnd = 11,
        PC1_R_doll_11_AttackFinishStart = 15,
        PC1_R_doll_11_AttackFinishJump = 16,
        PC1_R_doll_11_AttackFinishEnd = 17,
    }
    #endregion

    #region プロパティ
    /// <summary>
    /// 演出観機能
    /// </summary>
    private BattleEffectManager BattleEffectObject { get; set; }

    /// <summary>
    /// 親式人形超能力機能
    /// </summary>
    private PsychicsShiki ParentPsychics { get; set; }
    /// <summary>
    /// 攻撃対象機能
    /// </summary>
    private LockOnPartnerTarget TargetTask { get; set; }
    /// <summary>
    /// 基本位置
    /// </summary>
    private  UnityEngine.Vector2 BasePosition { get; set; }
    /// <summary>
    /// 移動時間
    /// </summary>
    private float MoveBaseFrame { get; set; }
    /// <summary>
    /// モーションタイマー
    /// </summary>
    private float SetMoveFrame { get; set; }
    /// <summary>
    /// 攻撃したらカウントしていく攻撃モーション管理
    /// </summary>
    private int AttackCounter { get; set; }
    /// <summary>
    /// スタート時の座標
    /// </summary>
    private UnityEngine.Vector2 StartPosition { get; set; }
    /// <summary>
    /// アニメ用のスプライトデータ
    /// </summary>
    private AnimSprite DollSprite { get; set; }
    /// <summary>
    /// デフォルトのシェーダー
    /// </summary>
    private UnityEngine.Shader BaseShader { get; set; }
    /// <summary>
    /// 次元変化演出のマテリアル（差分用）
    /// </summary>
    private UnityEngine.Material DollMaterial { get; set; }
    /// <summary>
    /// カラーマスク用マテリアル
    /// </summary>
    private UnityEngine.Material ColorMaskMaterial { get; set; }
    /// <summary>
    /// シャドウ
    /// </summary>
    private ObjectShadow Shadow { get; set; }
    /// <summary>
    /// ダメージエフェクト管理
    /// </summary>
    private DollEffectTask[] DollEffectList { get; set; }
    /// <summary>
    /// 現在向いている方向
    /// </summary>
    public BattleObject.eBattleObjectDir Dir { get; set; }
    /// <summary>
    /// 攻撃を行う対象のオブジェクト
    /// </summary>
    private BattleObject TargetObject { get; set; }
    /// <summary>
    /// ダメージ演算を行ったかどうか
    /// </summary>
    private bool IsAttack { get; set; }

    /// <summary>
    /// ZOffsetの開始
    /// </summary>
    private float StartZOffset { get; set; }
    /// <summary>
    /// Sub-step counter inside Finish (0, 1, 2, 10, 11), Return (0, 1) and UpperFrameIn (0, 1).
    /// Each state's init resets it to 0.
    /// </summary>
    private int Phase { get; set; }
    /// <summary>
    /// Seconds accumulated from Time.deltaTime within the current Phase. It is reset to 0 whenever
    /// a phase that reads it begins.
    /// </summary>
    private float PhaseFrame { get; set; }


    /// <summary>
    /// Ground position of the doll. UpdatePosition subtracts ZOffset from its Y to get
    /// DrawPosition, while sorting priority and the shadow use this ground value.
    /// </summary>
    private UnityEngine.Vector2 ScreenPosition { get; set; }
    /// <summary>
    /// Height above the ground in screen units. UpdatePhysics keeps it at 0 or above, but
    /// UpdatePhysicsUpper and Finish phase 10 do not clamp it.
    /// </summary>
    private float ZOffset { get; set; }
    /// <summary>
    /// 描画優先度
    /// </summary>
    public float Priority { get; set; }

    /// <summary>
    /// 落下速度
    /// </summary>
    private float Gravity { get; set; }
    /// <summary>
    /// 重力反映係数
    /// </summary>
    private float GravityCof { get; set; }


    /// <summary>
    /// ブラー用フレーム
    /// </summary>
    private float BlurFrame { get; set; }

    #region フラグプロパティ
    /// <summary>
    /// Set to true only when Return finds no remaining target and the doll goes idle. ProcessStart,
    /// AttackProcessStart, MoveProcessStart and GotoNextStatus clear it.
    /// </summary>
    public bool IsFinishMove { get; set; }
    /// <summary>
    /// ブラー効果中かどうか
    /// </summary>
    private bool IsBlur { get; set; }
    /// <summary>
    /// 全面に位置しているかどうか
    /// </summary>
    private bool IsUpper { get; set; }
    #endregion
    #region 描画制御プロパティ
    /// <summary>
    /// Recomputed by every UpdatePosition call as ScreenPosition raised by ZOffset. It is the
    /// origin passed to DamageDirect and the point tested for leaving the screen in Finish phase
    /// 10.
    /// </summary>
    public UnityEngine.Vector2 DrawPosition { get; set; }
    #endregion
    #endregion


    #region コンストラクタ
    /// <summary>
    /// コンストラクタ
    /// </summary>
    public ShikiDollChildTask(PsychicsShiki inParentPsychics, SpritePrefab.PrefabInfo inPrefabInfo, LockOnPartnerTarget inTargetTask)
        : base("ShikiDollChild")
    {
        // The manager is cached once here. EntryTeleportEffect spawns effects through it.
        BattleEffectObject = BattleEffectManager.GetBattleEffectManager;

        //移動時間（アイテム所持時は短縮）
        MoveBaseFrame = cMoveBaseFrame;
        // When the count is greater than zero, the outgoing move time drops from 8/60 s
        // (cMoveBaseFrame) to 5/60 s. Return still uses cMoveBaseFrame, so the trip back is not
        // shortened.
        int itemNum = ParameterUtility.GetItemNum(720);
        if (itemNum > 0)
        {
            MoveBaseFrame = 5.0f / 60.0f;
        }

        ParentPsychics = inParentPsychics;
        TargetTask = inTargetTask;

        //スプライト生成
        DollSprite = new AnimSprite(inPrefabInfo.CreateSprite(UnityEngine.Vector3.zero));
        // The sprite starts hidden and inactive. ProcessStart activates and shows it, and
        // DoFinishTask hides it again.
        DollSprite.Hide(true);
        DollSprite.SetActive(false);
        // Registered here and removed in ReleaseTexture. The two calls must stay paired.
        BattleUtility.AddTimeStopSprite(DollSprite.Sprite);

        //マテリアルを複製して差し替え
        SpriteMesh mesh = DollSprite.Sprite.spriteMesh as SpriteMesh;
        // The original shader is kept so UpdateChangeDimensionEffect and DoFinishTask can switch
        // DollMaterial back to it.
        BaseShader = mesh.material.shader;
        // A per-instance copy of the material is made, so the shader and colour changes made later
        // affect only this doll and not other sprites sharing the prefab's material.
        DollMaterial = new UnityEngine.Material(mesh.material);
        DollMaterial.CopyPropertiesFromMaterial(mesh.material);
        mesh.material = DollMaterial;
        // Copied as well, so the per-doll _Color and mainTexture set in SetDimensionEffect do not
        // change the battle manager's material.
        ColorMaskMaterial = new UnityEngine.Material(BattleManager.GetBattleManager.ColorMaskMaterial);

        //シャドウ
        Shadow = new ObjectShadow(ObjectShadow.eShadowSize.SMALL);
        // Hidden until ProcessStart. SetUpperState hides it again and UpperFrameIn shows it at the
        // apex.
        Shadow.SetShow(false);

        //エフェクト
        DollEffectList = new DollEffectTask[cDollEffectNum];
        // Two reusable effect tasks. DollEffectEntry takes the first idle one; if both are busy,
        // no effect is played for that hit.
        for (int i = 0; i < cDollEffectNum; i++)
        {
            DollEffectList[i] = new DollEffectTask(this, inPrefabInfo);
        }

        //ステート登録
        State.Add(new StateFuncs.StateFuncBase("FirstMove", new StateFuncs.dStateFunc(Func_FirstMove), new StateFuncs.dStateFunc(Func_FirstMoveInit)));
        State.Add(new StateFuncs.StateFuncBase("AttackMove", new StateFuncs.dStateFunc(Func_AttackMove), new StateFuncs.dStateFunc(Func_AttackMoveInit)));
        // Trace reuses Func_AttackMove as its update but has its own init. That init advances the
        // combo step instead of resetting it.
        State.Add(new StateFuncs.StateFuncBase("Trace", new StateFuncs.dStateFunc(Func_AttackMove), new StateFuncs.dStateFunc(Func_TraceInit)));
        State.Add(new StateFuncs.StateFuncBase("Attack", new StateFuncs.dStateFunc(Func_Attack), new StateFuncs.dStateFunc(Func_AttackInit)));
        State.Add(new StateFuncs.StateFuncBase("Finish", new StateFuncs.dStateFunc(Func_Finish), new StateFuncs.dStateFunc(Func_FinishInit)));
        State.Add(new StateFuncs.StateFuncBase("Return", new StateFuncs.dStateFunc(Func_Return), new StateFuncs.dStateFunc(Func_ReturnInit)));
        State.Add(new StateFuncs.StateFuncBase("Idle", new StateFuncs.dStateFunc(Func_Idle), new StateFuncs.dStateFunc(Func_IdleInit)));
        State.Add(new StateFuncs.StateFuncBase("FrameOut", new StateFuncs.dStateFunc(Func_FrameOut), new StateFuncs.dStateFunc(Func_FrameOutInit)));
        State.Add(new StateFuncs.StateFuncBase("TargetMove", new StateFuncs.dStateFunc(Func_TargetMove), new StateFuncs.dStateFunc(Func_TargetMoveInit)));
        State.Add(new StateFuncs.StateFuncBase("UpperFrameIn", new StateFuncs.dStateFunc(Func_UpperFrameIn), new StateFuncs.dStateFunc(Func_UpperFrameInInit)));
    }
    #endregion


    #region ステート
    #region 通常移動
    /// <summary>
    /// 初回生成移動
    /// </summary>
    private void Func_FirstMoveInit()
    {
        // Outgoing moves use MoveBaseFrame, which may be shortened by the item check in the
        // constructor.
        SetMoveFrame = MoveBaseFrame;
        // A fresh approach always starts the three-hit cycle at Attack1 and row 0 of
        // cAttackOffset.
        AttackCounter = 0;

        // When the parent reports a combo finish, the finish wind-up animation plays instead of
        // the normal attack start.
        if (ParentPsychics.IsComboFinish())
        {
            DollSprite.PlayAnimation((int)eAnimID.PC1_R_doll_11_AttackFinishStart);
        }
        else
        {
            DollSprite.PlayAnimation((int)eAnimID.PC1_R_doll_10_AttackStart);
        }
    }
    private void Func_FirstMove()
    {
        // With a target, the doll flies from StartPosition to the target's ground position over
        // SetMoveFrame. Unity's Vector2.Lerp clamps its ratio to 0..1, so the position holds at
        // the target once Timer passes SetMoveFrame. With a move time of 8/60 s, the doll is
        // halfway there at about 0.067 s.
        if (TargetObject != null)
        {
            UnityEngine.Vector2 targetPos = TargetObject.ScreenPosition;
            //向きを更新
            SetLookDir(targetPos);
            UnityEngine.Vector2 lerpPos = UnityEngine.Vector2.Lerp(StartPosition, targetPos, State.Timer / SetMoveFrame);
            // The height is blended by the same time ratio, between StartZOffset and the target's
            // Z offset minus its mark height.
            ZOffset = Utility.Smooth(TargetObject.ZOffset - TargetObject.MarkOffset.y, StartZOffset, State.Timer / SetMoveFrame);
            ScreenPosition = lerpPos;
        }
        else
        {
            // Without a target, the doll still moves to the parent's TargetStartPosition and its
            // height is blended toward 0.
            UnityEngine.Vector2 targetPos = ParentPsychics.TargetStartPosition;
            //向きを更新
            SetLookDir(targetPos);
            UnityEngine.Vector2 lerpPos = UnityEngine.Vector2.Lerp(StartPosition, targetPos, State.Timer / SetMoveFrame);
            ZOffset = Utility.Smooth(0, StartZOffset, State.Timer / SetMoveFrame);
            ScreenPosition = lerpPos;
        }

        // When the move time is up, the doll picks one of three branches: a normal hit, the finish
        // sequence, or Return if there was never a target.
        if (State.Timer >= SetMoveFrame)
        {
            if (TargetObject != null)
            {
                if (!ParentPsychics.IsComboFinish())
                {
                    State.SetState("Attack");
                }
                else
                {
                    State.SetState("Finish");
                }
            }
            else
            {
                State.SetState("Return");
            }
        }
    }
    #endregion
    #region 通常移動(通常→通常へ移る場合の移動)
    /// <summary>
    /// ターゲットに向かって移動
    /// </summary>
    private void Func_AttackMoveInit()
    {
        // Same setup as Func_FirstMoveInit. This state is entered from GotoNextStatus when the
        // next target differs, or from AttackProcessStart.
        SetMoveFrame = MoveBaseFrame;
        AttackCounter = 0;

        if (ParentPsychics.IsComboFinish())
        {
            DollSprite.PlayAnimation((int)eAnimID.PC1_R_doll_11_AttackFinishStart);
        }
        else
        {
            DollSprite.PlayAnimation((int)eAnimID.PC1_R_doll_10_AttackStart);
        }
    }
    /// <summary>
    /// ターゲットに向かって移動
    /// </summary>
    private void Func_AttackMove()
    {
        // VerifyTarget fails when the list is empty or its head is no longer TargetObject.
        // GotoNextStatus then returns home or re-aims at the new head.
        if (!VerifyTarget())
        {
            GotoNextStatus();
            return;
        }

        // The aim point is the target's drawn position lifted by its mark offset.
        UnityEngine.Vector2 targetPos = TargetObject.DrawPosition;
        targetPos.y += TargetObject.MarkOffset.y;
        //向きを更新
        SetLookDir(targetPos);
        // Moves from StartPosition, which the caller set to the current position, so each approach
        // starts where the previous state left the doll.
        UnityEngine.Vector2 lerpPos = UnityEngine.Vector2.Lerp(StartPosition, targetPos, State.Timer / SetMoveFrame);
        // The lerped Y is split. The ground Y is pinned to the target's ground row and the
        // remainder becomes ZOffset. Example: target ground Y 200 and lerped Y 150 give
        // ScreenPosition.y 200 and ZOffset 50, so UpdatePosition still draws at 150 while the
        // shadow sits at the target's row.
        ZOffset = TargetObject.ScreenPosition.y - lerpPos.y;
        lerpPos.y = TargetObject.ScreenPosition.y;
        ScreenPosition = lerpPos;

        // Same exit as FirstMove, except the target is already known to be present here.
        if (State.Timer >= SetMoveFrame)
        {
            if (!ParentPsychics.IsComboFinish())
            {
                State.SetState("Attack");
            }
            else
            {
                State.SetState("Finish");
            }
        }
    }
    #endregion
    #region 通常攻撃
    private void Func_TraceInit()
    {
        // Advances the hit in the cycle 0, 1, 2, 0. The value picks both the Attack1 to Attack3
        // animation and the row of cAttackOffset.
        AttackCounter++;
        if (AttackCounter >= cAttackCountMax)
        {
            AttackCounter = 0;
        }

        SetMoveFrame = MoveBaseFrame;
        // Trace only changes the animation. Movement comes from the shared Func_AttackMove,
        // starting from the position stored by GotoNextStatus.
        DollSprite.PlayAnimation((int)eAnimID.PC1_R_doll_00_IdleStart, true);
    }
    private void Func_AttackInit()
    {
        // Example: AttackCounter 2 gives 8 + 2 = 10, which is Attack3.
        int anim_id = (int)eAnimID.PC1_R_doll_10_Attack1 + this.AttackCounter;
        DollSprite.PlayAnimation(anim_id, true);
        // The effect type is derived from the same ID, so the hit effect always matches the punch
        // animation.
        DollEffectEntry((eAnimID)anim_id);

        ParentPsychics.SetAttackAnim(TargetObject);
        // Cleared so Func_Attack applies damage exactly once per attack state.
        IsAttack = false;
    }
    private void Func_Attack()
    {
        //ダメージ演算を行っていなかったら攻撃を処理
        if (!IsAttack && State.Timer >= cCheckAttackFrame)
        {
            // Damage fires once, on the first update at or after 8/60 s into the state.
            IsAttack = true;
            // Clears any status that the finish ability may have set, so a normal punch never
            // carries it.
            ParentPsychics.AttackParam.AdditionalType = DamageParam.eAdditionalStatus.None;

            //ダメージ演算実行
            BattleDamage.eResult result = PsychicUtility.DamageDirect
                                            (ParentPsychics,
                                            TargetObject,
                                            DamageParam.eDamageID.DOLL_PUNCH,
                                            DrawPosition
                                            );
            //防御されていたらコンボカウンタを増やす
            if (result == BattleDamage.eResult.GUARD)
            {
                // A guarded hit still counts toward the parent's combo counter.
                ParentPsychics.ComboCount++;
            }

            //攻撃対象から外す
            TargetTask.RemoveTarget(TargetObject);
        }

        //ターゲットに追従
        UnityEngine.Vector2 targetPos = TargetObject.DrawPosition;
        // The doll sticks to the target every frame with no lerp, using the same ground and height
        // split as Func_AttackMove.
        targetPos.y += TargetObject.MarkOffset.y;
        //向きを更新
        SetLookDir(targetPos);
        UnityEngine.Vector2 lerpPos = targetPos;
        ZOffset = TargetObject.ScreenPosition.y - lerpPos.y;
        lerpPos.y = TargetObject.ScreenPosition.y;
        ScreenPosition = lerpPos;

        //攻撃オフセットを更新（フレーム毎に移動）
        int frame = UnityEngine.Mathf.FloorToInt(State.Timer * 60.0f);
        // Each row of cAttackOffset holds 14 entries, so the shake stops after frame 13.
        if (frame < 14)
        {
            // The offset is added after ScreenPosition was reset from the target this frame, so
            // offsets never accumulate.
            UnityEngine.Vector2 offset = cAttackOffset[AttackCounter, frame];
            if (Dir == BattleObject.eBattleObjectDir.RIGHT)
            {
                // Table values are written for a left-facing doll and mirrored for right. Example:
                // row 0, frame 5, is (-3, 3); facing right it becomes (3, 3).
                offset.x *= -1;
            }
            ScreenPosition += offset;
        }

        //モーションが終了していたら次モーション移行
        if (!DollSprite.IsAnimating())
        {
            // When the punch animation ends, GotoNextStatus chooses Trace, AttackMove or Return.
            GotoNextStatus();
        }
    }
    #endregion
    #region フィニッシュ攻撃
    private void Func_FinishInit()
    {
        //音再生
        BattleUtility.BattlePlaySE(SoundManager.eSELabel.SE_girl_bear_attackSP);

        // Replays the wind-up. Phase 0 waits for it to finish before the jump.
        DollSprite.PlayAnimation((int)eAnimID.PC1_R_doll_11_AttackFinishStart);
        ParentPsychics.SetFinishStart(TargetObject);
        // Phase 0 waits for the wind-up. Phase 1 rises while dealing damage, phase 2 falls, and
        // phases 10 and 11 handle the upward route.
        Phase = 0;

        // With both values zero, UpdatePhysics in phase 0 leaves the height unchanged while the
        // wind-up plays.
        Gravity = GravityCof = 0.0f;

        IsAttack = false;
    }
    private void Func_Finish()
    {
        switch (Phase)
        {
            case 0: //重力演算
                // UpdatePhysics lowers ZOffset by Gravity × 60 × deltaTime. A negative Gravity
                // therefore lifts the doll.
                UpdatePhysics();
                //モーション終了していたら次へ
                if (!DollSprite.IsAnimating())
                {
                    DollEffectEntry(eAnimID.PC1_R_doll_11_AttackFinishJump);
                    DollSprite.PlayAnimation((int)eAnimID.PC1_R_doll_11_AttackFinishJump);
                    // The jump's initial Gravity comes from SetCountGravity with a count of 46 and
                    // this coefficient. Phase 10 reuses 46/60 s as its damage window.
                    GravityCof = 0.75f;
                    Gravity = BattleObject.SetCountGravity(46, GravityCof);

                    //上の処理を更新する
                    bool isUpper = ParentPsychics.SetFinishJump();

                    PhaseFrame = 0.0f;                  
                    if (isUpper)
                    {
                        Phase = 10;
                    }
                    else
                    {
                        Phase = 1;
                    }
                }
                break;
            case 1: //前まで移動→消滅
                // Phase 1 runs on every update until Gravity has accumulated to zero or more.
                UpdatePhysics();

                BattleDamage.eResult result = BattleDamage.eResult.NONE;
                // The forward finish hits by location at the doll's ground point and height. The
                // upward variant instead hits TargetObject directly.
                if (!IsUpper)
                {
                    //ダメージ用の位置を更新
                    UnityEngine.Vector2 pos = ScreenPosition;
                    //式人形への移動
                    if (Dir == BattleObject.eBattleObjectDir.LEFT)
                    {
                        pos.x -= cFinishOffsetX;
                    }
                    else
                    {
                        pos.x += cFinishOffsetX;
                    }

                    // When the finish ability is enabled, its parameter is cast to the additional
                    // status carried by this hit.
                    if (BattleAbility.GetBattleAbility.IsEnableAbility(AbilityParam.eExecuteType.BADSTS_FINISH))
                    {
                        ParentPsychics.AttackParam.AdditionalType = (DamageParam.eAdditionalStatus)BattleAbility.GetBattleAbility.GetAbilityParam(AbilityParam.eExecuteType.BADSTS_FINISH);
                    }
                    // Called on each update in this phase.
                    result = PsychicUtility.DamageLocate
                                                    (ParentPsychics,
                                                    DamageParam.eDamageID.DOLL_PUNCH_FIN,
                                                    ScreenPosition,
                                                    ZOffset);
                }
                else
                {
                    // Cleared so the direct hit carries no finish status.
                    ParentPsychics.AttackParam.AdditionalType = DamageParam.eAdditionalStatus.None;

                    //攻撃を開始する
                    result = PsychicUtility.DamageDirect
                                                    (ParentPsychics,
                                                    TargetObject,
                                                    DamageParam.eDamageID.DOLL_PUNCH,
                                                    DrawPosition
                                                    );
                }

                //防御されていたらコンボカウンタを増やす
                if (result == BattleDamage.eResult.GUARD)
                {
                    ParentPsychics.ComboCount += 1;
                }

                //着地モーションに変わったら下降させる
                if (Gravity >= 0.0f)
                {
                    Phase = 2;
                    DollSprite.PlayAnimation((int)eAnimID.PC1_R_doll_11_AttackFinishEnd);
                }
                break;
            case 2: //下降して消える
                UpdatePhysics();
                // UpdatePhysics clamps ZOffset at 0, so this triggers on landing. The target is
                // released before Return starts.
                if (ZOffset <= 0.0f)
                {
                    TargetTask.RemoveTarget(TargetObject);
                    State.SetState("Return");
                }
                break;

            case 10:    //上
                // Unlike UpdatePhysics, Gravity is not accumulated here, so the height changes at
                // a constant rate for the whole phase.
                ZOffset -= Gravity * 60.0f * UnityEngine.Time.deltaTime;

                // Location damage applies only during the first 46/60 s of this phase.
                PhaseFrame += UnityEngine.Time.deltaTime;
                if (PhaseFrame < 46.0f / 60.0f)
                {
                    //ダメージ用の位置を更新
                    UnityEngine.Vector2 pos = ScreenPosition;
                    //式人形への移動
                    if (Dir == BattleObject.eBattleObjectDir.LEFT)
                    {
                        pos.x -= cFinishOffsetX;
                    }
                    else
                    {
                        pos.x += cFinishOffsetX;
                    }

                    if (BattleAbility.GetBattleAbility.IsEnableAbility(AbilityParam.eExecuteType.BADSTS_FINISH))
                    {
                        ParentPsychics.AttackParam.AdditionalType = (DamageParam.eAdditionalStatus)BattleAbility.GetBattleAbility.GetAbilityParam(AbilityParam.eExecuteType.BADSTS_FINISH);
                    }
                    BattleDamage.eResult rst = PsychicUtility.DamageLocate
                                                    (ParentPsychics,
                                                    DamageParam.eDamageID.DOLL_PUNCH_FIN,
                                                    ScreenPosition,
                                                    ZOffset);
                    //防御されていたらコンボカウンタを増やす
                    if (rst == BattleDamage.eResult.GUARD)
                    {
                        ParentPsychics.ComboCount += 1;
                    }
                }

                //画面外に出たらステートを遷移させる
                if (BattleField.GetBattleField.IsScreenOver(DrawPosition, 0f, 0f))
                {
                    Phase = 11;
                }
                else if (BattleManager.GetBattleManager.IsSetBattleEndResult()) //戦闘終了（勝敗決定）している場合はダメージポイントまで移動
                {
                    Phase = 1;
                }
                break;
            case 11:    //画面外
                // Phase 11 does not move the doll. Its only exit from inside this state is a
                // decided battle result; otherwise external calls such as SetUpperState or
                // StartUpperState replace the state.
                if (BattleManager.GetBattleManager.IsSetBattleEndResult()) //戦闘終了（勝敗決定）している場合はダメージポイントまで移動
                {
                    Phase = 1;
                }
                break;
        }
    }
    #endregion
    #region 帰還状態
    private void Func_ReturnInit()
    {
        //初期化
        StartPosition = ScreenPosition;
        // Captured once at entry, so it does not follow the parent if the parent moves during the
        // return.
        BasePosition = GetShikiBasePosition();
        // Uses the unshortened constant, so the item check does not speed up the return.
        SetMoveFrame = cMoveBaseFrame;
        //モーション再生
        DollSprite.PlayAnimation((int)eAnimID.PC1_R_doll_10_AttackEnd);

        // A strong fall coefficient makes any remaining height drop quickly in phase 0.
        GravityCof = cReturnGravityCof;
        Gravity = 0.0f;

        // Clearing the target makes UpdatePosition compute the doll's own priority instead of
        // layering it over a target.
        TargetObject = null;

        // The doll first faces toward home, then the direction is flipped. The doll therefore
        // travels home facing away from it.
        SetLookDir(BasePosition);
        if (Dir == BattleObject.eBattleObjectDir.LEFT)
        {
            Dir = BattleObject.eBattleObjectDir.RIGHT;
        }
        else
        {
            Dir = BattleObject.eBattleObjectDir.LEFT;
        }

        Phase = 0;
    }
    private void Func_Return()
    {
        switch (Phase)
        {
            case 0: //重力演算
                // Phase 0 waits until the doll is on the ground. The UpdatePhysics call after the
                // switch pulls it down meanwhile.
                if (ZOffset <= 0.0f)
                {
                    // On landing, the doll gets a short hop with a count of 8 and the same
                    // coefficient, which UpdatePhysics plays out during the slide home.
                    Gravity = BattleObject.SetCountGravity(cReturnCount, GravityCof);
                    PhaseFrame = 0.0f;
                    Phase = 1;
                }
                break;
            case 1: //下地まできたら指定の時間でDoll位置まで移動
                //タイマー
                PhaseFrame += UnityEngine.Time.deltaTime;

                //現在の位置を算出
                UnityEngine.Vector2 targetPos = BasePosition;
                // The ratio is clamped by Vector2.Lerp, so the doll stops exactly at BasePosition.
                UnityEngine.Vector2 lerpPos = UnityEngine.Vector2.Lerp(StartPosition, targetPos, PhaseFrame / SetMoveFrame);
                ScreenPosition = lerpPos;

                //タイマーが一定になったら次弾があるかどうか
                if (PhaseFrame >= SetMoveFrame)
                {
                    //ターゲットがいるなら攻撃態勢へ移行
                    if (!TargetTask.EmptyTarget())
                    {
                        //攻撃次一連の開始
                        AttackProcessStart();
                    }
                    //新たに攻撃対象がいなかったら
                    //待機状態へ移行
                    else
                    {
                        // Marks the sequence as done for the parent and restores the parent's
                        // facing before idling.
                        IsFinishMove = true;
                        Dir = ParentPsychics.Dir;
                        DollSprite.PlayAnimation((int)eAnimID.PC1_R_doll_00_IdleStart);
                        State.SetState("Idle"); //次モーションへ
                    }
                }
                break;
        }

        //重力処理
        UpdatePhysics();        
    }
    #endregion
    #region 式人形の位置に帰ってきた際の状態
    /// <summary>
    /// 待機状態
    /// </summary>
    private void Func_IdleInit() { TargetObject = null; }
    /// <summary>
    /// 待機状態
    /// </summary>
    private void Func_Idle()
    {
        // Once IdleStart finishes, the loop animation is restarted every time it stops.
        if (!DollSprite.IsAnimating())
        {
            DollSprite.PlayAnimation((int)eAnimID.PC1_R_doll_00_Idle);
        }
    }
    #endregion
    #region 前面から出ていく
    private void Func_FrameOutInit()
    {
        // The update below pins the doll beside the parent every frame, at the parent's height.
        DollSprite.PlayAnimation((int)eAnimID.PC1_R_doll_10_AttackEnd, true);
    }
    private void Func_FrameOut()
    {
        ScreenPosition = GetShikiBasePosition();
        ZOffset = ParentPsychics.ZOffset;
        // Leaves the upward mode, so a later forward finish hits by location again.
        IsUpper = false;
    }
    #endregion
    #region ファニッシュ攻撃終了後に移動
    private void Func_TargetMoveInit()
    {
        //モーション
        DollSprite.PlayAnimation((int)eAnimID.PC1_R_doll_10_AttackStart, true);
    }
    private void Func_TargetMove()
    {
            // Like FrameOut, this pins the doll beside the parent at the parent's height on each
            // update.
            ScreenPosition = GetShikiBasePosition();
            ZOffset = ParentPsychics.ZOffset;
    }
    #endregion
    #region 全面に戻ってくる
    private void Func_UpperFrameInInit()
    {
        // Same jump setup as the end of Finish phase 0, including the count of 46 and coefficient
        // 0.75.
        DollEffectEntry(eAnimID.PC1_R_doll_11_AttackFinishJump);
        DollSprite.PlayAnimation((int)eAnimID.PC1_R_doll_11_AttackFinishJump, true);
        GravityCof = 0.75f;
        Gravity = BattleObject.SetCountGravity(46, GravityCof);

        Phase = 0;
        PhaseFrame = 0.0f;
    }
    private void Func_UpperFrameIn()
    {
        switch (Phase)
        {
            case 0: //重力演算
                // UpdatePhysicsUpper does not clamp the height at zero, so the rise is not cut
                // short if ZOffset starts at or below zero.
                UpdatePhysicsUpper();
                //モーション終了していたら次へ
                if (Gravity >= 0.0f)
                {
                    Shadow.SetShow(true);
                    Phase = 1;
                    DollSprite.PlayAnimation((int)eAnimID.PC1_R_doll_11_AttackFinishEnd);
                }
                break;
            case 1: //前まで移動→消滅
                // The fall uses the clamping UpdatePhysics, so the landing test below can be met
                // exactly at 0.
                UpdatePhysics();
                if (ZOffset <= 0.0f)
                {
                    TargetTask.RemoveTarget(TargetObject);
                    State.SetState("Return");
                }
                break;
        }
    }
    #endregion
    #endregion


    /// <summary>
    /// 演出フラグが立っていないエフェクトを列挙（見つけたら処理を終了する）
    /// </summary>
    private void DollEffectEntry(eAnimID inAnimID)
    {
        // Only the first idle task is used. The break after the entry stops further tasks from
        // also playing.
        foreach (DollEffectTask task in DollEffectList)
        {
            if (task.IsProcessIdle)
            {
                // Any ID other than the three attacks and the finish jump falls back to the Finish
                // effect.
                DollEffectTask.eEffectType type = DollEffectTask.eEffectType.Finish;
                switch (inAnimID)
                {
                    case eAnimID.PC1_R_doll_10_Attack1:
                        type = DollEffectTask.eEffectType.Attack01;
                        break;
                    case eAnimID.PC1_R_doll_10_Attack2:
                        type = DollEffectTask.eEffectType.Attack02;
                        break;
                    case eAnimID.PC1_R_doll_10_Attack3:
                        type = DollEffectTask.eEffectType.Attack03;
                        break;
                    case eAnimID.PC1_R_doll_11_AttackFinishJump:
                        type = DollEffectTask.eEffectType.Finish;
                        break;
                }

                //登録・再生
                DollEffectTask.EntryDollEffect(type, task);
                break;
            }
        }
    }
    /// <summary>
    /// ブラーのオンオフ
    /// </summary>
    private void SetBlur(bool inIsBlur)
    {
        // Turning blur on resets BlurFrame to 0, so UpdateBlur emits an afterimage on the very
        // next update.
        IsBlur = inIsBlur;
        if (IsBlur)
        {
            BlurFrame = 0.0f;
        }
    }
    /// <summary>
    /// ターゲットのチェック
    /// </summary>
    private bool VerifyTarget()
    {
        if (TargetTask.EmptyTarget())
        {
            return false;
        }

        // The head of the list is the current target. A non-BattleObject entry casts to null and
        // fails the comparison.
        BattleObject target = TargetTask.TargetList[0] as BattleObject;
        if (TargetObject != target)
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// 次のステートに移行
    /// </summary>
    private void GotoNextStatus()
    {
        //ターゲットがいなくなってたら帰還モーション
        if (TargetTask.EmptyTarget())
        {
            // An empty list always sends the doll home.
            State.SetState("Return");
            return;
        }

        IsFinishMove = false;
        //違うターゲットならトレス状態をスキップ
        BattleObject oldTarget = TargetObject;
        // The new head of the list becomes the target. GotoNextStatus is called after
        // RemoveTarget, so this is normally the next enemy.
        TargetObject = TargetTask.TargetList[0] as BattleObject;
        // The next approach lerps from the current position.
        StartPosition = ScreenPosition;
        // The same target continues the combo through Trace, which advances the counter. A
        // different target restarts from Attack1 through AttackMove.
        if (oldTarget == TargetObject)
        {
            State.SetState("Trace");
        }
        else
        {
            State.SetState("AttackMove");
        }
    }
    /// <summary>
    /// 演出を生成します
    /// </summary>
    private void EntryTeleportEffect(BattleEffectManager.eEffectType inEffectType)
    {
        // The Y rotation matches UpdatePosition: 0 for LEFT and 180 otherwise.
        UnityEngine.Vector2 pos = ScreenPosition;
        float angY = 0.0f;
        if (Dir != BattleObject.eBattleObjectDir.LEFT)
        {
            angY = 180.0f;
        }

        //演出を生成します
        BattleEffectObject.EntryEffect(inEffectType, pos, 47.0f, angY);
    }
    //式人形の位置を取得する
    private UnityEngine.Vector2 GetShikiBasePosition()
    {
        // Example: parent at (100, 200) facing RIGHT gives (148, 224). Facing LEFT gives (52,
        // 224).
        UnityEngine.Vector2 basePos = ParentPsychics.ScreenPosition;
        if (ParentPsychics.Dir == BattleObject.eBattleObjectDir.RIGHT)
        {
            basePos.x += BaseOffsetX;
        }
        else
        {
            basePos.x -= BaseOffsetX;
        }
        basePos.y += BaseOffsetY;
        return basePos;
    }
    //向きの更新
    private void SetLookDir(UnityEngine.Vector2 inTargetPos)
    {
        //右を向く
        if (inTargetPos.x > ScreenPosition.x)
        {
            // Strictly greater X faces right. An equal X, including the return target directly
            // above or below, faces left.
            Dir = BattleObject.eBattleObjectDir.RIGHT;
        }
        //左を向く
        else
        {
            Dir = BattleObject.eBattleObjectDir.LEFT;
        }
    }
    /// <summary>
    /// 物理演算（重力による移動）を行います
    /// 空中移動時は重力演算、地面に触れた際は移動処理を終了する
    /// </summary>
    private void UpdatePhysics()
    {
        // Frame-rate independent: values are authored per 1/60 s and scaled by 60 × deltaTime.
        // Example: Gravity -10 at dt 1/60 raises ZOffset by 10, and a coefficient of 0.75 then
        // makes Gravity -9.25.
        ZOffset -= Gravity * 60.0f * UnityEngine.Time.deltaTime;
        if (ZOffset > 0.0f)
        {
            Gravity += GravityCof * 60.0f * UnityEngine.Time.deltaTime;
            // Falling speed is capped at the shared object maximum.
            if (Gravity > BattleObject.cObjectGravityMax)
            {
                Gravity = BattleObject.cObjectGravityMax;
            }
        }
        else if (ZOffset < 0.0f)
        {
            // The height is clamped at the ground, but Gravity is not reset. The next lift must
            // assign a new Gravity.
            ZOffset = 0.0f;
        }
    }
    /// <summary>
    /// 物理演算（重力による移動）を行います
    /// 空中移動時は重力演算のみ行い、地面での停止は行わない
    /// </summary>
    private void UpdatePhysicsUpper()
    {
        // Same integration without the ground clamp. It is used only while rising in UpperFrameIn
        // phase 0.
        ZOffset -= Gravity * 60.0f * UnityEngine.Time.deltaTime;
        if (ZOffset > 0.0f)
        {
            Gravity += GravityCof * 60.0f * UnityEngine.Time.deltaTime;
            if (Gravity > BattleObject.cObjectGravityMax)
            {
                Gravity = BattleObject.cObjectGravityMax;
            }
        }
    }
    /// <summary>
    /// 位置情報の更新
    /// </summary>
    private void UpdatePosition()
    {
        float angY = 0.0f;
        if (Dir != BattleObject.eBattleObjectDir.LEFT)
        {
            angY = 180.0f;
        }
        // LEFT uses the sprite unrotated; any other direction mirrors it by turning 180° about Y.
        DollSprite.transform.rotation = UnityEngine.Quaternion.Euler(0, angY, 0);

        UnityEngine.Vector2 adjustPos = ScreenPosition;

        //ターゲットがいなければ自身の位置、いればターゲットの手前に描画
        if (TargetObject == null)
        {
            // Without a target, priority comes from the doll's ground position. Because
            // ScreenPosition.y was pinned to the target's row during attacks, sorting stays
            // consistent with the target.
            DollSprite.Priority = BattleObject.CalcDrawPriority(adjustPos);
        }
        else
        {
            // Slightly below the target's value, which the code's own comment treats as in front
            // of the target.
            DollSprite.Priority = TargetObject.Priority - 0.0001f;
        }

        // Height is applied after the priority is chosen, so jumping never changes the draw order.
        adjustPos.y -= ZOffset;
        Priority = DollSprite.Priority;
        DrawPosition = adjustPos;
        DollSprite.transform.position = CalcCamera.ScreenToGlobal(adjustPos, DollSprite.Priority);
        // The shadow is placed at the ground position, not the drawn one.
        Shadow.UpdateShadow(ScreenPosition);
    }
    /// <summary>
    /// 残像を動かす
    /// </summary>
    private void UpdateBlur()
    {
        // Runs only while blur is on. An afterimage is requested from the parent at most once per
        // 1/60 s.
        if (!IsBlur){return;}
        BlurFrame -= UnityEngine.Time.deltaTime;
        if (BlurFrame <= 0.0f)
        {
            BlurFrame = 1.0f / 60.0f;
            ParentPsychics.SetBlurEffect(DollSprite);
        }
    }


    #region 次元変化演出
    /// <summary>
    /// 次元変化のエフェクト
    /// </summary>
    public void ChangeDimensionEffect()
    {
        // SetDimensionEffect may have swapped in ColorMaskMaterial, so DollMaterial is reattached
        // before its shader is changed.
        SpriteMesh mesh = DollSprite.Sprite.spriteMesh as SpriteMesh;

        //アタッチしていたマテリアルを戻す
        mesh.material = DollMaterial;

        #region マテリアルパラメータを反映させる
        DollMaterial.shader = BattleManager.GetBattleManager.TextShaderMaterial.shader;
        // The doll is drawn at half opacity while the effect runs.
        DollSprite.Sprite.Color = new UnityEngine.Color(1.0f, 1.0f, 1.0f, 0.5f);
        DollSprite.Sprite.SuperPauseAnim();
        #endregion
    }
    /// <summary>
    /// 次元変化演出の更新
    /// </summary>
    public void UpdateChangeDimensionEffect(int inFlashCount, float inSmoothFlash)
    {
        //シェーダのオンオフ
        if (inFlashCount % 2 == 0)
        {
            // An even flash count shows the normal shader and an odd count the effect shader.
            // Example: count 3 uses the effect shader.
            DollMaterial.shader = BaseShader;
        }
        else
        {
            DollMaterial.shader = BattleManager.GetBattleManager.TextShaderMaterial.shader;
        }

        //補完値をブレンドカラーに反映させる
        DollSprite.Color = new UnityEngine.Color(1.0f, 1.0f, 1.0f, inSmoothFlash);
    }

    /// <summary>
    /// 次元変化演出：残像生成
    /// </summary>
    public void SetDimensionEffect(UnityEngine.Color inBlurColor)
    {
        // The color mask needs the sprite's current texture, because it replaces the material that
        // held it.
        SpriteMesh mesh = DollSprite.Sprite.spriteMesh as SpriteMesh;

        //カラーマスクのセット
        ColorMaskMaterial.mainTexture = mesh.texture;
        // Sets the per-doll tint on the copied material from the constructor.
        ColorMaskMaterial.SetColor("_Color", inBlurColor);

        //マテリアルを上記のものに差し替え
        mesh.material = ColorMaskMaterial;

        //ブラー中に設定
        SetBlur(true);
    }
    #endregion



    #region オーバーライド
    #region テクスチャの解放
    /// <summary>
    /// テクスチャ・マテリアルの解放
    /// </summary>
    public void ReleaseTexture()
    {
        // The sprite is removed from the time-stop list before it is deleted.
        BattleUtility.RemoveTimeStopSprite(DollSprite.Sprite);
        DollSprite.DeleteSprite();
        DollSprite = null;

        Shadow.ReleaseShadow();
        Shadow = null;

        // After this call the sprite, shadow, materials and effect list are null. DoFinishTask and
        // UpdateTask dereference them, so nothing may run on this instance afterwards.
        DollMaterial.mainTexture = null;
        DollMaterial = null;

        ColorMaskMaterial.mainTexture = null;
        ColorMaskMaterial = null;

        BaseShader = null;

        // Each effect task releases its own resources before the array is dropped.
        for (int i = 0; i < cDollEffectNum; i++)
        {
            DollEffectList[i].ReleaseTexture();
        }
        DollEffectList = null;
    }
    #endregion
    #region タスク処理呼び出し
    /// <summary>
    /// Entry point for a new launch. It places and shows the doll, picks the first target and
    /// starts FirstMove.
    /// </summary>
    public void ProcessStart(UnityEngine.Vector2 inBasePosition, BattleObject.eBattleObjectDir inDir, float inZOffset)
    {
        //参照位置を生成
        UnityEngine.Vector2 settingPos = inBasePosition;

        //アクティブにする
        DollSprite.SetActive(true);

        //向いている方向から式人形の前後にズラして設定
        if (inDir == BattleObject.eBattleObjectDir.RIGHT)
        {
            // Shifts the start along X by StartOffsetX, mirrored by facing.
            settingPos.x -= StartOffsetX;
        }
        else
        {
            settingPos.x += StartOffsetX;
        }

        //向いている方向を適用
        Dir = inDir;

        //スクリーン座標を設定
        ScreenPosition = settingPos;
        StartPosition = ScreenPosition;
        // Example: an inZOffset of 10 starts the doll at height 82. FirstMove then blends this
        // StartZOffset toward the target's height.
        StartZOffset = ZOffset = inZOffset + StartOffsetY;

        // Clears any Gravity left from an earlier run before the doll becomes visible.
        Gravity = 0.0f;

        //位置情報の更新（反映）
        UpdatePosition();

        // UpdatePosition runs before showing, so the first visible frame is already at the start
        // position.
        DollSprite.SetShow(true);
        Shadow.SetShow(true);

        //ターゲットはクリアする
        TargetObject = null;


        //対象がいたら移動元へと変更
        if (!TargetTask.EmptyTarget())
        {
            // Only the head of the target list is used. FirstMove returns home if the list is
            // empty.
            TargetObject = TargetTask.TargetList[0] as BattleObject;
        }
        IsFinishMove = false;
        State.SetState("FirstMove"); //次モーションへ

    }
    public void ProcessEnd()
    {
        // Ends this task through the base class.
        RemoveTask();
    }

    /// <summary>
    /// 前からフレームアウトする状態に移行
    /// </summary>
    public void FrameOutProcessStart()
    {
        // Enters FrameOut, which keeps the doll pinned beside the parent.
        State.SetState("FrameOut");
    }
    /// <summary>
    /// 攻撃開始
    /// </summary>
    public void AttackProcessStart()
    {
        // Clears the old target first, so an empty list leaves TargetObject null.
        TargetObject = null;
        //対象がいたら移動元へと変更
        if (!TargetTask.EmptyTarget())
        {
            TargetObject = TargetTask.TargetList[0] as BattleObject;
        }
        // The approach begins from the current position, for example the base position reached at
        // the end of Return.
        StartPosition = ScreenPosition;
        IsFinishMove = false;
        // Stops any afterimages left from a dimension effect before moving.
        SetBlur(false);
        State.SetState("AttackMove");
    }
    /// <summary>
    /// 攻撃後の移動
    /// </summary>
    public void MoveProcessStart()
    {
        // Enters TargetMove, which keeps the doll pinned beside the parent.
        StartPosition = ScreenPosition;
        IsFinishMove = false;
        State.SetState("TargetMove");
    }
    /// <summary>
    /// フレームエフェクトを考慮した全面にある状態に設定する
    /// </summary>
    public void SetUpperState(UnityEngine.Vector2 inStartPosition)
    {
        // Places the doll at the given point at the parent's height and draws it there at once.
        ScreenPosition = inStartPosition;
        ZOffset = ParentPsychics.ZOffset;
        UpdatePosition();
        Shadow.SetShow(false);
        // Clears the state, so no state function runs until StartUpperState or another call sets
        // one.
        State.SetState(null);
    }
    /// <summary>
    /// 全面状態ようの動作を開始する
    /// </summary>
    public void StartUpperState()
    {
        // IsUpper stays true through the following Return and any later finish until FrameOut
        // clears it. A finish while true uses the direct-hit branch.
        State.SetState("UpperFrameIn");
        IsUpper = true;
    }
    /// <summary>
    /// タスク処理
    /// </summary>
    public override void UpdateTask()
    {
        //ステート処理
        State.Update();

        //位置情報の更新
        UpdatePosition();

        //ブラー演算
        UpdateBlur();
    }
    /// <summary>
    /// 描画オフ
    /// </summary>
    public override void DoFinishTask()
    {
        #region マテリアルパラメータを戻す
        // Undoes any dimension or color-mask effect so the sprite is back on its own material,
        // shader and white colour for the next launch.
        SpriteMesh mesh = DollSprite.Sprite.spriteMesh as SpriteMesh;
        mesh.material = DollMaterial;
        DollMaterial.shader = BaseShader;
        DollSprite.Sprite.Color = UnityEngine.Color.white;
        #endregion

        //ブラー中断
        SetBlur(false);

        // Inactive and hidden, matching the state after construction. ProcessStart reverses this.
        DollSprite.SetShow(false);
        DollSprite.SetActive(false);
        Shadow.SetShow(false);
    }
    #endregion
    #endregion
    /// <summary>
    /// 超特殊攻撃を設定する
    /// </summary>
    public void SetSpecial(bool inIsSpecial)
    {
        if (inIsSpecial)
        {
            // The doll is snapped beside the parent.
            ScreenPosition = GetShikiBasePosition();
            //再生中のモーションがあれば切り替えて非表示にする
            if (DollSprite.Sprite.GetCurAnim().HasAnimation)
            {
                DollSprite.PlayAnimation((int)eAnimID.PC1_R_doll_00_IdleStart);
                DollSprite.SetShow(false);
            }
            //ステートを消去する
            State.SetState(null);
            //親の向きを設定
            Dir = ParentPsychics.Dir;
        }
        else
        {
            // Turning the special mode off resumes idling and shows the sprite again.
            State.SetState("Idle");
            DollSprite.SetShow(true);
        }
    }
}
