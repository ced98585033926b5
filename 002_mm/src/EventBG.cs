/*
 * Shows one full-screen event background sprite at a time, reached through a static instance set
 * in Awake. With a non-negative fade time, Entry fades the camera to black. Update then waits for
 * the fade callback and for the event manager to report its objects gone, calls CreateBG, and
 * fades back in. Entry returns false while a change is under way; a call made after the state
 * reaches SHOW returns true and resets to IDLE. CreateBG resolves the requested index into a BGID
 * through a lookup table, per-index overrides, game flags and trend rankings, then loads the
 * prefab named at the same position in cFileName.
 */
using UnityEngine;

public class EventBG : MonoBehaviour {
	/// <summary>
	/// Each value's ordinal is used directly as an index into cFileName, and CreateBG and EntryShop
	/// add offsets to it. The order must therefore match that table, and the CE00x_01_A01 to A13
	/// blocks and the SH001_01 to SH015_01 run must stay contiguous.
	/// </summary>
	public enum BGID {
		CE001_01,

		CE002_01,

		CE003_01,

		CE004_01,
		CE104_01,
		CE204_01,

		NO001_01,

		NO002_01,

		NO003_01,

		NO004_01,

		NO005_01,

		NO006_01,

		NO008_01,

		NO009_01,

		NO010_01,

		EA001_01,

		EA002_01,

		EA003_01,

		SO001_01,

		SO002_01,

		SO003_01,

		CE001_01_A01,
		CE001_01_A02,
		CE001_01_A03,
		CE001_01_A04,
		CE001_01_A05,
		CE001_01_A06,
		CE001_01_A07,
		CE001_01_A08,
		CE001_01_A09,
		CE001_01_A10,
		CE001_01_A11,
		CE001_01_A12,
		CE001_01_A13,

		CE002_01_A01,
		CE002_01_A02,
		CE002_01_A03,
		CE002_01_A04,
		CE002_01_A05,
		CE002_01_A06,
		CE002_01_A07,
		CE002_01_A08,
		CE002_01_A09,
		CE002_01_A10,
		CE002_01_A11,
		CE002_01_A12,
		CE002_01_A13,

		CE003_01_A01,
		CE003_01_A02,
		CE003_01_A03,
		CE003_01_A04,
		CE003_01_A05,
		CE003_01_A06,
		CE003_01_A07,
		CE003_01_A08,
		CE003_01_A09,
		CE003_01_A10,
		CE003_01_A11,
		CE003_01_A12,
		CE003_01_A13,

		CE101_01,

		EV001_01,

		EV002_01,

		EV003_01,

		EV004_01,

		EV005_01,

		EX001_01,

		EX002_01,

		EX003_01,

		EX004_01,

		EX005_01,

		EX006_01,

		EX102_01,
		EX106_01,

		MK001_01,

		MK014_01,

		WE001_01,

		WE003_01,

		WE004_01,

		WE005_01,

		SH001_01,
		SH002_01,
		SH003_01,			
		SH004_01,
		SH005_01,
		SH006_01,
		SH007_01,
		SH008_01,
		SH009_01,
		SH010_01,
		SH011_01,
		SH012_01,
		SH013_01,
		SH014_01,
		SH015_01,
		SH114_01,

