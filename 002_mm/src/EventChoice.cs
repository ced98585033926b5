/*
 * Shows a vertical list of tappable choice plates and records which one the player confirms. Awake
 * publishes the component through the static instance, and Start builds every sprite and text
 * object hidden, so Entry works only after Start has run. Entry lays out the plates and moves to
 * TOUCH_WAIT. Update then drives TOUCH_WAIT, TOUCH_CHECK and WAIT, using S_isTouch for hit
 * testing. A choice is confirmed by tapping the same plate twice in a row; the result is read
 * through TskFldChoice_isTouch, and Leave hides everything and returns to IDLE.
 */
using UnityEngine;

public class EventChoice : MonoBehaviour
{

  //プレートの最大数 
  public const int PLATE_MAX = 8;

  //プレートの高さ
  public const int PLATE_HEIGHT = 60;

  /// <summary>
  /// Animation indices played on sprites loaded from the Fld_Which prefab; in English the two
  /// header sprites use separate indices instead.
  /// </summary>
  enum SPR_IDX
  {
    SELECT_YOUR_CHOICE_U = 0,
    SELECT_YOUR_CHOICE_D,
    CURSOR,
    PLATE = 12,
  };


  /// <summary>
  /// Number of plates Entry shows; S_isTouch tests only this many bands, so it must not exceed
  /// PLATE_MAX.
  /// </summary>
  private int mChoiceCnt;	//選択肢の数 

  //選択肢のテーブル
  private int[] mTbl;

  private PackedSprite mSelectYourChoiceUSprite;
  private PackedSprite mSelectYourChoiceDSprite;
  private PackedSprite mCursorSprite;

  /// <summary>
  /// Pool of PLATE_MAX plates and texts created once in Start; Entry reuses the first mChoiceCnt
  /// slots and hides nothing else, because Leave hides them all.
  /// </summary>
  private PackedSprite[] mPlateSprite = new PackedSprite[PLATE_MAX];
  private SpriteText[] mTextSprite = new SpriteText[PLATE_MAX];

  /// <summary>
  /// Field y of the first plate's centre; the cursor, the hit bands and the plate positions are all
  /// derived from it.
  /// </summary>
  private int mTopY;	//選択肢一つ目のy 

  //apple---------------------
  private enum STATE
  {
    IDLE = 0,
    TOUCH_WAIT,
    TOUCH_CHECK,
    WAIT,
  };
  /// <summary>
  /// Starts as IDLE, the enum default, until Entry sets TOUCH_WAIT.
  /// </summary>
  STATE mState;
  /// <summary>
  /// Plate under the cursor; a second tap on this same index is what confirms the choice.
  /// </summary>
  int mOldPlate;
  //-------------------------



  int mDecide;


  //===============================================
  //change

  private static EventChoice mEventChoice = null;


  /// <summary>
  /// Set by the most recent Awake, so with several instances only the last one is reachable.
  /// </summary>
  public static EventChoice instance
  {
    get
    {
      return mEventChoice;
    }
  }

  //無効なら
  public bool IsInvalid()
  {
    // IDLE only; after a confirmation the state is WAIT, which still counts as valid until Leave
    // runs.
    if (mState == STATE.IDLE)
    {
      return true;
    }
    return false;
  }
  //change
  //===============================================


  void Awake()
  {
    mEventChoice = this;
  }//

  // Use this for initialization
  void Start()
  {

    // Each slot pairs a plate sprite with a text object; English uses the "_E" message prefab and
    // a smaller character size.
    for (int i = 0; i < PLATE_MAX; i++)
    {
      mPlateSprite[i] = PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/UI/UI_Field/Fld_Which"), Vector3.zero, Quaternion.identity);
      mPlateSprite[i].CalcCamera = CalcCamera.GetCamera;
      mPlateSprite[i].Hide(true);
      mPlateSprite[i].PlayAnim((int)SPR_IDX.PLATE);


      //--
      string sPrefabsPath = "Prefabs/Event/Mess";
      if (Global.LanguageType == Global.eLanguageType.EN)
      {
        sPrefabsPath += "_E";
      }
      GameObject text = Instantiate(Resources.Load(sPrefabsPath), Vector3.zero, Quaternion.identity) as GameObject;
      mTextSprite[i] = text.GetComponent("SpriteText") as SpriteText;
      mTextSprite[i].Hide(true);
      if (Global.LanguageType == Global.eLanguageType.EN)
      {
        mTextSprite[i].SetCharacterSize(48f);
      }
      else
      {
        mTextSprite[i].SetCharacterSize(64f);
      }
      
      mTextSprite[i].SetLineSpacing(0.72f);
      mTextSprite[i].Text = string.Empty;
    }

    mSelectYourChoiceUSprite = PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/UI/UI_Field/Fld_Which"), Vector3.zero, Quaternion.identity);
    mSelectYourChoiceUSprite.CalcCamera = CalcCamera.GetCamera;
    mSelectYourChoiceUSprite.Hide(true);
    int iAnmIdx = (int)SPR_IDX.SELECT_YOUR_CHOICE_U;
    if (Global.LanguageType == Global.eLanguageType.EN)
    {
      iAnmIdx = 22;
    }
    mSelectYourChoiceUSprite.PlayAnim(iAnmIdx);

    mSelectYourChoiceDSprite = PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/UI/UI_Field/Fld_Which"), Vector3.zero, Quaternion.identity);
    mSelectYourChoiceDSprite.CalcCamera = CalcCamera.GetCamera;
    mSelectYourChoiceDSprite.Hide(true);
    iAnmIdx = (int)SPR_IDX.SELECT_YOUR_CHOICE_D;
    if (Global.LanguageType == Global.eLanguageType.EN)
    {
      iAnmIdx = 23;
    }
    mSelectYourChoiceDSprite.PlayAnim(iAnmIdx);

    mCursorSprite = PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/UI/UI_Field/Fld_Which"), Vector3.zero, Quaternion.identity);
    mCursorSprite.CalcCamera = CalcCamera.GetCamera;
    mCursorSprite.Hide(true);
    mCursorSprite.PlayAnim((int)SPR_IDX.CURSOR);

    // -1 means nothing is decided yet; TskFldChoice_isTouch returns this until a confirmation.
    mDecide = -1;
    mChoiceCnt = 0;
  }//

