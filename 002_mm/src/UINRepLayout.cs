/*
 * Holds the constants, sprite and text references, and the scroll, drag and animation state of a
 * MonoBehaviour screen that shows a grid of seals, a detail panel and a help window. Seal slots
 * sit on a grid of four columns, with two rows beyond five, and each per-slot array is sized from
 * that grid. The prefab path table has 96 entries, matching GRP_SEAL_MAX and the length of
 * s_NrepGlbPrm. The help window's positions and values sit in four parallel nine-entry tables.
 */
using UnityEngine;
using ICSharpCode.SharpZipLib.Zip;

public partial class UINRepLayout : MonoBehaviour
{
    /// <summary>
    /// Two vertical text offsets, 4 and 0; the static langtextofsy and the isJP flag sit beside
    /// them in the state fields.
    /// </summary>
    private const float enofsy = 4f;
    private const float jpofsy = 0f;

    /// <summary>
    /// Seven depth values that step down by one from 20 to 14, so each named layer gets its own
    /// depth and no two coincide.
    /// </summary>
    private const float base_distance = 20f;
    private const float maskeditem_distance = 19f;
    private const float frame_distance = 18f;
    private const float item_distance = 17f;
    private const float mainframe_distance = 16f;
    private const float onframe_distance = 15f;
    private const float floating_distance = 14f;

    /// <summary>
    /// The seal grid is xcol columns wide and ycol rows tall, and the row arrays below add two more
    /// rows.
    /// </summary>
    private const int xcol = 4;
    private const int ycol = 5;
    /// <summary>
    /// 4 * (5 + 2) = 28 slots, which sizes item_spr, itembase_spr and Seal_isDisp.
    /// </summary>
    private const int itemmax = xcol * (ycol + 2);
    private const int GRP_SEAL_MAX = 96;

    /// <summary>
    /// One bit per difficulty (1, 2, 4, 8), so all four fit in one ushort drop mask, and each bit
    /// has a matching slot in the four-entry rate and item arrays of NREPGBLPRM.
    /// </summary>
    private const ushort NREPGLB_DRP_EASY = 0x00000001;
    private const ushort NREPGLB_DRP_NORM = 0x00000002;
    private const ushort NREPGLB_DRP_HARD = 0x00000004;
    private const ushort NREPGLB_DRP_ULTI = 0x00000008;

    public const int HELP_PAGE_MAX = 4;

    public const int NREPHELPPAGE_MIN = 1;
    public const int NREPHELPPAGE_MAX = 5;

    /// <summary>
    /// Bounds 0 and 200 for a value on this screen, inclusive at both ends.
    /// </summary>
    private const int NREPREG_MIN = 0;
    private const int NREPREG_MAX = 200;

    /// <summary>
    /// Steps between grid slots: 96 across and 136 down, measured from the top-left slot at (562,
    /// -48).
    /// </summary>
    private const int xbaund = 96;
    private const int ybound = 136;
    private const int xtop = 562;
    private const int ytop = -48;

    /// <summary>
    /// Size of one seal, 90 by 130. It is 6 smaller than the 96 column step and the 136 row step,
    /// which leaves a gap between neighbours.
    /// </summary>
    private const int seal_w = 90;
    private const int seal_h = 130;

    private bool mMainFlg;
    private bool mExitFlg;

    private bool mOnAnimation;
    private bool mIsHelpWinOpen;
    private bool isJP;

#region State

    /// <summary>
    /// Static, so one value is shared by every instance of this screen.
    /// </summary>
    private static float langtextofsy;

    private float mItemListTop;
    private bool mItemslideover;

    /// <summary>
    /// Drag state of the seal list: a drag flag, the current Y offset, the drag offset, a saved top
    /// position and a scroll direction.
    /// </summary>
    private bool mItemListDrugf;
    private float mItemListYofs;
    private float mItemListDrugOfs;
    private float mItemListTopBack;
    private int mScrollDir;

    /// <summary>
    /// Same kind of drag state for the detail panel, along X, with the page shown from
    /// detailpage_spr's two sprites.
    /// </summary>
    private int mDetailAnimDir;
    private bool mDetailDrugf;
    private float mDetailXofs;
    private float mDetailDrugOfs;
    private int mDetailActivePage;

    private float touchiconanimcount;
    public float mHideAnimCount;

#endregion

#region Layout

