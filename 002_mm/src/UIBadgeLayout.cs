/*
 * Holds the configuration and screen state for a badge list component: layout distances and pixel
 * offsets, capacity limits, sentinel ids, bit flags, sprite and text slots, fade and help-window
 * tables, and a static lookup from a badge id to a recovery amount. The constants size many of the
 * arrays below. SETBADGE_MAX fixes the length of the per-slot sprite arrays, and cItemIconListNum
 * fixes the length of the list-icon arrays. The recovery lookup reads no instance state, so it can
 * be called without a component instance.
 */
using UnityEngine;

//###60 ADD START バッジ符合付き連番（ソート）に対応する
using System.Linq;
//###60 ADD E N D
/// <summary>
/// Badgelist
/// </summary>
public partial class UIBadgeLayout : MonoBehaviour
{
    /// <summary>
    /// Two vertical offsets, 2 and 0, kept as constants beside the static langtextofsy, which
    /// starts at 0.
    /// </summary>
    const	float  enofsy = 2f;
    const	float  jpofsy = 0.0f;
    /// <summary>
    /// The distances drop by exactly 1 from 20 down to 14, so each named layer has its own value
    /// with no ties; keep them distinct when adding a layer between two of them.
    /// </summary>
    const	float  base_distance = 20.0f;
    const	float  maskeditem_distance = 19.0f;
    const	float  frame_distance = 18.0f;
    const	float  item_distance = 17.0f;
    const	float  mainframe_distance = 16.0f;
    const	float  onframe_distance = 15.0f;
    const	float  floating_distance = 14.0f;

    const int DECK_MAX = 4;
    const int SETPOS_MAX = 6;
    /// <summary>
    /// These two limits are public, so other classes can read them as UIBadgeLayout.STKBDG_MAX and
    /// UIBadgeLayout.MSTBDG_MAX; STKBDG_HAVE_MAX (200) sits below STKBDG_MAX (256).
    /// </summary>
    public const int STKBDG_MAX = 256;
    public const int MSTBDG_MAX = 305;      //###61 MOD バッジ総数を 504→305 に変更
    const int STKBDG_HAVE_MAX = 200;
    const int LSTPOS_MAX = 32;
    const int PSTPOS_MAX = 32;

  	private static float langtextofsy = 0;

  /// <summary>
  /// Two mode values, 0 and 1, for choosing between the stock view and the master view.
  /// </summary>
  private const int MODE_STOCK = 0;
  private const int MODE_MASTER = 1;

  /// <summary>
  /// 65535 equals ushort.MaxValue, so this sentinel fits ushort badge ids such as mItemIconID
  /// entries; BADGE_NONE and the initial mDetailDrawID use the same number.
  /// </summary>
  public const int BADGE_SET_NONE = 65535;

  /// <summary>
  /// Sentinel meaning no id; ABILITY_NULL uses the same value 9999.
  /// </summary>
  public const int PSY_ID_NULL = 9999;

  private const int WALLET_NONE = 0;
  private const int WALLET_CHILD = 1;
  private const int WALLET_PEOPLE = 2;
  private const int WALLET_CELEBRITY = 3;

  /// <summary>
  /// Money caps per wallet tier: NONE and CHILD share 99999, PEOPLE is ten times that, and
  /// CELEBRITY is ten times PEOPLE.
  /// </summary>
  public const int WALLET_NONE_MAX = 99999;
  public const int WALLET_CHILD_MAX = 99999;
  public const int WALLET_PEOPLE_MAX = 999999;
  public const int WALLET_CELEBRITY_MAX = 9999999;

  /// <summary>
  /// Class codes run 0 to 4 for the five real classes, with BDGCLS_NONE as 5 placed after them.
  /// </summary>
  private const int BDGCLS_ANGEL = 0;
  private const int BDGCLS_DEVIL = 1;
  private const int BDGCLS_A = 2;
  private const int BDGCLS_B = 3;
  private const int BDGCLS_C = 4;
  private const int BDGCLS_NONE = 5;

