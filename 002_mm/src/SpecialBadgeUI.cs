/*
 * A battle UI task that draws a partner badge icon and a four-digit sync counter near the
 * bottom-right of the UI camera. It picks a badge state from 0 to 3 from the battle's sync value,
 * and starts a partner battle when the player touches the badge. The constructor builds the
 * sprites and registers the task with the battle task manager. DoInitTask resets the state, and
 * UpdateTask then runs UpdateSynchroValue, CheckTouch and UpdateDraw in that order each frame
 * until a touch succeeds. SetSpecial and ClearIsSpecial hide the whole UI or restore it.
 */
using UnityEngine;

public class SpecialBadgeUI : TaskBase
{
	public enum eBadgeUIType {
		Shiki	= 0,
		Joshua_A,
		Joshua_B,
		Beat,
	}
	/// <summary>
	/// Animation IDs for sprites built from the "Touch" prefab; digits play Number + digit
	/// (166–175) or EffectNumber + digit (178–187).
	/// </summary>
	private enum eSyncAnimID {
		Base			= 176,
		// Yハルト.0-9.γσΩ
		Number			= 166,
		EffectNumber	= 178,
		EffectBase		= 188,
		Effect			= 189,
		// バッジの特殊演出
		SpeciapEffect	= 156,
	}
	
	/// <summary>
	/// Width and height in screen units of the square touch area centred on BasePosition.
	/// </summary>
	private const float cSize = 80.0f;
	// 最大同期値
	private const int cMaxNumber = 3000;
	private const int cMaxFigure = 4;
	/// <summary>
	/// Length in seconds of the counter's grow effect after the sync value rises.
	/// </summary>
	private const float cScaleFrame = 1.0f/4.0f;	
	
	//ルソ可©
	private AnimSprite UISprite			{	get;	set;	}
	private bool IsTouch				{	get;	set;	}
	private BattleManager BattleManagerObject { get; set; }
	private BattleCamera BattleCameraObject { get; set; }
	private UICamera  UICameraObject { get; set; }
	// 画面位置 
	private Vector2 BasePosition		{	get;	set;	}
	// アバゥ
	private float BaseScale				{	get;	set;	}
	// ギ©ー可ルソ基準位置 
	private Vector3 BaseTargetPosition	{	get;	set;	}
	// 数字.0-9	
	private AnimSprite[] NumberSpriteList	{	get;	set;	}
	// 同期値ベース
	private AnimSprite SyncBase	{	get;	set;	}
	// Effビッノ
	private AnimSprite SyncEffect	{	get;	set;	}
	// SpecialEffect
	private AnimSprite SpecialEffect	{	get;	set;	}
	private float ScaleFrame			{	get;	set;	}
	// バッジにゲリ基準アームID 
	private int BadgeBaseAnimID			{	get;	set;	}
	// バッジの愛 
	private int BadgeState				{	get;	set;	}
	// バッヂ構築済カヴけ
	private int BadgeSyncValue			{	get;	set;	}
	// ベースアマゥ番ヴ 
	private int NumberBaseAnimID { get; set; }
	// フィニル久ルソバトル画メ0M後のベース位置
	public static Vector2 SyncBaseBattlePosition { get; private set; }
	
