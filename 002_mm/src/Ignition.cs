/*
 * Runs a rub attack on one enemy in two states, with GetIsBootPsychic(true) choosing the target
 * beforehand. In Smoke, rubbing time builds up while smoke puffs and rub marks appear every 1/3 s.
 * After enough rubbing, Fire takes over: it spawns flames every 1/3 s, damages the target every
 * frame and drains psychic power. Fire sprites, rub sprites and smoke tasks are fixed pools built
 * in the constructor; a free item is found by a linear scan, and when all are busy none is spawned
 * that cycle. Each smoke puff runs as its own IgnitionSmoke task on the psychics task manager.
 * IdleFrame refills while the rub stays on the target and runs down otherwise, ending the task
 * when it empties.
 */
using System;
using UnityEngine;


public class Ignition : PsychicsBase
{
    /// <summary>
    /// Fire adds P_SLIPDMG_00 when ComboCount is 4 or more; below that it sets None.
    /// </summary>
    private const int cCheckBadComboCount = 4;

    private enum eAnimID
    {
        RubEffect = 8,
        Smoke0 = 9,
        Smoke1 = 10,
        Fire = 11,
        FireAnother = 14, 
    };
    // 値定義
    private const float cIdleSetFrame = 1.0f;   // リセットフレーム
    /// <summary>
    /// Seconds of on-target rubbing, kept in RubFrame, that Smoke needs before it switches to Fire.
    /// </summary>
    private const float cCheckRubFrame = 0.25f;

    /// <summary>
    /// Interval between smoke spawns. UpdateSmoke resets its countdown to this value whether or not
    /// a free puff was found.
    /// </summary>
    private const float cSetSmokeDelay = 1.0f / 3.0f;
    private const float cSetFireDelay = 1.0f / 3.0f;

    private const float cSmokeAlphaAdd = 0.003974359f;

    /// <summary>
    /// Once Fire has had this much on-target input, it stops spawning smoke.
    /// </summary>
    private const float cInputCheckFrame = 1.0f;
    /// <summary>
    /// A smoke puff's x position is shifted by a random amount within ±48 of the target.
    /// </summary>
    private const float cRandomSmokeOffset = 48.0f;

    /// <summary>
    /// Pool sizes: at most 6 flames, 7 smoke puffs and 6 rub marks can be in use at once.
    /// </summary>
    private const int cFireSpriteNum = 6;
    private const int cSmokeSpriteNum = 7;
    private const int cRubSpriteNum = 6;

