using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Everything else: the friend list from exchanges, the player's own exchange profile, the
/// minigame and communication state, and the achievements already got. Serialize and Deserialize
/// write and read the kept part in one fixed order; the two must change together.
/// </summary>
public class MiscParam
{
	#region 定数の定義

	/// <summary>
	/// Friends the list holds.
	/// </summary>
	private const int cFriendMax = 99;

	/// <summary>
	/// Animations per NPCza_ prefab.
	/// </summary>
	public const int FRIENDANIMMAX = 6;

	/// <summary>
	/// Characters to choose from (NPCza_001 to 027 x FRIENDANIMMAX).
	/// </summary>
	public const int FRIENDCHARAIDMAX = 27 * FRIENDANIMMAX;

	#endregion //--------------------

	#region 列挙型

	/// <summary>
	/// Communication error codes.
	/// </summary>
	public enum COMERR_
	{
		DISCONNECTED = 1,
		DISCON_FROM_PARENT,
	}

	/// <summary>
	/// The menu the UI_MiniGameResult scene runs.
	/// </summary>
	public enum MBSMENU_
	{
		RESULT1P = 0,
		MULTIENTER,
		SELROLE,
		FIRSTINIT,
		READFAIL,
		BROKENDATA,
		DELMENU,
		RESULTMLT,
		ERROR2,
	}

	/// <summary>
	/// Achievements earned (bits).
	/// </summary>
	[Flags]
	public enum eAchievement : uint
	{
		FinalEnd = 0x0001,
	}

	#endregion //--------------------

	#region 内部クラス

	/// <summary>
	/// One person's data sent and received in a friend exchange; also one slot of friendData.
	/// </summary>
	public class ExchangeData
	{
		public string uniqueID = string.Empty;
		public string name = string.Empty;
		public string comment = string.Empty;
		public string twittername = string.Empty;
		public string twitterID = string.Empty;
		public bool isTwitter;
		public ushort charID;
		public uint esperPoint;
		public ushort noizeNumber;
		public ushort masterBadgeNumber;
		public ushort itemNumber;
		public uint timeAttack;
		public ushort equipDeck;
		public ushort badgeCoverNum;
		public ushort[] badgeID = new ushort[6];
		public short[] badgeLV = new short[6];
		public char[] badgeSub = new char[6];
		public float[] bpScale = new float[6];
		public uint exchangeCount;
		/// <summary>yyyymmdd</summary>
		public uint exchangeDate;
		/// <summary>seconds since midnight</summary>
		public uint exchangeTime;
		public bool notEraseFlag;

		/// <summary>
		/// Sets the exchange date to now.
		/// </summary>
		public void ExchangeDateSet ()
		{
			DateTime now = DateTime.Now;
			exchangeDate = (uint)(now.Year * 10000 + now.Month * 100 + now.Day);
			exchangeTime = (uint)(now.Hour * 3600 + now.Minute * 60 + now.Second);
		}

		/// <summary>
		/// Empties the slot.
		/// </summary>
		public void Delete ()
		{
			uniqueID = string.Empty;
			name = string.Empty;
			comment = string.Empty;
			twittername = string.Empty;
			twitterID = string.Empty;
			isTwitter = false;
			charID = 0;
			esperPoint = 0;
			noizeNumber = 0;
			masterBadgeNumber = 0;
			itemNumber = 0;
			timeAttack = 0;
			equipDeck = 0;
			badgeCoverNum = 0;
			for (int i = 0; i < 6; i++) {
				badgeID[i] = 0;
				badgeLV[i] = 0;
				badgeSub[i] = (char)0;
				bpScale[i] = 0.0f;
			}
			exchangeCount = 0;
			exchangeDate = 0;
			exchangeTime = 0;
			notEraseFlag = false;
		}

		public virtual void Serialize (BinaryWriter inBinaryWrite)
		{
			inBinaryWrite.Write (uniqueID);
			inBinaryWrite.Write (name);
			inBinaryWrite.Write (comment);
			inBinaryWrite.Write (twittername);
			inBinaryWrite.Write (twitterID);
			inBinaryWrite.Write (isTwitter);
			inBinaryWrite.Write (charID);
			inBinaryWrite.Write (esperPoint);
			inBinaryWrite.Write (noizeNumber);
			inBinaryWrite.Write (masterBadgeNumber);
			inBinaryWrite.Write (itemNumber);
			inBinaryWrite.Write (timeAttack);
			inBinaryWrite.Write (equipDeck);
			inBinaryWrite.Write (badgeCoverNum);
			for (int i = 0; i < 6; i++) {
				inBinaryWrite.Write (badgeID[i]);
				inBinaryWrite.Write (badgeLV[i]);
				inBinaryWrite.Write ((ushort)badgeSub[i]);
				inBinaryWrite.Write (bpScale[i]);
			}
			inBinaryWrite.Write (exchangeCount);
			inBinaryWrite.Write (exchangeDate);
			inBinaryWrite.Write (exchangeTime);
			inBinaryWrite.Write (notEraseFlag);
		}

