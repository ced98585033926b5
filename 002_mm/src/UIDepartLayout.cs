/*
 * Builds and runs a department-floor menu. On Start it reads the current department from
 * PlayerParam and ShopData into a DEWORK record. It then lays out one panel per open shop (up to
 * four), each with an icon and two text lines, plus a cursor, a back button, an area title and a
 * background, and plays the floor's BGM before fading in. The fade-in callback enables input,
 * after which each Update moves or confirms the cursor through touch rectangles and handles the
 * back button. Setting mExitFlg starts a fade-out whose callback frees the shop text data and
 * loads the shop scene, the field or the debug menu according to exit_mode; UIDraw separately
 * mirrors a static string into its guiText.
 */
using System;
using UnityEngine;

#region デパ地下 レイアウトクラス
public class UIDepartLayout : MonoBehaviour
{
    #region 定数・列挙
    //ここではyの座標は上基準に考えている（他は真ん中を０にしている）
    private const float enofsy = 2f;       //英語版のときテキストが下側にずれているのを修正する値
    private const float jpofsy = 0f;       //日本語版のときテキストが上側にずれているのを修正する値
	/// <summary>
	/// Z depth per layer; a smaller value is nearer the camera, so the background at 20 lies behind
	/// panels at 16 and texts at 15.
	/// </summary>
	private const float base_distance           = 20F;  // 背景
	private const float maskeditem_distance     = 19F;  // マスクされたアイテム
	private const float frame_distance          = 18F;  // フレーム
	private const float item_distance           = 17F;  // アイテム
	private const float mainframe_distance      = 16F;  // メインフレーム手前
	private const float onframe_distance        = 15F;  // フレーム上＆メイン奥
    private const float floating_distance       = 14F;  // 浮き上がって一番上

    /// <summary>
    /// Marks an empty shopLst slot; DE_LoadGlobalData writes it into every slot before placing the
    /// open shops.
    /// </summary>
    private const UInt16 SHOP_SET_NONE = 0xFFFF;

    private const string shopbgbase = "Prefabs/UI/UI_Shop/BG/DepBG";

    public const UInt16 FLG_SEQ_END = 0x1000;

    //アニメタイプ…１つのファイルに下記全ていれてますｗ
    private enum ANIM_
    {
        //Shopframe_anim.cs
        Place,
        /// <summary>
        /// Animation indexes on sprites cloned from the ShopList prefab: Plate for panels,
        /// DepCursor for the cursor, ExitOff and ExitOn for the back button.
        /// </summary>
        Plate,
        DepCursor,
        ExitOff,
        ExitOn,
    }

    //部門絵リスト
    enum SHOPBG_
    {
        /// <summary>
        /// Order must match shopbglist, since a value of this enum is used as an index into that
        /// array; CE002A01 to A13 pick the trend variants, while NO009A01 to A13 all load the plain
        /// no009 image.
        /// </summary>
        CE002,
        CE002A01,
        CE002A02,
        CE002A03,
        CE002A04,
        CE002A05,
        CE002A06,
        CE002A07,
        CE002A08,
        CE002A09,
        CE002A10,
        CE002A11,
        CE002A12,
        CE002A13,
        CE004,
        NO004,
        NO005,
        NO008,
        NO009,
        NO009A01,
        NO009A02,
        NO009A03,
        NO009A04,
        NO009A05,
        NO009A06,
        NO009A07,
        NO009A08,
        NO009A09,
        NO009A10,
        NO009A11,
        NO009A12,
        NO009A13,
        WE004,
        NO005E,
    }

    //終了方向
	public enum EXIT_
	{
        /// <summary>
        /// Read by FadeOutDelegate to choose the next scene.
        /// </summary>
        FIELD, //フィールドに戻る
        SHOP,  //ショップに行く
        DEBUG
	}
    #endregion

    #region 変数
    /// <summary>
    /// mMainFlg gates touch handling and is set only by the fade-in callback; mExitFlg requests the
    /// fade-out and Update consumes it on the same frame it is set.
    /// </summary>
    private bool mMainFlg = false;
    private bool mExitFlg = false;

	/// <summary>
	/// Static so the nested DEWORK.ChangeBgNo can read it; Start sets it before calling
	/// DE_LoadGlobalData.
	/// </summary>
	private static bool isJP;               // 日本語版かどうか
	/// <summary>
	/// Downward shift in layout units added to every text y: 0 for Japanese, 2 otherwise.
	/// </summary>
	private static float langtextofsy;      // 文字位置オフセットY 

