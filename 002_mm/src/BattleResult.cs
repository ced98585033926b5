/*
 * Runs a result screen for one of four result kinds (sleep, marble slash, friend exchange, or
 * battle for any other value), chosen at Start from MiscParam.ResultType. Start sets up screen
 * scaling, builds a ResultShare for that kind, casts its Temporary into the matching static Temp
 * field, runs the per-kind Init calls and then Seq_Init, which loads the BP target and fades in.
 * Update polls touch and runs S_ProcMain while _MainFlag is set. Once _ExitFlag is raised it fades
 * out, and FadeOutDelegate ends the tasks, writes the results back through ResultShareObject and
 * loads the next scene for that kind. Many fields are static, so their values are shared across
 * instances and outlive this object.
 */
using UnityEngine;

public partial class BattleResult : MonoBehaviour {
	/// <summary>
	/// Each flag is a single bit, so they can be OR'd into _rep_flg without overlapping; bit 2 is
	/// not defined in this set.
	/// </summary>
	public const uint RESULT_FLG_BELT_ENTRY	= 1U << 0;
	public const uint RESULT_FLG_BELT_STOP	= 1U << 1;
	public const uint RESULT_FLG_RANK_DRAW	= 1U << 3;
	public const uint RESULT_FLG_SKIP		= 1U << 4;
	public const uint RESULT_FLG_BELT_FOOD	= 1U << 5;
	public const uint RESULT_FLG_BELT_UP	= 1U << 6;

	/// <summary>
	/// FadeOutDelegate compares _rep_exit_mode with the literals 0, 3 and 4, which match
	/// EXIT_FIELD, EXIT_TUSINSET and EXIT_MENUTOP, so changing these values does not change that
	/// branch.
	/// </summary>
	private const int EXIT_FIELD = 0;
	private const int EXIT_DEBUG = 1;
	private const int EXIT_BTLCHK = 2;
	private const int EXIT_TUSINSET = 3;
	private const int EXIT_MENUTOP = 4;
	private const int EXIT_START = 5;
	
	/// <summary>
	/// Sizes every per-slot work array (_bdg through _sprSlotCover) and the first dimension of
	/// _star.
	/// </summary>
	public const int SETPOS_MAX = 6;	// 最大セットポジション数
	/// <summary>
	/// Second dimension of _star, so there are 6 × 15 = 90 star entries in total.
	/// </summary>
	public const int BDGSTAR_MAX = 15;	// バッジ星最大数ステータス３１に達するときの数

	public const int RESULT_STAR_Y = 0;
	public const int RESULT_STAR_G = 1;

	/// <summary>
	/// Sizes the belt work below, and RESULT_GETBDG_MAX is also passed to the font init call in the
	/// friend exchange branch of Start.
	/// </summary>
	private const int RESULT_GETBDG_MAX = 32;
	private const int RESULT_GETSP_MAX = 16;
	private const int RESULT_FOOD_MAX = 2;
	private const int RESULT_BELT_MAX = 50;
	public const int RESULT_BELT_BADGE = 0;
	public const int RESULT_BELT_FOOD = 1;
	public const int RESULT_BELT_SPECIAL = 2;

	private const int EVO_NONE = -1;

	private const int EVO_WAIT_TIME = 30;
	private const int SLEEP_DAYS_MAX = 7;		// 仮テキスト

	/*
	 * Define
	 */
	public const int BELT_DRAW_MAX = 3;
	public const int BADGE_SET_NONE = 65535;
	
	/// <summary>
	/// The same duration, 1.5 seconds, is used for the fade-in started in Seq_Init and the fade-out
	/// started in Update.
	/// </summary>
	private const float FadeDuration = 1.5f;
	public const float DELTA_SEC = 60.0f;		// 60フレーム想定での、1フレームあたりの1(sec)

	/*
	 * Const
	 */
	// Sprites
	private const string PrefabNameBaseB		= "Prefabs/UI/UI_Result/UI_Result_base_b";
	private const string PrefabNameCharaBeat	= "Prefabs/UI/UI_Result/UI_Result_chara_beat";
	private const string PrefabNameCharaJoshua	= "Prefabs/UI/UI_Result/UI_Result_chara_joshua";
	private const string PrefabNameCharaNeku	= "Prefabs/UI/UI_Result/UI_Result_chara_neku";
	private const string PrefabNameCharaShiki	= "Prefabs/UI/UI_Result/UI_Result_chara_shiki";
	
	// Prefabs
	public const string PrefabName = "Prefabs/UI/UI_Result/UI_Result";
	public const string DeckPrefabName = "Prefabs/UI/UI_Badge/BadgeParts";
	private const string BadgePrefabName = "Prefabs/Bay/Bay_Badge";
	private const string FoodPrefabName = "Prefabs/UI/ItemIcon";
	public const string PrefabAlphaDeckName = "Prefabs/UI/UI_Item/UI_Plate";
	public const string PrefabSlpName = "Prefabs/UI/UI_Result/Load_Base";		// sleep_result
	public const string PrefabSlpNameE = "Prefabs/UI/UI_Result/Load_BaseE";		// sleep_result
	public const string PrefabMbsName = "Prefabs/UI/UI_Mbs/MbsResultWindow";	// mbs_result
	public const string PrefabMbsNameE = "Prefabs/UI/UI_Mbs/MbsResultWindowE";	// mbs_result
	public const string PrefabFriendName = "Prefabs/UI/UI_Mingle/MingleResult";	// friend_exchange_result
	public const string PrefabFriendNameE = "Prefabs/UI/UI_Mingle/MingleResultE";	// friend_exchange_result
	
