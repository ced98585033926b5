/*
 * Plays a timed get animation with three sprites made from the same field UI prefab: a main sprite
 * that spins, grows, shrinks and settles; an effect sprite that scales up while its alpha rises
 * and fades; and a flash sprite that appears after a delay, plays a sound and fades out. Start
 * creates and hides all three. Entry positions them and arms three separate state machines, and
 * each Update advances the main machine and then the effect and flash machines. Phases count in
 * sixtieths of a second against real elapsed time. IsEnd reports completion from the effect and
 * flash machines only.
 */
using UnityEngine;

public class EventGetBase : MonoBehaviour
{
	enum ESTATE
	{
		WAIT,
		ROT,
		LARGE,
		SMALL,
		NORMAL,
		SHOW
	}

	private PackedSprite mSprite;
	/// <summary>
	/// mCnt is the time left in the current phase in sixtieths of a second, rebuilt each step from
	/// mFrame (the same time in seconds), so a phase lasts the same wall time at any frame rate.
	/// </summary>
	private int mCnt;
	private float mFrame;
	/// <summary>
	/// mScale is written to the main sprite each step and fed back into the next SMOOTH_cnt call as
	/// the current value.
	/// </summary>
	private float mScale;

	private ESTATE mState;

	//プロパティ
	private static EventGetBase mEventGetBase = null;
	/// <summary>
	/// Returns whichever instance last ran Awake, and stays null until one has.
	/// </summary>
	public static EventGetBase instance
	{
		get
		{
			return mEventGetBase;
		}
	}

	void Awake()
	{
		//プロパティの設定
		mEventGetBase = this;
	}

	void Start()
	{
		// Entry and Leave use the sprites created here and in effect_start and flash_start, so
		// Start must have run before either is called.
		mSprite =  PackedSprite.Instantiate(PackedSprite.LoadFromResource( "Prefabs/UI/UI_Field/Fld_Which" ), Vector3.zero, Quaternion.identity);
		mSprite.CalcCamera = CalcCamera.GetCamera;	//カメラの割り出し先を設定
		mSprite.Hide(true);

		mScale = 0.0f;

		mState = ESTATE.WAIT;

		effect_start();
		flash_start();
	}

	/// <summary>
	/// Destroys all three sprites and puts every state machine back to WAIT, so their Update cases
	/// do nothing.
	/// </summary>
	public void Term()
	{
		if(mSprite != null)
		{
			Destroy(mSprite.gameObject);
			mSprite = null;
		}

		effect_term();
		flash_term();

		mState      = ESTATE.WAIT;
		mEffectState = EEFFECTSTATE.WAIT;
		mFlashState = EFLASHSTATE.WAIT;
	}

