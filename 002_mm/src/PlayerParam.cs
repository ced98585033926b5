using System;
using System.IO;

/// <summary>
/// Holds the whole save state and writes it as one fixed-order binary stream with no length or
/// version fields. Every Serialize below must stay in step with its Deserialize. Adding, removing
/// or reordering any field shifts every byte after it for saves already written.
/// </summary>
[System.Serializable]
public class PlayerParam
{
	#region 定数の定義

	/// <summary>
	/// NEKU.Level最大
	/// </summary>
	public const int cNekuLevelMax = 100;

	/// <summary>
	/// Neku.Atk最大
	/// </summary>
	public const int cAtkMax = 100;

	/// <summary>
	/// Neku.Def最大
	/// </summary>
	public const int cDefMax = 100;

	/// <summary>
	/// Neku.HPMax最大
	/// </summary>
	public const int cHPMax = 9999;

	/// <summary>
	/// Neku.Brave最大
	/// </summary>
	public const int cBraveMax = 999;

	/// <summary>
	/// Neku.Luck最大
	/// </summary>
	public const int cLuckMax = 9999;

	/// <summary>
	/// Partner.Sync最大
	/// </summary>
	public const int cSyncMax = 3000;

	/// <summary>
	/// Neku.Yen最大
	/// </summary>
	public const int cYenMax = 9999999;

	/// <summary>
	/// 満腹度の初期最大値
	/// </summary>
	public const int cStomackMax = 24;

	/// <summary>
	/// 満腹度の最大最大値
	/// </summary>
	public const int cStomackMaxLimit = 6;

	/// <summary>
	/// Neku.Luck最大
	/// </summary>
	public const int cLuckFoodMax = 900;

	/// <summary>
	/// 戦闘ランク最大点数
	/// </summary>
	public const uint cAntennaBattleMax = 65535;

	/// <summary>
	/// PSCORE(&シキ)最大
	/// </summary>
	public const uint cEsperPointMax = 141421356;

	/// <summary>
	/// 通信ランク最大点数
	/// </summary>
	public const uint cCommunicationMax = 65535;

	/// <summary>
	/// 総プレイ時間最大（100時間）
	/// </summary>
	public const float cTotalPlayTimeMax = 360000.0f * 10f;

	/// <summary>
	/// ベストタイム最大（10時間）
	/// </summary>
	public const float cBestTimeMax = 360000.0f;

	/// <summary>
	/// パートナー数の定数
	/// </summary>
	public const int cPartnerMax = 3;

	/// <summary>
	/// バッジセットMAX数
	/// </summary>
	public const int cSetItemMax = 4;

	/// <summary>
	/// アイテム所持数上限
	/// </summary>
	public const int cItemNumMax = 9;

	/// <summary>
	/// セットバッジMAX数
	/// </summary>
	public const uint cSetBadgeMax = 6;

	/// <summary>
	/// 個数最大
	/// </summary>
	public const uint cBadgeNumMax = 99;

	/// <summary>
	/// バッジ最大所持数
	/// </summary>
	public const uint cStockBadgeMax = 256;

	/// <summary>
	/// マスターバッジ数の最大
	/// </summary>
	private const uint cMasterBadgeMax = 32 * 9 + 16;

	/// <summary>
	/// マスターバッジ用の配列を押し広げる数
	/// </summary>
	private const uint cMasterBadgeExpansion = 16;

	/// <summary>
	/// マスターバッジ配列用を押し広げた後の配列数
	/// </summary>
	public const uint cMasterBadgeArrayMax = cMasterBadgeMax + cMasterBadgeExpansion;

	/// <summary>
	/// デッキ格納バッジMAX数
	/// </summary>
	public const uint cDeckBadgeMax = 4;

	/// <summary>
	/// バッジスロット初期装着数
	/// </summary>
	public const uint cBadgeSlotBaseNum = 2;

	/// <summary>
	/// トレンド情報を持つエリアの最大
	/// </summary>
	public const uint cTrendAreaMax = 21;

	/// <summary>
	/// ショップ施設の最大数
	/// </summary>
	public const uint cShopCastMax = 35;

	/// <summary>
	/// 章クエスト達成の最大章数
	/// </summary>
	public const uint cChapterQuestMax = 4;

	/// <summary>
	/// ショップクエストフラグ数
	/// </summary>
	public const uint cShopQuestFlagMax = 16;

	/// <summary>
	/// Exp計算 基本値
	/// </summary>
	public const uint cLevelExpBase = 0;

	/// <summary>
	/// Exp計算 レベルにかける係数
	/// </summary>
	public const uint cLevelExpCoefficien = 100;

	/// <summary>
	/// BadgeSetID 装備無し
	/// </summary>
	public const ushort cBadgeSetNone = 65535;

	/// <summary>
	/// ShopID 装備無し
	/// </summary>
	public const ushort cShopSetNone = 65535;

	#endregion //--------------------

	#region シングルトン

	private static PlayerParam mPlayerParam = null;

	/// <summary>
	/// PlayerParamを取得
	/// </summary>
	/// <value>PlayerParamEntity</value>
	public static PlayerParam GetPlayerParam
	{
		get { return mPlayerParam; }
	}

	/// <summary>
	/// PlayerParam仮設定
	/// </summary>
	/// <value>PlayerParamEntity</value>
	public static PlayerParam SetPlayerParam
	{
		// Overwrites the shared instance with no checks, so callers can swap in a loaded or test
		// instance; null is accepted as well.
		set { mPlayerParam = value; }
	}

	/// <summary>
	/// コンストラクタ
	/// </summary>
	public PlayerParam()
	{
		// Every construction replaces the static instance, including instances built only to load
		// into or to compare. The last PlayerParam constructed is the one GetPlayerParam returns.
		mPlayerParam = this;

		Neku = new NekuData();
		Partner = new PartnerData();
		SetBadge = new SetBadgeData();
		StockBadge = new StockBadgeData();
		MasterBadge = new MasterBadgeData();
		DeckBadge = new DeckBadgeData();
		StockItem = new StockItemData();
		ItemGet = new ItemGetData();
		Trend = new TrendData();
		// Orders each area's Ranking by the starting points from TrendInfo, so a fresh save
		// already has a sorted ranking rather than the plain enum order.
		Trend.RankingSort();
		ShopCast = new ShopCastData();
		MenuMapFlags = new MenuMapFlagsData();
		Report = new ReportData();
		PastReport = new PastReportData();
		NoizeReport = new NoizeReportData();
		NoizeTime = new NoizeReportTime();
		ChapterQuest = new ChapterQuestData();
		ShopQuest = new ShopQuestData();
		ExpansionItem = new ExpansionItemData();

		ChapterID = eChapterType.Shiki_Day1;
		MenuMap = eFieldType.CE001;
		ShopID = eShopType.CE002_D_S1;
		ShopIDDP = eShopType.CE002_D;
		MenuFlag = eMenuFlag.BGMStart;
		GameFlag = eGameFlag.None;
		TrendBase = eBrandType.Rat;
		// Creates 47 bits, all set. On save they are packed into 6 bytes (48 bits). After a load
		// the array is rebuilt from those bytes, so its Length becomes 48, not 47.
		ShopOpenFlag = new System.Collections.BitArray(47, true);
		TotalPlayTime = 0.0f;
		AntennaBattleNum = 0;
		CommunicationShopID = 0;	// セーブ用
			
		MenuHelpOpenFlag = 0;
		TutorialCount = 0;

		BattleBGMPrevID = 22;
		BattleBGMUsedFlag = 0;
	}

	#endregion //-------------------

	#region ローカル変数（public）

	/// <summary>
	/// Nekuの情報
	/// </summary>
	public NekuData Neku { get; set; }

	/// <summary>
	/// Partnerの情報
	/// </summary>
	public PartnerData Partner { get; set; }

	/// <summary>
	/// セットしているバッジ情報
	/// </summary>
	public SetBadgeData SetBadge { get; set; }

	/// <summary>
	/// 所持バッジ情報
	/// </summary>
	public StockBadgeData StockBadge { get; set; }

	/// <summary>
	/// マスターバッジ情報
	/// </summary>
	public MasterBadgeData MasterBadge { get; set; }

	/// <summary>
	/// デッキバッジ情報
	/// </summary>
	public DeckBadgeData DeckBadge { get; set; }

	/// <summary>
	/// 所持アイテム情報
	/// </summary>
	public StockItemData StockItem { get; set; }

	/// <summary>
	/// 取得アイテム情報
	/// </summary>
	public ItemGetData ItemGet { get; set; }

	/// <summary>
	/// トレンド情報
	/// </summary>
	public TrendData Trend { get; set; }

	/// <summary>
	/// ショップ施設の情報
	/// </summary>
	public ShopCastData ShopCast { get; set; }

	/// <summary>
	/// メニューマップフラグ
	/// </summary>
	public MenuMapFlagsData MenuMapFlags { get; set; }

	/// <summary>
	/// リザルト等で表示する情報
	/// </summary>
	public ReportData Report { get; set; }

	/// <summary>
	/// 過去の主人公ステータス
	/// </summary>
	public PastReportData PastReport { get; set; }

	/// <summary>
	/// ノイズリザルト情報
	/// </summary>
	public NoizeReportData NoizeReport { get; set; }

	/// <summary>
	/// ノイズリザルトのベストタイム情報
	/// </summary>
	public NoizeReportTime NoizeTime { get; set; }

	/// <summary>
	/// 章クエスト達成フラグ
	/// </summary>
	public ChapterQuestData ChapterQuest { get; set; }

	/// <summary>
	/// アンテナヘルプの開閉状態
	/// </summary>
	public UInt16 MenuHelpOpenFlag	{ get; set; }

	/// <summary>
	/// ショップクエストフラグ
	/// </summary>
	public ShopQuestData ShopQuest { get; set; }

	/// <summary>
	/// 現在の章ID
	/// </summary>
	public eChapterType ChapterID { get; set; }

	/// <summary>
	/// 現在のMap
	/// </summary>
	public eFieldType MenuMap { get; set; }

	/// <summary>
	/// 現在のショップリストID
	/// </summary>
	public eShopType ShopID { get; set; }

	/// <summary>
	/// ゲームをプレイしたDSのリストID
	/// </summary>
	public eShopType ShopIDDP { get; set; }

	/// <summary>
	/// 現在のメニューフラグ
	/// </summary>
	public eMenuFlag MenuFlag { get; set; }

	/// <summary>
	/// 現在のゲームフラグ
	/// </summary>
	public eGameFlag GameFlag { get; set; }

	/// <summary>
	/// ランクBGの状態
	/// </summary>
	public eBrandType TrendBase { get; set; }

	/// <summary>
	/// セーブ用に保存したショップID
	/// </summary>
	public UInt16 CommunicationShopID { get; set; }

	/// <summary>
	/// アンテナ戦闘勝利数(指令所で指定された数の判定用)
	/// </summary>
	public UInt16 AntennaBattleNum { get; set; }

	/// <summary>
	/// チュートリアルの回数
	/// </summary>
	public UInt16 TutorialCount { get; set; }

	/// <summary>
	/// 総プレイ時間
	/// </summary>
	public float TotalPlayTime { get; set; }

	/// <summary>
	/// ショップの開放・開封情報
	/// </summary>
	public System.Collections.BitArray ShopOpenFlag { get; set; }

	/// <summary>
	/// 装備変更を行ったＦＳの現地到着タイム(Report用)
	/// </summary>
	public uint equipEnterTime	{ get; set; }

	/// <summary>
	/// ビヒモスAI処理用-前回戦闘曲ID
	/// </summary>
	public int BattleBGMPrevID	{ get; set; }

	/// <summary>
	/// ビヒモスAI処理用-戦闘曲使用フラグ
	/// </summary>
	public int BattleBGMUsedFlag	{ get; set; }

	/// <summary>
	/// 追加アイテムデータ
	/// </summary>
	public ExpansionItemData ExpansionItem { get; set; }

	#endregion //---------------------

	#region ローカル関数（public）

	/// <summary>
	/// Writes the sub-blocks first and the scalar fields after them. Deserialize reads in exactly
	/// this sequence, so the two lists must always change together.
	/// </summary>
	public virtual void Serialize (BinaryWriter inBinaryWrite)
	{
		// Serialize処理
		Neku.Serialize (inBinaryWrite);
		Partner.Serialize (inBinaryWrite);
		SetBadge.Serialize (inBinaryWrite);
		StockBadge.Serialize (inBinaryWrite);
		MasterBadge.Serialize (inBinaryWrite);
		DeckBadge.Serialize (inBinaryWrite);
		StockItem.Serialize (inBinaryWrite);
		ItemGet.Serialize (inBinaryWrite);
		Trend.Serialize (inBinaryWrite);
		ShopCast.Serialize (inBinaryWrite);
		MenuMapFlags.Serialize (inBinaryWrite);
		Report.Serialize (inBinaryWrite);
		PastReport.Serialize (inBinaryWrite);
		NoizeReport.Serialize (inBinaryWrite);
		NoizeTime.Serialize (inBinaryWrite);
		ChapterQuest.Serialize (inBinaryWrite);
		ShopQuest.Serialize (inBinaryWrite);
		ExpansionItem.Serialize (inBinaryWrite);

		// Each enum is written as a 4-byte int whatever its declared base type. The reader casts
		// the value back without range checks, so an unknown number loads as an undefined enum
		// value.
		inBinaryWrite.Write ((int)ChapterID);
		inBinaryWrite.Write ((int)MenuMap);
		inBinaryWrite.Write ((int)ShopID);
		inBinaryWrite.Write ((int)ShopIDDP);
		inBinaryWrite.Write ((int)MenuFlag);
		inBinaryWrite.Write ((int)GameFlag);
		inBinaryWrite.Write ((int)TrendBase);
		// These three ushorts take 2 bytes each, and TotalPlayTime takes 4 bytes as a float.
		inBinaryWrite.Write (CommunicationShopID);
		inBinaryWrite.Write (AntennaBattleNum);
		inBinaryWrite.Write (TutorialCount);
		inBinaryWrite.Write (TotalPlayTime);
		inBinaryWrite.Write (equipEnterTime);

		// Six bytes hold up to 48 bits. BitArray.CopyTo packs bit 0 into the low bit of byte 0.
		// With the 47 bits created in the constructor, the top bit of the last byte stays 0.
		int tByteSize = (int)6;
		byte[] tNum = new byte[tByteSize];

		// If ShopOpenFlag ever held more than 48 bits, CopyTo would throw because the 6-byte
		// buffer is too small.
		ShopOpenFlag.CopyTo (tNum, 0);
		inBinaryWrite.Write (tNum);

		inBinaryWrite.Write (BattleBGMPrevID);
		inBinaryWrite.Write (BattleBGMUsedFlag);

		return;
	}

