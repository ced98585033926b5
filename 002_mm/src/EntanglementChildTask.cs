/*
 * Plays one chain effect and applies line damage for the Entanglement power. ProcessStart fixes a
 * 900-unit damage line through the slash midpoint, places and rotates the sprite, and enters
 * Start. The state machine then runs Start, Appear, Loop and Disapper, calling UpdateAttack every
 * frame of Appear and Loop. DoFinishTask hides the sprite and sets IsProcessIdle so the parent can
 * reuse this pool entry.
 */
using UnityEngine;

/// <summary>
/// エンタングルメントの子タスク.
/// サイコキネシスというよりは、メインと連動する処理.
/// </summary>
public class EntanglementChildTask : TaskBase
{
    /// <summary>
    /// ダメージ判定する線の長さ.
    /// </summary>
    const float cLineLength = 900.0f;

    /// <summary>
    /// コンストラクタ.
    /// </summary>
    /// <param name="inParentPsychics">親オブジェクトであるサイコキネシス.</param>
    public EntanglementChildTask( PsychicsBase inParentPsychics, SpritePrefab.PrefabInfo inPrefabInfo )
        : base( "EntanglementChild" )
    {
        // True means free for ProcessStart; it is set false there and back to true in
        // DoFinishTask.
        IsProcessIdle = true;
        ParentPsychics = inParentPsychics;
        // Read once here from the parent's rank as frames over 60 (120 gives 2 s) and not reread
        // later.
        LoopFrame = ParentPsychics.RankParam.RankValue[ 0 ] / 60.0f;

        ChainSprite = new AnimSprite( inPrefabInfo.CreateSprite( Vector2.zero ) );
        ChainSprite.Hide( true );
        ChainSprite.SetActive( false );
        BattleUtility.AddTimeStopSprite( ChainSprite.Sprite );

        State.Add( new StateFuncs.StateFuncBase( "Start", Func_Start ) );
        State.Add( new StateFuncs.StateFuncBase( "Appear", Func_Appear ) );
        State.Add( new StateFuncs.StateFuncBase( "Loop", Func_Loop ) );
        State.Add( new StateFuncs.StateFuncBase( "Disapper", Func_Disapper ) );
    }

    /// <summary>
    /// 処理中フラグ.
    /// </summary>
    public bool IsProcessIdle
    {
        get;
        set;
    }

    /// <summary>
    /// 親オブジェクトであるサイコキネシス.
    /// </summary>
    PsychicsBase ParentPsychics
    {
        get;
        set;
    }

    /// <summary>
    /// 欠片の出現する中央座標.
    /// </summary>
    Vector2 CenterPosition
    {
        get;
        set;
    }

    /// <summary>
    /// ダメージ判定する線の始点.
    /// </summary>
    Vector2 StartLinePosition
    {
        get;
        set;
    }

    /// <summary>
    /// ダメージ判定する線の終点.
    /// </summary>
    Vector2 EndLinePosition
    {
        get;
        set;
    }

    /// <summary>
    /// ループするフレーム時間.
    /// </summary>
    float LoopFrame
    {
        get;
        set;
    }

    /// <summary>
    /// 鎖してスプライト.
    /// </summary>
    AnimSprite ChainSprite
    {
        get;
        set;
    }

    /// <summary>
    /// アニメの種類.
    /// </summary>    
    enum eAnimID
    {
        Start = 0, 	// 突入時のアニメ.
        Apper = 1,	// 出現/使用中.
        Disapper = 2,	// 終了時のアニメ.
    }

    /// <summary>
    /// リソース解放で必要なリセット.
    /// </summary>
    public void ReleaseTexture()
    {
        BattleUtility.RemoveTimeStopSprite( ChainSprite.Sprite );
        ChainSprite.DeleteSprite();
        ChainSprite = null;
    }

    /// <summary>
    /// 機能突入処理.
    /// </summary>
    void Func_Start()
    {
        // 開始.
        if ( !ChainSprite.IsAnimating() )
        {
            // Start waits for the entry animation to finish, then plays Apper with the second
            // sound.
            BattleUtility.BattlePlaySE3D( SoundManager.eSELabel.SE_psy_psycoterritory01_02, ChainSprite.Position );
            ChainSprite.PlayAnimation( ( int )eAnimID.Apper );
            State.SetState( "Appear" );
        }
    }

    /// <summary>
    /// 機能出現更新.
    /// </summary>
    void Func_Appear()
    {
        UpdateAttack();

        // APEアニメが終了するとLoopに.
        // (APEとLoopで分けているのは終了アニメで欠片の動きを停止できるようにするため.)
        if ( !ChainSprite.IsAnimating() )
        {
            // Appear ends with its animation; Loop then runs until State.Timer reaches LoopFrame.
            State.SetState( "Loop" );
        }
    }

    /// <summary>
    /// 機能ループ状態.
    /// </summary>
    void Func_Loop()
    {
        UpdateAttack();
        if ( State.Timer >= LoopFrame )
        {
            ChainSprite.PlayAnimation( ( int )eAnimID.Disapper );
            State.SetState( "Disapper" );
        }
    }

    /// <summary>
    /// 機能退場状態.
    /// </summary>
    void Func_Disapper()
    {
        if ( !ChainSprite.IsAnimating() )
        {
            // Removal waits for the exit animation, so the entry returns to the pool through
            // DoFinishTask only after it.
            RemoveTask();
        }
    }

    /// <summary>
    /// 地上ダメージ.
    /// </summary>
    void UpdateAttack()
    {
        // Uses the center and line endpoints fixed in ProcessStart, the same on every call.
        PsychicUtility.DamageLine( ParentPsychics, DamageParam.eDamageID.TERRITORY_S, CenterPosition, StartLinePosition, EndLinePosition );
    }

    /// <summary>
    /// 処理の開始.
    /// </summary>
    public void ProcessStart( Vector2 inCenterPos, Vector2 inSlashVector )
    {
        IsProcessIdle = false;

        CenterPosition = inCenterPos;

        // 鎖のスプライトを角度ごと生成.
        float lAngle = Mathf.Atan2( -inSlashVector.y, inSlashVector.x ) * Mathf.Rad2Deg;
        // The line extends 450 each way along the normalized slash direction: direction (1,0) at
        // center (400,300) spans (-50,300) to (850,300). The angle negates y before Atan2, so
        // direction (0,1) gives -90 degrees.
        StartLinePosition = CenterPosition - ( inSlashVector * cLineLength / 2.0f );
        EndLinePosition = CenterPosition + ( inSlashVector * cLineLength / 2.0f );

        ChainSprite.SetActive( true );
        ChainSprite.PlayAnimation( ( int )eAnimID.Start, true );
        ChainSprite.Priority = 46.9f;
        ChainSprite.transform.position = CalcCamera.ScreenToGlobal( CenterPosition, ChainSprite.Priority );
        ChainSprite.transform.rotation = Quaternion.Euler( 0.0f, 0.0f, lAngle );
        ChainSprite.SetShow( true );

        BattleUtility.BattlePlaySE3D( SoundManager.eSELabel.SE_psy_psycoterritory01_01, ChainSprite.Position );

        State.SetState( "Start" );
    }

    /// <summary>
    /// タスク更新.
    /// </summary>
    public override void UpdateTask()
    {
        State.Update();
    }

    /// <summary>
    /// 終了時の処理.
    /// </summary>
    public override void DoFinishTask()
    {
        // Marks the entry free for the next Entanglement use.
        IsProcessIdle = true;

        ChainSprite.Hide( true );
        ChainSprite.SetActive( false );
    }
}
