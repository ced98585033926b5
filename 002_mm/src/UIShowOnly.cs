/*
 * Runs a touch-driven item screen: a scrolling grid of 400 item slots in four columns, five
 * storage boxes per player, a row of nine sort icons, a three-page detail panel and a two-player
 * toggle. Each frame, Update feeds UITouchControl and then runs the update methods, which change
 * shared state: the scroll position mItemsListtop, the drag flags, storebox, mSelItem, and the
 * sort and detail animation counters. Then the draw methods place buttons with SetOffset from that
 * state, so an update must run before its draw in the same frame. The 400 slots share 36 grid
 * buttons and the box icons share 18, so every draw first resets the buttons to zero offset and
 * then places only the ones in use. storebox holds 1-based item numbers, with 0 for an empty box.
 */
using UnityEngine;

using ICSharpCode.SharpZipLib.Zip;

public class UIShowOnly : MonoBehaviour {
	/// <summary>
	/// Update wraps mPage within 0..page_max-1 when the corner buttons are tapped.
	/// </summary>
	private const int	page_max			= 2;	// itemの総ページ（0〜1）

	/// <summary>
	/// Number of frames a grid cell must stay held before it becomes a drag. The press frame sets
	/// the count to 0, each later held frame adds one, and the drag starts on the first held frame
	/// that finds the count at 8.
	/// </summary>
	private const int	cItemOnDrug			= 8;
	/// <summary>
	/// Added to mItemScrollPos each frame during a sort-switch slide. The slide ends once the
	/// position passes 432, so it lasts 9 frames (9 × 50 = 450).
	/// </summary>
	private const float	cItemScrollSpeed	= 50f;
	
	private const int	cSetBoxOnDrug		= 8;

	/// <summary>
	/// The cell pitch is 104 across (92 + 12) and 102 down (92 + 10). itemlistupdatec hard-codes
	/// 104 and 102 in its hit rects, so those numbers must change together with these constants.
	/// </summary>
	private	const float	citem_w		= 92f;		// item幅
	private	const float	citem_h		= 92f;		// item高
	private	const float	citem_sw	= 12f;		// item間スペース幅
	private	const float	citem_sh	= 10f;		// item間スペース高
	private	const float	citeml_top	= 272f;		// 表示リスト左上のy座標
	private	const float	citeml_left_r = 526f;	// 右用表示リスト左上のx座標
	private	const float	citeml_left_l = 16f;	// 左用表示リスト左上のx座標
	private	const int	citemcol	= 4;		// リスト表示列数
	private	const int	citemrow	= 5;		// リスト表示行数

	/// <summary>
	/// Box 0 sits at x 284. Boxes 1–4 sit at cStorebox_ix + cStorebox_sx × (index − 1), which gives
	/// 526, 634, 742 and 850, the same values as itemboxofs.
	/// </summary>
	private	const float cStorebox_fx = 284f;	// 所持武器箱座標（一つ目）
	private	const float cStorebox_y = 86f;		// y座標
	private	const float cStorebox_ix = 526f;	// 所持アイテム箱座標（二つ目）ｘ座標
	private	const float cStorebox_sx = 108f;	// 所持アイテム箱座標　ｘ間隔

	private	const float cArrow_ox = 33.0f;		// 二）のずらし幅ｘ
	private	const float cArrow_oy = 82f;		// 三）のｘ座標

	/// <summary>
	/// Y of the sort icon row. Horizontal flicks count as sort changes only when they start and end
	/// above this y.
	/// </summary>
	private	const int	sorticonH	= 590;
	private	const int	itemboxH	= 86;
	
	public Texture dummytexture;
	public Texture dummytexture_2;
	
	public GUISkin	cskin;
	public UIManager mUIManager;

	// player
	public UIActionBtn playerbtn_neku = null;		// プレイヤー切り替え（ネコ）
	public UIActionBtn playerbtn_shiki = null;		// プレイヤー切り替え（シキ）
	public UIActionBtn plate_neku = null;			// プレイヤー切り替え（ネコ）
	public UIActionBtn plate_shiki = null;			// プレイヤー切り替え（シキ）

	public UIButton		backbutton=null;

	// アイテムボタン
	public UIButton	itm_000 = null;
	public UIButton	itm_001 = null;
	public UIButton	itm_002 = null;
	public UIButton	itm_003 = null;
	public UIButton	itm_004 = null;
	public UIButton	itm_005 = null;
	public UIButton	itm_006 = null;
	public UIButton	itm_007 = null;
	public UIButton	itm_008 = null;
	public UIButton	itm_009 = null;
	public UIButton	itm_010 = null;
	public UIButton	itm_011 = null;
	public UIButton	itm_012 = null;
	public UIButton	itm_013 = null;
	public UIButton	itm_014 = null;
	public UIButton	itm_015 = null;
	public UIButton	itm_016 = null;
	public UIButton	itm_017 = null;
	public UIButton	itm_018 = null;
	public UIButton	itm_019 = null;
	public UIButton	itm_020 = null;
	public UIButton	itm_021 = null;
	public UIButton	itm_022 = null;
	public UIButton	itm_023 = null;
	public UIButton	itm_024 = null;
	public UIButton	itm_025 = null;
	public UIButton	itm_026 = null;
	public UIButton	itm_027 = null;
	public UIButton	itm_028 = null;
	public UIButton	itm_029 = null;
	public UIButton	itm_030 = null;
	public UIButton	itm_031 = null;
	public UIButton	itm_032 = null;
	public UIButton	itm_033 = null;
	public UIButton	itm_034 = null;
	public UIButton	itm_035 = null;
	
	public	UIButton	itm_mesh	= null;

	/// <summary>
	/// Logical item slots, filled in Awake. Each one pairs a shared grid button (index % 36) with a
	/// kind (index % 18).
	/// </summary>
	private cItemBtn[]	items		= new cItemBtn[400];	// item 

	// ソートアイコンリスト
	public	UIButton	sortbtn_all		= null;
	public	UIButton	sortbtn_head	= null;
	public	UIButton	sortbtn_top		= null;
	public	UIButton	sortbtn_btm		= null;
	public	UIButton	sortbtn_over	= null;
	public	UIButton	sortbtn_shoe	= null;
	public	UIButton	sortbtn_acce	= null;
	public	UIButton	sortbtn_food	= null;
	public	UIButton	sortbtn_etc		= null;
	/// <summary>
	/// Left x of each of the nine sort icons, 48 apart. sortupdate hit-tests the whole row as x 520
	/// to 952 (the last icon's x plus 48).
	/// </summary>
	private int[]		sorticonofs = {520, 568, 616, 664, 712, 760, 808, 856, 904};

	// 装備スロット矢印座標
	public	UIButton	com_arr_eq_1	= null;	// 装備スロット矢印１）
	public	UIButton	com_arr_eq_2	= null;	// 装備スロット矢印２）
	public	UIButton	com_arr_eq_3	= null;	// 装備スロット矢印３）
	public	UIButton	com_arr_eq_4	= null;	// 装備スロット矢印４）
	public	UIButton	com_arr_eq_f	= null;	// 装備スロット矢印１）
	public	UIButton	com_arr_rm_1	= null;	// 装備解除スロット矢印１）
	public	UIButton	com_arr_rm_2	= null;	// 装備解除スロット矢印２）
	public	UIButton	com_arr_rm_3	= null;	// 装備解除スロット矢印３）
	public	UIButton	com_arr_rm_4	= null;	// 装備解除スロット矢印４）
	public	UIButton	com_arr_rm_f	= null;	// 装備解除スロット矢印１）
	public	UIButton	com_arr_ng_1	= null;	// 装備不可スロット矢印１）
	public	UIButton	com_arr_ng_2	= null;	// 装備不可スロット矢印２）
	public	UIButton	com_arr_ng_3	= null;	// 装備不可スロット矢印３）
	public	UIButton	com_arr_ng_4	= null;	// 装備不可スロット矢印４）
	public	UIButton	com_arr_ng_f	= null;	// 装備不可スロット矢印１）