  private const int BADGESLOT_BASENUM = 2;
  public const int SETBADGE_MAX = 6;

  private const int ITEMGET_NEW = 1;

  /// <summary>
  /// Thirteen flags, each a distinct power of two from 0x0001 to 0x1000, so they can be ORed into
  /// one int and tested with &amp;; for example FLG_DRAG_START | FLG_BDGCUR_DRAW gives 0x0201.
  /// </summary>
  private const int FLG_DRAG_START = 0x0001;
  private const int FLG_DROP_ENABLE = 0x0002;
  private const int FLG_MODE_CHANGE = 0x0004;
  private const int FLG_BAR_DRAG1 = 0x0008;
  private const int FLG_BAR_DRAG2 = 0x0010;
  private const int FLG_GBG_AUTO = 0x0020;
  private const int FLG_UPTAB_CHANGE = 0x0040;
  private const int FLG_UPTEXT_UPDATE = 0x0080;
  private const int FLG_DOWNTEXT_UPDATE = 0x0100;
  private const int FLG_BDGCUR_DRAW = 0x0200;
  private const int FLG_BDGID_DRAW = 0x0400;
  private const int FLG_MAXMONEY_ERRORDRAW = 0x0800;
  private const int FLG_SEQ_END = 0x1000;

  private const int BADGE_NONE = 65535;

  public const int ABILITY_NULL = 9999;

  private const int ICON_OFF = 0;

  private const int BADGE_NUM_MAX = 99;

  //** definition from UIItemAndBadge.cs
  private const int cItemIconListNum = 1 + 32 + 1 + 6;//5*8=40+2 1->1 投げ渡し用
  /// <summary>
  /// Count of help pages; every entry in jumppage stays below this value.
  /// </summary>
  private const int HELP_PAGE_MAX = 11;

  private const float cItemOnDrug = 8f;
  private const float cItemOnDrug4 = 6f;//=2*3
  private const float cItemScrollSpeed = 50f;

  /// <summary>
  /// The first key repeat waits 0.5, five times the 0.1 interval used for each later repeat.
  /// </summary>
  private const float FirstRepeatCount = 0.5f;
  private const float RepeatCount = 0.1f;

  private const int cSetBoxOnDrug = 8;
 
  /// <summary>
  /// xbaundary (104) equals item_w + 8, the column step used in itemxpos, and ybaundary (120) is
  /// the row step used in itemypos.
  /// </summary>
  private const int xbaundary = 104;
  private const int xitemtop = 520;

  private const int ybaundary = 120;
  private const int yitemtop = 98;

  private const int item_w = 96;
  private const int item_h = 96;
  private const int item_h_t = 118;
  private const int xcol = 4;
  private const int lpofsx = 44;
  private const int lpofsy = 86;
  private const int lbofsx = 6;
  private const int lbofsy = 108;
  private const int lnofsx = 26;
  private const int lnofsy = 100;
  private const int lbarofsx = 8;
  private const int lbarofsy = 110;

  private const int bdgofsx = 12;
  private const int bdgofsy = 12;

  private const int sortwinx = 222;
  private const int sortwiny = 68;

  private const float alphamax = 0.65f;

  private const float arrowanimmax = 1.0f;

  private const int bsize = 24;
  private const int hsize = 30;

  /// <summary>
  /// upheight is bsize (24) converted to float, so the rise distance follows the badge size if
  /// bsize changes.
  /// </summary>
  private const float upstepframe = 0.15f;
  private const float totalanimframe = 0.5f;

  private const float upheight = bsize;

  private UITouchControl mUITouch = new UITouchControl();

  private bool	mMainFlg = false;
  private bool	mExitFlg = false;
  private bool	mIsDeckSel = false;
  private bool	mIsSelWinOpen = false;
  private bool	mIsErrWinOpen = false;
  private bool	mIsSortWinOpen = false;
  private bool	mIsHelpWinOpen = false;

