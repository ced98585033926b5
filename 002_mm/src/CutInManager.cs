using UnityEngine;

/// <summary>
/// Runs the cut-in of a special attack: the scrolling background with Neku and the partner sliding
/// in from the sides. updateCutIn is true while the cut-in plays; after it, the characters step
/// aside for the card game when there is one.
/// </summary>
public class CutInManager
{
	private const float cCutInTime = 1.5f;

	public bool hasCardGame = true;

	private CutIn mCutIn = null;
	private bool mIsCutInEnd = false;
	private bool mIsGameSetUp = false;

	public void setup(int inPartnerLv, SpecialBattleManager.ePartnerType inPartnerType, bool inIsLastBattle)
	{
		mCutIn = new PartnerCutIn(inPartnerType, inPartnerLv, true);
		mCutIn.setup();
	}

	// The reaper's attack: only the enemy comes in.
	public void CutInSiniEntrySetUp()
	{
		mCutIn = new PartnerCutIn(SpecialBattleManager.ePartnerType.YASHIRO, 1, false);
		mCutIn.setup();
	}

	public bool updateCutIn()
	{
		if (mCutIn == null)
		{
			return false;
		}
		if (!mIsCutInEnd)
		{
			if (mCutIn.updateCutIn())
			{
				return true;
			}
			mIsCutInEnd = true;
			return false;
		}
		if (hasCardGame)
		{
			if (!mIsGameSetUp)
			{
				mIsGameSetUp = true;
				if (mCutIn.NekuSprite != null)
				{
					mCutIn.NekuSprite.GameUpdateSetUp();
				}
				mCutIn.PartnerSprite.GameUpdateSetUp();
			}
			if (mCutIn.NekuSprite != null)
			{
				mCutIn.NekuSprite.GameUpdate();
			}
			mCutIn.PartnerSprite.GameUpdate();
		}
		mCutIn.BGSprite.update();
		return false;
	}

	public void DestroyProc()
	{
		if (mCutIn != null)
		{
			mCutIn.Destroy();
			mCutIn = null;
		}
	}

	private class PartnerCutIn : CutIn
	{
		private bool mHasNeku;

		public PartnerCutIn(SpecialBattleManager.ePartnerType inPartnerType, int inPartnerLv, bool inHasNeku)
			: base(inPartnerType, inPartnerLv)
		{
			mHasNeku = inHasNeku;
		}

		public override void setup()
		{
			mEndTime = cCutInTime;
			BGSprite = new CutInBackGround(mPartnerType, mPartnerLv);
			NekuSprite = mHasNeku ? new SlideChara(mPartnerType, mPartnerLv, false) : null;
			PartnerSprite = new SlideChara(mPartnerType, mPartnerLv, true);
		}

		public override bool updateCutIn()
		{
			mTime += Time.deltaTime;
			BGSprite.update();
			if (NekuSprite != null)
			{
				NekuSprite.mainUpdate();
			}
			PartnerSprite.mainUpdate();
			return mTime < mEndTime;
		}

		public override void Destroy()
		{
			if (NekuSprite != null)
			{
				NekuSprite.Destroy();
				NekuSprite = null;
			}
			if (PartnerSprite != null)
			{
				PartnerSprite.Destroy();
				PartnerSprite = null;
			}
			if (BGSprite != null)
			{
				BGSprite.Destroy();
				BGSprite = null;
			}
		}
	}

	// Neku comes in from the left to a third of the screen, the partner from the right to two thirds.
	private class SlideChara : CutInChara
	{
		private const float cShadowOffset = 8.0f;
		private float mPosX;
		private float mTargetX;

		public SlideChara(SpecialBattleManager.ePartnerType inPartnerType, int inPartnerLv, bool inIsPartner)
			: base(inPartnerType, inPartnerLv, inIsPartner)
		{
			mPosX = mIsPartner ? mBattleRect.xMax + 200.0f : mBattleRect.xMin - 200.0f;
			mTargetX = mBattleRect.xMin + mBattleRect.width * (mIsPartner ? 2.0f : 1.0f) / 3.0f;
			CharaSprite.Hide(false);
			if (ShadowSprite != null)
			{
				ShadowSprite.Hide(false);
			}
			Place();
		}

		// True while still sliding in.
		public override bool Update()
		{
			mPosX += (mTargetX - mPosX) / 5.0f;
			Place();
			return Mathf.Abs(mTargetX - mPosX) >= 1.0f;
		}

		public override void GameUpdateSetUp()
		{
			CharaSprite.Hide(true);
			if (ShadowSprite != null)
			{
				ShadowSprite.Hide(true);
			}
		}

		public override bool GameUpdate()
		{
			return false;
		}

		private void Place()
		{
			float zChara = mIsPartner ? mZOffsetPartner : mZOffsetNeku;
			float zShadow = mIsPartner ? mZOffsetPartnerShadow : mZOffsetNekuShadow;
			Vector2 pos = new Vector2(mPosX, mBattleRect.center.y);
			CharaSprite.transform.position = CalcCamera.ScreenToGlobal(pos, zChara);
			if (ShadowSprite != null)
			{
				ShadowSprite.transform.position = CalcCamera.ScreenToGlobal(pos + new Vector2(cShadowOffset, cShadowOffset), zShadow);
			}
		}
	}
}
