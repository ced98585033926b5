/// <summary>
/// ---FLASHﾌｧｲﾙ名のみです---
/// 
/// アニメーションのフラッシュファイル名
/// 漫画のフラッシュファイル名
/// 
/// ここだけ、接頭辞を省略してます。
/// </summary>

/// <summary>
/// フラッシュデータ
/// 下のStaticListの順番どおりに定義してないと、本当に地獄のデバッグが待っているので注意してね。
/// </summary>
public class FlashDef {

	// Flashに渡す変動BGM定義．FDS
	/// <summary>
	/// FDSのBGMの番号
	/// </summary>
	public class FdsBGM {

		/// <summary>
		/// FDSの名前
		/// </summary>
		public string FlashFile;

		/// <summary>
		/// 再生させるBGM
		/// NOSET	BGMは鳴らさない。（ＳＥ扱い）
		/// SKIP	ウェイトも必要ないとき。
		/// </summary>
		public int bgm;

		/// <summary>
		/// Flag copied from the constructor's third argument, with no default. In the tables below,
		/// every catch entry passes false and every entry whose file name ends in "_end" passes
		/// true; the rest vary from file to file.
		/// </summary>
		public bool hasEng;
		
		/// <summary>
		/// ストリームでBGMが演出上かかるかどうか。
		/// </summary>
		public bool isStream;

		/// <summary>
		/// 
		/// Flash用BGMコンストラクタ
		/// 
		/// @param bgm	再生させるBGM	 NOSET=BGMは鳴らさない。（ＳＥ扱い）
		/// 				 SKIP=ウェイトも必要ないとき。
		/// 
		/// </summary>
		public FdsBGM(string inFlashFile, int inBgm, bool inHasEng, bool inIsStream = true) 
		{
			// The constructor stores all four arguments as given, with no checks, so a null or
			// repeated file name is kept unchanged. Only the "op" entries (OpeningFlash and
			// e_01_04) and staff_list pass false for inIsStream; every other entry passes true
			// explicitly, so the default value is never what sets the flag here.
			FlashFile = inFlashFile;

			// Each entry in the static tables of this class passes NOSET here, so bgm is -1
			// throughout the shown data. SKIP is declared below but no entry uses it.
			bgm = inBgm;

			// Stored separately from isStream, so one file can carry any mix of the two flags. For
			// example, "op" is true/false and "catchE1" is false/true.
			hasEng = inHasEng;

			// Fields stay public and writable after construction. A write through any array
			// element changes that entry for every reader, because each static array holds shared
			// instances.
			isStream = inIsStream;
		}

	}; // class FdsBGM

	// 変動BGM定義．定数他
	public const int NOSET = -1;			// この時のBGMは何も鳴らさない。
	/// <summary>
	/// Both sentinels are negative. Code that reads bgm can tell them apart from each other by
	/// value (-1 against -2) and from any zero or positive number.
	/// </summary>
	public const int SKIP = -2;			// この時のBGMはBGM再生上オフにされる。

	/// <summary>
	/// The constructor does nothing. Every table and constant here is static, so callers read them
	/// as FlashDef.X without creating an instance.
	/// </summary>
	public FlashDef() {
	}


	//// データ作成

	// △オープニング(使いまわし)
	public static readonly FdsBGM[] OpeningFlash = {
		new FdsBGM ("op", NOSET, true, false)
	};
	// ハンドタイマー1st
	public static readonly FdsBGM[] catchE1 = {
		new FdsBGM ("catchE1", NOSET, false, true)
	};

	
	// 渋谷にいるネク
	public static readonly FdsBGM[] e_01_01 = {
		new FdsBGM ("e_01_01", NOSET, true, true),
		new FdsBGM ("e_01_02a", NOSET, false, true),
		new FdsBGM ("e_01_02b", NOSET, false, true),
		new FdsBGM ("e_01_02c", NOSET, false, true)
	};
	
	// ハンドタイマー2nd
	public static readonly FdsBGM[] e_01_03 = {
		new FdsBGM ("e_01_03", NOSET, true, true)
	};
	
	// △オープニング(使いまわし)
	public static readonly FdsBGM[] e_01_04 = {
		new FdsBGM ("op", NOSET, true, false)
	};
	
	// 参加者の消滅
	public static readonly FdsBGM[] e_01_05 = {
		new FdsBGM ("e_01_05", NOSET, false, true)
	};
	
	// シキと契約
	public static readonly FdsBGM[] e_01_06 = {
		new FdsBGM ("e_01_06", NOSET, false, true)
	};
	
