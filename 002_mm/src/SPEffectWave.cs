/*
 * Moves a wave texture for one of three scenes. In scene 0 it slides in from the left heading
 * right, in scene 1 it slides in from the right heading left, and in scene 2 it drops vertically
 * along a MyCounter path. While sliding, it raises IsCallFade when the wave crosses the screen
 * center and, in scene 0 only, IsCallChangeNextState half a texture width later; the owner polls
 * these flags and reads WaveVector or getY. The nested WaveAnimationTexture anchors the texture by
 * wave type and, for sliding waves, cycles a six-step scale and offset table to make it wobble.
 */
using UnityEngine;

public class SPEffectWave
{
	public bool IsCallFade { get; private set; }

	public bool IsCallChangeNextState { get; private set; }

	private const float cZOffset = 50f;

	private const float cZOffset2 = 39f;

	private const float cXDiff = -10f;

	private const float cYDiff = 190f;

	private const float cDSFrameRate = 60f;

	private const float cDiffEnemyWaveX = -100f;

	private SPEffectWave.WaveAnimationTexture mTexture;

	private int mSceneNum;

	private bool mIsFluc;

	private float mFlucTimeCount;

	private float mWaveX;

	private float mWaveY;

	private StateFuncs mStateFunc;

	private MyCounter mMyCounter;

	private Vector2 mScreenPosition;

	private float mSpeed = 105f;

	private float mAccel = -2.7f;

	private float mStart;

	private float mEnd;

	public float cFallWaveInitSpeed = -800f;

	public float cFallWaveAccel = 1050f;

	private float mFlucOffset = 0.4f;

	private Rect mRect;

	private float mFlucTime = 0.0625f;

	public SPEffectWave(int inSceneNum)
	{
		this.IsCallFade = false;
		this.IsCallChangeNextState = false;
		this.mSceneNum = inSceneNum;
		this.mRect = BattleCamera.GetBattleCamera.CameraDrawRect;
		Rect cameraDrawRect = BattleCamera.GetBattleCamera.CameraDrawRect;
		string str = "Textures/BG/22_" + this.mSceneNum + "_wave";
		// Scene numbers other than 0 and 1 fall through to the FallDown type.
		SPEffectWave.WaveAnimationTexture.eWaveType eWaveType = SPEffectWave.WaveAnimationTexture.eWaveType.FallDown;
		switch (inSceneNum)
		{
		case 0:
			eWaveType = SPEffectWave.WaveAnimationTexture.eWaveType.Right;
			break;
		case 1:
			eWaveType = SPEffectWave.WaveAnimationTexture.eWaveType.Left;
			break;
		case 2:
			eWaveType = SPEffectWave.WaveAnimationTexture.eWaveType.FallDown;
			break;
		}
		// Starts at the rect's top-right corner; scene 2 uses depth 39 and the others use 50.
		this.mTexture = new SPEffectWave.WaveAnimationTexture(new SPBTexture(inSceneNum.ToString(), str, new Vector2(cameraDrawRect.xMax, cameraDrawRect.yMin), (this.mSceneNum != 2) ? 50f : 39f, SpriteRoot.ANCHOR_METHOD.MIDDLE_CENTER), eWaveType);
		switch (inSceneNum)
		{
		case 0:
			this.mTexture.SetBGOfs(0.98f, 0f);
			this.mTexture.localScale = new Vector3(3.375f, 1.875f, 1f);
			break;
		case 1:
			this.mTexture.SetBGOfs(0.01f, 0f);
			this.mTexture.localScale = new Vector3(3.0749998f, 1.5749999f, 1f);
			break;
		case 2:
			this.mTexture.SetBGOfs(0f, 0.02f);
			this.mTexture.localScale = new Vector3(2.3f, 2.3f, 1f);
			break;
		}
		this.mTexture.Hide(false);
		// Converts to screen units by a factor of 1024/256 = 4: speed 105 becomes 420 per second
		// and acceleration -2.7 becomes -10.8, so the slide slowly loses speed.
		this.mSpeed = this.mSpeed * 1024f / 256f;
		this.mAccel = this.mAccel * 1024f / 256f;
		if (this.mSceneNum == 1)
		{
			// Scene 1 mirrors the motion with -420 and +10.8, heading left while slowing.
			this.mSpeed = -this.mSpeed;
			this.mAccel = -this.mAccel;
		}
		if (this.mSceneNum == 2)
		{
			// Scene 2's fall path runs from 600 above the rect center to 600 below it.
			this.mStart = cameraDrawRect.center.y - 600f;
			this.mEnd = cameraDrawRect.center.y + 600f;
		}
		switch (this.mSceneNum)
		{
		case 0:
			// Positions are relative to the rect center and start half a texture width beyond x
			// -512 or +512, so the wave begins off screen; scene 2 keeps (0, 0).
			this.mScreenPosition = new Vector2(-512f - this.mTexture.sizeWidth / 2f, 0f);
			break;
		case 1:
			this.mScreenPosition = new Vector2(512f + this.mTexture.sizeWidth / 2f, 0f);
			break;
		}
		this.mStateFunc = new StateFuncs();
		this.mStateFunc.Add(new StateFuncs.StateFuncBase("Enter", new StateFuncs.dStateFunc(this.Enter), new StateFuncs.dStateFunc(this.Enter_Init)));
		this.mStateFunc.Add(new StateFuncs.StateFuncBase("Enter2", new StateFuncs.dStateFunc(this.EnterScene2), new StateFuncs.dStateFunc(this.EnterScene2_Init)));
		this.mStateFunc.Add(new StateFuncs.StateFuncBase("End", new StateFuncs.dStateFunc(this.End), null));
		if (this.mSceneNum != 2)
		{
			this.mStateFunc.SetState("Enter");
		}
		else
		{
			this.mStateFunc.SetState("Enter2");
		}
	}

