/*
 * Shows a "noise erased" banner sprite that slides in from the right edge to the screen centre,
 * holds, then slides off to the left, after which the task removes itself. NoizeEraceEntry places
 * the sprite off-screen, plays the first sound effect, enters the "Enter" state and registers the
 * task with the battle task manager. From then on, UpdateTask runs the current state function and
 * copies the screen-space ErasedPosition onto the sprite. When the slide-in finishes, a win voice
 * plays: a boss line for listed enemy sets, otherwise Neku or the partner, with a separate line
 * when player HP is below half.
 */
using System;


using UnityEngine;
using mm;

public class BattleErased : TaskBase
{
	/// <summary>
	/// The width is used to put the sprite's centre half a width beyond the screen edge, so it
	/// starts and ends fully outside the view.
	/// </summary>
	private const float cSpriteWidth = 534.0f;
	private const float cSpriteHeight = 462.0f;

	/// <summary>
	/// Thresholds compared against State.Timer: each slide lasts cEntryLeaveFrame, and the hold
	/// lasts cStayFrame, which is 50/30 ≈ 1.67 in the same units.
	/// </summary>
	private const float cEntryLeaveFrame = 0.50f;
	private const float cStayFrame = 50.0f / 30.0f;

	private AnimSprite SpriteNoiseErased = null;

	/// <summary>
	/// Screen-space centre of the sprite, written by the state functions and turned into a world
	/// position by UpdatePosition.
	/// </summary>
	private Vector2 ErasedPosition {get; set;}

	private BattleManager BattleManagerObject {get; set;}
	private UICamera UICameraObject {get; set;}
	private CameraFade CameraFadeObject {get; set;}

	//=================================================================
	// public メソッド
	//=================================================================
	public BattleErased() : base("BattleErased")
	{
		BattleManagerObject = BattleManager.GetBattleManager;
		CameraFadeObject = Global.CameraFade;
		UICameraObject = UICamera.GetUICamera();

		SpritePrefab prefabBattle = BattleManager.GetBattleManager.BattlePrefab;
		SpritePrefab.PrefabInfo prefabInfoMarker = prefabBattle.FindSpritePrefab("Touch");

		// The sprite comes from the "Touch" prefab with the NoizeErased animation, and is drawn by
		// the UI camera on the "UI" layer.
		SpriteNoiseErased = new AnimSprite(prefabInfoMarker.CreateSprite(Vector3.zero, (int)eAnimID.NoizeErased));
		SpriteNoiseErased.PlayAnimation((int)eAnimID.NoizeErased);
		SpriteNoiseErased.Sprite.SetCamera(UICameraObject.GetCamera());
		SpriteNoiseErased.Sprite.gameObject.layer = LayerMask.NameToLayer("UI");
		// It stays hidden and inactive until NoizeEraceEntry shows it.
		SpriteNoiseErased.Hide(true);
		SpriteNoiseErased.SetActive(false);

		// These names must match the strings passed to State.SetState elsewhere in this class.
		State.Add(new StateFuncs.StateFuncBase("Enter",	Func_Enter,	null));
		State.Add(new StateFuncs.StateFuncBase("Stay",	Func_Stay,	null));
		State.Add(new StateFuncs.StateFuncBase("Leave",	Func_Leave,	null));
	}

	/// <summary>
	/// テクスチャーを解放
	/// </summary>
	public void ReleaseTexture()
	{
		SpriteNoiseErased.DeleteSprite();
		SpriteNoiseErased = null;
	}


	//=================================================================
	// private メソッド
	//=================================================================

