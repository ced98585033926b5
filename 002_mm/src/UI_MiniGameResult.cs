/*
 * Drives the mini-game result and multiplayer menu screens: it sets up screen scaling and text
 * templates, then each frame runs the OtosuMenuObj sequence chosen by MiscParam's menu kind. The
 * nested PrcMgr is a small cooperative step runner. It keeps a stack of up to 15 PrcLayer entries,
 * and each entry holds a PRCSEQ table of step delegates plus a current step index. Step functions
 * such as prc_NRM_Wait move themselves forward through NextStep and use their return code to
 * decide whether the next step runs in the same call. PrcMaster holds several managers, runs them
 * each frame and clears the slot of any whose bottom layer has ended. Scale factors, text
 * templates and packet objects are static, so every instance of this component shares them.
 */
using System.IO;
using UnityEngine;

public partial class UI_MiniGameResult : MonoBehaviour
{
	// "-----------------------------------
	// 定数定義
	// "-----------------------------------
	private const float enofsy = 0.0f+2.0f;
	private const float jpofsy = 0.0f+0.0f;

	/// <summary>
	/// Sizes PrcMgr.prc_layer, so crt_dpth may only hold 0 to 14 (or the 65535 "no layer" marker).
	/// </summary>
	public const int PROC_MAXDPTH = 15; //プロセスレイヤーの最大数
	/// <summary>
	/// Sizes the step array made by the default PRCSEQ constructor, and the number of slots
	/// SwitchObj clears.
	/// </summary>
	public const int PROC_MAXBOOT = 10; //単一プロセス内のプロセスセットの最大数（必ずしも最大数一杯まであるとは限らない）

	/* ヘンタイプログラマ静的バッファ数 */
	public const int PRCMASTER_MAX = 50; //最大登録数（50以上には設定しないで下さい）

	public const int PARENT_LIFE_TIME = 180;	//親の有効性時間
	/// <summary>
	/// Sizes OtosuMenuObj.parent_list and show_parent_list.
	/// </summary>
	public const int OTOSU_PARENT_MAX = 6;	//親最大数
	/// <summary>
	/// Sizes every per-member array here: packet name and address arrays, OtosuMemData.member_list
	/// and OtosuMenuObj's result tables.
	/// </summary>
	public const int OTOSU_MEMBER_MAX = 4;	//コロゲー 接続台数 with master
	public const int BP_MAX = 9999;

	public const int OTOSUMENU_STARTWAIT_TIMEOUT = 10;//コロゲー ゲームスタートコール最大フレーム数

	/* ゲーム共通定義的な？ */
	public const ushort GSD_PEN_TOUCH	=	1;

	// "-----------------------------------
	// 静的変数
	// "-----------------------------------
	private static float mBasewidth;
	private static float mBaseheight;
	private static float mBaseScaleW;
	private static float mBaseScaleH;
	private static float mBaseOffsetY;
	/// <summary>
	/// Holds 1.0 on the default layout and 1.125 on the iPad layout; calctouchoffset and Start
	/// branch on an exact match with 1.0.
	/// </summary>
	public static float mYtouchscale;
	private static bool isJP;
	private static float langtextofsy;
	static bool isiPad = false;
	static UITouchControl mUITouch = new UITouchControl();
	private static float sIPadScreenOffsetX = -0.1f;
	
	/// <summary>
	/// Inspector-assigned templates; Awake copies them into tbase/tbaseE so that static code can
	/// clone them through getInstantiate.
	/// </summary>
	public	SpriteText textbase;
	public	SpriteText textbaseE;
	static	public	SpriteText tbase;
	static	public	SpriteText tbaseE;
	/// <summary>
	/// Filled with four font objects in Awake, before Start runs.
	/// </summary>
	static GameObject[]	playername_text = new GameObject[4];

	private static OM_MemberDataPacketParent member_data_packet_parent;
	private static OM_MemberDataPacketChild member_data_packet_child;
	private static OtosuMemData g_OtosuMemData;

	private static float textsize = 48.0f;

	private OtosuMenuObj			RM_WORK;
	/// <summary>
	/// Arms the wait counter at 10 and returns PRC_RETRY, so PrcMgr.Main calls the next step
	/// (normally prc_NRM_Wait) in the same frame. In that first call the wait takes the counter to
	/// 9, calls 2 to 10 take it to 0, and on call 11 the wait advances, so the following step runs
	/// 10 frames later.
	/// </summary>
	public static RETPRC prc_NRM_Wait10frame_i(PrcMgr imgr) {
		imgr.lmgr_wkU16a= 10;
		imgr.NextStep();
		return(RETPRC.PRC_RETRY);
	}
	/// <summary>
	/// Counts lmgr_wkU16a down by one per call and returns PRC_CONTINUE. Once it reads 0, it
	/// advances and retries so the next step starts in that same call.
	/// </summary>
	public static RETPRC prc_NRM_Wait(PrcMgr imgr) {
		if (imgr.lmgr_wkU16a != 0) {
			imgr.lmgr_wkU16a--;
		} else {
			imgr.NextStep();
			return(RETPRC.PRC_RETRY);
		}
		return(RETPRC.PRC_CONTINUE);
	}
	/// <summary>
	/// Advances but returns PRC_CONTINUE, so the next step waits for the following Main call: a
	/// one-frame pause.
	/// </summary>
	public static RETPRC prc_BREAK(PrcMgr imgr) {
		imgr.NextStep();
		return(RETPRC.PRC_CONTINUE);
	}
	/// <summary>
	/// Makes PrcMgr.Main run the layer's Term and pop back to the layer below.
	/// </summary>
	public static RETPRC prc_END(PrcMgr imgr) {
		return(RETPRC.PRC_END);
	}
	/// <summary>
	/// Never advances, so the layer stays on this step until something outside it changes the table
	/// or the layer.
	/// </summary>
	public static RETPRC prc_LOOP(PrcMgr imgr) {
		return(RETPRC.PRC_CONTINUE);
	}

