/*
 * Moves one falling object through a 256-by-192 layout space that is scaled into the battle
 * camera's draw rect every frame. A state machine passes from Main1 straight into Main2, which
 * integrates the fall, makes the object bounce once, blinks it out and enters End, where Destory
 * removes the sprite and raises IsEnd. The owning SPEffObjFaller calls update each frame and
 * discards the object once IsEnd is true. Objects not on engine A start hidden and appear only
 * after falling past y 224, drawn 256 units higher.
 */
using System;
using UnityEngine;

public class SPEffFallObject
{
	private const int ENGINE_A = 0;

	private const int ENGINE_B = 1;

	private const int ENGINE_C = 2;

	private const float mZOffset = 40f;

	private const float boundPoint = -1f;

	private const float grabPoint = 2.9f;

	private StateFuncs mStateFunc;

	public bool IsEnd { get; private set; }

	private Vector2 mDSPosition;

	private Vector2 mScreenPosition;

	private Vector3 mGlobalPosition;

	private bool isHide = true;

	private PackedSprite mObjectSprite;

	private SPEffObjFaller.FallObjectStatus mStatus;

	private int mBoundEngine;

	private int mNowEngine;

	private float mSpeed;

	private float mAccel;

	private SPEffUsefulSplashEnm mSplash;

	private Rect rect;

	private bool mIsBound;

	private float mInclimentTime;

	private float mBlinkHideTime;

	private float mBlinkCountTime;

	public SPEffFallObject(SPEffObjFaller.FallObjectStatus status, SPEffUsefulSplashEnm inSplash)
	{
		this.rect = BattleCamera.GetBattleCamera.CameraDrawRect;
		this.mStatus = status;
		this.mSplash = inSplash;
		this.mBoundEngine = (int)this.mStatus.Engine;
		this.mNowEngine = this.mBoundEngine;
		this.IsEnd = false;
		this.mStateFunc = new StateFuncs();
		this.mStateFunc.Add(new StateFuncs.StateFuncBase("Main1", new StateFuncs.dStateFunc(this.State_Main1), new StateFuncs.dStateFunc(this.State_Main1_Init)));
		this.mStateFunc.Add(new StateFuncs.StateFuncBase("Main2", new StateFuncs.dStateFunc(this.State_Main2), new StateFuncs.dStateFunc(this.State_Main2_Init)));
		this.mStateFunc.Add(new StateFuncs.StateFuncBase("End", new StateFuncs.dStateFunc(this.State_End), new StateFuncs.dStateFunc(this.State_End_Init)));
		this.mDSPosition = new Vector2(this.mStatus.ScreenPositionX, -20f);
		// Only engine A (0) starts in the visible phase; engines B and C start at 1, which
		// Func_Draw keeps hidden.
		this.mNowEngine = ((this.mBoundEngine != 0) ? 1 : 0);
		this.mObjectSprite = PackedSprite.Instantiate(PackedSprite.LoadFromResource(this.mStatus.mPrefabAdress), Vector3.zero, Quaternion.identity);
		this.mObjectSprite.CalcCamera = CalcCamera.GetCamera;
		this.mObjectSprite.Hide(true);
		this.mObjectSprite.PlayAnim(this.mStatus.AnimNum);
		// Positions the sprite before the fall sound so that, for an object that starts visible,
		// the 3D sound uses this object's location.
		this.Func_Draw();
		SoundManager.PlaySE3D(SoundManager.eSELabel.SE_joshua_obj_fall, this.mGlobalPosition);
		this.mObjectSprite.Hide(false);
		this.mStateFunc.SetState("Main1");
	}

	private void State_Main1_Init()
	{
		this.mSpeed = 0f;
		this.mAccel = 21f;
	}

	private void State_Main1()
	{
		this.mStateFunc.SetState("Main2");
	}

	/// <summary>
	/// A bounce in the hidden phase makes no sound; otherwise the sound grows with the object
	/// class: small for A and B, medium for C to E, large for F.
	/// </summary>
	private void PlaySE()
	{
		if (this.mNowEngine == 1)
		{
			return;
		}
		switch (this.mStatus.AnimType)
		{
		case SPEffObjFaller.FallObjectStatus.eAnimType.A00:
		case SPEffObjFaller.FallObjectStatus.eAnimType.A01:
		case SPEffObjFaller.FallObjectStatus.eAnimType.A02:
		case SPEffObjFaller.FallObjectStatus.eAnimType.B00:
			SoundManager.PlaySE3D(SoundManager.eSELabel.SE_obj_S01, this.mGlobalPosition);
			break;
		case SPEffObjFaller.FallObjectStatus.eAnimType.C00:
		case SPEffObjFaller.FallObjectStatus.eAnimType.D00:
		case SPEffObjFaller.FallObjectStatus.eAnimType.E00:
			SoundManager.PlaySE3D(SoundManager.eSELabel.SE_obj_M01, this.mGlobalPosition);
			break;
		case SPEffObjFaller.FallObjectStatus.eAnimType.F00:
		case SPEffObjFaller.FallObjectStatus.eAnimType.F01:
			SoundManager.PlaySE3D(SoundManager.eSELabel.SE_obj_L01, this.mGlobalPosition);
			break;
		}
	}

	private void State_Main2_Init()
	{
		this.mSpeed = 360f;
		this.mInclimentTime = 0f;
		this.mAccel = 324f;
	}

