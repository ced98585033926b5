/*
 * Runs a chapter-select screen: a scrollable list of 22 chapter plates on the right, a detail
 * panel on the left with up to four quest lines and star marks, and modal help and report windows
 * over a dimmed overlay. Start builds every sprite and text object, calls S_Init to derive each
 * chapter's star bits and report availability from player flags, then fades in, and FadeinDelegate
 * turns on input. Each Update sends touch to the list and buttons or to the open window, then
 * redraws list positions, scrollbar, overlay fade and cursor. Re-tapping the selected plate or
 * pressing back sets mExitFlg, which fades out and loads the field or the top menu.
 */
using System;
using UnityEngine;

/// <summary>
/// Layout coordinates throughout are in a 960x640 space whose y grows downward; calcoffset turns
/// them into world positions and calctouchoffset adapts touch rectangles to the same space.
/// </summary>
public class UIChapterLayout : MonoBehaviour {
    /// <summary>
    /// Stored in Ms_Work.exit_mode; FadeOutDelegate switches on it to choose the next scene.
    /// </summary>
    public enum EXIT_ {
        MENUTOP = 0,
        FLD,
    }
    /// <summary>
    /// Each value is passed as an int to PlayAnim on sprites cloned from the UI_Chapter prefab, so
    /// its position here is the animation index; isJP selects between the plain and the E-suffixed
    /// entries.
    /// </summary>
    private enum ANIM_ {
        Shiki_D1 = 0,
        Shiki_D2,
        Shiki_D3,
        Shiki_D4,
        Shiki_D5,
        Shiki_D6,
        Shiki_D7,
        Joshua_D1,
        Joshua_D2,
        Joshua_D3,
        Joshua_D4,
        Joshua_D5,
        Joshua_D6,
        Joshua_D7,
        Beat_D1,
        Beat_D2,
        Beat_D3,
        Beat_D4,
        Beat_D5,
        Beat_D6,
        Beat_D7,
        Cover,
        Report,
        Secret,
        Star,
        Back_Off,
        Back_On,
        Help_Off,
        Help_On,
        BlackMask,
        ScrBar0,
        ScrBar1,
        ScrBar2,
        ComCursor00,
        ComCursor01,
        ComCursor02,
        ComCursor03,
        Help_OffE,
        Help_OnE,
        Beat_D1E,
        Beat_D2E,
        Beat_D3E,
        Beat_D4E,
        Beat_D5E,
        Beat_D6E,
        Beat_D7E,
        Joshua_D1E,
        Joshua_D2E,
        Joshua_D3E,
        Joshua_D4E,
        Joshua_D5E,
        Joshua_D6E,
        Joshua_D7E,
        SecretE,
        Shiki_D1E,
        Shiki_D2E,
        Shiki_D3E,
        Shiki_D4E,
        Shiki_D5E,
        Shiki_D6E,
        Shiki_D7E,
    }
    /// <summary>
    /// Animation index for the frame sprite loaded from ChapterBase or ChapterBaseE.
    /// </summary>
    private enum ANIMB_ {
        BaseF=0
    }
    /// <summary>
    /// Animation index for the backing plate loaded from ChapterBaseB.
    /// </summary>
    private enum ANIMB2_ {
        BaseB=0
    }
    /// <summary>
    /// Animation indices for sprites cloned from UI_MingleHelp; the bare numbers passed to PlayAnim
    /// in the help and report code follow this order, so 1 to 3 are the left button states, 4 to 6
    /// the right, 10 and 11 the plate states, 12 and 13 the close button and 14 to 16 the window
    /// frame pieces.
    /// </summary>
    private enum ANIMHLP_ {
        HelpBase=0,
        HelpLeftLck,
        HelpLeftOff,
        HelpLeftOn,
        HelpRightLck,
        HelpRightOff,
        HelpRightOn,
        HelpTopLck,
        HelpTopOff,
        HelpTopOn,
        HelpPlateOff,
        HelpPlateOn,
        HelpCloseOff,
        HelpCloseOn,
        HelpWinBtm,
        HelpWinMid,
        HelpWinTop,
        HelpTopLckE,
        HelpTopOffE,
        HelpTopOnE,
    }
    /// <summary>
    /// Indexes helpwin_spr and the parallel hwinx, hwiny, hwina and hwind tables; MAX (11) bounds
    /// the loops that create, place and deactivate the help sprites.
    /// </summary>
    private enum HELPOBJ_ {
        WINDOW=0,
        CLOSEBTN,
        LEFTBTN,
        RIGHTBTN,
        PAGEBTN2,
        PAGEBTN3,
        PAGEBTN4,
        FRAMETOP,
        FRAMEMID,
        FRAMEBTM,
        TOPBTN,
        MAX,
    }
    public enum TEXT_ {
        MAIN=0,
        HELP,
        REPORT,
    }
    /// <summary>
    /// Indexes helpwintext; the three BTNnTITLE slots are addressed as BTN2TITLE+i together with
    /// jumppage[i] and PAGEBTN2+i.
    /// </summary>
    private enum HELPTEXT_ {
        TITLE=0,
        PAGE,
        COMMNENT,
        BTN2TITLE,
        BTN3TITLE,
        BTN4TITLE,
        MAX,
    }
    /// <summary>
    /// Indexes repwin_spr and the rhwin tables; its four entries line up with the first four help
    /// objects, so the report window reuses the help window's frame, close and arrow sprites.
    /// </summary>
    private enum REPOBJ_ {
        WINDOW=0,
        CLOSEBTN,
        LEFTBTN,
        RIGHTBTN,
        MAX,
    }
    /// <summary>
    /// Indexes repwintext; MAX (3) bounds its creation and deactivation loops.
    /// </summary>
    private enum REPTEXT_ {
        TITLE=0,
        PAGE,
        COMMENT,
        MAX,
    }
    /// <summary>
    /// One row of fixNoiseOfFlagKind: an inclusive chapter range, a map position and map number, a
    /// party value and flag bits. Global_GetPigLive reads only startChapter, endChapter and flag.
    /// The six-argument constructor leaves flag at 0, so such rows carry neither the clear nor the
    /// boss bit.
    /// </summary>
    public class FIX_NOISE_OF_FLAG_KIND
    {
        private short _startChapter, _endChapter;
        private short _x, _y, _map;
        private ushort _flag;
        private ushort _party;
        public FIX_NOISE_OF_FLAG_KIND( short istart, short iend, short ix, short iy, short imap, ushort iparty, ushort iflag ) {
            _startChapter	= istart;
            _endChapter 	= iend;
            _x		= ix;
            _y		= iy;
            _map	= imap;
            _flag	= iflag;
            _party	= iparty;
        }
        public FIX_NOISE_OF_FLAG_KIND( short istart, short iend, short ix, short iy, short imap, ushort iparty ) {
            _startChapter	= istart;
            _endChapter 	= iend;
            _x		= ix;
            _y		= iy;
            _map	= imap;
            _flag	= 0;
            _party	= iparty;
        }
        public short startChapter { get { return _startChapter; } set { _startChapter = value; } }
        public short endChapter { get { return _endChapter; } set { _endChapter = value; } }
        public short x { get { return _x; } set { _x = value; } }
        public short y { get { return _y; } set { _y = value; } }
        public short map { get { return _map; } set { _map = value; } }
        public ushort party { get { return _party; } set { _party = value; } }
        public ushort flag { get { return _flag; } set { _flag = value; } }
    }
    /// <summary>
    /// A row's position in this array is also its bit index in Seq_Fld_GetPigFlg, so inserting or
    /// reordering rows changes which stored flag each one is checked against. Rows 0 to 49 have
    /// flag 0; rows 50 to 53 have 2 and rows 54 to 66 have 3, and both of those contain
    /// SET_FIX_NOISE_OF_FLAG_BOSS, so Global_GetPigLive skips them.
    /// </summary>
    public static readonly FIX_NOISE_OF_FLAG_KIND[]  fixNoiseOfFlagKind = new FIX_NOISE_OF_FLAG_KIND[]
    {
        //	 	  start， end， ｘ　　　　y　  map       party            flag
        new FIX_NOISE_OF_FLAG_KIND( 15,   15, 964,  243,  18,  157 ),		// ０
        new FIX_NOISE_OF_FLAG_KIND( 21,   21, 349,  218,  22,  158 ),		// １
        new FIX_NOISE_OF_FLAG_KIND(  3,    3, 316,  200,   0,  159 ),		// ２
        new FIX_NOISE_OF_FLAG_KIND( 19,   19, 204,  195,  17,  160 ),		// ３
        new FIX_NOISE_OF_FLAG_KIND( 21,   21, 349,  218,  23,  161 ),		// ４
        new FIX_NOISE_OF_FLAG_KIND( 12,   12, 245,  151,   2,  162 ),		// ５
        new FIX_NOISE_OF_FLAG_KIND( 15,   15, 280,  124,   3,  163 ),		// ６
        new FIX_NOISE_OF_FLAG_KIND( 21,   21, 349,  218,  25,  164 ),		// ７
        new FIX_NOISE_OF_FLAG_KIND(  5,    5, 405,   81,  11,  165 ),		// ８
        new FIX_NOISE_OF_FLAG_KIND( 13,   13, 730,  266,  20,  166 ),		// ９
        new FIX_NOISE_OF_FLAG_KIND( 11,   11,  50,  600,  16,  167 ),		// １０
        new FIX_NOISE_OF_FLAG_KIND( 18,   18, 173,  135,  12,  168 ),		// １１
        new FIX_NOISE_OF_FLAG_KIND( 18,   18, 243,  237,  16,  169 ),		// １２
        new FIX_NOISE_OF_FLAG_KIND( 21,   21, 349,  218,  33,  170 ),		// １３
        new FIX_NOISE_OF_FLAG_KIND( 21,   21, 732,  176,  15,  171 ),		// １４
        new FIX_NOISE_OF_FLAG_KIND( 21,   21, 349,  218,  24,  172 ),		// １５
        new FIX_NOISE_OF_FLAG_KIND( 21,   21, 349,  218,  27,  173 ),		// １６
        new FIX_NOISE_OF_FLAG_KIND( 21,   21, 349,  218,  30,  174 ),		// １７
        new FIX_NOISE_OF_FLAG_KIND(  8,    8, 428,  468,   8,  175 ),		// １８
        new FIX_NOISE_OF_FLAG_KIND(  8,    8,  24,  125,   5,  176 ),		// １９
        new FIX_NOISE_OF_FLAG_KIND( 12,   12,  59,  184,   7,  177 ),		// ２０
        new FIX_NOISE_OF_FLAG_KIND( 18,   18, 252,  152,   4,  178 ),		// ２１
        new FIX_NOISE_OF_FLAG_KIND(  8,    8, 620,   72,   6,  179 ),		// ２２
        new FIX_NOISE_OF_FLAG_KIND( 21,   21, 349,  218,  26,  180 ),		// ２３
        new FIX_NOISE_OF_FLAG_KIND( 11,   11, 229,  131,  15,  181 ),		// ２４
        new FIX_NOISE_OF_FLAG_KIND( 19,   19, 271,  264,   9,  182 ),		// ２５
        new FIX_NOISE_OF_FLAG_KIND( 21,   21, 349,  218,  28,  183 ),		// ２６
        new FIX_NOISE_OF_FLAG_KIND( 21,   21, 349,  218,  29,  184 ),		// ２７
        new FIX_NOISE_OF_FLAG_KIND( 10,   10, 555,  235,   8,  185 ),		// ２８
        new FIX_NOISE_OF_FLAG_KIND( 16,   16,  40,   90,   1,  186 ),		// ２９
        new FIX_NOISE_OF_FLAG_KIND( 21,   21, 349,  218,  31,  187 ),		// ３０
        new FIX_NOISE_OF_FLAG_KIND( 16,   16, 524,   80,   1,  188 ),		// ３１
        new FIX_NOISE_OF_FLAG_KIND( 21,   21, 349,  218,  32,  189 ),		// ３２
        new FIX_NOISE_OF_FLAG_KIND( 21,   21, 100,  200,  34,  190 ),		// ３３
        new FIX_NOISE_OF_FLAG_KIND( 21,   21, 600,  200,  34,  191 ),		// ３４
        new FIX_NOISE_OF_FLAG_KIND(  1,    1, 590,  437,  16,  192 ),		// ３５
        new FIX_NOISE_OF_FLAG_KIND(  1,    1, 356,   30,   3,  193 ),		// ３６
        new FIX_NOISE_OF_FLAG_KIND(  2,    2,  44,  330,  18,  194 ),		// ３７
        new FIX_NOISE_OF_FLAG_KIND(  2,    2,  86,  340,  20,  195 ),		// ３８
        new FIX_NOISE_OF_FLAG_KIND(  3,    3,  30,  150,   1,  196 ),		// ３９
        new FIX_NOISE_OF_FLAG_KIND(  4,    5, 192,  145,   8,  197 ),		// ４０
        new FIX_NOISE_OF_FLAG_KIND(  4,    6, 509,  172,   4,  198 ),		// ４１
        new FIX_NOISE_OF_FLAG_KIND(  6,    6, 316,  157,  12,  199 ),		// ４２
        new FIX_NOISE_OF_FLAG_KIND(  9,   10, 416,  120,  14,  200 ),		// ４３
        new FIX_NOISE_OF_FLAG_KIND(  9,   10, 266,  163,   5,  201 ),		// ４４
        new FIX_NOISE_OF_FLAG_KIND( 13,   13, 333,  177,  19,  202 ),		// ４５
        new FIX_NOISE_OF_FLAG_KIND( 14,   14, 320,  223,  16,  203 ),		// ４６
        new FIX_NOISE_OF_FLAG_KIND( 14,   15,  52,  220,  17,  204 ),		// ４７
        new FIX_NOISE_OF_FLAG_KIND( 18,   20, 179,  172,  10,  205 ),		// ４８
        new FIX_NOISE_OF_FLAG_KIND( 20,   20,  23,  199,  13,  206 ),		// ４９
        new FIX_NOISE_OF_FLAG_KIND(  9,    9, 248,  116,  13,   73,  2 ),		// ５０
        new FIX_NOISE_OF_FLAG_KIND( 12,   12, 287,  329,   4,   36,  2 ),		// ５１
        new FIX_NOISE_OF_FLAG_KIND( 15,   15, 315,  305,   0,   48,  2 ),		// ５２
        new FIX_NOISE_OF_FLAG_KIND( 18,   18, 272,  208,  18,   49,  2 ),		// ５３
        new FIX_NOISE_OF_FLAG_KIND(  2,    2,  10,  300,  21,    7,  3 ),		// ５４
        new FIX_NOISE_OF_FLAG_KIND(  3,    3, 204,   68,   1,   26,  3 ),		// ５５
        new FIX_NOISE_OF_FLAG_KIND(  3,    3, 316,  230,   0,   27,  3 ),		// ５６
        new FIX_NOISE_OF_FLAG_KIND(  4,    4,  70,  466,   8,    9,  3 ),		// ５７
        new FIX_NOISE_OF_FLAG_KIND(  6,    6, 311,  145,  17,   19,  3 ),		// ５８
        new FIX_NOISE_OF_FLAG_KIND(  8,    8, 142,  232,   5,   33,  3 ),		// ５９
        new FIX_NOISE_OF_FLAG_KIND( 11,   11, 514,  406,   9,   31,  3 ),		// ６０
        new FIX_NOISE_OF_FLAG_KIND( 13,   13, 377,  356,  20,   15,  3 ),		// ６１
        new FIX_NOISE_OF_FLAG_KIND( 14,   14, 215,  225,  16,   29,  3 ),		// ６２
        new FIX_NOISE_OF_FLAG_KIND( 14,   14, 252,  225,  16,   28,  3 ),		// ６３
        new FIX_NOISE_OF_FLAG_KIND( 16,   16,  40,   40,  21,    8,  3 ),		// ６４
        new FIX_NOISE_OF_FLAG_KIND( 19,   19, 280,   97,   3,   10,  3 ),		// ６５
        new FIX_NOISE_OF_FLAG_KIND( 20,   20, 655,  205,  36,   20,  3 ),		// ６６
    };

