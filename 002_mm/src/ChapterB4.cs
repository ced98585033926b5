/*
 * Holds one chapter's field logic: fixed noise position tables, the chapter's flag indices, and
 * the callbacks that start and finish its events. Init sets the starting map, roads and partner
 * state. PreMove and Move run per call on maps 13, 14 and 15; each reads the entry road and flags,
 * sets a guard flag, starts one event and returns true. EventEnd then reacts to the finished event
 * by setting flags, swapping the noise table, chaining a follow-up event, or opening a choice
 * whose callback picks the next event from the collected-noise flags. The flags are the only state
 * shared between these steps, so their order of setting drives the whole chapter.
 */
using System;

public class ChapterB4
{
    /// <summary>
    /// Has nothing to set up; every member the rest of this class uses is static.
    /// </summary>
    public ChapterB4()
    {
    }

    /// <summary>
    /// Four entries, matching the four flags b_04_Ea002_a_01 to _04. FixNoiseDataB4_01 passes this
    /// array's Length as its count, so adding a row changes the count without further edits. The
    /// third and fourth arguments rise by one per row and continue into the next table (46 to 49
    /// here, 50 onward in ea001_posTbl_a), so a row added here would overlap numbers the following
    /// table already uses.
    /// </summary>
    public static readonly FieldNSymbolMgr.FixNoiseTbl[] ea002_posTbl_a = new FieldNSymbolMgr.FixNoiseTbl[4]
    {
        new FieldNSymbolMgr.FixNoiseTbl(1320, 510, 46, 98),
        new FieldNSymbolMgr.FixNoiseTbl(800, 510, 47, 99),
        new FieldNSymbolMgr.FixNoiseTbl(800, 85, 48, 100),
        new FieldNSymbolMgr.FixNoiseTbl(1320, 85, 49, 101)
    };

    /// <summary>
    /// Ten entries, matching flags b_04_Ea001_a_01 to _10, with third and fourth arguments running
    /// 50 to 59 and 102 to 111. Used by FixNoiseDataB4_02.
    /// </summary>
    public static readonly FieldNSymbolMgr.FixNoiseTbl[] ea001_posTbl_a = new FieldNSymbolMgr.FixNoiseTbl[10]
    {
        new FieldNSymbolMgr.FixNoiseTbl(175, 520, 50, 102),
        new FieldNSymbolMgr.FixNoiseTbl(190, 160, 51, 103),
        new FieldNSymbolMgr.FixNoiseTbl(500, 375, 52, 104),
        new FieldNSymbolMgr.FixNoiseTbl(635, 120, 53, 105),
        new FieldNSymbolMgr.FixNoiseTbl(850, 535, 54, 106),
        new FieldNSymbolMgr.FixNoiseTbl(925, 215, 55, 107),
        new FieldNSymbolMgr.FixNoiseTbl(1215, 335, 56, 108),
        new FieldNSymbolMgr.FixNoiseTbl(1335, 90, 57, 109),
        new FieldNSymbolMgr.FixNoiseTbl(1540, 200, 58, 110),
        new FieldNSymbolMgr.FixNoiseTbl(1550, 505, 59, 111)
    };

    /// <summary>
    /// Three entries, matching flags b_04_Ea002_b_01 to _03, with arguments 60 to 62 and 112 to
    /// 114. Used as the first set in FixNoiseDataB4_03.
    /// </summary>
    public static readonly FieldNSymbolMgr.FixNoiseTbl[] ea002_posTbl_b = new FieldNSymbolMgr.FixNoiseTbl[3]
    {
        new FieldNSymbolMgr.FixNoiseTbl(500, 340, 60, 112),
        new FieldNSymbolMgr.FixNoiseTbl(1050, 340, 61, 113),
        new FieldNSymbolMgr.FixNoiseTbl(1610, 340, 62, 114)
    };

    /// <summary>
    /// Four entries, matching flags b_04_Ea001_b_01 to _04, with arguments 63 to 66 and 115 to 118.
    /// Used as the second set in FixNoiseDataB4_03, so one table is active on two maps at once.
    /// </summary>
    public static readonly FieldNSymbolMgr.FixNoiseTbl[] ea001_posTbl_b = new FieldNSymbolMgr.FixNoiseTbl[4]
    {
        new FieldNSymbolMgr.FixNoiseTbl(315, 270, 63, 115),
        new FieldNSymbolMgr.FixNoiseTbl(648, 270, 64, 116),
        new FieldNSymbolMgr.FixNoiseTbl(981, 270, 65, 117),
        new FieldNSymbolMgr.FixNoiseTbl(1315, 270, 66, 118)
    };

    // En a002にあるよ
    public static readonly FieldNSymbolMgr.FixNoiseData[] FixNoiseDataB4_01 = new FieldNSymbolMgr.FixNoiseData[2]
    {
        new FieldNSymbolMgr.FixNoiseData(FieldMap.eIdx.ea002, 32U, 0U, ea002_posTbl_a.Length, ea002_posTbl_a),
        new FieldNSymbolMgr.FixNoiseData(FieldMap.eIdx.IMD_MAX, 0U, 0U, 0, null)
    };

    // En a001
    public static readonly FieldNSymbolMgr.FixNoiseData[] FixNoiseDataB4_02 = new FieldNSymbolMgr.FixNoiseData[2]
    {
        new FieldNSymbolMgr.FixNoiseData(FieldMap.eIdx.ea001, 128U, 0U, ea001_posTbl_a.Length, ea001_posTbl_a),
        new FieldNSymbolMgr.FixNoiseData(FieldMap.eIdx.IMD_MAX, 0U, 0U, 0, null)
    };

    // A002にあるよ
    public static readonly FieldNSymbolMgr.FixNoiseData[] FixNoiseDataB4_03 = new FieldNSymbolMgr.FixNoiseData[3]
    {
        new FieldNSymbolMgr.FixNoiseData(FieldMap.eIdx.ea002, 256U, 0U, ea002_posTbl_b.Length, ea002_posTbl_b),
        new FieldNSymbolMgr.FixNoiseData(FieldMap.eIdx.ea001, 256U, 0U, ea001_posTbl_b.Length, ea001_posTbl_b),
        new FieldNSymbolMgr.FixNoiseData(FieldMap.eIdx.IMD_MAX, 0U, 0U, 0, null)
    };

    /// <summary>
    /// Each member's numeric value is cast to Int32 and passed to ChapterStub as a flag index. Only
    /// the first three values are pinned (0, 2, 3); everything after b_04_009 is numbered
    /// implicitly. Inserting or reordering a member therefore shifts every later value and makes
    /// the names read different stored flags.
    /// </summary>
    public enum FLG
    {
        b_04_GameClear = 0, // 清朝の充電所突破フラグ
        b_04_ChapterItem_01,// 清朝鼈甲の片隅イベント回収済フラグ

