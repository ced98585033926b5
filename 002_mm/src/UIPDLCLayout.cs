/*
 * Runs the in-app DLC shop screen. Start builds every sprite from one packed prefab, and Update
 * then drives a single state machine. It goes through a fade-in, a two-step caution window, a
 * check for a store transaction left pending, a wait for product info, the paged item list,
 * purchase or restore transactions, and finally exit to the caller scene. Nested helper classes
 * own the six item plates, the wait overlay, the guide character's balloon, the caution/result
 * window and the autosave icon; each keeps a reference back to this layout and reads its network
 * and purchase flags. Positions are given in a 960x640 layout space and turned into world
 * positions by the static calcoffset, whose scale fields Start fills before any sprite is made.
 * Store results come back through AddPDLCPurchase and RestoredPDLCPurchase, which act only while
 * IsAddPDLCPurchase is armed.
 */
using UnityEngine;

public class UIPDLCLayout : MonoBehaviour
{
	private const string UIPDLCPrefabName = "Prefabs/UI/UI_PDLC/UIPDLC";
	/// <summary>
	/// Start loads this path unchanged for Japanese, and with "E" appended for other languages.
	/// </summary>
	private const string UIPDLCBasePrefabName = "Prefabs/UI/UI_PDLC/UIPDLCBase";
	
	// アニメ番号
	private enum eAnimID
	{
		/// <summary>
		/// These values are animation indices passed straight to PackedSprite.PlayAnim on the
		/// shared prefab. pdlc_itm_00 to pdlc_itm_03 must stay consecutive, because UpdateInfo
		/// picks an icon as pdlc_itm_00 plus 0 to 3.
		/// </summary>
		pdlc_itm_00 = 0,				///< プレイモード選択アイテム
		pdlc_itm_01 = 1,				///< 自由遊泳モード選択アイテム
		pdlc_itm_02 = 2,				///< チュートリアル選択アイテム
		pdlc_itm_03 = 3,				///< おまかせDLCギフトパック選択アイテム
		
		pdlc_left_on = 4,				///< ページ前選択
		pdlc_left_off = 5,				///< ページ前非選択
		pdlc_right_on = 6,				///< ページ先選択
		pdlc_right_off = 7,				///< ページ先非選択
		
		shp_exit_on = 8,				///< マーケット閉じる選択
		shp_exit_off = 9,				///< マーケット閉じる非選択
		
		pdlc_plate = 10,				///< 購入プレート
		pdlc_plate_cover = 11,			///< 購入プレートカバー
		pdlc_plate_sh = 12,				///< 購入プレート影
		pdlc_balloon = 13,				///< 会話ウィンドウ
		
		pdlc_indicate_on = 14,			///< 現在ページ侵入
		pdlc_indicate_off = 15,			///< 現在ページ非侵入
		
		pdlc_navi_0 = 16,				///< ナビ通常
		pdlc_navi_1 = 17,				///< ナビ見てる
		
		pdlc_page = 18,					///< ページ背景
		pdlc_wait = 19,					///< ウエイト
		
		pdlc_window = 20,				///< 購入ウィンドウ
		pdlc_window_okon = 21,			///< ウィンドウボタンONか
		pdlc_window_okoff = 22,			///< ウィンドウボタンOFFか
		
		pdlc_autosave = 23,				///< AutoSave
		
		pdlc_rst_on = 24,				///< 購入を復元するボタンON
		pdlc_rst_off = 25,				///< 購入を復元するボタンOFF
		/// <summary>
		/// The N_ variants replace the restore and listen patterns when the language is not
		/// Japanese; Start and the PDLCPlate constructor do the swap.
		/// </summary>
		N_pdlc_rst_on = 26,				///< (N)購入を復元するボタンON
		N_pdlc_rst_off = 27,			///< (N)購入を復元するボタンOFF
		
		pdlc_listen_on = 28,			///< 視聴ボタンON
		pdlc_listen_off = 29,			///< 視聴ボタンOFF
		N_pdlc_listen_on = 30,			///< (N)視聴ボタンON
		N_pdlc_listen_off = 31,			///< (N)視聴ボタンOFF
	}
	
	private enum eButtonID
	{
		/// <summary>
		/// The first four values index ButtonSprList and the on/off pattern arrays, and all eight
		/// index the ButtonSprPos/Width/Height touch tables, so the order here and in those tables
		/// must match.
		/// </summary>
		Close = 0,						///< 閉じるボタン
		Left,							///< 左ページ
		Right,							///< 右ページ
		Restore,						///< 購入復元
		
		Listen0,						///< 視聴0
		Listen1,						///< 視聴1
		Item0,							///< アイテム0
		Item1,							///< アイテム1
		
		/// <summary>
		/// MAX equals ButtonNum (8) and SpriteMAX equals ButtonSpriteNum (4). The Listen and Item
		/// buttons have touch rectangles but no button sprite; their visuals live on the plates.
		/// </summary>
		MAX,
		SpriteMAX = Listen0,
	}
	
	public enum ePDLCID
	{
		/// <summary>
		/// Each value doubles as a product index: plate text reads message IDs offset by it,
		/// RestoredPDLCPurchase treats it as a bit position, and previewing maps PDLC_CD001 onward
		/// to BGM labels.
		/// </summary>
		PDLC_ITEM00,		// 0
		PDLC_ITEM01,		// 1
		PDLC_ITEM02,		// 2
		
		PDLC_CD001,			// 3
		PDLC_CD002,			// 4
		PDLC_CD003,			// 5
		PDLC_CD004,			// 6
		PDLC_CD005,			// 7
		PDLC_CD006,			// 8
		PDLC_CD007,			// 9
		PDLC_CD008,			// 10
		PDLC_CD009,			// 11
		
		/// <summary>
		/// MAX (12) sets NumOfItems; at two items per page that gives NumMaxPages = (12+1)/2 = 6.
		/// </summary>
		MAX
	}
	
	public enum ePDLCBootMode
	{
		/// <summary>
		/// Stored statically through UI_PDLC_SetBootMode before the scene starts; it picks the
		/// autosave variant and the scene entered on exit.
		/// </summary>
		Field,		///< フィールドから呼出された
		Title,		///< タイトルから呼出された
		
		MAX,
	}
	
	/// <summary>
	/// Text prototypes cloned by GetTextInstantiate, textbase for Japanese and textbaseE otherwise;
	/// both must be assigned before Start runs.
	/// </summary>
	public SpriteText textbase;
	public SpriteText textbaseE;
	
	/// <summary>
	/// Set at the top of Start. Text creation, the restore-button patterns and the plate listen
	/// patterns all read it, so it must be set before CreateSprite.
	/// </summary>
	private bool IsLanguageJP;
	/// <summary>
	/// Base character size. Start overrides it per language and screen path before any text is
	/// made, and plate texts start at 1.2 times this value.
	/// </summary>
	public float TextSize = 48;
	
	#region var
	/// <summary>
	/// The normal order is WaitFadeIn, StartCaution, StartTransaction, optionally StartComplite,
	/// then FadeIn and Main. From Main, a purchase or restore goes to Transaction and possibly
	/// Complite. Close goes to Exit, then to None while the fade-out runs, then End, then None
	/// again.
	/// </summary>
	private enum ePDLCLayoutState
	{
		None,
		WaitFadeIn,				///< フェイドイン待ち
		
		FadeIn,					///< フェイドイン
		Main,
		Exit,
		End,					///< 終了＆次シーンへ
		
		StartTransaction,		///< 未購入データチェック＞通常遷移
		Transaction,			///< トランザクション
		
		StartCaution,			///< 未購入データチェック＞注意遷移
		
		StartComplite,			///< 未購入データチェック＞完了遷移
		Complite,				///< DLC購入完了
	}
	
	/// <summary>
	/// Depth values passed as z. By the constants' own notes, the base (20) is the back layer and
	/// the top window (10) the front one; elements within a layer are separated by 0.1 steps.
	/// </summary>
	private const float cBase_Distance = 20;					///< ベース
	private const float cMaskeditem_Distance = 19;				///< マスクアイテム
	private const float cFrame_Distance = 18;					///< アイテム枠
	private const float cItem_Distance = 17;					///< アイテムアイコン
	public const float cMainFrame_Distance = 16;				///< メイン枠
	private const float cOnFrame_Distance = 15;					///< オン枠
	private const float cFloating_Distance = 14;				///< フローティングウィンドウ上
	private const float cCharacter_Distance = 13;				///< キャラクター
	private const float cBalloon_Distance = 12;					///< バルーン
	private const float cTop_Distance = 11;						///< ウエイトウィンドウ
	private const float cTopWindow_Distance = 10;				///< 一番前面ウィンドウ
	
	/// <summary>
	/// ButtonNum covers every touch rectangle, while ButtonSpriteNum covers only the first four
	/// buttons, which own a sprite.
	/// </summary>
	private const int ButtonNum = 8;							///< ボタンの数
	private const int ButtonSpriteNum = 4;						///< ボタンのスプライト数
	
	/// <summary>
	/// readonly only fixes the array reference. Start overwrites the Restore entries with the N_
	/// patterns for non-Japanese text, so each layout instance holds its own copy.
	/// </summary>
	private readonly int[] ButtonSprPtnOff = new int[]{
		(int)eAnimID.shp_exit_off,
		(int)eAnimID.pdlc_left_off,
		(int)eAnimID.pdlc_right_off,
		(int)eAnimID.pdlc_rst_off,
	};
	
	private readonly int[] ButtonSprPtnOn = new int[]{
		(int)eAnimID.shp_exit_on,
		(int)eAnimID.pdlc_left_on,
		(int)eAnimID.pdlc_right_on,
		(int)eAnimID.pdlc_rst_on,
	};
	
	/// <summary>
	/// Rectangles in layout space, indexed by eButtonID. The first four also place the button
	/// sprites; the Listen and Item entries line up with the current-page plates at y 192 and 378.
	/// </summary>
	private static readonly int[] ButtonSprPosX = new int[]{
		816,	// Close
		12,		// Left
		476,	// Right
		810,	// Restore
		
		28,		// Listen0
		28,		// Listen1
		16,		// Item0
		16,		// Item1
	};
	
	private static readonly int[] ButtonSprPosY = new int[]{
		12,		// Close
		566,	// Left
		566,	// Right
		578,	// Restore
		
		192,	// Listen0
		378,	// Listen1
		192,	// Item0
		378,	// Item1
	};
	
	private static readonly int[] ButtonSprWidth = new int[]{
		116,	// Close
		132,	// Left
		132,	// Right
		140,	// Restore
		
		192,	// Listen0
		192,	// Listen1
		598,	// Item0
		598,	// Item1
	};
	
	private static readonly int[] ButtonSprHeight = new int[]{
		62,		// Close
		68,		// Left
		68,		// Right
		52,		// Restore
		
		160,	// Listen0
		160,	// Listen1
		160,	// Item0
		160,	// Item1
	};
	
	/// <summary>
	/// cWindowSpan is the x distance between plate columns and also the scroll distance of one
	/// page. cPlateNum covers the previous, current and next page, with cPerPageItems plates each.
	/// </summary>
	private const int cWindowSpan = 976;
	private const int cPlateNum = 6;
	private const int cPerPageItems = 2;
	/// <summary>
	/// These durations are compared with summed Time.deltaTime, so they are seconds despite the
	/// Frame suffix.
	/// </summary>
	private const float cListenBGMFrame = 30;
	private const SoundManager.eBGMLabel cPDLCBGMID = SoundManager.eBGMLabel.S01;
	private const float cProdactGetProductInfoFrame = 30;			// ギブアップまで30秒
	private const float cStartTransactionCheckFrame = 2;			// 開始の時はチェックまで2秒
	private const float cPurchasesTransactionCheckFrame = 90;		// 購入の時はチェックまで90秒
	private const float cTransactionEndWait = 2;					// 購入完了までに２秒くらい見てあげて
	
	/// <summary>
	/// The top-level state, read and written by Update, the two fade delegates and
	/// UpdateButtonFunc.
	/// </summary>
	private ePDLCLayoutState PDLCLayoutState { get; set; }
	/// <summary>
	/// True while a page scroll or the exit is running. Main skips touch handling while it is set,
	/// and UpdatePageItems leaves the indicators alone.
	/// </summary>
	private bool OnAnimation { get; set; }
	/// <summary>
	/// Set once a held touch moves 16 or more units from ScrollStartPosX; while it is set,
	/// ScrollOffsets follows the finger.
	/// </summary>
	private bool IsDragging { get; set; }
	
	/// <summary>
	/// Allocated with MAX entries so that its Length gives NumOfItems; the entries themselves are
	/// not read here.
	/// </summary>
	private ePDLCID[] PDLCIDList { get; set; }
	private int NowPage { get; set; }
	private int NumOfItems { get; set; }
	private int NumMaxPages { get; set; }
	