	/// <summary>
	/// Returns the shared instance created in Start; before Start has run this is null.
	/// </summary>
	public OtosuMemData GetOtosuMemData()
	{
		return g_OtosuMemData;
	}
	
	/// <summary>
	/// Maps a point given with a top-left origin and y pointing down onto the centred world plane
	/// with y pointing up. On the default layout (width 1440, scales 1.5, no offset), (480,320)
	/// becomes (0,0) and (0,0) becomes (-720,480). On the iPad layout (width 1280, scales 1.333,
	/// offset 53.33), (480,320) also becomes (0,0).
	/// </summary>
	private static Vector3 calcoffset(Vector3 inpos)
	{
		Vector3 outpos;

		outpos = new Vector3(
			inpos.x * mBaseScaleW - mBasewidth / 2.0f,
			(mBaseheight / 2.0f) - mBaseOffsetY - inpos.y * mBaseScaleH,
			inpos.z
		);

		return outpos;
	}

	/// <summary>
	/// On the default layout the rect is copied unchanged. Otherwise it is shrunk about the point
	/// (480,320): for example, x=0, y=0, w=960, h=640 becomes x=30, y=53.33, w=900, h=533.33.
	/// </summary>
	private static Rect calctouchoffset(Rect inRect)
	{
		Rect outRect;

		outRect = new Rect();
		if(mYtouchscale == 1.0f)
		{
			outRect.x = inRect.x;
			outRect.y = inRect.y;
			outRect.width = inRect.width;
			outRect.height = inRect.height;
		}
		else
		{
			float ofsx = 0.9375f,ofsy = 0.8333333f;
			outRect.x = (inRect.x - 480.0f) * ofsx + 480.0f;
			outRect.y = (inRect.y - 320.0f) * ofsy + 320.0f;
			outRect.width = inRect.width * ofsx;
			outRect.height = inRect.height * ofsy;
		}

		return outRect;
	}
	/// <summary>
	/// Clones the Japanese template when the language is JA and the other template for every other
	/// language. It depends on Awake having set tbase and tbaseE.
	/// </summary>
	private static SpriteText getInstantiate()
	{
		if(Global.LanguageType == Global.eLanguageType.JA)
		{
			return Instantiate(tbase) as SpriteText;
		}
		else
		{
			return Instantiate(tbaseE) as SpriteText;
		}
	}

	/// <summary>
	/// Picks one of two layouts and sets every scale that calcoffset and calctouchoffset read. The
	/// text size ends up as 42.5 for JA on iPad, 33.75 for other languages on iPad, 38 for other
	/// languages elsewhere, and otherwise keeps its current value (48 at load).
	/// </summary>
	void Start()
	{
		mUITouch.Start();

		Camera camera = CalcCamera.GetCamera;

		if(CalcCamera.IsNeedIPadScreenProccess())
		{
			mYtouchscale = 1.125f;
			mBasewidth = 1440.0f / mYtouchscale;
			mBaseheight = 960.0f;
			mBaseScaleW = mBasewidth / 960.0f;
			mBaseScaleH = mBaseheight / 640.0f / mYtouchscale;
			// Centres the shortened height: (960 - 853.33) / 2 = 53.33.
			mBaseOffsetY = (960.0f - 960.0f / mYtouchscale) / 2.0f;
			textsize = 42.5f;
			isiPad = true;
		}
		else
		{
			mYtouchscale = 1.0f;
			mBasewidth = 960.0f / 0.6666667f;
			mBaseheight = 960.0f;
			mBaseScaleW = mBasewidth / 960.0f;
			mBaseScaleH = mBaseheight / 640.0f;
			mBaseOffsetY = 0;
		}

		isJP = Global.LanguageType == Global.eLanguageType.JA;

		if(!isJP)
		{
			if(CalcCamera.IsNeedIPadScreenProccess())
			{
				textsize = 33.75f;
			}
			else
			{
				textsize = 38.0f;
			}
		}

		// Needs a scene object named "DebugCamera" with a Camera component, because Find returns
		// null when no such object exists.
		if(mYtouchscale != 1.0f)
		{
			GameObject maincam = GameObject.Find("DebugCamera");
			Camera debugcam = maincam.GetComponent("Camera") as Camera;
			debugcam.orthographicSize = 512.0f;
		}

		// Update dispatches through RM_WORK, so these objects must exist before the first frame;
		// Unity runs Start before the first Update. Each Start replaces the static seqMain and
		// packet objects that all instances share.
		RM_WORK = new OtosuMenuObj();
		OtosuMenuObj.seqMain = new	SeqMain_();
		g_OtosuMemData = new OtosuMemData();

		member_data_packet_parent = new OM_MemberDataPacketParent();
		member_data_packet_child = new OM_MemberDataPacketChild();
	}


