/*
 * Shows a toggle button sprite during events and keeps the on/off flag that IsSkip returns. Awake
 * publishes the component through the static instance. Start builds and places the sprite. Each
 * Update sets the sprite's visibility from the ParameterUtility.CheckItemHave(712, 1, 0) check and
 * mIsTalkCanSkip, then runs CheckTouch.
 */
using UnityEngine;


public class EventSkip : MonoBehaviour
{
	private enum ESTATE
	{
		OFF,
		ON,
		HIDE
	}

	private PackedSprite mSprite;
	private Vector2 mPos;
	private bool mIsSkip;

	private int mAnmIdx = -1;

	private static EventSkip mEventSkip = null;
	public static EventSkip instance
	{
		get{ return mEventSkip; }
	}

	public void Term()
	{
		if(mSprite != null)
		{
			Destroy(mSprite.gameObject);
			mSprite = null;
		}
	}

	public bool IsSkip()
	{
		return mIsSkip;
	}

	private void Awake ()
	{
		mEventSkip = this;
	}
	
	private void Start ()
	{
		mSprite = PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/UI/UI_Event/MessWin"), Vector3.zero, Quaternion.identity) as PackedSprite;
		mSprite.CalcCamera = CalcCamera.GetCamera;
		mSprite.Hide(false);
		
		mAnmIdx = 59;
		mSprite.PlayAnim(mAnmIdx);

		float tHeight = EventCamera.instance.cameraObject.orthographicSize;
		Rect tRect = EventCamera.instance.cameraObject.pixelRect;
		// The viewport's height/width ratio scales the orthographic size. Example: a 960x640 rect
		// with size 480 gives 320, which is not above 320, so the offset is 4 and mPos becomes
		// (55, 31).
		float tY = (tRect.height * tHeight) / tRect.width;
		if(tY > 320f)
		{
			tY = 6f;
		}
		else
		{
			tY = 4f;
		}
		mPos = new Vector2(55f, 27f + tY);

		mSprite.transform.position = EventUtility.FieldToWorldPos(mPos, EventUtility.WgtToPri(EventDef.SORT.SKIP_BUTTON));

		mIsSkip = false;
	}

	private void Update ()
	{
		if(mSprite != null)
		{
			bool tItem = ParameterUtility.CheckItemHave(712, 1, 0);
			if(tItem)
			{
				mSprite.Hide(!EventManager.instance.mIsTalkCanSkip);
			}
			else
			{
				mSprite.Hide(true);
			}

			CheckTouch();
		}
	}

	private void CheckTouch()
	{
		// While skipping is not allowed, the flag is forced off, and the sprite goes back to
		// animation 59 only if it was on.
		if(!EventManager.instance.mIsTalkCanSkip)
		{
			if(mIsSkip)
			{
				SetButton(false);
			}
			mIsSkip = false;
			return;
		}

		bool tIsTouch = false;
		bool tIsItem = ChapterStub.CheickItemTreasureHave(712, 1);

		tIsTouch = tIsItem && Input.GetButtonDown("Fire1");
		if(!tIsTouch)
		{
			return;
		}

		// The hit box is only tested when turning on, so a press anywhere while on turns the flag
		// off. Edges are exclusive, so the box is ±96 by ±48 field units around mPos.
		if(!mIsSkip)
		{
			Vector3 tMousePos = Input.mousePosition;
			tMousePos = Camera.main.ScreenToWorldPoint(tMousePos);
			Vector2 tPos = EventUtility.WorldToFieldPos(tMousePos);
			if(tPos.x <= (mPos.x - 96f))
			{
				return;
			}
			if((mPos.x + 96f) <= tPos.x)
			{
				return;
			}
			if(tPos.y <= (mPos.y - 48f))
			{
				return;
			}
			if((mPos.y + 48f) <= tPos.y)
			{
				return;
			}
		}

		mIsSkip = !mIsSkip;
		SetButton(mIsSkip);
	}

	
	private void SetButton(bool inIsOn)
	{
		mSprite.PlayAnim(inIsOn ? 60 : 59);
	}
}
