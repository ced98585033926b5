/*
 * Keeps a pool of three arrow and cursor sprites, all centred at field x 480. Entry takes the
 * first idle one, and when all three are busy the request is dropped. Keyword, shot and mail up
 * and down arrows slide 33 units into place over 20 frames in Update. Every other type appears in
 * place, and WHICH_CURSOR also plays a cursor sound. Leave hides all three at once, and Term
 * destroys them.
 */
using UnityEngine;


public class EventWhichArrow : MonoBehaviour
{
	private enum ESTATE
	{
		WAIT,
		MOVE,
		SHOW
	}

	public enum WHICH_ARROW
	{
		WHICH_UP,
		WHICH_DOWN,
		WHICH_CURSOR,
		KEYWORD_UP,
		KEYWORD_DOWN,
		KEYWORD_CURSOR,
		KEYSHOT_UP,
		KEYSHOT_DOWN,
		KEYSHOT_CURSOR,
		KEYMAIL_UP,
		KEYMAIL_DOWN,
		KEYMAIL_CURSOR,
	}

	private class WhichArrow
	{
		public PackedSprite	mSprite;
		public ESTATE		mState;

		public WHICH_ARROW mType;

		public Vector2	mPos;
		public Vector2	mDst;
		public int		mCnt;
		public bool		mIsMove;

		public WhichArrow()
		{
			mSprite = (PackedSprite)PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/UI/UI_Field/Fld_Which"),
																	new Vector3(0f, 0f, 0f),
																	Quaternion.identity);
			mSprite.CalcCamera = CalcCamera.GetCamera;
			mState = ESTATE.WAIT;
			mSprite.Hide(true);
		}

		public void Term()
		{
			if(mSprite != null)
			{
				Destroy(mSprite.gameObject);
				mSprite = null;
			}
		}
		
		public void Entry(int inY, WHICH_ARROW inType, bool inIsMove)
		{
			// The animation index is the enum value itself. In English only, WHICH_UP, WHICH_DOWN,
			// KEYWORD_UP and KEYWORD_DOWN use indices 22 to 25 instead.
			int tAnm = (int)inType;
			if(Global.LanguageType == Global.eLanguageType.EN)
			{
				switch(tAnm)
				{
					case (int)WHICH_ARROW.WHICH_UP:		tAnm = 22;	break;
					case (int)WHICH_ARROW.WHICH_DOWN:		tAnm = 23;	break;
					case (int)WHICH_ARROW.KEYWORD_UP:		tAnm = 24;	break;
					case (int)WHICH_ARROW.KEYWORD_DOWN:	tAnm = 25;	break;
				}
			}
			mSprite.PlayAnim(tAnm);
			mSprite.Hide(false);

			float py;
			// Field y grows downward, so up arrows start 33 below their target and rise, and down
			// arrows start 33 above and sink. Example: inY 200 with KEYWORD_UP starts at 233 and
			// moves 1.65 per frame.
			if(inType == WHICH_ARROW.KEYWORD_UP || inType == WHICH_ARROW.KEYSHOT_UP || inType == WHICH_ARROW.KEYMAIL_UP)
			{
				py = 33f;
				mCnt = 20;
			}
			else if(inType == WHICH_ARROW.KEYWORD_DOWN || inType == WHICH_ARROW.KEYSHOT_DOWN || inType == WHICH_ARROW.KEYMAIL_DOWN)
			{
				py = -33f;
				mCnt = 20;
			}
			else
			{
				py = 0;
				mCnt = 0;
				if(inType == WHICH_ARROW.WHICH_CURSOR)
				{
					SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_cursor);
				}
			}
			mDst = new Vector2(480f, inY);
			mPos = new Vector2(480f, inY + py);
			mType = inType;

			mIsMove = inIsMove;

			// z is fixed at -35 here and in Update rather than taken from WgtToPri.
			mSprite.transform.position = EventUtility.FieldToWorldPos(mPos, -35f);
			mState = ESTATE.MOVE;
		}
		
		public void Leave()
		{
			mSprite.Hide(true);
			mState = ESTATE.WAIT;
		}

		public void Update()
		{
			switch(mState)
			{
				case ESTATE.WAIT:
					break;
				
				case ESTATE.MOVE:
					// The transform is only written while frames remain. Arrows with mCnt 0 keep
					// the position Entry gave them.
					if(mCnt != 0)
					{
						mPos.y = EventUtility.SMOOTH_cnt(mPos.y, mDst.y, mCnt);
						--mCnt;
						mSprite.transform.position = EventUtility.FieldToWorldPos(mPos, -35f);
					}
					break;
				
				case ESTATE.SHOW:
					break;
			}
		}
	}

	private const int WHICHARROW_MAX = 3;

	private WhichArrow[] mArrow = new WhichArrow[WHICHARROW_MAX];

	private static EventWhichArrow mEventWhichArrow = null;
	public static EventWhichArrow instance
	{
		get{ return mEventWhichArrow; }
	}

	private void Awake ()
	{
		mEventWhichArrow = this;
	}
	
	private void Start ()
	{
		for(int i = 0; i < WHICHARROW_MAX; ++i)
		{
			mArrow[i] = new WhichArrow();
		}
	}
	
	private void Update ()
	{
		for(int i = 0; i < WHICHARROW_MAX; ++i)
		{
			mArrow[i].Update();
		}
	}

	public void Entry(int inY, WHICH_ARROW inType, bool inIsMove)
	{
		for(int i = 0; i < WHICHARROW_MAX; ++i)
		{
			if(mArrow[i].mState == ESTATE.WAIT)
			{
				mArrow[i].Entry(inY, inType, inIsMove);
				return;
			}
		}
	}

	/// <summary>
	/// There is no per-arrow release, so every arrow is hidden and freed together.
	/// </summary>
	public void Leave()
	{
		for(int i = 0; i < WHICHARROW_MAX; ++i)
		{
			mArrow[i].Leave();
		}
	}

	public void Term()
	{
		for(int i = 0; i < WHICHARROW_MAX; ++i)
		{
			mArrow[i].Term();
		}
	}
}
