/*
 * Shows the battle combo count as a hit label plus up to four digit sprites, run by a named state
 * machine. EntryPopCombo raises the shared BattleManager.ComboCounter, records the maximum and
 * posts a Disp request. Each UpdateTask applies that request, steps the current state, then
 * positions and colours the current digits. The Now sprites animate in with a slide or a pop,
 * while the Pre sprites hold the last settled count at the resting spot. The states go from
 * FrameIn or Popup to Stay, and on timeout to Down, which resets the shared counter.
 */
using UnityEngine;

public class ComboInfo : TaskBase
{
	/// <summary>
	/// Creates every sprite up front from the "Touch" prefab, hidden and inactive, so later states
	/// only toggle show/active and switch animation frames.
	/// </summary>
	public ComboInfo():base("ComboInfoTask")
	{
		BattleManagerObject = BattleManager.GetBattleManager;
		SpritePrefab pref = BattleManager.GetBattleManager.BattlePrefab;
		SpritePrefab.PrefabInfo comboPref = pref.FindSpritePrefab("Touch");
		UICameraObject = UICamera.GetUICamera();
		Camera cam = UICameraObject.GetComponent("Camera") as Camera;
		
		PreHitSprite = new AnimSprite(comboPref.CreateSprite(Vector3.zero));
		if(Global.LanguageType == Global.eLanguageType.JAPANESE)
		{
			PreHitSprite.PlayAnimation((int)eAnimID.Hit);
		}
		else
		{
			PreHitSprite.PlayAnimation((int)eAnimID.HitEN);
		}
		PreHitSprite.Sprite.SetCamera(cam);
		PreHitSprite.Sprite.gameObject.layer = LayerMask.NameToLayer("UI");
		PreHitSprite.Hide(true);
		// Pre sprites get a priority offset from the Now sprites, which share the base value, so
		// the two overlapping sets keep a fixed draw order.
		PreHitSprite.Priority = BattleCommon.cShakeUI_Priority + 0.0001f;
		PreHitSprite.SetActive(false);
		
		NowHitSprite = new AnimSprite(comboPref.CreateSprite(Vector3.zero));
		if(Global.LanguageType == Global.eLanguageType.JAPANESE)
		{
			NowHitSprite.PlayAnimation((int)eAnimID.Hit);
		}
		else
		{
			NowHitSprite.PlayAnimation((int)eAnimID.HitEN);
		}
		NowHitSprite.Sprite.SetCamera(cam);
		NowHitSprite.Sprite.gameObject.layer = LayerMask.NameToLayer("UI");
		NowHitSprite.Hide(true);
		NowHitSprite.Priority = BattleCommon.cShakeUI_Priority;
		NowHitSprite.SetActive(false);
		
		PreSpriteList = new AnimSprite[cMaxFigure];
		PreNumberArray = new int[cMaxFigure];
		for(int i=0; i<cMaxFigure; ++i)
		{
			PreSpriteList[i] = new AnimSprite(comboPref.CreateSprite(Vector3.zero));
			PreSpriteList[i].Sprite.SetCamera(cam);
			PreSpriteList[i].Sprite.gameObject.layer = LayerMask.NameToLayer("UI");
			PreSpriteList[i].Hide(true);
			PreSpriteList[i].Priority = BattleCommon.cShakeUI_Priority + 0.0001f;
			PreSpriteList[i].SetActive(false);
			PreNumberArray[i] = 0;
		}
		NowSpriteList = new AnimSprite[cMaxFigure];
		NowNumberArray = new int[cMaxFigure];
		for(int i=0; i<cMaxFigure; ++i)
		{
			NowSpriteList[i] = new AnimSprite(comboPref.CreateSprite(Vector3.zero));
			NowSpriteList[i].Sprite.SetCamera(cam);
			NowSpriteList[i].Sprite.gameObject.layer = LayerMask.NameToLayer("UI");
			NowSpriteList[i].Hide(true);
			NowSpriteList[i].Priority = BattleCommon.cShakeUI_Priority;
			NowSpriteList[i].SetActive(false);
			NowNumberArray[i] = 0;
		}
		
		NowDrawFlag = 0;
		PreDrawFlag = 0;
		
		// Each entry pairs the name used by SetState with a per-update function and an optional
		// init function, null where a state needs none.
		State.Add(new StateFuncs.StateFuncBase("Wait",Func_Wait, null));
		State.Add(new StateFuncs.StateFuncBase("FrameInFirst",Func_FrameInFirst,Func_FrameInFirstInit));
		State.Add(new StateFuncs.StateFuncBase("FrameInSecond",Func_FrameInSecond,null));
		State.Add(new StateFuncs.StateFuncBase("PopupFirst",Func_PopupFirst,Func_PopupFirstInit));
		State.Add(new StateFuncs.StateFuncBase("PopupSecond",Func_PopupSecond,null));
		State.Add(new StateFuncs.StateFuncBase("Stay", Func_Stay, Func_StayInit));
		State.Add(new StateFuncs.StateFuncBase("Down",Func_Down,Func_DownInit));
	}
	