    private PackedSprite baseframe_spr;
    private PackedSprite baseplate_spr;
    private PackedSprite backbtn_spr;
    private PackedSprite helpbtn_spr;
    /// <summary>
    /// One plate per chapter, indexed by list position; platedraw repositions all of them every
    /// frame from mItemListTop.
    /// </summary>
    private PackedSprite[] plate_spr = new PackedSprite[SCENA_MAX];
    /// <summary>
    /// Filled in Start only for stars already earned at that moment; 80 equals the sum of
    /// Global_GetChapterQuestMax over all chapters (eighteen chapters with 4 plus 1, 3, 1 and 3),
    /// so every possible star fits.
    /// </summary>
    private PackedSprite[] star_spr = new PackedSprite[80];
    /// <summary>
    /// Index 0 is the report icon; indices 1 to 4 show a star or a cover for quest slots 0 to 3 of
    /// the selected chapter.
    /// </summary>
    private PackedSprite[] detailspr = new PackedSprite[5];
    private PackedSprite scrbar_spr;
    private PackedSprite scrtop_spr;
    private PackedSprite scrbtm_spr;
    /// <summary>
    /// The four corner pieces of the selection cursor, placed by setcursorpos and pulsed outward by
    /// cursoranim.
    /// </summary>
    private PackedSprite[] CursorSpr = new PackedSprite[4];
    private PackedSprite blackscreen_spr;
    private PackedSprite[] repwin_spr = new PackedSprite[4];
    private PackedSprite[] helpwin_spr = new PackedSprite[11];
    /// <summary>
    /// Detail panel text: 0 is the chapter title, 1 the centered heading, 2 the body, 3 a fixed
    /// label and 4 to 7 the four quest lines.
    /// </summary>
    private SpriteText[] reptext = new SpriteText[8];
    private SpriteText[] repwintext = new SpriteText[3];
    private SpriteText[] helpwintext = new SpriteText[6];
    /// <summary>
    /// Prefabs that getInstantiate clones for every text object, the first for Japanese and the
    /// second for every other language.
    /// </summary>
    public SpriteText basetext;
    public SpriteText basetextE;
    /// <summary>
    /// Gates all touch handling in Update; set by FadeinDelegate once the fade-in ends and cleared
    /// when the exit fade starts.
    /// </summary>
    private bool mMainFlg;
    /// <summary>
    /// One-shot exit request: Update starts the fade-out on the frame after it is set and clears it
    /// at once, so the fade starts only once.
    /// </summary>
    private bool mExitFlg;
    private bool mIsHelpWinOpen;
    private bool mIsRepWinOpen;
    /// <summary>
    /// Current help window page, 0 to 3; the report window keeps its own page in Ms_Work.helpPage
    /// instead.
    /// </summary>
    private int helpPage;
    /// <summary>
    /// Scroll offset of the chapter list in layout pixels; row i is drawn at y 98+104*i minus this
    /// value, so 0 shows rows 0 to 4 and 1768 (2288 minus 520) shows rows 17 to 21. It may leave
    /// that range briefly while rubber-banding.
    /// </summary>
    private float mItemListTop;
    /// <summary>
    /// List offset captured when a drag is anchored, clamped to -520..2288; the finger's
    /// displacement is subtracted from it while dragging.
    /// </summary>
    private float mItemListTopBack;
    /// <summary>
    /// Touch y at which a possible drag was anchored; 0 means no anchor has been recorded yet.
    /// </summary>
    private float mItemListDrugOfs;
    /// <summary>
    /// Direction of the row-snapping animation: 1 raises mItemListTop to the next row boundary, -1
    /// lowers it to the previous one, 0 goes to the nearer one.
    /// </summary>
    private int mScrollDir;
    /// <summary>
    /// True while the list is out of bounds or springing back; it blocks the flick and snapping
    /// branches of platefunc so only the spring-back runs.
    /// </summary>
    private bool mItemslideover;
    /// <summary>
    /// True once the finger has moved more than 16 pixels from the anchor; from then on the list
    /// follows the finger directly.
    /// </summary>
    private bool mItemListDrugF;
    private float mItemListYofs;
    /// <summary>
    /// Shared touch state; its Update runs first in every frame so all the handlers of that frame
    /// see the same touch.
    /// </summary>
    private UITouchControl mUITouch = new UITouchControl();
    /// <summary>
    /// mBasewidth through mBaseOffsetY are set once in Start for either screen mode and are read by
    /// calcoffset on every placement.
    /// </summary>
    private float mBasewidth;
    private float mBaseheight;
    private float mBaseScaleW;
    private float mBaseScaleH;
    private float mItemBaseScaleW;
    private float mItemBaseScaleH;
    private float mBaseOffsetY;
    /// <summary>
    /// 1 on the normal screen and 1.125 when CalcCamera requests iPad handling; any other value
    /// makes calctouchoffset shrink touch rectangles toward the screen center.
    /// </summary>
    private float mYtouchscale;
    /// <summary>
    /// Count of star sprites created in Start, equal to the number of earned star bits at that
    /// moment.
    /// </summary>
    private int mUsedStar;
    /// <summary>
    /// Current scrollbar opacity; platedraw moves it toward scrollbar_dest at 1/scrollbar_time per
    /// second, so a full fade takes 0.2 seconds.
    /// </summary>
    private float scrollbar_alpha;
    private float scrollbar_time = 0.2f;
    private float scrollbar_dest;
    /// <summary>
    /// 0 when no window fade runs; otherwise a frame-style counter from 1 to 8 that helpwindowdraw
    /// advances at 60 per second and uses as overlay alpha in eighths.
    /// </summary>
    private float helpwindowanimcount;
    /// <summary>
    /// Blocks all input in Update while a window opens or closes; helpwindowdraw clears it when the
    /// counter reaches 8.
    /// </summary>
    private bool mOnAnimation;
    /// <summary>
    /// Seconds into the 0.4-second cursor pulse cycle.
    /// </summary>
    private float cursoranimcount;
    private bool flicksoundenable = true;
    /// <summary>
    /// List offset on the previous frame; when it stops changing and the list is not touched, the
    /// scrollbar fades out.
    /// </summary>
    private float itemlistbackpos;
    private float textsize = 48f;

    //テキストのあれ
    private bool isJP = false;
    /// <summary>
    /// Vertical text nudge added to every text y: 0 for Japanese and enofsy (2) otherwise, chosen
    /// in Start.
    /// </summary>
    private static float langtextofsy = 0.0f;
    private const float enofsy = 2.0f;
    private const float jpofsy = 0;
    public enum LOCK_ {
        OFF = 0,
        ON,
    }
    /// <summary>
    /// Condition kinds for the slots in sceEvtData; NONE slots are skipped by both lock passes.
    /// </summary>
    public enum LOCKTYPE_ {
        NONE = 0,
        ITEM,
        ENEMY,
        REPORT,
        PIG,
    }
    /// <summary>
    /// One unlock condition; the meaning of id depends on type: an item id for ITEM, an index into
    /// NoizeTime.BestTime for ENEMY, a chapter index for REPORT, and LOCK_PIG for PIG, whose check
    /// uses the row's own chapter instead.
    /// </summary>
    public class SceEvtData {
        public SceEvtData( ushort iid, LOCKTYPE_ itype, ushort inum ) { id = iid; type = itype; num = inum; }
        public SceEvtData( ushort iid, LOCKTYPE_ itype ) { id = iid; type = itype; num = 0; }
        public ushort id{ get;set; }
        public LOCKTYPE_ type{ get;set; }
        public ushort num{ get;set; }
    }

