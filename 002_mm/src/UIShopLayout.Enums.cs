/*
 * Declares the shop screen's enumerations, a no-argument callback type, and one voice helper on
 * the nested SHWORK class. The enums name sequence steps, exit targets, tabs, animation and
 * detail-window slots, message kinds and shop staff entries. Most of them rely on default
 * numbering, so each member's value is its position in the list. The voice helper turns a voice
 * type and number into a stream label from one of two local tables. It records that label in
 * nowvoice and plays it through SoundManager.
 */
using UnityEngine;

//--------------------
// UI 汎用シーケンス
//--------------------

public partial class UIShopLayout : MonoBehaviour {
	//----- 列挙 -----
	private enum SeqID {
		/// <summary>
		/// Members number from 0 in order: FadeIn is 0, Main_00 is 1, Main_10 to Main_15 are 2 to
		/// 7, and FadeOut is 21, so inserting a member shifts every later value.
		/// </summary>
		FadeIn,
		//----- 力強さ1ページ目の操作(OK) -----
		Main_00,
		//----- 力強さ2ページ目の操作(インデックス方式・OK) -----
		Main_10,
		Main_11,
		Main_12,
		Main_13,
		Main_14,
		Main_15,
		//----- 力強さ3ページ目の操作(インデックス方式・OK) -----
		Main_20,
		Main_21,
		Main_22,
		Main_23,
		//----- 力強さ4ページ目の操作(インデックス方式・OK) -----
		Main_30,
		Main_31,
		//----- 力強さ5ページ目の操作(インデックス方式・OK) -----
		Main_40,
		Main_41,
		//----- 力強さよろず解析の操作(インデックス方式・OK) -----
		Main_50,
		Main_51,
		Main_52,
		//----- 購入処理(OK) -----
		Main_60,
		Main_61,
		//----- 終了処理(OK) -----
		FadeOut,
	}

	//----- [EXIT_] -----
	public enum EXIT_ {
		MENUTOP,	// トップメニュに戻る
		FIELD,		// フィールドへ戻る
		DEPART,		// デパートへ戻る
		FRIENDLIST,	// フレンド一覧へ行く
		DEBUG,		// デバッグモードへ行く
	}

	// ------ [TAB_] ------ 
	public enum TAB_ {
		/// <summary>
		/// TAB_1 through TAB_5 take the values 0 through 4.
		/// </summary>
		TAB_1,
		TAB_2,
		TAB_3,
		TAB_4,
		TAB_5,
	}

	//----- [ANIM_] -----
	public enum ANIM_ {

		//----- layout_shitsurae_prefab内 -----
		BdgLeftOff = 0,
		/// <summary>
		/// Numbering runs on from BdgLeftOff = 0 through every prefab section without restarting,
		/// so the section headings do not reset values, and an entry inserted mid-list renumbers
		/// everything after it.
		/// </summary>
		BdgLeftOn,
		BdgRightOff,
		BdgRightOn,
		ComLeftTouch,
		ComRightTouch,
		ComBarS,
		ShopBaseB,
		ShopBaseB2,
		ShopExitOff,
		ShopExitOn,
		ShopInd3P00,
		ShopInd3P01,
		ShopInd3P02,
		ShopInd4P00,
		ShopInd4P01,
		ShopInd4P02,
		ShopInd4P3,
		ShopInd5P00,
		ShopInd5P01,
		ShopInd5P02,
		ShopInd5P03,
		ShopInd5P04,
		ShopPltPrice,
		ShopQuest,
		ShopRegiOff,
		ShopRegiOn,

		//----- layout_sea_shop_prefab内 -----
		ShopAbi,
		ShopBarS1,
		ShopBarS2,
		ShopQuestAOf,
		ShopQuestAOn,
		ShopQuestBOff,
		ShopQuestBOn,
		BlackMask,
		ComWin,
		ShpScrollbar0,
		ShpScrollbar1,

		ShopInd1P00,
		ShopInd2P00,
		ShopInd2P01,

		//----- layout_sea_shop_regi_prefab内 -----
		RegiWin,
		CancelOff,
		CancelOn,
		OkOff,
		OkOn,
		
