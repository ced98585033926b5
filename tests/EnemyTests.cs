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

	void StartBattle(mm.EMonsterSet inSet)
	{
		StartTitle();
		BattleParam.GetBattleParam.EnemySet[0] = inSet;
		BattleParam.GetBattleParam.Chain = 1;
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

		foreach( mm.EMonster id in Enum.GetValues(typeof(mm.EMonster)) ) {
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
		mm.Monster m = mm.Monster.Factory(mm.EMonster.Enm000_a, 150f, 0f);
		BattleMonster.AddMonster(BattleMonster.WORLD_ID.UG, m);
		BattlePlayer player = BattlePlayer.GetBattlePlayer;
		int hp = player.HP;

		Host.Run(540, new Dictionary<int, List<string[]>>());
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
	}

	[Fact]
	public void ZZScratchBoss()
	{
		var w = new StreamWriter("/tmp/scratch_boss.txt");
		try {
		StartBattle(mm.EMonsterSet.BOS_01);
		w.WriteLine("field " + BattleField.GetBattleField.GetType().Name + " scene " + Application.loadedLevelName);
		mm.Monster m = mm.Monster.Factory(mm.EMonster.Boss01_a, 150f, 0f);
		w.WriteLine("type " + (m == null ? "null" : m.GetType().Name));
		BattleMonster.AddMonster(BattleMonster.WORLD_ID.UG, m);
		BattlePlayer player = BattlePlayer.GetBattlePlayer;
		for (int i = 0; i < 60; i++) {
			Host.Run(30, new Dictionary<int, List<string[]>>());
			w.WriteLine(i + " php " + player.HP + " pos " + m.BattleMonster.ScreenPosition + " hp " + m.BattleMonster.HP + " boss " + BattleParam.GetBattleParam.BossNowHP + "/" + BattleParam.GetBattleParam.BossMaxHP + " isboss " + BattleParam.GetBattleParam.IsBossBattle + " phase " + F(m, "_phase") + " seq " + F(m, "_seqBoss01") + " cnt " + F(m, "_cnt") + " fade " + (Global.CameraFade == null ? "null" : Global.CameraFade.CurrentColor.ToString()) + " off " + m.BtlEnm_IsOff());
			w.Flush();
		}
		} catch (Exception e) { w.WriteLine(e.ToString()); throw; }
		finally { w.Close(); }
	}

	static object F(object o, string n) { var f = o.GetType().GetField(n, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance); return f == null ? "?" : f.GetValue(o); }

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
	public void DeadFlagIsSetAndCleared()
	{
		var m = Make();
		m.SetFlag(mm.Monster.Flag.Idling);
		m.SetFlag(mm.Monster.Flag.Dead);
		m.ResetFlag(mm.Monster.Flag.Idling);

		Assert.Equal((uint)mm.Monster.Flag.Dead, m.GetFlag());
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
