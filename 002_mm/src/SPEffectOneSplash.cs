/*
 * Shows one burst of splash sprites that fly outward from a point and vanish after 0.4 seconds. A
 * constructor picks a burst centre, either given or random, gives every sprite a random direction
 * and speed in SetPosition, then setupSplash instantiates the prefab for the effect type with one
 * of five random animations and an optional hit mark sprite. Each update call moves every position
 * by its force, places the sprites relative to the battle camera rect, and deletes all sprites
 * once the time runs out. IsDestoryed reports that end so an owner can drop the instance, and
 * ForseDestroy removes the sprites early.
 */
using System;

using UnityEngine;

//定数
//冒頭に並べることで、開発側から弄りやすくする

//ステートマシン
//共有するものと演出の違う差分ものの二つを用意する
public class SPEffectOneSplash
{
	// lists
	private const string cNekuSplashAddress = "Prefabs/UI/Touch/Btl_Effect";
	private const string cShikiSplashAdress = "Prefabs/Player/SHIKI";
	private const string cBeatSplashAdress = "Prefabs/Player/BEAT";
	private const string cJoshuaSplashAdress = "Prefabs/Player/JOSHUA_A";
	private const string cHitMarkAdress = "Prefabs/UI/Touch/Btl_Effect";

	// mainMembers
	PackedSprite[] mSprites;
	
	Vector3[] mForces;
	Vector3[] mPositions;
	float mTime;
	
	bool mEnd;
	
	PackedSprite mHitMarkSprite;
	
	private eEffType mEffType;

	public enum eEffType
	{
		NEKU,
		SHIKI,
		JOSHUA,
		BEAT,
		NekuSplash,
		BeatSplash,
		POISON,
		POISON_MAGENTA,
	};
	
	private float mZOffset;
	
	private bool mIsSetPos;
	
	private int mQuantity;
	
	public SPEffectOneSplash( int quantity, eEffType inEffType, float inZOffset, Vector2 inPosition )
	:this( quantity, inEffType, inZOffset, inPosition, true )
	{
	}
	
	/// <summary>
	/// Indexed by the effect type's integer value, so both arrays need one entry per eEffType
	/// member, in enum order; there are eight of each.
	/// </summary>
	private readonly string[]	mHitMarkAdress		= new string[] { cHitMarkAdress,  cHitMarkAdress,  cHitMarkAdress,  cHitMarkAdress,  cHitMarkAdress,  cHitMarkAdress,  cHitMarkAdress,  cHitMarkAdress, };
	private readonly string[]	mHitMarkAnims		= new string[] { "Hiteff_strike_sml_0:", "Hiteff_strike_sml_P1", "Hiteff_strike_sml_P2", "Hiteff_strike_sml_P3", "Hiteff_strike_sml_0:", "Hiteff_strike_sml_P3", "Hiteff_strike_sml_0:", "Hiteff_strike_sml_0:" };
	
	private bool mIsNeedHitMark = true;
	
	// コンストラクタ
	public SPEffectOneSplash( int quantity, eEffType inEffType, float inZOffset, Vector2 inPosition, bool inIsNeedHitMark )
	{
		mIsNeedHitMark = inIsNeedHitMark;
		mZOffset = inZOffset;
		mEnd = false;
		mIsSetPos = false;
		mSprites = new PackedSprite[quantity];
		mForces = new Vector3[quantity];
		mPositions = new Vector3[quantity];
		mEffType = inEffType;
		mQuantity = quantity;
		
		Vector3 Position3;
		// The position is passed with automatic placement, so update later adds the camera rect's
		// minimum corner to it.
		Position3 = inPosition;
		SetPosition( Position3, true );
		setupSplash();
		
		if( mIsNeedHitMark )
			mHitMarkSprite.gameObject.transform.position = CalcCamera.ScreenToGlobal( Position3, mZOffset + 0.001f);
		
		mTime = 0;
	}
	
	// コンストラクタ(Zオフセット指定)
	public SPEffectOneSplash( int quantity, eEffType inEffType, float inZOffset ) : this( quantity, inEffType )
	{
		mZOffset = inZOffset;
	}
	
