using UnityEngine;

/// <summary>
/// スクリプト全般で使うかもしれないスタブ群
/// </summary>
public class ChapterStub
{
	/// <summary>
	/// Flags of the three tutorial-battle noise symbols (E2 so002), read by the help tutorial
	/// </summary>
	public enum eADV_FLAG
	{
		SECRET_PICNIC = (int)ChapterE2.FLG.e_02_so002_01,
		CHAIN_STRIKE = (int)ChapterE2.FLG.e_02_so002_02,
		GUARD = (int)ChapterE2.FLG.e_02_so002_03,
	}

	#region _ItemFuncs_
	/// <summary>
	/// These three item setters and the two badge setters go through EventManager, while the
	/// NoEffect variants further down call ParameterUtility.ItemGet directly.
	/// </summary>
	public static void SetItemEquip(int inItem)	{ EventManager.S_GetItem(inItem);		}
	public static void SetItemFood(int inItem)	{ EventManager.S_GetItem(inItem);		}
	public static void SetItemTreasure(int inItem) { EventManager.S_GetItem(inItem);	}
	public static void SetMasterBadge(int inBadge)	{ EventManager.S_GetMasterBadge(inBadge);	}
	public static void SetStockBadge(int inBadge)	{ EventManager.S_GetStockBadge(inBadge);	}

	/// <summary>
	/// アイテムの有無を確認( 装備品:inLvは0  )
	/// </summary>
	/// <param name="inItem">アイテムナンバーを指定。</param>
	/// <param name="inNum">設定数量を指定</param>
	/// <returns>true:有 false:無</returns>
	public static bool CheickItemEquipHave(int inItem, int inNum) { return ParameterUtility.CheckItemHave(inItem, inNum, 0); }

	/// <summary>
	/// アイテムの有無を確認( 食品:inLvは0 )
	/// </summary>
	/// <param name="inItem">アイテムナンバーを指定。</param>
	/// <param name="inNum">設定数量を指定</param>
	/// <returns>true:有 false:無</returns>
	public static bool CheickItemFoodHave(int inItem, int inNum) { return ParameterUtility.CheckItemHave(inItem, inNum, 0); }

	/// <summary>
	/// アイテムの有無を確認( 宝物:inLvは0 )
	/// </summary>
	/// <param name="inItem">アイテムナンバーを指定。</param>
	/// <param name="inNum">設定数量を指定</param>
	/// <returns>true:有 false:無</returns>
	public static bool CheickItemTreasureHave(int inItem, int inNum) { return ParameterUtility.CheckItemHave(inItem, inNum, 0); }


	/// <summary>
	/// アイテムの有無を確認(inItemをLv付きで記入）
	/// </summary>
	/// <param name="inItem">アイテムナンバーを指定。</param>
	/// <param name="inNum">設定数量を指定</param>
	/// <param name="inLv">バッヂの所持状況（直接ドリームバッヂのリストを指定すればいい）</param>
	/// <returns>true:有 false:無</returns>
	public static bool CheickItemBadgeHave(int inItem, int inNum, int inLv) { return ParameterUtility.CheckItemHave(inItem, inNum, inLv); }

	/// <summary>
	/// アイテムを入手（効果なし装備品)
	/// </summary>
	/// <param name="inItem">アイテムナンバーを指定。</param>
	public static void SetItemEquipNoEffect(int inItem) { ParameterUtility.ItemGet(inItem, ParameterUtility.eItemGetFlag.Default); }

	/// <summary>
	/// アイテムを入手（効果なし食品)
	/// </summary>
	/// <param name="inItem">アイテムナンバーを指定。</param>
	public static void SetItemFoodNoEffect(int inItem) { ParameterUtility.ItemGet(inItem, ParameterUtility.eItemGetFlag.Default); }

	/// <summary>
	/// アイテムを入手（効果なし宝物)
	/// </summary>
	/// <param name="inItem">アイテムナンバーを指定。</param>
	public static void SetItemTreasureNoEffect(int inItem) { ParameterUtility.ItemGet(inItem, ParameterUtility.eItemGetFlag.Default); }

	/// <summary>
	/// アイテムを入手（マスタードリームバッヂ)
	/// </summary>
	/// <param name="inItem">アイテムナンバーを指定。</param>
	public static void SetMasterBadgeNoEffect(int inItem) { ParameterUtility.ItemGet(inItem, ParameterUtility.eItemGetFlag.MasterBadge); }

	/// <summary>
	/// アイテムを入手（ストックドリームバッヂ)
	/// </summary>
	/// <param name="inItem">アイテムナンバーを指定。</param>
	public static void SetStockBadgeNoEffect(int inItem) { ParameterUtility.ItemGet(inItem, ParameterUtility.eItemGetFlag.StockBadge); }

	#endregion

	/// <summary>
	/// フラグを一時的に変更しなくするスイッチ
	/// </summary>
	public static bool IsNotCallFlag { get; set; }

	/// <summary>
	/// フラグをセットする
	/// </summary>
	/// <param name="inNum">フラグ番号を決められていない場合は好きな番号を使える</param>
	public static void SetFlag(int inNum)
	{
		// IsNotCallFlag suppresses only writes. Flag reads in isFlagON and isFlagOFF still reach
		// FieldManager while it is set.
		if(IsNotCallFlag == false)
		{
			FieldManager.Seq_Fld_SetFlg(inNum);
		}
	}

