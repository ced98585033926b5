using UnityEngine;

/// <summary>
/// バトルのBGMを取得する
/// </summary>
public class BattleBGM {
	public BattleBGM() {
	}

	//-----------------------------------

	//バトルラベル
	static SoundManager.eBGMLabel[] sBattleLabelList = new SoundManager.eBGMLabel[] {
		SoundManager.eBGMLabel.Bz01,				// 00 ノーマルバトル１
		SoundManager.eBGMLabel.Bz02,				// 01 ノーマルバトル２
		SoundManager.eBGMLabel.B06,					// 02 ノーマルバトル３
		SoundManager.eBGMLabel.Bz03,				// 03 ノーマルバトル４
		SoundManager.eBGMLabel.Bz04,				// 04 ノーマルバトル５
		SoundManager.eBGMLabel.Bz06,				// 05 ノーマルバトル６
		SoundManager.eBGMLabel.B03,					// 06 ノーマルバトル７
		SoundManager.eBGMLabel.B01E,				// 07 ノーマルバトル８
		SoundManager.eBGMLabel.B02,					// 08 ノーマルバトル９
		SoundManager.eBGMLabel.B05,					// 09 ノーマルバトル１０
	
		SoundManager.eBGMLabel.Bz07E,				// 10 ノーマルバトル１１
		SoundManager.eBGMLabel.Bz08N,				// 11 ノーマルバトル１２
		SoundManager.eBGMLabel.B02E,				// 12 ノーマルバトル１３
		SoundManager.eBGMLabel.Bz05E,				// 13 ノーマルバトル１４
		SoundManager.eBGMLabel.Bz05E_R,				// 14 ノーマルバトル１５
		SoundManager.eBGMLabel.Bz07,				// 15 ノーマルバトル１６
		SoundManager.eBGMLabel.Bz07E_R,				// 16 ノーマルバトル１７
		SoundManager.eBGMLabel.B04,					// 17 ノーマルバトル１８
		SoundManager.eBGMLabel.Bz01_R,				// 18 ノーマルバトル１９
		SoundManager.eBGMLabel.F07E_R,				// 19 ノーマルバトル２０
		SoundManager.eBGMLabel.B08,					// 20 ノーマルバトル２１

		SoundManager.eBGMLabel.Bz01,				// 21 ボスバトル１ ストーリーボス 春日部
		SoundManager.eBGMLabel.Bz02,				// 22 ボスバトル２ ストーリーボス カイバ
		SoundManager.eBGMLabel.B06,					// 23 ボスバトル３ ストーリーボス 高層ビル展望台
		SoundManager.eBGMLabel.Bz05,				// 24 ボスバトル４ ストーリーボス サクラサイテイル
		SoundManager.eBGMLabel.B03,					// 25 ボスバトル５ ストーリーボス 下水道
		SoundManager.eBGMLabel.Bz06_R,				// 26 ボスバトル６ ストーリーボス トレインジャック
		SoundManager.eBGMLabel.Bz03,				// 27 ボスバトル７ ストーリーボス バベルタワー
		SoundManager.eBGMLabel.B05,					// 28 ボスバトル８ 高層ビル展望台 親衛兵
		SoundManager.eBGMLabel.B04,					// 29 ボスバトル９ タワー 黒犬（グレゴリー？）
		SoundManager.eBGMLabel.B09,					// 30 ボスバトル１０ バベルタワー 疾空五郎
		
		SoundManager.eBGMLabel.Bz04,				// 31 ボスバトル１１ イマジンオモチャ
		SoundManager.eBGMLabel.E01,					// 32 ボスバトル１２ イマジンボス日掛かり
		SoundManager.eBGMLabel.Bz08N,				// 33 ボスバトル１３ 海岸ロボ
		SoundManager.eBGMLabel.B02,					// 34 ボスバトル１４ ダックビル
		SoundManager.eBGMLabel.Bz07,				// 35 ボスバトル１５ 加速バグ進攻
		SoundManager.eBGMLabel.B02E,				// 36 ボスバトル１６ ハイウェイボス 螺旋魔方陣 ★予備用に残しとく
		SoundManager.eBGMLabel.Bz07E,				// 37 ボスバトル１７ 列車ジャック勃発！
		SoundManager.eBGMLabel.E06,					// 38 ボスバトル１８ コード：和束
		SoundManager.eBGMLabel.B04_R,				// 39 ボスバトル１９ アシュレイ
		SoundManager.eBGMLabel.B01E,				// 40 ボスバトル２０ 蜷川
		SoundManager.eBGMLabel.B03_R,				// 41 ボスバトル２１ 上野
		
		SoundManager.eBGMLabel.Bz05E,				// 42 ボスバトル２２ コードNOISE専用
		SoundManager.eBGMLabel.Bz01_R,				// 43 ボスバトル２３ 宮薙マキナ、ヨヨVSカメキチ専用
		SoundManager.eBGMLabel.F03E,				// 44 ボスバトル２４ コードバイアシオン
		SoundManager.eBGMLabel.Bz07E_R,				// 45 ボスバトル２５ 鬼接近・遭遇
		SoundManager.eBGMLabel.B06_R,				// 46 ボスバトル２６ マキナ・ヨヨ専用
		SoundManager.eBGMLabel.F07E_R,				// 47 ボスバトル２７ コード・トリプレット専用
		SoundManager.eBGMLabel.Bz05E_R,				// 48 ボスバトル２８ 花子さん専用
		SoundManager.eBGMLabel.B04E_R,				// 49 ボスバトル２９ 宮薙真紀奈×2
		SoundManager.eBGMLabel.F03E_L,				// 50 ボスバトル３０ コードバイアシオン・オルタナ

		SoundManager.eBGMLabel.Bz07,				// 51 シークレットバトル SEC-10:ハイウェイ選抜①/②/③
		SoundManager.eBGMLabel.B08,					// 52 シークレットバトル SEC-23:繁華街選抜
	};


