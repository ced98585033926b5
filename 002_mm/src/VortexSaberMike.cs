/*
 * Runs a spinning slash kept going by shaking or microphone input: either input boots it. Each
 * frame with either input reserves a MIKE_INPUT_01 command and refills an 8/60 s grace timer. When
 * input stops for longer than that, commands are cleared and the psychic is released from use, and
 * an empty badge gauge clears commands on every frame. UpdateAttack places combo damage in the
 * same phase-time window as the circle version.
 */
using UnityEngine;

public class VortexSaberMike : SwordBase
{
	//===========================================================================
	// 定数
	//===========================================================================
	private const int cEffectNum = 2;
	private const float cAttackFrame = 3f / 60.0f;   // 攻撃判定の発生フレーム
	private const float cAttackEndFrame = 22.0f / 60.0f; // 攻撃判定の終了フレーム
	private const float cAttackOffsetX = 0.0f * 16;
	private const float cAttackOffsetY = 6.0f * 16;
	/// <summary>
	/// Grace timer; DoInitTask does not reset it, so it keeps its value between uses.
	/// </summary>
	private float MikeFrame { get; set; } // 再度マイクを認識する時間
	private const float cSetMikeFrame = 8.0f / 60.0f; // 再度認識する時間

	//===========================================================================
	// 初期設定
	//===========================================================================
	public VortexSaberMike(BattleBadge inParentBadge)
		: base("VortexSaberMike", inParentBadge, cEffectNum)
	{
		PsychicAction = BattleBadge.eActionType.PSYCHICS_SPIRAL;
		// Enables the shake command for this badge's slot once, at construction.
		PlayerObject.BattleTouch.SetTouchEnableCommand(
				ParentBadge.Slot, BattleTouch.eEtcCommandType.Shake);
	}

	// 攻撃
	public void UpdateAttack()
	{
        // Damage only while PhaseTime is in (3/60, 22/60].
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

	// 更新処理
	public override void UpdateTask()
	{
		// 適切な時間になったかチェック
		if ((PlayerObject.GetIsUsePsychics(PsychicsHandle) == false) || PlayerObject.GetIsCancelPsychics())
		{
			// キャンセルされていたらエフェクトも終了させる
			if (PlayerObject.GetIsCancelPsychics() == true)
			{
				EndEffect();
			}
			// 終了処理
			RemoveTask();
			return;
		}
		
		// ゲージがなくなったら
		if (ParentBadge.UseNow == 0)
		{
			PlayerObject.CommandReserve.ClearCommand();
			return;
		}
		
        bool isMikeCheck = false; // マイク判定
        bool isShakeCheck = false; // シェイク判定
        // シェイクしてるかチェック
        if (PlayerObject.BattleTouch.TouchCommand == BattleTouch.eTouchCommand.SHAKE)
        {
            isShakeCheck = true;
        }
        // マイク判定
        else if (BattleUtility.GetIsMicInput())
        {
            isMikeCheck = true;
        }
		
        // どちらかの判定が通ったら
        if(isMikeCheck || isShakeCheck)
		{
			// コマンド予約解除
			PlayerObject.CommandReserve.ClearCommand();
			// シェイク成功コマンド追加
			PlayerObject.CommandReserve.EntryCommand(this, PlayerObject, (int)BattleCommandReserve.eCommandType.MIKE_INPUT_01);
	   		MikeFrame = cSetMikeFrame; // 判定再チェック
		}
		else
		{
			// At 60 fps the 8/60 s timer allows about 8 frames without input before the psychic is
			// released.
			MikeFrame -= Time.deltaTime;
			if (MikeFrame <= 0.0f)
			{
				// コマンド予約解除
				PlayerObject.CommandReserve.ClearCommand();
				PlayerObject.UnSetUsePsychics(PsychicsHandle);
			}
		}
	}


	
    //===========================================================================
    // 起動処理
    //===========================================================================
    public override void DoInitTask()
    {
        PsychicsHandle = PlayerObject.SetUsePsychics();
    }
	
	
    public override bool GetIsBootPsychic(bool inIsBoot)
    {
		// シェイク判定もしくはマイク判定がしぼんでいたら
		if(BattleUtility.GetIsMicInput() == false && PlayerObject.BattleTouch.TouchCommand != BattleTouch.eTouchCommand.SHAKE)
		{
			return false;
		}
		
        if (inIsBoot == true)
        {
            PlayerObject.Psychics = this;
        }
        return true;
    }
}