	/// <summary>
	/// フラグをリセットする
	/// </summary>
	/// <param name="inNum">フラグ番号を決められていない場合は好きな番号を使える</param>
	public static void ResetFlag(int inNum)
	{
		// Uses the same IsNotCallFlag gate as SetFlag, so a reset is also dropped while the switch
		// is on.
		if(IsNotCallFlag == false)
		{
			FieldManager.Seq_Fld_ResetFlg(inNum);
		}
	}

	/// <summary>
	/// フラグがOFFかどうかをチェックする
	/// </summary>
	/// <param name="inNum">フラグ番号を決められていない場合は好きな番号を使える</param>
	/// <returns>
	/// true : OFFだった
	/// false : OFFではない
	/// </returns>
	public static bool isFlagOFF(int inNum)
	{
		// This is the exact negation of isFlagON. Both read the same FieldManager flag.
		return FieldManager.Seq_Fld_GetFlg(inNum) == false;
	}
	/// <summary>
	/// フラグがONかどうかをチェックする
	/// </summary>
	/// <param name="inNum">フラグ番号を決められていない場合は好きな番号を使える</param>
	/// <returns>
	/// true : ONだった
	/// false : ONではない
	/// </returns>
	public static bool isFlagON(int inNum)
	{
		return FieldManager.Seq_Fld_GetFlg(inNum);
	}

	/// <summary>
	/// マップをセットする(イベントは何でもいい)
	/// </summary>
	/// <param name="inMap">マップを指定</param>
	public static void FldInitSetMap(FieldMap.eIdx inMap)
	{
		// Only sets the map. The jump position is set separately by SET_MAPJUMP.
		FieldManager.StaticInit(inMap);
	}

	/// <summary>
	/// マップジャンプをセットする(マップのセットは含まれない)
	/// </summary>
	/// <param name="inMap">マップを指定</param>
	/// <param name="inX">X座標を指定</param>
	/// <param name="inY">Y座標を指定</param>
	/// <param name="inIsEffect">あしあとのエフェクトをつけるかどうか</param>
	public static void SET_MAPJUMP(FieldMap.eIdx inMap, int inX, int inY, bool inIsEffect)
	{
		// Coordinates are passed through unchanged, with no range check here.
		FieldManager._SetMapJumpPos(inMap, inX, inY, inIsEffect);
	}
	
	/// <summary>
	/// マップジャンプをセットする(マップのセットは含まれない)
	/// </summary>
	/// <param name="inMap">マップを指定</param>
	/// <param name="inIsEffect">あしあとのエフェクトをつけるかどうか</param>
	public static void SET_MAPJUMP_Center(FieldMap.eIdx inMap, bool inIsEffect)
	{
	}

	/// <summary>
	/// 起動イベントをセットする
	/// </summary>
	/// <param name="inEvent">イベントを指定</param>
	public static void FldInitSetEvent(EventList.FLD_EVENT inEvent)
	{
		// Nothing is written while IsNotCallFlag is set. That includes EnterMode and the event
		// number.
		if (IsNotCallFlag == false)
		{
			// Unlike MoveToEvent, this also records EventNum and rewinds TalkSeq to 0, so the
			// event's talk starts from its first step.
			Global.GetFieldParam().EnterMode = FieldParam.FLD_ENTERMODE.NORMAL;
			Global.GetFieldParam().IsSetEvent = true;
			Global.GetFieldParam().EventNum = (int)inEvent;
			Global.GetFieldParam().TalkSeq = 0;
			EventManager.S_pEventSetEx((int)inEvent);
		}
	}

	/// <summary>
	/// Roadを設定(Shopが閉じたときにTOJIにしない)
	/// </summary>
	/// <param name="inSet"></param>
	public static void FldInitSetRoadAllSet(FieldMapJump.FLD_PASSAGE inSet)
	{
		// Sets every road from the one status. Per the summary, shop closing does not force roads
		// to TOJI afterwards.
		FieldMapJump.Fld_Road_NoShop_Init(inSet);
	}

	/// <summary>
	/// Roadを設定
	/// </summary>
	/// <param name="inRoad">eで決められた道路を指定</param>
	/// <param name="inStatus">オープンや閉鎖などのステータス指定</param>
	public static void FldInitSetRoadStatus(FieldMapJump.eRoad inRoad, FieldMapJump.FLD_PASSAGE inStatus = FieldMapJump.FLD_PASSAGE.USE)
	{
		// The road enum value is used directly as the RoadStatus index. There is no bounds check
		// here.
		Global.GetFieldParam().RoadStatus[(int)inRoad] = inStatus;
	}

	/// <summary>
	/// ムービーなどを起動させるコードをセットする(ユーザが操作できるタイミング）
	/// </summary>
	/// <param name="inComic">起動したいコミック/ムービーIDを指定</param>
	public static void FldInitSetComicEvent(FlashDef.IDX inComic)
	{
		// Unlike EventToComicEvent, this is not gated by IsNotCallFlag and leaves FlashReturnMode
		// untouched.
		Global.GetFieldParam().FlashMovie = (int)inComic;
	}

