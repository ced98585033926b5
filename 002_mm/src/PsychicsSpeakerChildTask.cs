/*
 * Drives one speaker sprite for the StreetLive psychic through FadeIn, Wait, Active and FadeOut
 * states, changing its scale from fixed per-update tables rather than by elapsed time. Index 0
 * builds a Large speaker with two extra part sprites; every other index builds a Small one with
 * none. ProcessStart places the speaker, starts FadeIn and registers the task itself. Each
 * UpdateTask then runs the state and re-applies position, draw priority and scale. The parent's
 * IsStartEffect moves a waiting speaker into its Active pulse, and the parent's GetIsBusyTask
 * sends it into FadeOut, after which the task removes itself.
 */
using System;
using UnityEngine;

public class PsychicsSpeakerChildTask : TaskBase
{
	public PsychicsSpeakerChildTask(StreetLive inParentPsychics, SpritePrefab.PrefabInfo inPrefabInfo, int inIndex) : base("PsychicsSpeakerChild")
	{
		this.BattleManagerObject = BattleManager.GetBattleManager;
		this.ParentPsychics = inParentPsychics;
		this.SpeakerSprite = new AnimSprite(inPrefabInfo.CreateSprite(Vector2.zero));
		this.SpeakerSprite.Hide(true);
		this.SpeakerSprite.SetActive(false);
		BattleUtility.AddTimeStopSprite(this.SpeakerSprite.Sprite);
		this.PartsASprite = null;
		this.PartsBSprite = null;
		if (inIndex == 0)
		{
			this.Type = PsychicsSpeakerChildTask.eSpeakerType.Large;
			// BaseAnimID is the fade animation; adding 1 and 2 gives the idle and active
			// animations, matching eAnimID (2, 3, 4 for Large and 7, 8, 9 for Small).
			this.BaseAnimID = 2;
			this.PartsASprite = new AnimSprite(inPrefabInfo.CreateSprite(Vector2.zero));
			this.PartsASprite.Hide(true);
			this.PartsASprite.SetActive(false);
			BattleUtility.AddTimeStopSprite(this.PartsASprite.Sprite);
			this.PartsBSprite = new AnimSprite(inPrefabInfo.CreateSprite(Vector2.zero));
			this.PartsBSprite.Hide(true);
			this.PartsBSprite.SetActive(false);
			BattleUtility.AddTimeStopSprite(this.PartsBSprite.Sprite);
		}
		else
		{
			this.Type = PsychicsSpeakerChildTask.eSpeakerType.Small;
			this.BaseAnimID = 7;
		}
		base.State.Add(new StateFuncs.StateFuncBase("FadeIn", new StateFuncs.dStateFunc(this.Func_FadeIn), null));
		base.State.Add(new StateFuncs.StateFuncBase("Wait", new StateFuncs.dStateFunc(this.Func_Wait), null));
		base.State.Add(new StateFuncs.StateFuncBase("Active", new StateFuncs.dStateFunc(this.Func_Active), null));
		base.State.Add(new StateFuncs.StateFuncBase("FadeOut", new StateFuncs.dStateFunc(this.Func_FadeOut), null));
	}

	private StreetLive ParentPsychics { get; set; }

	private BattleManager BattleManagerObject { get; set; }

	private PsychicsSpeakerChildTask.eSpeakerType Type { get; set; }

	private int BaseAnimID { get; set; }

	private Vector2 ScreenPosition { get; set; }

	private int ScaleCount { get; set; }

	private Vector2 Scale { get; set; }

	private Vector2 ScalePartsA { get; set; }

	private Vector2 ScalePartsB { get; set; }

	private bool IsFadeOutChangeAnim { get; set; }

	private AnimSprite SpeakerSprite { get; set; }

	private AnimSprite PartsASprite { get; set; }

	private AnimSprite PartsBSprite { get; set; }

	public void ReleaseTexture()
	{
		BattleUtility.RemoveTimeStopSprite(this.SpeakerSprite.Sprite);
		this.SpeakerSprite.DeleteSprite();
		this.SpeakerSprite = null;
		// Small speakers never create part sprites, so these are null-checked.
		if (this.PartsASprite != null)
		{
			BattleUtility.RemoveTimeStopSprite(this.PartsASprite.Sprite);
			this.PartsASprite.DeleteSprite();
			this.PartsASprite = null;
		}
		if (this.PartsBSprite != null)
		{
			BattleUtility.RemoveTimeStopSprite(this.PartsBSprite.Sprite);
			this.PartsBSprite.DeleteSprite();
			this.PartsBSprite = null;
		}
	}