	// 「死神のゲーム」
	public static readonly FdsBGM[] e_01_end = {
		new FdsBGM ("e_01_end", NOSET, true, true)
	};
	
	// シキ編２キャッチ
	public static readonly FdsBGM[] catchE2 = {
		new FdsBGM ("catchE2", NOSET, false, true)
	};
	
	// 私を殺さないで＋「私を殺さないで」
	public static readonly FdsBGM[] e_02_end = {
		new FdsBGM ("e_02_01", NOSET, true, true),
		new FdsBGM ("e_03_01", NOSET, false, true),
		new FdsBGM ("e_02_end", NOSET, true, true)
	};
	
	// シキ編3のキャッチ
	public static readonly FdsBGM[] catchE3 = {
		new FdsBGM ("catchE3", NOSET, false, true)
	};
	
	// 首を絞められるシキ
	public static readonly FdsBGM[] e_03_01 = {
		new FdsBGM ("e_03_01", NOSET, false, true)
	};
	
	// ビイトとライムの活躍
	public static readonly FdsBGM[] e_03_02 = {
		new FdsBGM ("e_03_02", NOSET, false, true)
	};
	
	// 「信頼できる人」
	public static readonly FdsBGM[] e_03_end = {
		new FdsBGM ("e_03_end", NOSET, true, true)
	};
	
	// シキ編題4のキャッチ
	public static readonly FdsBGM[] catchE4 = {
		new FdsBGM ("catchE4", NOSET, false, true)
	};
	
	// ライム死亡
	public static readonly FdsBGM[] e_04_01 = {
		new FdsBGM ("e_04_01", NOSET, false, true)
	};
	
	// 「消滅」
	public static readonly FdsBGM[] e_04_end = {
		new FdsBGM ("e_04_end", NOSET, true, true)
	};
	
	// シキ編Ⅴのキャッチ
	public static readonly FdsBGM[] catchE5 = {
		new FdsBGM ("catchE5", NOSET, false, true)
	};
	
	// 「空虚な都市伝説」
	public static readonly FdsBGM[] e_05_end = {
		new FdsBGM ("e_05_end", NOSET, true, true)
	};
	
	// シキ編６のキャッチ
	public static readonly FdsBGM[] catchE6 = {
		new FdsBGM ("catchE6", NOSET, false, true)
	};
	
	// 「プライド・劣等感」
	public static readonly FdsBGM[] e_06_end = {
		new FdsBGM ("e_06_end", NOSET, true, true)
	};
	
	// シキ編７のキャッチ
	public static readonly FdsBGM[] catchE7 = {
		new FdsBGM ("catchE7", NOSET, false, true)
	};
	
	// 上級４バトル前
	public static readonly FdsBGM[] e_07_01 = {
		new FdsBGM ("e_07_01", NOSET, false, true)
	};
	
	// スクランブル再び
	public static readonly FdsBGM[] e_07_02 = {
		new FdsBGM ("e_01_02a", NOSET, false, true)
	};
	
	// 「醒めない夢」
	public static readonly FdsBGM[] e_07_end = {
		new FdsBGM ("e_07_end", NOSET, true, true)
	};
	
	// ヨシュア編１のキャッチ
	public static readonly FdsBGM[] catchR1 = {
		new FdsBGM ("catchR1", NOSET, false, true)
	};
	
	// ヨシュアの記憶１
	public static readonly FdsBGM[] r_01_01 = {
		new FdsBGM ("r_01_01", NOSET, false, true)
	};
	
	// ヨシュアと契約
	public static readonly FdsBGM[] r_01_02 = {
		new FdsBGM ("r_01_02", NOSET, false, true)
	};
	
	// 「ルール」
	public static readonly FdsBGM[] r_01_end = {
		new FdsBGM ("r_01_end", NOSET, true, true)
	};
	
	// ヨシュア編２のキャッチ
	public static readonly FdsBGM[] catchR2 = {
		new FdsBGM ("catchR2", NOSET, false, true)
	};
	
	// ヨシュアの記憶２
	public static readonly FdsBGM[] r_02_01 = {
		new FdsBGM ("r_01_01", NOSET, false, true),
		new FdsBGM ("r_02_01", NOSET, false, true)
	};
	
	// シキとの別れ
	public static readonly FdsBGM[] r_02_02 = {
		new FdsBGM ("r_02_02", NOSET, false, true)
	};
	
