/*
 * Runs a sideways dash attack: a horizontal slash over the player boots it, and during each use
 * the player dashes in the facing direction between 10/60 and 34/60 seconds of the state, with
 * collision off, while combo damage is placed on each update in that window. Near either edge of
 * the clip field the facing flips and a sound plays, so the dash turns back. UpdateMove and
 * UpdateAttack are public per-frame steps, and DoInitTask takes the psychics handle and resets the
 * one-shot dash effect flag for each use.
 */
using UnityEngine;

// 制定剣：スラッシュ突進攻撃
public class StrikeSpear : SwordBase
{
    /// <summary>
    /// Frame constants are seconds counted in 60 fps frames, e.g. 10/60 ≈ 0.167 s.
    /// </summary>
    private const float cDashFrame = 10.0f / 60.0f;   // ダッシュ開始フレーム
    private const float cMoveStartFrame = 10.0f / 60.0f;   // 移動開始フレーム
    private const float cMoveEndFrame = 34.0f / 60.0f;   // 移動終了フレーム
    /// <summary>
    /// Turn-back margin of 3 * 16 = 48 units from each clip edge.
    /// </summary>
    private const float cLimitPosition = 3.0f * 16;         // 画面の端からどのくらい離れたら折り返すか
    private const float cAttackOffsetX = 11.25f * 16;
    private const float cAttackOffsetY = 4.5f * 16;
    private const int cEffectNum = 2;

    //===========================================================================
    // 初期設定
    //===========================================================================
    public StrikeSpear(BattleBadge inParentBadge)
        : base("StrikeSpear", inParentBadge, cEffectNum)
    {
        PsychicAction = BattleBadge.eActionType.PSYCHICS_PIERCE;
    }

    //===========================================================================
    // プロパティ
    //===========================================================================

    public Vector2 TargetPosition { get; set; }
    private bool IsDashEffect { get; set; }    // 走るエフェクトを出したか

    //===========================================================================
    // 起動処理
    //===========================================================================
    public override bool GetIsBootPsychic(bool inIsBoot)
    {
        // プレイヤーのスラッシュ対象を取得
        if (PlayerObject.BattleTouch.GetSlashObject(BattleObject.eBattleObjectType.PLAYER) == null)
        {
            return false;
        }
        // プレイヤーの横なぞり該当か判定
        if(PsychicUtility.IsSlashDir(PlayerObject.BattleTouch.SlashVector,
            PsychicUtility.ePsychicsSlashDir.Side) == false)
        {
            return false;
        }
        if (inIsBoot == true)
        {
            // On boot, stores the touch's screen position and makes this the player's active
            // psychic.
            TargetPosition = PlayerObject.BattleTouch.TouchToScreenPos;
            PlayerObject.Psychics = this;
        }

        return true;
    }


    //===========================================================================
    // 更新
    //===========================================================================

    public void UpdateMove()
    {
        float frame = PlayerObject.StateFrame;

        // The dash effect is entered once per use, at 10/60 s, because the flag is only reset in
        // DoInitTask.
        if (IsDashEffect == false && frame >= cDashFrame)
        {
            PlayerObject.EntryDashEffect();
            IsDashEffect = true;
        }

        // 移動頻度
        if (frame >= cMoveStartFrame && frame <= cMoveEndFrame)
        {
            Vector2 moveVector = Vector2.zero;

            // 移動方向設定
            if (PlayerObject.Dir == BattleObject.eBattleObjectDir.LEFT)
            {
                moveVector.x = -1f;
            }
            else
            {
                moveVector.x = 1f;
            }

            // 調整値
            float position = RankParam.RankValue[0] * 3.0f;

            // ゲームフレーム補正
            float deltatime = 60.0f * Time.deltaTime;
            PlayerObject.ScreenPosition += moveVector * position * deltatime;
            // Collision is turned off during the dash, only when it is not already asleep.
            if (!PlayerObject.CollisionInfo.IsSleep)
            {
                PlayerObject.CollisionInfo.DisableCollision();
            }
            BattleCamera.GetBattleCamera.AimCamera(PlayerObject.ScreenPosition);
        }
        // 接触判定復帰
        else if (frame > cMoveEndFrame && PlayerObject.CollisionInfo.IsSleep)
        {
            PlayerObject.CollisionInfo.EnabelCollision();
        }

        // 画面の最大幅にどれくらい近づいてきたら戻し始めるか
        BattleObject.eBattleObjectDir prevDir = PlayerObject.Dir;
        var clipMoveInfo = BattleField.GetBattleField.GetClipField();
        // The edge check runs on every call, even outside the dash window; with ClipLeft 0 and x
        // 40, 0 + 48 > 40, so the player faces right.
        if (clipMoveInfo.ClipLeft + cLimitPosition > PlayerObject.ScreenPosition.x)
        {
            PlayerObject.Dir = BattleObject.eBattleObjectDir.RIGHT;
        }
        else if (clipMoveInfo.ClipRight - cLimitPosition < PlayerObject.ScreenPosition.x)
        {
            PlayerObject.Dir = BattleObject.eBattleObjectDir.LEFT;
        }
        // The sound plays only on a call where the facing actually changed.
        if (prevDir != PlayerObject.Dir)
        {
            BattleUtility.BattlePlaySE3D(SoundManager.eSELabel.SE_psy_piercestab_stab01_01, PlayerObject.NekuSprite.Position);
        }
    }

    public void UpdateAttack()
    {
        float frame = PlayerObject.StateFrame;

        // 移動中攻撃
        if (frame < cMoveStartFrame || frame > cMoveEndFrame)
        {
            return;
        }

        // 衝撃波の切り替え
        bool isFinish = GetIsComboFinish();
        // The aura is on only for the hit that finishes the combo.
        if (isFinish == true)
        {
            AttackParam.IsAttackAura = true;
        }
        else
        {
            AttackParam.IsAttackAura = false;
        }

        // 攻撃
        BattleDamage.eResult result = ComboAttack(DamageParam.eDamageID.SWORD_03,
            DamageParam.eDamageID.SWORD_03,
            cAttackOffsetX, cAttackOffsetY);
        // ヒット判定
        if (result == BattleDamage.eResult.HIT)
        {
            // 攻撃が当たれば次に対して攻撃
            SwordCombo++;
            if (isFinish)
            {
                SwordCombo = 0;
            }
        }
    }

    public override void DoInitTask()
    {
        PsychicsHandle = PlayerObject.SetUsePsychics();

        IsDashEffect = false;
    }
}
