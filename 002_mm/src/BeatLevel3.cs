/*
 * Plays a three-scene special effect as a state machine that runs once per frame through
 * Updater.UpDate, which returns false once the last scene sets isEnd. Scene0 moves a wave that
 * catches enemies and then drags them along. A white fade leads to ChangeNextState, which rebuilds
 * the sprites for Scene1, where enemies are pinned to the wave. The fade callback FadeOut1Proc
 * then rebuilds everything for Scene2, where the background scrolls faster and faster and small
 * waves and splashes play. At each switch the old wave, surfer and background objects are
 * destroyed before their fields are reassigned. SPEffSurfer places a character sprite relative to
 * the wave according to its scene number, and SPEffectSmallWave starts four small wave sprites in
 * two pairs as the wave's Y passes set thresholds.
 */
using UnityEngine;



/// <summary>
/// The constructor registers three states, each with a per-frame function and a function passed
/// third, and then selects Scene0.
/// </summary>
public class BeatLevel3 : Updater {

    private const float cSceneZeroTime = 2.000f;
    /// <summary>
    /// Length in seconds of the fade from opaque white back to clear after the Scene0 objects are
    /// rebuilt for Scene1.
    /// </summary>
    private const float cFadeInOneTime = 0.25f;	// 0.25f
    private const float cSceneOneTime = 2.000f;
    private const float cFadeOutOneTime = 2.000f;
    private const float cFadeInTwoTime = 2.000f;
    /// <summary>
    /// Z offset for both splash effects; it is passed to SplashRandEntry and applied again to each
    /// effect through SetZOffset.
    /// </summary>
    private const float cSplashOffsetZ = 45f;
    /// <summary>
    /// In Scene0 and Scene1, mBG3Ofs rises by cWaveBureSpeedDealta per second up to this cap, so
    /// starting from 0 it takes 8 / 5.4, about 1.48 s, to settle.
    /// </summary>
    private const float cWaveBureMax = 8f;
    private const float cWaveBureSpeedDealta = 5.4f;
    private const float cUpWaveSpeed = 1f;
    private const float cUpWaveHighSpeed = 1.5f;
    private const float cFallHighTime = 0.5f;
    /// <summary>
    /// Used both as the scroll acceleration in Scene2 and as a horizontal shift in S_Scene2Noise.
    /// </summary>
    private const float cFallUpAccel = 300f;
    private const float cEndFromScene2 = 1.5f;
    /// <summary>
    /// Set only in Scene2; UpDate returns its negation, so the effect ends on the frame it becomes
    /// true.
    /// </summary>
    private bool isEnd = false;

    private SPEffSurfer mNekuSprite = null;
    private SPEffSurfer mBeatSprite = null;

    private SPEffectWave mWaveSprite = null;
    private SPEffectSmallWave mSmallWaveSprites = null;

    private SPEffUsefulSplashEnm mRndSplash = null;
    private SPEffUsefulSplashEnm mBGSplash = null;

    private SPBTexture mNormalBG = null;
    /// <summary>
    /// Background scroll amount. In Scene0 and Scene1 it is capped at cWaveBureMax, while in Scene2
    /// it grows without a limit.
    /// </summary>
    private float mBG3Ofs = 0.0f;

    private StateFuncs mStateFunc = null;

    /// <summary>
    /// Makes sure each scene starts its fade only once; it is cleared again by Scene1_Init and
    /// Scene2_Init.
    /// </summary>
    private bool mIsNowFade = false;
    private Rect rect;
    private float mTime;
	private bool isHigh;
	/// <summary>
	/// Scroll speed in Scene2. It starts at 0 and gains cFallUpAccel every second.
	/// </summary>
	private float mFallUpWaveSpeed;
    public BeatLevel3()
    {
        // Captured once; used to anchor every background and to set enemy X in Scene2.
        rect = BattleCamera.GetBattleCamera.CameraDrawRect;
        mStateFunc = new StateFuncs();
        mStateFunc.Add(new StateFuncs.StateFuncBase("Scene0",new StateFuncs.dStateFunc(Scene0),new StateFuncs.dStateFunc(Scene0_Init)));
        mStateFunc.Add(new StateFuncs.StateFuncBase("Scene1", new StateFuncs.dStateFunc(Scene1), new StateFuncs.dStateFunc(Scene1_Init)));
        mStateFunc.Add(new StateFuncs.StateFuncBase("Scene2", new StateFuncs.dStateFunc(Scene2), new StateFuncs.dStateFunc(Scene2_Init)));
        mStateFunc.SetState("Scene0");

        mWaveSprite = new SPEffectWave(0);

        isEnd = false;


        mRndSplash = new SPEffUsefulSplashEnm();
        mRndSplash.SplashRandEntry(5, 80, SoundManager.eSELabel.SE_beat_SP_Lv3_hit, BeatLevel3.cSplashOffsetZ);

        mBGSplash = new SPEffUsefulSplashEnm();
        mBGSplash.SplashBGEntry();
        mRndSplash.SetZOffset(cSplashOffsetZ);
        mBGSplash.SetZOffset(cSplashOffsetZ);
    }

