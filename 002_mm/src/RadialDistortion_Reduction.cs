/*
 * Image effect that shrinks a distortion ring toward mCenter over mReductionTime seconds and then
 * removes itself. Reset must run first: it sets the start radius beyond the farthest screen corner
 * and loads the countdown. Update counts down unless the pause delegate returns true.
 * OnRenderImage turns the remaining time into the current radius and blits the image through the
 * material.
 */
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("Image Effects/RadialDistortion_Reduction")]
public class RadialDistortion_Reduction : ImageEffectBase
{
	public delegate bool PauseDelegate();

	//基本パラメーター.
	public	Vector2		mCenter			= new Vector2( 0.5f, 0.5f );
	public	float		mReductionTime	= 4;
	public	float		mTimePow		= 6;
	public	float		mWidth			= 0.25f;
	public	float		mDistortion		= 0.05f;
	public	float		mPow			= 3.0f;

	public PauseDelegate 	mIsPauseDelegate;
	
	public 	float 		mRadius;

	private float		mReductionTime_;
	
	public void Reset() {
		float dis = ( new Vector2( 0.5f, 0.5f )-mCenter ).magnitude*2.0f;
		mRadius			= 1.0f+mWidth+dis;
		mReductionTime_	= mReductionTime;
	}

	//***************************************************************
	//更新.
	//***************************************************************
	public void Update() {
		if( mIsPauseDelegate!=null ){
			if(mIsPauseDelegate()==true){
				return;
			}
		}

		mReductionTime_ -= Time.deltaTime;
		
		if( mReductionTime_<=0.0f ){
			Destroy( this );
		}
	}
	
	//***************************************************************
	//描画.
	//***************************************************************
	void OnRenderImage(RenderTexture source, RenderTexture destination) {
		Material mt = material;
		mt.SetVector("mCenter", new Vector4(mCenter.x,mCenter.y,0,0));
		// t falls from 1 at the start to 0 at the end; at half time sin(0.75π) ≈ 0.707 gives t ≈
		// 0.293, and with mTimePow 6 the radius is already only about 0.06% of mRadius.
		float t = 1.0f-Mathf.Sin( Mathf.PI*(0.5f*mReductionTime_/mReductionTime+0.5f) );
		float radius = mRadius*Mathf.Pow( t, mTimePow );
		mt.SetFloat("mRadius", radius );
		mt.SetFloat("mPow", mPow );
		mt.SetFloat("mDistortion",mDistortion );
		mt.SetFloat("mWidth", mWidth );
		
		mt.SetFloat("mAspect", camera.aspect );
	
		//外（大きくしていく）.
		float min = Mathf.Clamp( radius-mWidth, 0.0f, radius );
		mt.SetFloat("mMin", min );
		mt.SetFloat("mWidthNow", radius-min );
		
		Graphics.Blit(source, destination, mt);
	}
}
