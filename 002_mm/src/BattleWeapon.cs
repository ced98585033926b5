/*
 * Shows a badge with a looping mark sprite until IsCheckPairBadge succeeds, then plays a sound,
 * posts EXEC to the badge and removes the task; BadgeExecEffect separately owns four UI sprites
 * that show input, exec, boot and start effects over the badge. The task borrows its mark sprite
 * from the badge in DoInitTask and returns it in DoFinishTask, and its draw and special methods
 * return early once IsFinish is set. Effect timers set by the Set methods advance only when
 * UpdateEffect is called, which also places each visible sprite at the badge.
 */
using UnityEngine;

public class BadgeConditionDrawTask : TaskBase
{
	private BattleBadge mBadge = null;
	private AnimSprite mMarkSprite = null;

	/// <summary>
	/// Matches the single sprite borrowed from the badge in DoInitTask.
	/// </summary>
	public static int UseSpriteNum { get { return 1; } }
	
	public BadgeConditionDrawTask( BattleBadge inBadge ) : base( "BadgeConditionDrawTask" )
	{
		mBadge = inBadge;

		State.Add( new StateFuncs.StateFuncBase( "Main", Func_Main, null ) );
	}

	private void Func_Main()
	{
		// 準備中は動かない
		if( BattleManager.GetBattleManager.IsPreparation )
			return;

		BattleBadge[] pairBadge = null;
		// Checked on every Main update; the first success posts EXEC and removes the task, so one
		// task posts it only once.
		if ( mBadge.IsCheckPairBadge( 6, out pairBadge ) )
		{
			BattleUtility.BattlePlaySE( SoundManager.eSELabel.SE_psy_full );
			mBadge.PostRequest( BattleBadge.eBadgeRequest.EXEC );
			RemoveTask();
		}
	}

	private void UpdateDraw()
	{
		// After finishing, the mark sprite has been returned and nulled by DoFinishTask.
		if ( IsFinish ) return;
		Vector3 pos = mBadge.BadgePosition;

		pos.z = BattleBadge.DrawPriority;
		mBadge.BadgeSprite.Position = pos;
		// The mark sits 0.0001 below the badge's depth so the two never share a z value.
		pos.z = BattleBadge.DrawPriority - 0.0001f;
		mMarkSprite.transform.position = pos;
	}

	// 情報更新
	public override void UpdateTask()
	{
		// 演出中ならスキップ
		if ( BattleManager.GetBattleManager.IsSpecial() || mBadge.IsPartnerBadgeOnly ) return;

		// 無効ならスキップ
		if ( mBadge.Status == BattleBadge.eBadgeState.LOST || mBadge.Status == BattleBadge.eBadgeState.DISABLE )
		{
			// A LOST or DISABLE badge ends the task, while a special sequence or a partner-only
			// badge only pauses it, with no state or draw update.
			RemoveTask();
			return;
		}

		State.Update();

		UpdateDraw();
	}

	public override void DoInitTask()
	{
		mBadge.BadgeSprite.SetShow( true );
		mMarkSprite = mBadge.BorrowSprite();
		mMarkSprite.SetShow( true );
		mMarkSprite.PlayAnimation( 40, true );

		// Placed once here so both sprites are positioned before the first UpdateTask.
		UpdateDraw();
		State.SetState( "Main" );
	}

	public override void DoFinishTask()
	{
		// Only a LOST badge is hidden; otherwise the badge sprite stays shown, while the mark
		// always goes back to the badge.
		if ( mBadge.Status == BattleBadge.eBadgeState.LOST )
		{
			mBadge.BadgeSprite.SetShow( false );
		}
		mBadge.ReturnSprite( mMarkSprite );
		mMarkSprite = null;
	}

	public void SetSpecial( bool inIsSpecial )
	{
		if ( IsFinish ) return;
		mBadge.BadgeSprite.Hide( inIsSpecial );
		mMarkSprite.Hide( inIsSpecial );
	}
}

public class BadgeExecEffect
{
	/// <summary>
	/// Each effect has a Cursor animation and an SP counterpart, chosen by IsSpecialBadgeEnable.
	/// </summary>
	private enum ExecAnimID
	{
		Badge_Cursor_PsyInput = 11,
		Badge_Cursor_PsyNow = 10,
		Badge_Cursor_PsyStart = 12,
		Badge_Cursor_Boot = 190,

		Badge_SP_PsyInput = 164,
		Badge_SP_PsyNow = 163,
		Badge_SP_PsyStart = 165,
		Badge_SP_Boot = 191,
	}

	private BattleBadge mBadge = null;