  //終了時に非表示にしておく
  public void Term()
  {
    // Destroys and nulls every object; Leave dereferences these without null checks, so it cannot
    // run after Term.
    for (int i = 0; i < PLATE_MAX; i++)
    {
      if (mPlateSprite[i] != null)
      {
        Destroy(mPlateSprite[i].gameObject);
        mPlateSprite[i] = null;
      }

      //--
      if (mTextSprite[i] != null)
      {
        Destroy(mTextSprite[i].gameObject);
        mTextSprite[i] = null;
      }
    }

    if (mSelectYourChoiceUSprite != null)
    {
      Destroy(mSelectYourChoiceUSprite.gameObject);
      mSelectYourChoiceUSprite = null;
    }
    if (mSelectYourChoiceDSprite != null)
    {
      Destroy(mSelectYourChoiceDSprite.gameObject);
      mSelectYourChoiceDSprite = null;
    }
    if (mCursorSprite != null)
    {
      Destroy(mCursorSprite.gameObject);
      mCursorSprite = null;
    }
  }//

  // Update is called once per frame
  void Update()
  {

    // IDLE and WAIT do nothing; input is read only in the two touch states.
    switch (mState)
    {
      case (STATE.IDLE):
        break;
      case (STATE.TOUCH_WAIT):
        this.TouchWait();
        break;
      case (STATE.TOUCH_CHECK):
        this.TouchCheck();
        break;

      case (STATE.WAIT):
        break;
    }

  }//

  void TouchWait()
  {
    // The first tap on a plate only places the cursor at that plate's centre (x 480, mTopY + 60
    // per index) and arms the confirm step.
    int ret = this.S_isTouch();

    if (ret >= 0)
    {
      //カーソルの位置
      Vector2 temp = new Vector2(480, mTopY + PLATE_HEIGHT * ret);

      //-----
      mCursorSprite.transform.position = EventUtility.FieldToWorldPos(temp, EventUtility.WgtToPri(EventDef.SORT.TALKEVENT_CURSOR));
      mCursorSprite.Hide(false);
      mCursorSprite.PlayAnim((int)SPR_IDX.CURSOR);


      mOldPlate = ret;

      mState = STATE.TOUCH_CHECK;
    }
  }//

