/*
 * Runs a drag-and-hold beam attack on one enemy through the states Start, Loop and Burst, with
 * GetIsBootPsychic(true) choosing the target beforehand. In Start the beam begins and on-target
 * drag time is added up. In Loop a focus value (PintValue) rises to its maximum, which shrinks and
 * brightens two circle sprites until a flare triggers Burst. In Burst the target is damaged every
 * frame while psychic power drains. UpdateTask ties the frame together: it checks the end
 * conditions, drains power, runs the current state, then repositions and recolours the circles
 * from PintValue. A ConvergentEffectTask draws the particles and lights that converge on the
 * target, and DelegateEntryFunc turns each particle as it is created.
 */
using System;
using UnityEngine;

public class HolyLight : PsychicsBase
{
    /// <summary>
    /// Burst adds P_DN_ATK_00 once ComboCount reaches this value (8 or more); below that it sets
    /// None.
    /// </summary>
    private const int cCheckBadComboCount = 8;
    private const int ConvergentEffectNum = 12;

    // 値定義
    private const float cConvergentDelayFrame = 0.11666667f;

    /// <summary>
    /// Only 1/12 s of grace: when the drag leaves the target, IdleFrame empties after about 5
    /// frames at 60 fps and the task ends. The same value also sets the light emission interval in
    /// UpdateConvergent.
    /// </summary>
    private const float cIdleSetFrame = (1.0f / 12.0f);     // リセットフレーム
    /// <summary>
    /// Seconds of on-target drag that Start adds up before it moves to Loop.
    /// </summary>
    private const float cCheckPushFrame = 0.5f;

    private const float cSetEffectDelayStart = (2.0f / 12.0f);     // エフェクト出し

    private const float cConvergentLength = 192.0f;
    private const float cConvergentSpeed = 4.5f;
    private const float cConvergentAccel = 0.75f;

    /// <summary>
    /// The rate at which PintValue rises per second in Loop, and also the scale factor in
    /// UpdatePosition.
    /// </summary>
    private const float cPintParam = 1.5f;
    /// <summary>
    /// PintValue is clamped here. Reaching it triggers Burst: rising at 1.5 per second from 0, it
    /// takes 1/3 s.
    /// </summary>
    private const float cPintValueMax = cCheckPushFrame;

    // タスク定義
    private enum eAnimID
    {
        /// <summary>
        /// Animation indices within the "Hold" sprite prefab. Both circles play CIRCLE_SMALL.
        /// </summary>
        CIRCLE_SMALL = 1,
        FLARE_SMALL = 3,
        LIGHT = 4,
        PARTICLE = 5,
    };

    public HolyLight( BattleBadge inParentBadge) :
        base("HolyLight", inParentBadge)
    {
        // 固有の設定
        this.PsychicAction = BattleBadge.eActionType.PSYCHICS_FLOAT;

        // テクスチャ生成
        SpritePrefab prefab = BattleManager.GetBattleManager.BattlePrefab;
        SpritePrefab.PrefabInfo info = prefab.AddSpritePrefab("Hold", "Player/psychics/BtlPsy_Hold");
        this.ParentBadge.CreateBadgeSprite(info);

        //==============================================================
        // ビームタスク
        this.ConvergentTask = new ConvergentEffectTask(null, info, ConvergentEffectNum, 16);
        // Lets this class adjust each ray the task creates; see DelegateEntryFunc.
        this.ConvergentTask.EntryDelegate = this.DelegateEntryFunc;


        //==============================================================
        this.CircleFront = new AnimSprite(info.CreateSprite(Vector3.zero));
        this.CircleFront.Hide(true);
        this.CircleFront.SetActive(false);
        BattleUtility.AddTimeStopSprite(this.CircleFront.Sprite);

        this.CircleBack = new AnimSprite(info.CreateSprite(Vector3.zero));
        this.CircleBack.Hide(true);
        this.CircleBack.SetActive(false);
        BattleUtility.AddTimeStopSprite(this.CircleBack.Sprite);

        this.FlareEffect = new AnimSprite(info.CreateSprite(Vector3.zero));
        this.FlareEffect.Hide(true);
        this.FlareEffect.SetActive(false);
        BattleUtility.AddTimeStopSprite(this.FlareEffect.Sprite);


        //////////////////////////////////////////////////////////////////////////
        // Init State
        this.State.Add(new StateFuncs.StateFuncBase("Start",
            new StateFuncs.dStateFunc(this.Func_Start), null));
        this.State.Add(new StateFuncs.StateFuncBase("Loop",
            new StateFuncs.dStateFunc(this.Func_Loop), null));
        this.State.Add(new StateFuncs.StateFuncBase("Burst",
            new StateFuncs.dStateFunc(this.Func_Burst), null));
    }