	/// <summary>
	/// PlayListenID is the product being previewed (-1 for none), and PlayListenFrame is the
	/// seconds left. A new ID with 0 seconds left makes UpdateListenCheck start playback on the
	/// next frame.
	/// </summary>
	private int PlayListenID { get; set; }
	private float PlayListenFrame { get; set; }
	
	/// <summary>
	/// ScrollStartPosX uses 0 to mean not set. ScrollOffsets is the current x shift of all plates.
	/// ScrollDirCount is the number of pages still to scroll: positive toward the next page,
	/// negative toward the previous one.
	/// </summary>
	private float ScrollStartPosX { get; set; }
	private float ScrollOffsets { get; set; }
	private int ScrollDirCount { get; set; }
	/// <summary>
	/// One touch tracker, shared with the caution window. Many paths call ResetState and ResetFlick
	/// so that one touch is not handled twice across state changes.
	/// </summary>
	private UITouchControl mUITouch = new UITouchControl();
	
	// 購入プレート
	private class PDLCPlate
	{
		//! プレートスプライトのID
		private enum ePlateSprID
		{
			/// <summary>
			/// Indexes PlateSprList. Cover is shown over plates that cannot be bought, and Listen
			/// is the preview button.
			/// </summary>
			Plate = 0,
			Shadow,
			Cover,
			Icon,
			Listen,
			
			MAX,
		}
		
		//! プレートテキストのID
		private enum ePlateTextID
		{
			/// <summary>
			/// Indexes PlateTextList. Enable holds the reason an item cannot be bought, and Price
			/// is right-aligned at its anchor.
			/// </summary>
			Title = 0,
			Info,
			Enable,
			Price,
			
			MAX,
		}
		
		//! 各スプライトのアニメ番号
		private int[] PlateSprPtn = {
			(int)eAnimID.pdlc_plate,
			(int)eAnimID.pdlc_plate_sh,
			(int)eAnimID.pdlc_plate_cover,
			(int)eAnimID.pdlc_itm_00,
			(int)eAnimID.pdlc_listen_off
		};
		
		/// プレートコンストラクト
		public PDLCPlate( UIPDLCLayout inPDLCLayout, Vector2 inBasePosition, PackedSprite inPrefab )
		{
			// Each plate clones five sprites from the shared prefab and four text objects, all
			// hidden. They become visible only through SetShow and UpdateInfo.
			ParentLayout = inPDLCLayout;
			BasePosition = inBasePosition;
			TextOffset = Vector2.zero;
			
			PlateSprList = new PackedSprite[(int)ePlateSprID.MAX];
			if (ParentLayout.IsLanguageJP)
			{
				// PlateSprPtn is an instance field, so setting slot 4 here changes only this
				// plate's listen pattern.
				PlateSprPtn[4] = (int)eAnimID.pdlc_listen_off;
			}
			else
			{
				PlateSprPtn[4] = (int)eAnimID.N_pdlc_listen_off;
			}
			
			for ( int buff = 0; buff < (int)ePlateSprID.MAX ; buff++ )
			{
				PlateSprList[buff] = PackedSprite.Instantiate( inPrefab );
				PlateSprList[buff].CalcCamera = CalcCamera.GetCamera;
				PlateSprList[buff].Hide( true );
				PlateSprList[buff].PlayAnim( PlateSprPtn[buff] );
			}
			
			PlateTextList = new SpriteText[(int)ePlateTextID.MAX];
			for ( int buff = 0; buff < (int)ePlateTextID.MAX ; buff++ )
			{
				PlateTextList[buff] = ParentLayout.GetTextInstantiate();
				PlateTextList[buff].CalcCamera = CalcCamera.GetCamera;
				PlateTextList[buff].SetCharacterSize(ParentLayout.TextSize * 1.2f);
				PlateTextList[buff].Hide(true);
			}
			// All texts are created at 1.2 times TextSize, and then the description is set back to
			// the base size.
			PlateTextList[(int)ePlateTextID.Info].SetCharacterSize(ParentLayout.TextSize);
			PlateTextList[(int)ePlateTextID.Price].SetAnchor( SpriteText.Anchor_Pos.Upper_Right );
			PlateTextList[(int)ePlateTextID.Price].SetAlignment( SpriteText.Alignment_Type.Right );
			// Placing the pieces once at offset 0 puts every piece at its column position before
			// the first scroll update.
			UpdateOffsetPosition(0.0f);
		}
		
		/// プレートのオフセット座標更新
		public void UpdateOffsetPosition( float inScrollOffset )
		{
			// Every piece is placed from the plate's base plus the shared scroll offset, so
			// changing ScrollOffsets by cWindowSpan moves a plate exactly one column. For example,
			// the middle column's base x of 16 with an offset of -976 lands on -960, the previous
			// column's base.
			float setx = BasePosition.x + inScrollOffset;
			float sety = BasePosition.y;
			
			// The z steps put the shadow (16.1) behind the plate (16), the icon (15.8) and listen
			// button (15.7) in front of it, and the cover (14.9) in the nearer OnFrame layer.
			PlateSprList[(int)ePlateSprID.Plate].transform.position 	= calcoffset(new Vector3( setx, sety, cMainFrame_Distance ));
			PlateSprList[(int)ePlateSprID.Shadow].transform.position 	= calcoffset(new Vector3( setx, sety, cMainFrame_Distance+0.1f ));
			PlateSprList[(int)ePlateSprID.Cover].transform.position 	= calcoffset(new Vector3( setx, sety, cOnFrame_Distance-0.1f ));
			PlateSprList[(int)ePlateSprID.Icon].transform.position 		= calcoffset(new Vector3( setx + cFrame_Distance , sety+ cFrame_Distance ,cMainFrame_Distance-0.2f));
			PlateSprList[(int)ePlateSprID.Listen].transform.position 	= calcoffset(new Vector3( setx + 128-116, sety+110 ,cMainFrame_Distance-0.3f));
			
			// TextOffset is added to the texts only. PushPlate sets it, and it takes effect on the
			// next call here, which UpdatePageDraw makes every frame in Main.
			PlateTextList[(int)ePlateTextID.Title].transform.position 	= calcoffset(new Vector3( setx + 136 + TextOffset.x, sety+cTopWindow_Distance + TextOffset.y, cOnFrame_Distance ));
			PlateTextList[(int)ePlateTextID.Info].transform.position 	= calcoffset(new Vector3( setx + 136 + TextOffset.x, sety+30+16 + TextOffset.y, cOnFrame_Distance ));
			PlateTextList[(int)ePlateTextID.Enable].transform.position 	= calcoffset(new Vector3( setx + 130 + TextOffset.x, sety+108 + TextOffset.y, cOnFrame_Distance-0.2f));
			PlateTextList[(int)ePlateTextID.Price].transform.position 	= calcoffset(new Vector3( setx + 446+128 + TextOffset.x, sety+108 + TextOffset.y, cOnFrame_Distance ));
		}
		
		/// プレート情報更新
		public void UpdateInfo( int inPDLCID )
		{
			// Does nothing unless the network was up at boot and product info arrived, so in that
			// case the plates keep their old contents.
			if (!ParentLayout.IsBootEnableNetWork || !ParentLayout.IsGetProductInfo)
			{
				return;
			}
			
			PDLCID = inPDLCID;
			
			// アイコン更新
			int iconbuff = inPDLCID;
			// IDs 0 to 2 get their own icon; every CD product (3 and above) shares the pdlc_itm_03
			// pattern.
			if (iconbuff > 3)
			{
				iconbuff = 3;
			}
			PlateSprList[(int)ePlateSprID.Icon].PlayAnim(PlateSprPtn[(int)ePlateSprID.Icon]+iconbuff);
			
			// テキスト更新
			PlateTextList[(int)ePlateTextID.Title].Text 		= "[#331D38]"+MENU_SYSTEM_.GetMessage( (int)MENU_SYSTEM_.eMessage.PDLC_0000 + inPDLCID );		// カテゴリ名
			PlateTextList[(int)ePlateTextID.Info].Text  		= "[#331D38]"+MENU_SYSTEM_.GetMessage( (int)MENU_SYSTEM_.eMessage.PDLC_0012 + inPDLCID );		// 説明
			string pricebuff = InAppPurchasesControl.GetProductPrice(inPDLCID);
			PlateTextList[(int)ePlateTextID.Price].Text 		= "[#331D38]"+pricebuff;		// 値段
			
			// 購入可否
			bool enableflag = true;
			// disflag selects the reason text. It is 0 when purchases or the network are off. When
			// CheckPDLCPurchase returns false, it is 1 for product 0, 3 for product 2 when both
			// item counts are 0, and 2 for product 2 otherwise and for every other product. It
			// stays -1 only when the item can be bought.
			int disflag = -1;
			if (!ParentLayout.IsEnableInAppPurchase || !ParentLayout.IsEnableNetWork)
			{
				enableflag = false;
				disflag = 0;
			}
			else if (!ParameterUtility.CheckPDLCPurchase(inPDLCID))
			{
				enableflag = false;
				if (inPDLCID == 0)
				{
					disflag = 1;
				}
				else if (inPDLCID == 2)
				{
					disflag = 2;
					// 小包持ってなかったら
					if (ParameterUtility.GetItemNum( (int)Message.item.NK_MAMENUBLES_B1 ) == 0 &&
						ParameterUtility.GetItemNum( (int)Message.item.NK_MAMENUBLES_B2 ) == 0)
					{
						disflag = 3;
					}
				}
				else
				{
					disflag = 2;
				}
			}
			IsEnablePDLC = enableflag;
			// While the item can be bought, the listen button appears only for CD products and
			// only if the plate is shown. UpdatePlateInfo calls SetShow(true) before UpdateInfo,
			// so IsShow is already current.
			if (IsEnablePDLC)
			{
				PlateTextList[(int)ePlateTextID.Enable].Hide(true);
				PlateSprList[(int)ePlateSprID.Cover].Hide(true);
				
				if (inPDLCID >= 3)
				{
					PlateSprList[(int)ePlateSprID.Listen].Hide(!IsShow);		// 視聴ボタン表示　black表示物次第で表示
				}
				else
				{
					PlateSprList[(int)ePlateSprID.Listen].Hide(true);
				}
			}
			else
			{
				// 不可能理由表示
				PlateTextList[(int)ePlateTextID.Enable].Hide(false);
				string disstr = string.Empty;
				switch (disflag)
				{
					case 0: 
						disstr = "[#FF0000]"+MENU_SYSTEM_.GetMessage( (int)MENU_SYSTEM_.eMessage.PDLC_0030 );
						break;
					case 1:
						disstr = "[#FF0000]"+MENU_SYSTEM_.GetMessage( (int)MENU_SYSTEM_.eMessage.PDLC_0031 );
						break;
					case 2:
						disstr = "[#FF0000]"+MENU_SYSTEM_.GetMessage( (int)MENU_SYSTEM_.eMessage.PDLC_0032 );
						break;
					case 3:
						disstr = "[#FF0000]"+MENU_SYSTEM_.GetMessage( (int)MENU_SYSTEM_.eMessage.PDLC_0033 );
						break;
				}
				PlateTextList[(int)ePlateTextID.Enable].Text = disstr;
				PlateSprList[(int)ePlateSprID.Cover].Hide(false);
				PlateSprList[(int)ePlateSprID.Listen].Hide(true);
			}
		}
		
		/// プレート全体の非表示設定
		public void SetShow( bool inIsShow )
		{
			// ここに入ってくる場合は通信OKなはず
			if (!ParentLayout.IsBootEnableNetWork || !ParentLayout.IsGetProductInfo)
			{
				return;
			}
			
			// Showing leaves the cover, reason text and listen button to UpdateInfo, while hiding
			// clears them as well.
			IsShow = inIsShow;
			
			PlateSprList[(int)ePlateSprID.Plate].Hide( !inIsShow );
			PlateSprList[(int)ePlateSprID.Shadow].Hide( !inIsShow );
			PlateSprList[(int)ePlateSprID.Icon].Hide( !inIsShow );
			
			PlateTextList[(int)ePlateTextID.Title].Hide( !inIsShow );
			PlateTextList[(int)ePlateTextID.Info].Hide( !inIsShow );
			PlateTextList[(int)ePlateTextID.Price].Hide( !inIsShow );
			
			if ( !inIsShow )
			{
				PlateSprList[(int)ePlateSprID.Cover].Hide( true );
				PlateTextList[(int)ePlateTextID.Enable].Hide( true );
				PlateSprList[(int)ePlateSprID.Listen].Hide( !inIsShow );
			}
		}
		
