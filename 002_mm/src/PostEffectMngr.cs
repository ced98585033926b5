/*
 * Sends the main camera's image into a render texture while any post effect is registered, and
 * shows that texture on a full-screen quad seen by a child camera. Start finds the child objects
 * Camera, Effects and ScreenPlane, builds the quad and texture, then switches the setup off. Entry
 * places each effect under Effects and switches the setup on for the first one, and Update
 * switches it off again once Effects has no children. Effects and the static helpers reach the
 * manager through sInstance; WorldToScreenPosition and the distortion factories build on it.
 */
using UnityEngine;

public class PostEffectMngr : MonoBehaviour 
{
	/// <summary>
	/// Only the first manager to run Start sets this; OnDestroy sets it back to null.
	/// </summary>
	public static PostEffectMngr	sInstance = null;

	//***************************************************************
	//インスペクター設定項目.
	//***************************************************************
	public Camera		mMainCamera;

	private RenderTexture 	mRenderTex 	= null;
	private GameObject		mCamera		= null;
	private GameObject		mEffects	= null;
	private GameObject		mScreen		= null;

	private Material		mMaterialScreenPlane;


	public RenderTexture RenderTex {
		get { return mRenderTex; }
	}

	public GameObject Camera {
		get { return mCamera; }
	}
	public Material MaterialScreenPlane {
		get { return mMaterialScreenPlane; }
	}



	void Start() {
		if( sInstance==null ){
			sInstance = this;
		}

		mMaterialScreenPlane = (Material)Resources.Load("Materials/Shader/ScreenPlane",typeof(Material));

		// _Find searches only direct children by exact name and returns null when none matches.
		mCamera = _Find("Camera");
		mCamera.camera.orthographicSize = mMainCamera.orthographicSize;

		mEffects = _Find("Effects");

		mScreen = _Find("ScreenPlane");

		// The texture size is the main camera's view in world units; for example, orthographic
		// size 320 with aspect 1.5 gives 960 by 640 pixels, one pixel per world unit.
		mRenderTex = new RenderTexture((int)( mMainCamera.orthographicSize* mMainCamera.aspect*2.0f ), (int)(mMainCamera.orthographicSize*2.0f ), 24);
		mRenderTex.wrapMode = TextureWrapMode.Repeat;

		mScreen.AddComponent<MeshRenderer>();
		mScreen.AddComponent<MeshFilter>();

		Mesh mesh = mScreen.GetComponent<MeshFilter>().mesh;

		float	 hw = mMainCamera.orthographicSize* mMainCamera.aspect;
		float	 hh = mMainCamera.orthographicSize;
		// The quad's half width and half height match the main camera's view, and the child camera
		// uses the same orthographic size.
		mesh.vertices = new Vector3[] {
			new Vector3(-hw, hh, 0),
			new Vector3(hw, hh, 0),
			new Vector3(-hw, -hh, 0),
			new Vector3(hw, -hh, 0)
		};

		mesh.uv = new Vector2[] {
			new Vector2(0, 1),
			new Vector2(1, 1),
			new Vector2(0, 0),
			new Vector2(1, 0)
		};

		// Two triangles, 0-1-2 and 1-3-2, cover the quad, and the UVs map the whole texture onto
		// it.
		mesh.triangles = new int[] { 0, 1, 2, 1, 3, 2};
		mesh.RecalculateNormals();

		mScreen.renderer.material = mMaterialScreenPlane;
		mScreen.renderer.material.SetTexture( "_MainTex", mRenderTex );

		// The setup starts switched off, so the main camera draws to the screen until an effect
		// registers.
		SetActive(false);
	}

	void Update() {
		if( mMainCamera!=null ){
			// Keeps the child camera's size in step with the main camera's size every frame.
			mCamera.camera.orthographicSize = mMainCamera.orthographicSize;
		}
		// When Effects has no children left, the redirect to the texture is switched off.
		if( mEffects.transform.childCount==0 ){
			if( mScreen.active ){
				SetActive(false);
			}
		}
	}

	void OnDestroy() {
		if( mRenderTex!=null ){
			mRenderTex.Release();
			mRenderTex = null;
		}
		sInstance = null;
	}
	