    /// <summary>
    /// Per-chapter display state: bit s of nowStar is set when quest slot s is clear, maxStar is
    /// the number of slots, and report becomes ENABLE once all maxStar bits are set.
    /// </summary>
    public class ScenaData {
        public ScenaData(){}
        public ushort id{ get;set; }
        public ushort chr{ get;set; }
        public ushort score{ get;set; }
        public ushort nowStar { get;set; }
        public ushort maxStar { get;set; }
        public ushort report { get;set; }
    }
    /// <summary>
    /// Selection and per-chapter state for the screen; its methods read and write quest, item and
    /// time data through PlayerParam and read the static sceEvtData table.
    /// </summary>
    public class MSWORK {
        /// <summary>
        /// Cached once when the work object is constructed, which happens with the MonoBehaviour
        /// field initializer.
        /// </summary>
        private PlayerParam param = PlayerParam.GetPlayerParam;
        public MSWORK(){
            sceData = new ScenaData[SCENA_MAX];
            for( int i = 0; i < SCENA_MAX; i++ ) {
                sceData[i] = new ScenaData();
            }
            icon = new ushort[2];
            helpBtn = new ushort[3];
        }
        public ScenaData[] sceData { get;set; }
        public ushort flg { get;set; }
        public ushort[] icon { get;set; }
        public ushort iconCnt { get;set; }
        public ushort exit_mode { get;set; }
        public ushort curPos { get;set; }
        public ushort[] helpBtn { get;set; }
        public ushort helpPage { get;set; }
        public ushort helpPageMax { get;set; }
        public ushort textU { get;set; }
        /// <summary>
        /// True when Global_GetPigLive counts no remaining entries for the given chapter.
        /// </summary>
        public bool MS_IsClearPig( ushort iid )
        {
            if( Global_GetPigLive( (short)iid ) == 0 ) { return true; }
            return false;
        }
        /// <summary>
        /// True when every quest flag of chapter iid is clear, with the quest count from
        /// Global_GetChapterQuestMax; for chapter 1 that means all three flags.
        /// </summary>
        public bool MS_IsGetReport( ushort iid )
        {
            ushort max = Global_GetChapterQuestMax( iid );
            ushort count = 0;
            for( int i = 0; i < max; i++ ) {
                if( param.ChapterQuest.Flags[iid].IsClear[i] ) { count++; }
            }
            if( count == max ) {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Forces every lock condition toward the cleared state: ITEM calls ItemGet for the item
        /// and ENEMY writes a best time of 1000, but neither writes IsClear here; the next
        /// MS_ChapterLockUpdate sees the item or time and sets those flags and the star bits. PIG
        /// and any other kind set IsClear directly.
        /// </summary>
        public void MS_ChapterLockClearAll()
        {
            for( int chapter = 0; chapter < SCENA_MAX; chapter++ ) {
                for( int s = 0; s < LOCK_MAX; s++ ) {
                    ushort i = sceEvtData[chapter,s].id;
                    LOCKTYPE_ type = sceEvtData[chapter,s].type;
                    if( type == LOCKTYPE_.NONE ) {continue; }
                    if( type == LOCKTYPE_.ITEM ) {
                        ParameterUtility.ItemGet( i, ParameterUtility.eItemGetFlag.Default, false );
                    } else if( type == LOCKTYPE_.ENEMY ) {
                        param.NoizeTime.BestTime[i] = 1000.0f;
                    } else if( type == LOCKTYPE_.REPORT ) {
                        // Depends on the referenced chapter's flags as they stand now, so a chain
                        // of REPORT conditions may need more than one pass.
                        if( MS_IsGetReport( i ) ) {
                            param.ChapterQuest.Flags[chapter].IsClear[s] = true;
                        }
                    } else if( type == LOCKTYPE_.PIG ) {
                        param.ChapterQuest.Flags[chapter].IsClear[s] = true;
                    } else {
                        param.ChapterQuest.Flags[chapter].IsClear[s] = true;
                    }
                }
            }
        }
        /// <summary>
        /// Counts the set bits among the first maxStar bits of nowStar; with maxStar 3 and nowStar
        /// 0b0111 the count is 3 and the result is true, while nowStar 0b0101 gives 2 and false.
        /// </summary>
        public bool MS_IsChapterReportOpen( ushort iid )
        {
            ushort count = 0;
            ushort max = sceData[iid].maxStar;
            for( int i = 0; i < max; i++ ) {
                if( (sceData[iid].nowStar & (ushort)(1<<i)) != 0 ) {
                    count++;
                }
            }
            if( count == max ) {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Three passes over all chapters: set quest flags whose conditions now hold, copy every
        /// clear flag into the nowStar bits, then enable the report for chapters whose bits are
        /// complete. Flags are only ever set here, never cleared.
        /// </summary>
        public void MS_ChapterLockUpdate()
        {
            // Chapters are visited in ascending order and every REPORT id in sceEvtData names a
            // lower chapter, so a flag set earlier in this loop is already visible to the REPORT
            // check of a later chapter in the same pass.
            for( int chapter = 0; chapter < SCENA_MAX; chapter++ ) {
                for( int s = 0; s < LOCK_MAX; s++ ) {
                    ushort i = sceEvtData[chapter,s].id;
                    LOCKTYPE_ type = sceEvtData[chapter,s].type;
                    if( type == LOCKTYPE_.NONE ) {continue; }
                    if( type == LOCKTYPE_.ITEM ) {
                        // The item slot counts as clear once at least one of the item is held.
                        if( ParameterUtility.GetItemNum(i)>0 ) {
                            param.ChapterQuest.Flags[chapter].IsClear[s] = true;
                        }
                    } else if( type == LOCKTYPE_.ENEMY ) {
                        // Any recorded best time above zero for that index clears the slot.
                        if( param.NoizeTime.BestTime[i] > 0.0f ) {
                            param.ChapterQuest.Flags[chapter].IsClear[s] = true;
                        }
                    } else if( type == LOCKTYPE_.REPORT ) {
                        if( MS_IsGetReport( i ) ) {
                            param.ChapterQuest.Flags[chapter].IsClear[s] = true;
                        }
                    } else if( type == LOCKTYPE_.PIG ) {
                        // The PIG check is given the row's chapter index; the stored id (LOCK_PIG)
                        // is not used.
                        if( MS_IsClearPig( (ushort)chapter ) ) {
                            param.ChapterQuest.Flags[chapter].IsClear[s] = true;
                        }
                    }
                }
            }
            // nowStar bit s mirrors clear flag s; with LOCK_MAX at 4 only the low four bits are
            // used, in the same order as the quest lines and stars in the detail panel.
            for( int chapter = 0; chapter < SCENA_MAX; chapter++ ) {
                for( int s = 0; s < LOCK_MAX; s++ ) {
                    if( param.ChapterQuest.Flags[chapter].IsClear[s] ) {
                        sceData[chapter].nowStar |= (ushort)( (int)1 << s );
                    }
                }
            }

            // The inner loop repeats the same chapter-level test for each slot, so the outcome is
            // that of a single check per chapter.
            for( int chapter = 0; chapter < SCENA_MAX; chapter++ ) {
                for( int s = 0; s < LOCK_MAX; s++ ) {
                    if( MS_IsChapterReportOpen( (ushort)chapter ) ) {
                        sceData[chapter].report = (ushort)SCENA_REPORT_.ENABLE;
                    }
                }
            }
        }
        /// <summary>
        /// Resets every chapter's display state before rebuilding it, so the star bits and report
        /// state reflect only the current player flags.
        /// </summary>
        public void MS_LoadGlobalData()
        {
            for( int i = 0; i < SCENA_MAX; i++ ) {
                sceData[i].id = 0;
                // Groups the list by sevens: chapters 0 to 6 get 1, 7 to 13 get 2, 14 to 20 get 3
                // and chapter 21 gets 4.
                sceData[i].chr = (ushort)(i/7+1);
                sceData[i].nowStar = 0;
                sceData[i].maxStar = Global_GetChapterQuestMax((ushort)i);
                sceData[i].report = (ushort)SCENA_REPORT_.DISABLE;
            }
            // The cursor starts on the chapter stored in the player's ChapterID, which platefunc
            // writes back when a chapter is confirmed.
            curPos = (ushort)(int)param.ChapterID;
            MS_ChapterLockUpdate();
        }
        public void MS_SaveGlovalData()
        {
        }
    }

    public enum SCENA_STAR_ {
        GET	= 0,
        NOGET_S,
        NOGET_Y,
        NOGET_B,
    }
    /// <summary>
    /// ybaundary is the row pitch of the plate list and equals the col constant in platefunc; ytop
    /// is the layout y of the first visible row.
    /// </summary>
    private const int ybaundary = 104;
    private const int ytop = 98;
    /// <summary>
    /// Stored in ScenaData.report; ENABLE shows the report icon and lets backbtnfunc open the
    /// report window.
    /// </summary>
    public enum SCENA_REPORT_ {
        DISABLE=0,
        ENABLE,
    }
    /// <summary>
    /// Report page count for each chapter, copied into Ms_Work.helpPageMax when the report window
    /// opens; no value exceeds 8, the number of messages RepWindowSet reserves per chapter.
    /// </summary>
    private ushort[] reportPageNum =
        new ushort[22]{
        6,	4,	5,	5,  6,	5,	6,	4,
        3,	4,	6,	4,  4,	3,	5,	3,
        5,	5,	5,	2,  5,	5,
    };
    /// <summary>
    /// Layout x, y, animation index and depth nudge for the four report window sprites; the values
    /// match the first four entries of the help tables.
    /// </summary>
    private int[] rhwinx =
        new int[4] {
        96,	760,108,720,
    };
    private int[] rhwiny =
        new int[4] {
        6,16,574,574,
    };
    private int[] rhwina =
        new int[4] {
        0,12,1,5,
    };
    private float[] rhwind =
        new float[4] {
        0.0f,-0.01f,-0.01f,-0.01f,
    };
    /// <summary>
    /// Layout positions for the eleven help objects in HELPOBJ_ order: window, close, left, right,
    /// three page buttons, three frame pieces and the top button.
    /// </summary>
    private int[] hwinx =
        new int[11] {
        96,760,108,720,
        112,482,112,
        106,106,106,604,
    };
    private int[] hwiny =
        new int[11] {
        6,16,574,574,
        360,360,460,
        348,354,556,16,
    };
    /// <summary>
    /// Starting animation per help object by ANIMHLP_ position: base, close off, left locked, right
    /// off, three plate-off buttons, the three frame pieces and top locked.
    /// </summary>
    private int[] hwina =
        new int[11] {
        0,12,1,5,
        10,10,10,
        16,15,14,7,
    };
    /// <summary>
    /// Added to the base depth; per the depth constants further down, smaller z is drawn nearer, so
    /// negative entries lift a sprite above the window base. Only the first eleven entries are
    /// read.
    /// </summary>
    private float[] hwind =
        new float[12] {
        0.0f,-0.01f,-0.01f,-0.01f,-0.03f,-0.03f,-0.03f,-0.03f,-0.02f,-0.02f,-0.02f,-0.01f,
    };

    /// <summary>
    /// Help pages opened by the three buttons on page 0; the same values also pick the button
    /// captions as messages 93 plus the page.
    /// </summary>
    private int[] jumppage =
        new int[3] {
        1,2,3,
    };
    private MSWORK Ms_Work = new MSWORK();
    /// <summary>
    /// Resets selection-independent work fields and rebuilds all chapter data; Start calls it after
    /// the text objects exist and before star sprites are created, because star creation reads the
    /// rebuilt nowStar bits.
    /// </summary>
    public void S_Init()
    {
        Ms_Work.flg = (ushort)LOCK_.OFF;
        Ms_Work.iconCnt = 0;
        Ms_Work.exit_mode = (ushort)EXIT_.MENUTOP;
        Ms_Work.helpPage = 0;
        Ms_Work.helpPageMax = 0;
        Ms_Work.textU = 0;
        Ms_Work.MS_LoadGlobalData();
    }

    /// <summary>
    /// Refills the whole detail panel for Ms_Work.curPos: title, heading, body, label, four quest
    /// lines, report icon and star or cover marks; it is called from Start and whenever the cursor
    /// moves.
    /// </summary>
    private void detailupdate() {
        // Chapters 0 to 20 build the title from message 83 with a group name (message 1, 2 or 3)
        // and the number curPos%7+1; for curPos 9 that is message 2 with 3. Chapter 21 uses
        // message 84 alone.
        if( Ms_Work.curPos <= 20 ) {
            if ( Ms_Work.curPos <= 6 ) {
            reptext[0].Text = "[#FFFFF3]"+UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(83), MENU_SYSTEM_.GetMessage(1), (uint)(Ms_Work.curPos%7)+1);
            }
            else if ( Ms_Work.curPos <= 13 ) {
                reptext[0].Text = "[#FFFFF3]"+UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(83), MENU_SYSTEM_.GetMessage(2), (uint)(Ms_Work.curPos%7)+1);
            }
            else if ( Ms_Work.curPos <= 20 ) {
                reptext[0].Text = "[#FFFFF3]"+UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(83), MENU_SYSTEM_.GetMessage(3), (uint)(Ms_Work.curPos%7)+1);
            }
        } else {
            reptext[0].Text = "[#FFFFF3]"+MENU_SYSTEM_.GetMessage(84);
        }
        reptext[0].transform.position = calcoffset( new Vector3( 20, 74+langtextofsy, 15.0f ) );
        reptext[0].Hide( false );

        {
            // Each chapter owns two consecutive messages from 88: the even one is the heading and
            // the odd one the body, so curPos 3 uses 94 and 95.
            string tmp = MENU_REPORTQUEST_.GetMessage(88+Ms_Work.curPos*2);
            // Messages that start with '[' carry their own color tag; others get the default color
            // prepended. The message must be non-empty because its first character is read.
            if( tmp.ToCharArray()[0] != '[' ) {
                tmp = "[#1C1C1C]" + tmp;
            }
            reptext[1].Text = "[#1C1C1C]"+tmp;
            reptext[1].SetAnchor( SpriteText.Anchor_Pos.UperMiddle );
            reptext[1].SetAlignment( SpriteText.Alignment_Type.Center );
            reptext[1].transform.position = calcoffset( new Vector3( 408, 74+langtextofsy, 15.0f ) );
            reptext[1].Hide( false );
        }

        {
            string tmp = MENU_REPORTQUEST_.GetMessage(88+Ms_Work.curPos*2+1);
            if( tmp.ToCharArray()[0] != '[' ) {
                tmp = "[#1C1C1C]" + tmp;
            }
            reptext[2].Text = tmp;
            reptext[2].transform.position = calcoffset( new Vector3( 180, 120+langtextofsy, 15.0f ) );
            reptext[2].Hide( false );
        }

        {
            // The same message 132 serves every chapter, placed centered at x 308.
            string tmp = MENU_REPORTQUEST_.GetMessage(132);
            if( tmp.ToCharArray()[0] != '[' ) {
                tmp = "[#FFFFF3]" + tmp;
            }
            reptext[3].Text = tmp;
            reptext[3].SetAnchor( SpriteText.Anchor_Pos.UperMiddle );
            reptext[3].SetAlignment( SpriteText.Alignment_Type.Center );
            reptext[3].transform.position = calcoffset( new Vector3( 308, 270+langtextofsy, 15.0f ) );
            reptext[3].Hide( false );
        }

        // Four quest messages per chapter start at curPos*4; an empty or null message hides that
        // line, which is how chapters with fewer quests show blank rows.
        for( int i = 0; i < 4; i++ ) {
            string tmpstr;
            tmpstr = MENU_REPORTQUEST_.GetMessage(0+Ms_Work.curPos*4+i);
            if( tmpstr != string.Empty && tmpstr != null ) {
                if( tmpstr.ToCharArray()[0] != '[' ) {
                    tmpstr = "[#000000]" + tmpstr;
                }
                reptext[4+i].Text = tmpstr;
                // Counts newlines by comparing lengths before and after removing them; a
                // multi-line quest text is raised 14 pixels, so for row 2 a single line sits at y
                // 494 and a wrapped one at 480.
                int n = reptext[4+i].Text.Length - reptext[4+i].Text.Replace("\n",string.Empty).Length;
                if(n == 0){
                    reptext[4+i].transform.position = calcoffset( new Vector3( 80, 350+ 76 * i - 8+langtextofsy, 15.0f ) );
                } else {
                    reptext[4+i].transform.position = calcoffset( new Vector3( 80, 336+ 76 * i - 8+langtextofsy, 15.0f ) );
                }
                reptext[4+i].Hide( false );
            } else {
                reptext[4+i].Hide( true );
            }
        }

        // The icon appears only after MS_ChapterLockUpdate has enabled the report, i.e. when every
        // star of the chapter is earned.
        if( Ms_Work.sceData[Ms_Work.curPos].report == (ushort)SCENA_REPORT_.DISABLE ) {
            detailspr[0].Hide( true );
        } else {
            detailspr[0].PlayAnim( (int)ANIM_.Report );
            detailspr[0].transform.position = calcoffset( new Vector3( 30,122,15.0f ) );
            detailspr[0].Hide( false );
        }

        // Rows below maxStar get a star when earned, otherwise nothing; star y 344+76*i lines up
        // with quest line i.
        for( int i = 0; i < Ms_Work.sceData[Ms_Work.curPos].maxStar; i++ ) {
            if( (Ms_Work.sceData[Ms_Work.curPos].nowStar & (ushort)(1<<i)) != 0 ) {
                detailspr[i+1].PlayAnim( (int)ANIM_.Star );
                detailspr[i+1].transform.position = calcoffset( new Vector3( 24,344+76*i,15.0f ) );
                detailspr[i+1].Hide( false );
            } else {
                detailspr[i+1].Hide( true );
            }
        }
        // Rows at or above maxStar are covered; with maxStar 1, rows 1 to 3 get covers at y 400,
        // 476 and 552.
        for( int i = Ms_Work.sceData[Ms_Work.curPos].maxStar; i < 4; i++ ) {
            detailspr[i+1].PlayAnim( (int)ANIM_.Cover );
            detailspr[i+1].transform.position = calcoffset( new Vector3( 14,324+76*i,15.0f ) );
            detailspr[i+1].Hide( false );
        }
    }
    /// <summary>
    /// Per-frame input handling for the chapter list: flicks, finger drags with rubber-banding,
    /// snapping to row boundaries and tap selection. It reads and writes the mItemList fields,
    /// mScrollDir and mItemslideover, and platedraw later renders the resulting mItemListTop.
    /// </summary>
    public void platefunc() {

        // Row height in layout pixels; the five visible rows span 520.
        const float col = 104;

        // Total list height, 22 rows of 104; the furthest in-bounds offset is yofs-520, which is
        // 1768.
        float yofs = 2288;
        // Flicks only count when the touch both started and currently is on the right half (x 480
        // and above), where the list lives.
        if( mUITouch.isFlickUp() && mItemslideover == false ) {
            if( mUITouch.StartPosition.x >= 480) {
                if( mUITouch.OPosition.x >= 480) {
                    // A drag in progress is committed at its current offset before the flick takes
                    // over, and the drag ends.
                    if( mItemListDrugF == true ) {
                        mItemListYofs = mUITouch.OPosition.y - mItemListDrugOfs;
                        mItemListTop = mItemListTopBack - mItemListYofs;
                        if( mItemListTop < 0 || mItemListTop > yofs-520 ) {
                            mItemslideover = true;
                        }
                        mItemListDrugF = false;
                        mItemListTopBack = 0;
                    }
                    mItemListDrugOfs = 0;
                    mItemListYofs = 0;
                    // Flick speed is scaled by 60*deltaTime so the distance per second does not
                    // depend on frame rate.
                    mItemListTop += mUITouch.GetFlickMagY() * 60 * Time.deltaTime;
                    // Hard stop at 2028, half a screen past the end; the list is then flagged out
                    // of bounds and springs back later.
                    if( mItemListTop > (yofs - 260) ) {
                        mItemListTop = (yofs - 260);
                        mItemslideover = true;
                        mScrollDir = -1;
                        mUITouch.ResetFlick();
                    } else if( mItemListTop > yofs-520 - col ) {
                        mItemListTop = yofs-520 + ((mItemListTop-(yofs-520))/(float)2);
                        mScrollDir = 1;
                        mUITouch.ResetFlick();
                    }else {
                        mScrollDir = 1;
                    }
                    if( flicksoundenable ) {
                        flicksoundenable = false;
                    }
                }
            }
            // A touch still held on the list re-anchors a drag at the current offset so the finger
            // keeps control after the flick.
            if( mUITouch.isActiveRect( calctouchoffset( new Rect( 618,80,342,552 ) ) ) != false ) {
                mUITouch.ResetFlick();
                mItemListDrugOfs = mUITouch.OPosition.y;
                mItemListTopBack = mItemListTop;
                mItemListYofs = 0;
            }
        } else if( mUITouch.isFlickDown() && mItemslideover == false ) {
            if( mUITouch.StartPosition.x >= 480) {
                if( mUITouch.OPosition.x >= 480 ) {
                    if( mItemListDrugF == true ) {
                        mItemListYofs = mUITouch.OPosition.y - mItemListDrugOfs;
                        mItemListTop = mItemListTopBack - mItemListYofs;
                        if( mItemListTop < 0 || mItemListTop > yofs-520 ) {
                            mItemslideover = true;
                        }
                        mItemListDrugF = false;
                        mItemListTopBack = 0;
                    }
                    mItemListYofs = 0;
                    mItemListDrugOfs = 0;
                    mItemListTop -= mUITouch.GetFlickMagY() * 60 * Time.deltaTime;
                    if( mItemListTop < -260 ) {
                        mItemListTop = -260;
                        mScrollDir = 1;
                        mItemslideover = true;
                        mUITouch.ResetFlick();
                    } else if( mItemListTop < col/2 ) {
                        // Only negative offsets are halved; 0 to 51 keep their value and snap back
                        // via mScrollDir -1.
                        if( mItemListTop < 0 ) {
                            mItemListTop = mItemListTop/2;
                        }
                        mScrollDir = -1;
                        mUITouch.ResetFlick();
                    }else {
                        mScrollDir = -1;
                    }
                    if( flicksoundenable ) {
                        flicksoundenable = false;
                    }
                }
            }
            if( mUITouch.isActiveRect( calctouchoffset( new Rect( 618,80,342,552 ) ) ) != false ) {
                mUITouch.ResetFlick();
                mItemListDrugOfs = mUITouch.OPosition.y;
                mItemListTopBack = mItemListTop;
                mItemListYofs = 0;
            }
        } else if( mItemListTop%col >= 1 && mItemslideover == false ) {
            flicksoundenable = true;
            if( mItemListDrugF == false ) {
                // Drag start: the first touched frame records the anchor and a clamped copy of the
                // offset; only after the finger moves more than 16 pixels from that anchor does
                // mItemListDrugF turn on.
                if( mUITouch.isActiveRect( calctouchoffset( new Rect( 618,80,342,552 ) ) ) != false ) {
                    if( mItemListDrugOfs == 0 ) {
                        mScrollDir = 0;
                        mItemListDrugOfs = mUITouch.OPosition.y;
                        mItemListTopBack = mItemListTop;
                        if( mItemListTopBack < -520 ) {
                            mItemListTopBack = -520;
                        }
                        if( mItemListTopBack > yofs ) {
                            mItemListTopBack = yofs;
                        }
                        mItemListYofs = 0;
                    }else if(Mathf.Abs(mItemListDrugOfs-mUITouch.OPosition.y) > 16) {
                        mItemListDrugF = true;
                        mItemListYofs = mUITouch.OPosition.y - mItemListDrugOfs;
                    }
                }
                scrollbar_dest = 1;
            }
            // Remainder before this frame's step, used to detect when the step crosses a row
            // boundary.
            float isCol = mItemListTop%col;
            // Moves up at 240 pixels per second until the remainder wraps from above 52 to below
            // it, then snaps to that boundary; from 204 a step of 4 reaches 208, remainder 0, and
            // the offset becomes 2*104, which is 208.
            if( mScrollDir == 1 ) {
                mItemListTop += 240 * Time.deltaTime;
                if( isCol > col/2 && mItemListTop%col < col/2 ) {
                    mItemListTop = (int)(mItemListTop/(float)col) * ybaundary;
                    mScrollDir = 0;
                }
            } else if( mScrollDir == -1 ) {
                mItemListTop -= 240 * Time.deltaTime;
                if( isCol < col/2 && mItemListTop%col > col/2 ) {
                    mItemListTop = (int)((mItemListTop+240*Time.deltaTime)/(float)col) * ybaundary;
                    mScrollDir = 0;
                }
            } else {
                if( isCol > col/2 ) {
                    mItemListTop += 240 * Time.deltaTime;
                    if( mItemListTop%col < col/2 ) {
                        mItemListTop = (int)(mItemListTop/(float)col)* ybaundary;
                    }
                } else {
                    mItemListTop -= 240 * Time.deltaTime;
                    if( mItemListTop%col > col/2 ) {
                        mItemListTop = (int)((mItemListTop+240*Time.deltaTime)/(float)col) * ybaundary;
                    }
                }
            }
        } else {
            flicksoundenable = true;
            if(!mItemListDrugF && mUITouch.isActiveRect( calctouchoffset( new Rect( 618,80,342,552 ) ) )) {
                if( mItemListDrugOfs == 0 ) {
                    mScrollDir = 0;
                    mItemListDrugOfs = mUITouch.OPosition.y;
                    mItemListTopBack = mItemListTop;
                    if( mItemListTopBack < -520 ) {
                        mItemListTopBack = -520;
                    }
                    if( mItemListTopBack > yofs ) {
                        mItemListTopBack = yofs;
                    }
                    mItemListYofs = 0;
                }else if(Mathf.Abs(mItemListDrugOfs-mUITouch.OPosition.y) > 16) {
                    mItemListDrugF = true;
                    mItemListYofs = mUITouch.OPosition.y - mItemListDrugOfs;
                }
                scrollbar_dest = 1;
            }
            // Springs back at 780 pixels per second, so an offset of -260 returns to 0 in a third
            // of a second; reaching the bound clears the out-of-bounds flag and the touch state.
            if( mItemListDrugF == false ) {
                if( mItemListTop < 0 ) {
                    mItemListTop = mItemListTop + 780 * Time.deltaTime;
                    mItemslideover = true;
                    if( mItemListTop >= 0 ) {
                        mItemListTop = 0;
                        mItemslideover = false;
                        mUITouch.ResetState();
                    }
                    mScrollDir = 0;
                } else if( mItemListTop > yofs-520 ) {
                    mItemListTop = mItemListTop - 780 * Time.deltaTime;
                    mItemslideover = true;
                    if( mItemListTop <= yofs-520 ) {
                        mItemListTop = yofs-520;
                        mItemslideover = false;
                        mUITouch.ResetState();
                    }
                    mScrollDir = 0;
                } else {
                    mScrollDir = 0;
                    mItemListTop = (int)(mItemListTop / (float)col) * ybaundary;
                    if( mItemslideover == true && mUITouch.State == UITouchControl.eTouchState.NONE
                            && mUITouch.isFlickDown() == false && mUITouch.isFlickUp() == false ) {
                        mItemslideover = false;
                    }
                }
            }
        }
        // While dragging, the offset follows the finger as anchor offset minus finger
        // displacement, with any overshoot past either bound halved.
        if( mItemListDrugF == true ) {
            // Touch no longer active anywhere on screen means the finger lifted: the final
            // position is kept, every drag field is reset, and an out-of-bounds result hands over
            // to the spring-back.
            if( mUITouch.isActiveRect( calctouchoffset( new Rect( 1,1,960,640 ) ) ) == false ) {
                mItemListYofs = mUITouch.OPosition.y - mItemListDrugOfs;
                mItemListTop = mItemListTopBack - mItemListYofs;
                if( mItemListTop < 0 ) {
                    mItemListTop = mItemListTop/2;
                } else if( mItemListTop > yofs-520 ) {
                    mItemListTop = yofs-520 + ((mItemListTop-(yofs-520))/(float)2);
                }
                if( mItemListTop < 0 || mItemListTop > yofs-520 ) {
                    mItemslideover = true;
                    mUITouch.ResetFlick();
                }
                mItemListYofs = 0;
                mItemListDrugOfs = 0;
                mItemListDrugF = false;
                mItemListTopBack = 0;
                mUITouch.ResetState();
            } else {
                // With anchor offset 300, anchor y 400 and finger y 350 the offset becomes 350; a
                // result of -40 would show as -20.
                mItemListYofs = mUITouch.OPosition.y - mItemListDrugOfs;
                mItemListTop = mItemListTopBack - mItemListYofs;
                if( mItemListTop < 0 ) {
                    mItemListTop = mItemListTop/2;
                } else if( mItemListTop > yofs-520 ) {
                    mItemListTop = yofs-520 + ((mItemListTop-(yofs-520))/(float)2);
                }
            }
        } else if( mScrollDir == 0 ) {
            // The 0.5 guards against a float offset slightly below a boundary; offset 416 gives
            // row 4, so visible slot 2 is row 6.
            int isItemno = (int)((mItemListTop + 0.5f)/col);
            for( int i = 0; i < 5; i++ ) {
                Rect tmprect = calctouchoffset( new Rect( 618+16,(float)(ytop+i*ybaundary),300,100 ) );
                // A tap registers when the click rectangle still matches but the touch is no
                // longer active; these slot rectangles match the plate positions at an aligned
                // offset.
                if( mUITouch.isClickRect( tmprect )
                        && !mUITouch.isActiveRect( tmprect ) ) {
                    // Tapping the already selected chapter confirms it: ChapterID, exit mode FLD
                    // and the BGM start flag are set and the exit fade is requested, guarded so it
                    // happens once.
                    if( Ms_Work.curPos == isItemno+i ) {
                        if( mExitFlg == false ) {
                            PlayerParam.GetPlayerParam.ChapterID = (PlayerParam.eChapterType)Ms_Work.curPos;

                            Ms_Work.exit_mode = (ushort)EXIT_.FLD;
                            SoundManager.PlaySE( SoundManager.eSELabel.Menu_Msystem_execute );
                            SoundManager.PlaySE( SoundManager.eSELabel.Menu_Mexit );

                            PlayerParam.GetPlayerParam.MenuFlag |= PlayerParam.eMenuFlag.BGMStart;
                            mExitFlg = true;
                        }
                    } else {
                        Ms_Work.curPos = (ushort)(isItemno+i);
                        SoundManager.PlaySE( SoundManager.eSELabel.Menu_Msystem_cursor );
                        detailupdate();
                    }
                    mUITouch.ResetState();
                }
            }
            // Same drag-start detection as above for a list at rest; a touch outside the list
            // clears the anchor.
            if( mUITouch.isFlickUp() == false && mUITouch.isFlickDown() == false ) {
                if( mUITouch.isActiveRect( calctouchoffset( new Rect( 618,80,342,552 ) ) ) != false ) {
                    if( mItemListDrugOfs == 0 ) {
                        mItemListDrugOfs = mUITouch.OPosition.y;
                        mItemListTopBack = mItemListTop;
                        if( mItemListTopBack < -520 ) {
                            mItemListTopBack = -520;
                        }
                        if( mItemListTopBack > yofs ) {
                            mItemListTopBack = yofs;
                        }
                        mItemListYofs = 0;
                    }else if(Mathf.Abs(mItemListDrugOfs-mUITouch.OPosition.y) > 16) {
                        mItemListDrugF = true;
                        mItemListYofs = mUITouch.OPosition.y - mItemListDrugOfs;
                    }
                } else {
                    mItemListDrugOfs = 0;
                    mItemListYofs = 0;
                }
            }
        } else {
            mItemListDrugOfs = 0;
        }

        // The scrollbar fades out only when the list is untouched and its offset matched the
        // previous frame; any change keeps it visible.
        if( mUITouch.isActiveRect( calctouchoffset( new Rect( 618,80,342,552 ) ) ) == false && mItemListTop == itemlistbackpos ) {
            scrollbar_dest = 0;
        } else {
            itemlistbackpos = mItemListTop;
        }
    }
    /// <summary>
    /// Per-frame drawing for the list: plates, earned stars, cursor and scrollbar, all from
    /// mItemListTop; it runs even while input is disabled.
    /// </summary>
    public void platedraw() {
        for( int i = 0; i < SCENA_MAX; i++) {
            plate_spr[i].transform.position = calcoffset( new Vector3( 618+16,
                                                         ytop + ybaundary * i - mItemListTop,
                                                         19.0f) );
        }
        // Walks the earned star bits in the same order as Start did, so star_spr[count] is the
        // sprite created for this star; this holds only while nowStar keeps the bits it had in
        // Start.
        int count = 0;
        for( int i = 0; i < SCENA_MAX; i++ ) {
            // Stars are right-aligned within a plate at a 34-pixel pitch; with 4 quests startx is
            // 150 (stars at 150, 184, 218, 252) and with 1 quest it is 252.
            int startx = 252 - ((int)Global_GetChapterQuestMax( (ushort)i ) - 1) * 34;
            for( int j = 0; j < Global_GetChapterQuestMax( (ushort)i ); j++ ) {
                if( (Ms_Work.sceData[i].nowStar & (ushort)(1<<j)) != 0 ) {
                    star_spr[count++].transform.position = calcoffset( new Vector3( startx+j*34+618+16,
                            ytop+ybaundary*i+56 - mItemListTop,
                            18.999f) );
                }
            }
        }
        // The cursor follows the selected row through scrolling because it is placed from the same
        // row formula as the plates.
        setcursorpos( new Vector3( 618+16,ytop+ybaundary*Ms_Work.curPos-mItemListTop,18.99f ) );

        // g is the scrollable length used for the scrollbar (18 rows of 104); h is the offset
        // clamped to 0..1768 so the bar stays on its track during rubber-banding.
        float g = 1872;
        float h = mItemListTop;
        if( h < 0 ) {
            h = 0;
        } else if( h > g -104 ) {
            h = g-104;
        }
        if( g <= 312 ) {
            scrtop_spr.transform.position = calcoffset( new Vector3( 942,100.5f,18.95f ) );
            scrbar_spr.transform.position = calcoffset( new Vector3( 942,110,18.95f ) );
            scrbtm_spr.transform.position = calcoffset( new Vector3( 942,602.5f,18.95f ) );
            scrbar_spr.transform.localScale = new Vector3(1,49.25f,1);
        }else {
            // The top cap moves over a 492.5-pixel track: at h 884 it sits at
            // (int)(884/1872*492.5+100.5)+0.5, which is 333.5. The bar scale is about 2.68, and
            // the bottom cap follows 26.8 plus 10 pixels below the top.
            float uoy = (int)(h/g*492.5f+100.5f)+0.5f;
            float barlen = 104/g*482.5f/10;
            float uney = uoy + 104/g*482.5f+10;
            if (barlen < 1.6f) {
                g = 2080;
                uoy = (int)(h/g*476.5f+100.5f)+0.5f;
                barlen = 1.6f;
                uney = uoy + (barlen*10)+10;
            }
            scrtop_spr.transform.position = calcoffset( new Vector3( 942,uoy,18.95f ) );
            scrbar_spr.transform.position = calcoffset( new Vector3( 942,uoy+10,18.95f ) );
            scrbtm_spr.transform.position = calcoffset( new Vector3( 942,uney,18.95f ) );
            scrbar_spr.transform.localScale = new Vector3(1,barlen,1);
        }
        // Hiding at exactly zero avoids drawing transparent sprites; the alpha is clamped to its
        // target, so it does reach zero.
        if( scrollbar_alpha == 0 ) {
            scrtop_spr.Hide( true );
            scrbar_spr.Hide( true );
            scrbtm_spr.Hide( true );
        }else {
            scrtop_spr.Hide( false );
            scrbar_spr.Hide( false );
            scrbtm_spr.Hide( false );
        }
        // Steps the alpha by deltaTime/0.2 toward the target and clamps on arrival.
        if( scrollbar_alpha != scrollbar_dest ) {
            if( scrollbar_alpha > scrollbar_dest ) {
                scrollbar_alpha -= Time.deltaTime/scrollbar_time;
                if( scrollbar_alpha <= scrollbar_dest ) {
                    scrollbar_alpha = scrollbar_dest;
                }
            } else {
                scrollbar_alpha += Time.deltaTime/scrollbar_time;
                if( scrollbar_alpha >= scrollbar_dest ) {
                    scrollbar_alpha = scrollbar_dest;
                }
            }
        }
        scrtop_spr.SetColor( new Color(1,1,1,scrollbar_alpha) );
        scrbar_spr.SetColor( new Color(1,1,1,scrollbar_alpha) );
        scrbtm_spr.SetColor( new Color(1,1,1,scrollbar_alpha) );
    }
    /// <summary>
    /// Fade-in end callback: enables input, clears any touch made during the fade and detaches
    /// itself.
    /// </summary>
    private void FadeinDelegate(){
        mMainFlg = true;
        mUITouch.ResetState();
        Global.CameraFade.RemoveFadeEndFunction( FadeinDelegate );
    }
    /// <summary>
    /// Fade-out end callback: destroys the message tables, restores the frame rate setting, then
    /// enters the field or loads the top menu according to exit_mode.
    /// </summary>
    private void FadeOutDelegate( ){
        TextTerminate();

        Global.ClearTargetFPS();
        switch( Ms_Work.exit_mode ) {
            case (ushort)EXIT_.FLD:
                // For FLD the field manager is initialised for the stored map before chapter setup
                // and field entry.
                FieldManager.StaticInit( (FieldMap.eIdx)Global.GetFieldParam().FldMap );
                ChapterInit.Init();
                Global.GetFieldParam().isFromField = true;
                FieldManager.Enter();
                break;
            case (ushort)EXIT_.MENUTOP:
                Utility.ChangeLoadLevel( "UI_Top" );
                break;
        }
        Global.CameraFade.RemoveFadeEndFunction( FadeOutDelegate );
    }

