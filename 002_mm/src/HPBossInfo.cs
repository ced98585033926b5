/*
 * Draws the boss HP gauge: a frame sprite, two vertical HP bars and two effect bars that mark a
 * change. The green bar fills over the lowest quarter of the HP ratio and the yellow bar over the
 * rest. Each frame UpdateTask reads BossNowHP/BossMaxHP and, when the ratio changes, starts a
 * 0.5-second transition that UpdateDraw steps and turns into vertical scales. The sprites are
 * created hidden and inactive, DoInitTask shows the gauge and HP bars, SetSpecial hides them, and
 * UpdateTask does nothing while the battle is special. HPBossBarTaskEntry registers the instance
 * that BattleManager holds.
 */
using UnityEngine;

public class HPBossInfo : TaskBase
{
    /// <summary>
    /// Indices into HPSpriteList; the order matters because the constructor and UpdatePosition
    /// treat every index below Gauge as a bar.
    /// </summary>
    enum eSpriteID
    {
        YerrowHP,
        YerrowEffect,
        GreenHP,
        GreenEffect,
        Gauge,

        Max,
    };

    enum eAnimID
    {
        GaugeBase  = 122,
        GaugeFlash = 123,
        
        HPGreen = 124,
        HPYerrow = 127,

        HPGreenDamage = 125,
        HPYerrowDamage = 128,
        
        HPRecover = 126
    };

    /// <summary>
    /// Screen-space layout values used only by UpdatePosition.
    /// </summary>
    private static float cGaugeXOffset = 4.0f;
    private static float cGaugeWidth   = 33.0f;
    private static float cGaugeHeight  = 350.0f;
    private static float cBarYOffset = 143.0f;

    /// <summary>
    /// Length in seconds of one HP or effect transition; ScaleFrame counts down from it.
    /// </summary>
    private static float cScaleSetFrame = 0.5f;

    private BattleManager BattleManagerObject { get; set; }
    private UICamera      UICameraObject      { get; set; }

    private AnimSprite[]  HPSpriteList        { get; set; }

    /// <summary>
    /// HP bar transition state: the ratio shown now, where the current transition started and where
    /// it ends.
    /// </summary>
    private float HPScale  { get; set; }
    private float HPStartScale { get; set; }
    private float HPTargetScale { get; set; }

    /// <summary>
    /// Effect bar transition state, moved the same way as the HP values.
    /// </summary>
    private float EffectScale { get; set; }
    private float EffecStartScale { get; set; }
    private float EffectTargetScale { get; set; }

    private float ScaleFrame { get; set; }

    /// <summary>
    /// Last HP ratio read in UpdateTask, used only to detect a change.
    /// </summary>
    private float HPRatio { get; set; }

    public HPBossInfo( ) : base( "HPBossInfoTask" )
    {
        BattleManagerObject = BattleManager.GetBattleManager;
        SpritePrefab PrefabStore = BattleManager.GetBattleManager.BattlePrefab;
        SpritePrefab.PrefabInfo prefab_info_touch = PrefabStore.FindSpritePrefab( "Touch" );

        UICameraObject = UICamera.GetUICamera( ); 
        Camera target_camera = UICameraObject.GetComponent("Camera") as Camera;

        HPSpriteList = new AnimSprite[(int)eSpriteID.Max];

        for (int i = 0; i < (int)eSpriteID.Max; ++i)
        {
            // Every sprite comes from the same prefab at the origin and gets its look from the
            // animation it is given.
            HPSpriteList[i] = new AnimSprite( prefab_info_touch.CreateSprite( Vector3.zero ) );
            HPSpriteList[i].Sprite.SetCamera(target_camera);
            HPSpriteList[i].Sprite.gameObject.layer = LayerMask.NameToLayer("UI");
            // Each index gets a slightly higher priority, so later sprites in eSpriteID order get
            // a distinct, higher value.
            HPSpriteList[i].Priority = 40.0f + (0.0001f * i);

            if (i < (int)eSpriteID.Gauge)
            {
                // Bottom-centre anchoring makes the Y scale set in UpdateDraw stretch each bar
                // from its bottom edge.
                HPSpriteList[i].Sprite.SetAnchor(SpriteRoot.ANCHOR_METHOD.BOTTOM_CENTER);
            }
            else
            {
                HPSpriteList[i].PlayAnimation((int)eAnimID.GaugeBase);
            }

            HPSpriteList[i].SetShow( false );
        }

        HPSpriteList[(int)eSpriteID.GreenHP].PlayAnimation((int)eAnimID.HPGreen);
        HPSpriteList[(int)eSpriteID.YerrowHP].PlayAnimation((int)eAnimID.HPYerrow);

        // Every ratio starts full, so the first reading below 1 is handled as damage.
        HPTargetScale = HPStartScale = HPScale = 1.0f;
        EffectTargetScale = EffecStartScale = EffectScale = 1.0f;
        ScaleFrame = 0.0f;
        HPRatio = 1.0f;

        UpdatePosition( );
        // UpdateDraw returns at once here because ScaleFrame is 0, so the bars keep their prefab
        // scale until the first change.
        UpdateDraw( );

        for (int i = 0; i < (int)eSpriteID.Max; ++i)
        {
            HPSpriteList[i].SetActive(false);
        }
    }

