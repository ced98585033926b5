/*
 * Drives a screen shake by writing an offset into the battle camera's ShakeOffset every frame.
 * EntryShake sets the shake type, the sign-flip interval and the starting amplitude. Each
 * UpdateShake call then moves the amplitude by a per-frame step and clamps it to a range. It also
 * flips the amplitude's sign whenever the interval runs out, and returns true whenever a clamp was
 * applied. The nested ShakeProcessTask is a Start/Main/End state task registered with the battle
 * manager's psychics task manager: Start ramps the amplitude up to its maximum, Main holds it for
 * a fixed time, End feeds a negative step, and finishing the task calls TermShake to zero the
 * offset.
 */
using System;
using UnityEngine;

public class PsychicFieldShake
{
	public enum eShakeType
	{
		NONE,
		HORIZONTAL,
		VERTICAL,
	}
	
	/// <summary>
	/// NONE makes UpdateShake return false at once without touching the camera, so a freshly built
	/// instance does nothing until EntryShake is called.
	/// </summary>
	private eShakeType mType;
	/// <summary>
	/// Seconds left before the next sign flip; reloaded from mWaitMax each time it drops below
	/// zero.
	/// </summary>
	private float mWait;
	private float mWaitMax;
	/// <summary>
	/// EntryShake sets this to true, so the first flip makes the first shaken frames positive.
	/// </summary>
	private bool mMinus;
	private float mValue;

	public PsychicFieldShake()
	{
		BattleCameraObject = BattleCamera.GetBattleCamera;
		
		mType = eShakeType.NONE;
		mWait = mWaitMax = 0.0f;
	}
	
	BattleCamera 						BattleCameraObject{ get; set; }
	
	public void EntryShake( eShakeType inType, float inWait, float inStartValue )
	{
		mType = inType;
		mWait = mWaitMax = inWait;
		mValue = inStartValue;

		mMinus = true;
	}
	
	// 画面振動更新.
	public bool UpdateShake( float inAdd, float inMin, float inMax )
	{
		// Returns true on every frame where the amplitude had to be clamped, not only the first
		// one, so callers that wait for "reached the limit" see true repeatedly while it stays
		// there.
		Vector2 thOffset = Vector2.zero;
		float thValue = 0.0f;
		bool thResult = false;

		if( mType == eShakeType.NONE )
		{
			return false;
		}

		mWait -= Time.deltaTime;

		// With the task's 3/60 s interval the sign flips about every 0.05 s. Only on those frames
		// does the random jitter axis get a non-zero value; on other frames it stays 0.
		if( mWait < 0.0f )
		{
			mWait = mWaitMax;

			mMinus	= !mMinus;
			
			if( mType == eShakeType.HORIZONTAL )
			{
				thOffset.x = UnityEngine.Random.Range( -1.0f, 1.0f );
			}
			else
			{
				thOffset.y = UnityEngine.Random.Range( -1.0f, 1.0f );
			}

		}

		// Delta time is capped at 1/60 s, so the step is at most inAdd per frame. With inAdd 4, it
		// adds 4 at 60 fps and still 4 (not 8) at 30 fps.
		float thActSecFrame = Time.deltaTime;
		if( thActSecFrame > 1.0f/60.0f )
		{
			thActSecFrame = 1.0f/60.0f;
		}
		
		mValue += inAdd*thActSecFrame*60.0f;

		if( mValue > inMax )
		{
			mValue = inMax;
			thResult = true;
		}
		else if( mValue < inMin )
		{
			mValue = inMin;
			thResult = true;
		}
		if( mMinus )
		{
			thValue = -mValue;
		}
		else
		{
			thValue = mValue;
		}
		
		// The signed amplitude goes on the axis opposite the random jitter: HORIZONTAL puts the
		// amplitude on y and the jitter on x, and VERTICAL swaps them.
		if( mType == eShakeType.HORIZONTAL )
		{
			thOffset.y = thValue;
		}
		else
		{
			thOffset.x = thValue;
		}
		
		BattleCameraObject.ShakeOffset = thOffset;

		return thResult;
	}
	
	// 画面振動終了.
	public void TermShake()
	{
		// Only resets the camera offset; mType is left as it was, so a later UpdateShake would
		// shake again.
		BattleCameraObject.ShakeOffset = Vector2.zero;
	}
	
	public class ShakeProcessTask : TaskBase
	{
		/// <summary>
		/// Sign-flip interval in seconds (three 60 fps frames) passed to EntryShake.
		/// </summary>
		const float cStartWaitFrame = 3.0f/60.0f;