	// Positions
	private const float BackBgPosX = 0.0f;
	private const float BackBgPosY = 0.0f;
	private const float CharaBgPosX = 0.0f;
	private const float CharaBgPosY = 0.0f;
	private const float BgPosX = 0.0f;
	private const float BgPosY = 0.0f;
	private const float Battle_BgPosX = 530.0f;
	private const float Battle_BgPosY = 160.0f;
	
	private const float TitlePosX = 0.0f + 4.0f;
	private const float TitlePosY = 0.0f - 52.0f;
	
	private const float RankBasePosX = 0.0f + 638.0f;
	private const float RankBasePosY = 0.0f + 44.0f;
	
	private const float ClosePosX = 0.0f + 848.0f;
	private const float ClosePosY = 0.0f + 516.0f;
	private const float CloseW = 100.0f;	// タッチ範囲：横
	private const float CloseH = 100.0f;	// タッチ範囲：縦
		
	private const float OkPosX = 0.0f + 808.0f;
	private const float OkPosY = 0.0f + 504.0f;
	private const float OkW = 108.0f;	// タッチ範囲：横
	private const float OkH = 112.0f;	// タッチ範囲：縦
	
	private const float BarBasePosX = 0.0f + 498.0f;
	private const float BarBasePosY = 0.0f + 148.0f;
	private const float BarPartsW = 12.0f;	// 1つのパーツの大きさ
	private const float BarPartsH = 10.0f;	// 1つのパーツの大きさ
	/// <summary>
	/// Worked values: BAR_DRAW_X = 498 + 8 = 506, BAR_DRAW_Y = 148 + 16 = 164, BAR_RANGE_W = 12,
	/// BAR_RANGE_H = 10 × 30 + 2 = 302.
	/// </summary>
	private const float BAR_DRAW_X = BarBasePosX + 8.0f;
	private const float BAR_DRAW_Y = BarBasePosY + 16.0f;
	private const float BAR_RANGE_W = BarPartsW * 1.0f;
	private const float BAR_RANGE_H = BarPartsH * 30.0f + 2.0f;
	
	private const float DeckPlatePosX = 0.0f + 10.0f;
	private const float DeckPlatePosY = 0.0f + 490.0f;
	private const float DeckButtonPosX = 0.0f + 18.0f;
	private const float DeckButtonPosY = 0.0f + 514.0f;
	private const float Battle_DeckPlatePosX = 0.0f - 50.0f;
	private const float Battle_DeckPlatePosY = 0.0f + 490.0f;
	private const float Battle_DeckButtonPosX = 0.0f - 42.0f;
	private const float Battle_DeckButtonPosY = 0.0f + 514.0f;
	
	private const float BadgeScale = 1.75f;
	
	private const float TextHitPosX = 676.0f;
	private const float TextHitPosY = 173.0f;
	private const float TextTimePosX = 910.0f;
	private const float TextTimePosY = 173.0f;
	private const float TextGetBpPosX = 896.0f;
	private const float TextGetBpPosY = 223.0f;
	
	private const float TextRoundPosX = 732.0f;
	private const float TextRoundPosY = 271.0f;
	private const float TextRoundMagPosX = 846.0f;
	private const float TextRoundMagPosY = 271.0f;
	private const float TextTimeRankPosX = 732.0f;
	private const float TextTimeRankPosY = 305.0f;
	private const float TextTimeRankMagPosX = 846.0f;
	private const float TextTimeRankMagPosY = 305.0f;
	private const float TextDamagePosX = 732.0f;
	private const float TextDamagePosY = 339.0f;
	private const float TextDamageMagPosX = 846.0f;
	private const float TextDamageMagPosY = 339.0f;
	private const float TextSpecialPosX = 732.0f;
	private const float TextSpecialPosY = 373.0f;
	private const float TextSpecialMagPosX = 846.0f;
	private const float TextSpecialMagPosY = 373.0f;
	
	private const float TextTotalBpPosX = 896.0f;
	private const float TextTotalBpPosY = 423.0f;
	
	private const float TextSleepMesPosX = 332.0f;
	private const float TextSleepMesPosY = 150.0f;
	
	private const float TextSleepTimeMesPosX = 332.0f;
	private const float TextSleepTimeMesPosY = 228.0f;
	
	/// <summary>
	/// Ordering values run from 24 down to 13 across the layers below, so any new layer needs a
	/// value placed relative to its neighbours here.
	/// </summary>
	private const float BackBgPrio = 24.0f;
	private const float CharaBgPrio = 23.0f;
	private const float BarBasePrio = 22.0f;
	private const float BarPrio = 21.5f;
		
	public const float BeltPrio = 22.0f;
	public const float BeltObjPrio = 21.0f;
	public const float BeltTextPrio = 21.0f;
	
