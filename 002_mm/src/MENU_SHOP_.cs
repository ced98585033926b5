/*
 * Turns an integer line index into display text taken from a text resource that Unity loads once
 * and keeps in a static field. MENU_SHOP_L and eMessage give names to those indexes: their values
 * run without gaps from 0 to 885, and each one, cast to int, names one entry of the loaded file.
 * GetMessage loads the Japanese or English file on its first call, splits the whole text on '\n',
 * picks the requested entry and rewrites its escape sequences. Destroy clears the cached asset, so
 * the next GetMessage call loads a file again and picks it by the language setting current at that
 * time.
 */
using UnityEngine;

/**
 * メッセージ表示クラス
 */ 
public class MENU_SHOP_
{
	/// <summary>
	/// Holds the loaded message resource for every caller, since the field is static. It stays null
	/// until the first GetMessage call and goes back to null after Destroy. While it is set,
	/// GetMessage neither reloads it nor checks which language file it came from, so the language
	/// chosen at load time stays in effect until Destroy runs. Any code path that reads texts.text
	/// relies on this field holding a loaded asset, so a failed load shows up only when GetMessage
	/// reaches the split.
	/// </summary>
	private static TextAsset texts;

	/// <summary>
	/// Each member's explicit value is a zero-based index into the split message text: member n
	/// names entry n. The values run from 0 to 877 with no gap and no repeat. Because every value
	/// is written out by hand, inserting a member in the middle means renumbering every later
	/// member and adding a matching line at the same place in both the Japanese and the English
	/// file. Otherwise every later message shows the text stored for its neighbour, and the PDLC
	/// values in eMessage shift as well.
	/// </summary>
	public enum MENU_SHOP_L
	{
		/// <summary>
		/// The first five entries, 0 to 4, form one group: a plain ce002_D line followed by the
		/// numbered variants ce002_D_S1 to ce002_D_S4. Their values rise by one, so the base value
		/// plus the variant number gives the entry. For example, ce002_D_S3 is 0 + 3 = 3, and
		/// ce002_D_S4 at 4 is the last entry before the next group.
		/// </summary>
		ce002_D		        = 0,                                       // コメント：アサシンのオーブの説明
		ce002_D_S1          = 1,                                       // コメント：アサシンのオーブ [1]の説明
		ce002_D_S2          = 2,                                       // コメント：アサシンのオーブ [2]の説明
		ce002_D_S3          = 3,                                       // コメント：アサシンのオーブ [3]の説明
		ce002_D_S4          = 4,                                       // コメント：アサシンのオーブ [4]の説明

		/// <summary>
		/// Same five-line layout as the group above, shifted by five: ce004_D is 5 and ce004_D_S4
		/// is 9, so a variant's entry is 5 plus its number. For example, ce004_D_S2 is 5 + 2 = 7.
		/// </summary>
		ce004_D             = 5,                                       // コメント：タイタンのオーブの説明
		ce004_D_S1          = 6,                                       // コメント：タイタンのオーブ [1]の説明
		ce004_D_S2          = 7,                                       // コメント：タイタンのオーブ [2]の説明
		ce004_D_S3          = 8,                                       // コメント：タイタンのオーブ [3]の説明
		ce004_D_S4          = 9,                                       // コメント：タイタンのオーブ [4]の説明

		/// <summary>
		/// Three lone entries, 10 to 12, each with only an _S1 name. Unlike the groups around them
		/// there is no _D line and no _S2 to _S4, so the values step straight from no001_S1 to
		/// no002_S1 to no003_S1 without room for variants in between.
		/// </summary>
		no001_S1            = 10,                                      // コメント：シールクリスタル　使用の説明
		no002_S1            = 11,                                      // コメント：スキルクリスタル　使用の説明
		no003_S1            = 12,                                      // コメント：ステイタスポイント　使用の説明

		/// <summary>
		/// no004 repeats the five-line pattern at 13 to 17: no004_D at 13, then _S1 to _S4 at 14 to
		/// 17, so _Sk sits at 13 + k. For example, no004_D_S4 is 13 + 4 = 17.
		/// </summary>
		no004_D             = 13,                                      // コメント：スキルブック　使用の説明
		no004_D_S1          = 14,                                      // コメント：スキルブック　使用の説明 [1]
		no004_D_S2          = 15,                                      // コメント：スキルブック　使用の説明 [2]
		no004_D_S3          = 16,                                      // コメント：スキルブック　使用の説明 [3]
		no004_D_S4          = 17,                                      // コメント：スキルブック　使用の説明 [4]

		/// <summary>
		/// no005 follows at 18 to 22 in the same pattern. no005_D_S4 = 22 is directly followed by
		/// no006_S1 = 23, so the groups leave no spare values between them; a new variant here
		/// would push every later value up by one.
		/// </summary>
		no005_D             = 18,                                      // コメント：ランダム技書　使用の説明
		no005_D_S1          = 19,                                      // コメント：ランダム技書　使用の説明[1]
		no005_D_S2          = 20,                                      // コメント：ランダム技書　使用の説明[2]
		no005_D_S3          = 21,                                      // コメント：ランダム技書　使用の説明[3]
		no005_D_S4          = 22,                                      // コメント：ランダム技書　使用の説明[4]

		/// <summary>
		/// no006 has two entries, _S1 at 23 and _S2 at 24, and no _D line. Because of this, the
		/// groups before and after are not five apart: no005_D is 18 but no008_D is 25, so counting
		/// in steps of five from an earlier group gives the wrong index here.
		/// </summary>
		no006_S1            = 23,                                      // コメント：ゴールドチケット　使用の説明
		no006_S2            = 24,                                      // コメント：ゴールドチケット　使用の説明[2]

		/// <summary>
		/// no008 uses the _D plus four variants pattern at 25 to 29, with _Sk at 25 + k. The table
		/// has no no007 entry between no006 and no008, so the name numbers and the entry values do
		/// not advance together.
		/// </summary>
		no008_D             = 25,                                      // コメント：シルバーチケット　使用の説明
		no008_D_S1          = 26,                                      // コメント：シルバーチケット　使用の説明[1]
		no008_D_S2          = 27,                                      // コメント：シルバーチケット　使用の説明[2]
		no008_D_S3          = 28,                                      // コメント：シルバーチケット　使用の説明[3]
		no008_D_S4          = 29,                                      // コメント：シルバーチケット　使用の説明[4]

		/// <summary>
		/// no009 occupies 30 to 34 in the same pattern; no009_D is 30 and no009_D_S4 is 30 + 4 =
		/// 34.
		/// </summary>
		no009_D             = 30,                                      // コメント：高位精製書の説明
		no009_D_S1          = 31,                                      // コメント：高位精製書の説明[1]
		no009_D_S2          = 32,                                      // コメント：高位精製書の説明[2]
		no009_D_S3          = 33,                                      // コメント：高位精製書の説明[3]
		no009_D_S4          = 34,                                      // コメント：高位精製書の説明[4]

		/// <summary>
		/// A single entry at 35: no010 has no _D line and no other variants, so no010_S1 is the
		/// only value it uses.
		/// </summary>
		no010_S1            = 35,                                      // コメント：ランダム交換チケットの説明

		/// <summary>
		/// ea003 has two entries, 36 and 37, whose existing comments are identical, so only the _S1
		/// and _S2 suffixes tell them apart when choosing which line to show.
		/// </summary>
		ea003_S1            = 36,                                      // コメント：お徳パック　使用時
		ea003_S2            = 37,                                      // コメント：お徳パック　使用時

		/// <summary>
		/// we001 takes three lines, 38 to 40, numbered _S1 to _S3 with no _D line and no _S4.
		/// we001_S3 at 40 is followed by we003_S1 at 41.
		/// </summary>
		we001_S1            = 38,                                      // コメント：木ノ箱　使用の説明
		we001_S2            = 39,                                      // コメント：木ノ箱　使用の説明
		we001_S3            = 40,                                      // コメント：木ノ箱　使用の説明

		/// <summary>
		/// we003 is one line at 41; no we002 entry appears in this table, so, as with no007, a
		/// missing name number does not leave a gap in the values.
		/// </summary>
		we003_S1            = 41,                                      // コメント：おみくじ　使用時

		/// <summary>
		/// we004 closes the first half at 42 to 46, with _Sk at 42 + k. Its last value, 46, is one
		/// less than type_ce002_D = 47, which starts the second half. The two halves hold the same
		/// 47 names in the same order, the second with a type_ prefix.
		/// </summary>
		we004_D             = 42,                                      // コメント：キャストレイドわっか の説明
		we004_D_S1          = 43,                                      // コメント：キャストレイドわっか [1]の説明
		we004_D_S2          = 44,                                      // コメント：キャストレイドわっか [2]の説明
		we004_D_S3          = 45,                                      // コメント：キャストレイドわっか [3]の説明
		we004_D_S4          = 46,                                      // コメント：キャストレイドわっか [4]の説明

		/// <summary>
		/// Every type_ member repeats an unprefixed name from 0 to 46 with 47 added, so the two
		/// halves line up one to one. For example, type_ce002_D_S3 = 3 + 47 = 50 and
		/// type_we004_D_S4 = 46 + 47 = 93. Both the prefixed and unprefixed lines must be present
		/// in each language file: they are separate entries, and this class never maps one onto the
		/// other, so changing the text of one leaves its twin unchanged.
		/// </summary>
		type_ce002_D        = 47,                                      // コメント：アサシンのオーブの説明
		type_ce002_D_S1     = 48,                                      // コメント：アサシンのオーブ [1]の説明
		type_ce002_D_S2     = 49,                                      // コメント：アサシンのオーブ [2]の説明
		type_ce002_D_S3     = 50,                                      // コメント：アサシンのオーブ [3]の説明
		type_ce002_D_S4     = 51,                                      // コメント：アサシンのオーブ [4]の説明

