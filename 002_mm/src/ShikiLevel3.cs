/*
 * Plays a timed special-attack effect as a chain of states, each stepped once per frame through
 * UpDate: a big texture with two hand sprites and two character sprites scrolling up over a moving
 * background, a flash to white, arms that rise and spread, repeated laser steps, a second white
 * flash, then a shaking finale that counts down. mProcFuncs holds the top-level states; while it
 * is in NewScene, the nested mNewState drives the scroll and NewDraw places every sprite from the
 * shared mBigScrollY and mBureVec. Each white flash is crossed in two parts: a fade-end callback
 * sets up the next scene and a flag, and a polled state waits for that flag before fading back in,
 * so sprite swaps happen while the screen is fully white. ShikiLv3BGSprite is a separate helper
 * that slides one background texture's offset over a fixed time.
 */
using System;
using UnityEngine;

/*
なまえ　Level3劇
*/

// ☆テレビアイキャッチ☆ 30ALLrendコマ, FRAME50～FRAME82
// この時エフェクト色表示

public class ShikiLevel3 : Updater
{
    // 共通定
    const float cRate = 32.0f;   // 32フレームで動く

    // シーン１　動く値
    const float mInitCatYPos = 237.0f;  // 初期のシーン１猫位置
    float mScene1CatSpeedMag = 2.75f;   // シーン１での猫スピード倍率
    /// <summary>
    /// At 32 steps per second this is 7 steps, about 0.22 s; Scene1 starts its white fade once past
    /// it and changes state at 15/32 s.
    /// </summary>
    float mScene1FadeOutStartTime = (7f / 32f);    // シーン１でFadeoutを開始する時間
    float mScene1FadeOutTime = (2f / 32f);    // シーン１でFadeoutにかかる時間
    float mScene1FadeInTime = (2f / 32f);    // シーン１でFadeInにかかる時間
    /// <summary>
    /// Scene0 moves mPosition.y down and stops at -20 before switching state; Scene1 keeps going
    /// and clamps at -67, so Max lies below Min.
    /// </summary>
    float mAtamaScene1Min = -20f; // 頭を動かす
    float mAtamaScene1Max = -67f; // 頭を動かす（上）

    /// <summary>
    /// cScene2FadeOutTime times the fade to white started in Scene3, and cScene3FadeInTime the fade
    /// back in on entering Scene4; both are 1.25 s.
    /// </summary>
    const float cScene2FadeOutTime = 1.25f;
    const float cScene3FadeInTime = 1.25f;

    // シーン２関係
    // 共通の腕の動き
    // 上に上がる
    const Int32 RIGHT_HAND = 13;
    /// <summary>
    /// Animation indices passed to PlayAnim on sprites loaded from the same prefab.
    /// </summary>
    const Int32 LEFT_HAND = 12;
    readonly Vector2 cHandInitPos = new Vector2(0.0f,-700.0f);
    /// <summary>
    /// NewDraw places the right hand at centre x + 722 - mHandGapOffset and the left at centre x -
    /// 722 + mHandGapOffset, so a growing offset draws both hands toward the centre.
    /// </summary>
    const float cHandGap = 722.0f;  // （猫が肘を張った状態で）横にどのくらい離していいか

    // シーン２(前の)でのネクと猫
    readonly Vector2 cCharaInitPos = new Vector2(0.0f,-1330.0f);
         /// <summary>
         /// NewDraw draws the two character sprites 85 units either side of the centre, both
         /// following mBigScrollY and the shake.
         /// </summary>
         const Int32 NEKU_BLACK = 1;     
         const Int32 SHIKI_BLACK = 0;    
         const float cCharaGap = 85.0f;  // ネクが下がった分だけ上げるために使う

    // シーン3
    float mWaitTime3;
    /// <summary>
    /// Count of laser steps in Scene3; passed to setBigCatEffect and compared with getLaserMax to
    /// time the fade and the state change.
    /// </summary>
    Int32 mLaserNum;
    /// <summary>
    /// Set by the Scene3FadeOutEnd fade callback; Scene3FadeOut polls it each frame before starting
    /// Scene4.
    /// </summary>
    bool isScene4Start;

    // シーン1
    const float cCharaOffsetZ = 78.0f;
    const float cHandOffsetZ = 76.0f;

    // シーン２
    const float cBigCatOffsetZ = 77.0f;
    const float cBackOffsetSpeed = 0.3f; // 背景スクロールスピードが上がり始める値
    const float cBackOffsetAccel = 0.2f; // 背景スクロールスピードが上がる値

    // village毎回固定ノイズ
    const float mNoiseBureTime = (2f/60f);
    /// <summary>
    /// Noise jitter is drawn in ±5 on x and ±2.5 on y, refreshed about every 2/60 s.
    /// </summary>
    const float mNoiseBureGap = 10f;
    const float mNoiseBureGapY = 5f;

    const float cHandGapOfsSpeed = 20f; // 腕ギャップ開き始める値

    readonly Vector2 cBigCatInitPosition = new Vector2(0.0f,400f); // ケットシー位置
    /// <summary>
    /// NewScene0 starts the white fade once mBigScrollY exceeds this. With speed 110 + 700t the
    /// scroll is about 110t + 350t², which passes 1290 after about 1.77 s.
    /// </summary>
    const float cBigCatEndPositionY = 1290.0f;