		public virtual void Deserialize (BinaryReader inBinaryReader)
		{
			uniqueID = inBinaryReader.ReadString ();
			name = inBinaryReader.ReadString ();
			comment = inBinaryReader.ReadString ();
			twittername = inBinaryReader.ReadString ();
			twitterID = inBinaryReader.ReadString ();
			isTwitter = inBinaryReader.ReadBoolean ();
			charID = inBinaryReader.ReadUInt16 ();
			esperPoint = inBinaryReader.ReadUInt32 ();
			noizeNumber = inBinaryReader.ReadUInt16 ();
			masterBadgeNumber = inBinaryReader.ReadUInt16 ();
			itemNumber = inBinaryReader.ReadUInt16 ();
			timeAttack = inBinaryReader.ReadUInt32 ();
			equipDeck = inBinaryReader.ReadUInt16 ();
			badgeCoverNum = inBinaryReader.ReadUInt16 ();
			for (int i = 0; i < 6; i++) {
				badgeID[i] = inBinaryReader.ReadUInt16 ();
				badgeLV[i] = inBinaryReader.ReadInt16 ();
				badgeSub[i] = (char)inBinaryReader.ReadUInt16 ();
				bpScale[i] = inBinaryReader.ReadSingle ();
			}
			exchangeCount = inBinaryReader.ReadUInt32 ();
			exchangeDate = inBinaryReader.ReadUInt32 ();
			exchangeTime = inBinaryReader.ReadUInt32 ();
			notEraseFlag = inBinaryReader.ReadBoolean ();
		}
	}

	#endregion //--------------------

	#region シングルトン

	private static MiscParam mMiscParam = null;

	public static MiscParam GetMiscParam
	{
		get { return mMiscParam; }
	}

	public static MiscParam SetMiscParam
	{
		set { mMiscParam = value; }
	}

	public MiscParam()
	{
		// As with PlayerParam, the last MiscParam constructed is the one GetMiscParam returns.
		mMiscParam = this;

		friendData = new ExchangeData[cFriendMax];
		for (int i = 0; i < cFriendMax; i++) {
			friendData[i] = new ExchangeData();
		}
		nowfriendid = -1;
		lastfriendname = string.Empty;

		MyAccount = string.Empty;
		MyComment = string.Empty;
		MyTwitterName = string.Empty;
		MyTwitterID = string.Empty;
		TwitterKeywords = new string[] { string.Empty };

		OtosuGame_BP = new ushort[4];
		ResultType = ResultShare.eResultType.None;
	}

	#endregion //-------------------

	#region ローカル変数（public）

	// Friends
	public ExchangeData[] friendData { get; set; }
	public int nowfriendid { get; set; }
	public string lastfriendname { get; set; }
	public uint lastfriendexchangecount { get; set; }
	public int getbadgepoint { get; set; }
	public int transferCount { get; set; }

	// The player's own exchange data
	public string MyAccount { get; set; }
	public string MyComment { get; set; }
	public string MyTwitterName { get; set; }
	public string MyTwitterID { get; set; }
	public bool IsUseTwitter { get; set; }
	public ushort charID { get; set; }

	// Settings
	public string[] TwitterKeywords { get; set; }
	public bool IsHashHide { get; set; }
	public bool IsFriendTweetView { get; set; }
	public ushort menuBGM { get; set; }

	// Communication
	public bool IS_TUSIN { get; set; }
	public COMERR_ CommErrCode { get; set; }
	// The menu to run is kept across a params reset: the broken-save menu renews the params midway and runs on.
	private static MBSMENU_ sMbsMenuKind;
	public MBSMENU_ mbsMenuKind { get { return sMbsMenuKind; } set { sMbsMenuKind = value; } }
	public ushort TusinMenu_Num_Player { get; set; }
	public ushort TusinMenu_SelfPlayerNum { get; set; }
	public ushort TusinMenu_SelMap { get; set; }

