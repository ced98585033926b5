using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Battle rules whose faults a run shows: what a battle's abilities take from its rewards, the mode a
// chained boss encounter runs in, which collision items collide after one is swapped for another,
// and where the battle camera comes to rest.
[Collection("Engine")]
public class BattleRuleTests
{
	// Ability 115, "synchro frame up +3 (no prize)", takes the prizes and leaves the battle points.
	[Fact]
	public void NoPrizeSynchroAbilityKeepsBattlePoints()
	{
		BattleTests.Encounter( null, manager => {
			manager.AbilityManager.SetupAbility( (AbilityParam.eAbilityID)115, PlayerParam.ePartnerType.None, -1 );
			int bp = manager.Param.BP;
			BattleUtility.GainBP( 30 );
			Assert.Equal( bp + 30, manager.Param.BP );
		} );
	}

	// A random encounter led by a listed boss but chained over two rounds is a normal battle, even
	// right after a tutorial.
	[Fact]
	public void ChainedBossEncounterAfterATutorialIsNormal()
	{
		BattleTests.FromTheTitle( () => {
			BattleParam.CreateGlobalToBattleParam( BattleParam.eBattleID.TUTORIAL_06 );
			BattleParam param = BattleParam.GetBattleParam;
			param.EnemySet[0] = mm.EMonsterSet.BOS_01;
			param.Chain = 2;
			BattleParam.CreateGlobalToBattleParam( BattleParam.eBattleID.RandomEncount );
			Assert.Equal( BattleParam.eBattleMode.Normal, param.Mode );
		} );
	}

	// One enemy's item goes and another's comes between two updates: the player is pushed by the new
	// one (from his left), no more by the old one (from his right).
	[Fact]
	public void SwappedEnemyCollisionCollides()
	{
		BattleCollision collision = new BattleCollision();
		BattleCollision.CollisionItem player = Item( collision, BattleCollision.eCollisionType.PLAYER, 100f );
		BattleCollision.CollisionItem gone = Item( collision, BattleCollision.eCollisionType.ENEMY, 110f );
		collision.UpdateCollision();
		Assert.True( player.Result.x < 0f );

		collision.RemoveCollisionItem( gone );
		BattleCollision.CollisionItem come = Item( collision, BattleCollision.eCollisionType.ENEMY, 90f );
		collision.UpdateCollision();
		Assert.True( come.IsHit );
		Assert.True( player.Result.x > 0f );
	}

	// The player dragged 200 to the right, then left standing: the camera, easing after him, comes to
	// rest on its aim, not short of it.
	[Fact]
	public void CameraComesToRestOnItsAim()
	{
		BattleTests.Encounter( null, manager => {
			BattleCamera camera = BattleCamera.GetBattleCamera;
			Vector2 start = camera.AimPosition;
			Vector2 from = manager.Player.DrawPosition - new Vector2( 0f, manager.Player.Height / 2f );
			BossRushTests.Gesture( from, from + new Vector2( 200f, 0f ), 40 );
			EnemyTests.RunUntil( () => BattleTests.PlayerState( manager ) == "Idle", 600 );
			Host.Run( 300, new Dictionary<int, List<string[]>>() );
			Assert.True( ( camera.AimPosition - start ).magnitude > 100f );
			Assert.True( ( camera.AimPosition - camera.ScreenPosition ).magnitude < 0.01f, camera.ScreenPosition + " short of " + camera.AimPosition );
		} );
	}

	static BattleCollision.CollisionItem Item( BattleCollision inCollision, BattleCollision.eCollisionType inType, float inX )
	{
		BattleCollision.CollisionItem item = inCollision.EntryCollision( inType, 100f, 30f );
		item.EnabelCollision();
		item.UpdateCollisoin( new Vector2( inX, 100f ), 0f );
		return item;
	}
}