	/// <summary>
	/// ムービーなどを起動させるコードをセットする
	/// </summary>
	/// <param name="inComic">起動したいコミック/ムービーIDを指定</param>
	public static void EventToComicEvent(FlashDef.IDX inComic)
	{
		// Both comic setters write the movie id and the return mode together, or write neither.
		if (IsNotCallFlag == false)
		{
			Global.GetFieldParam().FlashMovie = (int)inComic;
			// FLD return mode sends play back to the field after the movie. The ChapterEnd variant
			// uses INITCHAPTER instead.
			Global.GetFieldParam().FlashReturnMode = FieldParam.FLASH_RETURNMODE.FLD;
		}
	}
	/// <summary>
	/// ムービーなどを起動させるコードをセットする
	/// </summary>
	/// <param name="inComic">起動したいコミック/ムービーIDを指定</param>
	public static void EventToComicEventChapterEnd(FlashDef.IDX inComic)
	{
		if (IsNotCallFlag == false)
		{
			Global.GetFieldParam().FlashMovie = (int)inComic;
			Global.GetFieldParam().FlashReturnMode = FieldParam.FLASH_RETURNMODE.INITCHAPTER;
		}
	}

	/// <summary>
	/// ミニゲームを起動させるコードをセットする
	/// </summary>
	/// <param name="inWinEvent">勝った場合に起動したいイベントを指定</param>
	/// <param name="inLoseEvent">負けた場合に起動したいイベントを指定</param>
	/// <param name="inStage">ステージ</param>
	public static void EventToMiniGameSetRound(EventList.FLD_EVENT inWinEvent, EventList.FLD_EVENT inLoseEvent, BeBadge_SingleData.stage inStage)
	{
		// The win and lose events are handed over as is; which one runs is decided by the
		// mini-game.
		EventManager.instance.EventToMiniGame( inWinEvent, inLoseEvent, inStage);
	}

	/// <summary>
	/// パートナーをセットする
	/// </summary>
	/// <param name="inType">パートナーの種類を指定</param>
	public static void PARTNER_SET(PlayerParam.ePartnerType inType)
	{
		// The PARTNER_ON global flag and Neku.Partner are changed as a pair. PARTNER_RESET undoes
		// both, so keep them in step.
		Global.GetFieldParam().SetGlobalFlg(FieldParam.FLD_GLOBAL_FLG.PARTNER_ON);
		PlayerParam.GetPlayerParam.Neku.Partner = inType;
	}

	/// <summary>
	/// パートナーをリセットする
	/// </summary>
	public static void PARTNER_RESET()
	{
		Global.GetFieldParam().ResetGlobalFlg(FieldParam.FLD_GLOBAL_FLG.PARTNER_ON);
		// The reset stores ePartnerType.None rather than leaving the previous partner type behind.
		PlayerParam.GetPlayerParam.Neku.Partner = PlayerParam.ePartnerType.None;
	}

	/// <summary>
	/// 戦闘へイベントをセットする
	/// </summary>
	/// <param name="inBattleID">戦闘画面で登録してあるIDを入力する</param>
	public static void EventToBattle(BattleParam.eBattleID inBattleID)
	{
		EventManager.Seq_Fld_SetToBattle(inBattleID);
	}

	/// <summary>
	/// ショップへイベントをセットする
	/// </summary>
	/// <param name="inType">inTypeを指定</param>
	public static void EventToShop(PlayerParam.eShopType inType)
	{
		EventManager.instance.ToShop(inType);
	}

	/// <summary>
	/// 移動へイベントをセットする
	/// </summary>
	/// <param name="inEvent">起動したいイベントを指定</param>
	public static void MoveToEvent(EventList.FLD_EVENT inEvent)
	{
		if (IsNotCallFlag == false)
		{
			// Like FldInitSetEvent, but EventNum and TalkSeq are left as they were.
			Global.GetFieldParam().EnterMode = FieldParam.FLD_ENTERMODE.NORMAL;
			Global.GetFieldParam().IsSetEvent = true;
			EventManager.S_pEventSetEx((int)inEvent);
		}
	}

	/// <summary>
	/// 走査が完了したかどうかを確認
	/// </summary>
	/// <param name="inScan">FIMAPにある走査番号を入力</param>
	/// <returns>存在しない場合は何もせずにfalseを返す</returns>
	public static bool isScanEnd(int inScan)
	{
		// Per the doc comment, an unknown scan number gives false rather than an error.
		return FieldScan.instance.Seq_Fld_isDetailScan(inScan);
	}

	/// <summary>
	/// マップジャンプが可能かどうかを確認する
	/// </summary>
	/// <param name="inRoad">FieldMapJumpにあるないパブリック変数のなかにあるeRoadから選ぶ</param>
	/// <returns></returns>
	public static bool isMapJumpEnter(FieldMapJump.eRoad inRoad)
	{
		// mLineDst is cleared first, so a failed check never leaves an earlier destination behind.
		// Afterwards it holds this road's destination, or null.
		Global.GetFieldParam().mLineDst = null;
		var line_dst = FieldMap.IsMapJumpIn(inRoad);
		Global.GetFieldParam().mLineDst = line_dst;
		return line_dst != null;
	}

	/// <summary>
	/// メールを出現させる
	/// </summary>
	/// <param name="inEvent"></param>
	public static void FldSetMailEvent(EventList.FLD_EVENT inEvent)
	{
		// The mail event id is stored before U_GOT_MAIL is raised, so the flag never points at an
		// old event.
		Global.GetFieldParam().MailEvent = (int)inEvent;
		Global.GetFieldParam().SetGlobalFlg(FieldParam.FLD_GLOBAL_FLG.U_GOT_MAIL);
	}