    //==========================================================================
    #region parameter

    private float PintValue
    {
        get;
        set;
    }

    private float IdleFrame
    {
        get;
        set;
    }
    private float PushFrame
    {
        get;
        set;
    }
    private float EffectDelay
    {
        get;
        set;
    }

    private float ConvergentDelay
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

    private AnimSprite CircleFront
    {
        get;
        set;
    }

    private AnimSprite CircleBack
    {
        get;
        set;
    }

    private AnimSprite FlareEffect
    {
        get;
        set;
    }

    private SoundObject HoldSE
    {
        get;
        set;
    }

    #endregion

    /// <summary>
    /// Nulls every sprite and the ray task, so nothing may run on this instance afterwards.
    /// </summary>
    public override void ReleaseTexture()
    {
        BattleUtility.RemoveTimeStopSprite(this.CircleFront.Sprite);
        this.CircleFront.DeleteSprite();
        this.CircleFront = null;

        BattleUtility.RemoveTimeStopSprite(this.CircleBack.Sprite);
        this.CircleBack.DeleteSprite();
        this.CircleBack = null;

        BattleUtility.RemoveTimeStopSprite(this.FlareEffect.Sprite);
        this.FlareEffect.DeleteSprite();
        this.FlareEffect = null;


        this.ConvergentTask.ReleaseTexture();
        this.ConvergentTask = null;
    }

    //==========================================================================
    #region state

    private void Func_Start()
    {

        // Any frame where CheckEnemyAccess does not return the chosen target takes time off
        // IdleFrame; with the 1/12 s reset, even a short slip ends the task.
        if (CheckEnemyAccess() == this.TargetObject)
        {   //持続
            this.IdleFrame = cIdleSetFrame;
            //--------------------------------------------------

            {   //引っ張り中
                // PushFrame is never reduced, so the 0.5 s can be built up across several touches.
                this.PushFrame += Time.deltaTime;
            }
        }
        else
        {
            this.IdleFrame -= Time.deltaTime;
        }

        // The switch happens at the end of this frame's logic, and this frame's beam update still
        // runs.
        if (this.PushFrame >= cCheckPushFrame)
        {   // ポインタを引っ張った
            this.State.SetState("Loop");
        }

        // 光線開始
        this.UpdateConvergent(true);
    }
    private void Func_Loop()
    {
        if (CheckEnemyAccess() == this.TargetObject)
        {   //持続
            this.IdleFrame = cIdleSetFrame;
        }
        else
        {
            this.IdleFrame -= Time.deltaTime;
        }


        // PintValue grows over time, whether or not the drag is on target.
        this.PintValue += cPintParam * Time.deltaTime;
        if(this.PintValue >= cPintValueMax)
        {
            // Clamped so UpdatePosition's scale and alpha reach their final values exactly.
            this.PintValue = cPintValueMax;

            this.FlareEffect.SetActive(true);
            this.FlareEffect.SetShow(true);
            this.FlareEffect.PlayAnimation((int)eAnimID.FLARE_SMALL, true);
            // The sound plays at the front circle, which UpdatePosition keeps on the target.
            BattleUtility.BattlePlaySE3D(SoundManager.eSELabel.SE_psy_opticalhold01_02, this.CircleFront.Position);
        
            this.State.SetState("Burst");
        }

        // 光線維持
        this.UpdateConvergent(true);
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

        // Re-evaluated every Burst frame, so the added status follows ComboCount.
        if (ComboCount >= cCheckBadComboCount)
        {
            AttackParam.AdditionalType = DamageParam.eAdditionalStatus.P_DN_ATK_00;
        }
        else
        {
            AttackParam.AdditionalType = DamageParam.eAdditionalStatus.None;
        }

        // Deals damage every Burst frame. No beam update runs here, so converging effects stop
        // spawning once bursting.
        PsychicUtility.DamageDirect(this, TargetObject, DamageParam.eDamageID.OPTHOLD_P, TargetObject.DrawPosition);


        //--------------------------------------------------
        this.ParentBadge.UseFlash();
    }