	private AnimSprite mExecEffect = null;
	private AnimSprite mInputEffect = null;
	private AnimSprite mStartEffect = null;
	private AnimSprite mBootEffect = null;

	private float mExecTime = 0f;
	private float mInputTime = 0f;

	private bool mIsStartShow = false;
	private float mBootTime = 0f;

	public BadgeExecEffect( BattleBadge inBadge )
	{
		mBadge = inBadge;
		// All four sprites come from the Touch prefab, render with the UI camera on the UI layer,
		// start hidden, and are registered as time-stop sprites; RemoveEffect undoes the
		// registration before deleting them.
		var camera = UICamera.GetUICamera().GetComponent( "Camera" ) as Camera;

		mExecTime = 0f;
		mInputTime = 0f;
		mBootTime = 0f;
		mIsStartShow = false;

		SpritePrefab prefab = BattleManager.GetBattleManager.BattlePrefab;
		SpritePrefab.PrefabInfo spriteInfo = prefab.FindSpritePrefab("Touch" );
		mExecEffect = new AnimSprite( spriteInfo.CreateSprite( Vector3.zero ) );
		mExecEffect.Sprite.SetCamera( camera );
		mExecEffect.Sprite.gameObject.layer = LayerMask.NameToLayer( "UI" );
		mExecEffect.Hide( true );
		BattleUtility.AddTimeStopSprite( mExecEffect.Sprite );

		mInputEffect = new AnimSprite( spriteInfo.CreateSprite( Vector3.zero ) );
		mInputEffect.Sprite.SetCamera( camera );
		mInputEffect.Sprite.gameObject.layer = LayerMask.NameToLayer( "UI" );
		mInputEffect.Hide( true );
		BattleUtility.AddTimeStopSprite( mInputEffect.Sprite );

		mStartEffect = new AnimSprite( spriteInfo.CreateSprite( Vector3.zero ) );
		mStartEffect.Sprite.SetCamera( camera );
		mStartEffect.Sprite.gameObject.layer = LayerMask.NameToLayer( "UI" );
		mStartEffect.Hide( true );
		BattleUtility.AddTimeStopSprite( mStartEffect.Sprite );

		mBootEffect = new AnimSprite( spriteInfo.CreateSprite( Vector3.zero ) );
		mBootEffect.Sprite.SetCamera( camera );
		mBootEffect.Sprite.gameObject.layer = LayerMask.NameToLayer( "UI" );
		mBootEffect.Hide( true );
		BattleUtility.AddTimeStopSprite( mBootEffect.Sprite );
	}

	public void RemoveEffect()
	{
		BattleUtility.RemoveTimeStopSprite( mExecEffect.Sprite );
		BattleUtility.RemoveTimeStopSprite( mInputEffect.Sprite );
		BattleUtility.RemoveTimeStopSprite( mStartEffect.Sprite );
		BattleUtility.RemoveTimeStopSprite( mBootEffect.Sprite );

		mExecEffect.DeleteSprite();
		mInputEffect.DeleteSprite();
		mStartEffect.DeleteSprite();
		mBootEffect.DeleteSprite();
	}

	public void UpdateEffect()
	{
		int input = (int)ExecAnimID.Badge_Cursor_PsyInput;
		int exec = (int)ExecAnimID.Badge_Cursor_PsyNow;
		int start = (int)ExecAnimID.Badge_Cursor_PsyStart;
		int boot = (int)ExecAnimID.Badge_Cursor_Boot;
		if ( mBadge.IsSpecialBadgeEnable() )
		{
			input = (int)ExecAnimID.Badge_SP_PsyInput;
			exec = (int)ExecAnimID.Badge_SP_PsyNow;
			start = (int)ExecAnimID.Badge_SP_PsyStart;
			boot = (int)ExecAnimID.Badge_SP_Boot;
		}

		// Each timed effect counts down in seconds and starts only when found hidden, so calling
		// SetInputEffect again while shown extends its 0.25 seconds without restarting the
		// animation; it hides when the time runs out.
		if ( mInputTime > 0f )
		{
			mInputTime -= Time.deltaTime;
			if ( mInputTime > 0f )
			{
				if ( !mInputEffect.IsShow() )
				{
					mInputEffect.PlayAnimation( input, true );
					mInputEffect.SetShow( true );
				}
			}
			else
			{
				mInputTime = 0f;
				mInputEffect.Hide( true );
			}
		}

		if ( mExecTime > 0f )
		{
			mExecTime -= Time.deltaTime;
			if ( mExecTime > 0f )
			{
				if ( !mExecEffect.IsShow() )
				{
					mExecEffect.PlayAnimation( exec, true );
					mExecEffect.SetShow( true );
				}
			}
			else
			{
				mExecTime = 0f;
				mExecEffect.Hide( true );
			}
		}

		if ( mBootTime > 0f )
		{
			mBootTime -= Time.deltaTime;
			if ( mBootTime > 0f )
			{
				if ( !mBootEffect.IsShow() )
				{
					mBootEffect.PlayAnimation( boot, true );
					mBootEffect.SetShow( true );
				}
			}
			else
			{
				mBootTime = 0f;
				mBootEffect.Hide( true );
			}
		}

		// The start effect is one-shot: the flag clears as it plays, and UpdateDraw hides it once
		// its animation stops.
		if ( mIsStartShow )
		{
			mIsStartShow = false;
			mStartEffect.PlayAnimation( start, true );
			mStartEffect.SetShow( true );
		}

		UpdateDraw();
	}