	public void ProcessStart(Vector2 inStartPosition)
	{
		this.ScreenPosition = inStartPosition;
		this.ScaleCount = 0;
		this.SpeakerSprite.SetActive(true);
		this.SpeakerSprite.SetShow(true);
		this.SpeakerSprite.PlayAnimation(this.BaseAnimID, true);
		// Matches the first entry of cFadeInScaleTable, which FadeIn never reads because it
		// increments ScaleCount before indexing.
		this.Scale = new Vector2(0.5f, 0.5f);
		this.ScalePartsA = (this.ScalePartsB = Vector2.one);
		this.UpdatePosition();
		if (this.Type == PsychicsSpeakerChildTask.eSpeakerType.Large)
		{
			// Only the Large speaker plays the start sound.
			BattleUtility.BattlePlaySE3D(SoundManager.eSELabel.SE_psy_streetlive01, this.SpeakerSprite.Position);
		}
		base.State.SetState("FadeIn");
		// Unlike the lightning children, this task adds itself to the task manager.
		this.BattleManagerObject.PsychicsTaskManager.AddTask(this);
	}

	private void Func_FadeIn()
	{
		// Example: counts 1 to 7 apply table entries 1 to 7, and at count 8 (the table length) the
		// speaker settles at scale 1, so FadeIn lasts eight updates.
		this.ScaleCount++;
		if (this.ScaleCount >= PsychicsSpeakerChildTask.cFadeInScaleTable.Length)
		{
			base.State.SetState("Wait");
			this.Scale = Vector2.one;
			this.SpeakerSprite.PlayAnimation(this.BaseAnimID + 1);
			if (this.Type == PsychicsSpeakerChildTask.eSpeakerType.Large)
			{
				// The parts are shown only once FadeIn ends; they stay hidden while the speaker
				// grows.
				this.PartsASprite.SetActive(true);
				this.PartsASprite.SetShow(true);
				this.PartsASprite.PlayAnimation(5, true);
				this.PartsBSprite.SetActive(true);
				this.PartsBSprite.SetShow(true);
				this.PartsBSprite.PlayAnimation(6, true);
			}
		}
		else
		{
			this.Scale = PsychicsSpeakerChildTask.cFadeInScaleTable[this.ScaleCount];
		}
	}

	private void Func_Wait()
	{
		// IsStartEffect is checked first, so if the parent is also busy the speaker goes Active
		// rather than fading out.
		if (this.ParentPsychics.IsStartEffect)
		{
			this.ScaleCount = 0;
			this.SpeakerSprite.PlayAnimation(this.BaseAnimID + 2);
			base.State.SetState("Active");
		}
		else if (this.ParentPsychics.GetIsBusyTask())
		{
			this.ScaleCount = 0;
			base.State.SetState("FadeOut");
		}
	}

	private void Func_Active()
	{
		if (this.ParentPsychics.GetIsBusyTask())
		{
			this.ScaleCount = 0;
			// Part scales are reset so they do not keep a pulse size during FadeOut.
			this.ScalePartsA = (this.ScalePartsB = Vector2.one);
			this.IsFadeOutChangeAnim = false;
			base.State.SetState("FadeOut");
		}
		else
		{
			this.ScaleCount++;
			// ScaleCount is incremented before reading and reset to 0 once it reaches 8, so the
			// pulse cycles through columns 1 to 8 every eight updates; rows 0, 1 and 2 drive the
			// speaker, part A and part B.
			this.Scale = PsychicsSpeakerChildTask.cActiveScaleTable[0, this.ScaleCount];
			this.ScalePartsA = PsychicsSpeakerChildTask.cActiveScaleTable[1, this.ScaleCount];
			this.ScalePartsB = PsychicsSpeakerChildTask.cActiveScaleTable[2, this.ScaleCount];
			if (this.ScaleCount + 1 >= 9)
			{
				this.ScaleCount = 0;
			}
		}
	}

	private void Func_FadeOut()
	{
		this.ScaleCount++;
		// Entries 1 to 5 are applied, and at count 6 the task removes itself, so FadeOut lasts six
		// updates.
		if (this.ScaleCount >= PsychicsSpeakerChildTask.cFadeOutScaleTable.Length)
		{
			this.RemoveTask();
		}
		else
		{
			this.Scale = PsychicsSpeakerChildTask.cFadeOutScaleTable[this.ScaleCount];
			// Length / 3 is 2, so from the second FadeOut update the speaker returns to its fade
			// animation and the parts are hidden; the flag stops this from repeating.
			if (!this.IsFadeOutChangeAnim && this.ScaleCount >= PsychicsSpeakerChildTask.cFadeOutScaleTable.Length / 3)
			{
				this.IsFadeOutChangeAnim = true;
				this.SpeakerSprite.PlayAnimation(this.BaseAnimID);
				if (this.Type == PsychicsSpeakerChildTask.eSpeakerType.Large)
				{
					this.PartsASprite.SetShow(false);
					this.PartsBSprite.SetShow(false);
				}
			}
		}
	}

