using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

// The partner specials' card games and effects, played from an encounter.
[Collection("Engine")]
public class CardRuleTests
{
	const BindingFlags cAll = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

	// Joshua's special played with each next card touched, so that its card game raises the
	// multiplier; then the effect-only special, started as the last boss's field starts it, with
	// Joshua at level 1 hits at the 1.0 multiplier, not at the earlier card game's.
	[Fact]
	public void EffectOnlySpecialAfterACardGameHitsWithoutItsMultiplier()
	{
		BattleTests.Encounter( () => {
			PlayerParam.GetPlayerParam.Neku.Partner = PlayerParam.ePartnerType.Joshua;
			ParameterUtility.ItemGet( 722, ParameterUtility.eItemGetFlag.Default );
		}, manager => {
			BattleMonster monster = (BattleMonster)manager.EnemyList[0];
			monster.MaxHP = 100000;
			monster.HP = monster.MaxHP;
			manager.Param.SyncValue = 1000;
			Host.Run( 1, new Dictionary<int, List<string[]>>() );
			Vector2 badge = (Vector2)MenuTests.Get( manager.SpecialBadgeButton, "BasePosition" );
			CardGameTests.Tap( UICamera.GetUICamera().GetCamera().WorldToScreenPoint( CalcCamera.ScreenToGlobal( badge ) ) );
			Assert.Equal( "SpecialDirect", manager.DebugStateString );

			object special = MenuTests.Get( manager, "SpecialBattle" );
			for( int frame = 0; frame < 60 * 120 && manager.DebugStateString == "SpecialDirect"; frame++ ) {
				if( ( (StateFuncs)MenuTests.Get( special, "mStateFunc" ) ).GetStateName() == "CardGame" ) {
					object game = MenuTests.Get( special, "mCardGame" );
					JoshuaCard[] cards = (JoshuaCard[])MenuTests.Get( game, "mCurrentBattleCards" );
					if( ( (StateFuncs)MenuTests.Get( game, "mStateFunc" ) ).GetStateName() == "Select" && cards != null && frame % 10 == 0 ) {
						int number = (int)MenuTests.Get( game, "mGameNumber" );
						JoshuaCard next = Array.Find( cards, c => c.CardNumber == number && !c.IsInverse && !c.IsCorrected );
						if( next != null ) {
							CardGameTests.Tap( CardGameTests.CardPoint( next ) );
							continue;
						}
					}
				}
				Host.Run( 1, new Dictionary<int, List<string[]>>() );
			}
			Assert.Equal( "Main", manager.DebugStateString );
			Assert.True( (float)MenuTests.Get( special, "SpecialDamegeMag" ) > 1.0f );

			int hp = monster.HP;
			manager.StartLastBattleSpecialEffect( 2, 1, null );
			Host.Run( 1, new Dictionary<int, List<string[]>>() );
			Assert.Equal( "SpecialDirect", manager.DebugStateString );
			for( int frame = 0; frame < 60 * 120 && manager.DebugStateString == "SpecialDirect"; frame++ ) {
				Host.Run( 1, new Dictionary<int, List<string[]>>() );
			}
			Assert.Equal( "Main", manager.DebugStateString );
			// Joshua's level 1 special: the player's and Joshua's power, at 100 attack-up.
			BattleObject.AttackParam param = new BattleObject.AttackParam();
			param.Power = ParameterUtility.GetPartnerBattleBaseParam( PlayerParam.ePartnerType.Joshua, true ) + manager.Player.BaseAttack;
			param.AttackUp = 100;
			param.AttackDown = 100;
			MethodInfo calc = typeof( BattleDamage ).GetMethod( "CalcEnemyDamage", cAll );
			int damage = (int)calc.Invoke( null, new object[] { monster, DamageParam.GetDamageParam( (DamageParam.eDamageID)39 ), param } );
			Assert.Equal( hp - damage, monster.HP );
		} );
	}
}
