using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Psychics in battle, from the program's start: what a badge's psychic does to a monster.
[Collection("Engine")]
public class PsychicRuleTests
{
	// The telekinesis touch power at rank C grabs the tapped monster; a tap on an empty spot throws
	// it there, which lets it go: the power no longer holds it.
	[Fact]
	public void TelekinesisLetsGoOfTheMonsterItThrows()
	{
		try {
			BattleTests.Encounter( () => {
				BattleTests.SetShotBadge( 99, 10 );
				BadgeParam.BadgeData data = BadgeParam.GetBadgeData( 0 );
				data.PsychicsID = BadgeParam.ePsychicsType.PSYCHOKINESIS_T;
				data.PsychicsRank = BadgeParam.ePsychicsRank.C;
				data.GaugeType = BadgeParam.eBadgeGaugeType.NORMAL;
				data.GaugeBase = 100;
			}, manager => {
				BattleMonster monster = (BattleMonster)manager.EnemyList[0];
				BattleTests.Tap( monster.DrawPosition - new Vector2( 0f, monster.Height / 2f ) );
				Assert.Equal( PsychicUtility.ePsychicCatchPriority.PSYCHOKINESIS, monster.PsychicCatchPriority );
				Host.Run( 40, new Dictionary<int, List<string[]>>() );
				BattleTests.Tap( new Vector2( 480f, 400f ) );
				Host.Run( 10, new Dictionary<int, List<string[]>>() );
				Assert.Equal( PsychicUtility.ePsychicCatchPriority.NONE, monster.PsychicCatchPriority );
			} );
		}
		finally {
			BattleTests.ClearShotBadge();
		}
	}
}
