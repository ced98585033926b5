/*
 * Runs a single thrust on a touched enemy: touching an enemy boots it and sets TargetObject, and
 * the player is pulled beside the target during the first 14/60 s. A sound plays at 14/60 s and
 * one damage hit is placed from 17/60 s on. IsAttack and IsPlaySE are reset in DoInitTask and
 * cleared after use, so each use plays one sound and places one hit.
 */
using UnityEngine;

// 制定剣：突き攻撃
public class ThrustLance : SwordBase
{
    private const float cTargetCorrectionFrame = 14.0f / 60.0f;  // 目的位置に移動するフレーム
    private const int cEffectNum = 2;

    //===========================================================================
    // 初期設定
    //===========================================================================
    public ThrustLance(BattleBadge inParentBadge)
        : base("ThrustLance", inParentBadge, cEffectNum)
    {
        PsychicAction = BattleBadge.eActionType.PSYCHICS_STAB;

        TargetCorrectionFrame = cTargetCorrectionFrame;
        // Damage may be placed from 17/60 ≈ 0.283 s of the state.
        AttackCheckFrame = 17.0f / 60.0f;
    }


    //===========================================================================
    // プロパティ
    //===========================================================================

    // 攻撃判定を出すフレーム
    private float AttackCheckFrame
    {
        get;
        set;
    }

    private bool IsPlaySE { get; set; }

    public bool GetIsAttack()
    {
        // True only while the hit has not been placed and the state has reached 17/60 s.
        if (IsAttack && PlayerObject.StateFrame >= AttackCheckFrame)
        {
            return true;
        }
        return false;
    }

    public void UpdateAttack()
    {
        // The sound plays once per use, when the correction time of 14/60 s ends.
        if(IsPlaySE == false && PlayerObject.StateFrame >= cTargetCorrectionFrame)
        {
            BattleUtility.BattlePlaySE3D(SoundManager.eSELabel.SE_psy_swordpierce01, PlayerObject.NekuSprite.Position);
            IsPlaySE = true;
        }

        if (GetIsAttack())
        {
            Vector2 pos = PlayerObject.CalcAttackOffset(11.25f * 16);
            float pos_z = PlayerObject.ZOffset + 4.5f * 16;
            // Cleared before damage is placed, so GetIsAttack stays false for the rest of this
            // use.
            IsAttack = false;

            // 攻撃判定を出す
            BattleDamage.eResult att = BattleDamage.LocateDamage(BattleDamage.eDamageSrc.PLAYER,DamageParam.eDamageID.SWORD_01B, AttackParam, pos, pos_z);
        }

    }

    //===========================================================================
    // 起動処理
    //===========================================================================
    public override bool GetIsBootPsychic(bool inIsBoot)
    {
        // プレイヤーのタッチ対象を取得
        BattleObject obj = PlayerObject.BattleTouch.GetTouchObject(BattleObject.eBattleObjectType.ENEMY);
        // Boots only when an enemy is under the touch; with inIsBoot false it only tests.
        if(obj==null)
        {
            return false;
        }
        
        if (inIsBoot == true)
        {
            PlayerObject.Psychics = this;
            TargetObject = obj;
        }

        return true;
    }

    public override void DoInitTask()
    {
        PsychicsHandle = PlayerObject.SetUsePsychics();

        IsAttack = true;
        IsPlaySE = false;

        // Each use gets the full correction time.
        TargetProgressFrame = TargetCorrectionFrame;
    }

    public override void DoFinishTask()
    {
        // The target is dropped when the task finishes.
        TargetObject = null;
    }
}
