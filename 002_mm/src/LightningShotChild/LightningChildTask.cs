/*
 * Animates and applies one pooled lightning bolt. ProcessStart places a rotated sprite along a
 * line from a start point toward a target, and the task then runs its Start, Loop and End states
 * until its animations are done. During Loop it deals line damage on every update and replays the
 * loop animation whenever it stops, until its loop time runs out. IsProcessIdle is the pool flag
 * read by the owning psychic: ProcessStart clears it, and DoFinishTask sets it again and hides the
 * sprite so the same object can be started later.
 */
using System;
using UnityEngine;

namespace LightningShotChild
{
	public class LightningChildTask : TaskBase
	{
		public LightningChildTask(PsychicsBase inParentPsychics, SpritePrefab.PrefabInfo inPrefabInfo) : base("LightningShotChild")
		{
			// A new child is free for use; its sprite is created hidden and inactive and is only
			// shown by ProcessStart.
			this.IsProcessIdle = true;
			this.ParentPsychics = inParentPsychics;
			this.LightingSprite = new AnimSprite(inPrefabInfo.CreateSprite(Vector2.zero));
			this.LightingSprite.Hide(true);
			this.LightingSprite.SetActive(false);
			// Registered here and unregistered in ReleaseTexture, so these two calls stay paired
			// for the sprite's lifetime.
			BattleUtility.AddTimeStopSprite(this.LightingSprite.Sprite);
			base.State.Add(new StateFuncs.StateFuncBase("Start", new StateFuncs.dStateFunc(this.Func_Start), null));
			base.State.Add(new StateFuncs.StateFuncBase("Loop", new StateFuncs.dStateFunc(this.Func_Loop), null));
			base.State.Add(new StateFuncs.StateFuncBase("End", new StateFuncs.dStateFunc(this.Func_End), null));
		}

		public bool IsProcessIdle { get; set; }

		private PsychicsBase ParentPsychics { get; set; }

		private AnimSprite LightingSprite { get; set; }

		private LightningChildTask.LightningChildParam LightningParam { get; set; }

		private eLightningType Type { get; set; }

		private float LoopFrame { get; set; }

		private Vector2 StartPosition { get; set; }

		private Vector2 CenterPosition { get; set; }

		private Vector2 EndPosition { get; set; }

		public void ReleaseTexture()
		{
			BattleUtility.RemoveTimeStopSprite(this.LightingSprite.Sprite);
			this.LightingSprite.DeleteSprite();
			this.LightingSprite = null;
		}

		private void Func_Start()
		{
			// Waits for the start animation begun in ProcessStart to finish before switching to
			// the looping animation.
			if (!this.LightingSprite.IsAnimating())
			{
				BattleUtility.BattlePlaySE3D(SoundManager.eSELabel.SE_psy_psycothunder01, this.LightingSprite.Position);
				this.LightingSprite.PlayAnimation(this.LightningParam.AnimLoopID);
				base.State.SetState("Loop");
			}
		}

		private void Func_Loop()
		{
			// Damage is applied on every Loop update, not once per bolt.
			this.UpdateAttack();
			if (!this.LightingSprite.IsAnimating())
			{
				BattleUtility.BattlePlaySE3D(SoundManager.eSELabel.SE_psy_psycothunder01, this.LightingSprite.Position);
				this.LightingSprite.PlayAnimation(this.LightningParam.AnimLoopID, true);
			}
			// LoopFrame is in seconds and counted down by Time.deltaTime; once it reaches zero the
			// end animation plays, and End removes the task after that animation stops.
			this.LoopFrame -= Time.deltaTime;
			if (this.LoopFrame <= 0f)
			{
				this.LightingSprite.PlayAnimation(this.LightningParam.AnimEndID, true);
				base.State.SetState("End");
			}
		}

		private void Func_End()
		{
			if (!this.LightingSprite.IsAnimating())
			{
				this.RemoveTask();
			}
		}

		private void UpdateAttack()
		{
			DamageParam.eDamageID eDamageID = this.LightningParam.DamageID;
			// The black damage ID is swapped for its _TRUE variant only when the battle's
			// IsBadgeBlackSix flag is set; other IDs pass through unchanged.
			if (eDamageID == DamageParam.eDamageID.LINETHUNDER_S_BLACK && BattleParam.GetBattleParam.IsBadgeBlackSix)
			{
				eDamageID = DamageParam.eDamageID.LINETHUNDER_S_BLACK_TRUE;
			}
			PsychicUtility.DamageLine(this.ParentPsychics, eDamageID, this.StartPosition, this.StartPosition, this.EndPosition);
		}