	/// <summary>
	/// Deletes every sprite and nulls the references, so the update and draw paths must no longer
	/// run once this is called.
	/// </summary>
	public void ReleaseTexture()
	{
		PreHitSprite.DeleteSprite();
		PreHitSprite = null;
		NowHitSprite.DeleteSprite();
		NowHitSprite = null;
		for(int i=0; i<cMaxFigure; ++i)
		{
			PreSpriteList[i].DeleteSprite();
		}
		PreSpriteList = null;
		for(int i=0; i<cMaxFigure; ++i)
		{
			NowSpriteList[i].DeleteSprite();
		}
		NowSpriteList = null;
	}
	
	/// <summary>
	/// Latched by SetRequest and consumed at most once per update by RequestProcess; a later
	/// request in the same update overwrites an earlier one.
	/// </summary>
	public enum eRequiest
	{
		None,
		Disp,
		Stop,
	};
	private eRequiest Request{ get; set; }
	/// <summary>
	/// Hold time carried by the latest Disp request; ComboAddFrame is this plus any HIT_BOOST
	/// bonus, and Wait and Stay add it to cStayAddFrame as their timeout.
	/// </summary>
	private float RequestComboFrame{ get; set; }
	private float ComboAddFrame{ get; set; }
	private float ComboFrame{ get; set; }
	
	/// <summary>
	/// True while the widget is on screen; SetCombo and SetPreCombo show digits only when it is
	/// set, and UpdateDraw skips drawing when it is clear.
	/// </summary>
	private bool IsDisp{ get; set; }
	private bool IsBlink{ get; set; }
	private int BlinkCounter{ get; set; }
	private int ComboCount{ get; set; }
	private int PreComboCount{ get; set; }

	private BattleManager BattleManagerObject{ get; set; }
	private UICamera UICameraObject{ get; set; }
	private AnimSprite PreHitSprite{ get; set; }
	private AnimSprite NowHitSprite{ get; set; }
	private AnimSprite[] PreSpriteList { get; set; }
	private AnimSprite[] NowSpriteList { get; set; }

	/// <summary>
	/// Bit 0 marks the hit label as shown and bit i+1 marks digit i, e.g. a Now count of 25 gives
	/// 1|2|4 = 7; SetSpecial uses these bits to re-show only what was showing.
	/// </summary>
	private int PreDrawFlag{ get; set; }
	private int NowDrawFlag{ get; set; }

	/// <summary>
	/// Digits are stored least significant first: index 0 is the ones place and index 3 the
	/// thousands.
	/// </summary>
	private int[] NowNumberArray{ get; set; }
	private int[] PreNumberArray{ get; set; }

	private int NowFigure{ get; set; }
	private int PreFigure{ get; set; }
	
	private float MoveOffsetX{ get; set; }
	private float MoveOffsetY{ get; set; }
	
	private const int cMaxFigure = 4;
	private const int cMaxCombo = 9999;
	
