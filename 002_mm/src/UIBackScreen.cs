/*
 * Runs a touch-driven item screen drawn with Unity's immediate-mode GUI. The screen has a
 * scrolling list of 400 item buttons, five store-box slots for each of two players, a nine-icon
 * category bar, a three-page detail switcher, a player toggle button and a close button that fades
 * out and loads another scene. Update reads the touch controller first. It then runs one of three
 * list updaters (horizontal pages, a four-column grid or a six-column vertical list), chosen by
 * Global.GUIMoveH and IIMode, followed by the store-box logic, sort bar, exit check and detail
 * pages. The draw methods read the same fields Update writes, chiefly mItemsListtop, the focus and
 * drag indices, mSelItem and storebox. Slots hold 1-based item numbers with 0 for empty, and the
 * player button's Number picks which player's slots are shown and edited.
 */
using UnityEngine;

public class UIBackScreen : MonoBehaviour
{
    /**
     * Constants define 
     */
    private const int cSetBoxOnDrug = 8;    //!< ストアボックスのドラッグ開始までの長押しフレーム数
    /// <summary>
    /// Both long-press limits are counted in Update calls: the matching stay counter goes up once
    /// per frame while the same cell or slot stays pressed, and the drag starts on the frame the
    /// count has reached the limit.
    /// </summary>
    private const int cItemOnDrug = 8;      //!< アイテムリストのドラッグ開始までの長押しフレーム数
    /// <summary>
    /// Passed to Global.CameraFade.StartFade both for the opening fade in Start and for the exit
    /// fade started by the close button in Update.
    /// </summary>
    private const float floatscale = 1.5f;

    /// <summary>
    /// Also used by cPlayerbutton.AnimUpdate for the horizontal travel in the second half of the
    /// swap animation, so changing the row gap also changes that animation.
    /// </summary>
    private const int cItemVSpan = 30;      //!< アイテム行間のスペースの量

    /// <summary>
    /// Cells per row in the six-column vertical list: itemsdraw and itemscrolldraw step the item
    /// index by this much per row and the scroll row search adds it per skipped row.
    /// </summary>
    private const int cItemColums = 6;
    private const int cItemVOffset = 70;
    private const int cItemHOffset = 40;
    private const int cItemHSpan = 42;
    private const float citem_w = 92f;
    private const float citem_h = 92f;
    private const float citem_sw = 12f;
    private const float citem_sh = 10f;
    /// <summary>
    /// Top y of the four-column grid; itemdrawc draws its rows from here and itemlistupdatec places
    /// its twelve fixed hit cells below it in steps of 102.
    /// </summary>
    private const float citeml_top = 272f;
    private const float citeml_left_r = 526f;    //!< アイテムリストの表示位置（右手モード）
    private const float citeml_left_l = 16f;     //!< アイテムリストの表示位置（左手モード）
    private const int citemcol = 4;         //!< アイテムリストの列数
    private const int citemrow = 5;         //!< 行
    private const int cItemW = 104;         //!< アイテム（選択枠を含む）の幅
    private const int cItemSpanW = 42;      //!< アイテム間のスペース
    private const int cItemHCo = 6;
    private const int cItemH = 110;         //!< アイテム（選択枠を含む）の高さ
    /// <summary>
    /// Used by sortdraw and sortupdate as the top y of the icon bar, so the bar runs from y 590 to
    /// 640.
    /// </summary>
    private const int sorticonH = 590;      //!< ソートアイコン選択肢の高さ
    /// <summary>
    /// x of slot 0, the slot storeboxcontrol fills only with food. Slots 1 to 4 start at
    /// cStorebox_ix and step by cStorebox_sx, so slot 4 sits at 526 + 108 * 3 = 850.
    /// </summary>
    private const float cStorebox_fx = 284f;
    /// <summary>
    /// Top y shared by all five slots. A dropped list item counts for y in [86, 196), using the 110
    /// item height, and a dropped slot icon counts for y in [86, 178), using the 92 icon height.
    /// </summary>
    private const float cStorebox_y = 86f;
    private const float cStorebox_ix = 526f;
    private const float cStorebox_sx = 108f;
    private const float cArrow_ox = 33f;
    private const float cArrow_oy = 82f;
    
    /// <summary>
    /// Its Number, 0 or 1, is the second index of every storebox access, so finishing the player
    /// swap animation switches which player's slots are drawn and edited.
    /// </summary>
    private UIBackScreen.cPlayerbutton playerbutton;    //!< プレイヤーボタン

    /**
     * Skin and GUIElement
     */
    public GUISkin CustomSkin;

    /**
     * Texture define
     */
    public Texture player1;
    public Texture player2;
    public Texture itm_base_b;
    public Texture itm_base_f;
    public Texture itm_base_fl;
    public Texture itm_plate_neku;
    public Texture itm_plate_shiki;
    public Texture itm_all_off;
    public Texture itm_head_off;
    public Texture itm_top_off;
    public Texture itm_btm_off;
    public Texture itm_over_off;
    public Texture itm_shoe_off;
    public Texture itm_acce_off;
    public Texture itm_food_off;
    public Texture itm_etc_off;
    public Texture itm_all_on;
    public Texture itm_head_on;
    public Texture itm_top_on;
    public Texture itm_btm_on;
    public Texture itm_over_on;
    public Texture itm_shoe_on;
    public Texture itm_acce_on;
    public Texture itm_food_on;
    public Texture itm_etc_on;
    public Texture itm_sort_all;
    public Texture itm_sort_head;
    public Texture itm_sort_top;
    public Texture itm_sort_btm;
    public Texture itm_sort_over;
    public Texture itm_sort_shoe;
    public Texture itm_sort_acce;
    public Texture itm_sort_food;
    public Texture itm_sort_etc;
    public Texture itm_000;
    public Texture itm_001;
    public Texture itm_002;
    public Texture itm_003;
    public Texture itm_004;
    public Texture itm_005;
    public Texture itm_006;
    public Texture itm_007;
    public Texture itm_008;
    public Texture itm_009;
    public Texture itm_010;
    public Texture itm_011;
    public Texture itm_012;
    public Texture itm_013;
    public Texture itm_014;
    public Texture itm_015;
    public Texture itm_016;
    public Texture itm_017;
    public Texture itm_win;
    public Texture com_close_off;
    public Texture com_close_on;
    public Texture com_brand_00;
    public Texture com_back_off;
    public Texture com_back_on;
    public Texture com_arrow_eq;
    public Texture com_eq_on;
    public Texture com_eq_off;
    public Texture itm_rm_on;
    public Texture itm_rm_off;
    public Texture com_arrow_rm;
    public Texture com_ng;
    public Texture com_scroll_base;
    public Texture itm_mesh;
    public Texture com_arrow_left_on;
    public Texture com_arrow_right_on;
    public Texture com_arrow_left_off;
    public Texture com_arrow_right_off;
    public Texture itm_btn_chg_on;
    public Texture itm_win_sort;
    public Texture com_bl;
    public Texture itm_page_help;
    public Texture itm_win_detail_00;
    public Texture itm_win_detail_01;
    public Texture itm_win_detail_02;
    public Texture itm_win_detail_p00;
    public Texture itm_win_detail_p01;
    public Texture itm_win_detail_p02;

    /**
     * Private value
     */
    private UIMode mMode = UIMode.UIMODE_NORM;          //!< UI管理モード
    /// <summary>
    /// Filled in Awake so that element c has Number c + 1; a stored number n is turned back into
    /// its button with items[n - 1].
    /// </summary>
    private cItembutton[] items = new UIBackScreen.cItembutton[400];  //!< アイテムボタン
    /// <summary>
    /// Slot 0 is handled as a food-only slot and slots 1 to 4 as general slots; every nonzero value
    /// is read back as items[value - 1].
    /// </summary>
    private int[,] storebox = new int[5, 2]; //!< [枠番号, プレイヤー番号] アイテム番号 0:からっぽ
    /// <summary>
    /// Holds a 1-based item Number, not an array index. storeboxdraw and storeboxcontrol read
    /// items[mSelItem - 1], so it has to stay within 1 to 400 whenever they run. Awake sets it to 1
    /// in IIMode.
    /// </summary>
    private int mSelItem = 0;                   //!< 選択アイテム番号
    /// <summary>
    /// The category in effect. sortupdate only writes requests into mSortSelReq, and Update copies
    /// a changed request here after choosing the slide direction from the old and new values.
    /// </summary>
    private int mSortSel = 0;                   //!< 選択したソートボタン番号
    private int mSortSelReq;
    private cItembutton[] sortsels = new cItembutton[9];    //!< ソートボタン
    /// <summary>
    /// x of each of the nine sort icons. They are 48 apart, the same as the icon width, so the
    /// icons tile the bar from 520 to 952 with no gap where a press could miss every icon.
    /// </summary>
    private int[] sorticonofs = new int[] { 520, 568, 616, 664, 712, 760, 808, 856, 904};
    /// <summary>
    /// Reset to 0 on every change of mMode into a slide-in or slide-out state.
    /// </summary>
    private int mSlideAnimCount = 0;        //!< 画面切り替えアニメーションカウンタ
    /// <summary>
    /// Kept in 0 to 15 by the mask in Update. storeboxdraw halves it to index its eight-entry
    /// bounce tables, so each step of the bounce lasts two frames and a full cycle takes sixteen.
    /// </summary>
    private int mStoreAnimcount = 0;
    /// <summary>
    /// Scroll position of the item list. Its unit depends on the updater that runs: rows of 140 in
    /// itemlistupdate, rows of 102 in itemlistupdatec and pages of 876 in itemlistupdateH. The grid
    /// mode lets it go briefly below 0 or past its end for a bounce effect.
    /// </summary>
    private float mItemsListtop = 0;
    /// <summary>
    /// Set by the vertical updaters when the position changed this frame, and kept true by
    /// itemlistupdateH for the whole page slide. The draw methods then draw labels or two pages
    /// instead of tappable buttons.
    /// </summary>
    private bool mScrolling = false;
    private UITouchControl mUITouchControl;
    private bool mExitflag = false;             //!< 画面終了フラグ
    /// <summary>
    /// +1, -1 or 0: tells the snapping code which row or page boundary to ease toward once the
    /// finger has stopped moving the list.
    /// </summary>
    private int mScrollDir;
    private float mCloseButtonPos;
    private float mCloseButtonOfs;
    private bool mCloseButtonActive;
    // アイコンドラッグ用変数
    private bool mSetBoxOnDrugging = false;
    /// <summary>
    /// Slot drag state: the stay counter runs toward cSetBoxOnDrug, the moving rectangle follows
    /// the finger, and the active offset keeps the finger at the same spot on the icon where it was
    /// grabbed.
    /// </summary>
    private int mSetBoxStaycount = 0;
    private Rect mSetBoxMovingPosition;
    private Vector2 mSetBoxActiveOffset;
    /// <summary>
    /// 0 means no slot is pressed. Slot 0 can never be picked up, because the press loop in
    /// storeboxcontrol only scans slots 1 to 4.
    /// </summary>
    private int mSetBoxDrugNo = 0; //!< 現在掴んでいるストアボックスのアイコンNo.
    // アイテムリスト
    private bool mLeftHandMode = false;     //!< 左手モード

    // 選択ソートモード
    private int mItemScrollDir = 0;
    /// <summary>
    /// Category slide state, set by Update when the sort category changes: the direction is +1 when
    /// moving to a lower index and -1 to a higher one. The position grows by 50 per frame until it
    /// passes 432, then both return to 0.
    /// </summary>
    private float mItemScrollPos = 0;

