//TSK_Gameover.cs

using UnityEngine;

/// <summary>
/// ゲームオーバー表示タスククラス
/// </summary>
public class TSK_Gameover {
	
	//-----------------------------------------------------------
	// 列挙定数
	//-----------------------------------------------------------
	private enum ANIM_PROC{
        PROC_MAIN,				// メイン処理
        PROC_DRAW				// ワーク設定処理
	}
	
	/// <summary>
	/// Each non-sleep state lasts 60 S_FuncMain calls, in the order fade-in, draw, fade-out.
	/// </summary>
	private enum GAMEOVER_STATE {
		STATE_SLEEP,
		STATE_FADEIN,
		STATE_DRAW,
		STATE_FADEOUT
	};
	/// <summary>
	/// Selects the animation and the stream that WakeUp plays.
	/// </summary>
	public enum GAMEOVER_TYPE {
		TYPE_TIMEUP,
		TYPE_WIN,
		TYPE_LOSE,
		TYPE_DRAW
	};
	
	//-----------------------------------------------------------
	// 定数
	//-----------------------------------------------------------
	private const int ANM_WIN_		= 81;
	private const int ANM_LOSE_		= 82;
	private const int ANM_TIMEUP_	= 95;
	/// <summary>
	/// Time-up is the only result with a separate non-Japanese animation.
	/// </summary>
	private const int ANM_TIMEUPE_	= 154;
	private const int ANM_DRAW_		= 96;

	//-----------------------------------------------------------
	// 変数
	//-----------------------------------------------------------
    private bool is_draw;
    private GAMEOVER_TYPE type;
    private GAMEOVER_STATE state;
    private int timer;
    private Vector2 afn;
    private float afn_rot;
    
    // 拡縮情報
    private BeBadge_Scene_Game.ZoomAnmRec zoom;

    // アニメ
    private PackedSprite anm;
	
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

		// zoom stays null until WakeUp; sleeping keeps is_draw false, so neither S_FuncMain nor
		// S_FuncDraw reads it before then.
		state = GAMEOVER_STATE.STATE_SLEEP;
        is_draw = false;
		
        S_ObjAnimeInit();
		