    // ○テレビ割れ=FRAME99～FRAME223（4.125sec）
    float mCrashBreSpd;
    /// <summary>
    /// Scene4 vertical shake: mCrashBreSpd caps the random step per second and mBureVec.y is
    /// bounded to ±mCrashBure; both scale with width.
    /// </summary>
    float mCrashBure;
    float mArmInitPosY;
    /// <summary>
    /// Reset every Scene4 frame and incremented once per call of S_ShakeNoise.
    /// </summary>
    Int32 testCount;
    bool mBureDirY;

    const float cHandGapOffsetSpeed2 = 70f; // 腕ギャップが開いて行く値

    const float cNewSceneFadeStartTime = 0.3f;

    /// <summary>
    /// Scene2 moves mArmPosY from 200 to the -275 limit at this rate, 475 units in about 0.36 s.
    /// </summary>
    const float cHandUpInitSpeed = 1306.3917f;

    StateFuncs mProcFuncs;
    SPEffMegaBigCat mMegaCat;
    Rect rect;
    /// <summary>
    /// Set by NewDraw on its first run; IsReady keeps stepping UpDate until it is true.
    /// </summary>
    bool mIsReadY;
    bool IsEnd;
    float width;

    float mCatSpeed;
    /// <summary>
    /// Reused once-only flag: in Scene1 it marks that the fade started, in Scene2 that the arms
    /// reached their limit.
    /// </summary>
    bool mBoolean;
    float mCountTime;
    float mTime;
    Vector2 mPosition;

    /// <summary>
    /// Horizontal shake shared by every stage: BureProc moves mBureVec.x between ±mBureMax at
    /// mBureSpeed, and UpDate and NewDraw add mBureVec to drawn positions.
    /// </summary>
    float mBure;
    float mBureMax;
    float mBureSpeed;
    bool mBureDir;
    Vector2 mBureVec;
    float mBureDelta;

    float mArmOpenSpeed;
    float mArmOpenOfs;
    float mDeltaArmOfs2;

    float mArmPosY; // マヌクの腕の位置 Y offset
    float cArmMacY = -275.0f; // マヌクの腕を含めた体が一番高くなる位置  
    float mInitArmPosY;//はじめにマヌクの腕と体が同じ高さになる場所。揺れ動きをさせるために使う

    Vector2 mScreenBGPosition;
    SPEffectUsefulBG CrashBGSprite;
    SPEffUsefulSplashEnm mRndSplash;
    SPEffUsefulSplashEnm mBGSplash;
    SPBTexture mBigCatTexture;
    SPBTexture mBackTexture;

    Vector2 mBigCatTexturePosition; // ケットシー位置
    /// <summary>
    /// Current speed of mBigScrollY, changed each frame by the acceleration of the active nested
    /// state.
    /// </summary>
    float mBigCatScrollSpeedY;


    const float cBigCatScrollSpeedY     = 110f;
    const float cBigCatScrollAccelY     = 700f;
    const float cBIgCatSlowDownAccelY   = -500f;
    const float cBigCatSpeedDownPoint   = 600f;     // この位置にきたらスピードダウンしはじめる
    const float cBigCatEnterSpeed       = 210f;
    const float cBigCatStopPoint        = 1265f;    // この位置にきたらストップする
    const float cFinalAccel             = 1000f;    // ケットシー最後まで登りきるときの加速度　2.8s

    /// <summary>
    /// Shared offset added to the big texture, the hands, the characters and the noise objects, so
    /// they scroll together.
    /// </summary>
    float mBigScrollY; // ケットシーのyポジションを動かす
    bool mIsNewNoiseMove;

    PackedSprite mRightHandSprite;
    PackedSprite mLeftHandSprite;
    PackedSprite mNewShikiSprite;
    PackedSprite mNewNekuSprite;

    StateFuncs mNewState;
    float mBackOffsetSpeed;
    /// <summary>
    /// Background scroll progress; NewDraw clamps it to 1 and maps it to a texture offset from 1.0
    /// to 1.25.
    /// </summary>
    float mBackOffsetPer;
    
    float mNoiseBureTimer;
    /// <summary>
    /// Distance each hand has moved toward the centre; its speed is 20 per second in NewScene0 and
    /// 70 from NewScene1 on.
    /// </summary>
    float mHandGapOffset;
    float mHandGapOffsetSpeed;

    const float cBackTextureYPos = 384f;
    const string cBack1Adress = "02_rg_0_3";

    bool mNewSceneFadeStart; // フェードをスタートしたかどうか

    /// <summary>
    /// Set by FadeOutEndScene1 once the scene 2 sprites are in place; Scene1FadeOutCheck waits on
    /// it before fading back in.
    /// </summary>
    bool setUpSceneIsOK;

