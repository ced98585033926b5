/*
 * Runs a held "repeat"-touch attack on one enemy as a per-frame task driven by a three-step state
 * machine: a start body animation, a loop that waits for enough touch input, then a burst that
 * hits the target every frame. GetIsBootPsychic(true) must pick the target before DoInitTask
 * starts the effect sprites, the ray task and the first state. Each UpdateTask frame first checks
 * the end conditions, then drains psychic power while bursting, turns the player toward the
 * target, runs the current state and moves the sprites onto the target. IdleFrame is the one timer
 * every state shares: each state refills it while the input stays on the target and runs it down
 * otherwise. DoFinishTask undoes what DoInitTask set up, and ReleaseTexture frees the sprites for
 * good.
 */
using System;
using UnityEngine;

public class Frostbiten : PsychicsBase
{
    /// <summary>
    /// Burst adds P_STUN_00 to its hits once ComboCount reaches this value (4, 5, ...); at 0 to 3
    /// it sets None.
    /// </summary>
    private const int cCheckBadComboCount = 4;
    private const int ConvergentEffectNum = 16;

    // 値定義
    private const float cIdleSetFrame = 1.0f;   // リセットフレーム
    /// <summary>
    /// Loop adds up this many seconds of on-target input in RubFrame before it switches to Burst.
    /// RubFrame is not cleared when the input leaves, so short gaps only pause the count.
    /// </summary>
    private const float cCheckRubFrame = 0.25f;
    /// <summary>
    /// Passed to EntryConvergentAlphaEffect as the speed of each ray.
    /// </summary>
    private const float cRaySpeed = 9.0f;
    /// <summary>
    /// UpdateConvergent passes this value negated, so it is a per-step decrease in the ray's alpha.
    /// </summary>
    private const float cRayAddAlpha = 1.0f / 31.0f;

    /// <summary>
    /// Animation indices within the "Hold" sprite prefab. The Ray values mark the range that
    /// UpdateConvergent picks from.
    /// </summary>
    private enum eAnimID
    {
        BodyStart = 15,
        BodyLoop = 16,
        BodyLoopBurst = 18,
        BodeEnd = 23,

        Snow = 17,

        RayStart = 19,
        RayEnd = 22,
    };

    public Frostbiten( BattleBadge inParentBadge) :
        base("HolyLight", inParentBadge)
    {
        // 固有の設定
        this.PsychicAction = BattleBadge.eActionType.PSYCHICS_FLOAT;

        // Registers the Repeat command for this badge's slot. CheckEnemyAccess accepts only the
        // REPEAT touch command.
        this.PlayerObject.BattleTouch.SetTouchEnableCommand(ParentBadge.Slot, BattleTouch.eEtcCommandType.Repeat);

        // テクスチャ生成
        SpritePrefab prefab = BattleManager.GetBattleManager.BattlePrefab;
        SpritePrefab.PrefabInfo info = prefab.AddSpritePrefab("Hold", "Player/psychics/BtlPsy_Hold");
        this.ParentBadge.CreateBadgeSprite(info);

        //==============================================================
        this.ConvergentTask = new ConvergentEffectTask(null, info, ConvergentEffectNum, 24);  // 限界枚数24枚

        // The body and snow sprites start hidden and inactive. They are added to the time-stop
        // list here, and ReleaseTexture removes them from it.
        this.BodySprite = new AnimSprite(info.CreateSprite(Vector3.zero));
        this.BodySprite.Hide(true);
        this.BodySprite.SetActive(false);
        BattleUtility.AddTimeStopSprite(this.BodySprite.Sprite);

        this.SnowSprite = new AnimSprite(info.CreateSprite(Vector3.zero));
        this.SnowSprite.Hide(true);
        this.SnowSprite.SetActive(false);
        BattleUtility.AddTimeStopSprite(this.SnowSprite.Sprite);

        // The states only move forward, Start to Loop to Burst. DoInitTask always re-enters at
        // Start.
        this.State.Add(new StateFuncs.StateFuncBase("Start",
            new StateFuncs.dStateFunc(this.Func_Start), null));
        this.State.Add(new StateFuncs.StateFuncBase("Loop",
            new StateFuncs.dStateFunc(this.Func_Loop), null));
        this.State.Add(new StateFuncs.StateFuncBase("Burst",
            new StateFuncs.dStateFunc(this.Func_Burst), null));
    }

