/*
 * Shows a badge sprite pinned near a corner of the field camera's view and reports taps on it.
 * Awake publishes the component as the static instance, Start builds the sprite, and each Update
 * repositions it and polls for a tap. A tap counts only when both press and release land inside
 * the badge, tracked through mTouchState across frames. The badge starts locked, so Lock(false)
 * must be called before presses register.
 */
using UnityEngine;

public class FieldBadge : MonoBehaviour
{
	PackedSprite mSprite;
	Vector2 mPos;

	public enum ANM
	{
		NORMAL = 1,
		LIGHT,
	}
	ANM mAnm;

	int mTouchState;
	bool mIsTouch;

	private bool mIsScanMode;
	private bool mIsLock;

	//インスタンス
	private static FieldBadge mFieldBadge = null;
	public static FieldBadge instance
	{
		get
		{
			return mFieldBadge;
		}
	}

	public void Lock(bool inIsLock)
	{
		mIsLock = inIsLock;
	}

	public bool IsTouch()
	{
		return mIsTouch;
	}

	public int GetTouchState()
	{
		return mTouchState;
	}

	void Awake()
	{
		mFieldBadge = this;
	}
	
	public void Term()
	{
		if(mSprite != null)
		{
			Object.Destroy(mSprite.gameObject);
			mSprite = null;
		}
	}
	
	// Use this for initialization
	void Start ()
	{
		mSprite = PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/UI/UI_Field/UI_Field"), Vector3.zero, Quaternion.identity);
		mSprite.CalcCamera = CalcCamera.GetCamera;
		
		//作りなおし
		mSprite.Hide(false);
		mSprite.PlayAnim(21);
		mSprite.SetAnchor(SpriteRoot.ANCHOR_METHOD.MIDDLE_CENTER);
		mPos = Vector2.zero;
		mAnm = ANM.NORMAL;

		mTouchState = 0;
		mIsTouch = false;

		mIsScanMode = false;

		// New presses are ignored until Lock(false) is called.
		mIsLock = true;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(mSprite == null)
		{
			return;
		}
		
		//非表示時は通さない
		if(mSprite.IsHidden())
		{
			return;
		}

		//タッチ更新処理
		if(isTouch())
		{
			mIsTouch = true;
			mIsScanMode = true;
		}
		else
		{
			mIsTouch = false;
			mIsScanMode = false;
		}
		
		//座標の更新
		//カメラ外側にめり込まないように
		{
			float cameraSize = FieldCamera.instance.cameraObject.orthographicSize;

			Rect pixelRect = FieldCamera.instance.cameraObject.pixelRect;
			// The height is scaled by the pixel aspect ratio; with size 480 and a 640x960 rect it
			// is 960*480/640 = 720, giving offsets of +420 in x and -660 in y.
			float cameraHeight = pixelRect.height * cameraSize / pixelRect.width;

			Vector2 pos = FieldCamera.instance.GetPos();
			pos.x += cameraSize - 60;
			pos.y -= cameraHeight - 60;
			mPos = pos;
			
			mSprite.gameObject.transform.position = FieldManager.FieldToWorldPos(pos, -90);
		}
	}

	public bool IsScanMode()
	{
		return mIsScanMode;
	}

	public bool IsCheck()
	{
		return mTouchState == 1; 
	}

	/// <summary>
	/// State 0 waits for a press inside the badge and moves to state 1; state 1 waits for any
	/// release and returns true only if it is also inside. The lock is checked only in state 0.
	/// </summary>
	public bool isTouch()
	{	
		Vector3 pos = Vector3.zero;
		switch(mTouchState)
		{
		case 0:
			if(mIsLock)
			{
				return false;
			}
			if(Input.GetButtonDown("Fire1"))
			{
				pos = Input.mousePosition;
			}
			else if(Input.touchCount > 0)
			{
				// Only the most recently added touch is examined.
				if(Input.GetTouch(Input.touchCount-1).phase == TouchPhase.Began)
				{
					pos.x = Input.GetTouch(Input.touchCount-1).position.x;
					pos.y = Input.GetTouch(Input.touchCount-1).position.y;
				}
				else
				{
					return false;
				}
			}
			else
			{
				return false;
			}
			if(posInBadge(pos))
			{
				mTouchState = 1;
			}
			break;

		case 1:
			if(Input.GetButtonUp("Fire1"))
			{
				pos = Input.mousePosition;
			}
			else if(Input.touchCount > 0)
			{
				if(Input.GetTouch(Input.touchCount-1).phase == TouchPhase.Ended)
				{
					pos.x = Input.GetTouch(Input.touchCount-1).position.x;
					pos.y = Input.GetTouch(Input.touchCount-1).position.y;
				}
				else
				{
					return false;
				}
			}
			else
			{
				return false;
			}
			
			// The state resets before the hit test, so releasing outside the badge cancels the
			// tap.
			mTouchState = 0;
			if(posInBadge(pos))
			{
				return true;
			}
			break;
		}
		return false;
	}
	
	public bool posInBadge(Vector3 inPos)
	{
		inPos = Camera.main.ScreenToWorldPoint(inPos);
		Vector2 touchFieldPos = FieldManager.WorldToFieldPos(inPos);
		//めちゃめちゃ単純だけど当たり判定
		if( mPos.x - 64 < touchFieldPos.x && mPos.x+64 > touchFieldPos.x &&
		    mPos.y - 64 < touchFieldPos.y && mPos.y+64 > touchFieldPos.y)
		{
			return true;
		}
		return false;
		
	}
	
	public void SetAnm(ANM inAnmNo)
	{
		// Any value other than NORMAL plays animation 22.
		if(inAnmNo == ANM.NORMAL)
		{
			mSprite.PlayAnim(21);
		}
		else
		{
			mSprite.PlayAnim(22);
		}
		mAnm = inAnmNo;
	}
	
	public void SetIsDisp(bool inIsDisp)
	{
		mSprite.Hide(!inIsDisp);
	}
	
	public void SetPri(int inPri)
	{
	}

	public void Leave()
	{
		mSprite.Hide(true);
	}
}
