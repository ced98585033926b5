/*
 * Runs a battle field whose background effects depend on the current enemy set. DoStart builds a
 * two-state machine, then either runs the base setup or, for BOS_02_04, builds a raster-scroll
 * background whose state later sets the battle's direct-win flag. For BOS_02_00 it adds looping
 * noise sprites driven by the NoizeLine state, and for BOS_02_01 it adds two sky sprites.
 * EntryBattleFieldParam registers the field, loads the FieldParamData that DoStart reads, and
 * clears IsStartEnd so Update stays idle until setup ends; RemoveField releases the extra objects.
 */
using UnityEngine;

public class BattleFieldTiger : BattleField
{
    // const
    const float cRasterParam = 1f;
    /// <summary>
    /// Used both as the raster wave count and as the running time that Func_Raster compares its
    /// accumulated Time.deltaTime against.
    /// </summary>
    const float cRasterFrame = 5f;

    /// <summary>
    /// The noise line sits below the screen center by 0xc0 (192) plus 24 for each animation frame
    /// left before frame 12, so frame 4 gives 192 + 24 * 8 = 384.
    /// </summary>
    const float cNoizeLineBase = 0xc0;
    const float cNoizeLineOffset = 24f;
    const float cNoizeLineCount = 12f;

    // property
    private BattleManager BattleManagerObject
    {
        get;
        set;
    }

    private AnimSprite NoizeBGSprite
    {
        get;
        set;
    }

    private AnimSprite NoizeLineSprite
    {
        get;
        set;
    }

    private int NoizeLineCount
    {
        get;
        set;
    }

    // ノイズの状態
    private int NoizeLinePhase
    {
        get;
        set;
    }


    // Boss02_01
    private AnimSprite[] SaturatedLineworkEffect
    {
        get;
        set;
    }

    // Boss02_05
    private RasterScroll RasterScrollObject
    {
        get;
        set;
    }

    /// <summary>
    /// Seconds accumulated by Func_Raster; reset to 0 when the raster starts and when it ends.
    /// </summary>
    private float RasterFrame
    {
        get;
        set;
    }


    // state
    private StateFuncs State
    {
        get;
        set;
    }