	private const float BgPrio = 20.5f;
	private const float TitlePrio = 20.5f;
	private const float RankBasePrio = 20.5f;
	private const float Battle_BgPrio = 20.5f;
	private const float HitTextPrio = 20.0f;
	private const float TimeTextPrio = 20.0f;
	private const float ParamTextPrio = 20.0f;
	private const float ClosePrio = 19.0f;
	private const float OkPrio = 19.0f;
	private const float Rank0Prio = 19.0f;
	private const float Rank1Prio = 18.9f;
	private const float Rank0EffPrio = 18.8f;
	private const float DeckPlateBackPrio = 19.0f;
	private const float DeckPlateFrontPrio = 18.0f;
	private const float Battle_DeckPlateFrontPrio = 18.0f;
	private const float Battle_DeckPlateBackPrio = 19.0f;
	private const float DeckButtonPrio = 17.0f;
	
	public const float BadgePrio = 17.0f;
	public const float FlashPrio = 16.5f;
	public const float DeckCoverPrio = 16.0f;
	public const float BdgBpPrio = 16.0f;
	public const float BdgBpWakuPrio = 16.0f;
	public const float BdgLvPrio = 16.0f;
	public const float BdgPriPrio = 16.0f;
	public const float BdgScPrio = 16.0f;
	public const float BdgLvTextPrio = 15.5f;
	public const float BdgLvStarPrio = 15.5f;
	
	public const float EvoPrio = 15.0f;
	public const float LvupPrio = 14.0f;
	public const float StarPrio = 13.0f;

	private const float SleepTextMesPrio = 19.0f;
	private const float SleepTextTimeMesPrio = 19.0f;
	private const float SleepTextBpPrio = 19.0f;
	private const float SleepTextTotalBpPrio = 19.0f;

	private const float BeltScrollSpeed = 4.0f;

	/*
	 * var
	 */
	bool _ExitFlag;				// 退場指示を出したか


	/// <summary>
	/// Set in ScreenAdjustInit from Global.LanguageType; it is static, so the last computed value
	/// is shared.
	/// </summary>
	private static bool isJP = false;							// 日本語で動作しているか

 	// 日↔英の調整値
	private bool isNeku = false;								// ネク頁にいるか
 	/// <summary>
 	/// 0 for Japanese, otherwise enofsy (2), as set in ScreenAdjustInit.
 	/// </summary>
 	private static float langtextofsy = 0.0f;		

	private bool isiPad = false;

	const float enofsy = 2.0f;	// 英語版のオフセット
	const float jpofsy = 0.0f;	// 日本語版のオフセット

	const int fexbadgeposx = 276;
	const int fexbadgeposy = 268;

	const float sleepofsx = 0.0f;	// 休眠リザルトのオフセット
	const float sleepofsy = 0.0f;	// 休眠リザルトのオフセット

	const float mbsofsx = 0.0f;	// MBSリザルトのオフセット
	const float mbsofsy = 0.0f;	// MBSリザルトのオフセット

	const float friendexofsx = 0.0f;	// フレンド交換リザルトのオフセット
	const float friendexofsy = 0.0f;	// フレンド交換リザルトのオフセット

	/// <summary>
	/// Parallel tables for the four _textMbs entries: index i uses mbsposx[i], mbsposy[i],
	/// mbsanchor[i] and mbsalign[i], so all four arrays must keep length 4. Entries 0 and 3 sit
	/// right-aligned at x 402, and entries 1 and 2 sit left-aligned at x 352.
	/// </summary>
	private static readonly int[] mbsposx = { 0 + 402, 0 + 352, 0 + 352, 0 + 402 };
	private static readonly int[] mbsposy = { 0 + 190, 0 + 242, 0 + 276, 0 + 330 };
	private static readonly SpriteText.Anchor_Pos[] mbsanchor = { SpriteText.Anchor_Pos.Middle_Right, SpriteText.Anchor_Pos.Upper_Left, SpriteText.Anchor_Pos.Upper_Left, SpriteText.Anchor_Pos.Middle_Right };
	private static readonly SpriteText.Alignment_Type[] mbsalign = { SpriteText.Alignment_Type.Right, SpriteText.Alignment_Type.Left, SpriteText.Alignment_Type.Left, SpriteText.Alignment_Type.Right };

	/// <summary>
	/// Single-entry tables built the same way as the mbs tables, for the friend exchange result.
	/// </summary>
	private static readonly int[] fexposx = { 0 + 440 };
	private static readonly int[] fexposy = { 0 + 382 };
	private static readonly SpriteText.Anchor_Pos[] fexanchor = { SpriteText.Anchor_Pos.Middle_Right };
	private static readonly SpriteText.Alignment_Type[] fexalign = { SpriteText.Alignment_Type.Right };

	/// <summary>
	/// Created in Start with the current result kind; FadeOutDelegate calls ReflectionResult on it
	/// before leaving the scene.
	/// </summary>
	private ResultShare ResultShareObject = null;
	/// <summary>
	/// Start assigns only the one of these four that matches _resultType; the others keep whatever
	/// value they already held, since they are static.
	/// </summary>
	public static ResultShare.ResultTemporaryBattle TempBattle = null;
	public static ResultShare.ResultTemporarySleep TempSleep = null;
	public static ResultShare.ResultTemporaryMarbleSlash TempMarbleSlash = null;
	public static ResultShare.ResultTemporaryFriendExchange TempFriendExchange = null;
	private BattleResultRank _rank;
	private int _pobj_wait;
	private int _pobj_cnt;
	private int _pobj_modeU;
	/// <summary>
	/// Created once when the type is first used and shared by all instances; Start calls its Start,
	/// Update polls it each frame, and FadeinDelegate resets its state.
	/// </summary>
	public static UITouchControl mUITouch = new UITouchControl();
	public int _beltEntryCounter;
	/// <summary>
	/// S_Init sets this true; while it stays true, Update skips CloseButtonControl but still runs
	/// S_ProcMain.
	/// </summary>
	public static bool mOnAnimation = false;
	public static uint _rep_flg = 0;
	public static bool _beltEntryEndFlag = false;
	public static bool _beltTouchScrollOkFlag = false;
	public static bool _drawEntryEndFlag = false;
	/// <summary>
	/// Set by ScreenAdjustInit: 48 by default, 42.5 on the special screen path, and for
	/// non-Japanese 38 or 33.75 on the special path.
	/// </summary>
	public static float _textsize = 48.0f;

