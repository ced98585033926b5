/*
 * Animates a badge prompt at a field position: a main sprite, a badge sprite and a moving touch
 * sprite. Awake publishes the component through the static instance, and Start creates the three
 * sprites hidden. Entry picks a mode from ETYPE and Update runs it. BOOT waits for its intro
 * animation, then enters WAIT. DECIDE waits for its animation, then hides everything and becomes
 * INVALID. While the state is WAIT, NORMAL or IMPLINTING, Update also loops the touch sprite
 * through a timed horizontal motion. Callers poll the Is* methods and IsBadgeTouch, and Leave
 * returns the component to IDLE.
 */
using UnityEngine;

//会話管理
public class EventDecide : MonoBehaviour
{
  /// <summary>
  /// Animation indices indexed by the ANM_TYPE ordinal, so the two must stay in the same order and
  /// length.
  /// </summary>
  static readonly int[] cAnmIdx = new int[9] {
    7,	//決定時
    13,	//立ち上がり
    6,	//通常
    10,	//刻印中
    5,	//立ち上がり(タッチ判定・右)
    9,	//立ち上がり(タッチ判定・左)
    11,	//刻印中(タッチ判定・右)
    12,	//刻影中(タッチ判定・左)
    14	//着用者反応用
  };
  enum ANM_TYPE
  {
    DECIDE = 0,
    BOOT,
    NORMAL,
    IMPLINTING,
    TOUCH_LEFT,
    TOUCH_RIGHT,
    IMPLINTING_TOUCH_LEFT,
    IMPLINTING_TOUCH_RIGHT,
    BADGE,
  }

  /// <summary>
  /// Offset of the badge sprite from the entry point, and the half-width of the square that
  /// IsBadgeTouch tests.
  /// </summary>
  private const float cBadgeOffset_X = -43.0f;
  private const float cBadgeOffset_Y = -36.0f;
  private const float cBadgeHalfSize = 120.0f;

  //スプライト
  PackedSprite mSprite;
  PackedSprite mBadgeSprite;
  PackedSprite mTouchSprite;

  int mCnt;
  ESTATE mState;
  bool mIsLeft;
  UnityEngine.Vector2 mPos;

  /// <summary>
  /// Frame counts for the touch loop: 5 for the approach, 40 for the hold and 10 for the return.
  /// </summary>
  private const int TOUCH_CNT_0 = 5;
  private const int TOUCH_CNT_1 = 40;
  private const int TOUCH_CNT_2 = 10;
  /// <summary>
  /// Frames left in the current touch phase.
  /// </summary>
  int mTouchCnt;
  /// <summary>
  /// Phase 0 to 6 of the touch motion loop.
  /// </summary>
  int mTouchState;
  UnityEngine.Vector2 mTouchOrgPos;
  UnityEngine.Vector2 mTouchCurPos;

  private enum ESTATE
  {
    IDLE = 0,
    WAIT,
    DECIDE,
    INVALID,
    BOOT,
    NORMAL,
    IMPLINTING
  }

  public enum ETYPE
  {
    DECIDE = 0,
    BOOT,
    IMPLINTING,
    FAIL,
  }

  //===============================================================
  //change

  private static EventDecide mEventDecide = null;

  public static EventDecide instance
  {
    get
    {
      return mEventDecide;
    }
  }

  void Awake()
  {
    mEventDecide = this;
  }

  //終了時に非表示にしておく
  public void Term()
  {
    if (mSprite != null)
    {
      Destroy(mSprite.gameObject);
      mSprite = null;
    }
    if (mBadgeSprite != null)
    {
      Destroy(mBadgeSprite.gameObject);
      mBadgeSprite = null;
    }
    if (mTouchSprite != null)
    {
      Destroy(mTouchSprite.gameObject);
      mTouchSprite = null;
    }
  }

  //change
  //===============================================================

  // Use this for initialization
  void Start()
  {
    //スプライト設定
    mSprite = PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/UI/UI_Event/Talk_Event"), Vector3.zero, Quaternion.identity);
    mSprite.CalcCamera = CalcCamera.GetCamera;
    mSprite.Hide(true);

    //該当人物用
    mBadgeSprite = PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/UI/UI_Event/Talk_Event"), Vector3.zero, Quaternion.identity);
    mBadgeSprite.CalcCamera = CalcCamera.GetCamera;
    mBadgeSprite.Hide(true);
    mBadgeSprite.PlayAnim(cAnmIdx[(int)(ANM_TYPE.BADGE)]);

    //印を押すタッチ
    mTouchSprite = PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/UI/UI_Event/Talk_Event"), Vector3.zero, Quaternion.identity);
    mTouchSprite.CalcCamera = CalcCamera.GetCamera;
    mTouchSprite.Hide(true);

    mState = ESTATE.IDLE;
  }

