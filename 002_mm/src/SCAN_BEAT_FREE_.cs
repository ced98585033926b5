/*
 * Stores a fixed set of short texts, each a title followed by a multi-line body, in a Japanese
 * array and an English array whose positions match one for one. GetMessage returns one string by
 * its raw position, choosing the array from the integer value of Global.LanguageType on every
 * call. Entry k in the arrays' trailing numbering occupies positions 2k (title) and 2k+1 (body),
 * so reading a whole entry takes two consecutive calls. A nested enum numbers MAN_ and WOMAN_
 * identifiers from 0 to 137 and closes with MAX. Its first 69 members carry the same numbers and
 * Japanese titles as the 69 array entries. Everything is static and set once by field
 * initializers, and nothing in the class changes it afterwards.
 */
using UnityEngine;

/// <summary>
/// Used only as a static holder. The arrays and GetMessage are reached through the type name, and
/// from outside the nested enum is written SCAN_BEAT_FREE_.SCAN_BEAT_FREE_L.
/// </summary>
public class SCAN_BEAT_FREE_
{
    /// <summary>
    /// Does nothing. Every data member and the lookup are static, so an instance holds no state and
    /// is never needed to call GetMessage.
    /// </summary>
    public SCAN_BEAT_FREE_()
    {
    }

