/*
 * Fires slash-triggered lightning bolts. The first slash launches a bolt after a short delay. Each
 * further slash made within half a second of the last shot launches another, until that window
 * lapses or UsePsychics returns 0. Each bolt starts where the slash line, extended back past its
 * trigger point, meets the edge of the camera's draw rectangle, and it runs toward the release
 * point. Bolts come from a pool of four LightningChildTask objects built in the constructor, and
 * the badge rank picks the bolt type.
 */
using System;
using UnityEngine;

public class LightningVolt : PsychicsBase
{
	public LightningVolt(BattleBadge inParentBadge) : base("LightningVolt", inParentBadge)
	{
		base.PsychicAction = BattleBadge.eActionType.PSYCHICS_SHOT;
		SpritePrefab spritePrefab = BattleManager.GetBattleManager.BattlePrefab;
		SpritePrefab.PrefabInfo spriteInfo = spritePrefab.AddSpritePrefab("SlashThunder", "Player/psychics/BtlPsy_SlashThunder");
		this.ParentBadge.CreateBadgeSprite(spriteInfo);
		this.ChildTaskList = new LightningShotChild.LightningChildTask[cChildTaskNum];
		for (int i = 0; i < cChildTaskNum; i++)
		{
			this.ChildTaskList[i] = new LightningShotChild.LightningChildTask(this, spriteInfo);
		}
		// Divided by 60 and then counted down by each bolt with Time.deltaTime, so 120 gives 2
		// seconds of loop.
		this.LoopFrame = base.RankParam.RankValue[0] / 60f;
		base.State.Add(new StateFuncs.StateFuncBase("Start", new StateFuncs.dStateFunc(this.Func_Start), null));
		base.State.Add(new StateFuncs.StateFuncBase("AddShot", new StateFuncs.dStateFunc(this.Func_AddShot), null));
	}

	private LightningShotChild.LightningChildTask[] ChildTaskList { get; set; }

	private Vector2 TriggerPosition { get; set; }

	private Vector2 ReleasePosition { get; set; }

	private float IntervalFrame { get; set; }