    /// <summary>
    /// Runs the current state's per-frame function, then Func_Draw, and keeps returning true until
    /// isEnd is set.
    /// </summary>
    bool Updater.UpDate()
    {
        mStateFunc.Update();
        Func_Draw();
        return !isEnd;
    }

    /// <summary>
    /// Resets each enemy's work fields at the start of Scene0. wkU16a at 0 means not yet caught,
    /// and wkS16a becomes a random offset from 0 to 400 (for example, 50 × 4 = 200). The struct is
    /// passed by ref so these writes are kept.
    /// </summary>
    private void S_SceneNoise_i(ref SPBattleFeat_Enm.BtlFeat_Enm penm)
    {
        penm.wkU16a = 0.0f;
        penm.wkS16a = UnityEngine.Random.Range(0.0f, 100.0f) * (1024.0f / 256.0f);
        penm.wkS16b = 0.0f;
    }
    private void Scene0_Init()
    {
        mNekuSprite = new SPEffSurfer(true,0);
        mBeatSprite = new SPEffSurfer(false,0);

        mNormalBG = new SPBTexture(
            "109mae",
            "Textures/BG/22_0_BG",
            512.0f,
            512.0f,
            new Vector2(rect.center.x, rect.yMin - 10),
            97.0f,
            SpriteRoot.ANCHOR_METHOD.UPPER_CENTER);
        mNormalBG.localScale = new Vector3(2, 2, 1);

        SoundManager.PlaySE(SoundManager.eSELabel.SE_beat_SP_Lv3_02);

        SpecialBattleManager.FeatEnm.FeatEnm_InvokeFuncRef(S_SceneNoise_i);
        mTime = 0;
        mBG3Ofs = 0.0f;
        mNormalBG.SetBGOfs(0, 1.0f - (8.0f / 256.0f));
    }

    /// <summary>
    /// Called for every enemy each frame. When the wave X plus this enemy's offset passes its saved
    /// screen X, the enemy is marked caught once, the catch noise state is set and SPECIAL is
    /// requested; from then on its X follows the wave. Example: wave X 300 and offset 200 give 500
    /// &gt; 450, so an enemy saved at 450 is caught.
    /// </summary>
    public void S_Scene0Noise(SPBattleFeat_Enm.BtlFeat_Enm penm)
    {
        BattleObject enm = penm.enemyObje;
        float waveX = penm.saveScreenX;
        float x = mWaveSprite.WaveVector.x;



        // wkU16a is only ever assigned 0 or 1 here, so the exact float comparison acts as a flag.
        if ((penm.wkU16a == 0.0f) && ((x + penm.wkS16a) > waveX))
        {
            penm.wkU16a = 1.0f;
            SpecialBattleManager.SetSpclNoiseStat(SPBattleFeatSub.BTLSPCL_NOISE_STAT.BTLSPL_NOISE_CATCH);
            enm.SetRequest(BattleObject.eRequestType.SPECIAL);
        }
        if (penm.wkU16a == 1.0f)
        {
            penm.enemyObje.ScreenPosition = new Vector2(x + penm.wkS16a, penm.enemyObje.ScreenPosition.y);
        }
    }