	/// <summary>
	/// Touch state is refreshed before the menu sequence runs, so the sequence sees this frame's
	/// input. Menu kinds not listed do nothing.
	/// </summary>
	void Update()
	{
		mUITouch.Update();

		switch(MiscParam.GetMiscParam.mbsMenuKind)
		{
		case	MiscParam.MBSMENU_.RESULT1P:			RM_WORK.Seq_OtosuMenu2_1p();				break;
		case	MiscParam.MBSMENU_.MULTIENTER:			RM_WORK.Seq_OtosuMenuMulti1();				break;
		case	MiscParam.MBSMENU_.SELROLE:				RM_WORK.Seq_SelSimple();					break;
		case	MiscParam.MBSMENU_.FIRSTINIT:			RM_WORK.Seq_FirstDataInitMenu();			break;
		case	MiscParam.MBSMENU_.READFAIL:			RM_WORK.Seq_ReadFailMenu();					break;
		case	MiscParam.MBSMENU_.BROKENDATA:			RM_WORK.Seq_BrokenDatMenu();				break;
		case	MiscParam.MBSMENU_.DELMENU:				RM_WORK.Seq_DelMenu();						break;
		case	MiscParam.MBSMENU_.RESULTMLT:			RM_WORK.Seq_OtosuMenu2();					break;
		case	MiscParam.MBSMENU_.ERROR2:				RM_WORK.Seq_OtosuMenuErr();					break;
		default:
			break;
		}

	}
	void Awake(){
		for(int i=0 ; i<4 ; ++i)	{
			playername_text[i]	= TestFontSprite.iOSFontInit(32);
		}
		tbase = textbase;
		tbaseE = textbaseE;
	}
	/// <summary>
	/// Applies only when the app quits during FIRSTINIT with extraction unfinished. It then deletes
	/// the Movie and BGM folders recursively and the save data, and it needs a scene object named
	/// "ProgressBar". The two deletes share one try, so an exception on the first folder (for
	/// example, if it does not exist) skips the second one and is swallowed.
	/// </summary>
	void OnApplicationQuit(){
		
		GameObject game_object = GameObject.Find("ProgressBar");
		UIExtractProgressBar progress_bar = game_object.GetComponent<UIExtractProgressBar>();

		if (   MiscParam.GetMiscParam.mbsMenuKind == MiscParam.MBSMENU_.FIRSTINIT
			&& progress_bar.IsCompleteProgress == false ) {
			
			try {
				DirectoryInfo d0 = new DirectoryInfo( progress_bar.WritePath + "/assets/Movie" );
				DirectoryInfo d1 = new DirectoryInfo( progress_bar.WritePath + "/assets/BGM" );
				d0.Delete(true);
				d1.Delete(true);
			} catch ( System.Exception ) {
			}
			
			// ここらで削除は問題ないはず
			SaveLoad.BackUpProcess.DeleteSave();
		}
	}

	void OnDestroy()
	{
	}

	static void	TextTerminate()
	{
		MENU_BAYBADGE_.Destroy();
		MENU_BAYBADGE_NAME_.Destroy();
		MENU_DELDATA_.Destroy();
		MENU_SYSTEM_.Destroy();
	}

	// "-----------------------------------
	// プロセスシーケンスクラスの定義
	// "-----------------------------------
	public class	PRCSEQ
	{
		/// <summary>
		/// Allocates an empty step array of PROC_MAXBOOT slots and leaves the other delegates null.
		/// </summary>
		public	PRCSEQ()
		{
			Main	= new PRCFUNC[PROC_MAXBOOT];
		}
		/// <summary>
		/// Keeps a reference to imain rather than a copy, so later edits to that array change this
		/// table too.
		/// </summary>
		public	PRCSEQ(PRCINIT iinit, PRCFUNC[] imain, PRCREGR iregr, PRCDRAW idraw, PRCTERM iterm)
		{
			Init = iinit;
			Main = imain;
			Regr = iregr;
			Draw = idraw;
			Term = iterm;
		}
		// プロパティ
		public	PRCINIT		Init { get; set; }
		public	PRCFUNC[]	Main { get; set; }
		public	PRCREGR		Regr { get; set; }
		public	PRCDRAW		Draw { get; set; }
		public	PRCTERM		Term { get; set; }
		// メソッド
		public	void Copy(PRCSEQ iSeq)
		{
			Init = iSeq.Init;
			Main = iSeq.Main;
			Regr = iSeq.Regr;
			Draw = iSeq.Draw;
			Term = iSeq.Term;
		}
	}
	// "-----------------------------------
	// プロセスレイヤークラスの定義
	// "-----------------------------------
	public class	PrcLayer
	{
		public	PrcLayer()
		{
			SeqTbl = new PRCSEQ();				// プロセスシーケンステーブルの初期化
		}
		// プロパティ
		public	PRCSEQ		SeqTbl { get; set; }	// プロセスシーケンステーブル
		public	ushort		crtStep { get; set; }	// カレントステップ
		public	bool		isAlive { get; set; }	// アライブフラグ
		// メソッド
		public	void Copy(PrcLayer iLayer)
		{
			SeqTbl.Copy(iLayer.SeqTbl);
			crtStep = iLayer.crtStep;
			isAlive = iLayer.isAlive;
		}
	}
	// "-----------------------------------
	// プロセスマネージャクラスの定義
	// "-----------------------------------
	public class	PrcMgr
	{
		public	PrcMgr mgr_p_dst_info;
		public	PrcMgr()
		{
			this.prc_layer = new PrcLayer[PROC_MAXDPTH];
			InitBuf();
		}

