/*
 * A battle card on SpecialBattleCard that shows a numbered face and a shadow, spins while it can
 * be picked, and plays a hit or fail reveal, all run by two nested StateFuncs machines. The
 * constructor loads the main and effect prefabs, picks the face animation from the card number and
 * registers the select states; the rotation machine starts in "Rotation". Callers run
 * selectStateSetUp, then selectStateUpdate each frame. orderEffHit or orderEffFail goes to "Open",
 * which waits for the turn and then plays EffHit (ending in Clear) or EffFail (back to
 * Selectable).
 */
using UnityEngine;

public class JoshuaCard : SpecialBattleCard
{
	public enum eSelectUpdateType
	{
		SELECTABLE,
		CLEAR,
		EFF_HIT,
		EFF_FAIL,
		UNCONNECTED
	}

	private const float cShadowCardDiffX = 13f;

	private const float cShadowCardDiffY = 20f;

	private const float cShadowOffsetDiffZ = 1f;

	private const float cShadowMag = 1f;

	private const string cMainCardPrefabAdrress = "Prefabs/PartnerBattle/Yosh1Card";

	private const string cEffectCardPrefabAdrress = "Prefabs/PartnerBattle/Yosh1Effect";

	private const float cCardWidth = 90f;

	private const float cCardHeight = 138f;

	private const float cForcedOpenHitAddRot = 45f;

	private const float cForcedOpenFailAddRot = 20f;

	private const float cSuccessDirectionTime = 0.53333336f;

	/// <summary>
	/// Length of the fail effect in seconds before the card returns to Selectable; being static and
	/// writable, a change applies to every card.
	/// </summary>
	public static float cFailDirectionTime = 0.4f;

	private const float cSelectableWaitTime = 0.3f;

	/// <summary>
	/// Shared by all cards and added to each card number before the face animation is chosen, so
	/// changing it relabels every card at its next settingNumbringAnimation call.
	/// </summary>
	public static int pivotPoint = 0;

	private int mCardNumber;

	private bool isInverse;

	private float mTime;

	/// <summary>
	/// Stays UNCONNECTED until orderEffHit or orderEffFail; only the end of the effect states moves
	/// it on to CLEAR or SELECTABLE.
	/// </summary>
	private eSelectUpdateType selectUpdateType = eSelectUpdateType.UNCONNECTED;

	private StateFuncs mSelectUpdateFuncs;

	private StateFuncs mRotateFuncs;

	private float mSelectWaitCountTime;

	/// <summary>
	/// Tint the card fades toward across the hit effect; alpha stays 1.
	/// </summary>
	private Color mEffColor = new Color(1f, 0.8f, 0.3f, 1f);

	private Color hitCol;

	public eSelectUpdateType SelectUpdateType => selectUpdateType;

	public bool IsCorrected { get; set; }

	public bool IsInverse => isInverse;

	public int CardNumber => mCardNumber;

	public JoshuaCard(bool isBack, int inCardNumber, Vector2 inWaitePosition, float inAddTurn)
		: base("Prefabs/PartnerBattle/Yosh1Card", "Prefabs/PartnerBattle/Yosh1Effect", isBack, inWaitePosition, inAddTurn, 90f, 138f)
	{
		mCardNumber = inCardNumber;
		// mCardNumber has to be set first because the numbering animation reads it; isInverse is
		// still false at this point.
		settingNumbringAnimation(mMainCard);
		setShadowCard(13f, 20f, 12f, new Color(0f, 0f, 0f, 0.7f), 1f);
		if (mShadowCard != null)
		{
			mShadowCard.PlayAnim(0);
		}
		mSelectUpdateFuncs = new StateFuncs();
		// These state names are the strings SetState is called with later, so a rename must change
		// both places.
		mSelectUpdateFuncs.Add(new StateFuncs.StateFuncBase("Selectable", SelectState_Slect, SelectState_Slect_Init));
		mSelectUpdateFuncs.Add(new StateFuncs.StateFuncBase("Clear", SelectState_CLEAR, SelectState_CLEAR_Init));
		mSelectUpdateFuncs.Add(new StateFuncs.StateFuncBase("EffHit", SelectState_EffHit, SelectState_EffHit_Init));
		mSelectUpdateFuncs.Add(new StateFuncs.StateFuncBase("EffFail", SelectState_EffFail, SelectState_EffFail_Init));
		mSelectUpdateFuncs.Add(new StateFuncs.StateFuncBase("Open", SelectState_Open, SelectState_Open_Init));
		DefineRotFuncs();
	}

