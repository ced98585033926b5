/*
 * Draws two textured frame sprites in the bars left and right of the narrowed viewport on
 * side-long screens, through its own camera, which is kept across scene loads. Loading a scene
 * that Utility flags, or calling SetFrameDirectry, leads to CheckFrameCreate, which builds the
 * sprites only while none are shown. CalcCamera.SetCalcCameraMode calls ResetFrameSprite to
 * destroy them, so they must be built again after each mode change.
 */
using UnityEngine;

public class CameraFadeSideFrame : MonoBehaviour 
{
	readonly string mLeftTextureAddress = "Textures/BG/UI_Frame_full_l";
	readonly string mRightTextureAddress = "Textures/BG/UI_Frame_full";
	
	Texture mLeftTexture;
	Texture mRightTexture;
	
	Material mLeftMaterial;
	Material mRightMaterial;
	
	Sprite mLeftFrameSprite;
	Sprite mRightFrameSprite;

	bool mIsNowShowing;
	
	public static CameraFadeSideFrame FrameObject;
	
	Camera mCamera;
	
	void Awake()
	{
		FrameObject = this;
		mCamera =  ((GameObject)this.gameObject).GetComponent("Camera") as Camera;
		Vector3 mCameraPos = new Vector3( 0.0f, 0.0f, -2000.0f );
		mCamera.transform.localPosition = mCameraPos;
		
		Object.DontDestroyOnLoad( this );
		Object.DontDestroyOnLoad( mCamera );
	}
	
	void OnLevelWasLoaded()
	{
		//レベルの更新があった場合
		if( Utility.IsLoadLevelUiCameraMode(Application.loadedLevelName ) == true )
		{
			CheckFrameCreate();
		}
	}
	
	void CheckFrameCreate()
	{
		//公式で作る場合、上が一定でSideに対応しているのはiPad、
		//iPad at top, Sideは標準に合わせるパターンなので
		//ハードコーディングで判定してます
		if( mIsNowShowing == false )
		{
			// Only iPadSideLong and iPhoneSideLong get a frame, and mIsNowShowing stops a second
			// pair from being built.
			if( CalcCamera.IsNeedUiFrame() == true )
			{
				CreateAndShow();
			}
		}
	}
	
	public void SetFrameDirectry( string inSceneName )
	{
		if( Utility.IsLoadLevelUiCameraMode( inSceneName ) == true )
		{
			CheckFrameCreate();
		}
	}
	
	/// <summary>
	/// Does nothing until CreateAndShow has built the sprites.
	/// </summary>
	public void HideFrame( bool b )
	{
		if( mIsNowShowing == true )
		{
			mLeftFrameSprite.Hide( b );											
			mRightFrameSprite.Hide( b );													
		}
	}
	
