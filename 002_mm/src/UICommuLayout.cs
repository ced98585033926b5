/*
 * Runs a friend-exchange screen: it shows the player's own profile and stats, lets them edit their
 * name, comment and character, trades a profile record with a nearby peer, and stores what comes
 * back. Start builds every sprite and text at 960x640 layout coordinates converted by calcoffset,
 * fills sendData from the player's saved state, and starts a fade-in whose callback sets mMainFlg
 * so Update begins handling touches. Each frame, Update sends input to exactly one handler, chosen
 * from isMainScreen, mIsHelpWinOpen, keyboard state and winKind, and only while mOnAnimation is
 * false; hidedraw clears that flag once the dim overlay's fade ends. An exchange runs through the
 * commstep state machine in messagewinfunc2 and ends in receivedataupdate, which merges the peer's
 * record into the friend list, grants rewards and sets mExitFlg. Setting mExitFlg starts a
 * fade-out whose callback loads the next scene.
 */
using System;
using UnityEngine;
using static MENU_HELPMESS_;

public class UICommuLayout : MonoBehaviour
{
	/// <summary>
	/// Frame indices in the mingle sprite prefab. Names ending in E are the variants used when isJP
	/// is false. The CBtn* tables below store these numbers as raw ints, so CBtnOff[0] = 30 is
	/// WinCloseOff and CBtnOffE[7] = 59 is WinOkOffE; renumbering this enum means updating those
	/// tables as well.
	/// </summary>
	enum ANIM_ {
		ChgOff = 0,
		ChgOn = 1,
		InputOff = 2,
		InputOn = 3,
		LeftOff = 4,
		LeftOn = 5,
		RightOff = 6,
		RightOn = 7,
		TwiOff = 8,
		TwiOn = 9,
		Win01 = 10,
		Win04 = 11,
		ComRankA = 12,
		ComRankB = 13,
		ComRankC = 14,
		ComRankD = 15,
		ComRankE = 16,
		ComRankS = 17,
		CmtOff = 18,
		CmtOn = 19,
		DeckOff = 20,
		DeckOn = 21,
		icoTwit = 22,
		ComBackOff = 23,
		ComBackOn = 24,
		ComHelpOff = 25,
		ComHelpOn = 26,
		Star = 27,
		WinCancelOff = 28,
		WinCancelOn = 29,
		WinCloseOff = 30,
		WinCloseOn = 31,
		WinOkOff = 32,
		WinOkOn = 33,
		EditOff = 34,
		EditOn = 35,
		MinOkOff = 36,
		MinOkOn = 37,
		FriendInfo = 38,
		ChgOffE = 39,
		ChgOnE = 40,
		EditOffE = 41,
		EditOnE = 42,
		FriendInfoE = 43,
		InputOffE = 44,
		InputOnE = 45,
		MinOkOffE = 46,
		MinOkOnE = 47,
		TwiOffE = 48,
		TwiOnE = 49,
		Win01E = 50,
		WinCancelOffE = 51,
		WinCancelOnE = 52,
		CmtOffE = 53,
		CmtOnE = 54,
		DeckOffE = 55,
		DeckOnE = 56,
		ComHelpOffE = 57,
		ComHelpOnE = 58,
		WinOkOffE = 59,
		WinOkOnE = 60,
		ComRankAE = 61,
		ComRankBE = 62,
		ComRankCE = 63,
		ComRankDE = 64,
		ComRankEE = 65,
		ComRankSE = 66,
	};

	/// <summary>
	/// Frame indices for sprites made from the help prefab. hwina holds the starting frame for each
	/// HELPOBJ_ part as raw numbers; for example, entry 8 (FRAMEMID) is 15, HelpWinMid.
	/// </summary>
	enum ANIMHLP_ {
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
	};

	/// <summary>
	/// Frame indices in the badge-parts prefab. Start's bdeckcalc1 {10..15} selects Count1..Count6
	/// and bdeckcalc1E {19..24} selects Count1E..Count6E for the slot number plates. deckcalc3
	/// {4..7} selects CoverA..CoverD, and deckcalc2 selects DeckAB..DeckDB, by equipped deck.
	/// </summary>
	public enum BadgeParts_ {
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

	/// <summary>
	/// Index of each edit-window button in windowbtn_spr and in the parallel CBtnX/Y/W/H/Off/On
	/// tables. configwinfunc casts its loop index straight to this enum, so MAX must equal
	/// WINDOWSPRNUM (8) and every table must keep this order.
	/// </summary>
	enum CBTN {
		CLOSE = 0,
		TWEETIN = 1,
		NAMEIN = 2,
		COMMENTIN = 3,
		CSELL = 4,
		CSELR = 5,
		CANCEL = 6,
		OK = 7,
		MAX = 8,
	}

	/// <summary>
	/// Index of each help-window part in helpwin_spr and in the parallel hwinx/hwiny/hwina/hwind
	/// tables, which all hold MAX (11) entries. PAGEBTN2..PAGEBTN4 are the three jump buttons shown
	/// only on help page 0.
	/// </summary>
	enum HELPOBJ_ {
		WINDOW = 0,
		CLOSEBTN = 1,
		LEFTBTN = 2,
		RIGHTBTN = 3,
		PAGEBTN2 = 4,
		PAGEBTN3 = 5,
		PAGEBTN4 = 6,
		FRAMETOP = 7,
		FRAMEMID = 8,
		FRAMEBTM = 9,
		TOPBTN = 10,
		MAX = 11,
	}

	/// <summary>
	/// Index into helpwintext. HelpWindowSet activates TITLE, COMMNENT and the three BTN titles
	/// that match jumppage; HelpWindowClose deactivates all seven.
	/// </summary>
	enum HELPTEXT_ {
		TITLE = 0,
		PAGE = 1,
		COMMNENT = 2,
		BTN2TITLE = 3,
		BTN3TITLE = 4,
		BTN4TITLE = 5,
		BTN5TITLE = 6,
		MAX = 7,
	}

	/// <summary>
	/// Which character-select arrow is auto-repeating. NONE means the next press steps at once and
	/// starts the long first delay.
	/// </summary>
	enum REPKEY {
		NONE = 0,
		LEFT = 1,
		RIGHT = 2,
	}

	/// <summary>
	/// Added to every text y position when the language is not Japanese. Start copies it into
	/// langtextofsy; for Japanese, langtextofsy stays 0.
	/// </summary>
	const float enofsy = 2.0f;
	const float jpofsy = 0.0f;

	/// <summary>
	/// Character sprite position on the main screen, at 1.5x scale. The charawin pair is where the
	/// same sprite sits inside the edit window.
	/// </summary>
	const int charaposx = 828;
	const int charaposy = 536;
	const int charawinposx = 728;
	const int charawinposy = 382;

	/// <summary>
	/// Character prefab path prefix. The full path appends (charID / FRIENDANIMMAX + 1) as three
	/// digits, and the animation index is charID % FRIENDANIMMAX. If FRIENDANIMMAX were 10, charID
	/// 25 would load suffix "003" and play animation 5.
	/// </summary>
	string charaprefabfolder = "Prefabs/NPC/NPCza_";

	//キーリピート用

	const float FirstRepeatCount = 0.5f;	//何秒押したらキーリピート開始するか
	/// <summary>
	/// A held arrow steps once on press, again after FirstRepeatCount (0.5 s), then about every
	/// 0.08 s. configwinfunc subtracts deltaTime from repeatwait while it is held and adds
	/// RepeatCount back after each repeated step.
	/// </summary>
	const float RepeatCount = 0.08f;	//キーリピートの間隔

	/// <summary>
	/// Auto-repeat state for the two character-select arrows, read and written only by
	/// configwinfunc.
	/// </summary>
	REPKEY repKeyKind;
	float repeatwait;

	//base距離

	const float base_distance = 20.0f;

	//近くにあるもの

	const float maskeditem_distance = 19.0f;

	/// <summary>
	/// These are z depths passed through calcoffset. The dim overlay sits at
	/// floating_distance-0.01, between the main-screen items (onframe_distance and deeper) and
	/// window parts at floating_distance-0.1 or less. Small offsets such as -0.1 and -0.2 order the
	/// layers within one window.
	/// </summary>
	const float frame_distance = 18.0f;

	const float item_distance = 17.0f;

	const float mainframe_distance = 16.0f;

	const float onframe_distance = 15.0f;

	const float floating_distance = 14.0f;

	const float window2_distance = 10.0f;

	/// <summary>
	/// Number of help pages. helpPage runs 0..3, and page 0 alone shows the jump buttons.
	/// </summary>
	const int HELP_PAGE_MAX = 4;

	/// <summary>
	/// Background prefab. Start picks the E path whenever the language is not Japanese.
	/// </summary>
	const string basestr = "Prefabs/UI/UI_Mingle/MingleBase";
	const string basestrE = "Prefabs/UI/UI_Mingle/MingleBaseE";
	const string badgepartsstr = "Prefabs/UI/UI_Badge/BadgeParts";

	/// <summary>
	/// Get_EspRankName tests the same literal thresholds as the ESP_RANK values, and
	/// GetApp_EspPoint those of ESP_POINT. The PER_POINT values match the per-mille thresholds in
	/// the noise, badge and item bucket methods.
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
	public const int ESP_POINT_S_PT = 10000;
	public const int ESP_POINT_A_PT = 5000;
	public const int ESP_POINT_B_PT = 3000;
	public const int ESP_POINT_C_PT = 2000;
	public const int ESP_POINT_D_PT = 1000;
	public const int ESP_POINT_E_PT = 0;
	public const int PER_POINT_S_PT = 1000;
	public const int PER_POINT_A_PT = 800;
	public const int PER_POINT_B_PT = 600;
	public const int PER_POINT_C_PT = 400;
	public const int PER_POINT_D_PT = 200;
	public const int PER_POINT_E_PT = 0;

	/// <summary>
	/// Divisor in GetApp_timeAttack. A recorded time equal to it gives a rate of 1.0; 88500 gives
	/// exactly 1.25 and so falls in bucket 2.
	/// </summary>
	const int FINALTIMEATTACK_ENEMYTYME = 70800;
	const float offsety = 80.0f;
	const float debugwait = 3.0f;

	/// <summary>
	/// Handlers treat isClickRect true with isActiveRect false as a finished tap, and both true as
	/// a pressed button. They call ResetState after acting so one tap is not handled twice.
	/// </summary>
	UITouchControl mUITouch = new UITouchControl();

	/// <summary>
	/// mMainFlg gates all input and is set by FadeinDelegate. mExitFlg asks Update to start the
	/// fade-out; once consumed, Update clears both flags.
	/// </summary>
	bool mMainFlg = false;
	bool mExitFlg = false;
	public SpriteText textbase;
	public SpriteText textbaseE;

	const int WINDOWSPRNUM = 8;
	const int WINDOWTEXTNUM = 2;

	//base関連

	float mBasewidth = 0;
	/// <summary>
	/// Set in Start. calcoffset uses these to map layout coordinates to world positions. Off iPad
	/// the values are width 1440, height 960, both scales 1.5 and offset 0, so layout (0,0) lands
	/// at (-720, 480).
	/// </summary>
	float mBaseheight = 0;
	float mBaseScaleW = 0;
	float mBaseScaleH = 0;
	float mBaseOffsetY = 0;

	/// <summary>
	/// 1.0 normally and 1.125 on the iPad path. calctouchoffset passes touch rects through
	/// unchanged only when this is exactly 1.0.
	/// </summary>
	public static float mYtouchscale = 0;

	/// <summary>
	/// 0 for Japanese, otherwise enofsy. It is added to the y of every SpriteText placed by this
	/// class.
	/// </summary>
	static float langtextofsy;
	/// <summary>
	/// Character size for all SpriteText objects. Start lowers it to 42.5 on iPad, and to 33.75 or
	/// 38 for non-Japanese text.
	/// </summary>
	float textsize = 48.0f;

	bool isiPad = false;

	//スプライト用変数

	PackedSprite bg_spr;
	/// <summary>
	/// One rank icon per stat row, placed with rankposx/rankposy. Entry 5 is hidden when there is
	/// no time-attack record.
	/// </summary>
	PackedSprite[] rank_spr = new PackedSprite[6];
	/// <summary>
	/// Six badge slots of the equipped deck, each built from several sprites. Slots from 6 -
	/// badgecovernum up are covered, and only their badgenum_spr is shown, with a cover frame.
	/// </summary>
	PackedSprite[] badge_spr = new PackedSprite[6];
	PackedSprite[] badgenum_spr = new PackedSprite[6];
	PackedSprite[] badgelv_spr = new PackedSprite[6];
	PackedSprite[] badgestar_spr = new PackedSprite[6];
	PackedSprite[] badgesub_spr = new PackedSprite[6];
	PackedSprite[] badgebp_spr = new PackedSprite[6];
	PackedSprite backbtnspr,helpbtnspr,combtnspr,deckbtnspr,configbtnspr,exchangebtnspr;
	PackedSprite deck_b_spr,deck_f_spr;
	PackedSprite chara_spr;
	PackedSprite window_spr,window_spr2;
	PackedSprite btn_spr2;
	/// <summary>
	/// Edit-window buttons, indexed by CBTN. Message windows reuse the CLOSE entry as their single
	/// OK/Cancel button.
	/// </summary>
	PackedSprite[] windowbtn_spr = new PackedSprite[WINDOWSPRNUM];
	PackedSprite blackscreen_spr;
	/// <summary>
	/// Help-window parts, created inactive in Start and positioned each time HelpWindowSet opens
	/// the window.
	/// </summary>
	PackedSprite[] helpwin_spr = new PackedSprite[(int)HELPOBJ_.MAX];
	PackedSprite tweticon_spr;

	Color Col_Orange = new Color(1.0f,0.6f,0.1f,1.0f);
	Color Col_White = new Color(1.0f,1.0f,1.0f,1.0f);

	//テキスト用変数

	SpriteText[] windowtext = new SpriteText[WINDOWTEXTNUM];

	/// <summary>
	/// Stat texts: 0 rank name (centered); 1 esper points; 2/3 noise count and percent; 4/5 master
	/// badges; 6/7 items; 8 time attack. Entries 1–8 are right-aligned.
	/// </summary>
	SpriteText[] rank_text = new SpriteText[9];

	SpriteText[] badgelvtext = new SpriteText[6];

	SpriteText[] detail_text = new SpriteText[2];

	SpriteText[] helpwintext = new SpriteText[(int)HELPTEXT_.MAX];

	/// <summary>
	/// Two native font objects made in Awake: 0 shows the name and 1 the comment. The main screen,
	/// the edit window and the keyboard handler each re-set their area and position before
	/// printing.
	/// </summary>
	GameObject[] connect_text = new GameObject[2];

	/// <summary>
	/// Twitter-linked profile values. When isTwitterAccount is true, the edit window's OK commits
	/// these instead of the typed inputstr values.
	/// </summary>
	string authaccount = string.Empty;
	string authcomment = string.Empty;
	string authtwitterid = string.Empty;
	string authtwittername = string.Empty;

	/// <summary>
	/// sendData is built in Start, edited by the edit window and sent to the peer. receiveData is
	/// replaced with the peer's record during the exchange and merged by receivedataupdate.
	/// </summary>
	MiscParam.ExchangeData sendData;
	MiscParam.ExchangeData receiveData;

	/// <summary>
	/// 0 shows the comment page with the character, 1 the deck page with badges. detailupdate
	/// applies it.
	/// </summary>
	int mActivePage = 0;

	/// <summary>
	/// Rewards indexed by the GetApp_EspRank bucket (0..5). Bucket 0 (10000 points or more) gives 6
	/// brave and 100 BP; bucket 5 gives 1 and 5, which are also the minimum grants.
	/// </summary>
	int[] getbravenum = {6,5,4,3,2,1};
	int[] getBPnum = {100,80,60,40,20,5};

	/// <summary>
	/// While mKeyboardFlg is set, Update skips every screen handler and only polls keyBoard until
	/// it is done or no longer active.
	/// </summary>
	iPhoneKeyboard keyBoard;
	string keyboardstring;
	bool mKeyboardFlg = false;

	bool isJP = false;
	bool isBackbutton = false;

	bool isTwitterAccount = false;

	bool isCommentDownload = false;
	bool isIDDownload = false;

	//Twitter連携用変数

	WWW wwwrequest = null;
	const string reqstr = "https://api.twitter.com/1/statuses/user_timeline.json?user_id=";	//get用のurl
	const string reqstr2 = "&screen_name=";
	const string reqstr3 = "&count=1";

	/// <summary>
	/// Which field the open keyboard edits. Update's done branch handles MNAME and MCOMMENT; any
	/// other value falls to its default case.
	/// </summary>
	enum KEYMODE_ {
		NONE = 0,
		TNAME = 1,
		TPASS = 2,
		MNAME = 3,
		MCOMMENT = 4,
	}
	KEYMODE_ keyMode = KEYMODE_.NONE;