	// Sequence
	private int _main_mode;				// メインシーケンスのモード
	/// <summary>
	/// False from Awake. Seq_Init sets it for battle right away, and FadeinDelegate sets it for the
	/// other kinds only when the fade-in ends.
	/// </summary>
	private bool _MainFlag;				// メインシーケンスを動かすか
	private int _rep_mode;				// 描画モード
	/// <summary>
	/// Read by FadeOutDelegate for marble slash, where 0, 3 and 4 pick the next scene.
	/// </summary>
	private int _rep_exit_mode;			// 遷移先選択
	/// <summary>
	/// The count starts at 0 in each RE_LoadGlobalData_* method and _rep_totalBpTrg takes
	/// ResultTotalBP from the Temp object of the current kind.
	/// </summary>
	private int _rep_totalBpNow;		// BP集計中の現在の値
	private int _rep_totalBpTrg;		// BP集計中のゴール値
	/// <summary>
	/// RE_LoadGlobalData resets these to mode 0, wait 20 and alpha 0 before each result run.
	/// </summary>
	private int _rep_flashMode;			// フラッシュのモード
	private int _rep_flashCnt;			// フラッシュのカウンタ
	private int _rep_flashWait;			// フラッシュのウェイト時間
	public static int _rep_flashAlpha;	// フラッシュの透明度

	// SE
	private SoundObject _bpCountSE;		// BPカウント開始したら停止するためのSE
	/// <summary>
	/// If this is non-null when the exit request is handled, Update stops every stream, not just
	/// this one.
	/// </summary>
	private SoundObject _stream;		// Streamを使って再生しているサウンドの取得(ストリームの停止は必須なので)

	public static ResultShare.eResultType _resultType;		// リザルトタイプ

	// Sprites
	private PackedSprite _sprBackBg;
	private PackedSprite _sprCharaBg;
	private PackedSprite _sprBg;
	private PackedSprite _sprTitle;
	private PackedSprite _sprDeckPlateF;
	private PackedSprite _sprDeckPlateB;
	private PackedSprite _sprDeckButton;
	private PackedSprite _sprCloseButton;
	private PackedSprite _sprOkButton;
	private PackedSprite _sprBarTop;
	private PackedSprite _sprBarBody;
	private PackedSprite _sprBarBtm;
	
	// Texts
	public SpriteText textbase = null;
	public SpriteText textbaseE = null;
	private SpriteText _textHit;
	private SpriteText _textTime;
	private SpriteText _textGetBp;
	
	private SpriteText _textRound;
	private SpriteText _textRoundMag;
	private SpriteText _textTimeRank;
	private SpriteText _textTimeRankMag;
	private SpriteText _textDamage;
	private SpriteText _textDamageMag;
	private SpriteText _textSpecial;
	private SpriteText _textSpecialMag;
	private SpriteText _textTotalBp;
	
	private SpriteText _textSleepMes;
	private SpriteText _textSleepTimeMes;
	private SpriteText _textSleepTotalBp;
	/// <summary>
	/// One text per day, up to SLEEP_DAYS_MAX (7).
	/// </summary>
	private SpriteText[] _textSleepBp = new SpriteText[SLEEP_DAYS_MAX];
	private SpriteText[] _textMbs = new SpriteText[4];
	
	private PackedSprite _sprFriendEx;
	private GameObject _textFrex;

	// Counter
	private int _beltUpCounter;

	// Work
	private BattleResultBdg[] _bdg = new BattleResultBdg[SETPOS_MAX];
	private BattleResultBdgBp[] _bdgBp = new BattleResultBdgBp[SETPOS_MAX];
	private BattleResultBdgLv[] _bdgLv = new BattleResultBdgLv[SETPOS_MAX];
	private BattleResultBdgPri[] _bdgPri = new BattleResultBdgPri[SETPOS_MAX];
	private BattleResultBdgSc[] _bdgSc = new BattleResultBdgSc[SETPOS_MAX];
	private BattleResultBelt[] _belt = new BattleResultBelt[RESULT_BELT_MAX];
	private int[] _beltEntryIndex = new int[RESULT_BELT_MAX];
	private BattleResultFlash[] _flash = new BattleResultFlash[SETPOS_MAX];
	private BattleResultLvup[] _lvup = new BattleResultLvup[SETPOS_MAX];
	private BattleResultStar[,] _star = new BattleResultStar[SETPOS_MAX, BDGSTAR_MAX];
	private BattleResultEvo[] _evo = new BattleResultEvo[SETPOS_MAX];
	private PackedSprite[] _sprSlotCover = new PackedSprite[SETPOS_MAX];
	
