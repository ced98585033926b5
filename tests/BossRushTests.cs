using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The boss rush (B8_SPB_02) as the chapter starts it, its rounds chained by the battle itself.
[Collection("Engine")]
public class BossRushTests
{
	// A touch held for inFrames frames: from inFrom it moves over 5 frames to inTo, or stays put.
	internal static void Gesture( Vector2 inFrom, Vector2 inTo, int inFrames )
	{
		Vector2[] at = new Vector2[inFrames];
		string[] phase = new string[inFrames];
		for( int k = 0; k < inFrames; k++ ) {
			at[k] = Vector2.Lerp( inFrom, inTo, k / 5f );
			phase[k] = k == 0 ? "Began" : k == inFrames - 1 ? "Ended" : inFrom == inTo ? "Stationary" : "Moved";
		}
		EnemyTests.Touch( at, phase );
	}

	// From the field, the eleven rounds the code chains are won by touches and the partner each
	// round's set names, to the result screen. In the main state a tap goes every 20 frames to the first living
	// enemy that can be hit and stands on the screen, down to its bottom edge, out of the top strip
	// where the pause button sits and 80 pixels in from the sides, so clear of the badge slot in the
	// lower left corner (the crow and its boss too, though their collision sleeps: the shot hits
	// what it is drawn over); when there is none, the player is dragged towards one beyond the
	// screen's edge (the camera follows him), else a touch is held every 90 frames (Beat comes at a
	// held touch), on the upper field on its first living enemy.
	[Fact]
	public void BossRushIsWonByTouchesThroughAllItsRounds()
	{
		BattleTests.FromTheTitle( () => {
			BossPhaseTests.Deck( PlayerParam.ePartnerType.Beat );
			EventManager.Seq_Fld_SetToBattle( BattleParam.eBattleID.B8_SPB_02 );
			Utility.ChangeLoadLevel( "Battle" );
			Host.Run( 2, new Dictionary<int, List<string[]>>() );
			BattleManager battle = BattleManager.GetBattleManager;
			BattleParam param = BattleParam.GetBattleParam;
			List<mm.EMonsterSet> rounds = new List<mm.EMonsterSet>();
			int wait = 0;
			for( int i = 0; i < 400000 && Application.loadedLevelName == "Battle"; i++ ) {
				BattleManager manager = BattleManager.GetBattleManager;
				BattlePlayer player = manager.Player;
				player.MaxHP = player.HP = 10000;
				if( rounds.Count == param.Round && param.Round < param.Chain ) rounds.Add( param.EnemySet[param.Round] );
				Vector2 target = Vector2.zero;
				Vector2 away = Vector2.zero;
				Vector2 hold = player.ScreenPosition + new Vector2( 150f, -40f );
				foreach( BattleMonster m in manager.EnemyList.ToArray() ) {
					if( m.HP <= 0 || m.IsFlag( BattleObject.eFlag.IGNORE ) ) continue;
					Vector2 at = m.DrawPosition - new Vector2( 0f, m.Height / 2f );
					Vector3 touch = BattleCamera.GetBattleCamera.GetTouchCamera().WorldToScreenPoint( CalcCamera.ScreenToGlobal( at ) );
					bool inside = touch.x > 80f && touch.x < 940f;
					if( inside && touch.y > 0f && touch.y < 560f && target == Vector2.zero ) target = at;
					if( !inside && away == Vector2.zero ) away = at;
					if( BattleMonster.CurrentWorldID == BattleMonster.WORLD_ID.RG && hold == player.ScreenPosition + new Vector2( 150f, -40f ) ) hold = m.ScreenPosition;
				}
				bool main = manager.DebugStateString == "Main" && !manager.IsPreparation;
				if( --wait <= 0 && target != Vector2.zero && main ) {
					BattleTests.Tap( target );
					wait = 20;
				}
				else if( main && i % 30 == 0 && target == Vector2.zero && away != Vector2.zero ) {
					Vector2 from = player.DrawPosition - new Vector2( 0f, player.Height / 2f );
					Gesture( from, from + ( away - from ).normalized * 200f, 40 );
					i += 39;
				}
				else if( main && i % 90 == 0 ) {
					Gesture( hold, hold, 30 );
					i += 29;
				}
				else {
					Host.Run( 1, new Dictionary<int, List<string[]>>() );
				}
			}
			Assert.Equal( new List<mm.EMonsterSet> {
				mm.EMonsterSet.BOS_01, mm.EMonsterSet.BOS_04, mm.EMonsterSet.BOS_10_3, mm.EMonsterSet.BOS_03_00,
				mm.EMonsterSet.BOS_00_01, mm.EMonsterSet.BOS_16, mm.EMonsterSet.BOS_15, mm.EMonsterSet.BOS_15_16_2,
				mm.EMonsterSet.BOS_02_00, mm.EMonsterSet.BOS_11, mm.EMonsterSet.BOS_05_00 }, rounds );
			Assert.Equal( BattleManager.eEndResult.Win, BossPhaseTests.EndResult( battle ) );
			Assert.Equal( "BattleResult", Application.loadedLevelName );
		} );
	}
}