    /// <summary>
    /// 開始
    /// </summary>
    protected override void DoStart()
    {
        // The state machine is created first because DoStart_BOS_02_05 and the BOS_02_00 branch
        // both call State.SetState; neither state has an init function.
        State = new StateFuncs();
        State.Add(new StateFuncs.StateFuncBase("Raster", Func_Raster, null));
        State.Add(new StateFuncs.StateFuncBase("NoizeLine", Func_NoizeLine, null));

        // Cleared before setup so RemoveField only destroys a RasterScroll that DoStart_BOS_02_05
        // added.
        RasterScrollObject = null;


        // Enemy set BOS_02_04 replaces the base start with the raster background; every other set
        // uses the base setup.
        if ( BattleParam.GetBattleParam.CurrentEnemySetID != mm.EMonsterSet.BOS_02_04 )
        {
            base.DoStart();
        }
        else
        {
            // FIELD_TIGER_05
            DoStart_BOS_02_05();

        }


        // Cleared for every set so RemoveField skips sprites that only the BOS_02_00 and BOS_02_01
        // branches create.
        NoizeBGSprite = null;
        NoizeLineSprite = null;

        SaturatedLineworkEffect = null;
        if ( BattleParam.GetBattleParam.CurrentEnemySetID == mm.EMonsterSet.BOS_02_00 )
        {
            // Both noise sprites come from the same packed sprite and differ by animation: 0 for
            // the full-screen noise, 1 for the moving line.
            PackedSprite PackedSpriteObject = PackedSprite.LoadFromResource( "Prefabs/BG/BG_Btl/Boss02_UG_noise" );
            NoizeBGSprite = new AnimSprite( PackedSprite.Instantiate( PackedSpriteObject, Vector3.zero, Quaternion.identity ) );

            NoizeBGSprite.Sprite.CalcCamera = CalcCamera.GetCamera;
            NoizeBGSprite.Sprite.anchor = SpriteRoot.ANCHOR_METHOD.BOTTOM_LEFT;

            // The bottom-left anchor is placed at the left edge of the screen-center row; with
            // center x 480 and width 960, x becomes 0.
            Vector2 wScreenPosition = FieldParamData.ScreenCenter;
            wScreenPosition.x -= FieldParamData.ScreenRect.width / 2f;
            NoizeBGSprite.Position = CalcCamera.ScreenToGlobal( wScreenPosition, 98.99995f );
            NoizeBGSprite.transform.localScale = new Vector3( 3f, 3f, 1f );

            NoizeBGSprite.PlayAnimation( 0, true );
            NoizeBGSprite.SetShow( true ); // 描画管理
            

            NoizeLineSprite = new AnimSprite( PackedSprite.Instantiate( PackedSpriteObject, Vector3.zero, Quaternion.identity ) );

            NoizeLineSprite.Sprite.CalcCamera = CalcCamera.GetCamera;
            NoizeLineSprite.Sprite.anchor = SpriteRoot.ANCHOR_METHOD.BOTTOM_CENTER;

            Vector2 wScreenPosition2 = FieldParamData.ScreenCenter;
            // The line starts 480 below the screen center, the same spot phase 1 of Func_NoizeLine
            // resets it to.
            wScreenPosition2.y -= 480f;
            NoizeLineSprite.Priority = 98.99994f;
            NoizeLineSprite.Position = CalcCamera.ScreenToGlobal( wScreenPosition2 ,NoizeLineSprite.Priority);
            NoizeLineSprite.transform.localScale = new Vector3( 3f, 3f, 1f );

            NoizeLineSprite.PlayAnimation( 1, true );
            NoizeLineSprite.SetShow( true ); // 描画管理
            
            NoizeLinePhase = 0;
            NoizeLineCount = 0;
            State.SetState( "NoizeLine" );
        }
        else if ( BattleParam.GetBattleParam.CurrentEnemySetID == mm.EMonsterSet.BOS_02_01 )
        {
            PackedSprite PackedSpriteObject = PackedSprite.LoadFromResource( "Prefabs/BG/BG_Btl/Boss02_UG_sky" );

            Vector2 wScreenPosition = FieldParamData.ScreenCenter;

            // Two sky sprites; the second is placed lower (530 instead of 142 below center) and
            // drawn at double scale.
            SaturatedLineworkEffect = new AnimSprite [ 2 ];

            wScreenPosition.y -= 142f;
            SaturatedLineworkEffect [ 0 ] = new AnimSprite( PackedSprite.Instantiate( PackedSpriteObject, Vector3.zero, Quaternion.identity ) );
            SaturatedLineworkEffect [ 0 ].Sprite.CalcCamera = CalcCamera.GetCamera;
            SaturatedLineworkEffect [ 0 ].transform.localScale = new Vector3( 1f, 1f, 1f );
            SaturatedLineworkEffect [ 0 ].PlayAnimation( 0, true );
            SaturatedLineworkEffect [ 0 ].SetShow( true ); // 描画管理
            SaturatedLineworkEffect [ 0 ].Position = CalcCamera.ScreenToGlobal( wScreenPosition ,98.99994f);

            wScreenPosition = FieldParamData.ScreenCenter;
            wScreenPosition.y -= 530f;
            SaturatedLineworkEffect [ 1 ] = new AnimSprite( PackedSprite.Instantiate( PackedSpriteObject, Vector3.zero, Quaternion.identity ) );
            SaturatedLineworkEffect [ 1 ].Sprite.CalcCamera = CalcCamera.GetCamera;
            SaturatedLineworkEffect [ 1 ].transform.localScale = new Vector3( 2f, 2f, 1f );
            SaturatedLineworkEffect [ 1 ].PlayAnimation( 1, true );
            SaturatedLineworkEffect [ 1 ].SetShow( true ); // 描画管理
            SaturatedLineworkEffect [ 1 ].Position = CalcCamera.ScreenToGlobal( wScreenPosition ,98.99994f);
        }

        // Cached for Update and Func_Raster, which read pause and special state and set the win
        // flag through it.
        BattleManagerObject = BattleManager.GetBattleManager;
    }