  // Update is called once per frame
  void Update()
  {
    switch (mState)
    {
      case (ESTATE.IDLE):
        break;
      case (ESTATE.WAIT):
        break;

      //起動直後
      case (ESTATE.BOOT):
        // The boot animation must finish before the normal pose, badge and touch loop appear and
        // the state becomes WAIT.
        if (!mSprite.IsAnimating())
        {
          mSprite.PlayAnim(cAnmIdx[(int)(ANM_TYPE.NORMAL)]);
          mBadgeSprite.Hide(false);
          mTouchSprite.Hide(false);
          mTouchSprite.PlayAnim(cAnmIdx[mIsLeft ? (int)(ANM_TYPE.TOUCH_LEFT) : (int)(ANM_TYPE.TOUCH_RIGHT)]);
          mBadgeSprite.PlayAnim(cAnmIdx[(int)(ANM_TYPE.BADGE)]);
          mTouchCnt = TOUCH_CNT_0;
          mTouchState = 0;
          mTouchCurPos = mTouchOrgPos;
          mState = ESTATE.WAIT;
        }
        break;
      //決定
      case (ESTATE.DECIDE):
        // After the decide animation ends all three sprites are hidden; INVALID then persists
        // until Leave or another Entry.
        if (!mSprite.IsAnimating())
        {
          mBadgeSprite.Hide(true);
          mTouchSprite.Hide(true);
          mSprite.Hide(true);
          mState = ESTATE.INVALID;
        }
        break;
      //通常
      case (ESTATE.NORMAL):
        break;
      //刺青中
      case (ESTATE.IMPLINTING):
        break;
      //無効
      case (ESTATE.INVALID):
        break;
    }
    // One cycle lasts 59 frames: 5 for phase 0, one each for phases 1 to 4, 40 for phase 5 and 10
    // for phase 6.
    if ((mState == ESTATE.WAIT) || (mState == ESTATE.NORMAL) || (mState == ESTATE.IMPLINTING))
    {
      switch (mTouchState)
      {
        case 0:
          // Moves x with EventUtility.SMOOTH_cnt toward the origin offset by 32 toward the badge
          // side; for origin 364 on the left, the target is 332.
          if (mTouchCnt != 0)
          {
            int diff = (mIsLeft) ? -32 : 32;
            mTouchCurPos.x = EventUtility.SMOOTH_cnt(mTouchCurPos.x, (mTouchOrgPos.x + diff), mTouchCnt);
            mTouchCnt--;
          }
          if (mTouchCnt == 0)
          {
            mTouchCnt = TOUCH_CNT_1;
            mTouchState = 1;
          }
          break;
        // Phases 1 to 4 each set a fixed offset (8, 32, 16, 32) for a single frame; mTouchCnt
        // still holds the 40 set in phase 0.
        case 1:
          {
            int diff = (mIsLeft) ? -8 : 8;
            mTouchCurPos.x = (mTouchOrgPos.x + diff);
            mTouchState = 2;
          }
          break;
        case 2:
          {
            int diff = (mIsLeft) ? -32 : 32;
            mTouchCurPos.x = (mTouchOrgPos.x + diff);
            mTouchState = 3;
          }
          break;
        case 3:
          {
            int diff = (mIsLeft) ? -16 : 16;
            mTouchCurPos.x = (mTouchOrgPos.x + diff);
            mTouchState = 4;
          }
          break;
        case 4:
          {
            int diff = (mIsLeft) ? -32 : 32;
            mTouchCurPos.x = (mTouchOrgPos.x + diff);
            mTouchState = 5;
          }
          break;
        // Holds the last offset while that 40-frame count runs down.
        case 5:
          if (mTouchCnt != 0)
          {
            mTouchCnt--;
          }
          if (mTouchCnt == 0)
          {
            mTouchCnt = TOUCH_CNT_2;
            mTouchState = 6;
          }
          break;
        // Moves x back to the origin over 10 frames, then plays the touch sound effect and
        // restarts at phase 0.
        case 6:
          if (mTouchCnt != 0)
          {
            mTouchCurPos.x = EventUtility.SMOOTH_cnt(mTouchCurPos.x, mTouchOrgPos.x, mTouchCnt);
            mTouchCnt--;
          }
          if (mTouchCnt == 0)
          {
            SoundManager.PlaySE(SoundManager.eSELabel.DEV_se_scanbadge_susten_touch);	//SE再生
            mTouchCnt = TOUCH_CNT_0;
            mTouchState = 0;
          }
          break;
      }
      // Rewritten every frame while the loop runs, so the touch sprite follows mTouchCurPos.
      mTouchSprite.transform.position = EventUtility.FieldToWorldPos(mTouchCurPos, -37.0f);
    }
  }

