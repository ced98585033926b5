/*
 * Runs the field scene as a state machine keyed by strings. Awake registers the states, Start
 * picks the first one, and Update advances the current one each frame. On entry, Ready waits until
 * the field subsystem singletons have finished setup, then fades in and settles in Main. Main
 * polls touches, map jumps, events and autosave, and hands off to a fade-out state that ends the
 * field with TermField and loads another scene. Map jumps and the basement door stay in this
 * scene: they reload map data and rejoin the shared fade-in. Shared progress lives in
 * Global.GetFieldParam() and PlayerParam, and the static Enter applies the previous scene's result
 * before the field loads.
 */
using System;
using UnityEngine;

/// <summary>
/// Static helpers in this class read and write only the shared field and player parameters, so they
/// can be called while no FieldManager exists; instance members need the object published by Awake.
/// </summary>
public class FieldManager : MonoBehaviour
{
	// Maps the shared field code names that this game does not have; none is ever loaded.
	public enum eMAP { PDLC_CE001001 = FieldMap.eIdx.ShopMax }

    public const int HEAD_Y = 44;
    public const int CE001_MES_MAX = 6;
    /// <summary>
    /// Equals uint.MaxValue, with every bit set.
    /// </summary>
    public const uint SETFLG_NOTHING = 4294967295u;

    //--■■■================================■■■--
    //--■ フィールドマネージャー ■--
    //--■■■================================■■■--
    private static FieldManager mFieldManager = null;
    //--■■■================================■■■--
    //--■ アクセサメソッド ■--
    //--■■■================================■■■--
    public static FieldManager instance
    {
        // Set in Awake, so it is null until a FieldManager has awoken, and a later FieldManager
        // replaces it.
        get { return mFieldManager; }
    }
    //--■■■================================■■■--
    //--■ MapJumpに渡したい変数 ■--
    //--■■■================================■■■--
    private static FieldMapJump.LineDst map_jump { get; set; }

    //--■■■================================■■■--
    //--■ ステートメソッド ■--
    //--■■■================================■■■--
    private StateFuncs mStateFunc;
    /// <summary>
    /// The reason recorded for leaving the field. In this class only NOSET (in Start) and ToMenu
    /// (the debug phone branch) are ever assigned, and any value other than NOSET makes
    /// Seq_Fld_canMovePlayer return false.
    /// </summary>
    public enum EXIT_MODE
    {
        NOSET = 0,
        ToMenu,
        ToBattle,
        ToEnding,
        ToFlash,
        ToShop,
        ToMarbleSlash,
        ToFld,
    }
    private EXIT_MODE mExitMode;
    //--■■■================================■■■--
    //--■ CONTINUEフラグ ■--
    //--■■■================================■■■--
    public static bool sIsContinue = false;

    //--■■■================================■■■--
    //--■ オートセーブ可能 ■--
    //--■■■================================■■■--
    private bool mIsEnableAutoSave = false;

    //--■■■================================■■■--
    //--■ フィールド上での移動可否フラグ ■--
    //--■■■================================■■■--
    private bool mCanMove = false;

    //--■■■================================■■■--
    //--■ フェード中 ■--
    //--■■■================================■■■--
    private bool mIsNowFading = false;

    //--■■■================================■■■--
    //--■ フィールド画面枠 ■--
    //--■■■================================■■■--
    private Rect mFrame = new Rect(0.0F, 0.0F, 1.0F, 1.0F);
    //--■■■================================■■■--
    //--■ ポリゴン割合 ■--
    //--■■■================================■■■--
    private float mRatioScale = 1.0F;
    //--■■■================================■■■--
    //--■ ポリゴン上限 ■--
    //--■■■================================■■■--
    private float mTopScale = 1.0F;

    //--■■■================================■■■--
    //--■ マップジャンプ時のエンカウントイベントテーブル ■--
    //--■■■================================■■■--
    public static readonly int[][] mapJumpEncount_tbl =
    {
        new int[]{ 20, 21 },
        new int[]{ 22, 23 },
        new int[]{ 24, 25 },
    };
    //--■■■================================■■■--
    //--■ パートナーとのトーク時のSE ■--
    //--■■■================================■■■--
    public static readonly SoundManager.eStreamLabel[][] seTbl = new SoundManager.eStreamLabel[][]
    {
        new SoundManager.eStreamLabel[]{ SoundManager.eStreamLabel.STRM_shiki_fld_partner01, SoundManager.eStreamLabel.STRM_shiki_fld_partner02 },
        new SoundManager.eStreamLabel[]{ SoundManager.eStreamLabel.STRM_yoshua_fld_partner01, SoundManager.eStreamLabel.STRM_yoshua_fld_partner02 },
        new SoundManager.eStreamLabel[]{ SoundManager.eStreamLabel.STRM_biito_fld_partner01, SoundManager.eStreamLabel.STRM_biito_fld_partner02 },
    };
    //--■■■================================■■■--
    //--■ デパートかどうか ■--
    //--■■■================================■■■--
    private bool mIsDepartment = false;

    //--■■■================================■■■--
    //--■ メッセージ表示カウント ■--
    //--■■■================================■■■--
    public int mesDispCnt { get; set; }
    //--■■■================================■■■--
    //--■ 固定NPCオブジェクト ■--
    //--■■■================================■■■--
    private GameObject mFixNPCObject;
    //--■■■================================■■■--
    //--■ 固定NPCスプライト ■--
    //--■■■================================■■■--
    private PackedSprite mFixNPCSprite;
    /// <summary>
    /// Voice stream chosen by S_isHeroTalk and played by S_MoveMode when a partner talk is kept;
    /// Stream_Max means no voice.
    /// </summary>
    private SoundManager.eStreamLabel mDelaySE;

    //--■■■================================■■■--
    //--■ 操作説明オブジェクト ■--
    //--■■■================================■■■--
    private GameObject mManpuObject;
    //--■■■================================■■■--
    //--■ 操作説明スプライト ■--
    //--■■■================================■■■--
    private PackedSprite mManpuSprite;

    //--■■■================================■■■--
    //--■ ポストエフェクトマネージャー ■--
    //--■■■================================■■■--
    private PostEffectMngr mPostEffectMngr;


    //--■■■================================■■■--
    //--■ 初期化 ■--
    //--■■■================================■■■--
    private void Awake()
    {
        // Publishes the singleton in Awake, so other components can already reach it from their
        // own Start.
        mFieldManager = this;

        // ステートの登録
        mStateFunc = new StateFuncs();
        // States are found by the name string given here, and SetState and GetStateName compare
        // these literals, so renaming a state means changing every literal that uses it. The third
        // argument is the state's _Init method, or null when it needs none.
        mStateFunc.Add(new StateFuncs.StateFuncBase("Ready", State_Ready, State_Ready_Init));
        mStateFunc.Add(new StateFuncs.StateFuncBase("WaitMap", State_WaitMap, null));
        mStateFunc.Add(new StateFuncs.StateFuncBase("StartFadeIn", State_StartFadeIn, State_StartFadeIn_Init));
        mStateFunc.Add(new StateFuncs.StateFuncBase("PreMain", State_PreMain, null));
        mStateFunc.Add(new StateFuncs.StateFuncBase("Main", State_Main, State_Main_Init));
        mStateFunc.Add(new StateFuncs.StateFuncBase("ElevatorWait", State_ElevatorWait, State_ElevatorWait_Init));
        mStateFunc.Add(new StateFuncs.StateFuncBase("MapJumpFadeOut", State_MapJumpFadeOut, State_MapJumpFadeOut_Init));
        mStateFunc.Add(new StateFuncs.StateFuncBase("MapJumpDataInit", State_MapJumpDataInit, State_MapJumpDataInit_Init));
        mStateFunc.Add(new StateFuncs.StateFuncBase("MapJumpPreFadeIn", State_MapJumpPreFadeIn, null));
        mStateFunc.Add(new StateFuncs.StateFuncBase("MapJumpFadeIn", State_MapJumpFadeIn, State_MapJumpFadeIn_Init));
        mStateFunc.Add(new StateFuncs.StateFuncBase("ToShop", State_ToShop, State_ToShop_Init));
        mStateFunc.Add(new StateFuncs.StateFuncBase("ToEventFadeOut", State_ToEventFadeOut, State_ToEventFadeOut_Init));
        mStateFunc.Add(new StateFuncs.StateFuncBase("ToBattleFadeOut", State_ToBattleFadeOut, State_ToBattleFadeOut_Init));
        mStateFunc.Add(new StateFuncs.StateFuncBase("ToFlashFadeOut", State_ToFlashFadeOut, State_ToFlashFadeOut_Init));
        mStateFunc.Add(new StateFuncs.StateFuncBase("ToMenuFadeOut", State_ToMenuFadeOut, State_ToMenuFadeOut_Init));
        mStateFunc.Add(new StateFuncs.StateFuncBase("Scan", State_Scan, State_Scan_Init));
        mStateFunc.Add(new StateFuncs.StateFuncBase("DoorFadeOut", State_DoorFadeOut, State_DoorFadeOut_Init));
        mStateFunc.Add(new StateFuncs.StateFuncBase("DoorDataInit", State_DoorDataInit, State_DoorDataInit_Init));
        // RestartEvent has no _Init and leaves the field on its first update, without any fade.
        mStateFunc.Add(new StateFuncs.StateFuncBase("RestartEvent", State_RestartEvent, null));
        mStateFunc.Add(new StateFuncs.StateFuncBase("ToPDLC", State_ToPDLC, State_ToPDLC_Init));
    }
    private void Start()
    {
        // フレームレート
        Global.SetTargetFPS();

        //[ReMake] 特殊シナリオの場合入れ変え
        if (ChapterList.PreMoveProcTbl[(int)(PlayerParam.GetPlayerParam.ChapterID)]())
        {
            // When the chapter's pre-move check returns true, all setup below is skipped,
            // including Setup_GetScale and arming autosave, and the field is left at once through
            // State_RestartEvent.
            mStateFunc.SetState("RestartEvent");
            return;
        }

        //[REMAKE]
        FieldScan.instance.S_scanMesTbl_init();

        // Cleared on each scene entry, so Seq_Fld_canMovePlayer can report true again once Main is
        // reached.
        mExitMode = EXIT_MODE.NOSET;

        // The scale values depend on the current FldMap, so they are read here before any GetScale
        // call; State_MapJumpDataInit_Init repeats this after a jump.
        Setup_GetScale();
        FieldPri.Setup_Pri();

        // ↓入ってくる時にEffectが出ているはずなのでそれを外す時にEffectを入れる
        Global.GetFieldParam().isDispLocaTitle = true;

        // Arms a single autosave attempt in State_Main once the field has settled. The attempt
        // clears it, and map changes arm it again.
        mIsEnableAutoSave = true;

        mIsNowFading = false;
        mStateFunc.SetState("Ready");
    }
    private void Update()
    {
        // Ties this component's GUILayout use to the debug button setting, read again every frame.
        useGUILayout = Global.GetFieldParam().isEnableDebugButton;

        // Runs the current state's per-frame method; all field flow below is driven from this
        // call.
        mStateFunc.Update();
    }
    private void LateUpdate()
    {
    }
    //--■■■================================■■■--
    //--■ 共通の終了処理 ■--
    //--■■■================================■■■--
    private void ChangeField()
    {
        // Ends each field subsystem. This shared teardown is also used on its own by the debug
        // return in State_MapJumpFadeOut, which does not go through TermField.
        FieldMap.instance.Term();
        FieldHumanGrpMgr.instance.S_NpcTerm();
        FieldScan.instance.Term();
        FieldBadge.instance.Term();
        FieldPhone.instance.Term();
        FieldCockpit.instance.Term();
        FieldEventMail.instance.Term();
        FieldCursor.instance.Term();
        //各オブジェクト固有の終了処理
        FieldChain.instance.Term();
        FieldTalkIcon.instance.Term();
        FieldLocaTitle.instance.Term();
        FieldLuck.instance.Term();
        FieldMarker.instance.Term();
        FieldNSymbolMgr.instance.Term();
        FieldWall.instance.Term();
        FieldScanFukidasi.instance.Term();

        // Unloading and collecting after the Term calls lets assets released by the subsystems be
        // freed before the next scene or map loads.
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }
    private void TermField()
    {
        // The full exit used before loading another scene: on top of ChangeField, it destroys the
        // post effect manager made in State_Ready, stops environment sound and clears the frame
        // rate set in Start.
        ChangeField();
        Destroy(mPostEffectMngr);
        mPostEffectMngr = null;

        // 環境SE関連
        FieldSound.FLDSOUND_StopEnvironmentSound();

        // フレームレート解除
        Global.ClearTargetFPS();
    }



