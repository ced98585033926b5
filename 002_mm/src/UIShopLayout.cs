/*
 * Runs the shop screen's per-frame input as a small state machine: SubSeq_Exec calls one handler
 * per SeqID step, and each handler moves on by calling SeqSub_Chg. From the starting fade-in step,
 * the code arms the idle timer, plays the shopkeeper's greeting and waits for it to end or time
 * out. It then checks for opened abilities and either shows a message window or drops into
 * S_SeqMain_00. S_SeqMain_00 scrolls the horizontal item list by drag and flick, snapping to
 * 108-pixel columns. It also turns a long press on a cell into an item drag and starts a purchase
 * when the item is dropped on the cart with enough money. State kept across frames lives in the
 * mItemList* scroll fields, the hold counters and Sh_Work, whose flg bits mark an active drag and
 * pending text updates.
 */
using UnityEngine;

/// <summary>
/// Shop screen layout and input sequence.
/// </summary>
public partial class UIShopLayout : MonoBehaviour
{
	/// <summary>
	/// Integer division of the ShopData length by four, so a length that is not a multiple of four
	/// drops the remainder; e.g. 42 entries give 10.
	/// </summary>
	public static int SHOP_ITEMDATA_MAX = ShopItemData.ShopData.Length/4;
	private bool mMainFlg = false;
	private bool mExitFlg = false;
	private bool mIsMessageWin = false;
	private bool mOnAnimation = false;
	private bool isJP = false;
	/// <summary>
	/// Eight evenly spaced steps of one eighth rising to 1; faderev holds the complementary values,
	/// so faderev[i] equals 1 minus fadeback[i].
	/// </summary>
	private float[] fadeback = new float[8]{0.125f,0.25f,0.375f,0.5f,0.625f,0.75f,0.875f,1};
	private float[] faderev = new float[8]{0.875f,0.75f,0.625f,0.5f,0.375f,0.25f,0.125f,0};
	private static float langtextofsy;
	private float textsize = 48f;
	private float mTextAreaWidth = 480f;
	
	private const float enofsy = 2.0f;
	private const float jpofsy = 0.0f;
	/// <summary>
	/// Touch input control.
	/// </summary>
	private UITouchControl mUITouch = new UITouchControl();							
	/// <summary>
	/// Current sub sequence.
	/// </summary>
	private SeqID SubSeq = SeqID.FadeIn;
	/// <summary>
	/// Depth constants fall by one from 20 to 14. mainframe_distance is also used in S_SeqMain_00's
	/// two settle branches as the 16-pixel movement that turns a press on the list into a list
	/// drag.
	/// </summary>
	private const float base_distance = 20.0f;
	private const float maskeditem_distance = 19.0f;
	private const float frame_distance = 18.0f;
	private const float item_distance = 17.0f;
	private const float mainframe_distance = 16.0f;
	private const float onframe_distance = 15.0f;
	private const float floating_distance = 14.0f;
	private const int QUEST_NEED_ITEM_MAX = 3;
	/// <summary>
	/// Evaluates to 42; PSTPOS_MAX evaluates to 14, the length of the per-cell sprite and price
	/// text arrays below.
	/// </summary>
	private const int SELPOS_MAX = (4*10+2);
	private const int PSTPOS_MAX = (2 * 7);
	private const int ABLOPEN_ITEMMAX = 30;
	private const int SHOPCAST_FSGPER_MAX = 1000;
	private const int SHOPCAST_LVUPMAX = 9;
	private const int SHOPCAST_MESLV_1 = 0;			//!< 0~1000
	private const int SHOPCAST_MESLV_2 = 1;			//!< 1001~5000
	private const int SHOPCAST_MESLV_3 = 2;			//!< 5001~
	private const int SHOP_OPENABILITY_1 = 980;
	private const int QUEST_ID_START = (800);
	public const int EQUIP_MAX = (20 * 14);
	public const int FOOD_MAX = (42);
	public const int TRESURE_MAX = (150);
	/// <summary>
	/// 280 + 42 + 150 = 472.
	/// </summary>
	public const int ITEM_MAX = (EQUIP_MAX + FOOD_MAX + TRESURE_MAX);
	public const int BADGE_MAX = (304);
	public const int SALE_STK_INFINITY = (1);
	public const int QUEST_NONE = (65535);
	public const int LST_WIDTH = (2);
	public const int SBAR_MIN_ID = 0;
	public const int EQUIP_ID_START = 304;
	/// <summary>
	/// Single-bit masks combined in Sh_Work.flg. S_SeqMain_00 sets FLG_DRAG_START with |= and
	/// clears it with &amp;= ~mask, which needs unchecked because ~ on a ushort yields a negative
	/// int.
	/// </summary>
	public const ushort FLG_DRAG_START = 1;
	public const ushort FLG_DROP_ENABLE = 2;
	public const ushort FLG_CARTIN_AUTO = 4;
	public const ushort FLG_ITEM_BUY = 8;
	public const ushort FLG_BAR_DRAG1 = 16;
	public const ushort FLG_BAR_DRAG2 = 32;
	public const ushort FLG_TEXT_UPDATE = 64;
	public const ushort FLG_SEQ_END = 4096;
	public const int SHOPCAST_ANIM_0 = 0;
	public const int SHOPCAST_ANIM_1 = 1;
	public const int ITEMGET_NOTBADGE = 0;
	public const int ITEMGET_STKBADGE = 1;
	public const int ITEMGET_MSTBADGE = 2;
	/// <summary>
	/// Each _OLD value is the plain code plus 4096; 4096 is also the FLG_SEQ_END bit, and
	/// S_SeqMain_00 tests ITEMGET_NOTBADGE_OLD against Sh_Work.flg.
	/// </summary>
	public const int ITEMGET_NOTBADGE_OLD = 4096;
	public const int ITEMGET_STKBADGE_OLD = 4097;
	public const int ITEMGET_MSTBADGE_OLD = 4098;
	public const int ITEMGET_OLD = 0;
	public const int ITEMGET_NEW = 1;
	public const int DECKBADGE_MAX = 4;
	public const int SETBADGE_MAX = 6;
	public const int STKBADGE_MAX = 256;
	public const int MSTBADGE_MAX = 304;
	public const int BADGE_NUM_MAX = 99;
	public const int ITEM_NUM_MAX = 9;
	/// <summary>
	/// Counted down in S_SeqMain_00 at 60 units per second, so 300 lasts about five seconds at any
	/// frame rate.
	/// </summary>
	public const int SHOPCAST_IDLE_WAIT = 300;
	public const int SHOPCAST_MESS_WAIT = 10;
	public const int SHOPCAST_OUT_WAIT = 0;
	public const int MENUWINDOW_CLOSE_WAIT = 0;
	private const int ANIM_BadgeShadow = 36;
	private const int ANIM_ItemShadow = 37;
	private const int ANIM_PlateShadow = 38;
	/// <summary>
	/// Six rows of five entries; detailwindownum has one entry per row, in the same order.
	/// </summary>
	private ushort[,] detailwindowanim = new ushort[/*6*/,/*5*/]
	{
		/* 0	*/{1,6,7,4,5},
		/* 1	*/{0,2,3,5,0},
		/* 2	*/{2,8,5,0,0},
		/* 3	*/{2,5,0,0,0},
		/* 4	*/{2,8,5,0,0},
		/* 5	*/{1,6,7,4,5},
	};

