/*
 * Holds a fixed, read-only table of layout data for each field and hands it out by integer map
 * index. The eNo enum names each field in order, the private cParam array holds one Param row per
 * field in that same order, and each static getter reads one property of the row at the given
 * index. Nothing is computed or cached; every call is a plain array lookup. The only link between
 * an eNo value and its row is the row's position in the array.
 */
using UnityEngine;

/// <summary>
/// フィールド定義データ.
/// </summary>
public class FieldDef 
{
	/// <summary>
	/// インデックス指定.
	/// </summary>
	public enum eNo {
		/// <summary>
		/// Values take default ordinals in declaration order, so CE001FU is 0 and each following
		/// name is one more. An eNo cast to int is the index the getters below expect.
		/// </summary>
		CE001FU,						// スクランブル交差点.
		CE002FU,						// 109前.
		CE003FU,						// センター街入口.
		CE004FU,						// 忠犬ハチ公像前.
		NO001FU,						// AMX前.
		NO002FU,						// 千鳥足会館前.
		NO003FU,						// スペイン坂.
		NO004FU,						// 渋急ヘッズ前.
		NO005FU,						// モルコ前.
		NO006FU,						// 宇田川町路地裏.
		/// <summary>
		/// There is no NO007FU, so NO008FU has ordinal 10, right after NO006FU at 9. Its row
		/// "no008fu" is also the eleventh entry of cParam, which keeps the two matched.
		/// </summary>
		NO008FU,						// 渋谷デパート前.
		NO009FU,						// カドイ前.
		NO010FU,						// トウワレコード前.
		EA001FU,						// 宮下公園前.
		EA002FU,						// 宮下公園ガード下.
		EA003FU,						// キャットストリート.
		SO001FU,						// 渋谷駅西口.
		SO002FU,						// 駅南ガード下.
		WE001FU,						// 道玄坂上り坂.
		WE002FU,						// マークシティ前.
		WE003FU,						// オンエア東.
		WE004FU,						// 渋急本店前.
		WE005FU,                        // オンエア東内部.
		MK001FU,						// ポークシティ　１Ｆ.
		MK002FU,                        // ポークシティ　２Ｆ.
		MK003FU,                        // ポークシティ　３Ｆ.
		MK004FU,                        // ポークシティ　４Ｆ.
		MK005FU,                        // ポークシティ　５Ｆ.
		MK006FU,                        // ポークシティ　６Ｆ.
		MK007FU,                        // ポークシティ　７Ｆ.
		MK008FU,                        // ポークシティ　８Ｆ.
		MK009FU,                        // ポークシティ　９Ｆ.
		MK010FU,                        // ポークシティ　１０Ｆ.
		MK011FU,                        // ポークシティ　１１Ｆ.
		MK012FU,                        // ポークシティ　１２Ｆ.
		MK013FU,                        // ポークシティ　１３Ｆ.
		/// <summary>
		/// EX001FU is ordinal 36 and EX002FU is 37. FieldEventMail compares the current map with
		/// EX002FU to keep its icon hidden on that field.
		/// </summary>
		EX001FU,						// 罪深きものの道.
		EX002FU,                        // 境界の川.
		EX003FU,                        // 存在しないものの道.
		EX004FU,                        // 死せる神の部屋.
		EX005FU,                        // 裁かれしものの道.
		EX006FU,                        // 審判の部屋.

		/// <summary>
		/// NUM is 42, one past EX006FU, which equals the row count of cParam as written. It counts
		/// the fields and has no row of its own, so passing it to a getter throws
		/// IndexOutOfRangeException.
		/// </summary>
		NUM								// 最大数を示す.（インデックス指定には使用しないでください）
	}