	private void Enter_Init()
	{
		this.mTexture.Hide(false);
	}

	private void Enter()
	{
		// Enter has no exit of its own; the wave keeps moving until the owner acts on the flags.
		this.mScreenPosition.x = this.mScreenPosition.x + this.mSpeed * Time.deltaTime;
		this.mSpeed += this.mAccel * Time.deltaTime;
		int num = this.mSceneNum;
		if (num != 0)
		{
			if (num == 1)
			{
				if (this.mScreenPosition.x < 0f)
				{
					this.IsCallFade = true;
				}
				// Subtracting -100 puts scene 1's wave point 100 units right of the texture
				// position, mirroring the 100-unit left shift used in scene 0.
				this.mWaveX = this.mScreenPosition.x + this.mRect.center.x - -100f;
			}
		}
		else
		{
			if (this.mScreenPosition.x > 0f)
			{
				this.IsCallFade = true;
			}
			if (this.mScreenPosition.x > this.mTexture.sizeWidth / 2f)
			{
				this.IsCallChangeNextState = true;
			}
			this.mWaveX = this.mScreenPosition.x + this.mRect.center.x + -100f;
		}
		this.mWaveY = this.mScreenPosition.y + this.mRect.center.y;
		// Positions are kept relative to the center and converted back to screen coordinates here.
		this.mTexture.ScreenPosition = this.mScreenPosition + this.mRect.center;
	}

	private void EnterScene2_Init()
	{
		this.mMyCounter = new MyCounter(this.cFallWaveInitSpeed, this.cFallWaveAccel, this.mStart, this.mEnd);
	}

	private void EnterScene2()
	{
		// Each frame centers the wave horizontally on the camera and takes its height from the
		// counter, until the counter reports IsEnd.
		if (!this.mMyCounter.IsEnd)
		{
			this.mWaveX = BattleCamera.GetBattleCamera.CameraDrawRect.center.x;
			this.mWaveY = this.mMyCounter.getPoint();
			this.mTexture.ScreenPosition = new Vector2(this.mWaveX, this.mWaveY);
		}
		else
		{
			this.mStateFunc.SetState("End");
		}
	}

