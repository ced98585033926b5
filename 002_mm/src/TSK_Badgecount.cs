//TSK_Badgecount.cs

using UnityEngine;

/// <summary>
/// 参加人数カウントタスククラス
/// </summary>
public class TSK_Badgecount {
	
	//-----------------------------------------------------------
	// 列挙定数
	//-----------------------------------------------------------
	private enum ANIM_PROC{
        PROC_MAIN,				// メイン処理
        PROC_DRAW				// ワーク設定処理
	}
	
	//-----------------------------------------------------------
	// 定数
	//-----------------------------------------------------------
	private const int		BP_ANM_MAX			= 4;			// BP文字アニメ数
	private const int		_BP_POS_X			= -184;			// 座標X
	private const int		_BP_POS_Y			= 100;			// 座標Y
	
	
	//-----------------------------------------------------------
	// 変数
	//-----------------------------------------------------------
    private bool is_draw;
    private bool is_my;
    private int idx = 0;
    private int badgecount;
    /// <summary>
    /// Bit i set means S_FuncDraw shows anm_bpspr[i]; only bits 0 to 3 are read, one per BP sprite.
    /// </summary>
    private int bp_bitmap;

    // アニメ
    private PackedSprite anm;
    /// <summary>
    /// Player number from the entry call; it selects this player's block of eight animation numbers
    /// and the vertical row of the digit offsets.
    /// </summary>
    private int parent;
    /// <summary>
    /// Elements 0 to 2 hold the BP digits and element 3 holds the BP label; all four are created in
    /// the entry method, so they are null until then.
    /// </summary>
    private PackedSprite[] anm_bpspr = new PackedSprite[BP_ANM_MAX];
	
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
		
        // Hidden until the first S_FuncMain. The bitmap reset below shows only sprites 2 and 3 (12
        // is binary 1100), so any digits set by SetBP are lost if this runs again.
        is_draw = false;

		// BPの初期画像 
		bp_bitmap = 12;
		
        S_ObjAnimeInit();
		
