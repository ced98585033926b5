/*
 * Provides time-driven interpolators that read Unity's frame delta on each call. MyCounter moves
 * one value from Start to End, either linearly over a fixed time or with an initial speed and
 * constant acceleration. It clamps to End and reports IsEnd once it gets there. MyVecCounter moves
 * a 2D point under initial speed and acceleration, with no end point.
 */
using UnityEngine;

public class MyCounter
{
	private float mTime;
	private bool isEnd;
	private float mStart;
	private float mEnd;
	private float procTime;
	private bool hasAccel;
	private float mInitSpeed;
	private float mAccelSpeed;

	public MyCounter(float time,float Start,float End)
	{
		mStart = Start;
		mEnd   = End;
		isEnd   = false;
		mTime = 0;
		procTime = time;
	}

	public MyCounter(float inInitSpeed,float inAccel,float Start,float End)
	{
		mInitSpeed   = inInitSpeed;
		hasAccel     = true;
		mAccelSpeed  = inAccel;
		mStart       = Start;
		mEnd         = End;
		isEnd        = false;
		mTime        = 0;

		// When End is below Start, both the speed and the acceleration are negated, so the motion
		// still heads toward End.
		if(mEnd - mStart < 0) {
			mInitSpeed   = -mInitSpeed;
			mAccelSpeed  = -mAccelSpeed;
		}
	}

	public MyCounter(float inInitSpeed,float inAccel,float Start,float End,float threshold) : this(inInitSpeed,inAccel,Start,End)
	{
	}

	public bool IsEnd
	{
		get { return isEnd;}
	}

	public float getPoint()
	{
		float ret = 0.0f;
		// Time advances before the position is computed, so the first call already includes one
		// frame's delta. Once the counter has ended, every call returns End.
		mTime += Time.deltaTime;
		if(!isEnd) {
			if(!hasAccel) {
				ret = getNoAccelSimpleX();
			} else  {
				ret = getAccelSimpleX();
			}
		}
		else {
			ret = mEnd;
		}

		return ret;
	}

	private float getNoAccelSimpleX()
	{
		float ret = 0.0f;
		// For example, with Start 0, End 10 and time 2, a call at mTime 0.5 returns 2.5. The
		// counter ends only after mTime exceeds the set time.
		if( mTime > procTime) {
			isEnd = true;
			ret   = mEnd;
		} else {
			float sa = mEnd - mStart;
			float delta = sa * (mTime/procTime);
			ret = mStart + delta;
		}
		return ret;
	}

	private float getAccelSimpleX()
	{
		//初速度0加速度について
		//xは移動距離、aは加速度、tは時間とすると一次元での等加速度はこのようになる。
		//x = t*t*a / 2;
		//mたす
		//x = t*t*a / 2 + mInitSpeed * t
		//xについて解くと以下になる。
		//x = t*(t*a + 2*mInitSpeed)/2
		float retx = mStart + mInitSpeed * mTime + 0.5f * mAccelSpeed * mTime * mTime;
		// For example, with speed 2, acceleration 4, Start 0 and End 10: at t=1 the value is 4,
		// and at t=2 it is 12, which overshoots, so the result is clamped to 10.
		if(mEnd - mStart >= 0 ? retx > mEnd : retx < mEnd)
		{
			isEnd = true;
			retx = mEnd;
		}

		return retx;
	}
}

public class MyVecCounter
{
	private Vector2 mInitSpeed;
	private Vector2 mAccel;
	private Vector2 mStartPosition;
	private float mTime;
	private bool   isFirst;

	public MyVecCounter(Vector2 inStartPosition,Vector2 inInitSpeed,Vector2 inAccel)
	{
		mInitSpeed = inInitSpeed;
		mAccel     = inAccel;
		mStartPosition = inStartPosition;
		isFirst    = true;
	}

	public Vector2 getPosition()
	{
		// The first call returns the start position at time zero; later calls add each frame's
		// delta.
		if(isFirst) {
			mTime   = 0.0f;
			isFirst = false;
		} else {
			mTime += Time.deltaTime;
		}
		float x = mStartPosition.x + mInitSpeed.x * mTime + 0.5f * mAccel.x * mTime * mTime;
		float y = mStartPosition.y + mInitSpeed.y * mTime + 0.5f * mAccel.y * mTime * mTime;
		return new Vector2(x,y);
	}
}