		/// プレートを押された演出(押している/押していない)
		public void PushPlate( bool inIsPush )
		{
			// ここに入ってくる場合は通信OKなはず
			if (!ParentLayout.IsBootEnableNetWork || !ParentLayout.IsGetProductInfo)
			{
				return;
			}
			
			// Only a plate that can be bought moves when pressed, by (2, -2). Releasing, or
			// pressing a blocked plate, resets the offsets to zero. The shadow sprite is never
			// offset.
			Vector3 setoffset = Vector3.zero;
			TextOffset = Vector2.zero;
			
			if ( inIsPush && IsEnablePDLC )
			{
				setoffset = new Vector3( 2, -2, 0 );
				TextOffset = new Vector2( 2, 2 );
			}
			
			PlateSprList[(int)ePlateSprID.Plate].SetOffset( setoffset );
			PlateSprList[(int)ePlateSprID.Icon].SetOffset( setoffset );
			PlateSprList[(int)ePlateSprID.Cover].SetOffset( setoffset );
			PlateSprList[(int)ePlateSprID.Listen].SetOffset( setoffset );
			
		}
		
		/// 視聴ボタンを押されているか
		public void PushListen( bool inIsPush )
		{
			// ここに入ってくる場合は通信OKなはず
			if (!ParentLayout.IsBootEnableNetWork || !ParentLayout.IsGetProductInfo)
			{
				return;
			}
			
			// Picks the JP or N_ on/off pattern, matching what the constructor set for this plate.
			if (ParentLayout.IsLanguageJP)
			{
				if ( inIsPush )
				{
					PlateSprList[(int)ePlateSprID.Listen].PlayAnim( (int)eAnimID.pdlc_listen_on );
				}
				else
				{						
					PlateSprList[(int)ePlateSprID.Listen].PlayAnim( (int)eAnimID.pdlc_listen_off );
				}
			}
			else
			{
				if ( inIsPush )
				{
					PlateSprList[(int)ePlateSprID.Listen].PlayAnim( (int)eAnimID.N_pdlc_listen_on );
				}
				else
				{						
					PlateSprList[(int)ePlateSprID.Listen].PlayAnim( (int)eAnimID.N_pdlc_listen_off );
				}				
			}
		}
		
		
		
		/// 視聴ボタンを押させるか
		public bool IsEnableListen()
		{
			// Previewing is allowed for CD products (index 3 and up) that CheckPDLCPurchase
			// reports as purchasable, the same check UpdateInfo uses to mark an item buyable.
			if (PDLCID >= (int)ePDLCID.PDLC_CD001 && ParameterUtility.CheckPDLCPurchase(PDLCID))
			{
				return true;
			}
			return false;
		}
		
		/// DLCを購入可能かどうか
		public bool IsEnablePDLCPlate()
		{
			return IsEnablePDLC;
		}
		
		
		#region var
		private UIPDLCLayout ParentLayout { get; set; }
		
		public int PDLCID { get; set; }
		private Vector2 BasePosition { get; set; }				///< プレートの位置
		private PackedSprite[] PlateSprList { get; set; }				///< プレートの各スプライトのリスト
		
		private bool IsEnablePDLC { get; set; }					///< 購入できるか
		private bool IsShow { get; set; }						///< プレート表示
		
		private Vector2 TextOffset { get; set; }				///< プレートの押下時テキストオフセット
		private SpriteText[] PlateTextList { get; set; }				///< プレートのテキストオブジェクトリスト
		#endregion
	}
	private PDLCPlate[] PlateList { get; set; }
	
	private bool[] IsPushListen { get; set; }
	
	// ウエイトスクリーン
	private class PDLCWaitScreen
	{
		/// 初期化
		public PDLCWaitScreen( PackedSprite inPrefab )
		{
			// A wait sprite plus a full-screen dimming sprite; SetShow toggles both, and
			// UpdateAlpha pulses the wait sprite while it is shown.
			WaitSpr = PackedSprite.Instantiate( inPrefab );
			WaitSpr.CalcCamera = CalcCamera.GetCamera;
			WaitSpr.Hide( true );
			WaitSpr.PlayAnim( (int)eAnimID.pdlc_wait );
			// 213/2 is integer division, giving 106.
			WaitSpr.transform.position = calcoffset(new Vector3( 213/2, 420-106, cTop_Distance ));
			
			// ブラックスプライト化
			// テクスチャ作成
			BlackTexture = new Texture2D( 2, 2 );
			Color[] setpix = new Color[]
			{
				new Color(0,0,0,0.25f),
				new Color(0,0,0,0.25f),
				new Color(0,0,0,0.25f),
				new Color(0,0,0,0.25f),
			};
			BlackTexture.SetPixels( setpix );
			BlackTexture.Apply();
			
			// マテリアル作成
			Material setmaterial = Resources.Load( "Materials/BG/BGAlphaMaterial", typeof(Material)) as Material;
			// The loaded material is copied, so assigning the black texture does not change the
			// shared asset.
			BlackMaterial = new Material( setmaterial );
			BlackMaterial.mainTexture = BlackTexture;
			
			// スプライト
			Vector3 setpos = new Vector3( 0, 0, cTop_Distance+0.1f );
			// Placed 0.1 behind the wait sprite in the top layer, so it covers the plates and
			// buttons but not the wait sprite.
			BlackSprite = Sprite.Create( "BlackTexture", setpos );
			BlackSprite.CalcCamera = CalcCamera.GetCamera;
			BlackSprite.Setup( 1440, 1024 , Vector2.zero, new Vector2(BlackTexture.width, BlackTexture.height), BlackMaterial );
			BlackSprite.anchor = SpriteRoot.ANCHOR_METHOD.MIDDLE_CENTER;
			BlackSprite.Hide(true);
			
			AlphaFrame = 0;
			AlphaState = 0;
			IsSetShow = false;
		}
		
		/// Set(Show)状態でウエイトのアルファ上下更新
		public void UpdateAlpha()
		{
			// Advances only between SetShow(true) and SetShow(false), and only in layout states
			// that call it each frame.
			if (!IsSetShow)
			{
				return;
			}
			
			// 透明と１にする
			const float cAlphaFadeFrame = 1.5f;
			const float cAlphaWaitFrame = 1;
			// State 0 raises alpha from 0.25 to 1 over 1.5 s, and state 2 lowers it back over 1.5
			// s. State 1 holds for 1 s, then picks the next phase from the exact current alpha:
			// 0.25 leads to state 2, any other value to state 0.
			switch (AlphaState)
			{
				case 0:
					// フェードイン
					AlphaFrame += Time.deltaTime;
					SetAlpha = Utility.Smooth(0.25f, 1, AlphaFrame/cAlphaFadeFrame );
					
					if (AlphaFrame >= cAlphaFadeFrame)
					{
						AlphaFrame = 0;
						AlphaState = 1;
					}
					WaitSpr.Color = new Color( 1, 1, 1, SetAlpha );
					break;
				case 1:
					// 停滞
					AlphaFrame += Time.deltaTime;
					if (AlphaFrame >= cAlphaWaitFrame )
					{
						AlphaFrame = 0;
						if (SetAlpha == 0.25f )
						{
							AlphaState = 2;
						}
						else
						{
							AlphaState = 0;
						}
					}
					break;
				case 2:
					// フェードアウト
					AlphaFrame += Time.deltaTime;
					SetAlpha = Utility.Smooth(1.0f, 0.25f, AlphaFrame/cAlphaFadeFrame );
					
					if (AlphaFrame >= cAlphaFadeFrame)
					{
						AlphaFrame = 0;
						AlphaState = 1;
					}
					WaitSpr.Color = new Color( 1, 1, 1, SetAlpha );
					break;
			}
		}
		
		/// ウエイト表示切替
		public void SetShow(bool inIsShow)
		{
			// Showing restarts the pulse from state 0 at full alpha. Hiding keeps the pulse state
			// but stops UpdateAlpha from advancing it.
			IsSetShow = inIsShow;
			
			if (IsSetShow)
			{
				AlphaState = 0;
				AlphaFrame = 0;
				WaitSpr.Color = new Color( 1, 1, 1, 1 );
			}
			
			WaitSpr.Hide( !inIsShow );
			BlackSprite.Hide( !inIsShow );
		}
		
		#region var
		private PackedSprite WaitSpr { get; set; }
		
		private Sprite BlackSprite { get; set; }				///< ブラックスプライト
		private Material BlackMaterial { get; set; }			///< ブラックマテリアル
		private Texture2D BlackTexture { get; set; }			///< ブラックテクスチャ
		
		private bool IsSetShow { get; set; }					///< Showで表示中かどうか
		private float SetAlpha { get; set; }					///< 現在のアルファ値
		private float AlphaFrame { get; set; }					///< カウント中の補間用フレーム
		private int AlphaState { get; set; }					///< Alpha変更状態
		#endregion
	}
	private PDLCWaitScreen WaitScreen { get; set; }
	
	// キャラクター
	//   アニメ        :->  pdlc_navi_1-> pdlc_navi_0を繰り返し
	//   バルーンアニメ:->  pdlc_balloon
	private class PDLCCharacter
	{
		/// <summary>
		/// Positions are in layout space. The text is placed relative to the balloon origin, for
		/// example x 382 + 176 = 558.
		/// </summary>
		private const int CharacterPosX = 320+282;
		private const int CharacterPosY = 88;
		
		private const int BalloonPosX = 320+62;
		private const int BalloonPosY = 12;
		
		private const int TextPosX = 176;
		private const int TextPosY = 82;
		
		/// <summary>
		/// None lasts until OpenStartBalloon. The Error states wait for their condition to clear,
		/// Start re-checks after 5 s, and Idle re-checks every frame.
		/// </summary>
		public enum eCharacterState
		{
			None,			///< 来客はまだ
			
			Start,			///< 来客
			Error,			///< エラー待ち時
			ErrorNetWork,	///< 通信エラー
			ErrorInAppPurchase,	///< アプリ内購入不可能
			ErrorTimeOut,	///< タイムアウト
			Purchases,		///< 購入した所のメッセージ
			Idle,			///< 購入終わったよの状態
		}
		
		public PDLCCharacter( UIPDLCLayout inPDLCLayout, PackedSprite inPrefab )
		{
			// The character is visible from creation, while the balloon and text stay hidden until
			// OpenStartBalloon.
			ParentLayout = inPDLCLayout;
			
			CharacterSpr = PackedSprite.Instantiate( inPrefab );
			CharacterSpr.CalcCamera = CalcCamera.GetCamera;
			CharacterSpr.transform.position = calcoffset(new Vector3( CharacterPosX, CharacterPosY, cCharacter_Distance ));
			CharacterSpr.Hide(false);
			CharacterSpr.PlayAnim( (int)eAnimID.pdlc_navi_0 );
			
			BalloonSpr = PackedSprite.Instantiate( inPrefab );
			BalloonSpr.CalcCamera = CalcCamera.GetCamera;
			BalloonSpr.transform.position = calcoffset(new Vector3( BalloonPosX, BalloonPosY, cBalloon_Distance ));
			BalloonSpr.Hide(true);
			BalloonSpr.PlayAnim( (int)eAnimID.pdlc_balloon );
			
			
			CharacterText = ParentLayout.GetTextInstantiate();
			CharacterText.CalcCamera = CalcCamera.GetCamera;
			CharacterText.SetCharacterSize(ParentLayout.TextSize);
			CharacterText.transform.position = calcoffset(new Vector3( BalloonPosX+TextPosX,BalloonPosY+TextPosY,cBalloon_Distance-0.1f));
			CharacterText.Hide(true);
			CharacterText.SetAnchor( SpriteText.Anchor_Pos.Middle_Center );
			CharacterText.SetAlignment( SpriteText.Alignment_Type.Center );
			// Line spacing is tightened to 0.72 for Japanese text and left at 1 otherwise.
			CharacterText.SetLineSpacing( ParentLayout.IsLanguageJP ? 0.72f : 1 );
			
			CharacterState = eCharacterState.None;
			StateTimer = 0;
			
			// -1 marks no message and no animation yet, so the first ChangeBalloonMessage always
			// counts as a change and starts pdlc_navi_0.
			MessageID = -1;
			CharaAnimID = -1;
		}
		
		/// 常時更新
		public void UpdateCharacter()
		{
			switch (CharacterState)
			{
				case eCharacterState.Start:
					// Start holds the opening message for 5 s of summed time before
					// CheckCharacterState may replace it.
					StateTimer += Time.deltaTime;
					if (StateTimer >= 5)
					{
						// エラー入ってなくて初めてなら切り替え
						CheckCharacterState();
					}
					break;
				case eCharacterState.Idle:
					// エラー入ってなくて初めてなら切り替え
					CheckCharacterState();
					break;
				// ErrorNetWork and ErrorInAppPurchase return to Start, with a fresh timer, once
				// the layout flag is true again; ErrorTimeOut has no way back.
				case eCharacterState.ErrorNetWork:
					if (ParentLayout.IsEnableNetWork)
					{
						StateTimer = 0;
						CharacterState = eCharacterState.Start;
					}
					break;
				case eCharacterState.ErrorTimeOut:
					break;
				case eCharacterState.ErrorInAppPurchase:
					if (ParentLayout.IsEnableInAppPurchase)
					{
						StateTimer = 0;
						CharacterState = eCharacterState.Start;
					}
					break;
			}
		}
		