  private bool  isJP = false;
  /// <summary>
  /// Static, so the value is shared by all instances and kept after an instance is destroyed;
  /// mItemSelNo, isSetUseCursor, SetCursorMode and langtextofsy are static as well.
  /// </summary>
  private static float mItemListTop;
  private float	mItemListTopBack;
  private bool	mItemslideover = false;
  private int mScrollDir = 0;
  private int	mItemScrollDir = 0;
  private float	mItemScrollPos = 0;

  private bool	mItemOnDrugging = false;
  private float	mItemStaycount = 0;
  private Rect	mItemMovingPosition;
  private Vector2	mItemActiveOffset;
  private int	mItemDrugNo;
  private static int mItemSelNo;
  /// <summary>
  /// Holds one ushort id per list icon, 1 + 32 + 1 + 6 = 40 entries, matching badgelist_spr and the
  /// other list arrays.
  /// </summary>
  private ushort[] mItemIconID = new ushort[cItemIconListNum];
  

  private bool		mItemListDrugf = false;
  private float		mItemListYofs = 0;
  private float		mItemListDrugOfs = 0;
  private bool	mOnAnimation = false;

  /// <summary>
  /// The sort selection request starts at 8.
  /// </summary>
  private int mSortSelReq = 8;

  private bool	mSetBoxOnDrugging = false;
  private Rect	mSetBoxMovingPosition;
  private int		mSetBoxDrugNo;
  private Vector2	mSetBoxActiveOffset;
  private int		mSetBoxStaycount = 0;

  private int		mDetailAnimDir=0;
  private bool	mDetailDrugf = false;
  private float	mDetailXofs;
  private int	mDetailActivePage;
  private float	mDetailDrugOfs;
  /// <summary>
  /// Starts at 65535, the BADGE_NONE value, before any id has been drawn.
  /// </summary>
  private ushort		mDetailDrawID=65535;

  private float touchiconanimcount = 0;
  private float cursoranimcount = 0;
  private static bool isSetUseCursor = false;
  private int SetCursorPos = 0;
  private int SetCursorBank = 0;
  private static int SetCursorMode = 0;

  private float deckselanimcount = 0f;

  private float selwindowanimcount = 0f;
  private float errwindowanimcount = 0f;
  private float sortwindowanimcount = 0f;

  private int stockanimno = 0;
  private int masteranimno = 0;

  private UIBadgeLayout.REPKEY repKeyKind;
  private float repeatwait;

  private float mBasewidth;
  private float mBaseheight;
  private float mBaseScaleW;
  private float mBaseScaleH;
  private float mBaseOffsetY;
  private float mYtouchscale;

  /// <summary>
  /// Sized by cItemIconListNum (40), the same count used for levellist_spr, expplate_spr,
  /// expbar_spr and leveltext, so an index is valid in all of them.
  /// </summary>
  PackedSprite[] badgelist_spr = new PackedSprite[cItemIconListNum];			// リスト表示
  PackedSprite[] badgesel_spr = new PackedSprite[SETBADGE_MAX];		// アタッチ済表示
  PackedSprite[] badgeframe_spr = new PackedSprite[2];			// 見た目

  /// <summary>
  /// Four columns at 520, 624, 728 and 832, a 104 step, one per xcol; the five rows are 98, 218,
  /// 338, 458 and 578, a 120 step, giving 20 grid cells.
  /// </summary>
  int[] itemxpos = new int[]{xitemtop, xitemtop+(item_w+8), xitemtop+(item_w+8)*2, xitemtop+(item_w+8)*3 };	// tiara.pngのサイズがまちまちなのでダメ
  int[] itemypos = new int[]{yitemtop, yitemtop+ybaundary, yitemtop+ybaundary*2, yitemtop+ybaundary*3, yitemtop+ybaundary*4 };		// tiara.pngのサイズがまちまちなのでダメ
  /// <summary>
  /// Six set-box x positions at a 116 pitch, one per SETBADGE_MAX slot.
  /// </summary>
  int[] setboxofsx = new int[]{120, 236, 352, 468, 584, 700 };
  bool	flicksoundenable = true;