    /// <summary>
    /// Scales layout pixels to world units and centers them, flipping y; on the normal screen x 0
    /// maps to -720 and 960 to 720, y 0 to 480 and 640 to -480. On the iPad setup y 0 maps to about
    /// 426.7 because of mBaseOffsetY.
    /// </summary>
    private Vector3 calcoffset( Vector3 inpos )
    {
        Vector3 outpos;
        outpos = new Vector3();
        outpos.x = (inpos.x * mBaseScaleW) - (mBasewidth / 2);
        outpos.y = (mBaseheight / 2) - mBaseOffsetY - (inpos.y * mBaseScaleH);
        outpos.z = inpos.z;
        return outpos;
    }
    /// <summary>
    /// On the normal screen rectangles pass through; otherwise they are scaled about (480,320) by
    /// 0.9375 horizontally and 0.8333 vertically, so the list rectangle (618,80,342,552) becomes
    /// about (609.4,120,320.6,460).
    /// </summary>
    private Rect calctouchoffset( Rect inRect )
    {
        Rect outRect;
        outRect = new Rect();
        if( mYtouchscale == 1f ) {
            outRect.x = inRect.x;
            outRect.y = inRect.y;
            outRect.width = inRect.width;
            outRect.height = inRect.height;
        } else {
            float sx,sy;
            sx = 0.9375f;
            sy = 0.8333333f;
            outRect.x = ((inRect.x-480)*sx) + 480;
            outRect.y = ((inRect.y-320)*sy) + 320;
            outRect.width = inRect.width*sx;
            outRect.height = inRect.height*sy;
        }
        return outRect;
    }