	private float LoopFrame { get; set; }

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
		return this.PlayerObject.BattleTouch.TouchCommand == BattleTouch.eTouchCommand.SLASH;
	}

	private void Func_Start()
	{
		this.IntervalFrame -= Time.deltaTime;
		if (this.IntervalFrame <= 0f)
		{
			// A return of 0 from UsePsychics ends the task without opening the follow-up window.
			if (this.ShotProcess() == 0)
			{
				this.RemoveTask();
				return;
			}
			// Opens the 0.5 second window in which another slash can fire.
			this.IntervalFrame = cWaitSetFrame;
			base.State.SetState("AddShot");
		}
	}

	private void Func_AddShot()
	{
		// Only a successful shot resets the window, so a new slash must arrive within 0.5 seconds
		// of the last shot.
		this.IntervalFrame -= Time.deltaTime;
		if (this.IntervalFrame <= 0f)
		{
			this.RemoveTask();
			return;
		}
		if (this.PlayerObject.BattleTouch.TouchCommand == BattleTouch.eTouchCommand.SLASH)
		{
			// Each new slash replaces both stored points, so the next bolt follows the newest
			// gesture.
			this.TriggerPosition = this.PlayerObject.BattleTouch.TriggerToScreenPos;
			this.ReleasePosition = this.PlayerObject.BattleTouch.TouchToScreenPos;
			this.PlayerObject.SetLookDir(this.ReleasePosition);
			if (this.ShotProcess() == 0)
			{
				this.RemoveTask();
				return;
			}
			this.IntervalFrame = cWaitSetFrame;
		}
	}

	private int ShotProcess()
	{
		Vector2 startPosition = this.CalcStartPosition(this.TriggerPosition, this.ReleasePosition);
		LightningShotChild.eLightningType inType = LightningShotChild.eLightningType.None;
		BadgeParam.ePsychicsRank psychicsRank = this.ParentBadge.Param.PsychicsRank;
		// Ranks A and B use the plain type, C the black type and D the other variant; any other
		// rank leaves the type as None.
		if (psychicsRank != BadgeParam.ePsychicsRank.A && psychicsRank != BadgeParam.ePsychicsRank.B)
		{
			if (psychicsRank != BadgeParam.ePsychicsRank.C)
			{
				if (psychicsRank == BadgeParam.ePsychicsRank.D)
				{
					inType = LightningShotChild.eLightningType.LightingVolt_Another;
				}
			}
			else
			{
				inType = LightningShotChild.eLightningType.LightingVolt_Black;
			}
		}
		else
		{
			inType = LightningShotChild.eLightningType.LightingVolt;
		}
		// Uses the first idle child of four; if all are busy no bolt starts, but UseFlash and
		// UsePsychics below still run.
		foreach (LightningShotChild.LightningChildTask lightningChildTask in this.ChildTaskList)
		{
			if (lightningChildTask.IsProcessIdle)
			{
				lightningChildTask.ProcessStart(startPosition, this.ReleasePosition, inType, this.LoopFrame);
				base.BattleManagerObject.PsychicsTaskManager.AddTask(lightningChildTask);
				break;
			}
		}
		this.ParentBadge.UseFlash();
		return this.ParentBadge.UsePsychics();
	}

	private Vector2 CalcStartPosition(Vector2 inTriggerPosition, Vector2 inReleasePosition)
	{
		// The direction points from the release point back toward the trigger, so the ray cast
		// from the release point finds the edge the slash came from.
		Vector2 direction = inTriggerPosition - inReleasePosition;
		direction.Normalize();
		Rect cameraDrawRect = BattleCamera.GetBattleCamera.CameraDrawRect;
		// The draw rectangle's diagonal is long enough for a ray starting inside it to reach any
		// edge.
		float rayLength = Mathf.Sqrt(cameraDrawRect.width * cameraDrawRect.width + cameraDrawRect.height * cameraDrawRect.height);
		Vector2 crossPoint = Vector2.zero;
		bool isCross = false;
		// Vertical edges are tested first, with the right or left one chosen by the sign of x; the
		// top or bottom edge is tried only if that misses. Example: a rect spanning x 0 to 960 and
		// y 0 to 640, with trigger (500,300) and release (700,300), gives direction (-1,0), a ray
		// to the left edge, and a start point of (0,300).
		if (direction.x > 0f)
		{
			Vector2 rayEnd = inReleasePosition + direction * rayLength;
			isCross = Utility.GetCrossLinePoint(inReleasePosition, rayEnd, new Vector2(cameraDrawRect.xMax, cameraDrawRect.yMin), new Vector2(cameraDrawRect.xMax, cameraDrawRect.yMax), out crossPoint);
		}
		else if (direction.x < 0f)
		{
			Vector2 rayEnd = inReleasePosition + direction * rayLength;
			isCross = Utility.GetCrossLinePoint(inReleasePosition, rayEnd, new Vector2(cameraDrawRect.xMin, cameraDrawRect.yMin), new Vector2(cameraDrawRect.xMin, cameraDrawRect.yMax), out crossPoint);
		}
		if (isCross)
		{
			return crossPoint;
		}
		if (direction.y > 0f)
		{
			Vector2 rayEnd = inReleasePosition + direction * rayLength;
			isCross = Utility.GetCrossLinePoint(inReleasePosition, rayEnd, new Vector2(cameraDrawRect.xMin, cameraDrawRect.yMax), new Vector2(cameraDrawRect.xMax, cameraDrawRect.yMax), out crossPoint);
		}
		else if (direction.y < 0f)
		{
			Vector2 rayEnd = inReleasePosition + direction * rayLength;
			isCross = Utility.GetCrossLinePoint(inReleasePosition, rayEnd, new Vector2(cameraDrawRect.xMin, cameraDrawRect.yMin), new Vector2(cameraDrawRect.xMax, cameraDrawRect.yMin), out crossPoint);
		}
		if (isCross)
		{
			return crossPoint;
		}
		// With no crossing, for example after a zero-length slash, the origin becomes the start
		// point.
		return Vector2.zero;
	}

	public override void UpdateTask()
	{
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
		this.IntervalFrame = cIntervalSetFrame;
		this.PlayerObject.SetLookDir(this.PlayerObject.BattleTouch.TouchToScreenPos);
		this.TriggerPosition = this.PlayerObject.BattleTouch.TriggerToScreenPos;
		this.ReleasePosition = this.PlayerObject.BattleTouch.TouchToScreenPos;
		base.State.SetState("Start");
	}

	public override void DoFinishTask()
	{
		// Only the player's psychic handle is released; bolts already started keep running until
		// their own timers end.
		base.PlayerObject.UnSetUsePsychics(base.PsychicsHandle);
	}

	private const float cIntervalSetFrame = 0.083333336f;

	private const float cWaitSetFrame = 0.5f;

	private const int cChildTaskNum = 4;
}