	/// <summary>
	/// The order must match sBattleLabelList entry for entry, because each ID is used directly as
	/// an index into that table.
	/// </summary>
	private enum eBattleBGMID {
		BZ01 = 0 ,				//!< バトルBGM BZ01 :	00 ノーマルバトル１
		BZ02 ,					//!< バトルBGM BZ02 :	01 ノーマルバトル２
		B06 ,					//!< バトルBGM B06 :	02 ノーマルバトル３
		BZ03 ,					//!< バトルBGM BZ03 :	03 ノーマルバトル４
		BZ04 ,					//!< バトルBGM BZ04 :	04 ノーマルバトル５
		BZ06 ,					//!< バトルBGM BZ06 :	05 ノーマルバトル６
		B03 ,					//!< バトルBGM B03 :	06 ノーマルバトル７
		B01E ,					//!< バトルBGM B01E :	07 ノーマルバトル８
		B02 ,					//!< バトルBGM B02 :	08 ノーマルバトル９
		B05 ,					//!< バトルBGM B05 :	09 ノーマルバトル１０
		BZ07E ,					//!< バトルBGM BZ07E :	10 ノーマルバトル１１
		BZ08N ,					//!< バトルBGM BZ08N :	11 ノーマルバトル１２
		B02E ,					//!< バトルBGM B02E :	12 ノーマルバトル１３
		BZ05E ,					//!< バトルBGM BZ05E :	13 ノーマルバトル１４
		BZ05ER ,				//!< バトルBGM BZ05ER :	14 ノーマルバトル１５
		BZ07 ,					//!< バトルBGM BZ07 :	15 ノーマルバトル１６
		BZ07ER ,				//!< バトルBGM BZ07ER :	16 ノーマルバトル１７
		B04 ,					//!< バトルBGM B04 :	17 ノーマルバトル１８
		BZ01R ,					//!< バトルBGM BZ01R :	18 ノーマルバトル１９
		F07ER ,					//!< バトルBGM F07ER :	19 ノーマルバトル２０
		B08 ,					//!< バトルBGM B08 :	20 ノーマルバトル２１
		BZ01_BOSS ,				//!< バトルBGM ボスバトル 01 ストーリーボス 春日部
		BZ02_BOSS ,				//!< バトルBGM ボスバトル 02 ストーリーボス カイバ
		B06_BOSS ,				//!< バトルBGM ボスバトル 03 ストーリーボス 高層ビル展望台
		BZ05_BOSS ,				//!< バトルBGM ボスバトル 04 ストーリーボス サクラサイテイル
		B03_BOSS ,				//!< バトルBGM ボスバトル 05 ストーリーボス 下水道
		BZ06R_BOSS ,			//!< バトルBGM ボスバトル 06 ストーリーボス トレインジャック
		BZ03_BOSS ,				//!< バトルBGM ボスバトル 07 ストーリーボス バベルタワー
		B05_BOSS ,				//!< バトルBGM ボスバトル 08 高層ビル展望台 親衛兵
		B04_BOSS ,				//!< バトルBGM ボスバトル 09 タワー 黒犬（グレゴリー？）
		B09_BOSS ,				//!< バトルBGM ボスバトル 10 バベルタワー 疾空五郎
		BZ04_BOSS ,				//!< バトルBGM ボスバトル 11 イマジンオモチャ
		E01_BOSS ,				//!< バトルBGM ボスバトル 12 イマジンボス日掛かり
		BZ08N_BOSS ,			//!< バトルBGM ボスバトル 13 海岸ロボ
		B02_BOSS ,				//!< バトルBGM ボスバトル 14 ダックビル
		BZ07_BOSS ,				//!< バトルBGM ボスバトル 15 加速バグ進攻
		B02E_BOSS ,				//!< バトルBGM ボスバトル 16 ハイウェイボス 螺旋魔方陣 ★予備用に残しとく
		BZ07E_BOSS ,			//!< バトルBGM ボスバトル 17 列車ジャック勃発！
		E06_BOSS ,				//!< バトルBGM ボスバトル 18 コード：和束
		B04R_BOSS ,				//!< バトルBGM ボスバトル 19 アシュレイ
		B01E_BOSS ,				//!< バトルBGM ボスバトル 20 蜷川
		B03R_BOSS ,				//!< バトルBGM ボスバトル 21 上野
		BZ05E_BOSS ,			//!< バトルBGM ボスバトル 22 コードNOISE専用
		BZ01R_BOSS ,			//!< バトルBGM ボスバトル 23 宮薙マキナ、ヨヨVSカメキチ専用
		F03E_BOSS ,				//!< バトルBGM ボスバトル 24 コードバイアシオン
		BZ07ER_BOSS ,			//!< バトルBGM ボスバトル 25 鬼接近・遭遇
		B06R_BOSS ,				//!< バトルBGM ボスバトル 26 マキナ・ヨヨ専用
		F07ER_BOSS ,			//!< バトルBGM ボスバトル 27 コード・トリプレット専用
		BZ05ER_BOSS ,			//!< バトルBGM ボスバトル 28 花子さん専用
		B04ER_BOSS ,			//!< バトルBGM ボスバトル 29 宮薙真紀奈×2
		F03EL_SEC ,				//!< バトルBGM ボスバトル 30 コードバイアシオン・オルタナ
		BZ07_SEC ,				//!< バトルBGM シークレットバトル SEC-10:ハイウェイ選抜①/②/③
		B08_SEC ,				//!< バトルBGM シークレットバトル SEC-23:繁華街選抜
		MAX ,