    /// <summary>
    /// Screen-fit values set in Start and used by calcoffset; width and height are the world extent
    /// the 960x640 layout maps onto.
    /// </summary>
    float mBasewidth;
    float mBaseheight;
    float mBaseScaleW;
    float mBaseScaleH;
    float mItemBaseScaleW;
    float mItemBaseScaleH;
    float mBaseOffsetY;

    /// <summary>
    /// 1.0 on normal screens and 1.125 on the alternate screen path; calctouchoffset and several
    /// placements branch on whether it equals 1.
    /// </summary>
    public static float mYtouchscale;

    private UITouchControl mUITouch = new UITouchControl();

    private PackedSprite backbtnspr;
    private PackedSprite cursorspr;
    /// <summary>
    /// Four slots because DE_GetShopLstMax counts at most four shops; only the first shopNum
    /// entries are created.
    /// </summary>
    private PackedSprite[] panelspr = new PackedSprite[4];
	private PackedSprite[] paneliconspr = new PackedSprite[4];
	private SpriteText[] paneltext = new SpriteText[4];
	private SpriteText[] shopnametext = new SpriteText[4];
	private PackedSprite bg_spr;

 	public SpriteText textbase;
 	public SpriteText textbaseE;
	private SpriteText areanametext;
    private SpriteText tweettext;
    private GameObject iosText;

    private DEWORK De_Work = new DEWORK();

	/// <summary>
	/// Panel top-left corners in layout space: row shopNum-1 is the arrangement for that many
	/// panels and column i the i-th panel, so two shops sit at (232,162) and (252,362). Rows are
	/// reached through shopNum-1, so shopNum must be 1 to 4.
	/// </summary>
	private int[ , ] panelofsx = new int[ , ] { { 242, 0, 0, 0 },
                                                { 232, 252, 0, 0 },
                                                { 222, 242, 262, 0 },
                                                { 212, 232, 252, 272 } };

    private int[ , ] panelofsy = new int[ , ] { { 262, 0, 0, 0 },
                                                { 162, 362, 0, 0 },
                                                { 102, 262, 422, 0 },
                                                { 82,  202, 322, 442 } };

    /// <summary>
    /// Icon position relative to a panel's top-left corner.
    /// </summary>
    private int paneliconofsx = 36;
    private int paneliconofsy = 8;

    /// <summary>
    /// Character size for all texts; Start lowers it to 42.5 on the 1.125 path, and to 38 or 33.75
    /// for non-Japanese text.
    /// </summary>
    private float textsize = 48f;

    /// <summary>
    /// Resource name suffixes appended to shopbgbase, indexed by DEWORK.bgNum.
    /// </summary>
    private string[] shopbglist = new string[] {  "ce002",
                                                  "ce002a01",
                                                  "ce002a02",
                                                  "ce002a03",
                                                  "ce002a04",
                                                  "ce002a05",
                                                  "ce002a06",
                                                  "ce002a07",
                                                  "ce002a08",
                                                  "ce002a09",
                                                  "ce002a10",
                                                  "ce002a11",
                                                  "ce002a12",
                                                  "ce002a13",
												  "ce004",
	                                              "no004",
	                                              "no005",
	                                              "no008",
	                                              "no009",
	                                              "no009",
	                                              "no009",
	                                              "no009",
	                                              "no009",
	                                              "no009",
	                                              "no009",
	                                              "no009",
	                                              "no009",
	                                              "no009",
	                                              "no009",
	                                              "no009",
	                                              "no009",
	                                              "no009",
												  "we004",
                                                   "no005E" };
    /// <summary>
    /// One visible shop: its id, the board value Start turns into an icon animation, and a flag
    /// cleared on load.
    /// </summary>
    public class ShopLst
    {
        public UInt16 id { get; set; }
        public UInt16 board { get; set; }
        public UInt16 flg { get; set; }

        public ShopLst()
        {
        }
    }
 
    /// <summary>
    /// Per-scene work record filled by DE_LoadGlobalData; curPos starts from ShopIDDP and is then
    /// changed by cursormove.
    /// </summary>
    public class DEWORK
    {
        public UInt16 flg { get; set; }
        public UInt16 mode { get; set; }                  // モード
        public EXIT_ exit_mode { get; set; }                 // 終了状態
        public Int16 curPos { get; set; }                 // カーソル位置
        public UInt16 bgNum { get; set; }                 // 部門絵
        public UInt16 BGM { get; set; }                   // BGM
        public UInt16 depID { get; set; }                 // 部門id
        public UInt16 shopNum { get; set; }               // ショップ数
        public ShopLst[] shopLst { get; set; }            // リストID＋定義盤種類＋フラグ

