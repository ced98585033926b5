using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The badge table as it ships, from the program's start: badges bought in a shop reach the badge
// screen's stock list and the deck, and a shop badge's psychic hurts a monster in battle.
[Collection("Engine")]
public class BadgeTests
{
	const BindingFlags cAll = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

	// A touch held at a point of the 960x640 layout (y from the top) for inHold frames, then moved to
	// another and released there; the screen then runs half a second.
	internal static void Drag( Vector2 inFrom, Vector2 inTo, int inHold )
	{
		Dictionary<int, List<string[]>> touches = new Dictionary<int, List<string[]>>();
		touches[0] = new List<string[]> { Touch( inFrom, "Began" ) };
		for( int i = 1; i <= inHold; i++ ) touches[i] = new List<string[]> { Touch( inFrom, "Stationary" ) };
		for( int i = 1; i <= 4; i++ ) touches[inHold + i] = new List<string[]> { Touch( Vector2.Lerp( inFrom, inTo, i / 4f ), "Moved" ) };
		touches[inHold + 5] = new List<string[]> { Touch( inTo, "Ended" ) };
		Host.Run( inHold + 36, touches );
	}

	static string[] Touch( Vector2 inLayout, string inPhase )
	{
		System.Globalization.CultureInfo c = System.Globalization.CultureInfo.InvariantCulture;
		return new string[] { "0", inLayout.x.ToString( c ), ( 640f - inLayout.y ).ToString( c ), inPhase };
	}

	internal static void RunWhile( string inScene )
	{
		for( int i = 0; i < 600 && Application.loadedLevelName == inScene; i++ ) Host.Run( 1, new Dictionary<int, List<string[]>>() );
	}

	// In shop CE002_D_S3 at the eighth chapter the list starts with badges 61 and 70 at 500 (100 at
	// the shop's rate of 500%). Each is held on its list slot, dragged to the cart and bought with
	// Yes; the shop's back button keeps the money. The badge screen's stock list shows both, and
	// each dragged from the list's first cell onto a deck slot (they have no class limit) goes into
	// the deck its back button keeps.
	[Fact]
	public void ShopBadgesReachTheStockListAndTheDeck()
	{
		BattleTests.FromTheTitle( () => {
			PlayerParam param = PlayerParam.GetPlayerParam;
			param.Neku.Yen = 10000;
			param.ChapterID = (PlayerParam.eChapterType)7;
			param.ShopID = PlayerParam.eShopType.CE002_D_S3;
			Utility.ChangeLoadLevel( "UI_Shop" );
			Host.Run( 240, new Dictionary<int, List<string[]>>() );
			Drag( new Vector2( 562f, 454f ), new Vector2( 880f, 300f ), 12 );
			Drag( new Vector2( 640f, 438f ), new Vector2( 640f, 438f ), 1 );
			Drag( new Vector2( 562f, 556f ), new Vector2( 880f, 300f ), 12 );
			Drag( new Vector2( 640f, 438f ), new Vector2( 640f, 438f ), 1 );
			Drag( new Vector2( 892f, 47f ), new Vector2( 892f, 47f ), 1 );
			RunWhile( "UI_Shop" );
			Assert.Equal( 9000u, param.Neku.Yen );

			Utility.ChangeLoadLevel( "UI_Badge" );
			Host.Run( 120, new Dictionary<int, List<string[]>>() );
			UIBadgeLayout screen = GameObject.Find( "UIBadgeLayout" ).GetComponent( typeof( UIBadgeLayout ) ) as UIBadgeLayout;
			object work = typeof( UIBadgeLayout ).GetField( "Mb_Work", cAll ).GetValue( screen );
			Array stock = (Array)work.GetType().GetField( "stkLst", cAll ).GetValue( work );
			FieldInfo id = stock.GetValue( 0 ).GetType().GetField( "id", cAll );
			List<ushort> shown = new List<ushort> { (ushort)id.GetValue( stock.GetValue( 0 ) ), (ushort)id.GetValue( stock.GetValue( 1 ) ) };
			Assert.Equal( new List<ushort> { 61, 70 }, shown.OrderBy( x => x ) );
			Drag( new Vector2( 568f, 277f ), new Vector2( 168f, 110f ), 12 );
			Drag( new Vector2( 568f, 277f ), new Vector2( 284f, 110f ), 12 );
			Drag( new Vector2( 885f, 36f ), new Vector2( 885f, 36f ), 1 );
			RunWhile( "UI_Badge" );
			Assert.Equal( shown[0], param.DeckBadge.DeckBadgeArray[0, 0].ID );
			Assert.Equal( shown[1], param.DeckBadge.DeckBadgeArray[0, 1].ID );
			Assert.Equal( shown[1], param.SetBadge.SetBadgeArray[1].ID );
		} );
	}

	// Shop badge 72 in the deck, with a partner beside the player: its touch shot, tapped on the
	// monster while it stands far enough beside the player for the shot's angle, takes off the damage
	// BattleDamage computes from the shot's damage data and the psychic's attack.
	[Fact]
	public void ShopBadgeTouchShotHurtsTheMonster()
	{
		BattleTests.Encounter( () => {
			PlayerParam.GetPlayerParam.Neku.Partner = PlayerParam.ePartnerType.Shiki;
			PlayerParam.GetPlayerParam.SetBadge.SetBadgeArray[0] = new PlayerParam.SetBadgeInfo( 72, 1, PlayerParam.eBadgeSlotType.Main );
		}, manager => {
			BattleBadge badge = (BattleBadge)manager.BadgeList[0];
			BattleMonster monster = (BattleMonster)manager.EnemyList[0];
			Assert.Equal( 72, badge.ID );
			Assert.Equal( 10f, badge.UseNow );
			int hp = monster.HP;
			for( int frame = 0; frame < 3600 && badge.Psychics.ComboCount == 0; frame++ ) {
				hp = monster.HP;
				if( frame % 40 == 0 && Mathf.Abs( monster.DrawPosition.x - manager.Player.ScreenPosition.x ) > 200f ) {
					BattleTests.Tap( monster.DrawPosition - new Vector2( 0f, monster.Height / 2f ) );
				}
				else {
					Host.Run( 1, new Dictionary<int, List<string[]>>() );
				}
			}
			Assert.Equal( 1, badge.Psychics.ComboCount );
			DamageParam.DamageData data = DamageParam.GetDamageParam( DamageParam.eDamageID.STRAIGHT_N_WAVE );
			int damage = (int)typeof( BattleDamage ).GetMethod( "CalcEnemyDamage", cAll ).Invoke( null, new object[] { monster, data, badge.Psychics.AttackParam } );
			Assert.True( damage > 0 );
			Assert.Equal( hp - damage, monster.HP );
		} );
	}
}
