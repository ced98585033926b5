using System;

/// <summary>
/// The hit effect drawn on Beat's attacks. Like DollEffectTask: one sprite per slot, played over
/// Beat until its animation ends, then the slot is idle again.
/// </summary>
public class BeatEffectTask : TaskBase
{
	/// <summary>
	/// Animation numbers: the numbers Beat's body leaves free after each attack motion.
	/// </summary>
	private enum eAnimID
	{
		PC3_R_10eff_Attack1		= 6,
		PC3_R_11eff_Attack2		= 8,
		PC3_R_12eff_Attack3		= 9,
	}

	public enum eEffectType
	{
		Attack01,
		Attack02,
		Attack03,
	};

	private AnimSprite EffectSprite { get; set; }
	private PsychicsBeat BeatTask { get; set; }
	public bool IsProcessIdle { get; set; }

	public BeatEffectTask( PsychicsBeat inBeatTask, SpritePrefab.PrefabInfo inPrefabInfo ) :
		base( "BeatEffect" )
	{
		BeatTask = inBeatTask;
		IsProcessIdle = true;

		EffectSprite = new AnimSprite( inPrefabInfo.CreateSprite( UnityEngine.Vector2.zero ) );
		EffectSprite.Hide( true );
		EffectSprite.SetActive( false );
		BattleUtility.AddTimeStopSprite( EffectSprite.Sprite );
	}

	public void ReleaseTexture()
	{
		BattleUtility.RemoveTimeStopSprite( EffectSprite.Sprite );
		EffectSprite.DeleteSprite();
		EffectSprite = null;
	}

	public void StartProcess( eEffectType inType )
	{
		IsProcessIdle = false;
		int MotionID = (int)eAnimID.PC3_R_10eff_Attack1;
		switch ( inType )
		{
		case eEffectType.Attack02:
			MotionID = (int)eAnimID.PC3_R_11eff_Attack2;
			break;
		case eEffectType.Attack03:
			MotionID = (int)eAnimID.PC3_R_12eff_Attack3;
			break;
		}
		EffectSprite.SetActive( true );
		EffectSprite.SetShow( true );
		EffectSprite.PlayAnimation( MotionID, true );
		UpdatePosition();
	}

	// Drawn a small depth step in front of Beat, facing the way Beat faces.
	private void UpdatePosition()
	{
		EffectSprite.Priority = BeatTask.Priority + 0.0001f;
		UnityEngine.Vector2 ScreenPosition = BeatTask.ScreenPosition;
		ScreenPosition.y -= BeatTask.ZOffset;
		EffectSprite.transform.position = CalcCamera.ScreenToGlobal( ScreenPosition, EffectSprite.Priority );
		float Angle = 0f;
		if ( BeatTask.Dir == BattleObject.eBattleObjectDir.LEFT )
		{
			Angle = 180f;
		}
		EffectSprite.transform.rotation = UnityEngine.Quaternion.Euler( 0, Angle, 0 );
	}

	public override void UpdateTask()
	{
		if ( !EffectSprite.IsAnimating() )
		{
			RemoveTask();
		}
		else
		{
			UpdatePosition();
		}
	}

	public override void DoFinishTask()
	{
		IsProcessIdle = true;
		EffectSprite.Hide( true );
		EffectSprite.SetActive( false );
	}

	public static void EntryEffect( eEffectType inType, BeatEffectTask inEffect )
	{
		inEffect.StartProcess( inType );
		BattleManager.GetBattleManager.PsychicsTaskManager.AddTask( inEffect );
	}
}
