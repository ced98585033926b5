/*
 * Runs a menu screen whose sprites are laid out on a 960 by 640 grid. Start builds every sprite
 * and text object from the player's saved state. Each frame, Update polls touch and hands control
 * to one of four handlers: the sequence table, the help window, the settings windows or the
 * on-screen keyboard. The nested MTWORK object keeps a working copy of level, difficulty, luck and
 * money; the screen edits that copy and writes it back with MT_SaveGlobalData when an exit is
 * chosen. Mt_Work.mode, mOnAnimation and mHideAnimCount together drive the dimming overlay, and
 * input is ignored while that overlay is fading. An exit sets mExitFlg, which Update turns into a
 * camera fade whose end callback loads the scene chosen by exit_mode.
 */
using UnityEngine;

public class UITopLayout : MonoBehaviour
{
	/// <summary>
	/// Gates all per-frame input and animation in Update. FadeinDelegate sets it once the entry
	/// fade ends, and Update clears it when the exit fade starts, so nothing responds during either
	/// fade.
	/// </summary>
	private bool mMainFlg;
	/// <summary>
	/// Set by a completed menu-button or back-button tap. Update turns it into one exit fade and
	/// clears it in the same frame, so the fade is requested only once.
	/// </summary>
	private bool mExitFlg;
	/// <summary>
	/// While true, Update polls KeyBoard each frame instead of running the menu sequence and window
	/// handlers.
	/// </summary>
	private bool mKeyboardFlg;
	/// <summary>
	/// While true, Update routes input to helpwindowfunc only.
	/// </summary>
	private bool mIsHelpWinOpen;
	private bool isJP;
	private bool isiPad;
	/// <summary>
	/// Static, so its value outlives this screen. When set, the back button chooses the DEBUG exit
	/// and Start skips the autosave branch entirely.
	/// </summary>
	private static bool mDebugMenuflag;
	public enum MENUTOPMODE_ : int
	{
		NORMAL = 0,
		BLACK = 1,
		NORMAL2 = 2,
	}

	private const float enofsy = 5f;
	private const float jpofsy = 0f;
	/// <summary>
	/// Filled in Start and read by calcoffset. On a normal screen the width is 1440 and both scales
	/// are 1.5. In the iPad branch the width is 1280, both scales are about 1.333 and mBaseOffsetY
	/// is about 53.3, so the 960 by 640 layout stays centred.
	/// </summary>
	private float mBasewidth;
	private float mBaseheight;
	private float mBaseScaleW;
	private float mBaseScaleH;
	private float mItemBaseScaleW;
	private float mItemBaseScaleH;
	private float mBaseOffsetY;
	/// <summary>
	/// 1 on a normal screen and 1.125 in the iPad branch of Start. Any value other than 1 makes
	/// calctouchoffset, gettouchpositionx and the gauge drag apply the narrower touch mapping.
	/// </summary>
	private float mYtouchscale;
	/// <summary>
	/// Added to the y of every text object. Start sets it to 5 for non-Japanese text and to 0 for
	/// Japanese.
	/// </summary>
	private static float langtextofsy = 0;
	private const float base_distance = 20f;
	private const float maskeditem_distance = 19f;
	private const float frame_distance = 18f;
	private const float item_distance = 17f;
	private const float mainframe_distance = 16f;
	private const float onframe_distance = 15f;
	private const float floating_distance = 14f;
	/// <summary>
	/// Update calls its Update once per frame before any rect test. Handlers call ResetState after
	/// each completed tap so that the same release is not acted on twice.
	/// </summary>
	private UITouchControl mUITouch = new UITouchControl();
	public enum EXIT_ : int
	{
		FRIEND = 0,
		NOIZE = 1,
		EQUIP = 2,
		BADGE = 3,
		SCENA = 4,
		MAB_S = 5,
		COMM = 6,
		SAVE = 7,
		DEBUG = 8,
		FIELD = 9,
	}

	public const int MENUTOP_LUCK_MAX = 999;
	/// <summary>
	/// Bit values for Mt_Work.flg; the code uses the literals. Grabbing the gauge sets 1|4 = 5, and
	/// the mask 65530 clears both bits. Opening the difficulty window sets 8, which 65527 clears.
	/// Once 4096 is set, S_SeqMain does nothing.
	/// </summary>
	public const ushort FLG_BAR_DRAG = 1;
	public const ushort FLG_TEXT_UPDATE_U = 2;
	public const ushort FLG_LVG_DRAG = 4;
	public const ushort FLG_BTLLV_DRAG = 8;
	public const ushort FLG_SEQ_END = 4096;
	public const int FLASH_WAIT = 40;
	public const int PARAM_NEKULV_MAX = 100;
	public const int BRAND_E_MAX = 13;
	public const int HELP_PAGE_MAX = 7;
	private const int WINDOWSPRNUM = 6;
	private const int WINDOWTEXTNUM = 2;
	private const float FirstRepeatCount = 0.5f;
	private const float RepeatCount = 0.1f;
	private const float savingdraw = 1.5f;
	private const int diffselx = 234;
	private const int diffwinX = 222;
	private const float GAUGEWIDTH = 600f;
	private const int gaugex = 216;
	private const int gaugey = 590;
	private const int twinposy = 66;
	private const int star_w = 22;
	private const float nekuiconblinkloop = 1.4f;
	private const float nekuiconhidetime = 0.7f;
	private const int mtopx = 252;
	private const int mtopy = 108;
	private const int btnw = 130;
	private const int btnh = 116;
	private const int brandxofs = 126;
	private PackedSprite topbase_spr;
	private PackedSprite backbtn_spr;
	private PackedSprite cover_spr;
	private PackedSprite diffbtn_spr;
	private PackedSprite helpbtn_spr;
	private PackedSprite hide_spr;
	private PackedSprite selwin_spr;
	private PackedSprite selplate_spr;
	private PackedSprite selclose_spr;
	private PackedSprite lvgbar_spr;
	private PackedSprite lvgcur_spr;
	private PackedSprite lvgbtnl_spr;
	private PackedSprite lvgbtnr_spr;
	private PackedSprite brand_spr;
	private PackedSprite nekuiconspr;
	private PackedSprite[] exiconspr;
	private PackedSprite nowsavingspr;
	private PackedSprite switchcoverspr1;
	private PackedSprite switchcoverspr2;
	private PackedSprite window_spr;
	private PackedSprite tweeticon_spr;
	private PackedSprite rankmask_spr;
	private PackedSprite rankmask_spr2;
	private string inputstr;
	private GameObject tagtext;
	/// <summary>
	/// Auto-repeat state for the two level arrows. repKeyKind records which arrow is held, and
	/// repeatwait holds the seconds left before the next repeated step.
	/// </summary>
	private UITopLayout.REPKEY repKeyKind;
	private float repeatwait;
	/// <summary>
	/// Seconds left to show the saving sprite. Start sets it to 1.5 when an autosave runs and to 0
	/// when the save is skipped, and Update counts it down.
	/// </summary>
	private float savingcounter;
	/// <summary>
	/// While true, Update skips every input handler and only the overlay fade, icon blink and
	/// saving countdown run.
	/// </summary>
	public bool mOnAnimation;
	/// <summary>
	/// Current step of the overlay fade, from 1 to 8. Zero means no fade is running. HideAnimation
	/// uses it to index fadeback or faderev.
	/// </summary>
	public float mHideAnimCount;
	public short wait;
	public bool isExit;
	/// <summary>
	/// Drag state for the first slide switch (button 2): whether it is being dragged, the knob's
	/// current x, and the offset between the finger and the knob's left edge. The next three fields
	/// hold the same for switch 5.
	/// </summary>
	private bool isSlideSwitchDrugging;
	private float SlideSwitchActX;
	private float SlideSwitchOfsx;
	private bool isSlideSwitchDrugging2;
	private float SlideSwitchActX2;
	private float SlideSwitchOfsx2;
	/// <summary>
	/// Whether each switch accepts a drag. When false, the matching switchcoverspr is shown over
	/// the switch.
	/// </summary>
	private bool isHashSwitchEnable;
	private bool isFriendSwitchEnable;
	/// <summary>
	/// True from makeupdatingwin until updatingwinfunc issues its request, so the request is sent
	/// only once.
	/// </summary>
	private bool ishashwaiting;
	/// <summary>
	/// Level for which luck was last adjusted. Leveltextdraw changes luck by the difference from
	/// this value.
	/// </summary>
	private ushort lvNow_old;
	/// <summary>
	/// One tip sprite and one plate sprite per area, 21 each. They share their index with
	/// maptipx/maptipy and pltx/plty.
	/// </summary>
	private PackedSprite[] maptip_spr = new PackedSprite[21];
	private PackedSprite[] mapplate_spr = new PackedSprite[21];
	/// <summary>
	/// Eight menu buttons. The index is shared by btnx/btny, IOS2DS_, the animation tables in
	/// S_SeqMain and MT_SeqJumpChk.
	/// </summary>
	private PackedSprite[] button_spr = new PackedSprite[8];
	/// <summary>
	/// Middle segments of the difficulty window; at most three are needed, for four rows.
	/// </summary>
	private PackedSprite[] selpar_spr = new PackedSprite[3];
	private PackedSprite[] selbtn_spr = new PackedSprite[4];
	/// <summary>
	/// Star sprites. Index 0 replaces the current level number when it is 100 or more, and index 1
	/// replaces the max level in the same case.
	/// </summary>
	private PackedSprite[] levelstar_spr = new PackedSprite[2];
	/// <summary>
	/// Indexed by WINDOWBTN_ in the settings window; only index 0 is used by the updating and
	/// report windows.
	/// </summary>
	private PackedSprite[] windowbtn_spr = new PackedSprite[6];
	private SpriteText[] windowtext = new SpriteText[2];
	/// <summary>
	/// helpwin_spr is indexed by HELPOBJ_ and helpwintext by HELPTEXT_.
	/// </summary>
	private PackedSprite[] helpwin_spr = new PackedSprite[14];
	private SpriteText[] helpwintext = new SpriteText[9];
	public enum IOS_BTNID : int
	{
		NOISEREP = 0,
		ITEM = 1,
		BADGE = 2,
		CHAPTER = 3,
		MINIGAME = 4,
		SAVEDATA = 5,
		FRIENDMODE = 6,
		COMMMODE = 7,
		MAX = 8,
	}

	/// <summary>
	/// Maps a screen button index, in IOS_BTNID order, to a DS_BTNID whose values equal the EXIT_
	/// values, so S_SeqMain can store the result directly as exit_mode. For example, button 4 maps
	/// to MAB_S (5) and button 6 maps to FRIEND (0).
	/// </summary>
	public UITopLayout.DS_BTNID[] IOS2DS_ = new UITopLayout.DS_BTNID[]
{
UITopLayout.DS_BTNID.NOIZE,
UITopLayout.DS_BTNID.EQUIP,
UITopLayout.DS_BTNID.BADGE,
UITopLayout.DS_BTNID.SCENA,
UITopLayout.DS_BTNID.MAB_S,
UITopLayout.DS_BTNID.SAVE,
UITopLayout.DS_BTNID.FRIEND,
UITopLayout.DS_BTNID.COMM};
	/// <summary>
	/// Created with the component; its constructor takes PlayerParam.GetPlayerParam once, and every
	/// later load and save goes through it.
	/// </summary>
	private UITopLayout.MTWORK Mt_Work = new UITopLayout.MTWORK();
	public enum DIFFICULTY_ : int
	{
		EASY = 0,
		NORMAL = 1,
		HARD = 2,
		ULTIMATE = 3,
		NONE = 255,
	}

	public enum DIFFMAP_ : int
	{
		MAP_0 = 0,
		MAP_1 = 1,
		MAP_2 = 2,
		MAP_3 = 3,
		NONE = 255,
	}

	public enum WALLET_ : int
	{
		NONE = 0,
		CHILD = 1,
		PEOPLE = 2,
		CELEBRITY = 3,
	}

	private UITopLayout.SeqID SubSeq;
	private UITopLayout.WINKIND_ winKind;
	private bool slideswitchstate;
	private bool slideswitchstate2;
	/// <summary>
	/// Number of offered difficulty rows minus one, set by diffwin_set. It indexes basey and
	/// d3ofsy, so the window geometry follows the row count.
	/// </summary>
	private int selbtnnum = -1;
	/// <summary>
	/// Y of each difficulty row, relative to the window top taken from basey.
	/// </summary>
	private int[] diffsely = new int[]
{68,174,280,386};
	/// <summary>
	/// Window top for one to four rows. More rows start higher, from 228 for one row up to 68 for
	/// four.
	/// </summary>
	private int[] basey = new int[]
{228,174,122,68};
	/// <summary>
	/// Offsets of the window segments below the top. The entry at selbtnnum places the bottom
	/// plate, and the entries before it place the middle segments.
	/// </summary>
	private int[] d3ofsy = new int[]
{72,178,284,390};
	/// <summary>
	/// hwinx, hwiny, hwina and hwind are parallel arrays indexed by HELPOBJ_. They give each help
	/// sprite's position, its starting animation, and a z offset added to 13.98.
	/// </summary>
	private int[] hwinx = new int[]
{96,760,108,720,112,482,112,482,112,482,106,106,106,604};
	private int[] hwiny = new int[]
{6,16,574,574,260,260,360,360,460,460,248,254,556,16};
	private int[] hwina = new int[]
{0,12,1,5,10,10,10,10,10,10,16,15,14,7};
	private float[] hwind = new float[]
{0.0f, -0.01f, -0.01f, -0.01f, -0.03f, -0.03f, -0.03f, -0.03f, -0.03f, -0.03f, -0.02f, -0.02f, -0.02f, -0.01f};
	/// <summary>
	/// Pages opened by the five jump plates on help page 0. Plate i is help sprite 4+i and its
	/// label is helpwintext[3+i].
	/// </summary>
	private int[] jumppage = new int[]
{1,3,4,5,6};
	/// <summary>
	/// The updatewin arrays are indexed by WINDOWBTN_. They give each settings-window button's rect
	/// and its idle and pressed animations, with separate tables for Japanese and other languages.
	/// </summary>
	private int[] updatewinx = new int[]
{700,510,682,682,190,682};
	private int[] updatewiny = new int[]
{74,494,242,378,494,310};
	private int[] updatewinw = new int[]
{92,260,92,92,260,92};
	private int[] updatewinh = new int[]
{52,68,48,48,68,48};
	private int[] updatewina = new int[]
{107,111,102,103,105,102};
	private int[] updatewinaE = new int[]
{107,155,102,157,151,102};
	private int[] updatewinaon = new int[]
{108,112,102,104,106,102};
	private int[] updatewinaonE = new int[]
{108,156,102,158,152,102};
	/// <summary>
	/// The single button rect shared by the updating window and the report window.
	/// </summary>
	private int messbtnx = 350;
	private int messbtny = 378;
	private int messbtnw = 260;
	private int messbtnh = 68;
	/// <summary>
	/// Overlay alpha for each fade step, indexed by (int)mHideAnimCount - 1. fadeback rises to 1
	/// when a window opens, and faderev falls to 0 when it closes.
	/// </summary>
	private float[] fadeback = new float[]
{0.125f, 0.25f, 0.375f, 0.5f, 0.625f, 0.75f, 0.875f, 1f};
	private float[] faderev = new float[]
{0.875f, 0.75f, 0.625f, 0.5f, 0.375f, 0.25f, 0.125f, 0f};
	/// <summary>
	/// maptipx/maptipy place the 21 area tips, and pltx/plty place the matching plates. The player
	/// icon and the exclamation icons are placed relative to the plates.
	/// </summary>
	private int[] maptipx = new int[]
{508,484,474,432,442,386,410,312,310,384,366,392,414,430,458,488,258,382,402,276,294};
	private int[] maptipy = new int[]
{124,136,166,160,194,156,200,146,160,194,222,230,258,274,292,334,196,258,310,272,264};
	private int[] pltx = new int[]
{502,494,472,434,448,394,440,322,340,380,364,402,420,434,464,492,304,388,430,276,332};
	private int[] plty = new int[]
{146,204,172,168,202,168,234,146,180,202,228,242,262,286,308,348,226,284,338,302,304};
	/// <summary>
	/// A grid of three columns 136 apart and three rows 122 apart; the last row holds two buttons.
	/// Each button is 130 by 116.
	/// </summary>
	private int[] btnx = new int[]
{550,686,822,550,686,822,550,686};
	private int[] btny = new int[]
{80,80,80,202,202,202,324,324};
	/// <summary>
	/// Character size for every text object. It is 48 by default, 42.5 for Japanese in the iPad
	/// branch, and 38 or 33.75 for other languages.
	/// </summary>
	private float textsize = 48f;
	/// <summary>
	/// Y of the eight ranking lines, which alternate between brand name and label.
	/// </summary>
	private int[] brandy = new int[]
{212, 242, 306, 336, 400, 430, 494, 524};
	/// <summary>
	/// Maps a field index to the plate index used to place the player icon and exclamation icons.
	/// For example, field 0 uses plate 13.
	/// </summary>
	private int[] nekupos = new int[]
{13,17,12,14,11,10,9,8,5,7,6,4,3,1,2,0,18,15,20,19,16};
	/// <summary>
	/// Maps a tip index to the area whose top brand colours that tip. For example, tip 0 is
	/// coloured from brdMap[15].
	/// </summary>
	private int[] mappos = new int[]
{15,13,14,12,11,8,10,9,7,6,5,4,2,0,3,17,20,1,16,19,18};

