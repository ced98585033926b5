using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The boss rush (B8_SPB_02) as the chapter starts it, its rounds chained by the battle itself.
[Collection("Engine")]
public class BossRushTests
{
	// From the field the rush's first round, the crow (BOS_01), is won by taps: the set's crow falls,
	// the boss comes in and is shot on its low glides (its body and its crows take no push, so their
	// collision sleeps; the shot hits what it is drawn over). The battle hands on to BOS_04 and BOS_10_3,
	// each won by taps with the partner the round names, and on to BOS_03_00. Every 20 frames of the
	// main state a tap goes to the first living enemy that can be hit and stands on the screen.
	[Fact]
	public void BossRushChainsItsRoundsWonByTaps()
	{
		BattleTests.FromTheTitle( () => {
			BossPhaseTests.Deck( PlayerParam.ePartnerType.Beat );
			EventManager.Seq_Fld_SetToBattle( BattleParam.eBattleID.B8_SPB_02 );
			Utility.ChangeLoadLevel( "Battle" );
			Host.Run( 2, new Dictionary<int, List<string[]>>() );
			BattleParam param = BattleParam.GetBattleParam;
			List<mm.EMonsterSet> sets = new List<mm.EMonsterSet>();
			List<PlayerParam.ePartnerType> partners = new List<PlayerParam.ePartnerType>();
			int wait = 0;
			for( int i = 0; i < 90000 && param.Round < 3; i++ ) {
				BattleManager manager = BattleManager.GetBattleManager;
				manager.Player.MaxHP = manager.Player.HP = 10000;
				if( !sets.Contains( param.CurrentEnemySetID ) ) {
					sets.Add( param.CurrentEnemySetID );
					partners.Add( manager.BattlePartner );
				}
				Vector2 target = Vector2.zero;
				foreach( BattleMonster m in manager.EnemyList.ToArray() ) {
					Vector2 at = m.DrawPosition - new Vector2( 0f, m.Height / 2f );
					Vector3 touch = BattleCamera.GetBattleCamera.GetTouchCamera().WorldToScreenPoint( CalcCamera.ScreenToGlobal( at ) );
					if( target == Vector2.zero && m.HP > 0 && !m.IsFlag( BattleObject.eFlag.IGNORE )
						&& touch.x > 80f && touch.x < 880f && touch.y > 80f && touch.y < 560f ) target = at;
				}
				if( --wait <= 0 && target != Vector2.zero && manager.DebugStateString == "Main" && !manager.IsPreparation ) {
					BattleTests.Tap( target );
					wait = 20;
				}
				else {
					Host.Run( 1, new Dictionary<int, List<string[]>>() );
				}
			}
			Assert.Equal( new List<mm.EMonsterSet> { mm.EMonsterSet.BOS_01, mm.EMonsterSet.BOS_04, mm.EMonsterSet.BOS_10_3 }, sets );
			Assert.Equal( new List<PlayerParam.ePartnerType> { PlayerParam.ePartnerType.Shiki, PlayerParam.ePartnerType.Shiki, PlayerParam.ePartnerType.Joshua }, partners );
			Host.Run( 2, new Dictionary<int, List<string[]>>() );
			Assert.Equal( mm.EMonsterSet.BOS_03_00, param.CurrentEnemySetID );
			Assert.Equal( "Battle", Application.loadedLevelName );
		} );
	}
}