		// プロパティ
		public	PrcLayer[] prc_layer { get; set; }	// プロセスレイヤーテーブル
		public	ushort	crt_dpth { get; set; }		// カレントレイヤー
		public	ushort	pre_layer { get; set; }		// 前回のレイヤー(デバッガ用)
		public	ushort	pre_step { get; set; }		// 前回の手順(デバッガ用)
		public	ushort	_pad { get; set; }			// パディング
		public	bool	bStepLocked { get; set; }	// プロセスのステップ指定
		public	bool	bSelfBuf { get; set; }		// バッファ領域が自前かどうか
		public	PrcLayer pBack { get; set; }		// 交代時の既存レイヤー格納領域
		public	PrcLayer pNext { get; set; }		// 次回予約レイヤー格納領域
		public	ushort mgr_wkU16a { get; set; }		// ワークU16a
		public	ushort mgr_wkU16b { get; set; }		// ワークU16b
		public	ushort mgr_wkU16c { get; set; }		// ワークU16c
		public	ushort mgr_wkU16d { get; set; }		// ワークU16d
		public	float mgr_wkFX32a { get; set; }		// ワークFX32a
		public	float mgr_wkFX32b { get; set; }		// ワークFX32b
		public	float mgr_wkFX32c { get; set; }		// ワークFX32c
		public	float mgr_wkFX32d { get; set; }		// ワークFX32d
		public	ushort lmgr_wkU16a { get; set; }	// ループ領域ワークU16a
		public	ushort lmgr_wkU16b { get; set; }	// ループ領域ワークU16b
		public	ushort lmgr_wkU16c { get; set; }	// ループ領域ワークU16c

		// メソッド
		public	void	InitBuf()
		{
			// 65535 means "no layer". Main, Regr and Draw return early on it, and the Set/Que
			// methods turn it into 0.
			crt_dpth = 65535;
			pre_layer = 65535;
			pre_step = 65535;
			bStepLocked = false;
			mgr_p_dst_info = null;
			mgr_wkU16a = 0;
			mgr_wkU16b = 0;
			mgr_wkU16c = 0;
			mgr_wkU16d = 0;
			mgr_wkFX32a = 0.0f;
			mgr_wkFX32b = 0.0f;
			mgr_wkFX32c = 0.0f;
			// Unlike the other work registers, this one starts at 65535 instead of 0.
			mgr_wkFX32d = 65535.0f;

			// Each layer is rebuilt and its Main set to null, so a manager needs a Set/Push call
			// before Main can run a step.
			for (int i = 0; i < PROC_MAXDPTH; i++) {
				this.prc_layer[i]		= new PrcLayer();			//プロセスレイヤー領域の初期化
				this.prc_layer[i].SeqTbl.Init	= null;			//プロセスシーケンステーブルの初期化
				this.prc_layer[i].SeqTbl.Main	= null;			//プロセスシーケンステーブルの初期化
				this.prc_layer[i].SeqTbl.Regr	= null;			//プロセスシーケンステーブルの初期化
				this.prc_layer[i].SeqTbl.Draw	= null;			//プロセスシーケンステーブルの初期化
				this.prc_layer[i].SeqTbl.Term	= null;			//プロセスシーケンステーブルの初期化
				this.prc_layer[i].crtStep	= 0;				//カレントステップのクリア
				this.prc_layer[i].isAlive	= false;			//生存フラグのクリア
			}
			bSelfBuf		= false;
		}