    /// <summary>
    /// A flat array, not an array of pairs. Each logical entry adds two strings, title first and
    /// body second. The trailing number k on each line marks the entry whose title is at index 2k
    /// and whose body is at 2k+1. With entries 0 to 68 the array holds 138 strings, and the highest
    /// valid index is 137. Bodies contain \n escapes, so the returned string carries real newline
    /// characters where the text breaks. The //MAN_xxx_yy line above each entry gives the name of
    /// the SCAN_BEAT_FREE_L member with the same number. readonly only stops the field from being
    /// pointed at another array; it does not stop elements from being assigned.
    /// </summary>
    public static readonly string[] _JP_ = new string[] {
	//MAN_001_01	ゆかた
	"ゆかた" , "やっぱり女の子はゆかただよね…\nでも、男のゆかたもイキだな\nよしっ！　今年の夏はゆかたですごすぞ！" ,		//		0
	//MAN_001_02	宴会部長
	"宴会部長" , "宴会部長の俺としたことが\n必殺技の鼻メガネを忘れちまった！\nあれなしでどんだけ宴会を盛り上げられるか\n己の限界に挑戦だ…" ,		//		1
	//MAN_002_01	ライバル
	"ライバル" , "マーブル戦隊スラッシュマンの\n本当の主人公って\nライバルキャラの『ブラック』だよな\nいつの時代も熱くてまっすぐなキャラより\n陰があるほうがウケがいいよな" ,		//		2
	//MAN_002_02	きぐるみ
	"きぐるみ" , "お店のイベントやりたいけど\nなんか派手なことないかな…\nきぐるみとか欲しいな…\n黒いネコとかの…" ,		//		3
	//MAN_003_01	名人
	"名人" , "マブスラには\n伝説の名人がいるらしい…\n赤い眼鏡をかけてるって話だけど…\nそんな人、ほんとにいるのか！？" ,		//		4
	//MAN_003_02	小顔
	"小顔" , "はぁ～小顔になりてぇな\n毎日、顔にラップして\n風呂に入ったら\nやせるよ！\nグッドアイディア！！" ,		//		5
	//MAN_004_01	３兄弟
	"３兄弟" , "岩田３兄弟って\n全員変わり者だよな…\n親からして変わり者だからな…\nこれはもう遺伝だね" ,		//		6
	//MAN_004_02	手料理
	"手料理" , "俺の彼女って\n料理が得意なんだよね～\nでもなんで全部マヨネーズ味なんだろ…\nせめてケチャップ味も作ってほしい…" ,		//		7
	//MAN_005_01	メイド
	"メイド" , "さっき、ピンクのメイドを見かけたぞ…\nあれって、どこのメイドだろう…\n渋急の先の高級住宅エリアに\n向かってったケド…\nアレが本当のメイドだったのか！？" ,		//		8
	//MAN_005_02	お歳暮
	"お歳暮" , "忙しくって、もらったお歳暮を\n１年以上も放置しちゃった\nあの中身、いったいなんなんだろう…\n生ものだったりしないよね…\n開けるのコワ…" ,		//		9
	//MAN_006_01	いやされたい
	"いやされたい" , "最近ストレスがすごい…\nいやされたいな…\nでももう、人と会うのもいやだな…\nそうだ、部屋を植物で埋めつくそう！\nいい『はちうえ』とか売ってないかな…" ,		//		10
	//MAN_006_02	クリスマス！
	"クリスマス！" , "次のクリスマスは初めて彼女と一緒だぁ！\n彼女にはもちろん女用のサンタ服を\n着てもらいたいなぁ…\nさっそく、リサーチしよっと！" ,		//		11
	//MAN_007_01	安物
	"安物" , "フッフッフッ\n俺の今日のコーディネイトはカンペキだ\nやっぱ俺ってオシャレの天才？\n誰もこの服の合計額が\n３０００円とは気づくまい" ,		//		12
	//MAN_007_02	漫画…
	"漫画…" , "ヒマだし漫喫でも行くか\nでも、菊地んちなら\nタダで漫画読みたおせるな…\nあっ、でも今バイト中か…\nアパート前で待ち伏せしよう" ,		//		13
	//MAN_008_01	見損なった…
	"見損なった…" , "そんな…先輩がＣＡＴと知り合いって話\n嘘だったなんて…\nもう誰も信じられない…\n仕方ない…俺が絵で有名になって\n自力でＣＡＴに近づくしかない！" ,		//		14
	//MAN_008_02	募金
	"募金" , "ここにいる人たちが全員\n１００円ずつ募金したら\nいったいどれだけの困っている人を\n助けられるだろう…" ,		//		15
	//MAN_009_01	落し物
	"落し物" , "じいさん、店に忘れ物して\n取りに戻ってるから\n待ち合わせにおくれるのか…\nそれにしてもなんでまた\n『いれば』なんて忘れるかな…" ,		//		16
	//MAN_009_02	帰れない
	"帰れない" , "おっかしーなー\nライダーグローブどこいったんだ\nあれがないと\n怖くてバイク乗れないよ…\nあれは交通安全のお守りみたいなもんだからな" ,		//		17
	//MAN_010_01	プロレス
	"プロレス" , "はっ！　俺としたことが\n覆面レスラーの命\nスーパーマスクを忘れてしまった！\n今日の試合どうしよう…\nそうだ！　レプリカ見つけよう！！" ,		//		18
	//MAN_010_02	自転車
	"自転車" , "渋谷を『じてんしゃ』で移動してるヤツって\nうらやまし～よな～\nこのあたりに住んでるってことだもんな\n俺も、折りたたみ自転車もちあるいて\n渋谷区民のフリするかな～" ,		//		19
	//MAN_011_01	宝物
	"宝物" , "ないっ！　どこにもないっ！\n俺、あれがないと\n寒い冬をこせないよ\nたとえ強盗に間違われたって\nあやしいマスクがないと冬は耐えられない！" ,		//		20
	//MAN_011_02	フェア
	"フェア" , "今日の昼飯は何にするか…\n…そういえば、牛丼フェア始まってたな\nちょっと奮発して大盛り卵つきにでもするか\nいや、やっぱり健康のためにサラダだ！" ,		//		21
	//MAN_012_01	幸せ
	"幸せ" , "やっと、安住のバイトを見つけたぞ…\nここなら、ずっと続けられそうだな\nやっぱ効果テキメンだな\n『死神さん』のお告げは！" ,		//		22
	//MAN_012_02	よろい
	"よろい" , "ちぇ…たったこれっぽっちか\n見る目のない鑑定士だな…\nあのよろいは中世から\n伝わる本物なのに…\nあれがあればどんな攻撃も防げるのに…" ,		//		23
	//MAN_013_01	フリペ戦争３
	"フリペ戦争３" , "フリペ戦争がついに終結だ！！\nもちろん、和解！\nなんてことはなく、ライヴハウスで\n客入れてトークで決着をつけるらしい\n行かなきゃ！" ,		//		24
	//MAN_013_02	背伸び
	"背伸び" , "一寸法師に出てくるうちでのこづちが\n渋谷のどこかにあるらしい…\nまぁ、どうせ都市伝説だろうけど\nもしあれば、今度こそ俺もモテる！" ,		//		25
	//MAN_014_01	俺も飛んだ！
	"俺も飛んだ！" , "ＫＹＯさんのマネして\n俺もスケボーで\n空を飛んでみた\nでも…失敗してケガしちゃった\n名誉の負傷さ…" ,		//		26
	//MAN_014_02	エサ
	"エサ" , "金魚にエサやってないな…\nそれ以前にオレも３日間\n何も食ってねぇなぁ…\n金もねぇなぁ…\nあっ…金魚を…って、ダメダメ！" ,		//		27
	//MAN_015_01	真相解明
	"真相解明" , "この人歩くの遅いべ…おのぼりさんか…？\nこの渋谷じゃ速く歩かないと迷惑だべ\nはっ！　今ようやくわかったべ！！\n俺が初めて渋谷に来たとき、田舎者って\nバレたのは歩くスピードのせいか！！" ,		//		28
	//MAN_015_02	真実
	"真実" , "噂ってだいたいウソだと思ってたけど\nほんとのこともあるんだな…\nムリ目だとおもってた、あの子と\nこれからデートだもんな\nモルコ前の電話のおかげだな！" ,		//		29
	//MAN_016_01	デート
	"デート" , "今日はフミコ先生とデートだ\nフミコ先生はグルメだから\n高級な店にしか一緒に来てくれないけど\n全財産おろしてるから\nへっちゃらさ！" ,		//		30
	//MAN_016_02	流行
	"流行" , "先日捕まえた容疑者は別人だった…\nこうしてずっと張り込んでいると\n渋谷の移り変わりの速さがよくわかる\nきっとホシはもう\nこの写真とは違う姿になってるだろう…" ,		//		31
	//MAN_017_01	いい人
	"いい人" , "渋谷で迷ってる子を助けたら\n漢方の店のじいさんの孫だった\nおかげで漢方を買えるようになった\nじいさんは漢方を愛するが故に\n客を選んでたんだな…" ,		//		32
	//MAN_017_02	騎士のたて
	"騎士のたて" , "まじかよっ！\nさっきの店にあった騎士のたてって\n中世から伝わる本物なのかよ！？\n買ったらいくらぐらいするんだろ…\nまぁ、あんなものいらないけどね" ,		//		33
	//MAN_018_01	オークション
	"オークション" , "渋谷ゲームショウで見かけた\nかわいいユニフォームが\nオークションに出てた！\nやっぱ探せば売ってるんだ！\n私も絶対手に入れてやるー！" ,		//		34
	//MAN_018_02	別世界
	"別世界" , "私、最近おかしい！\n人が見えてないものが見えてるみたい\n最初はびっくりしたけど\n今ならわかる…\n見えているものがすべてじゃないんだ" ,		//		35
	//MAN_019_01	７７７…
	"７７７…" , "…こないだのことは\n夢だったのかしら…\n７７７を尾行していたのに\n目を離したスキに消えた…\n隠れようがない場所だったのに…" ,		//		36
	//MAN_019_02	記念
	"記念" , "また、ファッション誌の\nスナップ撮られちゃった\n今日で記念すべき１００回目だ！\nみんなに配るために雑誌３０冊買い占めよ～" ,		//		37
	//MAN_020_01	運命
	"運命" , "困った私を助けてくれたステキなあのお方\nおじいちゃまの知り合いだったなんて！\nおじいちゃまが気に入ってるなら\nきっといい人に違いないわ\nこれは間違いなく運命ね！" ,		//		38
	//MAN_020_02	忘れた！
	"忘れた！" , "アッ！今日から王子の\nコンサートツアーが始まるんだった！\nチケットの予約わすれちゃったよ…\n妄想するしかない！" ,		//		39
	//MAN_021_01	わかってるよ
	"わかってるよ" , "ちょっと！　あんた！！\n私の考えをのぞいてるでしょ！？\n全部お見通しよ\n私をあやつろうったって\nそうはいかないわよ！！" ,		//		40
	//MAN_021_02	ＣＡＴデコ
	"ＣＡＴデコ" , "ＣＡＴデザイン携帯を\n手に入れてもデコったら意味ない…\nでもＣＡＴがデコまで\nデザインしてくれれば\nきっと！！" ,		//		41
	//MAN_022_01	いつの間に
	"いつの間に" , "あれ？\nここってどこだっけ？\nうっそ～ん\n目印の店がなくなってて\n迷っちゃったよ" ,		//		42
	//MAN_022_02	つもり
	"つもり" , "はぁ～疲れたぁ～\nもお帰ろうかな～\nでも、部屋が汚くて\n帰りたくないんだよね～\n掃除したつもりで漫喫行こ～" ,		//		43
	//MAN_023_01	夢
	"夢" , "寝不足で美容室行くと\n必ず寝ちゃうのよね…\nでも担当のイケメン美容師さんと\n夢の中で会話が成立してる！\nミラクル！！" ,		//		44
	//MAN_023_02	更新！
	"更新！" , "あっ王子のブログが更新された\nなになに…今日のお昼はラーメン\nって、またラーメン！？\n王子、体調は大丈夫なのかしら！？" ,		//		45
	//MAN_024_01	王子成長
	"王子成長" , "王子、ブログに\nヴォイストレーニングやめたって\n書いてある\nよっぽど、自分に自信があるのね\n下手さ加減にもガマンの限界はあるのに" ,		//		46
	//MAN_024_02	塩忘れた！
	"塩忘れた！" , "はぁ～　小腹がすいた\nポテトフライでも食べるか…\nあっ！ポテトにかける自前の塩忘れた！\nたまたま味噌持ってたから\nこれでいっか！" ,		//		47
	//MAN_025_01	幸福の伝道
	"幸福の伝道" , "１００人の目標値は\n達成できなくても\nそれに近い数字は出してた！\nまずはここまでがんばれたことに\n満足しなくっちゃ！" ,		//		48
	//MAN_025_02	原因
	"原因" , "キャットストリートの\nカフェの店長が\nときどき消えるらしい\nでもそれって\n単にさぼってるだけなんじゃ…" ,		//		49
	//MAN_026_01	シンガー？？
	"シンガー？？" , "やっぱりノド痛い…\nやっぱ、カラオケ行き過ぎかな？\n確かに、なんで歌手でもないのに\nこんなに歌ってるんだ…自分？" ,		//		50
	//MAN_026_02	首の後ろが
	"首の後ろが" , "またチクチクする～\nやっぱり霊気感じるわ～\nこう毎日違和感があると\n目に見えない世界があるのを\n受け入れざるをえないわね" ,		//		51
	//MAN_027_01	罪な女
	"罪な女" , "『これ以上かわいくならないで』って\n彼氏に言われたからぁ\nふたりで太っちゃった\nでも、これでますます\n私たちハッピーカップル" ,		//		52
	//MAN_027_02	スカウト…
	"スカウト…" , "スカウトされても\nお金って払うんだ…\nでも、きっといいレッスンを\nしてくれるのよね！\nがんばろっと" ,		//		53
	//MAN_028_01	感謝
	"感謝" , "感謝しながら拭き掃除すると\n幸運になるらしい\nよーっし\n家に着いたら\n家中拭きまくるぞ" ,		//		54
	//MAN_028_02	締め切り
	"締め切り" , "マンガの締め切りは過ぎた…\nでも、誰からも連絡が来ない…\nもしかして…\n仕事切られた？\nいやいや、そんなはずない！" ,		//		55
	//MAN_029_01	限定品
	"限定品" , "あのゲームたった１週間で\n１００万本突破だって\nすげー\n勢いってこういうこと\n言うんだわ…" ,		//		56
	//MAN_029_02	思い出した！
	"思い出した！" , "はっ！先週から\nやり忘れた感じがしてると思ったら…\nＣＤ返さなきゃ！\n延滞発生してるから\n半額キャンペーンの意味ない！" ,		//		57
	//MAN_030_01	計算違い
	"計算違い" , "香水は成功したのに\nみんなが遠ざかってく…\nどうして…\nそんなにキツイのかな…" ,		//		58
	//MAN_030_02	いいニオイ？
	"いいニオイ？" , "…なんだろうこのニオイ\n魅力的でありながら\n非常に危険な予感がする\n近づいたらやけどする\nそんな感じのニオイね" ,		//		59
	//MAN_031_01	帽子
	"帽子" , "こんなに探して\n気に入った帽子がないなんて…\nもしかして、いい帽子が\nないんじゃなくて\n帽子が似合わないだけ！？" ,		//		60
	//MAN_031_02	おや…
	"おや…" , "なんでだろ…\n片思いのときは好きだったのに\nあいつと両思いになったとたん\nさめた…" ,		//		61
	//MAN_032_01	切れた…
	"切れた…" , "あ…\nミサンガ切れた\nこれで、願いがかなうかな\n３年もつけてたもんね…\nしぶとかったよ" ,		//		62
	//MAN_032_02	合コン
	"合コン" , "ひとりドタキャンされた～\nどうしよ…頭数そろえなきゃ…\nミカは…彼氏いるけど\nべつに呼んでもいいよね\n新しい出会いがあるかもしれないし～" ,		//		63
	//MAN_033_01	がせねた
	"がせねた" , "ＣＡＴは２０人でもないし\n同じ顔でもないらしい\n\nま、普通に考えればおかしいよね…" ,		//		64
	//MAN_033_02	誰でもいいや
	"誰でもいいや" , "今日はトキオとデートだっけか？\nアツシだっけか？" ,		//		65
	//MAN_034_01	別の道
	"別の道" , "ユミの舞台見てて思ったんだけど\nユミは女優よりも\nお笑いの方がむいてるんじゃないだろうか…\nって、本人に言っていいものだろうか…\n悩むー" ,		//		66
	//MAN_034_02	危機！？
	"危機！？" , "渋急ヘッズ３人組のバンド\nヴォーカル以外脱退だって！？\nつか、それってもうバンドですらない！\n原因はヴォーカル岩田の\nワンマンぶりかしら…" ,		//		67
	//WOMAN_001_01	でもいい！
	"でもいい！" , "仮にＣＡＴが本当のネコだったとして\n私は大のネコ好きだからして\nそれはそれでかなり幸せなことだわ\nうん！　やっぱり私はＣＡＴと\n結婚しよう！！"		//		68
    };