    /// <summary>
    /// Deletes every sprite and drops the list; every other method indexes HPSpriteList, so call
    /// this only once the task no longer runs.
    /// </summary>
    public void ReleaseTexture( )
    {
        foreach (AnimSprite sprite in HPSpriteList)
        {
            sprite.DeleteSprite();
        }

        HPSpriteList = null;
    }

    /// <summary>
    /// Runs only from the constructor, so the gauge is placed once against the draw rect of that
    /// moment.
    /// </summary>
    private void UpdatePosition( )
    {
        Rect DrawRect = UICameraObject.GetDrawScreenRect( );

        Vector2 ScreenPos = Vector2.zero;

        // Centres the gauge: x = xMin + 4 + 33/2 = xMin + 20.5, y = yMin + 350/2 = yMin + 175.
        ScreenPos.x = DrawRect.xMin + cGaugeXOffset + cGaugeWidth / 2.0f;
        ScreenPos.y = DrawRect.yMin + cGaugeHeight / 2.0f;

        if (UICameraObject.GetCamera().pixelWidth > 1024.0f)
        {
            ScreenPos += new Vector2(0, 0);
        }
        else
        {
            // Cameras 1024 pixels wide or narrower move the whole gauge by 10 in y.
            ScreenPos += new Vector2(0, 10);
        }

        HPSpriteList[(int)eSpriteID.Gauge].Position = CalcCamera.ScreenToGlobal(ScreenPos, HPSpriteList[(int)eSpriteID.Gauge].Priority);

        Vector2 HPScreenPos = ScreenPos;
        // All four bars share one anchor point 143 from the gauge centre, e.g. yMin + 318 on a
        // wide screen.
        HPScreenPos.y += cBarYOffset;


        for (int i = (int)eSpriteID.YerrowHP; i < (int)eSpriteID.Gauge; ++i )
        {
            HPSpriteList[i].Position = CalcCamera.ScreenToGlobal( HPScreenPos, HPSpriteList[i].Priority );
        }
    }

