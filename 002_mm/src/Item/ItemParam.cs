/*
 * Holds the fixed item catalogue as static tables and turns a global item ID into an item category
 * and a zero-based index within that category. Global IDs fall in consecutive blocks: badges 0 to
 * 303, equipment 304 to 583, food 584 to 625, treasures 626 to 801, one extra badge at 900, and
 * expansion items 1104 to 1113, with 9999 meaning no item. GetItemType and GetTypeItemIndex split
 * an ID into a type and an index using the same boundaries. For equipment, food, treasure and
 * expansion items, that index is what the matching Get…Data accessor takes. The tables are built
 * once during static initialisation, and the accessors hand back the shared, mutable entry
 * objects.
 */
using System;
namespace Item
{
	/// <summary>
	/// Every member is static or const, and the block layout comes from the constants.
	/// sEquipIDStart equals cBadgeMax, 304. sFoodIDStart is 304 + 280 = 584. sTreasureIDStart is
	/// 584 + 42 = 626, so treasures end before 626 + 176 = 802. sExpansionIDStart is the literal
	/// 1104 and cExtraBadgeOffset the literal 900, so neither moves when a count changes. Food and
	/// treasure entries build their IDs as start plus offset and follow a shifted block. Equipment
	/// entries from the third onward use literal IDs 306 to 583, so they do not follow.
	/// </summary>
	public class ItemParam
	{
		/// <summary>
		/// The constructor sets nothing, because the class keeps no instance state; tables and
		/// lookups are reached through the type name. All the tables are static readonly fields,
		/// built once when the type is first used. An exception thrown by any entry's constructor
		/// during that build surfaces as a TypeInitializationException, and the whole class is then
		/// unusable.
		/// </summary>
		public ItemParam ()
		{
		}
		/// <summary>
		/// 着脱無し
		/// </summary>
		public const	int	cItemSetNone		=  9999;
		/// <summary>
		/// バッジ最大数
		/// </summary>
		public const	int	cBadgeMax			= 304;
		/// <summary>
		/// 防具最大数(リボルテック布・アトラクションドール含む)
		/// </summary>
		public const	int	cEquipMax			= 280;
		/// <summary>
		/// フード最大数(アトラクションドール含む)
		/// </summary>
		public const	int	cFoodMax			= 42;
		/// <summary>
		/// 財宝最大数
		/// </summary>
		public const	int	cTreasureMax		= 176;
		/// <summary>
		/// 拡張パック最大数
		/// </summary>
		public const	int	cExpansionMax		=  64;
		/// <summary>
		/// 拡張追加フード数
		/// </summary>
		public const	int	cExtraFoodMax		=   1;
		/// <summary>
		/// 拡張追加財宝数
		/// </summary>
		public const	int	cExtraTreasureMax	=   9;
		/// <summary>
		/// 拡張追加防具数
		/// </summary>
		public const	int	cExtraEquipMax		=   0;
		/// <summary>
		/// 拡張追加バッジ数
		/// </summary>
		public const	int	cExtraBadgeMax		=   1;
		/// <summary>
		/// バッジ全数
		/// </summary>
		public const	int	cBadgeAllMax		= cBadgeMax + cExtraBadgeMax;
		/// <summary>
		/// 拡張追加バッジ用オフセット
		/// </summary>
		public const	int	cExtraBadgeOffset	= 900;
		/// <summary>
		/// 拡張追加フード用オフセット
		/// </summary>
		public const	int	cExtraFoodOffset	= 800;

		/// <summary>
		/// 防具始まりID
		/// </summary>
		public const	int	sEquipIDStart	= cBadgeMax;
		/// <summary>
		/// フード始まりID
		/// </summary>
		public const	int	sFoodIDStart	= sEquipIDStart + cEquipMax;
		/// <summary>
		/// 財宝始まりID
		/// </summary>
		public const	int	sTreasureIDStart= sFoodIDStart + cFoodMax;
		/// <summary>
		/// 拡張パック始まりID
		/// </summary>
		public const	int	sExpansionIDStart= 1104;

