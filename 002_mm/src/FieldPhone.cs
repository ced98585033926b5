/*
 * Shows a field UI sprite pinned near a corner of the field camera's view and turns a press
 * followed by a release inside its area into one tap. Update recomputes the sprite's field
 * position every frame and stores it in mPos, which posInPhone uses as the origin of its hit box.
 * It then runs isTouch, a two-state machine on mState: state 0 waits for a press inside the box,
 * and state 1 waits for the release. Start leaves the sprite locked, so Lock(false) must be called
 * before any press is accepted. Awake registers the last-awoken component as the static instance.
 */
using UnityEngine;

public class FieldPhone : MonoBehaviour {
	private PackedSprite mSprite = null;//!<スプライト
	/// <summary>
	/// Field-space position of the sprite, written by Update and read by posInPhone, so hit tests
	/// use the last frame's placement.
	/// </summary>
	private Vector2 mPos;

	private int mTouchState = 0;
	/// <summary>
	/// Result of the latest isTouch call made by Update. It keeps its old value while the sprite is
	/// hidden or destroyed, because Update returns early then.
	/// </summary>
	private bool mIsTouch = false;

	public bool IsTouch() { return( mIsTouch ); }

	/**
	 * @brief	チェック状態
	 */
	public bool IsCheck() { return( mState == 1 ); }

	// インスタンス
	private static FieldPhone mFieldPhone = null;
	public static FieldPhone instance { get { return mFieldPhone; } }
	/// <summary>
	/// A later Awake overwrites the shared instance, so only the newest FieldPhone is reachable
	/// through it.
	/// </summary>
	void Awake () { mFieldPhone = this; }

	/**
	 * @brief	項目破棄
	 */
	public void Term()
	{
		// Update already returns early once mSprite is null, so calling Term leaves the component
		// idle rather than failing.
		if( mSprite != null ){
			Object.Destroy( mSprite.gameObject );

			mSprite = null;
		}
	}
	
	// 初期化
	void Start () 
	{
		mSprite = PackedSprite.Instantiate( PackedSprite.LoadFromResource( "Prefabs/UI/UI_Field/UI_Field" ),
										new Vector3( 0,0,0 ), Quaternion.identity ) as PackedSprite;

		// キャラは3Dなのでカメラ設定
		mSprite.CalcCamera = CalcCamera.GetCamera;
		// Starts visible but plays the disabled cell animation; Update switches it to the idle or
		// touch animation once isEnable passes.
		mSprite.Hide( false );
		mSprite.SetAnchor( SpriteRoot.ANCHOR_METHOD.MIDDLE_CENTER );
		mSprite.PlayAnim( (int)ANIME_ID.ANM_CELL_ENABLE_ID );

		mPos	= Vector2.zero;

		mState	= 0;
		// Presses are ignored until Lock(false) is called.
		mIsLock	= true;
		mIsTouch	= false;
	}

	/**
	 * @brief	ユニット退場
	 */
	public void Leave()
	{
		// Hiding also stops Update before it runs touch handling, so mState keeps whatever value
		// it had.
		mSprite.Hide( true );
	}
	
	// 更新
	void Update () 
	{
		if( mSprite == null ) {
			return;
		}
		if( mSprite.IsHidden() ){
			return;
		}
		// isTouch is polled here every visible frame; it must run each frame for its press/release
		// state machine to see both edges.
		if( isTouch() ) {
			mIsTouch	= true;
		} else {
			mIsTouch	= false;
		}

		float inOrthographicSize	= FieldCamera.instance.cameraObject.orthographicSize;
		Rect inPixelRect			= FieldCamera.instance.cameraObject.pixelRect;
		// For a 1920x1080 pixel rect and an orthographic size of 480, inAspect is 1080*480/1920 =
		// 270.
		float inAspect				= inPixelRect.height * inOrthographicSize / inPixelRect.width;

		Vector2 pos	= FieldCamera.instance.GetPos();
		// With that example, the sprite sits 425 right of and 225 above the camera position in
		// field units.
		pos.x += inOrthographicSize - 55f;
		pos.y += inAspect - 45f;

		mPos	= pos;

		// FieldManager converts the field position to world space, passing -90 as the depth.
		mSprite.transform.position 	= FieldManager.FieldToWorldPos( pos, -90f );

		// The touch animation shows while a press is held inside the box (state 1); otherwise an
		// enabled phone idles.
		if( isEnable() == true ) {
			if( IsCheck() ) {
				mSprite.PlayAnim( (int)ANIME_ID.ANM_CELL_TOUCH_ID );
			} else {
				mSprite.PlayAnim( (int)ANIME_ID.ANM_CELL_IDLE_ID );
			}
		} else {
			mSprite.PlayAnim( (int)ANIME_ID.ANM_CELL_ENABLE_ID );
		}
	}

