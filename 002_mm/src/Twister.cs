/*
 * Runs the psycho-tornado power: mic input or a SHAKE command boots it, and DoInitTask starts one
 * pooled child for each enemy that passes the FIELDVIBRATE catch check. UpdateTask keeps the power
 * alive while both a rank-based duration and a 0.5 s input grace remain. Children watch this
 * task's GetIsBusyTask to begin their fall, and on landing call EntryShake, which forwards to the
 * shared ShakeProcess.
 */
using UnityEngine;

/// <summary>
/// サイコトルネードのサイコキネシス.
/// </summary>
public class Twister : PsychicsBase
{
    /// <summary>
    /// サイコトルネードの子タスク最大数.
    /// </summary>
    const int cChildTaskMax = 24;

    /// <summary>
    /// 秒数指定のウェイト.
    /// </summary>
    const float cMicWait = 0.5f;

    /// <summary>
    /// コンストラクタ.
    /// </summary>
    /// <param name="inParentBadge">親のバッジ.</param>
    public Twister( BattleBadge inParentBadge ) : base( "Twister", inParentBadge )
    {
        PsychicAction = BattleBadge.eActionType.PSYCHICS_BURST;

        // フィールドの生成が続く限り プレハブは保存し続ける、やめる時はネバーオンリープレハブで上書きすること.
        SpritePrefab lPrefab = BattleManager.GetBattleManager.BattlePrefab;
        SpritePrefab.PrefabInfo lEffectPrefabInfo = lPrefab.AddSpritePrefab( "Twister", "Player/psychics/BtlPsy_FieldShake" );

        ParentBadge.CreateBadgeSprite( lEffectPrefabInfo );

        // Pool of 24 children; if more enemies qualify than that, the extra ones get no child.
        PsychicsTwisterChildTaskList = new PsychicsTwisterChildTask[ cChildTaskMax ];
        for ( int i = 0; i < cChildTaskMax; ++i )
        {
            PsychicsTwisterChildTaskList[ i ] = new PsychicsTwisterChildTask( this, lEffectPrefabInfo );
        }

        // こすりに反応。
        PlayerObject.BattleTouch.SetTouchEnableCommand( ParentBadge.Slot, BattleTouch.eEtcCommandType.Shake );

        ShakeProcess = new PsychicFieldShake.ShakeProcessTask();
    }

    /// <summary>
    /// サイコトルネードの子タスク配列.
    /// </summary>
    PsychicsTwisterChildTask[] PsychicsTwisterChildTaskList
    {
        get;
        set;
    }

    /// <summary>
    /// 効果チェック用の時間.
    /// </summary>
    float CheckTimer
    {
        get;
        set;
    }

    /// <summary>
    /// マイク用チェック時間.
    /// </summary>
    float MicTimer
    {
        get;
        set;
    }

    /// <summary>
    /// 床揺れ管理クラス.
    /// </summary>
    PsychicFieldShake.ShakeProcessTask ShakeProcess
    {
        get;
        set;
    }

    /// <summary>
    /// タスク終了時の後始末.
    /// </summary>
    public override void ReleaseTexture()
    {
        foreach ( PsychicsTwisterChildTask iTask in PsychicsTwisterChildTaskList )
        {
            iTask.ReleaseTexture();
        }

        PsychicsTwisterChildTaskList = null;
    }

    /// <summary>
    /// フレーム更新.
    /// </summary>
    public override void UpdateTask()
    {
        if ( GetIsCancelPsychics() )
        {
            // A cancel zeroes the duration, so the check below removes the task in this same
            // update.
            CheckTimer = 0.0f;
        }

        // 擦り検知.
        if ( PlayerObject.BattleTouch.TouchCommand == BattleTouch.eTouchCommand.SHAKE )
        {
            // Either a SHAKE command or mic input refills the 0.5 s grace.
            MicTimer = cMicWait;
        }
        // マイク検知.
        else if ( BattleUtility.GetIsMicInput() == true )
        {
            MicTimer = cMicWait;
        }

        // どちらもチェックされてなければ終了.
        if ( MicTimer <= 0.0f || CheckTimer <= 0.0f )
        {
            // Timers are tested before they are decremented, so removal comes on the update after
            // either one reaches zero or below.
            RemoveTask();
        }
        else
        {
            CheckTimer = CheckTimer - Time.deltaTime;
            MicTimer = MicTimer - Time.deltaTime;
        }
    }

    /// <summary>
    /// 初期化.
    /// </summary>
    public override void DoInitTask()
    {
        PsychicsHandle = PlayerObject.SetUsePsychics();

        ParentBadge.UseFlash();
        ParentBadge.UsePsychics();

        // Duration is the rank's frame count at 60 per second: 180 gives 3 s.
        CheckTimer = ( RankParam.RankValue[ 0 ] / 60.0f );
        MicTimer = cMicWait;

        foreach ( BattleObject lBattleObject in BattleManagerObject.EnemyList )
        {
            // 反応がない場合は処理しない.
            if ( !PsychicUtility.IsCheckCatchObject( lBattleObject, PsychicUtility.ePsychicCatchPriority.FIELDVIBRATE ) )
            {
                continue;
            }

            foreach ( PsychicsTwisterChildTask iTask in PsychicsTwisterChildTaskList )
            {
                // The first idle child takes the enemy, and the break keeps it to one child per
                // enemy.
                if ( iTask.IsProcessIdle )
                {
                    iTask.ProcessStart( lBattleObject );
                    break;
                }
            }
        }

        PlayerObject.PlayAttackVoice( false );
    }

    /// <summary>
    /// 終了時の処理.
    /// </summary>
    public override void DoFinishTask()
    {
        PlayerObject.UnSetUsePsychics( PsychicsHandle );
    }

    /// <summary>
    /// サイコキネシス拡張起動条件を取得.
    /// </summary>
    /// <param name="inIsBoot">起動条件.</param>
    /// <returns>サイコキネシス拡張起動条件.</returns>
    public override bool GetIsBootPsychic( bool inIsBoot )
    {
        // マイク入力以外にも発動の可能性あり.
        if ( BattleUtility.GetIsMicInput() == false && PlayerObject.BattleTouch.TouchCommand != BattleTouch.eTouchCommand.SHAKE )
            return false;

        return true;
    }

    /// <summary>
    /// 床振動加算.
    /// </summary>
    public void EntryShake()
    {
        // Called by each child when its enemy lands.
        ShakeProcess.EntryProcessTask();
    }
}