		N_NO005_01,
		N_SH015_01,
	};
	/// <summary>
	/// The normal path runs IDLE, FADEOUT, LEAVE, FADEIN, SHOW, driven by Entry and Update. IDLE
	/// jumps straight to LEAVE when the screen is already partly faded, and SHOW goes back to IDLE
	/// on the next Entry call.
	/// </summary>
	private enum ESTATE {
		IDLE,
		FADEOUT,
		FADEIN,
		LEAVE,
		SHOW,
	}
	/// <summary>
	/// Each Awake overwrites this, so with several EventBG objects the one that woke last is
	/// returned by instance.
	/// </summary>
	private static EventBG  mEventBG = null;
	/// <summary>
	/// Maps the index given to Entry onto a base BGID; CreateBG overrides many entries, e.g. index
	/// 45 holds CE001_01 but becomes CE101_01.
	/// </summary>
	private static readonly EventBG.BGID[]  _bgFatTbl = new EventBG.BGID[]{
		EventBG.BGID.CE001_01,
		EventBG.BGID.CE002_01,
		EventBG.BGID.CE003_01,
		EventBG.BGID.CE004_01,

		EventBG.BGID.NO001_01,
		EventBG.BGID.NO002_01,
		EventBG.BGID.NO003_01,
		EventBG.BGID.NO004_01,
		EventBG.BGID.NO005_01,
		EventBG.BGID.NO006_01,
		EventBG.BGID.NO001_01,
		EventBG.BGID.NO008_01,
		EventBG.BGID.NO009_01,
		EventBG.BGID.NO010_01,
		EventBG.BGID.EA001_01,
		EventBG.BGID.EA002_01,
		EventBG.BGID.EA003_01,
		EventBG.BGID.SO001_01,
		EventBG.BGID.SO002_01,
		EventBG.BGID.WE001_01,
		EventBG.BGID.MK001_01,
		EventBG.BGID.WE003_01,
		EventBG.BGID.WE004_01,
		EventBG.BGID.WE005_01,
		EventBG.BGID.MK001_01,
		EventBG.BGID.MK001_01,
		EventBG.BGID.MK001_01,
		EventBG.BGID.MK001_01,
		EventBG.BGID.MK001_01,
		EventBG.BGID.MK001_01,
		EventBG.BGID.MK001_01,
		EventBG.BGID.MK001_01,
		EventBG.BGID.MK001_01,
		EventBG.BGID.MK001_01,
		EventBG.BGID.MK001_01,
		EventBG.BGID.MK001_01,
		EventBG.BGID.MK001_01,
		EventBG.BGID.MK001_01,
		EventBG.BGID.EX001_01,
		EventBG.BGID.EX001_01,
		EventBG.BGID.EX001_01,
		EventBG.BGID.EX004_01,
		EventBG.BGID.EX005_01,
		EventBG.BGID.EX006_01,
		EventBG.BGID.EX006_01,
		EventBG.BGID.CE001_01,
		EventBG.BGID.SO001_01,
		EventBG.BGID.NO005_01,
		EventBG.BGID.MK014_01,
	};

	/// <summary>
	/// CreateBG and EntryShop hide and destroy the old GameObject before assigning a new sprite
	/// here.
	/// </summary>
	private		PackedSprite		mSprite		= null ;
	private     EventBG.ESTATE      mState      = EventBG.ESTATE.IDLE;
	/// <summary>
	/// Set to true just before a camera fade starts and cleared by FadeDelegate; Update waits on it
	/// in FADEOUT and FADEIN.
	/// </summary>
	private     bool                mIsNowFading;
	/// <summary>
	/// Stored by Entry and reused by Update for the fade back in, so both halves of a change take
	/// the same time.
	/// </summary>
	private     float               mFadeTime;
	/// <summary>
	/// Index passed to Entry; CreateBG reads it once the screen is black.
	/// </summary>
	private     int                 mIdx;