		//----- layout_shitsurae_prefab内 -----
		ComCursor00,	// アイテムの選択カーソル
		ComCursor01,
		ComCursor02,
		ComCursor03,	// アイテムの追加カーソル
		//----- layout_sea_shop_prefab内 -----
		ShpScrollbar2,

		QuestBOn2,
		regi_stay,	//レジのアニメーション停止
		BrvNeku,	//ネコ目アニメ
		BrvShiki,	//色アニメ
		BrvJoshua,	//ジョシュアアニメ
		BrvBeat,	//ビートアニメ
		RegiFlash,	//レジフラッシュ
		CancelOffE,	//レジキャンセルOffへいける
		CancelOnE,	//レジキャンセルOnへいける
		OkOffE,		//レジOkOFFへいける
		OkOnE,		//レジOkONへいける
		ShopQuestAOfE,	
		ShopQuestAOnE,
		ShopQuestBOffE,
		ShopQuestBOnE,
		QuestBOn2E,
	};

	//----- [ANIMDTL_] -----
	public enum ANIMDTL_ {
		// WIN00_00
		WinDetail00A = 0,
		/// <summary>
		/// The explicit 2 on WinDetail01 matches the value it would get anyway after WinDetail00A
		/// (0) and WinDetail00B (1), so WinDetail01 through WinDetail07 are 2 through 8.
		/// </summary>
		WinDetail00B,
		//----- ここから力強さ -----
		// WIN01
		WinDetail01 = 2,
		// WIN02
		WinDetail02,
		// WIN03
		WinDetail03,
		// WIN04
		WinDetail04,
		// WIN05
		WinDetail05,
		// WIN06
		WinDetail06,
		// WIN07
		WinDetail07,
	};

	//----- [MODE_] -----
	public enum MODE_ {
		/// <summary>
		/// MAIN, TALK and END are 0, 1 and 2.
		/// </summary>
		MAIN,
		TALK,
		END
	};

	//----- [SHOPMESS]会話文タイプ -----
	public enum SHOPMESS_ {
		SHOPIN,				// ご入店
		IDLE,				// 待ち
		ITEM_BUY,			// 入手のみ
		SELECT_ABL,			// 訓練以外のできるか(黒の影)
		SEARCH_ABL,			// 訓練以外明らか
		SHOPOUT_NOT_BUY,	// 購入無し
		SHOPOUT_BUY,		// 購入有り
	}

	//----- [CVTYPE_]音声タイプ -----
	public enum CVTYPE {
		SHOPIN,
		SHOPOUT,
		ABLOPEN1,
		ABLOPEN2,
	}


	//----- [MESS_]解析結果 -----
	public enum MESS_ {
		/// <summary>
		/// ITEM_INFO is pinned at 0, so the five results are 0 through 4.
		/// </summary>
		ITEM_INFO = 0,		// ITEM_INFO
		LVUP_INFO,			// LVUP_INFO
		GETABL_INFO,		// GETABL_INFO
		GETABL_INFO2,		// GETABL_INFO2
		ITEM_NOGTET,		// 調査済、でも入手せず
	}

	//----- [DTLBDGTX_]解析ページの設定文言(バンダナ用)-----
	private enum DTLBDGTX_ {
		/// <summary>
		/// HELPMAB0 to HELPMAB6 are 8 to 14, QNAME0, QNEED0 and QHAVE0 are 15, 18 and 21, and MAX
		/// is 24, the count of entries before it.
		/// </summary>
		BRAND,		// ブランド説明文
		PSY,		// 念動力説明
		SPEC,		// 吹き飛べ説明
		LIMIT,		// LIMIT_人数文
		TRIG,		// 使う時説明文
		HELP1,		// 解説文
		HELP2,
		//----- [DTLBDGTX_]ここから訓練用 -----
		HELPMBASE,		// HELPMAB0-6の後ろにつける基礎文(使いこなすと色合いが良くなります。)
		HELPMAB0,		// 超ヤンキー系
		HELPMAB1,		// 優等生系
		HELPMAB2,		// パンク系
		HELPMAB3,		// 超アイドル系
		HELPMAB4,		// お祭り系
		HELPMAB5,		// 魔界系
		HELPMAB6,		// リセットする
		//----- [DTLBDGTX_]ここからクエスト用 -----
		QNAME0,		// クエスト名称0
		QNAME1,		// クエスト名称1
		QNAME2,		// クエスト名称2
		QNEED0,		// 必要個数0
		QNEED1,		// 必要個数1
		QNEED2,		// 必要個数2
		QHAVE0,		// 取得数0
		QHAVE1,		// 取得数1
		QHAVE2,		// 取得数2
		MAX,
	}