	/// <summary>
	/// One immutable row of field data. Every value is set once in the constructor, and the private
	/// setters keep it read-only, so rows in cParam cannot change after the static array is built.
	/// </summary>
	class Param{
		/// <summary>
		/// Arguments map one to one onto the properties in the same order. A row in cParam
		/// therefore reads left to right as number, name, camFrame, the two scale values,
		/// playerFrame, scaleFrame and priFrame.
		/// </summary>
		public Param( string inNumber, string inName, Rect inCamFrame, float inCharaScaleTop, float inCharaScaleBottom, Rect inPlayerFrame, Rect inScaleFrame, Rect inPriFrame ){
			number				= inNumber;
			name				= inName;
			camFrame			= inCamFrame;
			charaScaleTop		= inCharaScaleTop;
			charaScaleBottom	= inCharaScaleBottom;
			playerFrame			= inPlayerFrame;
			scaleFrame			= inScaleFrame;
			priFrame			= inPriFrame;
		}
		/// <summary>
		/// In every row, number is the lowercase form of the matching eNo name, such as "ce001fu"
		/// for CE001FU.
		/// </summary>
		public string number {
			get; private set;
		}
		public string name {
			get; private set;
		}
		/// <summary>
		/// Every row gives this rectangle a y of 300, while x, width and height vary per field.
		/// </summary>
		public Rect camFrame {
			get; private set;
		}
		/// <summary>
		/// In every row charaScaleTop is smaller than charaScaleBottom, for example 0.77 and 2.0
		/// for the first field.
		/// </summary>
		public float charaScaleTop {
			get; private set;
		}
		public float charaScaleBottom {
			get; private set;
		}
		/// <summary>
		/// Every row sets y to 24 here. x is 0 in most rows and nonzero in a few, such as 88.5 for
		/// ce003fu.
		/// </summary>
		public Rect playerFrame {
			get; private set;
		}
		/// <summary>
		/// Every row fills only the height of this rectangle and of priFrame; x, y and width are 0
		/// throughout the table.
		/// </summary>
		public Rect scaleFrame {
			get; private set;
		}
		public Rect priFrame {
			get; private set;
		}
	}

