/*
 * Implements an obstacle battle object that can idle, be caught and thrown, flash out and be
 * removed. EntryBattleObs or EntryCatchObs adds the component and stores its parameters and
 * position. DoStart then reads those parameters, so SetObstacleParam must come first. Each frame,
 * Update turns pending requests into states, runs the current state, then physics, position and
 * drawing. A thrown object deals damage while its throw info says so, and returns to Idle once it
 * has stopped and landed. EntryBattleObstacle spawns a battle's obstacles at random positions
 * chosen from rate tables.
 */
using System;
using UnityEngine;


public class BattleObs : BattleObject
{
    protected ObstacleData.eObstacleAnim mAnimType;	// アニメーションのタイプ

    protected ObstacleData.eWeightType mWeightType;	// 重量タイプ

    /// <summary>
    /// Set once a TUMBLE-weight object finishes a throw and reset only in DoStart, so later idles
    /// use the ETC animation.
    /// </summary>
    protected bool mIsTamble;	// 転がっているかフラグ 

    // property
    protected AnimSprite ObsSprite
    {
        get;
        set;
    }

    public ObstacleData.eObstacleType ObstacleType
    {
        get;
        set;
    }

    /// <summary>
    /// フィールドのクリップする座標の取得
    /// </summary>
    private Vector2 FieldClipCheckSize
    {
        // Clip test sizes, set in DoStart to Thick on x and Thick / 2 on y; a Thick of 16 gives
        // (16, 8).
        get;
        set;
    }

    /// <summary>
    /// 障害物パラメータ
    /// </summary>
    protected ObstacleData.ObstacleParam CreateParam
    {
        get;
        set;
    }

    /// <summary>
    /// 持っていかれないとわかった場合
    /// </summary>
    private bool IsReserveCatch
    {
        // Set by EntryCatchObs before DoStart; DoStart consumes it and clears it so the object
        // starts in Catch instead of Idle, at MAX catch priority.
        get;
        set;
    }


    /// <summary>
    /// 開始処理
    /// </summary>
    public override void DoStart()
    {

        // DrawPosition starts at the position stored by SetObstacleParam.
        Vector2 wScreenPosition = ScreenPosition;
        ScreenPosition = wScreenPosition;
        DrawPosition = wScreenPosition;

        // 種族設定
        Type = eBattleObjectType.OBSTACLE;
        Dir = eBattleObjectDir.LEFT;
        // Obstacle08, 09 and 03 always face left; every other type faces right when Range(0, 2)
        // returns 0, one of its two possible values.
        switch ( ObstacleType )
        {
            case ObstacleData.eObstacleType.Obstacle08:		// 猫
            case ObstacleData.eObstacleType.Obstacle09:		// 電球
            case ObstacleData.eObstacleType.Obstacle03:		// 缶ビール
                break;
            default:
                // 左右ランダムで決める
                if ( UnityEngine.Random.Range( 0, 2 ) == 0 )
                {
                    Dir = eBattleObjectDir.RIGHT;
                }
                break;
        }
        mIsTamble = false;

        // パラメータ設定
        SetupObsParam();
        // These five states are the only ones that Update, EnableObject and DoStart switch
        // between.
        State.Add( new StateFuncs.StateFuncBase( "Idle", Func_Idle, Func_IdleInit ) );
        State.Add( new StateFuncs.StateFuncBase( "Vanish", Func_Vanish, Func_VanishInit ) );
        State.Add( new StateFuncs.StateFuncBase( "Remove", Func_Remove, Func_RemoveInit ) );
        State.Add( new StateFuncs.StateFuncBase( "Catch", Func_Catch, Func_CatchInit ) );
        State.Add( new StateFuncs.StateFuncBase( "Throw", Func_Throw, Func_ThrowInit ) );

        mAnimType = ObstacleData.eObstacleAnim.IDLE;


        // 描画の生成
        SpritePrefab wPrefab = BattleManager.GetBattleManager.BattlePrefab;
        string wPrefabName;
        switch ( ObstacleType )
        {
            case ObstacleData.eObstacleType.Obstacle10:	wPrefabName = "BattleObject_10"; break;
            case ObstacleData.eObstacleType.Obstacle11:	wPrefabName = "BattleObject_11"; break;
            case ObstacleData.eObstacleType.Obstacle12:	wPrefabName = "BattleObject_12"; break;
            case ObstacleData.eObstacleType.Obstacle13:	wPrefabName = "BattleObject_13"; break;
            case ObstacleData.eObstacleType.Obstacle14:	wPrefabName = "BattleObject_14"; break;
            case ObstacleData.eObstacleType.Obstacle24: wPrefabName = "Boss00_Speaker"; break;
            default:	wPrefabName = "BattleObject_Other"; break;
        }
        // Obstacle10 to 14 and Obstacle24 have their own prefabs; all other types share
        // BattleObject_Other, loaded from Objects/ plus the name.
        SpritePrefab.PrefabInfo wPrefabInfo = wPrefab.AddSpritePrefab( wPrefabName, "Objects/"+wPrefabName );
        ObsSprite = new AnimSprite( wPrefabInfo.CreateSprite( Vector2.zero ) );

        FieldClipCheckSize = new Vector2( Thick, Thick / 2f );

        UpdatePosition();

        SetReferenceSprite( ObsSprite );
        UpdateDrawSet();

        if ( IsReserveCatch == false )
        {
            State.SetState( "Idle" );
        }
        else
        {
            IsReserveCatch = false;
            State.SetState( "Catch" );
            PsychicCatchPriority = PsychicUtility.ePsychicCatchPriority.MAX;
        }
    }