	//----- [DTLFODTX_]解析ページの設定文言(フォトフレーム用)-----
	private enum DTLFODTX_ {
		/// <summary>
		/// MAX is 13; the quest triples sit at QNAME 4 to 6, QNEED 7 to 9 and QHAVE 10 to 12.
		/// </summary>
		HELP1a,		// 解説文
		HELP1b,		// 解説文
		HELP2a,		// 解説文
		HELP2b,		// 解説文
		QNAME0,		// クエスト名称0
		QNAME1,		// クエスト名称1
		QNAME2,		// クエスト名称2
		QNEED0,		// 必要個数0
		QNEED1,		// 必要個数1
		QNEED2,		// 必要個数2
		QHAVE0,		// 取得数0
		QHAVE1,		// 取得数1
		QHAVE2,		// 取得数2
		MAX,
	}

	//----- [DTLITMTX_]解析ページの設定文言(アイテム用)-----
	private enum DTLITMTX_ {
		/// <summary>
		/// MAX is 18; each quest index n has QNAMEn at 9+n, QNEEDn at 12+n and QHAVEn at 15+n.
		/// </summary>
		BRAND,		// ブランド説明文
		BRAVE,		// ブレイブ説明文
		ATK,		// 力説明文
		DEF,		// 防説明文
		HP,			// 体説明文
		EQUIP,		// 装備変更文
		ABLITY,		// 能力発動文
		HELP1,		// 解説文
		HELPA,		// 解説文補足
		//----- [DTLITMTX_]ここからクエスト用 -----
		QNAME0,		// クエスト名称0
		QNAME1,		// クエスト名称1
		QNAME2,		// クエスト名称2
		QNEED0,		// 必要個数0
		QNEED1,		// 必要個数1
		QNEED2,		// 必要個数2
		QHAVE0,		// 取得数0
		QHAVE1,		// 取得数1
		QHAVE2,		// 取得数2
		MAX,
	}

	//----- [DTLTRETX_]解析ページの設定文言(トレード用)-----
	private enum DTLTRETX_ {
		/// <summary>
		/// MAX is 11; the quest triples start at 2, 5 and 8.
		/// </summary>
		HELP1a,		// 解説文
		HELP1b,		// 解説文
		QNAME0,		// クエスト名称0
		QNAME1,		// クエスト名称1
		QNAME2,		// クエスト名称2
		QNEED0,		// 必要個数0
		QNEED1,		// 必要個数1
		QNEED2,		// 必要個数2
		QHAVE0,		// 取得数0
		QHAVE1,		// 取得数1
		QHAVE2,		// 取得数2
		MAX,
	}

	//----- [SHOPCAST]店員ボイス設定 -----
	public enum SHOPCAST {
		/// <summary>
		/// CAST001 is 0, so CASTnnn has the value nnn minus 1, and MAX (35) equals the number of
		/// staff entries.
		/// </summary>
		CAST001,		//	<店員1>エリィ
		CAST002,		//	<店員2>グレゴリー
		CAST003,		//	<店員3>リュナ
		CAST004,		//	<店員4>ルミネア
		CAST005,		//	<店員5>メリッサ
		CAST006,		//	<店員6>ウィルマ
		CAST007,		//	<店員7>ユリウス
		CAST008,		//	<店員8>アルベルト
		CAST009,		//	<店員9>ヘイゼル
		CAST010,		//	<店員10>エメリナ

		CAST011,		//	<店員11>アデル
		CAST012,		//	<店員12>ジュリアン
		CAST013,		//	<店員13>ゲンマ
		CAST014,		//	<店員14>シャロット
		CAST015,		//	<店員15>ヘルキャット
		CAST016,		//	<店員16>オルタニアス
		CAST017,		//	<店員17>コンスタンス
		CAST018,		//	<店員18>ドロシー
		CAST019,		//	<店員19>クレア
		CAST020,		//	<店員20>モニカ

