using System.IO;
using UnityEngine;

/// <summary>
/// Field state: the current map and player position, how the field is entered, the chapter flags,
/// roads, keywords and noise symbols. Serialize and Deserialize write and read the kept part in one
/// fixed order; the two must change together.
/// </summary>
public class FieldParam
{
	#region Constants

	/// <summary>
	/// Clear bits of PDLCCheckCount
	/// </summary>
	public const int PDLCCHECKCOUNT_CLEAR = 0x8000;

	/// <summary>
	/// Event after the charge (no number)
	/// </summary>
	public const int RECHARGE_EVENT = (int)EventList.FLD_EVENT.NO_EVENT;

	/// <summary>
	/// Event after the boss battle
	/// </summary>
	public const int CHAREASE_BOSS_AFTER = (int)EventList.FLD_EVENT.FLD_EVENT_CHAREASE_BOSS_AFTER;

	/// <summary>
	/// Words of chapter flags (32 bits x 4 = 128 flags)
	/// </summary>
	private const int cFlagWordNum = 4;

	/// <summary>
	/// Number of keywords
	/// </summary>
	private const int cKeyWordNum = 16;

	#endregion //--------------------

	#region Enums

	/// <summary>
	/// How the field is entered
	/// </summary>
	public enum FLD_ENTERMODE
	{
		NORMAL = 0,
		NORMAL_LOCATITLE,
		CONTINUE,
		MENU,
		EVENT,
		EVENT_BGM_CHANGE,
		BATTLE_WIN,
		BATTLE_ESCAPE,
		BATTLE_ESCAPE_NO_EVENT,
		BATTLE_ESCAPE_NO_EVENT_NO_BATTERY,
		MARBLESLASH_WIN,
		MARBLESLASH_LOSE,
		FLASH,
	}

	/// <summary>
	/// Where to return after a movie
	/// </summary>
	public enum FLASH_RETURNMODE
	{
		FLD = 0,
		INITCHAPTER,
		ENDING,
		FLASHSEL,
		LAUNCHER,
	}

	/// <summary>
	/// Flags kept across chapters (bit numbers)
	/// </summary>
	public enum FLD_GLOBAL_FLG
	{
		PARTNER_ON = 0,
		NOHATI,
		HATI_NOISE,
		HATITOUCH_TOOL_STROKE,
		HATITOUCH_TOOL_SEARCH,
		CANNOT_SCANMESSAGE,
		EX002_BRIDGE,
		DARKRAMEN_CLOSE,
		SARUWATACAFE_BRAKE,
		U_GOT_MAIL,
		MapJump,
		MapJumpAfter,
	}

	/// <summary>
	/// Indices of RoadStatus
	/// </summary>
	public enum GRE_MAIN_FLAG
	{
		ROAD_DOOR = 0,
	}

	#endregion //--------------------

	#region Nested classes

	/// <summary>
	/// A noise shown by flag: chapter range, position, map, party, option bits
	/// </summary>
	public class FIX_NOISE_OF_FLAG_KIND
	{
		/// <summary>Revives by regain once beaten (counted only while item 712 is held)</summary>
		public const uint FLAG_REGAIN = 0x0001;
		/// <summary>Does not appear unless item 712 is held</summary>
		public const uint FLAG_REGAIN_FORBIDDEN = 0x0002;

		public FIX_NOISE_OF_FLAG_KIND( PlayerParam.eChapterType inStart, PlayerParam.eChapterType inEnd, int inX, int inY, FieldMap.eIdx inMap, int inParty, uint inFlag )
		{
			startChapter = inStart;
			endChapter = inEnd;
			x = inX;
			y = inY;
			map = inMap;
			party = inParty;
			flag = inFlag;
		}

		public PlayerParam.eChapterType startChapter { get; set; }
		public PlayerParam.eChapterType endChapter { get; set; }
		public int x { get; set; }
		public int y { get; set; }
		public FieldMap.eIdx map { get; set; }
		public int party { get; set; }
		public uint flag { get; set; }
	}