    private void Scene0()
    {
        mTime += Time.deltaTime;
        mWaveSprite.update();
        mNekuSprite.update(mWaveSprite.WaveVector);
        mBeatSprite.update(mWaveSprite.WaveVector);
        if (mBG3Ofs < cWaveBureMax)
        {
            mBG3Ofs += (cWaveBureSpeedDealta * Time.deltaTime);
        }
        else
        {
            mBG3Ofs = cWaveBureMax;
        }
        // Maps the offset onto a vertical texture shift: 0 gives 1 - 8/256, and the cap gives
        // exactly 1.
        mNormalBG.SetBGOfs(0f, 1.0f - ((cWaveBureMax - mBG3Ofs) / 256.0f));

        SpecialBattleManager.FeatEnm.FeatEnm_InvokeFunc(S_Scene0Noise);

        // When the wave asks for it, the screen fades to opaque white over 8/60 s. No callback is
        // passed, so the switch is polled below.
        if (mWaveSprite.IsCallFade && !mIsNowFade)
        {
            Global.CameraFade.SetScreenOverlayColor(new Color(1, 1, 1, 0));
            Global.CameraFade.StartFade(new Color(1, 1, 1, 1), 8f / 60f, null);
            mIsNowFade = true;
        }

        // All three conditions are needed: the fade has started, the wave allows the change, and
        // the fade is finished. Together they mean the sprites are swapped while the screen is
        // fully white.
        if (mIsNowFade && mWaveSprite.IsCallChangeNextState && !Global.CameraFade.IsFade())
        {
            ChangeNextState();
        }
    }

    /// <summary>
    /// Destroys the Scene0 objects before replacing them with their scene-1 versions, then fades
    /// from opaque white to clear and selects Scene1.
    /// </summary>
    private void ChangeNextState()
    {
        mWaveSprite.Destroy();
        mNekuSprite.Destroy();
        mBeatSprite.Destroy();
        mNormalBG.Destroy();

        mWaveSprite = new SPEffectWave(1);
        mNekuSprite= new SPEffSurfer(true,1);
        mBeatSprite= new SPEffSurfer(false,1);
        mNormalBG = new SPBTexture(
            "naminami",
            "Textures/BG/22_1_BG",
            512.0f,
            512.0f,
            new Vector2(rect.center.x, rect.yMin - 10),
            97.0f,
            SpriteRoot.ANCHOR_METHOD.UPPER_CENTER);

        mNormalBG.localScale = new Vector3(2, 2, 1);

        Global.CameraFade.SetScreenOverlayColor(new Color(1, 1, 1, 1));
        Global.CameraFade.StartFade(new Color(1, 1, 1, 0), BeatLevel3.cFadeInOneTime, FadeInProc);

        mStateFunc.SetState("Scene1");
    }
    /// <summary>
    /// Takes itself off the fade's end callbacks once it runs.
    /// </summary>
    private void FadeInProc()
    {
        Global.CameraFade.RemoveFadeEndFunction(FadeInProc);
    }

    /// <summary>
    /// Start of Scene1 for every enemy: each one is moved to the rect centre plus 1365 on X, its
    /// flags are cleared, and it gets a new random offset from 0 to 600.
    /// </summary>
    private void S_SceneNoise_New(ref SPBattleFeat_Enm.BtlFeat_Enm penm)
    {
        Rect r = BattleCamera.GetBattleCamera.CameraDrawRect;
        penm.enemyObje.ScreenPosition = new Vector2(r.center.x + 1024f + 341f, penm.enemyObje.ScreenPosition.y);
        penm.wkU16a = 0.0f;
        penm.wkS16a = UnityEngine.Random.Range(0.0f, 1.0f) * 600.0f;
        penm.wkS16b = 0.0f;
    }

    /// <summary>
    /// Resets the time, scroll and fade flag so that Scene1 can start its own fade.
    /// </summary>
    private void Scene1_Init()
    {
        mTime = 0;
        SpecialBattleManager.FeatEnm.FeatEnm_InvokeFuncRef(S_SceneNoise_New);

        SoundManager.PlaySE(SoundManager.eSELabel.SE_beat_SP_Lv3_01);

        mBG3Ofs = 0.0f;
        mNormalBG.SetBGOfs(0, 1.0f - (8.0f / 256.0f));
        mIsNowFade = false;
    }
    /// <summary>
    /// There is no catch test here: each frame every enemy is placed at wave X + 50 + its offset
    /// and asked for SPECIAL. Example: wave X 400 and offset 300 give 750.
    /// </summary>
    public void S_Scene1Noise(SPBattleFeat_Enm.BtlFeat_Enm penm)
    {
        float x = mWaveSprite.WaveVector.x - 100;//waveの画像ないの波が来る部分の相対位置
        penm.enemyObje.ScreenPosition = new Vector2(x +penm.wkS16a + 150, penm.enemyObje.ScreenPosition.y);

        penm.enemyObje.SetRequest(BattleObject.eRequestType.SPECIAL);
    }