	/// <summary>
	/// Tests the given bits of the map's menu flags. Start passes bit 1 to decide whether the
	/// current map's name or the fallback message 42 is shown.
	/// </summary>
	public static bool Global_IsSetMenuMapFlg(ushort imap, ushort iflag)
	{
		PlayerParam playerParam = PlayerParam.GetPlayerParam;
		if (((ushort)playerParam.MenuMapFlags.MenuMapFlagArray[(int)imap] & iflag) != 0)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Clears the work fields, then loads them from PlayerParam. Start calls it before building the
	/// map tips, buttons and gauge, all of which read the loaded values.
	/// </summary>
	public void S_Init()
	{
		isExit = false;
		wait = 0;
		Mt_Work.flg = 0;
		Mt_Work.icon[0] = 0;
		Mt_Work.icon[1] = 0;
		Mt_Work.iconCnt = 0;
		Mt_Work.exit_mode = 0;
		Mt_Work.mode = 0;
		Mt_Work.textU = 0;
		Mt_Work.mapBtn[0] = 0;
		Mt_Work.mapBtn[1] = 0;
		Mt_Work.fwait = 0;
		Mt_Work.fmode = 0;
		Mt_Work.fdraw = 0;
		for (int i = 0; i < 3; i++)
		{
			Mt_Work.helpBtn[i] = 0;
		}
		Mt_Work.helpPage = 0;
		Mt_Work.MT_LoadGlobalData();
	}

	/// <summary>
	/// Only records the state. The new handler runs on the next SeqSub_Exec call.
	/// </summary>
	private void SeqSub_Chg(UITopLayout.SeqID iSeq)
	{
		this.SubSeq = iSeq;
	}

	/// <summary>
	/// Rebuilds the handler table on every call and indexes it by (int)SubSeq. The order of the
	/// entries must match the SeqID values.
	/// </summary>
	private void SeqSub_Exec()
	{
		UITopLayout.subseq[] seqTable = new UITopLayout.subseq[]
{
new UITopLayout.subseq(this.S_SeqFadeIn),new UITopLayout.subseq(this.S_SeqWait),new UITopLayout.subseq(this.S_SeqMain),new UITopLayout.subseq(this.S_SeqHelp_00),new UITopLayout.subseq(this.S_SeqHelp_01),new UITopLayout.subseq(this.S_SeqFadeOut)};
		seqTable[(int)this.SubSeq]();
	}

	/// <summary>
	/// SubSeq defaults to FadeIn (0), so the first frame with input enabled moves straight to Main.
	/// </summary>
	public void S_SeqFadeIn()
	{
		this.SeqSub_Chg(UITopLayout.SeqID.Main);
	}

	/// <summary>
	/// Counts wait down one per frame. At zero it sets textU to 2 and flag bit 2, then passes
	/// through Help_00, which returns to Main on the next call.
	/// </summary>
	public void S_SeqWait()
	{
		if (this.wait > 0)
		{
			this.wait -= 1;
		}
		else
		{
			Mt_Work.textU = 2;
			Mt_Work.flg |= 2;
			this.SeqSub_Chg(UITopLayout.SeqID.Help_00);
		}
	}

	/// <summary>
	/// Main input handler. It returns at once after an exit has been chosen (bit 4096), so a second
	/// exit cannot start while the fade runs.
	/// </summary>
	public void S_SeqMain()
	{
		if ((Mt_Work.flg & 4096) != 0)
		{
			return;
		}
		// The four tables are indexed by button index. The E variants are used when the language
		// is not Japanese, and entries are passed to PlayAnim as ints.
		UITopLayout.ANIM_[] offAnims = new UITopLayout.ANIM_[]{
			UITopLayout.ANIM_.top_btn_noi_off,
			UITopLayout.ANIM_.top_btn_itm_off,
			UITopLayout.ANIM_.top_btn_bdg_off,
			UITopLayout.ANIM_.top_btn_chp_off,
			UITopLayout.ANIM_.top_btn_mbs_off,
			UITopLayout.ANIM_.top_btn_sve_off,
			UITopLayout.ANIM_.top_btn_fri_off,
			UITopLayout.ANIM_.top_btn_mgl_off
		};
		UITopLayout.ANIM_[] offAnimsE = new UITopLayout.ANIM_[]{
			UITopLayout.ANIM_.top_btn_noi_offE,
			UITopLayout.ANIM_.top_btn_itm_offE,
			UITopLayout.ANIM_.top_btn_bdg_offE,
			UITopLayout.ANIM_.top_btn_chp_offE,
			UITopLayout.ANIM_.top_btn_mbs_offE,
			UITopLayout.ANIM_.top_btn_sve_offE,
			UITopLayout.ANIM_.top_btn_fri_offE,
			UITopLayout.ANIM_.top_btn_mgl_offE
		};
		UITopLayout.ANIM_[] onAnims = new UITopLayout.ANIM_[]{
			UITopLayout.ANIM_.top_btn_noi_on,
			UITopLayout.ANIM_.top_btn_itm_on,
			UITopLayout.ANIM_.top_btn_bdg_on,
			UITopLayout.ANIM_.top_btn_chp_on,
			UITopLayout.ANIM_.top_btn_mbs_on,
			UITopLayout.ANIM_.top_btn_sve_on,
			UITopLayout.ANIM_.top_btn_fri_on,
			UITopLayout.ANIM_.top_btn_mgl_on
		};
		UITopLayout.ANIM_[] onAnimsE = new UITopLayout.ANIM_[]{
			UITopLayout.ANIM_.top_btn_noi_onE,
			UITopLayout.ANIM_.top_btn_itm_onE,
			UITopLayout.ANIM_.top_btn_bdg_onE,
			UITopLayout.ANIM_.top_btn_chp_onE,
			UITopLayout.ANIM_.top_btn_mbs_onE,
			UITopLayout.ANIM_.top_btn_sve_onE,
			UITopLayout.ANIM_.top_btn_fri_onE,
			UITopLayout.ANIM_.top_btn_mgl_onE
		};
		// Mode 0 is the bare top screen. Any other mode here means the difficulty window is up,
		// unless a settings window has set winKind.
		if (Mt_Work.mode == 0)
		{
			// Bit 1 means a gauge drag is in progress.
			if ((Mt_Work.flg & 1) != 0)
			{
				// Tests the whole screen, so the drag continues after the finger slides off the
				// gauge strip.
				if (this.mUITouch.isActiveRect(new Rect(1f, 1f, 960f, 640f)))
				{
					// In the iPad branch, x is scaled out from the centre by 1.0666667, which is
					// 1/0.9375, undoing calctouchoffset's x scale. For example, a touch at 800
					// becomes 320 × 1.0666667 + 480 ≈ 821, which is then clamped to 816.
					float touchX = (this.mUITouch.OPosition.x - 480f) * ((this.mYtouchscale != 1f) ? 1.0666667f : 1f) + 480f;
					Mt_Work.setlvgcur(new Vector2(touchX, 590f));
					if (Mt_Work.lvgcur.x > 816f)
					{
						Mt_Work.setlvgcur(new Vector2(816f, 590f));
					}
					else if (Mt_Work.lvgcur.x < 216f)
					{
						Mt_Work.setlvgcur(new Vector2(216f, 590f));
					}
					// PosSet picks the nearest level and redraws the text if it changed.
					// GetBarScale then draws the bar and knob at the unsnapped x, so the knob
					// follows the finger.
					this.S_lvGauge_PosSet();
					this.S_lvGauge_GetBarScale((short)Mt_Work.lvgcur.x);
				}
				else
				{
					// On release, the cursor snaps to the exact position of the chosen level. The
					// mask 65530 clears bits 1 and 4 and keeps every other bit.
					this.S_lvGauge_lv2pos();
					this.S_lvGauge_GetBarScale((short)Mt_Work.lvgcur.x);
					Mt_Work.flg &= 65530;
				}
			}
			else
			{
				// Buttons follow one pattern. isClickRect true with isActiveRect false is treated
				// as a finished tap inside the rect. Both true is treated as still pressed, and
				// the pressed frame is drawn.
				if (this.mUITouch.isClickRect(this.calctouchoffset(new Rect(824f, 358f, 128f, 80f))))
				{
					if (!this.mUITouch.isActiveRect(this.calctouchoffset(new Rect(824f, 358f, 128f, 80f))))
					{
						SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_windowopen);
						// The animation steps two frames down per difficulty, and the pressed
						// frame is one higher. For example, difficulty 1 in Japanese gives 23 idle
						// and 24 pressed; in other languages it gives 139 and 140.
						this.diffbtn_spr.PlayAnim((this.isJP ? 25 : 141) - (int)Mt_Work.diff * 2);
						// Bit 8 marks the difficulty window as open. Mode 1 sends later frames to
						// the window branch, and starting the overlay fade blocks input until the
						// fade completes.
						Mt_Work.flg |= 8;
						Mt_Work.mode = 1;
						this.mOnAnimation = true;
						this.mHideAnimCount = 1f;
						this.diffwin_set();
						this.mUITouch.ResetState();
						return;
					}
					this.diffbtn_spr.PlayAnim((this.isJP ? 26 : 142) - (int)Mt_Work.diff * 2);
				}
				else
				{
					this.diffbtn_spr.PlayAnim((this.isJP ? 25 : 141) - (int)Mt_Work.diff * 2);
				}
				// A button that fails MT_SeqJumpChk shows frame 11, and tapping it only redraws
				// that frame.
				for (int i = 0; i < 8; i++)
				{
					if (this.mUITouch.isClickRect(this.calctouchoffset(new Rect((float)this.btnx[i], (float)this.btny[i], 130f, 116f))))
					{
						if (!this.mUITouch.isActiveRect(this.calctouchoffset(new Rect((float)this.btnx[i], (float)this.btny[i], 130f, 116f))))
						{
							this.mUITouch.ResetState();
							// An allowed tap records the exit mode, sets bit 4096 and saves the
							// work data. Update then starts the exit fade on this same frame.
							if (Mt_Work.MT_SeqJumpChk((short)i))
							{
								SoundManager.PlaySE(SoundManager.eSELabel.Menu_Mscratch);
								this.button_spr[i].PlayAnim((int)((!this.isJP) ? offAnimsE[i] : offAnims[i]));
								Mt_Work.exit_mode = (ushort)this.IOS2DS_[i];
								// Exit mode 5 is MAB_S, which gets an extra sound on top of the
								// scratch sound.
								if (Mt_Work.exit_mode == 5)
								{
									SoundManager.PlaySE(SoundManager.eSELabel.Menu_Mexit);
								}
								Mt_Work.flg |= 4096;
								this.mExitFlg = true;
								Mt_Work.MT_SaveGlobalData();
								return;
							}
							this.button_spr[i].PlayAnim(11);
						}
						else if (Mt_Work.MT_SeqJumpChk((short)i))
						{
							this.button_spr[i].PlayAnim((int)((!this.isJP) ? onAnimsE[i] : onAnims[i]));
						}
						else
						{
							this.button_spr[i].PlayAnim(11);
						}
					}
					else if (Mt_Work.MT_SeqJumpChk((short)i))
					{
						this.button_spr[i].PlayAnim((int)((!this.isJP) ? offAnimsE[i] : offAnims[i]));
					}
					else
					{
						this.button_spr[i].PlayAnim(11);
					}
				}
				if (this.mUITouch.isClickRect(this.calctouchoffset(new Rect(728f, 4f, 94f, 62f))))
				{
					if (!this.mUITouch.isActiveRect(this.calctouchoffset(new Rect(728f, 4f, 94f, 62f))))
					{
						this.helpbtn_spr.PlayAnim(this.isJP ? 2 : 153);
						SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_windowopen);
						this.HelpWindowSet();
						this.mUITouch.ResetState();
					}
					else
					{
						this.helpbtn_spr.PlayAnim(this.isJP ? 3 : 154);
					}
				}
				else
				{
					this.helpbtn_spr.PlayAnim(this.isJP ? 2 : 153);
				}
				// Checked on every mode-0 frame that is not a gauge drag, after the menu buttons
				// and help button.
				this.backbtnfunc();
				// A touch on the gauge strip sets bits 1 and 4 together. Dragging is handled from
				// the next frame, and the arrows are skipped this frame.
				if (this.mUITouch.isActiveRect(this.calctouchoffset(new Rect(216f, 572f, 600f, 68f))))
				{
					Mt_Work.flg |= 5;
				}
				else
				{
					// The left arrow works only above level 1. Frame 37 is locked, 38 idle and 39
					// pressed.
					if (Mt_Work.lvNow > 1)
					{
						if (this.mUITouch.isClickRect(this.calctouchoffset(new Rect(76f, 572f, 120f, 62f))))
						{
							if (this.mUITouch.isActiveRect(this.calctouchoffset(new Rect(76f, 572f, 120f, 62f))))
							{
								// The first frame of a hold steps at once and sets a 0.5 s delay.
								// Each later frame subtracts deltaTime, and when the wait reaches
								// 0 the level steps again and 0.1 is added. Holding therefore
								// steps once, then about every 0.1 s after half a second.
								if (this.repKeyKind != UITopLayout.REPKEY.LEFTKEY || (this.repKeyKind == UITopLayout.REPKEY.LEFTKEY && (this.repeatwait -= Time.deltaTime) <= 0f))
								{
									SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_gageslide);
									Mt_Work.lvNow -= 1;
									this.S_lvGauge_lv2pos();
									this.S_lvGauge_GetBarScale((short)Mt_Work.lvgcur.x);
									this.Leveltextdraw();
									this.lvgbtnl_spr.PlayAnim(39);
									if (this.repKeyKind != UITopLayout.REPKEY.LEFTKEY)
									{
										this.repKeyKind = UITopLayout.REPKEY.LEFTKEY;
										this.repeatwait = 0.5f;
									}
									else
									{
										this.repeatwait += 0.1f;
									}
								}
							}
							else
							{
								// The finger lifted inside the arrow, ending the hold. The idle
								// frame is restored and the repeat state cleared, so the next
								// press steps immediately.
								this.lvgbtnl_spr.PlayAnim(38);
								this.repKeyKind = UITopLayout.REPKEY.NONE;
								this.mUITouch.ResetState();
							}
						}
						else
						{
							// The finger is outside the arrow. A hold of this arrow is cancelled;
							// a hold of the right arrow is left alone.
							this.lvgbtnl_spr.PlayAnim(38);
							if (this.repKeyKind == UITopLayout.REPKEY.LEFTKEY)
							{
								this.repKeyKind = UITopLayout.REPKEY.NONE;
								this.mUITouch.ResetState();
							}
						}
					}
					else
					{
						this.lvgbtnl_spr.PlayAnim(37);
						if (this.repKeyKind == UITopLayout.REPKEY.LEFTKEY)
						{
							this.repKeyKind = UITopLayout.REPKEY.NONE;
							this.mUITouch.ResetState();
						}
					}
					// Mirrors the left arrow, with lvMax as the limit. Frame 40 is locked, 41 idle
					// and 42 pressed.
					if (Mt_Work.lvNow < Mt_Work.lvMax)
					{
						if (this.mUITouch.isClickRect(this.calctouchoffset(new Rect(832f, 572f, 120f, 62f))))
						{
							if (this.mUITouch.isActiveRect(this.calctouchoffset(new Rect(832f, 572f, 120f, 62f))))
							{
								if (this.repKeyKind != UITopLayout.REPKEY.RIGHTKEY || (this.repKeyKind == UITopLayout.REPKEY.RIGHTKEY && (this.repeatwait -= Time.deltaTime) <= 0f))
								{
									SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_gageslide);
									Mt_Work.lvNow += 1;
									this.S_lvGauge_lv2pos();
									this.S_lvGauge_GetBarScale((short)Mt_Work.lvgcur.x);
									this.Leveltextdraw();
									this.lvgbtnr_spr.PlayAnim(42);
									if (this.repKeyKind != UITopLayout.REPKEY.RIGHTKEY)
									{
										this.repKeyKind = UITopLayout.REPKEY.RIGHTKEY;
										this.repeatwait = 0.5f;
									}
									else
									{
										this.repeatwait += 0.1f;
									}
								}
							}
							else
							{
								this.lvgbtnr_spr.PlayAnim(41);
								this.repKeyKind = UITopLayout.REPKEY.NONE;
								this.mUITouch.ResetState();
							}
						}
						else
						{
							this.lvgbtnr_spr.PlayAnim(41);
							if (this.repKeyKind == UITopLayout.REPKEY.RIGHTKEY)
							{
								this.repKeyKind = UITopLayout.REPKEY.NONE;
								this.mUITouch.ResetState();
							}
						}
					}
					else
					{
						this.lvgbtnr_spr.PlayAnim(40);
						if (this.repKeyKind == UITopLayout.REPKEY.RIGHTKEY)
						{
							this.repKeyKind = UITopLayout.REPKEY.NONE;
							this.mUITouch.ResetState();
						}
					}
				}
			}
		}
		else if (this.winKind == UITopLayout.WINKIND_.NONE)
		{
			// First pass: the current difficulty's row shows its pressed frame and the other
			// offered rows show idle.
			for (int j = 0; j < 4; j++)
			{
				UITopLayout.DIFFICULTY_ diffMap = Mt_Work.MT_GetDecideDiff((ushort)j, Mt_Work.diffMap);
				if (diffMap != UITopLayout.DIFFICULTY_.NONE)
				{
					if ((ushort)diffMap == Mt_Work.diff)
					{
						this.selbtn_spr[j].PlayAnim((this.isJP ? 34 : 150) - (int)diffMap * 2);
					}
					else
					{
						this.selbtn_spr[j].PlayAnim((this.isJP ? 33 : 149) - (int)diffMap * 2);
					}
				}
			}
			// Second pass: unused rows are hidden and taps on offered rows are handled. Row rects
			// use the window top from basey.
			for (int k = 0; k < 4; k++)
			{
				UITopLayout.DIFFICULTY_ diffMap2 = Mt_Work.MT_GetDecideDiff((ushort)k, Mt_Work.diffMap);
				if (diffMap2 == UITopLayout.DIFFICULTY_.NONE)
				{
					this.selbtn_spr[k].Hide(true);
				}
				else
				{
					this.selbtn_spr[k].Hide(false);
					if (this.mUITouch.isClickRect(this.calctouchoffset(new Rect(234f, (float)(this.basey[this.selbtnnum] + this.diffsely[k]), 492f, 104f))))
					{
						// Choosing a row clears bit 8, stores the difficulty and returns to mode
						// 0. The fade then hides the window and redraws the difficulty button.
						if (!this.mUITouch.isActiveRect(this.calctouchoffset(new Rect(234f, (float)(this.basey[this.selbtnnum] + this.diffsely[k]), 492f, 104f))))
						{
							SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_execute);
							this.selbtn_spr[k].PlayAnim((this.isJP ? 33 : 149) - (int)diffMap2 * 2);
							Mt_Work.flg &= 65527;
							Mt_Work.diff = (ushort)diffMap2;
							Mt_Work.mode = 0;
							this.mOnAnimation = true;
							this.mHideAnimCount = 1f;
							this.mUITouch.ResetState();
						}
						else
						{
							this.selbtn_spr[k].PlayAnim((this.isJP ? 34 : 150) - (int)diffMap2 * 2);
							// While one row is held, the other offered rows are redrawn idle.
							for (int l = 0; l < 4; l++)
							{
								if (l != k)
								{
									UITopLayout.DIFFICULTY_ diffMap3 = Mt_Work.MT_GetDecideDiff((ushort)l, Mt_Work.diffMap);
									if (diffMap3 != UITopLayout.DIFFICULTY_.NONE)
									{
										this.selbtn_spr[l].PlayAnim((this.isJP ? 33 : 149) - (int)diffMap3 * 2);
									}
								}
							}
						}
					}
				}
			}
			// Close button at the window's top right. It closes without changing the difficulty.
			if (this.mUITouch.isClickRect(this.calctouchoffset(new Rect(636f, (float)(this.basey[this.selbtnnum] + 8), 92f, 52f))))
			{
				if (!this.mUITouch.isActiveRect(this.calctouchoffset(new Rect(636f, (float)(this.basey[this.selbtnnum] + 8), 92f, 52f))))
				{
					SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_windowclose);
					Mt_Work.flg &= 65527;
					Mt_Work.mode = 0;
					this.mOnAnimation = true;
					this.mHideAnimCount = 1f;
					this.mUITouch.ResetState();
					this.selclose_spr.PlayAnim(107);
				}
				else
				{
					this.selclose_spr.PlayAnim(108);
				}
			}
			else
			{
				this.selclose_spr.PlayAnim(107);
			}
		}
	}

	/// <summary>
	/// Counts the offered rows, then positions the window around them. For example, diffMap 2
	/// offers three rows, so selbtnnum is 2. The top is then at 122, the middle segments at 194 and
	/// 300, the bottom plate at 406, and the rows at 190, 296 and 402.
	/// </summary>
	private void diffwin_set()
	{
		this.selbtnnum = -1;
		for (int i = 0; i < 4; i++)
		{
			if (Mt_Work.MT_GetDecideDiff((ushort)i, Mt_Work.diffMap) != UITopLayout.DIFFICULTY_.NONE)
			{
				this.selbtnnum++;
			}
		}
		// The table in MT_GetDecideDiff sets the first slot of every row. So for diffMap 0 to 3
		// this branch, which undoes the caller's open state, is not reached.
		if (this.selbtnnum < 0)
		{
			Mt_Work.flg &= 65527;
			Mt_Work.mode = 0;
			this.mOnAnimation = false;
			this.mHideAnimCount = 0f;
			return;
		}
		this.selwin_spr.transform.position = this.calcoffset(new Vector3(222f, (float)this.basey[this.selbtnnum] + 0.5f, 14f));
		this.selwin_spr.Hide(false);
		this.selplate_spr.transform.position = this.calcoffset(new Vector3(222f, (float)(this.basey[this.selbtnnum] + this.d3ofsy[this.selbtnnum]) + 0.5f, 14f));
		this.selplate_spr.Hide(false);
		for (int i = 0; i < this.selbtnnum; i++)
		{
			this.selpar_spr[i].transform.position = this.calcoffset(new Vector3(222f, (float)(this.basey[this.selbtnnum] + this.d3ofsy[i]) + 0.5f, 14f));
			this.selpar_spr[i].Hide(false);
		}
		this.selclose_spr.transform.position = this.calcoffset(new Vector3(636f, (float)(this.basey[this.selbtnnum] + 8), 13.9f));
		this.selclose_spr.Hide(false);
		for (int i = 0; i < 4; i++)
		{
			this.selbtn_spr[i].transform.position = this.calcoffset(new Vector3(234f, (float)(this.basey[this.selbtnnum] + this.diffsely[i]), 13.9f));
		}
	}

	/// <summary>
	/// Both help states return to Main; the help window itself runs outside this sequence, through
	/// mIsHelpWinOpen.
	/// </summary>
	public void S_SeqHelp_00()
	{
		this.SeqSub_Chg(UITopLayout.SeqID.Main);
	}

	public void S_SeqHelp_01()
	{
		this.SeqSub_Chg(UITopLayout.SeqID.Main);
	}

	/// <summary>
	/// Empty: leaving is done by Update's exit fade, not by this state.
	/// </summary>
	public void S_SeqFadeOut()
	{
	}

	/// <summary>
	/// Maps lvNow onto the 600-pixel strip starting at x 216. For example, lvMax 5 and lvNow 3 give
	/// a step of 150 and x = 216 + 300 = 516.
	/// </summary>
	public void S_lvGauge_lv2pos()
	{
		short lv_Now = (short)Mt_Work.lvNow;
		short lv_Max = (short)Mt_Work.lvMax;
		short curX;
		// Equal levels pin the cursor to 816. This also covers lvMax 1, where the step formula
		// would divide by zero.
		if ((int)lv_Now == (int)lv_Max)
		{
			curX = 816;
		}
		else
		{
			float step = 600f / (float)(lv_Max - 1);
			curX = (short)(216f + ((float)(lv_Now - 1) * step));
		}
		Mt_Work.setlvgcur(new Vector2((float)curX, 590f));
	}

	/// <summary>
	/// Reverse of lv2pos: rounds the cursor x to the nearest level. For example, lvMax 5 and x 600
	/// give a step of 150 and an offset of 384, so the index is 2 with a remainder of 84. Since 84
	/// is more than 75, the level is 4. The result is clamped to 1..lvMax.
	/// </summary>
	public void S_lvGauge_PosSet()
	{
		short lvMax = (short)Mt_Work.lvMax;
		short curX = (short)Mt_Work.lvgcur.x;
		// With only one level, the level is forced to 1 and the cursor is pinned to the right end.
		if ((int)lvMax == 1)
		{
			if (Mt_Work.lvNow != 1)
			{
				this.Leveltextdraw();
			}
			Mt_Work.lvNow = 1;
			Mt_Work.setlvgcur(new Vector2(816f, 590f));
		}
		else
		{
			float step = 600f / (float)(lvMax - 1);
			int index = (int)((float)(curX - gaugex) / step);
			float remainder = (float)(curX - gaugex) - (step * (float)index);
			short newLevel;
			if (remainder > step / 2f)
			{
				newLevel = (short)(index + 2);
			}
			else
			{
				newLevel = (short)(index + 1);
			}
			if (newLevel > Mt_Work.lvMax)
			{
				newLevel = (short)Mt_Work.lvMax;
			}
			else if (newLevel < 1)
			{
				newLevel = 1;
			}
			if ((int)newLevel != (int)Mt_Work.lvNow)
			{
				Mt_Work.lvNow = (ushort)newLevel;
				this.Leveltextdraw();
			}
		}
	}

	/// <summary>
	/// Bar scale is 300 × (x - 216) / 600, exactly 300 at 816. For example, x 516 gives 150. At or
	/// left of 216 the bar is hidden and 0 is returned. The knob is placed 18 units left of x.
	/// </summary>
	public float S_lvGauge_GetBarScale(short ix)
	{
		float x = (float)ix;
		float scale;
		if (x <= 216f)
		{
			this.lvgbar_spr.Hide(true);
			scale = 0f;
		}
		else
		{
			if ((int)ix == 816)
			{
				scale = 300f;
			}
			else
			{
				scale = 300f * (x - 216f) / 600f;
			}
			this.lvgbar_spr.transform.localScale = new Vector3(scale, this.mItemBaseScaleH, 1f);
			this.lvgbar_spr.Hide(false);
		}
		this.lvgcur_spr.transform.position = this.calcoffset(new Vector3((float)(ix - 18), 572f, 15.9f));
		return scale;
	}

	/// <summary>
	/// Fade-in end callback: enables input and discards touches made during the fade. It shows the
	/// saving sprite if Start's countdown is still running, then unregisters itself.
	/// </summary>
	private void FadeinDelegate()
	{
		this.mMainFlg = true;
		this.mUITouch.ResetState();
		if (this.savingcounter > 0f)
		{
			this.nowsavingspr.gameObject.active = true;
		}
		Global.CameraFade.RemoveFadeEndFunction(new CameraFade.FadeEndDelegate(this.FadeinDelegate));
	}

	/// <summary>
	/// Fade-out end callback. It frees the message tables, then loads the scene chosen by exit_mode
	/// and unregisters itself.
	/// </summary>
	private void FadeOutDelegate()
	{
		this.Terminate();
		switch ((UITopLayout.EXIT_)Mt_Work.exit_mode)
		{
		// Leaving for MAB_S or FIELD stops the BGM and sets BGMStart, the same flag Start checks
		// before playing the menu BGM.
		case UITopLayout.EXIT_.MAB_S:
		case UITopLayout.EXIT_.FIELD:
			SoundManager.StopBGM(0.2f);
			PlayerParam.GetPlayerParam.MenuFlag |= PlayerParam.eMenuFlag.BGMStart;
	break;
		}
		switch ((UITopLayout.EXIT_)Mt_Work.exit_mode)
		{
		case UITopLayout.EXIT_.BADGE:
			Utility.ChangeLoadLevel("UI_Badge");
	break;
		case UITopLayout.EXIT_.EQUIP:
			Utility.ChangeLoadLevel("UI");
	break;
		case UITopLayout.EXIT_.FIELD:
			Global.GetFieldParam().EnterMode = FieldParam.FLD_ENTERMODE.MENU;
			FieldManager.Enter();
	break;
		case UITopLayout.EXIT_.MAB_S:
			MiscParam.GetMiscParam.mbsMenuKind = MiscParam.MBSMENU_.MULTIENTER;
			Utility.ChangeLoadLevel("UI_MbsRank");
	break;
		case UITopLayout.EXIT_.NOIZE:
			Utility.ChangeLoadLevel("UI_NRep");
	break;
		case UITopLayout.EXIT_.SAVE:
			Utility.ChangeLoadLevel("UI_Record");
	break;
		case UITopLayout.EXIT_.SCENA:
			Utility.ChangeLoadLevel("UI_Chapter");
	break;
		case UITopLayout.EXIT_.FRIEND:
			Utility.ChangeLoadLevel("UI_FriendList");
	break;
		case UITopLayout.EXIT_.COMM:
			Utility.ChangeLoadLevel("UI_Commu");
	break;
		// DEBUG (8), and any value not listed, loads the Debug scene.
		default:
			Utility.ChangeLoadLevel("Debug");
	break;
		}
		Global.CameraFade.RemoveFadeEndFunction(new CameraFade.FadeEndDelegate(this.FadeOutDelegate));
	}

	/// <summary>
	/// Converts a layout point (origin top left, y down) to world space; z passes through. On a
	/// normal screen, (480, 320) gives x = 720 - 720 = 0 and y = 480 - 0 - 480 = 0, the centre. The
	/// iPad values map it to 0,0 as well.
	/// </summary>
	private Vector3 calcoffset(Vector3 inpos)
	{
		return new Vector3
		{
			x = inpos.x * this.mBaseScaleW - this.mBasewidth / 2f,
			y = this.mBaseheight / 2f - this.mBaseOffsetY - inpos.y * this.mBaseScaleH,
			z = inpos.z
		};
	}

	/// <summary>
	/// In the iPad branch, a layout rect is shrunk about the point (480, 320): x by 0.9375 and y by
	/// 0.8333. For example, the back button rect (838, 4, 94, 62) becomes about (815.6, 56.7, 88.1,
	/// 51.7).
	/// </summary>
	private Rect calctouchoffset(Rect inRect)
	{
		Rect result = default(Rect);
		if (this.mYtouchscale == 1f)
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
	/// The x-only form of calctouchoffset's mapping.
	/// </summary>
	private float gettouchpositionx(float ipos)
	{
		float result = ipos;
		if (this.mYtouchscale != 1f)
		{
			result = (ipos - 480f) * 0.9375f + 480f;
		}
		return result;
	}

	/// <summary>
	/// Back button at the top right. mExitFlg guards against a second exit while the first is
	/// pending. On a tap, the work data is saved and Update begins the fade.
	/// </summary>
	private void backbtnfunc()
	{
		if (this.mUITouch.isClickRect(this.calctouchoffset(new Rect(838f, 4f, 94f, 62f))))
		{
			if (!this.mUITouch.isActiveRect(this.calctouchoffset(new Rect(838f, 4f, 94f, 62f))))
			{
				if (!this.mExitFlg)
				{
					this.mExitFlg = true;
					Mt_Work.flg |= 4096;
					if (UITopLayout.mDebugMenuflag)
					{
						Mt_Work.exit_mode = 8;
					}
					else
					{
						Mt_Work.exit_mode = 9;
					}
					SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_return);
					SoundManager.PlaySE(SoundManager.eSELabel.Menu_Mexit);
					Mt_Work.MT_SaveGlobalData();
				}
				this.backbtn_spr.PlayAnim(0);
				this.mUITouch.ResetState();
			}
			else
			{
				this.backbtn_spr.PlayAnim(1);
			}
		}
		else
		{
			this.backbtn_spr.PlayAnim(0);
		}
	}

	/// <summary>
	/// Opens the help window: mode 1 and the overlay fade block input until the fade ends.
	/// HelpWindowUpdate then fills the page text.
	/// </summary>
	private void HelpWindowSet()
	{
		this.mIsHelpWinOpen = true;
		this.mHideAnimCount = 1f;
		this.mOnAnimation = true;
		Mt_Work.mode = 1;
		// Sprite 13, the top-page button, uses frame 17 for non-Japanese text. Sprite 11 is
		// stretched 152 times vertically, and sprite 9, the tutorial plate, is tinted.
		for (int i = 0; i < 14; i++)
		{
			this.helpwin_spr[i].gameObject.active = true;
			this.helpwin_spr[i].transform.position = this.calcoffset(new Vector3((float)this.hwinx[i], (float)this.hwiny[i], 13.98f + this.hwind[i]));
			if (i == 13 && !this.isJP)
			{
				this.helpwin_spr[i].PlayAnim(17);
			}
			else
			{
				this.helpwin_spr[i].PlayAnim(this.hwina[i]);
			}
			this.helpwin_spr[i].Hide(false);
			if (i == 11)
			{
				this.helpwin_spr[i].transform.localScale = new Vector3(1f, 152f, 1f);
			}
			if (i == 9)
			{
				this.helpwin_spr[i].SetColor(new Color(0.7f, 0.8f, 1f, 1f));
			}
		}
		// Text 0 is the title and text 2 the body. Text 8 labels the tutorial plate and texts 3 to
		// 7 label the jump plates. Text 1 is not filled here.
		this.helpwintext[0].gameObject.active = true;
		this.helpwintext[0].Text = "[#000000]" + MENU_HELPMESS_.GetMessage(0);
		this.helpwintext[0].transform.position = this.calcoffset(new Vector3(128f, 22f + UITopLayout.langtextofsy, 13.97f));
		this.helpwintext[0].Hide(false);
		this.helpwintext[2].gameObject.active = true;
		this.helpwintext[2].Text = "[#000000]" + MENU_HELPMESS_.GetMessage(8);
		this.helpwintext[2].transform.position = this.calcoffset(new Vector3(154f, 74f + UITopLayout.langtextofsy, 13.97f));
		this.helpwintext[2].Hide(false);
		// Non-Japanese body text wraps at 692 layout units, scaled to world width.
		if (!this.isJP)
		{
			this.helpwintext[2].maxWidth = 692f * this.mBaseScaleW;
		}
		this.helpwintext[8].gameObject.active = true;
		this.helpwintext[8].SetAnchor(SpriteText.Anchor_Pos.Upper_Center);
		this.helpwintext[8].SetAlignment(SpriteText.Alignment_Type.Center);
		this.helpwintext[8].Text = "[#000000]" + MENU_HELPMESS_.GetMessage(7);
		this.helpwintext[8].Hide(false);
		// Labels sit 183 right of and 25 below their plate's corner, anchored at upper centre.
		this.helpwintext[8].transform.position = this.calcoffset(new Vector3((float)(this.hwinx[9] + 183), (float)(this.hwiny[9] + 33 - 8) + UITopLayout.langtextofsy, 13.94f));
		for (int i = 0; i < this.jumppage.Length; i++)
		{
			this.helpwintext[3 + i].gameObject.active = true;
			this.helpwintext[3 + i].SetAnchor(SpriteText.Anchor_Pos.Upper_Center);
			this.helpwintext[3 + i].SetAlignment(SpriteText.Alignment_Type.Center);
			string message = MENU_HELPMESS_.GetMessage(0 + this.jumppage[i]);
			// If the page title has a line break, only its first line is used as a plate label.
			if (message.Replace("\n", string.Empty).Length != message.Length)
			{
				message = message.Split(new char[]
{
'\n'})[0];
			}
			this.helpwintext[3 + i].Text = "[#1C1C1C]" + message;
			this.helpwintext[3 + i].transform.position = this.calcoffset(new Vector3((float)(this.hwinx[i + 4] + 183), (float)(this.hwiny[i + 4] + 33 - 8) + UITopLayout.langtextofsy, 13.94f));
			this.helpwintext[3 + i].Hide(false);
		}
		this.HelpWindowUpdate();
	}

	/// <summary>
	/// Refreshes title and body for helpPage and shows the jump plates and frame only on page 0.
	/// Page 0 locks the left arrow (frame 1) and page 6 locks the right (frame 4).
	/// </summary>
	private void HelpWindowUpdate()
	{
		this.helpwintext[0].Text = "[#000000]" + MENU_HELPMESS_.GetMessage(0 + Mt_Work.helpPage).Replace("\n", string.Empty);
		string message = MENU_HELPMESS_.GetMessage(8 + Mt_Work.helpPage);
		// A body message that starts with '[' is used as is. Any other message gets the default
		// colour prefix.
		if (message.ToCharArray()[0] == '[')
		{
			this.helpwintext[2].Text = message;
		}
		else
		{
			this.helpwintext[2].Text = "[#1C1C1C]" + message;
		}
		if (Mt_Work.helpPage == 0)
		{
			for (int i = 0; i < this.jumppage.Length; i++)
			{
				this.helpwin_spr[4 + i].gameObject.active = true;
				this.helpwintext[3 + i].gameObject.active = true;
			}
			this.helpwin_spr[9].gameObject.active = true;
			this.helpwintext[8].gameObject.active = true;
			this.helpwin_spr[10].gameObject.active = true;
			this.helpwin_spr[11].gameObject.active = true;
			this.helpwin_spr[12].gameObject.active = true;
		}
		else
		{
			for (int i = 0; i < this.jumppage.Length; i++)
			{
				this.helpwin_spr[4 + i].gameObject.active = false;
				this.helpwintext[3 + i].gameObject.active = false;
			}
			this.helpwin_spr[9].gameObject.active = false;
			this.helpwintext[8].gameObject.active = false;
			this.helpwin_spr[10].gameObject.active = false;
			this.helpwin_spr[11].gameObject.active = false;
			this.helpwin_spr[12].gameObject.active = false;
		}
		if (Mt_Work.helpPage == 0)
		{
			this.helpwin_spr[2].PlayAnim(1);
		}
		if (Mt_Work.helpPage == 6)
		{
			this.helpwin_spr[3].PlayAnim(4);
		}
	}

	/// <summary>
	/// Hides every help object at once. It then fades the overlay out: mode 0 uses faderev, and
	/// when the fade ends HideAnimation hides the overlay.
	/// </summary>
	private void HelpWindowClose()
	{
		this.mIsHelpWinOpen = false;
		this.mHideAnimCount = 1f;
		this.mOnAnimation = true;
		Mt_Work.mode = 0;
		for (int i = 0; i < 14; i++)
		{
			this.helpwin_spr[i].gameObject.active = false;
		}
		for (int i = 0; i < 9; i++)
		{
			this.helpwintext[i].gameObject.active = false;
		}
	}

	/// <summary>
	/// Help window input: close, previous, next, back to top, the page-0 jump plates and the
	/// tutorial plate. Pages run from 0 to 6.
	/// </summary>
	private void helpwindowfunc()
	{
		Rect closeRect = this.calctouchoffset(new Rect(760f, 16f, 92f, 52f));
		if (this.mUITouch.isClickRect(closeRect))
		{
			if (!this.mUITouch.isActiveRect(closeRect))
			{
				SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_windowclose);
				this.HelpWindowClose();
				this.mUITouch.ResetState();
			}
			else
			{
				this.helpwin_spr[1].PlayAnim(13);
			}
		}
		else
		{
			this.helpwin_spr[1].PlayAnim(12);
		}
		// Previous and top buttons work only after page 0.
		if (Mt_Work.helpPage > 0)
		{
			if (this.mUITouch.isClickRect(this.calctouchoffset(new Rect(108f, 574f, 132f, 48f))))
			{
				if (!this.mUITouch.isActiveRect(this.calctouchoffset(new Rect(108f, 574f, 132f, 48f))))
				{
					SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_pagechange);
					Mt_Work.helpPage -= 1;
					this.HelpWindowUpdate();
					if (Mt_Work.helpPage == 0)
					{
						this.helpwin_spr[2].PlayAnim(1);
						this.helpwin_spr[13].PlayAnim((int)((!this.isJP) ? 17 : 7));
					}
					else
					{
						this.helpwin_spr[2].PlayAnim(2);
					}
					this.mUITouch.ResetState();
				}
				else
				{
					this.helpwin_spr[2].PlayAnim(3);
				}
			}
			else
			{
				this.helpwin_spr[2].PlayAnim(2);
			}
			// The top button jumps back to page 0 and redraws both controls in their page-0 state.
			Rect topRect = this.calctouchoffset(new Rect(604f, 16f, 140f, 52f));
			if (this.mUITouch.isClickRect(topRect))
			{
				if (!this.mUITouch.isActiveRect(topRect))
				{
					SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_execute);
					Mt_Work.helpPage = 0;
					this.HelpWindowUpdate();
					this.helpwin_spr[2].PlayAnim(1);
					this.helpwin_spr[13].PlayAnim((int)((!this.isJP) ? 17 : 7));
					this.mUITouch.ResetState();
				}
				else
				{
					this.helpwin_spr[13].PlayAnim((int)((!this.isJP) ? 19 : 9));
				}
			}
			else if (Mt_Work.helpPage == 0)
			{
				this.helpwin_spr[13].PlayAnim((int)((!this.isJP) ? 17 : 7));
			}
			else
			{
				this.helpwin_spr[13].PlayAnim((int)((!this.isJP) ? 18 : 8));
			}
		}
		// The next button works up to page 5; reaching page 6 shows the locked right arrow.
		if (Mt_Work.helpPage < 6)
		{
			if (this.mUITouch.isClickRect(this.calctouchoffset(new Rect(720f, 574f, 132f, 48f))))
			{
				if (!this.mUITouch.isActiveRect(this.calctouchoffset(new Rect(720f, 574f, 132f, 48f))))
				{
					SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_pagechange);
					Mt_Work.helpPage += 1;
					this.HelpWindowUpdate();
					if (Mt_Work.helpPage == 6)
					{
						this.helpwin_spr[3].PlayAnim(4);
					}
					else
					{
						this.helpwin_spr[3].PlayAnim(5);
					}
					this.mUITouch.ResetState();
				}
				else
				{
					this.helpwin_spr[3].PlayAnim(6);
				}
			}
			else
			{
				this.helpwin_spr[3].PlayAnim(5);
			}
		}
		// Jump plates exist only on page 0. While a plate is pressed it shows frame 11 and its
		// label moves 2 units right and down, then returns on release.
		if (Mt_Work.helpPage == 0)
		{
			for (int i = 0; i < this.jumppage.Length; i++)
			{
				Rect pageRect = this.calctouchoffset(new Rect((float)this.hwinx[i + 4], (float)this.hwiny[i + 4], 366f, 92f));
				if (this.mUITouch.isClickRect(pageRect))
				{
					if (!this.mUITouch.isActiveRect(pageRect))
					{
						SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_execute);
						Mt_Work.helpPage = (ushort)this.jumppage[i];
						this.helpwin_spr[i + 4].PlayAnim(10);
						this.HelpWindowUpdate();
						this.mUITouch.ResetState();
					}
					else
					{
						this.helpwin_spr[i + 4].PlayAnim(11);
						this.helpwintext[i + 3].transform.position = this.calcoffset(new Vector3((float)(this.hwinx[i + 4] + 183 + 2), (float)(this.hwiny[i + 4] + 33 - 8 + 2) + UITopLayout.langtextofsy, 13.94f));
					}
				}
				else
				{
					this.helpwin_spr[i + 4].PlayAnim(10);
					this.helpwintext[i + 3].transform.position = this.calcoffset(new Vector3((float)(this.hwinx[i + 4] + 183), (float)(this.hwiny[i + 4] + 33 - 8) + UITopLayout.langtextofsy, 13.94f));
				}
			}
			// The tutorial plate sets the tutorial flag and an opaque black overlay, then loads
			// TutorialScene directly. This skips the mExitFlg fade path and FadeOutDelegate.
			Rect tutorialRect = this.calctouchoffset(new Rect((float)this.hwinx[9], (float)this.hwiny[9], 366f, 92f));
			if (this.mUITouch.isClickRect(tutorialRect))
			{
				if (!this.mUITouch.isActiveRect(tutorialRect))
				{
					SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_execute);
					TutorialManager.IsHelpTutorial = true;
					Global.CameraFade.SetScreenOverlayColor(new Color(0f, 0f, 0f, 1f));
					Utility.ChangeLoadLevel("TutorialScene");
				}
				else
				{
					this.helpwin_spr[9].PlayAnim(11);
					this.helpwintext[8].transform.position = this.calcoffset(new Vector3((float)(this.hwinx[9] + 183 + 2), (float)(this.hwiny[9] + 33 - 8 + 2) + UITopLayout.langtextofsy, 13.94f));
				}
			}
			else
			{
				this.helpwin_spr[9].PlayAnim(10);
				this.helpwintext[8].transform.position = this.calcoffset(new Vector3((float)(this.hwinx[9] + 183), (float)(this.hwiny[9] + 33 - 8) + UITopLayout.langtextofsy, 13.94f));
			}
		}
	}

	/// <summary>
	/// Places switch 2's knob at 682 when on or 88 units left (594) when off.
	/// </summary>
	private void slideswitchupdate()
	{
		this.windowbtn_spr[2].transform.position = this.calcoffset(new Vector3((float)(this.updatewinx[2] - ((!this.slideswitchstate) ? 88 : 0)), (float)this.updatewiny[2], 13.8f));
	}

	/// <summary>
	/// Opens the settings window. The switches start from the saved values (IsHashHide inverted),
	/// and the first keyword is copied into inputstr for editing; nothing is written back unless OK
	/// is tapped.
	/// </summary>
	private void makeupdatewin()
	{
		this.window_spr.gameObject.active = true;
		this.window_spr.transform.position = this.calcoffset(new Vector3(158f, 66f, 13.9f));
		this.window_spr.PlayAnim(this.isJP ? 101 : 159);
		this.window_spr.Hide(false);
		this.slideswitchstate = !MiscParam.GetMiscParam.IsHashHide;
		this.slideswitchstate2 = MiscParam.GetMiscParam.IsFriendTweetView;
		for (int i = 0; i < 6; i++)
		{
			this.windowbtn_spr[i].gameObject.active = true;
			this.windowbtn_spr[i].transform.position = this.calcoffset(new Vector3((float)this.updatewinx[i], (float)this.updatewiny[i], 13.8f));
			// The two switches start at 682 when on and are drawn 88 to the left when off, the
			// same positions the drag code snaps to.
			if (i == 2)
			{
				if (!this.slideswitchstate)
				{
					this.windowbtn_spr[i].transform.position = this.calcoffset(new Vector3((float)(this.updatewinx[i] - 88), (float)this.updatewiny[i], 13.8f));
				}
			}
			else if (i == 5 && !this.slideswitchstate2)
			{
				this.windowbtn_spr[i].transform.position = this.calcoffset(new Vector3((float)(this.updatewinx[i] - 88), (float)this.updatewiny[i], 13.8f));
			}
			this.windowbtn_spr[i].PlayAnim((int)((!this.isJP) ? this.updatewinaE[i] : this.updatewina[i]));
			this.windowbtn_spr[i].Hide(false);
		}
		this.windowtext[0].gameObject.active = true;
		this.windowtext[0].Text = "[#FAFFFF]" + MENU_SYSTEM_.GetMessage(283);
		this.windowtext[0].transform.position = this.calcoffset(new Vector3(188f, 82f + UITopLayout.langtextofsy, 13.8f));
		this.windowtext[0].Hide(false);
		this.inputstr = MiscParam.GetMiscParam.TwitterKeywords[0];
		this.tagtext.gameObject.active = true;
		TestFontSprite.iOSFontSetAreaUI(this.tagtext, 574, 64, this.isiPad);
		TestFontSprite.iOSFontSetAutoLF(this.tagtext, false);
		TestFontSprite.iOSFontPrintForUI(this.tagtext, this.inputstr, new Vector3(196f, 436f, 13.8f), Color.black);
		// Switch 2 is locked under a cover while the keyword is empty, and switch 5 while there
		// are no friends.
		if (MiscParam.GetMiscParam.TwitterKeywords[0] == null || MiscParam.GetMiscParam.TwitterKeywords[0] == string.Empty)
		{
			this.isHashSwitchEnable = false;
			this.switchcoverspr1.gameObject.active = true;
		}
		else
		{
			this.isHashSwitchEnable = true;
			this.switchcoverspr1.gameObject.active = false;
		}
		if (MiscParam.GetMiscParam.GetFriendNum() == 0)
		{
			this.isFriendSwitchEnable = false;
			this.switchcoverspr2.gameObject.active = true;
		}
		else
		{
			this.isFriendSwitchEnable = true;
			this.switchcoverspr2.gameObject.active = false;
		}
		// Mode 1 with winKind WMAIN makes S_SeqMain skip its branches, so Update's switch runs
		// updatewinfunc once the fade ends.
		this.cautionmessage.gameObject.active = true;
		this.mHideAnimCount = 1f;
		this.mOnAnimation = true;
		Mt_Work.mode = 1;
		this.winKind = UITopLayout.WINKIND_.WMAIN;
	}

	/// <summary>
	/// Deactivates everything makeupdatewin activated, caution text included.
	/// </summary>
	private void termupdatewin()
	{
		this.window_spr.Hide(true);
		this.window_spr.gameObject.active = false;
		for (int i = 0; i < 6; i++)
		{
			this.windowbtn_spr[i].Hide(true);
			this.windowbtn_spr[i].gameObject.active = false;
		}
		this.windowtext[0].Hide(true);
		this.windowtext[0].gameObject.active = false;
		this.tagtext.gameObject.active = false;
		this.switchcoverspr1.gameObject.active = false;
		this.switchcoverspr2.gameObject.active = false;
		this.cautionmessage.gameObject.active = false;
	}

	/// <summary>
	/// Settings window input. An active drag is handled first; otherwise the buttons are tested and
	/// a new drag may start.
	/// </summary>
	private void updatewinfunc()
	{
		if (this.isSlideSwitchDrugging)
		{
			// On release the knob snaps to 594 (off) or 682 (on), split at 638, the midpoint. For
			// example, a release at x 650 turns the switch on.
			if (this.mUITouch.State == UITouchControl.eTouchState.NONE)
			{
				this.SlideSwitchActX = this.mUITouch.OPosition.x - this.SlideSwitchOfsx;
				if (this.SlideSwitchActX <= 638f)
				{
					this.windowbtn_spr[2].transform.position = this.calcoffset(new Vector3(594f, (float)this.updatewiny[2], 13.8f));
					this.slideswitchstate = false;
					SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_cursor);
				}
				else
				{
					this.windowbtn_spr[2].transform.position = this.calcoffset(new Vector3(682f, (float)this.updatewiny[2], 13.8f));
					this.slideswitchstate = true;
					SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_cursor);
				}
				this.isSlideSwitchDrugging = false;
				this.mUITouch.ResetState();
			}
			else
			{
				// While held, the knob follows the finger minus the grab offset, clamped to the
				// 594..682 track.
				this.SlideSwitchActX = this.mUITouch.OPosition.x - this.SlideSwitchOfsx;
				if (this.SlideSwitchActX <= 594f)
				{
					this.SlideSwitchActX = 594f;
				}
				else if (this.SlideSwitchActX >= 682f)
				{
					this.SlideSwitchActX = 682f;
				}
				this.windowbtn_spr[2].transform.position = this.calcoffset(new Vector3(this.SlideSwitchActX, (float)this.updatewiny[2], 13.8f));
			}
		}
		else if (this.isSlideSwitchDrugging2)
		{
			if (this.mUITouch.State == UITouchControl.eTouchState.NONE)
			{
				this.SlideSwitchActX2 = this.mUITouch.OPosition.x - this.SlideSwitchOfsx2;
				if (this.SlideSwitchActX2 <= 638f)
				{
					this.windowbtn_spr[5].transform.position = this.calcoffset(new Vector3(594f, (float)this.updatewiny[5], 13.8f));
					this.slideswitchstate2 = false;
					SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_cursor);
				}
				else
				{
					this.windowbtn_spr[5].transform.position = this.calcoffset(new Vector3(682f, (float)this.updatewiny[5], 13.8f));
					this.slideswitchstate2 = true;
					SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_cursor);
				}
				this.isSlideSwitchDrugging2 = false;
				this.mUITouch.ResetState();
			}
			else
			{
				this.SlideSwitchActX2 = this.mUITouch.OPosition.x - this.SlideSwitchOfsx2;
				if (this.SlideSwitchActX2 <= 594f)
				{
					this.SlideSwitchActX2 = 594f;
				}
				else if (this.SlideSwitchActX2 >= 682f)
				{
					this.SlideSwitchActX2 = 682f;
				}
				this.windowbtn_spr[5].transform.position = this.calcoffset(new Vector3(this.SlideSwitchActX2, (float)this.updatewiny[5], 13.8f));
			}
		}
		else
		{
			for (int i = 0; i < 6; i++)
			{
				// Buttons 2 and 5 are slide switches, handled in the else branch; the rest are
				// tapped.
				if (i != 2 && i != 5)
				{
					Rect btnRect = this.calctouchoffset(new Rect((float)this.updatewinx[i], (float)this.updatewiny[i], (float)this.updatewinw[i], (float)this.updatewinh[i]));
					if (this.mUITouch.isClickRect(btnRect))
					{
						if (!this.mUITouch.isActiveRect(btnRect))
						{
							switch ((UITopLayout.WINDOWBTN_)i)
							{
							// OK writes both switches and the keyword back to MiscParam. With a
							// keyword, the updating window opens straight away, with the fade
							// cleared so it takes input at once; without one, the overlay fades
							// out.
							case UITopLayout.WINDOWBTN_.OK:
								this.termupdatewin();
								this.mOnAnimation = true;
								this.mHideAnimCount = 1f;
								Mt_Work.mode = 2;
								this.winKind = UITopLayout.WINKIND_.NONE;
								SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_execute);
								MiscParam.GetMiscParam.IsHashHide = !this.slideswitchstate;
								MiscParam.GetMiscParam.IsFriendTweetView = this.slideswitchstate2;
								MiscParam.GetMiscParam.TwitterKeywords[0] = this.inputstr;
								if (this.inputstr != string.Empty && this.inputstr != null)
								{
									this.makeupdatingwin();
									this.mOnAnimation = false;
									this.mHideAnimCount = 0f;
								}
								else
								{
									this.mOnAnimation = true;
									this.mHideAnimCount = 1f;
									Mt_Work.mode = 2;
									this.winKind = UITopLayout.WINKIND_.NONE;
								}
								this.mUITouch.ResetState();
								return;
							// Close and Cancel discard the edits, since nothing here writes to
							// MiscParam.
							case UITopLayout.WINDOWBTN_.CLOSE:
							case UITopLayout.WINDOWBTN_.CANCEL:
								this.termupdatewin();
								this.mOnAnimation = true;
								this.mHideAnimCount = 1f;
								Mt_Work.mode = 2;
								this.winKind = UITopLayout.WINKIND_.NONE;
								SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_windowclose);
								this.mUITouch.ResetState();
								return;
							// Opens the system keyboard on the current keyword. mKeyboardFlg then
							// makes Update poll the keyboard instead of this window.
							case UITopLayout.WINDOWBTN_.INPUT:
								this.KeyBoard = iPhoneKeyboard.Open(this.inputstr, UnityEngine.iPhoneKeyboardType.Default);
								SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_execute);
								this.mKeyboardFlg = true;
								break;
							default:
								break;
							}
							this.windowbtn_spr[i].PlayAnim((int)((!this.isJP) ? this.updatewinaE[i] : this.updatewina[i]));
							this.mUITouch.ResetState();
						}
						else
						{
							this.windowbtn_spr[i].PlayAnim((int)((!this.isJP) ? this.updatewinaonE[i] : this.updatewinaon[i]));
						}
					}
					else
					{
						this.windowbtn_spr[i].PlayAnim((int)((!this.isJP) ? this.updatewinaE[i] : this.updatewina[i]));
					}
				}
				else
				{
					// A drag can start only on an enabled switch, and only by touching its knob
					// where it is drawn: 88 left when off. The grab offset is the touch x minus
					// the knob's left edge.
					if (this.isHashSwitchEnable && i == 2)
					{
						if (!this.slideswitchstate)
						{
							if (this.mUITouch.isTouchOnRect(this.calctouchoffset(new Rect((float)(this.updatewinx[i] - 88), (float)this.updatewiny[i], (float)this.updatewinw[i], (float)this.updatewinh[i]))))
							{
								this.isSlideSwitchDrugging = true;
								this.SlideSwitchOfsx = this.mUITouch.OPosition.x - (float)(this.updatewinx[i] - 88);
							}
						}
						else if (this.mUITouch.isTouchOnRect(this.calctouchoffset(new Rect((float)this.updatewinx[i], (float)this.updatewiny[i], (float)this.updatewinw[i], (float)this.updatewinh[i]))))
						{
							this.isSlideSwitchDrugging = true;
							this.SlideSwitchOfsx = this.mUITouch.OPosition.x - (float)this.updatewinx[i];
						}
					}
					if (this.isFriendSwitchEnable && i == 5)
					{
						if (!this.slideswitchstate2)
						{
							if (this.mUITouch.isTouchOnRect(this.calctouchoffset(new Rect((float)(this.updatewinx[i] - 88), (float)this.updatewiny[i], (float)this.updatewinw[i], (float)this.updatewinh[i]))))
							{
								this.isSlideSwitchDrugging2 = true;
								this.SlideSwitchOfsx2 = this.mUITouch.OPosition.x - (float)(this.updatewinx[i] - 88);
							}
						}
						else if (this.mUITouch.isTouchOnRect(this.calctouchoffset(new Rect((float)this.updatewinx[i], (float)this.updatewiny[i], (float)this.updatewinw[i], (float)this.updatewinh[i]))))
						{
							this.isSlideSwitchDrugging2 = true;
							this.SlideSwitchOfsx2 = this.mUITouch.OPosition.x - (float)this.updatewinx[i];
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Shows the waiting window with a cancel button and sets ishashwaiting so that updatingwinfunc
	/// sends its request on its first call.
	/// </summary>
	private void makeupdatingwin()
	{
		this.window_spr.gameObject.active = true;
		this.window_spr.transform.position = this.calcoffset(new Vector3(158f, 180f, 13.9f));
		this.window_spr.PlayAnim(110);
		this.window_spr.Hide(false);
		this.windowbtn_spr[0].gameObject.active = true;
		this.windowbtn_spr[0].transform.position = this.calcoffset(new Vector3((float)this.messbtnx, (float)this.messbtny, 13.8f));
		this.windowbtn_spr[0].PlayAnim(this.isJP ? 105 : 151);
		this.windowbtn_spr[0].Hide(false);
		this.windowtext[0].gameObject.active = true;
		this.windowtext[0].Text = "[#FAFFFF]" + MENU_SYSTEM_.GetMessage(284);
		this.windowtext[0].transform.position = this.calcoffset(new Vector3(188f, 196f + UITopLayout.langtextofsy, 13.8f));
		this.windowtext[0].Hide(false);
		this.windowtext[1].gameObject.active = true;
		this.windowtext[1].Text = "[#1C1C1C]" + MENU_SYSTEM_.GetMessage(285);
		this.windowtext[1].transform.position = this.calcoffset(new Vector3(214f, 286f + UITopLayout.langtextofsy, 13.8f));
		this.windowtext[1].Hide(false);
		this.mHideAnimCount = 1f;
		this.mOnAnimation = true;
		Mt_Work.mode = 1;
		this.winKind = UITopLayout.WINKIND_.UPDATING;
		this.ishashwaiting = true;
	}

	private void termupdatingwin()
	{
		this.window_spr.Hide(true);
		this.window_spr.gameObject.active = false;
		this.windowbtn_spr[0].Hide(true);
		this.windowbtn_spr[0].gameObject.active = false;
		this.windowtext[0].Hide(true);
		this.windowtext[0].gameObject.active = false;
		this.windowtext[1].Hide(true);
		this.windowtext[1].gameObject.active = false;
	}

	/// <summary>
	/// Polls comment slot 99. The request is sent once, when the slot is not already waiting. After
	/// that the window stays until the status leaves WAIT or the user cancels.
	/// </summary>
	private void updatingwinfunc()
	{
		bool isWaiting = false;
		bool isReady = false;
		bool isError = false;
		if (this.ishashwaiting && UITextControl.GetCommentStatus(99) != UITextControl.RSTATE_.WAIT)
		{
			this.ishashwaiting = false;
			UITextControl.RequestHashFlush();
			UITextControl.RequestTwitterOne(99);
		}
		UITextControl.RSTATE_ commentStatus = UITextControl.GetCommentStatus(99);
		if (commentStatus == UITextControl.RSTATE_.WAIT)
		{
			isWaiting = true;
		}
		else if (commentStatus == UITextControl.RSTATE_.READY)
		{
			isReady = true;
		}
		else if (commentStatus == UITextControl.RSTATE_.ERROR)
		{
			isError = true;
		}
		// Any status other than WAIT closes the waiting window and opens a report. READY uses
		// messages 286/287, ERROR uses 288/289, and anything else 290/291.
		if (!isWaiting)
		{
			this.termupdatingwin();
			SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_windowopen);
			if (isReady)
			{
				this.makereportwindow(MENU_SYSTEM_.GetMessage(286), MENU_SYSTEM_.GetMessage(287));
			}
			else if (isError)
			{
				this.makereportwindow(MENU_SYSTEM_.GetMessage(288), MENU_SYSTEM_.GetMessage(289));
			}
			else
			{
				this.makereportwindow(MENU_SYSTEM_.GetMessage(290), MENU_SYSTEM_.GetMessage(291));
			}
			this.mHideAnimCount = 0f;
			this.mOnAnimation = false;
			return;
		}
		// Cancelling shows report 292/293 at once, while the request stays as issued.
		if (this.mUITouch.isClickRect(this.calctouchoffset(new Rect((float)this.messbtnx, (float)this.messbtny, (float)this.messbtnw, (float)this.messbtnh))))
		{
			if (!this.mUITouch.isActiveRect(this.calctouchoffset(new Rect((float)this.messbtnx, (float)this.messbtny, (float)this.messbtnw, (float)this.messbtnh))))
			{
				this.windowbtn_spr[0].PlayAnim(this.isJP ? 105 : 151);
				this.termupdatingwin();
				SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_windowopen);
				this.makereportwindow(MENU_SYSTEM_.GetMessage(292), MENU_SYSTEM_.GetMessage(293));
				this.mUITouch.ResetState();
				this.mHideAnimCount = 0f;
				this.mOnAnimation = false;
			}
			else
			{
				this.windowbtn_spr[0].PlayAnim(this.isJP ? 106 : 152);
			}
		}
		else
		{
			this.windowbtn_spr[0].PlayAnim(this.isJP ? 105 : 151);
		}
	}

	/// <summary>
	/// Opens a one-button report window with the given title and body in mode 1.
	/// </summary>
	private void makereportwindow(string ititle, string icomment)
	{
		this.window_spr.gameObject.active = true;
		this.window_spr.transform.position = this.calcoffset(new Vector3(158f, 180f, 13.9f));
		this.window_spr.PlayAnim(110);
		this.window_spr.Hide(false);
		this.windowbtn_spr[0].gameObject.active = true;
		this.windowbtn_spr[0].transform.position = this.calcoffset(new Vector3((float)this.messbtnx, (float)this.messbtny, 13.8f));
		this.windowbtn_spr[0].PlayAnim(this.isJP ? 111 : 155);
		this.windowbtn_spr[0].Hide(false);
		this.windowtext[0].gameObject.active = true;
		this.windowtext[0].Text = "[#FAFFFF]" + ititle;
		this.windowtext[0].transform.position = this.calcoffset(new Vector3(188f, 196f + UITopLayout.langtextofsy, 13.8f));
		this.windowtext[0].Hide(false);
		this.windowtext[1].gameObject.active = true;
		this.windowtext[1].Text = "[#1C1C1C]" + icomment;
		this.windowtext[1].transform.position = this.calcoffset(new Vector3(214f, 286f + UITopLayout.langtextofsy, 13.8f));
		this.windowtext[1].Hide(false);
		this.mHideAnimCount = 1f;
		this.mOnAnimation = true;
		Mt_Work.mode = 1;
		this.winKind = UITopLayout.WINKIND_.COMPLETE;
	}

	private void termreportwindow()
	{
		this.window_spr.Hide(true);
		this.window_spr.gameObject.active = false;
		this.windowbtn_spr[0].Hide(true);
		this.windowbtn_spr[0].gameObject.active = false;
		this.windowtext[0].Hide(true);
		this.windowtext[0].gameObject.active = false;
		this.windowtext[1].Hide(true);
		this.windowtext[1].gameObject.active = false;
	}

	/// <summary>
	/// OK closes the report in mode 2, so the overlay fades out and HideAnimation then returns to
	/// mode 0.
	/// </summary>
	private void reportwindowfunc()
	{
		if (this.mUITouch.isClickRect(this.calctouchoffset(new Rect((float)this.messbtnx, (float)this.messbtny, (float)this.messbtnw, (float)this.messbtnh))))
		{
			if (!this.mUITouch.isActiveRect(this.calctouchoffset(new Rect((float)this.messbtnx, (float)this.messbtny, (float)this.messbtnw, (float)this.messbtnh))))
			{
				this.windowbtn_spr[0].PlayAnim(111);
				SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_windowclose);
				this.termreportwindow();
				this.mHideAnimCount = 1f;
				this.mOnAnimation = true;
				Mt_Work.mode = 2;
				this.winKind = UITopLayout.WINKIND_.NONE;
				this.mUITouch.ResetState();
			}
			else
			{
				this.windowbtn_spr[0].PlayAnim(this.isJP ? 112 : 156);
			}
		}
		else
		{
			this.windowbtn_spr[0].PlayAnim(this.isJP ? 111 : 155);
		}
	}

	/// <summary>
	/// Steps the overlay fade. Mode 1 fades in and leaves the overlay fully opaque. Mode 0 fades
	/// out and also hides the difficulty window and redraws its button. Mode 2 fades out and then
	/// sets mode 0.
	/// </summary>
	private void HideAnimation()
	{
		// The count can pass 8 after the last step, so it is clamped before indexing the 8-entry
		// alpha tables.
		if (this.mHideAnimCount >= 8f)
		{
			this.mHideAnimCount = 8f;
		}
		if (this.mHideAnimCount > 0f)
		{
			if (Mt_Work.mode == 1)
			{
				this.hide_spr.SetColor(new Color(0.5f, 0.5f, 0.5f, this.fadeback[(int)this.mHideAnimCount - 1]));
				this.hide_spr.Hide(false);
			}
			else
			{
				this.hide_spr.SetColor(new Color(0.5f, 0.5f, 0.5f, this.faderev[(int)this.mHideAnimCount - 1]));
				this.hide_spr.Hide(false);
			}
			if (this.mHideAnimCount >= 8f)
			{
				if (Mt_Work.mode == 0)
				{
					this.hide_spr.Hide(true);
					this.selwin_spr.Hide(true);
					this.selclose_spr.Hide(true);
					for (int i = 0; i < 3; i++)
					{
						this.selpar_spr[i].Hide(true);
					}
					this.selplate_spr.Hide(true);
					for (int j = 0; j < 4; j++)
					{
						this.selbtn_spr[j].Hide(true);
					}
					this.diffbtn_spr.PlayAnim((this.isJP ? 25 : 141) - (int)Mt_Work.diff * 2);
				}
				else if (Mt_Work.mode == 2)
				{
					this.hide_spr.Hide(true);
					Mt_Work.mode = 0;
				}
				else if (Mt_Work.mode == 1)
				{
					this.hide_spr.SetColor(new Color(0.5f, 0.5f, 0.5f, 1f));
				}
				this.mHideAnimCount = 0f;
				this.mOnAnimation = false;
			}
			else
			{
				// Advances 240 steps per second. At 60 fps the steps are 1, 5, then 8 (clamped
				// from 9), so a fade takes about three frames before the last one finishes it.
				this.mHideAnimCount += 240f * Time.deltaTime;
			}
		}
	}

	/// <summary>
	/// Draws the "level / max" text. A level or max of 100 or more is shown as a star sprite
	/// instead of a number, and the anchor is changed to keep the text aligned with the stars.
	/// </summary>
	private void Leveltextdraw()
	{
		string text = "[#000000]";
		if ((int)Mt_Work.lvNow < 100)
		{
			this.levelstar_spr[0].Hide(true);
			text = text + Mt_Work.lvNow.ToString() + " / ";
			if ((int)Mt_Work.lvMax < 100)
			{
				this.levelstar_spr[1].Hide(true);
				text += Mt_Work.lvMax.ToString();
				this.Leveltext.SetAnchor(SpriteText.Anchor_Pos.Upper_Center);
				this.Leveltext.SetAlignment(SpriteText.Alignment_Type.Center);
				this.Leveltext.Text = text;
				this.Leveltext.transform.position = this.calcoffset(new Vector3(430f, 518f + UITopLayout.langtextofsy, 15f));
			}
			else
			{
				this.levelstar_spr[1].transform.position = this.calcoffset(new Vector3(442f, 524f, 15f));
				this.levelstar_spr[1].Hide(false);
				this.Leveltext.SetAnchor(SpriteText.Anchor_Pos.Upper_Right);
				this.Leveltext.SetAlignment(SpriteText.Alignment_Type.Right);
				this.Leveltext.Text = text;
				this.Leveltext.transform.position = this.calcoffset(new Vector3(442f, 518f + UITopLayout.langtextofsy, 15f));
			}
		}
		else
		{
			this.levelstar_spr[0].transform.position = this.calcoffset(new Vector3(396f, 524f, 15f));
			this.levelstar_spr[0].Hide(false);
			text += " / ";
			if ((int)Mt_Work.lvMax < 100)
			{
				this.levelstar_spr[1].Hide(true);
				text += Mt_Work.lvMax.ToString();
			}
			else
			{
				this.levelstar_spr[1].transform.position = this.calcoffset(new Vector3(442f, 524f, 15f));
				this.levelstar_spr[1].Hide(false);
			}
			this.Leveltext.SetAnchor(SpriteText.Anchor_Pos.Upper_Left);
			this.Leveltext.SetAlignment(SpriteText.Alignment_Type.Left);
			this.Leveltext.Text = text;
			this.Leveltext.transform.position = this.calcoffset(new Vector3(418f, 518f + UITopLayout.langtextofsy, 15f));
		}
		this.Leveltext.Hide(false);
		// Luck moves opposite to level, by the same amount. For example, going from level 10 to 7
		// adds 3 to luck. lvNow_old then records the new level, so each change is counted once.
		if ((int)this.lvNow_old != (int)Mt_Work.lvNow)
		{
			Mt_Work.luck = (ushort)((int)Mt_Work.luck - (Mt_Work.lvNow - this.lvNow_old));
			this.lvNow_old = Mt_Work.lvNow;
			SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_gageslide);
		}
		this.lucktext.Text = "[#FFFFFF]" + Mt_Work.luck.ToString();
		this.lucktext.transform.position = this.calcoffset(new Vector3(934f, 456f + UITopLayout.langtextofsy, 15f));
		this.lucktext.Hide(false);
		// HP is the stored HPMax plus 200 + 50 × (level - 1). For example, level 10 adds 650. The
		// displayed value is capped at 9999.
		Mt_Work.hpMax = (ushort)(PlayerParam.GetPlayerParam.Neku.HPMax + (200 + 50 * (Mt_Work.lvNow - 1)));
		ushort hPMAXValue = Mt_Work.hpMax;
		if (hPMAXValue > 9999)
		{
			hPMAXValue = 9999;
		}
		this.hptext.Text = "[#000000]" + hPMAXValue.ToString();
		this.hptext.transform.position = this.calcoffset(new Vector3(700f, 518f + UITopLayout.langtextofsy, 15f));
		this.hptext.Hide(false);
	}

	private float nekuiconcount = 0f;
	/// <summary>
	/// Blinks the player icon on a 1.4 s cycle: shown for 0.7 s, then hidden for 0.7 s.
	/// </summary>
	private void nekuiconanim()
	{
		this.nekuiconcount += Time.deltaTime;
		if (this.nekuiconcount >= 1.4f)
		{
			this.nekuiconcount -= 1.4f;
		}
		if (this.nekuiconcount >= 0.7f)
		{
			this.nekuiconspr.Hide(true);
		}
		else
		{
			this.nekuiconspr.Hide(false);
		}
	}

	/// <summary>
	/// Per-frame driver. Touch is polled first, and input handlers run only when no fade is
	/// running. Exactly one of these handles input: the sequence and settings windows, the help
	/// window, or the keyboard.
	/// </summary>
	private void Update()
	{
		if (this.mMainFlg)
		{
			this.mUITouch.Update();
			if (!this.mOnAnimation)
			{
				if (!this.mKeyboardFlg && !this.mIsHelpWinOpen)
				{
					this.SeqSub_Exec();
					switch (this.winKind)
					{
					case UITopLayout.WINKIND_.WMAIN:
						this.updatewinfunc();
	break;
					case UITopLayout.WINKIND_.UPDATING:
						this.updatingwinfunc();
	break;
					case UITopLayout.WINKIND_.COMPLETE:
					case UITopLayout.WINKIND_.ERROR:
						this.reportwindowfunc();
	break;
					}
				}
				else if (this.mIsHelpWinOpen)
				{
					this.helpwindowfunc();
				}
				else
				{
					// When the keyboard finishes, the keyword decides the first switch. A
					// non-empty keyword enables it and turns it on. An empty keyword disables it,
					// turns it off and sets IsHashHide at once.
					if (this.KeyBoard.done)
					{
						this.inputstr = this.KeyBoard.text;
						if (this.inputstr != string.Empty && this.inputstr != null)
						{
							this.isHashSwitchEnable = true;
							MiscParam.GetMiscParam.IsHashHide = false;
							this.slideswitchstate = true;
							this.switchcoverspr1.gameObject.active = false;
						}
						else
						{
							this.isHashSwitchEnable = false;
							MiscParam.GetMiscParam.IsHashHide = true;
							this.slideswitchstate = false;
							this.switchcoverspr1.gameObject.active = true;
						}
						this.slideswitchupdate();
						TestFontSprite.iOSFontPrintForUI(this.tagtext, this.inputstr, new Vector3(196f, 436f, 13.8f), Color.black);
						this.mKeyboardFlg = false;
						this.mUITouch.ResetState();
					}
					// A keyboard closed without finishing also leaves keyboard mode, keeping the
					// old keyword.
					if (!this.KeyBoard.active)
					{
						this.mKeyboardFlg = false;
						this.mUITouch.ResetState();
					}
				}
			}
			// Runs even while input is blocked, so that fades and the saving countdown can finish.
			this.HideAnimation();
			this.nekuiconanim();
			if (this.savingcounter > 0f)
			{
				this.savingcounter -= Time.deltaTime;
				if (this.savingcounter <= 0f)
				{
					this.savingcounter = 0f;
					this.nowsavingspr.gameObject.active = false;
				}
			}
		}
		// Checked even when mMainFlg is false. The exit fades to white over 0.2 s, then
		// FadeOutDelegate runs.
		if (this.mExitFlg)
		{
			Global.CameraFade.StartFade(new Color(1f, 1f, 1f, 1f), 0.2f, new CameraFade.FadeEndDelegate(this.FadeOutDelegate));
			this.mExitFlg = false;
			this.mMainFlg = false;
		}
	}

	/// <summary>
	/// Creates the keyword text object before Start, so it exists for makeupdatewin.
	/// </summary>
	private void Awake()
	{
		this.tagtext = TestFontSprite.iOSFontInit(32);
	}

	/// <summary>
	/// Clones the Japanese or non-Japanese text template according to the current language.
	/// </summary>
	private SpriteText getInstantiate()
	{
		if (Global.LanguageType == Global.eLanguageType.JA)
		{
			return UnityEngine.Object.Instantiate(this.basetext) as SpriteText;
		}
		return UnityEngine.Object.Instantiate(this.basetextE) as SpriteText;
	}

	/// <summary>
	/// Templates cloned by getInstantiate for every text object on this screen.
	/// </summary>
	public SpriteText basetext;
	public SpriteText basetextE;
	private SpriteText Chaptertext;
	private SpriteText Maptext;
	private SpriteText Moneytext;
	private SpriteText Leveltext;
	private SpriteText lucktext;
	private SpriteText hptext;
	private SpriteText nexttext;
	private SpriteText[] rankingtext;
	private SpriteText cautionmessage;
	private iPhoneKeyboard KeyBoard;
	/// <summary>
	/// Builds the screen. It sets the layout scales first, because every calcoffset call depends on
	/// them. It loads the work data, creates sprites and texts, may autosave, then starts the
	/// fade-in whose callback enables input.
	/// </summary>
	private void Start()
	{
		PlayerParam playerParam = PlayerParam.GetPlayerParam;
		Camera getCamera = CalcCamera.GetCamera;
		this.isiPad = false;
		// The iPad branch keeps the layout centred with equal x and y scales of about 1.333.
		if (CalcCamera.IsNeedIPadScreenProccess())
		{
			this.mYtouchscale = 1.125f;
			this.mBasewidth = 1440f / this.mYtouchscale;
			this.mBaseheight = 960f;
			this.mBaseScaleW = this.mBasewidth / 960f;
			this.mBaseScaleH = this.mBaseheight / 640f / this.mYtouchscale;
			this.mItemBaseScaleW = 1f;
			this.mItemBaseScaleH = 1f;
			this.mBaseOffsetY = (960f - 960f / this.mYtouchscale) / 2f;
			this.textsize = 42.5f;
			this.isiPad = true;
		}
		else
		{
			this.mYtouchscale = 1f;
			this.mBasewidth = 1440f;
			this.mBaseheight = 960f;
			this.mBaseScaleW = this.mBasewidth / 960f;
			this.mBaseScaleH = this.mBaseheight / 640f;
			this.mItemBaseScaleW = 1f;
			this.mItemBaseScaleH = 1f;
			this.mBaseOffsetY = 0f;
		}
		this.isJP = (Global.LanguageType == Global.eLanguageType.JA);
		UITopLayout.langtextofsy = 0f;
		if (!this.isJP)
		{
			if (CalcCamera.IsNeedIPadScreenProccess())
			{
				this.textsize = 33.75f;
			}
			else
			{
				this.textsize = 38f;
			}
			UITopLayout.langtextofsy = 5f;
		}
		// Thirteen colours; brandColorIndex decides which one each brand gets.
		Color[] brandColors = new Color[]
			{
				new Color(0.92156863f, 0.44313726f, 0.8901961f, 1f),
				new Color(0.85882354f, 0.15686275f, 0.7294118f, 1f),
				new Color(0.34901962f, 0.85882354f, 0.6039216f, 1f),
				new Color(1f, 0.3529412f, 0f, 1f),
				new Color(0.57254905f, 0.03137255f, 1.0444444f, 1f),
				new Color(0.5411765f, 0.57254905f, 0.9529412f, 1f),
				new Color(0.9843137f, 0.4745098f, 0.69803923f, 1f),
				new Color(0.92156863f, 0.7647059f, 0.1882353f, 1f),
				new Color(0.31764707f, 0.63529414f, 0.21960784f, 1f),
				new Color(0.69803923f, 0f, 0.827451f, 1f),
				new Color(0.5411765f, 0.5411765f, 0.5411765f, 1f),
				new Color(0.8901961f, 0.34901962f, 0.34901962f, 1f),
				new Color(0.7647059f, 0.69803923f, 0.57254905f, 1f)
			};
		// Maps a brand ranking value to a colour index, which also offsets the plate animation
		// from 64. For example, value 0 gives colour 3 and plate frame 67.
		int[] brandColorIndex = new int[]
			{
				3,
				0,
				7,
				9,
				8,
				5,
				10,
				6,
				4,
				2,
				1,
				11,
				12
			};
		UITopLayout.ANIM_[] btnAnims = new UITopLayout.ANIM_[]{
			UITopLayout.ANIM_.top_btn_noi_off,
			UITopLayout.ANIM_.top_btn_itm_off,
			UITopLayout.ANIM_.top_btn_bdg_off,
			UITopLayout.ANIM_.top_btn_chp_off,
			UITopLayout.ANIM_.top_btn_mbs_off,
			UITopLayout.ANIM_.top_btn_sve_off,
			UITopLayout.ANIM_.top_btn_fri_off,
			UITopLayout.ANIM_.top_btn_mgl_off
		};
		UITopLayout.ANIM_[] btnAnimsE = new UITopLayout.ANIM_[]{
			UITopLayout.ANIM_.top_btn_noi_offE,
			UITopLayout.ANIM_.top_btn_itm_offE,
			UITopLayout.ANIM_.top_btn_bdg_offE,
			UITopLayout.ANIM_.top_btn_chp_offE,
			UITopLayout.ANIM_.top_btn_mbs_offE,
			UITopLayout.ANIM_.top_btn_sve_offE,
			UITopLayout.ANIM_.top_btn_fri_offE,
			UITopLayout.ANIM_.top_btn_mgl_offE
		};
		this.mUITouch.Start();
		PackedSprite topSprite = PackedSprite.LoadFromResource("Prefabs/UI/UI_Top/UI_Top");
		PackedSprite helpSprite = PackedSprite.LoadFromResource("Prefabs/UI/UI_Mingle/UI_MingleHelp");
		if (this.mYtouchscale != 1f)
		{
			GameObject debugCameraObj = GameObject.Find("DebugCamera");
			Camera camera = debugCameraObj.camera;
			camera.orthographicSize = 512f;
		}
		// The base sprite uses a texture-offset anchor at world (0, 0.5, 20), behind every other
		// sprite.
		this.topbase_spr = PackedSprite.Instantiate(PackedSprite.LoadFromResource((!this.isJP) ? "Prefabs/UI/UI_Top/Top_BaseE" : "Prefabs/UI/UI_Top/Top_Base"));
		this.topbase_spr.CalcCamera = CalcCamera.GetCamera;
		this.topbase_spr.anchor = SpriteRoot.ANCHOR_METHOD.TEXTURE_OFFSET;
		this.topbase_spr.transform.position = new Vector3(0f, 0.5f, 20f);
		this.topbase_spr.PlayAnim(0);
		this.topbase_spr.Hide(false);
		this.topbase_spr.transform.localScale = new Vector3(this.mItemBaseScaleW, this.mItemBaseScaleH, 1f);
		this.backbtn_spr = PackedSprite.Instantiate(topSprite);
		this.backbtn_spr.CalcCamera = CalcCamera.GetCamera;
		this.backbtn_spr.transform.position = this.calcoffset(new Vector3(838f, 4f, 15f));
		this.backbtn_spr.PlayAnim(0);
		this.backbtn_spr.Hide(false);
		this.backbtn_spr.transform.localScale = new Vector3(this.mItemBaseScaleW, this.mItemBaseScaleH, 1f);
		this.cover_spr = PackedSprite.Instantiate(topSprite);
		this.cover_spr.CalcCamera = CalcCamera.GetCamera;
		this.cover_spr.transform.position = this.calcoffset(new Vector3(252f, 108f, 18.9f));
		this.cover_spr.PlayAnim(77);
		this.cover_spr.Hide(false);
		this.cover_spr.transform.localScale = new Vector3(this.mItemBaseScaleW, this.mItemBaseScaleH, 1f);
		this.helpbtn_spr = PackedSprite.Instantiate(topSprite);
		this.helpbtn_spr.CalcCamera = CalcCamera.GetCamera;
		this.helpbtn_spr.transform.position = this.calcoffset(new Vector3(728f, 4f, 15f));
		this.helpbtn_spr.PlayAnim(this.isJP ? 2 : 153);
		this.helpbtn_spr.Hide(false);
		this.helpbtn_spr.transform.localScale = new Vector3(this.mItemBaseScaleW, this.mItemBaseScaleH, 1f);
		// Scaled to cover the screen at z 14.99. That is between the main screen's sprites (z 15
		// and above) and the window sprites (z 14 and below), so the overlay dims only what is
		// beneath the windows.
		this.hide_spr = PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/UI/UI_Item/UI_Plate"));
		this.hide_spr.CalcCamera = CalcCamera.GetCamera;
		this.hide_spr.anchor = SpriteRoot.ANCHOR_METHOD.TEXTURE_OFFSET;
		this.hide_spr.transform.localScale = new Vector3(42.6875f, 48.03125f, 1f);
		this.hide_spr.transform.position = new Vector3(0f, 0f, 14.99f);
		this.hide_spr.PlayAnim(20);
		this.hide_spr.SetColor(new Color(0.5f, 0.5f, 0.5f, 1f));
		this.hide_spr.Hide(true);
		this.selwin_spr = PackedSprite.Instantiate(topSprite);
		this.selwin_spr.CalcCamera = CalcCamera.GetCamera;
		this.selwin_spr.PlayAnim(this.isJP ? 98 : 134);
		this.selwin_spr.Hide(true);
		this.selclose_spr = PackedSprite.Instantiate(topSprite);
		this.selclose_spr.CalcCamera = CalcCamera.GetCamera;
		this.selclose_spr.PlayAnim(107);
		this.selclose_spr.Hide(true);
		for (int i = 0; i < 3; i++)
		{
			this.selpar_spr[i] = PackedSprite.Instantiate(topSprite);
			this.selpar_spr[i].CalcCamera = CalcCamera.GetCamera;
			this.selpar_spr[i].PlayAnim(99);
			this.selpar_spr[i].Hide(true);
		}
		this.selplate_spr = PackedSprite.Instantiate(topSprite);
		this.selplate_spr.CalcCamera = CalcCamera.GetCamera;
		this.selplate_spr.PlayAnim(100);
		this.selplate_spr.Hide(true);
		for (int i = 0; i < 4; i++)
		{
			this.selbtn_spr[i] = PackedSprite.Instantiate(topSprite);
			this.selbtn_spr[i].CalcCamera = CalcCamera.GetCamera;
			this.selbtn_spr[i].PlayAnim((i * 2) + (this.isJP ? 27 : 143));
			this.selbtn_spr[i].transform.position = this.calcoffset(new Vector3(234f, (float)this.diffsely[i], 14f));
			this.selbtn_spr[i].Hide(true);
			this.selbtn_spr[i].transform.localScale = new Vector3(this.mItemBaseScaleW, this.mItemBaseScaleH, 1f);
		}
		for (int i = 0; i < 2; i++)
		{
			this.levelstar_spr[i] = PackedSprite.Instantiate(topSprite);
			this.levelstar_spr[i].CalcCamera = CalcCamera.GetCamera;
			this.levelstar_spr[i].PlayAnim(4);
			this.levelstar_spr[i].Hide(true);
			this.levelstar_spr[i].transform.localScale = new Vector3(this.mItemBaseScaleW, this.mItemBaseScaleH, 1f);
		}
		// Must run before the map tips, buttons and gauge below, since all of them read Mt_Work.
		this.S_Init();
		// Each tip takes frame 43+i and is tinted by the top brand of area mappos[i]. Each plate
		// shows the matching brand frame.
		for (int i = 0; i < 21; i++)
		{
			this.maptip_spr[i] = PackedSprite.Instantiate(topSprite);
			this.maptip_spr[i].CalcCamera = CalcCamera.GetCamera;
			this.maptip_spr[i].transform.position = this.calcoffset(new Vector3((float)this.maptipx[i], (float)this.maptipy[i], 19f));
			this.maptip_spr[i].PlayAnim(43 + i);
			this.maptip_spr[i].SetColor(brandColors[(int)brandColorIndex[(int)Mt_Work.brdMap[this.mappos[i]]]]);
			this.maptip_spr[i].Hide(false);
			this.mapplate_spr[i] = PackedSprite.Instantiate(topSprite);
			this.mapplate_spr[i].CalcCamera = CalcCamera.GetCamera;
			this.mapplate_spr[i].transform.position = this.calcoffset(new Vector3((float)this.pltx[i], (float)this.plty[i], 18.8f));
			this.mapplate_spr[i].PlayAnim(64 + brandColorIndex[(int)Mt_Work.brdMap[this.mappos[i]]]);
			this.mapplate_spr[i].Hide(false);
		}
		for (int i = 0; i < 8; i++)
		{
			this.button_spr[i] = PackedSprite.Instantiate(topSprite);
			this.button_spr[i].CalcCamera = CalcCamera.GetCamera;
			this.button_spr[i].transform.position = this.calcoffset(new Vector3((float)this.btnx[i], (float)this.btny[i], 18f));
			if (!Mt_Work.MT_SeqJumpChk((short)i))
			{
				this.button_spr[i].PlayAnim(11);
			}
			else
			{
				this.button_spr[i].PlayAnim((int)((!this.isJP) ? btnAnimsE[i] : btnAnims[i]));
			}
			this.button_spr[i].Hide(false);
			this.button_spr[i].transform.localScale = new Vector3(this.mItemBaseScaleW, this.mItemBaseScaleH, 1f);
		}
		this.diffbtn_spr = PackedSprite.Instantiate(topSprite);
		this.diffbtn_spr.CalcCamera = CalcCamera.GetCamera;
		this.diffbtn_spr.transform.position = this.calcoffset(new Vector3(824f, 358f, 15f));
		this.diffbtn_spr.PlayAnim((this.isJP ? 25 : 141) - (int)Mt_Work.diff * 2);
		this.diffbtn_spr.Hide(false);
		this.diffbtn_spr.transform.localScale = new Vector3(this.mItemBaseScaleW, this.mItemBaseScaleH, 1f);
		this.lvgbar_spr = PackedSprite.Instantiate(topSprite);
		this.lvgbar_spr.CalcCamera = CalcCamera.GetCamera;
		this.lvgbar_spr.transform.position = this.calcoffset(new Vector3(216f, 590f, 16f));
		this.lvgbar_spr.PlayAnim(35);
		this.lvgbar_spr.transform.localScale = new Vector3(this.mItemBaseScaleW, this.mItemBaseScaleH, 1f);
		// The cursor position must be computed before the knob sprite is placed from lvgcur.
		this.S_lvGauge_lv2pos();
		this.lvgcur_spr = PackedSprite.Instantiate(topSprite);
		this.lvgcur_spr.CalcCamera = CalcCamera.GetCamera;
		this.lvgcur_spr.transform.position = this.calcoffset(new Vector3(Mt_Work.lvgcur.x - 18f, Mt_Work.lvgcur.y - 18f, 15.9f));
		this.lvgcur_spr.PlayAnim(36);
		this.lvgcur_spr.transform.localScale = new Vector3(this.mItemBaseScaleW, this.mItemBaseScaleH, 1f);
		// With a single level there is nothing to drag, so the knob stays hidden.
		if (Mt_Work.lvMax <= 1)
		{
			this.lvgcur_spr.Hide(true);
		}
		else
		{
			this.lvgcur_spr.Hide(false);
		}
		this.S_lvGauge_GetBarScale((short)Mt_Work.lvgcur.x);
		this.lvgbtnl_spr = PackedSprite.Instantiate(topSprite);
		this.lvgbtnl_spr.CalcCamera = CalcCamera.GetCamera;
		this.lvgbtnl_spr.transform.position = this.calcoffset(new Vector3(76f, 572f, 16f));
		if (Mt_Work.lvNow <= 1)
		{
			this.lvgbtnl_spr.PlayAnim(37);
		}
		else
		{
			this.lvgbtnl_spr.PlayAnim(38);
		}
		this.lvgbtnl_spr.Hide(false);
		this.lvgbtnl_spr.transform.localScale = new Vector3(this.mItemBaseScaleW, this.mItemBaseScaleH, 1f);
		this.lvgbtnr_spr = PackedSprite.Instantiate(topSprite);
		this.lvgbtnr_spr.CalcCamera = CalcCamera.GetCamera;
		this.lvgbtnr_spr.transform.position = this.calcoffset(new Vector3(832f, 572f, 16f));
		if (Mt_Work.lvNow == Mt_Work.lvMax)
		{
			this.lvgbtnr_spr.PlayAnim(40);
		}
		else
		{
			this.lvgbtnr_spr.PlayAnim(41);
		}
		this.lvgbtnr_spr.Hide(false);
		this.lvgbtnr_spr.transform.localScale = new Vector3(this.mItemBaseScaleW, this.mItemBaseScaleH, 1f);
		// Fields 21 and above hide the ranking area under two masks; the second is stretched 200
		// times vertically.
		if (Mt_Work.field >= 21)
		{
			this.rankmask_spr = PackedSprite.Instantiate(topSprite);
			this.rankmask_spr.CalcCamera = CalcCamera.GetCamera;
			this.rankmask_spr.PlayAnim(113);
			this.rankmask_spr.transform.position = this.calcoffset(new Vector3(8f, 104f, 19.999f));
			this.rankmask_spr.Hide(false);
			this.rankmask_spr2 = PackedSprite.Instantiate(topSprite);
			this.rankmask_spr2.CalcCamera = CalcCamera.GetCamera;
			this.rankmask_spr2.PlayAnim(114);
			this.rankmask_spr2.transform.position = this.calcoffset(new Vector3(8f, 132f, 19.999f));
			this.rankmask_spr2.transform.localScale = new Vector3(1f, 200f, 1f);
			this.rankmask_spr2.Hide(false);
		}
		// Below field 21, the brand sprite and eight lines are shown: ranks 1, 2, 3 and 13
		// (brdRank 0, 1, 2 and 12), each followed by a label from messages 15 to 18.
		if (Mt_Work.field < 21)
		{
			this.brand_spr = PackedSprite.Instantiate(topSprite);
			this.brand_spr.CalcCamera = CalcCamera.GetCamera;
			this.brand_spr.transform.position = this.calcoffset(new Vector3(26f, 144f, 15f));
			this.brand_spr.PlayAnim(85 + (int)Mt_Work.brdRank[0]);
			this.brand_spr.Hide(false);
			this.rankingtext = new SpriteText[8];
			for (int i = 0; i < 8; i++)
			{
				this.rankingtext[i] = this.getInstantiate();
				this.rankingtext[i].CalcCamera = CalcCamera.GetCamera;
				this.rankingtext[i].SetCharacterSize(this.textsize);
				this.rankingtext[i].SetAnchor(SpriteText.Anchor_Pos.Upper_Center);
				this.rankingtext[i].SetAlignment(SpriteText.Alignment_Type.Center);
			}
			this.rankingtext[0].Text = "[#000000]" + MENU_BRAND_.GetMessage(0 + Mt_Work.brdRank[0]);
			this.rankingtext[1].Text = "[#000000]" + MENU_BRAND_.GetMessage(15);
			this.rankingtext[2].Text = "[#000000]" + MENU_BRAND_.GetMessage(0 + Mt_Work.brdRank[1]);
			this.rankingtext[3].Text = "[#000000]" + MENU_BRAND_.GetMessage(16);
			this.rankingtext[4].Text = "[#000000]" + MENU_BRAND_.GetMessage(0 + Mt_Work.brdRank[2]);
			this.rankingtext[5].Text = "[#000000]" + MENU_BRAND_.GetMessage(17);
			this.rankingtext[6].Text = "[#000000]" + MENU_BRAND_.GetMessage(0 + Mt_Work.brdRank[12]);
			this.rankingtext[7].Text = "[#000000]" + MENU_BRAND_.GetMessage(18);
			for (int i = 0; i < 8; i++)
			{
				this.rankingtext[i].transform.position = this.calcoffset(new Vector3(126f, this.brandy[i] + UITopLayout.langtextofsy, 15f));
				this.rankingtext[i].Hide(false);
			}
		}
		else if (Mt_Work.field >= 22 && Mt_Work.field <= 34)
		{
			this.rankingtext = new SpriteText[1];
			this.rankingtext[0] = this.getInstantiate();
			this.rankingtext[0].CalcCamera = CalcCamera.GetCamera;
			this.rankingtext[0].SetCharacterSize(this.textsize);
			this.rankingtext[0].SetAnchor(SpriteText.Anchor_Pos.Upper_Center);
			this.rankingtext[0].SetAlignment(SpriteText.Alignment_Type.Center);
			this.rankingtext[0].Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(257), new object[]
{
MENU_BRAND_.GetMessage(0 + (int)PlayerParam.GetPorkCityEnableBrand((PlayerParam.eFieldType)Mt_Work.field))
});
			this.rankingtext[0].transform.position = this.calcoffset(new Vector3(126f, this.brandy[0] + UITopLayout.langtextofsy, 15f));
			this.rankingtext[0].Hide(false);
		}
		else
		{
			this.rankingtext = new SpriteText[1];
			this.rankingtext[0] = this.getInstantiate();
			this.rankingtext[0].CalcCamera = CalcCamera.GetCamera;
			this.rankingtext[0].SetCharacterSize(this.textsize);
			this.rankingtext[0].SetAnchor(SpriteText.Anchor_Pos.Upper_Center);
			this.rankingtext[0].SetAlignment(SpriteText.Alignment_Type.Center);
			this.rankingtext[0].Text = "[#000000]" + MENU_SYSTEM_.GetMessage(258);
			this.rankingtext[0].transform.position = this.calcoffset(new Vector3(126f, this.brandy[0] + UITopLayout.langtextofsy, 15f));
			this.rankingtext[0].Hide(false);
		}
		this.window_spr = PackedSprite.Instantiate(topSprite);
		this.window_spr.CalcCamera = CalcCamera.GetCamera;
		this.window_spr.gameObject.active = false;
		for (int j = 0; j < 6; j++)
		{
			this.windowbtn_spr[j] = PackedSprite.Instantiate(topSprite);
			this.windowbtn_spr[j].CalcCamera = CalcCamera.GetCamera;
			this.windowbtn_spr[j].gameObject.active = false;
		}
		this.tweeticon_spr = PackedSprite.Instantiate(topSprite);
		this.tweeticon_spr.CalcCamera = CalcCamera.GetCamera;
		this.tweeticon_spr.PlayAnim(109);
		this.tweeticon_spr.transform.position = this.calcoffset(new Vector3(618f, 4f, 15f));
		this.tweeticon_spr.Hide(true);
		for (int j = 0; j < 2; j++)
		{
			this.windowtext[j] = this.getInstantiate();
			this.windowtext[j].CalcCamera = CalcCamera.GetCamera;
			this.windowtext[j].SetCharacterSize(this.textsize);
			this.windowtext[j].gameObject.active = false;
		}
		this.Chaptertext = this.getInstantiate();
		this.Chaptertext.CalcCamera = CalcCamera.GetCamera;
		this.Chaptertext.SetCharacterSize(this.textsize);
		// Maps the chapter to a character label by comparing against each character's last chapter
		// value.
		PlayerParam.eChapterType chapterID = playerParam.ChapterID;
		MENU_SYSTEM_.MENU_SYSTEM_L charLabel = MENU_SYSTEM_.MENU_SYSTEM_L.SHIKI;
		if (chapterID <= PlayerParam.eChapterType.Shiki_Day7)
		{
			charLabel = MENU_SYSTEM_.MENU_SYSTEM_L.SHIKI;
		}
		else if (chapterID <= PlayerParam.eChapterType.Joshua_Day7)
		{
			charLabel = MENU_SYSTEM_.MENU_SYSTEM_L.JOSHUA;
		}
		else if (chapterID <= PlayerParam.eChapterType.Beat_Day7)
		{
			charLabel = MENU_SYSTEM_.MENU_SYSTEM_L.BEAT;
		}
		// The day is chapterID % 7 + 1, so chapter values come in groups of seven; for example,
		// value 9 shows day 3. Later chapters show message 84 instead.
		if (chapterID <= PlayerParam.eChapterType.Beat_Day7)
		{
			this.Chaptertext.Text = "[#FFFFFC]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(83), new object[]
{
MENU_SYSTEM_.GetMessage((int)charLabel),
(uint)((int)chapterID % 7 + 1)
});
		}
		else
		{
			this.Chaptertext.Text = "[#FFFFFC]" + MENU_SYSTEM_.GetMessage(84);
		}
		this.Chaptertext.SetAnchor(SpriteText.Anchor_Pos.Upper_Center);
		this.Chaptertext.SetAlignment(SpriteText.Alignment_Type.Center);
		this.Chaptertext.transform.position = this.calcoffset(new Vector3(394f, 16f + UITopLayout.langtextofsy, 15f));
		this.Chaptertext.Hide(false);
		this.Maptext = this.getInstantiate();
		this.Maptext.CalcCamera = CalcCamera.GetCamera;
		this.Maptext.SetCharacterSize(this.textsize);
		if (UITopLayout.Global_IsSetMenuMapFlg(Mt_Work.field, 1))
		{
			this.Maptext.Text = "[#FFFFFC]" + MENU_MAP_.GetMessage(0 + Mt_Work.field);
		}
		else
		{
			this.Maptext.Text = "[#FFFFFC]" + MENU_MAP_.GetMessage(42);
		}
		this.Maptext.SetAnchor(SpriteText.Anchor_Pos.Upper_Center);
		this.Maptext.SetAlignment(SpriteText.Alignment_Type.Center);
		this.Maptext.transform.position = this.calcoffset(new Vector3(398f, 70f + UITopLayout.langtextofsy, 15f));
		this.Maptext.Hide(false);
		this.Moneytext = this.getInstantiate();
		this.Moneytext.CalcCamera = CalcCamera.GetCamera;
		this.Moneytext.SetCharacterSize(this.textsize);
		this.Moneytext.SetAnchor(SpriteText.Anchor_Pos.Upper_Right);
		this.Moneytext.SetAlignment(SpriteText.Alignment_Type.Right);
		this.Moneytext.Text = "[#FFFFFF]" + UIShopLayout.commatext(Mt_Work.money);
		this.Moneytext.transform.position = this.calcoffset(new Vector3(580f, 456f + UITopLayout.langtextofsy, 15f));
		this.Moneytext.Hide(false);
		this.Leveltext = this.getInstantiate();
		this.Leveltext.CalcCamera = CalcCamera.GetCamera;
		this.Leveltext.SetCharacterSize(this.textsize);
		this.lucktext = this.getInstantiate();
		this.lucktext.CalcCamera = CalcCamera.GetCamera;
		this.lucktext.SetCharacterSize(this.textsize);
		this.lucktext.SetAnchor(SpriteText.Anchor_Pos.Upper_Right);
		this.lucktext.SetAlignment(SpriteText.Alignment_Type.Right);
		// Set before the first Leveltextdraw, so drawing the start-up text does not change luck.
		this.lvNow_old = Mt_Work.lvNow;
		this.hptext = this.getInstantiate();
		this.hptext.CalcCamera = CalcCamera.GetCamera;
		this.hptext.SetCharacterSize(this.textsize);
		this.hptext.SetAnchor(SpriteText.Anchor_Pos.Upper_Right);
		this.hptext.SetAlignment(SpriteText.Alignment_Type.Right);
		this.Leveltextdraw();
		this.nexttext = this.getInstantiate();
		this.nexttext.CalcCamera = CalcCamera.GetCamera;
		this.nexttext.SetCharacterSize(this.textsize);
		this.nexttext.SetAnchor(SpriteText.Anchor_Pos.Upper_Right);
		this.nexttext.SetAlignment(SpriteText.Alignment_Type.Right);
		this.nexttext.Text = "[#000000]" + Mt_Work.exp.ToString();
		this.nexttext.transform.position = this.calcoffset(new Vector3(932f, 518f + UITopLayout.langtextofsy, 15f));
		this.nexttext.Hide(false);
		this.nekuiconspr = PackedSprite.Instantiate(topSprite);
		this.nekuiconspr.CalcCamera = CalcCamera.GetCamera;
		this.nekuiconspr.PlayAnim(78);
		// The player icon sits 2 left and 40 above the plate of the current field; from field 21
		// on it is hidden.
		if (Mt_Work.field < 21)
		{
			this.nekuiconspr.transform.position = this.calcoffset(new Vector3((float)this.pltx[this.nekupos[(int)Mt_Work.field]] - 2f, (float)this.plty[this.nekupos[(int)Mt_Work.field]] - 40f, 15f));
			this.nekuiconspr.Hide(false);
		}
		else
		{
			this.nekuiconspr.Hide(true);
			this.nekuiconspr.gameObject.active = false;
		}
		// First pass counts the 41 flagged map entries so the array can be sized exactly. The
		// second pass places them: entries below 21 go above their plate, 21 to 34 at (310, 218),
		// and the rest at (456, 328).
		int exclamationCount = 0;
		for (int i = 0; i < 41; i++)
		{
			if ((playerParam.MenuMapFlags.MenuMapFlagArray[i] & PlayerParam.eMenuMapFlag.Exclamation) != (PlayerParam.eMenuMapFlag)0)
			{
				exclamationCount++;
			}
		}
		if (exclamationCount > 0)
		{
			this.exiconspr = new PackedSprite[exclamationCount];
			for (int i = 0; i < exclamationCount; i++)
			{
				this.exiconspr[i] = PackedSprite.Instantiate(topSprite);
				this.exiconspr[i].CalcCamera = CalcCamera.GetCamera;
				this.exiconspr[i].PlayAnim(79);
			}
			exclamationCount = 0;
			for (int i = 0; i < 41; i++)
			{
				if ((playerParam.MenuMapFlags.MenuMapFlagArray[i] & PlayerParam.eMenuMapFlag.Exclamation) != (PlayerParam.eMenuMapFlag)0)
				{
					if (i < 21)
					{
						this.exiconspr[exclamationCount].transform.position = this.calcoffset(new Vector3((float)this.pltx[this.nekupos[i]] - 2f, (float)this.plty[this.nekupos[i]] - 40f, 15.01f));
						this.exiconspr[exclamationCount].Hide(false);
						exclamationCount++;
					}
					else if (i <= 34)
					{
						this.exiconspr[exclamationCount].transform.position = this.calcoffset(new Vector3(310f, 218f, 15.01f));
						this.exiconspr[exclamationCount].Hide(false);
						exclamationCount++;
					}
					else
					{
						this.exiconspr[exclamationCount].transform.position = this.calcoffset(new Vector3(456f, 328f, 15.01f));
						this.exiconspr[exclamationCount].Hide(false);
						exclamationCount++;
					}
				}
			}
		}
		// Stays inactive until FadeinDelegate turns it on; Update turns it off when savingcounter
		// runs out.
		this.nowsavingspr = PackedSprite.Instantiate(topSprite);
		this.nowsavingspr.CalcCamera = CalcCamera.GetCamera;
		this.nowsavingspr.PlayAnim(116);
		this.nowsavingspr.transform.position = this.calcoffset(new Vector3(8f, 530f, 14f));
		this.nowsavingspr.Hide(false);
		this.nowsavingspr.gameObject.active = false;
		this.savingcounter = 1.5f;
		this.switchcoverspr1 = PackedSprite.Instantiate(topSprite);
		this.switchcoverspr1.CalcCamera = CalcCamera.GetCamera;
		this.switchcoverspr1.PlayAnim(117);
		this.switchcoverspr1.transform.position = this.calcoffset(new Vector3(590f, 242f, 13f));
		this.switchcoverspr1.Hide(false);
		this.switchcoverspr1.SetColor(new Color(0.8f, 0.8f, 0.8f, 0.8f));
		this.switchcoverspr1.gameObject.active = false;
		this.switchcoverspr2 = PackedSprite.Instantiate(topSprite);
		this.switchcoverspr2.CalcCamera = CalcCamera.GetCamera;
		this.switchcoverspr2.PlayAnim(117);
		this.switchcoverspr2.transform.position = this.calcoffset(new Vector3(590f, 310f, 13f));
		this.switchcoverspr2.Hide(false);
		this.switchcoverspr2.SetColor(new Color(0.8f, 0.8f, 0.8f, 0.8f));
		this.switchcoverspr2.gameObject.active = false;
		this.cautionmessage = this.getInstantiate();
		this.cautionmessage.CalcCamera = CalcCamera.GetCamera;
		this.cautionmessage.SetCharacterSize(this.textsize);
		this.cautionmessage.SetAnchor(SpriteText.Anchor_Pos.Upper_Center);
		this.cautionmessage.SetAlignment(SpriteText.Alignment_Type.Left);
		this.cautionmessage.Text = "[#FA1E1E]" + MENU_SYSTEM_.GetMessage(299);
		this.cautionmessage.transform.position = this.calcoffset(new Vector3(480f, 134f + UITopLayout.langtextofsy, 13f));
		this.cautionmessage.Hide(false);
		this.cautionmessage.gameObject.active = false;
		// The autosave is skipped, and savingcounter zeroed so no saving sprite appears, under the
		// same chapter and field conditions that MT_SeqJumpChk_Batu tests.
		if (!UITopLayout.mDebugMenuflag)
		{
			if ((ParameterUtility.GetItemNum(712) == 0 && playerParam.ChapterID == PlayerParam.eChapterType.Beat_Day7 && Global.GetFieldParam().FldMap >= 40 && Global.GetFieldParam().FldMap <= 43) || (playerParam.ChapterID == PlayerParam.eChapterType.Beat_Day5 && Global.GetFieldParam().FldMap == 9 && ChapterStub.isFlagON(4)))
			{
				this.savingcounter = 0f;
			}
			else
			{
				playerParam.GameFlag |= PlayerParam.eGameFlag.BackupSave;
				SaveLoad.BackUpProcess.AutoSaveProcess();
			}
		}
		// Help sprites and texts are created inactive; HelpWindowSet activates and places them.
		for (int i = 0; i < 14; i++)
		{
			this.helpwin_spr[i] = PackedSprite.Instantiate(helpSprite);
			this.helpwin_spr[i].CalcCamera = CalcCamera.GetCamera;
			this.helpwin_spr[i].gameObject.active = false;
		}
		for (int i = 0; i < 9; i++)
		{
			this.helpwintext[i] = this.getInstantiate();
			this.helpwintext[i].CalcCamera = CalcCamera.GetCamera;
			this.helpwintext[i].SetCharacterSize(this.textsize);
			this.helpwintext[i].gameObject.active = false;
		}
		// BGMStart, set by FadeOutDelegate on some exits, makes entry start the menu BGM, then is
		// cleared.
		if ((playerParam.MenuFlag & PlayerParam.eMenuFlag.BGMStart) != 0)
		{
			SoundManager.PlayBGM((SoundManager.eBGMLabel)MiscParam.GetMiscParam.menuBGM);
			playerParam.MenuFlag &= ~PlayerParam.eMenuFlag.BGMStart;
		}
		Global.CameraFade.StartFade(new Color(1f, 1f, 1f, 0f), 0.2f, new CameraFade.FadeEndDelegate(this.FadeinDelegate));
		// Dropping the local prefab references before UnloadUnusedAssets lets Unity free the
		// loaded source prefabs while the instances stay.
		topSprite = null;
		helpSprite = null;
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// Frees the four message tables; called only from FadeOutDelegate, after which no text is
	/// fetched.
	/// </summary>
	private void Terminate()
	{
		MENU_HELPMESS_.Destroy();
		MENU_SYSTEM_.Destroy();
		MENU_BRAND_.Destroy();
		MENU_MAP_.Destroy();
	}

	/// <summary>
	/// Handler order in SeqSub_Exec's table must match these values.
	/// </summary>
	private enum SeqID : int
	{
		FadeIn = 0,
		Wait = 1,
		Main = 2,
		Help_00 = 3,
		Help_01 = 4,
		FadeOut = 5,
	}

	/// <summary>
	/// Indexes windowbtn_spr and the updatewin arrays. SLIDE and SLIDE2 are switches, not tap
	/// buttons.
	/// </summary>
	private enum WINDOWBTN_ : int
	{
		CLOSE = 0,
		OK = 1,
		SLIDE = 2,
		INPUT = 3,
		CANCEL = 4,
		SLIDE2 = 5,
	}

	/// <summary>
	/// Chooses which window handler Update runs. COMPLETE and ERROR share reportwindowfunc.
	/// </summary>
	private enum WINKIND_ : int
	{
		NONE = 0,
		WMAIN = 1,
		UPDATING = 2,
		COMPLETE = 3,
		ERROR = 4,
	}

	public enum TEXT_ : int
	{
		BRAND_RANKING = 0,
		LOCAL_RANKING = 1,
		HELP = 2,
	}

	private enum REPKEY : int
	{
		NONE = 0,
		LEFTKEY = 1,
		RIGHTKEY = 2,
	}

	/// <summary>
	/// Indexes helpwin_spr and the hwin arrays; 4 to 8 are the jump plates, which pair with
	/// jumppage.
	/// </summary>
	private enum HELPOBJ_ : int
	{
		WINDOW = 0,
		CLOSEBTN = 1,
		LEFTBTN = 2,
		RIGHTBTN = 3,
		PAGEBTN2 = 4,
		PAGEBTN3 = 5,
		PAGEBTN4 = 6,
		PAGEBTN5 = 7,
		PAGEBTN6 = 8,
		PAGEBTNT = 9,
		FRAMETOP = 10,
		FRAMEMID = 11,
		FRAMEBTM = 12,
		TOPBTN = 13,
		MAX = 14,
	}

	/// <summary>
	/// Indexes helpwintext; 3 to 7 label the jump plates in jumppage order.
	/// </summary>
	private enum HELPTEXT_ : int
	{
		TITLE = 0,
		PAGE = 1,
		COMMNENT = 2,
		BTN2TITLE = 3,
		BTN3TITLE = 4,
		BTN4TITLE = 5,
		BTN5TITLE = 6,
		BTN6TITLE = 7,
		BTNTUTTITLE = 8,
		MAX = 9,
	}

	/// <summary>
	/// Values match EXIT_, so IOS2DS_ results can be stored directly as exit_mode.
	/// </summary>
	public enum DS_BTNID : int
	{
		FRIEND = 0,
		NOIZE = 1,
		EQUIP = 2,
		BADGE = 3,
		SCENA = 4,
		MAB_S = 5,
		COMM = 6,
		SAVE = 7,
		DEBUG = 8,
		FIELD = 9,
	}

	public enum BRANDRANKING_ : int
	{
		RANK1 = 0,
		RANK2 = 1,
		RANK3 = 2,
		RANK4 = 3,
		RANK5 = 4,
		RANK6 = 5,
		RANK7 = 6,
		RANK8 = 7,
		RANK9 = 8,
		RANK10 = 9,
		RANK11 = 10,
		RANK12 = 11,
		RANK13 = 12,
	}

	/// <summary>
	/// Frame indices in the UI_Top sprite sheet, passed to PlayAnim as ints. The E entries are the
	/// non-Japanese variants.
	/// </summary>
	private enum ANIM_ : int
	{
		com_back_off = 0,
		com_back_on = 1,
		com_help_off = 2,
		com_help_on = 3,
		com_star = 4,
		top_btn_bdg_off = 5,
		top_btn_bdg_on = 6,
		top_btn_chp_off = 7,
		top_btn_chp_on = 8,
		top_btn_itm_off = 9,
		top_btn_itm_on = 10,
		top_btn_lck_off = 11,
		top_btn_lck_on = 12,
		top_btn_mbs_off = 13,
		top_btn_mbs_on = 14,
		top_btn_noi_off = 15,
		top_btn_noi_on = 16,
		top_btn_sve_off = 17,
		top_btn_sve_on = 18,
		top_dif_00_off = 19,
		top_dif_00_on = 20,
		top_dif_01_off = 21,
		top_dif_01_on = 22,
		top_dif_02_off = 23,
		top_dif_02_on = 24,
		top_dif_03_off = 25,
		top_dif_03_on = 26,
		top_dif_sel_00_off = 27,
		top_dif_sel_00_on = 28,
		top_dif_sel_01_off = 29,
		top_dif_sel_01_on = 30,
		top_dis_sel_02_off = 31,
		top_dif_sel_02_on = 32,
		top_dif_sel_03_off = 33,
		top_dif_sel_03_on = 34,
		top_lvg_bar = 35,
		top_lvg_knob = 36,
		top_lvg_left_lck = 37,
		top_lvg_left_off = 38,
		top_lvg_left_on = 39,
		top_lvg_right_lck = 40,
		top_lvg_right_off = 41,
		top_lvg_right_on = 42,
		top_map_00 = 43,
		top_map_01 = 44,
		top_map_02 = 45,
		top_map_03 = 46,
		top_map_04 = 47,
		top_map_05 = 48,
		top_map_06 = 49,
		top_map_07 = 50,
		top_map_08 = 51,
		top_map_09 = 52,
		top_map_10 = 53,
		top_map_11 = 54,
		top_map_12 = 55,
		top_map_13 = 56,
		top_map_14 = 57,
		top_map_15 = 58,
		top_map_16 = 59,
		top_map_17 = 60,
		top_map_18 = 61,
		top_map_19 = 62,
		top_map_20 = 63,
		top_map_brd_00 = 64,
		top_map_brd_01 = 65,
		top_map_brd_02 = 66,
		top_map_brd_03 = 67,
		top_map_brd_04 = 68,
		top_map_brd_05 = 69,
		top_map_brd_06 = 70,
		top_map_brd_07 = 71,
		top_map_brd_08 = 72,
		top_map_brd_09 = 73,
		top_map_brd_10 = 74,
		top_map_brd_11 = 75,
		top_map_brd_12 = 76,
		top_map_cover = 77,
		top_map_ico_00 = 78,
		top_map_ico_01 = 79,
		BlackMask = 80,
		top_btn_fri_off = 81,
		top_btn_fri_on = 82,
		top_btn_mgl_off = 83,
		top_btn_mgl_on = 84,
		brand01 = 85,
		brand02 = 86,
		brand03 = 87,
		brand04 = 88,
		brand05 = 89,
		brand06 = 90,
		brand07 = 91,
		brand08 = 92,
		brand09 = 93,
		brand10 = 94,
		brand11 = 95,
		brand12 = 96,
		brand13 = 97,
		WinDif00 = 98,
		WinDif01 = 99,
		WinDif02 = 100,
		MinWin03 = 101,
		MinSwitch = 102,
		MinInputOff = 103,
		MinInputOn = 104,
		ComCancelOff = 105,
		ComCancelOn = 106,
		ComCloseOff = 107,
		ComCloseOn = 108,
		ComIcoTwit = 109,
		MinWin04 = 110,
		ComOkOff = 111,
		ComOkOn = 112,
		rankmask = 113,
		rankmask2 = 114,
		Tweeton = 115,
		nowsaving = 116,
		SwCover = 117,
		top_btn_bdg_offE = 118,
		top_btn_bdg_onE = 119,
		top_btn_chp_offE = 120,
		top_btn_chp_onE = 121,
		top_btn_fri_offE = 122,
		top_btn_fri_onE = 123,
		top_btn_itm_offE = 124,
		top_btn_itm_onE = 125,
		top_btn_mbs_offE = 126,
		top_btn_mbs_onE = 127,
		top_btn_mgl_offE = 128,
		top_btn_mgl_onE = 129,
		top_btn_noi_offE = 130,
		top_btn_noi_onE = 131,
		top_btn_sve_offE = 132,
		top_btn_sve_onE = 133,
		WinDif00E = 134,
		top_dif_00_offE = 135,
		top_dif_00_onE = 136,
		top_dif_01_offE = 137,
		top_dif_01_onE = 138,
		top_dif_02_offE = 139,
		top_dif_02_onE = 140,
		top_dif_03_offE = 141,
		top_dif_03_onE = 142,
		top_dif_sel_00_offE = 143,
		top_dif_sel_00_onE = 144,
		top_dif_sel_01_offE = 145,
		top_dif_sel_01_onE = 146,
		top_dis_sel_02_offE = 147,
		top_dif_sel_02_onE = 148,
		top_dif_sel_03_offE = 149,
		top_dif_sel_03_onE = 150,
		ComCancelOffE = 151,
		ComCancelOnE = 152,
		com_help_offE = 153,
		com_help_onE = 154,
		ComOkOffE = 155,
		ComOkOnE = 156,
		MinInputOffE = 157,
		MinInputOnE = 158,
		MinWin03E = 159,
	}

	/// <summary>
	/// Frame indices in the help sprite sheet. HelpTopLckE to HelpTopOnE are the non-Japanese
	/// top-button frames.
	/// </summary>
	private enum ANIMHLP_ : int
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
	/// Working copy of player data for this screen. MT_LoadGlobalData fills it from PlayerParam,
	/// the screen edits it, and MT_SaveGlobalData writes level, difficulty, money and luck back.
	/// </summary>
	private class MTWORK
	{
		private PlayerParam param;
		private const int BTL_PLY_HP_BASE = 200;
		private const int BTL_PLY_HP_COE = 50;

		/// <summary>
		/// The arrays are sized for 2 icons, 13 brand ranks, 4 brand effects, 21 map areas, 2 map
		/// buttons and 3 help buttons.
		/// </summary>
		public MTWORK()
		{
			this.param = PlayerParam.GetPlayerParam;
			this.icon = new ushort[2];
			this.brdRank = new ushort[13];
			this.brdEff = new ushort[4];
			this.brdMap = new ushort[21];
			this.mapBtn = new ushort[2];
			this.helpBtn = new ushort[3];
		}

		/// <summary>
		/// Bit flags; see the FLG constants on UITopLayout.
		/// </summary>
		public ushort flg
		{
			get;
			set;
		}

		public ushort[] icon
		{
			get;
			set;
		}

		public ushort iconCnt
		{
			get;
			set;
		}

		public ushort exit_mode
		{
			get;
			set;
		}

		public ushort lvNow
		{
			get;
			set;
		}

		public ushort lvMax
		{
			get;
			set;
		}

		public uint exp
		{
			get;
			set;
		}

		public ushort hpMax
		{
			get;
			set;
		}

		public ushort diff
		{
			get;
			set;
		}

		public ushort ptrAI
		{
			get;
			set;
		}

		public ushort cardFlg
		{
			get;
			set;
		}

		public uint money
		{
			get;
			set;
		}

		public uint luck
		{
			get;
			set;
		}

		public ushort[] brdRank
		{
			get;
			set;
		}

		public ushort[] brdEff
		{
			get;
			set;
		}

		public ushort[] brdMap
		{
			get;
			set;
		}

		/// <summary>
		/// 0 is the top screen, 1 means a window is open over the overlay, and 2 means a window is
		/// closing and becomes 0 when the fade ends.
		/// </summary>
		public ushort mode
		{
			get;
			set;
		}

		/// <summary>
		/// Current menu map. Values below 21 are areas with rankings and plates; 21 and above
		/// change the ranking display.
		/// </summary>
		public ushort field
		{
			get;
			set;
		}

		public ushort selMap
		{
			get;
			set;
		}

		public Vector2 lvgcur
		{
			get;
			set;
		}

		public ushort textU
		{
			get;
			set;
		}

		/// <summary>
		/// Row of MT_GetDecideDiff's table, from 0 to 3, chosen by owned items. Higher rows offer
		/// more difficulties.
		/// </summary>
		public ushort diffMap
		{
			get;
			set;
		}

		public ushort[] mapBtn
		{
			get;
			set;
		}

		public ushort wallet
		{
			get;
			set;
		}

		public ushort[] helpBtn
		{
			get;
			set;
		}

		/// <summary>
		/// Help page, from 0 to 6.
		/// </summary>
		public ushort helpPage
		{
			get;
			set;
		}

		public short fwait
		{
			get;
			set;
		}

		public short fmode
		{
			get;
			set;
		}

		public short fdraw
		{
			get;
			set;
		}

		public void setlvgcur(Vector2 ivec)
		{
			this.lvgcur = ivec;
		}

		/// <summary>
		/// 200 + 50 × (level - 1): level 1 gives 200, level 99 gives 5100.
		/// </summary>
		public short Battle_GetPlyHp(short ilevel)
		{
			return (short)(200 + 50 * (ilevel - 1));
		}

		/// <summary>
		/// Integer divisions left to right. For example, level 1 of 99 gives 65536 / 1 / 99 = 661,
		/// then 661 × 99 = 65439.
		/// </summary>
		public uint MT_GetLuckNum(ushort ilvNow, ushort ilvMax)
		{
			uint result = (uint)(65536 / (int)ilvNow / 99 * (int)ilvMax);
			return result;
		}

		/// <summary>
		/// Caps money by wallet tier: 9,999,999 for 3, 999,999 for 2, and 99,999 for 1 and anything
		/// else. Returns true when money was at or above the cap and was set to it.
		/// </summary>
		public bool MT_NekuMoneyMaxCheck(ushort iwallet)
		{
			if (iwallet == 3)
			{
				if (this.money >= 9999999u)
				{
					this.money = 9999999u;
					return true;
				}
			}
			else if (iwallet == 2)
			{
				if (this.money >= 999999u)
				{
					this.money = 999999u;
					return true;
				}
			}
			else if (iwallet == 1)
			{
				if (this.money >= 99999u)
				{
					this.money = 99999u;
					return true;
				}
			}
			else if (this.money >= 99999u)
			{
				this.money = 99999u;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Returns the highest tier whose item is owned, checking 644, 643, then 642; 0 when none
		/// is.
		/// </summary>
		public ushort MT_GetNekuWalletNum()
		{
			ushort result;
			if (ParameterUtility.GetItemNum(644) > 0)
			{
				result = 3;
			}
			else if (ParameterUtility.GetItemNum(643) > 0)
			{
				result = 2;
			}
			else if (ParameterUtility.GetItemNum(642) > 0)
			{
				result = 1;
			}
			else
			{
				result = 0;
			}
			return result;
		}

		/// <summary>
		/// Fills the work copy from PlayerParam. Must run before anything reads level, field or
		/// brand data; S_Init calls it.
		/// </summary>
		public void MT_LoadGlobalData()
		{
			this.lvNow = this.param.Neku.LevelNow;
			this.lvMax = this.param.Neku.LevelMax;
			// At a max level of exactly 100, exp is stored as 0 instead of the saved value.
			if ((int)this.lvMax == 100)
			{
				this.exp = 0u;
			}
			else
			{
				this.exp = this.param.Neku.Exp;
			}
			this.hpMax = (ushort)(this.param.Neku.HPMax + (uint)this.Battle_GetPlyHp((short)this.lvNow));
			this.diff = (ushort)this.param.Neku.Difficulty;
			this.ptrAI = 0;
			this.cardFlg = 0;
			this.money = this.param.Neku.Yen;
			this.luck = this.param.Neku.Luck;
			this.field = (ushort)this.param.MenuMap;
			this.selMap = this.field;
			// Areas below 21 copy that area's 13 rankings; other fields get all zeros.
			if (this.field < 21)
			{
				for (int i = 0; i < 13; i++)
				{
					this.brdRank[i] = (ushort)this.param.Trend.TrendInfoArray[(int)this.field].Ranking[i];
				}
			}
			else
			{
				for (int i = 0; i < 13; i++)
				{
					this.brdRank[i] = 0;
				}
			}
			for (int i = 0; i < 4; i++)
			{
				this.brdEff[i] = 0;
			}
			for (int i = 0; i < 21; i++)
			{
				this.brdMap[i] = (ushort)this.param.Trend.TrendInfoArray[i].Ranking[0];
			}
			// The first owned item in the order 742, 740, 743 decides diffMap (3, 2, 1); with none
			// it is 0.
			if (ParameterUtility.GetItemNum(742) > 0)
			{
				this.diffMap = 3;
			}
			else if (ParameterUtility.GetItemNum(740) > 0)
			{
				this.diffMap = 2;
			}
			else if (ParameterUtility.GetItemNum(743) > 0)
			{
				this.diffMap = 1;
			}
			else
			{
				this.diffMap = 0;
			}
			this.wallet = this.MT_GetNekuWalletNum();
		}

		/// <summary>
		/// Writes back only level, difficulty, money and luck. Luck goes through a ushort cast and
		/// is then capped at 999.
		/// </summary>
		public void MT_SaveGlobalData()
		{
			this.param.Neku.LevelNow = this.lvNow;
			this.param.Neku.Difficulty = (PlayerParam.eDifficultyType)this.diff;
			this.param.Neku.Yen = this.money;
			this.param.Neku.Luck = (ushort)this.luck;
			if (this.param.Neku.Luck > 999)
			{
				this.param.Neku.Luck = 999;
			}
		}

		/// <summary>
		/// True only when item 712 is not held and one of the two chapter and field conditions
		/// holds. MT_SeqJumpChk uses it to lock button 7.
		/// </summary>
		public bool MT_SeqJumpChk_Batu()
		{
			if (ParameterUtility.CheckItemHave(712, 1, 0))
			{
				return false;
			}
			if ((this.param.ChapterID == PlayerParam.eChapterType.Beat_Day7 && Global.GetFieldParam().FldMap >= 40 && Global.GetFieldParam().FldMap <= 43) || (this.param.ChapterID == PlayerParam.eChapterType.Beat_Day5 && Global.GetFieldParam().FldMap == 9 && ChapterStub.isFlagON(4)))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Whether a menu button can be used. Buttons 0, 3, 4, 6 and 7 each need an owned item; 7
		/// also needs MT_SeqJumpChk_Batu to be false. Buttons 1, 2 and 5 are always usable.
		/// </summary>
		public bool MT_SeqJumpChk(short isel)
		{
			if (isel == 6)
			{
				if (ParameterUtility.GetItemNum(746) == 0)
				{
					return false;
				}
			}
			else if (isel == 0)
			{
				if (ParameterUtility.GetItemNum(744) == 0)
				{
					return false;
				}
			}
			else if (isel == 3)
			{
				if (ParameterUtility.GetItemNum(712) == 0)
				{
					return false;
				}
			}
			else if (isel == 4)
			{
				if (ParameterUtility.GetItemNum(745) == 0)
				{
					return false;
				}
			}
			else if (isel == 7)
			{
				if (ParameterUtility.GetItemNum(746) == 0)
				{
					return false;
				}
				if (this.MT_SeqJumpChk_Batu())
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Row idiffMap lists the offered difficulties from hardest down, and NONE fills the rest.
		/// For example, diffMap 2, slot 1 gives NORMAL.
		/// </summary>
		public UITopLayout.DIFFICULTY_ MT_GetDecideDiff(ushort idiff, ushort idiffMap)
		{
			UITopLayout.DIFFICULTY_[,] diffTable = new UITopLayout.DIFFICULTY_[,]
{
{
UITopLayout.DIFFICULTY_.NORMAL,
UITopLayout.DIFFICULTY_.NONE,
UITopLayout.DIFFICULTY_.NONE,
UITopLayout.DIFFICULTY_.NONE},
{
UITopLayout.DIFFICULTY_.NORMAL,
UITopLayout.DIFFICULTY_.EASY,
UITopLayout.DIFFICULTY_.NONE,
UITopLayout.DIFFICULTY_.NONE},
{
UITopLayout.DIFFICULTY_.HARD,
UITopLayout.DIFFICULTY_.NORMAL,
UITopLayout.DIFFICULTY_.EASY,
UITopLayout.DIFFICULTY_.NONE},
{
UITopLayout.DIFFICULTY_.ULTIMATE,
UITopLayout.DIFFICULTY_.HARD,
UITopLayout.DIFFICULTY_.NORMAL,
UITopLayout.DIFFICULTY_.EASY}};
			return diffTable[(int)idiffMap, (int)idiff];
		}
	}

	/// <summary>
	/// Signature of the sequence handlers stored in SeqSub_Exec's table.
	/// </summary>
	public delegate void subseq();
}