		/// <summary>
		/// type_ce004 mirrors ce004 at 52 to 56, that is 5 to 9 plus 47; type_ce004_D_S2 is 7 + 47
		/// = 54.
		/// </summary>
		type_ce004_D        = 52,                                      // コメント：タイタンのオーブの説明
		type_ce004_D_S1     = 53,                                      // コメント：タイタンのオーブ [1]の説明
		type_ce004_D_S2     = 54,                                      // コメント：タイタンのオーブ [2]の説明
		type_ce004_D_S3     = 55,                                      // コメント：タイタンのオーブ [3]の説明
		type_ce004_D_S4     = 56,                                      // コメント：タイタンのオーブ [4]の説明

		/// <summary>
		/// The three lone entries again, now at 57 to 59, which is 10 to 12 plus 47. As in the
		/// first half, they have no _D line and no other variants.
		/// </summary>
		type_no001_S1       = 57,                                      // コメント：シールクリスタル　使用の説明
		type_no002_S1       = 58,                                      // コメント：スキルクリスタル　使用の説明
		type_no003_S1       = 59,                                      // コメント：ステイタスポイント　使用の説明

		/// <summary>
		/// type_no004 and type_no005 mirror 13 to 22 at 60 to 69. For instance, type_no004_D is 13
		/// + 47 = 60 and type_no005_D is 18 + 47 = 65.
		/// </summary>
		type_no004_D        = 60,                                      // コメント：スキルブック　使用の説明
		type_no004_D_S1     = 61,                                      // コメント：スキルブック　使用の説明 [1]
		type_no004_D_S2     = 62,                                      // コメント：スキルブック　使用の説明 [2]
		type_no004_D_S3     = 63,                                      // コメント：スキルブック　使用の説明 [3]
		type_no004_D_S4     = 64,                                      // コメント：スキルブック　使用の説明 [4]

		type_no005_D        = 65,                                      // コメント：ランダム技書　使用の説明
		type_no005_D_S1     = 66,                                      // コメント：ランダム技書　使用の説明[1]
		type_no005_D_S2     = 67,                                      // コメント：ランダム技書　使用の説明[2]
		type_no005_D_S3     = 68,                                      // コメント：ランダム技書　使用の説明[3]
		type_no005_D_S4     = 69,                                      // コメント：ランダム技書　使用の説明[4]

		/// <summary>
		/// type_no006 keeps the two-line shape of no006: 23 and 24 become 70 and 71, and here too
		/// there is no _D line.
		/// </summary>
		type_no006_S1       = 70,                                      // コメント：ゴールドチケット　使用の説明
		type_no006_S2       = 71,                                      // コメント：ゴールドチケット　使用の説明[2]

		/// <summary>
		/// type_no008 and type_no009 mirror 25 to 34 at 72 to 81, so type_no008_D is 25 + 47 = 72
		/// and type_no009_D_S4 is 34 + 47 = 81.
		/// </summary>
		type_no008_D        = 72,                                      // コメント：シルバーチケット　使用の説明
		type_no008_D_S1     = 73,                                      // コメント：シルバーチケット　使用の説明[1]
		type_no008_D_S2     = 74,                                      // コメント：シルバーチケット　使用の説明[2]
		type_no008_D_S3     = 75,                                      // コメント：シルバーチケット　使用の説明[3]
		type_no008_D_S4     = 76,                                      // コメント：シルバーチケット　使用の説明[4]

		type_no009_D        = 77,                                      // コメント：高位精製書の説明
		type_no009_D_S1     = 78,                                      // コメント：高位精製書の説明[1]
		type_no009_D_S2     = 79,                                      // コメント：高位精製書の説明[2]
		type_no009_D_S3     = 80,                                      // コメント：高位精製書の説明[3]
		type_no009_D_S4     = 81,                                      // コメント：高位精製書の説明[4]

		/// <summary>
		/// type_no010_S1 is 35 + 47 = 82, and type_ea003 follows at 83 and 84, mirroring 36 and 37.
		/// </summary>
		type_no010_S1       = 82,                                      // コメント：ランダム交換チケットの説明

		type_ea003_S1       = 83,                                      // コメント：お徳パック　使用時
		type_ea003_S2       = 84,                                      // コメント：お徳パック　使用時

		/// <summary>
		/// type_we001, type_we003 and type_we004 mirror 38 to 46 at 85 to 93. type_we004_D_S4 at 93
		/// is the last mirrored entry, and the cast_ block starts right after it at 94.
		/// </summary>
		type_we001_S1       = 85,                                      // コメント：木ノ箱　使用の説明
		type_we001_S2       = 86,                                      // コメント：木ノ箱　使用の説明
		type_we001_S3       = 87,                                      // コメント：木ノ箱　使用の説明

		type_we003_S1       = 88,                                      // コメント：おみくじ　使用時

		type_we004_D        = 89,                                      // コメント：キャストレイドわっか の説明
		type_we004_D_S1     = 90,                                      // コメント：キャストレイドわっか [1]の説明
		type_we004_D_S2     = 91,                                      // コメント：キャストレイドわっか [2]の説明
		type_we004_D_S3     = 92,                                      // コメント：キャストレイドわっか [3]の説明
		type_we004_D_S4     = 93,                                      // コメント：キャストレイドわっか [4]の説明


		/// <summary>
		/// The cast_ block runs from cast_01 = 94 to cast_35 = 128, 35 entries, and a two-digit
		/// suffix n maps to 93 + n. For example, cast_09 is 102 and cast_27 is 120. The suffixes
		/// start at 01, so the number in a name is not the entry itself; look up the value, not the
		/// suffix, when editing the message file.
		/// </summary>
		cast_01		        = 94,                                      // 未開放キャラに使用
		cast_02		        = 95,                                      // すでに使用済みのキャラに使用
		cast_03		        = 96,                                      // 開放できるキャラを持っていない
		cast_04		        = 97,                                      // 開放成功（スキル開放&[0]追加）
		cast_05		        = 98,                                      // 開放成功（新特性開放+すでに開放済）
		cast_06		        = 99,                                      // 開放成功（新特性開放）
		cast_07		        = 100,                                     // 開放成功（スキル開放&[0]追加）+（新特性開放）
		cast_08		        = 101,                                     // 開放成功（新規キャラで今後使用可能）

		/// <summary>
		/// cast_09 to cast_12 take 102 to 105; by 93 + n, cast_12 is 93 + 12 = 105.
		/// </summary>
		cast_09		        = 102,                                     // 進化封印を使用（成功）
		cast_10		        = 103,                                     // 進化封印を使用（失敗）
		cast_11		        = 104,                                     // 封印オーブを使用（ランク違いによって失敗）
		cast_12		        = 105,                                     // 封印儀式セットを使用（ランク違いによって失敗）

		/// <summary>
		/// cast_13 to cast_20 sit at 106 to 113 as four success and failure pairs. In each pair the
		/// success line has the odd suffix and the lower value, for example cast_17 at 110 and
		/// cast_18 at 111.
		/// </summary>
		cast_13		        = 106,                                     // 通常解放したのに使用(成功)
		cast_14		        = 107,                                     // 通常解放したのに使用(失敗) (解放ランク違い含む)
		cast_15		        = 108,                                     // 一時解放したのに使用(成功)
		cast_16		        = 109,                                     // 一時解放したのに使用(失敗) (解放ランク違い含む)
		cast_17		        = 110,                                     // 友情解放したのに使用(成功)
		cast_18		        = 111,                                     // 友情解放したのに使用(失敗) (解放ランク違い含む)
		cast_19		        = 112,                                     // オーブ解放したのに使用(成功)
		cast_20		        = 113,                                     // オーブ解放したのに使用(失敗) (解放ランク違い含む)

		/// <summary>
		/// cast_21 to cast_26 continue at 114 to 119 as three more success and failure pairs, in
		/// the same odd-then-even order; cast_25 is 93 + 25 = 118.
		/// </summary>
		cast_21		        = 114,                                     // 通常解放の儀式を使用(成功)
		cast_22		        = 115,                                     // 通常解放の儀式を使用(失敗)
		cast_23		        = 116,                                     // 一時解放の儀式を使用(成功)
		cast_24		        = 117,                                     // 一時解放の儀式を使用(失敗)
		cast_25		        = 118,                                     // オーブ解放のセットを使用(成功)
		cast_26		        = 119,                                     // オーブ解放のセットを使用(失敗)

		/// <summary>
		/// cast_27 to cast_35 fill 120 to 128. cast_35 = 93 + 35 = 128 is the last cast_ entry, and
		/// cast_lvup_01 follows at 129.
		/// </summary>
		cast_27		        = 120,                                     // ランクアップに成功した
		cast_28		        = 121,                                     // 同じキャラ等しか入ってない
		cast_29		        = 122,                                     // ６体以上入っている
		cast_30		        = 123,                                     // 他のキャラが拒否した
		cast_31		        = 124,                                     // 友情ランクが足りない
		cast_32		        = 125,                                     // 進化3には対応してない
		cast_33		        = 126,                                     // 名誉PTに入っている
		cast_34		        = 127,                                     // レベック達成した状態で爆誕
		cast_35		        = 128,                                     // 制限解除した状態でレイド爆誕