    private void Scene1()
    {
        mTime += Time.deltaTime;
        mWaveSprite.update();
        mNekuSprite.update(mWaveSprite.WaveVector);
        mBeatSprite.update(mWaveSprite.WaveVector);

        if (mBG3Ofs < cWaveBureMax)
        {
            mBG3Ofs += (cWaveBureSpeedDealta * Time.deltaTime);
        }
        else
        {
            mBG3Ofs = cWaveBureMax;
        }
        mNormalBG.SetBGOfs(0f, 1.0f - ((cWaveBureMax - mBG3Ofs) / 256.0f));

        SpecialBattleManager.FeatEnm.FeatEnm_InvokeFunc(S_Scene1Noise);

        // Unlike Scene0, this fade passes FadeOut1Proc, and that callback performs the switch to
        // Scene2.
        if (mWaveSprite.IsCallFade && !mIsNowFade)
        {
            Global.CameraFade.SetScreenOverlayColor(new Color(1, 1, 1, 0));
            Global.CameraFade.StartFade(new Color(1, 1, 1, 1), 8f / 60f, FadeOut1Proc);
            mIsNowFade = true;
        }

    }


    /// <summary>
    /// Runs when the fade to white ends. It destroys the scene-1 objects, unregisters itself, and
    /// restarts from opaque white fading to clear over 32/60 s. Before selecting Scene2 it builds
    /// the scene-2 objects, including the small waves.
    /// </summary>
    private void FadeOut1Proc()
    {
        mWaveSprite.Destroy();
        mNekuSprite.Destroy();
        mBeatSprite.Destroy();
        mNormalBG.Destroy();

        Global.CameraFade.RemoveFadeEndFunction(FadeOut1Proc);

        Global.CameraFade.SetScreenOverlayColor(new Color(1, 1, 1, 1));

        Global.CameraFade.StartFade(new Color(1, 1, 1, 0), 32f / 60f, FadeIn2Proc);
        mNormalBG = new SPBTexture(
        "FallUp",
        "Textures/BG/22_2_BG",
        512.0f,
        512.0f,
        new Vector2(rect.center.x, rect.yMin - 10),
        97.0f,
         SpriteRoot.ANCHOR_METHOD.UPPER_CENTER);
        mNormalBG.localScale = new Vector3(2, 2, 1);
        mWaveSprite = new SPEffectWave(2);
        mNekuSprite = new SPEffSurfer(true, 2);
        mBeatSprite = new SPEffSurfer(false, 2);
        mSmallWaveSprites = new SPEffectSmallWave();
        mStateFunc.SetState("Scene2");
    }

    /// <summary>
    /// Clears the Scene2 timers, speed and flags, then places every enemy once through
    /// S_Scene2Noise.
    /// </summary>
    private void Scene2_Init()
    {
		isHigh = false;


        mTime = 0;
        mBG3Ofs = 0.0f;
        mIsNowFade = false;
		mFallUpWaveSpeed = 0;
        SoundManager.PlaySE(SoundManager.eSELabel.SE_beat_SP_Lv3_03);

        SpecialBattleManager.FeatEnm.FeatEnm_InvokeFunc(S_Scene2Noise);
    }
    /// <summary>
    /// Sets X to the enemy's offset plus the rect centre minus 300. Example: offset 100 with centre
    /// 512 gives 312.
    /// </summary>
    public void S_Scene2Noise(SPBattleFeat_Enm.BtlFeat_Enm penm)
    {
        penm.enemyObje.ScreenPosition = new Vector2(penm.wkS16a + rect.center.x - cFallUpAccel, penm.enemyObje.ScreenPosition.y);
    }



    private void FadeIn2Proc()
    {

        Global.CameraFade.RemoveFadeEndFunction(FadeIn2Proc);
    }