	// ビイトの決断
	public static readonly FdsBGM[] r_02_03 = {
		new FdsBGM ("r_02_03", NOSET, false, true)
	};
	
	// 「死神」
	public static readonly FdsBGM[] r_02_end = {
		new FdsBGM ("r_02_end", NOSET, true, true)
	};
	
	// ヨシュア編３のキャッチ
	public static readonly FdsBGM[] catchR3 = {
		new FdsBGM ("catchR3", NOSET, false, true)
	};
	
	// 「ストリートを漂流」
	public static readonly FdsBGM[] r_03_end = {
		new FdsBGM ("r_03_end", NOSET, true, true)
	};
	
	// ヨシュア編４のキャッチ
	public static readonly FdsBGM[] catchR4 = {
		new FdsBGM ("catchR4", NOSET, false, true)
	};

	// ヨシュアの記憶３
	public static readonly FdsBGM[] r_04_01 = {
		new FdsBGM ("r_01_01", NOSET, false, true),
		new FdsBGM ("r_04_01", NOSET, false, true)
	};
	
	// 「バッジ」
	public static readonly FdsBGM[] r_04_end = {
		new FdsBGM ("r_04_end", NOSET, true, true)
	};
	
	// ヨシュア編Ⅴのキャッチ
	public static readonly FdsBGM[] catchR5 = {
		new FdsBGM ("catchR5", NOSET, false, true)
	};
	
	// ヨシュア必殺技
	public static readonly FdsBGM[] r_05_01 = {
		new FdsBGM ("r_05_01", NOSET, true, true)
	};

	// 「テリトリー」
	public static readonly FdsBGM[] r_05_end = {
		new FdsBGM ("r_05_end", NOSET, true, true)
	};
	
	// ヨシュア編６のキャッチ
	public static readonly FdsBGM[] catchR6 = {
		new FdsBGM ("catchR6", NOSET, false, true)
	};
	
	// 「疾走するケダモノ」
	public static readonly FdsBGM[] r_06_end = {
		new FdsBGM ("r_06_end", NOSET, true, true)
	};
	
	// ヨシュア編７のキャッチ
	public static readonly FdsBGM[] catchR7 = {
		new FdsBGM ("catchR7", NOSET, false, true)
	};
	
	// 上級３バトル前
	public static readonly FdsBGM[] r_07_01 = {
		new FdsBGM ("r_07_01", NOSET, true, true)
	};
	
	// ネクの死際
	public static readonly FdsBGM[] r_07_02 = {
		new FdsBGM ("r_01_01", NOSET, false, true),
		new FdsBGM ("r_04_01", NOSET, false, true),
		new FdsBGM ("r_07_02", NOSET, true, true),
	};

	// ネクを庇うヨシュア
	public static readonly FdsBGM[] r_07_03 = {
		new FdsBGM ("r_07_03", NOSET, true, true),
		new FdsBGM ("e_01_02a", NOSET, false, true),
	};
	
	// 「欲望のせめぎあい」
	public static readonly FdsBGM[] r_07_end = {
		new FdsBGM ("r_07_end", NOSET, true, true)
	};
	
	// ビイト編１のキャッチ
	public static readonly FdsBGM[] catchB1 = {
		new FdsBGM ("catchB1", NOSET, false, true)
	};
	
	// ビイトと契約
	public static readonly FdsBGM[] b_01_01 = {
		new FdsBGM ("b_01_01", NOSET, false, true)
	};
	
	// 「常識、非常識。」
	public static readonly FdsBGM[] b_01_end = {
		new FdsBGM ("b_01_end", NOSET, true, true)
	};
	
	// ビイト編２のキャッチ
	public static readonly FdsBGM[] catchB2 = {
		new FdsBGM ("catchB2", NOSET, false, true)
	};
	
	// ノイズライム消滅
	public static readonly FdsBGM[] b_02_01 = {
		new FdsBGM ("b_02_01", NOSET, true, true)
	};
	
	// 「スタイル」
	public static readonly FdsBGM[] b_02_end = {
		new FdsBGM ("b_02_end", NOSET, true, true)
	};
	
	// ビイト編３のキャッチ
	public static readonly FdsBGM[] catchB3 = {
		new FdsBGM ("catchB3", NOSET, false, true)
	};
	
	// 「コンポーザー」
	public static readonly FdsBGM[] b_03_end = {
		new FdsBGM ("b_03_end", NOSET, true, true)
	};
	
