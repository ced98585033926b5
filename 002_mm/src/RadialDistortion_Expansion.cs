/*
 * Full-screen image effect that grows a distortion ring outward from mCenter, in viewport
 * coordinates. Update increases mRadius by mRadiusSpeed per second and removes the component once
 * the ring has passed the screen edge. OnRenderImage passes the ring parameters to the material
 * and blits the camera image through it. A pause delegate can halt the growth.
 */
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("Image Effects/RadialDistortion_Expansion")]
public class RadialDistortion_Expansion : ImageEffectBase
{
	public delegate bool PauseDelegate();
	
	//基本パラメーター.
	public	Vector2		mCenter			= new Vector2( 0.5f, 0.5f );
	public	float		mRadiusSpeed	= 1.25f;
	public	float		mWidth			= 0.25f;
	public	float		mDistortion		= 0.05f;
	public	float		mPow			= 3.0f;
	
	public 	float 			mRadius;
	public 	PauseDelegate 	mIsPauseDelegate;

	//***************************************************************
	//更新.
	//***************************************************************
	public void Update () {
		if( mIsPauseDelegate!=null ){
			if(mIsPauseDelegate()==true){
				return;
			}
		}

		//半径計算.
		float dis = ( new Vector2( 0.5f, 0.5f )-mCenter ).magnitude*2.0f;
		mRadius += Time.deltaTime*mRadiusSpeed;
		// The effect ends when the inner edge has passed the farthest corner; with the centre at
		// (0.5,0.5) dis is 0, so at speed 1.25 and width 0.25 it ends after 1.25 / 1.25 = 1 s.
		if( mRadius>=1.0f+mWidth+dis ){
			Destroy( this );
		}
	}
	
	//***************************************************************
	//描画.
	//***************************************************************
	void OnRenderImage(RenderTexture source, RenderTexture destination) {
		Material mt = material;
		mt.SetVector("mCenter", new Vector4(mCenter.x,mCenter.y,0,0));
		mt.SetFloat("mRadius", mRadius );
		mt.SetFloat("mPow", mPow );
		mt.SetFloat("mDistortion",mDistortion );
		mt.SetFloat("mWidth", mWidth );
		
		mt.SetFloat("mAspect", camera.aspect );
		
		//外（大きくしていく）.
		float min = Mathf.Clamp( mRadius-mWidth, 0.0f, mRadius );
		// mMin is the inner radius clamped at 0, so early on, for example radius 0.1 with width
		// 0.25, the band runs from 0 to 0.1 and mWidthNow is 0.1.
		mt.SetFloat("mMin", min );
		mt.SetFloat("mWidthNow", mRadius-min );

		Graphics.Blit(source, destination, mt);
	}
}