    private void Scene2()
    {
        mTime += Time.deltaTime;

		// Position is advanced with the old speed before the speed grows. At dt 1/60 the first
		// frame adds 0 and leaves the speed at 5.
		mBG3Ofs += mFallUpWaveSpeed * Time.deltaTime;
		mFallUpWaveSpeed += cFallUpAccel * Time.deltaTime;
        // The vertical texture offset starts at 3 and drops by 1 for every 256 units scrolled.
        mNormalBG.SetBGOfs(0f, 3f - (mBG3Ofs / 256.0f));

        mWaveSprite.update();
        mNekuSprite.update(mWaveSprite.WaveVector);
        mBeatSprite.update(mWaveSprite.WaveVector);
        // The wave's Y is passed on so the small waves can decide when each pair starts.
        mSmallWaveSprites.update(mWaveSprite.getY());
        mBGSplash.update();
        mRndSplash.update();
		// isHigh is set once mTime passes cFallHighTime.
		if (cFallHighTime < mTime && !isHigh) {
			// 上にあげて
			isHigh = true;
		}

		//上空につきぬける


        if (0 < mWaveSprite.getY() && !isEnd)
        {
            // Fires once, when the wave's Y rises above 0. It sets the closing fade time to 16/60
            // s, and from then on UpDate returns false.
            isEnd = true;
            SpecialBattleManager .mSpecialEffectEndFadeTime = 16f / 60f;
        }
    }



    private void Func_Draw()
    {
    }


    /// <summary>
    /// Releases every effect object this class holds.
    /// </summary>
    public void Destroy()
    {
        mNekuSprite.Destroy();
        mBeatSprite.Destroy();
        mWaveSprite.Destroy();
        mSmallWaveSprites.Destroy();
        mBGSplash.Destroy();
        mRndSplash.Destroy();
        mNormalBG.Destroy();
    }

    /// <summary>
    /// Always reports ready.
    /// </summary>
    public bool IsReady()
    {
        return true;
    }
}




/// <summary>
/// One of two characters, chosen by inIsNeku, loaded from the same prefab. The scene number picks
/// both the animation and the rule used to place it each frame.
/// </summary>
public class SPEffSurfer
{
    private const float cNeku0PosY = 400;
    private const float cBeat0PosY = 300;
    private const float cNeku0OffPosX = -60;
    private const float cBeat0OffPosX = 50;

    private const float cNeku1PosY = 200;
    private const float cBeat1PosY = 230;
    private const float cNeku1OffPosX = -350;
    private const float cBeat1OffPosX = -170;

    private const float cNeku2OffPosY = 200;
    private const float cBeat2OffPosY = 200;

    /// <summary>
    /// In scene 2 the two characters stand this far either side of the draw rect's middle.
    /// </summary>
    private const float pos2Xgap = 100;
    private float mNeku2PosX = 0.0f;
    private float mBeat2PosX = 0.0f;


    private Rect rect;
    private int mSceneNum;

    /// <summary>
    /// The animation index is 1 or 3, plus one in scene 2, and scene 0 turns the sprite 180° about
    /// Y. The sprite is hidden during setup and starts just off the right edge, at rect width plus
    /// its own width plus 20.
    /// </summary>
    public SPEffSurfer(bool inIsNeku,int inSceneNum)
    {
        mIsNeku = inIsNeku;
        SurferSprite = PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/PartnerBattle/22"));
        mSceneNum = inSceneNum;
        SurferSprite.pixelPerfect = true;
        SurferSprite.autoResize = true;
        SurferSprite.Hide(true);
        SurferSprite.CalcCamera = CalcCamera.GetCamera;
        rect = BattleCamera.GetBattleCamera.CameraDrawRect;

        int anim = mIsNeku ? 1 : 3;
        if (mSceneNum == 2)
        {
            anim++;
        }
        SurferSprite.PlayAnim(anim);
        if (mSceneNum == 0)
        {
            SurferSprite.transform.eulerAngles = new Vector3(0, 180, 0);
        }
        SurferSprite.transform.position = CalcCamera.ScreenToGlobal(
            new Vector2(
                rect.width + (SurferSprite.width + 20),
                cNeku0PosY),
            zOffset);
        SurferSprite.Hide(false);

        // Example: a rect width of 1024 gives X values of 412 and 612, and Scene2Update later adds
        // rect.xMin to them.
        float rectSize = rect.xMax - rect.xMin;
        mNeku2PosX = (rectSize / 2) - pos2Xgap;
        mBeat2PosX = (rectSize / 2) + pos2Xgap;
    }


