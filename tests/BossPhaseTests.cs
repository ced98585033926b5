using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

// Boss battles started as the game starts them, fought by the player's touch shot (badge 0 in the
// first slot) and the partner, with the player's HP kept up, to their end.
[Collection("Engine")]
public class BossPhaseTests
{
	// The player's deck and partner, as the chapter gives them; the engine's dice, which the bosses
	// also roll, are seeded like the monsters' so that a run is the same every time, and no boss's
	// death effect is running, as in a program just started (a battle an earlier test left in one
	// keeps its static flag up).
	internal static void Deck( PlayerParam.ePartnerType inPartner )
	{
		UnityEngine.Random.seed = 0;
		typeof( mm.BossDeadEffect ).GetField( "isActiveBossDeadEffect", BindingFlags.NonPublic | BindingFlags.Static ).SetValue( null, false );
		PlayerParam.GetPlayerParam.Neku.Partner = inPartner;
		BadgeSet.GetBadgeSet( BadgeSet.eBadgeSet.GLOBAL ).SetBadgeArray[0] = new PlayerParam.SetBadgeInfo( 0, 1, PlayerParam.eBadgeSlotType.Main );
	}

	// Runs the battle until it leaves the Battle scene, at most inFrames frames. Every 20 frames of the
	// main state a tap goes to the last living enemy that can be hit (with inTapAll, any enemy not
	// ignored: a tap brings a partner such as Shiki even where no shot reaches) and stands on the
	// screen (away from the pause button in its corner); with inHold, when there is none, every 90
	// frames a touch is held for half a second (a partner such as Beat comes at a held touch), on the
	// upper field on its first living enemy, else ahead of the player. inFrame runs each frame.
	internal static void Fight( int inFrames, bool inHold, bool inTapAll, Action<BattleManager> inFrame )
	{
		int wait = 0;
		for( int i = 0; i < inFrames && Application.loadedLevelName == "Battle"; i++ ) {
			BattleManager manager = BattleManager.GetBattleManager;
			manager.Player.MaxHP = manager.Player.HP = 10000;
			if( inFrame != null ) inFrame( manager );
			Vector2 target = Vector2.zero;
			foreach( BattleMonster m in manager.EnemyList.ToArray() ) {
				Vector2 at = m.DrawPosition - new Vector2( 0f, m.Height / 2f );
				Vector3 touch = BattleCamera.GetBattleCamera.GetTouchCamera().WorldToScreenPoint( CalcCamera.ScreenToGlobal( at ) );
				if( m.HP > 0 && m.CollisionInfo != null && ( inTapAll || !m.CollisionInfo.IsSleep ) && !m.IsFlag( BattleObject.eFlag.IGNORE )
					&& touch.x > 80f && touch.x < 880f && touch.y > 80f && touch.y < 560f ) target = at;
			}
			bool main = manager.DebugStateString == "Main" && !manager.IsPreparation;
			if( --wait <= 0 && target != Vector2.zero && main ) {
				BattleTests.Tap( target );
				wait = 20;
			}
			else if( inHold && i % 90 == 0 && main ) {
				Vector2 at = manager.Player.ScreenPosition + new Vector2( 150f, -40f );
				foreach( BattleMonster m in manager.EnemyList.ToArray() ) {
					if( BattleMonster.CurrentWorldID == BattleMonster.WORLD_ID.RG && m.HP > 0 && !m.IsFlag( BattleObject.eFlag.IGNORE ) ) {
						at = m.ScreenPosition;
						break;
					}
				}
				Vector2[] hold = new Vector2[30];
				string[] phase = new string[30];
				for( int k = 0; k < 30; k++ ) {
					hold[k] = at;
					phase[k] = k == 0 ? "Began" : k == 29 ? "Ended" : "Stationary";
				}
				EnemyTests.Touch( hold, phase );
				i += 29;
			}
			else {
				Host.Run( 1, new Dictionary<int, List<string[]>>() );
			}
		}
	}

	internal static BattleManager.eEndResult EndResult( BattleManager inManager )
	{
		return (BattleManager.eEndResult)typeof( BattleManager ).GetProperty( "EndResult", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance ).GetValue( inManager );
	}

	// B7_SPB_03 from its movie: the fifth boss's first phase (BOS_05_00), then its second
	// (BOS_05_01). In each, the head's energy ball carries the player up to the upper field, where
	// the upper part (BOSS05RG) surfaces and is shot; the second phase's death is a win, and the
	// game goes on to its movie.
	[Fact]
	public void CobraBattleFightsBothPhasesToAWin()
	{
		BattleTests.FromTheTitle( () => {
			Deck( PlayerParam.ePartnerType.Beat );
			Global.GetFieldParam().FlashMovie = 45;
			Utility.ChangeLoadLevel( "Movie" );
			EnemyTests.RunUntil( () => Application.loadedLevelName == "Battle", 600 );
			BattleManager battle = BattleManager.GetBattleManager;
			// The phases in which the boss was hurt on the upper field.
			List<mm.EMonsterSet> upper = new List<mm.EMonsterSet>();
			int hp = 0;
			Fight( 12000, false, false, manager => {
				BattleParam param = BattleParam.GetBattleParam;
				if( BattleMonster.CurrentWorldID == BattleMonster.WORLD_ID.RG && param.BossNowHP < hp && !upper.Contains( param.CurrentEnemySetID ) ) {
					upper.Add( param.CurrentEnemySetID );
				}
				hp = param.BossNowHP;
			} );
			Assert.Equal( new List<mm.EMonsterSet> { mm.EMonsterSet.BOS_05_00, mm.EMonsterSet.BOS_05_01 }, upper );
			Assert.Equal( BattleManager.eEndResult.Win, EndResult( battle ) );
			Assert.Equal( "BattleResult", Application.loadedLevelName );
			// The result screen's OK, then the event the movie set, leads to the next movie (46).
			for( int i = 0; i < 300 && Application.loadedLevelName != "Movie"; i++ ) {
				Host.Run( 30, new Dictionary<int, List<string[]>>() );
				if( Application.loadedLevelName == "BattleResult" ) BadgeTests.Drag( new Vector2( 862f, 560f ), new Vector2( 862f, 560f ), 1 );
			}
			Assert.Equal( "Movie", Application.loadedLevelName );
		} );
	}

