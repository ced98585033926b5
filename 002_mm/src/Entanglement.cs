/*
 * Launches a short-lived slash power. A SLASH touch command boots it, and DoInitTask hands the
 * slash's midpoint and direction to the first idle child of a four-entry pool and queues that
 * child on the psychics task manager. This task then removes itself after 8/60 s, while the child
 * does the animation and damage and keeps running after it.
 */
using UnityEngine;

/// <summary>
/// エンタングルメントのサイコキネシス.
/// </summary>
public class Entanglement : PsychicsBase
{
    /// <summary>
    /// 子オブジェクトのプール数.
    /// </summary>
    const int cChildTaskNum = 4;

    /// <summary>
    /// 子タスクの設定間隔.
    /// </summary>
    const float cSetDeleyFrame = ( 8.0f / 60.0f );

    /// <summary>
    /// コンストラクタ.
    /// </summary>
    /// <param name="inParentBadge"></param>
    public Entanglement( BattleBadge inParentBadge ) : base( "Entanglement", inParentBadge )
    {
        PsychicAction = BattleBadge.eActionType.PSYCHICS_SHOT;

        // フィールドの生成が続く限り プレハブは保存し続ける、やめる時はネバーオンリープレハブで上書きすること.
        SpritePrefab lPrefab = BattleManager.GetBattleManager.BattlePrefab;
        SpritePrefab.PrefabInfo lEffectPrefabInfo = lPrefab.AddSpritePrefab( "Entanglement", "Player/psychics/BtlPsy_Territory" );

        ParentBadge.CreateBadgeSprite( lEffectPrefabInfo );

        // Pool of four reusable children sharing this badge's prefab; a child becomes idle again
        // in its own DoFinishTask.
        ChildTaskList = new EntanglementChildTask[ cChildTaskNum ];
        for ( int i = 0; i < cChildTaskNum; ++i )
        {
            ChildTaskList[ i ] = new EntanglementChildTask( this, lEffectPrefabInfo );
        }
    }

    /// <summary>
    /// 管理する子タスク一覧.
    /// </summary>
    EntanglementChildTask[] ChildTaskList
    {
        get;
        set;
    }

    /// <summary>
    /// 発動後の経過時間.
    /// </summary>
    float DelayFrame
    {
        get;
        set;
    }

    /// <summary>
    /// リソース解放で必要なリセット.
    /// </summary>
    public override void ReleaseTexture()
    {
        foreach ( EntanglementChildTask lInkjetChildTask in ChildTaskList )
        {
            lInkjetChildTask.ReleaseTexture();
        }

        ChildTaskList = null;
    }

    /// <summary>
    /// 追加起動条件.
    /// </summary>
    /// <param name="inIsBoot">起動条件.</param>
    /// <returns>追加起動条件.</returns>
    public override bool GetIsBootPsychic( bool inIsBoot )
    {
        // スライド以外は起動不可.
        if ( PlayerObject.BattleTouch.TouchCommand != BattleTouch.eTouchCommand.SLASH )
            return false;

        return true;
    }

    /// <summary>
    /// 継続更新.
    /// </summary>
    public override void UpdateTask()
    {
        // Counts down from cSetDeleyFrame (about 0.133 s), set in DoInitTask.
        DelayFrame -= Time.deltaTime;

        // ウェイトが切れたら終了.
        if ( DelayFrame <= 0.0f )
            RemoveTask();
    }

    /// <summary>
    /// 機能開始処理.
    /// </summary>
    public override void DoInitTask()
    {
        PsychicsHandle = PlayerObject.SetUsePsychics();

        DelayFrame = cSetDeleyFrame;

        // Midpoint of the slash, from the trigger point plus half the slash vector: trigger
        // (100,200) with slash (300,0) gives (250,200).
        Vector2 lCenter = PlayerObject.BattleTouch.TriggerToScreenPos + ( PlayerObject.BattleTouch.SlashVector / 2.0f );

        // 子オブジェクトへ設定.
        foreach ( EntanglementChildTask lInkjetChildTask in ChildTaskList )
        {
            // Only the first idle child is started, and the break keeps it to one per use; if all
            // four are busy, this use spawns no chain.
            if ( lInkjetChildTask.IsProcessIdle )
            {
                lInkjetChildTask.ProcessStart( lCenter, PlayerObject.BattleTouch.SlashVector.normalized );
                BattleManagerObject.PsychicsTaskManager.AddTask( lInkjetChildTask );
                break;
            }
        }

        // 方向を決める.プレイヤーではなく、始点をみなければいけない.
        PlayerObject.SetLookDir( PlayerObject.BattleTouch.TouchToScreenPos );

        ParentBadge.UseFlash();
        ParentBadge.UsePsychics();
    }

    /// <summary>
    /// 機能終了処理.
    /// </summary>
    public override void DoFinishTask()
    {
        PlayerObject.UnSetUsePsychics( PsychicsHandle );
    }
}