		/// <summary>
		/// Same as InitBuf, except that the manager also marks its buffer as its own.
		/// </summary>
		public	void	Init()
		{
			//バッファ領域をゼロクリアし、自前のバッファを対象に設定。
			InitBuf();
			bSelfBuf		= true;
		}
		public	void	SetBuf()
		{
			bSelfBuf		= false;
		}
		/// <summary>
		/// Resets the layers like InitBuf but leaves the work registers and bSelfBuf alone. New
		/// layers also keep a PROC_MAXBOOT-slot Main array filled with nulls, instead of a null
		/// array.
		/// </summary>
		public	void	SwitchObj()
		{
			//バッファ領域をゼロクリア
			crt_dpth = 65535;
			pre_layer = 65535;
			pre_step = 65535;
			bStepLocked = false;
			for (int i = 0; i < PROC_MAXDPTH; i++) {
				prc_layer[i]			= new PrcLayer();//プロセスレイヤー領域の初期化
				prc_layer[i].SeqTbl.Init	= null;		//プロセスシーケンステーブルの初期化
				for (int j = 0; j < PROC_MAXBOOT; j++) {
					prc_layer[i].SeqTbl.Main[j] = null;		//プロセスシーケンステーブルの初期化
				}
				prc_layer[i].SeqTbl.Regr	= null;		//プロセスシーケンステーブルの初期化
				prc_layer[i].SeqTbl.Draw	= null;		//プロセスシーケンステーブルの初期化
				prc_layer[i].SeqTbl.Term	= null;		//プロセスシーケンステーブルの初期化
				prc_layer[i].crtStep	= 0;	//カレントステップのクリア
				prc_layer[i].isAlive	= false;			//生存フラグのクリア
			}
		}

		/// <summary>
		/// A layer becomes alive only when it has an Init, so a layer with no Init never has its
		/// Term run by S_InvokeTerm.
		/// </summary>
		public	void	S_InvokeInit(PrcLayer ipLayer, params object[] args)
		{
			if (ipLayer == null) { return; }
			if (ipLayer.SeqTbl.Init == null) { return; }
			ipLayer.isAlive = true;
			ipLayer.SeqTbl.Init(args);
		}

		/// <summary>
		/// Clearing isAlive after Term makes a second call a no-op, so each Init gets at most one
		/// Term.
		/// </summary>
		public	void	S_InvokeTerm(PrcLayer ipLayer)
		{
			if (ipLayer == null) { return; }
			if (ipLayer.isAlive == false) { return; }
			if (ipLayer.SeqTbl.Term == null) { return; }
			ipLayer.SeqTbl.Term();
			ipLayer.isAlive = false;
		}

		/// <summary>
		/// Runs Term only for the current layer; any layers below it are left untouched.
		/// </summary>
		public	void	Term()
		{
			PrcLayer pLayer = prc_layer[crt_dpth];
			S_InvokeTerm(pLayer);
			if (bSelfBuf) {
			}
		}
		/// <summary>
		/// Runs the current layer's step and repeats while it returns PRC_RETRY. On PRC_END it
		/// terminates the layer and pops; at depth 0 it returns false, and PrcMaster then drops the
		/// manager. The step index is not bounds-checked, so every table has to reach a step that
		/// stops advancing, such as prc_LOOP or prc_END.
		/// </summary>
		public	bool	Main()
		{
			bool bRet = true;
			if (crt_dpth == 65535) { return false; }

			RETPRC retcode;
			do {
				PrcLayer pLayer = prc_layer[crt_dpth];
				//プロセスの記録
				pre_layer = crt_dpth;
				pre_step = pLayer.crtStep;

				//プロセスの呼び出し
				bStepLocked = false;
				retcode = pLayer.SeqTbl.Main[pLayer.crtStep](this);
			}
			while (retcode == RETPRC.PRC_RETRY);

			//プロセスの終了処理
			if (retcode == RETPRC.PRC_END) {
				PrcLayer pLayer = prc_layer[crt_dpth];
				S_InvokeTerm(pLayer);
				if (crt_dpth > 0) {
					crt_dpth--;			//カレントレイヤーをデクリメント
				} else {
					bRet = false;		//最下層終了を通知
				}
			}
			return bRet;
		}
		/// <summary>
		/// Regr and Draw reach only the current layer; layers below it are not redrawn while a
		/// layer above them is active.
		/// </summary>
		public	void	Regr()
		{
			if (crt_dpth == 65535) { return; }

			PrcLayer pLayer = prc_layer[crt_dpth];
			if (pLayer.SeqTbl.Regr == null) { return; }
			pLayer.SeqTbl.Regr();
		}
		public	void	Draw()
		{
			if (crt_dpth == 65535) { return; }

			PrcLayer pLayer = prc_layer[crt_dpth];
			if (pLayer.SeqTbl.Draw == null) { return; }
			pLayer.SeqTbl.Draw();
		}

		//プロセス番地の設定
		public	void	SetProcset(PRCFUNC[] ifuncset)
		{
			if (crt_dpth == 65535) { crt_dpth = 0; }
			bStepLocked = true;
			PrcLayer pLayer = prc_layer[crt_dpth];
			S_InvokeTerm(pLayer);

			pLayer.SeqTbl.Init = null;
			pLayer.SeqTbl.Main = ifuncset;
			pLayer.SeqTbl.Regr = null;
			pLayer.SeqTbl.Draw = null;
			pLayer.SeqTbl.Term = null;
			pLayer.crtStep = 0;
		}

		//プロセスメンバ一括動作設定
		public	void	SetProcsetCls(PRCSEQ iseq, params object[] args)
		{
			if (crt_dpth == 65535) { crt_dpth = 0; }

			PrcLayer pLayer = prc_layer[crt_dpth];
			S_InvokeTerm(pLayer);

			SetProcset(iseq.Main);

			pLayer.SeqTbl.Init = iseq.Init;
			pLayer.SeqTbl.Regr = iseq.Regr;
			pLayer.SeqTbl.Draw = iseq.Draw;
			pLayer.SeqTbl.Term = iseq.Term;

			S_InvokeInit(pLayer, args);
		}

