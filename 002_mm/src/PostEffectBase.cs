/*
 * Base for post effects: in Start each one registers with the PostEffectMngr instance, takes that
 * manager's camera and the PostEffect layer, or destroys its own object when no manager exists.
 */
using UnityEngine;

public class PostEffectBase : MonoBehaviour 
{
	public delegate bool PauseDelegate();
	
	protected	Camera 			mCamera = null;
	public 		PauseDelegate 	mIsPauseDelegate;

	public virtual void Start() {
		if( PostEffectMngr.sInstance==null ){
			Destroy( gameObject );
			return;
		}
		PostEffectMngr.sInstance.Entry( gameObject );
		mCamera = PostEffectMngr.sInstance.Camera.camera;
		gameObject.layer = LayerMask.NameToLayer("PostEffect");
	}
	
	//***************************************************************
	//更新.
	//***************************************************************
	public virtual void Update() {}
}
