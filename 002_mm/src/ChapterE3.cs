/// <summary>
/// Drives one chapter's story as a flag-gated state machine over ChapterStub. Init sets up the
/// starting map, roads and opening event. PreMove and Move are polled checks for the current map;
/// each first rule whose flags match sets its guard flag and starts one event, so it fires only
/// once. EventEnd runs when an event finishes: it chains the next event, opens a choice or keyword
/// talk menu, or grants items, badges and road access. The talk-check and choice callbacks are
/// handed to those menus and map the picked entry back to an event, so one conversation loops
/// through EventEnd until its flags are complete.
/// </summary>
public class ChapterE3
{
	/// <summary>
	/// Each member's integer value is its position, and that integer is what SetFlag, ResetFlag,
	/// isFlagON, isFlagOFF and isScanEnd receive, so inserting or reordering members changes which
	/// flag slot every later name refers to.
	/// </summary>
	public enum FLG
	{
		e_03_GameClear,				//	イベント終了後に撮る

		/// <summary>
		/// Set only by the e_03_box event, which 016_w06 reaches while e_03_GameClear is on and
		/// this flag is still off, so the box reward is handed out once.
		/// </summary>
		e_03_ChapterItem_01,		//	イベント完了
		/// <summary>
		/// This class only reads this flag, in PreMove on map 19, where it gates the itm02 reward
		/// event.
		/// </summary>
		E3_Negative_01,				//	分岐ルート

		e_03_w01,					//	フラグ	すきにいけ	（よく読むのでとっておく）
		e_03_w02,					//	フラグ	戦えない（　よく読むのでとっておく）

		e_03_007,					//	穴掘りおじさんに会った（育て屋の問答をしたか）

		e_03_t01,					//	雑貨見た

		e_03_013,					//	ベースにいく許可
		e_03_014,					//	ナユをください
		e_03_015,					//	挨拶
		/// <summary>
		/// Set when event e_03_016 ends, together with e_03_w02a; on map 22, Move needs it along
		/// with e_03_t01 before it runs e_03_016_i01.
		/// </summary>
		e_03_016,					//	ダメ　（タイマーイベントのトライ回数）
		e_03_016_i01,				//	小屋に行くイベント済みフラグ
		e_03_t03_before,			//	シキの質問１の選択肢　前につかっていた
		/// <summary>
		/// Set by the third keyword talk on its first E3_003 or E3_004 answer and by event t03e,
		/// and cleared again when 016_w06 or 016_w07 ends.
		/// </summary>
		e_03_t03,					//	シキの質問が終わった
		e_03_016_i02,				//	タイヨー泥棒イベント終わり
		e_03_016_i03,				//	スーパーミッケ
		e_03_016_w05,				//	丘のやつ
		e_03_017,					//	Ｅ３の戦闘
		e_03_008_i04,				//	刷り込みイベント
		e_03_016_w07,				//	避難者までのイベント

		e_03_Bit_01,			//	ビット番号　のこり　２４
		e_03_Bit_02,
		e_03_Bit_03,
		e_03_Bit_04,
		e_03_Bit_05,
		e_03_Bit_06,
		e_03_Bit_07,
		e_03_Bit_08,
		e_03_Bit_09,
		e_03_Bit_10,
		e_03_Bit_11,
		e_03_Bit_12,

		e_03_006,					//	穴掘り

		e_03_009,
		e_03_010,
		e_03_011,
		e_03_012,
		e_03_t02,
		e_03_016_w02,				//	運送屋台バトル前　避難者とのバトル報告

		e_03_016_w03,				//	避難者からの報酬ゲット
		e_03_016_w04,				//	運送屋台バトル報告
		e_03_016_w06,				//	最後の開発機関のイベント
		/// <summary>
		/// These three flags are separate from the keywords registered with SetKeyWord: they turn
		/// on when the player picks the matching keyword in a talk menu, and any one of them lets
		/// Move on map 19 start e_03_016_i05.
		/// </summary>
		KEYWORD_E3_002,				//	「運送屋台の人と戦って下さい」	（フラグはｅ０１６＿ｗ０２にしておく）
		KEYWORD_E3_003,				//	「避難者の人のとこにいって下さい」（フラグはｅ０１６＿ｗ０３にしておく）
		KEYWORD_E3_004,				//	「運送屋台の人の報酬ください」（フラグはｅ０１６＿ｗ０４にしておく）
		e_03_002_i01,				//	占いイベントのチェックフラグ
		e_03_006_w01,				//	爆発現場キタ☆
		e_03_007_i01,				//	坊主さんトーク
		e_03_007_i02,				//	汗くさねこトーク
		e_03_007_i03,				//	母性ヤローネ
		e_03_007_i08,				//	坊主さんがどいてくれフラグ
		e_03_008_i01,				//	雑貨トーク
		e_03_008_i02,				//	雑貨トーク
		e_03_008_i03,				//	雑貨トーク

		e_03_010_i01,				//	食料品トークたれ
		e_03_010_i02,				//	食料品トーク果物
		e_03_010_i03,				//	食料品トーク肉
		e_03_010_i05,				//	食料品トーク牛乳

		/// <summary>
		/// Chooses the first or the repeat entry when 012_w09 opens the five-way menu: while it is
		/// off, 012_w01 runs and sets it, and after that 012_w07 runs.
		/// </summary>
		e_03_012_w01,				//	PC８番
		/// <summary>
		/// Works as a latch for the We001toShopM entrance. Move sets it so the entrance event
		/// starts only once per entry, and clears it when the player is at neither shop entrance.
		/// </summary>
		e_03_012_w09,               //  PC９番

		e_03_016_i05,				//	のこり　イベント　「次の地方は女性の」
		e_03_018,		//のこりイベント　「お別れ」

		//拠点に入った後に使用するフラグ
		e_03_w01a,				//条件文わかるように
		e_03_w01b,				//瓦礫君またね
		e_03_w01c,

		e_03_w02a,
		/// <summary>
		/// Set when event w02b first ends, which also starts an encounter count on we003; Move
		/// reads it on map 21 to decide when w02c can turn on.
		/// </summary>
		e_03_w02b,				//まだ戦ってないよ
		/// <summary>
		/// Turned on without an event by Move after two or more counted encounters. Once both this
		/// and w02b are on, the next w02a event leads to w02c.
		/// </summary>
		e_03_w02c,				//避難者帰還

		/// <summary>
		/// Guards the first shop tutorial; Move sets it at three different entrances, so
		/// tutrial_shopa runs only at whichever entrance the player reaches first.
		/// </summary>
		e_03_006_i01,				//育て屋マスターに話しかけフラグ

		e_03_itm01,					//商店にもう１回聞くとビットかミッケ
		e_03_itm02,					//商店にもう１回聞くとビットロゴかミッケ
		e_03_itm03,					//商店にもう１回聞くとキュストロゴディノギアロゴレアもらう
		e_03_itm04,					//商店にもう１回聞くとケモミミロゴかアンテナロゴ

		/// <summary>
		/// PreMove sets this on map 19 once e_03_012 is on, so the food tutorial runs once after
		/// the first shop visit.
		/// </summary>
		tutrial_food,				//チュートリアルイベントフラグ　食料問題
		e_03_t02d_y,				//あなたも元アマノッサ　か
		e_03_t03c_y,				//きみ、開発機関に入らなかったのかい
		tutrial_E_jump,				//ちゅーとりあるイベントはねる

	}