		//プロセスメンバ個別動作設定
		public	void	SetProcRegr(PRCREGR ipRegr)
		{
			if (crt_dpth == 65535) { crt_dpth = 0; }
			PrcLayer pLayer = prc_layer[crt_dpth];
			pLayer.SeqTbl.Regr = ipRegr;
		}
		public	void	SetProcDraw(PRCDRAW ipDraw)
		{
			if (crt_dpth == 65535) { crt_dpth = 0; }
			PrcLayer pLayer = prc_layer[crt_dpth];
			pLayer.SeqTbl.Draw = ipDraw;
		}

		//次回プロセス番地の設定
		public	void	QueNextProcset(PRCFUNC[] ifuncset)
		{
			if (crt_dpth == 65535) { crt_dpth = 0; }

			PrcLayer pLayer = prc_layer[crt_dpth];
			PrcLayer qLayer = prc_layer[crt_dpth + 1];

			if (crt_dpth + 1 >= PROC_MAXDPTH) {
				//予約レイヤーが最大数を超えている
			}
			qLayer.Copy(pLayer);
			crt_dpth++;
            pLayer.SeqTbl.Init = null;
            pLayer.SeqTbl.Main = ifuncset;
            pLayer.SeqTbl.Term = null;
            pLayer.crtStep = 0;
		}
		/// <summary>
		/// Runs the queued table's Init at once, not when that table becomes current, so the queued
		/// layer is already alive while it waits.
		/// </summary>
		public	void	QueNextProcsetCls(PRCSEQ iseq, params object[] args)
		{
			QueNextProcset(iseq.Main);

			PrcLayer pLayer = prc_layer[crt_dpth - 1];
			pLayer.SeqTbl.Init = iseq.Init;
			pLayer.SeqTbl.Term = iseq.Term;
			S_InvokeInit(pLayer, args);
		}

		//プロセスレイヤの操作
		public	void	PushLayer(PRCFUNC[] ifuncset)
		{
			crt_dpth++;
			if (crt_dpth >= PROC_MAXDPTH) {
				//レイヤーが最大数を超えている
			}
			bStepLocked = true;

			PrcLayer pLayer = prc_layer[crt_dpth];
			pLayer.SeqTbl.Init = null;
			pLayer.SeqTbl.Main = ifuncset;
			pLayer.SeqTbl.Regr = null;
			pLayer.SeqTbl.Draw = null;
			pLayer.SeqTbl.Term = null;
			pLayer.crtStep = 0;
		}
		/// <summary>
		/// At depth 0 the layer is terminated but the depth stays at 0.
		/// </summary>
		public	void	KillLayer()
		{
			PrcLayer pLayer = prc_layer[crt_dpth];
			S_InvokeTerm(pLayer);
			if (crt_dpth > 0) {
				crt_dpth--;
			} else {
				//遅くとも一つはレイヤーが存在してなければならない
			}
		}
		/// <summary>
		/// Terminates the layers from the top down to just above inLayer; inLayer itself is not
		/// terminated. For example, with crt_dpth 3 and inLayer 1, layers 3 and 2 get Term and the
		/// depth becomes 1.
		/// </summary>
		public	void	ChgLayer(ushort inLayer)
		{
			if (inLayer > crt_dpth) {
				//レイヤー超過
			}
			for	(int i = crt_dpth; i > inLayer; i--) {
				PrcLayer pLayer = prc_layer[i];
				S_InvokeTerm(pLayer);
			}
			crt_dpth = inLayer;
		}

		/// <summary>
		/// Ignored while bStepLocked is set, which protects a freshly installed table from being
		/// advanced by the step that installed it.
		/// </summary>
		public	void	NextStep()
		{
			PrcLayer pLayer = prc_layer[crt_dpth];
			if (bStepLocked) { return; }
			pLayer.crtStep++;
		}

		public	void	Dump()
		{
			for (int i = 0; i < crt_dpth; i++) {
			}
		}

		//workからFrm2PrcMgrに持っていくための切り離し。
		public	PRCFUNC[]	GetProcMain()
		{
			PrcLayer pLayer = prc_layer[this.crt_dpth];
			return pLayer.SeqTbl.Main;
		}
	}
	// "-----------------------------------
	// プロセスマスタークラスの定義
	// "-----------------------------------
	class	PrcMaster
	{
		/// <summary>
		/// Until Init is called, NumRegMax is 0, so every loop does nothing.
		/// </summary>
		public	PrcMaster()
		{
			NumRegMax = 0;
		}

		// プロパティ
		public	ushort	NumRegMax { get; set; }	// 最大登録数
		public	PrcMgr[] ppPrcMgr { get; set; }	// プロセスマネージャーテーブル

