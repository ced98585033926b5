/*
 * Shows two sprites from the same talk-event prefab, an upper one and a lower one, which slide in
 * sideways to a field position and then stay there until they are hidden. Awake stores the
 * component in a static reference, and Start must create both sprites before Entry or Leave is
 * called. Entry places the sprites off to one side, picks their animations and switches to SHOW.
 * Update then eases both x positions toward the target over a fixed number of frames. Leave hides
 * the sprites and returns to IDLE, and Term destroys the sprite objects.
 */
using UnityEngine;

// 位置固定ＵＩ
public class EventPlate : MonoBehaviour
{
	const int ANMIDX_TOP		= 1;
	const int ANMIDX_TOP_LEFT	= 8;
	const int ANMIDX_DOWN		= 2;
	const int ANMIDX_E_TOP		= 16;
	const int ANMIDX_E_TOP_LEFT	= 17;

	enum ESTATE
	{
		IDLE = 0,
		SHOW,
	};

	private PackedSprite	mUpSprite = null;
	private PackedSprite	mDownSprite = null;

	/// <summary>
	/// Frames of easing left. Entry sets it to 20 and Update counts it down, so movement stops once
	/// it reaches zero.
	/// </summary>
	private int				mCnt = 0;
	private ESTATE			mState = ESTATE.IDLE;
	private Vector2			mUpPos;
	private Vector2			mDownPos;
	private float			mDstX;

	private static EventPlate mEventPlate = null;
	public static EventPlate instance { get { return mEventPlate; } }

	/// <summary>
	/// Destroys both sprite objects and clears the references, so calling it a second time does
	/// nothing.
	/// </summary>
	public void Term()
	{
		if (mUpSprite != null)
		{
			GameObject.Destroy(mUpSprite.gameObject);
			mUpSprite = null;
		}
		if (mDownSprite != null)
		{
			GameObject.Destroy(mDownSprite.gameObject);
			mDownSprite = null;
		}
	}

	void Awake()
	{
		mEventPlate = this;
	}

	// Use this for initialization
	void Start ()
	{
		// 表示
		mUpSprite = PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/UI/UI_Event/Talk_Event"), Vector3.zero, Quaternion.identity);
		mUpSprite.CalcCamera = CalcCamera.GetCamera;
		mUpSprite.Hide(true);

		mDownSprite = PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/UI/UI_Event/Talk_Event"), Vector3.zero, Quaternion.identity);
		mDownSprite.CalcCamera = CalcCamera.GetCamera;
		mDownSprite.Hide(true);

		// 状態初期化
		mCnt	= 0;
		mState	= ESTATE.IDLE;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// While IDLE, nothing moves. After Leave, any easing frames still left are kept and are
		// reset by the next Entry.
		if (mState == ESTATE.IDLE)return;

		if( mCnt != 0 )
		{
			mUpPos.x = EventUtility.SMOOTH_cnt( mUpPos.x, mDstX, mCnt );
			// The lower sprite shares the upper sprite's x, so the two move as one column.
			mDownPos.x = mUpPos.x;

			mUpSprite.transform.position	= EventUtility.FieldToWorldPos( mUpPos,		EventUtility.WgtToPri( EventDef.SORT.TALKEVENT_CURSOR ) );
			mDownSprite.transform.position	= EventUtility.FieldToWorldPos( mDownPos,	EventUtility.WgtToPri( EventDef.SORT.TALKEVENT_CURSOR ) );
			mCnt--;
		}

		
	}

	// フィールド座標で参照する
	public void Entry(int inX, int inUpY, int inDownY, bool inIsLeft)
	{
		mUpSprite.Hide(false);
		mDownSprite.Hide(false);

		int a = 30;
		// Targets left of 480 start 630 units to the left and others start 630 units to the right,
		// so the plate always slides inward. For example, inX 200 starts at -400 and ends at 230,
		// and inX 600 starts at 1260 and ends at 630.
		if (inX < 480)
		{
			mUpPos.x = inX - 630f;
			mUpPos.x += a;
			mDownPos.x = mUpPos.x;
			mDstX = inX + a;
		}
		else
		{
			mUpPos.x = inX + 630f;
			mUpPos.x += a;
			mDownPos.x = mUpPos.x;
			mDstX = inX + a;
		}

		mUpPos.y	= inUpY;
		mDownPos.y	= inDownY;
		mCnt		= 20;

		// アニメ開始
		if (Global.LanguageType == Global.eLanguageType.EN)
		{
			if (inIsLeft)
			{
				mUpSprite.PlayAnim(ANMIDX_E_TOP_LEFT);
			}
			else
			{
				mUpSprite.PlayAnim(ANMIDX_E_TOP);
			}
		}
		else
		{
			if (inIsLeft)
			{
				mUpSprite.PlayAnim(ANMIDX_TOP_LEFT);
			}
			else
			{
				mUpSprite.PlayAnim(ANMIDX_TOP);
			}
		}
		mDownSprite.PlayAnim(ANMIDX_DOWN);

		// 座標設定
		mUpSprite.transform.position	= EventUtility.FieldToWorldPos( mUpPos,		EventUtility.WgtToPri( EventDef.SORT.TALKEVENT_CURSOR ) );
		mDownSprite.transform.position	= EventUtility.FieldToWorldPos( mDownPos,	EventUtility.WgtToPri( EventDef.SORT.TALKEVENT_CURSOR ) );

		// 状態に入る
		mState = ESTATE.SHOW;
	}

	public void Leave()
	{
		mUpSprite.Hide(true);
		mDownSprite.Hide(true);

		// 状態に入る
		mState = ESTATE.IDLE;
	}
}