    //--■■■================================■■■--
    //--■ 準備完了待ち処理 ■--
    //--■■■================================■■■--
    private void State_Ready_Init()
    {
        Global.GetFieldParam().IsMapBrandCnt = 0;
    }
    private void State_Ready()
    {
        // Each failed check returns and is tried again next frame, so nothing starts until all
        // nine subsystems report setup done.
        if (FieldCursor.instance.IsSetupEnd() == false) return;
        if (FieldPlayer.instance.IsSetupEnd() == false) return;
        if (FieldPlayerCol.instance.IsSetupEnd() == false) return;
        if (FieldMap.instance.IsSetupEnd() == false) return;
        if (FieldHumanGrpMgr.instance.IsSetupEnd() == false) return;
        if (FieldMarker.instance.IsSetupEnd() == false) return;
        if (FieldCamera.instance.IsSetupEnd() == false) return;
        if (FieldWall.instance.IsSetupEnd() == false) return;
        if (FieldScan.instance.IsSetupEnd() == false) return;

        // Created only after setup, because it takes the field camera's object, which FieldCamera
        // must already have.
        mPostEffectMngr = Instantiate(Resources.Load("Prefabs/Effect/PostEffectMngr", typeof(PostEffectMngr))) as PostEffectMngr;
        mPostEffectMngr.mMainCamera = FieldCamera.instance.cameraObject;

        FieldCursor.instance.DoStart();

        FieldPlayerCol.instance.DoStart();
        FieldPlayer.instance.DoStart();
        FieldMap.instance.DoStart();
        FieldCamera.instance.DoStart();
        FieldHumanGrpMgr.instance.DoStart();
        FieldMarker.instance.DoStart();
        FieldWall.instance.DoStart();
        FieldPartner.instance.DoStart();
        FieldCockpit.instance.Entry();

        // Input stays locked during the fade-in. Phone and badge are released when
        // State_StartFadeIn ends, and cursor and player are released in State_PreMain.
        FieldBadge.instance.Lock(true);
        FieldPhone.instance.Lock(true);
        FieldCursor.instance.Lock(true);
        FieldPlayerCol.instance.isLock = true;
        FieldPlayer.instance.isLock = true;

        // Map indices 23 and 37 are left out of the help-enable flag. By S_GetFldToMenuSetMap,
        // index 23 is the WE005 menu slot and index 37 shares the MK001 slot with index 24.
        if (Global.GetFieldParam().FldMap != 23 && Global.GetFieldParam().FldMap != 37)
        {
            Seq_Fld_MenuMapFlg((FieldMap.eIdx)Global.GetFieldParam().FldMap, PlayerParam.eMenuMapFlag.HelpEnable);
        }

        mCanMove = true;

        DoStart();

        // WaitMap only forwards to StartFadeIn, so the DoStart calls above get at least one more
        // update before the fade begins.
        mStateFunc.SetState("WaitMap");
    }
    //--■■■================================■■■--
    private void State_WaitMap()
    {
        mStateFunc.SetState("StartFadeIn");
    }
    //--■■■================================■■■--
    //--■ フィールド表示→フェード処理 ■--
    //--■■■================================■■■--
    private void State_StartFadeIn_Init()
    {
        // プレイヤー専用フィールドのBGMか
        if (Global.GetFieldParam().EnterMode != FieldParam.FLD_ENTERMODE.EVENT)
        {
            // -1 is passed when no special case matches. Each condition below picks a specific
            // track for one chapter, one map and an unset field flag; the three chapters differ,
            // so at most one of them applies.
            int track = -1;
            if (PlayerParam.GetPlayerParam.ChapterID == PlayerParam.eChapterType.Shiki_Day1 &&
                Global.GetFieldParam().FldMap == 3 &&
                Seq_Fld_GetFlg(36) == false)
            {
                track = 38;
            }
            if ((PlayerParam.GetPlayerParam.ChapterID == PlayerParam.eChapterType.Shiki_Day4) &&
              Global.GetFieldParam().FldMap == 1 &&
              Seq_Fld_GetFlg(33) == false)
            {
                track = 51;
            }
            if ((PlayerParam.GetPlayerParam.ChapterID == PlayerParam.eChapterType.Joshua_Day2) &&
                Global.GetFieldParam().FldMap == 0 &&
                Seq_Fld_GetFlg(32) == false)
            {
                track = 45;
            }

            FieldSound.FLDSOUND_StartBGM(track);
        }

        // Set before StartFade, so the callback FadeIn_Delegate can clear it; State_StartFadeIn
        // polls it. An alpha-0 target means fade in, and the exit states use alpha 1.
        mIsNowFading = true;
        CameraFade camop = Global.CameraFade;
        camop.StartFade(new Color(1.0f, 1.0f, 1.0f, 0.0f), 0.5f, FadeIn_Delegate);

        // 環境SE関連
        FieldSound.FLDSOUND_PlayEnvironmentSound(Global.GetFieldParam().NpcNum[Global.GetFieldParam().FldMap]);
    }
    private void State_StartFadeIn()
    {
        if (mIsNowFading == true) return;

        FieldPhone.instance.Lock(false);
        FieldBadge.instance.Lock(false);

        mStateFunc.SetState("PreMain");
    }
    //--■■■================================■■■--
    //--■ Main前処理 ■--
    //--■■■================================■■■--
    private void State_PreMain()
    {
        // The table is indexed by ChapterID. A true result sends the player to an event before
        // Main ever runs.
        if (ChapterList.MoveProcTbl[(int)PlayerParam.GetPlayerParam.ChapterID]())
        {
            ToEvent();
        }
        else
        {
            mCanMove = true;
            FieldCursor.instance.Lock(false);
            FieldPlayerCol.instance.isLock = false;
            FieldPlayer.instance.isLock = false;
            mStateFunc.SetState("Main");
        }
    }
    //--■■■================================■■■--
    //--■ メイン処理 ■--
    //--■■■================================■■■--
    private void State_Main_Init()
    {

    }
    private void State_Main()
    {
        //デバッグ表示
        if (Global.GetFieldParam().isShowLineDstFrame == true)
        {
            FieldMapJump.DrawLine(Global.GetFieldParam().FldMap);
        }

        // 環境SE関連
        FieldSound.FLDSOUND_PlayEnvironmentSound(Global.GetFieldParam().NpcNum[Global.GetFieldParam().FldMap]);

        // In a field started from debug, only the scan badge and the phone are handled. Map jumps,
        // events, flash movies and autosave are all skipped by the return below.
        if (Global.GetFieldParam().FromDebug == true)
        {
            //　すばすばメニュー
            if (FieldBadge.instance.IsTouch() == true)
            {
                FieldMap.instance.AllHide(true);
                FieldScan.instance.DoStart();
                FieldCursor.instance.Lock(true);
                FieldPlayer.instance.ScanWait();

                mStateFunc.SetState("Scan");
            }
            else if (FieldPhone.instance.IsTouch() == true)
            {
                SoundManager.PlaySE(SoundManager.eSELabel.Menu_Menter);
                // This debug branch is the only place in this class that sets an exit mode. From
                // then on Seq_Fld_canMovePlayer returns false until the next Start.
                mExitMode = EXIT_MODE.ToMenu;

                mStateFunc.SetState("ToMenuFadeOut");
                FieldPlayerCol.instance.isLock = true;
                FieldPlayer.instance.isLock = true;
                FieldPhone.instance.Lock(true);
                FieldBadge.instance.Lock(true);
            }
            return;
        }

        //MapJumpからの復帰時
        if (Global.GetFieldParam().GetGlobalFlg(FieldParam.FLD_GLOBAL_FLG.MapJumpAfter) == true)
        {
            // MapJumpAfter is checked first. The MapJump flag is still set while MapJump runs
            // here, so its human-noise encounter roll returns false and a second encounter cannot
            // chain. Both flags and the stored destination are cleared afterwards.
            if (Global.GetFieldParam().HumanEncountDst != null)
            {
                // 人影による MapJump
                MapJump(Global.GetFieldParam().HumanEncountDst);
            }
            Global.GetFieldParam().ResetGlobalFlg(FieldParam.FLD_GLOBAL_FLG.MapJumpAfter);
            Global.GetFieldParam().ResetGlobalFlg(FieldParam.FLD_GLOBAL_FLG.MapJump);
            Global.GetFieldParam().HumanEncountDst = null;
        }
        //特殊シナリオの場合入れ変え
        else
        if (ChapterList.MoveProcTbl[(int)PlayerParam.GetPlayerParam.ChapterID]())
        {
            // The branches form a priority chain and only the first true one acts this frame. For
            // example, a pending flash movie waits while a chapter event or the MapJump flag is
            // pending.
            ToEvent();
        }
        //マップジャンプから発動
        else
        if (Global.GetFieldParam().GetGlobalFlg(FieldParam.FLD_GLOBAL_FLG.MapJump) == true)
        {
            // S_isHumanNoiseEncount sets this flag when a map jump rolls an encounter, and has
            // already queued the event that comes before the encounter.
            ToEvent();
        }
        //Flash再生
        else
        if (Global.GetFieldParam().FlashMovie != -1)
        {
            ToFlash();
        }
        //すばすばメニュー
        else
        if (FieldBadge.instance.IsTouch() == true)
        {
            FieldMap.instance.AllHide(true);
            FieldScan.instance.DoStart();
            FieldCursor.instance.Lock(true);
            FieldPlayer.instance.ScanWait();

            mStateFunc.SetState("Scan");
        }
        //メニュー
        else
        if (FieldPhone.instance.IsTouch() == true)
        {
            SoundManager.PlaySE(SoundManager.eSELabel.Menu_Menter);
            mStateFunc.SetState("ToMenuFadeOut");
            FieldBadge.instance.Lock(true);
            FieldPhone.instance.Lock(true);
            FieldPlayerCol.instance.isLock = true;
            FieldPlayer.instance.isLock = true;
            mCanMove = true;
        }
        else if (S_MoveMode() == true)
        {
            // When S_MoveMode returns true it has already set the event number. When it starts the
            // PDLC transition it returns false, because the state has already changed.
            ToEvent();
        }
        //イベント開始判定1はまだタッチを見ていないのでタッチ直前のステートでは行わない
        else
        {
            // Autosave is tried only on a frame where no branch above acted, and only once per
            // arming. Both flags are cleared even when CheckAutoSave refuses, and a continue entry
            // uses up its sIsContinue without saving.
            if (mIsEnableAutoSave == true)
            {
                if (sIsContinue == false)
                {
                    if (CheckAutoSave() == true)
                    {
                        // The BackupSave game flag is set before the save process runs.
                        PlayerParam.GetPlayerParam.GameFlag |= PlayerParam.eGameFlag.BackupSave;

                        //SaveLoadの処理に切り替え
                        SaveLoad.BackUpProcess.AutoSaveProcess();

                        // 時計の時間更新を毎回するとPLayerPrefsがもったいないので、自動セーブ時に更新する
                        FieldSave.instance.Save();
                    }
                }
                sIsContinue = false;
                mIsEnableAutoSave = false;
            }
        }
    }
    //オートセーブしてよい状況かチェック
    private bool CheckAutoSave()
    {
        // When ParameterUtility.CheckItemHave(712, 1, 0) is true, saving is allowed before the two
        // chapter exclusions below are checked.
        if (ParameterUtility.CheckItemHave(712, 1, 0))
        {
            return true;
        }

        // Beat_Day7 blocks autosave on maps 40 to 43 inclusive, and Beat_Day5 blocks it on map 9
        // once chapter flag 4 is on. Every other case allows it.
        if (PlayerParam.GetPlayerParam.ChapterID == PlayerParam.eChapterType.Beat_Day7 &&
            40 <= Global.GetFieldParam().FldMap && Global.GetFieldParam().FldMap <= 43)
        {
            return false;
        }

        if (PlayerParam.GetPlayerParam.ChapterID == PlayerParam.eChapterType.Beat_Day5 &&
            Global.GetFieldParam().FldMap == 9 && ChapterStub.isFlagON(4))
        {
            return false;
        }

        return true;
    }
    private void State_ElevatorWait_Init()
    {

    }
    private void State_ElevatorWait()
    {
        // Holds the jump until the elevator animation started in MapJump ends, then takes the
        // normal map jump fade-out.
        if (FieldMap.instance.IsEndAnimElevator() == true)
        {
            mStateFunc.SetState("MapJumpFadeOut");
        }
    }
    //--■■■================================■■■--
    //--■ フェード完了のコールバック ■--
    //--■■■================================■■■--
    private void FadeOut_Delegate()
    {
        // Both callbacks only clear mIsNowFading. The state that started the fade sees the change
        // on its next update.
        mIsNowFading = false;
    }
    private void FadeIn_Delegate()
    {
        mIsNowFading = false;
    }
    //--■■■================================■■■--
    //--■ 移動：フェードアウト移行処理 ■--
    //--■■■================================■■■--
    private void State_MapJumpFadeOut_Init()
    {
        FieldCursor.instance.Lock(true);

        mCanMove = true;
        // Black at alpha 1 covers the screen while State_MapJumpDataInit swaps the map data.
        mIsNowFading = true;
        CameraFade camop = Global.CameraFade;
        camop.StartFade(new Color(0.0f, 0.0f, 0.0f, 1.0f), 0.5f, FadeOut_Delegate);
    }
    private void State_MapJumpFadeOut()
    {
        if (mIsNowFading == true) return;

        // The debug return uses only ChangeField, stops the BGM with no fade time and loads the
        // Debug scene.
        if (Global.GetFieldParam().isBackToDebug == true)
        {
            // ちゃんと片付ける
            ChangeField();

            SoundManager.StopBGM(0f);

            Utility.ChangeLoadLevel("Debug");
        }
        else
        {
            mStateFunc.SetState("MapJumpDataInit");
        }
    }
    //--■■■================================■■■--
    //--■ 移動：フィールドデータ初期化処理 ■--
    //--■■■================================■■■--
    private void State_MapJumpDataInit_Init()
    {
        // FldMap is still the map being left here. Leaving index 23 marks the we005 menu slot as
        // help-enabled, because the general rule below skips index 23.
        if (Global.GetFieldParam().FldMap == 23)
        {
            Seq_Fld_MenuMapFlg(FieldMap.eIdx.we005, PlayerParam.eMenuMapFlag.HelpEnable);
        }

        // A jump to mk014 from map 24 goes instead to the deepest mk map already help-enabled, as
        // found by Seq_Fld_GetMaxMk.
        if (map_jump.mDstMap == FieldMap.eIdx.mk014 && Global.GetFieldParam().FldMap == 24)
        {
            Global.GetFieldParam().FldMap = Seq_Fld_GetMaxMk();
        }
        else
        {
            Global.GetFieldParam().FldMap = (short)map_jump.mDstMap;
        }

        if (Global.GetFieldParam().FldMap != 23 && Global.GetFieldParam().FldMap != 37)
        {
            Seq_Fld_MenuMapFlg((FieldMap.eIdx)Global.GetFieldParam().FldMap, PlayerParam.eMenuMapFlag.HelpEnable);
        }

        // Scale and priority data follow FldMap, so they are rebuilt after FldMap changes and
        // before the subsystems load the new map.
        Setup_GetScale();
        FieldPri.Setup_Pri();

        // Starts each subsystem's reload. Only map, human group and marker are waited on in
        // State_MapJumpDataInit.
        FieldMap.instance.MapChange();
        FieldMarker.instance.MapChange();
        FieldWall.instance.MapChange();
        FieldCamera.instance.MapChange();
        FieldHumanGrpMgr.instance.MapChange();

        Resources.UnloadUnusedAssets();
        System.GC.Collect();

        //NSymbol
        FieldNSymbolMgr.NSymbol_Global_Data_Init();

        //[REMAKE] 現在のスピードの設定
        FieldPlayer.instance.S_SetPlayerSpeed();

        //移動中に表示会アルファリストを更新[REMAKE]
        if (PlayerParam.GetPlayerParam.ChapterID == PlayerParam.eChapterType.Shiki_Day2 &&
            Global.GetFieldParam().FldMap == 3 &&
            Seq_Fld_GetFlg(6) == false)
        {
            // On Shiki_Day2 map 3, the scan message table is rebuilt while field flag 6 is still
            // off.
            FieldScan.instance.S_scanMesTbl_init();
        }
    }
    private void State_MapJumpDataInit()
    {
        // Placement waits for these three reloads; returning keeps the state, and the checks
        // repeat next frame.
        if (FieldMap.instance.IsMapChangeEnd() == false) return;
        if (FieldHumanGrpMgr.instance.IsMapChangeEnd() == false) return;
        if (FieldMarker.instance.IsMapChangeEnd() == false) return;

        // Puts the player on the destination line stored in map_jump, then places the partner
        // after the player.
        FieldMap.SetMapJumpPos((int)map_jump.mDstMap, map_jump.mDstLine);
        FieldPartner.instance.setMapJumpPos();

        // Arms one autosave attempt for the new map.
        mIsEnableAutoSave = true;

        FieldPlayerCol.instance.DoStart();
        FieldPlayer.instance.DoStart();
        FieldMap.instance.DoStart();
        FieldHumanGrpMgr.instance.DoStart();
        FieldMarker.instance.DoStart();
        FieldCockpit.instance.Entry();
        FieldPartner.instance.DoStart();
        DoStart();

        // Restarts BGM with no special track. The chapter track overrides in
        // State_StartFadeIn_Init apply only on scene entry.
        int track = -1;

        FieldSound.FLDSOUND_RestartBGM(track);
        mStateFunc.SetState("MapJumpPreFadeIn");

        return;
    }
    private void State_MapJumpPreFadeIn()
    {
        // Like WaitMap, it spends one update before the fade-in starts.
        mStateFunc.SetState("MapJumpFadeIn");
    }
    //--■■■================================■■■--
    //--■ フェードイン ■--
    //--■■■================================■■■--
    private void State_MapJumpFadeIn_Init()
    {
        // Fades to clear, with the same polling and callback pattern as the fade-outs; both the
        // map jump and the door paths end here.
        mIsNowFading = true;
        CameraFade camop = Global.CameraFade;
        camop.StartFade(new Color(0.0f, 0.0f, 0.0f, 0.0f), 0.5f, FadeIn_Delegate);

        FieldSound.FLDSOUND_PlayEnvironmentSound(Global.GetFieldParam().NpcNum[Global.GetFieldParam().FldMap]);

        // When true, the location title is shown during the fade. It is set in Start and by the
        // door path, and _SetMapJumpPos may set it.
        if (Global.GetFieldParam().isDispLocaTitle == true)
        {
            FieldLocaTitle.instance.Entry();
        }
    }
    private void State_MapJumpFadeIn()
    {
        if (mIsNowFading == true) return;

        // フィールド名表示などが出を待つ
        if (FieldLocaTitle.instance.IsIdle() == false)
        {
            return;
        }

        // Input returns only after both the fade and the location title have finished, so the
        // player cannot move while the title shows.
        FieldCursor.instance.Lock(false);
        FieldPlayerCol.instance.isLock = false;
        FieldPlayer.instance.isLock = false;

        mStateFunc.SetState("Main");
    }
    private void State_ToPDLC_Init()
    {
        FieldCursor.instance.Lock(true);
        FieldPlayerCol.instance.isLock = true;

        mIsNowFading = true;
        CameraFade camop = Global.CameraFade;
        // Uses the same white fade-out as the shop exit.
        camop.StartFade(new Color(1.0f, 1.0f, 1.0f, 1.0f), 0.5f, FadeOut_Delegate);
    }
    private void State_ToPDLC()
    {
        if (mIsNowFading == true) return;

        // Once the fade is done, ends the field, fades the BGM out and opens the PDLC UI in field
        // boot mode.
        TermField();
        SoundManager.StopBGM(0.3f);
        UIPDLCLayout.UI_PDLC_SetBootMode(UIPDLCLayout.ePDLCBootMode.Field);
        Utility.ChangeLoadLevel("UI_PDLC");
    }
    //--■■■================================■■■--
    //--■ ショップへ ■--
    //--■■■================================■■■--
    private void State_ToShop_Init()
    {
        FieldCursor.instance.Lock(true);
        FieldPlayerCol.instance.isLock = true;

        mIsNowFading = true;
        CameraFade camop = Global.CameraFade;
        camop.StartFade(new Color(1.0f, 1.0f, 1.0f, 1.0f), 0.5f, FadeOut_Delegate);
    }
    private void State_ToShop()
    {
        if (mIsNowFading == true) return;

        TermField();
        SoundManager.StopBGM(0.3f);
        // mIsDepartment was set in MapJump from the destination map index.
        if (mIsDepartment == true)
        {
            Utility.ChangeLoadLevel("UI_Depart");
        }
        else
        {
            Utility.ChangeLoadLevel("UI_Shop");
        }
    }
    //--■■■================================■■■--
    //--■ バトルへ ■--
    //--■■■================================■■■--
    private void State_ToBattleFadeOut_Init()
    {
        // Input locks are left as they are. The only path here is the OK result of State_Scan, and
        // State_Scan_Init has already locked phone, cursor and player.
        mIsNowFading = true;
        CameraFade camop = Global.CameraFade;
        camop.StartFade(new Color(1.0f, 1.0f, 1.0f, 1.0f), 0.5f, FadeOut_Delegate);
    }
    private void State_ToBattleFadeOut()
    {
        if (mIsNowFading == true) return;

        //isBFLD_MENUより前でないと処理できない
        PlayerParam.GetPlayerParam.MenuMap = S_GetFldToMenu();

        TermField();
        SoundManager.StopBGM(0.3f);

        // On Shiki_Day6 map 1, with chapter flag 26 on and flag 27 off, equipping badge 227 in any
        // of the six slots carries the BGM into battle. NOREPLAY_BGM is removed, NOSTOP_BGM is
        // set, and the loop stops at the first match.
        if (PlayerParam.GetPlayerParam.ChapterID == PlayerParam.eChapterType.Shiki_Day6 &&
            Global.GetFieldParam().FldMap == 1 &&
            ChapterStub.isFlagON(26) == true && ChapterStub.isFlagOFF(27) == true)
        {
            //ID 227 のバッジを装備しているかをチェック
            PlayerParam myParam = PlayerParam.GetPlayerParam;
            for (int i = 0; i < 6; i++)
            {
                if (myParam.SetBadge.SetBadgeArray[i].ID == 227)
                {
                    //BGMを再生し直さず、止めずに引き継ぐ
                    BattleParam.RemoveBattleFlag(BattleParam.eBattleFlag.NOREPLAY_BGM);
                    BattleParam.SetBattleFlag(BattleParam.eBattleFlag.NOSTOP_BGM);

                    break;
                }
            }
        }

        //[REMAKE]チュートリアルのバトルの場合
        if (Global.GetFieldParam().IsTutorialBattle == true)
        {
            // Cleared before loading, so the next battle goes to the normal Battle scene.
            Global.GetFieldParam().IsTutorialBattle = false;
            Utility.ChangeLoadLevel("TutorialScene");
        }
        else
        {
            Utility.ChangeLoadLevel("Battle");
        }
    }
    //--■■■================================■■■--
    //--■ イベントへ ■--
    //--■■■================================■■■--
    private void State_ToEventFadeOut_Init()
    {
        // Locks every input before the black fade, so nothing can start a second transition during
        // it.
        FieldPhone.instance.Lock(true);
        FieldBadge.instance.Lock(true);
        FieldCursor.instance.Lock(true);
        FieldPlayer.instance.isLock = true;
        FieldPlayerCol.instance.isLock = true;

        mIsNowFading = true;
        CameraFade camop = Global.CameraFade;
        camop.StartFade(new Color(0.0f, 0.0f, 0.0f, 1.0f), 0.5f, FadeOut_Delegate);
    }
    private void State_ToEventFadeOut()
    {
        if (mIsNowFading == true) return;

        //isBFLD_MENUより前でないと処理できない
        PlayerParam.GetPlayerParam.MenuMap = S_GetFldToMenu();

        TermField();
        // Marks the exit as coming from the field before the Event scene loads;
        // State_ToFlashFadeOut and State_RestartEvent set the same flag.
        Global.GetFieldParam().isFromField = true;
        Utility.ChangeLoadLevel("Event");
    }
    //--■■■================================■■■--
    //--■ フラッシュムービーへ ■--
    //--■■■================================■■■--
    private void State_ToFlashFadeOut_Init()
    {
        mIsNowFading = true;
        CameraFade camop = Global.CameraFade;
        camop.StartFade(new Color(0.0f, 0.0f, 0.0f, 1.0f), 0.5f, FadeOut_Delegate);
    }
    private void State_ToFlashFadeOut()
    {
        if (mIsNowFading == true) return;

        //isBFLD_MENUより前でないと処理できない
        PlayerParam.GetPlayerParam.MenuMap = S_GetFldToMenu();

        TermField();
        Global.GetFieldParam().isFromField = true;

        // [ReMake] サウンドの書き出しタイミングと合わせられないので対処
        SoundManager.ClossFadeBGM(SoundManager.eBGMLabel.F07, 0f);

        // After switching to BGM F07 with no fade time, the current and the changing BGM sources
        // are each stopped if present, so no field BGM keeps playing into the movie.
        if (SoundManager.GetSoundManager().CurrentBGM != null)
        {
            SoundManager.GetSoundManager().CurrentBGM.Stop();
        }
        if (SoundManager.GetSoundManager().ChangeBGM != null)
        {
            SoundManager.GetSoundManager().ChangeBGM.Stop();
        }

        Utility.ChangeLoadLevel("Movie");
    }
    //--■■■================================■■■--
    //--■ メニューへ ■--
    //--■■■================================■■■--
    private void State_ToMenuFadeOut_Init()
    {
        mIsNowFading = true;
        CameraFade camop = Global.CameraFade;
        camop.StartFade(new Color(0.0f, 0.0f, 0.0f, 1.0f), 0.5f, FadeOut_Delegate);
    }
    private void State_ToMenuFadeOut()
    {
        if (mIsNowFading == true) return;

        TermField();
        // EnterMode MENU and the menu map slot are written after TermField and before UI_Top
        // loads.
        Global.GetFieldParam().EnterMode = FieldParam.FLD_ENTERMODE.MENU;
        PlayerParam.GetPlayerParam.MenuMap = S_GetFldToMenu();

        SoundManager.StopBGM(0.3f);
        Utility.ChangeLoadLevel("UI_Top");
    }
    //--■■■================================■■■--
    //--■ すばすばメニュー ■--
    //--■■■================================■■■--
    private void State_Scan_Init()
    {
        // Locks phone, cursor and player for the scan. The CANCEL branch of State_Scan unlocks the
        // same four.
        FieldPhone.instance.Lock(true);
        FieldCursor.instance.Lock(true);
        FieldPlayerCol.instance.isLock = true;
        FieldPlayer.instance.isLock = true;

        FieldSound.FLDSOUND_StopEnvironmentSound();
    }
    private void State_Scan()
    {
        // CHOOSE means the player is still choosing. OK starts a battle, CANCEL returns to Main
        // and DOOR takes the basement door path. Any other result leaves the state as it is.
        if (FieldScan.instance.GetResult() == FieldScan.ERESULT.CHOOSE) return;

        if (FieldScan.instance.GetResult() == FieldScan.ERESULT.OK) mStateFunc.SetState("ToBattleFadeOut");
        else if (FieldScan.instance.GetResult() == FieldScan.ERESULT.CANCEL)
        {
            // Environment sound stopped in State_Scan_Init is not restarted here; State_Main calls
            // FLDSOUND_PlayEnvironmentSound every frame.
            FieldMap.instance.AllHide(false);

            FieldPhone.instance.Lock(false);
            FieldCursor.instance.Lock(false);
            FieldPlayerCol.instance.isLock = false;
            FieldPlayer.instance.isLock = false;

            mStateFunc.SetState("Main");
        }
        else if (FieldScan.instance.GetResult() == FieldScan.ERESULT.DOOR) mStateFunc.SetState("DoorFadeOut");
    }
    //--■■■================================■■■--
    //--■ 地下室の扉処理：フェードアウト ■--
    //--■■■================================■■■--
    private void State_DoorFadeOut_Init()
    {
        mIsNowFading = true;
        CameraFade camop = Global.CameraFade;
        camop.StartFade(new Color(1.0f, 1.0f, 1.0f, 1.0f), 0.5f, FadeOut_Delegate);
        // White fade-out, as for shop and battle, before the door swaps the map.
        FieldCursor.instance.Lock(true);
    }
    private void State_DoorFadeOut()
    {
        if (mIsNowFading == true) return;

        // StaticInit moves FldMap to ex005 and places the player from its table before the reload
        // in State_DoorDataInit_Init.
        StaticInit(FieldMap.eIdx.ex005);
        Global.GetFieldParam().isDispLocaTitle = true;

        FieldTalkIcon.instance.LeaveAll();

        mStateFunc.SetState("DoorDataInit");
    }
    //--■■■================================■■■--
    //--■ 地下室の扉処理：フィールドデータ読み込み ■--
    //--■■■================================■■■--
    private void State_DoorDataInit_Init()
    {
        // Starts the reload of the map set by StaticInit. The phone is unlocked here, before the
        // fade-in.
        FieldMap.instance.MapChange();
        FieldMarker.instance.MapChange();
        FieldWall.instance.MapChange();
        FieldCamera.instance.MapChange();
        FieldPhone.instance.Lock(false);
        FieldHumanGrpMgr.instance.MapChange();

        Resources.UnloadUnusedAssets();
        System.GC.Collect();

        //NSymbol
        FieldNSymbolMgr.NSymbol_Global_Data_Init();

        //[ReMake] 現在のスピードの設定
        FieldPlayer.instance.S_SetPlayerSpeed();
    }
    private void State_DoorDataInit()
    {
        if (FieldMap.instance.IsMapChangeEnd() == false) return;
        if (FieldHumanGrpMgr.instance.IsMapChangeEnd() == false) return;
        if (FieldMarker.instance.IsMapChangeEnd() == false) return;

        // This path has no destination line, so only the partner is repositioned; the player keeps
        // the position StaticInit set.
        FieldPartner.instance.setMapJumpPos();

        mIsEnableAutoSave = true;

        FieldPlayerCol.instance.DoStart();
        FieldPlayer.instance.DoStart();
        FieldMap.instance.DoStart();
        FieldHumanGrpMgr.instance.DoStart();
        FieldMarker.instance.DoStart();
        FieldCockpit.instance.Entry();
        FieldPartner.instance.DoStart();

        // Marks the new map's menu slot as help-enabled.
        Seq_Fld_MenuMapFlg((FieldMap.eIdx)Global.GetFieldParam().FldMap, PlayerParam.eMenuMapFlag.HelpEnable);

        DoStart();

        int track = -1;
        FieldSound.FLDSOUND_RestartBGM(track);

        // Rejoins the map jump fade-in states.
        mStateFunc.SetState("MapJumpPreFadeIn");
    }
    //--■■■================================■■■--
    //--■ イベントへ戻る ■--
    //--■■■================================■■■--
    private void State_RestartEvent()
    {
        // Ends the field with no fade. A pending flash movie takes priority over the event scene.
        TermField();
        Global.GetFieldParam().isFromField = true;

        //フラッシュ再生する場合
        if (Global.GetFieldParam().FlashMovie != -1)
        {
            // [ReMake] サウンドの書き出しタイミングと合わせられないので対処
            SoundManager.ClossFadeBGM(SoundManager.eBGMLabel.F07, 0f);

            if (SoundManager.GetSoundManager().CurrentBGM != null)
            {
                SoundManager.GetSoundManager().CurrentBGM.Stop();
            }
            if (SoundManager.GetSoundManager().ChangeBGM != null)
            {
                SoundManager.GetSoundManager().ChangeBGM.Stop();
            }

            Utility.ChangeLoadLevel("Movie");
        }
        else
        {
            Utility.ChangeLoadLevel("Event");
        }
    }
    //--■■■================================■■■--
    //--■ ポリゴン情報のセットアップ ■--
    //--■■■================================■■■--
    public void Setup_GetScale()
    {
        // マップ座標にする
        int mapNo = (int)FieldMap.IdxToNo((FieldMap.eIdx)Global.GetFieldParam().FldMap);

        // FieldDef tables are keyed by map number rather than index, hence IdxToNo. mRatioScale is
        // the scale span from top to bottom, which GetScale adds on top of mTopScale.
        mFrame = FieldDef.GetScaleFrame(mapNo);
        mRatioScale = FieldDef.GetCharaScaleBottom(mapNo) - FieldDef.GetCharaScaleTop(mapNo);
        mTopScale = FieldDef.GetCharaScaleTop(mapNo);
    }
    //--■■■================================■■■--
    //--■ ポリゴン情報割り出し処理 ■--
    //--■■■================================■■■--
    public float GetScale(float inY)
    {
        // 距離に変える
        float dist = inY - mFrame.y;
        // 上下の制限転結
        if (dist < 0) dist = 0;
        else if (dist > mFrame.height) dist = mFrame.height;
        // 値を反転する
        dist = 1.0F - (dist / mFrame.height);
        // ここまでで0～1の値が出来たので
        // scale値を計算する
        dist *= mRatioScale;
        // Example: frame y 100, height 200, top scale 0.5, bottom 1.0, so the ratio is 0.5. For
        // inY 200, dist is 100, inverted to 0.5, times 0.5 gives 0.25, plus 0.5 returns 0.75. inY
        // 300 or more returns 0.5, and inY 100 or less returns 1.0.
        dist += mTopScale;

        return dist;
    }
    //--■■■================================■■■--
    //--■ ワールド座標からフィールド座標 ■--
    //--■■■================================■■■--
    public static Vector2 WorldToFieldPos(Vector3 inPos)
    {
        // pixelSize is the world size of one field pixel, so dividing by it converts world units
        // back to field pixels. FieldToWorldPos goes the other way through the same CalcCamera
        // helper. z is dropped.
        float pixelSize = CalcCamera.PixelSizeToWorldSize(1.0F);
        return new Vector2(inPos.x / pixelSize, inPos.y / pixelSize);
    }
    //--■■■================================■■■--
    //--■ フィールド座標からワールド座標 ■--
    //--■■■================================■■■--
    public static Vector3 FieldToWorldPos(Vector2 inPos, float inZ = 0.0f)
    {
        // z is passed through unchanged and defaults to 0.
        return new Vector3(CalcCamera.PixelSizeToWorldSize(inPos.x), CalcCamera.PixelSizeToWorldSize(inPos.y), inZ);
    }