		/// <summary>
		/// RandomMax and None are not play IDs: the first 21 IDs are the normal tracks that may be
		/// rotated at random, and every ID below RandomMax also serves as a bit position in the
		/// chapter and used-track masks.
		/// </summary>
		RandomMax = 21 ,		//!< ノーマルバトルBGMの数
		None = 22 ,				//!< 指定なし
	};

	/// <summary> //!< バトルBGM 初期化 </summary>
	public const int cBattleBGMPrevInit = 22;

	/// <summary> //!< バトルBGM 最大数 </summary>
	public const int cBattleBGMMax = (int)eBattleBGMID.MAX;

	// 章ごとの使用BGMフラグ
	private const int cChapterBGMFlagS01 =
		(1 << (int)eBattleBGMID.BZ01);
	private const int cChapterBGMFlagS02 =
		((1 << (int)eBattleBGMID.BZ01) |
		 (1 << (int)eBattleBGMID.BZ02));
	private const int cChapterBGMFlagS03 =
		((1 << (int)eBattleBGMID.BZ01) |
		 (1 << (int)eBattleBGMID.BZ02) |
		 (1 << (int)eBattleBGMID.B06));
	private const int cChapterBGMFlagS04 =
		((1 << (int)eBattleBGMID.BZ01) |
		 (1 << (int)eBattleBGMID.BZ02) |
		 (1 << (int)eBattleBGMID.B06) |
		 (1 << (int)eBattleBGMID.BZ03));
	private const int cChapterBGMFlagJ01 =
		((1 << (int)eBattleBGMID.BZ04) |
		 (1 << (int)eBattleBGMID.BZ06) |
		 (1 << (int)eBattleBGMID.B03));
	private const int cChapterBGMFlagJ02 =
		((1 << (int)eBattleBGMID.B06) |
		 (1 << (int)eBattleBGMID.BZ04) |
		 (1 << (int)eBattleBGMID.BZ06) |
		 (1 << (int)eBattleBGMID.B03));
	private const int cChapterBGMFlagJ03 =
		((1 << (int)eBattleBGMID.BZ03) |
		 (1 << (int)eBattleBGMID.BZ04) |
		 (1 << (int)eBattleBGMID.BZ06) |
		 (1 << (int)eBattleBGMID.B03));
	private const int cChapterBGMFlagB01 =
		((1 << (int)eBattleBGMID.B01E) |
		 (1 << (int)eBattleBGMID.B02) |
		 (1 << (int)eBattleBGMID.B05) |
		 (1 << (int)eBattleBGMID.BZ07E));
	private const int cChapterBGMFlagB02 =
		((1 << (int)eBattleBGMID.BZ01) |
		 (1 << (int)eBattleBGMID.B06) |
		 (1 << (int)eBattleBGMID.BZ06) |
		 (1 << (int)eBattleBGMID.B01E) |
		 (1 << (int)eBattleBGMID.B02) |
		 (1 << (int)eBattleBGMID.B05) |
		 (1 << (int)eBattleBGMID.BZ07E) |
		 (1 << (int)eBattleBGMID.BZ08N));
	private const int cChapterBGMFlagB03 =
		((1 << (int)eBattleBGMID.BZ02) |
		 (1 << (int)eBattleBGMID.BZ03) |
		 (1 << (int)eBattleBGMID.B03) |
		 (1 << (int)eBattleBGMID.B01E) |
		 (1 << (int)eBattleBGMID.B02) |
		 (1 << (int)eBattleBGMID.B05) |
		 (1 << (int)eBattleBGMID.BZ07E) |
		 (1 << (int)eBattleBGMID.B02E));
	// BZ01 ～ B02E
	private const int cChapterBGMFlagB04 = (1 << ((int)eBattleBGMID.B02E + 1)) - 1;
	// ノーマルバトルBGMすべて
	private const int cChapterBGMFlagSecret = (1 << (int)eBattleBGMID.RandomMax) - 1;
	// BZ05E ～ B08
	private const int cChapterBGMFlagAfter = cChapterBGMFlagSecret & ~cChapterBGMFlagB04;