	private bool isEnable()
	{
		// The phone counts as enabled only when this item check with these fixed arguments returns
		// true.
		if( ParameterUtility.CheckItemHave( 705, 1, 0 ) == true ) {
			return( true );
		}
		return( false );
	}

	/**
	 * @brief	タッチ判定
	 */
	public bool isTouch()
	{
		Vector3	pos	= Vector3.zero;
		// State 0 waits for a press inside the box, and state 1 waits for its release. A true
		// result comes only from a release in state 1 that lands inside the box.
		switch( mState )
		{
		case 0:
			// 無効
			if( isEnable() == false ) {
				return( false );
			}
			// ロック
			if( mIsLock == true ) {
				return( false );
			}
			// タッチ開始
			if( Input.GetButtonDown ("Fire1") == true ) {
				// The mouse button is checked first. For touches, only the most recently added
				// finger (index touchCount-1) is read.
				pos	= Input.mousePosition;
			} else if( Input.touchCount > 0
					&& Input.GetTouch( Input.touchCount-1 ).phase == TouchPhase.Began ) {
				pos.x	= Input.GetTouch( Input.touchCount-1 ).position.x;
				pos.y	= Input.GetTouch( Input.touchCount-1 ).position.y;
			} else {
				break;
			}
			// タップ可能なエリア判定
			if( posInPhone( pos ) == true) {
				// A press outside the box leaves mState at 0, so dragging onto the phone later
				// does not arm it.
				mState	= 1;
			}
			break;

		case 1:
			// タッチ終了
			if( Input.GetButtonUp ("Fire1") == true ) {
				pos	= Input.mousePosition;
			} else if( Input.touchCount > 0
					&& Input.GetTouch( Input.touchCount-1 ).phase == TouchPhase.Ended ) {
				pos.x	= Input.GetTouch( Input.touchCount-1 ).position.x;
				pos.y	= Input.GetTouch( Input.touchCount-1 ).position.y;
			} else {
				break;
			}

			// The state resets on any release, inside or outside, so a press that slides off and
			// releases elsewhere cancels the tap.
			mState	= 0;
			if( posInPhone( pos ) == false ) {
				break;
			}
			return( true );
		}

		return( false );
	}

	/// <summary>
	/// Converts a screen point through Camera.main into field space and tests it against a box
	/// offset asymmetrically from mPos. With mPos at (0,0), x must fall in (-28, 56) and y in (-56,
	/// 112): (30,100) hits, while (60,0) misses.
	/// </summary>
	public bool posInPhone(Vector3 inPos)
	{
		inPos	= Camera.main.ScreenToWorldPoint( inPos );
		Vector2	pos	= FieldManager.WorldToFieldPos( inPos );
		if( ( ( mPos.x - 28f ) < pos.x )
		&&	( ( mPos.x + 56f ) > pos.x )
		&&	( ( mPos.y - 56f ) < pos.y )
		&&	( ( mPos.y + 112 ) > pos.y ) ) {
			return( true );
		}
		return( false );
	}

	/**
	 * ロック
	 */
	private bool	mIsLock;//!< ロック中
	/// <summary>
	/// Only state 0 reads the lock, so locking during a held press still lets that release complete
	/// as a tap.
	/// </summary>
	public void Lock( bool inIsLock ) { mIsLock = inIsLock; }
	private int		mState = 0;

	/// <summary>
	/// Scan mode only hides or shows the sprite; while hidden, Update skips touch handling
	/// entirely.
	/// </summary>
	public void ScanMode( bool inIsScanMode )
	{
		mSprite.Hide( inIsScanMode );
	}
}
