/*
 * Shared base for sword psychics: it builds the slash sprite and a fixed pool of SwordEffect
 * objects, ends the task when psychic use stops or is cancelled, and gives subclasses target
 * correction, combo damage and effect-pool lookup. Subclasses raise SwordCombo on hits, and
 * GetIsComboFinish compares it with ComboMax to switch the damage ID. UpdateTargetCorrection uses
 * TargetCorrectionFrame and TargetProgressFrame, which subclasses set per use, to pull the player
 * toward a point beside TargetObject over a short time and keep the camera on the player.
 */
using UnityEngine;

// 制定剣用派生クラス
public abstract class SwordBase : PsychicsBase
{
    /// <summary>
    /// Distance, 324 units, from a clip edge within which edge handling shifts the goal.
    /// </summary>
    private const float cScreenLimit = 324;    // 画面限界点からこれだけ離れたら位置補正開始
    /// <summary>
    /// The goal is placed 49.5 * 2 = 99 units to one side of the target.
    /// </summary>
    private const float cTargetOffset = 49.5f * 2;// 対象をどれくらいずらすか

    // 剣エフェクト
    protected SwordEffect[] mEffectList;

    // 初期処理
    public SwordBase(string inName, BattleBadge inParentBadge, int inEffectNum) : base(inName, inParentBadge)
    {
        // 剣の衝撃波スプライトを作成
        SpritePrefab prefab = BattleManager.GetBattleManager.BattlePrefab;
        // One prefab info is shared by every effect in the pool.
        SpritePrefab.PrefabInfo info = prefab.AddSpritePrefab("Sword", "Player/psychics/BtlPsy_P0_Slush");
        ParentBadge.CreateBadgeSprite(info);

        // 剣の衝撃波作成
        mEffectList = new SwordEffect[inEffectNum];
        for (int i = 0; i < inEffectNum; ++i)
        {
            mEffectList[i] = new SwordEffect(PlayerObject, info);
        }
    }

    //===========================================================================
    // プロパティ
    //===========================================================================
    public BattleObject TargetObject { get; set; }  // 補正対象
    protected bool IsAttack { get; set; } // 攻撃したかどうか
    protected float TargetCorrectionFrame { get; set; } // 目的位置に移動するフレーム
    protected float TargetProgressFrame { get; set; }    // 残り補正フレーム
    protected int SwordCombo { get; set; }   // 衝撃波の数


    //===========================================================================
    // テクスチャ解放
    //===========================================================================
    public override void ReleaseTexture()
    {
        foreach (SwordEffect effect in mEffectList)
        {
            effect.ReleaseTexture();
        }
        // After this the array is null, so EndEffect and GetEffectSprite must not be called again.
        mEffectList = null;
    }

    //===========================================================================
    // 起動処理
    //===========================================================================
    public override void BootInitPsychics()
    {
        base.BootInitPsychics();
        // Each boot starts the combo count at zero.
        SwordCombo = 0;
    }

    //===========================================================================
    // プロシージャ
    //===========================================================================

    // 制定剣終了判定
    public virtual bool IsEndPsyschics()
    {
        // 演出アニメーションが終了したら制定剣も終了
        if (PlayerObject.NekuSprite.IsAnimating() == false)
        {
            return true;
        }
        return false;
    }

    // エフェクト終了処理
    public void EndEffect()
    {
        foreach (SwordEffect effect in mEffectList)
        {
            effect.EndProcess();
        }
    }

    // 更新処理
    public override void UpdateTask()
    {
        // 適切な時間になったかチェック
        if ((PlayerObject.GetIsUsePsychics(PsychicsHandle) == false) || PlayerObject.GetIsCancelPsychics())
        {
            // キャンセルされていたらエフェクトも終了させる
            if(PlayerObject.GetIsCancelPsychics() == true)
            {
                EndEffect();
            }
            // 終了処理
            RemoveTask();
            return;
        }
	}