	private const float cStayAddFrame = 0.15f + 0.18f + 0.05333333f;
	private const float cFrameInFrame1 = 0.13333334f;
	private const float cFrameInFrame2 = 0.033333335f;
	private const float cPopupFrame1 = 0.16666667f;
	private const float cPopupFrame2 = 0.033333335f;
	private const float cDownFrame = 0.083333336f;
	private const float cFrameInStartXOffset = -150f + 30f;
	private const float cFrameInEnd1XOffset = 0f;
	private const float cFrameInEnd2XOffset = 82f + 30f;
	private const float cPopupXOffset = 76f + 30f;
	private const float cPopupStartYOffset = -16f;
	private const float cPopupEnd1YOffset = -88f;
	private const float cPopupEnd2YOffset = -112f;

	private const float cNumberOffset = 18f;
	private const float cNumberWidth = 24f;
	private const float cNumberHeight = 90f;

	private const float cBasePositionX = 0f;
	private const float cBasePositionY = 0f;

	/// <summary>
	/// Digits are played as a base ID plus the digit value, so 0 to 9 occupy consecutive IDs after
	/// NumberWhite and after NumberYellow.
	/// </summary>
	private enum eAnimID
	{
		NumberWhite = 0,
		NumberYellow = 84,
		Hit = 118,
		HitEN = 200
	};

	/// <summary>
	/// While hidden, only a counter above 1 starts the frame-in; a single hit goes to Wait instead.
	/// While in Stay, a count that has fallen back to 1 clears the Pre digits and replays the
	/// frame-in, and any other count pops up. In other states only ComboAddFrame is refreshed.
	/// </summary>
	private void RequestProcess()
	{
		if(Request == eRequiest.None) return;
		switch(Request)
		{
		case eRequiest.Stop:
			HideCombo();
			break;
		case eRequiest.Disp:
			ComboAddFrame = RequestComboFrame;
			if(BattleAbility.GetBattleAbility.IsEnableAbility(AbilityParam.eExecuteType.HIT_BOOST))
			{
				// The ability parameter is divided by 60 and added to the hold, e.g. a value of 30
				// adds 0.5.
				ComboAddFrame += BattleAbility.GetBattleAbility.GetAbilityParam(AbilityParam.eExecuteType.HIT_BOOST) / 60f;
			}
			if(IsDisp == false)
			{
				if(BattleManagerObject.ComboCounter > 1)
				{
					SetStartCombo();
					State.SetState("FrameInFirst");
				}
				else
				{
					State.SetState("Wait");
				}
			}
			else if(State.GetStateName() == "Stay")
			{
				ComboCount = BattleManagerObject.ComboCounter;
				ComboFrame = 0;
				if(ComboCount == 1)
				{
					SetPreCombo(0);
					State.SetState("FrameInFirst");
				}
				else
				{
					State.SetState("PopupFirst");
				}
			}
			break;
		}
		Request = eRequiest.None;
	}
	

	/// <summary>
	/// Single-hit case: if no second hit arrives within the hold time, the shared counter is reset
	/// and the state machine stops; a second hit in time makes the counter 2 and starts the
	/// frame-in.
	/// </summary>
	private void Func_Wait()
	{
		if(State.Timer > ComboAddFrame + cStayAddFrame)
		{
			BattleManagerObject.ComboCounter = 0;
			State.SetState(null);
		}
	}

	private void Func_FrameInFirstInit()
	{
		// Digits blink while sliding in; Func_Stay turns blinking off later.
		IsBlink = true;
		BlinkCounter = 0;
		SetCombo(ComboCount);
	}

	private void Func_FrameInFirst()
	{
		// Moves X between cFrameInStartXOffset (-120) and cFrameInEnd1XOffset (0) as
		// Timer/cFrameInFrame1 grows.
		MoveOffsetX = Utility.Smooth(cBasePositionX + cFrameInEnd1XOffset, 
			cBasePositionX + cFrameInStartXOffset, 
			State.Timer / cFrameInFrame1);
		if(State.Timer >= cFrameInFrame1)
		{
			State.SetState("FrameInSecond");
		}
	}

	private void Func_FrameInSecond()
	{
		MoveOffsetX = Utility.Smooth(cBasePositionX + cFrameInEnd2XOffset, 
			cBasePositionX + cFrameInEnd1XOffset, 
			State.Timer / cFrameInFrame2);
		if(State.Timer >= cFrameInFrame1)
		{
			State.SetState("Stay");
		}
	}

