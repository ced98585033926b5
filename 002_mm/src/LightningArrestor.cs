/*
 * Fires a tap-triggered lightning psychic. After a short delay it launches one bolt from the
 * player's shot offset toward the touched point. At rank C it launches two bolts instead, fanned
 * to either side of that line. It then waits until every bolt has finished before removing itself.
 * Bolts are pooled LightningChildTask objects built once in the constructor: DoInitTask captures
 * the touch, UpdateTask runs the Shot and then Wait states, and DoFinishTask forces any bolt still
 * running into its end animation.
 */
using UnityEngine;

public class LightningArrestor : PsychicsBase
{
	public LightningArrestor(BattleBadge inParentBadge) : base("LightningArrestor", inParentBadge)
	{
		base.PsychicAction = BattleBadge.eActionType.PSYCHICS_SHOT;
		this.IsLandOnly = true;
		SpritePrefab spritePrefab = BattleManager.GetBattleManager.BattlePrefab;
		SpritePrefab.PrefabInfo spriteInfo = spritePrefab.AddSpritePrefab("SlashThunder", "Player/psychics/BtlPsy_SlashThunder");
		this.ParentBadge.CreateBadgeSprite(spriteInfo);
		// Rank C needs two children because it fires two bolts at once; every other rank fires
		// one.
		int num = 1;
		if (this.ParentBadge.Param.PsychicsRank == BadgeParam.ePsychicsRank.C)
		{
			num = 2;
		}
		this.ChildTaskList = new LightningShotChild.LightningChildTask[num];
		for (int i = 0; i < num; i++)
		{
			this.ChildTaskList[i] = new LightningShotChild.LightningChildTask(this, spriteInfo);
		}
		// RankValue[0] is divided by 60 and later counted down by each bolt with Time.deltaTime,
		// so a value of 120 keeps a bolt looping for 2 seconds.
		this.LoopFrame = base.RankParam.RankValue[0] / 60f;
		base.State.Add(new StateFuncs.StateFuncBase("Shot", new StateFuncs.dStateFunc(this.Func_Shot), null));
		base.State.Add(new StateFuncs.StateFuncBase("Wait", new StateFuncs.dStateFunc(this.Func_Wait), null));
	}

	private LightningShotChild.LightningChildTask[] ChildTaskList { get; set; }

	private float IntervalFrame { get; set; }

	private float LoopFrame { get; set; }

	private Vector2 TouchPosition { get; set; }

	public override void ReleaseTexture()
	{
		foreach (LightningShotChild.LightningChildTask lightningChildTask in this.ChildTaskList)
		{
			lightningChildTask.ReleaseTexture();
		}
		this.ChildTaskList = null;
	}

	public override bool GetIsBootPsychic(bool inIsBoot)
	{
		// Only a click starts this psychic; the inIsBoot argument is not consulted.
		return this.PlayerObject.BattleTouch.TouchCommand == BattleTouch.eTouchCommand.CLICK;
	}

	private void Func_Shot()
	{
		this.IntervalFrame -= Time.deltaTime;
		// The delay is set in DoInitTask, so the single shot happens once about 0.083 seconds have
		// passed; the state then moves to Wait and never returns to Shot.
		if (this.IntervalFrame <= 0f)
		{
			this.ShotProcess();
			base.State.SetState("Wait");
		}
	}

	private void Func_Wait()
	{
		bool flag = true;
		foreach (LightningShotChild.LightningChildTask lightningChildTask in this.ChildTaskList)
		{
			if (!lightningChildTask.IsProcessIdle)
			{
				flag = false;
				break;
			}
		}
		// The task ends only when no child bolt is still running; a child becomes idle again in
		// its own DoFinishTask.
		if (flag)
		{
			this.RemoveTask();
		}
	}

	private int ShotProcess()
	{
		Vector2 shotOffsetPosition = this.PlayerObject.GetShotOffsetPosition(this.TouchPosition);
		if (this.ParentBadge.Param.PsychicsRank != BadgeParam.ePsychicsRank.C)
		{
			this.EntryChildTask(shotOffsetPosition, this.TouchPosition);
		}
		else
		{
			// Only the direction matters here: the child normalizes release minus start, so the
			// 300 length does not change the bolt's own 900 length. Example: a touch straight
			// right of the offset gives (300,0), which is rotated by plus and minus 22.5 degrees
			// for the two bolts.
			Vector2 vector = this.TouchPosition - shotOffsetPosition;
			vector = vector.normalized * 300f;
			Vector2 inReleasePosition = Utility.Vector2AddRotate(vector, 22.5f);
			Vector2 inReleasePosition2 = Utility.Vector2AddRotate(vector, -22.5f);
			this.EntryChildTask(shotOffsetPosition, shotOffsetPosition + inReleasePosition);
			this.EntryChildTask(shotOffsetPosition, shotOffsetPosition + inReleasePosition2);
		}
		this.ParentBadge.UseFlash();
		return this.ParentBadge.UsePsychics();
	}

	private void EntryChildTask(Vector2 inStartPosition, Vector2 inReleasePosition)
	{
		// Starts the first idle child; if every child is busy the call starts nothing.
		foreach (LightningShotChild.LightningChildTask lightningChildTask in this.ChildTaskList)
		{
			if (lightningChildTask.IsProcessIdle)
			{
				lightningChildTask.ProcessStart(inStartPosition, inReleasePosition, LightningShotChild.eLightningType.Arrestor, this.LoopFrame);
				base.BattleManagerObject.PsychicsTaskManager.AddTask(lightningChildTask);
				break;
			}
		}
	}

	public override void UpdateTask()
	{
		// A cancel removes the task before the state update runs.
		if (base.GetIsCancelPsychics())
		{
			this.RemoveTask();
			return;
		}
		base.State.Update();
	}

	public override void DoInitTask()
	{
		base.PsychicsHandle = this.PlayerObject.SetUsePsychics();
		this.IntervalFrame = 0.083333336f;
		// The touch position is read once here, so later touch movement does not steer the bolts.
		this.TouchPosition = this.PlayerObject.BattleTouch.TouchToScreenPos;
		this.PlayerObject.SetLookDir(this.TouchPosition);
		base.State.SetState("Shot");
	}

	public override void DoFinishTask()
	{
		base.PlayerObject.UnSetUsePsychics(base.PsychicsHandle);
		foreach (LightningShotChild.LightningChildTask lightningChildTask in this.ChildTaskList)
		{
			// Only busy children are told to end; LightningEnd itself ignores a child already in
			// its End state.
			if (!lightningChildTask.IsProcessIdle)
			{
				lightningChildTask.LightningEnd();
			}
		}
	}

	private const float cIntervalSetFrame = 0.083333336f;

	private const float cWayThunderDeg = 22.5f;

	private const float cWayThunderLength = 300f;
}