	/// <summary>
	/// パラメータ.
	/// ※indexはeNoの順番に対応していなければなりません。満たしていないとフリーズなどの動作不良の原因になります。
	/// </summary>
	private static readonly Param[] cParam = new Param[]{
		new Param( "ce001fu", "スクランブル交差点",	new Rect(423.0f, 300.0f, 1215.0f, 393.0f),	0.77f, 2.0f, new Rect( 0.0f, 24.0f, 2062.5f, 954.0f ), new Rect( 0.0f, 0.0f, 0.0f, 675.0f ), new Rect( 0.0f, 0.0f, 0.0f, 978.0f ) ),
		new Param( "ce002fu", "１０９前",			new Rect(421.5f, 300.0f,  811.5f, 240.0f),	0.9f,  2.5f, new Rect( 0.0f, 24.0f, 1654.5f, 816.0f ), new Rect( 0.0f, 0.0f, 0.0f, 435.0f ), new Rect( 0.0f, 0.0f, 0.0f, 840.0f ) ),
		new Param( "ce003fu", "センター街入口",		new Rect(421.5f, 300.0f,   88.5f, 885.0f),	0.8f,  1.38f,new Rect( 88.5f,24.0f, 750.0f, 1461.0f ), new Rect( 0.0f, 0.0f, 0.0f, 1093.5f), new Rect( 0.0f, 0.0f, 0.0f, 1485.0f ) ),
		new Param( "ce004fu", "忠犬ハチ公像前",		new Rect(421.5f, 300.0f,  298.5f, 195.0f),	0.88f, 1.62f,new Rect( 0.0f, 24.0f, 1102.5f,  771.0f ), new Rect( 0.0f, 0.0f, 0.0f, 405.0f ), new Rect( 0.0f, 0.0f, 0.0f, 795.0f ) ),
		new Param( "no001fu", "ＡＭＸ前",			new Rect(438.0f, 300.0f,  657.0f, 594.0f),  1.0f,  2.29f,new Rect( 0.0f, 24.0f, 1491.0f, 1170.0f ), new Rect( 0.0f, 0.0f, 0.0f, 435.0f ), new Rect( 0.0f, 0.0f, 0.0f, 1194.0f ) ),
		new Param( "no002fu", "千鳥足会館前",		new Rect(423.0f, 300.0f, 1141.5f, 120.0f ),	1.05f, 1.65f,new Rect( 0.0f, 24.0f, 1989.0f,  681.0f ), new Rect( 0.0f, 0.0f, 0.0f, 270.0f ), new Rect( 0.0f, 0.0f, 0.0f, 705.0f ) ),
		new Param( "no003fu", "スペイン坂",			new Rect(424.5f, 300.0f, 2208.0f, 300.0f ),	1.0f,  2.1f, new Rect( 0.0f, 24.0f, 3055.5f,  861.0f ), new Rect( 0.0f, 0.0f, 0.0f, 660.0f ), new Rect( 0.0f, 0.0f, 0.0f, 885.0f ) ),
		new Param( "no004fu", "渋急ヘッズ前",		new Rect(420.0f, 300.0f, 1293.0f, 319.5f),	1.20f, 2.2f, new Rect( 0.0f, 24.0f, 2079.0f,  895.5f ), new Rect( 0.0f, 0.0f, 0.0f, 567.0f ), new Rect( 0.0f, 0.0f, 0.0f, 919.5f ) ),
		new Param( "no005fu", "モルコ前",			new Rect(421.5f, 300.0f,  688.5f, 757.5f ), 1.1f,  1.35f,new Rect(36.0f, 24.0f,  1494.0f, 1626.0f ), new Rect( 0.0f, 0.0f, 0.0f, 919.5f ), new Rect( 0.0f, 0.0f, 0.0f, 1350.0f) ),
		new Param( "no006fu", "宇田川町路地裏",		new Rect(450.0f, 300.0f,  543.0f, 888.0f ), 0.95f, 1.96f,new Rect(270.0f,24.0f,  1110.0f, 1395.0f ), new Rect( 0.0f, 0.0f, 0.0f, 945.0f ), new Rect( 0.0f, 0.0f, 0.0f, 1458.0f) ),
		new Param( "no008fu", "渋谷デパート前",		new Rect(423.0f, 300.0f,  342.0f, 310.5f ), 1.0f,  2.1f, new Rect(37.5f, 24.0f,   1110.0f,  856.5f ), new Rect( 0.0f, 0.0f, 0.0f, 420.0f ), new Rect( 0.0f, 0.0f, 0.0f, 880.5f) ),
		new Param( "no009fu", "カドイ前",			new Rect(420.0f, 300.0f, 1155.0f, 150.0f ), 1.0f,  1.66f,new Rect( 0.0f, 24.0f, 1995.0f,  666.0f ), new Rect( 0.0f, 0.0f, 0.0f, 315.0f ), new Rect( 0.0f, 0.0f, 0.0f, 690.0f) ),
		new Param( "no010fu", "トウワレコード前",	new Rect(420.0f, 300.0f,  678.0f, 702.0f ), 0.95f, 1.55f,new Rect(126.0f, 24.0f, 1350.0f, 1260.0f ), new Rect( 0.0f, 0.0f, 0.0f, 885.0f ), new Rect( 0.0f, 0.0f, 0.0f, 1284.0f) ),
		new Param( "ea001fu", "宮下公園",			new Rect(424.5f, 300.0f,  900.0f,  45.0f ), 1.25f, 1.6f, new Rect( 0.0f, 24.0f, 1759.5f,  621.0f ), new Rect( 0.0f, 0.0f, 0.0f, 327.0f ), new Rect( 0.0f, 0.0f, 0.0f, 645.0f) ),
		new Param( "ea002fu", "宮下公園ガード下",	new Rect(423.0f, 300.0f, 1284.0f, 210.0f ), 1.65f, 2.4f, new Rect( 0.0f, 24.0f, 2130.0f,  756.0f ), new Rect( 0.0f, 0.0f, 0.0f, 246.0f ), new Rect( 0.0f, 0.0f, 0.0f, 780.0f) ),
		new Param( "ea003fu", "キャットストリート",	new Rect(420.0f, 300.0f, 1698.0f, 240.0f ), 1.3f,  2.0f, new Rect( 0.0f, 24.0f, 2538.0f,  786.0f ), new Rect( 0.0f, 0.0f, 0.0f, 459.0f ), new Rect( 0.0f, 0.0f, 0.0f, 810.0f) ),
		new Param( "so001fu", "渋谷駅西口",			new Rect(423.0f, 300.0f, 1059.0f, 1269.0f ),0.93f, 1.2f, new Rect( 0.0f, 24.0f, 1800.0f, 1830.0f ), new Rect( 0.0f, 0.0f, 0.0f, 1434.0f ), new Rect( 0.0f, 0.0f, 0.0f, 1854.0f ) ),
		new Param( "so002fu", "駅南ガード下",		new Rect(511.5f, 300.0f,  373.5f, 222.0f ), 1.2f, 1.55f,new Rect(127.5f, 24.0f, 1140.0f,  663.0f ), new Rect( 0.0f, 0.0f, 0.0f,  210.0f ), new Rect( 0.0f, 0.0f, 0.0f,  687.0f ) ),
		new Param( "we001fu", "道玄坂",				new Rect(423.0f, 300.0f, 2586.0f, 255.0f ), 1.05f, 1.6f ,new Rect( 0.0f, 24.0f, 3429.0f,  811.5f ), new Rect( 0.0f, 0.0f, 0.0f, 402.0f ), new Rect( 0.0f, 0.0f, 0.0f,  835.5f ) ),
		new Param( "we002fu", "マークシティ",		new Rect(420.0f, 300.0f, 2589.0f, 235.5f ), 0.7f, 1.2f ,new Rect( 0.0f, 24.0f, 3429.0f,  811.5f ), new Rect( 0.0f, 0.0f, 0.0f, 402.0f ), new Rect( 0.0f, 0.0f, 0.0f,  835.5f ) ),
		new Param( "we003fu", "オンエアイースト",	new Rect(423.0f, 300.0f,  564.0f, 1335.0f ), 0.915f, 2.1f, new Rect( 0.0f , 24.0f, 1102.5f, 1911.0f ), new Rect( 0.0f , 0.0f, 0.0f, 1542.0f ), new Rect( 0.0f, 0.0f, 0.0f, 1935.0f ) ),
		new Param( "we004fu", "渋急本店前",			new Rect(420.0f, 300.0f, 1584.0f, 690.0f ), 1.45f, 1.55f,new Rect( 150.0f,24.0f, 1986.0f, 1206.0f ), new Rect( 0.0f, 0.0f, 0.0f, 666.0f ), new Rect( 0.0f, 0.0f, 0.0f, 1230.0f ) ),
		new Param( "we005fu", "オンエアイースト内部",new Rect(424.5f, 300.0f,   295.5f, 429.0f),	1.25f, 1.55f, new Rect( 15.0f, 24.0f, 1110.0f,  990.0f ), new Rect( 0.0f, 0.0f, 0.0f, 405.0f ), new Rect( 0.0f, 0.0f, 0.0f, 1014.0f ) ),
		new Param( "mk001fu", "ポークシティ　１Ｆ", new Rect(423.0f, 300.0f, 1227.0f, 79.5f ), 1.55f, 2.7f,  new Rect( 0.0f, 24.0f, 2100.0f,  744.0f ), new Rect( 0.0f, 0.0f, 0.0f, 231.0f ), new Rect( 0.0f, 0.0f, 0.0f, 768.0f) ),
		new Param( "mk002fu", "ポークシティ　２Ｆ", new Rect(423.0f, 300.0f, 1227.0f, 79.5f ), 1.55f, 2.7f,  new Rect( 0.0f, 24.0f, 2100.0f,  744.0f ), new Rect( 0.0f, 0.0f, 0.0f, 231.0f ), new Rect( 0.0f, 0.0f, 0.0f, 768.0f) ),
		new Param( "mk003fu", "ポークシティ　３Ｆ", new Rect(423.0f, 300.0f, 1227.0f, 79.5f ), 1.55f, 2.7f,  new Rect( 0.0f, 24.0f, 2100.0f,  744.0f ), new Rect( 0.0f, 0.0f, 0.0f, 231.0f ), new Rect( 0.0f, 0.0f, 0.0f, 768.0f) ),
		new Param( "mk004fu", "ポークシティ　４Ｆ", new Rect(423.0f, 300.0f, 1227.0f, 79.5f ), 1.55f, 2.7f,  new Rect( 0.0f, 24.0f, 2100.0f,  744.0f ), new Rect( 0.0f, 0.0f, 0.0f, 231.0f ), new Rect( 0.0f, 0.0f, 0.0f, 768.0f) ),
		new Param( "mk005fu", "ポークシティ　５Ｆ", new Rect(423.0f, 300.0f, 1227.0f, 79.5f ), 1.55f, 2.7f,  new Rect( 0.0f, 24.0f, 2100.0f,  744.0f ), new Rect( 0.0f, 0.0f, 0.0f, 231.0f ), new Rect( 0.0f, 0.0f, 0.0f, 768.0f) ),
		new Param( "mk006fu", "ポークシティ　６Ｆ", new Rect(423.0f, 300.0f, 1227.0f, 79.5f ), 1.55f, 2.7f,  new Rect( 0.0f, 24.0f, 2100.0f,  744.0f ), new Rect( 0.0f, 0.0f, 0.0f, 231.0f ), new Rect( 0.0f, 0.0f, 0.0f, 768.0f) ),
		new Param( "mk007fu", "ポークシティ　７Ｆ", new Rect(423.0f, 300.0f, 1227.0f, 79.5f ), 1.55f, 2.7f,  new Rect( 0.0f, 24.0f, 2100.0f,  744.0f ), new Rect( 0.0f, 0.0f, 0.0f, 231.0f ), new Rect( 0.0f, 0.0f, 0.0f, 768.0f) ),
		new Param( "mk008fu", "ポークシティ　８Ｆ", new Rect(423.0f, 300.0f, 1227.0f, 79.5f ), 1.55f, 2.7f,  new Rect( 0.0f, 24.0f, 2100.0f,  744.0f ), new Rect( 0.0f, 0.0f, 0.0f, 231.0f ), new Rect( 0.0f, 0.0f, 0.0f, 768.0f) ),
		new Param( "mk009fu", "ポークシティ　９Ｆ", new Rect(423.0f, 300.0f, 1227.0f, 79.5f ), 1.55f, 2.7f,  new Rect( 0.0f, 24.0f, 2100.0f,  744.0f ), new Rect( 0.0f, 0.0f, 0.0f, 231.0f ), new Rect( 0.0f, 0.0f, 0.0f, 768.0f) ),
		new Param( "mk010fu", "ポークシティ　１０Ｆ", new Rect(423.0f, 300.0f, 1227.0f, 79.5f ), 1.55f, 2.7f,  new Rect( 0.0f, 24.0f, 2100.0f,  744.0f ), new Rect( 0.0f, 0.0f, 0.0f, 231.0f ), new Rect( 0.0f, 0.0f, 0.0f, 768.0f) ),
		new Param( "mk011fu", "ポークシティ　１１Ｆ", new Rect(423.0f, 300.0f, 1227.0f, 79.5f ), 1.55f, 2.7f,  new Rect( 0.0f, 24.0f, 2100.0f,  744.0f ), new Rect( 0.0f, 0.0f, 0.0f, 231.0f ), new Rect( 0.0f, 0.0f, 0.0f, 768.0f) ),
		new Param( "mk012fu", "ポークシティ　１２Ｆ", new Rect(423.0f, 300.0f, 1227.0f, 79.5f ), 1.55f, 2.7f,  new Rect( 0.0f, 24.0f, 2100.0f,  744.0f ), new Rect( 0.0f, 0.0f, 0.0f, 231.0f ), new Rect( 0.0f, 0.0f, 0.0f, 768.0f) ),
		new Param( "mk013fu", "ポークシティ　１３Ｆ", new Rect(423.0f, 300.0f, 1227.0f, 79.5f ), 1.55f, 2.7f,  new Rect( 0.0f, 24.0f, 2100.0f,  744.0f ), new Rect( 0.0f, 0.0f, 0.0f, 231.0f ), new Rect( 0.0f, 0.0f, 0.0f, 768.0f) ),
		new Param( "ex001fu", "罪深きものの道",		new Rect(423.0f,300.0f,  2194.5f, 765.0f ), 1.2f, 1.6f,  new Rect( 75.0f, 24.0f, 2917.5f, 870.0f ), new Rect( 0.0f, 0.0f, 0.0f, 342.0f ), new Rect( 0.0f, 0.0f, 0.0f, 894.0f ) ),
		new Param( "ex002fu", "境界の川",	        new Rect(423.0f,300.0f, 1257.0f,  180.0f),	1.27f,1.65f, new Rect( 24.0f, 24.0f, 1677.0f,  711.0f ), new Rect( 0.0f, 0.0f, 0.0f, 327.0f ), new Rect( 0.0f, 0.0f, 0.0f, 735.0f) ),
		new Param( "ex003fu", "存在しないものの道", new Rect(421.5f,300.0f,2196.0f,  765.0f ), 1.27f, 1.65f,  new Rect( 75.0f, 24.0f, 2917.5f, 870.0f ), new Rect( 0.0f, 0.0f, 0.0f, 327.0f ), new Rect( 0.0f, 0.0f, 0.0f, 894.0f )) ,
		new Param( "ex004fu", "死せる神の部屋",	    new Rect(420.0f,300.0f,  90.0f,  564.0f ), 1.27f, 1.65f,  new Rect( 0.0f, 24.0f, 930.0f,  1110.0f ), new Rect( 0.0f, 0.0f, 0.0f, 780.0f ), new Rect( 0.0f, 0.0f, 0.0f, 1134.0f )) ,
		new Param( "ex005fu", "裁かれしものの道",	new Rect(423.0f,300.0f,  2220.0f, 780.0f ), 1.27f, 1.65f,  new Rect( 75.0f, 24.0f, 2824.5f, 801.0f ), new Rect( 0.0f, 0.0f, 0.0f, 330.0f ), new Rect( 0.0f, 0.0f, 0.0f, 825.0f )) ,
		new Param( "ex006fu", "審判の部屋",	        new Rect(423.0f,300.0f,  87.0f,  765.0f ),  0.73f, 1.6f,  new Rect( 0.0f, 24.0f,  930.0f, 1120.5f ), new Rect( 0.0f, 0.0f, 0.0f, 675.0f ), new Rect( 0.0f, 0.0f, 0.0f, 1144.5f )) ,
	};