  void TouchCheck()
  {
    // A frame with no tap, or a tap outside the plates, leaves the cursor and the state unchanged.
    int ret = this.S_isTouch();

    if (ret < 0)
    {
      return;
    }


    // A tap on a different plate moves the cursor and becomes the new candidate, so confirming
    // always takes two consecutive taps on one plate.
    if (mOldPlate != ret)
    {
      //カーソルの位置
      Vector2 temp = new Vector2(480, mTopY + PLATE_HEIGHT * ret);
      mCursorSprite.transform.position = EventUtility.FieldToWorldPos(temp, EventUtility.WgtToPri(EventDef.SORT.TALKEVENT_CURSOR));

      mCursorSprite.PlayAnim((int)SPR_IDX.CURSOR);
      mOldPlate = ret;
    }
    else
    {
      //操作時に決定が出来る
      mDecide = ret;
      // WAIT stops all further input, so the decision holds until Leave resets it.
      mState = STATE.WAIT;
      SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_execute);	//決定音の再生
    }

  }//

  //登録
  public void Entry(KEYWORD_.KEYWORD_L[] inTbl, int inChoiceNum)
  {
    // Requires inChoiceNum at most PLATE_MAX and inTbl holding at least that many entries, or the
    // loop indexes past the arrays.
    mChoiceCnt = inChoiceNum;

    //選択肢一つ目のy座標
    int y = 400;	//400ぐらいがいいかな

    //半分の大きさ 
    y -= 30 * mChoiceCnt - 1;
    // The subtraction is 30 * count - 1, so y = 401 - 30 * count; for 3 choices mTopY = 400 - 89 =
    // 311.
    mTopY = y;

    // The upper header shares the first plate's position and is shown before the loop.
    Vector2 temp = new Vector2(480, mTopY);
    mSelectYourChoiceUSprite.transform.position = EventUtility.FieldToWorldPos(temp, EventUtility.WgtToPri(EventDef.SORT.TALKEVENT_PLATE));
    mSelectYourChoiceUSprite.Hide(false);
    int iAnmIdx = (int)SPR_IDX.SELECT_YOUR_CHOICE_U;
    if (Global.LanguageType == Global.eLanguageType.EN)
    {
      iAnmIdx = 22;
    }
    mSelectYourChoiceUSprite.PlayAnim(iAnmIdx);

    // In Japanese, text sits 6 field units lower in y than its plate; in English it is not
    // shifted.
    int offsetY = 6;
    if (Global.LanguageType == Global.eLanguageType.EN)
    {
      offsetY = 0;
    }

    for (int i = 0; i < mChoiceCnt; i++)
    {
      mPlateSprite[i].transform.position = EventUtility.FieldToWorldPos(temp, EventUtility.WgtToPri(EventDef.SORT.TALKEVENT_PLATE));
      mPlateSprite[i].Hide(false);

      //--
      mTextSprite[i].transform.position = EventUtility.FieldToWorldPos(new Vector2(temp.x, temp.y - (float)offsetY), EventUtility.WgtToPri(EventDef.SORT.TALKEVENT_STRINGPLATE));
      // Each label is the keyword message for inTbl[i], with the "[#000000]" markup in front of
      // it.
      mTextSprite[i].Text = "[#000000]" +  KEYWORD_.GetMessage((int)inTbl[i]);
      mTextSprite[i].Hide(false);

      //次の表示場所へ
      temp.y += PLATE_HEIGHT;
    }

    // Undoes the last step so the lower header lands on the last plate rather than one row below
    // it; for 3 choices at 311 it sits at 431.
    temp.y -= PLATE_HEIGHT;


    mSelectYourChoiceDSprite.transform.position = EventUtility.FieldToWorldPos(temp, EventUtility.WgtToPri(EventDef.SORT.TALKEVENT_PLATE));
    mSelectYourChoiceDSprite.Hide(false);

    iAnmIdx = (int)SPR_IDX.SELECT_YOUR_CHOICE_D;
    if (Global.LanguageType == Global.eLanguageType.EN)
    {
      iAnmIdx = 23;
    }
    mSelectYourChoiceDSprite.PlayAnim(iAnmIdx);

    //操作
    mState = STATE.TOUCH_WAIT;
  }//

  //離脱
  public void Leave()
  {
    // Hides all PLATE_MAX slots whatever count Entry used, and clears mDecide so an old result
    // cannot be read after the next Entry.
    mCursorSprite.Hide(true);
    mSelectYourChoiceUSprite.Hide(true);
    mSelectYourChoiceDSprite.Hide(true);

    for (int i = 0; i < PLATE_MAX; i++)
    {
      mPlateSprite[i].Hide(true);

      mTextSprite[i].Hide(true);
    }
    mDecide = -1;

    mState = STATE.IDLE;
  }//

  //選択されているかどうか
  //選択されていない場合は-1が帰ってくる
  int S_isTouch()
  {
    // Reacts only on the frame Fire1 goes down, so a held press cannot trigger a confirmation
    // twice.
    if (Input.GetButtonDown("Fire1") == false)
    {
      return -1;
    }

    // Pointer position is taken through Camera.main and converted to field coordinates before any
    // test.
    Vector3 pos = Input.mousePosition;
    pos = Camera.main.ScreenToWorldPoint(pos);

    Vector2 temp = EventUtility.WorldToFieldPos(pos);

    // Horizontal hit range is 231 to 728, which is symmetric about the plate centre x of 480.
    if (temp.x < 231 || temp.x >= 729)
    {
      return -1;
    }


    // Each plate owns a band 60 high centred on its y; with mTopY 311, plate 0 covers 281 to 340
    // and plate 1 covers 341 to 400.
    int y = mTopY - 30;

    if (temp.y < y)
    {
      return -1;
    }


    for (int i = 0; i < mChoiceCnt; i++)
    {
      y += PLATE_HEIGHT;

      if (temp.y < y)
      {
        return i;
      }
    }


    // Reached when the tap falls below the last plate's band.
    return -1;
  }//


  //決定されているかどうか
  public int TskFldChoice_isTouch()
  {
    // Returns the confirmed index, or -1 before confirmation and after Leave.
    return mDecide;
  }//

}//