        /// <summary>
        /// The same name is also an event: EventEnd sets this flag when FLD_EVENT_b_04_004
        /// finishes. Move then reads it for the map 13 follow-up event, the second partner set and
        /// the b_04_020 road event.
        /// </summary>
        b_04_004 = 2,       // チュパカブラ２層目スタートイベント終了フラグ
        /// <summary>
        /// Set by EventEnd when FLD_EVENT_b_04_009 ends. Most map 15 branches in Move split on this
        /// flag: before it is set, the entry events can be reset and replayed; after it is set, the
        /// later chain of events runs.
        /// </summary>
        b_04_009 = 3,       // 清朝の充電所へ行くイベントスタート終了フラグ
        /// <summary>
        /// Set in Move just before FLD_EVENT_b_04_010 starts, not in EventEnd. Its event end
        /// installs FixNoiseDataB4_01.
        /// </summary>
        b_04_010,           // 清朝の充電所パラメータ１
        b_04_012,           // 清朝の充電所パラメータ２
        b_04_014,           // 清朝の充電所パラメータ３
        b_04_016,           // 清朝の充電所パラメータ４
        b_04_018,           // 清朝の充電所パラメータ５

        b_04_019,           // 清朝の充電所突破後の警備システム復旧

        b_04_Bit_01,        // １Ｆノイズ回収フラグビット 1
        b_04_Bit_02,        // １Ｆノイズ回収フラグビット 2
        b_04_Bit_03,        // １Ｆノイズ回収フラグビット 3
        b_04_Bit_04,        // １Ｆノイズ回収フラグビット 4
        b_04_Bit_05,        // ２Ｆノイズ回収フラグビット 1
        b_04_Bit_06,        // ２Ｆノイズ回収フラグビット 2
        b_04_Bit_07,        // ２Ｆノイズ回収フラグビット 3
        b_04_Bit_08,        // ２Ｆノイズ回収フラグビット 4
        b_04_Bit_09,        // ２Ｆノイズ回収フラグビット 5
        b_04_Bit_10,        // ２Ｆノイズ回収フラグビット 6
        b_04_Bit_11,        // ２Ｆノイズ回収フラグビット 7
        b_04_Bit_12,        // ２Ｆノイズ回収フラグビット 8
        b_04_Bit_13,        // ２Ｆノイズ回収フラグビット 9
        b_04_Bit_14,        // ２Ｆノイズ回収フラグビット10
        b_04_Bit_15,
        b_04_Bit_16,
        b_04_Bit_17,

        b_04_Bit_18,
        b_04_Bit_19,
        b_04_Bit_20,
        b_04_Bit_21,
        b_04_Bit_22,

        b_04_002,           // ４層目スタートイベント再生済フラグ

        b_04_003,           // 清朝チュパカブライベントパラメータ１

        b_04_004_i01,       // 清朝チュパカブラパラメータ２

        b_04_004_i02,       // 清朝チュパカブラパラメータ３

        b_04_001_i01,       // 池袋島東口連絡通路で起動パラメータ１
        b_04_001_i02,       // 串カツ含む島ＢＢロード連絡通路

        b_04_009_i01,       // ３層目→４層目へ行くチュパカブラ戦後の２回目のイベント

        b_04_012_i01,       // 清朝の充電所突破時に開く通路でパラメータ
        b_04_012_i02,       // ２回目

        b_04_013,           // 旧チェスの恩人戦イベント再生フラグ

        b_04_020,           // 充電所２突破通行可能フラグ


        b_04_005,           // チュパカブラ固有のイベント終了フラグ

        b_04_005_i01,       // チュパカブラ固有のイベント終了フラグ２回目

        b_04_006,           // 敵がリーダーありで４３体以上に４１体-４２体 1体戦戦闘開始フラグ。上記条件以外のときのみ（アプリのみ）

        b_04_Ea002_a_01,    // 清朝の充電所のノイズ回収済フラグ1
        b_04_Ea002_a_02,    // 清朝の充電所のノイズ回収済フラグ2
        b_04_Ea002_a_03,    // 清朝の充電所のノイズ回収済フラグ3
        b_04_Ea002_a_04,    // 清朝の充電所のノイズ回収済フラグ4

        b_04_Ea001_a_01,    // 清朝の充電所（再び内部）のノイズ回収済フラグ1
        b_04_Ea001_a_02,    // 清朝の充電所（再び内部）のノイズ回収済フラグ2
        b_04_Ea001_a_03,    // 清朝の充電所（再び内部）のノイズ回収済フラグ3
        b_04_Ea001_a_04,    // 清朝の充電所（再び内部）のノイズ回収済フラグ4
        b_04_Ea001_a_05,    // 清朝の充電所（再び内部）のノイズ回収済フラグ5
        b_04_Ea001_a_06,    // 清朝の充電所（再び内部）のノイズ回収済フラグ6
        b_04_Ea001_a_07,    // 清朝の充電所（再び内部）のノイズ回収済フラグ7
        b_04_Ea001_a_08,    // 清朝の充電所（再び内部）のノイズ回収済フラグ8
        b_04_Ea001_a_09,    // 清朝の充電所（再び内部）のノイズ回収済フラグ9
        b_04_Ea001_a_10,    // 清朝の充電所（再び内部）のノイズ回収済フラグ10

        b_04_Ea002_b_01,    // 清朝の充電所のノイズ回収済フラグ5
        b_04_Ea002_b_02,    // 清朝の充電所のノイズ回収済フラグ6
        b_04_Ea002_b_03,    // 清朝の充電所のノイズ回収済フラグ7

        b_04_Ea001_b_01,    // 清朝の充電所（再び内部）のノイズ回収済フラグ11
        b_04_Ea001_b_02,    // 清朝の充電所（再び内部）のノイズ回収済フラグ12
        b_04_Ea001_b_03,    // 清朝の充電所（再び内部）のノイズ回収済フラグ13
        b_04_Ea001_b_04,    // 清朝の充電所（再び内部）のノイズ回収済フラグ14

        /// <summary>
        /// Set by EventEnd for the two item events, then read by PreMove on map 13 to start
        /// FLD_EVENT_b_04_005_i01 and FLD_EVENT_b_04_006 once each.
        /// </summary>
        b_04_itm01,
        b_04_itm02,