    /// <summary>
    /// Caches the camera draw rect and its width, which scale the shake and arm speeds, registers
    /// the top-level states and enters NewScene.
    /// </summary>
    public ShikiLevel3()
    {
        // カメラのRect取得
        rect = BattleCamera.GetBattleCamera.CameraDrawRect;
        width = rect.xMax - rect.xMin;

        mBureVec = Vector2.zero;
        // 状態遷移
        mProcFuncs = new StateFuncs();
        mProcFuncs.Add(new StateFuncs.StateFuncBase("NewScene", new StateFuncs.dStateFunc(State_NewScene), new StateFuncs.dStateFunc(State_NewScene_Init)));
        mProcFuncs.Add(new StateFuncs.StateFuncBase("FadeOutScene1", new StateFuncs.dStateFunc(Scene1FadeOutCheck), null));
        mProcFuncs.Add(new StateFuncs.StateFuncBase("Scene2", new StateFuncs.dStateFunc(Scene2), new StateFuncs.dStateFunc(Scene2_Init)));
        mProcFuncs.Add(new StateFuncs.StateFuncBase("Wait30Frame", new StateFuncs.dStateFunc(Wait30Frame), new StateFuncs.dStateFunc(Wait30Frame_Init)));

        mProcFuncs.Add(new StateFuncs.StateFuncBase("Scene3", new StateFuncs.dStateFunc(Scene3), new StateFuncs.dStateFunc(Scene3_Init)));
        mProcFuncs.Add(new StateFuncs.StateFuncBase("Scene3FadeOut", new StateFuncs.dStateFunc(Scene3FadeOut), new StateFuncs.dStateFunc(Scene3FadeOut_Init)));
        mProcFuncs.Add(new StateFuncs.StateFuncBase("Scene4", new StateFuncs.dStateFunc(Scene4), new StateFuncs.dStateFunc(Scene4_Init)));

       // 猫の作成
        mMegaCat = new SPEffMegaBigCat();
        // 背景瓦礫初期化
        mBGSplash = new SPEffUsefulSplashEnm();
        mBGSplash.SplashBGEntry();
        // ランダムで散ってくるやつ
        mRndSplash = new SPEffUsefulSplashEnm();
        mRndSplash.SplashRandEntry(4, 70, SoundManager.eSELabel.SE_girl_SP_Lv3_05, 30f);
        mIsReadY = false;

        mProcFuncs.SetState("NewScene");
    }


    /// <summary>
    /// Moves one feat object to 200 units past the camera rect's max x and max y; Scene0_Init
    /// applies it through FeatEnm_InvokeFunc.
    /// </summary>
    public void S_FixNoise(SPBattleFeat_Enm.BtlFeat_Enm penm)
    {
        // ビレッジのスプラッシュ処理
        SPBattleFeat_Enm.ScreenCovertWrap(penm.enemyObje, new Vector2(rect.xMax + 200f, rect.yMax + 200f));
    }

    /// <summary>
    /// 新演出に入るときに一度だけ呼ばれる
    /// </summary>
    void State_NewScene_Init()
    {
        // Builds the sprites for the scrolling sequence: two hands and two characters from one
        // prefab, plus the nested mNewState.
        mIsNewNoiseMove = true;
        mBackOffsetPer = 0f;
        mBackOffsetSpeed = cBackOffsetSpeed;
        mRightHandSprite = PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/PartnerBattle/02"));

        mRightHandSprite.CalcCamera = CalcCamera.GetCamera;
        mRightHandSprite.Hide(true);
        mRightHandSprite.PlayAnim(RIGHT_HAND);

        mLeftHandSprite = PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/PartnerBattle/02"));

        mLeftHandSprite.CalcCamera = CalcCamera.GetCamera;
        mLeftHandSprite.Hide(true);
        mLeftHandSprite.PlayAnim(LEFT_HAND);

        mNewShikiSprite = PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/PartnerBattle/02"));
        // mNewNekuSprite is copied from mRightHandSprite rather than loaded from the prefab, then
        // given its own animation below.
        mNewNekuSprite = PackedSprite.Instantiate(mRightHandSprite);

        mNewShikiSprite.CalcCamera = CalcCamera.GetCamera;
        mNewNekuSprite.CalcCamera = CalcCamera.GetCamera;

        mNewNekuSprite.PlayAnim(NEKU_BLACK);
        mNewShikiSprite.PlayAnim(SHIKI_BLACK);
        mNewNekuSprite.Hide(false);
        mNewShikiSprite.Hide(false);

        mRightHandSprite.name = "RightHand";
        mLeftHandSprite.name = "LeftHand";
        // Anchors sit on each hand's outer side, so the placed point is the outer edge and the
        // hand extends toward the centre.
        mRightHandSprite.SetAnchor(SpriteRoot.ANCHOR_METHOD.MIDDLE_RIGHT);
        mLeftHandSprite.SetAnchor(SpriteRoot.ANCHOR_METHOD.MIDDLE_LEFT);

        // Both hands start at the screen centre before being shown; NewDraw repositions them every
        // frame.
        mRightHandSprite.transform.position = CalcCamera.ScreenToGlobal(rect.center, cHandOffsetZ);
        mLeftHandSprite.transform.position = CalcCamera.ScreenToGlobal(rect.center, cHandOffsetZ);
        mRightHandSprite.Hide(false);
        mLeftHandSprite.Hide(false);

        mNoiseBureTimer = 0f;
        mHandGapOffset = 0f;
        mHandGapOffsetSpeed = 0f;

        // Zeroes each noise object's jitter before the first S_ScrollNoise call in NewDraw.
        SpecialBattleManager.FeatEnm.FeatEnm_InvokeFuncRef(S_ScrollNoiseBureInit);


        mNewState = new StateFuncs();
        mNewState.Add(new StateFuncs.StateFuncBase("NewScene0", new StateFuncs.dStateFunc(State_NewScene0), new StateFuncs.dStateFunc(State_NewScene0_Init)));
        mNewState.Add(new StateFuncs.StateFuncBase("NewScene1", new StateFuncs.dStateFunc(State_NewScene1), new StateFuncs.dStateFunc(State_NewScene1_Init)));
        mNewState.Add(new StateFuncs.StateFuncBase("NewScene2", new StateFuncs.dStateFunc(State_NewScene2), new StateFuncs.dStateFunc(State_NewScene2_Init)));
        mNewState.SetState("NewScene0");


    }