    // -----------------------------------------------------------------
    // ステートの処理
    void Func_IdleInit()
    {
        // Entering Idle ends any catch or throw; an object that has tumbled idles with the ETC
        // animation.
        DeleteFlag( eFlag.THROW );
        DeleteFlag( eFlag.CATCH );

        if ( mIsTamble )
        {
            // ボールだけ特殊モード
            mAnimType = ObstacleData.eObstacleAnim.ETC;
        }
        else
        {
            mAnimType =  ObstacleData.eObstacleAnim.IDLE;
        }
        
        SetObstacleAnim( mAnimType );
    }
    void Func_Idle()
    {

    }

    void Func_VanishInit()
    {
        SetFlag( eFlag.IGNORE );
    }
    
    void Func_Vanish()
    {
        // Vanish flashes: while Timer is below one third the sprite toggles on every update, then
        // shows only on updates whose Count is a multiple of 3, and once Timer passes 1 the object
        // moves to Remove.
        if ( State.Timer < 0.33333334f )	// 1/3
        {
            ObsSprite.SetShow(!ObsSprite.IsShow());
        }
        else if ( State.Count % 3 == 0 )
        {
            ObsSprite.SetShow( true );
        }
        else
        {
            ObsSprite.SetShow( false );
        }
        
        if ( State.Timer > 1f )
        {
            State.SetState( "Remove" );
        }
    }
    void Func_RemoveInit()
    {
        // Removal zeroes HP and sets IGNORE and VANISH, which makes EnableObject refuse to
        // re-enable the object; it then turns off collision and hides the sprite and shadow.
        HP = 0;
        SetFlag( eFlag.IGNORE | eFlag.VANISH );
        CollisionInfo.DisableCollision();

        ObsSprite.SetShow( false );
        Shadow.SetShow( false );
    }
    void Func_Remove()
    {
        
    }
    
    void Func_CatchInit()
    {
        // Collision stays off while the object is held; Func_Throw turns it back on when the throw
        // ends.
        CollisionInfo.DisableCollision();
        SetFlag( eFlag.CATCH );
        DeleteFlag( eFlag.THROW );

        mAnimType = ObstacleData.eObstacleAnim.CATCH;
        SetObstacleAnim( mAnimType );
    }