        /// <summary>
        /// Each of these two flags guards a single PARTNER_SET(Beat) call in Move. Without them,
        /// the partner would be set again on every call.
        /// </summary>
        b_04_PARTNER_SET_01,//簡単クリア後の最初に入る池袋２－３中フラグ
        b_04_PARTNER_SET_02,//簡単クリア後の最初に入る池袋２－３中フラグ
    }

    public static void Init()
    {
        // Holding item 712 with count 1 sets flag index 0, which by the enum numbering is
        // b_04_GameClear.
        if (ChapterStub.CheickItemTreasureHave(712, 1))
        {
            ChapterStub.SetFlag(0);
        }

        ///// 道イベント /////
        ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.ShopStart, FieldMapJump.FLD_PASSAGE.ALLPASS);
        // This run of calls, which starts one line up, gives ALLPASS to each road ending at the
        // shop. It is split by the FldCloseDarkRamen call and then continues.
        ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ce004toShop, FieldMapJump.FLD_PASSAGE.ALLPASS);
        ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No001toShop, FieldMapJump.FLD_PASSAGE.ALLPASS);
        ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No003toShop, FieldMapJump.FLD_PASSAGE.ALLPASS);
        ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No004toShop, FieldMapJump.FLD_PASSAGE.ALLPASS);
        ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No005toShop, FieldMapJump.FLD_PASSAGE.ALLPASS);
        ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No006toShopUp, FieldMapJump.FLD_PASSAGE.ALLPASS);
        ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No006toShopDown, FieldMapJump.FLD_PASSAGE.ALLPASS);
        ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No008toShop, FieldMapJump.FLD_PASSAGE.ALLPASS);
        ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No009toShop, FieldMapJump.FLD_PASSAGE.ALLPASS);
        ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No010toShop, FieldMapJump.FLD_PASSAGE.ALLPASS);
        ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ea003toShopL, FieldMapJump.FLD_PASSAGE.ALLPASS);
        ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ea003toShopR, FieldMapJump.FLD_PASSAGE.ALLPASS);

        ChapterStub.FldCloseDarkRamen();

        ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.We001toShopM, FieldMapJump.FLD_PASSAGE.ALLPASS);
        ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.We001toShopR, FieldMapJump.FLD_PASSAGE.ALLPASS);
        ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.We003toShop, FieldMapJump.FLD_PASSAGE.ALLPASS);
        ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.We004toShop, FieldMapJump.FLD_PASSAGE.ALLPASS);
        ///// 初期位置　/////
        ChapterStub.FldInitSetMap(FieldMap.eIdx.ea002);
        ChapterStub.FldInitSetEvent((EventList.FLD_EVENT)33373);
        // Runs after the per-road ALLPASS calls. Moving it above them could change which status
        // those shop roads end up with.
        ChapterStub.FldInitSetRoadAllSet(FieldMapJump.FLD_PASSAGE.STOP);
        // Together with FldInitSetMap and FldInitSetEvent just above, this fixes where and how the
        // chapter opens. The event is given as a raw number cast to FLD_EVENT.
        ChapterStub.FldInitSetComicEvent(FlashDef.IDX.CATCH_B4);
        // Both maps used by this chapter start with no NPCs. The EventEnd cases later rebuild NPCs
        // through FldEventNpcInit as the story advances.
        ChapterStub.FldSetNpcNum(FieldMap.eIdx.ea001, 0);
        ChapterStub.FldSetNpcNum(FieldMap.eIdx.ea002, 0);
        // Clears the partner at chapter start. Move later sets it back to Beat once b_04_009 or
        // b_04_004 is on.
        ChapterStub.PARTNER_RESET();
    }

    // ムーブ関数前処理
    public static bool PreMove()
    {
        // フィールのチェック
        if (Global.GetFieldParam().FldMap == 13)
        {
            // On map 13, the flag is set before the event starts so the check fails on every later
            // call. Because the method returns at once, at most one of these two events starts per
            // call.
            if (ChapterStub.isFlagON((Int32)FLG.b_04_itm01) && ChapterStub.isFlagOFF((Int32)FLG.b_04_005_i01))
            {
                ChapterStub.SetFlag((Int32)FLG.b_04_005_i01);
                ChapterStub.MoveToEvent((EventList.FLD_EVENT)EventList.FLD_EVENT.FLD_EVENT_b_04_005_i01);
                return true;
            }
            // Same one-shot pattern, keyed by b_04_itm02. The event FLD_EVENT_b_04_006 then chains
            // through 007 and 008 in EventEnd to the chapter-end comic.
            if (ChapterStub.isFlagON((Int32)FLG.b_04_itm02) && ChapterStub.isFlagOFF((Int32)FLG.b_04_006))
            {
                ChapterStub.SetFlag((Int32)FLG.b_04_006);
                ChapterStub.MoveToEvent((EventList.FLD_EVENT)EventList.FLD_EVENT.FLD_EVENT_b_04_006);
                return true;
            }
        }

        // False means no event was started here.
        return false;
    }
    
    // ムーブ関数
    public static bool Move()
    {
        // フィールドのチェック
        if (Global.GetFieldParam().FldMap == 15)     // 清朝の充電所
        {
            // 4層目から進入
            if (ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.Ea001toEa002) && ChapterStub.isFlagOFF((Int32)FLG.b_04_001_i01) &&
                ChapterStub.isFlagOFF((Int32)FLG.b_04_009))
            {
                // First entry to map 15 through road Ea001toEa002 before b_04_009: mark the entry,
                // then play the event. It returns immediately, so no later check runs in this
                // call.
                ChapterStub.SetFlag((Int32)FLG.b_04_001_i01);
                ChapterStub.MoveToEvent((EventList.FLD_EVENT)EventList.FLD_EVENT.FLD_EVENT_b_04_001_i01);
                return true;
            }
            else if (!ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.Ea001toEa002) &&
                ChapterStub.isFlagON((Int32)FLG.b_04_001_i01) && ChapterStub.isFlagOFF((Int32)FLG.b_04_009))
            {
                // Arriving by any other road while b_04_009 is still off clears the mark. The
                // entry event will replay the next time the player comes in through Ea001toEa002.
                // Example: enter via Ea001toEa002 (event plays, flag on), leave and come back via
                // No010toEa002 (flag cleared), then enter via Ea001toEa002 again (event plays
                // again).
                ChapterStub.ResetFlag((Int32)FLG.b_04_001_i01);
                // 3層目から逆走時、チュパカブラ戦前は、ここに来てしまうぽ。
            }
            // 3層目から進入
            if (ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.No010toEa002) && ChapterStub.isFlagOFF((Int32)FLG.b_04_001_i02) &&
                ChapterStub.isFlagOFF((Int32)FLG.b_04_009))
            {
                // Same entry-event pattern as above, for road No010toEa002 and flag b_04_001_i02.
                ChapterStub.SetFlag((Int32)FLG.b_04_001_i02);
                ChapterStub.MoveToEvent((EventList.FLD_EVENT)EventList.FLD_EVENT.FLD_EVENT_b_04_001_i02);
                return true;
            }
            else if (!ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.No010toEa002) &&
                ChapterStub.isFlagON((Int32)FLG.b_04_001_i02) && ChapterStub.isFlagOFF((Int32)FLG.b_04_009))
            {
                // Clears the No010toEa002 entry mark when arriving another way, so that event can
                // play again while b_04_009 is off.
                ChapterStub.ResetFlag((Int32)FLG.b_04_001_i02);
                // 3層目から逆走時、チュパカブラ戦前は、ここに来てしまうぽ。
            }

            //チュ仲間戻し処理（パートナーイベントから引用）
            if (ChapterStub.isFlagON((Int32)FLG.b_04_009) && ChapterStub.isFlagOFF((Int32)FLG.b_04_PARTNER_SET_01))
            {
                // There is no return here, so the entry checks below still run in the same call.
                ChapterStub.SetFlag((Int32)FLG.b_04_PARTNER_SET_01);
                ChapterStub.PARTNER_SET(PlayerParam.ePartnerType.Beat);
            }

            // 3層目から進入
            if (ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.Ea001toEa002) && ChapterStub.isFlagON((Int32)FLG.b_04_009) && ChapterStub.isFlagOFF((Int32)FLG.b_04_009_i01) && 
                ChapterStub.isFlagOFF((Int32)FLG.b_04_010))
            {
                // Runs only once b_04_009 is on and before b_04_010. The reset branch below rearms
                // it when the player arrives by another road during that window.
                ChapterStub.SetFlag((Int32)FLG.b_04_009_i01);
                ChapterStub.MoveToEvent((EventList.FLD_EVENT)EventList.FLD_EVENT.FLD_EVENT_b_04_009_i01);
                return true;
            }
            else if (!ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.Ea001toEa002) && ChapterStub.isFlagON((Int32)FLG.b_04_009) &&
                ChapterStub.isFlagON((Int32)FLG.b_04_009_i01) && ChapterStub.isFlagOFF((Int32)FLG.b_04_010))
            {
                // Clears the entry mark only while b_04_010 is still off. After b_04_010 is set,
                // this event stays spent.
                ChapterStub.ResetFlag((Int32)FLG.b_04_009_i01);
                // 逆走時、チュパカブラ戦前に戻らせたい場合は、ここに来てしまう。
            }
            // ３層目からの進入で、チュパカブラ戦後イベント起動
            if (ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.No010toEa002) && ChapterStub.isFlagON((Int32)FLG.b_04_009) &&
                ChapterStub.isFlagOFF((Int32)FLG.b_04_010) && ChapterStub.isFlagOFF((Int32)FLG.b_04_013))
            {
                // b_04_010 is set here and gates this event, so it plays once. Its EventEnd case
                // installs noise table 01 and the mail event, and chapterB4partnerTalk answers
                // with a talk number between b_04_010 and b_04_012.
                ChapterStub.SetFlag((Int32)FLG.b_04_010);
                ChapterStub.MoveToEvent((EventList.FLD_EVENT)EventList.FLD_EVENT.FLD_EVENT_b_04_010);
                return true;
            }

            // ４層目からの進入で、戦闘前警告イベント起動
            if (ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.Ea001toEa002) && ChapterStub.isFlagON((Int32)FLG.b_04_012) &&
            ChapterStub.isFlagOFF((Int32)FLG.b_04_012_i01))
            {
                // Has no reset branch, so this warning plays only on the first Ea001toEa002 entry
                // after b_04_012. Its EventEnd opens that road to ALLPASS, and on map 14 it
                // triggers FLD_EVENT_b_04_013.
                ChapterStub.SetFlag((Int32)FLG.b_04_012_i01);
                ChapterStub.MoveToEvent((EventList.FLD_EVENT)EventList.FLD_EVENT.FLD_EVENT_b_04_012_i01);
                return true;
            }
            // ３層目からの進入で、戦闘前警告イベント起動
            if (ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.No010toEa002) && ChapterStub.isFlagON((Int32)FLG.b_04_012) &&
            ChapterStub.isFlagOFF((Int32)FLG.b_04_012_i02) && ChapterStub.isFlagOFF((Int32)FLG.b_04_013))
            {
                // This branch is blocked once b_04_013 is on, so the No010toEa002 warning can only
                // replay until the map 14 event has run.
                ChapterStub.SetFlag((Int32)FLG.b_04_012_i02);
                ChapterStub.MoveToEvent((EventList.FLD_EVENT)EventList.FLD_EVENT.FLD_EVENT_b_04_012_i02);
                return true;
            }
            else if (!ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.No010toEa002) &&
                ChapterStub.isFlagON((Int32)FLG.b_04_012) && ChapterStub.isFlagON((Int32)FLG.b_04_012_i02) &&
                ChapterStub.isFlagOFF((Int32)FLG.b_04_013))
            {
                // Rearms the No010toEa002 warning when arriving by another road, under the same
                // b_04_013 limit.
                ChapterStub.ResetFlag((Int32)FLG.b_04_012_i02);
                // 逆走時、戦闘前警告イベント前に戻らせたい場合は、ここに来てしまう。
            }

            // 戦闘３回目
            if (ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.No010toEa002) && ChapterStub.isFlagON((Int32)FLG.b_04_018) &&
                ChapterStub.isFlagOFF((Int32)FLG.b_04_019))
            {
                // Starts once b_04_018 is set by the last FLD_EVENT_b_04_018 end. Its own EventEnd
                // case clears the partner again.
                ChapterStub.SetFlag((Int32)FLG.b_04_019);
                ChapterStub.MoveToEvent((EventList.FLD_EVENT)EventList.FLD_EVENT.FLD_EVENT_b_04_019);
                return true;
            }

            //チュ仲間戻し処理（パートナーイベントから引用）
            if (ChapterStub.isFlagON((Int32)FLG.b_04_004) && ChapterStub.isFlagOFF((Int32)FLG.b_04_PARTNER_SET_02))
            {
                // Second partner set, tied to b_04_004 rather than b_04_009. It also does not
                // return, so the road event below can start in the same call.
                ChapterStub.SetFlag((Int32)FLG.b_04_PARTNER_SET_02);
                ChapterStub.PARTNER_SET(PlayerParam.ePartnerType.Beat);
            }

            // Its EventEnd case opens road No010toEa002 to ALLPASS. The flag b_04_020 makes this
            // run once.
            if (ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.No010toEa002) && ChapterStub.isFlagON((Int32)FLG.b_04_004) &&
                ChapterStub.isFlagOFF((Int32)FLG.b_04_020))
            {
                ChapterStub.SetFlag((Int32)FLG.b_04_020);
                ChapterStub.MoveToEvent((EventList.FLD_EVENT)EventList.FLD_EVENT.FLD_EVENT_b_04_020);
                return true;
            }
        }
        // フィールドのチェック
        if (Global.GetFieldParam().FldMap == 14)     // 清朝の充電所
        {
            // On map 14, this event depends only on flags, not on the entry road. It fires on the
            // first call after the Ea001toEa002 warning, and b_04_013 then blocks it from firing
            // again.
            if (ChapterStub.isFlagON((Int32)FLG.b_04_012_i01) && ChapterStub.isFlagOFF((Int32)FLG.b_04_013))
            {
                ChapterStub.SetFlag((Int32)FLG.b_04_013);
                ChapterStub.MoveToEvent((EventList.FLD_EVENT)EventList.FLD_EVENT.FLD_EVENT_b_04_013);
                return true;
            }
        }
        // フィールドのチェック
        if (Global.GetFieldParam().FldMap == 13)     // 清朝の充電所
        {
            // チュパカブラ２
            if (ChapterStub.isFlagON((Int32)FLG.b_04_004) && ChapterStub.isFlagOFF((Int32)FLG.b_04_004_i01))
            {
                // Both flags are set together. Setting b_04_004_i02 here keeps the leave-pattern
                // event below from firing straight after this one.
                ChapterStub.SetFlag((Int32)FLG.b_04_004_i01);
                ChapterStub.SetFlag((Int32)FLG.b_04_004_i02);
                ChapterStub.MoveToEvent((EventList.FLD_EVENT)EventList.FLD_EVENT.FLD_EVENT_b_04_004_i01);
                return true;
            }
            //清朝の充電所からいったん出られるパターン
            if ((ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.No009toNo010)||ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.No010toEa002)) && ChapterStub.isFlagOFF((Int32)FLG.b_04_004_i02) && ChapterStub.isFlagOFF((Int32)FLG.b_04_003))
            {
                // Entering map 13 by either listed road, before b_04_003, plays this event once.
                // The reset branch below rearms it when arriving another way.
                ChapterStub.SetFlag((Int32)FLG.b_04_004_i02);
                ChapterStub.MoveToEvent((EventList.FLD_EVENT)EventList.FLD_EVENT.FLD_EVENT_b_04_004_i02);
                return true;
            }
            // 逆走用の再リセット
            else if(!ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.No009toNo010) && !ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.No010toEa002) && ChapterStub.isFlagON((Int32)FLG.b_04_004_i02) && ChapterStub.isFlagOFF((Int32)FLG.b_04_003))
            {
                // Only clears the mark when neither listed road was used and b_04_003 is still
                // off. After FLD_EVENT_b_04_003 is started, this pair no longer fires.
                ChapterStub.ResetFlag((Int32)FLG.b_04_004_i02);
            }

            // 戻ってきたらイベント起動
            if (ChapterStub.isScanEnd(-2) && ChapterStub.isFlagOFF((Int32)FLG.b_04_003))
            {
                // Starts once isScanEnd(-2) reports true, before b_04_003 is set. EventEnd turns
                // this event's end into a jump to FLD_EVENT_b_04_005, which enters battle
                // B4_SPB_02.
                ChapterStub.SetFlag((Int32)FLG.b_04_003);
                ChapterStub.MoveToEvent((EventList.FLD_EVENT)EventList.FLD_EVENT.FLD_EVENT_b_04_003);
                return true;
            }
        }

        // False means no event was started. Flag resets and partner sets made above still take
        // effect.
        return false;
    }

    // 条件分岐イベント
    public static bool EventChoiceB04_C01()
    {
        // Uses the keyword the player picked from the table built by EventChoice2 in EventEnd.
        // Keywords other than the two cases below fall through to return false.
        switch (EventManager.instance.choiceTbl[EventManager.instance.choice])
        {
            // 見る
            case KEYWORD_.KEYWORD_L.B4_C01_01:
            {
                // Needs an exact pattern of the four Ea002_a flags: 2 and 4 collected, 1 and 3
                // not. Example: collecting 2 and 4 leads to _i01. Collecting 1, 2 and 4 fails the
                // check on 1 and leads to _i02, whose EventEnd clears all four flags and reseeds
                // the noise symbols for another try.
                if (ChapterStub.isFlagON((Int32)FLG.b_04_Ea002_a_02) && ChapterStub.isFlagON((Int32)FLG.b_04_Ea002_a_04) && 
                    ChapterStub.isFlagOFF((Int32)FLG.b_04_Ea002_a_01) && ChapterStub.isFlagOFF((Int32)FLG.b_04_Ea002_a_03))
                {
                    ChapterStub.EventJump((EventList.FLD_EVENT)EventList.FLD_EVENT.FLD_EVENT_b_04_011_i01);
                }
                else
                {
                    ChapterStub.EventJump((EventList.FLD_EVENT)EventList.FLD_EVENT.FLD_EVENT_b_04_011_i02);
                }
                // True tells the caller the choice was handled by an EventJump.
                return true;
            }
            // 見る
            case KEYWORD_.KEYWORD_L.B4_C01_02:
            {
                // The second keyword always jumps to _i03, whatever the flags are.
                ChapterStub.EventJump((EventList.FLD_EVENT)EventList.FLD_EVENT.FLD_EVENT_b_04_011_i03);
                return true;
            }
        }

        return false;
    }

    // 条件分岐イベント
    public static bool EventChoiceB04_C02()
    {
        switch (EventManager.instance.choiceTbl[EventManager.instance.choice])
        {
            // 閉じる
            case KEYWORD_.KEYWORD_L.B4_C01_01:
                {
                    // Only flags 1, 4, 7 and 10 of the ten Ea001_a flags are tested, and all must
                    // be on. The other six are not checked, so collecting extra noises still
                    // passes. Any miss leads to _i02, which clears all ten flags.
                    if (ChapterStub.isFlagON((Int32)FLG.b_04_Ea001_a_01) && ChapterStub.isFlagON((Int32)FLG.b_04_Ea001_a_04) &&
                        ChapterStub.isFlagON((Int32)FLG.b_04_Ea001_a_07) && ChapterStub.isFlagON((Int32)FLG.b_04_Ea001_a_10))
                    {
                        ChapterStub.EventJump((EventList.FLD_EVENT)EventList.FLD_EVENT.FLD_EVENT_b_04_015_i01);
                    }
                    else
                    {
                        ChapterStub.EventJump((EventList.FLD_EVENT)EventList.FLD_EVENT.FLD_EVENT_b_04_015_i02);
                    }
                    return true;
                }
            // 見る
            case KEYWORD_.KEYWORD_L.B4_C01_02:
                {
                    ChapterStub.EventJump((EventList.FLD_EVENT)EventList.FLD_EVENT.FLD_EVENT_b_04_015_i03);
                    return true;
                }
        }

        return false;
    }
    // 条件分岐イベント
    public static bool EventChoiceB04_C03()
    {
        switch (EventManager.instance.choiceTbl[EventManager.instance.choice])
        {
            // 見る
            case KEYWORD_.KEYWORD_L.B4_C01_01:
                {
                    // Unlike the choice above, this test spans both maps' b tables and needs some
                    // flags off. Ea002_b: only 2 on. Ea001_b: 2 and 3 on, 1 and 4 off. Any other
                    // combination goes to _i02, which clears all seven flags.
                    if (ChapterStub.isFlagOFF((Int32)FLG.b_04_Ea002_b_01) && ChapterStub.isFlagON((Int32)FLG.b_04_Ea002_b_02) &&
                        ChapterStub.isFlagOFF((Int32)FLG.b_04_Ea002_b_03) && ChapterStub.isFlagOFF((Int32)FLG.b_04_Ea001_b_01) &&
                        ChapterStub.isFlagON((Int32)FLG.b_04_Ea001_b_02) && ChapterStub.isFlagON((Int32)FLG.b_04_Ea001_b_03) &&
                        ChapterStub.isFlagOFF((Int32)FLG.b_04_Ea001_b_04))
                    {
                        ChapterStub.EventJump((EventList.FLD_EVENT)EventList.FLD_EVENT.FLD_EVENT_b_04_017_i01);
                    }
                    else
                    {
                        ChapterStub.EventJump((EventList.FLD_EVENT)EventList.FLD_EVENT.FLD_EVENT_b_04_017_i02);
                    }
                    return true;
                }
            // 見る
            case KEYWORD_.KEYWORD_L.B4_C01_02:
                {
                    // The second keyword jumps to _i03 regardless of the flags.
                    ChapterStub.EventJump((EventList.FLD_EVENT)EventList.FLD_EVENT.FLD_EVENT_b_04_017_i03);
                    return true;
                }
        }

        return false;
    }

    /// <summary>
    /// Returns a talk number chosen from the map and from which battle-stage flags are on, or 0
    /// when no case matches. The checks are tried in order and the first match wins.
    /// </summary>
    public static int chapterB4partnerTalk()
    {
        if (Global.GetFieldParam().FldMap == 15)     // 清朝の充電所
        {
            //チュパカブライベント後、戦闘１と戦闘２の間
            if (ChapterStub.isFlagON((Int32)FLG.b_04_010) && ChapterStub.isFlagOFF((Int32)FLG.b_04_012))
            {
                // Only map 15 has this stage, between b_04_010 and b_04_012. On map 14 during the
                // same window, the method returns 0.
                return 616;
            }
            //戦闘１と戦闘２の間
            if (ChapterStub.isFlagON((Int32)FLG.b_04_014) && ChapterStub.isFlagOFF((Int32)FLG.b_04_016))
            {
                // The b_04_014 to b_04_016 window gives the same number on maps 15 and 14.
                return 629;
            }
            //戦闘２と戦闘３の間
            if (ChapterStub.isFlagON((Int32)FLG.b_04_016) && ChapterStub.isFlagOFF((Int32)FLG.b_04_018))
            {
                return 638;
            }
        }
        else if (Global.GetFieldParam().FldMap == 14)     // 清朝の充電所
        {
            //戦闘１と戦闘２の間
            if (ChapterStub.isFlagON((Int32)FLG.b_04_014) && ChapterStub.isFlagOFF((Int32)FLG.b_04_016))
            {
                return 629;
            }
            //戦闘２と戦闘３の間
            if (ChapterStub.isFlagON((Int32)FLG.b_04_016) && ChapterStub.isFlagOFF((Int32)FLG.b_04_018))
            {
                return 638;
            }
        }
        // Other maps, or flag states outside these windows, get 0.
        return 0;
    }
    
    // イベント終了関数
    public static bool EventEnd()
    {
        // Dispatches on the event that just finished. Returning true means an EventJump chained a
        // follow-up, EventChoice2's result was passed on, or EventObjectsLeave reported true.
        // Every plain break ends in false.
        switch ((EventList.FLD_EVENT)Global.GetFieldParam().EventNum)
        {
            case EventList.FLD_EVENT.FLD_EVENT_b_04_001:
                {
                    // This event needs no end handling.
                    break;
                }
            // チュパカブラ戦前イベント終了               
            case EventList.FLD_EVENT.FLD_EVENT_b_04_009:
                {
                    // Sets the flag that moves map 15 in Move from the replayable entry events to
                    // the post-battle chain.
                    ChapterStub.SetFlag((Int32)FLG.b_04_009);
                    ChapterStub.FldEventNpcInit();
                    break;
                }
            // 戦闘１戦後メールありイベント
            case EventList.FLD_EVENT.FLD_EVENT_b_04_010:
                {
                    ChapterStub.FldSetMailEvent((EventList.FLD_EVENT)EventList.FLD_EVENT.FLD_EVENT_b_04_mail01);
                    // The noise table must be installed before FldNoiseSymbolInit, which rebuilds
                    // the symbols from the active table. The same order is repeated in the later
                    // stage cases.
                    ChapterStub.FldSetFixNoiseDataTbl(FixNoiseDataB4_01);
                    ChapterStub.FldNoiseSymbolInit();
                    ChapterStub.FldEventNpcInit();
                    break;
                }
             // 戦闘１戦後イベント終了
            case EventList.FLD_EVENT.FLD_EVENT_b_04_011:
                {
                    // Opens a three-keyword choice handled by EventChoiceB04_C01, which decides
                    // between _i01, _i02 and _i03. Its result is returned directly.
                    return ChapterStub.EventChoice2(new EventManager.ChapterTalkCheckProc(EventChoiceB04_C01)
                                                   ,KEYWORD_.KEYWORD_L.B4_C01_00
                                                   ,KEYWORD_.KEYWORD_L.B4_C01_01
                                                   ,KEYWORD_.KEYWORD_L.B4_C01_02);
                }
            // 戦闘１戦後２回目イベント
            case EventList.FLD_EVENT.FLD_EVENT_b_04_011_i02:
                {
                    // A failed collection pattern clears the four Ea002_a flags. The following
                    // FldNoiseSymbolInit then lays out all four noises again, so the player can
                    // retry.
                    ChapterStub.ResetFlag((Int32)FLG.b_04_Ea002_a_01);
                    ChapterStub.ResetFlag((Int32)FLG.b_04_Ea002_a_02);
                    ChapterStub.ResetFlag((Int32)FLG.b_04_Ea002_a_03);
                    ChapterStub.ResetFlag((Int32)FLG.b_04_Ea002_a_04);
                    ChapterStub.FldNoiseSymbolInit();
                    break;
                }
            // 戦闘１戦後１回目イベント
            case EventList.FLD_EVENT.FLD_EVENT_b_04_011_i01:
                {
                    // A successful pattern moves straight on to FLD_EVENT_b_04_012 without
                    // breaking.
                    ChapterStub.EventJump((EventList.FLD_EVENT)EventList.FLD_EVENT.FLD_EVENT_b_04_012);
                    return true;
                }
            // 戦闘１戦後再戦チュートリアル
            case EventList.FLD_EVENT.FLD_EVENT_b_04_012:
                {
                    // Setting b_04_012 enables the map 15 warning events in Move.
                    ChapterStub.SetFlag((Int32)FLG.b_04_012);
                    ChapterStub.FldNoiseSymbolInit();
                    break;
                }
            // 戦闘１戦後イベントジャンプ時の通過フラグ
            case EventList.FLD_EVENT.FLD_EVENT_b_04_012_i01:
                {
                    // Opens the Ea001toEa002 road once the player has seen the warning from that
                    // side.
                    ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ea001toEa002, FieldMapJump.FLD_PASSAGE.ALLPASS);
                    break;
                }
            // 戦闘２直前ギャラリーありイベント
            case EventList.FLD_EVENT.FLD_EVENT_b_04_014:
                {
                    ChapterStub.SetFlag((Int32)FLG.b_04_014);
                    // Moves the noise table to the ten positions on ea001 that EventChoiceB04_C02
                    // checks.
                    ChapterStub.FldSetFixNoiseDataTbl(FixNoiseDataB4_02);
                    ChapterStub.FldNoiseSymbolInit();
                    ChapterStub.FldEventNpcInit();
                    break;
                }
            // 戦闘２戦後イベント終了
            case EventList.FLD_EVENT.FLD_EVENT_b_04_015:
                {
                    // Same choice pattern as the first stage, with EventChoiceB04_C02 as the
                    // callback.
                    return ChapterStub.EventChoice2(new EventManager.ChapterTalkCheckProc(EventChoiceB04_C02)
                                                   ,KEYWORD_.KEYWORD_L.B4_C01_00
                                                   ,KEYWORD_.KEYWORD_L.B4_C01_01
                                                   ,KEYWORD_.KEYWORD_L.B4_C01_02);
                }
            // 戦闘２戦後２回目イベント
            case EventList.FLD_EVENT.FLD_EVENT_b_04_015_i02:
                {
                    // Clears all ten Ea001_a flags, even though the choice only tested four of
                    // them. The symbols are then reseeded for another try.
                    ChapterStub.ResetFlag((Int32)FLG.b_04_Ea001_a_01);
                    ChapterStub.ResetFlag((Int32)FLG.b_04_Ea001_a_02);
                    ChapterStub.ResetFlag((Int32)FLG.b_04_Ea001_a_03);
                    ChapterStub.ResetFlag((Int32)FLG.b_04_Ea001_a_04);
                    ChapterStub.ResetFlag((Int32)FLG.b_04_Ea001_a_05);
                    ChapterStub.ResetFlag((Int32)FLG.b_04_Ea001_a_06);
                    ChapterStub.ResetFlag((Int32)FLG.b_04_Ea001_a_07);
                    ChapterStub.ResetFlag((Int32)FLG.b_04_Ea001_a_08);
                    ChapterStub.ResetFlag((Int32)FLG.b_04_Ea001_a_09);
                    ChapterStub.ResetFlag((Int32)FLG.b_04_Ea001_a_10);
                    ChapterStub.FldNoiseSymbolInit();
                    break;
                }
            // 戦闘２戦後１回目のみイベントジャンプ
            case EventList.FLD_EVENT.FLD_EVENT_b_04_015_i01:
                {
                    // フィールドＤＡ起動へ
                    ChapterStub.EventJump((EventList.FLD_EVENT)EventList.FLD_EVENT.FLD_EVENT_b_04_016);
                    // Success jumps to FLD_EVENT_b_04_016, which sets up the third stage.
                    return true;
                }
            // 戦闘３直前ギャラリーありイベント
            case EventList.FLD_EVENT.FLD_EVENT_b_04_016:
                {
                    ChapterStub.SetFlag((Int32)FLG.b_04_016);
                    // FixNoiseDataB4_03 holds entries for both ea002 and ea001. The third stage
                    // therefore spreads its seven noises over two maps.
                    ChapterStub.FldSetFixNoiseDataTbl(FixNoiseDataB4_03);
                    ChapterStub.FldNoiseSymbolInit();
                    ChapterStub.FldEventNpcInit();
                    break;
                }
            // 戦闘３戦後イベント終了
            case EventList.FLD_EVENT.FLD_EVENT_b_04_017:
                {
                    // Third-stage choice, handled by EventChoiceB04_C03.
                    return ChapterStub.EventChoice2(new EventManager.ChapterTalkCheckProc(EventChoiceB04_C03)
                                                   ,KEYWORD_.KEYWORD_L.B4_C01_00
                                                   ,KEYWORD_.KEYWORD_L.B4_C01_01
                                                   ,KEYWORD_.KEYWORD_L.B4_C01_02);
                }
            // 戦闘３戦後イベント終了２回目
            case EventList.FLD_EVENT.FLD_EVENT_b_04_017_i02:
                {
                    // Clears all seven flags across both b tables, so that a retry starts from an
                    // empty pattern.
                    ChapterStub.ResetFlag((Int32)FLG.b_04_Ea002_b_01);
                    ChapterStub.ResetFlag((Int32)FLG.b_04_Ea002_b_02);
                    ChapterStub.ResetFlag((Int32)FLG.b_04_Ea002_b_03);
                    ChapterStub.ResetFlag((Int32)FLG.b_04_Ea001_b_01);
                    ChapterStub.ResetFlag((Int32)FLG.b_04_Ea001_b_02);
                    ChapterStub.ResetFlag((Int32)FLG.b_04_Ea001_b_03);
                    ChapterStub.ResetFlag((Int32)FLG.b_04_Ea001_b_04);
                    ChapterStub.FldNoiseSymbolInit();
                    break;
                }
            // 戦闘３戦後１回目のみイベントジャンプ
            case EventList.FLD_EVENT.FLD_EVENT_b_04_017_i01:
                {
                    // フィールドＤＡ起動へ
                    ChapterStub.EventJump((EventList.FLD_EVENT)EventList.FLD_EVENT.FLD_EVENT_b_04_018);
                    // Success jumps to FLD_EVENT_b_04_018, the last stage setup.
                    return true;
                }
            // 戦闘３戦後クリアフラグセットする
            case EventList.FLD_EVENT.FLD_EVENT_b_04_018:
                {
                    // b_04_018 enables the FLD_EVENT_b_04_019 entry event in Move and ends the
                    // battle-two-to-three partner talk window.
                    ChapterStub.SetFlag((Int32)FLG.b_04_018);
                    ChapterStub.FldNoiseSymbolInit();
                    ChapterStub.FldEventNpcInit();
                    break;
                }
            // 戦闘３戦後ケロボ警備システム復旧
            case EventList.FLD_EVENT.FLD_EVENT_b_04_019:
                {
                    // Clears the partner set by Move's PARTNER_SET calls.
                    ChapterStub.PARTNER_RESET();
                    ChapterStub.FldEventNpcInit();
                    break;
                }
            case EventList.FLD_EVENT.FLD_EVENT_b_04_004:                // チュパカブラ１層目ロードイベント終了
                {
                    // This flag feeds three checks in Move: the second partner set, the road event
                    // b_04_020, and the map 13 follow-up event.
                    ChapterStub.SetFlag((Int32)FLG.b_04_004);
                    ChapterStub.FldEventNpcInit();
                    break;
                }
            case EventList.FLD_EVENT.FLD_EVENT_b_04_020:                // チュパカブラ２層目ロード時に通行止めを解除
                {
                    // Lifts the block on road No010toEa002.
                    ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No010toEa002, FieldMapJump.FLD_PASSAGE.ALLPASS);
                    break;
                }
            case EventList.FLD_EVENT.FLD_EVENT_b_04_004_i01:            // チュパカブラ退治１後　退治２前のAウインドウを撤去
                {
                    // Turns off free NPC talk before the NPCs are rebuilt.
                    ChapterStub.FldSetCanNotNPCFreeTalk();
                    ChapterStub.FldEventNpcInit();
                    break;
                }
            // チュパカブラ退治１後
            case EventList.FLD_EVENT.FLD_EVENT_b_04_003:                // 退治１終了フラグ
                {
                    // Chains into the battle case below instead of ending here.
                    ChapterStub.EventJump((EventList.FLD_EVENT)EventList.FLD_EVENT.FLD_EVENT_b_04_005);
                    return true;
                }
            case EventList.FLD_EVENT.FLD_EVENT_b_04_005:                // チュパカブラ退治２戦闘
                {
                    // Registers a follow-up event by a raw number before entering battle, so the
                    // registration has to come first.
                    ChapterStub.FldInitSetEvent((EventList.FLD_EVENT)34097);
                    ChapterStub.EventToBattle(BattleParam.eBattleID.B4_SPB_02);
                    break;
                }
            case EventList.FLD_EVENT.FLD_EVENT_b_04_005_i01:            // チュパカブラ退治２戦闘
                {
                    // Same raw-number registration, followed by battle B4_SPB_01. This is the end
                    // of the event that PreMove starts after b_04_itm01.
                    ChapterStub.FldInitSetEvent((EventList.FLD_EVENT)34098);
                    ChapterStub.EventToBattle(BattleParam.eBattleID.B4_SPB_01);
                    break;
                }
            case EventList.FLD_EVENT.FLD_EVENT_b_04_006:                // 戦闘前１イベント
            {
                // While EventObjectsLeave returns true, the method returns without jumping. The
                // jump to 007 happens only on a call where it returns false.
                if( ChapterStub.EventObjectsLeave() ){
                    return true;
                }
                ChapterStub.EventJump((EventList.FLD_EVENT)EventList.FLD_EVENT.FLD_EVENT_b_04_007);
                return true;
            }
            case EventList.FLD_EVENT.FLD_EVENT_b_04_007:                // 戦闘前２イベント
            {
                // Same wait-then-jump step, leading to FLD_EVENT_b_04_008.
                if( ChapterStub.EventObjectsLeave() ){
                    return true;
                }
                ChapterStub.EventJump((EventList.FLD_EVENT)EventList.FLD_EVENT.FLD_EVENT_b_04_008);
                return true;
            }
            case EventList.FLD_EVENT.FLD_EVENT_b_04_008:                // 過去とビルシナリオ終了
            {
                // Ends the chapter with the COMIC_B4_END comic.
                ChapterStub.EventToComicEventChapterEnd(FlashDef.IDX.COMIC_B4_END);
                break;
            }
            case EventList.FLD_EVENT.FLD_EVENT_b_04_itm01:
            {
                // Grants master badge 253 and treasure item 732. The flag it sets lets PreMove
                // start FLD_EVENT_b_04_005_i01 on map 13.
                ChapterStub.SetFlag((Int32)FLG.b_04_itm01);
                ChapterStub.SetMasterBadge(253);
                ChapterStub.SetItemTreasure(732);
                break;
            }
            case EventList.FLD_EVENT.FLD_EVENT_b_04_itm02:
            {
                // Grants master badge 254, a stock badge and treasure item 733. The flag it sets
                // lets PreMove start FLD_EVENT_b_04_006.
                ChapterStub.SetFlag((Int32)FLG.b_04_itm02);
                ChapterStub.SetMasterBadge(254);
                ChapterStub.SetStockBadge(25);
                ChapterStub.SetItemTreasure(733);
                break;
            }
            case EventList.FLD_EVENT.FLD_EVENT_b_04_box:
            {
                ChapterStub.SetFlag((Int32)FLG.b_04_ChapterItem_01);
                // If equip item 553 is already held with count 1, master badge 250 is given
                // instead of a second copy of the item.
                if (ChapterStub.CheickItemEquipHave(553, 1))
                {
                    ChapterStub.SetMasterBadge(250);
                }
                else
                {
                    ChapterStub.SetItemEquip(553);
                }
                ChapterStub.FldEventNpcInit();
                break;
            }
        }
        // Reached after every break case. Events not listed in the switch also end here.
        return false;
    }
}