		/// エラー中か確認して状態切替
		private void CheckCharacterState()
		{
			// Errors are checked in order: network first, then purchase permission. The timeout
			// flag only decides which network message is shown.
			if (!ParentLayout.IsEnableNetWork)
			{
				if (!ParentLayout.IsTimeOut)
				{
					ChangeBalloonMessage((int)MENU_SHOP_.eMessage.PDLC_0003);
					CharacterState = eCharacterState.ErrorNetWork;
				}
				else
				{
					ChangeBalloonMessage((int)MENU_SHOP_.eMessage.PDLC_0007);
					CharacterState = eCharacterState.ErrorTimeOut;
				}
			}
			else if (!ParentLayout.IsEnableInAppPurchase)
			{
				ChangeBalloonMessage((int)MENU_SHOP_.eMessage.PDLC_0004);
				CharacterState = eCharacterState.ErrorInAppPurchase;
			}
			else if (CharacterState != eCharacterState.Idle)
			{
				ChangeBalloonMessage((int)MENU_SHOP_.eMessage.PDLC_0001);
				CharacterState = eCharacterState.Idle;
			}
		}
		
		/// 購入したので会話変更
		public void PurchasesCharacter()
		{
			// Setting Idle directly means later UpdateCharacter calls keep the PDLC_0002 message
			// unless an error appears.
			ChangeBalloonMessage((int)MENU_SHOP_.eMessage.PDLC_0002);
			CharacterState = eCharacterState.Idle;
		}
		
		/// 退出したので会話終了
		public void ExitCharacter()
		{
			ChangeBalloonMessage((int)MENU_SHOP_.eMessage.PDLC_0005);
			// None stops UpdateCharacter from changing the message while the screen exits.
			CharacterState = eCharacterState.None;
		}
		
		/// 会話ウィンドウ開く
		public void OpenStartBalloon( bool inIsEnableNetWork, bool inIsEnableInAppPurchase, bool inIsGetProductInfo, bool inIsTimeOut )
		{
			// バルーン開いてちゃん
			BalloonSpr.Hide(false);
			
			// Error is a placeholder value; every branch below overwrites it.
			CharacterState = eCharacterState.Error;
			int listid = 0;
			if (!inIsEnableNetWork)
			{
				if (!inIsTimeOut)
				{
					// 通信不可能
					listid = (int)MENU_SHOP_.eMessage.PDLC_0003;
					CharacterState = eCharacterState.ErrorNetWork;
				}
				else
				{
					// 通信不可能
					listid = (int)MENU_SHOP_.eMessage.PDLC_0007;
					CharacterState = eCharacterState.ErrorTimeOut;
				}
			}
			else if (!inIsEnableInAppPurchase)
			{
				// USERが発行できない設定
				listid = (int)MENU_SHOP_.eMessage.PDLC_0004;
				CharacterState = eCharacterState.ErrorInAppPurchase;
			}
			else if (!inIsGetProductInfo)
			{
				// せーぶ知らせできない
				listid = (int)MENU_SHOP_.eMessage.PDLC_0007;
				CharacterState = eCharacterState.ErrorTimeOut;
			}
			else
			{
				listid = (int)MENU_SHOP_.eMessage.PDLC_0000;
				CharacterState = eCharacterState.Start;
			}
			
			// 吹き出し更新
			ChangeBalloonMessage(listid);
			
			// テキスト表示
			CharacterText.Hide(false);
		}
		
		/// 吹き出しの文字変更
		private void ChangeBalloonMessage(int inMessageID)
		{
			// The text is reset on every call, but the character animation toggles between
			// pdlc_navi_0 and pdlc_navi_1 only when the message ID differs from the last one. For
			// example, three different messages in a row play navi_0, navi_1, navi_0.
			int beforebuff = MessageID;
			bool changeflag = false;
			
			MessageID = inMessageID;
			
			if (MessageID != beforebuff )
			{
				changeflag = true;
			}
			
			// テキスト更新
			CharacterText.Text = "[#000000]"+MENU_SHOP_.GetMessage( inMessageID );
			
			if (changeflag)
			{
				// アニメ番号変更
				int animbuff = (int)eAnimID.pdlc_navi_0;
				if (CharaAnimID == (int)eAnimID.pdlc_navi_0)
				{
					animbuff = (int)eAnimID.pdlc_navi_1;
				}
				else if (CharaAnimID == (int)eAnimID.pdlc_navi_1)
				{
					animbuff = (int)eAnimID.pdlc_navi_0;
				}
				CharaAnimID = animbuff;
				CharacterSpr.PlayAnim(CharaAnimID);
			}
		}
		
		#region var
		private UIPDLCLayout ParentLayout { get; set; }
		
		private PackedSprite CharacterSpr { get; set; }			///< キャラクター本体
		private PackedSprite BalloonSpr { get; set; }			///< バルーンスプライト
		private SpriteText CharacterText { get; set; }			///< テキストオブジェクト
		
		private eCharacterState CharacterState { get; set; }	///< キャラクター状態
		private float StateTimer { get; set; }					///< 状態判定用のタイマー
		private int MessageID { get; set; }						///< 所持している文字ID
		private int CharaAnimID { get; set; }					///< 所持しているアニメID
		#endregion
	}
	private PDLCCharacter ShopCharacter { get; set; }
	
	// 注意用ウィンドウ表示クラス
	private class PDLCCautionWindow
	{
		/// <summary>
		/// Idle and Complite are one-frame entry states that reset the touch and move on to
		/// OpenText0 or OpenText1. Close is final until OpenCompliteWindow reopens the window.
		/// </summary>
		private enum eWindowState
		{
			None = 0,
			Idle,			///< 通常(注意状態)
			OpenText0,		///< 注意文章
			OpenText1,		///< 最終注意
			Complite,		///< 最終購入完了表示
			Close,			///< 終わって戻った
		}
		
		public PDLCCautionWindow( UIPDLCLayout inPDLCLayout, PackedSprite inPrefab )
		{
			// The window, OK button and CancelWarning text are visible as soon as this is built,
			// which lets StartCaution show them right after the fade-in.
			ParentLayout = inPDLCLayout;
			
			WindowSpr = PackedSprite.Instantiate( inPrefab );
			WindowSpr.CalcCamera = CalcCamera.GetCamera;
			WindowSpr.transform.position = calcoffset(new Vector3( 320-162, 320-140, cTopWindow_Distance ));
			WindowSpr.Hide(false);
			WindowSpr.PlayAnim( (int)eAnimID.pdlc_window );
			
			OKSpr = PackedSprite.Instantiate( inPrefab );
			OKSpr.CalcCamera = CalcCamera.GetCamera;
			OKSpr.transform.position = calcoffset(new Vector3( 350, 378, cTopWindow_Distance-0.1f ));
			OKSpr.Hide(false);
			OKSpr.PlayAnim( (int)eAnimID.pdlc_window_okoff );
			
			WindowText = ParentLayout.GetTextInstantiate();
			WindowText.CalcCamera = CalcCamera.GetCamera;
			WindowText.SetCharacterSize(ParentLayout.TextSize);
			WindowText.transform.position = calcoffset(new Vector3( 320+128+35,282,cTopWindow_Distance-0.2f));
			WindowText.Hide(false);
			WindowText.SetAnchor( SpriteText.Anchor_Pos.Middle_Center );
			WindowText.SetAlignment( SpriteText.Alignment_Type.Center );
			WindowText.Text = "[#000000]"+MENU_SYSTEM_.GetMessage( (int)MENU_SYSTEM_.eMessage.CancelWarning );
			
			WindowState = eWindowState.Idle;
		}
		