	public float getY()
	{
		// Gives the wave's height relative to the rect center; the sliding scenes keep
		// mScreenPosition.y at 0, so for them this is 0.
		return this.mWaveY - this.mRect.center.y;
	}

	private void End()
	{
	}

	public void update()
	{
		if (this.mTexture != null)
		{
			// mTexture is null after Destroy, which turns update into a no-op.
			this.mStateFunc.Update();
		}
		if (this.mTexture != null)
		{
			this.AnimationUpdate();
		}
	}

	private float getFlucOffset()
	{
		// Alternates between 0 and 0.4 each time more than 0.0625 s has accumulated.
		float result = 0f;
		this.mFlucTimeCount += Time.deltaTime;
		if (this.mFlucTimeCount > this.mFlucTime)
		{
			this.mIsFluc = !this.mIsFluc;
			this.mFlucTimeCount = 0f;
		}
		if (this.mIsFluc)
		{
			result = this.mFlucOffset;
		}
		return result;
	}

	public void Destroy()
	{
		this.mTexture.Destroy();
		this.mTexture = null;
	}

	public Vector2 WaveVector
	{
		get
		{
			return new Vector2(this.mWaveX, this.mWaveY);
		}
	}

	public void AnimationUpdate()
	{
		if (this.mTexture != null)
		{
			this.mTexture.AnimationUpdate();
		}
	}

	public class WaveAnimationTexture
	{
		private const float cAnimationFrame = 0.05f;

		private int mAnimationIndex;

		private float mAnimationTime;

		private SPBTexture mTexture;

		private Vector2 mCenterAnchorScreenPosition;

		private Vector3 mScleenScale;

		private float mResizeHeight;

		private float mResizeWidth;

		private SPEffectWave.WaveAnimationTexture.eWaveType mType;

		private Vector2 mOffsetVector = Vector2.zero;

		private Vector2 mOffsetScaleVector = new Vector2(1f, 1f);

		/// <summary>
		/// The scale and offset tables must stay the same length, since AnimationUpdate wraps the
		/// index on the scale table's length and uses it for both tables.
		/// </summary>
		private Vector2[] mAnimationScaleTable = new Vector2[]
		{
			new Vector2(1f, 1f),
			new Vector2(1f, 0.984375f),
			new Vector2(0.974359f, 0.9811321f),
			new Vector2(0.90909094f, 0.99f),
			new Vector2(0.8f, 1.07f),
			new Vector2(0.9756098f, 0.9945652f)
		};

		private Vector2[] mAnimationOffsetTable = new Vector2[]
		{
			new Vector2(0f, 0f),
			new Vector2(0f, 0f),
			new Vector2(13f, 0f),
			new Vector2(27f, 0f),
			new Vector2(46f, 0f),
			new Vector2(8f, 0f)
		};

		public WaveAnimationTexture(SPBTexture inTexture, SPEffectWave.WaveAnimationTexture.eWaveType inWaveType)
		{
			this.mType = inWaveType;
			this.mTexture = inTexture;
			this.mTexture.Hide(false);
			this.mAnimationIndex = 0;
			this.mOffsetScaleVector = this.mAnimationScaleTable[this.mAnimationIndex];
			if (SPEffectWave.WaveAnimationTexture.eWaveType.Left == this.mType)
			{
				this.mTexture.SetAnchor(SpriteRoot.ANCHOR_METHOD.BOTTOM_LEFT);
			}
			else if (this.mType == SPEffectWave.WaveAnimationTexture.eWaveType.Right)
			{
				this.mTexture.SetAnchor(SpriteRoot.ANCHOR_METHOD.BOTTOM_RIGHT);
			}
			else
			{
				this.mTexture.SetAnchor(SpriteRoot.ANCHOR_METHOD.MIDDLE_CENTER);
			}
		}

		/// <summary>
		/// Setting the scale or the screen position recomputes the texture's placement immediately
		/// through Pack.
		/// </summary>
		public Vector3 localScale
		{
			get
			{
				return this.mScleenScale;
			}
			set
			{
				this.mScleenScale = value;
				this.Pack();
			}
		}