	// Belt Setting
	private static float mBasewidth;			// 表示領域
	private static float mBaseheight;			// 表示領域
	private static float mBaseScaleW;			// スケール　=　表示領域 / 表示解像度
	private static float mBaseScaleH;			// スケール　=　表示領域 / 表示解像度
	public static float mItemBaseScaleW;			// スケール　=　表示領域 / 表示解像度
	public static float mItemBaseScaleH;			// スケール　=　表示領域 / 表示解像度
	public static float mBaseOffsetY;			// iPad用のスケーリング誤差
	
	/// <summary>
	/// 1 on the default path and 1.125 on the special screen path; calctouchoffset checks whether
	/// it equals 1 to decide whether to reshape touch rectangles.
	/// </summary>
	private float mYtouchscale;		// iPadの場合は、表示領域を変えているので、タッチ領域をあわせるためのスケール。
	
	public static float _scrollY = 0;
	public static float _mItemListTop = 0;
	
	private float _mItemListTopBack;		// ドラッグの戻る限界値
	private float _mItemListDrugOfs;		// ドラッグの直前の座標保存
	
	private int _mScrollDir;						// スクロールの方向
	private bool _mItemslideover;
	private bool _mItemListDrugF;					// ドラッグ中か
	private float _mItemListYofs;					// ドラッグ中のタッチ量移動
	public static int _okInFlag = 0;
	
	private float scrollbar_alpha;		// カーソルの透明度
	private float scrollbar_time = 0.1f;	// カーソルが消えるまでの時間
	private float scrollbar_dest = 0.0f;	// カーソルの移動先
	private float itemlistbackpos = 0;		// アイテムリストに戻り指示を出した時の値を保持する
	
	// 場外ベルトスクロール用の、各種変数
	private float _barY;		// ゲージの表示位置
	private bool _barBeltMoveFlag;
	private float _deltaCntFrameIn;

	//-------------------------------
	// フレームイン周りの変数
	//-------------------------------
	private bool _allInFlag;
	
	// タイトル
	private int _titleInFlag;
	private float _titleOfsX;
	private float _titleSpd;
	
	// BG
	private int _bgInFlag;
	private float _bgOfsX;
	private float _bgSpd;
	
	// OKボタン
	private float _okOfsY;
	private float _okSpd;

	// プレート
	private int _plateInFlag;
	public static float _plateOfsY;
	private float _plateSpd;
	
	// スロットのカバーの変数

	private float _slotCoverY;
	private float[] _slotCoverX = new float[SETPOS_MAX];
	/// <summary>
	/// Start counts for title, BG and plate, spaced 8 apart.
	/// </summary>
	private const int CNT_TITLE_START = 19;
	private const int CNT_BG_START = 27;
	private const int CNT_PLATE_START = 35;
	/// <summary>
	/// 448 − 336 = 112; together with slidemaxofs (336) the two add up to 448.
	/// </summary>
	public const int ybaundary = 448 - 336;

	//-------------------------------
	// デバッグ周りの変数
	//-------------------------------
	private const float slidemaxofs = 336.0f;			// スライドのマックスY値
	private bool _flicksoundenable = true;
	private bool _beltStartFlag;

	//============================================================================
	//============================================================================
	void ScreenAdjustInit(){
		Camera currentCamera;

		currentCamera = CalcCamera.GetCamera;

		_textsize = 48.0f;
		isiPad = false;
		
		// iPadに対する表示の調整	
		if (CalcCamera.IsNeedIPadScreenProccess() == true) {

			// Worked values on this path: mBasewidth = 1440 / 1.125 = 1280, mBaseScaleW = 1280 /
			// 960 ≈ 1.333, mBaseScaleH = (960 / 640) / 1.125 ≈ 1.333, mBaseOffsetY = (960 −
			// 853.33) / 2 ≈ 53.33.
			mYtouchscale = 1.125f;
			
			mBasewidth = 1440.0f / mYtouchscale;			// 表示領域
			mBaseheight = 960.0f;							// 表示領域
			mBaseScaleW = mBasewidth / 960.0f;				// スケール　=　表示領域 / 表示解像度
			mBaseScaleH = (mBaseheight / 640.0f) / mYtouchscale;				// スケール　=　表示領域 / 表示解像度
			mItemBaseScaleW = 1f;				// スケール　=　表示領域 / 表示解像度
			mItemBaseScaleH = 1f;				// スケール　=　表示領域 / 表示解像度
			mBaseOffsetY = (960.0f - (960.0f / mYtouchscale)) / 2.0f;			// iPad用のスケーリング誤差
			_textsize = 42.5f;
			isiPad = true;
		}else{
			mYtouchscale = 1f;

			// Default path: width 1440 and height 960 over a 960 × 640 layout give a scale of 1.5
			// on both axes and no Y offset.
			mBasewidth = 1440f;			// 表示領域
			mBaseheight = 960.0f;						// 表示領域
			mBaseScaleW = mBasewidth / 960.0f;				// スケール　=　表示領域 / 表示解像度
			mBaseScaleH = mBaseheight / 640.0f;				// スケール　=　表示領域 / 表示解像度
			mItemBaseScaleW = 1f;				// スケール　=　表示領域 / 表示解像度
			mItemBaseScaleH = 1f;				// スケール　=　表示領域 / 表示解像度
			mBaseOffsetY = 0.0f;			// iPad用のスケーリング誤差
		}


		// 日↔英の差異を吸収するために追加 -
		isJP = (Global.LanguageType == Global.eLanguageType.JA);
		langtextofsy = 0.0f;
		if (!isJP) {
			
 			// The non-Japanese text size depends on the same screen check as above and overrides
 			// the size chosen earlier.
 			if (CalcCamera.IsNeedIPadScreenProccess() == true ) {
				_textsize = 33.75f;
			} else {
				_textsize = 38.0f;
			}

			// 現地からの指示により、テキストの位置調整を全体的に２ドット下げ
			langtextofsy = enofsy;
		}

		// iPadフルスクリーン用のスケール調整
		if (mYtouchscale != 1.0f) {
			
			// The scene must hold an active object named DebugCamera with a Camera component,
			// because the result of Find is used without a check.
			GameObject cameraobject = GameObject.Find ("DebugCamera");
			Camera camera = cameraobject.GetComponent("Camera") as Camera;
			camera.orthographicSize = 512.0f;
	
		}
		
	}
	