        public UInt16 id { get; set; }
        public UInt16 grpID { get; set; }                 // グループ
        public UInt16 icon { get; set; }                  // アイコン
        public UInt16 iconCnt { get; set; }               // アイコンカウント値


        public DEWORK()
        {
            // Five slots although at most four are filled, so the last slot stays SHOP_SET_NONE
            // after loading.
            shopLst = new ShopLst[5];
            for (int i = 0; i < 5; ++i) {
                shopLst[i] = new ShopLst();
            }
        }

		//渡された部門IDに対応したショップ（1~4）を数える関数
		public UInt16 DE_GetShopLstMax( UInt16 idepID )
		{
		    // Number of shop ids after the department id that belong to it: 3 or 4 depending on
		    // the department, 4 for any other id.
		    UInt16 nextsetnum;     //部門内の１つ下のショップ番号
            UInt16 targetcnt = 0;  //カウント加算値
		
		    //ショップ数を求める
	        switch( (PlayerParam.eShopType)idepID ) {

		    case PlayerParam.eShopType.CE002_D:
		        nextsetnum = 4;
		        break;

		    case PlayerParam.eShopType.CE004_D:
		        nextsetnum = 3;
		        break;

		    case PlayerParam.eShopType.NO004_D:
		        nextsetnum = 4;
		        break;

		    case PlayerParam.eShopType.NO005_D:
		        nextsetnum = 4;
		        break;

		    case PlayerParam.eShopType.NO008_D:
		        nextsetnum = 3;
		        break;

		    case PlayerParam.eShopType.NO009_D:
		        nextsetnum = 3;
                break;

		    case PlayerParam.eShopType.WE004_D:
		        nextsetnum = 3;
                break;

		    default:
		        nextsetnum = 4;
		        break;
		    }

		    //ショップ番号の触ったかどうか　と　触ってるかどうかを求める
		    for( int i = 1; i <= nextsetnum ; i++ ) {

		        // The ids directly after the department id are treated as its shops, so for
		        // CE004_D this tests idepID+1 to idepID+3; the count is 0 to 4.
		        if( Global_IsShopOpen( (UInt16)(idepID + i) ) ) {
		            targetcnt = (UInt16)( targetcnt + 1 );
		        }
		    }

		    return targetcnt;
		}

        /// <summary>
        /// Maps a ranking value 0 to 12 to a zero-based group index through a fixed table: 0 gives
        /// 11-1=10 and 12 gives 1-1=0; any other value is outside the table and throws
        /// IndexOutOfRangeException.
        /// </summary>
        public int S_changeBrand_prgrogram2grp(int iprg)
        {
            int[] iprglist = new int[] { 11, 5, 12, 3, 6, 13, 9, 7, 2, 10, 8, 4, 1, };

            return (iprglist[iprg] - 1);
        }

        //背景変更
        private UInt16 ChangeBgNo( UInt16 ibgNo )
        {
            // Turns the value in ShopData column 1 into a SHOPBG_ index; 20 picks NO005 for
            // Japanese and NO005E otherwise, and any unlisted value falls back to CE002.
            switch (ibgNo)
            {
                case 3:
                    return (UInt16)SHOPBG_.CE002;
                case 155:
                    return (UInt16)SHOPBG_.CE004;
                case 18:
                    return (UInt16)SHOPBG_.NO004;
                case 20:
                    if (UIDepartLayout.isJP)
                    {
                        return (UInt16)SHOPBG_.NO005;
                    }
                    else
                    {
                        return (UInt16)SHOPBG_.NO005E;
                    }
                case 24:
                    return (UInt16)SHOPBG_.NO008;
                case 26:
                    return (UInt16)SHOPBG_.NO009;
                case 46:
                    return (UInt16)SHOPBG_.WE004;
                default:
                    return (UInt16)SHOPBG_.CE002;
            }
        }