	private void DefineRotFuncs()
	{
		mRotateFuncs = new StateFuncs();
		mRotateFuncs.Add(new StateFuncs.StateFuncBase("Rotation", RotState_Rotation, RotState_Rotation_Init));
		mRotateFuncs.Add(new StateFuncs.StateFuncBase("Wait", RotState_Wait, RotState_Wait_Init));
		// Rotation is the starting state, so a face-up card spins, pauses in Wait, then spins
		// again.
		mRotateFuncs.SetState("Rotation");
	}

	private void RotState_Rotation_Init()
	{
	}

	private void RotState_Rotation()
	{
		// Moves to Wait only once rotUpdate returns true and the card is face up; a back-facing
		// card stays in Rotation.
		if (rotUpdate() && !IsBack)
		{
			mRotateFuncs.SetState("Wait");
		}
	}

	private void RotState_Wait_Init()
	{
		mSelectWaitCountTime = 0f;
	}

	private void RotState_Wait()
	{
		mSelectWaitCountTime += Time.deltaTime;
		// After more than 0.3 seconds of pause the card goes back to Rotation, restarting the
		// cycle.
		if (cSelectableWaitTime < mSelectWaitCountTime)
		{
			mRotateFuncs.SetState("Rotation");
		}
	}

	public void Display()
	{
		mMainCard.Hide(false);
		if (mShadowCard != null)
		{
			mShadowCard.Hide(false);
		}
	}

	private void settingNumbringAnimation(PackedSprite cardSprite)
	{
		// A back-facing card always shows animation 0 in white; a face-up one uses orderSetColor
		// when isSetColor is set.
		if (base.isBack)
		{
			mMainCard.SetColor(new Color(1f, 1f, 1f, 1f));
			mMainCard.PlayAnim(0);
		}
		else
		{
			if (base.isSetColor)
			{
				mMainCard.SetColor(base.orderSetColor);
			}
			else
			{
				mMainCard.SetColor(new Color(1f, 1f, 1f, 1f));
			}
			mMainCard.PlayAnim(getNumberingAnimation());
		}
	}

	public void setNumbering(int inNumber, bool isInverse)
	{
		mCardNumber = inNumber;
		this.isInverse = isInverse;
		settingNumbringAnimation(mMainCard);
	}

	/// <summary>
	/// Maps card number plus pivotPoint to a frame. A sum of 1 gives 1; 2 to 7 give 2*(n-1), plus 1
	/// when inverse; 8 gives 14. Example: card 3 with pivot 0 gives 4, or 5 when inverse. Any other
	/// sum gives 0, the same frame the back shows.
	/// </summary>
	private int getNumberingAnimation()
	{
		int num = 0;
		switch (mCardNumber + pivotPoint)
		{
		case 1:
			if (!isInverse)
			{
				num = 1;
			}
			else
			{
				num = 1;
			}
			break;
		case 2:
		case 3:
		case 4:
		case 5:
		case 6:
		case 7:
			if (!isInverse)
			{
				num = 2 * (mCardNumber + pivotPoint - 1);
			}
			else
			{
				num = 2 * (mCardNumber + pivotPoint - 1) + 1;
			}
			break;
		case 8:
			if (!isInverse)
			{
				num = 14;
			}
			else
			{
				num = 14;
			}
			break;
		}
		return num;
	}

	public void selectStateSetUp()
	{
		mSelectUpdateFuncs.SetState("Selectable");
	}

	/// <summary>
	/// The Open state runs the turn first; SelectState_Open reads selectUpdateType on later updates
	/// to pick EffHit.
	/// </summary>
	public void orderEffHit()
	{
		mSelectUpdateFuncs.SetState("Open");
		selectUpdateType = eSelectUpdateType.EFF_HIT;
	}