    void State_NewScene()
    { 
        mNewState.Update();
        NewDraw();
    }

    void NewDraw()
    {
        // Marks the first completed draw, which ends IsReady's stepping.
        mIsReadY = true;

        // In NewScene0 the offset grows 20 per second, so by the time the fade starts (about 1.77
        // s) each hand is about 35 units nearer the centre.
        mHandGapOffset += mHandGapOffsetSpeed * Time.deltaTime;

        // The texture position is its fixed start plus the shared scroll, then placed relative to
        // the rect centre with the shake added.
        mBigCatTexturePosition.y = cBigCatInitPosition.y + mBigScrollY;
        mBigCatTexture.ScreenPosition = mBigCatTexturePosition + rect.center + mBureVec;

        Vector2 HandPos = new Vector2(cHandInitPos.x, cHandInitPos.y + mBigScrollY) + rect.center + mBureVec;
        mRightHandSprite.transform.position = CalcCamera.ScreenToGlobal(new Vector2(HandPos.x + cHandGap - mHandGapOffset, HandPos.y), cHandOffsetZ);
        mLeftHandSprite.transform.position = CalcCamera.ScreenToGlobal(new Vector2(HandPos.x - cHandGap + mHandGapOffset, HandPos.y),cHandOffsetZ);

        Vector2 CharaPos = new Vector2(cCharaInitPos.x, cCharaInitPos.y + mBigScrollY) + rect.center + mBureVec;
        mNewNekuSprite.transform.position = CalcCamera.ScreenToGlobal(new Vector2(CharaPos.x - cCharaGap, CharaPos.y), cCharaOffsetZ);
        mNewShikiSprite.transform.position = CalcCamera.ScreenToGlobal(new Vector2(CharaPos.x + cCharaGap, CharaPos.y), cCharaOffsetZ);

        if (mIsNewNoiseMove)
        {
            // New random jitter is drawn on the first frame the timer passes 2/60 s; every frame,
            // each object is placed at its saved position plus jitter and the current scroll.
            mNoiseBureTimer += Time.deltaTime;
            if (mNoiseBureTimer > mNoiseBureTime)
            {
                SpecialBattleManager.FeatEnm.FeatEnm_InvokeFuncRef(S_ScrollNoiseBureSet);
                mNoiseBureTimer = 0f;
            }
            SpecialBattleManager.FeatEnm.FeatEnm_InvokeFuncRef(S_ScrollNoise);
        }
        
        // 背景のスクロール
        if (mBackOffsetPer > 1f)
        {
            mBackOffsetPer = 1f;
        }
        // Clamping keeps the offset between 1.0 and 1.25; at mBackOffsetPer 0.5 it is 1.125.
        mBackTexture.SetBGOfs(0.0f, 1.0f + (0.25f * mBackOffsetPer)); 
    }

    // ノイズのちらつきを止める
    void S_ScrollNoiseBureInit(ref SPBattleFeat_Enm.BtlFeat_Enm enm)
    {
        enm.wkS16b = 0f;
        enm.wkS16c = 0f;
    }

    // ノイズのちらつきの開始位置を記憶する
    void S_ScrollNoiseBureSet(ref SPBattleFeat_Enm.BtlFeat_Enm enm)
    {
        // The jitter is stored on the object and reused every frame until the next refresh.
        enm.wkS16b = UnityEngine.Random.Range(-mNoiseBureGap / 2f, mNoiseBureGap / 2f);
        enm.wkS16c = UnityEngine.Random.Range(-mNoiseBureGapY / 2f, mNoiseBureGapY / 2f);
    }

    // ノイズのちらつき
    void S_ScrollNoise(ref SPBattleFeat_Enm.BtlFeat_Enm enm)
    {
        // Only y follows mBigScrollY, so the objects scroll with the big texture while jittering
        // in place.
        enm.enemyObje.ScreenPosition = new Vector2(enm.saveScreenX + enm.wkS16b, mBigScrollY + enm.saveScreenY + enm.wkS16c);
    }


