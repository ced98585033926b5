/*
 * Runs a Unity screen that shows stored friend exchange records as a swipeable detail card, a
 * scrollable list with delete confirmation, and a paged help window. Start builds all sprites and
 * texts, orders the occupied friendData slots newest first into mFriendIndex via makefriendlist,
 * and fades in. FadeinDelegate then sets mMainFlg, and from then on Update sends touches to
 * buttonfunc/detailfunc, helpwindowfunc or listwindowfunc, but never while mOnAnimation is set.
 * The card keeps three friends loaded (current, next, before): reportupdate refreshes their
 * contents when those indices change, and detaildraw places them 960 layout units apart each
 * frame. Coordinates use a 960×640 layout with y downward, converted by calcoffset and
 * calctouchoffset.
 */
using UnityEngine;

public class UIFriendListLayout : MonoBehaviour
{
    /// <summary>
    /// Vertical text nudge passed through langtextofsy: Start uses enofsy for non-Japanese builds
    /// and jpofsy otherwise, and the value is added to the y of rank, date, page and help texts.
    /// </summary>
    private const float enofsy = 2f;
    private const float jpofsy = 0f;
    /// <summary>
    /// Z depths used as drawing layers: the card backdrop sits at 20, the card window and its
    /// contents near 19, the main frame at 16, buttons at 15 and the drag hint icons at 14. The dim
    /// plate (14.85), the list window (about 14.8 minus offsets) and the help window (about 13.98)
    /// are placed among these so that each window covers the card beneath it.
    /// </summary>
    private const float base_distance = 20f;
    private const float maskeditem_distance = 19f;
    private const float frame_distance = 18f;
    private const float item_distance = 17f;
    private const float mainframe_distance = 16f;
    private const float onframe_distance = 15f;
    private const float floating_distance = 14f;
    /// <summary>
    /// Help pages run from 0 to HELP_PAGE_MAX - 1. helpwindowfunc treats 2 as the last page, and
    /// HelpWindowUpdate reads title message 87 + page and comment message 90 + page.
    /// </summary>
    public const int HELP_PAGE_MAX = 3;
    private const int lwinposX = 68;
    private const int lwinposY = 24;
    /// <summary>
    /// platedis is the list row pitch. One friend row is 70 layout units tall, so mItemListTop / 70
    /// gives the top row, and the six visible rows span the 420 units used throughout
    /// listwindowfunc.
    /// </summary>
    private const int platedis = 70;
    private const int platetop = 106;
    private const int platex = 100;
    private const int tweetx = 804;
    private const int tweety = 118;
    /// <summary>
    /// Character sprite anchor inside a card; ShowCharaSprite adds the card's slide offset to
    /// charaposx.
    /// </summary>
    private const int charaposx = 828;
    private const int charaposy = 560;
    /// <summary>
    /// Shift applied to the x position of every deck plate and badge part on the deck side of the
    /// card.
    /// </summary>
    public const int deckxofs = -52;
    /// <summary>
    /// Resource paths. Start loads basestr for Japanese and basestrE otherwise as the background,
    /// meswin for the delete-confirmation window (list object 22), and badgepartsstr for deck backs
    /// and badge parts.
    /// </summary>
    private const string basestr = "Prefabs/UI/UI_Friend/FriendBase";
    private const string basestrE = "Prefabs/UI/UI_Friend/FriendBaseE";
    private const string meswin = "Prefabs/UI/UI_Friend/FriendMesWin";
    private const string badgepartsstr = "Prefabs/UI/UI_Badge/BadgeParts";
    /// <summary>
    /// Point floors of the 11 esper rank names. Get_EspRankName repeats them as literals and
    /// returns 0 at ESP_RANK_1_PT and above, down to 10 below ESP_RANL_10_PT.
    /// </summary>
    public const int ESP_RANK_1_PT = 10000;
    public const int ESP_RANK_2_PT = 7000;
    public const int ESP_RANK_3_PT = 5000;
    public const int ESP_RANK_4_PT = 3000;
    public const int ESP_RANK_5_PT = 2000;
    public const int ESP_RANK_6_PT = 1000;
    public const int ESP_RANK_7_PT = 500;
    public const int ESP_RANK_8_PT = 300;
    public const int ESP_RANK_9_PT = 200;
    public const int ESP_RANL_10_PT = 100;
    public const int ESP_RANL_11_PT = 0;
    /// <summary>
    /// Coarser six-grade point floors, matching the thresholds written out in GetApp_EspPoint.
    /// </summary>
    public const int ESP_POINT_S_PT = 10000;
    public const int ESP_POINT_A_PT = 5000;
    public const int ESP_POINT_B_PT = 3000;
    public const int ESP_POINT_C_PT = 2000;
    public const int ESP_POINT_D_PT = 1000;
    public const int ESP_POINT_E_PT = 0;
    /// <summary>
    /// Completion grade floors in tenths of a percent (1000 means 100.0%), read by GetPerRank.
    /// </summary>
    public const int PER_POINT_S_PT = 1000;
    public const int PER_POINT_A_PT = 800;
    public const int PER_POINT_B_PT = 600;
    public const int PER_POINT_C_PT = 400;
    public const int PER_POINT_D_PT = 200;
    public const int PER_POINT_E_PT = 0;
    /// <summary>
    /// Reference time for GetApp_timeAttack. A record's grade is its ratio to this value, in the
    /// same 60-per-second ticks that GetNum_timeAttack formats.
    /// </summary>
    private const int FINALTIMEATTACK_ENEMYTYME = 70800;

    /// <summary>
    /// mMainFlg gates all input in Update: it turns on when the fade-in ends and off once an exit
    /// fade starts. mExitFlg is a one-shot request from the back button, which Update consumes.
    /// </summary>
    private bool mMainFlg;
    private bool mExitFlg;
    /// <summary>
    /// Window flags. Update checks the help window first and then the list. HideAnimation fades the
    /// dim plate in while either flag is set and out once both are clear.
    /// </summary>
    private bool mIsHelpWinOpen;
    private bool mIsListWinOpen;
    private bool isJP;
    /// <summary>
    /// Static, so it is shared by every instance; Start resets it each time the screen loads.
    /// </summary>
    private static float langtextofsy;
    private bool isiPad;
    public SpriteText textbase;
    public SpriteText textbaseE;
    /// <summary>
    /// Layout-to-world factors filled in by Start and consumed by calcoffset. mBasewidth and
    /// mBaseheight are the world size of the screen, mBaseScaleW and mBaseScaleH convert layout
    /// units, and mBaseOffsetY recentres the shorter iPad layout vertically.
    /// </summary>
    private float mBasewidth;
    private float mBaseheight;
    private float mBaseScaleW;
    private float mBaseScaleH;
    private float mBaseOffsetY;
    /// <summary>
    /// Set to 1 on ordinary screens and to 1.125 when CalcCamera reports the iPad path. Any value
    /// other than 1 switches calctouchoffset, offsetx and offsety to their shrunken mapping.
    /// </summary>
    public static float mYtouchscale;
    private PackedSprite bg_spr;
    private PackedSprite bg_back_spr;
    private PackedSprite backbtnspr;
    private PackedSprite helpbtnspr;
    private PackedSprite combtnspr;
    private PackedSprite deckbtnspr;
    private PackedSprite listbtnspr;
    private PackedSprite leftbtn_spr;
    private PackedSprite rightbtn_spr;
    /// <summary>
    /// Deck plates. The _f sprites come from the UI_Result prefab and the _b backs from the badge
    /// parts prefab. The unsuffixed, 2 and 3 sets belong to the current, next and previous friend,
    /// and the same pattern holds for every …2/…3 array below.
    /// </summary>
    private PackedSprite deck_b_spr;
    private PackedSprite deck_f_spr;
    /// <summary>
    /// Hint arrows that appear only while the card is being dragged; touchiconanim moves them.
    /// </summary>
    private PackedSprite lefttouch_spr;
    private PackedSprite righttouch_spr;
    private PackedSprite deck_b_spr2;
    private PackedSprite deck_f_spr2;
    private PackedSprite deck_b_spr3;
    private PackedSprite deck_f_spr3;
    /// <summary>
    /// Full-screen grey plate. HideAnimation fades it in behind open windows, and it is pushed
    /// forward in z while the delete dialog is open.
    /// </summary>
    private PackedSprite hide_spr;
    /// <summary>
    /// Three-part scroll bar for the list window: a top cap, a stretched middle and a bottom cap,
    /// all faded together by scrollbar_alpha.
    /// </summary>
    private PackedSprite scrbar_spr;
    private PackedSprite scrtop_spr;
    private PackedSprite scrbtm_spr;
    /// <summary>
    /// Current help page, 0 to 2. HelpWindowSet does not reset it, so reopening the window shows
    /// the last page viewed.
    /// </summary>
    private int helpPage;
    /// <summary>
    /// Step counter for the dim-plate fade. 1 starts a fade, HideAnimation advances it toward 8,
    /// and it then returns to 0, meaning idle.
    /// </summary>
    public float mHideAnimCount;
    /// <summary>
    /// 0 shows the comment side of the card; 1 shows the deck side with badges.
    /// </summary>
    private int mActivePage;
    /// <summary>
    /// mFriendMax counts the occupied friend slots; mFriendPage is the 1-based position of the
    /// current friend in mFriendIndex.
    /// </summary>
    private int mFriendMax;
    private int mFriendPage;
    /// <summary>
    /// Scroll bar opacity and the value it eases toward; in use each target is 0 or 1.
    /// </summary>
    private float scrollbar_alpha;
    private float scrollbar_dest;
    /// <summary>
    /// Card slide state. mDetailAnimDir is -1 (toward the previous friend), 0 (snap back) or 1
    /// (toward the next). mDetailXOfs is the card's horizontal offset, where ±960 is a full page.
    /// mDetailDrugf is true while a finger holds the card, and mDetailDrugOfs is the finger x where
    /// that drag began.
    /// </summary>
    private int mDetailAnimDir;
    /// <summary>
    /// Set during card slides and during the dim-plate fade; while it is true, Update skips every
    /// input handler.
    /// </summary>
    private bool mOnAnimation;
    private float mDetailXOfs;
    private bool mDetailDrugf;
    private float mDetailDrugOfs;
    /// <summary>
    /// Set when a slide came from a flick or a drag, so that FinishDetailSlide plays the
    /// page-change sound. Arrow-button slides play that sound when pressed instead.
    /// </summary>
    private bool isflicked;
    /// <summary>
    /// listcursor is the friend position shown in the top list row; cursorpos is the position of
    /// the selected row.
    /// </summary>
    private int listcursor;
    /// <summary>
    /// List scroll position in layout units, where row r starts at r * 70. mItemListTopBack and
    /// mItemListDrugOfs keep the scroll and the finger y from the moment a drag was anchored, and
    /// mItemListYofs is the finger's travel since then.
    /// </summary>
    private float mItemListTop;
    private float mItemListTopBack;
    private float mItemListDrugOfs;
    /// <summary>
    /// Direction the list keeps settling in after a flick: 1 rounds up to the next row, -1 rounds
    /// down, and 0 goes to the nearest row.
    /// </summary>
    private int mScrollDir;
    private bool mItemListDrugF;
    private int cursorpos;
    /// <summary>
    /// True while the delete confirmation is open; listwindowfunc then handles only its Cancel and
    /// OK buttons.
    /// </summary>
    private bool onDeletewin;
    private bool listmoving;
    /// <summary>
    /// Set while the list is pushed past either end. It blocks flick scrolling until the list has
    /// sprung back.
    /// </summary>
    private bool mItemslideover;
    private float mItemListYofs;
    /// <summary>
    /// List position seen on the previous frame, used to fade the scroll bar out once the list
    /// stops moving and no finger is on it.
    /// </summary>
    private float itemlistbackpos;
    /// <summary>
    /// Timers. cursoranimcount cycles over 0.4 s for the cursor corners, touchiconanimcount runs
    /// over 10 steps for the drag hints, and delaycount holds detaildraw off for 0.1 s after Start.
    /// </summary>
    private float cursoranimcount;
    private float touchiconanimcount;
    private float delaycount;
    /// <summary>
    /// Touch reader shared by all handlers. ResetState or ResetFlick is called after each handled
    /// gesture, so that one touch triggers one action.
    /// </summary>
    private UITouchControl mUITouch = new UITouchControl();
    /// <summary>
    /// Colours for a badge bar: orange when the badge level is -1 and a star is shown, white
    /// otherwise.
    /// </summary>
    private Color Col_Orange = new Color(1f, 0.6f, 0.1f, 1f);
    private Color Col_White = new Color(1f, 1f, 1f, 1f);
    /// <summary>
    /// The two card window backgrounds. detaildraw keeps one at the card offset and the other a
    /// page away, on the side being revealed.
    /// </summary>
    private PackedSprite[] detail_win_spr = new PackedSprite[2];
    /// <summary>
    /// Six grade icons, one per statistic index of SetRankDisplay; rank_text holds the nine strings
    /// those statistics fill.
    /// </summary>
    private PackedSprite[] rank_spr = new PackedSprite[6];
    private PackedSprite[] tweet_spr = new PackedSprite[2];
    private PackedSprite[] badge_spr = new PackedSprite[6];
    private PackedSprite[] badgenum_spr = new PackedSprite[6];
    private PackedSprite[] badgelv_spr = new PackedSprite[6];
    private PackedSprite[] badgestar_spr = new PackedSprite[6];
    private PackedSprite[] badgesub_spr = new PackedSprite[6];
    private PackedSprite[] badgebp_spr = new PackedSprite[6];
    private SpriteText[] rank_text = new SpriteText[9];
    private SpriteText[] detail_text = new SpriteText[2];
    private SpriteText[] badgelvtext = new SpriteText[6];
    /// <summary>
    /// Native text objects in three groups of three (current, next, previous): the name on the
    /// comment side, the name on the deck side, and the comment. The list window borrows slots 0 to
    /// 6 for row names and slot 7 for the delete prompt.
    /// </summary>
    private GameObject[] detailtext = new GameObject[9];
    /// <summary>
    /// Character sprites for the current, next and previous friend. A slot has no sprite when the
    /// friend's charID is out of range.
    /// </summary>
    private PackedSprite[] chara_spr = new PackedSprite[3];
    private PackedSprite[] tweet_spr2 = new PackedSprite[2];
    private PackedSprite[] badge_spr2 = new PackedSprite[6];
    private PackedSprite[] badgenum_spr2 = new PackedSprite[6];
    private PackedSprite[] badgelv_spr2 = new PackedSprite[6];
    private PackedSprite[] badgestar_spr2 = new PackedSprite[6];
    private PackedSprite[] badgesub_spr2 = new PackedSprite[6];
    private PackedSprite[] badgebp_spr2 = new PackedSprite[6];
    private SpriteText[] detail_text2 = new SpriteText[1];
    private SpriteText[] badgelvtext2 = new SpriteText[6];
    private PackedSprite[] tweet_spr3 = new PackedSprite[2];
    private PackedSprite[] badge_spr3 = new PackedSprite[6];
    private PackedSprite[] badgenum_spr3 = new PackedSprite[6];
    private PackedSprite[] badgelv_spr3 = new PackedSprite[6];
    private PackedSprite[] badgestar_spr3 = new PackedSprite[6];
    private PackedSprite[] badgesub_spr3 = new PackedSprite[6];
    private PackedSprite[] badgebp_spr3 = new PackedSprite[6];
    /// <summary>
    /// Help window parts, indexed as in HELPOBJ_ and HELPTEXT_.
    /// </summary>
    private PackedSprite[] helpwin_spr = new PackedSprite[10];
    private SpriteText[] detail_text3 = new SpriteText[1];
    private SpriteText[] badgelvtext3 = new SpriteText[6];
    private SpriteText[] helpwintext = new SpriteText[5];
    /// <summary>
    /// List window parts, indexed as in LISTOBJ_ and LISTTEXT_.
    /// </summary>
    private PackedSprite[] listwinspr = new PackedSprite[25];
    private SpriteText[] listwintext = new SpriteText[16];
    /// <summary>
    /// Parallel tables for the 25 list objects: layout x, layout y, a z offset added to 14.8, and
    /// the starting animation. Entries 4–10 are the row plates, 70 apart, and entries 18–21 are the
    /// cursor corners around row 0.
    /// </summary>
    private int[] listobjX = new int[] { 86, 68, 790, 98, 100, 100, 100, 100, 100, 100, 100, 804, 804, 804, 804, 804, 804, 804, 98, 832, 98, 832, 158, 190, 510 };
    private int[] listobjY = new int[] { 70, 24, 32, 544, 106, 176, 246, 316, 386, 456, 526, 118, 188, 258, 328, 398, 468, 538, 104, 104, 146, 146, 180, 378, 378 };
    private float[] listobjZ = new float[] { 0f, -0.2f, -0.3f, -0.3f, -0.1f, -0.1f, -0.1f, -0.1f, -0.1f, -0.1f, -0.1f, -0.15f, -0.15f, -0.15f, -0.15f, -0.15f, -0.15f, -0.15f, -0.3f, -0.3f, -0.3f, -0.3f, -0.4f, -0.5f, -0.5f };
    private int[] listobjA = new int[] { 29, 28, 24, 35, 30, 30, 30, 30, 30, 30, 30, 6, 6, 6, 6, 6, 6, 6, 31, 32, 33, 34, 0, 37, 39 };
    /// <summary>
    /// friendData slot numbers of the friend on screen and its two neighbours, wrapping at both
    /// ends of mFriendIndex; all three are -1 when the list is empty.
    /// </summary>
    private int mFriendNo = -1;
    private int mFriendNext = -1;
    private int mFriendBefore = -1;
    /// <summary>
    /// friendData slot numbers sorted newest exchange first; only the first mFriendMax entries are
    /// meaningful.
    /// </summary>
    private int[] mFriendIndex = new int[99];
    private string charaprefabfolder = "Prefabs/NPC/NPCza_";
    /// <summary>
    /// Seconds for the scroll bar to fade fully in or out.
    /// </summary>
    private float scrollbar_time = 0.2f;
    private bool flicksoundenable = true;
    /// <summary>
    /// Parallel tables for the 10 help sprites: layout x, layout y, animation, and a z offset added
    /// to 13.98. Entries 4 and 5 are the jump plates for pages jumppage[0] and jumppage[1].
    /// </summary>
    private int[] hwinx = new int[] { 96, 760, 108, 720, 112, 482, 106, 106, 106, 604 };
    private int[] hwiny = new int[] { 6, 16, 574, 574, 260, 260, 248, 254, 556, 16 };
    private int[] hwina = new int[] { 0, 12, 1, 5, 10, 10, 16, 15, 14, 7 };
    private float[] hwind = new float[] { 0f, -0.01f, -0.01f, -0.01f, -0.03f, -0.03f, -0.02f, -0.02f, -0.02f, -0.01f };
    private int[] jumppage = new int[] { 1, 2 };
    /// <summary>
    /// Dim-plate alpha per fade step. fadeback climbs to 1 when a window opens and faderev falls to
    /// 0 when it closes; HideAnimation indexes both with mHideAnimCount - 1.
    /// </summary>
    private float[] fadeback = new float[] { 0.125f, 0.25f, 0.375f, 0.5f, 0.625f, 0.75f, 0.875f, 1f };
    private float[] faderev = new float[] { 0.875f, 0.75f, 0.625f, 0.5f, 0.375f, 0.25f, 0.125f, 0f };
    /// <summary>
    /// Grade icon positions for the six statistics, in two columns of three rows.
    /// </summary>
    private int[] rankposx = new int[] { 432, 902, 432, 902, 432, 902 };
    private int[] rankposy = new int[] { 124, 124, 176, 176, 228, 228 };
    /// <summary>
    /// Positions of the nine rank_text entries, in the order SetRankDisplay fills them.
    /// </summary>
    private int[] textposx = new int[] { 300, 856, 300, 398, 770, 868, 300, 398, 868 };
    private int[] textposy = new int[] { 122, 122, 174, 174, 174, 174, 226, 226, 226 };
    /// <summary>
    /// Maps grade 0–5 to an animation. Grade 0 shows the S icon (12, or 59 in English) and grades
    /// 1–5 show the A–E icons, as listed in ANIM_.
    /// </summary>
    private int[] rankchar = new int[] { 12, 7, 8, 9, 10, 11 };
    private int[] rankcharE = new int[] { 59, 54, 55, 56, 57, 58 };
    /// <summary>
    /// Indexed by a friend's equipDeck, which runs from 0 to 3. platef and plateb pick the front
    /// and back of the deck plate, and bdgcover picks the cover shown over covered badge slots.
    /// </summary>
    private int[] platef = new int[] { 8, 9, 10, 11 };
    private int[] plateb = new int[] { 0, 1, 2, 3 };
    private int[] bdgcover = new int[] { 4, 5, 6, 7 };
    /// <summary>
    /// Slot number labels 1 to 6 for badge slots, in Japanese and English variants.
    /// </summary>
    private int[] badgenumanim = new int[] { 10, 11, 12, 13, 14, 15 };
    private int[] badgenumanimE = new int[] { 19, 20, 21, 22, 23, 24 };
    /// <summary>
    /// Character size for SpriteText objects; Start lowers it for iPad and non-Japanese layouts.
    /// </summary>
    private float textsize = 48f;

