/*
 * Draws the item-list screen each frame from the shared item tables in Me_Work: a grid of up to
 * four columns of item icons with count plates, ability marks and a scrollbar, plus a floating
 * icon while an item is being dragged. mItemListTop (pixel scroll), mSortKind (shown category) and
 * mItemDrugMoving (redraw switch) decide what itemdraw lays out. mItemScrollDir and mItemScrollPos
 * drive a sideways slide to the category in mSortSelReq. When that slide ends, itemdraw switches
 * mSortKind and resets the scroll and drag state. Me_Work.itmLstCtgr maps a category and list
 * position to an index in Me_Work.itmLst, and a value of 9999 ends a category's list.
 */
using UnityEngine;

public partial class UIButtonLayout : MonoBehaviour {
	public const int EQUIPCHR_MAX = 4; // 装備専用キャラクター数
	public const int ITEMSET_MAX = 5;  // アイテム持ち物
	// アイテムカテゴリ
	public const int ITEMCTGR_HEAD =	0;  // 頭
	public const int ITEMCTGR_BODY_U =	1;  // 服・上半身
	public const int ITEMCTGR_BODY_D =	2;  // 服・下半身
	public const int ITEMCTGR_BODY_UD =	3;  // 服・上下半身
	public const int ITEMCTGR_FOOT =	4;  // 足
	public const int ITEMCTGR_ACCESSORY =5;  // アクセサリ
	public const int ITEMCTGR_FOOD =	6;  // 食べ物
	public const int ITEMCTGR_TRESURE =	7;  // 宝物
	public const int ITEMCTGR_ALL =		8;  // 全て
	/// <summary>
	/// Number of sort categories, 0 to 8. sortbtnx, sortbtnw, sortbtnofsx, sortbtnanm and
	/// SortPlateSpr all have 9 entries, one per category.
	/// </summary>
	public const int ITEMCTGR_MAX =		9;  // アイテム種類数
	public const int ITEMCTGR_NONE =	15; // エラー用
	public const int SETPOS_MAX = 5;    // 持ち物最大数
	public const int LSTPOS_MAX = 25;   // リスト最大数
	
	public const int PARAM_BRV_MAX   = 999; // ブレイブポイント最大値
	public const int EQUIP_MAX       = 280;  // 装備最大数
	public const int FOOD_MAX        = 42;   // 食べ物最大数
	public const int TRESURE_MAX     = 176;  // 宝物最大数
	/// <summary>
	/// 280 + 42 + 176 = 498 items in all.
	/// </summary>
	public const int ITEM_MAX        = EQUIP_MAX + FOOD_MAX + TRESURE_MAX; // アイテム最大数
	public const int LST_WIDTH = 4;//リストの幅
	
	public const int SBAR_MIN_ID = 0;//スクロールバー最小行
	
	public const int PARTNER_NONE       = 255;//パートナーではない
	public const int PARAM_STOMACH_MAX = 24; // おなか最大値
	public const int PARAM_STOMACH_MAX_LIMIT = 6; // おなか最大値さん
	public const int PARAM_SYNC_MAX = 1000;  // ブレイブ同調度最大値
	const int HELP_PAGE_MAX  = 9;    // ヘルプページ最大数
	
	// コストの分類
	public const int SBARTYPE_NORMAL	= 0;	// 通常
	public const int SBARTYPE_LONG		= 1;	// 長め
	public const int ABILITY_OFF        = 0;  // 特性あり
	public const int ABILITY_ON         = 1;  // 特性なし
	public const int ITEMGET_OLD        = 0;  // 取得済み
	public const int ITEMGET_NEW        = 1;  // New
	
	// 奥行き
	// UIBaseから右下は全てこの値を使用
	const float base_distance       = 20.0f;
	const float maskeditem_distance = 19.0f;
	const float frame_distance      = 18.0f;
	const float item_distance       = 17.0f;  // ソート
	const float mainframe_distance  = 16.0f;
	const float onframe_distance    = 15.0f;
	/// <summary>
	/// The depth constants step down by one from base_distance 20 to floating_distance 14. itemdraw
	/// places the dragged item icon at floating_distance, the smallest of them.
	/// </summary>
	const float floating_distance   = 14.0f;
	
