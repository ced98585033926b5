/// <summary>
/// Runs chapter E5's field script through static hooks that read and write chapter flags via
/// ChapterStub. Init opens the shop roads and the first road and queues the opening event. PreMove
/// and Move check the current field map on each call and start at most one event per call. EventEnd
/// reacts to whichever event just finished, usually by setting a flag or counter that a later
/// PreMove or Move check turns into the next event, with most checks guarded by a flag of their
/// own. Four touch quizzes run through EventToTouchCheck with the EventTouch handlers, and the two
/// fixed-noise map lists at the top are installed on no003 at two points in that chain.
/// </summary>
public class ChapterE5
{
    public static readonly FieldNSymbolMgr.FixNoiseTbl[] no003_posTbl_a =
            new FieldNSymbolMgr.FixNoiseTbl[] {
                new FieldNSymbolMgr.FixNoiseTbl(2150, 490, (uint)FLG.e_05_FIX00, -1),  // ボクメン３
                new FieldNSymbolMgr.FixNoiseTbl(2200, 520, (uint)FLG.e_05_FIX01, -1),  // ボクメン３
                new FieldNSymbolMgr.FixNoiseTbl(2240, 490, (uint)FLG.e_05_FIX02, -1),  // ボクメン３
            };
    public static readonly FieldNSymbolMgr.FixNoiseTbl[] no003_posTbl_b =
            new FieldNSymbolMgr.FixNoiseTbl[] {
                new FieldNSymbolMgr.FixNoiseTbl(2200, 520, (uint)FLG.e_05_FIX03, -1),  // ボクメン３
    };
    public static readonly FieldNSymbolMgr.FixNoiseData[] FixNoiseDataE5_01 =
    {
        new FieldNSymbolMgr.FixNoiseData( FieldMap.eIdx.no003,
            0, 0, 
            no003_posTbl_a.Length, no003_posTbl_a ),
    
        new FieldNSymbolMgr.FixNoiseData( FieldMap.eIdx.IMD_MAX, 0, 0, 0, null ),
    };
    public static readonly FieldNSymbolMgr.FixNoiseData[] FixNoiseDataE5_02 =
    {
        new FieldNSymbolMgr.FixNoiseData( FieldMap.eIdx.no003,
            0, 0, 
            no003_posTbl_b.Length, no003_posTbl_b ),
    
        new FieldNSymbolMgr.FixNoiseData( FieldMap.eIdx.IMD_MAX, 0, 0, 0, null ),
    };

    public enum FLG : int
    {
        e_05_GameClear							=  0,
        e_05_ChapterItem_01						=  1,
        E5_NEGA_01                              =  2,
        e_05_w01                                =  3,
        e_05_w02                                =  4,
        e_05_003                                =  5,
        e_05_004                                =  6,
        e_05_005                                =  7,
        e_05_009                                =  8,
        e_05_010                                =  9,
        d01_q01_end                             = 10,
        e_05_Bit_01                             = 11,
        e_05_Bit_02                             = 12,
        e_05_Bit_03                             = 13,
        e_05_Bit_04                             = 14,
        e_05_Bit_05                             = 15,
        e_05_Bit_06                             = 16,
        e_05_Bit_07                             = 17,
        e_05_Bit_08                             = 18,
        e_05_Bit_09                             = 19,
        e_05_Bit_10                             = 20,
        e_05_Bit_11                             = 21,
        e_05_Bit_12                             = 22,
        e_05_Bit_13                             = 23,
        e_05_Bit_14                             = 24,
        e_05_Bit_15                             = 25,
        e_05_Bit_16                             = 26,
        e_05_Bit_17                             = 27,
        e_05_Bit_18                             = 28,
        e_05_Bit_19                             = 29,
        e_05_Bit_20                             = 30,
        e_05_Bit_21                             = 31,
        e_05_002                                = 32,
        e_05_002_i01                            = 33,
        e_05_005_i01				            = 34,
        e_05_011				            	= 35,
        e_05_012				            	= 36,
        d02_q03_end						        = 37,
        e_05_t01                        		= 38,
        e_05_FIX00	                       		= 39,
        e_05_FIX01	                       		= 40,
        e_05_FIX02	                       		= 41,
        e_05_FIX03	                       		= 42,
        e_05_TEST	                       		= 43,
        d01_q01_miss                            = 44,
        d01_q01_stop                            = 45,
        d01_q01_stop2                           = 46,
        d01_q01_move                            = 47,
        d01_q01_move2                           = 48,
        d02_q01_miss                            = 49,
        d02_q01_stop                            = 50,
        d02_q01_stop2                           = 51,
        d02_q01_move                            = 52,
        d02_q01_move2                           = 53,
        d02_q02_miss                            = 54,
        d02_q02_stop                            = 55,
        d02_q02_stop2                           = 56,
        d02_q02_move                            = 57,
        d02_q02_move2                           = 58,
        d02_q03_miss                            = 59,
        d02_q03_stop                            = 60,
        d02_q03_stop2                           = 61,
        d02_q03_move                            = 62,
        d02_q03_move2                           = 63,
        d02_q01_WHITE                           = 64,
        d02_q02_WHITE                           = 65,
        d02_q03_WHITE                           = 66,
        e_05_w01b                               = 67,
        e_05_w01c                               = 68,
        e_05_itm01                              = 69,
        e_05_itm02                              = 70,
        e_05_itm03                              = 71,
        e_05_w02b                               = 72,             
        e_05_w02c		                        = 73,
        e_05_w02c_OFF                           = 74,
        e_05_itm04                              = 75,             
    }


