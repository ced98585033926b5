/*
 * Carries one enemy through a spiral lift and drop for the Twister power. ProcessStart catches the
 * enemy at FIELDVIBRATE priority, picks a spin direction, shows the twister sprite and queues
 * itself on the psychics task manager. Flow spins the enemy on a widening circle around its start
 * point while raising its ZOffset, until the parent's GetIsBusyTask returns true. Fall then drops
 * it with growing speed and, on landing, plays the hit effect, deals damage, adds a floor shake to
 * the parent and removes the task. DoFinishTask releases the enemy and frees the pool entry.
 */
using UnityEngine;

/// <summary>
/// サイコトルネードの反発エフェクト.
/// </summary>
public class PsychicsTwisterChildTask : TaskBase
{
    /// <summary>
    /// 動作中のアニメの種類.
    /// </summary>
    enum eAnimID
    {
        Twister = 5,
        Effect = 7,
    }

    /// <summary>
    /// 調整用.
    /// </summary>
    const float cAddAngle = 22.5f;

    /// <summary>
    /// 調整用.
    /// </summary>
    const float cAddRange = 3.0f;

    /// <summary>
    /// 調整用.
    /// </summary>
    const float cMaxRange = 48.0f;


    /// <summary>
    /// 下致速度.
    /// </summary>
    const float cFallSpeed = 18.0f;

    /// <summary>
    /// ベースのスピード.
    /// </summary>
    const float cBaseSpeed = 18.0f;

    /// <summary>
    /// コンストラクタ.
    /// </summary>
    /// <param name="inParentPsychics"></param>
    /// <param name="inPrefabInfo"></param>
    public PsychicsTwisterChildTask( Twister inParentPsychics, SpritePrefab.PrefabInfo inPrefabInfo )
        : base( "PsychicsTwisterChild" )
    {
        BattleManagerObject = BattleManager.GetBattleManager;
        ParentPsychics = inParentPsychics;
        IsProcessIdle = true;

        TwisterSprite = new AnimSprite( inPrefabInfo.CreateSprite( Vector2.zero ) );
        TwisterSprite.Hide( true );
        TwisterSprite.SetActive( false );
        // Both sprites are registered for time stop; ReleaseTexture removes them from that list
        // before deleting them.
        BattleUtility.AddTimeStopSprite( TwisterSprite.Sprite );

        EffectSprite = new AnimSprite( inPrefabInfo.CreateSprite( Vector2.zero ) );
        EffectSprite.Hide( true );
        EffectSprite.SetActive( false );
        BattleUtility.AddTimeStopSprite( EffectSprite.Sprite );

        State.Add( new StateFuncs.StateFuncBase( "Flow", Func_Flow ) );
        State.Add( new StateFuncs.StateFuncBase( "Fall", Func_Fall ) );
    }