    /// <summary>
    /// Maps esper points to one of 11 rank-name indices by descending point floors; SetRankDisplay
    /// adds 135 to pick the message. For example, 6500 fails the 10000 and 7000 tests and returns
    /// 2, and 99 returns 10. Points above 141421356 fail the first test and fall to the 7000
    /// branch, returning 1.
    /// </summary>
    private ushort Get_EspRankName(uint espPoint)
    {
        ushort rank;
        if (espPoint >= 10000u && espPoint <= 141421356u)
        {
            rank = 0;
        }
        else if (espPoint >= 7000u)
        {
            rank = 1;
        }
        else if (espPoint >= 5000u)
        {
            rank = 2;
        }
        else if (espPoint >= 3000u)
        {
            rank = 3;
        }
        else if (espPoint >= 2000u)
        {
            rank = 4;
        }
        else if (espPoint >= 1000u)
        {
            rank = 5;
        }
        else if (espPoint >= 500u)
        {
            rank = 6;
        }
        else if (espPoint >= 300u)
        {
            rank = 7;
        }
        else if (espPoint >= 200u)
        {
            rank = 8;
        }
        else if (espPoint >= 100u)
        {
            rank = 9;
        }
        else
        {
            rank = 10;
        }
        return rank;
    }

    /// <summary>
    /// Collapses esper points into the six display grades, 0 (S) to 5, used by RankAnim, on the
    /// floors 10000, 3000, 1000, 300 and 200; 1500 returns 2.
    /// </summary>
    private ushort GetApp_EspRank(uint espPoint)
    {
        ushort rank;
        if (espPoint >= 10000u && espPoint <= 141421356u)
        {
            rank = 0;
        }
        else if (espPoint >= 3000u)
        {
            rank = 1;
        }
        else if (espPoint >= 1000u)
        {
            rank = 2;
        }
        else if (espPoint >= 300u)
        {
            rank = 3;
        }
        else if (espPoint >= 200u)
        {
            rank = 4;
        }
        else
        {
            rank = 5;
        }
        return rank;
    }

    /// <summary>
    /// Same six grades on the floors 10000, 5000, 3000, 2000 and 1000, used for the point-total
    /// row; 2500 returns 3.
    /// </summary>
    private ushort GetApp_EspPoint(uint espPoint)
    {
        ushort rank;
        if (espPoint >= 10000u && espPoint <= 141421356u)
        {
            rank = 0;
        }
        else if (espPoint >= 5000u)
        {
            rank = 1;
        }
        else if (espPoint >= 3000u)
        {
            rank = 2;
        }
        else if (espPoint >= 2000u)
        {
            rank = 3;
        }
        else if (espPoint >= 1000u)
        {
            rank = 4;
        }
        else
        {
            rank = 5;
        }
        return rank;
    }

    /// <summary>
    /// Formats the count as a share of 96, as a percentage with one decimal. per holds tenths of a
    /// percent: the whole part comes from per / 10 and the single decimal from per % 10, both
    /// truncated. 48 gives per 500 and "50.0"; 1 gives per 10.42 and "1.0".
    /// </summary>
    private string GetPer_NoizeReport(uint noizeNum)
    {
        float per = noizeNum * 1000f / 96f;
        return ((int)(per / 10f)).ToString() + "." + ((int)(per % 10f)).ToString("0");
    }

    /// <summary>
    /// Grades a share already expressed in tenths of a percent; SetRankDisplay passes noizeNum *
    /// 1000 / 96.
    /// </summary>
    private ushort GetApp_NoizeReport(uint noizePer)
    {
        return GetPerRank(noizePer);
    }

    /// <summary>
    /// Like GetPer_NoizeReport but out of 304, and the division is done in unsigned integers before
    /// conversion, so per is already whole. 152 gives 500 and "50.0"; 1 gives 3 and "0.3".
    /// </summary>
    private string GetPer_MasterBadge(uint mstBdgNum)
    {
        float per = mstBdgNum * 1000u / 304u;
        return ((int)(per / 10f)).ToString() + "." + ((int)(per % 10f)).ToString("0");
    }

    private ushort GetApp_MasterBadge(uint mstBdgPer)
    {
        return GetPerRank(mstBdgPer);
    }

    /// <summary>
    /// Same formatting, measured against the item total from Item.ItemParam.GetItemMaxOriginal().
    /// </summary>
    private string GetPer_ItemData(uint itemNum)
    {
        float per = (long)(itemNum * 1000u) / Item.ItemParam.GetItemMaxOriginal();
        return ((int)(per / 10f)).ToString() + "." + ((int)(per % 10f)).ToString("0");
    }

    private ushort GetApp_ItemData(uint itemNumPer)
    {
        return GetPerRank(itemNumPer);
    }

    /// <summary>
    /// Grades a share in tenths of a percent. 1000 and above is 0 (S); the floors 800, 600, 400 and
    /// 200 give 1 to 4; anything lower is 5. A share of 500 (50.0%) passes only the 400 floor and
    /// returns 3.
    /// </summary>
    private ushort GetPerRank(uint per)
    {
        if (per >= PER_POINT_S_PT)
        {
            return 0;
        }
        if (per >= PER_POINT_A_PT)
        {
            return 1;
        }
        if (per >= PER_POINT_B_PT)
        {
            return 2;
        }
        if (per >= PER_POINT_C_PT)
        {
            return 3;
        }
        if (per >= PER_POINT_D_PT)
        {
            return 4;
        }
        return 5;
    }

    /// <summary>
    /// Formats a time counted at 60 ticks per second as M:SS:hh. 3600 ticks make a minute and 60 a
    /// second, and the leftover ticks are scaled to hundredths. 3725 gives 1 minute, 2 seconds and
    /// 5 ticks, which is 8 hundredths, so "1:02:08". Anything from 360000 ticks (100 minutes) up
    /// shows as 99:59:99.
    /// </summary>
    private string GetNum_timeAttack(uint timeAttack)
    {
        uint minutes, seconds, hundredths;
        uint rest = timeAttack;
        if (rest >= 360000u)
        {
            minutes = 99u;
            seconds = 59u;
            hundredths = 99u;
        }
        else
        {
            minutes = rest / 3600u;
            rest %= 3600u;
            seconds = rest / 60u;
            rest %= 60u;
            hundredths = rest * 100u / 60u;
        }
        if (minutes > 99u)
        {
            minutes = 99u;
        }
        return minutes.ToString() + ":" + seconds.ToString("00") + ":" + hundredths.ToString("00");
    }

    /// <summary>
    /// Grades a time by its ratio to FINALTIMEATTACK_ENEMYTYME in quarter steps: below 1 is 0,
    /// below 1.25 is 1, and so on up to 5 at 2 or more, so shorter times earn better grades. 0
    /// returns -1, which SetRankDisplay shows as no record. A time of 88500 gives a ratio of
    /// exactly 1.25 and returns 2.
    /// </summary>
    private short GetApp_timeAttack(uint timeAttack)
    {
        if (timeAttack == 0u)
        {
            return -1;
        }
        float time = (int)timeAttack;
        float ratio = time / FINALTIMEATTACK_ENEMYTYME;
        if (ratio < 1d)
        {
            return 0;
        }
        if (ratio < 1.25)
        {
            return 1;
        }
        if (ratio < 1.5)
        {
            return 2;
        }
        if (ratio < 1.75)
        {
            return 3;
        }
        if (ratio < 2d)
        {
            return 4;
        }
        return 5;
    }

    /// <summary>
    /// Counts the locked friends among the 99 friendData slots. An empty uniqueID marks an unused
    /// slot, whose flag is not counted.
    /// </summary>
    private int GetFriendLockNum()
    {
        int lockCount = 0;
        MiscParam.ExchangeData[] friends = MiscParam.GetMiscParam.friendData;
        for (int i = 0; i < 99; i++)
        {
            if (friends[i].uniqueID != string.Empty && friends[i].notEraseFlag)
            {
                lockCount++;
            }
        }
        return lockCount;
    }

    /// <summary>
    /// Locks or unlocks the friend in slot iindex and reports whether the request holds.
    /// Out-of-range or empty slots return false. Locking an already locked friend returns true. A
    /// new lock is refused once 20 friends are locked. Unlocking always returns true.
    /// </summary>
    private bool SetFriendLock(int iindex, bool iflag)
    {
        // Counted before any change, so the 20-lock cap compares against the state before this
        // request.
        int lockCount = GetFriendLockNum();
        if (iindex < 0 || iindex >= 99)
        {
            return false;
        }
        MiscParam.ExchangeData friend = MiscParam.GetMiscParam.friendData[iindex];
        if (friend.uniqueID == string.Empty)
        {
            return false;
        }
        if (iflag)
        {
            if (friend.notEraseFlag)
            {
                return true;
            }
            if (lockCount >= 20)
            {
                return false;
            }
            friend.notEraseFlag = true;
            return true;
        }
        friend.notEraseFlag = false;
        return true;
    }

    /// <summary>
    /// Turns touches on the card area into slides. A left or right flick that started between
    /// layout y 346 and 590 starts a slide at once. Otherwise a touch inside the area starts a
    /// drag, the finger's travel becomes mDetailXOfs, and the drag is released once the touch is no
    /// longer inside the area. A release past half a page (480) picks a direction; any shorter
    /// nonzero drag keeps direction 0, which detaildraw turns into a snap back.
    /// </summary>
    private void detailfunc()
    {
        // With one friend or none there is nothing to slide to; Update also skips this method when
        // the list is empty.
        if (mFriendMax <= 1)
        {
            return;
        }
        if (mUITouch.isFlickLeft() && mUITouch.OPosition.y >= offsety(346f) && mUITouch.OPosition.y <= offsety(590f))
        {
            StartFlickSlide(1);
            return;
        }
        if (mUITouch.isFlickRight() && mUITouch.OPosition.y >= offsety(346f) && mUITouch.OPosition.y <= offsety(590f))
        {
            StartFlickSlide(-1);
            return;
        }
        Rect detailArea = calctouchoffset(new Rect(0f, 346f, 960f, 244f));
        if (mDetailDrugf)
        {
            if (mUITouch.isInSideRect(detailArea))
            {
                mDetailXOfs = mUITouch.OPosition.x - mDetailDrugOfs;
            }
            else
            {
                // Dragging right past 480 reveals the previous friend (direction -1); dragging
                // left past -480 reveals the next (direction 1). A drag to +520 slides on to the
                // previous friend, while a drag to +300 slides back to 0.
                if (mDetailXOfs > 480f)
                {
                    mDetailAnimDir = -1;
                }
                else if (mDetailXOfs < -480f)
                {
                    mDetailAnimDir = 1;
                }
                // A release exactly at 0 needs no animation, so input stays enabled.
                if (mDetailXOfs != 0f)
                {
                    mOnAnimation = true;
                    isflicked = true;
                }
                mUITouch.ResetState();
                mDetailDrugf = false;
            }
        }
        else if (mUITouch.isActiveRect(detailArea))
        {
            // Anchors the drag at the touch x, so mDetailXOfs starts at 0 and then follows the
            // finger's travel.
            mDetailDrugOfs = mUITouch.OPosition.x;
            mDetailXOfs = 0f;
            mDetailDrugf = true;
        }
    }

