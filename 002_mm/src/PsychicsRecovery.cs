using UnityEngine;

/// <summary>
/// The healing psychics (HEAL_BT, RESTORE_BT, HEAL_AT, RECOVER_AUTO, HEAL_SPECIAL_AT). The player's
/// PsychicsRecover state plays the drink, calls EntryRecoveryEffect partway, heals RankValue[0]
/// percent of MaxHP and then UsePsychic.
/// </summary>
public class PsychicsRecovery : PsychicsBase
{
	private enum eAnimID
	{
		Recover		= 0,
	}

	public PsychicsRecovery( BattleBadge inParentBadge ) : base( "Recovery", inParentBadge )
	{
		PsychicAction	= BattleBadge.eActionType.PSYCHICS_RECOVER;

		SpritePrefab		lPrefab		= BattleManager.GetBattleManager.BattlePrefab;
		SpritePrefab.PrefabInfo	lPrefabInfo	= lPrefab.AddSpritePrefab( "Other", "Player/psychics/BtlPsy_Other" );
		ParentBadge.CreateBadgeSprite( lPrefabInfo );

		EffectSprite = new AnimSprite( lPrefabInfo.CreateSprite( Vector2.zero ) );
		EffectSprite.Hide( true );
		EffectSprite.SetActive( false );
		BattleUtility.AddTimeStopSprite( EffectSprite.Sprite );
	}

	private AnimSprite EffectSprite { get; set; }

	public override void ReleaseTexture()
	{
		BattleUtility.RemoveTimeStopSprite( EffectSprite.Sprite );
		EffectSprite.DeleteSprite();
		EffectSprite = null;
	}

	// The _BT kinds start from a touch on their badge; the others start by themselves once the
	// player has lost HP.
	public override bool GetIsBootPsychic( bool inIsBoot )
	{
		switch( ParentBadge.Param.PsychicsID ){
		case BadgeParam.ePsychicsType.HEAL_BT:
		case BadgeParam.ePsychicsType.RESTORE_BT:
			return ParentBadge.IsCheckTouch();
		}
		return PlayerObject.HP < PlayerObject.MaxHP;
	}

	/// <summary>
	/// The heal effect over the player.
	/// </summary>
	public void EntryRecoveryEffect()
	{
		EffectSprite.SetActive( true );
		EffectSprite.SetShow( true );
		EffectSprite.PlayAnimation( (int)eAnimID.Recover, true );
		EffectSprite.Priority = PlayerObject.Priority - 0.0001f;
		EffectSprite.transform.position = CalcCamera.ScreenToGlobal( PlayerObject.DrawPosition, EffectSprite.Priority );
	}

	/// <summary>
	/// RESTORE also clears the player's status ailments.
	/// </summary>
	public bool IsCheckStatusAilments()
	{
		return ParentBadge.Param.PsychicsID == BadgeParam.ePsychicsType.RESTORE_BT;
	}

	public void UsePsychic()
	{
		if( IsFinish ) return;
		ParentBadge.UsePsychics();
		RemoveTask();
	}

	public override void UpdateTask()
	{
		if( EffectSprite.IsShow() && ! EffectSprite.IsAnimating() ){
			EffectSprite.SetShow( false );
			EffectSprite.SetActive( false );
		}
		// A hit or a lost slot ends the heal before the player's state gets to UsePsychic.
		if( GetIsCancelPsychics() ){
			RemoveTask();
		}
	}
}