	// イベント背景のファイル名テーブル /////////////////////////////
	private static readonly string[]    cFileName = new string[] {
        //EventBG.BGID.CE001_01,
		"Event_BG_ce001_01",
        //EventBG.BGID.CE002_01,
		"Event_BG_ce002_01",
		//EventBG.BGID.CE003_01,
		"Event_BG_ce003_01",
		//EventBG.BGID.CE004_01,
		"Event_BG_ce004_01",
        //E_C004自然公園(水なし)
        "Event_BG_ce104_01", 
        //E_C004自然公園(水あり)
        "Event_BG_ce204_01", 

		//EventBG.BGID.NO001_01,
		"Event_BG_no001_01",
		//EventBG.BGID.NO002_01,
		"Event_BG_no002_01",
		//EventBG.BGID.NO003_01,
		"Event_BG_no003_01",
		//EventBG.BGID.NO004_01,
		"Event_BG_no004_01", 
		//EventBG.BGID.NO005_01,
		"Event_BG_no005_01", 
		//EventBG.BGID.NO006_01,
		"Event_BG_no006_01", 
		//EventBG.BGID.NO008_01,
		"Event_BG_no008_01", 
		//EventBG.BGID.NO009_01,
		"Event_BG_no009_01", 
		//EventBG.BGID.NO010_01,
		"Event_BG_no010_01", 

		//EventBG.BGID.EA001_01,
		"Event_BG_ea001_01", 
		//EventBG.BGID.EA002_01,
		"Event_BG_ea002_01", 
		//EventBG.BGID.EA003_01,
		"Event_BG_ea003_01",

		//EventBG.BGID.SO001_01,
		"Event_BG_so001_01",
		//EventBG.BGID.SO002_01,
		"Event_BG_so002_01",
		//EventBG.BGID.SO003_01,
		"Event_BG_so003_01",

        //EventBG.BGID.CE001_01_A01,
        "Event_BG_ce001_01_a01",
        "Event_BG_ce001_01_a02",
        "Event_BG_ce001_01_a03",
        "Event_BG_ce001_01_a04",
        "Event_BG_ce001_01_a05",
        "Event_BG_ce001_01_a06",
        "Event_BG_ce001_01_a07",
        "Event_BG_ce001_01_a08",
        "Event_BG_ce001_01_a09",
        "Event_BG_ce001_01_a10",
        "Event_BG_ce001_01_a11",
        "Event_BG_ce001_01_a12",
        "Event_BG_ce001_01_a13",

        //EventBG.BGID.CE002_01_A01,
        "Event_BG_ce002_01_a01",
        "Event_BG_ce002_01_a02",
        "Event_BG_ce002_01_a03",
        "Event_BG_ce002_01_a04",
        "Event_BG_ce002_01_a05",
        "Event_BG_ce002_01_a06",
        "Event_BG_ce002_01_a07",
        "Event_BG_ce002_01_a08",
        "Event_BG_ce002_01_a09",
        "Event_BG_ce002_01_a10",
        "Event_BG_ce002_01_a11",
        "Event_BG_ce002_01_a12",
        "Event_BG_ce002_01_a13",

        //EventBG.BGID.CE003_01_A01,
        "Event_BG_ce003_01_a01",
        "Event_BG_ce003_01_a02",
        "Event_BG_ce003_01_a03",
        "Event_BG_ce003_01_a04",
        "Event_BG_ce003_01_a05",
        "Event_BG_ce003_01_a06",
        "Event_BG_ce003_01_a07",
        "Event_BG_ce003_01_a08",
        "Event_BG_ce003_01_a09",
        "Event_BG_ce003_01_a10",
        "Event_BG_ce003_01_a11",
        "Event_BG_ce003_01_a12",
        "Event_BG_ce003_01_a13",
		
		//EventBG.BGID.CE101_01,
		"Event_BG_ce101_01",

		//EventBG.BGID.EV001_01,
		"Event_BG_ev001_01",
		//EventBG.BGID.EV002_01,
		"Event_BG_ev002_01",
		//EventBG.BGID.EV003_01,
		"Event_BG_ev003_01",
		//EventBG.BGID.EV004_01,
		"Event_BG_ev004_01",
		//EventBG.BGID.EV005_01,
		"Event_BG_ev005_01",

		//EventBG.BGID.EX001_01,
		"Event_BG_ex001_01",
		//EventBG.BGID.EX002_01,
		"Event_BG_ex002_01",
		//EventBG.BGID.EX003_01,
		"Event_BG_ex003_01",
		//EventBG.BGID.EX004_01,
		"Event_BG_ex004_01",
		//EventBG.BGID.EX005_01,
		"Event_BG_ex005_01",
		//EventBG.BGID.EX006_01,
		"Event_BG_ex006_01",
		//E_EX102橋
		"Event_BG_ex102_01",
		//E_EX106闇
		"Event_BG_ex106_01",

		//EventBG.BGID.MK001_01,
		"Event_BG_mk001_01",

		//EventBG.BGID.MK014_01,
		"Event_BG_mk014_01",

		//EventBG.BGID.WE001_01,
		"Event_BG_we001_01",
		//EventBG.BGID.WE003_01,
		"Event_BG_we003_01",
		//EventBG.BGID.WE004_01,
		"Event_BG_we004_01",
		//EventBG.BGID.WE005_01,
		"Event_BG_we005_01",

		//EventBG.BGID.SH001_01,
		"Event_BG_sh001_01",
		"Event_BG_sh002_01",
		"Event_BG_sh003_01",
		// E_SH004バーガーブレイク
		"Event_BG_sh003_01",
		// E_SH005魔法の結社
		"Event_BG_sh005_01",
		// E_SH006パブリスム
		"Event_BG_sh006_01",
		// E_SH007迷子ちゃんカフェ
		"Event_BG_sh007_01",
        // E_SH008ドレスコード
        "Event_BG_sh008_01",
        // E_SH009ランスロット
        "Event_BG_sh009_01",
        // E_SH010エニス
        "Event_BG_sh010_01",
		"Event_BG_sh011_01",
		"Event_BG_sh012_01",
		"Event_BG_sh013_01",
        "Event_BG_sh014_01",

		//E_SH015サルワタカフェ
		"Event_BG_sh015_01",
		"Event_BG_sh114_01",

//=========会話分割用背景
		"N_Event_BG_no005_01",
		"N_Event_BG_sh015_01",
		};