		/// <summary>
		/// 防具パラメータテーブル
		/// </summary>
		private static readonly EquipData[]	sEquipDataTable = new EquipData[]
		{
			new EquipData( "Ｍキャップ", sEquipIDStart, cBadgeMax, (int)PlayerParam.eBrandType.Stripe, (int)eSlotType.Head, 140, 5, 0, 2, 2, 48, 2, 0 ),	// 304 Mキャップ
			new EquipData( "イエローＴシャツ", cBadgeAllMax, cBadgeAllMax, (int)PlayerParam.eBrandType.Stripe, (int)eSlotType.Body, 260, 15, 0, 1, 3, 15, 9, 1 ), // 305 イエローＴシャツ
			new EquipData( "ネズミー君赤Ｔシャツ", 306, 306, (int)PlayerParam.eBrandType.Stripe, (int)eSlotType.Body, 520, 20, 0, 1, 5, 119, 2, 1  ),	// 306 ネズミー君赤Ｔシャ
			new EquipData( "ポロシャツ・ミント", 307, 307, (int)PlayerParam.eBrandType.Stripe, (int)eSlotType.Body, 1320, 10, 0, 1, 6, 113, 31, 1 ),	// 307 ポロシャツ・ミン
			new EquipData( "ランニングシャツ", 308, 308, (int)PlayerParam.eBrandType.Stripe, (int)eSlotType.Body, 250, 5, 0, 1, 2, 77, 2, 0  ),	// 308 ランニングシャツ
			new EquipData( "ネズミー君トレーナー", 309, 309, (int)PlayerParam.eBrandType.Stripe, (int)eSlotType.Body, 1320, 20, 0, 2, 5, 131, 3, 0  ),	// 309 ネズミー君トレー
			new EquipData( "レディスタイト茶Ｔ", 310, 310, (int)PlayerParam.eBrandType.Stripe, (int)eSlotType.Body, 520, 30, 0, 1, 5, 29, 31, 0 ), 	// 310 レディスタイト茶
			new EquipData( "ピンクブラウス", 311, 311, (int)PlayerParam.eBrandType.Stripe, (int)eSlotType.Body, 1320, 60, 0, 1, 8, 73, 32, 2 ),	// 311 ピンクブラウス
			new EquipData( "ネックセーター", 312, 312, (int)PlayerParam.eBrandType.Stripe, (int)eSlotType.Body, 520, 10, 0, 1, 3, 117, 3, 0  ),	// 312 ネックセーター
			new EquipData( "レギュラージーンズ", 313, 313, (int)PlayerParam.eBrandType.Stripe, (int)eSlotType.Waist, 2660, 10, 2, 0, 9, 75, 9, 1  ),	// 313 レギュラージーンズ
			new EquipData( "チノパン", 314, 314, (int)PlayerParam.eBrandType.Stripe, (int)eSlotType.Waist, 1990, 5, 2, 0, 5, 53, 31, 2  ),	// 314 チノパン
			new EquipData( "グリーンたいそうふく", 315, 315, (int)PlayerParam.eBrandType.Stripe, (int)eSlotType.Outfit, 860, 23, 1, 1, 5, 117, 2, 2  ),	// 315 グリーンたいそう
			new EquipData( "ビーチサンダル", 316, 316, (int)PlayerParam.eBrandType.Stripe, (int)eSlotType.Foot, 250, 10, 1, 0, 0, 73, 31, 0  ), 	// 316 ビーチサンダル
			new EquipData( "３足セットくつした", 317, 317, (int)PlayerParam.eBrandType.Stripe, (int)eSlotType.Extension, 380, 20, 1, 0, 0, 88, 3, 1  ),	// 317 ３足セットくつした
			new EquipData( "ネズミー君", 318, 318, (int)PlayerParam.eBrandType.Stripe, (int)eSlotType.Extension, 1000, 25, 1, 1, 9, 91, 32, 1  ),	// 318 ネズミー君
			new EquipData( "リュックサック", 319, 319, (int)PlayerParam.eBrandType.Stripe, (int)eSlotType.Extension, 1320, 10, 1, 1, 3, 86, 3, 2  ),	// 319 リュックサック
			new EquipData( "キャンパストート", 320, 320, (int)PlayerParam.eBrandType.Stripe, (int)eSlotType.Extension, 660, 25, 1, 1, 2, 34, 32, 0  ),	// 320 キャンパストート
			new EquipData( "ナイロンウエストポーチ", 321, 321, (int)PlayerParam.eBrandType.Stripe, (int)eSlotType.Extension, 730, 10, 1, 1, 2, 29, 3, 0  ),	// 321 ナイロンウエストポ
			new EquipData( "強めキャップ", 322, 322, (int)PlayerParam.eBrandType.Star, (int)eSlotType.Head, 4000, 25, 0, 4, 0, 195, 15, 1  ),	// 322 強めキャップ
			new EquipData( "スターキャップ", 323, 323, (int)PlayerParam.eBrandType.Star, (int)eSlotType.Head, 5200, 60, 0, 5, 0, 17, 0, 0  ),	// 323 スターキャップ
			new EquipData( "ニットキャスケット", 324, 324, (int)PlayerParam.eBrandType.Star, (int)eSlotType.Head, 3200, 18, 0, 4, 0, 168, 15, 0  ),	// 324 ニットキャスケット
			new EquipData( "タイトパーカー", 325, 325, (int)PlayerParam.eBrandType.Star, (int)eSlotType.Body, 6600, 30, 0, 2, 45, 169, 7, 1  ),	// 325 タイトパーカー
			new EquipData( "Ｇジャン", 326, 326, (int)PlayerParam.eBrandType.Star, (int)eSlotType.Body, 1000, 40, 0, 5, 38, 78, 15, 2  ),	// 326 Ｇジャン
			new EquipData( "キューピットＴ", 327, 327, (int)PlayerParam.eBrandType.Star, (int)eSlotType.Body, 2800, 45, 0, 2, 12, 17, 15, 1  ),	// 327 キューピットＴ
			new EquipData( "サテンキャミソール", 328, 328, (int)PlayerParam.eBrandType.Star, (int)eSlotType.Body, 3200, 120, 0, 2, 15, 182, 0, 0  ),	// 328 サテンキャミソール
			new EquipData( "ベストつきブラウス", 329, 329, (int)PlayerParam.eBrandType.Star, (int)eSlotType.Body, 7460, 123, 0, 6, 26, 196, 0, 1  ),	// 329 ベストつきブラウス
			new EquipData( "レザーショートパンツ", 330, 330, (int)PlayerParam.eBrandType.Star, (int)eSlotType.Waist, 6000, 116, 2, 0, 38, 101, 33, 1  ),	// 330 レザーショートパン
			new EquipData( "ブラックスキニー", 331, 331, (int)PlayerParam.eBrandType.Star, (int)eSlotType.Waist, 9000, 40, 3, 0, 30, 183, 0, 2  ), 	// 331 ブラックスキニー
			new EquipData( "デニムミニスカート", 332, 332, (int)PlayerParam.eBrandType.Star, (int)eSlotType.Waist, 34800, 125, 9, 0, 60, 183, 0, 0  ),	// 332 デニムミニスカート
			new EquipData( "チェックミニスカート", 333, 333, (int)PlayerParam.eBrandType.Star, (int)eSlotType.Waist, 5600, 120, 3, 0, 23, 182, 33, 1  ),	// 333 チェックミニスカー
			new EquipData( "二ーハイブーツ", 334, 334, (int)PlayerParam.eBrandType.Star, (int)eSlotType.Foot, 10200, 125, 12, 0, 0, 169, 7, 1  ),	// 334 ニーハイブーツ
			new EquipData( "レッドウエスタンブーツ", 335, 335, (int)PlayerParam.eBrandType.Star, (int)eSlotType.Foot, 18800, 126, 12, 0, 15, 92, 0, 2  ),	// 335 赤いウエスタンブー
			new EquipData( "パープルビキニ", 336, 336, (int)PlayerParam.eBrandType.Star, (int)eSlotType.Extension, 5600, 150, 5, 5, -38, 18, 0, 2  ),	// 336 パープルビキニ
			new EquipData( "ブラックビキニ", 337, 337, (int)PlayerParam.eBrandType.Star, (int)eSlotType.Extension, 140000, 160, 10, 10, -30, 26, 0, 3  ),	// 337 ブラックビキニ
			new EquipData( "バックルベルト", 338, 338, (int)PlayerParam.eBrandType.Star, (int)eSlotType.Extension, 5600, 30, 1, 2, 29, 81, 15, 2  ),	// 338 バックルベルト
			new EquipData( "Ｄ＋Ｂリング", 339, 339, (int)PlayerParam.eBrandType.Star, (int)eSlotType.Extension, 140000, 50, 2, 12, 38, 111, 0, 1  ),	// 339 Ｄ＋Ｂリング
			new EquipData( "ライダースジャケット", 340, 340, (int)PlayerParam.eBrandType.Rokku, (int)eSlotType.Body, 140000, 38, 0, 10, 53, 167, 14, 0  ),	// 340 ライダースジャケッ
			new EquipData( "ワッペンライダース", 341, 341, (int)PlayerParam.eBrandType.Rokku, (int)eSlotType.Body, 140000, 45, 0, 16, 75, 174, 14, 0  ),	// 341 ワッペンライダース
			new EquipData( "綿ライダースベスト", 342, 342, (int)PlayerParam.eBrandType.Rokku, (int)eSlotType.Body, 6400, 30, 0, 5, 30, 166, 14, 3  ),	// 342 綿ライダースベスト
			new EquipData( "虎ライダースベスト", 343, 343, (int)PlayerParam.eBrandType.Rokku, (int)eSlotType.Body, 43000, 55, 0, 13, 57, 24, 14, 5  ),	// 343 虎ライダースベスト
			new EquipData( "切り替えコート", 344, 344, (int)PlayerParam.eBrandType.Rokku, (int)eSlotType.Body, 18000, 52, 0, 12, 30, 187, 14, 5  ),	// 344 切り替えコート
			new EquipData( "タータンコート", 345, 345, (int)PlayerParam.eBrandType.Rokku, (int)eSlotType.Body, 13000, 49, -1, 11, cFoodMax, 46, 14, 4  ),	// 345 タータンコート
			new EquipData( "ピンクガーゼシャツ", 346, 346, (int)PlayerParam.eBrandType.Rokku, (int)eSlotType.Body, 4530, 58, 0, 3, 17, 41, 14, 1  ),	// 346 ピンクガーゼシャツ
			new EquipData( "グレイガーゼシャツ", 347, 347, (int)PlayerParam.eBrandType.Rokku, (int)eSlotType.Body, 4600, 32, 0, 4, 9, 203, 8, 1  ),	// 347 グレイガーゼシャツ
			new EquipData( "ブラックラグランシャツ", 348, 348, (int)PlayerParam.eBrandType.Rokku, (int)eSlotType.Body, 2660, 20, 0, 2, 9, 126, 26, 1  ),	// 348 ブラックラグランシ
			new EquipData( "ブルーラグランシャツ", 349, 349, (int)PlayerParam.eBrandType.Rokku, (int)eSlotType.Body, 2660, 25, 0, 2, 5, 195, 14, 0  ),	// 349 ブルーラグランシャ
			new EquipData( "黒ボンデージパンツ", 350, 350, (int)PlayerParam.eBrandType.Rokku, (int)eSlotType.Waist, 6000, 38, 4, 0, 29, 109, 14, 2  ),	// 350 ボンデージパンツ
			new EquipData( "スカート付きボンデージ", 351, 351, (int)PlayerParam.eBrandType.Rokku, (int)eSlotType.Waist, 10400, 74, 7, 0, 51, 107, 14, 4  ),	// 351 スカート付きボンデ
			new EquipData( "ボンデージハーフパンツ", 352, 352, (int)PlayerParam.eBrandType.Rokku, (int)eSlotType.Waist, 3400, 25, 2, 0, 17, 179, 8, 1  ),	// 352 ボンデージハーフパ
			new EquipData( "ワークブーツ", 353, 353, (int)PlayerParam.eBrandType.Rokku, (int)eSlotType.Foot, 13000, cFoodMax, 11, 2, 0, 108, 14, 4  ),	// 353 ワークブーツ
			new EquipData( "パープルスニーカー", 354, 354, (int)PlayerParam.eBrandType.Rokku, (int)eSlotType.Foot, 3400, 27, 4, 1, 0, 118, 14, 2  ),	// 354 パープルスニーカー
			new EquipData( "カスタムスニーカー", 355, 355, (int)PlayerParam.eBrandType.Rokku, (int)eSlotType.Foot, 5600, 60, 5, 2, 0, 77, 26, 2  ),	// 355 カスタムスニーカー
			new EquipData( "ホワイトラバーソール", 356, 356, (int)PlayerParam.eBrandType.Rokku, (int)eSlotType.Foot, 10000, 46, 10, 2, 0, 81, 14, 3  ),	// 356 ホワイトラバーソー
			new EquipData( "ダブルトゲブレス", 357, 357, (int)PlayerParam.eBrandType.Rokku, (int)eSlotType.Extension, 1600, 28, 0, 3, -5, 87, 14, 0  ),	// 357 ダブルトゲブレス
			new EquipData( "トゲチョーカー", 358, 358, (int)PlayerParam.eBrandType.Rokku, (int)eSlotType.Extension, 2400, 25, 0, 3, -6, 31, 14, 0  ),	// 358 トゲチョーカー
			new EquipData( "レッドモヒカンセット", 359, 359, (int)PlayerParam.eBrandType.Rokku, (int)eSlotType.Extension, 6000, 45, 0, 7, -12, 86, 8, 2  ),	// 359 レッドモヒカンセッ
			new EquipData( "金の錠前ネックレス", 360, 360, (int)PlayerParam.eBrandType.Rokku, (int)eSlotType.Extension, 10200, 40, 0, 12, 0, 22, 14, 3  ),	// 360 金の錠前ネックレス
			new EquipData( "カスタムウエストバッグ", 361, 361, (int)PlayerParam.eBrandType.Rokku, (int)eSlotType.Extension, 3440, 59, 2, 2, 8, cTreasureMax, 14, 1  ),	// 361 ウエストバック
			new EquipData( "タイガーウエストバッグ", 362, 362, (int)PlayerParam.eBrandType.Rokku, (int)eSlotType.Extension, 5040, 61, 0, 4, 8, 27, 14, 1  ),	// 362 タイガーウエストバ
			new EquipData( "レースヘッドドレス", 363, 363, (int)PlayerParam.eBrandType.Princess, (int)eSlotType.Head, 2000, 115, 0, 4, 0, 15, 20, 1  ),	// 363 レースヘッドドレス
			new EquipData( "リボンヘッドドレス", 364, 364, (int)PlayerParam.eBrandType.Princess, (int)eSlotType.Head, 1200, 107, 0, 4, -6, 168, 27, 0 ), // 364 リボンヘッドドレス
			new EquipData( "リボンミニハット", 365, 365, (int)PlayerParam.eBrandType.Princess, (int)eSlotType.Head, 2800, 118, 0, 4, -2, 126, 27, 1  ),	// 365 リボンミニハット
			new EquipData( "クラウンミニハット", 366, 366, (int)PlayerParam.eBrandType.Princess, (int)eSlotType.Head, 3600, 125, 0, 6, -6, 128, 27, 3 ), // 366 クラウンミニハット
			new EquipData( "ゴスボンデージコート", 367, 367, (int)PlayerParam.eBrandType.Princess, (int)eSlotType.Body, 140000, 54, -8, 17, 68, 178, 27, 2  ),	// 367 ゴスボンデージコー
			new EquipData( "アシメカットソー", 368, 368, (int)PlayerParam.eBrandType.Princess, (int)eSlotType.Body, 8260, 60, -1, 11, -9, 47, 27, 3  ),	// 368 アシメカットソー
			new EquipData( "くもの巣カットソー", 369, 369, (int)PlayerParam.eBrandType.Princess, (int)eSlotType.Body, 11060, 70, -1, 7, 60, 129, 27, 6  ),	// 369 くもの巣カットソー
			new EquipData( "ウサ耳パーカー", 370, 370, (int)PlayerParam.eBrandType.Princess, (int)eSlotType.Body, 9660, 70, -2, 9, 38, 197, 20, 1  ),	// 370 ウサ耳パーカー
			new EquipData( "アームカバーつきシャツ", 371, 371, (int)PlayerParam.eBrandType.Princess, (int)eSlotType.Body, 6160, 45, 0, 0, 38, 29, 27, 2  ),	// 371 アームカバ
			new EquipData( "包帯パンツ", 372, 372, (int)PlayerParam.eBrandType.Princess, (int)eSlotType.Waist, 11760, 40, 4, -1, 95, 18, 27, 3  ),	// 372 包帯パンツ
			new EquipData( "赤ティアードスカート", 373, 373, (int)PlayerParam.eBrandType.Princess, (int)eSlotType.Waist, 11760, 140, 9, -1, 45, 155, 27, 4  ),	// 373 ティアードスカート
			new EquipData( "クラシカルダブルスーツ", 374, 374, (int)PlayerParam.eBrandType.Princess, (int)eSlotType.Outfit, 20000, 63, 5, 5, 68, 123, 27, 7  ),	// 374 クラシカルダブルスー
			new EquipData( "あみあげドレス", 375, 375, (int)PlayerParam.eBrandType.Princess, (int)eSlotType.Outfit, 13160, 148, 3, 5, 60, 158, 27, 4  ),	// 375 あみあげドレス
			new EquipData( "リボン通しドレス", 376, 376, (int)PlayerParam.eBrandType.Princess, (int)eSlotType.Outfit, 140000, 145, 6, 6, 50, 123, 27, 0  ),	// 376 リボン通しドレス
			new EquipData( "ヴァンパイアドレス", 377, 377, (int)PlayerParam.eBrandType.Princess, (int)eSlotType.Outfit, 12460, 152, 9, 9, -75, 127, 27, 5  ),	// 377 ヴァンパイアドレス
			new EquipData( "リボンシューズ", 378, 378, (int)PlayerParam.eBrandType.Princess, (int)eSlotType.Foot, 11200, 138, 13, -1, 0, 83, 27, 5  ),	// 378 リボンシューズ
			new EquipData( "厚底シューズ", 379, 379, (int)PlayerParam.eBrandType.Princess, (int)eSlotType.Foot, 6600, 120, 8, 0, 0, 93, 27, 2  ),	// 379 厚底シューズ
			new EquipData( "マント", 380, 380, (int)PlayerParam.eBrandType.Princess, (int)eSlotType.Extension, 15200, 70, 9, 9, -38, 129, 27, 6  ),	// 380 マント
			new EquipData( "フリルパラソル", 381, 381, (int)PlayerParam.eBrandType.Princess, (int)eSlotType.Extension, 2860, 59, 5, 0, -6, 19, 6, 1  ),	// 381 フリルパラソル
			new EquipData( "ブロンドウィッグ", 382, 382, (int)PlayerParam.eBrandType.Princess, (int)eSlotType.Extension, 5460, 120, 0, 5, 6, 115, 27, 2  ),	// 382 ブロンドウィッグ
			new EquipData( "らぱんちゃん", 383, 383, (int)PlayerParam.eBrandType.Princess, (int)eSlotType.Extension, 14000, 69, 2, -4, 150, 89, 27, 7  ),	// 383 らぱんちゃん
			new EquipData( "白竜衣", 384, 384, (int)PlayerParam.eBrandType.Kung, (int)eSlotType.Body, 7600, 32, 0, 7, 23, 32, 28, 0  ),	// 384 白竜衣
			new EquipData( "白黒龍衣", 385, 385, (int)PlayerParam.eBrandType.Kung, (int)eSlotType.Body, 6400, 35, 0, 4, 27, 37, 29, 1  ),	// 385 白黒龍衣
			new EquipData( "革衣", 386, 386, (int)PlayerParam.eBrandType.Kung, (int)eSlotType.Body, 30000, cFoodMax, 0, 9, 68, 185, 28, 2  ),	// 386 革衣
			new EquipData( "夜三蔵衣", 387, 387, (int)PlayerParam.eBrandType.Kung, (int)eSlotType.Body, 3000, 80, 0, 2, 12, 202, 28, 0  ),	// 387 夜三蔵衣
			new EquipData( "紅梅絹衣", 388, 388, (int)PlayerParam.eBrandType.Kung, (int)eSlotType.Body, 8000, 118, 0, 4, 45, 110, 28, 0  ),	// 388 紅梅絹衣
			new EquipData( "春節絹衣", 389, 389, (int)PlayerParam.eBrandType.Kung, (int)eSlotType.Body, 10000, 60, 0, 7, 44, 45, 34, 1  ),	// 389 春節絹衣
			new EquipData( "中秋龍", 390, 390, (int)PlayerParam.eBrandType.Kung, (int)eSlotType.Body, 7000, 38, 0, 4, 38, 35, 28, 1  ),	// 390 中秋龍
			
			new EquipData( "太平皇帝", 391, 391, (int)PlayerParam.eBrandType.Kung, (int)eSlotType.Outfit, 140000, 45, 7, 7, 60, 156, 28, 0  ),	// 391 太平皇帝
			new EquipData( "熱烈礼服", 392, 392, (int)PlayerParam.eBrandType.Kung, (int)eSlotType.Outfit, 36660, 88, 4, 7, 75, 52, 28, 3  ),	// 392 熱烈礼服
			new EquipData( "電光石火", 393, 393, (int)PlayerParam.eBrandType.Kung, (int)eSlotType.Foot, 17860, 50, 12, 0, 5, 132, 29, 1  ),	// 393 電光石火
			new EquipData( "国士無双", 394, 394, (int)PlayerParam.eBrandType.Kung, (int)eSlotType.Foot, 21260, 40, 12, 0, 23, 20, 28, 2  ),	// 394 国士無双
			new EquipData( "温故知新", 395, 395, (int)PlayerParam.eBrandType.Kung, (int)eSlotType.Foot, 140000, 80, 15, 0, 12, 191, 28, 0  ),	// 395 温故知新
			new EquipData( "台風", 396, 396, (int)PlayerParam.eBrandType.Kung, (int)eSlotType.Foot, 10400, 122, 11, 0, 6, 49, 28, 1  ),	// 396 台風
			new EquipData( "ダンディハット", 397, 397, (int)PlayerParam.eBrandType.Summer, (int)eSlotType.Head, 2600, 36, 0, 4, 0, 53, 26, 1  ),	// 397 ダンディハット
			new EquipData( "木枯らしエレジー", 398, 398, (int)PlayerParam.eBrandType.Summer, (int)eSlotType.Body, 5200, 48, 0, 4, 20, 170, 4, 1  ),	// 398 木枯らしエレジー
			new EquipData( "木の葉セレナーデ", 399, 399, (int)PlayerParam.eBrandType.Summer, (int)eSlotType.Body, 5200, cFoodMax, 0, 2, 30, cFoodMax, 30, 1  ),	// 399 木の葉セレナーデ
			new EquipData( "木もれ日ワルツ", 400, 400, (int)PlayerParam.eBrandType.Summer, (int)eSlotType.Body, 3800, 30, 0, 3, 20, 76, 30, 2  ),	// 400 木もれ日ワルツ
			new EquipData( "木枯らしソナタ", 401, 401, (int)PlayerParam.eBrandType.Summer, (int)eSlotType.Body, 140000, 40, -2, 7, 113, 159, 26, 0  ),	// 401 木枯らしソナタ
			new EquipData( "北風コンチェルト", 402, 402, (int)PlayerParam.eBrandType.Summer, (int)eSlotType.Body, 13200, 46, -1, 9, 57, 193, 4, 2  ),	// 402 北風コンチェルト
			new EquipData( "春風ラプソディ", 403, 403, (int)PlayerParam.eBrandType.Summer, (int)eSlotType.Body, 8660, 35, 0, 2, 80, 78, 30, 2  ),	// 403 春風ラプソディ
			new EquipData( "青空賛歌", 404, 404, (int)PlayerParam.eBrandType.Summer, (int)eSlotType.Body, 3200, 39, 0, 2, 12, 75, 34, 1  ),	// 404 青空賛歌
			new EquipData( "太陽賛歌", 405, 405, (int)PlayerParam.eBrandType.Summer, (int)eSlotType.Body, 16000, 50, -1, 9, 62, 80, 26, 2  ),	// 405 太陽賛歌
			new EquipData( "ひまわり", 406, 406, (int)PlayerParam.eBrandType.Summer, (int)eSlotType.Body, 3200, 38, 0, 2, 15, 77, 26, 1  ),	// 406 ひまわり
			new EquipData( "あじさい", 407, 407, (int)PlayerParam.eBrandType.Summer, (int)eSlotType.Body, 2000, 36, 0, 2, 6, 184, 34, 0  ),	// 407 あじさい
			new EquipData( "ちゅーりっぷ", 408, 408, (int)PlayerParam.eBrandType.Summer, (int)eSlotType.Body, 2400, 37, 0, 2, 14, 73, 10, 1  ),	// 408 ちゅーりっぷ
			new EquipData( "サンシャインワンピース", 409, 409, (int)PlayerParam.eBrandType.Summer, (int)eSlotType.Body, 5320, 62, -1, 3, 38, 79, 26, 1  ),	// 409 サンシャインワンピ
			new EquipData( "フラワーワンピース", 410, 410, (int)PlayerParam.eBrandType.Summer, (int)eSlotType.Body, 10000, 60, 0, 6, 50, 76, 26, 2  ),	// 410 フラワーワンピース
			new EquipData( "青春行進曲", 411, 411, (int)PlayerParam.eBrandType.Summer, (int)eSlotType.Waist, 6400, 30, 7, 0, 5, 79, 4, 1  ),	// 411 青春行進曲
			new EquipData( "若者たち", 412, 412, (int)PlayerParam.eBrandType.Summer, (int)eSlotType.Waist, 8600, 48, 2, -1, 68, 74, 4, 2  ),	// 412 若者たち
			new EquipData( "恋におちたら", 413, 413, (int)PlayerParam.eBrandType.Summer, (int)eSlotType.Waist, 140000, 83, 8, -1, 38, 18, 4, 3  ),	// 413 恋におちたら
			new EquipData( "恋はとつぜん", 414, 414, (int)PlayerParam.eBrandType.Summer, (int)eSlotType.Waist, 8000, 75, 9, 0, 8, 28, 26, 2  ),	// 414 恋はとつぜん
			new EquipData( "レッツダンス", 415, 415, (int)PlayerParam.eBrandType.Summer, (int)eSlotType.Foot, 2800, 30, 4, 0, 0, 128, 6, 1  ),	// 415 レッツダンス
			new EquipData( "ヤングアメリカン", 416, 416, (int)PlayerParam.eBrandType.Summer, (int)eSlotType.Foot, 3200, 23, 4, 0, -8, 108, 4, 0  ),	// 416 ヤングアメリカン
			new EquipData( "ファンキーサングラス", 417, 417, (int)PlayerParam.eBrandType.Summer, (int)eSlotType.Extension, 3260, 32, 0, 4, -8, 53, 22, 2  ),	// 417 ファンキーサングラス
			new EquipData( "愛と平和", 418, 418, (int)PlayerParam.eBrandType.Summer, (int)eSlotType.Extension, 6600, 39, 0, 8, -12, 23, 6, 2  ),	// 418 愛と平和
			new EquipData( "スローガンバンダナ", 419, 419, (int)PlayerParam.eBrandType.Summer, (int)eSlotType.Extension, 660, 28, 0, 2, 0, 117, 22, 2  ),	// 419 スローガンバンダナ
			
			new EquipData( "セレブリティドール", 420, 420, (int)PlayerParam.eBrandType.Lady, (int)eSlotType.Outfit, 206000, 135, 8, 10, 95, 204, 19, 2  ),	// 420 セレブリティドール
			new EquipData( "リーガルプレゼンス", 421, 421, (int)PlayerParam.eBrandType.Lady, (int)eSlotType.Outfit, 164000, 50, 11, 7, 68, 156, 18, 3  ),	// 421 リーガルプレゼンス
			new EquipData( "セレブリティジェントル", 422, 422, (int)PlayerParam.eBrandType.Lady, (int)eSlotType.Outfit, 200000, 50, 8, 8, 150, 171, 18, 1  ),	// 422 セレブリティジェントル
			new EquipData( "シャイニーレディ", 423, 423, (int)PlayerParam.eBrandType.Lady, (int)eSlotType.Outfit, 67000, 130, 6, 6, 105, 112, 19, 3  ),	// 423 シャイニーレディ
			new EquipData( "トラッドブーツ", 424, 424, (int)PlayerParam.eBrandType.Lady, (int)eSlotType.Foot, 92000, 30, 20, 0, 20, 198, 18, 1  ),	// 424 トラッドブーツ
			new EquipData( "クリムゾンハイヒール", 425, 425, (int)PlayerParam.eBrandType.Lady, (int)eSlotType.Foot, 60000, 90, 17, 0, 20, 116, 19, 4  ),	// 425 クリムゾンハイヒール
			new EquipData( "リジットバレン", 426, 426, (int)PlayerParam.eBrandType.Lady, (int)eSlotType.Extension, 300000, 55, 14, 14, 75, 205, 18, 2  ),	// 426 リジットバレン
			new EquipData( "リバティデューク", 427, 427, (int)PlayerParam.eBrandType.Lady, (int)eSlotType.Extension, 673700, 60, 16, 16, 113, 205, 18, 2  ),	// 427 リバティデューク
			new EquipData( "ロイヤルスプレンダー", 428, 428, (int)PlayerParam.eBrandType.Lady, (int)eSlotType.Extension, 1633330, 50, 17, 17, 188, 154, 18, 4  ),	// 428 ロイヤルスプレンダー
			new EquipData( "レボリューション", 429, 429, (int)PlayerParam.eBrandType.Lady, (int)eSlotType.Extension, 240000, 40, 4, 4, 225, 84, 19, 5  ),	// 429 レボリューション
			new EquipData( "スパークリングフライト", 430, 430, (int)PlayerParam.eBrandType.Lady, (int)eSlotType.Extension, 280000, 53, 7, 14, 95, 162, 19, 2  ),	// 430 スパークリングフライト
			new EquipData( "キューティロック", 431, 431, (int)PlayerParam.eBrandType.Lady, (int)eSlotType.Extension, 160000, 60, 11, 6, 75, 124, 19, 1  ),	// 431 キューティロック
			new EquipData( "ドキドキジャケット", 432, 432, (int)PlayerParam.eBrandType.DokiDoki, (int)eSlotType.Body, 140000, 46, 0, 3, 120, 153, 13, 2  ),	// 432 ドキドキジャケット
			new EquipData( "フリフリキャミ", 433, 433, (int)PlayerParam.eBrandType.DokiDoki, (int)eSlotType.Body, 3600, 100, 0, 2, 24, 203, 13, 0  ),	// 433 フリフリキャミ
			new EquipData( "アクアパフブラウス", 434, 434, (int)PlayerParam.eBrandType.DokiDoki, (int)eSlotType.Body, 4260, 58, 0, 2, 29, 75, 4, 0  ),	// 434 アクアパフブラウス
			new EquipData( "クラシカルドットワンピ", 435, 435, (int)PlayerParam.eBrandType.DokiDoki, (int)eSlotType.Body, 140000, 80, 0, 3, 98, 204, 12, 0  ),	// 435 クラシカルドットワンピ
			new EquipData( "ゆらゆらドレス", 436, 436, (int)PlayerParam.eBrandType.DokiDoki, (int)eSlotType.Body, 5860, 62, 0, 2, 30, 74, 13, 5  ),	// 436 ゆらゆらドレス
			new EquipData( "ソワソワジャケット", 437, 437, (int)PlayerParam.eBrandType.DokiDoki, (int)eSlotType.Body, 7330, 43, 0, 3, 53, 122, 13, 4  ),	// 437 ソワソワジャケット
			new EquipData( "レモンシャーベット", 438, 438, (int)PlayerParam.eBrandType.DokiDoki, (int)eSlotType.Body, 2400, 25, 0, 1, 17, 202, 13, 0  ),	// 438 レモンシャーベット
			new EquipData( "ミントアイスクリーム", 439, 439, (int)PlayerParam.eBrandType.DokiDoki, (int)eSlotType.Body, 2400, 20, 0, 2, 14, 179, 4, 0  ),	// 439 ミントアイスクリーム
			new EquipData( "スパンコールソルベ", 440, 440, (int)PlayerParam.eBrandType.DokiDoki, (int)eSlotType.Body, 2400, 120, 0, 2, 14, 182, 13, 0  ),	// 440 スパンコールソルベ
			new EquipData( "アイリスジェラート", 441, 441, (int)PlayerParam.eBrandType.DokiDoki, (int)eSlotType.Body, 2400, 20, 0, 2, 8, 189, 13, 0  ),	// 441 アイリスジェラート
			new EquipData( "いちごチョコ", 442, 442, (int)PlayerParam.eBrandType.DokiDoki, (int)eSlotType.Body, 2130, 25, 0, 2, 8, 182, 30, 0  ),	// 442 いちごチョコ
			new EquipData( "チョコミント", 443, 443, (int)PlayerParam.eBrandType.DokiDoki, (int)eSlotType.Body, 3200, 20, 0, 1, 23, 121, 13, 1  ),	// 443 チョコミント
			new EquipData( "天使のフリルスカート", 444, 444, (int)PlayerParam.eBrandType.DokiDoki, (int)eSlotType.Waist, 6130, 85, 3, 0, 38, 128, 13, 5  ),	// 444 天使のフリルスカート
			new EquipData( "ゆずショートパンツ", 445, 445, (int)PlayerParam.eBrandType.DokiDoki, (int)eSlotType.Waist, 3530, 117, 1, 0, 23, 118, 13, 3  ),	// 445 ゆずショートパンツ
			new EquipData( "きらめきハーフパンツ", 446, 446, (int)PlayerParam.eBrandType.DokiDoki, (int)eSlotType.Waist, 3260, 50, 3, 0, 8, 17, 4, 0  ),	// 446 きらめきハーフパンツ
			new EquipData( "リボンカーゴパンツ", 447, 447, (int)PlayerParam.eBrandType.DokiDoki, (int)eSlotType.Waist, 3660, 56, 3, 0, 15, 29, 13, 4  ),	// 447 リボンカーゴパンツ
			new EquipData( "めらめら二ーハイ", 448, 448, (int)PlayerParam.eBrandType.DokiDoki, (int)eSlotType.Extension, 2060, 122, 2, 0, 2, 121, 13, 2  ),	// 448 めらめら二ーハイ
			new EquipData( "ウキウキマフラー", 449, 449, (int)PlayerParam.eBrandType.DokiDoki, (int)eSlotType.Extension, 1600, 40, 1, 1, 6, 33, 30, 0  ),	// 449 ウキウキマフラー
			new EquipData( "ラッキーカラーブレス", 450, 450, (int)PlayerParam.eBrandType.DokiDoki, (int)eSlotType.Extension, 1980, 25, 1, 1, 6, 119, 13, 1  ),	// 450 ラッキーカラーブレス
			new EquipData( "まんまるメガネ", 451, 451, (int)PlayerParam.eBrandType.DokiDoki, (int)eSlotType.Extension, 2330, 26, 0, 2, 3, 14, 13, 0  ),	// 451 まんまるメガネ
			new EquipData( "キラキラ星ピアス", 452, 452, (int)PlayerParam.eBrandType.DokiDoki, (int)eSlotType.Extension, 1980, 50, 2, 1, 8, 88, 6, 0  ),	// 452 キラキラ星ピアス
			new EquipData( "お姫さまリング", 453, 453, (int)PlayerParam.eBrandType.DokiDoki, (int)eSlotType.Extension, 3530, 122, 2, 0, 20, 110, 13, 3  ),	// 453 お姫さまリング
			new EquipData( "ハッピーネックレス", 454, 454, (int)PlayerParam.eBrandType.DokiDoki, (int)eSlotType.Extension, 2400, 60, 1, 1, 14, 39, 6, 0  ),	// 454 ハッピーネックレス
			new EquipData( "ハートポシェット", 455, 455, (int)PlayerParam.eBrandType.DokiDoki, (int)eSlotType.Extension, 4530, 80, 2, 2, 6, 118, 12, 1  ),	// 455 ハートポシェット
			new EquipData( "水玉バッグ", 456, 456, (int)PlayerParam.eBrandType.DokiDoki, (int)eSlotType.Extension, 140000, 90, 2, 0, 113, 114, 13, 6  ),	// 456 水玉バッグ
			
			new EquipData( "ワダツミ", 457, 457, (int)PlayerParam.eBrandType.Sake, (int)eSlotType.Head, 3000, 20, 0, 4, 0, 179, 23, 0  ),	// 457 ワダツミ
			new EquipData( "フドウ", 458, 458, (int)PlayerParam.eBrandType.Sake, (int)eSlotType.Head, 1860, 15, 0, 3, 0, 192, 6, 0  ),	// 458 フドウ
			new EquipData( "ダルマ", 459, 459, (int)PlayerParam.eBrandType.Sake, (int)eSlotType.Body, 2530, 20, 0, 2, 15, 165, 23, 0  ),	// 459 ダルマ
			new EquipData( "スイテン", 460, 460, (int)PlayerParam.eBrandType.Sake, (int)eSlotType.Body, 5600, 30, 0, 3, 24, 192, 22, 1  ),	// 460 スイテン
			new EquipData( "ハラミツ", 461, 461, (int)PlayerParam.eBrandType.Sake, (int)eSlotType.Body, 3000, 30, 0, 2, 12, 165, 11, 1  ),	// 461 ハラミツ
			new EquipData( "アミダ", 462, 462, (int)PlayerParam.eBrandType.Sake, (int)eSlotType.Body, 15860, 40, 0, 8, 53, 167, 23, 2  ),	// 462 アミダ
			new EquipData( "アシュラ", 463, 463, (int)PlayerParam.eBrandType.Sake, (int)eSlotType.Body, 140000, 35, 0, 11, 45, 161, 23, 0  ),	// 463 アシュラ
			new EquipData( "ブラフマー", 464, 464, (int)PlayerParam.eBrandType.Sake, (int)eSlotType.Body, 5860, 32, 0, 4, 23, 193, 23, 1  ),	// 464 ブラフマー
			new EquipData( "コウモクテン", 465, 465, (int)PlayerParam.eBrandType.Sake, (int)eSlotType.Body, 6530, 25, 1, 5, 25, 180, 9, 2  ),	// 465 コウモクテン
			new EquipData( "トウゲンキョウ", 466, 466, (int)PlayerParam.eBrandType.Sake, (int)eSlotType.Body, 140000, 28, 0, 7, 53, 194, 23, 3  ),	// 466 トウゲンキョウ
			new EquipData( "イナヅマ", 467, 467, (int)PlayerParam.eBrandType.Sake, (int)eSlotType.Waist, 5260, 30, 4, 0, 12, 91, 9, 1  ),	// 467 イナヅマ
			new EquipData( "ハンニャ", 468, 468, (int)PlayerParam.eBrandType.Sake, (int)eSlotType.Waist, 7200, 28, 6, 0, 29, 166, 23, 1  ),	// 468 ハンニャ
			new EquipData( "アウン", 469, 469, (int)PlayerParam.eBrandType.Sake, (int)eSlotType.Foot, 11860, 40, 11, 0, 38, 181, 23, 2  ),	// 469 アウン
			new EquipData( "ゲキリン", 470, 470, (int)PlayerParam.eBrandType.Sake, (int)eSlotType.Foot, 9200, 35, 9, 0, 20, 92, 22, 1  ),	// 470 ゲキリン
			new EquipData( "カルマ", 471, 471, (int)PlayerParam.eBrandType.Sake, (int)eSlotType.Extension, 5260, 30, 3, 3, 8, 14, 11, 1  ),	// 471 カルマ
			new EquipData( "ナラク", 472, 472, (int)PlayerParam.eBrandType.Sake, (int)eSlotType.Extension, 7400, 32, 3, 3, 30, 110, 23, 2  ),	// 472 ナラク
			new EquipData( "プルメリアリング", 473, 473, (int)PlayerParam.eBrandType.Jewel, (int)eSlotType.Extension, 35400, cExpansionMax, 6, 6, 60, 82, 5, 2  ),	// 473 プルメリアリング
			new EquipData( "金のリング", 474, 474, (int)PlayerParam.eBrandType.Jewel, (int)eSlotType.Extension, 30000, 60, 5, 5, 60, 82, 5, 2  ),	// 474 金のリング
			new EquipData( "サンゴネックレス", 475, 475, (int)PlayerParam.eBrandType.Jewel, (int)eSlotType.Extension, 140000, 68, 9, 9, 38, 155, 19, 0  ),	// 475 サンゴネックレス
			new EquipData( "ターコイズネックレス", 476, 476, (int)PlayerParam.eBrandType.Jewel, (int)eSlotType.Extension, 34800, 45, 7, 7, 30, 94, 5, 3  ),	// 476 ターコイズネックレス
			new EquipData( "フラワーガーデンブレス", 477, 477, (int)PlayerParam.eBrandType.Jewel, (int)eSlotType.Extension, 12660, 50, 4, 4, 53, 88, 6, 2  ),	// 477 フラワーガーデンブレス
			new EquipData( "ホイールブレス", 478, 478, (int)PlayerParam.eBrandType.Jewel, (int)eSlotType.Extension, 100000, 68, 8, 8, 68, 161, 5, 2  ),	// 478 ホイールブレス
			new EquipData( "金のブレス", 479, 479, (int)PlayerParam.eBrandType.Jewel, (int)eSlotType.Extension, 45330, 50, 8, 8, 35, 82, 5, 2  ),	// 479 金のブレス
			new EquipData( "ピュアハートペンダント", 480, 480, (int)PlayerParam.eBrandType.Jewel, (int)eSlotType.Extension, 10000, 118, 3, 3, 35, 131, 5, 0  ),	// 480 ピュアハートペンダント
			new EquipData( "スカルペンダント", 481, 481, (int)PlayerParam.eBrandType.Jewel, (int)eSlotType.Extension, 6600, 25, 4, 4, 14, 81, 5, 1  ),	// 481 スカルペンダント
			new EquipData( "シャンデリアピアス", 482, 482, (int)PlayerParam.eBrandType.Jewel, (int)eSlotType.Extension, 6400, 80, 7, 7, 23, 120, 6, 1  ),	// 482 シャンデリアピアス
			new EquipData( "ダイヤピアス", 483, 483, (int)PlayerParam.eBrandType.Jewel, (int)eSlotType.Extension, 140000, 66, 10, 10, cFoodMax, 153, 5, 0  ),	// 483 ダイヤピアス
			new EquipData( "プルメリアピアス", 484, 484, (int)PlayerParam.eBrandType.Jewel, (int)eSlotType.Extension, 140000, 65, 6, 6, 48, 125, 5, 0  ),	// 484 プルメリアピアス
			new EquipData( "ネーブルピアス", 485, 485, (int)PlayerParam.eBrandType.Jewel, (int)eSlotType.Extension, 12000, 62, 5, 5, 30, 49, 5, 1  ),	// 485 ネーブルピアス
			new EquipData( "ハートネイル", 486, 486, (int)PlayerParam.eBrandType.Jewel, (int)eSlotType.Extension, 4800, 116, 2, 2, 30, 38, 5, 1  ),	// 486 ハートネイル
			new EquipData( "ブルーネイル", 487, 487, (int)PlayerParam.eBrandType.Jewel, (int)eSlotType.Extension, 5700, 115, 3, 3, 15, 44, 5, 0  ),	// 487 ブルーネイル
			
			new EquipData( "愛され女優ハット", 488, 488, (int)PlayerParam.eBrandType.Tuyopon, (int)eSlotType.Head, 2660, 60, 1, 2, 0, 48, 21, 0  ),	// 488 愛され女優ハット
			new EquipData( "ミステリアス女優ハット", 489, 489, (int)PlayerParam.eBrandType.Tuyopon, (int)eSlotType.Head, 3660, 115, 2, 3, 0, 104, 21, 1  ),	// 489 ミステリアス女優ハット
			new EquipData( "ブレーンシャツ", 490, 490, (int)PlayerParam.eBrandType.Tuyopon, (int)eSlotType.Body, 4600, 15, 0, 3, 17, 121, 21, 1  ),	// 490 ブレーンシャツ
			new EquipData( "ネガポロシャツ", 491, 491, (int)PlayerParam.eBrandType.Tuyopon, (int)eSlotType.Body, 4600, 18, 0, 2, 23, 203, 10, 1  ),	// 491 ネガポロシャツ
			new EquipData( "ポジポロシャツ", 492, 492, (int)PlayerParam.eBrandType.Tuyopon, (int)eSlotType.Body, 4600, 25, 0, 2, 17, 190, 25, 1  ),	// 492 ポジポロシャツ
			new EquipData( "ピンクボーダー", 493, 493, (int)PlayerParam.eBrandType.Tuyopon, (int)eSlotType.Body, 2200, 21, 0, 1, 12, 202, 25, 1  ),	// 493 ピンクボーダー
			new EquipData( "ブラックボーダー", 494, 494, (int)PlayerParam.eBrandType.Tuyopon, (int)eSlotType.Body, 2200, 20, 0, 1, 9, 189, 30, 0  ),	// 494 ブラックボーダー
			new EquipData( "ラブリーキャミ", 495, 495, (int)PlayerParam.eBrandType.Tuyopon, (int)eSlotType.Body, 2400, 118, 0, 1, 15, 195, 21, 0  ),	// 495 ラブリーキャミ
			new EquipData( "ホワイトカシュクール", 496, 496, (int)PlayerParam.eBrandType.Tuyopon, (int)eSlotType.Body, 7200, 60, 0, 2, 50, 98, 21, 2  ),	// 496 ホワイトカシュクール
			new EquipData( "モテタートル・ブラック", 497, 497, (int)PlayerParam.eBrandType.Tuyopon, (int)eSlotType.Body, 5260, 30, 0, 1, 38, 27, 21, 2  ),	// 497 モテタートル・ブラ
			new EquipData( "まひるのこねこニット", 498, 498, (int)PlayerParam.eBrandType.Tuyopon, (int)eSlotType.Body, 7860, 36, 0, 3, 60, 191, 21, 2  ),	// 498 まひるのこねこニット
			new EquipData( "ブラックデニム", 499, 499, (int)PlayerParam.eBrandType.Tuyopon, (int)eSlotType.Waist, 140000, 40, 5, 0, 98, 152, 21, 0  ),	// 499 ブラックデニム
			new EquipData( "ブラウンデニム", 500, 500, (int)PlayerParam.eBrandType.Tuyopon, (int)eSlotType.Waist, 5460, 25, 3, 0, 23, 113, 30, 1  ),	// 500 ブラウンデニム
			new EquipData( "ブルースキニー", 501, 501, (int)PlayerParam.eBrandType.Tuyopon, (int)eSlotType.Waist, 8600, 40, 4, 0, 45, 101, 21, 3  ),	// 501 ブルースキニー
			new EquipData( "愛されワンピ", 502, 502, (int)PlayerParam.eBrandType.Tuyopon, (int)eSlotType.Outfit, 140000, 120, 9, 2, 95, 188, 21, 0  ),	// 502 愛されワンピ
			new EquipData( "天使ワンピ", 503, 503, (int)PlayerParam.eBrandType.Tuyopon, (int)eSlotType.Outfit, 12660, 108, 5, 3, 60, 110, 21, 3  ),	// 503 天使ワンピ
			new EquipData( "ラブリーワンピ", 504, 504, (int)PlayerParam.eBrandType.Tuyopon, (int)eSlotType.Outfit, 10800, 110, 4, 2, 75, 122, 21, 3  ),	// 504 ラブリーワンピ
			new EquipData( "シンプルミュール", 505, 505, (int)PlayerParam.eBrandType.Tuyopon, (int)eSlotType.Foot, 7660, 58, 9, 0, 0, 51, 33, 2  ),	// 505 シンプルミュール
			new EquipData( "ブルームミュール", 506, 506, (int)PlayerParam.eBrandType.Tuyopon, (int)eSlotType.Foot, 9000, 80, 10, 0, 8, 110, 21, 3  ),	// 506 ブルームミュール
			new EquipData( "エナメルパンプス", 507, 507, (int)PlayerParam.eBrandType.Tuyopon, (int)eSlotType.Foot, 4600, 120, 5, 0, 0, 108, 21, 1  ),	// 507 エナメルパンプス
			new EquipData( "シンプルネクタイ", 508, 508, (int)PlayerParam.eBrandType.Tuyopon, (int)eSlotType.Extension, 3660, 35, 3, 2, 5, 19, 6, 1  ),	// 508 シンプルネクタイ
			new EquipData( "ワッフルネクタイ", 509, 509, (int)PlayerParam.eBrandType.Tuyopon, (int)eSlotType.Extension, 4330, 55, 3, 2, 6, 104, 30, 1  ),	// 509 ワッフルネクタイ
			new EquipData( "シアトル", 510, 510, (int)PlayerParam.eBrandType.Island, (int)eSlotType.Head, 4600, 25, 0, 5, 0, 48, 1, 1  ),	// 510 シアトル
			new EquipData( "サンフランシスコ", 511, 511, (int)PlayerParam.eBrandType.Island, (int)eSlotType.Head, 6130, 25, 0, 7, 0, 107, 17, 0  ),	// 511 サンフランシスコ
			new EquipData( "ラスベガス", 512, 512, (int)PlayerParam.eBrandType.Island, (int)eSlotType.Head, 5660, 30, 0, 6, 0, 98, 1, 1  ),	// 512 ラスベガス
			new EquipData( "シカゴ", 513, 513, (int)PlayerParam.eBrandType.Island, (int)eSlotType.Head, 2660, 20, 0, 3, 0, 14, 1, 0  ),	// 513 シカゴ
			new EquipData( "ニューヨーク", 514, 514, (int)PlayerParam.eBrandType.Island, (int)eSlotType.Head, 3200, 20, 0, 3, 0, 91, 1, 0  ),	// 514 ニューヨーク
			new EquipData( "ネゴシエーション", 515, 515, (int)PlayerParam.eBrandType.Island, (int)eSlotType.Body, 17000, 32, 0, 12, 27, 23, 1, 3  ),	// 515 ネゴシエーション
			new EquipData( "ヘイボーイ", 516, 516, (int)PlayerParam.eBrandType.Island, (int)eSlotType.Body, 12660, 33, 0, 9, 38, 30, 17, 2  ),	// 516 ヘイボーイ
			new EquipData( "ヘイガール", 517, 517, (int)PlayerParam.eBrandType.Island, (int)eSlotType.Body, 12660, 35, 0, 6, 68, 43, 17, 2  ),	// 517 ヘイガール
			new EquipData( "ヘイジェントルメン", 518, 518, (int)PlayerParam.eBrandType.Island, (int)eSlotType.Body, 12660, 20, 0, 7, 53, 36, 1, 2  ),	// 518 ヘイジェントルメン
			new EquipData( "アライヴ", 519, 519, (int)PlayerParam.eBrandType.Island, (int)eSlotType.Body, 3260, 18, 0, 3, 8, 175, 16, 1  ),	// 519 アライヴ
			new EquipData( "サボタージュ", 520, 520, (int)PlayerParam.eBrandType.Island, (int)eSlotType.Body, 3260, 27, 0, 3, 8, 27, 16, 1  ),	// 520 サボタージュ
			new EquipData( "スリーＭＣ　ワンＤＪ", 521, 521, (int)PlayerParam.eBrandType.Island, (int)eSlotType.Body, 3800, 25, 0, 4, 8, cTreasureMax, 1, 0  ),	// 521 スリーＭＣ　ワンＤＪ
			new EquipData( "パス・ザ・マイク", 522, 522, (int)PlayerParam.eBrandType.Island, (int)eSlotType.Body, 7700, 38, 0, 6, 30, 53, 17, 1  ),	// 522 パス・ザ・マイク
			new EquipData( "ＷＯＮ’Ｔ　ＳＴＯＰ ", 523, 523, (int)PlayerParam.eBrandType.Island, (int)eSlotType.Waist, 7000, 25, 6, 0, 23, 172, 16, 2  ),	// 523 ＷＯＮ’Ｔ　ＳＴＯＰ 
			new EquipData( "ＤＯＮ’Ｔ　ＳＴＯＰ", 524, 524, (int)PlayerParam.eBrandType.Island, (int)eSlotType.Waist, 8600, 30, 9, 0, 8, 199, 17, 1  ),	// 524 ＤＯＮ’Ｔ　ＳＴＯＰ
			new EquipData( "カモフラージュ", 525, 525, (int)PlayerParam.eBrandType.Island, (int)eSlotType.Waist, 8000, 35, 7, 0, 15, 126, 1, 2  ),	// 525 カモフラージュ
			new EquipData( "ダークネス", 526, 526, (int)PlayerParam.eBrandType.Island, (int)eSlotType.Waist, 6600, 25, 6, 0, 17, 40, 17, 1  ),	// 526 ダークネス
			new EquipData( "デニムつなぎ", 527, 527, (int)PlayerParam.eBrandType.Island, (int)eSlotType.Outfit, 22000, 48, 5, 9, 23, 187, 17, 3  ),	// 527 デニムつなぎ
			new EquipData( "ワークつなぎ", 528, 528, (int)PlayerParam.eBrandType.Island, (int)eSlotType.Outfit, 16000, 46, 6, 7, 23, 200, 17, 3  ),	// 528 ワークつなぎ
			new EquipData( "ダイスネックレス", 529, 529, (int)PlayerParam.eBrandType.Island, (int)eSlotType.Extension, 13000, 37, 5, 8, 0, 186, 1, 2  ),	// 529 ダイスネックレス
			new EquipData( "ワイルドボアペンダント", 530, 530, (int)PlayerParam.eBrandType.Island, (int)eSlotType.Extension, 10800, 35, 4, 9, 0, 133, 1, 1  ),	// 530 ワイルドボアペンダント
			new EquipData( "キングペンダント", 531, 531, (int)PlayerParam.eBrandType.Island, (int)eSlotType.Extension, 28000, cFoodMax, 4, 12, 0, 173, 1, 3  ),	// 531 キングペンダント
			new EquipData( "シャレコウベデッキ", 532, 532, (int)PlayerParam.eBrandType.Island, (int)eSlotType.Extension, 140000, 40, 5, 7, 20, 14, 17, 0  ),	// 532 シャレコウベデッキ
			new EquipData( "メイサイデッキ", 533, 533, (int)PlayerParam.eBrandType.Island, (int)eSlotType.Extension, 6000, 30, 2, 4, 20, 87, 16, 2  ),	// 533 メイサイデッキ
			new EquipData( "ＣＡＴデッキ", 534, 534, (int)PlayerParam.eBrandType.Island, (int)eSlotType.Extension, 800000, 50, 13, 20, 75, 94, 17, 0  ),	// 534 ＣＡＴデッキ
			
			new EquipData( "ＷＷコートジャケット", 535, 535, (int)PlayerParam.eBrandType.Chance, (int)eSlotType.Body, 10000000, 150, 0, 20, 300, 116, 24, 4  ),	// 535 ＷＷコートジャケッ
			new EquipData( "ＷＷＴシャツ", 536, 536, (int)PlayerParam.eBrandType.Chance, (int)eSlotType.Body, 10000000, 150, 0, 20, 225, 205, 24, 2  ),	// 536 ＷＷＴシャツ
			new EquipData( "ＷＷトートバッグ", 537, 537, (int)PlayerParam.eBrandType.Chance, (int)eSlotType.Extension, 10000000, 150, 15, 15, 225, 84, 24, 6  ),	// 537 ＷＷトートバッグ
			new EquipData( "あねきの口紅", 538, 538, (int)PlayerParam.eBrandType.Chance, (int)eSlotType.Extension, 10000000, 250, 25, 10, 75, 152, 24, 2  ),	// 538 あねきの口紅
			new EquipData( "あにきのパーカー", 539, 539, (int)PlayerParam.eBrandType.Chance, (int)eSlotType.Body, 10000000, 100, 10, 10, 300, 153, 24, 3  ),	// 539 あにきのパーカー
			new EquipData( "やろうのバックル", 540, 540, (int)PlayerParam.eBrandType.Chance, (int)eSlotType.Extension, 10000000, 100, 0, 0, 375, 201, 24, 5  ),	// 540 やろうのバックル
			new EquipData( "あいつのキャップ", 541, 541, (int)PlayerParam.eBrandType.Chance, (int)eSlotType.Head, 10000000, 75, 25, 15, 200, 174, 24, 1  ),	// 541 あいつのキャップ
			new EquipData( "あいつのコート", 542, 542, (int)PlayerParam.eBrandType.Chance, (int)eSlotType.Body, 10000000, 200, 25, 15, 200, 112, 24, 4  ),	// 542 あいつのコート
			new EquipData( "あいつのジーンズ", 543, 543, (int)PlayerParam.eBrandType.Chance, (int)eSlotType.Waist, 10000000, 250, 15, 30, 100, 159, 24, 2  ),	// 543 あいつのジーンズ
			new EquipData( "あいつのバンダナ", 544, 544, (int)PlayerParam.eBrandType.Chance, (int)eSlotType.Extension, 10000000, 350, -10, 40, 0, 90, 24, 3  ),	// 544 あいつのバンダナ
			new EquipData( "あのこのワンピ", 545, 545, (int)PlayerParam.eBrandType.Chance, (int)eSlotType.Outfit, 10000000, 350, 40, 20, -75, 188, 24, 2  ),	// 545 あのこのワンピ
			new EquipData( "ヤツのヘッドフォン", 546, 546, (int)PlayerParam.eBrandType.Chance, (int)eSlotType.Extension, 10000000, 400, 25, 25, 75, 156, 24, 3  ),	// 546 ヤツのヘッドフォン
			new EquipData( "妹のペンダント", 547, 547, (int)PlayerParam.eBrandType.Chance, (int)eSlotType.Extension, 10000000, 250, 35, -20, 150, 124, 24, 5  ),	// 547 妹のペンダント
			new EquipData( "名人のメガネ", 548, 548, (int)PlayerParam.eBrandType.Chance, (int)eSlotType.Extension, 10000000, 300, 15, 25, 0, 161, 24, 2  ),	// 548 名人のメガネ
			new EquipData( "おれのヘッドフォン", 549, 549, (int)PlayerParam.eBrandType.Chance, (int)eSlotType.Extension, 10000000, 150, 40, 40, 150, 206, 24, 2  ),	// 549 おれのヘッドフォン
			new EquipData( "おまえのキャップ", 550, 550, (int)PlayerParam.eBrandType.Chance, (int)eSlotType.Head, 10000000, 150, 0, 35, 100, 24, 24, 4  ),	// 550 おまえのキャップ
			new EquipData( "かのじょのぬいぐるみ", 551, 551, (int)PlayerParam.eBrandType.Chance, (int)eSlotType.Extension, 10000000, 200, 15, 15, 250, 26, 24, 4  ),	// 551 かのじょのぬいぐるみ
			new EquipData( "天使のハネ", 552, 552, (int)PlayerParam.eBrandType.Chance, (int)eSlotType.Extension, 10000000, 999, 30, 30, 2000, 21, 24, 4  ),	// 552 天使のハネ
			
			new EquipData( "学ラン", 553, 553, (int)PlayerParam.eBrandType.Snook, (int)eSlotType.Outfit, 10000000, 80, 10, 10, 100, 155, 25, 2  ),	// 553 学ラン
			new EquipData( "セーラー服", 554, 554, (int)PlayerParam.eBrandType.Snook, (int)eSlotType.Outfit, 10000000, 250, 0, 10, 200, 114, 14, 6  ),	// 554 セーラー服
			new EquipData( "ブレザーの男子制服", 555, 555, (int)PlayerParam.eBrandType.Snook, (int)eSlotType.Outfit, 10000000, 100, 0, 15, 100, 153, 18, 5  ),	// 555 ブレザーの男子制服
			new EquipData( "ブレザーの女子制服", 556, 556, (int)PlayerParam.eBrandType.Snook, (int)eSlotType.Outfit, 10000000, 120, 0, 20, 75, 152, 7, 2  ),	// 556 ブレザーの女子制服
			new EquipData( "セーターつき女子制服", 557, 557, (int)PlayerParam.eBrandType.Snook, (int)eSlotType.Outfit, 10000000, 250, 10, 15, 150, 155, 4, 4  ),	// 557 セーターつき女子制服
			new EquipData( "番長セット", 558, 558, (int)PlayerParam.eBrandType.Snook, (int)eSlotType.Outfit, 10000000, 150, -10, 25, 100, 203, 29, 2  ),	// 558 番長セット
			new EquipData( "ゆかた", 559, 559, (int)PlayerParam.eBrandType.Snook, (int)eSlotType.Outfit, 10000000, 210, 15, 5, 150, 82, 12, 2  ),	// 559 ゆかた
			new EquipData( "スラッシュマンデッド", 560, 560, (int)PlayerParam.eBrandType.Snook, (int)eSlotType.Outfit, 10000000, 180, 15, 10, 50, 111, 16, 3  ),	// 560 スラッシュマンデッド
			new EquipData( "スラッシュマンブラック", 561, 561, (int)PlayerParam.eBrandType.Snook, (int)eSlotType.Outfit, 10000000, 180, 10, 15, 50, 204, 17, 4  ),	// 561 スラッシュマンブラック
			new EquipData( "鼻メガネ", 562, 562, (int)PlayerParam.eBrandType.Snook, (int)eSlotType.Extension, 10000000, 180, 40, 8, 0, 178, 26, 3  ),	// 562 鼻メガネ
			new EquipData( "サムライカツラ", 563, 563, (int)PlayerParam.eBrandType.Snook, (int)eSlotType.Head, 10000000, 170, 0, 30, 0, 152, 22, 3  ),	// 563 サムライカツラ
			new EquipData( "にゃんタンきぐるみ", 564, 564, (int)PlayerParam.eBrandType.Snook, (int)eSlotType.Outfit, 10000000, 150, 20, 20, -100, 108, 21, 4  ),	// 564 にゃんタンきぐるみ
			new EquipData( "お歳暮", 565, 565, (int)PlayerParam.eBrandType.Snook, (int)eSlotType.Extension, 10000000, 100, 5, 5, 100, 125, 3, 3  ),	// 565 お歳暮
			new EquipData( "かいぞくハット", 566, 566, (int)PlayerParam.eBrandType.Snook, (int)eSlotType.Head, 10000000, 150, 0, 20, 75, 191, 28, 2  ),	// 566 かいぞくハット
			new EquipData( "はちうえ", 567, 567, (int)PlayerParam.eBrandType.Snook, (int)eSlotType.Extension, 10000000, 200, 20, 0, 100, 111, 13, 6  ),	// 567 はちうえ
			new EquipData( "メンズサンタセット", 568, 568, (int)PlayerParam.eBrandType.Snook, (int)eSlotType.Outfit, 10000000, 180, 10, 15, 75, 49, 8, 3  ),	// 568 メンズサンタセット
			new EquipData( "ウィメンズサンタセット", 569, 569, (int)PlayerParam.eBrandType.Snook, (int)eSlotType.Outfit, 10000000, 190, 15, 10, 75, 125, 19, 6  ),	// 569 ウィメンズサンタセット
			new EquipData( "黒ランドセル", 570, 570, (int)PlayerParam.eBrandType.Snook, (int)eSlotType.Extension, 10000000, 300, -10, 30, 75, 127, 30, 3  ),	// 570 黒ランドセル
			new EquipData( "赤ランドセル", 571, 571, (int)PlayerParam.eBrandType.Snook, (int)eSlotType.Extension, 10000000, 300, 30, -10, 75, 129, 1, 4  ),	// 571 赤ランドセル
			new EquipData( "ライダーグローブ", 572, 572, (int)PlayerParam.eBrandType.Snook, (int)eSlotType.Extension, 10000000, 150, 5, 25, 0, 118, 15, 3  ),	// 572 ライダーグローブ
			new EquipData( "メイドセット", 573, 573, (int)PlayerParam.eBrandType.Snook, (int)eSlotType.Outfit, 10000000, 400, 25, 25, 100, 177, 27, 8  ),	// 573 メイドセット
			new EquipData( "スーパーマスク", 574, 574, (int)PlayerParam.eBrandType.Snook, (int)eSlotType.Head, 10000000, 100, 0, 10, 200, 109, 23, 4  ),	// 574 スーパーマスク
			new EquipData( "ニンジャスーツ", 575, 575, (int)PlayerParam.eBrandType.Snook, (int)eSlotType.Outfit, 10000000, 150, 10, 10, 100, 51, 6, 2  ),	// 575 ニンジャスーツ
			new EquipData( "サムライカブト", 576, 576, (int)PlayerParam.eBrandType.Snook, (int)eSlotType.Head, 10000000, 300, 20, 20, 500, 162, 2, 3  ),	// 576 サムライカブト
			new EquipData( "サムライヨロイ", 577, 577, (int)PlayerParam.eBrandType.Snook, (int)eSlotType.Outfit, 10000000, 600, 0, 0, 1000, 204, 9, 2  ),	// 577 サムライヨロイ
			new EquipData( "センス", 578, 578, (int)PlayerParam.eBrandType.Snook, (int)eSlotType.Body, 10000000, cExtraFoodOffset, 50, 0, 0, 191, 10, 2  ),	// 578 センス
			new EquipData( "サムライカタナ", 579, 579, (int)PlayerParam.eBrandType.Snook, (int)eSlotType.Extension, 10000000, cExtraFoodOffset, 0, 50, 0, 177, 11, 2  ),	// 579 サムライカタナ
			new EquipData( "マーブルギア", 580, 580, (int)PlayerParam.eBrandType.Snook, (int)eSlotType.Extension, 10000000, 120, -50, 30, 0, 174, 24, 1  ),	// 580 マーブルギア
			new EquipData( "いれば", 581, 581, (int)PlayerParam.eBrandType.Snook, (int)eSlotType.Extension, 10000000, 200, 0, 30, 0, 84, 20, 2  ),	// 581 いれば
			new EquipData( "うちでのこづち", 582, 582, (int)PlayerParam.eBrandType.Snook, (int)eSlotType.Extension, 10000000, 160, 25, 0, 100, 82, 5, 4  ),	// 582 うちでのこづち
			new EquipData( "あひるちゃん", 583, 583, (int)PlayerParam.eBrandType.Snook, (int)eSlotType.Extension, 10000000, 100, 40, 0, 100, 120, 0, 4 ),	// 583 あひるちゃん
		};
		