    void Func_Catch()
    {
    }

    void Func_ThrowInit()
    {
        DeleteFlag( eFlag.CATCH );
        SetFlag( eFlag.THROW );
        
        // Only TUMBLE-weight objects fly with the ETC animation; others keep the catch animation.
        if ( mWeightType == ObstacleData.eWeightType.TUMBLE )
        {
            // 転がるもの限定
            mAnimType = ObstacleData.eObstacleAnim.ETC;
        }
        else
        {
            mAnimType = ObstacleData.eObstacleAnim.CATCH;
        }
        SetObstacleAnim( mAnimType );
    }

    /// <summary>
    /// When IsEndThrow reports the throw is over, the throw data and flag are cleared, a TUMBLE
    /// object is marked as tumbling, the landing SE plays at the object's position, collision
    /// returns and the state goes back to Idle.
    /// </summary>
    void Func_Throw()
    {
        // 飛ばし終わったか? 

        if ( IsEndThrow() )
        {
            // パラメータ初期化
            ThrowInfo.ClearParam();

            DeleteFlag( eFlag.THROW );

            // 転がる
            if ( mWeightType == ObstacleData.eWeightType.TUMBLE )
            {
                // 転がるフラグをオン
                mIsTamble = true;
            }

            // SEを鳴らす
            BattleUtility.BattlePlaySE3D( CreateParam.SElabel, gameObject.transform.position );

            CollisionInfo.EnabelCollision();
            State.SetState( "Idle" );
        }


        // 投げたときに攻撃する
        if ( ThrowInfo.IsAttack )
        {
            // The attack parameters are copied so that scaling the power leaves
            // ThrowInfo.AttackParam unchanged.
            BattleObject.AttackParam wAttackParam = ThrowInfo.AttackParam.CopyParam();

            // 障害物に余計なコリジョンを反応させるので、オブジェクト同士の反応はなしにしておく。
            if ( ThrowInfo.DamageSrc == BattleDamage.eDamageSrc.OBSTACLE )
            {
                // Power is scaled by RevThrow as a percentage and truncated: Power 50 with
                // RevThrow 120 gives (int)(50 * 120 / 100) = 60; any other damage source deals 0.
                wAttackParam.Power = ( int )(wAttackParam.Power * RevThrow / 100.0f);
            }
            else
            {
                wAttackParam.Power = 0;
            }
            BattleDamage.ThrowDamage( ThrowInfo.DamageSrc, ThrowInfo.DamageID, wAttackParam, this , true );

        }

    }


    /// <summary>
    /// 投げ終わったか
    /// </summary>
    /// <returns></returns>
    bool IsEndThrow()
    {
        // A throw is over only when both inertia components are exactly 0 and ZOffset is not above
        // 0.
        if ( InertiaVector.x != 0f || InertiaVector.y != 0f )
        {
            return false;
        }

        if ( ZOffset > 0f )
        {
            return false;
        }

        return true;
    }



    // -----------------------------------------------------------------