	// プロパティ ////////////////////////////////////////
	public static EventBG instance{
		get{ return mEventBG ; }
	}

	// メソッド //////////////////////////////////////////
    void Awake()
    {
        mEventBG = this;
    }

	// 初期化処理
	void Start () {
		// Only drops the reference; an existing sprite is not destroyed here.
		mSprite = null;
		mState = ESTATE.IDLE;
	}
	
	// 更新
	void Update () {

		if(mState == ESTATE.FADEOUT) {
			if(!mIsNowFading) {
				mState = ESTATE.LEAVE;
			}
		}else if( mState == ESTATE.LEAVE) {
			// The new sprite is built only after the event manager's wait call returns false,
			// while the screen is still black; until then this branch retries on the next frame.
			if(!EventManager.instance.S_EventObjectsLeaveWaitNoMes()) {
				CreateBG();

				CameraFade	camera = Global.CameraFade;
				mIsNowFading = true;
				camera.StartFade(new Color(0.0f,0.0f,0.0f,0.0f), mFadeTime, FadeDelegate);

				mState = ESTATE.FADEIN;
			}
		}else if(mState == ESTATE.FADEIN) {
			if(!mIsNowFading) {
				// SHOW is held until the next Entry call, which is how Entry reports that the
				// change is complete.
				mState = ESTATE.SHOW;
			}
		}

	}

	/// <summary>
	/// Removes the current sprite without touching mState, so a change already in LEAVE will still
	/// create a new one.
	/// </summary>
	public void	Term() {
		if(mSprite != null) {
			mSprite.Hide(true);
			GameObject.Destroy(mSprite.gameObject);
			mSprite = null;
		}
	}
	