		// メソッド
		public	void	Init(ushort inRegMax)
		{
			NumRegMax = inRegMax;
			ppPrcMgr = new PrcMgr[NumRegMax];
			for (int i = 0; i < NumRegMax; i++) {
				ppPrcMgr[i] = null;
			}
		}

		//プロセスマネージャーの登録
		public	ushort	EntryMgr(PrcMgr iMgr)
		{
			ushort id = 65535;
			for (int i = 0; i < NumRegMax; i++) {
				if (ppPrcMgr[i] == null) {
					ppPrcMgr[i] = iMgr;
					id = (ushort)i;
					return id;
				}
			}
			return id;
		}

		//プロセスマネージャーの実行
		public	bool	Main()
		{
			bool	bHitAnyone = false;//一つでも有効に動作したものがあればtrue
			for (int i = 0; i < NumRegMax; i++) {
				if (ppPrcMgr[i] != null) {
					if (ppPrcMgr[i].Main() == false) {
						ppPrcMgr[i] = null;
					} else {
						bHitAnyone = true;
					}
				}
			}
			return bHitAnyone;
		}
		//プロセスマスター再描画
		public	void	Regr()
		{
			for (int i = 0; i < NumRegMax; i++) {
				if (ppPrcMgr[i] != null) {
					ppPrcMgr[i].Regr();
				}
			}
		}

		//プロセスマネージャーの描画
		public	void	Draw()
		{
			for (int i = 0; i < NumRegMax; i++) {
				if (ppPrcMgr[i] != null) {
					ppPrcMgr[i].Draw();
				}
			}
		}

		//プロセスマネージャーの削除 with ID
		public	void	Kill_Id(ushort iid)
		{
			ppPrcMgr[iid].Term();
			ppPrcMgr[iid] = null;
		}
		//プロセスマネージャーの削除 with Handle
		public	void	Kill_Hdl(PrcMgr imgr)
		{
			for (int i = 0; i < NumRegMax; i++) {
				if (ppPrcMgr[i] == imgr) {
					ppPrcMgr[i].Term();
					ppPrcMgr[i] = null;
					return;
				}
			}
		}
		//プロセスマネージャーの削除（存在すれば) with Handle
		public	void	KillIfExist_Hdl(PrcMgr imgr)
		{
			for (int i = 0; i < NumRegMax; i++) {
				if (ppPrcMgr[i] == imgr) {
					ppPrcMgr[i].Term();
					ppPrcMgr[i] = null;
					return;
				}
			}
		}
		//プロセスマネージャーの削除（すべて）
		public	void	Term()
		{
			for (int i = 0; i < NumRegMax; i++) {
				if (ppPrcMgr[i] != null) {
					ppPrcMgr[i].Term();
					ppPrcMgr[i] = null;
				}
			}
		}
	}

// @@@ KOROGE.SERIAL_INCLUDE 01 ON
	// "-----------------------------------
	// コロゲー通信制御クラスの定義
	// "-----------------------------------
	class	OM_MemberInfo
	{
	    public string nick_name { get; set; }
	    public string mac_address { get; set; }
	    
	    public ushort member_count { get; set; }
	}

	class	OM_MySsid
	{
	    public string nick_name { get; set; }
	    public ushort self_num { get; set; }
	}
// @@@ KOROGE.SERIAL_INCLUDE 01 OFF

	// "-----------------------------------
	// コロゲー通信 メンバーデータ1人分のパケット
	public class	OM_MemberData
	{
	    public string nick_name { get; set; }
	    public string mac_address { get; set; }
	}
	// 親の1パケットあたりの有効データは
	public class	OM_MemberDataPacketParent
	{
		/// <summary>
		/// Allocates OTOSU_MEMBER_MAX name and address slots, each starting as null.
		/// </summary>
		public OM_MemberDataPacketParent(){
			nick_name = new string[OTOSU_MEMBER_MAX];
			mac_address = new string[OTOSU_MEMBER_MAX];
		}
		//0(2)	親αから子βへ 指令 UI_PRETRANSMIT_DAT_COMMAND_
	    public ushort command { get; set; }

		//ビットはまだ使ってない
		//0(2)	初回送信時用データ。子のmember_bitmapに対応。

	    public ushort bitmap { get; set; }

		public string[] nick_name { get; set; }
		public string[] mac_address { get; set; }
	    public ushort packet_cnt { get; set; }//親Packetが何回目の送信かを判断

	    public ushort sel_parent { get; set; }//親の選択２「そだてる」情報
	};
	class	OM_MemberDataPacketChild
	{
	    public ushort bitmap { get; set; }
	    public ushort packet_cnt { get; set; }//子Packetが何回目の送信かを判断
	    public string mac_address { get; set; }
	}

	// "-----------------------------------
	// コロゲー通信の履歴クラスの定義
	// "-----------------------------------
	class	OM_ParentData
	{
	    public int life_time { get; set; }
	}
	// "-----------------------------------
	// コロゲー通信の子機データクラスの定義
	// "-----------------------------------
	class	OM_GameShareData
	{
	    public ushort flag { get; set; }
	    public ushort command { get; set; }
	    public ushort pen_x { get; set; }
	    public ushort pen_y { get; set; }
	    public ushort pad { get; set; }
	}