	// Badge game
	public ushort[] OtosuGame_BP { get; set; }
	public bool OtosuGame_IsPracticeMode { get; set; }
	public ushort OtosuGame_Single_RoundNum { get; set; }
	public uint TotalGetBP { get; set; }
	public int TotalWinCount { get; set; }

	// Result
	public ResultShare.eResultType ResultType { get; set; }

	// Social
	public bool IsSocialAuthed { get; set; }
	public eAchievement AchieveBackup { get; set; }

	/// <summary>
	/// Achievement IDs (made by makeGameCenterText).
	/// </summary>
	private string[] GameCenterText;

	#endregion //---------------------

	#region ローカル関数（public）

	/// <summary>
	/// Friends registered.
	/// </summary>
	public int GetFriendNum ()
	{
		int num = 0;
		for (int i = 0; i < friendData.Length; i++) {
			if (friendData[i].uniqueID != string.Empty) {
				num++;
			}
		}
		return num;
	}

	/// <summary>
	/// Makes the achievement ID strings (each achievement's name is its ID).
	/// </summary>
	public void makeGameCenterText ()
	{
		string[] names = Enum.GetNames (typeof(eAchievement));
		GameCenterText = new string[names.Length];
		for (int i = 0; i < names.Length; i++) {
			GameCenterText[i] = names[i];
		}
	}

	/// <summary>
	/// Sends the earned achievements to the server again.
	/// </summary>
	public void UpdateGetAchieve ()
	{
		if (GameCenterText == null) {
			makeGameCenterText ();
		}
		Array values = Enum.GetValues (typeof(eAchievement));
		for (int i = 0; i < values.Length; i++) {
			eAchievement achieve = (eAchievement)values.GetValue (i);
			if ((AchieveBackup & achieve) != 0) {
				Social.ReportProgress (GameCenterText[i], 100.0, null);
			}
		}
	}

	/// <summary>
	/// CRC-32 (IEEE, reflected 0xEDB88320) of inLength bytes of inData from inOffset.
	/// </summary>
	public static uint CalcCrc32 (byte[] inData, int inOffset, int inLength)
	{
		uint crc = 0xFFFFFFFFu;
		for (int i = inOffset; i < inOffset + inLength; i++) {
			crc ^= inData[i];
			for (int b = 0; b < 8; b++) {
				if ((crc & 1u) != 0) {
					crc = (crc >> 1) ^ 0xEDB88320u;
				} else {
					crc >>= 1;
				}
			}
		}
		return ~crc;
	}

	public virtual void Serialize (BinaryWriter inBinaryWrite)
	{
		for (int i = 0; i < cFriendMax; i++) {
			friendData[i].Serialize (inBinaryWrite);
		}
		inBinaryWrite.Write (transferCount);
		inBinaryWrite.Write (MyAccount);
		inBinaryWrite.Write (MyComment);
		inBinaryWrite.Write (MyTwitterName);
		inBinaryWrite.Write (MyTwitterID);
		inBinaryWrite.Write (IsUseTwitter);
		inBinaryWrite.Write (charID);
		inBinaryWrite.Write (TwitterKeywords[0] ?? string.Empty);
		inBinaryWrite.Write (IsHashHide);
		inBinaryWrite.Write (IsFriendTweetView);
		inBinaryWrite.Write (menuBGM);
		inBinaryWrite.Write ((uint)AchieveBackup);
	}

	public virtual void Deserialize (BinaryReader inBinaryReader)
	{
		for (int i = 0; i < cFriendMax; i++) {
			friendData[i].Deserialize (inBinaryReader);
		}
		transferCount = inBinaryReader.ReadInt32 ();
		MyAccount = inBinaryReader.ReadString ();
		MyComment = inBinaryReader.ReadString ();
		MyTwitterName = inBinaryReader.ReadString ();
		MyTwitterID = inBinaryReader.ReadString ();
		IsUseTwitter = inBinaryReader.ReadBoolean ();
		charID = inBinaryReader.ReadUInt16 ();
		TwitterKeywords[0] = inBinaryReader.ReadString ();
		IsHashHide = inBinaryReader.ReadBoolean ();
		IsFriendTweetView = inBinaryReader.ReadBoolean ();
		menuBGM = inBinaryReader.ReadUInt16 ();
		AchieveBackup = (eAchievement)inBinaryReader.ReadUInt32 ();
	}

	#endregion //---------------------
}
