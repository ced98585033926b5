/*
 * Tests the task and fiber runtime directly, without loading a scene. Stub tasks write to a shared
 * log list, and each test compares that log with the exact order of calls. The tests cover how
 * PsychicsManager adds, updates and removes tasks, how a state change inside a task's state
 * machine takes effect, and how a World runs its fiber lanes before its children.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class RuntimeTests
{
	/// <summary>
	/// Logs its init, each update and its finish. It removes itself once its update count reaches
	/// RemoveAt; the default of -1 never matches, because the count starts at 1.
	/// </summary>
	class LogTask : TaskBase
	{
		public List<string> Log;
		public int RemoveAt = -1;
		int mUpdates;

		public LogTask( string inName, List<string> inLog ) : base( inName )
		{
			Log = inLog;
		}

		public override void DoInitTask()		{ Log.Add( Name + ":init" ); }
		public override void DoFinishTask()		{ Log.Add( Name + ":finish" ); }

		public override void UpdateTask()
		{
			Log.Add( Name + ":update" );
			if( ++mUpdates == RemoveAt )
			{
				RemoveTask();
			}
		}
	}

	[Fact]
	public void PsychicsManagerRunsTasksUntilTheyAreRemoved()
	{
		var log = new List<string>();
		var manager = new PsychicsManager();
		var doll = new LogTask( "ShikiDollChild", log );
		var shot = new LogTask( "Shot", log );
		var self = new LogTask( "Self", log ) { RemoveAt = 2 };
		manager.AddTask( doll );
		manager.AddTask( shot );
		manager.AddTask( self );
		Assert.Equal( new[] { "ShikiDollChild:init", "Shot:init", "Self:init" }, log );

		log.Clear();
		manager.UpdateTask();
		Assert.Equal( new[] { "ShikiDollChild:update", "Shot:update", "Self:update" }, log );

		log.Clear();
		manager.UpdateTask();
		// A task that removes itself during an update finishes at the end of that same step, after
		// its update line.
		Assert.Equal( new[] { "ShikiDollChild:update", "Shot:update", "Self:update", "Self:finish" }, log );
		Assert.False( self.IsAddTaskManager );
		Assert.True( self.IsFinish );

		log.Clear();
		manager.DeleteShikiPsychicsTask();
		manager.UpdateTask();
		// The deleted task finishes before the remaining doll updates in the same step.
		Assert.Equal( new[] { "Shot:finish", "ShikiDollChild:update" }, log );
		Assert.True( manager.IsEnableTask( doll ) );
		Assert.False( manager.IsEnableTask( shot ) );
		Assert.False( shot.IsAddTaskManager );

		log.Clear();
		manager.AddTask( shot );
		// Adding a removed task again runs its init again and clears IsFinish.
		Assert.False( shot.IsFinish );
		manager.DeleteAllTask();
		manager.UpdateTask();
		Assert.Equal( new[] { "Shot:init", "Shot:finish", "ShikiDollChild:finish" }, log );
		Assert.False( doll.IsAddTaskManager );
	}

	class StateTask : TaskBase
	{
		public List<string> Log = new List<string>();

		public StateTask() : base( "StateTask" )
		{
			State.Add( new StateFuncs.StateFuncBase( "Wait", Func_Wait ) );
			State.Add( new StateFuncs.StateFuncBase( "End", Func_End, Func_EndInit ) );
		}

		public override void DoInitTask()	{ State.SetState( "Wait" ); }
		public override void UpdateTask()	{ State.Update(); }

		void Func_Wait()
		{
			Log.Add( "wait" + State.Count );
			// A state set here takes effect on the next Update, where EndInit and then End run
			// with Count and Timer back at zero.
			if( State.Count == 2 )
			{
				State.SetState( "End" );
				Log.Add( "set " + State.GetStateName() );
			}
		}

		void Func_EndInit()	{ Log.Add( "endinit" + State.Count ); }

		void Func_End()
		{
			Log.Add( "end" + State.Count + " " + State.Timer.ToString( "0.000" ) );
			RemoveTask();
		}
	}

	[Fact]
	public void StateSetByAStateRunsFromTheNextStep()
	{
		var manager = new TaskManager();
		var task = new StateTask();
		manager.AddTask( task );
		for( int i = 0; i < 6; i++ )
		{
			manager.UpdateTask();
		}

		// Six updates produce three Wait steps (counts 0, 1 and 2), then End's init and body on
		// the fourth. The task is gone after that, so the last two updates add nothing.
		Assert.Equal( new[] { "wait0", "wait1", "wait2", "set End", "endinit0", "end0 0.000" }, task.Log );
		Assert.False( task.IsAddTaskManager );

		task.State.SetState( "Wait" );
		task.State.Update();
		task.State.Update();
		Assert.Equal( 2, task.State.Count );
		// Timer grows by 1/60 on each Update: two updates give 2/60.
		Assert.Equal( 2f / 60f, task.State.Timer, 4 );

		task.State.SetState( null );
		task.State.Update();
		Assert.Null( task.State.GetStateName() );
		// With a null state, Update logs nothing, so the last entry is still "wait1" from the two
		// manual Wait steps.
		Assert.Equal( "wait1", task.Log[task.Log.Count - 1] );
	}

	class LaneFiber : mm.Fiber
	{
		List<string> mLog;
		int mRuns;

		public LaneFiber( List<string> inLog ) : base( (uint)mm.PRIORITY.USER )
		{
			mLog = inLog;
			Next( 0, Lane0First );
			Next( 1, () => mLog.Add( "lane1" ) );
		}

		void Lane0First()
		{
			mLog.Add( "lane0 first" );
			// Replaces lane 0's step, so later updates run Lane0Loop, while lane 1 keeps its step
			// on every update.
			Next( Lane0Loop );
		}

		void Lane0Loop()
		{
			mLog.Add( "lane0 loop" );
			if( ++mRuns == 2 )
			{
				// The second loop kills the fiber. Settle then runs in that same update, after the
				// lanes and before the child, and the fourth update runs only the child.
				Kill();
			}
		}

		protected override void boot()		{ mLog.Add( "boot" ); }
		protected override void settle()	{ mLog.Add( "settle" ); }
	}

	class LogChild : mm.Object
	{
		List<string> mLog;

		public LogChild( List<string> inLog ) { mLog = inLog; }

		public override void OnUpdate() { mLog.Add( "child" ); }
	}

	[Fact]
	public void WorldRunsItsFibersLaneByLaneBeforeItsChildren()
	{
		new GameObject( "MonsterManager" ).AddComponent<MonsterManager>();
		var log = new List<string>();
		var world = new mm.World();
		world.AttachChild( new LogChild( log ) );
		world.FiberManager.Attach( new LaneFiber( log ) );

		for( int i = 0; i < 4; i++ )
		{
			world.Update();
		}

		Assert.Equal( new[] {
			"boot", "lane0 first", "lane1", "child",
			"lane0 loop", "lane1", "child",
			"lane0 loop", "lane1", "settle", "child",
			"child" }, log );
	}
}
