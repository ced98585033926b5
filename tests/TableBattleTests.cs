using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Battles that rest on the shipped tables (the monster table and the enemy groups), from the
// program's start.
[Collection("Engine")]
public class TableBattleTests
{
	static void Run( int inFrames )
	{
		Host.Run( inFrames, new Dictionary<int, List<string[]>>() );
	}

	// The field's S4 monster (EBTL_S4_01) beaten with badge 72 in the deck: the battle's badge points
	// (the monster table's BP) fill the badge's level in the result screen, whose OK button (layout
	// 808,504, 108x112) saves it into the deck. Dropped off the deck for a stock badge on the badge
	// screen, the badge at its top level goes to the master list.
	[Fact]
	public void BattleBadgePointsTakeADeckBadgeToItsTopLevelAndThenTheMasterList()
	{
		BattleTests.FromTheTitle( () => {
			PlayerParam param = PlayerParam.GetPlayerParam;
			param.SetBadge.SetBadgeArray[0] = new PlayerParam.SetBadgeInfo( 72, 1, PlayerParam.eBadgeSlotType.Main );
			param.StockBadge.StockBadgeArray[0].ID = 5;
			param.StockBadge.StockBadgeArray[0].Level = 1;
			BattleParam.GetBattleParam.EnemySet[0] = mm.EMonsterSet.EBTL_S4_01;
			BattleParam.CreateGlobalToBattleParam( BattleParam.eBattleID.RandomEncount );
			Utility.ChangeLoadLevel( "Battle" );
			Run( 420 );
			BattleMonster monster = (BattleMonster)BattleManager.GetBattleManager.EnemyList[0];
			BattleObject.AttackParam atk = new BattleObject.AttackParam();
			atk.Power = 1000;
			atk.AttackUp = 100;
			atk.AttackDown = 100;
			BattleDamage.DirectDamage( monster, DamageParam.eDamageID.SWORD_00, atk, monster.ScreenPosition );
			for( int i = 0; i < 1800 && Application.loadedLevelName != "BattleResult"; i++ ) Run( 1 );
			Assert.Equal( 10, BattleParam.GetBattleParam.BP );
			for( int i = 0; i < 100 && Application.loadedLevelName == "BattleResult"; i++ ) {
				Run( 30 );
				BadgeTests.Drag( new Vector2( 862f, 560f ), new Vector2( 862f, 560f ), 1 );
			}
			Assert.NotEqual( "BattleResult", Application.loadedLevelName );
			PlayerParam.SetBadgeInfo deck = param.DeckBadge.DeckBadgeArray[param.Neku.Deck, 0];
			Assert.Equal( 72, deck.ID );
			Assert.Equal( BadgeParam.GetBadgeData( 72 ).MaxLevel, deck.Level );

			Utility.ChangeLoadLevel( "UI_Badge" );
			Run( 120 );
			BadgeTests.Drag( new Vector2( 568f, 277f ), new Vector2( 168f, 110f ), 12 );
			BadgeTests.Drag( new Vector2( 885f, 36f ), new Vector2( 885f, 36f ), 1 );
			for( int i = 0; i < 600 && Application.loadedLevelName == "UI_Badge"; i++ ) Run( 1 );
			Assert.Equal( 5, param.DeckBadge.DeckBadgeArray[param.Neku.Deck, 0].ID );
			Assert.Contains( param.MasterBadge.MasterBadgeArray, b => b.ID == 72 );
		} );
	}
}