	// テーブル
	static int[] sChapterBattleBGMTable = {
		cChapterBGMFlagS01 ,
		cChapterBGMFlagS02 ,
		cChapterBGMFlagS03 ,
		cChapterBGMFlagS03 ,
		cChapterBGMFlagS04 ,
		cChapterBGMFlagS04 ,
		cChapterBGMFlagS04 ,
		cChapterBGMFlagJ01 ,
		cChapterBGMFlagJ01 ,
		cChapterBGMFlagJ01 ,
		cChapterBGMFlagJ02 ,
		cChapterBGMFlagJ03 ,
		cChapterBGMFlagJ02 ,
		cChapterBGMFlagJ03 ,
		cChapterBGMFlagB01 ,
		cChapterBGMFlagB01 ,
		cChapterBGMFlagB01 ,
		cChapterBGMFlagB01 ,
		cChapterBGMFlagB02 ,
		cChapterBGMFlagB03 ,
		cChapterBGMFlagB04 ,
		cChapterBGMFlagSecret ,
	};

	//--------------------------------------------------------

	/// <summary>
	/// バトルBGMのセットをする
	/// </summary>
	public static void SetBattleBGM() {

		BattleParam lBattleParam = BattleParam.GetBattleParam;

		// BGMを再生しない指定
		if( BattleParam.IsBattleFlag( BattleParam.eBattleFlag.NOREPLAY_BGM ) ) {
			return ;
		}

		//--------------------------
		// ストーリー、コード・トリプレット専用ミッションの特殊にならざるをえないBGM

		// シークレットミッション
		if(
			lBattleParam.CurrentEnemySetID >= mm.EMonsterSet.SEC_00 &&
			lBattleParam.CurrentEnemySetID <= mm.EMonsterSet.SEC_21 ) {
			PlayBattleBGM( eBattleBGMID.B08_SEC );
			return ;
		}

		// タイムアタック
		// バスチャレンジ除外
		if( lBattleParam.Mode == BattleParam.eBattleMode.TimeAttack &&
			lBattleParam.ID != BattleParam.eBattleID.B8_SPB_02  &&
			lBattleParam.CurrentEnemySetID != mm.EMonsterSet.BOS_06 &&
			lBattleParam.CurrentEnemySetID != mm.EMonsterSet.BOS_SEC ) {
			PlayBattleBGM( eBattleBGMID.BZ07_SEC );
			return ;
		}

		eBattleBGMID lPlayID = eBattleBGMID.MAX;

		// ストーリー、トリプレットのBGMチェック
		switch( lBattleParam.CurrentEnemySetID ) {

		//-------- ストーリー
		// 春日部２つ
		case mm.EMonsterSet.BOS_00:				// ストーリーエネミー1（春日部）日記「妬みが過ぎて空を飛びました」
			lPlayID = eBattleBGMID.B03_BOSS;
			break;
		case mm.EMonsterSet.BOS_00_01:			// ストーリーエネミー1  妬と憎悪（とぎじき）
			lPlayID = eBattleBGMID.B03R_BOSS;
			break;

		case mm.EMonsterSet.BOS_01:				// ストーリーエネミー2（カイバ）
			lPlayID = eBattleBGMID.B05_BOSS;
			break;

		case mm.EMonsterSet.BOS_02_00:			// ストーリーエネミー3 ねこうるふ
		case mm.EMonsterSet.BOS_02_01:			// ストーリーエネミー3 じんめん
		case mm.EMonsterSet.BOS_02_02:			// ストーリーエネミー3 きゅうび
		case mm.EMonsterSet.BOS_02_03:			// ストーリーエネミー3 うわん
		case mm.EMonsterSet.BOS_02_04:			// ストーリーエネミー3 かまきり
			lPlayID = eBattleBGMID.B06R_BOSS;
			break;

		case mm.EMonsterSet.BOS_03_00:			// ストーリーエネミー4 おおきみねずみ
		case mm.EMonsterSet.BOS_03_01:			// ストーリーエネミー4 はなこ
		case mm.EMonsterSet.BOS_03_02:			// ストーリーエネミー4 ひとだま
		case mm.EMonsterSet.BOS_03_03:			// ストーリーエネミー4 おに
			lPlayID = eBattleBGMID.BZ07E_BOSS;
			break;
		case mm.EMonsterSet.BOS_03_01B:			// ストーリーエネミー4 はなこ二回目
			lPlayID = eBattleBGMID.BZ07ER_BOSS;
			break;

		case mm.EMonsterSet.BOS_04:				// ストーリーエネミー5（トレインジャック疾空）
			lPlayID = eBattleBGMID.B04_BOSS;
			break;

		case mm.EMonsterSet.BOS_10_0:			// ストーリーエネミー7 りゅうとう
		case mm.EMonsterSet.BOS_10_1:			// ストーリーエネミー7 がくと
		case mm.EMonsterSet.BOS_10_2:			// ストーリーエネミー7 ごうへん
		case mm.EMonsterSet.BOS_10_3:			// ストーリーエネミー7 しにゃがみ
			lPlayID = eBattleBGMID.BZ08N_BOSS;
			break;

		case mm.EMonsterSet.BOS_15:				// ストーリーエネミー8 おばけリュウキ
		case mm.EMonsterSet.BOS_16:				// ストーリーエネミー8 おばけマキナ
			lPlayID = eBattleBGMID.BZ05E_BOSS;
			break;
		case mm.EMonsterSet.BOS_15_16:			// ストーリーエネミー9 りゅき
		case mm.EMonsterSet.BOS_15_16_2:		// ストーリーエネミー10 まきる
			lPlayID = eBattleBGMID.BZ01R_BOSS;
			break;

		case mm.EMonsterSet.BOS_11:				// ストーリーエネミー11（メグレズロボ）
			lPlayID = eBattleBGMID.F07ER_BOSS;
			break;

		// 5人組みに対する、宮薙マキナ
		case mm.EMonsterSet.BOS_05_00:			// ストーリーエネミー6 ダンゴ
		case mm.EMonsterSet.BOS_05_01:			// ストーリーエネミー6 シュレディンガー
			lPlayID = eBattleBGMID.BZ05ER_BOSS;
			break;

		case mm.EMonsterSet.BOS_06:				// ストーリーエネミー12（鬼）
		case mm.EMonsterSet.BOS_SEC:			// ストーリーエネミー13（鬼）
			lPlayID = eBattleBGMID.B04ER_BOSS;
			break;

		//-------- イマジンバトル
		case mm.EMonsterSet.Btl_Tutorial_05:	// TutorialBattleBoss	/* ボスバグポータルNPC前座 */
			lPlayID = eBattleBGMID.BZ01_BOSS;
			break;
		case mm.EMonsterSet.EBTL_S2_03:			// BTL_S2_03	/* 春日部駅前ふふっデス */
			lPlayID = eBattleBGMID.BZ02_BOSS;
			break;
		case mm.EMonsterSet.EBTL_S2_04:			// BTL_S2_04	/* 春日部図書館屋上 */
		case mm.EMonsterSet.Btl_Tutorial_09:	// TutorialBattleBoss	/* 黒ソ */
			lPlayID = eBattleBGMID.B06_BOSS;
			break;
		case mm.EMonsterSet.NEG_00:				// 通常バトル	/* NEG */
			lPlayID = eBattleBGMID.BZ05_BOSS;
			break;
		case mm.EMonsterSet.EBTL_S4_01:			// BTL_S4_01	/* 高層ビル展望台 */
			lPlayID = eBattleBGMID.BZ03_BOSS;
			break;
		case mm.EMonsterSet.EBTL_S4_02:			// BTL_S4_02	/* マジカルホンモノ＆マジカルニセモノ */
			lPlayID = eBattleBGMID.BZ06R_BOSS;
			break;
		case mm.EMonsterSet.EBTL_S5_02:			// BTL_S5_02	/* 洞窟 */
			lPlayID = eBattleBGMID.B05_BOSS;
			break;
		case mm.EMonsterSet.EBTL_Y1_01:			// BTL_Y1_01	/* サクラ・ザ・サイレンス */
			lPlayID = eBattleBGMID.BZ03_BOSS;
			break;
		case mm.EMonsterSet.Btl_Tutorial_10:	// TutorialBattleBoss	/* オルテンシア */
			lPlayID = eBattleBGMID.BZ04_BOSS;
			break;
		case mm.EMonsterSet.EBTL_Y1_02:			// BTL_Y1_02	/* シルバーグレゴリー */
			lPlayID = eBattleBGMID.B09_BOSS;
			break;
		case mm.EMonsterSet.EBTL_Y2_01:			// BTL_Y2_01	/* 複シュレディンガー */
			lPlayID = eBattleBGMID.BZ07_BOSS;
			break;
		case mm.EMonsterSet.EBTL_Y5_02:			// BTL_Y5_02	/* 下水道 */
			lPlayID = eBattleBGMID.B02_BOSS;
			break;
		case mm.EMonsterSet.EBTL_Y6_01:			// BTL_Y6_01	/* 高速のバグ */
			lPlayID = eBattleBGMID.BZ07_BOSS;
			break;
		case mm.EMonsterSet.EBTL_Y6_03:			// BTL_Y6_03	/* 螺旋魔方陣 */
			lPlayID = eBattleBGMID.B02E_BOSS;
			break;
		case mm.EMonsterSet.EBTL_B1_01:			// BTL_B1_01	/* 和束 */
			lPlayID = eBattleBGMID.E06_BOSS;
			break;
		case mm.EMonsterSet.EBTL_B1_02:			// BTL_B1_02	/* シャムネコ */
			lPlayID = eBattleBGMID.B04R_BOSS;
			break;
		case mm.EMonsterSet.Btl_Tutorial_11:	// TutorialBattleBoss	/* 蜷川 */
			lPlayID = eBattleBGMID.B01E_BOSS;
			break;
		case mm.EMonsterSet.EBTL_B2_01:			// BTL_B2_01	/* バベルの羊 */
			lPlayID = eBattleBGMID.BZ03_BOSS;
			break;
		case mm.EMonsterSet.EBTL_B2_02:			// BTL_B2_02	/* NEG */
			lPlayID = eBattleBGMID.F03EL_SEC;
			break;
		case mm.EMonsterSet.EBTL_B5_02:			//  BTL_B5_02	/* 黄昏カー */
			lPlayID = eBattleBGMID.F03E_BOSS;
			break;

		//-------- それ以外
		default:
			// Any enemy set without a fixed track takes the next random normal track for the
			// current chapter.
			lPlayID = GetPlayNormalBGM();
			break;
		}

		PlayBattleBGM( lPlayID );
	}