    private bool mIsNeku = true;
    public PackedSprite SurferSprite
    {
        get;
        set;
    }

    /// <summary>
    /// Field initializers run before the constructor body, so this is already 38 when the
    /// constructor uses it.
    /// </summary>
    private float zOffset = 38;
    /// <summary>
    /// Scenes 0 and 1 track the wave's X and scene 2 its Y. Any other scene number does nothing,
    /// and so does a sprite that has been destroyed and set to null.
    /// </summary>
    public void update(Vector2 inWaveVec)
    {
        if (SurferSprite != null)
        {
            switch (mSceneNum)
            {
                case 0:
                    Scene0Update(inWaveVec.x);
                    break;
                case 1:
                    Scene1Update(inWaveVec.x);
                    break;
                case 2:
                    Scene2Update(inWaveVec.y);
                    break;
            }
        }
    }


    /// <summary>
    /// X follows the wave at -60 or +50, and Y is fixed at 400 or 300 below the rect top.
    /// </summary>
    private void Scene0Update(float x)
    {
        float nX = 0.0f;
        float nY = 0.0f;
        if (mIsNeku)
        {
            nX = cNeku0OffPosX + x;
            nY = cNeku0PosY + rect.yMin;
        }
        else
        {
            nX =cBeat0OffPosX + x;
            nY = cBeat0PosY + rect.yMin;
        }
        SurferSprite.transform.position = CalcCamera.ScreenToGlobal(new Vector2( nX,nY), zOffset);
    }
    /// <summary>
    /// Same as scene 0 but with offsets -350 or -170 and Y values of 200 or 230.
    /// </summary>
    private void Scene1Update(float x)
    {
        float nX = 0.0f;
        float nY = 0.0f;
        if (mIsNeku)
        {
            nX = cNeku1OffPosX + x;
            nY = 200  + rect.yMin;
        }
        else
        {
            nX =cBeat1OffPosX + x;
            nY = cBeat1PosY + rect.yMin;
        }
        SurferSprite.transform.position = CalcCamera.ScreenToGlobal(new Vector2( nX,nY), zOffset);

    }
    /// <summary>
    /// X is fixed per character while Y is 200 plus the wave's Y, so both characters rise together.
    /// </summary>
    private void Scene2Update(float y)
    {
        float nX = 0.0f;
        float nY = 0.0f;
        if (mIsNeku)
        {
            nX = mNeku2PosX + rect.xMin;
            nY = 200 + y;
        }
        else
        {
            nX = mBeat2PosX + rect.xMin;
            nY = 200 + y;

        }
          SurferSprite.transform.position = CalcCamera.ScreenToGlobal(new Vector2( nX,nY), zOffset);
    }

    /// <summary>
    /// Hides the sprite, deletes it and destroys its GameObject, then sets it to null so a second
    /// call or a later update does nothing.
    /// </summary>
    public void Destroy()
    {
        if (SurferSprite != null)
        {
            SurferSprite.Hide(true);
            SurferSprite.Delete();
            Object.Destroy(SurferSprite.gameObject);

            SurferSprite = null;
        }
    }
}

/// <summary>
/// Four small wave sprites: indexes 0 and 1 form the inner pair near the centre, and 2 and 3 form
/// the outer pair.
/// </summary>
public class SPEffectSmallWave
{
    private const float cInnerWaveGap = 130;
    private const float cInnerY = 500;
    private const float cOuterWaveFap = 300;
    private const float cOuterY = 400;
    private const float cZOffset = 38;

    private PackedSprite[] mSmallWaveSprites;

    /// <summary>
    /// Start Y is the centre Y minus this value, so with a centre of 384 it is 809. iPad screens
    /// add cOuterEnterY, which gives 909.
    /// </summary>
    private const float cSplashPoint = -425;// 水面位置
    private float mEnterY;
    private const float cInnerEnterY = -160;// 出現Y
    private const float cOuterEnterY = -100;// 出現Y
    private MyVecCounter[] mMyVecCounters;
    private Vector2[] mPositions;
    /// <summary>
    /// Scaled by 1.5 on use, giving speeds of (±300, -420) and an acceleration of (0, 300). The
    /// left sprites move toward lower X.
    /// </summary>
    private Vector2[] InitSpeeds = {new Vector2(-200, -280), new Vector2(200, -280), new Vector2(-200, -280), new Vector2(200, -280)};
    private Vector2[] Accels = {new Vector2(0, 200), new Vector2(0, 200), new Vector2(0, 200), new Vector2(0, 200)};