    #endregion

    //==========================================================================
    #region Update
    private void UpdatePosition()
    {
        // Both circles and the flare sit at the target's draw position, raised by MarkOffset.y.
        Vector2 pos = this.TargetObject.DrawPosition;
        float pri = this.TargetObject.Priority;
        pos.y += this.TargetObject.MarkOffset.y;

        // front
        float scale = cPintParam * (cPintParam - this.PintValue);
        // Front alpha is 0.75 × PintValue²: 0 at the start, 0.1875 at the maximum 0.5.
        Color col = new Color(1.0f, 1.0f, 1.0f, cConvergentAccel * (this.PintValue * this.PintValue));
        ((SpriteRoot)this.CircleFront.Sprite).Color = col;

        this.CircleFront.transform.localScale = new Vector3(
            scale, scale, 1.0f);
        this.CircleFront.transform.position =
            CalcCamera.ScreenToGlobal(
                pos, pri - 0.0001f);


        // back
        scale = cPintParam * (cPintValueMax + this.PintValue);
        // Back alpha is 0.5 × PintValue²: 0 at 0, 0.125 at 0.5.
        col = new Color(1.0f, 1.0f, 1.0f, cCheckPushFrame * (this.PintValue * this.PintValue));
        ((SpriteRoot)this.CircleBack.Sprite).Color = col;

        this.CircleBack.transform.localScale = new Vector3(
            scale, scale, 1.0f);
        this.CircleBack.transform.position =
            CalcCamera.ScreenToGlobal(
                pos, pri + 0.0002f);

        // flare
        if (this.FlareEffect.IsShow() == true)
        {
            // The flare is positioned only while it is shown, which starts at the switch to Burst.
            this.FlareEffect.transform.position =
            CalcCamera.ScreenToGlobal(
                pos, pri - 0.0002f);
        }
    }

    /// <summary>
    /// Runs two countdowns. Since DoInitTask zeroes both delays, a particle and a light are both
    /// emitted on the first frame. After that a particle comes every cConvergentDelayFrame, and a
    /// light comes every 1/12 s when isHalf is true or every 2/12 s when it is false.
    /// </summary>
    private void UpdateConvergent(bool isHalf)
    {
        // The delay is decremented before the check, so frame time carries over and the spacing
        // holds on average.
        this.ConvergentDelay -= Time.deltaTime;

        Vector2 offset = new Vector2(0.0f, this.TargetObject.MarkOffset.y);
        if (this.ConvergentDelay <= 0.0f)
        {
            this.ConvergentDelay = cConvergentDelayFrame;
            ConvergentTask.EntryConvergentEffect(
                (int)eAnimID.PARTICLE,
                offset,
                HolyLight.cConvergentSpeed, HolyLight.cConvergentAccel, HolyLight.cConvergentLength,
                -0.0002f);
        }

        // 光線側から発生するエフェクト
        this.EffectDelay -= Time.deltaTime;
        if (this.EffectDelay <= 0.0f)
        {
            if (isHalf == true)
            {
                this.EffectDelay = cIdleSetFrame;
            }
            else
            {
                this.EffectDelay = HolyLight.cSetEffectDelayStart;
            }
            ConvergentTask.EntryConvergentEffect((int)eAnimID.LIGHT, new Vector2(0.0f, this.TargetObject.MarkOffset.y), -0.0001f);
        }
    }

