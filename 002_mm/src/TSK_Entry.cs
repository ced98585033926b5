//TSK_Entry.cs

using UnityEngine;

/// <summary>
/// 参加人数カウントタスククラス
/// </summary>
public class TSK_Entry {
	
	//-----------------------------------------------------------
	// 列挙定数
	//-----------------------------------------------------------
	private enum ANIM_PROC{
        PROC_MAIN,				// メイン処理
        PROC_DRAW				// ワーク設定処理
	}
	private enum ENTRY_STATE {
		STATE_SLEEP,
		STATE_DRAW
	};
	//-----------------------------------------------------------
	// 定数
	//-----------------------------------------------------------
	private const int ANIMOFS		= 78;
	/// <summary>
	/// First animation number for non-Japanese text; ANIMOFS is the Japanese counterpart, and both
	/// are offset by the announcement number minus one.
	/// </summary>
	private const int ANIMOFSE		= 151;

	// Announcement numbers for Tsk_OtosuGame_entry_WakeUp
	public const int DRAW_IN		= 1;
	/// <summary>
	/// WakeUp maps DRAW_IN to the zoomSlash record and DRAW_SELECT to the zoomIn record, each with
	/// its own sound effect and stream.
	/// </summary>
	public const int DRAW_SELECT	= 2;
	
	//-----------------------------------------------------------
	// 変数
	//-----------------------------------------------------------
    private bool is_draw;
    private ENTRY_STATE state;
    /// <summary>
    /// Frames left in STATE_DRAW; WakeUp sets it to 120, and S_FuncMain counts it down on each
    /// call.
    /// </summary>
    private int timer;
    /// <summary>
    /// 0 selects zoom and 1 selects zoomin for the main sprite; any other value leaves the main
    /// sprite's scale as it was.
    /// </summary>
    private int zoom_no;
    /// <summary>
    /// When true, the second sprite anm_last is shown and scaled with the zoom_last record.
    /// </summary>
    private bool is_last;
    private Vector2 afn;
    private Vector2 afn_last;

    // 拡縮情報
    private BeBadge_Scene_Game.ZoomAnmRec zoom;
    private BeBadge_Scene_Game.ZoomAnmRec zoomin;
    private BeBadge_Scene_Game.ZoomAnmRec zoom_last;

    // アニメ
    private PackedSprite anm;
    private PackedSprite anm_last;
	
	//-----------------------------------------------------------
	// 公開関数
	//-----------------------------------------------------------
    //-----------------------------------------------------------
	/// <summary>
	/// 個別描画アニメーション処理
	/// </summary>
	/// <param name="iproc">処理タイプ</param>
	//-----------------------------------------------------------
    private void S_AnmProc(ANIM_PROC iproc){
	}
	
	//-----------------------------------------------------------
	// アニメオブジェクト初期化
	//-----------------------------------------------------------
    private void S_ObjAnimeInit(){
	}
	
	//-----------------------------------------------------------
	/// <summary>
	/// 初期化
	/// </summary>
	//-----------------------------------------------------------
    public bool S_FuncInit(){
        // Only the state is reset; timer, zoom_no and is_last keep their last values until the
        // next WakeUp.
        state = ENTRY_STATE.STATE_SLEEP;
        return true;
    }

	//-----------------------------------------------------------
	/// <summary>
	/// メイン
	/// </summary>
	//-----------------------------------------------------------
	public bool S_FuncMain(){
        bool check = false;

        switch (state) {
        case ENTRY_STATE.STATE_SLEEP :
            is_draw = false;
            break;
        case ENTRY_STATE.STATE_DRAW:
            // 拡大
            if (zoom_no == 0) {
                check = zoom.Update();
            } else if (zoom_no == 1) {
                check = zoomin.Update();
            }
            // With is_last set, check is replaced by the zoom_last result, so only the last record
            // decides whether drawing stops early.
            if (is_last) {
                check = zoom_last.Update();
            }
            // timer is decremented on every call before check is tested. Starting from 120, the
            // sprites show for at most 119 calls, and the task sleeps on the 120th.
            if (--timer > 0 && !check) {
                is_draw = true;
            } else {
                // A true check hides the sprites but keeps STATE_DRAW until the timer reaches
                // zero, so the zoom records keep updating in the meantime.
                if (timer <= 0) {
                    state = ENTRY_STATE.STATE_SLEEP;
                }
                is_draw = false;
            }
            break;
        }
        return true;
    }
    
	
	//-----------------------------------------------------------
	/// <summary>
	/// 描画
	/// </summary>
	//-----------------------------------------------------------
    public bool S_FuncDraw() {

        if (is_draw) {
            // 拡大縮小、受け取った情報に従いスケール指定。
            anm.gameObject.active = true;
            // The scale comes from whichever record S_FuncMain updated, so both methods must read
            // the same zoom_no.
            if (zoom_no == 0) {
                anm.transform.localScale = new Vector3(zoom.getscale().x, zoom.getscale().y, 1.0f);
            } else if (zoom_no==1) {
                anm.transform.localScale = new Vector3(zoomin.getscale().x, zoomin.getscale().y, 1.0f);
            }
            
            // anm_last is only touched when is_last is set; otherwise WakeUp has already hidden
            // it.
            if (is_last) {
                anm_last.gameObject.active = true;
                anm_last.transform.localScale = new Vector3(zoom_last.getscale().x, zoom_last.getscale().y, 1.0f);
            }
        } else {
            anm.gameObject.active = false;
            if (is_last) {
                anm_last.gameObject.active = false;
            }
        }
		
        return true;
    }
	