	//***************************************************************
	//エフェクト登録.
	//***************************************************************
	public void Entry( GameObject iEffect ) {
		// The child count is checked before the effect is added, so only the first effect while
		// the setup is off switches it on.
		if( mEffects.transform.childCount==0 ){
			SetActive(true);
		}
		iEffect.transform.parent = mEffects.transform;
	}

	private void SetActive(bool iActive) {
		if( iActive==true ){
			mScreen.active = true;
			mCamera.active = true;
			// A null texture is recreated at the current camera size and bound to the screen quad
			// again.
			if( mRenderTex==null ){
				mRenderTex = new RenderTexture((int)( mMainCamera.orthographicSize* mMainCamera.aspect*2.0f ), (int)(mMainCamera.orthographicSize*2.0f ), 24);
				mRenderTex.wrapMode = TextureWrapMode.Repeat;
				mScreen.renderer.material.SetTexture( "_MainTex", mRenderTex );
			}
			// While targetTexture is set, the main camera draws into the texture instead of the
			// screen.
			mMainCamera.targetTexture = mRenderTex;
		}
		else {
			mScreen.active = false;
			mCamera.active = false;
			mMainCamera.targetTexture = null;
		}
	}

	GameObject _Find( string iName ) {
		foreach ( Transform child in transform ) { 
			if ( child.gameObject.name == iName ){
				return child.gameObject;
			}
		}
		return null;
	}

	//***************************************************************
	//スクリーン座標へ変換.
	//***************************************************************
	public static Vector3 WorldToScreenPosition( Vector3 iWorldPos ) {
		// Without a manager, the position is returned unchanged.
		if( sInstance==null ){
			return iWorldPos;
		}

		// Viewport coordinates from 0 to 1 are recentred to -0.5 to 0.5 and scaled by the full
		// view size; for example, viewport (0.75, 0.5) with orthographic size 320 and aspect 1.5
		// gives (240, 0).
		Vector3	pos = sInstance.mMainCamera.WorldToViewportPoint(iWorldPos);
				pos.x -= 0.5f;
				pos.y -= 0.5f;
		float	hw = sInstance.mMainCamera.orthographicSize * sInstance.mMainCamera.aspect;
		float	hh = sInstance.mMainCamera.orthographicSize;
		pos.x *= hw*2.0f;
		pos.y *= hh*2.0f;
		return pos;
	}
	
	//***************************************************************
	//歪み生成生成（内部用）.
	//***************************************************************
	private static RadialDistortion_Mesh _EntryRadialDistortion( Vector3 iScreenPos ) {
		// The new object sits at the given screen position; its RadialDistortion_Mesh registers
		// with the manager in its own Start.
		GameObject go = new GameObject(){
			transform = {
				position = iScreenPos
			}
		};
		RadialDistortion_Mesh script = go.AddComponent<RadialDistortion_Mesh>();
		return script;
	}
	//***************************************************************
	//歪み生成生成（拡大）.
	//***************************************************************
	public static RadialDistortion_Mesh EntryRadialDistortionExpansion( Vector3 iScreenPos ) {
		RadialDistortion_Mesh script = _EntryRadialDistortion( iScreenPos );
		return script;
	}
	//***************************************************************
	//歪み生成生成（縮小）.
	//***************************************************************
	public static RadialDistortion_Mesh EntryRadialDistortionReduction( Vector3 iScreenPos ) {
		RadialDistortion_Mesh script = _EntryRadialDistortion( iScreenPos );

		// These values reverse the mesh's default expansion: the ring shrinks from radius 1000 to
		// 0 while its width grows to 500, and the distortion moves to -50 outside and 30 inside.
		script.mPower			= 2.0f;
		script.mStartRadius		= 1000.0f;
		script.mEndRadius		= 0.0f;
		script.mStartWidth		= 0.0f;
		script.mEndWidth		= 500.0f;
		script.mStartDistortionOut	= 0.0f;
		script.mEndDistortionOut	=-50.0f;
		script.mStartDistortionIn	= 0.0f;
		script.mEndDistortionIn		= 30.0f;
		return script;
	}
}
