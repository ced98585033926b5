/*
 * Shows a mail icon sprite at a fixed offset from the top-left of the field camera view while
 * FieldManager reports a pending mail event talk, and tells callers whether a tap landed on it.
 * Awake publishes the component through the static instance, and Start loads the sprite hidden.
 * Update then decides visibility and position each frame until Term destroys the sprite or
 * ScanMode suspends it.
 */
using UnityEngine;

public class FieldEventMail : MonoBehaviour
{
	/// <summary>
	/// 状態.
	/// </summary>
	private enum STATE {
		IDLE = 0,		// 待機.
		SHOW,			// 表示.
		PUSH,			// 重畳時.
	};
	private const int POS_OFFSET_X = 60;
	private const int POS_OFFSET_Y = 60;
    /// <summary>
    /// Set in Awake and never cleared, so it points at the last instance to wake.
    /// </summary>
    private static FieldEventMail mFieldEventMail = null;
    public static FieldEventMail instance
    {
        get { return mFieldEventMail; }
    }

	public void Lock( bool inIsLock ) {

	}

    void Awake()
    {
        mFieldEventMail = this;
    }
    /// <summary>
    /// 生成されたときの処理
    /// </summary>
    void Start()
    {
        mSprite = PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/UI/UI_Field/UI_Field"), Vector3.zero, Quaternion.identity);
        mSprite.CalcCamera = CalcCamera.GetCamera;

        mSprite.Hide(true);
        mSprite.PlayAnim(cANM_IDX);

        mIsScanMode = false;
        mState = STATE.IDLE;
    }

    /// <summary>
    /// 片付けるときの処理
    /// </summary>
    public void Term()
    {
        if (mSprite != null)
        {
            GameObject.Destroy(mSprite.gameObject);
            mSprite = null;
        }
    }

    /// <summary>
    /// 離れるとき.
    /// </summary>
    public void Leave() {
        mSprite.Hide( true );
    }

    /// <summary>
    /// 更新
    /// </summary>
    void Update()
    {
        if(mSprite==null)
        {
            return;
        }
        // In scan mode, Update neither shows the icon nor changes mState, so ScanMode(true) keeps
        // it hidden until ScanMode(false).
        if(mIsScanMode==true)
        {
            return;
        }
        // GetHashCode on an int-based enum yields its ordinal, so this compares FldMap with 37,
        // the EX002FU index.
        if (FieldManager.S_GetMailEventTalk() != -1 &&
			Global.GetFieldParam().FldMap != FieldDef.eNo.EX002FU.GetHashCode() )
        {
            mState = STATE.SHOW;
            mSprite.Hide(false);
        }
        else
        {
            mState = STATE.IDLE;
            mSprite.Hide(true);
        }

        // カメラ拡縮対応.
        var orthSize = ((float)FieldCamera.instance.cameraObject.orthographicSize);
        Rect r = FieldCamera.instance.cameraObject.pixelRect;
        // Worked case: a 1280 by 720 pixelRect with orthographicSize 640 gives a windowHeight of
        // 360. The icon then goes to camera x minus 580 and camera y plus 300.
        float windowHeight = r.height * orthSize / r.width;
		Vector2 fldPos = FieldCamera.instance.GetPos();
        fldPos.x -= orthSize - POS_OFFSET_X;
        fldPos.y += windowHeight - POS_OFFSET_Y;

        mSprite.transform.position = FieldManager.FieldToWorldPos(
            fldPos, -90.0f
        );

    }
   
    /// <summary>
    /// 押しか
    /// </summary>
    public bool S_isEventMail()
    {
        if (mState == STATE.IDLE)
        {
            return false;
        }

        //タップされていない場合はFalseを返す
        if ( ! Input.GetButtonDown("Fire1")){
            return false;
        }   

        var pos = Input.mousePosition;
        pos = Camera.main.ScreenToWorldPoint( pos );

        var fieldpos = FieldManager.WorldToFieldPos(pos);

        // カメラ拡縮対応.
        var orthSize = ((float)FieldCamera.instance.cameraObject.orthographicSize);
        Rect r = FieldCamera.instance.cameraObject.pixelRect;
        float windowHeight = r.height * orthSize / r.width;
		Vector2 fldPos = FieldCamera.instance.GetPos();
        // Repeats the Update formula so the hit box is centred on the same point where the icon is
        // drawn. Changing one without the other misaligns the tap area and the icon.
        fldPos.x -= orthSize - POS_OFFSET_X;
        fldPos.y += windowHeight - POS_OFFSET_Y;

        //タップ範囲にめーるが居る場合はTrueを返す
        //　タップ範囲はめーるスプライトを中心に前後左右 半径32ピクセル
        if ((fldPos.x - 32.0f <= fieldpos.x && fieldpos.x <= fldPos.x + 32.0f)
         && (fldPos.y - 32.0f <= fieldpos.y && fieldpos.y <= fldPos.y + 32.0f))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 検索モードになったか
    /// </summary>
    public void ScanMode(bool inIsScanMode)
    {
        mSprite.Hide(inIsScanMode);
        mIsScanMode = inIsScanMode;
    }

    const int cANM_IDX = 51;    /// アイコンのアニメーションインデックス
    PackedSprite mSprite;       /// スプライトのデータ
    STATE        mState;        /// 表示状態
    bool         mIsScanMode;   /// 検索モードか
}