	//============================================================================
	// nguiの左上スケールを、スクリーンの中心起点に変更するためのオフセット計算
	//============================================================================
	public static Vector3 calcoffset(Vector3 inpos) {
		
		Vector3 calcpos = new Vector3();
		
		calcpos.x = inpos.x * mBaseScaleW - (mBasewidth / 2.0f);
		calcpos.y = (mBaseheight / 2.0f) - mBaseOffsetY - (inpos.y * mBaseScaleH);
		calcpos.z = inpos.z;
		
		return calcpos;
		
	}
	
	/// <summary>
	/// On the default path the rectangle is copied unchanged; otherwise it is scaled toward the
	/// point (480, 320). Example with the close button at (848, 516, 100, 100): x = (848 − 480) ×
	/// 0.9375 + 480 = 825, y = 196 × 0.8333 + 320 ≈ 483.3, width 93.75 and height ≈ 83.3.
	/// </summary>
	private Rect calctouchoffset(Rect inRect) {
		
		Rect calcrect = new Rect();
		
		if (mYtouchscale == 1f) {
			calcrect.x = inRect.x;
			calcrect.y = inRect.y;
			calcrect.width = inRect.width;
			calcrect.height = inRect.height;
			
		} else {
			
			
			//タッチ判定をあわせるために、領域を変形させる
			const float xscale = 480.0f/512.0f;
			const float yscale = 320.0f/384.0f;
			
			calcrect.x = ((inRect.x - 480.0f) * xscale) + 480.0f;
			calcrect.y = ((inRect.y - 320.0f) * yscale) + 320.0f;
			calcrect.width = inRect.width  * xscale;
			calcrect.height = inRect.height * yscale;
		}
		return calcrect;
		
	}
	
	/// <summary>
	/// Reads Global.LanguageType directly rather than isJP, and clones textbase for Japanese or
	/// textbaseE for any other language.
	/// </summary>
	SpriteText getInstantiate(){
		if(Global.LanguageType == Global.eLanguageType.JA){
			return Instantiate(textbase) as SpriteText;
		}
		return Instantiate(textbaseE) as SpriteText;
	}

	//============================================================================
	// シーケンス周りの初期化
	//============================================================================
	private void Seq_Init()
	{
		S_Init();

		// 背景の初期化
		Result_BG_Init();

		// タスクの初期化
		S_InitTask();

		// Battle starts the sequence at once with no wait, while the other three kinds wait for
		// FadeinDelegate.
		if( _resultType == ResultShare.eResultType.Sleep || _resultType == ResultShare.eResultType.MarbleSlash || _resultType == ResultShare.eResultType.FriendExchange ){
		}else{
			_MainFlag = true;
			_pobj_wait = 0;
		}
		
		// Fades toward fully transparent white; FadeinDelegate runs when the fade ends.
		Global.CameraFade.StartFade(new Color(1f, 1f, 1f, 0f), FadeDuration, new CameraFade.FadeEndDelegate(FadeinDelegate));
	}

	private void FadeinDelegate()
	{
		// Non-battle kinds start here with a 60-count wait in _pobj_wait.
		if( _resultType == ResultShare.eResultType.Sleep || _resultType == ResultShare.eResultType.MarbleSlash || _resultType == ResultShare.eResultType.FriendExchange){
			_MainFlag = true;
			_pobj_wait = 60;
		}else{
			
		}

		// Clears any touch state gathered during the fade so it does not act on the first frames
		// of the sequence.
		mUITouch.ResetState();		
		// A new delegate for the same method on the same instance compares equal, so this
		// unregisters the callback added in Seq_Init and it does not fire on the later fade-out.
		Global.CameraFade.RemoveFadeEndFunction(new CameraFade.FadeEndDelegate(FadeinDelegate));
	}

