/*
 * Spawns splash bursts at random intervals and keeps a fixed number of slots for them. After a
 * random wait between 0 and the range time, update creates one SPEffectOneSplash in the first
 * empty slot, plays the sound label if it is not NONE, and picks a new wait. Each call also
 * advances live bursts and empties slots whose bursts have ended; Destroy force-removes whatever
 * is still alive.
 */
using System;

using UnityEngine;

//定数
//冒頭に並べることで、開発側から弄りやすくする

//ステートマシン
//共有するものと演出の違う差分ものの二つを用意する
public class SPEffectUsefulSplash
{
	//シンプルコンストラクタ内部でMainが初期化する
	//外部で高機能に作る場合は、コンストラクタとその後すぐにHide()で停止する
	//汎用のを使い回せばいい
	
	//全部でいくつSplashを作成するかを決定
	int mQuantity;
	SPEffectOneSplash[] mSplashArray;
	float mTime;
	float mRangeTime;
	float nowRange;
	int mOneQuantity;
	SPEffectOneSplash.eEffType mSplashType;
	//コンストラクタ
	public SPEffectUsefulSplash( int inQuantity, float inRangeTime, int inOneQuantity, SPEffectOneSplash.eEffType inSplashType )
	{
		mQuantity = inQuantity;
		mSplashArray = new SPEffectOneSplash[mQuantity];
		mTime = 0;
		mOneQuantity = inOneQuantity;
		mSplashType = inSplashType;
		mRangeTime = inRangeTime;
		// The first spawn happens after a random wait between 0 and inRangeTime seconds.
		nowRange = UnityEngine.Random.Range( 0, mRangeTime );
		
		for( int i = 0; i < mSplashArray.Length; i++ )
		{
			mSplashArray[i] = null;
		}
	}
	
	float mZOffset;
	
	SoundManager.eSELabel mSELavel;
	//SE付きスプラッシュのコンストラクタ
	public SPEffectUsefulSplash( int inQuantity, float inRangeTime, int inOneQuantity, SPEffectOneSplash.eEffType inSplashType, SoundManager.eSELabel inSELavel ):this( inQuantity, inRangeTime, inOneQuantity, inSplashType )
	{
		mSELavel = inSELavel;
		// Bursts created with a sound label and no Z offset are drawn at a depth of 30.
		mZOffset = 30.0f;
	}
	
	//Zオフセット指定のコンストラクタ
	public SPEffectUsefulSplash( int inQuantity, float inRangeTime, int inOneQuantity, SPEffectOneSplash.eEffType inSplashType, float inZOffset ):this( inQuantity, inRangeTime, inOneQuantity, inSplashType )
	{
		mZOffset = inZOffset;
	}
	
	public SPEffectUsefulSplash( int inQuantity, float inRangeTime, int inOneQuantity, SPEffectOneSplash.eEffType inSplashType, float inZOffset, SoundManager.eSELabel inSELavel ):this( inQuantity, inRangeTime, inOneQuantity, inSplashType, inZOffset )
	{
		mSELavel = inSELavel;
	}
	
	public bool update()
	{
		mTime += Time.deltaTime;
		// When the wait expires the timer resets even if every slot is full and nothing was
		// spawned.
		if( mTime > nowRange )
		{
			makeSplash();
			nowRange = UnityEngine.Random.Range( 0, mRangeTime );
			mTime = 0;
		}
		
		for( int i = 0; i < mQuantity; i++ )
		{
			//作成済み？
			if( mSplashArray[i] != null )
			{
				//作成していたが、内部で終了もしていた場合は解放
				if( mSplashArray[i].IsDestoryed )
				{
					// An ended burst frees its slot here, so makeSplash can reuse it on a later
					// call.
					mSplashArray[i] = null;
				}
				else
				{
					mSplashArray[i].update();
				}
			}
		}
		
		// Always returns true; the emitter never ends on its own.
		return true;
	}
	
	public void Destroy()
	{
		for( int i = 0; i < mSplashArray.Length; i++ )
		{
			if( mSplashArray[i] != null )
			{
				mSplashArray[i].ForseDestroy();
				mSplashArray[i] = null;
			}
		}
	}
	
	private void makeSplash()
	{
		for( int i = 0; i < mSplashArray.Length; i++ )
		{
			if( mSplashArray[i] == null )
			{
				// The sound plays only when a free slot was found, once per spawned burst.
				if( mSELavel != SoundManager.eSELabel.NONE )
				{
					SoundManager.PlaySE( mSELavel );
				}
				mSplashArray[i] = new SPEffectOneSplash( mOneQuantity, mSplashType, mZOffset );
				break;
			}
		}
	}
}