	/// <summary>
	/// Builds both sprites from separate copies of one loaded material, first copying the
	/// CalcCamera orthographic size so that sprite sizes in its world units come out the same on
	/// this camera.
	/// </summary>
	void CreateAndShow()
	{
		//Sprite生成じゃないと並ばないので一応
		mCamera.orthographicSize = CalcCamera.GetCamera.orthographicSize;
		Material mSpriteMaterial = Resources.Load( "Materials/BG/BGAlphaMaterial", typeof(Material) ) as Material;
		
		//Material自体は19メモリー消費する。
		//読み込んだMaterialは必ずコピーするようにしてください
		mLeftMaterial = new Material( mSpriteMaterial );
		mRightMaterial = new Material( mSpriteMaterial );
		
		//Resourcesを使って読み込む。
		//注：　Resources.Load<Texture>(address) は、 型指定しないとなぜかiPhoneで動作しない事が
		//判明したので、遅くなるがキャスト呼び出しに修正
		mLeftTexture = Resources.Load( mLeftTextureAddress, typeof(Texture) ) as Texture;
		mRightTexture = Resources.Load( mRightTextureAddress, typeof(Texture) ) as Texture;
	
		//Materialのセット。
		//セットしないと表示されない
		mLeftMaterial.mainTexture = mLeftTexture;
		mRightMaterial.mainTexture = mRightTexture;
		
		float		mWidth = 0;
		float		mHeight = 0;
		float		mZsort = -1999.0f;
		
		//Spriteの作成
		mLeftFrameSprite = Sprite.Create( "FrameSprite(Left)", Vector3.zero );
		mRightFrameSprite = Sprite.Create( "FrameSprite(Right)", Vector3.zero );
		
		// Sizes use the units per pixel measured by the last SetCalcCameraMode, which is why a
		// mode change has to discard the old sprites.
		mWidth = CalcCamera.PixelSizeToWorldSize( mLeftTexture.width );
		mHeight = CalcCamera.PixelSizeToWorldSize( mLeftTexture.height );
		mLeftFrameSprite.Setup( mWidth, mHeight, Vector2.zero, new Vector2( mLeftTexture.width, mLeftTexture.height ), mLeftMaterial );
		mLeftFrameSprite.CalcCamera = CalcCamera.GetCamera;
		// Anchoring the left sprite by its right edge and the right sprite by its left edge puts
		// each one against a viewport edge, extending outward into its bar.
		mLeftFrameSprite.anchor = SpriteRoot.ANCHOR_METHOD.MIDDLE_RIGHT;
		
		mWidth = CalcCamera.PixelSizeToWorldSize( mRightTexture.width );
		mHeight = CalcCamera.PixelSizeToWorldSize( mRightTexture.height );	
		mRightFrameSprite.Setup( mWidth, mHeight, Vector2.zero, new Vector2( mRightTexture.width, mRightTexture.height ), mRightMaterial );
		mRightFrameSprite.CalcCamera = CalcCamera.GetCamera;
		mRightFrameSprite.anchor = SpriteRoot.ANCHOR_METHOD.MIDDLE_LEFT;
		
		Rect mScreenRect = CalcCamera.GetCalcOffsetRect();
		float mLeftOffset = mScreenRect.xMin;
		float mRightOffset = mScreenRect.xMax;
		
		//Spriteの配置
		float mTop = mScreenRect.center.y;
		//サイドのズレは640を基準にしているので、
		//IPadで640基準が指定されていると発生するので、ずれた分の位置は補正する
		mTop -= ( CalcCamera.InitCameraPixcelHeight() - 640.0f );
		
		// mTop was lowered by the pixel height minus 640: zero on a 640 high screen and 128 on a
		// 768 high one. ScreenToGlobal then mirrors it about 640.
		mLeftFrameSprite.transform.position = CalcCamera.ScreenToGlobal( new Vector2( mLeftOffset, mTop ), mZsort );
		mRightFrameSprite.transform.position = CalcCamera.ScreenToGlobal( new Vector2( mRightOffset, mTop ), mZsort );
		
		//iPadは画像が一緒だが、コストをケチって1.5のままにしている模様
		Vector3 mMult = new Vector3( 1.0f, 1.0f, 1.0f );
		// Screens taller than 768 scale both sprites by height over 768, so 1536 gives 2; shorter
		// screens keep scale 1.
		if( 768.0f < Screen.height )
		{
			float mTemp = Screen.height / 768.0f;
			mMult.x *= mTemp;
			mMult.y *= mTemp;
		}

		mLeftFrameSprite.transform.localScale = mMult;
		mRightFrameSprite.transform.localScale = mMult;
		
		mLeftFrameSprite.Hide( false );
		mRightFrameSprite.Hide( false );	
		
		mIsNowShowing = true;
	}
	
	public void ResetFrameSprite()
	{
		if( mIsNowShowing == true )
		{
			DestroySprite();
		}
	}
	
	void Start ()
	{
	}
	
	void Update ()
	{
	}
	
	/// <summary>
	/// Only reached while mIsNowShowing is true, since every field it clears is set by
	/// CreateAndShow.
	/// </summary>
	void DestroySprite()
	{
		mLeftFrameSprite.Delete();
		Destroy(mLeftFrameSprite.gameObject);
		mLeftFrameSprite = null;
		
		mLeftMaterial.mainTexture = null;
		mLeftMaterial = null;
		mLeftTexture = null;
		
		mRightFrameSprite.Delete();
		Destroy(mRightFrameSprite.gameObject);
		mRightFrameSprite = null;
		
		mRightMaterial.mainTexture = null;
		mRightMaterial = null;
		mRightTexture = null;
		
		mIsNowShowing = false;
	}
}