	//-----------------------------------------------------------------
	// 状態
	//-----------------------------------------------------------------
	private void Func_Enter()
	{
		// inCoeff ramps from 0 to 1 over cEntryLeaveFrame. The lerp starts from the current
		// position each frame, not the start, so the motion eases out. For example, with Timer
		// 0.25 the coefficient is 0.5 and the sprite covers half of the remaining distance. At
		// coefficient 1 it lands exactly on the centre.
		float inCoeff = Mathf.Clamp(State.Timer / cEntryLeaveFrame, 0.0f, 1.0f);
		Rect screenRect = UICameraObject.GetDrawScreenRect();
		Vector2 posCenter = new Vector2(screenRect.xMin + (screenRect.width / 2.0f), screenRect.yMin + (screenRect.height / 2.0f));

		ErasedPosition = Vector2.Lerp(ErasedPosition, posCenter, inCoeff);

		// Because the state changes here, the win voice plays only once.
		if (inCoeff >= 1.0f)
		{
			WinVoicePlay();
			State.SetState("Stay");
		}
	}
	private void Func_Stay()
	{
		if (State.Timer >= cStayFrame)
		{
			BattleUtility.BattlePlaySE(SoundManager.eSELabel.SE_noiseerased02);
			State.SetState("Leave");
		}
	}
	private void Func_Leave()
	{
		float inCoeff = Mathf.Clamp(State.Timer / cEntryLeaveFrame, 0.0f, 1.0f);
		Rect screenRect = UICameraObject.GetDrawScreenRect();
		// Mirrors the entry: the exit target is half a sprite width beyond the left edge, at
		// vertical centre.
		Vector2 posLeft = new Vector2(screenRect.xMin - cSpriteWidth / 2.0f, (screenRect.yMin + (screenRect.height / 2.0f)));

		ErasedPosition = Vector2.Lerp(ErasedPosition, posLeft, inCoeff);

		// Once Timer reaches cEntryLeaveFrame, inCoeff is 1, so the sprite has just been placed at
		// posLeft before the task is removed.
		if (State.Timer >= cEntryLeaveFrame)
		{
			this.RemoveTask();
		}
	}

	//-----------------------------------------------------------------

	private void UpdatePosition()
	{
		// UpdateTask runs this after State.Update, so a position change shows in the same frame.
		SpriteNoiseErased.Position = CalcCamera.ScreenToGlobal(ErasedPosition, 40.0f);
	}

	/// <summary>
	/// 勝利ボイス（勝利した敵に寄る）
	/// </summary>
	private void WinVoicePlay()
	{
		// A boss voice replaces the player and partner voices entirely.
		if (VoicePlayEnemy() == true)
		{
			return ;
		}

		bool inIsDying = false;

		// 死にかけチェック
		int inHalfHP = BattlePlayer.GetBattlePlayer.MaxHP / 2;
		if (BattlePlayer.GetBattlePlayer.HP < inHalfHP)
		{
			inIsDying = true;
		}

		// Neku always speaks when IsAlone is true. Otherwise Range(0, 2), whose upper bound is
		// exclusive, gives Neku or the partner with even odds.
		if (BattleManagerObject.IsAlone() == true || (UnityEngine.Random.Range(0, 2) == 0))
		{
			// ネク
			if (inIsDying == true)
			{
				BattleUtility.BattlePlayVoiceNeku(SoundManager.eStreamLabel.STRM_neku_btl_win04, true);
				return ;
			}

			// Range(0, 3) yields 0, 1 or 2, so one of the three normal lines is picked.
			switch (UnityEngine.Random.Range(0, 3))
			{
			case 0:
				BattleUtility.BattlePlayVoiceNeku(SoundManager.eStreamLabel.STRM_neku_btl_win01, true);
				break;
				
			case 1:
				BattleUtility.BattlePlayVoiceNeku(SoundManager.eStreamLabel.STRM_neku_btl_win02, true);
				break;
				
			case 2:
				BattleUtility.BattlePlayVoiceNeku(SoundManager.eStreamLabel.STRM_neku_btl_win03, true);
				break;
			}
		}
		else
		{
			// 相方
			PlayVoicePartner(inIsDying);
		}
		return ;
	}