	/// <summary>
	/// Size of itemiconspr. The current category uses at most 20 of these slots and the incoming
	/// category during a slide uses at most 16 more, so 36 of the 40 are ever needed.
	/// </summary>
	const int cItemIconListNum = 40;    // ListIconView
	const float cItemOnDrug  =  8.0f;  // ドラッグ判定
	const float cItemOnDrug4 =  6.0f;  // ドラッグ判定
	const int cSetBoxOnDrug  =  8;     // 装備品ドラッグ判定
	/// <summary>
	/// Equals the column pitch of itemxpos (530, 634, 738, 842 step by 104).
	/// </summary>
	const int xbaundary      =  104;   // アイテムマスク境界
	const int xitemtop       =  530;   // アイテムアイコン上端X
	/// <summary>
	/// Equals the row pitch of itemypos (166, 268, 370, 472, 574 step by 102). itemdraw splits
	/// mItemListTop into whole rows and a remainder by this value.
	/// </summary>
	const int ybaundary      =  102;   // アイテムマスク境界
	const int yitemtop       =  166;   // アイテムアイコン上端Y
	const int item_w         =  98;    // アイテムアイコン幅
	const int item_h         =  98;    // アイテムアイコン高
	const int xcol	         =  4;     // アイテムアイコン列数
	const int itemboxposxdis = 108;   // アイテムアイコン間距離
	const int fdisx          =  18;    // フリックマーカー間
	const int fdisy          =  18;    // フリックマーカー間
	const int fofsx          = 402;    // フリックマーカー基準開始
	const int fofsy          = 114;    // フリックマーカー基準開始
	const float alphamax     =  0.65f; // 装備品透明度の最大値
	const float arrowanimmax = 1.0f;   // 矢印アニメーションフレーム
	// ソートボタン
	const float sortupscale = 2.0f;  // 上限
	const float sortbasescale = 1.0f;  // 基準
	const int sortbtny      = 590;   // Y座標
	const float sortofsy    = 120.0f; // スライド量
	// リストスクロール
	const float cItemScrollSpeed = 50.0f;
	// ITEM DETAIL
	const string dtlpname = "Prefabs/UI/UI_Item/ItemDetailWin";
	const string dtlpnameE = "Prefabs/UI/UI_Item/ItemDetailWinE";
	// sort button
	private int[] sortbtnx = new int[]{ 578, 626, 674, 722, 770, 818, 866, 914, 512 };
	private int[] sortbtnw = new int[]{  46,  46,  46,  46,  46,  46,  46,  46,  64 };
	private float[] sortbtnofsx = new float[]{ 46f, 46f, 46f, 46f, 46f, 46f, 46f, 46f, 64f };
	private int[] sortbtnanm = new int[]{  32,  38,  26,  34,  36,  22,  30,  28,  24 };
	private int[] platenumber  = new int[] { 5, 7, 3, 1 };
	private int[] platenumberE = new int[] { 41, 42, 40, 39 };
	private int[] platebnumber = new int[] { 4, 6, 2, 0 };
	private int[] playericonnumber = new int[] { 8, 9, 7, 6 };
	private int[] partnerselcurofs = new int[] { 0, 312, 408, 504 };
	private int param_y = 196;
	private int[] brandlabel = new int[]{ 47,48,49,50,51,52,53,54,55,56,57,58,59 };
	// help button
	private int[] hwinx = new int[]{  96,760, 108,720, 112,482, 112,482, 112, 106, 106, 106, 604 };
	private int[] hwiny = new int[]{   6, 16, 574,574, 260,260, 360,360, 460, 248, 254, 556,  16 };
	private int[] hwina = new int[]{  0, 12,  1,  5, 10, 10, 10, 10, 10, 16, 15, 14,  7 };
	private float[] hwind = new float[]{  0f, -0.01f, -0.01f, -0.01f, -0.03f, -0.03f, -0.03f, -0.03f, -0.03f, -0.02f, -0.02f, -0.02f, -0.01f };
	// javascript から init() で渡される数
	bool mExitFlag;                   // 終了フラグ
	bool mMainFlag;                   // カテゴリ一覧状態中
	bool mIsHelpWinOpen;              // ヘルプ画面表示中
	bool mIsErrWinopn;                // エラー画面表示中
	bool isJP;                        // 日本語表示
	bool mIsPartner;                  // パートナー表示中
	bool mOnAnimation;                // ソートスライドアニメーション中
	float mPlAnimCount;               // input_bikkuriマークのアニメーション
	bool GameClearFlag;               // ゲームクリア状態表示中
	// 基本変数
	int[] jumppage = new int[]{ 1, 4, 5, 7, 8 };
	eItemSortKind mSortKind = eItemSortKind.ALL; // ソートの種類
	PlayerParam param = PlayerParam.GetPlayerParam;    // プレイヤーパラメーターを取得
	int mSortSelected = -1;           // ソートボタンが選択された番号
	/// <summary>
	/// Starts at 8, the same value as ITEMCTGR_ALL. itemdraw casts it to eItemSortKind and stores
	/// it in mSortKind when a category slide finishes, and it also indexes itmLstCtgr directly for
	/// the incoming icons.
	/// </summary>
	int mSortSelReq = 8;              // ヘルプ表示時の直前ソートを保存
	float mBasewidth;                 // ベースの横幅
	float mBaseheight;                // ベースの縦幅
	float mBaseScaleW;                // ベースのスケール幅
	float mBaseScaleH;                // ベースのスケール高
	float mBaseOffsetY;               // ベースのYオフセット
	float mYtouchscale;               // オフセットの初期値
	int mTextYOffset = 0;             // テキストのY方向ずれ表示オフセット
	// アイテム縦リスト制御
	float mItemListTop = 0;           // ずっと画面がずれてるやつ
	float mItemListTopBack = 0;       // ずっと画面がずれてるやつのバックアップ
	float mItemListTopH = -1; // ゲームビュー上での恒久的に参照する[mItemListTop]
	float mItemListYofs = 0;          // ドラッグ中ユーザー操作ずれ位置
	float mItemListDrugOfs = 0;       // フリック中に当たった時のドラッグ溜め
	bool mItemslideover;              // アイテムスライド完了フラグ
	int mScrollDir = 0;               // カテゴリ変更用
	/// <summary>
	/// Either 0 (no slide) or a sign that multiplies mItemScrollPos to move the icons left or
	/// right.
	/// </summary>
	int mItemScrollDir = 0;           // 通常横スクロールの表示用
	float mItemScrollPos;             // 通常横スクロールの表示用
	bool mItemOnDrugging = false;     // ドラッグ中
	int mItemDrugNo;                  // ドラッグ中のアイコン番号
	/// <summary>
	/// 1 redraws the grid and scrollbar every frame, -1 redraws once more and then becomes 0, and 0
	/// skips that part of itemdraw.
	/// </summary>
	int mItemDrugMoving = 1;          // スクロール解析を行う
	bool mItemListDrugf = false;      // リスト部分ドラッグフラグ
	float mItemStaycount = 0;         // ドラッグタイマー
	Rect mItemMovingPosition = new Rect(0,0,0,0); // 移動中アイテム覚書
	Vector2 mItemActiveOffset = new Vector2(0,0); // ドラッグ時に触った場所
	float itemlistposback;            // リスト位置のバックアップ
	bool isflicked;                   // フリックされた
	bool flicksoundenable = true;     // フリック音を鳴らす
	// 装備品箱制御
	bool  mSetBoxOnDrugging = false;  // ドラッグ中
	int   mSetBoxDrugNo;              // ドラッグ中のアイコン番号:Drug Flag Con.
	Vector2 mSetBoxActiveOffset = new Vector2(0,0); // ドラッグ時のタッチオフセット
	Rect  mSetBoxMovingPosition = new Rect(0,0,0,0); // どこで触ったか記録
	int   mSetBoxStaycount = 0;       // 同一アイコンで止まっている時間
	// 詳細スクロール
	int   mDetailAnimDir = 0;         // どっちに動くか
	bool mDetailDrugf = false;        // 詳細部分ドラッグフラグ
	float mDetailXofs = 0;            // フリックの操作に使用
	int mDetailActivePage = 0;        // 現在の詳細ページ番号
	float mDetailDrugOfs = 0;         // ドラッグから投げた時のドラッグ溜め
	int   mDetailDrugMoving = -1;     // [動いているか、終了か]を管理
	ushort mDetailDrawID = 9999;      // アイテム詳細で表示中のアイテムID
	// カーソル制御
	float cursoranimcount = 0f;       // アニメーション用カウンター
	bool isSetUseCursor;              // 装備品側でカーソル使用中
	int SetCursorPos;                 // 装備品カーソル位置
	int SetCursorBank;                // 装備品カーソルバンク
	// ヘルプ枠
	float helpwindowanimcount  = 0;   // アニメーション用カウンター
	// タッチアイコン
	float touchiconanimcount = 0f;    // アニメーション用カウンター
	// 汎用アニメーション
	float animcount;                  // アニメーション用カウンター
	float animalpha;                  // アニメーション用透明度
	// スクロールバー
	float scrollbar_alpha;            // 現在の透明度
	float scrollbar_dest;             // 目標の透明度
	/// <summary>
	/// Seconds a change of 1.0 in scrollbar_alpha takes, so a full fade takes 0.1 seconds.
	/// </summary>
	float scrollbar_time = 0.1f;      // フェード時間
	PackedSprite etcPrefab;           // eTextBase
	PackedSprite platePrefab;         // ItemBaseSprites
	PackedSprite iconPrefab;          // ItemIcons
	// スプライト関連初期化
	PackedSprite baseplatespr;        // ベース
	PackedSprite baseplate2spr;       // ベース２
	PackedSprite baseframespr;        // ベース枠
	PackedSprite playerplatespr1;     // ランダウ水色
	PackedSprite playerplatespr2;     // ランダウ水色(裏側)
	PackedSprite playerplatebspr1;    // ランダウ水色(濃)
	PackedSprite playerplatebspr2;    // ランダウ水色(濃裏側)
	PackedSprite partnertextspr;      // 「　パートナー　」
	PackedSprite partnerselspr1;      // 「　パートナー　」の光1
	PackedSprite partnerselspr2;      // 「　パートナー　」の光2
	PackedSprite partnerselspr3;      // 「　パートナー　」の横光
	PackedSprite playericonspr1;      // ランダウ像1
	PackedSprite playericonspr2;      // ランダウ像2
	PackedSprite playericonchgspr;    // ランダウ影付き
	PackedSprite itemdetailiconspr;   // アイテム詳細アイコン
	PackedSprite itemfloaticonspr;    // 浮遊アイテム
	PackedSprite sortbtnonspr;        // さーちするボタン３種（３行ｘ３列ぱたーん）
	PackedSprite sortbtnfloatspr;     // さーちするボタン浮きあがってるやつ
	PackedSprite brandiconspr;        // ブランド到達お知らせアイコン
	PackedSprite backbuttonspr;       // 「もどる」ボタン
	PackedSprite lefttouch_spr;       // 左端のタッチアイコン
	PackedSprite righttouch_spr;      // 右端のタッチアイコン
	PackedSprite scrbar_spr;          // スクロールバー中
	PackedSprite scrtop_spr;          // スクロールバー上
	PackedSprite scrbtm_spr;          // スクロールバー下
	PackedSprite blackscreen_spr;     // GameClear黒画面
	PackedSprite helpbtn_spr;         // ヘルプボタン画像
	PackedSprite[] helpwin_spr	= new PackedSprite[13];  // ヘルプウインドウ等
	/// <summary>
	/// One sprite per slot in cItemIconListNum, shared between the current and the incoming
	/// category during a slide.
	/// </summary>
	PackedSprite[] itemiconspr = new PackedSprite[40]; // アイコン
	PackedSprite[] itemiconupspr = new PackedSprite[5]; // アイコン前面
	PackedSprite[] foodiconspr = new PackedSprite[24]; // アイコン
	PackedSprite[] arrowiconspr = new PackedSprite[5]; // 矢印
	PackedSprite[] arrowcursorspr = new PackedSprite[10]; // カーソル
	PackedSprite[] detailplatespr = new PackedSprite[2]; // DetailPage Colors
	PackedSprite[] detailbuttonsspr = new PackedSprite[3]; // DetailPage Buttons.
	/// <summary>
	/// 20 slots cover the five rows of four that itemdraw can show at once. itemnumtextspr,
	/// abliconspr and mItemIconID are sized to match.
	/// </summary>
	PackedSprite[] itemnumplatespr = new PackedSprite[20]; // Number Plates.
	PackedSprite[] abliconspr	   = new PackedSprite[20]; // Abilities
	PackedSprite[] abldetailspr    = new PackedSprite[4]; // Abilities.Detail
	PackedSprite[] CursorSpr = new PackedSprite[4];
	PackedSprite[] PselCursorSpr = new PackedSprite[4];
	PackedSprite[] SortPlateSpr = new PackedSprite[9];
	PackedSprite errwindowspr;        // reject send window
	PackedSprite errwinbtnspr;        // OK tekuteku
	// 相対座標をいじってるとこ
	int[]   itemxpos = new int[] { 530, 634, 738, 842  };
	int[]   itemypos = new int[] { 166, 268, 370, 472, 574  };
	int   itemboxposy    = 88;        // アイテムアイコン間距離
	/// <summary>
	/// The first four entries are 108 apart (itemboxposxdis), and the fifth stands apart at 298.
	/// Five entries match SETPOS_MAX.
	/// </summary>
	int[]  itemboxposx    = new int[] { 528, 636, 744, 852, 298 };
	/// <summary>
	/// 24 markers in four rows of six. x is fofsx + 18*column, and y counts down from fofsy + 54
	/// (168) to fofsy (114) in steps of 18.
	/// </summary>
	int[]  fposx         = new int[] { 402,420,438,456,474,492, 402,420,438,456,474,492, 402,420,438,456,474,492, 402,420,438,456,474,492 };
	int[]  fposy         = new int[] { 168,168,168,168,168,168, 150,150,150,150,150,150, 132,132,132,132,132,132, 114,114,114,114,114,114 };
	/// <summary>
	/// Each entry is 4 left of the matching itemboxposx, just as arrowcurposy is 4 above
	/// itemboxposy.
	/// </summary>
	int[]  arrowcurposx  = new int[] { 524, 632, 740, 848, 294 };
	int arrowcurposy     = 84;
	// テキスト描画変数
	SpriteText[] itemnumtextspr = new SpriteText[20];// 個数表記
	SpriteText[] statusnumspr = new SpriteText[8]; // 最終ステータス表記
	// テキスト関連
	public SpriteText  texttexturebase;      // テキスト基本
	public SpriteText texttexturebaseE;      // テキスト基本再現用
	public SpriteText      textbaseE2;       // [textbaseEに重ねる用]
	SpriteText        detailnumtextspr; // アイテム詳細
	SpriteText     itemnamespr;      // アイテム詳細
	SpriteText     brandnametext;    // アイテム詳細テキスト
	SpriteText     atkaddtext;       // アイテム詳細テキスト-補正値
	SpriteText     defaddtext;       // アイテム詳細テキスト
	SpriteText     hpaddtext;        // アイテム詳細テキスト
	SpriteText     bravetext;        // アイテム詳細テキスト
	SpriteText     categorytext;     // アイテム詳細テキスト
	SpriteText     abilitytext;      // アイテム詳細テキスト
	SpriteText[] helpwintext = new SpriteText[8]; // HELPウインドウ
	SpriteText     help1text;        // ヘルプ１ページ
	SpriteText     help2text;        // ヘルプ１ページ
	SpriteText     errmessage;       // エラーメッセージ
	float charsize = 48f;            // 文字サイズ
	float mTextAreaWidth = 480f;     // テキスト表示幅
	// アイコンのサムネイル処理用
	ushort[] mItemIconID = new ushort[20]; // アイコンに使うIDを保存用
	// 共用のパラメータ
	MEWORK Me_Work = new MEWORK();
	// 共用のインスタンス
	UITouchControl mUITouch;
	