		/// <summary>
		/// cast_lvup has its own numbering from 01: cast_lvup_01 to cast_lvup_03 are 129 to 131, so
		/// cast_lvup_k is 128 + k.
		/// </summary>
		cast_lvup_01        = 129,                                     // 時空の儀式を使用（成功）
		cast_lvup_02        = 130,                                     // 時空の儀式を使用（失敗）
		cast_lvup_03        = 131,                                     // 時空のオーブを使用（失敗）

		/// <summary>
		/// get_ability_01 to get_ability_03 are 132 to 134, so get_ability_k is 131 + k. 134 is the
		/// last entry before the talk_ block.
		/// </summary>
		get_ability_01      = 132,                                     // 転職の儀を使用（成功）
		get_ability_02      = 133,                                     // 転職の儀を使用（失敗）
		get_ability_03      = 134,                                     // 転職オーブを使用（失敗）

		/// <summary>
		/// The talk_ block fills 135 to 869 with 35 numbered sets, talk_01 to talk_35, each holding
		/// an a, b and c run of seven lines numbered 01 to 07. A member's value is 135 + (set - 1)
		/// × 21 + run × 7 + (line - 1), where a, b and c count as 0, 1 and 2. Worked example:
		/// talk_02_b03 = 135 + 21 + 7 + 2 = 165, which matches its written value.
		/// </summary>
		talk_01_a01         = 135,                                     // 転職イベント誰？
		talk_01_a02         = 136,                                     // 転職イベント誰？
		talk_01_a03         = 137,                                     // 転職イベント誰？
		talk_01_a04         = 138,                                     // 転職イベント誰？
		talk_01_a05         = 139,                                     // 転職イベント誰？
		talk_01_a06         = 140,                                     // 転職イベント誰？
		talk_01_a07         = 141,                                     // 転職イベント誰？

		talk_01_b01         = 142,                                     // 転職イベント誰？
		talk_01_b02         = 143,                                     // 転職イベント誰？
		talk_01_b03         = 144,                                     // 転職イベント誰？
		talk_01_b04         = 145,                                     // 転職イベント誰？
		talk_01_b05         = 146,                                     // 転職イベント誰？
		talk_01_b06         = 147,                                     // 転職イベント誰？
		talk_01_b07         = 148,                                     // 転職イベント誰？

		talk_01_c01         = 149,                                     // 転職イベント誰？
		talk_01_c02         = 150,                                     // 転職イベント誰？
		talk_01_c03         = 151,                                     // 転職イベント誰？
		talk_01_c04         = 152,                                     // 転職イベント誰？
		talk_01_c05         = 153,                                     // 転職イベント誰？
		talk_01_c06         = 154,                                     // 転職イベント誰？
		talk_01_c07         = 155,                                     // 転職イベント誰？

		/// <summary>
		/// Second set: talk_02_a01 is 135 + 1 × 21 = 156, and its c07 is 156 + 2 × 7 + 6 = 176,
		/// just before talk_03_a01.
		/// </summary>
		talk_02_a01         = 156,                                     // 転職イベント誰？
		talk_02_a02         = 157,                                     // 転職イベント誰？
		talk_02_a03         = 158,                                     // 転職イベント誰？
		talk_02_a04         = 159,                                     // 転職イベント誰？
		talk_02_a05         = 160,                                     // 転職イベント誰？
		talk_02_a06         = 161,                                     // 転職イベント誰？
		talk_02_a07         = 162,                                     // 転職イベント誰？

		talk_02_b01         = 163,                                     // 転職イベント誰？
		talk_02_b02         = 164,                                     // 転職イベント誰？
		talk_02_b03         = 165,                                     // 転職イベント誰？
		talk_02_b04         = 166,                                     // 転職イベント誰？
		talk_02_b05         = 167,                                     // 転職イベント誰？
		talk_02_b06         = 168,                                     // 転職イベント誰？
		talk_02_b07         = 169,                                     // 転職イベント誰？

		talk_02_c01         = 170,                                     // 転職イベント誰？
		talk_02_c02         = 171,                                     // 転職イベント誰？
		talk_02_c03         = 172,                                     // 転職イベント誰？
		talk_02_c04         = 173,                                     // 転職イベント誰？
		talk_02_c05         = 174,                                     // 転職イベント誰？
		talk_02_c06         = 175,                                     // 転職イベント誰？
		talk_02_c07         = 176,                                     // 転職イベント誰？

		/// <summary>
		/// Set 3 starts at 135 + 2 × 21 = 177; its b run starts seven later at 184 and its c run at
		/// 191.
		/// </summary>
		talk_03_a01         = 177,                                     // 転職イベント誰？
		talk_03_a02         = 178,                                     // 転職イベント誰？
		talk_03_a03         = 179,                                     // 転職イベント誰？
		talk_03_a04         = 180,                                     // 転職イベント誰？
		talk_03_a05         = 181,                                     // 転職イベント誰？
		talk_03_a06         = 182,                                     // 転職イベント誰？
		talk_03_a07         = 183,                                     // 転職イベント誰？

		talk_03_b01         = 184,                                     // 転職イベント誰？
		talk_03_b02         = 185,                                     // 転職イベント誰？
		talk_03_b03         = 186,                                     // 転職イベント誰？
		talk_03_b04         = 187,                                     // 転職イベント誰？
		talk_03_b05         = 188,                                     // 転職イベント誰？
		talk_03_b06         = 189,                                     // 転職イベント誰？
		talk_03_b07         = 190,                                     // 転職イベント誰？

		talk_03_c01         = 191,                                     // 転職イベント誰？
		talk_03_c02         = 192,                                     // 転職イベント誰？
		talk_03_c03         = 193,                                     // 転職イベント誰？
		talk_03_c04         = 194,                                     // 転職イベント誰？
		talk_03_c05         = 195,                                     // 転職イベント誰？
		talk_03_c06         = 196,                                     // 転職イベント誰？
		talk_03_c07         = 197,                                     // 転職イベント誰？

		talk_04_a01         = 198,                                     // 転職イベント誰？
		talk_04_a02         = 199,                                     // 転職イベント誰？
		talk_04_a03         = 200,                                     // 転職イベント誰？
		talk_04_a04         = 201,                                     // 転職イベント誰？
		talk_04_a05         = 202,                                     // 転職イベント誰？
		talk_04_a06         = 203,                                     // 転職イベント誰？
		talk_04_a07         = 204,                                     // 転職イベント誰？

		talk_04_b01         = 205,                                     // 転職イベント誰？
		talk_04_b02         = 206,                                     // 転職イベント誰？
		talk_04_b03         = 207,                                     // 転職イベント誰？
		talk_04_b04         = 208,                                     // 転職イベント誰？
		talk_04_b05         = 209,                                     // 転職イベント誰？
		talk_04_b06         = 210,                                     // 転職イベント誰？
		talk_04_b07         = 211,                                     // 転職イベント誰？

		talk_04_c01         = 212,                                     // 転職イベント誰？
		talk_04_c02         = 213,                                     // 転職イベント誰？
		talk_04_c03         = 214,                                     // 転職イベント誰？
		talk_04_c04         = 215,                                     // 転職イベント誰？
		talk_04_c05         = 216,                                     // 転職イベント誰？
		talk_04_c06         = 217,                                     // 転職イベント誰？
		talk_04_c07         = 218,                                     // 転職イベント誰？

		talk_05_a01         = 219,                                     // 転職イベント誰？
		talk_05_a02         = 220,                                     // 転職イベント誰？
		talk_05_a03         = 221,                                     // 転職イベント誰？
		talk_05_a04         = 222,                                     // 転職イベント誰？
		talk_05_a05         = 223,                                     // 転職イベント誰？
		talk_05_a06         = 224,                                     // 転職イベント誰？
		talk_05_a07         = 225,                                     // 転職イベント誰？

		talk_05_b01         = 226,                                     // 転職イベント誰？
		talk_05_b02         = 227,                                     // 転職イベント誰？
		talk_05_b03         = 228,                                     // 転職イベント誰？
		talk_05_b04         = 229,                                     // 転職イベント誰？
		talk_05_b05         = 230,                                     // 転職イベント誰？
		talk_05_b06         = 231,                                     // 転職イベント誰？
		talk_05_b07         = 232,                                     // 転職イベント誰？

		talk_05_c01         = 233,                                     // 転職イベント誰？
		talk_05_c02         = 234,                                     // 転職イベント誰？
		talk_05_c03         = 235,                                     // 転職イベント誰？
		talk_05_c04         = 236,                                     // 転職イベント誰？
		talk_05_c05         = 237,                                     // 転職イベント誰？
		talk_05_c06         = 238,                                     // 転職イベント誰？
		talk_05_c07         = 239,                                     // 転職イベント誰？

		talk_06_a01         = 240,                                     // 転職イベント誰？
		talk_06_a02         = 241,                                     // 転職イベント誰？
		talk_06_a03         = 242,                                     // 転職イベント誰？
		talk_06_a04         = 243,                                     // 転職イベント誰？
		talk_06_a05         = 244,                                     // 転職イベント誰？
		talk_06_a06         = 245,                                     // 転職イベント誰？
		talk_06_a07         = 246,                                     // 転職イベント誰？

		talk_06_b01         = 247,                                     // 転職イベント誰？
		talk_06_b02         = 248,                                     // 転職イベント誰？
		talk_06_b03         = 249,                                     // 転職イベント誰？
		talk_06_b04         = 250,                                     // 転職イベント誰？
		talk_06_b05         = 251,                                     // 転職イベント誰？
		talk_06_b06         = 252,                                     // 転職イベント誰？
		talk_06_b07         = 253,                                     // 転職イベント誰？