	/// <summary>
	/// メニューのマップに電気が走る演出をつける(通常は使わない)
	/// </summary>
	public static void SetMenuMapWaveFlg(FieldMap.eIdx inMap)
	{
		FieldManager.Seq_Fld_MenuMapFlg(inMap, PlayerParam.eMenuMapFlag.ElectricWave);
	}
	/// <summary>
	/// メニューのマップにビックリマークの演出をつける(通常は使わない)
	/// </summary>
	public static void SetMenuMapExcalmationFlg(FieldMap.eIdx inMap)
	{
		FieldManager.Seq_Fld_MenuMapFlg(inMap, PlayerParam.eMenuMapFlag.Exclamation);
	}

	/// <summary>
	/// メニューのマップにある電気が走る演出を解除する(通常は使わない)
	/// </summary>
	public static void ResetMenuMapWaveFlg(FieldMap.eIdx inMap)
	{
		FieldManager.Seq_Fld_ResetMenuMapFlg(inMap, PlayerParam.eMenuMapFlag.ElectricWave);
	}
	/// <summary>
	/// メニューのマップにあるビックリマークの演出を解除する(通常は使わない)
	/// </summary>
	public static void ResetMenuMapExcalmationFlg(FieldMap.eIdx inMap)
	{
		FieldManager.Seq_Fld_ResetMenuMapFlg(inMap, PlayerParam.eMenuMapFlag.Exclamation);
	}

	/// <summary>
	/// 全てのマップにある電気が走る演出を解除する(通常は使わない)
	/// </summary>
	public static void AllResetMenuMapWaveFlg()
	{
		FieldManager.Seq_Fld_AllResetMenuFlg(PlayerParam.eMenuMapFlag.ElectricWave);
	}
	/// <summary>
	/// 全てのマップにあるビックリマークの演出を解除する(通常は使わない)
	/// </summary>
	public static void AllResetMenuMapExcalmationFlg()
	{
		FieldManager.Seq_Fld_AllResetMenuFlg(PlayerParam.eMenuMapFlag.Exclamation);
	}

	/// <summary>
	/// Npcの初期化が必要な場合に使う
	/// </summary>
	public static void FldEventNpcInit()
	{
	}

	/// <summary>
	/// Playerの座標を設定する場合に使う
	/// </summary>
	/// <param name="inX">X座標</param>
	/// <param name="inY">Y座標</param>
	public static void FldInitSetPlayerXY(int inX, int inY)
	{
		// PlayerPos is stored as a Vector2 from ints. isSquare and isCircle read this same value.
		Global.GetFieldParam().PlayerPos = new Vector2(inX, inY);
	}
	/// <summary>
	/// Rect内にいるかを確認する
	/// </summary>
	/// <param name="inLeft">左</param>
	/// <param name="inUp">上</param>
	/// <param name="inRight">右</param>
	/// <param name="inDown">下</param>
	/// <returns>
	/// true : Rect内にいる
	/// false : Rect外にいる
	/// </returns>
	public static bool isSquare(int inLeft, int inUp, int inRight, int inDown)
	{
		// All four tests are strict, so a point on an edge counts as outside. For example, with
		// left 100 and right 200, x = 100 gives false. The check also needs inUp < y < inDown, so
		// inUp must be the smaller y.
		if (inLeft < Global.GetFieldParam().PlayerPos.x)
		{
			if (inRight > Global.GetFieldParam().PlayerPos.x)
			{
				if (inUp < Global.GetFieldParam().PlayerPos.y)
				{
					if (inDown > Global.GetFieldParam().PlayerPos.y)
					{
						return true;
					}
				}
			}
		}
		return false;
	}