  PackedSprite bdg_base_f_spr;
  PackedSprite com_back_spr;
  PackedSprite badgedetail_spr;
  PackedSprite badgefloat_spr;
  PackedSprite badgebase_spr;
  PackedSprite detailplate_spr;
  PackedSprite deck_num_spr;
  PackedSprite deck_sel_spr;
  PackedSprite deck_sel_num_spr;
  PackedSprite selbtn_spr;
  PackedSprite blackscreen_spr;
  PackedSprite brand_spr;
  PackedSprite detail_ind_spr;
  PackedSprite detail_arleft_spr;
  PackedSprite detail_arright_spr;
  PackedSprite lefttouch_spr;
  PackedSprite righttouch_spr;
  PackedSprite detailstar_spr;
  PackedSprite errwin_spr;
  PackedSprite sortwin_spr;
  PackedSprite regi_yes_spr;
  PackedSprite regi_no_spr;
  PackedSprite regi_plus_spr;
  PackedSprite regi_minus_spr;
  PackedSprite sortback_spr;
  PackedSprite sortnum_spr;
  PackedSprite sortpsy_spr;
  PackedSprite sortuse_spr;
  PackedSprite sortget_spr;
  PackedSprite config_spr;
  PackedSprite scrbar_spr;
  PackedSprite scrtop_spr;
  PackedSprite scrbtm_spr;
  PackedSprite helpbtn_spr;
  PackedSprite dustbox_spr;

  PackedSprite[] deck_plate_b_spr = new PackedSprite[2];
  PackedSprite[] deck_plate_f_spr = new PackedSprite[2];
  PackedSprite[] arrowicon_spr = new PackedSprite[SETBADGE_MAX];
  /// <summary>
  /// Twice SETBADGE_MAX, so it holds two cursor sprites for each set slot.
  /// </summary>
  PackedSprite[] arrowCursorspr = new PackedSprite[SETBADGE_MAX*2];
  PackedSprite[] expnum_spr = new PackedSprite[SETBADGE_MAX];
  PackedSprite[] subplate_spr = new PackedSprite[SETBADGE_MAX];
  PackedSprite[] cover_cover_spr = new PackedSprite[SETBADGE_MAX];
  PackedSprite[] levellist_spr = new PackedSprite[cItemIconListNum];
  PackedSprite[] levelsel_spr = new PackedSprite[SETBADGE_MAX];
  PackedSprite[] selstar_spr = new PackedSprite[SETBADGE_MAX];
  PackedSprite[] expplate_spr = new PackedSprite[cItemIconListNum];
  PackedSprite[] expbar_spr = new PackedSprite[cItemIconListNum];
  PackedSprite[] expbarsel_spr = new PackedSprite[SETBADGE_MAX];
  PackedSprite[] detailwin_spr = new PackedSprite[4];
  PackedSprite[] detailbar_spr = new PackedSprite[3];
  PackedSprite[] CursorSpr = new PackedSprite[4];
  PackedSprite[] helpwin_spr = new PackedSprite[14];

  public SpriteText textsprbase;
  public SpriteText textsprbaseE;
  SpriteText[] leveltext = new SpriteText[cItemIconListNum];
  SpriteText[] levelseltext = new SpriteText[SETBADGE_MAX];
  SpriteText[] mbstext = new SpriteText[7];
  SpriteText[] helpwintext = new SpriteText[9];

  SpriteText detailnumtxt;
  SpriteText moneytext;
  SpriteText lvtext;
  SpriteText badgenametext;
  SpriteText brandnametext;
  SpriteText psynametext;
  SpriteText nextleveltext;
  SpriteText spectext;
  SpriteText classtext;
  SpriteText limittext;
  SpriteText pricetext;
  SpriteText boottext;
  SpriteText reboottext;
  SpriteText trgtypetext;
  SpriteText help1text;
  SpriteText help2text;
  SpriteText mbsbasetext;
  SpriteText reginametext;
  SpriteText regicommenttext;
  SpriteText regimoneytext;
  SpriteText reginumtext;
  SpriteText inmessage;
  SpriteText inmessages;
  float inMessageAnimCount;

