/*
 * Classifies the screen once by height over width, keeps the camera on its object in static
 * fields, and converts positions and sizes between touch pixels, world space and a screen space
 * mirrored in y about 640. Awake stores the camera and this instance, builds the shared
 * InitCameraData snapshot, then applies Default mode. SetCalcCameraMode resizes the camera and
 * remeasures the world units per pixel that PixelSizeToWorldSize uses. The static helpers all read
 * these statics, so an instance must have woken first.
 */
using UnityEngine;

public class CalcCamera : MonoBehaviour 
{
	public enum eCalcDeviceType
	{
		Unknown, 
		iPhone4,
		iPhoneSideLong,					//	iPhone5 : Aspect 16:9 or others Device Color Bar mode :
		iPad,
		iPadSideLong,
	}
	
	public enum eCalcCameraMode
	{
		UI,
		Default
	}
	
	/// <summary>
	/// Captures the screen size once at construction and buckets it by height divided by width, a
	/// ratio below 1 in landscape. For example, 1024x768 gives 0.75 and is iPad, 1000x700 gives 0.7
	/// and is iPadSideLong, and 1136x640 gives about 0.563 and is iPhoneSideLong. Only a ratio
	/// equal to the 0.6666667 constant lands in iPhone4.
	/// </summary>
	public class InitCameraData
	{
	
		public InitCameraData()
		{
			float mAspect = ((float)Screen.height)/((float)Screen.width);//縦横比
			float mTabletAspect = 0.6666667f;//設置端末のアスペクト比
			float mPhoneAspect = 0.75f;//携帯端末のアスペクト比

			ScreenWidth = Screen.width;
			ScreenHeight = Screen.height;
			
			PixelWidth = ScreenWidth;
			PixelHeight = ScreenHeight;
		
			if( mAspect >= mPhoneAspect )
			{
				CalcDeviceType = eCalcDeviceType.iPad;
			}
			else if( mAspect > mTabletAspect )
			{
				CalcDeviceType = eCalcDeviceType.iPadSideLong;
			}
			else if( mAspect == mTabletAspect ) 
			{
				CalcDeviceType = eCalcDeviceType.iPhone4;
			}
			else
			{
				CalcDeviceType = eCalcDeviceType.iPhoneSideLong;
			}
		}
		
		public float PixelWidth{ get; private set; }
		public float PixelHeight{ get; private set; }
		public float ScreenWidth{ get; private set; }
		public float ScreenHeight{ get; private set; }
		public eCalcDeviceType CalcDeviceType{ get; private set; }
				
		public override string ToString()
		{
			string mRet = "Devtype: " + CalcDeviceType + ":" +
				"ScreenW" + ScreenWidth + ":" + 
				"ScreenH" + ScreenHeight + ":" +
				"nowAspect" + ((float)Screen.height)/((float)Screen.width);
			
			return mRet;
		}
	}
	
	static Camera mCamera;
	static Camera TargetTouchCamera{ get; set; }
	static public Vector2 AspectOffset{ get; private set; }
	static CalcCamera mCalcCamera;
	float mCalcUnitPerScreenPixel;
	static InitCameraData msInitCameraData;
	
	public void SetTargetTouchCamera( Camera inTargetTouchCamera )
	{
		TargetTouchCamera = inTargetTouchCamera;
	}
	
	public void ClearTargetCamera()
	{
		TargetTouchCamera = null;
	}

	public static Camera GetCamera
	{
		get{ return mCamera;}
	}
	
	public static CalcCamera GetCalcCamera
	{
		get{ return mCalcCamera;}
	}
	
	void Awake()
	{
		Object.DontDestroyOnLoad(gameObject);
		mCalcCamera = this;
		mCamera = this.gameObject.GetComponent<Camera>();
		CheckInitCameraData();
		
		SetCalcCameraMode(eCalcCameraMode.Default);
	}
	
	/// <summary>
	/// Unprojects through the touch camera or Camera.main but reprojects through this class's
	/// camera, so a touch on another camera's viewport ends up in this camera's mirrored screen
	/// space.
	/// </summary>
	static public Vector2 TouchToScreen( Vector2 inTouchPos )
	{
		Vector2 mWorldPos;
		if( TargetTouchCamera == null )
		{
			mWorldPos = (Vector2)(Camera.main.ScreenToWorldPoint(inTouchPos));
		}
		else
		{
			mWorldPos = (Vector2)(TargetTouchCamera.ScreenToWorldPoint(inTouchPos));
		}
		
		return GlobalToScreen(mWorldPos);
	}
	