		CAST021,		//	<店員21>サラ
		CAST022,		//	<店員22>レイノルド
		CAST023,		//	<店員23>カルディア
		CAST024,		//	<店員24>ヴァイン
		CAST025,		//	<店員25>フレヤ
		CAST026,		//	<店員26>オリオール
		CAST027,		//	<店員27>ヴェント
		CAST028,		//	<店員28>シンシア
		CAST029,		//	<店員29>カタリナ
		CAST030,		//	<店員30>コージモ

		CAST031,		//	<店員31>トパーズ
		CAST032,		//	<店員32>ケイシー
		CAST033,		//	<店員33>オーベル
		CAST034,		//	<店員34>ジュノー
		CAST035,		//	<店員35>ミアン
		MAX,
	}

	//----- [CASTGRP]店員さんのグループ一覧 -----
	public enum CASTGRP {
		/// <summary>
		/// GRP001 to GRP032 are 0 to 31.
		/// </summary>
		GRP001,
		GRP002,
		GRP003,
		GRP004,
		GRP005,
		GRP006,
		GRP007,
		GRP008,
		GRP009,
		GRP010,
		GRP011,
		GRP012,
		GRP013,
		GRP014,
		GRP015,
		GRP016,
		GRP017,
		GRP018,
		GRP019,
		GRP020,
		GRP021,
		GRP022,
		GRP023,
		GRP024,
		GRP025,
		GRP026,
		GRP027,
		GRP028,
		GRP029,
		GRP030,
		GRP031,
		GRP032,
	}

	//----- [CVOICE]店員さんのボイス -----
	public enum CVOICE {
		/// <summary>
		/// VOICE01 to VOICE12 are 0 to 11.
		/// </summary>
		VOICE01,
		VOICE02,
		VOICE03,
		VOICE04,
		VOICE05,
		VOICE06,
		VOICE07,
		VOICE08,
		VOICE09,
		VOICE10,
		VOICE11,
		VOICE12,
	}

	/// <summary>
	/// Takes no arguments and returns nothing, so any parameterless void method can be assigned as
	/// a sub-sequence step.
	/// </summary>
	public delegate void subseq();	//サブシーケンスの定義