    /// <summary>
    /// Main-screen buttons: back, the report icon when enabled and help. Each shows a pressed frame
    /// while held inside and acts when the click completes.
    /// </summary>
    private void backbtnfunc() {
        // When isClickRect holds and isActiveRect still holds, the pressed frame shows; when only
        // isClickRect holds, the action runs and the touch state is reset so the same tap is not
        // seen again.
        if( mUITouch.isClickRect( calctouchoffset( new Rect( 838,4,94,62 ) ) ) ) {
            if( !mUITouch.isActiveRect( calctouchoffset( new Rect( 838,4,94,62 ) ) ) ) {
                if( mExitFlg == false ) {
                    SoundManager.PlaySE( SoundManager.eSELabel.Menu_Msystem_return );
                    SoundManager.PlaySE( SoundManager.eSELabel.Menu_Mexit );
                    Ms_Work.exit_mode = (ushort)EXIT_.MENUTOP;
                    mExitFlg = true;
                }
                backbtn_spr.PlayAnim( (int)ANIM_.Back_Off );
                mUITouch.ResetState();
            } else {
                backbtn_spr.PlayAnim( (int)ANIM_.Back_On );
            }
        }else {
            backbtn_spr.PlayAnim( (int)ANIM_.Back_Off );
        }
        // The report icon is pressed-shifted by 2 pixels instead of changing animation; it works
        // only while the selected chapter's report is enabled.
        if( Ms_Work.sceData[Ms_Work.curPos].report == (ushort)SCENA_REPORT_.ENABLE ) {
            if( mUITouch.isClickRect( calctouchoffset( new Rect( 30,122,108,122 ) ) ) ) {
                if( !mUITouch.isActiveRect( calctouchoffset( new Rect( 30,122,108,122 ) ) ) ) {
                    SoundManager.PlaySE( SoundManager.eSELabel.SE_UI_windowopen );
                    Ms_Work.helpPage = 0;
                    // The report page count comes from reportPageNum for the selected chapter; the
                    // report window always opens on page 0.
                    Ms_Work.helpPageMax = reportPageNum[Ms_Work.curPos];
                    RepWindowSet();
                    detailspr[0].transform.position = calcoffset( new Vector3( 30,122,15.0f ) );
                    mUITouch.ResetState();
                } else {
                    detailspr[0].transform.position = calcoffset( new Vector3( 32,124,15.0f ) );
                }
            } else {
                detailspr[0].transform.position = calcoffset( new Vector3( 30,122,15.0f ) );
            }
        }
        // Opening help sets the window and overlay fade running; Update stops calling this method
        // until the fade completes.
        if( mUITouch.isClickRect( calctouchoffset( new Rect( 728,4,94,62 ) ) ) ) {
            if( !mUITouch.isActiveRect( calctouchoffset( new Rect( 728,4,94,62 ) ) ) ) {
                helpbtn_spr.PlayAnim( isJP ? (int)ANIM_.Help_Off:(int)ANIM_.Help_OffE );
                SoundManager.PlaySE( SoundManager.eSELabel.SE_UI_windowopen );
                HelpWindowSet();
                mUITouch.ResetState();
            } else {
                helpbtn_spr.PlayAnim( isJP ? (int)ANIM_.Help_On:(int)ANIM_.Help_OnE );
            }
        }else {
            helpbtn_spr.PlayAnim( isJP ? (int)ANIM_.Help_Off:(int)ANIM_.Help_OffE );
        }
    }
    /// <summary>
    /// Runs the overlay fade for opening and closing either window: alpha rises in eighths when a
    /// window is open and falls when none is, and at 8 the overlay is left fully on or switched off
    /// and input is released.
    /// </summary>
    private void helpwindowdraw() {
        if( helpwindowanimcount > 8 ) {
            helpwindowanimcount = 8;
        }
        if( helpwindowanimcount > 0 ) {
            blackscreen_spr.gameObject.active = true;
            // The window-open flags are already set or cleared when the fade starts, so they
            // decide the direction.
            if( mIsHelpWinOpen == true || mIsRepWinOpen == true ) {
                blackscreen_spr.SetColor( new Color(0.5f,0.5f,0.5f,helpwindowanimcount/8) );
            }else {
                blackscreen_spr.SetColor( new Color(0.5f,0.5f,0.5f,(8-helpwindowanimcount)/8) );
            }
            blackscreen_spr.Hide( false );
            if( helpwindowanimcount >= 8 ) {
                if( mIsHelpWinOpen == false && mIsRepWinOpen == false ) {
                    blackscreen_spr.Hide( true );
                    blackscreen_spr.gameObject.active = false;
                }else {
                    blackscreen_spr.SetColor( new Color(0.5f,0.5f,0.5f,1.0f) );
                }
                helpwindowanimcount = 0;
                mOnAnimation = false;
            }else {
                helpwindowanimcount += 60 * Time.deltaTime;
            }
        }
    }
    /// <summary>
    /// Activates and places the report window sprites and fills its title, page counter and first
    /// page; it starts the overlay fade and blocks input until it ends.
    /// </summary>
    private void RepWindowSet() {
        mIsRepWinOpen = true;
        helpwindowanimcount = 1f;
        mOnAnimation = true;
        for( int i = 0; i < (int)REPOBJ_.MAX; i++ ) {
            repwin_spr[i].gameObject.active = true;
            // Depth is 13.98 plus a small negative nudge per sprite so the frame pieces sit just
            // in front of the window base.
            repwin_spr[i].transform.position = calcoffset( new Vector3((float)rhwinx[i],(float)rhwiny[i],13.98f+rhwind[i]) );
            repwin_spr[i].PlayAnim( rhwina[i] );
            repwin_spr[i].Hide( false );
        }
        repwintext[(int)REPTEXT_.TITLE].gameObject.active = true;
        {
            string tmpstr;
            tmpstr = MENU_REPORT_.GetMessage(176+Ms_Work.curPos);
            if( tmpstr.ToCharArray()[0] != '[' ) {
                tmpstr = "[#000000]" + tmpstr;
            }
            repwintext[(int)REPTEXT_.TITLE].Text = tmpstr;
            repwintext[(int)REPTEXT_.TITLE].transform.position =
                calcoffset( new Vector3( 128,22+langtextofsy,13.97f ) );
            repwintext[(int)REPTEXT_.TITLE].Hide( false );
        }
        repwintext[(int)REPTEXT_.PAGE].gameObject.active = true;
        // Message 31 is formatted with the one-based page and the total; page 0 of 6 passes 1 and
        // 6.
        repwintext[(int)REPTEXT_.PAGE].Text = "[#000000]"+UITextControl.Sprintf( MENU_SYSTEM_.GetMessage(31), Ms_Work.helpPage+1u, (uint)Ms_Work.helpPageMax );
        repwintext[(int)REPTEXT_.PAGE].transform.position =
            calcoffset( new Vector3( 644,24+langtextofsy,13.97f) );
        repwintext[(int)REPTEXT_.PAGE].Hide( false );

        repwintext[(int)REPTEXT_.COMMENT].gameObject.active = true;
        {
            string tmpstr;
            // Eight comment messages are reserved per chapter, so curPos 2 on page 1 reads message
            // 17, and the title uses 176+curPos.
            tmpstr = MENU_REPORT_.GetMessage(0+Ms_Work.curPos*8+Ms_Work.helpPage);
            if( tmpstr.ToCharArray()[0] != '[' ) {
                tmpstr = "[#000000]" + tmpstr;
            }
            repwintext[(int)REPTEXT_.COMMENT].Text = tmpstr;
            repwintext[(int)REPTEXT_.COMMENT].transform.position =
                calcoffset( new Vector3( 154,74+langtextofsy,13.97f ) );
            repwintext[(int)REPTEXT_.COMMENT].Hide( false );
        }
    }
    /// <summary>
    /// Refreshes report text after a page change; the sprites and title position set by
    /// RepWindowSet stay as they are.
    /// </summary>
    private void RepWindowUpdate() {

        {
            string tmpstr;
            tmpstr = MENU_REPORT_.GetMessage(176+Ms_Work.curPos);
            if( tmpstr.ToCharArray()[0] != '[' ) {
                tmpstr = "[#000000]" + tmpstr;
            }
            repwintext[(int)REPTEXT_.TITLE].Text = tmpstr;
        }
        repwintext[(int)REPTEXT_.PAGE].Text = "[#000000]"+UITextControl.Sprintf( MENU_SYSTEM_.GetMessage(31), Ms_Work.helpPage+1u, (uint)Ms_Work.helpPageMax );
        repwintext[(int)REPTEXT_.PAGE].transform.position =
            calcoffset( new Vector3( 644,24+langtextofsy,13.97f ) );
        {
            string tmpstr;
            tmpstr = MENU_REPORT_.GetMessage(0+Ms_Work.curPos*8+Ms_Work.helpPage);
            if( tmpstr.ToCharArray()[0] != '[' ) {
                tmpstr = "[#000000]" + tmpstr;
            }
            repwintext[(int)REPTEXT_.COMMENT].Text = tmpstr;
        }
    }
    /// <summary>
    /// Clears the open flag before starting the fade so helpwindowdraw fades the overlay out; all
    /// report sprites and texts go inactive at once.
    /// </summary>
    private void RepWindowClose(){
        mIsRepWinOpen = false;
        helpwindowanimcount = 1f;
        mOnAnimation = true;
        for( int i = 0; i < (int)REPOBJ_.MAX; i++ ) {
            repwin_spr[i].gameObject.active = false;
        }
        for( int i = 0; i < (int)REPTEXT_.MAX; i++ ) {
            repwintext[i].gameObject.active = false;
        }
    }