	// 出現指示(IDは背景のID、フェードするまでの時間をfloatで)
	// もし 既に出現してるならキャンセル(falseが戻り値)
	public bool Entry(int inIdx,float inFadeTime ) {
		// A negative fade time swaps the background at once with no fade, leaves mState as it is,
		// and returns true; e.g. Entry(8, -1f) shows the index-8 background immediately.
		if( inFadeTime < 0.0f ) {
			mIdx = inIdx;
			mFadeTime = inFadeTime;
			CreateBG();
			return true;
		}


		// In FADEOUT, LEAVE or FADEIN, further calls return false and their index is ignored, so
		// the first caller's index stays in mIdx.
		if(mState == ESTATE.FADEOUT) {
			return false;
		}else if( mState == ESTATE.FADEIN) {
			// ぁぁ待つ間なくね？感じほど遅いので、こっちで
			return false;
		}else if( mState == ESTATE.LEAVE) {
			// なんかの理由で消えてるとき
			return false;
		}else if( mState == ESTATE.SHOW) {
			// The previous change has finished: this reports true and rearms the state machine,
			// but does not start a change with inIdx.
			mState = ESTATE.IDLE;
			return true;
		}else if(mState == ESTATE.IDLE) {
			// ここまできたら、実質フルフェード
			mIdx = inIdx;
			mFadeTime = inFadeTime;
		
			// フェードアウト中なら待つ
			CameraFade	camera = Global.CameraFade;
			// If the camera is already partly or fully faded, the fade-out is skipped and Update
			// goes straight to the LEAVE step.
			if(camera.CurrentColor.a > 0.0f) {
				mState = ESTATE.LEAVE;
				return false;
			}
			mIsNowFading = true;
			camera.StartFade(new Color(0.0f,0.0f,0.0f,1.0f), inFadeTime, FadeDelegate);
	
			mState = ESTATE.FADEOUT;
			// False here only means the change has started; completion shows as a later call
			// returning true.
			return false;
		}
		return false;
	}
	