	/// <summary>
	/// The Now hit label is hidden so only the new digits pop up; X stays fixed at cPopupXOffset
	/// while Y is animated.
	/// </summary>
	private void Func_PopupFirstInit()
	{
		IsBlink = true;
		SetCombo(ComboCount);
		NowHitSprite.Hide(true);
		NowHitSprite.SetActive(false);
		MoveOffsetX = cPopupXOffset;
		MoveOffsetY = cPopupStartYOffset;
	}

	private void Func_PopupFirst()
	{
		MoveOffsetY = Utility.Smooth(cPopupEnd1YOffset, cPopupStartYOffset, State.Timer / cPopupFrame1);
		if(State.Timer >= cPopupFrame1)
		{
			State.SetState("PopupSecond");
		}
	}

	private void Func_PopupSecond()
	{
		MoveOffsetY = Utility.Smooth(cPopupEnd2YOffset, cPopupEnd1YOffset, State.Timer / cPopupFrame2);
		if(State.Timer >= cPopupFrame2)
		{
			State.SetState("Stay");
		}
	}

	/// <summary>
	/// Snaps X to the resting offset and copies the count into the Pre set, so the settled number
	/// remains when the Now sprites animate a new one.
	/// </summary>
	private void Func_StayInit()
	{
		MoveOffsetX = cFrameInEnd2XOffset;
		PreComboCount = ComboCount;
		SetPreCombo(PreComboCount);
	}

	/// <summary>
	/// Blinks for the first 0.25 of Timer. A shared counter above the displayed count restarts the
	/// popup with the new value.
	/// </summary>
	private void Func_Stay()
	{
		if(State.Timer < 0.25f)
		{
			IsBlink = true;
		}
		else
		{
			IsBlink = false;
			BlinkCounter = 0;
		}
		if(State.Timer >= ComboAddFrame + cStayAddFrame)
		{
			State.SetState("Down");
		}
		if(BattleManagerObject.ComboCounter > ComboCount)
		{
			ComboCount = BattleManagerObject.ComboCounter;
			State.SetState("PopupFirst");
		}
	}

	/// <summary>
	/// Resetting the counter here means hits landing during Down count from 1 again; Func_Down
	/// checks that fresh count when the slide ends.
	/// </summary>
	private void Func_DownInit()
	{
		PopTechnicalExpTask.EntryTechnicalExp();
		BattleManagerObject.ComboCounter = 0;
		SetPreCombo(0);
	}

	private void Func_Down()
	{
		// Slides X back from the resting offset (112) to the off-screen start offset (-120) over
		// cDownFrame.
		MoveOffsetX = Utility.Smooth(cBasePositionX + cFrameInStartXOffset, 
			cBasePositionX + cFrameInEnd2XOffset, 
			State.Timer / cDownFrame);
		if(State.Timer >= cDownFrame)
		{
			// Two or more hits during the slide start a fresh frame-in at once; otherwise
			// everything is hidden and the state machine stops.
			if(BattleManagerObject.ComboCounter > 1)
			{
				SetStartCombo();
				State.SetState("FrameInFirst");
			}
			else
			{
				HideCombo();
				State.SetState(null);
			}
		}
	}

	public override void DoInitTask()
	{
		ClearCombo();
	}

	/// <summary>
	/// The request is applied before State.Update so a newly chosen state runs in the same update,
	/// and drawing comes last so it uses this update's offsets.
	/// </summary>
	public override void UpdateTask()
	{
		RequestProcess();
		State.Update();
		UpdateDraw();
	}

	public void SetRequest(eRequiest inRequest, float inDispFrame)
	{
		Request = inRequest;
		RequestComboFrame = inDispFrame;
	}

	/// <summary>
	/// The counter grows on every call, even when several calls in one update collapse into a
	/// single pending request; e.g. two calls make it 2 higher but post one Disp.
	/// </summary>
	public static void EntryPopCombo(float DispFrame)
	{
		BattleManager BatMan = BattleManager.GetBattleManager;
		ComboInfo info = BatMan.ComboInfoTask;
		info.SetRequest(eRequiest.Disp, DispFrame);
		++BatMan.ComboCounter;
		if(BatMan.Param.MaxCombo < BatMan.ComboCounter)
		{
			BatMan.Param.MaxCombo = BatMan.ComboCounter;
		}
	}