	private ushort[] detailwindownum = new ushort[6]
	{
		/* 0	*/ 4,
		/* 1	*/ 3,
		/* 2	*/ 2,
		/* 3	*/ 1,
		/* 4	*/ 2,
		/* 5	*/ 4,
	};

	private string[] castprefab = new string[32]
	{
		"Prefabs/Event/EVE_SPC01",
		"Prefabs/Event/EVE_SPC02",
		"Prefabs/Event/EVE_SPC03",
		"Prefabs/Event/EVE_SPC04",
		"Prefabs/Event/EVE_SPC05",
		"Prefabs/Event/EVE_SPC06",
		"Prefabs/Event/EVE_SPC07",
		"Prefabs/Event/EVE_SPC08",
		"Prefabs/Event/EVE_SPC09",
		"Prefabs/Event/EVE_SPC10",
		"Prefabs/Event/EVE_SPC11",
		"Prefabs/Event/EVE_SPC12",
		"Prefabs/Event/EVE_SPC13",
		"Prefabs/Event/EVE_SPC14",
		"Prefabs/Event/EVE_SPC15",
		"Prefabs/Event/EVE_SPC16",
		"Prefabs/Event/EVE_SPC17",
		"Prefabs/Event/EVE_SPC18",
		"Prefabs/Event/EVE_SPC19",
		"Prefabs/Event/EVE_SPC20",
		"Prefabs/Event/EVE_SPC21",
		"Prefabs/Event/EVE_SPC22",
		"Prefabs/Event/EVE_SPC23",
		"Prefabs/Event/EVE_SPC24",
		"Prefabs/Event/EVE_SPC25",
		"Prefabs/Event/EVE_SPC26",
		"Prefabs/Event/EVE_SPC27",
		"Prefabs/Event/EVE_SPC28",
		"Prefabs/Event/EVE_SPC29",
		"Prefabs/Event/EVE_SPC30",
		"Prefabs/Event/EVE_SPC31",
		"Prefabs/Event/EVE_SPC32",
	};
	private string[] shopbgprefab = new string[]
	{
		"Prefabs/UI/UI_Shop/ShopBG/ShopBG00",
		"Prefabs/UI/UI_Shop/ShopBG/ShopBG01",
		"Prefabs/UI/UI_Shop/ShopBG/ShopBG02",
		"Prefabs/UI/UI_Shop/ShopBG/ShopBG03",
		"Prefabs/UI/UI_Shop/ShopBG/ShopBG04",
		"Prefabs/UI/UI_Shop/ShopBG/ShopBG05",
		"Prefabs/UI/UI_Shop/ShopBG/ShopBG06",
		"Prefabs/UI/UI_Shop/ShopBG/ShopBG07",
		"Prefabs/UI/UI_Shop/ShopBG/ShopBG08",
		"Prefabs/UI/UI_Shop/ShopBG/ShopBG09",
		"Prefabs/UI/UI_Shop/ShopBG/ShopBG10",
		"Prefabs/UI/UI_Shop/ShopBG/ShopBG11",
		"Prefabs/UI/UI_Shop/ShopBG/ShopBG12",
		"Prefabs/UI/UI_Shop/ShopBG/ShopBG13",
	};
	private const string DTLpname = "Prefabs/UI/UI_Shop/ShopDetailPlate";
	private const string DTLpnameE = "Prefabs/UI/UI_Shop/ShopDetailPlateE";
	private UIShopLayout.SHWORK Sh_Work = new UIShopLayout.SHWORK();
	/// <summary>
	/// Cart drop rectangle: x from 824 to 951 and y from 222 to 409. The drop test in S_SeqMain_00
	/// repeats these numbers as literals, so both must change together.
	/// </summary>
	private const int cartposx = 824;
	private const int cartposy = 222;
	private const int cart_w = 128;
	private const int cart_h = 188;