	/// <summary>
	/// The battle branch also ends the rank and belt, since only the battle path of Start calls
	/// InitRank and InitBelt.
	/// </summary>
	private void FadeOutDelegate()
	{
		if(_resultType == ResultShare.eResultType.Sleep){
			// タスクの終了
			EndBdg();
			EndBdgBp();
			EndBdgLv();
			EndBdgPri();
			EndBdgSc();
			EndFlash();
			EndLvup();
			EndStar();
			EndEvo();

		}else if(_resultType == ResultShare.eResultType.MarbleSlash){
			// タスクの終了
			EndBdg();
			EndBdgBp();
			EndBdgLv();
			EndBdgPri();
			EndBdgSc();
			EndFlash();
			EndLvup();
			EndStar();
			EndEvo();

		}else if(_resultType == ResultShare.eResultType.FriendExchange){
			// タスクの終了
			EndBdg();
			EndBdgBp();
			EndBdgLv();
			EndBdgPri();
			EndBdgSc();
			EndFlash();
			EndLvup();
			EndStar();
			EndEvo();
			
		}else{
		// タスクの終了
		EndRank();
		EndBelt();
		EndBdg();
		EndBdgBp();
		EndBdgLv();
		EndBdgPri();
		EndBdgSc();
		EndFlash();
		EndLvup();
		EndStar();
		EndEvo();

		}
		// スプライトの終了
		EndSprite();

		// FLDへ戻る前に、MissionParamへの結果の反映を行う
		ResultShareObject.ReflectionResult();



		if(_resultType == ResultShare.eResultType.MarbleSlash){
			SoundManager.StopBGM(0.5f);
			PlayerParam.GetPlayerParam.MenuFlag |= PlayerParam.eMenuFlag.BGMStart;			// フィールドに戻れるようにする
			// Mode 4 returns to the menu tab, 0 enters the field, and 3 opens the rank screen; any
			// other _rep_exit_mode value takes none of these branches.
			if(_rep_exit_mode == 4){ // メニューへ戻る
				Global.GetFieldParam().EnterMode = FieldParam.FLD_ENTERMODE.MENU;			// メニュータブに戻るために必要
				Utility.ChangeLoadLevel("UI_Top");			// 次ロードシーン
			}else if(_rep_exit_mode == 0){	// フィールドへ戻る

				FieldManager.Enter();
				
			}else if(_rep_exit_mode == 3){	// 大部屋のモードへ戻る
				MiscParam.GetMiscParam.mbsMenuKind = MiscParam.MBSMENU_.SELROLE;	// 次画面のメニュータイプを指定する
				Utility.ChangeLoadLevel("UI_MbsRank");		// ランキング表示（追い出し条件表示含む）
			}
		}else if(_resultType == ResultShare.eResultType.FriendExchange){	
			Utility.ChangeLoadLevel("UI_Top");			// 次ロードシーン
		}else{
			// The flag check must come before ClearBattleFlag, or the BGM would always be stopped.
			if (!BattleParam.IsBattleFlag(BattleParam.eBattleFlag.NOSTOP_BGM)) {
				SoundManager.StopBGM(0.5f);
			}
			BattleParam.ClearBattleFlag();
			
			// EnterMode is set to CONTINUE before FieldManager.Enter so that the field entry uses
			// it.
			if (_resultType == ResultShare.eResultType.Sleep) {
				// 睡眠リザルトの後にバトルがある場合は必ず終了するので、
				// 主人公の表示フラグをオンにしておいてあげる。
				Global.GetFieldParam().EnterMode = FieldParam.FLD_ENTERMODE.CONTINUE;
			}

			FieldManager.Enter();
		}

		// Unregisters this callback the same way FadeinDelegate does, so it runs only once.
		Global.CameraFade.RemoveFadeEndFunction(new CameraFade.FadeEndDelegate(FadeOutDelegate));
	}

	//============================================================================
	//============================================================================
	private void Awake()
	{
		// Clears both flags before Start, so Update does nothing until the sequence is set up.
		_MainFlag = false;
		_ExitFlag = false;
	}

	//============================================================================
	//============================================================================
	private void Start()
	{
		// Runs first so the static scale values exist before any per-kind init uses them.
		ScreenAdjustInit();

		// リザルトタイプ識別用変数
		_resultType = MiscParam.GetMiscParam.ResultType;
		
		if (_resultType == ResultShare.eResultType.Sleep) {
			// 睡眠リザルト
			ResultShareObject = new ResultShare(ResultShare.eResultType.Sleep);
			TempSleep = (ResultShare.ResultTemporarySleep)ResultShareObject.Temporary;
			InitFrameIn_Sleep();
			InitBdg();
			InitBdgBp();
			InitBdgLv();
			InitBdgPri();
			InitBdgSc();
			InitFlash();
			InitLvup();
			InitStar();
			InitEvo();
		} else if(_resultType == ResultShare.eResultType.MarbleSlash) {
			// 大部屋リザルト
			ResultShareObject = new ResultShare(ResultShare.eResultType.MarbleSlash);
			TempMarbleSlash = (ResultShare.ResultTemporaryMarbleSlash)ResultShareObject.Temporary;
			InitFrameIn_MarbleSlash();
			InitBdg();
			InitBdgBp();
			InitBdgLv();
			InitBdgPri();
			InitBdgSc();
			InitFlash();
			InitLvup();
			InitStar();
			InitEvo();
		} else if(_resultType == ResultShare.eResultType.FriendExchange) {
			// フレンドエクスチェリ
			_textFrex = TestFontSprite.iOSFontInit(RESULT_GETBDG_MAX);


			ResultShareObject = new ResultShare(ResultShare.eResultType.FriendExchange);
			TempFriendExchange = (ResultShare.ResultTemporaryFriendExchange)ResultShareObject.Temporary;
			InitFrameIn_FriendExchange();
			InitBdg();
			InitBdgBp();
			InitBdgLv();
			InitBdgPri();
			InitBdgSc();
			InitFlash();
			InitLvup();
			InitStar();
			InitEvo();
		} else {
			// バトルリザルト
			ResultShareObject = new ResultShare(ResultShare.eResultType.Battle);
			TempBattle = (ResultShare.ResultTemporaryBattle)ResultShareObject.Temporary;
			InitFrameIn_Battle();
			InitFrameInOk_Battle();
			InitRank();

			InitBelt();

			InitBeltTouchScroll();

			InitDrawBar();
			InitBdg();
			InitBdgBp();
			InitBdgLv();
			InitBdgPri();
			InitBdgSc();
			InitFlash();
			InitLvup();
			InitStar();
			InitEvo();
		}
		// Runs after the per-kind init and sets every sprite and text field to null.
		InitSprite();
		
		mUITouch.Start();

		Seq_Init();
	}