		talk_06_c01         = 254,                                     // 転職イベント誰？
		talk_06_c02         = 255,                                     // 転職イベント誰？
		talk_06_c03         = 256,                                     // 転職イベント誰？
		talk_06_c04         = 257,                                     // 転職イベント誰？
		talk_06_c05         = 258,                                     // 転職イベント誰？
		talk_06_c06         = 259,                                     // 転職イベント誰？
		talk_06_c07         = 260,                                     // 転職イベント誰？

		talk_07_a01         = 261,                                     // 転職イベント誰？
		talk_07_a02         = 262,                                     // 転職イベント誰？
		talk_07_a03         = 263,                                     // 転職イベント誰？
		talk_07_a04         = 264,                                     // 転職イベント誰？
		talk_07_a05         = 265,                                     // 転職イベント誰？
		talk_07_a06         = 266,                                     // 転職イベント誰？
		talk_07_a07         = 267,                                     // 転職イベント誰？

		talk_07_b01         = 268,                                     // 転職イベント誰？
		talk_07_b02         = 269,                                     // 転職イベント誰？
		talk_07_b03         = 270,                                     // 転職イベント誰？
		talk_07_b04         = 271,                                     // 転職イベント誰？
		talk_07_b05         = 272,                                     // 転職イベント誰？
		talk_07_b06         = 273,                                     // 転職イベント誰？
		talk_07_b07         = 274,                                     // 転職イベント誰？

		talk_07_c01         = 275,                                     // 転職イベント誰？
		talk_07_c02         = 276,                                     // 転職イベント誰？
		talk_07_c03         = 277,                                     // 転職イベント誰？
		talk_07_c04         = 278,                                     // 転職イベント誰？
		talk_07_c05         = 279,                                     // 転職イベント誰？
		talk_07_c06         = 280,                                     // 転職イベント誰？
		talk_07_c07         = 281,                                     // 転職イベント誰？

		talk_08_a01         = 282,                                     // 転職イベント誰？
		talk_08_a02         = 283,                                     // 転職イベント誰？
		talk_08_a03         = 284,                                     // 転職イベント誰？
		talk_08_a04         = 285,                                     // 転職イベント誰？
		talk_08_a05         = 286,                                     // 転職イベント誰？
		talk_08_a06         = 287,                                     // 転職イベント誰？
		talk_08_a07         = 288,                                     // 転職イベント誰？

		talk_08_b01         = 289,                                     // 転職イベント誰？
		talk_08_b02         = 290,                                     // 転職イベント誰？
		talk_08_b03         = 291,                                     // 転職イベント誰？
		talk_08_b04         = 292,                                     // 転職イベント誰？
		talk_08_b05         = 293,                                     // 転職イベント誰？
		talk_08_b06         = 294,                                     // 転職イベント誰？
		talk_08_b07         = 295,                                     // 転職イベント誰？

		talk_08_c01         = 296,                                     // 転職イベント誰？
		talk_08_c02         = 297,                                     // 転職イベント誰？
		talk_08_c03         = 298,                                     // 転職イベント誰？
		talk_08_c04         = 299,                                     // 転職イベント誰？
		talk_08_c05         = 300,                                     // 転職イベント誰？
		talk_08_c06         = 301,                                     // 転職イベント誰？
		talk_08_c07         = 302,                                     // 転職イベント誰？

		talk_09_a01         = 303,                                     // 転職イベント誰？
		talk_09_a02         = 304,                                     // 転職イベント誰？
		talk_09_a03         = 305,                                     // 転職イベント誰？
		talk_09_a04         = 306,                                     // 転職イベント誰？
		talk_09_a05         = 307,                                     // 転職イベント誰？
		talk_09_a06         = 308,                                     // 転職イベント誰？
		talk_09_a07         = 309,                                     // 転職イベント誰？

		talk_09_b01         = 310,                                     // 転職イベント誰？
		talk_09_b02         = 311,                                     // 転職イベント誰？
		talk_09_b03         = 312,                                     // 転職イベント誰？
		talk_09_b04         = 313,                                     // 転職イベント誰？
		talk_09_b05         = 314,                                     // 転職イベント誰？
		talk_09_b06         = 315,                                     // 転職イベント誰？
		talk_09_b07         = 316,                                     // 転職イベント誰？

		talk_09_c01         = 317,                                     // 転職イベント誰？
		talk_09_c02         = 318,                                     // 転職イベント誰？
		talk_09_c03         = 319,                                     // 転職イベント誰？
		talk_09_c04         = 320,                                     // 転職イベント誰？
		talk_09_c05         = 321,                                     // 転職イベント誰？
		talk_09_c06         = 322,                                     // 転職イベント誰？
		talk_09_c07         = 323,                                     // 転職イベント誰？

		/// <summary>
		/// talk_10_a01 is 135 + 9 × 21 = 324. A run always spans seven values, so talk_10_b01 is
		/// 331 and talk_10_c01 is 338.
		/// </summary>
		talk_10_a01         = 324,                                     // 転職イベント誰？
		talk_10_a02         = 325,                                     // 転職イベント誰？
		talk_10_a03         = 326,                                     // 転職イベント誰？
		talk_10_a04         = 327,                                     // 転職イベント誰？
		talk_10_a05         = 328,                                     // 転職イベント誰？
		talk_10_a06         = 329,                                     // 転職イベント誰？
		talk_10_a07         = 330,                                     // 転職イベント誰？

		talk_10_b01         = 331,                                     // 転職イベント誰？
		talk_10_b02         = 332,                                     // 転職イベント誰？
		talk_10_b03         = 333,                                     // 転職イベント誰？
		talk_10_b04         = 334,                                     // 転職イベント誰？
		talk_10_b05         = 335,                                     // 転職イベント誰？
		talk_10_b06         = 336,                                     // 転職イベント誰？
		talk_10_b07         = 337,                                     // 転職イベント誰？

		talk_10_c01         = 338,                                     // 転職イベント誰？
		talk_10_c02         = 339,                                     // 転職イベント誰？
		talk_10_c03         = 340,                                     // 転職イベント誰？
		talk_10_c04         = 341,                                     // 転職イベント誰？
		talk_10_c05         = 342,                                     // 転職イベント誰？
		talk_10_c06         = 343,                                     // 転職イベント誰？
		talk_10_c07         = 344,                                     // 転職イベント誰？

		talk_11_a01         = 345,                                     // 転職イベント誰？
		talk_11_a02         = 346,                                     // 転職イベント誰？
		talk_11_a03         = 347,                                     // 転職イベント誰？
		talk_11_a04         = 348,                                     // 転職イベント誰？
		talk_11_a05         = 349,                                     // 転職イベント誰？
		talk_11_a06         = 350,                                     // 転職イベント誰？
		talk_11_a07         = 351,                                     // 転職イベント誰？

		talk_11_b01         = 352,                                     // 転職イベント誰？
		talk_11_b02         = 353,                                     // 転職イベント誰？
		talk_11_b03         = 354,                                     // 転職イベント誰？
		talk_11_b04         = 355,                                     // 転職イベント誰？
		talk_11_b05         = 356,                                     // 転職イベント誰？
		talk_11_b06         = 357,                                     // 転職イベント誰？
		talk_11_b07         = 358,                                     // 転職イベント誰？

		talk_11_c01         = 359,                                     // 転職イベント誰？
		talk_11_c02         = 360,                                     // 転職イベント誰？
		talk_11_c03         = 361,                                     // 転職イベント誰？
		talk_11_c04         = 362,                                     // 転職イベント誰？
		talk_11_c05         = 363,                                     // 転職イベント誰？
		talk_11_c06         = 364,                                     // 転職イベント誰？
		talk_11_c07         = 365,                                     // 転職イベント誰？

		talk_12_a01         = 366,                                     // 転職イベント誰？
		talk_12_a02         = 367,                                     // 転職イベント誰？
		talk_12_a03         = 368,                                     // 転職イベント誰？
		talk_12_a04         = 369,                                     // 転職イベント誰？
		talk_12_a05         = 370,                                     // 転職イベント誰？
		talk_12_a06         = 371,                                     // 転職イベント誰？
		talk_12_a07         = 372,                                     // 転職イベント誰？

		talk_12_b01         = 373,                                     // 転職イベント誰？
		talk_12_b02         = 374,                                     // 転職イベント誰？
		talk_12_b03         = 375,                                     // 転職イベント誰？
		talk_12_b04         = 376,                                     // 転職イベント誰？
		talk_12_b05         = 377,                                     // 転職イベント誰？
		talk_12_b06         = 378,                                     // 転職イベント誰？
		talk_12_b07         = 379,                                     // 転職イベント誰？

		talk_12_c01         = 380,                                     // 転職イベント誰？
		talk_12_c02         = 381,                                     // 転職イベント誰？
		talk_12_c03         = 382,                                     // 転職イベント誰？
		talk_12_c04         = 383,                                     // 転職イベント誰？
		talk_12_c05         = 384,                                     // 転職イベント誰？
		talk_12_c06         = 385,                                     // 転職イベント誰？
		talk_12_c07         = 386,                                     // 転職イベント誰？

		talk_13_a01         = 387,                                     // 転職イベント誰？
		talk_13_a02         = 388,                                     // 転職イベント誰？
		talk_13_a03         = 389,                                     // 転職イベント誰？
		talk_13_a04         = 390,                                     // 転職イベント誰？
		talk_13_a05         = 391,                                     // 転職イベント誰？
		talk_13_a06         = 392,                                     // 転職イベント誰？
		talk_13_a07         = 393,                                     // 転職イベント誰？

		talk_13_b01         = 394,                                     // 転職イベント誰？
		talk_13_b02         = 395,                                     // 転職イベント誰？
		talk_13_b03         = 396,                                     // 転職イベント誰？
		talk_13_b04         = 397,                                     // 転職イベント誰？
		talk_13_b05         = 398,                                     // 転職イベント誰？
		talk_13_b06         = 399,                                     // 転職イベント誰？
		talk_13_b07         = 400,                                     // 転職イベント誰？