	public void orderEffFail()
	{
		mSelectUpdateFuncs.SetState("Open");
		selectUpdateType = eSelectUpdateType.EFF_FAIL;
	}

	public void setPerfectEffect()
	{
		mTime = 0f;
		playHitAnimation();
		ForceMrot = 2f;
		setupTurn(45f, true);
	}

	public bool updatePerfectEffect()
	{
		bool result = false;
		mTime += Time.deltaTime;
		// Finishes only when the turn has stopped and at least 0.4333 seconds have passed; the
		// effect is hidden then, and the method keeps returning true on later calls.
		if (!turnUpdate() && mTime >= 0.43333336f)
		{
			EffHide();
			result = true;
		}
		return result;
	}

	/// <summary>
	/// floatingUpdate runs every frame whatever the select state, before the state logic.
	/// </summary>
	public void selectStateUpdate()
	{
		floatingUpdate();
		mSelectUpdateFuncs.Update();
	}

	private void SelectState_Slect_Init()
	{
		setupRotUpdate();
	}

	private void SelectState_Slect()
	{
		mRotateFuncs.Update();
	}

	private void SelectState_CLEAR_Init()
	{
	}

	private void SelectState_CLEAR()
	{
	}

	private void SelectState_Open_Init()
	{
		setupTurn(45f, true);
	}

	private void SelectState_Open()
	{
		// While turnUpdate returns true the turn is still running; after it, any type other than
		// EFF_HIT or EFF_FAIL leaves the card in Open, checked again each frame.
		if (turnUpdate())
		{
			return;
		}
		switch (selectUpdateType)
		{
		case eSelectUpdateType.EFF_HIT:
			mSelectUpdateFuncs.SetState("EffHit");
			break;
		case eSelectUpdateType.EFF_FAIL:
			mSelectUpdateFuncs.SetState("EffFail");
			break;
		}
	}

	private void SelectState_EffHit_Init()
	{
		mTime = 0f;
		playHitAnimation();
	}

	private void SelectState_EffHit()
	{
		mTime += Time.deltaTime;
		if (mTime >= 0.53333336f)
		{
			mTime = 0f;
			EffHide();
			mSelectUpdateFuncs.SetState("Clear");
			selectUpdateType = eSelectUpdateType.CLEAR;
		}
		else
		{
			// Linear fade from white to mEffColor: at half of 0.5333 seconds num is 0.5, giving r
			// 1, g 0.9, b 0.65.
			float num = mTime / 0.53333336f;
			setSetColor(new Color(1f - (1f - mEffColor.r) * num, 1f - (1f - mEffColor.g) * num, 1f - (1f - mEffColor.b) * num, 1f));
		}
	}

	private void SelectState_EffFail_Init()
	{
		mTime = 0f;
		playFailAnimation();
	}

	private void SelectState_EffFail()
	{
		mTime += Time.deltaTime;
		if (mTime >= cFailDirectionTime)
		{
			mTime = 0f;
			EffHide();
			// Going back to Selectable re-runs its Init, so the rotation is set up again and the
			// card can be picked once more.
			mSelectUpdateFuncs.SetState("Selectable");
			selectUpdateType = eSelectUpdateType.SELECTABLE;
		}
	}

	public void DestroyCard()
	{
		// Each sprite is deleted, destroyed and nulled, so a second call does nothing.
		if (mMainCard != null)
		{
			mMainCard.Delete();
			Object.Destroy(mMainCard.gameObject);
			mMainCard = null;
		}
		if (mEffectCard != null)
		{
			mEffectCard.Delete();
			Object.Destroy(mEffectCard.gameObject);
			mEffectCard = null;
		}
		if (mShadowCard != null)
		{
			mShadowCard.Delete();
			Object.Destroy(mShadowCard.gameObject);
			mShadowCard = null;
		}
	}

	/// <summary>
	/// Reapplies the face animation and colour whenever the base card changes state, for example
	/// when it flips between back and front.
	/// </summary>
	protected override void changeCardState()
	{
		settingNumbringAnimation(mMainCard);
	}
}