    private float mBasewidth;
    private float mBaseheight;
    private float mBaseScaleW;
    private float mBaseScaleH;
    private float mItemBaseScaleW;
    private float mItemBaseScaleH;
    private float mBaseOffsetY;

    private float mYtouchscale;

    private bool isButtonTouching;
    private float cursoranimcount;
    private PackedSprite basef_spr;
    private PackedSprite backbtn_spr;
    private PackedSprite dropratebtn_spr;
    private PackedSprite defaultbtn_spr;
    private PackedSprite arrow_l_spr;
    private PackedSprite arrow_r_spr;
    private PackedSprite detail_ind_spr;
    private PackedSprite itemplate_spr;
    private PackedSprite detailplate_spr;
    private PackedSprite paraplate_spr;
    private PackedSprite ltouch_spr;
    private PackedSprite rtouch_spr;
    private PackedSprite noize_spr;
    private PackedSprite noizebase_spr;
    private PackedSprite scrbar_spr;
    private PackedSprite scrtop_spr;
    private PackedSprite scrbtm_spr;
    private PackedSprite helpbtn_spr;
    private PackedSprite hide_spr;

    /// <summary>
    /// Per-slot sprites, one for each of the 28 grid slots.
    /// </summary>
    private PackedSprite[] item_spr = new PackedSprite[itemmax];
    private PackedSprite[] itembase_spr = new PackedSprite[itemmax];
    /// <summary>
    /// Four stars per slot: 28 * 4 = 112 sprites.
    /// </summary>
    private PackedSprite[] star_spr = new PackedSprite[itemmax * 4];
    private PackedSprite[] detailpage_spr = new PackedSprite[2];
    private PackedSprite[] CursorSpr = new PackedSprite[4];
    private PackedSprite[] helpwin_spr = new PackedSprite[9];

    private UITouchControl mUITouch = new UITouchControl();

    public SpriteText basetext;
    public SpriteText basetextE;
    private SpriteText numbertext;
    private SpriteText nametext;
    private SpriteText infotext;
    private SpriteText dropratetext;
    private SpriteText besttimetext;
    private SpriteText[] paramtext = new SpriteText[8];

    private SpriteText[] getitemtext = new SpriteText[4];
    private SpriteText[] persenttext = new SpriteText[4];

    private SpriteText[] helpwintext = new SpriteText[4];

    private int helpPage;

    /// <summary>
    /// One report entry for each of the 96 seals. The entries are created with the array's elements
    /// still null; the class defaults only apply when an entry is built.
    /// </summary>
    private NREPGBLPRM[] s_NrepGlbPrm = new NREPGBLPRM[GRP_SEAL_MAX];
    NRWORK Nr_Work = new NRWORK();

    private float scrollbar_alpha;
    private float scrollbar_dest;
    private float scrollbar_time = 0.2f;
    private float itemlistbackpos;

    /// <summary>
    /// Starts at -99, below any index into the 28 slots or the 96 seals.
    /// </summary>
    private short Seal_oldIdx = -99;
    private bool isflicked;
    private bool[] Seal_isDisp = new bool[itemmax];

    /// <summary>
    /// Column X positions, each one xbaund from the last: 562, 658, 754, 850.
    /// </summary>
    private int[] sealxpos = new int[xcol] { xtop, xtop + xbaund, xtop + (xbaund * 2), xtop + (xbaund * 3) };
    /// <summary>
    /// Row Y positions, each one ybound below the last, for the five rows plus two: -48, 88, 224,
    /// 360, 496, 632, 768.
    /// </summary>
    private int[] sealypos = new int[ycol + 2] { ytop, ytop + ybound, ytop + (ybound * 2), ytop + (ybound * 3), ytop + (ybound * 4), ytop + (ybound * 5), ytop + (ybound * 6) };
    private bool flickseenable = true;
    private bool flickseenable2 = true;

#endregion

