//TSK_Dead.cs

using UnityEngine;

/// <summary>
/// 撃破表示タスククラス
/// </summary>
public class TSK_Dead {
	
	//-----------------------------------------------------------
	// 列挙定数
	//-----------------------------------------------------------
	private enum ANIM_PROC{
        PROC_MAIN,				// メイン処理
        PROC_DRAW				// ワーク設定処理
	}
	
	private enum DEAD_STATE {
		STATE_SLEEP,
		STATE_DRAW
	};
	
	//-----------------------------------------------------------
	// 変数
	//-----------------------------------------------------------
    private Vector2 ofs;
    private Vector2 pos;
    private bool is_draw;
    /// <summary>
    /// Defaults to STATE_SLEEP because the entry method never calls S_FuncInit; only WakeUp moves
    /// it to STATE_DRAW.
    /// </summary>
    DEAD_STATE state;

    // アニメ
    private PackedSprite anm;
    /// <summary>
    /// Player index into BeBadge_Scene_Game.SceneGameBuf.BadgePlayer; it must be valid there before
    /// S_FuncMain runs in STATE_DRAW.
    /// </summary>
    private int parent;
	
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
		
        // Only the draw flag and the coordinates are cleared; state is left untouched, so a
        // running effect keeps its state.
        is_draw = false;

		ofs.x = 0.0f;
		ofs.y = 0.0f;
		pos.x = 0.0f;
		pos.y = 0.0f;
        S_ObjAnimeInit();
		
		return true;
    }
	
	//-----------------------------------------------------------
	/// <summary>
	/// メイン
	/// </summary>
	//-----------------------------------------------------------
	public bool S_FuncMain(){
        // While drawing, the position and draw offset are re-read from the owning badge player
        // every frame, so the effect follows that player.
        switch (state) {
        case DEAD_STATE.STATE_SLEEP :
            is_draw = false;
            break;
        case DEAD_STATE.STATE_DRAW:
            ofs = BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[parent].Tsk_OtosuGame_badge_GetDrawOfs();
            pos = BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[parent].Tsk_OtosuGame_badge_GetPos();

			// The effect is one-shot: once the animation started by WakeUp stops, the task goes
			// back to sleep, and the next draw hides the sprite.
			if (!anm.IsAnimating()) {
				state = DEAD_STATE.STATE_SLEEP;
				is_draw = false;
			} else {
				is_draw = true;
			}
            break;
        }
        return true;

	}
		
	/// <summary>
	/// 描画
	/// </summary>
	//-----------------------------------------------------------
    public bool S_FuncDraw(){
		
        if (is_draw) {
            anm.gameObject.active = true;

            // Placed at the player position minus its draw offset, at depth 10, then passed
            // through BayBg.calcoffset; pos and ofs stay zero until the first STATE_DRAW update.
            anm.transform.position = BayBg.calcoffset(
                new Vector3(pos.x - ofs.x, pos.y - ofs.y, 10));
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
	/// 撃破表示タスク登録。
	/// </summary>
	/// <param name="playerno">プレイヤー番号</param>
	//-----------------------------------------------------------
    public void Tsk_OtosuGame_dead_Entry(int playerno) {

        // Spawned at the prefab's default transform; S_FuncDraw sets the position later.
        anm = PackedSprite.Instantiate(BayBg.uiPrefab) as PackedSprite;
        anm.CalcCamera = CalcCamera.GetCamera;
        parent = playerno;
    }
	
	//-----------------------------------------------------------
	/// <summary>
	/// 撃破表示起動
	/// </summary>
	//-----------------------------------------------------------
	public void Tsk_OtosuGame_dead_WakeUp(){
        // The sprite is shown and started at once, before the next S_FuncMain runs; calling this
        // again restarts animation 44.
        state = DEAD_STATE.STATE_DRAW;
        if (!anm.gameObject.active) {
            anm.gameObject.active = true;
        }
        anm.PlayAnim(44);
	}
}
