// Engine stand-in: coroutines and what they can wait on (a frame, game-time seconds, another coroutine, a load).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	// Waits this many seconds of game time.
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float mSeconds;

		public WaitForSeconds( float seconds )
		{
			mSeconds = seconds;
		}
	}

	// Loads here finish at once.
	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get { return true; } }

		public float progress { get { return 1f; } }
	}

	public sealed class Coroutine : YieldInstruction
	{
		// The running routine on top; a yielded IEnumerator runs nested above the one that yielded it.
		Stack<IEnumerator> mStack = new Stack<IEnumerator>();
		internal string mMethodName;
		internal bool mDone;
		object mWait;
		double mWakeTime;
		int mLastStep = -1;

		internal Coroutine( IEnumerator routine, string methodName )
		{
			mStack.Push( routine );
			mMethodName = methodName;
		}

		internal void Stop()
		{
			mDone = true;
			mStack.Clear();
		}

		internal bool Ready()
		{
			if( mLastStep == Engine.sFrame ) return false;
			if( mWait is WaitForSeconds ) return Engine.sFrame / 60.0 + 1e-6 >= mWakeTime;
			Coroutine other = mWait as Coroutine;
			if( other != null ) return other.mDone;
			return true;
		}

		// Runs the routine up to its next yield.
		internal void Step()
		{
			mLastStep = Engine.sFrame;
			mWait = null;
			while( !mDone ) {
				IEnumerator top = mStack.Peek();
				if( !top.MoveNext() ) {
					if( mDone ) return;
					mStack.Pop();
					if( mStack.Count == 0 ) {
						mDone = true;
						return;
					}
					continue;
				}
				if( mDone ) return;
				object yielded = top.Current;
				IEnumerator nested = yielded as IEnumerator;
				if( nested != null ) {
					mStack.Push( nested );
					continue;
				}
				mWait = yielded;
				WaitForSeconds wait = yielded as WaitForSeconds;
				if( wait != null ) mWakeTime = Engine.sFrame / 60.0 + wait.mSeconds;
				return;
			}
		}
	}
}
