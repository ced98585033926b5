using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The player's and his partner's states in a battle, played by touches: each ends and hands back to
// the fight.
[Collection("Engine")]
public class PlayerStateTests
{
	// The plain monster's set (99) holding the given monsters, as BattleMonster.EntryGroupTable reads it.
	static mm.EntryData.ENEMY_DATA[] Group( params mm.EMonster[] inMonsters )
	{
		List<mm.EntryData.ENEMY_DATA> group = new List<mm.EntryData.ENEMY_DATA>();
		foreach( mm.EMonster m in inMonsters ) group.Add( new mm.EntryData.ENEMY_DATA( m, 0, false ) );
		group.Add( new mm.EntryData.ENEMY_DATA( (short)0, (short)0, false ) );
		return group.ToArray();
	}

	// The battle of set 99 holding inMonsters, from the title; inSetup runs first. The set and the
	// shot and partner badges (0 and 304) are put back afterwards.
	static void Battle( mm.EMonster[] inMonsters, Action inSetup, Action<BattleManager> inJob )
	{
		mm.EntryData.ENEMY_DATA[][] table = new mm.EntryData().EntryGroupData;
		mm.EntryData.ENEMY_DATA[] old = table[99];
		try {
			BattleTests.FromTheTitle( () => {
				table[99] = Group( inMonsters );
				BattleParam.GetBattleParam.EnemySet[0] = (mm.EMonsterSet)99;
				PlayerParam.GetPlayerParam.Neku.Partner = PlayerParam.ePartnerType.Shiki;
				if( inSetup != null ) inSetup();
				BattleParam.CreateGlobalToBattleParam( BattleParam.eBattleID.RandomEncount );
				Utility.ChangeLoadLevel( "Battle" );
				Host.Run( 420, new Dictionary<int, List<string[]>>() );
				inJob( BattleManager.GetBattleManager );
			} );
		}
		finally {
			table[99] = old;
			BattleTests.ClearShotBadge();
		}
	}

	// Taps the first monster whenever the player stands idle (at most once in 40 frames; with
	// inAfterEachHit only once he has got up from each hit), his HP kept up, until the battle is over;
	// gives the player's states in the order they came.
	static List<string> ShootToTheEnd( BattleManager inManager, bool inAfterEachHit )
	{
		List<string> states = new List<string>();
		int wait = 0;
		bool hit = !inAfterEachHit;
		for( int i = 0; i < 9000 && Application.loadedLevelName == "Battle"; i++ ) {
			string state = BattleTests.PlayerState( inManager );
			if( states.Count == 0 || states[states.Count - 1] != state ) states.Add( state );
			hit |= state == "Damage";
			inManager.Player.HP = inManager.Player.MaxHP;
			if( --wait <= 0 && hit && state == "Idle" && inManager.EnemyList.Count > 0 ) {
				BattleMonster m = (BattleMonster)inManager.EnemyList[0];
				BattleTests.Tap( m.DrawPosition - new Vector2( 0f, m.Height / 2f ) );
				wait = 40;
				hit = !inAfterEachHit;
			}
			else {
				Host.Run( 1, new Dictionary<int, List<string[]>>() );
			}
		}
		return states;
	}

	// A tap on a monster brings Shiki in: her doll punches it, and with no tap for her idle time she
	// leaves. The doll she froze as she left moves again when a later tap brings her back: it
	// punches, and she leaves again.
	[Fact]
	public void ShikiAttacksLeavesAndAttacksAgain()
	{
		Battle( new mm.EMonster[] { mm.EMonster.Enm000_a }, null, manager => {
			BattleMonster monster = (BattleMonster)manager.EnemyList[0];
			monster.MaxHP = monster.HP = 100000;
			for( int entry = 0; entry < 2; entry++ ) {
				int hp = monster.HP;
				BattleTests.Tap( monster.DrawPosition - new Vector2( 0f, monster.Height / 2f ) );
				PsychicsBase shiki = manager.PartnerBadge.Psychics;
				Assert.True( shiki.IsAddTaskManager );
				Assert.True( EnemyTests.RunUntil( () => monster.HP < hp, 600 ) );
				Assert.True( EnemyTests.RunUntil( () => !shiki.IsAddTaskManager, 1200 ) );
			}
		} );
	}

	// In a battle of two monsters the first kill's experience crosses a level: the level-up shows
	// and, its animation over, ends; the player shoots on and wins.
	[Fact]
	public void LevelUpInBattleEndsAndThePlayerFightsOn()
	{
		Battle( new mm.EMonster[] { mm.EMonster.Enm000_a, mm.EMonster.Enm000_a }, () => {
			BattleTests.SetShotBadge( 99, 10 );
			PlayerParam.GetPlayerParam.Neku.Exp = 10;
		}, manager => {
			List<string> states = ShootToTheEnd( manager, false );
			int levelUp = states.IndexOf( "LevelUp" );
			Assert.True( levelUp > 0 );
			Assert.Contains( "PsychicsShot", states.GetRange( levelUp, states.Count - levelUp ) );
			Assert.Equal( "BattleResult", Application.loadedLevelName );
		} );
	}

	// ENM044 claws the player again and again: after each claw he gets up and shoots, and his shots
	// kill it.
	[Fact]
	public void PlayerGetsUpBetweenClawsAndShootsTheCrabDead()
	{
		Battle( new mm.EMonster[] { mm.EMonster.Enm044_a }, () => BattleTests.SetShotBadge( 99, 10 ), manager => {
			Assert.IsType<elledex.ENM044>( ( (BattleMonster)manager.EnemyList[0] ).Monster );
			ShootToTheEnd( manager, true );
			Assert.Equal( "BattleResult", Application.loadedLevelName );
		} );
	}
}
