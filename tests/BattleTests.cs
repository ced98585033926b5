using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The damage rules of BattleDamage (player damage, attribute resistance, invincibility, dodge and
// guard), called on the game's own battle objects. The rules are BattleDamage's private steps, so
// they are reached by name.
[Collection("Engine")]
public class BattleTests
{
	static object Call( string inMethod, params object[] inArgs )
	{
		MethodInfo method = typeof( BattleDamage ).GetMethod( inMethod, BindingFlags.NonPublic | BindingFlags.Static );
		Assert.NotNull( method );
		try {
			return method.Invoke( null, inArgs );
		}
		catch( TargetInvocationException e ) {
			throw e.InnerException;
		}
	}

	static DamageParam.DamageData Data( int inAttack, DamageParam.eAttribute inAttribute, bool inIsPlayer, bool inIsUG, bool inIsSpecial, int inHitInvalid )
	{
		return new DamageParam.DamageData( "test", 0, inAttack, 0, 0, inHitInvalid, Vector3.zero, 0, 0,
			(int)inAttribute, inIsPlayer, inIsUG, false, false, inIsSpecial, false, 0, 0 );
	}

	static BattleObject.AttackParam Attack( int inPower )
	{
		BattleObject.AttackParam param = new BattleObject.AttackParam();
		param.Power = inPower;
		param.AttackUp = 100;
		param.AttackDown = 100;
		return param;
	}

	static BattlePlayer Player( int inDefence )
	{
		BattlePlayer player = new GameObject( "Player" ).AddComponent<BattlePlayer>();
		player.MaxHP = 100;
		player.HP = 100;
		player.BaseDefence = inDefence;
		return player;
	}

	static BattleMonster Monster( int inRegSla, int inRegPsy )
	{
		BattleMonster monster = new GameObject( "Monster" ).AddComponent<BattleMonster>();
		monster.RegSla = inRegSla;
		monster.RegPsy = inRegPsy;
		return monster;
	}

	static int PlayerDamage( PlayerParam.eDifficultyType inDifficulty, int inRound, int inDefence, int inPower, int inAttack )
	{
		BattleParam param = new BattleParam();
		param.Difficulty = inDifficulty;
		param.Round = inRound;
		BattlePlayer player = Player( inDefence );
		return (int)Call( "CalcPlayerDamage", player, Data( inAttack, DamageParam.eAttribute.None, false, true, false, 0 ), Attack( inPower ), Vector2.zero );
	}

	[Fact]
	public void PlayerDamageFollowsDifficultyAndRound()
	{
		// Easy halves it, Hard doubles it, and the second round of a chain adds 20%.
		Assert.Equal( 15, PlayerDamage( PlayerParam.eDifficultyType.Easy, 0, 0, 20, 10 ) );
		Assert.Equal( 60, PlayerDamage( PlayerParam.eDifficultyType.Hard, 0, 0, 20, 10 ) );
		Assert.Equal( 36, PlayerDamage( PlayerParam.eDifficultyType.Normal, 1, 0, 20, 10 ) );
	}

	[Fact]
	public void PlayerDamageNeverHeals()
	{
		Assert.Equal( 0, PlayerDamage( PlayerParam.eDifficultyType.Normal, 0, 100, 20, 10 ) );
	}

	[Fact]
	public void ResistanceFollowsTheAttackAttribute()
	{
		BattleMonster monster = Monster( 50, 150 );
		Assert.Equal( 50, (int)Call( "CalcDamageResist", monster, Data( 10, DamageParam.eAttribute.Slash, true, true, false, 0 ), false ) );
		Assert.Equal( 150, (int)Call( "CalcDamageResist", monster, Data( 10, DamageParam.eAttribute.Psychics, true, true, false, 0 ), false ) );
		Assert.Equal( 100, (int)Call( "CalcDamageResist", monster, Data( 10, DamageParam.eAttribute.None, true, true, false, 0 ), false ) );
	}

	[Fact]
	public void SynchroHitIgnoresResistanceButKeepsWeakness()
	{
		Assert.Equal( 100, (int)Call( "CalcDamageResist", Monster( 50, 150 ), Data( 10, DamageParam.eAttribute.Slash, true, true, false, 0 ), true ) );
		Assert.Equal( 150, (int)Call( "CalcDamageResist", Monster( 50, 150 ), Data( 10, DamageParam.eAttribute.Psychics, true, true, false, 0 ), true ) );
	}

	[Fact]
	public void InvincibilityBlocksHitsByWhoseFrameRuns()
	{
		BattleMonster monster = Monster( 100, 100 );
		DamageParam.DamageData ug = Data( 10, DamageParam.eAttribute.Slash, true, true, false, 0 );
		DamageParam.DamageData partner = Data( 10, DamageParam.eAttribute.Slash, true, false, false, 0 );
		DamageParam.DamageData special = Data( 10, DamageParam.eAttribute.Slash, true, true, true, 0 );

		Assert.False( (bool)Call( "IsCheckInvalid", monster, ug ) );

		monster.InvalidFrame = 0.5f;
		Assert.True( (bool)Call( "IsCheckInvalid", monster, ug ) );
		Assert.False( (bool)Call( "IsCheckInvalid", monster, partner ) );
		// A special attack goes through invincibility frames.
		Assert.False( (bool)Call( "IsCheckInvalid", monster, special ) );

		monster.InvalidFrame = 0f;
		monster.InvalidFramePartner = 0.5f;
		Assert.True( (bool)Call( "IsCheckInvalid", monster, partner ) );
		Assert.False( (bool)Call( "IsCheckInvalid", monster, ug ) );

		// The ignore flag blocks everything, special attacks too.
		monster.SetFlag( BattleObject.eFlag.IGNORE );
		Assert.True( (bool)Call( "IsCheckInvalid", monster, special ) );
	}

	[Fact]
	public void DodgingTargetAsksToDodge()
	{
		BattleMonster monster = Monster( 100, 100 );
		Assert.False( (bool)Call( "IsCheckDodge", monster ) );

		monster.SetFlag( BattleObject.eFlag.DODGE );
		Assert.True( (bool)Call( "IsCheckDodge", monster ) );
		Assert.Equal( BattleObject.eRequestType.DODGE, monster.Request );
	}

	[Fact]
	public void TargetNotGuardingTakesTheHit()
	{
		BattleMonster monster = Monster( 100, 100 );
		DamageParam.DamageData data = Data( 10, DamageParam.eAttribute.Slash, true, true, false, 30 );
		Assert.False( (bool)Call( "IsCheckGuard", monster, data, Vector2.zero ) );
		// No guard, so no guard invincibility was given.
		Assert.Equal( 0f, monster.InvalidFrame );
	}

	// The field scan's encounter: its symbol's monster set goes into the battle parameters as a random
	// encounter and the Battle scene loads; after the opening scroll and READY the battle is in its main
	// state with the set's monster entered, frame by frame without an exception. inSetup runs before the
	// Battle scene loads, inJob once the battle is in its main state, or with inAtPreparationEnd on the
	// frame its preparation ends.
	internal static void Encounter( Action inSetup, Action<BattleManager> inJob, bool inAtPreparationEnd = false )
	{
		FromTheTitle( () => {
			BattleParam param = BattleParam.GetBattleParam;
			param.EnemySet[0] = mm.EMonsterSet.EBTL_S4_01;
			if( inSetup != null ) inSetup();
			BattleParam.CreateGlobalToBattleParam( BattleParam.eBattleID.RandomEncount );
			BattleManager before = BattleManager.GetBattleManager;
			Utility.ChangeLoadLevel( "Battle" );
			if( inAtPreparationEnd ) {
				for( int i = 0; i < 420 && ( BattleManager.GetBattleManager == before || BattleManager.GetBattleManager.IsPreparation ); i++ ) {
					Host.Run( 1, new Dictionary<int, List<string[]>>() );
				}
			}
			else {
				Host.Run( 420, new Dictionary<int, List<string[]>>() );
			}

			BattleManager manager = BattleManager.GetBattleManager;
			Assert.Equal( "Battle", Application.loadedLevelName );
			// The main state begins on the frame after the preparation ends.
			if( !inAtPreparationEnd ) Assert.Equal( "Main", manager.DebugStateString );
			Assert.False( manager.IsPreparation );
			Assert.Single( manager.EnemyList );
			Assert.Equal( manager.Player.MaxHP, manager.Player.HP );
			if( inJob != null ) inJob( manager );
		} );
	}

	// The program from its start to the title, in a fresh data folder, then inJob.
	internal static void FromTheTitle( Action inJob )
	{
		string data = Path.Combine( Path.GetTempPath(), "battle-tests-" + Guid.NewGuid().ToString( "N" ) );
		string oldResources = Engine.ResourcesFolder;
		// The placeholder materials and prefabs sit in Resources/ at the top of the tree.
		string dir = AppContext.BaseDirectory;
		while( dir != null && !Directory.Exists( Path.Combine( dir, "Resources", "Prefabs" ) ) ) dir = Path.GetDirectoryName( dir );
		Engine.ResourcesFolder = Path.Combine( dir, "Resources" );
		try {
			Host.Start( Path.Combine( AppContext.BaseDirectory, "scenes.txt" ), data );
			// The monsters seed their dice from the clock; a run is the same for the same seed.
			typeof( mm.Monster ).GetField( "seed", BindingFlags.NonPublic | BindingFlags.Static ).SetValue( null, 0 );
			Host.Run( 30, new Dictionary<int, List<string[]>>() );
			inJob();
		}
		finally {
			Engine.ResourcesFolder = oldResources;
			if( Directory.Exists( data ) ) Directory.Delete( data, true );
		}
	}

	[Fact]
	public void EncounterStartsTheBattleWithItsMonsterSet()
	{
		Encounter( null, null );
	}

	// A tap (began and ended on the next frame) at a battle screen position.
	internal static void Tap( Vector2 inScreenPos )
	{
		// The battle reads touches through its touch camera.
		Vector3 touch = BattleCamera.GetBattleCamera.GetTouchCamera().WorldToScreenPoint( CalcCamera.ScreenToGlobal( inScreenPos ) );
		string x = touch.x.ToString( System.Globalization.CultureInfo.InvariantCulture );
		string y = touch.y.ToString( System.Globalization.CultureInfo.InvariantCulture );
		Dictionary<int, List<string[]>> touches = new Dictionary<int, List<string[]>>();
		touches[0] = new List<string[]> { new string[] { "0", x, y, "Began" } };
		touches[1] = new List<string[]> { new string[] { "1", x, y, "Ended" } };
		Host.Run( 2, touches );
	}

	internal static string PlayerState( BattleManager inManager )
	{
		return ( (StateFuncs)typeof( BattleObject ).GetProperty( "State", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance ).GetValue( inManager.Player ) ).GetStateName();
	}

	// Badge 0 in the player's first slot: a touch shot (STRAIGHTSHOT_T) with a stock of shots.
	const int cShotBadge = 0;
	const int cPartnerBadge = 304;

	internal static void SetShotBadge( int inStock, int inAttack )
	{
		BadgeParam.BadgeData badge = BadgeParam.GetBadgeData( cShotBadge );
		sSaved = new object[] { Copy( badge ), Copy( BadgeParam.GetBadgeData( cPartnerBadge ) ) };
		badge.PsychicsID = BadgeParam.ePsychicsType.STRAIGHTSHOT_T;
		badge.PsychicsRank = BadgeParam.ePsychicsRank.B;
		badge.GaugeType = BadgeParam.eBadgeGaugeType.STOCK;
		badge.GaugeBase = inStock;
		badge.AttackBase = inAttack;
		// Badges work only with a partner beside the player; the partner's badge (304) holds her psychic.
		PlayerParam.GetPlayerParam.Neku.Partner = PlayerParam.ePartnerType.Shiki;
		BadgeParam.BadgeData partner = BadgeParam.GetBadgeData( cPartnerBadge );
		partner.PsychicsID = BadgeParam.ePsychicsType.SHIKI;
		partner.GaugeType = BadgeParam.eBadgeGaugeType.NORMAL;
		partner.GaugeBase = 100;
		BadgeSet.GetBadgeSet( BadgeSet.eBadgeSet.GLOBAL ).SetBadgeArray[0] = new PlayerParam.SetBadgeInfo( cShotBadge, 1, PlayerParam.eBadgeSlotType.Main );
	}

	// The two rows as the table ships them, put back after the test.
	static object[] sSaved;

	static object Copy( object inFrom, object inTo = null )
	{
		inTo = inTo ?? System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject( inFrom.GetType() );
		foreach( FieldInfo field in inFrom.GetType().GetFields( BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance ) ) field.SetValue( inTo, field.GetValue( inFrom ) );
		return inTo;
	}

	internal static void ClearShotBadge()
	{
		if( sSaved == null ) return;
		Copy( sSaved[0], BadgeParam.GetBadgeData( cShotBadge ) );
		Copy( sSaved[1], BadgeParam.GetBadgeData( cPartnerBadge ) );
		sSaved = null;
	}

	// Taps the monster whenever it stands far enough beside the player for the touch shot's angle to
	// reach it, until a shot hits; gives the taps made and the monster's HP just before the hit.
	static int ShootUntilHit( BattleManager inManager, BattleBadge inBadge, BattleMonster inMonster, out int outHP )
	{
		int taps = 0;
		outHP = inMonster.HP;
		int wait = 0;
		for( int frame = 0; frame < 3600 && inBadge.Psychics.ComboCount == 0; frame++ ) {
			outHP = inMonster.HP;
			if( --wait <= 0 && Mathf.Abs( inMonster.DrawPosition.x - inManager.Player.ScreenPosition.x ) > 200f && PlayerState( inManager ) == "Idle" ) {
				Tap( inMonster.DrawPosition - new Vector2( 0f, inMonster.Height / 2f ) );
				taps++;
				wait = 40;
			}
			else {
				Host.Run( 1, new Dictionary<int, List<string[]>>() );
			}
		}
		return taps;
	}

	// A tap on the monster fires the badge's touch shot; the hit takes off what BattleDamage computes
	// from the shot's damage data and the psychic's attack.
	[Fact]
	public void TouchShotHitsTheEnemy()
	{
		try {
			Encounter( () => SetShotBadge( 99, 10 ), manager => {
				BattleBadge badge = (BattleBadge)manager.BadgeList[0];
				BattleMonster monster = (BattleMonster)manager.EnemyList[0];
				int hp;
				ShootUntilHit( manager, badge, monster, out hp );
				Assert.Equal( 1, badge.Psychics.ComboCount );
				DamageParam.DamageData data = DamageParam.GetDamageParam( DamageParam.eDamageID.STRAIGHT_N_WAVE );
				int damage = (int)Call( "CalcEnemyDamage", monster, data, badge.Psychics.AttackParam );
				Assert.True( damage > 0 );
				Assert.Equal( hp - damage, monster.HP );
			} );
		}
		finally {
			ClearShotBadge();
		}
	}

	// A stock badge starts full and each shot takes one from its stock.
	[Fact]
	public void StockBadgeSpendsOnePerShot()
	{
		try {
			Encounter( () => SetShotBadge( 5, 10 ), manager => {
				BattleBadge badge = (BattleBadge)manager.BadgeList[0];
				Assert.Equal( BattleBadge.eBadgeState.EXEC, badge.Status );
				Assert.Equal( 5f, badge.UseMax );
				Assert.Equal( 5f, badge.UseNow );
				Tap( new Vector2( 800f, 320f ) );
				Host.Run( 10, new Dictionary<int, List<string[]>>() );
				Assert.Equal( 4f, badge.UseNow );
			} );
		}
		finally {
			ClearShotBadge();
		}
	}

	// A stock badge whose last shot is spent reboots: it waits out its reboot time (frames at 60 a
	// second, counted in game time) and comes back with its stock full.
	[Fact]
	public void SpentStockBadgeRebootsFull()
	{
		const int cReBoot = 90;
		try {
			Encounter( () => {
				SetShotBadge( 3, 10 );
				BadgeParam.BadgeData data = BadgeParam.GetBadgeData( cShotBadge );
				data.ReBootType = BadgeParam.eBadgeReBootType.TIME;
				data.ReBootBase = cReBoot;
			}, manager => {
				BattleBadge badge = (BattleBadge)manager.BadgeList[0];
				Assert.Equal( 3f, badge.UseNow );
				badge.UseNow = 1;
				Tap( new Vector2( 800f, 320f ) );
				for( int i = 0; i < 10 && badge.Status == BattleBadge.eBadgeState.EXEC; i++ ) {
					Host.Run( 1, new Dictionary<int, List<string[]>>() );
				}
				Assert.Equal( BattleBadge.eBadgeState.REBOOT, badge.Status );
				Assert.Equal( 0f, badge.UseNow );
				int frames = 0;
				while( frames < 600 && badge.Status == BattleBadge.eBadgeState.REBOOT ) {
					Host.Run( 1, new Dictionary<int, List<string[]>>() );
					frames++;
				}
				Assert.Equal( BattleBadge.eBadgeState.EXEC, badge.Status );
				Assert.InRange( frames, cReBoot, cReBoot + 2 );
				Assert.Equal( 3f, badge.UseMax );
				Assert.Equal( 3f, badge.UseNow );
			} );
		}
		finally {
			ClearShotBadge();
		}
	}

	// A gauge badge that boots by time starts in BOOT and comes up, its gauge full, once its boot time
	// (frames at 60 a second, counted in game time from the end of the battle's preparation) has run.
	[Fact]
	public void TimeBootGaugeBadgeExecsAfterItsBootTime()
	{
		const int cBoot = 1200;
		try {
			Encounter( () => {
				SetShotBadge( 100, 10 );
				BadgeParam.BadgeData data = BadgeParam.GetBadgeData( cShotBadge );
				data.GaugeType = BadgeParam.eBadgeGaugeType.NORMAL;
				data.BootType = BadgeParam.eBadgeBootType.TIME;
				data.BootBase = cBoot;
			}, manager => {
				BattleBadge badge = (BattleBadge)manager.BadgeList[0];
				Assert.IsType<BattleBadgeGauge>( badge );
				Assert.Equal( BattleBadge.eBadgeState.BOOT, badge.Status );
				// The countdown takes a frame's time off the boot time each frame, the preparation's last
				// frame first, until it is below zero; the badge takes the request on its next update. In floats
				// 1200 frames leave it just above zero, so the badge comes up 1201 frames on.
				float time = cBoot / 60.0f;
				int expected = 0;
				while( !( time < 0.0f ) ) {
					time -= Time.deltaTime;
					expected++;
				}
				int frames = 0;
				while( frames < cBoot + 60 && badge.Status == BattleBadge.eBadgeState.BOOT ) {
					Host.Run( 1, new Dictionary<int, List<string[]>>() );
					frames++;
				}
				Assert.Equal( BattleBadge.eBadgeState.EXEC, badge.Status );
				Assert.Equal( expected, frames );
				Assert.Equal( 100f, badge.UseMax );
				Assert.Equal( 100f, badge.UseNow );
			}, true );
		}
		finally {
			ClearShotBadge();
		}
	}

	// A party the chapters give their noise symbols (99) holds the plain monster: it comes in away
	// from the player, the player's shot takes its HP, it walks up and strikes the player, and its
	// HP reaching 0 wins the battle, which ends in the result screen. Its experience from the monster table (10, at Normal 100%) levels the player up when it
	// is due, and its drop (a sure rate at the player's luck: item 1) is the battle's prize; the
	// player's save data holds the new level and experience and the save file keeps them.
	[Fact]
	public void WinningEndsInTheResultScreen()
	{
		try {
			Encounter( () => {
				BattleParam.GetBattleParam.EnemySet[0] = (mm.EMonsterSet)99;
				SetShotBadge( 5, 10 );
				PlayerParam.GetPlayerParam.Neku.Exp = 10;
				// The field scan hands the player's luck to the battle.
				BattleParam.GetBattleParam.Luck = PlayerParam.GetPlayerParam.Neku.Luck;
			}, manager => {
				BattleBadge badge = (BattleBadge)manager.BadgeList[0];
				BattleMonster monster = (BattleMonster)manager.EnemyList[0];
				Assert.Equal( mm.EMonster.Enm000_a, monster.MonsterId );
				int level = PlayerParam.GetPlayerParam.Neku.LevelNow;
				Assert.Equal( PlayerParam.eDifficultyType.Normal, BattleParam.GetBattleParam.Difficulty );
				badge.UseNow = badge.UseMax = 99;
				int hp;
				ShootUntilHit( manager, badge, monster, out hp );
				Assert.True( monster.HP < hp );
				for( int i = 0; i < 1800 && manager.Player.HP == manager.Player.MaxHP; i++ ) {
					Host.Run( 1, new Dictionary<int, List<string[]>>() );
				}
				Assert.True( manager.Player.HP < manager.Player.MaxHP );

				BattleObject.AttackParam atk = new BattleObject.AttackParam();
				atk.Power = 1000;
				atk.AttackUp = 100;
				atk.AttackDown = 100;
				BattleDamage.DirectDamage( monster, DamageParam.eDamageID.SWORD_00, atk, monster.ScreenPosition );
				Assert.Equal( 0, monster.HP );
				for( int i = 0; i < 20 && Application.loadedLevelName == "Battle"; i++ ) {
					Host.Run( 60, new Dictionary<int, List<string[]>>() );
				}
				Assert.Equal( "BattleResult", Application.loadedLevelName );

				BattleParam param = BattleParam.GetBattleParam;
				PlayerParam.NekuData neku = PlayerParam.GetPlayerParam.Neku;
				Assert.Equal( level + 1, neku.LevelNow );
				Assert.Equal( PlayerParam.PlayerGetNextExp( (uint)neku.LevelMax ), neku.Exp );
				Assert.Equal( 1, param.Prize[0].ID );
				Assert.Equal( 1, param.Prize[0].Num );

				Assert.Equal( SaveLoad.eSaveResult.Success, SaveLoad.BackUpProcess.AutoSaveProcess() );
				neku.LevelNow = 1;
				neku.Exp = 0;
				Assert.Equal( SaveLoad.eLoadResult.Success, SaveLoad.BackUpProcess.LoadProcess() );
				Assert.Equal( level + 1, PlayerParam.GetPlayerParam.Neku.LevelNow );
				Assert.Equal( PlayerParam.PlayerGetNextExp( (uint)neku.LevelMax ), PlayerParam.GetPlayerParam.Neku.Exp );
			} );
		}
		finally {
			ClearShotBadge();
		}
	}

	// A story battle by its battle id: its boss group on its field. The boss's attacks take the
	// player's HP (healed back so the player lives); once they have, a killing hit goes to the living
	// boss on each frame inKill allows, until the battle leaves the Battle scene.
	internal static void BossBattle( BattleParam.eBattleID inID, Func<BattleManager, bool> inKill )
	{
		BattleParam.CreateGlobalToBattleParam( inID );
		Utility.ChangeLoadLevel( "Battle" );
		Host.Run( 2, new Dictionary<int, List<string[]>>() );
		BattleObject.AttackParam atk = new BattleObject.AttackParam();
		atk.Power = 100000;
		atk.AttackUp = 100;
		atk.AttackDown = 100;
		bool hurt = false;
		for( int i = 0; i < 6000 && Application.loadedLevelName == "Battle"; i++ ) {
			BattlePlayer player = BattleManager.GetBattleManager.Player;
			hurt |= player.HP < player.MaxHP;
			player.HP = player.MaxHP;
			ArrayList enemies = BattleManager.GetBattleManager.EnemyList;
			BattleMonster boss = enemies.Count > 0 ? (BattleMonster)enemies[0] : null;
			if( hurt && boss != null && boss.HP > 0 && inKill( BattleManager.GetBattleManager ) ) {
				BattleDamage.DirectDamage( boss, DamageParam.eDamageID.SWORD_00, atk, boss.ScreenPosition );
			}
			Host.Run( 1, new Dictionary<int, List<string[]>>() );
		}
		Assert.True( hurt );
	}

	// The bat boss's field (E3_SPB_02's BOS_00) is made in BattleManager's Awake and sets its dark
	// lower field on MonsterManager, whose own Awake comes first: even in a program with no battle
	// before it, the monsters start on that field.
	[Fact]
	public void BatBossBattleStartsTheMonstersOnItsDarkLowerField()
	{
		FromTheTitle( () => {
			if( MonsterManager.Instance != null ) MonsterManager.Instance.Dispose();
			BattleParam.CreateGlobalToBattleParam( BattleParam.eBattleID.E3_SPB_02 );
			Utility.ChangeLoadLevel( "Battle" );
			Host.Run( 2, new Dictionary<int, List<string[]>>() );
			Assert.IsType<BattleFieldBat>( BattleField.GetBattleField );
			Assert.Equal( (int)BattleFieldBat.eBatFieldID.Under_Dark, MonsterManager.Instance.FieldID );
		} );
	}

	// BOSS03_01 (B6_SPB_01's BOS_03_01B) selects the direct battle kind as it appears: the battle
	// goes on, the boss fights, and only its death ends the battle, in the result screen.
	[Fact]
	public void BossSelectingTheDirectKindFightsToItsDeath()
	{
		FromTheTitle( () => {
			BossBattle( BattleParam.eBattleID.B6_SPB_01, battle => {
				BattleMonster boss = (BattleMonster)battle.EnemyList[0];
				Assert.IsType<mm.BOSS03_01>( boss.Monster );
				Assert.Equal( "Main", battle.DebugStateString );
				Assert.False( battle.IsFlag( BattleManager.eFlag.DIRECT_WIN ) );
				return boss.Monster.BtlMgr_GetFlag( mm.Monster.BTLMGR_FLG_DIRECT_WIN );
			} );
			Assert.Equal( "BattleResult", Application.loadedLevelName );
			Assert.Equal( 0, BattleParam.GetBattleParam.BossNowHP );
		} );
	}

	// BOSS10 (R3_SPB_01's BOS_10_0) sets the boss battle but never reads the gauge itself: as the
	// gauge's object its death empties the gauge, and the battle ends in the result screen.
	[Fact]
	public void BossThatLeavesTheGaugeToItsDamageFightsToItsDeath()
	{
		FromTheTitle( () => {
			BossBattle( BattleParam.eBattleID.R3_SPB_01, battle => {
				Assert.IsType<mm.BOSS10>( ( (BattleMonster)battle.EnemyList[0] ).Monster );
				return battle.DebugStateString == "Main";
			} );
			Assert.Equal( "BattleResult", Application.loadedLevelName );
			Assert.Equal( 0, BattleParam.GetBattleParam.BossNowHP );
		} );
	}

	// R7_SPB_01's first form (BOS_03_00) throws its kindan back in as badges each time they die, and
	// hands over to its next form, which joins the boss battle: that form's death ends the battle.
	[Fact]
	public void BossThrowingItsKindanBackFightsThroughItsFormsToItsDeath()
	{
		FromTheTitle( () => {
			BattleObject.AttackParam atk = new BattleObject.AttackParam();
			atk.Power = 100000;
			atk.AttackUp = 100;
			atk.AttackDown = 100;
			int frame = 0;
			int kindanKills = 0;
			bool nextForm = false;
			BossBattle( BattleParam.eBattleID.R7_SPB_01, battle => {
				frame++;
				foreach( BattleMonster m in battle.EnemyList.ToArray() ) {
					nextForm |= m.Monster is mm.BOSS03_01;
					if( frame % 60 == 0 && m.HP > 0 && !( m.Monster is mm.BOSS03_00 ) && battle.DebugStateString == "Main" ) {
						kindanKills += m.Monster is mm.ENM012 ? 1 : 0;
						BattleDamage.DirectDamage( m, DamageParam.eDamageID.SWORD_00, atk, m.ScreenPosition );
					}
				}
				return false;
			} );
			Assert.True( kindanKills > 1 );
			Assert.True( nextForm );
			Assert.Equal( "BattleResult", Application.loadedLevelName );
		} );
	}

	// The touch at a position of the UI camera's screen.
	static Vector2 UITouch( Vector2 inScreenPos )
	{
		UICamera ui = UICamera.GetUICamera();
		Rect draw = ui.GetDrawScreenRect();
		Rect pixel = ui.GetCamera().pixelRect;
		return new Vector2( pixel.x + pixel.width * ( inScreenPos.x - draw.xMin ) / draw.width,
			pixel.y + pixel.height * ( 1f - ( inScreenPos.y - draw.yMin ) / draw.height ) );
	}

	static void TapAt( Vector2 inTouch )
	{
		string x = inTouch.x.ToString( System.Globalization.CultureInfo.InvariantCulture );
		string y = inTouch.y.ToString( System.Globalization.CultureInfo.InvariantCulture );
		Dictionary<int, List<string[]>> touches = new Dictionary<int, List<string[]>>();
		touches[0] = new List<string[]> { new string[] { "0", x, y, "Began" } };
		touches[1] = new List<string[]> { new string[] { "1", x, y, "Ended" } };
		Host.Run( 2, touches );
	}

	// The player's HP reaching 0 loses the battle: with the item that allows a retry (739) held, the
	// game-over screen's menu comes up, and its first row (retry), tapped to pick and tapped again to
	// decide, loads the same battle again from its start.
	[Fact]
	public void LosingEndsInTheGameOverScreenAndItsRetry()
	{
		Encounter( () => ParameterUtility.ItemGet( 739, ParameterUtility.eItemGetFlag.Default ), manager => {
			BattleObject.AttackParam atk = new BattleObject.AttackParam();
			atk.Power = 10000;
			atk.AttackUp = 100;
			atk.AttackDown = 100;
			for( int i = 0; i < 600 && manager.Player.HP > 0; i++ ) {
				BattleDamage.DirectDamage( DamageParam.eDamageID.SWORD_00, atk, manager.Player.ScreenPosition );
				Host.Run( 1, new Dictionary<int, List<string[]>>() );
			}
			Assert.Equal( 0, manager.Player.HP );
			for( int i = 0; i < 600 && !manager.IsFlag( BattleManager.eFlag.ACTIVE_GAMEOVER ); i++ ) {
				Host.Run( 1, new Dictionary<int, List<string[]>>() );
			}
			Assert.True( manager.IsFlag( BattleManager.eFlag.ACTIVE_GAMEOVER ) );

			// The menu's first row sits 20 above the middle of the UI screen.
			Rect ui = UICamera.GetUICamera().GetDrawScreenRect();
			Vector2 retry = UITouch( new Vector2( ui.center.x, ui.center.y - 20f ) );
			for( int i = 0; i < 40 && BattleManager.GetBattleManager == manager; i++ ) {
				TapAt( retry );
				Host.Run( 30, new Dictionary<int, List<string[]>>() );
			}
			Assert.NotSame( manager, BattleManager.GetBattleManager );
			Assert.Equal( "Battle", Application.loadedLevelName );
			Host.Run( 420, new Dictionary<int, List<string[]>>() );
			BattleManager again = BattleManager.GetBattleManager;
			Assert.Equal( "Main", again.DebugStateString );
			Assert.Equal( again.Player.MaxHP, again.Player.HP );
			Assert.Single( again.EnemyList );
			Assert.Equal( mm.EMonsterSet.EBTL_S4_01, BattleParam.GetBattleParam.CurrentEnemySetID );
		} );
	}

	// Escaping through the pause menu: the pause button in the screen's top-left corner stops the
	// battle, the escape button under the middle is tapped to pick and again to decide, and the
	// battle is put away (its badges with it) and the way back to the field is taken, counting the
	// escape.
	[Fact]
	public void PauseMenuEscapeReturnsToTheField()
	{
		Encounter( () => PlayerParam.GetPlayerParam.Neku.Partner = PlayerParam.ePartnerType.Shiki, manager => {
			Assert.Equal( 0, Global.GetFieldParam().EscapeCnt );
			Rect ui = UICamera.GetUICamera().GetDrawScreenRect();
			TapAt( UITouch( new Vector2( ui.xMin + 10f, ui.yMin + 10f ) ) );
			Assert.True( manager.IsPause );
			Vector2 escape = UITouch( new Vector2( ui.center.x, ui.center.y + 66f ) );
			TapAt( escape );
			TapAt( escape );
			for( int i = 0; i < 600 && Application.loadedLevelName == "Battle"; i++ ) {
				Host.Run( 1, new Dictionary<int, List<string[]>>() );
			}
			Assert.Equal( BattleManager.eEndResult.Escape, typeof( BattleManager ).GetProperty( "EndResult", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance ).GetValue( manager ) );
			Assert.NotEqual( "Battle", Application.loadedLevelName );
			Assert.Equal( 1, Global.GetFieldParam().EscapeCnt );
		} );
	}

	// The tutorial before a story battle: a tap away from its next icon does nothing; each tap on the
	// icon (layout 842,570, 94x64, in the bottom-right corner) turns a page, and the last page's tap
	// starts the battle.
	[Fact]
	public void TutorialPagesTappedThroughStartTheBattle()
	{
		FromTheTitle( () => {
			BattleParam.CreateGlobalToBattleParam( BattleParam.eBattleID.E1_SPB_01 );
			Utility.ChangeLoadLevel( "TutorialScene" );
			Host.Run( 1, new Dictionary<int, List<string[]>>() );
			for( int i = 0; i < 5; i++ ) {
				TapAt( new Vector2( 480f, 320f ) );
				Host.Run( 60, new Dictionary<int, List<string[]>>() );
			}
			Assert.Equal( "TutorialScene", Application.loadedLevelName );
			int taps = 0;
			for( ; taps < 20 && Application.loadedLevelName == "TutorialScene"; taps++ ) {
				TapAt( new Vector2( 889f, 38f ) );
				Host.Run( 60, new Dictionary<int, List<string[]>>() );
			}
			Assert.Equal( "Battle", Application.loadedLevelName );
			Assert.True( taps > 1 );
		} );
	}
}