	/// <summary>
	/// Starts off screen on the left at the resting Y and clears the Pre count. IsDisp must be set
	/// before FrameInFirstInit calls SetCombo, or no digits would be shown.
	/// </summary>
	private void SetStartCombo()
	{
		MoveOffsetX = cFrameInStartXOffset;
		MoveOffsetY = cPopupEnd2YOffset;
		ComboCount = BattleManagerObject.ComboCounter;
		PreComboCount = 0;
		IsDisp = true;
	}

	/// <summary>
	/// All four digit sprites get their digit frame, but only the low-order NowFigure digits are
	/// shown; e.g. 25 gives digits [5,2,0,0], a figure count of 2, and sprites 0 and 1 visible.
	/// </summary>
	private void SetCombo(int inComboValue)
	{
		NowFigure = CalcFigure(inComboValue, NowNumberArray);
		NowHitSprite.SetActive(true);
		NowHitSprite.SetShow(true);
		NowDrawFlag = 1;
		for(int i=0; i<cMaxFigure; ++i)
		{
			NowSpriteList[i].SetActive(true);
			NowSpriteList[i].PlayAnimation((int)eAnimID.NumberWhite + NowNumberArray[i], true);
			if(IsDisp == true && i < NowFigure)
			{
				NowSpriteList[i].SetShow(true);
				NowDrawFlag |= 1 << (i+1);
			}
			else
			{
				NowSpriteList[i].SetShow(false);
				NowSpriteList[i].SetActive(false);
			}
		}
	}

	/// <summary>
	/// A value of 0 clears the Pre display and leaves PreNumberArray as it was. Everything is
	/// hidden first, then re-shown. When IsDisp is false, the digit sprites become active but stay
	/// unshown and PreDrawFlag stays 0.
	/// </summary>
	private void SetPreCombo(int inComboValue)
	{
		if(inComboValue == 0)
		{
			PreFigure = 0;
		}
		else
		{
			PreFigure = CalcFigure(inComboValue, PreNumberArray);
		}
		PreHitSprite.SetShow(false);
		PreHitSprite.SetActive(false);
		for(int i=0; i<cMaxFigure; ++i)
		{
			PreSpriteList[i].SetShow(false);
			PreSpriteList[i].SetActive(false);
		}
		PreDrawFlag = 0;
		if(PreFigure > 0)
		{
			if(IsDisp == true)
			{
				PreHitSprite.SetActive(true);
				PreHitSprite.SetShow(true);
				PreDrawFlag |= 1;
			}
			for(int i=0; i<PreFigure; ++i)
			{
				PreSpriteList[i].SetActive(true);
				PreSpriteList[i].PlayAnimation((int)eAnimID.NumberWhite + PreNumberArray[i], true);
				if(IsDisp == true)
				{
					PreSpriteList[i].SetShow(true);
					PreDrawFlag |= (1 << (1 + i));
				}
			}
			UpdatePreDraw();
		}
	}

	private void HideCombo()
	{
		PreHitSprite.Hide(true);
		PreHitSprite.SetActive(false);
		NowHitSprite.Hide(true);
		NowHitSprite.SetActive(false);
		for(int i=0; i<cMaxFigure; ++i)
		{
			PreSpriteList[i].Hide(true);
			PreSpriteList[i].SetActive(false);
			NowSpriteList[i].Hide(true);
			NowSpriteList[i].SetActive(false);
		}
		NowDrawFlag = 0;
		PreDrawFlag = 0;
		IsDisp = false;
	}
	
	/// <summary>
	/// Clamps to 9999 and fills the array by dividing by 1000, 100, 10 and 1 in turn. For example
	/// 307 gives [7,0,3,0] and returns 3, and 12345 becomes 9999 and returns 4. An input of 0
	/// returns 1.
	/// </summary>
	private int CalcFigure(int inComboValue, int[] inComboArray)
	{
		if(inComboValue > cMaxCombo) 
		{
			inComboValue = cMaxCombo;
		}
		int work = inComboValue;
		int num = 1000;
		for(int i=cMaxFigure-1; i >= 0; --i)
		{
			inComboArray[i] = work / num;
			work = work % num;
			num /= 10;
		}
		if(inComboValue >= 1000)
		{
			return 4;
		}
		else if(inComboValue >= 100)
		{
			return 3;
		}
		else if(inComboValue >= 10)
		{
			return 2;
		}
		return 1;
	}

