/*
 * Shows an acquired item's icon with a spin, overshoot and settle animation, choosing an item icon
 * sprite or a badge sprite from the item's type. Start creates both sprites hidden. Entry puts one
 * into mCurSprite, sets its animation index, position and starting scale, and starts the state
 * machine. Update drives it through ROT, LARGE, SMALL and NORMAL to SHOW, which IsEnd reports.
 * Leave hides the chosen sprite and Term destroys both.
 */
using UnityEngine;

public class EventGetItem : MonoBehaviour
{
	enum ESTATE
	{
		WAIT,
		ROT,
		LARGE,
		SMALL,
		NORMAL,
		SHOW
	}

	private PackedSprite mItemSprite;
	private PackedSprite mBadgeSprite;
	private int mCnt;
	private float mFrame;
	private float mScale;
	
	private ESTATE mState;
	
	//出力スプライト
	private PackedSprite mCurSprite;
	/// <summary>
	/// mIsBadge picks the scale set. Every badge scale is 7/6 of the item scale, e.g. 3.15 against
	/// 2.7 and 0.875 against 0.75.
	/// </summary>
	private bool mIsBadge;

	//プロパティ
	private static EventGetItem mEventGetItem = null;
	/// <summary>
	/// Returns whichever instance last ran Awake, or null before any has.
	/// </summary>
	public static EventGetItem instance
	{
		get
		{
			return mEventGetItem;
		}
	}

	void Awake()
	{
		//プロパティの設定
		mEventGetItem = this;
	}

	public void Term()
	{
		mCurSprite = null;
		
		if(mItemSprite != null)
		{
			Destroy(mItemSprite.gameObject);
			mItemSprite = null;
		}

		if(mBadgeSprite != null)
		{
			Destroy(mBadgeSprite.gameObject);
			mBadgeSprite = null;
		}

		// With mState back at WAIT, a later Leave skips the mCurSprite cleared above.
		mState = ESTATE.WAIT;
	}

	void Start()
	{
		mItemSprite = PackedSprite.Instantiate(PackedSprite.LoadFromResource( "Prefabs/UI/ItemIcon" ), Vector3.zero, Quaternion.identity);
		mItemSprite.CalcCamera = CalcCamera.GetCamera;	//カメラの割り出し先を設定
		mItemSprite.SetAnchor( SpriteRoot.ANCHOR_METHOD.TEXTURE_OFFSET );
		mItemSprite.Hide(true);

		mBadgeSprite = PackedSprite.Instantiate(PackedSprite.LoadFromResource( "Prefabs/Bay/Bay_Badge" ), Vector3.zero, Quaternion.identity);
		mBadgeSprite.CalcCamera = CalcCamera.GetCamera;	//カメラの割り出し先を設定
		mBadgeSprite.SetAnchor( SpriteRoot.ANCHOR_METHOD.TEXTURE_OFFSET );
		mBadgeSprite.Hide(true);

		mScale = 0.0f;

		mIsBadge = false;
		
		mState = ESTATE.WAIT;
	}

