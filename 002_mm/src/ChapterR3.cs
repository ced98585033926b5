/// <summary>
/// Runs one story chapter as numbered on/off flags kept through ChapterStub. Init sets the starting
/// flag, road passability, start map, first event and comic event. PreMove and Move check the
/// current field map number and start at most one pending event per call, usually setting a flag
/// for that event first so it does not start again. EventEnd runs when an event finishes: it sets
/// flags, gives items or badges, changes roads, or chains into a follow-up event or choice menu.
/// The choice and keyword methods are passed to ChapterStub helpers as callbacks and turn the
/// picked keyword into flags and an EventJump.
/// </summary>
public class ChapterR3
{
  // --------------------------------
  // フラグ番号
  // --------------------------------
  public enum FLG
  {
    /// <summary>
    /// The methods below pass flag numbers as plain integers rather than these members, so a value
    /// here and the literal used in the code must be kept in step.
    /// </summary>
    r_03_GameClear	=  0,			// ゲーム終了（通り魔イベント終了後)
    r_03_ChapterItem_01	=  1,			// アブちゃんアイテム１
    R3_NEGA_01  =  2,
    R3_NEGA_02  =  3,
    /// <summary>
    /// Flags 4 to 8 are set when the five side quests pay out in EventEnd (r_03_w01c, r_03_w02c,
    /// r_03_w03c, r_03_w04c, r_03_w05_pass), and Move's badge watchers stop once the matching one
    /// is on.
    /// </summary>
    r_03_w01	=  4,			// 日常ワーク
    r_03_w02	=  5,			// 日常ワーク
    r_03_w03	=  6,			// 日常ワーク
    r_03_w04	=  7,			// 日常ワーク
    r_03_w05	=  8,			// 日常ワーク

    r_03_006	=  9,			// 住宅街11 イベント後
    r_03_007	= 10,			// ショッピング前会話後 ＆ ショッピング前通行可
    r_03_011	= 11,			// 不良シルト戦後
    r_03_016	= 12,			// 小ランク戦終了後
    r_03_016_i01	= 13,			// 小ランク戦終了後子犬に戦いを挑ませるフラグ
    r_03_017_i04	= 14,			// 中ランク戦終了後　東屋
    r_03_018_i01	= 15,			// Ｆ級昇格後
    r_03_018_i02	= 16,			// 小ランク戦後
    r_03_t01	= 17,			// チャプター攻略ワーク

    r_03_006_i01	= 18,			// 住宅街11 イベント後
    r_03_006_i02	= 19,			// 住宅街11 イベント後
    r_03_006_i03	= 20,			// 住宅街11 イベント後
    r_03_006_i04	= 21,			// 住宅街11 イベント後
    r_03_006_i06	= 22,			// 住宅街11 イベント後

    r_03_017_i05	= 23,			// 小ランク戦後東屋
    /// <summary>
    /// Only r_03_Bit_05 (28) is set in this class, by PreMove on map 19.
    /// </summary>
    r_03_Bit_01	= 24,			// 第3チャプタービット・病院
    r_03_Bit_02	= 25,			// 第3チャプタービット・弁天ヶ原
    r_03_Bit_03	= 26,			// 第3チャプタービット・学校
    r_03_Bit_04	= 27,			// 第3チャプタービット・公園
    r_03_Bit_05	= 28,			// 第3チャプタービット・雑貨店
    r_03_Bit_06	= 29,			// 第3チャプタービット・かには
    r_03_Bit_07	= 30,			// 第3チャプタービット・お化け
    r_03_Bit_08	= 31,			// 第3チャプタービット・芸能事務所

    r_03_001_i01	= 32,			// フィールド上会話
    r_03_001_i02	= 33,			// フィールド上会話
    r_03_002  	= 34,			// Ｆ級へ昇格した会話
    r_03_002_i01	= 35,			// Ｆ級へ昇格後の会話
    r_03_003  	= 36,			// シナリオ開始
    r_03_004  	=  37,			// ボス犬出現直前

    r_03_004_i01	=  38,			// ボス犬出現直前
    r_03_004_i02	=  39,			// ボス犬出現直前
    r_03_004_i03	=  40,			// ボス犬出現直前
    r_03_004_i04	=  41,			// ボス犬出現直前
    r_03_004_i05	=  42,			// ボス犬出現直前

    r_03_005  	= 43,			// ボス犬出現直前

    r_03_006_i05	= 44,			// 住宅街11 イベント後
    r_03_CAFE_OPEN	= 45,			// 住宅街８へ侵入（喫茶店解放）
    r_03_008  	= 46,			// 早道通行可能
    r_03_009  	= 47,			// 動かない通行人（ショッピング登場)
    r_03_010  	= 48,			// 動かない通行人（ショッピング登場)回避イベントへ
    r_03_011_i01	= 49,			// 動かない通行人（ショッピング登場)回避イベント完了
    r_03_012  	= 50,			// 動かない通行人（ショッピング）回避完了 
    r_03_013  	= 51,			// 第2千切れ戦終了後	
    r_03_014  	= 52,			// 第2千切れ戦終了後	
    r_03_015  	= 53,			// ショッピング　建物前通行可能
    r_03_015_i01	= 54,			// ショッピング通常歩行可能
    r_03_016_i02_ready	= 55,		// 小ランク戦終了後会話１	
    r_03_016_i02	= 56,		// 小ランク戦終了後会話２	
    r_03_017  	= 57,			// 東屋
    r_03_017_i01	= 58,			// 東屋
    r_03_017_i03	= 59,			// 東屋
    r_03_018  	= 60,			// Ｆ級昇格戦
    r_03_018_i03	= 61,			// Ｆ級昇格戦会話２
    r_03_019  	= 62,			// ＝＝第４チャプター終了＝＝

    r_03_t01d	= 63,			// 賑わい広場　母犬
    r_03_t01e	= 64,			// 住宅街08・双六通り　兄弟犬
    r_03_t01f	= 65,			// アソコ通り　姉犬 
    /// <summary>
    /// chapterR3_01EventTalkCheck clears 66 to 68 on every call and then sets at most one, so these
    /// record which family scene was picked last; Move reads them on map 19.
    /// </summary>
    r_03_t01d2= 66,			// 母犬リミット
    r_03_t01e2= 67,			// 兄弟犬リミット
    r_03_t01f2= 68,			// 姉犬リミット
    r_03_w01a = 69,			// 月間チャンプ賞金イベントボメス
    r_03_w02b = 70,			// 住宅街9 犬たち達成数確認
    r_03_w02c = 71,			// 住宅街9 犬たち達成開始
    r_03_w03b = 72,			// 靴飛ばし達成確認
    /// <summary>
    /// 73 marks that the mini game was offered, 74 that it was won once, and 75 blocks a retry
    /// offer until Move on map 5 clears it.
    /// </summary>
    r_03_mini  = 73,		// ミニゲームフラグ
    r_03_mini_win  = 74,		// ミニゲーム勝ったフラグ
    r_03_mini_retry  = 75,		// リトライ挑戦
    r_03_w05b  = 76,			// 住宅街5ダッシュの柱イベント開始
    /// <summary>
    /// EventEnd passes the quiz only when 77, 82 and 84 are all on, and clears all nine after a
    /// miss.
    /// </summary>
    r_03_w05_Q1_A  = 77,			// 住宅街5　クイズ1回答A
    r_03_w05_Q1_B  = 78,			// 住宅街5　クイズ1回答B
    r_03_w05_Q1_C  = 79,			// 住宅街5　クイズ1回答C
    r_03_w05_Q2_A  = 80,			// 住宅街5　クイズ2回答A
    r_03_w05_Q2_B  = 81,			// 住宅街5　クイズ2回答B
    r_03_w05_Q2_C  = 82,			// 住宅街5　クイズ2回答C
    r_03_w05_Q3_A  = 83,			// 住宅街5　クイズ3回答A
    r_03_w05_Q3_B  = 84,			// 住宅街5　クイズ3回答B
    r_03_w05_Q3_C  = 85,			// 住宅街5　クイズ3回答C

    r_03_itm01  = 86,			// 夜4アイテム１
    r_03_itm02  = 87,			// 夜4アイテム2
    r_03_itm03  = 88,			// お化けアイテム

    r_03_w01b = 89,			// 月間チャンプ賞金イベントボメス
    r_03_w01c = 90,			// 住宅街1終了
    /// <summary>
    /// Set by Move when the condition tracked by the flag above stops holding before the reward
    /// flag is on; nothing in this class clears it.
    /// </summary>
    r_03_w01c_OFF = 91,		// 住宅街1終了(時間切れ)
    r_03_w03c  = 92,			// 住宅街3終了
    r_03_w03c_OFF = 93,		// 住宅街3終了(時間切れ)

    r_03_w04b = 94,			// 住宅街4終了
    r_03_w04c = 95,			// 住宅街4終了
    r_03_w04c_OFF = 96,		// 住宅街4終了(時間切れ)

    /// <summary>
    /// Guards the one-time stock badge given in EventEnd's r_03_017_i02 case.
    /// </summary>
    r_03_getBadge_273 = 97,			// 小ランク終了後入手済み
    r_03_w05c = 98,			// 住宅街5終了
    tutrial_R_counter	= 99,		// Rのチュートリアル


  };