	void Update()
	{
		// The main machine runs ROT, LARGE, SMALL, NORMAL, then SHOW. Each phase passes a target
		// scale and the remaining count to SMOOTH_cnt, and switching phase takes one extra Update.
		switch(mState)
		{
		case ESTATE.WAIT:
			break;

		case ESTATE.ROT:
			if(mCnt > 0)
			{
				mScale = EventUtility.SMOOTH_cnt(mScale,0.9f,mCnt);
				mSprite.transform.localScale = new Vector3(mScale,mScale,1.0f);

				mFrame -= Time.deltaTime;
				// Truncation turns seconds back into counts: 20/60 = 0.3333 s minus a 1/60 s frame
				// leaves about 0.3167 s, giving a count of 19 or 18. A long frame can push the
				// count negative, which the > 0 test treats as finished.
				mCnt = (int)(mFrame * 60.0f);

				// 18 degrees per count unwinds exactly one turn, from 360 degrees at the starting
				// count of 20 down to 0 when the count runs out.
				float rot = 18.0f * mCnt;
				mSprite.transform.eulerAngles = new Vector3(0.0f,0.0f,rot);
			}
			else
			{
				// The angle is reset because a long time step can leave the last written angle at
				// a negative multiple of 18.
				mSprite.transform.eulerAngles = new Vector3(0.0f,0.0f,0.0f);

				// The following phases last 5, 3 and 2 counts, so with the 20-count spin the whole
				// main sequence takes about 30 counts, half a second.
				mCnt   = 5;
				mFrame = mCnt / 60.0f;
				mState = ESTATE.LARGE;
			}
			break;

		case ESTATE.LARGE:
			if(mCnt > 0)
			{
				mScale = EventUtility.SMOOTH_cnt(mScale,1.3f,mCnt);

				mFrame -= Time.deltaTime;
				mCnt = (int)(mFrame * 60.0f);
				mSprite.transform.localScale = new Vector3(mScale,mScale,1.0f);
			}
			else
			{
				mCnt   = 3;
				mFrame = mCnt / 60.0f;
				mState = ESTATE.SMALL;
			}
			break;

		case ESTATE.SMALL:
			if(mCnt > 0)
			{
				mScale = EventUtility.SMOOTH_cnt(mScale,0.9f,mCnt);

				mFrame -= Time.deltaTime;
				mCnt = (int)(mFrame * 60.0f);
				mSprite.transform.localScale = new Vector3(mScale,mScale,1.0f);
			}
			else
			{
				mCnt   = 2;
				mFrame = mCnt / 60.0f;
				mState = ESTATE.NORMAL;
			}
			break;

		case ESTATE.NORMAL:
			if(mCnt > 0)
			{
				mScale = EventUtility.SMOOTH_cnt(mScale,1.0f,mCnt);

				mFrame -= Time.deltaTime;
				mCnt = (int)(mFrame * 60.0f);
				mSprite.transform.localScale = new Vector3(mScale,mScale,1.0f);
			}
			else
			{
				// The scale is not snapped to 1.0 here; it keeps the last value SMOOTH_cnt
				// returned.
				mState = ESTATE.SHOW;
			}
			break;

		case ESTATE.SHOW:
			break;
		}

		// The effect and flash run on every frame whatever mState is, so they keep animating while
		// the main machine is in WAIT or SHOW.
		effect_update();
		flash_update();
	}

	public void Entry(bool inIsBadge)
	{
		// Each call restarts the main, effect and flash sequences from their first phase; 20
		// counts is the length of the spin.
		mCnt   = 20;
		mFrame = mCnt / 60.0f;
		mSprite.Hide(false);
		// The badge flag only chooses which animation index the main sprite plays.
		mSprite.PlayAnim(inIsBadge ? 19 : 16);

		float pY = EventCamera.instance.cameraObject.orthographicSize;
		Rect viewSize = EventCamera.instance.cameraObject.pixelRect;
		// For example, a 1280x720 view with orthographicSize 640 gives 720*640/1280 = 360, which
		// is not below 360, so posY is 300; a smaller ratio gives 260. effect_entry and
		// flash_entry repeat the same test, so the sprites share the point.
		float aspect = viewSize.height * pY / viewSize.width;

		float posY = aspect;
		if(posY < 360.0f)
		{
			posY = 260.0f;
		}
		else
		{
			posY = 300.0f;
		}

		mSprite.transform.position   = EventUtility.FieldToWorldPos(new Vector2(480.0f,posY),-30.0f);
		// The sprite shows at 0.25 for the first frame, but mScale is 0, so the first ROT step
		// replaces that with SMOOTH_cnt(0, 0.9, 20).
		mSprite.transform.localScale = new Vector3(0.25f,0.25f,1.0f);

		mScale = 0.0f;
		mState = ESTATE.ROT;

		effect_entry();
		flash_entry();
	}

	public void Leave()
	{
		// Sprites are only hidden, not destroyed, so the next Entry can show them again.
		mSprite.Hide(true);
		// Effect and flash are hidden here; the effect state machine keeps its last state until
		// the next Entry, while the flash returns to waiting.
		mEffectSprite.Hide(true);
		mFlashSprite.Hide(true);

		mState = ESTATE.WAIT;
		mFlashState = EFLASHSTATE.WAIT;
	}