		/// <summary>
		/// 拡張追加防具パラメータテーブル
		/// </summary>
		private static readonly ExtraEquipData[]	sExtraEquipDataTable = new ExtraEquipData[]
		{
		};

		/// <summary>
		/// 拡張追加フードパラメータテーブル
		/// </summary>
		private static readonly ExtraFoodData[]		sExtraFoodDataTable = new ExtraFoodData[]
		{
			new ExtraFoodData( "拡張フード", sExpansionIDStart, 646, 1, 1000000, 3,  4,  50,  4,  4,  4,  4, sTreasureIDStart ),
		};
		
		/// <summary>
		/// フードパラメータテーブル
		/// </summary>
		private static readonly FoodData[]			sFoodDataTable = new FoodData[]
		{
			new FoodData( "ハンバーガー", 		sFoodIDStart +  0,  sFoodIDStart +  0,   8,   360,  2,  8, 25,  2,  2,  2,  3 ),	// 584 ハンバーガー
			new FoodData( "ダブルバーガー", 	sFoodIDStart +  1,  sFoodIDStart +  1,  13,   480,  2, 16, 40,  3,  1,  2,  4 ),	// 585 ダブルバーガー
			new FoodData( "ポテトフライ", 		sFoodIDStart +  2,  sFoodIDStart +  2,   8,   320,  1,  1, 15,  2,  1,  2,  3 ),	// 586 ポテトフライ
			new FoodData( "ホットドッグ" ,		sFoodIDStart +  3,  sFoodIDStart +  3,   8,   460,  0,  1, 20,  2,  2,  2,  2 ),	// 587 ホットドッグ
			new FoodData( "スペシャルドッグ",	sFoodIDStart +  4,  sFoodIDStart +  4,  17,   630,  0,  2, 30,  3,  3,  1,  3 ),	// 588 スペシャルドッグ
			new FoodData( "ドーナツ" ,			sFoodIDStart +  5,  sFoodIDStart +  5,   7,   350,  3,  4, 25,  2,  4,  1,  0 ),	// 589 ドーナツ
			new FoodData( "マフィンセット" ,	sFoodIDStart +  6,  sFoodIDStart +  6,   7,   400,  3,  4, 30,  1,  3,  2,  2 ),	// 590 マフィンセット
			new FoodData( "ナゲット" ,			sFoodIDStart +  7,  sFoodIDStart +  7,   6,   350,  2,  3,  5,  4,  2,  3,  3 ),	// 591 ナゲット
			new FoodData( "サラダ" ,			sFoodIDStart +  8,  sFoodIDStart +  8,   8,   420,  1,  1, 25,  2,  4,  3,  1 ),	// 592 サラダ
			new FoodData( "幻のバーガー【竜味】",sFoodIDStart +  9,  sFoodIDStart +  9,  14,  1000000,  2, 34, 50,  4,  3,  3,  3 ),	// 593 幻のバーガー【竜味】
			new FoodData( "プレミアムチリドッグ",sFoodIDStart + 10,  sFoodIDStart + 10,  13,  1000000,  0,  3, 30,  3,  3,  4,  4 ),	// 594 プレミアムチリドッグ
			new FoodData( "コーラ" ,			sFoodIDStart + 11,  sFoodIDStart + 11,   5,   210,  5,100, 30,  2,  2,  2,  2 ),	// 595 コーラ
			new FoodData( "オレンジジュース" ,	sFoodIDStart + 12,  sFoodIDStart + 12,   5,   210,  5,100, 30,  2,  2,  2,  2 ),	// 596 オレンジジュース
			new FoodData( "コーヒー" ,			sFoodIDStart + 13,  sFoodIDStart + 13,   6,   520,  2,  3, 15,  3,  1,  3,  0 ),	// 597 コーヒー
			new FoodData( "ブレンドコーヒー" ,	sFoodIDStart + 14,  sFoodIDStart + 14,   6,   680,  2,  3, 40,  3,  2,  3,  2 ),	// 598 ブレンドコーヒー
			new FoodData( "ミネストローネ" ,	sFoodIDStart + 15,  sFoodIDStart + 15,   4,   420,  5,100, 30,  2,  2,  2,  2 ),	// 599 ミネストローネ
			new FoodData( "コーンポタージュ" ,	sFoodIDStart + 16,  sFoodIDStart + 16,   6,   470,  3,  2, 20,  3,  3,  2,  2 ),	// 600 コーンポタージュ
			new FoodData( "ブイヤベース" ,		sFoodIDStart + 17,  sFoodIDStart + 17,   3,   580,  5,100, 30,  2,  2,  2,  2 ),	// 601 ブイヤベース
			new FoodData( "パンプキンスープ" ,	sFoodIDStart + 18,  sFoodIDStart + 18,   6,   580,  3,  2, 30,  3,  3,  2,  2 ),	// 602 パンプキンスープ
			new FoodData( "しょうゆラーメン" ,	sFoodIDStart + 19,  sFoodIDStart + 19,   8,   600,  2,  5, 45,  4,  2,  1,  2 ),	// 603 しょうゆラーメン
			new FoodData( "みそラーメン" ,		sFoodIDStart + 20,  sFoodIDStart + 20,   9,   680,  0,  1, 30,  2,  4,  3,  3 ),	// 604 みそラーメン
			new FoodData( "しおラーメン" ,		sFoodIDStart + 21,  sFoodIDStart + 21,   9,   580,  1,  1, 45,  3,  3,  4,  1 ),	// 605 しおラーメン
			new FoodData( "とんこつラーメン" ,	sFoodIDStart + 22,  sFoodIDStart + 22,  16,   750,  3,  6, 50,  2,  1,  2,  4 ),	// 606 とんこつラーメン
			new FoodData( "暗黒ステーキラーメン",sFoodIDStart + 23,  sFoodIDStart + 23,  24,  5000,  2, 32, 50,  1,  0,  3,  4 ),	// 607 暗黒ステーキラーメン
			new FoodData( "秘伝のラーメン" ,	sFoodIDStart + 24,  sFoodIDStart + 24,  14,  1000000,  1,  4, 50,  4,  4,  3,  3 ),	// 608 秘伝のラーメン
			new FoodData( "真・暗黒ラーメン" ,	sFoodIDStart + 25,  sFoodIDStart + 25,  24,  1000000,  4,  3, 30,  3,  3,  4,  4 ),	// 609 真・暗黒ラーメン
			new FoodData( "カップめん" ,		sFoodIDStart + 26,  sFoodIDStart + 26,   5,   180,  5,100, 30,  2,  2,  2,  2 ),	// 610 カップめん
			new FoodData( "ＨＰ錠" ,			sFoodIDStart + 27,  sFoodIDStart + 27,   6, 10000,  2, 12, 30,  3,  3,  2,  2 ),	// 611 ＨＰ錠
			new FoodData( "ＡＴＫカプセル" ,	sFoodIDStart + 28,  sFoodIDStart + 28,   6, 20000,  0,  2, 30,  2,  1,  3,  3 ),	// 612 ＡＴＫカプセル
			new FoodData( "ＤＥＦメディシン" ,	sFoodIDStart + 29,  sFoodIDStart + 29,   6, 20000,  1,  2, 25,  2,  3,  0,  1 ),	// 613 ＤＥＦメディシン
			new FoodData( "ＳＹＮＣスティック" ,sFoodIDStart+30,  sFoodIDStart + 30,   1, 20000,  5,100, 50,  2,  2,  2,  2 ),	// 614 ＳＹＮＣスティック
			new FoodData( "コウライニンジン" ,	sFoodIDStart + 31,  sFoodIDStart + 31,  11, 20000,  2, 20, 30,  2,  4,  1,  2 ),	// 615 コウライニンジン
			new FoodData( "不思議なキノコ" ,	sFoodIDStart + 32,  sFoodIDStart + 32,  13, 590000,  4,  1, 30,  4,  1,  4,  3 ),	// 616 不思議なキノコ
			new FoodData( "冬虫夏草" ,			sFoodIDStart + 33,  sFoodIDStart + 33,  16, 80000,  3, 50, 50,  2,  1,  3,  2 ),	// 617 冬虫夏草
			new FoodData( "マムシドリンク" ,	sFoodIDStart + 34,  sFoodIDStart + 34,  14,  1000000,  0,  6, 40,  1,  0,  4,  3 ),	// 618 マムシドリンク
			new FoodData( "ローヤルゼリーQ10" ,	sFoodIDStart + 35,  sFoodIDStart + 35,  20, 25000,  2, 40, 30,  2,  3,  2,  1 ),	// 619 ローヤルゼリーQ10
			new FoodData( "ヤンケル魔皇液" ,	sFoodIDStart + 36,  sFoodIDStart + 36,  14,  1000000,  1, 6, 45,  4,  2,  2,  3 ),	// 620 ヤンケル魔皇液
			new FoodData( "ＢＲＡＶＥ＋" ,		sFoodIDStart + 37,  sFoodIDStart + 37,   3, 20000,  3, 20,  1,  0,  0,  0,  0 ),	// 621 ＢＲＡＶＥ＋
			new FoodData( "バニラソフト",		sFoodIDStart + 38,  sFoodIDStart + 38,   5,   230,  3,  2,  5,  2,  3,  1,  0 ),	// 622 バニラソフト
			new FoodData( "ミックスソフト" ,	sFoodIDStart + 39,  sFoodIDStart + 39,   5,   320,  3,  2, 10,  2,  4,  1,  1 ),	// 623 ミックスソフト
			new FoodData( "ホットケーキ" ,		sFoodIDStart + 40,  sFoodIDStart + 40,   8,   530,  3,  6, 45,  3,  3,  2,  2 ),	// 624 ホットケーキ
			new FoodData( "クレープ" ,			sFoodIDStart + 41,  sFoodIDStart + 41,   8,   450,  3,  4, 25,  2,  4,  3,  0 ),	// 625 クレープ
		};
		