        return true;
    }

	//-----------------------------------------------------------
	/// <summary>
	/// メイン
	/// </summary>
	//-----------------------------------------------------------
	public bool S_FuncMain(){

        // The states run in a fixed chain, and only WakeUp leaves STATE_SLEEP.
        switch (state) {
        case GAMEOVER_STATE.STATE_SLEEP :
            is_draw = false;
            break;
        // timer is decremented before the check, so each phase started at 60 runs for exactly 60
        // calls.
        case GAMEOVER_STATE.STATE_FADEIN:
            is_draw = true;
            if (--timer <= 0) {
                timer = 60;
                state = GAMEOVER_STATE.STATE_DRAW;
            }
            break;
        case GAMEOVER_STATE.STATE_DRAW:
            is_draw = true;
            // The second finish sound plays when the hold phase ends, 120 calls after WakeUp.
            if (--timer <= 0) {
                SoundManager.PlaySE(SoundManager.eSELabel.SE_baybadge_finish02);
                timer = 60;
                state = GAMEOVER_STATE.STATE_FADEOUT;
            }
            break;
        case GAMEOVER_STATE.STATE_FADEOUT:
            // is_draw stays true on the call that returns to sleep, so the last fade-out frame is
            // still drawn; the next call hides it.
            is_draw = true;
            if (--timer <= 0) {
                state = GAMEOVER_STATE.STATE_SLEEP;
            }
            break;
        default :
            break;
        }

        // The zoom record advances only while the sprite is visible, so its sequence gets 180
        // updates per wake-up.
        if (is_draw) {
            zoom.Update();
        }
        return true;
	}
	
	
	/// <summary>
	/// 描画
	/// </summary>
	//-----------------------------------------------------------
    public bool S_FuncDraw(){
		
        // The scale comes from the zoom record advanced in S_FuncMain; position and rotation stay
        // as set at creation.
        if (is_draw) {
            anm.gameObject.active = true;
            // 拡大縮小、受け取った情報に従いスケール指定。
            anm.transform.localScale = new Vector3(zoom.getscale().x, zoom.getscale().y, 1.0f);
        } else {
            anm.gameObject.active = false;
        }
        return true;
    }
	
	//-----------------------------------------------------------
	/// <summary>
	/// 終了
	/// </summary>
	//-----------------------------------------------------------
    public bool S_FuncTerm(){
        // Requires the entry method to have created anm.
        UnityEngine.GameObject.Destroy(anm.gameObject);
		
	    return true;
	}
	
	//-----------------------------------------------------------
	/// <summary>
	/// ゲームオーバー表示タスク登録。
	/// </summary>
	//-----------------------------------------------------------
    public void Tsk_OtosuGame_gameover_Entry(){

        // Spawned at the centre at depth 5; S_FuncInit then leaves the task asleep.
        anm = PackedSprite.Instantiate(BayBg.uiPrefab, new Vector3(0.0f, 0.0f, 5.0f), Quaternion.identity) as PackedSprite;
        anm.CalcCamera = CalcCamera.GetCamera;

		S_FuncInit();
    }
	
	//-----------------------------------------------------------
	/// <summary>
	/// ゲームオーバー表示タスク起動
	/// </summary>
    //-----------------------------------------------------------
	public void Tsk_OtosuGame_gameover_WakeUp(GAMEOVER_TYPE ianm_no){
		
		// Calling this again during a running display restarts from fade-in with a new zoom
		// record.
		state = GAMEOVER_STATE.STATE_FADEIN;
        timer = 60;
        type = ianm_no;

        // A fresh zoom record on each wake-up starts the scale sequence from its beginning.
        zoom = new BeBadge_Scene_Game.ZoomAnmRec(BeBadge_Scene_Game.ZoomAnimID.zoom_dat);	// 拡大縮小情報初期化
        switch (type) {
        case GAMEOVER_TYPE.TYPE_TIMEUP:
		    SoundManager.PlayStream(SoundManager.eStreamLabel.STRM_MC_03);
            if (!anm.gameObject.active) {
                anm.gameObject.active = true;
            }
            if (Global.LanguageType == Global.eLanguageType.JA) {
                anm.PlayAnim(ANM_TIMEUP_);
            } else {
                anm.PlayAnim(ANM_TIMEUPE_);
            }
            break;
        case GAMEOVER_TYPE.TYPE_WIN:
		    SoundManager.PlayStream(SoundManager.eStreamLabel.STRM_MC_04);
            if (!anm.gameObject.active) {
                anm.gameObject.active = true;
            }
            anm.PlayAnim(ANM_WIN_);
            break;
        case GAMEOVER_TYPE.TYPE_LOSE:
		    SoundManager.PlayStream(SoundManager.eStreamLabel.STRM_MC_05);
            if (!anm.gameObject.active) {
                anm.gameObject.active = true;
            }
            anm.PlayAnim(ANM_LOSE_);
            break;
        // A draw result plays its animation with no stream.
        case GAMEOVER_TYPE.TYPE_DRAW:
            if (!anm.gameObject.active) {
                anm.gameObject.active = true;
            }
            anm.PlayAnim(ANM_DRAW_);
            break;
        default :
            break;
        }
        // The first finish sound plays for every type, including values outside the named members.
        SoundManager.PlaySE(SoundManager.eSELabel.SE_baybadge_finish01);
    }

    //-----------------------------------------------------------
    /// <summary>
    /// Tsk_OtosuGame_gameoverが稼働中か問い合わせ
    /// </summary>
    public bool Tsk_OtosuGame_gameover_IsBusy() {
        // True from WakeUp until the fade-out phase ends, which is 180 S_FuncMain calls.
        return !(state == GAMEOVER_STATE.STATE_SLEEP);
    }
}