	public virtual void Deserialize (BinaryReader inBinaryReader)
	{
		// Deserialize処理
		Neku.Deserialize (inBinaryReader);
		Partner.Deserialize (inBinaryReader);
		SetBadge.Deserialize (inBinaryReader);
		StockBadge.Deserialize (inBinaryReader);
		MasterBadge.Deserialize (inBinaryReader);
		DeckBadge.Deserialize (inBinaryReader);
		StockItem.Deserialize (inBinaryReader);
		ItemGet.Deserialize (inBinaryReader);
		Trend.Deserialize (inBinaryReader);
		ShopCast.Deserialize (inBinaryReader);
		MenuMapFlags.Deserialize (inBinaryReader);
		Report.Deserialize (inBinaryReader);
		PastReport.Deserialize (inBinaryReader);
		NoizeReport.Deserialize (inBinaryReader);
		NoizeTime.Deserialize (inBinaryReader);
		ChapterQuest.Deserialize (inBinaryReader);
		ShopQuest.Deserialize (inBinaryReader);
		ExpansionItem.Deserialize (inBinaryReader);

		ChapterID = (eChapterType)inBinaryReader.ReadInt32 ();
		MenuMap = (eFieldType)inBinaryReader.ReadInt32 ();
		ShopID = (eShopType)inBinaryReader.ReadInt32 ();
		ShopIDDP = (eShopType)inBinaryReader.ReadInt32 ();
		MenuFlag = (eMenuFlag)inBinaryReader.ReadInt32 ();
		GameFlag = (eGameFlag)inBinaryReader.ReadInt32 ();
		TrendBase = (eBrandType)inBinaryReader.ReadInt32 ();
		CommunicationShopID = inBinaryReader.ReadUInt16 ();
		AntennaBattleNum = inBinaryReader.ReadUInt16 ();
		TutorialCount = inBinaryReader.ReadUInt16 ();
		TotalPlayTime = inBinaryReader.ReadSingle ();
		equipEnterTime = inBinaryReader.ReadUInt32 ();

		// Must read the same 6 bytes Serialize wrote. ReadBytes returns fewer bytes at end of
		// stream, which would give a shorter bit array instead of an exception.
		int tByteSize = (int)6;
		byte[] tNum = inBinaryReader.ReadBytes (tByteSize);
		// BitArray(byte[]) gives 8 bits per byte, so the loaded array has 48 entries.
		ShopOpenFlag = new System.Collections.BitArray (tNum);

		BattleBGMPrevID = inBinaryReader.ReadInt32 ();
		BattleBGMUsedFlag = inBinaryReader.ReadInt32 ();

		return;
	}

	/// <summary>
	/// inPartnerTypeから欲しい情報を返す
	/// </summary>
	/// <param name="inPartnerType">パートナーの種類</param>
	public PartnerInfo GetPartnerInfo (ePartnerType inPartnerType)
	{
		// Returns null for None and for any type without a slot (MAX, Tutorial, Last). Callers
		// must check for null.
		PartnerInfo tReturnType = null;

		if (inPartnerType == ePartnerType.None) {
			return tReturnType;
		}

		// The array slot follows the order in which the PartnerInfo constructor assigns types: 0
		// is Shiki, 1 is Joshua, 2 is Beat.
		switch (inPartnerType) {
		case ePartnerType.Shiki:
			tReturnType = Partner.PartnerArray[0];
			break;
		case ePartnerType.Joshua:
			tReturnType = Partner.PartnerArray[1];
			break;
		case ePartnerType.Beat:
			tReturnType = Partner.PartnerArray[2];
			break;
		default:
			break;
		}

		return tReturnType;
	}

	/// <summary>
	/// NEKUのレベルアップ必要経験値計算処理
	/// </summary>
	/// <param name="inLevel">今現在のＬＶ</param>
	public static uint PlayerGetNextExp (uint inLevel)
	{
		// 経験値の計算式
		return cLevelExpBase + cLevelExpCoefficien * inLevel;
	}

	/// <summary>
	/// ポークシテイのエリアで有効になるブランドを返す処理
	/// </summary>
	/// <param name="inFieldType">Fieldの配列ＩＤ</param>
	public static eBrandType GetPorkCityEnableBrand (eFieldType inFieldType)
	{
		// One brand per MK field in field order, 13 entries for MK001 to MK013. This order differs
		// from the eBrandType order.
		eBrandType[] tBrandType = new eBrandType[]{
			eBrandType.Rat,
			eBrandType.Cow,
			eBrandType.Ape,
			eBrandType.Dog,
			eBrandType.Snake,
			eBrandType.Wildboar,
			eBrandType.Horse,
			eBrandType.Sheep,
			eBrandType.Dragon,
			eBrandType.Bird,
			eBrandType.Rabbit,
			eBrandType.Tiger,
			eBrandType.Cat
		};
		
		// Index = field − MK001. For example MK003 gives index 2, which is Ape. Any field outside
		// MK001 to MK013 falls outside the 13-entry table and throws IndexOutOfRangeException.
		return tBrandType[(int)inFieldType - (int)eFieldType.MK001];
	}

	/// <summary>
	/// 過去充電データ用のセーブデータ作成処理
	/// </summary>
	public void SavePastReportDataMake (eChapterType inChapter)
	{
		// Always stamps the current time.
		SavePastReportDataMake (true, inChapter);
	}

	/// <summary>
	/// 過去充電データ用のセーブデータ作成処理
	/// </summary>
	public void SavePastReportDataMake (bool inIsUpdateDate, eChapterType inChapter)
	{
		// The three counts are refreshed first so that the Report clone taken next holds the
		// current numbers, not those from the last refresh.
		Report.NoizeNum = (ushort)ParameterUtility.GetNoizeReportFillNum ();
		Report.MasterBudgeNum = (ushort)ParameterUtility.GetMasterBadgeFillNum ();
		Report.ItemNum = (ushort)ParameterUtility.GetItemListFillNum ();

		// Cloned so that later changes to the live Report do not alter the snapshot.
		PastReport.Report = Report.Clone ();
		// Passing false keeps the snapshot's earlier timestamp while its contents are replaced.
		if (inIsUpdateDate == true) {
			PastReport.DataTime = DateTime.Now;
		}
		
		// None means "use the current chapter"; any other value overrides it.
		if (inChapter != eChapterType.None) {
			PastReport.Chapter = inChapter;
		} else {
			PastReport.Chapter = ChapterID;
		}

		PastReport.MenuMap = MenuMap;
		// The narrowing cast to ushort would wrap values above 65535.
		PastReport.BadgeEquipMax = (ushort)ParameterUtility.GetBadgeSlotEquipNum ();
		// Neku and Partner are deep copies made through a serialize round trip, so the snapshot
		// stays independent of the live data.
		PastReport.Neku = Neku.Clone ();
		PastReport.Partner = Partner.Clone ();

		return;
	}

	#endregion //-------------------

	#region ローカル列挙子

	/// <summary>
	/// バッジスロットのタイプ
	/// </summary>
	public enum eBadgeSlotType
	{
		Main,		// メインバッジスロット
		Sub,		// サブバッジスロット
		Always		// 初期から使用しているバッジスロット
	}

	/// <summary>
	/// バッジ並び替えのタイプ
	/// </summary>
	public enum eBadgeSortType
	{
		None,		// 並び替えなし
		Number,		// ナンバー順
		Psychic,	// サイキック順
		BattleCount	// 装備回数多い順
	}

	/// <summary>
	/// ブランドのタイプ
	/// </summary>
	public enum eBrandType
	{
		Rat,		// 鼠
		Cow,		// 牛
		Tiger,		// 虎
		Rabbit,		// 兎
		Dragon,		// 竜
		Snake,		// 蛇
		Horse,		// 馬
		Sheep,		// 羊
		Ape,		// 猿
		Bird,		// 鳥
		Dog,		// 犬
		Wildboar,	// 猪
		Cat,		// 猫
		BayBadge,	// バッジ
		None,		// 未登録用
		MAX,		// 最大数
		Invalid = None,

		/// <summary>
		/// Alias equal to 13, the count of the zodiac brands Rat to Cat. It shares its value with
		/// BayBadge, so the two compare equal.
		/// </summary>
		ZodiacMAX = Cat + 1,	// 十二支の個数

		// Equipment brand names used by the item table, which lists its brands in this enum's order.
		Stripe = Rat, Star = Cow, Rokku = Tiger, Princess = Rabbit, Kung = Dragon, Summer = Snake, Lady = Horse,
		DokiDoki = Sheep, Sake = Ape, Jewel = Bird, Tuyopon = Dog, Island = Wildboar, Chance = Cat, Snook = BayBadge,
		Max = MAX,
	};

	/// <summary>
	/// 章のタイプ
	/// </summary>
	public enum eChapterType {
		Shiki_Day1,		// シキDay1
		Shiki_Day2,		// シキDay2
		Shiki_Day3,		// シキDay3
		Shiki_Day4,		// シキDay4
		Shiki_Day5,		// シキDay5
		Shiki_Day6,		// シキDay6
		Shiki_Day7,		// シキDay7
		Joshua_Day1,	// ジョシュアDay1
		Joshua_Day2,	// ジョシュアDay2
		Joshua_Day3,	// ジョシュアDay3
		Joshua_Day4,	// ジョシュアDay4
		Joshua_Day5,	// ジョシュアDay5
		Joshua_Day6,	// ジョシュアDay6
		Joshua_Day7,	// ジョシュアDay7
		Beat_Day1,		// ビートDay1
		Beat_Day2,		// ビートDay2
		Beat_Day3,		// ビートDay3
		Beat_Day4,		// ビートDay4
		Beat_Day5,		// ビートDay5		
		Beat_Day6,		// ビートDay6
		Beat_Day7,		// ビートDay7
		Secret,			// 隠し
		/// <summary>
		/// MAX is 22 and sizes per-chapter arrays. None is 23, outside that range, so it must never
		/// be used as an index.
		/// </summary>
		MAX,			// 章の最大値
		None,			// 未登録用
		// Chapters the shared field code names that this game does not have.
		Beat_Trio1_Day1, Beat_Trio1_Day2, PDLC_Day1,
	};

	/// <summary>
	///  難易度のタイプ
	/// </summary>
	public enum eDifficultyType {
		Easy,			// イージー
		Normal,			// ノーマル
		Hard,			// ハード
		Ultimate,		// アルティメット
		None,			// 未登録用
	}

	// Badge, treasure and equipment numbers the B chapters name; each value is the number in its name.
	public enum eBADGE { PD15 = 15, PD20 = 20, PD70 = 70, PD71 = 71 }
	public enum eITEMTREA_NO { FM0018_01 = 18, FM0032_01 = 32, TP81 = 81, TP82 = 82, TP83 = 83 }
	public enum eITEMEQU_NO { EM76 = 76, EM81 = 81 }

	/// <summary>
	///  フィールドのタイプ
	/// </summary>
	public enum eFieldType
	{
		CE001,	// CE001 秋葉原南地区
		CE002,	// CE002 秋葉原北地区
		CE003,	// ＪＲ秋葉原駅
		CE004,	// 2D19 8番地
		NO001,	// りんかい線新木場駅
		NO002,	// りんかい線国際展示場前駅
		NO003,	// りんかい線東京テレポート駅
		NO004,	// りんかい線東京テレポート駅本社ビル前
		NO005,	// りんかい線東京テレポート駅総合案内前
		NO006,	// りんかい線東京テレポート駅Ｂ１屋上入り口前
		NO008,	// りんかい線東京テレポート駅Ａ１ビル通路
		NO009,	// りんかい線東京テレポート駅Ａ２ビル通路
		NO010,	// りんかい線東京テレポート駅箱庭国道通路
		EA001,	// 11番地
		EA002,	// 9番地
		EA003,	// 38番地
		SO001,	// 6番地
		SO002,	// 麻布十番駅
		WE001,	// ATAGOドミノ
		WE003,	// ATAGOドミノ集合場所前（扉）
		WE004,	// ATAGOドミノ控室
		WE005,	// 神谷町駅前
		MK001,	// 日本橋 電気街
		MK002,	// 日本橋 電気街
		MK003,	// 日本橋 電気街
		MK004,	// 日本橋 電気街
		MK005,	// 日本橋 電気街
		MK006,	// 日本橋 電気街
		MK007,	// 日本橋 電気街
		MK008,	// 日本橋 電気街
		MK009,	// 日本橋 電気街
		MK010,	// 日本橋 電気街
		MK011,	// 日本橋 電気街
		MK012,	// 日本橋 電気街
		MK013,	// 日本橋 電気街
		EX001,	// 日本橋 外部ライブ
		EX002,	// 日本橋 外部ライブ
		EX003,	// 日本橋 外部ライブ
		EX004,	// 日本橋 外部ライブ
		EX005,	// 日本橋 外部ライブ
		EX006,	// 日本橋 外部ライブ
		/// <summary>
		/// MAX is 41 and sizes MenuMapFlagsData. Changing the member list changes the save layout.
		/// </summary>
		MAX,	// フィールドの最大値