		/// <summary>
		/// 拡張追加財宝パラメータテーブル
		/// </summary>
		private static readonly ExtraTreasureData[]		sExtraTreasureDataTable = new ExtraTreasureData[]
		{
			new ExtraTreasureData( "拡張ＣＤ１", sExpansionIDStart + 1, 645, 1500, sTreasureIDStart + 78 ),
			new ExtraTreasureData( "拡張ＣＤ２", sExpansionIDStart + 2, 645, 1500, sTreasureIDStart + 78 ),
			new ExtraTreasureData( "拡張ＣＤ３", sExpansionIDStart + 3, 645, 1500, sTreasureIDStart + 78 ),
			new ExtraTreasureData( "拡張ＣＤ４", sExpansionIDStart + 4, 645, 1500, sTreasureIDStart + 78 ),
			new ExtraTreasureData( "拡張ＣＤ５", sExpansionIDStart + 5, 645, 1500, sTreasureIDStart + 78 ),
			new ExtraTreasureData( "拡張ＣＤ６", sExpansionIDStart + 6, 645, 1500, sTreasureIDStart + 78 ),
			new ExtraTreasureData( "拡張ＣＤ７", sExpansionIDStart + 7, 645, 1500, sTreasureIDStart + 78 ),
			new ExtraTreasureData( "拡張ＣＤ８", sExpansionIDStart + 8, 645, 1500, sTreasureIDStart + 78 ),
			new ExtraTreasureData( "拡張ＣＤ９", sExpansionIDStart + 9, 645, 1500, sTreasureIDStart + 78 ),
		};
		