	//============================================================
	//!エフェクト
	//============================================================
	enum EEFFECTSTATE
	{
		WAIT,
		READY,
		TRANS_1,
		TRANS_2,
		TRANS_3,
		SHOW,
	}

	private PackedSprite mEffectSprite;
	private int mEffectCnt;
	private float mEffectFrame;
	/// <summary>
	/// The scale-up has its own count and seconds, separate from mEffectCnt, so it keeps growing
	/// across the alpha phases.
	/// </summary>
	private int mEffectScaleCnt;
	private float mEffectScaleFrame;
	private float mEffectScale;
	/// <summary>
	/// mEffectTrans is the alpha written into the effect sprite's colour.
	/// </summary>
	private float mEffectTrans;

	private EEFFECTSTATE mEffectState;

	private void effect_start()
	{
		mEffectSprite =  PackedSprite.Instantiate(PackedSprite.LoadFromResource( "Prefabs/UI/UI_Field/Fld_Which" ), Vector3.zero, Quaternion.identity);
		mEffectSprite.CalcCamera = CalcCamera.GetCamera;	//カメラの割り出し先を設定
		mEffectSprite.Hide(true);

		mEffectScale      = 0.0f;
		mEffectCnt        = 0;
		mEffectFrame      = 0.0f;
		mEffectScaleCnt   = 0;
		mEffectScaleFrame = 0.0f;
		mEffectTrans      = 0.0f;
		mEffectState      = EEFFECTSTATE.WAIT;
	}

	private void effect_term()
	{
		if(mEffectSprite != null)
		{
			Destroy(mEffectSprite.gameObject);
			mEffectSprite = null;
		}
	}

	private void effect_update()
	{
		// The sequence is READY (wait 25 counts), TRANS_1 (alpha 0.7 toward 1 over 2), TRANS_2
		// (toward 0.5 over 3), TRANS_3 (toward 0 over 1), then SHOW.
		switch(mEffectState)
		{
		case EEFFECTSTATE.WAIT:
			break;

		case EEFFECTSTATE.READY:
			// READY only waits. effect_entry left the sprite at scale 0 with mEffectScaleCnt at 0,
			// so nothing visible changes until this delay ends.
			if(mEffectCnt > 0)
			{
				mEffectFrame -= Time.deltaTime;
				mEffectCnt = (int)(mEffectFrame * 60.0f);
			}
			else
			{
				// Leaving READY starts both timers together: 2 counts for the first alpha phase
				// and 7 counts for the scale from 1.0 toward 1.45. The scale ends around count 32
				// after Entry, one count after the alpha phases (25+2+3+1 = 31).
				mEffectCnt   = 2;
				mEffectFrame = mEffectCnt / 60.0f;
				mEffectTrans = 0.7f;

				mEffectScale      = 1.0f;
				mEffectScaleCnt   = 7;
				mEffectScaleFrame = mEffectScaleCnt / 60.0f;

				mEffectState = EEFFECTSTATE.TRANS_1;
			}
			break;

		case EEFFECTSTATE.TRANS_1:
			if(mEffectCnt > 0)
			{
				mEffectTrans = EventUtility.SMOOTH_cnt(mEffectTrans,1.0f,mEffectCnt);
				mEffectSprite.SetColor(new Color(1.0f,1.0f,1.0f,mEffectTrans));

				mEffectFrame -= Time.deltaTime;
				mEffectCnt = (int)(mEffectFrame * 60.0f);
			}
			else
			{
				mEffectCnt   = 3;
				mEffectFrame = mEffectCnt / 60.0f;

				mEffectState = EEFFECTSTATE.TRANS_2;
			}
			break;

		case EEFFECTSTATE.TRANS_2:
			if(mEffectCnt > 0)
			{
				mEffectTrans = EventUtility.SMOOTH_cnt(mEffectTrans,0.5f,mEffectCnt);
				mEffectSprite.SetColor(new Color(1.0f,1.0f,1.0f,mEffectTrans));
				
				mEffectFrame -= Time.deltaTime;
				mEffectCnt = (int)(mEffectFrame * 60.0f);
			}
			else
			{
				mEffectCnt   = 1;
				mEffectFrame = mEffectCnt / 60.0f;

				mEffectState = EEFFECTSTATE.TRANS_3;
			}
			break;

		case EEFFECTSTATE.TRANS_3:
			if(mEffectCnt > 0)
			{
				mEffectTrans = EventUtility.SMOOTH_cnt(mEffectTrans,0.0f,mEffectCnt);
				mEffectSprite.SetColor(new Color(1.0f,1.0f,1.0f,mEffectTrans));
				
				mEffectFrame -= Time.deltaTime;
				mEffectCnt = (int)(mEffectFrame * 60.0f);
			}
			else
			{
				mEffectState = EEFFECTSTATE.SHOW;
			}
			break;

		case EEFFECTSTATE.SHOW:
			break;
		}

		// The scale step sits outside the switch, so it continues after mEffectState reaches SHOW
		// until its own count runs out; IsEnd waits for that too.
		if(mEffectScaleCnt > 0)
		{
			mEffectScale = EventUtility.SMOOTH_cnt(mEffectScale,1.45f,mEffectScaleCnt);
			// Unity's bool test on the sprite skips the write once Term has destroyed it, because
			// Term leaves the scale count as it was.
			if(mEffectSprite)
			{
				mEffectSprite.transform.localScale = new Vector3(mEffectScale,mEffectScale,1.0f);
			}

			mEffectScaleFrame -= Time.deltaTime;
			mEffectScaleCnt = (int)(mEffectScaleFrame * 60.0f);
		}
	}