	//----- SHOP_WORK2 -----
	private partial class SHWORK {
		//------------------------------
		// ショップ 店員ボイス設定
		//------------------------------
		public void SH_SetShopCastVoice(ushort ivoiceType, ushort ivoiceNum) {
			// The type selects a row and the number selects a column, with the number 2 (and 0 in
			// the wait branch) picking randomly between neighbouring clips.
			ushort	cvoicenum;
			// Ten rows of four clips each, rebuilt on every call; the general branch reads it with
			// ivoiceType 0 to 9 as the row and a column of 0 to 3.
			SoundManager.eStreamLabel[,] scastvoice = new SoundManager.eStreamLabel[,]{
				{
					SoundManager.eStreamLabel.STRM_shopM_koukyu01,
					SoundManager.eStreamLabel.STRM_shopM_koukyu02,
					SoundManager.eStreamLabel.STRM_shopM_koukyu03,
					SoundManager.eStreamLabel.STRM_shopM_koukyu04,
				},
				{
					SoundManager.eStreamLabel.STRM_shopM_shomin01,
					SoundManager.eStreamLabel.STRM_shopM_shomin02,
					SoundManager.eStreamLabel.STRM_shopM_shomin03,
					SoundManager.eStreamLabel.STRM_shopM_shomin04,
				},
				{
					SoundManager.eStreamLabel.STRM_shopM_kawarimono01,
					SoundManager.eStreamLabel.STRM_shopM_kawarimono02,
					SoundManager.eStreamLabel.STRM_shopM_kawarimono03,
					SoundManager.eStreamLabel.STRM_shopM_kawarimono04,
				},
				{
					SoundManager.eStreamLabel.STRM_shopM_fastfood01,
					SoundManager.eStreamLabel.STRM_shopM_fastfood02,
					SoundManager.eStreamLabel.STRM_shopM_fastfood03,
					SoundManager.eStreamLabel.STRM_shopM_fastfood04,
				},
				{
					SoundManager.eStreamLabel.STRM_shopM_roujin01,
					SoundManager.eStreamLabel.STRM_shopM_roujin02,
					SoundManager.eStreamLabel.STRM_shopM_roujin03,
					SoundManager.eStreamLabel.STRM_shopM_roujin04,
				},
				{
					SoundManager.eStreamLabel.STRM_shopW_koukyu01,
					SoundManager.eStreamLabel.STRM_shopW_koukyu02,
					SoundManager.eStreamLabel.STRM_shopW_koukyu03,
					SoundManager.eStreamLabel.STRM_shopW_koukyu04,
				},
				{
					SoundManager.eStreamLabel.STRM_shopW_shomin01,
					SoundManager.eStreamLabel.STRM_shopW_shomin02,
					SoundManager.eStreamLabel.STRM_shopW_shomin03,
					SoundManager.eStreamLabel.STRM_shopW_shomin04,
				},
				{
					SoundManager.eStreamLabel.STRM_shopW_gal01,
					SoundManager.eStreamLabel.STRM_shopW_gal02,
					SoundManager.eStreamLabel.STRM_shopW_gal03,
					SoundManager.eStreamLabel.STRM_shopW_gal04,
				},
				{
					SoundManager.eStreamLabel.STRM_shopW_fastfood01,
					SoundManager.eStreamLabel.STRM_shopW_fastfood02,
					SoundManager.eStreamLabel.STRM_shopW_fastfood03,
					SoundManager.eStreamLabel.STRM_shopW_fastfood04,
				},
				{
					SoundManager.eStreamLabel.STRM_shopM_ramen01,
					SoundManager.eStreamLabel.STRM_shopM_ramen02,
					SoundManager.eStreamLabel.STRM_shopM_ramen03,
					SoundManager.eStreamLabel.STRM_shopM_ramen04,
				},
			};

			// Six clips used only for the SHOPCAST_MESS_WAIT type; indices 0 to 2 and 4 to 5 are
			// reached through random choices.
			SoundManager.eStreamLabel[] wscastvoice = new SoundManager.eStreamLabel[]{
				SoundManager.eStreamLabel.STRM_shopM_saru01_01,
				SoundManager.eStreamLabel.STRM_shopM_saru01_02,
				SoundManager.eStreamLabel.STRM_shopM_saru01_03,
				SoundManager.eStreamLabel.STRM_shopM_saru02,
				SoundManager.eStreamLabel.STRM_shopM_saru03,
				SoundManager.eStreamLabel.STRM_shopM_saru04,
			};

			//--------------------
			// ボイスＩＤ変更
			//--------------------
			if(ivoiceType == 11) {
				// Type 11 plays nothing and leaves nowvoice as it was.
				return;
			} else if(ivoiceType == SHOPCAST_MESS_WAIT) {
				if(ivoiceNum == 0) {
					// The integer overload of Random.Range excludes its maximum, so this yields 0,
					// 1 or 2.
					cvoicenum = (ushort)UnityEngine.Random.Range (0,3);
				} else if(ivoiceNum == 2) {
					// Gives 4 or 5, for example 4 + 1 = 5.
					cvoicenum = (ushort)(4+UnityEngine.Random.Range (0,2));
				} else {
					// Number 1 maps to index 3 and number 3 to index 5, the same clip that number
					// 2 can pick; only numbers 0 to 3 stay within the six entries.
					cvoicenum = (ushort)(2+ivoiceNum);
				}
				// Set just before playback, so nowvoice always names the clip most recently
				// started by this method.
				nowvoice = wscastvoice[cvoicenum];
				SoundManager.PlayStream (wscastvoice[cvoicenum]);
			} else {
				if(ivoiceNum == 2) {
					// Gives column 2 or 3, for example 2 + 0 = 2.
					cvoicenum = (ushort)(ivoiceNum+UnityEngine.Random.Range (0,2));
				} else {
					// Numbers 0, 1 and 3 map straight to their column; the table has no column
					// past 3 and no row past 9.
					cvoicenum = ivoiceNum;
				}
				nowvoice = scastvoice[ivoiceType,cvoicenum];
				SoundManager.PlayStream (scastvoice[ivoiceType,cvoicenum]);
			}
		}
	};
}
