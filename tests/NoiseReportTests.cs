using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The noise report screen from the top menu, as the program opens it: its help, a seal's detail
// pages, the list's stars and scroll bar.
[Collection("Engine")]
public class NoiseReportTests
{
	// A battle won against the set's monster, ended on the result screen.
	internal static void Win( mm.EMonsterSet inSet )
	{
		BattleParam.GetBattleParam.EnemySet[0] = inSet;
		BattleParam.CreateGlobalToBattleParam( BattleParam.eBattleID.RandomEncount );
		// The luck the field's scan hands the battle, which the drop roll multiplies.
		BattleParam.GetBattleParam.Luck = PlayerParam.GetPlayerParam.Neku.Luck;
		Utility.ChangeLoadLevel( "Battle" );
		for( int i = 0; i < 900 && !( Application.loadedLevelName == "Battle" && BattleManager.GetBattleManager.DebugStateString == "Main" ); i++ ) Engine.Frame();
		BattleMonster monster = (BattleMonster)Assert.Single( BattleManager.GetBattleManager.EnemyList );
		BattleObject.AttackParam atk = new BattleObject.AttackParam();
		atk.Power = 1000;
		atk.AttackUp = 100;
		atk.AttackDown = 100;
		BattleDamage.DirectDamage( monster, DamageParam.eDamageID.SWORD_00, atk, monster.ScreenPosition );
		for( int i = 0; i < 1800 && Application.loadedLevelName != "BattleResult"; i++ ) Engine.Frame();
		Assert.Equal( "BattleResult", Application.loadedLevelName );
	}

	// With the report item (744) held, the top menu's noise report control opens the screen.
	static UINRepLayout Open()
	{
		PlayerParam.GetPlayerParam.StockItem.StockItemArray[744 - 304].ID = 744 - 304;
		PlayerParam.GetPlayerParam.StockItem.StockItemArray[744 - 304].Num = 1;
		Utility.ChangeLoadLevel( "UI_Top" );
		for( int i = 0; i < 120; i++ ) Engine.Frame();
		Tap( 615f, 138f );
		for( int i = 0; i < 60; i++ ) Engine.Frame();
		Assert.Equal( "UI_NRep", Application.loadedLevelName );
		return GameObject.Find( "UINRepLayout" ).GetComponent( typeof( UINRepLayout ) ) as UINRepLayout;
	}

	// Touches in the 960x640 layout (y from the top), one a frame.
	static void Touch( float x, float y, TouchPhase phase )
	{
		Engine.Touch( x, 640f - y, phase );
		Engine.Frame();
	}

	static void Tap( float x, float y )
	{
		Touch( x, y, TouchPhase.Began );
		Touch( x, y, TouchPhase.Ended );
		for( int i = 0; i < 20; i++ ) Engine.Frame();
	}

	// A drag of the list 490 up (inHeld before the finger leaves): it settles four rows further
	// down the seals.
	static void Scroll( Action inHeld = null )
	{
		Touch( 700f, 620f, TouchPhase.Began );
		for( float y = 610f; y >= 120f; y -= 10f ) Touch( 700f, y, TouchPhase.Moved );
		if( inHeld != null ) inHeld();
		Touch( 700f, 120f, TouchPhase.Ended );
		for( int i = 0; i < 60; i++ ) Engine.Frame();
	}

	static object Get( object o, string name ) { return MenuTests.Get( o, name ); }

	static bool Shown( SpriteText text ) { return !text.IsHidden(); }