    /// <summary>
    /// The English counterpart of _JP_, laid out position for position. GetMessage passes the same
    /// index to whichever array it picks. An entry added, removed or reordered here must therefore
    /// change _JP_ in exactly the same way, or one index returns unrelated texts in the two
    /// languages. Example: index 2 is "Organizer" here and "宴会部長" in _JP_, both the title of entry
    /// 1, and index 3 holds that entry's body in each. The final entry, 68, has no trailing comma
    /// and fills indices 136 and 137.
    /// </summary>
    public static readonly string[] _EN_ = new string[] {
	//MAN_001_01	ゆかた
	"Yukata" , "Girls in yukata robes are really hot, yup yup...\nBut guys look pretty slick in 'em, too.\n\nThat's it...\nI'm spending my whole summer in one!" ,		//		0
	//MAN_001_02	宴会部長
	"Organizer" , "Stupid me!\nI gotta make tonight's party a smash,\nbut I forgot my secret weapon:\nnose glasses!\n\nArg... Pulling this off will be a trial." ,		//		1
	//MAN_002_01	ライバル
	"Rival" , "The real star of \"Slammurai\" has got to be\nthe rival character, the Black Slammurai.\n\nSome things never change.\nPeople are more drawn to the dark and\nmysterious guy than the straight shooter." ,		//		2
	//MAN_002_02	きぐるみ
	"Costume" , "I need something really out there to\ndraw people to the event at my shop...\nToo bad I don't have one of those big\nmascot uniforms.\n\nLike...maybe a cute black kitty!" ,		//		3
	//MAN_003_01	名人
	"Wizard" , "I wonder if this \"Wizard of Slam\"\ncharacter is for real...\nHow can anybody be that good at Tin Pin?\n\nI'll have to keep an eye out for the\nsignature red glasses." ,		//		4
	//MAN_003_02	小顔
	"Small face" , "I wish I had a smaller face.\nWait, what if I wrapped it every day\nbefore I got in the tub?\nI bet that'd shrink it down!\nAh, I'm a genius!" ,		//		5
	//MAN_004_01	３兄弟
	"Triple threat" , "The Iwata brothers are freaks,\nall three of them.\n\nOf course, their folks are pretty weird too...\nGuess it's genetic." ,		//		6
	//MAN_004_02	手料理
	"Home cooking" , "My girl is a domestic goddess.\nBut why's all her food gotta taste like\nmayonnaise? At least use some ketchup\nfor a change of pace..." ,		//		7
	//MAN_005_01	メイド
	"Maid" , "Some maid in pink just passed by here...\nWonder what cafe she works at.\nHmm, but she was headed for the upscale\nneighborhood...\n\nWait...are there REAL maids!?" ,		//		8
	//MAN_005_02	お歳暮
	"Gift" , "I've been so busy, I never got around to\nopening that New Year's gift I got last year...\nWonder what's inside.\nHope it wasn't something perishable...\n\nUrg, now I'm scared to open it." ,		//		9
	//MAN_006_01	いやされたい
	"Healing" , "Been so stressed lately,\nI really need some comfort...\nbut I'm sick of people.\n\nI know--I'll fill my room with potted plants!\nWonder where they sell the best ones..." ,		//		10
	//MAN_006_02	クリスマス！
	"Christmas!" , "This Christmas'll be the first one\nwith my girlfriend!\nI need to get her to slip into a Mrs. Claus\noutfit...and maybe let me sit on her lap\nand tell her what I want... Oh, hell yeah!\nThis calls for research!" ,		//		11
	//MAN_007_01	安物
	"Cheap" , "Heh heh heh... This outfit is perfect.\nVerily, I am a fashion genius!\nNo one will ever notice the whole thing\nonly set me back 3,000 yen." ,		//		12
	//MAN_007_02	漫画…
	"Comics" , "Bored... Maybe I'll hit the manga cafe.\nBut, if I go to Kikuchi's house instead,\nI can read for free!\n\nOh, he's still at work. Hmm...\nI'll just have to jump him afterwards then!" ,		//		13
	//MAN_008_01	見損なった…
	"Let down" , "Aw, man...\nThat guy from class doesn't know CAT.\nWhat a liar. Who am I supposed to trust?\n\nOh, well. I'll just have to become a famous artist\nso I can rub noses with CAT myself." ,		//		14
	//MAN_008_02	募金
	"Donations" , "If everyone here donated just\n100 yen each, think of all the good things\nwe could do for the world..." ,		//		15
	//MAN_009_01	落し物
	"Careless" , "Guess Gramps will be late since he has to\ngo back to the store...\n\nSeriously, how do you forget your teeth?" ,		//		16
	//MAN_009_02	帰れない
	"Stuck here" , "What...the...hell?\nWhere'd they go?\n\nI'm too scared to get on a motorcycle\nwithout my lucky biker gloves!" ,		//		17
	//MAN_010_01	プロレス
	"Wrestling" , "Oh, crap! Did I leave it at home?\nBut I'm Supermask!\nI can't be a masked wrestler without the mask!\nWhat about my match today?\n\nI know--I'll run out and get a knockoff!" ,		//		18
	//MAN_010_02	自転車
	"Ninja" , "Shibuya's so crowded.\nI wish I could throw on some ninja garb\nand just leap from rooftop to rooftop.\n\nAw, but I already wore mine on\nTuesday..." ,		//		19
	//MAN_011_01	宝物
	"Bar code" , "I'm doomed... Baldness is in my genes!\nI need a solution...but those ⊺r code\"\ncomb-overs look lame.\n\nI know! I'll wear a samurai helm around!\nNo one will pay attention to my hairline then!" ,		//		20
	//MAN_011_02	フェア
	"Not fair" , "Hmm, lunch, lunch...\nOh, what about that beefbowl fair that\njust started? I could splurge and order\nextra rice and an egg...\n\nNah, gotta think healthy... Salad again." ,		//		21
	//MAN_012_01	幸せ
	"Happiness" , "Ahh, I finally found a good job.\nI could do it forever!\nReaper Creeper's answers are dead-on\nevery time.\n\nHeh, ⋞ad\" on. I should jot that down." ,		//		22
	//MAN_012_02	よろい
	"Armor" , "Bah, that Ȯxpert\" had no clue what\nhe was talking about. I know a suit of\nsamurai armor when I see it.\nWell made, too--I bet you could take a\nlot of punishment with that on." ,		//		23
	//MAN_013_01	フリペ戦争３
	"War of flyers" , "Those record store guys decided to settle\ntheir stupid rivalry, but not with a truce--\nohh, no, they're gonna hit the stage, get a\nwhole bunch of guests and TALK it out.\n\nWhere do I get tickets?" ,		//		24
	//MAN_013_02	背伸び
	"Growth spurt" , "I heard inch-high Issun's magic mallet\nis hidden somewhere in Shibuya...\n\nSure, it's probably a myth, but if I had that...\nMan! I could wish myself tall and get all the\nchicks!" ,		//		25
	//MAN_014_01	俺も飛んだ！
	"I got air!" , "So, I tried doing some ollies like Kyo.\nExcept I messed up, and messed MYSELF up\npretty bad. But it was a worthy sacrifice!\n\nBesides, I only need one to have kids." ,		//		26
	//MAN_014_02	エサ
	"Pet food" , "I haven't fed the goldfish in a while...\nor myself, for the past three days.\nDamn, I am so broke.\nBut goldfish could make a very tasty m--\nNo, no, arrrgh!" ,		//		27
	//MAN_015_01	真相解明
	"Revelation" , "That feller sure does take his time walkin'.\nWhat a hick, hyuck hyuck...\nYou gotta walk fast here in Shibberya!\nAhh! Golly, I think I just figgered it out!\nPeople only pegged me as a rustic 'cause\nI walked too durn slow!" ,		//		28
	//MAN_015_02	真実
	"Real deal" , "I never put much stock in urban legends,\nbut I guess some really are true.\nI asked her out from that phone by Molco,\nand sure enough, I got me a date!" ,		//		29
	//MAN_016_01	デート
	"Date" , "Today's my date with Dr. Fumiko!\nShe's a real foodie, so I've got to take her\nto a top-class restaurant.\n\nUrg, this is gonna break the bank..." ,		//		30
	//MAN_016_02	流行
	"Changes" , "I bagged the wrong guy the other day...\nThree weeks on this stakeout, and now\nI realize:\nShibuya's look changes so quick, the suspect\nwon't look anything like my photo now.\nDammit..." ,		//		31
	//MAN_017_01	いい人
	"Samaritan" , "What are the odds? I helped that girl\nfind her grandfather's place, and it turned\nout to be the herbal medicine shop!\nNow I can finally shop there.\nGuess the old guy was just screening his\ncustomers because he cares..." ,		//		32
	//MAN_017_02	騎士のたて
	"Any fans?" , "Man, I am so butt-ugly!\nI wish I had a folding fan or something\nto hide behind...\n\nThis is Japan, how hard could it be\nto find one?" ,		//		33
	//MAN_018_01	オークション
	"Auction" , "That adorable uniform I saw at the\nShibuya Game Show is up for auction!\n\nI knew I could get one if I looked\nhard enough! I am so going to bid on it." ,		//		34
	//MAN_018_02	別世界
	"Other worlds" , "First I started seeing things.\nThen those voices in my head...\nI thought I was going nuts.\nBut maybe...\nMaybe there's more to life than\nwhat the eyes can see." ,		//		35
	//MAN_019_01	７７７…
	"777..." , "No way, I must be imagining things...\nI was stalk--er, following 777,\nbut the moment I took my eyes off him,\nhe vanished!\n\nI swear, there was no place for him to hide..." ,		//		36
	//MAN_019_02	記念
	"Celebrating" , "This is the hundredth time I got snapped\nfor a fashion mag. Go me!\nI bought all thirty copies I could find to\npass out to my friends!" ,		//		37
	//MAN_020_01	運命
	"Destiny" , "I can't believe that gentleman who helped\nme knew Grandfather!\n\nIf Grandfather likes him, he must truly be\na wonderful man. Could this be fate?" ,		//		38
	//MAN_020_02	忘れた！
	"Stupid!" , "Today's the first day of the Prince's\nconcert tour, and I forgot to order tickets!\n\n--SNAP--\n\nAhh, there goes my grip on reality." ,		//		39
	//MAN_021_01	わかってるよ
	"I'm onto you" , "Hey! You there!\nPeeping at my thoughts, huh?\nI know you are!\nWell, if you think you can mind-control me\nor something, you're sorely mistaken!" ,		//		40
	//MAN_021_02	ＣＡＴデコ
	"100% CAT" , "If I go with a cell phone designed by CAT,\nthere's no point in me sticking decorations\non it...\n\nBut if CAT designed it pre-decorated?\nPerfect!" ,		//		41
	//MAN_022_01	いつの間に
	"Just like that" , "Huh? Where the heck am I?\n\nNo waaay! How am I supposed to\nfind my way around if even the\nlandmark stores keep changing?" ,		//		42
	//MAN_022_02	つもり
	"Mentality" , "Whew, I'm beat. I want to go home--\nbut nah, my room's a mess.\n\nBetter I hit a manga cafe and READ about\ncleaning than waste a real mop!" ,		//		43
	//MAN_023_01	夢
	"Dreams" , "If I go to the beauty salon now,\nI'll fall asleep for sure.\n\nBut then again...at least in my dreams\nthat hunky stylist actually talks to me!\nWin!" ,		//		44
	//MAN_023_02	更新！
	"New post!" , "Ooh, the Prince posted on his blog!\nLet's see...\n\"Today I had ramen for lunch.\"\nHuh? Ramen again?\nThat can't possibly be healthy..." ,		//		45
	//MAN_024_01	王子成長
	"Royal growth" , "The Prince wrote in his blog that he quit\nvoice lessons.\nGuess he's gained more confidence...\nor come to grips with his suckiness." ,		//		46
	//MAN_024_02	塩忘れた！
	"My salt!" , "Hmm, I could use a snack.\nGood thing I picked up those fries.\n\n...Oh, no! I left my can of salt at home!\nGood thing I have some miso paste\non me. Better than nothing!" ,		//		47
	//MAN_025_01	幸福の伝道
	"Missionary" , "I missed my 100-person goal,\nbut I got close!\n\nI'll satisfy myself with that for now." ,		//		48
	//MAN_025_02	原因
	"Reason" , "They say the guy who runs the cafe\non Cat Street vanishes now and then...\n\nVanishes? Sounds like laziness to me." ,		//		49
	//MAN_026_01	シンガー？？
	"Diva" , "Ugh, my throat is trashed.\nIt's gotta be the karaoke overload.\n\nWhy do I sing so much when I'm not even\na singer? Think, girl, think!" ,		//		50
	//MAN_026_02	首の後ろが
	"I'm getting..." , "Goosebumps again!\nThis bad energy is creeping me out!\nIt's been like this day after day...\n\nI had no idea we were so close to the\nhellmouth." ,		//		51
	//MAN_027_01	罪な女
	"Bad girl" , "My honeybear said,\nȭon't get any thinner,\" so, like,\nboth of us got fat.\n\nBut that's OK.\nNow there's more of us to love!" ,		//		52
	//MAN_027_02	スカウト…
	"Scouted..." , "Once you're scouted by an agency,\nyou have to pay them, like, all the time...\nBut...they're teaching me a lot, right?\nI gotta stick with this!" ,		//		53
	//MAN_028_01	感謝
	"Thankful" , "They say that going over the things\nyou're thankful for while mopping the floor\nbrings good luck. OK, look out, world!\nSoon as I get home, I'm scrubbing the place\nfrom top to bottom!" ,		//		54
	//MAN_028_02	締め切り
	"Deadline" , "The deadline for my manga's come and gone,\nbut no one's tried to contact me at all...\nI wasn't...fired, was I?\n\nNah, that's impossible, right?" ,		//		55
	//MAN_029_01	限定品
	"Box set" , "Incredible...\nThe game sold over a million copies in\njust one week.\nNow that's what I call momentum." ,		//		56
	//MAN_029_02	思い出した！
	"Oh yeah!" , "Now I remember! Crap...\nI have to return those CDs I rented!\n\nWhat's the point of a half-price sale if\nI pay three times as much in late fees!?" ,		//		57
	//MAN_030_01	計算違い
	"Too much?" , "I thought my new perfume\nturned out perfect, but people are\ngiving me a wide berth...\n\nGeez, is it that powerful?" ,		//		58
	//MAN_030_02	いいニオイ？
	"Smells...good?" , "What is up with that scent?\nAppealing, but DANGEROUS. Like...\n\"Get any closer and you will get burned.\"\nIt's very...interesting?" ,		//		59
	//MAN_031_01	帽子
	"Hat" , "I've been searching like crazy, but I can't\nfind a hat I like.\n\nMaybe the problem's not the hat.\n\nMaybe it's my head..." ,		//		60
	//MAN_031_02	おや…
	"Weird..." , "What happened?\nI was crazy about the guy when it was\njust a crush, but as soon as we\nstarted going out...nothing." ,		//		61
	//MAN_032_01	切れた…
	"Bracelet" , "Oh! My misanga broke.\nMy wish had better come true now.\nThree years...\nI should've wished the damn thing would\nbreak sooner." ,		//		62
	//MAN_032_02	合コン
	"Singles party" , "Oh no, someone cancelled last minute!\nNow what? I need an even head count... \nMaybe Mika?\nShe's got a man...but hey, you can never\nhave enough of those, right?" ,		//		63
	//MAN_033_01	がせねた
	"Misled" , "Turns out CAT isn't twenty people,\nand definitely not twenty folks with the\nsame face.\n\nGuess I should've figured as much.\nDurff!" ,		//		64
	//MAN_033_02	誰でもいいや
	"Whoever" , "Was today's date with Tokio?\nOr Atsushi?" ,		//		65
	//MAN_034_01	別の道
	"True calling" , "Watching Yumi's stage show\nconvinced me she'd make a better\ncomedian than actress.\n\nHrm...\nWonder if I should tell her that." ,		//		66
	//MAN_034_02	危機！？
	"Crisis?" , "I can't believe the Shibu-Q trio broke up!\nEverybody but Iwata quit!\nYou can't have a band with just vocals...\n\nIt's probably his fault, though, for hogging\nthe spotlight..." ,		//		67
	//WOMAN_001_01	でもいい！
	"Fine with me" , "So what if CAT's really a cat?\nCats are cute. I like cats.\nWe could have a beautiful life together.\nWhy let a little fur stop me from marrying\nthe man of my dreams?"		//		68
    };