    private float mInnerEnterY;
    private float mOuterEnterY;
    private const float cYMag = 1.4f;
    private bool InnerEnter;
    private bool OuterEnter;

    /// <summary>
    /// One small wave sprite following a MyVecCounter trajectory, with its own state machine that
    /// starts in Idle.
    /// </summary>
    public class SmallWave
    {
        PackedSprite mSmallWaveSprite;          // 小波
        MyVecCounter mMyVecCounter;             // 軌道
        Vector2 mPosition;                      // 初期位置
        float mOffssetZ;                        // 3D Zオフセット
        Vector2 mSpeed;                         // 初速
        Vector2 mAccel;                         // 加速度
        StateFuncs mState;

        const float cMain1ScaleHeight = 1.5f;
        const float cMain1ScaleWidth = 0.7f;
        const float cMain1Time = 0.06666667f;
        const float cMain2ScaleWidth= 0.3f;
        const float cMain2ScaleHeight = -0.50f;
        const float cMain2Time = 0.06666667f;

        /// <summary>
        /// Builds the sprite hidden, anchored at the bottom centre and placed at the start
        /// position, then selects Idle.
        /// </summary>
        public SmallWave(Vector2 inPosition,float inOffsetZ,Vector2 inSpeed,Vector2 inAccel)
        {
            mOffssetZ = inOffsetZ;
            mPosition = inPosition;
            mSpeed = inSpeed;
            mAccel = inAccel;
            mSmallWaveSprite = PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/PartnerBattle/22"));
            mSmallWaveSprite.CalcCamera = CalcCamera.GetCamera;
            mSmallWaveSprite.pixelPerfect = true;
            mSmallWaveSprite.autoResize = true;
            mSmallWaveSprite.Hide(true);
            mSmallWaveSprite.PlayAnim(0);
            mSmallWaveSprite.transform.localScale = new Vector3(1, 1, 1);
            mSmallWaveSprite.SetAnchor(SpriteRoot.ANCHOR_METHOD.BOTTOM_CENTER);

            mSmallWaveSprite.transform.position = CalcCamera.ScreenToGlobal(mPosition, mOffssetZ); //スクリーン位置に換算
            mMyVecCounter = new MyVecCounter(mPosition,mSpeed,mAccel);

            mState = new StateFuncs();
            mState.Add(new StateFuncs.StateFuncBase("Idle", State_Idle, null));
            mState.Add(new StateFuncs.StateFuncBase("Main1", State_Main1, State_Main1_Init));
            mState.Add(new StateFuncs.StateFuncBase("Main2", State_Main2, State_Main2_Init));
            mState.Add(new StateFuncs.StateFuncBase("Main3", State_Main3, null));
            mState.SetState("Idle");

        }
        /// <summary>
        /// Shows the sprite and goes straight to Main3, so its scale stays at 1.
        /// </summary>
        public void Start()
        {
            mSmallWaveSprite.Hide(false);
            mState.SetState("Main3");
        }


        private void State_Idle()
        {

        }
        private void State_Main1_Init()
        {

        }
        /// <summary>
        /// Grows the scale from 0 to (0.7, 1.5) over cMain1Time, then moves to Main2. At half the
        /// time it is (0.35, 0.75).
        /// </summary>
        private void State_Main1()
        {
            if (mState.Timer < cMain1Time)
            {
                mSmallWaveSprite.transform.localScale = new Vector3(cMain1ScaleWidth * (mState.Timer / cMain1Time)
                                                                   ,cMain1ScaleHeight * (mState.Timer / cMain1Time)
                                                                   ,1);
            }
            else
            {
                mSmallWaveSprite.transform.localScale = new Vector3(cMain1ScaleWidth
                                                                   ,cMain1ScaleHeight
                                                                   ,1);
                mState.SetState("Main2");
            }
        }
        private void State_Main2_Init()
        {

        }
        /// <summary>
        /// Moves the scale from (0.7, 1.5) toward (1.0, 1.0), then sets exactly 1 and selects
        /// Main3. At half the time it is (0.85, 1.25).
        /// </summary>
        private void State_Main2()
        {
            if (mState.Timer < cMain2Time)
            {
                mSmallWaveSprite.transform.localScale = new Vector3(cMain1ScaleWidth + cMain2ScaleWidth * (mState.Timer / cMain2Time)
                                                                   ,cMain1ScaleHeight + cMain2ScaleHeight * (mState.Timer / cMain2Time)
                                                                   ,1);
            }
            else
            {
                mSmallWaveSprite.transform.localScale = new Vector3(1,1,1);
                mState.SetState("Main3");
            }
        }
        private void State_Main3()
        {

        }