	// After wins against Enm006 (seal 60) and Enm028 (seal 76), with a best time of 75.25 s on seal
	// 60: the help opens on its contents, turns a page and closes; the list scrolled to seal 60
	// opens its detail on the info page; the right arrow turns to its record (defeats and best
	// time), a flick to its drops (each difficulty's item and rate); a further scroll moves the
	// scroll bar and shows seal 76; the back control returns to the top menu.
	[Fact]
	public void ReportOpensHelpSealPagesDropsAndBestTimeAndReturns()
	{
		BattleTests.FromTheTitle( () => {
			Win( mm.EMonsterSet.EBTL_S4_01 );
			Win( mm.EMonsterSet.EBTL_B5_03 );
			PlayerParam.GetPlayerParam.NoizeTime.BestTime[60] = 75.25f;
			UINRepLayout screen = Open();

			Tap( 770f, 30f );
			Assert.True( (bool)Get( screen, "mIsHelpWinOpen" ) );
			Assert.Equal( 0, (int)Get( screen, "helpPage" ) );
			Tap( 780f, 598f );
			Assert.Equal( 1, (int)Get( screen, "helpPage" ) );
			Tap( 800f, 40f );
			Assert.False( (bool)Get( screen, "mIsHelpWinOpen" ) );

			for( int n = 0; n < 3; n++ ) Scroll();
			Tap( 607f, 561f );
			Assert.Equal( (short)60, (short)Get( screen, "mDetailDrawID" ) );
			Assert.True( Shown( (SpriteText)Get( screen, "infotext" ) ) );

			Tap( 494f, 615f );
			Assert.Equal( 1, (int)Get( screen, "mDetailActivePage" ) );
			SpriteText[] param = (SpriteText[])Get( screen, "paramtext" );
			Assert.Equal( "1", param[1].Text );
			Assert.True( Shown( param[1] ) );
			Assert.False( Shown( (SpriteText)Get( screen, "infotext" ) ) );
			// 1 minute, 15 seconds, 25 hundredths, between the table's (blank) marks.
			Assert.Equal( "1 15 25", ( (SpriteText)Get( screen, "besttimetext" ) ).Text );

			Touch( 400f, 400f, TouchPhase.Began );
			for( float x = 340f; x >= 100f; x -= 60f ) Touch( x, 400f, TouchPhase.Moved );
			Touch( 100f, 400f, TouchPhase.Ended );
			for( int i = 0; i < 30; i++ ) Engine.Frame();
			Assert.Equal( 2, (int)Get( screen, "mDetailActivePage" ) );
			SpriteText[] rate = (SpriteText[])Get( screen, "persenttext" );
			SpriteText[] item = (SpriteText[])Get( screen, "getitemtext" );
			for( int i = 0; i < 4; i++ ) {
				// A sure drop, 10000 hundredths of a percent, had at the game's difficulty (Normal); a drop not yet had is the table's question mark.
				Assert.Equal( i == 1 ? "100 00 " : MENU_NOIZEVAL_.GetMessage( (int)MENU_NOIZEVAL_.MENU_NOIZEVAL_L.DROP_QUESTION ), rate[i].Text );
				Assert.True( Shown( rate[i] ) && Shown( item[i] ) );
			}

			// The scroll bar shows while the list is dragged, fades once it rests, and stands
			// further down.
			Transform bar = ( (PackedSprite)Get( screen, "scrtop_spr" ) ).transform;
			float top = bar.position.y;
			Scroll( () => Assert.Equal( 1f, (float)Get( screen, "scrollbar_alpha" ) ) );
			Assert.Equal( 0f, (float)Get( screen, "scrollbar_alpha" ) );
			Assert.True( bar.position.y < top );
			Assert.True( ( (bool[])Get( screen, "Seal_isDisp" ) )[76 - 4 * 15] );

			Tap( 885f, 35f );
			for( int i = 0; i < 40; i++ ) Engine.Frame();
			Assert.Equal( "UI_Top", Application.loadedLevelName );
		} );
	}

	// Seal 1 defeated, its Easy and Hard drops had; seal 2 with a drop but no defeat.
	static UINRepLayout OpenWithReport()
	{
		PlayerParam.NoizeReportInfo[] report = PlayerParam.GetPlayerParam.NoizeReport.Report;
		report[1].DefeatNum = 1;
		report[1].Drop = 1 | 4;
		report[2].Drop = 2;
		return Open();
	}

	// Four stars a slot; the list's top row is its second slot row, seals 0 to 3 in slots 4 to 7. A
	// seal with no defeat is not shown, whatever its drops.
	[Fact]
	public void StarsShowTheDifficultiesWhoseDropTheSealsReportHolds()
	{
		BattleTests.FromTheTitle( () => {
			UINRepLayout screen = OpenWithReport();
			Assert.Equal( new bool[] { false, true, false, false }, ( (bool[])Get( screen, "Seal_isDisp" ) )[4..8] );
			PackedSprite[] star = (PackedSprite[])Get( screen, "star_spr" );
			Assert.Equal( new bool[] { false, true, false, true }, Array.ConvertAll( star[20..24], s => s.IsHidden() ) );
			Assert.All( star[24..28], s => Assert.True( s.IsHidden() ) );
		} );
	}

	// Back from the first page turns to the last (the drops), on from the last to the first (the info).
	[Fact]
	public void DetailPagesWrapAtEitherEnd()
	{
		BattleTests.FromTheTitle( () => {
			UINRepLayout screen = OpenWithReport();
			Tap( 700f, 150f );
			Assert.Equal( (short)1, (short)Get( screen, "mDetailDrawID" ) );
			Tap( 46f, 615f );
			Assert.Equal( 2, (int)Get( screen, "mDetailActivePage" ) );
			Assert.True( Shown( ( (SpriteText[])Get( screen, "getitemtext" ) )[0] ) );
			Tap( 494f, 615f );
			Assert.Equal( 0, (int)Get( screen, "mDetailActivePage" ) );
			Assert.True( Shown( (SpriteText)Get( screen, "infotext" ) ) );
			Assert.False( Shown( ( (SpriteText[])Get( screen, "getitemtext" ) )[0] ) );
		} );
	}
}