    /// <summary>
    /// 位置の管理
    /// </summary>
    void UpdatePosition()
    {
        // An idle object that is hit is pushed by one thirty-second of the collision result; a
        // result of (64, 0) moves it 2 in x.
        if ( State.GetStateName() == "Idle" && CollisionInfo.IsHit )
        {
            ScreenPosition += ( CollisionInfo.Result / 32f );
        }


        // A caught object is left where it is. Otherwise inertia is zeroed on each axis where the
        // position hits the field clip, then the position is clamped into the field with the same
        // Thick by Thick / 2 size.
        if ( !IsFlag( eFlag.CATCH ) )
        {
            // 慣性ベクトルの更新
            Vector2 wInertiaVector = InertiaVector;
	        if ( BattleField.GetBattleField.GetClipField().IsClipFieldX( ScreenPosition.x, FieldClipCheckSize.x ) )
            {
                wInertiaVector.x = 0f;
            }
            if ( BattleField.GetBattleField.GetClipField().IsClipFieldY( ScreenPosition.x, ScreenPosition.y, FieldClipCheckSize.y ) )
            {
                wInertiaVector.y = 0f;
            }
            InertiaVector = wInertiaVector;

            // 座標管理
            ScreenPosition = BattleField.GetBattleField.ClipObjectPosition( ScreenPosition , new Vector2(Thick, Thick/2) );

        }


        // Collision uses the ground position plus ZOffset, and draw priority is computed from the
        // ground position alone, so height does not change draw order.
        CollisionInfo.UpdateCollisoin( ScreenPosition, ZOffset );


        // プライオリティの更新;
        Priority = BattleObject.CalcDrawPriority( ScreenPosition );

        // 描画はオフセットを追加
        Vector2 wOffsetScreenPosition = ScreenPosition;
        // The sprite is drawn ZOffset lower in screen y than the ground position; with ZOffset 10
        // and y 300 it is drawn at y 290.
        wOffsetScreenPosition.y -= ZOffset;
        DrawPosition = wOffsetScreenPosition;
        transform.position = CalcCamera.ScreenToGlobal( wOffsetScreenPosition, Priority );
    }


    /// <summary>
    /// アニメーションの設定
    /// </summary>
    /// <param name="inAnimID"></param>
    protected virtual void SetObstacleAnim( ObstacleData.eObstacleAnim inAnimID )
    {
        // Obstacle22 and Obstacle23 always play their idle animation; the index played is
        // BaseAnimID plus the anim value.
        if ( ObstacleType == ObstacleData.eObstacleType.Obstacle22
            ||  ObstacleType == ObstacleData.eObstacleType.Obstacle23 )
        {
            inAnimID = ObstacleData.eObstacleAnim.IDLE;
        }

        ObsSprite.PlayAnimation( CreateParam.BaseAnimID + ( int ) inAnimID , true ); 
    }


    /// <summary>
    /// 更新
    /// </summary>
    public void Update()
    {
        // Loading and special modes skip the frame; during hit stop only the flash sprite updates.
        if ( IsSceneLoading )
        {
            return;
        }
        if ( BattleManagerObject.IsSpecial() )
        {
            return;
        }

        if ( IsHitStop )
        {
            UpdateFlashSprite();
            return;
        }

        // InvalidFrame counts down by Time.deltaTime and is clamped so it never goes below 0.
        if ( InvalidFrame > 0f )
        {
            InvalidFrame -= Time.deltaTime;
            if ( InvalidFrame < 0f )
            {
                InvalidFrame = 0f;
            }
        }


        // Requests become states before State.Update: damage makes the object vanish, death
        // removes it, and catch and throw switch to their states.
        switch ( GetRequest() )
        {
            case eRequestType.DAMAGE:	State.SetState( "Vanish" ); break;
            case eRequestType.DEAD:		State.SetState( "Remove" ); break;
            case eRequestType.CATCH:	State.SetState( "Catch" ); break;
            case eRequestType.THROW:	State.SetState( "Throw" ); break;
        }


        State.Update();

        // Physics runs after the state, and position and drawing follow, so the drawn position
        // reflects this frame's movement.
        UpdatePhysics();

        UpdatePosition();
        UpdateDrawSet();
    }


    /// <summary>
    /// 障害物の物理パラメータを記憶
    /// </summary>
    /// <param name="inParam"></param>
    public void SetObstacleParam( ObstacleData.ObstacleParam inParam ,Vector2 inSetScreenPosition )
    {
        // Only stores the position and parameters; DoStart applies them.
        ScreenPosition = inSetScreenPosition;

        CreateParam = inParam;
    }


