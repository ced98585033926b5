/*
 * Post effect that draws a ring mesh textured with the manager's render texture, with its UVs
 * shifted along each spoke so that the image under the ring looks warped. Start registers through
 * PostEffectBase and builds a ring of 32 spokes, each with an outer and an inner vertex. Update
 * moves time toward mEndTime, rebuilds the vertices and UVs each frame, and destroys the object
 * when time runs out. Radius, width and both distortions are interpolated between their start and
 * end values.
 */
using UnityEngine;

public class RadialDistortion_Mesh : PostEffectBase 
{
	private const int	cDiv = 32;

	private Mesh 					mMesh;
	private Vector3[]				mVertex;
	private Vector2[]				mUV;
	private Vector3[]				mVec = new Vector3[cDiv];
	private int[]					mIndex;

	public	float	mEndTime = 0.75f;
	public	float	mPower = 1;

	public	float	mStartRadius		= 100.0f;
	public	float	mStartWidth			= 400.0f;
	public	float	mStartDistortionIn	= 0.0f;
	public	float	mStartDistortionOut	=-50.0f;

	public	float	mEndRadius			= 800.0f;
	public	float	mEndWidth			= 0.0f;
	public	float	mEndDistortionOut	= 0.0f;
	public	float	mEndDistortionIn	= 0.0f;
	
	private float	mTime;

	/// <summary>
	/// Wraps indices past the last vertex back to the start, so 64 becomes 0 and 65 becomes 1,
	/// which closes the ring.
	/// </summary>
	private int GetLoop( int iNo ) {
		if( iNo>=2*cDiv ){
			return iNo-2*cDiv;
		}
		return iNo;
	}

	public override void Start() {
		base.Start();
		name = "RadialDistortion_Mesh";

		gameObject.AddComponent<MeshRenderer>();
		gameObject.AddComponent<MeshFilter>();
		mMesh = gameObject.GetComponent<MeshFilter>().mesh;

		for( int i=0; i<cDiv; i++ ){
			// 32 steps of 11.25 degrees cover the full 360, turning clockwise from up.
			mVec[i] = Quaternion.Euler(0,0,-11.25f*i )*Vector3.up;
		}

		mVertex = new Vector3[2*cDiv];
		mUV 	= new Vector2[2*cDiv];

		//回転方向の副作用を避ける為、回転方向と逆の並び順で.
		mIndex = new int[6*cDiv];
		// Each spoke adds two triangles between its outer/inner pair (2i, 2i+1) and the next pair.
		for( int i=0; i<cDiv; i++ ){
			mIndex[6*i  ] = GetLoop( 2*i   );
			mIndex[6*i+1] = GetLoop( 2*i+2 );
			mIndex[6*i+2] = GetLoop( 2*i+1 );
			mIndex[6*i+3] = GetLoop( 2*i+2 );
			mIndex[6*i+4] = GetLoop( 2*i+3 );
			mIndex[6*i+5] = GetLoop( 2*i+1 );
		}

		mMesh.vertices	= new Vector3[2*cDiv];
		mMesh.uv		= new Vector2[2*cDiv];
		mMesh.triangles	= new int[6*cDiv];

		mMesh.triangles = mIndex;
		mTime = 0;

		UpdateRadius();
		
		mMesh.RecalculateNormals();

		gameObject.renderer.material = PostEffectMngr.sInstance.MaterialScreenPlane;
		gameObject.renderer.material.SetTexture( "_MainTex", PostEffectMngr.sInstance.RenderTex );
	}
	
	//***************************************************************
	//更新.
	//***************************************************************
	public override void Update () {
		if( mIsPauseDelegate!=null ){
			if(mIsPauseDelegate()==true){
				return;
			}
		}
		base.Update();

		// Time is clamped so t never goes past 1, and the object is destroyed in the frame that
		// time reaches mEndTime.
		mTime = Mathf.Clamp( mTime+Time.deltaTime, 0.0f, mEndTime );
		if( mTime >= mEndTime ){
			gameObject.renderer.material = null;
			Destroy( gameObject );
			return;
		}

		UpdateRadius();
	}
	
	//***************************************************************
	//半径更新.
	//***************************************************************
	private void UpdateRadius() {
		// t eases out: with mPower 1, half the time gives sin(45°) ≈ 0.707, so about 71% of the
		// change is done.
		float t = Mathf.Pow( Mathf.Sin(mTime/mEndTime*Mathf.PI/2.0f), mPower );

		float radius_max	= Mathf.Lerp( mStartRadius, mEndRadius, t );
		float radius_min	= radius_max - Mathf.Lerp( mStartWidth, mEndWidth, t );
		float distortion_out= Mathf.Lerp( mStartDistortionOut, mEndDistortionOut, t );
		float distortion_in	= Mathf.Lerp( mStartDistortionIn , mEndDistortionIn , t );
		// The inner radius stays at 0 or above when the width is larger than the outer radius.
		if( radius_min<0.0f ){
			radius_min = 0.0f;
		}

		int 	id1,id2;
		float	w = mCamera.orthographicSize*mCamera.aspect*2.0f;
		float	h = mCamera.orthographicSize*2.0f;
		// The offset is the ring centre relative to the camera view's bottom-left corner, so
		// dividing by the view width and height gives texture coordinates from 0 to 1.
		Vector3 offset = transform.position - mCamera.transform.position;
				offset = new Vector3( offset.x+w/2.0f, offset.y+h/2.0f, offset.z );
		for( int i=0; i<cDiv; i++ ){
			id1 = i*2;
			id2 = i*2+1;
			mVertex[id1]	= mVec[i]*radius_max;
			mVertex[id2]	= mVec[i]*radius_min;

			// Outer UVs move along the spoke by distortion_out and inner UVs by distortion_in, so
			// the texture is sampled away from the vertex; for example, -50 samples 50 units
			// nearer the centre.
			mUV[id1]		= new Vector2(	(offset.x+mVertex[id1].x+mVec[i].x*distortion_out)/w,
											(offset.y+mVertex[id1].y+mVec[i].y*distortion_out)/h );
			mUV[id2]		= new Vector2(	(offset.x+mVertex[id2].x+mVec[i].x*distortion_in )/w,
											(offset.y+mVertex[id2].y+mVec[i].y*distortion_in )/h );
		}

		mMesh.vertices	= mVertex;
		mMesh.uv		= mUV;
	}
}
