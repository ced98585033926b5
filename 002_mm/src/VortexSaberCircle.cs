/*
 * Runs a spinning slash started by drawing a circle: a drag that does not start on the player
 * boots it, and DoInitTask starts a circle-input check and selects the "CircleCheck" state.
 * UpdateTask advances that state each frame until the psychic ends. The check's result reserves
 * either a LAND command, after flashing and using the badge, or an END command, then removes the
 * task. UpdateAttack places combo damage in a fixed phase-time window.
 */
using UnityEngine;

public class VortexSaberCircle : SwordBase
{
	//===========================================================================
	// 定数
	//===========================================================================
    private const int cEffectNum = 2;
    private const float cAttackFrame = 3f / 60.0f;   // 攻撃判定の発生フレーム
    private const float cAttackEndFrame = 22.0f / 60.0f; // 攻撃判定の終了フレーム
    private const float cAttackOffsetX = 0.0f * 16;
    private const float cAttackOffsetY = 6.0f * 16;

	//===========================================================================
	// 初期設定
	//===========================================================================
    public VortexSaberCircle(BattleBadge inParentBadge )
        : base("VortexSaberCircle", inParentBadge, cEffectNum)
    {
        PsychicAction = BattleBadge.eActionType.PSYCHICS_SPIN;
        CircleCheckTask = new BattleCircleCheck.CircleCheck();
        // The state is registered once here; DoInitTask selects it for each use.
        State.Add(new StateFuncs.StateFuncBase("CircleCheck", this.Func_CircleCheck, null));
    }
	public override void ReleaseTexture()
	{
		base.ReleaseTexture();
		// The circle check's resources are released along with the base effects.
		CircleCheckTask.ReleaseTexture();
	}
	
    // 更新処理
    public override void UpdateTask()
    {
        if ((PlayerObject.GetIsUsePsychics(PsychicsHandle) == false)
				|| PlayerObject.GetIsCancelPsychics())
        {
	        // 終了処理
            if(PlayerObject.GetIsCancelPsychics() == true)
            {
                EndEffect();
            }
            RemoveTask();
            return;
        }
        // Reached only while the psychic is still in use and not cancelled.
        State.Update();
	}

	
	//===========================================================================
	// ステート
	//===========================================================================
	private BattleCircleCheck.CircleCheck CircleCheckTask {get;set;} // 円判定

	// 円入力判定
	private void Func_CircleCheck()
	{
		// Results other than these leave the task running, and the result is checked again next
		// frame.
		switch(CircleCheckTask.Result)
		{
        case BattleCircleCheck.eResult.Success:
			// On success the badge flashes and is used before LAND is reserved.
			ParentBadge.UseFlash();
			ParentBadge.UsePsychics();
			PlayerObject.CommandReserve.EntryCommand(this, PlayerObject,
						(int)BattleCommandReserve.eCommandType.LAND);
			RemoveTask();
            break;
        case BattleCircleCheck.eResult.Failed:
        // Failed and TimeUp are handled alike, by reserving END.
        case BattleCircleCheck.eResult.TimeUp:
			PlayerObject.CommandReserve.EntryCommand(this, PlayerObject,
						(int)BattleCommandReserve.eCommandType.END);
			RemoveTask();
            break;
		}
	}

    // 攻撃
    public void UpdateAttack()
    {
        // Damage is placed only while PhaseTime is in (3/60, 22/60]: exactly 3/60 is excluded,
        // 22/60 included.
        if (PlayerObject.PhaseTime <= cAttackFrame || PlayerObject.PhaseTime > cAttackEndFrame)
        {
            return;
        }
        
        bool isFinish = GetIsComboFinish();
        // 衝撃波の切り替え
        if (isFinish == true)
        {
            AttackParam.IsAttackAura = true;
        }
        else
        {
            AttackParam.IsAttackAura = false;
        }

        BattleDamage.eResult att = ComboAttack(DamageParam.eDamageID.SWORD_06,
            DamageParam.eDamageID.SWORD_06,
            cAttackOffsetX, cAttackOffsetY);
        if (att == BattleDamage.eResult.HIT)
        {
            // A hit advances the combo; the finishing hit resets it to 0.
            SwordCombo++;
            if (isFinish)
            {
                SwordCombo = 0;
            }
        }
    }

	
    //===========================================================================
    // 起動処理
    //===========================================================================
    public override bool GetIsBootPsychic(bool inIsBoot)
    {
        // Needs a drag, and a drag that touches the player is rejected.
        if (PlayerObject.BattleTouch.TouchCommand != BattleTouch.eTouchCommand.DRAG)
        {
            return false;
        }
        // プレイヤーへの起動か判定
        if(PlayerObject.BattleTouch.GetIsTouchPlayer())
        {
            return false;
        }
        
        if (inIsBoot == true)
        {
            PlayerObject.Psychics = this;
        }
        return true;
    }

    public override void DoInitTask()
    {
        PsychicsHandle = PlayerObject.SetUsePsychics();
		CircleCheckTask.ProcessStart();
        State.SetState("CircleCheck");
    }

    public override void DoFinishTask()
    {
		// The circle check is stopped whenever the task finishes.
		CircleCheckTask.ProcessEnd();
    }

}