    // アイテムリストマトリクス版
    private bool mItemOnDrugging = false;
    /// <summary>
    /// Item drag state for the grid, the same scheme as the slot drag fields above: stay count,
    /// moving rectangle and grab offset.
    /// </summary>
    private int mItemStaycount = 0;
    private Rect mItemMovingPosition;
    private Vector2 mItemActiveOffset;
    /// <summary>
    /// Number of the pressed cell among the twelve visible grid cells (0 to 11), or -1 when none is
    /// pressed; adding mItemTopOffset gives the items index.
    /// </summary>
    private int mItemDrugNo;
    /// <summary>
    /// 0-based items index of the focused item, so items[mItemFocusNo].Number equals mItemFocusNo +
    /// 1 and mSelItem is set from it that way.
    /// </summary>
    private int mItemFocusNo = 0;
    /// <summary>
    /// Written by itemdrawc as the items index of the first cell in the top visible row.
    /// itemlistupdatec reads it to turn a cell number into an item, so its hit tests use the value
    /// from the most recent draw.
    /// </summary>
    private int mItemTopOffset;
    // 操作モード
    private bool IIMode = false;
    // 詳説画面
    private int mDetailAnimCount = 0;
    /// <summary>
    /// Index of the sort icon under the finger while the bar is held, or -1; sortdraw enlarges that
    /// icon and sortupdate turns it into a request on release.
    /// </summary>
    private int mSortSelected = 0;
    /// <summary>
    /// Ranges over 0 to 2 and wraps at both ends when a page switch completes.
    /// </summary>
    private int mDetailActivePage = 0;      //!< ページ入替
    private int mDetailAnimDir = 0;         //!< ページ入替アニメーションの方向
   
    // 詳説スライド
    private float mDetailXofs = 0f;
    /// <summary>
    /// Detail swipe state: the flag marks a press inside the detail area, the drag origin is the
    /// finger x at that press, and the offset is the travel since then, whose sign picks the page
    /// direction.
    /// </summary>
    private bool mDetailDrugf = false;
    private float mDetailDrugOfs = 0f;

    /// <summary>
    /// Set when a flick pushes the grid past its hard limit at either end. It blocks further flicks
    /// until the pull-back reaches the edge again or, at rest, the touch state returns to NONE.
    /// </summary>
    private bool mItemslideover = false;

    // UIアイテムスクロール
    private bool mItemListDrugf = false;
    /// <summary>
    /// List drag state: the flag is true while the finger moves the grid directly instead of
    /// flicking it, and the y offset is the finger travel since the press.
    /// </summary>
    private float mItemListYofs = 0f;
    /// <summary>
    /// Finger y at the press. 0 means no press is recorded, which cannot clash with a real press,
    /// because the list area starts at y 246.
    /// </summary>
    private float mItemListDrugOfs = 0f;
    /// <summary>
    /// List position saved at the press; during a list drag the position is this value minus the
    /// finger travel.
    /// </summary>
    private float mItemsListTopBack = 0f;
    
    /**
     * function
     */
    private void itemsdraw()
    {
        // Draws the six-column list used by itemlistupdate. Rows near the centre line y 454 are
        // real buttons and are scaled up slightly. Rows farther up or down are indented by their
        // distance from that line and drawn as plain labels, so only the middle band reacts to
        // taps. A tap there in UIMODE_NORM stores the item Number in mSelItem and starts the
        // item-select slide. Like every GUILayout caller here, it has to run inside Unity's GUI
        // pass.
        float my;
        int row;
        float scale;
        float width = Screen.width;
        float height = Screen.height;
        var cid = cItemVSpan;
        // Row pitch of 140: the 110 item height plus the 30 gap.
        var pitch = cid + cItemH;

        // Skips whole rows lying above y 244. Example: mItemsListtop 420 gives my 34, then 174,
        // then 314, so drawing starts with item index 12 at y 314.
        my = 454f - mItemsListtop;
        row = 0;
        while (my < 244f)
        {
            my += pitch;
            row += cItemColums;
        }

        GUILayout.BeginArea(new Rect(66f, my, 894, 640 - my));
        GUILayout.BeginVertical();
        for (var r = row; r < 400; r += cItemColums)
        {
            GUILayout.BeginHorizontal();
            scale = 1.0f;
            if (my < 384f)
            {
                GUILayout.Space(18f + cItemHOffset * (454f - my) / pitch);
            }
            else if (my > 500f)
            {
                GUILayout.Space(18f + cItemHOffset * (my - 454f) / pitch);
            }
            else if (my <= 509)
            {
                // Rows in the centre band are scaled around 1.1: at my 454 the scale is exactly
                // 1.1, and it changes by 0.1 for each full pitch of offset.
                scale = 1.1f + 0.1f * (my - 454f) / pitch;
            }
            else
            {
                scale = 1.1f - 0.1f * (454f - my) / pitch;
            }

            // Maps the 960 by 640 design space onto the screen, stretching x by the row scale. It
            // is reset after each row so that later rows and other draws start from the unscaled
            // matrix.
            GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(width / (960 / scale), height / 640f, 1f));
            for (var c = 0; c < cItemColums; c++)
            {
                if (r + c >= 400)
                {
                    // Pads missing cells so the last row keeps its width. 400 is not a multiple of
                    // 6, so the row starting at index 396 has four real cells and two padded ones.
                    GUILayout.Space(cItemW / scale);
                }
                else
                {
                    cItembutton b = items[r + c];
                    Texture tmpImg = b.Img;
                    if (my < 384f)
                    {
                        GUILayout.Label(tmpImg); // ボタンの開始
                        // The gap between labels shrinks by 16 per pitch of distance, pulling
                        // outer rows inward. It is divided by twice the scale to make up for the
                        // stretched matrix.
                        GUILayout.Space((cItemSpanW - citeml_left_l * (454f - my) / pitch) / (scale * 2));
                    }
                    else if (my > 500f)
                    {
                        GUILayout.Label(tmpImg); // ボタンの開始
                        GUILayout.Space((cItemSpanW - citeml_left_l * (my - 454f) / pitch) / (scale * 2));
                    }
                    else
                    {
                        // Tapping only opens the item while the screen is idle in UIMODE_NORM;
                        // mSelItem receives the 1-based Number, not the array index.
                        if (GUILayout.Button(tmpImg) && (mMode == UIMode.UIMODE_NORM))
                        {
                            mMode = UIMode.UIMODE_ITEMSEL_SLIDEIN;
                            mSelItem = b.Number;
                            mSlideAnimCount = 0;
                        } // ボタンの終了
                        GUILayout.Space(cItemSpanW / (scale * 2));
                    }
                }
            }

            GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(width / (960), height / 640f, 1f));

