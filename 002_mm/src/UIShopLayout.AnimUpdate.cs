/*
 * Drives the shop screen every frame. Update runs touch input, the cart button, detail handling
 * and the UI sequence only while mMainFlg is set and no animation is playing. It always redraws
 * the list, detail pane, arrows, message window, cursor and register button. Each animation helper
 * advances its own counter by Time.deltaTime and wraps it, so the loops run at the same speed
 * whatever the frame rate. Raising mExitFlg saves, fades out and clears mMainFlg, which stops
 * input on later frames.
 */
using UnityEngine;

// 機能：	ショップ

public partial class UIShopLayout : MonoBehaviour {

//------------------------------------------------- Private Functions -----------------------------------------------/

//----------------------
//矢印アニメーション
//----------------------
private void touchiconanim()
{
	// Ten-step offset tables indexed by the truncated counter; the right arrow swings out to 20
	// and back to 0.
	int[] leftanim = {-4,-8,-12,questofs0,-20,questofs0,-12,-8,-4,0};
	int[] rightanim = {4,8,12,16,20,16,12,8,4,0};

	lefttouch_spr.SetOffset(new Vector3((float)leftanim[(int)touchiconanimcount],0,0));
	righttouch_spr.SetOffset(new Vector3((float)rightanim[(int)touchiconanimcount],0,0));

	// The counter advances base_distance steps per second and wraps below 10, keeping the index in
	// 0..9; e.g. 9.7 + 0.5 gives 10.2 % 10 = 0.2, so index 0.
	touchiconanimcount = (touchiconanimcount + base_distance*Time.deltaTime) % 10f;

	// Both arrows show only while mDetailDrugf is set.
	if(mDetailDrugf == true) lefttouch_spr.Hide(false);
	else lefttouch_spr.Hide(true);
	if(mDetailDrugf == true) righttouch_spr.Hide(false);
	else righttouch_spr.Hide(true);
}

//----------------------
//カーソルアニメ
//----------------------
private void cursoranim()
{
	float		left;
	float		top;
	float		right;
	float		bottom;
	float		p;
	float		p2;

	// Triangle wave over a 0.4 s period: p climbs 0 to 8 as the count goes from 0 to 0.2, then
	// falls back; e.g. count 0.3 gives tmp 0.1 and p 4.
	if(cursoranimcount >= 0.2f)
	{
		float tmp = 0.2f - (cursoranimcount - 0.2f);
		p = 8 * (tmp / 0.2f);									// 縦	
		p2 = 8 * (tmp / 0.2f);									// 横
	} else {
		p = 8 * (cursoranimcount / 0.2f);						// 縦
		p2 = 8 * (cursoranimcount / 0.2f);						// 横
	}

	// Each corner is pushed diagonally outward by p, so the four corners spread and close
	// together.
	CursorSpr[0].SetOffset(new Vector3(-p2, p, 0));		// Left-Top
	CursorSpr[1].SetOffset(new Vector3( p2, p, 0));		// Right-Top
	CursorSpr[2].SetOffset(new Vector3(-p2,-p, 0));		// Left-Bottom
	CursorSpr[3].SetOffset(new Vector3( p2,-p, 0));		// Right-Bottom

	cursoranimcount += Time.deltaTime;
	// Subtracting instead of resetting to zero keeps the leftover time.
	if(cursoranimcount > 0.4f) cursoranimcount -= 0.4f;
}

//----------------------
//登録ボタン点滅アニメ
//----------------------
private void regianim()
{
	if(regiflashenable == true)
	{
		float	left;
		float	top;
		float	right;
		float	bottom;
		float	u;		// 色補正値
		float	v;		// 色補正値
		float	a;		// Ａ
		float	r;		// Ｒ
		float	g;		// Ｇ
		float	b;		// Ｂ

		// Brightness over a 0.8 s cycle: the factor starts at 1.2 and is clamped to 1, eases down
		// to 0.2 at count 0.4, then climbs back; e.g. count 0.2 gives sin(π/4)+0.2 ≈ 0.91.
		if(animcount > 0.4f) {
			float tmp = Mathf.Sin((1f - (0.8f - animcount) / 0.4f) * (Mathf.PI / 2)) + 0.2f;
			if(tmp >= 1) tmp = 1f;

			a = tmp * 1;		r = tmp * (216f/255f);		g = tmp * (58f/255f);	b = tmp * 1;
		} else {
			float tmp = Mathf.Sin((1f - animcount / 0.4f) * (Mathf.PI / 2)) + 0.2f;
			if(tmp >= 1) tmp = 1f;

			a = tmp * 1;		r = tmp * (216f/255f);		g = tmp * (58f/255f);	b = tmp * 1;
		}

		regi_flash_spr.SetColor(new Color(a,r,g,b));

		animcount += Time.deltaTime;

		if(animcount >= 0.8f) animcount -= 0.8f;

	} else {
		// When flashing is off, the sprite gets the factor-1 color.
		regi_flash_spr.SetColor(new Color(1,(216f/255f),(58f/255f),1));
	}
}

//----------------------
//カーソル位置設定
//----------------------
private void setcursorpos(Vector3 ipos)
{
	// Corners sit on a 70 by 76 box from ipos, shifted 2 left, passed through calcoffset.
	CursorSpr[0].transform.position = calcoffset(new Vector3(ipos.x -2,           ipos.y,             ipos.z));
	CursorSpr[1].transform.position = calcoffset(new Vector3(ipos.x + 70 - 2,     ipos.y,             ipos.z));
	CursorSpr[2].transform.position = calcoffset(new Vector3(ipos.x -2,           ipos.y       + 76,  ipos.z));
	CursorSpr[3].transform.position = calcoffset(new Vector3(ipos.x + 70  - 2,    ipos.y       + 76,  ipos.z));

	for(int i=0;i<4;i++) CursorSpr[i].Hide(false);
}

//--------------------
// Update
//--------------------
private void Update()
{
	if( mMainFlg )
	{
		// ----stateless----
		mUITouch.Update();										// タッチ判定

		// ----stateful----
		if( !mOnAnimation )
		{
			if( mIsMessageWin == false ){
				cartbuttonfuncanddraw();						// カートボタンアクション処理
				// Detail input waits until the list is neither dragged, scrolled nor offset.
				if( ! isItemListDragging && mItemListXOfs == 0 && mScrollDir == 0){
				    detailfunc();
				}
			}
			
			// The UI sequence runs only while the detail pane is idle.
			if( ! mDetailDrugf && mDetailAnimDir == 0 && mDetailXofs == 0){
			    SubSeq_Exec();										// UIシーケンス
			}
		}

		// モード切り替え
		if( Sh_Work.mode != Sh_Work.modeTrg ) {
			Sh_Work.mode = Sh_Work.modeTrg;
		}
	}

	// リスト
	itemdraw();

	// 詳細
	detaildraw();									// 詳細表示

	// 矢印
 	touchiconanim();

	// メインメッセージウィンドウ処理
	messagewindowdraw();

	// アイテム選択用カーソルアニメ
	cursoranim();

   	// 登録ボタン点滅アニメ
	regianim();

	// 終了指定
    if (mExitFlg)
    {
        // Data is saved before the fade starts; clearing both flags makes this exit block run
        // once.
        Sh_Work.SH_SaveGlobalData();
        SoundManager.StopBGM(0.5f);
        Global.CameraFade.StartFade(new Color(1, 1, 1, 1), 0.2f, FadeOutDelegate);
        mExitFlg = false;
        mMainFlg = false;
    }
}

//--------------------
// Awake
//--------------------
void Awake() {
	Global.SetTargetFPS();
}

//								---------------
//--------------------------------< 内部処理 >--------------------------------
//								---------------

//-----------------------
// instance handler
//-----------------------
SpriteText getInstantiate()
{
	// Language 0 uses textbase; every other value uses textbaseE.
	switch((int)Global.LanguageType) {
	case 0:
		return Instantiate(textbase) as SpriteText;
	
	case 1:
	default:
		return Instantiate(textbaseE) as SpriteText;
	}
}
} // class