	// コンストラかΩ
	public SpecialBadgeUI(eBadgeUIType inBadgeUIType, SpritePrefab.PrefabInfo inPrefabInfo) : base("SpecialBadgeUI")
	{
		// Each badge type chooses the first of three consecutive badge animations, used for states
		// 1, 2 and 3. For example, Shiki plays 46, 47 or 48.
		BattleManagerObject = BattleManager.GetBattleManager;
		
		switch (inBadgeUIType)
		{
		case eBadgeUIType.Shiki:
			{
				BadgeBaseAnimID = 46;
			}
			break;
		case eBadgeUIType.Joshua_A:
			{
				BadgeBaseAnimID = 30;
			}
			break;
		case eBadgeUIType.Joshua_B:
			{
				BadgeBaseAnimID = 31;
			}
			break;
		case eBadgeUIType.Beat:
			{
				BadgeBaseAnimID = 29;
			}
			break;
		}

		BattleCameraObject = BattleCamera.GetBattleCamera;
		UICameraObject  = UICamera.GetUICamera();
		
		Camera UICameraContoler = UICameraObject.GetCamera();
		int LayerUI = LayerMask.NameToLayer("UI");
		
		// UIスpロハトの構築 
		UISprite = new AnimSprite(inPrefabInfo.CreateSprite(Vector3.zero));
		UISprite.Sprite.SetCamera(UICameraContoler);
		UISprite.Sprite.gameObject.layer = LayerUI;
		UISprite.SetShow(false);
		// Priority is passed to ScreenToGlobal as the depth, so each sprite's draw order also sets
		// its z position.
		UISprite.Priority = BattleBadge.DrawPriority - 0.005f;
		
		BaseScale = 1.0f;
		
		SpritePrefab UIPrefab = BattleManager.GetBattleManager.BattlePrefab;
		// ソルウIFケロ関連の構築
		
		SpritePrefab.PrefabInfo UIPrefabInfo = UIPrefab.FindSpritePrefab("Touch");
		// ©©を組る場合の構築
		NumberSpriteList = new AnimSprite[cMaxFigure];
		for (int i = 0 ; i < cMaxFigure ; ++ i)
		{
			// All four digits, SyncBase, SyncEffect and SpecialEffect come from the shared "Touch"
			// prefab, while UISprite comes from the caller's prefab.
			NumberSpriteList[i] = new AnimSprite(UIPrefabInfo.CreateSprite(Vector3.zero));
			NumberSpriteList[i].Sprite.SetCamera(UICameraContoler);
			NumberSpriteList[i].Sprite.gameObject.layer = LayerUI;
			NumberSpriteList[i].SetShow(true);
			NumberSpriteList[i].Priority = BattleBadge.DrawPriority - 1.0f;
		}
		
		SyncBase = new AnimSprite(UIPrefabInfo.CreateSprite(Vector3.zero));
		SyncBase.PlayAnimation((int)eSyncAnimID.Base);
		SyncBase.Sprite.SetCamera(UICameraContoler);
		SyncBase.Sprite.gameObject.layer = LayerUI;
		SyncBase.SetShow(true);
		SyncBase.Priority = BattleBadge.DrawPriority - 1.0005f;
		
		SyncEffect = new AnimSprite(UIPrefabInfo.CreateSprite(Vector3.zero));
		SyncEffect.Sprite.SetCamera(UICameraContoler);
		SyncEffect.Sprite.gameObject.layer = LayerUI;
		SyncEffect.SetShow(false);
		SyncEffect.Priority = BattleBadge.DrawPriority - 0.9595f;

		SpecialEffect = new AnimSprite(UIPrefabInfo.CreateSprite(Vector3.zero));
		SpecialEffect.Sprite.SetCamera(UICameraContoler);
		SpecialEffect.Sprite.gameObject.layer = LayerUI;
		SpecialEffect.SetShow(false);
		SpecialEffect.Priority = BattleBadge.DrawPriority - 0.006f;
		
		Rect WindowRect = UICameraObject.GetDrawScreenRect();
		
		Vector2 DirectionBasePos = Vector2.zero;
		// The badge sits 146 units left of the right edge and 82 above the bottom; CheckTouch
		// hit-tests around the same screen point.
		DirectionBasePos.x = WindowRect.xMax - 146.0f;
		DirectionBasePos.y = WindowRect.yMin + 82.0f;
		
		BasePosition = DirectionBasePos;
		
		UISprite.transform.position = CalcCamera.ScreenToGlobal(DirectionBasePos, UISprite.Priority);
		// The badge's world position is kept for UpdateSyncUIToScreenPosition and as the anchor
		// for SpecialEffect.
		BaseTargetPosition = UISprite.transform.position;
		
		DirectionBasePos.x = WindowRect.xMax - 208.0f;
		DirectionBasePos.y = WindowRect.yMin;
		SyncBase.transform.position = CalcCamera.ScreenToGlobal(DirectionBasePos, SyncBase.Priority);
		// 同期値書@
		DirectionBasePos.x = DirectionBasePos.x - 4.0f;
		DirectionBasePos.y = WindowRect.yMin + 0.0f;
		// The first three digits are spaced 24 units apart starting at xMax-212 (xMax-212, -188,
		// -164). The last digit gets 4 extra units, landing at xMax-136.
		for (int i = 0 ; i < cMaxFigure - 1 ; ++ i)
		{
			NumberSpriteList[i].transform.position = CalcCamera.ScreenToGlobal(DirectionBasePos, NumberSpriteList[i].Priority);
			DirectionBasePos.x += 24.0f;
		}
		DirectionBasePos.x += 4.0f;
		NumberSpriteList[cMaxFigure - 1].transform.position = CalcCamera.ScreenToGlobal(DirectionBasePos, NumberSpriteList[cMaxFigure - 1].Priority);

		DirectionBasePos.x = WindowRect.xMax - 208.0f + 24.0f;
		DirectionBasePos.y = WindowRect.yMin + 16.0f;
		SyncEffect.transform.position = CalcCamera.ScreenToGlobal(DirectionBasePos, SyncBase.Priority);
		SyncEffect.SetActive(false);		
		
		Vector3 effectPosition = BaseTargetPosition;
		effectPosition.z = SpecialEffect.Priority;
		SpecialEffect.Position = effectPosition;
		
		// タスクの登録 
		BattleManagerObject.BattleTaskManager.AddTask(this);
	}
	