	/// <summary>
	/// One noise symbol
	/// </summary>
	public class NSymbolData
	{
		public int x;
		public int y;
		/// <summary>0: beaten 1: alive 2: in battle</summary>
		public int status;
		public int type;
		public int move;
		public int enmParty;
		/// <summary>Flag set when beaten (uint.MaxValue: none)</summary>
		public uint SetFlg = uint.MaxValue;
		/// <summary>1: SetFlg is a pig flag</summary>
		public int flagType;
	}

	#endregion //--------------------

	#region Singleton

	private static FieldParam mFieldParam = null;

	/// <summary>
	/// Gets the FieldParam
	/// </summary>
	public static FieldParam GetFieldParam
	{
		get { return mFieldParam; }
	}

	/// <summary>
	/// Sets the FieldParam
	/// </summary>
	public static FieldParam SetFieldParam
	{
		set { mFieldParam = value; }
	}

	/// <summary>
	/// Constructor
	/// </summary>
	public FieldParam()
	{
		// As with PlayerParam, the last FieldParam constructed is the one GetFieldParam returns.
		mFieldParam = this;

		FldMap = 0;
		PlayerPos = Vector2.zero;
		PlayerVec = Vector2.zero;
		CharaVec = Vector2.zero;
		PlayerDir = FieldMapJump.eDir.D;
		EnterMode = FLD_ENTERMODE.NORMAL;
		FlashReturnMode = FLASH_RETURNMODE.FLD;
		FlashMovie = -1;
		EventNum = 0;
		MailEvent = -1;
		MiniGameWinEvent = 0;
		MiniGameLoseEvent = 0;
		BgmOld = -1;

		Flag = new uint[cFlagWordNum];
		PigFlg = new uint[2];
		BossFlg = new uint[2];
		GlobalFlg = 0;
		RoadStatus = new FieldMapJump.FLD_PASSAGE[(int)FieldMapJump.eRoad.MAX];

		KeyWord = 0;
		KeyWordTbl = new int[cKeyWordNum];
		KeyWordKindTbl = new int[cKeyWordNum];
		for (int i = 0; i < cKeyWordNum; i++)
		{
			KeyWordTbl[i] = -1;
		}

		NpcNum = new int[(int)FieldMap.eIdx.IMD_MAX];
		FLDMAP_npcNum_Init();

		// Flag-driven symbols and the door symbol are appended after the NOISE_LIMIT random ones.
		NSymbol = new NSymbolData[Global.NOISE_LIMIT + FieldNoiseOfFlag.fixNoiseOfFlagKindSize() + 1];
		for (int i = 0; i < NSymbol.Length; i++)
		{
			NSymbol[i] = new NSymbolData();
		}
		NSymbol_BattleCntKind = -1;
		NSymbol_BattleCntMap = -1;

		antennaMap = BattleParam.eBattleField.Custom;

		IsRelease = true;
		isDrawBG = true;
		isEnableCollision = true;
		isEnablePartnerCollision = true;
		isFromField = true;
	}

	#endregion //-------------------

	#region Members (public)

	// Position
	public int FldMap { get; set; }
	public Vector2 PlayerPos { get; set; }
	public Vector2 PlayerVec { get; set; }
	public Vector2 CharaVec { get; set; }
	public FieldMapJump.eDir PlayerDir { get; set; }
	public FieldMapJump.LineDst mLineDst { get; set; }
	public FieldMapJump.LineDst HumanEncountDst { get; set; }
	public int MapJumpEncountRatio { get; set; }

	// Transition
	public FLD_ENTERMODE EnterMode { get; set; }
	public FLASH_RETURNMODE FlashReturnMode { get; set; }
	public int FlashMovie { get; set; }
	public bool ToBattle { get; set; }
	public bool ToMiniGame { get; set; }
	public bool IsTutorialBattle { get; set; }
	public int EscapeCnt { get; set; }
	public int BgmOld { get; set; }