	/// <summary>
	/// Exchange state in messagewinfunc2: 0 waiting for a peer, 1 record sent and waiting for
	/// theirs, 2 waiting for the peer's state, 3 short countdown before merging, 4 failed and idle
	/// until the user closes.
	/// </summary>
	int commstep = 0;		//ダウンロード用

	/// <summary>
	/// Selects the handler Update runs when a window covers the main screen. COMPLETE is also
	/// checked on the main screen, so the full-list notice can be dismissed there.
	/// </summary>
	enum WinKind_ {
		SEARCH = 0,
		COMPLETE = 1,
		CONFIG = 2,
		ACCOUNT = 3,
		MESS_OK = 4,
		MESS_CANCEL = 5,
		MESS_OK2 = 6,
		MESS_CANCEL2 = 7,
		WAITGET = 8,
		GETERR = 9,
	}
	/// <summary>
	/// Starts as SEARCH but is only read after a window opener sets it.
	/// </summary>
	WinKind_ winKind = WinKind_.SEARCH;

	/// <summary>
	/// The friend's previous esper points when they were already known, or -1 for a new friend.
	/// receivedataupdate uses it to grant only the rank improvement.
	/// </summary>
	int oldesperpoint;
	/// <summary>
	/// Rect and frames per CBTN index. For example, OK (index 7) hit-tests (548,514,260,68) and
	/// shows frames 32/33 (WinOkOff/On), or 59/60 when not Japanese. TWEETIN's rect is still
	/// tested, but its sprite stays hidden.
	/// </summary>
	int[] CBtnX = { 762,662,492,492,602,728,152,548 };
	int[] CBtnY = { 54,44,118,220,422,422,514,514 };
	int[] CBtnW = { 92,184,92,92,118,118,260,260};
	int[] CBtnH = { 52,58,48,48,68,68,68,68 };
	int[] CBtnOff = { 30,8,2,2,4,6,28,32 };
	int[] CBtnOffE = { 30,48,44,44,4,6,51,59 };
	int[] CBtnOn = { 31,9,3,3,5,7,29,33 };
	int[] CBtnOnE = { 31,49,45,45,5,7,52,60 };
	bool isAuthed = false;

	/// <summary>
	/// True when the open message window's button is OK rather than Cancel. It picks both the
	/// button frames and, in messagewinfunc, what a tap does.
	/// </summary>
	bool mesisOK;

	/// <summary>
	/// waitgettimeout counts down the 30 s wait in waitgetfunc. animcount drives the text blink.
	/// waitcount counts frames in commstep 3. retrycount and timeouttime are seconds accumulated by
	/// the exchange states.
	/// </summary>
	float waitgettimeout = 0.0f;
	int animcount = 0;
	int waitcount = 0;
	float retrycount = 0.0f;
	float timeouttime = 0.0f;

	//ヘルプウィンドウ用

	int helpPage = 0;
	/// <summary>
	/// Overlay fade progress, run by hidedraw: 0 means idle; openers set it to 1 and it climbs to
	/// 8.
	/// </summary>
	float hidecount = 0.0f;
	/// <summary>
	/// Number of covered badge slots, 0..4, worked out in Start from stock item 402 and sent in
	/// sendData.
	/// </summary>
	short badgecovernum = 0;

	/// <summary>
	/// Per-HELPOBJ_ layout x, y, starting frame and z nudge. The close, left, right and top entries
	/// match the rects helpwindowfunc hit-tests; for instance, CLOSEBTN is at (760,16).
	/// </summary>
	int[] hwinx = {96,760,108,720,112,482,112,106,106,106,604};
	int[] hwiny = {6,16,574,574,360,360,460,348,354,556,16};
	int[] hwina = {0,12,1,5,10,10,10,16,15,14,7};
	float[] hwind = {0.0f,-0.01f,-0.01f,-0.01f,-0.03f,-0.03f,-0.03f,-0.02f,-0.02f,-0.02f,-0.01f};
	/// <summary>
	/// Target pages for the three jump buttons on help page 0. Each button's title is the first
	/// line of message MINGLE + target page.
	/// </summary>
	int[] jumppage = {1,2,3};

	bool isMainScreen = true;

	int[] rankposx = {432,902,432,902,432,902};
	int[] rankposy = {124,124,176,176,228,228};
	int[] textposx = {300,856,300,398,770,868,300,398,868};
	int[] textposy = {122,122,174,174,174,174,226,226,226};
	/// <summary>
	/// Maps a bucket 0..5 to a rank frame: 0→17 ComRankS, 1→12 ComRankA, through 5→16 ComRankE.
	/// rankcharE gives the E variants in the same order.
	/// </summary>
	int[] rankchar = {17,12,13,14,15,16};
	int[] rankcharE = {66,61,62,63,64,65};

	/// <summary>
	/// Opens the help window. hidecount = 1 starts the overlay fade-in, and mOnAnimation blocks
	/// input until it ends. Every part is activated and placed, the title, comment and jump-button
	/// texts are filled, and HelpWindowUpdate applies the current page. helpPage is not reset, so
	/// the window reopens on the last page viewed.
	/// </summary>
	void HelpWindowSet()
	{
		mIsHelpWinOpen = true;
		hidecount = 1.0f;
		mOnAnimation = true;
		for ( int i = 0 ; i < (int)HELPOBJ_.MAX ; i++ ) {
			helpwin_spr[i].gameObject.active = true;
			// Each part sits just in front of the overlay, with hwind ordering the parts among
			// themselves.
			helpwin_spr[i].transform.position = calcoffset(new Vector3(hwinx[i],hwiny[i],floating_distance-0.025f+hwind[i]));
			// The top button starts locked. The Japanese frame comes from hwina (7, HelpTopLck);
			// otherwise the E variant is used.
			if ( i == (int)HELPOBJ_.TOPBTN && isJP == false ) {
				helpwin_spr[i].PlayAnim((int)ANIMHLP_.HelpTopLckE);
			}
			else {
				helpwin_spr[i].PlayAnim(hwina[i]);
			}
			helpwin_spr[i].Hide(false);
			if ( i == (int)HELPOBJ_.FRAMEMID ) {
				// The middle frame is stretched 102 times vertically to bridge the top and bottom
				// frame pieces.
				helpwin_spr[i].transform.localScale = new Vector3(1,102,1);
			}
		}
		helpwintext[(int)HELPTEXT_.TITLE].gameObject.active = true;
		helpwintext[(int)HELPTEXT_.TITLE].Text = "[#000000]"+MENU_HELPMESS_.GetMessage((int)HELPMESS.MINGLE);
		helpwintext[(int)HELPTEXT_.TITLE].transform.position = calcoffset(new Vector3(128,22+langtextofsy,floating_distance-0.03f));
		helpwintext[(int)HELPTEXT_.TITLE].Hide(false);
		helpwintext[(int)HELPTEXT_.COMMNENT].gameObject.active = true;
		helpwintext[(int)HELPTEXT_.COMMNENT].Text = "[#000000]"+MENU_HELPMESS_.GetMessage((int)HELPMESS.MINGLECOMMENT);
		helpwintext[(int)HELPTEXT_.COMMNENT].transform.position = calcoffset(new Vector3(154,74+langtextofsy,floating_distance-0.03f));
		helpwintext[(int)HELPTEXT_.COMMNENT].Hide(false);
		if ( isJP == false ) {
			// Only non-Japanese comments get a wrap width, 692 layout units scaled to world size.
			helpwintext[(int)HELPTEXT_.COMMNENT].maxWidth = 692*mBaseScaleW;
		}
		for ( int i = 0 ; i < jumppage.Length ; i++ ) {
			helpwintext[(int)HELPTEXT_.BTN2TITLE + i].gameObject.active = true;
			helpwintext[(int)HELPTEXT_.BTN2TITLE + i].SetAnchor(SpriteText.Anchor_Pos.Upper_Center);
			helpwintext[(int)HELPTEXT_.BTN2TITLE + i].SetAlignment(SpriteText.Alignment_Type.Center);
			string str = MENU_HELPMESS_.GetMessage((int)HELPMESS.MINGLE+jumppage[i]);
			// The length comparison is true when the text contains a newline; the button then
			// shows only the first line.
			if ( str.Replace("\n",string.Empty).Length != str.Length ) {
				string[] temp = str.Split(new char[]{'\n'});
				str = temp[0];
			}
			helpwintext[(int)HELPTEXT_.BTN2TITLE + i].Text = "[#1C1C1C]"+str;
			// The title is centered on its 366-wide button (183 is half of that), 25 units below
			// the button top.
			helpwintext[(int)HELPTEXT_.BTN2TITLE + i].transform.position = calcoffset(new Vector3(hwinx[i+(int)HELPOBJ_.PAGEBTN2]+183,hwiny[i+(int)HELPOBJ_.PAGEBTN2]+33-8+langtextofsy,floating_distance-0.06f));
			helpwintext[(int)HELPTEXT_.BTN2TITLE + i].Hide(false);
		}
		HelpWindowUpdate();
	}

	/// <summary>
	/// Shows page helpPage. Title and comment come from consecutive message ids, MINGLE + page and
	/// MINGLECOMMENT + page, with newlines stripped from the title. It also shows the jump buttons
	/// and frames only on page 0, and locks the arrows at either end.
	/// </summary>
	void HelpWindowUpdate()
	{
		helpwintext[(int)HELPTEXT_.TITLE].Text = "[#000000]"+MENU_HELPMESS_.GetMessage((int)HELPMESS.MINGLE+(int)helpPage).Replace("\n",string.Empty);
		string str = MENU_HELPMESS_.GetMessage((int)HELPMESS.MINGLECOMMENT+(int)helpPage);
		// Text that already starts with a color tag '[' is used as is; any other text gets the
		// default dark color.
		if ( str.ToCharArray()[0] == '[' ) {
			helpwintext[(int)HELPTEXT_.COMMNENT].Text = str;
		}
		else {
			helpwintext[(int)HELPTEXT_.COMMNENT].Text = "[#1C1C1C]"+str;
		}
		if ( helpPage == 0 ) {
			for ( int i = 0 ; i < jumppage.Length ; i++ ) {
				helpwin_spr[i+(int)HELPOBJ_.PAGEBTN2].gameObject.active = true;
				helpwintext[(int)HELPTEXT_.BTN2TITLE + i].gameObject.active = true;
			}
			helpwin_spr[(int)HELPOBJ_.FRAMETOP].gameObject.active = true;
			helpwin_spr[(int)HELPOBJ_.FRAMEMID].gameObject.active = true;
			helpwin_spr[(int)HELPOBJ_.FRAMEBTM].gameObject.active = true;
		}
		else {
			for ( int i = 0 ; i < jumppage.Length ; i++ ) {
				helpwin_spr[i+(int)HELPOBJ_.PAGEBTN2].gameObject.active = false;
				helpwintext[(int)HELPTEXT_.BTN2TITLE + i].gameObject.active = false;
			}
			helpwin_spr[(int)HELPOBJ_.FRAMETOP].gameObject.active = false;
			helpwin_spr[(int)HELPOBJ_.FRAMEMID].gameObject.active = false;
			helpwin_spr[(int)HELPOBJ_.FRAMEBTM].gameObject.active = false;
		}
		if ( helpPage == 0 ) {
			helpwin_spr[(int)HELPOBJ_.LEFTBTN].PlayAnim((int)ANIMHLP_.HelpLeftLck);
		}
		if ( helpPage == HELP_PAGE_MAX-1 ) {
			helpwin_spr[(int)HELPOBJ_.RIGHTBTN].PlayAnim((int)ANIMHLP_.HelpRightLck);
		}
	}

	/// <summary>
	/// Hides all help parts and texts, and starts the overlay fade back to the main screen.
	/// helpPage is kept.
	/// </summary>
	void HelpWindowClose()
	{
		mIsHelpWinOpen = false;
		hidecount = 1.0f;
		mOnAnimation = true;
		for ( int i = 0 ; i < (int)HELPOBJ_.MAX ; i++ ) {
			helpwin_spr[i].gameObject.active = false;
		}
		for ( int i = 0 ; i < (int)HELPTEXT_.MAX ; i++ ) {
			helpwintext[i].gameObject.active = false;
		}
	}