	// ビイト編４のキャッチ
	public static readonly FdsBGM[] catchB4 = {
		new FdsBGM ("catchB4", NOSET, false, true)
	};
	
	// 「消えない罪悪感」
	public static readonly FdsBGM[] b_04_end = {
		new FdsBGM ("b_04_end", NOSET, true, true)
	};
	
	// ビイト編５のキャッチ
	public static readonly FdsBGM[] catchB5 = {
		new FdsBGM ("catchB5", NOSET, false, true)
	};
	
	// 「VANISING POING」
	public static readonly FdsBGM[] b_05_end = {
		new FdsBGM ("b_05_end", NOSET, true, true)
	};
	
	// ビイト編６のキャッチ
	public static readonly FdsBGM[] catchB6 = {
		new FdsBGM ("catchB6", NOSET, false, true)
	};
	
	// 「STRIDE」
	public static readonly FdsBGM[] b_06_end = {
		new FdsBGM ("b_06_end", NOSET, true, true)
	};
	
	// ビイト編７のキャッチ
	public static readonly FdsBGM[] catchB7 = {
		new FdsBGM ("catchB7", NOSET, false, true)
	};
	
	// 変身リミックス再び(上級２再登場)
	public static readonly FdsBGM[] b_07_01 = {
		new FdsBGM ("b_07_01", NOSET, false, true)
	};
	
	// 変身リミックス再び(上級２再登場)
	public static readonly FdsBGM[] b_07_02 = {
		new FdsBGM ("b_07_02", NOSET, false, true)
	};
	
	// ライム倒しシキリミックスロング再び(上級２バトル前)
	public static readonly FdsBGM[] b_07_03 = {
		new FdsBGM ("b_07_03", NOSET, false, true)
	};
	
	// 変身リミックス再び(上級１の変身)
	public static readonly FdsBGM[] b_07_04 = {
		new FdsBGM ("b_07_04", NOSET, false, true)
	};
	
	// シエンリミックスロング再び(ヨシュア吸収)
	public static readonly FdsBGM[] b_07_06 = {
		new FdsBGM ("b_07_06", NOSET, false, true)
	};
	
	// バトル１リミックスロング再び(全員で必殺技)
	public static readonly FdsBGM[] b_07_07 = {
		new FdsBGM ("b_07_07", NOSET, false, true)
	};
	
	// 最終ボス「ネクの死際リミックスロング再び
	public static readonly FdsBGM[] b_07_08 = {
		new FdsBGM ("r_01_01", NOSET, false, true),
		new FdsBGM ("r_04_01", NOSET, false, true),
		new FdsBGM ("r_07_02", NOSET, true, true),
		new FdsBGM ("b_07_08", NOSET, false, true),
		new FdsBGM ("r_02_01", NOSET, false, true)
	};
	
	// 終章VS前シキ「欲望せめぎあいサマリーSHORTLY」(ネクヨシュア対峙→ネクRGに帰る
	public static readonly FdsBGM[] b_07_09 = {
		new FdsBGM ("b_07_09", NOSET, true, true),
		new FdsBGM ("e_01_02d", NOSET, false, true),
		new FdsBGM ("b_07_10", NOSET, true, true),
		new FdsBGM ("b_07_12", NOSET, true, true)
	};
	
	// 最終ボス戦勝利サマリーshortly(ヘッドフォンを捨てる)
	public static readonly FdsBGM[] b_07_11 = {
		new FdsBGM ("b_07_11", NOSET, true, true)
	};
	
	// 「GAME」
	public static readonly FdsBGM[] b_07_end = {
		new FdsBGM ("b_07_end", NOSET, true, true)
	};
	
	// シークレットのキャッチ
	public static readonly FdsBGM[] catchC1 = {
		new FdsBGM ("catchC1", NOSET, false, true)
	};
	
	// シークレット
	public static readonly FdsBGM[] s_01_01 = {
		new FdsBGM ("s_01_01", NOSET, true, true),
		new FdsBGM ("b_07_11", NOSET, true, true)
	};
	
	// スタッフロール 2014/08/09 追加
	public static readonly FdsBGM[] staff_list = {
		new FdsBGM("staffroll", NOSET, false, false)
	};

	/// <summary>
	/// Pairs one of the FdsBGM arrays above with its field name as a string and a short
	/// description, so a table row can be looked up or printed without reflection. FlashTable is a
	/// static field initialized from the arrays declared above it. C# runs static field
	/// initializers in textual order, so an array moved below FlashTable would still be null when
	/// its row is built.
	/// </summary>
	public class FlashTableData {
		/// <summary>
		/// Holds a reference to the same array as the matching static field, not a copy. The array
		/// lengths vary: most rows have one file, e_02_end has three, r_07_02 has three, b_07_09
		/// has four and b_07_08 has five.
		/// </summary>
		public FdsBGM[] FlashData;