	/// <summary>
	/// マップの数を取得.
	/// </summary>
	/// <returns>The map number.</returns>
	public static int GetMapNum() {
		// Counts the rows of cParam, not eNo.NUM. The two agree at 42 with the table as written,
		// but adding a row without an enum value, or the reverse, makes them differ.
		return cParam.Length;
	}

	/// <summary>
	/// ナンバーを取得.
	/// </summary>
	/// <returns>The number.</returns>
	/// <param name="inMapIdx">In map index.</param>
	public static string GetNumber( int inMapIdx ) {
		// Every getter indexes cParam directly with no range check. An index below 0, or at or
		// above GetMapNum(), throws IndexOutOfRangeException, so pass the int value of an eNo
		// member other than NUM.
		return cParam[ inMapIdx ].number;
	}

	/// <summary>
	/// 名前を取得.
	/// </summary>
	/// <returns>The name.</returns>
	/// <param name="inMapIdx">In map index.</param>
	public static string GetName( int inMapIdx ) {
		// Returns the display string stored in the row. It is kept separately from the enum and is
		// not derived from it.
		return cParam[ inMapIdx ].name;
	}

	/// <summary>
	/// カメラの移動範囲を取得.
	/// </summary>
	/// <returns>The cam frame.</returns>
	/// <param name="inMapIdx">In map index.</param>
	public static Rect GetCamFrame( int inMapIdx ) {
		// Rect is a Unity value type, so the caller gets its own copy and cannot change the stored
		// table through it.
		return cParam[ inMapIdx ].camFrame;
	}