	/// <summary>
	/// 通常BGMの偏りをなくすBGMを取得
	/// </summary>
	private static eBattleBGMID GetPlayNormalBGM() {

		PlayerParam lPlayerParam = PlayerParam.GetPlayerParam;
		// 章のBGM使用テーブル取得
		int lLocalTableChapterBGMLimitFlag = sChapterBattleBGMTable[(int)lPlayerParam.ChapterID];

		// このなかには現在選ばれていない、次の再生候補として使用可能なBGMのビット列が作られる
		eBattleBGMID[] lCanPlayBGM;			// 再生可能なBGMのすべての配列が作られる
		// Candidates are the chapter's tracks that are not yet marked as used since the last
		// reset.
		int lPlayableList = GetPlayNormalBGMNum( lLocalTableChapterBGMLimitFlag , out lCanPlayBGM );

		// 候補がなくなったときに回復させる
		if( lPlayableList == 0 ) {
			// 再生済みBGMをオールクリア
			lPlayerParam.BattleBGMUsedFlag = 0;

			// 他にBGMの用意がある場合は前回BGMは外す
			if( GetPlayFlagBGMNum( lLocalTableChapterBGMLimitFlag ) > 1 ) {
				lPlayerParam.BattleBGMUsedFlag |= (1 << ( lPlayerParam.BattleBGMPrevID & 31 ));
			}

			// リトライ
			lPlayableList = GetPlayNormalBGMNum( lLocalTableChapterBGMLimitFlag , out lCanPlayBGM );
		}

		// ランダムによって次の再生するIDを決める
		int lRandID = UnityEngine.Random.Range( 0 , lPlayableList ) ;

		// 再生するID
		eBattleBGMID lPlayID = lCanPlayBGM[lRandID];

		return lPlayID;
	}

