/*
 * Draws a frame and a direction arrow at a tapped field point. Awake publishes the component
 * through the static instance, and Start creates both sprites hidden. Entry positions them and
 * shows them, and Leave hides them again.
 */
using UnityEngine;

//会話管理
public class EventCursor : MonoBehaviour
{



  /// <summary>
  /// Animation indices within the Talk_Event prefab for the arrow and the frame.
  /// </summary>
  private const int ANMIDX_ARROW = 3;	//汎用矢印(白)
  private const int ANMIDX_FRAME = 4;		//対象枠

  //スプライト
  PackedSprite mFrameSprite;
  PackedSprite mArrowSprite;

  int mCnt;
  ESTATE mState;

  private enum ESTATE
  {
    IDLE = 0,

    SHOW,
  }


  //===============================================================
  //change

  private static EventCursor mEventCursor = null;

  /// <summary>
  /// Set by the most recent Awake.
  /// </summary>
  public static EventCursor instance
  {
    get
    {
      return mEventCursor;
    }
  }

  void Awake()
  {
    mEventCursor = this;
  }

  //終了時に非表示にしておく
  public void Term()
  {
    // Leave calls Hide on both sprites without null checks, so it must not run after Term.
    if (mFrameSprite != null)
    {
      Destroy(mFrameSprite.gameObject);
      mFrameSprite = null;
    }
    if (mArrowSprite != null)
    {
      Destroy(mArrowSprite.gameObject);
      mArrowSprite = null;
    }
  }

  //change
  //===============================================================

  // Use this for initialization
  void Start()
  {
    //スプライト設定
    mFrameSprite = PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/UI/UI_Event/Talk_Event"), Vector3.zero, Quaternion.identity);
    mFrameSprite.CalcCamera = CalcCamera.GetCamera;
    mFrameSprite.Hide(true);



    mArrowSprite = PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/UI/UI_Event/Talk_Event"), Vector3.zero, Quaternion.identity);
    mArrowSprite.CalcCamera = CalcCamera.GetCamera;
    mArrowSprite.Hide(true);


    mState = ESTATE.IDLE;
  }

  // Update is called once per frame
  void Update()
  {
    // Update has no per-frame work; the sprites keep the pose Entry gives them.
    if (mState == ESTATE.IDLE)
    {
      return;
    }

  }

  //登録する
  //x,yはタップ点
  public void Entry(int inX, int inY)
  {
    // The frame is drawn 30 field units to the right of the tap point; the arrow stays on the
    // point itself.
    Vector2 temp = new Vector2(inX, inY);

    //矢印のぶんだけちょっとずらす
    int i = 30;	//適当
    temp.x += i;

    mFrameSprite.transform.position = EventUtility.FieldToWorldPos(temp, EventUtility.WgtToPri(EventDef.SORT.TALKEVENT_CURSOR));
    mFrameSprite.Hide(false);
    mFrameSprite.PlayAnim(ANMIDX_FRAME);

    temp = new Vector2(inX, inY);

    //右か左か適当に決める
    bool ret = false;	//右
    // Taps left of field x 480 set the left flag; for example, x 300 is left and x 600 is right.
    if (inX < 480)
    {
      ret = true;	//左
    }


    mArrowSprite.transform.position = EventUtility.FieldToWorldPos(temp, EventUtility.WgtToPri(EventDef.SORT.TALKEVENT_CURSOR));
    // A 180 degree turn about the y axis mirrors the arrow horizontally for left-side taps.
    mArrowSprite.transform.eulerAngles = new Vector3(0, ret ? 180 : 0, 0);
    mArrowSprite.Hide(false);
    mArrowSprite.PlayAnim(ANMIDX_ARROW);

    mState = ESTATE.SHOW;
  }//

  //終了
  public void Leave()
  {
    // Only hides the sprites; mState stays SHOW.
    mFrameSprite.Hide(true);
    mArrowSprite.Hide(true);
  }//

}//