	// 所持武器アイコン座標
	public	UIButton	pitm_000	= null;
	public	UIButton	pitm_001	= null;
	public	UIButton	pitm_002	= null;
	public	UIButton	pitm_003	= null;
	public	UIButton	pitm_004	= null;
	public	UIButton	pitm_005	= null;
	public	UIButton	pitm_006	= null;
	public	UIButton	pitm_007	= null;
	public	UIButton	pitm_008	= null;
	public	UIButton	pitm_009	= null;
	public	UIButton	pitm_010	= null;
	public	UIButton	pitm_011	= null;
	public	UIButton	pitm_012	= null;
	public	UIButton	pitm_013	= null;
	public	UIButton	pitm_014	= null;
	public	UIButton	pitm_015	= null;
	public	UIButton	pitm_016	= null;
	public	UIButton	pitm_017	= null;

	// 所持アイテムアイコン座標
	public	UIButton	bitm_000	= null;
	public	UIButton	bitm_001	= null;
	public	UIButton	bitm_002	= null;
	public	UIButton	bitm_003	= null;
	public	UIButton	bitm_004	= null;
	public	UIButton	bitm_005	= null;
	public	UIButton	bitm_006	= null;
	public	UIButton	bitm_007	= null;
	public	UIButton	bitm_008	= null;
	public	UIButton	bitm_009	= null;
	public	UIButton	bitm_010	= null;
	public	UIButton	bitm_011	= null;
	public	UIButton	bitm_012	= null;
	public	UIButton	bitm_013	= null;
	public	UIButton	bitm_014	= null;
	public	UIButton	bitm_015	= null;
	public	UIButton	bitm_016	= null;
	public	UIButton	bitm_017	= null;

	public	UIButton	bitm_mesh	= null;

	// 所持武器ブランド注釈
	public	UIButton	brand_000	= null;
	public	UIButton	brand_001	= null;
	public	UIButton	brand_002	= null;
	public	UIButton	brand_003	= null;
	public	UIButton	brand_004	= null;
	public	UIButton	brand_005	= null;
	public	UIButton	brand_006	= null;
	public	UIButton	brand_007	= null;
	public	UIButton	brand_008	= null;
	public	UIButton	brand_009	= null;
	public	UIButton	brand_010	= null;
	public	UIButton	brand_011	= null;
	public	UIButton	brand_012	= null;

	// イベントパネルボタン
	public	UIButton	panel_001	= null;
	public	UIButton	panel_002	= null;
	public	UIButton	panel_003	= null;
	public	UIButton	panelb_001	= null;
	public	UIButton	panelb_002	= null;
	public	UIButton	panelb_003	= null;

	// 個別情報
	public	SpriteText	ItemNumber	= null;		// アイテム番号


	/// <summary>
	/// Created in Awake and fed each frame at the top of Update. All hit tests read it, and
	/// ResetState consumes a touch so that later checks in the same frame ignore it.
	/// </summary>
	private	UITouchControl	mUITouchControl;
	/// <summary>
	/// Set on the first back tap so that only one fade-out is started.
	/// </summary>
	private	bool			mExitFlag;
	/// <summary>
	/// True from Start until the fade-in ends. While it is set, Update ignores the page buttons.
	/// </summary>
	private	bool			mStartFlag;
	private	int				mPage;
	
	/// <summary>
	/// Selects the second index of storebox, so each player has their own five boxes.
	/// </summary>
	public int mPlayer; // 0: neku, 1: shiki
	/// <summary>
	/// 0 means idle. Values 1..15 are the current frame of the player-switch animation, and the
	/// count is reset to 0 when it reaches 16.
	/// </summary>
	public int mPlayerAnmCount;

	// itembarドラッグ
	private	int		mScrollDir;
	/// <summary>
	/// List scroll in pixels, with rows 102 apart. 10200 is 100 rows of 102, the 400 items in four
	/// columns. The resting range is 0 to 10200 − 306, and overshoot past either end is pulled back
	/// a little each frame.
	/// </summary>
	private	float	mItemsListtop;

	// アイテムドラッグ
	private	bool		mItemOnDrugging;
	private	int			mItemStaycount;
	private	Rect		mItemMovingPosition;
	private	Vector2		mItemActiveOffset;
	
	/// <summary>
	/// Index of the pressed or dragged cell, counted from the first visible cell (mItemTopOffset),
	/// or −1 for none.
	/// </summary>
	private	int			mItemDrugNo;

	/// <summary>
	/// Absolute 0-based index of the focused item. mSelItem is kept at mItemFocusNo + 1 wherever
	/// focus is set from the grid.
	/// </summary>
	private	int			mItemFocusNo;
	
	// ソートアニメ
	private	int			mItemTopOffset;
	/// <summary>
	/// Set when a flick hits a scroll limit. It blocks further flick handling until the bounce-back
	/// returns the list into range.
	/// </summary>
	private	bool		mItemslideover;
	
	// 武器防具ドラッグ
	private	bool		mItemListDrugf;
	private	float		mItemListYofs;
	/// <summary>
	/// Touch y at the start of a list press, with 0 meaning none recorded yet. mItemsListTopBack
	/// holds the scroll position at that moment, so that the drag can set mItemsListtop = back − (y
	/// − start).
	/// </summary>
	private	float		mItemListDrugOfs;
	private	float		mItemsListTopBack;

	// バッグドラッグ用
	private	bool	mSetBoxOnDrugging;
	
	// ソート切替アニメーション用
	private	int	mItemScrollDir;
	private	float	mItemScrollPos;

	// ソート用
	private	int		mSortSelected;
	private	int		mSortSel;
	private	int		mSortSelReq;

	/// <summary>
	/// Never reset; itemboxarrowdraw uses it modulo 16 for the arrow bounce cycle.
	/// </summary>
	private	int		mItemBoxAnimCount;
	/// <summary>
	/// Box (1–4) that is pressed or being dragged, with 0 meaning none.
	/// </summary>
	private	int		mSetBoxDrugNo;
	private	Vector2	mSetBoxActiveOffset;
	private	Rect	mSetBoxMovingPosition;
	private	int		mSetBoxStaycount;
	
	/// <summary>
	/// ±1 during the 16-frame page slide and 0 when idle. mDetailXofs is the finger's horizontal
	/// drag offset, which the slide also starts from.
	/// </summary>
	private	int		mDetailAnimDir;
	private bool	mDetailDrugf;
	private float	mDetailXofs;
	private	int	mDetailActivePage;
	private	int	mDetailAnimCount;
	private float	mDetailDrugOfs;

	/// <summary>
	/// Recomputed every frame by itemboxarrowupdate for the selected item, and read by
	/// itemboxarrowdraw.
	/// </summary>
	private	ItemBoxState[]	iBoxState = new ItemBoxState[5];
	/// <summary>
	/// Indexed as [box, player]. A value n &gt; 0 means item n − 1 is in the box, and 0 means the
	/// box is empty.
	/// </summary>
	private	int[,]			storebox  = new int[5, 2];

	// 所持リスト表示座標
	private int[]	itemboxofs = {284, 526, 634, 742, 850};

	/// <summary>
	/// 1-based selected item. It starts at 1 so that items[mSelItem − 1], read in
	/// itemboxarrowupdate and itemboxupdate, is valid from the first frame.
	/// </summary>
	private int mSelItem = 1;
	
	/// <summary>
	/// Runs when the fade to black ends. It loads the "Debug" level and then removes itself from
	/// the fade-end callbacks.
	/// </summary>
	private void FadeOutDelegate()
	{
		Utility.ChangeLoadLevel("Debug");
		Global.CameraFade.RemoveFadeEndFunction(FadeOutDelegate);
	}
	
	/// <summary>
	/// Runs when the fade-in ends. It enables the page buttons and resets touch state, so a touch
	/// made during the fade does not count afterwards.
	/// </summary>
	private void FadeinDelegate()
	{
		mStartFlag = false;
		mUITouchControl.ResetState();
		Global.CameraFade.RemoveFadeEndFunction( FadeinDelegate );
	}
	