	private PackedSprite shop_base_f_spr = null;
	private PackedSprite shp_exit_spr = null;
	private PackedSprite detail_item_spr = null;
	private PackedSprite detail_badge_spr = null;

	private PackedSprite shop_icon_spr = null;

	private const float VOICE_TIMEOUT = 5f;
	private float voicetimeoutcount = 0;
	private PackedSprite regi_item_spr = null;
	private PackedSprite regi_badge_spr = null;
	private PackedSprite cartbtn_spr = null;
	private PackedSprite drag_item_spr = null;
	private PackedSprite drag_badge_spr = null;
	private PackedSprite itemplate_spr = null;
	private PackedSprite detailplate_spr = null;
	private PackedSprite shopbg_spr = null;
	private PackedSprite brandicon_spr = null;
	private PackedSprite cast_spr = null;
	private PackedSprite blackscreen_spr = null;
	private PackedSprite errwin_spr = null;
	private PackedSprite regi_yes_spr = null;
	private PackedSprite regi_no_spr = null;
	private PackedSprite detail_ind_spr = null;
	private PackedSprite detail_left_spr = null;
	private PackedSprite detail_right_spr = null;
	private PackedSprite lefttouch_spr = null;
	private PackedSprite righttouch_spr = null;
	private PackedSprite scrtop_spr = null;
	private PackedSprite scrbar_spr = null;
	private PackedSprite scrbtm_spr = null;
	private PackedSprite regi_spr = null;
	private PackedSprite regi_flash_spr = null;
	/// <summary>
	/// Set when an item drag starts and cleared when that touch is released.
	/// </summary>
	private bool regiflashenable = false;

	private PackedSprite[] item_spr = new PackedSprite[14];
	private PackedSprite[] badge_spr = new PackedSprite[14];

	private PackedSprite[] priceplate_spr = new PackedSprite[14];
	private PackedSprite[] detailwindow_spr = new PackedSprite[2];
	private PackedSprite[] fsgbar_spr = new PackedSprite[2];
	private PackedSprite[] ablicon_spr = new PackedSprite[14];
	private PackedSprite[] CursorSpr = new PackedSprite[4];
	private PackedSprite[] shadow_spr = new PackedSprite[14];
	private PackedSprite[] plateshadow_spr = new PackedSprite[14];
	private PackedSprite[] braveicon_spr = new PackedSprite[4];

	private const int bsize = 24;
	
	private SpriteText[] pricetagtext = new SpriteText[14];
	public SpriteText textbase = null;
	public SpriteText textbaseE = null;
	private SpriteText[] detailtext = new SpriteText[24];
	private SpriteText[] meswintext = new SpriteText[3];
	private SpriteText shopNametext = null;
	private SpriteText shopTypeText = null;
	private SpriteText shopCastText = null;
	private SpriteText moneytext = null;
	private SpriteText castcommenttext = null;
	private SpriteText fsgpersenttext = null;
	private SpriteText castleveltext = null;
	private SpriteText castabltext = null;
	private SpriteText detailownnumtext = null;
	private SpriteText detailpricetext = null;
	private SpriteText detailnametext = null;


	private float seqWait = 0.0f;
	private PlayerParam param = PlayerParam.GetPlayerParam;

	private ushort repCnt = 0;

	/// <summary>
	/// Drag hold counter.
	/// </summary>
	private float ItemDragCount = 0;
	/// <summary>
	/// Low-FPS hold threshold. ItemDragCount grows by 60 per second, so 6 is reached after 0.1 s,
	/// against about 0.13 s for cItemDragCount's 8.
	/// </summary>
	private const float cItemDragCount4 = 6f;
	private bool isItemListDragging = false;
	private float mItemListXOfs = 0f;
	private float mItemListDragOfs = 0f;
	/// <summary>
	/// Horizontal scroll position of the item list in pixels. 0 shows the first column and stot
	/// minus 432 the last; values outside that range are an overscroll that the settle code pulls
	/// back.
	/// </summary>
	private float mItemListTop = 0f;
	private float mItemListTopBack = 0f;
	/// <summary>
	/// 1 moves the list forward, -1 back, and 0 snaps it to the nearer column edge.
	/// </summary>
	private int mScrollDir = 0;
	/// <summary>
	/// True while the list is past an end; it blocks flicks and the snapping branch until the list
	/// is back in range and the touch has ended.
	/// </summary>
	private bool mItemslideover = false;
	/// <summary>
	/// Grid slot (2 to 9) whose press is being held before a drag starts, or -1 when none is.
	/// </summary>
	private int mItemDragNo = -1;
	private Vector2 ItemListTouchPos = new Vector2();
	private const float cItemDragCount = 8f;
	private bool flickseenable = true;
	/// <summary>
	/// Set when an item is dropped off the cart, so the next cell click skips its cursor sound once
	/// and clears the flag.
	/// </summary>
	private bool drugreleaseflg = false;
	private float itemlisttopold = 0f;
	