		public Vector2 Offset { get; set; }

		public Vector2 ScreenPosition
		{
			get
			{
				return this.mCenterAnchorScreenPosition;
			}
			set
			{
				this.mCenterAnchorScreenPosition = value;
				this.Pack();
			}
		}

		private void Pack()
		{
			if (this.mType != SPEffectWave.WaveAnimationTexture.eWaveType.FallDown)
			{
				// The drawn scale is the base scale times the current wobble factor, but
				// mResizeWidth uses the base scale only.
				this.mTexture.localScale = new Vector3(this.mScleenScale.x * this.mOffsetScaleVector.x, this.mScleenScale.y * this.mOffsetScaleVector.y, this.mScleenScale.z);
				this.mResizeWidth = this.mTexture.sizeWidth * this.mScleenScale.x;
				// Shifts from the stored position by the scaled wobble offset plus half the
				// base-scaled width (rightward for Right, leftward for Left), and by half the
				// texture height; with scene 0's x scale 3.375 at wobble step 4, for example, the
				// offset term is 3.375 × -46 = -155.25.
				Vector2 a = this.mCenterAnchorScreenPosition + new Vector2(this.mScleenScale.x * this.mOffsetVector.x + ((this.mType != SPEffectWave.WaveAnimationTexture.eWaveType.Left) ? this.mResizeWidth : (-this.mResizeWidth)) / 2f, this.mScleenScale.y * this.mOffsetVector.y + this.mTexture.sizeHeight / 2f);
				if (this.mType == SPEffectWave.WaveAnimationTexture.eWaveType.Right)
				{
					// Fixed extra lifts of 300 for Right and 135 for Left are added after scaling.
					a.y += 300f;
				}
				if (SPEffectWave.WaveAnimationTexture.eWaveType.Left == this.mType)
				{
					a.y += 135f;
				}
				this.mTexture.ScreenPosition = a;
			}
			else
			{
				// Falling waves use the position and scale as given, with no wobble.
				this.mTexture.ScreenPosition = this.mCenterAnchorScreenPosition;
				this.mTexture.localScale = this.mScleenScale;
			}
		}

		public float sizeWidth
		{
			get
			{
				return this.mTexture.sizeWidth;
			}
			set
			{
				this.mTexture.sizeWidth = value;
			}
		}

		public float sizeHeight
		{
			get
			{
				return this.mTexture.sizeHeight;
			}
			set
			{
				this.mTexture.sizeHeight = value;
			}
		}

		public void AnimationUpdate()
		{
			if (this.mType == SPEffectWave.WaveAnimationTexture.eWaveType.FallDown)
			{
				return;
			}
			this.mAnimationTime += Time.deltaTime;
			if (this.mAnimationTime > 0.05f)
			{
				// Advances one step when more than 0.05 s has passed, wrapping after the sixth
				// step; the time past 0.05 is dropped.
				this.mAnimationIndex++;
				this.mAnimationTime = 0f;
				if (this.mAnimationIndex >= this.mAnimationScaleTable.Length)
				{
					this.mAnimationIndex = 0;
				}
				Vector2 vector = this.mAnimationScaleTable[this.mAnimationIndex];
				this.mOffsetScaleVector = vector;
				Vector2 a = this.mAnimationOffsetTable[this.mAnimationIndex];
				// Offsets point right for Left waves and are mirrored to the left for Right waves.
				this.mOffsetVector = ((this.mType == SPEffectWave.WaveAnimationTexture.eWaveType.Left) ? a : new Vector2(-a.x, a.y));
				this.Pack();
			}
		}

		public void SetBGOfs(float x, float y)
		{
			this.mTexture.SetBGOfs(x, y);
		}

		public void Hide(bool b)
		{
			this.mTexture.Hide(b);
		}

		public void Destroy()
		{
			if (this.mTexture != null)
			{
				this.mTexture.Destroy();
			}
		}

		public enum eWaveType
		{
			Left,
			Right,
			FallDown
		}
	}
}