	public class	OtosuMemData
	{
		//子機データ
		public ushort member_bitmap { get; set; }
		public OM_MemberData[] member_list { get; set; }

		/// <summary>
		/// The member_list slots start as null, unlike OtosuMenuObj's member_list, which is filled
		/// with objects.
		/// </summary>
		public OtosuMemData()
		{
			member_list = new OM_MemberData[OTOSU_MEMBER_MAX];
		}
	}

	// "-----------------------------------
	// 汎用メニュークラスの定義
	// "-----------------------------------
	partial class	OtosuMenuObj
	{
		private const float base_distance= 20.0f;
		private const float maskeditem_distance= 19.0f;
		private const float frame_distance = 18.0f;
		private const float item_distance = 17.0f;
		private const float mainframe_distance = 16.0f;
		private const float onframe_distance = 15.0f;
		private const float floating_distance = 14.0f;
		private const string prefabbase = "prefabs/UI/UI_Mbs/";
		/// <summary>
		/// The same 65535 "not present" value that PrcMgr and PrcMaster use.
		/// </summary>
		private const ushort NONE_EXIST = 65535;
		private const float FRAME_UNTIL_UP = 155.0f;
		private const float FRAME_UNTIL_SHUJINKO = 25.0f;
		private const float FRAME_ENEMY_STOP = 65.0f;
		private const int titlestartposx = 346;
		private const int titlestartposy = 522;
		private const int startbaseposx = 126;
		private const int startbaseposy = 506;
		private const int titlelogoposx = 206;
		private const int titlelogoposy = 42;

		private const int ID_PRACTICE = 31;

		private const float retrytime = 2.0f;
		private const float TIMEOUTTIME = 20.0f;
		private const int confbtny = 462;
		private const int confbtnwidth = 260;
		private const int confbtnheight = 68;

		//エントリー用定義
		private const int btnposy = 528;
		private const int btnbasey = 518;
		private const int btnbasepat = 36;
		private const int plateposx = 310;
		private const int numposx = 582;
		private const int numspan = -18;
		private const int playernumposx = 424;
		private const int bpposx = 606;
		private const int nameposx = 318;
		
		static PackedSprite bg_spr;
		static PackedSprite[] rankicon_spr;
		static PackedSprite[] rankplate_spr;
		static PackedSprite[] player1bp_spr;
		static PackedSprite[] player2bp_spr;
		static PackedSprite[] player3bp_spr;
		static PackedSprite[] player4bp_spr;
		
		static PackedSprite[] button_spr;
		static PackedSprite[] buttonbase_spr;
		static PackedSprite[] playernum_spr;
		
		static SpriteText[] mestext;

		public static SeqMain_			seqMain;
		private static	int				resendcounter;
		public static float				timeoutframe;
		private static float			timeoutpickercount;
		
		/// <summary>
		/// Fills member_list, parent_list and show_parent_list with objects so their fields can be
		/// written straight away; the other arrays hold nulls or zeros. Each manager created here
		/// starts with crt_dpth at 65535 until a table is set.
		/// </summary>
		public OtosuMenuObj()
		{
			prcmgr = new PrcMgr();
			prcmaster = new PrcMaster();
			member_list = new OM_MemberData[OTOSU_MEMBER_MAX];
			for ( int i = 0; i<OTOSU_MEMBER_MAX; ++i ) {
				member_list[i] = new OM_MemberData();
			}
			draw_nick_name = new string[OTOSU_MEMBER_MAX];
			member_bitmap_recv = new ushort[OTOSU_MEMBER_MAX];
			member_data_packet_cnt_recv = new ushort[OTOSU_MEMBER_MAX];
 
			parent_list = new OM_ParentData[OTOSU_PARENT_MAX];
			for ( int i = 0; i<OTOSU_PARENT_MAX; ++i ) {
				parent_list[i] = new OM_ParentData();
			}
			show_parent_list = new OM_MemberInfo[OTOSU_PARENT_MAX];
			for ( int i = 0; i<OTOSU_PARENT_MAX; ++i ) {
				show_parent_list[i] = new OM_MemberInfo();
			}
			child_mac_address_tmp = new string[OTOSU_MEMBER_MAX];
			result_pos2ply_tbl = new ushort[OTOSU_MEMBER_MAX];
			result_pos2rank_tbl = new ushort[OTOSU_MEMBER_MAX];
			result_ply2rank_tbl = new ushort[OTOSU_MEMBER_MAX];
	    	memberinfo = new OM_MemberInfo();
// @@@ KOROGE.SERIAL_INCLUDE 01 ON
	    	ssid = new OM_MySsid();
// @@@ KOROGE.SERIAL_INCLUDE 01 OFF
 			prcmgr_linklevel = new PrcMgr();
			wkPrcMgrA = new PrcMgr();
			wkPrcMgrB = new PrcMgr();
			wkPrcMgrC = new PrcMgr();
			wkPrcMgrD = new PrcMgr();
			wkPrcMgrE = new PrcMgr();
			wkPrcMgrSftRst = new PrcMgr();

			req_next	= OTOSUMENU_REQ_.NONE;
	    }
	}
}