    /// <summary>
    /// Report window input: close, and previous and next page within 0..helpPageMax-1; an arrow
    /// that cannot move is not handled and keeps its last frame.
    /// </summary>
    private void repwindowfunc() {
        if( mUITouch.isClickRect( calctouchoffset( new Rect( 744,16,108,52 ) ) ) ) {
            if( !mUITouch.isActiveRect( calctouchoffset( new Rect( 744,16,108,52 ) ) ) ) {
                SoundManager.PlaySE( SoundManager.eSELabel.SE_UI_windowclose );
                RepWindowClose();
                mUITouch.ResetState();
            } else {
                repwin_spr[(int)REPOBJ_.CLOSEBTN].PlayAnim( 13 );
            }
        }else {
            repwin_spr[(int)REPOBJ_.CLOSEBTN].PlayAnim( 12 );
        }
        // Going back to page 0 shows the left arrow's locked frame (1); other pages show it idle
        // (2).
        if( Ms_Work.helpPage > 0 ) {
            if( mUITouch.isClickRect( calctouchoffset( new Rect( 108,574,132,48 ) ) ) ) {
                if( !mUITouch.isActiveRect( calctouchoffset( new Rect( 108,574,132,48 ) ) ) ) {
                    SoundManager.PlaySE( SoundManager.eSELabel.SE_UI_pagechange );
                    Ms_Work.helpPage--;
                    RepWindowUpdate();
                    if( Ms_Work.helpPage == 0 ) {
                        repwin_spr[(int)REPOBJ_.LEFTBTN].PlayAnim( 1 );
                    } else {
                        repwin_spr[(int)REPOBJ_.LEFTBTN].PlayAnim( 2 );
                    }
                    mUITouch.ResetState();
                } else {
                    repwin_spr[(int)REPOBJ_.LEFTBTN].PlayAnim( 3 );
                }
            } else {
                if( Ms_Work.helpPage == 0 ) {
                    repwin_spr[(int)REPOBJ_.LEFTBTN].PlayAnim( 1 );
                } else {
                    repwin_spr[(int)REPOBJ_.LEFTBTN].PlayAnim( 2 );
                }
            }
        }
        // Reaching the last page shows the right arrow's locked frame (4); other pages show it
        // idle (5).
        if( Ms_Work.helpPage < Ms_Work.helpPageMax-1 ) {
            if( mUITouch.isClickRect( calctouchoffset( new Rect( 720,574,132,48 ) ) ) ) {
                if( !mUITouch.isActiveRect( calctouchoffset( new Rect( 720,574,132,48 ) ) ) ) {
                    SoundManager.PlaySE( SoundManager.eSELabel.SE_UI_pagechange );
                    Ms_Work.helpPage++;
                    RepWindowUpdate();
                    if( Ms_Work.helpPage == Ms_Work.helpPageMax-1 ) {
                        repwin_spr[(int)REPOBJ_.RIGHTBTN].PlayAnim( 4 );
                    } else {
                        repwin_spr[(int)REPOBJ_.RIGHTBTN].PlayAnim( 5 );
                    }
                    mUITouch.ResetState();
                } else {
                    repwin_spr[(int)REPOBJ_.RIGHTBTN].PlayAnim( 6 );
                }
            } else {
                if( Ms_Work.helpPage == Ms_Work.helpPageMax-1 ) {
                    repwin_spr[(int)REPOBJ_.RIGHTBTN].PlayAnim( 4 );
                } else {
                    repwin_spr[(int)REPOBJ_.RIGHTBTN].PlayAnim( 5 );
                }
            }
        }
    }

    /// <summary>
    /// Activates and places the eleven help sprites and fills the title, comment and page-button
    /// captions, then runs HelpWindowUpdate for the current page.
    /// </summary>
    private void HelpWindowSet() {
        mIsHelpWinOpen = true;
        helpwindowanimcount = 1f;
        mOnAnimation = true;
        for( int i = 0; i < (int)HELPOBJ_.MAX; i++ ) {
            helpwin_spr[i].gameObject.active = true;
            helpwin_spr[i].transform.position = calcoffset( new Vector3((float)hwinx[i],(float)hwiny[i],13.975f+hwind[i]) );
            // The top button uses the English-layout locked frame when not Japanese.
            if( (i == (int)HELPOBJ_.TOPBTN) && !isJP ) {
                helpwin_spr[i].PlayAnim( (int)ANIMHLP_.HelpTopLckE );
            } else {
                helpwin_spr[i].PlayAnim( hwina[i] );
            }
            helpwin_spr[i].Hide( false );
            if( i == (int)HELPOBJ_.FRAMEMID ) {
                // The middle frame piece is stretched 102 times vertically to fill the gap between
                // the top and bottom pieces.
                helpwin_spr[i].transform.localScale = new Vector3(1,102,1);
            }
        }
        helpwintext[(int)HELPTEXT_.TITLE].gameObject.active = true;
        helpwintext[(int)HELPTEXT_.TITLE].Text = "[#000000]"+MENU_HELPMESS_.GetMessage(93);
        helpwintext[(int)HELPTEXT_.TITLE].transform.position =
            calcoffset( new Vector3( 128,22+langtextofsy,13.97f ) );
        helpwintext[(int)HELPTEXT_.TITLE].Hide( false );

        helpwintext[(int)HELPTEXT_.COMMNENT].gameObject.active = true;
        helpwintext[(int)HELPTEXT_.COMMNENT].Text = "[#000000]"+MENU_HELPMESS_.GetMessage(97);
        helpwintext[(int)HELPTEXT_.COMMNENT].transform.position =
            calcoffset( new Vector3( 154,74+langtextofsy,13.97f ) );
        helpwintext[(int)HELPTEXT_.COMMNENT].Hide( false );

        // Non-Japanese comment text is given a wrap width of 692 layout pixels scaled to world
        // units.
        if( !isJP ) {
            helpwintext[(int)HELPTEXT_.COMMNENT].maxWidth = 692 * mBaseScaleW;
        }
        // The three page-button captions read messages 94 to 96, the titles of pages 1 to 3.
        for( int i = 0; i < jumppage.Length; i++ ) {
            helpwintext[(int)HELPTEXT_.BTN2TITLE+i].gameObject.active = true;
            helpwintext[(int)HELPTEXT_.BTN2TITLE+i].SetAnchor(SpriteText.Anchor_Pos.UperMiddle);
            helpwintext[(int)HELPTEXT_.BTN2TITLE+i].SetAlignment( SpriteText.Alignment_Type.Center );
            string tmpstr;
            tmpstr = MENU_HELPMESS_.GetMessage(93+jumppage[i]);
            // A multi-line title keeps only its first line so it fits the button.
            if( (tmpstr.Replace("\n",string.Empty).Length) != tmpstr.Length ) {
                tmpstr = tmpstr.Split(new char[]{'\n'})[0];
            }
            helpwintext[(int)HELPTEXT_.BTN2TITLE+i].Text = "[#1C1C1C]"+tmpstr;
            // Captions are centered 183 pixels right of the button and 25 pixels below its top;
            // the first sits at (295,385) plus the language nudge.
            helpwintext[(int)HELPTEXT_.BTN2TITLE+i].transform.position =
                calcoffset( new Vector3( hwinx[i+(int)HELPOBJ_.PAGEBTN2]+183,hwiny[i+(int)HELPOBJ_.PAGEBTN2]+33-8+langtextofsy,13.94f ) );
            helpwintext[(int)HELPTEXT_.BTN2TITLE+i].Hide( false );
        }
        // helpPage is not reset here, so the window reopens on the page shown when it was last
        // closed.
        HelpWindowUpdate();
    }
    /// <summary>
    /// Sets title and comment for helpPage (messages 93+page and 97+page) and shows the page
    /// buttons and their frame only on page 0.
    /// </summary>
    private void HelpWindowUpdate() {
        helpwintext[(int)HELPTEXT_.TITLE].Text = "[#000000]"+MENU_HELPMESS_.GetMessage(93+helpPage).Replace("\n",string.Empty);
        {
            string tmpstr = MENU_HELPMESS_.GetMessage(97+helpPage);
            if( tmpstr.ToCharArray()[0] == '[' ){
                helpwintext[(int)HELPTEXT_.COMMNENT].Text = tmpstr;
            }else{
                helpwintext[(int)HELPTEXT_.COMMNENT].Text = "[#1C1C1C]" + tmpstr;
            }
        }

        if( helpPage == 0 ) {
            for( int i = 0; i < jumppage.Length; i++ ) {
                helpwin_spr[(int)HELPOBJ_.PAGEBTN2+i].gameObject.active = true;
                helpwintext[(int)HELPTEXT_.BTN2TITLE+i].gameObject.active = true;
            }
            helpwin_spr[(int)HELPOBJ_.FRAMETOP].gameObject.active = true;
            helpwin_spr[(int)HELPOBJ_.FRAMEMID].gameObject.active = true;
            helpwin_spr[(int)HELPOBJ_.FRAMEBTM].gameObject.active = true;
        }else {
            for( int i = 0; i < jumppage.Length; i++ ) {
                helpwin_spr[(int)HELPOBJ_.PAGEBTN2+i].gameObject.active = false;
                helpwintext[(int)HELPTEXT_.BTN2TITLE+i].gameObject.active = false;
            }
            helpwin_spr[(int)HELPOBJ_.FRAMETOP].gameObject.active = false;
            helpwin_spr[(int)HELPOBJ_.FRAMEMID].gameObject.active = false;
            helpwin_spr[(int)HELPOBJ_.FRAMEBTM].gameObject.active = false;
        }
        // Locks the left arrow on the first page and the right arrow on the last page (3).
        if( helpPage == 0 ) {
            helpwin_spr[(int)HELPOBJ_.LEFTBTN].PlayAnim( 1 );
        }
        if( helpPage == 3 ) {
            helpwin_spr[(int)HELPOBJ_.RIGHTBTN].PlayAnim( 4 );
        }
    }
    /// <summary>
    /// Clears the open flag before the fade starts so the overlay fades out; every help sprite and
    /// text goes inactive at once.
    /// </summary>
    private void HelpWindowClose() {
        mIsHelpWinOpen = false;
        helpwindowanimcount = 1f;
        mOnAnimation = true;
        for( int i = 0; i < (int)HELPOBJ_.MAX; i++ ) {
            helpwin_spr[i].gameObject.active = false;
        }
        for( int i = 0; i < (int)HELPTEXT_.MAX; i++ ) {
            helpwintext[i].gameObject.active = false;
        }
    }
    /// <summary>
    /// Help window input: close, previous page and top on pages 1 to 3, next page on pages 0 to 2,
    /// and the three page buttons on page 0.
    /// </summary>
    private void helpwindowfunc() {
        Rect tmprect;
        tmprect = calctouchoffset( new Rect( 760,16,92,52 ) );
        if( mUITouch.isClickRect( tmprect ) ) {
            if( !mUITouch.isActiveRect( tmprect ) ) {
                SoundManager.PlaySE( SoundManager.eSELabel.SE_UI_windowclose );
                HelpWindowClose();
                mUITouch.ResetState();
            } else {
                helpwin_spr[(int)HELPOBJ_.CLOSEBTN].PlayAnim( 13 );
            }
        }else {
            helpwin_spr[(int)HELPOBJ_.CLOSEBTN].PlayAnim( 12 );
        }
        // Previous and top share this block; going back to page 0 also locks the top button
        // because page 0 is the top page.
        if( helpPage > 0 ) {
            tmprect = calctouchoffset( new Rect( 108,574,132,48 ) );
            if( mUITouch.isClickRect( tmprect ) ) {
                if( !mUITouch.isActiveRect( tmprect ) ) {
                    SoundManager.PlaySE( SoundManager.eSELabel.SE_UI_pagechange );
                    helpPage--;
                    HelpWindowUpdate();
                    if( helpPage == 0 ) {
                        helpwin_spr[(int)HELPOBJ_.LEFTBTN].PlayAnim( 1 );
                        helpwin_spr[(int)HELPOBJ_.TOPBTN].PlayAnim( isJP ? (int)ANIMHLP_.HelpTopLck:(int)ANIMHLP_.HelpTopLckE );
                    } else {
                        helpwin_spr[(int)HELPOBJ_.LEFTBTN].PlayAnim( 2 );
                    }
                    mUITouch.ResetState();
                } else {
                    helpwin_spr[(int)HELPOBJ_.LEFTBTN].PlayAnim( 3 );
                }
            } else {
                helpwin_spr[(int)HELPOBJ_.LEFTBTN].PlayAnim( 2 );
            }
            // Top jumps straight to page 0 and locks both the left arrow and the top button.
            tmprect = calctouchoffset( new Rect( 604,16,140,52 ) );
            if( mUITouch.isClickRect( tmprect ) ) {
                if( !mUITouch.isActiveRect( tmprect ) ) {
                    SoundManager.PlaySE( SoundManager.eSELabel.Menu_Msystem_execute );
                    helpPage = 0;
                    HelpWindowUpdate();
                    helpwin_spr[(int)HELPOBJ_.LEFTBTN].PlayAnim( 1 );
                    helpwin_spr[(int)HELPOBJ_.TOPBTN].PlayAnim( isJP ? (int)ANIMHLP_.HelpTopLck:(int)ANIMHLP_.HelpTopLckE );
                    mUITouch.ResetState();
                } else {
                    helpwin_spr[(int)HELPOBJ_.TOPBTN].PlayAnim( isJP ? (int)ANIMHLP_.HelpTopOn:(int)ANIMHLP_.HelpTopOnE );
                }
            } else {
                // A left press earlier in this same frame may already have set page 0, so the idle
                // frame is chosen from the current page.
                if( helpPage == 0 ) {
                helpwin_spr[(int)HELPOBJ_.TOPBTN].PlayAnim( isJP ? (int)ANIMHLP_.HelpTopLck:(int)ANIMHLP_.HelpTopLckE );
                }else {
                helpwin_spr[(int)HELPOBJ_.TOPBTN].PlayAnim( isJP ? (int)ANIMHLP_.HelpTopOff:(int)ANIMHLP_.HelpTopOffE );
                }
            }
        }
        if( helpPage < 3 ) {
            tmprect = calctouchoffset( new Rect( 720,574,132,48 ) );
            if( mUITouch.isClickRect( tmprect ) ) {
                if( !mUITouch.isActiveRect( tmprect ) ) {
                    SoundManager.PlaySE( SoundManager.eSELabel.SE_UI_pagechange );
                    helpPage++;
                    HelpWindowUpdate();
                    if( helpPage == 3 ) {
                        helpwin_spr[(int)HELPOBJ_.RIGHTBTN].PlayAnim( 4 );
                    } else {
                        helpwin_spr[(int)HELPOBJ_.RIGHTBTN].PlayAnim( 5 );
                    }
                    mUITouch.ResetState();
                } else {
                    helpwin_spr[(int)HELPOBJ_.RIGHTBTN].PlayAnim( 6 );
                }
            } else {
                helpwin_spr[(int)HELPOBJ_.RIGHTBTN].PlayAnim( 5 );
            }
        }
        // Page buttons are handled last, after any change of helpPage this frame; a pressed
        // button's caption moves 2 pixels right and down with the pressed frame.
        if( helpPage == 0 ) {
            for( int i = 0; i < jumppage.Length; i++ ) {
                tmprect = calctouchoffset( new Rect( (float)hwinx[i+(int)HELPOBJ_.PAGEBTN2],(float)hwiny[i+(int)HELPOBJ_.PAGEBTN2],366,92 ) );
                if( mUITouch.isClickRect( tmprect ) ) {
                    if( !mUITouch.isActiveRect( tmprect ) ) {
                        SoundManager.PlaySE( SoundManager.eSELabel.Menu_Msystem_execute );
                        helpPage = (ushort)jumppage[i];
                        helpwin_spr[(int)HELPOBJ_.PAGEBTN2+i].PlayAnim( 10 );
                        HelpWindowUpdate();
                        mUITouch.ResetState();
                    } else {
                        helpwin_spr[(int)HELPOBJ_.PAGEBTN2+i].PlayAnim( 11 );
                        helpwintext[(int)HELPTEXT_.BTN2TITLE+i].transform.position =
                            calcoffset( new Vector3( hwinx[i+(int)HELPOBJ_.PAGEBTN2]+183+2,hwiny[i+(int)HELPOBJ_.PAGEBTN2]+33-8+2+langtextofsy,13.94f ) );
                    }
                } else {
                    helpwin_spr[(int)HELPOBJ_.PAGEBTN2+i].PlayAnim( 10 );
                    helpwintext[(int)HELPTEXT_.BTN2TITLE+i].transform.position =
                        calcoffset( new Vector3( hwinx[i+(int)HELPOBJ_.PAGEBTN2]+183,hwiny[i+(int)HELPOBJ_.PAGEBTN2]+33-8+langtextofsy,13.94f ) );
                }
            }
        }
    }
    /// <summary>
    /// Pulses the four cursor corners outward and back along the diagonals: the offset rises from 0
    /// to 8 over 0.2 seconds and falls back over the next 0.2, so 0.1 and 0.3 seconds both give 4.
    /// </summary>
    private void cursoranim() {
        float offsetx, offsety;
        if( cursoranimcount >= 0.2f ) {
            float tmp = 0.2f-(cursoranimcount-0.2f);
            offsetx = 8*(tmp/0.2f);
            offsety = 8*(tmp/0.2f);
        } else {
            offsetx = 8*(cursoranimcount/0.2f);
            offsety = 8*(cursoranimcount/0.2f);
        }
        CursorSpr[0].SetOffset( new Vector3( -offsetx,offsety,0 ) );
        CursorSpr[1].SetOffset( new Vector3( offsetx,offsety,0 ) );
        CursorSpr[2].SetOffset( new Vector3( -offsetx,-offsety,0 ) );
        CursorSpr[3].SetOffset( new Vector3( offsetx,-offsety,0 ) );
        cursoranimcount += Time.deltaTime;
        if( cursoranimcount > 0.2f * 2 ) {
            cursoranimcount -= 0.2f * 2;
        }
    }