   /// <summary>
   /// Sets up the chapter when it starts: the clear check, road access, the starting map, position
   /// and event, the opening comic, and a partner reset.
   /// </summary>
   public static void Init()
	{
		// The clear flag only turns on here, when item 712 is held with a count of 1; the itm and
		// 016_w06 events later choose their rewards by this flag.
		if( ChapterStub.CheickItemTreasureHave( 712, 1 ) )  
		{ 
			ChapterStub.SetFlag( (int)FLG.e_03_GameClear ); 
		}
		// Opens the shop entrances on the listed roads. We001toShopM gets STOPNAME, so it is set
		// differently from its neighbour We001toShopR.
		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.ShopStart, FieldMapJump.FLD_PASSAGE.ALLPASS );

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

		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.We001toShopM, FieldMapJump.FLD_PASSAGE.STOPNAME );
		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.We001toShopR, FieldMapJump.FLD_PASSAGE.ALLPASS );
		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.We003toShop, FieldMapJump.FLD_PASSAGE.ALLPASS );
		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.We004toShop, FieldMapJump.FLD_PASSAGE.ALLPASS );


		// The player starts on we005 at (888, 637), and FLD_EVENT_e_03_betx is set as the event to
		// run when the field starts.
		ChapterStub.FldInitSetMap( FieldMap.eIdx.we005 );
		ChapterStub.FldInitSetPlayerXY( 888, 637 );
		ChapterStub.FldInitSetEvent( EventList.FLD_EVENT.FLD_EVENT_e_03_betx );
		ChapterStub.FldInitSetRoadAllSet( FieldMapJump.FLD_PASSAGE.STOP );

		// The opening comic is queued after the field setup. The partner is then reset, and event
		// e_03_005 later sets Shiki as partner.
		ChapterStub.FldInitSetComicEvent( FlashDef.IDX.CATCH_E3 );
		ChapterStub.PARTNER_RESET( );
	}

	/// <summary>
	/// Checked on the current map before Move. It returns true once it has started an event, and
	/// false when no rule matched.
	/// </summary>
	public static bool PreMove()
	{
		// In each map block only the first matching rule fires, so the order of the else-if chain
		// sets the priority when several flags are ready at once.
		if( Global.GetFieldParam().FldMap == 19 )
		{  
			// The guard flag is set before MoveToEvent, so the event does not start again on the
			// next check.
			if( ChapterStub.isFlagON( (int)FLG.E3_Negative_01 ) && ChapterStub.isFlagOFF( (int)FLG.e_03_itm02 ) )
			{
				ChapterStub.SetFlag( (int)FLG.e_03_itm02 );
				ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_e_03_itm02 );
				return true;
			}
			else if( ChapterStub.isFlagON( (int)FLG.e_03_itm02 ) && ChapterStub.isFlagOFF( (int)FLG.e_03_015 ) )
			{
				ChapterStub.SetFlag( (int)FLG.e_03_015 );
				ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_e_03_015 );
				return true;
			}
			else if( ChapterStub.isFlagON( (int)FLG.e_03_006_i01 ) && ChapterStub.isFlagOFF( (int)FLG.e_03_itm04 ) )
			{
				ChapterStub.SetFlag( (int)FLG.e_03_itm04 );
				ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_e_03_itm04 );
				return true;
			}
			else
			if( ChapterStub.isFlagON( (int)FLG.e_03_012 ) && ChapterStub.isFlagOFF( (int)FLG.tutrial_food) )
			{
				ChapterStub.SetFlag( (int)FLG.tutrial_food );
				ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_tutrial_food );
				return true;
			}
		}
		// This is a separate if, not an else-if. That is harmless, because FldMap holds a single
		// value and the map 19 block returns whenever it starts an event.
		if( Global.GetFieldParam().FldMap == 21 )
		{
			if( ChapterStub.isFlagON( (int)FLG.e_03_006_i01 ) && ChapterStub.isFlagOFF( (int)FLG.e_03_itm04 ) )
			{
				ChapterStub.SetFlag( (int)FLG.e_03_itm04 );
				ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_e_03_itm04 );
				return true;
			}
			else
			if( ChapterStub.isFlagON( (int)FLG.e_03_itm01 ) && ChapterStub.isFlagOFF( (int)FLG.e_03_011 ) )
			{
				ChapterStub.SetFlag( (int)FLG.e_03_011 );
				ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_e_03_011 );
				return true;
			}
			else
			if( ChapterStub.isFlagON( (int)FLG.e_03_w02 ) && ChapterStub.isFlagOFF( (int)FLG.tutrial_E_jump ))
			{
				ChapterStub.SetFlag( (int)FLG.tutrial_E_jump );
				ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_tutrial_E_jump );
				return true;
			}

		}
		else
		if( Global.GetFieldParam().FldMap == 23 )
		{
			// e_03_itm03 is set by the itm03 reward event. The next time map 23 is checked, the
			// farewell event e_03_018 runs, and its end leads toward the chapter-end comics.
			if( ChapterStub.isFlagON( (int)FLG.e_03_itm03 ) && ChapterStub.isFlagOFF( (int)FLG.e_03_018 ) )
			{
				ChapterStub.SetFlag( (int)FLG.e_03_018 );
				ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_e_03_018 );
				return true;
			}
		}	
		return false;
	}

	/// <summary>
	/// Runs the per-map checks for entrances, area bounds and progress flags. It returns true once
	/// an event has started, and false otherwise, including when it only changes a flag.
	/// </summary>
	public static bool Move()
	{
		if( Global.GetFieldParam().FldMap == 19 )
		{
			//育て屋but汗くさネコがいる
			if( ChapterStub.isMapJumpEnter( FieldMapJump.eRoad.We001toShopR ) && ChapterStub.isFlagOFF( (int)FLG.e_03_012 ) )
			{
				if( ChapterStub.isFlagOFF( (int)FLG.e_03_006_i01 ) )
				{
					ChapterStub.SetFlag( (int)FLG.e_03_006_i01 );
					ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_tutrial_shopa );				
				}
				else
				{
			   		ChapterStub.SetFlag( (int)FLG.e_03_012 );
					ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_tutrial_SP1 ); //２回めリベンジ
				}
				return true;
			}
			else
			//育て屋interでキュスト汗くさネコの件を聞く
			if(ChapterStub.isMapJumpEnter( FieldMapJump.eRoad.We001toShopM  ) )
			{
				if(	ChapterStub.isFlagOFF( (int)FLG.e_03_012_w09 ) )
				{     
					if( ChapterStub.isFlagOFF( (int)FLG.e_03_006_i01 ) )
					{
						ChapterStub.SetFlag( (int)FLG.e_03_006_i01 );
						ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_tutrial_shopa );				
					}
					else
					{
					    ChapterStub.SetFlag( (int)FLG.e_03_012_w09 );
					    ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_e_03_shopM );
					}
					return true;
				}			
			}
			else
			{
				// This runs only when neither shop rule above applied. Clearing the latch lets the
				// middle-entrance event run again on the next entry.
				ChapterStub.ResetFlag( (int)FLG.e_03_012_w09 );
			}
			// Once the first shop visit has set e_03_012, the base-permission event e_03_013 runs
			// once.
			if( ChapterStub.isFlagON( (int)FLG.e_03_012 ) && ChapterStub.isFlagOFF( (int)FLG.e_03_013 ) )
			{
				ChapterStub.SetFlag( (int)FLG.e_03_013 );
				ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_e_03_013 );
				return true;
			}
			else
			//せんたくし
			if( ChapterStub.isMapJumpEnter( FieldMapJump.eRoad.We001toShopR ) && ChapterStub.isFlagON( (int)FLG.e_03_008_i04 ) && ChapterStub.isFlagOFF( (int)FLG.e_03_016_w03 ) )
			{
				ChapterStub.SetFlag( (int)FLG.e_03_016_w03 );
				ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_e_03_shopR );
				return true;
			}   
			else
			if( ChapterStub.isFlagOFF( (int)FLG.e_03_016_w04 ) && ChapterStub.isScanEnd( (int)FLG.KEYWORD_E3_003 ) )
			{
				ChapterStub.SetFlag( (int)FLG.e_03_016_w04 );
				ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_e_03_016_w04 );
				return true;
			}
			// If any one of the three keyword flags picked in the talk menus is on, event 016_i05
			// runs once.
			if( ChapterStub.isFlagOFF( (int)FLG.e_03_016_i05 ) )
			{	
				if( ChapterStub.isFlagON( (int)FLG.KEYWORD_E3_002 ) || 
				ChapterStub.isFlagON( (int)FLG.KEYWORD_E3_003 )|| ChapterStub.isFlagON( (int)FLG.KEYWORD_E3_004 ) )
				{
					ChapterStub.SetFlag( (int)FLG.e_03_016_i05 );
					ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_e_03_016_i05 );
					return true;
				}
			}
			// This comes last in the block, so a right-entrance entry reaches it only when none of
			// the earlier rules started an event.
			if( ChapterStub.isMapJumpEnter( FieldMapJump.eRoad.We001toShopR ) )
			{
				if( ChapterStub.isFlagON( (int)FLG.KEYWORD_E3_003 ) && ChapterStub.isFlagOFF( (int)FLG.e_03_016_w06 ) )
				{
					ChapterStub.SetFlag( (int)FLG.e_03_016_w06 );
					ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_e_03_shopR2 );
					return true;
				}	
			}
		}
		if( Global.GetFieldParam().FldMap == 21 )
		{
			// The first check on map 21 always runs e_03_006 and sets its flag. That event's end
			// grants item 773.
			if( ChapterStub.isFlagOFF( (int)FLG.e_03_006 ) )
			{
				ChapterStub.SetFlag( (int)FLG.e_03_006 );
				ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_e_03_006 );
				return true;
			}
			else
			if( ChapterStub.isMapJumpEnter( FieldMapJump.eRoad.We003toShop ) && ChapterStub.isFlagOFF( (int)FLG.e_03_006_i01 ))
			{
				ChapterStub.SetFlag( (int)FLG.e_03_006_i01 );
				ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_tutrial_shopa );
				return true;

			}
			else
			if( ChapterStub.Get_EncountCnt( ) >= 2  && ChapterStub.isFlagON( (int)FLG.e_03_w02b ) && ChapterStub.isFlagOFF( (int)FLG.e_03_w02c ) )
			{
				ChapterStub.SetFlag( (int)FLG.e_03_w02c );
			}
		}
		else
		if( Global.GetFieldParam().FldMap == 22 )
		{
			// Map 22 first runs 007_i08 once. The next two rules are plain ifs, so on a later
			// check whichever one matches first wins.
			if( ChapterStub.isFlagOFF( (int)FLG.e_03_007_i08 ) )
			{
				ChapterStub.SetFlag( (int)FLG.e_03_007_i08 );
				ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_e_03_007_i08 );
				return true;

			}
			// This needs both the e_03_016 event and one of the first keyword talk's results
			// (which set e_03_t01).
			if( ChapterStub.isFlagON( (int)FLG.e_03_016 ) && ChapterStub.isFlagON( (int)FLG.e_03_t01 ) && ChapterStub.isFlagOFF( (int)FLG.e_03_016_i01 ) )
			{
				ChapterStub.SetFlag( (int)FLG.e_03_016_i01 );
				ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_e_03_016_i01 );
				return true;
			}
			// e_03_t02 is set by the t02e, t02f and t02g talk results, and by the third talk's
			// first E3_003 or E3_004 answer.
			if( ChapterStub.isFlagON( (int)FLG.e_03_t02 ) && ChapterStub.isFlagOFF( (int)FLG.e_03_016_i02 ) )
			{
				ChapterStub.SetFlag( (int)FLG.e_03_016_i02 );
				ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_e_03_016_i02 );
				return true;
			}
		}
		else
		if( Global.GetFieldParam().FldMap == 23 )
		{
			// This fires once, on the first check where isCircle(770, 450, 300) is false. Its
			// event chains through 003, 004 and 005.
			if( !ChapterStub.isCircle( 770, 450, 300 ) && ChapterStub.isFlagOFF( (int)FLG.e_03_002_i01 ) )
			{
			    ChapterStub.SetFlag( (int)FLG.e_03_002_i01 );
			    ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_e_03_002_i01 );
			    return true;
			}
			else
			if( ChapterStub.isScanEnd( (int)FLG.e_03_t02 ) && ChapterStub.isFlagOFF( (int)FLG.e_03_016_w02 ) )
			{
				ChapterStub.SetFlag( (int)FLG.e_03_016_w02 );
				ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_e_03_016_w02 );
				return true;
			}
		}


		return false;
	}

	// トークチェックコールバック
	public static bool chapterE3_01EventTalkCheck() {
		switch((KEYWORD_.KEYWORD_L)Global.GetFieldParam().KeyWordTbl[Global.GetFieldParam().KeyWord]) {
		case KEYWORD_.KEYWORD_L.E3_001:
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_03_t01d );
			break;
		case KEYWORD_.KEYWORD_L.E3_002:
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_03_t01e );
			break;
		case KEYWORD_.KEYWORD_L.E3_003:
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_03_t01f );
			break;
		case KEYWORD_.KEYWORD_L.E3_004:
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_03_t01g );
			break;
		// A keyword with no case here, including any keyword from another chapter, gets the
		// generic reply t01c.
		default:
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_03_t01c );
			break;

		}
		return true;
	}
	// トークチェックコールバック
	public static bool chapterE3_02EventTalkCheck() {
		switch((KEYWORD_.KEYWORD_L)Global.GetFieldParam().KeyWordTbl[Global.GetFieldParam().KeyWord]) {
		case KEYWORD_.KEYWORD_L.E3_001:
			// After 016_w02 has run, keyword E3_001 gets the alternate reply t02d_2 instead of
			// t02d.
			if(ChapterStub.isFlagON( (int)FLG.e_03_016_w02 ) )
			{
				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_03_t02d_2 );
			}
			else
			{
				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_03_t02d );
			}

			break;
		case KEYWORD_.KEYWORD_L.E3_002:
			ChapterStub.SetFlag( (int)FLG.KEYWORD_E3_002 );//	「運送屋台の人と戦って下さい」	（フラグはｅ０１６＿ｗ０２にしておく）
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_03_t02e );
			break;
		case KEYWORD_.KEYWORD_L.E3_003:
			ChapterStub.SetFlag( (int)FLG.KEYWORD_E3_003 );		//「避難者の人のとこにいって下さい」 （フラグはｅ０１６＿ｗ０３にしておく）
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_03_t02f );
			break;
		case KEYWORD_.KEYWORD_L.E3_004:
			ChapterStub.SetFlag( (int)FLG.KEYWORD_E3_004 );	//	「運送屋台の人の報酬ください」	（フラグはｅ０１６＿ｗ０４にしておく）
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_03_t02g );
			break;
		default:
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_03_t02c );
			break;

		}
		return true;
	}

	// トークチェックコールバック
	public static bool chapterE3_03EventTalkCheck() {
		switch((KEYWORD_.KEYWORD_L)Global.GetFieldParam().KeyWordTbl[Global.GetFieldParam().KeyWord]) {
		case KEYWORD_.KEYWORD_L.E3_001:
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_03_t03d );
			break;
		case KEYWORD_.KEYWORD_L.E3_002:
			ChapterStub.SetFlag( (int)FLG.KEYWORD_E3_002 );//	「運送屋台の人と戦って下さい」	（フラグはｅ０１６＿ｗ０２にしておく）
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_03_t03e );
			break;
		case KEYWORD_.KEYWORD_L.E3_003:
			// On the first pick, this sets both the keyword flag and e_03_t03. The t02f event it
			// jumps to then also sets e_03_t02 when it ends.
			if( ChapterStub.isFlagOFF( (int)FLG.KEYWORD_E3_003 ) )		//「避難者の人のとこにいって下さい」 （フラグはｅ０１６＿ｗ０３にしておく）
			{
				ChapterStub.SetFlag( (int)FLG.KEYWORD_E3_003 );	
				ChapterStub.SetFlag( (int)FLG.e_03_t03 );	
				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_03_t02f );
			}
			else
			{
				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_03_t03f );
			}
			break;
		case KEYWORD_.KEYWORD_L.E3_004:
			if( ChapterStub.isFlagOFF( (int)FLG.KEYWORD_E3_004 ) )	//	「運送屋台の人の報酬ください」	（フラグはｅ０１６＿ｗ０４にしておく）
			{
				ChapterStub.SetFlag( (int)FLG.KEYWORD_E3_004 );	
				ChapterStub.SetFlag( (int)FLG.e_03_t03 );	
				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_03_t02g );
			}
			else
			{
				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_03_t03g );
			}
			break;
		default:
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_03_t03c );
			break;

		}
		return true;
	}

	// イベント用選択肢コールバック
	public static bool EventChoiceE03_C01()
	{
		switch(EventManager.instance.choiceTbl[EventManager.instance.choice])
		{
		case KEYWORD_.KEYWORD_L.E3_C01_01:
			ChapterStub.SetFlag( (int)FLG.e_03_007_i01 );
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_03_007_i01 );
			return true;
		case KEYWORD_.KEYWORD_L.E3_C01_02:
			ChapterStub.SetFlag( (int)FLG.e_03_007_i02 );
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_03_007_i02 );
			return true;
		case KEYWORD_.KEYWORD_L.E3_C01_03:
			ChapterStub.SetFlag( (int)FLG.e_03_007_i03 );
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_03_007_i03 );
			return true;
		}
		return false;
	}
	// イベント用選択肢コールバック
	public static bool EventChoiceE03_C02()
	{
		switch(EventManager.instance.choiceTbl[EventManager.instance.choice])
		{
		case KEYWORD_.KEYWORD_L.E3_C02_01:
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_03_007_i05 );
			return true;
		case KEYWORD_.KEYWORD_L.E3_C02_02:
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_03_007_i06 );
			return true;
		}
		return false;
	}

	// イベント用選択肢コールバック
	public static bool EventChoiceE03_C03()
	{
		switch(EventManager.instance.choiceTbl[EventManager.instance.choice])
		{
		case KEYWORD_.KEYWORD_L.E3_C03_01:
			ChapterStub.SetFlag( (int)FLG.e_03_008_i01 );
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_03_008_i01 );
			return true;
		case KEYWORD_.KEYWORD_L.E3_C03_02:
			ChapterStub.SetFlag( (int)FLG.e_03_008_i02 );
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_03_008_i02 );
			return true;
		case KEYWORD_.KEYWORD_L.E3_C03_03:
			ChapterStub.SetFlag( (int)FLG.e_03_008_i03 );
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_03_008_i03 );
			return true;
		}
		return false;
	}

	// イベント用選択肢コールバック
	public static bool EventChoiceE03_C04()
	{
		switch(EventManager.instance.choiceTbl[EventManager.instance.choice])
		{
		case KEYWORD_.KEYWORD_L.E3_C04_01:
			ChapterStub.SetFlag( (int)FLG.e_03_010_i01 );
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_03_010_i01 );
			return true;
		case KEYWORD_.KEYWORD_L.E3_C04_02:
			ChapterStub.SetFlag( (int)FLG.e_03_010_i02 );
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_03_010_i02 );
			return true;
		case KEYWORD_.KEYWORD_L.E3_C04_03:
			ChapterStub.SetFlag( (int)FLG.e_03_010_i03 );
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_03_010_i03 );
			return true;
		// Option 4 maps to the _i05 flag and event, not _i04.
		case KEYWORD_.KEYWORD_L.E3_C04_04:
			ChapterStub.SetFlag( (int)FLG.e_03_010_i05 );
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_03_010_i05 );
			return true;
		case KEYWORD_.KEYWORD_L.E3_C04_05:
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_03_010_i04 );
			return true;
		}
		return false;
	}

	// イベント用選択肢コールバック
	public static bool EventChoiceE03_C05()
	{
		switch(EventManager.instance.choiceTbl[EventManager.instance.choice])
		{
		case KEYWORD_.KEYWORD_L.E3_C05_01:
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_03_011_i02 );
			return true;
		case KEYWORD_.KEYWORD_L.E3_C05_02:
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_03_011_i03 );
			return true;
		}
		return false;
	}

	// イベント用選択肢コールバック
	public static bool EventChoiceE03_C06()
	{
		switch(EventManager.instance.choiceTbl[EventManager.instance.choice])
		{
		case KEYWORD_.KEYWORD_L.E3_C06_01:
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_03_011_i02 );
			return true;
		case KEYWORD_.KEYWORD_L.E3_C06_02:
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_03_011_i05 );
			return true;
		}
		return false;
	}

	// イベント用選択肢コールバック
	public static bool EventChoiceE03_C07()
	{
		switch(EventManager.instance.choiceTbl[EventManager.instance.choice])
		{
		case KEYWORD_.KEYWORD_L.E3_C07_01:
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_03_012_w02 );
			return true;
		case KEYWORD_.KEYWORD_L.E3_C07_02:
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_03_012_w03 );
			return true;
		case KEYWORD_.KEYWORD_L.E3_C07_03:
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_03_012_w04 );
			return true;
		case KEYWORD_.KEYWORD_L.E3_C07_04:
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_03_012_w05 );
			return true;
		case KEYWORD_.KEYWORD_L.E3_C07_05:
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_03_012_w06 );
			return true;
		}
		return false;
	}

	/// <summary>
	/// This is called with the finished event number. It returns true when it has chained a jump,
	/// opened a choice or talk menu, or when EventObjectsLeave reported true. It returns false
	/// after plain rewards and setup, and for any event it does not handle.
	/// </summary>
	public static bool EventEnd()
	{

		// Everywhere below, when EventObjectsLeave reports true the method returns true without
		// jumping. The jump to the next event only happens on a call where it reports false.
		switch( (EventList.FLD_EVENT)Global.GetFieldParam().EventNum )
		{

		// This makes betx02 the next field-start event, then shows the first chapter comic.
		case EventList.FLD_EVENT.FLD_EVENT_e_03_001:
			ChapterStub.FldInitSetEvent(EventList.FLD_EVENT.FLD_EVENT_e_03_betx02 );
			ChapterStub.EventToComicEvent( FlashDef.IDX.COMIC_E3_01 );
			break;
		case EventList.FLD_EVENT.FLD_EVENT_e_03_002:
			// Items 776 and 709 are always given. The badge and the three keywords are added only
			// when isImprintingCheck is set.
			ChapterStub.SetItemTreasure( 776 );
			ChapterStub.SetItemTreasure( 709 );
			if( Global.GetFieldParam().isImprintingCheck )
			{
				ChapterStub.SetMasterBadge( 252 );
				ChapterStub.SetKeyWord(KEYWORD_.KEYWORD_L.E3_002 );
				ChapterStub.SetKeyWord(KEYWORD_.KEYWORD_L.E3_003 );
				ChapterStub.SetKeyWord(KEYWORD_.KEYWORD_L.E3_004 );
			}
			break;

		case EventList.FLD_EVENT.FLD_EVENT_e_03_002_i01:
			if(ChapterStub.EventObjectsLeave()){return true;}
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_03_003 );
			return true;

		case EventList.FLD_EVENT.FLD_EVENT_e_03_003:
			if(ChapterStub.EventObjectsLeave()){return true;}
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_03_004 );
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_e_03_004:
			if(ChapterStub.EventObjectsLeave()){return true;}
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_03_005 );
			return true;
		// This ends the 002_i01 → 003 → 004 → 005 chain: it queues mail, marks we003 on the menu
		// map, sets Shiki as partner, opens We003toWe005 and gives item 743.
		case EventList.FLD_EVENT.FLD_EVENT_e_03_005:
			ChapterStub.FldSetMailEvent( EventList.FLD_EVENT.FLD_EVENT_e_03_mail01 );
			ChapterStub.SetMenuMapExcalmationFlg( FieldMap.eIdx.we003 );
			ChapterStub.PARTNER_SET( PlayerParam.ePartnerType.Shiki );
			ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.We003toWe005, FieldMapJump.FLD_PASSAGE.ALLPASS );
			ChapterStub.SetItemTreasure( 743 );
			break;


		case EventList.FLD_EVENT.FLD_EVENT_e_03_006:
			ChapterStub.SetItemTreasure( 773 );
			break;

		case EventList.FLD_EVENT.FLD_EVENT_e_03_006_i01:
			if(ChapterStub.EventObjectsLeave()){return true;}
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_tutrial_shop1 );
			return true;

		// The shop tutorial ends in one of four ways, depending on the entrance used. The We003
		// and We004 entrances open a shop directly, and the two We001 entrances chain to a
		// follow-up event.
		case EventList.FLD_EVENT.FLD_EVENT_tutrial_shop1: //いやしキノコとったらビット
			if( ChapterStub.isMapJumpEnter( FieldMapJump.eRoad.We003toShop ) || ChapterStub.isMapJumpEnter( FieldMapJump.eRoad.We004toShop ) )
			{
				if( ChapterStub.isMapJumpEnter( FieldMapJump.eRoad.We003toShop ) )
				{
					ChapterStub.EventToShop( PlayerParam.eShopType.WE003_S1 );
				}
				else
				{
					ChapterStub.EventToShop( PlayerParam.eShopType.WE004_D );
				}
				break;
			}
		
			// The w09 latch is set before the EventObjectsLeave check, so Move does not restart
			// the middle-entrance event while this chain is still pending.
			if( ChapterStub.isMapJumpEnter( FieldMapJump.eRoad.We001toShopM ) )
			{
				ChapterStub.SetFlag( (int)FLG.e_03_012_w09 );
				if(ChapterStub.EventObjectsLeave()){return true;}
				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_03_012_w09 );
				return true;
			}
			else
			if( ChapterStub.isMapJumpEnter( FieldMapJump.eRoad.We001toShopR ) )
			{
				// e_03_012 is set here, and again by Move's second right-entrance rule. Either
				// way, it unlocks 013 and the food tutorial.
				ChapterStub.SetFlag( (int)FLG.e_03_012 );
				if(ChapterStub.EventObjectsLeave()){return true;}
				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_03_012 );
				return true;
			}
			break;


		// The 007 talk loop starts here. Example: with i01 only on, i02 is off, so a two-way menu
		// is shown. After i02 is picked, the three-way menu adds E3_C01_03. Once all three flags
		// are on, i04 runs.
		case EventList.FLD_EVENT.FLD_EVENT_e_03_007:
			ChapterStub.SetFlag( (int)FLG.e_03_007 ); //セーブ

		    
			if( ChapterStub.isFlagON( (int)FLG.e_03_007_i01 ) && ChapterStub.isFlagON( (int)FLG.e_03_007_i02 ) && ChapterStub.isFlagON( (int)FLG.e_03_007_i03 ) )
		    {
		        ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_03_007_i04 );
		        return true;
		    }
		    if( ChapterStub.isFlagOFF( (int)FLG.e_03_007_i02 ) )
		    {
		        return ChapterStub.EventChoice2( new EventManager.ChapterTalkCheckProc( EventChoiceE03_C01 ), KEYWORD_.KEYWORD_L.E3_C01_00
		            , KEYWORD_.KEYWORD_L.E3_C01_01, KEYWORD_.KEYWORD_L.E3_C01_02 );
		    }
		    else
		    {
		        return ChapterStub.EventChoice3( new EventManager.ChapterTalkCheckProc( EventChoiceE03_C01 ), KEYWORD_.KEYWORD_L.E3_C01_00
		            , KEYWORD_.KEYWORD_L.E3_C01_01, KEYWORD_.KEYWORD_L.E3_C01_02, KEYWORD_.KEYWORD_L.E3_C01_03 );
		    }


		// The talk events return here after the choice, and the menu is rebuilt from the same
		// rules as the case above.
		case EventList.FLD_EVENT.FLD_EVENT_e_03_007_i01:
		case EventList.FLD_EVENT.FLD_EVENT_e_03_007_i02:
		case EventList.FLD_EVENT.FLD_EVENT_e_03_007_i03:
			if( ChapterStub.isFlagON( (int)FLG.e_03_007_i01 ) && ChapterStub.isFlagON( (int)FLG.e_03_007_i02 ) && ChapterStub.isFlagON( (int)FLG.e_03_007_i03 ) )
			{
				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_03_007_i04 );
				return true;
			}
			if( ChapterStub.isFlagOFF( (int)FLG.e_03_007_i02 ) )
			{
				return ChapterStub.EventChoice2( new EventManager.ChapterTalkCheckProc( EventChoiceE03_C01 ), KEYWORD_.KEYWORD_L.E3_C01_00
						, KEYWORD_.KEYWORD_L.E3_C01_01, KEYWORD_.KEYWORD_L.E3_C01_02 );
			}
			else
			{
				return ChapterStub.EventChoice3( new EventManager.ChapterTalkCheckProc( EventChoiceE03_C01 ), KEYWORD_.KEYWORD_L.E3_C01_00
					 , KEYWORD_.KEYWORD_L.E3_C01_01, KEYWORD_.KEYWORD_L.E3_C01_02, KEYWORD_.KEYWORD_L.E3_C01_03 );
			}


		// The loop is complete. A final two-way choice follows, handled by EventChoiceE03_C02.
		case EventList.FLD_EVENT.FLD_EVENT_e_03_007_i04:
			return ChapterStub.EventChoice2( new EventManager.ChapterTalkCheckProc( EventChoiceE03_C02 ), KEYWORD_.KEYWORD_L.E3_C02_00
								,KEYWORD_.KEYWORD_L.E3_C02_01, KEYWORD_.KEYWORD_L.E3_C02_02 );

		case EventList.FLD_EVENT.FLD_EVENT_e_03_007_i05:
		case EventList.FLD_EVENT.FLD_EVENT_e_03_007_i06:
			ChapterStub.FldEventNpcInit( );
			break;

		// Continues only after e_03_007 has been set; otherwise the event just ends.
		case EventList.FLD_EVENT.FLD_EVENT_e_03_w01a:
			if(ChapterStub.isFlagON( (int)FLG.e_03_007 ) )
			{	
				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_03_w01b );
				return true;
			}
			break;

		// The first time, this goes through 009 (which sets w01b) and the 010 food menu. Later
		// visits skip straight to the 011 choice.
		case EventList.FLD_EVENT.FLD_EVENT_e_03_w01b:
			if( ChapterStub.isFlagOFF( (int)FLG.e_03_w01b ) )
			{
				if(ChapterStub.EventObjectsLeave()){return true;}
				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_03_009 );
				return true;
			}
			else
			{
				if(ChapterStub.EventObjectsLeave()){return true;}
				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_03_011_i01 );
				return true;
			}

		case EventList.FLD_EVENT.FLD_EVENT_e_03_009:
			ChapterStub.SetFlag( (int)FLG.e_03_w01b );

			if(ChapterStub.EventObjectsLeave()){return true;}
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_03_010 );
			return true;

		// The food menu loop works like this. While any of the four talk flags is off, a four-way
		// menu is shown. Once i01, i02, i03 and i05 are all on, a fifth option appears, and it
		// leads to 010_i04.
		case EventList.FLD_EVENT.FLD_EVENT_e_03_010:
		case EventList.FLD_EVENT.FLD_EVENT_e_03_010_i01:
		case EventList.FLD_EVENT.FLD_EVENT_e_03_010_i02:
		case EventList.FLD_EVENT.FLD_EVENT_e_03_010_i03:
		case EventList.FLD_EVENT.FLD_EVENT_e_03_010_i05:


			if(ChapterStub.isFlagON( (int)FLG.e_03_010_i01 ) && ChapterStub.isFlagON( (int)FLG.e_03_010_i02 )
				&& ChapterStub.isFlagON( (int)FLG.e_03_010_i03 ) && ChapterStub.isFlagON( (int)FLG.e_03_010_i05 ) )
			{
				return ChapterStub.EventChoice5( new EventManager.ChapterTalkCheckProc( EventChoiceE03_C04 ), KEYWORD_.KEYWORD_L.E3_C04_00
							    ,KEYWORD_.KEYWORD_L.E3_C04_01, KEYWORD_.KEYWORD_L.E3_C04_02, KEYWORD_.KEYWORD_L.E3_C04_03
							    ,KEYWORD_.KEYWORD_L.E3_C04_04, KEYWORD_.KEYWORD_L.E3_C04_05 );
			}
		
			return ChapterStub.EventChoice4( new EventManager.ChapterTalkCheckProc( EventChoiceE03_C04 ), KEYWORD_.KEYWORD_L.E3_C04_00
						    , KEYWORD_.KEYWORD_L.E3_C04_01, KEYWORD_.KEYWORD_L.E3_C04_02, KEYWORD_.KEYWORD_L.E3_C04_03
						    , KEYWORD_.KEYWORD_L.E3_C04_04 );

		// This chains the sauce event into the itm01 reward, which sets e_03_itm01 and so unlocks
		// e_03_011 on map 21.
		case EventList.FLD_EVENT.FLD_EVENT_e_03_010_i04:
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_03_itm01 ); //タレのつくり方
			return true;

		case EventList.FLD_EVENT.FLD_EVENT_e_03_011:
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_03_011_i01 );
			return true;

		case EventList.FLD_EVENT.FLD_EVENT_e_03_011_i01:
			return ChapterStub.EventChoice2( new EventManager.ChapterTalkCheckProc( EventChoiceE03_C05 ), KEYWORD_.KEYWORD_L.E3_C05_00
							    ,KEYWORD_.KEYWORD_L.E3_C05_01, KEYWORD_.KEYWORD_L.E3_C05_02 );

		// This makes 011_i04 the event that runs when the field returns, then starts battle
		// E3_SPB_01. The rematch choice therefore follows the battle.
		case EventList.FLD_EVENT.FLD_EVENT_e_03_011_i02:
			ChapterStub.FldInitSetEvent( EventList.FLD_EVENT.FLD_EVENT_e_03_011_i04 );
			ChapterStub.EventToBattle( BattleParam.eBattleID.E3_SPB_01 );
			break;

		case EventList.FLD_EVENT.FLD_EVENT_e_03_011_i04:
			return ChapterStub.EventChoice2( new EventManager.ChapterTalkCheckProc( EventChoiceE03_C06 ), KEYWORD_.KEYWORD_L.E3_C06_00
							    ,KEYWORD_.KEYWORD_L.E3_C06_01, KEYWORD_.KEYWORD_L.E3_C06_02 );

		case EventList.FLD_EVENT.FLD_EVENT_e_03_011_i05:
			if(ChapterStub.EventObjectsLeave()){return true;}
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_03_w01c );
			return true;

		// Sets e_03_w01 and opens We001toWe003.
		case EventList.FLD_EVENT.FLD_EVENT_e_03_w01c:
			ChapterStub.SetFlag( (int)FLG.e_03_w01 );
			ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.We001toWe003, FieldMapJump.FLD_PASSAGE.ALLPASS );
			ChapterStub.FldEventNpcInit( );
			break;

		// w02c comes first when both w02b and w02c are on, that is, after the encounter count has
		// passed. Otherwise, w02b runs once e_03_w02a is on.
		case EventList.FLD_EVENT.FLD_EVENT_e_03_w02a:
			if( ChapterStub.isFlagON( (int)FLG.e_03_w02b ) && ChapterStub.isFlagON( (int)FLG.e_03_w02c ) )
			{
				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_03_w02c);
				return true;
			}
			else
			if(ChapterStub.isFlagON( (int)FLG.e_03_w02a )  )
			{
				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_03_w02b);
				return true;
			}
			break;

		// The encounter count on we003 starts only the first time this event ends, and the w02b
		// flag guards it.
		case EventList.FLD_EVENT.FLD_EVENT_e_03_w02b:
			if( ChapterStub.isFlagOFF( (int)FLG.e_03_w02b ) )
			{
				ChapterStub.SetFlag( (int)FLG.e_03_w02b );
				ChapterStub.Start_EncountCntSetMap(FieldNSymbol.NSYMBOL_KIND.BEAST, FieldMap.eIdx.we003);
				ChapterStub.FldEventNpcInit();
			}
			break;

		// This finishes the encounter quest. It sets e_03_w02, which unlocks the jump tutorial on
		// map 21, opens We003toWe004 and grants badge 252 and item 720.
		case EventList.FLD_EVENT.FLD_EVENT_e_03_w02c:
			ChapterStub.SetFlag( (int)FLG.e_03_w02 );
			ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.We003toWe004, FieldMapJump.FLD_PASSAGE.ALLPASS );
			ChapterStub.SetMasterBadge( 252 );
			ChapterStub.SetItemTreasure( 720 );
			ChapterStub.FldEventNpcInit( );
			break;
		// This is the shop talk loop. Option 3 appears only after option 1 (i01) has been picked.
		// All three flags together register keyword E3_001 and lead on to the imprint chain.
		case EventList.FLD_EVENT.FLD_EVENT_e_03_008:
		case EventList.FLD_EVENT.FLD_EVENT_e_03_008_i01:
		case EventList.FLD_EVENT.FLD_EVENT_e_03_008_i02:
		case EventList.FLD_EVENT.FLD_EVENT_e_03_008_i03:

			if(ChapterStub.isFlagON( (int)FLG.e_03_008_i01 ) && ChapterStub.isFlagON( (int)FLG.e_03_008_i02 ) && ChapterStub.isFlagON( (int)FLG.e_03_008_i03 ) )
			{
				ChapterStub.SetKeyWord(KEYWORD_.KEYWORD_L.E3_001 );
				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_03_008_i04 );
			    return true;
			}
			if( ChapterStub.isFlagON( (int)FLG.e_03_008_i01 ) )
			{
				return ChapterStub.EventChoice3( new EventManager.ChapterTalkCheckProc( EventChoiceE03_C03 ), KEYWORD_.KEYWORD_L.E3_C03_00
							,KEYWORD_.KEYWORD_L.E3_C03_01, KEYWORD_.KEYWORD_L.E3_C03_02, KEYWORD_.KEYWORD_L.E3_C03_03 );
			}
			else
			{
				return ChapterStub.EventChoice2( new EventManager.ChapterTalkCheckProc( EventChoiceE03_C03 ), KEYWORD_.KEYWORD_L.E3_C03_00
								,KEYWORD_.KEYWORD_L.E3_C03_01, KEYWORD_.KEYWORD_L.E3_C03_02 );
			}

		// e_03_008_i04 is set here. Move reads it to allow the shopR event, before the imprint
		// tutorial runs.
		case EventList.FLD_EVENT.FLD_EVENT_e_03_008_i04:
			ChapterStub.SetFlag( (int)FLG.e_03_008_i04 );
			if(ChapterStub.EventObjectsLeave()){return true;}
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_tutrial_imprint );
			return true;

		case EventList.FLD_EVENT.FLD_EVENT_tutrial_imprint:
			ChapterStub.SetItemTreasure( 772 );
			ChapterStub.FldEventNpcInit( );
			break;

		// This registers chapterE3_01EventTalkCheck for the first keyword talk, with t01b and t01c
		// passed as the talk's events.
		case EventList.FLD_EVENT.FLD_EVENT_e_03_t01a:
		case EventList.FLD_EVENT.FLD_EVENT_e_03_t01b:
			return ChapterStub.EventTalkSet( EventDef.BUSTSHOT.npc_002_MAX, EventList.FLD_EVENT.FLD_EVENT_e_03_t01b, EventList.FLD_EVENT.FLD_EVENT_e_03_t01c,
					new EventManager.ChapterTalkCheckProc( chapterE3_01EventTalkCheck ) );

		// Any keyword reply from the first talk sets e_03_t01, which Move on map 22 needs.
		case EventList.FLD_EVENT.FLD_EVENT_e_03_t01d:
		case EventList.FLD_EVENT.FLD_EVENT_e_03_t01e:
		case EventList.FLD_EVENT.FLD_EVENT_e_03_t01f:
		case EventList.FLD_EVENT.FLD_EVENT_e_03_t01g:
			ChapterStub.SetFlag( (int)FLG.e_03_t01 );
			ChapterStub.FldEventNpcInit( );
			break;

		// Before e_03_t02, this shows the w01 intro once and then w07. After it, the battle report
		// (KEYWORD_E3_002) takes priority, then the reward report (KEYWORD_E3_004), and each of
		// these plays once before falling back to the w01/w07 pair.
		case EventList.FLD_EVENT.FLD_EVENT_e_03_012_w09:
			if( ChapterStub.isFlagOFF( (int)FLG.e_03_t02 ) )
			{ 
				if( ChapterStub.isFlagOFF( (int)FLG.e_03_012_w01 ) )
				{
					ChapterStub.SetFlag( (int)FLG.e_03_012_w01 );
					ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_03_012_w01 );
					return true;
				}
				else
				{
					ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_03_012_w07 );
					return true;

				}
			}
			else
			{
				if( ChapterStub.isFlagON( (int)FLG.KEYWORD_E3_002 ) && ChapterStub.isFlagOFF( (int)FLG.e_03_016_w05 ) )
				{
					ChapterStub.SetFlag( (int)FLG.e_03_016_w05 ); //バトル後やつへのトーク
					ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_03_016_w05 );
					return true;
				}
				else
				{
					if( ChapterStub.isFlagON( (int)FLG.KEYWORD_E3_004 ) && ChapterStub.isFlagOFF( (int)FLG.e_03_016_w07 ) )
					{
						ChapterStub.SetFlag( (int)FLG.e_03_016_w07 ); //避難者からの報酬ゲット
						ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_03_016_w07 );
						return true;
					}
					else
					{
						if( ChapterStub.isFlagOFF( (int)FLG.e_03_012_w01 ) )
						{
							ChapterStub.SetFlag( (int)FLG.e_03_012_w01 );
							ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_03_012_w01 );
							return true;
						}
						else
						{
							ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_03_012_w07 );
							return true;
						}
					}
				}
			}

		// Each of these events reopens the same five-way menu, which keeps the 012 menu loop going
		// until option 5 is picked.
		case EventList.FLD_EVENT.FLD_EVENT_e_03_012_w01:
		case EventList.FLD_EVENT.FLD_EVENT_e_03_012_w02:
		case EventList.FLD_EVENT.FLD_EVENT_e_03_012_w03:
		case EventList.FLD_EVENT.FLD_EVENT_e_03_012_w04:
		case EventList.FLD_EVENT.FLD_EVENT_e_03_012_w05:
		case EventList.FLD_EVENT.FLD_EVENT_e_03_012_w07:
			{
				return ChapterStub.EventChoice5( new EventManager.ChapterTalkCheckProc( EventChoiceE03_C07 ), KEYWORD_.KEYWORD_L.E3_C07_00
							    ,KEYWORD_.KEYWORD_L.E3_C07_01, KEYWORD_.KEYWORD_L.E3_C07_02, KEYWORD_.KEYWORD_L.E3_C07_03
							    ,KEYWORD_.KEYWORD_L.E3_C07_04, KEYWORD_.KEYWORD_L.E3_C07_05 );
			}

		// This opens shop WE001_S1 after the first right-entrance visit.
		case EventList.FLD_EVENT.FLD_EVENT_e_03_012:
			ChapterStub.EventToShop( PlayerParam.eShopType.WE001_S1 );
			break;

		case EventList.FLD_EVENT.FLD_EVENT_e_03_013:
			ChapterStub.SetFlag( (int)FLG.e_03_013 );
			ChapterStub.FldEventNpcInit( );
			break;

		case EventList.FLD_EVENT.FLD_EVENT_e_03_014:
			ChapterStub.SetFlag( (int)FLG.e_03_014 );
			ChapterStub.FldEventNpcInit( );
			break;
		case EventList.FLD_EVENT.FLD_EVENT_e_03_015:
			ChapterStub.FldEventNpcInit( );
			break;
		// Sets e_03_w02a together with e_03_016, which is what lets the w02a event continue to
		// w02b.
		case EventList.FLD_EVENT.FLD_EVENT_e_03_016:
			ChapterStub.SetFlag( (int)FLG.e_03_016 );
			ChapterStub.SetFlag( (int)FLG.e_03_w02a );
			ChapterStub.FldEventNpcInit( );
			break;

		case EventList.FLD_EVENT.FLD_EVENT_e_03_016_i01:
			ChapterStub.SetFlag( (int)FLG.e_03_016_i01 );
			ChapterStub.FldEventNpcInit( );
			break;

		// This registers the second keyword talk. The third talk (t03a and t03b) uses the same
		// bust-shot table with its own callback.
		case EventList.FLD_EVENT.FLD_EVENT_e_03_t02a:
		case EventList.FLD_EVENT.FLD_EVENT_e_03_t02b:
			return ChapterStub.EventTalkSet( EventDef.BUSTSHOT.npc_004_MAX, EventList.FLD_EVENT.FLD_EVENT_e_03_t02b, EventList.FLD_EVENT.FLD_EVENT_e_03_t02c,
					new EventManager.ChapterTalkCheckProc( chapterE3_02EventTalkCheck ) );

		// Any of these three replies sets e_03_t02. That unlocks 016_i02 on map 22 and the report
		// branch of 012_w09.
		case EventList.FLD_EVENT.FLD_EVENT_e_03_t02e: //運送屋台
		case EventList.FLD_EVENT.FLD_EVENT_e_03_t02f: //避難者
		case EventList.FLD_EVENT.FLD_EVENT_e_03_t02g: //運送屋台
			ChapterStub.SetFlag( (int)FLG.e_03_t02 );
			ChapterStub.FldEventNpcInit( );
			break;
		case EventList.FLD_EVENT.FLD_EVENT_e_03_016_i02:
			ChapterStub.SetFlag( (int)FLG.e_03_016_i02 );
			ChapterStub.FldEventNpcInit( );
			break;
		case EventList.FLD_EVENT.FLD_EVENT_e_03_016_w02:
			ChapterStub.SetFlag( (int)FLG.e_03_016_w02 );
			ChapterStub.SetKeyWord(KEYWORD_.KEYWORD_L.E3_002 ); //運送屋台を倒して
			break;
		case EventList.FLD_EVENT.FLD_EVENT_e_03_016_w03:
			ChapterStub.SetKeyWord(KEYWORD_.KEYWORD_L.E3_003 ); //避難者からの報酬ゲット
			ChapterStub.FldEventNpcInit( );
			break;
		case EventList.FLD_EVENT.FLD_EVENT_e_03_016_w04:
			ChapterStub.SetKeyWord(KEYWORD_.KEYWORD_L.E3_004 ); //運送後部
			ChapterStub.FldEventNpcInit( );
			break;

		case EventList.FLD_EVENT.FLD_EVENT_e_03_016_w05: //バトル後やつのとこに戻ったら
			ChapterStub.SetFlag( (int)FLG.e_03_016_w05 );
			ChapterStub.FldEventNpcInit( );
			break;
		// This resets the third talk's state. If the clear flag is on and the box has not been
		// opened yet, it chains to e_03_box, so the box reward is given once.
		case EventList.FLD_EVENT.FLD_EVENT_e_03_016_w06:
			ChapterStub.SetFlag( (int)FLG.e_03_t03_before );
			ChapterStub.ResetFlag( (int)FLG.e_03_t03 );
			if( ChapterStub.isFlagON( (int)FLG.e_03_GameClear ) && ChapterStub.isFlagOFF( (int)FLG.e_03_ChapterItem_01 ) )
			{				
				if(ChapterStub.EventObjectsLeave()){return true;}
				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_03_box );
				return true;
			}
			ChapterStub.FldEventNpcInit( );				
			break;
		// Sets the same t03 state as 016_w06, but never leads to the box.
		case EventList.FLD_EVENT.FLD_EVENT_e_03_016_w07:
			ChapterStub.SetFlag( (int)FLG.e_03_016_w07 );
			ChapterStub.SetFlag( (int)FLG.e_03_t03_before ); //この後の演出が変わるように
			ChapterStub.ResetFlag( (int)FLG.e_03_t03 );
			ChapterStub.FldEventNpcInit( );
			break;

		case EventList.FLD_EVENT.FLD_EVENT_e_03_t03a:
		case EventList.FLD_EVENT.FLD_EVENT_e_03_t03b:
				return ChapterStub.EventTalkSet( EventDef.BUSTSHOT.npc_004_MAX, EventList.FLD_EVENT.FLD_EVENT_e_03_t03b, EventList.FLD_EVENT.FLD_EVENT_e_03_t03c,
					new EventManager.ChapterTalkCheckProc( chapterE3_03EventTalkCheck ) );

		case EventList.FLD_EVENT.FLD_EVENT_e_03_t03e:
			ChapterStub.SetFlag( (int)FLG.e_03_t03 );
			ChapterStub.FldEventNpcInit( );
			break;		
	
		case EventList.FLD_EVENT.FLD_EVENT_e_03_016_i03:
			ChapterStub.SetFlag( (int)FLG.e_03_016_i03 );
			ChapterStub.FldEventNpcInit( );
			break;
		// This sets the same 016_i03 flag as the case above, and also grants stock badge 262.
		case EventList.FLD_EVENT.FLD_EVENT_e_03_016_i04:
			ChapterStub.SetFlag( (int)FLG.e_03_016_i03 );
			ChapterStub.SetStockBadge( 262 );

			ChapterStub.FldEventNpcInit( );
			break;


		// This makes 017_end the event that runs after battle E3_SPB_02, then starts that battle.
		case EventList.FLD_EVENT.FLD_EVENT_e_03_017:
			ChapterStub.FldInitSetEvent( EventList.FLD_EVENT.FLD_EVENT_e_03_017_end );
			ChapterStub.EventToBattle( BattleParam.eBattleID.E3_SPB_02 );
			break;
		// Makes 018_btl the next field-start event and then shows comic E3_02.
		case EventList.FLD_EVENT.FLD_EVENT_e_03_018: //開発機関でちゅー
			ChapterStub.FldInitSetEvent( EventList.FLD_EVENT.FLD_EVENT_e_03_018_btl ); //戦闘
			ChapterStub.EventToComicEvent( FlashDef.IDX.COMIC_E3_02 );
			break;
		// The 018_i01 → 019 → 020 → 021 → 022 chain ends with the chapter-end comic.
		case EventList.FLD_EVENT.FLD_EVENT_e_03_018_i01:
			if(ChapterStub.EventObjectsLeave()){return true;}
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_03_019 );
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_e_03_019:
			if(ChapterStub.EventObjectsLeave()){return true;}
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_03_020 );
			return true;

		case EventList.FLD_EVENT.FLD_EVENT_e_03_020:
			if(ChapterStub.EventObjectsLeave()){return true;}
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_03_021 );
			return true;

		case EventList.FLD_EVENT.FLD_EVENT_e_03_021:
			if(ChapterStub.EventObjectsLeave()){return true;}
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_03_022 );
			return true;

		case EventList.FLD_EVENT.FLD_EVENT_e_03_022:
			ChapterStub.EventToComicEventChapterEnd( FlashDef.IDX.COMIC_E3_END );
			break;




		
		case EventList.FLD_EVENT.FLD_EVENT_e_03_t02d: //あなたものP
			ChapterStub.SetFlag( (int)FLG.e_03_t02d_y );
			break;
		case EventList.FLD_EVENT.FLD_EVENT_e_03_t03c:
			ChapterStub.SetFlag( (int)FLG.e_03_t03c_y );
			break;

		//以下受注イベント
		case EventList.FLD_EVENT.FLD_EVENT_e_03_itm04: //商店ちゅー
			{
				ChapterStub.SetFlag( (int)FLG.e_03_itm04 );//商店にもう１回聞くとケモミミロゴかアンテナロゴ
				if( ChapterStub.isFlagOFF( (int)FLG.e_03_GameClear ) )
				{
					ChapterStub.SetItemTreasure( 778 );
					ChapterStub.SetItemTreasure( 777 );
				}
				else
				{
					//完全  引き上げ
					ChapterStub.SetMasterBadge( 250 );
				}
			}
			break;

		case EventList.FLD_EVENT.FLD_EVENT_e_03_itm01:
			{
				ChapterStub.SetFlag( (int)FLG.e_03_itm01 );//商店にもう１回聞くとビットかミッケ

				if( ChapterStub.isFlagOFF( (int)FLG.e_03_GameClear ) )
				{
					ChapterStub.SetItemTreasure( 714 );				
					ChapterStub.SetItemTreasure( 713 );
				}
			}
			break;
		case EventList.FLD_EVENT.FLD_EVENT_e_03_itm02:
			{
				ChapterStub.SetFlag( (int)FLG.e_03_itm02 );//商店にもう１回聞くとビットロゴかミッケ
				if( ChapterStub.isFlagOFF( (int)FLG.e_03_GameClear ) )
				{
					ChapterStub.SetItemTreasure( 770 );
					ChapterStub.SetItemTreasure( 767 );
					ChapterStub.SetItemTreasure( 717 );
				}
				else
				{
					//パーフェクト引き上げ
					ChapterStub.SetMasterBadge( 250 );
				}
			}
			break;

		// Unlike the other reward events, this one gives the same badges and item whatever the
		// clear state.
		case EventList.FLD_EVENT.FLD_EVENT_e_03_itm03:
			{
				ChapterStub.SetFlag( (int)FLG.e_03_itm03 );//商店にもう１回聞くとキュストロゴディノギアロゴレアもらう

				ChapterStub.SetMasterBadge( 254 ); //ドキンロゴもらっとく
				ChapterStub.SetStockBadge( 48 );
				ChapterStub.SetItemTreasure( 716 );

			}
			break;

		// Sets the flag first, so the box cannot be claimed twice. If equip 559 is already held,
		// badge 250 is given in its place.
		case EventList.FLD_EVENT.FLD_EVENT_e_03_box:
			ChapterStub.SetFlag( (int)FLG.e_03_ChapterItem_01 ); //セーブ

			if( ChapterStub.CheickItemEquipHave( 559/*マイロク*/, 1 ) )
			{
				ChapterStub.SetMasterBadge( 250 );
			}
			else
			{
				ChapterStub.SetItemEquip( 559/*マイロク*/ );
			}
			ChapterStub.FldEventNpcInit( );
			break;
		// Events with no case here return false with no side effects.
		default:
			return false;
		}
    	// Reached by every case that ends with break, so rewards and setup steps return false.
    	return false;
	}
}