		/// <summary>
		/// 拡張パック順　→　アイテムタイプテーブル
		/// </summary>
		public static readonly int[] expansionitemindex = {
			0, 0, 1, 2, 3, 4, 5, 6, 7, 8
		};
		
		/// <summary>
		/// 拡張パック順　→　アイテムテーブル
		/// </summary>
		public static readonly eItemType[] expansionitemtype = {
			eItemType.ExtraFood, eItemType.ExtraTreasure, eItemType.ExtraTreasure, eItemType.ExtraTreasure, eItemType.ExtraTreasure, eItemType.ExtraTreasure, eItemType.ExtraTreasure, eItemType.ExtraTreasure, eItemType.ExtraTreasure, eItemType.ExtraTreasure
		};
		
		/// <summary>
		/// フードテーブルからのオフセット位置
		/// </summary>
		public static readonly int[] extrafoodoffset = {
			0
		};
		
		/// <summary>
		/// 財宝テーブルからのオフセット位置
		/// </summary>
		public static readonly int[] extratreasureoffset = {
			1, 2, 3, 4, 5, 6, 7, 8, 9
		};
		
		/// <summary>
		/// 防具テーブルからのオフセット位置
		/// </summary>
		public static readonly int[] extraequipoffset = {
			-1
		};

		/// <summary>
		/// 財宝パラメータテーブル
		/// </summary>
		private static readonly TreasureData[]		sTreasureDataTable = new TreasureData[]
		{
			new TreasureData( "あざやかな糸", sTreasureIDStart + 0, sTreasureIDStart + 0, 8800 ),	// 626 あざやかな糸
			new TreasureData( "しなやかな絹", sTreasureIDStart + 1, sTreasureIDStart + 1, 12000 ),	// 627 しなやかな絹
			new TreasureData( "やわらかな羽毛", sTreasureIDStart+2, sTreasureIDStart + 2, 10000 ),	// 628 やわらかな羽毛
			new TreasureData( "きらきらシルバー", sTreasureIDStart+3, sTreasureIDStart + 3, 10800 ),// 629 きらきらシルバー
			new TreasureData( "もこもこの綿", 	sTreasureIDStart + 4, sTreasureIDStart + 4, 8000 ),	// 630 もこもこの綿
			new TreasureData( "きれいな鉱石", 	sTreasureIDStart + 5, sTreasureIDStart + 5, 13500 ),	// 631 きれいな鉱石
			new TreasureData( "じょうぶな革", 	sTreasureIDStart + 6, sTreasureIDStart + 6, 11100 ),	// 632 じょうぶな革
			new TreasureData( "かわいいリボン", sTreasureIDStart + 7, sTreasureIDStart + 7, 8500 ),	// 633 かわいいリボン
			new TreasureData( "フレッシュミート", sTreasureIDStart+8, sTreasureIDStart + 8, 9800 ),	// 634 フレッシュミート
			new TreasureData( "あま～いたまねぎ", sTreasureIDStart+9, sTreasureIDStart + 9, 7300 ),	// 635 あま～いたまねぎ
			new TreasureData( "なぞの液体", 	sTreasureIDStart + 10, sTreasureIDStart +10, cItemSetNone ),// 636 なぞの液体
			new TreasureData( "赤マムシ", 		sTreasureIDStart + 11, sTreasureIDStart +11, 13200 ),	// 637 赤マムシ
			new TreasureData( "ツバメの巣", 	sTreasureIDStart + 12, sTreasureIDStart +12, 10900 ),	// 638 ツバメの巣
			new TreasureData( "クリムゾンチリペッパー", sTreasureIDStart+13, sTreasureIDStart+13, 9200 ),// 639 クリムゾンチリペッパー
			new TreasureData( "おおきなトリガラ", sTreasureIDStart+14, sTreasureIDStart+14, 8300 ),// 640 おおきなトリガラ
			new TreasureData( "しこしこ極細麺", sTreasureIDStart+15, sTreasureIDStart+15, 7500 ),	// 641 しこしこ極細麺
			new TreasureData( "こどもの財布", 	sTreasureIDStart + 16, sTreasureIDStart+16, 0 ),	// 642 こどもの財布
			new TreasureData( "しょみんの財布", sTreasureIDStart+17, sTreasureIDStart+17, 0 ),	// 643 しょみんの財布
			new TreasureData( "セレブの財布", 	sTreasureIDStart + 18, sTreasureIDStart+18, 0 ),	// 644 セレブの財布
			new TreasureData( "ＣＤ：ＢＧＭ１",sTreasureIDStart+19, sTreasureIDStart+19, 1500 ),	// 645 ＣＤ：ＢＧＭ１
			new TreasureData( "ＣＤ：ＢＧＭ２", sTreasureIDStart + 20, sTreasureIDStart+19, 1500 ),// 646 ＣＤ：ＢＧＭ２
			new TreasureData( "ＣＤ：ＢＧＭ３", sTreasureIDStart + 21, sTreasureIDStart+19, 1500 ),// 647 ＣＤ：ＢＧＭ３
			new TreasureData( "ＣＤ：ＢＧＭ４", sTreasureIDStart + 22, sTreasureIDStart+19, 1500 ),// 648 ＣＤ：ＢＧＭ４
			new TreasureData( "ＣＤ：ＢＧＭ５", sTreasureIDStart + 23, sTreasureIDStart+19, 1500 ),// 649 ＣＤ：ＢＧＭ５
			new TreasureData( "ＣＤ：ＢＧＭ６", sTreasureIDStart + 24, sTreasureIDStart+19, 1500 ),// 650 ＣＤ：ＢＧＭ６
			new TreasureData( "ＣＤ：ＢＧＭ７", sTreasureIDStart + 25, sTreasureIDStart+19, 1500 ),// 651 ＣＤ：ＢＧＭ７
			new TreasureData( "ＣＤ：ＢＧＭ８", sTreasureIDStart + 26, sTreasureIDStart+19, 1500 ),// 652 ＣＤ：ＢＧＭ８
			new TreasureData( "ＣＤ：ＢＧＭ９", sTreasureIDStart + 27, sTreasureIDStart+19, 1500 ),// 653 ＣＤ：ＢＧＭ９
			new TreasureData( "ＣＤ：ＢＧＭ１０",sTreasureIDStart+ 28, sTreasureIDStart+19, 1500 ),// 654 ＣＤ：ＢＧＭ１０
			new TreasureData( "ＣＤ：ＢＧＭ１１",sTreasureIDStart+ 29, sTreasureIDStart+19, 1500 ),// 655 ＣＤ：ＢＧＭ１１
			new TreasureData( "ＣＤ：ＢＧＭ１２",sTreasureIDStart+ 30, sTreasureIDStart+19, 1500 ),// 656 ＣＤ：ＢＧＭ１２
			new TreasureData( "ＣＤ：ＢＧＭ１３",sTreasureIDStart+ 31, sTreasureIDStart+19, 1500 ),// 657 ＣＤ：ＢＧＭ１３
			new TreasureData( "ＣＤ：ＢＧＭ１４",sTreasureIDStart+ 32, sTreasureIDStart+19, 1500 ),// 658 ＣＤ：ＢＧＭ１４
			new TreasureData( "ＣＤ：ＢＧＭ１５",sTreasureIDStart+ 33, sTreasureIDStart+19, 1500 ),// 659 ＣＤ：ＢＧＭ１５
			new TreasureData( "ＣＤ：ＢＧＭ１６", sTreasureIDStart+34, sTreasureIDStart+19, 1500 ),// 660 ＣＤ：ＢＧＭ１６
			new TreasureData( "ＣＤ：ＢＧＭ１７",sTreasureIDStart+ 35, sTreasureIDStart+19, 1500 ),// 661 ＣＤ：ＢＧＭ１７
			new TreasureData( "ＣＤ：ＢＧＭ１８",sTreasureIDStart+ 36, sTreasureIDStart+19, 1500 ),// 662 ＣＤ：ＢＧＭ１８
			new TreasureData( "ＣＤ：ＢＧＭ１９",sTreasureIDStart+ 37, sTreasureIDStart+19, 1500 ),// 663 ＣＤ：ＢＧＭ１９
			new TreasureData( "ＣＤ：ＢＧＭ２０",sTreasureIDStart+ 38, sTreasureIDStart+19, 1500 ),// 664 ＣＤ：ＢＧＭ２０
			new TreasureData( "ＣＤ：ＢＧＭ２１",sTreasureIDStart+ 39, sTreasureIDStart+19, 1500 ),// 665 ＣＤ：ＢＧＭ２１
			new TreasureData( "ＣＤ：ＢＧＭ２２",sTreasureIDStart+ 40, sTreasureIDStart+19, 1500 ),// 666 ＣＤ：ＢＧＭ２２
			new TreasureData( "ＣＤ：ＢＧＭ２３",sTreasureIDStart+ 41, sTreasureIDStart+19, 1500 ),// 667 ＣＤ：ＢＧＭ２３
			new TreasureData( "ＣＤ：ＢＧＭ２４",sTreasureIDStart+ 42, sTreasureIDStart+19, 1500 ),// 668 ＣＤ：ＢＧＭ２４
			new TreasureData( "ＣＤ：ＢＧＭ２５",sTreasureIDStart+ 43, sTreasureIDStart+19, 1500 ),// 669 ＣＤ：ＢＧＭ２５
			new TreasureData( "ＣＤ：ＢＧＭ２６",sTreasureIDStart+ 44, sTreasureIDStart+19, 1500 ),// 670 ＣＤ：ＢＧＭ２６
			new TreasureData( "ＣＤ：ＢＧＭ２７",sTreasureIDStart+ 45, sTreasureIDStart+19, 1500 ),// 671 ＣＤ：ＢＧＭ２７
			new TreasureData( "ＣＤ：ＢＧＭ２８",sTreasureIDStart+ 46, sTreasureIDStart+19, 1500 ),// 672 ＣＤ：ＢＧＭ２８
			new TreasureData( "ＣＤ：ＢＧＭ２９",sTreasureIDStart+ 47, sTreasureIDStart+19, 1500 ),// 673 ＣＤ：ＢＧＭ２９
			new TreasureData( "ＣＤ：ＢＧＭ３０",sTreasureIDStart+ 48, sTreasureIDStart+19, 1500 ),// 674 ＣＤ：ＢＧＭ３０
			new TreasureData( "ＣＤ：ＢＧＭ３１",sTreasureIDStart+ 49, sTreasureIDStart+19, 1500 ),// 675 ＣＤ：ＢＧＭ３１
			new TreasureData( "ＣＤ：ＢＧＭ３２",sTreasureIDStart+ 50, sTreasureIDStart+19, 1500 ),// 676 ＣＤ：ＢＧＭ３２
			new TreasureData( "ＣＤ：ＢＧＭ３３",sTreasureIDStart+ 51, sTreasureIDStart+19, 1500 ),// 677 ＣＤ：ＢＧＭ３３
			new TreasureData( "ＣＤ：ＢＧＭ３４",sTreasureIDStart+ 52, sTreasureIDStart+19, 1500 ),// 678 ＣＤ：ＢＧＭ３４
			new TreasureData( "ＣＤ：ＢＧＭ３５",sTreasureIDStart+ 53, sTreasureIDStart+19, 1500 ),// 679 ＣＤ：ＢＧＭ３５
			new TreasureData( "ＣＤ：ＢＧＭ３６",sTreasureIDStart+ 54, sTreasureIDStart+19, 1500 ),// 680 ＣＤ：ＢＧＭ３６
			new TreasureData( "ＣＤ：ＢＧＭ３７",sTreasureIDStart+ 55, sTreasureIDStart+19, 1500 ),// 681 ＣＤ：ＢＧＭ３７
			new TreasureData( "ＣＤ：ＢＧＭ３８",sTreasureIDStart+ 56, sTreasureIDStart+19, 1500 ),// 682 ＣＤ：ＢＧＭ３８
			new TreasureData( "ＣＤ：ＢＧＭ３９",sTreasureIDStart+ 57, sTreasureIDStart+19, 1500 ),// 683 ＣＤ：ＢＧＭ３９
			new TreasureData( "ＣＤ：ＢＧＭ４０",sTreasureIDStart+ 58, sTreasureIDStart+19, 1500 ),// 684 ＣＤ：ＢＧＭ４０
			new TreasureData( "ＣＤ：ＢＧＭ４１",sTreasureIDStart+ 59, sTreasureIDStart+19, 1500 ),// 685 ＣＤ：ＢＧＭ４１
			new TreasureData( "ＣＤ：ＢＧＭ４２",sTreasureIDStart+ 60, sTreasureIDStart+19, 1500 ),// 686 ＣＤ：ＢＧＭ４２
			new TreasureData( "ＣＤ：ＢＧＭ４３",sTreasureIDStart+ 61, sTreasureIDStart+19, 1500 ),// 687 ＣＤ：ＢＧＭ４３
			new TreasureData( "ＣＤ：ＢＧＭ４４",sTreasureIDStart+ 62, sTreasureIDStart+19, 1500 ),// 688 ＣＤ：ＢＧＭ４４
			new TreasureData( "ＣＤ：ＢＧＭ４５",sTreasureIDStart+ 63, sTreasureIDStart+19, 1500 ),// 689 ＣＤ：ＢＧＭ４５
			new TreasureData( "ＣＤ：ＢＧＭ４６",sTreasureIDStart+ 64, sTreasureIDStart+19, 1500 ),// 690 ＣＤ：ＢＧＭ４６
			new TreasureData( "ＣＤ：ＢＧＭ４７",sTreasureIDStart+ 65, sTreasureIDStart+19, 1500 ),// 691 ＣＤ：ＢＧＭ４７
			new TreasureData( "ＣＤ：ＢＧＭ４８",sTreasureIDStart+ 66, sTreasureIDStart+19, 1500 ),// 692 ＣＤ：ＢＧＭ４８
			new TreasureData( "ＣＤ：ＢＧＭ４９",sTreasureIDStart+ 67, sTreasureIDStart+19, 1500 ),// 693 ＣＤ：ＢＧＭ４９
			new TreasureData( "ＣＤ：ＢＧＭ５０",sTreasureIDStart+ 68, sTreasureIDStart+19, 1500 ),// 694 ＣＤ：ＢＧＭ５０
			new TreasureData( "ＣＤ：ＢＧＭ５１",sTreasureIDStart+ 69, sTreasureIDStart+19, 1500 ),// 695 ＣＤ：ＢＧＭ５１
			new TreasureData( "ＣＤ：ＢＧＭ５２",sTreasureIDStart+ 70, sTreasureIDStart+19, 1500 ),// 696 ＣＤ：ＢＧＭ５２
			new TreasureData( "ＣＤ：ＢＧＭ５３",sTreasureIDStart+ 71, sTreasureIDStart+19, 1500 ),// 697 ＣＤ：ＢＧＭ５３
			new TreasureData( "ＣＤ：ＢＧＭ５４",sTreasureIDStart+ 72, sTreasureIDStart+19, 1500 ),// 698 ＣＤ：ＢＧＭ５４
			new TreasureData( "ＣＤ：ＢＧＭ５５",sTreasureIDStart+ 73, sTreasureIDStart+19, 1500 ),// 699 ＣＤ：ＢＧＭ５５
			new TreasureData( "ＣＤ：ＢＧＭ５６",sTreasureIDStart+ 74, sTreasureIDStart+19, 1500 ),// 700 ＣＤ：ＢＧＭ５６
			new TreasureData( "ＣＤ：ＢＧＭ５７",sTreasureIDStart+ 75, sTreasureIDStart+19, 1500 ),// 701 ＣＤ：ＢＧＭ５７
			new TreasureData( "ＣＤ：ＢＧＭ５８",sTreasureIDStart+ 76, sTreasureIDStart+19, 1500 ),// 702 ＣＤ：ＢＧＭ５８
			new TreasureData( "ＣＤ：ＢＧＭ５９",sTreasureIDStart+ 77, sTreasureIDStart+19, 1500 ),// 703 ＣＤ：ＢＧＭ５９
			new TreasureData( "ＣＤ：ＢＧＭ６０",sTreasureIDStart+ 78, sTreasureIDStart+19, 1500 ),// 704 ＣＤ：ＢＧＭ６０
			new TreasureData( "Ｓ：トップメニュー",sTreasureIDStart+79,sTreasureIDStart+79, 0 ),	// 705 Ｓ：トップメニュー
			new TreasureData( "Ｓ：スロットプラス",sTreasureIDStart+80,sTreasureIDStart+80, 0 ),	// 706 Ｓ：スロットプラス
			new TreasureData( "Ｓ：ふっとび回避", sTreasureIDStart+81, sTreasureIDStart+81, 0 ),	// 707 Ｓ：ふっとび回避
			new TreasureData( "Ｓ：テクニカルＥＸＰ",sTreasureIDStart+82,sTreasureIDStart+82, 0 ),// 708 Ｓ：テクニカルＥＸＰ
			new TreasureData( "Ｓ：シャットダウン",sTreasureIDStart+83, sTreasureIDStart+83, 0 ),// 709 Ｓ：シャットダウン
			new TreasureData( "Ｓ：ブランドぞくせい",sTreasureIDStart+84,sTreasureIDStart+84,0 ),// 710 Ｓ：ブランドぞくせい
			new TreasureData( "Ｓ：ダッシュ", 	sTreasureIDStart + 85, sTreasureIDStart+85, 0 ),	// 711 Ｓ：ダッシュ
			new TreasureData( "Ｓ：ゲームクリア", sTreasureIDStart+86, sTreasureIDStart+86, 0 ),	// 712 Ｓ：ゲームクリア
			new TreasureData( "Ｓ：ＥＳＰカード", sTreasureIDStart+87, sTreasureIDStart+87, 0 ),	// 713 Ｓ：ＥＳＰカード
			new TreasureData( "Ｓ：必殺技プラス",sTreasureIDStart+88, sTreasureIDStart+88, 0 ),	// 714 Ｓ：必殺技プラス
			new TreasureData( "Ｓ：ふっとび回避", sTreasureIDStart+89, sTreasureIDStart+89, 0 ),	// 715 Ｓ：ふっとび回避
			new TreasureData( "Ｓ：ＡＴＫプラス",sTreasureIDStart+90, sTreasureIDStart+90, 0 ),	// 716 Ｓ：ＡＴＫプラス
			new TreasureData( "Ｓ：ＤＥＦプラス",sTreasureIDStart+91, sTreasureIDStart+91, 0 ),	// 717 Ｓ：ＤＥＦプラス
			new TreasureData( "Ｓ：ふりむきアタック",sTreasureIDStart+92,sTreasureIDStart+92, 0 ),// 718 Ｓ：ふりむきアタック
			new TreasureData( "Ｓ：ガード", 	sTreasureIDStart + 93, sTreasureIDStart+93, 0 ),	// 719 Ｓ：ガード
			new TreasureData( "Ｓ：ジャンプ", 	sTreasureIDStart + 94, sTreasureIDStart+94, 0 ),	// 720 Ｓ：ジャンプ
			new TreasureData( "Ｓ：ハイ＆ローカード",sTreasureIDStart+95,sTreasureIDStart+95, 0 ),// 721 Ｓ：ハイ＆ローカード
			new TreasureData( "Ｓ：必殺技プラス",sTreasureIDStart+96, sTreasureIDStart+96, 0 ),	// 722 Ｓ：必殺技プラス
			new TreasureData( "Ｓ：ふっとび回避", sTreasureIDStart+97, sTreasureIDStart+97, 0 ),	// 723 Ｓ：ふっとび回避
			new TreasureData( "Ｓ：ＡＴＫプラス",sTreasureIDStart+98, sTreasureIDStart+98, 0 ),	// 724 Ｓ：ＡＴＫプラス
			new TreasureData( "Ｓ：ＤＥＦプラス",sTreasureIDStart+99, sTreasureIDStart+99, 0 ),	// 725 Ｓ：ＤＥＦプラス
			new TreasureData( "Ｓ：ケータイカメラ",sTreasureIDStart+100,sTreasureIDStart+100,0 ),	// 726 Ｓ：ケータイカメラ
			new TreasureData( "Ｓ：スウェー",	sTreasureIDStart + 101, sTreasureIDStart+101, 0 ),// 727 Ｓ：スウェー
			new TreasureData( "Ｓ：レビテーション",sTreasureIDStart+102,sTreasureIDStart+102, 0 ),// 728 Ｓ：レビテーション
			new TreasureData( "Ｓ：マークカード",sTreasureIDStart+103,sTreasureIDStart+103, 0 ),	// 729 Ｓ：マークカード
			new TreasureData( "Ｓ：必殺技プラス",sTreasureIDStart+104,sTreasureIDStart+104, 0 ),	// 730 Ｓ：必殺技プラス
			new TreasureData( "Ｓ：ふっとび回避", sTreasureIDStart+105, sTreasureIDStart+105, 0 ),// 731 Ｓ：ふっとび回避
			new TreasureData( "Ｓ：ＡＴＫプラス",sTreasureIDStart+106, sTreasureIDStart+106, 0 ),	// 732 Ｓ：ＡＴＫプラス
			new TreasureData( "Ｓ：ＤＥＦプラス",sTreasureIDStart+107, sTreasureIDStart+107, 0 ),	// 733 Ｓ：ＤＥＦプラス
			new TreasureData( "Ｓ：エアキャンセル",sTreasureIDStart+108,sTreasureIDStart+108, 0 ),// 734 Ｓ：エアキャンセル
			new TreasureData( "Ｓ：ガード", 	sTreasureIDStart + 109, sTreasureIDStart+109, 0 ),	// 735 Ｓ：ガード
			new TreasureData( "Ｓ：エアトレック",sTreasureIDStart+110,sTreasureIDStart+110, 0 ),	// 736 Ｓ：エアトレック
			new TreasureData( "Ｓ：エンカウント・４",sTreasureIDStart+111,sTreasureIDStart+111,0 ),	// 737 Ｓ：エンカウント・４
			new TreasureData( "Ｓ：エンカウント・１６",sTreasureIDStart+112,sTreasureIDStart+112,0 ),	// 738 Ｓ：エンカウント・１６
			new TreasureData( "Ｓ：バトルリトライ",sTreasureIDStart+113,sTreasureIDStart+113, 0 ),// 739 Ｓ：バトルリトライ
			new TreasureData( "Ｓ：ハード", 	sTreasureIDStart + 114, sTreasureIDStart+114, 0 ),	// 740 Ｓ：ハード
			new TreasureData( "Ｓ：チケット", 	sTreasureIDStart + 115, sTreasureIDStart+115, 0 ),	// 741 Ｓ：チケット
			new TreasureData( "Ｓ：アルティメット",sTreasureIDStart+116,sTreasureIDStart+116, 0 ),// 742 Ｓ：アルティメット
			new TreasureData( "Ｓ：イージー", 	sTreasureIDStart + 117, sTreasureIDStart+117, 0 ),	// 743 Ｓ：イージー
			new TreasureData( "Ｓ：ノイズレポート",sTreasureIDStart+118,sTreasureIDStart+118, 0 ),	// 744 Ｓ：ノイズレポート
			new TreasureData( "Ｓ：ミニゲーム対戦",sTreasureIDStart+119,sTreasureIDStart+119, 0 ),	// 745 Ｓ：ミニゲーム対戦
			new TreasureData( "Ｓ：すれちがい通信",sTreasureIDStart+120,sTreasureIDStart+120, 0 ),	// 746 Ｓ：すれちがい通信
			new TreasureData( "Ｂ：２画面バトル",sTreasureIDStart+121, sTreasureIDStart+121, 0 ),	// 747 Ｂ：２画面バトル
			new TreasureData( "Ｂ：上画面のバトル",sTreasureIDStart+122,sTreasureIDStart+121, 0 ),	// 748 Ｂ：上画面のバトル
			new TreasureData( "Ｂ：下画面のバトル",sTreasureIDStart+123,sTreasureIDStart+121, 0 ),	// 749 Ｂ：下画面のバトル
			new TreasureData( "Ｂ：光球を追え！",sTreasureIDStart+124, sTreasureIDStart+121, 0 ),	// 750 Ｂ：光球を追え！
			new TreasureData( "Ｂ：敵を倒すと…？",sTreasureIDStart+125,sTreasureIDStart+121,0 ),	// 751 Ｂ：敵を倒すと…？
			new TreasureData( "Ｂ：操作／ドラッグ",sTreasureIDStart+126,sTreasureIDStart+121,0 ),	// 752 Ｂ：操作／ドラッグ
			new TreasureData( "Ｂ：操作／タッチ",sTreasureIDStart+127, sTreasureIDStart+121, 0 ),	// 753 Ｂ：操作／タッチ
			new TreasureData( "Ｂ：操作／スラッシュ",sTreasureIDStart+128,sTreasureIDStart+121,0 ),	// 754 Ｂ：操作／スラッシュ
			new TreasureData( "Ｂ：操作／プッシュ",sTreasureIDStart+129,sTreasureIDStart+121,0 ),	// 755 Ｂ：操作／プッシュ
			new TreasureData( "Ｂ：障害物を使う",sTreasureIDStart+130, sTreasureIDStart+121, 0 ),	// 756 Ｂ：障害物を使う
			new TreasureData( "Ｂ：バッジのそうび",sTreasureIDStart+131,sTreasureIDStart+121,0 ),	// 757 Ｂ：バッジのそうび
			new TreasureData( "Ｂ：サブスロット",sTreasureIDStart+132, sTreasureIDStart+121, 0 ),	// 758 Ｂ：サブスロット
			new TreasureData( "Ｂ：ブートとリブート",sTreasureIDStart+133,sTreasureIDStart+121,0 ),	// 759 Ｂ：ブートとリブート
			new TreasureData( "Ｂ：バトルでの状態異常",sTreasureIDStart+134,sTreasureIDStart+121,0 ),// 760 Ｂ：バトルでの状態異常
			new TreasureData( "Ｂ：バッジの成長／進化",sTreasureIDStart+135,sTreasureIDStart+121,0 ),// 761 Ｂ：バッジの成長／進化
			new TreasureData( "Ｂ：サイキックの属性",sTreasureIDStart+136,sTreasureIDStart+121,0 ),// 762 Ｂ：サイキックの属性
			new TreasureData( "Ｂ：バトルから逃げる",sTreasureIDStart+137,sTreasureIDStart+121,0 ),// 763 Ｂ：バトルから逃げる
			new TreasureData( "Ｂ：スキャンについて",sTreasureIDStart+138,sTreasureIDStart+138,0 ),// 764 Ｂ：スキャンについて
			new TreasureData( "Ｂ：敵とのエンカウント",sTreasureIDStart+139,sTreasureIDStart+138,0 ),// 765 Ｂ：敵とのエンカウント
			new TreasureData( "Ｂ：連戦バトル",sTreasureIDStart+140,sTreasureIDStart+138, 0 ),	// 766 Ｂ：連戦バトル
			new TreasureData( "Ｂ：赤のノイズシンボル",sTreasureIDStart+141,sTreasureIDStart+138,0 ),// 767 Ｂ：赤のノイズシンボル
			new TreasureData( "Ｂ：青のノイズシンボル",sTreasureIDStart+142,sTreasureIDStart+138,0 ),// 768 Ｂ：青のノイズシンボル
			new TreasureData( "Ｂ：緑のノイズシンボル",sTreasureIDStart+143,sTreasureIDStart+138,0 ),// 769 Ｂ：緑のノイズシンボル
			new TreasureData( "Ｂ：黄のノイズシンボル",sTreasureIDStart+144,sTreasureIDStart+138,0 ),// 770 Ｂ：黄のノイズシンボル
			new TreasureData( "Ｂ：黒のノイズシンボル",sTreasureIDStart+145,sTreasureIDStart+138,0 ),// 771 Ｂ：黒のノイズシンボル
			new TreasureData( "Ｂ：キーワード",sTreasureIDStart+146, sTreasureIDStart+138, 0 ),	// 772 Ｂ：キーワード
			new TreasureData( "Ｂ：パートナーとの会話",sTreasureIDStart+147,sTreasureIDStart+138,0 ),// 773 Ｂ：パートナーとの会話
			new TreasureData( "Ｂ：メールアイコン",sTreasureIDStart+148,sTreasureIDStart + 138,0 ),	// 774 Ｂ：メールアイコン
			new TreasureData( "Ｂ：トレンドをかえよう",sTreasureIDStart+149,sTreasureIDStart+138,0 ),// 775 Ｂ：トレンドをかえよう
			new TreasureData( "Ｂ：シャットダウン",sTreasureIDStart+150,sTreasureIDStart+150,0 ),// 776 Ｂ：シャットダウン
			new TreasureData( "Ｂ：ショップ店員",sTreasureIDStart+151, sTreasureIDStart+150, 0 ),// 777 Ｂ：ショップ店員
			new TreasureData( "Ｂ：アイテムアビリティ",sTreasureIDStart+152,sTreasureIDStart+150,0 ),// 778 Ｂ：アイテムアビリティ
			new TreasureData( "Ｂ：ショップクエスト",sTreasureIDStart+153,sTreasureIDStart+150,0 ),// 779 Ｂ：ショップクエスト
			new TreasureData( "Ｂ：マーブルスラッシュ",sTreasureIDStart+154,sTreasureIDStart+154,0 ),// 780 Ｂ：マーブルスラッシュ
			new TreasureData( "Ｂ：マブスラのバッジ",sTreasureIDStart+155,sTreasureIDStart+154,0 ),	// 781 Ｂ：マブスラのバッジ
			new TreasureData( "Ｂ：チャージスラッシュ",sTreasureIDStart+156,sTreasureIDStart+154,0 ),// 782 Ｂ：チャージスラッシュ
			new TreasureData( "Ｂ：カーブスラッシュ",sTreasureIDStart+157,sTreasureIDStart+154, 0 ),// 783 Ｂ：カーブスラッシュ
			new TreasureData( "Ｂ：マブスラ上必殺技",sTreasureIDStart+158,sTreasureIDStart+154,0 ),// 784 Ｂ：マブスラ上必殺技
			new TreasureData( "Ｂ：マブスラ右必殺技",sTreasureIDStart+159,sTreasureIDStart+154,0 ),// 785 Ｂ：マブスラ右必殺技
			new TreasureData( "Ｂ：マブスラ左必殺技",sTreasureIDStart+160,sTreasureIDStart+154,0 ),// 786 Ｂ：マブスラ左必殺技
			new TreasureData( "Ｂ：マブスラ下必殺技",sTreasureIDStart+161,sTreasureIDStart+154,0 ),// 787 Ｂ：マブスラ下必殺技
			new TreasureData( "Ｂ：バッジ進化のヒミツ",sTreasureIDStart+162,sTreasureIDStart+162,0 ),// 788 Ｂ：バッジ進化のヒミツ
			new TreasureData( "Ｂ：アクセスＢＰ",sTreasureIDStart+163, sTreasureIDStart+162, 0 ),// 789 Ｂ：アクセスＢＰ
			new TreasureData( "Ｂ：バトルＢＰ",sTreasureIDStart+164, sTreasureIDStart+162, 0 ),	// 790 Ｂ：バトルＢＰ
			new TreasureData( "Ｂ：シャットダウンＢＰ",sTreasureIDStart+165,sTreasureIDStart+162,0 ),// 791 Ｂ：シャットダウンＢＰ
			new TreasureData( "Ｂ：黒ネコの本　１巻",sTreasureIDStart+166, sTreasureIDStart+162, 0 ),// 792 Ｂ：黒ネコの本　１巻
			new TreasureData( "Ｂ：黒ネコの本　２巻",sTreasureIDStart+167, sTreasureIDStart+162, 0 ),// 793 Ｂ：黒ネコの本　２巻
			new TreasureData( "Ｂ：黒ネコの本　３巻",sTreasureIDStart+168, sTreasureIDStart+162, 0 ),// 794 Ｂ：黒ネコの本　３巻
			new TreasureData( "Ｂ：黒ネコの本　４巻",sTreasureIDStart+169, sTreasureIDStart+162, 0 ),// 795 Ｂ：黒ネコの本　４巻
			new TreasureData( "Ｂ：黒ネコの本　５巻",sTreasureIDStart+170, sTreasureIDStart+162, 0 ),// 796 Ｂ：黒ネコの本　５巻
			new TreasureData( "Ｂ：黒ネコの本　６巻",sTreasureIDStart+171, sTreasureIDStart+162, 0 ),// 797 Ｂ：黒ネコの本　６巻
			new TreasureData( "Ｂ：黒ネコの本　７巻",sTreasureIDStart+172, sTreasureIDStart+162, 0 ),// 798 Ｂ：黒ネコの本　７巻
			new TreasureData( "Ｂ：黒ネコの本　８巻",sTreasureIDStart+173, sTreasureIDStart+162, 0 ),// 799 Ｂ：黒ネコの本　８巻
			new TreasureData( "Ｂ：黒ネコの本　９巻",sTreasureIDStart+174, sTreasureIDStart+162, 0 ),// 800 Ｂ：黒ネコの本　９巻
			new TreasureData( "Ｂ：黒ネコの本１０巻",sTreasureIDStart+175, sTreasureIDStart+162, 10000000 ),// 801 Ｂ：黒ネコの本１０巻
		};
		
