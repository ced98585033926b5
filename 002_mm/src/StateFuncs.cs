using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// State-function machine: named states, each a step function and an optional init function.
/// SetState names the state at once; from the next Update the init runs once with Timer and Count
/// at zero, then the step runs every Update.
/// </summary>
public class StateFuncs
{
	public delegate void dStateFunc();

	/// <summary>
	/// One named state.
	/// </summary>
	public class StateFuncBase
	{
		public StateFuncBase( string inName, dStateFunc inFunc, dStateFunc inInitFunc = null )
		{
			Name = inName;
			Func = inFunc;
			InitFunc = inInitFunc;
		}

		public string		Name { get; private set; }
		public dStateFunc	Func { get; private set; }
		public dStateFunc	InitFunc { get; private set; }
	}

	private List<StateFuncBase>	mStateList = new List<StateFuncBase>();
	private StateFuncBase		mState;
	private bool				mIsEnter;

	// Seconds spent in the current state; 0 on its first step.
	public float	Timer { get; private set; }

	// Steps run in the current state; 0 on its first step.
	public int		Count { get; private set; }

	public void Add( StateFuncBase inState )
	{
		mStateList.Add( inState );
	}

	/// <summary>
	/// A null or unknown name stops the machine: nothing runs and the timer holds.
	/// </summary>
	public void SetState( string inName )
	{
		mState = null;
		if( inName != null )
		{
			mState = mStateList.Find( s => s.Name == inName );
		}
		mIsEnter = ( mState != null );
	}

	public string GetStateName()
	{
		return ( mState != null ) ? mState.Name : null;
	}

	public void Update()
	{
		if( mState == null )
		{
			return;
		}

		StateFuncBase state = mState;
		if( mIsEnter )
		{
			mIsEnter = false;
			Timer = 0.0f;
			Count = 0;
			if( state.InitFunc != null )
			{
				state.InitFunc();
			}
			// The init set another state: that one starts on the next step.
			if( mIsEnter || mState != state )
			{
				return;
			}
		}

		if( state.Func != null )
		{
			state.Func();
		}

		if( !mIsEnter && mState == state )
		{
			Timer += Time.deltaTime;
			Count++;
		}
	}
}