	/// <summary>
	/// Deletes every sprite and clears the references, so the draw and update methods cannot run
	/// after this.
	/// </summary>
	public void ReleaseTexture()
	{
		UISprite.DeleteSprite();
		UISprite = null;
		
		for (int i = 0 ; i < cMaxFigure ; ++ i)
		{
			NumberSpriteList[i].DeleteSprite();
		}
		NumberSpriteList = null;
		
		SyncBase.DeleteSprite();
		SyncBase	= null;
		
		SyncEffect.DeleteSprite();
		SyncEffect = null;

		SpecialEffect.DeleteSprite();
		SpecialEffect = null;		
	}
		
	private void UpdateSyncUIToScreenPosition()
	{
		// Maps the badge's UI-camera position through viewport space into the battle camera, then
		// to screen space. The result goes into the static property, which keeps the value from
		// the last update.
		Vector2 ViewportPosition = (Vector2)UICameraObject.GetCamera().WorldToViewportPoint(BaseTargetPosition);
		Vector3 ST_SyncBaseBattlePos = BattleCameraObject.GetCamera().ViewportToWorldPoint(ViewportPosition);
		SyncBaseBattlePosition = CalcCamera.GlobalToScreen(ST_SyncBaseBattlePos);
	}
	
	/// <summary>
	/// inStart is true on init and restore, so state changes made then skip the sound and special
	/// effect.
	/// </summary>
	private void UpdateSynchroValue(bool inStart)
	{
		int State = BadgeState;
		// The badge shows only from 1000 upward, and only when synchro is enabled. If special
		// moves are disabled, State keeps its previous value.
		if (BattleManagerObject.Param.SyncValue < 1000 || BattleParam.GetBattleParam.IsSynchroEnable == false)
		{ // シナት星アスーク「用×ゲーター有効
			State = 0;
		}else{ // 0M表示 
			if (BattleParam.GetBattleParam.IsSpecialEnabel)
			{ // 特殊技源後H0 
				// 最大同期値は直接F定（コードは「Hト系） 
				if (BattleManagerObject.Param.SyncValue == cMaxNumber)
				{
					State = 3;
				}else if (BattleManagerObject.Param.SyncValue >= 2000)
				{
					State = 2;
				}else if (BattleManagerObject.Param.SyncValue >= 1000)
				{
					State = 1;
				}
			}
		}
		
		// Visuals change only on a state change. Setting BadgeState to -1 before a call makes any
		// state from 0 to 3 redraw.
		if (State != BadgeState)
		{ // 愛の管理 
			BadgeState = State;
			
			switch (BadgeState)
			{
			case 0:
				{ // 0M非表示 
					UISprite.SetShow(false);
					UISprite.SetActive(false);
				}
				break;
			case 1:
				{ // 0M表示 
					UISprite.SetActive(true);
					UISprite.SetShow(true);
					UISprite.PlayAnimation(BadgeBaseAnimID + (BadgeState - 1), true);
					if (!inStart)
					{ // 特米環源SE+演出
						BattleUtility.BattlePlaySE(SoundManager.eSELabel.SE_partnerbadgeon2);
						SpecialEffect.SetActive(true);
						SpecialEffect.SetShow(true);
						SpecialEffect.PlayAnimation((int)eSyncAnimID.SpeciapEffect, true);
					}
				}
				break;
			case 2:
				{ // 研グロ·6Mグロ り成んなک
					UISprite.SetActive(true);
					UISprite.SetShow(true);
					UISprite.PlayAnimation(BadgeBaseAnimID + (BadgeState - 1), true);
					if (!inStart)
					{ // 特米環源SE+演出
						BattleUtility.BattlePlaySE(SoundManager.eSELabel.SE_partnerbadgeon2);
						SpecialEffect.SetActive(true);
						SpecialEffect.SetShow(true);
						SpecialEffect.PlayAnimation((int)eSyncAnimID.SpeciapEffect, true);
					}
				}
				break;
			case 3:
				{ // 0り成（スターハック·0Mグロ り成んなک
					UISprite.SetActive(true);
					UISprite.SetShow(true);
					UISprite.PlayAnimation(BadgeBaseAnimID + (BadgeState - 1), true);
					if (!inStart)
					{ // 特米環源SE+演出
						BattleUtility.BattlePlaySE(SoundManager.eSELabel.SE_partnerbadgeon2);
						SpecialEffect.SetActive(true);
						SpecialEffect.SetShow(true);
						SpecialEffect.PlayAnimation((int)eSyncAnimID.SpeciapEffect, true);
					}
				}
				break;
			}
		}
		
		// Only a rise compared with the last stored value starts the effect; a fall just updates
		// the stored value.
		if (BattleManagerObject.Param.SyncValue > BadgeSyncValue)
		{ // ある値V0M中 
			// 研グロ·Eケ 
			ScaleFrame = cScaleFrame;
			SyncEffect.SetActive(true);
			SyncEffect.PlayAnimation((int)eSyncAnimID.Effect, true);
			SyncEffect.SetShow(true);
			SyncBase.PlayAnimation((int)eSyncAnimID.EffectBase);
			
			NumberBaseAnimID = (int)eSyncAnimID.EffectNumber;
		}
				
		BadgeSyncValue = BattleManagerObject.Param.SyncValue;
	}