		/// <summary>
		/// Matches the static field's identifier (for example "e_01_01"), which is not always the
		/// first file name in the array. The row named e_07_02 holds file "e_01_02a", and the row
		/// named r_02_01 starts with "r_01_01".
		/// </summary>
		public string name;

		/// <summary>
		/// A free-text label in Japanese. Nothing in this class reads it.
		/// </summary>
		public string desc;
		
		/// <summary>
		/// The three arguments are stored as given, with no checks. A null array or a repeated name
		/// would be accepted.
		/// </summary>
		public FlashTableData(FdsBGM[] inFlashData, string inName, string inDesc) {
			// A file name can appear in several arrays. For example, "r_01_01" is the first file
			// in r_01_01, r_02_01, r_04_01, r_07_02 and b_07_08, so rows share file names but not
			// FdsBGM objects.
			FlashData = inFlashData;
			
			// Each name in FlashTable appears only once. OpeningFlash has no row, while e_01_04
			// (file "op") does.
			name = inName;
			// The description of a row can differ from the comment above its array. For b_07_02
			// the array comment reads 変身リミックス再び but the row says 上級２バトル前.
			desc = inDesc;
		}
	};
	
	// 順番がわからなくなった時のための配列
	public static readonly FlashTableData[] FlashTable = {
		new FlashTableData (e_01_01, "e_01_01", "渋谷にいるネク" ),
		new FlashTableData (e_01_03, "e_01_03", "ハンドタイマー" ),
		new FlashTableData (e_01_04, "e_01_04", "オープニング" ),
		new FlashTableData (e_01_05, "e_01_05", "参加者の消滅" ),
		new FlashTableData (e_01_06, "e_01_06", "シキと契約" ),
		new FlashTableData (e_01_end, "e_01_end", "「死神のゲーム」" ),
		new FlashTableData (e_02_end, "e_02_end", "私を殺さないで＋「私を殺さないで」" ),
		new FlashTableData (e_03_01, "e_03_01", "首を絞められるシキ" ),
		new FlashTableData (e_03_02, "e_03_02", "ビイトとライムの活躍" ),
		new FlashTableData (e_03_end, "e_03_end", "「信頼できる人」" ),
		new FlashTableData (e_04_01, "e_04_01", "ライム死亡" ),
		new FlashTableData (e_04_end, "e_04_end", "「消滅」" ),
		new FlashTableData (e_05_end, "e_05_end", "「空虚な都市伝説」" ),
		new FlashTableData (e_06_end, "e_06_end", "「プライド・劣等感」" ),
		new FlashTableData (e_07_01, "e_07_01", "上級４バトル前" ),
		new FlashTableData (e_07_02, "e_07_02", "スクランブル再び" ),
		new FlashTableData (e_07_end, "e_07_end", "「醒めない夢」" ),
		new FlashTableData (r_01_01, "r_01_01", "ヨシュアの記憶１" ),
		new FlashTableData (r_01_02, "r_01_02", "ヨシュアと契約" ),
		new FlashTableData (r_01_end, "r_01_end", "「ルール」" ),
		new FlashTableData (r_02_01, "r_02_01", "ヨシュアの記憶２" ),
		new FlashTableData (r_02_02, "r_02_02", "シキとの別れ" ),
		new FlashTableData (r_02_03, "r_02_03", "ビイトの決断" ),
		new FlashTableData (r_02_end, "r_02_end", "「死神」" ),
		new FlashTableData (r_03_end, "r_03_end", "「ストリートを漂流」" ),
		new FlashTableData (r_04_01, "r_04_01", "ヨシュアの記憶３" ),
		new FlashTableData (r_04_end, "r_04_end", "「バッジ」" ),
		new FlashTableData (r_05_01, "r_05_01", "ヨシュア必殺技" ),
		new FlashTableData (r_05_end, "r_05_end", "「テリトリー」" ),
		new FlashTableData (r_06_end, "r_06_end", "「疾走するケダモノ」" ),
		new FlashTableData (r_07_01, "r_07_01", "上級３バトル前" ),
		new FlashTableData (r_07_02, "r_07_02", "ネクの死際" ),
		new FlashTableData (r_07_03, "r_07_03", "ネクを庇うヨシュア" ),
		new FlashTableData (r_07_end, "r_07_end", "「欲望のせめぎあい」" ),
		new FlashTableData (b_01_01, "b_01_01", "ビイトと契約" ),
		new FlashTableData (b_01_end, "b_01_end", "「常識、非常識。」" ),
		new FlashTableData (b_02_01, "b_02_01", "ノイズライム消滅" ),
		new FlashTableData (b_02_end, "b_02_end", "「スタイル」" ),
		new FlashTableData (b_03_end, "b_03_end", "「コンポーザー」" ),
		new FlashTableData (b_04_end, "b_04_end", "「消えない罪悪感」" ),
		new FlashTableData (b_05_end, "b_05_end", "「VANISING POING」" ),
		new FlashTableData (b_06_end, "b_06_end", "「STRIDE」" ),
		new FlashTableData (b_07_01, "b_07_01", "上級２再登場" ),
		new FlashTableData (b_07_02, "b_07_02", "上級２バトル前" ),
		new FlashTableData (b_07_03, "b_07_03", "シキのバッジを壊す" ),
		new FlashTableData (b_07_04, "b_07_04", "上級１の変身" ),
		new FlashTableData (b_07_06, "b_07_06", "ヨシュア吸収" ),
		new FlashTableData (b_07_07, "b_07_07", "全員で必殺技" ),
		new FlashTableData (b_07_08, "b_07_08", "ネクの死際真相" ),
		new FlashTableData (b_07_09, "b_07_09", "ネクヨシュア対峙→ネクRGに帰る" ),
		new FlashTableData (b_07_11, "b_07_11", "ヘッドフォンを捨てる" ),
		new FlashTableData (b_07_end, "b_07_end", "「GAME」" ),
		new FlashTableData (s_01_01, "s_01_01", "シークレット" ),
		new FlashTableData (catchE1, "catchE1", "シキ編１章キャッチ" ),
		new FlashTableData (catchE2, "catchE2", "シキ編２章キャッチ" ),
		new FlashTableData (catchE3, "catchE3", "シキ編３章キャッチ" ),
		new FlashTableData (catchE4, "catchE4", "シキ編４章キャッチ" ),
		new FlashTableData (catchE5, "catchE5", "シキ編５章キャッチ" ),
		new FlashTableData (catchE6, "catchE6", "シキ編６章キャッチ" ),
		new FlashTableData (catchE7, "catchE7", "シキ編７章キャッチ" ),
		new FlashTableData (catchR1, "catchR1", "ヨシュア編１章キャッチ" ),
		new FlashTableData (catchR2, "catchR2", "ヨシュア編２章キャッチ" ),
		new FlashTableData (catchR3, "catchR3", "ヨシュア編３章キャッチ" ),
		new FlashTableData (catchR4, "catchR4", "ヨシュア編４章キャッチ" ),
		new FlashTableData (catchR5, "catchR5", "ヨシュア編５章キャッチ" ),
		new FlashTableData (catchR6, "catchR6", "ヨシュア編６章キャッチ" ),
		new FlashTableData (catchR7, "catchR7", "ヨシュア編７章キャッチ" ),
		new FlashTableData (catchB1, "catchB1", "ビイト編１章キャッチ" ),
		new FlashTableData (catchB2, "catchB2", "ビイト編２章キャッチ" ),
		new FlashTableData (catchB3, "catchB3", "ビイト編３章キャッチ" ),
		new FlashTableData (catchB4, "catchB4", "ビイト編４章キャッチ" ),
		new FlashTableData (catchB5, "catchB5", "ビイト編５章キャッチ" ),
		new FlashTableData (catchB6, "catchB6", "ビイト編６章キャッチ" ),
		new FlashTableData (catchB7, "catchB7", "ビイト編７章キャッチ" ),
		new FlashTableData (catchC1, "catchC1", "シークレットキャッチ" ),
		new FlashTableData (staff_list, "staff_list", "スタッフリスト")
	};