		public void LightningEnd()
		{
			// Keeps a bolt that is already ending from restarting its end animation.
			if (base.State.GetStateName() != "End")
			{
				this.LightingSprite.PlayAnimation(this.LightningParam.AnimEndID, true);
				base.State.SetState("End");
			}
		}

		public void ProcessStart(Vector2 inStartPosition, Vector2 inEndPosition, eLightningType inType, float inFrame)
		{
			this.IsProcessIdle = false;
			this.Type = inType;
			this.LoopFrame = inFrame;
			// The table is indexed by the enum's integer value, so the row order must follow
			// eLightningType's order.
			this.LightningParam = LightningChildTask.cLightningParamTable[(int)inType];
			Vector2 lhs = inEndPosition - inStartPosition;
			lhs.Normalize();
			// Angle of the direction in degrees, using 57.29578 to convert from radians, with y
			// negated first; for a direction of (0,1) this gives -90.
			float z = Mathf.Atan2(-lhs.y, lhs.x) * 57.29578f;
			this.StartPosition = inStartPosition;
			// Example: a start of (100,200) toward (100,500) gives direction (0,1), so with Offset
			// 474 the sprite centre is (100,674) and the damage line ends at (100,1100). If the
			// target equals the start, Normalize leaves a zero vector and all three points equal
			// the start.
			this.CenterPosition = inStartPosition + lhs * this.LightningParam.Offset;
			this.EndPosition = inStartPosition + lhs * 900f;
			this.LightingSprite.SetActive(true);
			this.LightingSprite.PlayAnimation(this.LightningParam.AnimStartID, true);
			// Priority is fixed, and the same value is used as depth when converting the screen
			// centre to a world position.
			this.LightingSprite.Priority = 46.9f;
			this.LightingSprite.transform.position = CalcCamera.ScreenToGlobal(this.CenterPosition, this.LightingSprite.Priority);
			this.LightingSprite.transform.rotation = Quaternion.Euler(0f, 0f, z);
			this.LightingSprite.SetShow(true);
			BattleUtility.BattlePlaySE3D(SoundManager.eSELabel.SE_psy_psycothunder01, this.LightingSprite.Position);
			base.State.SetState("Start");
		}

		public override void UpdateTask()
		{
			base.State.Update();
		}

		public override void DoFinishTask()
		{
			// Marks the child reusable by the parent's pool; the sprite stays hidden and inactive
			// until the next ProcessStart.
			this.IsProcessIdle = true;
			this.LightingSprite.Hide(true);
			this.LightingSprite.SetActive(false);
		}

		/// <summary>
		/// Each row gives, for one lightning type, the start, loop and end animation IDs, the
		/// damage ID, and how far along the bolt direction the sprite centre sits.
		/// </summary>
		private static LightningChildTask.LightningChildParam[] cLightningParamTable = new LightningChildTask.LightningChildParam[]
		{
			new LightningChildTask.LightningChildParam(0, 1, 2, DamageParam.eDamageID.LINETHUNDER_S, 474f),
			new LightningChildTask.LightningChildParam(3, 4, 5, DamageParam.eDamageID.LINETHUNDER_S_BLACK, 474f),
			new LightningChildTask.LightningChildParam(16, 17, 18, DamageParam.eDamageID.LINETHUNDER_S, 474f),
			new LightningChildTask.LightningChildParam(6, 7, 8, DamageParam.eDamageID.PSYCHOTHUNDER_T, 336f)
		};

		private const float cLightningChildLength = 900f;

		private class LightningChildParam
		{
			public LightningChildParam(int inStartID, int inLoopID, int inEndID, DamageParam.eDamageID inDamageID, float inOffset)
			{
				this.AnimStartID = inStartID;
				this.AnimLoopID = inLoopID;
				this.AnimEndID = inEndID;
				this.DamageID = inDamageID;
				this.Offset = inOffset;
			}

			public int AnimStartID { get; set; }

			public int AnimLoopID { get; set; }

			public int AnimEndID { get; set; }

			public DamageParam.eDamageID DamageID { get; set; }

			public float Offset { get; set; }
		}
	}
}