  float scrollbar_time = 0.1f;
  float scrollbar_alpha;
  float scrollbar_dest;
  float itemlistbackpos;
  bool  oneshot;

  /// <summary>
  /// Each per-slot x table has six entries at the 116 pitch of setboxofsx, shifted by a fixed
  /// amount: arrows +4 (124), covers -4 (116), exp numbers -2 (118), sub plates +44 (164) and set
  /// badges +10 (130); a change to the pitch must be applied to all of them.
  /// </summary>
  int[] arrowposx = new int[]{124, 240, 356, 472, 588, 704};	//  tiara.pngのサイズがまちまちなのでダメ
  int arrowposy = 82;

  int[] coverposx = new int[]{116, 232, 348, 464, 580, 696};	// 同上
  int coverposy = 82;

  int[] expnumposx = new int[]{118, 234, 350, 466, 582, 698};	// 同上
  int expnumposy = 78;

  int[] subplateposx = new int[]{164, 280, 396, 512, 628, 744};// 同上
  int subplateposy = 74;

  int[] setbadgeposx = new int[]{130, 246, 362, 478, 594, 710};	// 同上
  int setbadgeposy = 88;

  /// <summary>
  /// Eight fade steps of 1/8. For any index i, faderev[i] and panelfade[i] equal 1 minus
  /// fadeback[i]; index 0 gives 0.125 and 0.875.
  /// </summary>
  float[] fadeback = new float[]{0.125f, 0.25f, 0.375f, 0.5f, 0.625f, 0.75f, 0.875f, 1.0f};
  float[] faderev = new float[]{0.875f, 0.75f, 0.625f, 0.5f, 0.375f, 0.25f, 0.125f, 0.0f};
  float[] panelfade = new float[]{0.875f, 0.75f, 0.625f, 0.5f, 0.375f, 0.25f, 0.125f, 0.0f};

  /// <summary>
  /// Seven entries each, one per mbstext element; the arrays ending in e hold a second set of
  /// positions for the same seven texts.
  /// </summary>
  int[] mbsxofs = new int[]{136, 280, 424, 192, 360, 192, 360};
  int[] mbsxofse = new int[]{144, 288, 456, 288, 456, 288, 456};
  int[] mbsyofs = new int[]{0, 0, 0, 30, 30, 60, 60};
  int[] mbsyofse = new int[]{0, 0, 0, 52, 52, 78, 78};

  /// <summary>
  /// Fourteen entries per table, one per helpwin_spr element; hwind values are 0 or negative.
  /// </summary>
  int[] hwinx = new int[]{96, 760, 108, 720, 112, 482, 112, 482, 112, 482, 106, 106, 106, 604};
  int[] hwiny = new int[]{6, 16, 574, 574, 260, 260, 360, 360, 460, 460, 248, 254, 556, 16};
  int[] hwina = new int[]{0, 12, 1, 5, 10, 10, 10, 10, 10, 10, 16, 15, 14, 7};
  float[] hwind = new float[]{0f, -0.01f, -0.01f, -0.01f, -0.03f, -0.03f, -0.03f, -0.03f, -0.03f, -0.03f, -0.02f, -0.02f, -0.02f, -0.01f};
  int[] jumppage = new int[]{1, 4, 5, 6, 7, 8};

  private UIBadgeLayout.SELLFROM sellFrom = UIBadgeLayout.SELLFROM.NONE;
  private int sellfromnum;
  private int sellfromorgnum;
  /// <summary>
  /// Captured once when the component is constructed, from PlayerParam.GetPlayerParam.
  /// </summary>
  private PlayerParam param = PlayerParam.GetPlayerParam;
  private UIBadgeLayout.MBWORK Mb_Work = new UIBadgeLayout.MBWORK();



  float mCharaSize = 48;
  float mTextAreaWidth = 480;
  //header クラス内定数

