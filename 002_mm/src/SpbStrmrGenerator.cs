/*
 * Spawns streamer effects at random intervals through a caller-supplied factory delegate and keeps
 * them in a fixed number of slots. update waits a random time between 0 and the range time, places
 * one new streamer in the first empty slot, advances live streamers and frees slots whose
 * streamers report themselves destroyed; forceDestroy tears down the rest.
 */
using System;

using UnityEngine;

public class SpbStrmrGenerator
{
	//全部でいくつSplashを作成するかを決定
	SpbStrmrGenerator.StreamerMakeFunc mStreamerMakeFunc;
	int mQuantity;
	float mRangeTime;
	SpbEffStreamer[] mStreamerArray;
	float mNowRange;
	float mTime;
	
	public SpbStrmrGenerator( int inQuantity, float inRangeTime, SpbStrmrGenerator.StreamerMakeFunc inStreamerMakeFunc )
	{
		mQuantity = inQuantity;
		mRangeTime = inRangeTime;
		mStreamerMakeFunc = inStreamerMakeFunc;
		mNowRange = UnityEngine.Random.Range( 0, inRangeTime );
		
		mStreamerArray = new SpbEffStreamer[mQuantity];
		for( int i = 0; i < mStreamerArray.Length; i++ )
		{
			mStreamerArray[i] = null;
		}
		mTime = 0;
	}
	
	public void update()
	{
		mTime += Time.deltaTime;
		// The wait and the timer reset even when no slot is free, so a full array only skips that
		// spawn.
		if( mTime > mNowRange )
		{
			makeStreamer();
			mNowRange = UnityEngine.Random.Range( 0, mRangeTime );
			mTime = 0;
		}
		
		for( int i = 0; i < mStreamerArray.Length; i++ )
		{
			//作成済み？
			if( mStreamerArray[i] != null )
			{
				//作成していたが、内部で終了もしていた場合は解放
				if( mStreamerArray[i].isDestroyed() )
				{
					mStreamerArray[i] = null;
				}
				else
				{
					mStreamerArray[i].update();
				}
			}
		}
	}
	
	private void makeStreamer()
	{
		for( int i = 0; i < mStreamerArray.Length; i++ )
		{
			if( mStreamerArray[i] == null )
			{
				// The factory is called only when a free slot exists, at most once per call.
				mStreamerArray[i] = mStreamerMakeFunc( );
				break;
			}
		}
	}
	
	public void forceDestroy()
	{
		for( int i = 0; i < mStreamerArray.Length; i++ )
		{
			//作成済み？
			if( mStreamerArray[i] != null )
			{
				//作成していたが、内部で終了もしていた場合は解放
				if( mStreamerArray[i].isDestroyed() )
				{
					mStreamerArray[i] = null;
				}
				else
				{
					mStreamerArray[i].forceDestroy();
					mStreamerArray[i] = null;
					// The factory reference is cleared only in this branch, when a live streamer
					// was force-destroyed.
					mStreamerMakeFunc = null;
				}
			}
		}
	}

	public delegate SpbEffStreamer StreamerMakeFunc();
}