    protected override void RemoveField()
    {
        // Each cleanup block nulls its reference, so a repeated call skips what is already
        // released; the RasterScroll component is removed before base.RemoveField runs.
        if ( RasterScrollObject != null )
        {
            Object.Destroy( RasterScrollObject );
            RasterScrollObject = null;
        }

        base.RemoveField();

        if ( NoizeBGSprite != null )
        {
            NoizeBGSprite.DeleteSprite();
            NoizeBGSprite = null;
        }

        if ( NoizeLineSprite != null )
        {
            NoizeLineSprite.DeleteSprite();
            NoizeLineSprite = null;
        }

        if ( SaturatedLineworkEffect != null )
        {
            // Both entries are filled when the array is created, so no element is null here.
            foreach ( AnimSprite wAnimSprite in SaturatedLineworkEffect )
            {
                wAnimSprite.DeleteSprite();
            }
            SaturatedLineworkEffect = null;
        }



    }


    // -----------------------------------------------------------------------
    // 特殊なやつら
    void DoStart_BOS_02_05()
    {

        // Builds the background here instead of in base.DoStart: a new copy of the RasterScroll
        // material, textured with the field texture named by FieldParamData.Name.
        BGMaterial = new Material( Resources.Load( "Materials/Shader/RasterScroll", typeof( Material ) ) as Material );
        BGTexture = Resources.Load( "Textures/BG/" + FieldParamData.Name, typeof( Texture ) ) as Texture;
        BGMaterial.mainTexture = BGTexture;

        // World size of the texture width, rescaled by ScreenSize.x over the texture width; a
        // 512-pixel texture with ScreenSize.x 960 gives PixelSizeToWorldSize(512) * 960 / 512.
        float wDrawWidthSize = CalcCamera.PixelSizeToWorldSize( BGTexture.width ) *
            FieldParamData.ScreenSize.x / BGTexture.width;

        float wDrawHeightSize = CalcCamera.PixelSizeToWorldSize( BGTexture.height ) *
            FieldParamData.ScreenSize.y / BGTexture.height;

        BGSprite = Sprite.Create( "BGSprite", CalcCamera.ScreenToGlobal( FieldParamData.ScreenCenter,
            99f ) );
        
        BGSprite.Setup( wDrawWidthSize, wDrawHeightSize, Vector2.zero, new Vector2(
            ( float )BGTexture.width, ( float )BGTexture.height ), BGMaterial );
        BGSprite.anchor = SpriteRoot.ANCHOR_METHOD.BOTTOM_CENTER;

        BGSprite.CalcCamera = CalcCamera.GetCamera;

        BattleCameraObject = BattleCamera.GetBattleCamera;
        // The 3D sound distance is 100 minus the battle camera's local z, with the clip field
        // width converted to world units as the second value.
        SoundManager.SetDistance3DSE( 100f - ((Component)BattleCamera.GetBattleCamera).camera.transform.localPosition.z,
                                    CalcCamera.PixelSizeToWorldSize(FieldParamData.ClipField.ClipWidth) );

        IsStartEnd = true;


        // The RasterScroll component sits on the background sprite's object; its power starts at
        // cRasterParam until Func_Raster drives it.
        RasterScrollObject = BGSprite.gameObject.AddComponent( "RasterScroll" ) as RasterScroll;
        RasterScrollObject.mPeriodSpeed = 2f; // 1s間の波の進み
        RasterScrollObject.mPeriodCount = cRasterFrame; // 波の数
        RasterScrollObject.mPower = cRasterParam; // 横揺れ

        RasterFrame = 0;

        // The Raster state is set only here, after the component is added, so Func_Raster always
        // finds RasterScrollObject set.
        State.SetState( "Raster" );

    }
    