	static public Vector3 ScreenToGlobal( Vector2 inScreenPos )
	{
		return ScreenToGlobal(inScreenPos, 0.0f);
	}
	
	static public Vector3 ScreenToGlobal( Vector2 inScreenPos, float inZsort )
	{
		// Mirrors y about 640 before unprojecting, so screen y 0 becomes pixel row 640 and y 640
		// becomes row 0; the z passed in only positions the unprojection and is then replaced by
		// inZsort.
		Vector3 mPos = new Vector3( inScreenPos.x, 640.0f - inScreenPos.y, 0.0f );
		Vector3 mRet = mCamera.ScreenToWorldPoint( mPos );
		mRet.z = inZsort;	
		return mRet;
	}
	
	static public Vector2 GlobalToScreen( Vector2 inPosition )
	{
		Vector2 mScreenPos = (Vector2)(mCamera.WorldToScreenPoint((Vector3)inPosition));
		mScreenPos.y = 640.0f - mScreenPos.y;
		return mScreenPos;
	}
	
	static public Vector3 WorldToScreenPoint( Vector2 inPosition )
	{
		return mCamera.WorldToScreenPoint((Vector3)inPosition);
	}
	
	static public float WorldToScreenLength( float inLength )
	{
		return (( mCamera.WorldToScreenPoint( new Vector2( inLength, 0.0f ) ) ).x);
	}
	
	static public float PixelSizeToWorldSize( float inPixelSize )
	{
		// Reads the instance field through the static mCalcCamera, so SetCalcCameraMode must have
		// run; with 1.5 units per pixel, a 100 pixel texture becomes 150 units.
		return inPixelSize * mCalcCamera.mCalcUnitPerScreenPixel;
	}
	
	static public float InitCameraPixcelHeight()
	{
		if( msInitCameraData == null )
		{
			return 0;
		}
		
		return msInitCameraData.PixelHeight;
	}
	
	static public float InitCameraPixcelWidth()
	{
		if( msInitCameraData == null )
		{
			return 0;
		}
		
		return msInitCameraData.PixelWidth;
	}
	
	static public eCalcDeviceType GetCalcDeviceType()
	{
		if( msInitCameraData == null )
		{
			return eCalcDeviceType.Unknown;
		}	
		return msInitCameraData.CalcDeviceType;
	}
	
	static public void CheckInitCameraData()
	{
		if( msInitCameraData == null )
		{
			msInitCameraData = new InitCameraData();
		}
	}
	
	static public Rect GetiPhoneAspectRect()
	{
		float mTabletAspect = 2.0f / 3.0f; //設置端末のアスペクト比
		float mPhoneAspect = 3.0f / 4.0f;//携帯端末のアスペクト比
		
		float mAspect = ((float)Screen.height)/((float)Screen.width);
						
		float mTempAspect;
		Rect mRet;
		if( msInitCameraData != null )
		{
			// Narrows the viewport width so its ratio matches the 2/3 constant and centres it: at
			// 1136x640, 0.563 divided by 0.667 gives width 0.845 and x 0.0775, a 960 pixel wide
			// band.
			if( msInitCameraData.CalcDeviceType == eCalcDeviceType.iPhoneSideLong )
			{
				mTempAspect = mAspect / mTabletAspect;
				mRet = new Rect( (1.0f - mTempAspect) * 0.5f, 0.0f, mTempAspect, 1.0f );
			}
			else if( msInitCameraData.CalcDeviceType == eCalcDeviceType.iPadSideLong )
			{
				mTempAspect = mAspect / mPhoneAspect;
				mRet = new Rect( (1.0f - mTempAspect) * 0.5f, 0.0f, mTempAspect, 1.0f );
			}
			else
			{
				mRet = new Rect( 0.0f, 0.0f, 1.0f, 1.0f );
			}
		}
		else
		{
			mRet = new Rect( 0.0f, 0.0f, 1.0f, 1.0f );
		}
		
		return mRet;
	}
	
	static public bool IsNeedWideScreenProccess()
	{
		// Dereferences the snapshot without a null check, so CheckInitCameraData must have run
		// first; the same holds for the two checks below.
		return (msInitCameraData.CalcDeviceType == eCalcDeviceType.iPad) ||
				(msInitCameraData.CalcDeviceType == eCalcDeviceType.iPadSideLong) ||
				(msInitCameraData.CalcDeviceType == eCalcDeviceType.iPhoneSideLong);
	}

