using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A stack of locked-on targets, in the order they were tapped, each with a lock-on mark drawn
/// where it was tapped. The first entry is the current target.
/// </summary>
public class LockOnThunderTarget
{
	// The lock-on marks of the battle's "Touch" sprites, as PsychokinesisT uses them.
	private enum eLockOnAnimID {
		LockOnStart = 38,
	}

	public LockOnThunderTarget()
	{
		TargetList = new ArrayList();
		ClickList = new List<AnimSprite>();
	}

	public ArrayList TargetList { get; private set; }
	protected List<AnimSprite> ClickList { get; private set; }

	// Starts the stack again with one target.
	public virtual void InitTarget( BattleObject inTargetObject )
	{
		FinishTarget();
		EntryTarget( inTargetObject );
	}

	public virtual void EntryTarget( BattleObject inTargetObject )
	{
		TargetList.Add( inTargetObject );

		AnimSprite lMark = new AnimSprite( BattleManager.GetBattleManager.BattlePrefab.CreateSprite( "Touch", Vector3.zero ) );
		Vector3 lPosition = CalcCamera.ScreenToGlobal( inTargetObject.DrawPosition );
		lPosition.z = 45;
		lMark.transform.position = lPosition;
		lMark.SetActive( true );
		lMark.PlayAnimation( (int)eLockOnAnimID.LockOnStart, true );
		lMark.SetShow( true );
		ClickList.Add( lMark );
	}

	public void RemoveTarget( BattleObject inTargetObject )
	{
		int lIndex = TargetList.IndexOf( inTargetObject );
		if( lIndex < 0 ) return;
		TargetList.RemoveAt( lIndex );
		ClickList[ lIndex ].DeleteSprite();
		ClickList.RemoveAt( lIndex );
	}

	public bool EmptyTarget()
	{
		return TargetList.Count == 0;
	}

	public void FinishTarget()
	{
		TargetList.Clear();
		foreach( AnimSprite lMark in ClickList ) {
			lMark.DeleteSprite();
		}
		ClickList.Clear();
	}

	public void ReleaseTexture()
	{
		FinishTarget();
	}
}
