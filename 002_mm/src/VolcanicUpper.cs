/*
 * Runs an upward slash: an upward slash on an enemy boots it, the base correction pulls the player
 * beside the target with edge handling for 14/60 s while the camera follows, and at 14/60 s the
 * player jumps. The jump uses a gravity set to peak after 38 frames, and combo damage is placed on
 * each update from then on. IsEndPsyschics ends it at 23/60 s instead of waiting for the
 * animation.
 */
using UnityEngine;
using SaveLoad;

public class VolcanicUpper : SwordBase
{
    /// <summary>
    /// Forced end at 23/60 ≈ 0.383 s of the state.
    /// </summary>
    private const float cEndPsychicsFrame = 23f / 60.0f; // 強制終了フレーム
    private const float cTargetCorrectionFrame = 14.0f / 60.0f;  // 目的位置に移動するフレーム
    private const float cJumpFrame = 14.0f / 60.0f; // ジャンプ開始フレーム
    private const float cAttackFrame = 14.0f / 60.0f; // 攻撃開始フレーム
    private const float cAttackOffsetX = 4.5f * 16;
    private const float cAttackOffsetZ = 12 * 16;
    private const int cEffectNum = 2;
    /// <summary>
    /// Frames to the top of the jump, passed to SetCountGravity.
    /// </summary>
    private const int cGravityCount = 38;   // 頂点まで何フレームか


    //===========================================================================
    // 初期設定
    //===========================================================================
    public VolcanicUpper(BattleBadge inParentBadge)
        : base("VolcanicUpper", inParentBadge, cEffectNum)
    {
        PsychicAction = BattleBadge.eActionType.PSYCHICS_UPPER;
        // Both are set at construction; DoInitTask refills the progress time for each use.
        TargetProgressFrame = TargetCorrectionFrame = cTargetCorrectionFrame;
    }

    //===========================================================================
    // プロパティ
    //===========================================================================
    // アッパーしたか
    private bool IsUpper
    {
        get;
        set;
    }


    //===========================================================================
    // プロシージャ
    //===========================================================================
    // 終了判定
    public override bool IsEndPsyschics()
    {
        // Replaces the base animation check with a fixed time.
        if (PlayerObject.StateFrame >= cEndPsychicsFrame)
        {
            return true;
        }
        return false;
    }

    // 攻撃
    public void UpdateAttack()
    {
        float time = PlayerObject.StateFrame;

        // 攻撃開始フレーム前は攻撃しない
        bool isFinish = GetIsComboFinish();
        // No damage before 14/60 s; from then on every call places damage until the forced end, so
        // the window is 14/60 to 23/60 s.
        if (time < cAttackFrame)
        {
            return;
        }
        // 衝撃波の切り替え
        if (isFinish == true)
        {
            AttackParam.IsAttackAura = true;
        }
        else
        {
            AttackParam.IsAttackAura = false;
        }

        BattleDamage.eResult att = ComboAttack(DamageParam.eDamageID.SWORD_05,
            DamageParam.eDamageID.SWORD_05,
            cAttackOffsetX, cAttackOffsetZ);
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
    public void UpdateMove()
    {
        // 対象を正面へ向かせる
        UpdateTargetCorrection(true);

        if (PlayerObject.StateFrame < TargetCorrectionFrame)
        {
            // カメラ移動
            Vector2 pos = PlayerObject.ScreenPosition;
            // During correction the camera aims at the player position with ZOffset taken off y.
            pos.y -= PlayerObject.ZOffset;
            BattleCamera.GetBattleCamera.AimCamera(pos);
        }

        // ジャンプ
        if (IsUpper == false && PlayerObject.StateFrame >= cJumpFrame)
        {
            PlayerObject.Gravity = BattleObject.SetCountGravity(cGravityCount, PlayerObject.GravityCof);
            IsUpper = true;
        }
    }


    //===========================================================================
    // 起動処理
    //===========================================================================

    // アッパー起動判定
    // @true : 起動、false : しない
    public override bool GetIsBootPsychic(bool inIsBoot)
    {
        // プレイヤーのスラッシュ対象を取得
        BattleObject target = PlayerObject.BattleTouch.GetSlashObject(BattleObject.eBattleObjectType.ENEMY);
        // Boots only on an enemy slash target with an upward slash vector.
        if (target == null)
        {
            return false;
        }
        // プレイヤーのなぞり該当か判定
        if (PsychicUtility.IsSlashDir(
            PlayerObject.BattleTouch.SlashVector,
            PsychicUtility.ePsychicsSlashDir.Upper) == false)
        {
            return false;
        }

        if (inIsBoot == true)
        {
            PlayerObject.Psychics = this;
            TargetObject = target;
        }
        return true;
    }


    public override void DoInitTask()
    {
        // Per-use reset of the attack and jump flags and the correction time.
        IsAttack = true;
        IsUpper = false;
        PsychicsHandle = PlayerObject.SetUsePsychics();
        TargetProgressFrame = TargetCorrectionFrame;
    }

    public override void DoFinishTask()
    {
        TargetObject = null;
    }
}