    /// <summary>
    /// 物理パラメータ設定
    /// </summary>
    private void SetupObsParam()
    {
        mWeightType = CreateParam.WeightType;
        Height = CreateParam.Height;
        Thick = CreateParam.Thick;
        GravityCof = CreateParam.GravityCof;
        AirRes = CreateParam.AirRes;
        Fric = CreateParam.Fric;
        Bound = CreateParam.Bound;
        RevThrow = CreateParam.RevThrow;
        MaxHP = CreateParam.MaxHP;

        // 耐久度UPのキャンセル
        if ( BattleAbility.GetBattleAbility.IsEnableAbility( AbilityParam.eExecuteType.ARROBJ_HP_UP ) )
        {
            // An enabled ARROBJ_HP_UP ability multiplies MaxHP and truncates the result; MaxHP 100
            // with a factor of 1.5 gives 150.
            MaxHP =(int)( MaxHP * BattleAbility.GetBattleAbility.GetAbilityParam( AbilityParam.eExecuteType.ARROBJ_HP_UP ) );
        }

        HP = MaxHP;

        // Registers collision with the object's height and thickness, adds the object to the
        // battle's obstacle list, and creates a shadow of the parameter's size that is shown at
        // once.
        CollisionInfo = BattleManagerObject.CollisionManager.EntryCollision( BattleCollision.eCollisionType.OBSTACLE, Height, Thick );
        CollisionInfo.EnabelCollision();

        BattleManager.AddObstacle( this );

        // シャドウ生成
        Shadow = new ObjectShadow( CreateParam.Shadow );
        Shadow.SetShow( true );

    }


    /// <summary>
    /// バトルオブジェクトの作成
    /// ターゲットの位置設定
    /// </summary>
    public static BattleObs EntryBattleObs( ObstacleData.eObstacleType inParamID, Vector2 inSetScreenPosition )
    {
        ObstacleData.ObstacleParam wParam = ObstacleData.ObstacleParam.GetObstacleParam( inParamID );
        // The GameObject is named after the parameter name; DoStart reads the parameters stored
        // below.
        GameObject wObject = new GameObject( wParam.Name );

        BattleObs wBattleObs = wObject.AddComponent<BattleObs>();
        wBattleObs.ObstacleType = inParamID;

        // 障害物のパラメータを仕込んでいく
        wBattleObs.SetObstacleParam( wParam, inSetScreenPosition );

        return wBattleObs;
    }



    /// <summary>
    /// キャッチオブジェクトの追加
    /// </summary>
    /// <param name="inParamID"></param>
    /// <param name="inSetScreenPosition"></param>
    /// <returns></returns>
    public static BattleObs EntryCatchObs( ObstacleData.eObstacleType inParamID, Vector2 inSetScreenPosition )
    {
        BattleObs wBattleObs = EntryBattleObs( inParamID , inSetScreenPosition );
        // Makes DoStart begin in Catch instead of Idle.
        wBattleObs.IsReserveCatch = true;

        return wBattleObs;
    }


    /// <summary>
    /// 活性化・転換
    /// </summary>
    /// <param name="inIsEnable"></param>
    /// <param name="inIsShow"></param>
    public override void EnableObject( bool inIsEnable, bool inIsShow )
    {
        // An object flagged IGNORE and VANISH by removal cannot be enabled again, though disabling
        // still goes through; enabling always returns the object to Idle.
        if ( IsFlag( eFlag.IGNORE | eFlag.VANISH ) && inIsEnable )
        {
            return;
        }

        base.EnableObject( inIsEnable, inIsShow );
        
        ObsSprite.SetShow( inIsShow  );

        if ( inIsEnable )
        {
            State.SetState( "Idle" );
        }

    }

    /// <summary>
    /// 特殊状態
    /// </summary>
    /// <param name="inIsSpecial"></param>
    public override void SpecialObject( bool inIsSpecial )
    {
        // Entering a special mode hides and disables the object; leaving it shows the object,
        // enables it and sends it to Idle.
        EnableObject( !inIsSpecial, !inIsSpecial );
    }