    // 背景生成
	private void CreateBG() {
		if(mSprite) {
			mSprite.Hide(true);
			GameObject.Destroy(mSprite.gameObject);
			mSprite = null;
		}
		EventBG.BGID	id ;
		
		// Indices at or beyond the table length fall back to NO001_01 unless an override below
		// sets them, e.g. 68 stays NO001_01.
		if( mIdx < _bgFatTbl.Length )
		{
			id = _bgFatTbl[ mIdx ];
		}
		else
		{
			id = EventBG.BGID.NO001_01 ;
		}
		
		// Index 3 picks one of three backgrounds from two global flags, with NOHATI checked before
		// HATI_NOISE.
		if(mIdx == 3) {
			if(Global.GetFieldParam().GetGlobalFlg(FieldParam.FLD_GLOBAL_FLG.NOHATI)){
				id = EventBG.BGID.CE104_01 ;
			} else if(Global.GetFieldParam().GetGlobalFlg(FieldParam.FLD_GLOBAL_FLG.HATI_NOISE)) {
				id = EventBG.BGID.CE204_01 ;
			} else {
				id = EventBG.BGID.CE004_01 ;
			}
		}
		// These fixed overrides win over _bgFatTbl, e.g. index 48's table entry MK014_01 becomes
		// EV001_01.
		if(mIdx == 39) {
			if(Global.GetFieldParam().GetGlobalFlg(FieldParam.FLD_GLOBAL_FLG.EX002_BRIDGE)) {
				id = EventBG.BGID.EX102_01;
			} else {
				id = EventBG.BGID.EX002_01;
			}
		}else
		if(mIdx == 40) {
			id = EventBG.BGID.EX003_01 ;
		}
		else
		if(mIdx == 37) {
			id =EventBG.BGID.MK014_01;
		}
		else
		if(mIdx == 45) {
			id  =EventBG.BGID.CE101_01;
		}
		else
		if(mIdx == 46) {
			id  =EventBG.BGID.SO003_01;
		}

		else
		if(mIdx == 44) {
			id  =EventBG.BGID.EX106_01;
		}



		else
		if(mIdx == 69) {
			// 壁紙獲得がらみ
			id  =EventBG.BGID.MK014_01;
		}
		// 寿司屋
		else
		if(mIdx == 47) {
			// Indices 47 and 8 choose the N_ variant for any language other than JA.
			if(Global.LanguageType == Global.eLanguageType.JA){
				id  =EventBG.BGID.SH015_01;
			}else{
				id  =EventBG.BGID.N_SH015_01;
			}
			}else
				if(mIdx == 48) {
				id  =EventBG.BGID.EV001_01;
			}else
				if(mIdx == 49) {
				id  =EventBG.BGID.EV002_01;
				}else
				if(mIdx == 50) {
				id  =EventBG.BGID.EV003_01;
				}else
				if(mIdx == 51) {
				id  =EventBG.BGID.EV004_01;
				}else
				if(mIdx == 52) {
				id  =EventBG.BGID.EV005_01;
				}
				else
				if(53 <= mIdx && mIdx <= 66) {
				// Indices 53 to 66 map in order onto SH001_01 through SH014_01; e.g. 60 gives
				// SH001_01 + 7, which is SH008_01.
				id  =EventBG.BGID.SH001_01 + (mIdx - 53);
				}
				else
				if(mIdx == 67) {
				id  =EventBG.BGID.SH114_01;
				// 会話中に背景が変わるので別にしました
				}
				else
				if(mIdx == 8) {
				if(Global.LanguageType == Global.eLanguageType.JA){
					id  =EventBG.BGID.NO005_01;
					}else{
					id  =EventBG.BGID.N_NO005_01;
					}
				}

		// The three CE bases are swapped for one of their 13 A-variants chosen from a trend
		// ranking. Each offset is the distance from the base to its variant block: CE001_01 is
		// ordinal 0 and CE001_01_A01 is 21; CE002_01 (1) + 33 = 34 and CE003_01 (2) + 45 = 47 land
		// on their A01 the same way. CE002_01 reads TrendInfoArray[1], and only when
		// Seq_Fld_isCe002Brand is true.
		if(id == EventBG.BGID.CE002_01){
			// 意思のある場所はGlことする
			if(Seq_Fld_isCe002Brand()){
				id = id + 33 + S_changeBrand_prgrogram2grp( (int)PlayerParam.GetPlayerParam.Trend.TrendInfoArray[1].Ranking[0] );
			}
		} else if(id == EventBG.BGID.CE001_01){
			id = id + 21 + S_changeBrand_prgrogram2grp( (int)PlayerParam.GetPlayerParam.Trend.TrendInfoArray[0].Ranking[0] );
		} else if(id == EventBG.BGID.CE003_01){
			id = id + 45 + S_changeBrand_prgrogram2grp( (int)PlayerParam.GetPlayerParam.Trend.TrendInfoArray[0].Ranking[0] );
		}
		// The resource path is the prefab folder plus cFileName[(int)id], so the enum and the name
		// table must line up.
		mSprite  = PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/BG/BG_Event/" + cFileName[(int)id]),Vector3.zero,Quaternion.identity);
		// カメラに入ってなかったら表示しない
		mSprite.CalcCamera = CalcCamera.GetCamera;
		
		mSprite.gameObject.transform.localScale = new Vector3(1.5f,1.5f,1.0f);
		mSprite.Hide(false);
		mSprite.PlayAnim(0);
		mSprite.SetAnchor(SpriteRoot.ANCHOR_METHOD.MIDDLE);
		// The y passed to FieldToWorldPos is orthographicSize scaled by the viewport's
		// height-to-width ratio; e.g. a 960x640 pixelRect with orthographicSize 480 gives 640 *
		// 480 / 960 = 320.
		float	winSize = EventCamera.instance.cameraObject.orthographicSize;
		Rect rt = EventCamera.instance.cameraObject.pixelRect;
		float height = rt.height * winSize / rt.width;
		mSprite.gameObject.transform.position = EventUtility.FieldToWorldPos(new Vector2(480,height),EventUtility.WgtToPri(EventDef.SORT.BG));
	}
	
	private void	FadeDelegate() {
		// Callback given to CameraFade.StartFade; it is the only place mIsNowFading is cleared.
		mIsNowFading = false;
	}
	