    /// <summary>
    /// 言語変換
    /// </summary>
    public static string GetMessage(int num)
    {

        // The comparison is made on the integer value of LanguageType. Only 0 selects Japanese,
        // and every other value, whatever it is, falls through to _EN_. num is a position in the
        // flat array, not an entry number: to show entry k, a caller asks for 2k and then 2k+1.
        // There is no range check, so a num below 0 or above 137 throws IndexOutOfRangeException
        // at the array access. The language is read again on each call, so changing it affects the
        // very next lookup with nothing cached to reset.
        if ((int)Global.LanguageType == 0)
        {
            // Returns the stored element unchanged. For example, num 4 gives "ライバル", the title of
            // entry 2, and num 5 gives that entry's body.
            return _JP_[num];
        }
        else
        {
            // Uses the same index into the English table. num 4 here gives "Rival", the English
            // title of the same entry 2.
            return _EN_[num];
        }

    }

    /// <summary>
    /// Members have no explicit values, so each takes its declaration position counting from 0, and
    /// the trailing comments repeat that number. The values follow the entry numbering of the
    /// arrays, not the flat string positions GetMessage expects. Passing MAN_002_01 (value 2)
    /// straight to GetMessage yields index 2, which is "宴会部長", the title of entry 1. Entry 2's
    /// title is at 2 × 2 = 4. The ": int" fixes the underlying type, so casting a member to int
    /// gives exactly these numbers.
    /// </summary>
    public enum SCAN_BEAT_FREE_L : int
    {
	/// <summary>
	/// Value 0. The entry with this number has its title at index 0 and its body at index 1 in both
	/// arrays.
	/// </summary>
	MAN_001_01,	//ゆかた	0
	MAN_001_02,	//宴会部長	1
	/// <summary>
	/// The numbering follows a pattern: within group n, MAN_nnn_01 is 2(n-1) and MAN_nnn_02 is one
	/// more. Here n is 2, giving 2 and then 3 on the next line.
	/// </summary>
	MAN_002_01,	//ライバル	2
	MAN_002_02,	//きぐるみ	3
	MAN_003_01,	//名人	4
	MAN_003_02,	//小顔	5
	MAN_004_01,	//３兄弟	6
	MAN_004_02,	//手料理	7
	MAN_005_01,	//メイド	8
	MAN_005_02,	//お歳暮	9
	MAN_006_01,	//いやされたい	10
	MAN_006_02,	//クリスマス！	11
	MAN_007_01,	//安物	12
	MAN_007_02,	//漫画…	13
	MAN_008_01,	//見損なった…	14
	MAN_008_02,	//募金	15
	MAN_009_01,	//落し物	16
	MAN_009_02,	//帰れない	17
	MAN_010_01,	//プロレス	18
	/// <summary>
	/// Value 19. Its entry sits at indices 38 and 39, the first two strings after the halfway point
	/// of the 69 entries.
	/// </summary>
	MAN_010_02,	//自転車	19
	MAN_011_01,	//宝物	20
	MAN_011_02,	//フェア	21
	MAN_012_01,	//幸せ	22
	MAN_012_02,	//よろい	23
	MAN_013_01,	//フリペ戦争３	24
	MAN_013_02,	//背伸び	25
	MAN_014_01,	//俺も飛んだ！	26
	MAN_014_02,	//エサ	27
	MAN_015_01,	//真相解明	28
	MAN_015_02,	//真実	29
	MAN_016_01,	//デート	30
	MAN_016_02,	//流行	31
	MAN_017_01,	//いい人	32
	MAN_017_02,	//騎士のたて	33
	/// <summary>
	/// Value 34. Traced into the arrays, its entry's title is at 68 (オークション / "Auction") and its
	/// body at 69.
	/// </summary>
	MAN_018_01,	//オークション	34
	MAN_018_02,	//別世界	35
	MAN_019_01,	//７７７…	36
	MAN_019_02,	//記念	37
	MAN_020_01,	//運命	38
	MAN_020_02,	//忘れた！	39
	MAN_021_01,	//わかってるよ	40
	MAN_021_02,	//ＣＡＴデコ	41
	MAN_022_01,	//いつの間に	42
	MAN_022_02,	//つもり	43
	MAN_023_01,	//夢	44
	MAN_023_02,	//更新！	45
	MAN_024_01,	//王子成長	46
	MAN_024_02,	//塩忘れた！	47
	MAN_025_01,	//幸福の伝道	48
	MAN_025_02,	//原因	49
	MAN_026_01,	//シンガー？？	50
	MAN_026_02,	//首の後ろが	51
	MAN_027_01,	//罪な女	52
	MAN_027_02,	//スカウト…	53
	MAN_028_01,	//感謝	54
	MAN_028_02,	//締め切り	55
	MAN_029_01,	//限定品	56
	MAN_029_02,	//思い出した！	57
	MAN_030_01,	//計算違い	58
	MAN_030_02,	//いいニオイ？	59
	MAN_031_01,	//帽子	60
	MAN_031_02,	//おや…	61
	MAN_032_01,	//切れた…	62
	MAN_032_02,	//合コン	63
	MAN_033_01,	//がせねた	64
	MAN_033_02,	//誰でもいいや	65
	MAN_034_01,	//別の道	66
	/// <summary>
	/// The last MAN_ member, value 67, from the rule 2(34-1)+1. Its entry occupies indices 134 and
	/// 135.
	/// </summary>
	MAN_034_02,	//危機！？	67