		talk_13_c01         = 401,                                     // 転職イベント誰？
		talk_13_c02         = 402,                                     // 転職イベント誰？
		talk_13_c03         = 403,                                     // 転職イベント誰？
		talk_13_c04         = 404,                                     // 転職イベント誰？
		talk_13_c05         = 405,                                     // 転職イベント誰？
		talk_13_c06         = 406,                                     // 転職イベント誰？
		talk_13_c07         = 407,                                     // 転職イベント誰？

		talk_14_a01         = 408,                                     // 転職イベント誰？
		talk_14_a02         = 409,                                     // 転職イベント誰？
		talk_14_a03         = 410,                                     // 転職イベント誰？
		talk_14_a04         = 411,                                     // 転職イベント誰？
		talk_14_a05         = 412,                                     // 転職イベント誰？
		talk_14_a06         = 413,                                     // 転職イベント誰？
		talk_14_a07         = 414,                                     // 転職イベント誰？

		talk_14_b01         = 415,                                     // 転職イベント誰？
		talk_14_b02         = 416,                                     // 転職イベント誰？
		talk_14_b03         = 417,                                     // 転職イベント誰？
		talk_14_b04         = 418,                                     // 転職イベント誰？
		talk_14_b05         = 419,                                     // 転職イベント誰？
		talk_14_b06         = 420,                                     // 転職イベント誰？
		talk_14_b07         = 421,                                     // 転職イベント誰？

		talk_14_c01         = 422,                                     // 転職イベント誰？
		talk_14_c02         = 423,                                     // 転職イベント誰？
		talk_14_c03         = 424,                                     // 転職イベント誰？
		talk_14_c04         = 425,                                     // 転職イベント誰？
		talk_14_c05         = 426,                                     // 転職イベント誰？
		talk_14_c06         = 427,                                     // 転職イベント誰？
		talk_14_c07         = 428,                                     // 転職イベント誰？

		talk_15_a01         = 429,                                     // 転職イベント誰？
		talk_15_a02         = 430,                                     // 転職イベント誰？
		talk_15_a03         = 431,                                     // 転職イベント誰？
		talk_15_a04         = 432,                                     // 転職イベント誰？
		talk_15_a05         = 433,                                     // 転職イベント誰？
		talk_15_a06         = 434,                                     // 転職イベント誰？
		talk_15_a07         = 435,                                     // 転職イベント誰？

		talk_15_b01         = 436,                                     // 転職イベント誰？
		talk_15_b02         = 437,                                     // 転職イベント誰？
		talk_15_b03         = 438,                                     // 転職イベント誰？
		talk_15_b04         = 439,                                     // 転職イベント誰？
		talk_15_b05         = 440,                                     // 転職イベント誰？
		talk_15_b06         = 441,                                     // 転職イベント誰？
		talk_15_b07         = 442,                                     // 転職イベント誰？

		talk_15_c01         = 443,                                     // 転職イベント誰？
		talk_15_c02         = 444,                                     // 転職イベント誰？
		talk_15_c03         = 445,                                     // 転職イベント誰？
		talk_15_c04         = 446,                                     // 転職イベント誰？
		talk_15_c05         = 447,                                     // 転職イベント誰？
		talk_15_c06         = 448,                                     // 転職イベント誰？
		talk_15_c07         = 449,                                     // 転職イベント誰？

		talk_16_a01         = 450,                                     // 転職イベント誰？
		talk_16_a02         = 451,                                     // 転職イベント誰？
		talk_16_a03         = 452,                                     // 転職イベント誰？
		talk_16_a04         = 453,                                     // 転職イベント誰？
		talk_16_a05         = 454,                                     // 転職イベント誰？
		talk_16_a06         = 455,                                     // 転職イベント誰？
		talk_16_a07         = 456,                                     // 転職イベント誰？

		talk_16_b01         = 457,                                     // 転職イベント誰？
		talk_16_b02         = 458,                                     // 転職イベント誰？
		talk_16_b03         = 459,                                     // 転職イベント誰？
		talk_16_b04         = 460,                                     // 転職イベント誰？
		talk_16_b05         = 461,                                     // 転職イベント誰？
		talk_16_b06         = 462,                                     // 転職イベント誰？
		talk_16_b07         = 463,                                     // 転職イベント誰？

		talk_16_c01         = 464,                                     // 転職イベント誰？
		talk_16_c02         = 465,                                     // 転職イベント誰？
		talk_16_c03         = 466,                                     // 転職イベント誰？
		talk_16_c04         = 467,                                     // 転職イベント誰？
		talk_16_c05         = 468,                                     // 転職イベント誰？
		talk_16_c06         = 469,                                     // 転職イベント誰？
		talk_16_c07         = 470,                                     // 転職イベント誰？

		talk_17_a01         = 471,                                     // 転職イベント誰？
		talk_17_a02         = 472,                                     // 転職イベント誰？
		talk_17_a03         = 473,                                     // 転職イベント誰？
		talk_17_a04         = 474,                                     // 転職イベント誰？
		talk_17_a05         = 475,                                     // 転職イベント誰？
		talk_17_a06         = 476,                                     // 転職イベント誰？
		talk_17_a07         = 477,                                     // 転職イベント誰？

		talk_17_b01         = 478,                                     // 転職イベント誰？
		talk_17_b02         = 479,                                     // 転職イベント誰？
		talk_17_b03         = 480,                                     // 転職イベント誰？
		talk_17_b04         = 481,                                     // 転職イベント誰？
		talk_17_b05         = 482,                                     // 転職イベント誰？
		talk_17_b06         = 483,                                     // 転職イベント誰？
		talk_17_b07         = 484,                                     // 転職イベント誰？

		talk_17_c01         = 485,                                     // 転職イベント誰？
		talk_17_c02         = 486,                                     // 転職イベント誰？
		talk_17_c03         = 487,                                     // 転職イベント誰？
		talk_17_c04         = 488,                                     // 転職イベント誰？
		talk_17_c05         = 489,                                     // 転職イベント誰？
		talk_17_c06         = 490,                                     // 転職イベント誰？
		talk_17_c07         = 491,                                     // 転職イベント誰？

		talk_18_a01         = 492,                                     // 転職イベント誰？
		talk_18_a02         = 493,                                     // 転職イベント誰？
		talk_18_a03         = 494,                                     // 転職イベント誰？
		talk_18_a04         = 495,                                     // 転職イベント誰？
		talk_18_a05         = 496,                                     // 転職イベント誰？
		talk_18_a06         = 497,                                     // 転職イベント誰？
		talk_18_a07         = 498,                                     // 転職イベント誰？

		talk_18_b01         = 499,                                     // 転職イベント誰？
		talk_18_b02         = 500,                                     // 転職イベント誰？
		talk_18_b03         = 501,                                     // 転職イベント誰？
		talk_18_b04         = 502,                                     // 転職イベント誰？
		talk_18_b05         = 503,                                     // 転職イベント誰？
		talk_18_b06         = 504,                                     // 転職イベント誰？
		talk_18_b07         = 505,                                     // 転職イベント誰？

		talk_18_c01         = 506,                                     // 転職イベント誰？
		talk_18_c02         = 507,                                     // 転職イベント誰？
		talk_18_c03         = 508,                                     // 転職イベント誰？
		talk_18_c04         = 509,                                     // 転職イベント誰？
		talk_18_c05         = 510,                                     // 転職イベント誰？
		talk_18_c06         = 511,                                     // 転職イベント誰？
		talk_18_c07         = 512,                                     // 転職イベント誰？

		talk_19_a01         = 513,                                     // 転職イベント誰？
		talk_19_a02         = 514,                                     // 転職イベント誰？
		talk_19_a03         = 515,                                     // 転職イベント誰？
		talk_19_a04         = 516,                                     // 転職イベント誰？
		talk_19_a05         = 517,                                     // 転職イベント誰？
		talk_19_a06         = 518,                                     // 転職イベント誰？
		talk_19_a07         = 519,                                     // 転職イベント誰？

		talk_19_b01         = 520,                                     // 転職イベント誰？
		talk_19_b02         = 521,                                     // 転職イベント誰？
		talk_19_b03         = 522,                                     // 転職イベント誰？
		talk_19_b04         = 523,                                     // 転職イベント誰？
		talk_19_b05         = 524,                                     // 転職イベント誰？
		talk_19_b06         = 525,                                     // 転職イベント誰？
		talk_19_b07         = 526,                                     // 転職イベント誰？

		talk_19_c01         = 527,                                     // 転職イベント誰？
		talk_19_c02         = 528,                                     // 転職イベント誰？
		talk_19_c03         = 529,                                     // 転職イベント誰？
		talk_19_c04         = 530,                                     // 転職イベント誰？
		talk_19_c05         = 531,                                     // 転職イベント誰？
		talk_19_c06         = 532,                                     // 転職イベント誰？
		talk_19_c07         = 533,                                     // 転職イベント誰？

		/// <summary>
		/// Set 20 starts at 135 + 19 × 21 = 534, the value of talk_20_a01, and ends at talk_20_c07
		/// = 534 + 20 = 554.
		/// </summary>
		talk_20_a01         = 534,                                     // 転職イベント誰？
		talk_20_a02         = 535,                                     // 転職イベント誰？
		talk_20_a03         = 536,                                     // 転職イベント誰？
		talk_20_a04         = 537,                                     // 転職イベント誰？
		talk_20_a05         = 538,                                     // 転職イベント誰？
		talk_20_a06         = 539,                                     // 転職イベント誰？
		talk_20_a07         = 540,                                     // 転職イベント誰？

