/*
 * Picks the one-line remark a partner character makes, as an int id, from the current field map
 * and the current story flags. EventPartnerTalkTbl holds 22 parameterless functions, one per
 * chapter, grouped as seven E, seven R and eight B entries, and a caller picks an entry and
 * invokes it. Each function reads Global.GetFieldParam().FldMap and runs flag tests for specific
 * maps first. In most functions it then runs tests that apply on every map, and it returns the
 * first id whose condition holds, or -1. Nothing is cached here, so every answer reflects the
 * flags and map at the moment of the call.
 */
using UnityEngine;

/// <summary>
/// Holds only static members and has no instance fields, so everything is reached through the type
/// name.
/// </summary>
public class FieldPartnerTalk {

    /// <summary>
    /// Signature shared by every chapter function. It takes no arguments because all inputs come
    /// from the global map and flag state, and it returns an int that is either a talk id or -1 for
    /// no talk.
    /// </summary>
    public delegate int EventPartnerTalkProc();
    //[RPG] プレイヤーがPCを向いた際に、パートナーが一言しゃべるイベントのデータ
    public static EventPartnerTalkProc[] EventPartnerTalkTbl = new EventPartnerTalkProc[] {
    //エクソダス
    new EventPartnerTalkProc(chapterE1partnerTalk),
    new EventPartnerTalkProc(chapterE2partnerTalk),
    new EventPartnerTalkProc(chapterE3partnerTalk),
    new EventPartnerTalkProc(chapterE4partnerTalk),
    new EventPartnerTalkProc(chapterE5partnerTalk),
    new EventPartnerTalkProc(chapterE6partnerTalk),
    new EventPartnerTalkProc(chapterE7partnerTalk),
    //リキッド
    new EventPartnerTalkProc(chapterR1partnerTalk),
    new EventPartnerTalkProc(chapterR2partnerTalk),
    new EventPartnerTalkProc(chapterR3partnerTalk),
    new EventPartnerTalkProc(chapterR4partnerTalk),
    new EventPartnerTalkProc(chapterR5partnerTalk),
    new EventPartnerTalkProc(chapterR6partnerTalk),
    new EventPartnerTalkProc(chapterR7partnerTalk),
    //ブルーアブシール
    new EventPartnerTalkProc(chapterB1partnerTalk),
    new EventPartnerTalkProc(chapterB2partnerTalk),
    new EventPartnerTalkProc(chapterB3partnerTalk),
    new EventPartnerTalkProc(chapterB4partnerTalk),
    new EventPartnerTalkProc(chapterB5partnerTalk),
    new EventPartnerTalkProc(chapterB6partnerTalk),
    new EventPartnerTalkProc(chapterB7partnerTalk),
    new EventPartnerTalkProc(chapterB8partnerTalk),
    };