	// Event
	public int EventNum { get; set; }
	public int[] Event { get; set; }
	public int TalkSeq { get; set; }
	public int TalkSeqBak { get; set; }
	public int EventWait { get; set; }
	public bool IsSetEvent { get; set; }
	public bool IsTalkMode { get; set; }
	public int MailEvent { get; set; }
	public int MiniGameWinEvent { get; set; }
	public int MiniGameLoseEvent { get; set; }

	// Chapter
	public bool IsStart { get; set; }
	public bool IsRelease { get; set; }
	public bool IsMapSelMapJump { get; set; }
	public bool IsRepair1994 { get; set; }
	public int ChapterProgress { get; set; }
	public int PDLCCheckCount { get; set; }
	public uint[] Flag { get; set; }
	public uint[] PigFlg { get; set; }
	public uint[] BossFlg { get; set; }
	public uint GlobalFlg { get; set; }
	public FieldMapJump.FLD_PASSAGE[] RoadStatus { get; set; }
	public BattleParam.eBattleField antennaMap { get; set; }

	// Keyword
	public int KeyWord { get; set; }
	public int[] KeyWordTbl { get; set; }
	public int[] KeyWordKindTbl { get; set; }

	// NPC
	public int[] NpcNum { get; set; }
	public int IsMapBrandCnt { get; set; }
	public int BrandMesMan { get; set; }
	public int BrandMesWoman { get; set; }
	public int MapMesMan { get; set; }
	public int MapMesWoman { get; set; }
	public int FreeMesMan { get; set; }
	public int FreeMesWoman { get; set; }

	// Noise symbols
	public NSymbolData[] NSymbol { get; set; }
	public int NSymbol_TblNum { get; set; }
	public int NSymbol_TrigerIdx { get; set; }
	public int NSymbol_FldMax { get; set; }
	public int NSymbol_Chain { get; set; }
	public int NSymbol_BattleCnt { get; set; }
	public int NSymbol_BattleCntKind { get; set; }
	public int NSymbol_BattleCntMap { get; set; }
	public FieldNSymbolMgr.FixNoiseData[] FixNoiseDataTbl { get; set; }

	// Display
	public bool isDispLocaTitle { get; set; }
	public bool isDrawBG { get; set; }
	public bool isScanMapHide { get; set; }

	// Debug
	public bool FromDebug { get; set; }
	public bool isFromField { get; set; }
	public bool isBackToDebug { get; set; }
	public bool isEnableMapChange { get; set; }
	public bool isEnableCollision { get; set; }
	public bool isEnablePartnerCollision { get; set; }
	public bool isEnableDebugButton { get; set; }
	public bool isShowLineDstFrame { get; set; }
	public bool isSkipFlash { get; set; }
	public bool isSpeedUp { get; set; }
	public bool isImprintingCheck { get; set; }
	public int EventMapNo { get; set; }
	public int EventSelCursor { get; set; }
	public int TestEvent { get; set; }
	public int TestEventTbl { get; set; }

	#endregion //---------------------

	#region Functions (public)

	/// <summary>
	/// Gets a global flag
	/// </summary>
	public bool GetGlobalFlg (FLD_GLOBAL_FLG inFlg)
	{
		return (GlobalFlg & (1u << (int)inFlg)) != 0;
	}

	/// <summary>
	/// Sets a global flag
	/// </summary>
	public void SetGlobalFlg (FLD_GLOBAL_FLG inFlg)
	{
		GlobalFlg |= (1u << (int)inFlg);
	}

	/// <summary>
	/// Resets a global flag
	/// </summary>
	public void ResetGlobalFlg (FLD_GLOBAL_FLG inFlg)
	{
		GlobalFlg &= ~(1u << (int)inFlg);
	}