		/// <summary>
		/// Alias equal to 21. It shares its value with WE005, so WE005.ToString() may print either
		/// name. It sizes TrendData and matches cTrendAreaMax.
		/// </summary>
		TrendAreaMax = 21,	// それぞれの地域にあるランクBGの数

		// The fields past the trend areas, as BattleUtility reads them: the first one after the
		// trend areas, and the electric town with its outer live venues.
		MarkCity_Parking = TrendAreaMax,
		MarkCity_SaftyZone = MK001,
		MarkCity_EX = EX006,
	}

	/// <summary>
	/// ゲームフラグ
	/// </summary>
	[Flags]
	public enum eGameFlag
	{
		None = 0,				// 無し
		BackupSave = 1 << 0,	// ロールバックバックアップ有り
		MasterBadgeComp = 1 << 1,	// マスターバッジコンプフラグ
	}

	/// <summary>
	/// メニューフラグ
	/// </summary>
	[Flags]
	public enum eMenuFlag
	{
	    None = 0,              // 無し
	    BGMStart = 1 << 0,	   // CE004からメニュー画面へ
		ChapterSave = 1 << 1,  // 選択画面に戻ったら格納ポイント選択
		FriendShop = 1 << 2,   // 任意／シキアイコン→選択画面
		ResultCommunication = (1 << 3),	// 通信リザルト画面
		ResultSleep = (1 << 4),	// 就眠リザルト画面
		ResultMABS1P	= (1 << 5),	// MABSのシングルプレイ開始
		ResultMABS2P	= (1 << 6),	// MABSのマルチプレイ開始
		/// <summary>
		/// Combines the 1P and 2P bits. Testing (flag &amp; ResultMABS) != 0 matches either mode,
		/// whereas an equality test matches only when both bits are set.
		/// </summary>
		ResultMABS = (1 << 5) | (1 << 6),	// MABSリザルト画面
		SaveToTitle = (1 << 7),	// セーブ後のタイトル遷移
	}

	/// <summary>
	///  メニューマップフラグ
	/// </summary>
	[Flags]
	public enum eMenuMapFlag
	{
		None = 0,
		HelpEnable = 1 << 0,
		ElectricWave = 1 << 1,	// 白電波：対象イベント用
		Exclamation = 1 << 2,	// 黄電波：対象施設隣接
	}

	/// <summary>
	/// noize report ID
	/// </summary>
	public enum eNoizeReportID
	{
		KAERU,				// カエルタコ
		OTAMA = 9,			// クーモ00ォ
		OKAMI = 11,			// オカミタコ
		KUMA = 14,			// テルテルエンジェル
		KOUMORI = 17,		// コウモリン
		KAMAITACHI = 19,	// カマイタチン
		MOGURA = 23,		// モーグルグル
		PENGIN = 25,		// ペンギンダ
		KURAGE = 28,		// クラビ☆クラゲ
		YAMAARASHI = 32,		// サラマンダイル
		KANGARU = 38,		// カンガルルン
		KITUNE = 41,		// デジタキリツネ
		WAIBAN = 44,		// ワイヤオッドガール
		SAI = 48,			// サイ・サイキィ
		KANI = 52,			// アラアラ=アラバリエ
		KARASU = 57,		// バレバレ〇まる
		SAME = 60,			// ねこのねセロリ
		ZOU = 63,			// にごリー・ばなな
		BUTA = 66,			// ニコ☆ちん
		BUTA1, BUTA4, BUTA5, BUTA6, BUTA7, BUTA8, BUTA9, BUTA10, BUTA11,	// 67..75: the forms of ENM026
		SINI_1 = 76,		// サイレントサイプシー
		SINI_2 = 77,		// カゲロマイマイ
		SINI_3 = 78,		// ドレッドフライデー
		BEAT = 79,			// スーサイ
		SUBLEAD_1 = 80,		// アズライトエンジェル
		SUBLEAD_2 = 81,		// フラットライナー
		LEADER_1 = 82,		// ソウルハント
		LEADER_2 = 83,		// デッドエンドビーチ
		HIGHER_1 = 84,		// ヤミカグラ=シンサツ
		HIGHER_2 = 85,		// バイオレントウィール
		HIGHER_3 = 86,		// デバグハザード
		BOSKOU_1 = 87,		// ダークライブ
		BOSKOU_2 = 88,		// ブラッドペイン (改手前)
		BOSKARASU = 89,		// ブラッドペイン
		HITUZI = 90,		// フロイトブラザーズ
		LION = 91,			// ジゴクモドキ
		TORA = 92,			// グロテスコマック
		COBRA = 93,			// グロテスコドール
		DORAGON = 94,		// グロテスコソードマン
		HANEKOMA = 95,		// ヌァザ
		// Reports that GetEnmIndex gives past the 96 seals the report screen shows.
		WANWAN, BossPlayer01,
		/// <summary>
		/// MAX follows BossPlayer01 (97), so it is 98. Arrays sized by it keep an entry for every
		/// number 0 to 97, including the gaps between named IDs.
		/// </summary>
		MAX,
		// Boss reports under the names GetEnmIndex uses.
		Boss02_Tora = TORA, Boss03_Lion = LION, Boss15_ARC = LEADER_1, Boss16_ARC = SUBLEAD_1, BOS003_04 = HANEKOMA,
	};
		
	/// <summary>
	/// パートナーのタイプ
	/// </summary>
	/// <summary>
	/// Index of a partner's sync value in the food tables: Neko, Sikiko, Joshua, Toppi.
	/// </summary>
	public enum ePartnerID
	{
		Neko,
		Sikiko,
		Joshua,
		Toppi,
	}

	public enum ePartnerType
	{
		None,	// パートナー無し
		Shiki,	// シキ
		Joshua,	// ジョシュア
		Beat,	// ビート
		/// <summary>
		/// Tutorial and Last come after MAX, so they have no slot in PartnerData.
		/// </summary>
		MAX,	// パートナー数
		Max = MAX,
		Tutorial,	// チュートリアル用
		Last,		// 最終ボス用
	};

	/// <summary>
	/// ショップのタイプ
	/// </summary>
	public enum eShopType
	{
		CE002_D,		// CE002 ＪＲ秋葉原駅ホーム、マジックレイ
		CE002_D_S1,		// CE002 ＪＲ秋葉原駅ホーム、マジックレイ：デフォルト
		CE002_D_S2,		// CE002 ＪＲ秋葉原駅ホーム、マジックレイ：デフォルト：電波受信のみ
		CE002_D_S3,		// CE002 ＪＲ秋葉原駅ホーム、マジックレイ：中身
		CE002_D_S4,		// CE002 ＪＲ秋葉原駅ホーム、マジックレイ：中身：電波受信のみ
		CE004_D,		// CE004 2D19 8番地　イ・ホナー
		CE004_D_S1,		// CE004 2D19 8番地　イ・ホナー：デフォルト
		CE004_D_S2,		// CE004 2D19 8番地　イ・ホナー：デフォルト：電波受信のみ
		CE004_D_S3,		// CE004 2D19 8番地　イ・ホナー：中身
		CE004_D_S4,		// CE004 2D19 8番地　イ・ホナー：中身：電波受信のみ
		NO001_S1,		// NO001 りんかい線　新木場駅：改札付近
		NO002_S1,		// NO002 りんかい線　国際展示場前駅  ：改札付近
		NO003_S1,		// NO00３ りんかい線　東京テレポート駅 ：中央エスカレータ下
		NO004_D,		// NO004 りんかい線　東京テレポート駅本社ビル前  ：本部
		NO004_D_S1,		// NO004 りんかい線　東京テレポート駅本社ビル前  ：本部 
		NO004_D_S2,		// NO004 りんかい線　東京テレポート駅本社ビル前  ：本部
		NO004_D_S3,		// NO004 りんかい線　東京テレポート駅本社ビル前  ：本部
		NO004_D_S4,		// NO004 りんかい線　東京テレポート駅本社ビル前  ：本部
		NO005_D,		// NO005 りんかい線　東京テレポート駅　総合案内前  ：総合案内
		NO005_D_S1,		// NO005 りんかい線　東京テレポート駅　総合案内前  ：総合案内 
		NO005_D_S2,		// NO005 りんかい線　東京テレポート駅　総合案内前  ：総合案内
		NO005_D_S3,		// NO005 りんかい線　東京テレポート駅　総合案内前  ：総合案内
		NO005_D_S4,		// NO005 りんかい線　東京テレポート駅　総合案内前  ：総合案内
		NO006_S1,		// NO0０６ りんかい線　東京テレポート駅Ｂ１屋上入り口前
		NO006_S2,		// NO0０６ りんかい線　東京テレポート駅Ｂ１屋上入り口前 ：売り切れ
		NO008_D,		// NO008 りんかい線　東京テレポート駅　Ａ１ビル付近  ：バッグ売り場
		NO008_D_S1,		// NO008 りんかい線　東京テレポート駅　Ａ１ビル付近  ：バッグ売り場 
		NO008_D_S2,		// NO008 りんかい線　東京テレポート駅　Ａ１ビル付近  ：バッグ売り場
		NO008_D_S3,		// NO008 りんかい線　東京テレポート駅　Ａ１ビル付近  ：バッグ売り場
		NO008_D_S4,		// NO008 りんかい線　東京テレポート駅　Ａ１ビル付近  ：バッグ売り場
		NO009_D,		// NO009 りんかい線　東京テレポート駅　Ａ２ビル付近  ：通路右フロア
		NO009_D_S1,		// NO009 りんかい線　東京テレポート駅　Ａ２ビル付近  ：通路右フロア 
		NO009_D_S2,		// NO009 りんかい線　東京テレポート駅　Ａ２ビル付近  ：通路右フロア
		NO009_D_S3,		// NO009 りんかい線　東京テレポート駅　Ａ２ビル付近  ：通路右フロア
		NO009_D_S4,		// NO009 りんかい線　東京テレポート駅　Ａ２ビル付近  ：通路右フロア
		NO010_S1,		// NO010 りんかい線　東京テレポート駅箱庭国道通路
		EA003_S1,		// EA003 38番地
		EA003_S2,		// EA003 38番地 ：売り切れ
		WE001_S1,		// WE001 ATAGOドミノ
		WE001_S2,		// WE001 ATAGOドミノ
		WE001_S3,		// WE001 ATAGOドミノ ： 改造前
		WE003_S1,		// WE003 ATAGOドミノ  集合場所前（扉）
		WE004_D,		// WE004 ATAGOドミノ控室　小馬宮騎亜
		WE004_D_S1,		// WE004 ATAGOドミノ控室　小馬宮騎亜：デフォルト
		WE004_D_S2,		// WE004 ATAGOドミノ控室　小馬宮騎亜：デフォルト：電波受信のみ
		WE004_D_S3,		// WE004 ATAGOドミノ控室　小馬宮騎亜：中身
		WE004_D_S4,		// WE004 ATAGOドミノ控室　小馬宮騎亜：中身：電波受信のみ
		/// <summary>
		/// MAX is 49 and counts every shop type, which is a different figure from cShopCastMax and
		/// from the 47 shop-open bits.
		/// </summary>
		MAX,			// ショップ施設の数
	}
	#endregion //---------------------
	
	#region Guts関係の構造体処理
	
	/// <summary>
	/// ネクと各パートナーに装備する装備品のアイテムを管理するデータクラス
	/// </summary>
	[System.Serializable]
	public class EquipData
	{
		/// <summary>
		/// 装備品の配列の最大数
		/// </summary>
		private ushort[] mItem = new ushort[cSetItemMax];

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public EquipData ()
		{
			EquipInit ();

			return;
		}
	
		/// <summary>
		/// 満腹度の進め状態を設定する変数
		/// </summary>
		public ushort Food {
			get;
			set;
		}

		/// <summary>
		/// 現在の満腹度を設定する変数
		/// </summary>
		public ushort Stomack {
			get;
			set;
		}

		/// <summary>
		/// 現在の満腹度の最大値を設定する変数
		/// </summary>
		public ushort StomackMax {
			get;
			set;
		}

		/// <summary>
		/// 装備品の配列ＩＤ
		/// </summary>
		public ushort[] Item {
			get { return mItem; }
			set { mItem = value; }
		}
			