		const float	cShakeWidthMin = 0.0f;	// ブレ幅最小.
		/// <summary>
		/// Amplitude ceiling of 24. Ramping from 0 at cShakeWidthInc 4 per frame reaches it after 6
		/// frames at 60 fps, which is when Start moves to Main.
		/// </summary>
		const float	cShakeWidthMax = 8.0f*3.0f;	// ブレ幅最大.
		const float	cShakeWidthInc = 4.0f;	// ブレ幅増加速度.
		const float	cShakeWidthDec = 0.5f;	// ブレ幅減少速度.
		/// <summary>
		/// Seconds that Main keeps the shake at full width.
		/// </summary>
		const float	cShakeFrameMax = 15.0f/60.0f;	// 振動する時間.
		
	    ////////////////////
		// メンバ変数.
		////////////////////
	    BattleManager 		BattleManagerObject{ get; set; }
		
		// 画面震わせ処理.
		PsychicFieldShake 	FieldShake{ get; set; }
		
		// 状態の確認.
		bool 				IsProcessIdle{ get; set; }
		
		/// <summary>
		/// Seconds remaining, counted down in Main and End; set only when Start hands over to Main.
		/// </summary>
		float				MainFrame{ get; set; }
		
		public ShakeProcessTask() : base( "FieldShakeProcessTask" )
		{
			BattleManagerObject = BattleManager.GetBattleManager;
			
			FieldShake = new PsychicFieldShake();
			
			// True while the task is not registered; it keeps EntryProcessTask from adding the
			// same task to the manager twice.
			IsProcessIdle	= true;
			
			State.Add( new StateFuncs.StateFuncBase( "Start", Func_Start, null ) );
			State.Add( new StateFuncs.StateFuncBase( "Main", Func_Main, null ) );
			State.Add( new StateFuncs.StateFuncBase( "End", Func_End, null ) );
		}
		
		////////////////////////////
		// パブリック関数.
		////////////////////////////
		public void EntryProcessTask()
		{
			// 実行中なら最初から開始.
			if( IsProcessIdle == false )
			{
				// Re-entry while running restarts from amplitude 0 and the Start state. The task
				// is already registered, so it is not added again.
				FieldShake.EntryShake( PsychicFieldShake.eShakeType.HORIZONTAL, PsychicFieldShake.ShakeProcessTask.cStartWaitFrame, 0.0f );
				State.SetState( "Start" );
				return;
			}
			
			IsProcessIdle	= false;

			FieldShake.EntryShake( PsychicFieldShake.eShakeType.HORIZONTAL, PsychicFieldShake.ShakeProcessTask.cStartWaitFrame, 0.0f );
			State.SetState( "Start" );


			// リスト追加.
			BattleManagerObject.PsychicsTaskManager.AddTask( this );
		}
		
		////////////////////////////
		// プライベート関数.
		////////////////////////////
		
		private void Func_Start()
		{
			// Start leaves only through UpdateShake reporting a clamp, which with a positive step
			// and a 0 start means reaching cShakeWidthMax.
			if( FieldShake.UpdateShake(
				PsychicFieldShake.ShakeProcessTask.cShakeWidthInc,
				PsychicFieldShake.ShakeProcessTask.cShakeWidthMin,
				PsychicFieldShake.ShakeProcessTask.cShakeWidthMax
			) == true )
			{
				MainFrame = cShakeFrameMax;
				State.SetState( "Main" );
			}
		}

		private void Func_Main()
		{
			FieldShake.UpdateShake(
				PsychicFieldShake.ShakeProcessTask.cShakeWidthInc,
				PsychicFieldShake.ShakeProcessTask.cShakeWidthMin,
				PsychicFieldShake.ShakeProcessTask.cShakeWidthMax
			);
			
			MainFrame -= Time.deltaTime;
			if( MainFrame <= 0.0f )
			{
				State.SetState( "End" );
			}
		}
		
		/// <summary>
		/// Feeds a negative step, so the amplitude shrinks toward cShakeWidthMin. The task is
		/// removed once MainFrame is at or below zero.
		/// </summary>
		private void Func_End()
		{
			FieldShake.UpdateShake(
				-PsychicFieldShake.ShakeProcessTask.cShakeWidthDec,
				PsychicFieldShake.ShakeProcessTask.cShakeWidthMin,
				PsychicFieldShake.ShakeProcessTask.cShakeWidthMax
			);
			
			MainFrame -= Time.deltaTime;
			if( MainFrame <= 0.0f )
			{
				RemoveTask();
			}
		}
		
		public override void UpdateTask()
		{
			State.Update();
		}

		public override void DoFinishTask()
		{
			// Marking idle here lets the next EntryProcessTask register the task afresh.
			IsProcessIdle	= true;
			FieldShake.TermShake();
		}
	}
}