	/// <summary>
	/// Value 68, the only WOMAN_ member with a title in its comment. Its entry is the last in both
	/// arrays and fills indices 136 and 137. WOMAN_ members continue the count rather than
	/// restarting: WOMAN_nnn_01 is 68 + 2(n-1).
	/// </summary>
	WOMAN_001_01,	//でもいい！	68
	/// <summary>
	/// From here through WOMAN_035_02 (values 69 to 137), the comments carry a number but no title,
	/// and neither array has an entry with those numbers. As entry numbers they would map to
	/// indices from 138 upward, past the end of both arrays. The same values used directly as
	/// GetMessage indices fall inside the arrays but select other entries' strings, for example 69
	/// gives the body of entry 34.
	/// </summary>
	WOMAN_001_02,	//	69
	WOMAN_002_01,	//	70
	WOMAN_002_02,	//	71
	WOMAN_003_01,	//	72
	WOMAN_003_02,	//	73
	WOMAN_004_01,	//	74
	WOMAN_004_02,	//	75
	WOMAN_005_01,	//	76
	WOMAN_005_02,	//	77
	WOMAN_006_01,	//	78
	WOMAN_006_02,	//	79
	WOMAN_007_01,	//	80
	WOMAN_007_02,	//	81
	WOMAN_008_01,	//	82
	WOMAN_008_02,	//	83
	WOMAN_009_01,	//	84
	WOMAN_009_02,	//	85
	WOMAN_010_01,	//	86
	WOMAN_010_02,	//	87
	WOMAN_011_01,	//	88
	WOMAN_011_02,	//	89
	WOMAN_012_01,	//	90
	WOMAN_012_02,	//	91
	WOMAN_013_01,	//	92
	WOMAN_013_02,	//	93
	WOMAN_014_01,	//	94
	WOMAN_014_02,	//	95
	WOMAN_015_01,	//	96
	WOMAN_015_02,	//	97
	WOMAN_016_01,	//	98
	WOMAN_016_02,	//	99
	WOMAN_017_01,	//	100
	WOMAN_017_02,	//	101
	WOMAN_018_01,	//	102
	WOMAN_018_02,	//	103
	WOMAN_019_01,	//	104
	WOMAN_019_02,	//	105
	WOMAN_020_01,	//	106
	WOMAN_020_02,	//	107
	WOMAN_021_01,	//	108
	WOMAN_021_02,	//	109
	WOMAN_022_01,	//	110
	WOMAN_022_02,	//	111
	WOMAN_023_01,	//	112
	WOMAN_023_02,	//	113
	WOMAN_024_01,	//	114
	WOMAN_024_02,	//	115
	WOMAN_025_01,	//	116
	WOMAN_025_02,	//	117
	WOMAN_026_01,	//	118
	WOMAN_026_02,	//	119
	WOMAN_027_01,	//	120
	WOMAN_027_02,	//	121
	WOMAN_028_01,	//	122
	WOMAN_028_02,	//	123
	WOMAN_029_01,	//	124
	WOMAN_029_02,	//	125
	WOMAN_030_01,	//	126
	WOMAN_030_02,	//	127
	WOMAN_031_01,	//	128
	WOMAN_031_02,	//	129
	WOMAN_032_01,	//	130
	WOMAN_032_02,	//	131
	WOMAN_033_01,	//	132
	WOMAN_033_02,	//	133
	WOMAN_034_01,	//	134
	WOMAN_034_02,	//	135
	WOMAN_035_01,	//	136
	WOMAN_035_02,	//	137
	/// <summary>
	/// Takes the value 138, one past WOMAN_035_02, so it equals the count of members declared
	/// before it. That number also matches the string count of each array, even though the arrays
	/// hold only 69 title/body entries. Inserting a member anywhere above moves MAX and every
	/// member after the insertion point up by one.
	/// </summary>
	MAX
    }
}
