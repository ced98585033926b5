using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class CardGameTests : IDisposable
{
	const BindingFlags cAll = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

	readonly Action<string> mOldLog = Engine.Log;
	readonly string mOldResources = Engine.ResourcesFolder;
	readonly string mDataFolder = Path.Combine(Path.GetTempPath(), "card-tests-" + Guid.NewGuid().ToString("N"));

	public CardGameTests()
	{
		// The placeholder materials sit in Resources/ at the top of the tree.
		string dir = AppContext.BaseDirectory;
		while( dir != null && !Directory.Exists(Path.Combine(dir, "Resources", "Materials")) ) dir = Path.GetDirectoryName(dir);
		if( dir != null ) Engine.ResourcesFolder = Path.Combine(dir, "Resources");
	}

	public void Dispose()
	{
		Engine.Log = mOldLog;
		Engine.ResourcesFolder = mOldResources;
		if( Directory.Exists(mDataFolder) ) Directory.Delete(mDataFolder, true);
	}

	// The program from its start to the title.
	void StartTitle()
	{
		Engine.Log = line => { };
		Host.Start(Path.Combine(AppContext.BaseDirectory, "scenes.txt"), mDataFolder);
		Host.Run(30, new Dictionary<int, List<string[]>>());
	}

	// The listener the special battle hands to its card game: counts the hits the game reports.
	class Listener : SPCardGamelistener
	{
		public int Hits;
		public void GameStart() { }
		public void GameEnd() { }
		public void addHitCount(int hitcount) { Hits += hitcount; }
	}

	static object Get(object o, string name)
	{
		for( Type t = o.GetType(); t != null; t = t.BaseType ) {
			FieldInfo f = t.GetField(name, cAll);
			if( f != null ) return f.GetValue(o);
		}
		throw new MissingMemberException(o.GetType().Name, name);
	}

	static object Call(object o, string name, params object[] args)
	{
		for( Type t = o.GetType(); t != null; t = t.BaseType ) {
			foreach( MethodInfo m in t.GetMethods(cAll) ) {
				if( m.Name == name && m.GetParameters().Length == args.Length ) {
					try {
						return m.Invoke(o, args);
					}
					catch( TargetInvocationException e ) {
						throw e.InnerException;
					}
				}
			}
		}
		throw new MissingMethodException(o.GetType().Name, name);
	}

	// The Global scene, then the Battle scene's field and cameras the card games draw on and read
	// touches with. The camera's frame step waits on the BattleManager, so the camera is started by
	// hand and its draw rect worked out once, as the field does when it changes.
	void OpenBattleCamera()
	{
		Engine.Log = line => { };
		Engine.Reset();
		Engine.Scenes = Host.ReadScenes(Path.Combine(AppContext.BaseDirectory, "scenes.txt"));
		Engine.ResolveType = name => typeof(Boot).Assembly.GetType(name);
		Utility.ChangeLoadLevel("Global");
		Engine.Frame();
		// The battle's ability list, as the BattleManager makes it: no ability on.
		new BattleAbility();
		new GameObject("BattleField").AddComponent<BattleField>().EntryBattleFieldParam();
		new GameObject("TouchCamera").AddComponent<Camera>();
		GameObject go = new GameObject("BattleCamera");
		go.AddComponent<Camera>();
		BattleCamera camera = go.AddComponent<BattleCamera>();
		camera.enabled = false;
		Engine.Frame();
		Call(camera, "Start");
		camera.UpdateFieldRectFix();
		Engine.Frame();
	}

	// What the special battle does before it starts its card game.
	static Listener Ready(CardGame game)
	{
		Listener listener = new Listener();
		game.SynchroBarAndMultiplyMake();
		game.InitSynchroBarPerset();
		game.BarAndMultiSetup();
		game.addListener(listener);
		return listener;
	}

	// The badge game's round: in single play the player (slot 0) wins with the most points and
	// loses when a computer badge has more.
	[Fact]
	public void BadgeRoundIsWonByTheMostPoints()
	{
		// The params Global makes when it wakes.
		new MiscParam();
		MiscParam.GetMiscParam.IS_TUSIN = false;
		BeBadge_Scene_Game.SceneGameBuf scene = new BeBadge_Scene_Game.SceneGameBuf(2);

		MiscParam.GetMiscParam.OtosuGame_BP[0] = 12;
		MiscParam.GetMiscParam.OtosuGame_BP[1] = 5;
		Assert.Equal(TSK_Gameover.GAMEOVER_TYPE.TYPE_WIN, scene.CheckWin());

		MiscParam.GetMiscParam.OtosuGame_BP[0] = 5;
		MiscParam.GetMiscParam.OtosuGame_BP[1] = 12;
		Assert.Equal(TSK_Gameover.GAMEOVER_TYPE.TYPE_LOSE, scene.CheckWin());
	}

	// Joshua's cards are taken by number from 1 up: the next number scores, any other card or a
	// reversed one does not.
	[Fact]
	public void JoshuaCardsAreTakenInNumberOrder()
	{
		OpenBattleCamera();
		CardGameWithJoshua game = new CardGameWithJoshua();
		Listener listener = Ready(game);
		Call(game, "TurnInitialSetUp");

		JoshuaCard[] cards = (JoshuaCard[])Get(game, "mCurrentBattleCards");
		int first = Array.FindIndex(cards, c => c.CardNumber == 1 && !c.IsInverse);
		int wrong = Array.FindIndex(cards, c => c.CardNumber != 1 || c.IsInverse);
		Assert.True(first >= 0);
		Assert.True(wrong >= 0);

		Assert.False((bool)Call(game, "checkCorrect", wrong));
		Assert.Equal(1.0f, game.getMyMult().getVal, 3);
		Assert.Equal(1, (int)Get(game, "mGameNumber"));

		Assert.True((bool)Call(game, "checkCorrect", first));
		Assert.Equal(1.1f, game.getMyMult().getVal, 3);
		Assert.Equal(1, listener.Hits);
	}

	// Beat's touched card clears with the neighbours that carry its mark; a card whose neighbours
	// differ makes no combo.
	[Fact]
	public void BeatTouchedCardCombosWithSameMarkNeighbours()
	{
		OpenBattleCamera();
		CardGameWithBeat game = new CardGameWithBeat();
		Ready(game);
		game.FirstSetup();

		BeatCard[] cards = (BeatCard[])Get(game, "mEnemyCards");
		BeatCard.eMark[] marks = { BeatCard.eMark.SPADE, BeatCard.eMark.DIA };
		for( int i = 0; i < cards.Length; i++ ) {
			cards[i].setMark(marks[i % 2]);
		}
		cards[3].setMark(BeatCard.eMark.CLUB);
		cards[4].setMark(BeatCard.eMark.CLUB);

		Assert.False((bool)Call(game, "CheckEachSide", cards[8]));
		Assert.False(cards[7].IsNowEffectionState);
		Assert.False(cards[9].IsNowEffectionState);

		Assert.True((bool)Call(game, "CheckEachSide", cards[4]));
		Assert.Equal(BeatCard.eEnemyCardType.Commbo, cards[3].mEnemyCardType);
		Assert.True(cards[3].IsGoGabage);
		Assert.False(cards[5].IsNowEffectionState);
	}

	// Shiki's touched card scores when its mark is the question card's; a card of another mark
	// scores nothing and spoils the perfect. The turn clears once every match is found.
	[Fact]
	public void ShikiTouchedCardScoresWhenItMatchesTheQuestionMark()
	{
		OpenBattleCamera();
		CardGameWithShiki game = new CardGameWithShiki();
		Listener listener = Ready(game);
		game.FirstSetup();
		Call(game, "resetForNewTurn");

		SikiCard question = (SikiCard)Get(game, "mQuestionCard");
		SikiCard[] cards = (SikiCard[])Get(game, "mCurrentSideCards");
		SikiCard[] matches = Array.FindAll(cards, c => c.Mark == question.Mark);
		SikiCard wrong = Array.Find(cards, c => c.Mark != question.Mark);
		// The first turn: four cards of two marks, so two match.
		Assert.Equal(2, matches.Length);
		Assert.NotNull(wrong);

		TouchCard(game, wrong);
		Assert.Equal(SikiCard.eEffType.FAIL, wrong.NowEffType);
		Assert.Equal(1.0f, game.getMyMult().Val, 3);
		Assert.Equal(0, listener.Hits);

		TouchCard(game, matches[0]);
		Assert.Equal(SikiCard.eEffType.HIT, matches[0].NowEffType);
		Assert.Equal(1.12f, game.getMyMult().Val, 3);
		Assert.Equal(1, listener.Hits);

		TouchCard(game, matches[1]);
		Assert.Equal(1.24f, game.getMyMult().Val, 3);
		Assert.Equal(2, listener.Hits);
		Assert.Equal("Wait", ((StateFuncs)Get(game, "mStateFunc")).GetStateName());
		Assert.False((bool)Get(game, "isNoMiss"));
	}

	// A single badge round started from the story: the badges play it out, the round's points give
	// its result, and the result screen ranks the player by them.
	[Fact]
	public void BadgeRoundEndsInTheResultScreen()
	{
		StartTitle();
		MiscParam.GetMiscParam.OtosuGame_Single_RoundNum = 0;
		Global.GetFieldParam().ToMiniGame = true;
		Utility.ChangeLoadLevel("Bay");
		Host.Run(1, new Dictionary<int, List<string[]>>());
		Assert.Equal("Bay", Application.loadedLevelName);

		BeBadge_Scene_Game game = (BeBadge_Scene_Game)Get(BayBg.instance, "mGame");
		for( int i = 0; i < 60 * 180 && Application.loadedLevelName == "Bay"; i++ ) {
			Host.Run(1, new Dictionary<int, List<string[]>>());
		}
		Assert.Equal("UI_MbsRank", Application.loadedLevelName);
		Assert.Equal(game.mScene.CheckWin(), game.mScene.result);
		Host.Run(120, new Dictionary<int, List<string[]>>());

		bool won = game.mScene.result == TSK_Gameover.GAMEOVER_TYPE.TYPE_WIN;
		Type menu = typeof(UI_MiniGameResult).GetNestedType("OtosuMenuObj", cAll);
		ushort[] ranks = (ushort[])menu.GetProperty("result_ply2rank_tbl", cAll).GetValue(null);
		Assert.Equal(won, ranks[0] == 0);
	}

	// The touch-screen point the card games read back as a card's centre.
	internal static Vector3 CardPoint( SpecialBattleCard inCard )
	{
		Vector2 p = inCard.mCurrentPosition + SpecialBattleDraw.GetOffsetCenter();
		return Camera.main.WorldToScreenPoint(CalcCamera.ScreenToGlobal(p));
	}

	// A touch begun on a card, read by Shiki's game as the frame's touches.
	static void TouchCard( CardGameWithShiki inGame, SikiCard inCard )
	{
		Vector3 touch = CardPoint(inCard);
		Engine.Touch(touch.x, touch.y, TouchPhase.Began);
		Call(inGame, "SetCardResult");
		Engine.Frame();
	}

	// A tap (began, then ended on the next frame) at a touch-screen point.
	internal static void Tap( Vector3 inTouch )
	{
		string x = inTouch.x.ToString(System.Globalization.CultureInfo.InvariantCulture);
		string y = inTouch.y.ToString(System.Globalization.CultureInfo.InvariantCulture);
		Dictionary<int, List<string[]>> touches = new Dictionary<int, List<string[]>>();
		touches[0] = new List<string[]> { new string[] { "0", x, y, "Began" } };
		touches[1] = new List<string[]> { new string[] { "1", x, y, "Ended" } };
		Host.Run(2, touches);
	}

	// A battle from an encounter with the partner and the item that lets the partner's special be
	// used; once it is in its main state, a full gauge and a tap on the partner badge start the
	// special.
	BattleManager StartSpecial( PlayerParam.ePartnerType inPartner, int inItem )
	{
		StartTitle();
		PlayerParam.GetPlayerParam.Neku.Partner = inPartner;
		ParameterUtility.ItemGet(inItem, ParameterUtility.eItemGetFlag.Default);
		BattleParam.GetBattleParam.EnemySet[0] = mm.EMonsterSet.EBTL_S4_01;
		BattleParam.CreateGlobalToBattleParam(BattleParam.eBattleID.RandomEncount);
		Utility.ChangeLoadLevel("Battle");
		Host.Run(420, new Dictionary<int, List<string[]>>());

		BattleManager manager = BattleManager.GetBattleManager;
		Assert.Equal("Main", manager.DebugStateString);
		Assert.True(manager.Param.IsSpecialEnabel);
		manager.Param.SyncValue = 1000;
		Host.Run(1, new Dictionary<int, List<string[]>>());
		Vector2 badge = (Vector2)typeof(SpecialBadgeUI).GetProperty("BasePosition", cAll).GetValue(manager.SpecialBadgeButton);
		Tap(UICamera.GetUICamera().GetCamera().WorldToScreenPoint(CalcCamera.ScreenToGlobal(badge)));
		Assert.Equal("SpecialDirect", manager.DebugStateString);
		return manager;
	}

	// Joshua's special in a battle started from an encounter, as the player plays it: with his item
	// held and the synchro gauge full, a tap on the partner badge starts it; after the cut-in the
	// player touches each next card of the card game, each hit raising the multiplier, then the
	// effect runs, the enemy takes the special's damage raised by that multiplier, and the battle
	// goes back to its main state, where the monster's defeat wins it.
	[Fact]
	public void JoshuaSpecialPlaysItsCardGameAndHitsTheEnemy()
	{
		// Joshua's item lets his special be used.
		BattleManager manager = StartSpecial(PlayerParam.ePartnerType.Joshua, 722);
		BattleMonster monster = (BattleMonster)manager.EnemyList[0];
		int hp = monster.HP;

		object special = typeof(BattleManager).GetProperty("SpecialBattle", cAll).GetValue(manager);
		CardGameWithJoshua game = null;
		for( int frame = 0; frame < 60 * 120 && manager.DebugStateString == "SpecialDirect"; frame++ ) {
			if( ((StateFuncs)Get(special, "mStateFunc")).GetStateName() == "CardGame" ) {
				game = (CardGameWithJoshua)Get(special, "mCardGame");
				JoshuaCard[] cards = (JoshuaCard[])Get(game, "mCurrentBattleCards");
				if( ((StateFuncs)Get(game, "mStateFunc")).GetStateName() == "Select" && cards != null && frame % 10 == 0 ) {
					int number = (int)Get(game, "mGameNumber");
					JoshuaCard next = Array.Find(cards, c => c.CardNumber == number && !c.IsInverse && !c.IsCorrected);
					if( next != null ) {
						Tap(CardPoint(next));
						continue;
					}
				}
			}
			Host.Run(1, new Dictionary<int, List<string[]>>());
		}
		Assert.Equal("Main", manager.DebugStateString);
		Assert.NotNull(game);
		Assert.True(game.IsEnd());
		float mult = (float)Get(special, "SpecialDamegeMag");
		Assert.True(mult > 1.0f);
		// Joshua's level 1 special: the player's and Joshua's power, raised by the multiplier.
		BattleObject.AttackParam param = new BattleObject.AttackParam();
		param.Power = ParameterUtility.GetPartnerBattleBaseParam(PlayerParam.ePartnerType.Joshua, true) + manager.Player.BaseAttack;
		param.AttackUp = (int)(100f * mult);
		param.AttackDown = 100;
		MethodInfo calc = typeof(BattleDamage).GetMethod("CalcEnemyDamage", cAll);
		int damage = (int)calc.Invoke(null, new object[] { monster, DamageParam.GetDamageParam((DamageParam.eDamageID)39), param });
		// It is more than the monster has left: the special wins the battle.
		Assert.True(damage >= hp);
		Assert.Equal(0, monster.HP);
		Host.Run(60, new Dictionary<int, List<string[]>>());
		Assert.Equal(BattleManager.eEndResult.Win, typeof(BattleManager).GetProperty("EndResult", cAll).GetValue(manager));
	}

	// Shiki's and Beat's specials from an encounter, each partner's badge building its own psychic:
	// a tap on the badge with the gauge full starts it, and with no card touched the card game
	// times out, the effect hits the enemy and the battle goes back to its main state.
	[Theory]
	[InlineData(PlayerParam.ePartnerType.Shiki, 714)]
	[InlineData(PlayerParam.ePartnerType.Beat, 730)]
	public void PartnerSpecialHitsTheEnemyWithNoCardTouched( PlayerParam.ePartnerType inPartner, int inItem )
	{
		BattleManager manager = StartSpecial(inPartner, inItem);
		BattleMonster monster = (BattleMonster)manager.EnemyList[0];
		int hp = monster.HP;

		for( int frame = 0; frame < 60 * 120 && manager.DebugStateString == "SpecialDirect"; frame++ ) {
			Host.Run(1, new Dictionary<int, List<string[]>>());
		}
		Assert.Equal("Main", manager.DebugStateString);
		Assert.True(monster.HP < hp);
	}
}