	/// <summary>
	/// Column x positions 108 pixels (xbaund) apart starting at itemxtop; the two itemy rows are
	/// 102 (ybaund) apart.
	/// </summary>
	private int[] itemx = { 406, 514, 622, 730, 838, 946, 1054 };
	private int[] itemy = { 406, 508 };
	private const int itemxtop = 406;
	private const int xbaund = 108;
	private const int xcol = 6;
	private const int itemytop = 406;
	private const int ybaund = 102;
	private const int ycol = 2;
	private const int bdgofsx = 12;
	private const int bdgofsy = 12;
	private const int itemofsx = 8;
	private const int itemofsy = 8;
	private const int item_h = 96;
	private const int item_w = 96;

	private float scrollbar_alpha = 0f;
	private float scrollbar_dest = 0f;
	private float scrollbar_time = 0.1f;
	
	private const int hsize = 30;
	private const int questofs0 = -16;
	private const int questofs1 = 244;
	private const int questofs2 = 312;
	private int[] mbsxofs = new int[7]{ 136, 280, 424, 192, 360, 192, 360 };
	private int[] mbsxofse = new int[7]{ 144, 288, 456, 288, 456, 288, 456 };
	private int[] mbsyofs = new int[7]{ 0, 0, 0, 30, 30, 60, 60 };
	private int[] mbsyofse = new int[7]{ 0, 0, 0, 52, 52, 78, 78 };
	
	
	private float animcount = 0.0f;

	private float mBasewidth = 0;
	private float mBaseheight = 0;
	private float mBaseScaleW = 1;
	private float mBaseScaleH = 1;
	private float mItemBaseScaleW = 1;
	private float mItemBaseScaleH = 1;
	private float mBaseOffsetY = 0;
	private float mYtouchscale = 0.0f;
	
	private float messagewindowanimcount = 0;
	
	private int mDetailAnimDir = 0;
	private float mDetailXofs = 0;
	private bool mDetailDrugf = false;
	private float mDetailDrugOfs = 0;
	private int detailtotalpage = 0;
	private float touchiconanimcount = 0;
	private float cursoranimcount = 0;

	/// <summary>
	/// Changes the sub sequence.
	/// </summary>
	/// <param name='iSeq'>
	/// Next sequence.
	/// </param>
	private void SeqSub_Chg(SeqID iSeq) {
		// Takes effect on the next SubSeq_Exec call; the calling handler still finishes the rest
		// of its frame.
		SubSeq = iSeq;
	}

	/// <summary>
	/// Runs the current sub sequence.
	/// </summary>
	private void SubSeq_Exec() {
		// Holds one handler per SeqID in the enum's order, 22 in all, and (int)SubSeq indexes it.
		// A new SeqID needs its handler at the same position, and a value past the end throws
		// IndexOutOfRangeException. The array is rebuilt on each call.
		subseq[] SubSeqExec = new subseq[]{
			S_SeqFadeIn,
			S_SeqMain_00,
			S_SeqMain_10,
			S_SeqMain_11,
			S_SeqMain_12,
			S_SeqMain_13,
			S_SeqMain_14,
			S_SeqMain_15,
			S_SeqMain_20,
			S_SeqMain_21,
			S_SeqMain_22,
			S_SeqMain_23,
			S_SeqMain_30,
			S_SeqMain_31,
			S_SeqMain_40,
			S_SeqMain_41,
			S_SeqMain_50,
			S_SeqMain_51,
			S_SeqMain_52,
			S_SeqMain_60,
			S_SeqMain_61,
			S_SeqFadeOut,

		};
		SubSeqExec[(int)SubSeq]();
	}



	/// <summary>
	/// Fade in.
	/// </summary>
	private void S_SeqFadeIn() {
		// Arms the idle message timer and goes straight to the greeting, so this step lasts one
		// frame.
		Sh_Work.wait = SHOPCAST_IDLE_WAIT;
		SeqSub_Chg(SeqID.Main_10);
	}