	/// <summary>
	/// キャラスケール上限を取得.
	/// </summary>
	public static float GetCharaScaleTop( int inMapIdx ) {
		// Reads the smaller of the row's two scale values; see the Param property for the range
		// across rows.
		return cParam[ inMapIdx ].charaScaleTop;
	}

	/// <summary>
	/// キャラスケールの下限値を取得.
	/// </summary>
	public static float GetCharaScaleBottom( int inMapIdx ) {
		// Pairs with GetCharaScaleTop for the same index; both values come from one row, so they
		// always describe the same field.
		return cParam[ inMapIdx ].charaScaleBottom;
	}

	/// <summary>
	/// プレイヤー登場範囲を取得.
	/// </summary>
	/// <returns>The player frame.</returns>
	/// <param name="inMapIdx">In map index.</param>
	public static Rect GetPlayerFrame( int inMapIdx ) {
		// Returns the row's playerFrame as a copy. Every row places its top edge at y 24.
		return cParam[ inMapIdx ].playerFrame;
	}

	/// <summary>
	/// 外周ラインを取得.
	/// </summary>
	public static Rect GetScaleFrame( int inMapIdx ) {
		// Only the height of the returned rectangle is set in the table; its other three values
		// are 0 for every field.
		return cParam[ inMapIdx ].scaleFrame;
	}

	/// <summary>
	/// キャラクター優先位置定義を取得.
	/// </summary>
	public static Rect GetPriFrame( int inMapIdx ) {
		// Like GetScaleFrame, only the height carries data. For the first field, for example, it
		// is 978 against a scaleFrame height of 675.
		return cParam[ inMapIdx ].priFrame;
	}
}