	private void effect_entry()
	{
		// Clearing the scale count stops any scale-up left from a previous run, so the zero scale
		// set below holds through READY.
		mEffectScaleCnt = 0;
		mEffectScaleFrame = 0.0f;

		mEffectCnt   = 25;
		mEffectFrame = mEffectCnt / 60.0f;

		mEffectSprite.Hide(false);
		mEffectSprite.PlayAnim(21);
		
		float pY = EventCamera.instance.cameraObject.orthographicSize;
		Rect viewSize = EventCamera.instance.cameraObject.pixelRect;
		float aspect = viewSize.height * pY / viewSize.width;
		
		float posY = aspect;
		if(posY < 360.0f)
		{
			posY = 260.0f;
		}
		else
		{
			posY = 300.0f;
		}

		mEffectSprite.transform.position   = EventUtility.FieldToWorldPos(new Vector2(480.0f,posY),-37.0f);
		// The zero scale keeps the effect invisible during the READY delay, even though the sprite
		// is unhidden and playing animation 21.
		mEffectSprite.transform.localScale = new Vector3(0.0f,0.0f,1.0f);

		mEffectScale = 1.0f;
		mEffectTrans = 0.0f;
		mEffectState = EEFFECTSTATE.READY;
	}

	//============================================================
	//!フラッシュ
	//============================================================
	enum EFLASHSTATE
	{
		WAIT,
		READY,
		TRANS_1,
		TRANS_2,
		SHOW,
	}
	
	private PackedSprite mFlashSprite;
	private int mFlashCnt;
	private float mFlashFrame;
	private float mFlashTrans;
	
	private EFLASHSTATE mFlashState;

	private void flash_start()
	{
		mFlashSprite = PackedSprite.Instantiate(PackedSprite.LoadFromResource( "Prefabs/UI/UI_Field/Fld_Which" ), Vector3.zero, Quaternion.identity);
		mFlashSprite.CalcCamera = CalcCamera.GetCamera;	//カメラの割り出し先を設定
		mFlashSprite.Hide(true);

		mFlashCnt   = 0;
		mFlashFrame = 0.0f;
		mFlashTrans = 0.0f;
		mFlashState	= EFLASHSTATE.WAIT;
	}
	
	private void flash_term()
	{
		if(mFlashSprite != null)
		{
			Destroy(mFlashSprite.gameObject);
			mFlashSprite = null;
		}
	}
	
