/*
 * Draws the player's HP gauge as a frame sprite, an HP bar and an effect bar, with both bars
 * scaled vertically by HP/MaxHP. Each update first handles the low-HP alert, then advances any
 * running scale tween, then starts a new tween if the ratio changed. On damage the HP bar drops at
 * once and the effect bar shrinks down to it. On recovery the effect bar jumps to the new value
 * and the HP bar grows up to it.
 */
using UnityEngine;

public class HPBarInfo : TaskBase
{
	
	/// <summary>
	/// The bars are anchored bottom-centre, so scaling Y changes their height from a fixed base.
	/// All sprites start hidden until DoInitTask.
	/// </summary>
	public HPBarInfo():base("HPBarInfoTask")
	{
		BattlePlayerObject = BattlePlayer.GetBattlePlayer;
		BattleManagerObject = BattleManager.GetBattleManager;
		SpritePrefab pref = BattleManager.GetBattleManager.BattlePrefab;
		SpritePrefab.PrefabInfo gaugePref = pref.FindSpritePrefab("Touch");
		UICameraObject = UICamera.GetUICamera();
		Camera cam = UICameraObject.GetComponent("Camera") as Camera;
		
		GaugeSprite = new AnimSprite(gaugePref.CreateSprite(Vector3.zero));
		GaugeSprite.Sprite.SetCamera(cam);
		GaugeSprite.Sprite.gameObject.layer = LayerMask.NameToLayer("UI");
		GaugeSprite.Priority = BattleCommon.cShakeUI_Priority + 0.0002f;
		GaugeSprite.PlayAnimation((int)eAnimID.GaugeBase);
		GaugeSprite.SetShow(false);
		GaugeSprite.SetActive(false);

		EffectBar = new AnimSprite(gaugePref.CreateSprite(Vector3.zero));
		EffectBar.Sprite.SetCamera(cam);
		EffectBar.Sprite.gameObject.layer = LayerMask.NameToLayer("UI");
		EffectBar.Priority = BattleCommon.cShakeUI_Priority + 0.0001f;
		EffectBar.Sprite.SetAnchor(SpriteRoot.ANCHOR_METHOD.BOTTOM_CENTER);
		EffectBar.SetShow(false);
		EffectBar.SetActive(false);

		BarSprite = new AnimSprite(gaugePref.CreateSprite(Vector3.zero));
		BarSprite.Sprite.SetCamera(cam);
		BarSprite.Sprite.gameObject.layer = LayerMask.NameToLayer("UI");
		BarSprite.Priority = BattleCommon.cShakeUI_Priority;
		BarSprite.Sprite.SetAnchor(SpriteRoot.ANCHOR_METHOD.BOTTOM_CENTER);
		BarSprite.PlayAnimation((int)eAnimID.HPNormal);
		BarSprite.SetShow(false);
		BarSprite.SetActive(false);

		// Starts as a full bar with no tween running (ScaleFrame 0) and no alert.
		HPTargetScale = HPStartScale = HPScale = 1.0f;
		EffectTargetScale = EffecStartScale = EffectScale = 1.0f;
		ScaleFrame = 0;
		HPRatio = 1.0f;
		IsAlart = false;

		UpdatePosition();
	}
	
	public void ReleaseTexture()
	{
		GaugeSprite.DeleteSprite();
		GaugeSprite = null;

		BarSprite.DeleteSprite();
		BarSprite = null;
		
		EffectBar.DeleteSprite();
		EffectBar = null;
	}

	private BattleManager BattleManagerObject{ get; set; }
	private BattlePlayer BattlePlayerObject{ get; set; }
	private UICamera UICameraObject{ get; set; }
	private AnimSprite GaugeSprite{ get; set; }
	private AnimSprite BarSprite{ get; set; }
	private AnimSprite EffectBar{ get; set; }

	private float HPScale{ get; set; }
	private float HPStartScale{ get; set; }
	private float HPTargetScale{ get; set; }

	private float EffectScale{ get; set; }
	private float EffecStartScale{ get; set; }
	private float EffectTargetScale{ get; set; }
	
	/// <summary>
	/// Time left in the current scale tween; a value above 0 means a tween is running.
	/// </summary>
	private float ScaleFrame{ get; set; }

	/// <summary>
	/// Last seen HP ratio, used to detect a change since the previous update.
	/// </summary>
	private float HPRatio{ get; set; }
	private bool IsAlart{get;set;}
	
	private const float cGaugeXOffset = -4.0f;
	private const float cGaugeWidth = 33.0f;
	private const float cGaugeHeight = 350.0f;

	private const float cBarYOffset = 143.0f;

	private const float cScaleSetFrame = 0.50f;
	
	private enum eAnimID
	{
		GaugeBase = 120,
		GaugeFlash = 121,
		HPNormal = 124,
		HPDamage = 125,
		HPRecover = 126
	};

	/// <summary>
	/// No voice is played once a battle end result has been set.
	/// </summary>
	private void PlayVoice()
	{
		if(BattleManagerObject.IsSetBattleEndResult() == true)
		{
			return;
		}
		BattleUtility.BattlePlayVoiceNeku(SoundManager.eStreamLabel.STRM_neku_btl_pnc01, true);
	}