    //--■■■================================■■■--
    //--■ マップジャンプ ■--
    //--■■■================================■■■--
    public void MapJump(FieldMapJump.LineDst inDst)
    {
        // 特殊シナリオの場合入れ変え
        if (ChapterList.MoveProcTbl[(int)PlayerParam.GetPlayerParam.ChapterID]() == true)
        {
            // A chapter that forces an event overrides every jump, shop entries included, and
            // map_jump is left unchanged.
            ToEvent();
            return;
        }
        // Stored before the shop test; State_MapJumpDataInit_Init and State_MapJumpDataInit read
        // this destination later.
        map_jump = inDst;

        // Destination indices from 70 up are shops, handled only from Main; a request in any other
        // state is dropped. FieldShop supplies the shop number and the department flag, both keyed
        // by that index.
        if ((int)inDst.mDstMap >= 70)
        {
            if (mStateFunc.GetStateName() != "Main")
            {
                return;
            }
            PlayerParam.GetPlayerParam.ShopID = FieldShop.Seq_Fld_GetShopNum((int)inDst.mDstMap);

            Global.GetFieldParam().EnterMode = FieldParam.FLD_ENTERMODE.MENU;

            mIsDepartment = FieldShop.Seq_Fld_isDepartment((int)inDst.mDstMap);

            Global.GetFieldParam().PlayerVec = new Vector2(0.0f, 0.0f);

            mStateFunc.SetState("ToShop");
            return;
        }
        //人影によるマップジャンプの場合処理
        bool _isEncount = S_isHumanNoiseEncount();
        // On an encounter only the destination is stored and the state stays Main. The MapJump
        // flag branch there starts the event, and once MapJumpAfter is set, State_Main replays
        // this jump.
        if (_isEncount == true)
        {
            // 人影の時は待つ
            Global.GetFieldParam().HumanEncountDst = inDst;
            return;
        }

        bool isEle = false;
        int _now = Global.GetFieldParam().FldMap;

        // On maps 24 to 36 the elevator is chosen by player x: below 720 elevator 0, below 1400
        // elevator 1, and from 1400 up elevator 2, but only on maps 26 to 36. Map 30 at x 1500
        // animates elevator 2; map 24 at x 1500 has none and fades out directly.
        if (24 <= _now &&
            _now < 37)
        {
            if (Global.GetFieldParam().PlayerPos.x < 720.0F)
            {
                FieldMap.instance.AnimElevator(0);
                isEle = true;
            }
            else if (Global.GetFieldParam().PlayerPos.x < 1400.0F)
            {
                FieldMap.instance.AnimElevator(1);
                isEle = true;
            }
        }

        if (26 <= _now &&
            _now < 37)
        {
            if (Global.GetFieldParam().PlayerPos.x >= 1400.0F)
            {
                FieldMap.instance.AnimElevator(2);
                isEle = true;
            }
        }

        // With an elevator, player and cursor are locked and ElevatorWait holds the fade-out until
        // FieldMap reports the animation has ended.
        if (isEle == true)
        {
            FieldPlayerCol.instance.isLock = true;
            FieldPlayer.instance.WaitElevator();
            FieldCursor.instance.Lock(true);

            SoundManager.PlaySE(SoundManager.eSELabel.BG_city_ele_open);
            mStateFunc.SetState("ElevatorWait");
        }
        else
        {
            mStateFunc.SetState("MapJumpFadeOut");
        }
    }

