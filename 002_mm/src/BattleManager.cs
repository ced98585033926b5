/*
 * Runs one battle scene as a single MonoBehaviour whose instance is kept in a static field. Awake
 * builds the shared task managers, lists, materials and named states, and Start spawns the player,
 * badges, enemies and UI before entering "StartDirect". Each frame Update reads input, the slot
 * switch and pause, then runs the current state and collisions, and LateUpdate runs three task
 * managers that stop at different levels of pause. The states go StartDirect → Main → PostBattle →
 * (EndDirect on a win) → FadeOut. The fade's end callback either resets for another round through
 * NextRound or tears everything down and loads the next scene. The BattleManagerFlag bit field,
 * EndResult and the shared BattleParam are the state that other battle objects read and write
 * through the public members.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 戦闘全体の管理を行うクラス
/// </summary>
public class BattleManager : MonoBehaviour
{
    /// <summary>
    /// Copied from the state machine's current state name at the top of every Update, even while
    /// the scene is loading or finished, so it always names the state that last ran.
    /// </summary>
    public string DebugStateString = null;
    /// <summary>
    /// Holds the named states registered in Awake. Every SetState call in this class passes one of
    /// those registered names as a string, so a renamed state must be renamed at both places.
    /// </summary>
    StateFuncs mStateFunc = null;

    /// <summary>
    /// Used as the length of the end-of-battle screen fade and of the BGM fade-out, so the sound
    /// and picture fade over the same time.
    /// </summary>
    private const float cFadeOutFrame = 0.5f;

    //戦闘が終わったかどうかの判定
    
    public enum eEndResult : int
    {
        /// <summary>
        /// None means the battle is still running. SetBattleEndResult only writes while the value
        /// is None, so the first result set in a round wins and later ones are ignored until
        /// Func_NextRound resets it.
        /// </summary>
        None = 0,
        Win,
        Lose,
        /// <summary>
        /// CheckBattleWinResult chooses this instead of Win when NODISP_WIN is set. It counts as a
        /// win for round progression but, like Lose, makes enemy damage ignored.
        /// </summary>
        Suspend,
        /// <summary>
        /// Comes from the pause menu's escape button, or from FadeOutDelegate turning a Lose into
        /// Escape when the game-over screen reports Escape.
        /// </summary>
        Escape,
    }

    // The battle's flow as the enemies read it (BtlMgr_GetSeq): START while a round is made and
    // shown, SPECIAL during a special's direction, BATTLE while fighting, END after.
    public enum FLOW : int
    {
        START = 0,
        SPECIAL,
        BATTLE,
        END,
    }

    /// <summary>
    /// Bit values combined into BattleManagerFlag. Some names below are aliases of the same bits,
    /// so setting or clearing one also changes the other.
    /// </summary>
    public enum eFlag : int
    {
        ACTIVE_SANDSTORM    = 0x00000001,
        ACTIVE_CUTIN        = 0x00000002,
        ACTIVE_MULTIPLE     = 0x00000004,
        ACTIVE_LVUP         = 0x00000008,
        ACTIVE_AUTO         = 0x00000010,
        ACTIVE_GAMEOVER     = 0x00000020,
        ACTIVE_TIMESTOP     = 0x00000040,
        ACTIVE_AURA         = 0x00000080,
		ACTIVE_HITSTOP      = 0x00000100,

		DISABLE_FIELD       = 0x00001000,	/* 紛らわしいので同じ意味のやつを作りました。 */ 
        DISABLE_SANDSTORM   = 0x00002000,
        DISABLE_CARD        = 0x00004000,
        DISABLE_REINFORCE   = 0x00008000,

        FORBID_PAUSE        = 0x00010000,
        FORBID_CUTIN        = 0x00020000,
        FORBID_LEVELUP      = 0x00080000,
        
        NODISP_READY        = 0x00100000,
        NODISP_WIN          = 0x00200000,
        NODISP_FINISH       = 0x00800000,
        FAST_READY          = 0x00400000,

        DIRECT_WIN          = 0x02000000,
        ONESIDE_BATTLE      = 0x04000000,
        CHAIN_BATTLE        = 0x08000000,
        FINAL_WIN           = 0x10000000,

        /// <summary>
        /// Same bit as DISABLE_FIELD, so either name tests and changes one flag.
        /// </summary>
        FIELD_OFF = DISABLE_FIELD,
		/// <summary>
		/// Two bits at once. IsFlag(ACTIVE_SPECIAL) is true when either ACTIVE_CUTIN or
		/// ACTIVE_MULTIPLE is set, and DeleteFlag(ACTIVE_SPECIAL) clears both.
		/// </summary>
		ACTIVE_SPECIAL      = ACTIVE_CUTIN | ACTIVE_MULTIPLE,
		/// <summary>
		/// BTL_FLAG_WAIT shares the FORBID_PAUSE bit and BTL_FLAG_ENEMY2 shares the FORBID_CUTIN
		/// bit. Clearing FORBID_CUTIN in SetTimeStop therefore also clears BTL_FLAG_ENEMY2.
		/// </summary>
		BTL_FLAG_WAIT       = FORBID_PAUSE,
		BTL_FLAG_ENEMY2     = FORBID_CUTIN,
		/// <summary>
		/// Both FORBID bits together, so setting EXIT_BATTLE blocks pause and cut-in in one call.
		/// </summary>
		EXIT_BATTLE         = FORBID_PAUSE | FORBID_CUTIN
	}

	/// <summary>
	/// Set in Awake. The static AddEnemy, RemoveEnemy and AddObstacle dereference it directly, so
	/// they only work after this scene's Awake has run.
	/// </summary>
	private static BattleManager mBattleManager = null;

	/// <summary>
	/// 戦闘管理オブジェクト取得
	/// </summary>
	public static BattleManager GetBattleManager
	{
		get { return mBattleManager; }
	}

    /// <summary>
    /// Tests whether any bit of the mask is set, not all of them. Example: with only
    /// ACTIVE_MULTIPLE (0x4) set, IsFlag(ACTIVE_SPECIAL) gives 0x4 &amp; 0x6 = 4 &gt; 0, so true.
    /// Every defined value is below 0x80000000, so a set bit never makes the int negative.
    /// </summary>
    public  bool IsFlag(BattleManager.eFlag inFlag)
    {
        return ((this.BattleManagerFlag & (int)inFlag) > 0);
    }
    
    /// <summary>
    /// ORs the mask in. Bits already set stay set, so calling it twice is harmless.
    /// </summary>
    public void SetFlag(BattleManager.eFlag inFlag)
    {
        this.BattleManagerFlag |= (int)inFlag; 
    }

    /// <summary>
    /// Clears every bit of the mask and leaves the others unchanged. Example: flags 0x10006 with
    /// mask FORBID_PAUSE|ACTIVE_SPECIAL (0x10006) gives 0.
    /// </summary>
    public void DeleteFlag(BattleManager.eFlag inFlag)
    {
        this.BattleManagerFlag &= ~(int)inFlag;
    }

    /// <summary>
    /// シーンのロード中であることを示すフラグ
    /// </summary>
    private bool IsSceneLoading { get; set; }

    /// <summary>
    /// シーンの終了をキックしたフラグ
    /// </summary>
    private bool IsFinishScene { get; set; }
    
    
    /// <summary>
    /// ポーズかどうか
    /// </summary>
    public bool IsPause { get; set; }

    /// <summary>
    /// 動作停止
    /// </summary>
    public bool IsStop { get; set; }

    /// <summary>
    /// ポーズ解除トリガーのタイマー
    /// </summary>
    public float PauseTriggerTimer { get; set; }

    /// <summary>
    /// 戦闘タスクをまとめて生成／破棄するためのプレハブ
    /// ※使い方は要注意です
    /// </summary>
    public SpritePrefab BattlePrefab { get; set; }

    /// <summary>
    /// 戦闘全体を管理するタスクマネージャー
    /// </summary>
    public TaskManager BattleAllManager { get; set; }

    /// <summary>
    /// 戦闘中のタスクを管理するタスクマネージャー
    /// </summary>
    public TaskManager BattleTaskManager { get; set; }
    
    /// <summary>
    /// サイコキネシスやった物理挙動を行うタスクを管理するタスクマネージャー
    /// </summary>
    public PsychicsManager PsychicsTaskManager { get; set; }

    /// <summary>
    /// 当たり判定管理オブジェクト
    /// </summary>
    public BattleCollision CollisionManager { get; set; }

    /// <summary>
    /// 戦闘全体のパラメータを格納するクラス
    /// </summary>
    public BattleParam Param { get; set; }
    
    /// <summary>
    /// マネージャーの持つフラグ
    /// </summary>
    public int BattleManagerFlag { get; set; }
    
    //! ポストエフェクトの管理オブジェクト 
    PostEffectMngr PostEffectMngrObject { get; set; }
    //! スペシャル管理オブジェクト
    SpecialBattleManager SpecialBattle { get; set; }
    
    /// <summary>
    /// 戦闘エフェクト管理オブジェクト
    /// </summary>
    public BattleEffectManager BattleEffect { get; set; }

    /// <summary>
    /// 戦闘UI管理オブジェクト
    /// </summary>
    BattleCommonUI BattleUI { get; set; }
    /// <summary>
    /// スロット管理オブジェクト
    /// </summary>
    public  BadgeSlotUI SlotUI { get; set; }
    /// <summary>
    /// ポーズボタン管理オブジェクト
    /// </summary>
    public  BattlePauseButton PauseButton { get; set; }
    
    /// <summary>
    /// 戦闘中のスプレー管理オブジェクト
    /// </summary>
    public SprayParticle Spray { get; set; }
    
    /// <summary>
    /// UIカメラ
    /// </summary> 
    public UICamera UICameraObject { get; set; }


    //準備画面
    public BattleReady BattleReadyTask{get;set;}
    //ノイズエフェクト　テスト
    BattleErased BattleErasedTask{get;set;}
    //タイマー管理オブジェクト
    public BattleTimer BattleTimerTask{get;set;}
    //経験値管理オブジェクト
    public BattleExp BattleExpTask{get;set;}
    //コンボ表示管理オブジェクト
    public ComboInfo ComboInfoTask{get;set;}

    //HPバー
    HPBarInfo HPBarInfoTask{get;set;}
    //ボスHPバー
    public HPBossInfo HPBossInfoTask { get; set; }
    
    //GameOverクラス
    BattleGameOver BattleGameOverObject { get; set; }

    // ** イベント関連 ** //
    /// <summary>
    /// 共通のタッチ判定フラグ
    /// </summary>
    public bool IsCommonTouch { get; set; }

    /// <summary>
    /// 共通のタッチ判定座標
    /// </summary>
    public Vector2 CommonTouchPosition { get; set; }

    /// <summary>
    /// 戦闘中の特殊能力判定クラス
    /// </summary>
    public BattleAbility AbilityManager { get; set; }

    // ** バッジ関連 ** //
    /// <summary>
    /// バッジオブジェクトを格納したリスト
    /// </summary>
    public ArrayList BadgeList { get; set; }
    
    /// <summary>
    /// 味方バッジオブジェクト
    /// </summary>
    public BattleBadgePartner PartnerBadge { get; set; }

    /// <summary>
    /// スペシャルバッジ用のプレイヤー→味方引き渡しボタン
    /// </summary>
    public SpecialBadgeUI SpecialBadgeButton { get; set; }

    // ** オブジェクト関連 ** //
    /// <summary>
    /// プレイヤーオブジェクト
    /// </summary>
    public BattlePlayer Player { get; set; }

    /// <summary>
    /// エネミーオブジェクトを格納したリスト
    /// </summary>
    public ArrayList EnemyList { get; set; }

    /// <summary>
    /// 障害物オブジェクトを格納したリスト
    /// </summary>
    public ArrayList ObstacleList { get; set; }

    /// <summary>
    /// ボスオブジェクトを格納したリスト
    /// </summary>
    public ArrayList BossList { get; set; }

    // ** 共通シェーダー ** //
    /// <summary>
    /// 文字描画用のシェーダー
    /// </summary>
    public Material TextShaderMaterial { get; set; }

    /// <summary>
    /// ノイズ描画用のシェーダー
    /// </summary>
    public Material NoizeShaderMaterial { get; set; }

    /// <summary>
    /// 影描画用のシェーダー
    /// </summary>
    public Material ColorMaskMaterial { get; set; }

    // ** 時間制御関連 ** //

    /// <summary>
    /// 攻撃時のHitStopのフレーム数
    /// </summary>
    public float HitStopFrame { get; set; }
    /// <summary>
    /// Length in seconds of the running hit stop. SetPauseObject uses it with HitStopTimer to work
    /// out how much of the stop remains when the game is paused.
    /// </summary>
    private float HitStopBackup { get; set; }
    /// <summary>
    /// Real-time clock value taken when the hit stop began. It is unaffected by time scale, so
    /// pause time is measured in real seconds.
    /// </summary>
    private float HitStopTimer { get; set; }
    
    /// <summary>
    /// 一時停止するスプライトのリスト
    /// </summary>
    public ArrayList StopSpriteList { get; set; }

    /// <summary>
    /// ポーズ時にも止まるスプライトのリスト
    /// </summary>
    public ArrayList TimeStopSpriteList { get; set; }



    /// <summary>
    /// バトル開始時に入ってるバッジID
    /// </summary>
    public BadgeSet.eBadgeSet BadgeSetID { get; set; }

    /// <summary>
    /// 今回バトルで使用する相棒
    /// </summary>
    public PlayerParam.ePartnerType BattlePartner { get; set; }

    /// <summary>
    /// ネクが設定している相棒
    /// </summary>
    public PlayerParam.ePartnerType SetPartner { get; set; }

    /// <summary>
    /// エネミーに連続何回サイコキネ吹いたか？
    /// </summary>
    public int ComboCounter { get; set; }

    /// <summary>
    /// テックの連続実行回数
    /// </summary>
    public int TechCounter { get; set; }


    //準備中
    public bool IsPreparation { get; set; }
    //戦闘終了後処理
    public bool IsPostProcessing { get; set; }
    //マップ、味方スクロールして登場
    public bool IsStartScroll { get; set; }
    //通常バッジのスロット表示状態
    public bool IsBadgeMainSlot { get; set; }
    //スロットの切り替え時のトリガー
    public bool IsChangeMainSlot { get; set; }
	//影描画するか
	public bool IsShadowDraw { get; set; }


    //戦闘結果格納変数
    eEndResult EndResult { get; set; }
    
    //サスペンドされたかどうか
    public bool IsSleepFlag { get; set; }
    //ボイスの再生に保持しておく変数
    public SoundObject NekuVoice { get; set; }
    public SoundObject PartnerVoice { get; set; }

    /// <summary>
    /// 戦闘、バッジ管理オブジェクトの初期化
    /// </summary>
    void Awake()
    {
        Resources.UnloadUnusedAssets();
        // The singleton and BattleDamage's reference are set before anything else, so objects
        // built later in Awake can reach this manager.
        mBattleManager = this;

        BattleDamage.BattleManagerObject = this;
        // Update and LateUpdate return at once while this is true. Start clears it, so no state
        // runs before Start has created the player, badges and enemies.
        this.IsSceneLoading = true;
        this.IsFinishScene = false;
        // Param is the shared BattleParam instance. Static code such as GainSynchro reaches the
        // same object through BattleParam.GetBattleParam.
        this.Param = BattleParam.GetBattleParam;
        
        this.HitStopFrame = 0;
        this.IsShadowDraw = true;
        this.IsPreparation = true;
        this.IsStartScroll = true;        
        this.IsBadgeMainSlot = true;
        this.IsChangeMainSlot = true;
        this.IsPause = false;
        this.IsStop = false;
        this.BadgeList = new ArrayList();
        this.PartnerBadge = null;
        this.SpecialBadgeButton = null;
        this.SpecialBattle = null;
        this.EnemyList = new ArrayList();
        this.ObstacleList = new ArrayList();
        this.BossList = new ArrayList();
        this.StopSpriteList = new ArrayList();
        this.TimeStopSpriteList = new ArrayList();
        this.IsSleepFlag = false;

        this.SetPartner = PlayerParam.ePartnerType.None;
        this.BadgeSetID = BadgeSet.eBadgeSet.GLOBAL;

        // Starts the battle with no flags set. Func_NextRound zeroes the field again at each new
        // round, which also drops flags such as FINAL_WIN or DIRECT_WIN.
        this.BattleManagerFlag = 0;
        BattlePrize.PrizeEntryNum = 0;

        // ** SpritePrefab ** //
        this.BattlePrefab = new SpritePrefab(CalcCamera.GetCamera);
        this.BattlePrefab.AddSpritePrefab("Touch", "UI/Touch/TouchPrefab");
        this.BattlePrefab.AddSpritePrefab("BattleEffect", "UI/Touch/Btl_Effect");
        this.BattlePrefab.AddSpritePrefab("Prize", "UI/Touch/Btl_Praise");
        this.BattlePrefab.AddSpritePrefab("Gauge", "UI/Touch/BadgeGage");

        // ** Material ** //
        this.TextShaderMaterial = new Material((Resources.Load("Materials/Shader/GUI.Text Shader") as Material));
        this.NoizeShaderMaterial = new Material((Resources.Load("Materials/Shader/Noize") as Material));
        this.ColorMaskMaterial = new Material((Resources.Load("Materials/Shader/ColorMask") as Material));

        // ** TaskManager ** //
        this.BattleAllManager = new TaskManager();
        this.BattleTaskManager = new TaskManager();
        this.PsychicsTaskManager = new PsychicsManager();

        // ** Main ** //
        this.CollisionManager = new BattleCollision();
        this.AbilityManager = new BattleAbility();

        // ** UIObject ** //
        this.BattleUI = new BattleCommonUI();
        this.UICameraObject = UICamera.GetUICamera();
        this.SlotUI = null;
        
        this.ComboInfoTask = new ComboInfo();
        this.BattleTimerTask = new BattleTimer();
        this.BattleExpTask = new BattleExp();
        this.HPBarInfoTask = new HPBarInfo();
        this.HPBossInfoTask = new HPBossInfo();

        // ** EffectObject ** //
        this.BattleEffect = new BattleEffectManager();

        // ** ReadyObject ** //
        this.BattleReadyTask = new BattleReady();
        this.BattleErasedTask = new BattleErased();
        this.BattleGameOverObject = BattleGameOver.EntryBattleGameOver();

        this.Param.InitTemporary();

        // Runs before GetBattlePartner and the Start entries, which read Param.CurrentEnemySetID
        // for this round.
        this.Param.SetRound();
        // The battle BGM is started from a coroutine so that it waits for the BGM already playing
        // to be cleared first.
        this.StartCoroutine("SetBattleBgmCoroutine");
        BattleField.EntryBattleField();

        // The partner is fixed here in Awake because Start needs it for SetSynchroValue and for
        // deciding whether SpecialBattle is created.
        this.BattlePartner = this.GetBattlePartner();
        DamageParam.Inisialize();

        DamageParam.DamageData testData = DamageParam.GetDamageParam(DamageParam.eDamageID.SWORD_00);

        // The spray object is a separate scene object created from a prefab. It is removed through
        // Spray.RemoveObject at battle end.
        GameObject temp = GameObject.Instantiate(Resources.Load("Prefabs/UI/Touch/SprayPrefab")) as GameObject;
        Spray = temp.GetComponent("SprayParticle") as SprayParticle;
        Spray.SetUpParticle(256, 100.0f);
        //ステート関数の設定
        
        this.mStateFunc = new StateFuncs();

        //開始中
        this.mStateFunc.Add(
            new StateFuncs.StateFuncBase(
                "StartDirect",
                new StateFuncs.dStateFunc(this.Func_StartDirect),
                null
            )
        );

        //戦闘中
        this.mStateFunc.Add(
            new StateFuncs.StateFuncBase(
                "Main",
                new StateFuncs.dStateFunc(this.Func_Main),
                null
            )
        );


        //戦闘後ちょっと猶予
        this.mStateFunc.Add(
            new StateFuncs.StateFuncBase(
                "PostBattle",
                new StateFuncs.dStateFunc(this.Func_PostBattleWait),
                null
            )
        );


        this.mStateFunc.Add(
            new StateFuncs.StateFuncBase(
                "EndDirect",
                new StateFuncs.dStateFunc(this.Func_EndDirect),
                null
            )
        );









        // Func_FadeOut never changes state. The fade's end callback, FadeOutDelegate, chooses
        // NextRound or leaves the scene.
        this.mStateFunc.Add(
            new StateFuncs.StateFuncBase(
                "FadeOut",
                new StateFuncs.dStateFunc(this.Func_FadeOut),
                new StateFuncs.dStateFunc(this.Func_FadeOutInit)
            )
        );






        // Func_NextRound resets the round and switches straight back to StartDirect within one
        // update.
        this.mStateFunc.Add(
            new StateFuncs.StateFuncBase(
                "NextRound",
                new StateFuncs.dStateFunc(this.Func_NextRound),
                null
            )
        );


        // Entered from StartPartnerBattle and the two last-battle methods, and left back to Main
        // by Func_SpecialDirect.
        this.mStateFunc.Add(
            new StateFuncs.StateFuncBase(
                "SpecialDirect",
                new StateFuncs.dStateFunc(this.Func_SpecialDirect),
                null
            )
        );



		
    }

    /// <summary>
    /// スペシャル用のやつです
    /// </summary>
    SpecialDummy mSpecialPrafab;
    SpecialDummy mSpecialDirect;

    /// <summary>
    /// Polls once per frame until the sound manager has no current BGM, then starts the battle BGM.
    /// This keeps the battle track from starting while the earlier one is still set.
    /// </summary>
    IEnumerator SetBattleBgmCoroutine()
    {
        SoundManager sm = SoundManager.GetSoundManager();

        while (sm.CurrentBGM != null)
        {
            yield return null;
        }

        BattleBGM.SetBattleBGM();
    }

    /// <summary>
    /// Runs after Awake, once the other scene objects such as the battle camera and player exist.
    /// The entry order here is repeated by Func_NextRound for later rounds.
    /// </summary>
    void Start()
    {
        // From here on Update and LateUpdate do their work.
        this.IsSceneLoading = false;
        CalcCamera.GetCalcCamera.SetTargetTouchCamera(BattleCamera.GetBattleCamera.GetTouchCamera());

        this.PostEffectMngrObject = (Instantiate(Resources.Load("Prefabs/Effect/PostEffectMngr", typeof(PostEffectMngr))) as PostEffectMngr);
        this.PostEffectMngrObject.mMainCamera = BattleCamera.GetBattleCamera.GetCamera();

        this.Player = BattlePlayer.GetBattlePlayer;

        // Ability setup comes before SetSynchroValue because that method reads partner abilities
        // such as SYNCHRO_ADD.
        this.AbilityManager.BattleAbilitySetupStart();
        // true marks the first round, so the SYNCHRO_ADD ability bonus is applied and no previous
        // partner's value is saved.
        this.SetSynchroValue(true);

        BattleBadge.EntryBadge(this.Param.CurrentEnemySetID);
        // Creates or drops the slot UI according to Param.IsNeedSlotChange for this round.
        this.EntrySlotUI();
        this.PauseButton = new BattlePauseButton();
        this.EndResult = eEndResult.None;

        this.ComboCounter = 0;
        this.TechCounter = 0; 
        
        this.Player.BattleInitPlayer(true);

        BattleMonster.EntryGroup(this.Param.CurrentEnemySetID);

        BattleObs.EntryBattleObstacle();

        this.GetReadyEntry();

        // The battle timer is shown only with the DISP_TIME ability or in Check mode. The elapsed
        // time is counted in UpdateTimer either way.
        if(this.AbilityManager.IsEnableAbility(AbilityParam.eExecuteType.DISP_TIME) || this.Param.Mode == BattleParam.eBattleMode.Check)
        {
            this.BattleTimerTask.TimerEntry();
        }    

        this.BattleExpTask.ExpEntry();
        this.ComboInfoTask.ComboInfoEntry();
        this.HPBarInfoTask.HPBarTaskEntry();


        // && binds before ||, so this reads (Shiki ≤ partner ≤ Beat) or partner == Last. The range
        // test depends on the declared order of ePartnerType, and any value declared between Shiki
        // and Beat also passes. For other partners SpecialBattle stays null and StartPartnerBattle
        // refuses.
        if(this.BattlePartner >= PlayerParam.ePartnerType.Shiki && 
           this.BattlePartner <= PlayerParam.ePartnerType.Beat ||
           this.BattlePartner ==  PlayerParam.ePartnerType.Last)
        {
            this.SpecialBattle = new SpecialBattleManager(false);
        }
       
		// StartDirect waits until IsPreparation becomes false before moving to Main.
		this.mStateFunc.SetState("StartDirect");
    }

    /// <summary>
    /// サスペンド時に実行されます
    /// </summary>
    /// <param name="inIsPause"></param>
    void OnApplicationPause(bool inIsPause)
    {
        // Only the pause edge is recorded. Resuming leaves IsSleepFlag true, and Func_NextRound
        // clears it at the next round.
        if (inIsPause == true)
        {
            this.IsSleepFlag = true;

        }
    }

    /// <summary>
    /// バトルが終了した際の消去処理
    /// </summary>
    /// <param name="inNextScene">次のシーン</param>
    void BattleEndResourcesUnload(string inNextScene)
    {
        // What is left of the battle this frame stands still.
        this.IsStop = true;
        // Teardown begins. The sprite lists are set to null below, so anything that reads
        // StopSpriteList or TimeStopSpriteList after this call would get null. IsFinishScene, set
        // later, stops Update and LateUpdate first.
        this.BattlePrefab.RemoveSpritePrefabALL();
        this.TextShaderMaterial = null;
        this.NoizeShaderMaterial = null;
        this.ColorMaskMaterial = null;
        this.StopSpriteList.Clear();
        this.StopSpriteList = null;
        this.TimeStopSpriteList.Clear();
        this.TimeStopSpriteList = null;

        // Tasks are deleted before the objects and textures they may use are removed.
        this.BattleAllManager.DeleteAllTask();
        this.BattleTaskManager.DeleteAllTask();
        this.PsychicsTaskManager.DeleteAllTask();

        //各オブジェクトのRemoveObject()
        this.Player.RemoveObject();
        // Each obstacle and enemy removes itself, then the lists are emptied so no references
        // outlive the scene.
        foreach(BattleObject temp in this.ObstacleList)
        {
            temp.RemoveObject();
        }
        this.ObstacleList.Clear();
        foreach (BattleObject temp in this.EnemyList)
        {
            temp.RemoveObject();
        }

        this.EnemyList.Clear();
        BattleMonster.ClearWorld();

        this.CollisionManager.RemoveCollisionAll();
        BattleField.RemoveBattleField();
        foreach (BattleBadge temp in this.BadgeList)
        {
            temp.ReleaseTexture();
        }
        this.BadgeList.Clear();
        // PartnerBadge is also set to null, while SpecialBadgeButton only has its texture released
        // and keeps its reference.
        if (this.PartnerBadge != null)
        {
			this.PartnerBadge.ReleaseTexture();
			this.PartnerBadge = null;
		}
        if(this.SpecialBadgeButton != null)
        {
            this.SpecialBadgeButton.ReleaseTexture();
        }
        this.BattleEffect.ReleaseTexture();
        this.BattleUI.ReleaseTexture();
        if (this.SlotUI != null)
        {
            this.SlotUI.ReleaseTexture();
        }
        this.PauseButton.ReleaseTexture();
        this.Spray.RemoveObject();
        this.BattleReadyTask.ReleaseTexture();
        this.BattleErasedTask.ReleaseTexture();
        this.BattleTimerTask.ReleaseTexture();
        this.BattleExpTask.ReleaseTexture();
        this.ComboInfoTask.ReleaseTexture();
        this.HPBarInfoTask.ReleaseTexture();
        this.HPBossInfoTask.ReleaseTexture();
        BattleGameOverObject.ReleaseTexture();

        // Runs after the references above are dropped so the released textures and materials can
        // be reclaimed.
        Resources.UnloadUnusedAssets();

        // Leaving for any scene other than "Battle" (a null scene counts too) clears all battle
        // flags except NOSTOP_BGM, which is read first and put back. Example: NOSTOP_BGM and
        // FORBID_ESCAPE set leaves only NOSTOP_BGM. A retry reloads "Battle", so its flags are
        // kept.
        if (inNextScene != "Battle")
        {
            bool isNoStopBGM = false;
            if (BattleParam.IsBattleFlag(BattleParam.eBattleFlag.NOSTOP_BGM))
            {
                isNoStopBGM = true;
            }
            BattleParam.ClearBattleFlag();
            if (isNoStopBGM)
            {
                BattleParam.SetBattleFlag(BattleParam.eBattleFlag.NOSTOP_BGM);
            }
        }

        CalcCamera.GetCalcCamera.ClearTargetCamera();
        // From here on Update and LateUpdate return at once, so nothing touches the objects
        // removed above.
        this.IsFinishScene = true;


        // A named scene is loaded directly. A null scene returns to the field, except that battle
        // E1_SPB_02 goes on to the tutorial scene. The flags for that are set after the clearing
        // above, so they survive.
        if (inNextScene != null)
        {
            Utility.ChangeLoadLevel(inNextScene);
        }
        else if (this.Param.ID != BattleParam.eBattleID.E1_SPB_02)
        {
            FieldManager.Enter();
        }
        else
        {
            BattleParam.SetBattleFlag(BattleParam.eBattleFlag.FORBID_ESCAPE);
            BattleParam.SetBattleFlag(BattleParam.eBattleFlag.NOREPLAY_BGM);


            BattleParam.CreateGlobalToBattleParam(BattleParam.eBattleID.TUTORIAL_02);
            Utility.ChangeLoadLevel("TutorialScene");
        }       


    }

    /// <summary>
    /// Input, slot switch and pause are read first so the rest of the frame sees this frame's pause
    /// state. While paused, only the state function runs. The timer, hit stop and collisions wait.
    /// </summary>
    void Update()
    {
        DebugStateString = this.mStateFunc.GetStateName();

        if (this.IsSceneLoading == true || this.IsFinishScene == true)
        {
            return;
        }

        this.UpdateTouchState();
        this.UpdateSlotState();
        this.UpdatePause();

        if (this.IsPause == true)
        {
            // States still run while paused. This lets an escape chosen from the pause menu reach
            // Func_Main and carry on through PostBattle to FadeOut without unpausing.
            this.mStateFunc.Update();
            return;
        }

        this.UpdateTimer();

        this.UpdateSetHitStop();

        this.mStateFunc.Update();

        // Collisions are updated after the state function, so a win found in Func_Main is checked
        // on this frame's state before the collisions move on.
        this.CollisionManager.UpdateCollision();
    }

    /// <summary>
    /// Each later tier stops under more conditions: BattleAllManager always runs, BattleTaskManager
    /// stops on pause or IsStop, and PsychicsTaskManager also stops during a time stop.
    /// </summary>
    void LateUpdate()
    {
        if (this.IsSceneLoading == true || this.IsFinishScene == true)
        {
            return;
        }

        this.BattleAllManager.UpdateTask();

        if (this.IsPause == true || this.IsStop == true)
        {
            return;
        }

        this.BattleTaskManager.UpdateTask();

        if (IsFlag(eFlag.ACTIVE_TIMESTOP))
        {
            return;
        }

        this.PsychicsTaskManager.UpdateTask();
    }

    /// <summary>
    /// Stays in StartDirect every frame until IsPreparation is false. Awake and Func_NextRound both
    /// set it true.
    /// </summary>
    private void Func_StartDirect()
    {
        if(this.IsPreparation == false)
        {
            this.mStateFunc.SetState("Main");     
        }              
    }






    /// <summary>
    /// EndResult may also already have been set by SetBattleEndResult, for Lose or Escape, and
    /// Func_Main handles it the same way. SetBattleEnd is called once, on the frame of the switch
    /// to PostBattle.
    /// </summary>
    private void Func_Main()
    {
        this.CheckBattleWinResult();

        //勝つか、負けたらPostBattleに
        if(EndResult != eEndResult.None)
        {
            this.Player.SetBattleEnd();
            this.mStateFunc.SetState("PostBattle");
        }
    }
    
    /// <summary>
    /// Win and Suspend wait for CheckBattleEnd, so bosses, prizes and boss death effects finish
    /// first. Lose waits for the game-over screen to end. Escape goes on at once.
    /// </summary>
    private void Func_PostBattleWait()
    {
        if (EndResult == eEndResult.Win || EndResult == eEndResult.Suspend)
        {
            if (this.CheckBattleEnd() == false)
            {
                return;
            }
        }        
        else if(EndResult == eEndResult.Lose && BattleGameOverObject.IsEndGameOver() == false)
        {
            return;
        }

        switch (EndResult)
        {
            case eEndResult.Win:
                
                // Starts the erase effect that Func_EndDirect waits on before fading.
                BattleErasedTask.NoizeEraceEntry();

                // From now on CheckBootPartnerBadge, StartPartnerBattle and the pause menu's
                // escape are refused.
                this.IsPostProcessing = true;

                //バッジ倍率の不具合を修正するために追加したフラグ
                foreach (BattleBadge temp in this.BadgeList)
                {
                    temp.SetPostBattle();
                }
                
                this.mStateFunc.SetState("EndDirect");
                break;
            case eEndResult.Suspend:
            case eEndResult.Escape:
                this.mStateFunc.SetState("FadeOut");
                break;
            case eEndResult.Lose:
                this.mStateFunc.SetState("FadeOut");
                break;
        }     
    }

    /// <summary>
    /// Waits on the erase effect started in Func_PostBattleWait, and only then fades out.
    /// </summary>
    private void Func_EndDirect()
    {
        if(BattleErasedTask.IsFinish)
        {              
            this.mStateFunc.SetState("FadeOut");
        }         
    }

 




    /// <summary>
    /// A FINAL_WIN fades to opaque black. Any other end first sets the overlay to transparent white
    /// and then fades to opaque white. Both fades last cFadeOutFrame and call FadeOutDelegate when
    /// done.
    /// </summary>
    private void Func_FadeOutInit()
    {
        if(IsFlag(eFlag.FINAL_WIN))
        {
            Color end = new Color(0f, 0f, 0f, 1.0f);
            Global.CameraFade.StartFade(end, cFadeOutFrame, FadeOutDelegate);
        }
        else
        {
            Global.CameraFade.SetScreenOverlayColor(new Color(1, 1, 1, 0));
            Color end = new Color(1.0f, 1.0f, 1.0f, 1.0f);
            Global.CameraFade.StartFade(end, cFadeOutFrame, FadeOutDelegate);
        }
    }
    
    /// <summary>
    /// Once the state's timer reaches 5.0, the overlay is set back to transparent white on every
    /// update. The scene change itself is driven by FadeOutDelegate.
    /// </summary>
    private void Func_FadeOut()
    {
        if(this.mStateFunc.Timer >= 5.0f)
        {
           Global.CameraFade.SetScreenOverlayColor(new Color(1, 1, 1, 0));             
        }
    }





    /// <summary>
    /// Clears only what belongs to the finished round: tasks, psychics, collisions, obstacles and
    /// the monster world. Player, badges and UI objects are kept and re-entered below.
    /// </summary>
    private void Func_NextRound()
    {
        this.BattleTaskManager.DeleteAllTask();
        this.PsychicsTaskManager.DeleteAllTask();
        this.CollisionManager.RemoveCollisionAll();
        

        foreach (BattleObject temp in this.ObstacleList)
        {
            temp.RemoveObject();
        }

        this.ObstacleList.Clear();

        BattleMonster.ClearWorld();

        // The per-round values go back to their Awake defaults, so the next round starts with no
        // result, no combo and no flags.
        this.EndResult = eEndResult.None;
        this.Param.IsBossBattle = false;
        this.Param.IsSynchroEnable = true; //ラウンドごとにシンクロは戻る
        this.ComboCounter = 0;
        this.TechCounter = 0;
        this.HitStopFrame = 0;
        this.IsShadowDraw = true;
        this.IsPreparation = true;
        this.IsStartScroll = true;
        this.IsPostProcessing = false;
        this.IsBadgeMainSlot = true;
        this.IsChangeMainSlot = true;
        this.IsSleepFlag = false;
        this.BattleManagerFlag = 0;

        // After the round's objects are cleared, the same entry steps as Awake and Start run
        // again, in the same order that Param.SetRound must come before the partner and enemy
        // entries.
        this.Player.InitTouchEnable();

        Resources.UnloadUnusedAssets();

        this.Param.SetRound();
        BattleBGM.SetBattleBGM();
        BattleField.ReEntryBattleField();
        BattleCamera.GetBattleCamera.ReEntryBattleCamera();

        // The partner can differ between rounds because GetBattlePartner depends on the new
        // round's enemy set.
        this.BattlePartner = this.GetBattlePartner();

        this.AbilityManager.BattleAbilitySetupStart();
        // false marks a later round, so the previous partner's sync value is saved and the ability
        // bonus is not added again.
        this.SetSynchroValue(false);

        BattleMonster.EntryGroup(this.Param.CurrentEnemySetID);

        BattleObs.EntryBattleObstacle();
       
        // ReEntryBadge is used instead of EntryBadge because the badge objects from the first
        // round are kept.
        BattleBadge.ReEntryBadge(this.Param.CurrentEnemySetID);
        this.EntrySlotUI();

        this.Player.BattleInitPlayer(false);

        this.GetReadyEntry();


        if(this.AbilityManager.IsEnableAbility(AbilityParam.eExecuteType.DISP_TIME) || this.Param.Mode == BattleParam.eBattleMode.Check)
        {
            this.BattleTimerTask.TimerEntry();
        }     
        this.BattleExpTask.ExpEntry();
        this.ComboInfoTask.ComboInfoEntry();
        this.HPBarInfoTask.HPBarTaskEntry();

        Resources.UnloadUnusedAssets();

        // Round two starts with the same opening wait as round one.
        this.mStateFunc.SetState("StartDirect");              
    }







    /// <summary>
    /// Runs once when the end fade completes and is removed from the fade at once. It decides
    /// whether another round follows, and if not, where the game goes next.
    /// </summary>
    private void FadeOutDelegate()
    {
        //クロージャメモリ回避用
        Global.CameraFade.RemoveFadeEndFunction(FadeOutDelegate);

        // true means the whole battle is over. For Win or Suspend, SetNextBattle returning true
        // means another round is queued, so this becomes false and NextRound runs. Lose and Escape
        // always end the battle.
        bool flgSettingNextBattle = true;

        if (EndResult == eEndResult.Win || EndResult == eEndResult.Suspend)
        {
            flgSettingNextBattle = ! this.Param.SetNextBattle();
        }

        //ラウンドが終わっていれば、バトル終了
        if (flgSettingNextBattle)
        {           
            FieldParam fieldParam = FieldParam.GetFieldParam;

            // A game-over screen that reported Escape turns the loss into an escape, so it is
            // handled by the Escape branch below.
            if (this.EndResult == BattleManager.eEndResult.Lose)
            {
                //飛んだフラグが立っていたらEscape
                if (this.BattleGameOverObject.GameOverResult == BattleGameOver.eGameOverResult.Escape)
                {
                    this.EndResult = eEndResult.Escape;
                }               
            }

            // true means returning directly through BattleEndResourcesUnload(null). false means
            // going to the result screen (Win) or the game-over choice (Lose).
            bool flgTrueBattleEnd = true;
            switch (this.EndResult)
            {
                case eEndResult.Escape:
      
                    // Outside the tutorial, experience is kept and the field entry mode depends on
                    // FREE_ESCAPE and on whether Neku has a partner. In the tutorial only the
                    // entry mode is set.
                    if(this.Param.Mode != BattleParam.eBattleMode.Tutorial)
                    {
                        this.Param.ResultExpToPlayerParam();
                        if(BattleParam.IsBattleFlag(BattleParam.eBattleFlag.FREE_ESCAPE))
                        {
                            fieldParam.EnterMode = FieldParam.FLD_ENTERMODE.BATTLE_ESCAPE_NO_EVENT_NO_BATTERY;
                        }
                        else if(PlayerParam.GetPlayerParam.Neku.Partner == PlayerParam.ePartnerType.None)
                        {
                            fieldParam.EnterMode = FieldParam.FLD_ENTERMODE.BATTLE_ESCAPE_NO_EVENT;
                        }
                        else
                        {
                            fieldParam.EnterMode = FieldParam.FLD_ENTERMODE.BATTLE_ESCAPE;
                        }                     
                    }
                    else
                    {
                        fieldParam.EnterMode = FieldParam.FLD_ENTERMODE.BATTLE_ESCAPE_NO_EVENT;
                    }
                    break;
                case eEndResult.Suspend:

                       
                    // Suspend keeps experience, sync, time and report like a win but returns
                    // without a result screen. BOS_06 also gets the clear bonus and leaves
                    // EnterMode unchanged.
                    flgTrueBattleEnd = true;              
                    this.Param.ResultExpToPlayerParam();
                    this.Param.ResultSyncToPlayerParam(this.BattlePartner); //中断２バトルの仕様変更により、シンクロ値は持ち込む
                    this.Param.ResultTimeToPlayerParam();// リザルトでネクのレポートＤＢが変更されたので持ち込む
                    this.Param.ResultNoizeReportToPlayerParam();

                    //ＢＯＳ＿０６はスキップで終了できないので、クリア時と同じ処理にします。
                    if (this.Param.CurrentEnemySetID == mm.EMonsterSet.BOS_06) 
                    {
                        this.Param.CalcResultBonus();
                    }
                    //メインステージで中断したので、その辺に飛ばす
                    else
                    {
                        fieldParam.EnterMode = FieldParam.FLD_ENTERMODE.BATTLE_ESCAPE_NO_EVENT_NO_BATTERY;
                    }
                    break;
                //リザルトへ遷移するやつ
                case eEndResult.Win:
                    // Outside the tutorial a win goes to the result screen after the results are
                    // copied to the player. In the tutorial flgTrueBattleEnd stays true, so it
                    // returns directly with BATTLE_WIN.
                    if(this.Param.Mode != BattleParam.eBattleMode.Tutorial)
                    {
                        flgTrueBattleEnd = false;
                        this.Param.ResultExpToPlayerParam();
                        this.Param.ResultSyncToPlayerParam(this.BattlePartner);
                        this.Param.CalcResultBonus();           
                        this.Param.ResultTimeToPlayerParam();
                        this.Param.ResultNoizeReportToPlayerParam();
                    }
                    fieldParam.EnterMode = FieldParam.FLD_ENTERMODE.BATTLE_WIN;                  

                    break;
                case eEndResult.Lose:
                    // Nothing is copied on a loss. The game-over choice below decides the next
                    // scene.
                    flgTrueBattleEnd = false;
                    break;
            }

            SoundManager.StopAllSE();
            SoundManager.StopAllStream();

            if (flgTrueBattleEnd)
            {
                // BGM fades out unless NOSTOP_BGM keeps it playing. In that case, if the battle
                // ended while paused, the BGM paused by UpdatePause is resumed.
                if (BattleParam.IsBattleFlag(BattleParam.eBattleFlag.NOSTOP_BGM) == false)
                {
                    SoundManager.StopBGM(cFadeOutFrame);
                }
                else if (this.IsPause == true)
                {
                    SoundManager.PauseBGM(false);
                }

                this.BattleEndResourcesUnload(null);
            }
            else if (this.EndResult != eEndResult.Lose)
            {
                if (BattleParam.IsBattleFlag(BattleParam.eBattleFlag.NOSTOP_BGM) == true && this.IsPause == true)
                {
                    SoundManager.PauseBGM(false);
                }

                // Tells the result scene that its data comes from a battle before loading it.
                MiscParam miscParam = MiscParam.GetMiscParam;
                miscParam.ResultType = ResultShare.eResultType.Battle;

                this.BattleEndResourcesUnload("BattleResult");
            }
            else
            {
                SoundManager.StopBGM(cFadeOutFrame);

                // Only GotoTitle, Retry and EasyRetry are handled here. Retry rebuilds the battle
                // parameters from the same ID and reloads "Battle", so BattleEndResourcesUnload
                // keeps the battle flags.
                switch(this.BattleGameOverObject.GameOverResult)
                {
                    case BattleGameOver.eGameOverResult.GotoTitle:
                        this.BattleEndResourcesUnload("UI_Title");
                        break;
                    case BattleGameOver.eGameOverResult.Retry:
                    case BattleGameOver.eGameOverResult.EasyRetry:

                        //ステータスリセットでリトライしてもエリアが読まれないように
                        BattleParam.eBattleField temp = this.Param.BaseField;
                        BattleParam.CreateGlobalToBattleParam(this.Param.ID);
                        this.Param.BaseField = temp;

                        // EasyRetry also lowers the difficulty of the global BattleParam used by
                        // the reloaded battle.
                        if(BattleGameOverObject.GameOverResult == BattleGameOver.eGameOverResult.EasyRetry)
                        {
                            BattleParam.GetBattleParam.Difficulty = PlayerParam.eDifficultyType.Easy;
                        }

                        // Removed so that the retried battle plays its BGM again.
                        BattleParam.RemoveBattleFlag(BattleParam.eBattleFlag.NOREPLAY_BGM); 
                                                 
                        this.BattleEndResourcesUnload("Battle");
                        break;
                }                                               
            }
        }
        else
        {
            // Another round is queued. Everything stays loaded and Func_NextRound resets it.
            this.mStateFunc.SetState("NextRound");
        }
    }
    
   




    /// <summary>
    /// スペシャルの切り込みの処理
    /// </summary>
    private void Func_SpecialDirect()
    {
        // Drives the special battle once per frame until it reports finished. It then clears
        // FORBID_PAUSE and both ACTIVE_SPECIAL bits, switches all objects back from special mode
        // and returns to Main.
        if (SpecialBattle.IsFinished() == false)
        {
            SpecialBattle.Update();
        }
        else
        {
            this.DeleteFlag(eFlag.FORBID_PAUSE | eFlag.ACTIVE_SPECIAL);
            this.SetSpecialObject(false);

            if(SpecialBadgeButton != null)
            {
                // With a special badge button present, the whole sync gauge and any ability bonus
                // are used up by the special.
                this.Param.SyncValue = 0;
                this.Param.SyncAbilityAdd = 0;
                SpecialBadgeButton.ClearIsSpecial();
            }

            this.mStateFunc.SetState("Main");
        }
    }

    //////////////////////////////////////////////////////////////////////////////

    //シンクロ値関連処理
    void SetSynchroValue(bool inIsFirst)
    {
        // Only Shiki, Joshua and Beat count as partners here (see IsAlone). Last, Tutorial and
        // None go to the else branch, where sync is zeroed.
        if(this.IsAlone() == false)
        {
            //パートナーが変わってたら初期化
            if(this.BattlePartner != this.SetPartner)
            {
                //初回以外は以前のバディに保存
                if(inIsFirst == false)
                {
                    // On later rounds the previous partner's value is written back before the new
                    // partner's value is loaded, and only when that previous partner was one of
                    // the three real partners.
                    if (this.SetPartner == PlayerParam.ePartnerType.Shiki ||
                        this.SetPartner == PlayerParam.ePartnerType.Joshua ||
                        this.SetPartner == PlayerParam.ePartnerType.Beat)
                    {
                        this.Param.ResultSyncToBattleParam(this.SetPartner);
                    }
                }
                // Loads the stored value of the new partner. On the first round SYNCHRO_ADD adds a
                // bonus scaled so that 100 means one full gauge of 1000. Example: an ability value
                // of 20 gives 20 * 1000 / 100 = 200.
                this.Param.SyncValue = this.Param.GetPartnerSynchroValue(this.BattlePartner);
                this.Param.SyncAbilityAdd = 0;
                if(inIsFirst)
                {
                    if(AbilityManager.IsEnableAbilityPartner(AbilityParam.eExecuteType.SYNCHRO_ADD))
                    {
                        this.Param.SyncAbilityAdd = (int)((float)AbilityManager.GetAbilityParam(AbilityParam.eExecuteType.SYNCHRO_ADD) * 1000 / 100);
                    }
                }
            }

            //スペシャル最大個数調べて、上限を設定する

            //1000が100%になるように しとく
            int synchroCount = 3;
            synchroCount = 0; 
            // Each real partner has its own item, and the count of that item held sets how many
            // gauges are available. Other partners keep a count of 0.
            int itemID = -1;
            switch(this.BattlePartner)
            {
                case PlayerParam.ePartnerType.Shiki:
                    itemID = 714;
                    break;
                case PlayerParam.ePartnerType.Joshua:
                    itemID = 722;
                    break;
                case PlayerParam.ePartnerType.Beat:
                    itemID = 730;
                    break;
            }

            //そのパートナーのアイテムの所持数
            if(itemID >= 0)
            {
                synchroCount = ParameterUtility.GetItemNum(itemID);
            }

            // At most three gauges.
            if(synchroCount > 3)
            {
                synchroCount = 3;
            }


            // Each gauge is 1000. Example: 2 items give SyncMax 2000 and enable specials. No items
            // leave one gauge of 1000 with specials disabled.
            if(synchroCount > 0)
            {
                Param.SyncMax = (synchroCount * 1000);
                Param.IsSpecialEnabel = true;
            }
            else
            {
                Param.SyncMax = 1000;
                Param.IsSpecialEnabel = false;
            }

            //シンクロ攻撃出来無いバトルで強制的に再生できなくする
            if(!this.Param.IsSynchroEnable)
            {
                this.Param.IsSpecialEnabel = false;
            }

            //パートナー状態変わらなかったらまんま
            if(this.BattlePartner != this.SetPartner)
            {
                // On the first round the bonus is added only as far as it fits. Example: SyncValue
                // 2500, bonus 800, SyncMax 3000 shrinks the bonus to 500 and sets SyncValue to
                // 3000. The clamp then keeps the loaded value within 0..SyncMax.
                if(inIsFirst)
                {
                    if(this.Param.SyncValue + this.Param.SyncAbilityAdd <= this.Param.SyncMax)
                    {
                        this.Param.SyncValue += this.Param.SyncAbilityAdd;
                    }
                    else
                    {
                        this.Param.SyncAbilityAdd = this.Param.SyncMax - this.Param.SyncValue;
                        this.Param.SyncValue = this.Param.SyncMax;
                    }
                }

                this.Param.SyncValue = Mathf.Clamp(this.Param.SyncValue, 0, this.Param.SyncMax);
            }
        }
        else
        {
            // Without a partner, the previous partner's value is still saved on later rounds, and
            // then the gauge is emptied with SyncMax 0, which makes GainSynchro clamp every gain
            // to 0.
            if(inIsFirst == false)
            {
                if (this.SetPartner == PlayerParam.ePartnerType.Shiki ||
                    this.SetPartner == PlayerParam.ePartnerType.Joshua ||
                    this.SetPartner == PlayerParam.ePartnerType.Beat)
                {
                    this.Param.ResultSyncToBattleParam(this.SetPartner);
                }
            }
            this.Param.SyncValue = 0;
            this.Param.SyncAbilityAdd = 0;
            this.Param.SyncMax = 0;
        }
    }

    //開始演出オブジェクトの取得
    private void GetReadyEntry()
    {
        // BOS_05_00 and BOS_06 start without the ready display. Every other enemy set enters it.
        switch (this.Param.CurrentEnemySetID)
        {
            case mm.EMonsterSet.BOS_05_00:
            case mm.EMonsterSet.BOS_06:
                break;
            default:
                this.BattleReadyTask.GetReadyEntry();
                break;
        }

    }

    void UpdateTouchState()
    {
        // During the opening, taps are reported as absent.
        if (this.IsPreparation == true)
        {
            this.IsCommonTouch = false;
            return;
        }
   
        Vector2 touch = Vector2.zero;
        this.IsCommonTouch = false;
     
        // Only the last touch in the list is checked, and only on the frame it began. The mouse is
        // read only when there are no touches. The position is converted through the UI camera and
        // stays zero when there is no new tap.
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(Input.touchCount - 1).phase == TouchPhase.Began)
            {
                touch = UICameraObject.TouchToScreen(Input.GetTouch(Input.touchCount - 1).position);
                this.IsCommonTouch = true;
            }
        }
        else if (Input.GetMouseButtonDown(0))
        {
            touch = UICameraObject.TouchToScreen(Input.mousePosition);
            this.IsCommonTouch = true;
        }
        this.CommonTouchPosition = touch;
    }

    //バトル開始時にスロットの有効かどうかの判定
    void EntrySlotUI()
    {
        // The slot UI is created once and reused across rounds while slot changes are needed. It
        // is released and set to null when a round does not need it.
        if (this.Param.IsNeedSlotChange)
        {
            if (this.SlotUI == null)
            {
                this.SlotUI = new BadgeSlotUI();
            }
        }
        else
        {
            if (SlotUI != null)
            {
                this.SlotUI.ReleaseTexture();
                this.SlotUI = null;
            }           
        }
    }

    //スロットの状態の更新処理
    void UpdateSlotState()
    {
        //スペシャル演出中はスロット禁止
        if(IsSpecial() == true)
        {
            return;
        }
        //コンティニューダイアログ表示中もNGです
        if(IsFlag(BattleManager.eFlag.ACTIVE_GAMEOVER) == true)
        {
            return;
        }

        if(this.IsStop == true)
        {
            return;
        }

        //スロットの有効かどうか判定
        if (this.Param.IsNeedSlotChange == false)
        {
            return;
        }

        // IsChangeMainSlot is true only on the frame the slot changed, and a switch sound plays
        // then. Example: true → false sets it and plays SE_weapon_switch. On the next unchanged
        // frame it goes back to false.
        bool oldSlot = this.IsBadgeMainSlot;
        this.IsBadgeMainSlot = this.SlotUI.UpdateSlotUI();
        this.IsChangeMainSlot = false;

        if (oldSlot != this.IsBadgeMainSlot)
        {                
            BattleUtility.BattlePlaySE(SoundManager.eSELabel.SE_weapon_switch);
            this.IsChangeMainSlot = true;
        }
    }

    /// <summary>
    /// 戦闘の経過時間計測処理
    /// </summary>
    void UpdateTimer()
    {
        // Counts only in Main, and Update returns before this while paused, so pauses and openings
        // are not timed. The total stops at 6000 seconds.
        if (this.mStateFunc.GetStateName() == "Main")
        {
            this.Param.TimeTotal += Time.deltaTime;
            if(this.Param.TimeTotal > 6000.0f)
            {
                //タイマー上限値
                this.Param.TimeTotal = 6000.0f;
            }
        }
    }

    //勝敗に関する判定
    void CheckBattleWinResult()
    {
        // The first result set is kept, so this returns at once once EndResult is not None.
        bool flgWin = false;

        if (this.EndResult != eEndResult.None)
        {
            return;
        }

        //勝敗の判定関係
        if (this.Param.IsBossBattle == false)
        {
            if (this.EnemyList.Count <= 0)
            {
                flgWin = true;
            }
        }
        else if (this.Param.BossNowHP <= 0 && this.Param.BossMaxHP > 0)
        {
            flgWin = true;
        }

        //IsDirectWinがtrueなら、たとえボスがいても　ボスマネージャーのリストをクリアして勝つ
        if(IsFlag(eFlag.DIRECT_WIN) == true)
        {
            // DIRECT_WIN wins at once and empties BossList, so CheckBattleEnd does not wait on
            // bosses.
            this.BossList.Clear();
            flgWin = true;
        }
   
       


        // **条件を満たしていなければそのまま処理 ** //
        if (flgWin == false)
        {
            return;
        }

        if (flgWin)
        {
            // NODISP_WIN records the win as Suspend.
            if (this.IsFlag(eFlag.NODISP_WIN))
            {
                this.EndResult = eEndResult.Suspend;
            }
            else
            {
                this.EndResult = eEndResult.Win;
            }
        }
    }

    /// <summary>
    /// Win and Suspend wait here until no boss is still in BossList, no prize remains entered, and
    /// no boss death effect is active.
    /// </summary>
    bool CheckBattleEnd()
    {
        //撃破演出中のボスがまだいたらfalse
        if (BossList.Count > 0)
        {
            return false;
        }
        
        //ナジャークがいたらfalse
        if(BattlePrize.PrizeEntryNum > 0)
        {
            return false;
        }
        
        //ボスの撃破エフェクト
        if(mm.BossDeadEffect.IsActiveBossDeadEffect == true)
        {
            return false;
        }

        return true;
    }

    //条件を満たしたバッジを発動する
    public BattleBadge.eActionType CheckBootBadge()
    {
        // Badges triggered by a badge touch are tried first. If none boots, every badge is tried
        // in list order, and this pass also turns off the slash sound. Only the first badge that
        // boots acts in a call, and its action type is returned.
        foreach (BattleBadge temp in this.BadgeList)
        {
            if (temp.Param.PsychicsTrigger != BadgeParam.ePsychicsTrigger.BadgeTouch)
            {
                continue;
            }

            if (temp.IsBoot())
            {
                return temp.BootBadge();
            }
        }


        foreach (BattleBadge temp in this.BadgeList)
        {
            if (temp.IsBoot())
            {
                SlashDrawTask.SetSlashSEDisable();
                return temp.BootBadge();
            }
        }

        return BattleBadge.eActionType.NONE;
    }

    /// <summary>
    /// The partner badge acts only while the battle is running normally: a partner badge exists, no
    /// opening or ending is playing, no result is set, and Neku is alive.
    /// </summary>
    public void CheckBootPartnerBadge()
    {
        //味方バッジが存在しなかったらやらない
        if (PartnerBadge == null)
        {
            return;
        }

        //演出中はバッジを発動させない
        if (IsPostProcessing || IsPreparation)
        {
            return;
        }

        //戦闘終了処理が入ってたらサイコキネ発動要求を出しても通らない（出すと変な結果になる場合があるため出さない）
        if(EndResult != eEndResult.None)
        {
            return;
        }

        //ネクが死んでたら味方もやっちゃダメ
        if(Player.IsDead)
        {
            return;
        }

        //味方バッジ発動
        if (PartnerBadge.IsBoot())
        {
            PartnerBadge.BootBadge();
        }
    }

    /// <summary>
    /// The EnemyList count is what decides a normal battle's win in CheckBattleWinResult.
    /// </summary>
    public static void AddEnemy(BattleObject inEnemy)
    {
        mBattleManager.EnemyList.Add(inEnemy);
    }

    public static void RemoveEnemy(BattleObject inEnemy)
    {
        mBattleManager.EnemyList.Remove(inEnemy);
    }

    /// <summary>
    /// 障害物をObstacleListに格納する
    /// </summary>
    /// <param name="inObstacle">障害物</param>
    public static void AddObstacle(BattleObject inObstacle)
    {
        mBattleManager.ObstacleList.Add(inObstacle);
    }

    /// <summary>
    /// 味方スペシャル攻撃の開始
    /// </summary>
    /// <param name="inBadgeLevel">バッジレベル</param>
    /// <returns>開始できればtrue</returns>
    public bool StartPartnerBattle(int inBadgeLevel)
    {
        //演出中は不可
        if (this.IsPreparation || this.IsPostProcessing)
        {
            // Refused during the opening or ending, after a result, while paused or stopped,
            // during another special or cut-in ban, and when no SpecialBattle was created for this
            // partner.
            return false;
        }

        //戦闘が終わってるかポーズ中なら不可
        if(this.EndResult != eEndResult.None || this.IsPause || this.IsStop)
        {
            return false;
        }

        if(IsFlag(eFlag.ACTIVE_SPECIAL))
        {
            return false;
        }

        if(IsFlag(eFlag.FORBID_CUTIN))
        {
            return false;
        }

        if(SpecialBattle == null)
        {
            return false;
        }

        // Partners other than the three mapped here, such as Last, keep the SHIKI default.
        SpecialBattleManager.ePartnerType partnerType = SpecialBattleManager.ePartnerType.SHIKI;
        switch(this.BattlePartner)
        {
            case PlayerParam.ePartnerType.Shiki:
                partnerType = SpecialBattleManager.ePartnerType.SHIKI;
                break;
            case PlayerParam.ePartnerType.Joshua:
                partnerType = SpecialBattleManager.ePartnerType.JOSHUA;
                break;
            case PlayerParam.ePartnerType.Beat:
                partnerType = SpecialBattleManager.ePartnerType.BEAT;
                break;
        }
        SpecialBattle.SetupSpecialBattle(partnerType);
        int level = inBadgeLevel;

        // The flags are set before the special starts, so UpdatePause and UpdateSlotState see the
        // special from this frame on. Func_SpecialDirect clears them when it ends.
        SetFlag(eFlag.FORBID_PAUSE | eFlag.ACTIVE_SPECIAL);
        // The first delegate switches all battle objects into special mode before the cut-in.
        // Func_SpecialDirect switches them back with SetSpecialObject(false).
        SpecialBattle.DoStartSpecialBattle(level, SPDeligateBeforeCutIn, SPDeligateBeforeSPEffect);
        this.mStateFunc.SetState("SpecialDirect");

        return true;
    }

    private void SPDeligateBeforeCutIn() { this.SetSpecialObject(true); }
    private void SPDeligateBeforeSPEffect() { }

    /////////////////////////////////////////////////////////////////////
    //ラスボス専用　切り込みだけの再生/////////////////////////////////////
    /////////////////////////////////////////////////////////////////////
    //PartnerID          相棒ID（0・・シキ　1・・ビート　2・・ジョシュア）
    //CutInEndDeligate   切り込みの演出終わったら呼ばれるデリゲートを指定して下さい　
    //CutInStartDeligate 切り込み演出開始時に呼ばれるデリゲートを指定して下さい
    private void LastBattleSpecialEndDelegate()
    {
        
    }
    /// <summary>
    /// Unlike StartPartnerBattle there are no guard checks here. An ID outside 0 to 2 keeps the
    /// SHIKI default. The caller's start and end actions are passed to the special battle along
    /// with the same pre-cut-in switch.
    /// </summary>
    public void StartLastBattleSpecialCutin(int inPartnerID,System.Action CutInEnd,System.Action CutInStart)
    {
        SpecialBattleManager.ePartnerType partnerType = SpecialBattleManager.ePartnerType.SHIKI;
        switch(inPartnerID)
        {
            //シキ
            case 0:
                partnerType = SpecialBattleManager.ePartnerType.SHIKI;
                break;

            //ビート
            case 1:
                partnerType = SpecialBattleManager.ePartnerType.BEAT;
                break;

            //ジョシュア
            case 2:
                partnerType = SpecialBattleManager.ePartnerType.JOSHUA;
                break;

        }

        SetFlag(eFlag.FORBID_PAUSE | eFlag.ACTIVE_SPECIAL);
      
        SpecialBattle.BtlLastSpe_Entry(SPDeligateBeforeCutIn,CutInStart,CutInEnd,partnerType);
    
        this.mStateFunc.SetState("SpecialDirect");
    }

    /////////////////////////////////////////////////////////////////////
    //ラスボス専用　スペシャルエフェクトだけの再生///////////////////////////
    /////////////////////////////////////////////////////////////////////
    //PartnerID          相棒ID（0・・シキ　1・・ビート　2・・ジョシュア）
    //PartnerLevel       相棒のレベル
    //SpEffEndDeligate   スペシャルエフェクトの演出終わったら呼ばれるデリゲートを指定して下さい　
    public void StartLastBattleSpecialEffect(int inPartnerID,int inPartnerLevel,System.Action inSpEffEndFunc)
    {
        SpecialBattleManager.ePartnerType partnerType = SpecialBattleManager.ePartnerType.SHIKI;
        switch(inPartnerID)
        {
            //シキ
            case 0:
                partnerType = SpecialBattleManager.ePartnerType.SHIKI;
                break;

            //ビート
            case 1:
                partnerType = SpecialBattleManager.ePartnerType.BEAT;
                break;

            //ジョシュア
            case 2:
                partnerType = SpecialBattleManager.ePartnerType.JOSHUA;
                break;
        }
        SetFlag(eFlag.FORBID_PAUSE | eFlag.ACTIVE_SPECIAL);

        SpecialBattle.OnlySpecialEffect_Entry(SPDeligateBeforeCutIn,inSpEffEndFunc,partnerType,inPartnerLevel);

        this.mStateFunc.SetState("SpecialDirect");
    }

	/// <summary>
    /// 攻撃をしてヒットストップした際に、フレーム数をセットし、変数ストップコルーチンを開始する
	/// </summary>
	void UpdateSetHitStop()
	{
		// Any positive request starts the coroutine. The coroutine zeroes HitStopFrame before its
		// first yield, so a single request starts it only once.
		if( HitStopFrame > 0 )
		{
			StartCoroutine("HitStopCoroutine");
		}
	}

	/// <summary>
	/// 変数に保持されたフレーム数の秒数だけ停止させるコルーチン
	/// </summary>
	IEnumerator HitStopCoroutine()
	{
		// The request is in frames at 60 per second. Example: 6 frames gives 6 / 60 = 0.1 seconds.
		float sethitstopframe = HitStopFrame;
		HitStopFrame = 0;
		
		SetFlag(eFlag.ACTIVE_HITSTOP);
		SetStopObject(true);
		// The real start time and length are kept so that SetPauseObject can work out the
		// remaining stop.
		HitStopTimer = Time.realtimeSinceStartup;
		HitStopBackup = sethitstopframe / 60.0f;
		
		// WaitForSeconds uses scaled game time.
		yield return new WaitForSeconds(sethitstopframe/60);
		
   		DeleteFlag(eFlag.ACTIVE_HITSTOP);
		SetStopObject(false);
        // Stopping by name also stops any other HitStopCoroutine that was started by name on this
        // object.
        StopCoroutine("HitStopCoroutine");
	}

    //////////////////////////////////////////////////////////////////////////////

    /// <summary>
    /// ポーズ管理処理
    /// </summary>
    void UpdatePause()
    {
        // Counts down in game time and never below 0.
        this.PauseTriggerTimer -= Time.deltaTime;

        if (this.PauseTriggerTimer < 0)
        {
            this.PauseTriggerTimer = 0;
        }

        //戦闘が終わっていたらポーズさせない
        if (this.IsPause == false && this.EndResult != eEndResult.None)
        {
            return;
        }

        //スペシャル演出中はポーズ不可
        if(IsSpecial() == true)
        {
            return;
        }

        // Each press toggles pause, pauses or resumes the sprites, BGM, SE and streams, opens or
        // closes the escape button, and plays the pause sound. PauseTriggerTimer is reset to one
        // twelfth of a second.
        if (this.PauseButton.UpdatePauseButton() == true)
        {
            this.IsPause = !this.IsPause;
            //ポーズ解除したら、PauseボタンだけSE飛ばせるまでにちょっと間を置く
            this.PauseTriggerTimer = 0.083333336f;
            this.SetPauseObject(this.IsPause);

            if (this.IsPause == true)
            {
                this.PauseButton.InitEscapeButton();
            }
            else
            {
                this.PauseButton.EndEscapeButton();
            }

            SoundManager.PauseBGM(this.IsPause);
            SoundManager.PauseAllSE(this.IsPause);
            SoundManager.PauseAllStream(this.IsPause);
            SoundManager.PlaySystemSE(SoundManager.eSELabel.SE_pause);
        }

        if (this.IsPause == true)
        {
            // Escape is only accepted outside the opening and ending. It sets the result while
            // still paused, and Func_Main, which runs during pause, then moves to PostBattle.
            bool escapeOK = this.PauseButton.UpdateEscapeButton();

            if (escapeOK == true)
            {
                this.PauseButton.EndEscapeButton();

                //戦闘終了中は呼ばない（逃げ失敗と同じ処理になる）
                if (this.IsPostProcessing == false && this.IsPreparation == false)
                {
                    this.SetBattleEndResult(eEndResult.Escape);
                }
            }
        }
    }

    /// <summary>
    /// ポーズの状態切り替え
    /// </summary>
    /// <param name="inIsPause">ポーズ状態にする？</param>
    public void SetPauseObject(bool inIsPause)
    {
        // Every PackedSprite in the scene is found and paused or unpaused, not only the ones this
        // manager tracks.
        this.IsPause = inIsPause;

        PackedSprite[] temp = FindObjectsOfType(typeof(PackedSprite)) as PackedSprite[];
        foreach (PackedSprite animation in temp)
        {
            if (this.IsPause == true)
            {
                animation.PauseAnim();
            }
            else
            {
                animation.UnpauseAnim();
            }
        }

        //ヒットストップ中ならコルーチンを停止／再開する
        if( inIsPause == true)
        {
			// On pause the running hit stop is stopped, and its remaining real time is stored back
			// as frames. Example: a 0.2-second stop paused after 0.05 seconds leaves (0.2 − 0.05)
			// × 60 = 9 frames. Update skips UpdateSetHitStop while paused, so the hit stop does
			// not restart early.
			if( IsFlag(eFlag.ACTIVE_HITSTOP))
			{
				StopCoroutine("HitStopCoroutine");
				HitStopFrame = HitStopBackup - ( Time.realtimeSinceStartup - HitStopTimer );
				HitStopFrame *= 60;
			}
        }
        else
        {
			if( IsFlag(eFlag.ACTIVE_HITSTOP))
			{
				// On unpause the stop resumes with what was left, or 5 frames when nothing
				// remains. The coroutine zeroes HitStopFrame straight away, so UpdateSetHitStop
				// does not start a second one.
				if( HitStopFrame <= 0)
				{    
					HitStopFrame = 5.0f;
				}
				StartCoroutine("HitStopCoroutine");
			}
        }
    }

    /// <summary>
    /// Freezes or releases the player, the enemies in EnemyList, every monster in MonsterManager,
    /// and the obstacles. Badges and UI are left alone.
    /// </summary>
    private void SetStopObject(bool inIsStop)
    {
        this.Player.SetHitStop(inIsStop);
        foreach (BattleObject temp in this.EnemyList)
        {
            temp.SetHitStop(inIsStop);
        }
		
		MonsterManager.Instance.SetHitStopAll( inIsStop );
		
        foreach (BattleObject temp in this.ObstacleList)
        {
            temp.SetHitStop(inIsStop);
        }
    }

    /// <summary>
    /// Freezes everything except the enemies. IsStop is set before the freeze and cleared only at
    /// the end of the release. SE is paused but streams are stopped, so streams do not resume on
    /// release. Both tracked sprite lists are super-paused, skipping entries that are null.
    /// </summary>
    public void SetManagerBossEffectStop(bool inIsStop)
    {
        if(inIsStop == true)
        {
            this.IsStop = inIsStop;
        }
        SoundManager.PauseAllSE(inIsStop);
        if(inIsStop == true)
        {
            SoundManager.StopAllStream();
        }

        //以下　エネミー以外フリーズさせる
        this.Player.SetHitStop(inIsStop);

        foreach(BattleObject temp in this.ObstacleList)
        {
            temp.SetHitStop(inIsStop);
        }
        
        foreach(BattleBadge temp in this.BadgeList)
        {
            temp.SetSpecial(inIsStop);
        }
        
        if(this.PartnerBadge != null)
        {
            this.PartnerBadge.SetSpecial(inIsStop);
        }

        this.BattleTimerTask.SetSpecial(inIsStop);
        this.BattleExpTask.SetSpecial(inIsStop);
        this.HPBarInfoTask.SetSpecial(inIsStop);
        if (this.HPBossInfoTask.IsAddTaskManager == true)
        {
            this.HPBossInfoTask.SetSpecial(inIsStop);
        }
        this.ComboInfoTask.SetSpecial(inIsStop);
        if(this.SlotUI != null)
        {
            this.SlotUI.SetSpecial(inIsStop);
        }
        if (this.SpecialBadgeButton != null)
        {
            this.SpecialBadgeButton.SetSpecial(inIsStop);
        }
        this.PauseButton.SetSpecial(inIsStop);

        foreach(PackedSprite temp in this.StopSpriteList)
        {
            if(temp == null)
            {
                continue;
            }

            if(inIsStop == true)
            {
                temp.SuperPauseAnim();
            }
            else
            {
                temp.SuperUnpauseAnim();
            }
        }

        foreach(PackedSprite temp in this.TimeStopSpriteList)
        {
            if(temp == null)
            {
                continue;
            }

            if(inIsStop == true)
            {
                temp.SuperPauseAnim();
            }
            else
            {
                temp.SuperUnpauseAnim();
            }
        }
        
        //演出終わって再生する時は、ポーズを解除しない様にする
        if(inIsStop == false)
        {
            this.IsStop = inIsStop;
            this.IsChangeMainSlot = true;
        }
    }

    /// <summary>
    /// Freezes the player, the field and the time-stop sprites, and pauses SE. ACTIVE_TIMESTOP
    /// stops the psychics manager in LateUpdate, and FORBID_CUTIN makes StartPartnerBattle refuse.
    /// Ending the time stop clears FORBID_CUTIN even if it was set for another reason, and marks a
    /// slot change.
    /// </summary>
    public void SetTimeStop(bool InIsTimeStop)
    {
        SoundManager.PauseAllSE(InIsTimeStop);

        this.Player.SetHitStop(InIsTimeStop);

        BattleFieldKitanigi.SetTimeStop(InIsTimeStop);

        foreach(PackedSprite temp in this.TimeStopSpriteList)
        {
            if(temp == null)
            {
                continue;
            }

            if(InIsTimeStop == true)
            {
                temp.SuperPauseAnim();
            }
            else
            {
                temp.SuperUnpauseAnim();
            }
        }

        if(InIsTimeStop == true)
        {
            this.SetFlag(BattleManager.eFlag.ACTIVE_TIMESTOP | BattleManager.eFlag.FORBID_CUTIN);
        }
        else
        {
            this.DeleteFlag(BattleManager.eFlag.ACTIVE_TIMESTOP | BattleManager.eFlag.FORBID_CUTIN);
            this.IsChangeMainSlot = true;
        }
    }

    /// <summary>
    /// Switches every battle object and UI part into or out of special mode. Leaving also unloads
    /// unused assets. In the last battle the player is skipped. ACTIVE_SPECIAL is not changed here
    /// but by the callers.
    /// </summary>
    public void SetSpecialObject(bool inIsSpecial)
    {
        if (inIsSpecial == false)
        {
            Resources.UnloadUnusedAssets();
        }

        //ラスボス戦ではプレイヤー自身が演出中なので、プレイヤーの切り替えは行わない
        if(this.BattlePartner != PlayerParam.ePartnerType.Last)
        {
            this.Player.SpecialObject(inIsSpecial);
        }

        foreach(BattleBadge temp in this.BadgeList)
        {
            temp.SetSpecial(inIsSpecial);
        }

        if(this.PartnerBadge != null)
        {
            this.PartnerBadge.SetSpecial(inIsSpecial);
        }

        foreach(BattleObject temp in this.ObstacleList)
        {
            temp.SpecialObject(inIsSpecial);
        }

        foreach(BattleObject temp in this.EnemyList)
        {
            temp.SpecialObject(inIsSpecial);
        }

        BattleField.GetBattleField.SetSpecial(inIsSpecial);
        this.BattleTimerTask.SetSpecial(inIsSpecial);
        this.BattleExpTask.SetSpecial(inIsSpecial);
        this.HPBarInfoTask.SetSpecial(inIsSpecial);
        if (this.HPBossInfoTask.IsAddTaskManager == true)
        {
            this.HPBossInfoTask.SetSpecial(inIsSpecial);
        }
        this.ComboInfoTask.SetSpecial(inIsSpecial);
        if(this.SlotUI != null)
        {
            this.SlotUI.SetSpecial(inIsSpecial);
        }

        if (this.SpecialBadgeButton != null)
        {
            this.SpecialBadgeButton.SetSpecial(inIsSpecial);
        }        
        this.PauseButton.SetSpecial(inIsSpecial);

    }
    
    /// <summary>
    /// Unlike SetSpecialObject, this sets or clears ACTIVE_SPECIAL itself and leaves the enemies
    /// untouched.
    /// </summary>
    public void SetSpecialObject_Bahamut(bool inIsSpecial)
    {
        if (inIsSpecial == false)
        {
            Resources.UnloadUnusedAssets();
            this.DeleteFlag(eFlag.ACTIVE_SPECIAL);
        }else
        {
            this.SetFlag(eFlag.ACTIVE_SPECIAL);
        }

        //ラスボス戦ではプレイヤー自身が演出中なので、プレイヤーの切り替えは行わない
        if(this.BattlePartner != PlayerParam.ePartnerType.Last)
        {
            this.Player.SpecialObject(inIsSpecial);
        }

        foreach(BattleBadge temp in this.BadgeList)
        {
            temp.SetSpecial(inIsSpecial);
        }

        if(this.PartnerBadge != null)
        {
            this.PartnerBadge.SetSpecial(inIsSpecial);
        }

        foreach(BattleObject temp in this.ObstacleList)
        {
            temp.SpecialObject(inIsSpecial);
        }

        BattleField.GetBattleField.SetSpecial(inIsSpecial);
        this.BattleTimerTask.SetSpecial(inIsSpecial);
        this.BattleExpTask.SetSpecial(inIsSpecial);
        this.HPBarInfoTask.SetSpecial(inIsSpecial);
        if (this.HPBossInfoTask.IsAddTaskManager == true)
        {
            this.HPBossInfoTask.SetSpecial(inIsSpecial);
        }
        this.ComboInfoTask.SetSpecial(inIsSpecial);
        if (this.SlotUI != null)
        {
            this.SlotUI.SetSpecial(inIsSpecial);
        }

        if (this.SpecialBadgeButton != null)
        {
            this.SpecialBadgeButton.SetSpecial(inIsSpecial);
        }
        this.PauseButton.SetSpecial(inIsSpecial);
    }

    /// <summary>
    /// 戦闘結果をセットする
    /// </summary>
    /// <param name="inEndResult">戦闘結果</param>
    public void SetBattleEndResult(eEndResult inEndResult)
    {

        // Only the first result counts. Pause is forbidden from then on, and a loss starts the
        // game-over screen that Func_PostBattleWait waits for.
        if (this.EndResult == eEndResult.None)
        {
            this.SetFlag(eFlag.FORBID_PAUSE);

            //負けだったらゲームオーバ演出開始
            if (inEndResult == eEndResult.Lose)
            {
                BattleGameOverObject.GameOverEntry();
            }

            this.EndResult = inEndResult;

            
        }
    }

    /// <summary>
    /// 戦闘が終了の方向に向かうかを返す
    /// HPダメージとかは戦闘結果が負けになった瞬間から無効扱いにする場合がある。
    /// </summary>
    public bool IsSetBattleEndResult()
    {
        return (this.EndResult != eEndResult.None) ? true : false;
    }

    //ダメージを無効にするかどうかの判定
    public bool IsBattleEndResultEnableDamage()
    {
        // Damage is ignored after a Lose or Suspend. It still applies after Win or Escape.
        if(this.EndResult == eEndResult.Lose || this.EndResult == eEndResult.Suspend)
        {
            return true;
        }
        return false;
    }

    //スペシャル演出中
    public bool IsSpecial()
    {
        if(IsFlag(eFlag.ACTIVE_SPECIAL))
        {
            return true;
        }
        return false;
    }
    
    public void SetPartnerBaegeOnly(bool inIsOnly)
    {
        foreach (BattleBadge temp in this.BadgeList)
        {
            temp.SetPartnerBaegeOnly(inIsOnly);
        }
    }

    /// <summary>
    /// どのバトルで、どの相棒を使うべきか
    /// </summary>
    /// <returns>使うべき相棒</returns>
    public PlayerParam.ePartnerType GetBattlePartner()
    {
        // Starts from Neku's chosen partner (None for anything other than the three partners),
        // then overrides it for particular enemy sets. Example: BOS_06 gives Last, which
        // SetSpecialObject and IsAlone treat specially.
        PlayerParam.ePartnerType partnerType = PlayerParam.ePartnerType.None;

        PlayerParam playerParam = PlayerParam.GetPlayerParam;

        switch (playerParam.Neku.Partner)
        {
            case PlayerParam.ePartnerType.Shiki:
                partnerType = PlayerParam.ePartnerType.Shiki;
                break;
            
			case PlayerParam.ePartnerType.Joshua:
				partnerType = PlayerParam.ePartnerType.Joshua;
				break;
                
			case PlayerParam.ePartnerType.Beat:
				partnerType = PlayerParam.ePartnerType.Beat;
				break;
        }

        switch (this.Param.CurrentEnemySetID)
        {
            case mm.EMonsterSet.BOS_00:
            case mm.EMonsterSet.BOS_01:
            case mm.EMonsterSet.BOS_04:
                partnerType = PlayerParam.ePartnerType.Shiki;
                break;

            case mm.EMonsterSet.BOS_03_00:
            //ジョシュアは６連続ボスで、戦うボスによって演出が変わるので、このバトルの時だけジョシュアであることにしました
            case mm.EMonsterSet.BOS_10_0:
            case mm.EMonsterSet.BOS_10_1:
            case mm.EMonsterSet.BOS_10_2:
            case mm.EMonsterSet.BOS_10_3:
            case mm.EMonsterSet.EBTL_Y1_01:
                partnerType = PlayerParam.ePartnerType.Joshua;
                break;

            case mm.EMonsterSet.BOS_00_01:
            case mm.EMonsterSet.BOS_02_00:
            case mm.EMonsterSet.BOS_02_01:
            case mm.EMonsterSet.BOS_02_02:
            case mm.EMonsterSet.BOS_02_03:
            case mm.EMonsterSet.BOS_02_04:
            case mm.EMonsterSet.BOS_11:
            case mm.EMonsterSet.BOS_15:
            case mm.EMonsterSet.BOS_16:
            case mm.EMonsterSet.BOS_15_16:
            case mm.EMonsterSet.BOS_15_16_2:
            case mm.EMonsterSet.BOS_03_01B:
                partnerType = PlayerParam.ePartnerType.Beat;
                break;

            case mm.EMonsterSet.BOS_05_00:
                partnerType = PlayerParam.ePartnerType.Shiki;
                break;

            case mm.EMonsterSet.BOS_05_01:
                partnerType = PlayerParam.ePartnerType.Beat;
                break;

            case mm.EMonsterSet.BOS_06:
                partnerType = PlayerParam.ePartnerType.Last;
                break;

            case mm.EMonsterSet.Btl_Tutorial_00:
            case mm.EMonsterSet.Btl_Tutorial_01:
            case mm.EMonsterSet.Btl_Tutorial_02:
            case mm.EMonsterSet.Btl_Tutorial_06:
            case mm.EMonsterSet.Btl_Tutorial_07:
            case mm.EMonsterSet.Btl_Tutorial_08:
                partnerType = PlayerParam.ePartnerType.Tutorial;
                break;

            case mm.EMonsterSet.Btl_Tutorial_09:
                partnerType = PlayerParam.ePartnerType.Shiki;
                break;

            case mm.EMonsterSet.Btl_Tutorial_10:
                partnerType = PlayerParam.ePartnerType.Joshua;
                break;

            case mm.EMonsterSet.Btl_Tutorial_11:
                partnerType = PlayerParam.ePartnerType.Beat;
                break;
            case mm.EMonsterSet.SEP_S01:
                partnerType = PlayerParam.ePartnerType.Shiki;
                break;
            case mm.EMonsterSet.SEP_S02:
                partnerType = PlayerParam.ePartnerType.Joshua;
                break;
            case mm.EMonsterSet.SEP_S03:
                partnerType = PlayerParam.ePartnerType.Beat;
                break;
        }

        return partnerType;
    }

    //相棒がいないかどうかの判定
    public bool IsAlone()
    {
        // Last, Tutorial and None all count as no partner.
        if(this.BattlePartner == PlayerParam.ePartnerType.Shiki ||
          this.BattlePartner == PlayerParam.ePartnerType.Joshua ||
          this.BattlePartner == PlayerParam.ePartnerType.Beat)
        {
            return false;
        }
        return true;
    }  

    /// <summary>
    /// プレイヤーのHPを増減させる
    /// </summary>
    /// <param name="inValue">増減させる量</param>
    public void GainPlayerHP(int inValue)
    {
        // Tutorial HP does not change. Elsewhere the value is added without a limit in this
        // method.
        if (this.Param.Mode == BattleParam.eBattleMode.Tutorial)
        {
            return;
        }

        Player.HP += inValue;
    }

    /// <summary>
    /// エネミーのHPを増減させる
    /// </summary>
    /// <param name="inObject">増減対象</param>
    /// <param name="inValue">増減量</param>
    public void GainEnemyHP(BattleObject inObject,int inValue)
    {
        // Ignored once the result is Lose or Suspend. A child object passes its new HP to its
        // parent. An object with GAUGE_BS also sets BossNowHP, which CheckBattleWinResult compares
        // with 0.
        if (this.IsBattleEndResultEnableDamage() == true)
        {
            return;
        }

        inObject.HP += inValue;

        if (inObject.ParentObject != null)
        {
            inObject.ParentObject.HP = inObject.HP;
        }
        if (!inObject.IsFlag(BattleObject.eFlag.GAUGE_BS))
        {
            return;
        }
        Param.BossNowHP = inObject.HP;
    }

    /// <summary>
    /// 経験値の増減処理
    /// </summary>
    /// <param name="inAddExp"></param>
    public void GainExp(int inAddExp)
    {
        if (this.Param.Mode == BattleParam.eBattleMode.Tutorial)
        {
            return;
        }

        //難易度により経験値計算を変更する
        int[] difEXPRate = { 
                           50,
                           100,
                           150,
                           200
                       };
        inAddExp = (int)(inAddExp * difEXPRate[(int)this.Param.Difficulty] / 100.0f);
        this.GainExpCore(inAddExp);
    }
    
    /// <summary>
    /// Exp holds the amount still needed for the next level and counts down. At LevelMax 100 or
    /// more nothing changes. With FORBID_LEVELUP the count still drops but no level is gained.
    /// </summary>
    public void GainExpCore(int inAddExp)
    {
        //レベル上限値に達していたら処理しない
        if (this.Param.LevelMax >= 100)
        {
            return;
        }

        this.Param.Exp -= inAddExp;

        //レベルアップしないスキルを持っていたらここで処理終了
        if (IsFlag(BattleManager.eFlag.FORBID_LEVELUP))
        {
            return;
        }

        // At most one level per call, and any excess is dropped. Example: Exp 30 with a gain of 50
        // gives −20. The level goes up and Exp becomes the next level's full requirement, without
        // the extra 20.
        if (this.Param.Exp <= 0)
        {
            this.Param.LevelNow++;
            this.Param.LevelMax++;
            this.Param.Exp = (int)PlayerParam.PlayerGetNextExp((uint)this.Param.LevelMax);
            this.Player.SetLevelUP();
        }
    }

    /// <summary>
    /// テック用BPの増減処理
    /// </summary>
    /// <param name="inAddBP">BP増減値</param>
    public void GainBP(int inAddBP)
    {
        // BP is added without a limit in this method.
        this.Param.BP += inAddBP;
    }

    /// <summary>
    /// シンクロ値の増減処理
    /// </summary>
    /// <param name="inSynchroValue"></param>
    public static void GainSynchro(int inSynchroValue)
    {
		//値を保存する
		BattleParam battleParam = BattleParam.GetBattleParam;
        if (battleParam.IsSynchroEnable == false)
        {
            return;
        }
        // SyncAbilityAdd is worn down by each positive gain until it reaches 0. The total is then
        // kept within 0..SyncMax. Example: SyncValue 900, SyncMax 1000, bonus 150 with a gain of
        // 200 gives a bonus of 0 and SyncValue 1000.
        battleParam.SyncValue += inSynchroValue;

        if (battleParam.SyncAbilityAdd > 0 && inSynchroValue > 0)
        {
            battleParam.SyncAbilityAdd -= inSynchroValue;
            if (battleParam.SyncAbilityAdd < 0)
            {
                battleParam.SyncAbilityAdd = 0;
            }
        }

        if (battleParam.SyncValue < 0)
        {
            battleParam.SyncValue = 0;
        }
        
        if (battleParam.SyncValue > battleParam.SyncMax)
        {
            battleParam.SyncValue = battleParam.SyncMax;
        }
    }

    public void AddSyncCounter(BattleObject inTargetObject, bool inIsNeku)
    {
        if (this.Param.IsSynchroEnable == false)
        {
            return;
        }

        // Each hit raises the player's sync counter and the combo count, which is capped at 100.
        // With a partner badge, the counter is passed on to its psychics to show the splash
        // effect.
        int counter = this.Player.AddSyncCounter();
        this.Param.SynchoComboCount++;

        if (this.Param.SynchoComboCount > 100)
        {
            this.Param.SynchoComboCount = 100;
        }

        if (this.PartnerBadge != null)
        {
            PsychicsPartnerBase partnerPsycics = this.PartnerBadge.Psychics as PsychicsPartnerBase;
            partnerPsycics.SyncSplashEffectEntry(inTargetObject , counter , inIsNeku);
        }
    }
}
