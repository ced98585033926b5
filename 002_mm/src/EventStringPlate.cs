/*
 * Keeps a pool of ten text plates, each a PackedSprite with a SpriteText label whose prefab and
 * size depend on the language. Entry hands a caller the first idle plate and returns its index.
 * Leave or LeaveAll hides plates and puts them back in the pool. In MOVE, each frame either slides
 * a plate along x toward its target or stretches it vertically from 0 to 1. Then the sprite and
 * label are repositioned together. Start must run before Entry or Update, since it creates the
 * plates, and Term destroys them.
 */
using UnityEngine;


public class EventStringPlate : MonoBehaviour
{
	private enum ESTATE
	{
		WAIT,
		MOVE,
		SHOW
	}
	public enum TALKEVENTSTRINGPLATE_ANIME
	{
		WORD,
		SHOT,
		HATENA,
		MAIL,
		STRING
	}

	private class StringPlate
	{
		private PackedSprite	mSprite;
		private int				mCnt;
		private string			mStr;
		private Vector2			mPos;
		private Vector2			mDst;
		private ESTATE			mState;
		private SpriteText mTextSprite;

		private float			mScale;
		private bool			mIsMove;

		public StringPlate()
		{
			mSprite = (PackedSprite)PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/UI/UI_Field/Fld_Which"),
																	new Vector3(0f, 0f, 0f),
																	Quaternion.identity);
			mSprite.CalcCamera = CalcCamera.GetCamera;
			mSprite.Hide(true);
			mSprite.PlayAnim(cAnmIdx[0]);

			// English loads the prefab with the _E suffix and uses a smaller character size, 49
			// instead of 76.
			string tFilePath = "Prefabs/Event/Mess";
			if(Global.LanguageType == Global.eLanguageType.EN)
			{
				tFilePath += "_E";
			}
			GameObject tGameObject = Instantiate(Resources.Load(tFilePath), new Vector3(0f, 0f, 0f),Quaternion.identity) as GameObject;
			mTextSprite = tGameObject.GetComponent("SpriteText") as SpriteText;
			mTextSprite.CalcCamera = CalcCamera.GetCamera;
			mTextSprite.Hide(true);
			mTextSprite.SetAlignment(SpriteText.Alignment_Type.Center);
			if(Global.LanguageType == Global.eLanguageType.EN)
			{
				mTextSprite.SetCharacterSize(49f);
			}
			else
			{
				mTextSprite.SetCharacterSize(76f);
			}

			mPos = new Vector2(0f, 0f);
			mDst = new Vector2(0f, 0f);
			mState = ESTATE.WAIT;
		}

		
		public void Term()
		{
			if(mSprite != null)
			{
				Destroy(mSprite.gameObject);
				mSprite = null;
			}

			if(mTextSprite != null)
			{
				Destroy(mTextSprite.gameObject);
				mTextSprite = null;
			}
		}
		
		public void Update()
		{
			switch(mState)
			{
				case ESTATE.WAIT:
					break;
				
				case ESTATE.MOVE:
					if(mIsMove)
					{
						if(mCnt != 0)
						{
							// SMOOTH_cnt moves 1/mCnt of the remaining gap each frame. With mCnt
							// counting down from 20, the steps are equal. Example: a 630 gap moves
							// 31.5 per frame and lands exactly on mDst.x at the twentieth frame.
							mPos.x = EventUtility.SMOOTH_cnt(mPos.x, mDst.x, mCnt);
							--mCnt;
						}
					}
					else
					{
						if(mCnt != 0)
						{
							// Same scheme for height: scale 0 grows by 0.05 per frame and reaches
							// 1 after 20 frames.
							mScale= EventUtility.SMOOTH_cnt(mScale, 1.0f, mCnt);
							--mCnt;
						}
					}
					break;
			
				case ESTATE.SHOW:
					break;
			}

			// MOVE plates are repositioned every frame even after mCnt reaches 0, so they stay on
			// target.
			if(mState != ESTATE.WAIT)
			{
				mSprite.transform.position = EventUtility.FieldToWorldPos(mPos, EventUtility.WgtToPri(EventDef.SORT.TALKEVENT_STRINGPLATE));
				mSprite.transform.localScale = new Vector3(1.0f, mScale, 1.0f);

				Vector2 tPos = mPos;
				// The label sits 28 right of and 5 above the plate origin, at a z one less than
				// the plate's.
				tPos.x += 28f;
				tPos.y -= 5f;
				mTextSprite.transform.position = EventUtility.FieldToWorldPos(tPos, EventUtility.WgtToPri(EventDef.SORT.TALKEVENT_STRINGPLATE) - 1.0f);
				mTextSprite.transform.localScale = new Vector3(1.0f, mScale, 1.0f);
			}
		}
		