	private static int GetPlayNormalBGMNum( int inChapterBGMFlag , out eBattleBGMID[] outBattleBGMTable ) {
		PlayerParam lPlayerParam = PlayerParam.GetPlayerParam;
		int lPlayableList = 0;

		//再生できるBGMの箱の
		outBattleBGMTable = new eBattleBGMID[ (int)eBattleBGMID.RandomMax ];
		// とりあえず埋める
		for( int lCnt = 0; lCnt < (int)eBattleBGMID.RandomMax; lCnt++) {
			// Padding only; slots at or past the returned count are never read.
			outBattleBGMTable[lCnt] = eBattleBGMID.BZ02_BOSS;
		}

		// C#では32ビットまで
		for( int lChapterBGM = 0; lChapterBGM < (int)eBattleBGMID.RandomMax; lChapterBGM++) {
			// 章BGMに使われている場合は処理
			if( ( (1 << lChapterBGM) & inChapterBGMFlag ) > 0) {
				// ノーマルBGMビットに、引数の章に含まれるBGMが立っていない場合チェック
				if( ( lPlayerParam.BattleBGMUsedFlag & (1 << lChapterBGM) ) == 0 ) {
					// 入力したBGM配列に登録
					outBattleBGMTable[lPlayableList] = (eBattleBGMID)lChapterBGM;
					lPlayableList++ ;
				}
			}
		}

		return lPlayableList;
	}