    /*
    ChapterParをAAとすると"フィールド上の被イベントキャラクタにプレイヤーが正面から話しかけた時に、
    方向パラメータ(2)がセットされて呼ばれる関数で、対応したイベントをセットしたあと、
    CommandExecuter:InterpCommandが実行されます。そのCommandExecuterのif構文のFlag条件に
    使われている番号を優先度の高い順番・チャプター別にまとめたもの(チャプターごとのフラグ番号Sheet)
    */
    public static int chapterE1partnerTalk()
    {

        // FldMap is read again for each block, and the map blocks are separate ifs, so only the
        // block whose number equals FldMap runs its tests. On map 0 the flag 33 test comes first:
        // whenever isFlagOFF(33) is true, the result is 1380 whatever flags 38 and 40 are.
        if (Global.GetFieldParam().FldMap == 0)//エクソダス艦橋
        {
            //FLAG33 ONならパートナーが 君の言葉に少し元気がでた   メール：あとで連絡する
            if (ChapterStub.isFlagOFF(33))
                return 1380;

            //フラグ38がON ＝ゲリラアプリメール：SW熱出した
            if (ChapterStub.isFlagON(38) && ChapterStub.isFlagOFF(40))//フラグ40でOFFに
                return 1379;//   みんなには内緒ってことで・・・。
        }

        // Map 3 repeats only the 38-on/40-off test from map 0, so both maps give 1379 for that
        // state. The 1380 remark is limited to map 0.
        if (Global.GetFieldParam().FldMap == 3)//エイリス係留所
        {
            //フラグ38がON ＝ゲリラアプリメール：SW熱出した
            if (ChapterStub.isFlagON(38) && ChapterStub.isFlagOFF(40))//フラグ40でOFFに
                return 1379;//   みんなには内緒ってことで・・・。
        }

        // This function has no tests that apply on every map. Any map other than 0 and 3 always
        // ends here, and so does map 3 when flag 38 is off.
        return -1;//カスタムプロパティで分析出来ない時とフラグ条件達さない時に
    }
    /// <summary>
    /// Chapter E2. Map 3 has two remarks of its own, and then a general chain applies on every map,
    /// including map 3 when its own tests fail. The general chain returns at the first test whose
    /// "on" flags are on and whose "off" flags are off, so its order decides which remark wins when
    /// several hold.
    /// </summary>
    public static int chapterE2partnerTalk()
    {

        if (Global.GetFieldParam().FldMap == 18)//マックスの部屋途中
        {
            
        }
        if (Global.GetFieldParam().FldMap == 17)//マックスの部屋入口
        {
            
        }
        // Because this block runs before the general chain, its ids take priority on map 3 for the
        // same flag state.
        if (Global.GetFieldParam().FldMap == 3)//エイリス係留所
        {
            if (ChapterStub.isFlagON(45) && ChapterStub.isFlagOFF(6))//フラグ45で最初
                return 1388;//リキッド：ちょっと報告しなきゃいけない^

            // The general chain below has the same 6-on/7-off test with a different id. This state
            // gives 1392 on map 3 and 1395 on any other map.
            if (ChapterStub.isFlagON(6) && ChapterStub.isFlagOFF(7))
                return 1392;//製鉄所に戻るには係留所を通る必要があるみたい
        }

        //フラグ32 ONなら君が寝てる間に話しておいた。英雄への興味。生き残りとんでもない美人ってことは違う
        if (ChapterStub.isFlagOFF(32))
            return 1393;

        //フラグ32 ONなら君が寝てる間に話しておいた。英雄への興味。生き残りとんでもない美人ってことは違う
        if (ChapterStub.isFlagON(32) && ChapterStub.isFlagOFF(33))
            return 1384;

        //フラグ33 ONならパートナーが 君の言葉に少し元気がでた   メール：あとで連絡する
        if (ChapterStub.isFlagON(33) && ChapterStub.isFlagOFF(3))
            return 1385;

        //フラグ34 ONにすると出る  君とマックスだけが作戦をこなしてればいいってもんじゃない
        if (ChapterStub.isFlagON(34) && ChapterStub.isFlagOFF(42))
            return 1391;

        //フラグ42でシャーロット説明書を見てないとNO43へ
        if (ChapterStub.isFlagON(42) && ChapterStub.isFlagOFF(43) && ChapterStub.isFlagOFF(5))
            return 1386;//進むべき道を照らしてくれるかもしれない

        //フラグ42でシャーロット説明書を見てるなら
        if (ChapterStub.isFlagON(43) && ChapterStub.isFlagOFF(5))
            return 1387;//Jは自分の経験で習得した。まずは体操だな

        //フラグ5 dON ならマーカーから出る   いよいよアイツが戻ってくる 作戦会議したいからすぐ戻ってきて
        if (ChapterStub.isFlagON(5) && ChapterStub.isFlagOFF(6))
            return 1394;

        //フラグ6 ONなら係留所側に戻ると出る   そっちに行くにはエイリス係留所を通らないと
        if (ChapterStub.isFlagON(6) && ChapterStub.isFlagOFF(7))
            return 1395;

        //フラグ7 ONならマーカーから出る   準備いいね。会議室に入ったら最初の位置に
        if (ChapterStub.isFlagON(7) && ChapterStub.isFlagOFF(47))
            return 1389;

        //フラグ47 ONならパートナーが   そのときだよ： エクソダスって名前
        if (ChapterStub.isFlagON(47) && ChapterStub.isFlagOFF(8))
            return 1390;

        // Reaching here requires isFlagOFF(32) to be false, because that test returns 1393
        // earlier. It also requires that no later test in the chain holds.
        return -1;//カスタムプロパティで分析出来ない時とフラグ条件達さない時に
    }
    /// <summary>
    /// Chapter E3. Blocks for maps 19, 21, 22 and 23 come first. When a block finds no match,
    /// control continues into the general tests at the end, so a map with its own block can still
    /// return a general id such as 1428.
    /// </summary>
    public static int chapterE3partnerTalk()
    {

        // Map 19. The combined test on flags 5 and 63 is tried before the single-step pairs. Two
        // separate tests both return 1419: flag 14 on with 16, 41 and 19 all off, or flag 14 and
        // 13 on with 16 off.
        if (Global.GetFieldParam().FldMap == 19)//イドの中
        {
            // Needs flags 5 and 63 on and 36 off. It sits above the flag 7 test, so a state with
            // 5, 63 and 7 on and 36 and 8 off gives 1408, not 1421.
            if (ChapterStub.isFlagON(5) && ChapterStub.isFlagON(63) &&
                ChapterStub.isFlagOFF(36))//フラグ5 ON フラグ64 ON
                return 1408;//  君は知ってるの？あいつの場所も知ってるんでしょ 

            if (ChapterStub.isFlagON(7) && ChapterStub.isFlagOFF(8))//フラグ7フラグ8
                return 1421;//  あいつなの？◇ さっきの女の子って わたしに似てた？

            //フラグ8 ONなパートナーが君の記憶を語ると出る  ジェド：あそこだよ/あの時とちゃっと違うじゃん君も覚えてたんだね^
            if (ChapterStub.isFlagON(8) && ChapterStub.isFlagOFF(2))
                return 1409;

            //フラグ9 ONならジェドから出る   まもなくアイツと戦う運命を予言とかw
            if (ChapterStub.isFlagON(9) && ChapterStub.isFlagOFF(10))
                return 1410;

            //フラグ10 ONならエイリンから出る   あいつを仕留めた時に、君がここに連れて行ってくれたから
            if (ChapterStub.isFlagON(10) && ChapterStub.isFlagOFF(11))
                return 1411;

            //フラグ14・フラグ　41　フラグ19 ONなら 59
            if (ChapterStub.isFlagON(14) && ChapterStub.isFlagOFF(16) &&
                ChapterStub.isFlagOFF(41) && ChapterStub.isFlagOFF(19))
                return 1419;//ふつうゲリラアプリのメールが届くと思うの

            //フラグ14・13 F　16
            if (ChapterStub.isFlagON(14) && ChapterStub.isFlagON(13) &&
                ChapterStub.isFlagOFF(16))
                return 1419;//ふつうゲリラアプリのメールが届くと思うの

            //フラグ16 ONなら残り時間分かった  この痕跡を残す作業にも限界があるから、残された時間は76分！
            if (ChapterStub.isFlagON(16) && ChapterStub.isFlagOFF(15))
                return 1420;
        }
        // Map 21. The 10-on/11-off test returns 1411, the same id map 19 gives for it. The
        // 14/16/41/19 condition that yields 1419 on map 19 yields 1418 here.
        if (Global.GetFieldParam().FldMap == 21)//イドの中
        {
            //フラグ32 f　5　FLAG10OFF
            if (ChapterStub.isFlagON(32) && ChapterStub.isFlagOFF(5)
                && ChapterStub.isFlagOFF(10))
                return 1405;//沈める必要があってね・・・。 ジェド：あ、もうエイリスだよ・・・

            //フラグ4 ONならジェドから出る    ジェド：あとで君に見てもらいたいものがあるんだー
            if (ChapterStub.isFlagON(5) && ChapterStub.isFlagOFF(36))
                return 1406;//沈める必要があってね・・・。 ジェド：あ、もうエイリスだよ・・・

            //フラグ9 ONで
            if (ChapterStub.isFlagON(9) && ChapterStub.isFlagOFF(10))
                return 1430;

            //FLAG66OFFFLAGOFF5OFF
            if (ChapterStub.isFlagON(66) && ChapterStub.isFlagOFF(67))
                return 1407;//  パートナーからのMail あのあと事務所に怪物が襲撃して、エイリスは支配されてしまった。

            //フラグ67 ONならパートナーから出る        これからエイリスに行かないといけないよね
            if (ChapterStub.isFlagON(67) && ChapterStub.isFlagOFF(4))
                return 1429;//エイリスが占拠されたなら早く向かわないといけないと思う。

            //フラグ10 ONならジェドから出る    言われた通りに 連れて来たよ。　調べて欲しいなら調べてみるし
            if (ChapterStub.isFlagON(10) && ChapterStub.isFlagOFF(11))
                return 1411;

            //フラグ14・フラグ　41　フラグ19 ONなら 59    /留めておきたいよね
            if (ChapterStub.isFlagON(14) && ChapterStub.isFlagOFF(16) &&
                ChapterStub.isFlagOFF(41) && ChapterStub.isFlagOFF(19))
                return 1418;//  それと移動時間

            //フラグ15 ON で
            if (ChapterStub.isFlagON(15) && ChapterStub.isFlagOFF(17))
                return 1422;
        }

        // Map 22. Its 1418 and 1420 tests use the same conditions as tests on maps 21 and 19. Ids
        // 1424, 1412 and 1414 come only from this block.
        if (Global.GetFieldParam().FldMap == 22)//チャップマンの中
        {
            //フラグ50 f　511     ・・・。　私はエイリンに・・・あなたを救えなかったから・・・
            if (ChapterStub.isFlagON(50) && ChapterStub.isFlagOFF(51))
                return 1424;

            //FLAG51OFF   どうかした？７　ジェド：ヨハンが言った通りだよ。　チャップマンは怪物になった　FLAG6OFF
            if (ChapterStub.isFlagON(51) && ChapterStub.isFlagOFF(6))
                return 1412;

            //FLAG11OFFFLAG74OFFFLAG37OFF 闘い終わって、残った仕事を片付けに行くと出る
            if (ChapterStub.isFlagON(11) && ChapterStub.isFlagOFF(74) &&
                ChapterStub.isFlagOFF(37))
                return 1414;//これ　メールですっごい怖い目にあったよ・・・

            //フラグ14・フラグ　41　フラグ19 ONなら 59   /留めておきたいよね
            if (ChapterStub.isFlagON(14) && ChapterStub.isFlagOFF(16) &&
                ChapterStub.isFlagOFF(41) && ChapterStub.isFlagOFF(19))
                return 1418;
            //フラグ16 ONなら残り時間分かった  この痕跡を残す作業にも限界があるから、残された時間は76分！
            if (ChapterStub.isFlagON(16) && ChapterStub.isFlagOFF(15))
                return 1420;
        }

        // Map 23. Two different conditions, 9 on with 10 off and 16 on with 15 off, both return
        // 1423. The flag 15 test sits above the 74/38 and 38/14 tests, so any state with 15 on
        // gives 1425 on this map before those are examined.
        if (Global.GetFieldParam().FldMap == 23)//黒い部屋
        {
            //F　FLAG45OFF
            if (ChapterStub.isFlagON(45) && ChapterStub.isFlagOFF(32))
                return 1404;//せんかくがあったの　エイリンっていう名前   違ったヨハンに助けられたんだった

            //FLAG9f　10
            if (ChapterStub.isFlagON(9) && ChapterStub.isFlagOFF(10))
                return 1423;//留めておきたいよね

            //FLAG16 f　15
            if (ChapterStub.isFlagON(16) && ChapterStub.isFlagOFF(15))
                return 1423;//留めておきたいよね

            //FLAG15ON
            if (ChapterStub.isFlagON(15))
                return 1425;//先に進むしかない  けれど今まで見たセンカクと何かが違うとおもって黒い部屋に入ったら

            //フラグ74ON      だから怪物の意識が残ってる間に　私も必死で呼びかけた。頑張ろうって ジェドの声で
            if (ChapterStub.isFlagON(74) && ChapterStub.isFlagOFF(38))
                return 1416;
            //FLAG38 f　14       旅が終わっても割に合わない記憶は欲しくない  加工待ち状態
            if (ChapterStub.isFlagON(38) && ChapterStub.isFlagOFF(14))
                return 1417;

            // Last test on map 23. Flag 45 on reaches this line only when the earlier 45-on/32-off
            // test failed, which with 45 on means isFlagOFF(32) was false.
            if (ChapterStub.isFlagON(45))
                return 1427;//今、あの出口から　一日前に送られた自分の声が聞こえた   待って！絶対に開けないで！
        }

        // General tests start here and apply to every map, including 19, 21, 22 and 23 when their
        // blocks found nothing.
        if (ChapterStub.isFlagON(7) && ChapterStub.isFlagOFF(9))
            return 1428;//終わっても割に合わない

        // Same condition as map 22's 1414 test. On map 22 that block returns first, so this test
        // gives 1431 only on other maps or when the map 22 test is passed over.
        if (ChapterStub.isFlagON(11) && ChapterStub.isFlagOFF(74) &&
            ChapterStub.isFlagOFF(37))
            return 1431;//勝った？アイツが負けたの・・・？　これからどうするの？

        //FLAG38 f　14
        if (ChapterStub.isFlagON(74) && ChapterStub.isFlagOFF(38))
            return 1415;

        //フラグ13 ONならパートナーから出る
        if (ChapterStub.isFlagON(12) && ChapterStub.isFlagOFF(38) && ChapterStub.isFlagOFF(13))
            return 1426;//11億マイル　到着まで1時間

        //F12ON38OFF13OFF/42
        if (ChapterStub.isFlagON(12) && ChapterStub.isFlagON(38) && ChapterStub.isFlagOFF(13))
            return 1417;//11億マイル　到着まで1時間

        //FLAG38 f　14
        if (ChapterStub.isFlagON(38) && ChapterStub.isFlagOFF(14))
            return 1417;

        //FLAG38 f　14     ことが分かったの   なにそれ。　エイリンが加工しようとしてる
        if (ChapterStub.isFlagON(38) && ChapterStub.isFlagON(14) &&
            ChapterStub.isFlagON(12) && ChapterStub.isFlagOFF(13))
            return 1417;

        //FLAG15 ON でeliazu
        if (ChapterStub.isFlagON(15) && ChapterStub.isFlagOFF(17))
            return 1422;

        // Reached only when every test for the current FldMap and every general test has failed.
        return -1;//カスタムプロパティで分析出来ない時とフラグ条件達さない時に
    }
    /// <summary>
    /// Chapter E4. There are remarks for maps 1, 0 and 11, then a single general test on flags 33
    /// and 6 that any map can reach.
    /// </summary>
    public static int chapterE4partnerTalk()
    {

        // Map 1. Flag 4 off gives 1434; once isFlagOFF(4) is false, 4 on with 33 off gives 1435.
        // With both 4 and 33 on and 6 off, the block finds nothing and the general test returns
        // 1440.
        if (Global.GetFieldParam().FldMap == 1)//エイリス海岸
        {
            //FLAGOFF4
            if (ChapterStub.isFlagOFF(4))
                return 1434;

            //FLAGON4FLAGOFF33
            if (ChapterStub.isFlagON(4) && ChapterStub.isFlagOFF(33))
                return 1435;
        }

        // Map 0 steps from the 47/52 pair to the 52/2 pair. The id changes from 1436 to 1438 once
        // flag 52 is on.
        if (Global.GetFieldParam().FldMap == 0)//エクソダス艦橋
        {
            //FLAG47 ONならパートナーが               /君が無事で良かった
            if (ChapterStub.isFlagON(47) && ChapterStub.isFlagOFF(52))
                return 1436;

            //フラグ52ONならUMAから出る/これでプレイする
            if (ChapterStub.isFlagON(52) && ChapterStub.isFlagOFF(2))
                return 1438;
        }

        // Map 11 uses the 48/49 pair, then the 49/3 pair.
        if (Global.GetFieldParam().FldMap == 11)//ヨハンの倉庫
        {
            //FLAG48 ON              いよいよ始まるね      うん/ジェド：あそこだよ
            if (ChapterStub.isFlagON(48) && ChapterStub.isFlagOFF(49))
                return 1437;

            //フラグ9でUMAミッション
            if (ChapterStub.isFlagON(49) && ChapterStub.isFlagOFF(3))
                return 1439;//ジェド：冒険さ～♪

        }

        //フラグ33でオフ
        if (ChapterStub.isFlagON(33) && ChapterStub.isFlagOFF(6))
            return 1440;//無事で良かった^

        // Any map can still get 1440 from the general test above, so -1 requires that test to fail
        // as well as the map's own tests.
        return -1;//カスタムプロパティで分析出来ない時とフラグ条件達さない時に
    }
    /// <summary>
    /// Chapter E5. There are blocks for maps 5 and 6, then one general test on flags 6 and 8.
    /// </summary>
    public static int chapterE5partnerTalk()
    {

        // Map 5. The 67/68 pair is tested before the 68/3 pair, and ids 1454 and 1459 come only
        // from this map.
        if (Global.GetFieldParam().FldMap == 5)//エクソダス医務室
        {
            //FLAG67 ONならパートナーから出る  君の手は握り返されることは無く、視線もうつろのまま、一点を見つめてた  でもクリアしたらメールね
            if (ChapterStub.isFlagON(67) && ChapterStub.isFlagOFF(68))
                return 1454;

            // Reached with flag 68 on only when the 67-on/68-off test above did not hold.
            if (ChapterStub.isFlagON(68) && ChapterStub.isFlagOFF(3))
                return 1459;//ねぼすけが～♪
        }

        // Map 6 tests three steps in order: 32 on with 5 off, then 5 on with 6 off, then 9 on with
        // 35 off.
        if (Global.GetFieldParam().FldMap == 6)//エクソダスの銃倉庫
        {
            //FLAG32とffO5
            if (ChapterStub.isFlagON(32) && ChapterStub.isFlagOFF(5))
                return 1455;//得意 ジェド：銃を選ぶとき

            //FLAGON5OFF6  ジュラルFLAG5OFF
            if (ChapterStub.isFlagON(5) && ChapterStub.isFlagOFF(6))
                return 1456;

            //フラグ9 ONなら　終わり
            if (ChapterStub.isFlagON(9) && ChapterStub.isFlagOFF(35))
                return 1458;
        }
        if (Global.GetFieldParam().FldMap == 4)//エクソダス商店区画
        {
            
        }

        //フラグONを接触するとON　６もOFFにする
        if (ChapterStub.isFlagON(6) && ChapterStub.isFlagOFF(8))
            return 1457;

        // With 6 on and 8 off, every map returns 1457 before this line unless its own block
        // matched first.
        return -1;//カスタムプロパティで分析出来ない時とフラグ条件達さない時に
    }
    /// <summary>
    /// Chapter E6. This is the largest mix of map-specific and general tests. Several conditions
    /// give different ids depending on the map, so the same flag state can produce different
    /// remarks in different places.
    /// </summary>
    public static int chapterE6partnerTalk()
    {
        // Map 0 walks flag steps in order: 11→12, 12→13, 13→14, then 14 on with 33 off, then 15→16
        // through 18→19. For example, flags 11 and 12 on with 13 off fail the first test and
        // return 1477 at the second.
        if (Global.GetFieldParam().FldMap == 0)//エイリス製鉄所
        {
            //FLAG11 f12
            if (ChapterStub.isFlagON(11) && ChapterStub.isFlagOFF(12))
                return 1475;

            //FLAGON12 f13 a Z  ああいった事故の時は・・・。　MAX「電波状況良好　中継完了」
            if (ChapterStub.isFlagON(12) && ChapterStub.isFlagOFF(13))
                return 1477;

            //FLAGON13 f14  い・・・行こうかみんな^
            if (ChapterStub.isFlagON(13) && ChapterStub.isFlagOFF(14))
                return 1478;

            //FLAGON14 f33   私担当できるよ
            if (ChapterStub.isFlagON(14) && ChapterStub.isFlagOFF(33))
                return 1479;

            //FLAGON15 OFF17
            if (ChapterStub.isFlagON(15) && ChapterStub.isFlagOFF(16))
                return 1482;

            //FLAGON16 f　17
            if (ChapterStub.isFlagON(16) && ChapterStub.isFlagOFF(17))
                return 1483;

            //FLAGON17 f　18 　よーしできた^
            if (ChapterStub.isFlagON(17) && ChapterStub.isFlagOFF(18))
                return 1484;

            //FLAGON18 f　19
            if (ChapterStub.isFlagON(18) && ChapterStub.isFlagOFF(19))
                return 1485;
        }

        // Map 2. Flag 33 on with 10 off returns 1480, and the later pairs 47/51 and 51/4 return
        // 1488 and 1489.
        if (Global.GetFieldParam().FldMap == 2)//製鉄所の武器商人}
        {
            //FLAGON 　OFF10
            if (ChapterStub.isFlagON(33) && ChapterStub.isFlagOFF(10))
                return 1480;

            //フラグ47 ONとOFF51　SEO
            if (ChapterStub.isFlagON(47) && ChapterStub.isFlagOFF(51))
                return 1488;

            //フラグ51ONとOFF4　SEO
            if (ChapterStub.isFlagON(51) && ChapterStub.isFlagOFF(4))
                return 1489;
        }
        // Map 6 also returns 1480, but from a different condition, 35 on with 9 off.
        if (Global.GetFieldParam().FldMap == 6)//エクソダスの銃倉庫
        {
            //アドナイン　FLAG35　OFF9OFF
            if (ChapterStub.isFlagON(35) && ChapterStub.isFlagOFF(9))
                return 1480;//ラストチャンスだ^ 悪いけど層製に寄る時間ねぇから

        }
        // Map 1 has a single test, 20 on with 21 off, which returns 1487.
        if (Global.GetFieldParam().FldMap == 1)//エイリス海岸
        {
            //FLAG20ON21OFF
            if (ChapterStub.isFlagON(20) && ChapterStub.isFlagOFF(21))
                return 1487;//始めた病気が分からんから　もっかい各ショップを見に行ってみるよ^
        }
        // Maps 4 and 5 share the 10-on/35-off test and both return 1490. The general chain returns
        // 1481 for the same state on any other map.
        if (Global.GetFieldParam().FldMap == 4)//エクソダス商店区画
        {
            //FLAGON アリソン　OFF3
            if (ChapterStub.isFlagON(10) && ChapterStub.isFlagOFF(35))
                return 1490;
        }
        if (Global.GetFieldParam().FldMap == 5)//エクソダス医務室
        {
            //FLAGON アリソン　OFF3
            if (ChapterStub.isFlagON(10) && ChapterStub.isFlagOFF(35))
                return 1490;
        }
        //FLAG11f12
        if (ChapterStub.isFlagOFF(11))
            return 1474;

        //FLAG11f12
        if (ChapterStub.isFlagON(11) && ChapterStub.isFlagOFF(12))
            return 1476;

        //F12f14
        if (ChapterStub.isFlagON(12) && ChapterStub.isFlagOFF(14))
            return 1493;

        //FLAGON 　OFFFLAG33；
        if (ChapterStub.isFlagON(14) && ChapterStub.isFlagOFF(33))
            return 1479;

        //FLAGON アリソン　OFF3
        if (ChapterStub.isFlagON(10) && ChapterStub.isFlagOFF(35))
            return 1481;

        //FLAG17ON18
        if (ChapterStub.isFlagON(17) && ChapterStub.isFlagOFF(18))
            return 1491;

        //FLAG18ON19OFF
        if (ChapterStub.isFlagON(18) && ChapterStub.isFlagOFF(19))
            return 1492;

        //FLAG19ON20OFF
        if (ChapterStub.isFlagON(19) && ChapterStub.isFlagOFF(20))
            return 1486;

        // The general chain above begins with flag 11 off returning 1474. The 11-on/12-off state
        // gives 1475 on map 0 but 1476 everywhere else, because map 0's block runs first.
        return -1;//カスタムプロパティで分析出来ない時とフラグ条件達さない時に
    }
    /// <summary>
    /// Chapter E7. Map 3 has three steps, map 17 shares the last of them, and one general test
    /// checks flag 5.
    /// </summary>
    public static int chapterE7partnerTalk()
    {

        if (Global.GetFieldParam().FldMap == 0)//エクソダス艦橋
        {
        }

        // Map 3 steps from 43/44 to 44/5 to 5/32, and the first pair that holds decides.
        if (Global.GetFieldParam().FldMap == 3)//エクソダス艦橋
        {
            //FLAGON 43　OFF44
            if (ChapterStub.isFlagON(43) && ChapterStub.isFlagOFF(44))
                return 1495;

            //FLAGON 44　OFF5
            if (ChapterStub.isFlagON(44) && ChapterStub.isFlagOFF(5))
                return 1496;

            //FLAGO5　OFF32
            if (ChapterStub.isFlagON(5) && ChapterStub.isFlagOFF(32))
                return 1497;
        }
        // Map 17 returns 1497 for the same 5-on/32-off state as map 3.
        if (Global.GetFieldParam().FldMap == 17)//入口
        {
            //FLAGO5　OFF32
            if (ChapterStub.isFlagON(5) && ChapterStub.isFlagOFF(32))
                return 1497;
        }

        //FLAG5OFF
        if (ChapterStub.isFlagOFF(5))
            return 1494;

        // Reached only when isFlagOFF(5) is false and no test for the current map held.
        return -1;//カスタムプロパティで分析出来ない時とフラグ条件達さない時に
    }
    /// <summary>
    /// Chapter R1. Maps 0 and 3 share one test that returns 1514. There are no general tests, so
    /// every other map returns -1.
    /// </summary>
    public static int chapterR1partnerTalk()
    {

        if (Global.GetFieldParam().FldMap == 0)//リキッド艦橋
        {
            //FLAG35ON37
            if (ChapterStub.isFlagON(35) && ChapterStub.isFlagOFF(37))
                return 1514;
        }
        if (Global.GetFieldParam().FldMap == 3)//エイリス係留所02
        {
            //FLAG35ON37
            if (ChapterStub.isFlagON(35) && ChapterStub.isFlagOFF(37))
                return 1514;
        }

        return -1;//カスタムプロパティで分析出来ない時とフラグ条件達さない時に
    }
    /// <summary>
    /// Chapter R2. Maps 0, 11, 12 and 8 have their own tests, followed by two general tests.
    /// </summary>
    public static int chapterR2partnerTalk()
    {

        // Map 0 returns 1519 while flag 32 is on and 34 is off.
        if (Global.GetFieldParam().FldMap == 0)//リキッド艦橋
        {
            //F32f34
            if (ChapterStub.isFlagON(32) && ChapterStub.isFlagOFF(34))
                return 1519;
        }

        if (Global.GetFieldParam().FldMap == 2)//ヨハンの研究所02
        {
        }
        // Map 11 tests the 4/46 pair, then the 46/3 pair.
        if (Global.GetFieldParam().FldMap == 11)//ヨハンの研究所02
        {
            //FLAG4OFF46
            if (ChapterStub.isFlagON(4) && ChapterStub.isFlagOFF(46))
                return 1521;
            //FLAGO5　OFF46
            if (ChapterStub.isFlagON(46) && ChapterStub.isFlagOFF(3))
                return 1525;
        }

        // Map 12 returns 1522 for 3 on with 37 off.
        if (Global.GetFieldParam().FldMap == 12)//黒覗きコンテナ
        {
            //FLAGON3 　37
            if (ChapterStub.isFlagON(3) && ChapterStub.isFlagOFF(37))
                return 1522;
        }
        // For 37 on with 40 off, map 8 returns 1524, while the general chain returns 1523 on any
        // other map.
        if (Global.GetFieldParam().FldMap == 8)//カナンHDGP.
        {
            //FLAG37ON40
            if (ChapterStub.isFlagON(37) && ChapterStub.isFlagOFF(40))
                return 1524;
        }

        //FLAG7OFF37
        if (ChapterStub.isFlagON(7) && ChapterStub.isFlagOFF(37))
            return 1520;

        //FLAG37ON40
        if (ChapterStub.isFlagON(37) && ChapterStub.isFlagOFF(40))
            return 1523;

        // Reached when neither general test holds and the current map's block found nothing.
        return -1;//カスタムプロパティで分析出来ない時とフラグ条件達さない時に
    }
    /// <summary>
    /// Chapter R3. This chapter has many map blocks, and several ids can be reached through more
    /// than one condition or map. A long general chain runs afterwards.
    /// </summary>
    public static int chapterR3partnerTalk()
    {

        // Map 0 returns 1539 for the both-off 32/33 state, which is the same id the general chain
        // gives for that state. Its 10-on/47-off test returns 1548, where the general chain would
        // return 1547.
        if (Global.GetFieldParam().FldMap == 0)//カナンHDGP
        {
            //FLAG32ONFFF33
            if (ChapterStub.isFlagOFF(32) && ChapterStub.isFlagOFF(33))
                return 1539;

            //FLGOON10OFF47
            if (ChapterStub.isFlagON(10) && ChapterStub.isFlagOFF(47))
                return 1548;
        }

        // Map 1 shares map 0's 10/47 test and returns 1548.
        if (Global.GetFieldParam().FldMap == 1)//カナンHDGP
        {
            if (ChapterStub.isFlagON(10) && ChapterStub.isFlagOFF(47))
                return 1548;
        }

        // Map 12 steps 33→70, 70→71, then 71 on with 5 off.
        if (Global.GetFieldParam().FldMap == 12)//ダンチHDGP02
        {
            //FLAG33ON70～
            if (ChapterStub.isFlagON(33) && ChapterStub.isFlagOFF(70))
                return 1540;//戦前　黒覗きコンテナの画像です

            //FLAGON70 71
            if (ChapterStub.isFlagON(70) && ChapterStub.isFlagOFF(71))
                return 1541;//リキッド～。「ーー」

            //FLAGON71 OFF5
            if (ChapterStub.isFlagON(71) && ChapterStub.isFlagOFF(5))
                return 1558;
        }

        // Maps 13 and 15 both return 1542 for 5 on with 72 off.
        if (Global.GetFieldParam().FldMap == 13)//ダンチHDGP02
        {
            //FLAGON FLAG72OFF
            if (ChapterStub.isFlagON(5) && ChapterStub.isFlagOFF(72))
                return 1542;
        }

        // Map 15 continues past 1542 with the 72/92 pair and then the 92/6 pair.
        if (Global.GetFieldParam().FldMap == 15)//ヨハンの研究所04
        {
            //FLAGON FLAG72OFF
            if (ChapterStub.isFlagON(5) && ChapterStub.isFlagOFF(72))
                return 1542;//カズミ社から叔父さん宛てに、

            //FLAG72ON92　OFF
            if (ChapterStub.isFlagON(72) && ChapterStub.isFlagOFF(92))
                return 1543;

            //FLAG92　OFF6
            if (ChapterStub.isFlagON(92) && ChapterStub.isFlagOFF(6))
                return 1559;
        }

        // Map 14 also returns 1542, but from a different condition: 6 on with 34 off.
        if (Global.GetFieldParam().FldMap == 14)//ヨハンの研究所03
        {
            //FLAGON FLAG34OFF
            if (ChapterStub.isFlagON(6) && ChapterStub.isFlagOFF(34))
                return 1542;
        }

        // Map 19 first steps 48→50→53→12. After that, three different conditions all return 1557:
        // 66 on with 62 off, 67 on with 57 off, and 68 on with 59 off.
        if (Global.GetFieldParam().FldMap == 19)//ヨハンのラボ
        {
            //FLAG48 ON 50OFF
            if (ChapterStub.isFlagON(48) && ChapterStub.isFlagOFF(50))
                return 1550;

            //FLAG　50　ON53　OFF
            if (ChapterStub.isFlagON(50) && ChapterStub.isFlagOFF(53))
                return 1552;

            //FLAG　53　ON12OFF
            if (ChapterStub.isFlagON(53) && ChapterStub.isFlagOFF(12))
                return 1553;

            //FLAG66ONOFF62
            if (ChapterStub.isFlagON(66) && ChapterStub.isFlagOFF(62))
                return 1557;

            //FLAG67ONOFF57
            if (ChapterStub.isFlagON(67) && ChapterStub.isFlagOFF(57))
                return 1557;

            //FLAG68ONOFF59
            if (ChapterStub.isFlagON(68) && ChapterStub.isFlagOFF(59))
                return 1557;
        }

        // Map 21 returns 1555 for 60 on with 15 off, then 1556 for 15 on with 16 off.
        if (Global.GetFieldParam().FldMap == 21)//ヨハンのラボ
        {
            //FLAG60ONOFF15
            if (ChapterStub.isFlagON(60) && ChapterStub.isFlagOFF(15))
                return 1555;

            //FLAG15ONOFF16
            if (ChapterStub.isFlagON(15) && ChapterStub.isFlagOFF(16))
                return 1556;
        }

        //FLAG32ONFFF33
        if (ChapterStub.isFlagOFF(32) && ChapterStub.isFlagOFF(33))
            return 1539;

        //FLAG34ONOFF35
        if (ChapterStub.isFlagON(34) && ChapterStub.isFlagOFF(35))
            return 1544;

        //FLAG35ONOFF9
        if (ChapterStub.isFlagON(35) && ChapterStub.isFlagOFF(9))
            return 1545;

        //FLAG9ONOFF10
        if (ChapterStub.isFlagON(9) && ChapterStub.isFlagOFF(10))
            return 1546;

        //FLGOON10OFF47
        if (ChapterStub.isFlagON(10) && ChapterStub.isFlagOFF(47))
            return 1547;

        //FLAG47ON48OFF
        if (ChapterStub.isFlagON(47) && ChapterStub.isFlagOFF(48))
            return 1549;

        //FLAGON48 OFF12
        if (ChapterStub.isFlagON(48) && ChapterStub.isFlagOFF(12))
            return 1551;

        //FLAG12OFF
        if (ChapterStub.isFlagON(12) && ChapterStub.isFlagOFF(62))
            return 1554;

        // Reached only after the general chain, which runs from the both-off 32/33 test down to 12
        // on with 62 off, has found nothing.
        return -1;//カスタムプロパティで分析出来ない時とフラグ条件達さない時に
    }
    /// <summary>
    /// Chapter R4. There are six map blocks, then a general chain that includes several tests
    /// combining flags 42, 45, 47, 13 and 46.
    /// </summary>
    public static int chapterR4partnerTalk()
    {

        // Map 2 steps from 56/61 to 61/2.
        if (Global.GetFieldParam().FldMap == 2)//ヨハンの研究所02
        {
            //FLAON56　OFF61
            if (ChapterStub.isFlagON(56) && ChapterStub.isFlagOFF(61))
                return 1586;

            //FLAG61ON　OFF
            if (ChapterStub.isFlagON(61) && ChapterStub.isFlagOFF(2))
                return 1589;
        }
        // Map 4 steps from 57/58 to 58/3.
        if (Global.GetFieldParam().FldMap == 4)//カナンHDGP02
        {
            //FLAGON　57　OFF58
            if (ChapterStub.isFlagON(57) && ChapterStub.isFlagOFF(58))
                return 1565;

            //FLAG　58　ON　OFF３
            if (ChapterStub.isFlagON(58) && ChapterStub.isFlagOFF(3))
                return 1590;
        }

        // Map 5. Flag 15 on alone is the last test and returns 1580, which is the same id the
        // general chain's final test gives.
        if (Global.GetFieldParam().FldMap == 5)//カナンHDGP03
        {


            //FLAG39　ON OFF9
            if (ChapterStub.isFlagON(39) && ChapterStub.isFlagOFF(9))
                return 1567;

            //FLAG.　ON　OFF10/42
            if (ChapterStub.isFlagON(10) && ChapterStub.isFlagOFF(42))
                return 1569;

            //FLAG.12 ON13OFF15
            if (ChapterStub.isFlagON(12) && ChapterStub.isFlagON(13) && ChapterStub.isFlagOFF(15))
                return 1579;

            //FLAG.15　ON
            if (ChapterStub.isFlagON(15))
                return 1580;//フルールと　ま～た構内で戦うの～～
        }


        // Map 8 returns 1576 for 33 on with 14 off.
        if (Global.GetFieldParam().FldMap == 8)//ヨハンの研究所02
        {
            //FLAG33 f14
            if (ChapterStub.isFlagON(33) && ChapterStub.isFlagOFF(14))
                return 1576;
        }

        // Any state with flag 35 on returns 1581 on map 7. The general chain is reached from this
        // map only when isFlagON(35) is false.
        if (Global.GetFieldParam().FldMap == 7)//カナンHDGP03
        {
            if (ChapterStub.isFlagON(35))
                return 1581;//シュトレ～メ～～?　君しか戦える人いないんだよ・・・！
        }

        // Map 9. Flag 6 on with 7 off gives 1584. Once 7 is on, the block returns 1583 unless the
        // 37-on/6-off test matched first.
        if (Global.GetFieldParam().FldMap == 9)//ヨハンの研究所
        {
            //FLAG37ONOFF6    む・・・
            if (ChapterStub.isFlagON(37) && ChapterStub.isFlagOFF(6))
                return 1582;

            //FLAG6 ONOFF7
            if (ChapterStub.isFlagON(6) && ChapterStub.isFlagOFF(7))
                return 1584;

            //FLAG7ONFFF8
            if (ChapterStub.isFlagON(7))
                return 1583;
        }

        //FLAGO FF39
        if (ChapterStub.isFlagOFF(39))
            return 1564;

        //FLAG39ON　OFF9
        if (ChapterStub.isFlagON(39) && ChapterStub.isFlagOFF(9))
            return 1566;

        //FLAG9ON　OFF10
        if (ChapterStub.isFlagON(9) && ChapterStub.isFlagOFF(10))
            return 1568;

        //FLAG　12　 ON13　OFF15
        if (ChapterStub.isFlagON(12) && ChapterStub.isFlagON(13) && ChapterStub.isFlagOFF(15))
            return 1578;

        //FLAG46ON　OFF14  次アンテナ回路を有する建物の場所に向かって・・・
        if (ChapterStub.isFlagON(46) && ChapterStub.isFlagOFF(14))
            return 1585;

        //FLAG　46　ON14 OOFF12 目的地を分かってて走ってホ
        if (ChapterStub.isFlagON(46) && ChapterStub.isFlagON(14) && ChapterStub.isFlagOFF(12))
            return 1577;

        //FLAG　42 f　45f　47ミライゾックを出たところ//道
        if (ChapterStub.isFlagON(42) && ChapterStub.isFlagOFF(45) && ChapterStub.isFlagOFF(47))
            return 1570;

        //FLAG　42 f　45　 n　47f　46　パートナーから 　ん・・・？
        if (ChapterStub.isFlagON(42) && ChapterStub.isFlagON(45) && ChapterStub.isFlagOFF(47) && ChapterStub.isFlagOFF(46))
            return 1571;

        //FLAG　42 f　45　n　47　n　13　f　46e　通りのつもりだと
        if (ChapterStub.isFlagON(42) && ChapterStub.isFlagOFF(45) && ChapterStub.isFlagON(47) && ChapterStub.isFlagOFF(13))
            return 1572;

        //FLAG　42 f　45　n　47　n　13　n　46 n12　と思ってたけど
        if (ChapterStub.isFlagON(42) && ChapterStub.isFlagON(45) && ChapterStub.isFlagON(47) && ChapterStub.isFlagOFF(13) && ChapterStub.isFlagON(46) && ChapterStub.isFlagOFF(12))
            return 1575;

        //FLAG　42 f　45　n　47　n　13　f　46　抜け穴とノリで
        if (ChapterStub.isFlagON(42) && ChapterStub.isFlagON(45) && ChapterStub.isFlagON(47) && ChapterStub.isFlagOFF(13) && ChapterStub.isFlagOFF(46))
            return 1573;

        //FLAG　42 f　45　n　47　n　13　n　46　?
        if (ChapterStub.isFlagON(42) && ChapterStub.isFlagON(45) && ChapterStub.isFlagON(47) && ChapterStub.isFlagON(13) && ChapterStub.isFlagOFF(46))
            return 1574;

        //FLAG13ONOF45　寝返りっスかね？
        if (ChapterStub.isFlagON(13) && ChapterStub.isFlagOFF(45))
            return 1591;

        //FLAGON12　f　47　なんか、早かったっスね・・・
        if (ChapterStub.isFlagON(12) && ChapterStub.isFlagOFF(47))
            return 1587;

        //FLAG12ON47OFF13　だねー　パートナーフルール牽制
        if (ChapterStub.isFlagON(12) && ChapterStub.isFlagON(47) && ChapterStub.isFlagOFF(13))
            return 1588;

        //FLAG15ON
        if (ChapterStub.isFlagON(15))
            return 1580;

        // As a trace of the general chain: flags 39, 9, 10 and 42 on with 45, 46, 47 and 13 off
        // pass every earlier test and return 1570. -1 needs every test, on every path, to fail.
        return -1;//カスタムプロパティで分析出来ない時とフラグ条件達さない時に
    }
    /// <summary>
    /// Chapter R5. Blocks for maps 0, 3, 17, 18, 15 and 14 run first, then a general chain that
    /// starts with the 45/4 and 47/5 tests.
    /// </summary>
    public static int chapterR5partnerTalk()
    {

        // Map 0 steps from 44/70 to 70/3.
        if (Global.GetFieldParam().FldMap == 0)//カナンHDGP03
        {
            //FLAG44ON70OFF
            if (ChapterStub.isFlagON(44) && ChapterStub.isFlagOFF(70))
                return 1596;

            //FLAG70＆OFF3
            if (ChapterStub.isFlagON(70) && ChapterStub.isFlagOFF(3))
                return 1610;
        }
        // The 39-on/40-off state returns 1607 on map 3.
        if (Global.GetFieldParam().FldMap == 3)//カナンHDGP04
        {
            //FLAG39 ON　OFF40
            if (ChapterStub.isFlagON(39) && ChapterStub.isFlagOFF(40))
                return 1607;
        }
        // Map 17 returns 1607 for the same state as map 3, while map 18 returns 1608 and the
        // general chain returns 1606 elsewhere.
        if (Global.GetFieldParam().FldMap == 17)//カナンHDGP04
        {
            if (ChapterStub.isFlagON(39) && ChapterStub.isFlagOFF(40))
                return 1607;//目的も目標もなく
        }

        // Map 18 returns 1608 for 39/40, then 1609 for 40 on with 42 off.
        if (Global.GetFieldParam().FldMap == 18)//カナンHDGP03
        {
            //FLAG39 ON　OFF40 f
            if (ChapterStub.isFlagON(39) && ChapterStub.isFlagOFF(40))
                return 1608;

            //FLAGON40OFF42
            if (ChapterStub.isFlagON(40) && ChapterStub.isFlagOFF(42))
                return 1609;
        }

        if (Global.GetFieldParam().FldMap == 11)//カナンHDGP03
        {
        }
        if (Global.GetFieldParam().FldMap == 12)//カナンHDGP03
        {
        }
        if (Global.GetFieldParam().FldMap == 13)//カナンHDGP03
        {
        }
        // Map 15 returns 1600 for 49 on with 7 off.
        if (Global.GetFieldParam().FldMap == 15)//カナンHDGP03
        {
            //FLAGON15OFF42
            if (ChapterStub.isFlagON(49) && ChapterStub.isFlagOFF(7))
                return 1600;//なん・・・なんスかアレ？
        }
        // Map 14 returns 1601 for 50 on with 8 off.
        if (Global.GetFieldParam().FldMap == 14)//カナンHDGP03
        {
            //FLAGON14OFF42
            if (ChapterStub.isFlagON(50) && ChapterStub.isFlagOFF(8))
                return 1601;//ジャーン！
        }

        //FLAG45ON4OFF
        if (ChapterStub.isFlagON(45) && ChapterStub.isFlagOFF(4))
            return 1597;

        //FLAG47ON5OFF
        if (ChapterStub.isFlagON(47) && ChapterStub.isFlagOFF(5))
            return 1598;

        //FLAG48ON74OFF
        if (ChapterStub.isFlagON(48) && ChapterStub.isFlagOFF(74))
            return 1613;

        //FLAG74ON6OFF
        if (ChapterStub.isFlagON(74) && ChapterStub.isFlagOFF(6))
            return 1613;

        //FLAG34f2
        if (ChapterStub.isFlagOFF(34) && ChapterStub.isFlagOFF(2))
            return 1594;//ドッグに到着ー！

        //FLAG34　ON　OFF8　　F15　i
        if (ChapterStub.isFlagON(2) && ChapterStub.isFlagOFF(8))
            return 1595;//ちょっと休んでく？

        //FLAG8ONOF34
        if (ChapterStub.isFlagON(8) && ChapterStub.isFlagOFF(34))
            return 1602;

        //FAG34ON36OFF
        if (ChapterStub.isFlagON(34) && ChapterStub.isFlagOFF(36))
            return 1603;

        //FAG36ON38OFF
        if (ChapterStub.isFlagON(36) && ChapterStub.isFlagOFF(38))
            return 1604;

        //FAG38ON39OFF
        if (ChapterStub.isFlagON(38) && ChapterStub.isFlagOFF(39))
            return 1605;


        //FLAG39 ON　OFF40
        if (ChapterStub.isFlagON(39) && ChapterStub.isFlagOFF(40))
            return 1606;

        // In the general chain, two conditions return 1613: 48 on with 74 off, and 74 on with 6
        // off.
        return -1;//カスタムプロパティで分析出来ない時とフラグ条件達さない時に
    }
    /// <summary>
    /// Chapter R6. Maps 0 and 4 have one test each, then a general chain that mostly follows flag
    /// 33 through 42.
    /// </summary>
    public static int chapterR6partnerTalk()
    {

        // Map 0 returns 1614 for flag 33 off, the same id as the general test for that state.
        if (Global.GetFieldParam().FldMap == 0)//カナン艦橋
        {
            //FLAGOF33
            if (ChapterStub.isFlagOFF(33))
                return 1614;
        }
        // For 35 on with 2 and 38 off, map 4 returns 1616, while the general chain returns 1617 on
        // other maps.
        if (Global.GetFieldParam().FldMap == 4)//ヨハンの研究所
        {
            //FLAG35ON2　f　38
            if (ChapterStub.isFlagON(35) && ChapterStub.isFlagOFF(2) && ChapterStub.isFlagOFF(38))
                return 1616;
        }


        //FLAGOF33
        if (ChapterStub.isFlagOFF(33))
            return 1614;

        //FLAG34ONFFF35
        if (ChapterStub.isFlagON(33) && ChapterStub.isFlagOFF(35))
            return 1615;

        //FLAG35ON2f38
        if (ChapterStub.isFlagON(35) && ChapterStub.isFlagOFF(2) && ChapterStub.isFlagOFF(38))
            return 1617;

        //FLAG35　ON  2f  38on　39ON　n39
        if (ChapterStub.isFlagON(35) && ChapterStub.isFlagOFF(2) && ChapterStub.isFlagON(38) && ChapterStub.isFlagOFF(39))
            return 1618;

        //FLAG35　ON　2ON　39f
        if (ChapterStub.isFlagON(35) && ChapterStub.isFlagON(2) && ChapterStub.isFlagOFF(39))
            return 1618;

        //FLAG39ON41OFF
        if (ChapterStub.isFlagON(39) && ChapterStub.isFlagOFF(41))
            return 1619;

        //FLAG41ON42OFF
        if (ChapterStub.isFlagON(41) && ChapterStub.isFlagOFF(42))
            return 1620;

        // Two general tests return 1618: 35 on, 2 off, 38 on and 39 off, or 35 on, 2 on and 39
        // off.
        return -1;//カスタムプロパティで分析出来ない時とフラグ条件達さない時に
    }
    /// <summary>
    /// Chapter R7. Maps 24 and 25 each have one test, then general tests on flags 33, 32 and 48.
    /// </summary>
    public static int chapterR7partnerTalk()
    {

        // Any state with flag 2 on returns 1637 on map 24.
        if (Global.GetFieldParam().FldMap == 24)//ヨハンの研究
        {
            //FLAG2ON
            if (ChapterStub.isFlagON(2))
                return 1637;
        }
        // Flag 48 on returns 1638 on map 25. That check comes before the general flag 33 tests.
        if (Global.GetFieldParam().FldMap == 25)//ヨハンの研究
        {
            //FLAG48ON
            if (ChapterStub.isFlagON(48))
                return 1638;
        }

        //FLAGOF33
        if (ChapterStub.isFlagOFF(33))
            return 1634;

        //FLAG33ON　FLAG32　ON
        if (ChapterStub.isFlagON(33) && ChapterStub.isFlagON(32))
            return 1635;//脳だけ残す良心的処理なんじゃない？

        // Flag 48 on returns 1639 only off map 25, and only when isFlagOFF(33) is false and flags
        // 33 and 32 are not both on.
        if (ChapterStub.isFlagON(48))
            return 1639;

        // Reached when flag 33 is on, 32 and 48 are not both on with it, and no map test held.
        return -1;//カスタムプロパティで分析出来ない時とフラグ条件達さない時に
    }
    /// <summary>
    /// Chapter B1. The same condition gives a different id on maps 17 and 18, and one general test
    /// follows.
    /// </summary>
    public static int chapterB1partnerTalk()
    {

        if (Global.GetFieldParam().FldMap == 17)//エイリス20F
        {
            //FLAGON35FF38
            if (ChapterStub.isFlagON(35) && ChapterStub.isFlagOFF(38))
                return 1654;
        }
        // For 35 on with 38 off, map 17 returns 1654 and map 18 returns 1655. Other maps skip that
        // state and only react once flag 38 is on.
        if (Global.GetFieldParam().FldMap == 18)//エイリス26F
        {
            //FLAGON35FF38
            if (ChapterStub.isFlagON(35) && ChapterStub.isFlagOFF(38))
                return 1655;
        }

        //FLAGON38
        if (ChapterStub.isFlagON(38))
            return 1656;

        // Reached when flag 38 is not on and neither map block matched.
        return -1;//カスタムプロパティで分析出来ない時とフラグ条件達さない時に
    }
    /// <summary>
    /// Chapter B2. Blocks for maps 1, 19 and 23 run first, then a general chain stepping through
    /// flags 37, 38, 39 and 3.
    /// </summary>
    public static int chapterB2partnerTalk()
    {

        if (Global.GetFieldParam().FldMap == 1)//ヨハン研究所
        {
            //FLAGON34FF38
            if (ChapterStub.isFlagON(34) && ChapterStub.isFlagOFF(37))
                return 1660;
        }
        // Maps 1 and 19 both return 1660 for 34 on with 37 off.
        if (Global.GetFieldParam().FldMap == 19)//ヨハン研究所
        {
            //FLAGON34FF38
            if (ChapterStub.isFlagON(34) && ChapterStub.isFlagOFF(37))
                return 1660;
        }
        // Map 23 returns 1664 for 40 on with 3 off. The general chain's final test, 39 on with 3
        // off, returns 1663.
        if (Global.GetFieldParam().FldMap == 23)//ヨハン研究所
        {
            //FLAGON 4　OFF3
            if (ChapterStub.isFlagON(40) && ChapterStub.isFlagOFF(3))
                return 1664;
        }

        //FLAG37OFF
        if (ChapterStub.isFlagOFF(37))
            return 1659;

        //FLAG37ON　n　38OFF
        if (ChapterStub.isFlagON(37) && ChapterStub.isFlagOFF(38))
            return 1661;

        //FLAG　38　ON　39　OFF
        if (ChapterStub.isFlagON(38) && ChapterStub.isFlagOFF(39))
            return 1662;

        //FLAGON 4　OFF3
        if (ChapterStub.isFlagON(39) && ChapterStub.isFlagOFF(3))
            return 1663;

        // Reached when isFlagOFF(37) is false and no later general or map test held.
        return -1;//カスタムプロパティで分析出来ない時とフラグ条件達さない時に
    }
    /// <summary>
    /// Chapter B3. Blocks for maps 0, 2, 4 and 5 run first, then a general chain stepping through
    /// flags 32, 3, 36, 39 and 40.
    /// </summary>
    public static int chapterB3partnerTalk()
    {

        // Map 0 returns 1679 for flag 32 off, and 1682 for the 3-on/36-off state, for which the
        // general chain would return 1681.
        if (Global.GetFieldParam().FldMap == 0)//カスタム艦橋
        {
            //FLAGOFF32
            if (ChapterStub.isFlagOFF(32))
                return 1679;

            //FLAGON3 u　36　OFF 　おっきした？^エイリス製鉄所に・・・
            if (ChapterStub.isFlagON(3) && ChapterStub.isFlagOFF(36))
                return 1682;

        }
        if (Global.GetFieldParam().FldMap == 2)//ヨハン研究所2
        {
            //FLAG36　٠ON　FLAGON3　٠FLAGOFF39
            if (ChapterStub.isFlagON(36) && ChapterStub.isFlagOFF(39))
                return 1683;
        }
        // Maps 2 and 4 both return 1683 for 36 on with 39 off, and the general chain returns 1684
        // for that state elsewhere.
        if (Global.GetFieldParam().FldMap == 4)//ヨハン研究所2
        {
            //FLAG36　٠ON　FLAGON3　٠FLAGOFF39
            if (ChapterStub.isFlagON(36) && ChapterStub.isFlagOFF(39))
                return 1683;
        }

        // Map 5 returns 1686 for 39 on with 40 off. Any state with 40 on returns 1687 on this map.
        if (Global.GetFieldParam().FldMap == 5)//ヨハン研究所3
        {
            //FLAG　39　ON　40OFF
            if (ChapterStub.isFlagON(39) && ChapterStub.isFlagOFF(40))
                return 1686;

            //フラグ40ONならマーカーから出る   この先も気をつけてね
            if (ChapterStub.isFlagON(40))
                return 1687;
        }
        //FLAG32OFN3
        if (ChapterStub.isFlagON(32) && ChapterStub.isFlagOFF(3))
            return 1680;

        //フラグ3 u　36　OFF 
        if (ChapterStub.isFlagON(3) && ChapterStub.isFlagOFF(36))
            return 1681;

        //FLAG36　٠ON　FLAGON3　٠FLAGOFF39
        if (ChapterStub.isFlagON(36) && ChapterStub.isFlagOFF(39))
            return 1684;

        //FLAG　39　ON　40OFF
        if (ChapterStub.isFlagON(39) && ChapterStub.isFlagOFF(40))
            return 1685;

        // Off map 0, a state with flag 32 off matches no general test, because the general chain
        // starts from 32 on, so it ends here.
        return -1;//カスタムプロパティで分析出来ない時とフラグ条件達さない時に
    }
    /// <summary>
    /// Chapter B4. Maps 15 and 14 share the 6/7 and 7/8 steps, which return 629 and 638. Map 15
    /// also has a 4/5 step, which returns 616. There are no general tests.
    /// </summary>
    public static int chapterB4partnerTalk()
    {

        if (Global.GetFieldParam().FldMap == 15)//エイリス02F
        {
            //FLAGON4OFF5
            if (ChapterStub.isFlagON(4) && ChapterStub.isFlagOFF(5))
                return 616;

            //FLAGON6OFF7
            if (ChapterStub.isFlagON(6) && ChapterStub.isFlagOFF(7))
                return 629;//フウウゥ――……

            //FLAG7ON　OFF8　監視の厳しさ、あれは
            if (ChapterStub.isFlagON(7) && ChapterStub.isFlagOFF(8))
                return 638;//センカクに直接侵入か・・・
        }
        // Map 14 omits the 4/5 step, so that state returns -1 here.
        if (Global.GetFieldParam().FldMap == 14)//エイリスラボ
        {
            //FLAGON6OFF7
            if (ChapterStub.isFlagON(6) && ChapterStub.isFlagOFF(7))
                return 629;//フウウゥ――……

            //FLAG7ON　OFF8
            if (ChapterStub.isFlagON(7) && ChapterStub.isFlagOFF(8))
                return 638;//センカクに直接侵入か・・・
        }

        // Reached on any map other than 15 and 14, and on those maps when none of their steps
        // hold.
        return -1;//カスタムプロパティで分析出来ない時とフラグ条件達さない時に
    }
    /// <summary>
    /// Chapter B5. Blocks for maps 5, 7 and 9 run first, then a general chain stepping through
    /// flags 34, 37 and 4.
    /// </summary>
    public static int chapterB5partnerTalk()
    {

        if (Global.GetFieldParam().FldMap == 0)//エイリス艦橋
        {
        }

        // Map 5 steps from 32/33 to 33/34.
        if (Global.GetFieldParam().FldMap == 5)//ヨハン研究所
        {
            //FLAG 32ONOFF33
            if (ChapterStub.isFlagON(32) && ChapterStub.isFlagOFF(33))
                return 1720;

            //FLAG 33ONOFF34
            if (ChapterStub.isFlagON(33) && ChapterStub.isFlagOFF(34))
                return 1721;
        }
        // For 38 on with 4 off, map 7 returns 1725, while map 9 returns 1726 for the same state.
        if (Global.GetFieldParam().FldMap == 7)//ヨハン研究所
        {
            //FLAG 35ONOFF37
            if (ChapterStub.isFlagON(35) && ChapterStub.isFlagOFF(37))
                return 1723;//情報収集のためにセンカクの傍を通ることに・・・

            //FLAG 38 ON OFF4
            if (ChapterStub.isFlagON(38) && ChapterStub.isFlagOFF(4))
                return 1725;//ちょっと休憩・・・
        }
        // Map 9 continues to 4 on with 41 off, which returns 1727.
        if (Global.GetFieldParam().FldMap == 9)//ヨハン研究所
        {
            //FLAG 38 ON OFF4
            if (ChapterStub.isFlagON(38) && ChapterStub.isFlagOFF(4))
                return 1726;//ちょっと休憩・・・

            //FLAG 4 ON OFF41
            if (ChapterStub.isFlagON(4) && ChapterStub.isFlagOFF(41))
                return 1727;//ちょっと休憩・・・
        }


        //$FLAGOFF34
        if (ChapterStub.isFlagOFF(34))
            return 1719;

        //FLAG 34ONOFF37
        if (ChapterStub.isFlagON(34) && ChapterStub.isFlagOFF(37))
            return 1722;

        //FLAG 37 ON OFF4
        if (ChapterStub.isFlagON(37) && ChapterStub.isFlagOFF(4))
            return 1724;//よーし健康優良児ー！

        // Reached when isFlagOFF(34) is false, neither the 34/37 nor the 37/4 step holds, and no
        // map test held.
        return -1;//カスタムプロパティで分析出来ない時とフラグ条件達さない時に
    }
    /// <summary>
    /// Chapter B6. Blocks for maps 16, 14 and 12 run first, then two general tests on flags 3 and
    /// 37.
    /// </summary>
    public static int chapterB6partnerTalk()
    {

        if (Global.GetFieldParam().FldMap == 16)//アリソン研究所
        {
            //$FLAG33ON3OFF
            if (ChapterStub.isFlagON(33) && ChapterStub.isFlagOFF(3))
                return 1740;

        }
        // Maps 16 and 14 both return 1740 for 33 on with 3 off.
        if (Global.GetFieldParam().FldMap == 14)//エイリスラボ
        {
            //$FLAG33ON3OFF
            if (ChapterStub.isFlagON(33) && ChapterStub.isFlagOFF(3))
                return 1740;
        }
        // For 3 on with 37 off, map 12 returns 1742, and the general chain returns 1741 on other
        // maps.
        if (Global.GetFieldParam().FldMap == 12)//エイリス03F
        {
            //FLAG 3 ON　OFF37
            if (ChapterStub.isFlagON(3) && ChapterStub.isFlagOFF(37))
                return 1742;
        }

        //FLAGOFF3
        if (ChapterStub.isFlagOFF(3))
            return 1739;

        //FLAG 3ONOFF37
        if (ChapterStub.isFlagON(3) && ChapterStub.isFlagOFF(37))
            return 1741;


        // Reached when isFlagOFF(3) is false and the 3/37 step does not hold.
        return -1;//カスタムプロパティで分析出来ない時とフラグ条件達さない時に
    }
    /// <summary>
    /// Chapter B7. Map 41 has two tests, then a general chain of six steps: 33, 33→3, 3→37, 37→38,
    /// 38→5 and 5→6.
    /// </summary>
    public static int chapterB7partnerTalk()
    {

        // Map 41 returns 1765 for 41 on with 6 off, then 1766 for 42 on with 43 off.
        if (Global.GetFieldParam().FldMap == 41)//アリソン研究所
        {
            //$　FLAG 41 ON　OFF6
            if (ChapterStub.isFlagON(41) && ChapterStub.isFlagOFF(6))
                return 1765;

            //FLAG42 ON OFF 43
            if (ChapterStub.isFlagON(42) && ChapterStub.isFlagOFF(43))
                return 1766;
        }

        //FLAGOFF33
        if (ChapterStub.isFlagOFF(33))
            return 1759;

        //FLAG 33ONOFF3
        if (ChapterStub.isFlagON(33) && ChapterStub.isFlagOFF(3))
            return 1760;

        //FLAG 3ONOFF37
        if (ChapterStub.isFlagON(3) && ChapterStub.isFlagOFF(37))
            return 1761;

        //FLAG 37 ON38OFF
        if (ChapterStub.isFlagON(37) && ChapterStub.isFlagOFF(38))
            return 1762;

        //FLAG38ON5OFF
        if (ChapterStub.isFlagON(38) && ChapterStub.isFlagOFF(5))
            return 1763;

        //FLAG5ON 6OFF オフォフォ
        if (ChapterStub.isFlagON(5) && ChapterStub.isFlagOFF(6))
            return 1764;

        // Reached when every general step fails and map 41's tests, if the current map is 41, also
        // found nothing.
        return -1;//カスタムプロパティで分析出来ない時とフラグ条件達さない時に
    }
    /// <summary>
    /// Chapter B8 has a single test and no general chain.
    /// </summary>
    public static int chapterB8partnerTalk()
    {

        // Any state with flag 127 on returns 1779 on map 43.
        if (Global.GetFieldParam().FldMap == 43)//最終へリ
        {
            //F127
            if (ChapterStub.isFlagON(127))
                return 1779;
        }

        // Every map other than 43, and map 43 when isFlagON(127) is false, returns -1.
        return -1;//カスタムプロパティで分析出来ない時とフラグ条件達さない時に
    }

}