	private void flash_update()
	{
		// The sequence is READY (wait 20 counts), TRANS_1 (alpha 1 toward 0.8 over 4), TRANS_2
		// (toward 0 over 4), then SHOW, about 28 counts in all.
		switch(mFlashState)
		{
		case EFLASHSTATE.WAIT:
			break;
			
		case EFLASHSTATE.READY:
			if(mFlashCnt > 0)
			{
				mFlashFrame -= Time.deltaTime;
				mFlashCnt = (int)(mFlashFrame * 60.0f);
			}
			else
			{
				// The flash is first unhidden here, about when the main sprite's 20-count spin
				// ends; flash_entry does not unhide it.
				mFlashSprite.Hide(false);
				mFlashSprite.PlayAnim(20);

				mFlashTrans = 1.0f;
				
				mFlashCnt    = 4;
				mFlashFrame  = mFlashCnt / 60.0f;
				mFlashState  = EFLASHSTATE.TRANS_1;

				// The sound plays once per Entry, when READY ends. A Leave during READY sets the
				// flash back to WAIT, so no sound plays.
				SoundManager.PlaySE( SoundManager.eSELabel.SE_get_item );
			}
			break;
			
		case EFLASHSTATE.TRANS_1:
			if(mFlashCnt > 0)
			{
				mFlashTrans = EventUtility.SMOOTH_cnt(mFlashTrans,0.8f,mFlashCnt);
				mFlashSprite.SetColor(new Color(1.0f,1.0f,1.0f,mFlashTrans));

				mFlashFrame -= Time.deltaTime;
				mFlashCnt = (int)(mFlashFrame * 60.0f);
			}
			else
			{
				mFlashCnt    = 4;
				mFlashFrame  = mFlashCnt / 60.0f;
				mFlashState  = EFLASHSTATE.TRANS_2;
			}
			break;
			
		case EFLASHSTATE.TRANS_2:
			if(mFlashCnt > 0)
			{
				mFlashTrans = EventUtility.SMOOTH_cnt(mFlashTrans,0.0f,mFlashCnt);
				mFlashSprite.SetColor(new Color(1.0f,1.0f,1.0f,mFlashTrans));
				
				mFlashFrame -= Time.deltaTime;
				mFlashCnt = (int)(mFlashFrame * 60.0f);
			}
			else
			{
				// Alpha is set to exactly 0 whatever the last SMOOTH_cnt step returned, so the
				// finished flash is fully transparent but still unhidden.
				mFlashSprite.SetColor(new Color(1.0f,1.0f,1.0f,0.0f));
				mFlashState = EFLASHSTATE.SHOW;
			}
			break;
			
		case EFLASHSTATE.SHOW:
			break;
		}
	}
	
	private void flash_entry()
	{
		mFlashCnt   = 20;
		mFlashFrame = mFlashCnt / 60.0f;
		// The sprite colour is only written from TRANS_1 on, so this alpha takes effect after
		// READY.
		mFlashTrans = 1.0f;
		
		mFlashSprite.PlayAnim(20);
		
		float pY = EventCamera.instance.cameraObject.orthographicSize;
		Rect viewSize = EventCamera.instance.cameraObject.pixelRect;
		float aspect = viewSize.height * pY / viewSize.width;
		
		float posY = aspect;
		if(posY < 360.0f)
		{
			posY = 260.0f;
		}
		else
		{
			posY = 300.0f;
		}
		
		mFlashSprite.transform.position   = EventUtility.FieldToWorldPos(new Vector2(480.0f,posY),-40.0f);
		mFlashSprite.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
		
		mFlashState = EFLASHSTATE.READY;
	}

	/// <summary>
	/// The main machine is not checked. With about 30 counts for the main sprite, 32 for the effect
	/// scale and 28 for the flash, the effect normally finishes last. After Leave the flash is in
	/// WAIT, so this stays false until a new run completes.
	/// </summary>
	public bool IsEnd()
	{
		if( ( mEffectState == EEFFECTSTATE.SHOW ) &&
		   ( mEffectScaleCnt <= 0 ) &&
		   ( mFlashState == EFLASHSTATE.SHOW ) )
		{
			return	true;
		}
		return	false;
	}
}