        //ロード屋さんて嵌めてみる
        public void DE_LoadGlobalData()
        {
            // work counts the shopLst slots already filled by the ordering loop below.
            UInt16 work = 0;
            PlayerParam pp = PlayerParam.GetPlayerParam;

            //部門ID設定
            depID = (UInt16)pp.ShopID;
            // ShopIDDP holds the panel position last confirmed in cursormove, so the cursor
            // reopens on that position.
            curPos = (Int16)pp.ShopIDDP;

            //出すべき部門
            if (ShopData.ShopDataArray[depID, 1] == 3)
            {
                     
                // For value 3 the background becomes a trend variant when the count of item 712 is
                // at least 0 or the chapter is 2 or later; otherwise the plain background is used.
                if ((ParameterUtility.GetItemNum(712) >= 0)  //がんばり券を持ってたら
                    || (int)pp.ChapterID >= 2)
                {
                    // ChangeBgNo(3) is CE002 (0), so adding the group index plus 1 lands in
                    // CE002A01 to CE002A13; a top ranking value of 0 gives 0+10+1=11, CE002A11,
                    // which loads ce002a11.
                    bgNum = (UInt16)(ChangeBgNo(ShopData.ShopDataArray[depID, 1]) + S_changeBrand_prgrogram2grp((int)(PlayerParam.GetPlayerParam.Trend.TrendInfoArray[1].Ranking[0]))+1);
                }
                else
                {
                    bgNum = ChangeBgNo(ShopData.ShopDataArray[depID, 1]);
                }
                
            }
            else
            {
                bgNum = ChangeBgNo(ShopData.ShopDataArray[depID, 1]);
            }

            //BGM
            BGM = (UInt16)((UInt16)SoundManager.eBGMLabel.S01 + ShopData.ShopDataArray[depID, 2]);

            //表示すべきショップ数
            shopNum = DE_GetShopLstMax(depID);

            //入ったショップの順番で配列入れていく。
            for (int num = 0; num < 5; ++num)
            {
                // Every slot is reset first so entries past shopNum hold SHOP_SET_NONE rather than
                // data from an earlier load.
                shopLst[num].id = SHOP_SET_NONE;
                shopLst[num].board = 0;
                shopLst[num].flg = 0;
            }

            //やっぱり順番直すぅ
            for( int i = 0; work < shopNum; i++ ) 
            {
                //入ったショートの順に入れる
                if( Global_IsShopOpen( (UInt16)(depID + i + 1 )) ) {
                            
                    // The loop stops once work reaches shopNum, which DE_GetShopLstMax counted
                    // from the same open checks over the same ids, so open shops fill slots 0
                    // upward in id order; if only depID+2 and depID+4 are open, slot 0 gets
                    // depID+2 and slot 1 gets depID+4.
                    shopLst[work].id = (UInt16)(depID + i + 1);
                    // Column 3 of the shop's ShopData row is the board value that Start offsets by
                    // 304 to pick the icon animation.
                    shopLst[work].board = ShopData.ShopDataArray[shopLst[ work ].id, 3];
                    shopLst[work].flg = 0;
                    work++;
                }
            }
    	}
	}
    #endregion

    /// <summary>
    /// When true, the back button exits to the debug menu and Start forces ShopID to a department
    /// type.
    /// </summary>
    private static bool mDebugMenuflag = false;
    /// <summary>
    /// 店舗が開店済みか否か
    /// </summary>
    /// <param name="ishopNum">店舗ID</param>
    /// <returns>trueなら開いてる,falseなら開いてない</returns>
    public static bool Global_IsShopOpen(UInt16 ishopNum)
    {
        PlayerParam pp = PlayerParam.GetPlayerParam;
        // Reads this shop id's bit from the player's open-shop flags.
        return pp.ShopOpenFlag.Get(ishopNum); // Bitフラグ
    }