		/// <summary>
		/// アイテム最大数を取得
		/// </summary>
		/// <returns>アイテム最大数</returns>
		public static int GetItemMax()
		{
			// The result adds the equipment, food and treasure counts to the three expansion
			// counts: 280 + 42 + 176 + 0 + 1 + 9 = 508. Badges are left out, since neither
			// cBadgeMax nor cExtraBadgeMax is added, so the total covers only items held in this
			// class's tables. The sum is built from the constants, so it matches the table lengths
			// only while each constant matches the number of entries written in its table.
			return( cEquipMax + cFoodMax + cTreasureMax + cExtraEquipMax + cExtraFoodMax + cExtraTreasureMax );
		}
				
		/// <summary>
		/// アイテム最大数を取得
		/// </summary>
		/// <returns>アイテム最大数</returns>
		public static int GetItemMaxOriginal()
		{
			// This is the same sum without the expansion counts: 280 + 42 + 176 = 498. That is 10
			// less than GetItemMax: one for the extra food at 1104 and nine for the extra
			// treasures at 1105 to 1113.
			return( cEquipMax + cFoodMax + cTreasureMax );
		}
				
		/// <summary>
		/// 防具パラメータを取得
		/// </summary>
		/// <param name='inEquipID'>
		/// 防具ID
		/// </param>
		/// <returns>防具パラメータ</returns>
		public static EquipData GetEquipData( int inEquipID )
		{
			/* 取得 */
			EquipData	equipdata = sEquipDataTable[ inEquipID ];
		
			// The table is indexed directly, so inEquipID is a zero-based position, not a global
			// item ID; GetTypeItemIndex gives that position as ID minus 304. For ID 313, 313 - 304
			// = 9, which returns レギュラージーンズ priced 2660. Valid positions are 0 to 279. Anything
			// else throws IndexOutOfRangeException, and that includes an unconverted global ID
			// such as 313. The returned object is the shared table entry, so setting one of its
			// properties changes it for every later caller.
			return( equipdata );
		}
		
