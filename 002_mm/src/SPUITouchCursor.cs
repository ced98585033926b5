/*
 * Shows a touch marker sprite that follows the finger while a touch is held and stays briefly
 * after it ends. update must run each frame: it picks the touch source from isHati, reloads a
 * countdown on each click, moves the sprite to the touch point while touching, and hides it once
 * no touch is held and the countdown has run out.
 */
using UnityEngine;

public class SPUITouchCursor
{

	private const float REST_TIME       = 0.2f / 1.5f;		// タッチマーカ表示時間
	private const float ARROW_REST_TIME = 0.2f / 1.0f;		// タッチマーカ表示時間

	public  PackedSprite mSprite;
	private TOUCHCURSOR mType;								// Type
	private float cnt;
	private float zOffset;									// zOffset
	private bool  isDisp;									// Display Start
	private bool isHati;

	/**
	 * Init	初期化
	 *
	 * @param[ in] inzOffset
	 * @param[ in] type
	 * @param[ in] isHati ハチ公であるかどうか
 	 **/
	// 初期化
	public SPUITouchCursor(float inzOffset, TOUCHCURSOR type,bool inIsHati)
	{
		mType = type;
		zOffset = inzOffset - 5.0f;
		mSprite = null;

		isHati = inIsHati;

		// スプライトの生成
		mSprite = PackedSprite.Instantiate( PackedSprite.LoadFromResource("Prefabs/UI/SpecialUI/SPUIIcon"), Vector3.zero, Quaternion.identity);
		mSprite.CalcCamera = CalcCamera.GetCamera;
		mSprite.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f );
		// TaskFldTouchCursor_SetAnime also unhides the sprite, so the marker stays visible until
		// the first update sets its real visibility.
		TaskFldTouchCursor_SetAnime( type);
		isDisp = false;
	}

	/**
	 * Destroy	破棄処理
 	 **/
	public void Destroy()
	{
		// Nulling mSprite afterwards makes a second Destroy call do nothing.
		if (mSprite != null) {
			// Hide	見えなくする
			mSprite.Hide( true);
			// Delete	削除
			mSprite.Delete();
			GameObject.Destroy(mSprite.gameObject);
			mSprite = null;
		}
	}
	
	/**
	 * アニメーション変更
 	 **/
	public void TaskFldTouchCursor_SetAnime( TOUCHCURSOR inType)
	{
		mType = inType;
		switch (mType) {
		case TOUCHCURSOR.ARROW:
			mSprite.PlayAnim("arrow");
			break;
		case TOUCHCURSOR.STROKE:
			mSprite.PlayAnim("hand");
			break;
		case TOUCHCURSOR.STROKE_JUDGE:
			mSprite.PlayAnim("hand_orange");
			break;
		}
		// Hide	見えるようにする
		mSprite.Hide( false);
	}

	/**
	 * Update　更新
   	 **/
	public  void update()
	{
		SPUITouchCheck mMouse = (isHati) ? EventHati.touch : EventShinigami.instance.mMouse;
																
		// A click restarts the linger timer: 0.2 seconds for the arrow, 0.2/1.5 ≈ 0.133 seconds
		// for the other cursors.
		if (mMouse.IsClick) {
			cnt = REST_TIME;
			if (mType == TOUCHCURSOR.ARROW) {
				cnt = ARROW_REST_TIME;
			}
		}
		if (mMouse.IsTouch) {
			isDisp = true;
			Vector2 pos = mMouse.getEventTouch();
			mSprite.transform.position = EventUtility.FieldToWorldPos( pos, zOffset);
		} else {
			// After release the marker stays at its last position while cnt is positive; a stroke
			// click keeps it visible for about 0.133 s, roughly eight frames at 60 fps.
			if (cnt>0.0f) {
				isDisp = true;
			} else {
				isDisp = false;
			}
		}
		if (cnt>0.0f) {
			cnt -= Time.deltaTime;
		}
		
		if (isDisp) {
			mSprite.Hide(false);
		} else {
			mSprite.Hide(true);
		}


	}
	
	/**
	 * TOUCH CURSOR CLASS
 	 **/
	public enum TOUCHCURSOR  
	{
		ARROW = 1,
		STROKE = 2,
		STROKE_JUDGE = 5,
	};

}