	//============================================================================
	//============================================================================
	private void Update()
	{
		// タッチ情報を取得
		mUITouch.Update();

		// メインシーケンス
		if (_MainFlag) {

			// 入出場時の仰向けになったベルトをスクロールさせないために追加
			if (mOnAnimation) {
			} else {
				CloseButtonControl();
			}
			
			// Runs every frame while _MainFlag is set, including frames where mOnAnimation skips
			// the close button.
			S_ProcMain();
		}


		// フェードに使うオブジェクトは最後に消去
		if (_ExitFlag) {		// ※Updateの最後に持ってくる事
			
			_MainFlag = false;
			_ExitFlag = false;
			
			// SE終了
			if (_stream != null) {
				SoundManager.StopAllStream();
			}
			// 終了時のSE
			SoundManager.PlaySE(SoundManager.eSELabel.SE_battle_out);
			// Fades toward opaque white; FadeOutDelegate does the teardown and the scene change
			// when it ends.
			Global.CameraFade.StartFade(new Color(1f, 1f, 1f, 1f), FadeDuration, new CameraFade.FadeEndDelegate(FadeOutDelegate));
		}
	}

	//============================================================================
	// シーケンス制御
	//============================================================================
	private void S_Init()
	{
		_ExitFlag = false;
		_pobj_wait = 0;
		_pobj_cnt = 0;
		_pobj_modeU = 0;
		_rep_flg = 0;
		
		mOnAnimation = true;
		_main_mode = 0;

		// Each kind runs the shared flash reset and then its own loader, which takes the BP target
		// from that kind's Temp object.
		if (_resultType == ResultShare.eResultType.Sleep) {
			RE_LoadGlobalData();
			RE_LoadGlobalData_sleep();
		} else if(_resultType == ResultShare.eResultType.MarbleSlash) {
			RE_LoadGlobalData();
			RE_LoadGlobalData_mabs();
		} else if(_resultType == ResultShare.eResultType.FriendExchange) {
			RE_LoadGlobalData();
			RE_LoadGlobalData_friendex();
			
		} else {
			RE_LoadGlobalData();
			RE_LoadGlobalData_btl();
		}

	}

	//============================================================================
	// 今回のリザルトの情報をRAMへ積んでリザルトロードレベルへ飛んだことを想定して開放する
	//============================================================================
	private void RE_LoadGlobalData()
	{
		// Shared by all four kinds: flash mode 0, a 20-count wait and alpha 0.
		_rep_flashMode = 0;
		_rep_flashWait = 20;
		_rep_flashAlpha = 0;
	}

	private void RE_LoadGlobalData_btl()
	{
		// For example, a ResultTotalBP of 120 gives a count that starts at 0 with a goal of 120.
		_rep_totalBpNow = 0;
		_rep_totalBpTrg = TempBattle.ResultTotalBP;

	}

	private void RE_LoadGlobalData_sleep()
	{
		_rep_totalBpNow = 0;
		_rep_totalBpTrg = TempSleep.ResultTotalBP;
	}

	private void RE_LoadGlobalData_mabs()
	{
		_rep_totalBpNow = 0;
		_rep_totalBpTrg = TempMarbleSlash.ResultTotalBP;
	}

	private void RE_LoadGlobalData_friendex()
	{
		_rep_totalBpNow = 0;
		_rep_totalBpTrg = TempFriendExchange.ResultTotalBP;
	}

	/// <summary>
	/// Loops over SETPOS_MAX, SLEEP_DAYS_MAX and 4 so that every element of the fixed-size arrays
	/// is cleared as well.
	/// </summary>
	private void InitSprite()
	{
		// スプライトの初期化
		_sprBackBg = null;
		_sprCharaBg = null;
		_sprBg = null;
		_sprTitle = null;
		_sprDeckPlateF = null;
		_sprDeckPlateB = null;
		_sprDeckButton = null;
		for(int i = 0; i < SETPOS_MAX; i++){
			_sprSlotCover[i] = null;
		}
		_sprCloseButton = null;
		_sprOkButton = null;
		_sprBarTop = null;
		_sprBarBody = null;
		_sprBarBtm = null;
		
		// Textの初期化
		_textHit = null;
		_textTime = null;
		_textGetBp = null;
		_textRound = null;
		_textRoundMag = null;
		_textTimeRank = null;
		_textTimeRankMag = null;
		_textDamage = null;
		_textDamageMag = null;
		_textSpecial = null;
		_textSpecialMag = null;
		_textTotalBp = null;
		_textSleepMes = null;
		_textSleepTimeMes = null;
		for(int i = 0; i < SLEEP_DAYS_MAX; i++){
			_textSleepBp[i] = null;
		}

		_textSleepTotalBp = null;
		for(int i = 0; i < 4; i++){
			_textMbs[i] = null;
		}

		_sprFriendEx = null;
		
	}
}
