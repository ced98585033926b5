/// <summary>
/// A task a TaskManager runs: DoInitTask on AddTask, UpdateTask on every manager update after
/// that, DoFinishTask once when it is removed.
/// </summary>
public class TaskBase
{
	private TaskManager	mTaskManager;

	public TaskBase( string inName )
	{
		Name = inName;
		State = new StateFuncs();
	}

	public string		Name { get; private set; }

	// The task's own state machine; the task steps it from UpdateTask.
	public StateFuncs	State { get; private set; }

	// True once the task has been finished, until it is added again.
	public bool			IsFinish { get; private set; }

	// True from AddTask until the manager lets the task go.
	public bool			IsAddTaskManager { get { return mTaskManager != null; } }

	/// <summary>
	/// Finishes the task now and has its manager drop it at the end of the manager's update.
	/// </summary>
	public void RemoveTask()
	{
		if( mTaskManager != null )
		{
			mTaskManager.RemoveTask( this );
		}
	}

	public void FinishTask()
	{
		if( IsFinish )
		{
			return;
		}
		IsFinish = true;
		DoFinishTask();
	}

	public virtual void UpdateTask()
	{
	}

	public virtual void DoInitTask()
	{
	}

	public virtual void DoFinishTask()
	{
	}

	internal void SetTaskManager( TaskManager inManager )
	{
		mTaskManager = inManager;
		if( inManager != null )
		{
			IsFinish = false;
		}
	}

	internal TaskManager GetTaskManager()
	{
		return mTaskManager;
	}
}