    /// <summary>
    /// Places the corners at the four corners of a 270 by 70 box, inset by 4, around the given
    /// plate position.
    /// </summary>
    private void setcursorpos( Vector3 ipos ) {
        CursorSpr[0].transform.position = calcoffset( new Vector3(ipos.x+4,ipos.y+4,ipos.z) );
        CursorSpr[1].transform.position = calcoffset( new Vector3(ipos.x+270+4,ipos.y+4,ipos.z) );
        CursorSpr[2].transform.position = calcoffset( new Vector3(ipos.x+4,ipos.y+70+4,ipos.z) );
        CursorSpr[3].transform.position = calcoffset( new Vector3(ipos.x+270+4,ipos.y+70+4,ipos.z) );
        for( int i = 0; i < 4; i++ ) {
            CursorSpr[i].Hide(false);
        }
    }
    /// <summary>
    /// Input first (only after fade-in, with no window fade running, and to the open window if
    /// any), then the exit request, then the drawing steps, which run every frame.
    /// </summary>
    void Update() {
        mUITouch.Update();
        if( mMainFlg ) {
            if( mOnAnimation == false ) {
                if( mIsHelpWinOpen == false && mIsRepWinOpen == false ) {
                    backbtnfunc();
                    platefunc();
                }else if( mIsRepWinOpen == true ) {
                    repwindowfunc();
                }else if( mIsHelpWinOpen == true ) {
                    helpwindowfunc();
                }
            }
        }
        // The fade to white lasts 0.2 seconds and calls FadeOutDelegate when it ends; clearing
        // mMainFlg stops further input meanwhile.
        if( mExitFlg ) {
            Global.CameraFade.StartFade( new Color(1,1,1,1), 0.2f, FadeOutDelegate );
            mExitFlg = false;
            mMainFlg = false;
        }
        platedraw();
        helpwindowdraw();
        cursoranim();
    }

    /// <summary>
    /// Clones the Japanese text prefab when the language is JA and the other prefab for every other
    /// language.
    /// </summary>
    private SpriteText getInstantiate() {
        if( Global.LanguageType == Global.eLanguageType.JA ) {
            return (SpriteText)UnityEngine.Object.Instantiate( basetext );
        } else {
            return (SpriteText)UnityEngine.Object.Instantiate( basetextE );
        }
    }