	/// <summary>
	/// Starts the player-switch animation only when none is running, so taps during the animation
	/// are ignored.
	/// </summary>
	private void playerbtndelegate(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP && this.mPlayerAnmCount == 0) {
			this.mPlayerAnmCount = 1;
		}
	}

	/// <summary>
	/// mExitFlag ensures repeated taps start only one fade-out.
	/// </summary>
	private void backbuttondelegate(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP && mExitFlag == false) {
			Global.CameraFade.StartFade(new Color(0f, 0f, 0f, 1.0f), 1.5f, FadeOutDelegate);
			mExitFlag = true;
		}
	}

	/// <summary>
	/// Places up to 24 grid buttons (6 rows of 4), drawn from two rows above the visible top so
	/// that partly scrolled rows are covered. For example, with mItemsListtop = 510 the loop leaves
	/// itop = −204 and lastrow = 12, overctr becomes 8, and mItemTopOffset = 20: five rows of four
	/// are scrolled past.
	/// </summary>
	private void itemdraw() {
		float	oix	= 2.0f;
		float	ofx	= citem_w;
		float	ox	= citem_w + citem_sw;
		float	oy	= -(citem_h + citem_sh);
		float	itop	= -mItemsListtop;
		int	lastrow	= 0;
		int	overctr	= 0;

		// Steps itop up one row (102) at a time until it lies within two rows of the top. lastrow
		// gains 4 item indexes for each row skipped.
		while (itop < oy*2f) {
			itop	-=	oy;
			lastrow	+=	citemcol;
		}

		// overctr counts, in items, the drawn rows that lie above the visible top. It turns
		// lastrow into mItemTopOffset, and it turns a visible-cell index such as mItemDrugNo into
		// a drawn-cell index.
		overctr = (itop<0)?citemcol:0;
		overctr+= (itop<oy)?citemcol:0;

		mItemTopOffset = lastrow + overctr;
		
		
		// Items share 36 buttons, so this loop resets each button many times. Any 24 consecutive
		// indexes land on 24 different buttons, so the placement below does not collide.
		for (int index=0; index<400; ++index) {
			items[index].mBtn.SetOffset(Vector3.zero);
		}
		
		int ictr = 0; int jctr=0;
		if (mItemScrollDir == 0) {
			while (ictr<citemcol*(citemrow + 1) && lastrow + ictr < 400) {
				if ( (mItemOnDrugging == true && mItemDrugNo >= 0 && ictr == mItemDrugNo+overctr) == false ) {
					// x = 92 + column × 104, y = 2 − itop − row × 102, at depth 19.5.
					items[lastrow + ictr].mBtn.SetOffset(new Vector3(ofx + jctr * ox  , oix-itop+(ictr/citemcol)*oy, 19.5f));
					
					items[lastrow + ictr].mBtn.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
				}
				else if (mItemOnDrugging == true && mItemDrugNo >= 0 && ictr == mItemDrugNo+overctr) {
					// The dragged cell follows the touch. Touch coordinates are taken relative to
					// (480, 320) with y flipped and moved by 46, half the 92 cell. They are then
					// divided by 1.5 to match the 1.5 scale set below.
					float	x = mItemMovingPosition.x-480f + 46f;
					float	y = 320f-mItemMovingPosition.y - 46f;
					items[lastrow + ictr].mBtn.SetOffset(new Vector3(x/1.5f, y/1.5f, 18f));

					items[lastrow + ictr].mBtn.transform.localScale = new Vector3(1.5f, 1.5f, 1.0f);
				}
				ictr++;
				jctr++;
				if (jctr >= citemcol)	jctr = 0;
			}
			// set focus mesh
			if (mItemFocusNo >= mItemTopOffset && mItemFocusNo < mItemTopOffset+20 && mItemOnDrugging == false)
			{
				itm_mesh.SetOffset(new Vector3(ofx + ((mItemFocusNo-mItemTopOffset + overctr)%citemcol)*ox, oix-itop+((mItemFocusNo-mItemTopOffset + overctr)/citemcol)*oy, 19.4f));
			}
			else
			{
				itm_mesh.SetOffset(Vector3.zero);
			}
		}
		else {
			// During a sort slide every cell moves sideways by mItemScrollPos in the slide's
			// direction. A second pass below repeats the placement with diff moved 432 toward the
			// other side.
			float	diff = mItemScrollPos * mItemScrollDir;
			while (ictr<citemcol*(citemrow + 1) && lastrow + ictr < 400) {
				if ( (mItemOnDrugging == true && mItemDrugNo >= 0 && ictr == mItemDrugNo+overctr) == false ) {
					items[lastrow + ictr].mBtn.SetOffset(new Vector3(ofx + jctr * ox + diff, oix-itop+(ictr/citemcol)*oy, 19.5f));
					items[lastrow + ictr].mBtn.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
				}
				ictr++;
				jctr++;
				if (jctr >= citemcol)	jctr = 0;
			}
			// set focus mesh
			if (mItemFocusNo >= mItemTopOffset && mItemFocusNo < mItemTopOffset+20 && mItemOnDrugging == false) {
				itm_mesh.SetOffset(new Vector3(ofx + ((mItemFocusNo-mItemTopOffset + overctr)%citemcol)*ox + diff, oix-itop+((mItemFocusNo-mItemTopOffset + overctr)/citemcol)*oy, 19.4f));
			}
			else {
				itm_mesh.SetOffset(Vector3.zero);
			}	
			
			if (diff < 0f) {
				diff += 432f;
			} else {
				diff -= 432f;
			}
			ictr = 0; jctr=0;
			while (ictr<citemcol*(citemrow + 1) && lastrow + ictr < 400) {
				if ( (mItemOnDrugging == true && mItemDrugNo >= 0 && ictr == mItemDrugNo+overctr) == false ) {
					items[lastrow + ictr].mBtn.SetOffset(new Vector3(ofx + jctr * ox + diff, oix-itop+(ictr/citemcol)*oy, 19.5f));
					items[lastrow + ictr].mBtn.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
				}	
				ictr++;
				jctr++;
				if (jctr >= citemcol)	jctr = 0;
			}
			// set focus mesh
			if (mItemFocusNo >= mItemTopOffset && mItemFocusNo < mItemTopOffset+20 && mItemOnDrugging == false) {
				itm_mesh.SetOffset(new Vector3(ofx + ((mItemFocusNo-mItemTopOffset + overctr)%citemcol)*ox + diff, oix-itop+((mItemFocusNo-mItemTopOffset + overctr)/citemcol)*oy, 19.4f));
			}
			else {
				itm_mesh.SetOffset(Vector3.zero);
			}
		}
	}

	/// <summary>
	/// Handles flicking, easing and bouncing the list; dropping a dragged item into a box; dragging
	/// the list with a finger; and detecting a press-and-hold on a cell. It computes mItemTopOffset
	/// the same way as itemdraw.
	/// </summary>
	private void itemlistupdatec()
	{
		float	lpos = -mItemsListtop;
		int	lastrow = 0;
		int	overctr = 0;

		while (lpos < -204f) {
			lpos	+=	102;
			lastrow +=	citemcol;
		}

		overctr = (lpos < 0f)?citemcol:0;
		overctr+= (lpos < -102f)?citemcol:0;

		mItemTopOffset = lastrow + overctr;

		// Three rows. The scroll limit at the far end is 10200 − 306.
		float	oy = 306f;
		
		// Flicks move the list only when no item, list or box drag is active.
		if (mItemOnDrugging == false && mItemListDrugf == false && mSetBoxOnDrugging == false) {
			if ( (mUITouchControl.State == UITouchControl.eTouchState.FLIC_UP) && mItemslideover == false) {
				// Flicks count only when both the start and the current x are in the right half (x
				// > 480), where the list is.
				if (mUITouchControl.StartPosition.x>480f && mUITouchControl.Position.x>480f) {
					mItemsListtop += mUITouchControl.SlideMag;
					if (mItemsListtop > 10200f) {
						mItemsListtop = 10200f;
						mItemslideover = true;
						mScrollDir = 0;
					} else if (mItemsListtop > 10200f-oy) {
						mScrollDir = 0;
					} else {
						mScrollDir = 1;
					}
				}
			} else if  ( (mUITouchControl.State == UITouchControl.eTouchState.FLIC_DOWN) && mItemslideover == false) {
				if (mUITouchControl.StartPosition.x>480f && mUITouchControl.Position.x>480f) {
					mItemsListtop -= mUITouchControl.SlideMag;
					if (mItemsListtop < -oy) {
						mItemsListtop = -oy;
						mScrollDir = 1;
						mItemslideover = true;
					} else if (mItemsListtop < 102f-56f) {
						mScrollDir = 1;
					} else {
						mScrollDir = -1;
					}
				}
			} else {
				// Off a row boundary by at least a pixel: direction 1 moves a quarter of the gap
				// to the next boundary each frame. Example: at 150 the remainder is 48, so it adds
				// 54/4 = 13.5 to reach 163.5. Direction −1 takes a quarter of the remainder away.
				if (mItemsListtop%102f >= 1.0f) {
					switch(mScrollDir) {
					case 1:
						mItemsListtop += (102f-mItemsListtop%102f)/4;
						if (mItemsListtop > 10200f-oy) {
							mScrollDir = 0;
						}
						break;
						
					case -1:
						mItemsListtop -= (mItemsListtop%102f)/4;
						if (mItemsListtop < 102f-56f) {
							mScrollDir = 0;
						}
						break;
						
					// Snaps at once to the nearest boundary (a remainder above 46 rounds up), but
					// only inside the range. Outside the range the list steps 12.75 (102/8) per
					// frame back toward it.
					case 0:
						if (mItemsListtop%102f > 46f) {
							if (mItemsListtop<10200f-oy && mItemsListtop>0f) {
								mItemsListtop += (102f-mItemsListtop%102f);
							}
						}
						else {
							if (mItemsListtop<10200f-oy && mItemsListtop>0f) {
								mItemsListtop -= (mItemsListtop%102f);
							}
						}
						if( mItemsListtop < 0f ) {
							mItemsListtop += 12.75f;
						}
						if( mItemsListtop > 10200f-oy ) {
							mItemsListtop -= 12.75f;
						}
						break;
					}
					
				}
				else if(mItemsListtop < 0f) {
					mItemsListtop += 12.75f;
					if( mItemsListtop >= 0f ) {
						mItemsListtop = 0f;
						mItemslideover = false;
						mUITouchControl.ResetState();
					}
					mScrollDir = 0;
				}
				else if(mItemsListtop > 10200f-oy) {
					mItemsListtop -= 12.75f;
					if( mItemsListtop <= 10200f-oy ) {
						mItemsListtop = 10200f-oy;
						mItemslideover = false;
						mUITouchControl.ResetState();
					}
					mScrollDir = 0;
				}
				else {
					mScrollDir = 0;
					mItemsListtop -= (mItemsListtop%102f);
					if (mItemslideover && mUITouchControl.State == UITouchControl.eTouchState.NONE) {
						mItemslideover = false;
					}
				}
			}
		}
		
		// A drag ends on the frame the touch state returns to NONE. Only a drop with y in the box
		// band (86 to 196) changes a box, and the drag is cleared wherever the drop lands.
		if (mItemOnDrugging == true) {
			if (mUITouchControl.State == UITouchControl.eTouchState.NONE) {
				bool	inBox = false;
				bool	kindInBox = false;

				if (mUITouchControl.Position.y >= cStorebox_y && mUITouchControl.Position.y < 196f) {
					// inBox is set when the dragged item is already in a box; kindInBox is set when a
					// box already holds an item of the same kind.
					for (int index=1; index<5; index++) {
						if (storebox[index, mPlayer] > 0) {
							if (storebox[index, mPlayer] - 1 == mItemTopOffset + mItemDrugNo) {
								inBox = true;
							}
							if (items[storebox[index, mPlayer]-1].mKind == items[mItemTopOffset + mItemDrugNo].mKind) {
								kindInBox = true;
							}
						}
					}
					// For the box under x (width 92): an empty box takes the item only if no boxed
					// item shares its kind, and the item is first cleared from any box that
					// already holds it. A filled box is overwritten only if the item is not
					// already boxed and either its kind is not boxed yet or this box holds that
					// kind. So a drop never adds a second item of a kind already in boxes 1–4.
					for (int index=1; index<5; index++) {
						if (mUITouchControl.Position.x >= cStorebox_ix+cStorebox_sx*(index-1) && mUITouchControl.Position.x < cStorebox_ix+cStorebox_sx*(index-1)+citem_w) {
							if (storebox[index, mPlayer] == 0) {	// ないならば追加
								if (kindInBox == false) {
									for (int i2=1; i2<5; i2++) {
										if (storebox[i2, mPlayer] - 1 == mItemTopOffset + mItemDrugNo) {
											storebox[i2, mPlayer] = 0;
										}
									}
									storebox[index, mPlayer] = mItemTopOffset + mItemDrugNo + 1;
								}
							}
							if (inBox == false && storebox[index, mPlayer] > 0 &&
								(kindInBox == false || items[storebox[index, mPlayer] - 1].mKind == items[mItemTopOffset + mItemDrugNo].mKind)) {
								storebox[index, mPlayer] = mItemTopOffset + mItemDrugNo + 1;
							}
						}
					}
				}
				
				mItemOnDrugging = false;
				mItemDrugNo = -1;
				mUITouchControl.ResetState();
			}
			else {
				// While held, the dragged icon follows the finger, keeping the grab point captured
				// at drag start.
				mItemMovingPosition.x = mUITouchControl.Position.x-mItemActiveOffset.x;
				mItemMovingPosition.y = mUITouchControl.Position.y-mItemActiveOffset.y;
			}
		} else if (mItemListDrugf == true) {
			if (!mUITouchControl.isInSideRect(new Rect(512f, 246f, 448f, 344f))) {
				mItemListYofs	= mUITouchControl.Position.y-mItemListDrugOfs;
				mItemsListtop	= mItemsListTopBack-mItemListYofs;
				if (mItemListYofs > 0) {
					mScrollDir = -1;
				} else {
					mScrollDir = 1;
				}

				mItemListYofs = 0f;
				mItemListDrugOfs = 0f;
				mItemListDrugf = false;
				mUITouchControl.ResetState();
				mItemsListTopBack=0f;
			} else {
				mItemListYofs	= mUITouchControl.Position.y-mItemListDrugOfs;
				mItemsListtop	= mItemsListTopBack-mItemListYofs;
			}
		} else {
			// Hold detection covers iy = 0, 4 and 8, so only the first 12 visible cells (three
			// rows) are hit-tested. Their rects are at x 526 + 104 × ix and y 272 + 102 × row.
			float	lx	= citeml_left_r;
			if ( mSetBoxOnDrugging == false) {
				for (int iy=0; iy<12; iy+=citemcol) {
					for (int ix=0; ix<citemcol; ix++) {
						// The candidate cell counts held frames. Moving off it clears the
						// candidate and the count.
						if (mItemDrugNo == iy+ix) {
							if (mUITouchControl.isActiveRect(new Rect(lx+104*ix, citeml_top+102*(iy/citemcol), citem_w, citem_h))) {
								if (mItemStaycount >= cItemOnDrug && mItemTopOffset + mItemDrugNo < 400) {
									mItemOnDrugging = true;
									mItemStaycount	= 0;
									mItemMovingPosition= new Rect(lx+104*ix, citeml_top+102*(iy/citemcol), citem_w, citem_h);
									mItemActiveOffset.x = mUITouchControl.Position.x-mItemMovingPosition.x;
									mItemActiveOffset.y = mUITouchControl.Position.y-mItemMovingPosition.y;

									mItemFocusNo = mItemTopOffset + mItemDrugNo;
									mSelItem = mItemFocusNo + 1;
								}
								else {
									mItemStaycount++;
								}
							}
							else {
								mItemDrugNo = -1;
								mItemStaycount = 0;
							}
						}
						else {
							// A new press on a cell makes it the candidate. A completed tap on a
							// cell focuses that item if its absolute index is below 400.
							if (mUITouchControl.isTouchOnRect(new Rect(lx+104*ix, citeml_top+102*(iy/citemcol), citem_w, citem_h))) {
								mItemDrugNo = iy+ix;
								mItemStaycount = 0;
							}
							if (mUITouchControl.isClickRect(new Rect(lx+104*ix, citeml_top+102*(iy/citemcol), citem_w, citem_h))
								&& mUITouchControl.isActiveRect(new Rect(lx+104*ix, citeml_top+102*(iy/citemcol), citem_w, citem_h)) == false) {
								if (mItemTopOffset + iy + ix < 400) {
									mItemFocusNo = mItemTopOffset + iy + ix;
									mSelItem = mItemFocusNo + 1;
								}

								mUITouchControl.ResetState();
							}

						}
					}
				}
				
				// With no item drag, the first frame of a press in the list area records y and the
				// scroll position. A later frame with a different y and a SlideMag below 2 becomes
				// a list drag. Faster moves are left to the flick handling.
				if (!mItemOnDrugging) {
					if (mUITouchControl.isActiveRect(new Rect(512f, 246f, 448f, 344f))) {
						if (mItemListDrugOfs == 0f) {
							mItemsListTopBack = mItemsListtop;
							mItemListDrugOfs = mUITouchControl.Position.y;
							mItemListYofs = 0f;
						} else if (mItemListDrugOfs != mUITouchControl.Position.y && mUITouchControl.SlideMag < 2.0f) {
							mItemListDrugf = true;
							mItemListYofs	= mUITouchControl.Position.y-mItemListDrugOfs;
						}
					} else {
						mItemListDrugOfs = 0f;
					}
				}
			}
		}
	}
	/// <summary>
	/// Hit-tests the icon row as one rect 432 wide, picks the icon under the finger while it is
	/// pressed, and hands that icon to mSortSelReq on release. It also turns horizontal flicks over
	/// the list into sort steps, then starts and advances the sideways slide.
	/// </summary>
	private void sortupdate () {
		// Here and throughout the file, isClickRect together with a false isActiveRect is the test
		// for a completed tap on a rect. A press still in progress takes the final branch.
		if (mUITouchControl.isClickRect(new Rect(sorticonofs[0], sorticonH, sorticonofs[8]+48-sorticonofs[0], 50f)) == false) {
			mSortSelected = -1;
		}
		else if (mUITouchControl.isActiveRect(new Rect(sorticonofs[0], sorticonH, sorticonofs[8]+48-sorticonofs[0], 50f)) == false) {
			mSortSelReq = mSortSelected;
			mSortSelected = -1;
			mUITouchControl.ResetState();
		}
		else {
			for (int index=0; index<9; ++index) {
				if (mUITouchControl.isActiveRect(new Rect(sorticonofs[index], sorticonH, 48f, 50f)) == true) {
					mSortSelected = index;
					mUITouchControl.ResetState2();
				}
			}
		}
		
		// A left flick steps the sort forward and a right flick steps it back, wrapping within
		// 0..8, for example 8 → 0 and 0 → 8.
		if (!mItemOnDrugging && !mItemListDrugf && !mSetBoxOnDrugging) {
			if (mUITouchControl.State == UITouchControl.eTouchState.FLIC_LEFT 
				&& mUITouchControl.StartPosition.x>480f && mUITouchControl.Position.x>480f
				&& mUITouchControl.StartPosition.y<sorticonH && mUITouchControl.Position.y<sorticonH) {
				mSortSelReq = mSortSel+1;
				if (mSortSelReq > 8) {
					mSortSelReq = 0;
				}
				mUITouchControl.ResetState();
			}
			if (mUITouchControl.State == UITouchControl.eTouchState.FLIC_RIGHT 
				&& mUITouchControl.StartPosition.x>480f && mUITouchControl.Position.x>480f
				&& mUITouchControl.StartPosition.y<sorticonH && mUITouchControl.Position.y<sorticonH) {
				mSortSelReq = mSortSel-1;
				if (mSortSelReq < 0) {
					mSortSelReq = 8;
				}
				mUITouchControl.ResetState();
			}
		}

		// A lower requested index slides the grid right (+1), and a higher one slides it left
		// (−1).
		if (mSortSelReq != mSortSel) {
			if (mSortSelReq < mSortSel) {
				mItemScrollDir = 1;
			} else {	// mSortSelReq > mSortSel
				mItemScrollDir = -1;
			}
			mSortSel = mSortSelReq;
		}
		// Runs the slide for 9 frames, then resets it, ready for the next change.
		if (mItemScrollDir != 0) {
			mItemScrollPos += cItemScrollSpeed;
			if (mItemScrollPos > 432f ) {
				mItemScrollDir = 0;
				mItemScrollPos = 0f;
			}
		}
	}

	/// <summary>
	/// Sets each box's arrow state for the selected item. Box 0 is EQUIPABLE if it is empty and the
	/// item is food, NOTACCESS if the item is not food, and NONE if it is food and the box is
	/// filled. For boxes 1–4, if no boxed item shares the selected item's kind, all are EQUIPABLE.
	/// Otherwise empty boxes and boxes of other kinds are NOTACCESS, the box holding the item is
	/// REMOVABLE, and boxes of the same kind are EQUIPABLE. mSelItem must be in 1..400.
	/// </summary>
	private void  itemboxarrowupdate() {
		bool kindInBox = false;
		
		if (storebox[0, mPlayer] == 0 && items[mSelItem-1].mKind == ItemKind.IK_food) {
			iBoxState[0] = ItemBoxState.EQUIPABLE;
		} else if (items[mSelItem-1].mKind != ItemKind.IK_food) {
			iBoxState[0] = ItemBoxState.NOTACCESS;
		} else {
			iBoxState[0] = ItemBoxState.NONE;
		}

		for (int index=1; index<5; ++index) {
			if (storebox[index, mPlayer] > 0 && items[storebox[index, mPlayer]-1].mKind == items[mSelItem-1].mKind) {
				kindInBox = true;
			}
		}
		
		if (kindInBox == false) {
			for (int index=1; index<5; ++index) {
				iBoxState[index] = ItemBoxState.EQUIPABLE;
			}
		} else {
			for (int index=1; index<5; ++index) {
				if (storebox[index, mPlayer] == 0) {
					iBoxState[index] = ItemBoxState.NOTACCESS;
				} else if (storebox[index, mPlayer] == mSelItem) {
					iBoxState[index] = ItemBoxState.REMOVABLE;
				} else if (
						 items[storebox[index, mPlayer]-1].mKind == items[mSelItem-1].mKind) {
					iBoxState[index] = ItemBoxState.EQUIPABLE;
				} else {
					iBoxState[index] = ItemBoxState.NOTACCESS;
				}
			}
		}
	}

	/// <summary>
	/// Shows one of three arrow buttons per box according to its state and clears the other two.
	/// States other than the three handled ones clear all three.
	/// </summary>
	private void  itemboxarrowdraw() {
		UIButton[]	Arrow_eq = {com_arr_eq_f, com_arr_eq_1, com_arr_eq_2, com_arr_eq_3, com_arr_eq_4};
		UIButton[]	Arrow_ng = {com_arr_ng_f, com_arr_ng_1, com_arr_ng_2, com_arr_ng_3, com_arr_ng_4};
		UIButton[]	Arrow_rm = {com_arr_rm_f, com_arr_rm_1, com_arr_rm_2, com_arr_rm_3, com_arr_rm_4};

		int[]	bounce= {0, -2, -4, -6, -6, -4, -2, 0};
		float[]	scale= {1f, 1.1f, 1.2f, 1.3f, 1.3f, 1.2f, 1.1f, 1.0f};

		// The count modulo 16, halved, gives eight steps of two frames each. Example: at 7 the
		// step is 3, so the arrow is raised 6 and scaled to 1.3.
		int btc	= mItemBoxAnimCount % 16;

		for (int index=0; index<5; ++index) {
			switch(iBoxState[index]) {
			case ItemBoxState.EQUIPABLE:
			        Arrow_eq[index].SetOffset(new Vector3(0f, -bounce[btc/2], 18.8f));
				Arrow_eq[index].transform.localScale = new Vector3(scale[btc/2], scale[btc/2], 1f);
	
				Arrow_ng[index].SetOffset(Vector3.zero);
				Arrow_rm[index].SetOffset(Vector3.zero);
				break;
			case ItemBoxState.REMOVABLE:
				Arrow_eq[index].SetOffset(Vector3.zero);
				Arrow_ng[index].SetOffset(Vector3.zero);
			        Arrow_rm[index].SetOffset(new Vector3(0f, -bounce[btc/2], 18.8f));
				Arrow_rm[index].transform.localScale = new Vector3(scale[btc/2], scale[btc/2], 1f);
				break;
			case ItemBoxState.NOTACCESS:
				Arrow_eq[index].SetOffset(Vector3.zero);
			        Arrow_ng[index].SetOffset(new Vector3(0f, 0f, 18.8f));
				Arrow_rm[index].SetOffset(Vector3.zero);
				break;
			default:
				Arrow_eq[index].SetOffset(Vector3.zero);
				Arrow_ng[index].SetOffset(Vector3.zero);
				Arrow_rm[index].SetOffset(Vector3.zero);
				break;
			}
		}
		++mItemBoxAnimCount;
	}

	/// <summary>
	/// Box icons share 18 buttons, chosen by (item − 1) % 18, so item 25 uses bitm_006. An icon
	/// sits at x itemboxofs − 480 + 46, y 188, unless that box is being dragged.
	/// </summary>
	private void itemboxdraw() {
		UIButton[]	itembuttons = {bitm_000, bitm_001, bitm_002, bitm_003, bitm_004, bitm_005, bitm_006, bitm_007, bitm_008, bitm_009,
				  bitm_010, bitm_011, bitm_012, bitm_013, bitm_014, bitm_015, bitm_016, bitm_017
		};
		for (int index=0; index<18; ++index) {
			itembuttons[index].SetOffset(Vector3.zero);
			itembuttons[index].transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		}
		
		// MESH
		bitm_mesh.SetOffset(Vector3.zero);
		
		// ボタン表示
		for (int index=0; index<5; ++index) {
			if (storebox[index, mPlayer] != 0) {	// 武器セットしている
				int	iconIndex = (storebox[index, mPlayer]-1) % 18;
				if (mSetBoxOnDrugging == true && mSetBoxDrugNo == index) {	// ドラッグ中項目
					float	x = mSetBoxMovingPosition.x-480f+46f;
					float	y = 320f-mSetBoxMovingPosition.y-46f;
					
					itembuttons[iconIndex].SetOffset(new Vector3(x/1.5f, y/1.5f, 18f));
				
					itembuttons[iconIndex].transform.localScale = new Vector3(1.5f, 1.5f, 1.0f);
				}	
				else {
					itembuttons[iconIndex].SetOffset(new Vector3(itemboxofs[index]-480+46f, 188f, 19f));
					if (storebox[index, mPlayer] == mSelItem) {
						bitm_mesh.SetOffset(new Vector3(itemboxofs[index]-480+46f, 188f, 18.9f));
					}
				}
			}
		}
	}
	
	/// <summary>
	/// A tap on a filled box makes its item the selected one. Boxes 1–4 switch the selection only
	/// when their item's kind differs from the selected item's. It then handles releasing and
	/// detecting box drags.
	/// </summary>
	private void itemboxupdate() {
		if (storebox[0, mPlayer] != 0) {
			if (storebox[0, mPlayer] != mSelItem - 1) {
				if (mUITouchControl.isClickRect(new Rect(cStorebox_fx, cStorebox_y, citem_w, citem_h))
					&& mUITouchControl.isActiveRect(new Rect(cStorebox_fx, cStorebox_y, citem_w, citem_h)) == false) {
					mSelItem = storebox[0, mPlayer];
					mItemFocusNo = mSelItem-1;

					mUITouchControl.ResetState();
				}
			}
		}
		for (int index=1; index<5; ++index) {
			if (storebox[index, mPlayer] != 0 
				&& storebox[index, mPlayer] != mSelItem - 1 
				&& items[storebox[index, mPlayer]-1].mKind != items[mSelItem-1].mKind) {
					if (mUITouchControl.isClickRect(new Rect(cStorebox_ix+cStorebox_sx*(index-1), cStorebox_y, citem_w, citem_h))
					    && mUITouchControl.isActiveRect(new Rect(cStorebox_ix+cStorebox_sx*(index-1), cStorebox_y, citem_w, citem_h)) == false) {
					mSelItem = storebox[index, mPlayer];
					mItemFocusNo = mSelItem-1;
				}
			}
		}
		// Consumes a completed tap on box 0 so it does not reach later checks.
		if (storebox[0, mPlayer] != 0) {
			if (mUITouchControl.isClickRect(new Rect(cStorebox_fx, cStorebox_y, citem_w, citem_h))
				&& mUITouchControl.isActiveRect(new Rect(cStorebox_fx, cStorebox_y, citem_w, citem_h)) == false) {
							mUITouchControl.ResetState();
						}
		}
		
		// On release, a drop below y 246 (the list area) empties the dragged box. A drop in the
		// band 86–178 over a box swaps the two boxes' contents, and a drop on the box itself
		// leaves it unchanged.
		if (mSetBoxOnDrugging) {
			if (mUITouchControl.State == UITouchControl.eTouchState.NONE) {
				if (mUITouchControl.Position.y > 246f) {
					// remove item
					storebox[mSetBoxDrugNo, mPlayer] = 0;
				} else if (mUITouchControl.Position.y >= cStorebox_y && mUITouchControl.Position.y < 178f) {
					for (int index=1; index<5; ++index) {
						if (mUITouchControl.Position.x >= cStorebox_ix+cStorebox_sx*(index-1) && mUITouchControl.Position.x < cStorebox_ix+cStorebox_sx*(index-1)+citem_w) {
							int tmp			= storebox[index, mPlayer];
							storebox[index, mPlayer]	= storebox[mSetBoxDrugNo, mPlayer];
							storebox[mSetBoxDrugNo, mPlayer]	= tmp;
						}
					}
				}

				mSetBoxDrugNo = 0;
				mSetBoxOnDrugging = false;
				mUITouchControl.ResetState();
			}
			else {
				mSetBoxMovingPosition.x = mUITouchControl.Position.x - mSetBoxActiveOffset.x;
				mSetBoxMovingPosition.y = mUITouchControl.Position.y - mSetBoxActiveOffset.y;
			}
		}
		else if (mItemOnDrugging == false) {
			for (int index=1; index<5; ++index) {
				if (storebox[index, mPlayer] != 0) {
					if (index == mSetBoxDrugNo) {
						if (mUITouchControl.isActiveRect(new Rect(cStorebox_ix+cStorebox_sx*(index-1), cStorebox_y, citem_w, citem_h))) {
							if (mSetBoxStaycount >= cSetBoxOnDrug) {
								mSetBoxOnDrugging = true;
								mSetBoxStaycount	= 0;
								mSetBoxMovingPosition = new Rect(cStorebox_ix+cStorebox_sx*(index-1), cStorebox_y, citem_w, citem_h);
								mSetBoxActiveOffset.x = mUITouchControl.Position.x-mSetBoxMovingPosition.x;
								mSetBoxActiveOffset.y = mUITouchControl.Position.y-mSetBoxMovingPosition.y;
							}
							else {
								mSetBoxStaycount++;
							}
						}
						else {
							mSetBoxDrugNo = 0;
							mSetBoxStaycount = 0;
						}
					}
					else if (mUITouchControl.isActiveRect(new Rect(cStorebox_ix+cStorebox_sx*(index-1), cStorebox_y, citem_w, citem_h))) {
						mSetBoxDrugNo		= index;
						mSetBoxStaycount	= 0;
						
						mSelItem = storebox[index, mPlayer];
						mItemFocusNo = mSelItem-1;
					}

					if (mUITouchControl.isClickRect(new Rect(cStorebox_ix+cStorebox_sx*(index-1), cStorebox_y, citem_w, citem_h)) 
						&& mUITouchControl.isActiveRect(new Rect(cStorebox_ix+cStorebox_sx*(index-1), cStorebox_y, citem_w, citem_h)) == false) {
						mUITouchControl.ResetState();
					}
				}
			}
		}
	}

	/// <summary>
	/// Panels are 512 wide and move in a ring of three. During a finger drag, the neighbour on the
	/// side being revealed sits 512 away. During the slide, both panels move by xp = count × dx /
	/// 16, where dx is the distance left from the release point. Example: a release at −100 in
	/// direction 1 gives dx = 412; at count 8, xp = 206, so the active panel is at −306 and the
	/// next is at 106.
	/// </summary>
	private void detailpaneldraw() {
		UIButton[]	panel = {panel_001, panel_002, panel_003};
		UIButton[]	panelb = {panelb_001, panelb_002, panelb_003};

		int sidePage;

		for (int index=0; index<3; ++index) {
			panel[index].SetOffset(Vector3.zero);
			panelb[index].SetOffset(Vector3.zero);
		}

		if (mDetailAnimDir == 0) {
			if (mDetailDrugf) {
				if ( mDetailXofs >= 0 ) {
					sidePage = mDetailActivePage - 1;
					if (sidePage < 0) sidePage = 2;
					panel[sidePage].SetOffset(new Vector3(mDetailXofs-512f, 0f, 18f));
					panel[mDetailActivePage].SetOffset(new Vector3(mDetailXofs, 0f, 18f));
				} else {
					sidePage = mDetailActivePage + 1;
					if (sidePage > 2) sidePage = 0;
					panel[mDetailActivePage].SetOffset(new Vector3(mDetailXofs, 0f, 18f));
					panel[sidePage].SetOffset(new Vector3(512f+mDetailXofs, 0f, 18f));
				}
			} else {
				panel[mDetailActivePage].SetOffset(new Vector3(0f, 0f, 18f));
			}
		} else {
			float	dx;
			if( mDetailXofs < 0 ) {
				dx = 512f+mDetailXofs;
			} else {
				dx = 512f-mDetailXofs;
			}
			
			float	xp = mDetailAnimCount * dx/16f;
			if (mDetailAnimDir == 1) {
				sidePage = mDetailActivePage + 1;
				if (sidePage > 2) sidePage = 0;
				panel[mDetailActivePage].SetOffset(new Vector3(mDetailXofs - xp, 0f, 18f));
				panel[sidePage].SetOffset(new Vector3(512f+mDetailXofs-xp, 0f, 18f));
			} else if (mDetailAnimDir == -1) {
				sidePage = mDetailActivePage - 1;
				if (sidePage < 0) sidePage = 2;
				panel[sidePage].SetOffset(new Vector3(-512f+mDetailXofs+xp, 0f, 18f));
				panel[mDetailActivePage].SetOffset(new Vector3(mDetailXofs+xp, 0f, 18f));
			}
		}
		
		panelb[mDetailActivePage].SetOffset(new Vector3(0f, 0f, 18f));
	}

	/// <summary>
	/// A slide lasts 16 frames, then moves the active page by ±1, wrapping within 0..2. No input is
	/// read during a slide.
	/// </summary>
	private void detailpanelupdate() {
		if (mDetailAnimDir != 0) {
			++mDetailAnimCount;
			if( mDetailAnimCount >= 16 ) {
				if (mDetailAnimDir == 1) {
					++mDetailActivePage;
					if (mDetailActivePage > 2) mDetailActivePage = 0;
				} else if (mDetailAnimDir == -1) {
					--mDetailActivePage;
					if (mDetailActivePage < 0) mDetailActivePage = 2;
				}
				mDetailAnimDir = 0;
				mDetailAnimCount = 0;
			}
		} else {
			// The three tabs at x 192, 235 and 278 (43 wide, y 592) pick pages 0, 1 and 2. Each
			// starts a one-step slide in whichever direction reaches the tab's page from the
			// current one, wrapping round the ring. A tap on the tab of the current page starts no
			// slide but still consumes the touch.
			if (mUITouchControl.isClickRect(new Rect(192f, 592f, 43f, 48f)) 
				&& mUITouchControl.isActiveRect(new Rect(192f, 592f, 43f, 48f)) == false) {
				if (mDetailActivePage == 1) {
					mDetailAnimDir = -1;
				} else if (mDetailActivePage == 2) {
					mDetailAnimDir = 1;
				}
				mUITouchControl.ResetState();
			}		
			if (mUITouchControl.isClickRect(new Rect(235f, 592f, 43f, 48f)) 
				&& mUITouchControl.isActiveRect(new Rect(235f, 592f, 43f, 48f)) == false) {
				if (mDetailActivePage == 0) {
					mDetailAnimDir = 1;
				} else if (mDetailActivePage == 2) {
					mDetailAnimDir = -1;
				}
				mUITouchControl.ResetState();
			}		
			if (mUITouchControl.isClickRect(new Rect(278f, 592f, 43f, 48f)) 
				&& mUITouchControl.isActiveRect(new Rect(278f, 592f, 43f, 48f)) == false) {
				if (mDetailActivePage == 0) {
					mDetailAnimDir = -1;
				} else if (mDetailActivePage == 1) {
					mDetailAnimDir = 1;
				}
				mUITouchControl.ResetState();
			}		

			// A press in the panel area records x and starts a finger drag. Leaving the area ends
			// the drag: a positive offset slides to the previous page, otherwise to the next.
			if (mDetailDrugf) {
				if( mUITouchControl.isInSideRect(new Rect(0f, 360f, 512, 230))) {
					mDetailXofs = mUITouchControl.Position.x-mDetailDrugOfs;
				} else {
					if( mDetailXofs > 0 ) {
						mDetailAnimDir = -1;
					} else {
						mDetailAnimDir = 1;
					}
					mUITouchControl.ResetState();
					mDetailDrugf = false;
				}
			} else {
				if( mUITouchControl.isActiveRect(new Rect(0f, 360f, 512f, 230f) ) ) {
					mDetailDrugOfs = mUITouchControl.Position.x;
					mDetailXofs    = 0f;
					mDetailDrugf = true;
				}
			}
		}

	}

	/// <summary>
	/// Builds the 400 item slots. Each uses button index % 36 and kind index % 18, and the kind
	/// table cycles in threes through head, upper, down, set, leg and acce. Example: item 40 gets
	/// itm_004 and kind IK_upper.
	/// </summary>
	private void Awake()
	{
		UIButton[]	itembuttons = {itm_000, itm_001, itm_002, itm_003, itm_004, itm_005, itm_006, itm_007, itm_008, itm_009,
				  itm_010, itm_011, itm_012, itm_013, itm_014, itm_015, itm_016, itm_017, itm_018, itm_019, itm_020, itm_021,
				  itm_022, itm_023, itm_024, itm_025, itm_026, itm_027, itm_028, itm_029, itm_030, itm_031, itm_032, itm_033,
				  itm_034, itm_035
		};

		ItemKind[]	mKindtable = {ItemKind.IK_head,  ItemKind.IK_head,  ItemKind.IK_head,
					  ItemKind.IK_upper, ItemKind.IK_upper, ItemKind.IK_upper,
					  ItemKind.IK_down,  ItemKind.IK_down,  ItemKind.IK_down,
					  ItemKind.IK_set,   ItemKind.IK_set,   ItemKind.IK_set,
					  ItemKind.IK_leg,   ItemKind.IK_leg,   ItemKind.IK_leg,
					  ItemKind.IK_acce,  ItemKind.IK_acce,  ItemKind.IK_acce
		};

		mUITouchControl = new UITouchControl();
		
		mPlayer = 0;
		this.mPlayerAnmCount = 0;

		for (int index=0; index<400; ++index) {
			items[index] = new cItemBtn();
			items[index].mBtn = itembuttons[index%36];
			items[index].mKind= mKindtable[index%18];
		}
		
		for (int index=0; index<5; ++index) {
			iBoxState[index] = ItemBoxState.NONE;
		}
	}

	// Use this for initialization
	private void Start()
	{
		// Starts a 1.5-second fade that calls FadeinDelegate when it ends. The input delegates are
		// registered only in GUIMoveH mode, which is the only mode that runs the item screen
		// logic.
		Global.CameraFade.StartFade(new Color(1.0f, 1.0f, 1.0f, 0f), 1.5f, FadeinDelegate);
		mUITouchControl.Start();
		mStartFlag = true;
		
		if (Global.GUIMoveH == true) {
			this.playerbtn_neku.AddInputDelegate(playerbtndelegate);
			this.playerbtn_shiki.AddInputDelegate(playerbtndelegate);
			this.backbutton.AddInputDelegate(backbuttondelegate);
		}
	}

	// Update is called once per frame
	private void Update()
	{
		// With GUIMoveH off, only the four corner rects run, stepping mPage with wrap-around. With
		// it on, the full item screen runs.
		mUITouchControl.Update();
		if (Global.GUIMoveH == false) {
			if (!mStartFlag) {
			
			 	// left button
			 	if (mUITouchControl.isClickRect(new Rect(1f, 1f, 16f, 16f)) 
				    && mUITouchControl.isActiveRect(new Rect(1f, 1f, 16f, 16f)) == false) {
			 		mPage--;
					if (mPage < 0) {
						mPage = page_max-1;
					}
			 		mUITouchControl.ResetState();
			 	}
				
				if (mUITouchControl.isClickRect(new Rect(0f, 624f, 16f, 16f)) 
				    && mUITouchControl.isActiveRect(new Rect(0f, 624f, 16f, 16f)) == false) {
					mPage--;
					if (mPage < 0) {
						mPage = page_max-1;
					}
					mUITouchControl.ResetState();
				}
				
				// right button
				if (mUITouchControl.isClickRect(new Rect(944f, 0f, 16f, 16f)) 
				    && mUITouchControl.isActiveRect(new Rect(944, 0f, 16f, 16f)) == false) {
			 		mPage++;
					if (mPage >= page_max) {
						mPage = 0;
					}
			 		mUITouchControl.ResetState();
			 	}
				
				if (mUITouchControl.isClickRect(new Rect(944f, 624f, 16f, 16f)) 
				    && mUITouchControl.isActiveRect(new Rect(944f, 624f, 16f, 16f)) == false) {
			 		mPage++;
					if (mPage >= page_max) {
						mPage = 0;
					}
			 		mUITouchControl.ResetState();
			 	}
			}
		} else {
			// Frames 1–15 read each table at count − 1; the shiki button reads zanm and the z
			// offset mirrored (16 − count). At 16, mPlayer flips and the buttons and plates are
			// set to their resting offsets and colours.
			if (this.mPlayerAnmCount > 0) {
				int[]   a1anm = { -3, -7, 	-11, -15, -18, -22, -26, -30, -22, -15, -7, 0, 8, 15, 23, 30};
				int[]   b1anm = { 33, 37, 	41,  45,  48,  56,  60,   52,  45,  37, 30, 22, 15, 7,  0};
				int[]   zanm  = {  0,  1,    2,    3,   3,   4,   5,    6,   6,   7, 8,  9, 9, 10, 11, 12};
				float[] a1a   = {0.9375f, 0.875f, 0.8125f, 0.75f, 0.6875f, 0.625f, 0.5625f, 0.5f, 0.4375f, 0.375f, 0.3125f, 0.25f, 0.1875f, 0.125f, 0.0625f, 0f};
				float[] b1a   = {0.0625f, 0.125f, 0.1875f, 0.25f, 0.3125f, 0.375f, 0.4375f, 0.5f, 0.5625f, 0.625f, 0.6875f, 0.75f, 0.8125f, 0.875f, 0.9375f, 1.0f};
				float[] mpa   = { 0.5f,    0.5f,    0.5f,   0.5f,  0.5f,    0.5f,   0.5f,    0.5f, 0.5f,    0.5f,   0.5f,    0.5f,  0.5f,    0.5f,   0.5f,    0.5f   };
				if (this.mPlayerAnmCount < 16) {
					if (this.mPlayer == 0) {
						this.playerbtn_neku.SetOffset (new Vector3(a1anm[this.mPlayerAnmCount - 1], zanm [this.mPlayerAnmCount - 1], 1.0f * this.mPlayerAnmCount / 16f));
						this.playerbtn_shiki.SetOffset(new Vector3(b1anm[this.mPlayerAnmCount - 1], zanm [16 - this.mPlayerAnmCount], 1.0f * (16 - this.mPlayerAnmCount) / 16f));
						this.plate_neku.SetColor (new Color(mpa[this.mPlayerAnmCount - 1], mpa[this.mPlayerAnmCount - 1], mpa[this.mPlayerAnmCount - 1], a1a[this.mPlayerAnmCount - 1]));
						this.plate_shiki.SetColor(new Color(mpa[this.mPlayerAnmCount - 1], mpa[this.mPlayerAnmCount - 1], mpa[this.mPlayerAnmCount - 1], b1a[this.mPlayerAnmCount - 1]));
					} else {
						this.playerbtn_neku.SetOffset (new Vector3(b1anm[this.mPlayerAnmCount - 1], zanm [16 - this.mPlayerAnmCount], 1.0f * (16 - this.mPlayerAnmCount) / 16f));
						this.playerbtn_shiki.SetOffset(new Vector3(a1anm[this.mPlayerAnmCount - 1], zanm [this.mPlayerAnmCount - 1], 1.0f * this.mPlayerAnmCount / 16f));
						this.plate_neku.SetColor (new Color(mpa[this.mPlayerAnmCount - 1], mpa[this.mPlayerAnmCount - 1], mpa[this.mPlayerAnmCount - 1], b1a[this.mPlayerAnmCount - 1]));
						this.plate_shiki.SetColor(new Color(mpa[this.mPlayerAnmCount - 1], mpa[this.mPlayerAnmCount - 1], mpa[this.mPlayerAnmCount - 1], a1a[this.mPlayerAnmCount - 1]));
					}
				}
				++this.mPlayerAnmCount;
				if (this.mPlayerAnmCount >= 16) {
					if (this.mPlayer == 0) {
						this.mPlayer = 1;
						this.playerbtn_neku.SetOffset (new Vector3(30, -12, 1.0f));
						this.playerbtn_shiki.SetOffset(new Vector3(0, 0, 0.0f));
						this.plate_neku.SetOffset (new Vector3(0, 0, 0.5f));
						this.plate_shiki.SetOffset(new Vector3(0, 0, 0.0f));
						this.plate_neku.SetColor (new Color(0.5f, 0.5f, 0.5f, 1));
						this.plate_shiki.SetColor(new Color(0.5f, 0.5f, 0.5f, 1));
					} else {
						this.mPlayer = 0;
						this.playerbtn_neku.SetOffset (new Vector3(0, 0, 0.0f));
						this.playerbtn_shiki.SetOffset(new Vector3(30, -12, 1.0f));
						this.plate_neku.SetOffset (new Vector3(0, 0, 0.0f));
						this.plate_shiki.SetOffset(new Vector3(0, 0, 0.5f));
						this.plate_neku.SetColor (new Color(0.5f, 0.5f, 0.5f, 1));
						this.plate_shiki.SetColor(new Color(0.5f, 0.5f, 0.5f, 1));
					}
					this.mPlayerAnmCount = 0;
				}
			}
		
			UIButton[]	sortbtns = {sortbtn_all, sortbtn_head, sortbtn_top, sortbtn_btm, sortbtn_over, sortbtn_shoe, sortbtn_acce, sortbtn_food, sortbtn_etc};
			float	sortbtnex = 1.7f;
			for (int index=0; index<9; ++index) {
				sortbtns[index].SetOffset(Vector3.zero);
			}
			
			// The pressed icon grows to 1.7 and is raised by 50 × 1.7 / 2 − 50 / 1.7, about 13.1.
			// Otherwise the current sort's icon is shown at normal size.
			if (mSortSelected >= 0 && mSortSelected < 9) {
				sortbtns[mSortSelected].transform.localScale = new Vector3(sortbtnex, sortbtnex, 1f);
				sortbtns[mSortSelected].SetOffset(new Vector3(0f, 50f*sortbtnex/2 - 50f/sortbtnex, 18f));
			}
			else if (mSortSel >= 0 && mSortSel < 9) {
				sortbtns[mSortSel].transform.localScale = new Vector3(1f, 1f, 1f);
				sortbtns[mSortSel].SetOffset(new Vector3(0f, 0f, 18f));
			}
		
			// The update methods must come before the draw methods. itemlistupdatec refreshes
			// mItemTopOffset and the drag state that itemdraw and itemboxdraw read in this same
			// frame.
			itemlistupdatec();
			sortupdate();
			
			itemboxarrowupdate();
			itemboxupdate();
			detailpanelupdate();
		
			itemdraw();

			itemboxarrowdraw();
			itemboxdraw();
			
			detailpaneldraw();
			
			// Zero-pads the number to three digits after the leading tag, for example 7 → 007 and
			// 42 → 042. Numbers of 100 and above get a space instead.
			if (mSelItem < 10) {
				ItemNumber.Text = "[#000000]00" + mSelItem.ToString();
			} else if (mSelItem < 100) {
				ItemNumber.Text = "[#000000]0" + mSelItem.ToString();
			} else {
				ItemNumber.Text = "[#000000] " + mSelItem.ToString();
			}

			UIButton[]	pitm = {pitm_000, pitm_001, pitm_002, pitm_003, pitm_004, pitm_005, pitm_006, pitm_007, pitm_008, pitm_009,
				   pitm_010, pitm_011, pitm_012, pitm_013, pitm_014, pitm_015, pitm_016, pitm_017};
			
			for (int index=0; index<18; ++index) {
				
				// The selected item picks pitm by (mSelItem − 1) % 18 and brand by (mSelItem − 1)
				// % 13. Example: mSelItem 20 shows pitm_001 and brand_006.
				if (mSelItem > 0 && index == (mSelItem-1)%18) {
					pitm[index].SetOffset(new Vector3(0, 0, 17));
				}
				else {
					pitm[index].SetOffset(Vector3.zero);
				}
			}
			
			UIButton[]	bri = {brand_000, brand_001, brand_002, brand_003, brand_004, brand_005, brand_006, brand_007, brand_008, brand_009,
				   brand_010, brand_011, brand_012};
			
			for (int index=0; index<13; ++index) {
				
				if (mSelItem > 0 && index == (mSelItem-1)%13) {
					bri[index].SetOffset(new Vector3(0, 0, 17));
				}
				else {
					bri[index].SetOffset(Vector3.zero);
				}
			}
		}
	}

	/// <summary>
	/// One logical grid slot: a shared button and the kind used for box rules.
	/// </summary>
	private class cItemBtn {
		public		UIButton	mBtn;
		public		ItemKind	mKind;
	}
}