	// ショップ紹介用
	public void EntryShop() {
		// Shows a shop background immediately, with no fade and no change to mState.
		if(mSprite) {
			mSprite.Hide(true);
			GameObject.Destroy(mSprite.gameObject);
			mSprite = null;
		}
		FieldMap.eIdx	mapIdx = FieldMap.eIdx.IMD_MAX;
		if(Global.GetFieldParam().mLineDst != null) {
			// 次のマップ情報を取得
			mapIdx = Global.GetFieldParam().mLineDst.mDstMap;
		}

		PlayerParam.eShopType	shopNum = FieldShop.Seq_Fld_GetShopNum((int)mapIdx);
		// Column 1 of the shop's ShopData row is shifted down by one for department shops and up
		// by one otherwise, then clamped to 0 to 14 so it stays within SH001_01 to SH015_01. For
		// example, a stored 5 gives SH007_01 for an ordinary shop and SH005_01 for a department
		// shop.
		int	newIdx = ShopData.ShopDataArray[(int)shopNum,1];
		if(FieldShop.IsDepartment(shopNum) == true) {
			newIdx = newIdx - 1;
		} else {
			newIdx = newIdx + 1;
		}
		if(newIdx < 0) {
			newIdx = 0;
		} else if(newIdx > 14) {
			newIdx = 14;
		}

		EventBG.BGID	id  =EventBG.BGID.SH001_01 + newIdx;

		// 図版がまだ無いんでごまかしましょう
		if(id == EventBG.BGID.SH014_01  && Global.GetFieldParam().GetGlobalFlg(FieldParam.FLD_GLOBAL_FLG.SARUWATACAFE_BRAKE)){
			// サルワタカフェの背景を壊れた仕様に
			id = EventBG.BGID.SH114_01;
		}
		
		//E_SH011_02女の子会話
		if(Global.GetFieldParam().EventNum == 738){
			// Event number 738 forces SH011_01 whatever the shop lookup and the SH014_01 flag
			// check produced.
			id = EventBG.BGID.SH011_01;
		}
		
		mSprite  = PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/BG/BG_Event/" + cFileName[(int)id]),Vector3.zero,Quaternion.identity);
		// カメラに入ってなかったら表示しない
		mSprite.CalcCamera = CalcCamera.GetCamera;
		
		mSprite.gameObject.transform.localScale = new Vector3(1.5f,1.5f,1.0f);
		mSprite.Hide(false);
		mSprite.PlayAnim(0);
		
		// Unlike CreateBG, the sprite sits at x and y 0 with only z set from the BG sort weight,
		// and no anchor is set.
		mSprite.gameObject.transform.position = new Vector3(0,0,EventUtility.WgtToPri(EventDef.SORT.BG));
	}
	
	/// <summary>
	/// Same removal as Term; mState and mIdx are left as they are.
	/// </summary>
	public void Leave() {
		if(mSprite != null) {
			mSprite.Hide(true);
			GameObject.Destroy(mSprite.gameObject);
			mSprite = null;
		}
	}
	// 2016.09.24 会話ウインドウの見やすさを改善するための背景変更に対応する

	/// <summary>トレンドの順位から、背景画像リストのインデックス値に変換する</summary>
	private int S_changeBrand_prgrogram2grp(int inPrg){
		// 数値が小さいほど順位が高い
		int[] ret = { 11,5,12,3,6,13,9,7,2,10,8,4,1 };
		// ret holds each of 1 to 13 once, so the result is 0 to 12, one A-variant; e.g. inPrg 0
		// gives 11 - 1 = 10, the A11 variant. inPrg outside 0 to 12 throws
		// IndexOutOfRangeException.
		return ret[ inPrg ] - 1 ;
	}



	
	/// <summary>
	/// True when ParameterUtility.CheckItemHave(712, 1, 0) passes or the player's ChapterID as an
	/// int is greater than 2.
	/// </summary>
	public bool Seq_Fld_isCe002Brand(){
		// ユイタの特技を知っている　or 8章以上
		if(
			ParameterUtility.CheckItemHave(712, 1 , 0)
			|| (int)PlayerParam.GetPlayerParam.ChapterID > 2
		){
			return true;
		}
		return false;
	}
	
	// プライオリティ変更
	public void ChangePri(EventDef.SORT inSort) {
		// Replaces the whole position, including any x and y CreateBG set; mSprite must be
		// non-null.
		mSprite.gameObject.transform.position = new Vector3(0,0,EventUtility.WgtToPri(inSort));
	}
}
