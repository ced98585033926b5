using System.Collections.Generic;
using Xunit;

[Collection("Engine")]
public class EnemyRuleTests
{
	// A fiber that logs each run of its lane and its settle.
	class Logged : mm.Fiber
	{
		readonly List<string> mLog;

		public Logged(List<string> log)
		{
			mLog = log;
			Next(0, () => mLog.Add("run"));
		}

		protected override void settle()
		{
			mLog.Add("settle");
		}
	}

	// A fiber that, on its first run, attaches a child fiber and kills it at once, as a monster's
	// task does when what it starts ends in the same frame.
	class Starter : mm.Fiber
	{
		public Starter(List<string> log)
		{
			Next(0, () => {
				Logged child = new Logged(log);
				Manager.Attach(child);
				child.Kill();
				Zombie();
			});
		}
	}

	// The child killed in the pass that attached it is settled once and never runs after.
	[Fact]
	public void FiberKilledInThePassThatAttachedItNeverRuns()
	{
		var log = new List<string>();
		var manager = new mm.FiberManager();
		manager.Attach(new Starter(log));

		manager.Execution();
		manager.Execution();
		manager.Execution();

		Assert.Equal(new string[] { "settle" }, log);
	}
}