	private void UpdateDraw()
	{
		Vector3 pos = mBadge.BadgePosition;

		// 実行中エフェクト
		if ( mExecEffect.IsShow() )
		{
			mExecEffect.Color = mBadge.BaseColor;
			// Depth offsets below the badge: exec 0.0011, start 0.0012, input and boot 0.0013.
			pos.z = BattleBadge.DrawPriority - 0.0011f;
			mExecEffect.Position = pos;

			// 状態が代わったらアニメーションを切り替える
			if ( mBadge.IsSpecialBadgeEnable() && mExecEffect.CurAnimIndex == (int)ExecAnimID.Badge_Cursor_PsyNow )
			{
				// An effect already playing its Cursor animation switches to SP when the special
				// badge turns on mid-play; no switch is made the other way.
				mExecEffect.PlayAnimation( (int)ExecAnimID.Badge_SP_PsyNow, true );
			}
		}

		// 入力中エフェクト
		if ( mInputEffect.IsShow() )
		{
			mInputEffect.Color = mBadge.BaseColor;
			pos.z = BattleBadge.DrawPriority - 0.0013f;
			mInputEffect.Position = pos;

			// 状態が代わったらアニメーションを切り替える
			if ( mBadge.IsSpecialBadgeEnable() && mInputEffect.CurAnimIndex == (int)ExecAnimID.Badge_Cursor_PsyInput )
			{
				mInputEffect.PlayAnimation( (int)ExecAnimID.Badge_SP_PsyInput, true );
			}
		}

		// ブートエフェクト
		if ( mBootEffect.IsShow() )
		{
			mBootEffect.Color = mBadge.BaseColor;
			pos.z = BattleBadge.DrawPriority - 0.0013f;
			mBootEffect.Position = pos;

			// 状態が代わったらアニメーションを切り替える
			if ( mBadge.IsSpecialBadgeEnable() && mBootEffect.CurAnimIndex == (int)ExecAnimID.Badge_Cursor_Boot )
			{
				mBootEffect.PlayAnimation( (int)ExecAnimID.Badge_SP_Boot, true );
			}
		}
		// スタートエフェクト
		if ( mStartEffect.IsAnimating() )
		{
			mStartEffect.Color = mBadge.BaseColor;
			pos.z = BattleBadge.DrawPriority - 0.0012f;
			mStartEffect.Position = pos;

			// 状態が代わったらアニメーションを切り替える
			if ( mBadge.IsSpecialBadgeEnable() && mStartEffect.CurAnimIndex == (int)ExecAnimID.Badge_Cursor_PsyStart )
			{
				mStartEffect.PlayAnimation( (int)ExecAnimID.Badge_SP_PsyStart, true );
			}
		}
		else
		{
			if ( mStartEffect.IsShow() )
				mStartEffect.SetShow( false );
		}
	}

	public void SetStartEffect()
	{
		mIsStartShow = true;
	}

	public void SetInputEffect()
	{
		mInputTime = 0.25f;
	}

	public void SetExecEffect()
	{
		mExecTime = 0.25f;
	}

	public void SetBootEffect( float inBootTime )
	{
		mBootTime = inBootTime;
	}

	public void SetSpecialStart()
	{
		HideEffect();
	}

	public void HideEffect()
	{
		// Zeroing the timers and the flag keeps UpdateEffect from showing the effects again.
		mInputTime = 0f;
		mExecTime = 0f;
		mBootTime = 0f;
		mIsStartShow = false;
		mInputEffect.Hide( true );
		mExecEffect.Hide( true );
		mStartEffect.Hide( true );
		mBootEffect.Hide( true );
	}
}