	// B2_SPB_03 (BOS_00_01) with Beat: on the dark lower field a held touch brings Beat, who flies up
	// to the upper field and strikes the bats there (never the boss left below, which that field
	// ignores); once the bats on the lights are gone he comes down, the lit boss is shot, and the
	// cycle goes on until the boss's death wins the battle.
	[Fact]
	public void BatBossWithBeatIsWonThroughTheUpperField()
	{
		BattleTests.FromTheTitle( () => {
			Deck( PlayerParam.ePartnerType.Beat );
			EventManager.Seq_Fld_SetToBattle( BattleParam.eBattleID.B2_SPB_03 );
			Utility.ChangeLoadLevel( "Battle" );
			Host.Run( 2, new Dictionary<int, List<string[]>>() );
			BattleManager battle = BattleManager.GetBattleManager;
			int downs = 0;
			bool upper = false;
			Fight( 120000, true, false, manager => {
				bool now = BattleMonster.CurrentWorldID == BattleMonster.WORLD_ID.RG;
				downs += upper && !now ? 1 : 0;
				upper = now;
			} );
			Assert.True( downs > 1 );
			Assert.Equal( BattleManager.eEndResult.Win, EndResult( battle ) );
			Assert.Equal( "BattleResult", Application.loadedLevelName );
		} );
	}

	// E3_SPB_02 (BOS_00) with Shiki: on the dark lower field no shot reaches the boss, but a tap on
	// it brings Shiki, and her doll's finish carries her up to the upper field; there she strikes the
	// bats on the lights and comes down to the lit boss, and the cycle goes on until the boss's death
	// wins the battle.
	[Fact]
	public void BatBossWithShikiIsWonThroughTheUpperField()
	{
		BattleTests.FromTheTitle( () => {
			Deck( PlayerParam.ePartnerType.Shiki );
			EventManager.Seq_Fld_SetToBattle( BattleParam.eBattleID.E3_SPB_02 );
			Utility.ChangeLoadLevel( "Battle" );
			Host.Run( 2, new Dictionary<int, List<string[]>>() );
			BattleManager battle = BattleManager.GetBattleManager;
			int ups = 0;
			bool upper = false;
			Fight( 20000, false, true, manager => {
				bool now = BattleMonster.CurrentWorldID == BattleMonster.WORLD_ID.RG;
				ups += !upper && now ? 1 : 0;
				upper = now;
			} );
			Assert.True( ups > 1 );
			Assert.Equal( BattleManager.eEndResult.Win, EndResult( battle ) );
			Assert.Equal( "BattleResult", Application.loadedLevelName );
		} );
	}

	// E7_SPB_02 (BOS_01) with Shiki: the bus the crow boss will later lift stands idle from the start,
	// its idle shadow sprite shown and its physics shadow hidden until it falls. Shiki's special,
	// started from the badge with the gauge full, hides the bus; once it ends, the bus, still idle,
	// is back with the same two shadows.
	[Fact]
	public void IdleBusHasItsIdleShadowBackAfterASpecial()
	{
		BattleTests.FromTheTitle( () => {
			Deck( PlayerParam.ePartnerType.Shiki );
			ParameterUtility.ItemGet( 714, ParameterUtility.eItemGetFlag.Default );
			EventManager.Seq_Fld_SetToBattle( BattleParam.eBattleID.E7_SPB_02 );
			Utility.ChangeLoadLevel( "Battle" );
			Host.Run( 2, new Dictionary<int, List<string[]>>() );
			BattleManager manager = BattleManager.GetBattleManager;
			Assert.True( EnemyTests.RunUntil( () => manager.DebugStateString == "Main" && !manager.IsPreparation, 900 ) );
			elledex.BOSS01 boss = (elledex.BOSS01)( (BattleMonster)manager.EnemyList[0] ).Monster;
			BOSS01BusObject bus = (BOSS01BusObject)MenuTests.Get( boss, "_busObj" );
			AnimSprite idle = (AnimSprite)MenuTests.Get( bus, "IdleShadowSprite" );
			Assert.True( idle.IsShow() );
			Assert.False( bus.Shadow.ShadowSprite.IsShow() );

			manager.Param.SyncValue = 1000;
			Host.Run( 1, new Dictionary<int, List<string[]>>() );
			Vector2 badge = (Vector2)MenuTests.Get( manager.SpecialBadgeButton, "BasePosition" );
			CardGameTests.Tap( UICamera.GetUICamera().GetCamera().WorldToScreenPoint( CalcCamera.ScreenToGlobal( badge ) ) );
			Assert.Equal( "SpecialDirect", manager.DebugStateString );
			Assert.True( EnemyTests.RunUntil( () => !idle.IsShow(), 60 ) );
			Assert.True( EnemyTests.RunUntil( () => manager.DebugStateString != "SpecialDirect", 60 * 120 ) );
			Host.Run( 2, new Dictionary<int, List<string[]>>() );

			Assert.False( bus.IsFlag( BattleObject.eFlag.CATCH ) );
			Assert.True( idle.IsShow() );
			Assert.False( bus.Shadow.ShadowSprite.IsShow() );
		} );
	}
}