		/// <summary>
		/// 拡張追加防具パラメータを取得
		/// </summary>
		/// <param name='inExtraEquipID'>
		/// 拡張追加防具ID
		/// </param>
		/// <returns>拡張追加防具パラメータ</returns>
		public static ExtraEquipData GetExtraEquipData( int inExtraEquipID )
		{
			/* 取得 */
			ExtraEquipData	extraequipdata = sExtraEquipDataTable[ inExtraEquipID ];
		
			// The lookup is the same direct indexing as GetEquipData. sExtraEquipDataTable holds
			// no entries, matching cExtraEquipMax of 0. expansionitemtype lists only ExtraFood and
			// ExtraTreasure, so no index from GetTypeItemIndex is ever paired with this table.
			return( extraequipdata );
		}
		
		/// <summary>
		///フードパラメータを取得
		/// </summary>
		/// <param name='inFoodID'>
        /// フードID
		/// </param>
		/// <returns>フードパラメータ</returns>
		public static FoodData GetFoodData( int inFoodID )
		{
			/* 取得 */
			FoodData	fooddata = sFoodDataTable[ inFoodID ];
		
			// The accessor takes a zero-based food position, which GetTypeItemIndex gives as ID
			// minus 584. ID 595 becomes 11 and returns コーラ, priced 210. Positions 0 to 41 are
			// valid; others throw IndexOutOfRangeException. Each food entry's ItemID is 584 plus
			// its position, so entry.ItemID - sFoodIDStart gives the position back.
			return( fooddata );
		}
		
		/// <summary>
		/// 拡張追加フードパラメータを取得
		/// </summary>
		/// <param name='inExtraFoodID'>
		/// 拡張追加フードID
		/// </param>
		/// <returns>拡張追加フードパラメータ</returns>
		public static ExtraFoodData GetExtraFoodData( int inExtraFoodID )
		{
			/* 取得 */
			ExtraFoodData	extrafooddata = sExtraFoodDataTable[ inExtraFoodID ];
		
			// The table has one entry, so only position 0 is valid. GetTypeItemIndex reaches it
			// from global ID 1104: 1104 - 1104 = 0, expansionitemindex[0] is 0, and
			// expansionitemtype[0] is ExtraFood. That entry's ItemID is sExpansionIDStart, 1104,
			// and its InsertID is sTreasureIDStart, 626.
			return( extrafooddata );
		} 
		
		/// <summary>
		/// 財宝パラメータを取得
		/// </summary>
		/// <param name="inTreasureID">
		/// 財宝ID
		/// </param>
		/// <returns>財宝パラメータ</returns>
		public static  TreasureData GetTreasureData( int inTreasureID )
		{
			/* 取得 */
			TreasureData	treasuredata = sTreasureDataTable[ inTreasureID ];
		
			// The accessor takes a zero-based treasure position in the range 0 to 175, which
			// GetTypeItemIndex gives as ID minus 626. ID 645 gives 19 and returns ＣＤ：ＢＧＭ１ at price
			// 1500. Several positions share one TextureID (positions 19 to 78 all use 645), so a
			// texture number does not identify a single treasure.
			return( treasuredata );
		}
		
		/// <summary>
		/// 拡張追加財宝パラメータを取得
		/// </summary>
		/// <param name="inExtraTreasureID">
		/// 拡張追加財宝ID
		/// </param>
		/// <returns>拡張追加財宝パラメータ</returns>
		public static  ExtraTreasureData GetExtraTreasureData( int inExtraTreasureID )
		{
			/* 取得 */
			ExtraTreasureData	extratreasuredata = sExtraTreasureDataTable[ inExtraTreasureID ];
		
			// Positions 0 to 8 are valid, one per extra treasure. From a global ID, the position
			// comes from expansionitemindex. ID 1105 gives expansionitemindex[1] = 0 and returns
			// 拡張ＣＤ１, whose ItemID is 1105. ID 1113 gives expansionitemindex[9] = 8 and returns
			// 拡張ＣＤ９. Each entry's ItemID is 1104 plus its position plus 1.
			return( extratreasuredata );
		}

		/// <summary>
		/// 全アイテム場所を取得
		/// </summary>
		/// <param name="inAllItemID">
		/// 全アイテム場所
		/// </param>
		/// <returns>アイテムID</returns>
		public static int GetTypeItemIndex( int inAllItemID )
		{
			// The result starts at the no-item sentinel 9999. Any ID that matches none of the
			// blocks below, such as 850, 901 or 1200, therefore comes back as 9999 rather than as
			// an index. That result alone does not tell a gap in the ID space apart from an empty
			// slot.
			int		itemindex = cItemSetNone;
				
			// This early return only saves the comparisons. The value 9999 is at or above 802,
			// outside 1104 to 1113 and not 900, so it would fall through every branch and return
			// 9999 anyway.
			if( inAllItemID == cItemSetNone ){
				// The sentinel is returned unchanged, and no table or index array is read for an
				// empty slot.
				return( itemindex );
			}
			
			// Block starts rise in order (304, 584, 626), so each branch tests only its upper
			// bound; earlier branches have already excluded lower IDs. Take 600: it is not below
			// 304, not below 584, but below 626, so it is food with index 600 - 584 = 16,
			// コーンポタージュ. Badge IDs come back unchanged because badges start at 0, and a negative ID
			// also lands in the badge branch and is returned as it is. Expansion IDs go through
			// expansionitemindex, so 1107 gives expansionitemindex[3] = 2. The extra badge 900 is
			// returned as 900, not as an offset.
			if( inAllItemID < sEquipIDStart ){
				/* バッジ */
				itemindex = inAllItemID;
			}
			else if( inAllItemID < sFoodIDStart ){
				/* 防具 */
				itemindex = inAllItemID - sEquipIDStart;
			}
			else if( inAllItemID < sTreasureIDStart ){
				/* フード */
				itemindex = inAllItemID - sFoodIDStart;
			}
			else if( inAllItemID < sTreasureIDStart + cTreasureMax ){
				/* 財宝 */
				itemindex = inAllItemID - sTreasureIDStart;
			}
			else if( ( sExpansionIDStart <= inAllItemID ) && ( inAllItemID < sExpansionIDStart + cExtraFoodMax + cExtraTreasureMax ) ){
				/* 拡張パック */
				itemindex = expansionitemindex[ inAllItemID - sExpansionIDStart ];
			}
			else if( ( cExtraBadgeOffset <= inAllItemID ) && ( inAllItemID < cExtraBadgeOffset + cExtraBadgeMax ) ){
				/* 拡張追加バッジ */
				itemindex = inAllItemID;
			}
			
			// The expansion range ends at 1104 + cExtraFoodMax + cExtraTreasureMax = 1114. That
			// end must equal 1104 plus the length of expansionitemindex, which is 10. Raising
			// either constant without adding array elements makes the expansion branch throw
			// IndexOutOfRangeException for the new IDs. Adding elements without raising the
			// constants leaves the new IDs returning 9999.
			return( itemindex );
		}

		/// <summary>
		/// 全アイテム場所を取得
		/// </summary>
		/// <param name="inAllItemID">
		/// 全アイテム場所
		/// </param>
		/// <returns>アイテムタイプ</returns>
		public static eItemType GetItemType( int inAllItemID )
		{
			// The type starts at None, so 9999 and every ID outside the blocks report no type.
			// That covers 802 to 899, 901 to 1103, and 1114 upward apart from the sentinel.
			eItemType	itemtype = eItemType.None;
				
			// Here the sentinel is handled by wrapping the chain, where GetTypeItemIndex returns
			// early. The outcome is the same None either way, because 9999 matches no block.
			if( inAllItemID != cItemSetNone ){
				// The branch bounds repeat those in GetTypeItemIndex one for one, so an ID gets
				// its type and its index from the same block. Changing a boundary in one method
				// and not the other would pair, say, an equipment index with a food type.
				// Examples: 0 and 303 give Badge, 304 gives Equip, 625 gives Food, 801 gives
				// Tresure, 1104 gives ExtraFood, 1105 to 1113 give ExtraTreasure and 900 gives
				// ExtraBadge. Negative IDs report Badge.
				if( inAllItemID < sEquipIDStart ){
					/* バッジ */
					itemtype = eItemType.Badge;
				}
				else if( inAllItemID < sFoodIDStart ){
					/* 防具 */
					itemtype = eItemType.Equip;
				}
				else if( inAllItemID < sTreasureIDStart ){
					/* フード */
					itemtype = eItemType.Food;
				}
				else if( inAllItemID < sTreasureIDStart + cTreasureMax ){
					/* 財宝 */
					itemtype = eItemType.Tresure;
				}
				else if( ( sExpansionIDStart <= inAllItemID ) && ( inAllItemID < sExpansionIDStart + cExtraFoodMax + cExtraTreasureMax ) ){
					/* 拡張パック */
					itemtype = expansionitemtype[ inAllItemID - sExpansionIDStart ];
				}
				else if( ( cExtraBadgeOffset <= inAllItemID ) && ( inAllItemID < cExtraBadgeOffset + cExtraBadgeMax ) ){
					/* 拡張追加バッジ */
					itemtype = eItemType.ExtraBadge;
				}
			}
			
			// The result is None, one of the fixed block types, or the type read from
			// expansionitemtype. That array holds only ExtraFood and ExtraTreasure, so those are
			// the only expansion types this method can return.
			return( itemtype );
		}
		