		talk_20_b01         = 541,                                     // 転職イベント誰？
		talk_20_b02         = 542,                                     // 転職イベント誰？
		talk_20_b03         = 543,                                     // 転職イベント誰？
		talk_20_b04         = 544,                                     // 転職イベント誰？
		talk_20_b05         = 545,                                     // 転職イベント誰？
		talk_20_b06         = 546,                                     // 転職イベント誰？
		talk_20_b07         = 547,                                     // 転職イベント誰？

		talk_20_c01         = 548,                                     // 転職イベント誰？
		talk_20_c02         = 549,                                     // 転職イベント誰？
		talk_20_c03         = 550,                                     // 転職イベント誰？
		talk_20_c04         = 551,                                     // 転職イベント誰？
		talk_20_c05         = 552,                                     // 転職イベント誰？
		talk_20_c06         = 553,                                     // 転職イベント誰？
		talk_20_c07         = 554,                                     // 転職イベント誰？

		talk_21_a01         = 555,                                     // 転職イベント誰？
		talk_21_a02         = 556,                                     // 転職イベント誰？
		talk_21_a03         = 557,                                     // 転職イベント誰？
		talk_21_a04         = 558,                                     // 転職イベント誰？
		talk_21_a05         = 559,                                     // 転職イベント誰？
		talk_21_a06         = 560,                                     // 転職イベント誰？
		talk_21_a07         = 561,                                     // 転職イベント誰？

		talk_21_b01         = 562,                                     // 転職イベント誰？
		talk_21_b02         = 563,                                     // 転職イベント誰？
		talk_21_b03         = 564,                                     // 転職イベント誰？
		talk_21_b04         = 565,                                     // 転職イベント誰？
		talk_21_b05         = 566,                                     // 転職イベント誰？
		talk_21_b06         = 567,                                     // 転職イベント誰？
		talk_21_b07         = 568,                                     // 転職イベント誰？

		talk_21_c01         = 569,                                     // 転職イベント誰？
		talk_21_c02         = 570,                                     // 転職イベント誰？
		talk_21_c03         = 571,                                     // 転職イベント誰？
		talk_21_c04         = 572,                                     // 転職イベント誰？
		talk_21_c05         = 573,                                     // 転職イベント誰？
		talk_21_c06         = 574,                                     // 転職イベント誰？
		talk_21_c07         = 575,                                     // 転職イベント誰？

		talk_22_a01         = 576,                                     // 転職イベント誰？
		talk_22_a02         = 577,                                     // 転職イベント誰？
		talk_22_a03         = 578,                                     // 転職イベント誰？
		talk_22_a04         = 579,                                     // 転職イベント誰？
		talk_22_a05         = 580,                                     // 転職イベント誰？
		talk_22_a06         = 581,                                     // 転職イベント誰？
		talk_22_a07         = 582,                                     // 転職イベント誰？

		talk_22_b01         = 583,                                     // 転職イベント誰？
		talk_22_b02         = 584,                                     // 転職イベント誰？
		talk_22_b03         = 585,                                     // 転職イベント誰？
		talk_22_b04         = 586,                                     // 転職イベント誰？
		talk_22_b05         = 587,                                     // 転職イベント誰？
		talk_22_b06         = 588,                                     // 転職イベント誰？
		talk_22_b07         = 589,                                     // 転職イベント誰？

		talk_22_c01         = 590,                                     // 転職イベント誰？
		talk_22_c02         = 591,                                     // 転職イベント誰？
		talk_22_c03         = 592,                                     // 転職イベント誰？
		talk_22_c04         = 593,                                     // 転職イベント誰？
		talk_22_c05         = 594,                                     // 転職イベント誰？
		talk_22_c06         = 595,                                     // 転職イベント誰？
		talk_22_c07         = 596,                                     // 転職イベント誰？

		talk_23_a01         = 597,                                     // 転職イベント誰？
		talk_23_a02         = 598,                                     // 転職イベント誰？
		talk_23_a03         = 599,                                     // 転職イベント誰？
		talk_23_a04         = 600,                                     // 転職イベント誰？
		talk_23_a05         = 601,                                     // 転職イベント誰？
		talk_23_a06         = 602,                                     // 転職イベント誰？
		talk_23_a07         = 603,                                     // 転職イベント誰？

		talk_23_b01         = 604,                                     // 転職イベント誰？
		talk_23_b02         = 605,                                     // 転職イベント誰？
		talk_23_b03         = 606,                                     // 転職イベント誰？
		talk_23_b04         = 607,                                     // 転職イベント誰？
		talk_23_b05         = 608,                                     // 転職イベント誰？
		talk_23_b06         = 609,                                     // 転職イベント誰？
		talk_23_b07         = 610,                                     // 転職イベント誰？

		talk_23_c01         = 611,                                     // 転職イベント誰？
		talk_23_c02         = 612,                                     // 転職イベント誰？
		talk_23_c03         = 613,                                     // 転職イベント誰？
		talk_23_c04         = 614,                                     // 転職イベント誰？
		talk_23_c05         = 615,                                     // 転職イベント誰？
		talk_23_c06         = 616,                                     // 転職イベント誰？
		talk_23_c07         = 617,                                     // 転職イベント誰？

		talk_24_a01         = 618,                                     // 転職イベント誰？
		talk_24_a02         = 619,                                     // 転職イベント誰？
		talk_24_a03         = 620,                                     // 転職イベント誰？
		talk_24_a04         = 621,                                     // 転職イベント誰？
		talk_24_a05         = 622,                                     // 転職イベント誰？
		talk_24_a06         = 623,                                     // 転職イベント誰？
		talk_24_a07         = 624,                                     // 転職イベント誰？

		talk_24_b01         = 625,                                     // 転職イベント誰？
		talk_24_b02         = 626,                                     // 転職イベント誰？
		talk_24_b03         = 627,                                     // 転職イベント誰？
		talk_24_b04         = 628,                                     // 転職イベント誰？
		talk_24_b05         = 629,                                     // 転職イベント誰？
		talk_24_b06         = 630,                                     // 転職イベント誰？
		talk_24_b07         = 631,                                     // 転職イベント誰？

		talk_24_c01         = 632,                                     // 転職イベント誰？
		talk_24_c02         = 633,                                     // 転職イベント誰？
		talk_24_c03         = 634,                                     // 転職イベント誰？
		talk_24_c04         = 635,                                     // 転職イベント誰？
		talk_24_c05         = 636,                                     // 転職イベント誰？
		talk_24_c06         = 637,                                     // 転職イベント誰？
		talk_24_c07         = 638,                                     // 転職イベント誰？

		talk_25_a01         = 639,                                     // 転職イベント誰？
		talk_25_a02         = 640,                                     // 転職イベント誰？
		talk_25_a03         = 641,                                     // 転職イベント誰？
		talk_25_a04         = 642,                                     // 転職イベント誰？
		talk_25_a05         = 643,                                     // 転職イベント誰？
		talk_25_a06         = 644,                                     // 転職イベント誰？
		talk_25_a07         = 645,                                     // 転職イベント誰？

		talk_25_b01         = 646,                                     // 転職イベント誰？
		talk_25_b02         = 647,                                     // 転職イベント誰？
		talk_25_b03         = 648,                                     // 転職イベント誰？
		talk_25_b04         = 649,                                     // 転職イベント誰？
		talk_25_b05         = 650,                                     // 転職イベント誰？
		talk_25_b06         = 651,                                     // 転職イベント誰？
		talk_25_b07         = 652,                                     // 転職イベント誰？

		talk_25_c01         = 653,                                     // 転職イベント誰？
		talk_25_c02         = 654,                                     // 転職イベント誰？
		talk_25_c03         = 655,                                     // 転職イベント誰？
		talk_25_c04         = 656,                                     // 転職イベント誰？
		talk_25_c05         = 657,                                     // 転職イベント誰？
		talk_25_c06         = 658,                                     // 転職イベント誰？
		talk_25_c07         = 659,                                     // 転職イベント誰？

		talk_26_a01         = 660,                                     // 転職イベント誰？
		talk_26_a02         = 661,                                     // 転職イベント誰？
		talk_26_a03         = 662,                                     // 転職イベント誰？
		talk_26_a04         = 663,                                     // 転職イベント誰？
		talk_26_a05         = 664,                                     // 転職イベント誰？
		talk_26_a06         = 665,                                     // 転職イベント誰？
		talk_26_a07         = 666,                                     // 転職イベント誰？

		talk_26_b01         = 667,                                     // 転職イベント誰？
		talk_26_b02         = 668,                                     // 転職イベント誰？
		talk_26_b03         = 669,                                     // 転職イベント誰？
		talk_26_b04         = 670,                                     // 転職イベント誰？
		talk_26_b05         = 671,                                     // 転職イベント誰？
		talk_26_b06         = 672,                                     // 転職イベント誰？
		talk_26_b07         = 673,                                     // 転職イベント誰？

		talk_26_c01         = 674,                                     // 転職イベント誰？
		talk_26_c02         = 675,                                     // 転職イベント誰？
		talk_26_c03         = 676,                                     // 転職イベント誰？
		talk_26_c04         = 677,                                     // 転職イベント誰？
		talk_26_c05         = 678,                                     // 転職イベント誰？
		talk_26_c06         = 679,                                     // 転職イベント誰？
		talk_26_c07         = 680,                                     // 転職イベント誰？