	// コンストラクタ
	public SPEffectOneSplash( int quantity, eEffType inEffType )
	{
		mEnd = false;
		mIsSetPos = false;
		mSprites = new PackedSprite[quantity];
		mForces = new Vector3[quantity];
		mPositions = new Vector3[quantity];
		mEffType = inEffType;
		mQuantity = quantity;
		
		Vector3 Position3;
		// Chooses a random burst centre between 100 and 860 across and 100 and 540 down.
		Position3 = new Vector3( UnityEngine.Random.Range( 100.0f, 860.0f ),UnityEngine.Random.Range( 100.0f, 540.0f ) , 0.0f );
		SetPosition( Position3, true );
		setupSplash();
		
		if( mIsNeedHitMark )
			mHitMarkSprite.gameObject.transform.position = CalcCamera.ScreenToGlobal( Position3, mZOffset + 0.001f);

		mTime = 0;
	}
	
	private void setupSplash()
	{
		for( int i = 0; i < mQuantity; i++ )
		{
			// Neku, Neku splash and both poison types share one prefab; Shiki, Joshua and Beat
			// each use their own player prefab with five numbered animations.
			switch( mEffType )
			{
				case eEffType.NEKU:
				case eEffType.NekuSplash:
				case eEffType.POISON:
				case eEffType.POISON_MAGENTA:
				mSprites[i] = PackedSprite.Instantiate( PackedSprite.LoadFromResource( cNekuSplashAddress ), Vector3.zero, Quaternion.identity );
				mSprites[i].CalcCamera = CalcCamera.GetCamera;
				switch( UnityEngine.Random.Range(0, 5) )
				{
				case 0:
				mSprites[i].PlayAnim( "EFF_Hit_U_Splash_Big1" );
				break;
				case 1:
				mSprites[i].PlayAnim( "EFF_Hit_U_Splash_Big2" );
				break;
				case 2:
				mSprites[i].PlayAnim( "EFF_Hit_U_Splash_Mid1" );
				break;
				case 3:
				mSprites[i].PlayAnim( "EFF_Hit_U_Splash_Mid2" );
				break;
				case 4:
				mSprites[i].PlayAnim( "EFF_Hit_U_Splash_Small" );
				break;
				}
				break;
				
				case eEffType.SHIKI:
				mSprites[i] = PackedSprite.Instantiate( PackedSprite.LoadFromResource( cShikiSplashAdress ), Vector3.zero, Quaternion.identity );
				mSprites[i].CalcCamera = CalcCamera.GetCamera;
				switch( UnityEngine.Random.Range(0, 5) )
				{
				case 0:
				mSprites[i].PlayAnim( 41 );
				break;
				case 1:
				mSprites[i].PlayAnim( 42 );
				break;
				case 2:
				mSprites[i].PlayAnim( 43 );
				break;
				case 3:
				mSprites[i].PlayAnim( 44 );
				break;
				case 4:
				mSprites[i].PlayAnim( 45 );
				break;
				}
				break;
				
				case eEffType.JOSHUA:
				mSprites[i] = PackedSprite.Instantiate( PackedSprite.LoadFromResource( cJoshuaSplashAdress ), Vector3.zero, Quaternion.identity );
				mSprites[i].CalcCamera = CalcCamera.GetCamera;
				switch( UnityEngine.Random.Range(0, 5) )
				{
				case 0:
				mSprites[i].PlayAnim( 25 );
				break;
				case 1:
				mSprites[i].PlayAnim( 26 );
				break;
				case 2:
				mSprites[i].PlayAnim( 27 );
				break;
				case 3:
				mSprites[i].PlayAnim( 28 );
				break;
				case 4:
				mSprites[i].PlayAnim( 29 );
				break;
				}
				break;
				
				case eEffType.BEAT:
				case eEffType.BeatSplash:
				mSprites[i] = PackedSprite.Instantiate( PackedSprite.LoadFromResource( cBeatSplashAdress ), Vector3.zero, Quaternion.identity );
				mSprites[i].CalcCamera = CalcCamera.GetCamera;
				switch( UnityEngine.Random.Range(0, 5) )
				{
				case 0:
				mSprites[i].PlayAnim( 24 );
				break;
				case 1:
				mSprites[i].PlayAnim( 25 );
				break;
				case 2:
				mSprites[i].PlayAnim( 26 );
				break;
				case 3:
				mSprites[i].PlayAnim( 27 );
				break;
				case 4:
				mSprites[i].PlayAnim( 28 );
				break;
				}
				break;
			}

			// The magenta poison type is the same sprites tinted magenta; the other poison type
			// keeps the default colour.
			if( mEffType == eEffType.POISON_MAGENTA )
			{
				mSprites[i].SetColor( new Color( 1.0f, 0.0f, 1.0f, 1.0f ) );
			}
			mSprites[i].pixelPerfect = true;
			mSprites[i].autoResize = true;
			Vector3 tmpScale = mSprites[i].transform.localScale;
			// Enlarges each sprite by 1.5 × 1.7, so a scale of 1 becomes 2.55.
			mSprites[i].transform.localScale = new Vector3( tmpScale.x * 1.5f * 1.7f, tmpScale.y * 1.5f * 1.7f, 1.0f );
		}
		
		if( mIsNeedHitMark )
		{	
			mHitMarkSprite = PackedSprite.Instantiate( PackedSprite.LoadFromResource( mHitMarkAdress[(int)mEffType] ), Vector3.zero, Quaternion.identity );
			mHitMarkSprite.CalcCamera = CalcCamera.GetCamera;
			mHitMarkSprite.PlayAnim( mHitMarkAnims[ (int)mEffType ] );
		}
	}
	