	/// <summary>
	/// フラッシュについてのインデックス。
	/// 最後に何かしらのflashを追加。
	/// アニメーションに関しては順番を変えると、ゲームが壊れるので、
	/// 追加するときには必ず末尾に。
	/// </summary>
	public enum IDX {
		// 漫画
		COMIC_E1_01,			//渋谷にいるネク(e_01_01)
		/// <summary>
		/// Members take implicit values from 0 in declaration order, so COMIC_E1_01 is 0 and this
		/// one is 1. Each value equals the row position in FlashTable: FlashTable[1] is e_01_03.
		/// </summary>
		COMIC_E1_03,			//ハンドタイマー(e_01_03)
		/// <summary>
		/// Value 2 maps to FlashTable[2], the e_01_04 array with file "op". OpeningFlash uses the
		/// same file name but has no member.
		/// </summary>
		COMIC_E1_04,			//オープニング(e_01_04)
		COMIC_E1_05,			//参加者の消滅(e_01_05)
		COMIC_E1_06,			//シキと契約(e_01_06)
		COMIC_E1_END,			//「死神のゲーム」(e_01_end)
		/// <summary>
		/// Value 6 maps to the e_02_end row, whose array lists three files in order: "e_02_01",
		/// "e_03_01", "e_02_end".
		/// </summary>
		COMIC_E2_END,			//私を殺さないで＋「私を殺さないで」(e_02_end)
		/// <summary>
		/// Value 7. The e_03_01 array has the file "e_03_01", which is also the second file of the
		/// e_02_end array.
		/// </summary>
		COMIC_E3_01,			//首を絞められるシキ(e_03_01)
		COMIC_E3_02,			//ビイトとライムの活躍(e_03_02)
		COMIC_E3_END,			//「信頼できる人」(e_03_end)
		COMIC_E4_01,			//ライム死亡(e_04_01)
		COMIC_E4_END,			//「消滅」(e_04_end)
		COMIC_E5_END,			//「空虚な都市伝説」(e_05_end)
		COMIC_E6_END,			//「プライド・劣等感」(e_06_end)
		COMIC_E7_01,			//上級４バトル前(e_07_01)
		/// <summary>
		/// Value 15 maps to the row named e_07_02, whose only file is "e_01_02a", the same name as
		/// the second file of e_01_01.
		/// </summary>
		COMIC_E7_02,			//スクランブル再び(e_07_02)
		COMIC_E7_END,			//「醒めない夢」(e_07_end)
		/// <summary>
		/// Value 17, the first member of the r_ group. FlashTable[17] is the r_01_01 row.
		/// </summary>
		COMIC_R1_01,			//ヨシュアの記憶１(r_01_01)
		COMIC_R1_02,			//ヨシュアと契約(r_01_02)
		COMIC_R1_END,			//「ルール」(r_01_end)
		/// <summary>
		/// Value 20 maps to r_02_01, an array of two files: "r_01_01" then "r_02_01".
		/// </summary>
		COMIC_R2_01,			//ヨシュアの記憶２(r_02_01)
		COMIC_R2_02,			//シキとの別れ(r_02_02)
		COMIC_R2_03,			//ビイトの決断(r_02_03)
		COMIC_R2_END,			//「死神」(r_02_end)
		COMIC_R3_END,			//「ストリートを漂流」(r_03_end)
		/// <summary>
		/// Value 24 maps to r_04_01, which also begins with "r_01_01" before its own file.
		/// </summary>
		COMIC_R4_01,			//ヨシュアの記憶３(r_04_01)
		COMIC_R4_END,			//「バッジ」(r_04_end)
		COMIC_R5_01,			//ヨシュア必殺技(r_05_01)
		COMIC_R5_END,			//「テリトリー」(r_05_end)
		COMIC_R6_END,			//「疾走するケダモノ」(r_06_end)
		COMIC_R7_01,			//上級３バトル前(r_07_01)
		/// <summary>
		/// Value 30 maps to r_07_02, which lists "r_01_01", "r_04_01" and "r_07_02" in that order.
		/// </summary>
		COMIC_R7_02,			//ネクの死際(r_07_02)
		/// <summary>
		/// Value 31. The r_07_03 array ends with "e_01_02a", the third array to use that file name.
		/// </summary>
		COMIC_R7_03,			//ネクを庇うヨシュア(r_07_03)
		COMIC_R7_END,			//「欲望のせめぎあい」(r_07_end)
		/// <summary>
		/// Value 33, the first member of the b_ group.
		/// </summary>
		COMIC_B1_01,			//ビイトと契約(b_01_01)
		COMIC_B1_END,			//「常識、非常識。」(b_01_end)
		COMIC_B2_01,			//ノイズライム消滅(b_02_01)
		COMIC_B2_END,			//「スタイル」(b_02_end)
		COMIC_B3_END,			//「コンポーザー」(b_03_end)
		COMIC_B4_END,			//「消えない罪悪感」(b_04_end)
		COMIC_B5_END,			//「VANISING POING」(b_05_end)
		COMIC_B6_END,			//「STRIDE」(b_06_end)
		COMIC_B7_01,			//上級２再登場(b_07_01)
		COMIC_B7_02,			//上級２バトル前(b_07_02)
		COMIC_B7_03,			//シキのバッジを壊す(b_07_03)
		/// <summary>
		/// Value 45. The next member is COMIC_B7_06, with no COMIC_B7_05 between them, yet values
		/// stay contiguous. That makes COMIC_B7_06 46, not 47, and it maps to FlashTable[46].
		/// </summary>
		COMIC_B7_04,			//上級１の変身(b_07_04)
		COMIC_B7_06,			//ヨシュア吸収(b_07_06)
		COMIC_B7_07,			//全員で必殺技(b_07_07)
		/// <summary>
		/// Value 48 maps to b_07_08, the longest array, with five files. Its first three match
		/// r_07_02 in the same order, followed by "b_07_08" and "r_02_01".
		/// </summary>
		COMIC_B7_08,			//ネクの死際真相(b_07_08)
		/// <summary>
		/// Value 49 maps to b_07_09, whose array holds four files. Three of them ("e_01_02d",
		/// "b_07_10", "b_07_12") appear in no other array and have no member of their own.
		/// </summary>
		COMIC_B7_09,			//ネクヨシュア対峙→ネクRGに帰る(b_07_09)
		/// <summary>
		/// Value 50. The file "b_07_11" also appears as the second file of s_01_01.
		/// </summary>
		COMIC_B7_11,			//ヘッドフォンを捨てる(b_07_11)
		COMIC_B7_END,			//「GAME」(b_07_end)
		/// <summary>
		/// Value 52, the last comic member. Comic members fill 0 through 52, which is 53 values,
		/// matching the first 53 rows of FlashTable.
		/// </summary>
		COMIC_S1_01,			//シークレット(s_01_01):普通は通常のかと思うが、特殊かもしれないので
		