		talk_27_a01         = 681,                                     // 転職イベント誰？
		talk_27_a02         = 682,                                     // 転職イベント誰？
		talk_27_a03         = 683,                                     // 転職イベント誰？
		talk_27_a04         = 684,                                     // 転職イベント誰？
		talk_27_a05         = 685,                                     // 転職イベント誰？
		talk_27_a06         = 686,                                     // 転職イベント誰？
		talk_27_a07         = 687,                                     // 転職イベント誰？

		talk_27_b01         = 688,                                     // 転職イベント誰？
		talk_27_b02         = 689,                                     // 転職イベント誰？
		talk_27_b03         = 690,                                     // 転職イベント誰？
		talk_27_b04         = 691,                                     // 転職イベント誰？
		talk_27_b05         = 692,                                     // 転職イベント誰？
		talk_27_b06         = 693,                                     // 転職イベント誰？
		talk_27_b07         = 694,                                     // 転職イベント誰？

		talk_27_c01         = 695,                                     // 転職イベント誰？
		talk_27_c02         = 696,                                     // 転職イベント誰？
		talk_27_c03         = 697,                                     // 転職イベント誰？
		talk_27_c04         = 698,                                     // 転職イベント誰？
		talk_27_c05         = 699,                                     // 転職イベント誰？
		talk_27_c06         = 700,                                     // 転職イベント誰？
		talk_27_c07         = 701,                                     // 転職イベント誰？

		talk_28_a01         = 702,                                     // 転職イベント誰？
		talk_28_a02         = 703,                                     // 転職イベント誰？
		talk_28_a03         = 704,                                     // 転職イベント誰？
		talk_28_a04         = 705,                                     // 転職イベント誰？
		talk_28_a05         = 706,                                     // 転職イベント誰？
		talk_28_a06         = 707,                                     // 転職イベント誰？
		talk_28_a07         = 708,                                     // 転職イベント誰？

		talk_28_b01         = 709,                                     // 転職イベント誰？
		talk_28_b02         = 710,                                     // 転職イベント誰？
		talk_28_b03         = 711,                                     // 転職イベント誰？
		talk_28_b04         = 712,                                     // 転職イベント誰？
		talk_28_b05         = 713,                                     // 転職イベント誰？
		talk_28_b06         = 714,                                     // 転職イベント誰？
		talk_28_b07         = 715,                                     // 転職イベント誰？

		talk_28_c01         = 716,                                     // 転職イベント誰？
		talk_28_c02         = 717,                                     // 転職イベント誰？
		talk_28_c03         = 718,                                     // 転職イベント誰？
		talk_28_c04         = 719,                                     // 転職イベント誰？
		talk_28_c05         = 720,                                     // 転職イベント誰？
		talk_28_c06         = 721,                                     // 転職イベント誰？
		talk_28_c07         = 722,                                     // 転職イベント誰？

		talk_29_a01         = 723,                                     // 転職イベント誰？
		talk_29_a02         = 724,                                     // 転職イベント誰？
		talk_29_a03         = 725,                                     // 転職イベント誰？
		talk_29_a04         = 726,                                     // 転職イベント誰？
		talk_29_a05         = 727,                                     // 転職イベント誰？
		talk_29_a06         = 728,                                     // 転職イベント誰？
		talk_29_a07         = 729,                                     // 転職イベント誰？

		talk_29_b01         = 730,                                     // 転職イベント誰？
		talk_29_b02         = 731,                                     // 転職イベント誰？
		talk_29_b03         = 732,                                     // 転職イベント誰？
		talk_29_b04         = 733,                                     // 転職イベント誰？
		talk_29_b05         = 734,                                     // 転職イベント誰？
		talk_29_b06         = 735,                                     // 転職イベント誰？
		talk_29_b07         = 736,                                     // 転職イベント誰？

		talk_29_c01         = 737,                                     // 転職イベント誰？
		talk_29_c02         = 738,                                     // 転職イベント誰？
		talk_29_c03         = 739,                                     // 転職イベント誰？
		talk_29_c04         = 740,                                     // 転職イベント誰？
		talk_29_c05         = 741,                                     // 転職イベント誰？
		talk_29_c06         = 742,                                     // 転職イベント誰？
		talk_29_c07         = 743,                                     // 転職イベント誰？

		/// <summary>
		/// talk_30_a01 is 135 + 29 × 21 = 744. Any set added after talk_35 pushes MAX and every
		/// PDLC value upward by 21 per added set.
		/// </summary>
		talk_30_a01         = 744,                                     // 転職イベント誰？
		talk_30_a02         = 745,                                     // 転職イベント誰？
		talk_30_a03         = 746,                                     // 転職イベント誰？
		talk_30_a04         = 747,                                     // 転職イベント誰？
		talk_30_a05         = 748,                                     // 転職イベント誰？
		talk_30_a06         = 749,                                     // 転職イベント誰？
		talk_30_a07         = 750,                                     // 転職イベント誰？

		talk_30_b01         = 751,                                     // 転職イベント誰？
		talk_30_b02         = 752,                                     // 転職イベント誰？
		talk_30_b03         = 753,                                     // 転職イベント誰？
		talk_30_b04         = 754,                                     // 転職イベント誰？
		talk_30_b05         = 755,                                     // 転職イベント誰？
		talk_30_b06         = 756,                                     // 転職イベント誰？
		talk_30_b07         = 757,                                     // 転職イベント誰？

		talk_30_c01         = 758,                                     // 転職イベント誰？
		talk_30_c02         = 759,                                     // 転職イベント誰？
		talk_30_c03         = 760,                                     // 転職イベント誰？
		talk_30_c04         = 761,                                     // 転職イベント誰？
		talk_30_c05         = 762,                                     // 転職イベント誰？
		talk_30_c06         = 763,                                     // 転職イベント誰？
		talk_30_c07         = 764,                                     // 転職イベント誰？

		talk_31_a01         = 765,                                     // 転職イベント誰？
		talk_31_a02         = 766,                                     // 転職イベント誰？
		talk_31_a03         = 767,                                     // 転職イベント誰？
		talk_31_a04         = 768,                                     // 転職イベント誰？
		talk_31_a05         = 769,                                     // 転職イベント誰？
		talk_31_a06         = 770,                                     // 転職イベント誰？
		talk_31_a07         = 771,                                     // 転職イベント誰？

		talk_31_b01         = 772,                                     // 転職イベント誰？
		talk_31_b02         = 773,                                     // 転職イベント誰？
		talk_31_b03         = 774,                                     // 転職イベント誰？
		talk_31_b04         = 775,                                     // 転職イベント誰？
		talk_31_b05         = 776,                                     // 転職イベント誰？
		talk_31_b06         = 777,                                     // 転職イベント誰？
		talk_31_b07         = 778,                                     // 転職イベント誰？

		talk_31_c01         = 779,                                     // 転職イベント誰？
		talk_31_c02         = 780,                                     // 転職イベント誰？
		talk_31_c03         = 781,                                     // 転職イベント誰？
		talk_31_c04         = 782,                                     // 転職イベント誰？
		talk_31_c05         = 783,                                     // 転職イベント誰？
		talk_31_c06         = 784,                                     // 転職イベント誰？
		talk_31_c07         = 785,                                     // 転職イベント誰？

		talk_32_a01         = 786,                                     // 転職イベント誰？
		talk_32_a02         = 787,                                     // 転職イベント誰？
		talk_32_a03         = 788,                                     // 転職イベント誰？
		talk_32_a04         = 789,                                     // 転職イベント誰？
		talk_32_a05         = 790,                                     // 転職イベント誰？
		talk_32_a06         = 791,                                     // 転職イベント誰？
		talk_32_a07         = 792,                                     // 転職イベント誰？

		talk_32_b01         = 793,                                     // 転職イベント誰？
		talk_32_b02         = 794,                                     // 転職イベント誰？
		talk_32_b03         = 795,                                     // 転職イベント誰？
		talk_32_b04         = 796,                                     // 転職イベント誰？
		talk_32_b05         = 797,                                     // 転職イベント誰？
		talk_32_b06         = 798,                                     // 転職イベント誰？
		talk_32_b07         = 799,                                     // 転職イベント誰？

		talk_32_c01         = 800,                                     // 転職イベント誰？
		talk_32_c02         = 801,                                     // 転職イベント誰？
		talk_32_c03         = 802,                                     // 転職イベント誰？
		talk_32_c04         = 803,                                     // 転職イベント誰？
		talk_32_c05         = 804,                                     // 転職イベント誰？
		talk_32_c06         = 805,                                     // 転職イベント誰？
		talk_32_c07         = 806,                                     // 転職イベント誰？

		talk_33_a01         = 807,                                     // 転職イベント誰？
		talk_33_a02         = 808,                                     // 転職イベント誰？
		talk_33_a03         = 809,                                     // 転職イベント誰？
		talk_33_a04         = 810,                                     // 転職イベント誰？
		talk_33_a05         = 811,                                     // 転職イベント誰？
		talk_33_a06         = 812,                                     // 転職イベント誰？
		talk_33_a07         = 813,                                     // 転職イベント誰？

		talk_33_b01         = 814,                                     // 転職イベント誰？
		talk_33_b02         = 815,                                     // 転職イベント誰？
		talk_33_b03         = 816,                                     // 転職イベント誰？
		talk_33_b04         = 817,                                     // 転職イベント誰？
		talk_33_b05         = 818,                                     // 転職イベント誰？
		talk_33_b06         = 819,                                     // 転職イベント誰？
		talk_33_b07         = 820,                                     // 転職イベント誰？