    private const float base_distance = 20;	//最下段UI
    private const float maskeditem_distance = 19;	//アセットマスクされ奥に行くアイテムUI
    private const float frame_distance = 18;	//フレームUI
    private const float item_distance = 17;	//リストに出てくるアイテムUI
    private const float mainframe_distance = 16;	//フレームUI
    private const float onframe_distance = 15;	//リストに出てくるアイテムUI
    private const float floating_distance = 14;//浮くものとかテキストとかUI
    /// <summary>
    /// Builds the screen once: touch limits, screen scaling, language settings, every sprite and
    /// text object, then work data, earned stars, the detail panel and the fade-in. The scaling
    /// fields must be set before the first calcoffset call below.
    /// </summary>
    private void Start() {
        mUITouch.Start();
        mUITouch.SetFlicLimitX( 128 );
        mUITouch.SetFlicLimitY( 52 );

        Camera cam;

        cam = CalcCamera.GetCamera;

        // The iPad setup gives a 1280 base width, both scales of 4/3 and a vertical offset of
        // about 53.3, with smaller text.
        if( CalcCamera.IsNeedIPadScreenProccess() ) {
            mYtouchscale = 1.125f;
            mBasewidth = 1440/mYtouchscale;
            mBaseheight = 960;
            mBaseScaleW = mBasewidth/960;
            mBaseScaleH = mBaseheight/640/mYtouchscale;
            mItemBaseScaleW = 1.0f;
            mItemBaseScaleH = 1.0f;
            mBaseOffsetY = (960 - (960/mYtouchscale))/2;
            textsize = 42.5f;
        } else {
            mYtouchscale = 1.0f;
            mBasewidth = 1440;
            mBaseheight = 960;
            mBaseScaleW = mBasewidth/960;
            mBaseScaleH = mBaseheight/640;
            mItemBaseScaleW = 1.0f;
            mItemBaseScaleH = 1.0f;
            mBaseOffsetY = 0;
        }


        // isJP and langtextofsy are settled before any text object or language-specific sprite is
        // created, since both are read during creation.
        isJP = ( Global.LanguageType == Global.eLanguageType.JA );
        langtextofsy = 0.0f;
        if( !isJP ) {
            if( CalcCamera.IsNeedIPadScreenProccess() ) {
                textsize = 33.75f;
            }else {
                textsize = 38.0f;
            }
            langtextofsy = enofsy;
        }

        PackedSprite baseanim = PackedSprite.LoadFromResource( "Prefabs/UI/UI_Chapter/UI_Chapter" );
        PackedSprite helpanim = PackedSprite.LoadFromResource( "Prefabs/UI/UI_Mingle/UI_MingleHelp" );

        // With touch scaling active, the camera named DebugCamera gets an orthographic size of
        // 512.
        if( mYtouchscale != 1.0f ) {
            GameObject camobj = GameObject.Find("DebugCamera");
            Camera tmpcam = (Camera)camobj.GetComponent( "Camera" ) as Camera;
            tmpcam.orthographicSize = 512;
        }
        //基本-------------------------------------------------------------
        baseframe_spr = (PackedSprite)PackedSprite.Instantiate(
                            PackedSprite.LoadFromResource( isJP ? "Prefabs/UI/UI_Chapter/ChapterBase":"Prefabs/UI/UI_Chapter/ChapterBaseE" )
                        );
        baseframe_spr.CalcCamera = CalcCamera.GetCamera;
        baseframe_spr.anchor = SpriteRoot.ANCHOR_METHOD.TEXTURE_OFFSET;
        baseframe_spr.transform.position = new Vector3( 0,0,18.0f );
        baseframe_spr.PlayAnim( (int)ANIMB_.BaseF );
        baseframe_spr.Hide( false );

        //basedraw
        baseplate_spr = (PackedSprite)PackedSprite.Instantiate(
                            PackedSprite.LoadFromResource( "Prefabs/UI/UI_Chapter/ChapterBaseB" ) );
        baseplate_spr.CalcCamera = CalcCamera.GetCamera;
        baseplate_spr.transform.position = calcoffset( new Vector3( 618,80,20.0f ) );
        baseplate_spr.PlayAnim( (int)ANIMB2_.BaseB );
        baseplate_spr.Hide( false );

        backbtn_spr = (PackedSprite)PackedSprite.Instantiate( baseanim );
        backbtn_spr.CalcCamera = CalcCamera.GetCamera;
        backbtn_spr.transform.position = calcoffset( new Vector3( 838,4,15.0f ) );
        backbtn_spr.PlayAnim( (int)ANIM_.Back_Off );
        backbtn_spr.Hide( false );

        helpbtn_spr = (PackedSprite)PackedSprite.Instantiate( baseanim );
        helpbtn_spr.CalcCamera = CalcCamera.GetCamera;
        helpbtn_spr.transform.position = calcoffset( new Vector3( 728,4,15.0f ) );
        helpbtn_spr.PlayAnim( isJP ? (int)ANIM_.Help_Off:(int)ANIM_.Help_OffE );
        helpbtn_spr.Hide( false );

        // Corner order is top-left, top-right, bottom-left, bottom-right, which matches the
        // offsets in setcursorpos and cursoranim.
        int[] tmpani = new int[4]{ (int)ANIM_.ComCursor00, (int)ANIM_.ComCursor01, (int)ANIM_.ComCursor02, (int)ANIM_.ComCursor03 };
        for( int i=0; i<4; i++ ) {
            CursorSpr[i] = (PackedSprite)PackedSprite.Instantiate( baseanim );
            CursorSpr[i].CalcCamera = CalcCamera.GetCamera;
            CursorSpr[i].PlayAnim( tmpani[i] );
            CursorSpr[i].Hide( true );
        }
        for( int i = 0; i < 5; i++ ) {
            detailspr[i] = (PackedSprite)PackedSprite.Instantiate( baseanim );
            detailspr[i].CalcCamera = CalcCamera.GetCamera;
            detailspr[i].Hide( true );
        }

        scrbar_spr = (PackedSprite)PackedSprite.Instantiate( baseanim );
        scrbar_spr.CalcCamera = CalcCamera.GetCamera;
        scrbar_spr.PlayAnim( (int)ANIM_.ScrBar1 );
        scrbar_spr.transform.localScale = new Vector3( mItemBaseScaleW,mItemBaseScaleH,1.0f );
        scrbar_spr.Hide( true );

        scrtop_spr = (PackedSprite)PackedSprite.Instantiate( baseanim );
        scrtop_spr.CalcCamera = CalcCamera.GetCamera;
        scrtop_spr.PlayAnim( (int)ANIM_.ScrBar0 );
        scrtop_spr.transform.localScale = new Vector3( mItemBaseScaleW,mItemBaseScaleH,1.0f );
        scrtop_spr.Hide( true );

        scrbtm_spr = (PackedSprite)PackedSprite.Instantiate( baseanim );
        scrbtm_spr.CalcCamera = CalcCamera.GetCamera;
        scrbtm_spr.PlayAnim( (int)ANIM_.ScrBar2 );
        scrbtm_spr.Hide( true );

        // Both tables list the plates in chapter order, so plateanim[i] is the plate for list row
        // i; chapter 21 uses the Secret plate.
        ANIM_[] plateanim = new ANIM_[]{
            ANIM_.Shiki_D1, ANIM_.Shiki_D2, ANIM_.Shiki_D3, ANIM_.Shiki_D4, ANIM_.Shiki_D5, ANIM_.Shiki_D6, ANIM_.Shiki_D7,
            ANIM_.Joshua_D1, ANIM_.Joshua_D2, ANIM_.Joshua_D3, ANIM_.Joshua_D4, ANIM_.Joshua_D5, ANIM_.Joshua_D6, ANIM_.Joshua_D7,
            ANIM_.Beat_D1, ANIM_.Beat_D2, ANIM_.Beat_D3, ANIM_.Beat_D4, ANIM_.Beat_D5, ANIM_.Beat_D6, ANIM_.Beat_D7,
            ANIM_.Secret,
        };
        ANIM_[] plateanimE = new ANIM_[]{
            ANIM_.Shiki_D1E, ANIM_.Shiki_D2E, ANIM_.Shiki_D3E, ANIM_.Shiki_D4E, ANIM_.Shiki_D5E, ANIM_.Shiki_D6E, ANIM_.Shiki_D7E,
            ANIM_.Joshua_D1E, ANIM_.Joshua_D2E, ANIM_.Joshua_D3E, ANIM_.Joshua_D4E, ANIM_.Joshua_D5E, ANIM_.Joshua_D6E, ANIM_.Joshua_D7E,
            ANIM_.Beat_D1E, ANIM_.Beat_D2E, ANIM_.Beat_D3E, ANIM_.Beat_D4E, ANIM_.Beat_D5E, ANIM_.Beat_D6E, ANIM_.Beat_D7E,
            ANIM_.SecretE,
        };
        for( int i = 0; i < SCENA_MAX; i++ ) {
            plate_spr[i] = (PackedSprite)PackedSprite.Instantiate( baseanim );
            plate_spr[i].CalcCamera = CalcCamera.GetCamera;
            plate_spr[i].PlayAnim( isJP ? (int)plateanim[i]:(int)plateanimE[i] );
            // This starting y is overwritten by platedraw on the first frame.
            plate_spr[i].transform.position = calcoffset( new Vector3(618+16,150+(float)(i*ybaundary),maskeditem_distance));
            plate_spr[i].Hide( false );
        }

        //テキスト2
        for( int i = 0; i < 8; i++ ) {
            reptext[i] = getInstantiate();
            reptext[i].CalcCamera = CalcCamera.GetCamera;
            reptext[i].SetCharacterSize(textsize);
            reptext[i].Hide( true );
            // The heading text is center-anchored here as well as in detailupdate.
            if( i == 1 ) {
                reptext[i].SetAnchor(SpriteText.Anchor_Pos.UperMiddle);
                reptext[i].SetAlignment( SpriteText.Alignment_Type.Center );
            }
        }
        if( !isJP ) {
            // REPTEXT_.COMMENT is 2, so this wrap width applies to reptext[2], the body text of
            // the detail panel.
            reptext[(int)REPTEXT_.COMMENT].maxWidth = 418 * mBaseScaleW;
        }

        //ヘルプとかの
        blackscreen_spr  = (PackedSprite)PackedSprite.Instantiate(
                               PackedSprite.LoadFromResource( "Prefabs/UI/UI_Item/UI_Plate" )
                           );
        blackscreen_spr.CalcCamera = CalcCamera.GetCamera;
        blackscreen_spr.transform.localScale = new Vector3(1280/15.0f,1536/16.0f,1);
        blackscreen_spr.anchor = SpriteRoot.ANCHOR_METHOD.TEXTURE_OFFSET;
        blackscreen_spr.transform.position = new Vector3( 0,0,13.99f );
        blackscreen_spr.SetColor( new Color(0.5f,0.5f,0.5f,1) );
        blackscreen_spr.PlayAnim( 20 );
        blackscreen_spr.Hide( true );
        blackscreen_spr.gameObject.active = false;

        for( int i = 0; i < (int)REPOBJ_.MAX; i++ ) {
            repwin_spr[i] = (PackedSprite)PackedSprite.Instantiate( helpanim );
            repwin_spr[i].CalcCamera = CalcCamera.GetCamera;
            repwin_spr[i].gameObject.active = false;
        }
        for( int i = 0; i < (int)REPTEXT_.MAX; i++ ) {
            repwintext[i] = getInstantiate();
            repwintext[i].CalcCamera = CalcCamera.GetCamera;
            repwintext[i].SetCharacterSize(textsize);
            repwintext[i].gameObject.active = false;
        }
        if( !isJP ) {
            repwintext[(int)REPTEXT_.COMMENT].maxWidth = 692 * mBaseScaleW;
        }

        for( int i = 0; i < (int)HELPOBJ_.MAX; i++ ) {
            helpwin_spr[i] = (PackedSprite)PackedSprite.Instantiate( helpanim );
            helpwin_spr[i].CalcCamera = CalcCamera.GetCamera;
            helpwin_spr[i].gameObject.active = false;
        }
        for( int i = 0; i < (int)HELPTEXT_.MAX; i++ ) {
            helpwintext[i] = getInstantiate();
            helpwintext[i].CalcCamera = CalcCamera.GetCamera;
            helpwintext[i].SetCharacterSize(textsize);
            helpwintext[i].gameObject.active = false;
        }
        // Loads chapter data before the star sprites below are counted and created from nowStar.
        S_Init();

        // Creates one star sprite per earned bit, in the chapter and slot order that platedraw
        // later walks; the initial positions are replaced on the first draw.
        for( int i = 0; i < SCENA_MAX; i++ ) {
            int startx = 252 - ((int)Global_GetChapterQuestMax( (ushort)i ) - 1) * 34;
            for( int j = 0; j < Global_GetChapterQuestMax( (ushort)i ); j++ ) {
                if( (Ms_Work.sceData[i].nowStar & (ushort)(1<<j)) != 0 ) {
                    star_spr[mUsedStar] = (PackedSprite)PackedSprite.Instantiate( baseanim );
                    star_spr[mUsedStar].CalcCamera = CalcCamera.GetCamera;
                    star_spr[mUsedStar].PlayAnim( (int)ANIM_.Star );
                    star_spr[mUsedStar].transform.position = calcoffset( new Vector3( startx+j*34+618+16,
                                                             150+ybaundary*i+56,
                                                             18.999f) );
                    star_spr[mUsedStar].Hide( false );
                    mUsedStar++;
                }
            }
        }

        // Fills the detail panel for the starting chapter before the fade-in begins.
        detailupdate();
        Global.CameraFade.StartFade( new Color(1,1,1,0), 0.2f, FadeinDelegate );
        // The local prefab reference is dropped before UnloadUnusedAssets so only the instantiated
        // sprites remain in use.
        baseanim = null;
        Resources.UnloadUnusedAssets();
    }
    /// <summary>
    /// Sets the frame rate target as the scene loads; FadeOutDelegate clears it on the way out.
    /// </summary>
    void Awake(){
        Global.SetTargetFPS();
    }
    /// <summary>
    /// Releases the four message tables used by this screen; it runs only in FadeOutDelegate, after
    /// all text has been built.
    /// </summary>
    void  TextTerminate() {
        MENU_SYSTEM_.Destroy();
        MENU_REPORTQUEST_.Destroy();
        MENU_REPORT_.Destroy();
        MENU_HELPMESS_.Destroy();
    }
/// <summary>
/// One row of four unlock conditions per list chapter, in list order; slot s clears quest flag s
/// and so nowStar bit s. NONE slots trail each row and their counts match
/// Global_GetChapterQuestMax, e.g. row 0 has one condition and row 1 has three.
/// </summary>
public static readonly SceEvtData[,] sceEvtData =
            new SceEvtData[,] {
/* chon04 */	{ new SceEvtData( 562, LOCKTYPE_.ITEM ),
					new SceEvtData( 0, LOCKTYPE_.NONE ),
					new SceEvtData( 0, LOCKTYPE_.NONE ),
					new SceEvtData( 0, LOCKTYPE_.NONE )
	},/* chon05 */	{ new SceEvtData( 0, LOCKTYPE_.REPORT ),
					new SceEvtData( LOCK_PIG, LOCKTYPE_.PIG ),
					new SceEvtData( 554, LOCKTYPE_.ITEM ),
					new SceEvtData( 0, LOCKTYPE_.NONE )
	},/* chon06 */	{ new SceEvtData( 1, LOCKTYPE_.REPORT ),
					new SceEvtData( LOCK_PIG, LOCKTYPE_.PIG ),
						new SceEvtData( 559, LOCKTYPE_.ITEM ),
						new SceEvtData( 87, LOCKTYPE_.ENEMY )
	},/* chon07 */	{ new SceEvtData( LOCK_PIG, LOCKTYPE_.PIG ),
						new SceEvtData( 569, LOCKTYPE_.ITEM ),
						new SceEvtData( 86, LOCKTYPE_.ENEMY ),
						new SceEvtData( 79, LOCKTYPE_.ENEMY )
	},/* chon08 */	{ new SceEvtData( 3, LOCKTYPE_.REPORT ),
						new SceEvtData( LOCK_PIG, LOCKTYPE_.PIG ),
						new SceEvtData( 583, LOCKTYPE_.ITEM ),
						new SceEvtData( 89, LOCKTYPE_.ENEMY )
	},/* chon09 */	{ new SceEvtData( 4, LOCKTYPE_.REPORT ),
						new SceEvtData( 2, LOCKTYPE_.REPORT ),
						new SceEvtData( LOCK_PIG, LOCKTYPE_.PIG ),
						new SceEvtData( 580, LOCKTYPE_.ITEM )
	},/* chon10 */	{ new SceEvtData( 5, LOCKTYPE_.REPORT ),
						new SceEvtData( LOCK_PIG, LOCKTYPE_.PIG ),
						new SceEvtData( 564, LOCKTYPE_.ITEM ),
						new SceEvtData( 90, LOCKTYPE_.ENEMY )
	},/* chon11 */	{ new SceEvtData( 567, LOCKTYPE_.ITEM ),
						new SceEvtData( 0, LOCKTYPE_.NONE ),
						new SceEvtData( 0, LOCKTYPE_.NONE ),
						new SceEvtData( 0, LOCKTYPE_.NONE )
	},/* chon12 */	{ new SceEvtData( 7, LOCKTYPE_.REPORT ),
						new SceEvtData( LOCK_PIG, LOCKTYPE_.PIG ),
						new SceEvtData( 574, LOCKTYPE_.ITEM ),
						new SceEvtData( 85, LOCKTYPE_.ENEMY )
	},/* chon13 */	{ new SceEvtData( 8, LOCKTYPE_.REPORT ),
						new SceEvtData( LOCK_PIG, LOCKTYPE_.PIG ),
						new SceEvtData( 566, LOCKTYPE_.ITEM ),
						new SceEvtData( 43, LOCKTYPE_.ENEMY )
	},/* chon14 */	{ new SceEvtData( 9, LOCKTYPE_.REPORT ),
						new SceEvtData( 6, LOCKTYPE_.REPORT ),
						new SceEvtData( LOCK_PIG, LOCKTYPE_.PIG ),
						new SceEvtData( 563, LOCKTYPE_.ITEM )
	},/* chon15 */	{ new SceEvtData( 10, LOCKTYPE_.REPORT ),
						new SceEvtData( LOCK_PIG, LOCKTYPE_.PIG ),
						new SceEvtData( 572, LOCKTYPE_.ITEM ),
						new SceEvtData( 83, LOCKTYPE_.ENEMY )
	},/* chon16 */	{ new SceEvtData( 11, LOCKTYPE_.REPORT ),
						new SceEvtData( LOCK_PIG, LOCKTYPE_.PIG ),
						new SceEvtData( 575, LOCKTYPE_.ITEM ),
						new SceEvtData( 21, LOCKTYPE_.ENEMY )
	},/* chon17 */	{ new SceEvtData( 12, LOCKTYPE_.REPORT ),
						new SceEvtData( LOCK_PIG, LOCKTYPE_.PIG ),
						new SceEvtData( 555, LOCKTYPE_.ITEM ),
						new SceEvtData( 91, LOCKTYPE_.ENEMY )
	},/* chon18 */	{ new SceEvtData( LOCK_PIG, LOCKTYPE_.PIG ),
						new SceEvtData( 556, LOCKTYPE_.ITEM ),
						new SceEvtData( 80, LOCKTYPE_.ENEMY ),
						new SceEvtData( 82, LOCKTYPE_.ENEMY )
	},/* chon19 */	{ new SceEvtData( 14, LOCKTYPE_.REPORT ),
						new SceEvtData( LOCK_PIG, LOCKTYPE_.PIG ),
						new SceEvtData( 581, LOCKTYPE_.ITEM ),
						new SceEvtData( 65, LOCKTYPE_.ENEMY )
	},/* chon20 */	{ new SceEvtData( 15, LOCKTYPE_.REPORT ),
						new SceEvtData( LOCK_PIG, LOCKTYPE_.PIG ),
						new SceEvtData( 570, LOCKTYPE_.ITEM ),
						new SceEvtData( 88, LOCKTYPE_.ENEMY )
	},/* chon21 */	{ new SceEvtData( 16, LOCKTYPE_.REPORT ),
						new SceEvtData( 13, LOCKTYPE_.REPORT ),
						new SceEvtData( 553, LOCKTYPE_.ITEM ),
						new SceEvtData( 0, LOCKTYPE_.NONE )
	},/* chon22 */	{ new SceEvtData( 17, LOCKTYPE_.REPORT ),
						new SceEvtData( LOCK_PIG, LOCKTYPE_.PIG ),
						new SceEvtData( 558, LOCKTYPE_.ITEM ),
						new SceEvtData( 46, LOCKTYPE_.ENEMY )
	},/* chon23 */	{ new SceEvtData( 18, LOCKTYPE_.REPORT ),
						new SceEvtData( LOCK_PIG, LOCKTYPE_.PIG ),
						new SceEvtData( 582, LOCKTYPE_.ITEM ),
						new SceEvtData( 92, LOCKTYPE_.ENEMY )
	},/* chon24 */	{ new SceEvtData( 19, LOCKTYPE_.REPORT ),
						new SceEvtData( LOCK_PIG, LOCKTYPE_.PIG ),
						new SceEvtData( 576, LOCKTYPE_.ITEM ),
						new SceEvtData( 93, LOCKTYPE_.ENEMY )
	},/* chon25 */	{ new SceEvtData( 20, LOCKTYPE_.REPORT ),
						new SceEvtData( LOCK_PIG, LOCKTYPE_.PIG ),
						new SceEvtData( 557, LOCKTYPE_.ITEM ),
						new SceEvtData( 549, LOCKTYPE_.ITEM )
	}
    };
    /// <summary>
    /// Maps a row index to a 32-bit flag word and bit: index/32 of 0 reads PigFlg[0], 1 reads
    /// PigFlg[1], 2 or 3 read BossFlg[0], and above 3 reads BossFlg[1]. Index 40 checks bit 8 of
    /// PigFlg[1]; index 70 checks bit 6 of BossFlg[0].
    /// </summary>
    public static bool Seq_Fld_GetPigFlg( int iflg ) {
        int worki;
        uint w;
        worki = iflg / 32;
        iflg = iflg % 32;
        w = 0;
        if( worki > 1 ) {
            if( worki > 3 ) {
                w = Global.GetFieldParam().BossFlg[1];
            } else {
                w = Global.GetFieldParam().BossFlg[0];
            }
        } else if( worki > 0 ) {
            w = Global.GetFieldParam().PigFlg[1];
        }else {
            w = Global.GetFieldParam().PigFlg[0];
        }

        return (w & (uint)(1 << iflg)) == 0 ? false : true;
    }

    /// <summary>
    /// Counts fixNoiseOfFlagKind rows whose chapter range covers ichapter and whose flag bit is
    /// still clear; 0 means none remain. Row 41, covering chapters 4 to 6, is counted for chapter 5
    /// until bit 9 of PigFlg[1] is set.
    /// </summary>
    public static short Global_GetPigLive( short ichapter ) {
        short ret	= 0;
        for( int i=0; i<fixNoiseOfFlagKind.Length; i++ ) {
            // Rows with the boss bit are never counted, before any other test.
            if( (fixNoiseOfFlagKind[i].flag & SET_FIX_NOISE_OF_FLAG_BOSS) != 0 ) { continue; }
            // Rows with the clear bit count only while item 712 is held.
            if( ((fixNoiseOfFlagKind[i].flag & SET_FIX_NOISE_OF_FLAG_CLEAR) != 0)
                    && !ParameterUtility.CheckItemHave( 712, 1, 0 ) ) { continue; }
            if( (fixNoiseOfFlagKind[i].startChapter <= ichapter)
                    && (ichapter <= fixNoiseOfFlagKind[i].endChapter)
                    && !Seq_Fld_GetPigFlg( i ) ) {
                ret++;
            }
        }
        return ret;
    }
    /// <summary>
    /// Number of quest slots per list chapter, used as maxStar, for star layout and by
    /// MS_IsGetReport; the index must be below 22.
    /// </summary>
    public static ushort Global_GetChapterQuestMax( ushort ichapter )
    {
        ushort[] tbl = new ushort[22] {
            1,3,4,4,4,
            4,4,1,4,4,
            4,4,4,4,4,
            4,4,3,4,4,
            4,4
        };
        return tbl[ichapter];
    }

    /// <summary>
    /// Placeholder id stored in PIG slots; the PIG check ignores it and uses the row's chapter.
    /// </summary>
    public const ushort LOCK_PIG = 65535;
    public const ushort FLG_UPTEXT_UPDATE = 0x0001;
    public const ushort FLG_SEQ_END = 0x1000;
    /// <summary>
    /// Bits tested against fixNoiseOfFlagKind flags in Global_GetPigLive.
    /// </summary>
    public const ushort SET_FIX_NOISE_OF_FLAG_CLEAR = 0x0001;
    public const ushort SET_FIX_NOISE_OF_FLAG_BOSS = 0x0002;
    public const int	SCENA_SECRET = 21;
    /// <summary>
    /// Number of chapters in the list and size of the per-chapter arrays; chapter index 21
    /// (SCENA_SECRET) is the one that takes the separate title message in detailupdate.
    /// </summary>
    public const int	SCENA_MAX = 22;
    public const int	HELP_PAGE_MAX = 4;
    public const int LOCK_MAX = 4;
}