    /// <summary>
    /// バトルフィールドの作成
    /// </summary>
    public static void EntryBattleObstacle()
    {
        // The NO_ARROBJ ability checked below turns off all obstacles, boss ones included, because
        // it returns before the boss case.
        BattleParam wBattleParam = BattleParam.GetBattleParam;
        BattleField.ClipMoveField wClipField = BattleField.GetBattleField.GetClipField();

        // 障害物なしアビリティ
        if ( BattleAbility.GetBattleAbility.IsEnableAbility( AbilityParam.eExecuteType.NO_ARROBJ ) )
        {
            return;
        }

        // ボス限定特殊出現オブジェクト
        bool wIsBoss = false;
        // BOS_00 and BOS_00_01 get one Obstacle24 and no normal obstacles. X is drawn between the
        // clip's left and right edges, and Y between the clip top at that X and the bottom.
        switch ( wBattleParam.CurrentEnemySetID )
        {
            case mm.EMonsterSet.BOS_00:
            case mm.EMonsterSet.BOS_00_01:
                {
                    wIsBoss = true;
                    float wRangeX = UnityEngine.Random.Range( wClipField.ClipLeft, wClipField.ClipRight );
                    float wRangeY = UnityEngine.Random.Range( wClipField.ClipTop( wRangeX ), wClipField.ClipDown );
                    Vector2 wSetScreenPosition = new Vector2( wRangeX, wRangeY );
                    BattleObsBoss00.EntryBattleObsBoss00( ObstacleData.eObstacleType.Obstacle24, wSetScreenPosition );
                }
                break;
        }

        // ボス生成を行っている場合はこれ以上オブジェクトを生成しない
        if ( wIsBoss )
        {
            return;
        }


        // ノーマル障害物
        if ( wBattleParam.Field >= BattleParam.eBattleField.MAX )
        {
            // No normal obstacles are made for a Field value at or beyond MAX.
            return;
        }

        // 出現抽選
        int wChance = UnityEngine.Random.Range( 0, 100 );
        // A chance from 0 to 99 is reduced by the first four rates until it drops below 0. With
        // rates 30, 20, 10, 0, a chance of 45 gives 45 - 30 = 15, then 15 - 20 = -5, so the index
        // is 1. If the four rates add up to no more than the chance, the index reaches 4 and
        // nothing spawns; the table needs at least four entries.
        int[] wRateTable;
        ObstacleData.ObstacleCreate.GetRateTable( wBattleParam.CurrentEnemySetID, out wRateTable );

        int wIndex = 0;
        for ( wIndex = 0; wIndex < 4; wIndex++ )
        {
            wChance -= wRateTable[ wIndex ];
            if ( wChance < 0 )
            {
                break;
            }

        }
        if ( wIndex >= 4 )
        {
            // 何も出さない
            return;
        }

        // テーブルを参照
        ObstacleData.eObstacleType[] wSetObstacleList;
        // Returns how many obstacles to create and fills the list with their types; the list needs
        // at least that many entries.
        int wBossNumber = ObstacleData.ObstacleCreate.CreateSetObstacleID( wBattleParam.Field, wIndex, out wSetObstacleList );

        // 生成情報
        for ( int wLoop = 0; wLoop < wBossNumber; wLoop++ )
        {
            // 座標を出す
            float wRangeX = UnityEngine.Random.Range( wClipField.ClipLeft, wClipField.ClipRight );
            float wRangeY = UnityEngine.Random.Range( wClipField.ClipTop( wRangeX ), wClipField.ClipDown );

            Vector2 wSetScreenPosition = new Vector2( wRangeX, wRangeY );

            // 生成
            EntryBattleObs( wSetObstacleList[ wLoop ], wSetScreenPosition );

        }

    }
}