    // 対象補正更新
    public void UpdateTargetCorrection(bool inIsEdgeProcess)
    {
        // The step is deltaTime capped to the remaining correction time: with 0.01 left and
        // deltaTime 0.0167 the step is 0.01, so the remaining time lands on exactly 0.
        float progressBudget = Time.deltaTime;
        if (TargetProgressFrame > 0.0f && TargetProgressFrame < progressBudget)
        {
            progressBudget = TargetProgressFrame;
        }

        // 対象を正面へ向かせる
        if ((TargetCorrectionFrame > 0.0f) && (TargetProgressFrame == 0.0f))
        {
            return;
        }

        Vector2 targetPos = TargetObject.ScreenPosition;
        // The player turns toward the target before the goal is offset.
        PlayerObject.SetLookDir(targetPos);

        // 画面補正
        bool isEdgeProcess = inIsEdgeProcess;
        // Near the left edge the goal moves 99 to the target's left, near the right edge 99 to its
        // right; with ClipLeft 0, player x 200 (< 324) and target x 500, the goal is 401.
        if (isEdgeProcess == true)
        {
            var clipMoveInfo = BattleField.GetBattleField.GetClipField();
            if (PlayerObject.ScreenPosition.x < clipMoveInfo.ClipLeft + cScreenLimit)
            {
                targetPos.x -= cTargetOffset;
            }
            else if (PlayerObject.ScreenPosition.x > clipMoveInfo.ClipRight - cScreenLimit)
            {
                targetPos.x += cTargetOffset;
            }
            else
            {
                isEdgeProcess = false;
            }
        }

        // Away from the edges, or without edge handling, the goal side follows the facing: not
        // LEFT puts it 99 left of the target, LEFT puts it 99 right.
        if (isEdgeProcess == false)
        {
            if (PlayerObject.Dir != BattleObject.eBattleObjectDir.LEFT)
            {
                targetPos.x -= cTargetOffset;
            }
            else
            {
                targetPos.x += cTargetOffset;
            }
        }

        // The player is moved only when ReviseMove is at least 100; the timer and camera still
        // update otherwise.
        if (PlayerObject.ReviseMove >= 100)
        {
            Vector2 move = targetPos - PlayerObject.ScreenPosition;
            float deltatime = progressBudget * 60.0f;

            // フレーム補正
            if (deltatime < 1.0f)
            {
                deltatime = 1.0f;
            }
            // Moves an eighth of the remaining distance per 60 fps frame, never less than one
            // frame's worth: 80 units at a 1/60 step move 10, and at 1/120 the factor 0.5 is
            // raised to 1, so still 10.
            PlayerObject.ScreenPosition += move * 0.125f * deltatime;
        }
        TargetProgressFrame -= progressBudget;

        BattleCamera.GetBattleCamera.AimCamera(PlayerObject.ScreenPosition);
    }

    // 衝撃波が全部出たか
    public bool GetIsComboFinish()
    {
        // The combo counts as finished once SwordCombo reaches ComboMax.
        return (SwordCombo >= ComboMax);
    }

    // 衝撃波攻撃
    public BattleDamage.eResult ComboAttack(
           DamageParam.eDamageID inDamageID, DamageParam.eDamageID inFinishID,
           float inOffsetX, float inOffsetZ)
    {
        // The x position comes from CalcAttackOffset and the height from ZOffset plus the given
        // offset.
        Vector2 pos = PlayerObject.CalcAttackOffset(inOffsetX);
        float pos_z = PlayerObject.ZOffset + inOffsetZ;

        BattleDamage.eResult att;
        // 攻撃判定を出す
        if (!GetIsComboFinish())
        {
            att = BattleDamage.LocateDamage(BattleDamage.eDamageSrc.PLAYER, inDamageID, AttackParam, pos, pos_z);
        }
        else
        {
            att = BattleDamage.LocateDamage(BattleDamage.eDamageSrc.PLAYER, inFinishID, AttackParam, pos, pos_z);
        }
        return att;
    }

    // 剣エフェクト取得
    public SwordEffect GetEffectSprite()
    {
        SwordEffect ret = null;
        // The first idle effect wins; with none idle the first element is reused even while busy,
        // and an empty pool gives null.
        if (mEffectList.Length > 0)
        {
            ret = mEffectList[0];
        }
        foreach (SwordEffect effect in mEffectList)
        {
            if (effect.IsProcessIdle)
            {
                ret = effect;
                break;
            }
        }
        return ret;
    }

}