		public void Entry(int inX, int inY, TALKEVENTSTRINGPLATE_ANIME inAnm, string inString, bool isMove)
		{
			mPos = new Vector2((float)inX, (float)inY);
			mDst = new Vector2((float)inX, (float)inY);
			mScale = 1f;

			// cAnmIdx maps the five enum values in order to animations 13 to 17. Any other value
			// is out of range for the array.
			int tAnm = cAnmIdx[(int)inAnm]; 
			mSprite.PlayAnim(tAnm);
			mTextSprite.Text = "[#000000]" + inString;

			mIsMove = isMove;
			// There are three start modes. STRING appears at once at full scale. A moving plate
			// starts 630 to the left if its target x is under 480, otherwise 630 to the right. Any
			// other plate starts in place at scale 0.
			if(inAnm == TALKEVENTSTRINGPLATE_ANIME.STRING)
			{
				mPos.x = mDst.x;
				mCnt = 0;
			}
			else if(mIsMove)
			{
				if(mDst.x < 480f)
				{
					mPos.x = mDst.x - TALKEVENT_PLATE_SHIFT;
				}
				else
				{
					mPos.x = mDst.x + TALKEVENT_PLATE_SHIFT;
				}
				mCnt = TALKEVENT_PLATE_MOVE_TIME;
			}
			else
			{
				mPos.x = mDst.x;
				mCnt = TALKEVENT_PLATE_MOVE_TIME;
				mScale = 0f;
			}

			mSprite.transform.position = EventUtility.FieldToWorldPos(mPos, EventUtility.WgtToPri(EventDef.SORT.TALKEVENT_STRINGPLATE));
			Vector2 tPos = mPos;
			tPos.x += 28f;
			tPos.y -= 5f;
			mTextSprite.transform.position = EventUtility.FieldToWorldPos(tPos, EventUtility.WgtToPri(EventDef.SORT.TALKEVENT_STRINGPLATE) - 1.0f);

			// Only the sprite's scale is set here. The label's scale follows on the next Update.
			mSprite.transform.localScale = new Vector3(1.0f, mScale, 1.0f);

			mSprite.Hide(false);
			mTextSprite.Hide(false);
			mState = ESTATE.MOVE;
		}
		
		public void Leave()
		{
			mSprite.Hide(true);
			mTextSprite.Hide(true);
			mState = ESTATE.WAIT;
		}

		public bool IsWait()
		{
			return (mState == ESTATE.WAIT);
		}
	}

	public const float TALKEVENT_PLATE_SHIFT		= 630f;	// UIパネルが出てくるときの移動量
	public const int TALKEVENT_PLATE_MOVE_TIME		= 20;		// UIパネルが出てくる時間

	private const int STRINGPLATE_MAX = 10;

	private StringPlate[] mStringPlate = new StringPlate[STRINGPLATE_MAX];

	private static EventStringPlate mEventStringPlate = null;
	public static EventStringPlate instance
	{
		get{ return mEventStringPlate; }
	}

	private static readonly int[] cAnmIdx = new int[]{13, 14, 15, 16, 17 };

	private void Awake ()
	{
		mEventStringPlate = this;
	}
	
	private void Start ()
	{
		// Until this runs, every slot is null.
		for(int i = 0; i < STRINGPLATE_MAX; ++i)
		{
			mStringPlate[i] = new StringPlate();
		}
	}
	
	private void Update ()
	{
		for(int i = 0; i < STRINGPLATE_MAX; ++i)
		{
			mStringPlate[i].Update();
		}
	}

	/// <summary>
	/// Returns the slot index, which the caller passes to Leave. Returns -1 when all ten are busy,
	/// and that value must not reach Leave.
	/// </summary>
	public int Entry(int inX, int inY, TALKEVENTSTRINGPLATE_ANIME inAnm, string inString, bool isMove)
	{
		for(int i = 0; i < STRINGPLATE_MAX; ++i)
		{
			if(mStringPlate[i].IsWait())
			{
				mStringPlate[i].Entry(inX, inY, inAnm, inString, isMove);
				return i;
			}
		}
		return -1;
	}

	public void Leave(int inIdx)
	{
		mStringPlate[inIdx].Leave();
	}

	public void LeaveAll()
	{
		for(int i = 0; i < STRINGPLATE_MAX; ++i)
		{
			mStringPlate[i].Leave();
		}
	}

	public void Term()
	{
		for(int i = 0; i < STRINGPLATE_MAX; ++i)
		{
			mStringPlate[i].Term();
		}
	}
}