	static public bool IsNeedIPadScreenProccess()
	{
		return (msInitCameraData.CalcDeviceType == eCalcDeviceType.iPad) ||
				(msInitCameraData.CalcDeviceType == eCalcDeviceType.iPadSideLong);
	}
	
	static public bool IsNeedUiFrame()
	{
		return (msInitCameraData.CalcDeviceType == eCalcDeviceType.iPadSideLong) ||
				(msInitCameraData.CalcDeviceType == eCalcDeviceType.iPhoneSideLong);
	}
	
	public void SetCalcCameraMode( eCalcCameraMode inMode )
	{
		bool mShowFrame = false;
		
		switch( inMode )
		{
		case eCalcCameraMode.UI:
			mCamera.rect = GetiPhoneAspectRect();
			Vector2 mAspectOffset = Vector2.zero;
			// The offset is half the unused pixel width: 1136 wide with a 0.845 rect leaves 960
			// pixels, so x is 568 minus 480, which is 88.
			if( mCamera.rect.width != 1.0f )
			{
				float mWidth = Screen.width * mCamera.rect.width;
				mAspectOffset.x = Screen.width/2 - mWidth/2.0f;
			}
			else if( mCamera.rect.height != 1.0f )
			{
				float mHeight = Screen.height * mCamera.rect.height;
				mAspectOffset.y = Screen.height/2 - mHeight/2.0f;
			}
			AspectOffset = mAspectOffset;
			mShowFrame = true;
			
			break;
		case eCalcCameraMode.Default:
			mCamera.rect = new Rect( 0.0f, 0.0f, 1.0f, 1.0f );
			AspectOffset = (Vector2)Vector3.zero;
			mShowFrame = false;
			break;
		}
		
		TargetTouchCamera = null;
				
		// Must follow the rect change, because pixelWidth reflects the new viewport; a 960 pixel
		// wide viewport gets size 480.
		mCamera.orthographicSize = mCamera.pixelWidth / 2.0f;
		
		// Measures how far one pixel step in screen y moves in world space instead of computing
		// it, so the value follows whatever size and rect were just set.
		Vector3 mZero = mCamera.ScreenToWorldPoint( new Vector3(0.0f,0.0f, 0.0f) );
		Vector3 mOne = mCamera.ScreenToWorldPoint( new Vector3(0.0f,1.0f, 0.0f) );
		
		mCalcUnitPerScreenPixel = Vector3.Distance( mOne, mZero );
		
		if( Global.GetVariable != null )
		{
			switch( inMode )
			{
			case eCalcCameraMode.UI:
				if( IsNeedIPadScreenProccess() )
				{
					Global.GetVariable.CameraSize = 480.0f;
				}
				else
				{
					Global.GetVariable.CameraSize = 420.0f;
				}
				break;
			case eCalcCameraMode.Default:
				if( IsNeedWideScreenProccess() )
				{
					Global.GetVariable.CameraSize = 480.0f;
				}
				else
				{
					Global.GetVariable.CameraSize = 420.0f;
				}
				break;
			}
		}
		
		// Destroys any side frame sprites built at the old scale; they return only when
		// CameraFadeSideFrame creates them again.
		if( CameraFadeSideFrame.FrameObject != null )
		{
			CameraFadeSideFrame.FrameObject.ResetFrameSprite();
		}
	}

	//Offset値の取得
	static public Rect GetCalcOffsetRect()
	{
		// Gives the same centred band as the UI camera rect but in screen pixels: at 1136x640 it
		// is (88, 0, 960, 640), and a full-screen aspect rect gives (0, 0, width, height).
		Rect mAspectRect = GetiPhoneAspectRect();

		Vector2 mLateOffset = Vector2.zero;
		float mWidth = Screen.width * mAspectRect.width;
		float mHeight = Screen.height * mAspectRect.height;		
		float mOffCenterX = Screen.width/2 - mWidth/2.0f;
		float mOffCenterY = Screen.height/2 - mHeight/2.0f;
		
		mLateOffset.x = mOffCenterX;
		mLateOffset.y = mOffCenterY;
		
		Rect mScreenRect = new Rect(mOffCenterX, mOffCenterY, mWidth, mHeight);
		
		return mScreenRect;
	}

}
