using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class EnemyTests : IDisposable
{
	readonly string mDataFolder = Path.Combine(Path.GetTempPath(), "enemy-tests-" + Guid.NewGuid().ToString("N"));
	readonly string mOldResources = Engine.ResourcesFolder;
	readonly Action<string> mOldLog = Engine.Log;

	public void Dispose()
	{
		Engine.Log = mOldLog;
		Engine.ResourcesFolder = mOldResources;
		if( Directory.Exists(mDataFolder) ) Directory.Delete(mDataFolder, true);
	}

	// The program from its start to the title, then the battle the code's way with one monster set.
	void StartTitle()
	{
		Engine.Log = line => { };
		string dir = AppContext.BaseDirectory;
		while( dir != null && !Directory.Exists(Path.Combine(dir, "Resources", "mm")) ) dir = Path.GetDirectoryName(dir);
		Engine.ResourcesFolder = Path.Combine(dir, "Resources");
		Host.Start(Path.Combine(AppContext.BaseDirectory, "scenes.txt"), mDataFolder);
		Host.Run(30, new Dictionary<int, List<string[]>>());
	}

	void StartBattle(mm.EMonsterSet inSet, Action inSetup = null)
	{
		StartTitle();
		BattleParam.GetBattleParam.EnemySet[0] = inSet;
		BattleParam.GetBattleParam.Chain = 1;
		if( inSetup != null ) inSetup();
		BattleParam.CreateGlobalToBattleParam(BattleParam.eBattleID.RandomEncount);
		Utility.ChangeLoadLevel("Battle");
		Host.Run(2, new Dictionary<int, List<string[]>>());
	}

	// Every monster id through the factory: the class its Params label names, or none for the ids that
	// other monsters create themselves (the small BOSS00, the bind shots, the player boss).
	[Fact]
	public void FactoryCreatesTheClassEachLabelNames()
	{
		StartTitle();
		new GameObject("MonsterManager").AddComponent<MonsterManager>();
		// The two bosses that take their own field when made, as BattleField.EntryBattleField picks it for their sets.
		var fields = new Dictionary<string, BattleField> {
			{ "BOSS05", new GameObject("BattleField").AddComponent<BattleFieldCobra>() },
			{ "BOSS06", new GameObject("BattleField").AddComponent<BattleFieldDragon>() },
		};
		BattleField plain = new GameObject("BattleField").AddComponent<BattleField>();

		for( mm.EMonster id = 0; id <= mm.EMonster.BossPlayer01_a; id++ ) {
			string label = MonsterManager.Instance.Param[(int)id][mm.Params.Member.Label];
			BattleField field;
			(fields.TryGetValue(label.Length > 6 ? label.Substring(0, 6) : label, out field) ? field : plain).EntryBattleFieldParam();
			mm.Monster monster = mm.Monster.Factory(id, 0f, 0f);
			if( label.StartsWith("BOSS00SML") || label.Contains("BINDSHOT") || label.StartsWith("BOSSPLAYER") ) {
				Assert.Null(monster);
				continue;
			}
			Assert.NotNull(monster);
			Assert.StartsWith(monster.GetType().Name.ToUpper(), label);
		}
	}

	// An ordinary enemy in a battle: it walks up to the player, its strike takes the damage the code
	// computes ((power 0 + attack 20) at 100%), and a killing hit takes it out of the battle.
	[Fact]
	public void EnemyWalksStrikesAndDiesEndingTheBattle()
	{
		StartBattle(mm.EMonsterSet.Pig_10);
		Assert.True(RunUntil(() => !BattleManager.GetBattleManager.IsPreparation, 900));
		mm.Monster m = ((BattleMonster)BattleManager.GetBattleManager.EnemyList[0]).Monster;
		Assert.IsType<mm.ENM000>(m);
		BattlePlayer player = BattlePlayer.GetBattlePlayer;
		int hp = player.HP;

		// Its moves take random turns: the first strike comes within a few seconds.
		Assert.True(RunUntil(() => player.HP != hp, 1800));
		Assert.True(m.BattleMonster.ScreenPosition.x < 600f);
		Assert.Equal(hp - 20, player.HP);

		BattleObject.AttackParam atk = new BattleObject.AttackParam();
		atk.Power = 1000;
		atk.AttackUp = 100;
		atk.AttackDown = 100;
		BattleDamage.DirectDamage(m.BattleMonster, DamageParam.eDamageID.SWORD_00, atk, m.BattleMonster.ScreenPosition);
		Assert.Equal(0, m.BattleMonster.HP);
		Host.Run(120, new Dictionary<int, List<string[]>>());
		// Gone from the battle's enemy list: the battle's own win condition.
		Assert.Empty(BattleManager.GetBattleManager.EnemyList);
		Assert.True(RunUntil(() => Application.loadedLevelName == "BattleResult", 1200));
	}

	// The sword-slash badge flicked across the monster: the swing hits it (its HP falls) and, once the
	// player's swing ends, the player stands again and the battle goes on.
	[Fact]
	public void SlashBadgeFlickedAcrossTheEnemyHitsItAndTheBattleGoesOn()
	{
		BadgeParam.BadgeData badge = null;
		BadgeParam.BadgeData partner = null;
		BadgeParam.ePsychicsType psychics = BadgeParam.ePsychicsType.None;
		BadgeParam.eBadgeGaugeType partnerGauge = BadgeParam.eBadgeGaugeType.NONE;
		int partnerGaugeBase = 0;
		try {
			StartBattle(mm.EMonsterSet.EBTL_S4_01, () => {
				badge = BadgeParam.GetBadgeData(0);
				psychics = badge.PsychicsID;
				badge.PsychicsID = BadgeParam.ePsychicsType.SWORD_SLASH_S;
				// Badges work only with a partner beside the player; the partner's badge (304) holds her psychic.
				PlayerParam.GetPlayerParam.Neku.Partner = PlayerParam.ePartnerType.Shiki;
				partner = BadgeParam.GetBadgeData(304);
				partnerGauge = partner.GaugeType;
				partnerGaugeBase = partner.GaugeBase;
				partner.GaugeType = BadgeParam.eBadgeGaugeType.NORMAL;
				partner.GaugeBase = 100;
				BadgeSet.GetBadgeSet(BadgeSet.eBadgeSet.GLOBAL).SetBadgeArray[0] = new PlayerParam.SetBadgeInfo(0, 1, PlayerParam.eBadgeSlotType.Main);
			});
			BattleManager manager = BattleManager.GetBattleManager;
			Assert.True(RunUntil(() => !manager.IsPreparation, 900));
			BattleMonster enemy = (BattleMonster)manager.EnemyList[0];
			int hp = enemy.HP;
			Vector2 c = enemy.DrawPosition - new Vector2(0f, enemy.Height / 2f);
			Touch(new Vector2[] { c - new Vector2(80f, 0f), c, c + new Vector2(80f, 0f), c + new Vector2(80f, 0f) }, new string[] { "Began", "Moved", "Moved", "Ended" });
			Assert.Equal("PsychicsSlash", PlayerState(manager));
			Assert.True(RunUntil(() => enemy.HP < hp, 60));
			Assert.True(RunUntil(() => PlayerState(manager) == "Idle", 120));
			Host.Run(60, new Dictionary<int, List<string[]>>());
			Assert.Equal("Main", manager.DebugStateString);
		}
		finally {
			if( badge != null ) badge.PsychicsID = psychics;
			if( partner != null ) {
				partner.GaugeType = partnerGauge;
				partner.GaugeBase = partnerGaugeBase;
			}
		}
	}

	// One touch a frame at battle screen positions, through the battle's touch camera.
	internal static void Touch(Vector2[] inScreenPos, string[] inPhase)
	{
		var touches = new Dictionary<int, List<string[]>>();
		for( int i = 0; i < inScreenPos.Length; i++ ) {
			Vector3 t = BattleCamera.GetBattleCamera.GetTouchCamera().WorldToScreenPoint(CalcCamera.ScreenToGlobal(inScreenPos[i]));
			touches[i] = new List<string[]> { new string[] { i.ToString(), t.x.ToString(System.Globalization.CultureInfo.InvariantCulture), t.y.ToString(System.Globalization.CultureInfo.InvariantCulture), inPhase[i] } };
		}
		Host.Run(inScreenPos.Length, touches);
	}

	static string PlayerState(BattleManager inManager)
	{
		return ((StateFuncs)typeof(BattleObject).GetProperty("State", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance).GetValue(inManager.Player)).GetStateName();
	}

	// Runs frame by frame until inDone holds (asked once a frame), at most inFrames frames.
	internal static bool RunUntil(Func<bool> inDone, int inFrames)
	{
		for( int i = 0; i < inFrames; i++ ) {
			if( inDone() ) return true;
			Host.Run(1, new Dictionary<int, List<string[]>>());
		}
		return inDone();
	}

	// The boss crow on its own set's field (BOS_01: the plain BattleField). It comes in once its
	// set's crow has fallen: it passes, fades the screen, calls
	// its crows and glides at the player, whose HP falls by its glide's damage ((power 0 + attack
	// 50) at 100%; the crows' strikes take 35). A killing hit empties the boss gauge; the boss
	// explodes and the battle is won into the result.
	[Fact]
	public void BossGlidesStrikesAndDiesWinningTheBattle()
	{
		StartBattle(mm.EMonsterSet.BOS_01);
		Assert.IsType<BattleField>(BattleField.GetBattleField);
		BattleManager manager = BattleManager.GetBattleManager;
		Assert.True(RunUntil(() => !manager.IsPreparation, 900));
		BattleMonster crow = (BattleMonster)manager.EnemyList[1];
		Assert.IsType<mm.ENM011>(crow.Monster);
		mm.Monster m = ((BattleMonster)manager.EnemyList[0]).Monster;
		Assert.IsType<elledex.BOSS01>(m);
		BattleObject.AttackParam atk = new BattleObject.AttackParam();
		atk.Power = 1000;
		atk.AttackUp = 100;
		atk.AttackDown = 100;
		Assert.True(RunUntil(() => {
			BattleDamage.DirectDamage(crow, DamageParam.eDamageID.SWORD_00, atk, crow.ScreenPosition);
			return crow.HP <= 0;
		}, 600));
		Assert.True(BattleParam.GetBattleParam.IsBossBattle);
		Assert.Equal(m.BattleMonster.MaxHP, BattleParam.GetBattleParam.BossNowHP);

		int glide = m.BattleMonster.Atk.Power + DamageParam.GetDamageParam(DamageParam.eDamageID.BOS01_0_UG).Attack;
		BattlePlayer player = BattlePlayer.GetBattlePlayer;
		Vector2 start = m.BattleMonster.ScreenPosition;
		bool moved = false;
		int hp = player.HP;
		// The crows' strikes are healed away so that the player lives to meet the glide.
		Assert.True(RunUntil(() => {
			moved |= m.BattleMonster.ScreenPosition != start;
			bool hit = hp - player.HP == glide;
			if( player.HP < player.MaxHP / 2 ) player.HP = player.MaxHP;
			hp = player.HP;
			return hit;
		}, 3600));
		Assert.True(moved);

		BattleDamage.DirectDamage(m.BattleMonster, DamageParam.eDamageID.SWORD_00, atk, m.BattleMonster.ScreenPosition);
		Assert.Equal(0, m.BattleMonster.HP);
		Host.Run(2, new Dictionary<int, List<string[]>>());
		Assert.Equal(0, BattleParam.GetBattleParam.BossNowHP);
		Assert.True(RunUntil(() => manager.DebugStateString == "PostBattle", 2));
		// The explosion plays out, the boss leaves the battle and the win goes to the result.
		Assert.True(RunUntil(() => !manager.EnemyList.Contains(m.BattleMonster), 1200));
		Assert.True(RunUntil(() => Application.loadedLevelName == "BattleResult", 600));
	}

	class Probe : mm.Fiber
	{
		public Probe(uint priority, List<uint> log) : base(priority)
		{
			Next(0, () => log.Add(priority));
		}
	}

	class Dummy : mm.Monster
	{
	}

	static Dummy Make()
	{
		return new Dummy();
	}

	[Fact]
	public void FibersRunInPriorityOrder()
	{
		var log = new List<uint>();
		var manager = new mm.FiberManager();
		manager.Attach(new Probe(30, log));
		manager.Attach(new Probe(10, log));
		manager.Attach(new Probe(20, log));

		manager.Execution();

		Assert.Equal(new uint[] { 10, 20, 30 }, log);
	}

	[Fact]
	public void KilledFiberStopsAfterItsFrame()
	{
		var log = new List<uint>();
		var manager = new mm.FiberManager();
		var probe = new Probe(5, log);
		manager.Attach(probe);
		manager.Execution();
		probe.Kill();
		manager.Execution();
		manager.Execution();

		Assert.Equal(new uint[] { 5, 5 }, log);
	}

	[Fact]
	public void AnnihilationFiresOnceWhenEveryMonsterIsDead()
	{
		new GameObject("MonsterManager").AddComponent<MonsterManager>();
		var a = Make();
		var b = Make();
		var world = new mm.World();
		world.AttachChild(a);
		world.AttachChild(b);
		int fired = 0;
		world.AnnihilationAction = () => fired++;

		a.SetFlag(mm.Monster.Flag.Dead);
		world.Update();
		Assert.Equal(0, fired);

		b.SetFlag(mm.Monster.Flag.Dead);
		world.Update();
		world.Update();
		Assert.Equal(1, fired);
	}

	[Fact]
	public void EllipseAndCircleFollowTheAngle()
	{
		var m = Make();
		Vector2 c = m.BtlMath_Circle_Deg(90f, 10f);
		Vector2 e = m.BtlMath_Ellipse_Deg(90f, 100f, 0.5f);
		Vector2 r = m.BtlMath_Ellipse_Deg(0f, 100f, 0.5f);

		Assert.Equal(0f, c.x, 3);
		Assert.Equal(10f, c.y, 3);
		Assert.Equal(50f, e.y, 3);
		Assert.Equal(100f, r.x, 3);
		Assert.Equal(180f, m.BtlMath_RadToDeg(m.BtlMath_DegToRad(180f)), 3);
		Assert.Equal(Mathf.PI / 2f, m.BtlMath_AngleP2_2D(Vector2.zero, new Vector2(0f, 5f)), 4);
	}

	[Fact]
	public void MoveIsLimitedToTheSpeed()
	{
		var m = Make();
		Vector3 move = Vector3.zero;
		int frames = m.BtlMath_LimitMoveByP2Speed_3D(ref move, Vector3.zero, new Vector3(30f, 40f, 0f), 10f);

		Assert.Equal(5, frames);
		Assert.Equal(6f, move.x, 3);
		Assert.Equal(8f, move.y, 3);

		frames = m.BtlMath_LimitMoveByP2Speed_3D(ref move, Vector3.zero, new Vector3(3f, 4f, 0f), 10f);
		Assert.Equal(1, frames);
		Assert.Equal(5f, m.BtlMath_LengthP2_3D(Vector3.zero, move), 3);
	}

	[Fact]
	public void RatioIndexAndBitCount()
	{
		var m = Make();
		int[] tbl = { 50, 30, 20 };

		Assert.Equal(0, m.BtlMath_RatioIdx(tbl, 3, 49));
		Assert.Equal(1, m.BtlMath_RatioIdx(tbl, 3, 50));
		Assert.Equal(2, m.BtlMath_RatioIdx(tbl, 3, 99));
		Assert.Equal(3, mm.Monster.MATH_CountPopulation(0x0b));
		Assert.Equal(0, mm.Monster.MATH_CountPopulation(0));
	}
}
