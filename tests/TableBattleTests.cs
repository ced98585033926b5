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

	// The chaos boss (B7_SPB_01's BOS_02_00) cannot be hurt until its vortex absorbs a taboo noise
	// (the taboo frog, Enm001_f, which it pops among its noises): the absorption stuns and hurts it,
	// and the battle goes through its later forms (BOS_02_01 to BOS_02_04) to the result screen.
	[Fact]
	public void ChaosBossIsHurtByATabooNoiseAndFightsThroughItsForms()
	{
		BattleTests.FromTheTitle( () => {
			List<mm.EMonsterSet> sets = new List<mm.EMonsterSet>();
			bool taboo = false;
			int gauge = 0;
			BattleTests.BossBattle( BattleParam.eBattleID.B7_SPB_01, battle => {
				mm.EMonsterSet set = BattleParam.GetBattleParam.CurrentEnemySetID;
				if( !sets.Contains( set ) ) {
					sets.Add( set );
					gauge = set == mm.EMonsterSet.BOS_02_01 ? BattleParam.GetBattleParam.BossNowHP : gauge;
				}
				if( set != mm.EMonsterSet.BOS_02_00 ) return battle.DebugStateString == "Main";
				foreach( BattleMonster m in battle.EnemyList ) taboo |= m.MonsterId == mm.EMonster.Enm001_f && m.RegTaboo;
				return false;
			} );
			Assert.True( taboo );
			// The first form, never hit by the player, hands a hurt gauge to the next.
			Assert.InRange( gauge, 1, 79 );
			Assert.Equal( new List<mm.EMonsterSet> { mm.EMonsterSet.BOS_02_00, mm.EMonsterSet.BOS_02_01, mm.EMonsterSet.BOS_02_02, mm.EMonsterSet.BOS_02_03, mm.EMonsterSet.BOS_02_04 }, sets );
			Assert.Equal( "BattleResult", Application.loadedLevelName );
		} );
	}

	// The last stage's two bosses (B4_SPB_01's BOS_15_16, B5_SPB_01's BOS_15_16_2) and the pair of
	// B8_SPB_01 (BOS_SEC) come in together: the boss gauge is their sum, and the battle ends in the
	// result screen once both are beaten (the first one's death takes its pair with it).
	[Theory]
	[InlineData( BattleParam.eBattleID.B4_SPB_01, typeof( mm.BOSS15 ), typeof( mm.BOSS16 ) )]
	[InlineData( BattleParam.eBattleID.B5_SPB_01, typeof( mm.BOSS15 ), typeof( mm.BOSS16 ) )]
	[InlineData( BattleParam.eBattleID.B8_SPB_01, typeof( mm.BOSS03_04 ), typeof( mm.BOSS02_Ex ) )]
	public void TwoBossSetFightsBothBossesOnOneGauge( BattleParam.eBattleID inID, Type inFirst, Type inSecond )
	{
		BattleTests.FromTheTitle( () => {
			BattleMonster[] bosses = null;
			BattleTests.BossBattle( inID, battle => {
				if( bosses == null ) {
					bosses = battle.EnemyList.Cast<BattleMonster>().ToArray();
					Assert.Equal( new Type[] { inFirst, inSecond }, bosses.Select( m => m.Monster.GetType() ) );
					Assert.Equal( bosses[0].MaxHP + bosses[1].MaxHP, BattleParam.GetBattleParam.BossMaxHP );
					Assert.Equal( bosses[0].HP + bosses[1].HP, BattleParam.GetBattleParam.BossNowHP );
				}
				return battle.DebugStateString == "Main";
			} );
			Assert.All( bosses, m => Assert.True( m.IsFlag( BattleObject.eFlag.DEAD ) ) );
			Assert.Equal( "BattleResult", Application.loadedLevelName );
		} );
	}
}