    void State_NewScene0_Init()
    {
        SoundManager.PlaySE(SoundManager.eSELabel.SE_girl_SP_Lv3_01);

        mBigCatTexturePosition = cBigCatInitPosition;
        mBigCatTexture = new SPBTexture("BigCat", "Textures/BG/02_rg_0_2", rect.center, cBigCatOffsetZ, SpriteRoot.ANCHOR_METHOD.BOTTOM_CENTER);

        // The same 2.1 scale goes to the big texture and both hands so they stay in proportion.
        float scalecalc = 2.1f;
        mBigCatTexture.localScale = new Vector3(scalecalc, scalecalc, 1f);

        mLeftHandSprite.transform.localScale = new Vector3(scalecalc, scalecalc, 1f);
        mRightHandSprite.transform.localScale = new Vector3(scalecalc, scalecalc, 1f);

        mBigCatTexture.ScreenPosition = mBigCatTexturePosition + rect.center;
        mBigCatTexture.Hide(false);

        mBigScrollY = 0f;
        mBigCatScrollSpeedY = cBigCatScrollSpeedY;

        mHandGapOffsetSpeed = cHandGapOfsSpeed;

        Vector2 back1position = new Vector2(0.0f, cBackTextureYPos);
        mBackTexture = new SPBTexture("TokyoNoYoru", "Textures/BG/" + cBack1Adress, 512.0f, 512.0f, back1position + rect.center, 80, SpriteRoot.ANCHOR_METHOD.BOTTOM_CENTER);
        mBackTexture.localScale = new Vector3(2f, 2f, 1f);

        // Amplitude is 4/265 of the rect width and speed is 32 times that, so one sweep from -max
        // to +max takes 2/32 s and a full swing 1/8 s at any width.
        mBureMax = (4 * width / 265);
        mBureSpeed = (4 * width / 265) * cRate;
        mBureDir = false;

        // Cleared so NewScene0 starts its fade once.
        mNewSceneFadeStart = false;
    }

    void State_NewScene0()
    {
        BureProc();

        // Position moves before the speed rises, and the speed rises by 700 per second from 110.
        mBigScrollY += Time.deltaTime * mBigCatScrollSpeedY;

        mBigCatScrollSpeedY += Time.deltaTime * cBigCatScrollAccelY;

        // Crossing 1290 starts the 4/30 s fade to white once; when it finishes, FadeOutEndScene1
        // sets up Scene2.
        if (mBigScrollY > cBigCatEndPositionY)
        {
            if (!mNewSceneFadeStart)
            {
                Global.CameraFade.SetScreenOverlayColor(new Color(1f, 1f, 1f, 0f));
                Global.CameraFade.StartFade(new Color(1f, 1f, 1f, 1f), (4f / 30f), FadeOutEndScene1);
                mNewSceneFadeStart = true;
            }
        }
    }
    void State_NewScene1_Init()
    {
        // From here the hands close at 70 per second instead of 20.
        mHandGapOffsetSpeed = cHandGapOffsetSpeed2;
    }

    void State_NewScene1()
    {
        BureProc();

        mBigScrollY += Time.deltaTime * mBigCatScrollSpeedY;

        // Speed falls by 500 per second; once it drops below 210 it is pinned at 210 and NewScene2
        // begins. Entering at 1310, for example, takes 2.2 s.
        mBigCatScrollSpeedY += Time.deltaTime * cBIgCatSlowDownAccelY;


        // Progress rises by 0.3 per second here and in NewScene2, reaching the clamp after about
        // 3.3 s in total.
        mBackOffsetPer += Time.deltaTime * cBackOffsetSpeed;
       
        if (mBigCatScrollSpeedY < cBigCatEnterSpeed)
        {
            mBigCatScrollSpeedY = cBigCatEnterSpeed;
            mNewState.SetState("NewScene2");
        }
    }

    void State_NewScene2_Init()
    {
        // Cleared so the timed fade below can start once more.
        mNewSceneFadeStart = false;
    }

    void State_NewScene2()
    {
        mBigScrollY += Time.deltaTime * mBigCatScrollSpeedY;

        mBigCatScrollSpeedY += Time.deltaTime * cFinalAccel;

        mBackOffsetPer += Time.deltaTime * cBackOffsetSpeed;

        mBackOffsetSpeed += Time.deltaTime * cBackOffsetAccel;

        // The scroll is capped at 1265 while the speed keeps rising by 1000 per second.
        if (mBigScrollY > cBigCatStopPoint)
        {
            mBigScrollY = cBigCatStopPoint;
        }
        if (!mNewSceneFadeStart)
        {
            // The fade starts once this nested state has run longer than 0.3 s, and ends in
            // FadeOutEndScene1 like NewScene0's.
            if (mNewState.Timer > cNewSceneFadeStartTime)
            {
                Global.CameraFade.SetScreenOverlayColor(new Color(1f, 1f, 1f, 0f));
                Global.CameraFade.StartFade(new Color(1f, 1f, 1f, 1f), (4f / 30f), FadeOutEndScene1);
                mNewSceneFadeStart = true;
            }
        }
    }