    /// <summary>
    /// バトルマネージャーオブジェクト.
    /// </summary>
    BattleManager BattleManagerObject
    {
        get;
        set;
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
    Twister ParentPsychics
    {
        get;
        set;
    }

    /// <summary>
    /// つむじのスプライト.
    /// </summary>
    AnimSprite TwisterSprite
    {
        get;
        set;
    }

    /// <summary>
    /// ヒットエフェクトのスプライト.
    /// </summary>
    AnimSprite EffectSprite
    {
        get;
        set;
    }

    /// <summary>
    /// 終了して投げるバトルオブジェクト.
    /// </summary>
    BattleObject TargetObject
    {
        get;
        set;
    }

    /// <summary>
    /// サイコキネシスを開始した始点.
    /// </summary>
    Vector2 StartPosition
    {
        get;
        set;
    }

    /// <summary>
    /// 開始時の浮きのオフセット値.
    /// </summary>
    float StartZOffset
    {
        get;
        set;
    }

    /// <summary>
    /// サイコキネシスを発動した始点から距離.
    /// </summary>
    float Range
    {
        get;
        set;
    }

    /// <summary>
    /// サイコキネシスを発動した始点からの方向.
    /// </summary>
    float Angle
    {
        get;
        set;
    }

    /// <summary>
    /// 角度追加値.
    /// </summary>
    float AddAngle
    {
        get;
        set;
    }

    /// <summary>
    /// 落下速度.
    /// </summary>
    float ZSpeed
    {
        get;
        set;
    }

    /// <summary>
    /// テクスチャの開放.
    /// </summary>
    public void ReleaseTexture()
    {
        BattleUtility.RemoveTimeStopSprite( TwisterSprite.Sprite );
        TwisterSprite.DeleteSprite();
        TwisterSprite = null;

        BattleUtility.RemoveTimeStopSprite( EffectSprite.Sprite );
        EffectSprite.DeleteSprite();
        EffectSprite = null;
    }

    /// <summary>
    /// 処理の開始.
    /// </summary>
    /// <param name="inEnemyObject">捕まえる敵オブジェクト.</param>
    public void ProcessStart( BattleObject inEnemyObject )
    {
        IsProcessIdle = false;

        //掴んでいた物の解放&掴む
        PsychicUtility.SetCatchObject( inEnemyObject, PsychicUtility.ePsychicCatchPriority.FIELDVIBRATE );

        // The start position is recorded here, and Flow measures its circle from it.
        TargetObject = inEnemyObject;
        StartPosition = inEnemyObject.ScreenPosition;
        StartZOffset = inEnemyObject.ZOffset;

        Range = 0.0f;
        Angle = 0.0f;
        ZSpeed = 0.0f;
        BattleField.ClipMoveField lClipField = BattleField.GetBattleField.GetClipField();
        // An enemy right of the clip field's horizontal center spins +22.5 degrees per 1/60 s, any
        // other enemy -22.5. Example: ClipLeft 0 and ClipWidth 960 put the split at x 480.
        if ( lClipField.ClipLeft + lClipField.ClipWidth / 2.0f < StartPosition.x )
            AddAngle = cAddAngle;
        else
            AddAngle = -22.5f;

        // つむじ.
        TwisterSprite.SetActive( true );
        TwisterSprite.SetShow( true );
        TwisterSprite.PlayAnimation( ( int )eAnimID.Twister, true );
        // Places the sprite before the first Flow step so it shows at the enemy at once.
        UpdatePosition();

        State.SetState( "Flow" );

        // 追加SE.
        BattleUtility.BattlePlaySE3D( SoundManager.eSELabel.SE_psy_typhoon_blow01_01, TwisterSprite.Position );

        // The child queues itself here; Twister only calls ProcessStart.
        BattleManagerObject.PsychicsTaskManager.AddTask( this );
    }

    /// <summary>
    /// 敵の放出待機状態.
    /// </summary>
    void Func_Flow()
    {
        // Per-frame constants are scaled by deltaTime × 60, so at 60 fps they apply as written and
        // at 30 fps each step doubles.
        float lDeltaTime = Time.deltaTime * 60.0f;

        Angle	+= AddAngle * lDeltaTime;
        // The radius grows 3 per 60 fps frame and stops at 48, which takes 16 such frames.
        Range	+= cAddRange * lDeltaTime;
        if ( Range > cMaxRange )
            Range = cMaxRange;

        // 下降距離計算.
        ZSpeed = cBaseSpeed * lDeltaTime;

        // 座標計算.
        Vector2 lDir = new Vector2( Mathf.Sin( Angle * Mathf.Deg2Rad ), -Mathf.Cos( Angle * Mathf.Deg2Rad ) );
        // Offset on a circle: angle 0 gives direction (0,-1) and angle 90 gives (1,0), so at range
        // 48 and angle 90 the enemy sits 48 to the right of StartPosition.
        Vector2 lPosition = StartPosition + ( lDir * Range );

        // 吹き飛ばし結果チェック.
        Vector2 lCheckPosition = lPosition;
        // The test point also subtracts the current and coming ZOffset, so the raised drawing
        // position must stay on screen within a 24 margin.
        lCheckPosition.y -= ( TargetObject.ZOffset + ZSpeed );

        if ( !PsychicUtility.IsCheckDisplayOut( lCheckPosition, 24.0f ) )
        {
            // When the test fails, the enemy neither moves nor rises this frame, but Angle and
            // Range still advance.
            TargetObject.ScreenPosition = lPosition;
            TargetObject.ZOffset += ZSpeed;

            // LerpCurveで投げ縄部分描く対象座標算出.
            lPosition.y -= TargetObject.ZOffset;
            
            // 座標の更新.
            UpdatePosition();
        }

        // サイコキネシスの全体時間が終了したら終了状態に.
        if ( ParentPsychics.GetIsBusyTask() == true )
        {
            // Exit is driven by the parent: once its GetIsBusyTask returns true, the twister hides
            // and the fall starts from zero speed.
            TwisterSprite.Hide( true );

            // 終了処理へ.
            ZSpeed = 0.0f;
            State.SetState( "Fall" );
        }
    }

    /// <summary>
    /// 敵の放出終了状態.
    /// </summary>
    void Func_Fall()
    {
        float lDeltaTime = Time.deltaTime * 60.0f;

        // The offset drops by the current speed before the speed grows, so at 60 fps the drops run
        // 0, 18, 36, 54 and so on until ZOffset reaches 0.
        TargetObject.ZOffset -= ZSpeed;
        ZSpeed += cFallSpeed * lDeltaTime;

        // 落下終了.
        if ( TargetObject.ZOffset <= 0.0f )
        {
            // Clamped to the ground; the effect is placed there with the draw priority
            // BattleObject gives that position.
            TargetObject.ZOffset = 0.0f;

            // 接地したらエフェクト発生.
            EffectSprite.SetActive( true );
            EffectSprite.SetShow( true );
            EffectSprite.PlayAnimation( ( int )eAnimID.Effect, true );
            Vector2 lPos = TargetObject.ScreenPosition;
            EffectSprite.Priority = BattleObject.CalcDrawPriority( lPos );
            EffectSprite.transform.position = CalcCamera.ScreenToGlobal( lPos, EffectSprite.Priority );

            // ダメージ処理.
            PsychicUtility.DamageDirect( ParentPsychics, TargetObject, DamageParam.eDamageID.PSYCHOTYPHOON_M, TargetObject.ScreenPosition );
            // 追加SE.
            BattleUtility.BattlePlaySE3D( SoundManager.eSELabel.SE_psy_typhoon_blow01_hit, TwisterSprite.Position );

            // 床振動加算.
            ParentPsychics.EntryShake();
            // Each landed enemy calls the parent's EntryShake once; removal then leads to
            // DoFinishTask.
            RemoveTask();
        }
    }

    /// <summary>
    /// パーツを動かす方向に合わせて、座標を動かす.
    /// </summary>
    void UpdatePosition()
    {
        // その座標にパーツの大きさの座標をたす.
        Vector2 lAdjust = TargetObject.ScreenPosition;
        // The draw point is raised by ZOffset, matching how the enemy's height is applied in Flow.
        lAdjust.y -= TargetObject.ZOffset;

        // Sits just under the target's priority, keeping a fixed order next to that enemy.
        TwisterSprite.Priority = TargetObject.Priority - 0.0001f;
        TwisterSprite.transform.position = CalcCamera.ScreenToGlobal( lAdjust, TwisterSprite.Priority );
    }

    /// <summary>
    /// フレーム更新.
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
        IsProcessIdle = true;

        // Releases the FIELDVIBRATE catch taken in ProcessStart.
        PsychicUtility.ReleaseCatchObject( TargetObject, PsychicUtility.ePsychicCatchPriority.FIELDVIBRATE );

        TwisterSprite.Hide( true );
    }
}