		/// 注意ウィンドウ更新
		public void UpdateCautionWindow( UITouchControl inUITouch )
		{
			// 文字表示中はOKボタンだけ効くように
			switch (WindowState)
			{
				// Resetting the touch on entry stops a press that began before the window from
				// counting as an OK click.
				case eWindowState.Idle:
					inUITouch.ResetState();
					WindowState = eWindowState.OpenText0;
					break;
				case eWindowState.Complite:
					inUITouch.ResetState();
					WindowState = eWindowState.OpenText1;
					break;
				case eWindowState.OpenText0:
				case eWindowState.OpenText1:
					// OKエリアのクリック処理を取る
					Rect okrect = new Rect(350,378,260,68);
					// A click inside the rectangle that is no longer active is treated as the
					// confirming release; while the touch is still active, only the pressed
					// pattern is shown.
					if ( inUITouch.isClickRect(ParentLayout.calctouchoffset(okrect)) )
					{
						if ( !inUITouch.isActiveRect(ParentLayout.calctouchoffset(okrect)) )
						{
							inUITouch.ResetState();
							
							// OpenText0 needs a second confirmation: the text switches to
							// CancelWarningOverlap and the window stays open. Only OK in OpenText1
							// hides everything and sets Close.
							if (WindowState == eWindowState.OpenText0)
							{
								// ループして本当に購入するか
								WindowState = eWindowState.OpenText1;
								WindowText.Text = "[#000000]"+MENU_SYSTEM_.GetMessage( (int)MENU_SYSTEM_.eMessage.CancelWarningOverlap );
								SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_windowclose);
							}
							else
							{						
								// 閉じて終わり
								OKSpr.Hide(true);
								WindowSpr.Hide(true);
								WindowText.Hide(true);
								SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_windowclose);
								WindowState = eWindowState.Close;
							}
						}
						else
						{
							// アクティブ時はボタン押下
							OKSpr.PlayAnim( (int)eAnimID.pdlc_window_okon );
						}
					}
					else
					{
						OKSpr.PlayAnim( (int)eAnimID.pdlc_window_okoff );
					}
					break;
				case eWindowState.Close:
					break;
			}
		}
		
		/// しまってるか
		public bool IsCloseWindow()
		{
			if (WindowState != eWindowState.Close)
			{
				return false;
			}
			return true;
		}
		
		/// 購入完了ウィンドウ開く
		public void OpenCompliteWindow( bool inIsComplite )
		{
			// Shows PurchaseInform when the flag is true and PurchaseErrorBuy otherwise. Setting
			// Complite makes the next update jump to OpenText1, so a single OK press closes this
			// window.
			int messageid = (int)MENU_SYSTEM_.eMessage.PurchaseInform;
			if (!inIsComplite)
			{
				messageid = (int)MENU_SYSTEM_.eMessage.PurchaseErrorBuy;
			}
			
			WindowText.Text = "[#000000]"+MENU_SYSTEM_.GetMessage( messageid );
			
			OKSpr.Hide(false);
			WindowSpr.Hide(false);
			WindowText.Hide(false);
			
			WindowState = eWindowState.Complite;
		}
		
		#region var
		private UIPDLCLayout ParentLayout { get; set; }
		
		private PackedSprite WindowSpr { get; set; }			///< ウィンドウスプライト
		private PackedSprite OKSpr { get; set; }				///< OKスプライト
		private SpriteText WindowText { get; set; }				///< ウィンドウ文字列
		
		private eWindowState WindowState { get; set; }
		#endregion
	}
	private PDLCCautionWindow CautionWindow { get; set; }
	
	
	private class PDLCAutoSave
	{
		/// <summary>
		/// The icon stays up for 1.5 s; layout states that check IsShow wait for it to disappear.
		/// </summary>
		private const float cAutoSaveFrame = 1.5f;
		private const float cXOffset = 8;
		private const float cYOffset = 530;
		
		/// コンストラクタ
		public PDLCAutoSave( PackedSprite inPrefab )
		{
			AutoSaveSpr = PackedSprite.Instantiate( inPrefab );
			AutoSaveSpr.CalcCamera = CalcCamera.GetCamera;
			AutoSaveSpr.transform.position = calcoffset(new Vector3( cXOffset, cYOffset, cTopWindow_Distance-0.1f ));
			AutoSaveSpr.Hide(true);
			AutoSaveSpr.PlayAnim( (int)eAnimID.pdlc_autosave );
			IsShow = false;
		}
		
		/// 更新
		public void UpdateAutoSave()
		{
			if (IsShow)
			{
				// 非表示カウント
				AutoSaveFrame += Time.deltaTime;
				if ( AutoSaveFrame >= cAutoSaveFrame )
				{
					AutoSaveSpr.Hide(true);
					IsShow = false;
				}
			}
		}
		
		/// 新規表示
		public void StartAutoSave()
		{
			// Calling again while the icon is visible restarts the 1.5 s count and the animation.
			AutoSaveSpr.Hide(false);
			AutoSaveSpr.PlayAnim( (int)eAnimID.pdlc_autosave );
			IsShow = true;
			AutoSaveFrame = 0;
		}
		
		#region var
		public bool IsShow { get; set; }						///< 表示しているか
		private PackedSprite AutoSaveSpr { get; set; }			///< AutoSaveスプライト
		
		private float AutoSaveFrame { get; set; }				///< 表示中の演出用フレーム
		#endregion
	}
	private PDLCAutoSave AutoSaveIcon { get; set; }
	
	private Camera CalcCameraObject { get; set; }
	#endregion
	
	// 通信できるかどうか
	private bool IsBootEnableNetWork { get; set; }
	
	// ネットワークの状態
	private bool IsEnableNetWork { get; set; }
	/// <summary>
	/// IsEnableInAppPurchase is re-polled every frame in Main and after a transaction.
	/// IsBootEnableNetWork is set once in Start, and IsEnableNetWork starts equal to it and is only
	/// cleared afterwards; together they gate every network action, and plates also need
	/// IsGetProductInfo.
	/// </summary>
	private bool IsEnableInAppPurchase { get; set; }
	private bool IsGetProductInfo { get; set; }
	
	/// <summary>
	/// Armed just before a purchase, a restore or the pending-transaction check, and cleared by the
	/// response handlers, so each armed request adds items and autosaves at most once.
	/// </summary>
	private bool IsAddPDLCPurchase { get; set; }
	
	/// <summary>
	/// LayoutFrame is a seconds counter reused by FadeIn, Exit, StartTransaction and Transaction;
	/// each path into those states zeroes it. LayoutState is the sub-step of StartTransaction, from
	/// 0 to 2.
	/// </summary>
	private float LayoutFrame { get; set; }
	private int LayoutState { get; set; }
	
	/// <summary>
	/// Set when a transaction wait exceeds 90 s; the character then shows the timeout message
	/// instead of the network one.
	/// </summary>
	private bool IsTimeOut { get; set; }
	
	/// <summary>
	/// Holds a Complite or Restored result until the result window is opened; Failed leaves it at
	/// None.
	/// </summary>
	private InAppPurchasesControl.eTransactionState LastTransactionState { get; set; }
	
	/// <summary>
	/// Static, so the value set through UI_PDLC_SetBootMode is still there when this scene's
	/// instance reads it.
	/// </summary>
	private static ePDLCBootMode PDLEBootMode { get; set; }
	
	#region methodis
	/// 開くフェードが終わったので注意表示へ切り替える
	private void FadeInDelegate()
	{
		// Runs once when the opening fade ends, since the delegate unregisters itself. The caution
		// window shown next was already made visible in CreateSprite.
		PDLCLayoutState = ePDLCLayoutState.StartCaution;
		Global.CameraFade.RemoveFadeEndFunction(FadeInDelegate);
	}
	
	/// 閉じるフェードが終わったので終了状態を切り替える
	private void FadeOutDelegate()
	{
		// End is handled on the next Update, which enters the caller scene.
		PDLCLayoutState = ePDLCLayoutState.End;
		Global.CameraFade.RemoveFadeEndFunction(FadeOutDelegate);
	}
	
	/// 言語に合わせたテキストを生成
	public SpriteText GetTextInstantiate()
	{
		// Each call clones a new text object, so every plate, balloon and window owns its own
		// instance.
		if (IsLanguageJP)
		{
			return Object.Instantiate( textbase ) as SpriteText;
		}
		return Object.Instantiate( textbaseE ) as SpriteText;
	}
	
	/// 起動元の設定
	public static void UI_PDLC_SetBootMode( ePDLCBootMode inBootMode )
	{
		PDLEBootMode = inBootMode;
	}
	
	/// <summary>
	/// Filled in Start and used by the static calcoffset, so the nested classes can place sprites
	/// without a layout reference; they must be set before CreateSprite.
	/// </summary>
	private static float Basewidth { get; set; }
	private static float Baseheight { get; set; }
	private static float BaseScaleW { get; set; }
	private static float BaseScaleH { get; set; }
	private static float BaseOffsetY { get; set; }
	private static float Ytouchscale { get; set; }
	
	/// スプライト座標をiPad環境にも変換
	private static Vector3 calcoffset( Vector3 inpos )
	{
		
		Vector3 retVec = new Vector3();
		
		// Maps layout space to world space centred on the screen, flipping y. On the normal path
		// both scales are 1.5 with no y offset, so (816, 12) becomes (816*1.5 - 720, 480 - 18) =
		// (504, 462). On the scaled path the width is 1280, both scales are 4/3, and the y offset
		// is about 53.3.
		retVec.x = inpos.x*BaseScaleW - Basewidth/2;
		retVec.y = Baseheight/2 - BaseOffsetY - inpos.y*BaseScaleH;
		retVec.z = inpos.z;
		
		return retVec;
	}
	
	/// タッチエリアをiPad環境にも変換
	public Rect calctouchoffset( Rect inRect )
	{
		Rect retRect = new Rect();
		
		// With a touch scale of 1, rectangles pass through unchanged.
		if (Ytouchscale == 1)
		{
			retRect.x = inRect.x;
			retRect.y = inRect.y;
			retRect.width = inRect.width;
			retRect.height = inRect.height;			
		}
		else
		{
			// タッチ用のスケール取得
			float beforexrate = 960/1024.0f;
			float beforeyrate = 640/768.0f;
			
			// Otherwise the rectangle shrinks around the centre (480, 320) by 960/1024 in x and
			// 640/768 in y. For example, the OK rectangle's x of 350 becomes (350 - 480) * 0.9375
			// + 480 = 358.125, and its width of 260 becomes 243.75.
			retRect.x = (inRect.x-480) * beforexrate + 480;
			retRect.y = (inRect.y-320) * beforeyrate + 320;
			retRect.width = inRect.width	* beforexrate;
			retRect.height = inRect.height	* beforeyrate;
		}
		return retRect;
	}

	#region javaからレスポンス用
	/// レスポンス追加(プレートからの追加がいいかも)
	public void AddPDLCPurchase( int inPDLCID )
	{
		// Ignored unless a request armed IsAddPDLCPurchase. Otherwise it adds the item, autosaves
		// with the variant for the boot mode, shows the icon and disarms the flag.
		if (!IsAddPDLCPurchase)
		{
			return;
		}
		
		////////////////////////////////////
		// パラメータにデータを加える
		ParameterUtility.AddPDLCItem( (int)inPDLCID );
		
		////////////////////////////////////
		// AutoSave行う
		if (PDLEBootMode == ePDLCBootMode.Title)
		{			
			SaveLoad.BackUpProcess.AutoSaveProcess(false);		/// タイトルにいる時
		}
		else
		{
			SaveLoad.BackUpProcess.AutoSaveProcess();		/// フィールドにいる時
		}
		AutoSaveIcon.StartAutoSave();
		
		IsAddPDLCPurchase = false;
	}
	
	/// 購入復元用データ追加
	public void RestoredPDLCPurchase( int inPDLCFlag )
	{
		if (!IsAddPDLCPurchase)
		{
			return;
		}
		
		////////////////////////////////////
		// パラメータにデータを加える
		for (int index = 0; index < (int)ePDLCID.MAX ; index++)
		{
			// Bit n of the flag stands for ePDLCID value n, for n from 0 to 11. For example, a
			// flag of 72 (bits 3 and 6) adds PDLC_CD001 and PDLC_CD004.
			if ((inPDLCFlag & (1 << index)) > 0)
			{
				ParameterUtility.AddPDLCItem( (int)index );
			}
		}
		
		// An empty restore skips the save and the icon but still disarms the flag.
		if (inPDLCFlag != 0)
		{
			////////////////////////////////////
			// AutoSave行う
			if (PDLEBootMode == ePDLCBootMode.Title)
			{			
				SaveLoad.BackUpProcess.AutoSaveProcess(false);		/// タイトルにいる時
			}
			else
			{
				SaveLoad.BackUpProcess.AutoSaveProcess();		/// フィールドにいる時
			}
			AutoSaveIcon.StartAutoSave();
		}
		
		IsAddPDLCPurchase = false;
	}
	#endregion
	#endregion

	#region mono
	/// 起動準備
	private void Start()
	{
		///////////////////////////////
		// 各アイテムを初期化
		PDLCLayoutState = ePDLCLayoutState.WaitFadeIn;
		OnAnimation = false;
		IsDragging = false;
		
		///////////////////////////////
		// インデックスリスト作成
		PDLCIDList = new ePDLCID[(int)ePDLCID.MAX];
		NumOfItems = PDLCIDList.Length;
		// Two items per page, rounded up: 12 items give 6 pages.
		NumMaxPages = (NumOfItems+1) / 2;
		NowPage = 0;
		// One flag per visible listen button, rebuilt each frame by UpdateButtonFunc.
		IsPushListen = new bool[2];
		
		///////////////////////////////
		// 視聴処理
		PlayListenID = -1;
		PlayListenFrame = 0;
		
		///////////////////////////////
		// スクロール初期化
		ScrollStartPosX = 0;
		ScrollDirCount = 0;
		ScrollOffsets = 0;
		
		///////////////////////////////
		// 日本語か
		IsLanguageJP = Global.LanguageType == Global.eLanguageType.JA;
		
		///////////////////////////////
		// レイアウトシーケンス
		LayoutState = 0;
		LayoutFrame = 0;
		
		///////////////////////////////
		// 消費用のカウンター
		LastTransactionState = InAppPurchasesControl.eTransactionState.None;
		// The purchase helper opened here is closed again in the Exit state before the fade-out,
		// or stopped by DisconnectNetwork.
		InAppPurchasesControl.OpenInAppPurchaseHelper();
		
		///////////////////////////////
		mUITouch.Start();
		mUITouch.SetFlicLimitX(48);
		
		//カメラオブジェクト準備
		CalcCameraObject = CalcCamera.GetCamera;
		
		bool isNeedIPadScreenProccess = false;
		if( CalcCamera.IsNeedIPadScreenProccess() == true )
		{
			isNeedIPadScreenProccess = true;
		}
		
		if (isNeedIPadScreenProccess)
		{
			// ここに当たるのはiPadのみのはずなので、
			// 1/8ドットの座標系にiPad環境の映像を乗っけます
			// あまり綺麗じゃない
			
			// タッチ用のスケール取得
			Ytouchscale = 1.125f;
			
			// 表示用のスケール取得
			Basewidth = 1440 / Ytouchscale;
			Baseheight = 960;
			BaseScaleW = Basewidth/960;
			BaseScaleH = Baseheight/(640*Ytouchscale);
			BaseOffsetY = (960-960/Ytouchscale)/2;
			
			// 文字サイズ
			TextSize = 42.5f;
		}
		else
		{
			// スケール用
			Basewidth = 1440;
			Baseheight = 960;
			BaseScaleW = Basewidth/960;
			BaseScaleH = Baseheight/640;
			Ytouchscale = 1;
			BaseOffsetY = 0;
		}
		
		// Non-Japanese text uses smaller sizes (38, or 33.75 on the scaled path) and the N_
		// restore-button patterns.
		if (!IsLanguageJP)
		{
			if (isNeedIPadScreenProccess)
			{
				TextSize = 33.75f;
			}
			else
			{
				TextSize = 38;
			}
			ButtonSprPtnOff[(int)eButtonID.Restore] = (int)eAnimID.N_pdlc_rst_off;
			ButtonSprPtnOn[(int)eButtonID.Restore] = (int)eAnimID.N_pdlc_rst_on;
		}
		
		///////////////////////////////
		// 子供を作成
		//:->ホントはSprite生成回数を減らすためにPrefabにしてたならばリソース参照のやめた方がいい
		//:-> 単純にPrefabから作っても、調整が必要だとなった場合は手間がかかる
		if (isNeedIPadScreenProccess)
		{
			// Only on the scaled path, the object named DebugCamera gets an orthographic size of
			// 512; it must exist and carry a Camera component.
			GameObject cameraObj = GameObject.Find("DebugCamera");
			Camera mcamera = cameraObj.GetComponent("Camera") as Camera;
			mcamera.orthographicSize = 512;
		}
		CreateSprite();
		
		///////////////////////////////
		// スプライトを更新
		UpdatePlateInfo();
		
		///////////////////////////////
		// クリック処理
		mUITouch.ResetState();
		
		// The boot and current network flags start out equal, and the wait overlay stays up until
		// FadeIn finishes.
		IsEnableNetWork = IsBootEnableNetWork = InAppPurchasesControl.IsCheckEnableNetwork();
		IsTimeOut = false;
		WaitScreen.SetShow( true );
		
		IsEnableInAppPurchase = InAppPurchasesControl.IsCheckEnableInAppPurchase();
		
		// 大人しくバックトラック
		SoundManager.PlayBGM( cPDLCBGMID );
		
		// Fades to transparent over 0.2 s; Update does nothing state-specific until FadeInDelegate
		// moves on from WaitFadeIn.
		Global.CameraFade.StartFade( new Color(1,1,1,0), 0.2f, FadeInDelegate );
	}
	
	// onpause
	void OnApplicationPause( bool inIsPause )
	{
		InAppPurchasesControl.PauseNotifier( inIsPause );
	}
	
	/// 更新
	private void Update()
	{
		// These run every frame in every state: touch tracking, the character, the preview timer,
		// network polling and the autosave timer.
		mUITouch.Update();
		
		ShopCharacter.UpdateCharacter();
		UpdateListenCheck();
		
		UpdateNetworkCheck();
		
		AutoSaveIcon.UpdateAutoSave();
		
		switch (PDLCLayoutState)
		{
			case ePDLCLayoutState.WaitFadeIn:
				break;
			case ePDLCLayoutState.FadeIn:
				WaitScreen.UpdateAlpha();
				// FadeIn holds while the autosave icon is shown, for example right after a pending
				// purchase was saved.
				if (!AutoSaveIcon.IsShow)
				{
					bool movebuff = false;
					// With the network up, it waits up to 30 s for product info. A timeout also
					// disconnects, while an Invalid result only marks the network and info as
					// unavailable. Without the network it moves on at once.
					if (IsBootEnableNetWork && IsEnableNetWork)
					{
						LayoutFrame += Time.deltaTime;
						//////////////////////////////
						// GetProductInfoの応答を確認
						InAppPurchasesControl.eGetProductInfoResult stateget = InAppPurchasesControl.GetProductInfoState();
						if (stateget == InAppPurchasesControl.eGetProductInfoResult.Complite)
						{
							IsGetProductInfo = true;
							movebuff = true;
						}
						else if (LayoutFrame >= cProdactGetProductInfoFrame || stateget == InAppPurchasesControl.eGetProductInfoResult.Invalid)
						{
							// 時間切れか不正の時
							if (LayoutFrame >= cProdactGetProductInfoFrame)
							{
								DisconnectNetwork();
							}
							IsGetProductInfo = false;
							IsEnableNetWork = false;
							movebuff = true;
						}
					}
					else
					{
						IsGetProductInfo = false;
						movebuff = true;
					}
				
					if (movebuff)
					{
						// ウエイト消してアイテム描画
						WaitScreen.SetShow( false );
						// The page indicators, their background, and the page and restore buttons
						// appear only when the item list can be shown.
						if (IsEnableNetWork && IsGetProductInfo)
						{
							for (int index = 0; index < NumMaxPages+1 ; index++)
							{
								IndicatorSprList[index].Hide(false);
							}
							ButtonSprList[(int)eButtonID.Left].Hide(false);
							ButtonSprList[(int)eButtonID.Right].Hide(false);
							ButtonSprList[(int)eButtonID.Restore].Hide(false);
						}
						ShopCharacter.OpenStartBalloon( IsEnableNetWork, IsEnableInAppPurchase, IsGetProductInfo, IsTimeOut );
						UpdatePageItems();
						
						// 認証した段階でクリック等を無効化
						mUITouch.ResetFlick();
						mUITouch.ResetState();
						PDLCLayoutState = ePDLCLayoutState.Main;
					}
				}
				break;
			case ePDLCLayoutState.Main:
				
				// A change in purchase permission reloads the plates and skips touch handling and
				// scrolling for that frame.
				bool bufflag = IsEnableInAppPurchase;
				IsEnableInAppPurchase = InAppPurchasesControl.IsCheckEnableInAppPurchase();
				if (IsEnableInAppPurchase != bufflag)
				{
					// 早送り用のために先にアイテムをリロードする
					UpdatePageItems();
				}
				else
				{				
					// Touch is ignored during scroll animations and while the autosave icon is
					// shown, but UpdatePageDraw still runs so the animation finishes.
					if (!OnAnimation && !AutoSaveIcon.IsShow)
					{
						UpdateTouchControlFunc();		/// ボタンがクリックされてるか
					}
					UpdatePageDraw();			/// ページアニメーション
				}
				break;
			case ePDLCLayoutState.Exit:
				// 処理終了の場合は、部分戻りを実装しておく
				LayoutFrame += Time.deltaTime;
				// Waits 2 s so the exit message can be read, and longer if an autosave is still on
				// screen. Switching to None keeps this from firing again during the fade.
				if ( LayoutFrame >= cTransactionEndWait && !AutoSaveIcon.IsShow )
				{
					InAppPurchasesControl.CloseInAppPurchaseHelper();
					
					// バックトラックは切る
					SoundManager.StopBGM(0.5f);
					
					Global.CameraFade.StartFade( new Color(1,1,1,1), 0.2f, FadeOutDelegate );
					PDLCLayoutState = ePDLCLayoutState.None;
				}
				break;
			case ePDLCLayoutState.End:
				PDLCLayoutState = ePDLCLayoutState.None;
				// Field returns through FieldManager.Enter, and Title loads the UI_Title scene.
				switch (PDLEBootMode)
				{
					case ePDLCBootMode.Field:
						FieldManager.Enter();
						break;
					case ePDLCBootMode.Title:
						Utility.ChangeLoadLevel("UI_Title");
						break;
				}
				break;
			case ePDLCLayoutState.StartTransaction:
				WaitScreen.UpdateAlpha();
				switch (LayoutState)
				{
					// Step 0: with the boot network up, look for a transaction left pending by the
					// store; without it, request product info and go straight to FadeIn.
					case 0:
						if (IsBootEnableNetWork)
						{
							// Apple側でデータを出発してるかチェック
							LayoutFrame = 0;
							LayoutState = 1;
						}
						else
						{
							InAppPurchasesControl.GetProductInfos();
							PDLCLayoutState = ePDLCLayoutState.FadeIn;
							LayoutFrame = 0;
						}
						break;
					case 1:
						// Step 1: any non-None transaction state within 2 s arms IsAddPDLCPurchase
						// and moves to step 2. Otherwise, product info is requested if the network
						// is up and FadeIn begins.
						InAppPurchasesControl.eTransactionState statebuff = InAppPurchasesControl.GetTransactionState();
						if (statebuff != InAppPurchasesControl.eTransactionState.None)
						{
							// トランザクション中のデータが残っていた
							LayoutFrame = 0;
							LayoutState = 2;
							IsAddPDLCPurchase = true;
						}
						else
						{
							// さすがに2秒で切る？
							LayoutFrame += Time.deltaTime;
							if (LayoutFrame >= cStartTransactionCheckFrame)
							{
								if (IsEnableNetWork)
								{
									InAppPurchasesControl.GetProductInfos();
								}
								PDLCLayoutState = ePDLCLayoutState.FadeIn;
								LayoutFrame = 0;
							}
						}
						break;
					case 2:
						// Step 2 uses the same completion rules as the Transaction state, with a
						// 90 s limit that disconnects and sets IsTimeOut.
						bool compflag = InAppPurchasesTransactionProcess();
						
						// 終わってないならチェック!
						if (!compflag)
						{
							LayoutFrame += Time.deltaTime;
							if (LayoutFrame >= cPurchasesTransactionCheckFrame)
							{
								compflag = true;
								DisconnectNetwork();
								IsTimeOut = true;
							}
						}
						
						if (compflag)
						{
							InAppPurchasesControl.ResetTransaction();
							if (IsEnableNetWork){
								InAppPurchasesControl.GetProductInfos();
							}
							
							// A Complite or Restored result opens the result window and passes
							// through StartComplite before FadeIn; any other outcome goes straight
							// to FadeIn.
							if (LastTransactionState != InAppPurchasesControl.eTransactionState.None)
							{
								//　購入済みの物を消費して、戻ったので完了ウィンドウ開く
								CautionWindow.OpenCompliteWindow( LastTransactionState == InAppPurchasesControl.eTransactionState.Complite ? 
										true : false );
								PDLCLayoutState = ePDLCLayoutState.StartComplite;
							}
							else
							{
								// 購入してないなら普通に戻る
								PDLCLayoutState = ePDLCLayoutState.FadeIn;
							}
							LayoutFrame = 0;
							IsAddPDLCPurchase = false;
							LastTransactionState = InAppPurchasesControl.eTransactionState.None;
						}
						break;
				}
				break;
			
			case ePDLCLayoutState.Transaction:
				WaitScreen.UpdateAlpha();
				// Used for both purchases and restores started from Main; the wait overlay pulses
				// until the store answers or 90 s pass.
				bool compflag2 = InAppPurchasesTransactionProcess();
				
				// 終わってないならチェック!
				if (!compflag2)
				{
					LayoutFrame += Time.deltaTime;
					if (LayoutFrame >= cPurchasesTransactionCheckFrame)
					{
						compflag2 = true;
						DisconnectNetwork();
						IsTimeOut = true;
					}
				}
				
				if (compflag2)
				{
					// ウエイトを切って、消費用ウィンドウ開く
					WaitScreen.SetShow( false );
					mUITouch.ResetState();
					mUITouch.ResetFlick();
					if (LastTransactionState != InAppPurchasesControl.eTransactionState.None)
					{
						//　購入済みの物を消費して、戻ったので完了ウィンドウ開く
						CautionWindow.OpenCompliteWindow( LastTransactionState == InAppPurchasesControl.eTransactionState.Complite ? 
								true : false );
						// Complite waits for OK on the result window before returning to Main.
						PDLCLayoutState = ePDLCLayoutState.Complite;
					}
					else
					{
						// 購入してないなら普通に戻る
						PDLCLayoutState = ePDLCLayoutState.Main;
					}
					LastTransactionState = InAppPurchasesControl.eTransactionState.None;
					InAppPurchasesControl.ResetTransaction();
					IsAddPDLCPurchase = false;
					
					UpdatePageItems();
					IsEnableInAppPurchase = InAppPurchasesControl.IsCheckEnableInAppPurchase();
				}
				break;
			
			case ePDLCLayoutState.StartCaution:
				CautionWindow.UpdateCautionWindow( mUITouch );
				if (CautionWindow.IsCloseWindow())
				{
					// The caution window needs two OK presses before the pending-transaction check
					// starts.
					PDLCLayoutState = ePDLCLayoutState.StartTransaction;
				}
				break;
			
			case ePDLCLayoutState.StartComplite:
				CautionWindow.UpdateCautionWindow( mUITouch );
				if (CautionWindow.IsCloseWindow())
				{
					PDLCLayoutState = ePDLCLayoutState.FadeIn;
				}
				break;
				
			case ePDLCLayoutState.Complite:
				CautionWindow.UpdateCautionWindow( mUITouch );
				if (CautionWindow.IsCloseWindow())
				{
					PDLCLayoutState = ePDLCLayoutState.Main;
				}
				break;
		}
	}
	
	/// トランザクションがいい感じにおわったかどうか
	private bool InAppPurchasesTransactionProcess()
	{
		// Reports done at once when the network is gone, leaving LastTransactionState unchanged.
		if (!IsEnableNetWork)
		{
			// 通信切れてたなら来ない
			return true;
		}
		
		bool iscomplete = false;
		// Any other state counts as still running; Failed completes without recording a result.
		switch (InAppPurchasesControl.GetTransactionState())
		{
			case InAppPurchasesControl.eTransactionState.Complite:
				// 購入行けた！
				AddPDLCPurchase(	InAppPurchasesControl.GetComplitePDLCID() );
				// The character's purchase message is used only for purchases made from Main, not
				// for the pending check at startup.
				if (PDLCLayoutState == ePDLCLayoutState.Transaction)
				{
					ShopCharacter.PurchasesCharacter();
				}
				LastTransactionState = InAppPurchasesControl.eTransactionState.Complite;
				iscomplete = true;
				break;
			
			case InAppPurchasesControl.eTransactionState.Failed:
				iscomplete = true;
				break;
			
			case InAppPurchasesControl.eTransactionState.Restored:
				RestoredPDLCPurchase(	InAppPurchasesControl.GetRestoredPDLCFlag() );
				LastTransactionState = InAppPurchasesControl.eTransactionState.Restored;
				iscomplete = true;
				break;
		}
		return iscomplete;
	}
	#endregion
	
	/// スクロールによって描画位置を更新、タッチ判定用のページ位置を更新
	private void UpdatePageDraw()
	{
		// ボタン処理が呼ばれていなければ開始
		if (!IsDragging)
		{
			// Scrolling runs at 1920 units per second. Each time the offset passes one span (976),
			// the page steps with wraparound and the plates are refilled. For example,
			// ScrollDirCount 2 from page 5: the first crossing goes to page 0 and the offset is
			// pulled back by 976 to continue, and the second crossing reaches page 1 and ends the
			// animation.
			if (ScrollDirCount != 0)
			{
				// スクロール中のでパネルをずらして反映
				// かつ規定値以上ずれたら遷移
				// 1秒あたり1920移動させたいので、デルタタイム使って演算
				if (ScrollDirCount > 0)
				{
					ScrollOffsets -= 1920*Time.deltaTime;
					
					if (ScrollOffsets <= -cWindowSpan)
					{
						// 表示ページ更新
						NowPage++;
						if (NowPage >= NumMaxPages)
						{
							NowPage = 0;
						}
						
						// 全部遷移か
						ScrollDirCount--;
						if (ScrollDirCount == 0)
						{
							ScrollOffsets = 0;
							OnAnimation = false;
							mUITouch.ResetState();
							mUITouch.ResetFlick();
						}
						else
						{
							ScrollOffsets += cWindowSpan;
						}
						UpdatePageItems();
					}
				}
				else
				{
					// The reverse direction mirrors this, with NowPage decreasing and wrapping
					// from 0 to the last page.
					ScrollOffsets += 1920*Time.deltaTime;
					
					if (ScrollOffsets >= cWindowSpan)
					{
						// 表示ページ更新
						NowPage--;
						if (NowPage < 0)
						{
							NowPage = NumMaxPages-1;
						}
						
						// 全部遷移か
						ScrollDirCount++;
						if (ScrollDirCount == 0)
						{
							ScrollOffsets = 0;
							OnAnimation = false;
							mUITouch.ResetState();
							mUITouch.ResetFlick();
						}
						else
						{
							ScrollOffsets -= cWindowSpan;
						}
						UpdatePageItems();
					}
				}
			}
			else
			{
				// With no pages left to scroll, a leftover drag offset springs back to 0 at the
				// same speed. If OnAnimation is set without any scroll, it is cleared here so
				// touch handling resumes.
				bool resetflag = false;
				if (ScrollOffsets > 0)
				{
					ScrollOffsets -= 1920*Time.deltaTime;
					if (ScrollOffsets <= 0)
					{
						ScrollOffsets = 0;
						resetflag = true;
					}
				}
				else if (ScrollOffsets < 0)
				{
					ScrollOffsets += 1920*Time.deltaTime;
					if (ScrollOffsets >= 0)
					{
						ScrollOffsets = 0;
						resetflag = true;
					}
				}
				// インジケータクリックのリセットから来てスクロールが発生しない場合はリセット
				if (OnAnimation)
				{
					resetflag = true;
				}
				if (resetflag)
				{
					OnAnimation = false;
					mUITouch.ResetState();		// クリック判定とっていいらしい
					mUITouch.ResetFlick();
				}
			}
		}
		
		// All six plates are repositioned every frame with the current offset.
		for (int setplate = 0; setplate < cPlateNum; setplate++)
		{
			PlateList[setplate].UpdateOffsetPosition( ScrollOffsets );
		}
	}
	
	/// ページ更新に伴う購入アイテムの見た目更新
	private void UpdatePageItems()
	{
		// プレート情報更新
		UpdatePlateInfo();
		
		// インジケーター更新
		if (!OnAnimation)
		{
			// Indicators are refreshed only when no animation is running; during a scroll, the
			// button or indicator handler has already lit the target page.
			for (int index = 0; index < NumMaxPages ; index++)
			{
				IndicatorSprList[index].PlayAnim( NowPage == index ? (int)eAnimID.pdlc_indicate_on : (int)eAnimID.pdlc_indicate_off );
			}
		}
	}
	
	/// プレート情報を更新
	private void UpdatePlateInfo()
	{
		if (!IsEnableNetWork)
		{
			return;
		}
		
		////////////////////////////////
		// プレートを描写範囲外のを非表示にする
		int minbase = NowPage-1;
		if (minbase < 0)
		{
			minbase = NumMaxPages-1;
		}
		int maxbase = NowPage+1;
		if (maxbase >= NumMaxPages)
		{
			maxbase = 0;
		}
		
		// Plates 0 and 1 hold the previous page, 2 and 3 the current one, and 4 and 5 the next,
		// matching the three columns built in CreateSprite. A slot past the last item is hidden.
		for (int index = 0; index < cPerPageItems ; index++)
		{
			if (index+NowPage*cPerPageItems < NumOfItems)
			{
				PlateList[index+2].SetShow( true );
				PlateList[index+2].UpdateInfo( index+NowPage*cPerPageItems );
			}
			else
			{
				PlateList[index+2].SetShow( false );
			}
			
			if (index+minbase*cPerPageItems < NumOfItems)
			{
				PlateList[index].SetShow( true );
				PlateList[index].UpdateInfo( index+minbase*cPerPageItems );
			}
			else
			{
				PlateList[index].SetShow( false );
			}
			
			if (index+maxbase*cPerPageItems < NumOfItems)
			{
				PlateList[index+4].SetShow( true );
				PlateList[index+4].UpdateInfo( index+maxbase*cPerPageItems );
			}
			else
			{
				PlateList[index+4].SetShow( false );
			}
		}
	}
	
	/// buttonが押されてるかチェック
	private void UpdateTouchControlFunc()
	{
		// スワイプ処理
		if (IsEnableNetWork)
		{
			if (mUITouch.isFlickLeft())
			{
				// ギブアップ判定
				if ( mUITouch.OPosition.y >= 76 && mUITouch.OPosition.y <= 562 )
				{
					ScrollDirCount = 1;
					OnAnimation = true;
					mUITouch.ResetFlick();
					SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_flick);
				}
			}
			
			if (mUITouch.isFlickRight())
			{
				// ギブアップ判定
				if ( mUITouch.OPosition.y >= 76 && mUITouch.OPosition.y <= 562 )
				{
					ScrollDirCount = -1;
					OnAnimation = true;
					mUITouch.ResetFlick();
					SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_flick);
				}
			}
		}
		
		////////////////////////////////
		// ボタンクリック判定
		if (!IsDragging && !OnAnimation)
		{
			UpdateIndicatorTouch();
			UpdateButtonFunc();
			
			////////////////////////////////
			// ギブアップ判定
			if (!OnAnimation && IsEnableNetWork)
			{
				// A drag starts inside the plate area. The first active frame records the start x,
				// and a move of 16 or more sets IsDragging. Touching outside the area clears the
				// recorded start.
				Rect ClickRect = new Rect(1,76,960,486);
				if ( mUITouch.isActiveRect( calctouchoffset(ClickRect) ) )
				{
					if (ScrollStartPosX != 0)
					{
						if ( Mathf.Abs(ScrollStartPosX - mUITouch.OPosition.x) >= 16 )
						{
							IsDragging = true;
						}
					}
					else
					{
						ScrollStartPosX = mUITouch.OPosition.x;
					}
				}
				else
				{
					// エリア外クリックの時は終了
					ScrollStartPosX = 0;
				}
			}
		}
		// ボタン処理が読まれてないがドラッグ中ならドラッグ判定
		else if(IsEnableNetWork)
		{
			// During a drag the plates follow the finger. On release, a move of more than 400
			// scrolls one page: toward the previous page when the release x is right of 480,
			// toward the next otherwise. For example, a drag from 200 to 700 gives an offset of
			// 500 and ScrollDirCount -1, which UpdatePageDraw finishes from that offset. Shorter
			// drags spring back.
			ScrollOffsets = mUITouch.OPosition.x - ScrollStartPosX;
			
			if (mUITouch.State == UITouchControl.eTouchState.NONE)
			{
				if ( Mathf.Abs(ScrollStartPosX - mUITouch.OPosition.x) > 400 )
				{
					if (mUITouch.OPosition.x > 480)
					{
						ScrollDirCount = -1;		// 左へスクロール
					}
					else
					{
						ScrollDirCount = 1;		// 右へスクロール
					}
					if ( ScrollDirCount != 0 )
					{
						SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_pagechange);
					}
				}
				IsDragging = false;
				ScrollStartPosX = 0;
				mUITouch.ResetState();
			}
		}
	}
	
	/// タッチのインジケーター更新
	private void UpdateIndicatorTouch()
	{
		if ( !IsEnableNetWork )
		{
			return;
		}
		
		for (int index = 0; index < NumMaxPages; index++)
		{
			// Indicator hit boxes are 28x28 at the sprite positions, 40 apart, starting from
			// IndicatorLeftSidePos.
			Rect indicatorrect = new Rect(IndicatorLeftSidePos+40*index,586,28,28);
			if ( mUITouch.isClickRect( calctouchoffset(indicatorrect) ) )
			{
				if ( !mUITouch.isActiveRect( calctouchoffset(indicatorrect) ) )
				{
					// さすがにインジケーターの押下処理はおかしい
					// 左右じゃ足りないので一度にスクロール数を上げる
					mUITouch.ResetState();		// 相手にするのは失礼だからここで
					
					// 同じページなら処理しないよ
					if (index == NowPage)
					{
						continue;
					}
					SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_pagechange);
					
					// 正回転/逆回転別たしておく
					int backpagenum = 0;
					int nextpagenum = 0;
					int buffpagebase = NowPage;
					while (index != buffpagebase)
					{
						--buffpagebase;
						++backpagenum;
						if (buffpagebase < 0)
						{
							buffpagebase = NumMaxPages-1;
						}
					}
					buffpagebase = NowPage;
					while (index != buffpagebase)
					{
						++buffpagebase;
						++nextpagenum;
						if (buffpagebase >= NumMaxPages)
						{
							buffpagebase = 0;
						}
					}
					if (backpagenum > nextpagenum)
					{
						ScrollDirCount = nextpagenum;		// 右へスクロール
					}
					else if (backpagenum < nextpagenum)
					{
						ScrollDirCount = -backpagenum;		// 左へスクロール
					}
					else
					{
						// 数字が同じなら画面距離から方向を算出
						// 押したページより現在のページが超えてううなら左方向へ移動
						if (index < NowPage)
						{
							ScrollDirCount = -nextpagenum;		// 左へスクロール
						}
						else
						{
							ScrollDirCount = nextpagenum;		// 右へスクロール
						}
					}
					
					// 全インジケーター更新
					for (int iindex = 0; iindex < NumMaxPages; iindex++)
					{
						IndicatorSprList[iindex].PlayAnim( index == iindex ? (int)eAnimID.pdlc_indicate_on : (int)eAnimID.pdlc_indicate_off );
					}
					
					/////////////////////
					// アニメーション開始
					OnAnimation = true;
					break;
				}
			}
		}
	}
	
	/// ボタンが押された
	private void UpdateButtonFunc()
	{
		// The listen flags are cleared first and then set by the Listen buttons (indices 4 and 5).
		// The loop handles these before the Item buttons (6 and 7), so pressing a listen button
		// keeps its plate from showing as pressed in the same frame.
		IsPushListen[0] = false;
		IsPushListen[1] = false;
		for (int index = 0; index < ButtonNum; index++)
		{
			// 注意、購入処理状態の場合は受け付けない
			if (PDLCLayoutState == ePDLCLayoutState.Transaction || PDLCLayoutState == ePDLCLayoutState.Exit)
			{
				break;
			}
			
			// 指マークの情報を取って、クリック状態なら処理に移る
			Rect ClickRect = new Rect(
				ButtonSprPosX[index],ButtonSprPosY[index],
				ButtonSprWidth[index],ButtonSprHeight[index]);
			
			if ( !mUITouch.isClickRect( calctouchoffset(ClickRect) ) )
			{
				// 外れた判定になったらタッチ状態解除
				ButtonSpriteTouch( index, false );
			}
			else
			{
				// 押してる最中か
				if ( mUITouch.isActiveRect( calctouchoffset(ClickRect) ) )
				{
					ButtonSpriteTouch( index, true );
				}
				else
				{
					// プレートの非表示エリアの判定も取っておく
					if ( index < (int)eButtonID.Item0 ||
						( index - (int)eButtonID.Item0 + NowPage*cPerPageItems < NumOfItems ) )
					{
						ButtonSpriteTouch( index, false );
						
						switch ((eButtonID)index)
						{
							case eButtonID.Close:
								// ショップ閉じます
								ShopCharacter.ExitCharacter();
								SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_return);
								
								// 認証した段階でクリック等を無効化
								mUITouch.ResetState();
								// Exit also sets OnAnimation, so no further touch is handled while
								// the screen exits.
								PDLCLayoutState = ePDLCLayoutState.Exit;
								LayoutFrame = 0;
								
								OnAnimation = true;
								break;
							
							case eButtonID.Left:
								if (!IsEnableNetWork)
								{
									break;
								}
								SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_pagechange);
								ScrollDirCount = -1;
								OnAnimation = true;
								
								// 次のインジケータをオンにする
								int backbuffindi = NowPage-1;
								if (backbuffindi < 0)
								{
									backbuffindi = NumMaxPages-1;
								}
								for (int iindex = 0; iindex < NumMaxPages; iindex++)
								{
									IndicatorSprList[iindex].PlayAnim( backbuffindi == iindex ? (int)eAnimID.pdlc_indicate_on : (int)eAnimID.pdlc_indicate_off );
								}
								break;
							
							case eButtonID.Right:
								if (!IsEnableNetWork)
								{
									break;
								}
								SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_pagechange);
								ScrollDirCount = 1;
								OnAnimation = true;
								
								// 次のインジケータをオンにする
								int nextbuffindi = NowPage+1;
								if (nextbuffindi >= NumMaxPages)
								{
									nextbuffindi = 0;
								}
								for (int iindex = 0; iindex < NumMaxPages; iindex++)
								{
									IndicatorSprList[iindex].PlayAnim( nextbuffindi == iindex ? (int)eAnimID.pdlc_indicate_on : (int)eAnimID.pdlc_indicate_off );
								}
								break;
							
							case eButtonID.Restore:
								if (!IsEnableNetWork)
								{
									break;
								}
								SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_execute);
								LayoutFrame = 0;
								// Restore arms the response handlers and shares the Transaction
								// state with purchases.
								IsAddPDLCPurchase = true;
								InAppPurchasesControl.RestoreStart();
								PDLCLayoutState = ePDLCLayoutState.Transaction;
								WaitScreen.SetShow( true );
								mUITouch.ResetState();
								mUITouch.ResetFlick();
								break;
							
							// プレートの視聴ボタン押された
							case eButtonID.Listen0:
							case eButtonID.Listen1:
								// Listen0/1 and Item0/1 map to plates 2 and 3, the current page's
								// column.
								int listenindex = (index-(int)eButtonID.Listen0)+2;
								if ( PlateList[listenindex].IsEnableListen() ) 
								{
									// Only a different product restarts the preview; pressing the
									// one already playing leaves its timer running.
									int listenid = PlateList[listenindex].PDLCID;
									// id変更の時は再設定
									if (listenid != PlayListenID)
									{
										PlayListenID = listenid;
										PlayListenFrame = 0;
									}
									
									// 押してる状態なし
									mUITouch.ResetState();
									mUITouch.ResetFlick();
								}
								break;
							
							// プレートの押下ボタン押された
							case eButtonID.Item0:
							case eButtonID.Item1:
								if (!IsEnableNetWork)
								{
									break;
								}
								
								int plateindex = (index-(int)eButtonID.Item0)+2;
								if ( PlateList[plateindex].IsEnablePDLCPlate() )
								{
									// 押下状態にして購入開始を呼ぶ
									SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_execute);
									IsAddPDLCPurchase = true;
									// The purchase is started for the plate's stored PDLCID, which
									// UpdateInfo set for the current page.
									InAppPurchasesControl.InAppPurchaseStart( PlateList[plateindex].PDLCID );
									PDLCLayoutState = ePDLCLayoutState.Transaction;
									WaitScreen.SetShow( true );
									LayoutFrame = 0;
								}
								else
								{
									// A blocked plate only plays the return sound; the touch is
									// still cleared.
									SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_return);
								}
								// 認証した段階でクリック等を無効化
								mUITouch.ResetState();
								mUITouch.ResetFlick();
								break;
						}
					}
				}
			}
		}
	}
	
	/// ボタンスプライトアニメ切り替え
	private void ButtonSpriteTouch( int inIndex, bool inIsTouch )
	{
		// Item visuals go to the plate's press effect and Listen visuals to the plate's listen
		// button. Only indices 0 to 3 reach ButtonSprList, which has four entries.
		switch (inIndex)
		{
			case (int)eButtonID.Item0:
			case (int)eButtonID.Item1:
				int plateindex = (inIndex-(int)eButtonID.Item0)+2;
				if (inIsTouch)
				{
					// 視聴ボタンの場合は押してなければプレートは押さない
					if ( IsPushListen[inIndex-(int)eButtonID.Item0] )
					{
						inIsTouch = false;
					}
				}
				PlateList[plateindex].PushPlate(inIsTouch);
				break;
			
			case (int)eButtonID.Listen0:
			case (int)eButtonID.Listen1:
				int listenindex = (inIndex-(int)eButtonID.Listen0)+2;
				// Listen presses are shown, and recorded in IsPushListen, only when the plate
				// allows previewing.
				if ( PlateList[listenindex].IsEnableListen() ) 
				{
					PlateList[listenindex].PushListen( inIsTouch );
					// 押してる時だけ配慮してね
					if (inIsTouch)
					{
						IsPushListen[inIndex-(int)eButtonID.Listen0] = true;
					}
				}
				break;
			
			default:
				// ボタン押し始めSEなし
				if (inIsTouch)
				{
					ButtonSprList[inIndex].PlayAnim(ButtonSprPtnOn[inIndex]);
				}
				else
				{
					ButtonSprList[inIndex].PlayAnim(ButtonSprPtnOff[inIndex]);
				}
				break;
		}
	}
	
	/// 視聴音楽処理
	private void UpdateListenCheck()
	{
		////////////////////////////////
		// 音楽を鳴らしていたら
		if (PlayListenFrame > 0)
		{
			// When the preview time runs out, the shop track cross-fades back over 1 s and the ID
			// is cleared.
			PlayListenFrame -= Time.deltaTime;
			if (PlayListenFrame <= 0)
			{
				PlayListenFrame = 0;
				PlayListenID = -1;
				SoundManager.ClossFadeBGM( cPDLCBGMID, 1);
			}
		}
		else if (PlayListenFrame == 0 && PlayListenID != -1)
		{
			// 止まってたけどID持ってたら再生
			SoundManager.PlayBGM((SoundManager.eBGMLabel)(60+(PlayListenID-(int)ePDLCID.PDLC_CD001)));
			PlayListenFrame = cListenBGMFrame;
		}
	}
	
	/// ネットワークが切れたか
	private void UpdateNetworkCheck()
	{
		// Polls only while both flags are true, so it stops after a disconnect; nothing here turns
		// the network flag back on.
		if (IsBootEnableNetWork && IsEnableNetWork)
		{
			bool protocolbuff = InAppPurchasesControl.IsCheckEnableNetwork();
			// ネットワークが切れたと判断
			if (!protocolbuff)
			{
				DisconnectNetwork();
			}
		}
	}
	
	// ネットワーク処理を切る
	private void DisconnectNetwork()
	{
		// Stops any scroll or drag and hides the navigation and all plates before clearing the
		// flag. Plate SetShow does nothing if product info never arrived, and in that case the
		// plates were never shown.
		ScrollDirCount = 0;
		ScrollOffsets = ScrollStartPosX = 0;
		IsDragging = false;
		for (int index = 0; index < NumMaxPages+1 ; index++)
		{
			IndicatorSprList[index].Hide(true);
		}
		ButtonSprList[(int)eButtonID.Left].Hide(true);
		ButtonSprList[(int)eButtonID.Right].Hide(true);
		ButtonSprList[(int)eButtonID.Restore].Hide(true);
		for (int index = 0; index < cPlateNum ; index++)
		{
			PlateList[index].SetShow(false);
		}
		
		mUITouch.ResetFlick();
		mUITouch.ResetState();
		IsEnableNetWork = false;
		// The purchase helper is stopped here, whereas the Close path closes it in the Exit state.
		InAppPurchasesControl.StopInAppPurchaseHelper();
	}
	
	/// 購入シーン演出用のヌルヌル移動スプライト
	private void CreateSprite()
	{
		// 今回は分離してる容量が半端なので最適化は利かなそう
		// Prefabと同じでタッチボタンは別追加する必要がある
		
		PackedSprite setPrefab = PackedSprite.LoadFromResource( UIPDLCPrefabName );
		
		// ボタンの情報を作成
		ButtonSprList = new PackedSprite[ButtonSpriteNum];
		// Button sprites use the same layout coordinates as the touch table. Restore is drawn 0.1
		// in front of the character layer rather than in the frame layer.
		for (int index = 0; index < ButtonSpriteNum ; index++)
		{
			ButtonSprList[index] = PackedSprite.Instantiate( setPrefab );
			ButtonSprList[index].CalcCamera = CalcCamera.GetCamera;
			float basedis = cMainFrame_Distance-0.3f;
			if (index == (int)eButtonID.Restore)
			{
				basedis = cCharacter_Distance-0.1f;
			}
			ButtonSprList[index].transform.position = calcoffset(new Vector3( ButtonSprPosX[index] , ButtonSprPosY[index], basedis ));
			ButtonSprList[index].PlayAnim( ButtonSprPtnOff[index] );
		}
		// Only Close is visible from the start; the page and restore buttons wait for FadeIn to
		// confirm product info.
		ButtonSprList[(int)eButtonID.Close].Hide(false);
		ButtonSprList[(int)eButtonID.Left].Hide(true);
		ButtonSprList[(int)eButtonID.Right].Hide(true);
		ButtonSprList[(int)eButtonID.Restore].Hide(true);
		
		// キャラクター描写生成
		ShopCharacter = new PDLCCharacter( this, setPrefab );
		
		// インジケータを作成
		IndicatorSprList = new PackedSprite[NumMaxPages+1];		// プレートバック反映
		// Centres the dots around x 296. With 6 pages this gives 296 - 120 = 176, plus 20 for an
		// even count, so the dots sit at 196, 236, and so on up to 396.
		IndicatorLeftSidePos = 296 - 40*(NumMaxPages/2);			// 中央位置+まんなかの枚数と残りの枚数で補正
		if (NumMaxPages % 2 == 0)
		{
			// 枚数が偶数なので40/2加算
			IndicatorLeftSidePos += cBase_Distance;
		}
		
		for (int index = 0; index < NumMaxPages ; index++)
		{
			IndicatorSprList[index] = PackedSprite.Instantiate( setPrefab );
			IndicatorSprList[index].CalcCamera = CalcCamera.GetCamera;
			IndicatorSprList[index].transform.position = calcoffset(new Vector3( IndicatorLeftSidePos+40*index, 586, cMainFrame_Distance-0.1f ));
			IndicatorSprList[index].PlayAnim( NowPage == index ? (int)eAnimID.pdlc_indicate_on : (int)eAnimID.pdlc_indicate_off );
			IndicatorSprList[index].Hide(true);
		}
		IndicatorSprList[NumMaxPages] = PackedSprite.Instantiate( setPrefab );		// プレートバック
		IndicatorSprList[NumMaxPages].CalcCamera = CalcCamera.GetCamera;
		IndicatorSprList[NumMaxPages].transform.position = calcoffset(new Vector3( 142, 566, cMainFrame_Distance+0.1f ));
		IndicatorSprList[NumMaxPages].PlayAnim( (int)eAnimID.pdlc_page );
		IndicatorSprList[NumMaxPages].Hide(true);
		
		// プレートの情報を作成
		PlateList = new PDLCPlate[cPlateNum];
		
		Vector2 setpos = Vector2.zero;
		int platebuff = 0;
		// Three columns at x -960, 16 and 992, one span apart, each with plates at y 192 and 378.
		// They are filled in the order previous, current, next.
		for (int overindex = 0; overindex < cPlateNum/2; overindex++)
		{
			setpos.x = 16+overindex*cWindowSpan-cWindowSpan;
			setpos.y = 192;
			
			for (int index = 0; index < 2; index++)
			{
				PlateList[platebuff] = new PDLCPlate( this, setpos, setPrefab );
				setpos.y += 186;
				platebuff++;
			}
		}
		
		// 動作待ち用画面
		WaitScreen = new PDLCWaitScreen( setPrefab );
		
		// 注意用ウィンドウ
		CautionWindow = new PDLCCautionWindow( this, setPrefab );
		
		// オートセーブ
		AutoSaveIcon = new PDLCAutoSave( setPrefab );
		
		// 背景
		string prefabname = UIPDLCBasePrefabName;
		// Non-Japanese layouts load the background variant with "E" appended.
		if (!IsLanguageJP)
		{
			prefabname += "E";
		}
		
		PackedSprite setbaseprefab = PackedSprite.LoadFromResource( prefabname );
		BaseSpr = PackedSprite.Instantiate( setbaseprefab );
		BaseSpr.CalcCamera = CalcCamera.GetCamera;
		BaseSpr.anchor = SpriteRoot.ANCHOR_METHOD.TEXTURE_OFFSET;
		// Placed directly in world space, not through calcoffset, with a texture-offset anchor.
		BaseSpr.transform.position = new Vector3( 0.5f, 0.5f, cBase_Distance);
		BaseSpr.PlayAnim( 0 );
		BaseSpr.Hide(false);
	}
	
	#region var
	private PackedSprite BaseSpr { get; set; }					///< ベース
	private PackedSprite[] ButtonSprList { get; set; }			///< パネルボタンのスプライト達
	private PackedSprite[] PlateSprList { get; set; }			///< プレートボタンのスプライト達
	private PackedSprite[] IndicatorSprList { get; set; }		///< ページインジケーター
	/// <summary>
	/// Left x of the first indicator in layout space, shared by sprite placement and the indicator
	/// hit tests.
	/// </summary>
	private float IndicatorLeftSidePos { get; set; }			///< ページインジケーター左の位置
	#endregion
}