    //--■■■================================■■■--
    //--■ StaticInit ■--
    //--■■■================================■■■--
    public static void StaticInit(FieldMap.eIdx inMap)
    {
        Global.GetFieldParam().FldMap = (short)inMap;
        Global.GetFieldParam().PlayerPos = FieldMap.GetCenterPos((short)inMap);
        Global.GetFieldParam().PlayerDir = FieldMapJump.eDir.D;

        // One start point per map index, indexed directly by inMap. The run of identical points
        // covers the indices that S_GetFldToMenuSetMap maps to MK slots.
        Vector2[] posTbl = new Vector2[]
        {
            new Vector2(1080f, 310f),
            new Vector2(810f, 240f),
            new Vector2(464f, 535f),
            new Vector2(565f, 190f),
            new Vector2(746f, 185f),
            new Vector2(995f, 160f),
            new Vector2(1545f, 208f),
            new Vector2(1070f, 203f),
            new Vector2(783f, 475f),
            new Vector2(557f, 667f),
            new Vector2(300f, 200f),
            new Vector2(593f, 225f),
            new Vector2(998f, 165f),
            new Vector2(978f, 586f),
            new Vector2(880f, 170f),
            new Vector2(1065f, 105f),
            new Vector2(1269f, 170f),
            new Vector2(900f, 745f),
            new Vector2(698f, 125f),
            new Vector2(1716f, 183f),
            new Vector2(300f, 200f),
            new Vector2(551f, 979f),
            new Vector2(1225f, 265f),
            new Vector2(570f, 345f),
            new Vector2(1777f, 70f),
            new Vector2(1777f, 70f),
            new Vector2(1777f, 70f),
            new Vector2(1777f, 70f),
            new Vector2(1777f, 70f),
            new Vector2(1777f, 70f),
            new Vector2(1777f, 70f),
            new Vector2(1777f, 70f),
            new Vector2(1777f, 70f),
            new Vector2(1777f, 70f),
            new Vector2(1777f, 70f),
            new Vector2(1777f, 70f),
            new Vector2(1777f, 70f),
            new Vector2(1777f, 70f),
            new Vector2(1534f, 145f),
            new Vector2(1055f, 160f),
            new Vector2(1534f, 155f),
            new Vector2(466f, 610f),
            new Vector2(100f, 155f),
            new Vector2(465f, 380f)
        };


        Global.GetFieldParam().PlayerPos = posTbl[(int)inMap];

        // Clears talk and pending-event flags and resets the entry mode, so the new map is entered
        // like a normal entry.
        Global.GetFieldParam().IsTalkMode = false;
        Global.GetFieldParam().IsSetEvent = false;
        Global.GetFieldParam().EnterMode = FieldParam.FLD_ENTERMODE.NORMAL;
    }

