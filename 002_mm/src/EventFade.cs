/*
 * Fades a full-screen tinted sprite from one color to another over a set number of frames, reached
 * through a static instance set in Awake. Start builds a 2x2 white texture, a copy of the fade
 * material and a hidden sprite on the EVENT_FADE layer. Entry starts a fade, and Update moves each
 * color channel toward the target with EventUtility.SMOOTH_cnt until the counter reaches zero.
 * Entry must not run before Start, because it uses the sprite that Start creates.
 */
using UnityEngine;

/// <summary>
/// イベントシーンのフェードアウトを実装するクラス
/// </summary>
public class EventFade : MonoBehaviour 
{
	private enum ESTATE
	{
		IDLE,
		FADE,
	}

	ESTATE mState;

	Texture2D mTexture;
	Material mMaterial;

	Sprite mSprite;
	int mCnt;

	Color mNowColor;
	Color mTargetColor;

	bool mIsFinishOff;

	private static EventFade mEventFade = null;
	public static EventFade instance{get{return mEventFade;}}

	void Awake()
	{
		// The most recently awakened instance replaces any earlier one as the shared instance.
		mEventFade = this;
	}

	// Use this for initialization
	void Start () {

		//テクスチャを作る
		mTexture = new Texture2D(2,2);
		Color[] colors = new Color[4];
		for( int i = 0; i < 4; i++ )
		{
			colors[i] = Color.white;
		}
		mTexture.SetPixels(colors);
		mTexture.Apply();

		//マテリアル作る
		mMaterial = new Material(Resources.Load("Materials/Event/EventFade", typeof(Material)) as Material);
		mMaterial.mainTexture = mTexture;

		//スプライトを作る
		mSprite = Sprite.Create("EventFade", EventUtility.FieldToWorldPos(new Vector2(480, 384), EventUtility.WgtToPri(EventDef.SORT.EVENT_FADE)));
		mSprite.Setup(
			CalcCamera.PixelSizeToWorldSize(mTexture.width),
			CalcCamera.PixelSizeToWorldSize(mTexture.height),
			Vector2.zero,
			new Vector2(mTexture.width, mTexture.height),
			mMaterial
			);
		mSprite.anchor = SpriteRoot.ANCHOR_METHOD.MIDDLE_CENTER;
		mSprite.CalcCamera = CalcCamera.GetCamera;
		mSprite.Hide(true);
		mSprite.transform.localScale = new Vector3(512,384, 1);


		mCnt = 0;
		mIsFinishOff = false;
		mState = ESTATE.IDLE;

	}
	
	// Update is called once per frame
	void Update () {


		if (mState == ESTATE.IDLE)
		{
			return;
		}

		// mCnt counts down from inCnt, so SMOOTH_cnt always gets the number of frames left. When
		// it reaches zero, the next frame ends the fade and hides the sprite if requested.
		if( mCnt != 0 )
		{
			mNowColor.r = EventUtility.SMOOTH_cnt(mNowColor.r,mTargetColor.r,mCnt);
			mNowColor.g = EventUtility.SMOOTH_cnt(mNowColor.g,mTargetColor.g,mCnt);
			mNowColor.b = EventUtility.SMOOTH_cnt(mNowColor.b, mTargetColor.b, mCnt);
			mNowColor.a = EventUtility.SMOOTH_cnt(mNowColor.a, mTargetColor.a, mCnt);
			mSprite.SetColor(mNowColor);

			mCnt--;
		}
		else
		{
			if (mIsFinishOff)
			{
				mSprite.Hide(true);
			}
				mState = ESTATE.IDLE;
		}
	}

	/// <summary>
	/// 色合い反映
	/// </summary>
	/// <param name="inNowColor"></param>
	/// <param name="inTargetColor"></param>
	/// <param name="inCnt"></param>
	public void Entry(Color inNowColor, Color inTargetColor, int inCnt, bool isFinishOff)
	{
		// A running fade is never interrupted, so new requests are dropped until it ends.
		if (mState == ESTATE.FADE)
		{
			return;
		}
		// This compares against the color now shown, not inNowColor, so a request whose target is
		// already on screen is ignored.
		if (inTargetColor == mNowColor)
		{
			return;
		}

		mNowColor = inNowColor;
		mTargetColor = inTargetColor;
		mSprite.Hide(false);
		mSprite.SetColor(mNowColor);
		mCnt = inCnt;
		mIsFinishOff = isFinishOff;
		mState = ESTATE.FADE;
	}

	/// <summary>
	/// フェード中かどうか
	/// </summary>
	/// <returns></returns>
	public bool IsFading()
	{
		return (mState == ESTATE.FADE);
	}

}