    void Scene0_Init()
    {
            IsEnd = false;

        // Scene0 moves mPosition.y down from 237 at 163.2 per second, reaching -20 in about 1.57 s
        // ((237 + 20) / 163.2).
        mPosition = new Vector2(0, mInitCatYPos);
        mCatSpeed = 163.2f;

        mBureMax = (4 * width / 265);
        mBureSpeed = (4 * width / 265) * cRate;
        mBureDir = false;

        mMegaCat.TranseformPosition(mPosition);
        SpecialBattleManager.FeatEnm.FeatEnm_InvokeFunc(S_FixNoise);
        mMegaCat.Hide(false);

        SoundManager.PlaySE(SoundManager.eSELabel.SE_girl_SP_Lv3_01);
    }

    void Scene0()
    {
        mPosition.y -= mCatSpeed * Time.deltaTime;
        BureProc();
        if (mPosition.y < mAtamaScene1Min)
        {
            mPosition.y = mAtamaScene1Min;
            mProcFuncs.SetState("Scene1");
        }
    }
    /// <summary>
    /// Triangle-wave shake: x moves toward the current edge at mBureSpeed, is clamped at ±mBureMax
    /// and reverses there. With mBureMax at 0, as late in Scene2, x is clamped back to 0 each
    /// frame.
    /// </summary>
    void BureProc()
    {
        if (mBureDir)
        {
            mBureVec.x += mBureSpeed * Time.deltaTime;
            if (mBureVec.x > mBureMax)
            {
                mBureVec.x = mBureMax;
                mBureDir = !mBureDir;
            }
        }
        else
        {
            mBureVec.x -= mBureSpeed * Time.deltaTime;
            if (mBureVec.x < -mBureMax)
            {
                mBureVec.x = -mBureMax;
                mBureDir = !mBureDir;
            }
        }
    }

    void Scene1_Init()
    {
        // Scene1 speed is 2.75 times Scene0's: 163.2 × 2.75 = 448.8 per second.
        mCatSpeed = mCatSpeed * mScene1CatSpeedMag;

        // The state changes at 15/32 s, about 0.47 s, after the fade began at 7/32 s.
        mCountTime = 15f / cRate;

        mTime = 0;
        mBoolean = false;
        // Sideways shake is zeroed, and Scene1 does not call BureProc, so the object holds still
        // sideways.
        mBureVec.x = 0f;
    }
    void Scene1()
    {
        mTime += Time.deltaTime;
        mPosition.y -= mCatSpeed * Time.deltaTime;
        if (mPosition.y < mAtamaScene1Max)
        {
            mPosition.y = mAtamaScene1Max;
        }
        if (mTime > mScene1FadeOutStartTime && !mBoolean)
        {
            Global.CameraFade.SetScreenOverlayColor(new Color(1f, 1f, 1f, 0f));
            Global.CameraFade.StartFade(new Color(1f, 1f, 1f, 1f), mScene1FadeOutTime, FadeOutEndScene1);
            mBoolean = true;
        }
        if (mTime > mCountTime)
        {
            mProcFuncs.SetState("FadeOutScene1");
        }
    }

    void FadeOutEndScene1()
    {//シーン1の終り時に呼ばれる


        // Runs when a white fade ends, while the screen is fully white: swaps mMegaCat to its
        // scene 2 sprite, hides the scrolling-sequence sprites and sets the background to its
        // final 1.25 offset, so the swap is not seen.
        mInitArmPosY = rect.center.y;

         mMegaCat.ChangeSpriteForScene2();
        mMegaCat.setArmOffset(0, mInitArmPosY);

        mPosition = new Vector2(0.0f, 434);

        mBigCatTexture.Hide(true);
        mNewShikiSprite.Hide(true);
        mNewNekuSprite.Hide(true);
        mRightHandSprite.Hide(true);
        mLeftHandSprite.Hide(true);

        mBackTexture.SetBGOfs(0f, 1f + 0.25f);

        // Removed from the fade-end functions so it does not run again when a later fade ends.
        Global.CameraFade.RemoveFadeEndFunction(FadeOutEndScene1);
        setUpSceneIsOK = true;
        // Called directly so Scene2 starts from the callback rather than on the next polled frame
        // of FadeOutScene1.
        Scene1FadeOutCheck();
    }

    void Scene1FadeOutCheck()
    { //順番をちゃんとさせるために

        // The flag keeps the polled FadeOutScene1 state waiting until setup has finished; then the
        // screen fades from white back in over 2/32 s.
        if (setUpSceneIsOK)
        {
            Global.CameraFade.SetScreenOverlayColor(new Color(1f, 1f, 1f, 1f));
            Global.CameraFade.StartFade(new Color(1f, 1f, 1f, 0f), mScene1FadeInTime);
            mProcFuncs.SetState("Scene2");
        }
    }