    //--■■■================================■■■--
    //--■ 初期化処理 ■--
    //--■■■================================■■■--
    private void DoStart()
    {

    }
    //--■■■================================■■■--
    //--■ 固定NPCスプライトの位置取得 ■--
    //--■■■================================■■■--
    private const float cX = 800.0F;
    private const float cY = 350.0F;
    public Vector2 GetFixNPCPos()
    {
        // Returns the same fixed point, (800, 350), on every call.
        return new Vector2(cX, cY);
    }
    //--■■■================================■■■--
    //--■ イベントへ ■--
    //--■■■================================■■■--
    public void ToEvent()
    {
        // Locks player and touch input and switches to the black event fade-out;
        // State_ToEventFadeOut_Init also locks the cursor. ToFlash differs only in the state it
        // picks.
        FieldPlayerCol.instance.isLock = true;
        FieldPlayer.instance.isLock = true;
        FieldBadge.instance.Lock(true);
        FieldPhone.instance.Lock(true);
        mStateFunc.SetState("ToEventFadeOut");
    }
    public void ToFlash()
    {
        FieldPlayerCol.instance.isLock = true;
        FieldPlayer.instance.isLock = true;
        FieldBadge.instance.Lock(true);
        FieldPhone.instance.Lock(true);
        mStateFunc.SetState("ToFlashFadeOut");
    }

    //--■■■================================■■■--
    //--■ 起動から終了 ■--
    //--■■■================================■■■--
    public static void Enter()
    {
        // Called before the field scene loads. It applies the previous scene's result from
        // EnterMode, resets EnterMode to NORMAL, then loads Movie, Event or Field.
        sIsContinue = false;

        Global.GetFieldParam().ToBattle = false;

        // ContinueEnterからの復帰の場合は
        // 自動セーブ等を行わないようにする
        if (Global.GetFieldParam().EnterMode == FieldParam.FLD_ENTERMODE.CONTINUE)
        {
            // A continue entry only sets sIsContinue, which skips the first autosave in
            // State_Main.
            sIsContinue = true;
        }
        else
        if (Global.GetFieldParam().EnterMode == FieldParam.FLD_ENTERMODE.NORMAL ||
          Global.GetFieldParam().EnterMode == FieldParam.FLD_ENTERMODE.NORMAL_LOCATITLE)
        {
            //ノーマルエンター
            FieldNSymbolMgr.NSymbol_Global_Data_Init();
        }
        else
        if (Global.GetFieldParam().EnterMode == FieldParam.FLD_ENTERMODE.BATTLE_WIN)
        {
            //バトルウィン
            FieldNSymbolMgr.NSymbol_Global_Data_Win();
            // Each win lowers EscapeCnt by one, floored at 0.
            Global.GetFieldParam().EscapeCnt--;
            if (Global.GetFieldParam().EscapeCnt < 0) Global.GetFieldParam().EscapeCnt = 0;
        }
        else
        if (Global.GetFieldParam().EnterMode == FieldParam.FLD_ENTERMODE.BATTLE_ESCAPE_NO_EVENT_NO_BATTERY)
        {
            //逃走時無条件に
            FieldNSymbolMgr.NSymbol_Global_Data_Escape();
        }
        else
        if (Global.GetFieldParam().EnterMode == FieldParam.FLD_ENTERMODE.BATTLE_ESCAPE ||
            Global.GetFieldParam().EnterMode == FieldParam.FLD_ENTERMODE.BATTLE_ESCAPE_NO_EVENT)
        {
            //バトル逃走
            FieldNSymbolMgr.NSymbol_Global_Data_Escape();
            // Each counted escape raises EscapeCnt, capped at 3. The no-battery variant above
            // changes neither the count nor sync.
            Global.GetFieldParam().EscapeCnt++;
            if (Global.GetFieldParam().EscapeCnt > 3) Global.GetFieldParam().EscapeCnt = 3;

            //[REMAKE] イベントから来ていない場合イベント
            if (Global.GetFieldParam().EnterMode == FieldParam.FLD_ENTERMODE.BATTLE_ESCAPE &&
                S_getEscapeEvent() != -1)
            {
                // Only BATTLE_ESCAPE, not its NO_EVENT variant, queues an escape event, and only
                // when S_getEscapeEvent finds one.
                Global.GetFieldParam().IsSetEvent = true;
                S_SetEvent(S_getEscapeEvent());
            }
            //シンクロ率を下げる
            int val = 0;
            // Sync penalty from the updated count: 0 at count 1, 200 at count 2, 400 at count 3.
            // Sync is unsigned, so it is floored at 0: Sync 150 at count 2 becomes 0, and Sync 500
            // at count 3 becomes 100.
            if (Global.GetFieldParam().EscapeCnt == 2)
            {
                val = 200;
            }
            else
            if (Global.GetFieldParam().EscapeCnt >= 3)
            {
                val = 400;
            }

            PlayerParam.ePartnerType no = PlayerParam.GetPlayerParam.Neku.Partner;
            PlayerParam.PartnerInfo pi = PlayerParam.GetPlayerParam.GetPartnerInfo(no);
            // Nothing is lowered when the current partner has no info entry.
            if (pi != null)
            {
                if (pi.Sync < val)
                {
                    pi.Sync = 0;
                }
                else
                {
                    pi.Sync -= (ushort)val;
                }
            }
        }
        else
        if (Global.GetFieldParam().EnterMode == FieldParam.FLD_ENTERMODE.MARBLESLASH_WIN)
        {
            Global.GetFieldParam().IsSetEvent = true;
            S_SetEvent(Global.GetFieldParam().MiniGameWinEvent);
        }
        else
        if (Global.GetFieldParam().EnterMode == FieldParam.FLD_ENTERMODE.MARBLESLASH_LOSE)
        {
            Global.GetFieldParam().IsSetEvent = true;
            S_SetEvent(Global.GetFieldParam().MiniGameLoseEvent);
        }
        else
        {
            //その他なにもしない
        }

        // Reset before the scene choice; S_SetEvent above has also set NORMAL.
        Global.GetFieldParam().EnterMode = FieldParam.FLD_ENTERMODE.NORMAL;

        //フラッシュ再生する場合
        if (Global.GetFieldParam().FlashMovie != -1)
        {
            // [ReMake] サウンドの書き出しタイミングと合わせられないので対処
            SoundManager.ClossFadeBGM(SoundManager.eBGMLabel.F07, 0f);

            if (SoundManager.GetSoundManager().CurrentBGM != null)
            {
                SoundManager.GetSoundManager().CurrentBGM.Stop();
            }
            if (SoundManager.GetSoundManager().ChangeBGM != null)
            {
                SoundManager.GetSoundManager().ChangeBGM.Stop();
            }

            // A flash movie takes priority over a queued event, which takes priority over
            // returning to the field.
            Utility.ChangeLoadLevel("Movie");
        }
        else if (Global.GetFieldParam().IsSetEvent)
        {
            Utility.ChangeLoadLevel("Event");
        }
        else
        {
            Utility.ChangeLoadLevel("Field");
        }
    }