	//-----------------------------------------------------------
	/// <summary>
	/// 終了
	/// </summary>
	//-----------------------------------------------------------
    public bool S_FuncTerm() {
        // Both sprites come from the entry method, which must have run first.
        UnityEngine.GameObject.Destroy(anm.gameObject);
        UnityEngine.GameObject.Destroy(anm_last.gameObject);
		
        return true;
    }
	
	//-----------------------------------------------------------
	/// <summary>
	/// 参加人数カウントタスク登録。
	/// </summary>
	//-----------------------------------------------------------
    public void Tsk_OtosuGame_entry_Entry() {
        // 参加人数の画像
        anm = PackedSprite.Instantiate(BayBg.uiPrefab, new Vector3(0.0f, 27.0f, 10.0f), Quaternion.identity) as PackedSprite;
        anm.CalcCamera = CalcCamera.GetCamera;
        anm.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        // The last-announcement sprite sits lower, at y = -147, and at depth 9.99 instead of 10.
        anm_last = PackedSprite.Instantiate(BayBg.uiPrefab, new Vector3(0.0f, -147.0f, 9.99f), Quaternion.identity) as PackedSprite;
        anm_last.CalcCamera = CalcCamera.GetCamera;
        anm_last.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

        // The three zoom records are created once here and rewound by Reset in WakeUp rather than
        // recreated.
        zoom = new BeBadge_Scene_Game.ZoomAnmRec(BeBadge_Scene_Game.ZoomAnimID.zoomSlash);	// 拡大縮小情報初期化
        zoomin = new BeBadge_Scene_Game.ZoomAnmRec(BeBadge_Scene_Game.ZoomAnimID.zoomIn);
        zoom_last = new BeBadge_Scene_Game.ZoomAnmRec(BeBadge_Scene_Game.ZoomAnimID.zoomLast);
        // Leaves the task asleep, so nothing is drawn until WakeUp.
        S_FuncInit();
    }

	
	//-----------------------------------------------------------
	/// <summary>
	/// 参加人数告知を起こす
	/// </summary>
	/// <param name="ianm_no">アニメ番号</param>
	/// <param name="iis_last">最後アニメか否か</param>
	//-----------------------------------------------------------
	public void Tsk_OtosuGame_entry_WakeUp(int ianm_no, bool iis_last){

        // Waking the task while it is already drawing resets the timer to a full 120 frames.
        state = ENTRY_STATE.STATE_DRAW;
        timer = 120;

        is_last = iis_last;

        afn.x = 1.0f;
        afn.y = 1.0f;
        // Announcement numbers other than DRAW_IN and DRAW_SELECT play no sound and keep the
        // previous zoom_no and record state.
        switch (ianm_no) {
            case 1 :
                SoundManager.PlaySE(SoundManager.eSELabel.SE_baybadge_start01);
                SoundManager.PlayStream(SoundManager.eStreamLabel.STRM_MC_02_01);
                zoom_no = 0;
                zoom.Reset();
                break;
            case 2 :
                SoundManager.PlaySE(SoundManager.eSELabel.SE_baybadge_start02);
                SoundManager.PlayStream(SoundManager.eStreamLabel.STRM_MC_02_02);
                zoom_no = 1;
                zoomin.Reset();
                break;
            default :
                break;
        }
        if (!anm.gameObject.active) {
            anm.gameObject.active = true;
        }
        if (Global.LanguageType == Global.eLanguageType.JA) {
            // For example, DRAW_SELECT plays 78 + 2 - 1 = 79 in Japanese and 151 + 2 - 1 = 152 in
            // other languages.
            anm.PlayAnim(ANIMOFS + ianm_no - 1);
        } else {
            anm.PlayAnim(ANIMOFSE + ianm_no - 1);
        }
        if (is_last) {
            afn_last.x = 1.0f;
            afn_last.y = 1.0f;
            zoom_last.Reset();

            if (!anm_last.gameObject.active) {
                anm_last.gameObject.active = true;
            }
            if (Global.LanguageType == Global.eLanguageType.JA) {
                anm_last.PlayAnim(80);
            } else {
                anm_last.PlayAnim(153);
            }
        } else {
            // Hidden right away, so an earlier last announcement does not stay on screen.
            anm_last.gameObject.active = false;
        }
    }
    /// <summary>
    /// Stops the announcement at once; unlike the timer path, both sprites are hidden immediately
    /// instead of on the next draw.
    /// </summary>
    public void Tsk_OtosuGame_entry_Sleep() {
        state = ENTRY_STATE.STATE_SLEEP;
        is_draw = false;
        anm.gameObject.active = false;
        anm_last.gameObject.active = false;

    }
}
