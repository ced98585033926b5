using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The badge screen's deck row from the program's start: a badge held on its deck slot is lifted
// and dropped on the list, on another slot, or on the screen's edge.
[Collection("Engine")]
public class BadgeDeckTests
{
	// Badges 61 and 70 (no class limit, level 1) in the first two slots: 70 dropped on 61's slot
	// swaps them, 61 dropped on the list goes to the stock list and leaves its slot empty, 70
	// dropped on the left edge stays; Back saves the deck and the stock as they stand.
	[Fact]
	public void DeckBadgesAreLiftedOffTheirSlots()
	{
		BattleTests.FromTheTitle( () => {
			PlayerParam param = PlayerParam.GetPlayerParam;
			int deck = param.Neku.Deck;
			param.SetBadge.SetBadgeArray[0] = new PlayerParam.SetBadgeInfo( 61, 1, PlayerParam.eBadgeSlotType.Main );
			param.SetBadge.SetBadgeArray[1] = new PlayerParam.SetBadgeInfo( 70, 1, PlayerParam.eBadgeSlotType.Main );
			Utility.ChangeLoadLevel( "UI_Badge" );
			Host.Run( 120, new Dictionary<int, List<string[]>>() );
			UIBadgeLayout screen = GameObject.Find( "UIBadgeLayout" ).GetComponent( typeof( UIBadgeLayout ) ) as UIBadgeLayout;
			object work = MenuTests.Get( screen, "Mb_Work" );
			Func<int, ushort> slot = i => (ushort)MenuTests.Get( ( (Array)MenuTests.Get( work, "setLst" ) ).GetValue( deck, i ), "id" );

			BadgeTests.Drag( new Vector2( 284f, 120f ), new Vector2( 168f, 120f ), 12 );
			Assert.Equal( new ushort[] { 70, 61 }, new ushort[] { slot( 0 ), slot( 1 ) } );
			BadgeTests.Drag( new Vector2( 284f, 120f ), new Vector2( 700f, 400f ), 12 );
			Assert.Equal( (ushort)65535, slot( 1 ) );
			Assert.Contains( ( (Array)MenuTests.Get( work, "stkLst" ) ).Cast<object>(), b => (ushort)MenuTests.Get( b, "id" ) == 61 );
			BadgeTests.Drag( new Vector2( 168f, 120f ), new Vector2( 2f, 320f ), 12 );
			BadgeTests.Drag( new Vector2( 885f, 36f ), new Vector2( 885f, 36f ), 1 );
			BadgeTests.RunWhile( "UI_Badge" );

			Assert.Equal( 70, param.DeckBadge.DeckBadgeArray[deck, 0].ID );
			Assert.Equal( 65535, param.DeckBadge.DeckBadgeArray[deck, 1].ID );
			Assert.Equal( 70, param.SetBadge.SetBadgeArray[0].ID );
			Assert.Equal( 65535, param.SetBadge.SetBadgeArray[1].ID );
			Assert.Single( param.StockBadge.StockBadgeArray, b => b.ID == 61 );
		} );
	}

	// Stock 70, 1 and 72, 61 in slot 0 (all level 1): 70 goes from the list to slot 1, is lifted
	// back onto the list, then dropped from the list on slot 0, sending 61 to the stock list.
	// Every badge is still there, on screen and after Back.
	[Fact]
	public void BadgesSentBackToTheStockListKeepTheOthers()
	{
		BattleTests.FromTheTitle( () => {
			PlayerParam param = PlayerParam.GetPlayerParam;
			ushort[] stock = { 70, 1, 72 };
			for( int i = 0; i < stock.Length; i++ ){
				param.StockBadge.StockBadgeArray[i].ID = stock[i];
				param.StockBadge.StockBadgeArray[i].Level = 1;
			}
			param.SetBadge.SetBadgeArray[0] = new PlayerParam.SetBadgeInfo( 61, 1, PlayerParam.eBadgeSlotType.Main );
			Utility.ChangeLoadLevel( "UI_Badge" );
			Host.Run( 120, new Dictionary<int, List<string[]>>() );
			object work = MenuTests.Get( GameObject.Find( "UIBadgeLayout" ).GetComponent( typeof( UIBadgeLayout ) ), "Mb_Work" );
			Func<string, int> held = list => ( (Array)MenuTests.Get( work, list ) ).Cast<object>().Count( b => (ushort)MenuTests.Get( b, "id" ) != 65535 );

			BadgeTests.Drag( new Vector2( 568f, 277f ), new Vector2( 284f, 120f ), 12 );
			BadgeTests.Drag( new Vector2( 284f, 120f ), new Vector2( 700f, 400f ), 12 );
			Assert.Equal( new[] { 3, 3 }, new[] { held( "stkLst" ), held( "orgStkLst" ) } );
			BadgeTests.Drag( new Vector2( 568f, 277f ), new Vector2( 168f, 120f ), 12 );
			Assert.Equal( new[] { 3, 3 }, new[] { held( "stkLst" ), held( "orgStkLst" ) } );
			BadgeTests.Drag( new Vector2( 885f, 36f ), new Vector2( 885f, 36f ), 1 );
			BadgeTests.RunWhile( "UI_Badge" );

			Assert.Equal( 70, param.SetBadge.SetBadgeArray[0].ID );
			Assert.Equal( new[] { 1, 61, 72 }, param.StockBadge.StockBadgeArray.Where( b => b.ID != 65535 ).Select( b => (int)b.ID ).OrderBy( id => id ) );
		} );
	}
}