    /// <summary>
    /// Prefab paths for the seals: 79 list-enemy entries and then 17 more, 96 in all, which is
    /// GRP_SEAL_MAX and the length of s_NrepGlbPrm.
    /// </summary>
    private string[] noizeprefablist = {
            "Prefabs/ListEnemy/ListENM001",
            "Prefabs/ListEnemy/ListENM001a",
            "Prefabs/ListEnemy/ListENM001b",
            "Prefabs/ListEnemy/ListENM001c",
            "Prefabs/ListEnemy/ListENM001d",
            "Prefabs/ListEnemy/ListENM001f",
            "Prefabs/ListEnemy/ListENM001g",
            "Prefabs/ListEnemy/ListENM001h",
            "Prefabs/ListEnemy/ListENM001e",
            "Prefabs/ListEnemy/ListENM000",
            "Prefabs/ListEnemy/ListENM000a",
            "Prefabs/ListEnemy/ListENM002",
            "Prefabs/ListEnemy/ListENM002a",
            "Prefabs/ListEnemy/ListENM002b",
            "Prefabs/ListEnemy/ListENM003",
            "Prefabs/ListEnemy/ListENM003a",
            "Prefabs/ListEnemy/ListENM003b",
            "Prefabs/ListEnemy/ListENM004",
            "Prefabs/ListEnemy/ListENM004a",
            "Prefabs/ListEnemy/ListENM012",
            "Prefabs/ListEnemy/ListENM012a",
            "Prefabs/ListEnemy/ListENM012b",
            "Prefabs/ListEnemy/ListENM012d",
            "Prefabs/ListEnemy/ListENM022",
            "Prefabs/ListEnemy/ListENM022a",
            "Prefabs/ListEnemy/ListENM021",
            "Prefabs/ListEnemy/ListENM021a",
            "Prefabs/ListEnemy/ListENM021b",
            "Prefabs/ListEnemy/ListENM019",
            "Prefabs/ListEnemy/ListENM019a",
            "Prefabs/ListEnemy/ListENM019b",
            "Prefabs/ListEnemy/ListENM019c",
            "Prefabs/ListEnemy/ListENM013",
            "Prefabs/ListEnemy/ListENM013a",
            "Prefabs/ListEnemy/ListENM013b",
            "Prefabs/ListEnemy/ListENM013c",
            "Prefabs/ListEnemy/ListENM013e",
            "Prefabs/ListEnemy/ListENM013d",
            "Prefabs/ListEnemy/ListENM024",
            "Prefabs/ListEnemy/ListENM024a",
            "Prefabs/ListEnemy/ListENM024b",
            "Prefabs/ListEnemy/ListENM023",
            "Prefabs/ListEnemy/ListENM023a",
            "Prefabs/ListEnemy/ListENM023b",
            "Prefabs/ListEnemy/ListENM010",
            "Prefabs/ListEnemy/ListENM010a",
            "Prefabs/ListEnemy/ListENM010c",
            "Prefabs/ListEnemy/ListENM010b",
            "Prefabs/ListEnemy/ListENM014",
            "Prefabs/ListEnemy/ListENM014a",
            "Prefabs/ListEnemy/ListENM014c",
            "Prefabs/ListEnemy/ListENM014b",
            "Prefabs/ListEnemy/ListENM044",
            "Prefabs/ListEnemy/ListENM044a",
            "Prefabs/ListEnemy/ListENM044b",
            "Prefabs/ListEnemy/ListENM044c",
            "Prefabs/ListEnemy/ListENM044d",
            "Prefabs/ListEnemy/ListENM011",
            "Prefabs/ListEnemy/ListENM011a",
            "Prefabs/ListEnemy/ListENM011c",
            "Prefabs/ListEnemy/ListENM006",
            "Prefabs/ListEnemy/ListENM006a",
            "Prefabs/ListEnemy/ListENM006b",
            "Prefabs/ListEnemy/ListENM015",
            "Prefabs/ListEnemy/ListENM015a",
            "Prefabs/ListEnemy/ListENM015b",
            "Prefabs/ListEnemy/ListENM026",
            "Prefabs/ListEnemy/ListENM026a",
            "Prefabs/ListEnemy/ListENM026b",
            "Prefabs/ListEnemy/ListENM026c",
            "Prefabs/ListEnemy/ListENM026d",
            "Prefabs/ListEnemy/ListENM026e",
            "Prefabs/ListEnemy/ListENM026f",
            "Prefabs/ListEnemy/ListENM026g",
            "Prefabs/ListEnemy/ListENM026i",
            "Prefabs/ListEnemy/ListENM026h",
            "Prefabs/ListEnemy/ListENM028",
            "Prefabs/ListEnemy/ListENM028a",
            "Prefabs/ListEnemy/ListENM028b",
             
            "Prefabs/ListBoss/ListBoss10",
            "Prefabs/ListBoss/ListBoss16",
            "Prefabs/ListBoss/ListBoss16b",
            "Prefabs/ListBoss/ListBoss15",
            "Prefabs/ListBoss/ListBoss15b",
            "Prefabs/ListBoss/ListBoss13",
            "Prefabs/ListBoss/ListBoss14",
            "Prefabs/ListBoss/ListBoss11",
            "Prefabs/ListBoss/ListBoss00",
            "Prefabs/ListBoss/ListBoss00a",
            "Prefabs/ListEnemy/ListENM011b",
            "Prefabs/ListBoss/ListBoss04",
            "Prefabs/ListBoss/ListBoss03",
            "Prefabs/ListBoss/ListBoss02",
            "Prefabs/ListBoss/ListBoss05",
            "Prefabs/ListBoss/ListBoss06",
            "Prefabs/ListBoss/ListBoss03a"
    };