        /// <summary>
        /// Position follows the trajectory only after leaving Idle, so a wave that has not started
        /// stays hidden where the constructor put it.
        /// </summary>
        public void Update()
        {
            mState.Update();

            if (mState.GetStateName() != "Idle")
            {
                mSmallWaveSprite.transform.position = CalcCamera.ScreenToGlobal(mMyVecCounter.getPosition(), mOffssetZ); //スクリーン位置に換算
            }
        }
        /// <summary>
        /// Guarded by a null check, so calling it twice is harmless.
        /// </summary>
        public void Destroy()
        {
            if (mSmallWaveSprite != null)
            {
                mSmallWaveSprite.Delete();
                Object.Destroy(mSmallWaveSprite.gameObject);
                mSmallWaveSprite = null;
            }
        }
    }
    SmallWave[] mSmallWaves;


    /// <summary>
    /// Each sprite sits 0.1 nearer than the one before it (38, 37.9, 37.8, 37.7), so no two share a
    /// depth.
    /// </summary>
    public SPEffectSmallWave()
    {
        InnerEnter = false;
        OuterEnter = false;
        mSmallWaves = new SmallWave[4];

        Rect SRect = BattleCamera.GetBattleCamera.CameraDrawRect;
        mInnerEnterY = cInnerEnterY;
        mOuterEnterY = cOuterEnterY;

        mPositions = new Vector2[4];
        float sup = cSplashPoint;
        float ipadAdjustAdd = 0;
        if (CalcCamera.IsNeedIPadScreenProccess())
        {
            sup += cOuterEnterY;
            ipadAdjustAdd = 30;
        }
        float centorY = SRect.center.y;
        mPositions[0] = new Vector2(SRect.center.x - cInnerWaveGap,centorY - sup);
        mPositions[1] = new Vector2(SRect.center.x + cInnerWaveGap ,centorY - sup);
        // The outer pair starts 80 higher, and on iPad screens it sits 30 further out.
        mPositions[2] = new Vector2(SRect.center.x - (cOuterWaveFap + ipadAdjustAdd),centorY - sup - 80);
        mPositions[3] = new Vector2(SRect.center.x + (cOuterWaveFap + ipadAdjustAdd) ,centorY - sup - 80);

        for (int i = 0; i < 4; ++i)
        {
            mSmallWaves[i] = new SmallWave(mPositions[i],cZOffset - (i*0.1f),InitSpeeds[i]*1.5f,Accels[i]*1.5f);
        }
    }
    /// <summary>
    /// The inner pair starts when Y exceeds -160 and the outer pair when Y exceeds -100, so as Y
    /// rises the inner pair goes first. Each flag makes sure Start runs only once per pair.
    /// </summary>
    public void update(float y)
    {
        if (!InnerEnter && (mInnerEnterY  < y))
        {
            InnerEnter = true;
            mSmallWaves[0].Start();
            mSmallWaves[1].Start();
        }
        if (!OuterEnter && (mOuterEnterY  < y))
        {
            OuterEnter = true;
            mSmallWaves[2].Start();
            mSmallWaves[3].Start();
        }

        for (int i = 0; i < 4; ++i)
        {
            mSmallWaves[i].Update();
        }
    }
    /// <summary>
    /// Destroys all four small waves.
    /// </summary>
    public void Destroy()
    {
        for (int i = 0; i < 4; ++i)
        {
            mSmallWaves[i].Destroy();
        }
    }
}