    /// <summary>
    /// Starts an animated slide in the given direction (1 for next, -1 for previous) and drops any
    /// drag in progress; the page changes only when detaildraw finishes the slide.
    /// </summary>
    private void StartFlickSlide(int direction)
    {
        mDetailAnimDir = direction;
        mOnAnimation = true;
        mDetailDrugf = false;
        mUITouch.ResetFlick();
        SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_flick);
        isflicked = true;
    }

    /// <summary>
    /// Places the three loaded friends every frame and advances slides. The current card sits at
    /// mDetailXOfs, the next one 960 to the right and the previous one 960 to the left, so sliding
    /// by ±960 brings a neighbour fully into view. mActivePage decides whether the comment-side or
    /// deck-side contents are shown. The method reads friendData at all three indices, so Update
    /// calls it only when mFriendMax &gt; 0.
    /// </summary>
    private void detaildraw()
    {
        float frontX, backX;
        // One window background follows the offset and the other sits a page away on the side
        // being revealed: to the left when moving right, to the right otherwise. Which sprite
        // takes which role swaps with mActivePage, and both are shifted 6 units left.
        if (mDetailXOfs > 0f || mDetailAnimDir == -1)
        {
            if (mActivePage == 0)
            {
                frontX = mDetailXOfs - 6f;
                backX = mDetailXOfs - 960f - 6f;
            }
            else
            {
                frontX = mDetailXOfs - 960f - 6f;
                backX = mDetailXOfs - 6f;
            }
        }
        else if (mActivePage == 0)
        {
            frontX = mDetailXOfs - 6f;
            backX = mDetailXOfs + 960f - 6f;
        }
        else
        {
            frontX = mDetailXOfs + 960f - 6f;
            backX = mDetailXOfs - 6f;
        }
        detail_win_spr[0].transform.position = calcoffset(new Vector3(frontX, 346f, maskeditem_distance));
        detail_win_spr[1].transform.position = calcoffset(new Vector3(backX, 346f, maskeditem_distance));

        // While no finger holds the card, it moves at 2560 units per second toward its target:
        // -960 for direction 1, +960 for -1, or 0 for a snap back. At 60 fps that is about 43
        // units a frame, so a full page from rest takes 0.375 s.
        if (!mDetailDrugf)
        {
            if (mDetailAnimDir == 1 || mDetailAnimDir == 0 && mDetailXOfs > 0f)
            {
                mDetailXOfs -= 2560f * Time.deltaTime;
                // Only a finished slide that has a direction changes the page; a snap back just
                // resets. The page moves before FinishDetailSlide zeroes the offset, so the
                // contents are reloaded before the new current card is drawn where the neighbour
                // stood.
                if (mDetailAnimDir == 1 && mDetailXOfs <= -960f || mDetailAnimDir == 0 && mDetailXOfs <= 0f)
                {
                    if (mDetailAnimDir != 0)
                    {
                        pagemove_next();
                    }
                    FinishDetailSlide();
                }
            }
            else if (mDetailAnimDir == -1 || mDetailAnimDir == 0 && mDetailXOfs < 0f)
            {
                mDetailXOfs += 2560f * Time.deltaTime;
                if (mDetailAnimDir == -1 && mDetailXOfs >= 960f || mDetailAnimDir == 0 && mDetailXOfs >= 0f)
                {
                    if (mDetailAnimDir != 0)
                    {
                        pagemove_before();
                    }
                    FinishDetailSlide();
                }
            }
        }

        // Read after any page move above, so the cards drawn this frame use the updated indices.
        MiscParam.ExchangeData current = MiscParam.GetMiscParam.friendData[mFriendNo];
        MiscParam.ExchangeData next = MiscParam.GetMiscParam.friendData[mFriendNext];
        MiscParam.ExchangeData before = MiscParam.GetMiscParam.friendData[mFriendBefore];
        float currentX = mDetailXOfs;
        float nextX = mDetailXOfs + 960f;
        float beforeX = mDetailXOfs - 960f;

        if (mActivePage == 0)
        {
            deck_f_spr.Hide(true);
            deck_f_spr2.Hide(true);
            deck_f_spr3.Hide(true);
            deck_b_spr.Hide(true);
            deck_b_spr2.Hide(true);
            deck_b_spr3.Hide(true);
            detail_text[0].transform.position = calcoffset(new Vector3(currentX + 900f - 200f, 538f, 18.99f));
            detail_text[0].Hide(false);
            detail_text2[0].transform.position = calcoffset(new Vector3(nextX + 900f - 200f, 538f, 18.99f));
            detail_text2[0].Hide(false);
            detail_text3[0].transform.position = calcoffset(new Vector3(beforeX + 900f - 200f, 538f, 18.99f));
            detail_text3[0].Hide(false);
            // The list window reuses the detailtext slots, so the card texts are not reprinted
            // while it is open.
            if (!mIsListWinOpen)
            {
                // Areas and wrapping are set again on every frame because the list window and the
                // delete prompt change the areas of these same text objects.
                SetupDetailTextAreas();
                PrintDetailTexts(0, current, currentX, true);
                PrintDetailTexts(1, next, nextX, true);
                PrintDetailTexts(2, before, beforeX, true);
            }
            PlaceTweetIcon(tweet_spr, 0, currentX);
            PlaceTweetIcon(tweet_spr2, 0, nextX);
            PlaceTweetIcon(tweet_spr3, 0, beforeX);
            // Badges belong to the deck side only.
            HideBadgeSet(badgenum_spr, badgelv_spr, badge_spr, badgestar_spr, badgelvtext, badgesub_spr, badgebp_spr);
            HideBadgeSet(badgenum_spr2, badgelv_spr2, badge_spr2, badgestar_spr2, badgelvtext2, badgesub_spr2, badgebp_spr2);
            HideBadgeSet(badgenum_spr3, badgelv_spr3, badge_spr3, badgestar_spr3, badgelvtext3, badgesub_spr3, badgebp_spr3);
            ShowCharaSprite(0, currentX);
            ShowCharaSprite(1, nextX);
            ShowCharaSprite(2, beforeX);
        }
        else
        {
            // Deck side: shows the deck plates, the names in each group's second text slot, the
            // second tweet icon and the badges, and hides the dates and characters.
            deck_f_spr.transform.position = calcoffset(new Vector3(currentX + 74f + deckxofs, 420f, 18.96f));
            deck_f_spr.Hide(false);
            deck_f_spr2.transform.position = calcoffset(new Vector3(nextX + 74f + deckxofs, 420f, 18.96f));
            deck_f_spr2.Hide(false);
            deck_f_spr3.transform.position = calcoffset(new Vector3(beforeX + 74f + deckxofs, 420f, 18.96f));
            deck_f_spr3.Hide(false);
            deck_b_spr.transform.position = calcoffset(new Vector3(currentX + 74f + deckxofs, 420f, 18.99f));
            deck_b_spr.Hide(false);
            deck_b_spr2.transform.position = calcoffset(new Vector3(nextX + 74f + deckxofs, 420f, 18.99f));
            deck_b_spr2.Hide(false);
            deck_b_spr3.transform.position = calcoffset(new Vector3(beforeX + 74f + deckxofs, 420f, 18.99f));
            deck_b_spr3.Hide(false);
            detail_text[0].Hide(true);
            detail_text2[0].Hide(true);
            detail_text3[0].Hide(true);
            if (!mIsListWinOpen)
            {
                SetupDetailTextAreas();
                PrintDetailTexts(0, current, currentX, false);
                PrintDetailTexts(1, next, nextX, false);
                PrintDetailTexts(2, before, beforeX, false);
            }
            PlaceTweetIcon(tweet_spr, 1, currentX);
            PlaceTweetIcon(tweet_spr2, 1, nextX);
            PlaceTweetIcon(tweet_spr3, 1, beforeX);
            DrawBadgeSet(currentX, current.badgeCoverNum, badgenum_spr, badgelv_spr, badge_spr, badgestar_spr, badgelvtext, badgesub_spr, badgebp_spr);
            DrawBadgeSet(nextX, next.badgeCoverNum, badgenum_spr2, badgelv_spr2, badge_spr2, badgestar_spr2, badgelvtext2, badgesub_spr2, badgebp_spr2);
            DrawBadgeSet(beforeX, before.badgeCoverNum, badgenum_spr3, badgelv_spr3, badge_spr3, badgestar_spr3, badgelvtext3, badgesub_spr3, badgebp_spr3);
            // A chara_spr slot may have no sprite, so each is checked before hiding.
            for (int slot = 0; slot < 3; slot++)
            {
                if (chara_spr[slot])
                {
                    chara_spr[slot].Hide(true);
                }
            }
        }
    }

    /// <summary>
    /// Returns the card to rest after a slide or a snap back, and clears mOnAnimation so input
    /// resumes.
    /// </summary>
    private void FinishDetailSlide()
    {
        mDetailXOfs = 0f;
        mDetailAnimDir = 0;
        mOnAnimation = false;
        mUITouch.ResetFlick();
        if (isflicked)
        {
            isflicked = false;
            SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_pagechange);
        }
    }

    /// <summary>
    /// Sets the native text areas of each group: both name slots are 532×64 without wrapping, and
    /// the comment slot is 650×159 with automatic line feeds.
    /// </summary>
    private void SetupDetailTextAreas()
    {
        for (int group = 0; group < 3; group++)
        {
            TestFontSprite.iOSFontSetAreaUI(detailtext[group * 3], 532, 64, isiPad);
            TestFontSprite.iOSFontSetAutoLF(detailtext[group * 3], false);
            TestFontSprite.iOSFontSetAreaUI(detailtext[1 + group * 3], 532, 64, isiPad);
            TestFontSprite.iOSFontSetAutoLF(detailtext[1 + group * 3], false);
            TestFontSprite.iOSFontSetAreaUI(detailtext[2 + group * 3], 650, 159, isiPad);
            TestFontSprite.iOSFontSetAutoLF(detailtext[2 + group * 3], true);
        }
    }

    /// <summary>
    /// Prints one friend's texts into group 0, 1 or 2 at the card offset baseX. On the comment side
    /// the name goes into the group's first slot and the comment into its third, and the second is
    /// cleared. On the deck side only the second slot receives the name. Both name slots share one
    /// position, so clearing the unused one keeps them from overlapping. A Twitter friend is shown
    /// by twittername instead of name.
    /// </summary>
    private void PrintDetailTexts(int group, MiscParam.ExchangeData data, float baseX, bool commentPage)
    {
        Color textColor = new Color(0.1f, 0.1f, 0.1f, 1f);
        string friendName = data.isTwitter ? data.twittername : data.name;
        Vector3 namePosition = new Vector3(baseX + 172f, 380f, 18.99f);
        TestFontSprite.iOSFontPrintForUI(detailtext[group * 3], commentPage ? friendName : string.Empty, namePosition, textColor);
        TestFontSprite.iOSFontPrintForUI(detailtext[1 + group * 3], commentPage ? string.Empty : friendName, namePosition, textColor);
        TestFontSprite.iOSFontPrintForUI(detailtext[2 + group * 3], commentPage ? data.comment : string.Empty, new Vector3(baseX + 88f, 420f, 18.99f), textColor);
    }

    /// <summary>
    /// Shows icon shownIndex (0 for the comment side, 1 for the deck side) at the card's tweet
    /// position and hides the other. For non-Twitter friends SetTweetActive has already deactivated
    /// both GameObjects.
    /// </summary>
    private void PlaceTweetIcon(PackedSprite[] icons, int shownIndex, float baseX)
    {
        icons[shownIndex].transform.position = calcoffset(new Vector3(baseX + 704f, 372f, 18.99f));
        icons[1 - shownIndex].Hide(true);
        icons[shownIndex].Hide(false);
    }

    /// <summary>
    /// Places the character sprite if the slot has one; LoadCharaSprite creates a sprite only for a
    /// charID below FRIENDCHARAIDMAX.
    /// </summary>
    private void ShowCharaSprite(int slot, float baseX)
    {
        if (chara_spr[slot])
        {
            chara_spr[slot].transform.position = calcoffset(new Vector3(baseX + charaposx, charaposy, 18.99f));
            chara_spr[slot].Hide(false);
        }
    }

    /// <summary>
    /// Hides all seven parts of one friend's six badge slots.
    /// </summary>
    private void HideBadgeSet(PackedSprite[] nums, PackedSprite[] lvs, PackedSprite[] badges, PackedSprite[] stars, SpriteText[] lvTexts, PackedSprite[] subs, PackedSprite[] bps)
    {
        for (int slot = 0; slot < 6; slot++)
        {
            nums[slot].Hide(true);
            lvs[slot].Hide(true);
            badges[slot].Hide(true);
            stars[slot].Hide(true);
            lvTexts[slot].Hide(true);
            subs[slot].Hide(true);
            bps[slot].Hide(true);
        }
    }

    /// <summary>
    /// Lays out one friend's six badge slots, 116 units apart, starting from the card offset. The
    /// first 6 - coverNum slots get all their parts. The last coverNum slots get only their number
    /// sprite, which UpdateBadgeSet sets to the deck's cover. With coverNum 2, slots 0–3 are full
    /// and slots 4–5 are covered, and slot 1's number sprite lands at baseX + 74 + 120 + 116 - 52 =
    /// baseX + 258.
    /// </summary>
    private void DrawBadgeSet(float baseX, int coverNum, PackedSprite[] nums, PackedSprite[] lvs, PackedSprite[] badges, PackedSprite[] stars, SpriteText[] lvTexts, PackedSprite[] subs, PackedSprite[] bps)
    {
        for (int slot = 0; slot < 6 - coverNum; slot++)
        {
            nums[slot].transform.position = calcoffset(new Vector3(baseX + 74f + 120f + 116 * slot + deckxofs, 430f, 18.95f));
            nums[slot].Hide(false);
            lvs[slot].transform.position = calcoffset(new Vector3(baseX + 74f + 162f + 116 * slot + deckxofs, 506f, 18.95f));
            lvs[slot].Hide(false);
            badges[slot].transform.position = calcoffset(new Vector3(baseX + 74f + 118f + 116 * slot + deckxofs + 12f, 438f, 18.97f));
            badges[slot].Hide(false);
            stars[slot].transform.position = calcoffset(new Vector3(baseX + 74f + 152f + 116 * slot + 42f + deckxofs, 508f, 18.94f));
            stars[slot].Hide(false);
            lvTexts[slot].transform.position = calcoffset(new Vector3(baseX + 74f + 142f + 116 * slot + 70f + deckxofs, 500f, 18.94f));
            lvTexts[slot].Hide(false);
            subs[slot].transform.position = calcoffset(new Vector3(baseX + 74f + 166f + 116 * slot + deckxofs, 426f, 18.94f));
            subs[slot].Hide(false);
            bps[slot].transform.position = calcoffset(new Vector3(baseX + 74f + 126f + 116 * slot + deckxofs, 540f, 18.94f));
            bps[slot].Hide(false);
        }
        for (int slot = 6 - coverNum; slot < 6; slot++)
        {
            nums[slot].transform.position = calcoffset(new Vector3(baseX + 74f + 118f + 116 * slot + deckxofs, 434f, 18.95f));
            nums[slot].Hide(false);
        }
    }

    /// <summary>
    /// Steps back one friend, wrapping from page 1 to mFriendMax. The old current friend becomes
    /// next, and before wraps to the last entry when the new page is 1. With five friends on page
    /// 1, the page becomes 5, current becomes index[4] and before becomes index[3]; reportupdate
    /// then reloads the contents.
    /// </summary>
    private void pagemove_before()
    {
        mFriendNext = mFriendNo;
        mFriendPage--;
        if (mFriendPage == 0)
        {
            mFriendPage = mFriendMax;
        }
        mFriendNo = mFriendIndex[mFriendPage - 1];
        if (mFriendPage == 1)
        {
            mFriendBefore = mFriendIndex[mFriendMax - 1];
        }
        else
        {
            mFriendBefore = mFriendIndex[mFriendPage - 2];
        }
        reportupdate();
    }

    /// <summary>
    /// Steps forward one friend, wrapping from mFriendMax to page 1. The old current friend becomes
    /// before, and next wraps to index[0] on the last page. With five friends on page 5, the page
    /// becomes 1, current becomes index[0] and next becomes index[1].
    /// </summary>
    private void pagemove_next()
    {
        mFriendBefore = mFriendNo;
        if (mFriendPage == mFriendMax)
        {
            mFriendPage = 1;
            mFriendNo = mFriendIndex[0];
        }
        else
        {
            mFriendPage++;
            mFriendNo = mFriendIndex[mFriendPage - 1];
        }
        if (mFriendPage == mFriendMax)
        {
            mFriendNext = mFriendIndex[0];
        }
        else
        {
            mFriendNext = mFriendIndex[mFriendPage];
        }
        reportupdate();
    }

    /// <summary>
    /// Handles the main screen buttons. Every button follows the same pattern. When isClickRect
    /// reports the rect but isActiveRect no longer does, the action runs and the touch state is
    /// reset. While both report it, the pressed frame is shown; otherwise the idle frame is shown.
    /// Labelled buttons use different animation numbers in Japanese and English builds.
    /// </summary>
    private void buttonfunc()
    {
        Rect backRect = calctouchoffset(new Rect(838f, 4f, 94f, 62f));
        if (mUITouch.isClickRect(backRect))
        {
            if (!mUITouch.isActiveRect(backRect))
            {
                // Guarded so that the exit is requested only once; Update starts the fade-out and
                // clears the flag.
                if (!mExitFlg)
                {
                    mExitFlg = true;
                    SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_return);
                }
                backbtnspr.PlayAnim(17);
                mUITouch.ResetState();
            }
            else
            {
                backbtnspr.PlayAnim(18);
            }
        }
        else
        {
            backbtnspr.PlayAnim(17);
        }

        Rect helpRect = calctouchoffset(new Rect(728f, 4f, 94f, 62f));
        if (mUITouch.isClickRect(helpRect))
        {
            if (!mUITouch.isActiveRect(helpRect))
            {
                SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_windowopen);
                HelpWindowSet();
                helpbtnspr.PlayAnim(isJP ? 19 : 50);
                mUITouch.ResetState();
            }
            else
            {
                helpbtnspr.PlayAnim(isJP ? 20 : 51);
            }
        }
        else
        {
            helpbtnspr.PlayAnim(isJP ? 19 : 50);
        }

        // The list, side-toggle and arrow buttons react only when there are friends; the arrows
        // need at least two.
        if (mFriendMax > 0)
        {
            Rect listRect = calctouchoffset(new Rect(418f, 4f, 124f, 62f));
            if (mUITouch.isClickRect(listRect))
            {
                if (!mUITouch.isActiveRect(listRect))
                {
                    SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_windowopen);
                    ListWindowSet();
                    listbtnspr.PlayAnim(26);
                    mUITouch.ResetState();
                }
                else
                {
                    listbtnspr.PlayAnim(27);
                }
            }
            else
            {
                listbtnspr.PlayAnim(26);
            }
        }

        if (mFriendMax > 0)
        {
            // Both tab buttons are first set to idle. The tab for the active side is then drawn
            // highlighted, and only the other tab can be tapped. Tapping it switches mActivePage,
            // and detaildraw picks up the change.
            combtnspr.PlayAnim(isJP ? 2 : 46);
            deckbtnspr.PlayAnim(isJP ? 4 : 48);
            if (mActivePage == 1)
            {
                Rect commentRect = calctouchoffset(new Rect(606f, 290f, 164f, 48f));
                if (mUITouch.isClickRect(commentRect))
                {
                    if (!mUITouch.isActiveRect(commentRect))
                    {
                        mActivePage = 0;
                        SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_cursor);
                        mUITouch.ResetState();
                    }
                    combtnspr.PlayAnim(isJP ? 3 : 47);
                }
                else
                {
                    deckbtnspr.PlayAnim(isJP ? 5 : 49);
                }
            }
            else
            {
                Rect deckRect = calctouchoffset(new Rect(782f, 290f, 164f, 48f));
                if (mUITouch.isClickRect(deckRect))
                {
                    if (!mUITouch.isActiveRect(deckRect))
                    {
                        mActivePage = 1;
                        SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_cursor);
                        mUITouch.ResetState();
                    }
                    deckbtnspr.PlayAnim(isJP ? 5 : 49);
                }
                else
                {
                    combtnspr.PlayAnim(isJP ? 3 : 47);
                }
            }
        }

        if (mFriendMax > 1)
        {
            Rect leftRect = calctouchoffset(new Rect(0f, 592f, 132f, 48f));
            if (mUITouch.isClickRect(leftRect))
            {
                if (!mUITouch.isActiveRect(leftRect))
                {
                    SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_pagechange);
                    // An arrow slide starts from offset 0 and lets detaildraw carry it to a full
                    // page. isflicked stays unset because the sound already plays here.
                    mDetailAnimDir = -1;
                    mOnAnimation = true;
                    leftbtn_spr.PlayAnim(13);
                    mUITouch.ResetState();
                }
                else
                {
                    leftbtn_spr.PlayAnim(14);
                }
            }
            else
            {
                leftbtn_spr.PlayAnim(13);
            }

            Rect rightRect = calctouchoffset(new Rect(828f, 592f, 132f, 48f));
            if (mUITouch.isClickRect(rightRect))
            {
                if (!mUITouch.isActiveRect(rightRect))
                {
                    SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_pagechange);
                    mDetailAnimDir = 1;
                    mOnAnimation = true;
                    rightbtn_spr.PlayAnim(15);
                    mUITouch.ResetState();
                }
                else
                {
                    rightbtn_spr.PlayAnim(16);
                }
            }
            else
            {
                rightbtn_spr.PlayAnim(15);
            }
        }
    }

    /// <summary>
    /// Formats a date packed as the decimal digits YYYYMMDD: year = idate / 10000, month = idate %
    /// 10000 / 100, day = idate % 100. Japanese builds fill message 282 with year, month and day;
    /// other languages fill it with a three-letter month, the day and the year. The month must be 1
    /// to 12 for the name lookup.
    /// </summary>
    private string MakeDateString(uint idate, uint itime)
    {
        uint year = idate / 10000u;
        uint month = idate % 10000u / 100u;
        uint day = idate % 100u;
        string dateText;
        if (isJP)
        {
            dateText = UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(282), new object[] { year.ToString("0000"), month.ToString("00"), day.ToString("00") });
        }
        else
        {
            string[] monthNames = new string[] { "JAN", "FEB", "MAR", "APR", "MAY", "JUN", "JUL", "AUG", "SEP", "OCT", "NOV", "DEC" };
            dateText = UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(282), new object[] { monthNames[month - 1u], day.ToString("00"), year.ToString("0000") });
        }
        return dateText;
    }

    /// <summary>
    /// Returns a prefix for a locked friend and an empty string otherwise.
    /// </summary>
    private string MakeLockString(int iindex)
    {
        MiscParam.ExchangeData friend = MiscParam.GetMiscParam.friendData[iindex];
        if (friend.uniqueID != string.Empty && friend.notEraseFlag)
        {
            return "[L] ";
        }
        return string.Empty;
    }

    /// <summary>
    /// Maps grade 0–5 to the grade icon animation for the current language.
    /// </summary>
    private int RankAnim(int rank)
    {
        return isJP ? rankchar[rank] : rankcharE[rank];
    }

    /// <summary>
    /// Fills one of six statistics for a friend. 0 is the esper rank name (rank_text 0) and 1 the
    /// esper points (1). 2 is noizeNumber as a share of 96 (2, 3), 3 the master badges out of 304
    /// (4, 5), and 4 the items against GetItemMaxOriginal (6, 7). 5 is the best time (8). Each case
    /// also sets rank_spr[index] to the grade. A count of exactly 1 uses a different message from
    /// other counts.
    /// </summary>
    private void SetRankDisplay(int index, MiscParam.ExchangeData data, bool showTimeRank)
    {
        uint espPoint = data.esperPoint;
        ushort noizeNum = data.noizeNumber;
        ushort masterBadgeNum = data.masterBadgeNumber;
        ushort itemNum = data.itemNumber;
        uint timeAttack = data.timeAttack;
        switch (index)
        {
            case 0:
                {
                    ushort rankName = Get_EspRankName(espPoint);
                    ushort rank = GetApp_EspRank(espPoint);
                    rank_text[0].Text = "[#1C1C1C]" + MENU_SYSTEM_.GetMessage(135 + rankName);
                    rank_spr[index].PlayAnim(RankAnim(rank));
                    break;
                }
            case 1:
                {
                    ushort rank = GetApp_EspPoint(espPoint);
                    if (espPoint == 1u)
                    {
                        rank_text[1].Text = "[#1C1C1C]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(121), new object[] { espPoint });
                    }
                    else
                    {
                        rank_text[1].Text = "[#1C1C1C]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(120), new object[] { espPoint });
                    }
                    rank_spr[index].PlayAnim(RankAnim(rank));
                    break;
                }
            case 2:
                {
                    string perText = GetPer_NoizeReport(noizeNum);
                    // The grade input is the same share, in tenths of a percent, that the text
                    // shows, computed in integers: 48 gives 500 and grade 3.
                    ushort rank = GetApp_NoizeReport((uint)(noizeNum * 1000 / 96));
                    if (noizeNum == 1)
                    {
                        rank_text[2].Text = "[#1C1C1C]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(123), new object[] { noizeNum });
                    }
                    else
                    {
                        rank_text[2].Text = "[#1C1C1C]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(122), new object[] { noizeNum });
                    }
                    rank_text[3].Text = "[#1C1C1C]" + perText + "%";
                    rank_spr[index].PlayAnim(RankAnim(rank));
                    break;
                }
            case 3:
                {
                    string perText = GetPer_MasterBadge(masterBadgeNum);
                    ushort rank = GetApp_MasterBadge((uint)(masterBadgeNum * 1000 / 304));
                    if (masterBadgeNum == 1)
                    {
                        rank_text[4].Text = "[#1C1C1C]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(123), new object[] { masterBadgeNum });
                    }
                    else
                    {
                        rank_text[4].Text = "[#1C1C1C]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(122), new object[] { masterBadgeNum });
                    }
                    rank_text[5].Text = "[#1C1C1C]" + perText + "%";
                    rank_spr[index].PlayAnim(RankAnim(rank));
                    break;
                }
            case 4:
                {
                    string perText = GetPer_ItemData(itemNum);
                    ushort rank = GetApp_ItemData((uint)(itemNum * 1000 / Item.ItemParam.GetItemMaxOriginal()));
                    if (itemNum == 1)
                    {
                        rank_text[6].Text = "[#1C1C1C]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(123), new object[] { itemNum });
                    }
                    else
                    {
                        rank_text[6].Text = "[#1C1C1C]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(122), new object[] { itemNum });
                    }
                    rank_text[7].Text = "[#1C1C1C]" + perText + "%";
                    rank_spr[index].PlayAnim(RankAnim(rank));
                    break;
                }
            case 5:
                {
                    string timeText = GetNum_timeAttack(timeAttack);
                    short rank = GetApp_timeAttack(timeAttack);
                    // With no record, message 27 replaces the time and the grade icon is hidden.
                    // When a record exists, showTimeRank lets reportupdate unhide an icon that was
                    // hidden for an earlier friend; Start passes false because it shows the sprite
                    // itself before this call.
                    if (rank == -1)
                    {
                        rank_text[8].Text = "[#1C1C1C]" + MENU_SYSTEM_.GetMessage(27);
                        rank_spr[index].Hide(true);
                    }
                    else
                    {
                        rank_text[8].Text = "[#1C1C1C]" + timeText;
                        rank_spr[index].PlayAnim(RankAnim(rank));
                        if (showTimeRank)
                        {
                            rank_spr[index].Hide(false);
                        }
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// Turns both tweet icons of a friend on or off as GameObjects; PlaceTweetIcon's Hide calls
    /// then matter only for Twitter friends.
    /// </summary>
    private void SetTweetActive(PackedSprite[] icons, bool active)
    {
        for (int i = 0; i < 2; i++)
        {
            icons[i].gameObject.active = active;
        }
    }

    /// <summary>
    /// Creates a character sprite at 1.5× scale from the NPC prefab numbered charID / FRIENDANIMMAX
    /// + 1 (three digits), playing animation charID % FRIENDANIMMAX. For charID = FRIENDANIMMAX + 2
    /// that is prefab 002, animation 2. A charID at or above FRIENDCHARAIDMAX creates nothing and
    /// leaves the slot as it was.
    /// </summary>
    private void LoadCharaSprite(int slot, MiscParam.ExchangeData data)
    {
        if (data.charID < MiscParam.FRIENDCHARAIDMAX)
        {
            chara_spr[slot] = PackedSprite.Instantiate(PackedSprite.LoadFromResource(charaprefabfolder + (data.charID / MiscParam.FRIENDANIMMAX + 1).ToString("000")));
            chara_spr[slot].CalcCamera = CalcCamera.GetCamera;
            chara_spr[slot].PlayAnim(data.charID % MiscParam.FRIENDANIMMAX);
            chara_spr[slot].transform.localScale = new Vector3(1.5f, 1.5f, 1f);
        }
    }

    /// <summary>
    /// Deletes and destroys the slot's existing sprite before loading the new friend's sprite.
    /// </summary>
    private void ReloadCharaSprite(int slot, MiscParam.ExchangeData data)
    {
        if (chara_spr[slot])
        {
            chara_spr[slot].Delete();
            Object.Destroy(chara_spr[slot].gameObject);
        }
        LoadCharaSprite(slot, data);
    }

    /// <summary>
    /// Turns off every part of a badge slot except its number or cover sprite.
    /// </summary>
    private void DeactivateBadgeSlot(int slot, PackedSprite[] lvs, PackedSprite[] badges, PackedSprite[] stars, SpriteText[] lvTexts, PackedSprite[] subs, PackedSprite[] bps)
    {
        badges[slot].gameObject.active = false;
        lvs[slot].gameObject.active = false;
        stars[slot].gameObject.active = false;
        lvTexts[slot].gameObject.active = false;
        subs[slot].gameObject.active = false;
        bps[slot].gameObject.active = false;
    }

    /// <summary>
    /// Sets the contents, not the positions, of one friend's badges. Uncovered slots show the
    /// number labels 1–6, and a badgeID of 65535 leaves the slot empty. Otherwise the badge plays
    /// its ID, with a star and orange bar when the level is -1 and the level number with a white
    /// bar otherwise. badgeSub 1 or 2 adds the matching sub mark, and the bar's x scale is bpScale.
    /// Covered slots show the cover for the equipped deck, which must be 0 to 3.
    /// </summary>
    private void UpdateBadgeSet(MiscParam.ExchangeData data, int deck, PackedSprite[] nums, PackedSprite[] lvs, PackedSprite[] badges, PackedSprite[] stars, SpriteText[] lvTexts, PackedSprite[] subs, PackedSprite[] bps)
    {
        for (int slot = 0; slot < 6 - data.badgeCoverNum; slot++)
        {
            nums[slot].PlayAnim(isJP ? badgenumanim[slot] : badgenumanimE[slot]);
            lvs[slot].gameObject.active = true;
            if (data.badgeID[slot] != 65535)
            {
                badges[slot].gameObject.active = true;
                badges[slot].PlayAnim(data.badgeID[slot]);
                if (data.badgeLV[slot] == -1)
                {
                    stars[slot].gameObject.active = true;
                    lvTexts[slot].gameObject.active = false;
                    bps[slot].SetColor(Col_Orange);
                }
                else
                {
                    stars[slot].gameObject.active = false;
                    lvTexts[slot].gameObject.active = true;
                    lvTexts[slot].Text = "[#FFFFFF]" + data.badgeLV[slot].ToString();
                    bps[slot].SetColor(Col_White);
                }
                if (data.badgeSub[slot] == 1)
                {
                    subs[slot].gameObject.active = true;
                    subs[slot].PlayAnim(17);
                }
                else if (data.badgeSub[slot] == 2)
                {
                    subs[slot].gameObject.active = true;
                    subs[slot].PlayAnim(18);
                }
                else
                {
                    subs[slot].gameObject.active = false;
                }
                bps[slot].gameObject.active = true;
                bps[slot].transform.localScale = new Vector3(data.bpScale[slot], 1f, 1f);
            }
            else
            {
                DeactivateBadgeSlot(slot, lvs, badges, stars, lvTexts, subs, bps);
            }
        }
        for (int slot = 6 - data.badgeCoverNum; slot < 6; slot++)
        {
            nums[slot].PlayAnim(bdgcover[deck]);
            DeactivateBadgeSlot(slot, lvs, badges, stars, lvTexts, subs, bps);
        }
    }

    /// <summary>
    /// Reloads the contents of the three loaded friends after their indices change: grades, page
    /// counter, tweet icons, dates, deck plates, badges and characters; detaildraw handles
    /// placement. With no friends left, it hides the card contents and buttons and clears
    /// IsFriendTweetView.
    /// </summary>
    private void reportupdate()
    {
        if (mFriendMax > 0)
        {
            MiscParam.ExchangeData current = MiscParam.GetMiscParam.friendData[mFriendNo];
            MiscParam.ExchangeData next = MiscParam.GetMiscParam.friendData[mFriendNext];
            MiscParam.ExchangeData before = MiscParam.GetMiscParam.friendData[mFriendBefore];
            for (int rank = 0; rank < 6; rank++)
            {
                SetRankDisplay(rank, current, true);
            }
            detail_text[1].Text = "[#1C1C1C]" + mFriendPage.ToString() + "/" + mFriendMax.ToString();
            SetTweetActive(tweet_spr, current.isTwitter);
            SetTweetActive(tweet_spr2, next.isTwitter);
            SetTweetActive(tweet_spr3, before.isTwitter);
            detail_text[0].Text = "[#1C1C1C]" + MakeDateString(current.exchangeDate, current.exchangeTime);
            detail_text2[0].Text = "[#1C1C1C]" + MakeDateString(next.exchangeDate, next.exchangeTime);
            detail_text3[0].Text = "[#1C1C1C]" + MakeDateString(before.exchangeDate, before.exchangeTime);
            ushort currentDeck = current.equipDeck;
            ushort nextDeck = next.equipDeck;
            ushort beforeDeck = before.equipDeck;
            deck_f_spr.PlayAnim(platef[currentDeck]);
            deck_b_spr.PlayAnim(plateb[currentDeck]);
            deck_f_spr2.PlayAnim(platef[nextDeck]);
            deck_b_spr2.PlayAnim(plateb[nextDeck]);
            deck_f_spr3.PlayAnim(platef[beforeDeck]);
            deck_b_spr3.PlayAnim(plateb[beforeDeck]);
            UpdateBadgeSet(current, currentDeck, badgenum_spr, badgelv_spr, badge_spr, badgestar_spr, badgelvtext, badgesub_spr, badgebp_spr);
            UpdateBadgeSet(next, nextDeck, badgenum_spr2, badgelv_spr2, badge_spr2, badgestar_spr2, badgelvtext2, badgesub_spr2, badgebp_spr2);
            UpdateBadgeSet(before, beforeDeck, badgenum_spr3, badgelv_spr3, badge_spr3, badgestar_spr3, badgelvtext3, badgesub_spr3, badgebp_spr3);
            // Characters are rebuilt rather than re-animated, because a charID can point to a
            // different prefab.
            ReloadCharaSprite(0, current);
            ReloadCharaSprite(1, next);
            ReloadCharaSprite(2, before);
        }
        else
        {
            for (int i = 0; i < 6; i++)
            {
                rank_spr[i].Hide(true);
            }
            for (int i = 0; i < 9; i++)
            {
                rank_text[i].Hide(true);
            }
            chara_spr[0].Hide(true);
            detail_text[1].Hide(true);
            tweet_spr[0].Hide(true);
            tweet_spr[1].Hide(true);
            detail_text[0].Hide(true);
            deck_f_spr.Hide(true);
            deck_b_spr.Hide(true);
            listbtnspr.Hide(true);
            combtnspr.Hide(true);
            deckbtnspr.Hide(true);
            for (int slot = 0; slot < 6; slot++)
            {
                badgenum_spr[slot].Hide(true);
                badgelv_spr[slot].Hide(true);
                badge_spr[slot].Hide(true);
                badgestar_spr[slot].Hide(true);
                badgelvtext[slot].Hide(true);
                badgebp_spr[slot].Hide(true);
                badgesub_spr[slot].Hide(true);
            }
            for (int i = 0; i < 3; i++)
            {
                TestFontSprite.iOSFontHide(detailtext[i], true);
            }
            MiscParam.GetMiscParam.IsFriendTweetView = false;
        }
    }

    /// <summary>
    /// Turns the card's rank texts, grade icons, characters and window backgrounds off while the
    /// list window covers them, and back on when it closes.
    /// </summary>
    private void SetDetailViewActive(bool active)
    {
        for (int i = 0; i < 9; i++)
        {
            rank_text[i].gameObject.active = active;
        }
        for (int i = 0; i < 3; i++)
        {
            chara_spr[i].gameObject.active = active;
        }
        for (int i = 0; i < 6; i++)
        {
            rank_spr[i].gameObject.active = active;
        }
        detail_win_spr[0].gameObject.active = active;
        detail_win_spr[1].gameObject.active = active;
    }

    /// <summary>
    /// Deactivates every list window part; both ways of closing the list call it.
    /// </summary>
    private void HideListWindowObjects()
    {
        for (int i = 0; i < 25; i++)
        {
            listwinspr[i].gameObject.active = false;
        }
        for (int i = 0; i < 16; i++)
        {
            listwintext[i].gameObject.active = false;
        }
    }

    private void SetScrollBarActive(bool active)
    {
        scrbar_spr.gameObject.active = active;
        scrtop_spr.gameObject.active = active;
        scrbtm_spr.gameObject.active = active;
    }

    /// <summary>
    /// Opens the list window. It starts the dim fade, lays out the 25 parts from the listobj
    /// tables, keeps the delete dialog parts (22–24) off, right-aligns the row numbers, and hides
    /// the card's native texts because the list reuses those slots.
    /// </summary>
    private void ListWindowSet()
    {
        mIsListWinOpen = true;
        mHideAnimCount = 1f;
        mOnAnimation = true;
        for (int i = 0; i < 25; i++)
        {
            listwinspr[i].gameObject.active = true;
            listwinspr[i].transform.position = calcoffset(new Vector3(listobjX[i], listobjY[i], 14.8f + listobjZ[i]));
            listwinspr[i].PlayAnim(listobjA[i]);
            if (i == 0)
            {
                listwinspr[i].transform.localScale = new Vector3(1f, 240f, 1f);
            }
            if (i >= 22)
            {
                listwinspr[i].gameObject.active = false;
            }
            if (i >= 1 && i <= 7)
            {
                listwintext[i].SetAnchor(SpriteText.Anchor_Pos.Upper_Right);
                listwintext[i].SetAlignment(SpriteText.Alignment_Type.Right);
            }
        }
        listwintext[0].gameObject.active = true;
        listwintext[0].Text = "[#FCFFFF]" + MENU_SYSTEM_.GetMessage(294);
        listwintext[0].transform.position = calcoffset(new Vector3(98f, 40f, 14.5f));
        for (int i = 0; i < 7; i++)
        {
            TestFontSprite.iOSFontHide(detailtext[i], true);
        }
        // The selection starts on the current friend, and the top row is pulled back so that six
        // rows stay filled. With 8 friends on page 8, cursorpos is 7 and listcursor drops from 7
        // to 2, so the scroll top is 140 and the selection is the sixth visible row.
        cursorpos = mFriendPage - 1;
        listcursor = cursorpos;
        while (listcursor + 6 > mFriendMax && listcursor > 0)
        {
            listcursor--;
        }
        mItemListTop = listcursor * platedis;
        listtextupdate();
        listitemupdate();
        // The bar objects are activated but start hidden and transparent; listwindowfunc fades
        // them in when the list is touched.
        SetScrollBarActive(true);
        scrollbar_alpha = 0f;
        scrollbar_dest = 0f;
        scrbar_spr.Hide(true);
        scrtop_spr.Hide(true);
        scrbtm_spr.Hide(true);
        SetDetailViewActive(false);
    }

    /// <summary>
    /// Writes the number and date for up to seven rows starting at listcursor. Numbers are 1-based
    /// and two digits, so position 0 shows "01". listitemupdate sets the row positions and names.
    /// </summary>
    private void listtextupdate()
    {
        for (int row = 0; row < 7 && mFriendMax > listcursor + row; row++)
        {
            int index = listcursor + row;
            if (index >= 0)
            {
                MiscParam.ExchangeData friend = MiscParam.GetMiscParam.friendData[mFriendIndex[index]];
                listwintext[1 + row].Text = "[#1C1C1C]" + (index + 1).ToString("00");
                listwintext[8 + row].Text = "[#1C1C1C]" + MakeDateString(friend.exchangeDate, friend.exchangeTime);
            }
        }
    }

    /// <summary>
    /// Places the list rows for the current scroll. listcursor counts the whole rows scrolled and
    /// scrollRest is the partial row, which shifts every row up: a top of 155 gives listcursor 2
    /// and rest 15. The seventh row shows only while a row is partly scrolled. Names go into
    /// detailtext[index % 7], so each friend keeps one slot while scrolling. Above the top,
    /// listcursor can go negative (a top of -140 gives -2), and rows with negative positions are
    /// hidden.
    /// </summary>
    private void listitemupdate()
    {
        int row = 0;
        listcursor = (int)(mItemListTop / 70f);
        float scrollRest = mItemListTop % 70f;
        for (; row < 7 && mFriendMax > listcursor + row; row++)
        {
            int index = listcursor + row;
            if (row != 6 && index >= 0 || row == 6 && scrollRest > 0f)
            {
                listwintext[1 + row].gameObject.active = true;
                listwintext[1 + row].transform.position = calcoffset(new Vector3(146f, 124 + platedis * row - scrollRest - 8f, 14.69f));
                int textSlot = index % 7;
                if (index >= 0 && index < mFriendMax)
                {
                    MiscParam.ExchangeData friend = MiscParam.GetMiscParam.friendData[mFriendIndex[index]];
                    string friendName = friend.isTwitter ? friend.twittername : friend.name;
                    TestFontSprite.iOSFontSetAreaUI(detailtext[textSlot], 400, 64, isiPad);
                    TestFontSprite.iOSFontSetAutoLF(detailtext[textSlot], false);
                    TestFontSprite.iOSFontPrintForUI(detailtext[textSlot], friendName, new Vector3(164f, 120 + platedis * row - scrollRest, 14.6f), Color.black);
                }
                else
                {
                    TestFontSprite.iOSFontHide(detailtext[textSlot], true);
                }
                listwintext[8 + row].gameObject.active = true;
                listwintext[8 + row].transform.position = calcoffset(new Vector3(686f, 124 + platedis * row - scrollRest - 8f, 14.69f));
                listwinspr[4 + row].gameObject.active = true;
                listwinspr[4 + row].transform.position = calcoffset(new Vector3(listobjX[4 + row], listobjY[4 + row] - scrollRest, 14.8f + listobjZ[4 + row]));
                // The per-row tweet icons (list objects 11–17) stay off in the list.
                listwinspr[11 + row].gameObject.active = false;
            }
            else
            {
                listwintext[1 + row].gameObject.active = false;
                listwintext[8 + row].gameObject.active = false;
                listwinspr[4 + row].gameObject.active = false;
                listwinspr[11 + row].gameObject.active = false;
                if (index >= 0)
                {
                    TestFontSprite.iOSFontHide(detailtext[index % 7], true);
                }
            }
        }
        // Rows past the last friend are cleared.
        for (; row < 7; row++)
        {
            listwintext[1 + row].gameObject.active = false;
            if (listcursor + row >= 0)
            {
                TestFontSprite.iOSFontHide(detailtext[(listcursor + row) % 7], true);
            }
            listwintext[8 + row].gameObject.active = false;
            listwinspr[4 + row].gameObject.active = false;
            listwinspr[11 + row].gameObject.active = false;
        }

        // The cursor corners show only when the selected row is one of the six visible rows, and
        // not when it is the top row partly scrolled out.
        bool cursorVisible = cursorpos >= listcursor && cursorpos < listcursor + 6
            && (cursorpos != listcursor || !(scrollRest > 0f));
        for (int corner = 0; corner < 4; corner++)
        {
            listwinspr[18 + corner].gameObject.active = cursorVisible;
            if (cursorVisible)
            {
                listwinspr[18 + corner].transform.position = calcoffset(new Vector3(listobjX[18 + corner], listobjY[18 + corner] + (cursorpos - listcursor) * platedis - scrollRest, 14.8f + listobjZ[18 + corner]));
            }
        }
    }

    /// <summary>
    /// Ends a drag when a flick takes over. The final finger offset is applied, and a list left
    /// below 0 or above listHeight - 420 is marked as overscrolled so that it springs back. The
    /// drag anchors are cleared in every case.
    /// </summary>
    private void EndListDrag(float listHeight)
    {
        if (mItemListDrugF)
        {
            mItemListYofs = mUITouch.OPosition.y - mItemListDrugOfs;
            mItemListTop = mItemListTopBack - mItemListYofs;
            if (mItemListTop < 0f || mItemListTop > listHeight - 420f)
            {
                mItemslideover = true;
                mUITouch.ResetFlick();
            }
            mItemListDrugF = false;
            mItemListTopBack = 0f;
        }
        mItemListYofs = 0f;
        mItemListDrugOfs = 0f;
    }

    /// <summary>
    /// If the finger is still down in the list during a flick, the flick is cancelled and the drag
    /// anchor is reset to the current finger and scroll, so a finger that stops a moving list
    /// continues as a fresh drag.
    /// </summary>
    private void CatchFlickedList()
    {
        if (mUITouch.isActiveRect(calctouchoffset(new Rect(100f, 106f, 766f, 438f))))
        {
            mUITouch.ResetFlick();
            mItemListDrugOfs = mUITouch.OPosition.y;
            mItemListTopBack = mItemListTop;
            mItemListYofs = 0f;
            scrollbar_dest = 1f;
        }
    }

    /// <summary>
    /// Two-stage drag start used while the list settles. The first frame records the finger y and
    /// the scroll, clamped to -420..listHeight. On a later frame, movement of more than 16 units
    /// turns it into a drag.
    /// </summary>
    private void BeginListDrag(float listHeight)
    {
        if (mItemListDrugOfs == 0f)
        {
            mScrollDir = 0;
            mItemListDrugOfs = mUITouch.OPosition.y;
            mItemListTopBack = mItemListTop;
            if (mItemListTopBack < -420f)
            {
                mItemListTopBack = -420f;
            }
            if (mItemListTopBack > listHeight)
            {
                mItemListTopBack = listHeight;
            }
            mItemListYofs = 0f;
        }
        else if (Mathf.Abs(mItemListDrugOfs - mUITouch.OPosition.y) > 16f)
        {
            mItemListDrugF = true;
            mItemListYofs = mUITouch.OPosition.y - mItemListDrugOfs;
        }
        scrollbar_dest = 1f;
    }

    /// <summary>
    /// Runs the list window: scrolling (only with more than six friends), row selection, the close
    /// and delete buttons, the cursor and the scroll bar, or only the delete confirmation while
    /// onDeletewin is set. The scroll position mItemListTop rests between 0 and listHeight - 420,
    /// springs back from beyond those limits, and snaps to a multiple of 70 when at rest.
    /// </summary>
    private void listwindowfunc()
    {
        if (!onDeletewin)
        {
            Rect listTouchArea = calctouchoffset(new Rect(100f, 106f, 752f, 420f));
            if (mFriendMax > 6)
            {
                float prevTop = mItemListTop;
                // Each friend is one 70-unit row and the window shows six, so the bottom limit is
                // listHeight - 420. With 10 friends listHeight is 700 and the limit is 280.
                float listHeight = mFriendMax * platedis;
                if (mUITouch.isFlickUp() && !mItemslideover)
                {
                    // Flicks count only when they start across the list's width.
                    if (mUITouch.StartPosition.x >= 68f && mUITouch.StartPosition.x <= 898f)
                    {
                        EndListDrag(listHeight);
                        // A flick up scrolls further down the list. Past listHeight - 210 the
                        // scroll clamps and springs back. Between a row before the limit and that
                        // clamp, the distance to the limit is halved: with the limit at 280, a top
                        // of 250 becomes 265 and a top of 300 becomes 290.
                        mItemListTop += mUITouch.GetFlickMagY() * 60f * Time.deltaTime;
                        if (mItemListTop > listHeight - 210f)
                        {
                            mItemListTop = listHeight - 210f;
                            mItemslideover = true;
                            mScrollDir = -1;
                            mUITouch.ResetFlick();
                        }
                        else if (mItemListTop > listHeight - 420f - 70f)
                        {
                            mItemListTop = listHeight - 420f + (mItemListTop - (listHeight - 420f)) / 2f;
                            mScrollDir = 1;
                            mUITouch.ResetFlick();
                        }
                        else
                        {
                            mScrollDir = 1;
                        }
                        flicksoundenable = false;
                        scrollbar_dest = 1f;
                    }
                    CatchFlickedList();
                }
                else if (mUITouch.isFlickDown() && !mItemslideover)
                {
                    if (mUITouch.StartPosition.x >= 68f && mUITouch.StartPosition.x <= 898f)
                    {
                        EndListDrag(listHeight);
                        // A flick down mirrors this at the top: below -210 the scroll clamps and
                        // springs back, and below 35 a negative top is halved, so -60 becomes -30.
                        mItemListTop -= mUITouch.GetFlickMagY() * 60f * Time.deltaTime;
                        if (mItemListTop < -210f)
                        {
                            mItemListTop = -210f;
                            mScrollDir = 1;
                            mItemslideover = true;
                            mUITouch.ResetFlick();
                        }
                        else if (mItemListTop < 35f)
                        {
                            if (mItemListTop < 0f)
                            {
                                mItemListTop = mItemListTop / 2f;
                            }
                            mScrollDir = -1;
                            mUITouch.ResetFlick();
                        }
                        else
                        {
                            mScrollDir = -1;
                        }
                        flicksoundenable = false;
                        scrollbar_dest = 1f;
                    }
                    CatchFlickedList();
                }
                else if (mItemListTop % 70f >= 1f && !mItemslideover)
                {
                    // Settling. While the list sits off a row boundary and is not overscrolled, it
                    // moves at 240 units per second. Direction 1 keeps moving until the position
                    // crosses a multiple of 70 and then snaps to it, so 130 moves on to 140.
                    // Direction -1 does the same downward. Direction 0 goes to the nearest row,
                    // moving up when the position is more than 35 past one.
                    flicksoundenable = true;
                    if (!mItemListDrugF && mUITouch.isActiveRect(listTouchArea))
                    {
                        BeginListDrag(listHeight);
                    }
                    float rest = mItemListTop % 70f;
                    switch (mScrollDir)
                    {
                        case 1:
                            mItemListTop += 240f * Time.deltaTime;
                            if (rest > 35f && mItemListTop % 70f < 35f)
                            {
                                mItemListTop = (int)(mItemListTop / 70f) * platedis;
                                mScrollDir = 0;
                            }
                            break;
                        case -1:
                            mItemListTop -= 240f * Time.deltaTime;
                            if (rest < 35f && mItemListTop % 70f > 35f)
                            {
                                mItemListTop = (int)(mItemListTop / 70f) * platedis;
                                mScrollDir = 0;
                            }
                            break;
                        default:
                            if (rest > 35f)
                            {
                                mItemListTop += 240f * Time.deltaTime;
                                if (mItemListTop % 70f < 35f)
                                {
                                    mItemListTop = (int)(mItemListTop / 70f) * platedis;
                                }
                            }
                            else
                            {
                                mItemListTop -= 240f * Time.deltaTime;
                                if (mItemListTop % 70f > 35f)
                                {
                                    mItemListTop = (int)(mItemListTop / 70f) * platedis;
                                }
                            }
                            break;
                    }
                }
                else
                {
                    // At rest or overscrolled. The list springs back at 480 units per second while
                    // mItemslideover is held, which blocks flicks until it arrives. Otherwise it
                    // snaps to a row and clears mItemslideover once no touch or flick remains.
                    flicksoundenable = true;
                    if (!mItemListDrugF)
                    {
                        if (mUITouch.isActiveRect(listTouchArea))
                        {
                            BeginListDrag(listHeight);
                        }
                        if (mItemListTop < 0f)
                        {
                            mItemListTop = mItemListTop + 480f * Time.deltaTime;
                            mItemslideover = true;
                            if (mItemListTop >= 0f)
                            {
                                mItemListTop = 0f;
                                mItemslideover = false;
                                mUITouch.ResetState();
                            }
                            mScrollDir = 0;
                        }
                        else if (mItemListTop > listHeight - 420f)
                        {
                            mItemListTop = mItemListTop - 480f * Time.deltaTime;
                            mItemslideover = true;
                            if (mItemListTop <= listHeight - 420f)
                            {
                                mItemListTop = listHeight - 420f;
                                mItemslideover = false;
                                mUITouch.ResetState();
                            }
                            mScrollDir = 0;
                        }
                        else
                        {
                            mScrollDir = 0;
                            mItemListTop = (int)(mItemListTop / 70f) * platedis;
                            if (mItemslideover && mUITouch.State == UITouchControl.eTouchState.NONE && !mUITouch.isFlickDown() && !mUITouch.isFlickUp())
                            {
                                mItemslideover = false;
                            }
                        }
                    }
                }

                // While dragging, the list follows the finger, and movement past either end is
                // halved, so the list resists there: anchored at 0, a finger moving down 100 puts
                // the top at -50. A finger leaving the screen rect ends the drag.
                if (mItemListDrugF)
                {
                    mItemListYofs = mUITouch.OPosition.y - mItemListDrugOfs;
                    mItemListTop = mItemListTopBack - mItemListYofs;
                    if (mItemListTop < 0f)
                    {
                        mItemListTop = mItemListTop / 2f;
                    }
                    else if (mItemListTop > listHeight - 420f)
                    {
                        mItemListTop = listHeight - 420f + (mItemListTop - (listHeight - 420f)) / 2f;
                    }
                    if (!mUITouch.isInSideRect(calctouchoffset(new Rect(1f, 1f, 960f, 640f))))
                    {
                        if (mItemListTop < 0f || mItemListTop > listHeight - 420f)
                        {
                            mItemslideover = true;
                            mUITouch.ResetFlick();
                        }
                        mItemListYofs = 0f;
                        mItemListDrugOfs = 0f;
                        mItemListDrugF = false;
                        mItemListTopBack = 0f;
                        mUITouch.ResetState();
                    }
                }
                else if (mUITouch.isActiveRect(listTouchArea))
                {
                    // Outside the settling branch, a drag starts after 8 units of movement.
                    if (mItemListDrugOfs == 0f)
                    {
                        mItemListDrugOfs = mUITouch.OPosition.y;
                        mItemListTopBack = mItemListTop;
                        mItemListYofs = 0f;
                    }
                    else if (Mathf.Abs(mItemListDrugOfs - mUITouch.OPosition.y) > 8f)
                    {
                        mItemListDrugF = true;
                        mItemListYofs = mUITouch.OPosition.y - mItemListDrugOfs;
                    }
                    scrollbar_dest = 1f;
                }
                else
                {
                    mItemListDrugOfs = 0f;
                    mItemListYofs = 0f;
                }

                // Rows are repositioned on any change; texts are rewritten only when the top row
                // changes.
                if (prevTop != mItemListTop)
                {
                    listitemupdate();
                    if ((int)(prevTop / 70f) != (int)(mItemListTop / 70f))
                    {
                        listtextupdate();
                    }
                }
            }

            // Buttons and rows respond only when no drag is active and the list sits within 1 unit
            // of a row boundary.
            listmoving = mItemListDrugF || !(mItemListTop % 70f <= 1f || mItemListTop % 70f >= 69f);
            if (!listmoving)
            {
                Rect closeRect = calctouchoffset(new Rect(listobjX[2], listobjY[2], 92f, 52f));
                if (mUITouch.isClickRect(closeRect))
                {
                    if (!mUITouch.isActiveRect(closeRect))
                    {
                        SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_windowclose);
                        mIsListWinOpen = false;
                        // Restarting the fade with mIsListWinOpen cleared makes HideAnimation fade
                        // the dim plate out.
                        mHideAnimCount = 1f;
                        mOnAnimation = true;
                        listwinspr[2].PlayAnim(listobjA[2]);
                        HideListWindowObjects();
                        SetDetailViewActive(true);
                        mUITouch.ResetState();
                        SetScrollBarActive(false);
                    }
                    else
                    {
                        listwinspr[2].PlayAnim(listobjA[2] + 1);
                    }
                }
                else
                {
                    listwinspr[2].PlayAnim(listobjA[2]);
                }

                Rect deleteRect = calctouchoffset(new Rect(listobjX[3], listobjY[3], 128f, 56f));
                if (mUITouch.isClickRect(deleteRect))
                {
                    if (!mUITouch.isActiveRect(deleteRect))
                    {
                        SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_execute);
                        mUITouch.ResetState();
                        // Moving the dim plate forward by 0.44 lets it cover the list under the
                        // confirmation dialog; Cancel and OK move it back.
                        hide_spr.SetOffset(new Vector3(0f, 0f, -0.44f));
                        onDeletewin = true;
                        listwinspr[22].gameObject.active = true;
                        listwinspr[23].gameObject.active = true;
                        listwinspr[24].gameObject.active = true;
                        listwintext[15].gameObject.active = true;
                        listwintext[15].Text = "[#FCFFFF]" + MENU_SYSTEM_.GetMessage(295);
                        listwintext[15].transform.position = calcoffset(new Vector3(188f, 196f, 14.1f));
                        listwinspr[3].PlayAnim(listobjA[3]);
                        MiscParam.ExchangeData target = MiscParam.GetMiscParam.friendData[mFriendIndex[cursorpos]];
                        string friendName = target.isTwitter ? target.twittername : target.name;
                        // Names of 20 or more characters are cut to 19 plus "..." for the prompt,
                        // which uses detailtext slot 7.
                        if (friendName.Length >= 20)
                        {
                            friendName = friendName.Substring(0, 19) + "...";
                        }
                        string message = UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(296), new object[] { friendName });
                        TestFontSprite.iOSFontSetAreaUI(detailtext[7], 538, 95, isiPad);
                        TestFontSprite.iOSFontSetAutoLF(detailtext[7], true);
                        TestFontSprite.iOSFontPrintForUI(detailtext[7], message, new Vector3(214f, 280f, floating_distance), Color.black);
                        SetScrollBarActive(false);
                    }
                    else
                    {
                        listwinspr[3].PlayAnim(listobjA[3] + 1);
                    }
                }
                else
                {
                    listwinspr[3].PlayAnim(listobjA[3]);
                }

                // Only the six full rows take taps. Tapping the selected row opens that friend in
                // the card view together with its wrapping neighbours; tapping another row only
                // moves the selection. With five friends and cursorpos 0, next is index[1] and
                // before is index[4].
                for (int row = 0; row < 6 && row + listcursor < mFriendMax; row++)
                {
                    Rect plateRect = calctouchoffset(new Rect(listobjX[4 + row], listobjY[4 + row], 752f, 60f));
                    if (mUITouch.isClickRect(plateRect) && !mUITouch.isActiveRect(plateRect))
                    {
                        if (cursorpos == listcursor + row)
                        {
                            SetDetailViewActive(true);
                            mFriendPage = cursorpos + 1;
                            mFriendNo = mFriendIndex[cursorpos];
                            mFriendNext = mFriendIndex[cursorpos + 1 < mFriendMax ? cursorpos + 1 : 0];
                            mFriendBefore = mFriendIndex[cursorpos == 0 ? mFriendMax - 1 : cursorpos - 1];
                            reportupdate();
                            SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_execute);
                            mIsListWinOpen = false;
                            mHideAnimCount = 1f;
                            mOnAnimation = true;
                            HideListWindowObjects();
                            SetScrollBarActive(false);
                        }
                        else
                        {
                            SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_cursor);
                            cursorpos = listcursor + row;
                            listitemupdate();
                        }
                        mUITouch.ResetState();
                    }
                }
            }

            cursoranim();

            // The bar fades out once nothing touches the list and the list has not moved since the
            // last frame; itemlistbackpos records this frame's position for that check.
            if (!mUITouch.isActiveRect(listTouchArea) && mItemListTop == itemlistbackpos)
            {
                scrollbar_dest = 0f;
            }
            else
            {
                if (mUITouch.isActiveRect(listTouchArea))
                {
                    scrollbar_dest = 1f;
                }
                itemlistbackpos = mItemListTop;
            }

            // Scroll bar geometry. With scrollRange = (mFriendMax - 5) * 70 and the position
            // clamped to 0..scrollRange - 70, the bar top moves over a 400-unit track and its
            // middle is stretched by barScale, at 10 units per step. With 10 friends the range is
            // 350: at the top the bar spans 100.5 to 343.5, and at 280 it spans 260.5 to 503.5.
            // Six or fewer friends get a fixed bar.
            float scrollRange = (mFriendMax - 5) * platedis;
            float scrollPos = mItemListTop;
            if (scrollPos < 0f)
            {
                scrollPos = 0f;
            }
            else if (scrollPos > scrollRange - 70f)
            {
                scrollPos = scrollRange - 70f;
            }
            if (scrollRange <= 70f)
            {
                scrtop_spr.transform.position = calcoffset(new Vector3(856f, 100f, 13.95f));
                scrbar_spr.transform.position = calcoffset(new Vector3(856f, 109.5f, 13.95f));
                scrbtm_spr.transform.position = calcoffset(new Vector3(856f, 509.5f, 13.95f));
                scrbar_spr.transform.localScale = new Vector3(1f, 40f, 1f);
            }
            else
            {
                float barTop = (int)(scrollPos / (scrollRange + 350f) * 400f + 100f) + 0.5f;
                float barScale = 420f / (scrollRange + 350f) * 390f / 10f;
                float barBottom = barTop + barScale * 10f + 10f - 1f;
                // Below a scale of 1.6 the bar is held at that length, and the track is shortened
                // to 384 with the range reduced by one row.
                if (barScale < 1.6f)
                {
                    scrollRange = (mFriendMax - 5) * platedis - platedis;
                    barTop = (int)(scrollPos / (scrollRange + 350f) * 384f + 100f) + 0.5f;
                    barScale = 1.6f;
                    barBottom = barTop + barScale * 10f + 10f - 1f;
                }
                scrtop_spr.transform.position = calcoffset(new Vector3(856f, barTop, 13.95f));
                scrbar_spr.transform.position = calcoffset(new Vector3(856f, barTop + 10f - 0.5f, 13.95f));
                scrbtm_spr.transform.position = calcoffset(new Vector3(856f, barBottom, 13.95f));
                scrbar_spr.transform.localScale = new Vector3(1f, barScale, 1f);
            }

            bool barHidden = scrollbar_alpha == 0f;
            scrtop_spr.Hide(barHidden);
            scrbar_spr.Hide(barHidden);
            scrbtm_spr.Hide(barHidden);

            // Opacity moves toward its target at 1 / scrollbar_time per second, so a full fade
            // takes 0.2 s, and it stops exactly on the target.
            if (scrollbar_alpha != scrollbar_dest)
            {
                if (scrollbar_alpha > scrollbar_dest)
                {
                    scrollbar_alpha -= Time.deltaTime / scrollbar_time;
                    if (scrollbar_alpha <= scrollbar_dest)
                    {
                        scrollbar_alpha = scrollbar_dest;
                    }
                }
                else
                {
                    scrollbar_alpha += Time.deltaTime / scrollbar_time;
                    if (scrollbar_alpha >= scrollbar_dest)
                    {
                        scrollbar_alpha = scrollbar_dest;
                    }
                }
            }
            scrtop_spr.SetColor(new Color(1f, 1f, 1f, scrollbar_alpha));
            scrbar_spr.SetColor(new Color(1f, 1f, 1f, scrollbar_alpha));
            scrbtm_spr.SetColor(new Color(1f, 1f, 1f, scrollbar_alpha));
        }
        else
        {
            // Delete confirmation: Cancel restores the dim plate, closes the dialog and brings the
            // scroll bar back.
            Rect cancelRect = calctouchoffset(new Rect(listobjX[23], listobjY[23], 260f, 68f));
            if (mUITouch.isClickRect(cancelRect))
            {
                if (!mUITouch.isActiveRect(cancelRect))
                {
                    SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_windowclose);
                    mUITouch.ResetState();
                    hide_spr.SetOffset(Vector3.zero);
                    listwinspr[23].PlayAnim(listobjA[23]);
                    CloseDeleteWindow();
                    SetScrollBarActive(true);
                }
                else
                {
                    listwinspr[23].PlayAnim(listobjA[23] + 1);
                }
            }
            else
            {
                listwinspr[23].PlayAnim(listobjA[23]);
            }

            Rect okRect = calctouchoffset(new Rect(listobjX[24], listobjY[24], 260f, 68f));
            if (mUITouch.isClickRect(okRect))
            {
                if (!mUITouch.isActiveRect(okRect))
                {
                    SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_execute);
                    mUITouch.ResetState();
                    hide_spr.SetOffset(Vector3.zero);
                    listwinspr[24].PlayAnim(listobjA[24]);
                    CloseDeleteWindow();
                    // OK deletes the selected friend's record and rebuilds the order, which resets
                    // the card to page 1. The cursor is clamped to the new last position, and the
                    // page is then stepped forward as in pagemove_next until it reaches the
                    // cursor. Deleting position 3 out of positions 0 to 4 keeps cursorpos 3 and
                    // steps from page 1 to page 4.
                    MiscParam.GetMiscParam.friendData[mFriendIndex[cursorpos]].Delete();
                    makefriendlist();
                    if (mFriendMax > 0)
                    {
                        if (cursorpos >= mFriendMax)
                        {
                            cursorpos = mFriendMax - 1;
                        }
                        while (cursorpos > mFriendPage - 1)
                        {
                            mFriendBefore = mFriendNo;
                            if (mFriendPage == mFriendMax)
                            {
                                mFriendPage = 1;
                                mFriendNo = mFriendIndex[0];
                            }
                            else
                            {
                                mFriendPage++;
                                mFriendNo = mFriendIndex[mFriendPage - 1];
                            }
                            if (mFriendPage == mFriendMax)
                            {
                                mFriendNext = mFriendIndex[0];
                            }
                            else
                            {
                                mFriendNext = mFriendIndex[mFriendPage];
                            }
                        }
                        reportupdate();
                    }
                    // The list then closes in every case; with no friends left, reportupdate hides
                    // the card.
                    mIsListWinOpen = false;
                    mHideAnimCount = 1f;
                    mOnAnimation = true;
                    HideListWindowObjects();
                    SetDetailViewActive(true);
                    reportupdate();
                }
                else
                {
                    listwinspr[24].PlayAnim(listobjA[24] + 1);
                }
            }
            else
            {
                listwinspr[24].PlayAnim(listobjA[24]);
            }
        }
    }

    /// <summary>
    /// Hides the confirmation dialog parts and its prompt, and returns listwindowfunc to normal
    /// list handling.
    /// </summary>
    private void CloseDeleteWindow()
    {
        listwinspr[22].gameObject.active = false;
        listwinspr[23].gameObject.active = false;
        listwinspr[24].gameObject.active = false;
        listwintext[15].gameObject.active = false;
        TestFontSprite.iOSFontHide(detailtext[7], true);
        onDeletewin = false;
    }

    /// <summary>
    /// Pulses the four cursor corners outward and back. The offset rises from 0 to 8 over 0.2 s and
    /// falls back over the next 0.2 s; at 0.3 s it is 8 × 0.1 / 0.2 = 4. Each corner moves
    /// diagonally away from the centre.
    /// </summary>
    private void cursoranim()
    {
        float offset;
        if (cursoranimcount >= 0.2f)
        {
            float rest = 0.2f - (cursoranimcount - 0.2f);
            offset = 8f * (rest / 0.2f);
        }
        else
        {
            offset = 8f * (cursoranimcount / 0.2f);
        }
        listwinspr[18].SetOffset(new Vector3(-offset, offset, 0f));
        listwinspr[19].SetOffset(new Vector3(offset, offset, 0f));
        listwinspr[20].SetOffset(new Vector3(-offset, -offset, 0f));
        listwinspr[21].SetOffset(new Vector3(offset, -offset, 0f));
        cursoranimcount += Time.deltaTime;
        if (cursoranimcount > 0.4f)
        {
            cursoranimcount -= 0.4f;
        }
    }

    /// <summary>
    /// Opens the help window. It starts the dim fade and places the ten parts from the hwin tables:
    /// the top button uses its English animation outside Japanese builds, and the middle frame is
    /// stretched 152 high. It fills the title, the comment and the two jump-plate captions, and
    /// HelpWindowUpdate then applies the current page.
    /// </summary>
    private void HelpWindowSet()
    {
        mIsHelpWinOpen = true;
        mHideAnimCount = 1f;
        mOnAnimation = true;
        for (int i = 0; i < 10; i++)
        {
            helpwin_spr[i].gameObject.active = true;
            helpwin_spr[i].transform.position = calcoffset(new Vector3(hwinx[i], hwiny[i], 13.98f + hwind[i]));
            if (i == 9 && !isJP)
            {
                helpwin_spr[i].PlayAnim(17);
            }
            else
            {
                helpwin_spr[i].PlayAnim(hwina[i]);
            }
            helpwin_spr[i].Hide(false);
            if (i == 7)
            {
                helpwin_spr[i].transform.localScale = new Vector3(1f, 152f, 1f);
            }
        }
        helpwintext[0].gameObject.active = true;
        helpwintext[0].Text = "[#000000]" + MENU_HELPMESS_.GetMessage(87);
        helpwintext[0].transform.position = calcoffset(new Vector3(128f, 22f + langtextofsy, 13.97f));
        helpwintext[0].Hide(false);
        helpwintext[2].gameObject.active = true;
        helpwintext[2].Text = "[#000000]" + MENU_HELPMESS_.GetMessage(90);
        helpwintext[2].transform.position = calcoffset(new Vector3(154f, 74f + langtextofsy, 13.97f));
        helpwintext[2].Hide(false);
        if (!isJP)
        {
            // Outside Japanese builds, the comment wraps at 692 layout units.
            helpwintext[2].maxWidth = 692f * mBaseScaleW;
        }
        for (int i = 0; i < jumppage.Length; i++)
        {
            helpwintext[3 + i].gameObject.active = true;
            helpwintext[3 + i].SetAnchor(SpriteText.Anchor_Pos.Upper_Center);
            helpwintext[3 + i].SetAlignment(SpriteText.Alignment_Type.Center);
            // Captions come from the title messages of the jump targets (88 and 89); a multi-line
            // title keeps only its first line.
            string title = MENU_HELPMESS_.GetMessage(87 + jumppage[i]);
            if (title.Replace("\n", string.Empty).Length != title.Length)
            {
                title = title.Split(new char[] { '\n' })[0];
            }
            helpwintext[3 + i].Text = "[#1C1C1C]" + title;
            helpwintext[3 + i].transform.position = calcoffset(new Vector3(hwinx[i + 4] + 183, hwiny[i + 4] + 33 - 8 + langtextofsy, 13.94f));
            helpwintext[3 + i].Hide(false);
        }
        HelpWindowUpdate();
    }

    /// <summary>
    /// Shows page helpPage: the title from message 87 + page with its line breaks removed, and the
    /// comment from message 90 + page. The comment must not be empty, and one that starts with '['
    /// already carries a colour tag, so it is used as it is. The jump plates and frame are visible
    /// only on page 0, and the arrow at a page limit plays its locked frame.
    /// </summary>
    private void HelpWindowUpdate()
    {
        helpwintext[0].Text = "[#000000]" + MENU_HELPMESS_.GetMessage(87 + helpPage).Replace("\n", string.Empty);
        string comment = MENU_HELPMESS_.GetMessage(90 + helpPage);
        if (comment[0] == '[')
        {
            helpwintext[2].Text = comment;
        }
        else
        {
            helpwintext[2].Text = "[#1C1C1C]" + comment;
        }
        bool topPage = helpPage == 0;
        for (int i = 0; i < jumppage.Length; i++)
        {
            helpwin_spr[4 + i].gameObject.active = topPage;
            helpwintext[3 + i].gameObject.active = topPage;
        }
        helpwin_spr[6].gameObject.active = topPage;
        helpwin_spr[7].gameObject.active = topPage;
        helpwin_spr[8].gameObject.active = topPage;
        if (helpPage == 0)
        {
            helpwin_spr[2].PlayAnim(1);
        }
        if (helpPage == 2)
        {
            helpwin_spr[3].PlayAnim(4);
        }
    }

    private void HelpWindowClose()
    {
        mIsHelpWinOpen = false;
        mHideAnimCount = 1f;
        mOnAnimation = true;
        for (int i = 0; i < 10; i++)
        {
            helpwin_spr[i].gameObject.active = false;
        }
        for (int i = 0; i < 5; i++)
        {
            helpwintext[i].gameObject.active = false;
        }
    }

    /// <summary>
    /// Help window buttons, using the same release pattern as buttonfunc: close; left and top above
    /// page 0; right below page 2; and on page 0 the jump plates, whose caption shifts 2 units
    /// while pressed.
    /// </summary>
    private void helpwindowfunc()
    {
        Rect closeRect = calctouchoffset(new Rect(760f, 16f, 92f, 52f));
        if (mUITouch.isClickRect(closeRect))
        {
            if (!mUITouch.isActiveRect(closeRect))
            {
                SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_windowclose);
                HelpWindowClose();
                mUITouch.ResetState();
            }
            else
            {
                helpwin_spr[1].PlayAnim(13);
            }
        }
        else
        {
            helpwin_spr[1].PlayAnim(12);
        }

        if (helpPage > 0)
        {
            Rect leftRect = calctouchoffset(new Rect(108f, 574f, 132f, 48f));
            if (mUITouch.isClickRect(leftRect))
            {
                if (!mUITouch.isActiveRect(leftRect))
                {
                    SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_pagechange);
                    helpPage--;
                    HelpWindowUpdate();
                    if (helpPage == 0)
                    {
                        helpwin_spr[2].PlayAnim(1);
                        helpwin_spr[9].PlayAnim(isJP ? 7 : 17);
                    }
                    else
                    {
                        helpwin_spr[2].PlayAnim(2);
                    }
                    mUITouch.ResetState();
                }
                else
                {
                    helpwin_spr[2].PlayAnim(3);
                }
            }
            else
            {
                helpwin_spr[2].PlayAnim(2);
            }

            Rect topRect = calctouchoffset(new Rect(604f, 16f, 140f, 52f));
            if (mUITouch.isClickRect(topRect))
            {
                if (!mUITouch.isActiveRect(topRect))
                {
                    SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_execute);
                    helpPage = 0;
                    HelpWindowUpdate();
                    helpwin_spr[2].PlayAnim(1);
                    helpwin_spr[9].PlayAnim(isJP ? 7 : 17);
                    mUITouch.ResetState();
                }
                else
                {
                    helpwin_spr[9].PlayAnim(isJP ? 9 : 19);
                }
            }
            else if (helpPage == 0)
            {
                // Reached when the left button took the page to 0 earlier in this frame.
                helpwin_spr[9].PlayAnim(isJP ? 7 : 17);
            }
            else
            {
                helpwin_spr[9].PlayAnim(isJP ? 8 : 18);
            }
        }

        if (helpPage < 2)
        {
            Rect rightRect = calctouchoffset(new Rect(720f, 574f, 132f, 48f));
            if (mUITouch.isClickRect(rightRect))
            {
                if (!mUITouch.isActiveRect(rightRect))
                {
                    SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_pagechange);
                    helpPage++;
                    HelpWindowUpdate();
                    if (helpPage == 2)
                    {
                        helpwin_spr[3].PlayAnim(4);
                    }
                    else
                    {
                        helpwin_spr[3].PlayAnim(5);
                    }
                    mUITouch.ResetState();
                }
                else
                {
                    helpwin_spr[3].PlayAnim(6);
                }
            }
            else
            {
                helpwin_spr[3].PlayAnim(5);
            }
        }

        if (helpPage == 0)
        {
            for (int i = 0; i < jumppage.Length; i++)
            {
                Rect pageRect = calctouchoffset(new Rect(hwinx[i + 4], hwiny[i + 4], 366f, 92f));
                if (mUITouch.isClickRect(pageRect))
                {
                    if (!mUITouch.isActiveRect(pageRect))
                    {
                        SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_execute);
                        helpPage = jumppage[i];
                        helpwin_spr[i + 4].PlayAnim(10);
                        HelpWindowUpdate();
                        mUITouch.ResetState();
                    }
                    else
                    {
                        helpwin_spr[i + 4].PlayAnim(11);
                        helpwintext[i + 3].transform.position = calcoffset(new Vector3(hwinx[i + 4] + 183 + 2, hwiny[i + 4] + 33 - 8 + 2 + langtextofsy, 13.94f));
                    }
                }
                else
                {
                    helpwin_spr[i + 4].PlayAnim(10);
                    helpwintext[i + 3].transform.position = calcoffset(new Vector3(hwinx[i + 4] + 183, hwiny[i + 4] + 33 - 8 + langtextofsy, 13.94f));
                }
            }
        }
    }

    /// <summary>
    /// Fades the grey plate through steps 1 to 8, taking alpha from fadeback while a window is open
    /// and from faderev after it closes. The step advances 240 per second, so at 60 fps it goes 1,
    /// 5, then clamps at 8, giving alpha 0.125, 0.625 and then 1. On finishing, the plate is hidden
    /// if no window is open and held at full alpha otherwise, and mOnAnimation is cleared so input
    /// resumes.
    /// </summary>
    private void HideAnimation()
    {
        if (mHideAnimCount >= 8f)
        {
            mHideAnimCount = 8f;
        }
        if (mHideAnimCount > 0f)
        {
            bool windowOpen = mIsHelpWinOpen || mIsListWinOpen;
            float alpha = windowOpen ? fadeback[(int)mHideAnimCount - 1] : faderev[(int)mHideAnimCount - 1];
            hide_spr.SetColor(new Color(0.5f, 0.5f, 0.5f, alpha));
            hide_spr.Hide(false);
            if (mHideAnimCount >= 8f)
            {
                if (!windowOpen)
                {
                    hide_spr.Hide(true);
                }
                else
                {
                    hide_spr.SetColor(new Color(0.5f, 0.5f, 0.5f, 1f));
                }
                mHideAnimCount = 0f;
                mOnAnimation = false;
            }
            else
            {
                mHideAnimCount += 240f * Time.deltaTime;
            }
        }
    }

    /// <summary>
    /// Bounces the drag hint arrows outward by up to 20 units through a 10-step table at 20 steps
    /// per second, one cycle per 0.5 s. The arrows are active only while the card is being dragged.
    /// </summary>
    private void touchiconanim()
    {
        int[] leftOffsets = new int[] { -4, -8, -12, -16, -20, -16, -12, -8, -4, 0 };
        int[] rightOffsets = new int[] { 4, 8, 12, 16, 20, 16, 12, 8, 4, 0 };
        lefttouch_spr.SetOffset(new Vector3(leftOffsets[(int)touchiconanimcount], 0f, 0f));
        righttouch_spr.SetOffset(new Vector3(rightOffsets[(int)touchiconanimcount], 0f, 0f));
        touchiconanimcount = (touchiconanimcount + 20f * Time.deltaTime) % 10f;
        lefttouch_spr.gameObject.active = mDetailDrugf;
        if (mDetailDrugf)
        {
            lefttouch_spr.Hide(false);
        }
        righttouch_spr.gameObject.active = mDetailDrugf;
        if (mDetailDrugf)
        {
            righttouch_spr.Hide(false);
        }
    }

    /// <summary>
    /// Converts a layout point (960×640, y down) to world space centred on the screen. On ordinary
    /// screens the scale is 1.5, so (480, 320) maps to (0, 0) and (0, 0) maps to (-720, 480). z
    /// passes through unchanged.
    /// </summary>
    private Vector3 calcoffset(Vector3 inpos)
    {
        return new Vector3(inpos.x * mBaseScaleW - mBasewidth / 2f, mBaseheight / 2f - mBaseOffsetY - inpos.y * mBaseScaleH, inpos.z);
    }

    /// <summary>
    /// Converts a layout rect for touch tests. When mYtouchscale is not 1, the rect shrinks about
    /// the centre (480, 320) by 0.9375 across and 0.8333 down, so the back button's x of 838
    /// becomes 815.6 and its width of 94 becomes 88.1.
    /// </summary>
    private Rect calctouchoffset(Rect inRect)
    {
        Rect result = new Rect();
        if (mYtouchscale == 1f)
        {
            result.x = inRect.x;
            result.y = inRect.y;
            result.width = inRect.width;
            result.height = inRect.height;
        }
        else
        {
            float scaleX = 0.9375f;
            float scaleY = 0.8333333f;
            result.x = (inRect.x - 480f) * scaleX + 480f;
            result.y = (inRect.y - 320f) * scaleY + 320f;
            result.width = inRect.width * scaleX;
            result.height = inRect.height * scaleY;
        }
        return result;
    }

    /// <summary>
    /// Single-axis versions of the calctouchoffset mapping; on the scaled path offsety(346) is
    /// 341.7.
    /// </summary>
    private float offsetx(float inx)
    {
        if (mYtouchscale == 1f)
        {
            return inx;
        }
        return (inx - 480f) * 0.9375f + 480f;
    }

    private float offsety(float iny)
    {
        if (mYtouchscale == 1f)
        {
            return iny;
        }
        return (iny - 320f) * 0.8333333f + 320f;
    }

    /// <summary>
    /// Runs when the fade-in ends: it enables input, resets the touch state and unregisters itself.
    /// </summary>
    private void FadeinDelegate()
    {
        mMainFlg = true;
        mUITouch.ResetState();
        Global.CameraFade.RemoveFadeEndFunction(new CameraFade.FadeEndDelegate(FadeinDelegate));
    }

    /// <summary>
    /// Runs when the exit fade ends: it destroys the MENU_SYSTEM_ and MENU_HELPMESS_ message sets,
    /// calls Global.ClearTargetFPS, loads the UI_Top scene and unregisters itself.
    /// </summary>
    private void FadeOutDelegate()
    {
        TextTerminate();
        Global.ClearTargetFPS();
        Utility.ChangeLoadLevel("UI_Top");
        Global.CameraFade.RemoveFadeEndFunction(new CameraFade.FadeEndDelegate(FadeOutDelegate));
    }

    /// <summary>
    /// Per-frame driver. Input goes to the main, help or list handler only after the fade-in and
    /// while no animation runs. Card drawing starts 0.1 s after Start and pauses while a window is
    /// open. An exit request starts a 0.2 s white fade and disables input. HideAnimation runs on
    /// every frame.
    /// </summary>
    private void Update()
    {
        if (mMainFlg)
        {
            mUITouch.Update();
            if (!mOnAnimation)
            {
                if (!mIsHelpWinOpen && !mIsListWinOpen)
                {
                    buttonfunc();
                    if (mFriendMax > 0)
                    {
                        detailfunc();
                    }
                }
                else if (mIsHelpWinOpen)
                {
                    helpwindowfunc();
                }
                else if (mIsListWinOpen)
                {
                    listwindowfunc();
                }
            }
        }
        if (mFriendMax > 0)
        {
            if (delaycount > 0f)
            {
                delaycount -= Time.deltaTime;
                if (delaycount <= 0f)
                {
                    delaycount = 0f;
                }
            }
            else if (!mIsHelpWinOpen && !mIsListWinOpen)
            {
                detaildraw();
            }
            if (!mIsHelpWinOpen && !mIsListWinOpen)
            {
                touchiconanim();
            }
        }
        if (mExitFlg)
        {
            Global.CameraFade.StartFade(new Color(1f, 1f, 1f, 1f), 0.2f, new CameraFade.FadeEndDelegate(FadeOutDelegate));
            mExitFlg = false;
            mMainFlg = false;
        }
        HideAnimation();
    }

    /// <summary>
    /// Rebuilds mFriendIndex by insertion sort, newest exchange first (by exchangeDate, then
    /// exchangeTime). Slots are scanned from 98 down, and an equal timestamp is placed after the
    /// existing entries, so ties keep higher slots first; dates A &lt; B &lt; C give the order C,
    /// B, A. The current friend becomes position 0, before wraps to the last entry, and next is
    /// position 1, or the same friend when there is only one.
    /// </summary>
    private void makefriendlist()
    {
        mFriendNo = -1;
        mFriendNext = -1;
        mFriendBefore = -1;
        mFriendMax = 0;
        MiscParam.ExchangeData[] friends = MiscParam.GetMiscParam.friendData;
        for (int index = 98; index >= 0; index--)
        {
            if (friends[index].uniqueID != string.Empty)
            {
                int pos = mFriendMax - 1;
                bool placed = false;
                while (pos >= 0 && !placed)
                {
                    MiscParam.ExchangeData listed = friends[mFriendIndex[pos]];
                    if (listed.exchangeDate < friends[index].exchangeDate || listed.exchangeDate == friends[index].exchangeDate && listed.exchangeTime < friends[index].exchangeTime)
                    {
                        mFriendIndex[pos + 1] = mFriendIndex[pos];
                        pos--;
                    }
                    else
                    {
                        placed = true;
                    }
                }
                mFriendIndex[pos + 1] = index;
                mFriendMax++;
            }
        }
        if (mFriendMax > 0)
        {
            mFriendPage = 1;
            mFriendNo = mFriendIndex[0];
            mFriendBefore = mFriendIndex[mFriendMax - 1];
            if (mFriendMax == 1)
            {
                mFriendNext = mFriendIndex[0];
            }
            else
            {
                mFriendNext = mFriendIndex[1];
            }
        }
    }

    /// <summary>
    /// Clones the Japanese or the non-Japanese text template according to the global language.
    /// </summary>
    private SpriteText getInstantiate()
    {
        if (Global.LanguageType == Global.eLanguageType.JA)
        {
            return Object.Instantiate(textbase) as SpriteText;
        }
        return Object.Instantiate(textbaseE) as SpriteText;
    }

    private void Awake()
    {
        Global.SetTargetFPS();
    }

    /// <summary>
    /// Instantiates a sprite on the shared camera, places it, starts an animation and sets its
    /// initial visibility.
    /// </summary>
    private PackedSprite CreateUISprite(PackedSprite source, Vector3 position, int anim, bool hide)
    {
        PackedSprite sprite = PackedSprite.Instantiate(source);
        sprite.CalcCamera = CalcCamera.GetCamera;
        sprite.transform.position = position;
        sprite.PlayAnim(anim);
        sprite.Hide(hide);
        return sprite;
    }

    /// <summary>
    /// Creates a card text: the page counter is centred, and the date texts are right-aligned.
    /// </summary>
    private SpriteText CreateDetailText(bool centered)
    {
        SpriteText text = getInstantiate();
        text.CalcCamera = CalcCamera.GetCamera;
        text.SetCharacterSize(textsize);
        if (centered)
        {
            text.SetAnchor(SpriteText.Anchor_Pos.Upper_Center);
            text.SetAlignment(SpriteText.Alignment_Type.Center);
        }
        else
        {
            text.SetAnchor(SpriteText.Anchor_Pos.Upper_Right);
            text.SetAlignment(SpriteText.Alignment_Type.Right);
        }
        text.Hide(false);
        return text;
    }

    /// <summary>
    /// Creates the seven parts of one badge slot: the number, the badge (1.75× scale, upper-left
    /// anchor), the level plate, the star, the level text, the sub mark and the bar.
    /// </summary>
    private void CreateBadgeSlot(int slot, PackedSprite friendSource, PackedSprite badgeSource, PackedSprite badgePartsSource, PackedSprite[] nums, PackedSprite[] lvs, PackedSprite[] badges, PackedSprite[] stars, SpriteText[] lvTexts, PackedSprite[] subs, PackedSprite[] bps)
    {
        nums[slot] = PackedSprite.Instantiate(badgePartsSource);
        nums[slot].CalcCamera = CalcCamera.GetCamera;
        badges[slot] = PackedSprite.Instantiate(badgeSource);
        badges[slot].CalcCamera = CalcCamera.GetCamera;
        badges[slot].Anchor = SpriteRoot.ANCHOR_METHOD.UPPER_LEFT;
        badges[slot].pixelPerfect = true;
        badges[slot].transform.localScale = new Vector3(1.75f, 1.75f, 1f);
        lvs[slot] = PackedSprite.Instantiate(badgePartsSource);
        lvs[slot].CalcCamera = CalcCamera.GetCamera;
        lvs[slot].PlayAnim(isJP ? 16 : 25);
        stars[slot] = PackedSprite.Instantiate(friendSource);
        stars[slot].CalcCamera = CalcCamera.GetCamera;
        stars[slot].PlayAnim(21);
        lvTexts[slot] = getInstantiate();
        lvTexts[slot].SetCharacterSize(textsize);
        lvTexts[slot].SetAnchor(SpriteText.Anchor_Pos.Upper_Right);
        lvTexts[slot].SetAlignment(SpriteText.Alignment_Type.Right);
        subs[slot] = PackedSprite.Instantiate(badgePartsSource);
        subs[slot].CalcCamera = CalcCamera.GetCamera;
        bps[slot] = PackedSprite.Instantiate(badgePartsSource);
        bps[slot].CalcCamera = CalcCamera.GetCamera;
        bps[slot].PlayAnim(8);
    }

    /// <summary>
    /// Sets up one friend's badge slots at Start, with every part hidden until detaildraw shows the
    /// deck side; detaildraw overwrites the positions set here. The contents follow
    /// UpdateBadgeSet's rules. localizedSub selects the English sub mark for badgeSub 1, and
    /// lvTextOfsY shifts the level text.
    /// </summary>
    private void PlaceBadgeSet(MiscParam.ExchangeData data, int deck, bool localizedSub, float lvTextOfsY, PackedSprite[] nums, PackedSprite[] lvs, PackedSprite[] badges, PackedSprite[] stars, SpriteText[] lvTexts, PackedSprite[] subs, PackedSprite[] bps)
    {
        for (int slot = 0; slot < 6 - data.badgeCoverNum; slot++)
        {
            nums[slot].PlayAnim(isJP ? badgenumanim[slot] : badgenumanimE[slot]);
            nums[slot].transform.position = calcoffset(new Vector3(188 + 116 * slot + deckxofs, 410f, 18.95f));
            nums[slot].Hide(true);
            lvs[slot].transform.position = calcoffset(new Vector3(230 + 116 * slot + deckxofs, 486f, 18.95f));
            lvs[slot].Hide(true);
            if (data.badgeID[slot] != 65535)
            {
                badges[slot].PlayAnim(data.badgeID[slot]);
                badges[slot].transform.position = calcoffset(new Vector3(186 + 116 * slot + deckxofs, 406f, 18.97f));
                if (data.badgeLV[slot] == -1)
                {
                    stars[slot].transform.position = calcoffset(new Vector3(220 + 116 * slot + 42 + deckxofs, 488f, 18.94f));
                    stars[slot].Hide(true);
                    lvTexts[slot].gameObject.active = false;
                    bps[slot].SetColor(Col_Orange);
                }
                else
                {
                    stars[slot].gameObject.active = false;
                    lvTexts[slot].Text = "[#FFFFFF]" + data.badgeLV[slot].ToString();
                    lvTexts[slot].transform.position = calcoffset(new Vector3(210 + 116 * slot + 70 + deckxofs, 480f + lvTextOfsY, 18.94f));
                    lvTexts[slot].Hide(true);
                    bps[slot].SetColor(Col_White);
                }
                if (data.badgeSub[slot] == 1)
                {
                    subs[slot].PlayAnim(isJP || !localizedSub ? 17 : 26);
                    subs[slot].transform.position = calcoffset(new Vector3(234 + 116 * slot + deckxofs, 406f, 18.94f));
                    subs[slot].Hide(true);
                }
                else if (data.badgeSub[slot] == 2)
                {
                    subs[slot].PlayAnim(isJP ? 18 : 27);
                    subs[slot].transform.position = calcoffset(new Vector3(234 + 116 * slot + deckxofs, 406f, 18.94f));
                    subs[slot].Hide(true);
                }
                else
                {
                    subs[slot].gameObject.active = false;
                }
                bps[slot].transform.position = calcoffset(new Vector3(194 + 116 * slot + deckxofs, 520f, 18.94f));
                bps[slot].transform.localScale = new Vector3(data.bpScale[slot], 1f, 1f);
                bps[slot].Hide(true);
            }
            else
            {
                DeactivateBadgeSlot(slot, lvs, badges, stars, lvTexts, subs, bps);
            }
            badges[slot].Hide(true);
        }
        for (int slot = 6 - data.badgeCoverNum; slot < 6; slot++)
        {
            nums[slot].PlayAnim(bdgcover[deck]);
            nums[slot].transform.position = calcoffset(new Vector3(186 + 116 * slot + deckxofs, 414f, 18.95f));
            nums[slot].Hide(true);
            DeactivateBadgeSlot(slot, lvs, badges, stars, lvTexts, subs, bps);
        }
    }

    /// <summary>
    /// Builds the screen. Screens taller than 3:2 get a 28-point comment font instead of 32. The
    /// iPad path (mYtouchscale 1.125) narrows the world width to 1280, maps the layout height to
    /// 853.3 world units with a 53.3-unit vertical offset, and sets the debug camera's orthographic
    /// size. makefriendlist runs before the card objects are built, because they read mFriendNo.
    /// With no friends, the rank, deck, badge and character objects are not created and the list
    /// button is turned off.
    /// </summary>
    private void Start()
    {
        float aspect = (float)Screen.height / (float)Screen.width;
        int commentFontSize = 32;
        if (aspect > 0.6666667f)
        {
            commentFontSize = 28;
        }
        // Three groups of three native text objects: two name slots at size 32 and a comment slot
        // at the aspect-dependent size.
        for (int group = 0; group < 3; group++)
        {
            detailtext[group * 3] = TestFontSprite.iOSFontInit(32);
            detailtext[1 + group * 3] = TestFontSprite.iOSFontInit(32);
            detailtext[2 + group * 3] = TestFontSprite.iOSFontInit(commentFontSize);
        }
        // Card drawing waits 0.1 s, so the first frames skip detaildraw.
        delaycount = 0.1f;
        mUITouch.Start();
        mUITouch.SetFlicLimitY(70f);
        isiPad = false;
        if (CalcCamera.IsNeedIPadScreenProccess())
        {
            mYtouchscale = 1.125f;
            mBasewidth = 1440f / mYtouchscale;
            mBaseheight = 960f;
            mBaseScaleW = mBasewidth / 960f;
            mBaseScaleH = mBaseheight / 640f / mYtouchscale;
            mBaseOffsetY = (960f - 960f / mYtouchscale) / 2f;
            textsize = 42.5f;
            isiPad = true;
        }
        else
        {
            mYtouchscale = 1f;
            mBasewidth = 1440f;
            mBaseheight = 960f;
            mBaseScaleW = mBasewidth / 960f;
            mBaseScaleH = mBaseheight / 640f;
            mBaseOffsetY = 0f;
        }
        isJP = Global.LanguageType == Global.eLanguageType.JA;
        langtextofsy = jpofsy;
        if (!isJP)
        {
            if (CalcCamera.IsNeedIPadScreenProccess())
            {
                textsize = 33.75f;
            }
            else
            {
                textsize = 38f;
            }
            langtextofsy = enofsy;
        }
        if (mYtouchscale != 1f)
        {
            GameObject debugCameraObject = GameObject.Find("DebugCamera");
            Camera debugCamera = debugCameraObject.GetComponent("Camera") as Camera;
            debugCamera.orthographicSize = 512f;
        }

        PackedSprite friendSource = PackedSprite.LoadFromResource("prefabs/UI/UI_Friend/UI_Friend");
        PackedSprite badgeSource = PackedSprite.LoadFromResource("Prefabs/Bay/Bay_Badge");
        PackedSprite resultSource = PackedSprite.LoadFromResource("Prefabs/UI/UI_Result/UI_Result");
        PackedSprite badgePartsSource = PackedSprite.LoadFromResource(badgepartsstr);

        bg_spr = PackedSprite.Instantiate(PackedSprite.LoadFromResource(isJP ? basestr : basestrE));
        bg_spr.CalcCamera = CalcCamera.GetCamera;
        bg_spr.anchor = SpriteRoot.ANCHOR_METHOD.TEXTURE_OFFSET;
        bg_spr.transform.position = new Vector3(0f, 0f, mainframe_distance);
        bg_spr.PlayAnim(0);
        bg_spr.Hide(false);
        bg_back_spr = CreateUISprite(friendSource, calcoffset(new Vector3(0f, 346f, base_distance)), 0, false);
        backbtnspr = CreateUISprite(friendSource, calcoffset(new Vector3(838f, 4f, onframe_distance)), 17, false);
        helpbtnspr = CreateUISprite(friendSource, calcoffset(new Vector3(728f, 4f, onframe_distance)), isJP ? 19 : 50, false);
        listbtnspr = CreateUISprite(friendSource, calcoffset(new Vector3(418f, 4f, onframe_distance)), 26, false);
        combtnspr = CreateUISprite(friendSource, calcoffset(new Vector3(606f, 290f, onframe_distance)), isJP ? 2 : 46, false);
        deckbtnspr = CreateUISprite(friendSource, calcoffset(new Vector3(782f, 290f, onframe_distance)), isJP ? 4 : 48, false);
        leftbtn_spr = CreateUISprite(friendSource, calcoffset(new Vector3(0f, 592f, onframe_distance)), 13, false);
        rightbtn_spr = CreateUISprite(friendSource, calcoffset(new Vector3(828f, 592f, onframe_distance)), 15, false);
        for (int i = 0; i < 2; i++)
        {
            // Both window backgrounds start at the resting card position; detaildraw moves them.
            detail_win_spr[i] = CreateUISprite(friendSource, calcoffset(new Vector3(-6f, 346f, maskeditem_distance)), isJP ? 1 : 43, false);
        }
        lefttouch_spr = CreateUISprite(friendSource, calcoffset(new Vector3(64f, 432f, floating_distance)), 22, true);
        lefttouch_spr.gameObject.active = false;
        righttouch_spr = CreateUISprite(friendSource, calcoffset(new Vector3(850f, 432f, floating_distance)), 23, true);
        righttouch_spr.gameObject.active = false;
        for (int i = 0; i < 2; i++)
        {
            // Tweet icons for all three friends are created at the same start position; detaildraw
            // places them by card offset.
            Vector3 tweetPosition = calcoffset(new Vector3(698 + i * 960, 372f, 14.99f));
            tweet_spr[i] = CreateUISprite(friendSource, tweetPosition, 6, true);
            tweet_spr2[i] = CreateUISprite(friendSource, tweetPosition, 6, true);
            tweet_spr3[i] = CreateUISprite(friendSource, tweetPosition, 6, true);
        }

        PackedSprite scrollBarSource = PackedSprite.LoadFromResource("prefabs/UI/UI_Friend/FriendScrollBar");
        scrbar_spr = PackedSprite.Instantiate(scrollBarSource);
        scrbar_spr.CalcCamera = CalcCamera.GetCamera;
        scrbar_spr.PlayAnim(1);
        scrbar_spr.gameObject.active = false;
        scrtop_spr = PackedSprite.Instantiate(scrollBarSource);
        scrtop_spr.CalcCamera = CalcCamera.GetCamera;
        scrtop_spr.PlayAnim(0);
        scrtop_spr.gameObject.active = false;
        scrbtm_spr = PackedSprite.Instantiate(scrollBarSource);
        scrbtm_spr.CalcCamera = CalcCamera.GetCamera;
        scrbtm_spr.PlayAnim(2);
        scrbtm_spr.gameObject.active = false;

        makefriendlist();

        for (int i = 0; i < 9; i++)
        {
            rank_text[i] = getInstantiate();
            rank_text[i].CalcCamera = CalcCamera.GetCamera;
            rank_text[i].SetCharacterSize(textsize);
            if (i == 0)
            {
                rank_text[i].SetAnchor(SpriteText.Anchor_Pos.Upper_Center);
                rank_text[i].SetAlignment(SpriteText.Alignment_Type.Center);
            }
            else
            {
                rank_text[i].SetAnchor(SpriteText.Anchor_Pos.Upper_Right);
                rank_text[i].SetAlignment(SpriteText.Alignment_Type.Right);
            }
            rank_text[i].transform.position = calcoffset(new Vector3(textposx[i], textposy[i] + langtextofsy, onframe_distance));
            rank_text[i].Hide(false);
        }
        for (int i = 0; i < 2; i++)
        {
            detail_text[i] = CreateDetailText(i == 1);
            if (i == 0)
            {
                detail_text2[i] = CreateDetailText(false);
                detail_text3[i] = CreateDetailText(false);
            }
        }

        if (mFriendNo >= 0)
        {
            MiscParam.ExchangeData current = MiscParam.GetMiscParam.friendData[mFriendNo];
            MiscParam.ExchangeData next = MiscParam.GetMiscParam.friendData[mFriendNext];
            MiscParam.ExchangeData before = MiscParam.GetMiscParam.friendData[mFriendBefore];
            for (int rank = 0; rank < 6; rank++)
            {
                rank_spr[rank] = PackedSprite.Instantiate(friendSource);
                rank_spr[rank].CalcCamera = CalcCamera.GetCamera;
                rank_spr[rank].transform.position = calcoffset(new Vector3(rankposx[rank], rankposy[rank], onframe_distance));
                rank_spr[rank].Hide(false);
                SetRankDisplay(rank, current, false);
            }
            detail_text[1].transform.position = calcoffset(new Vector3(480f, 596f + langtextofsy, 14.9f));
            detail_text[1].Text = "[#1C1C1C]" + mFriendPage.ToString() + "/" + mFriendMax.ToString();
            SetTweetActive(tweet_spr, current.isTwitter);
            SetTweetActive(tweet_spr2, next.isTwitter);
            SetTweetActive(tweet_spr3, before.isTwitter);
            detail_text[0].Text = "[#1C1C1C]" + MakeDateString(current.exchangeDate, current.exchangeTime);
            detail_text2[0].Text = "[#1C1C1C]" + MakeDateString(next.exchangeDate, next.exchangeTime);
            detail_text3[0].Text = "[#1C1C1C]" + MakeDateString(before.exchangeDate, before.exchangeTime);
            detail_text[0].transform.position = calcoffset(new Vector3(894f, 538f + langtextofsy, 18.99f));
            detail_text2[0].transform.position = calcoffset(new Vector3(1854f, 538f + langtextofsy, 18.99f));
            detail_text3[0].transform.position = calcoffset(new Vector3(-66f, 538f + langtextofsy, 18.99f));
            ushort currentDeck = current.equipDeck;
            ushort nextDeck = next.equipDeck;
            ushort beforeDeck = before.equipDeck;
            Vector3 deckFrontPosition = calcoffset(new Vector3(976f, 420f, 18.96f));
            Vector3 deckBackPosition = calcoffset(new Vector3(976f, 420f, 18.99f));
            deck_f_spr = CreateUISprite(resultSource, deckFrontPosition, platef[currentDeck], false);
            deck_b_spr = CreateUISprite(badgePartsSource, deckBackPosition, plateb[currentDeck], false);
            deck_f_spr2 = CreateUISprite(resultSource, deckFrontPosition, platef[nextDeck], false);
            deck_b_spr2 = CreateUISprite(badgePartsSource, deckBackPosition, plateb[nextDeck], false);
            deck_f_spr3 = CreateUISprite(resultSource, deckFrontPosition, platef[beforeDeck], false);
            deck_b_spr3 = CreateUISprite(badgePartsSource, deckBackPosition, plateb[beforeDeck], false);
            for (int slot = 0; slot < 6; slot++)
            {
                CreateBadgeSlot(slot, friendSource, badgeSource, badgePartsSource, badgenum_spr, badgelv_spr, badge_spr, badgestar_spr, badgelvtext, badgesub_spr, badgebp_spr);
                CreateBadgeSlot(slot, friendSource, badgeSource, badgePartsSource, badgenum_spr2, badgelv_spr2, badge_spr2, badgestar_spr2, badgelvtext2, badgesub_spr2, badgebp_spr2);
                CreateBadgeSlot(slot, friendSource, badgeSource, badgePartsSource, badgenum_spr3, badgelv_spr3, badge_spr3, badgestar_spr3, badgelvtext3, badgesub_spr3, badgebp_spr3);
            }
            // The next and previous sets use the English sub mark for badgeSub 1, and only the
            // next set shifts its level text by langtextofsy.
            PlaceBadgeSet(current, currentDeck, false, 0f, badgenum_spr, badgelv_spr, badge_spr, badgestar_spr, badgelvtext, badgesub_spr, badgebp_spr);
            PlaceBadgeSet(next, nextDeck, true, langtextofsy, badgenum_spr2, badgelv_spr2, badge_spr2, badgestar_spr2, badgelvtext2, badgesub_spr2, badgebp_spr2);
            PlaceBadgeSet(before, beforeDeck, true, 0f, badgenum_spr3, badgelv_spr3, badge_spr3, badgestar_spr3, badgelvtext3, badgesub_spr3, badgebp_spr3);
            LoadCharaSprite(0, current);
            LoadCharaSprite(1, next);
            LoadCharaSprite(2, before);
        }
        else
        {
            listbtnspr.gameObject.active = false;
        }

        // The dim plate covers the screen at z 14.85, between the card and the list window, and
        // starts hidden.
        hide_spr = PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/UI/UI_Item/UI_Plate"));
        hide_spr.CalcCamera = CalcCamera.GetCamera;
        hide_spr.anchor = SpriteRoot.ANCHOR_METHOD.TEXTURE_OFFSET;
        hide_spr.transform.localScale = new Vector3(85.375f, 96.0625f, 1f);
        hide_spr.transform.position = new Vector3(0f, 0f, 14.85f);
        hide_spr.PlayAnim(20);
        hide_spr.SetColor(new Color(0.5f, 0.5f, 0.5f, 1f));
        hide_spr.Hide(true);
        for (int i = 0; i < 10; i++)
        {
            helpwin_spr[i] = PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/UI/UI_Mingle/UI_MingleHelp"));
            helpwin_spr[i].CalcCamera = CalcCamera.GetCamera;
            helpwin_spr[i].gameObject.active = false;
        }
        for (int i = 0; i < 5; i++)
        {
            helpwintext[i] = getInstantiate();
            helpwintext[i].CalcCamera = CalcCamera.GetCamera;
            helpwintext[i].SetCharacterSize(textsize);
            helpwintext[i].gameObject.active = false;
        }
        // List object 22, the delete dialog, comes from the message window prefab; all the others
        // come from the friend sprite sheet.
        for (int i = 0; i < 25; i++)
        {
            if (i == 22)
            {
                listwinspr[i] = PackedSprite.Instantiate(PackedSprite.LoadFromResource(meswin));
            }
            else
            {
                listwinspr[i] = PackedSprite.Instantiate(friendSource);
            }
            listwinspr[i].CalcCamera = CalcCamera.GetCamera;
            listwinspr[i].PlayAnim(listobjA[i]);
            listwinspr[i].Hide(false);
            listwinspr[i].gameObject.active = false;
            listwinspr[i].bleedCompensation = new Vector2(0.5f, 0.5f);
        }
        for (int i = 0; i < 16; i++)
        {
            listwintext[i] = getInstantiate();
            listwintext[i].CalcCamera = CalcCamera.GetCamera;
            listwintext[i].SetCharacterSize(textsize);
            listwintext[i].Hide(false);
            listwintext[i].gameObject.active = false;
        }
        // The fade-in callback enables input; until then Update only draws.
        Global.CameraFade.StartFade(new Color(1f, 1f, 1f, 0f), 0.2f, new CameraFade.FadeEndDelegate(FadeinDelegate));
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Destroys the MENU_SYSTEM_ and MENU_HELPMESS_ message sets before the scene changes.
    /// </summary>
    private void TextTerminate()
    {
        MENU_SYSTEM_.Destroy();
        MENU_HELPMESS_.Destroy();
    }

    /// <summary>
    /// Animation numbers of the help window sprite sheet, matching the raw numbers used in
    /// helpwindowfunc.
    /// </summary>
    private enum ANIMHLP_
    {
        HelpBase = 0,
        HelpLeftLck = 1,
        HelpLeftOff = 2,
        HelpLeftOn = 3,
        HelpRightLck = 4,
        HelpRightOff = 5,
        HelpRightOn = 6,
        HelpTopLck = 7,
        HelpTopOff = 8,
        HelpTopOn = 9,
        HelpPlateOff = 10,
        HelpPlateOn = 11,
        HelpCloseOff = 12,
        HelpCloseOn = 13,
        HelpWinBtm = 14,
        HelpWinMid = 15,
        HelpWinTop = 16,
        HelpTopLckE = 17,
        HelpTopOffE = 18,
        HelpTopOnE = 19,
    }

    /// <summary>
    /// Animation numbers of the friend sprite sheet, matching the raw numbers passed to PlayAnim
    /// for buttons, grade icons and list parts.
    /// </summary>
    private enum ANIM_
    {
        BaseB = 0,
        WinDetail = 1,
        CmtOff = 2,
        CmtOn = 3,
        DeckOff = 4,
        DeckOn = 5,
        IcoTwit = 6,
        ComRankA = 7,
        ComRankB = 8,
        ComRankC = 9,
        ComRankD = 10,
        ComRankE = 11,
        ComRankS = 12,
        LeftOff = 13,
        LeftOn = 14,
        RightOff = 15,
        RightOn = 16,
        ComBackOff = 17,
        ComBackOn = 18,
        ComHelpOff = 19,
        ComHelpOn = 20,
        Star = 21,
        ComLeftTouch = 22,
        ComRightTouch = 23,
        HelpCloseOff = 24,
        HelpCloseOn = 25,
        FriListOff = 26,
        FriListOn = 27,
        ListBaseF = 28,
        ListBaseB = 29,
        ListPlate = 30,
        ListCur00 = 31,
        ListCur01 = 32,
        ListCur02 = 33,
        ListCur03 = 34,
        ListDelOff = 35,
        ListDelOn = 36,
        CancelOff = 37,
        CancelOn = 38,
        OkOff = 39,
        OkOn = 40,
        ListDelOffE = 41,
        ListDelOnE = 42,
        WinDetailE = 43,
        CancelOffE = 44,
        CancelOnE = 45,
        CmtOffE = 46,
        CmtOnE = 47,
        DeckOffE = 48,
        DeckOnE = 49,
        ComHelpOffE = 50,
        ComHelpOnE = 51,
        OkOffE = 52,
        OkOnE = 53,
        ComRankAE = 54,
        ComRankBE = 55,
        ComRankCE = 56,
        ComRankDE = 57,
        ComRankEE = 58,
        ComRankSE = 59,
        ComScrollbar0 = 60,
        ComScrollbar1 = 61,
        ComScrollbar2 = 62,
    }

    /// <summary>
    /// Animation numbers of the badge parts sheet: deck backs 0–3, covers 4–7, the bar at 8, then
    /// the slot numbers, level plate and sub marks, with English variants from 19.
    /// </summary>
    public enum BadgeParts_
    {
        DeckAB = 0,
        DeckBB = 1,
        DeckCB = 2,
        DeckDB = 3,
        CoverA = 4,
        CoverB = 5,
        CoverC = 6,
        CoverD = 7,
        BarS = 8,
        BaseBarS = 9,
        Count1 = 10,
        Count2 = 11,
        Count3 = 12,
        Count4 = 13,
        Count5 = 14,
        Count6 = 15,
        PlateLV = 16,
        Sub = 17,
        Alw = 18,
        Count1E = 19,
        Count2E = 20,
        Count3E = 21,
        Count4E = 22,
        Count5E = 23,
        Count6E = 24,
        PlateLVE = 25,
        SubE = 26,
        AlwE = 27,
    }

    private enum DTS_
    {
        Name1 = 0,
        Name2 = 1,
        Comment = 2,
        Page = 3,
    }

    private enum DT_
    {
        Name1 = 0,
        Page = 1,
    }

    /// <summary>
    /// Index names for helpwin_spr, in the same order as the hwin tables.
    /// </summary>
    private enum HELPOBJ_
    {
        WINDOW = 0,
        CLOSEBTN = 1,
        LEFTBTN = 2,
        RIGHTBTN = 3,
        PAGEBTN2 = 4,
        PAGEBTN3 = 5,
        FRAMETOP = 6,
        FRAMEMID = 7,
        FRAMEBTM = 8,
        TOPBTN = 9,
        MAX = 10,
    }

    private enum HELPTEXT_
    {
        TITLE = 0,
        PAGE = 1,
        COMMNENT = 2,
        BTN2TITLE = 3,
        BTN3TITLE = 4,
        MAX = 5,
    }

    /// <summary>
    /// Index names for listwinspr and the listobj tables: 4–10 are the row plates, 11–17 the row
    /// tweet icons, 18–21 the cursor corners, and 22–24 the delete dialog.
    /// </summary>
    private enum LISTOBJ_
    {
        WINDOWB = 0,
        WINDOWF = 1,
        CLOSEBTN = 2,
        DELETEBTN = 3,
        PLATE00 = 4,
        PLATE01 = 5,
        PLATE02 = 6,
        PLATE03 = 7,
        PLATE04 = 8,
        PLATE05 = 9,
        PLATE06 = 10,
        TWET00 = 11,
        TWET01 = 12,
        TWET02 = 13,
        TWET03 = 14,
        TWET04 = 15,
        TWET05 = 16,
        TWET06 = 17,
        CURSOR00 = 18,
        CURSOR01 = 19,
        CURSOR02 = 20,
        CURSOR03 = 21,
        DELWIN = 22,
        CANCELBTN = 23,
        OKBTN = 24,
        MAX = 25,
    }

    /// <summary>
    /// Index names for listwintext: 1–7 are the row numbers, 8–14 the row dates, and 15 the delete
    /// dialog title.
    /// </summary>
    private enum LISTTEXT_
    {
        TITLE = 0,
        NUM00 = 1,
        NUM01 = 2,
        NUM02 = 3,
        NUM03 = 4,
        NUM04 = 5,
        NUM05 = 6,
        NUM06 = 7,
        DATE00 = 8,
        DATE01 = 9,
        DATE02 = 10,
        DATE03 = 11,
        DATE04 = 12,
        DATE05 = 13,
        DATE06 = 14,
        DELTITLE = 15,
        MAX = 16,
    }
}