	private void UpdateDraw()
	{
		if(BattleManagerObject.IsSpecial() == true) return;
		if(IsDisp == false) return;
		// Yellow by default. While blinking, yellow shows only when the low two bits of
		// BlinkCounter are zero, so one update in four is yellow.
		int offset = (int)eAnimID.NumberYellow;
		if(IsBlink == true)
		{
			if((BlinkCounter & 0x03) > 0)
			{
				offset = (int)eAnimID.NumberWhite;
			}
			else
			{
				offset = (int)eAnimID.NumberYellow;
			}
			++BlinkCounter;
		}
		Rect vRect = UICameraObject.GetDrawScreenRect();
		Vector2 vPos = Vector2.zero;
		// The label is anchored to the top-left of the draw rect (xMin, yMax) plus the animated
		// offsets.
		vPos.x = vRect.xMin + MoveOffsetX;
		vPos.y = vRect.yMax + MoveOffsetY;
		NowHitSprite.Position = CalcCamera.ScreenToGlobal(vPos, NowHitSprite.Priority);
		
		vPos.x -= cNumberOffset;
		for(int i=0; i<cMaxFigure; ++i)
		{
			// Digits run right to left from the label, with the ones place nearest; e.g. digit 2
			// sits 18 + 2*24 = 66 units left of the label.
			Vector2 temp2 = new Vector2(vPos.x - i * cNumberWidth, vPos.y);
			NowSpriteList[i].transform.position = CalcCamera.ScreenToGlobal(temp2, NowSpriteList[i].Priority);
			NowSpriteList[i].PlayAnimation(offset + NowNumberArray[i], true);
		}
	}

	/// <summary>
	/// Places the Pre set at the fixed resting spot that the Now set reaches in Stay. SetPreCombo
	/// calls this only when there are digits; nothing calls it every update.
	/// </summary>
	private void UpdatePreDraw()
	{
		Rect vRect = UICameraObject.GetDrawScreenRect();
		Vector2 vPos = Vector2.zero;
		vPos.x = vRect.xMin + cFrameInEnd2XOffset;
		vPos.y = vRect.yMax + cPopupEnd2YOffset;
		PreHitSprite.Position = CalcCamera.ScreenToGlobal(vPos, PreHitSprite.Priority);
		
		vPos.x -= cNumberOffset;
		for(int i=0; i<cMaxFigure; ++i)
		{
			Vector2 temp2 = new Vector2(vPos.x - i * cNumberWidth, vPos.y);
			PreSpriteList[i].transform.position =CalcCamera.ScreenToGlobal(temp2, PreSpriteList[i].Priority);
		}
	}

	/// <summary>
	/// Changes only the sprites flagged as shown, so digits and labels that were hidden stay hidden
	/// when the special mode ends.
	/// </summary>
	public void SetSpecial(bool inIsSpecial)
	{
		bool isDisp = !inIsSpecial;
		if((NowDrawFlag & 1) > 0)
		{
			NowHitSprite.SetShow(isDisp);
		}
		for(int i=0; i<4; ++i)
		{
			if((NowDrawFlag & (1 << (1+i))) > 0)
			{
				NowSpriteList[i].SetShow(isDisp);
			}
		}
		if((PreDrawFlag & 1) > 0)
		{
			PreHitSprite.SetShow(isDisp);
		}
		for(int i=0; i<4; ++i)
		{
			if((PreDrawFlag & (1 << (1+i))) > 0)
			{
				PreSpriteList[i].SetShow(isDisp);
			}
		}
	}

	/// <summary>
	/// DoInitTask calls this, so each task start begins with the state machine stopped and every
	/// sprite hidden.
	/// </summary>
	public void ClearCombo()
	{
		State.SetState(null);
		HideCombo();
	}

	public void ComboInfoEntry()
	{
		BattleManager.GetBattleManager.BattleTaskManager.AddTask(this);
	}
}