  /// <summary>
  /// Flag 0 is read later by EventEnd's r_03_itm03 case to choose between two rewards, so this
  /// inventory check decides that reward for the whole chapter.
  /// </summary>
  public static void Init()
  {

	// 「変つくくん」入手していなければ選択可能にする

	if( ChapterStub.CheickItemTreasureHave( 712, 1 ) == true )
	{
      // With flag 0 on, r_03_itm03 gives master badge 250 instead of master badge 254 plus
      // treasure 725.
      ChapterStub.SetFlag(0);
	}

	// 最初から通行可能なルート
	// 開始ショップ
	ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.ShopStart, FieldMapJump.FLD_PASSAGE.ALLPASS);		// 開始ショップｰｰｰｰｰ住宅街１１

	// トップデッキ　住宅街４へ
	ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ce004toShop, FieldMapJump.FLD_PASSAGE.ALLPASS);

	// 住宅街1から
	ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No001toShop, FieldMapJump.FLD_PASSAGE.ALLPASS);

	// 住宅街2から
	ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No002toShop, FieldMapJump.FLD_PASSAGE.STOP);

	// 住宅街3から
	ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No003toShop, FieldMapJump.FLD_PASSAGE.ALLPASS);

	// 住宅街4から
	ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No004toShop, FieldMapJump.FLD_PASSAGE.ALLPASS);

	// 住宅街5から
	ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No005toShop, FieldMapJump.FLD_PASSAGE.ALLPASS);

	// 住宅街６から
	ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No006toShopUp, FieldMapJump.FLD_PASSAGE.ALLPASS);

	// 住宅街６から
	ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No006toShopDown, FieldMapJump.FLD_PASSAGE.ALLPASS);

	// 住宅街８から
	ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No008toShop, FieldMapJump.FLD_PASSAGE.ALLPASS);

	// 住宅街９から
	ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No009toShop, FieldMapJump.FLD_PASSAGE.ALLPASS);

  	// 住宅街１０から
	ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No010toShop, FieldMapJump.FLD_PASSAGE.ALLPASS);

  	// 賑わい広場
	ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ea003toShopL, FieldMapJump.FLD_PASSAGE.ALLPASS);

  	// 賑わい広場

	ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ea003toShopR, FieldMapJump.FLD_PASSAGE.ALLPASS);

  	// 雑貨店から
	ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.We001toShopL, FieldMapJump.FLD_PASSAGE.STOPNAME);

	// 雑貨店2から
	ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.We001toShopM, FieldMapJump.FLD_PASSAGE.ALLPASS);

	// 雑貨店３から
	ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.We001toShopR, FieldMapJump.FLD_PASSAGE.STOP);

	// 雑貨店４から
	ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.We003toShop, FieldMapJump.FLD_PASSAGE.ALLPASS);

	// 雑貨店５から
	ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.We004toShop, FieldMapJump.FLD_PASSAGE.ALLPASS);

    // r_03_001 is the first event; when it ends, EventEnd marks map ea003 with the menu
    // exclamation flag.
    ChapterStub.FldInitSetMap(FieldMap.eIdx.ce001);
    ChapterStub.FldInitSetEvent(EventList.FLD_EVENT.FLD_EVENT_r_03_001);
	// The nine STOP calls below come after this all-road call, so they are the last settings this
	// method makes for those roads. Several reopen only when a side quest pays out: Ce001toCe002
	// by r_03_w01c, No009toNo010 by r_03_w02c, Ea001toEa002 by r_03_w03c, We003toWe004 by
	// r_03_w04c, Ce001toCe004 by r_03_w05_pass.
	ChapterStub.FldInitSetRoadAllSet(FieldMapJump.FLD_PASSAGE.ALLPASS);

	// 全フィールドで地点ワープ出来ないように
    ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ce001toCe002, FieldMapJump.FLD_PASSAGE.STOP);
	ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ce001toCe004, FieldMapJump.FLD_PASSAGE.STOP);
	ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ce002toWe004, FieldMapJump.FLD_PASSAGE.STOP);
	ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.We003toWe004, FieldMapJump.FLD_PASSAGE.STOP);
	ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No009toNo010, FieldMapJump.FLD_PASSAGE.STOP);
	ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ea001toEa002, FieldMapJump.FLD_PASSAGE.STOP);
	ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No002toNo004, FieldMapJump.FLD_PASSAGE.STOP);
    ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.We001toMk001, FieldMapJump.FLD_PASSAGE.STOP);
	ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.So002toEx001, FieldMapJump.FLD_PASSAGE.STOP);

    ChapterStub.FldInitSetComicEvent(FlashDef.IDX.CATCH_R3);	// 捨て子犬紹介イベント
  }

  // ----------------------------------------------------
  // マップジャンプ開始前
  // ----------------------------------------------------
  public static bool PreMove()
  {
    // Each check has the form "flag A on, flag B off", and B is set before MoveToEvent so the same
    // event is not started on a later call. The method returns true right after starting an event
    // and false when nothing on this map is pending.
    switch(Global.GetFieldParam().FldMap)
    {
      case 16 :	// Ｆ級に認定される会話
        // Third step of the opening chain. Move on map 16 sets 34 on the first visit (r_03_002)
        // and 35 on arrival through Ea003toShopR (r_03_002_i01). The next PreMove here starts
        // r_03_003, whose end jumps into the r_03_004 choice menu.
        if(ChapterStub.isFlagON(35) == true &&  ChapterStub.isFlagOFF(36) == true)
        {
          ChapterStub.SetFlag(36);

          // イベント開始
          ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_03_003);
          return true;
        }
        break;

      case 13 :	// ショッピングへ行った直後マザーに会話
        // Flag 86 is set when r_03_itm01 ends; EventEnd's r_03_005 case queues that event before
        // the R3_SPB_01 battle. Flag 9 is set here and again when r_03_006 ends.
        if(ChapterStub.isFlagON(86) == true && ChapterStub.isFlagOFF(9) == true)
        {
          ChapterStub.SetFlag(9);
          ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_03_006);

          return true;
        }
        break;

      case 19 : // 雑貨店
        // The checks below run in priority order on this map. The item from flag 2 comes first,
        // then the entrance scenes for flags 53/54 and 12/13. The last check (flag 62 on) runs
        // once through flag 28 (r_03_Bit_05).
        if(ChapterStub.isFlagON(2) == true && ChapterStub.isFlagOFF(87) == true)			// アイテムをもらう
        {
          ChapterStub.SetFlag(87);
	      ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_03_itm02);
          return true;
        }
        // Flag 53 comes from the end of r_03_015, the last step of the r_03_013 → r_03_014 →
        // r_03_015 chain started by arriving on map 19 through We001toShopR.
        if(ChapterStub.isFlagON(53) == true && ChapterStub.isFlagOFF(54) == true)			// 雑貨店入口エモン
        {
          ChapterStub.SetFlag(54);
          ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_03_015_i01);
          return true;
        }

        // Flag 12 is set by Move when it starts r_03_016. The end of r_03_016_i01 sets No002toShop
        // and We001toShopR to STOP.
        if(ChapterStub.isFlagON(12) == true && ChapterStub.isFlagOFF(13) == true)			// 雑貨店入口エモン
        {
          ChapterStub.SetFlag(13);
          ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_03_016_i01);
          return true;
        }

        // Flag 62 is set by Move on this map when it starts r_03_019.
        if(ChapterStub.isFlagON(62) == true && ChapterStub.isFlagOFF(28) == true)			// 雑貨店アルバイト入手
        {
          ChapterStub.SetFlag(28);
          ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_03_Bit_05);
          return true;
        }
        break;
      case 21 : // お化け事務所
        // Flag 88 lets Move's r_03_018_i02 check on this map run while flag 16 is off; EventEnd's
        // r_03_itm03 case sets 88 again.
        if(ChapterStub.isFlagON(3) == true && ChapterStub.isFlagOFF(88) == true)			// アイテムをもらう
        {
          ChapterStub.SetFlag(88);
	      ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_03_itm03);
          return true;
        }

        break;
    }

    return false;
  }



  // ----------------------------------------------------
  // マップジャンプ準備前
  // ----------------------------------------------------
  public static bool Move()
  {

    // おてん波ミキサのバッジ獲得判定
    if ((ChapterStub.isFlagON(89)) && (ChapterStub.isFlagOFF(4)))
    {
      // Each of the three watchers here keeps a "condition met" flag in step while its quest is
      // active (request flag on, reward flag off). For the first: Dog becomes ranking top → 90 on;
      // another brand leads → 90 off and 91 on; Dog leads again → 90 on while 91 stays on. The
      // watchers run on every call, before the map switch, whether or not an event is then
      // started.
      if (ChapterStub.isFlagOFF(90))
      {
	  	// 住宅街1のパイロ犬にイベント
	  	if (ChapterStub.FldGet_BrandRankingTop() == PlayerParam.eBrandType.Dog)
		{
		  // ワーク：フラグ
		  ChapterStub.SetFlag(90);
		}
      }
      else
      {
	    if (ChapterStub.FldGet_BrandRankingTop() != PlayerParam.eBrandType.Dog)
		{
	      ChapterStub.SetFlag(91);
	      ChapterStub.ResetFlag(90);
		}
      }
    }


    // カンウメネ入浴剤のバッジ獲得判定
    if ((ChapterStub.isFlagON(72)) && (ChapterStub.isFlagOFF(6)))
    {
      // Same pattern keyed on holding badge 28. r_03_w03b starts it by setting 72, and r_03_w03c
      // ends it by setting 6 and 92.
      if (ChapterStub.isFlagOFF(92))
      {
	  	// 住宅街1のパイロ犬にイベント
	  	if (ChapterStub.CheickItemBadgeHave(28, 1, 0) == true)
		{
		  // ワーク：フラグ
		  ChapterStub.SetFlag(92);
		}
      }
      else
      {
	    if (ChapterStub.CheickItemBadgeHave(28, 1, 0) == false)
		{
	      ChapterStub.SetFlag(93);
	      ChapterStub.ResetFlag(92);
		}
      }
    }


    // SLAマのどんぐりのバッジ獲得判定
    if ((ChapterStub.isFlagON(94)) && (ChapterStub.isFlagOFF(7)))
    {
      // Same again with badge 56. r_03_w04b sets 94, and r_03_w04c sets 7 and 95.
      if (ChapterStub.isFlagOFF(95))
      {
	  	// 住宅街1のパイロ犬にイベント
	  	if (ChapterStub.CheickItemBadgeHave(56, 1, 0) == true)
		{
		  // ワーク：フラグ
		  ChapterStub.SetFlag(95);
		}
      }
      else
      {
	    if (ChapterStub.CheickItemBadgeHave(56, 1, 0) == false)
		{
	      ChapterStub.SetFlag(96);
	      ChapterStub.ResetFlag(95);
		}
      }
    }


    // Each case returns true right after MoveToEvent, so lower checks in that case are skipped on
    // that call. Steps that only set or clear flags continue to the next check, and the method
    // then returns false.
    switch(Global.GetFieldParam().FldMap)
    {
      case 0 : // 住宅街１１
        // Flag 10 set here unlocks the r_03_008 scene on maps 2, 3 and 11 and the r_03_009 scene
        // on map 19.
        if(ChapterStub.isFlagON(9) == true && ChapterStub.isFlagOFF(10) == true)	// 雑貨店指示後
        {
          ChapterStub.SetFlag(10);
	      ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_03_007);
          return true;
        }
        if(ChapterStub.isFlagON(46) == true && ChapterStub.isFlagOFF(47) == true)	// 友達になった彼女
        {
          // Clearing 46 re-arms r_03_008 while 47 is off. Example: it plays on map 3 (46 on), the
          // player comes here (46 off), and map 2 plays it once more.
          ChapterStub.ResetFlag(46);
        }

        break;
      case 2 : // 住宅街２２
        // Plays r_03_001_i01 once, only on arrival through Ce003toNo001, and only if r_03_002
        // (flag 34) has not started.
        if((ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.Ce003toNo001) == true) &&
      		(ChapterStub.isFlagOFF(32) == true) &&
      	 	(ChapterStub.isFlagOFF(34) == true))
        {
          ChapterStub.SetFlag(32);
	      	ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_03_001_i01);
          	return true;
        }

        // Maps 3 and 11 use the same check. Any of the three maps can play r_03_008, and 46 stops
        // the other two from repeating it until map 0 clears the flag.
        if((ChapterStub.isFlagON(10) == true) && (ChapterStub.isFlagOFF(47) == true) && (ChapterStub.isFlagOFF(46) == true)) // 雑貨店入口エモン
        {
          ChapterStub.SetFlag(46);
          ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_03_008);
          return true;
        }
        break;
        case 3 : // 住宅街3
          if((ChapterStub.isFlagON(10) == true) && (ChapterStub.isFlagOFF(47) == true) && (ChapterStub.isFlagOFF(46) == true)) // 雑貨店入口エモン
          {
            ChapterStub.SetFlag(46);
            ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_03_008);
            return true;
          }
          break;
        case 5 : // 住宅街２２
          // Mini game offer on arrival through No002toShop before r_03_016 (flag 12). The first
          // time, 73 and 75 are set and r_03_mini starts. Later arrivals through that road start
          // r_03_mini_retry only while 75 is off. The first block also needs flag 9; the second
          // needs 73 on and 75 off.
          if((ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.No002toShop) == true ) &&
			(ChapterStub.isFlagON(9) == true) &&
			(ChapterStub.isFlagOFF(12) == true) &&
			(ChapterStub.isFlagOFF(73) == true))			// ミニゲーム終了
          {	
			if(ChapterStub.isFlagOFF(73) == true)
			{
			  ChapterStub.SetFlag(73);
			  ChapterStub.SetFlag(75);			// 赤球がいる場所指定
	      	  	  ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_03_mini);
              	  return true;
			} 
			else if((ChapterStub.isFlagON(73) == true) &&
					(ChapterStub.isFlagOFF(75) == true))
			{
			  ChapterStub.SetFlag(75);
			  ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_03_mini_retry);
              	  return true;
			}
		  }
          if((ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.No002toShop) == true ) &&
			(ChapterStub.isFlagOFF(12) == true) &&
			 (ChapterStub.isFlagON(73) == true) &&
			 (ChapterStub.isFlagOFF(75) == true))			// ミニゲーム終了
          {
			if(ChapterStub.isFlagOFF(73) == true)
			{
			  ChapterStub.SetFlag(73);
			  ChapterStub.SetFlag(75);			// 赤球がいる場所指定
	      	  	  ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_03_mini);
              	  return true;
			} 
			else if((ChapterStub.isFlagON(73) == true) &&
					(ChapterStub.isFlagOFF(75) == true))
			{
			  ChapterStub.SetFlag(75);
			  ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_03_mini_retry);
              	  return true;
			}
		  }
		  // Arriving by any other road clears 75, which re-arms the retry. Example: enter via
		  // No002toShop → r_03_mini, 73 and 75 on; enter from elsewhere → 75 off; enter via
		  // No002toShop again → r_03_mini_retry, 75 on.
		  if((ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.No002toShop) == false ) &&
			(ChapterStub.isFlagOFF(12) == true) &&
			 (ChapterStub.isFlagON(75) == true))
			{
			  ChapterStub.ResetFlag(75);
			}
		  break;

        case 11 : // 住宅街３３
          if((ChapterStub.isFlagON(10) == true) && (ChapterStub.isFlagOFF(47) == true) && (ChapterStub.isFlagOFF(46) == true)) // 雑貨店入口エモン
          {
            ChapterStub.SetFlag(46);
            ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_03_008);
            return true;
          }
          break;
        case 12 : // 住宅街44
          // The first visit plays r_03_001_i02 and skips the encounter check on that call. Later
          // visits set 71 once the count started by r_03_w02b (flag 70) reaches 3. A count of 2
          // does nothing; a count of 3 sets 71, which makes r_03_w02a jump to the reward event
          // r_03_w02c.
          if(ChapterStub.isFlagOFF(33) == true)
          {
            ChapterStub.SetFlag(33);
	        ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_03_001_i02);
            return true;
          }
          else if(ChapterStub.Get_EncountCnt() >= 3 &&
					ChapterStub.isFlagON(70) == true &&
					ChapterStub.isFlagOFF(71) == true)
			{
				ChapterStub.SetFlag(71);
			}

		  break;

      case 13 : // 住宅街５５
		  // Flag 42 is set by the fifth option in EventChoiceR03_C01_b. Arriving through
		  // No009toNo010 then starts r_03_005, whose end queues r_03_itm01 and starts battle
		  // R3_SPB_01.
		  if((ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.No009toNo010) == true) &&
			(ChapterStub.isFlagON(42) == true) && (ChapterStub.isFlagOFF(43) == true))		// ボスたたかったかチェック
          {
			ChapterStub.SetFlag(43);
	        ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_03_005);
            return true;
		  }
          break;

      case 19 : // 雑貨店M1
        // Setting 47 ends the r_03_008 repeats on maps 0, 2, 3 and 11.
        if(ChapterStub.isFlagON(10) == true && ChapterStub.isFlagOFF(47) == true)		// 店番イベント
        {
          ChapterStub.SetFlag(47);
          ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.We001toShopL, FieldMapJump.FLD_PASSAGE.STOPNAME);
	      ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_03_009);
          return true;
        }

        // Arriving through We001toShopL after r_03_009 starts r_03_010. It also sets 49, so the
        // r_03_011_i01 check below cannot fire on this path.
        if(( ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.We001toShopL) == true ) &&
			 (ChapterStub.isFlagON(47) == true) && (ChapterStub.isFlagOFF(48) == true))		// 店番から開始した場合はミニゲームなし
		{
          ChapterStub.SetFlag(48);
          ChapterStub.SetFlag(49);
	      ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_03_010);
          return true;
        }

        // Flag 49 works like 75 on map 5. Between r_03_011 (flag 11) and r_03_015 (flag 53),
        // arriving through We001toShopL offers r_03_011_i01 and sets 49. Arriving by another road
        // clears 49 at the next check, so the next We001toShopL arrival offers it again.
        if(( ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.We001toShopL) == true ) &&
			 (ChapterStub.isFlagON(11) == true) && (ChapterStub.isFlagOFF(49) == true) && 
             (ChapterStub.isFlagOFF(53) == true))		// 動かない彼女ミニゲーム挑戦
		{
          ChapterStub.SetFlag(49);
	      ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_03_011_i01);

          return true;
        }

        if(( ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.We001toShopL) ==  false) &&
			 (ChapterStub.isFlagON(11) == true) && 
             (ChapterStub.isFlagOFF(53) == true))		// 動かない彼女ミニゲーム途中終了
		{
          ChapterStub.ResetFlag(49);
		}


        // Runs on a later call after r_03_010 was started here (48 on). Setting 11 makes the
        // flag-49 checks above active.
        if(ChapterStub.isFlagON(48) == true && ChapterStub.isFlagOFF(11) == true)			// 雑貨店店番,イベント終了
        {
          ChapterStub.SetFlag(11);
	      ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_03_011);
          return true;
        }

        // Flag 87 comes from r_03_itm02, which PreMove starts on this map. When r_03_012 ends,
        // We001toShopR becomes STOPNAME.
        if(ChapterStub.isFlagON(87) == true && ChapterStub.isFlagOFF(50) == true)	// 雑貨店獲得，　アイテム獲得
        {
          ChapterStub.SetFlag(50);
	      ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_03_012);
          return true;
        }

        if(( ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.We001toShopR) == true ) &&
			 (ChapterStub.isFlagON(50) == true) && (ChapterStub.isFlagOFF(51) == true))				// 緊急チャンプ対戦
		{
          // Starts the r_03_013 → r_03_014 → r_03_015 chain in EventEnd. Its last step sets 53 and
          // opens We001toShopR again.
          ChapterStub.SetFlag(51);
	      ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_03_013);
          return true;
        }

        if(( ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.We001toShopR) == true ) &&
			 (ChapterStub.isFlagON(50) == true) && (ChapterStub.isFlagOFF(51) == true))			// 緊急チャンプ対戦
		{
          ChapterStub.SetFlag(51);
	      ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_03_013);
          return true;
        }
        // After r_03_015 (flag 53), arriving through We001toShopL starts r_03_016. PreMove then
        // plays r_03_016_i01 here and sets flag 13.
        if(( ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.We001toShopL) == true ) &&
			 (ChapterStub.isFlagON(53) == true) && (ChapterStub.isFlagOFF(12) == true))		// 雑貨店入口エモン
		{
          ChapterStub.SetFlag(12);
	      ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_03_016);
          return true;
        }

        // Flag 55 is set only on an arrival by another road, so r_03_016_i02 needs two arrivals.
        // Example: with 13 on, enter by another road → 55 on and nothing starts; then enter
        // through We001toShopL → r_03_016_i02 starts and 56 is set.
        if(( ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.We001toShopL) == false ))
		{
			if(ChapterStub.isFlagON(13) == true && ChapterStub.isFlagOFF(56) == true)
			{
			  ChapterStub.SetFlag(55);
			}
		}

        if(( ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.We001toShopL) == true ) &&
			 (ChapterStub.isFlagON(13) == true) && (ChapterStub.isFlagON(55) == true) &&
			 (ChapterStub.isFlagOFF(56) == true))		// 雑貨店入口エモン
		{
          ChapterStub.SetFlag(56);
	      ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_03_016_i02);
          return true;
        }

        // This pair works like the flag-49 pair above, for the stage after r_03_016_i02 (flag 56).
        if(( ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.We001toShopL) == true ) &&
			 (ChapterStub.isFlagON(56) == true) && (ChapterStub.isFlagOFF(49) == true))		// 雑貨店入口エモン
		{
          ChapterStub.SetFlag(49);
	      ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_03_011_i01);

          return true;
        }

        if(( ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.We001toShopL) == false ) &&
			 (ChapterStub.isFlagON(56) == true) && (ChapterStub.isFlagON(49) == true))
			{
			  ChapterStub.ResetFlag(49);
			}

        // Flag 16 is set on map 21 when r_03_018_i02 starts, so this plays once on a later Move
        // here.
        if((ChapterStub.isFlagON(16) == true) && (ChapterStub.isFlagOFF(61) == true))				// Ｆ級決定クンが登場
		{
          ChapterStub.SetFlag(61);
	      ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_03_018_i03);
          return true;
        }
        // Flag 17 is set when r_03_t01d, t01e or t01f ends. It is cleared when r_03_017,
        // r_03_017_i01 or r_03_017_i03 ends. The follow-up depends on which of 66, 67 or 68
        // chapterR3_01EventTalkCheck left on: 66 gives r_03_019, 67 gives r_03_017, 68 gives
        // r_03_017_i03, each once.
        if(( ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.We001toShopR) == true ) &&
			 (ChapterStub.isFlagON(17) == true))				// Ｆ級決定クンが登場
        {
			if(ChapterStub.isFlagON(66) == true && ChapterStub.isFlagOFF(62) == true)	// シルトから帰ってきたとき
			{
				ChapterStub.SetFlag(62);
	      		ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_03_019);  
				return true;
			}
			if(ChapterStub.isFlagON(67) == true && ChapterStub.isFlagOFF(57) == true)	// 千切れから帰ってきたとき
			{
				ChapterStub.SetFlag(57);
	      		ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_03_017);  
				return true;
			}
			if(ChapterStub.isFlagON(68) == true && ChapterStub.isFlagOFF(59) == true)	// 双六から帰ってきたとき
			{
				ChapterStub.SetFlag(59);
	      		ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_03_017_i03);
				return true;
			}

		}
        break;

      case 21 : // 男の子の家
			// Flag 13 comes from r_03_016_i01 on map 19, and r_03_018 plays once here. Flag 88
			// from r_03_itm03 (PreMove on this map) then starts r_03_018_i02, whose end adds
			// keyword R3_001.
			if((ChapterStub.isFlagON(13) == true) && (ChapterStub.isFlagOFF(60) == true))				// 追加イベント
			{
				ChapterStub.SetFlag(60);
	      		ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_03_018);  
				return true;
			}

			if((ChapterStub.isFlagON(88) == true) && (ChapterStub.isFlagOFF(16) == true))					// Ｆ級昇格戦開始
			{
				ChapterStub.SetFlag(16);
	      		ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_03_018_i02);
				return true;
			}
			break;


      case 14 : // 賑わい広場南
        // Flag 44 is set on map 16 when r_03_006_i05 starts, and that event's end sets
        // Ea003toShopR to STOP. The first visit here afterwards reopens the road and sets 45,
        // which also stops map 16 from offering r_03_006_i05 again.
        if(ChapterStub.isFlagON(44) == true && ChapterStub.isFlagOFF(45) == true)
        {
          ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ea003toShopR, FieldMapJump.FLD_PASSAGE.ALLPASS);
          ChapterStub.SetFlag(45);
        }
        break;


      case 16 : // ゲームショップ
        // The first visit plays r_03_002 and returns, so it never reaches the checks below. Later,
        // an arrival through Ea003toShopR plays r_03_002_i01 once. A further arrival through that
        // road after flag 9 plays r_03_006_i05 once.
        if(ChapterStub.isFlagOFF(34) == true)
        {
          ChapterStub.SetFlag(34);
	      ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_03_002);
          return true;
        }
        else
        {
          if(ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.Ea003toShopR) == true && 
             ChapterStub.isFlagOFF(35) == true)
          {
            ChapterStub.SetFlag(35);
	        ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_03_002_i01);
            return true;
          }
        }
        if(ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.Ea003toShopR) == true && 
           ChapterStub.isFlagON(9) == true &&
           ChapterStub.isFlagOFF(44) == true && 
           ChapterStub.isFlagOFF(45) == true)
        {
          ChapterStub.SetFlag(44);
          ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_03_006_i05);
          return true;
        }
        break;
      case 37 :	// 住宅街５５対人
            // Uses the same offer and retry logic as map 5, without the road or flag-12
            // conditions. Since 75 is only cleared on map 5, a retry here waits until that
            // happens.
            if(ChapterStub.isFlagOFF(73) == true)
			{
			  ChapterStub.SetFlag(73);
			  ChapterStub.SetFlag(75);			// 赤球がいる場所指定
	      	  	  ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_03_mini);
              	  return true;
			} 
			else if((ChapterStub.isFlagON(73) == true) &&
					(ChapterStub.isFlagOFF(75) == true))
			{
			  ChapterStub.SetFlag(75);
			  ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_03_mini_retry);
              	  return true;
			}
		  break;

    }
    return false;
  }

  // --------------------------
  // チャプター共通選択肢判定
  // --------------------------
  public static bool EventChoiceR03_C01_a()
	{
		// Passed to ChapterStub.EventChoice4 while flags 38 to 41 are not all on. Reads the picked
		// keyword from choiceTbl at index choice, records it in one of 38 to 41, and jumps to
		// r_03_004_i01 to i04. Those events end in the same EventEnd case, which shows the menu
		// again. Any other keyword returns false.
		switch(EventManager.instance.choiceTbl[EventManager.instance.choice])
		{
			case KEYWORD_.KEYWORD_L.R3_C01_01                :		
					ChapterStub.SetFlag(38);		// 『まいご』されていた妹	
					ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_03_004_i01);
					return true;	

			case KEYWORD_.KEYWORD_L.R3_C01_02                :		
					ChapterStub.SetFlag(39);		// 『じけん』にあった姉		
					ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_03_004_i02);
					return true;		

			case KEYWORD_.KEYWORD_L.R3_C01_03                :		
					ChapterStub.SetFlag(40);		// 『おこったこと』を聞いてきた兄	
					ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_03_004_i03);
					return true;

			case KEYWORD_.KEYWORD_L.R3_C01_04                :		
					ChapterStub.SetFlag(41);		// 『どうなったか』を聞いてきた母	
					ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_03_004_i04);
					return true;
		}
		return false;
	}


  // --------------------------
  // チャプター共通選択肢判定
  // --------------------------
  public static bool EventChoiceR03_C01_b()
	{
		// Used once 38 to 41 are all on. Options 1 to 4 behave as in EventChoiceR03_C01_a. Option
		// 5 jumps to r_03_004_i05 only while 42 is off, otherwise returning false. Example: all
		// four asked → five options → pick 5 → 42 on, r_03_004_i05, whose end sets 69.
		switch(EventManager.instance.choiceTbl[EventManager.instance.choice])
		{
			case KEYWORD_.KEYWORD_L.R3_C01_01                :		
					ChapterStub.SetFlag(38);		// 『まいご』されていた妹	
					ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_03_004_i01);
					return true;	

			case KEYWORD_.KEYWORD_L.R3_C01_02                :		
					ChapterStub.SetFlag(39);		// 『じけん』にあった姉		
					ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_03_004_i02);
					return true;		

			case KEYWORD_.KEYWORD_L.R3_C01_03                :		
					ChapterStub.SetFlag(40);		// 『おこったこと』を聞いてきた兄	
					ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_03_004_i03);
					return true;

			case KEYWORD_.KEYWORD_L.R3_C01_04                :		
					ChapterStub.SetFlag(41);		// 『どうなったか』を聞いてきた母	
					ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_03_004_i04);
					return true;

	    	case KEYWORD_.KEYWORD_L.R3_C01_05                :		
					if(ChapterStub.isFlagOFF(42) == true) 
					{
						ChapterStub.SetFlag(42);		// やっと見つけたといってきた	
						ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_03_004_i05);
						return true;
					}
					break;

		}
		return false;
	}


  // --------------------------
  // チャプター共通選択肢判定
  // --------------------------
  public static bool EventChoiceR03_C02()
	{
		// Each option jumps to its own r_03_006_i06_0x event and sets no flag; all four of those
		// end with FldEventNpcInit in EventEnd.
		switch(EventManager.instance.choiceTbl[EventManager.instance.choice])
		{
			case KEYWORD_.KEYWORD_L.R3_C02_01                :		
					ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_03_006_i06_01);
					return true;	

			case KEYWORD_.KEYWORD_L.R3_C02_02                :		
					ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_03_006_i06_02);
					return true;		

			case KEYWORD_.KEYWORD_L.R3_C02_03                :		
					ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_03_006_i06_03);
					return true;

			case KEYWORD_.KEYWORD_L.R3_C02_04                :		
					ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_03_006_i06_04);
					return true;
		}
		return false;
	}

  // --------------------------
  // チャプター共通選択肢判定
  // --------------------------
  public static bool EventChoiceR03_C03()
	{
		// Yes leads to r_03_mini_yes, which starts the mini game. No leads to r_03_mini_no, which
		// only moves the player to map no002.
		switch(EventManager.instance.choiceTbl[EventManager.instance.choice])
		{
			case KEYWORD_.KEYWORD_L.R3_C03_01                :		
					ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_03_mini_yes);
					return true;	

			case KEYWORD_.KEYWORD_L.R3_C03_02                :		
					ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_03_mini_no);
					return true;		
		}
		return false;
	}

  // --------------------------
  // チャプター共通選択肢判定
  // --------------------------
  public static bool EventChoiceR3_DEATH_Q1()
	{
		// Each answer sets its own flag so the whole set can be judged after question 3. Every
		// answer goes on to r_03_w05_ans01, which leads to question 2.
		switch(EventManager.instance.choiceTbl[EventManager.instance.choice])
		{
			case KEYWORD_.KEYWORD_L.R3_DEATH_Q1_01                :		
					ChapterStub.SetFlag(77);
					ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_03_w05_ans01);
					return true;	

			case KEYWORD_.KEYWORD_L.R3_DEATH_Q1_02                :		
					ChapterStub.SetFlag(78);
					ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_03_w05_ans01);
					return true;		

			case KEYWORD_.KEYWORD_L.R3_DEATH_Q1_03                :		
					ChapterStub.SetFlag(79);
					ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_03_w05_ans01);
					return true;	

		}
		return false;
	}

  // --------------------------
  // チャプター共通選択肢判定
  // --------------------------
  public static bool EventChoiceR3_DEATH_Q2()
	{
		// Answers set 80 to 82, and all lead through r_03_w05_ans02 to question 3.
		switch(EventManager.instance.choiceTbl[EventManager.instance.choice])
		{
			case KEYWORD_.KEYWORD_L.R3_DEATH_Q2_01                :		
					ChapterStub.SetFlag(80);
					ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_03_w05_ans02);
					return true;	

			case KEYWORD_.KEYWORD_L.R3_DEATH_Q2_02                :		
					ChapterStub.SetFlag(81);
					ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_03_w05_ans02);
					return true;		

			case KEYWORD_.KEYWORD_L.R3_DEATH_Q2_03                :		
					ChapterStub.SetFlag(82);
					ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_03_w05_ans02);
					return true;	

		}
		return false;
	}

  // --------------------------
  // チャプター共通選択肢判定
  // --------------------------
  public static bool EventChoiceR3_DEATH_Q3()
	{
		// Answers set 83 to 85; EventEnd's r_03_w05_ans03 case then checks the combination.
		switch(EventManager.instance.choiceTbl[EventManager.instance.choice])
		{
			case KEYWORD_.KEYWORD_L.R3_DEATH_Q3_01                :		
					ChapterStub.SetFlag(83);
					ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_03_w05_ans03);
					return true;	

			case KEYWORD_.KEYWORD_L.R3_DEATH_Q3_02                :		
					ChapterStub.SetFlag(84);
					ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_03_w05_ans03);
					return true;		

			case KEYWORD_.KEYWORD_L.R3_DEATH_Q3_03                :		
					ChapterStub.SetFlag(85);
					ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_03_w05_ans03);
					return true;	

		}
		return false;
	}


  // --------------------------
  // チャプター共通選択肢判定
  // --------------------------
  public static bool EventChoiceM1_C01()
	{
		// Options 1 to 5 jump to mab_02 to mab_06. EventEnd shows this menu again when mab_01 to
		// mab_05 end and has no case for mab_06. Example: pick 2 → mab_03 → menu again; pick 5 →
		// mab_06 → EventEnd returns false and the loop stops.
		switch(EventManager.instance.choiceTbl[EventManager.instance.choice])
		{
			case KEYWORD_.KEYWORD_L.M1_C01_01                :		
					ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_mab_02);
					return true;	

			case KEYWORD_.KEYWORD_L.M1_C01_02                :		
					ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_mab_03);
					return true;		

			case KEYWORD_.KEYWORD_L.M1_C01_03                :		
					ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_mab_04);
					return true;

			case KEYWORD_.KEYWORD_L.M1_C01_04                :		
					ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_mab_05);
					return true;

			case KEYWORD_.KEYWORD_L.M1_C01_05                :		
					ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_mab_06);
					return true;
		}
		return false;
	}




  // --------------------------
  // 第３章　特定キーワード追加
  // --------------------------
  public static bool chapterR3_01EventTalkCheck()
  {
	// Passed to ChapterStub.EventTalkSet from EventEnd's r_03_t01a/t01b case. Clearing 66 to 68
	// first leaves at most one of them on after a call. When the talk only reaches r_03_t01g, all
	// three stay off, and Move's map 19 block has nothing to start.
	ChapterStub.ResetFlag(66);
	ChapterStub.ResetFlag(67);
	ChapterStub.ResetFlag(68);

    // Keywords are added by EventEnd: R3_002 after r_03_016_i02, R3_003 after r_03_017_i04, R3_004
    // after r_03_017_i05, and R3_001 after r_03_018_i02.
    switch((KEYWORD_.KEYWORD_L)Global.GetFieldParam().KeyWordTbl[Global.GetFieldParam().KeyWord])
    {
	     case KEYWORD_.KEYWORD_L.R3_001   : // 賑わい広場
				// R3_001 has no once-only guard, so each pick replays r_03_t01d and sets 66 again.
				ChapterStub.SetFlag(63);
				ChapterStub.SetFlag(66);
	     			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_03_t01d);
				return true;
		
	     case KEYWORD_.KEYWORD_L.R3_002 : // ランダム
                 		// The first pick plays r_03_t01e and sets 64 and 67. Later picks go to
                 		// r_03_t01g and leave 66 to 68 off.
                 		if (ChapterStub.isFlagOFF(64) == true) 
				{
					ChapterStub.SetFlag(64);
					ChapterStub.SetFlag(67);
	    				ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_03_t01e);
					return true;
				} 
				else 
				{
	    				ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_03_t01g);
					return true;
				}
		
	     case KEYWORD_.KEYWORD_L.R3_003 : // ランダム
                 		// Same as R3_002, using 65, 68 and r_03_t01f.
                 		if (ChapterStub.isFlagOFF(65) == true) 
				{
					ChapterStub.SetFlag(65);
					ChapterStub.SetFlag(68);
	    				ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_03_t01f);
					return true;
				} 
				else 
				{
	    				ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_03_t01g);
					return true;
				}

	     case KEYWORD_.KEYWORD_L.R3_004: // 双子愛称認定可能候補のリスト
	     		ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_03_t01g);
			return true;				// 全被っている状態だったら

	     // Any other keyword is not handled here.
	     default:
				return false;
    }
  }


  // --------------------------
  // チャプター共通終了判定
  // --------------------------
  public static bool EventEnd()
	{
	// Cases that only update state break, and the method returns false. Cases that EventJump, show
	// a choice menu or call EventTalkSet return true or the helper's result. Jump targets usually
	// have their own case here, so a chain such as r_03_w05b → q01 → ans01 → q02 advances one case
	// per ended event.
	switch((EventList.FLD_EVENT)Global.GetFieldParam().EventNum)
	{
          case EventList.FLD_EVENT.FLD_EVENT_r_03_001 :
		  // r_03_002_i01 clears this mark.
		  ChapterStub.SetMenuMapExcalmationFlg(FieldMap.eIdx.ea003);
		  break;

          case EventList.FLD_EVENT.FLD_EVENT_r_03_002_i01 : // Ｆ級登録ガンマダレスカのお陰
		  ChapterStub.ResetMenuMapExcalmationFlg(FieldMap.eIdx.ea003);
		  ChapterStub.FldEventNpcInit();
		  break;

          case EventList.FLD_EVENT.FLD_EVENT_r_03_003 : // 石集め
		  // The r_03_006_i01, i02 and i03 cases clear these marks on no005, no003 and no002.
		  ChapterStub.SetMenuMapWaveFlg(FieldMap.eIdx.we001);
		  ChapterStub.SetMenuMapWaveFlg(FieldMap.eIdx.no002);
		  ChapterStub.SetMenuMapWaveFlg(FieldMap.eIdx.no003);
		  ChapterStub.SetMenuMapWaveFlg(FieldMap.eIdx.no005);
		  ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_03_004);
		  return true;			// チャプター共通終了判定へ

       	 case EventList.FLD_EVENT.FLD_EVENT_r_03_004:
     	 case EventList.FLD_EVENT.FLD_EVENT_r_03_004_i01:
    	 case EventList.FLD_EVENT.FLD_EVENT_r_03_004_i02:
    	 case EventList.FLD_EVENT.FLD_EVENT_r_03_004_i03:
    	 case EventList.FLD_EVENT.FLD_EVENT_r_03_004_i04:
			// Each of the four question events ends back here, so the menu keeps returning.
			// Example: after 38, 39 and 40 the menu still has four options; once 41 is also on, it
			// shows five with EventChoiceR03_C01_b.
			if(ChapterStub.isFlagON(38) == true && ChapterStub.isFlagON(39) == true &&
				ChapterStub.isFlagON(40) == true && ChapterStub.isFlagON(41) == true)
			{
		   	 return ChapterStub.EventChoice5(EventChoiceR03_C01_b,
						KEYWORD_.KEYWORD_L.R3_C01_00,
						KEYWORD_.KEYWORD_L.R3_C01_01,KEYWORD_.KEYWORD_L.R3_C01_02,
						KEYWORD_.KEYWORD_L.R3_C01_03,KEYWORD_.KEYWORD_L.R3_C01_04,
						KEYWORD_.KEYWORD_L.R3_C01_05); // シルトのシマツ
			} else {
		   	 return ChapterStub.EventChoice4(EventChoiceR03_C01_a,
						KEYWORD_.KEYWORD_L.R3_C01_00,
						KEYWORD_.KEYWORD_L.R3_C01_01,KEYWORD_.KEYWORD_L.R3_C01_02,
						KEYWORD_.KEYWORD_L.R3_C01_03,KEYWORD_.KEYWORD_L.R3_C01_04); // シルトのシマツ
			}

	      	case EventList.FLD_EVENT.FLD_EVENT_r_03_004_i05:
				// Flag 69 opens the side quests gated in the r_03_w01a and r_03_w05a cases.
				ChapterStub.SetFlag(69);
				break;

	      	case EventList.FLD_EVENT.FLD_EVENT_r_03_005:				// shift
			// Queues r_03_itm01 as the field event before the battle. Its end sets 86, which
			// PreMove on map 13 needs for r_03_006.
			ChapterStub.FldInitSetEvent(EventList.FLD_EVENT.FLD_EVENT_r_03_itm01);	// 帰ってきたあと
			ChapterStub.EventToBattle( BattleParam.eBattleID.R3_SPB_01 );
			break;

	      	case EventList.FLD_EVENT.FLD_EVENT_r_03_006:				// 雑貨店へ行けイベント
				ChapterStub.SetFlag(9);
				// No002toShop is the road that Move's mini game checks on map 5 look for.
				ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No002toShop, FieldMapJump.FLD_PASSAGE.STOPNAME);
			break;

	      	case EventList.FLD_EVENT.FLD_EVENT_r_03_006_i01:			// 児玉犬の坂
				ChapterStub.SetFlag(18);
				ChapterStub.ResetMenuMapWaveFlg(FieldMap.eIdx.no005);
				ChapterStub.FldEventNpcInit();
			break;

	      	case EventList.FLD_EVENT.FLD_EVENT_r_03_006_i02:			
				ChapterStub.SetFlag(19);
				ChapterStub.ResetMenuMapWaveFlg(FieldMap.eIdx.no003);
				ChapterStub.FldEventNpcInit();
			break;
	      	case EventList.FLD_EVENT.FLD_EVENT_r_03_006_i03:		
				ChapterStub.SetFlag(20);
				ChapterStub.ResetMenuMapWaveFlg(FieldMap.eIdx.no002);
				ChapterStub.FldEventNpcInit();
			break;
	      	case EventList.FLD_EVENT.FLD_EVENT_r_03_006_i04:	
				ChapterStub.SetFlag(21);
				ChapterStub.FldEventNpcInit();
			break;

	      	case EventList.FLD_EVENT.FLD_EVENT_r_03_006_i05:	
				// Move on map 14 reopens this road once and sets 45.
				ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ea003toShopR, FieldMapJump.FLD_PASSAGE.STOP);
			break;

	      	case EventList.FLD_EVENT.FLD_EVENT_r_03_006_i06:			// カフェ
				// Flag 22 is set before the menu appears, so it records that the menu was reached,
				// not which option was picked.
				ChapterStub.SetFlag(22);
			   	 return ChapterStub.EventChoice4(EventChoiceR03_C02,
						KEYWORD_.KEYWORD_L.R3_C02_00,
						KEYWORD_.KEYWORD_L.R3_C02_01,KEYWORD_.KEYWORD_L.R3_C02_02,
						KEYWORD_.KEYWORD_L.R3_C02_03,KEYWORD_.KEYWORD_L.R3_C02_04); // カフェ

			case EventList.FLD_EVENT.FLD_EVENT_r_03_006_i06_01:	
			case EventList.FLD_EVENT.FLD_EVENT_r_03_006_i06_02:	
			case EventList.FLD_EVENT.FLD_EVENT_r_03_006_i06_03:	
			case EventList.FLD_EVENT.FLD_EVENT_r_03_006_i06_04:	
				ChapterStub.FldEventNpcInit();
				break;

	      	case EventList.FLD_EVENT.FLD_EVENT_r_03_011:				// 店番終了
				ChapterStub.SetFlag(11);
				ChapterStub.FldEventNpcInit();
			break;
	      	case EventList.FLD_EVENT.FLD_EVENT_r_03_012:				// 雑貨店での緊急のチャンプが登場		// 雑貨店入口
				ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.We001toShopR, FieldMapJump.FLD_PASSAGE.STOPNAME);
				ChapterStub.FldEventNpcInit();
			break;

	      	case EventList.FLD_EVENT.FLD_EVENT_r_03_013:
	    		// While EventObjectsLeave reports true, this returns true without jumping, so
	    		// r_03_014 only starts on a call where it reports false. r_03_014 waits the same
	    		// way before r_03_015.
	    		if( ChapterStub.EventObjectsLeave() == true )		// 雑貨店へ
	    		{
	    			return true;
	    		}

	    		ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_r_03_014);
	    		return true;


			case EventList.FLD_EVENT.FLD_EVENT_r_03_014:
	    		if( ChapterStub.EventObjectsLeave() == true )		// 雑貨店へ
	    		{
	    			return true;
	    		}

	    		ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_r_03_015);
	    		return true;

	      	case EventList.FLD_EVENT.FLD_EVENT_r_03_015:
				// Flag 53 unlocks PreMove's r_03_015_i01 and Move's r_03_016 on map 19.
				ChapterStub.SetFlag(53);
				ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.We001toShopR, FieldMapJump.FLD_PASSAGE.ALLPASS);
				ChapterStub.FldEventNpcInit();
			break;


	      	case EventList.FLD_EVENT.FLD_EVENT_r_03_016_i01:		// 小ランク戦終了後入口通行可能
				// Closes No002toShop, which the map 5 mini game checks read, and We001toShopR.
				ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No002toShop,   FieldMapJump.FLD_PASSAGE.STOP);
				ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.We001toShopR, FieldMapJump.FLD_PASSAGE.STOP);
			break;

	      	case EventList.FLD_EVENT.FLD_EVENT_r_03_016_i02:			// 小ランク戦終了後会話１
				// Flag 56 was already set by Move when it started this event. Keyword R3_002 makes
				// r_03_t01e reachable in chapterR3_01EventTalkCheck.
				ChapterStub.SetFlag(56);
				ChapterStub.SetKeyWord(KEYWORD_.KEYWORD_L.R3_002);
				ChapterStub.FldEventNpcInit();
			break;

	      	case EventList.FLD_EVENT.FLD_EVENT_r_03_017	:		// 東屋
	      	case EventList.FLD_EVENT.FLD_EVENT_r_03_017_i01	:
	      	case EventList.FLD_EVENT.FLD_EVENT_r_03_017_i03	:		// 東屋:2回目の会話
				// Clearing 17 stops Move's map 19 block until another t01d/t01e/t01f talk ends.
				// The first time, 58 is set and r_03_017_i01 starts. When that event ends it comes
				// back to this case, finds 58 on and jumps to r_03_017_i02. Later passes go
				// straight to r_03_017_i02.
				ChapterStub.ResetFlag(17);			// ifステートメントの判定を一発だけでなくさせるフラグ
				if(ChapterStub.isFlagOFF(58) == true)
				{
					ChapterStub.SetFlag(58);
					ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_03_017_i01);
					return true;
				} else {
					ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_03_017_i02);
					return true;
				}
                     	case EventList.FLD_EVENT.FLD_EVENT_r_03_017_i02 :   // 東家会話１終了
				// Gives stock badge 272 once, and only after r_03_017_i03 has been started (flag
				// 59). Flag 97 stops it on later r_03_017_i02 endings.
				if(ChapterStub.isFlagON(59) == true && ChapterStub.isFlagOFF(97) == true)
				{		// 小ランク戦で勝った。
					ChapterStub.SetFlag(97);
                         		ChapterStub.SetStockBadge(272);
				}
				ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.We001toShopR, FieldMapJump.FLD_PASSAGE.STOP);
				ChapterStub.FldEventNpcInit();
				break;

	      	case EventList.FLD_EVENT.FLD_EVENT_r_03_017_i04:		// 東屋中戦イベント
				ChapterStub.SetFlag(14);
				// Keyword R3_003 makes r_03_t01f reachable in the talk.
				ChapterStub.SetKeyWord(KEYWORD_.KEYWORD_L.R3_003);
				ChapterStub.FldEventNpcInit();
				break;

	      	case EventList.FLD_EVENT.FLD_EVENT_r_03_017_i05:		// 東屋小ランク戦時のみ発動するイベント
                  		ChapterStub.SetFlag(23);
				// Keyword R3_004 only ever leads to r_03_t01g.
				ChapterStub.SetKeyWord(KEYWORD_.KEYWORD_L.R3_004);
				ChapterStub.FldEventNpcInit();
				break;

	      		// 生き別れの仲間たち
	      	case EventList.FLD_EVENT.FLD_EVENT_r_03_t01a:
	      	case EventList.FLD_EVENT.FLD_EVENT_r_03_t01b:
				// chapterR3_01EventTalkCheck handles the picked keyword, and the helper's result
				// is returned unchanged.
				return ChapterStub.EventTalkSet(EventDef.BUSTSHOT.npc_003_MAX, 
							 EventList.FLD_EVENT.FLD_EVENT_r_03_t01b,
							 EventList.FLD_EVENT.FLD_EVENT_r_03_t01c,
							 chapterR3_01EventTalkCheck);

	      	case EventList.FLD_EVENT.FLD_EVENT_r_03_t01d:
	      	case EventList.FLD_EVENT.FLD_EVENT_r_03_t01e:
	      	case EventList.FLD_EVENT.FLD_EVENT_r_03_t01f:		// チーム5ボクプレニイ(母親)イベント終了
				// 住宅街２２の雑貨店改築
				ChapterStub.SetFlag(17);
               				ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.We001toShopR, FieldMapJump.FLD_PASSAGE.STOPNAME);
				ChapterStub.FldEventNpcInit();
				break;

     case EventList.FLD_EVENT.FLD_EVENT_r_03_018_i01:		// 勝った場合
     				ChapterStub.SetFlag(15);
					ChapterStub.FldEventNpcInit();
     				break;
     case EventList.FLD_EVENT.FLD_EVENT_r_03_018_i02:		// 東
     				// R3_001 is the only talk keyword without a once-only guard.
     				ChapterStub.SetKeyWord(KEYWORD_.KEYWORD_L.R3_001);
					ChapterStub.FldEventNpcInit();
     				break;

	 case EventList.FLD_EVENT.FLD_EVENT_r_03_020:		// FIN
				ChapterStub.EventToComicEventChapterEnd( FlashDef.IDX.COMIC_R3_END );	// プレミアコミック
				break;
     case EventList.FLD_EVENT.FLD_EVENT_r_03_mini:		// 行くか行かないか
     case EventList.FLD_EVENT.FLD_EVENT_r_03_mini_retry:
				// Setting 73 covers the retry path, which reaches this case with 73 already on.
				ChapterStub.SetFlag(73);
				return ChapterStub.EventChoice2(EventChoiceR03_C03,
						KEYWORD_.KEYWORD_L.R3_C03_00,
						KEYWORD_.KEYWORD_L.R3_C03_01,KEYWORD_.KEYWORD_L.R3_C03_02);
     case EventList.FLD_EVENT.FLD_EVENT_r_03_mini_yes:		// ゲーム開始
					// Both the win and lose events named here have cases below that end with the
					// same SET_MAPJUMP to no002.
					ChapterStub.EventToMiniGameSetRound(EventList.FLD_EVENT.FLD_EVENT_r_03_mini_win,EventList.FLD_EVENT.FLD_EVENT_r_03_mini_lose,BeBadge_SingleData.stage.MABSLA_GECEN_01);				
				break;				// ミニゲームへ

     case EventList.FLD_EVENT.FLD_EVENT_r_03_mini_win:		// ゲーム勝利
				// The first win gives stock badge 230 and sets 74; every later win gives master
				// badge 250 instead.
				if(ChapterStub.isFlagOFF(74) == true)
				{
					ChapterStub.SetFlag(74);
                    			ChapterStub.SetStockBadge(230);
				}
				else
				{
                    			ChapterStub.SetMasterBadge(250);
				}
				ChapterStub.SET_MAPJUMP(FieldMap.eIdx.no002, 495, 205, false);	// 店番の彼女（動く）がいない状態に配置
				break;


     case EventList.FLD_EVENT.FLD_EVENT_r_03_mini_no:		// 行かないがイベント終了	
     case EventList.FLD_EVENT.FLD_EVENT_r_03_mini_lose:		// このイベントには来ないが念のため
				ChapterStub.SET_MAPJUMP(FieldMap.eIdx.no002, 495, 205, false);	// 店番の彼女（動く）がいない状態に配置
				break;


     case EventList.FLD_EVENT.FLD_EVENT_mab_01:		// 草原の家の四択
     case EventList.FLD_EVENT.FLD_EVENT_mab_02:		
     case EventList.FLD_EVENT.FLD_EVENT_mab_03:		
     case EventList.FLD_EVENT.FLD_EVENT_mab_04:		
     case EventList.FLD_EVENT.FLD_EVENT_mab_05:	
		return ChapterStub.EventChoice5(EventChoiceM1_C01,
		KEYWORD_.KEYWORD_L.M1_C01_00,
		KEYWORD_.KEYWORD_L.M1_C01_01,KEYWORD_.KEYWORD_L.M1_C01_02,KEYWORD_.KEYWORD_L.M1_C01_03,KEYWORD_.KEYWORD_L.M1_C01_04,KEYWORD_.KEYWORD_L.M1_C01_05); 	

	// 住宅街５５　アブちゃんムチャぶりイベント
     case EventList.FLD_EVENT.FLD_EVENT_r_03_w01a:					// 住宅街１　ボメス	
		// Until r_03_004_i05 has ended (flag 69), r_03_w01a just ends. Afterwards it leads to
		// r_03_w01b.
		if(ChapterStub.isFlagON(69) == true)
		{
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_03_w01b);
			return true;
		}
		break;
     case EventList.FLD_EVENT.FLD_EVENT_r_03_w01b:
	     		// Setting 89 starts Move's ranking watcher. If Dog already leads, the reward
	     		// r_03_w01c starts right away; otherwise a later r_03_w01a → r_03_w01b pass checks
	     		// again.
	     		ChapterStub.SetFlag(89);
				if(ChapterStub.FldGet_BrandRankingTop() == PlayerParam.eBrandType.Dog )
				{
					ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_03_w01c);
					return true;
				}
				break;

     case EventList.FLD_EVENT.FLD_EVENT_r_03_w01c:
	     		// Flag 4 stops Move's watcher, and Ce001toCe002, STOP since Init, opens.
	     		ChapterStub.SetFlag(4);
	     		ChapterStub.SetFlag(90);
			ChapterStub.SetItemTreasure(630);
         		ChapterStub.SetMasterBadge(251);
	     		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ce001toCe002, FieldMapJump.FLD_PASSAGE.ALLPASS);	// ゴール閉塞の看板撤去
	    		ChapterStub.FldEventNpcInit();			// 時間切れで配置が変わるようにしていないので、実行しておく
				break;

     case EventList.FLD_EVENT.FLD_EVENT_r_03_w02a:					// 住宅街５　ダッシュ柱を登場させている柱
				// Move sets 71 on map 12 after 3 counted encounters; until then this leads to
				// r_03_w02b.
				if(ChapterStub.isFlagON(71) == true)
				{
					ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_03_w02c);
					return true;
				} else {
					ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_03_w02b);
					return true;
				}

     case EventList.FLD_EVENT.FLD_EVENT_r_03_w02b:
	     		// The encounter count on no009 starts only once, guarded by 70; later endings only
	     		// reset the NPCs.
	     		if(ChapterStub.isFlagOFF(70) == true)
				{
	     			ChapterStub.SetFlag(70);
					ChapterStub.Start_EncountCntSetMap(FieldNSymbol.NSYMBOL_KIND.BEAST,FieldMap.eIdx.no009);
				}
	    		ChapterStub.FldEventNpcInit();			// 時間切れで配置が変わるようにしていないので、実行しておく
				break;

     case EventList.FLD_EVENT.FLD_EVENT_r_03_w02c:
	     		// Flag 5 marks the quest done, and No009toNo010, STOP since Init, opens.
	     		ChapterStub.SetFlag(5);
         		ChapterStub.SetMasterBadge(252);
         		ChapterStub.SetStockBadge(101);
			ChapterStub.SetItemTreasure(726);
	     		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No009toNo010, FieldMapJump.FLD_PASSAGE.ALLPASS);	// ゴール閉塞の看板撤去
	    		ChapterStub.FldEventNpcInit();			// 時間切れで配置が変わるようにしていないので、実行しておく
				break;

     case EventList.FLD_EVENT.FLD_EVENT_r_03_w03a:					// 住宅街３　サンポ家	
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_03_w03b);
			return true;
     case EventList.FLD_EVENT.FLD_EVENT_r_03_w03b:
	     		// Same shape as r_03_w01b, but checks badge 28 instead of the ranking; 72 starts
	     		// Move's watcher for it.
	     		ChapterStub.SetFlag(72);
				if(ChapterStub.CheickItemBadgeHave(28, 1, 0) == true)
				{
					ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_03_w03c);
					return true;
				}
				break;

     case EventList.FLD_EVENT.FLD_EVENT_r_03_w03c:
	     		ChapterStub.SetFlag(6);
	     		ChapterStub.SetFlag(92);
         		ChapterStub.SetMasterBadge(252);
	     		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ea001toEa002, FieldMapJump.FLD_PASSAGE.ALLPASS);	// ゴール閉塞の看板撤去
	    		ChapterStub.FldEventNpcInit();			// 時間切れで配置が変わるようにしていないので、実行しておく
				break;
     case EventList.FLD_EVENT.FLD_EVENT_r_03_w04a:					// 住宅街４　渾天儀	
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_03_w04b);
			return true;
     case EventList.FLD_EVENT.FLD_EVENT_r_03_w04b:
	     		// Same again with badge 56; 94 starts the third watcher.
	     		ChapterStub.SetFlag(94);
				if(ChapterStub.CheickItemBadgeHave(56, 1, 0) == true)
				{
					ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_03_w04c);
					return true;
				}
				break;

     case EventList.FLD_EVENT.FLD_EVENT_r_03_w04c:
	     		ChapterStub.SetFlag(7);
	     		ChapterStub.SetFlag(95);
         		ChapterStub.SetMasterBadge(253);
				ChapterStub.SetItemFood(584);
	     		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.We003toWe004, FieldMapJump.FLD_PASSAGE.ALLPASS);	// ゴール閉塞の看板撤去
	    		ChapterStub.FldEventNpcInit();			// 時間切れで配置が変わるようにしていないので、実行しておく
				break;



     case EventList.FLD_EVENT.FLD_EVENT_r_03_w05a:					// 住宅街５　アトレマン	
			// Only r_03_w05a3 leads on to the quiz; without flag 69, r_03_w05a2 plays instead.
			if(ChapterStub.isFlagON(69) == true)
			{
				ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_03_w05a3);
				return true;
			} else {
				ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_03_w05a2);
				return true;
			}
     case EventList.FLD_EVENT.FLD_EVENT_r_03_w05a3:
	     		// Flag 76 picks the first-time r_03_w05b over r_03_w05c; both go on to question 1.
	     		if (ChapterStub.isFlagOFF(76) == true)
				{
					ChapterStub.SetFlag(76);
					ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_03_w05b);
					return true;
				}
				ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_03_w05c);
				return true;

     case EventList.FLD_EVENT.FLD_EVENT_r_03_w05b:
     case EventList.FLD_EVENT.FLD_EVENT_r_03_w05c:
	     	ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_03_w05_q01);
			return true;

     case EventList.FLD_EVENT.FLD_EVENT_r_03_w05_q01:
			return ChapterStub.EventChoice3(EventChoiceR3_DEATH_Q1,KEYWORD_.KEYWORD_L.R3_DEATH_Q1_00,
			KEYWORD_.KEYWORD_L.R3_DEATH_Q1_01,KEYWORD_.KEYWORD_L.R3_DEATH_Q1_02,KEYWORD_.KEYWORD_L.R3_DEATH_Q1_03);	// 設問質問

     case EventList.FLD_EVENT.FLD_EVENT_r_03_w05_ans01:
	     	ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_03_w05_q02);
			return true;

     case EventList.FLD_EVENT.FLD_EVENT_r_03_w05_q02:
			return ChapterStub.EventChoice3(EventChoiceR3_DEATH_Q2,KEYWORD_.KEYWORD_L.R3_DEATH_Q2_00,
			KEYWORD_.KEYWORD_L.R3_DEATH_Q2_01,KEYWORD_.KEYWORD_L.R3_DEATH_Q2_02,KEYWORD_.KEYWORD_L.R3_DEATH_Q2_03);	// 設問質問

     case EventList.FLD_EVENT.FLD_EVENT_r_03_w05_ans02:
	     	ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_03_w05_q03);
			return true;

     case EventList.FLD_EVENT.FLD_EVENT_r_03_w05_q03:
			return ChapterStub.EventChoice3(EventChoiceR3_DEATH_Q3,KEYWORD_.KEYWORD_L.R3_DEATH_Q3_00,
			KEYWORD_.KEYWORD_L.R3_DEATH_Q3_01,KEYWORD_.KEYWORD_L.R3_DEATH_Q3_02,KEYWORD_.KEYWORD_L.R3_DEATH_Q3_03);	// 設問質問

     case EventList.FLD_EVENT.FLD_EVENT_r_03_w05_ans03:
			// Passing needs Q1 option 1 (77), Q2 option 3 (82) and Q3 option 2 (84). The other six
			// answer flags are not checked.
			if(ChapterStub.isFlagON(77) == true 	&&		// 「消化器科」
				ChapterStub.isFlagON(82) == true 	&&		// 「１２」
				ChapterStub.isFlagON(84) == true )			// 「維持」
			{	
				ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_03_w05_pass);
			} else {
				ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_03_w05_miss);
			}
			return true;

     case EventList.FLD_EVENT.FLD_EVENT_r_03_w05_miss:		// 設問呆け
	     		// Clearing all nine makes the next attempt depend only on its own answers.
	     		// Example: attempt one picks 77, 80, 83 and misses. Without this, attempt two
	     		// picking 78, 82, 84 would still find 77 on and pass.
	     		ChapterStub.ResetFlag(77);
	     		ChapterStub.ResetFlag(78);
	     		ChapterStub.ResetFlag(79);
	     		ChapterStub.ResetFlag(80);
	     		ChapterStub.ResetFlag(81);
	     		ChapterStub.ResetFlag(82);
	     		ChapterStub.ResetFlag(83);
	     		ChapterStub.ResetFlag(84);
	     		ChapterStub.ResetFlag(85);
				break;

     case EventList.FLD_EVENT.FLD_EVENT_r_03_w05_pass:	// 解答成功時
	     		// Flags 8 and 98 mark the quiz done, and Ce001toCe004, STOP since Init, opens.
	     		ChapterStub.SetFlag(8);
	     		ChapterStub.SetFlag(98);
	     		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ce001toCe004, FieldMapJump.FLD_PASSAGE.ALLPASS);	// ゴール閉塞の看板撤去
         		ChapterStub.SetMasterBadge(251);
				ChapterStub.SetItemTreasure(628);
	    		ChapterStub.FldEventNpcInit();			// 時間切れで配置が変わるようにしていないので、実行しておく
				break;

  	case EventList.FLD_EVENT.FLD_EVENT_r_03_itm01 :		// フリスカ通りで四角と繋がる柱
	     		// PreMove on map 13 reads 86 to start r_03_006.
	     		ChapterStub.SetFlag(86);
      			ChapterStub.SetMasterBadge(253);						// フリスカ通りﾏｽ
      			ChapterStub.SetStockBadge(117);						// ８の字家族のバッジ
				break;

	case EventList.FLD_EVENT.FLD_EVENT_r_03_itm02 :		// 大通りで北へ通じる道
	     			// PreMove also sets 87 before starting this event; 87 lets Move on map 19
	     			// start r_03_012.
	     			ChapterStub.SetFlag(87);
      				ChapterStub.SetStockBadge(123);		// 大通りブルメ
					ChapterStub.SetItemTreasure(724);		// 大通り
				break;

   	case EventList.FLD_EVENT.FLD_EVENT_r_03_itm03 :		// フリスカ通りお化け事務所の柱で北へ通じる道
	     	ChapterStub.SetFlag(88);
			// Flag 0 is set by Init when the player holds treasure 712.
			if(ChapterStub.isFlagOFF(0) == true)
			{
	      		ChapterStub.SetMasterBadge(254);						// フリスカ通りﾏｽ
				ChapterStub.SetItemTreasure(725);		// フリスカ通りﾏｽ
			} else {
	      		ChapterStub.SetMasterBadge(250);
			}
				break;

	case EventList.FLD_EVENT.FLD_EVENT_r_03_box:		// ゴミ箱での寄り道イベント
	     		ChapterStub.SetFlag(1);
			// Flag 1 is set whether or not equipment 566 is already held.
			if(ChapterStub.CheickItemEquipHave(566, 1) == true)	// シナモンの杖を持ってる？
			{
      				ChapterStub.SetMasterBadge(250);
			} else {
				ChapterStub.SetItemEquip(566);
			}
	    		ChapterStub.FldEventNpcInit();			// 時間切れで配置が変わるようにしていないので、実行しておく
				break;

    }
    // Every case that breaks reaches this return.
    return false;
}	// end of EventEnd()


}