    //==========================================================================
    #region parameter
    private float IdleFrame
    {
        get;
        set;
    }
    private float RubFrame
    {
        get;
        set;
    }
    private bool IsLoopAnim
    {
        get;
        set;
    }
    private BattleObject TargetObject
    {
        get;
        set;
    }
    private ConvergentEffectTask ConvergentTask
    {
        get;
        set;
    }
    private AnimSprite BodySprite
    {
        get;
        set;
    }
    private AnimSprite SnowSprite
    {
        get;
        set;
    }
    #endregion

    /// <summary>
    /// This nulls both sprites and the ray task, so no init, update or finish call may follow it.
    /// </summary>
    public override void ReleaseTexture()
    {
        BattleUtility.RemoveTimeStopSprite(this.BodySprite.Sprite);
        this.BodySprite.DeleteSprite();
        this.BodySprite = null;

        BattleUtility.RemoveTimeStopSprite(this.SnowSprite.Sprite);
        this.SnowSprite.DeleteSprite();
        this.SnowSprite = null;

        this.ConvergentTask.ReleaseTexture();
        this.ConvergentTask = null;
    }

    //==========================================================================
    #region state

    private void Func_Start()
    {
        // CheckEnemyAccess returns null for any other command or non-enemy, and null never equals
        // the chosen target, so every such frame takes time off IdleFrame.
        if(CheckEnemyAccess() == this.TargetObject)
        {   //持続
            this.IdleFrame = cIdleSetFrame;
        }
        else
        {
            this.IdleFrame -= Time.deltaTime;
        }

        // Waits for the BodyStart animation that DoInitTask played to stop. Only then does it move
        // on.
        if(this.BodySprite.IsAnimating() == false)
        {
            this.RubFrame = 0;

            this.BodySprite.PlayAnimation((int)eAnimID.BodyLoop);
            // DoFinishTask plays the end animation only when this flag is set, that is, only when
            // this step was reached.
            this.IsLoopAnim = true;

            this.State.SetState("Loop");
        }
    }
    private void Func_Loop()
    {
        if (CheckEnemyAccess() == this.TargetObject)
        {   //持続
            this.IdleFrame = cIdleSetFrame;

            //--------------------------------------------------
            {   //なでなで
                this.RubFrame += Time.deltaTime;
            }
        }
        else
        {
            this.IdleFrame -= Time.deltaTime;
        }

        // Example at 60 fps: 15 on-target frames give 15 × 1/60 = 0.25 s, which meets the
        // threshold on the fifteenth frame.
        if (this.RubFrame >= cCheckRubFrame)
        {   //発射
            this.BodySprite.PlayAnimation((int)eAnimID.BodyLoopBurst);

            this.SnowSprite.SetActive(true);
            this.SnowSprite.SetShow(true);
            this.SnowSprite.PlayAnimation((int)eAnimID.Snow, true);

            this.State.SetState("Burst");
        }
    }
    private void Func_Burst()
    {
        if (CheckEnemyAccess() == this.TargetObject)
        {   //持続
            this.IdleFrame = cIdleSetFrame;
        }
        else
        {
            this.IdleFrame -= Time.deltaTime;
        }

        // Promote
        if(this.ComboCount >= cCheckBadComboCount)
        {
            // Re-evaluated every Burst frame, so the status follows ComboCount as it changes.
            this.AttackParam.AdditionalType = DamageParam.eAdditionalStatus.P_STUN_00;
        }
        else
        {
            this.AttackParam.AdditionalType = DamageParam.eAdditionalStatus.None;
        }

        // Deals damage on every Burst frame at the target's current draw position.
        PsychicUtility.DamageDirect(this, this.TargetObject, DamageParam.eDamageID.ICEHOLD_R, this.TargetObject.DrawPosition);


        // Adds one new ray per Burst frame.
        this.UpdateConvergent();

        //--------------------------------------------------
        // 持続
        this.ParentBadge.UseFlash();
    }
    #endregion

    //==========================================================================
    #region Update
    private void UpdatePosition()
    {
        // Anchors the sprites at the target's draw position, raised by its MarkOffset.y. Each
        // sprite gets a slightly different depth priority from the target's, so the layering order
        // stays fixed.
        Vector2 pos = this.TargetObject.DrawPosition;
        float pri = this.TargetObject.Priority;
        pos.y += this.TargetObject.MarkOffset.y;

        this.BodySprite.transform.position =
            CalcCamera.ScreenToGlobal(
                pos, pri - 0.0001f);
        this.SnowSprite.transform.position =
            CalcCamera.ScreenToGlobal(
                pos, pri - 0.0002f);
    }