	public override void DoInitTask()
	{
		
		IsTouch = false;
		
		BadgeState = -1;
		// Storing the current value first keeps the first update from treating the starting value
		// as a rise.
		BadgeSyncValue = BattleManagerObject.Param.SyncValue;
		NumberBaseAnimID = (int)eSyncAnimID.Number;
		
		// ベースの愛 
		bool IsShow = BattleParam.GetBattleParam.IsSynchroEnable;
		// 管理 
		SyncBase.SetShow(IsShow);
		for (int i = 0 ; i < cMaxFigure ; ++ i)
		{ // 共通化 
			NumberSpriteList[i].SetShow(IsShow);
		}
			
		UpdateSynchroValue(true);
		UpdateDraw();
	}
	
	private void UpdateDraw()
	{
		if (IsTouch) //ルソ可、演出停止 //
		{
			return;
		}
		
		float Alpha = 1.0f;
		// Alpha is used as a scale factor, not transparency: the badge is drawn at 1.5 × 0.5 =
		// 0.75 while the partner badge is not displayed.
		if (!BattleManagerObject.PartnerBadge.IsDisp())
		{ // パ?Hナさせていない適写化（基源0M調愛×シンク0M 
			Alpha = 0.5f;
		}
		
		UISprite.Sprite.transform.localScale = new Vector3(1.0f * 1.5f * Alpha, 1.0f * 1.5f * Alpha, 1.0f);
		
		// ©©演出の管理（研グロ） 
		if (ScaleFrame > 0.0f)
		{ // 研グロ中 
			ScaleFrame -= Time.deltaTime;
			if (ScaleFrame <= 0.0f)
			{ // 研グロ完X 
				ScaleFrame = 0.0f;
				
				SyncBase.PlayAnimation((int)eSyncAnimID.Base);
				NumberBaseAnimID = (int)eSyncAnimID.Number;
			}
			
			// 米Hでの母 
			float Scale = Utility.Smooth(1.0f, 1.25f, (cScaleFrame - ScaleFrame) / cScaleFrame);
			
			for (int i = 0 ; i < 4 ; ++ i)
			{ // とりあえず研グロはマトFCx4倍にキス 
				NumberSpriteList[i].Sprite.transform.localScale = new Vector3(1.0f 
					* 1.5f * Scale, 1.0f * 1.5f * Scale, 1.0f);
			}
		}
		
		// 同期値書@（©©適写化の前に米並la 
		int Value = BadgeSyncValue;	// 最大28.82.616.384 
		float Power = 1000;	// 4ケH 
		// Splits the value into four decimal digits from thousands down. For 2345: 2345/1000 = 2
		// leaves 345, then 3, then 4, then 5. Values up to 3000 always fit.
		for (int i = 0 ; i < cMaxFigure ; ++ i)
		{ // 符號無愛位基 
			int Figure = (int)(Value / Power);	// 符號.0-9 
			NumberSpriteList[i].PlayAnimation(NumberBaseAnimID + Figure);
			Value %= (int)Power;
			Power /= 10.0f;
		}
		
		// 先旨りH数値0のみころナ
		if (SyncBase.IsShow())
		{
			// Below 1000 the leading zero is hidden, so 0850 shows as 850. This only applies while
			// the counter base is visible.
			if (BadgeSyncValue < 1000)
			{
				NumberSpriteList[0].SetShow(false);
			}else{
				NumberSpriteList[0].SetShow(true);
			}
		}
		
		// フィニル久ルソ画メ0M後のベース位置換算 
		UpdateSyncUIToScreenPosition();
	}
		