		talk_33_c01         = 821,                                     // 転職イベント誰？
		talk_33_c02         = 822,                                     // 転職イベント誰？
		talk_33_c03         = 823,                                     // 転職イベント誰？
		talk_33_c04         = 824,                                     // 転職イベント誰？
		talk_33_c05         = 825,                                     // 転職イベント誰？
		talk_33_c06         = 826,                                     // 転職イベント誰？
		talk_33_c07         = 827,                                     // 転職イベント誰？

		talk_34_a01         = 828,                                     // 転職イベント誰？
		talk_34_a02         = 829,                                     // 転職イベント誰？
		talk_34_a03         = 830,                                     // 転職イベント誰？
		talk_34_a04         = 831,                                     // 転職イベント誰？
		talk_34_a05         = 832,                                     // 転職イベント誰？
		talk_34_a06         = 833,                                     // 転職イベント誰？
		talk_34_a07         = 834,                                     // 転職イベント誰？

		talk_34_b01         = 835,                                     // 転職イベント誰？
		talk_34_b02         = 836,                                     // 転職イベント誰？
		talk_34_b03         = 837,                                     // 転職イベント誰？
		talk_34_b04         = 838,                                     // 転職イベント誰？
		talk_34_b05         = 839,                                     // 転職イベント誰？
		talk_34_b06         = 840,                                     // 転職イベント誰？
		talk_34_b07         = 841,                                     // 転職イベント誰？

		talk_34_c01         = 842,                                     // 転職イベント誰？
		talk_34_c02         = 843,                                     // 転職イベント誰？
		talk_34_c03         = 844,                                     // 転職イベント誰？
		talk_34_c04         = 845,                                     // 転職イベント誰？
		talk_34_c05         = 846,                                     // 転職イベント誰？
		talk_34_c06         = 847,                                     // 転職イベント誰？
		talk_34_c07         = 848,                                     // 転職イベント誰？

		/// <summary>
		/// talk_35 is the last full set: its a01 is 135 + 34 × 21 = 849 and its c07 is 869, the end
		/// of the regular 21-line pattern.
		/// </summary>
		talk_35_a01         = 849,                                     // 転職イベント誰？
		talk_35_a02         = 850,                                     // 転職イベント誰？
		talk_35_a03         = 851,                                     // 転職イベント誰？
		talk_35_a04         = 852,                                     // 転職イベント誰？
		talk_35_a05         = 853,                                     // 転職イベント誰？
		talk_35_a06         = 854,                                     // 転職イベント誰？
		talk_35_a07         = 855,                                     // 転職イベント誰？

		talk_35_b01         = 856,                                     // 転職イベント誰？
		talk_35_b02         = 857,                                     // 転職イベント誰？
		talk_35_b03         = 858,                                     // 転職イベント誰？
		talk_35_b04         = 859,                                     // 転職イベント誰？
		talk_35_b05         = 860,                                     // 転職イベント誰？
		talk_35_b06         = 861,                                     // 転職イベント誰？
		talk_35_b07         = 862,                                     // 転職イベント誰？

		talk_35_c01         = 863,                                     // 転職イベント誰？
		talk_35_c02         = 864,                                     // 転職イベント誰？
		talk_35_c03         = 865,                                     // 転職イベント誰？
		talk_35_c04         = 866,                                     // 転職イベント誰？
		talk_35_c05         = 867,                                     // 転職イベント誰？
		talk_35_c06         = 868,                                     // 転職イベント誰？
		talk_35_c07         = 869,                                     // 転職イベント誰？

		/// <summary>
		/// talk_40 breaks the pattern: it has only a c run, with eight lines, c01 to c08, at 870 to
		/// 877, and no sets numbered 36 to 39 appear. The set formula would give talk_40_c01 = 135
		/// + 39 × 21 + 14 = 968, which is not its value, so the formula must not be used for this
		/// set.
		/// </summary>
		talk_40_c01         = 870,                                     // 転職イベント誰？
		talk_40_c02         = 871,                                     // 転職イベント誰？
		talk_40_c03         = 872,                                     // 転職イベント誰？
		talk_40_c04         = 873,                                     // 転職イベント誰？
		talk_40_c05         = 874,                                     // 転職イベント誰？
		talk_40_c06         = 875,                                     // 転職イベント誰？
		talk_40_c07         = 876,                                     // 転職イベント誰？
		talk_40_c08         = 877,                                     // 転職イベント誰？

		/// <summary>
		/// MAX is not a message. 878 equals the count of members before it, since they run from 0
		/// to 877. eMessage starts from this value, so adding or removing any member of this enum
		/// moves MAX and every PDLC value with it, and the PDLC lines in both message files must
		/// move by the same amount.
		/// </summary>
		MAX                 = 878,
	};

	/// <summary>
	/// The PDLC shop keeper's lines. MENU_SHOP_L has none, so they follow its last line: each
	/// message file needs these eight lines after MAX.
	/// </summary>
	public enum eMessage
	{
		/// <summary>
		/// PDLC_0000 takes 878, and each later member adds one by C# enum rules, so PDLC_0007 is
		/// 885. Reading PDLC_0007 through GetMessage therefore needs at least 886 entries after the
		/// split, counting from entry 0.
		/// </summary>
		PDLC_0000 = MENU_SHOP_L.MAX,
		PDLC_0001,
		PDLC_0002,
		PDLC_0003,
		PDLC_0004,
		PDLC_0005,
		PDLC_0006,
		/// <summary>
		/// No member follows PDLC_0007, so 885 is the highest index that either enum names.
		/// GetMessage itself takes any int and does not check it against these enums.
		/// </summary>
		PDLC_0007,
	}

	// コンストラクタ
	public MENU_SHOP_()
	{
	}

	/// <summary>
	/// Returns entry num of the message file, counting from 0, with escape sequences rewritten. The
	/// first call, and the first call after Destroy, loads the file; later calls reuse it. A num
	/// below 0, or at or past the entry count, makes the array access throw
	/// IndexOutOfRangeException, since nothing checks the range. Example: GetMessage(165) returns
	/// entry 165, the one named talk_02_b03.
	/// </summary>
	public static string GetMessage( int num )
	{
		string msg;

		// Loading happens only while texts is null, so the language file is fixed at the first
		// call. A change to Global.LanguageType afterwards has no effect on which file is read
		// until Destroy clears the field.
		if( texts == null )
		{
			texts = new TextAsset();

			// Only JA selects the Japanese file; every other language value, not just EN, falls
			// through to the English file. Resources.Load takes the path without a file extension,
			// relative to a Resources folder. If nothing is found it returns null, the as cast
			// keeps that null, and texts.text below then throws NullReferenceException. Because
			// texts then stays null, the next call tries the load again.
			if( Global.LanguageType == Global.eLanguageType.JA )
			{
				texts = Resources.Load("Language/JA/message/menu_shop_J") as TextAsset;
			}
			else
            {
                // The English path differs from the Japanese one in its folder and in the final
                // letter of the file name. Both files must hold the same entries in the same
                // order, since the enums give one index for both.
                texts = Resources.Load("Language/EN/message/menu_shop_E") as TextAsset;
			}
		}

		// The whole cached text is split again on every call and only one entry is kept, so each
		// call costs time in proportion to the file's size. Splitting is on '\n' alone: with CR LF
		// line ends each entry keeps its trailing carriage return, and a newline at the very end
		// adds one empty final entry. An empty file still splits into one empty entry. Backslash-n
		// sequences in the file are still two characters here, so they never split an entry.
		string[] loadMsg = texts.text.Split('\n');

		// 改行と制御文字の処理
		msg = loadMsg[ num ].Replace("\\xff","ÿ");
		// Each Replace swaps a four-character escape written in the file, a backslash, x and two
		// hex digits, for the single character with that code, as the literal pairs in these calls
		// show. Replace returns a new string, which is why each result is assigned back to msg.
		// None of the replacement characters is a backslash, so one replacement cannot create the
		// escape another one looks for, and their order among themselves does not change the
		// result.
		msg = msg.Replace("\\xd2","Ò");
		msg = msg.Replace("\\xd1","Ñ");
		msg = msg.Replace("\\xd0","Ð");
		// An entry written as \x22Hi\x22 comes out of this line as "Hi", with real double quote
		// marks.
		msg = msg.Replace("\\x22","\"");
		// The next two rewrites run only when the language is exactly EN, and they test the
		// setting at call time, not the setting used when the file was loaded. A language that is
		// neither JA nor EN reads the English file but skips these two rewrites, and Japanese text
		// keeps its -- and $ characters as written.
		if( Global.LanguageType == Global.eLanguageType.EN )
		{
			// Every pair of hyphens becomes one ― character, scanning left to right without
			// overlap, so three hyphens give ― followed by one hyphen, and four give two ―
			// characters.
			msg = msg.Replace("--","―");
			// Every $ becomes ¥. For example, an English entry reading Cost: $100--$50 leaves this
			// block as Cost: ¥100―¥50. The two rewrites touch different characters and produce
			// neither hyphens nor dollar signs, so swapping these two lines would give the same
			// text.
			msg = msg.Replace("$","¥");
		}

		// The newline rewrite runs last and after the split above, so a backslash-n in the file
		// becomes a real line break inside this one message instead of starting another entry.
		// Example: an entry written as Item used.\nHP up comes back as two lines, Item used. and
		// HP up.
		return msg.Replace("\\n","\n");
	}


	/**
	 * 破棄
	 */ 
	public static void Destroy()
	{
		// Dropping the reference is all Destroy does; nothing is unloaded explicitly here. After
		// it runs, the next GetMessage call loads a file again and picks Japanese or English from
		// the language setting at that time, so calling it after Global.LanguageType changes lets
		// the next message come from the newly chosen file.
		if( texts != null ) {
			texts = null;
		}
	}
}