		// キャッチ
		CATCH_E1,			//キャッチE1(catchE1)
		/// <summary>
		/// Catch members continue the same count, so CATCH_E1 above is 53 and this one is 54. Their
		/// rows follow s_01_01 in FlashTable in the same E, R, B, C order.
		/// </summary>
		CATCH_E2,			//キャッチE2(catchE2)
		CATCH_E3,			//キャッチE3(catchE3)
		CATCH_E4,			//キャッチE4(catchE4)
		CATCH_E5,			//キャッチE5(catchE5)
		CATCH_E6,			//キャッチE6(catchE6)
		CATCH_E7,			//キャッチE7(catchE7)
		/// <summary>
		/// Value 59, the first of the seven R catches (59 to 65).
		/// </summary>
		CATCH_R1,			//キャッチR1(catchR1)
		CATCH_R2,			//キャッチR2(catchR2)
		CATCH_R3,			//キャッチR3(catchR3)
		CATCH_R4,			//キャッチR4(catchR4)
		CATCH_R5,			//キャッチR5(catchR5)
		CATCH_R6,			//キャッチR6(catchR6)
		CATCH_R7,			//キャッチR7(catchR7)
		/// <summary>
		/// Value 66, the first of the seven B catches (66 to 72).
		/// </summary>
		CATCH_B1,			//キャッチB1(catchB1)
		CATCH_B2,			//キャッチB2(catchB2)
		CATCH_B3,			//キャッチB3(catchB3)
		CATCH_B4,			//キャッチB4(catchB4)
		CATCH_B5,			//キャッチB5(catchB5)
		CATCH_B6,			//キャッチB6(catchB6)
		CATCH_B7,			//キャッチB7(catchB7)
		/// <summary>
		/// Value 74, the last catch. Its row holds the catchC1 array.
		/// </summary>
		CATCH_C1,			//キャッチC1(catchC1)
		/// <summary>
		/// Value 75 maps to FlashTable[75], the staff_list row, whose single entry is "staffroll"
		/// with isStream false.
		/// </summary>
		STAFF_LIST,			// 2014/08/09 スタッフリスト追加
		/// <summary>
		/// Not a flash; it counts the members before it, 76, which equals FlashTable.Length.
		/// Members are looked up by position, so a new flash goes just before FLASH_MAX and its
		/// FlashTable row goes at the same position. Inserting one earlier shifts every later value
		/// by one.
		/// </summary>
		FLASH_MAX
	};
}