    //[REMAKE] A
    //--－－－－－－－－－－－－－－－－－－－－－－－－－－－－
    //--　フィールド用フラグ(フラグ番号)をオンにする
    //--－－－－－－－－－－－－－－－－－－－－－
    public static void Seq_Fld_SetFlg(int inNum)
    {
        //128データフラグ
        int a = inNum / 32;
        // 128 flags are held in four 32-bit words. For example, inNum 36 is word 1, bit 4. Numbers
        // from 128 up select word 4 or beyond and are ignored.
        inNum = inNum % 32;
        if (a >= 4)
        {
            return;
        }

        Global.GetFieldParam().Flag[a] |= (uint)(1 << (inNum));
    }

    //[REMAKE]
    //--－－－－－－－－－－－－－－－－－－－－－－－－－－－－
    //--　フィールド用フラグ(フラグ番号)を消す。
    //--－－－－－－－－－－－－－－－－－－－－
    public static void Seq_Fld_ResetFlg(int inNum)
    {
        //128データフラグ
        int a = inNum / 32;
        inNum = inNum % 32;
        if (a >= 4)
        {
            return;
        }

        // Same word and bit split as Seq_Fld_SetFlg; clears just that bit.
        Global.GetFieldParam().Flag[a] &= (uint)~(1 << (inNum));
    }

    //[REMAKE]
    //--－－－－－－－－－－－－－－－－－－－－－－－－－－－－
    //--　フィールド用フラグ(フラグ番号)が立っているか
    //--－－－－－－－－－－－－－－－－－－－－－
    public static bool Seq_Fld_GetFlg(int inNum)
    {
        //128データフラグ
        int a = inNum / 32;
        inNum = inNum % 32;
        if (a >= 4)
        {
            // Numbers from 128 up always read as off.
            return false;
        }

        if ((Global.GetFieldParam().Flag[a] & (1 << (inNum))) != 0)
        {
            return true;
        }
        return false;
    }

    //[REMAKE]
    //--－－－－－－－－－－－－－－－－－－－－－－－－－－－－
    //--　フィールド用フラグ(先頭32ビット)に複数フラグをまとめて立てる処理
    //--－－－－－－－－－－－－－－－－－－－－－
    public static void Seq_Fld_OrFlg(uint inBitFlag)
    {
        // Works only on word 0, flags 0 to 31. inBitFlag is a mask, so 0x5 sets flags 0 and 2 at
        // once.
        Global.GetFieldParam().Flag[0] |= inBitFlag;
    }

    //[REMAKE]
    //--－－－－－－－－－－－－－－－－－－－－－－－－－－－－
    //--　フィールド用フラグ(先頭32ビット)とのANDを返す処理
    //--－－－－－－－－－－－－－－－－－－－－－
    public static uint Seq_Fld_GetBitFlgAnd(uint inBitFlag)
    {
        // Returns the masked bits rather than a bool; nonzero means at least one masked flag is
        // on.
        return Global.GetFieldParam().Flag[0] & inBitFlag;
    }

    //[REMAKE]
    //--－－－－－－－－－－－－－－－－－－－－－－－－－－－－
    //--　フィールド異変メニュー用ブランドタイプを取得する処理
    //--－－－－－－－－－－－－－－－－－－－－－
    public static PlayerParam.eFieldType S_GetFldToMenuSetMap(FieldMap.eIdx inMap)
    {
        // Indexed by map index. Some indices share a slot: index 10 uses NO001 like index 4, index
        // 20 uses WE001 like 19, and index 37 uses MK001 like 24.
        PlayerParam.eFieldType[] sa_map = new PlayerParam.eFieldType[]
        {
            PlayerParam.eFieldType.CE001,
            PlayerParam.eFieldType.CE002,
            PlayerParam.eFieldType.CE003,
            PlayerParam.eFieldType.CE004,
            PlayerParam.eFieldType.NO001,
            PlayerParam.eFieldType.NO002,
            PlayerParam.eFieldType.NO003,
            PlayerParam.eFieldType.NO004,
            PlayerParam.eFieldType.NO005,
            PlayerParam.eFieldType.NO006,
            PlayerParam.eFieldType.NO001,
            PlayerParam.eFieldType.NO008,
            PlayerParam.eFieldType.NO009,
            PlayerParam.eFieldType.NO010,
            PlayerParam.eFieldType.EA001,
            PlayerParam.eFieldType.EA002,
            PlayerParam.eFieldType.EA003,
            PlayerParam.eFieldType.SO001,
            PlayerParam.eFieldType.SO002,
            PlayerParam.eFieldType.WE001,
            PlayerParam.eFieldType.WE001,
            PlayerParam.eFieldType.WE003,
            PlayerParam.eFieldType.WE004,
            PlayerParam.eFieldType.WE005,
            PlayerParam.eFieldType.MK001,
            PlayerParam.eFieldType.MK002,
            PlayerParam.eFieldType.MK003,
            PlayerParam.eFieldType.MK004,
            PlayerParam.eFieldType.MK005,
            PlayerParam.eFieldType.MK006,
            PlayerParam.eFieldType.MK007,
            PlayerParam.eFieldType.MK008,
            PlayerParam.eFieldType.MK009,
            PlayerParam.eFieldType.MK010,
            PlayerParam.eFieldType.MK011,
            PlayerParam.eFieldType.MK012,
            PlayerParam.eFieldType.MK013,
            PlayerParam.eFieldType.MK001,
            PlayerParam.eFieldType.EX001,
            PlayerParam.eFieldType.EX002,
            PlayerParam.eFieldType.EX003,
            PlayerParam.eFieldType.EX004,
            PlayerParam.eFieldType.EX005,
            PlayerParam.eFieldType.EX006,
        };
        // The index is not range-checked here, so an out-of-range value throws.
        return sa_map[(int)inMap];
    }

    //[REMAKE]
    //--－－－－－－－－－－－－－－－－－－－－－－－－－－－－
    //--　フィールド異変メニュー・チュートリアルなどのフラグに[OR]するフラグ || MENU-WAVE　BIT
    //--　青1 赤2 黄4 緑8
    //--－－－－－－－－－－－－－－－－－－－－－
    public static void Seq_Fld_MenuMapFlg(FieldMap.eIdx inMap, PlayerParam.eMenuMapFlag inFlag)
    {
        // Sets bits in inMap's menu slot; maps that share a slot share these flags.
        PlayerParam.GetPlayerParam.MenuMapFlags.MenuMapFlagArray[(int)S_GetFldToMenuSetMap(inMap)] |= inFlag;
    }


    //[REMAKE]
    //--－－－－－－－－－－－－－－－－－－－－－－－－－－－－
    //--　フィールド異変メニュー・チュートリアルなどのフラグに[AND~]するフラグ || MENU-WAVE　BIT
    //--　青1 赤2 黄4 緑8
    //--－－－－－－－－－ －－－－－－－－－－－
    public static void Seq_Fld_ResetMenuMapFlg(FieldMap.eIdx inMap, PlayerParam.eMenuMapFlag inFlag)
    {
        // Clears only the bits given in inFlag, leaving the slot's other bits.
        PlayerParam.GetPlayerParam.MenuMapFlags.MenuMapFlagArray[(int)S_GetFldToMenuSetMap(inMap)] &= ~inFlag;
    }

    //[ReMake]
    //--－－－－－－－－－－－－－－－－－－－－－－－－－－－－
    //--　フィールド異変メニュー・チュートリアルなどのフラグが立っているか
    //--　電波・！の項目が立っていないならFalse
    //--　青1 赤2 黄4 緑8
    //--－－－－－－－－－ －－－－－－－－－－－
    public static bool Seq_Fld_CheckMenuMapFlg()
    {
        // Checks menu slots 0 to 40 only and returns true at the first slot with the ElectricWave
        // or Exclamation bit.
        for (int num = 0; num < 41; ++num)
        {
            if ((PlayerParam.GetPlayerParam.MenuMapFlags.MenuMapFlagArray[num] & (PlayerParam.eMenuMapFlag.ElectricWave | PlayerParam.eMenuMapFlag.Exclamation)) != 0)
            {
                //有
                return true;
            }
        }
        //無
        return false;
    }

    //[REMAKE]
    //--－－－－－－－－－－－－－－－－－－－－－－－－－－－－
    //--　全フィールド異変メニュー・チュートリアルなどのフラグから指定されたフラグを落とす
    //--　未使用と思われる
    //--－－－－－－－－－－－－－－－－－－－－－
    public static void Seq_Fld_AllResetMenuFlg(PlayerParam.eMenuMapFlag inFlag)
    {
        int i = 0;
        // Clears inFlag in the same first 41 slots that Seq_Fld_CheckMenuMapFlg checks.
        for (; i < 41; ++i)
        {
            PlayerParam.GetPlayerParam.MenuMapFlags.MenuMapFlagArray[i] &= ~inFlag;
        }
    }

    //[REMAKE]
    //--－－－－－－－－－－－－－－－－－－－－－－－－－－－－
    //--　フィールド異変メニュー・チュートリアルなどのフラグが立っているかをチェック
    //--－－－－－－－－－－－－－－－－－－－－－
    public static bool Seq_Fld_isMapFlg(FieldMap.eIdx inMap, PlayerParam.eMenuMapFlag inFlag)
    {
        // True when any bit of inFlag is set, not only when all are.
        return ((PlayerParam.GetPlayerParam.MenuMapFlags.MenuMapFlagArray[(int)S_GetFldToMenuSetMap(inMap)] & inFlag) == 0) ? false : true;
    }

    //[REMAKE]
    //--－－－－－－－－－－－－－－－－－－－－－－－－－－－－
    //--　現在のフィールドのメニュー用マップ取得
    //--－－－－－－－－－－－－－－－－－－－－－
    public static PlayerParam.eFieldType S_GetFldToMenu()
    {
        return S_GetFldToMenuSetMap((FieldMap.eIdx)Global.GetFieldParam().FldMap);
    }

    //[ReMake]
    //--－－－－－－－－－－－－－－－－－－－－－－－－－－－－
    //--　フィールド異変中のストアトレンドのマップ取得
    //--－－－－－－－－－－－－－－－－－－－－－
    public static int Seq_Fld_GetBrandMap()
    {
        PlayerParam.eFieldType _fldMap = S_GetFldToMenu();

        //ストアトレンドの項数オーバー■除外処理
        if ((int)_fldMap >= 21)
        {
            return -1;
        }
        return (int)_fldMap;
    }

    //[ReMake]
    //--－－－－－－－－－－－－－－－－－－－－－－－－－－－－
    //--　今いるフィールドでのトレンドトップのブランドを得る処理
    //--－－－－－－－－－－－－－－－－－－－－－
    public static PlayerParam.eBrandType S_GetBrandRankingTop()
    {
        //現在のストアトレンドの取得
        int _fldMap = Seq_Fld_GetBrandMap();

        //フィールドではないマップの時
        if (_fldMap == -1) return PlayerParam.eBrandType.None;

        //ランキング1位を取得
        return PlayerParam.GetPlayerParam.Trend.TrendInfoArray[_fldMap].Ranking[0];
    }

    //[REMAKE]
    //--－－－－－－－－－－－－－－－－－－－－－－－－－－－－
    //--　メッセージ表示カウントを加算する処理（0未満にはならない）
    //--－－－－－－－－－－－－－－－－－－－－－
    public int Seq_Fld_Add_mesDispCnt(int inAdd)
    {
        // Example: count 2 plus -5 gives -3, which is clamped to 0 and returned. There is no upper
        // bound.
        mesDispCnt += inAdd;

        if (mesDispCnt < 0) mesDispCnt = 0;

        return mesDispCnt;
    }

    //[REMAKE]
    //--－－－－－－－－－－－－－－－－－－－－－－－－－－－－
    //--　メッセージ表示カウントの数値を入れる処理
    //--－－－－－－－－－－－－－－－－－－－－－
    public void Seq_Fld_Set_mesDispCnt(int inSet)
    {
        // Stores inSet as given, negative values included.
        mesDispCnt = inSet;
    }

