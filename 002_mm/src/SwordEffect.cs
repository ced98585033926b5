/*
 * Shows one sword-slash animation that follows the player. StartProcess picks the animation for an
 * effect type and adds the effect to the player's SwordEffectList, and EntrySwordEffect also hands
 * it to the psychics task manager. Each UpdateTask then keeps it just in front of or behind the
 * player until the animation ends, and DoFinishTask returns it to the idle pool that
 * SwordBase.GetEffectSprite draws from. Hit stop freezes both the animation and the per-frame
 * update.
 */
using UnityEngine;


// 制定剣の衝撃波
public class SwordEffect : TaskBase
{
    public enum eEffectType
    {
        None,
        ShockWaveDown,   // 衝撃波
        ShockWaveSide,
        ShockWaveUp,
        Thrust,              // 突き
        Pierce,              // 連続突き
        Upper,              // アッパー
        Rush,               // 前に掛けて突き
        Smash,              // 振り下ろし
        Fall,               // かかと落し
        Spin                // 回転
    }


    public SwordEffect(BattlePlayer inPlayer, SpritePrefab.PrefabInfo inPrefabInfo) : base("SwordEffect")
    {
        // Starts idle so the pool can hand it out.
        IsProcessIdle = true;
        Player = inPlayer;
        EffectSprite = new AnimSprite(inPrefabInfo.CreateSprite(Vector2.zero));
        // The sprite stays hidden and inactive until StartProcess.
        EffectSprite.Hide(true);
        EffectSprite.SetActive(false);

        // Registered as a time-stop sprite; ReleaseTexture unregisters it before deleting the
        // sprite.
        BattleUtility.AddTimeStopSprite(EffectSprite.Sprite);
    }

    //===========================================================================
    // プロパティ
    //===========================================================================

    // エフェクトスプライト
    private AnimSprite EffectSprite { get; set; }
    private BattlePlayer Player { get; set; } // プレイヤー
    private eEffectType Type { get; set; }    // 衝撃波タイプ
    private bool IsHitStop { get; set; } // ヒットストップ中か

    // エフェクト待機中か
    public bool IsProcessIdle
    {
        get;
        set;
    }

    // テクスチャ解放処理
    public void ReleaseTexture()
    {
        BattleUtility.RemoveTimeStopSprite(EffectSprite.Sprite);
        EffectSprite.DeleteSprite();
        EffectSprite = null;
    }

    // エフェクト処理開始
    public void StartProcess(eEffectType inType)
    {
        IsProcessIdle = false;
        Type = inType;
        IsHitStop = false;
        // Stays in the player's list while running; DoFinishTask removes it.
        Player.SwordEffectList.Add(this);

        // None, or any type without a case, keeps animation index 0.
        int animIdx = 0;
        switch (inType)
        {
            case eEffectType.ShockWaveSide:
                animIdx = 36;
                break;
            case eEffectType.ShockWaveDown:
                animIdx = 35;
                break;
            case eEffectType.ShockWaveUp:
                animIdx = 37;
                break;
            case eEffectType.Thrust:
                animIdx = 38;
                break;
            case eEffectType.Pierce:
                animIdx = 42;
                break;
            case eEffectType.Upper:
                animIdx = 45;
                break;
            case eEffectType.Rush:
                animIdx = 56;
                break;
            case eEffectType.Smash:
                animIdx = 47;
                break;
            case eEffectType.Fall:
                animIdx = 46;
                break;
            case eEffectType.Spin:
                animIdx = 54;
                break;
        }

        EffectSprite.SetActive(true);
        EffectSprite.SetShow(true);
        EffectSprite.PlayAnimation(animIdx, true);
        // Initial priority used by the first position update; UpdatePriority replaces it with a
        // player-relative value from the first update on.
        EffectSprite.Priority = 46.9f;
        UpdatePosition();
    }

    // 外部から呼ばれた際の終了処理
    public void EndProcess()
    {
        // Only a running effect's animation is stopped; an idle one is left alone.
        if (!IsProcessIdle)
        {
            EffectSprite.Sprite.StopAnim();
        }
    }

    // プライオリティ更新
    private void UpdatePriority()
    {
        // The effect sits 0.0001 in front of the player by default.
        float priority = Player.Priority + 0.0001f;
        switch (Type)
        {
            case eEffectType.ShockWaveSide:
                // For the first 18/60 s (0.3 s) of the player's state, ShockWaveSide and Spin sit
                // 0.0001 behind the player, then move in front.
                if (Player.StateFrame < 18.0f / 60.0f)
                {
                    priority = Player.Priority - 0.0001f;
                }
                break;
            case eEffectType.Spin:
                if (Player.StateFrame < 18.0f / 60.0f)
                {
                    priority = Player.Priority - 0.0001f;
                }
                break;
        }
        EffectSprite.Priority = priority;
    }

    // 位置更新
    private void UpdatePosition()
    {
        Vector2 screenPos = Player.DrawPosition;
        EffectSprite.transform.position = CalcCamera.ScreenToGlobal(screenPos, EffectSprite.Priority);
        float angle = 0.0f;
        // Any facing other than LEFT rotates the sprite 180 degrees about Y to mirror it.
        if (Player.Dir != BattleObject.eBattleObjectDir.LEFT)
        {
            angle = 180.0f;
        }
        EffectSprite.transform.rotation = Quaternion.Euler(0.0f, angle, 0.0f);
    }

    //===========================================================================
    // 更新
    //===========================================================================
    public override void UpdateTask()
    {
        // During hit stop neither the end check nor position and priority run, so the effect holds
        // still.
        if (IsHitStop)
        {
            return;
        }
        // The task is removed once the animation has stopped.
        if (!EffectSprite.IsAnimating())
        {
            RemoveTask();
            return;
        }

        UpdatePriority();
        UpdatePosition();
    }


    public override void DoFinishTask()
    {
        // Returns the effect to idle, out of the player's list and hidden, ready for reuse.
        IsProcessIdle = true;
        Player.SwordEffectList.Remove(this);
        EffectSprite.Hide(true);
        EffectSprite.SetActive(false);
    }

    // ヒットストップ状態設定
    public void SetHitStop(bool inIsHitStop)
    {
        if (inIsHitStop == true)
        {
            // Pauses only a running animation; unpausing is done whatever the state.
            if (EffectSprite.IsAnimating() == true)
            {
                EffectSprite.Sprite.SuperPauseAnim();
                IsHitStop = true;
            }
        }
        else
        {
            EffectSprite.Sprite.SuperUnpauseAnim();
            IsHitStop = false;
        }
    }


    // 衝撃波出現開始処理
    public static void EntrySwordEffect(eEffectType inType, SwordEffect inEffect)
    {
        // StartProcess runs before AddTask, so the effect is already animating and positioned when
        // it is added to the manager.
        inEffect.StartProcess(inType);
        BattleManager.GetBattleManager.PsychicsTaskManager.AddTask(inEffect);
    }
}