		/// <summary>
		/// 装備品の初期化
		/// </summary>
		public void EquipInit ()
		{
			for (int i = 0; i < cSetItemMax; i++) {
				// Every slot starts at 9999, the same value StockItemInfo uses as its starting ID.
				Item [i] = 9999;
			}

			Food = 9999;
			Stomack = 0;
			// Starts at cStomackMax (24).
			StomackMax = cStomackMax;	// 最大値は満腹度の最大値
			
			return;
		}

		/// <summary>
		/// データをシリアライズ化
		/// </summary>
		/// <param name="inBinaryWrite">BinaryWriter</param>
		public virtual void Serialize (BinaryWriter inBinaryWrite)
		{
			// Serialize処理
			inBinaryWrite.Write (Food);
			inBinaryWrite.Write (Stomack);
			inBinaryWrite.Write (StomackMax);
			// Writes exactly cSetItemMax entries. If Item were replaced by a shorter array this
			// would throw; extra entries are not saved.
			for (int i = 0; i < cSetItemMax; i++) {
				inBinaryWrite.Write (Item [i]);
			}

			return;
		}

		/// <summary>
		/// データをデシリアライズ化
		/// </summary>
		/// <param name="inBinaryReader">BinaryReader</param>
		public virtual void Deserialize (BinaryReader inBinaryReader)
		{
			// Deserialize処理
			Food = inBinaryReader.ReadUInt16 ();
			Stomack = inBinaryReader.ReadUInt16 ();
			StomackMax = inBinaryReader.ReadUInt16 ();
			for (int i = 0; i < cSetItemMax; i++) {
				Item [i] = inBinaryReader.ReadUInt16 ();
			}

			return;
		}
	}

	/// <summary>
	/// Nekuの情報の構造体
	/// </summary>
	[System.Serializable]
	public class NekuData
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public NekuData ()
		{
			// NekuDataの初期化
			Equip = new EquipData ();
			// Equip must exist before this call, because the initializer ends by calling
			// Equip.EquipInit.
			NekeDataInitlize ();

			return;
		}
	
		/// <summary>
		/// Neku.HPの被ダメ状態を設定する変数
		/// </summary>
		public UInt16 HPNow {
			get;
			set;
		}

		/// <summary>
		///  Neku.HPの最大HPを設定する変数
		/// </summary>
		public UInt16 HPMax {
			get;
			set;
		}

		/// <summary>
		/// Neku.Lvの現在の値を設定する変数
		/// </summary>
		public UInt16 LevelNow {
			get;
			set;
		}

		/// <summary>
		/// Neku.Lvの最大値を設定する変数
		/// </summary>
		public UInt16 LevelMax {
			get;
			set;
		}

		/// <summary>
		/// Neku.Expの値を設定する変数
		/// </summary>
		public UInt32 Exp {
			get;
			set;
		}

		/// <summary>
		///  Neku.Yenの値を設定する変数
		/// </summary>
		public UInt32 Yen {
			get;
			set;
		}

		/// <summary>
		/// Neku.Atkの値を設定する変数
		/// </summary>
		public UInt16 AtkBase {
			get;
			set;
		}

		/// <summary>
		/// Neku.Defの値を設定する変数
		/// </summary>
		public UInt16 DefBase {
			get;
			set;
		}

		/// <summary>
		/// Neku.Luckの値を設定する変数
		/// </summary>
		public UInt16 Luck {
			get;
			set;
		}

		/// <summary>
		/// Neku.Braveの値を設定する変数
		/// </summary>
		public UInt16 Brave {
			get;
			set;
		}

		/// <summary>
		/// Neku.相方の値を設定する変数
		/// </summary>
		public ePartnerType Partner {
			get;
			set;
		}

		/// <summary>
		/// Neku.難易度の値を設定する変数
		/// </summary>
		public eDifficultyType Difficulty {
			get;
			set;
		}

		/// <summary>
		/// デッキの値を設定する変数
		/// </summary>
		public UInt16 Deck {
			get;
			set;
		}
		
		/// <summary>
		/// 画面案内に関するフラグ
		/// </summary>
		public bool IsCheckShop {
			get;
			set;
		}
		
		/// <summary>
		/// バッジシナリオに関するフラグ
		/// </summary>
		public bool IsCheckBadge {
			get;
			set;
		}

		/// <summary>
		/// バッジ自動整理が有効かどうか
		/// </summary>
		public bool IsBadgeAutoSort {
			get;
			set;
		}
		
		/// <summary>
		/// バッジ並び替えフラグ
		/// </summary>
		public eBadgeSortType BadgeSortMode {
			get;
			set;
		}

		/// <summary>
		/// ネクと各パートナーに装備する装備品のアイテムを管理する配列
		/// </summary>
		public EquipData Equip {
			get;
			set;
		}
		
		/// <summary>
		/// NEKUData部分の初期化
		/// </summary>
		public void NekeDataInitlize ()
		{
			// HPは装備品で変わるようのデータ入りませんので初期値は必ず０にしてください。				
			HPNow = 0;
			// HPは装備品で変わるようのデータ入りませんので初期値は必ず０にしてください。				
			HPMax = 0;
			// Lvは１で固定ですので直書き致しております。
			LevelNow = 1;
			LevelMax = 1;
			// Lvが決まっている為経験値は計算によって出します。
			Exp = PlayerGetNextExp (LevelNow);
			Yen = 5000;
			AtkBase = 10;
			DefBase = 0;
			Luck = 1;
			Brave = 15;
			// Partyが居ない為初期値は無しで直書き致しております。
			Partner = ePartnerType.None;
			// 難易度ノーマルの為直書きです。
			Difficulty = eDifficultyType.Normal;
			Deck = 0;
			IsCheckShop = false;
			IsCheckBadge = false;
			IsBadgeAutoSort = false;
			BadgeSortMode = eBadgeSortType.None;

			Equip.EquipInit ();
			
			return;
		}

		/// <summary>
		/// データをシリアライズ化
		/// </summary>
		/// <param name="inBinaryWrite">BinaryWriter</param>
		public virtual void Serialize (BinaryWriter inBinaryWrite)
		{
		// シリアライズ用処理
			inBinaryWrite.Write (HPNow);
			inBinaryWrite.Write (HPMax);
			inBinaryWrite.Write (LevelNow);
			inBinaryWrite.Write (LevelMax);
			inBinaryWrite.Write (Exp);
			inBinaryWrite.Write (Yen);
			inBinaryWrite.Write (AtkBase);
			inBinaryWrite.Write (DefBase);
			inBinaryWrite.Write (Luck);
			inBinaryWrite.Write (Brave);
			inBinaryWrite.Write ((int)Partner);
			inBinaryWrite.Write ((int)Difficulty);
			inBinaryWrite.Write (Deck);
			inBinaryWrite.Write (IsCheckShop);
			inBinaryWrite.Write (IsCheckBadge);
			inBinaryWrite.Write (IsBadgeAutoSort);
			inBinaryWrite.Write ((int)BadgeSortMode);
			
			Equip.Serialize (inBinaryWrite);

			return;
		}

		/// <summary>
		/// データをデシリアライズ化
		/// </summary>
		/// <param name="inBinaryReader">BinaryReader</param>
		public virtual void Deserialize (BinaryReader inBinaryReader)
		{
		// デシリアライズ用処理
			HPNow = inBinaryReader.ReadUInt16 ();
			HPMax = inBinaryReader.ReadUInt16 ();
			LevelNow = inBinaryReader.ReadUInt16 ();
			LevelMax = inBinaryReader.ReadUInt16 ();
			Exp = inBinaryReader.ReadUInt32 ();
			Yen = inBinaryReader.ReadUInt32 ();
			AtkBase = inBinaryReader.ReadUInt16 ();
			DefBase = inBinaryReader.ReadUInt16 ();
			Luck = inBinaryReader.ReadUInt16 ();
			Brave = inBinaryReader.ReadUInt16 ();
			Partner = (ePartnerType)inBinaryReader.ReadInt32 ();
			Difficulty = (eDifficultyType)inBinaryReader.ReadInt32 ();
			Deck = inBinaryReader.ReadUInt16 ();
			IsCheckShop = inBinaryReader.ReadBoolean ();
			IsCheckBadge = inBinaryReader.ReadBoolean ();
			IsBadgeAutoSort = inBinaryReader.ReadBoolean ();
			BadgeSortMode = (eBadgeSortType)inBinaryReader.ReadInt32 ();
			
			Equip.Deserialize (inBinaryReader);

			return;
		}
		