    //[REMAKE]
    //--－－－－－－－－－－－－－－－－－－－－－－－－－－－－
    //--　現在の章のNPCデータを返す処理
    //--　（章が範囲外の場合は最初の章として扱う）
    //--－－－－－－－－－－－－－－－－－－－－－
    public static FieldHuman.HUMAN_DATA[] GetHumanDataTbl(ref int ioSize)
    {
        // An out-of-range ChapterID is written back to PlayerParam as Shiki_Day1, so the reset
        // lasts beyond this call. ioSize goes by ref to that chapter's NPC loader.
        if (ChapterNpcFile.ChapterInitNpcProcTbl.Length <= (int)PlayerParam.GetPlayerParam.ChapterID)
        {
            PlayerParam.GetPlayerParam.ChapterID = PlayerParam.eChapterType.Shiki_Day1;
        }

        return ChapterNpcFile.ChapterInitNpcProcTbl[(int)PlayerParam.GetPlayerParam.ChapterID](ref ioSize);
    }

    public static void _SetMapJumpPos(FieldMap.eIdx inMap, int inX, int inY, bool inIsEffect)
    {
        // Writes only the shared field parameters; nothing is loaded here.
        Global.GetFieldParam().FldMap = (int)inMap;
        Global.GetFieldParam().PlayerPos = new Vector2(inX, inY);
        Global.GetFieldParam().isDispLocaTitle = inIsEffect;
    }

    //[REMAKE]
    //--－－－－－－－－－－－－－－－－－－－－－－－－－－－－
    //--　fld_P_use_fukidasiのクローン
    //--－－－－－－－－－－－－－－－－－－－－－
    public bool Seq_Fld_IsFukidasi()
    {
        return FieldScan.instance.IsUse();
    }

    //[REMAKE]
    //--－－－－－－－－－－－－－－－－－－－－－－－－－－－－
    //--　スキャンエフェクト半径を取得する処理
    //--－－－－－－－－－－－－－－－－－－－－－
    public float Seq_Fld_getScanAreaR()
    {
        return FieldScan.instance.GetCircleR();
    }


    //[REMAKE]
    //--－－－－－－－－－－－－－－－－－－－－－－－－－－－－
    //--　プレイヤーのフィールドの地平線の高さを得る処理
    //--－－－－－－－－－－－－－－－－－－－－－
    public float Seq_Fld_mapGetHorizon()
    {
        int _fld = (int)FieldMap.IdxToNo((FieldMap.eIdx)Global.GetFieldParam().FldMap);
        // Uses the top edge (yMin) of the map's priority frame, looked up by map number after
        // IdxToNo.
        return FieldDef.GetPriFrame(_fld).yMin;
    }

    //[REMAKE]
    //--－－－－－－－－－－－－－－－－－－－－－－－－－－－－
    //--　フィールドが移動可能か？
    //--isMovable(isBFLD_WALK_MOVABLE)クローン
    //--－－－－－－－－－－－－－－－－－－－－－
    public bool Seq_Fld_canMove()
    {
        // Does not look at the state; Seq_Fld_canMovePlayer also checks the state and the exit
        // mode.
        return mCanMove;
    }

    //[REMAKE]
    //--－－－－－－－－－－－－－－－－－－－－－－－－－－－－
    //--　スキャンカウントを追加する処理
    //--今回のクラスでは置いておくだけ
    //--－－－－－－－－－－－－－－－－－－－－－
    public void Seq_Fld_Inc_ScanCnt()
    {
    }

    //[REMAKE]
    //--－－－－－－－－－－－－－－－－－－－－－－－－－－－－
    //--　スキャンモードを整数値で得る処理
    //--－－－－－－－－－－－－－－－－－－－－－
    public int Seq_Fld_ScanMode()
    {
        //[REMAKE]常に0を返す
        return 0;
    }

    //[REMAKE]
    //--－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－
    //--　画面タッチでのフィールド位置を得る処理
    //--－－－－－－－－－－－－－－－－－－－－－
    public bool GetTouchFieldPos(ref Vector2 ioPos)
    {
        // A Fire1 press this frame comes first; otherwise the newest touch counts only in its
        // Began phase. With no such input, ioPos is zeroed and false is returned.
        Vector3 _pos = new Vector3(0.0f, 0.0f, 0.0f);

        if (Input.GetButtonDown("Fire1") == true)
        {
            _pos = Input.mousePosition;
        }
        else if (Input.touchCount > 0)
        {
            if (Input.GetTouch(Input.touchCount - 1).phase == TouchPhase.Began)
            {
                _pos.x = Input.GetTouch(Input.touchCount - 1).position.x;
                _pos.y = Input.GetTouch(Input.touchCount - 1).position.y;
            }
            else
            {
                ioPos = new Vector2(0.0f, 0.0f);
                return false;
            }
        }
        else
        {
            ioPos = new Vector2(0.0f, 0.0f);
            return false;
        }

        // Both input branches leave z at 0, so Camera.main converts at z 0 before WorldToFieldPos.
        _pos = Camera.main.ScreenToWorldPoint(_pos);
        ioPos = WorldToFieldPos(_pos);
        return true;
    }

    //[ReMake]
    //--－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－
    //--　画面タッチでの会話処理の時の会話開始
    //--イベントが設定されているか確認する処理で使用の処理
    //--－－－－－－－－－－－－－－－－－－－－－
    public bool S_MoveMode()
    {
        // _posY receives the y of the touched partner or player, to compare against a touched NPC.
        bool _talk = false;
        float _posY = 0.0f;

        // プレイヤーとのトーク
        if (S_isHeroTalk(ref _posY) == true)
        {
            //[ReMake]
            S_SetEvent(Seq_Fld_GetPartnerTalk());
            _talk = true;
        }
        // cnt is the touched NPC's index in the human group, or -1 for none.
        int cnt = FieldHumanGrpMgr.instance.S_isHumanTalkTouch();
        if (cnt != -1)
        {
            if (_talk == true)
            {
                // When the partner or player and an NPC are both touched, the NPC wins unless its
                // y is greater. For example, partner y 300 and NPC y 320 keep the partner talk
                // already set and play the delayed voice.
                float _humanY = FieldHumanGrpMgr.instance.GetHumanPosY(cnt);

                if (_humanY > _posY)
                {
                    //ディレイSEの演出
                    if (mDelaySE != SoundManager.eStreamLabel.Stream_Max)
                    {
                        SoundManager.PlayStream(mDelaySE);
                    }
                    return true;
                }
            }

            //PDLCの会話
            if (FieldHumanGrpMgr.instance.GetHumanTalk(cnt) == 2026)
            {
                if (ChapterStub.CheickItemTreasureHave(712, 1) == true)
                {
                    if (Global.GetFieldParam().PDLCCheckCount == 0)
                    {
                        Global.GetFieldParam().PDLCCheckCount = 1;
                        if (PlayerParam.GetPlayerParam.ChapterID == PlayerParam.eChapterType.Shiki_Day4)
                        {
                            Global.GetFieldParam().PDLCCheckCount |= FieldParam.PDLCCHECKCOUNT_CLEAR;
                        }
                        S_SetEvent(FieldHumanGrpMgr.instance.GetHumanTalk(cnt));
                        return true;
                    }
                    else
                    {
                        if (PlayerParam.GetPlayerParam.ChapterID == PlayerParam.eChapterType.Shiki_Day4)
                        {
                            if ((Global.GetFieldParam().PDLCCheckCount & FieldParam.PDLCCHECKCOUNT_CLEAR) != 0)
                            {
                                // ToPDLC has already changed the state; returning false keeps
                                // State_Main from calling ToEvent over it.
                                ToPDLC();
                                return false;
                            }
                            Global.GetFieldParam().PDLCCheckCount |= FieldParam.PDLCCHECKCOUNT_CLEAR;
                        }
                        else
                        {
                            ToPDLC();
                            return false;
                        }
                    }
                }
                else
                {
                    if (Global.GetFieldParam().PDLCCheckCount != 0)
                    {
                        ToPDLC();
                        return false;
                    }
                    Global.GetFieldParam().PDLCCheckCount = 1;
                }
            }

            S_SetEvent(FieldHumanGrpMgr.instance.GetHumanTalk(cnt));
            return true;
        }
        else
        {
            if (_talk == true)
            {
                //ディレイSEの演出
                if (mDelaySE != SoundManager.eStreamLabel.Stream_Max)
                {
                    SoundManager.PlayStream(mDelaySE);
                }
                // A touched partner or player with no NPC touched keeps the partner talk set above
                // and plays its voice if one was chosen.
                return true;
            }
        }


        // メールが新着があるか
        if (FieldEventMail.instance.S_isEventMail() == true)
        {
            // A new mail is queued through EventManager instead of S_SetEvent, and the U_GOT_MAIL
            // global flag is cleared.
            EventManager.S_pEventSetEx(S_GetMailEventTalk());
            Global.GetFieldParam().ResetGlobalFlg(FieldParam.FLD_GLOBAL_FLG.U_GOT_MAIL);
            return true;
        }



        return false;
    }

    //--－－－－－－－－－－－－－－－－－－－－－－－－－－－－
    //--　イベント番号を設定する処理
    //--－－－－－－－－－－－－－－－－－－－－－
    public static void S_SetEvent(int inEvent)
    {
        // Setting an event always resets the entry mode to NORMAL.
        Global.GetFieldParam().EventNum = inEvent;
        Global.GetFieldParam().EnterMode = FieldParam.FLD_ENTERMODE.NORMAL;
    }
    public void S_SetEventEx(int inEvent)
    {
        Global.GetFieldParam().EventNum = inEvent;

        // The event number is stored in any state, but the transition starts only from Main.
        if (mStateFunc.GetStateName() != "Main") return;

        Global.GetFieldParam().EnterMode = FieldParam.FLD_ENTERMODE.NORMAL;

        ToEvent();
    }

    //--－－－－－－－－－－－－－－－－－－－－－－－－－－－－
    //--　動かせるか？ || PlayerのstateがMAINか？
    //--canMovePlayer
    //--－－－－－－－－－－－－－－－－－－－－－
    public bool Seq_Fld_canMovePlayer()
    {
        //メインステートでなければ動かない
        if (mStateFunc.GetStateName() != "Main")
        {
            return false;
        }
        //終了モードが設定されていれば動かない
        if (mExitMode != EXIT_MODE.NOSET)
        {
            return false;
        }
        return true;
    }

    //--－－－－－－－－－－－－－－－－－－－－－－－－－－－－
    //--　フィールドMAPに対応したバトルMAP番号の取得
    //--－－－－－－－－－－－－－－－－－－－－－
    public static BattleParam.eBattleField S_GetFldToBattle()
    {
        // Indexed by FldMap, with shared entries like the menu slot table: index 23 reuses WE003,
        // and most indices from 39 on use EX002.
        BattleParam.eBattleField[] battleTbl = new BattleParam.eBattleField[]
        {
            BattleParam.eBattleField.CE001,
            BattleParam.eBattleField.CE002,
            BattleParam.eBattleField.CE003,
            BattleParam.eBattleField.CE004,
            BattleParam.eBattleField.NO001,
            BattleParam.eBattleField.NO002,
            BattleParam.eBattleField.NO003,
            BattleParam.eBattleField.NO004,
            BattleParam.eBattleField.NO005,
            BattleParam.eBattleField.NO006,
            BattleParam.eBattleField.NO007,
            BattleParam.eBattleField.NO008,
            BattleParam.eBattleField.NO009,
            BattleParam.eBattleField.NO010,
            BattleParam.eBattleField.EA001,
            BattleParam.eBattleField.EA002,
            BattleParam.eBattleField.EA003,
            BattleParam.eBattleField.SO001,
            BattleParam.eBattleField.SO002,
            BattleParam.eBattleField.WE001,
            BattleParam.eBattleField.WE002,
            BattleParam.eBattleField.WE003,
            BattleParam.eBattleField.WE004,
            BattleParam.eBattleField.WE003,
            BattleParam.eBattleField.OriginMAX,
            BattleParam.eBattleField.MK004,
            BattleParam.eBattleField.MK003,
            BattleParam.eBattleField.MK002,
            BattleParam.eBattleField.MK005,
            BattleParam.eBattleField.MK006,
            BattleParam.eBattleField.MK007,
            BattleParam.eBattleField.MK008,
            BattleParam.eBattleField.MK009,
            BattleParam.eBattleField.MK010,
            BattleParam.eBattleField.MK011,
            BattleParam.eBattleField.MK012,
            BattleParam.eBattleField.MK013,
            BattleParam.eBattleField.MK014,
            BattleParam.eBattleField.EX001,
            BattleParam.eBattleField.EX002,
            BattleParam.eBattleField.EX002,
            BattleParam.eBattleField.EX002,
            BattleParam.eBattleField.EX002,
            BattleParam.eBattleField.EX002,
        };

        // FldMap at or past the end of the table falls back to EX002.
        if (Global.GetFieldParam().FldMap >= battleTbl.Length) return BattleParam.eBattleField.EX002;
        return battleTbl[Global.GetFieldParam().FldMap];
    }