    /// <summary>
    /// Receives each new ray from the task. Particle rays are turned 90 degrees about z on top of
    /// their current rotation; all other animations keep their rotation.
    /// </summary>
    private void DelegateEntryFunc(ConvergentEffectTask.ConvergentRay inLight)
    {
        float offset = 0.0f;

        // Particle
        AnimSprite obj = inLight.EffectSprite;
        if (obj.CurAnimIndex == (int)eAnimID.PARTICLE)
        {
            offset = 90.0f;
        }

        if (offset > 0.0f)
        {
            Vector3 angle = obj.transform.rotation.eulerAngles;
            angle.z += offset;

            obj.transform.rotation = Quaternion.Euler(angle);
        }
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

        if(this.State.GetStateName() == "Burst")
        {
            // At 60 fps this drains about 1 unit per frame. A zero result ends the task, but
            // execution continues, so this frame's state and position updates still run.
            if(this.ParentBadge.UsePsychics(60.0f * Time.deltaTime) == 0.0f)
            {
                this.RemoveTask();
            }
        }

        // Uses TargetObject, which GetIsBootPsychic(true) set.
        this.PlayerObject.SetLookDir(this.TargetObject.DrawPosition);

        this.State.Update();

        this.UpdatePosition();
    }

    public override void DoInitTask()
    {
        this.PsychicsHandle = this.PlayerObject.SetUsePsychics();
        // The target is given to the ray task before its request, so emitted effects converge on
        // it.
        this.ConvergentTask.SetTargetObject(this.TargetObject);
        this.ConvergentTask.EntryRequestTask();

        this.IdleFrame = cIdleSetFrame;
        this.PushFrame = 0.0f;
        
        this.PintValue = 0.0f;
        
        // Zero delays make UpdateConvergent emit on the very first Start frame.
        this.EffectDelay = 0.0f;
        this.ConvergentDelay = 0.0f;

        this.CircleFront.SetActive(true);
        this.CircleFront.SetShow(true);
        this.CircleFront.PlayAnimation((int)eAnimID.CIRCLE_SMALL, true);

        this.CircleBack.SetActive(true);
        this.CircleBack.SetShow(true);
        this.CircleBack.PlayAnimation((int)eAnimID.CIRCLE_SMALL, true);

        // Positions and tints the circles for PintValue 0 before they first draw: front at scale
        // 2.25 and alpha 0, back at scale 0.75 and alpha 0.
        this.UpdatePosition();

        // 呼出し音
        BattleUtility.BattlePlaySE3D(SoundManager.eSELabel.SE_psy_opticalhold01_01, this.CircleFront.Position);

        this.State.SetState("Start");
    }

    /// <summary>
    /// With inIsBoot false this only reports whether an enemy is under the drag. With true it also
    /// stores that enemy as the target.
    /// </summary>
    public override bool GetIsBootPsychic(bool inIsBoot)
    {
        BattleObject hit_object = this.CheckEnemyAccess();
        if(hit_object == null)
        {return false;}

        //==============================================================
        if (inIsBoot == true)
        {
            this.TargetObject = hit_object;
        }


        return true;
    }

    public override void DoFinishTask()
    {
        // Releases the handle taken in DoInitTask.
        this.PlayerObject.UnSetUsePsychics(this.PsychicsHandle);
        //==============================================================

        // Convergent beam effect
        this.CircleFront.Hide(true);
        this.CircleFront.SetActive(false);

        this.CircleBack.Hide(true);
        this.CircleBack.SetActive(false);

        this.FlareEffect.Hide(true);
        this.FlareEffect.SetActive(false);

        this.ConvergentTask.RemoveRequestTask();
    }


    /// <summary>
    /// Returns the object currently under the touch, but only during a DRAG command and only when
    /// it is an enemy; otherwise it returns null.
    /// </summary>
    private BattleObject CheckEnemyAccess()
    {
        {
            if (PlayerObject.BattleTouch.TouchCommand != BattleTouch.eTouchCommand.DRAG)
            {
                return null;
            }

            BattleObject rub_target = PlayerObject.BattleTouch.TouchCurrentObject;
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