    /// <summary>
    /// Advances a running transition and maps the two ratios to bar heights; with ScaleFrame at 0
    /// nothing is redrawn.
    /// </summary>
    private void UpdateDraw( )
    {
        if ( ScaleFrame <= 0.0f ) return;

        ScaleFrame -= Time.deltaTime;

        if (HPTargetScale != HPScale)
        {
            // Progress is (0.5 - ScaleFrame) / 0.5, so it climbs from near 0 to 1 or a little past
            // it as ScaleFrame runs out.
            HPScale = Utility.Smooth(HPTargetScale, HPStartScale, (cScaleSetFrame - ScaleFrame) / cScaleSetFrame);
        }
        if (EffectTargetScale != EffectScale)
        {
            EffectScale = Utility.Smooth(EffectTargetScale, EffecStartScale, (cScaleSetFrame - ScaleFrame) / cScaleSetFrame);
        }

        // Splits a ratio between the bars: at 0.6, yellow is (0.6 - 0.25) / 0.75 ≈ 0.47 (Y scale
        // 0.7) and green is clamped to 1 (1.5); at 0.1, yellow is 0 and green is 0.4.
        float HPScreenScale = Mathf.Clamp( (HPScale - 0.25f) / 0.75f, 0.0f, 1.0f );
        float EffectScreenScale = Mathf.Clamp((EffectScale - 0.25f) / 0.75f, 0.0f, 1.0f);
        float GreenHPScreenScale = Mathf.Clamp(HPScale / 0.25f, 0.0f, 1.0f);
        float GreenEffectScreenScale = Mathf.Clamp(EffectScale / 0.25f, 0.0f, 1.0f);

        HPSpriteList[(int)eSpriteID.YerrowHP].transform.localScale = new Vector3( 1.5f, 1.5f * HPScreenScale, 1.0f );
        HPSpriteList[(int)eSpriteID.GreenHP].transform.localScale = new Vector3(1.5f, 1.5f * GreenHPScreenScale, 1.0f);

        // With a yellow height of 0 the yellow bar is hidden and made inactive instead of drawn
        // flat.
        if ( HPScreenScale > 0.0f )
        {
            HPSpriteList[(int)eSpriteID.YerrowHP].SetActive(true);
            HPSpriteList[(int)eSpriteID.YerrowHP].SetShow(true);
        }
        else
        {
            HPSpriteList[(int)eSpriteID.YerrowHP].SetShow(false);
            HPSpriteList[(int)eSpriteID.YerrowHP].SetActive(false);
        }
        
        HPSpriteList[(int)eSpriteID.YerrowEffect].transform.localScale = new Vector3( 1.5f, 1.5f * EffectScreenScale, 1.0f );
        HPSpriteList[(int)eSpriteID.GreenEffect].transform.localScale = new Vector3(1.5f, 1.5f * GreenEffectScreenScale, 1.0f);

        if (HPScreenScale > 0.0f)
        {
            HPSpriteList[(int)eSpriteID.YerrowEffect].SetActive(true);
            HPSpriteList[(int)eSpriteID.YerrowEffect].SetShow(true);
        }
        else
        {
            HPSpriteList[(int)eSpriteID.YerrowEffect].SetActive(false);
            HPSpriteList[(int)eSpriteID.YerrowEffect].SetShow(false);
        }

        // When the timer runs out it is pinned to 0 and both effect bars are hidden, so effects
        // only show during a transition.
        if ( ScaleFrame <= 0.0f )
        {
            ScaleFrame = 0.0f;
            HPSpriteList[(int)eSpriteID.GreenEffect].SetActive(false);
            HPSpriteList[(int)eSpriteID.GreenEffect].SetShow(false);
            HPSpriteList[(int)eSpriteID.YerrowEffect].SetActive(false);
            HPSpriteList[(int)eSpriteID.YerrowEffect].SetShow(false);
        }
    }

    /// <summary>
    /// Shows the frame and both HP bars and keeps both effect bars hidden until a change in HP
    /// starts one.
    /// </summary>
    public override void DoInitTask()
    {
        HPSpriteList[(int)eSpriteID.Gauge].SetActive(true);
        HPSpriteList[(int)eSpriteID.Gauge].SetShow(true);

        HPSpriteList[(int)eSpriteID.GreenHP].SetActive(true);
        HPSpriteList[(int)eSpriteID.GreenHP].SetShow(true);

        HPSpriteList[(int)eSpriteID.YerrowHP].SetActive(true);
        HPSpriteList[(int)eSpriteID.YerrowHP].SetShow(true);

        HPSpriteList[(int)eSpriteID.GreenEffect].SetShow(false);
        HPSpriteList[(int)eSpriteID.YerrowEffect].SetActive(false);

        HPSpriteList[(int)eSpriteID.GreenEffect].SetActive(false);
        HPSpriteList[(int)eSpriteID.YerrowEffect].SetShow(false);
    }

    public override void DoFinishTask()
    {
        foreach (AnimSprite AnimObject in HPSpriteList)
        {
            AnimObject.SetShow(false);
            AnimObject.SetActive(false);
        }
    }

