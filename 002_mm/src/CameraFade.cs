/*
 * Fades the screen by tinting a sprite twice the screen size, placed 0.5 further along z than the
 * CameraFadeSideFrame camera. Start builds the sprite and its material and publishes Instance.
 * StartFade records a start colour, a target colour and a duration in seconds. Update blends
 * between the two colours each frame, then calls the accumulated end delegates.
 */
using UnityEngine;

//画面のフェードを行うスクリプト
public class CameraFade : MonoBehaviour {

	public delegate void FadeEndDelegate();
	
	Sprite fadeSprite;
	Material material;
	
	public static CameraFade Instance { get; private set; }
	
	Color CurrentScreenOverlayColor { get; set; }
	public Color TargetScreenOverlayColor {get; private set;}
	Color StartScreenOverlayColor { get; set; }
	
	float FadeFrame { get; set; }
	
	float LimitFrame { get; set; }
	
	Rect  AspectRect { get; set; }
	public const int FadeGUIDepth = -1000;
	
	bool mIsShowFrame;
	
	public bool IsShowFrame
	{
		get{ return mIsShowFrame;}
	}
	
	public void SetShowFrame( bool inIsShow )
	{
	}
	
	FadeEndDelegate FadeEndDelegateFunction{ get; set; }
	
	public Color CurrentColor
	{
		get{ return CurrentScreenOverlayColor;}
	}
	
	public Color MaterialColor
	{
		get{ return material.color;}
	}

	// Use this for initialization
	void Start () {
	
		material = new Material(Shader.Find("Sprites/Default"));
		material.color = Color.clear;
				
		Vector3 mSpritePos = (GameObject.Find("CameraFadeSideFrame").GetComponent<Camera>() as Camera).transform.position;
		mSpritePos = new Vector3( mSpritePos.x, mSpritePos.y, mSpritePos.z + 0.5f );
		fadeSprite = Sprite.Create( "FadeSprite", mSpritePos );
		
		Vector2 mSize = new Vector2(Screen.width * 2, Screen.height * 2);
		fadeSprite.Setup( mSize.x, mSize.y, mSize, Vector2.one, material );
		fadeSprite.CalcCamera = CalcCamera.GetCamera;
		fadeSprite.anchor = SpriteRoot.ANCHOR_METHOD.MIDDLE_CENTER;
		fadeSprite.transform.parent = this.transform;

		Instance = this;
		
		FadeEndDelegateFunction = null;
		
		LimitFrame = FadeFrame = 0;
		// Current starts black while the material starts clear, so IsFade is true and the first
		// timed fade blends from black.
		CurrentScreenOverlayColor = Color.black; 		//現在の画面が何色か;
		TargetScreenOverlayColor = Color.clear; //目的の色;
		StartScreenOverlayColor = Color.clear; 		//Start時のスクリーン
	}
	
	// Update is called once per frame
	void Update () {
		
		if( LimitFrame > 0 )
		{
			// FadeFrame counts down from LimitFrame, so t rises from 0 to 1: with a 0.5 second
			// fade and 0.25 left, the colour is halfway.
			Color mColor = Color.Lerp( StartScreenOverlayColor,
					TargetScreenOverlayColor,
					( LimitFrame - FadeFrame ) / ( LimitFrame ) );
					
			SetScreenOverlayColor( mColor );
			
			if( FadeFrame <= 0 )
			{
				LimitFrame = 0;
				// The chain is not cleared after it fires, so every delegate added stays until
				// RemoveFadeEndFunction takes it out.
				if( FadeEndDelegateFunction != null )
				{
					FadeEndDelegateFunction();
				}
			}
			else
			{
				// Capping the step at 1/60 second means a slow frame rate stretches the fade
				// instead of skipping parts of it.
				float mDelta = Time.deltaTime;
				if( mDelta >= 1.0f / 60.0f )
				{
					mDelta = 1.0f / 60.0f;
				}
				FadeFrame -= mDelta;
			}
		}
		
	}
	
	//一瞬で画面の色を変更
	public void SetScreenOverlayColor( Color newScreenOverlayColor)
	{	
		CurrentScreenOverlayColor = newScreenOverlayColor;
		material.color = CurrentScreenOverlayColor;
	}

	//徐々に画面の色を変更させていく
	public void StartFade(Color newScreenOverlayColor, float fadeDuration, FadeEndDelegate inFadeEndDelegate)
	{		
		// A zero duration or a colour already shown bypasses Update and fires the whole delegate
		// chain now, inside this call.
		if( fadeDuration <= 0 || CurrentScreenOverlayColor == newScreenOverlayColor )
		{
			FadeFrame = 0;
			LimitFrame = 0;
			SetScreenOverlayColor(newScreenOverlayColor);
			
			if( inFadeEndDelegate != null ){ FadeEndDelegateFunction += inFadeEndDelegate;}
			if( FadeEndDelegateFunction != null ){ FadeEndDelegateFunction(); }
			return;
		}
		
		FadeFrame = LimitFrame = fadeDuration;
		
		TargetScreenOverlayColor = newScreenOverlayColor;
		// Starting mid-fade continues from the partly blended colour rather than from the previous
		// start colour.
		StartScreenOverlayColor = CurrentScreenOverlayColor;
		
		if( inFadeEndDelegate != null ){ FadeEndDelegateFunction += inFadeEndDelegate;}
	}
	
	public void StartFade(Color newScreenOverlayColor, float fadeDuration)
	{
		StartFade( newScreenOverlayColor, fadeDuration, null );
	}

	//フェードを行い、フェード終了時に呼ばれるGlobalにあるメソッドを削除する場合に使います
	public void RemoveFadeEndFunction( FadeEndDelegate inFadeEndDelegate )
	{
		if( inFadeEndDelegate != null )
		{
			FadeEndDelegateFunction -= inFadeEndDelegate;
		}
	}
	
	public bool IsFade()
	{
		return (CurrentScreenOverlayColor != TargetScreenOverlayColor);
	}
}