    private void UpdateConvergent()
    {
        // Unity's integer Random.Range excludes its maximum, so idx is 19, 20 or 21.
        int idx = UnityEngine.Random.Range((int)eAnimID.RayStart, (int)eAnimID.RayEnd);

        Vector2 offset = Vector2.zero;
        offset.y += this.TargetObject.MarkOffset.y;
        this.ConvergentTask.EntryConvergentAlphaEffect(
            idx, offset, Frostbiten.cRaySpeed, 0.0f, 1.0f, (-Frostbiten.cRayAddAlpha), 0.0f, -0.0002f);
    }
    #endregion

    //==========================================================================
    #region Task

    public override void UpdateTask()
    {
        // Ends on cancel, or once IdleFrame has run down.
        if (this.GetIsCancelPsychics() || this.IdleFrame <= 0.0f)
        {
            this.RemoveTask();
            return;
        }

        if (this.State.GetStateName() == "Burst")
        {
            // At 60 fps, 60 × deltaTime is about 1 unit per frame. A zero result ends the task,
            // but there is no return, so the look direction, state and position still update this
            // frame.
            if(this.ParentBadge.UsePsychics(60.0f * Time.deltaTime) == 0.0f)
            {
                this.RemoveTask();
            }
        }
        

        // Needs TargetObject, which GetIsBootPsychic(true) sets.
        this.PlayerObject.SetLookDir(this.TargetObject.DrawPosition);

        this.State.Update();

        this.UpdatePosition();
    }

    public override void DoInitTask()
    {
        // Keeps the handle so DoFinishTask can release exactly this use.
        this.PsychicsHandle = this.PlayerObject.SetUsePsychics();
        
        //==============================================================
        this.ConvergentTask.SetTargetObject(this.TargetObject);
        // The target is given to the ray task before its request, so rays have a target from their
        // first frame.
        this.ConvergentTask.EntryRequestTask();

        //==============================================================
        this.IdleFrame = cIdleSetFrame;

        // Zeroes the rub total so each activation needs a fresh 0.25 s of input.
        this.RubFrame = 0.0f;

        this.IsLoopAnim = false;
        this.BodySprite.SetActive(true);
        this.BodySprite.SetShow(true);
        this.BodySprite.PlayAnimation((int)eAnimID.BodyStart, true);

        
        // Places the sprites before the sound so the sound plays at the target-aligned position.
        this.UpdatePosition();

        // 呼出し音
        BattleUtility.BattlePlaySE3D(SoundManager.eSELabel.SE_psy_icehold_boot01_01, this.BodySprite.Position);

        
        this.State.SetState("Start");
    }

    public override void DoFinishTask()
    {
        this.PlayerObject.UnSetUsePsychics(this.PsychicsHandle);

        this.ConvergentTask.RemoveRequestTask();

        this.SnowSprite.Hide(true);
        this.SnowSprite.SetActive(false);

        // When Loop was never reached, the body keeps whatever animation it was playing.
        if(this.IsLoopAnim)
        {
            this.BodySprite.PlayAnimation((int)eAnimID.BodeEnd);
        }
    }

    /// <summary>
    /// With inIsBoot false this only reports whether a valid enemy is being touched. With true it
    /// also picks that enemy as the target.
    /// </summary>
    public override bool GetIsBootPsychic(bool inIsBoot)
    {
        BattleObject hit_object = this.CheckEnemyAccess();
        if(hit_object == null)
        {return false;}
        
        //==============================================================
        if(inIsBoot == true)
        {
            this.TargetObject = hit_object;
        }

        return true;
    }

    /// <summary>
    /// Returns the enemy from TouchReleaseObject only while the touch command is REPEAT. Returns
    /// null for another command, no object, or a non-enemy.
    /// </summary>
    private BattleObject CheckEnemyAccess()
    {
        {
            if (PlayerObject.BattleTouch.TouchCommand != BattleTouch.eTouchCommand.REPEAT)
            {
                return null;
            }

            BattleObject rub_target = PlayerObject.BattleTouch.TouchReleaseObject;
            if (rub_target == null)
            {
                return null;
            }

            // ターゲットが敵じゃない??
            if (rub_target.Type != BattleObject.eBattleObjectType.ENEMY)
            {
                return null;
            }

            return rub_target;
        }
    }
    #endregion
}