    public override void UpdateTask()
    {
        // The whole update, including any running transition, pauses while the battle is special.
        if ( BattleManagerObject.IsSpecial() ) return;

        // Runs before the new HP is read, so a transition started below takes its first step on
        // the next frame.
        UpdateDraw( );

        float HPMax = (float)BattleManagerObject.Param.BossMaxHP;
        float HPValue = (float)BattleManagerObject.Param.BossNowHP;

        float CalcValue = HPValue / HPMax;

        if (CalcValue != HPRatio)
        {
            // The direction is judged against HPScale, the ratio on screen, which may be
            // mid-transition rather than the last reading.
            if (CalcValue > HPScale)
            {
                // ‰ñ•œ
                HPStartScale = HPScale;
                HPTargetScale = CalcValue;

                // Recovery: the effect bars jump to the new ratio and the HP bars grow into them,
                // e.g. 0.4 to 0.7 sets the effect at 0.7 at once while HP goes from 0.4 to 0.7
                // over 0.5 s.
                HPSpriteList[(int)eSpriteID.GreenEffect].SetActive(true);
                HPSpriteList[(int)eSpriteID.GreenEffect].SetShow(true);
                HPSpriteList[(int)eSpriteID.GreenEffect].PlayAnimation(
                   (int)eAnimID.HPRecover);

                HPSpriteList[(int)eSpriteID.YerrowEffect].SetActive(true);
                HPSpriteList[(int)eSpriteID.YerrowEffect].SetShow(true);
                HPSpriteList[(int)eSpriteID.YerrowEffect].PlayAnimation(
                    (int)eAnimID.HPRecover);

                EffecStartScale = EffectScale = EffectTargetScale = CalcValue;
            }
            else if (CalcValue < HPScale)
            {
                // ŒŒ‚Á‚Ä‚¢‚é
                EffecStartScale = HPScale;
                // Damage: the HP bars drop to the new ratio at once and the effect bars shrink
                // from the old one, e.g. 0.7 to 0.4 shows the lost 0.3 shrinking away.
                EffectTargetScale = CalcValue;

                HPSpriteList[(int)eSpriteID.GreenEffect].SetActive(true);
                HPSpriteList[(int)eSpriteID.GreenEffect].SetShow(true);
                HPSpriteList[(int)eSpriteID.GreenEffect].PlayAnimation(
                   (int)eAnimID.HPGreenDamage);

                HPSpriteList[(int)eSpriteID.YerrowEffect].SetActive(true);
                HPSpriteList[(int)eSpriteID.YerrowEffect].SetShow(true);
                HPSpriteList[(int)eSpriteID.YerrowEffect].PlayAnimation(
                    (int)eAnimID.HPYerrowDamage);

                HPTargetScale = CalcValue;
                HPStartScale = HPScale = HPTargetScale;
            }

            // Any change restarts the timer, even when the new ratio equals HPScale and neither
            // branch ran.
            ScaleFrame = cScaleSetFrame;
            HPRatio = CalcValue;
        }
    }

    /// <summary>
    /// Only changes visibility; the active state and transition values stay as they are.
    /// </summary>
    public void SetSpecial( bool inIsSpecial )
    {
        bool IsShow = !inIsSpecial;

        HPSpriteList[ ( int)eSpriteID.Gauge ].SetShow( IsShow );
        HPSpriteList[(int)eSpriteID.GreenHP].SetShow(IsShow);
        HPSpriteList[(int)eSpriteID.YerrowHP].SetShow(IsShow);

        if (!IsShow)
        {
            HPSpriteList[(int)eSpriteID.GreenEffect].SetShow(false);
            HPSpriteList[(int)eSpriteID.YerrowEffect].SetShow(false);
        }
        else
        {
            // Effect bars come back only if a transition is still running.
            if (ScaleFrame > 0.0f)
            {
                HPSpriteList[(int)eSpriteID.GreenEffect].SetShow(true);
                HPSpriteList[(int)eSpriteID.YerrowEffect].SetShow(true);
            }
        }
    }

    /// <summary>
    /// Registers the HPBossInfo held by BattleManager with its task manager; it does not construct
    /// one.
    /// </summary>
    public static void HPBossBarTaskEntry()
    {
        BattleManager BattleManagerObject = BattleManager.GetBattleManager;
        HPBossInfo HPInfo = BattleManagerObject.HPBossInfoTask;
        BattleManagerObject.BattleTaskManager.AddTask( HPInfo );
    }
}