    void Scene2_Init()
    {
        // Rates scale with width and cRate. mBureDelta is width/12 per second and mBureMax starts
        // at 4/265 of width, so the sideways shake dies out in about 0.18 s at any width.
        mArmOpenSpeed = (5.1f * width / 265) * cRate;
        mBureDelta = (0.5f * width / 192) * cRate;
        mArmOpenOfs = 0;
        mDeltaArmOfs2 = (0.07f * width / 265) * cRate;
        mArmPosY = 200f;
        mBoolean = false;

        mCatSpeed = cHandUpInitSpeed;

        SoundManager.PlaySE(SoundManager.eSELabel.SE_girl_SP_Lv3_04);
    }
    void Scene2()
    {
        mBureMax -= mBureDelta * Time.deltaTime;
        if (mBureMax < 0)
        {
            mBureMax = 0;
        }
        BureProc();

        mArmPosY -= mCatSpeed * Time.deltaTime;
        if (mArmPosY < cArmMacY)
        {
            mArmPosY = cArmMacY;
            mBoolean = true;
        }

        // The opening speed itself grows each second by mDeltaArmOfs2, so the arms spread faster
        // over time.
        mArmOpenSpeed += mDeltaArmOfs2 * Time.deltaTime;
        mArmOpenOfs += mArmOpenSpeed * Time.deltaTime;

        mMegaCat.setArmOffset(mArmOpenOfs, mArmPosY);

        // The state is left on the same frame the arms reach -275.
        if (mBoolean)
        {
            mProcFuncs.SetState("Wait30Frame");
        }
    }

    void Wait30Frame_Init()
    {
        mTime = 0f;
    }

    void Wait30Frame()
    {
        mTime += Time.deltaTime;
        // 30/32 s, about 0.94 s, of pause before the lasers.
        if (mTime > 30 / cRate)
        {
            mProcFuncs.SetState("Scene3");
        }
    }

    void Scene3_Init()
    {
        mWaitTime3 = 4f / cRate;// 4frame
        mLaserNum = 0;
        mMegaCat.ChangeSpriteForScene3();
        mTime = 0;
    }
    void Scene3()
    {
        mTime += Time.deltaTime;
        // Every 4/32 s (0.125 s) a new laser step is shown, and mTime resets to 0 on that frame.
        if (mTime > mWaitTime3)
        {//4frameの間を
            mLaserNum += 1;
            mTime = 0;
            mMegaCat.setBigCatEffect(mLaserNum);
        }

        // mTime == 0 holds on the frame the count just changed, so the 1.25 s fade starts once,
        // five steps before the last. Those five steps take 0.625 s, so Scene3FadeOut is entered
        // before the fade ends and waits for its callback.
        if (mLaserNum == mMegaCat.getLaserMax() - 6 && mTime == 0)//４フレーム後
        {
            Global.CameraFade.SetScreenOverlayColor(new Color(1f, 1f, 1f, 0f));
            Global.CameraFade.StartFade(new Color(1f, 1f, 1f, 1f), cScene2FadeOutTime, Scene3FadeOutEnd);
        }
        if (mLaserNum == mMegaCat.getLaserMax() - 1)
        {
            mProcFuncs.SetState("Scene3FadeOut");
        }
    }

    void Scene3FadeOutEnd()
    {//真っ白になった後の処理

        // Runs once the screen is fully white: swaps to the scene 4 sprite, creates the streaming
        // background, restores the full sideways shake and sets up the vertical shake, all hidden
        // by the white.
        Global.CameraFade.RemoveFadeEndFunction(Scene3FadeOutEnd);
        mMegaCat.ChangeSpriteForScene4();

        // テレビ壊れる
        CrashBGSprite = new SPEffectUsefulBG("02_rg_2_3b");
        CrashBGSprite.setupStreamPatturn(11.0f, SPEffectUsefulBG.eStreamgType.UP);
        mBureMax = (4 * (float)width / 265);
        mBureSpeed = (4 * (float)width / 265) * cRate;
         mCatSpeed = 0;
        mBureDir = false;

        mCrashBreSpd = (3 * (float)width / 265);
        mCrashBure = (2 * (float)width / 265);
        // Saves the arm height reached in Scene2 (-275) as the centre of Scene4's vertical shake.
        mArmInitPosY = mArmPosY;

        mBackTexture.Hide(true);
        isScene4Start = true;
    }
    void Scene3FadeOut_Init()
    {

    }
    void Scene3FadeOut()
    {//フェードアウトしたら、次の処理

        // Waits for Scene3FadeOutEnd, then fades back from white over 1.25 s.
        if (isScene4Start)
        {
            Global.CameraFade.SetScreenOverlayColor(new Color(1f, 1f, 1f, 1f));
            Global.CameraFade.StartFade(new Color(1f, 1f, 1f, 0f), cScene3FadeInTime);

            mProcFuncs.SetState("Scene4");
        }
    }

    void Scene4_Init()
    {
        SoundManager.PlaySE(SoundManager.eSELabel.SE_girl_SP_Lv3_06);

        // Countdown of 170/32 s, about 5.31 s, before UpDate reports the end.
        mTime = 170 / cRate;
        SpecialBattleManager.mSpecialEffectEndFadeTime = 4f / 30f;

    }
    void Scene4()
    {
        // Once the countdown drops below zero, IsEnd stays true, while the shake and effects keep
        // updating on later frames.
        if (mTime < 0)
        {
            IsEnd = true;
        }
        else
        {
            mTime -= Time.deltaTime;
        }

        CrashBGSprite.update();
        mBGSplash.update();
        mRndSplash.update();

        testCount = 0;

        // y軸
        // -mCrashBure <mBureVec <mCrashBure
        if (mBureDirY)
        {
            // Each frame y moves in the current direction by a random amount up to mCrashBreSpd
            // per second, and the direction reverses on reaching ±mCrashBure.
            mBureVec.y += UnityEngine.Random.Range(0f, mCrashBreSpd) * Time.deltaTime;
        }
        else
        {
            mBureVec.y += UnityEngine.Random.Range(-mCrashBreSpd, 0f) * Time.deltaTime;
        }

        if (mBureVec.y < -mCrashBure)
        {
            mBureVec.y = -mCrashBure;
            mBureDirY = !mBureDirY;
        }
        else if (mBureVec.y > mCrashBure)
        {
            mBureVec.y = mCrashBure;
            mBureDirY = !mBureDirY;
        }
        // mArmPosY mirrors the vertical shake around the saved arm height.
        mArmPosY = mArmInitPosY - mBureVec.y;

        BureProc();
        // The mega cat's hands receive the combined shake vector each frame.
        mMegaCat.HandBureUpdate(mBureVec);
    }