	/// <summary>
	/// Word 0 is PigFlg[0], word 1 PigFlg[1], words 2-3 BossFlg[0], word 4 and up BossFlg[1], the
	/// same words UIChapterLayout.Seq_Fld_GetPigFlg reads.
	/// </summary>
	public bool Seq_Fld_GetPigFlg (int inFlg)
	{
		int word = inFlg / 32;
		return (GetPigFlgWord (word) & (1u << (inFlg % 32))) != 0;
	}

	/// <summary>
	/// Sets a pig flag
	/// </summary>
	public void Seq_Fld_SetPigFlg (int inFlg)
	{
		int word = inFlg / 32;
		uint bit = 1u << (inFlg % 32);
		if (word > 3) {
			BossFlg[1] |= bit;
		} else if (word > 1) {
			BossFlg[0] |= bit;
		} else {
			PigFlg[word] |= bit;
		}
	}

	/// <summary>
	/// Resets each map's NPC count to its initial (most) value
	/// </summary>
	public void FLDMAP_npcNum_Init ()
	{
		for (int i = 0; i < NpcNum.Length; i++) {
			NpcNum[i] = 100;
		}
	}

	public virtual void Serialize (BinaryWriter inBinaryWrite)
	{
		inBinaryWrite.Write (FldMap);
		inBinaryWrite.Write (PlayerPos.x);
		inBinaryWrite.Write (PlayerPos.y);
		inBinaryWrite.Write ((int)PlayerDir);
		inBinaryWrite.Write ((int)FlashReturnMode);
		inBinaryWrite.Write (FlashMovie);
		inBinaryWrite.Write (EventNum);
		inBinaryWrite.Write (IsSetEvent);
		inBinaryWrite.Write (MailEvent);
		inBinaryWrite.Write (MapJumpEncountRatio);
		inBinaryWrite.Write (EscapeCnt);
		inBinaryWrite.Write (ChapterProgress);
		inBinaryWrite.Write (PDLCCheckCount);
		inBinaryWrite.Write (IsRelease);
		inBinaryWrite.Write (IsRepair1994);
		for (int i = 0; i < cFlagWordNum; i++) {
			inBinaryWrite.Write (Flag[i]);
		}
		for (int i = 0; i < 2; i++) {
			inBinaryWrite.Write (PigFlg[i]);
			inBinaryWrite.Write (BossFlg[i]);
		}
		inBinaryWrite.Write (GlobalFlg);
		for (int i = 0; i < RoadStatus.Length; i++) {
			inBinaryWrite.Write ((int)RoadStatus[i]);
		}
		inBinaryWrite.Write ((int)antennaMap);
		inBinaryWrite.Write (KeyWord);
		for (int i = 0; i < cKeyWordNum; i++) {
			inBinaryWrite.Write (KeyWordTbl[i]);
			inBinaryWrite.Write (KeyWordKindTbl[i]);
		}
		for (int i = 0; i < NpcNum.Length; i++) {
			inBinaryWrite.Write (NpcNum[i]);
		}
		inBinaryWrite.Write (NSymbol_Chain);
		inBinaryWrite.Write (NSymbol_BattleCnt);
		inBinaryWrite.Write (NSymbol_BattleCntKind);
		inBinaryWrite.Write (NSymbol_BattleCntMap);
		inBinaryWrite.Write (NSymbol_TblNum);
		inBinaryWrite.Write (NSymbol_TrigerIdx);
		inBinaryWrite.Write (NSymbol_FldMax);
		for (int i = 0; i < NSymbol.Length; i++) {
			inBinaryWrite.Write (NSymbol[i].x);
			inBinaryWrite.Write (NSymbol[i].y);
			inBinaryWrite.Write (NSymbol[i].status);
			inBinaryWrite.Write (NSymbol[i].type);
			inBinaryWrite.Write (NSymbol[i].move);
			inBinaryWrite.Write (NSymbol[i].enmParty);
			inBinaryWrite.Write (NSymbol[i].SetFlg);
			inBinaryWrite.Write (NSymbol[i].flagType);
		}
	}