	/// <summary>
	/// Anchors the gauge to the right edge and bottom of the draw rect, and adds 10 to Y at camera
	/// widths of 1024 pixels or less. Both bars sit cBarYOffset above the gauge. Only the
	/// constructor calls this.
	/// </summary>
	private void UpdatePosition()
	{
		Rect vRect = UICameraObject.GetDrawScreenRect();
		Vector2 vPos = Vector2.zero;
		vPos.x = vRect.xMax + cGaugeXOffset - cGaugeWidth / 2;
		vPos.y = vRect.yMin + cGaugeHeight / 2;
		if(UICameraObject.GetCamera().pixelWidth > 1024f)
		{
			vPos += new Vector2(0f, 0f);
		}
		else
		{
			vPos += new Vector2(0f, 10f);
		}
		GaugeSprite.Position = CalcCamera.ScreenToGlobal(vPos, GaugeSprite.Priority);

		var VPOS2 = vPos;
		VPOS2.y += cBarYOffset;
		EffectBar.Position = CalcCamera.ScreenToGlobal(VPOS2, EffectBar.Priority);

		BarSprite.Position = CalcCamera.ScreenToGlobal(VPOS2, BarSprite.Priority);
	}

	/// <summary>
	/// Tween progress is (cScaleSetFrame - ScaleFrame) / cScaleSetFrame; e.g. 0.2 into 0.5 leaves
	/// ScaleFrame at 0.3, giving 0.4. Only the scale that differs from its target moves. When time
	/// runs out, the effect bar is hidden.
	/// </summary>
	private void UpdateDraw()
	{
		if(ScaleFrame <= 0) return;
		ScaleFrame -= Time.deltaTime;
		if(HPTargetScale != HPScale)
		{
			HPScale = Utility.Smooth(HPTargetScale, HPStartScale, (cScaleSetFrame - ScaleFrame) / cScaleSetFrame);
		}
		if(EffectTargetScale != EffectScale)
		{
			EffectScale = Utility.Smooth(EffectTargetScale, EffecStartScale, (cScaleSetFrame - ScaleFrame) / cScaleSetFrame);
		}

		BarSprite.transform.localScale = new Vector3(1.5f, 1.5f * HPScale, 1.0f);

		EffectBar.transform.localScale = new Vector3(1.5f, 1.5f * EffectScale, 1.0f);

		if(ScaleFrame <= 0)
		{
			ScaleFrame = 0;
			EffectBar.SetShow(false);
			EffectBar.SetActive(false);
		}
	}

	/// <summary>
	/// Shows only the frame and the HP bar; the effect bar appears only while a tween runs.
	/// </summary>
	public override void DoInitTask()
	{
		GaugeSprite.SetActive(true);
		GaugeSprite.SetShow(true);
		BarSprite.SetActive(true);
		BarSprite.SetShow(true);
	}

	public override void UpdateTask()
	{
		if(BattleManagerObject.IsSpecial()) return;
		// The alert range excludes 0 HP; e.g. with MaxHP 100 it covers HP 1 to 25. Entering the
		// range plays the flash, the warning sound and the voice once.
		if(BattlePlayerObject.HP > 0 && BattlePlayerObject.HP <= BattlePlayerObject.MaxHP / 4) 
		{
			if(IsAlart == false)
			{
				GaugeSprite.PlayAnimation((int)eAnimID.GaugeFlash, true);
				BattleUtility.BattlePlaySE(SoundManager.eSELabel.SE_warning);
				IsAlart = true;
				PlayVoice();
			}
			else if(GaugeSprite.IsAnimating() == false)
			{
				GaugeSprite.PlayAnimation((int)eAnimID.GaugeFlash, true);
				BattleUtility.BattlePlaySE(SoundManager.eSELabel.SE_warning);
			}
		}
		else
		{
			GaugeSprite.PlayAnimation((int)eAnimID.GaugeBase);
			IsAlart = false;
		}
		UpdateDraw();
		float temp = (float)BattlePlayerObject.HP / (float)BattlePlayerObject.MaxHP;
		if(temp != HPRatio)
		{
			// Recovery is compared against the displayed HPScale rather than the stored ratio, so
			// a new change during a tween starts from where the bar currently is.
			if(temp > HPScale)
			{
				HPStartScale = HPScale;
				HPTargetScale = temp;
				EffectBar.SetActive(true);
				EffectBar.SetShow(true);
				EffectBar.PlayAnimation((int)eAnimID.HPRecover);
				EffectTargetScale = EffecStartScale = EffectScale = temp;
			}
			else if(temp < HPScale)
			{
				EffecStartScale = HPScale;
				EffectTargetScale = temp;
				EffectBar.SetActive(true);
				EffectBar.SetShow(true);
				EffectBar.PlayAnimation((int)eAnimID.HPDamage);
				HPTargetScale = HPStartScale = HPScale = temp;
			}
			// Any ratio change restarts the full tween time.
			ScaleFrame = cScaleSetFrame;
			HPRatio = temp;
		}
	}

	public void SetSpecial(bool inIsSpecial)
	{
		bool isDisp = !inIsSpecial;
		GaugeSprite.SetShow(isDisp);
		BarSprite.SetShow(isDisp);
		if(isDisp == false)
		{
			// When the special mode ends, the effect bar is re-shown only if its tween is still
			// running.
			EffectBar.SetShow(false);
		}
		else if(ScaleFrame > 0)
		{
			EffectBar.SetShow(true);
		}
	}

	public void HPBarTaskEntry()
	{
		// In tutorial mode the gauge is never registered, so it does not update or show.
		if(BattleParam.GetBattleParam.Mode == BattleParam.eBattleMode.Tutorial) return;
		BattleManagerObject.BattleTaskManager.AddTask(this);
	}
}