    /// <summary>
    /// Jitters one object around its saved screen position by up to 5/256 of the width on each
    /// axis.
    /// </summary>
    void S_ShakeNoise(SPBattleFeat_Enm.BtlFeat_Enm enm)
    {
        float fShake = 5.0f * width / 256f;

        Vector2 v1 = new Vector2(enm.saveScreenX + UnityEngine.Random.Range(-fShake, fShake),
                                 enm.saveScreenY + UnityEngine.Random.Range(-fShake, fShake));

        SPBattleFeat_Enm.ScreenCovertWrap(enm.enemyObje, v1);
        testCount += 1;
    }

    void yBureProc()
    {

    }

    /// <summary>
    /// Runs the active state, then places mMegaCat at mPosition plus the shake; returns false once
    /// Scene4's countdown has ended.
    /// </summary>
    public bool UpDate()
    {
        mProcFuncs.Update();
        mMegaCat.TranseformPosition(mPosition + mBureVec);
        return !IsEnd;
    }

    void updatePosition()
    {

    }
    public void Destroy()
    {
        mBGSplash.Destroy();
        mRndSplash.Destroy();
        mMegaCat.Destroy();
        CrashBGSprite.Destroy();

        // Sprites go through SpriteDestroy and the fields are cleared so they are not destroyed
        // twice.
        SpriteDestroy(mRightHandSprite);
        mRightHandSprite = null;

        SpriteDestroy(mLeftHandSprite);
        mLeftHandSprite = null;

        mBackTexture.Destroy();

        SpriteDestroy(mNewNekuSprite);
        mNewNekuSprite = null;

        SpriteDestroy(mNewShikiSprite);
        mNewShikiSprite = null;
    }

    /// <summary>
    /// Skips null; otherwise calls the sprite's own Delete, then destroys it through Unity.
    /// </summary>
    private void SpriteDestroy(PackedSprite sprite)
    {
        if (sprite != null)
        {
            sprite.Delete();
            UnityEngine.Object.Destroy(sprite);
        }
    }
    /// <summary>
    /// Each call made while not ready steps the state machine by one frame through UpDate.
    /// </summary>
    public bool IsReady()
    {
        if (!mIsReadY)
        {
            UpDate();
        }
        return mIsReadY;
    }
}

/// <summary>
/// Background helper: a texture centred on the camera rect whose vertical offset slides from 0.96
/// to 1.10.
/// </summary>
public class ShikiLv3BGSprite
{
    const float cRate = 64f;    // 64フレームで動く
    const float grpWidth = 512.0f;
    const float grpHeight = 512.0f;
    const float startOffset = 0.96f; // 背景のスタート位置指定
    const float endOffset = 1.10f;   // 背景のスクロール終わり位置指定
    const float cUpTime = 1.2f;  // シーン１0～シーン２１にて上がる

    SPBTexture mTexture;
    Rect rect;
    float mOffsetZ;
    Vector3 mInitScale;
    float diff;
    float mDiff;

    public ShikiLv3BGSprite()
    {
        rect = BattleCamera.GetBattleCamera.CameraDrawRect;
        mOffsetZ = 97.0f;

        mTexture = new SPBTexture("tokyo_no_yoru", "Textures/BG/02_rg_0_3", grpWidth, grpHeight, rect.center, mOffsetZ, SpriteRoot.ANCHOR_METHOD.MIDDLE_CENTER);
        // The scale makes the 512-wide texture 5% wider than the camera rect; the two-argument
        // Vector3 leaves z at 0.
        mTexture.localScale = new Vector3((rect.width / 512) * 1.05f, (rect.width / 512) * 1.05f);
        mTexture.Hide(false);
        // スクロールの方向とスピード

        diff = (endOffset - startOffset) / cUpTime;
        // diff is 0.14 / 1.2 ≈ 0.117 per second, so UpdateScene1 reaches the end offset after 1.2
        // s of calls and then holds it.
        mDiff = startOffset;
    }


    public void UpdateScene1()
    {
        mDiff += diff * Time.deltaTime;
        if (mDiff > endOffset)
        {
            mDiff = endOffset;
        }

        mTexture.SetBGOfs(0, mDiff);
    }

    public void Destory()
    {
        // A second call does nothing, as the texture field is cleared after being destroyed.
        if (mTexture != null)
        {
            mTexture.Destroy();
            mTexture = null;
        }
    }
}