            GUILayout.EndHorizontal();
            GUILayout.Space(cid);
            my += pitch;
            // Forcing r to 400 ends the row loop once the next row would start below the 640-pixel
            // design height.
            if (my > 640)
            {
                r = 400;
            }
        }

        GUILayout.EndVertical();
        GUILayout.EndArea();

        // While the list is still, itm_mesh is laid over whichever centre-row cell is pressed,
        // using the same 1.1 scale as that row so the overlay lines up with the enlarged buttons.
        if (!mScrolling)
        {
            scale = 1.1f;
            GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(width / (960 / scale), height / 640f, 1f));
            for (var c = 0; c < cItemColums; c++)
            {
                if (mUITouchControl.isActiveRect(new Rect(71 + 138 * c, 454f, cItemW, cItemH)))
                {
                    GUI.DrawTexture(new Rect((26f + (47f + 149f / scale * c)) / scale, 454f, cItemW, cItemH), itm_mesh, ScaleMode.ScaleToFit, true);
                }
            }
            GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(width / 960, height / 640f, 1f));
        }
    }

    /**
     * itemscrolldraw
     */
    private void itemscrolldraw()
    {
        // Draws two copies of the six-column list one screen width (960) apart, both shifted by
        // mItemScrollPos, so one copy slides out while the other slides in. Every cell is a label,
        // so nothing can be tapped mid-slide. Both copies read the same items array from the same
        // first row.
        float my;
        int row;
        var cid = cItemVSpan;
        var pitch = cid + cItemH;

        // スクロール方向が+
        if (mItemScrollDir == +1)
        {
            for (var c = 0; c < 2; c++)
            {
                my = 454f - mItemsListtop;
                row = 0;
                while (my < 244f)
                {
                    my += pitch;
                    row += cItemColums;
                }

                // With direction +1, the first copy moves left by mItemScrollPos and the second
                // trails it from x + 960, entering from the right.
                GUILayout.BeginArea(new Rect(66f - mItemScrollPos + c * 960, my, 894, 640 - my));
                GUILayout.BeginVertical();
                for (var r = row; r < 400; r += cItemColums)
                {
                    GUILayout.BeginHorizontal();
                    if (my < 384f)
                    {
                        GUILayout.Space(cItemHOffset * (454f - my) / pitch);
                    }
                    else if (my > 500f)
                    {
                        GUILayout.Space(cItemHOffset * (my - 454f) / pitch);
                    }

                    for (var l = 0; l < cItemColums; l++)
                    {
                        if (r + l >= 400)
                        {
                            GUILayout.Space(cItemW);
                        }
                        else
                        {
                            cItembutton b = items[r + l];
                            Texture tmpImg = b.Img;
                            if (my < 384f)
                            {
                                GUILayout.Label(tmpImg); // ボタンの開始
                                GUILayout.Space(cItemSpanW - citeml_left_l * (454f - my) / pitch);
                            }
                            else if (my > 500f)
                            {
                                GUILayout.Label(tmpImg); // ボタンの開始
                                GUILayout.Space(cItemSpanW - citeml_left_l * (my - 454f) / pitch);
                            }
                            else
                            {
                                GUILayout.Label(tmpImg); // ボタンの開始
                                GUILayout.Space(cItemSpanW);
                            }
                        }
                    }
                    GUILayout.EndHorizontal();
                    GUILayout.Space(cid);
                    my += pitch;
                    if (my > 640)
                    {
                        r = 400;
                    }
                }

                GUILayout.EndVertical();
                GUILayout.EndArea();
            }
        }
        // スクロール方向が-
        else if (mItemScrollDir == -1)
        {
            for (var c = 0; c < 2; c++)
            {
                my = 454f - mItemsListtop;
                row = 0;
                while (my < 244f)
                {
                    my += pitch;
                    row += cItemColums;
                }

                // Mirror of the +1 branch: the first copy moves right and the second enters from
                // the left at x - 960.
                GUILayout.BeginArea(new Rect(66f + mItemScrollPos - c * 960, my, 894, 640 - my));
                GUILayout.BeginVertical();
                for (var r = row; r < 400; r += cItemColums)
                {
                    GUILayout.BeginHorizontal();
                    if (my < 384f)
                    {
                        GUILayout.Space(cItemHOffset * (454f - my) / pitch);
                    }
                    else if (my > 500f)
                    {
                        GUILayout.Space(cItemHOffset * (my - 454f) / pitch);
                    }

                    for (var l = 0; l < cItemColums; l++)
                    {
                        if (r + l >= 400)
                        {
                            GUILayout.Space(cItemW);
                        }
                        else
                        {
                            cItembutton b = items[r + l];
                            Texture tmpImg = b.Img;

                            if (my < 384f)
                            {
                                GUILayout.Label(tmpImg); // ボタンの開始
                                GUILayout.Space(cItemSpanW - citeml_left_l * (454f - my) / pitch);
                            }
                            else if (my > 500f)
                            {
                                GUILayout.Label(tmpImg); // ボタンの開始
                                GUILayout.Space(cItemSpanW - citeml_left_l * (my - 454f) / pitch);
                            }
                            else
                            {
                                GUILayout.Label(tmpImg); // ボタンの開始
                                GUILayout.Space(cItemSpanW);
                            }
                        }
                    }
                    GUILayout.EndHorizontal();
                    GUILayout.Space(cid);
                    my += pitch;
                    if (my > 640)
                    {
                        r = 400;
                    }
                }

                GUILayout.EndVertical();
                GUILayout.EndArea();
            }
        }
    }

    /**
     * itemlistupdate
     */
    private void itemlistupdate()
    {
        // Scroll logic for the six-column list. A flick moves the list by SlideMag, clamped to [0,
        // 9240]. Once the flick ends, the position eases toward a multiple of the 140 row pitch in
        // the direction of the last flick. mScrolling then tells the draw code whether anything
        // moved this frame.
        var prev = mItemsListtop;
        var height = cItemH + cItemVSpan;
        // 9240 is exactly 66 pitches of 140, so the clamp also lands on a row boundary.
        var maxScrollPos = 9240f;

        if (mUITouchControl.State == UITouchControl.eTouchState.FLIC_UP)
        {
            mItemsListtop += mUITouchControl.SlideMag;
            if (mItemsListtop > maxScrollPos)
            {
                mItemsListtop = maxScrollPos;
            }
            mScrollDir = 1;
        }
        else if (mUITouchControl.State == UITouchControl.eTouchState.FLIC_DOWN)
        {
            mItemsListtop -= mUITouchControl.SlideMag;
            // スクロール量が負にならないように押さえ込み
            if (mItemsListtop < 0)
            {
                mItemsListtop = 0;
            }
            mScrollDir = -1;
        }
        else
        {
            // 画面スクロール量が行の高さの倍数でなければ移動を続ける
            if (mItemsListtop % height >= 1.0)
            {
                // The remainder against the row pitch is the distance past the last boundary; a
                // remainder below 1 counts as aligned and skips this switch.
                switch(mScrollDir)
                {
                    // 下方向
                    case 1:
                        // Moves a quarter of the remaining gap toward the next boundary each
                        // frame. Example: at 300 the remainder is 20, so the step is (140 - 20) /
                        // 4 = 30, giving 330.
                        mItemsListtop += (height - (mItemsListtop % height)) / 4;
                        if (mItemsListtop > maxScrollPos)
                        {
                            mItemsListtop = maxScrollPos;
                        }
                        break;
                    // 上方向
                    case -1:
                        // Moves back by a quarter of the remainder toward the previous boundary;
                        // at 300 the step is 20 / 4 = 5, giving 295.
                        mItemsListtop -= (mItemsListtop % height) / 4;
                        if (mItemsListtop < 0)
                        {
                            mItemsListtop = 0;
                        }
                        break;
                    // 上下方向判定できなかった場合
                    case 0:
                        // With no known direction, a remainder above 58 jumps straight to the next
                        // boundary in a single frame.
                        if (mItemsListtop % height > 58.0f)
                        {
                            mItemsListtop += (height - (mItemsListtop % height));
                            if (mItemsListtop > maxScrollPos)
                            {
                                mItemsListtop = maxScrollPos;
                            }
                        }
                        else
                        {
                            mItemsListtop -= (height - (mItemsListtop % height));
                            // スクロール量が負にならないように押さえ込み
                            if (mItemsListtop < 0)
                            {
                                mItemsListtop = 0;
                            }
                        }
                        break;
                }

            }
            else
            {
                // Aligned: clearing the direction stops any further easing until the next flick.
                mScrollDir = 0;
            }
        }

        // Compares against the value saved on entry, so a frame in which clamping cancelled the
        // whole move still counts as not scrolling.
        if (prev != mItemsListtop)
        {
            mScrolling = true;
        }
        else
        {
            mScrolling = false;
        }

    }

    /**
     * itemdrawc
     */
    private void itemdrawc()
    {
        // Draws the four-column grid. Six rows are drawn, starting up to two rows above the
        // visible top so that partly hidden rows slide in smoothly; the dragged cell is left out.
        // A focus frame surrounds mItemFocusNo when it is within 20 items of the top visible cell.
        // During a category slide the grid is drawn twice, offset by mItemScrollPos and then by
        // 432 more. It also writes mItemTopOffset, which itemlistupdatec depends on.
        float ccsw = mLeftHandMode ? citeml_left_l : citeml_left_r;
        float csh = citeml_top;
        float ingy;
        float sx;
        int rc = 0;
        int isBefore = 0;
        var ingheight = 102f;

        // Steps by whole 102-pixel rows until the first drawn row is at most two rows above the
        // top. Example: mItemsListtop 250 gives ingy -148 after one step, so rc is 4.
        ingy = -mItemsListtop;
        while (ingy < -ingheight * 2)
        {
            ingy += ingheight;
            rc += citemcol;
        }
        // 表示開始位置の補正
        isBefore = (ingy < 0) ? citemcol : 0;
        // isBefore counts the rows drawn above the visible top. At ingy -148 both tests hold, so
        // isBefore is 8 and mItemTopOffset is 12, the first item whose row starts at or below the
        // top, at offset 56.
        isBefore += (ingy < -ingheight) ? citemcol : 0;
        mItemTopOffset = rc + isBefore;

        if (mItemScrollDir == 0)
        {
            int im = 0;
            for (var c = 0; (c < 24) && (rc + c < 400); c++)
            {
                // 移動対象でないか移動対象でもドラッグ中でなければ表示
                if ((mItemOnDrugging == false) || (mItemDrugNo < 0) || (c != mItemDrugNo + isBefore))
                {
                    // The dragged cell is skipped. mItemDrugNo counts from the top visible row, so
                    // adding isBefore converts it to this loop's index c. Rows stack by c /
                    // citemcol, and the column comes from im, which wraps every four cells.
                    GUI.DrawTexture(new Rect(ccsw + im * cItemW, csh + ingy + (c / citemcol) * ingheight, citem_w, citem_h), items[rc + c].Img, ScaleMode.ScaleToFit, true);
                }
                if (++im >= citemcol)
                {
                    im = 0;
                }
            }
            // フォーカス枠の表示
            if ((mItemFocusNo >= mItemTopOffset) && (mItemFocusNo < (mItemTopOffset + 20)) && (mItemOnDrugging == false))
            {
                // The frame is drawn only for items within 20 cells of mItemTopOffset and not
                // during an item drag. Its grid cell is found by adding isBefore back to the
                // distance from the top offset.
                GUI.DrawTexture(new Rect(ccsw + ((mItemFocusNo - mItemTopOffset + isBefore) % citemcol) * cItemW - 4, csh + ingy + ((mItemFocusNo - mItemTopOffset + isBefore) / citemcol) * ingheight - 6, 100, 100), itm_mesh, ScaleMode.ScaleToFit, true);
            }
        }
        else
        {
            // sx carries the slide direction: it is negative when mItemScrollDir is -1, so the
            // first copy moves left.
            sx = mItemScrollPos * mItemScrollDir;
            int im = 0;
            for (var c = 0; (c < 24) && (rc + c < 400); c++)
            {
                // 移動対象でないか移動対象でもドラッグ中でなければ表示
                if ((mItemOnDrugging == false) || (mItemDrugNo < 0) || (c != mItemDrugNo + isBefore))
                {
                    GUI.DrawTexture(new Rect(ccsw + im * cItemW + sx, csh + ingy + (c / citemcol) * ingheight, citem_w, citem_h), items[rc + c].Img, ScaleMode.ScaleToFit, true);
                }
                if (++im >= citemcol)
                {
                    im = 0;
                }
            }
            // フォーカス枠の表示
            if ((mItemFocusNo >= mItemTopOffset) && (mItemFocusNo < (mItemTopOffset + 20)) && (mItemOnDrugging == false))
            {
                GUI.DrawTexture(new Rect(ccsw + ((mItemFocusNo - mItemTopOffset + isBefore) % citemcol) * cItemW - 4 + sx, csh + ingy + ((mItemFocusNo - mItemTopOffset + isBefore) / citemcol) * ingheight - 6, 100, 100), itm_mesh, ScaleMode.ScaleToFit, true);
            }

            // The second copy sits 432 pixels beyond the first on the side it moves away from, so
            // it enters from the edge the first copy is leaving.
            if (sx < 0)
            {
                sx += 432;
            }
            else
            {
                sx -= 432;
            }

            im = 0;
            for (var c = 0; (c < 24) && (rc + c < 400); c++)
            {
                // 移動対象でないか移動対象でもドラッグ中でなければ表示
                if ((mItemOnDrugging == false) || (mItemDrugNo < 0) || (c != mItemDrugNo + isBefore))
                {
                    GUI.DrawTexture(new Rect(ccsw + im * cItemW + sx, csh + ingy + (c / citemcol) * ingheight, citem_w, citem_h), items[rc + c].Img, ScaleMode.ScaleToFit, true);
                }
                if (++im >= citemcol)
                {
                    im = 0;
                }
            }
            // フォーカス枠の表示
            if ((mItemFocusNo >= mItemTopOffset) && (mItemFocusNo < (mItemTopOffset + 20)) && (mItemOnDrugging == false))
            {
                GUI.DrawTexture(new Rect(ccsw + ((mItemFocusNo - mItemTopOffset + isBefore) % citemcol) * cItemW - 4 + sx, csh + ingy + ((mItemFocusNo - mItemTopOffset + isBefore) / citemcol) * ingheight - 6, 100, 100), itm_mesh, ScaleMode.ScaleToFit, true);
            }
        }
    }

    /**
     * itemlistupdatec
     */
    private void itemlistupdatec()
    {
        // Scroll, drag and hit-test logic for the four-column grid. With no drag active, flicks
        // that start and stay on the right half of the 960-wide space move the list. The list may
        // overshoot by up to 306 at the top and past 9894 at the bottom, and is pulled back by
        // 12.75 per frame. Otherwise it ends or follows an item drag toward the store box, moves
        // the list with the finger, or watches the twelve visible cells for taps and long presses.
        var prev = mItemsListtop;
        var height = 102f;
        var limit = 10200f;
        var ccir = 306f;                            //!< 表示領域の高さ
        // Positions between 9894 and 10200 count as overshoot and are pulled back to 9894, the
        // point where three full rows still fill the 306-pixel view.
        var maxScrollPos = limit - ccir;            //!< 最大到達位置

        // アイテムドラッグ中とリストドラッグ中はスクロールさせない
        if ((mItemOnDrugging == false) && (mItemListDrugf == false))
        {
            // スワイプによるスライド動作処理
            if ((mUITouchControl.State == UITouchControl.eTouchState.FLIC_UP) && (mItemslideover == false))
            {
                // 判定しないと左側のリストも動いてしまう。
                if (mUITouchControl.StartPosition.x > 480)
                {
                    // Requiring x above 480 both at the start and now keeps swipes that begin or
                    // end on the left half from moving the list.
                    if (mUITouchControl.Position.x > 480)
                    {
                        mItemsListtop += mUITouchControl.SlideMag;
                        // スライド限界値を超えていたら、限界値に再セット
                        if (mItemsListtop > limit)
                        {
                            // Past 10200 the position is held, and mItemslideover blocks further
                            // flicks until the pull-back returns it to 9894.
                            mItemsListtop = limit;
                            mItemslideover = true;
                            mScrollDir = 0;
                        }
                        else if (mItemsListtop > maxScrollPos)
                        {
                            mScrollDir = 0;
                        }
                        else
                        {
                            mScrollDir = 1;
                        }
                    }
                }
            }
            // スワイプによるスライド動作処理
            else if ((mUITouchControl.State == UITouchControl.eTouchState.FLIC_DOWN) && (mItemslideover == false))
            {
                if (mUITouchControl.StartPosition.x > 480)
                {
                    if (mUITouchControl.Position.x > 480)
                    {
                        mItemsListtop -= mUITouchControl.SlideMag;
                        // 上方向に出過ぎていたら、限界値に補正
                        if (mItemsListtop < -ccir)
                        {
                            // Top overshoot is capped at one view height, -306. Pulling back from
                            // there at 12.75 per frame takes 24 frames.
                            mItemsListtop = -ccir;
                            mScrollDir = 1;
                            mItemslideover = true;
                        }
                        else if (mItemsListtop < 46f)
                        {
                            // Positions below 46 set the direction to +1, so the snap that follows
                            // eases toward the next row boundary.
                            mScrollDir = 1;
                        }
                        else
                        {
                            mScrollDir = -1;
                        }
                    }
                }
            }
            else if ((mItemsListtop % height) >= 1)
            {
                // C# gives % the sign of its left operand, so a negative position never reaches
                // this switch; the top pull-back branch further down handles it.
                switch (mScrollDir)
                {
                    // 下方向
                    case 1:
                        mItemsListtop += ((height - (mItemsListtop % height)) / 4);
                        if (mItemsListtop > maxScrollPos)
                        {
                            mScrollDir = 0;
                        }
                        break;
                    // 上方向
                    case -1:
                        mItemsListtop -= (mItemsListtop % height) / 4;
                        if (mItemsListtop < 46f)
                        {
                            mScrollDir = 0;
                        }
                        break;
                    // 上下方向判定できなかった場合は近い行に合わせる
                    case 0:
                        if ((mItemsListtop % height) > 46f)
                        {
                            // With no direction, a remainder above 46 jumps forward to the next
                            // boundary and a smaller one drops back to the previous boundary. Both
                            // jumps happen only inside (0, 9894); outside that range the position
                            // is instead nudged 12.75 toward it.
                            if ((mItemsListtop < maxScrollPos) && (mItemsListtop > 0))
                            {
                                mItemsListtop += (height - (mItemsListtop % height));
                            }
                        }
                        else if ((mItemsListtop < maxScrollPos) && (mItemsListtop > 0))
                        {
                            mItemsListtop -= (mItemsListtop % height);
                        }
                        if (mItemsListtop < 0)
                        {
                            mItemsListtop += 12.75f;
                        }
                        if (mItemsListtop > maxScrollPos)
                        {
                            mItemsListtop -= 12.75f;
                        }
                        break;
                }

            }
            // スクロールタスク（下方向）
            else if (mItemsListtop < 0)
            {
                // Pull-back from above the top, 12.75 per frame. On reaching 0 the overshoot flag
                // and the touch state are cleared, so a flick still in progress does not restart
                // the motion.
                mItemsListtop += 12.75f;
                if (mItemsListtop >= 0)
                {
                    mItemsListtop = 0;
                    mItemslideover = false;
                    mUITouchControl.ResetState();
                }
                mScrollDir = 0;
            }
            // スクロールタスク（上方向）
            else if (mItemsListtop > maxScrollPos)
            {
                mItemsListtop -= 12.75f;
                if (mItemsListtop <= maxScrollPos)
                {
                    mItemsListtop = maxScrollPos;
                    mItemslideover = false;
                    mUITouchControl.ResetState();
                }
                mScrollDir = 0;
            }
            else
            {
                mScrollDir = 0;
                // Removes the sub-pixel remainder left by easing so that the position becomes an
                // exact row multiple.
                mItemsListtop -= (mItemsListtop % height);
                if (mItemslideover && mUITouchControl.State == UITouchControl.eTouchState.NONE)
                {
                    mItemslideover = false;
                }
            }

            // 変更量の変化有無判定
            if (prev != mItemsListtop)
            {
                mScrolling = true;
            }
            else
            {
                mScrolling = false;
            }
        }

        // アイテムドラッグ中の動作
        if (mItemOnDrugging)
        {
            // ドラッグ終了、アイテムボックスにのせて終わり？
            if(mUITouchControl.State == UITouchControl.eTouchState.NONE)
            {
                // The finger has been lifted. The drop counts only when y lies in the slot band
                // from 86 to 196; the drag ends either way further below.
                bool sameitem_f = false;
                bool anotheritem_f = false;

                // ドロップアイテムが箱の範囲内か判定する。
                if (mUITouchControl.Position.y >= cStorebox_y && mUITouchControl.Position.y < (cStorebox_y + cItemH))
                {
                    // 同じアイテムを交換不可にさせる
                    for (var i = 1; i < 5; i++)
                    {
                        // sameitem_f means the dragged item itself is already in a slot.
                        // anotheritem_f means some slot holds an item of the same mItemID, which
                        // includes the dragged item itself.
                        if (storebox[i, playerbutton.Number] > 0)
                        {
                            if (storebox[i, playerbutton.Number] == items[mItemTopOffset + mItemDrugNo].Number)
                            {
                                sameitem_f = true;
                            }
                            if (items[storebox[i, playerbutton.Number] - 1].mItemID == items[mItemTopOffset + mItemDrugNo].mItemID)
                            {
                                anotheritem_f = true;
                            }
                        }
                    }

                    // どの項目にしまうか判定する
                    for (var i = 1; i < 5; i++)
                    {
                        // Slot i covers x from 526 + 108 * (i - 1) for 92 pixels, so the 16-pixel
                        // gaps between slots take nothing.
                        if (mUITouchControl.Position.x >= (cStorebox_ix + cStorebox_sx * (i - 1)) && mUITouchControl.Position.x < (cStorebox_ix + cStorebox_sx * (i - 1) + citem_w))
                        {
                            // 空きアイテム
                            if (storebox[i, playerbutton.Number] == 0)
                            {
                                // 同じアイテムを交換不可にさせる
                                if (anotheritem_f == false)
                                {
                                    // 同じアイテムを全部消す
                                    for (var j = 1; j < 5; j++)
                                    {
                                        // An empty slot takes the item only when no slot holds an
                                        // item of its kind; any copy of the item is cleared before
                                        // it is stored, so each item is stored at most once.
                                        if (storebox[j, playerbutton.Number] == items[mItemTopOffset + mItemDrugNo].Number)
                                        {
                                            storebox[j, playerbutton.Number] = 0;
                                        }
                                    }
                                    storebox[i, playerbutton.Number] = items[mItemTopOffset + mItemDrugNo].Number;
                                }

                            }
                            // 入れ替わりなしでなければ
                            else if (storebox[i, playerbutton.Number] != items[mItemTopOffset + mItemDrugNo].Number)
                            {
                                // 別カテゴリのアイテムなら入れ替え
                                if ((items[(storebox[i, playerbutton.Number] - 1)].mItemID != items[(mItemTopOffset + mItemDrugNo)].mItemID) 
                                        && (anotheritem_f == false) && (sameitem_f == false) && (IIMode == false))
                                {
                                    // An occupied slot is overwritten only outside IIMode, and
                                    // only when neither the item nor any item of its kind is
                                    // stored yet.
                                    storebox[i, playerbutton.Number] = items[mItemTopOffset + mItemDrugNo].Number;
                                }
                            }

                            // Outside IIMode, if the dropped item already sits in another slot,
                            // that slot and the target trade contents. Example: slots 1 to 4 hold
                            // 5, 9, 0, 0 and item 9 is dropped on slot 1; slot 2 gets 5 and slot 1
                            // gets 9.
                            if (IIMode == false)
                            {
                                // ドロップ前に同じアイテムがあれば入れ替え
                                for (var j = 1; j < 5; j++)
                                {
                                    if (storebox[j, playerbutton.Number] == items[mItemTopOffset + mItemDrugNo].Number)
                                    {
                                        storebox[j, playerbutton.Number] = storebox[i, playerbutton.Number];        // クロス代入して、
                                        storebox[i, playerbutton.Number] = items[mItemTopOffset + mItemDrugNo].Number;  //!< ドロップしたアイテムで上書きする。
                                    }
                                }
                            }
                            else
                            {
                                // In IIMode an occupied slot is replaced when the item is not
                                // stored yet and either its kind is absent or the slot already
                                // holds that same kind.
                                if((sameitem_f == false) && (storebox[i, playerbutton.Number] > 0))
                                {
                                    if((anotheritem_f == false || (items[(storebox[i, playerbutton.Number] - 1)].mItemID == items[mItemTopOffset + mItemDrugNo].mItemID)))
                                    {
                                        storebox[i, playerbutton.Number] = items[mItemTopOffset + mItemDrugNo].Number;
                                    }
                                }
                            }
                        }
                    }
                }
                // Both a hit and a miss end the drag here; -1 marks that no cell is pressed, so
                // the long-press logic starts fresh.
                mItemOnDrugging = false;
                mItemDrugNo = -1;
                mUITouchControl.ResetState();
            }
            else
            {
                // While the item is held, its icon follows the finger minus the offset recorded at
                // pickup, so it does not jump to put its corner under the finger.
                mItemMovingPosition.x = mUITouchControl.Position.x - mItemActiveOffset.x;
                mItemMovingPosition.y = mUITouchControl.Position.y - mItemActiveOffset.y;
            }
        }
        else if(mItemListDrugf == true)
        {
            // 押している位置が範囲外
            if(mUITouchControl.isInSideRect(new Rect(512, 246, 448, 344)) == false)
            {
                // 押し込んだ場所とドロップ場所の差を見る
                mItemListYofs = mUITouchControl.Position.y - mItemListDrugOfs;
                // リストを動かす（ドラッグスタートの位置から範囲外ドロップ場所との差）
                mItemsListtop = mItemsListTopBack - mItemListYofs;
                
                // The finger has left the list area, which ends the list drag after the final
                // offset is applied. The sign of the travel sets the snap direction: moving the
                // finger down lowers the position and gives -1, so the snap keeps going toward
                // smaller positions.
                if (mItemListYofs > 0)
                {
                    mScrollDir = -1;
                }
                else
                {
                    mScrollDir = 1;
                }
                
                // ドラッグしたアイテムリストスクロール量
                mItemListYofs = 0;
                mItemListDrugOfs = 0;
                // ドラッグしたアイテムリストスクロールを終了させる
                mItemListDrugf = false;
                mUITouchControl.ResetState();
                mItemsListTopBack = 0f;
            }
            else
            {
                // ドロップ場所の差
                mItemListYofs = mUITouchControl.Position.y - mItemListDrugOfs;
                // リストを動かす（ドラッグスタートの位置から現在ドラッグ場所との差）
                mItemsListtop = mItemsListTopBack - mItemListYofs;
            }
        }
        else
        {
            var lxoffset = mLeftHandMode ? citeml_left_l : citeml_left_r;
            if (mSetBoxOnDrugging == false)
            {
                // Twelve hit cells: three rows of four at fixed grid positions below citeml_top.
                // They do not move with the scroll offset and rely on mItemTopOffset to map onto
                // items.
                for (var row = 0; row < 12; row += citemcol)
                {
                    for (var c = 0; c < citemcol; c++)
                    {
                        var itemRect = new Rect(lxoffset + cItemW * c, citeml_top + height * (row / citemcol), citem_w, citem_h);
                        // Long-press tracking for the cell pressed on an earlier frame: each frame
                        // it stays pressed adds one to the count, and once the count reaches
                        // cItemOnDrug the drag starts, provided the cell maps to an item below
                        // index 400.
                        if (mItemDrugNo == (row + c))
                        {
                            // まだクリックしてる状態
                            if (mUITouchControl.isActiveRect(itemRect))
                            {
                                // Starting the drag also focuses the item and selects it, so the
                                // store-box arrows and frames follow the dragged item.
                                if ((mItemStaycount >= cItemOnDrug) && (mItemTopOffset + mItemDrugNo < 400))
                                {
                                    mItemOnDrugging = true;
                                    mItemStaycount = 0;
                                    mItemMovingPosition = itemRect;
                                    mItemActiveOffset.x = mUITouchControl.Position.x - mItemMovingPosition.x;
                                    mItemActiveOffset.y = mUITouchControl.Position.y - mItemMovingPosition.y;
                                    mItemFocusNo = mItemTopOffset + mItemDrugNo;
                                    mSelItem = items[mItemFocusNo].Number;
                                }
                                else
                                {
                                    mItemStaycount++;
                                }
                            }
                            else
                            {
                                // The finger moved off the cell or was lifted, so the long press
                                // is cancelled.
                                mItemDrugNo = -1;
                                mItemStaycount = 0;
                            }
                        }
                        else
                        {
                            // A press on another cell restarts the long-press count on that cell.
                            if (mUITouchControl.isActiveRect(itemRect))
                            {
                                mItemDrugNo = row + c;
                                mItemStaycount = 0;
                            }
                            // 離した位置でクリック判定
                            if (mUITouchControl.isClickRect(itemRect)
                            && (mUITouchControl.isActiveRect(itemRect) == false)
                            && (mItemTopOffset + row + c < 400))
                            {
                                // A tap released on the cell only focuses and selects the item; no
                                // drag starts.
                                mItemFocusNo = mItemTopOffset + row + c;
                                mSelItem = items[mItemFocusNo].Number;
                            }
                        }
                    }
                }
                // A press inside the list area while no item is dragged. The first frame records
                // the press y and the list position. Later frames start a list drag once the
                // finger has moved and SlideMag is below 1, which leaves faster flicks to the
                // flick path above.
                if((mItemOnDrugging == false) && (mUITouchControl.isActiveRect(new Rect(512, 246, 448, 344))))
                {
                    if((mItemListDrugOfs == 0))  // 押したときの位置補正値保存
                    {
                        // リスト背景のスクロール量保存
                        mItemsListTopBack = mItemsListtop;
                        // 押したときの場所
                        mItemListDrugOfs = mUITouchControl.Position.y;
                        // 表示上の戻し
                        mItemListYofs = 0;
                    }
                    // 押してドラッグしていた場合にリスト表示ドラッグのワークを起動させる。
                    else if((mItemListDrugOfs != mUITouchControl.Position.y) && mUITouchControl.SlideMag < 1f)
                    {
                        // リスト表示ドラッグ起動
                        mItemListDrugf = true;
                        // ドロップ場所の差
                        mItemListYofs = mUITouchControl.Position.y - mItemListDrugOfs;
                    }
                }
                else
                {
                    // Not pressing in the area: the recorded press is cleared so the next press
                    // records a fresh origin.
                    mItemListDrugOfs = 0;
                }
            }
        }
    }

    /**
     * itemsdrawH
     */
    private void itemsdrawH()
    {
        // Draws the horizontal list as columns of two items, six columns to an 876-pixel page (6 ×
        // 146), so twelve items per page. At rest a single page of buttons is drawn, and a tap in
        // UIMODE_NORM opens the item-select slide. While scrolling, two pages of labels are drawn
        // 960 apart.
        int r;
        float mx;
        float width = 876f;                 //!< 1画面分のリスト幅
        // Column pitch of 146: the 104 item width plus the 42 gap.
        var pitch = cItemW + cItemHSpan;

        // Moves to the first column that starts at or right of x 40, adding two items for each
        // skipped column.
        mx = cItemHOffset - mItemsListtop;
        r = 0;
        while (mx < -pitch)
        {
            mx += pitch;
            r += 2;
        }
        if (!mScrolling)
        {
            while (mx < cItemHOffset)
            {
                mx += pitch;
                r += 2;
            }
        }

        // スクロール中は２つの表示
        if (mScrolling)
        {
            // Converts the list position to screen pixels, one 876 page per 960 of screen, then
            // splits off whole pages. Example: position 1000 gives 1095.9; one page is removed, so
            // r is 12 and items 12 to 23 are drawn at 40 - 135.9 = -95.9, with items 24 to 35 at
            // 864.1.
            mx = mItemsListtop * 960f / width;
            r = 0;
            while (mx > 960)
            {
                mx -= 960;
                r += 12;
            }
            mx = cItemHOffset - mx;

            GUILayout.BeginArea(new Rect(mx, 382, width, 232));  //!< アイコンの大きさ＋追加設置分の大きさエリアを確保する
            GUILayout.BeginHorizontal();
            for (var l = r; l < 400; l += 2)
            {
                // Setting l to 400 ends the loop after six columns, twelve items.
                if (l >= r + 12)
                {
                    l = 400;
                }
                else
                {
                    GUILayout.BeginVertical();
                    for (var l2 = 0; l2 < 2; l2++)
                    {
                        cItembutton b = items[l + l2];
                        Texture tmpImg = b.Img;
                        GUILayout.Label(tmpImg); // ボタンの開始
                        GUILayout.Space(6); //!< アイテム同士の間隔調整
                    }
                    GUILayout.EndVertical();
                    GUILayout.Space(cItemHSpan);
                }
            }
            GUILayout.EndHorizontal();
            GUILayout.EndArea();

            r += 12;
            
            GUILayout.BeginArea(new Rect(mx + 960, 382, width, 232));   //!< アイコンの大きさ＋追加設置分の大きさエリアを確保する
            GUILayout.BeginHorizontal();
            for (var l = r; l < 400; l += 2)
            {
                if (l >= r + 12)
                {
                    l = 400;
                }
                else
                {
                    GUILayout.BeginVertical();
                    for (var l2 = 0; l2 < 2; l2++)
                    {
                            cItembutton b = items[l + l2];
                            Texture tmpImg = b.Img;
                            GUILayout.Label(tmpImg); // ボタンの開始
                            GUILayout.Space(6); //!< アイテム同士の間隔調整
                    }
                    GUILayout.EndVertical();
                    GUILayout.Space(cItemHSpan);
                }
            }
            GUILayout.EndHorizontal();
            GUILayout.EndArea();
        }
        // スクロール中でなかったら
        else
        {
            GUILayout.BeginArea(new Rect(mx, 382, width, 232));   //!< アイコンの大きさ＋追加設置分の大きさエリアを確保する
            GUILayout.BeginHorizontal();

            for (var l1 = r; l1 < 400; l1 += 2)
            {
                if (l1 >= r + 12)
                {
                    l1 = 400;
                }
                else
                {
                    GUILayout.BeginVertical();

                    for (var l2 = 0; l2 < 2; l2++)
                    {
                        cItembutton b = items[l1 + l2];
                        Texture tmpImg = b.Img;
                        if (GUILayout.Button(tmpImg) && (mMode == UIMode.UIMODE_NORM))
                        {
                            mMode = UIMode.UIMODE_ITEMSEL_SLIDEIN;
                            mSelItem = b.Number;
                            mSlideAnimCount = 0;
                        } // ボタンの終了
                        GUILayout.Space(6); //!< アイテム同士の間隔調整
                    }
                    GUILayout.EndVertical();
                    GUILayout.Space(cItemHSpan);
                }
            }
            GUILayout.EndHorizontal();
            GUILayout.EndArea();

            // Lays itm_mesh over the pressed cell. The rows sit at y 382 and 498 and the columns
            // are 146 apart, matching the layout above.
            for (var c1 = 0; c1 < 2; c1++)
            {
                for (var l = 0; l < 6; l++)
                {
                    if (mUITouchControl.isActiveRect(new Rect(mx + pitch * l, 382 + 116 * c1, cItemW, cItemH)))
                    {
                        GUI.DrawTexture(new Rect(mx + pitch * l, 382 + 116 * c1, cItemW, cItemH), itm_mesh, ScaleMode.ScaleToFit, true);
                    }
                }
            }
        }
    }
    
    /**
     * itemlistupdateH
     */
    private void itemlistupdateH()
    {
        // Page scrolling for the horizontal list. A left flick (allowed up to page 31) or a right
        // flick (allowed from page 1) starts a slide. Each frame the position moves by SlideMag
        // clamped to [16, 64]. When it enters a different page from the one it was in at the start
        // of the frame, it is snapped to the boundary just crossed and the slide ends.
        var rc = mUITouchControl.SlideMag;
        var pagew = 876f;
        // Start of the page containing the position at the start of this frame.
        var curw = mItemsListtop - (mItemsListtop % pagew);

        // アイテムリストスクロール
        if (mScrolling)     
        {
            // Movement per frame is held between 16 and 64.
            if (rc < 16)
            {
                rc = 16;
            }
            if (rc > 64)
            {
                rc = 64;
            }
            mItemsListtop += mScrollDir * rc;
            // Example, moving forward from 876: the steps continue until one passes 1752, the page
            // changes, the remainder is cut and the list stops at 1752. Moving back from a
            // boundary, the first step already lands in the previous page. The slide continues
            // until it crosses the next boundary down, where adding the missing part snaps it up
            // to that boundary, or until it reaches 0.
            if ((curw != (mItemsListtop - (mItemsListtop % pagew))) || mItemsListtop <= 0)
            {
                if (mScrollDir == 1)
                {
                    mItemsListtop -= mItemsListtop % pagew;
                }
                else
                {
                    if (mItemsListtop <= 0)
                    {
                        mItemsListtop = 0;
                    }
                    else
                    {
                        mItemsListtop += pagew - (mItemsListtop % pagew);
                    }
                }
                mScrolling = false;
                mScrollDir = 0;
                mUITouchControl.ResetState2(); ;
            }
        }
        else
        {
            // The two limits keep the position between 0 and 32 pages: a forward flick needs at
            // most 31 pages (27156), a backward flick at least one page.
            if ((mUITouchControl.State == UITouchControl.eTouchState.FLIC_LEFT) && (mItemsListtop <= pagew * 31))
            {
                mScrolling = true;
                mScrollDir = 1;
                mItemsListtop += mScrollDir * rc;
            }
            if ((mUITouchControl.State == UITouchControl.eTouchState.FLIC_RIGHT) && (mItemsListtop >= pagew))
            {
                mScrolling = true;
                mScrollDir = -1;
                mItemsListtop += mScrollDir * rc;
            }
        }
    }

    /**
     * sortdraw
     */
    private void sortdraw()
    {
        // Draws the one highlighted sort icon: the pressed one enlarged 1.7 times, or, when none
        // is pressed, the current category at normal size.
        Texture[] stex = new Texture[]
            {itm_sort_all,itm_sort_head,itm_sort_top,itm_sort_btm,itm_sort_over,itm_sort_shoe,itm_sort_acce,itm_sort_food,itm_sort_etc};

        var scale = 1.7f;
        if ((mSortSelected >= 0) && (mSortSelected < 9))
        {
            // The enlarged icon moves left by half its extra width and up by all of its extra
            // height, so it stays centred and grows upward from its base: 48 × 1.7 = 81.6 wide,
            // moved left 16.8 and up 35.
            GUI.DrawTexture(new Rect(sorticonofs[mSortSelected] - (24 * scale - 24), sorticonH - (50 * scale - 50), 48 * scale, 50 * scale), stex[mSortSelected],ScaleMode.ScaleToFit,true);
        }
        else if ((mSortSel >= 0) && (mSortSel < 9))
        {
            GUI.Label(new Rect((float)sorticonofs[mSortSel], sorticonH, 48, 50), stex[mSortSel]);
        }
    }

    /**
     * sortupdate
     */
    private void sortupdate()
    {
        // The bar spans from the first icon to the end of the ninth (520 to 952) at y 590. Without
        // a click on the bar nothing counts as pressed. A click that is no longer held turns the
        // last pressed icon into a request. While the bar is held, the icon under the finger
        // becomes mSortSelected.
        if (mUITouchControl.isClickRect(new Rect((float)sorticonofs[0], sorticonH, (sorticonofs[8] + 48) - sorticonofs[0], 50)) == false)
        {
            mSortSelected = -1;
        }
        else if (mUITouchControl.isActiveRect(new Rect((float)sorticonofs[0], sorticonH, (sorticonofs[8] + 48) - sorticonofs[0], 50)) == false)
        {
            mSortSelReq = mSortSelected;
            mSortSelected = -1;
            mUITouchControl.ResetState();
        }
        else
        {
            // Each icon is tested in turn; since the icons do not overlap, at most one can match.
            for (var c = 0; c < 9; c++)
            {
                if (mUITouchControl.isActiveRect(new Rect((float)sorticonofs[c], sorticonH, 48, 50)))
                {
                    mSortSelected = c;
                    mUITouchControl.ResetState2(); ;
                }
            }
        }

        // Flicks on the right half also step the category, wrapping 8 to 0 and 0 to 8. Like a tap,
        // this only sets a request that Update applies.
        if (mUITouchControl.State == UITouchControl.eTouchState.FLIC_LEFT)
        {
            if (mUITouchControl.StartPosition.x > 480)
            {
                if (mUITouchControl.Position.x > 480)
                {
                    mSortSelReq = mSortSel + 1;
                    if (mSortSelReq > 8)
                    {
                        mSortSelReq = 0;
                    }
                }
            }
        }

        if (mUITouchControl.State == UITouchControl.eTouchState.FLIC_RIGHT)
        {
            if (mUITouchControl.StartPosition.x > 480)
            {
                if (mUITouchControl.Position.x > 480)
                {
                    mSortSelReq = mSortSel - 1;
                    if (mSortSelReq < 0)
                    {
                        mSortSelReq = 8;
                    }
                }
            }
        }
    }

    /**
     * storeboxdraw
     */
    private void storeboxdraw()
    {
        // Draws arrow markers above the slots where the selected item could go, bouncing through
        // an eight-step table. It needs mSelItem in 1 to 400.
        int[] tbl = new int[] { 0, -2, -4, -6, -6, -4, -2, 0 };
        float[] scaleTbl = new float[] { 1.0f, 1.1f, 1.2f, 1.3f, 1.3f, 1.2f, 1.1f, 1.0f };
        bool sameitem_f = false;
        bool anotheritem_f = false;
        // Example: with mStoreAnimcount 7 the index is 3, scale 1.3 and lift -6. The arrow is 33.8
        // by 49.4 and sits at y 168 - 6 - 5.7 = 156.3, shifted left by 3.9 to stay centred as it
        // grows.
        float ix = 13 * scaleTbl[mStoreAnimcount / 2] - 13;
        float iy = 19 * scaleTbl[mStoreAnimcount / 2] - 19;
        float ay = 168f + tbl[mStoreAnimcount / 2] - iy;     //!< 矢印の表示位置
        float aw = 26f * scaleTbl[mStoreAnimcount / 2];      //!< 矢印の幅
        float ah = 38f * scaleTbl[mStoreAnimcount / 2];      //!< 矢印の高さ

        // 食べ物アイテムの場合は食べ物枠に矢印
        if ((storebox[0, playerbutton.Number] == 0) && (items[mSelItem - 1].mItemID == ItemKind.IK_food))
        {
            // Slot 0 gets an arrow only while it is empty and the selected item is food.
            GUI.DrawTexture(new Rect(317f - ix, ay, aw, ah), com_arrow_eq,ScaleMode.ScaleToFit,true);
        }

        // 既に同じアイテムがあるかどうか
        for (var i = 1; i < 5; i++)
        {
            // Here sameitem_f means a slot holds an item of the same kind and anotheritem_f means
            // the selected item itself is stored; itemlistupdatec uses the two names the other way
            // round.
            if (storebox[i, playerbutton.Number] > 0)
            {
                if (items[storebox[i, playerbutton.Number] - 1].mItemID == items[mSelItem - 1].mItemID)
                {
                    sameitem_f = true;
                }
                if (storebox[i, playerbutton.Number] == items[mSelItem - 1].Number)
                {
                    anotheritem_f = true;
                }
            }
        }
        
        // No item of this kind is stored, so every slot that is empty or holds another kind gets
        // an arrow.
        if(sameitem_f == false)
        {
            for (var i = 1; i < 5; i++)
            {
                // 空きか、別カテゴリのアイテムが登録されているならOK
                if ((storebox[i, playerbutton.Number] == 0)
                    || (items[storebox[i, playerbutton.Number] - 1].mItemID != items[mSelItem - 1].mItemID))
                {
                    GUI.DrawTexture(new Rect(559f + cStorebox_sx * (i - 1) - ix, ay, aw, ah), com_arrow_eq,ScaleMode.ScaleToFit,true);
                }
            }
        }
        else
        {
            // An item of this kind is stored. Outside IIMode, empty slots get an arrow only when
            // the item itself is stored, so it can be moved, and the slot holding it gets one too.
            // In IIMode, empty slots show com_ng, the slot holding the item shows com_arrow_rm and
            // other slots with its kind show com_arrow_eq.
            for (var i = 1; i < 5; i++)
            {
                if (storebox[i, playerbutton.Number] == 0)
                {
                    if (anotheritem_f && (IIMode == false))
                    {
                        GUI.DrawTexture(new Rect(559f + cStorebox_sx * (i - 1) - ix, ay, aw, ah), com_arrow_eq,ScaleMode.ScaleToFit,true);
                    }
                    // 所持品詳細では、常に×を表示させる
                    if(IIMode)
                    {
                        GUI.Label(new Rect(556 + 108 * (i - 1), 168, 32, 32), com_ng);
                    }
                }
                else
                {
                    if (IIMode == false)
                    {
                        if (storebox[i, playerbutton.Number] == items[mSelItem - 1].Number)
                        {
                            GUI.DrawTexture(new Rect(559f + cStorebox_sx * (i - 1) - ix, ay, aw, ah), com_arrow_eq,ScaleMode.ScaleToFit,true);
                        }
                    }
                    else
                    {
                        if (items[storebox[i, playerbutton.Number] - 1].mItemID == items[mSelItem - 1].mItemID)
                        {
                            if (storebox[i, playerbutton.Number] == items[mSelItem - 1].Number)
                            {
                                GUI.DrawTexture(new Rect(559f + cStorebox_sx * (i - 1) - ix, ay, aw, ah), com_arrow_rm,ScaleMode.ScaleToFit,true);
                            }
                            else
                            {
                                GUI.DrawTexture(new Rect(559f + cStorebox_sx * (i - 1) - ix, ay, aw, ah), com_arrow_eq,ScaleMode.ScaleToFit,true);
                            }
                        }
                    }
                }
            }
        }
    }

    /**
     * storeboxitemdraw
     */
    private void storeboxitemdraw()
    {
        // Draws the stored icons: slot 0 at x 284 and slots 1 to 4 from x 526 in steps of 108. The
        // pressed slot is drawn without its focus frame and disappears from its place while it is
        // dragged.
        if (storebox[0, playerbutton.Number] != 0)
        {
            GUI.Label(new Rect(cStorebox_fx, cStorebox_y, citem_w, citem_h), items[storebox[0, playerbutton.Number] - 1].Img);
        }

        for (var c = 1; c < 5; c++)
        {
            if (storebox[c, playerbutton.Number] != 0)
            {
                // The pressed slot is drawn with DrawTexture and no frame, and is skipped once the
                // drag begins, so only the moving copy below is visible.
                if (mSetBoxDrugNo == c)
                {
                    if (mSetBoxOnDrugging == false)
                    {
                        GUI.DrawTexture(new Rect(cStorebox_ix + (c - 1) * cStorebox_sx, cStorebox_y, citem_w, citem_h), items[storebox[c, playerbutton.Number] - 1].Img,ScaleMode.ScaleToFit,true);
                    }
                }
                else
                {
                    GUI.Label(new Rect(cStorebox_ix + cStorebox_sx * (c - 1), cStorebox_y, citem_w, citem_h), items[storebox[c, playerbutton.Number] - 1].Img);
                    // Slots holding the selected item get the itm_mesh frame, drawn 4 left and 6
                    // above so it surrounds the 92-pixel icon.
                    if (storebox[c, playerbutton.Number] == mSelItem)
                    {
                        GUI.Label(new Rect((cStorebox_ix + cStorebox_sx * (c - 1)) - 4, cStorebox_y - 6, 100, 100), itm_mesh);
                    }
                }
            }
        }

        if (mSetBoxOnDrugging)
        {
            // The dragged icon is drawn at 1.5 times size, 138 pixels, and centred on the moving
            // rectangle by starting 23 pixels up and left of it.
            GUI.DrawTexture(new Rect(mSetBoxMovingPosition.x - citem_w / 4, mSetBoxMovingPosition.y - citem_w / 4, citem_w + citem_w / 2, citem_w + citem_w / 2), items[storebox[mSetBoxDrugNo, playerbutton.Number] - 1].Img,ScaleMode.ScaleToFit,true);
        }
    }

    /**
     * storeboxcontrol
     */
    private void storeboxcontrol()
    {
        // Store-box input. In item-select mode, or in IIMode while idle, taps on slots store,
        // remove, swap or (in IIMode) select items relative to mSelItem. In UIMODE_NORM it also
        // opens item select from a tapped slot and handles long-press dragging of slots 1 to 4, to
        // reorder them or to empty one by dropping it below y 246. Every tap or drop that changes
        // a slot calls ResetState, so the same tap is not handled twice.
        bool sameitem_f = false;
        bool anotheritem_f = false;
        var topRect = new Rect(cStorebox_fx, cStorebox_y, citem_w, citem_h);

        // Requires mSelItem to be a valid Number, since every branch below reads items[mSelItem -
        // 1].
        if ((mMode == UIMode.UIMODE_ITEMSEL) || ((IIMode == true) && (mMode == UIMode.UIMODE_NORM)))
        {
            // Slot 0 only accepts food, and only outside IIMode; a tap on it with a food item
            // selected stores the item and closes item select.
            if (storebox[0, playerbutton.Number] == 0)
            {
                // 食べ物の場合はここ
                if ((items[mSelItem - 1].mItemID == ItemKind.IK_food) && (IIMode == false)
                    && mUITouchControl.isClickRect(topRect) && (mUITouchControl.isActiveRect(topRect) == false))
                {
                    storebox[0, playerbutton.Number] = items[mSelItem - 1].Number;
                    mUITouchControl.ResetState();
                    mMode = UIMode.UIMODE_ITEMSEL_SLIDEOUT;
                    mSlideAnimCount = 0;
                }
            }
            // 置き換えの時はここ
            else if (storebox[0, playerbutton.Number] == items[mSelItem - 1].Number)
            {
                // A tap on slot 0 while it holds the selected item empties it and closes item
                // select.
                if ((IIMode == false) && mUITouchControl.isClickRect(topRect)
                    && (mUITouchControl.isActiveRect(topRect) == false))
                {
                    storebox[0, playerbutton.Number] = 0;
                    mUITouchControl.ResetState();
                    mMode = UIMode.UIMODE_ITEMSEL_SLIDEOUT;
                    mSlideAnimCount = 0;
                }
            }
            else if ((IIMode == true) && mUITouchControl.isClickRect(topRect)
                && (mUITouchControl.isActiveRect(topRect) == false))
            {
                // In IIMode a tap on slot 0 only moves the selection and focus to its item.
                mSelItem = storebox[0, playerbutton.Number];
                mItemFocusNo = mSelItem - 1;
                mUITouchControl.ResetState();
            }

            // 所持しているかチェックする
            for (var c = 1; c < 5; c++)
            {
                // anotheritem_f: the selected item is stored in some slot. sameitem_f: a different
                // item of the same kind is stored. The else-if keeps the item itself out of
                // sameitem_f.
                if (storebox[c, playerbutton.Number] > 0)
                {
                    if (storebox[c, playerbutton.Number] == items[mSelItem - 1].Number)
                    {
                        anotheritem_f = true;
                    }
                    else if (items[storebox[c, playerbutton.Number] - 1].mItemID == items[mSelItem - 1].mItemID)
                    {
                        sameitem_f = true;
                    }
                }
            }

            for (var c = 1; c < 5; c++)
            {
                var boxRect = new Rect(cStorebox_ix + cStorebox_sx * (c - 1), cStorebox_y, citem_w, citem_h);
                // Empty slot: outside IIMode, and only when no other item of the same kind is
                // stored, a tap moves the item here, clearing its old slot first.
                if (storebox[c, playerbutton.Number] == 0)
                {
                    // 同じカテゴリのアイテムが登録されていなければ登録する
                    if ((IIMode == false) && (sameitem_f == false)
                        && mUITouchControl.isClickRect(boxRect) && (mUITouchControl.isActiveRect(boxRect) == false))
                    {
                        for (var b = 1; b < 5; b++)
                        {
                            if (storebox[b, playerbutton.Number] == items[mSelItem - 1].Number)
                            {
                                storebox[b, playerbutton.Number] = 0;
                            }
                        }
                        storebox[c, playerbutton.Number] = items[mSelItem - 1].Number;
                        mUITouchControl.ResetState();
                        mMode = UIMode.UIMODE_ITEMSEL_SLIDEOUT;
                        mSlideAnimCount = 0;
                    }
                }
                else if (storebox[c, playerbutton.Number] == items[mSelItem - 1].Number)
                {
                    // A tap on the slot holding the selected item removes it, outside IIMode.
                    if ((IIMode == false) && mUITouchControl.isClickRect(boxRect)
                        && (mUITouchControl.isActiveRect(boxRect) == false))
                    {
                        storebox[c, playerbutton.Number] = 0;
                        mUITouchControl.ResetState();
                        mMode = UIMode.UIMODE_ITEMSEL_SLIDEOUT;
                        mSlideAnimCount = 0;
                    }
                }
                // 別カテゴリのアイテムが登録されている場合
                else if (items[storebox[c, playerbutton.Number] - 1].mItemID != items[mSelItem - 1].mItemID)
                {
                    // Slot holding another kind. In IIMode a tap selects that slot's item instead
                    // of changing anything.
                    if (IIMode == true)
                    {
                        // 所持アイテム詳細モードなら登録アイテムを選択する
                        if (mUITouchControl.isClickRect(boxRect) && (mUITouchControl.isActiveRect(boxRect) == false))
                        {
                            mSelItem = storebox[c, playerbutton.Number];
                            mItemFocusNo = mSelItem - 1;
                        }
                    }
                    else if ((sameitem_f == false) && (anotheritem_f == false))
                    {
                        // Outside IIMode, with neither the item nor its kind stored, a tap
                        // replaces the slot's contents.
                        if (mUITouchControl.isClickRect(boxRect) && (mUITouchControl.isActiveRect(boxRect) == false))
                        {
                            storebox[c, playerbutton.Number] = items[mSelItem - 1].Number;
                            mUITouchControl.ResetState();
                            mMode = UIMode.UIMODE_ITEMSEL_SLIDEOUT;
                            mSlideAnimCount = 0;
                        }
                    }
                    else if (mUITouchControl.isClickRect(boxRect) && (mUITouchControl.isActiveRect(boxRect) == false))
                    {
                        // 既に登録されているアイテムと入れ替える
                        for (var b = 1; b < 5; b++)
                        {
                            // With the item already stored elsewhere, that slot and the tapped one
                            // trade contents. When only another item of its kind is stored, the
                            // loop finds nothing and the tap changes nothing.
                            if (storebox[b, playerbutton.Number] == items[mSelItem - 1].Number)
                            {
                                storebox[b, playerbutton.Number] = storebox[c, playerbutton.Number];
                                storebox[c, playerbutton.Number] = items[mSelItem - 1].Number;
                                mUITouchControl.ResetState();
                            }
                        }
                    }
                }
            }

        }

        // Idle handling: opening item select from a slot, and slot dragging.
        if (mMode == UIMode.UIMODE_NORM)
        {
            // アイコンタッチによるアイテム選択
            if ((storebox[0, playerbutton.Number] != 0) && mUITouchControl.isClickRect(topRect)
                && (mUITouchControl.isActiveRect(topRect) == false))
            {
                // Outside IIMode, a tap on a filled slot 0 opens item select for its item; in
                // IIMode the tap is consumed without a mode change.
                if (IIMode == false)
                {
                    mMode = UIMode.UIMODE_ITEMSEL_SLIDEIN;
                    mSelItem = storebox[0, playerbutton.Number];
                    mSlideAnimCount = 0;
                }
                mUITouchControl.ResetState();
            }

            if (mSetBoxOnDrugging)
            {
                if (mUITouchControl.State == UITouchControl.eTouchState.NONE)
                {
                    // Dropping below y 246, over the list area, empties the dragged slot.
                    if (mUITouchControl.Position.y > 246)
                    {
                        storebox[mSetBoxDrugNo, playerbutton.Number] = 0;
                    }
                    // ドロップした指の位置がどの枠か判定する処理
                    else if (mUITouchControl.Position.y >= cStorebox_y)
                    {
                        if (mUITouchControl.Position.y < (cStorebox_y + citem_h))
                        {
                            // Dropping on slot c makes the two slots trade contents; dropping back
                            // on its own slot swaps it with itself and changes nothing. A drop
                            // between slots or outside the band leaves the box as it was.
                            for (var c = 1; c < 5; c++)
                            {
                                if (mUITouchControl.Position.x >= (cStorebox_ix + cStorebox_sx * (c - 1)))
                                {
                                    if (mUITouchControl.Position.x < (cStorebox_ix + cStorebox_sx * (c - 1)) + citem_w)
                                    {
                                        int tmps;
                                        tmps = storebox[c, playerbutton.Number];
                                        storebox[c, playerbutton.Number] = storebox[mSetBoxDrugNo, playerbutton.Number];
                                        storebox[mSetBoxDrugNo, playerbutton.Number] = tmps;
                                    }
                                }
                            }
                        }
                    }
                    // ドロップワークの初期化
                    mSetBoxDrugNo = 0;
                    // The drag ends on release whether or not the drop hit a slot.
                    mSetBoxOnDrugging = false;
                    mUITouchControl.ResetState();
                }
                else
                {
                    // While the slot is held, its icon follows the finger minus the grab offset.
                    mSetBoxMovingPosition.x = mUITouchControl.Position.x - mSetBoxActiveOffset.x;
                    mSetBoxMovingPosition.y = mUITouchControl.Position.y - mSetBoxActiveOffset.y;
                }
            }
            // アイテムをドラッグで動かしていないなら
            else if (mItemOnDrugging == false)
            {
                // Slot long-press runs only while no list item is dragged, so the two drags cannot
                // start together.
                for (var c = 1; c < 5; c++)
                {
                    // ボックスの中からアイテムを選んだときの処理、ドラッグでスライド動作
                    if (storebox[c, playerbutton.Number] != 0)
                    {
                        var boxRect = new Rect(cStorebox_ix + cStorebox_sx * (c - 1), cStorebox_y, citem_w, citem_h);
                        if (c == mSetBoxDrugNo)
                        {
                            // まだクリックしてる状態
                            if (mUITouchControl.isActiveRect(boxRect))
                            {
                                // Same long-press scheme as the grid: the drag begins once the
                                // slot has stayed pressed for cSetBoxOnDrug frames.
                                if (mSetBoxStaycount >= cSetBoxOnDrug)
                                {
                                    mSetBoxOnDrugging = true;
                                    mSetBoxStaycount = 0;
                                    mSetBoxMovingPosition = boxRect;
                                    mSetBoxActiveOffset.x = mUITouchControl.Position.x - mSetBoxMovingPosition.x;
                                    mSetBoxActiveOffset.y = mUITouchControl.Position.y - mSetBoxMovingPosition.y;
                                }
                                else
                                {
                                    mSetBoxStaycount++;
                                }
                            }
                            else
                            {
                                mSetBoxDrugNo = 0;
                                mSetBoxStaycount = 0;
                            }
                        }
                        else if (mUITouchControl.isActiveRect(boxRect))
                        {
                            mSetBoxDrugNo = c;
                            mSetBoxStaycount = 0;
                            // In IIMode a press on a slot selects its item at once, before any tap
                            // or drag is recognised.
                            if (IIMode == true)
                            {
                                mSelItem = storebox[c, playerbutton.Number];
                                mItemFocusNo = mSelItem - 1;
                            }
                        }
                        // 離したらクリック判定して処理移行
                        if (mUITouchControl.isClickRect(boxRect)
                            && (mUITouchControl.isActiveRect(boxRect) == false))
                        {
                            if (IIMode == false)
                            {
                                mMode = UIMode.UIMODE_ITEMSEL_SLIDEIN;
                                mSelItem = storebox[c, playerbutton.Number];
                                mSlideAnimCount = 0;
                            }
                            mUITouchControl.ResetState();
                        }
                    }
                }
            }
        }
    }
    
    /**
     * FadeOutDelegate
     */
    void FadeOutDelegate()
    {
        // Called by Global.CameraFade when the exit fade started in Update finishes. It loads the
        // Debug scene through Utility and unregisters itself so that the callback does not fire
        // again.
        Utility.ChangeLoadLevel("Debug");
        Global.CameraFade.RemoveFadeEndFunction(FadeOutDelegate);
    }
    
    /**
     * abs
     */
    private float abs(float num) {
        // Negative values are negated; zero and positive values are returned unchanged.
        if (num < 0.0f) {
            return -num;
        }
        else {
            return num;
        }
    }

    /**
     * Awake
     */
    void Awake()
    {
        // Builds every list and button object before Start: 400 items cycling through the 18
        // textures and kinds, nine sort buttons, the touch controller and the player button. It
        // then clears both players' slots and selects item 1 in IIMode.
        Texture[] stex = new Texture[]
            {itm_all_off,itm_head_off,itm_top_off,itm_btm_off,itm_over_off,itm_shoe_off,itm_acce_off,itm_food_off,itm_etc_off};
        Texture[] tex = new Texture[]
            {itm_000,itm_001,itm_002,itm_003,itm_004,itm_005,itm_006,itm_007,itm_008,itm_009,itm_010,itm_011,itm_012,itm_013,itm_014,itm_015,itm_016,itm_017};
        ItemKind[] ik = new ItemKind[]
            {ItemKind.IK_head,ItemKind.IK_head,ItemKind.IK_head,ItemKind.IK_upper,ItemKind.IK_upper,ItemKind.IK_upper,ItemKind.IK_down,ItemKind.IK_down,ItemKind.IK_down,ItemKind.IK_set,ItemKind.IK_set,ItemKind.IK_set,ItemKind.IK_leg,ItemKind.IK_leg,ItemKind.IK_leg,ItemKind.IK_acce,ItemKind.IK_acce,ItemKind.IK_acce};

        // Switching Mode of Playerbutton
        playerbutton = new cPlayerbutton(player1,player2, ButtonKind.BTN_KIND_PLAYER, 0, new Rect(44,78,144,112));
        playerbutton.SetVisible(true);
        mMode = UIMode.UIMODE_NORM;
        // Example: index 20 uses texture itm_002 and kind IK_head (20 % 18 = 2) and gets Number
        // 21.
        for (var c = 0; c < 400; c++)
        {
            items[c] = new cItembutton(tex[c % 18], ButtonKind.BTN_KIND_ITEM, c + 1);
            items[c].mItemID = ik[c % 18];
        }

        for (var c = 0; c < 9; c++)
        {
            sortsels[c] = new cItembutton(stex[c], ButtonKind.BTN_KIND_SELECT, c);
        }
        mSortSel = 0;   //!< デフォルト選択値
        mSortSelReq = 0;

        // Created here because Start and Update call into it, and both run after Awake.
        mUITouchControl = new UITouchControl();

        mItemsListtop = 0;      //!< アイテムの初期位置
        for (var i = 0; i < 2; i++)
        {
            for (var j = 0; j < 5; j++)
            {
                // Clears all five slots for both players, which are the two columns selected by
                // playerbutton.Number.
                storebox[j, i] = 0;
            }
        }
        mStoreAnimcount = 0;

        mScrolling = false;
        mExitflag = false;
        mScrollDir = 0;
        mItemScrollDir = 0;
        mItemScrollPos = 0;

        // 閉じるボタンの位置
        mCloseButtonPos = 842;
        mCloseButtonActive = false;

        mSetBoxOnDrugging = false;
        mSetBoxStaycount = 0;
        mSetBoxDrugNo = 0;
        // With IIMode true, Update uses the grid updater itemlistupdatec, and slot taps select
        // items rather than change the box.
        IIMode = true;

        mLeftHandMode = false;

        mItemOnDrugging = false;
        mItemStaycount = 0;
        mItemDrugNo = -1;
        mItemFocusNo = 0;
        mItemTopOffset = 0;
        // Selecting the first item up front gives storeboxcontrol, which runs every frame in this
        // mode, a valid mSelItem from the first Update.
        if (IIMode)
        {
            mSelItem = items[mItemFocusNo].Number;
        }

        mDetailActivePage = 0;
        mDetailAnimDir = 0;

    }

    /**
     * Start
     */
    void Start()
    {
        // Starts the opening fade and the touch controller; mUITouchControl already exists because
        // Awake created it.
        Global.CameraFade.StartFade(new Color(1f, 1f, 1f, 0f), floatscale);
        mUITouchControl.Start();
    }
    
    /**
     * Update
     */
    void Update()
    {
        // Refreshes the touch state first, so every check below sees this frame's input.
        mUITouchControl.Update();

        // タッチ制御
        if ((mMode == UIMode.UIMODE_NORM) && (mCloseButtonActive == false) && (mSetBoxOnDrugging == false))
        {
            // ＵＩ管理
            if (Global.GUIMoveH == true)
            {
                // List input runs only while idle, with no close button active and no slot drag.
                // Global.GUIMoveH picks the paged list; otherwise IIMode picks the grid over the
                // six-column list.
                itemlistupdateH();
            }
            else
            {
                if (IIMode == true)
                {
                    itemlistupdatec();
                }
                else
                {
                    itemlistupdate();
                }
            }
        }
        // Runs in every mode; it tests mMode itself.
        storeboxcontrol();
        // 矢印アニメのループカウンタ
        mStoreAnimcount++;
        // Wraps the counter within 0 to 15.
        mStoreAnimcount &= 0x0f;

        // アイテム選択から引っ込める
        if ((mMode == UIMode.UIMODE_ITEMSEL) && (mUITouchControl.State == UITouchControl.eTouchState.FLIC_DOWN))
        {
            // A downward flick in item select starts the slide out and disables the touch
            // controller.
            mMode = UIMode.UIMODE_ITEMSEL_SLIDEOUT;
            mSlideAnimCount = 0;
            mUITouchControl.enable(false);
        }
        // アイテムリスト用ソート
        sortupdate();

        // アイテムリストの更新
        if (mSortSelReq != mSortSel)
        {
            // A changed category starts a horizontal slide: moving to a lower index uses +1 and to
            // a higher index -1. Example: going from 3 to 5 gives -1.
            if (mSortSelReq < mSortSel)
            {
                mItemScrollDir = 1;
            }
            else
            {
                mItemScrollDir = -1;
            }

            mSortSel = mSortSelReq;
        }
        if (mItemScrollDir != 0)
        {
            // 50 per frame. After nine frames the position passes 432, and the slide ends with the
            // grid back at its place.
            mItemScrollPos += 50;
            if (mItemScrollPos > 432)
            {
                mItemScrollDir = 0;
                mItemScrollPos = 0;
            }
        }

        // 閉じるボタン
        if (mUITouchControl.isClickRect(new Rect(842, 0, cStorebox_sx, 66)) && (mUITouchControl.isActiveRect(new Rect(842, 0, cStorebox_sx, 66)) == false) && (mExitflag == false))
        {
            // A tap on the top-right area (842, 0, 108, 66) fades to black and runs
            // FadeOutDelegate at the end; mExitflag stops later taps from starting another fade.
            Global.CameraFade.StartFade(new Color(0, 0, 0, 1f), floatscale, FadeOutDelegate);
            mExitflag = true;
        }

        if (mSetBoxOnDrugging == false)
        {
            // 端末を振ったらプレイヤーボタンのアニメを開始させる
            if (mUITouchControl.GetShakeState())
            {
                // A shake starts the player swap. AnimStart ignores the call unless the button is
                // shown and idle, so repeated shakes do not restart a running animation.
                playerbutton.AnimStart();
            }
        }

        // 詳説ページ切替制御
        if (mDetailAnimDir != 0)    // スワップ中
        {
            // A page switch lasts 16 frames, then moves the page one step in its direction with
            // wrap. Example: page 2 with direction +1 becomes page 0.
            mDetailAnimCount++;
            if (mDetailAnimCount >= 16)
            {
                if (mDetailAnimDir == 1)
                {
                    mDetailActivePage++;
                    if (mDetailActivePage > 2)
                    {
                        mDetailActivePage = 0;
                    }
                }
                else if (mDetailAnimDir == -1)
                {
                    mDetailActivePage--;
                    if (mDetailActivePage < 0)
                    {
                        mDetailActivePage = 2;
                    }
                }
                mDetailAnimDir = 0;
                mDetailAnimCount = 0;
            }
        }
        else
        {
            // 左ページボタン
            if ((mUITouchControl.isClickRect(new Rect(192, 592, 43, 48)) == true) && (mUITouchControl.isActiveRect(new Rect(192, 592, 43, 48)) == false))
            {
                // Each page button targets one page and picks a single-step direction toward it,
                // with wrap. The left button reaches page 0 from page 2 with +1, and the right
                // button reaches page 2 from page 0 with -1. Tapping the current page's own button
                // does nothing.
                if (mDetailActivePage == 1)
                {
                    mDetailAnimDir = -1;
                }
                else if (mDetailActivePage == 2)
                {
                    mDetailAnimDir = 1;
                }
                mUITouchControl.ResetState();
            }
            // 真ん中ページボタン
            if ((mUITouchControl.isClickRect(new Rect(235, 592, 43, 48)) == true) && (mUITouchControl.isActiveRect(new Rect(235, 592, 43, 48)) == false))
            {
                if (mDetailActivePage == 0)
                {
                    mDetailAnimDir = 1;
                }
                else if (mDetailActivePage == 2)
                {
                    mDetailAnimDir = -1;
                }
                mUITouchControl.ResetState();
            }
            // 右ページボタン
            if ((mUITouchControl.isClickRect(new Rect(278, 592, 43, 48)) == true) && (mUITouchControl.isActiveRect(new Rect(278, 592, 43, 48)) == false))
            {
                if (mDetailActivePage == 0)
                {
                    mDetailAnimDir = -1;
                }
                else if (mDetailActivePage == 1)
                {
                    mDetailAnimDir = 1;
                }
                mUITouchControl.ResetState();
            }

            // 詳説スライド用
            if(mDetailDrugf == true)
            {
                // エリア内なら指に合わせて単純にスライドさせる
                if(mUITouchControl.isActiveRect(new Rect(0, 360, 512, 230)))
                {
                    // While the finger stays inside the detail area, the offset tracks its x
                    // travel since the press.
                    mDetailXofs = mUITouchControl.Position.x - mDetailDrugOfs;
                }
                // エリア外ならページを切り替える
                else
                {
                    // Once the finger is no longer active in the area, a positive offset (moved
                    // right) goes back a page and any other offset goes forward.
                    if(mDetailXofs > 0)
                    {
                        mDetailAnimDir = -1;
                    }
                    else
                    {
                        mDetailAnimDir = 1;
                    }
                    mUITouchControl.ResetState();
                    mDetailDrugf = false;
                }

            }
            // エリア内を押したら移動量算定を始める
            else
            {
                if(mUITouchControl.isActiveRect(new Rect(0, 360, 512, 230)))
                {
                    // A new press inside the area records the origin and starts tracking.
                    mDetailDrugOfs = mUITouchControl.Position.x;
                    mDetailXofs = 0;
                    mDetailDrugf = true;
                }
            }
        }

    }
    /**************************************************
    **
    ** Class cItembutton
    **
    **************************************************/
    private class cItembutton
    {
        /// <summary>
        /// Holds a button's texture, kind, number and rectangle plus the item category; it draws
        /// nothing itself.
        /// </summary>
        protected Texture mImg;
        protected ButtonKind mKind;
        /// <summary>
        /// For list items this is index + 1, for sort buttons the category index, and for the
        /// player button the current player, 0 or 1.
        /// </summary>
        protected int mNumber;
        protected Rect mPosition;
        public ItemKind mItemID { get; set; }

        public cItembutton(Texture inImg, ButtonKind inKind, int inNumber, Rect inPosition)
        {
            mImg = inImg;
            mKind = inKind;
            mNumber = inNumber;
            mPosition = inPosition;
        }

        /// <summary>
        /// Leaves mPosition at the default all-zero Rect; list items are placed by the draw
        /// methods, not by this field.
        /// </summary>
        public cItembutton(Texture inImg, ButtonKind inKind, int inNumber)
        {
            mImg = inImg;
            mKind = inKind;
            mNumber = inNumber;
        }

        public cItembutton(Texture inImg, ButtonKind inKind)
        {
            mImg = inImg;
            mKind = inKind;
            mNumber = 0;
        }

        /// <summary>
        /// Used by cPlayerbutton, whose constructor sets the fields itself.
        /// </summary>
        public cItembutton() { ; }

        public Texture Img
        {
            set { mImg = value; }
            get { return mImg; }
        }
        public int Number
        {
            set { mNumber = value; }
            get { return mNumber; }
        }
        public Rect Position
        {
            set { mPosition = value; }
            get { return mPosition; }
        }
        public ButtonKind Kind
        {
            set { mKind = value; }
            get { return mKind; }
        }
    }
    //! プレイヤーボタンの定義（アイテムボタンの継承型）
    private class cPlayerbutton : cItembutton
    {
        /// <summary>
        /// Second player image; Img and this field trade front and back places according to
        /// mNumber.
        /// </summary>
        protected Texture mImg1;
        /// <summary>
        /// Awake calls SetVisible(true) right after construction, so the button starts in the shown
        /// state.
        /// </summary>
        protected ButtonState mState;
        protected int mAnimCount;

        // Constructer
        public cPlayerbutton(Texture inImg, Texture inImg2, ButtonKind inKind, int inNumber, Rect inPosition)
        {
            mImg = inImg;
            mImg1 = inImg2;
            mKind = inKind;
            mNumber = inNumber;
            mPosition = inPosition;
        }

        public cPlayerbutton() { ; }

        //! 画像２
        public Texture Img2
        {
            set { mImg1 = value; }
            get { return mImg1; }
        }

        //! プレイヤーボタン描画切替関数
        public void SetVisible(bool flg)
        {
            // Ignored during the swap animation, so a visibility call cannot cut the animation
            // short.
            if (mState == ButtonState.BTN_STATE_ANIM) return; // 描画実行中のアイコンなら飛ばす
            mState = (flg) ? ButtonState.BTN_STATE_SHOW : ButtonState.BTN_STATE_HIDE;
        }

        //! プレイヤーボタン描画可能の取得関数
        public bool GetVisible()
        {
            return (mState != ButtonState.BTN_STATE_HIDE) ? true : false;
        }

        //! プレイヤーボタン描画開始関数
        public void AnimStart()
        {
            // Only a shown, idle button can start; calls during the animation are ignored.
            if (mState != ButtonState.BTN_STATE_SHOW) return;
            mState = ButtonState.BTN_STATE_ANIM;
            mAnimCount = 0;
        }

        //! プレイヤーボタン描画更新関数
        public void AnimUpdate()
        {
            // Runs a 32-frame swap of the two player images, then flips mNumber between 0 and 1,
            // which switches the storebox column used by the whole screen.
            if (mState == ButtonState.BTN_STATE_ANIM)
            {
                Texture tmpTex;
                Texture tmpTex2;
                // mNumber decides which image is in front: with 0 the front image is Img, with 1
                // it is Img2.
                tmpTex = (mNumber != 0) ? Img2 : Img;
                tmpTex2 = (mNumber != 0) ? Img : Img2;

                if (mAnimCount < 16)
                {
                    // First half: the back image moves from x + 30 to x - 30 and the front image
                    // from x to x + 60, four pixels per frame, so the two pass each other.
                    Rect pos1 = new Rect(mPosition.x + 30 - (mAnimCount * 4), mPosition.y + 6 * (32 - mAnimCount) / 32, mPosition.width, mPosition.height);
                    Rect pos2 = new Rect(mPosition.x + (mAnimCount * 4), mPosition.y + 6 * mAnimCount / 32, mPosition.width, mPosition.height);
                    GUI.Label(pos1, tmpTex2);
                    GUI.Label(pos2, tmpTex);
                }
                else
                {
                    // Second half: the old front is drawn first and becomes the back, and the old
                    // back is drawn last so it ends on top. At frame 16 they start at x + 64 and x
                    // - 34. By frame 31 they are at x + 32 and x - 3, close to the resting layout
                    // of back at +30 and front at 0.
                    Rect pos1 = new Rect(mPosition.x + cItemVSpan * (mAnimCount - 16) / 16 + (64 - (mAnimCount - 16) * 4), mPosition.y + 6 * mAnimCount / 32, mPosition.width, mPosition.height);
                    Rect pos2 = new Rect(mPosition.x + cItemVSpan * (32 - mAnimCount) / 16 - (64 - (mAnimCount - 16) * 4), mPosition.y + 6 * (32 - mAnimCount) / 32, mPosition.width, mPosition.height);
                    GUI.Label(pos1, tmpTex);
                    GUI.Label(pos2, tmpTex2);
                }
                mAnimCount++;
                if (mAnimCount >= 32)
                {
                    mAnimCount = 0;
                    mState = ButtonState.BTN_STATE_SHOW;
                    // Flips 0 and 1.
                    mNumber ^= 1;
                }
            }
            else
            {
                if (mState == ButtonState.BTN_STATE_SHOW)
                {
                    // At rest the back image is drawn 30 right and 6 down as a label, and the
                    // front image is a button in the base rectangle; tapping it starts the swap.
                    Rect tempRect = Position;
                    tempRect.x += 30;
                    tempRect.y += 6;

                    if (mNumber != 0)
                    {
                        GUI.Label(tempRect, Img);
                        if (GUI.Button(Position, Img2))
                        {
                            AnimStart();
                        }
                    }
                    else
                    {
                        GUI.Label(tempRect, Img2);
                        if (GUI.Button(Position, Img))
                        {
                            AnimStart();
                        }
                    }
                }
                else
                {
                    // A hidden button turns itself visible again on the next call.
                    SetVisible(true);
                }
            }
        }
    }
}