	/// <summary>
	/// 範囲内にいるかを確認する
	/// </summary>
	/// <param name="inX">X座標</param>
	/// <param name="inY">Y座標</param>
	/// <param name="inR">半径</param>
	/// <returns>
	/// true : 範囲内にいる
	/// false : 範囲外にいる
	/// </returns>
	public static bool isCircle(int inX, int inY, int inR)
	{
		// Despite the name, this tests a square of half-width inR around (inX, inY), not a true
		// circle.
		var distance_x = Mathf.Abs(inX - Global.GetFieldParam().PlayerPos.x);
		var distance_y = Mathf.Abs(inY - Global.GetFieldParam().PlayerPos.y);
		// The tests are strict. With inR = 10, offsets of 9 and 9 give true, but an offset of 10
		// gives false. An inR of 0 or less always gives false.
		if (distance_x < inR && distance_y < inR)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// チャプター5にあるダークラーメン絡み
	/// 1回実行すると二度と戻れなくなります
	/// </summary>
	public static void FldCloseDarkRamen()
	{
		// The global flag and the road status are set together. Nothing here clears either one,
		// which matches the one-way note above.
		Global.GetFieldParam().SetGlobalFlg(FieldParam.FLD_GLOBAL_FLG.DARKRAMEN_CLOSE);
		// Road index 70 is fixed here rather than named through eRoad.
		Global.GetFieldParam().RoadStatus[70] = FieldMapJump.FLD_PASSAGE.STOP;
	}

	/// <summary>
	/// 切り替わった際に使われるエンカウント率を変更
	/// 通常は使わない
	/// </summary>
	/// <param name="inNum">maxは100　されに0にするとエンカウントを起きないようにできます</param>
	public static void FldSetMapJumpEncountRatio(int inNum)
	{
		// Stored without clamping. Per the doc comment, 100 is the maximum and 0 stops encounters.
		Global.GetFieldParam().MapJumpEncountRatio = inNum;
	}

	/// <summary>
	/// NPCの数を変更
	/// NPC表示態勢を変更するために使います
	/// </summary>
	/// <remarks>
	/// 通常は使わない
	/// </remarks>
	/// <param name="inMap">マップを指定する</param>
	/// <param name="inNum">表示するかどうかを指注する 表示しない場合は0</param>
	public static void FldSetNpcNum(FieldMap.eIdx inMap, int inNum)
	{
		// Clamps the count to 0..100 before storing it. For example, -5 becomes 0 and 250 becomes
		// 100.
		if (inNum < 0)
		{
			inNum = 0;
		}
		else if (100 < inNum)
		{
			inNum = 100;
		}
		// The map enum value is used directly as the NpcNum index.
		Global.GetFieldParam().NpcNum[(int)inMap] = inNum;
	}

	/// <summary>
	/// サルワタコーフィーの閉鎖
	/// </summary>
	public static void FldBrakeSaruwataCafe()
	{
		Global.GetFieldParam().SetGlobalFlg(FieldParam.FLD_GLOBAL_FLG.SARUWATACAFE_BRAKE);
	}

	/// <summary>
	/// SKAIDPEプラザ（ex002）用にある橋を出現
	/// </summary>
	public static void FldEx002BridgeMake()
	{
		Global.GetFieldParam().SetGlobalFlg(FieldParam.FLD_GLOBAL_FLG.EX002_BRIDGE);
	}

	/// <summary>
	/// ヒントトレにあるヒント画像の指定変更＆切り替わり防止
	/// </summary>
	/// <param name="inTbl"></param>
	public static void FldSetFixNoiseDataTbl(FieldNSymbolMgr.FixNoiseData[] inTbl)
	{
		// The caller's array reference is stored as is. Passing null has the same effect as
		// FldResetFixNoiseDataTbl.
		Global.GetFieldParam().FixNoiseDataTbl = inTbl;
	}

	/// <summary>
	/// ヒントトレにあるヒント画像の指定を元に戻す
	/// </summary>
	public static void FldResetFixNoiseDataTbl()
	{
		Global.GetFieldParam().FixNoiseDataTbl = null;
	}

	/// <summary>
	/// ヒントトレのパラメータを初期化
	/// </summary>
	public static void FldNoiseSymbolInit()
	{
		FieldNSymbolMgr.NSymbol_Global_Data_Init();
	}

	/// <summary>
	/// イベントオブジェクトが消えるのを数秒待つ
	/// </summary>
	/// <returns>
	/// true : 消えてない
	/// false : 消えた
	/// </returns>
	public static bool EventObjectsLeave()
	{
		return EventManager.instance.S_EventObjectsLeaveWait();
	}

	/// <summary>
	/// Eventすべてを解除
	/// </summary>
	/// <param name="inEvent"></param>
	public static void EventJump(EventList.FLD_EVENT inEvent)
	{
		// The event is set first, then the talk sequence jumps, so the jump applies to the new
		// event.
		EventManager.instance.S_pEventSet((int)inEvent);
		EventManager.S_TalkSeq_Move_Jump();
	}

	/// <summary>
	/// 白くなる演出
	/// </summary>
	/// <param name="inEvent"></param>
	/// <returns></returns>
	public static bool EventWhiteJump(EventList.FLD_EVENT inEvent)
	{
		// The result is inverted: true means S_EventEndWait has not yet reported the event as
		// ended, so callers keep waiting while this returns true.
		if (!EventManager.instance.S_EventEndWait(inEvent))
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// チャプターの進行度をチャクさせる
	/// </summary>
	public static void FldCapterProgressInc()
	{
		FieldNoiseSymbolCnt.Fld_NoiseSymbolCnt_chapterProgressInc();
	}

	/// <summary>
	/// フリートークを無しにする
	/// </summary>
	public static void FldSetCanNotNPCFreeTalk()
	{
		Global.GetFieldParam().SetGlobalFlg(FieldParam.FLD_GLOBAL_FLG.CANNOT_SCANMESSAGE);
	}

	/// <summary>
	/// フリートークを復活させる
	/// </summary>
	public static void FldSetCanNPCFreeTalk()
	{
		Global.GetFieldParam().ResetGlobalFlg(FieldParam.FLD_GLOBAL_FLG.CANNOT_SCANMESSAGE);
	}
	/// <summary>
	/// エンカウントの歩数カウンタを取得
	/// </summary>
	/// <returns>
	/// 戦闘が発生してる場合は戦闘歩数を
	/// 戦闘が発生してない場合は0を
	/// </returns>
	public static int Get_EncountCnt()
	{
		// The counter is only reported on the map where it was started. On any other map this
		// returns 0, even if a count exists.
		if (Global.GetFieldParam().NSymbol_BattleCntMap == Global.GetFieldParam().FldMap)
		{
			return Global.GetFieldParam().NSymbol_BattleCnt;
		}
		return 0;
	}

	/// <summary>
	/// エンカウント歩数カウントをスタート（初期化
	/// </summary>
	/// <param name="inKind">イベント停止の設定が入る</param>
	public static void Start_EncountCnt(FieldNSymbol.NSYMBOL_KIND inKind)
	{
		// Starts the counter on the current FldMap. Use Start_EncountCntSetMap to tie it to
		// another map.
		Start_EncountCntSetMap(inKind, (FieldMap.eIdx)Global.GetFieldParam().FldMap);
	}

	/// <summary>
	/// エンカウント歩数カウンタをスタート（初期化）
	/// </summary>
	/// <param name="inKind">イベント停止の設定が入る</param>
	/// <param name="inMap">マップを指定する</param>
	public static void Start_EncountCntSetMap(FieldNSymbol.NSYMBOL_KIND inKind, FieldMap.eIdx inMap)
	{
		// Restarting always zeroes the count. The kind and map are overwritten together.
		Global.GetFieldParam().NSymbol_BattleCnt = 0;
		Global.GetFieldParam().NSymbol_BattleCntKind = (int)inKind;
		Global.GetFieldParam().NSymbol_BattleCntMap = (int)inMap;
	}

	/// <summary>
	/// 連鎖の回数を調べる
	/// </summary>
	/// <returns>
	/// 戦闘が発生してる場合は連鎖数を
	/// 戦闘が発生してない場合は0を返す
	/// </returns>
	public static int Get_ChainCnt()
	{
		// Returns the stored chain count as is. No check against the current map is made here,
		// unlike Get_EncountCnt.
		return Global.GetFieldParam().NSymbol_Chain;
	}

	/// <summary>
	/// 連鎖数 カウンタを初期化
	/// </summary>
	public static void Start_ChainCnt()
	{
		Global.GetFieldParam().NSymbol_Chain = 0;
	}

	/// <summary>
	/// 選択肢 :
	/// 選択肢初期化は、（FLD_EVENT_TALK_DATA）
	/// </summary>
	/// <param name="inChoiceProc"></param>
	/// <param name="inQ"></param>
	/// <param name="inA1"></param>
	/// <param name="inA2"></param>
	/// <returns></returns>

	public static bool EventChoice2(EventManager.ChapterTalkCheckProc inChoiceProc, KEYWORD_.KEYWORD_L inQ, KEYWORD_.KEYWORD_L inA1, KEYWORD_.KEYWORD_L inA2)
	{
		// The array passed on holds the question first, then the answers in order. The
		// EventChoiceN variants differ only in how many answers they pass.
		return EventManager.instance.S_Choice(inChoiceProc, new KEYWORD_.KEYWORD_L[] { inQ, inA1, inA2 });
	}
	public static bool EventChoice3(EventManager.ChapterTalkCheckProc inChoiceProc, KEYWORD_.KEYWORD_L inQ, KEYWORD_.KEYWORD_L inA1, KEYWORD_.KEYWORD_L inA2, KEYWORD_.KEYWORD_L inA3)
	{
		return EventManager.instance.S_Choice(inChoiceProc, new KEYWORD_.KEYWORD_L[] { inQ, inA1, inA2, inA3 });
	}

	public static bool EventChoice4(EventManager.ChapterTalkCheckProc inChoiceProc, KEYWORD_.KEYWORD_L inQ, KEYWORD_.KEYWORD_L inA1, KEYWORD_.KEYWORD_L inA2, KEYWORD_.KEYWORD_L inA3, KEYWORD_.KEYWORD_L inA4)
	{
		return EventManager.instance.S_Choice(inChoiceProc, new KEYWORD_.KEYWORD_L[] { inQ, inA1, inA2, inA3, inA4 });
	}

	public static bool EventChoice5(EventManager.ChapterTalkCheckProc inChoiceProc, KEYWORD_.KEYWORD_L inQ, KEYWORD_.KEYWORD_L inA1, KEYWORD_.KEYWORD_L inA2, KEYWORD_.KEYWORD_L inA3, KEYWORD_.KEYWORD_L inA4, KEYWORD_.KEYWORD_L inA5)
	{
		return EventManager.instance.S_Choice(inChoiceProc, new KEYWORD_.KEYWORD_L[] { inQ, inA1, inA2, inA3, inA4, inA5 });
	}

	public static bool EventChoice6(EventManager.ChapterTalkCheckProc inChoiceProc, KEYWORD_.KEYWORD_L inQ, KEYWORD_.KEYWORD_L inA1, KEYWORD_.KEYWORD_L inA2, KEYWORD_.KEYWORD_L inA3, KEYWORD_.KEYWORD_L inA4, KEYWORD_.KEYWORD_L inA5, KEYWORD_.KEYWORD_L inA6)
	{
		return EventManager.instance.S_Choice(inChoiceProc, new KEYWORD_.KEYWORD_L[] { inQ, inA1, inA2, inA3, inA4, inA5, inA6 });
	}

	public static bool EventChoice7(EventManager.ChapterTalkCheckProc inChoiceProc, KEYWORD_.KEYWORD_L inQ, KEYWORD_.KEYWORD_L inA1, KEYWORD_.KEYWORD_L inA2, KEYWORD_.KEYWORD_L inA3, KEYWORD_.KEYWORD_L inA4, KEYWORD_.KEYWORD_L inA5, KEYWORD_.KEYWORD_L inA6, KEYWORD_.KEYWORD_L inA7)
	{
		return EventManager.instance.S_Choice(inChoiceProc, new KEYWORD_.KEYWORD_L[] { inQ, inA1, inA2, inA3, inA4, inA5, inA6, inA7 });
	}

	public static bool EventChoice8(EventManager.ChapterTalkCheckProc inChoiceProc, KEYWORD_.KEYWORD_L inQ, KEYWORD_.KEYWORD_L inA1, KEYWORD_.KEYWORD_L inA2, KEYWORD_.KEYWORD_L inA3, KEYWORD_.KEYWORD_L inA4, KEYWORD_.KEYWORD_L inA5, KEYWORD_.KEYWORD_L inA6, KEYWORD_.KEYWORD_L inA7, KEYWORD_.KEYWORD_L inA8)
	{
		return EventManager.instance.S_Choice(inChoiceProc, new KEYWORD_.KEYWORD_L[] { inQ, inA1, inA2, inA3, inA4, inA5, inA6, inA7, inA8 });
	}

	/// <summary>
	/// タッチイベントをセットする
	/// ※他のイベント【TouchBegin】対象のものすべてを解除
	/// </summary>
	/// <param name="inKind">
	/// WITH : 同じ方向（左右、下上）
	/// BACK : 背後（同じ座標でも可能
	/// FRONT : 正面（同じ座標でも可能
	/// TO_RIGHT : 右側（同じ座標でも可能
	/// TO_LEFT : 左側（同じ座標でも可能
	/// </param>
	/// <param name="inOKEvent">もし対象のタッチポイントをタッチした場合の処理</param>
	/// <param name="inNGEvent">対象のタッチポイント以外をタッチした場合の処理</param>
	/// <returns>失敗する場合は何もしないでfalseを返す</returns>
	public static bool EventToTouch(EventManager.TOUCHKIND inKind, EventList.FLD_EVENT inOKEvent, EventList.FLD_EVENT inNGEvent)
	{
		// Per the doc comment, setting this clears every other TouchBegin target, and failure
		// returns false without doing anything.
		return EventManager.instance._FldInitGoToTouch(inKind, inOKEvent, inNGEvent);
	}

	/// <summary>
	/// タッチと画面を連動する
	/// </summary>
	/// <param name="inKind">
	/// WITH : 同じ方向（左右、下上）
	/// BACK : 背後（同じ座標でも可能
	/// FRONT : 正面（同じ座標でも可能
	/// TO_RIGHT : 右側（同じ座標でも可能
	/// TO_LEFT : 左側（同じ座標でも可能
	/// </param>
	/// <param name="inText">どの文を対象にするかを選ぶ</param>
	/// <param name="inTouchProc">コールバックにして、TouchのIndex番目(ういんど)を返す</param>
	/// <returns></returns>
	public static bool EventToTouchCheck(EventManager.TOUCHKIND inKind, TOUCH_TEXT.TOUCH_TEXTL inText, EventManager.EventTouchProc inTouchProc)
	{
		return EventManager.instance._FldInitGoToTouchCheck(inKind, inText, inTouchProc);
	}

	/// <summary>
	/// 文章に【KW_】情報を埋め込み変更 地の文(キャラを使用不)専用
	/// </summary>
	/// <param name="inKeyWord">KEYWORD_KIND構造体を入れる</param>
	public static void SetKeyWord(KEYWORD_.KEYWORD_L inKeyWord)
	{
		// SetKeyWord always passes the fixed arguments 5 and 0 along with the keyword.
		EventManager.S_SetKeyWord(inKeyWord, 5, 0);
	}

	/// <summary>
	/// 文章に【KR_】情報を埋め込み変更 説明文専用
	/// </summary>
	/// <param name="inKeyWord"></param>
	/// <param name="inMes"></param>
	public static void SetKeyShot(KEYWORD_.KEYWORD_L inKeyWord, int inMes)
	{
	}

	/// <summary>
	/// 文章に【KR_】情報を埋め込み変更 メール専用
	/// </summary>
	/// <param name="inKeyWord"></param>
	/// <param name="inMes"></param>
	public static void SetKeyMail(KEYWORD_.KEYWORD_L inKeyWord, int inMes)
	{
	}

	/// <summary>
	/// イベントセット
	/// </summary>
	/// <param name="inEvent"></param>
	public static void S_pEventSet(EventList.FLD_EVENT inEvent)
	{
		EventManager.instance.S_pEventSet((int)inEvent);
	}

	/// <summary>
	/// イベント終了命令
	/// </summary>
	/// <param name="inEvent"></param>
	public static void S_TouchEnd(EventList.FLD_EVENT inEvent)
	{
		EventManager.instance.S_TouchEnd(inEvent);
	}

	/// <summary>
	/// 会話が終わったかどうかを確認する
	/// </summary>
	/// <param name="inBustShot">バストサイズを選択する</param>
	/// <param name="inWaitEvent">会話が終わっていない場合はここの引数に入っているイベントを実行する</param>
	/// <param name="inEndEvent">会話が終わっている場合はここの引数に入っているイベントを実行する</param>
	/// <param name="inCheckProc"></param>
	/// <returns></returns>
	public static bool EventTalkSet(EventDef.BUSTSHOT inBustShot, EventList.FLD_EVENT inWaitEvent, EventList.FLD_EVENT inEndEvent, EventManager.ChapterTalkCheckProc inCheckProc)
	{
		// The wait or end event is chosen inside S_TalkEnd, and its result is returned unchanged.
		return EventManager.instance.S_TalkEnd(inBustShot, inWaitEvent, inEndEvent, inCheckProc);
	}

	/// <summary>
	/// ブタが召喚されているかどうかを調べる
	/// </summary>
	/// <returns>
	/// true : ブタが召喚されている
	/// false : ブタが召喚されていない
	/// </returns>
	public static bool Fld_PigCheck()
	{
		return FieldNSymbolMgr.NSymbol_isPig();
	}

	/// <summary>
	/// ドリームバッヂ「調子がいい！」の初期化
	/// </summary>
	/// <param name="inField">戦闘に入るFieldを指定する</param>
	public static void FldSetAntennaBadgeInit(BattleParam.eBattleField inField)
	{
		// Zeroes the battle count and records the field together, so counting restarts for the new
		// field.
		PlayerParam.GetPlayerParam.AntennaBattleNum = 0;
		Global.GetFieldParam().antennaMap = inField;
	}

	/// <summary>
	/// ドリームバッヂ「調子がいい！」の回数を取る
	/// </summary>
	/// <returns></returns>
	public static int FldGetAntennaBadgeBattleCnt()
	{
		return PlayerParam.GetPlayerParam.AntennaBattleNum;
	}

	/// <summary>
	/// はちこ（地下)に常時ハチがいなくなる
	/// </summary>
	public static void NO_HATI()
	{
		// NO_HATI and FldResetHatiko both set NOHATI. FldSetHatiko is the one that clears it.
		Global.GetFieldParam().SetGlobalFlg(FieldParam.FLD_GLOBAL_FLG.NOHATI);
	}

	/// <summary>
	/// はちこ（地下）で常時ハチがいなくなるのを解除
	/// </summary>
	public static void FldSetHatiko()
	{
		Global.GetFieldParam().ResetGlobalFlg(FieldParam.FLD_GLOBAL_FLG.NOHATI);
	}

	/// <summary>
	/// はちこ（地下）で常時ハチが現れなくなる
	/// </summary>
	public static void FldResetHatiko()
	{
		Global.GetFieldParam().SetGlobalFlg(FieldParam.FLD_GLOBAL_FLG.NOHATI);
	}

	/// <summary>
	/// はちこ（地下）でのなお君アンテナ反応時にノイズシンボルのみとなるようになる
	/// </summary>
	public static void FldSetHatikoNoise()
	{
		// HATI_NOISE is independent of NOHATI. Setting one leaves the other as it was.
		Global.GetFieldParam().SetGlobalFlg(FieldParam.FLD_GLOBAL_FLG.HATI_NOISE);
	}

	/// <summary>
	/// はちこ（地下)で「なお君アンテナ」反応時にノイズシンボルのみとなるようになるを解除
	/// </summary>
	public static void FldResetHatikoNoise()
	{
		Global.GetFieldParam().ResetGlobalFlg(FieldParam.FLD_GLOBAL_FLG.HATI_NOISE);
	}

	/// <summary>
	/// ネクの画面を非表示にする
	/// アメコミイベントなどの特殊時に使用する
	/// </summary>
	public static void PlayerNoDisp()
	{
	}


	/// <summary>
	/// [引数]人カウ(NPC番号[FMapFH.hで定義]),人命名定義(NPC話しかけ文章[FEvtData.hで定義])
	/// </summary>
	/// <param name="inFlag">NPCの番号（FMapFH.csにて設定しているもの；カウントではない）</param>
	/// <param name="DetailScan">FEvntData.csにて設定しているもの</param>
	public static void NPC_SetNegative(int inFlag, int DetailScan)
	{
	}

	/// <summary>
	/// [引数]人カウ(NPC番号[FMapFH.hで定義]),人命名定義(NPC話しかけ文章[FEvtData.hで定義]),人命名定義(話しかけ相手の陣営[FPrmDEF.hで定義])
	/// </summary>
	/// <param name="inFlag">NPCの番号（FMapFH.csにて設定しているもの；カウントではない）</param>
	/// <param name="inDetailScan">FEvntData.csにて設定しているもの</param>
	/// <param name="enmParty">陣営[FPrmDEF.hで定義]EnmParam</param>
	public static void NPC_SetNegativeEnmParty(int inFlag, int inDetailScan, int enmParty)
	{
	}

	#region _Chapter2_

	//ブラン関係でショッピングによく出てくる関数用

	/// <summary>
	/// 歩行が必要場合の使用する
	/// 最も使われたブランドを取得する
	/// </summary>
	/// <returns>最もつけられてる回数が多いブランド名</returns>
	public static PlayerParam.eBrandType FldGet_BrandRankingTop()
	{
		// Passes straight through to FieldManager. When brands tie, the result is decided there.
		return FieldManager.S_GetBrandRankingTop();
	}

	/// <summary>
	/// パートナーの装備すべてを対象にブランドがinBrandと等しいものが存在するかをチェックする
	/// </summary>
	/// <param name="inPartner">パートナの種類</param>
	/// <param name="inBrand">ブランド</param>
	/// <returns>
	/// true : ブランドがinBrandが存在する
	/// false : 存在しない
	/// </returns>
	public static bool Fld_PartnerEquipSameBrandCheck(PlayerParam.ePartnerType inPartner, PlayerParam.eBrandType inBrand)
	{
		return ParameterUtility.CheckPartnerEquipSameBrand(inPartner, inBrand);
	}

	/// <summary>
	/// ネクの装備すべてを対象にブランドがinBrandと等しいものが存在するかをチェックする
	/// </summary>
	/// <param name="inBrand">ブランド</param>
	/// <returns>
	/// true : ブランドがinBrandが存在する
	/// false : 存在しない
	/// </returns>
	public static bool Fld_NekuEquipSameBrandCheck(PlayerParam.eBrandType inBrand)
	{
		return ParameterUtility.CheckNekuEquipSameBrand(inBrand);
	}
	#endregion


}