	/// <summary>
	/// 敵のボイス再生
	/// </summary>
	/// <returns>
	/// true : ボスなので再生した
	/// false: 再生不要なやつ
	/// </returns>
	private bool VoicePlayEnemy()
	{
		// Only the default case clears inResult. Every other case assigns a real label, so
		// Stream_Max is never played.
		bool inResult = true;
		SoundManager.eStreamLabel inEnemyVoice = SoundManager.eStreamLabel.Stream_Max;

		switch (BattleParam.GetBattleParam.CurrentEnemySetID)
		{
		case EMonsterSet.BOS_02_03:		inEnemyVoice = SoundManager.eStreamLabel.STRM_konishi_n_btl_other01;	break;

		case EMonsterSet.BOS_03_01:		inEnemyVoice = SoundManager.eStreamLabel.STRM_minami_h_btl_ovr01;		break;
		case EMonsterSet.BOS_03_01B:	inEnemyVoice = SoundManager.eStreamLabel.STRM_minami_h_btl_ovr01;		break;
			
		case EMonsterSet.BOS_03_03:		inEnemyVoice = SoundManager.eStreamLabel.STRM_minami_n_btl_ovr01;		break;
		
		case EMonsterSet.BOS_04:		inEnemyVoice = SoundManager.eStreamLabel.STRM_higashi_n_btl_ovr02;		break;

		case EMonsterSet.BOS_05_00:		inEnemyVoice = SoundManager.eStreamLabel.STRM_kita_n_btl_ovr01;			break;
		case EMonsterSet.BOS_05_01:		inEnemyVoice = SoundManager.eStreamLabel.STRM_kita_n_btl_ovr01;			break;
		
		case EMonsterSet.BOS_10_0:		inEnemyVoice = SoundManager.eStreamLabel.STRM_biito_btl_ovr01;			break;
		case EMonsterSet.BOS_10_1:		inEnemyVoice = SoundManager.eStreamLabel.STRM_biito_btl_ovr01;			break;
		case EMonsterSet.BOS_10_2:		inEnemyVoice = SoundManager.eStreamLabel.STRM_biito_btl_ovr01;			break;
		case EMonsterSet.BOS_10_3:		inEnemyVoice = SoundManager.eStreamLabel.STRM_biito_btl_ovr01;			break;

		case EMonsterSet.BOS_11:		inEnemyVoice = SoundManager.eStreamLabel.STRM_kita_btl_ovr01;			break;

		case EMonsterSet.BOS_15:		inEnemyVoice = SoundManager.eStreamLabel.STRM_kariya_btl_ovr01;			break;

		case EMonsterSet.BOS_16:		inEnemyVoice = SoundManager.eStreamLabel.STRM_yashiro_btl_ovr01;		break;

		// Sets with two bosses pick either speaker with even odds.
		case EMonsterSet.BOS_15_16:
			if (UnityEngine.Random.Range(0, 2) == 0)
			{
				inEnemyVoice = SoundManager.eStreamLabel.STRM_kariya_btl_ovr01;
			}
			else
			{
				inEnemyVoice = SoundManager.eStreamLabel.STRM_yashiro_btl_ovr01;
			}
			break;

		case EMonsterSet.BOS_15_16_2:
			if (UnityEngine.Random.Range(0, 2) == 0)
			{
				inEnemyVoice = SoundManager.eStreamLabel.STRM_kariya_b_btl_ovr01;
			}
			else
			{
				inEnemyVoice = SoundManager.eStreamLabel.STRM_yashiro_b_btl_ovr01;
			}
			break;

		case EMonsterSet.BOS_SEC:		inEnemyVoice = SoundManager.eStreamLabel.STRM_hanekoma_n_event_yorokobiS01;	break;

		default:
			inResult = false;
			break;
		}

		if (inResult == true)
		{
			SoundManager.PlayStream(inEnemyVoice);
		}
		return inResult;
	}