  Color Col_Orange = new Color(1, (107f / 255f), 0);
  Color Col_White = new Color(1, 1, 1);
  Color Col_Blue = new Color(0f, 0.15f, 1f);
  /// <summary>
  /// Channels given as byte values are divided by 255f to fit Color's 0 to 1 range; 31/255 is about
  /// 0.12.
  /// </summary>
  Color Col_Red = new Color(1, (31f / 255f), (31f / 255f));
  Color Col_Green = new Color((26f / 255f), 1, (15f / 255f));

  int mTextYoffset;
  float animcount;
  float animalpha;
	bool isflicked;

  /// <summary>
  /// A two-row, four-column table indexed [row, column]; for example [1, 2] is BdgWinDetail06.
  /// </summary>
  UIBadgeLayout.ANIM_[,] detailwinanim = new UIBadgeLayout.ANIM_[,]
  {
    {
      UIBadgeLayout.ANIM_.BdgWinDetail00, UIBadgeLayout.ANIM_.BdgWinDetail01, UIBadgeLayout.ANIM_.BdgWinDetail02, UIBadgeLayout.ANIM_.BdgWinDetail03
    },
    {
      UIBadgeLayout.ANIM_.BdgWinDetail04, UIBadgeLayout.ANIM_.BdgWinDetail05, UIBadgeLayout.ANIM_.BdgWinDetail06, UIBadgeLayout.ANIM_.BdgWinDetail07
    }
  };


  int deckselx = +12;
  /// <summary>
  /// Rows start at 182, 282, 370 and 458. Each start is the previous start plus the previous height
  /// in deckselh, so the four DECK_MAX rows stack with no gap; editing a height means shifting the
  /// later starts.
  /// </summary>
  int[] decksely = new int[] { 182, 182 + 100, 182 + 100 + 88, 182 + 100 + 88 + 88 };

  int[] deckselh = new int[] { 100, 88, 88, 88 };

  //==========================================
  public static ushort Global_GetBadgeRecoveryParam(ushort iid)
  {
    // A pure lookup that returns a fixed amount for a listed badge id and 0 for any other id.
    ushort ret = 0;
    // 226 gives 100; 129, 9 and 53 give 70; 127, 100, 146, 175 and 267 give 50; 128, 130, 131,
    // 132, 101, 147, 176 and 272 give 30; 133 gives 10.
    switch (iid)
    {
      case 226://gentleP:ジェントラP
        ret = 100;
        break;
      case 129://excellentP:エクセレントP
        ret = 70;
        break;
      case 127://greatP:グレートP
        ret = 50;
        break;
      case 128://bestP:ベストP
      // The case labels fall through, so 128, 130, 131 and 132 share the 30 set under 132.
      case 130://perfectP:パーフェクトP
      case 131://superiorP:スペリオルP
      case 132://ultraP:ウルトラP
        ret = 30;
        break;
      case 133://settingP:セッティングP
        ret = 10;
        break;
      case 9://miracleP:ミラクルＰ
        ret = 70;
        break;
      case 100://miracleP:150％ミラクルＰ
        ret = 50;
        break;
      case 101://miracleP:200％ミラクルＰ
        ret = 30;
        break;

      case 53://symphonyP:シンフォニーＰ：夢唄専用
        ret = 70;
        break;

      case 146://symphonyP:シンフォニーＰ：デント専用
        ret = 50;
        break;

      case 147://symphonyP:シンフォニーＰ：X'mas（クリスマス）専用
        ret = 30;
        break;

      case 175://symphonyP:シンフォニーＰ：ファンタジー専用（ファンタジー）  2012/10/19
        ret = 50;
        break;

      case 176://symphonyP:シンフォニーＰ：活発店　専用（ファンタジー）  2012/10/19
        ret = 30;
        break;

      case 267://symphonyP:シンフォニーＰ：風紀委員専用　2013/01/09
        ret = 50;
        break;

      case 272://symphonyP:シンフォニーＰ：ボール取り専用　2013/01/09
        ret = 30;
        break;



      // Any unlisted id, including ids beyond MSTBDG_MAX, yields 0, the same result as a listed id
      // that recovers nothing.
      default:
        ret = 0;
        break;
    }
    return ret;
  }
  //***********************************
}