	/// <summary>
	/// このフロアのBGMが存在するかチェック
	/// </summary>
	/// <returns>　このフロアに使用されるBGMの数を返します</returns>
	private static int GetPlayFlagBGMNum( int inChapterBGMFlag ) {

		int lCheckFlag = 0;

		// C#では32ビットまで
		for( int lChapterBGM = 0; lChapterBGM < (int)eBattleBGMID.RandomMax; lChapterBGM++) {
			// 章BGMに使われている場合は処理
			if( ( (1 << lChapterBGM) & inChapterBGMFlag ) > 0 ) {
				lCheckFlag++;
			}
		}

		return lCheckFlag;
	}

	/// <summary>
	/// バトルBGMの再生をします。
	/// </summary>
	private static void PlayBattleBGM( eBattleBGMID inID ) {

		BattleParam lBattleParam = BattleParam.GetBattleParam;

		// 通常BGMの時【とはいえ２回目以上】
		if( inID < eBattleBGMID.RandomMax && lBattleParam.Round >= 1 ) {
			// 今まで再生されてきたBGMが通常BGMだったらそのまま継続
			if( lBattleParam.PrevBGM < (int)eBattleBGMID.RandomMax ) {
				return ;
			}

			// 戦闘開始時に決めたBGMが設定されている場合上書き
			if( lBattleParam.NormalBGM != cBattleBGMMax ) {
				inID = (eBattleBGMID)lBattleParam.NormalBGM;
			}
		}

		// 最初のときか、チュートリアルの時は再生
		if( lBattleParam.Phase == 0 ||
			 lBattleParam.Mode == BattleParam.eBattleMode.Tutorial) {

			// BGM再生
			SoundManager.PlayBGM( sBattleLabelList[(int)inID] );

			// 現在再生中のBGM保管
			lBattleParam.PrevBGM = (int)inID;

			// ノーマルBGMの類いであり、ノーマルBGMとしてセットされていないなら記録
			if( inID < eBattleBGMID.RandomMax && lBattleParam.NormalBGM == cBattleBGMMax ) {
				lBattleParam.NormalBGM = (int)inID;
			}
		}

		// BGM使用状況をフラグ化しておく
		SetUseBGM( inID );
	}