	void Update()
	{
		// Phases last 20, 5, 4 and 3 counts. An item's scale heads toward 2.7, then 3.9, then 2.4,
		// and back to 2.7, and is snapped to the final value when NORMAL ends.
		switch(mState)
		{
		case ESTATE.WAIT:
			break;
			
		case ESTATE.ROT:
			if(mCnt > 0)
			{
				float scaleMax = mIsBadge ? 3.1499999f : 2.6999998f;
				mScale = EventUtility.SMOOTH_cnt(mScale,scaleMax,mCnt);
				
				mFrame -= Time.deltaTime;
				mCnt = (int)(mFrame * 60.0f);

				// As in the base animation, 18 degrees per count unwinds one full turn from 360 at
				// the count of 20.
				float rot = 18.0f * mCnt;
				mCurSprite.transform.localScale = new Vector3(mScale,mScale,1.0f);
				mCurSprite.transform.eulerAngles = new Vector3(0.0f,0.0f,rot);
			}
			else
			{
				mCurSprite.transform.eulerAngles = new Vector3(0.0f,0.0f,0.0f);
				
				mCnt   = 5;
				mFrame = mCnt / 60.0f;
				mState = ESTATE.LARGE;
			}
			break;
			
		case ESTATE.LARGE:
			if(mCnt > 0)
			{
				float scaleMax = mIsBadge ? 4.5499997f : 3.8999999f;
				mScale = EventUtility.SMOOTH_cnt(mScale,scaleMax,mCnt);
				
				mFrame -= Time.deltaTime;
				mCnt = (int)(mFrame * 60.0f);
				mCurSprite.transform.localScale = new Vector3(mScale,mScale,1.0f);
			}
			else
			{
				mCnt   = 4;
				mFrame = mCnt / 60.0f;
				mState = ESTATE.SMALL;
			}
			break;
			
		case ESTATE.SMALL:
			if(mCnt > 0)
			{
				float scaleMax = mIsBadge ? 2.8f : 2.4f;
				mScale = EventUtility.SMOOTH_cnt(mScale,scaleMax,mCnt);
				
				mFrame -= Time.deltaTime;
				mCnt = (int)(mFrame * 60.0f);
				mCurSprite.transform.localScale = new Vector3(mScale,mScale,1.0f);
			}
			else
			{
				mCnt   = 3;
				mFrame = mCnt / 60.0f;
				mState = ESTATE.NORMAL;
			}
			break;
			
		case ESTATE.NORMAL:
			if(mCnt > 0)
			{
				float scaleMax = mIsBadge ? 3.1499999f : 2.6999998f;

				float pY = EventCamera.instance.cameraObject.orthographicSize;
				Rect viewSize = EventCamera.instance.cameraObject.pixelRect;
				float aspect = viewSize.height * pY / viewSize.width;
				
				// When aspect is below 360 a badge settles at 3.675 instead of 3.15, while an item
				// stays at 2.7 either way; the aspect is recomputed on every step.
				if(aspect < 360.0f)
				{
					scaleMax = mIsBadge ? 3.6749997f : 2.6999998f;
				}

				mScale = EventUtility.SMOOTH_cnt(mScale,scaleMax,mCnt);
				
				mFrame -= Time.deltaTime;
				mCnt = (int)(mFrame * 60.0f);
				mCurSprite.transform.localScale = new Vector3(mScale,mScale,1.0f);
			}
			else
			{
				float scaleMax = mIsBadge ? 3.1499999f : 2.6999998f;
				
				float pY = EventCamera.instance.cameraObject.orthographicSize;
				Rect viewSize = EventCamera.instance.cameraObject.pixelRect;
				float aspect = viewSize.height * pY / viewSize.width;
				
				if(aspect < 360.0f)
				{
					scaleMax = mIsBadge ? 3.6749997f : 2.6999998f;
				}

				// Snapping to scaleMax means SHOW starts at the exact target scale, whatever the
				// last smoothing step reached.
				mCurSprite.transform.localScale = new Vector3(scaleMax,scaleMax,1.0f);
				mState = ESTATE.SHOW;
			}
			break;
			
		case ESTATE.SHOW:
			break;
		}
	}

	public void Entry(int inItemID)
	{
		int itemSpriteIndex = 0;
		// A badge plays the animation index equal to its item ID; any other item plays inItemID -
		// 304, e.g. ID 310 plays index 6.
		if( Item.ItemParam.GetItemType( inItemID ) == Item.eItemType.Badge )
		{
			mCurSprite = mBadgeSprite;
			itemSpriteIndex = inItemID;
			mIsBadge = true;
		}
		else
		{
			itemSpriteIndex = inItemID - 304;
			mCurSprite = mItemSprite;
			mIsBadge = false;
		}

		mCurSprite.PlayAnim(itemSpriteIndex);

		mCnt   = 20;
		mFrame = mCnt / 60.0f;
		// Entry needs the two sprites made in Start, so Start must have run first.
		mCurSprite.Hide(false);

		float pY = EventCamera.instance.cameraObject.orthographicSize;
		Rect viewSize = EventCamera.instance.cameraObject.pixelRect;
		float aspect = viewSize.height * pY / viewSize.width;
		
		float posY = aspect;
		if(posY < 360.0f)
		{
			posY = 260.0f;
		}
		else
		{
			posY = 300.0f;
		}

		// The icon is offset by one unit in both x and y from the (480, posY) point the other get
		// sprites use.
		mCurSprite.transform.position   = EventUtility.FieldToWorldPos(new Vector2(479.0f,posY-1f),-35.0f);
		mScale = mIsBadge ? 0.875f	: 0.75f;
		mCurSprite.transform.localScale = new Vector3(mScale,mScale,1.0f);

		mState = ESTATE.ROT;
	}

	public void Leave()
	{
		// mCurSprite is null before the first Entry and after Term, and mState is WAIT in both
		// cases, so this check never hides a null sprite.
		if(mState != ESTATE.WAIT)
		{
			mCurSprite.Hide(true);
		}

		mState = ESTATE.WAIT;
	}

	public bool IsEnd()
	{
		// Leave resets the state to WAIT, so this turns false again after a Leave.
		if(mState == ESTATE.SHOW)
		{
			return true;
		}

		return false;
	}
}