	private void CheckTouch()
	{
		// Touches are ignored while the badge is inactive or after a touch has already started a
		// partner battle.
		if (!UISprite.IsActive() || IsTouch)
		{ // 非表示 
			return;
		}
		
		if (BadgeSyncValue < 1000)
		{ // 同期値が1000以上お無い場合 
			return;
		}
		
		if (!BattleParam.GetBattleParam.IsSpecialEnabel)
		{ // 特殊技の利用可性
			return;
		}
		
		if (!BattleManagerObject.IsCommonTouch)
		{ // 「Aない 
			return;
		}
		
		Vector2 InputPosition = BattleManagerObject.CommonTouchPosition;
		
		Vector2 UIPosition = BasePosition;
		
		// The hit test accepts points within 40 units of BasePosition on each axis, edges
		// included.
		float Diff = cSize*0.5f;
		if (InputPosition.x < UIPosition.x - Diff || InputPosition.x > UIPosition.x + Diff){ return; }
		if (InputPosition.y < UIPosition.y - Diff || InputPosition.y > UIPosition.y + Diff){ return; }
		
		// The current state is passed to StartPartnerBattle. Only a true result plays the sound
		// and sets IsTouch, which freezes UpdateTask.
		if (BattleManagerObject.StartPartnerBattle(BadgeState))
		{ // Eア缶離子ル久ル開X 
			BattleUtility.BattlePlaySE(SoundManager.eSELabel.SE_partnerbadgeon1);
			IsTouch = true;
		}
	}
	
	/// <summary>
	/// Clearing IsTouch lets UpdateTask run again, and SetSpecial(false) rebuilds the display from
	/// the current sync value.
	/// </summary>
	public void ClearIsSpecial()
	{
		IsTouch = false;
		SetSpecial(false);
	}
	
	public void SetSpecial(bool inIsSpecial)
	{
		if (inIsSpecial)
		{
			UISprite.SetActive(false);
			UISprite.SetShow(false);
			
			SpecialEffect.SetShow(false);
			
			SyncEffect.SetShow(false);
			SyncEffect.SetActive(false);
			// The counter base is reset to its normal animation before hiding, so it does not
			// reappear mid-effect.
			SyncBase.PlayAnimation((int)eSyncAnimID.Base);
			SyncBase.SetShow(false);
			for (int i = 0 ; i < cMaxFigure ; ++ i)
			{ // 共通化 
				NumberSpriteList[i].SetShow(false);
			}
		}else{
			// Forcing -1 makes the following UpdateSynchroValue apply the badge visuals again,
			// without sound because inStart is true.
			BadgeState = -1;
			
			// ベースの愛 
			if (BattleParam.GetBattleParam.IsSynchroEnable)
			{
			SyncBase.SetShow(true);
			for (int i = 0 ; i < cMaxFigure ; ++ i)
			{ // 共通化 
				NumberSpriteList[i].SetShow(true);
			}
			}
			
			
			UpdateSynchroValue(true);
			UpdateDraw();
		}
	}
	
	// タスクのA新
	public override void UpdateTask()
	{
		// ルソ可ノ禮ル久につきA新 
		if (IsTouch)
		{
			return;
		}
		
		UpdateSynchroValue(false);
		CheckTouch();
		UpdateDraw();
	}
}