	public virtual void Deserialize (BinaryReader inBinaryReader)
	{
		FldMap = inBinaryReader.ReadInt32 ();
		float x = inBinaryReader.ReadSingle ();
		float y = inBinaryReader.ReadSingle ();
		PlayerPos = new Vector2 (x, y);
		PlayerDir = (FieldMapJump.eDir)inBinaryReader.ReadInt32 ();
		FlashReturnMode = (FLASH_RETURNMODE)inBinaryReader.ReadInt32 ();
		FlashMovie = inBinaryReader.ReadInt32 ();
		EventNum = inBinaryReader.ReadInt32 ();
		IsSetEvent = inBinaryReader.ReadBoolean ();
		MailEvent = inBinaryReader.ReadInt32 ();
		MapJumpEncountRatio = inBinaryReader.ReadInt32 ();
		EscapeCnt = inBinaryReader.ReadInt32 ();
		ChapterProgress = inBinaryReader.ReadInt32 ();
		PDLCCheckCount = inBinaryReader.ReadInt32 ();
		IsRelease = inBinaryReader.ReadBoolean ();
		IsRepair1994 = inBinaryReader.ReadBoolean ();
		for (int i = 0; i < cFlagWordNum; i++) {
			Flag[i] = inBinaryReader.ReadUInt32 ();
		}
		for (int i = 0; i < 2; i++) {
			PigFlg[i] = inBinaryReader.ReadUInt32 ();
			BossFlg[i] = inBinaryReader.ReadUInt32 ();
		}
		GlobalFlg = inBinaryReader.ReadUInt32 ();
		for (int i = 0; i < RoadStatus.Length; i++) {
			RoadStatus[i] = (FieldMapJump.FLD_PASSAGE)inBinaryReader.ReadInt32 ();
		}
		antennaMap = (BattleParam.eBattleField)inBinaryReader.ReadInt32 ();
		KeyWord = inBinaryReader.ReadInt32 ();
		for (int i = 0; i < cKeyWordNum; i++) {
			KeyWordTbl[i] = inBinaryReader.ReadInt32 ();
			KeyWordKindTbl[i] = inBinaryReader.ReadInt32 ();
		}
		for (int i = 0; i < NpcNum.Length; i++) {
			NpcNum[i] = inBinaryReader.ReadInt32 ();
		}
		NSymbol_Chain = inBinaryReader.ReadInt32 ();
		NSymbol_BattleCnt = inBinaryReader.ReadInt32 ();
		NSymbol_BattleCntKind = inBinaryReader.ReadInt32 ();
		NSymbol_BattleCntMap = inBinaryReader.ReadInt32 ();
		NSymbol_TblNum = inBinaryReader.ReadInt32 ();
		NSymbol_TrigerIdx = inBinaryReader.ReadInt32 ();
		NSymbol_FldMax = inBinaryReader.ReadInt32 ();
		for (int i = 0; i < NSymbol.Length; i++) {
			NSymbol[i].x = inBinaryReader.ReadInt32 ();
			NSymbol[i].y = inBinaryReader.ReadInt32 ();
			NSymbol[i].status = inBinaryReader.ReadInt32 ();
			NSymbol[i].type = inBinaryReader.ReadInt32 ();
			NSymbol[i].move = inBinaryReader.ReadInt32 ();
			NSymbol[i].enmParty = inBinaryReader.ReadInt32 ();
			NSymbol[i].SetFlg = inBinaryReader.ReadUInt32 ();
			NSymbol[i].flagType = inBinaryReader.ReadInt32 ();
		}
	}

	#endregion //---------------------

	private uint GetPigFlgWord (int inWord)
	{
		if (inWord > 3) {
			return BossFlg[1];
		}
		if (inWord > 1) {
			return BossFlg[0];
		}
		return PigFlg[inWord];
	}
}