    //初期化処理
    public static void	Init()
    {
        if( ChapterStub.CheickItemTreasureHave ( 712, 1 ) == true )
        {
            ChapterStub.SetFlag((int)ChapterE5.FLG.e_05_GameClear);
        }

        //ショップ
        ChapterStub.FldInitSetRoadStatus ( FieldMapJump.eRoad.ShopStart, FieldMapJump.FLD_PASSAGE.ALLPASS);
        ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.Ce004toShop, FieldMapJump.FLD_PASSAGE.ALLPASS );    
        ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.No001toShop, FieldMapJump.FLD_PASSAGE.ALLPASS );       
        ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.No003toShop, FieldMapJump.FLD_PASSAGE.ALLPASS );       
        ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.No004toShop, FieldMapJump.FLD_PASSAGE.ALLPASS );        
        ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.No005toShop, FieldMapJump.FLD_PASSAGE.ALLPASS );        
        ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.No006toShopUp, FieldMapJump.FLD_PASSAGE.ALLPASS );       
        ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.No006toShopDown, FieldMapJump.FLD_PASSAGE.ALLPASS );       
        ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.No008toShop, FieldMapJump.FLD_PASSAGE.ALLPASS );       
        ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.No009toShop, FieldMapJump.FLD_PASSAGE.ALLPASS );       
        ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.No010toShop, FieldMapJump.FLD_PASSAGE.ALLPASS );        
        ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.Ea003toShopL, FieldMapJump.FLD_PASSAGE.ALLPASS );      
        ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.Ea003toShopR, FieldMapJump.FLD_PASSAGE.ALLPASS );      
        ChapterStub.FldCloseDarkRamen();
        ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.We001toShopM, FieldMapJump.FLD_PASSAGE.ALLPASS );       
        ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.We001toShopR, FieldMapJump.FLD_PASSAGE.ALLPASS );       
        ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.We003toShop, FieldMapJump.FLD_PASSAGE.ALLPASS );        
        ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.We004toShop, FieldMapJump.FLD_PASSAGE.ALLPASS );        

        ChapterStub.FldInitSetMap(FieldMap.eIdx.no002);
        //何かがリストに加わるたび、かならず前回呼び出したＦＬＧ以降反映されるようになっているので。
        ChapterStub.FldInitSetRoadAllSet(FieldMapJump.FLD_PASSAGE.STOP);
        //何かがレスト分を加わったら「FldInitSetMap」して「FldInitSetRoadAllSet」を呼び出す

        //通る道系
        ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No001toNo002, FieldMapJump.FLD_PASSAGE.ALLPASS);            //  1 一から二

        //コミックイベント
        ChapterStub.FldInitSetComicEvent(FlashDef.IDX.CATCH_E5);

        //開始イベント
        ChapterStub.FldInitSetEvent(EventList.FLD_EVENT.FLD_EVENT_e_05_001);//  開始
    }

    public static bool PreMove()
    {
        int FldMap;

        FldMap = Global.GetFieldParam().FldMap;

        //３のイベント
        if (FldMap == (int)FieldMap.eIdx.no003)
        {
            if (ChapterStub.isFlagON (( int )FLG.e_05_itm02) == true && ChapterStub.isFlagOFF ((int)FLG.e_05_003) == true)
            {
                ChapterStub.SetFlag ((int)FLG.e_05_003);
                ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_e_05_003);// 上の穴の封印の処理
                return true;
            }
            if (ChapterStub.isFlagON ((int)FLG.e_05_FIX00) == true && ChapterStub.isFlagON ((int)FLG.e_05_FIX01) == true &&
                ChapterStub.isFlagON ((int)FLG.e_05_FIX02) == true && ChapterStub.isFlagOFF ((int)FLG.e_05_004) == true)
            {
                ChapterStub.SetFlag ((int)FLG.e_05_004);
                ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_e_05_004);// 左と右側の穴の封印の処理
                return true;
            }
            if (ChapterStub.isFlagON ((int)FLG.e_05_t01) == true && ChapterStub.isFlagOFF ((int)FLG.e_05_009) == true)
            {
                ChapterStub.SetFlag ((int)FLG.e_05_009);
                ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_e_05_009);// 通路ふさぎ
                return true;
            }
            if (ChapterStub.isFlagON ((int)FLG.d02_q03_end) == true && ChapterStub.isFlagOFF ((int)FLG.e_05_010) == true)
            {
                ChapterStub.SetFlag ((int)FLG.e_05_010);
                ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_e_05_010);// ボクメン３射撃ポジションでのイベント
                return true;
            }

            if ((ChapterStub.isFlagON (( int )FLG.e_05_FIX03) == true) && (ChapterStub.isFlagOFF (( int )FLG.e_05_itm04) == true))
            {
                ChapterStub.SetFlag ((int)FLG.e_05_itm04);
                ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_e_05_itm04);
                return true;

            }

            if (ChapterStub.isFlagON ((int)FLG.e_05_itm03) == true && ChapterStub.isFlagOFF ((int)FLG.e_05_012) == true)
            {
                ChapterStub.SetFlag((int)FLG.e_05_012);
                ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_e_05_012);
                return true;
            }
        }
        return false;
    }

    public static bool Move()
    {
        int FldMap;

        if (ChapterStub.isFlagON((int)FLG.e_05_w02b) && ChapterStub.isFlagOFF((int)FLG.e_05_w02))            // 連鎖レーダー出たら
        {
            if (ChapterStub.isFlagOFF((int)FLG.e_05_w02c))                                                  // ON
            {
                if (ChapterStub.CheickItemTreasureHave(645, 1))                                             // 連鎖レーダー
                {
                    ChapterStub.SetFlag((int)FLG.e_05_w02c);
                }
            }
            else
            {
                if (!ChapterStub.CheickItemTreasureHave(645, 1))                                            // もっていなかったら
                {
                    ChapterStub.SetFlag((int)FLG.e_05_w02c_OFF);                                            // OFF
                    ChapterStub.ResetFlag((int)FLG.e_05_w02c);
                }
    
            }

        }


        FldMap = Global.GetFieldParam().FldMap;

        if (FldMap == (int)FieldMap.eIdx.no001)
        {
            //リザル
            if (ChapterStub.isFlagON ((int)FLG.E5_NEGA_01) == true && ChapterStub.isFlagOFF ((int)FLG.e_05_itm01) == true)
            {
                ChapterStub.SetFlag ((int)FLG.e_05_itm01);
                ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_e_05_itm01);
                return true;
            }
            //リザルを倒したら↑　↓のイベント発生
            if (ChapterStub.isFlagON ((int)FLG.e_05_itm01) == true && ChapterStub.isFlagOFF ((int)FLG.e_05_005_i01) == true)
            {
                ChapterStub.SetFlag ((int)FLG.e_05_005_i01);
                ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_e_05_005_i01);
                return true;
            }
        }

        if (FldMap == (int)FieldMap.eIdx.no002)
        {
            if (ChapterStub.Get_EncountCnt () >= 2 && ChapterStub.isFlagON((int)FLG.e_05_w01b) == true && ChapterStub.isFlagOFF((int)FLG.e_05_w01c) == true)
            {
                ChapterStub.SetFlag((int)FLG.e_05_w01c);
            }
        }

        if (FldMap == (int)FieldMap.eIdx.no003)
        {
            if (ChapterStub.isFlagOFF((int)FLG.e_05_002) == true)
            {
                ChapterStub.SetFlag((int)FLG.e_05_002);
                ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_e_05_002);// ENEMY　NEGM
                return true;
            }

            //店に出入りして嘘発見器の穴を見つけていない場合
            if (ChapterStub.isMapJumpEnter (FieldMapJump.eRoad.No003toShop) == true && ChapterStub.isFlagOFF ((int)FLG.e_05_002_i01) == true && ChapterStub.isFlagOFF ((int)FLG.e_05_itm02) == true)
            {
                ChapterStub.SetFlag((int)FLG.e_05_002_i01);
                ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_e_05_002_i01);
                return true;
            }

            if (ChapterStub.Get_ChainCnt() >= 3 && ChapterStub.isFlagON((int)FLG.e_05_w02b) == true && ChapterStub.isFlagOFF((int)FLG.e_05_w02c) == true)
            {
                ChapterStub.SetFlag((int)FLG.e_05_w02c);
            }

            if (ChapterStub.Get_EncountCnt() >= 3 && ChapterStub.isFlagOFF((int)FLG.e_05_itm02) == true)
            {
                ChapterStub.SetFlag((int)FLG.e_05_itm02);
                ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_e_05_itm02);
                return true;
            }

            //パンダのNPC再配置
            if (ChapterStub.isFlagON(39) == true && ChapterStub.isFlagON(40) == true && ChapterStub.isFlagON(41) == true && ChapterStub.isFlagON(6) == true && ChapterStub.isFlagOFF(9) == true)
            {
                ChapterStub.ResetFlag(39);
                ChapterStub.ResetFlag(40);
                ChapterStub.ResetFlag(41);
                ChapterStub.FldNoiseSymbolInit();
            }

            //嘘発見器を見つけた
            if (ChapterStub.isFlagON ((int)FLG.e_05_itm04) == true && ChapterStub.isFlagOFF ((int)FLG.e_05_011) == true)
            {
                ChapterStub.SetFlag((int)FLG.e_05_011);
                ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_e_05_011);
                return true;
            }
        }
        return false;
    }

    //ニコニコ質問メール受信
    static public bool EventChoiceE05_C02()
    {
        switch (( KEYWORD_.KEYWORD_L )EventManager.instance.choiceTbl[EventManager.instance.choice])
        {
            case KEYWORD_.KEYWORD_L.E5_C02_01:
                ChapterStub.EventJump (EventList.FLD_EVENT.FLD_EVENT_e_05_009_i01);
                return true;
            case KEYWORD_.KEYWORD_L.E5_C02_02:
                ChapterStub.EventJump (EventList.FLD_EVENT.FLD_EVENT_e_05_009_i02);
                return true;
        }
        return false;
    }

    //汎用話しかけチェック
    static public bool chapterE5_01EventTalkCheck()
    {
        switch ((KEYWORD_.KEYWORD_L)Global.GetFieldParam().KeyWordTbl[Global.GetFieldParam().KeyWord])
        {
            case KEYWORD_.KEYWORD_L.E5_001:             //「リザル」
                ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_05_t01c);
                return true;
            case KEYWORD_.KEYWORD_L.E5_002:             //「嘘発見器」
                ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_05_t01d);
                return true;
        }
        return false;
    }
    static public bool chapterE5_02EventTalkCheck()
    {
        switch ((KEYWORD_.KEYWORD_L)Global.GetFieldParam().KeyWordTbl[Global.GetFieldParam().KeyWord])
        {
            case KEYWORD_.KEYWORD_L.E5_001:             //「リザル」
                ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_05_t02d);
                return true;
            case KEYWORD_.KEYWORD_L.E5_002:             //「嘘発見器」
                ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_05_t02e);
                return true;
        }
        return false;
    }

    static public bool EventTouchE5_D01_Q01()
    {
        switch((EventManager.TOUCHCHECK)EventManager.instance.mTouchNextEvent)
        {
            case EventManager.TOUCHCHECK.FAIL:              //失敗
                if( ChapterStub.isFlagON ((int)FLG.d01_q01_miss) )
                {
                    ChapterStub.S_TouchEnd(EventList.FLD_EVENT.FLD_EVENT_d01_q01_miss2);
                }
                else
                {
                    ChapterStub.S_TouchEnd(EventList.FLD_EVENT.FLD_EVENT_d01_q01_miss);
                }
                return false;
            case EventManager.TOUCHCHECK.FASTMOVEING:       //高速で動いている
                ChapterStub.S_pEventSet(EventList.FLD_EVENT.FLD_EVENT_d01_q01_fast);
                return true;
            case EventManager.TOUCHCHECK.MOVEING:           //動いている
                if (ChapterStub.isFlagOFF((int)FLG.d01_q01_move) == true)
                {
                    ChapterStub.SetFlag((int)FLG.d01_q01_move);
                    ChapterStub.S_pEventSet(EventList.FLD_EVENT.FLD_EVENT_d01_q01_move);
                }
                else if( ChapterStub.isFlagOFF ((int)FLG.d01_q01_move2) == true)
                {
                    ChapterStub.SetFlag((int)FLG.d01_q01_move2);
                    ChapterStub.S_pEventSet(EventList.FLD_EVENT.FLD_EVENT_d01_q01_move2);
                }else{
                    ChapterStub.ResetFlag ((int)FLG.d01_q01_move2);
                    ChapterStub.S_pEventSet(EventList.FLD_EVENT.FLD_EVENT_d01_q01_move3);
                }
                return true;
            case EventManager.TOUCHCHECK.NOTMOVE:           //動いていない
                if (ChapterStub.isFlagOFF((int)FLG.d01_q01_stop) == true)
                {
                    ChapterStub.SetFlag((int)FLG.d01_q01_stop);
                    ChapterStub.S_pEventSet(EventList.FLD_EVENT.FLD_EVENT_d01_q01_stop);
                }
                else if( ChapterStub.isFlagOFF ((int)FLG.d01_q01_stop2) == true)
                {
                    ChapterStub.SetFlag((int)FLG.d01_q01_stop2);
                    ChapterStub.S_pEventSet(EventList.FLD_EVENT.FLD_EVENT_d01_q01_stop2);
                }else{
                    ChapterStub.ResetFlag ((int)FLG.d01_q01_stop2);
                    ChapterStub.S_pEventSet(EventList.FLD_EVENT.FLD_EVENT_d01_q01_stop3);
                }
                return true;
            case EventManager.TOUCHCHECK.JUDGMENTAREA_IN_WHITE:
                ChapterStub.S_pEventSet(EventList.FLD_EVENT.FLD_EVENT_d01_q01_in_W);         //白内にいる
                return true;
            case EventManager.TOUCHCHECK.JUDGMENTAREA_IN_BLACK:
                ChapterStub.S_pEventSet(EventList.FLD_EVENT.FLD_EVENT_d01_q01_in_B);         //黒内にいる
                return true;
            case EventManager.TOUCHCHECK.JUDGMENTAREA_IN_SHRINE:
                ChapterStub.S_pEventSet(EventList.FLD_EVENT.FLD_EVENT_d01_q01_in_S);         //祠内にいる
                return true;
            case EventManager.TOUCHCHECK.JUDGMENTAREA_OUT_WHITE:
                ChapterStub.S_pEventSet(EventList.FLD_EVENT.FLD_EVENT_d01_q01_out_W);         //白領域外にいる
                return true;
            case EventManager.TOUCHCHECK.JUDGMENTAREA_OUT_BLACK:
                ChapterStub.S_pEventSet(EventList.FLD_EVENT.FLD_EVENT_d01_q01_out_B);         //黒領域外にいる
                return true;
            case EventManager.TOUCHCHECK.JUDGMENTAREA_OUT_SHRINE:
                ChapterStub.S_pEventSet(EventList.FLD_EVENT.FLD_EVENT_d01_q01_out_S);         //祠領域外にいる
                return true;
            case EventManager.TOUCHCHECK.DECIDE_WHITE:
                ChapterStub.S_TouchEnd(EventList.FLD_EVENT.FLD_EVENT_d01_q01_WHITE);          //白
                return false;
            case EventManager.TOUCHCHECK.DECIDE_BLACK:
                ChapterStub.S_TouchEnd(EventList.FLD_EVENT.FLD_EVENT_d01_q01_BLACK);          //黒
                return false;
            case EventManager.TOUCHCHECK.DECIDE_SHRINE:
                ChapterStub.S_TouchEnd(EventList.FLD_EVENT.FLD_EVENT_d01_q01_SHRINE);          //祠
                return false;
            case EventManager.TOUCHCHECK.CHECK:
                ChapterStub.S_TouchEnd(EventList.FLD_EVENT.FLD_EVENT_d01_q01_CHECK);     //質問
                return false;
		}
		return false;
	}

   static public bool EventTouchE5_D02_Q01()
   {
		switch((EventManager.TOUCHCHECK)EventManager.instance.mTouchNextEvent)
		{
			case EventManager.TOUCHCHECK.FAIL:              //失敗
                if( ChapterStub.isFlagON ((int)FLG.d02_q01_miss) )
                {
                    ChapterStub.S_TouchEnd(EventList.FLD_EVENT.FLD_EVENT_d02_q01_miss2);
                }
                else
                {
                    ChapterStub.S_TouchEnd(EventList.FLD_EVENT.FLD_EVENT_d02_q01_miss);
                }
                return false;
			case EventManager.TOUCHCHECK.FASTMOVEING:       //高速で動いている
                ChapterStub.S_pEventSet(EventList.FLD_EVENT.FLD_EVENT_d02_q01_fast);
                return true;
			case EventManager.TOUCHCHECK.MOVEING:           //動いている
                if (ChapterStub.isFlagOFF((int)FLG.d02_q01_move) == true)
                {
                    ChapterStub.SetFlag((int)FLG.d02_q01_move);
                    ChapterStub.S_pEventSet(EventList.FLD_EVENT.FLD_EVENT_d02_q01_move);
                }
                else if( ChapterStub.isFlagOFF ((int)FLG.d02_q01_move2) == true)
                {
                    ChapterStub.SetFlag((int)FLG.d02_q01_move2);
                    ChapterStub.S_pEventSet(EventList.FLD_EVENT.FLD_EVENT_d02_q01_move2);
                }else{
                    ChapterStub.ResetFlag ((int)FLG.d02_q01_move2);
                    ChapterStub.S_pEventSet(EventList.FLD_EVENT.FLD_EVENT_d02_q01_move3);
                }
                return true;
			case EventManager.TOUCHCHECK.NOTMOVE:           //動いていない
                if (ChapterStub.isFlagOFF((int)FLG.d02_q01_stop) == true)
                {
                    ChapterStub.SetFlag((int)FLG.d02_q01_stop);
                    ChapterStub.S_pEventSet(EventList.FLD_EVENT.FLD_EVENT_d02_q01_stop);
                }
                else if( ChapterStub.isFlagOFF ((int)FLG.d02_q01_stop2) == true)
                {
                    ChapterStub.SetFlag((int)FLG.d02_q01_stop2);
                    ChapterStub.S_pEventSet(EventList.FLD_EVENT.FLD_EVENT_d02_q01_stop2);
                }else{
                    ChapterStub.ResetFlag ((int)FLG.d02_q01_stop2);
                    ChapterStub.S_pEventSet(EventList.FLD_EVENT.FLD_EVENT_d02_q01_stop3);
                }
                return true;
			case EventManager.TOUCHCHECK.JUDGMENTAREA_IN_WHITE:
                ChapterStub.S_pEventSet(EventList.FLD_EVENT.FLD_EVENT_d02_q01_in_W);         //白内にいる
                return true;
			case EventManager.TOUCHCHECK.JUDGMENTAREA_IN_BLACK:
                ChapterStub.S_pEventSet(EventList.FLD_EVENT.FLD_EVENT_d02_q01_in_B);         //黒内にいる
                return true;
			case EventManager.TOUCHCHECK.JUDGMENTAREA_IN_SHRINE:
                ChapterStub.S_pEventSet(EventList.FLD_EVENT.FLD_EVENT_d02_q01_in_S);         //祠内にいる
                return true;
			case EventManager.TOUCHCHECK.JUDGMENTAREA_OUT_WHITE:
                ChapterStub.S_pEventSet(EventList.FLD_EVENT.FLD_EVENT_d02_q01_out_W);         //白領域外にいる
                return true;
			case EventManager.TOUCHCHECK.JUDGMENTAREA_OUT_BLACK:
                ChapterStub.S_pEventSet(EventList.FLD_EVENT.FLD_EVENT_d02_q01_out_B);         //黒領域外にいる
                return true;
			case EventManager.TOUCHCHECK.JUDGMENTAREA_OUT_SHRINE:
                ChapterStub.S_pEventSet(EventList.FLD_EVENT.FLD_EVENT_d02_q01_out_S);         //祠領域外にいる
                return true;
			case EventManager.TOUCHCHECK.DECIDE_WHITE:
                ChapterStub.S_TouchEnd(EventList.FLD_EVENT.FLD_EVENT_d02_q01_WHITE);          //白
                return false;
			case EventManager.TOUCHCHECK.DECIDE_BLACK:
                ChapterStub.S_TouchEnd(EventList.FLD_EVENT.FLD_EVENT_d02_q01_BLACK);          //黒
                return false;
			case EventManager.TOUCHCHECK.DECIDE_SHRINE:
                ChapterStub.S_TouchEnd(EventList.FLD_EVENT.FLD_EVENT_d02_q01_SHRINE);          //祠
                return false;
			case EventManager.TOUCHCHECK.CHECK:
                ChapterStub.S_TouchEnd(EventList.FLD_EVENT.FLD_EVENT_d02_q01_CHECK);     //質問
                return false;
        }
        return false;
    }
    
   static public bool EventTouchE5_D02_Q02()
   {
		switch((EventManager.TOUCHCHECK)EventManager.instance.mTouchNextEvent)
		{
			case EventManager.TOUCHCHECK.FAIL:              //失敗
                if( ChapterStub.isFlagON ((int)FLG.d02_q02_miss) )
                {
                    ChapterStub.S_TouchEnd(EventList.FLD_EVENT.FLD_EVENT_d02_q02_miss2);
                }
                else
                {
                    ChapterStub.S_TouchEnd(EventList.FLD_EVENT.FLD_EVENT_d02_q02_miss);
                }
                return false;
			case EventManager.TOUCHCHECK.FASTMOVEING:       //高速で動いている
                ChapterStub.S_pEventSet(EventList.FLD_EVENT.FLD_EVENT_d02_q02_fast);
                return true;
			case EventManager.TOUCHCHECK.MOVEING:           //動いている
                if (ChapterStub.isFlagOFF((int)FLG.d02_q02_move) == true)
                {
                    ChapterStub.SetFlag((int)FLG.d02_q02_move);
                    ChapterStub.S_pEventSet(EventList.FLD_EVENT.FLD_EVENT_d02_q02_move);
                }
                else if( ChapterStub.isFlagOFF ((int)FLG.d02_q02_move2) == true)
                {
                    ChapterStub.SetFlag((int)FLG.d02_q02_move2);
                    ChapterStub.S_pEventSet(EventList.FLD_EVENT.FLD_EVENT_d02_q02_move2);
                }else{
                    ChapterStub.ResetFlag ((int)FLG.d02_q02_move2);
                    ChapterStub.S_pEventSet(EventList.FLD_EVENT.FLD_EVENT_d02_q02_move3);
                }
                return true;
			case EventManager.TOUCHCHECK.NOTMOVE:           //動いていない
                if (ChapterStub.isFlagOFF((int)FLG.d02_q02_stop) == true)
                {
                    ChapterStub.SetFlag((int)FLG.d02_q02_stop);
                    ChapterStub.S_pEventSet(EventList.FLD_EVENT.FLD_EVENT_d02_q02_stop);
                }
                else if( ChapterStub.isFlagOFF ((int)FLG.d02_q02_stop2) == true)
                {
                    ChapterStub.SetFlag((int)FLG.d02_q02_stop2);
                    ChapterStub.S_pEventSet(EventList.FLD_EVENT.FLD_EVENT_d02_q02_stop2);
                }else{
                    ChapterStub.ResetFlag ((int)FLG.d02_q02_stop2);
                    ChapterStub.S_pEventSet(EventList.FLD_EVENT.FLD_EVENT_d02_q02_stop3);
                }
                return true;
			case EventManager.TOUCHCHECK.JUDGMENTAREA_IN_WHITE:
                ChapterStub.S_pEventSet(EventList.FLD_EVENT.FLD_EVENT_d02_q02_in_W);         //白内にいる
                return true;
			case EventManager.TOUCHCHECK.JUDGMENTAREA_IN_BLACK:
                ChapterStub.S_pEventSet(EventList.FLD_EVENT.FLD_EVENT_d02_q02_in_B);         //黒内にいる
                return true;
			case EventManager.TOUCHCHECK.JUDGMENTAREA_IN_SHRINE:
                ChapterStub.S_pEventSet(EventList.FLD_EVENT.FLD_EVENT_d02_q02_in_S);         //祠内にいる
                return true;
			case EventManager.TOUCHCHECK.JUDGMENTAREA_OUT_WHITE:
                ChapterStub.S_pEventSet(EventList.FLD_EVENT.FLD_EVENT_d02_q02_out_W);         //白領域外にいる
                return true;
			case EventManager.TOUCHCHECK.JUDGMENTAREA_OUT_BLACK:
                ChapterStub.S_pEventSet(EventList.FLD_EVENT.FLD_EVENT_d02_q02_out_B);         //黒領域外にいる
                return true;
			case EventManager.TOUCHCHECK.JUDGMENTAREA_OUT_SHRINE:
                ChapterStub.S_pEventSet(EventList.FLD_EVENT.FLD_EVENT_d02_q02_out_S);         //祠領域外にいる
                return true;
			case EventManager.TOUCHCHECK.DECIDE_WHITE:
                ChapterStub.S_TouchEnd(EventList.FLD_EVENT.FLD_EVENT_d02_q02_WHITE);          //白
                return false;
			case EventManager.TOUCHCHECK.DECIDE_BLACK:
                ChapterStub.S_TouchEnd(EventList.FLD_EVENT.FLD_EVENT_d02_q02_BLACK);          //黒
                return false;
			case EventManager.TOUCHCHECK.DECIDE_SHRINE:
                ChapterStub.S_TouchEnd(EventList.FLD_EVENT.FLD_EVENT_d02_q02_SHRINE);          //祠
                return false;
			case EventManager.TOUCHCHECK.CHECK:
                ChapterStub.S_TouchEnd(EventList.FLD_EVENT.FLD_EVENT_d02_q02_CHECK);     //質問
                return false;
        }
        return false;
    }
    
   static public bool EventTouchE5_D02_Q03()
   {
		switch((EventManager.TOUCHCHECK)EventManager.instance.mTouchNextEvent)
		{
			case EventManager.TOUCHCHECK.FAIL:              //失敗
                if( ChapterStub.isFlagON ((int)FLG.d02_q03_miss) )
                {
                    ChapterStub.S_TouchEnd(EventList.FLD_EVENT.FLD_EVENT_d02_q03_miss2);
                }
                else
                {
                    ChapterStub.S_TouchEnd(EventList.FLD_EVENT.FLD_EVENT_d02_q03_miss);
                }
                return false;
			case EventManager.TOUCHCHECK.FASTMOVEING:       //高速で動いている
                ChapterStub.S_pEventSet(EventList.FLD_EVENT.FLD_EVENT_d02_q03_fast);
                return true;
			case EventManager.TOUCHCHECK.MOVEING:           //動いている
                if (ChapterStub.isFlagOFF((int)FLG.d02_q03_move) == true)
                {
                    ChapterStub.SetFlag((int)FLG.d02_q03_move);
                    ChapterStub.S_pEventSet(EventList.FLD_EVENT.FLD_EVENT_d02_q03_move);
                }
                else if( ChapterStub.isFlagOFF ((int)FLG.d02_q03_move2) == true)
                {
                    ChapterStub.SetFlag((int)FLG.d02_q03_move2);
                    ChapterStub.S_pEventSet(EventList.FLD_EVENT.FLD_EVENT_d02_q03_move2);
                }else{
                    ChapterStub.ResetFlag ((int)FLG.d02_q03_move2);
                    ChapterStub.S_pEventSet(EventList.FLD_EVENT.FLD_EVENT_d02_q03_move3);
                }
                return true;
			case EventManager.TOUCHCHECK.NOTMOVE:           //動いていない
                if (ChapterStub.isFlagOFF((int)FLG.d02_q03_stop) == true)
                {
                    ChapterStub.SetFlag((int)FLG.d02_q03_stop);
                    ChapterStub.S_pEventSet(EventList.FLD_EVENT.FLD_EVENT_d02_q03_stop);
                }
                else if( ChapterStub.isFlagOFF ((int)FLG.d02_q03_stop2) == true)
                {
                    ChapterStub.SetFlag((int)FLG.d02_q03_stop2);
                    ChapterStub.S_pEventSet(EventList.FLD_EVENT.FLD_EVENT_d02_q03_stop2);
                }else{
                    ChapterStub.ResetFlag ((int)FLG.d02_q03_stop2);
                    ChapterStub.S_pEventSet(EventList.FLD_EVENT.FLD_EVENT_d02_q03_stop3);
                }
                return true;
			case EventManager.TOUCHCHECK.JUDGMENTAREA_IN_WHITE:
                ChapterStub.S_pEventSet(EventList.FLD_EVENT.FLD_EVENT_d02_q03_in_W);         //白内にいる
                return true;
			case EventManager.TOUCHCHECK.JUDGMENTAREA_IN_BLACK:
                ChapterStub.S_pEventSet(EventList.FLD_EVENT.FLD_EVENT_d02_q03_in_B);         //黒内にいる
                return true;
			case EventManager.TOUCHCHECK.JUDGMENTAREA_IN_SHRINE:
                ChapterStub.S_pEventSet(EventList.FLD_EVENT.FLD_EVENT_d02_q03_in_S);         //祠内にいる
                return true;
			case EventManager.TOUCHCHECK.JUDGMENTAREA_OUT_WHITE:
                ChapterStub.S_pEventSet(EventList.FLD_EVENT.FLD_EVENT_d02_q03_out_W);         //白領域外にいる
                return true;
			case EventManager.TOUCHCHECK.JUDGMENTAREA_OUT_BLACK:
                ChapterStub.S_pEventSet(EventList.FLD_EVENT.FLD_EVENT_d02_q03_out_B);         //黒領域外にいる
                return true;
			case EventManager.TOUCHCHECK.JUDGMENTAREA_OUT_SHRINE:
                ChapterStub.S_pEventSet(EventList.FLD_EVENT.FLD_EVENT_d02_q03_out_S);         //祠領域外にいる
                return true;
			case EventManager.TOUCHCHECK.DECIDE_WHITE:
                ChapterStub.S_TouchEnd(EventList.FLD_EVENT.FLD_EVENT_d02_q03_WHITE);          //白
                return false;
			case EventManager.TOUCHCHECK.DECIDE_BLACK:
                ChapterStub.S_TouchEnd(EventList.FLD_EVENT.FLD_EVENT_d02_q03_BLACK);          //黒
                return false;
			case EventManager.TOUCHCHECK.DECIDE_SHRINE:
                ChapterStub.S_TouchEnd(EventList.FLD_EVENT.FLD_EVENT_d02_q03_SHRINE);          //祠
                return false;
			case EventManager.TOUCHCHECK.CHECK:
                ChapterStub.S_TouchEnd(EventList.FLD_EVENT.FLD_EVENT_d02_q03_CHECK);     //質問
                return false;
		}
        return false;
    }

    //イベント終了処理
    public static bool EventEnd()
    {
        switch( ( EventList.FLD_EVENT )Global.GetFieldParam().EventNum )
        {
            case EventList.FLD_EVENT.FLD_EVENT_e_05_001:                //始まり
                ChapterStub.FldSetMailEvent(EventList.FLD_EVENT.FLD_EVENT_e_05_mail01);           //メールイベントセット
                ChapterStub.SetMenuMapExcalmationFlg ( FieldMap.eIdx.no003 );   //メニューマップ　「！」マーク
            break;

            case EventList.FLD_EVENT.FLD_EVENT_e_05_002:                //エンカウント上昇
                ChapterStub.Start_EncountCntSetMap(FieldNSymbol.NSYMBOL_KIND.NEGATIVE_MAX, FieldMap.eIdx.no003);       //ネガベアー
            break;

            case EventList.FLD_EVENT.FLD_EVENT_e_05_003:                //上の穴封印
                ChapterStub.FldSetFixNoiseDataTbl(FixNoiseDataE5_01);               //固定ノイズ画像
                ChapterStub.FldNoiseSymbolInit();                                   //固定ノイズ画像更新
                ChapterStub.FldEventNpcInit();                                      //NPC作成
            break;

            case EventList.FLD_EVENT.FLD_EVENT_e_05_004:                //左右の穴封印
                ChapterStub.ResetFlag ( ( int )FLG.e_05_FIX00 );        //フラグをリセット
                ChapterStub.ResetFlag ( ( int )FLG.e_05_FIX01 );        //フラグをリセット
                ChapterStub.ResetFlag ( ( int )FLG.e_05_FIX02 );        //フラグをリセット
                ChapterStub.FldNoiseSymbolInit();                                   //固定ノイズ画像更新
                ChapterStub.FldEventNpcInit();                                      //NPC作成
            break;

            case EventList.FLD_EVENT.FLD_EVENT_e_05_005_i01:
                ChapterStub.SetKeyWord(KEYWORD_.KEYWORD_L.E5_002);          //キーを追加「嘘発見器」
                ChapterStub.FldEventNpcInit();                              //NPC作成
            break;

            case EventList.FLD_EVENT.FLD_EVENT_e_05_005:
                ChapterStub.SetFlag((int)FLG.e_05_005);
                ChapterStub.FldEventNpcInit();                              //NPC作成
            break;

            case EventList.FLD_EVENT.FLD_EVENT_e_05_006:                    //嘘発見器の話しかけ初
                ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_05_006_i01);
                return true;
            
            case EventList.FLD_EVENT.FLD_EVENT_d01_q01_miss:
                ChapterStub.SetFlag((int)FLG.d01_q01_miss);         //FLAGをセット("管理人さん"の台詞)
                ChapterStub.ResetFlag((int)FLG.d01_q01_move);
                ChapterStub.ResetFlag((int)FLG.d01_q01_move2);
                ChapterStub.ResetFlag((int)FLG.d01_q01_stop);
                ChapterStub.ResetFlag((int)FLG.d01_q01_stop2);
                if (ChapterStub.EventToTouchCheck(EventManager.TOUCHKIND.SINIGAMISAN, TOUCH_TEXT.TOUCH_TEXTL.d01_q01_question, (EventManager.EventTouchProc)EventTouchE5_D01_Q01) == true)
                {
                    ChapterStub.EventWhiteJump(EventList.FLD_EVENT.FLD_EVENT_d01_q01);
                }
                return false;
                
             case EventList.FLD_EVENT.FLD_EVENT_d01_q01_miss2:
                ChapterStub.ResetFlag((int)FLG.d01_q01_move);
                ChapterStub.ResetFlag((int)FLG.d01_q01_move2);
                ChapterStub.ResetFlag((int)FLG.d01_q01_stop);
                ChapterStub.ResetFlag((int)FLG.d01_q01_stop2);
                if (ChapterStub.EventToTouchCheck(EventManager.TOUCHKIND.SINIGAMISAN, TOUCH_TEXT.TOUCH_TEXTL.d01_q01_question, (EventManager.EventTouchProc)EventTouchE5_D01_Q01) == true)
                {
                    ChapterStub.EventWhiteJump(EventList.FLD_EVENT.FLD_EVENT_d01_q01);
                }
                return false;
                 
            case EventList.FLD_EVENT.FLD_EVENT_d01_q01_CHECK:                    //出口が分かる質問振り初回
            case EventList.FLD_EVENT.FLD_EVENT_e_05_006_i01:                     //嘘発見器の話しかけ後
                if (ChapterStub.EventToTouchCheck(EventManager.TOUCHKIND.SINIGAMISAN, TOUCH_TEXT.TOUCH_TEXTL.d01_q01_question, (EventManager.EventTouchProc)EventTouchE5_D01_Q01) == true)
                {
                    ChapterStub.EventWhiteJump(EventList.FLD_EVENT.FLD_EVENT_d01_q01);
                }
                break;
            
            case EventList.FLD_EVENT.FLD_EVENT_d01_q01_WHITE:            // 白の判定出方
            case EventList.FLD_EVENT.FLD_EVENT_d01_q01_BLACK:            // 黒の判定出方
            case EventList.FLD_EVENT.FLD_EVENT_d01_q01_SHRINE:           // 祠の判定出方 
                if (ChapterStub.EventObjectsLeave()==true)
                {
                    // NPCが抜け終わり崖壊すの完了まで待つ
                    return true;
                }
                ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_d01_q01_end);
                return true;
                
            case EventList.FLD_EVENT.FLD_EVENT_d01_q01_end:         //出口にあった裂け目広がり終了後
                ChapterStub.SetFlag ( ( int )FLG.d01_q01_end );             // メモ
                ChapterStub.SetKeyWord(KEYWORD_.KEYWORD_L.E5_001);          //「リザル」キーを追加
            break;
           
            //リザルの話しかけ
            case EventList.FLD_EVENT.FLD_EVENT_e_05_t01a:
            case EventList.FLD_EVENT.FLD_EVENT_e_05_t01b:
            case EventList.FLD_EVENT.FLD_EVENT_e_05_t01d:
                return ChapterStub.EventTalkSet( EventDef.BUSTSHOT.npc_001_MAX, 
                                                 EventList.FLD_EVENT.FLD_EVENT_e_05_t01b,
                                                 EventList.FLD_EVENT.FLD_EVENT_e_05_t02a,
                                                 chapterE5_01EventTalkCheck );
           //嘘発見器の話しかけ
            case EventList.FLD_EVENT.FLD_EVENT_e_05_t02a:
            case EventList.FLD_EVENT.FLD_EVENT_e_05_t02b:
            case EventList.FLD_EVENT.FLD_EVENT_e_05_t02d:
            case EventList.FLD_EVENT.FLD_EVENT_e_05_t02e:
                return ChapterStub.EventTalkSet(    EventDef.BUSTSHOT.nr_MAX, 
                                                    EventList.FLD_EVENT.FLD_EVENT_e_05_t02b,
                                                    EventList.FLD_EVENT.FLD_EVENT_e_05_t02c,
                                                    chapterE5_02EventTalkCheck );
           //---------------------------------------------------------------
           case EventList.FLD_EVENT.FLD_EVENT_e_05_t01c:                            //「リザル」話しかけイベント終了後
                ChapterStub.SetFlag ( ( int )FLG.e_05_t01 );                        // メモ
           break;
           
           //ニコニコで質問が来る
           case EventList.FLD_EVENT.FLD_EVENT_e_05_009:
           case EventList.FLD_EVENT.FLD_EVENT_e_05_009_i03:
                ChapterStub.SetFlag ( ( int )FLG.e_05_009 );                        // メモ
                return ChapterStub.EventChoice2(  (EventManager.ChapterTalkCheckProc)EventChoiceE05_C02,
                                        KEYWORD_.KEYWORD_L.E5_C02_00,
                                        KEYWORD_.KEYWORD_L.E5_C02_01,
                                        KEYWORD_.KEYWORD_L.E5_C02_02 );
            
            //通路ふさぐ見る　ノーマルノイズ
            case EventList.FLD_EVENT.FLD_EVENT_e_05_009_i02:
                ChapterStub.FldEventNpcInit();                                      //NPC作成
            break;
            
            //通路ふさぐ見る
            case EventList.FLD_EVENT.FLD_EVENT_e_05_009_i01:
                if (ChapterStub.EventObjectsLeave()==true)
                {
                    // NPCが抜け終わり通路封鎖処理完了まで待つ
                    return true;
                }
                ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_d02_q00);
                return true;




            case EventList.FLD_EVENT.FLD_EVENT_d02_q01_miss:                        //❓代議４グレー
                ChapterStub.SetFlag((int)FLG.d02_q01_miss);                 // FLAGをセット（"管理人さん"の台詞）
                ChapterStub.ResetFlag((int)FLG.d02_q01_move);                       // FLAGをリセット
                ChapterStub.ResetFlag((int)FLG.d02_q01_move2);
                ChapterStub.ResetFlag((int)FLG.d02_q01_stop);
                ChapterStub.ResetFlag((int)FLG.d02_q01_stop2);

                if (ChapterStub.EventToTouchCheck(EventManager.TOUCHKIND.SINIGAMISAN, TOUCH_TEXT.TOUCH_TEXTL.d02_q01_question, (EventManager.EventTouchProc)EventTouchE5_D02_Q01) == true)
                {
                    ChapterStub.EventWhiteJump(EventList.FLD_EVENT.FLD_EVENT_d02_q01);
                }
                return false;

            case EventList.FLD_EVENT.FLD_EVENT_d02_q01_miss2:                       // 代議４グレー②
                ChapterStub.ResetFlag((int)FLG.d02_q01_move);                       // FLAGをリセット
                ChapterStub.ResetFlag((int)FLG.d02_q01_move2);
                ChapterStub.ResetFlag((int)FLG.d02_q01_stop);
                ChapterStub.ResetFlag((int)FLG.d02_q01_stop2);

                if (ChapterStub.EventToTouchCheck(EventManager.TOUCHKIND.SINIGAMISAN, TOUCH_TEXT.TOUCH_TEXTL.d02_q01_question, (EventManager.EventTouchProc)EventTouchE5_D02_Q01) == true)
                {
                    ChapterStub.EventWhiteJump(EventList.FLD_EVENT.FLD_EVENT_d02_q01);
                }
                return false;
            
           case EventList.FLD_EVENT.FLD_EVENT_d02_q00:                     //❓
           case EventList.FLD_EVENT.FLD_EVENT_d02_q01_CHECK:                     //❓
                if (ChapterStub.EventToTouchCheck(EventManager.TOUCHKIND.SINIGAMISAN, TOUCH_TEXT.TOUCH_TEXTL.d02_q01_question, (EventManager.EventTouchProc)EventTouchE5_D02_Q01) == true)
                {
                    ChapterStub.EventWhiteJump(EventList.FLD_EVENT.FLD_EVENT_d02_q01);
                }
                return false;

            // 代議４
            case EventList.FLD_EVENT.FLD_EVENT_d02_q01_WHITE:
                ChapterStub.SetFlag((int)FLG.d02_q01_WHITE);                //白
                ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_d02_q01_end);
                return true;

            case EventList.FLD_EVENT.FLD_EVENT_d02_q01_BLACK:           // ↓
            case EventList.FLD_EVENT.FLD_EVENT_d02_q01_SHRINE:          // ↓
                ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_d02_q01_end);
                return true;

            case EventList.FLD_EVENT.FLD_EVENT_d02_q02_miss:                    //❓代議５グレー
                ChapterStub.SetFlag((int)FLG.d02_q02_miss);                 // FLAGをセット（"管理人さん"の台詞）
                ChapterStub.ResetFlag((int)FLG.d02_q02_move);                       // FLAGをリセット
                ChapterStub.ResetFlag((int)FLG.d02_q02_move2);
                ChapterStub.ResetFlag((int)FLG.d02_q02_stop);
                ChapterStub.ResetFlag((int)FLG.d02_q02_stop2);
                if (ChapterStub.EventToTouchCheck(EventManager.TOUCHKIND.SINIGAMISAN, TOUCH_TEXT.TOUCH_TEXTL.d02_q02_question, (EventManager.EventTouchProc)EventTouchE5_D02_Q02) == true)
                {
                    ChapterStub.EventWhiteJump(EventList.FLD_EVENT.FLD_EVENT_d02_q02);
                }
                return false;

            case EventList.FLD_EVENT.FLD_EVENT_d02_q02_miss2:                   //❓代議５グレー②
                ChapterStub.ResetFlag((int)FLG.d02_q02_move);                       // FLAGをリセット
                ChapterStub.ResetFlag((int)FLG.d02_q02_move2);
                ChapterStub.ResetFlag((int)FLG.d02_q02_stop);
                ChapterStub.ResetFlag((int)FLG.d02_q02_stop2);
                if (ChapterStub.EventToTouchCheck(EventManager.TOUCHKIND.SINIGAMISAN, TOUCH_TEXT.TOUCH_TEXTL.d02_q02_question, (EventManager.EventTouchProc)EventTouchE5_D02_Q02) == true)
                {
                    ChapterStub.EventWhiteJump(EventList.FLD_EVENT.FLD_EVENT_d02_q02);
                }
                return false;

            case EventList.FLD_EVENT.FLD_EVENT_d02_q01_end:                //❓
            case EventList.FLD_EVENT.FLD_EVENT_d02_q02_CHECK:                     //❓
                if (ChapterStub.EventToTouchCheck(EventManager.TOUCHKIND.SINIGAMISAN, TOUCH_TEXT.TOUCH_TEXTL.d02_q02_question, (EventManager.EventTouchProc)EventTouchE5_D02_Q02) == true)
                {
                    ChapterStub.EventWhiteJump(EventList.FLD_EVENT.FLD_EVENT_d02_q02);
                }
                return false;

            // 代議５
            case EventList.FLD_EVENT.FLD_EVENT_d02_q02_WHITE:
                ChapterStub.SetFlag((int)FLG.d02_q02_WHITE);                //白
                ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_d02_q02_end);
                return true;

            case EventList.FLD_EVENT.FLD_EVENT_d02_q02_BLACK:           // ↓
            case EventList.FLD_EVENT.FLD_EVENT_d02_q02_SHRINE:          // ↓
                ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_d02_q02_end);
                return true;
            
            case EventList.FLD_EVENT.FLD_EVENT_d02_q03_miss:                    //❓代議６グレー
                ChapterStub.SetFlag((int)FLG.d02_q03_miss);                 // FLAGをセット（"管理人さん"の台詞）
                ChapterStub.ResetFlag((int)FLG.d02_q03_move);                       // FLAGリセット
                ChapterStub.ResetFlag((int)FLG.d02_q03_move2);
                ChapterStub.ResetFlag((int)FLG.d02_q03_stop);
                ChapterStub.ResetFlag((int)FLG.d02_q03_stop2);

                if (ChapterStub.EventToTouchCheck(EventManager.TOUCHKIND.SINIGAMISAN, TOUCH_TEXT.TOUCH_TEXTL.d02_q03_question, (EventManager.EventTouchProc)EventTouchE5_D02_Q03) == true)
                {
                    ChapterStub.EventWhiteJump(EventList.FLD_EVENT.FLD_EVENT_d02_q03);
                }
                return false;

            case EventList.FLD_EVENT.FLD_EVENT_d02_q03_miss2:                   // ❓代議６グレー②
                ChapterStub.ResetFlag((int)FLG.d02_q03_move);                       // FLAG
                ChapterStub.ResetFlag((int)FLG.d02_q03_move2);
                ChapterStub.ResetFlag((int)FLG.d02_q03_stop);
                ChapterStub.ResetFlag((int)FLG.d02_q03_stop2);

                if (ChapterStub.EventToTouchCheck(EventManager.TOUCHKIND.SINIGAMISAN, TOUCH_TEXT.TOUCH_TEXTL.d02_q03_question, (EventManager.EventTouchProc)EventTouchE5_D02_Q03) == true)
                {
                    ChapterStub.EventWhiteJump(EventList.FLD_EVENT.FLD_EVENT_d02_q03);
                }
                return false;

            case EventList.FLD_EVENT.FLD_EVENT_d02_q02_end:                    //❓
            case EventList.FLD_EVENT.FLD_EVENT_d02_q03_CHECK:                     // ❓
                if (ChapterStub.EventToTouchCheck(EventManager.TOUCHKIND.SINIGAMISAN, TOUCH_TEXT.TOUCH_TEXTL.d02_q03_question, (EventManager.EventTouchProc)EventTouchE5_D02_Q03) == true)
                {
                    ChapterStub.EventWhiteJump(EventList.FLD_EVENT.FLD_EVENT_d02_q03);
                }
                return false;

            // 代議６
            case EventList.FLD_EVENT.FLD_EVENT_d02_q03_WHITE:
                ChapterStub.SetFlag((int)FLG.d02_q03_WHITE);                //白
                ChapterStub.SetFlag((int)FLG.d02_q03_end);
                ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_d02_q03_end);
                return true;

            case EventList.FLD_EVENT.FLD_EVENT_d02_q03_BLACK:           // ↓
            case EventList.FLD_EVENT.FLD_EVENT_d02_q03_SHRINE:          // ↓
                ChapterStub.SetFlag((int)FLG.d02_q03_end);
                ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_d02_q03_end);
                return true;
            
            //ビットの代議完成
            case EventList.FLD_EVENT.FLD_EVENT_d02_q03_end:  
                ChapterStub.FldEventNpcInit();                                      //NPC作成
            break;

            //ボクメン３ON
            case EventList.FLD_EVENT.FLD_EVENT_e_05_010:
                // The box opens only on a cleared save that has not yet received it and answered
                // all three d02 questions WHITE. Otherwise the noise table is swapped, the NPCs are
                // rebuilt and nothing more happens.
                if( ChapterStub.isFlagON ((int)FLG.e_05_GameClear) == true &&
                    ChapterStub.isFlagOFF ((int)FLG.e_05_ChapterItem_01) == true &&
                    ChapterStub.isFlagON ((int)FLG.d02_q01_WHITE) == true &&
                    ChapterStub.isFlagON ((int)FLG.d02_q02_WHITE) == true &&
                    ChapterStub.isFlagON ((int)FLG.d02_q03_WHITE) == true){
                    if (ChapterStub.EventObjectsLeave()==true)
                    {
                        // NPCが抜け終わるまで待つ
                        return true;
                    }
                    ChapterStub.FldSetFixNoiseDataTbl(FixNoiseDataE5_02);                               //固定ノイズ画像
                    ChapterStub.FldCapterProgressInc();
                    ChapterStub.FldNoiseSymbolInit();                                   //固定ノイズ画像更新
                    ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_05_box);
                    return true;
                }
                ChapterStub.FldSetFixNoiseDataTbl(FixNoiseDataE5_02);                                   //固定ノイズ画像
                ChapterStub.FldCapterProgressInc();
                ChapterStub.FldNoiseSymbolInit();                                       //固定ノイズ画像更新
                ChapterStub.FldEventNpcInit();                                          //NPC作成
            break;
            
            //嘘発見器クリア
            case EventList.FLD_EVENT.FLD_EVENT_e_05_011:
                ChapterStub.FldInitSetEvent(EventList.FLD_EVENT.FLD_EVENT_e_05_012);    // 終わりフラグを出す
                ChapterStub.EventToBattle(BattleParam.eBattleID.E5_SPB_01);
            break;
            
            //クリア
            case EventList.FLD_EVENT.FLD_EVENT_e_05_012:
                ChapterStub.EventToComicEventChapterEnd(FlashDef.IDX.COMIC_E5_END);
            break;
            //======================================================================
            // 朽ちた家の右側
            case EventList.FLD_EVENT.FLD_EVENT_e_05_w01a:
                if(ChapterStub.isFlagON ((int)FLG.e_05_w01c)) {
                    ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_05_w01c);
                }else{
                    ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_05_w01b);
                }
                return true;
            case EventList.FLD_EVENT.FLD_EVENT_e_05_w01b:               // 既知ろっかー調べる→ 開いた
                if(ChapterStub.isFlagOFF ((int)FLG.e_05_w01b)) {
                    ChapterStub.SetFlag((int)FLG.e_05_w01b);             // 開けたフラグON
                    ChapterStub.Start_EncountCntSetMap(FieldNSymbol.NSYMBOL_KIND.LARGEBEAST,FieldMap.eIdx.no002); // お金増量節
                }
            break;

            case EventList.FLD_EVENT.FLD_EVENT_e_05_w01c:              // ※開けた状態なら
                ChapterStub.SetFlag ( ( int )FLG.e_05_w01 );
                ChapterStub.SetFlag((int)FLG.e_05_w01c);
                ChapterStub.FldInitSetRoadStatus ( FieldMapJump.eRoad.No002toNo003, FieldMapJump.FLD_PASSAGE.ALLPASS );     //  2 二から三
                ChapterStub.SetMasterBadge ( 253 );
                ChapterStub.SetItemTreasure ( 632 );
                ChapterStub.SetStockBadge ( 92 );  
                ChapterStub.FldEventNpcInit();
            break;
            
            //======================================================================
            // 別ルート橋の橋
            case EventList.FLD_EVENT.FLD_EVENT_e_05_w02a:               //橋 調べる
                ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_05_w02b);
                return true;
            
            case EventList.FLD_EVENT.FLD_EVENT_e_05_w02b:
                if (ChapterStub.CheickItemTreasureHave ( 645, 1 ) == true)      // 連鎖レーダー持っていたら
                {
                    ChapterStub.EventJump ( EventList.FLD_EVENT.FLD_EVENT_e_05_w02c );
                    return true;
                }
            break;
            
            case EventList.FLD_EVENT.FLD_EVENT_e_05_w02c:
                ChapterStub.SetFlag ( ( int )FLG.e_05_w02 );
                ChapterStub.SetFlag ( ( int )FLG.e_05_w02c );
                ChapterStub.FldInitSetRoadStatus ( FieldMapJump.eRoad.No003toNo005, FieldMapJump.FLD_PASSAGE.ALLPASS );     //  三から五
                ChapterStub.SetItemTreasure ( 639);

                ChapterStub.SetMasterBadge ( 251 );
                ChapterStub.FldEventNpcInit();
            break;
            
            
            
            //賞金首取得 リザル
            case EventList.FLD_EVENT.FLD_EVENT_e_05_itm01:
                ChapterStub.SetFlag( (int)FLG.e_05_itm01 );                     // フラグ立てる
                ChapterStub.SetMasterBadge ( 252 );
            break;
            
            
            //賞金首取得
            case EventList.FLD_EVENT.FLD_EVENT_e_05_itm02:
                ChapterStub.SetFlag( (int)FLG.e_05_itm02 );                     // フラグ立てる
                ChapterStub.SetMasterBadge ( 251 );
                ChapterStub.SetItemTreasure ( 719 );                            // トレジャー獲得
            break;

            //賞金首取得
            case EventList.FLD_EVENT.FLD_EVENT_e_05_itm03:            
                ChapterStub.SetFlag((int)FLG.e_05_itm03);                       // フラグを立てる
                ChapterStub.SetMasterBadge(254 );
                ChapterStub.SetStockBadge ( 5 );
                ChapterStub.SetItemTreasure (739);
                ChapterStub.SetItemTreasure(716);
            break;

            //賞金首取得
            case EventList.FLD_EVENT.FLD_EVENT_e_05_itm04:
                ChapterStub.SetFlag((int)FLG.e_05_itm04);                       // フラグを立てる
                if (ChapterStub.isFlagOFF((int)FLG.e_05_GameClear) == true)
                {
                    ChapterStub.SetItemTreasure(717);
                }
                else
                {
                    ChapterStub.SetMasterBadge ( 250 );
                }
            break;
            
            //箱
            case EventList.FLD_EVENT.FLD_EVENT_e_05_box:
                ChapterStub.SetFlag ( ( int )FLG.e_05_ChapterItem_01 );
                if (ChapterStub.CheickItemEquipHave ( 583, 1 ) == true)
                {
                    ChapterStub.SetMasterBadge ( 250 );
                }
                else
                {
                    ChapterStub.SetItemEquip ( 583 );
                }
                ChapterStub.FldEventNpcInit();
            break;
            
            default:
            break;
        }
        return false;
    }
}