		/// <summary>
		/// NekuDataをディープコピーする処理
		/// </summary>
		public NekuData Clone ()
		{
			NekuData tNekuData = null;
			
			// Writer and reader share one MemoryStream. Rewinding through the writer's BaseStream
			// lets the reader start at byte 0 of what was just written.
			using (System.IO.MemoryStream tMemStr = new System.IO.MemoryStream()) {
				System.IO.BinaryWriter tBinWriter = new System.IO.BinaryWriter(tMemStr);
				System.IO.BinaryReader tBinReader = new System.IO.BinaryReader(tMemStr);
				try {
					this.Serialize (tBinWriter);
					
					// A fresh NekuData gets its own Equip, so the copy shares no arrays with the
					// original.
					tNekuData = new NekuData();
					
					tBinWriter.BaseStream.Seek (0, System.IO.SeekOrigin.Begin);
					
					tNekuData.Deserialize (tBinReader);
				} finally {
					// Closing either wrapper closes the shared stream. The second Close and the
					// using disposal are repeat disposals of an already closed stream.
					tBinWriter.Close ();
					tBinReader.Close ();
				}
			}

			return tNekuData;
		}
	}
	
	/// <summary>
	/// 相方の個別情報の構造体
	/// </summary>
	[System.Serializable]
	public class PartnerInfo
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public PartnerInfo (int inPartnerID)
		{
			Equip = new EquipData ();
			
			// IDs other than 0, 1 or 2 leave mType at None. Brave is then not set by
			// PartnerInfoInitlize and stays 0.
			switch (inPartnerID) {
			case 0:
				mType = ePartnerType.Shiki;
				break;
			case 1:
				mType = ePartnerType.Joshua;
				break;
			case 2:
				mType = ePartnerType.Beat;
				break;
			}
			
			PartnerInfoInitlize ();

			return;
		}
		
		/// <summary>
		/// 攻撃力 ( Atk )
		/// </summary>
		public UInt16 AtkBase {
			get;
			set;
		}

		/// <summary>
		/// 防御力 ( Dif )
		/// </summary>
		public UInt16 DefBase {
			get;
			set;
		}

		/// <summary>
		/// シンクロ状態 ( Sync )
		/// </summary>
		public UInt16 Sync {
			get;
			set;
		}

		/// <summary>
		/// 勇気      ( Brave )
		/// </summary>
		public UInt16 Brave {
			get;
			set;
		}
		
		/// <summary>
		/// パートナーごとに装備できる装備品のアイテムを管理する配列
		/// </summary>
		public EquipData Equip {
			get;
			set;
		}

		public void PartnerInfoInitlize ()
		{
			// 公式データ未使用の為、直書きで入れさせて頂いております。
			AtkBase = 10;
			DefBase = 0;
			Sync = 500;

			// Only Brave depends on the partner type. Atk, Def and Sync are the same for all
			// three.
			switch (mType) {
			case ePartnerType.Shiki:
				Brave = 110;
				break;
			case ePartnerType.Joshua:
				Brave = 40;
				break;
			case ePartnerType.Beat:
				Brave = 5;
				break;
			}
			Equip.EquipInit ();
			
			return;
		}

		/// <summary>
		/// データをシリアライズ化
		/// </summary>
		/// <param name="inBinaryWrite">BinaryWriter</param>
		public virtual void Serialize (BinaryWriter inBinaryWrite)
		{
			// シリアライズ用処理
			inBinaryWrite.Write ((int)mType);
			inBinaryWrite.Write (AtkBase);
			inBinaryWrite.Write (DefBase);
			inBinaryWrite.Write (Sync);
			inBinaryWrite.Write (Brave);
			Equip.Serialize (inBinaryWrite);

			return;
		}
		
		/// <summary>
		/// データをデシリアライズ化
		/// </summary>
		/// <param name="inBinaryReader">BinaryReader</param>
		public virtual void Deserialize (BinaryReader inBinaryReader)
		{
			// Deserialize処理
			mType = (ePartnerType)inBinaryReader.ReadUInt32 ();
			AtkBase = inBinaryReader.ReadUInt16 ();
			DefBase = inBinaryReader.ReadUInt16 ();
			Sync = inBinaryReader.ReadUInt16 ();
			Brave = inBinaryReader.ReadUInt16 ();
			Equip.Deserialize (inBinaryReader);

			return;
		}
	
		// 相方のタイプで変化する処理や変数など
		private ePartnerType mType;
	}
	
	/// <summary>
	/// 相方の情報の構造体
	/// </summary>
	[System.Serializable]
	public class PartnerData
	{
        /// <summary>
		/// 相方のリスト数の定義
		/// </summary>
		private PartnerInfo[] mPartnerArray = new PartnerInfo[cPartnerMax];

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public PartnerData ()
		{
			// PartnerDataクラスの初期化
			for (int i = 0; i < cPartnerMax; i++) {
				// 各相方の状態を初期化
				PartnerArray [i] = new PartnerInfo (i);
			}

			return;
		}

        /// <summary>
		/// 相方の配列ＩＤ
		/// </summary>
		public PartnerInfo[] PartnerArray {
			get { return mPartnerArray; }
			set { mPartnerArray = value; }
		}

		/// <summary>
		/// データをシリアライズ化
		/// </summary>
		/// <param name="inBinaryWrite">BinaryWriter</param>
		public virtual void Serialize (BinaryWriter inBinaryWrite)
		{
			// Writes exactly cPartnerMax (3) entries in slot order. A null slot would throw.
			for (int i = 0; i < cPartnerMax; i++) {
				PartnerArray [i].Serialize (inBinaryWrite);
			}

			return;
		}
		
		/// <summary>
		/// データをデシリアライズ化
		/// </summary>
		/// <param name="inBinaryReader">BinaryReader</param>
		public virtual void Deserialize (BinaryReader inBinaryReader)
		{
			for (int i = 0; i < cPartnerMax; i++) {
				PartnerArray [i].Deserialize (inBinaryReader);
			}

			return;
		}
		
		/// <summary>
		/// 相方の情報をディープコピーする処理
		/// </summary>
		public PartnerData Clone ()
		{
			PartnerData tPartnerData = null;
			
			// The same serialize-into-memory round trip as NekuData.Clone, so every PartnerInfo
			// and its Equip are new objects.
			using (System.IO.MemoryStream tMemStr = new System.IO.MemoryStream()) {
				System.IO.BinaryWriter tBinWriter = new System.IO.BinaryWriter(tMemStr);
				System.IO.BinaryReader tBinReader = new System.IO.BinaryReader(tMemStr);
				try {
					this.Serialize (tBinWriter);
					
					tPartnerData = new PartnerData();
					
					tBinWriter.BaseStream.Seek (0, System.IO.SeekOrigin.Begin);
					
					tPartnerData.Deserialize (tBinReader);
				} finally {
					tBinWriter.Close ();
					tBinReader.Close ();
				}
			}

			return tPartnerData;
		}
	}

	/// <summary>
	/// バッジの情報の構造体
	/// </summary>
	[System.Serializable]
	public class BaseBadgeInfo
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public BaseBadgeInfo()
		{
			// cBadgeSetNone (65535) marks an empty badge slot.
			ID = cBadgeSetNone;
			Level = 1;
			IsNowGet = false;
			BattleCount = 0;
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="inID">バッジのID</param>
		/// <param name="inLevel">バッジのレベル</param>
		public BaseBadgeInfo (UInt16 inID, UInt16 inLevel)
		{
			ID = inID;
			Level = inLevel;
			BattleCount = 0;
		}
		
		/// <summary>
		/// バッジのID
		/// </summary>
		public UInt16 ID {
			get;
			set;
		}

		/// <summary>
		/// バッジのレベル
		/// </summary>
		public UInt16 Level {
			get;
			set;
		}
		
		/// <summary>
		/// 今回新規取得したバッジを判別するフラグ
		/// </summary>
		public bool IsNowGet {
			get;
			set;
		}
		
		/// <summary>
		/// 戦闘に参加(逃げなければ)していた回数)
		/// </summary>
		public uint BattleCount {
			get;
			set;
		}
		
		/// <summary>
		/// データをシリアライズ化
		/// </summary>
		/// <param name="inBinaryWrite">BinaryWriter</param>
		public virtual void Serialize (BinaryWriter inBinaryWrite)
		{
			// Serialize処理
			inBinaryWrite.Write (ID);
			inBinaryWrite.Write (Level);
			inBinaryWrite.Write (IsNowGet);
			inBinaryWrite.Write (BattleCount);

			return;
		}

		/// <summary>
		/// データをデシリアライズ化
		/// </summary>
		/// <param name="inBinaryReader">BinaryReader</param>
		public virtual void Deserialize (BinaryReader inBinaryReader)
		{
			// Deserialize処理
			ID = inBinaryReader.ReadUInt16 ();
			Level = inBinaryReader.ReadUInt16 ();
			IsNowGet = inBinaryReader.ReadBoolean ();
			BattleCount = inBinaryReader.ReadUInt32 ();

			return;
		}
	}

	/// <summary>
	/// 所持バッジの情報の構造体
	/// （↑から継承）
	/// </summary>
	[System.Serializable]
	public class StockBadgeInfo : BaseBadgeInfo
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public StockBadgeInfo ()
			: base()
		{
			// バトルポイントを所持した際の基礎値
			BPBattle = 0;
			BPAccess = 0;
			BPSleep = 0;
		}
		
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="inID">バッジのID</param>
		/// <param name="inLevel">バッジのレベル</param>
		/// <param name="inBPBattle">全力ｄｅＢＰ</param>
		/// <param name="inBPAccess">楽々ｄｅＢＰ</param>
		/// <param name="inBPSleep">ＺＺｄｅＢＰ</param>
		public StockBadgeInfo (UInt16 inID, UInt16 inLevel, UInt16 inBPBattle, UInt16 inBPAccess, UInt16 inBPSleep)
			: base(inID, inLevel)
		{
			BPBattle = inBPBattle;
			BPAccess = inBPAccess;
			BPSleep = inBPSleep;
		}

		/// <summary>
		/// 消費BP（全力）
		/// </summary>
		public UInt16 BPBattle {
			get;
			set;
		}

		/// <summary>
		/// 消費BP（楽々）
		/// </summary>
		public UInt16 BPAccess {
			get;
			set;
		}

		/// <summary>
		/// 消費BP（Zzz）
		/// </summary>
		public UInt16 BPSleep {
			get;
			set;
		}
		
		/// <summary>
		/// データをシリアライズ化
		/// </summary>
		/// <param name="inBinaryWrite">BinaryWriter</param>
		public override void Serialize (BinaryWriter inBinaryWrite)
		{
			// Serialize処理
			base.Serialize (inBinaryWrite);
			inBinaryWrite.Write (BPBattle);
			inBinaryWrite.Write (BPAccess);
			inBinaryWrite.Write (BPSleep);

			return;
		}
		
		/// <summary>
		/// データをデシリアライズ化
		/// </summary>
		/// <param name="inBinaryReader">BinaryReader</param>
		public override void Deserialize (BinaryReader inBinaryReader)
		{
			// Deserialize処理
			base.Deserialize (inBinaryReader);
			BPBattle = inBinaryReader.ReadUInt16 ();
			BPAccess = inBinaryReader.ReadUInt16 ();
			BPSleep = inBinaryReader.ReadUInt16 ();

			return;
		}
	}

	/// <summary>
	/// セットしているバッジ情報
	/// （↑から継承）
	/// </summary>
	[System.Serializable]
	public class SetBadgeInfo : StockBadgeInfo
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="inIsNow">新規取得フラグ</param>
		public SetBadgeInfo (bool inIsNow)
		{
			// This constructor implicitly runs StockBadgeInfo(), so ID is cBadgeSetNone, Level is
			// 1 and all BP values are 0.
			Slot = eBadgeSlotType.Main;
			IsNowGet = inIsNow; //Fieldだと効果消えて再作成の度に効果が付与されている状態になる

			return;
		}
		
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="inID">バッジのID</param>
		/// <param name="inLevel">バッジのレベル</param>
		/// <param name="inSlot">セットされるバッジスロットのタイプ</param>
		public SetBadgeInfo (UInt16 inID, UInt16 inLevel, eBadgeSlotType inSlot)
			: base(inID, inLevel, 0, 0, 0)
		{
			Slot = inSlot;
			IsNowGet = false;
		
			return;
		}
		
		/// <summary>
		/// バッジをセットするスロットの種類
		/// </summary>
		public eBadgeSlotType Slot {
			get;
			set;
		}

		/// <summary>
		/// データをシリアライズ化
		/// </summary>
		/// <param name="inBinaryWrite">BinaryWriter</param>
		public override void Serialize (BinaryWriter inBinaryWrite)
		{
			// Serialize処理
			base.Serialize (inBinaryWrite);
			inBinaryWrite.Write ((int)Slot);

			return;
		}

		/// <summary>
		/// データをデシリアライズ化
		/// </summary>
		/// <param name="inBinaryReader">BinaryReader</param>
		public override void Deserialize (BinaryReader inBinaryReader)
		{
			// Deserialize処理
			base.Deserialize (inBinaryReader);
			Slot = (eBadgeSlotType)inBinaryReader.ReadInt32 ();

			return;
		}
	}
	
	/// <summary>
	/// マスターバッジ情報
	/// （↑から継承）
	/// </summary>
	[System.Serializable]
	public class MasterBadgeInfo : BaseBadgeInfo
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public MasterBadgeInfo ()
			: base()
		{
			// Overrides the Level of 1 set by the base constructor.
			Level = 100;	// マスターバッジはレベルはMAX固定なので
			Num = 0;
		}

		/// <summary>
		/// マスターバッジの個数
		/// </summary>
		public UInt16 Num {
			get;
			set;
		}

		/// <summary>
		/// データをシリアライズ化
		/// </summary>
		/// <param name="inBinaryWrite">BinaryWriter</param>
		public override void Serialize (BinaryWriter inBinaryWrite)
		{
			// Serialize処理
			base.Serialize (inBinaryWrite);
			inBinaryWrite.Write (Num);

			return;
		}

		/// <summary>
		/// データをデシリアライズ化
		/// </summary>
		/// <param name="inBinaryReader">BinaryReader</param>
		public override void Deserialize (BinaryReader inBinaryReader)
		{
			// Deserialize処理
			base.Deserialize (inBinaryReader);
			Num = inBinaryReader.ReadUInt16 ();

			return;
		}
	}
	
	/// <summary>
	/// セットしているバッジ情報の構造体
	/// </summary>
	[System.Serializable]
	public class SetBadgeData
	{
		/// <summary>
		/// バッジのセット履歴数の定義
		/// </summary>
		private SetBadgeInfo[] mSetBadgeArray = new SetBadgeInfo[cSetBadgeMax];

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public SetBadgeData ()
		{
			// バッジの初期化
			for (int i = 0; i < cSetBadgeMax; i++) {
				// Set badges start with IsNowGet false, whereas DeckBadgeData creates its entries
				// with true.
				SetBadgeArray [i] = new SetBadgeInfo (false);
			}

			return;
		}

		/// <summary>
		/// セットバッジの配列ＩＤ
		/// </summary>
		public SetBadgeInfo[] SetBadgeArray {
			get { return mSetBadgeArray; }
			set { mSetBadgeArray = value; }
		}

		/// <summary>
		/// データをシリアライズ化
		/// </summary>
		/// <param name="inBinaryWrite">BinaryWriter</param>
		public virtual void Serialize (BinaryWriter inBinaryWrite)
		{
			// 6 × 19 = 114 bytes.
			for (int i = 0; i < cSetBadgeMax; i++) {
				SetBadgeArray [i].Serialize (inBinaryWrite);
			}

			return;
		}

		/// <summary>
		/// データをデシリアライズ化
		/// </summary>
		/// <param name="inBinaryReader">BinaryReader</param>
		public virtual void Deserialize (BinaryReader inBinaryReader)
		{
			for (int i = 0; i < cSetBadgeMax; i++) {
				SetBadgeArray [i].Deserialize (inBinaryReader);
			}

			return;
		}
	}

	/// <summary>
	/// 所持バッジの構造体
	/// </summary>
	[System.Serializable]
	public class StockBadgeData
	{
		/// <summary>
		/// 所持バッジの数
		/// </summary>
		private StockBadgeInfo[] mStockBadgeArray = new StockBadgeInfo[cStockBadgeMax];

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public StockBadgeData ()
		{
			for (int i = 0; i < cStockBadgeMax; i++) {
				StockBadgeArray [i] = new StockBadgeInfo ();
			}

			return;
		}

		/// <summary>
		/// 所持バッジの配列ＩＤ
		/// </summary>
		public StockBadgeInfo[] StockBadgeArray {
			get { return mStockBadgeArray; }
			set { mStockBadgeArray = value; }
		}
		
		/// <summary>
		/// データをシリアライズ化
		/// </summary>
		/// <param name="inBinaryWrite">BinaryWriter</param>
		public virtual void Serialize (BinaryWriter inBinaryWrite)
		{
			// 256 × 15 = 3840 bytes, always written in full whether slots are used or empty.
			for (int i = 0; i < cStockBadgeMax; i++) {
				StockBadgeArray [i].Serialize (inBinaryWrite);
			}

			return;
		}
		
		/// <summary>
		/// データをデシリアライズ化
		/// </summary>
		/// <param name="inBinaryReader">BinaryReader</param>
		public virtual void Deserialize (BinaryReader inBinaryReader)
		{
			for (int i = 0; i < cStockBadgeMax; i++) {
				StockBadgeArray [i].Deserialize (inBinaryReader);
			}

			return;
		}
	}

	/// <summary>
	/// マスターバッジのデータ
	/// </summary>
	[System.Serializable]
	public class MasterBadgeData
	{
		/// <summary>
		/// マスターバッジ配列
		/// </summary>
		private MasterBadgeInfo[] mMasterBadgeArray = new MasterBadgeInfo[cMasterBadgeArrayMax];

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public MasterBadgeData ()
		{
			for (int i = 0; i < cMasterBadgeArrayMax; i++) {
				MasterBadgeArray [i] = new MasterBadgeInfo ();
			}

			return;
		}

		/// <summary>
		/// マスターバッジの配列ＩＤ
		/// </summary>
		public MasterBadgeInfo[] MasterBadgeArray {
			get { return mMasterBadgeArray; }
			set { mMasterBadgeArray = value; }
		}
		
		/// <summary>
		/// データをシリアライズ化
		/// </summary>
		/// <param name="inBinaryWrite">BinaryWriter</param>
		public virtual void Serialize (BinaryWriter inBinaryWrite)
		{
			for (int i = 0; i < cMasterBadgeArrayMax; i++) {
				MasterBadgeArray [i].Serialize (inBinaryWrite);
			}

			return;
		}
		
		/// <summary>
		/// データをデシリアライズ化
		/// </summary>
		/// <param name="inBinaryReader">BinaryReader</param>
		public virtual void Deserialize (BinaryReader inBinaryReader)
		{
			for (int i = 0; i < cMasterBadgeArrayMax; i++) {
				MasterBadgeArray [i].Deserialize (inBinaryReader);
			}

			return;
		}
	}

	/// <summary>
	/// 所持アイテムの構造体
	/// </summary>
	[System.Serializable]
	public class StockItemInfo
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public StockItemInfo ()
		{
			ID = 9999;
			Num = 0;
			IsNowGet = false;
		}
		
		/// <summary>
		/// 所持アイテムのID
		/// </summary>
		public UInt16 ID {
			get;
			set;
		}
		
		/// <summary>
		/// 所持アイテムの個数
		/// </summary>
		public UInt16 Num {
			get;
			set;
		}
		
		/// <summary>
		/// 取得すると新規取得フラグをたて、アイコンが出現する処理
		/// </summary>
		public bool IsNowGet {
			get;
			set;
		}
		
		/// <summary>
		/// データをシリアライズ化
		/// </summary>
		/// <param name="inBinaryWrite">BinaryWriter</param>
		public virtual void Serialize (BinaryWriter inBinaryWrite)
		{
			// Serialize処理
			inBinaryWrite.Write (ID);
			inBinaryWrite.Write (Num);
			inBinaryWrite.Write (IsNowGet);

			return;
		}
		
		/// <summary>
		/// データをデシリアライズ化
		/// </summary>
		/// <param name="inBinaryReader">BinaryReader</param>
		public virtual void Deserialize (BinaryReader inBinaryReader)
		{
			// Deserialize処理
			ID = inBinaryReader.ReadUInt16 ();
			Num = inBinaryReader.ReadUInt16 ();
			IsNowGet = inBinaryReader.ReadBoolean ();

			return;
		}		
	}

	/// <summary>
	/// 所持アイテムのデータ
	/// </summary>
	[System.Serializable]
	public class StockItemData
	{
		/// <summary>
		/// 所持アイテムの配列
		/// </summary>
		private StockItemInfo[] mStockItemArray;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public StockItemData ()
		{
			// The length comes from Item.ItemParam.GetItemMaxOriginal() at construction time. The
			// save layout depends on that value, and a save written while it had another value
			// will be read out of alignment.
			mStockItemArray = new StockItemInfo[Item.ItemParam.GetItemMaxOriginal()];

			for (int i = 0; i < mStockItemArray.Length; i++) {
				StockItemArray [i] = new StockItemInfo ();
			}
			
			return;
		}

		/// <summary>
		/// 所持アイテムの配列ＩＤ
		/// </summary>
		public StockItemInfo[] StockItemArray {
			get { return mStockItemArray; }
			set { mStockItemArray = value; }
		}
		
		/// <summary>
		/// データをシリアライズ化
		/// </summary>
		/// <param name="inBinaryWrite">BinaryWriter</param>
		public virtual void Serialize (BinaryWriter inBinaryWrite)
		{
			// The loops follow the current array length, so replacing StockItemArray with another
			// size changes how many 5-byte entries are read and written.
			for (int i = 0; i < mStockItemArray.Length; i++) {
				StockItemArray [i].Serialize (inBinaryWrite);
			}

			return;
		}
		
		/// <summary>
		/// データをデシリアライズ化
		/// </summary>
		/// <param name="inBinaryReader">BinaryReader</param>
		public virtual void Deserialize (BinaryReader inBinaryReader)
		{
			for (int i = 0; i < mStockItemArray.Length; i++) {
				StockItemArray [i].Deserialize (inBinaryReader);
			}

			return;
		}
	}
	
	/// <summary>
	/// 取得アイテムの構造体
	/// </summary>
	[System.Serializable]
	public class ItemGetInfo
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ItemGetInfo ()
		{
			IsAbilityFlag = false;
			IsGetFlag = false;
		}
	
		/// <summary>
		/// 取得アイテムを図鑑に表示するかのフラグ
		/// </summary>
		public bool IsAbilityFlag {
			get;
			set;
		}
		
		/// <summary>
		/// 取得アイテムを一度でも取得しているかのフラグ
		/// </summary>
		public bool IsGetFlag {
			get;
			set;
		}
		
		/// <summary>
		/// データをシリアライズ化
		/// </summary>
		/// <param name="inBinaryWrite">BinaryWriter</param>
		public virtual void Serialize (BinaryWriter inBinaryWrite)
		{
			// Serialize処理
			inBinaryWrite.Write (IsAbilityFlag);
			inBinaryWrite.Write (IsGetFlag);

			return;
		}
		
		/// <summary>
		/// データをデシリアライズ化
		/// </summary>
		/// <param name="inBinaryReader">BinaryReader</param>
		public virtual void Deserialize (BinaryReader inBinaryReader)
		{
			// Deserialize処理
			IsAbilityFlag = inBinaryReader.ReadBoolean ();
			IsGetFlag = inBinaryReader.ReadBoolean ();

			return;
		}
	}

	/// <summary>
	/// 取得アイテムのデータ
	/// </summary>
	[System.Serializable]
	public class ItemGetData
	{
		/// <summary>
		/// 取得アイテムの配列数
		/// </summary>
		private ItemGetInfo[] mItemGetArray = new ItemGetInfo[280];

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ItemGetData ()
		{
			for (int i = 0; i < mItemGetArray.Length; i++) {
				ItemGetArray [i] = new ItemGetInfo ();
			}

			return;
		}

		/// <summary>
		/// 取得アイテムの配列ＩＤ
		/// </summary>
		public ItemGetInfo[] ItemGetArray {
			get { return mItemGetArray; }
			set { mItemGetArray = value; }
		}

		/// <summary>
		/// データをシリアライズ化
		/// </summary>
		/// <param name="inBinaryWrite">BinaryWriter</param>
		public virtual void Serialize (BinaryWriter inBinaryWrite)
		{
			for (int i = 0; i < mItemGetArray.Length; i++) {
				ItemGetArray [i].Serialize (inBinaryWrite);
			}

			return;
		}
		
		/// <summary>
		/// データをデシリアライズ化
		/// </summary>
		/// <param name="inBinaryReader">BinaryReader</param>
		public virtual void Deserialize (BinaryReader inBinaryReader)
		{
			for (int i = 0; i < mItemGetArray.Length; i++) {
				ItemGetArray [i].Deserialize (inBinaryReader);
			}

			return;
		}
	}
	
	/// <summary>
	/// トレンド情報の構造体
	/// </summary>
	[System.Serializable]
	public class TrendInfo
	{
		/// <summary>
		/// inAriaID selects a row of sInitBrandPoint, so it must lie in 0 to 20. The table has 21
		/// rows of 13 values, one per zodiac brand in enum order.
		/// </summary>
		public TrendInfo (int inAriaID)
		{
			for (int i = 0; i < (int)eBrandType.ZodiacMAX; i++) {
				Point [i] = sInitBrandPoint [inAriaID, i];
				// Ranking starts in plain enum order. It is only sorted when RankingSort is
				// called.
				Ranking [i] = sInitBrandRanking [i];
			}

			return;
		}
		
		/// <summary>
		/// ブランド土台の数値
		/// </summary>
		private static ushort[,] sInitBrandPoint = {
			{1002, 1188, 359, 909, 242, 258, 1254, 578, 1445, 547, 1224, 470, 524},
			{1055, 2228, 642, 203, 51, 496, 857, 849, 1058, 1057, 209, 257, 1039},
			{1049, 1055, 1198, 1012, 15, 171, 1068, 21, 1963, 324, 811, 1168, 145},
			{128, 298, 316, 119, 715, 234, 2094, 728, 1650, 975, 2124, 353, 267},
			{117, 667, 2368, 961, 1698, 67, 1088, 688, 541, 75, 479, 316, 936},
			{2343, 420, 842, 790, 65, 826, 673, 612, 195, 808, 596, 1344, 487},
			{1297, 1204, 296, 466, 847, 11, 907, 1416, 346, 867, 828, 456, 1058},
			{389, 360, 1097, 693, 81, 1192, 174, 479, 239, 2086, 1556, 191, 1462},
			{1294, 407, 479, 1092, 663, 1005, 307, 1809, 720, 970, 457, 174, 623},
			{892, 298, 515, 76, 337, 608, 1206, 882, 1180, 173, 340, 2662, 831},
			{894, 679, 968, 480, 1300, 107, 2334, 850, 409, 200, 751, 386, 640},
			{290, 1560, 654, 159, 404, 90, 484, 413, 300, 1499, 2339, 1406, 403},
			{247, 440, 1614, 1024, 928, 2054, 213, 631, 990, 762, 598, 424, 74},
			{91, 331, 1393, 1069, 771, 284, 147, 599, 1285, 1521, 697, 1161, 652},
			{2119, 527, 962, 963, 14, 688, 985, 281, 150, 77, 1261, 341, 1633},
			{1084, 385, 1189, 548, 622, 926, 720, 110, 2497, 294, 372, 865, 1389},
			{2107, 148, 576, 857, 615, 1083, 327, 417, 179, 466, 1547, 1205, 473},
			{892, 102, 913, 2, 1098, 1260, 1149, 430, 716, 223, 623, 367, 2224},
			{450, 717, 469, 530, 2052, 1278, 577, 483, 157, 1406, 1192, 333, 356},
			{290, 427, 276, 2466, 809, 339, 794, 746, 702, 356, 842, 479, 1474},
			{539, 895, 860, 870, 2327, 927, 970, 136, 331, 178, 367, 431, 1170}
		};
		
		/// <summary>
		/// ブランドの順位の初期値
		/// </summary>
		private static eBrandType[] sInitBrandRanking = {
			eBrandType.Rat,
			eBrandType.Cow,
			eBrandType.Tiger,
			eBrandType.Rabbit,
			eBrandType.Dragon,
			eBrandType.Snake,
			eBrandType.Horse,
			eBrandType.Sheep,
			eBrandType.Ape,
			eBrandType.Bird,
			eBrandType.Dog,
			eBrandType.Wildboar,
			eBrandType.Cat
		};
		
		/// <summary>
		/// ブランドシナリオ用と現状値
		/// </summary>
		private ushort[] mPoint = new ushort[(int)eBrandType.ZodiacMAX];
		
		/// <summary>
		/// ブランド表示に使用するランキング
		/// </summary>
		private eBrandType[] mRanking = new eBrandType[(int)eBrandType.ZodiacMAX];
		
		/// <summary>
		/// ブランドシナリオ用と現状値
		/// </summary>
		public ushort[] Point {
			get { return mPoint; }
			set { mPoint = value; }
		}
		
		/// <summary>
		/// ブランド表示に使用するランキング
		/// </summary>
		public eBrandType[] Ranking {
			get { return mRanking; }
			set { mRanking = value; }
		}
		
		/// <summary>
		/// ブランドランキングを現状値で設定する処理
		/// </summary>
		public void RankingSort ()
		{
			// Sorts a copy of the points, so Point keeps its per-brand order while Ranking is
			// rearranged.
			ushort[] tPoint = new ushort[(int)eBrandType.ZodiacMAX];

			for (int i = 0; i <(int)eBrandType.ZodiacMAX; i++) {
				tPoint [i] = Point [i];
				Ranking [i] = sInitBrandRanking [i];
			}

			// Bubble sort, highest points first. The swap happens only on a strict "<", so brands
			// with equal points keep their enum order, for example Rat before Cow on a tie.
			for (int i = 0; i <(int)eBrandType.ZodiacMAX-1; i++) {
				for (int j = (int)eBrandType.ZodiacMAX-1; j > i; j--) {
					if (tPoint [j - 1] < tPoint [j]) {
						ushort tMemPoint = tPoint [j];
						tPoint [j] = tPoint [j - 1];
						tPoint [j - 1] = tMemPoint;
						eBrandType tMemRanking = Ranking [j];
						Ranking [j] = Ranking [j - 1];
						Ranking [j - 1] = tMemRanking;
					}
				}
			}
		}

		/// <summary>
		/// データをシリアライズ化
		/// </summary>
		/// <param name="inBinaryWrite">BinaryWriter</param>
		public virtual void Serialize (BinaryWriter inBinaryWrite)
		{
			// Serialize処理
			for (int i = 0; i < (int)eBrandType.ZodiacMAX; i++) {
				// Point and Ranking are interleaved per index, 6 bytes each, 78 bytes per area.
				// Ranking is saved as stored and is not re-sorted on load.
				inBinaryWrite.Write (Point [i]);
				inBinaryWrite.Write ((int)Ranking [i]);
			}

			return;
		}

		/// <summary>
		/// データをデシリアライズ化
		/// </summary>
		/// <param name="inBinaryReader">BinaryReader</param>
		public virtual void Deserialize (BinaryReader inBinaryReader)
		{
			// Deserialize処理			
			for (int i = 0; i < (int)eBrandType.ZodiacMAX; i++) {
				Point [i] = inBinaryReader.ReadUInt16 ();
				Ranking [i] = (eBrandType)inBinaryReader.ReadInt32 ();
			}

			return;
		}
	}
	
	/// <summary>
	/// トレンド情報のデータ
	/// </summary>
	[System.Serializable]
	public class TrendData
	{
		/// <summary>
		/// エリアごとのトレンド情報の配列
		/// </summary>
		private TrendInfo[] mTrendInfoArray = new TrendInfo[(int)eFieldType.TrendAreaMax];

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public TrendData ()
		{
			for (int i = 0; i < (int)eFieldType.TrendAreaMax; i++) {
				TrendInfoArray [i] = new TrendInfo (i);
			}

			return;
		}

		/// <summary>
		/// トレンド情報の配列ＩＤ
		/// </summary>
		public TrendInfo[] TrendInfoArray {
			get { return mTrendInfoArray; }
			set { mTrendInfoArray = value; }
		}
		
		/// <summary>
		/// 保持している全てのエリアのランキングを元に戻す
		/// </summary>
		public void RankingSort ()
		{
			// Rebuilds every area's Ranking from its current Point values.
			for (int i = 0; i < (int)eFieldType.TrendAreaMax; i++) {
				TrendInfoArray [i].RankingSort ();
			}
		}

		/// <summary>
		/// データをシリアライズ化
		/// </summary>
		/// <param name="inBinaryWrite">BinaryWriter</param>
		public virtual void Serialize (BinaryWriter inBinaryWrite)
		{
			for (int i = 0; i < (int)eFieldType.TrendAreaMax; i++) {
				TrendInfoArray [i].Serialize (inBinaryWrite);
			}

			return;
		}

		/// <summary>
		/// データをデシリアライズ化
		/// </summary>
		/// <param name="inBinaryReader">BinaryReader</param>
		public virtual void Deserialize (BinaryReader inBinaryReader)
		{
			for (int i = 0; i < (int)eFieldType.TrendAreaMax; i++) {
				TrendInfoArray [i].Deserialize (inBinaryReader);
			}

			return;
		}
	}
	/// <summary>
	/// ショップ施設別の所属店情報
	/// </summary>
	[System.Serializable]
	public class ShopCastData
	{
		/// <summary>
		/// ショップ施設別の所属店情報の配列
		/// </summary>
		private uint[] mFSGArray = new uint[cShopCastMax];

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ShopCastData ()
		{
			for (int i = 0; i < cShopCastMax; i++) {
				FSG [i] = 0;
			}
		}

		/// <summary>
		/// ショップ施設別の所属店情報の配列
		/// </summary>
		public uint[] FSG {
			// プロパティ
			get { return mFSGArray; }
			set { mFSGArray = value; }
		}

		/// <summary>
		/// BinaryWriterでデータをセーブする
		/// </summary>
		/// <param name="inBinaryWrite">データが入っている変数</param>
		public virtual void Serialize (BinaryWriter inBinaryWrite)
		{
			// 35 uints, 140 bytes.
			for (int i = 0; i < cShopCastMax; i++) {
				inBinaryWrite.Write (FSG [i]);
			}
		}

		/// <summary>
		/// BinaryReaderでデータをロードする
		/// </summary>
		/// <param name="inBinaryReader">セーブされたデータが入っている変数</param>
		public virtual void Deserialize (BinaryReader inBinaryReader)
		{
			for (int i = 0; i < cShopCastMax; i++) {
				FSG [i] = inBinaryReader.ReadUInt32 ();
			}
		}
	}

	/// <summary>
	/// メニューマップで配置されているフラグ情報の構造体
	/// </summary>
	[System.Serializable]
	public class MenuMapFlagsData
	{
		/// <summary>
		/// メニューマップで配置されているフラグ情報の配列
		/// </summary>
		private eMenuMapFlag[] mMenuMapFlagArray = new eMenuMapFlag[(int)eFieldType.MAX];

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public MenuMapFlagsData ()
		{
			for (int i = 0; i < (int)eFieldType.MAX; i++) {
				MenuMapFlagArray [i] = eMenuMapFlag.None;
			}
		}
		
		/// <summary>
		/// フィールド上で配置されているフラグの配列
		/// </summary>
		public eMenuMapFlag[] MenuMapFlagArray {
			get { return mMenuMapFlagArray; }
			set { mMenuMapFlagArray = value; }
		}
		
		/// <summary>
		/// データをシリアライズ化
		/// </summary>
		/// <param name="inBinaryWrite">BinaryWriter</param>
		public virtual void Serialize (BinaryWriter inBinaryWrite)
		{
			// One 4-byte int for each of the 41 fields, including those with no menu map.
			for (int i = 0; i < (int)eFieldType.MAX; i++) {
				inBinaryWrite.Write ((int)MenuMapFlagArray [i]);
			}

			return;
		}

		/// <summary>
		/// データをデシリアライズ化
		/// </summary>
		/// <param name="inBinaryReader">BinaryReader</param>
		public virtual void Deserialize (BinaryReader inBinaryReader)
		{
			for (int i = 0; i < (int)eFieldType.MAX; i++) {
				// Read as UInt32 and cast, which matches the 4-byte int written for non-negative
				// flag values.
				MenuMapFlagArray [i] = (eMenuMapFlag)inBinaryReader.ReadUInt32 ();
			}

			return;
		}
	}
		
	/// <summary>
	/// デッキバッジ情報
	/// </summary>
	[System.Serializable]
	public class DeckBadgeData
	{
		/// <summary>
		/// デッキバッジ配列
		/// </summary>
		private SetBadgeInfo[,] mDeckBadgeArray = new SetBadgeInfo[cDeckBadgeMax,cSetBadgeMax];

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DeckBadgeData ()
		{
			for (int i = 0; i < cDeckBadgeMax; i++) {
				for (int n = 0; n < cSetBadgeMax; n++) {
					// The entries are created with IsNowGet true, unlike the set badges.
					DeckBadgeArray [i, n] = new SetBadgeInfo (true);
				}
			}

			return;
		}

		/// <summary>
		/// デッキバッジの配列ＩＤ
		/// </summary>
		public SetBadgeInfo[,] DeckBadgeArray {
			get { return mDeckBadgeArray; }
			set { mDeckBadgeArray = value; }
		}
		
		/// <summary>
		/// データをシリアライズ化
		/// </summary>
		/// <param name="inBinaryWrite">BinaryWriter</param>
		public virtual void Serialize (BinaryWriter inBinaryWrite)
		{
			// Deck-major order: all 6 badges of deck 0, then deck 1, and so on. 4 × 6 × 19 = 456
			// bytes.
			for (int i = 0; i < cDeckBadgeMax; i++) {
				for (int n = 0; n < cSetBadgeMax; n++) {
					DeckBadgeArray [i, n].Serialize (inBinaryWrite);
				}
			}

			return;
		}
		
		/// <summary>
		/// データをデシリアライズ化
		/// </summary>
		/// <param name="inBinaryReader">BinaryReader</param>
		public virtual void Deserialize (BinaryReader inBinaryReader)
		{
			for (int i = 0; i < cDeckBadgeMax; i++) {
				for (int n = 0; n < cSetBadgeMax; n++) {
					DeckBadgeArray [i, n].Deserialize (inBinaryReader);
				}
			}

			return;
		}
	}

	/// <summary>
	/// リザルト等で使用する表示用データクラス
	/// </summary>
	[System.Serializable]
	public class ReportData
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ReportData ()
		{
			// 各値の初期化
			NoizeNum = 0;
			MasterBudgeNum = 0;
			ItemNum = 0;
			EsperRank = 0;
			EsperPoint = 0;
			TimeAttack = 0;
				
			return;
		}

		/// <summary>
		/// 倒したノイズ数
		/// </summary>
		public UInt16 NoizeNum {
			get;
			set;
		}
			
		/// <summary>
		/// 入手したマスターバッジ数
		/// </summary>
		public UInt16 MasterBudgeNum {
			get;
			set;
		}
		
		/// <summary>
		/// 入手したアイテム数
		/// </summary>
		public UInt16 ItemNum {
			get;
			set;
		}
		
		/// <summary>
		/// 戦闘ランク
		/// </summary>
		public UInt16 EsperRank {
			get;
			set;
		}
		
		/// <summary>
		/// PSCORE
		/// </summary>
		public UInt32 EsperPoint {
			get;
			set;
		}
			
		/// <summary>
		/// タイムアタック
		/// </summary>
		public float TimeAttack {
			get;
			set;
		}

		/// <summary>
		/// 保持しているデータの情報をシリアライズする関数
		/// </summary>
		public void Serialize (BinaryWriter inBinaryWrite)
		{
			// 16 bytes: four ushorts, a uint and a float.
			inBinaryWrite.Write (NoizeNum);
			inBinaryWrite.Write (MasterBudgeNum);
			inBinaryWrite.Write (ItemNum);
			inBinaryWrite.Write (EsperRank);
			inBinaryWrite.Write (EsperPoint);
			inBinaryWrite.Write (TimeAttack);

			return;
		}
			
		/// <summary>
		/// 保持しているデータの情報をデシリアライズする関数
		/// </summary>
		public void Deserialize (BinaryReader inBinaryReader)
		{
			NoizeNum = inBinaryReader.ReadUInt16 ();
			MasterBudgeNum = inBinaryReader.ReadUInt16 ();
			ItemNum = inBinaryReader.ReadUInt16 ();
			EsperRank = inBinaryReader.ReadUInt16 ();
			EsperPoint = inBinaryReader.ReadUInt32 ();
			TimeAttack = inBinaryReader.ReadSingle ();
			
			return;
		}
		
		/// <summary>
		/// ReportDataをディープコピーする処理
		/// </summary>
		public ReportData Clone ()
		{
			ReportData tReportData = null;
			
			// The same memory-stream deep copy as NekuData.Clone. ReportData holds only value
			// fields, so the copy is fully separate.
			using (System.IO.MemoryStream tMemStr = new System.IO.MemoryStream()) {
				System.IO.BinaryWriter tBinWriter = new System.IO.BinaryWriter(tMemStr);
				System.IO.BinaryReader tBinReader = new System.IO.BinaryReader(tMemStr);
				try {
					this.Serialize (tBinWriter);
					
					tReportData = new ReportData();
					
					tBinWriter.BaseStream.Seek (0, System.IO.SeekOrigin.Begin);
					
					tReportData.Deserialize (tBinReader);
				} finally {
					tBinWriter.Close ();
					tBinReader.Close ();
				}
			}

			return tReportData;
		}
	}

	/// <summary>
	/// 過去の主人公ステータス情報
	/// </summary>
	[System.Serializable]
	public class PastReportData
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public PastReportData ()
		{
			// 各値の初期化
			DataTime = new DateTime (0001, 01, 01, 00, 00, 00);
			// These starting values match the PlayerParam constructor's starting chapter and map.
			Chapter = eChapterType.Shiki_Day1;
			MenuMap = eFieldType.CE001;
			BadgeEquipMax = (UInt16)cBadgeSlotBaseNum;
			Report = new ReportData ();
			Neku = new NekuData ();
			Partner = new PartnerData ();
			SetBadge = new SetBadgeData ();
			
			return;
		}
				
		/// <summary>
		/// 充電リザルトの情報
		/// </summary>
		public ReportData Report {
			get;
			set;
		}
			
		/// <summary>
		/// セーブ時間
		/// </summary>
		public DateTime DataTime {
			get;
			set;
		}
			
		/// <summary>
		/// セーブした章
		/// </summary>
		public eChapterType Chapter {
			get;
			set;
		}

		/// <summary>
		/// セーブしたマップ
		/// </summary>
		public eFieldType MenuMap {
			get;
			set;
		}
			
		/// <summary>
		/// Nekuの情報
		/// </summary>
		public NekuData Neku {
			get;
			set;
		}
			
		/// <summary>
		/// Partnerの情報
		/// </summary>
		public PartnerData Partner {
			get;
			set;
		}
			
		/// <summary>
		/// セットされているバッジ情報
		/// </summary>
		public SetBadgeData SetBadge {
			get;
			set;
		}
			
		/// <summary>
		/// セットされているバッジ情報の装備可能数
		/// </summary>
		public UInt16 BadgeEquipMax {
			get;
			set;
		}
		
		/// <summary>
		/// データをシリアライズ化
		/// </summary>
		/// <param name="inBinaryWrite">BinaryWriter</param>
		public virtual void Serialize (BinaryWriter inBinaryWrite)
		{
			// Serialize処理
			Report.Serialize (inBinaryWrite);
			// The timestamp is stored as six 4-byte ints. Milliseconds and DateTimeKind are not
			// kept, so a loaded time is second-precision with an unspecified Kind.
			inBinaryWrite.Write (DataTime.Year);
			inBinaryWrite.Write (DataTime.Month);
			inBinaryWrite.Write (DataTime.Day);
			inBinaryWrite.Write (DataTime.Hour);
			inBinaryWrite.Write (DataTime.Minute);
			inBinaryWrite.Write (DataTime.Second);
			inBinaryWrite.Write ((int)Chapter);
			inBinaryWrite.Write ((int)MenuMap);
			// The snapshot keeps its own Neku, Partner and SetBadge blocks, each with the same
			// layout as the live ones.
			Neku.Serialize (inBinaryWrite);
			Partner.Serialize (inBinaryWrite);
			SetBadge.Serialize (inBinaryWrite);
			inBinaryWrite.Write (BadgeEquipMax);
			
			return;
		}
		
		/// <summary>
		/// データをデシリアライズ化
		/// </summary>
		/// <param name="inBinaryReader">BinaryReader</param>
		public virtual void Deserialize (BinaryReader inBinaryReader)
		{
			// Deserialize処理
			// リザルト情報
			Report.Deserialize (inBinaryReader);
			int tYear = inBinaryReader.ReadInt32 ();
			int tMonth = inBinaryReader.ReadInt32 ();
			int tDay = inBinaryReader.ReadInt32 ();
			int tHour = inBinaryReader.ReadInt32 ();
			int tMinute = inBinaryReader.ReadInt32 ();
			int tSecond = inBinaryReader.ReadInt32 ();
			// The DateTime constructor throws on an out-of-range part. The default 1/1/1 00:00:00
			// round-trips.
			DataTime = new DateTime (tYear, tMonth, tDay, tHour, tMinute, tSecond);
			Chapter = (eChapterType)inBinaryReader.ReadInt32 ();
			MenuMap = (eFieldType)inBinaryReader.ReadInt32 ();
			Neku.Deserialize (inBinaryReader);
			Partner.Deserialize (inBinaryReader);
			SetBadge.Deserialize (inBinaryReader);
			BadgeEquipMax = inBinaryReader.ReadUInt16 ();
			
			return;
		}
	}
	
	/// <summary>
	/// ノイズリザルト情報の構造体
	/// </summary>
	[System.Serializable]
	public class NoizeReportInfo
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public NoizeReportInfo ()
		{
			// 各値の初期化
			MinLevel = 0;
			Drop = 0;
			DefeatNum = 0;
		}
		
		/// <summary>
		/// 最小レベル
		/// </summary>
		public UInt16 MinLevel {
			get;
			set;
		}
		
		/// <summary>
		/// ドロップ数
		/// </summary>
		public UInt16 Drop {
			get;
			set;
		}

		/// <summary>
		/// 撃破数
		/// </summary>
		public UInt16 DefeatNum {
			get;
			set;
		}
		
		/// <summary>
		/// データをシリアライズ化
		/// </summary>
		/// <param name="inBinaryWrite">BinaryWriter</param>
		public virtual void Serialize (BinaryWriter inBinaryWrite)
		{
		// シリアライズ処理
			inBinaryWrite.Write (MinLevel);
			inBinaryWrite.Write (Drop);
			inBinaryWrite.Write (DefeatNum);

		}

		/// <summary>
		/// データをデシリアライズ化
		/// </summary>
		/// <param name="inBinaryReader">BinaryReader</param>
		public virtual void Deserialize (BinaryReader inBinaryReader)
		{
		// デシリアライズ処理
			MinLevel = inBinaryReader.ReadUInt16 ();
			Drop = inBinaryReader.ReadUInt16 ();
			DefeatNum = inBinaryReader.ReadUInt16 ();

			return;
		}
	}

	/// <summary>
	/// ノイズリザルト情報
	/// </summary>
	[System.Serializable]
	public class NoizeReportData
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public NoizeReportData ()
		{
			// Creates one entry per number up to eNoizeReportID.MAX, including unnamed IDs.
			for (int i = 0; i < (int)eNoizeReportID.MAX; i++) {
				Report [i] = new NoizeReportInfo ();
			}

			return;
		}
		
		/// <summary>
		/// データ
		/// </summary>
		private NoizeReportInfo[] mReport = new NoizeReportInfo[(int)eNoizeReportID.MAX];
		
		/// <summary>
		/// データ配列
		/// </summary>
		public NoizeReportInfo[] Report {
			get { return mReport; }
			set { mReport = value; }
		}

		/// <summary>
		/// データをシリアライズ化
		/// </summary>
		/// <param name="inBinaryWrite">BinaryWriter</param>
		public virtual void Serialize (BinaryWriter inBinaryWrite)
		{
			// 96 × 6 = 576 bytes in ID order.
			for (int i = 0; i < (int)eNoizeReportID.MAX; i++) {
				Report [i].Serialize (inBinaryWrite);
			}

			return;
		}

		/// <summary>
		/// データをデシリアライズ化
		/// </summary>
		/// <param name="inBinaryReader">BinaryReader</param>
		public virtual void Deserialize (BinaryReader inBinaryReader)
		{
			for (int i = 0; i < (int)eNoizeReportID.MAX; i++) {
				Report [i].Deserialize (inBinaryReader);
			}

			return;
		}
		
		/// <summary>
		/// NoizeReportDataをディープコピーする処理
		/// </summary>
		public NoizeReportData Clone ()
		{
			NoizeReportData tNoizeReportData = null;
			
			using (System.IO.MemoryStream tMemStr = new System.IO.MemoryStream()) {
				System.IO.BinaryWriter tBinWriter = new System.IO.BinaryWriter(tMemStr);
				System.IO.BinaryReader tBinReader = new System.IO.BinaryReader(tMemStr);
				try {
					this.Serialize (tBinWriter);
					
					tNoizeReportData = new NoizeReportData();
					
					tBinWriter.BaseStream.Seek (0, System.IO.SeekOrigin.Begin);
					
					tNoizeReportData.Deserialize (tBinReader);
				} finally {
					tBinWriter.Close ();
					tBinReader.Close ();
				}
			}

			return tNoizeReportData;
		}
	}
	
	/// <summary>
	/// ノイズリザルトベストタイム情報
	/// </summary>
	[System.Serializable]
	public class NoizeReportTime
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public NoizeReportTime ()
		{
			for (int i = 0; i < (int)eNoizeReportID.MAX; i++) {
				BestTime [i] = 0;
			}

			return;
		}
		
		/// <summary>
		/// 情報
		/// </summary>
		private float[] mBestTime = new float[(int)eNoizeReportID.MAX];
		
		/// <summary>
		/// 情報配列
		/// </summary>
		public float[] BestTime {
			get { return mBestTime; }
			set { mBestTime = value; }
		}
		
		/// <summary>
		/// データをシリアライズ化
		/// </summary>
		/// <param name="inBinaryWrite">BinaryWriter</param>
		public virtual void Serialize (BinaryWriter inBinaryWrite)
		{
			// Serialize処理
			for (int i = 0; i < (int)eNoizeReportID.MAX; i++) {
				// One 4-byte float per ID, 384 bytes. 0 is the starting value.
				inBinaryWrite.Write (BestTime [i]);
			}

			return;
		}

		/// <summary>
		/// データをデシリアライズ化
		/// </summary>
		/// <param name="inBinaryReader">BinaryReader</param>
		public virtual void Deserialize (BinaryReader inBinaryReader)
		{
			// ノイズ数分のデータを取り出していく
			for (int i = 0; i < (int)eNoizeReportID.MAX; i++) {
				BestTime [i] = inBinaryReader.ReadSingle ();
			}

			return;
		}
	}

	/// <summary>
	/// 章クエスト達成フラグ情報
	/// </summary>
	[System.Serializable]
	public class ChapterQuestFlags
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ChapterQuestFlags ()
		{
			// cChapterQuestMax (4) flags per chapter, one byte each.
			for (int i = 0; i < cChapterQuestMax; i++) {
				IsClear [i] = false;
			}
			
			return;
		}
		
		/// <summary>
		/// エリアごとの達成フラグ
		/// </summary>
		private bool[] mIsClear = new bool[cChapterQuestMax];
		
		/// <summary>
		/// エリアごとの達成フラグ配列
		/// </summary>
		public bool[] IsClear {
			get { return mIsClear; }
			set { mIsClear = value; }
		}
		
		/// <summary>
		/// データをシリアライズ化
		/// </summary>
		/// <param name="inBinaryWrite">BinaryWriter</param>
		public virtual void Serialize (BinaryWriter inBinaryWrite)
		{
			for (int i = 0; i < cChapterQuestMax; i++) {
				inBinaryWrite.Write (IsClear [i]);
			}
			
			return;
		}

		/// <summary>
		/// データをデシリアライズ化
		/// </summary>
		/// <param name="inBinaryReader">BinaryReader</param>
		public virtual void Deserialize (BinaryReader inBinaryReader)
		{
			for (int i = 0; i < cChapterQuestMax; i++) {
				IsClear [i] = inBinaryReader.ReadBoolean ();
			}
			
			return;
		}
	}
	
	/// <summary>
	/// 章クエスト情報
	/// </summary>
	[System.Serializable]
	public class ChapterQuestData
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ChapterQuestData ()
		{
			// One flag set per chapter up to MAX (22). None has no entry.
			for (int i = 0; i < (int)eChapterType.MAX; i++) {
				Flags [i] = new ChapterQuestFlags ();
			}
			
			return;
		}
		
		/// <summary>
		/// クエスト達成情報
		/// </summary>
		private ChapterQuestFlags[] mFlags = new ChapterQuestFlags[(int)eChapterType.MAX];

		/// <summary>
		/// クエスト達成情報へのアクセス
		/// </summary>
		public ChapterQuestFlags[] Flags {
			get { return mFlags; }
			set { mFlags = value; }
		}
		
		/// <summary>
		/// 保持しているデータをシリアライズする関数
		/// </summary>
		/// <param name="inBinaryWrite">シリアライズ対象</param>
		public virtual void Serialize (BinaryWriter inBinaryWrite)
		{
			// 22 × 4 = 88 bytes.
			for (int i = 0; i < (int)eChapterType.MAX; i++) {
				Flags [i].Serialize (inBinaryWrite);
			}

			return;
		}
		
		/// <summary>
		/// 保持しているデータをデシリアライズする関数
		/// </summary>
		/// <param name="inBinaryReader">デシリアライズ対象</param>
		public virtual void Deserialize (BinaryReader inBinaryReader)
		{
			for (int i = 0; i < (int)eChapterType.MAX; i++) {
				Flags [i].Deserialize (inBinaryReader);
			}

			return;
		}
	}
		
	/// <summary>
	/// ショップ施設別の完了フラグ情報
	/// </summary>
	[System.Serializable]
	public class ShopQuestData
	{
		/// <summary>
		/// ショップ施設別の完了フラグの配列
		/// </summary>
		private ushort[] mFlags = new ushort[cShopQuestFlagMax];

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ShopQuestData ()
		{
			for (int i = 0; i < (int)cShopQuestFlagMax; i++) {
				Flags [i] = 0;
			}
		}

		/// <summary>
		/// ショップ施設別の完了フラグより各エリアの店舗上限数の配列
		/// </summary>
		public ushort[] Flags {
			// プロパティ
			get { return mFlags; }
			set { mFlags = value; }
		}

		/// <summary>
		/// BinaryWriterでデータをセーブする
		/// </summary>
		/// <param name="inBinaryWrite">データが入っている変数</param>
		public virtual void Serialize (BinaryWriter inBinaryWrite)
		{
			// 16 ushorts, 32 bytes.
			for (int i = 0; i < (int)cShopQuestFlagMax; i++) {
				inBinaryWrite.Write (Flags [i]);
			}
		}

		/// <summary>
		/// BinaryReaderでデータをロードする
		/// </summary>
		/// <param name="inBinaryReader">セーブされたデータが入っている変数</param>
		public virtual void Deserialize (BinaryReader inBinaryReader)
		{
			for (int i = 0; i < (int)cShopQuestFlagMax; i++) {
				Flags [i] = inBinaryReader.ReadUInt16 ();
			}
		}
	}

	/// <summary>
	/// 追加アイテムデータ
	/// </summary>
	[System.Serializable]
	public class ExpansionItemData
	{
		private StockItemInfo[] mStockItemArray;
		private ItemGetInfo[] mItemGetArray;
		
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ExpansionItemData ()
		{
			// Both arrays are fixed at 64, and the serialize loops use the literal 64, not the
			// array lengths.
			mStockItemArray = new StockItemInfo[64];
			mItemGetArray = new ItemGetInfo[64];

			for (int i = 0; i < 64; i++) {
				mStockItemArray [i] = new StockItemInfo ();
				ItemGetArray [i] = new ItemGetInfo ();
			}
		}
		
		/// <summary>
		/// 所持アイテムの配列ＩＤ
		/// </summary>
		public StockItemInfo[] StockItemArray {
			get { return mStockItemArray;}
			set { mStockItemArray = value;}
		}
		
		/// <summary>
		/// 取得アイテムの配列ＩＤ
		/// </summary>
		public ItemGetInfo[] ItemGetArray {
			get { return mItemGetArray; }
			set { mItemGetArray = value; }
		}
		
		/// <summary>
		/// データをシリアライズ化
		/// </summary>
		/// <param name="inBinaryWrite">BinaryWriter</param>
		public virtual void Serialize (BinaryWriter inBinaryWrite)
		{
			// Each index writes its stock entry (5 bytes) and then its obtained flags (2 bytes),
			// so the two arrays are interleaved in the save: 64 × 7 = 448 bytes.
			for (int i = 0; i < 64; i++) {
				StockItemArray [i].Serialize (inBinaryWrite);
				ItemGetArray [i].Serialize (inBinaryWrite);
			}
			
			return;
		}
		
		/// <summary>
		/// データをデシリアライズ化
		/// </summary>
		/// <param name="inBinaryReader">BinaryReader</param>
		public virtual void Deserialize (BinaryReader inBinaryReader)
		{
			for (int i = 0; i < 64; i++) {
				StockItemArray [i].Deserialize (inBinaryReader);
				ItemGetArray [i].Deserialize (inBinaryReader);
			}

			return;
		}
	}
	#endregion //---------------------
}
