using UnityEngine;

/// <summary>
/// One object held by PsychokinesisT. It grabs the object, keeps it floating where it was caught
/// until the parent has a throw target, then throws it there; a cancel drops it. While it lives it
/// is counted in the parent's EntryChildNum.
/// </summary>
public class PsychokinesisTChildTask : TaskBase
{
	private enum eAnimID {
		Front = 1,										// [front] the effect wrapping the object
	}

	// Height the held object floats at, as PsychokinesisD holds it.
	private const float cCatchOffsetZ = 72;

	public PsychokinesisTChildTask( PsychokinesisT inParent, SpritePrefab.PrefabInfo inPrefabInfo ) : base( "PsychokinesisTChild" )
	{
		Parent = inParent;
		IsProcessIdle = true;

		FrontEffect = new AnimSprite( inPrefabInfo.CreateSprite( Vector2.zero ) );
		FrontEffect.Hide( true );
		FrontEffect.SetActive( false );
		BattleUtility.AddTimeStopSprite( FrontEffect.Sprite );
	}

	public bool IsProcessIdle { get; set; }

	private PsychokinesisT Parent { get; set; }
	private BattleObject CatchObject { get; set; }
	private Vector2 AimPosition { get; set; }
	private AnimSprite FrontEffect { get; set; }

	public void ReleaseTexture()
	{
		BattleUtility.RemoveTimeStopSprite( FrontEffect.Sprite );
		FrontEffect.DeleteSprite();
		FrontEffect = null;
	}

	/// <summary>
	/// Grabs the object; false when something with a higher priority holds it.
	/// </summary>
	public bool ProcessStart( BattleObject inTargetObject )
	{
		if( ! PsychicUtility.SetCatchObject( inTargetObject, PsychicUtility.ePsychicCatchPriority.PSYCHOKINESIS ) ) {
			return false;
		}
		CatchObject = inTargetObject;
		AimPosition = inTargetObject.ScreenPosition;
		IsProcessIdle = false;
		Parent.EntryChildNum++;

		FrontEffect.SetActive( true );
		FrontEffect.PlayAnimation( (int)eAnimID.Front, true );
		FrontEffect.SetShow( true );
		BattleUtility.BattlePlaySE3D( SoundManager.eSELabel.SE_psy_psycokinesis02, CalcCamera.ScreenToGlobal( AimPosition ) );
		return true;
	}

	public override void UpdateTask()
	{
		// Dropped when the parent is cancelled or another power took the object.
		if( Parent.IsCancel || ! PsychicUtility.IsCatchObject( CatchObject, PsychicUtility.ePsychicCatchPriority.PSYCHOKINESIS ) ) {
			PsychicUtility.ReleaseCatchObject( CatchObject, PsychicUtility.ePsychicCatchPriority.PSYCHOKINESIS );
			RemoveTask();
			return;
		}

		if( Parent.IsThrow ) {
			// Thrown toward the target at RankValue[1], falling with RankValue[2].
			Vector2 lThrowVector = Parent.TargetPosition - CatchObject.ScreenPosition;
			lThrowVector.Normalize();
			lThrowVector *= Parent.RankParam.RankValue[1];
			PsychicUtility.ThrowCatchObject( Parent, CatchObject, PsychicUtility.ePsychicCatchPriority.PSYCHOKINESIS,
												DamageParam.eDamageID.PHYCOKINESIS_T, lThrowVector, Parent.RankParam.RankValue[2] );
			RemoveTask();
			return;
		}

		// While held, it stays in place
		CatchObject.ScreenPosition = AimPosition;
		CatchObject.ZOffset = Mathf.Min( CatchObject.ZOffset + cCatchOffsetZ * 6 * Time.deltaTime, cCatchOffsetZ );
		CatchObject.Gravity = 0;

		Vector2 lScreenPosition = CatchObject.DrawPosition;
		lScreenPosition.y += CatchObject.MarkOffset.y;
		FrontEffect.Priority = CatchObject.Priority - 0.0002f;
		FrontEffect.transform.position = CalcCamera.ScreenToGlobal( lScreenPosition, FrontEffect.Priority );
		if( ! FrontEffect.IsAnimating() ) {
			FrontEffect.PlayAnimation( (int)eAnimID.Front, true );
		}
	}

	public override void DoFinishTask()
	{
		FrontEffect.Hide( true );
		FrontEffect.SetActive( false );
		CatchObject = null;
		IsProcessIdle = true;
		Parent.EntryChildNum--;
	}
}
