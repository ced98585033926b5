/*
 * Shows a save indicator sprite near a corner of the field camera view for cShowTime seconds.
 * Start loads the sprite from cFilePath, hides it and deactivates it, so Save depends on Start
 * having run. Save activates the sprite, restarts animation cAnmIdx, positions it and enters SHOW.
 * While in SHOW, Update repositions the sprite each frame so it follows the camera, and after 1.5
 * seconds hides it and returns to IDLE. Term destroys the sprite.
 */
using System;
using UnityEngine;

public class FieldSave : MonoBehaviour
{
    //----------------------
    //ファイルパス

    const string cFilePath = "Prefabs/UI/UI_Field/UI_Field";
	const int    cAnmIdx   = 52;

	const float  cShowTime = 1.5f;
	const float  cYOffset  = 48;
	const float  cXOffset  = 86;

	enum ESTATE {
		IDLE,
		SHOW,
	}

	private PackedSprite mSprite;
	private float        mTime;
	/// <summary>
	/// IDLE makes Update return at once, so the sprite is only repositioned while it is shown.
	/// </summary>
	private ESTATE       mState;

	static FieldSave mFieldSave = null;

    public static FieldSave instance
    {
        get
        {
            return mFieldSave;
        }
    }

    //--------------
    //初期化

    void Awake()
    {
        mFieldSave = this;
    }

    // Use this for initialization
    void Start()
    {
		mSprite = PackedSprite.Instantiate( PackedSprite.LoadFromResource(cFilePath), Vector3.zero, Quaternion.identity);
		mSprite.CalcCamera = CalcCamera.GetCamera;
		mSprite.Hide(true);
		mSprite.gameObject.active = false;
		mSprite.transform.localScale = new Vector3( 1.0f, 1.0f, 1.0f );
		mSprite.PlayAnim(cAnmIdx);
		mTime  = 0;
		mState = ESTATE.IDLE;
    }

	//------------------
	//更新
	void Update()
	{
		if(mState == ESTATE.IDLE) {
			return;
		}

		float size = FieldCamera.instance.cameraObject.orthographicSize;
		Rect  rect = FieldCamera.instance.cameraObject.pixelRect;
		// The position is offset from the camera position: with size 240 and a 960x640 rect, sx is
		// 160, so v.y drops by 112 and v.x drops by 154.
		float sx   = rect.height * size / rect.width;

		Vector2 v   = FieldCamera.instance.GetPos();
		v.y -= (sx - cYOffset);
		v.x -= (size - cXOffset);
		mSprite.transform.position = FieldManager.FieldToWorldPos(v, FieldPri.PRI_UI);

		mTime+= Time.deltaTime;
		// mTime is reset by Save, so calling Save again while the sprite is shown restarts the
		// full 1.5 seconds.
		if(mTime > cShowTime) {
			mSprite.Hide(true);
			mSprite.gameObject.active = false;
			mState = ESTATE.IDLE;
		}
	}

	//--------------
	//復路表示を表示する
	public void Save()
	{
		mSprite.gameObject.active = true;
		mSprite.Hide(false);
		mSprite.PlayAnim(cAnmIdx);

		float size = FieldCamera.instance.cameraObject.orthographicSize;
		Rect  rect = FieldCamera.instance.cameraObject.pixelRect;
		float sx   = rect.height * size / rect.width;
		Vector2 v  = FieldCamera.instance.GetPos();
		v.y -= (sx - cYOffset);
		v.x -= (size - cXOffset);
		mSprite.transform.position = FieldManager.FieldToWorldPos(v, FieldPri.PRI_UI);
		mTime  = 0;
		mState = ESTATE.SHOW;
	}

    //----------------
    //解放

	public void Term()
	{
		if(mSprite != null)
		{
			UnityEngine.Object.Destroy(mSprite.gameObject);
			// Setting the field to null stops Term from destroying the sprite twice, but a later
			// Save or Update in SHOW would then have no sprite.
			mSprite = null;
		}
	}
}