	private void UpdatePosition()
	{
		Vector2 screenPosition = this.ScreenPosition;
		// Priorities come from the screen position minus small fixed amounts (0.0002, 0.0003 and
		// 0.0004), which keeps the speaker, part A and part B in a fixed order among themselves.
		this.SpeakerSprite.Priority = BattleObject.CalcDrawPriority(screenPosition) - 0.0002f;
		this.SpeakerSprite.transform.position = CalcCamera.ScreenToGlobal(screenPosition, this.SpeakerSprite.Priority);
		// Every sprite is drawn at 1.5 times its table scale.
		this.SpeakerSprite.transform.localScale = new Vector3(1.5f * this.Scale.x, 1.5f * this.Scale.y, 1f);
		if (this.Type == PsychicsSpeakerChildTask.eSpeakerType.Large)
		{
			Vector2 screenPosition2 = screenPosition;
			// Both parts share one position, shifted by cPartsOffsetY in y from the speaker.
			screenPosition2.y += -72f;
			this.PartsASprite.Priority = BattleObject.CalcDrawPriority(screenPosition) - 0.00029999999f;
			this.PartsASprite.transform.position = CalcCamera.ScreenToGlobal(screenPosition2, this.PartsASprite.Priority);
			this.PartsASprite.transform.localScale = new Vector3(1.5f * this.ScalePartsA.x, 1.5f * this.ScalePartsA.y, 1f);
			this.PartsBSprite.Priority = BattleObject.CalcDrawPriority(screenPosition) - 0.0004f;
			this.PartsBSprite.transform.position = CalcCamera.ScreenToGlobal(screenPosition2, this.PartsBSprite.Priority);
			this.PartsBSprite.transform.localScale = new Vector3(1.5f * this.ScalePartsB.x, 1.5f * this.ScalePartsB.y, 1f);
		}
	}

	public override void UpdateTask()
	{
		base.State.Update();
		// Position runs after the state so that the scale chosen in this update is applied in the
		// same update.
		this.UpdatePosition();
	}

	public override void DoFinishTask()
	{
		this.SpeakerSprite.Hide(true);
		this.SpeakerSprite.SetActive(false);
		if (this.Type == PsychicsSpeakerChildTask.eSpeakerType.Large)
		{
			this.PartsASprite.Hide(true);
			this.PartsASprite.SetActive(false);
			this.PartsBSprite.Hide(true);
			this.PartsBSprite.SetActive(false);
		}
	}

	/// <summary>
	/// Eight entries, one per FadeIn update; entry 0 is set directly by ProcessStart.
	/// </summary>
	private static readonly Vector2[] cFadeInScaleTable = new Vector2[]
	{
		new Vector2(0.5f, 0.5f),
		new Vector2(0.5f, 0.5f),
		new Vector2(2f, 0.3f),
		new Vector2(2f, 0.3f),
		new Vector2(1.4f, 1.8f),
		new Vector2(1.4f, 1.8f),
		new Vector2(1f, 1f),
		new Vector2(1f, 1f)
	};

	/// <summary>
	/// Six entries, of which FadeOut reads entries 1 to 5.
	/// </summary>
	private static readonly Vector2[] cFadeOutScaleTable = new Vector2[]
	{
		new Vector2(1.5f, 1f),
		new Vector2(1.5f, 1f),
		new Vector2(1f, 1f),
		new Vector2(1f, 1f),
		new Vector2(0.5f, 0.5f),
		new Vector2(0.5f, 0.5f)
	};

	/// <summary>
	/// Three rows (speaker, part A, part B) of nine columns each; the 9 in Func_Active must match
	/// the column count.
	/// </summary>
	private static readonly Vector2[,] cActiveScaleTable = new Vector2[,]
	{
		{
			new Vector2(1f, 1f),
			new Vector2(1f, 1f),
			new Vector2(1f, 1f),
			new Vector2(1.2f, 1f),
			new Vector2(1.2f, 1f),
			new Vector2(1.2f, 1f),
			new Vector2(1f, 1.2f),
			new Vector2(1f, 1.2f),
			new Vector2(1f, 1.2f)
		},
		{
			new Vector2(1f, 1f),
			new Vector2(1f, 1f),
			new Vector2(1f, 1f),
			new Vector2(1.2f, 1.2f),
			new Vector2(1.2f, 1.2f),
			new Vector2(1.2f, 1.2f),
			new Vector2(1.2f, 1.2f),
			new Vector2(1.2f, 1.2f),
			new Vector2(1.2f, 1.2f)
		},
		{
			new Vector2(1f, 1f),
			new Vector2(1f, 1f),
			new Vector2(1f, 1f),
			new Vector2(1f, 1f),
			new Vector2(1f, 1f),
			new Vector2(1f, 1f),
			new Vector2(1f, 1f),
			new Vector2(1.2f, 1.2f),
			new Vector2(1.2f, 1.2f)
		}
	};

	public const int cSpeakerMax = 5;

	private const float cPartsOffsetY = -72f;

	private enum eSpeakerType
	{
		Large,
		Small
	}

	/// <summary>
	/// The values line up with BaseAnimID and its +1 and +2 offsets, and with the literal 5 and 6
	/// played on the parts; each later member counts up from the explicit value before it.
	/// </summary>
	private enum eAnimID
	{
		Large_Fade = 2,
		Large,
		Large_Active,
		Small_Fade = 7,
		Small,
		Small_Active,
		PartsA = 5,
		PartsB
	}
}