	/// <summary>
	/// 使用したBGMのフラグを制作
	/// </summary>
	private static void SetUseBGM( eBattleBGMID inID ) {
		// BGMの変換
		if( inID >= eBattleBGMID.RandomMax ) {
			bool lErrorBGM = false;
			// 上で調べているが、保険的
			switch( inID ) {
				case eBattleBGMID.BZ01_BOSS:
					inID = eBattleBGMID.BZ01;
					break;
				case eBattleBGMID.BZ02_BOSS:
					inID = eBattleBGMID.BZ02;
					break;
				case eBattleBGMID.B06_BOSS:
					inID = eBattleBGMID.B06;
					break;
				case eBattleBGMID.BZ03_BOSS:
					inID = eBattleBGMID.BZ03;
					break;
				case eBattleBGMID.BZ04_BOSS:
					inID = eBattleBGMID.BZ04;
					break;
				case eBattleBGMID.B03_BOSS:
					inID = eBattleBGMID.B03;
					break;
				case eBattleBGMID.B01E_BOSS:
					inID = eBattleBGMID.B01E;
					break;
				case eBattleBGMID.B02_BOSS:
					inID = eBattleBGMID.B02;
					break;
				case eBattleBGMID.B05_BOSS:
					inID = eBattleBGMID.B05;
					break;
				case eBattleBGMID.BZ07E_BOSS:
					inID = eBattleBGMID.BZ07E;
					break;
				case eBattleBGMID.BZ08N_BOSS:
					inID = eBattleBGMID.BZ08N;
					break;
				case eBattleBGMID.B02E_BOSS:
					inID = eBattleBGMID.B02E;
					break;
				default:
					// エラー
					lErrorBGM = true;
					break;
			}

			if( lErrorBGM ) {
				return;
			}
		}

		PlayerParam lPlayerParam = PlayerParam.GetPlayerParam;
		// The & 31 keeps the shift inside a 32-bit int; valid IDs here are all below 21.
		lPlayerParam.BattleBGMUsedFlag |= (1 << ( (int)inID & 31 )) ;		// C#では32ビットまで
		// Feeds the repeat check used when the used-track mask is reset.
		lPlayerParam.BattleBGMPrevID = (int)inID;
	}

}