	public void SetPosition( Vector3 center, bool inAutoPos )
	{
		// Passing true for inAutoPos clears mIsSetPos, which makes update offset positions by the
		// camera rect's minimum corner; false uses them as raw screen positions.
		mIsSetPos = !inAutoPos;
		for( int i = 0; i < mQuantity; i++ )
		{
			mPositions[i] = center;
			// A random angle in degrees is turned into a unit direction, sin for x and cos for y,
			// then scaled to a speed of 32 to 52 units.
			float Radian = UnityEngine.Random.Range( -180.0f, 180.0f );
			mForces[i].x = (float)Math.Sin(( Math.PI * Radian ) / 180 );
			mForces[i].y = (float)Math.Cos(( Math.PI * Radian ) / 180 );
			mForces[i] *= UnityEngine.Random.Range( 10.0f, 30.0f ) + 22.0f;
		}
	}
	
	public bool update()
	{
		bool ret;
		if( !mEnd )
		{
			for( int i = 0; i < mPositions.Length; i++ )
			{
				// Movement is added once per call, not scaled by deltaTime, while the lifetime
				// below is measured in seconds.
				mPositions[i] += mForces[i];
			}
			
			mTime += Time.deltaTime;
			// After 0.4 s of accumulated deltaTime every sprite and the hit mark are deleted and
			// the burst is marked ended.
			if( mTime > 0.4f )
			{
				for( int i = 0; i < mSprites.Length; i++ )
				{
					mSprites[i].Delete();
					UnityEngine.Object.Destroy( mSprites[i].gameObject );
					mSprites[i] = null;
				}
				if( mHitMarkSprite != null )
				{
					mHitMarkSprite.Delete();
					UnityEngine.Object.Destroy( mHitMarkSprite.gameObject );
					mHitMarkSprite = null;
				}
				mEnd = true;
				ret = false;
			}

			if( !mEnd )
			{
				Rect rectOfCamera = BattleCamera.GetBattleCamera.CameraDrawRect;
				
				var minX = rectOfCamera.xMin;
				var minY = rectOfCamera.yMin;
				
				for( int i = 0; i < mSprites.Length; i++ )
				{
					if( mIsSetPos )
					{
						mSprites[i].gameObject.transform.position = CalcCamera.ScreenToGlobal( new Vector2( mPositions[i].x, mPositions[i].y ), mZOffset );
					}
					else
					{
						mSprites[i].gameObject.transform.position = CalcCamera.ScreenToGlobal( new Vector3( minX + mPositions[i].x, minY + mPositions[i].y, 0 ), mZOffset );
					}
				}
			}
			ret = true;
		}
		else
		{
			ret = false;
		}
		return ret;
	}

	public void ForseDestroy()
	{
		// mEnd is set inside the sprite loop, so it becomes true only if at least one sprite still
		// existed.
		if( !IsDestoryed )
		{
			for( int i = 0; i < mSprites.Length; i++ )
			{
				if( mSprites[i] != null )
				{
					mSprites[i].Hide(true);
					mSprites[i].Delete();
					UnityEngine.Object.Destroy( mSprites[i].gameObject );
					mSprites[i] = null;
					mEnd= true;
				}
			}
			if( mHitMarkSprite != null )
			{
				mHitMarkSprite.Delete();
				UnityEngine.Object.Destroy( mHitMarkSprite.gameObject );
				mHitMarkSprite = null;
			}
		}
	}
	
	public bool IsDestoryed
	{
		get
		{
			return mEnd;
		}
	}
}