    /// <summary>
    /// X positions for the help window's pieces. This table and the next three have nine entries
    /// each, the same count as helpwin_spr, and the trailing notes name the image of each entry.
    /// </summary>
    private int[] hwinx = {
        96        ,     //kosushi1.tga
        760       ,     //kosushi2.tga
        108       ,      //bgEnemy2.tga
        720       ,     //bgEnemy4.tga
        112       ,     //dpup.png
        106       ,
        106       ,
        106       ,
        604	    //release.tga
    };
    private int[] hwiny = {
        6     ,    // kosushi1.tga
        16    ,    // kosushi2.tga
        574   ,    // bgEnemy2.tga
        574   ,    // bgEnemy4.tga
        260   ,   	// dpup.png
        248   ,
        254   ,
        556   ,
        16    	// release.tga
    };
    private int[] hwina = {
        0  ,    // kosushi1.tga
        12 ,    // kosushi2.tga
        1  ,    // bgEnemy2.tga
        5  ,    // bgEnemy4.tga
        10 ,   	// dpup.png
        16 ,
        15 ,
        14 ,
        7    	// release.tga
    };
    /// <summary>
    /// Small per-piece values, from 0 down to -0.03, kept in the same order as the three tables
    /// above.
    /// </summary>
    private float[] hwind = {
        0      ,    // kosushi1.tga
        -0.01f ,    // kosushi2.tga
        -0.01f ,    // bgEnemy2.tga
        -0.01f ,    // bgEnemy4.tga
        -0.03f ,   	// dpup.png
        -0.02f ,
        -0.02f ,
        -0.02f ,
        -0.01f    	// release.tga
    };
    private int[] jumppage = new int[1]{
        1
    };

    /// <summary>
    /// Eight steps of 0.125 that rise to 1.
    /// </summary>
    private float[] fadeback = {0.125f, 0.25f, 0.375f, 0.5f, 0.625f, 0.75f, 0.875f, 1f};
    /// <summary>
    /// The mirror of fadeback: each entry is 1 minus the entry at the same index, so it falls from
    /// 0.875 to 0.
    /// </summary>
    private float[] faderev = {0.875f, 0.75f, 0.625f, 0.5f, 0.375f, 0.25f, 0.125f, 0f};
    /// <summary>
    /// Starts at -1, below any seal index.
    /// </summary>
    private short mDetailDrawID = -1;
    private animTask AnimTask;
    private float textsize = 48f;
    private float mTextAreaWidth = 508f;

	// One seal's report: its defeats, lowest level and drop bits from the player's noise report, and
	// its enemy's drop rates and items by difficulty. NRWORK and animTask are not used by the screen's
	// jobs yet.
	private class NREPGBLPRM
	{
		/// <summary>
		/// Count of defeats for this seal, from the player's report.
		/// </summary>
		public ushort defeat;
		public ushort minLv;
		/// <summary>
		/// Drop mask holding the NREPGLB_DRP_* bits, one per difficulty.
		/// </summary>
		public ushort drop;
		/// <summary>
		/// Four entries each, one per difficulty, in the same order as the drop bits: easy, normal,
		/// hard, ultimate.
		/// </summary>
		public int[] rate = new int[4];
		public int[] item = new int[4];
	}

	private class NRWORK
	{
	}

	private class animTask
	{
	}
}
