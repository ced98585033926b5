/*
 * Runs a timed ground-quake power: after a shake or rub touch command boots it, it ramps a
 * horizontal field shake up, holds it while the player keeps shaking or rubbing, then ramps it
 * down and removes itself. A three-state machine (Start, Main, End) steps the shake and a shared
 * alpha value. UpdateDraw runs after each state step; it places two front sprites and passes that
 * alpha to eight pooled smoke helpers, which are started from a fixed timing table. Grounded
 * enemies are caught when the rise completes and are released with direct damage in DoFinishTask,
 * which also stops the sound and hides every sprite. The constructor builds all sprites once and
 * ReleaseTexture deletes them.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 地震のサイコキネシス.
/// </summary>
public class EarthShake : PsychicsBase
{
    /// <summary>
    /// 煙エフェクト最大数.
    /// </summary>
    const int cSmokeEffectMax = 8;

    /// <summary>
    /// フロントエフェクト幅.
    /// </summary>
    const float cFrontWidth = 128.0f;


    /// <summary>
    /// フロントエフェクト高さ.
    /// </summary>
    const float cFrontHeight = 64.0f;


    /// <summary>
    /// 揺れ最小値.
    /// </summary>
    const float cShakeMin = 0.0f;

    /// <summary>
    /// 揺れ最大値.
    /// </summary>
    const float cShakeMax = 24.0f;

    /// <summary>
    /// 揺れウエイト値.
    /// </summary>
    const float cShakeValueInc = 0.6f;

    /// <summary>
    /// 収まりウエイト値.
    /// </summary>
    const float cShakeValueDec = -0.6f;

    /// <summary>
    /// 揺れの進み間隔.
    /// </summary>
    const float cShakeFrame = (float)(1.0f / 10.0f);


    /// <summary>
    /// 擦りの切れるフレーム.
    /// </summary>
    const float cShakeRubFrame = (float)(1.0f / 6.0f);

    /// <summary>
    /// コンストラクタ.
    /// </summary>
    /// <param name="inParentBadge">親バッジ.</param>
    public EarthShake( BattleBadge inParentBadge )
        : base( "EarthShake", inParentBadge )
    {
        // Cached so UpdateDraw can read the camera draw rect every frame.
        BattleCameraObject = BattleCamera.GetBattleCamera;
        PsychicAction = BattleBadge.eActionType.PSYCHICS_BURST;

        // Shake controller: DoInitTask enters it, the three states step it and DoFinishTask
        // terminates it.
        mShake = new PsychicFieldShake();

        // フィールドの生成が続く限り プレハブは保存し続ける、やめる時はネバーオンリープレハブで上書きすること.
        SpritePrefab lPrefab = BattleManager.GetBattleManager.BattlePrefab;
        SpritePrefab.PrefabInfo lEffectPrefabInfo = lPrefab.AddSpritePrefab( "FieldShake", "Player/psychics/BtlPsy_FieldShake" );
        ParentBadge.CreateBadgeSprite( lEffectPrefabInfo );

        // フロントスプライトの生成.
        mFrontLEffect = new AnimSprite( lEffectPrefabInfo.CreateSprite( Vector2.zero, "psy44quake_k0_L" ) );
        mFrontREffect = new AnimSprite( lEffectPrefabInfo.CreateSprite( Vector2.zero, "psy44quake_k0_R" ) );
        // Both fronts sit 0.0001 under 46.9 and the smoke sprites 0.0002 under, so the two kinds
        // keep a fixed depth order against each other.
        mFrontLEffect.Priority = 46.9f - 0.0001f;
        mFrontREffect.Priority = 46.9f - 0.0001f;
        // Sprites start hidden and inactive; DoInitTask activates them at alpha zero.
        mFrontLEffect.Hide( true );
        mFrontREffect.Hide( true );
        mFrontLEffect.SetActive( false );
        mFrontREffect.SetActive( false );

        // Registered as time-stop sprites; ReleaseTexture removes each one from that list before
        // deleting it.
        BattleUtility.AddTimeStopSprite( mFrontLEffect.Sprite );
        BattleUtility.AddTimeStopSprite( mFrontREffect.Sprite );

        // 煙スプライトの生成.
        mSmokeEffect = new AnimSprite[cSmokeEffectMax];
        // Smoke sprite i and helper i share an index, and EntryUpdateSmoke always hands sprite i
        // to helper i, so a helper only ever drives its own sprite.
        mSmokeProcess = new EarthShakeSmoke[cSmokeEffectMax];
        for ( int i = 0; i < cSmokeEffectMax; ++i )
        {
            mSmokeEffect[i] = new AnimSprite( lEffectPrefabInfo.CreateSprite( Vector2.zero, "psy44quake_k0_S" ) );
            mSmokeEffect[i].Hide( true );
            mSmokeEffect[i].Priority = 46.9f - 0.0002f;
            mSmokeEffect[i].SetActive( false );
            BattleUtility.AddTimeStopSprite( mSmokeEffect[i].Sprite );

            mSmokeProcess[i] = new EarthShakeSmoke();
        }

        // ステージ追加.
        State.Add( new StateFuncs.StateFuncBase( "Start", Func_Start ) );
        // UpdateDraw matches these state names as strings, so renaming one here needs the same
        // change there.
        State.Add( new StateFuncs.StateFuncBase( "Main", Func_Main ) );
        State.Add( new StateFuncs.StateFuncBase( "End", Func_End ) );

        // Enables the shake and rub touch commands for this badge's slot, the two commands that
        // GetIsBootPsychic and Func_Main test.
        PlayerObject.BattleTouch.SetTouchEnableCommand( ParentBadge.Slot, BattleTouch.eEtcCommandType.Shake );
        PlayerObject.BattleTouch.SetTouchEnableCommand( ParentBadge.Slot, BattleTouch.eEtcCommandType.Rub );
    }

    /// <summary>
    /// 煙エントリーパラメータ.
    /// </summary>
    public struct SmokeCoroutineData
    {
        /// <summary>
        /// 出現までのフレーム数.
        /// </summary>
        float mYieldFrame;

        /// <summary>
        /// 煙の表示座標.
        /// </summary>
        Vector2 mDispParam;

        /// <summary>
        /// コンストラクタ.
        /// </summary>
        public SmokeCoroutineData( float inYieldFrame, Vector2 inDispParam )
        {
            mYieldFrame = inYieldFrame;
            mDispParam = inDispParam;
        }

        /// <summary>
        /// 出現フレーム取得.
        /// </summary>
        public float YieldFrame
        {
            get
            {
                return this.mYieldFrame;
            }
        }

        /// <summary>
        /// 出現座標取得.
        /// </summary>
        public Vector2 DispParam
        {
            get
            {
                return this.mDispParam;
            }
        }
    }
    
    /// <summary>
    /// バトルカメラオブジェクト.
    /// </summary>
    BattleCamera BattleCameraObject
    {
        get;
        set;
    }

    /// <summary>
    /// 煙エフェクトテーブル.
    /// </summary>
    static SmokeCoroutineData[] mSmokeTable =
    {
        new SmokeCoroutineData( 1.0f / 3.0f     , new Vector2( 0.72f, 0.75f ) ),
        new SmokeCoroutineData( 1.0f / 3.0f / 4, new Vector2( 0.25f, 0.81f ) ),
        new SmokeCoroutineData( 1.0f / 3.0f / 4, new Vector2( 0.44f, 0.90f ) ),
        new SmokeCoroutineData( 1.0f / 3.0f / 4, new Vector2( 0.56f, 0.69f ) ),
        new SmokeCoroutineData( 1.0f / 3.0f / 4, new Vector2( 0.09f, 0.90f ) ),
        new SmokeCoroutineData( 0.0f           , new Vector2( 0.84f, 0.81f ) ),
        new SmokeCoroutineData( 1.0f / 3.0f / 4, new Vector2( 0.16f, 0.65f ) ),
        new SmokeCoroutineData( 1.0f / 3.0f / 4, new Vector2( 0.33f, 0.83f ) )
    };

    /// <summary>
    /// 煙エフェクトテーブルカウント.
    /// </summary>
    int mSmokeTableCount;

    /// <summary>
    /// 煙エフェクトスプライト切り替え時間.
    /// </summary>
    float mSmokeFrame;

    /// <summary>
    /// フロントエフェクトスプライトL.
    /// </summary>
    AnimSprite mFrontLEffect;

    /// <summary>
    /// フロントエフェクトスプライトR.
    /// </summary>
    AnimSprite mFrontREffect;

    /// <summary>
    /// 煙エフェクトスプライト.
    /// </summary>
    AnimSprite[] mSmokeEffect
    {
        get;
        set;
    }

    /// <summary>
    /// 煙エフェクト処理.
    /// </summary>
    EarthShakeSmoke[] mSmokeProcess
    {
        get;
        set;
    }

    /// <summary>
    /// 地震のSE.
    /// </summary>
    SoundObject QuakeSE
    {
        get;
        set;
    }

    /// <summary>
    /// フロントエフェクトアルファ値.
    /// </summary>
    float mAlpha;

    /// <summary>
    /// フィールド揺れ制御.
    /// </summary>
    PsychicFieldShake mShake;

    /// <summary>
    /// サイコキネシス持続タイマー.
    /// </summary>
    float mTimer;

    /// <summary>
    /// こすり持続タイマー.
    /// </summary>
    float mRubTimer;

    /// <summary>
    /// 煙オフセット.
    /// </summary>
    float mOffsetSmoke;


    /// <summary>
    /// タスク終了時の後始末.
    /// </summary>
    public override void ReleaseTexture()
    {
        // Each sprite leaves the time-stop list before it is deleted, mirroring the registration
        // in the constructor.
        BattleUtility.RemoveTimeStopSprite( mFrontLEffect.Sprite );
        mFrontLEffect.DeleteSprite();
        mFrontLEffect = null;
        BattleUtility.RemoveTimeStopSprite( mFrontREffect.Sprite );
        mFrontREffect.DeleteSprite();
        mFrontREffect = null;

        foreach ( AnimSprite lSmoke in mSmokeEffect )
        {
            BattleUtility.RemoveTimeStopSprite( lSmoke.Sprite );
            lSmoke.DeleteSprite();
        }
        mSmokeEffect = null;

        // The helpers only reference sprites from mSmokeEffect, which are deleted above.
        mSmokeProcess = null;
    }

    /// <summary>
    /// サイコキネシス拡張起動条件を取得.
    /// </summary>
    /// <returns>サイコキネシス拡張起動条件.</returns>
    public override bool GetIsBootPsychic( bool inIsBoot )
    {
        // Ignores inIsBoot and boots only while the touch command is SHAKE or RUB.
        if ( ( PlayerObject.BattleTouch.TouchCommand != BattleTouch.eTouchCommand.SHAKE ) && ( PlayerObject.BattleTouch.TouchCommand != BattleTouch.eTouchCommand.RUB ) )
            return false;

        return true;
    }

    /// <summary>
    /// フレーム更新.
    /// </summary>
    public override void UpdateTask()
    {
        // A cancel removes the task before the state runs, so no shake or draw step happens this
        // frame.
        if ( GetIsCancelPsychics() )
        { 
            RemoveTask();
            return;
        }

        State.Update();

        // Drawing follows the state step so the alpha computed just now is shown in the same
        // frame.
        UpdateDraw();
    }

    /// <summary>
    /// 初期化.
    /// </summary>
    public override void DoInitTask()
    {
        ParentBadge.UseFlash();
        ParentBadge.UsePsychics();

        // Handle is kept for UnSetUsePsychics in DoFinishTask.
        PsychicsHandle = PlayerObject.SetUsePsychics();

        mAlpha = 0.0f;
        Color lAlphaZero = new Color( 1.0f, 1.0f, 1.0f, 0.0f );

        // Sprites are activated at alpha zero; the states raise mAlpha by 1.0 per second, so they
        // fade in over one second.
        mFrontLEffect.SetActive( true );
        mFrontREffect.SetActive( true );
        mFrontLEffect.Color = lAlphaZero;
        mFrontREffect.Color = lAlphaZero;

        for ( int i = 0; i < cSmokeEffectMax; ++i )
        {
            mSmokeEffect[i].SetActive( true );
            mSmokeEffect[i].Color = lAlphaZero;
        }

        // Starts a horizontal shake at cShakeMin (0); Func_Start then steps it with
        // cShakeValueInc, bounded by cShakeMin and cShakeMax (24).
        mShake.EntryShake( PsychicFieldShake.eShakeType.HORIZONTAL, cShakeFrame, cShakeMin );

        // Kept so DoFinishTask can stop it.
        QuakeSE = BattleUtility.BattlePlaySE( SoundManager.eSELabel.SE_psy_sycoquake01 );

        PlayerObject.PlayAttackVoice( false );

        // Smoke always restarts at table entry 0 with no time accrued.
        mSmokeTableCount = 0;
        mSmokeFrame = 0.0f;

        State.SetState( "Start" );
    }

    /// <summary>
    /// 終了時の処理.
    /// </summary>
    public override void DoFinishTask()
    {
        PlayerObject.UnSetUsePsychics( PsychicsHandle );

        // 捕まえていた敵を解放.
        ReleaseShakeEnemy();

        // Enemies are released, and damaged, before the shake is terminated.
        mShake.TermShake();

        mFrontLEffect.SetShow( false );
        mFrontLEffect.SetActive( false );
        mFrontREffect.SetShow( false );
        mFrontREffect.SetActive( false );

        if ( QuakeSE != null )
        {
            // IsAutoDestroy is set before Stop, then the reference is cleared so the null check
            // skips this block on any later call.
            QuakeSE.IsAutoDestroy = true;
            QuakeSE.Stop();
            QuakeSE = null;
        }

        for ( int i = 0; i < cSmokeEffectMax; ++i )
        {
            // Each helper hides the sprite it still holds and forgets it; the sprite is then
            // hidden and deactivated directly, which also covers slots that were never entered.
            mSmokeProcess[i].TermSmoke();
            mSmokeEffect[i].SetShow( false );
            mSmokeEffect[i].SetActive( false );
        }
    }

    /// <summary>
    /// 煙スプライト出現制御.
    /// </summary>
    void EntryUpdateSmoke( float inDeltaTime )
    {
        // No smoke is entered once the task is finishing.
        if ( IsFinish == true )
            return;

        mSmokeFrame += inDeltaTime;

        //煙の更新
        float lYieldFrame = mSmokeTable[ mSmokeTableCount ].YieldFrame;
        // Waits until the accumulated time reaches this entry's YieldFrame: 1/3 s for the first
        // row, 1/12 s for most others, 0 for the sixth.
        if ( lYieldFrame > mSmokeFrame )
            return;

        // 煙セット.
        mSmokeProcess[ mSmokeTableCount ].EntrySmoke( mSmokeTable[ mSmokeTableCount ].DispParam, mSmokeEffect[ mSmokeTableCount ] );

        // The index wraps after eight entries, so the table repeats; it has exactly
        // cSmokeEffectMax rows.
        ++mSmokeTableCount;
        if ( mSmokeTableCount >= cSmokeEffectMax )
            mSmokeTableCount = 0;

        // Stores YieldFrame minus the accumulated time, which is zero or below. Example: a 1/12
        // wait (about 0.083) met at 0.1 leaves -0.017, so the next 1/12 row fires once about 0.1
        // more seconds accrue.
        mSmokeFrame = lYieldFrame - mSmokeFrame;

        // Re-checks with no added time, so a following row whose wait is already met, such as the
        // zero-wait sixth row, fires in the same frame; the recursion stops at the first row whose
        // YieldFrame exceeds the stored value.
        EntryUpdateSmoke( 0.0f );
    }

    /// <summary>
    /// 地面と共に揺れるためにターゲットを捕まえる.
    /// </summary>
    void CatchShakeEnemy()
    {
        // Walks every enemy; only those with ZOffset exactly 0 and a nonzero GravityCof go on to
        // the catch.
        ArrayList lEnemyList = BattleManagerObject.EnemyList;
        foreach ( BattleObject lEnemy in lEnemyList )
        {
            // Zが浮いていたら×.
            if ( lEnemy.ZOffset != 0.0f )
                continue;

            if ( lEnemy.GravityCof == 0 )
                continue;

            // The cast expects every enemy in EnemyList that reaches this point to be a
            // BattleMonster.
            BattleMonster lBattleMonster = ( BattleMonster )lEnemy;

            // マスターIDを取得.
            int lBattleMonsterId = ( int )lBattleMonster.MonsterId - lBattleMonster.MonsterVersion;

            // 強震度でのみ釣れるものは掴まない.
            switch ( ( mm.EMonster )lBattleMonsterId )
            {
                // 「階段三姉妹階・長女」
                case mm.EMonster.Enm004_a:
                // 「〝記＝憶〟の記号」
                case mm.EMonster.Enm011_a:
                // 「記＝憶＝機関＝龍」
                case mm.EMonster.Enm012_a:
                // 「トモガラ　ハレンチな地蔵」
                case mm.EMonster.Enm019_a:
                // 「〝甘〟の象徴　サククリー」
                case mm.EMonster.Enm023_a:
                    // These five monsters are not caught here, so they do not move with the ground
                    // shake.
                    break;
                default:
                    // 掴む.
                    PsychicUtility.SetCatchObject( lBattleMonster, PsychicUtility.ePsychicCatchPriority.FIELDVIBRATE );
                    break;
            }

        }
    }

    /// <summary>
    /// 捕まえていた敵を解放.
    /// </summary>
    void ReleaseShakeEnemy()
    {
        ArrayList lEnemyList = BattleManagerObject.EnemyList;
        foreach ( BattleObject lEnemy in lEnemyList )
        {
            // Only objects currently caught at FIELDVIBRATE priority are released and damaged.
            if ( PsychicUtility.IsCatchObject( lEnemy, PsychicUtility.ePsychicCatchPriority.FIELDVIBRATE ) == false )
                continue;

            // 解放.
            PsychicUtility.ReleaseCatchObject( lEnemy, PsychicUtility.ePsychicCatchPriority.FIELDVIBRATE );
            // Each released enemy takes PSYCHOQUAKE_K damage at its screen position as the quake
            // ends.
            PsychicUtility.DamageDirect( this, lEnemy, DamageParam.eDamageID.PSYCHOQUAKE_K, lEnemy.ScreenPosition );
        }
    }

    /// <summary>
    /// サイコキネシス揺れ待機状態.
    /// </summary>
    void Func_Start()
    {
        // Alpha rises 1.0 per second and is clamped at 1.
        mAlpha += ( float )( 1.0f * Time.deltaTime );
        if ( mAlpha > 1.0f )
            mAlpha = 1.0f;

        // 上昇中.
        if ( mShake.UpdateShake( cShakeValueInc, cShakeMin, cShakeMax ) == true )
        {
            // 地面と共に揺れるためにターゲットを捕まえる.
            CatchShakeEnemy();

            // The catch runs once, when the rise reports done. The duration converts the rank's
            // frame count at 60 per second (300 gives 5 s), and the rub grace starts at 1/6 s.
            mTimer		= ( RankParam.RankValue[ 0 ] / 60.0f );
            mRubTimer	= cShakeRubFrame;
            State.SetState( "Main" );
        }
    }

    /// <summary>
    /// サイコキネシス揺れ更新状態.
    /// </summary>
    void Func_Main()
    {
        mAlpha += ( float )( 1.0f * Time.deltaTime );
        if ( mAlpha > 1.0f )
            mAlpha = 1.0f;

        // 固定.
        mShake.UpdateShake( 0.0f, cShakeMin, cShakeMax );

        // 擦り検知
        if ( PlayerObject.BattleTouch.TouchCommand == BattleTouch.eTouchCommand.SHAKE )
        { 
            // Either SHAKE or RUB refills the 1/6 s grace, so Main lasts while input keeps
            // arriving within that gap.
            mRubTimer = cShakeRubFrame;
        }
        // マイク検知.
        else if ( PlayerObject.BattleTouch.TouchCommand == BattleTouch.eTouchCommand.RUB )
        { 
            mRubTimer = cShakeRubFrame;
        }

        // 規定時間が過ぎたら終了へ進む.
        mTimer		-= Time.deltaTime;
        mRubTimer	-= Time.deltaTime;
        // Main ends on whichever timer runs out first: the rank duration, or 1/6 s without shake
        // or rub input.
        if ( ( mTimer <= 0.0f ) || ( mRubTimer <= 0.0f ) )
        { 
            State.SetState( "End" );
            return;
        }
    }

    /// <summary>
    /// サイコキネシス揺れ終了状態.
    /// </summary>
    void Func_End()
    {
        // Fades out at 1.0 per second while the shake steps down with cShakeValueDec.
        mAlpha -= ( float )( 1.0f * Time.deltaTime );
        if ( mAlpha < 0.0f )
            mAlpha = 0.0f;

        // 下降中.
        if ( mShake.UpdateShake( cShakeValueDec, cShakeMin, cShakeMax ) == true )
        {
            // The task ends once UpdateShake reports true for the falling step.
            RemoveTask();
        }
    }

    /// <summary>
    ///	描画更新.
    /// </summary>
    void UpdateDraw()
    {
        if ( IsFinish == true )
            return;

        // スプライトの座標を画面外から更新(Itemsも同じ条件).
        mFrontLEffect.SetShow( true );
        mFrontREffect.SetShow( true );
        
        Vector2 lFrontPos = Vector2.zero;
        Rect lRect = BattleCameraObject.CameraDrawRect;
        
        // The left front sits cFrontWidth (128) in from xMin and cFrontHeight (64) in from yMax,
        // and the right one mirrors it from xMax. Both are recomputed each frame so they follow
        // the camera rect.
        lFrontPos.x = lRect.xMin + cFrontWidth;
        lFrontPos.y = lRect.yMax - cFrontHeight;
        mFrontLEffect.transform.position = CalcCamera.ScreenToGlobal( lFrontPos, mFrontLEffect.Priority );
        
        lFrontPos.x = lRect.xMax - cFrontWidth;
        lFrontPos.y = lRect.yMax - cFrontHeight;
        mFrontREffect.transform.position = CalcCamera.ScreenToGlobal( lFrontPos, mFrontREffect.Priority );
        
        Color lAlpha = new Color( 1.0f, 1.0f, 1.0f, mAlpha );

        // Start and Main also enter new smoke; End only updates existing smoke, so no new puffs
        // appear while fading out.
        switch ( State.GetStateName() )
        {
            // フロント出現状態.
            case "Start":
                EntryUpdateSmoke( Time.deltaTime );
                for ( int i = 0; i < cSmokeEffectMax; ++i )
                {
                    mSmokeProcess[i].UpdateSmoke( lAlpha );
                }

                mFrontLEffect.Color = lAlpha;
                mFrontREffect.Color = lAlpha;
                break;

            // フロント更新状態.
            case "Main":
                EntryUpdateSmoke( Time.deltaTime );
                for ( int i = 0; i < cSmokeEffectMax; ++i )
                {
                    mSmokeProcess[i].UpdateSmoke( lAlpha );
                }

                mFrontLEffect.Color = lAlpha;
                mFrontREffect.Color = lAlpha;
                break;

            // フロント退場状態.
            case "End":
                for ( int i = 0; i < cSmokeEffectMax; ++i )
                {
                    mSmokeProcess[i].UpdateSmoke( lAlpha );
                }

                mFrontLEffect.Color = lAlpha;
                mFrontREffect.Color = lAlpha;
                break;
        }
    }
}