	/// <summary>
	/// Per-frame help input. The close rect matches CLOSEBTN's position. Left and top are tested
	/// only after page 0, right only before the last page, and jump buttons only on page 0. Each
	/// tap changes helpPage, calls HelpWindowUpdate, and resets the touch state.
	/// </summary>
	void helpwindowfunc()
	{
		Rect temp = calctouchoffset(new Rect(760,16,92,52));
		if ( mUITouch.isClickRect(temp) ) {
			if ( mUITouch.isActiveRect(temp) == false ) {
				SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_windowclose);
				HelpWindowClose();
				mUITouch.ResetState();
		
			}
			else {
				helpwin_spr[(int)HELPOBJ_.CLOSEBTN].PlayAnim((int)ANIMHLP_.HelpCloseOn);		
			}
		}
		else {
			helpwin_spr[(int)HELPOBJ_.CLOSEBTN].PlayAnim((int)ANIMHLP_.HelpCloseOff);		
		}
		// Left steps back one page, and top jumps to page 0. Both re-lock the left and top buttons
		// when page 0 is reached.
		if ( helpPage > 0 ) {
			temp = calctouchoffset(new Rect(108,574,132,48));
			if ( mUITouch.isClickRect(temp) ) {
				if ( mUITouch.isActiveRect(temp) == false ) {
					SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_pagechange);
					helpPage--;
					HelpWindowUpdate();
					if ( helpPage == 0 ) {
						helpwin_spr[(int)HELPOBJ_.LEFTBTN].PlayAnim((int)ANIMHLP_.HelpLeftLck);
						helpwin_spr[(int)HELPOBJ_.TOPBTN].PlayAnim(isJP ? (int)ANIMHLP_.HelpTopLck : (int)ANIMHLP_.HelpTopLckE);
					}
					else {
						helpwin_spr[(int)HELPOBJ_.LEFTBTN].PlayAnim((int)ANIMHLP_.HelpLeftOff);
					}
					mUITouch.ResetState();
				}
				else {
					helpwin_spr[(int)HELPOBJ_.LEFTBTN].PlayAnim((int)ANIMHLP_.HelpLeftOn);
				}
			}
			else {
				helpwin_spr[(int)HELPOBJ_.LEFTBTN].PlayAnim((int)ANIMHLP_.HelpLeftOff);
			}
			temp = calctouchoffset(new Rect(604,16,140,52));
			if ( mUITouch.isClickRect(temp) ) {
				if ( mUITouch.isActiveRect(temp) == false ) {
					SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_execute);
					helpPage = 0;
					HelpWindowUpdate();
					helpwin_spr[(int)HELPOBJ_.LEFTBTN].PlayAnim((int)ANIMHLP_.HelpLeftLck);
					helpwin_spr[(int)HELPOBJ_.TOPBTN].PlayAnim(isJP ? (int)ANIMHLP_.HelpTopLck : (int)ANIMHLP_.HelpTopLckE);
					mUITouch.ResetState();
				}
				else {
					helpwin_spr[(int)HELPOBJ_.TOPBTN].PlayAnim(isJP ? (int)ANIMHLP_.HelpTopOn : (int)ANIMHLP_.HelpTopOnE);
				}
			}
			else {
				if ( helpPage == 0 ) {
					helpwin_spr[(int)HELPOBJ_.TOPBTN].PlayAnim(isJP ? (int)ANIMHLP_.HelpTopLck : (int)ANIMHLP_.HelpTopLckE);
				}
				else {
					helpwin_spr[(int)HELPOBJ_.TOPBTN].PlayAnim(isJP ? (int)ANIMHLP_.HelpTopOff : (int)ANIMHLP_.HelpTopOffE);
				}
			}
		}
		// Right steps forward. On reaching page 3 the right arrow switches to its locked frame.
		if ( helpPage < HELP_PAGE_MAX-1 ) {
			temp = calctouchoffset(new Rect(720,574,132,48));
			if ( mUITouch.isClickRect(temp) ) {
				if ( mUITouch.isActiveRect(temp) == false ) {
					SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_pagechange);
					helpPage++;
					HelpWindowUpdate();
					if ( helpPage == HELP_PAGE_MAX-1 ) {
						helpwin_spr[(int)HELPOBJ_.RIGHTBTN].PlayAnim((int)ANIMHLP_.HelpRightLck);
					}
					else {
						helpwin_spr[(int)HELPOBJ_.RIGHTBTN].PlayAnim((int)ANIMHLP_.HelpRightOff);
					}
					mUITouch.ResetState();
				}
				else {
					helpwin_spr[(int)HELPOBJ_.RIGHTBTN].PlayAnim((int)ANIMHLP_.HelpRightOn);
				}
			}
			else {
				helpwin_spr[(int)HELPOBJ_.RIGHTBTN].PlayAnim((int)ANIMHLP_.HelpRightOff);
			}
		}
		// While pressed, a jump button's title moves 2 units right and down; otherwise it goes
		// back to its rest position.
		if ( helpPage == 0 ) {
			for ( int i = 0 ; i < jumppage.Length ; i++ ) {
				temp = calctouchoffset(new Rect(hwinx[i+(int)HELPOBJ_.PAGEBTN2],hwiny[i+(int)HELPOBJ_.PAGEBTN2],366,92));
				if ( mUITouch.isClickRect(temp) ) {
					if ( mUITouch.isActiveRect(temp) == false ) {
						SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_execute);
						helpPage = (ushort)(jumppage[i]);
						helpwin_spr[i+(int)HELPOBJ_.PAGEBTN2].PlayAnim((int)ANIMHLP_.HelpPlateOff);
						HelpWindowUpdate();
						mUITouch.ResetState();
					}
					else {
						helpwin_spr[i+(int)HELPOBJ_.PAGEBTN2].PlayAnim((int)ANIMHLP_.HelpPlateOn);
						helpwintext[i + (int)HELPTEXT_.BTN2TITLE].transform.position = calcoffset(new Vector3(hwinx[i+(int)HELPOBJ_.PAGEBTN2]+183+2,hwiny[i+(int)HELPOBJ_.PAGEBTN2]+33-8+2+langtextofsy,floating_distance-0.06f));
					}
				}
				else {
					helpwin_spr[i+(int)HELPOBJ_.PAGEBTN2].PlayAnim((int)ANIMHLP_.HelpPlateOff);
					helpwintext[i + (int)HELPTEXT_.BTN2TITLE].transform.position = calcoffset(new Vector3(hwinx[i+(int)HELPOBJ_.PAGEBTN2]+183,hwiny[i+(int)HELPOBJ_.PAGEBTN2]+33-8+langtextofsy,floating_distance-0.06f));
				}
			}
		}
	}

	/// <summary>
	/// Opens the search window with only a Cancel button. makemessagewin2 sets MESS_CANCEL2 and
	/// this overrides it with SEARCH, but Update sends both to messagewinfunc2. Opening the peer
	/// and zeroing commstep starts the exchange state machine.
	/// </summary>
	void makesearchwin()
	{
		makemessagewin2("[#FAFFFF]"+MENU_SYSTEM_.GetMessage(267),"[#FAFFFF]"+MENU_SYSTEM_.GetMessage(268),false);
		isMainScreen = false;
		winKind = WinKind_.SEARCH;
		hidecount = 1.0f;
		mOnAnimation = true;
		CommRaw.GameKitControl.CommOpenPeer();
		commstep = 0;
	}

	/// <summary>
	/// Merges receiveData into the 99-slot friend list and grants rewards, then sets mExitFlg so
	/// Update fades to the result scene. A record with an empty or null uniqueID changes nothing
	/// and does not exit. friendnum is read before the merge so that gaining a first friend can be
	/// detected at the end.
	/// </summary>
	void receivedataupdate()
	{
		int friendnum = MiscParam.GetMiscParam.GetFriendNum();
		MiscParam.GetMiscParam.lastfriendexchangecount = 0;
		if ( receiveData.uniqueID != string.Empty && receiveData.uniqueID != null ) {

			oldesperpoint = -1;
			bool isOK = false;
			// Matching is by uniqueID, which the sender fills from its device id in Start. Setting
			// i to 99 ends the loop after the first match.
			for ( int i = 0 ; i < 99 ; i++ ) {
				if ( MiscParam.GetMiscParam.friendData[i].uniqueID == receiveData.uniqueID ) {
					MiscParam.GetMiscParam.friendData[i].name = receiveData.name;
					MiscParam.GetMiscParam.friendData[i].isTwitter = receiveData.isTwitter;
					MiscParam.GetMiscParam.friendData[i].comment = receiveData.comment;
					MiscParam.GetMiscParam.friendData[i].twittername = receiveData.twittername;
					MiscParam.GetMiscParam.friendData[i].twitterID = receiveData.twitterID;
					oldesperpoint = (int)MiscParam.GetMiscParam.friendData[i].esperPoint;
					MiscParam.GetMiscParam.friendData[i].esperPoint = receiveData.esperPoint;
					if ( oldesperpoint > 141421356 || receiveData.esperPoint > 141421356 ) {
						oldesperpoint = 0;
						receiveData.esperPoint = 0;
					}
					MiscParam.GetMiscParam.friendData[i].noizeNumber = receiveData.noizeNumber;
					MiscParam.GetMiscParam.friendData[i].masterBadgeNumber = receiveData.masterBadgeNumber;
					MiscParam.GetMiscParam.friendData[i].itemNumber = receiveData.itemNumber;
					MiscParam.GetMiscParam.friendData[i].timeAttack = receiveData.timeAttack;
					MiscParam.GetMiscParam.friendData[i].equipDeck = receiveData.equipDeck;
					MiscParam.GetMiscParam.friendData[i].badgeCoverNum = receiveData.badgeCoverNum;
					MiscParam.GetMiscParam.friendData[i].charID = receiveData.charID;
					for ( int j = 0 ; j < 6 ; j++ ) {
						MiscParam.GetMiscParam.friendData[i].badgeID[j] = receiveData.badgeID[j];
						MiscParam.GetMiscParam.friendData[i].badgeLV[j] = receiveData.badgeLV[j];
						MiscParam.GetMiscParam.friendData[i].badgeSub[j] = receiveData.badgeSub[j];
						MiscParam.GetMiscParam.friendData[i].bpScale[j] = receiveData.bpScale[j];
					}
					// Exchange count for a known friend, capped at 99999. The capped value is
					// copied back into receiveData and lastfriendexchangecount.
					MiscParam.GetMiscParam.friendData[i].exchangeCount++;
					if ( MiscParam.GetMiscParam.friendData[i].exchangeCount >= 99999 ) {
						MiscParam.GetMiscParam.friendData[i].exchangeCount = 99999;
					}
					receiveData.exchangeCount = MiscParam.GetMiscParam.friendData[i].exchangeCount;
					MiscParam.GetMiscParam.lastfriendexchangecount = receiveData.exchangeCount;
					MiscParam.GetMiscParam.friendData[i].ExchangeDateSet();
					isOK = true;
					MiscParam.GetMiscParam.nowfriendid = i;
					i = 99;
				}
			}
			if ( isOK == false ) {
				// Gives the first empty slot, or frees the oldest erasable one. When it returns
				// -1, nowfriendid is -1 and the record is not stored.
				int emptyarea = GetEmptyFriendArea();
				MiscParam.GetMiscParam.nowfriendid = emptyarea;
				if ( emptyarea != -1 ) {
					MiscParam.GetMiscParam.friendData[emptyarea].uniqueID = receiveData.uniqueID;
					MiscParam.GetMiscParam.friendData[emptyarea].name = receiveData.name;
					MiscParam.GetMiscParam.friendData[emptyarea].isTwitter = receiveData.isTwitter;
					MiscParam.GetMiscParam.friendData[emptyarea].comment = receiveData.comment;
					MiscParam.GetMiscParam.friendData[emptyarea].twittername = receiveData.twittername;
					MiscParam.GetMiscParam.friendData[emptyarea].twitterID = receiveData.twitterID;
					MiscParam.GetMiscParam.friendData[emptyarea].esperPoint = receiveData.esperPoint;
					if(receiveData.esperPoint > 141421356){
						receiveData.esperPoint = 0;
					}
					MiscParam.GetMiscParam.friendData[emptyarea].noizeNumber = receiveData.noizeNumber;
					MiscParam.GetMiscParam.friendData[emptyarea].masterBadgeNumber = receiveData.masterBadgeNumber;
					MiscParam.GetMiscParam.friendData[emptyarea].itemNumber = receiveData.itemNumber;
					MiscParam.GetMiscParam.friendData[emptyarea].timeAttack = receiveData.timeAttack;
					MiscParam.GetMiscParam.friendData[emptyarea].equipDeck = receiveData.equipDeck;
					MiscParam.GetMiscParam.friendData[emptyarea].badgeCoverNum = receiveData.badgeCoverNum;
					MiscParam.GetMiscParam.friendData[emptyarea].charID = receiveData.charID;
					for ( int j = 0 ; j < 6 ; j++ ) {
						MiscParam.GetMiscParam.friendData[emptyarea].badgeID[j] = receiveData.badgeID[j];
						MiscParam.GetMiscParam.friendData[emptyarea].badgeLV[j] = receiveData.badgeLV[j];
						MiscParam.GetMiscParam.friendData[emptyarea].badgeSub[j] = receiveData.badgeSub[j];
						MiscParam.GetMiscParam.friendData[emptyarea].bpScale[j] = receiveData.bpScale[j];
					}
					MiscParam.GetMiscParam.friendData[emptyarea].exchangeCount = 1;
					receiveData.exchangeCount = 1;
					MiscParam.GetMiscParam.lastfriendexchangecount = 1;
					if ( receiveData.isTwitter ) {
						// A newly added Twitter friend triggers UITextControl.RequestTwitterOne
						// for the new slot.
						UITextControl.RequestTwitterOne(emptyarea);
					}
					MiscParam.GetMiscParam.friendData[emptyarea].ExchangeDateSet();
				}
				else {
					// No slot could be freed. An OK message is shown and winKind becomes COMPLETE
					// so the next tap exits; rewards below are still granted.
					makemessagewin(MENU_SYSTEM_.GetMessage(297),MENU_SYSTEM_.GetMessage(298),true);
					winKind = WinKind_.COMPLETE;
				}
			}
			// Brave gain is the difference in reward between the new and old rank buckets, with a
			// minimum of the lowest table entry (1). Example: a friend going from 2500 points
			// (bucket 2, 4) to 12000 (bucket 0, 6) gives 2; a new friend with 12000 gives 6; no
			// rank change gives 1.
			int getbrave = getbravenum[(int)GetApp_EspRank(receiveData.esperPoint)];
			if ( oldesperpoint >= 0 ) {
				getbrave -= getbravenum[(int)GetApp_EspRank((uint)oldesperpoint)];
			}
			if ( getbrave < getbravenum[(int)GetApp_EspRank(0)] ) getbrave = getbravenum[(int)GetApp_EspRank(0)];
			// Brave is capped at 999 for the player and, when Partner is nonzero, for
			// PartnerArray[Partner - 1].
			PlayerParam.GetPlayerParam.Neku.Brave += (ushort)getbrave;
			if ( PlayerParam.GetPlayerParam.Neku.Brave > 999) {
				PlayerParam.GetPlayerParam.Neku.Brave = 999;
			}
			if ( (int)PlayerParam.GetPlayerParam.Neku.Partner != 0 ) {
				PlayerParam.GetPlayerParam.Partner.PartnerArray[(int)PlayerParam.GetPlayerParam.Neku.Partner-1].Brave += (ushort)getbrave;
				if ( PlayerParam.GetPlayerParam.Partner.PartnerArray[(int)PlayerParam.GetPlayerParam.Neku.Partner-1].Brave > 999) {
					PlayerParam.GetPlayerParam.Partner.PartnerArray[(int)PlayerParam.GetPlayerParam.Neku.Partner-1].Brave = 999;
				}
			}
			// Same difference rule with getBPnum: 2500 → 12000 gives 100 - 60 = 40, and the
			// minimum is 5. The result goes to getbadgepoint and is not added here.
			int getbp = getBPnum[(int)GetApp_EspRank(receiveData.esperPoint)];
			if ( oldesperpoint >= 0 ) {
				getbp -= getBPnum[(int)GetApp_EspRank((uint)oldesperpoint)];
			}
			if ( getbp < getBPnum[(int)GetApp_EspRank(0)] ) getbp = getBPnum[(int)GetApp_EspRank(0)];
			MiscParam.GetMiscParam.getbadgepoint = getbp;
			if ( receiveData.isTwitter ) {
				MiscParam.GetMiscParam.lastfriendname = receiveData.twittername;
			}
			else {
				MiscParam.GetMiscParam.lastfriendname = receiveData.name;
			}
			// Set only when the list was empty before this exchange and holds a friend after it.
			if ( friendnum == 0 && MiscParam.GetMiscParam.GetFriendNum() > 0 ) {
				MiscParam.GetMiscParam.IsFriendTweetView = true;
			}
			mExitFlg = true;
		}
	}

	/// <summary>
	/// Returns 0..10 for the rank name, which Start shows as message 135 plus this value. Each
	/// threshold band maps to its own index: 2500 gives 4, and anything under 100 gives 10. Points
	/// above 141421356 fail the first test and land on 1.
	/// </summary>
	ushort Get_EspRankName(uint espPoint) {
		ushort newanim = new ushort();

		if((espPoint >= 10000) && (espPoint <= 141421356))
		{
			newanim = 0;
		}
		else if(espPoint >= 7000)
		{
			newanim = 1;
		}
		else if(espPoint >= 5000)
		{
			newanim = 2;
		}
		else if(espPoint >= 3000)
		{
			newanim = 3;
		}
		else if(espPoint >= 2000)
		{
			newanim = 4;
		}
		else if(espPoint >= 1000)
		{
			newanim = 5;
		}
		else if(espPoint >= 500)
		{
			newanim = 6;
		}
		else if(espPoint >= 300)
		{
			newanim = 7;
		}
		else if(espPoint >= 200)
		{
			newanim = 8;
		}
		else if(espPoint >= 100)
		{
			newanim = 9;
		}
		else
		{
			newanim = 10;
		}

		return newanim;
	}

	/// <summary>
	/// Collapses points into the six reward and icon buckets: 10000 up to 141421356 → 0; 3000–9999
	/// → 1; 1000–2999 → 2; 300–999 → 3; 200–299 → 4; below 200 → 5. Values above 141421356 also
	/// give 1. The bucket indexes getbravenum, getBPnum and rankchar.
	/// </summary>
	ushort GetApp_EspRank(uint espPoint) {
		ushort newanim = new ushort();

		if((espPoint >= 10000) && (espPoint <= 141421356))
		{
			newanim = 0;
		}
		else if(espPoint >= 7000)
		{
			newanim = 1;
		}
		else if(espPoint >= 5000)
		{
			newanim = 1;
		}
		else if(espPoint >= 3000)
		{
			newanim = 1;
		}
		else if(espPoint >= 2000)
		{
			newanim = 2;
		}
		else if(espPoint >= 1000)
		{
			newanim = 2;
		}
		else if(espPoint >= 500)
		{
			newanim = 3;
		}
		else if(espPoint >= 300)
		{
			newanim = 3;
		}
		else if(espPoint >= 200)
		{
			newanim = 4;
		}
		else if(espPoint >= 100)
		{
			newanim = 5;
		}
		else
		{
			newanim = 5;
		}

		return newanim;
	}

	/// <summary>
	/// Bucket 0..5 for the points row icon: 10000 up to 141421356 → 0, then 5000, 3000, 2000 and
	/// 1000 thresholds, below 1000 → 5.
	/// </summary>
	ushort GetApp_EspPoint(uint espPoint) {
		ushort newanim = new ushort();

		if((espPoint >= 10000) && (espPoint <= 141421356))
		{
			newanim = 0;
		}
		else if(espPoint >= 5000)
		{
			newanim = 1;
		}
		else if(espPoint >= 3000)
		{
			newanim = 2;
		}
		else if(espPoint >= 2000)
		{
			newanim = 3;
		}
		else if(espPoint >= 1000)
		{
			newanim = 4;
		}
		else
		{
			newanim = 5;
		}

		return newanim;
	}

	/// <summary>
	/// Formats noise as a percent of 96 with one decimal. 50 gives 520.8 per mille, printed "52.0";
	/// 96 gives "100.0". The decimal digit is the per-mille value's last whole digit, not a rounded
	/// value.
	/// </summary>
	string GetPer_NoizeReport(uint noizeNum)
	{
		float calc = noizeNum * 1000f / 96f;

		string ret = ((int)(calc / 10)) + "." + ((int)(calc % 10)).ToString("0");

		return ret;
	}

	/// <summary>
	/// Bucket for a per-mille value: 1000 → 0, then 800, 600, 400 and 200 thresholds, below 200 →
	/// 5. The master-badge and item versions below use the same cut points.
	/// </summary>
	ushort GetApp_NoizeReport(uint noizePer)
	{
		ushort newanim = new ushort();

		if(noizePer >= 1000)
		{
			newanim = 0;
		}
		else if(noizePer >= 800)
		{
			newanim = 1;
		}
		else if(noizePer >= 600)
		{
			newanim = 2;
		}
		else if(noizePer >= 400)
		{
			newanim = 3;
		}
		else if(noizePer >= 200)
		{
			newanim = 4;
		}
		else
		{
			newanim = 5;
		}

		return newanim;
	}

	/// <summary>
	/// Percent of 304 with one decimal. The division runs in integer arithmetic before the float
	/// conversion, so 100 gives 328 per mille and "32.8".
	/// </summary>
	string GetPer_MasterBadge(uint mstBdgNum)
	{
		float calc = mstBdgNum * 1000 / 304;

		string ret = ((int)(calc / 10)) + "." + ((int)(calc % 10)).ToString("0");

		return ret;
	}

	ushort GetApp_MasterBadge(uint mstBdgPer)
	{
		ushort newanim = new ushort();

		if(mstBdgPer >= 1000)
		{
			newanim = 0;
		}
		else if(mstBdgPer >= 800)
		{
			newanim = 1;
		}
		else if(mstBdgPer >= 600)
		{
			newanim = 2;
		}
		else if(mstBdgPer >= 400)
		{
			newanim = 3;
		}
		else if(mstBdgPer >= 200)
		{
			newanim = 4;
		}
		else
		{
			newanim = 5;
		}

		return newanim;
	}

	/// <summary>
	/// Percent of GetItemMaxOriginal with one decimal, by the same formatting. If that maximum were
	/// 500, 250 items would give 500 per mille and "50.0".
	/// </summary>
	string GetPer_ItemData(uint itemNum)
	{
		float calc = (long)(itemNum * 1000) / Item.ItemParam.GetItemMaxOriginal();

		string ret = ((int)(calc / 10)) + "." + ((int)(calc % 10)).ToString("0");

		return ret;
	}

	ushort GetApp_ItemData(uint itemNumPer) {
		ushort newanim = new ushort();

		if(itemNumPer >= 1000)
		{
			newanim = 0;
		}
		else if(itemNumPer >= 800)
		{
			newanim = 1;
		}
		else if(itemNumPer >= 600)
		{
			newanim = 2;
		}
		else if(itemNumPer >= 400)
		{
			newanim = 3;
		}
		else if(itemNumPer >= 200)
		{
			newanim = 4;
		}
		else
		{
			newanim = 5;
		}
		
		return newanim;
	}

	/// <summary>
	/// Splits the value into three fields "a:bb:cc": a = value / 3600, bb = (value % 3600) / 60,
	/// and cc = the remainder scaled from 0..59 to 0..98. 70800 prints "19:40:00". Values of 360000
	/// or more print "99:59:99".
	/// </summary>
	string GetNum_timeAttack(uint timeAttack)
	{
		uint hour;
		uint min;
		uint sec;
		uint temp = (uint)timeAttack;
		if (temp >= 360000) {
			hour = 99 ;
			min = 59 ;
			sec = 99 ;
		}
		else {
			hour = temp / 3600 ;
			temp = temp % 3600 ;
			min =  (uint)temp / 60 ;
			temp = temp % 60 ;
			sec =  temp*100/60 ;
		}
		if ( hour > 99 ) {
			hour = 99;
		}

		string ret = hour.ToString() + ":" + min.ToString("00") + ":" + sec.ToString("00");
		
		return ret;
	}

	/// <summary>
	/// Rate = time / 70800, bucketed at 1, 1.25, 1.5, 1.75 and 2 into 0..5. Zero returns -1, and
	/// Start then shows message 27 and hides the icon.
	/// </summary>
	short GetApp_timeAttack(uint timeAttack)
	{
		if ( timeAttack == 0 ) {
			return -1;
		}
		short newanim;
		
		float calc = (uint)timeAttack;
		float timeatmax = (float)FINALTIMEATTACK_ENEMYTYME;
		float attack_rate = calc / (float)(timeatmax);

		if(attack_rate < 1)
		{
			newanim = 0;
		}
		else if(attack_rate < 1.25)
		{
			newanim = 1;
		}
		else if(attack_rate < 1.5)
		{
			newanim = 2;
		}
		else if(attack_rate < 1.75)
		{
			newanim = 3;
		}
		else if(attack_rate < 2.0F)
		{
			newanim = 4;
		}
		else
		{
			newanim = 5;
		}
		
		return newanim;
	}

	/// <summary>
	/// Returns the first slot with an empty uniqueID, without deleting anything. Otherwise it picks
	/// the erasable slot (notEraseFlag false) with the smallest exchangeDate, breaking ties by
	/// smaller exchangeTime, deletes it and returns its index. It returns -1 when no slot
	/// qualifies. An empty slot found later in the scan still wins over an older candidate seen
	/// earlier.
	/// </summary>
	int GetEmptyFriendArea()
	{
		uint oldsttime = 99999999;
		uint oldstangle = 90000;
		int oldfriendid = -1;
		MiscParam.ExchangeData[] mpFriendData = MiscParam.GetMiscParam.friendData;
		for ( int i = 0 ; i < 99 ; i++ ) {
			// 初めて追加される場合はそのまま使用　v2.21
			if ( mpFriendData[i].uniqueID == string.Empty ) {
				return i;
			}
			// 前までにfriendIDを固定した人以外を候補選定 v2.21
			if ( mpFriendData[i].notEraseFlag == false ) {
				if ( mpFriendData[i].exchangeDate < oldsttime ) {
					oldsttime = mpFriendData[i].exchangeDate;
					oldstangle = mpFriendData[i].exchangeTime;
					oldfriendid = i;
				}
				else if ( mpFriendData[i].exchangeDate == oldsttime ) {
					if ( mpFriendData[i].exchangeTime < oldstangle ) {
						oldstangle = mpFriendData[i].exchangeTime;
						oldfriendid = i;
					}
				}
			}
		}
		
		if ( oldfriendid != -1 ) {
			mpFriendData[oldfriendid].Delete();
		}

		return oldfriendid;
	}

	/// <summary>
	/// Opens the profile edit window over a dim overlay: window, eight buttons (TWEETIN kept
	/// hidden), title texts, the name and comment in native fonts, the character and the Twitter
	/// icon. inputstr is seeded from the saved account and comment, and edits stay there until OK.
	/// </summary>
	void makeconfigwin()
	{
		window_spr.PlayAnim((isJP ? (int)ANIM_.Win01 : (int)ANIM_.Win01E));
		window_spr.transform.position = calcoffset(new Vector3(96,8,floating_distance - 0.1f));
		window_spr.Hide(false);
		for ( int i = 0 ; i < WINDOWSPRNUM ; i++ ) {
			windowbtn_spr[i].transform.position = calcoffset(new Vector3((float)CBtnX[i],(float)CBtnY[i],floating_distance - 0.2f));
			windowbtn_spr[i].PlayAnim(isJP ? CBtnOff[i] : CBtnOffE[i]);
			windowbtn_spr[i].Hide(false);
			if ( i == (int)CBTN.TWEETIN ) {
				windowbtn_spr[i].Hide(true);
			}
		}
		tweticon_spr.transform.position = calcoffset(new Vector3(126,94,floating_distance - 0.2f));
		isTwitterAccount = MiscParam.GetMiscParam.IsUseTwitter;
		windowtext[0].Text = "[#FAFFFF]"+MENU_SYSTEM_.GetMessage(273);
		windowtext[0].transform.position = calcoffset(new Vector3(126,24+langtextofsy+38,floating_distance - 0.2f));
		windowtext[0].Hide(false);
		windowtext[1].Text = "[#FAFFFF]"+MENU_SYSTEM_.GetMessage(274);
		windowtext[1].transform.position = calcoffset(new Vector3(176,78+langtextofsy,floating_distance - 0.2f));
		windowtext[1].Hide(true);
		isMainScreen = false;
		winKind = WinKind_.CONFIG;
		hidecount = 1.0f;
		mOnAnimation = true;
		inputstr[0] = MiscParam.GetMiscParam.MyAccount;
		inputstr[1] = MiscParam.GetMiscParam.MyComment;
		// The name area is narrowed to 428 for the window; detailreset later restores the
		// main-screen width of 532.
		TestFontSprite.iOSFontSetAreaUI(connect_text[0],428,256,isiPad);
		TestFontSprite.iOSFontSetAutoLF(connect_text[0],false);
		TestFontSprite.iOSFontSetAlignCenter(connect_text[0],false);
		if ( MiscParam.GetMiscParam.IsUseTwitter ) {
			authtwittername = MiscParam.GetMiscParam.MyTwitterName;
			authcomment = MiscParam.GetMiscParam.MyComment;
			TestFontSprite.iOSFontPrintForUI(connect_text[0],MiscParam.GetMiscParam.MyTwitterName,new Vector3(124,178,floating_distance - 0.2f),Color.black);
		}
		else {
			TestFontSprite.iOSFontPrintForUI(connect_text[0],MiscParam.GetMiscParam.MyAccount,new Vector3(124,178,floating_distance - 0.2f),Color.black);
		}
		TestFontSprite.iOSFontSetAreaUI(connect_text[1],460,134,isiPad);
		TestFontSprite.iOSFontSetAutoLF(connect_text[1],true);
		TestFontSprite.iOSFontSetAlignCenter(connect_text[1],false);
		TestFontSprite.iOSFontPrintForUI(connect_text[1],MiscParam.GetMiscParam.MyComment,new Vector3(124,284,floating_distance - 0.2f),Color.black);
		chara_spr.transform.position = calcoffset(new Vector3(charawinposx,charawinposy,floating_distance - 0.2f));
		chara_spr.Hide(false);
		tweticon_spr.Hide((MiscParam.GetMiscParam.IsUseTwitter == false));
	}

	/// <summary>
	/// Single-button message window. The button is OK or Cancel by isOK, and winKind becomes
	/// MESS_OK or MESS_CANCEL, both handled by messagewinfunc. makemessagewin2 differs only in
	/// using the *2 kinds, handled by messagewinfunc2, and in zeroing timeouttime.
	/// </summary>
	void makemessagewin(string titlemessage, string imessage, bool isOK)
	{
		window_spr.PlayAnim((int)ANIM_.Win04);
		window_spr.transform.position = calcoffset(new Vector3(158,180,floating_distance - 0.1f));
		window_spr.Hide(false);
		windowbtn_spr[(int)CBTN.CLOSE].transform.position = calcoffset(new Vector3(350,378,floating_distance - 0.2f));
		windowbtn_spr[(int)CBTN.CLOSE].Hide(false);
		mesisOK = isOK;
		if ( isOK ) {
			windowbtn_spr[(int)CBTN.CLOSE].PlayAnim(isJP ? (int)ANIM_.WinOkOff : (int)ANIM_.WinOkOffE);
			winKind = WinKind_.MESS_OK;
		}
		else {
			windowbtn_spr[(int)CBTN.CLOSE].PlayAnim(isJP ? (int)ANIM_.WinCancelOff : (int)ANIM_.WinCancelOffE);
			winKind = WinKind_.MESS_CANCEL;
		}
		windowtext[0].Text = "[#FAFFFF]"+titlemessage;
		windowtext[0].transform.position = calcoffset(new Vector3(188,196+langtextofsy,floating_distance - 0.2f));
		windowtext[0].Hide(false);
		windowtext[1].Text = "[#1C1C1C]"+imessage;
		// A body containing a newline is moved 14 units higher (272 instead of 286) so two lines
		// stay centered.
		if ( windowtext[1].Text.Length != windowtext[1].Text.Replace("\n",string.Empty).Length ) {
			windowtext[1].transform.position = calcoffset(new Vector3(214,272+langtextofsy,floating_distance - 0.2f));
		}
		else {
			windowtext[1].transform.position = calcoffset(new Vector3(214,286+langtextofsy,floating_distance - 0.2f));
		}
		windowtext[1].Hide(false);
	}

	void makemessagewin2(string titlemessage, string imessage, bool isOK)
	{
		window_spr.PlayAnim((int)ANIM_.Win04);
		window_spr.transform.position = calcoffset(new Vector3(158,180,floating_distance - 0.1f));
		window_spr.Hide(false);
		windowbtn_spr[(int)CBTN.CLOSE].transform.position = calcoffset(new Vector3(350,378,floating_distance - 0.2f));
		windowbtn_spr[(int)CBTN.CLOSE].Hide(false);
		mesisOK = isOK;
		if ( isOK ) {
			windowbtn_spr[(int)CBTN.CLOSE].PlayAnim(isJP ? (int)ANIM_.WinOkOff : (int)ANIM_.WinOkOffE);
			winKind = WinKind_.MESS_OK2;
		}
		else {
			windowbtn_spr[(int)CBTN.CLOSE].PlayAnim(isJP ? (int)ANIM_.WinCancelOff : (int)ANIM_.WinCancelOffE);
			winKind = WinKind_.MESS_CANCEL2;
		}
		windowtext[0].Text = "[#FAFFFF]"+titlemessage;
		windowtext[0].transform.position = calcoffset(new Vector3(188,196+langtextofsy,floating_distance - 0.2f));
		windowtext[0].Hide(false);
		windowtext[1].Text = "[#1C1C1C]"+imessage;
		if ( windowtext[1].Text.Length != windowtext[1].Text.Replace("\n",string.Empty).Length ) {
			windowtext[1].transform.position = calcoffset(new Vector3(214,272+langtextofsy,floating_distance - 0.2f));
		}
		else {
			windowtext[1].transform.position = calcoffset(new Vector3(214,286+langtextofsy,floating_distance - 0.2f));
		}
		windowtext[1].Hide(false);
		timeouttime = 0.0f;
	}

	/// <summary>
	/// Builds a second window from its own prefab instance at window2_distance, in front of the
	/// first, and starts the 30 s WAITGET countdown. The overlay offset of -0.95 in z stays until
	/// geterrfunc resets it, and window_spr2 is destroyed there too.
	/// </summary>
	void makemessagewin3()
	{
		window_spr2 = PackedSprite.Instantiate(PackedSprite.LoadFromResource("prefabs/UI/UI_Mingle/UI_Mingle")) as PackedSprite;
		window_spr2.CalcCamera = CalcCamera.GetCamera;
		window_spr2.transform.position = calcoffset(new Vector3(158,180,window2_distance));
		window_spr2.PlayAnim((int)ANIM_.Win04);
		window_spr2.Hide(false);
		windowtext[0].Text = "[#FAFFFF]"+MENU_SYSTEM_.GetMessage(284);
		windowtext[0].transform.position = calcoffset(new Vector3(188,196+langtextofsy,window2_distance-0.2f));
		windowtext[0].Hide(false);
		windowtext[1].Text = "[#1C1C1C]"+MENU_SYSTEM_.GetMessage(285);
		windowtext[1].transform.position = calcoffset(new Vector3(214,286+langtextofsy,window2_distance-0.2f));
		windowtext[1].Hide(false);
		winKind = WinKind_.WAITGET;
		waitgettimeout = 30.0f;
		blackscreen_spr.SetOffset(new Vector3(0,0,-0.95f));
	}

	/// <summary>
	/// Runs when the opening fade ends. It enables input, unregisters itself so a later fade does
	/// not call it again, and prints the saved name or Twitter name and the comment at main-screen
	/// positions. isTwitterAccount ends up true only when isAuthed and IsUseTwitter are both true.
	/// </summary>
	void FadeinDelegate() {
		mMainFlg = true;
		mUITouch.ResetState();

		Global.CameraFade.RemoveFadeEndFunction(FadeinDelegate);

		if ( isAuthed && MiscParam.GetMiscParam.MyAccount == string.Empty ) {
			MiscParam.GetMiscParam.MyAccount = authaccount;
		}
		TestFontSprite.iOSFontSetAreaUI(connect_text[0],532,256,isiPad);
		TestFontSprite.iOSFontSetAutoLF(connect_text[0],false);
		TestFontSprite.iOSFontSetAlignCenter(connect_text[0],false);
		TestFontSprite.iOSFontSetAreaUI(connect_text[1],652,134,isiPad);
		TestFontSprite.iOSFontSetAutoLF(connect_text[1],true);
		TestFontSprite.iOSFontSetAlignCenter(connect_text[1],false);
		if ( MiscParam.GetMiscParam.IsUseTwitter ) {
			TestFontSprite.iOSFontPrintForUI(connect_text[0],MiscParam.GetMiscParam.MyTwitterName,new Vector3(166,360,maskeditem_distance - 0.05f),Color.black);
		}
		else {
			TestFontSprite.iOSFontPrintForUI(connect_text[0],MiscParam.GetMiscParam.MyAccount,new Vector3(166,360,maskeditem_distance - 0.05f),Color.black);
		}
		TestFontSprite.iOSFontPrintForUI(connect_text[1],MiscParam.GetMiscParam.MyComment,new Vector3(82,400,maskeditem_distance - 0.05f),Color.black);
		if ( isAuthed && MiscParam.GetMiscParam.IsUseTwitter ) {
			isTwitterAccount = true;
		}
		else {
			isTwitterAccount = false;
		}
	}
	
	/// <summary>
	/// Runs when the closing fade ends. It releases both message tables through TextTerminate, then
	/// loads UI_Top after the back button, or otherwise BattleResult with ResultType set to
	/// FriendExchange.
	/// </summary>
	void FadeOutDelegate() {
		
		TextTerminate();
		
		if(isBackbutton){
			Utility.ChangeLoadLevel("UI_Top");
		}
		else{
			MiscParam.GetMiscParam.ResultType = ResultShare.eResultType.FriendExchange;
			Utility.ChangeLoadLevel("BattleResult");
		}
		Global.CameraFade.RemoveFadeEndFunction(FadeOutDelegate);
	}

	/// <summary>
	/// Restores the main-screen text areas, text and Twitter icon after any window closes, then
	/// applies the active page through detailupdate.
	/// </summary>
	void detailreset()
	{
		TestFontSprite.iOSFontSetAreaUI(connect_text[0],532,256,isiPad);
		TestFontSprite.iOSFontSetAutoLF(connect_text[0],false);
		TestFontSprite.iOSFontSetAlignCenter(connect_text[0],false);
		TestFontSprite.iOSFontSetAreaUI(connect_text[1],652,134,isiPad);
		TestFontSprite.iOSFontSetAutoLF(connect_text[1],true);
		TestFontSprite.iOSFontSetAlignCenter(connect_text[1],false);
		if ( MiscParam.GetMiscParam.IsUseTwitter ) {
			TestFontSprite.iOSFontPrintForUI(connect_text[0],MiscParam.GetMiscParam.MyTwitterName,new Vector3(166,360,maskeditem_distance - 0.05f),Color.black);
		}
		else {
			TestFontSprite.iOSFontPrintForUI(connect_text[0],MiscParam.GetMiscParam.MyAccount,new Vector3(166,360,maskeditem_distance - 0.05f),Color.black);
		}
		TestFontSprite.iOSFontPrintForUI(connect_text[1],MiscParam.GetMiscParam.MyComment,new Vector3(82,400,maskeditem_distance - 0.05f),Color.black);
		tweticon_spr.transform.position = calcoffset(new Vector3(698,352,maskeditem_distance - 0.05f));
		tweticon_spr.Hide((MiscParam.GetMiscParam.IsUseTwitter == false));
		detailupdate();
	}

	/// <summary>
	/// Page 0 shows the comment and the character and hides the deck. Page 1 does the reverse.
	/// Every slot number plate is toggled, covered slots included, but the badge parts only for the
	/// 6 - badgecovernum uncovered slots.
	/// </summary>
	void detailupdate()
	{
		if ( mActivePage == 0 ) {
			TestFontSprite.iOSFontHide(connect_text[1],false);
			chara_spr.transform.position = calcoffset(new Vector3(charaposx,charaposy,onframe_distance+3.8f));
			chara_spr.Hide(false);
			deck_b_spr.Hide(true);
			deck_f_spr.Hide(true);
			for ( int i = 0 ; i < 6 ; i++ ) {
				badgenum_spr[i].Hide(true);
			}
			for ( int i = 0 ; i < 6 - badgecovernum ; i++ ) {
				badge_spr[i].Hide(true);
				badgelv_spr[i].Hide(true);
				badgestar_spr[i].Hide(true);
				badgelvtext[i].Hide(true);
				badgesub_spr[i].Hide(true);
				badgebp_spr[i].Hide(true);
			}
		}
		else {
			TestFontSprite.iOSFontHide(connect_text[1],true);
			chara_spr.Hide(true);
			deck_b_spr.Hide(false);
			deck_f_spr.Hide(false);
			for ( int i = 0 ; i < 6 ; i++ ) {
				badgenum_spr[i].Hide(false);
			}
			for ( int i = 0 ; i < 6 - badgecovernum ; i++ ) {
				badge_spr[i].Hide(false);
				badgelv_spr[i].Hide(false);
				badgestar_spr[i].Hide(false);
				badgelvtext[i].Hide(false);
				badgesub_spr[i].Hide(false);
				badgebp_spr[i].Hide(false);
			}
		}
	}

	/// <summary>
	/// Main-screen input: back, help, edit and exchange buttons, plus the comment/deck tab pair.
	/// Back takes effect only once because it checks mExitFlg.
	/// </summary>
	void buttonfunc()
	{
		if ( mUITouch.isClickRect(calctouchoffset(new Rect(838,4,94,62))) ) {
			if ( mUITouch.isActiveRect(calctouchoffset(new Rect(838,4,94,62))) == false ) {
				if (mExitFlg == false)
				{
					mExitFlg = true;
					isBackbutton = true;
					SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_return);
				}
				backbtnspr.PlayAnim((int)ANIM_.ComBackOff);
				mUITouch.ResetState();
			}
			else {
				backbtnspr.PlayAnim((int)ANIM_.ComBackOn);
			}
		}
		else {
			backbtnspr.PlayAnim((int)ANIM_.ComBackOff);
		}
		if ( mUITouch.isClickRect(calctouchoffset(new Rect(728,4,94,62))) ) {
			if ( mUITouch.isActiveRect(calctouchoffset(new Rect(728,4,94,62))) == false ) {
				SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_windowopen);
				HelpWindowSet();
				helpbtnspr.PlayAnim((isJP ? (int)ANIM_.ComHelpOff : (int)ANIM_.ComHelpOffE));
				mUITouch.ResetState();
			}
			else {
				helpbtnspr.PlayAnim((isJP ? (int)ANIM_.ComHelpOn : (int)ANIM_.ComHelpOnE));
			}
		}
		else {
			helpbtnspr.PlayAnim((isJP ? (int)ANIM_.ComHelpOff : (int)ANIM_.ComHelpOffE));
		}
		if ( mUITouch.isClickRect(calctouchoffset(new Rect(0,562,256,78))) ) {
			if ( mUITouch.isActiveRect(calctouchoffset(new Rect(0,562,256,78))) == false ) {
				SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_windowopen);
				makeconfigwin();
				configbtnspr.PlayAnim((isJP ? (int)ANIM_.EditOff : (int)ANIM_.EditOffE));
				mUITouch.ResetState();
			}
			else {
				configbtnspr.PlayAnim((isJP ? (int)ANIM_.EditOn : (int)ANIM_.EditOnE));
			}
		}
		else {
			configbtnspr.PlayAnim((isJP ? (int)ANIM_.EditOff : (int)ANIM_.EditOffE));
		}
		if ( mUITouch.isClickRect(calctouchoffset(new Rect(704,562,256,78))) ) {
			if ( mUITouch.isActiveRect(calctouchoffset(new Rect(704,562,256,78))) == false ) {
				SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_windowopen);
				makesearchwin();
				exchangebtnspr.PlayAnim((isJP ? (int)ANIM_.ChgOff : (int)ANIM_.ChgOffE));
				mUITouch.ResetState();
			}
			else {
				exchangebtnspr.PlayAnim((isJP ? (int)ANIM_.ChgOn : (int)ANIM_.ChgOnE));
			}
		}
		else {
			exchangebtnspr.PlayAnim((isJP ? (int)ANIM_.ChgOff : (int)ANIM_.ChgOffE));
		}
		// Both tabs reset to Off each frame, then one is turned On: the current page's tab stays
		// lit, and the other lights only while pressed. On release it switches mActivePage and
		// redraws.
		combtnspr.PlayAnim((isJP ? (int)ANIM_.CmtOff : (int)ANIM_.CmtOffE));
		deckbtnspr.PlayAnim((isJP ? (int)ANIM_.DeckOff : (int)ANIM_.DeckOffE));
		if(mActivePage == 1){
			if(mUITouch.isClickRect(calctouchoffset(new Rect(606,290,164,48)))){
				if(mUITouch.isActiveRect(calctouchoffset(new Rect(606,290,164,48))) == false){
					SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_pagechange);
					mActivePage = 0;
					mUITouch.ResetState();
					detailupdate();
				}
				combtnspr.PlayAnim((isJP ? (int)ANIM_.CmtOn : (int)ANIM_.CmtOnE));
			}
			else{
				deckbtnspr.PlayAnim((isJP ? (int)ANIM_.DeckOn : (int)ANIM_.DeckOnE));
			}
		}
		else{
			if(mUITouch.isClickRect(calctouchoffset(new Rect(782,290,164,48)))){
				if(mUITouch.isActiveRect(calctouchoffset(new Rect(782,290,164,48))) == false){
					SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_pagechange);
					mActivePage = 1;
					mUITouch.ResetState();
					detailupdate();
				}
				deckbtnspr.PlayAnim((isJP ? (int)ANIM_.DeckOn : (int)ANIM_.DeckOnE));
			}
			else{
				combtnspr.PlayAnim((isJP ? (int)ANIM_.CmtOn : (int)ANIM_.CmtOnE));
			}
		}
	}

	/// <summary>
	/// [0] is the name and [1] the comment being edited. They reach MiscParam only when OK is
	/// tapped.
	/// </summary>
	string[] inputstr = new string[2];
	/// <summary>
	/// Moves every badge column 52 layout units left.
	/// </summary>
	const int deckxofs = -52;

	/// <summary>
	/// Per-frame edit-window input over all eight buttons. On release, CLOSE and CANCEL drop the
	/// character choice by reloading charID from MiscParam, while OK commits name, comment, Twitter
	/// fields and charID. NAMEIN and COMMENTIN open the keyboard unless a Twitter account is in
	/// use. While held, the arrows step charID with auto-repeat.
	/// </summary>
	void configwinfunc()
	{
		for ( int i = 0 ; i < WINDOWSPRNUM ; i++ ) {
			if ( mUITouch.isClickRect(calctouchoffset(new Rect(CBtnX[i],CBtnY[i],CBtnW[i],CBtnH[i]))) ) {
				if ( mUITouch.isActiveRect(calctouchoffset(new Rect(CBtnX[i],CBtnY[i],CBtnW[i],CBtnH[i]))) == false ) {
					// The touch state is reset before the switch so that the returning cases also
					// leave no pending tap.
					mUITouch.ResetState();
					switch ( (CBTN)i ) {
					case CBTN.CLOSE:
					case CBTN.CANCEL:
						sendData.charID = MiscParam.GetMiscParam.charID;
						chara_spr.Delete();
						Destroy(chara_spr.gameObject);
						// The sprite is rebuilt rather than re-animated because a different charID
						// can need a different prefab (charID / FRIENDANIMMAX).
						chara_spr = PackedSprite.Instantiate(PackedSprite.LoadFromResource(charaprefabfolder + ((int)((sendData.charID)/MiscParam.FRIENDANIMMAX)+1).ToString("000"))) as PackedSprite;
						chara_spr.CalcCamera = CalcCamera.GetCamera;
						chara_spr.PlayAnim((int)((sendData.charID)%MiscParam.FRIENDANIMMAX));
						chara_spr.transform.position = calcoffset(new Vector3(charaposx,charaposy,onframe_distance+3.8f));
						chara_spr.transform.localScale = new Vector3(1.5f,1.5f,1.0f);
						chara_spr.Hide(false);
						for ( int j = 0 ; j < WINDOWSPRNUM ; j++ ) {
							windowbtn_spr[j].Hide(true);
						}
						window_spr.Hide(true);
						windowtext[0].Hide(true);
						windowtext[1].Hide(true);
						TestFontSprite.iOSFontHide(connect_text[0],true);
						TestFontSprite.iOSFontHide(connect_text[1],true);
						tweticon_spr.Hide(true);
						isMainScreen = true;
						hidecount = 1.0f;
						mOnAnimation = true;
						detailreset();
						SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_windowclose);
						return;
					case UICommuLayout.CBTN.TWEETIN:
						return;
					case CBTN.NAMEIN:
						// Twitterアカウント使用時は編集不可　v2.21
						if ( isTwitterAccount == false ) {
							keyboardstring = inputstr[0];
							keyBoard = iPhoneKeyboard.Open(keyboardstring,iPhoneKeyboardType.Default);
							mKeyboardFlg = true;
							keyMode = KEYMODE_.MNAME;
							SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_execute);
						}
						break;
					case CBTN.COMMENTIN:
						// Twitterアカウント使用時は編集不可　v2.21
						if ( isTwitterAccount == false ) {
							keyboardstring = inputstr[1];
							keyBoard = iPhoneKeyboard.Open(keyboardstring,iPhoneKeyboardType.Default);
							mKeyboardFlg = true;
							keyMode = KEYMODE_.MCOMMENT;
							SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_execute);
						}
						break;
					case CBTN.CSELL:
						repKeyKind = UICommuLayout.REPKEY.NONE;
						break;
					case CBTN.CSELR:
						repKeyKind = UICommuLayout.REPKEY.NONE;
						break;
					case CBTN.OK:
						if ( isTwitterAccount ) {
							MiscParam.GetMiscParam.MyAccount = authaccount;
							MiscParam.GetMiscParam.MyComment = authcomment;
							MiscParam.GetMiscParam.IsUseTwitter = true;
							MiscParam.GetMiscParam.MyTwitterID = authtwitterid;
							MiscParam.GetMiscParam.MyTwitterName = authtwittername;
						}
						else {
							MiscParam.GetMiscParam.MyAccount = inputstr[0];
							MiscParam.GetMiscParam.MyComment = inputstr[1];
							MiscParam.GetMiscParam.IsUseTwitter = false;
							MiscParam.GetMiscParam.MyTwitterID = string.Empty;
							MiscParam.GetMiscParam.MyTwitterName = string.Empty;
						}
						sendData.name = MiscParam.GetMiscParam.MyAccount;
						sendData.comment = MiscParam.GetMiscParam.MyComment;
						sendData.isTwitter = MiscParam.GetMiscParam.IsUseTwitter;
						sendData.twittername = MiscParam.GetMiscParam.MyTwitterName;
						sendData.twitterID = MiscParam.GetMiscParam.MyTwitterID;
						MiscParam.GetMiscParam.charID = sendData.charID;
						chara_spr.transform.position = calcoffset(new Vector3(charaposx,charaposy,onframe_distance+3.8f));
						for ( int j = 0 ; j < WINDOWSPRNUM ; j++ ) {
							windowbtn_spr[j].Hide(true);
						}
						window_spr.Hide(true);
						windowtext[0].Hide(true);
						windowtext[1].Hide(true);
						TestFontSprite.iOSFontHide(connect_text[0],true);
						TestFontSprite.iOSFontHide(connect_text[1],true);
						tweticon_spr.Hide(true);
						isMainScreen = true;
						hidecount = 1.0f;
						mOnAnimation = true;
						detailreset();
						SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_execute);
						return;
					}
					// Reached after NAMEIN, COMMENTIN and the arrows are released; their button
					// goes back to its Off frame.
					windowbtn_spr[i].PlayAnim(isJP ? CBtnOff[i] : CBtnOffE[i]);
					mUITouch.ResetState();
				}
				else {
					switch ( (CBTN)i ) {
					case CBTN.CSELL:
						// The first frame of a press steps at once, because repKeyKind is not yet
						// LEFT. After that, the short-circuit means deltaTime is subtracted only
						// while LEFT repeats. At 60 fps the second step comes about 30 frames
						// after the press, and later steps about every 5 frames.
						if (repKeyKind != UICommuLayout.REPKEY.LEFT || (repKeyKind == UICommuLayout.REPKEY.LEFT && (repeatwait -= Time.deltaTime) <= 0.0f)) {
							SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_cursor);
							// charID wraps from 0 to FRIENDCHARAIDMAX - 1, and the right arrow
							// wraps back to 0.
							if ( sendData.charID > 0 ) {
								sendData.charID--;
							}
							else {
								sendData.charID = (ushort)(MiscParam.FRIENDCHARAIDMAX-1);
							}
							chara_spr.Delete();
							Destroy(chara_spr.gameObject);
							chara_spr = PackedSprite.Instantiate(PackedSprite.LoadFromResource(charaprefabfolder + ((int)((sendData.charID)/MiscParam.FRIENDANIMMAX)+1).ToString("000"))) as PackedSprite;
							chara_spr.CalcCamera = CalcCamera.GetCamera;
							chara_spr.PlayAnim((int)((sendData.charID)%MiscParam.FRIENDANIMMAX));
							chara_spr.transform.position = calcoffset(new Vector3(charawinposx,charawinposy,floating_distance - 0.2f));
							chara_spr.transform.localScale = new Vector3(1.5f,1.5f,1.0f);
							chara_spr.Hide(false);
							if (repKeyKind != UICommuLayout.REPKEY.LEFT) {
								repKeyKind = UICommuLayout.REPKEY.LEFT;
								repeatwait = FirstRepeatCount;
							}
							else {
								repeatwait += RepeatCount;
							}
						}
						break;
					case CBTN.CSELR:
						if (repKeyKind != UICommuLayout.REPKEY.RIGHT || (repKeyKind == UICommuLayout.REPKEY.RIGHT && (repeatwait -= Time.deltaTime) <= 0.0f)) {
							SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_cursor);
							sendData.charID++;
							if ( sendData.charID >= MiscParam.FRIENDCHARAIDMAX ) {
								sendData.charID = 0;
							}
							chara_spr.Delete();
							Destroy(chara_spr.gameObject);
							chara_spr = PackedSprite.Instantiate(PackedSprite.LoadFromResource(charaprefabfolder + ((int)((sendData.charID)/MiscParam.FRIENDANIMMAX)+1).ToString("000"))) as PackedSprite;
							chara_spr.CalcCamera = CalcCamera.GetCamera;
							chara_spr.PlayAnim((int)((sendData.charID)%MiscParam.FRIENDANIMMAX));
							chara_spr.transform.position = calcoffset(new Vector3(charawinposx,charawinposy,floating_distance - 0.2f));
							chara_spr.transform.localScale = new Vector3(1.5f,1.5f,1.0f);
							chara_spr.Hide(false);
							if (repKeyKind != UICommuLayout.REPKEY.RIGHT) {
								repKeyKind = UICommuLayout.REPKEY.RIGHT;
								repeatwait = FirstRepeatCount;
							}
							else {
								repeatwait += RepeatCount;
							}
						}
						break;
					}
					// && binds tighter than ||, so the pressed frame is shown for every button
					// except name and comment. Those two are highlighted only when no Twitter
					// account is in use, which matches their disabled editing.
					if ( i != (int)CBTN.NAMEIN && i != (int)CBTN.COMMENTIN || isTwitterAccount == false ) {
						windowbtn_spr[i].PlayAnim(isJP ? CBtnOn[i] : CBtnOnE[i]);
					}
				}
			}
			else {
				// Moving off a repeating arrow clears repKeyKind, so pressing it again steps at
				// once.
				if (i == (int)UICommuLayout.CBTN.CSELL && repKeyKind == UICommuLayout.REPKEY.LEFT ||
				    i == (int)UICommuLayout.CBTN.CSELR && repKeyKind == UICommuLayout.REPKEY.RIGHT){
					repKeyKind = UICommuLayout.REPKEY.NONE;
				}
				windowbtn_spr[i].PlayAnim(isJP ? CBtnOff[i] : CBtnOffE[i]);
			}
		}
	}

	/// <summary>
	/// Handles MESS_OK and MESS_CANCEL windows. OK hides the message and reopens the edit window;
	/// Cancel returns to the main screen with the overlay fading out.
	/// </summary>
	void messagewinfunc()
	{
		if ( mUITouch.isClickRect(calctouchoffset(new Rect(350,378,260,68))) ) {
			if ( mUITouch.isActiveRect(calctouchoffset(new Rect(350,378,260,68))) == false ) {
				if ( mesisOK ) {
					window_spr.Hide(true);
					windowbtn_spr[(int)CBTN.CLOSE].Hide(true);
					windowtext[0].Hide(true);
					windowtext[1].Hide(true);
					makeconfigwin();
					SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_execute);
				}
				else {
					window_spr.Hide(true);
					windowbtn_spr[(int)CBTN.CLOSE].Hide(true);
					windowtext[0].Hide(true);
					windowtext[1].Hide(true);
					isMainScreen = true;
					mOnAnimation = true;
					hidecount = 1.0f;
					detailreset();
					SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_windowclose);
				}
				mUITouch.ResetState();
			}
			else {
				if ( mesisOK ) {
					windowbtn_spr[(int)CBTN.CLOSE].PlayAnim(isJP ? (int)ANIM_.WinOkOn : (int)ANIM_.WinOkOnE);
				}
				else {
					windowbtn_spr[(int)CBTN.CLOSE].PlayAnim(isJP ? (int)ANIM_.WinCancelOn : (int)ANIM_.WinCancelOnE);
				}
			}
		}
		else {
			if ( mesisOK ) {
				windowbtn_spr[(int)CBTN.CLOSE].PlayAnim(isJP ? (int)ANIM_.WinOkOff : (int)ANIM_.WinOkOffE);
			}
			else {
				windowbtn_spr[(int)CBTN.CLOSE].PlayAnim(isJP ? (int)ANIM_.WinCancelOff : (int)ANIM_.WinCancelOffE);
			}
		}
	}

	/// <summary>
	/// Drives the search/exchange window. The Cancel button closes the connection and returns to
	/// the main screen in every step except 3, where the data has already arrived. Then one
	/// commstep is advanced per frame, and the body text blinks.
	/// </summary>
	void messagewinfunc2()
	{
		if ( mUITouch.isClickRect(calctouchoffset(new Rect(350,378,260,68))) ) {
			if ( mUITouch.isActiveRect(calctouchoffset(new Rect(350,378,260,68))) == false && commstep != 3 ) {
				SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_windowclose);
				window_spr.Hide(true);
				windowbtn_spr[(int)CBTN.CLOSE].Hide(true);
				windowtext[0].Hide(true);
				windowtext[1].Hide(true);
				isMainScreen = true;
				mOnAnimation = true;
				hidecount = 1.0f;
				mUITouch.ResetState();
				detailreset();
				CommRaw.GameKitControl.CommClose();
			}
			else {
				if ( mesisOK ) {
					windowbtn_spr[(int)CBTN.CLOSE].PlayAnim(isJP ? (int)ANIM_.WinOkOn : (int)ANIM_.WinOkOnE);
				}
				else {
					windowbtn_spr[(int)CBTN.CLOSE].PlayAnim(isJP ? (int)ANIM_.WinCancelOn : (int)ANIM_.WinCancelOnE);
				}
			}
		}
		else {
			if ( mesisOK ) {
				windowbtn_spr[(int)CBTN.CLOSE].PlayAnim(isJP ? (int)ANIM_.WinOkOff : (int)ANIM_.WinOkOffE);
			}
			else {
				windowbtn_spr[(int)CBTN.CLOSE].PlayAnim(isJP ? (int)ANIM_.WinCancelOff : (int)ANIM_.WinCancelOffE);
			}
		}

		switch ( commstep ) {
		case 0:
			// Sends our record as soon as a peer is present. With no peer for 60 s, the connection
			// closes and the window moves to the failed step 4 with an OK-style button.
			if ( CommRaw.GameKitControl.CommCheckPeer() ) {
				CommRaw.GameKitControl.CommSendPeer(sendData);
				windowtext[0].Text = "[#FAFFFF]"+MENU_SYSTEM_.GetMessage(279);
				commstep = 1;
				retrycount = 0.0f;
				timeouttime = 0.0f;
			}
			else {
				timeouttime += Time.deltaTime;
				if ( timeouttime >= 60.0f ) {
					CommRaw.GameKitControl.CommClose();
					windowtext[0].Text = "[#FAFFFF]"+MENU_SYSTEM_.GetMessage(288);
					windowtext[1].Text = "[#1C1C1C]"+MENU_SYSTEM_.GetMessage(301);
					if ( windowtext[1].Text.Length != windowtext[1].Text.Replace("\n",string.Empty).Length ) {
						windowtext[1].transform.position = calcoffset(new Vector3(214,272+langtextofsy,floating_distance - 0.2f));
					}
					else {
						windowtext[1].transform.position = calcoffset(new Vector3(214,286+langtextofsy,floating_distance - 0.2f));
					}
					mesisOK = true;
					commstep = 4;
				}
			}
			break;
		case 1:
			// 1 means the peer's record arrived, so we confirm and wait in step 2. 2 means it
			// arrived and the peer has already confirmed, so we go straight to the countdown. -1
			// fails. -2 resends at once. Any other value resends every second, with a 30 s
			// timeout.
			int ret1 = CommRaw.GameKitControl.CommCheckFriendData();
			switch ( ret1 ) {
			case 1:
				receiveData = CommRaw.GameKitControl.CommGetExchangeData();
				CommRaw.GameKitControl.CommStateSend(true);
				commstep = 2;
				retrycount = 0.0f;
				timeouttime = 0.0f;
				break;
			case 2:
				receiveData = CommRaw.GameKitControl.CommGetExchangeData();
				CommRaw.GameKitControl.CommStateSend(true);
				waitcount = 30;
				commstep = 3;
				break;
			case -1:
				CommRaw.GameKitControl.CommClose();
				windowtext[0].Text = "[#FAFFFF]"+MENU_SYSTEM_.GetMessage(280);
				windowtext[1].Text = "[#1C1C1C]"+MENU_SYSTEM_.GetMessage(281);
				mesisOK = true;
				commstep = 4;
				break;
			case -2:
				CommRaw.GameKitControl.CommSendPeer(sendData);
				break;
			default:
				retrycount += Time.deltaTime;
				if ( retrycount >= 1.0f ) {
					retrycount = 0.0f;
					CommRaw.GameKitControl.CommSendPeer(sendData);
				}
				timeouttime += Time.deltaTime;
				if ( timeouttime >= 30.0f ) {
					CommRaw.GameKitControl.CommClose();
					windowtext[0].Text = "[#FAFFFF]"+MENU_SYSTEM_.GetMessage(280);
					windowtext[1].Text = "[#1C1C1C]"+MENU_SYSTEM_.GetMessage(281);
					mesisOK = true;
					commstep = 4;
				}
				break;
			}
			break;
		case 2:
			// Waits for the peer's confirmation (2) and re-sends our confirmation every second
			// while the result is 0. -1 or 30 s without progress fails, and other values are
			// ignored.
			int ret2 = CommRaw.GameKitControl.CommCheckFriendData();
			switch ( ret2 ) {
			case 2:
				CommRaw.GameKitControl.CommStateSend(true);
				waitcount = 30;
				commstep = 3;
				break;
			case -1:
				CommRaw.GameKitControl.CommClose();
				windowtext[0].Text = "[#FAFFFF]"+MENU_SYSTEM_.GetMessage(280);
				windowtext[1].Text = "[#1C1C1C]"+MENU_SYSTEM_.GetMessage(281);
				mesisOK = true;
				commstep = 4;
				break;
			case -2:
				CommRaw.GameKitControl.CommSendPeer(sendData);
				break;
			case 0:
				retrycount += Time.deltaTime;
				if ( retrycount >= 1.0f ) {
					retrycount = 0.0f;
					CommRaw.GameKitControl.CommStateSend(true);
				}
				timeouttime += Time.deltaTime;
				if ( timeouttime >= 30.0f ) {
					CommRaw.GameKitControl.CommClose();
					windowtext[0].Text = "[#FAFFFF]"+MENU_SYSTEM_.GetMessage(280);
					windowtext[1].Text = "[#1C1C1C]"+MENU_SYSTEM_.GetMessage(281);
					mesisOK = true;
					commstep = 4;
				}
				break;
			default:
				break;
			}
			break;
		case 3:
			// Counts 30 frames with the button hidden, confirming once more at frame 10, then
			// closes the window and connection and merges the data.
			if ( waitcount > 0 ) {
				waitcount--;
				windowbtn_spr[(int)CBTN.CLOSE].Hide(true);
				if ( waitcount == 10 ) {
					CommRaw.GameKitControl.CommStateSend(true);
				}
			}
			else {
				window_spr.Hide(true);
				windowtext[0].Hide(true);
				windowtext[1].Hide(true);
				isMainScreen = true;
				mOnAnimation = true;
				hidecount = 1.0f;
				mUITouch.ResetState();
				detailreset();
				CommRaw.GameKitControl.CommClose();
				receivedataupdate();
			}
			break;
		case 4:
			break;
		}

		// Body text is visible for 20 of every 30 frames, and only while a window is up.
		animcount++;
		if ( animcount%30 < 20 ) {
			if ( isMainScreen == false ) {
				windowtext[1].Hide(false);
			}
			else {
				windowtext[1].Hide(true);
			}
		}
		else {
			windowtext[1].Hide(true);
		}
	}

	/// <summary>
	/// Counts down the 30 s set by makemessagewin3. On expiry it shows the error window, which
	/// switches winKind to GETERR so this runs no more, and clears the Twitter link state.
	/// </summary>
	void waitgetfunc()
	{
		waitgettimeout -= Time.deltaTime;
		if ( waitgettimeout <= 0.0f ) {
			makegeterrwin(true);
			isTwitterAccount = false;
			isAuthed = false;
			tweticon_spr.Hide(true);
		}
		else {
			animcount++;
			if ( animcount%30 < 20 ) {
				if ( isMainScreen == false ) {
					windowtext[1].Hide(false);
				}
				else {
					windowtext[1].Hide(true);
				}
			}
			else {
				windowtext[1].Hide(true);
			}
		}
	}

	/// <summary>
	/// Adds an OK button in front of window_spr2 and shows message 289 when flag is true, otherwise
	/// 300. geterrfunc handles it next.
	/// </summary>
	void makegeterrwin(bool flag)
	{
		btn_spr2 = PackedSprite.Instantiate(PackedSprite.LoadFromResource("prefabs/UI/UI_Mingle/UI_Mingle")) as PackedSprite;
		btn_spr2.CalcCamera = CalcCamera.GetCamera;
		btn_spr2.transform.position = calcoffset(new Vector3(350,378,window2_distance-0.2f));
		btn_spr2.Hide(false);
		btn_spr2.PlayAnim(isJP ? (int)ANIM_.WinOkOff : (int)ANIM_.WinOkOffE);
		windowtext[0].Text = "[#FAFFFF]"+MENU_SYSTEM_.GetMessage(288);
		windowtext[0].transform.position = calcoffset(new Vector3(188,196+langtextofsy,window2_distance-0.2f));
		windowtext[0].Hide(false);
		if ( flag ) {
			windowtext[1].Text = "[#1C1C1C]"+MENU_SYSTEM_.GetMessage(289);
		}
		else {
			windowtext[1].Text = "[#1C1C1C]"+MENU_SYSTEM_.GetMessage(300);
		}
		windowtext[1].transform.position = calcoffset(new Vector3(214,286+langtextofsy,window2_distance-0.2f));
		windowtext[1].Hide(false);
		winKind = WinKind_.GETERR;
	}

	/// <summary>
	/// On OK it destroys window_spr2 and btn_spr2, restores the edit window's titles and CONFIG
	/// handling, and moves the overlay back to its normal depth.
	/// </summary>
	void geterrfunc()
	{
		Rect temp = new Rect(350,378,260,68);
		if ( mUITouch.isClickRect(calctouchoffset(temp)) ) {
			if ( mUITouch.isActiveRect(calctouchoffset(temp)) == false ) {
				SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_windowclose);
				Destroy(window_spr2.gameObject);
				Destroy(btn_spr2.gameObject);
				windowtext[0].Text = "[#FAFFFF]"+MENU_SYSTEM_.GetMessage(273);
				windowtext[0].transform.position = calcoffset(new Vector3(126,24+langtextofsy+38,floating_distance - 0.2f));
				windowtext[0].Hide(false);
				windowtext[1].Text = "[#FAFFFF]"+MENU_SYSTEM_.GetMessage(274);
				windowtext[1].transform.position = calcoffset(new Vector3(176,78+langtextofsy,floating_distance - 0.2f));
				windowtext[1].Hide(false);
				winKind = WinKind_.CONFIG;
				blackscreen_spr.SetOffset(Vector3.zero);
			}
			else {
				btn_spr2.PlayAnim(isJP ? (int)ANIM_.WinOkOn : (int)ANIM_.WinOkOnE);
			}
		}
		else {
			btn_spr2.PlayAnim(isJP ? (int)ANIM_.WinOkOff : (int)ANIM_.WinOkOffE);
		}
	}

	/// <summary>
	/// Any tap on the message button area exits through the fade; the sound plays only on the first
	/// request.
	/// </summary>
	void completewinfunc()
	{
		if (mUITouch.isClickRect(calctouchoffset(new Rect(350,378,260,68))) )
		{
			if( mUITouch.isActiveRect(calctouchoffset(new Rect(350,378,260,68))) == false)
			{
				if( mExitFlg == false )
				{
					mExitFlg = true;
					SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_return);
				}
				
				mUITouch.ResetState();
			}
		}
	}

	bool mIsHelpWinOpen = false;

	/// <summary>
	/// Input runs only after the fade-in (mMainFlg) and while no overlay fade is running. The exit
	/// check runs even without input, and it clears mMainFlg so nothing is handled during the
	/// fade-out. hidedraw runs every frame.
	/// </summary>
	void Update() {
		if ( mMainFlg ) {

			mUITouch.Update();

			if ( mOnAnimation == false ) {

				// While the keyboard is open, no screen handler runs. Done stores the text with
				// surrogate pairs removed and redraws it at the edit-window position; a keyboard
				// that closes without done just returns control.
				if ( mKeyboardFlg == false ) {
					if ( isMainScreen && mIsHelpWinOpen == false ) {
						if ( winKind == WinKind_.COMPLETE ) {
							completewinfunc();
						}
						else {
							buttonfunc();
						}
					}
					else if ( mIsHelpWinOpen ) {
						helpwindowfunc();
					}
					else {
						switch ( winKind ) {
						case WinKind_.SEARCH:
							messagewinfunc2();
							break;
						case WinKind_.COMPLETE:
							completewinfunc();
							break;
						case WinKind_.CONFIG:
							configwinfunc();
							break;
						case WinKind_.MESS_OK:
						case WinKind_.MESS_CANCEL:
							messagewinfunc();
							break;
						case WinKind_.MESS_OK2:
						case WinKind_.MESS_CANCEL2:
							messagewinfunc2();
							break;
						case WinKind_.WAITGET:
							waitgetfunc();
							break;
						case WinKind_.GETERR:
							geterrfunc();
							break;
						}
					}
				}
				else if ( keyBoard.done ) {
					switch ( keyMode ) {
					case KEYMODE_.MNAME:
						inputstr[0] = Utility.DropSurrogatePairCodes(keyBoard.text);
						TestFontSprite.iOSFontSetAreaUI(connect_text[0],428,256,isiPad);
						TestFontSprite.iOSFontSetAutoLF(connect_text[0],false);
						TestFontSprite.iOSFontSetAlignCenter(connect_text[0],false);
						TestFontSprite.iOSFontPrintForUI(connect_text[0],inputstr[0],new Vector3(124,178,floating_distance - 0.2f),Color.black);
						break;
					case KEYMODE_.MCOMMENT:
						inputstr[1] = Utility.DropSurrogatePairCodes(keyBoard.text);
						TestFontSprite.iOSFontSetAreaUI(connect_text[1],428,134,isiPad);
						TestFontSprite.iOSFontSetAutoLF(connect_text[1],true);
						TestFontSprite.iOSFontSetAlignCenter(connect_text[1],false);
						TestFontSprite.iOSFontPrintForUI(connect_text[1],inputstr[1],new Vector3(124,284,floating_distance - 0.2f),Color.black);
						break;
					default:
						break;
					}
					mKeyboardFlg = false;
					mUITouch.ResetState();
					iPhoneKeyboard.hideInput = false;
					keyMode = KEYMODE_.NONE;
				}
				else if ( keyBoard.active == false ) {
					mKeyboardFlg = false;
					mUITouch.ResetState();
				}
			}
		}
		if ( mExitFlg ) {
			Global.CameraFade.StartFade(new Color(1.0f, 1.0f, 1.0f, 1.0f), 0.2f, FadeOutDelegate);
			mExitFlg = false;
			mMainFlg = false;
		}
		hidedraw();
	}

	void TextTerminate()
	{
		MENU_SYSTEM_.Destroy ();
		MENU_HELPMESS_.Destroy ();
	}

	bool mOnAnimation = false;

	/// <summary>
	/// Fades the gray overlay. hidecount climbs by 240 * deltaTime and is capped at 8. Alpha is
	/// hidecount/8 while a window or help is open and (8 - hidecount)/8 when back on the main
	/// screen. At 60 fps, 1 → 5 → 9, clamped to 8, so the fade ends on the third frame. At 8 the
	/// overlay is hidden on the main screen, or left fully opaque otherwise, and input is
	/// unblocked.
	/// </summary>
	void hidedraw()
	{
		if ( hidecount > 8.0f ) hidecount = 8.0f;
		if ( hidecount > 0.0f ) {
			if (isMainScreen == false || mIsHelpWinOpen)
				blackscreen_spr.SetColor(new Color(0.5f,0.5f,0.5f,hidecount/8.0f));
			else
				blackscreen_spr.SetColor(new Color(0.5f,0.5f,0.5f,(8-hidecount)/8.0f));
			blackscreen_spr.Hide(false);
			if ( hidecount >= 8.0f ) {
				if ( isMainScreen && mIsHelpWinOpen == false ) {
					blackscreen_spr.Hide(true);
				}
				else {
					blackscreen_spr.SetColor(new Color(0.5f,0.5f,0.5f,1.0f));
				}
				hidecount = 0.0f;
				mOnAnimation = false;
			}
			else {
				hidecount += 240.0f*Time.deltaTime;
			}
		}
	}

	//base位置から画像位置を割り出す

	Vector3 calcoffset(Vector3 inpos) 
	{
		// Converts layout pixels (origin top-left, y down) to world coordinates centered on the
		// screen. Off iPad, (838,4) maps to x = 838 * 1.5 - 720 = 537 and y = 480 - 4 * 1.5 = 474.
		// On the iPad path the scales are 1.333 and mBaseOffsetY is 53.33.
		return new Vector3(){
			x = inpos.x * mBaseScaleW - mBasewidth/2,
			y = mBaseheight/2 - mBaseOffsetY - inpos.y * mBaseScaleH,
			z = inpos.z
		};
	}

	//タッチ位置オフセット

	Rect calctouchoffset(Rect inRect)
	{
		// On the iPad path, touch rects shrink toward the layout center (480,320): x by 900/960 =
		// 0.9375 and y by 533.33/640 = 0.8333. The back button rect (838,4,94,62) becomes about
		// (815.6, 56.7, 88.1, 51.7).
		Rect result;

		result = new Rect();
		if(mYtouchscale == 1.0f)
		{
			result.x = inRect.x;
			result.y = inRect.y;
			result.width = inRect.width;
			result.height = inRect.height;
		}
		else
		{
			//960,640までの値があたえられることを想定

			float ScaleW = 1.0F / (960.0F / 900.0F);
			float ScaleH = 1.0F / (640.0F / 533.3333333F);
			
			result.x = (inRect.x - 480) * ScaleW + 480;
			result.y = (inRect.y - 320) * ScaleH + 320;
			result.width = inRect.width * ScaleW;
			result.height = inRect.height * ScaleH;
		}

		return result;
	}

	/// <summary>
	/// Builds the whole screen once. It sets scaling and language, fills sendData from player data,
	/// creates every sprite and text (windows, help and overlay hidden), and computes the stat rows
	/// and badge slots. Then it starts the fade-in, whose callback enables input.
	/// </summary>
	void Start() {

		mUITouch.Start();

		//ビューポートから画像の場所を割り出す

		Camera cam = CalcCamera.GetCamera;
		// iPad path: width 1440 / 1.125 = 1280, both scales 1.333, and a vertical offset of (960 -
		// 853.33) / 2 = 53.33 that centers the shorter layout.
		if(CalcCamera.IsNeedIPadScreenProccess()){
			mYtouchscale = 1.125f;
			mBasewidth = 1440/mYtouchscale;
			mBaseheight = 960;
			mBaseScaleW = mBasewidth/960;	//1448ピクセルだった場合は1448/960
			mBaseScaleH = mBaseheight/640/mYtouchscale;	//1024ピクセルだった場合は1024/640
			mBaseOffsetY = (960-960/mYtouchscale)/2;

			textsize = 42.5f;
			isiPad = true;
		}
		else {
			mYtouchscale = 1.0f;
			mBasewidth = 1440;
			mBaseheight = 960;
			mBaseScaleW = mBasewidth/960;	//1448ピクセルだった場合は1448/960
			mBaseScaleH = mBaseheight/640;	//1024ピクセルだった場合は1024/640
			mBaseOffsetY = 0;
			isiPad = false;
		}
		isJP = Global.LanguageType == Global.eLanguageType.JA;
		langtextofsy = 0.0f;
		if ( isJP == false ) {
			if ( CalcCamera.IsNeedIPadScreenProccess() ) {
				textsize = 33.75f;
			}
			else {
				textsize = 38.0f;
			}
			// なんか合わないので調整
			langtextofsy = enofsy;
		}

		// Only on the iPad path is the DebugCamera object's orthographic size set to 512.
		if ( mYtouchscale != 1.0f ) {
			GameObject dbg = GameObject.Find("DebugCamera");
			Camera DebugCamera = dbg.GetComponent("Camera") as Camera;
			DebugCamera.orthographicSize = 512.0f;
		}

		//sendデータ

		sendData = new MiscParam.ExchangeData();
		receiveData = new MiscParam.ExchangeData();
		// The device id becomes our exchange key; the receiving side's receivedataupdate matches
		// friends by it.
		sendData.uniqueID = SystemInfo.deviceUniqueIdentifier;

		sendData.name = MiscParam.GetMiscParam.MyAccount;
		sendData.comment = MiscParam.GetMiscParam.MyComment;
		sendData.twittername = MiscParam.GetMiscParam.MyTwitterName;
		sendData.twitterID = MiscParam.GetMiscParam.MyTwitterID;
		sendData.isTwitter = MiscParam.GetMiscParam.IsUseTwitter;
		// v2.21
		if ( sendData.isTwitter ) {
			authcomment = sendData.comment;
			authtwittername = sendData.twittername;
		}
		sendData.charID = MiscParam.GetMiscParam.charID;
		
		
		//statusをimuにあてはめる

		uint sEsperPoint = PlayerParam.GetPlayerParam.Report.EsperPoint;
		sendData.esperPoint = (uint)sEsperPoint;
		ushort sNoiz = PlayerParam.GetPlayerParam.Report.NoizeNum;
		sendData.noizeNumber = sNoiz;
		ushort sBadge = PlayerParam.GetPlayerParam.Report.MasterBudgeNum;
		sendData.masterBadgeNumber = sBadge;
		ushort sItem = PlayerParam.GetPlayerParam.Report.ItemNum;
		sendData.itemNumber = sItem;
		// The stored time attack is multiplied by 60 before being sent, shown by GetNum_timeAttack
		// and bucketed by GetApp_timeAttack.
		uint sTime = (uint)(PlayerParam.GetPlayerParam.Report.TimeAttack*60);
		sendData.timeAttack = (uint)sTime;
		ushort sDeck = PlayerParam.GetPlayerParam.Neku.Deck;
		sendData.equipDeck = (ushort)sDeck;

		// カバーを使用していなくともカバーバッジ詳細は見れるように修正　v2.21
		badgecovernum = (short)(4 - PlayerParam.GetPlayerParam.StockItem.StockItemArray[402].Num);
		if ( badgecovernum < 0 ) {
			badgecovernum = 0;
		}
		sendData.badgeCoverNum = (ushort)badgecovernum;

		//詳細画面のプレートやデッキの準備

		PackedSprite commyaji_texprefab = PackedSprite.LoadFromResource("prefabs/UI/UI_Mingle/UI_Mingle");
		PackedSprite items_texprefab = PackedSprite.LoadFromResource("Prefabs/UI/UI_Item/UI_Plate");
		PackedSprite badges_texprefab = PackedSprite.LoadFromResource("Prefabs/Bay/Bay_Badge");
		PackedSprite help_texprefab = PackedSprite.LoadFromResource("prefabs/UI/UI_Mingle/UI_MingleHelp");
		PackedSprite textwin_texprefab = PackedSprite.LoadFromResource("prefabs/UI/UI_Result/UI_Result");
		PackedSprite badgeparts_texprefab = PackedSprite.LoadFromResource(badgepartsstr);

		bg_spr = PackedSprite.Instantiate(PackedSprite.LoadFromResource((isJP ? basestr : basestrE))) as PackedSprite;
		bg_spr.CalcCamera = CalcCamera.GetCamera;
		bg_spr.anchor = SpriteRoot.ANCHOR_METHOD.TEXTURE_OFFSET;
		bg_spr.transform.position = new Vector3(0.0f,0.0f,base_distance);
		bg_spr.PlayAnim(0);
		bg_spr.Hide(false);

		// These main-screen button positions match the rects tested in buttonfunc.
		backbtnspr = PackedSprite.Instantiate(commyaji_texprefab) as PackedSprite;
		backbtnspr.CalcCamera = CalcCamera.GetCamera;
		backbtnspr.transform.position = calcoffset(new Vector3(838,4,onframe_distance));
		backbtnspr.PlayAnim((int)ANIM_.ComBackOff);
		backbtnspr.Hide(false);
		helpbtnspr = PackedSprite.Instantiate(commyaji_texprefab) as PackedSprite;
		helpbtnspr.CalcCamera = CalcCamera.GetCamera;
		helpbtnspr.transform.position = calcoffset(new Vector3(728,4,onframe_distance));
		helpbtnspr.PlayAnim(isJP ? (int)ANIM_.ComHelpOff : (int)ANIM_.ComHelpOffE);
		helpbtnspr.Hide(false);
		combtnspr = PackedSprite.Instantiate(commyaji_texprefab) as PackedSprite;
		combtnspr.CalcCamera = CalcCamera.GetCamera;
		combtnspr.transform.position = calcoffset(new Vector3(606,290,onframe_distance));
		combtnspr.PlayAnim((int)ANIM_.CmtOff);
		combtnspr.Hide(false);
		deckbtnspr = PackedSprite.Instantiate(commyaji_texprefab) as PackedSprite;
		deckbtnspr.CalcCamera = CalcCamera.GetCamera;
		deckbtnspr.transform.position = calcoffset(new Vector3(782,290,onframe_distance));
		deckbtnspr.PlayAnim((int)ANIM_.DeckOff);
		deckbtnspr.Hide(false);
		configbtnspr = PackedSprite.Instantiate(commyaji_texprefab) as PackedSprite;
		configbtnspr.CalcCamera = CalcCamera.GetCamera;
		configbtnspr.transform.position = calcoffset(new Vector3(0,562,onframe_distance));
		configbtnspr.PlayAnim(isJP ? (int)ANIM_.EditOff : (int)ANIM_.EditOffE);
		configbtnspr.Hide(false);
		exchangebtnspr = PackedSprite.Instantiate(commyaji_texprefab) as PackedSprite;
		exchangebtnspr.CalcCamera = CalcCamera.GetCamera;
		exchangebtnspr.transform.position = calcoffset(new Vector3(704,562,onframe_distance));
		exchangebtnspr.PlayAnim(isJP ? (int)ANIM_.ChgOff : (int)ANIM_.ChgOffE);
		exchangebtnspr.Hide(false);

		// Overlay plate stretched to cover the screen, tinted 50% gray. It stays hidden until an
		// opener sets hidecount and hidedraw shows it.
		blackscreen_spr = PackedSprite.Instantiate(items_texprefab) as PackedSprite;
		blackscreen_spr.CalcCamera = CalcCamera.GetCamera;
		blackscreen_spr.SetAnchor(SpriteRoot.ANCHOR_METHOD.TEXTURE_OFFSET);
		blackscreen_spr.transform.localScale = new Vector3(42.6875f,48.03125f,1);
		blackscreen_spr.transform.position = new Vector3(0,0,floating_distance-0.01f);
		blackscreen_spr.SetColor(new Color(0.5f,0.5f,0.5f,1.0f));
		blackscreen_spr.PlayAnim(20);
		blackscreen_spr.Hide(true);

		chara_spr = PackedSprite.Instantiate(PackedSprite.LoadFromResource(charaprefabfolder + ((int)((sendData.charID)/MiscParam.FRIENDANIMMAX)+1).ToString("000"))) as PackedSprite;
		chara_spr.CalcCamera = CalcCamera.GetCamera;
		chara_spr.PlayAnim((int)((sendData.charID)%MiscParam.FRIENDANIMMAX));
		chara_spr.transform.position = calcoffset(new Vector3(charaposx,charaposy,onframe_distance+3.8f));
		chara_spr.transform.localScale = new Vector3(1.5f,1.5f,1.0f);

		//性能関係テキスト生成

		for ( int i = 0 ; i < 9 ; i++ ) {
			rank_text[i] = getInstantiate();
			rank_text[i].CalcCamera = CalcCamera.GetCamera;
			rank_text[i].SetCharacterSize(textsize);
			if ( i == 0 ) {
				rank_text[i].SetAnchor(SpriteText.Anchor_Pos.Upper_Center);
				rank_text[i].SetAlignment(SpriteText.Alignment_Type.Center);
			}
			else {
				rank_text[i].SetAnchor(SpriteText.Anchor_Pos.Upper_Right);
				rank_text[i].SetAlignment(SpriteText.Alignment_Type.Right);
			}
			rank_text[i].transform.position = calcoffset(new Vector3(textposx[i],textposy[i] + langtextofsy,onframe_distance));
			rank_text[i].Hide(false);
		}

		for ( int i = 0 ; i < 6 ; i++ ) {
			rank_spr[i] = PackedSprite.Instantiate(commyaji_texprefab) as PackedSprite;
			rank_spr[i].CalcCamera = CalcCamera.GetCamera;
			rank_spr[i].transform.position = calcoffset(new Vector3(rankposx[i],rankposy[i],onframe_distance));
			rank_spr[i].Hide(false);
			switch ( i ) {
			case 0:
				// Example with 2500 points: the name index is 4, so message 139 is shown, and
				// bucket 2 gives rankchar[2] = 13, ComRankB.
				ushort espRankName = Get_EspRankName(sEsperPoint);
				ushort espCalc = GetApp_EspRank(sEsperPoint);

				rank_text[0].Text = "[#1C1C1C]" + MENU_SYSTEM_.GetMessage(135+espRankName);
				rank_spr[i].PlayAnim (isJP ? rankchar[espCalc] : rankcharE[espCalc]);
				break;
			case 1:
				ushort espCalcPoint = GetApp_EspPoint(sEsperPoint);

				// Exactly 1 uses the singular message (121, or 123 in the rows below); every other
				// count uses the plural one.
				if(sEsperPoint == 1){
					rank_text[1].Text = "[#1C1C1C]"+UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(121),sEsperPoint);
				}
				else{
					rank_text[1].Text = "[#1C1C1C]"+UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(120),sEsperPoint);
				}
				rank_spr [i].PlayAnim (isJP ? rankchar[espCalcPoint] : rankcharE[espCalcPoint]);
				break;
			case 2:
				string sNoizParcent = GetPer_NoizeReport(sNoiz);
				// The icon bucket uses integer per mille: 48 noise gives 500 → bucket 3 (ComRankC)
				// and text "50.0%".
				ushort noizCalc = GetApp_NoizeReport((uint)(sNoiz*1000/96));

				if(sNoiz == 1){
					rank_text[2].Text = "[#1C1C1C]"+UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(123),sNoiz);
				}
				else{
					rank_text[2].Text = "[#1C1C1C]"+UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(122),sNoiz);
				}
				rank_text[3].Text = "[#1C1C1C]" + sNoizParcent + "%";
				rank_spr [i].PlayAnim (isJP ? rankchar[noizCalc] : rankcharE[noizCalc]);
				break;
			case 3:
				string sBadgeParcent = GetPer_MasterBadge(sBadge);
				ushort badgeCalc = GetApp_MasterBadge((uint)(sBadge*1000/304));

				if(sBadge == 1){
					rank_text[4].Text = "[#1C1C1C]"+UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(123),sBadge);
				}
				else{
					rank_text[4].Text = "[#1C1C1C]"+UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(122),sBadge);
				}
				rank_text[5].Text = "[#1C1C1C]" + sBadgeParcent + "%";
				rank_spr [i].PlayAnim (isJP ? rankchar[badgeCalc] : rankcharE[badgeCalc]);
				break;
			case 4:
				string sItemParcent = GetPer_ItemData(sItem);
				ushort itemCalc = GetApp_ItemData((uint)(sItem*1000/Item.ItemParam.GetItemMaxOriginal()));

				if(sItem == 1){
					rank_text[6].Text = "[#1C1C1C]"+UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(123),sItem);
				}
				else{
					rank_text[6].Text = "[#1C1C1C]"+UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(122),sItem);
				}
				rank_text[7].Text = "[#1C1C1C]" + sItemParcent + "%";
				rank_spr [i].PlayAnim (isJP ? rankchar[itemCalc] : rankcharE[itemCalc]);
				break;
			case 5:
				string sTimeParcent = GetNum_timeAttack(sTime);
				short timeCalc = GetApp_timeAttack(sTime);
				if ( timeCalc == -1 ) {
					rank_text[8].Text = "[#1C1C1C]"+MENU_SYSTEM_.GetMessage(27);
					rank_spr[i].Hide(true);
				}
				else {
					rank_text[8].Text = "[#1C1C1C]"+sTimeParcent;
					rank_spr[i].PlayAnim (isJP ? rankchar[timeCalc] : rankcharE[timeCalc]);
				}
				break;
			}
		}

		// Frames chosen by the equipped deck, 0..3: deckcalc1 for the front frame, deckcalc2 for
		// the back plate, and deckcalc3 for cover plates.
		int[] deckcalc1 = {8,9,10,11};
		int[] deckcalc2 = {0,1,2,3};
		int[] deckcalc3 = {4,5,6,7};

		deck_f_spr = PackedSprite.Instantiate(textwin_texprefab) as PackedSprite;
		deck_f_spr.CalcCamera = CalcCamera.GetCamera;
		deck_f_spr.PlayAnim(deckcalc1[(int)sDeck]);
		deck_f_spr.transform.position = calcoffset(new Vector3(mainframe_distance,400,18.96f));
		deck_f_spr.Hide(true);
		deck_b_spr = PackedSprite.Instantiate(badgeparts_texprefab) as PackedSprite;
		deck_b_spr.CalcCamera = CalcCamera.GetCamera;
		deck_b_spr.PlayAnim(deckcalc2[(int)sDeck]);
		deck_b_spr.transform.position = calcoffset(new Vector3(mainframe_distance,400,18.99f));
		deck_b_spr.Hide(true);
		int[] bdeckcalc1 = {10,11,12,13,14,15};
		int[] bdeckcalc1E = {19,20,21,22,23,24};
		// All six sets of badge sprites are created first; the two loops below configure uncovered
		// and covered slots.
		for ( int i = 0 ; i < 6 ; i++ ) {
			badgenum_spr[i] = PackedSprite.Instantiate(badgeparts_texprefab) as PackedSprite;
			badgenum_spr[i].CalcCamera = CalcCamera.GetCamera;
			badge_spr[i] = PackedSprite.Instantiate(badges_texprefab) as PackedSprite;
			badge_spr[i].CalcCamera = CalcCamera.GetCamera;
			badge_spr[i].Anchor = SpriteRoot.ANCHOR_METHOD.UPPER_LEFT;
			badge_spr[i].pixelPerfect = true;
			badge_spr[i].transform.localScale = new Vector3(1.75f,1.75f,1f);
			badgelv_spr[i] = PackedSprite.Instantiate(badgeparts_texprefab) as PackedSprite;
			badgelv_spr[i].CalcCamera = CalcCamera.GetCamera;
			badgestar_spr[i] = PackedSprite.Instantiate(commyaji_texprefab) as PackedSprite;
			badgestar_spr[i].CalcCamera = CalcCamera.GetCamera;
			badgestar_spr[i].PlayAnim((int)ANIM_.Star);
			badgelvtext[i] = getInstantiate();
			badgelvtext[i].SetCharacterSize(textsize);
			badgelvtext[i].SetAnchor(SpriteText.Anchor_Pos.Upper_Right);
			badgelvtext[i].SetAlignment(SpriteText.Alignment_Type.Right);
			badgesub_spr[i] = PackedSprite.Instantiate(badgeparts_texprefab) as PackedSprite;
			badgesub_spr[i].CalcCamera = CalcCamera.GetCamera;
			badgebp_spr[i] = PackedSprite.Instantiate(badgeparts_texprefab) as PackedSprite;
			badgebp_spr[i].CalcCamera = CalcCamera.GetCamera;
			badgebp_spr[i].PlayAnim((int)BadgeParts_.BarS);
		}
		for ( int i = 0 ; i < 6 - badgecovernum ; i++ ) {
			badgenum_spr[i].PlayAnim(isJP ? bdeckcalc1[i] : bdeckcalc1E[i]);
			badgenum_spr[i].transform.position = calcoffset(new Vector3(188+116*i+deckxofs,410,maskeditem_distance-0.05f));
			badgenum_spr[i].Hide(true);
			badgelv_spr[i].transform.position = calcoffset(new Vector3(230+116*i+deckxofs,486,maskeditem_distance-0.05f));
			badgelv_spr[i].PlayAnim(isJP ? (int)BadgeParts_.PlateLV : (int)BadgeParts_.PlateLVE);
			badgelv_spr[i].Hide(true);
			// ID 65535 marks an empty slot. sendData gets 0xffff, and that slot's badge parts are
			// deactivated.
			if ( PlayerParam.GetPlayerParam.SetBadge.SetBadgeArray[i].ID != 65535 ) {
				// The badge frame is NameID - 1. Values of 900 or more are moved down to continue
				// after 304, so NameID 905 gives 904 - 900 + 304 = 308.
				int temp = BadgeParam.GetBadgeData(PlayerParam.GetPlayerParam.SetBadge.SetBadgeArray[i].ID).NameID-1;
				if ( temp >= 900 ) temp = temp-900+304;
				sendData.badgeID[i] = (ushort)temp;
				badge_spr[i].PlayAnim((int)temp);
				badge_spr[i].transform.position = calcoffset(new Vector3(186+116*i+deckxofs+12,418,maskeditem_distance-0.03f));
				// A badge at max level sends level -1 and is set up with a star instead of a level
				// number.
				if ( PlayerParam.GetPlayerParam.SetBadge.SetBadgeArray[i].Level == BadgeParam.GetBadgeData(PlayerParam.GetPlayerParam.SetBadge.SetBadgeArray[i].ID).MaxLevel ) {
					sendData.badgeLV[i] = -1;//0xffff
					badgestar_spr[i].transform.position = calcoffset(new Vector3(220+116*i+42+deckxofs,488,maskeditem_distance-0.06f));
					badgestar_spr[i].Hide(true);
					badgelvtext[i].gameObject.active = false;
				}
				else {
					sendData.badgeLV[i] = (short)PlayerParam.GetPlayerParam.SetBadge.SetBadgeArray[i].Level;
					badgestar_spr[i].gameObject.active = false;
					badgelvtext[i].Text = "[#FFFFFF]" + PlayerParam.GetPlayerParam.SetBadge.SetBadgeArray[i].Level.ToString();
					badgelvtext[i].transform.position = calcoffset(new Vector3(210+116*i+70+deckxofs,480+langtextofsy,maskeditem_distance-0.06f));
					badgelvtext[i].Hide(true);
				}
				sendData.badgeSub[i] = (char)((int)(PlayerParam.GetPlayerParam.SetBadge.SetBadgeArray[i].Slot));
				if ( PlayerParam.GetPlayerParam.SetBadge.SetBadgeArray[i].Slot == PlayerParam.eBadgeSlotType.Sub ) {
					badgesub_spr[i].PlayAnim(isJP ? (int)BadgeParts_.Sub : (int)BadgeParts_.SubE);
					badgesub_spr[i].transform.position = calcoffset(new Vector3(234+116*i+deckxofs,406,maskeditem_distance-0.06f));
					badgesub_spr[i].Hide(true);
				}
				else if ( PlayerParam.GetPlayerParam.SetBadge.SetBadgeArray[i].Slot == PlayerParam.eBadgeSlotType.Always ) {
					badgesub_spr[i].PlayAnim(isJP ? (int)BadgeParts_.Alw : (int)BadgeParts_.AlwE);
					badgesub_spr[i].transform.position = calcoffset(new Vector3(234+116*i+deckxofs,406,maskeditem_distance-0.06f));
					badgesub_spr[i].Hide(true);
				}
				else {
					badgesub_spr[i].gameObject.active = false;
				}
				PlayerParam.SetBadgeInfo sbadgeInfo = PlayerParam.GetPlayerParam.SetBadge.SetBadgeArray[i];
				BadgeParam.BadgeData cBadge = BadgeParam.GetBadgeData(sbadgeInfo.ID);
				int cBLevel = sbadgeInfo.Level;
				int cBMaxLevel = cBadge.MaxLevel;
				// bpScale is the fraction of the current level's BP span already earned. If the
				// current and next thresholds were 100 and 250 and the badge held 175 points, it
				// is 0.5 in white. At max level, or once points reach the next threshold, it is
				// 1.0 in orange.
				uint cBPRise = ParameterUtility.CalcBadgeNextBP((ushort)cBLevel, (ushort)cBadge.LevelUpType);
				uint cBRiseNext = (uint)(cBLevel == cBMaxLevel ? 9999 : ParameterUtility.CalcBadgeNextBP((ushort)(cBLevel + 1), (ushort)cBadge.LevelUpType));
				int cBPoint = sbadgeInfo.BPAccess + sbadgeInfo.BPBattle + sbadgeInfo.BPSleep;
				if ( cBLevel == cBMaxLevel || cBPoint >= cBRiseNext ) {
					sendData.bpScale[i] = 1.0f;
					badgebp_spr[i].SetColor(Col_Orange);
				}
				else {
					sendData.bpScale[i] = (float)(cBPoint-cBPRise)/(float)(cBRiseNext-cBPRise);
					badgebp_spr[i].SetColor(Col_White);
				}
				badgebp_spr[i].transform.localScale = new Vector3(sendData.bpScale[i],1.0f,1.0f);
				badgebp_spr[i].transform.position = calcoffset(new Vector3(194+116*i+deckxofs,520,maskeditem_distance-0.06f));
				badgebp_spr[i].Hide(true);
			}
			else {
				sendData.badgeID[i] = 0xffff;
				badge_spr[i].gameObject.active = false;
				badgelv_spr[i].gameObject.active = false;
				badgestar_spr[i].gameObject.active = false;
				badgelvtext[i].gameObject.active = false;
				badgesub_spr[i].gameObject.active = false;
				badgebp_spr[i].gameObject.active = false;
			}
			badge_spr[i].Hide(true);
		}
		// Covered slots show only a cover plate picked by the equipped deck; all their badge parts
		// are deactivated.
		for ( int i = 6 - badgecovernum ; i < 6 ; i++ ) {
			badgenum_spr[i].PlayAnim(deckcalc3[(int)sDeck]);
			badgenum_spr[i].transform.position = calcoffset(new Vector3(186+116*i+deckxofs,414,maskeditem_distance-0.05f));
			badgenum_spr[i].Hide(true);
			badge_spr[i].gameObject.active = false;
			badgelv_spr[i].gameObject.active = false;
			badgestar_spr[i].gameObject.active = false;
			badgelvtext[i].gameObject.active = false;
			badgesub_spr[i].gameObject.active = false;
			badgebp_spr[i].gameObject.active = false;
		}

		//ウィンドウ作成

		window_spr = PackedSprite.Instantiate(commyaji_texprefab) as PackedSprite;
		window_spr.CalcCamera = CalcCamera.GetCamera;
		window_spr.Hide(true);
		for ( int i = 0 ; i < WINDOWSPRNUM ; i++ ) {
			windowbtn_spr[i] = PackedSprite.Instantiate(commyaji_texprefab) as PackedSprite;
			windowbtn_spr[i].CalcCamera = CalcCamera.GetCamera;
			windowbtn_spr[i].Hide(true);
		}

		tweticon_spr = PackedSprite.Instantiate(commyaji_texprefab) as PackedSprite;
		tweticon_spr.CalcCamera = CalcCamera.GetCamera;
		tweticon_spr.transform.position = calcoffset(new Vector3(698,352,maskeditem_distance - 0.05f));
		tweticon_spr.PlayAnim((int)ANIM_.icoTwit);
		tweticon_spr.Hide((MiscParam.GetMiscParam.IsUseTwitter == false));

		for ( int i = 0 ; i < WINDOWTEXTNUM ; i++ ) {
			windowtext[i] = getInstantiate();
			windowtext[i].SetCharacterSize(textsize);
			windowtext[i].CalcCamera = CalcCamera.GetCamera;
			windowtext[i].Hide(true);
		}
		for ( int i = 0 ; i < 2 ; i++ ) {
			detail_text[i] = getInstantiate();
			detail_text[i].SetCharacterSize(textsize);
			detail_text[i].CalcCamera = CalcCamera.GetCamera;
		}

		for ( int i = 0 ; i < (int)HELPOBJ_.MAX ; i++ ) {
			helpwin_spr[i] = PackedSprite.Instantiate(help_texprefab) as PackedSprite;
			helpwin_spr[i].CalcCamera = CalcCamera.GetCamera;
			helpwin_spr[i].gameObject.active = false;
		}
		for ( int i = 0 ; i < (int)HELPTEXT_.MAX ; i++ ) {
			helpwintext[i] = getInstantiate();
			helpwintext[i].CalcCamera = CalcCamera.GetCamera;
			helpwintext[i].SetCharacterSize(textsize);
			helpwintext[i].gameObject.active = false;
		}

		// Input stays off until this fade ends and FadeinDelegate sets mMainFlg.
		Global.CameraFade.StartFade(new Color(1.0f, 1.0f, 1.0f, 0.0f), 0.2f, FadeinDelegate);

		// Local prefab references are cleared before UnloadUnusedAssets so the loaded prefabs are
		// no longer referenced from here.
		commyaji_texprefab = null;
		items_texprefab = null;
		badges_texprefab = null;
		help_texprefab = null;
		textwin_texprefab = null;
		badgeparts_texprefab = null;

		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// Clones the Japanese text template for JA and the other template for every other language;
	/// both are assigned on the component.
	/// </summary>
	SpriteText getInstantiate()
	{
		if ( Global.LanguageType == Global.eLanguageType.JA ) {
			return GameObject.Instantiate (textbase) as SpriteText;
		}
		return GameObject.Instantiate (textbaseE) as SpriteText;
	}
	
	/// <summary>
	/// Creates the two native font objects before Start and FadeinDelegate print into them.
	/// </summary>
	void Awake(){
		for ( int i = 0 ; i < 2 ; i++ ) {
			connect_text[i] = TestFontSprite.iOSFontInit(32);
		}
	}
}