	private void State_Main2()
	{
		this.mDSPosition.y = this.mDSPosition.y + this.mSpeed * Time.deltaTime;
		if (this.mIsBound)
		{
			// After a bounce the object starts at -180 (upward) and gains 522 units/s each second,
			// faster than the 324 used before bouncing.
			this.mSpeed += 174f * Time.deltaTime * 3f;
		}
		else
		{
			this.mSpeed += this.mAccel * Time.deltaTime;
		}
		switch (this.mBoundEngine)
		{
		// Engine A bounces on the visible floor: y above 356, or 396 for the larger F objects,
		// which after the 256 shift is 100 or 140 of 192.
		case 0:
			if (this.mNowEngine == 0 && !this.mIsBound)
			{
				float num;
				if (this.mStatus.AnimType == SPEffObjFaller.FallObjectStatus.eAnimType.F00 || this.mStatus.AnimType == SPEffObjFaller.FallObjectStatus.eAnimType.F01)
				{
					num = 396f;
				}
				else
				{
					num = 356f;
				}
				if (this.mDSPosition.y > num)
				{
					this.mSpeed = -180f;
					this.mIsBound = true;
					this.PlaySE();
					this.mBlinkHideTime = 0f;
					this.mBlinkCountTime = 0.083333336f;
				}
			}
			break;
		case 1:
			// Engine B bounces while still hidden, at y 100; engine C has no case here and falls
			// until y passes 480.
			if (this.mNowEngine == 1 && !this.mIsBound && this.mDSPosition.y > 100f)
			{
				this.mSpeed = -180f;
				this.mIsBound = true;
				this.PlaySE();
				this.mBlinkHideTime = 0f;
				this.mBlinkCountTime = 0.083333336f;
			}
			break;
		}
		this.S_ReEntryANm();
		if (this.mIsBound)
		{
			// Each 0.0833 s period the hidden share grows by 0.0117 s, because Func_Draw hides
			// while the countdown is below mBlinkHideTime; after eight periods (about 0.67 s) the
			// total reaches 0.0833 and the object ends.
			this.mBlinkCountTime -= Time.deltaTime;
			if (this.mBlinkCountTime < 0f)
			{
				this.mBlinkCountTime = 0.083333336f;
				this.mBlinkHideTime += 0.011666667f;
			}
			if (this.mBlinkHideTime >= 0.083333336f)
			{
				this.mStateFunc.SetState("End");
			}
		}
		if (this.mStatus.AnimType == SPEffObjFaller.FallObjectStatus.eAnimType.F00 || this.mStatus.AnimType == SPEffObjFaller.FallObjectStatus.eAnimType.F01)
		{
			if (this.mInclimentTime > 5f)
			{
				// Random.Range(0, 2) returns 0 or 1, so each splash is magenta poison or plain
				// poison with even odds.
				this.mSplash.SimpleSplashEntry(this.mScreenPosition, 30f, 4, (UnityEngine.Random.Range(0, 2) != 1) ? SPEffectOneSplash.eEffType.POISON_MAGENTA : SPEffectOneSplash.eEffType.POISON);
				this.mInclimentTime = 0f;
			}
		}
		// y 480 is 224 after the shift, below the 192-high layout, so an object that never bounced
		// ends once it has left the screen.
		if (this.mDSPosition.y > 480f)
		{
			this.mStateFunc.SetState("End");
		}
		this.mInclimentTime += Time.deltaTime;
	}

	private void S_ReEntryANm()
	{
		// Switches a hidden object to the visible phase once y reaches 224, which the 256 shift
		// puts 32 units above the top edge.
		if (this.mDSPosition.y < 224f)
		{
			return;
		}
		if (this.mNowEngine == 0)
		{
			return;
		}
		this.mNowEngine = 0;
	}

	private void State_End_Init()
	{
		this.Destory();
	}

	private void State_End()
	{
	}

	/// <summary>
	/// Clearing the sprite reference means a later call, such as the faller's own call after IsEnd,
	/// only sets IsEnd again.
	/// </summary>
	public void Destory()
	{
		if (this.mObjectSprite != null)
		{
			this.mObjectSprite.Delete();
			UnityEngine.Object.Destroy(this.mObjectSprite.gameObject);
			this.mObjectSprite = null;
		}
		this.IsEnd = true;
	}

	public void update()
	{
		this.mStateFunc.Update();
		this.Func_Draw();
		// The sprite is null after Destory; Hide is called only when the wanted state differs from
		// the sprite's current one.
		if (this.mObjectSprite != null && this.isHide != this.mObjectSprite.IsHidden())
		{
			this.mObjectSprite.Hide(this.isHide);
		}
	}

	private void Func_Draw()
	{
		if (!this.IsEnd)
		{
			if (this.mNowEngine != 0)
			{
				this.isHide = true;
				return;
			}
			if (this.mBlinkCountTime < this.mBlinkHideTime)
			{
				this.isHide = true;
				return;
			}
			this.isHide = false;
			float num = this.mDSPosition.x;
			float num2 = this.mDSPosition.y;
			if (this.mNowEngine == 0)
			{
				num2 -= 256f;
			}
			// Scales layout units to the camera rect, 256 across and 192 down; with a 1024-wide
			// rect, for example, x 60 maps to 240 units right of xMin.
			float num3 = num * this.rect.width / 256f;
			float num4 = num2 * this.rect.height / 192f;
			this.mScreenPosition = new Vector2(this.rect.xMin + num3, this.rect.yMin + num4);
			this.mGlobalPosition = CalcCamera.ScreenToGlobal(this.mScreenPosition, 40f);
			this.mObjectSprite.gameObject.transform.position = this.mGlobalPosition;
		}
	}
}
