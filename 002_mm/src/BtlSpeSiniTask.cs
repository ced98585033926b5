
/// <summary>
/// Runs one special battle sequence as a task. The constructor creates the manager and registers a
/// callback that turns the battle manager's special object on before the cut-in. Each update
/// advances the sequence until it reports finished, then clears the wait and enemy flags, turns the
/// special object off and removes the task.
/// </summary>
public class BtlSpeSiniTask : TaskBase
{
	private SpecialBattleManager SpecialBattle;

	public BtlSpeSiniTask()
		: base("BtlSpeSini")
	{
		this.SpecialBattle = new SpecialBattleManager(false);
		this.SpecialBattle.BtlSpe_Sini_Entry(new SpecialBattleManager.SPBattle_CutInDelegate(this.Delegate_BeforeCutIn));
	}

	public override void DoInitTask()
	{
	}

	public override void DoFinishTask()
	{
	}

	public override void UpdateTask()
	{
		if (!this.SpecialBattle.IsFinished())
		{
			this.SpecialBattle.Update();
		}
		else
		{
			BattleManager.GetBattleManager.DeleteFlag(BattleManager.eFlag.BTL_FLAG_WAIT | BattleManager.eFlag.BTL_FLAG_ENEMY2);
			BattleManager.GetBattleManager.SetSpecialObject(false);
			this.RemoveTask();
		}
	}

	private void Delegate_BeforeCutIn()
	{
		BattleManager.GetBattleManager.SetSpecialObject(true);
	}
}