	//カーソル移動＋決定
	private void cursormove()
	{
        PlayerParam pp = PlayerParam.GetPlayerParam;

        // Row of panelofsx and panelofsy for the current panel count.
        int panelndx = De_Work.shopNum - 1;

        // A panel reacts when both isClickRect and isActiveRect report its rect; the rects are
        // written in layout space and converted with calctouchoffset for the touch scale.
        for( int i = 0; i < De_Work.shopNum; i++ ) 
        {
            //ボタン決定
            if ( mUITouch.isClickRect( calctouchoffset (new Rect(panelofsx[panelndx,i], panelofsy[panelndx,i], 424f, 108f)))
                &&   mUITouch.isActiveRect( calctouchoffset (new Rect(panelofsx[panelndx,i], panelofsy[panelndx,i], 424f, 108f))))
            {
                //カーソルがちょうさせているところと同じだったら決定、
                if( De_Work.curPos == i )
                {
                    // Tapping the panel already under the cursor confirms it: the shop id goes to
                    // ShopID, its position to ShopIDDP, and mExitFlg makes Update start the fade
                    // toward the shop scene.
                    SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_execute);
                    pp.ShopID = (PlayerParam.eShopType)De_Work.shopLst[ i ].id;      //ShopIDを普通に与えちゃう！（からのIDDPの順番を使うから）
                    pp.ShopIDDP = (PlayerParam.eShopType)i;                          //ShopIDにshopLst[i]の上位から順に
                    De_Work.exit_mode = EXIT_.SHOP;
                    mExitFlg = true;
                    mUITouch.ResetState();
                }
                //カーソルが違うところをさしていたら座標を変える。
                else
                {
                    // Tapping any other panel only moves the cursor there, so a second tap is
                    // needed to confirm.
                    SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_cursor);
                    De_Work.curPos = (Int16)i;
                    mUITouch.ResetState();
                }
            }
        }
        // The cursor is placed every frame 10 left of and 8 above the selected panel's corner, at
        // depth onframe_distance + 0.8.
        cursorspr.transform.position = calcoffset(new Vector3(panelofsx[panelndx, (int)De_Work.curPos] - 10, panelofsy[panelndx, (int)De_Work.curPos] - 8, onframe_distance + 0.8f));

    }

    //戻るボタン
    private void backbuttonfuncanddraw()
	{
        PlayerParam pp = PlayerParam.GetPlayerParam;

        ///////////////////////戻るボタン/////////////////////
        if (mUITouch.isClickRect(calctouchoffset(new Rect(838f, 4f, 116f, 62f))))
        {
            //マウスを離したとき
            if (!mUITouch.isActiveRect(calctouchoffset(new Rect(838f, 4f, 116f, 62f))))
            {
                //戻るボタンを押した瞬間
                if(!mExitFlg)
                {
                    // Exit fields are written only when no exit is pending; cursormove runs first
                    // in Update, so a panel confirmed in the same frame keeps its SHOP mode.
                    mExitFlg = true;
                    if( mDebugMenuflag )
                    {
                        De_Work.exit_mode = EXIT_.DEBUG;         // デバッグメニューに戻るモード
                    }
                    else
                    {
                        De_Work.exit_mode = EXIT_.FIELD;         // マップに戻るモード
                    }
                    SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_return);
                    // ShopIDDP is reset to CE002_D, which DE_LoadGlobalData reads back as the
                    // starting curPos on the next visit.
                    pp.ShopIDDP = PlayerParam.eShopType.CE002_D;
                }
                // The release path resets the touch state whether or not an exit was already
                // pending.
                backbtnspr.PlayAnim( (int)ANIM_.ExitOff );     //オフアニメ
                mUITouch.ResetState();
            }
            else//戻るボタンをマウスでボタンを押しているとき
            {
                backbtnspr.PlayAnim((int)ANIM_.ExitOn);            //オンアニメ
            }
        }
        else//画面に触ってない時
        {
            backbtnspr.PlayAnim((int)ANIM_.ExitOff);               //　戻るボタンはオフアニメ
        }
	}

    /// <summary>
    /// Converts a layout point (x right, y down, origin at the top-left of 960x640) to a world
    /// point centred on the origin with y up; on normal screens (242,262) becomes (242*1.5-720,
    /// 480-262*1.5) = (-357, 87). z passes through as the layer depth.
    /// </summary>
    private Vector3 calcoffset(Vector3 inpos)
    {
        Vector3 pos;
        pos.x = (inpos.x * mBaseScaleW) - (mBasewidth / 2f);
		// On the 1.125 path the scaled layout height is about 853.3, so mBaseOffsetY (about 53.3,
		// half the gap to 960) moves everything down to centre it.
		pos.y = (mBaseheight / 2f) - mBaseOffsetY - (inpos.y * mBaseScaleH);
        //←上が＋の時、下が＋の時って感じで書いたけどややこしー

        pos.z = inpos.z;

        return pos;
    }

    /// <summary>
    /// Returns the rect unchanged when mYtouchscale is 1; otherwise shrinks it about (480,320) by
    /// 0.9375 horizontally and 0.8333 vertically, so the back button (838,4,116,62) becomes about
    /// (815.6,56.7,108.75,51.7).
    /// </summary>
    private Rect calctouchoffset(Rect inRect)
    {
        Rect tempRect;
        tempRect = new Rect();

        if (mYtouchscale == 1.0f){

            tempRect.x = inRect.x;
            tempRect.y = inRect.y;
            tempRect.width = inRect.width;
            tempRect.height = inRect.height;
        }else{
            //iPad用
            const float jogxScale = 0.9375f;
            const float jogyScale = 0.8333333f;

            tempRect.x = ((inRect.x - 480.0f) * jogxScale) + 480.0f;
            tempRect.y = ((inRect.y - 320.0f) * jogyScale) + 320.0f;
            tempRect.width = inRect.width * jogxScale;
            tempRect.height = inRect.height * jogyScale;
        }

        return tempRect;
    }

    /// <summary>
    /// Runs when the fade-in ends: input starts only now, touch state left from the fade is
    /// cleared, and the callback unregisters itself so it runs once.
    /// </summary>
    void FadeinDelegate()
    {
        mMainFlg      = true;
        mUITouch.ResetState();
        Global.CameraFade.RemoveFadeEndFunction(FadeinDelegate);
    }

    /// <summary>
    /// Runs when the fade-out ends; the shop text data is destroyed before the next scene is chosen
    /// from exit_mode.
    /// </summary>
    void FadeOutDelegate()
    {
        TextTerminate();

        // 行き先判定 infのため
        switch ( De_Work.exit_mode ) {
        case EXIT_.SHOP:
            Utility.ChangeLoadLevel("UI_Shop");
            break;
        case EXIT_.FIELD:
            FieldManager.Enter();
            break;
        // DEBUG and any other value both go to the Debug scene.
        case EXIT_.DEBUG: default:
            Utility.ChangeLoadLevel("Debug");  // デバッグメニューに戻る
            break;
        }

        Global.CameraFade.RemoveFadeEndFunction(FadeOutDelegate);
    }

    void Update()
    {

		if( mMainFlg == true ) {
			mUITouch.Update();
			cursormove();

			backbuttonfuncanddraw();
		}


        // Clearing both flags here means the fade starts once and touch handling stops while it
        // runs.
        if (mExitFlg == true)
        {
            // Fades to opaque white over 0.2 seconds; the scene change happens in FadeOutDelegate.
            Global.CameraFade.StartFade(new Color(1.0f, 1.0f, 1.0f, 1.0f), 0.2f, FadeOutDelegate);
            mExitFlg = false;
			mMainFlg = false;
        }
    }

    void Awake()
	{
		Global.GUIMoveH = false;
	}

	/// <summary>
	/// Clones the Japanese text template when the language is JA, and the other template otherwise.
	/// </summary>
	private SpriteText getInstantiate(){

		if(  Global.LanguageType == Global.eLanguageType.JA ){
			return Instantiate(textbase) as SpriteText;
		}else{
			return Instantiate(textbaseE) as SpriteText;
		}
	}

	void Start()
	{
        mUITouch.Start();

        //カメラCalc
        Camera cm = CalcCamera.GetCamera;

        // The 1.125 path narrows the world width to 1440/1.125 = 1280 and scales both axes by
        // about 1.333, leaving a vertical margin of about 53.3 in mBaseOffsetY.
        if (CalcCamera.IsNeedIPadScreenProccess())
        {
            mYtouchscale = 1.125f;
            mBasewidth      = 1440f / mYtouchscale;
            mBaseheight     = 960f;
			mBaseScaleW = mBasewidth / 960f;
            mBaseScaleH = mBaseheight / 640f / mYtouchscale;
            mItemBaseScaleW = 1.0f;
            mItemBaseScaleH = 1.0f;
			mBaseOffsetY = (960f - 960f/mYtouchscale) / 2f;
            textsize = 42.5f;
        }
        else
        {
            // Normal screens scale the 960x640 layout by 1.5 to 1440x960.
            mYtouchscale    = 1.0f;
            mBasewidth      = 1440f;
            mBaseheight     = 960f;
            mBaseScaleW = mBasewidth / 960f;
            mBaseScaleH = mBaseheight / 640f;
            mItemBaseScaleW = 1.0f;
            mItemBaseScaleH = 1.0f;
            mBaseOffsetY = 0f;
        }

        isJP = (Global.LanguageType == Global.eLanguageType.JA);

        langtextofsy = 0f;    //テキスト位置オフセット全体制御

		// Non-Japanese text is made smaller and shifted 2 units down.
		if( UIDepartLayout.isJP == false) {
			
			if( CalcCamera.IsNeedIPadScreenProccess()) {
				textsize = 33.75f;
			}else{
				//英語のテキストが大きくなる件について
				textsize = 38f;    //text大きさ
			}

			langtextofsy = 2f;
		}
        // infデバッグ用分岐

        if (mDebugMenuflag) {
            // A debug entry may leave ShopID at a value that is not a department, which
            // DE_LoadGlobalData would use as depID, so any such value is replaced with CE002_D.
            PlayerParam pp = PlayerParam.GetPlayerParam;
            switch (pp.ShopID) {

            case PlayerParam.eShopType.CE002_D:
            case PlayerParam.eShopType.CE004_D:
            case PlayerParam.eShopType.NO004_D:
            case PlayerParam.eShopType.NO005_D:
            case PlayerParam.eShopType.NO008_D:
            case PlayerParam.eShopType.NO009_D:
            case PlayerParam.eShopType.WE004_D:
                break;
            default:
                pp.ShopID = PlayerParam.eShopType.CE002_D;  // デバッグでデフォルト値が無いと落ちる 不正な値にはしないが
                break;
            }

        } // ここまで

        // Has to run before the sprite setup below, because shopNum, curPos, shopLst and bgNum
        // drive all of it.
        De_Work.DE_LoadGlobalData();

        // シーン開始時に読み込みと初期化
        PackedSprite tempSprite = PackedSprite.LoadFromResource("Prefabs/UI/UI_Shop/ShopList");

        // Creates one panel, one icon and two texts per open shop, all positioned from row
        // shopNum-1 of the offset tables.
        for (int i = 0; i < De_Work.shopNum; i++)
        {
            panelspr[i] = PackedSprite.Instantiate(tempSprite);   // 回数分、ダミー読み込み
		    ((SpriteRoot)panelspr[i]).CalcCamera = CalcCamera.GetCamera;
            panelspr[i].PlayAnim( (int)ANIM_.Plate );
            panelspr[i].transform.position = calcoffset(new Vector3(panelofsx[De_Work.shopNum - 1, i], panelofsy[De_Work.shopNum - 1, i], mainframe_distance));
            panelspr[i].transform.localScale = new Vector3(mItemBaseScaleW, mItemBaseScaleH, 1.0f);
            ((SpriteBase)panelspr[i]).Hide(false);

            paneliconspr[i] = PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/UI/ItemIcon"));
		    ((SpriteRoot)paneliconspr[i]).CalcCamera = CalcCamera.GetCamera;
            // The icon animation index is the shop's board value minus 304.
            paneliconspr[i].PlayAnim( De_Work.shopLst[i].board - 304 );
            // Icon depth is item_distance - 0.99 = 16.01, and the icon is scaled 1.5 times.
            paneliconspr[i].transform.position = calcoffset(new Vector3(panelofsx[De_Work.shopNum - 1, i] + paneliconofsx, panelofsy[De_Work.shopNum - 1, i] + paneliconofsy, item_distance - 0.99f));
            paneliconspr[i].transform.localScale = new Vector3(1.5f * mItemBaseScaleW, 1.5f * mItemBaseScaleH, 1.0f);
            ((SpriteBase)paneliconspr[i]).Hide(false);

			paneltext[i] = getInstantiate();
			paneltext[i].CalcCamera = CalcCamera.GetCamera;
            // Two messages per shop: the one at id+0x2F on the upper line and the one at id on the
            // lower line, each prefixed with a dark colour tag.
            paneltext[i].Text = "[#1C1C1C]" + MENU_SHOP_.GetMessage(0x2F + De_Work.shopLst[i].id);
            paneltext[i].SetCharacterSize(textsize);	//text大きさ
            // y is the panel top plus 14 (22-8) plus the language shift; the shop name below uses
            // plus 60.
            paneltext[i].transform.position = calcoffset(new Vector3(panelofsx[De_Work.shopNum - 1, i] + 146, panelofsy[De_Work.shopNum - 1, i] + 22 - 8 + langtextofsy, onframe_distance)); //上から...-8ずらす
            paneltext[i].Hide(false);

			shopnametext[i] = getInstantiate();
			shopnametext[i].CalcCamera = CalcCamera.GetCamera;
            shopnametext[i].SetCharacterSize(textsize);	//text大きさ
            shopnametext[i].Text = "[#1C1C1C]" + MENU_SHOP_.GetMessage(0x00 + De_Work.shopLst[i].id);
            shopnametext[i].transform.position = calcoffset(new Vector3(panelofsx[De_Work.shopNum - 1, i] + 146, panelofsy[De_Work.shopNum - 1, i] + 68 - 8 + langtextofsy, onframe_distance)); //上から...-8ずらす
            shopnametext[i].Hide(false);
        }
        // The back button and cursor are also clones of the ShopList sprite, told apart only by
        // their animation.
        backbtnspr = PackedSprite.Instantiate(tempSprite);
        ((SpriteRoot)backbtnspr).CalcCamera = CalcCamera.GetCamera;
        backbtnspr.PlayAnim( (int)ANIM_.ExitOff );
        backbtnspr.transform.position = calcoffset(new Vector3(838f, 4f, onframe_distance));
        ((SpriteBase)backbtnspr).Hide(false);

        cursorspr = PackedSprite.Instantiate(tempSprite);
		((SpriteRoot)cursorspr).CalcCamera = CalcCamera.GetCamera;
        cursorspr.PlayAnim( (int)ANIM_.DepCursor );
        // Uses the same formula as cursormove so the first frame already shows the cursor at
        // curPos.
        cursorspr.transform.position = calcoffset(new Vector3(panelofsx[De_Work.shopNum - 1, (int)De_Work.curPos] - 10, panelofsy[De_Work.shopNum - 1, (int)De_Work.curPos] - 8, onframe_distance + 0.8f));
        ((SpriteBase)cursorspr).Hide(false);

        //デパ地下表記
        areanametext = getInstantiate();
        areanametext.CalcCamera = CalcCamera.GetCamera;
        // The area title is the message at the department id.
        areanametext.Text = "[#FFFFF3]" + MENU_SHOP_.GetMessage(0x00 + De_Work.depID);
        areanametext.SetCharacterSize(textsize);	//text大きさ
        // On the 1.125 path the title sits higher, at layout y -4 instead of 12.
        if (mYtouchscale == 1.0f)
        {
            areanametext.transform.position = calcoffset(new Vector3(22f, 12f + langtextofsy, onframe_distance));
        }
        else
        {
            areanametext.transform.position = calcoffset(new Vector3(22f, -4f + langtextofsy, onframe_distance));
        }
        areanametext.Hide(false);

        //広めのサイズのIPadはデバックカメラCHECK 一応カメラサイズ広くしておく
        if( mYtouchscale != 1.0f ) {

            // On the 1.125 path the object named DebugCamera is looked up and given orthographic
            // size 512.
            GameObject myobj;
            myobj = GameObject.Find("DebugCamera");
            //カメラサイズを設定
            Camera my = myobj.GetComponent("Camera") as Camera;
            my.orthographicSize = 512.0f;
        }

        //背景
        bg_spr = PackedSprite.Instantiate(PackedSprite.LoadFromResource(shopbgbase + shopbglist[De_Work.bgNum]));
        ((SpriteRoot)bg_spr).CalcCamera = CalcCamera.GetCamera;
        // The background is centred at the origin at the farthest depth and is stretched more on
        // the 1.125 path.
        bg_spr.transform.position = new Vector3(0f, 0f, base_distance);
        if (mYtouchscale == 1.0f)
        {
            bg_spr.transform.localScale = new Vector3(1.5f, 1.53f, 1f);
        }
        else
        {
            bg_spr.transform.localScale = new Vector3(1.6f, 1.6f, 1f);
        }
        bg_spr.PlayAnim(0);
        ((SpriteBase)bg_spr).Hide(false);

		// De_Work.BGM already holds the base label plus the shop's BGM column.
		SoundManager.PlayBGM((SoundManager.eBGMLabel)De_Work.BGM);
        // Fades from white to transparent; FadeinDelegate then enables input.
        Global.CameraFade.StartFade(new Color(1.0f, 1.0f, 1.0f, 0.0f), 0.2f, FadeinDelegate);
        // The template reference is dropped before UnloadUnusedAssets so assets no longer
        // referenced can be freed.
        tempSprite = null;
        Resources.UnloadUnusedAssets();

    }

    void TextTerminate()
    {
        // Destroys the message text data this screen used; FadeOutDelegate calls it before leaving
        // the scene.
        E_TEXT_W.Destroy();
        MENU_SHOP_.Destroy();
    }
}

#endregion

/// <summary>
/// Shows the static mUITESTString on this object's guiText; Update copies it only when it is
/// non-empty, so an empty string leaves the current text as it is.
/// </summary>
public class UIDraw : MonoBehaviour
{

    static string mUITESTString;

    // Use this for initialization
    void Start()
    {
        // Unity runs Start before this object's first Update, so Update reads a non-null string.
        mUITESTString = string.Empty;
    }

    // Update is called once per frame
    void Update()
    {
        if (mUITESTString.Length > 0)
        {
            guiText.text = mUITESTString;
        }
    }
}
