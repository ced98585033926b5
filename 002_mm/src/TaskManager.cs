using System.Collections.Generic;

/// <summary>
/// Runs tasks: an added task starts (DoInitTask) at once, so what its start sets up is there for
/// the caller, and is updated on every UpdateTask from the next one until it is removed; removed
/// tasks are dropped at the end of UpdateTask.
/// </summary>
public class TaskManager
{
	// Added and started, updated from the next UpdateTask.
	protected List<TaskBase>	mAddTaskList = new List<TaskBase>();
	// Started, updated each UpdateTask.
	protected List<TaskBase>	mUpdateTaskList = new List<TaskBase>();
	// Finished, dropped from the lists at the end of UpdateTask.
	protected List<TaskBase>	mDeleteTaskList = new List<TaskBase>();

	// A null task (e.g. a badge's countdown already ended) is not added.
	public void AddTask( TaskBase inTask )
	{
		if( inTask == null )
		{
			return;
		}
		TaskManager owner = inTask.GetTaskManager();
		if( owner != null )
		{
			// Already running here: a task is held once.
			if( owner == this && !inTask.IsFinish )
			{
				return;
			}
			owner.DropTask( inTask );
		}
		mAddTaskList.Add( inTask );
		inTask.SetTaskManager( this );
		inTask.DoInitTask();
	}

	public void RemoveTask( TaskBase inTask )
	{
		inTask.FinishTask();
		if( !mDeleteTaskList.Contains( inTask ) )
		{
			mDeleteTaskList.Add( inTask );
		}
	}

	// Removes every task of this name.
	public void DeleteFindNameTask( string inName )
	{
		foreach( TaskBase task in mAddTaskList.ToArray() )
		{
			if( task.Name == inName )
			{
				RemoveTask( task );
			}
		}
		foreach( TaskBase task in mUpdateTaskList.ToArray() )
		{
			if( task.Name == inName )
			{
				RemoveTask( task );
			}
		}
	}

	// The task is added here and not finished.
	public bool IsEnableTask( TaskBase inTask )
	{
		if( inTask == null || inTask.IsFinish )
		{
			return false;
		}
		return mAddTaskList.Contains( inTask ) || mUpdateTaskList.Contains( inTask );
	}

	public void UpdateTask()
	{
		if( mAddTaskList.Count > 0 )
		{
			TaskBase[] addList = mAddTaskList.ToArray();
			mAddTaskList.Clear();
			foreach( TaskBase task in addList )
			{
				if( task.IsFinish )
				{
					continue;
				}
				mUpdateTaskList.Add( task );
			}
		}

		foreach( TaskBase task in mUpdateTaskList.ToArray() )
		{
			if( task.IsFinish || task.GetTaskManager() != this )
			{
				continue;
			}
			task.UpdateTask();
		}

		DeleteTaskProcess();
	}

	public void DeleteAllTask()
	{
		foreach( TaskBase task in mAddTaskList.ToArray() )
		{
			task.FinishTask();
			mDeleteTaskList.Add( task );
		}
		foreach( TaskBase task in mUpdateTaskList.ToArray() )
		{
			task.FinishTask();
			mDeleteTaskList.Add( task );
		}
		DeleteTaskProcess();
	}

	private void DeleteTaskProcess()
	{
		foreach( TaskBase task in mDeleteTaskList.ToArray() )
		{
			DropTask( task );
		}
		mDeleteTaskList.Clear();
	}

	private void DropTask( TaskBase inTask )
	{
		mAddTaskList.Remove( inTask );
		mUpdateTaskList.Remove( inTask );
		mDeleteTaskList.Remove( inTask );
		if( inTask.GetTaskManager() == this )
		{
			inTask.SetTaskManager( null );
		}
	}
}
