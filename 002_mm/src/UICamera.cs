/*
 * Fixes its camera's orthographic size at 480 and maps touches into the mirrored screen space of
 * CalcCamera, through a rectangle centred on this camera's position.
 */
using UnityEngine;

public class UICamera : MonoBehaviour 
{
	Camera mCamera;
	static UICamera sUICamera;
	
	void Awake()
	{
		sUICamera = this;
		mCamera = ((GameObject)this.gameObject).GetComponent( "Camera" ) as Camera;
		mCamera.orthographicSize = 480.0f;
	}
	
	public Rect GetDrawScreenRect()
	{
		Vector2 mCameraHeightWidth = GetCameraWidthHeightHalf();
		Vector2 mCameraCenter = CalcCamera.GlobalToScreen( (Vector2)transform.position );

		return new Rect(mCameraCenter.x - mCameraHeightWidth.x,
		mCameraCenter.y - mCameraHeightWidth.y, mCameraHeightWidth.x * 2,
		mCameraHeightWidth.y * 2);
	}

	public Vector2 GetCameraWidthHeightHalf()
	{
		Vector2 mCameraHeightWidth = Vector2.zero;
		Rect mCameraPixelRect = mCamera.pixelRect;
		
		mCameraHeightWidth.x = mCamera.orthographicSize;
		// Treats the orthographic size as half the width: a 960x640 pixel rect gives half extents
		// of (480, 320).
		mCameraHeightWidth.y = mCameraPixelRect.height * mCamera.orthographicSize / mCameraPixelRect.width;
		
		return mCameraHeightWidth;
	}

	public Vector2 TouchToScreen( Vector2 inTouchPos )
	{
		Vector2 mViewport = mCamera.ScreenToViewportPoint( inTouchPos );
		Vector2 mRet = Vector2.zero;
		
		Rect mDrawRect = GetDrawScreenRect();
		
		mRet.x = mDrawRect.xMin + mDrawRect.width * mViewport.x;
		// Viewport y is inverted because the mirrored space grows downward; viewport (0.5, 0.5)
		// gives the rect centre.
		mRet.y = mDrawRect.yMin + mDrawRect.height * (1 - mViewport.y);

		return mRet;
	}
	
	static public UICamera GetUICamera()
	{
		return sUICamera;
	}
	
	public Camera GetCamera()
	{
		return mCamera;
	}
}