        return true;
    }
	
	//-----------------------------------------------------------
	/// <summary>
	/// メイン
	/// </summary>
	//-----------------------------------------------------------
	public bool S_FuncMain(){
		// Once main has run, S_FuncDraw shows the count sprite on every frame; only S_FuncInit
		// clears this flag again.
		is_draw = true;
        return true;
    }
	
	//-----------------------------------------------------------
	/// <summary>
	/// 描画
	/// </summary>
	//-----------------------------------------------------------
    public bool S_FuncDraw(){
		
        // Visibility is re-applied on every draw, so these flags override any direct activation
        // done by SetBP.
        if (is_draw) {
            anm.gameObject.active = true;
            for (int i = 0; i < BP_ANM_MAX; i++) {
                // 絵
                if ((bp_bitmap & 1 << i)!=0) {
                    // Bit i of bp_bitmap gates sprite i; with the initial 12, sprites 2 and 3 show
                    // and sprites 0 and 1 stay hidden.
                    anm_bpspr[i].gameObject.active = true;
                } else {
                    anm_bpspr[i].gameObject.active = false;
                }
            }
        } else {
            anm.gameObject.active = false;
            for (int i = 0; i < BP_ANM_MAX; i++) {
                anm_bpspr[i].gameObject.active = false;
            }
        }
		
        return true;
    }
	
	//-----------------------------------------------------------
	/// <summary>
	/// 終了
	/// </summary>
	//-----------------------------------------------------------
    public bool S_FuncTerm(){
        // Requires the entry method to have run first, since anm and every element of anm_bpspr
        // must be non-null here.
        UnityEngine.GameObject.Destroy(anm.gameObject);
        for (int i = 0; i < BP_ANM_MAX; i++) {
            UnityEngine.GameObject.Destroy(anm_bpspr[i].gameObject);
        }
		
        return true;
    }
	
	//-----------------------------------------------------------
	/// <summary>
	/// 参加人数カウントタスク登録。
	/// </summary>
	/// <param name="iplayerno">プレイヤー番号</param>
	/// <param name="iis_my">自分か</param>
	//-----------------------------------------------------------
    public void Tsk_OtosuGame_badgecount_Entry(int iplayerno, bool iis_my){
        float ofs_y;
		UnityEngine.Camera cam = CalcCamera.GetCamera;

        // Row spacing per player is 50 units when the iPad screen path is needed and 57 otherwise.
        if (CalcCamera.IsNeedIPadScreenProccess()) {
            ofs_y = 50.0f;
        } else {
            ofs_y = 57.0f;
        }

        parent = iplayerno;
        is_my = iis_my;

        // 参加人数の画像
        anm = PackedSprite.Instantiate(BayBg.uiPrefab, new Vector3(-184, 100, 10), Quaternion.identity) as PackedSprite;
        // The count sprite and the four BP sprites are all spawned at (-184, 100, 10) and share
        // one camera; the digit sprites are spread out later by SetOffset.
        anm.CalcCamera = cam;
        anm.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        
        // BPの画像
        for (int i = 0; i < BP_ANM_MAX; i++) {
            anm_bpspr[i] = PackedSprite.Instantiate(BayBg.uiPrefab, new Vector3(-184, 100, 10), Quaternion.identity) as PackedSprite;
            anm_bpspr[i].CalcCamera = cam;
            anm_bpspr[i].transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        }

        // "BP"の文字アニメをセット
        if (Global.LanguageType == Global.eLanguageType.JA) {
            // Japanese shows index 7 of this player's block of eight, so parent 1 gives 97 + 8 + 7
            // = 112; other languages use one number per player, starting at 155.
            anm_bpspr[3].PlayAnim(97 + parent * 8 + 7);
        } else {
            anm_bpspr[3].PlayAnim(155 + parent);
        }
        
        // Only the three digit sprites get offsets; the label sprite keeps the spawn position.
        for (int i = 0; i < 3; i++) {
            // x is 64, 44 and 24 for sprites 0, 1 and 2, so sprite 2 sits leftmost. y moves each
            // player down one row; for example, player 1 on the non-iPad path gets -57 - 2 = -59.
            anm_bpspr[i].SetOffset(new Vector3(-i * 20.0f + 64.0f, -ofs_y * parent-2.0f, -0.5f));
        }
        
        // Run last, so drawing stays off and bp_bitmap holds its default until the first
        // S_FuncMain.
        S_FuncInit();
    }
	
	//-----------------------------------------------------------
	/// <summary>
	/// 参加人数セット
	/// </summary>
	/// <param name="icount">参加人数</param>
	//-----------------------------------------------------------
    public void Tsk_OtosuGame_badgecount_SetCount(int icount){
        // Each player has a block of eight animation numbers starting at 97 + parent * 8. Parent 1
        // with icount 3 plays 108, and a count outside 0 to 7 lands in a neighbouring block.
        anm.PlayAnim(97 + parent * 8 + icount);
		badgecount = icount;
    }

	public void Tsk_OtosuGame_badgecount_DecCount() {
		// Clamped at zero, so extra decrements keep showing the zero frame instead of stepping
		// back into the previous player's block.
		if (--badgecount < 0) {
			badgecount = 0;
		}
		anm.PlayAnim(97 + parent * 8 + badgecount);
	}
	
	//-----------------------------------------------------------
	/// <summary>
	/// BPのセット
	/// </summary>
	/// <param name="ipoint">BP</param>
	//-----------------------------------------------------------
	public void Tsk_OtosuGame_badgecount_SetBP(int ipoint){
        int i, dig;
        int point;
        int[] num;

        dig = 0;
        point = ipoint;
        num = new int[3];
        // Splits the value into at most three decimal digits, ones first. For 45 this gives num[0]
        // = 5, num[1] = 4 and dig = 2. An input of 0 yields the single digit 0, and values of 1000
        // or more keep only their lowest three digits.
        for (i = 0; i < 3; i++) {
            num[i] = point % 10;
            dig++;
            if ((point /= 10) == 0) {
                break;
            }
        }
        // dig now indexes the most significant digit; for 45 it is 1.
        dig--;
        // Bit 3 always stays set, so the label sprite remains visible.
        bp_bitmap = 0x08;
        // Fills sprites from 2 downward, most significant digit first, so the number starts in the
        // leftmost slot. For 45, sprite 2 gets 4 and sprite 1 gets 5; sprite 0 stays hidden, and
        // bp_bitmap ends at 14.
        for (i = 2; i >= 0; --i) {
            if (!anm_bpspr[i].gameObject.active) {
                anm_bpspr[i].gameObject.active = true;
            }
            // Digits 0 to 9 map to animation numbers 129 to 138.
            anm_bpspr[i].PlayAnim(129 + num[dig]);
            bp_bitmap |= 0x1 << i;
            if (--dig < 0) {
                break;
            }
        }
    }
}
