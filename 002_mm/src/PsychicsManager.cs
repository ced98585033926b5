/*
 * Extends the task manager with two bulk-cancel helpers. Each finishes every task in the
 * pending-add and running lists and queues it for deletion, skipping only the task names it lists.
 */
using UnityEngine;

// 超能力管理クラス.
public class PsychicsManager : TaskManager
{
	
	// 専用
	public void DeleteShikiPsychicsTask()
	{
		// The skipped names follow the name_NameID_BadgeIndex form built by PsychicsBase, so each
		// matches a specific ability without a badge index.
		foreach(TaskBase b in mAddTaskList)
		{
			// 例外名前なら外す
			if(b.Name == "ShikiDollChild" || b.Name == "Shiki_305_-1")
				continue;
			
			b.FinishTask();
            mDeleteTaskList.Add(b);
		}
		
		foreach(TaskBase b in mUpdateTaskList)
		{
			// 例外名前なら外す
			if(b.Name == "ShikiDollChild" || b.Name == "Shiki_305_-1")
				continue;
			
			b.FinishTask();
            mDeleteTaskList.Add(b);
		}
	}
	
	// 恋恋ドラムの吸収系超能力は除く
	public void DeleteBeatPsychicsTask()
	{
		// Same sweep as above with a single exempt task.
		foreach(TaskBase b in mAddTaskList)
		{
			// 例外名前なら外す
			if(b.Name == "Beat_308_-1")
				continue;
			
			b.FinishTask();
            mDeleteTaskList.Add(b);
		}
		
		foreach(TaskBase b in mUpdateTaskList)
		{
			// 例外名前なら外す
			if(b.Name == "Beat_308_-1")
				continue;
			
			b.FinishTask();
            mDeleteTaskList.Add(b);
		}
	}
}