  //登録する
  //x,yはタップ点
  public void Entry(ETYPE inType, UnityEngine.Vector2 inPos)
  {
    // mPos is the unshifted point; IsBadgeTouch tests against it rather than the badge offset
    // position.
    mPos = inPos;
    mSprite.transform.position = EventUtility.FieldToWorldPos(inPos, cBadgeOffset_Y);
    UnityEngine.Vector2 badgePos = new UnityEngine.Vector2(inPos.x + cBadgeOffset_X, inPos.y + cBadgeOffset_Y);
    mBadgeSprite.transform.position = EventUtility.FieldToWorldPos(badgePos, -37.0f);
    // The touch origin is placed 64 units toward x 480: for example, 300 becomes 364 with mIsLeft
    // true, and 700 becomes 636 with mIsLeft false.
    if (inPos.x < 480.0f)
    {
      mIsLeft = true;
      inPos.x += 64.0f;

    }
    else
    {
      mIsLeft = false;
      inPos.x -= 64.0f;
    }
    mTouchOrgPos = inPos;
    mTouchSprite.transform.position = EventUtility.FieldToWorldPos(inPos, -37.0f);


    // Any type that starts the touch loop sets mTouchCurPos to the origin and resets the counters,
    // so every loop begins from phase 0.
    switch (inType)
    {
      // Only the main sprite is visible until its boot animation ends.
      case ETYPE.BOOT:
        mSprite.Hide(false);
        mBadgeSprite.Hide(true);
        mTouchSprite.Hide(true);
        mSprite.PlayAnim(cAnmIdx[(int)(ANM_TYPE.BOOT)]);
        mState = ESTATE.BOOT;
        break;
      // Stays in IMPLINTING, with the touch loop running on the variant touch animation, until
      // Leave or another Entry.
      case ETYPE.IMPLINTING:
        mBadgeSprite.Hide(false);
        mSprite.Hide(false);
        mTouchSprite.Hide(false);
        mBadgeSprite.PlayAnim(cAnmIdx[(int)(ANM_TYPE.BADGE)]);
        mSprite.PlayAnim(cAnmIdx[(int)(ANM_TYPE.IMPLINTING)]);
        mTouchSprite.PlayAnim(cAnmIdx[mIsLeft ? (int)(ANM_TYPE.IMPLINTING_TOUCH_LEFT) : (int)(ANM_TYPE.IMPLINTING_TOUCH_RIGHT)]);
        mTouchCnt = TOUCH_CNT_0;
        mTouchState = 0;
        mTouchCurPos = mTouchOrgPos;
        mState = ESTATE.IMPLINTING;
        break;
      // The touch sprite is hidden, and the DECIDE state does not run the touch loop.
      case ETYPE.DECIDE:
        mBadgeSprite.Hide(false);
        mSprite.Hide(false);
        mBadgeSprite.PlayAnim(cAnmIdx[(int)(ANM_TYPE.BADGE)]);
        mSprite.PlayAnim(cAnmIdx[(int)(ANM_TYPE.DECIDE)]);
        mTouchSprite.Hide(true);
        mState = ESTATE.DECIDE;
        break;
      // Matches the pose reached after boot, but the state is NORMAL rather than WAIT, which lets
      // callers tell the two apart.
      case ETYPE.FAIL:
        mSprite.Hide(false);
        mBadgeSprite.Hide(false);
        mTouchSprite.Hide(false);
        mBadgeSprite.PlayAnim(cAnmIdx[(int)(ANM_TYPE.BADGE)]);
        mSprite.PlayAnim(cAnmIdx[(int)(ANM_TYPE.NORMAL)]);
        mTouchSprite.PlayAnim(cAnmIdx[mIsLeft ? (int)(ANM_TYPE.TOUCH_LEFT) : (int)(ANM_TYPE.TOUCH_RIGHT)]);
        mTouchCnt = TOUCH_CNT_0;
        mTouchState = 0;
        mTouchCurPos = mTouchOrgPos;
        mState = ESTATE.NORMAL;
        break;
    }

  }//

  //終了
  public void Leave()
  {
    mSprite.Hide(true);
    mBadgeSprite.Hide(true);
    mTouchSprite.Hide(true);
    // Also stops the touch loop, which runs only in WAIT, NORMAL or IMPLINTING.
    mState = ESTATE.IDLE;
  }//

  public bool IsWait()
  {
    if (mState == ESTATE.WAIT)
    {
      return true;
    }
    return false;
  }//
  public bool IsIdle()
  {
    if (mState == ESTATE.IDLE)
    {
      return true;
    }
    return false;
  }//

  //無効なら
  public bool IsInvalid()
  {
    if (mState == ESTATE.INVALID)
    {
      return true;
    }
    return false;
  }//


  public bool IsNormal()
  {
    if (mState == ESTATE.NORMAL)
    {
      return true;
    }
    return false;
  }//

  /// <summary>
  /// Reads the current pointer position without checking any button, and returns true only when it
  /// lies strictly within 120 field units of mPos on both axes, a 240 by 240 square.
  /// </summary>
  public bool IsBadgeTouch()
  {
    UnityEngine.Vector3 pos = UnityEngine.Input.mousePosition;
    pos = UnityEngine.Camera.main.ScreenToWorldPoint(pos);


    UnityEngine.Vector2 temp = EventUtility.WorldToFieldPos(pos);
    if ((temp.x > mPos.x - cBadgeHalfSize)
    && (temp.x < mPos.x + cBadgeHalfSize)
    && (temp.y > mPos.y - cBadgeHalfSize)
    && (temp.y < mPos.y + cBadgeHalfSize))
    {
      return true;
    }
    return false;
  }
}//