    public Ignition(BattleBadge inParentBadge) :
        base("Ignition", inParentBadge)
    {
        // 固有の設定
        this.PsychicAction = BattleBadge.eActionType.PSYCHICS_FLOAT;

        // Registers Rub for this badge's slot. CheckEnemyAccess accepts only the RUB touch
        // command.
        this.PlayerObject.BattleTouch.SetTouchEnableCommand(ParentBadge.Slot, BattleTouch.eEtcCommandType.Rub);

        // テクスチャ生成
        SpritePrefab prefab = BattleManager.GetBattleManager.BattlePrefab;
        SpritePrefab.PrefabInfo info = prefab.AddSpritePrefab("Hold", "Player/psychics/BtlPsy_Hold");
        this.ParentBadge.CreateBadgeSprite(info);

        this.FireSpriteList = new AnimSprite[cFireSpriteNum];
        // Pooled flame sprites start hidden and inactive. UpdateFire claims them by checking
        // IsActive.
        for (int i = 0; i < cFireSpriteNum; ++i)
        {
            this.FireSpriteList[i] = new AnimSprite(info.CreateSprite(Vector3.zero));
            this.FireSpriteList[i].Hide(true);
            this.FireSpriteList[i].SetActive(false);
            BattleUtility.AddTimeStopSprite(this.FireSpriteList[i].Sprite);
        }        

        this.SmokeTaskList = new IgnitionSmoke[cSmokeSpriteNum];
        for (int i = 0; i < cSmokeSpriteNum; ++i)
        {
            // Every smoke task shares this prefab info and refers back to this instance, which it
            // queries through GetIsBusyTask.
            this.SmokeTaskList[i] = new IgnitionSmoke(this, info);
        }

        this.RubSpriteList = new AnimSprite[cRubSpriteNum];
        for (int i = 0; i < cRubSpriteNum; ++i)
        {
            // Pooled rub-mark sprites are claimed by UpdateSmoke in the same way as flames.
            this.RubSpriteList[i] = new AnimSprite(info.CreateSprite(Vector3.zero));
            this.RubSpriteList[i].Hide(true);
            this.RubSpriteList[i].SetActive(false);
            BattleUtility.AddTimeStopSprite(this.RubSpriteList[i].Sprite);
        }


        this.State.Add(new StateFuncs.StateFuncBase("Smoke",
            new StateFuncs.dStateFunc(this.Func_Smoke), null));
        this.State.Add(new StateFuncs.StateFuncBase("Fire",
            new StateFuncs.dStateFunc(this.Func_Fire), null));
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

    private float InputFrame
    {
        get;
        set;
    }
    private float SmokeDelay
    {
        get;
        set;
    }

    private float FireDelay
    {
        get;
        set;
    }

    private BattleObject TargetObject
    {
        get;
        set;
    }

    private AnimSprite[] FireSpriteList
    {
        get;
        set;
    }

    private IgnitionSmoke[] SmokeTaskList
    {
        get;
        set;
    }

    private AnimSprite[] RubSpriteList
    {
        get;
        set;
    }
    #endregion

    /// <summary>
    /// Frees all three pools and nulls them, so no update may follow.
    /// </summary>
    public override void ReleaseTexture()
    {
        foreach (AnimSprite item in this.FireSpriteList)
        {
            BattleUtility.RemoveTimeStopSprite(item.Sprite);
            item.DeleteSprite();
        }
        this.FireSpriteList = null;
        foreach(AnimSprite work in this.RubSpriteList)
        {
            BattleUtility.RemoveTimeStopSprite(work.Sprite);
            work.DeleteSprite();
        }
        this.RubSpriteList = null;


        foreach (IgnitionSmoke task in this.SmokeTaskList)
        {
            task.ReleaseTexture();
        }
        this.SmokeTaskList = null;
    }

    //==========================================================================
    #region state

    private void Func_Smoke()
    {
        // Frames where CheckEnemyAccess returns anything other than the target take time off
        // IdleFrame. RubFrame only grows and is not reduced during gaps.
        if(CheckEnemyAccess() == this.TargetObject)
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

        if(this.RubFrame >= cCheckRubFrame)
        {   //発射
            // Zeroing both delays makes the first Fire frame spawn a flame at once, and also smoke
            // while InputFrame is under 1 s. InputFrame restarts so Fire gets its full smoke
            // window.
            this.RubFrame = 0.0f;

            this.SmokeDelay = 0.0f;
            this.FireDelay = 0.0f;
            this.InputFrame = 0.0f;
            this.State.SetState("Fire");
        }

        // Also runs on the transition frame, after the delays were zeroed.
        this.UpdateSmoke();
    }


    private void Func_Fire()
    {
        if (CheckEnemyAccess() == this.TargetObject)
        {   //持続
            this.IdleFrame = cIdleSetFrame;
            // InputFrame counts only on-target time, so smoke keeps spawning until 1 s of rubbing
            // has gone by in Fire.
            this.InputFrame += Time.deltaTime;
        }
        else
        {
            this.IdleFrame -= Time.deltaTime;
        }


        if (this.InputFrame < cInputCheckFrame)
        {
            this.UpdateSmoke();
        }

        // 発射
        this.UpdateFire();

        // Promote
        if (ComboCount >= cCheckBadComboCount)
        {
            this.AttackParam.AdditionalType = DamageParam.eAdditionalStatus.P_SLIPDMG_00;
        }
        else
        {
            this.AttackParam.AdditionalType = DamageParam.eAdditionalStatus.None;
        }
        // Deals damage every Fire frame at the target's draw position.
        PsychicUtility.DamageDirect(this, TargetObject, DamageParam.eDamageID.FIREHOLD_K, TargetObject.DrawPosition);

        //--------------------------------------------------
        // 持続
        this.ParentBadge.UseFlash();
    }
    #endregion

    //==========================================================================
    #region Update
    private void UpdateSmoke()
    {
        // The countdown starts at 0 after DoInitTask and after the switch to Fire, so the first
        // call spawns immediately.
        this.SmokeDelay -= Time.deltaTime;
        if (this.SmokeDelay <= 0.0f)
        {
            this.SmokeDelay = cSetSmokeDelay;

            Vector2 pos = this.TargetObject.DrawPosition;
            float pri = this.TargetObject.Priority;

            // Systemを流用
            foreach (IgnitionSmoke item in this.SmokeTaskList)
            {
                // Only idle puffs are used. IgnitionSmoke clears IsProcessIdle when it starts and
                // sets it again in DoFinishTask.
                if(item.IsProcessIdle == false)
                {
                    continue;
                }

                Vector2 add_pos = pos;
                // Float Random.Range includes both ends, so the x offset lies anywhere in −48 to
                // 48.
                add_pos.x += UnityEngine.Random.Range(-cRandomSmokeOffset, cRandomSmokeOffset);

                item.ProcessStart(
                    (int)eAnimID.Smoke0 + UnityEngine.Random.Range(0, 1),
                    add_pos,
                    pri - 0.0002f
                    );

                // The puff then updates itself as a separate task. break ensures at most one puff
                // per spawn.
                BattleManagerObject.PsychicsTaskManager.AddTask(item);
                break;
            }

            // Systemを流用
            foreach (AnimSprite item in this.RubSpriteList)
            {
                // At most one rub mark per cycle, taken from the first inactive sprite. It is
                // placed at the target's unshifted position.
                if(item.IsActive() == true)
                {
                    continue;
                }

                item.SetActive(true);
                item.SetShow(true);
                item.PlayAnimation((int)eAnimID.RubEffect, true);

                item.transform.position =
                CalcCamera.ScreenToGlobal(
                    pos, pri - 0.00030f);

                break;
            }
        }
    }
    private void UpdateFire()
    {
        this.FireDelay -= Time.deltaTime;
        if (this.FireDelay <= 0.0f)
        {
            this.FireDelay = cSetFireDelay;

            int anim_id = (int)eAnimID.Fire;
            // Rank C badges use the FireAnother animation; every other rank uses Fire.
            if(this.ParentBadge.Param.PsychicsRank == BadgeParam.ePsychicsRank.C)
            {
                anim_id = (int)eAnimID.FireAnother;
            }

            Vector2 pos = this.TargetObject.DrawPosition;
            float pri = this.TargetObject.Priority;

            // Systemを流用
            foreach (AnimSprite item in this.FireSpriteList)
            {
                // If all six flames are active, nothing spawns this cycle, and the next attempt is
                // 1/3 s later.
                if (item.IsActive() == true)
                {
                    continue;
                }

                item.SetActive(true);
                item.SetShow(true);
                item.PlayAnimation(anim_id, true);

                item.transform.position =
                    CalcCamera.ScreenToGlobal(
                        pos, pri - 0.0001f);

                // 炎の音だが、ここで
                BattleUtility.BattlePlaySE3D(SoundManager.eSELabel.SE_psy_firehold_fire01_01, item.Position);
                break;
            }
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

        if (this.State.GetStateName() == "Fire")
        {
            // Drains about 1 unit per frame at 60 fps, only in Fire. A zero result ends the task
            // and skips the rest of the frame.
            if (this.ParentBadge.UsePsychics(60.0f * Time.deltaTime) == 0.0f)
            {
                this.RemoveTask();
                return;
            }
        }


        // Relies on TargetObject, which GetIsBootPsychic(true) set.
        this.PlayerObject.SetLookDir(this.TargetObject.DrawPosition);

        this.State.Update();
    }

    public override void DoInitTask()
    {
        this.PsychicsHandle = this.PlayerObject.SetUsePsychics();

        //==============================================================
        this.IdleFrame = cIdleSetFrame;
        this.RubFrame = 0.0f;

        // FireDelay and InputFrame are not set here. The switch to Fire resets them.
        this.SmokeDelay = 0.0f;

        this.State.SetState("Smoke");
    }

    public override void DoFinishTask()
    {
        // Releases only the psychics handle. Active smoke tasks fade on their own through
        // GetIsBusyTask.
        this.PlayerObject.UnSetUsePsychics(this.PsychicsHandle);
    }

    /// <summary>
    /// With inIsBoot false this only reports whether an enemy is being rubbed. With true it also
    /// stores that enemy as the target.
    /// </summary>
    public override bool GetIsBootPsychic(bool inIsBoot)
    {
        BattleObject hit_object = CheckEnemyAccess();
        if(hit_object == null)
        {return false;}

        //==============================================================
        if (inIsBoot == true)
        {
            this.TargetObject = hit_object;
        }

        return true;
    }

    /// <summary>
    /// Returns the object under the touch only while the command is RUB and the object is an enemy;
    /// otherwise it returns null.
    /// </summary>
    private BattleObject CheckEnemyAccess()
    {
        //----------------------------------------
        if (PlayerObject.BattleTouch.TouchCommand != BattleTouch.eTouchCommand.RUB)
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
    #endregion
}