    //--－－－－－－－－－－－－－－－－－－－－－－－－－－－－
    //--　メールの届いたタイミングのイベント番号を取得する処理
    //--－－－－－－－－－－－－－－－－－－－－－
    public static int S_GetMailEventTalk()
    {
        return Global.GetFieldParam().MailEvent;
    }

    //[REMAKE]
    //--－－－－－－－－－－－－－－－－－－－－－－－－－－－－
    //--　#メインキャラがフィールドで表示しない判定処理
    //--－－－－－－－－－－－－－－－－－－－－－
    public bool Seq_Fld_IsPlayerNoDisp()
    {
        return false;
    }


    //[ReMake]
    //--－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－
    //--　#対パートナー会話イベント番号を取得
    //--－－－－－－－－－－－－－－－－－－－－－
    public static int Seq_Fld_GetPartnerTalk()
    {
        // Chapters past the end of EventPartnerTalkTbl use entry 0; the chosen entry is called to
        // get the event number.
        int idx = (int)PlayerParam.GetPlayerParam.ChapterID;
        if (idx >= FieldPartnerTalk.EventPartnerTalkTbl.Length)
        {
            idx = 0;
        }
        return FieldPartnerTalk.EventPartnerTalkTbl[idx]();
    }

    //--－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－
    //--　プレイヤーの会話可能判定
    //--－－－－－－－－－－－－－－－－－－－－－
    public bool S_isHeroTalk(ref float ioPosY)
    {
        // Reset on every call so a stale voice cannot play; Stream_Max means no voice.
        mDelaySE = SoundManager.eStreamLabel.Stream_Max;
        if (Global.GetFieldParam().GetGlobalFlg(FieldParam.FLD_GLOBAL_FLG.PARTNER_ON) == true && PlayerParam.GetPlayerParam.ChapterID != PlayerParam.eChapterType.Secret)
        {
            //Partner
            PlayerParam.ePartnerType curNo = FieldPartner.Fld_Get_Chapter2partner();
            if (curNo > PlayerParam.ePartnerType.Max) return false;
            int partIdx = FieldPartner.PartnerTypeToIndex(curNo);
            // With a partner active the player is not tested, so an untouched partner returns
            // false even if the player was touched.
            if (FieldPartner.instance.IsTalkTouch() == true)
            {
                // Range(0, 128) yields 0 to 127 in four equal bands: 0 to 31 and 32 to 63 pick the
                // two fixed lines, and 64 to 95 and 96 to 127 pick the partner's two lines from
                // seTbl. A roll of 70 selects seTbl[partIdx][0].
                int _rand = UnityEngine.Random.Range(0, 128);
                if (_rand < 32)
                {
                    mDelaySE = SoundManager.eStreamLabel.STRM_neku_fld_partner01;
                }
                else if (_rand < 64)
                {
                    mDelaySE = SoundManager.eStreamLabel.STRM_neku_fld_partner02;
                }
                else if (_rand < 96)
                {
                    mDelaySE = seTbl[partIdx][0];
                }
                else
                {
                    mDelaySE = seTbl[partIdx][1];
                }
                ioPosY = FieldPartner.instance.GetPosY();
                return true;
            }

        }
        else
        {
            //Player
            if (FieldPlayer.instance.IsTalkTouch() == true)
            {
                ioPosY = Global.GetFieldParam().PlayerPos.y;
                return true;
            }
        }
        return false;
    }

    //[ReMake]
    //--－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－
    //--　#バトル逃走時のイベント番号を返す処理
    //--－－－－－－－－－－－－－－－－－－－－－
    private static int S_getEscapeEvent()
    {
        // One row of four per partner offset, one column per EscapeCnt from 0 to 3; column 0 is
        // -1. Enter raises EscapeCnt to at least 1 before calling, so Joshua at count 2 reads
        // tbl[6], which is 15. Shiki_Day6 uses the last row, at offset 12.
        int[] tbl = new int[]
        {
            -1, 8, 9, 10,
            -1, 14, 15, 16,
            -1, 17, 18, 19,
            -1, 11, 12, 13
        };

        PlayerParam.ePartnerType partnerNo = FieldPartner.Fld_Get_Chapter2partner();
        int partnerOfs;
        if (partnerNo == PlayerParam.ePartnerType.Shiki)
        {
            if (PlayerParam.GetPlayerParam.ChapterID == PlayerParam.eChapterType.Shiki_Day6)
            {
                partnerOfs = 12;
            }
            else
            {
                partnerOfs = 0;
            }
        }
        else if (partnerNo == PlayerParam.ePartnerType.Joshua)
        {
            partnerOfs = 4;
        }
        else if (partnerNo == PlayerParam.ePartnerType.Beat)
        {
            partnerOfs = 8;
        }
        else
        {
            //異常
            return -1;
        }

        // Enter keeps EscapeCnt between 0 and 3, so the index stays inside the partner's row.
        return tbl[partnerOfs + Global.GetFieldParam().EscapeCnt];
    }















    //--■■■================================■■■--
    //--■ ○×関数 ■--
    //--■■■================================■■■--
    public bool Seq_Fld_IsFldTouch()
    {
        // True only while the scan bubble's detail is open.
        if (FieldScanFukidasi.instance.IsNowDetail()) return true;

        if (Input.GetButton("Fire1") == true)
        {
            return false;
        }
        //さわってない
        return false;
    }

    //--■■■================================■■■--
    //--■ クリック判定：フィールド用 ■--
    //--■■■================================■■■--
    //--■ バッジのタッチ判定 ■--
    public bool Seq_Fld_isFld_BadgeTouch()
    {
        // Needs a Fire1 press this frame that is not on the badge itself, with the scan in WIDE
        // mode.
        if (!Input.GetButtonDown("Fire1"))
        {
            return false;
        }

        if (FieldBadge.instance.IsTouch()) return false;

        if (FieldScan.instance.Seq_Fld_scanMode() != FieldScan.SCANMODE.WIDE) return false;

        return true;
    }

    //--■■■================================■■■--
    //--■ フィールド＞戦闘 ■--
    //--■■■================================■■■--
    public bool S_isHumanNoiseEncount()
    {
        // The roll is drawn before the exclusions. With MapJumpEncountRatio 10, rolls 0 to 9 (10
        // out of 100) start an encounter; a ratio of 0 never does, and 100 or more always does.
        int _rand = UnityEngine.Random.Range(0, 100);

        //マップジャンプ中なら無視
        if (Global.GetFieldParam().GetGlobalFlg(FieldParam.FLD_GLOBAL_FLG.MapJump) == true)
            return false;

        //人影の出ないマップは除外
        FieldMap.eIdx _fld = (FieldMap.eIdx)Global.GetFieldParam().FldMap;
        // These five maps never produce an encounter.
        if (_fld == FieldMap.eIdx.we005) return false;
        if (_fld == FieldMap.eIdx.ex004) return false;
        if (_fld == FieldMap.eIdx.ex005) return false;
        if (_fld == FieldMap.eIdx.ex006) return false;
        if (_fld == FieldMap.eIdx.mk014) return false;

        if (_rand < Global.GetFieldParam().MapJumpEncountRatio)
        {
            // Sets the MapJump global flag, which State_Main turns into ToEvent, and queues the
            // pre-encounter event for this chapter.
            Global.GetFieldParam().SetGlobalFlg(FieldParam.FLD_GLOBAL_FLG.MapJump);

            S_SetEvent(S_GetMapJumpEncount_BeforeEvent());
            return true;
        }
        else
        {
            return false;
        }
    }


    //--■■■================================■■■--
    //--■ システム ■--
    //--■■■================================■■■--
    //--■ マップジャンプエンカウントのイベント判定 ■--
    public static bool S_isMapJumpEncount(int inEvent)
    {
        // Column 0 of mapJumpEncount_tbl holds the events before an encounter and column 1 those
        // after; this tests column 0.
        for (int i = 0; i < mapJumpEncount_tbl.Length; i++)
        {
            if (mapJumpEncount_tbl[i][0] == inEvent)
                return true;
        }
        return false;
    }
    public static bool S_isMapJumpAfterEncount(int inEvent)
    {
        for (int i = 0; i < mapJumpEncount_tbl.Length; i++)
        {
            if (mapJumpEncount_tbl[i][1] == inEvent)
                return true;
        }
        return false;
    }
    public static int S_GetMapJumpEncount_BeforeEvent()
    {
        // Beat_Day2 uses row 0 (event 20), Beat_Day3 and Beat_Day4 use row 1 (22), and any other
        // chapter uses row 2 (24).
        int _ret = -1;
        PlayerParam.eChapterType chapterNo = PlayerParam.GetPlayerParam.ChapterID;
        if (chapterNo == PlayerParam.eChapterType.Beat_Day2)
        {
            _ret = 0;
        }
        else
        if (chapterNo == PlayerParam.eChapterType.Beat_Day3 || chapterNo == PlayerParam.eChapterType.Beat_Day4)
        {
            _ret = 1;
        }
        else
        {
            _ret = 2;
        }
        return mapJumpEncount_tbl[_ret][0];
    }
    public static int S_GetMapJumpEncount_AfterEvent(int inEvent)
    {
        for (int i = 0; i < mapJumpEncount_tbl.Length; i++)
        {
            if (mapJumpEncount_tbl[i][0] == inEvent) return mapJumpEncount_tbl[i][1];
        }
        // Returns the after-event paired with a matching before-event; an unknown event falls back
        // to row 0's after-event, 21.
        return mapJumpEncount_tbl[0][1];
    }

    //--■■■================================■■■--
    //--■ システム ■--
    //--■■■================================■■■--
    //--■ CE002でブランド情報をリセットしていいか ■--
    public static bool Seq_Fld_isCe002Brand()
    {
        // A debug entry, holding item 712, or any chapter ordered after Shiki_Day3 allows the
        // reset; the chapter test depends on enum order.
        if (Global.GetFieldParam().FromDebug == true)
        {
            return true;
        }
        if (ParameterUtility.CheckItemHave(712, 1, 0))
        {
            return true;
        }
        if (PlayerParam.GetPlayerParam.ChapterID > PlayerParam.eChapterType.Shiki_Day3)
        {
            return true;
        }
        return false;
    }
    public static int Seq_Fld_GetMaxMk()
    {
        FieldMap.eIdx no = FieldMap.eIdx.mk001;
        // Walks down from mk013 and returns the first map whose menu slot has HelpEnable, which is
        // the deepest one. mk002 itself is not tested; when nothing matches, the loop stops at
        // mk002 and returns it.
        for (no = FieldMap.eIdx.mk013; no != FieldMap.eIdx.mk002; no--)
        {
            // HelpEnableが立っている最も奥のマップ
            if (Seq_Fld_isMapFlg(no, PlayerParam.eMenuMapFlag.HelpEnable) == true)
                return (int)no;
        }
        return (int)no;
    }
    private void ToPDLC()
    {
        // Matches the shop entry in MapJump: MENU entry mode and a zeroed PlayerVec, then the
        // white fade in State_ToPDLC_Init.
        Global.GetFieldParam().EnterMode = FieldParam.FLD_ENTERMODE.MENU;
        Global.GetFieldParam().PlayerVec = new Vector2(0.0f, 0.0f);
        mStateFunc.SetState("ToPDLC");
    }
}