	PackedSprite ReferenceSprite { get; set; }
	
	// ==================================================
	// 画面にスプライトを表示する
	// ==================================================
	void itemdraw () {
		// Base depth added to every list element. Plates, ability marks and text subtract small
		// amounts from it so they get distinct depths from the icon they sit on.
		float z = 0.2f;
		
		baseplatespr.SetOffset( new Vector3(0f,0f,z) );
		
		// ここはドラッグ中でもそうでなくても動すじゃ
		if ( mItemScrollDir != 0 ) {
			// At 60 frames per second this adds about 50 per frame, so passing 432 takes about 9
			// frames.
			mItemScrollPos += 3000f * Time.deltaTime;
			if ( 432f < mItemScrollPos ) {
				// ここで終了
				mItemScrollDir = 0;
				mItemScrollPos = 0f;
				// The slide is done, so the requested category becomes the shown one and the list
				// starts again at its top with no drag in progress.
				mSortKind = (eItemSortKind)mSortSelReq;
				mOnAnimation     = false;
				mItemListTop     = 0;
				mItemListYofs    = 0;
				mItemListDrugOfs = 0;
				mItemListDrugf   = false;
				mItemListTopBack = 0;
				mItemListTopH    = -1;
				mItemStaycount   = 0;
				mItemDrugNo      = -1;
				mItemOnDrugging  = false;
				// Clears the touch handler too, so a touch that started before the switch does not
				// carry over into the new list.
				mUITouch.ResetState();
				mScrollDir       = 0;
				mItemDrugMoving = 1;// スクロール解析を行う
			}
		}
		
		if ( mItemDrugMoving != 0 ) {
			// Example: mItemListTop 250 gives fofs 2*4 = 8 (two full rows scrolled) and ofs 46.
			// For -250, the float division truncates toward zero to -2, so fofs is -8 and ofs is
			// -46.
			int fofs = (int)(mItemListTop / ybaundary) * 4;
			float ofs = mItemListTop % ybaundary;
			int rows = 0;
			// The selection cursor is hidden first and only set again below if the selected item
			// is among the drawn slots.
			if ( !isSetUseCursor ) {
				for ( int RR = 0; RR < 4; RR++ ) {	
					CursorSpr[RR].Hide(true);
				}
			}
			// At or above the top: data index 0 goes to the second screen row (itemypos[1]), so
			// row 0 is drawn at 268 - ofs. At mItemListTop 101.99 this is 166.01, which meets the
			// other branch's 166 at 102.
			if ( 0 >= fofs ) {
				int x = 0;
				int y = 0;
				int sp = 0;
				// Each further 4 of -fofs pushes the list down one more screen row through sp/4.
				// The rows+sp < 16 limit then keeps (y+1)+sp/4 within itemypos's five entries,
				// e.g. sp 8 allows only y 0 and 1.
				if ( -fofs >= 4 ) {
					// 「選択枠？」部分
					sp = -fofs;
				}
				rows = y*4 + x;
				// Draws until the category's 9999 end marker, until 16 slots less the rows pushed
				// down by sp are used, or until the item count is reached. rows+fofs+sp works out
				// to rows whenever sp is set.
				while ( Me_Work.itmLstCtgr[(int)mSortKind,rows+fofs+sp] != 9999 && rows+sp < 16 && rows+fofs+sp < Item.ItemParam.GetItemMax() ) {
					// アイコン　OR　NoItem
					itemiconspr[rows].gameObject.active = true;
					// The icon animation index is the item's grpID less 304.
					itemiconspr[rows].PlayAnim( Me_Work.itmLst[Me_Work.itmLstCtgr[(int)mSortKind,rows+fofs+sp]].grpID - 304 );
					itemiconspr[rows].transform.position = calcoffset(new Vector3( itemxpos [x] + mItemScrollPos * mItemScrollDir , itemypos [(y+1)+sp/4] - ofs, item_distance+z));
					itemiconspr[rows].Hide(false);
					// NumberPlate
					itemnumplatespr[rows].gameObject.active = true;
					itemnumplatespr[rows].transform.position = calcoffset(new Vector3( itemxpos [x] + mItemScrollPos * mItemScrollDir + 30, itemypos [(y+1)+sp/4] - ofs + 72, item_distance+z - 0.001f));
					itemnumplatespr[rows].Hide(false);
					// アイコンの色
					int itemnum = Me_Work.itmLst[Me_Work.itmLstCtgr[(int)mSortKind,rows+fofs+sp]].num;
					// Items with a count of zero are drawn at half brightness.
					if ( itemnum == 0 ) {
						itemiconspr[rows].SetColor (new Color( 0.5f, 0.5f, 0.5f, 1.0f));
					} else {
						itemiconspr[rows].SetColor (new Color( 1.0f, 1.0f, 1.0f, 1.0f));
					}
					// テキスト表示
					if ( mItemIconID [rows] != itemnum ) {
						itemnumtextspr [rows].Text = "[#FFFF00]" + itemnum.ToString().PadLeft(2);
						mItemIconID [rows] = (ushort)itemnum;
					}
					// ABILITY MARK
					if ( Me_Work.itmLst[Me_Work.itmLstCtgr[(int)mSortKind,rows+fofs+sp]].abilityFlg == 1 ) {
						abliconspr[rows].gameObject.active = true;
						abliconspr[rows].transform.position = calcoffset(new Vector3( itemxpos [x] + 4+mItemScrollPos * mItemScrollDir , itemypos [(y+1)+sp/4] - ofs + 12, item_distance+z - 0.001f));
						abliconspr[rows].Hide(false);
					} else {
						abliconspr[rows].Hide(true);
						abliconspr[rows].gameObject.active = false;
					}
					// テキスト類
					itemnumtextspr[rows].gameObject.active = true;
					itemnumtextspr[rows].transform.position = calcoffset(new Vector3( itemxpos [x] + 56 + mItemScrollPos * mItemScrollDir,
									itemypos [(y+1)+sp/4] - ofs + 72 - 4 + 8 - mTextYOffset, item_distance+z - 0.01f));
					itemnumtextspr[rows].Hide(false);
					// カーソル
					if ( !isSetUseCursor && Me_Work.selItem.id == Me_Work.itmLst[Me_Work.itmLstCtgr[(int)mSortKind,rows+fofs+sp]].id ) {
						setcursorpos(new Vector3( itemxpos [x] + mItemScrollPos * mItemScrollDir , itemypos [(y+1)+sp/4] - ofs, 16.9f));
					}
					x++;
					if ( x >= 4 ) {
						x = 0;
						y++;
					}
					rows = y*4 + x;
				}
				// Slots past the last drawn item lose their plate, count and ability mark. Their
				// icons are left to the final loop, because the incoming category may still reuse
				// them.
				for ( int i = rows; i < 20; i++ ) {
					itemnumplatespr[i].Hide(true);
					itemnumplatespr[i].gameObject.active = false;
					itemnumtextspr[i].Hide(true);
					itemnumtextspr[i].gameObject.active = false;
					abliconspr[i].Hide(true);
					abliconspr[i].gameObject.active = false;
				}
			} else {
				// One or more full rows are scrolled off: drawing starts one data row earlier
				// (fofs - 4) at itemypos[0] = 166, and up to all 20 slots (five rows) can show.
				int x = 0;
				int y = 0;
				rows = y*4 + x;
				// Stops at the item count, at 20 slots or at the 9999 end marker.
				while ( rows < 20 && rows+fofs-4 < Item.ItemParam.GetItemMax() ) {
					if ( Me_Work.itmLstCtgr[(int)mSortKind,rows+fofs-4] == 9999 ) {
						break;
					}
					// アイコン
					itemiconspr[rows].gameObject.active = true;
					itemiconspr[rows].PlayAnim( Mathf.Abs( Me_Work.itmLst[Me_Work.itmLstCtgr[(int)mSortKind,rows+fofs-4]].grpID - 304 ));
					itemiconspr[rows].transform.position = calcoffset(new Vector3( itemxpos [x] + mItemScrollPos * mItemScrollDir , itemypos [y] - ofs, item_distance+z));
					itemiconspr[rows].Hide(false);
					// NumberPlate
					itemnumplatespr[rows].gameObject.active = true;
					itemnumplatespr[rows].transform.position = calcoffset(new Vector3( itemxpos [x] + mItemScrollPos * mItemScrollDir + 30, itemypos [y] - ofs + 72, item_distance+z - 0.001f));
					itemnumplatespr[rows].Hide(false);
					// アイコンの色
					int itemnum = Me_Work.itmLst[Me_Work.itmLstCtgr[(int)mSortKind,rows+fofs-4]].num;
					if ( itemnum == 0 ) {
						itemiconspr[rows].SetColor (new Color( 0.5f, 0.5f, 0.5f, 1.0f));
					} else {
						itemiconspr[rows].SetColor (new Color( 1.0f, 1.0f, 1.0f, 1.0f));
					}
					// テキスト類
					itemnumtextspr[rows].gameObject.active = true;
					// テキスト表示
					if ( mItemIconID [rows] != itemnum ) {
						itemnumtextspr [rows].Text = "[#FFFF00]" + itemnum.ToString().PadLeft(2);
						mItemIconID [rows] = (ushort)itemnum;
					}
					// ABILITY MARK
					if ( Me_Work.itmLst[Me_Work.itmLstCtgr[(int)mSortKind,rows+fofs-4]].abilityFlg == 1 ) {
						abliconspr[rows].gameObject.active = true;
						abliconspr[rows].transform.position = calcoffset(new Vector3( itemxpos [x] + 4 + mItemScrollPos * mItemScrollDir, itemypos [y] - ofs + 12, item_distance+z - 0.001f));
						abliconspr[rows].Hide(false);
					} else {
						abliconspr[rows].Hide(true);
						abliconspr[rows].gameObject.active = false;
					}
					itemnumtextspr[rows].transform.position = calcoffset(new Vector3( itemxpos [x] + 56 + mItemScrollPos * mItemScrollDir,
									itemypos [y] - ofs + 72 - 4 + 8 - mTextYOffset, item_distance+z - 0.01f));
					itemnumtextspr[rows].Hide(false);
					// カーソル
					if ( !isSetUseCursor && Me_Work.selItem.id == Me_Work.itmLst[Me_Work.itmLstCtgr[(int)mSortKind,rows+fofs-4]].id ) {
						setcursorpos(new Vector3( itemxpos [x] + mItemScrollPos * mItemScrollDir , itemypos [y] - ofs, 16.9f));
					}
					x++;
					if ( x >= 4 ) {
						x = 0;
						y++;
					}
					rows = y*4 + x;
				}
				for ( int i = rows; i < 20; i++ ) {
					itemnumplatespr[i].Hide(true);
					itemnumplatespr[i].gameObject.active = false;
					itemnumtextspr[i].Hide(true);
					itemnumtextspr[i].gameObject.active = false;
					abliconspr[i].Hide(true);
					abliconspr[i].gameObject.active = false;
				}
			}
			// 切り替え先カテゴリのアイコン
			if ( mItemScrollDir != 0 && mSortSelReq != -1 ) {
				// During a slide the target category's first 16 items are drawn from the top of
				// its list into the slots after the ones just used, with icon and colour only.
				int x = 0;
				int y = 0;
				int trows = 0;
				while ( Me_Work.itmLstCtgr[mSortSelReq,trows] != 9999 && trows < 16 ) {
					// アイコン
					itemiconspr[rows].gameObject.active = true;
					itemiconspr[rows].PlayAnim( Me_Work.itmLst[Me_Work.itmLstCtgr[mSortSelReq,trows]].grpID - 304 );
					// They start 448 to the opposite side. Since the slide stops once
					// mItemScrollPos passes 432, they come within about 16 of their final column
					// before the next frame redraws them as the current list at offset 0.
					itemiconspr[rows].transform.position = calcoffset(new Vector3( itemxpos [x] - 448*mItemScrollDir + mItemScrollPos * mItemScrollDir , itemypos [y+1] , item_distance+z));
					itemiconspr[rows].Hide(false);
					// アイコンの色
					int itemnum = Me_Work.itmLst[Me_Work.itmLstCtgr[mSortSelReq,trows]].num;
					if ( itemnum == 0 ) {
						itemiconspr[rows].SetColor (new Color( 0.5f, 0.5f, 0.5f, 1.0f));
					} else {
						itemiconspr[rows].SetColor (new Color( 1.0f, 1.0f, 1.0f, 1.0f));
					}
					x++;
					if ( x >= LST_WIDTH ) {
						x = 0;
						y++;
					}
					trows = y*LST_WIDTH + x;
					rows++;
				}
			}
			// Every icon slot not used by either list is hidden, up to all 40.
			for ( ; rows < cItemIconListNum; rows++ ) {
				itemiconspr[rows].gameObject.active = false;
				itemiconspr[rows].Hide(true);
				
			}
			// アイテムスクロールバー
			scrtop_spr.gameObject.active = true;
			scrbar_spr.gameObject.active = true;
			scrbtm_spr.gameObject.active = true;
			// Full list height in pixels, taking sbarCntNum as a row count (e.g. 8 rows gives
			// 816). curvalue is then clamped to 0 through maxvalue - 102.
			float maxvalue = Me_Work.sbarCntNum[(int)mSortKind] * ybaundary;
			float curvalue = mItemListTop;
			
			if ( curvalue < 0 ) {
				curvalue = 0f;
			} else if(curvalue > ( maxvalue - ybaundary ))
				curvalue = maxvalue - ybaundary;
			
			// Three rows or fewer fit without scrolling, so a fixed full-length bar from 276 to
			// 566 is shown.
			if ( maxvalue <= ybaundary * 3 ) {
				scrtop_spr.transform.position = calcoffset (new Vector3(942f,276f,item_distance+z));
				scrbar_spr.transform.position = calcoffset (new Vector3(942f,276f + 0.5f + 8f,item_distance+z));
				scrbtm_spr.transform.position = calcoffset (new Vector3(942f,566f,item_distance+z));
				scrbar_spr.transform.localScale = new Vector3 (  1.0f,  28.2f  ,  1.0f );
			} else {
				// Example, 8 rows at the top: posval 276.5, poslen 102/816*27.2 = 3.4, posed 276.5
				// + 33.75 + 10 = 320.25. At the bottom, curvalue 714 gives posval 521.5 and posed
				// 565.25.
				float posval = (int)( ( curvalue / maxvalue *  280.0f) + 276f )+0.5f;
				float poslen = 102f / maxvalue * 272.0f / 10f;
				float posed  = posval + ( 102f / maxvalue * 270.0f ) + 10f;
				
				// poslen drops under 1.6 once maxvalue exceeds about 1734, i.e. from 18 rows up.
				// The bar is then held at 1.6 and the travel is rescaled over 264 so its bottom
				// still reaches 566.5. Example: 20 rows gives 1938 as maxvalue, and a clamped
				// curvalue of 1938 puts posval at 540.5.
				if ( poslen < 1.6f ) {
					// ４行以上のばあいは無条件で最小値
					maxvalue = Me_Work.sbarCntNum[(int)mSortKind] * ybaundary - ybaundary;
					posval = (int)( ( curvalue / maxvalue *  264.0f) + 276f )+0.5f;
					poslen = 1.6f;
					posed  = posval + ( poslen * 10f ) + 10f;
				}
				
				scrtop_spr.transform.position = calcoffset (new Vector3(942f,posval,item_distance+z));
				scrbar_spr.transform.position = calcoffset (new Vector3(942f,posval + 10f - 1f,item_distance+z));
				scrbtm_spr.transform.position = calcoffset (new Vector3(942f,posed - 2f,item_distance+z));
				scrbar_spr.transform.localScale = new Vector3 (  1.0f,  poslen, 1.0f );
			}
		}
		
		// スクロールバーの透明度
		if ( scrollbar_alpha == 0 ) {
			// The show or hide choice uses this frame's alpha before the fade below, so a bar that
			// fades to 0 is hidden from the next frame on.
			scrtop_spr.Hide(true);
			scrbar_spr.Hide(true);
			scrbtm_spr.Hide(true);
		} else {
			scrtop_spr.Hide(false);
			scrbar_spr.Hide(false);
			scrbtm_spr.Hide(false);
		}
		// Moves alpha toward scrollbar_dest at 1/scrollbar_time per second and clamps it at the
		// target so it never overshoots.
		if ( scrollbar_alpha != scrollbar_dest ) {
			if ( scrollbar_alpha > scrollbar_dest ) {
				scrollbar_alpha -= ( Time.deltaTime / scrollbar_time );
				if ( scrollbar_alpha <= scrollbar_dest ) {
					scrollbar_alpha = scrollbar_dest;
				}
			} else {
				scrollbar_alpha += ( Time.deltaTime / scrollbar_time );
				if ( scrollbar_alpha >= scrollbar_dest ) {
					scrollbar_alpha = scrollbar_dest;
				}
			}
		}
		scrtop_spr.SetColor (new Color( 1.0f, 1.0f, 1.0f, scrollbar_alpha));
		scrbar_spr.SetColor (new Color( 1.0f, 1.0f, 1.0f, scrollbar_alpha));
		scrbtm_spr.SetColor (new Color( 1.0f, 1.0f, 1.0f, scrollbar_alpha));
		
		// タッチしてますアイコンと装備対象キャラ表示
		if ( mItemDrugMoving == 1) {
		} else if ( mItemDrugMoving == -1) {
			// -1 asks for exactly one more redraw of the grid and scrollbar. After that the block
			// at the top is skipped until mItemDrugMoving is set nonzero again.
			mItemDrugMoving = 0;
		}
		
		// 浮遊アイテム
		if ( mItemOnDrugging ) {
			// A dragged list item follows mItemMovingPosition, enlarged 2.25 times. mItemDrugNo is
			// a position in the current category's list, so this relies on the drag being cleared
			// when mSortKind changes, as the slide end above does.
			itemfloaticonspr.gameObject.active = true;
			itemfloaticonspr.PlayAnim( Me_Work.itmLst[Me_Work.itmLstCtgr[(int)mSortKind,mItemDrugNo]].grpID - 304 );
			itemfloaticonspr.transform.position = calcoffset(new Vector3( mItemMovingPosition.x - 24.5f, mItemMovingPosition.y - 24.5f, floating_distance ));
			itemfloaticonspr.transform.localScale = new Vector3 (  2.25f,  2.25f,  1.0f );
			itemfloaticonspr.Hide(false);
		} else if ( mSetBoxOnDrugging ) {
			// A drag that started in the equipment box shows the selected item's icon instead, at
			// the equipment box's drag position.
			itemfloaticonspr.gameObject.active = true;
			itemfloaticonspr.PlayAnim( Me_Work.selItem.grpID - 304 );
			itemfloaticonspr.transform.position = calcoffset(new Vector3( mSetBoxMovingPosition.x - 24.5f, mSetBoxMovingPosition.y - 24.5f, floating_distance ));
			itemfloaticonspr.transform.localScale = new Vector3 (  2.25f,  2.25f,  1.0f );
			itemfloaticonspr.Hide(false);
		} else {
			// With no drag in progress, the floating icon is both hidden and deactivated.
			itemfloaticonspr.Hide(true);
			itemfloaticonspr.gameObject.active = false;
		}
	}
}
