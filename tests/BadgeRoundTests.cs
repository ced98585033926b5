using System.Reflection;
using UnityEngine;
using Xunit;

// A badge carried from one round of a chained battle into the next.
[Collection("Engine")]
public class BadgeRoundTests
{
	// B7_SPB_03 from its movie, fought by touches: as phase 1's fade-out begins, the touch-shot badge
	// (STRAIGHTSHOT_T, a stock that reboots on a timer) is emptied, and its reboot countdown is brought
	// to its end on the fade's last frame, so its EXEC request is still pending when the next round
	// takes the badges on. Phase 2 starts with the badge in EXEC, its stock refilled; its shots fire
	// and the battle is won.
	[Fact]
	public void BadgeWhoseRebootEndsInTheFadeFiresInTheNextRound()
	{
		BattleTests.FromTheTitle( () => {
			BossPhaseTests.Deck( PlayerParam.ePartnerType.Beat );
			Global.GetFieldParam().FlashMovie = 45;
			Utility.ChangeLoadLevel( "Movie" );
			EnemyTests.RunUntil( () => Application.loadedLevelName == "Battle", 600 );
			BattleManager battle = BattleManager.GetBattleManager;
			BattleBadge badge = (BattleBadge)battle.BadgeList[0];
			BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
			bool ended = false;
			float refilled = -1f, least = float.MaxValue;
			BossPhaseTests.Fight( 12000, false, false, manager => {
				if( BattleParam.GetBattleParam.CurrentEnemySetID == mm.EMonsterSet.BOS_05_00 ) {
					if( manager.DebugStateString != "FadeOut" || ended ) return;
					badge.UsePsychics( 99 );
					if( (float)typeof( CameraFade ).GetProperty( "FadeFrame", flags ).GetValue( CameraFade.Instance ) > 1.5f / 60f ) return;
					object task = typeof( BattleBadge ).GetProperty( "TimeDrawTask", flags ).GetValue( badge );
					typeof( BadgeTimeDrawTask ).GetField( "mBootTime", flags ).SetValue( task, 0f );
					ended = true;
				}
				else {
					if( refilled < 0f ) {
						Assert.Equal( BattleBadge.eBadgeState.EXEC, badge.Status );
						refilled = badge.UseNow;
					}
					least = Mathf.Min( least, badge.UseNow );
				}
			} );
			Assert.True( ended );
			Assert.Equal( badge.UseMax, refilled );
			Assert.True( least < refilled );
			Assert.Equal( BattleManager.eEndResult.Win, BossPhaseTests.EndResult( battle ) );
		} );
	}
}