		/// <summary>
		/// 防除パラメータ
		/// </summary>
		public class EquipData
		{
			/// <summary>
			/// Arguments are positional, and the stat order is price, brave, defence, attack, HP,
			/// so in the table the eighth value is defence and the ninth is attack. The first entry
			/// reads as price 140, brave 5, defence 0, attack 2, HP 2, ability 48, open cast 2,
			/// open level 0. Several entries pass constants in these numeric slots, such as
			/// cFoodMax (42), cTreasureMax (176), cExpansionMax (64) or cExtraFoodOffset (800).
			/// Editing those constants therefore also changes those items' stats.
			/// </summary>
			public EquipData( string inName, int inItemID, int inTextureID, int inBrand, int inSlot,
				int inPrice, int inBrave, int inDefence, int inAttack, int inHP,
				int inAbilityID, int inOpenCastID, int inOpenLevel )
			{
				Name = inName;
				// ItemID holds the global ID, 304 to 583 for this table, not the array position
				// GetEquipData takes; subtract sEquipIDStart to get that position.
				ItemID = inItemID;
				// In every equipment entry the texture number equals the item ID. The first entry
				// reaches 304 through cBadgeMax, and the second reaches 305 through cBadgeAllMax
				// (304 + 1).
				TextureID = inTextureID;
				// The brand is cast back from the int the table passes. A C# enum cast does no
				// range check, so a number outside the enum is stored as an unnamed value instead
				// of failing here.
				Brand = (PlayerParam.eBrandType)inBrand;
				// The slot uses the same unchecked int-to-enum cast as the brand; the table passes
				// values taken from eSlotType members.
				Slot = (eSlotType)inSlot;
				Price = inPrice;
				Brave = inBrave;
				// Attack takes the ninth constructor argument and Defence the eighth. The
				// assignment order here differs from the parameter order, so when reading table
				// values go by the parameter list.
				Attack = inAttack;
				Defence = inDefence;
				HP = inHP;
				// The ability number from the table, for example 48 for the first entry, becomes
				// an AbilityParam.eAbilityID without any check that such a member exists.
				AbilityID = (AbilityParam.eAbilityID)inAbilityID;
				OpenCastID = inOpenCastID;
				// OpenCastID and OpenLevel are copied as given; the table's open levels run from 0
				// to 8.
				OpenLevel = inOpenLevel;
			}
			/// <summary>
			/// The name is stored as written in the table. Nothing in this class looks items up by
			/// name, since all lookups go by position.
			/// </summary>
			public string		Name			{ get; set; }
			/// <summary>
			/// For every equipment entry this is 304 plus the entry's position, so ItemID -
			/// sEquipIDStart equals the index GetEquipData expects.
			/// </summary>
			public int			ItemID			{ get; set; }
			/// <summary>
			/// This holds the same number as ItemID in every equipment entry.
			/// </summary>
			public int			TextureID		{ get; set; }
			/// <summary>
			/// The brand value is stored from the unchecked cast in the constructor, and the public
			/// setter lets callers change it on the shared entry.
			/// </summary>
			public PlayerParam.eBrandType	Brand	{ get; set; }
			/// <summary>
			/// The slot value comes from the unchecked cast in the constructor; the table uses
			/// Head, Body, Waist, Outfit, Foot and Extension.
			/// </summary>
			public eSlotType	Slot			{ get; set; }
			/// <summary>
			/// Table prices run from 140 up to 10000000, and each fits in an int.
			/// </summary>
			public int			Price			{ get; set; }
			/// <summary>
			/// Brave values in the table run from 5 to 999. Entries 578 and 579 get 800 through
			/// cExtraFoodOffset.
			/// </summary>
			public int			Brave			{ get; set; }
			/// <summary>
			/// Attack may be negative; table values run from -20 to 50.
			/// </summary>
			public int			Attack			{ get; set; }
			/// <summary>
			/// Defence may be negative; table values run from -50 to 50.
			/// </summary>
			public int			Defence			{ get; set; }
			/// <summary>
			/// HP may be negative; table values run from -100 to 2000.
			/// </summary>
			public int			HP				{ get; set; }
			/// <summary>
			/// The ability ID is stored as cast in the constructor. Two entries receive 176 through
			/// cTreasureMax, and one receives 42 through cFoodMax.
			/// </summary>
			public AbilityParam.eAbilityID	AbilityID	{ get; set; }
			/// <summary>
			/// The open cast ID is copied from the twelfth constructor argument without change.
			/// </summary>
			public int			OpenCastID		{ get; set; }
			/// <summary>
			/// The open level is copied from the last constructor argument; the values seen in the
			/// table run from 0 to 8.
			/// </summary>
			public int			OpenLevel		{ get; set; }
		}
		
		/// <summary>
		/// 拡張追加防除パラメータ
		/// </summary>
		public class ExtraEquipData
		{
			/// <summary>
			/// The constructor takes the same thirteen positional values as EquipData in the same
			/// order, defence before attack, plus a trailing inInsertID. sExtraEquipDataTable
			/// declares no entries, so static initialisation builds no instance.
			/// </summary>
			public ExtraEquipData( string inName, int inItemID, int inTextureID, int inBrand, int inSlot,
				int inPrice, int inBrave, int inDefence, int inAttack, int inHP,
				int inAbilityID, int inOpenCastID, int inOpenLevel, int inInsertID )
			{
				// The name and the following fields are copied exactly as EquipData copies them,
				// with the same unchecked enum casts for brand, slot and ability.
				Name = inName;
				ItemID = inItemID;
				TextureID = inTextureID;
				Brand = (PlayerParam.eBrandType)inBrand;
				Slot = (eSlotType)inSlot;
				Price = inPrice;
				Brave = inBrave;
				// As in EquipData, Attack receives the parameter listed after defence, so
				// positional table values must follow the signature's order.
				Attack = inAttack;
				Defence = inDefence;
				HP = inHP;
				AbilityID = (AbilityParam.eAbilityID)inAbilityID;
				OpenCastID = inOpenCastID;
				OpenLevel = inOpenLevel;
				// InsertID is copied as given. In the extra food and extra treasure tables, the
				// field of the same name holds a global ID from the treasure block (626 and 704).
				InsertID = inInsertID;
			}
			/// <summary>
			/// The properties mirror EquipData's, with InsertID added at the end; all are publicly
			/// settable.
			/// </summary>
			public string		Name			{ get; set; }
			/// <summary>
			/// This holds the global ID as passed to the constructor; no extra equipment ID is
			/// mapped by GetTypeItemIndex.
			/// </summary>
			public int			ItemID			{ get; set; }
			public int			TextureID		{ get; set; }
			public PlayerParam.eBrandType	Brand	{ get; set; }
			public eSlotType	Slot			{ get; set; }
			public int			Price			{ get; set; }
			public int			Brave			{ get; set; }
			public int			Attack			{ get; set; }
			public int			Defence			{ get; set; }
			public int			HP				{ get; set; }
			public AbilityParam.eAbilityID	AbilityID	{ get; set; }
			public int			OpenCastID		{ get; set; }
			public int			OpenLevel		{ get; set; }
			/// <summary>
			/// InsertID is the only field EquipData lacks; its value is whatever the constructor
			/// received.
			/// </summary>
			public int			InsertID		{ get; set; }
		}
		
		/// <summary>
		/// フードパラメータ
		/// </summary>
		public class FoodData
		{
			/// <summary>
			/// Arguments run name, item ID, texture ID, memory, price, target parameter, add value,
			/// base sync, then four per-partner syncs. The first entry reads as memory 8, price
			/// 360, target 2, add value 8, base sync 25 and partner syncs 2, 2, 2, 3. Each entry in
			/// sFoodDataTable passes 584 plus its position for both ItemID and TextureID.
			/// </summary>
			public FoodData( string inName, int inItemID, int inTextureID, int inMemory, int inPrice,
				int inTargetParamID, int inAddValue, int inBaseSync,
				int inNekeSync, int inShikiSync, int inJoshuaSync, int inBeadSync )
			{
				// The array is fixed at four slots, one per partner assigned below. Each
				// ePartnerID member cast to int must fall in 0 to 3. Otherwise the store throws
				// during static initialisation and the class fails to load.
				PlayerSync = new int[ 4 ];
				// Values are stored by partner ID, not by argument position, so
				// PlayerSync[(int)PlayerParam.ePartnerID.Neko] reads inNekeSync whatever number
				// Neko has.
				PlayerSync[ (int)PlayerParam.ePartnerID.Neko   ] = inNekeSync;    // ネコネコ
				PlayerSync[ (int)PlayerParam.ePartnerID.Sikiko ] = inShikiSync;   // シキコ
				PlayerSync[ (int)PlayerParam.ePartnerID.Joshua ] = inJoshuaSync;  // ジョシュア
				// The fourth sync argument, inBeadSync, fills the slot keyed by ePartnerID.Toppi.
				PlayerSync[ (int)PlayerParam.ePartnerID.Toppi  ] = inBeadSync;    // トッピー
				Name = inName;
				ItemID = inItemID;
				TextureID = inTextureID;
				// Memory is copied from the fourth argument; table values run from 1 to 24.
				Memory = inMemory;
				Price = inPrice;
				// The target is cast from int without validation; the table uses target numbers 0
				// to 5.
				TargetParamID = (eAddParamID)inTargetParamID;
				// Add values reach 100. Every entry with target 5 has add value 100, and no other
				// entry does.
				AddValue = inAddValue;
				// Base sync is copied as given; table values run from 1 to 50.
				BaseSync = inBaseSync;
			}
			/// <summary>
			/// The food properties are all publicly settable, and GetFoodData returns the shared
			/// entry, so a set here changes the catalogue for later callers.
			/// </summary>
			public string		Name			{ get; set; }
			/// <summary>
			/// This holds the global ID, 584 plus the entry's position; subtract sFoodIDStart to
			/// get the index GetFoodData takes.
			/// </summary>
			public int			ItemID			{ get; set; }
			/// <summary>
			/// This equals ItemID in every food entry.
			/// </summary>
			public int			TextureID		{ get; set; }
			/// <summary>
			/// This holds the value from the constructor's fourth argument, 1 to 24 in the table.
			/// </summary>
			public int			Memory			{ get; set; }
			/// <summary>
			/// Food prices in the table run from 180 to 1000000.
			/// </summary>
			public int			Price			{ get; set; }
			/// <summary>
			/// This holds the target number cast to eAddParamID in the constructor, 0 to 5 in the
			/// table.
			/// </summary>
			public eAddParamID	TargetParamID	{ get; set; }
			/// <summary>
			/// This is paired with TargetParamID. The table uses 100 with target 5, and values from
			/// 1 to 40 with the other targets.
			/// </summary>
			public int			AddValue		{ get; set; }
			/// <summary>
			/// This is copied from the eighth constructor argument, 1 to 50 in the table.
			/// </summary>
			public int			BaseSync		{ get; set; }
			/// <summary>
			/// The array is shared and mutable, so writing an element through a returned FoodData
			/// changes that food for all later lookups. The per-partner values in the table run
			/// from 0 to 4.
			/// </summary>
			public int[]		PlayerSync		{ get; set; }
		}
		
		/// <summary>
		/// 拡張追加フードパラメータ
		/// </summary>
		public class ExtraFoodData
		{
			/// <summary>
			/// The constructor takes the same twelve positional values as FoodData in the same
			/// order, then inInsertID. The single table entry reads as item 1104, texture 646,
			/// memory 1, price 1000000, target 3, add value 4, base sync 50, all partner syncs 4,
			/// and insert ID 626.
			/// </summary>
			public ExtraFoodData( string inName, int inItemID, int inTextureID, int inMemory, int inPrice,
				int inTargetParamID, int inAddValue, int inBaseSync,
				int inNekeSync, int inShikiSync, int inJoshuaSync, int inBeadSync, int inInsertID )
			{
				// The same four-slot rule applies as in FoodData: each ePartnerID member used must
				// convert to an index 0 to 3, or building the table throws.
				PlayerSync = new int[ 4 ];
				// Syncs are placed by partner ID, so argument order and slot order can differ if
				// the enum numbers differ from 0, 1, 2, 3.
				PlayerSync[ (int)PlayerParam.ePartnerID.Neko   ] = inNekeSync;    // ネコネコ
				PlayerSync[ (int)PlayerParam.ePartnerID.Sikiko ] = inShikiSync;   // シキコ
				PlayerSync[ (int)PlayerParam.ePartnerID.Joshua ] = inJoshuaSync;  // ジョシュア
				PlayerSync[ (int)PlayerParam.ePartnerID.Toppi  ] = inBeadSync;    // トッピー
				Name = inName;
				ItemID = inItemID;
				TextureID = inTextureID;
				Memory = inMemory;
				Price = inPrice;
				// The target parameter is cast without checks; the one entry passes 3.
				TargetParamID = (eAddParamID)inTargetParamID;
				AddValue = inAddValue;
				BaseSync = inBaseSync;
				// InsertID takes a global ID from the treasure block. The one entry uses
				// sTreasureIDStart itself, 626, which is the first treasure's ID.
				InsertID = inInsertID;
			}
			/// <summary>
			/// The properties mirror FoodData's, with InsertID added; GetExtraFoodData returns the
			/// shared instance, so setters change it for every caller.
			/// </summary>
			public string		Name			{ get; set; }
			/// <summary>
			/// The one entry holds 1104, the ID GetItemType reports as ExtraFood.
			/// </summary>
			public int			ItemID			{ get; set; }
			public int			TextureID		{ get; set; }
			public int			Memory			{ get; set; }
			public int			Price			{ get; set; }
			public eAddParamID	TargetParamID	{ get; set; }
			public int			AddValue		{ get; set; }
			public int			BaseSync		{ get; set; }
			/// <summary>
			/// This is a separate four-element array per instance, built in the constructor; it is
			/// mutable through the returned entry.
			/// </summary>
			public int[]		PlayerSync		{ get; set; }
			/// <summary>
			/// For the single entry this is 626, a treasure-block ID rather than an expansion ID.
			/// </summary>
			public int			InsertID		{ get; set; }
		}
		
		/// <summary>
		/// 財宝パラメータ
		/// </summary>
		public class TreasureData
		{
			/// <summary>
			/// The constructor takes only name, item ID, texture ID and price. In
			/// sTreasureDataTable each ItemID is 626 plus its position, but TextureID often repeats
			/// a group's first ID. Positions 19 to 78 share 645, 121 to 137 share 747, 138 to 149
			/// share 764, 150 to 153 share 776, 154 to 161 share 780, and 162 to 175 share 788.
			/// </summary>
			public TreasureData( string inName, int inItemID, int inTextureID, int inPrice )
			{
				Name = inName;
				// The item ID is copied as given; subtracting sTreasureIDStart gives the position
				// GetTreasureData takes.
				ItemID = inItemID;
				// The texture number is copied as given. Because groups share it, two treasures
				// can have equal TextureID with different ItemID.
				TextureID = inTextureID;
				// Prices in the table run from 0 to 10000000 and are stored as given.
				Price = inPrice;
			}
			/// <summary>
			/// Some names appear more than once in the table under different IDs, so a name does
			/// not identify a single treasure.
			/// </summary>
			public string		Name			{ get; set; }
			/// <summary>
			/// This is 626 plus the position for every treasure entry.
			/// </summary>
			public int			ItemID			{ get; set; }
			/// <summary>
			/// Within each shared group this equals the group's first ItemID, as listed at the
			/// constructor.
			/// </summary>
			public int			TextureID		{ get; set; }
			/// <summary>
			/// The price is stored as passed, with no range check.
			/// </summary>
			public int			Price			{ get; set; }
		}
		
		/// <summary>
		/// 拡張追加財宝パラメータ
		/// </summary>
		public class ExtraTreasureData
		{
			/// <summary>
			/// The constructor is like TreasureData's plus InsertID. All nine entries share texture
			/// 645 and price 1500, the same texture and price as the CD treasures at positions 19
			/// to 78. All nine use InsertID sTreasureIDStart + 78 = 704, which is the ID of the
			/// last of those CD treasures.
			/// </summary>
			public ExtraTreasureData( string inName, int inItemID, int inTextureID, int inPrice, int inInsertID )
			{
				Name = inName;
				ItemID = inItemID;
				TextureID = inTextureID;
				Price = inPrice;
				// InsertID is copied as given: 704 in every extra treasure entry.
				InsertID = inInsertID;
			}
			/// <summary>
			/// The properties mirror TreasureData's, with InsertID added; GetExtraTreasureData
			/// returns the shared instance.
			/// </summary>
			public string		Name			{ get; set; }
			/// <summary>
			/// The entries hold 1105 to 1113, which is 1104 plus the table position plus 1.
			/// </summary>
			public int			ItemID			{ get; set; }
			/// <summary>
			/// This is 645 for all nine entries, a texture number also used by treasures 645 to
			/// 704.
			/// </summary>
			public int			TextureID		{ get; set; }
			/// <summary>
			/// This is 1500 for all nine entries.
			/// </summary>
			public int			Price			{ get; set; }
			/// <summary>
			/// This is 704 for every entry, a global ID inside the treasure block.
			/// </summary>
			public int			InsertID		{ get; set; }
		}
	}
}