	/// <summary>
	/// 相方の台詞
	/// </summary>
	private void PlayVoicePartner(bool inIsDying)
	{
		// Rows are partners; column 0 is the dying line and columns 1 to 3 are normal lines. A
		// partner type not listed in the switch leaves the index at 0, which is the Shiki row.
		int inArrayIDX = 0;
		SoundManager.eStreamLabel[,] inVoicePartnerTable = new SoundManager.eStreamLabel[,]
		{
			{
				SoundManager.eStreamLabel.STRM_shiki_btl_win04,
				SoundManager.eStreamLabel.STRM_shiki_btl_win01,
				SoundManager.eStreamLabel.STRM_shiki_btl_win02,
				SoundManager.eStreamLabel.STRM_shiki_btl_win03,
			},
			{
				SoundManager.eStreamLabel.STRM_yoshua_btl_win04,
				SoundManager.eStreamLabel.STRM_yoshua_btl_win01,
				SoundManager.eStreamLabel.STRM_yoshua_btl_win02,
				SoundManager.eStreamLabel.STRM_yoshua_btl_win03,
			},
			{
				SoundManager.eStreamLabel.STRM_biito_btl_win04,
				SoundManager.eStreamLabel.STRM_biito_btl_win01,
				SoundManager.eStreamLabel.STRM_biito_btl_win02,
				SoundManager.eStreamLabel.STRM_biito_btl_win03,
			},
		};

		switch (BattleManagerObject.BattlePartner)
		{
		case PlayerParam.ePartnerType.Shiki:	inArrayIDX = 0;		break;
		case PlayerParam.ePartnerType.Joshua:	inArrayIDX = 1;		break;
		case PlayerParam.ePartnerType.Beat:		inArrayIDX = 2;		break;
		}

		if (inIsDying == true)
		{
			BattleUtility.BattlePlayVoicePartner(inVoicePartnerTable[inArrayIDX, 0], true);
		}
		else
		{
			// Range(1, 4) yields 1 to 3, which never selects the dying column.
			BattleUtility.BattlePlayVoicePartner(inVoicePartnerTable[inArrayIDX, UnityEngine.Random.Range(1, 4)], true);
		}
		return ;
	}


	//=================================================================
	// オーバーライドメソッド
	//=================================================================

	/// <summary>
	/// アップデート
	/// </summary>
	public override void UpdateTask()
	{
		State.Update();
		UpdatePosition();
	}

	/// <summary>
	/// 破棄
	/// </summary>
	public override void DoFinishTask()
	{
		// The sprite is only hidden and deactivated here; ReleaseTexture is what deletes it.
		SpriteNoiseErased.Hide(true);
		SpriteNoiseErased.SetActive(false);
	}

	//=================================================================
	// pbulic メソッド
	//=================================================================

	/// <summary>
	/// ノイズ破壊登場
	/// </summary>
	public void NoizeEraceEntry()
	{
		// The position is set and applied before the task is added, so the first shown frame is
		// already off-screen right.
		SpriteNoiseErased.SetActive(true);
		SpriteNoiseErased.SetShow(true);

		Rect screenRect = UICameraObject.GetDrawScreenRect();
		Vector2 posRight = Vector2.zero;
		posRight.x = screenRect.xMax + cSpriteWidth / 2.0f;
		posRight.y = screenRect.yMin + (screenRect.height / 2.0f);
		
		ErasedPosition = posRight;

		UpdatePosition();
		BattleUtility.BattlePlaySE(SoundManager.eSELabel.SE_noiseerased01);
		State.SetState("Enter");
		BattleManagerObject.BattleTaskManager.AddTask(this);
	}

	/// <summary>
	/// アニメーションID
	/// </summary>
	private enum eAnimID
	{
		/// <summary>
		/// The same ID is used both to create the sprite and to start its animation.
		/// </summary>
		NoizeErased	= 73,
	}
}