	/// <summary>
	/// Main input: item list scrolling, selection and drag to the cart.
	/// </summary>
	private void S_SeqMain_00() {
		
		// While an item is dragged the list does not scroll; on release, the drop point decides
		// between buying and cancelling.
		if((Sh_Work.flg&FLG_DRAG_START)!=0){
			if(mUITouch.State == UITouchControl.eTouchState.NONE)
			{
				Sh_Work.flg &= unchecked((ushort)~FLG_DRAG_START);
				regiflashenable = false;
				//dropped on the cart
				if( ( mUITouch.OPosition.x >= 824f ) &&
				    ( mUITouch.OPosition.x < ( 824 + 128 ) ) &&
				    ( mUITouch.OPosition.y >= 222f ) &&
				    ( mUITouch.OPosition.y < ( 222 + 188 ) )
				  )
				{
 					SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_icondrop);
					// Released inside the cart: buying starts only when money covers the price of
					// the dragged slot. Otherwise the drop does nothing and the screen stays in
					// this step.
					if( Sh_Work.money >= Sh_Work.pst[Sh_Work.lastPosID].price )
					{
						Sh_Work.modeTrg = (byte)SHOPTYPE_.BUY;
						SeqSub_Chg(SeqID.Main_50);
					}
				}
				else
				{
					SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_icondrop);
					// Released elsewhere: the flag makes the next cell click skip its cursor
					// sound.
					drugreleaseflg = true;
				}
			}else
			{
				// Keeps the grab point under the finger by subtracting the offset stored when the
				// drag started.
				Sh_Work.SetMovePos(new Vector2(
				mUITouch.OPosition.x-ItemListTouchPos.x
				,mUITouch.OPosition.y-ItemListTouchPos.y));
			}	
		}
		else
		{
			// 432 pixels is four 108-pixel columns, the visible width. stot is the full list
			// width: if SH_Cal_saleLstMax returns 12, that is 6 columns or 648 pixels, so the top
			// ranges from 0 to 216.
			float lstwid = 432f;
			float stot = Sh_Work.SH_Cal_saleLstMax( Sh_Work.saleLstNum ) / 2 * xbaund;
			// Free drag: the top follows the finger, and any part past either end counts half.
			// E.g. a start top of 0 and a finger moved 40 pixels right give -40, halved to -20.
			if(isItemListDragging)
			{
				// Leaving the 960x640 area ends the drag at the current position; an overscroll
				// sets mItemslideover so the settle code pulls the list back.
				if(!mUITouch.isInSideRect(calctouchoffset(new Rect(1f,1f,960f,640f))))
				{
					mItemListXOfs=mUITouch.OPosition.x-mItemListDragOfs;
					mItemListTop = mItemListTopBack - mItemListXOfs;
					if(mItemListTop<0)
						mItemListTop=mItemListTop/2f;
					else if(mItemListTop>stot-lstwid)
						mItemListTop = stot-lstwid+(mItemListTop-(stot-lstwid))/2f;
					if((mItemListTop<0)||(mItemListTop>stot-lstwid))
					{
						mItemslideover=true;
						mUITouch.ResetFlick();
					}
					
					mItemListXOfs = 0;
					mItemListDragOfs = 0;
					isItemListDragging = false;
					mItemListTopBack = 0;
				}else
				{
					mItemListXOfs=mUITouch.OPosition.x-mItemListDragOfs;
					mItemListTop = mItemListTopBack - mItemListXOfs;
					if(mItemListTop<0)
						mItemListTop=mItemListTop/2f;
					else if(mItemListTop>stot-lstwid)
						mItemListTop = stot-lstwid+(mItemListTop-(stot-lstwid))/2f;
				}
			}else
			if((mScrollDir == 0) && !mDetailDrugf)
			{
				// Idle state: handles the back button, then the grid cells, then the start of a
				// list drag.
				backbuttonfuncanddraw();
				// ITEMGET_NOTBADGE_OLD is 4096, the FLG_SEQ_END bit, so while that bit is set the
				// grid and list-drag handling is skipped for the frame.
				if((Sh_Work.flg & ITEMGET_NOTBADGE_OLD)!=0)
				{
					return;
				}
				float cy = 406;
				// Visits the eight visible cells as slots 2 to 9 (slot = ix+iy), with column ix/2
				// running 1 to 4. E.g. ix=4, iy=1 is slot 5 at (622, 508), showing list entry
				// scrID+3.
				for(int ix = 2;ix<10;ix+= 2)
				{
					for(int iy = 0;iy<2;iy++)
					{
						// The held cell: holding it long enough opens the ability view or starts
						// an item drag, and sliding off cancels the hold.
						if(mItemDragNo == ix+iy)
						{
							if(mUITouch.isActiveRect(calctouchoffset(new Rect(itemxtop+xbaund*(ix/2), cy+ybaund*iy, 96f, 96f))))
							{
								// ItemDragCount counts 60 per second, so the hold needs 8/60 s, or
								// 6/60 s on a low-FPS target.
								if(ItemDragCount >= 	(Global.IsGetLowFPSTarget() ? cItemDragCount4 : cItemDragCount))
								{
									Sh_Work.dragID = (ushort)mItemDragNo;
									Sh_Work.lastPosID = Sh_Work.dragID;
									Sh_Work.lastLstID = (ushort)(Sh_Work.scrID + Sh_Work.lastPosID -2);
									S_ItemInfoUpdate();
									// A passing ability check sends the item to step Main_20 in
									// buy mode. Only otherwise can the item be dragged, and only
									// if SH_ItemDragEnableChk allows it.
									if(Sh_Work.SH_ItemAbilityOpenCheck2())
									{
										Sh_Work.modeTrg = (byte)SHOPTYPE_.BUY;
										SeqSub_Chg(SeqID.Main_20);
									}
									else
									if( Sh_Work.SH_ItemDragEnableChk( (short)Sh_Work.dragID ) )
									{
										SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_iconfit);
										Sh_Work.SetMovePos(new Vector2(
											itemxtop + xbaund*(ix/2),
											cy + ybaund*iy));
										ItemDragCount = 0;
										// Stores where inside the cell the finger grabbed;
										// SetMovePos uses it while the drag lasts.
										ItemListTouchPos.x = mUITouch.OPosition.x-Sh_Work.movPos.x;
										ItemListTouchPos.y = mUITouch.OPosition.y-Sh_Work.movPos.y;
										Sh_Work.flg |= FLG_DRAG_START;
										regiflashenable = true;
										animcount = 0f;
									}
								}else
								{
									ItemDragCount += 60f*UnityEngine.Time.deltaTime;
								}
							}
							else
							{
								mItemDragNo = -1;
								ItemDragCount = 0;
							}
						}
						else
						if(ItemDragCount == 0)
						{
							// Other cells react only while no hold is counting. A press on an
							// occupied cell starts the hold, and cells at or past saleLstNum are
							// ignored.
							if(mUITouch.isTouchOnRect(calctouchoffset(new Rect(itemxtop+xbaund*(ix/2), cy+ybaund*iy, 96f, 96f))))
							{
								if(Sh_Work.scrID+(ix+iy-2)<Sh_Work.saleLstNum)
								{
									mItemDragNo = ix+iy;
									ItemDragCount = 0f;
								}
							}
							
							// A click whose touch has left the cell selects the item without
							// dragging and clears the hold state.
							if(mUITouch.isClickRect(calctouchoffset(new Rect(itemxtop+xbaund*(ix/2), cy+ybaund*iy, 96f, 96f))))
							{
								if(!mUITouch.isActiveRect(calctouchoffset(new Rect(itemxtop+xbaund*(ix/2), cy+ybaund*iy, 96f, 96f))))
								{
									if(Sh_Work.scrID+(ix+iy-2)<Sh_Work.saleLstNum)
									{
										if(!drugreleaseflg){
											SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_cursor);
										}else
										{
											drugreleaseflg = false;
										}
										
										Sh_Work.dragID = (ushort)(ix+iy);
										Sh_Work.lastPosID = Sh_Work.dragID;
										Sh_Work.lastLstID = (ushort)(Sh_Work.scrID + Sh_Work.lastPosID -2);
										S_ItemInfoUpdate();
										if(Sh_Work.SH_ItemAbilityOpenCheck2())
										{
											Sh_Work.modeTrg = (byte)SHOPTYPE_.BUY;
											SeqSub_Chg(SeqID.Main_20);
										}
										ItemDragCount = 0;
										mUITouch.ResetState();
										mItemDragNo = -1;
									}
								}
							}
						}
					}
				}
				
				// With no item drag, a press in the 648x204 grid area records the starting x, and
				// moving more than 8 pixels (cItemDragCount) turns it into a list drag.
				if((Sh_Work.flg&FLG_DRAG_START)==0)
				{
					if( mUITouch.isActiveRect(calctouchoffset(new Rect(itemxtop, itemytop, (xcol*xbaund), (ycol*ybaund)))))
					{
						if(mItemListDragOfs==0){
							mItemListDragOfs=mUITouch.OPosition.x;
							mItemListTopBack=mItemListTop;
							mItemListXOfs = 0;
							scrollbar_dest = 1;
						}
						else if(Mathf.Abs(mItemListDragOfs-mUITouch.OPosition.x)>cItemDragCount)
						{
							isItemListDragging = true;
							mItemListXOfs=mUITouch.OPosition.x-mItemListDragOfs;
						}
					}else
					{
						mItemListDragOfs=0;
						mItemListXOfs = 0;
						mItemListTopBack=0;
					}
				}else
				{
					mItemListDragOfs = 0;
				}
			}else
			{
				mItemListDragOfs=0;
			}
			// Flicks scroll only when they start and end in the lower right (x at least 480, y at
			// least 408) and the list is not overscrolled.
			if(((Sh_Work.flg&FLG_DRAG_START)==0) && !mDetailDrugf)
			{
				if(mUITouch.isFlickLeft() && !mItemslideover)
				{
					if(mUITouch.StartPosition.x >= 480f)
					{
						if(mUITouch.OPosition.x >= 480f)
						{
							if(mUITouch.StartPosition.y >= 408f)
							{
								if(mUITouch.OPosition.y >= 408f)
								{
									// A flick during a free drag first commits the dragged
									// position, then adds the flick speed.
									if(isItemListDragging)
									{
										mItemListXOfs=mUITouch.OPosition.x-mItemListDragOfs;
										mItemListTop = mItemListTopBack - mItemListXOfs;
										if((mItemListTop<0)||(mItemListTop>stot-lstwid))
										{
											mItemslideover=true;
										}
										isItemListDragging = false;
										mItemListTopBack = 0;
									}
									mItemListXOfs = 0;
									mItemListDragOfs = 0;
									mItemListTop += mUITouch.GetFlickMagX() * 60f * UnityEngine.Time.deltaTime;
									// Past half a view beyond the end, the list is clamped and
									// marked overscrolled. Within one column of the end, it moves
									// halfway toward stot minus 432. E.g. with stot 648 the clamp
									// is at 432 and the halving starts above 108.
									if(mItemListTop > stot - lstwid/2f)
									{
										mItemListTop = stot - lstwid/2f;
										mItemslideover = true;
										mScrollDir = -1;
										mUITouch.ResetFlick();
									}else if(mItemListTop > stot - lstwid - xbaund)
									{
										mItemListTop = stot - lstwid +(mItemListTop-(stot-lstwid))/2f;
										mScrollDir = 1;
										mUITouch.ResetFlick();
									}else
										mScrollDir = 1;
									if(flickseenable)
									{
										flickseenable = false;
									}
								}
							}
						}
					}

					// A finger still on the list cancels the flick and becomes the new drag
					// reference.
					if(mUITouch.isActiveRect(calctouchoffset(new Rect(512f, 408f, 448f, 224f))))
					{
						mUITouch.ResetFlick();
						mItemListDragOfs=mUITouch.OPosition.x;
						mItemListTopBack=mItemListTop;
						mItemListXOfs = 0;
					}
				}else if(mUITouch.isFlickRight() && !mItemslideover)
				{
					if(mUITouch.StartPosition.x >= 480f)
					{
						if(mUITouch.OPosition.x >= 480f)
						{
							if(mUITouch.StartPosition.y >= 408f)
							{
								if(mUITouch.OPosition.y >= 408f)
								{
									if(isItemListDragging)
									{
										mItemListXOfs=mUITouch.OPosition.x-mItemListDragOfs;
										mItemListTop = mItemListTopBack - mItemListXOfs;
										if((mItemListTop<0)||(mItemListTop>stot-lstwid))
										{
											mItemslideover=true;
										}
										isItemListDragging = false;
										mItemListTopBack = 0;
									}
									mItemListXOfs = 0;
									mItemListDragOfs = 0;
									mItemListTop -= mUITouch.GetFlickMagX() * 60f * UnityEngine.Time.deltaTime;
									// Mirror of the left flick: clamped at -216 (half the view);
									// below 54 any negative overshoot is halved and the list snaps
									// backward.
									if(mItemListTop < - (lstwid)/2f)
									{
										mItemListTop = -(lstwid)/2f;
										mScrollDir = 1;
										mItemslideover = true;
										mUITouch.ResetFlick();
									}else if(mItemListTop < 108/2)
									{
										if(mItemListTop<0)
											mItemListTop=mItemListTop/2f;
										mScrollDir = -1;
										mUITouch.ResetFlick();
										
									}else
										mScrollDir = -1;
									if(flickseenable)
									{
										flickseenable = false;
									}
								}
							}
						}
					}
					if(mUITouch.isActiveRect(calctouchoffset(new Rect(512f, 408f, 448f, 224f))))
					{
						mUITouch.ResetFlick();
						mItemListDragOfs=mUITouch.OPosition.x;
						mItemListTopBack=mItemListTop;
						mItemListXOfs = 0;
					}
				}else
				//adjust process
				if((mItemListTop % xbaund >= 1f) && !mItemslideover)
				{
					// Snapping branch for a top not on a 108 multiple. C# % keeps the sign, so a
					// negative top gives a negative remainder and is handled by the else branch
					// instead.
					flickseenable = true;
					if(((Sh_Work.flg&FLG_DRAG_START)==0) && !isItemListDragging)
						if( mUITouch.isActiveRect(calctouchoffset(new Rect(512f, 408f, 448f, 224f))))
						{
							if(mItemListDragOfs==0){
								mScrollDir = 0;
								mItemListDragOfs=mUITouch.OPosition.x;
								mItemListTopBack=mItemListTop;
								if(mItemListTopBack<-lstwid)
									mItemListTopBack=-lstwid;
								if(mItemListTopBack>stot)
									mItemListTopBack=stot;
								mItemListXOfs = 0;
								scrollbar_dest = 1;
							}
							else if(Mathf.Abs(mItemListDragOfs-mUITouch.OPosition.x)>mainframe_distance){
								isItemListDragging = true;
								mItemListXOfs=mUITouch.OPosition.x-mItemListDragOfs;
							}
						}
					if(!isItemListDragging)
					{
						// fl is the remainder before this frame's move. Each case moves 240 pixels
						// per second and snaps once the remainder wraps past a column edge:
						// direction 1 from 210 (fl 102) goes to 214, then 218, whose remainder 2
						// is below 54, so the top snaps to 216.
						float fl = mItemListTop % (xbaund);
						switch(mScrollDir)
						{
							case 1:
								mItemListTop += 240f*UnityEngine.Time.deltaTime;
								if((fl > xbaund/2) && (mItemListTop % (xbaund) < xbaund/2))
								{
									mItemListTop = (int)(mItemListTop/xbaund) * xbaund;
									mScrollDir = 0;
								}
								break;
							case -1:
								mItemListTop -= 240f*UnityEngine.Time.deltaTime;
								// From 220, direction -1 steps to 216 and then 212. At 212 the
								// remainder 104 exceeds 54 after a previous 0, so the top becomes
								// the multiple below 212+4, which is 216.
								if((fl < xbaund/2) && (mItemListTop % (xbaund) > xbaund/2))
								{
									mItemListTop = (int)((mItemListTop+240f*UnityEngine.Time.deltaTime)/ (xbaund)) * xbaund;
									mScrollDir = 0;
								}
								break;
							default:
								// With no direction, the top heads for the nearer edge: a
								// remainder above 54 moves forward, otherwise back.
								if(fl>(xbaund/2))
								{
									mItemListTop += 240f*UnityEngine.Time.deltaTime;
									if((mItemListTop % (xbaund)) < (xbaund/2))
										mItemListTop = (int)(mItemListTop/ (xbaund)) * xbaund;
								}
								else
								{
									mItemListTop -= 240f*UnityEngine.Time.deltaTime;
									if((mItemListTop % (xbaund)) > (xbaund/2))
										mItemListTop = (int)((mItemListTop+240f*UnityEngine.Time.deltaTime)/ (xbaund)) * xbaund;
								}
								break;
						}
					}
				//end of adjust process
				}
				else
				{
					flickseenable = true;
					if(((Sh_Work.flg&FLG_DRAG_START)==0) && !isItemListDragging)
						if(mUITouch.isActiveRect(calctouchoffset(new Rect(512f, 408f, 448f, 224f))))
						{
							if(mItemListDragOfs==0){
								mScrollDir = 0;
								mItemListDragOfs=mUITouch.OPosition.x;
								mItemListTopBack=mItemListTop;
								if(mItemListTopBack<-lstwid)
									mItemListTopBack=-lstwid;
								if(mItemListTopBack>stot)
									mItemListTopBack=stot;
								mItemListXOfs = 0;
								scrollbar_dest = 1;
							}
							else if(Mathf.Abs(mItemListDragOfs-mUITouch.OPosition.x)>mainframe_distance){
								isItemListDragging = true;
								mItemListXOfs = mUITouch.OPosition.x - mItemListDragOfs;
							}
						}else {
							mItemListDragOfs=0;
							mItemListTopBack=0;
						}
					if(!isItemListDragging)
					{
						// Out-of-range tops return at 780 pixels per second; reaching the end
						// clamps the top, clears the overscroll flag and resets the touch.
						if(mItemListTop<0)
						{
							mItemListTop = mItemListTop +780f*Time.deltaTime;
							mItemslideover=true;
							if(mItemListTop>=0)
							{
								mItemListTop=0;
								mItemslideover=false;
								mUITouch.ResetState();

							}
							mScrollDir = 0;
						}else if(mItemListTop>stot-lstwid)
						{
							mItemListTop = mItemListTop - 780f*Time.deltaTime;
							mItemslideover=true;
							if(mItemListTop<=stot-lstwid)
							{
								mItemListTop = stot-lstwid;
								mItemslideover=false;
								mUITouch.ResetState();
							}								
							mScrollDir = 0;

						}else {
							mScrollDir = 0;
							// In range: truncates any fraction down to a column edge, and clears
							// mItemslideover only after the touch has ended with no flick pending.
							mItemListTop = ((int)(mItemListTop/(xbaund))) * (xbaund);
							if( mItemslideover
							    && (mUITouch.State == UITouchControl.eTouchState.NONE)
							    && !mUITouch.isFlickRight()
							    && !mUITouch.isFlickLeft() )
							{
								mItemslideover = false;
							}
						}
					}
				}
			}
		}
		// The scroll bar fades out only once the list area is untouched and the top has not moved
		// since the previous frame.
		if( !mUITouch.isActiveRect(calctouchoffset(new Rect(512f, 408f, 448f, 224f))) && mItemListTop == itemlisttopold)
			scrollbar_dest = 0f;
		else
			itemlisttopold = mItemListTop;
		//idle message countdown
		if( Sh_Work.wait > 0 )
		{

			// Counts down 60 per second; the idle message fires once, on the frame the wait
			// crosses zero, since the countdown stops there.
			Sh_Work.wait -= 60f * UnityEngine.Time.deltaTime;
			if( Sh_Work.wait <= 0 )
			{
				S_MessageTsk_Entry( Sh_Work.cast.id , Sh_Work.cast.fsgMesLv , SHOPMESS_.IDLE );
			}
		}
	}
	
	private bool checkvoiceplaying()
	{
		SoundManager gSoundMng = SoundManager.GetSoundManager();

		// True while a sound with id nowvoice is found in the stream list.
		SoundObject sndObj = gSoundMng.GetPlaySE((int)Sh_Work.nowvoice, gSoundMng.PlayStreamList);
		if( sndObj != null )
		{
			return true;
		}
		return false;
	}

	bool detaillastisQuest = false;
	bool isflicked = false;


	/// <summary>
	/// Starts at QUEST_NONE, 65535.
	/// </summary>
	ushort detaillasttype = QUEST_NONE;
	/// <summary>
	/// Starts the shopkeeper's greeting voice.
	/// </summary>
	private void S_SeqMain_10()
	{
		// Requests voice variant 0 and clears the timeout counter that S_SeqMain_11 uses.
		Sh_Work.SH_SetShopCastVoice( Sh_Work.cast.voiceType , 0 );
		SeqSub_Chg(SeqID.Main_11);
		voicetimeoutcount = 0;
	}

	/// <summary>
	/// Waits for the greeting voice to end or time out.
	/// </summary>
	private void S_SeqMain_11() {
		// Moves on when the voice is no longer found or after VOICE_TIMEOUT (5 s) of it playing,
		// whichever comes first.
		if( !checkvoiceplaying() )
		{
			SeqSub_Chg(SeqID.Main_12);
		}
		else
		{
			voicetimeoutcount += Time.deltaTime;
			if (voicetimeoutcount >= VOICE_TIMEOUT)
			{
				SeqSub_Chg(SeqID.Main_12);
			}
		}
	}

	/// <summary>
	/// Checks for newly opened abilities.
	/// </summary>
	private void S_SeqMain_12() {
		// Only the first ability found (ablOpenCnt 0) plays the search message and voice 2; every
		// found ability selects message 2 and goes to step Main_14.
		if( Sh_Work.SH_ItemAbilityOpenCheck( Sh_Work.ablOpenCnt ) )
		{
			if( Sh_Work.ablOpenCnt == 0 )
			{
				S_MessageTsk_Entry( Sh_Work.cast.id , Sh_Work.cast.fsgMesLv , SHOPMESS_.SEARCH_ABL );
				Sh_Work.SH_SetShopCastVoice( Sh_Work.cast.voiceType , 2 );
			}
			Sh_Work.mesID = 2;
			messagewindowset();
			SeqSub_Chg(SeqID.Main_14);
		}
		else
		{
			// No further ability: if any were found, message 0 is selected and FLG_TEXT_UPDATE
			// set; then buy mode is cleared and the main step takes input.
			if( Sh_Work.ablOpenCnt > 0 )
			{
				Sh_Work.mesID = 0;
				Sh_Work.flg |= FLG_TEXT_UPDATE;
			}

			Sh_Work.modeTrg = (byte)SHOPTYPE_.NOP;
			SeqSub_Chg(SeqID.Main_00);
		}
	}

	private void S_SeqMain_13()
	{
	}
}