    /// <summary>
    /// 更新
    /// </summary>
    public override void Update()
    {
        // Nothing runs until setup has finished, and the state machine also stops while the battle
        // is paused or in a special mode.
        if ( !IsStartEnd )
        {
            return;
        }

        if ( BattleManagerObject.IsPause || BattleManagerObject.IsSpecial() )
        {
            return;
        }

        State.Update();

    }

    // -----------------------------------------------------------
    // state func
    void Func_NoizeLine()
    {
        // Phase 0 moves the line sprite along with its animation and hides it when the animation
        // stops; phase 1 waits for the noise background animation to stop, then restarts both from
        // the line's start position.
        switch ( NoizeLinePhase )
        {
            case 0:
                {
                    TextureAnimationInstance wNoizeLineSpriteAnimation = NoizeLineSprite.Sprite.GetCurAnim() as TextureAnimationInstance;

                    // At frame 0 the offset is 192 + 24 * 12 = 480 below center, matching the
                    // start position; each later frame raises the line by 24.
                    int wCurPos = wNoizeLineSpriteAnimation.GetCurPosition();


                    Vector2 wScreenPosition = FieldParamData.ScreenCenter ;
                    wScreenPosition.y -= cNoizeLineBase + cNoizeLineOffset * ( cNoizeLineCount - wCurPos );
                    NoizeLineSprite.Position = CalcCamera.ScreenToGlobal( wScreenPosition ,NoizeLineSprite.Priority);

                    if ( NoizeLineSprite.IsAnimating() == false )
                    {
                        NoizeLineSprite.Hide( true );
                        NoizeLinePhase = 1;
                    }
                }
                break;
            case 1:
                {
                    if ( NoizeBGSprite.IsAnimating() == false )
                    {
                        Vector2 wScreenPosition = FieldParamData.ScreenCenter;
                        wScreenPosition.y -= 480f;
                        NoizeLineSprite.Position = CalcCamera.ScreenToGlobal( wScreenPosition ,NoizeLineSprite.Priority);

                        NoizeLineSprite.PlayAnimation( 1, true );
                        NoizeLineSprite.SetShow( true ); // 描画管理

                        NoizeBGSprite.PlayAnimation( 0, true );
                        // state set
                        NoizeLinePhase = 0;
                    }
                }
                break;

        }


    }


    void Func_Raster()
    {
        // Time.deltaTime is in seconds, so the sway runs for cRasterFrame (5) seconds.
        RasterFrame += Time.deltaTime;

        // Power follows Utility.Smooth from 0 to cRasterParam by the elapsed fraction; at 2.5
        // seconds the fraction is 0.5.
        RasterScrollObject.mPower = Utility.Smooth( 0f, cRasterParam, RasterFrame / cRasterFrame );


        // At the end the battle is won directly, the sway is zeroed and the state machine is left
        // with no state.
        if ( RasterFrame >= cRasterFrame )
        {
            // 終了

            BattleManagerObject.SetFlag( BattleManager.eFlag.DIRECT_WIN );

            RasterScrollObject.mPower = 0f;

            RasterFrame = 0;
            State.SetState( null );

        }

    }


    // -----------------------------------------------------------------------
    // こっから入る
    /// <summary>
    /// BattleFieldParamの中に入る
    /// </summary>
    public override void EntryBattleFieldParam()
    {
        // 引き受ける
        BattleField.mBattleField = this;

        // パラメータ
        FieldParamData = BattleField.BattleFieldParam.GetBattleFieldTigerParam( BattleParam.GetBattleParam.CurrentEnemySetID );
        // The shadow alpha is static in ObjectShadow, so this field's value reaches every shadow:
        // new ones at construction, and existing ones through UpdateShadow.
        ObjectShadow.SetShadowAlpha( FieldParamData.ShadowAlpha );

        // Update stays idle until the start setup sets this back to true.
        IsStartEnd = false;
    }
}
