/*
 * Runs one equipped battle badge as a Unity component. The static EntryBadge and ReEntryBadge
 * build up to six badges from a badge set chosen by the enemy set, and fill Param, index, ID,
 * level and slot before Unity calls Start. Start caches the battle manager and UI camera, builds
 * the psychic for the badge's psychics type, allocates hidden sprite pools, positions the badge
 * and posts a first request. PostRequest only stores a request; HandleRequest later turns it into
 * Status and clears it, starting boot-timer or pair-condition tasks on the way. Each frame
 * DoBadgeUpdate refreshes colour and effects and reacts to input, IsBoot and BootBadge check and
 * launch the psychic, and UsePsychics drains the gauge.
 */
using UnityEngine;

public class BattleBadge : MonoBehaviour
{
	/// <summary>
	/// Cached in Start before SetUpPsychic, because the SHIKI and BEAT cases read the current enemy
	/// set through it; almost every other method also dereferences it, so they can only run after
	/// Start.
	/// </summary>
	protected BattleManager BattleManagerObject{ get; set; }

	/// <summary>
	/// Param, BadgeIndex, ID, Level and Slot are filled by CreateBadgeObject right after
	/// AddComponent, before Unity calls Start, so Start and SetUpPsychic can already read them.
	/// </summary>
	public BadgeParam.BadgeData Param{ get; set; }

	public PsychicsBase Psychics{ get; set; }
	public int BadgeIndex{ get; set; }

	public int ID{ get; set; }

	public int Level{ get; set; }

	public PlayerParam.eBadgeSlotType Slot{ get; set; }


	protected Camera UICameraBase{ get; set; }

	protected UICamera UICameraObject{ get; set; }

	protected int UILayer{ get; set; }

	/// <summary>
	/// Created in Start; RemoveBadge, SetSpecial, IsBoot and the per-frame update all call it
	/// without a null check.
	/// </summary>
	public BadgeExecEffect ExecEffect{ get; set; }

	private BadgeTimeDrawTask TimeDrawTask{ get; set; }

	protected BadgeConditionDrawTask ConditionDrawTask{ get; set; }

	/// <summary>
	/// BasePosition is in screen space and is the centre for hits in IsCheckTouch; BadgePosition is
	/// the same point after CalcCamera.ScreenToGlobal.
	/// </summary>
	public Vector2 BasePosition{ get; set; }

	public Vector3 BadgePosition{ get; set; }

	/// <summary>
	/// Rewritten on each DoBadgeUpdate that gets past the special check: full alpha while the
	/// badge's slot is active, alpha 0.25 otherwise.
	/// </summary>
	public Color BaseColor{ get; set; }

	private static Color cEnableColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);

	private static Color cDisableColor = new Color(1.0f, 1.0f, 1.0f, 0.25f);

	protected bool IsChangeActive{ get; set; }

	protected bool IsPartnerBadge{ get; set; }

	/// <summary>
	/// Set to cShakeFrame (0.25) by SetupBootShake and handed to the exec effect and the countdown
	/// task as the shake length.
	/// </summary>
	public float ShakeFrame{ get; set; }

	public AnimSprite BadgeSprite{ get; set; }

	protected AnimSprite DisableSprite{ get; set; }

	/// <summary>
	/// Pools sized once in SetUpBadgeSprite; BorrowSprite and BorrowSpriteGauge lend inactive
	/// entries and ReturnSprite frees them again.
	/// </summary>
	protected AnimSprite[] SpriteList{ get; set; }

	protected AnimSprite[] GaugeSpriteList{ get; set; }

	/// <summary>
	/// Within this class Status is set only by Start (INIT) and by HandleRequest from the pending
	/// Request.
	/// </summary>
	public eBadgeState Status{ get; set; }

	public eBadgeRequest Request{ get; set; }

	public bool IsPartnerBadgeOnly{ get; set; }

	protected bool IsSetColor{ get; set; }

	/// <summary>
	/// UseNow is the remaining gauge and UseMax its capacity; an EXEC request refills UseNow to
	/// UseMax, UsePsychics drains it, and for any gauge type other than NORMAL a zero UseNow blocks
	/// booting in IsValidBadge.
	/// </summary>
	public float UseNow{ get; set; }

	public float UseMax{ get; set; }

	public static float DrawPriority { get { return 40.1f; } }

	protected const int cDisableAnimID = 39;
	public const float cTouchBadgeSize = 48.0f;
	private const float cShakeFrame = 0.25f;
	private const float cShakeOffset = 3.0f;

	/// <summary>
	/// Tears the badge down: deletes the icon and overlay, unregisters each pooled sprite from the
	/// time-stop list that SetUpBadgeSprite added it to before deleting it, drops the pools and
	/// task references, removes the exec effect and destroys the GameObject. ReEntryBadge calls it
	/// for every badge before rebuilding the list.
	/// </summary>
	public virtual void RemoveBadge()
	{
		BadgeSprite.DeleteSprite();
		DisableSprite.DeleteSprite();

		// A pool stays null when SetUpBadgeSprite counted zero sprites of that kind, hence the
		// checks.
		if(SpriteList != null){
			foreach(AnimSprite sprite in SpriteList){
				BattleUtility.RemoveTimeStopSprite(sprite.Sprite);
				sprite.DeleteSprite();
			}
		}
		SpriteList = null;

		if(GaugeSpriteList != null){
			foreach(AnimSprite sprite in GaugeSpriteList){
				BattleUtility.RemoveTimeStopSprite(sprite.Sprite);
				sprite.DeleteSprite();
			}
		}
		GaugeSpriteList = null;

		ExecEffect.RemoveEffect();
		TimeDrawTask = null;
		ConditionDrawTask = null;
		Destroy(gameObject);
	}

	/// <summary>
	/// Releases the psychic's texture while Psychics is still set, then runs the full RemoveBadge
	/// teardown; Psychics is null for unmapped psychics types.
	/// </summary>
	public virtual void ReleaseTexture()
	{
		if(Psychics != null){
			Psychics.ReleaseTexture();
		}
		RemoveBadge();
	}
	

	/// <summary>
	/// Names the icon sprite from NameID padded to three digits (NameID 7 gives "Badge_007") and
	/// builds the overlay from the battle prefab's "Touch" entry playing cDisableAnimID. Both go on
	/// the UI camera and layer and start hidden; the overlay also stays inactive until
	/// SetPartnerBaegeOnly shows it.
	/// </summary>
	public virtual void CreateBadgeSprite(SpritePrefab.PrefabInfo inPrefabInfo)
	{
		string path = string.Format("{0:000}", Param.NameID);
		BadgeSprite = new AnimSprite(inPrefabInfo.CreateSprite(Vector2.zero, "Badge_" + path));
		BadgeSprite.Sprite.SetCamera(UICameraBase);
		BadgeSprite.Sprite.gameObject.layer = UILayer;
		BadgeSprite.Hide(true);

		SpritePrefab battlePrefab = BattleManager.GetBattleManager.BattlePrefab;
		SpritePrefab.PrefabInfo touchInfo = battlePrefab.FindSpritePrefab("Touch");

		DisableSprite = new AnimSprite(touchInfo.CreateSprite(Vector3.zero,  cDisableAnimID));
		DisableSprite.PlayAnimation(cDisableAnimID);
		DisableSprite.Sprite.SetCamera(UICameraBase);
		DisableSprite.Sprite.gameObject.layer = UILayer;
		DisableSprite.Hide(true);
		DisableSprite.SetActive(false);
	}

	/// <summary>
	/// Picks the psychic class from Param.PsychicsID and passes this badge to its constructor. Some
	/// types share a class: the five heal, restore and recover types all use PsychicsRecovery, and
	/// both CHARGELASER types use LaserNova. An unlisted type leaves Psychics null, so IsValidBadge
	/// fails and UpdateInputPsychic returns early: the badge can never boot.
	/// </summary>
	private void SetUpPsychic()
	{
		Psychics = null;
		switch(Param.PsychicsID){

		case BadgeParam.ePsychicsType.FIREWAVE_D:  Psychics = new Pyrokinesis(this);  break;
		case BadgeParam.ePsychicsType.FIRESTORM_P: Psychics = new FireStomeP(this);  break;

		case BadgeParam.ePsychicsType.STRAIGHTSHOT_T: Psychics = new BulletShotTouch(this); break;
		case BadgeParam.ePsychicsType.STRAIGHTSHOT_S: Psychics = new EnergeShot(this);      break;

		case BadgeParam.ePsychicsType.BOOMERANGSHOT_T: Psychics = new PatrolShotT(this); break;
		case BadgeParam.ePsychicsType.BOOMERANGSHOT_S: Psychics = new PatrolShotS(this); break;

		case BadgeParam.ePsychicsType.BURSTSHOT_P: Psychics = new BurstShot(this); break;

		case BadgeParam.ePsychicsType.PSYCHOKINESIS_D: Psychics = new PsychokinesisD(this); break;
		case BadgeParam.ePsychicsType.PSYCHOKINESIS_S: Psychics = new PsychokinesisS(this); break;
		case BadgeParam.ePsychicsType.PSYCHOKINESIS_T: Psychics = new PsychokinesisT(this); break;
			
		case BadgeParam.ePsychicsType.PSYCHOQUAKE_K:   Psychics = new EarthShake(this); break;
		case BadgeParam.ePsychicsType.PSYCHOTYPHOON_M: Psychics = new Twister(this); break;
			
		case BadgeParam.ePsychicsType.SWORD_SLASH_S: Psychics = new ShockWave(this); break;
		case BadgeParam.ePsychicsType.SWORD_SLASH_D: Psychics = new MassiveSmash(this);  break;
			
		case BadgeParam.ePsychicsType.SWORD_PIERCE_T: Psychics = new ThrustLance(this); break;
		case BadgeParam.ePsychicsType.SWORD_PIERCE_S: Psychics = new StrikeSpear(this); break;
		case BadgeParam.ePsychicsType.SWORD_PIERCE_R: Psychics = new StardustRapier(this); break;
			
		case BadgeParam.ePsychicsType.SWORD_SYORYU_S: Psychics = new VolcanicUpper(this); break;
		case BadgeParam.ePsychicsType.SWORD_KABUTO_S: Psychics = new GraveMarker(this); break;
			
		case BadgeParam.ePsychicsType.SWORD_SLASH_Z: Psychics = new VortexSaberCircle(this); break;
		case BadgeParam.ePsychicsType.SWORD_SLASH_M: Psychics = new VortexSaberMike(this);   break;
			
		case BadgeParam.ePsychicsType.VEROCITYATTACK_D: Psychics = new VelocityAttack(this); break;
			
		case BadgeParam.ePsychicsType.REBOUNDTACKLE_D: Psychics = new VelocityClash(this); break;
			
		case BadgeParam.ePsychicsType.TELEPORTDASH_D: Psychics = new Invisble(this); break;
		case BadgeParam.ePsychicsType.TELEPORT_T: Psychics = new Teleport(this);  break;
			
		case BadgeParam.ePsychicsType.PSYCHOTERRITORY_S: Psychics = new Entanglement(this); break;
			
		case BadgeParam.ePsychicsType.LINETHUNDER_S: Psychics = new LightningVolt(this); break;
		case BadgeParam.ePsychicsType.PSYCHOTHUNDER_T: Psychics = new LightningArrestor(this); break;
			
		case BadgeParam.ePsychicsType.ICEPILLAR_S: Psychics = new PiercingPillarSlash(this); break;
		case BadgeParam.ePsychicsType.ICEPILLAR_R: Psychics = new PiercingPillarRepeat(this); break;
			
		case BadgeParam.ePsychicsType.FIREBARRIER_P: Psychics = new FireBarrier(this);    break;
		case BadgeParam.ePsychicsType.WATERBARRIER_P: Psychics = new AquaBarrier(this);   break;
		case BadgeParam.ePsychicsType.DARKBARRIER_R:  Psychics = new NegativeBarrier(this); break;

		case BadgeParam.ePsychicsType.HEAL_BT: Psychics = new PsychicsRecovery(this);  break;
		case BadgeParam.ePsychicsType.RESTORE_BT: Psychics = new PsychicsRecovery(this);  break;
		case BadgeParam.ePsychicsType.HEAL_AT: Psychics = new PsychicsRecovery(this); break;
		case BadgeParam.ePsychicsType.RECOVER_AUTO: Psychics = new PsychicsRecovery(this); break;
		case BadgeParam.ePsychicsType.HEAL_SPECIAL_AT: Psychics = new PsychicsRecovery(this); break;

		case BadgeParam.ePsychicsType.OPTICALHOLD_P: Psychics = new HolyLight(this); break;

		case BadgeParam.ePsychicsType.FIREHOLD_K: Psychics = new Ignition(this);  break;
		case BadgeParam.ePsychicsType.ICEHOLD_R:  Psychics = new Frostbiten(this); break;
		case BadgeParam.ePsychicsType.ICEBIND_P:  Psychics = new Freeze(this); break;
		case BadgeParam.ePsychicsType.ROCKBIND_T: Psychics = new RockBind(this); break;

		case BadgeParam.ePsychicsType.FIREBALL_S:    Psychics = new FlamePoint(this); break;
		case BadgeParam.ePsychicsType.THUNDERBALL_Z: Psychics = new SparkPoint(this); break;
		case BadgeParam.ePsychicsType.WATERBALL_T:   Psychics = new SplashPoint(this); break;

		case BadgeParam.ePsychicsType.ELECTRICGEN_K: Psychics = new DischargeRub(this); break;
		case BadgeParam.ePsychicsType.ELECTRICGEN_R: Psychics = new DischargeRepeat(this); break;

		case BadgeParam.ePsychicsType.PSYCHOFALL_T: Psychics = new ApportTouch(this); break;
		case BadgeParam.ePsychicsType.PSYCHOFALL_Z: Psychics = new ApportCircle(this); break;

		case BadgeParam.ePsychicsType.LIME_T: Psychics = new LimeSummoning(this); break;

		case BadgeParam.ePsychicsType.PSYCHOBOMB_T: Psychics = new TimeBomb(this); break;
		case BadgeParam.ePsychicsType.FIREWORKS_P:  Psychics = new Explosion(this); break;
		case BadgeParam.ePsychicsType.OBJECTBOMB_P: Psychics = new PressurizeMine(this); break;

		case BadgeParam.ePsychicsType.CHARGELASER_P:  Psychics = new LaserNova(this); break;
		case BadgeParam.ePsychicsType.CHARGELASER_PP: Psychics = new LaserNova(this); break;

		case BadgeParam.ePsychicsType.BLACKHOLL_P: Psychics = new Sweeper(this); break;
		case BadgeParam.ePsychicsType.BLACKHOLL_Z: Psychics = new BlackHole(this); break;

		case BadgeParam.ePsychicsType.LOCKONTHUNDER_T: Psychics = new ThunderBolt(this); break;
		case BadgeParam.ePsychicsType.LOCKONTHUNDER_D: Psychics = new ThunderStorm(this); break;
		case BadgeParam.ePsychicsType.LOCKONTHUNDER_P: Psychics = new ThunderCloud(this); break;

		case BadgeParam.ePsychicsType.STREETLIVE_M: Psychics = new StreetLive(this); break;

		case BadgeParam.ePsychicsType.BADGEFORMATION_PBT: Psychics = new PsychicsIrregularNote(this); break;

		// SHIKI and BEAT each pick a different class when the current enemy set is one specific
		// boss set (BOS_00 and BOS_00_01 respectively); every other enemy set gets the plain
		// class.
		case BadgeParam.ePsychicsType.SHIKI:
			if(BattleManagerObject.Param.CurrentEnemySetID == mm.EMonsterSet.BOS_00){
				Psychics = new PsychicsShikiBat(this);
			}else{
				Psychics = new PsychicsShiki(this);
			}
			break;
		case BadgeParam.ePsychicsType.JOSHUA_A: Psychics = new PsychicsJoshuaA(this); break;
		case BadgeParam.ePsychicsType.JOSHUA_B: Psychics = new PsychicsJoshuaB(this); break;
		case BadgeParam.ePsychicsType.BEAT: 
			if(BattleManagerObject.Param.CurrentEnemySetID == mm.EMonsterSet.BOS_00_01){
				Psychics = new PsychicsBeatBat(this);
			}else{
				Psychics = new PsychicsBeat(this);
			}
			break;
		// Within SetUpPsychic, only this path calls CreateBadgeSprite, using an "Other" prefab
		// registered here on demand, so a badge without a psychic still gets an icon.
		default:
			SpritePrefab battlePrefab = BattleManager.GetBattleManager.BattlePrefab;
			SpritePrefab.PrefabInfo inPrefabInfo = battlePrefab.AddSpritePrefab("Other", "Player/psychics/BtlPsy_Other");
			CreateBadgeSprite(inPrefabInfo);
			break;
		}
	}

	/// <summary>
	/// Sizes the pools by adding up the fixed sprite counts of each helper this badge will use. A
	/// time boot or reboot adds the countdown's plain and gauge counts, the ranking effect is
	/// always counted, a PAIR gauge adds BattleBadgePair's count and a PAIR boot adds the condition
	/// task's. For example, a TIME-boot badge with a PAIR gauge gets BadgeTimeDrawTask.UseSpriteNum
	/// + BadgeRankingEffect.UseSpriteNum + BattleBadgePair.UseSpriteNum plain sprites.
	/// </summary>
	private void SetUpBadgeSprite()
	{
		SpritePrefab battlePrefab = BattleManager.GetBattleManager.BattlePrefab;
		int useNum = 0;
		int useGaugeNum = 0;

		if(Param.BootType == BadgeParam.eBadgeBootType.TIME || Param.ReBootType == BadgeParam.eBadgeReBootType.TIME){
			useNum += BadgeTimeDrawTask.UseSpriteNum;
			useGaugeNum += BadgeTimeDrawTask.UseGaugeSpriteNum;
		}

		useNum += BadgeRankingEffect.UseSpriteNum;

		if(Param.GaugeType == BadgeParam.eBadgeGaugeType.PAIR){
			useNum += BattleBadgePair.UseSpriteNum;
		}

		if(Param.BootType == BadgeParam.eBadgeBootType.PAIR){
			useNum += BadgeConditionDrawTask.UseSpriteNum;
		}

		// Each pooled sprite starts hidden and inactive, which is the state BorrowSprite looks
		// for, and is registered as a time-stop sprite; RemoveBadge undoes that registration.
		if(useNum > 0){
			SpriteList = new AnimSprite[useNum];
			SpritePrefab.PrefabInfo spriteInfo = battlePrefab.FindSpritePrefab("Touch");
			for(int i = 0; i < useNum; ++i){
				SpriteList[i] = new AnimSprite(spriteInfo.CreateSprite(Vector3.zero));
				SpriteList[i].Sprite.SetCamera(UICameraBase);
				SpriteList[i].Sprite.gameObject.layer = UILayer;
				SpriteList[i].Hide(true);
				SpriteList[i].SetActive(false);
				BattleUtility.AddTimeStopSprite(SpriteList[i].Sprite);
			}
		}

		if(useGaugeNum > 0){
			GaugeSpriteList = new AnimSprite[useGaugeNum];
			SpritePrefab.PrefabInfo spriteInfo = battlePrefab.FindSpritePrefab("Gauge");
			for(int i = 0; i < useGaugeNum; ++i){
				GaugeSpriteList[i] = new AnimSprite(spriteInfo.CreateSprite(Vector3.zero));
				GaugeSpriteList[i].Sprite.SetCamera(UICameraBase);
				GaugeSpriteList[i].Sprite.gameObject.layer = UILayer;
				GaugeSpriteList[i].Hide(true);
				GaugeSpriteList[i].SetActive(false);
				BattleUtility.AddTimeStopSprite(GaugeSpriteList[i].Sprite);
			}
		}

	}

	/// <summary>
	/// Adds a ranking-effect task only when the trend type is Normal and the brand is neither None
	/// nor BayBadge. SetNextRound calls this again, so it can run once per round and not only at
	/// Start.
	/// </summary>
	private void SetUpRankingEffect()
	{
		BattleUtility.eTrandType trandType = BattleUtility.GetTrandCurrentType();

		if(trandType != BattleUtility.eTrandType.Normal)
		return;

		if(Param.Brand != PlayerParam.eBrandType.None && Param.Brand != PlayerParam.eBrandType.BayBadge){
			BadgeRankingEffect rankingEffect = new BadgeRankingEffect(this);
			BattleManagerObject.BattleTaskManager.AddTask(rankingEffect);
		}
	}

	//ブーストの条件を判定
	public bool IsBoot()
	{
		// IsValidBadge must pass first, then the psychic's own boot check with true. A non-partner
		// badge whose gauge is not NORMAL is diverted to PsychicsAbsorb while absorption is active
		// and is not booted. Only a badge that gets through plays its start effect and returns
		// true; BootBadge does the actual launch.
		if(! IsValidBadge()) return false;

		if(! Psychics.GetIsBootPsychic(true)) return false;
		
		if( ! IsPartnerBadge && Param.GaugeType != BadgeParam.eBadgeGaugeType.NORMAL ){
			if(PsychicsAbsorb.IsPsychicsAbsorption()){
				PsychicsAbsorb.EntryPsychicsAbsorption(this);
				return false;
			}
		}
		
		ExecEffect.SetStartEffect();
		return true;
	}

	//ブースト出来る状態か(ブースト時の追加条件でなく本当に動作可能な状態かどうか)
	private bool IsValidBadge()
	{
		// Checks run in order and the first failure returns false: a psychic exists, its slot is
		// active, Status is EXEC, the psychics task manager does not report the psychic as an
		// enabled task, a non-NORMAL gauge still has UseNow above zero, the land and stun checks
		// pass, and the battle is neither special nor the badge partner-only.
		if(Psychics == null) return false;

		if(! GetIsActive()) return false;
		
		if(Status != eBadgeState.EXEC ) return false;
		
		if(BattleManagerObject.PsychicsTaskManager.IsEnableTask(Psychics) ) return false;
		
		if(Param.GaugeType != BadgeParam.eBadgeGaugeType.NORMAL){
			if(UseNow <= 0) return false;
		}

		if(! Psychics.IsCheckLandOnly()) return false;
		
		if(! Psychics.GetIsBootStun()) return false;
		
		if(BattleManagerObject.IsSpecial() || IsPartnerBadgeOnly) return false;

		return true;
	}

	//バッジ描画するか
	public bool IsDisp()
	{
		// Hidden while waiting to boot or reboot and after being lost; INIT, EXEC and DISABLE
		// badges are drawn.
		bool isDisp = true;
		
		switch(Status){
		case eBadgeState.BOOT:
		case eBadgeState.REBOOT:
		case eBadgeState.LOST:
			isDisp = false;
			break;
		}

		return isDisp;
	}
	

	/// <summary>
	/// Resets the psychic and queues it on the psychics task manager; that task is what
	/// IsValidBadge checks, so a second boot is refused while it is live. The returned action type
	/// comes from the psychic.
	/// </summary>
	public eActionType BootBadge()
	{
		Psychics.BootInitPsychics();
		BattleManagerObject.PsychicsTaskManager.AddTask(Psychics);
		return Psychics.PsychicAction;
	}

	/// <summary>
	/// Posting only records the request; nothing changes until HandleRequest runs. RECOVER is never
	/// stored: it is replaced by whatever FirstBootRequest picks for this badge, with the SE, so a
	/// recovered badge restarts its boot cycle as it did at battle start.
	/// </summary>
	public void PostRequest(eBadgeRequest inRequest)
	{
		if(inRequest == eBadgeRequest.RECOVER){
			FirstBootRequest();
			inRequest = Request;
			BattleUtility.BattlePlaySE(SoundManager.eSELabel.SE_psy_full);
		//あり得ないけど…
		}else if(inRequest == eBadgeRequest.REBOOT && Param.ReBootType == BadgeParam.eBadgeReBootType.NONE){
			inRequest = eBadgeRequest.DISABLE;
		}

		// An EXEC request drops the countdown and pair-condition task references, so SetSpecial
		// and SetupBootShake stop forwarding to them.
		if(inRequest == eBadgeRequest.EXEC){
			TimeDrawTask = null;
			ConditionDrawTask = null;
		}
		
		Request = inRequest;
	}


	//装備スロットがアクティブかどうか
	public bool GetIsActive()
	{
		// A Main-slot badge is active only while the manager's IsBadgeMainSlot is true, and a
		// Sub-slot badge only while it is false; any other slot type is always active.
		bool isActive = true;

		switch(Slot){	
		case PlayerParam.eBadgeSlotType.Main: isActive = BattleManagerObject.IsBadgeMainSlot; break;
		case PlayerParam.eBadgeSlotType.Sub: isActive = ! BattleManagerObject.IsBadgeMainSlot; break;
		}

		return isActive;
	}

	/// <summary>
	/// Lays badges out left to right, 90 units apart, starting 96 units past the draw rect's left
	/// edge, and zig-zags them in height: even indexes sit 54 units above the bottom edge, odd ones
	/// 78. For example, BadgeIndex 3 gives x = xMin + 96 + 270 = xMin + 366 and y = yMin + 78.
	/// </summary>
	protected virtual Vector2 CalcBasePosition()
	{
		Vector2 basePosition = Vector2.zero;
		Rect screenRect = UICameraObject.GetDrawScreenRect();
		//左端のバッジのx座標
		const float cXOffset = 480.0f / 5;
		//その隣のバッジのx座標
		const float cXDistance = 90.0f;
		//最下から数えて奇数のバッジのy座標
		const float cYOffsetUnder = 54.0f;
		//その上
		const float cYOffsetUpper = 78.0f;

		basePosition.x = screenRect.xMin + cXOffset + (BadgeIndex * cXDistance);
		if(BadgeIndex % 2 == 0){
			basePosition.y = screenRect.yMin + cYOffsetUnder;
		}else{
			basePosition.y = screenRect.yMin + cYOffsetUpper;
		}

		return basePosition;
	}

	/// <summary>
	/// A hit needs a common touch within 48 units of BasePosition; squared lengths are compared to
	/// avoid a square root. For example, a touch 30 right and 40 up is 2500 squared units away,
	/// above 48 × 48 = 2304, so it misses.
	/// </summary>
	public bool IsCheckTouch()
	{
		if(! BattleManagerObject.IsCommonTouch)  return false;
		if( (BasePosition - BattleManagerObject.CommonTouchPosition).sqrMagnitude > (48.0f * 48.0f) ) return false;

		return true;
	}

	/// <summary>
	/// Gives touch feedback without booting. When the psychic passes its boot check called with
	/// false (IsBoot passes true), an EXEC badge that passes the land check plays the input effect;
	/// any other passing badge, for example one still counting down in BOOT, shakes instead.
	/// </summary>
	private void UpdateInputPsychic()
	{
		//動作しないサイコを装備しているはなし
		if(Psychics == null) return;
		//ロストの時はタッチ出来ない
		if(Status == eBadgeState.LOST) return;
		
		bool isLandTouch = false;

		//実行状態かつ地上限定の場合、地上にいないとダメ
		if(Status == eBadgeState.EXEC && Psychics.IsCheckLandOnly()){
			isLandTouch = true;
		}

		if(Psychics.GetIsBootPsychic(false)){
			if(isLandTouch){
				ExecEffect.SetInputEffect();
			}else{
				SetupBootShake();
			}
		}
	}

	/// <summary>
	/// Order matters. The manager and camera are cached before SetUpPsychic and CalcBasePosition
	/// use them, and the gauge and state are reset to INIT/NONE. Sprites, position, effect and
	/// ranking task are created next. FirstBootRequest runs last, so the first pending request
	/// reflects boot type, partner and brand.
	/// </summary>
	public virtual void Start()
	{
		BattleManagerObject = BattleManager.GetBattleManager;
		UICameraObject = UICamera.GetUICamera();
		UICameraBase = UICameraObject.GetCamera();
		UILayer = LayerMask.NameToLayer("UI");

		SetUpPsychic();

		UseNow = UseMax = 0;
		Status = eBadgeState.INIT;
		Request = eBadgeRequest.NONE;

		IsPartnerBadgeOnly = false;
		IsPartnerBadge     = false;
		IsSetColor         = true;

		SetUpBadgeSprite();

		BasePosition = CalcBasePosition();
		BadgePosition = CalcCamera.ScreenToGlobal(BasePosition);

		ExecEffect = new BadgeExecEffect(this);

		TimeDrawTask = null;
		ConditionDrawTask = null;

		SetUpRankingEffect();

		FirstBootRequest();
	}

	/// <summary>
	/// Picks the opening request from the boot type. INSTANT executes at once, unless the gauge is
	/// PAIR, which boots instead. TIME executes at once only when the level's boot time is zero or
	/// less or BadgeAbilityAnyTime holds, and otherwise boots. PAIR always boots. Other boot types
	/// leave Request as it was. The two DISABLE checks come last, so a missing partner or a
	/// disabling brand overrides every case.
	/// </summary>
	private void FirstBootRequest()
	{
		switch(Param.BootType){
		case BadgeParam.eBadgeBootType.INSTANT:
			Request = eBadgeRequest.EXEC;
			if(Param.GaugeType == BadgeParam.eBadgeGaugeType.PAIR)Request = eBadgeRequest.BOOT; 
			break;

		case BadgeParam.eBadgeBootType.TIME:
			if(Param.GetCalcBootTime(Level) <= 0 || BadgeAbilityAnyTime() ){
				Request = eBadgeRequest.EXEC;
			}else{
				Request = eBadgeRequest.BOOT;
			}
			break;
		
		case BadgeParam.eBadgeBootType.PAIR:
			Request = eBadgeRequest.BOOT;
			break;
		}

		//バディがいなかったらこのバッジは無効
		if(BattleManagerObject.BattlePartner == PlayerParam.ePartnerType.None){
			Request = eBadgeRequest.DISABLE;
		}

		//バイバッチがついていないバッジか?
		if(BattleUtility.GetIsBadgeDisableBrand(Param.Brand)){
			Request = eBadgeRequest.DISABLE;
		}
	}
	
	
	/// <summary>
	/// Badges freeze while the battle is paused, stopped or has the active time-stop flag set;
	/// being virtual, subclasses can add conditions.
	/// </summary>
	public virtual bool IsUpdate()
	{
		if(BattleManagerObject.IsPause || BattleManagerObject.IsStop)return false;
		if(BattleManagerObject.IsFlag(BattleManager.eFlag.ACTIVE_TIMESTOP))return false;
		return true;
	}

	/// <summary>
	/// Stricter than IsUpdate: it is also false during preparation and for partner-only badges.
	/// </summary>
	public bool IsUpdateAndBoot()
	{
		if(! IsUpdate()) return false;
		if(BattleManagerObject.IsPreparation) return false;
		if(IsPartnerBadgeOnly) return false;
		return true;
	}

	//純粋に更新する
	public void Update() 
	{
		// Unity calls Update each frame; the work sits in the virtual DoBadgeUpdate so subclasses
		// can extend it.
		DoBadgeUpdate();
	}

	/// <summary>
	/// Returns true only when the full per-frame update ran. Colour is set before the partner-only
	/// and pause checks, so even frozen or partner-only badges dim when their slot is inactive;
	/// only special mode skips it.
	/// </summary>
	public virtual bool DoBadgeUpdate() 
	{
		if(BattleManagerObject.IsSpecial()) return false;

            if (GetIsActive())
            {
                BaseColor = cEnableColor;
            }
            else
            {
                BaseColor = cDisableColor;
            }
		
		//バディ側のバッジはここから先処理を行わない
		if(IsPartnerBadgeOnly)return false;

		if(! IsUpdate())return false;

		UpdateBootShake();

		ExecEffect.UpdateEffect();

		if(! BattleManagerObject.IsPreparation){
			UpdateInputPsychic();

			// SetUpPsychic maps BADGEFORMATION_PBT to PsychicsIrregularNote, so this cast yields
			// that object for this type.
			if(Param.PsychicsID == BadgeParam.ePsychicsType.BADGEFORMATION_PBT && Status == eBadgeState.EXEC){
				PsychicsIrregularNote irregularNote = Psychics as PsychicsIrregularNote;
				irregularNote.IrregularNoteBadgeMove();
			}
		}

		return true;
	}

	/// <summary>
	/// Starts a shake of cShakeFrame length on the exec effect and, while booting or rebooting, on
	/// the countdown task if one exists; a PAIR boot has no countdown task, so only the effect
	/// shakes.
	/// </summary>
	private void SetupBootShake()
	{
		ShakeFrame = cShakeFrame;

		if(Status == eBadgeState.BOOT || Status == eBadgeState.REBOOT){
			//ブースト中などはコマンドは再ブートカウントダウン時のみ持っている
			//なのでliner.NowValueを使う
			if(TimeDrawTask != null){
				TimeDrawTask.SetupBootShake(ShakeFrame);
			}
		}
		ExecEffect.SetBootEffect(ShakeFrame);
	}

	private void UpdateBootShake()
	{
	}

	/// <summary>
	/// Applies the pending request once, clears it and returns what was applied so the caller can
	/// react. NONE, and any request without a case here, leaves Status unchanged.
	/// </summary>
	public eBadgeRequest HandleRequest()
	{
		eBadgeRequest ret = Request;
		
		switch(Request){
		//ブースト化
		case eBadgeRequest.BOOT:
			// A BOOT request starts a countdown task for a TIME boot, passing the level's boot
			// time for both time arguments, or a condition task for a PAIR boot. Status becomes
			// BOOT even for boot types that create neither.
			switch(Param.BootType){
			case BadgeParam.eBadgeBootType.TIME:
				float time = GetCalcBootTime(Level);
				TimeDrawTask = new BadgeTimeDrawTask(this, time, time);
				BattleManagerObject.BattleTaskManager.AddTask(TimeDrawTask);
				break;

			case BadgeParam.eBadgeBootType.PAIR:
				ConditionDrawTask = new BadgeConditionDrawTask(this);  
				BattleManagerObject.BattleTaskManager.AddTask(ConditionDrawTask);
				break;
			}
			Status = eBadgeState.BOOT;
			break;
		
		//再ブースト化
		case eBadgeRequest.REBOOT:
			// A REBOOT only builds a countdown for the TIME reboot type; PostRequest turns REBOOT
			// into DISABLE when the badge has no reboot type.
			switch(Param.ReBootType){
			case BadgeParam.eBadgeReBootType.TIME:
				float time = GetCalcReBootTime(Level);
				TimeDrawTask = new BadgeTimeDrawTask(this, time, time);
				BattleManagerObject.BattleTaskManager.AddTask(TimeDrawTask);
				break;
				
			}
			Status = eBadgeState.REBOOT;
			break;

		//ゲージ待機
		case eBadgeRequest.EXEC:
			// Refills the gauge to the level's maximum; for example, UseMax 5 sets UseNow to 5.
			UseMax = GetCalcUseMax(Level);
			UseNow = UseMax;
			Status = eBadgeState.EXEC;
			break;

		//ロスト化
		case eBadgeRequest.LOST:
			Status = eBadgeState.LOST;
			break;
		
		//ディセーブル化
		case eBadgeRequest.DISABLE:
			Status = eBadgeState.DISABLE;
			break;
		}
		
		Request = eBadgeRequest.NONE;
		
		return ret;
	}

	/// <summary>
	/// Spends one unit of gauge through the integer overload.
	/// </summary>
	public int UsePsychics()
	{
		return UsePsychics(1);
	}

	/// <summary>
	/// UseNow is truncated before subtracting, and the result is clamped to 0..UseMax. For example,
	/// UseNow 3.7 with inUseValue 1 gives 3 − 1 = 2, and spending 5 from 2 clamps to 0. A NORMAL
	/// gauge is never drained and just reports its current value.
	/// </summary>
	public int UsePsychics(int inUseValue)
	{
		if(Param.GaugeType != BadgeParam.eBadgeGaugeType.NORMAL){
			int useValue = (int)UseNow - inUseValue;
			UseNow = Mathf.Clamp(useValue, 0, UseMax);
		}

		return (int)UseNow;
	}

	/// <summary>
	/// Same as the integer version but without truncation, so fractional spends keep their
	/// remainder: 3.7 − 0.5 leaves 3.2.
	/// </summary>
	public float UsePsychics(float inUseValue)
	{
		if(Param.GaugeType != BadgeParam.eBadgeGaugeType.NORMAL){
			float useValue = UseNow - inUseValue;
			UseNow = Mathf.Clamp(useValue, 0.0f, UseMax);
		}

		return UseNow;
	}

	/// <summary>
	/// HandleRequest reads boot time, reboot time and gauge size through these virtual wrappers, so
	/// a subclass can adjust them per level.
	/// </summary>
	protected virtual float GetCalcBootTime(int inLevel)
	{
		return Param.GetCalcBootTime(inLevel);
	}

	protected virtual float GetCalcReBootTime(int inLevel)
	{
		return Param.GetCalcReBootTime(inLevel);
	}

	protected virtual float GetCalcUseMax(int inLevel)
	{
		return Param.GetCalcUseMax(inLevel);
	}

	public virtual void SetPostBattle()
	{
		ExecEffect.HideEffect();
	}

	/// <summary>
	/// Carries a badge into the next round without rebuilding it. A badge still booting or
	/// rebooting on a timer or pair condition has its existing task queued on the battle task
	/// manager again, then the ranking effect is set up again.
	/// </summary>
	public virtual void SetNextRound()
	{
		switch(Status){
		case eBadgeState.BOOT:
			switch(Param.BootType){
			case BadgeParam.eBadgeBootType.TIME: BattleManagerObject.BattleTaskManager.AddTask(TimeDrawTask); break;
			case BadgeParam.eBadgeBootType.PAIR: BattleManagerObject.BattleTaskManager.AddTask(ConditionDrawTask); break;
			}
			break;
		
		case eBadgeState.REBOOT:
			switch(Param.ReBootType){
			case BadgeParam.eBadgeReBootType.TIME: BattleManagerObject.BattleTaskManager.AddTask(TimeDrawTask); break;	
			}
			break;
		
		}

		SetUpRankingEffect();
	}

	/// <summary>
	/// Hides or shows the icon and forwards the special flag to whichever tasks exist. The disable
	/// overlay is only touched while it is active, so leaving special mode does not reveal an
	/// overlay that was switched off.
	/// </summary>
	public virtual void SetSpecial(bool inIsSpecial)
	{
		BadgeSprite.Hide(inIsSpecial);
		if(DisableSprite.IsActive()){
			DisableSprite.Hide(inIsSpecial);
		}
		ExecEffect.SetSpecialStart();
		
		if(TimeDrawTask != null) {
			TimeDrawTask.SetSpecial(inIsSpecial);
		}
		
		if(ConditionDrawTask != null) {
			ConditionDrawTask.SetSpecial(inIsSpecial);
		}
	}

	/// <summary>
	/// In partner-only mode the badge shows its disable overlay and hides its exec effect; leaving
	/// that mode removes the overlay unless Status is DISABLE.
	/// </summary>
	public virtual void SetPartnerBaegeOnly(bool inIsParentOnly)
	{
		IsPartnerBadgeOnly = inIsParentOnly;

		//パートナー側はバディバッジのサイコを一切使わない
		if(inIsParentOnly){
			ExecEffect.HideEffect();
			DisableSprite.SetActive(true);
			DisableSprite.SetShow(true);
		}else{
			//本バッジがはずれ状態なら解除しない
			if(Status != eBadgeState.DISABLE){
				DisableSprite.SetShow(false);
				DisableSprite.SetActive(false);
			}
		}

	}

	//再開時にスペシャルが利用できるかどうか 通常はスペシャルは復帰しない
	public virtual bool IsSpecialBadgeEnable()
	{
		return false;
	}

	public void UseFlash()
	{
		ExecEffect.SetExecEffect();
	}

	/// <summary>
	/// Lends the first inactive pool entry and marks it active. Once every entry is lent it returns
	/// null, which callers must handle; ReturnSprite frees an entry again.
	/// </summary>
	public AnimSprite BorrowSprite()
	{
		//空き状態を探す
		AnimSprite sprite = null;
		foreach(AnimSprite _sprite in SpriteList){
			if(! _sprite.IsActive()){
				sprite = _sprite;
				break;
			}
		}

		//空きスプライトがない場合はNULLを返す
		if(sprite == null){
			return null;
		}

		//アクティブ化
		sprite.SetActive(true);

		return sprite;
	}
	
	/// <summary>
	/// Same pool logic for gauge sprites, which SetUpBadgeSprite only creates for badges with a
	/// time boot or reboot.
	/// </summary>
	public AnimSprite BorrowSpriteGauge()
	{
		//空き状態を探す
		AnimSprite sprite = null;
		foreach(AnimSprite _sprite in GaugeSpriteList){
			if(! _sprite.IsActive()){
				sprite = _sprite;
				break;
			}
		}
		
		//空きスプライトがない場合はNULLを返す
		if(sprite == null){
			return null;
		}
		
		//アクティブ化
		sprite.SetActive(true);
		
		return sprite;
	}
	
	/// <summary>
	/// Being inactive is what marks the sprite free for the next borrow, so both calls are needed.
	/// </summary>
	public void ReturnSprite(AnimSprite inReturnSprite)
	{
		inReturnSprite.SetShow(false);
		inReturnSprite.SetActive(false);
	}
	
	/// <summary>
	/// Builds one badge GameObject for slot inBadgeIndex of a badge set. The component added
	/// depends on gauge type: NORMAL and TIMEVIEW share BattleBadgeGauge, and unlisted types get
	/// BattleBadgeNormal. Its fields are filled immediately, before Unity calls Start on it.
	/// </summary>
	private static BattleBadge CreateBadgeObject(PlayerParam.SetBadgeData inSetBadgeData, int inBadgeIndex)
	{
		PlayerParam.SetBadgeInfo setBadgeInfo = inSetBadgeData.SetBadgeArray[inBadgeIndex];

		//バッジがない場合はnullを返す
		if(setBadgeInfo.ID == 65535){
			return null;
		}

		BadgeParam.BadgeData badgeParamData = BadgeParam.GetBadgeData(setBadgeInfo.ID);

		GameObject gameObject = new GameObject("Badge");
		switch(badgeParamData.GaugeType){
		case BadgeParam.eBadgeGaugeType.NORMAL: gameObject.AddComponent("BattleBadgeGauge"); break;
		case BadgeParam.eBadgeGaugeType.TIMEVIEW: gameObject.AddComponent("BattleBadgeGauge"); break;
		case BadgeParam.eBadgeGaugeType.STOCK: gameObject.AddComponent("BattleBadgeStock"); break;
		case BadgeParam.eBadgeGaugeType.PAIR: gameObject.AddComponent("BattleBadgePair"); break;
		default: gameObject.AddComponent("BattleBadgeNormal"); break;
		}

		BattleBadge battleBadge = gameObject.GetComponent ("BattleBadge") as BattleBadge;
		battleBadge.Param = badgeParamData;
		battleBadge.BadgeIndex = inBadgeIndex;
		battleBadge.ID = setBadgeInfo.ID;
		battleBadge.Level = setBadgeInfo.Level;
		battleBadge.Slot = setBadgeInfo.Slot;

		return battleBadge;
	}

	protected void PreEntryPsychics()
	{
	}

	/// <summary>
	/// Registers the badge's ability with BattleAbility under this badge's index, unless AbilityID
	/// is 9999 or the brand disables the badge; ReEntryBadge repeats this for kept badges each
	/// round.
	/// </summary>
	protected void EntryAbility()
	{
		if(Param.AbilityID == 9999) return;
		
		if(! BattleUtility.GetIsBadgeDisableBrand(Param.Brand)){
			BattleAbility.GetBattleAbility.SetupAbility((AbilityParam.eAbilityID)Param.AbilityID, PlayerParam.ePartnerType.None, BadgeIndex);
		}
	}

	/// <summary>
	/// Returns true when the current enemy set is one of the listed Pig sets and this badge's ID
	/// differs from the one listed for it; any other enemy set gives false. For example, under
	/// Pig_10 ID 86 gives false and any other ID gives true.
	/// </summary>
	public bool CheckPigNoizeBattle()
	{
		mm.EMonsterSet currentEnemySet = BattleManagerObject.Param.CurrentEnemySetID;
		
		int pigBadge = -1;
		
		switch(currentEnemySet)
		{
		case mm.EMonsterSet.Pig_10 : pigBadge =  86; break;
		case mm.EMonsterSet.Pig_11 : pigBadge = 107; break;
		case mm.EMonsterSet.Pig_12 : pigBadge = 99;  break;
		case mm.EMonsterSet.Pig_13 : pigBadge = 139; break;
		case mm.EMonsterSet.Pig_14 : pigBadge = 186; break;
		case mm.EMonsterSet.Pig_15 : pigBadge =  84; break;
		case mm.EMonsterSet.Pig_16 : pigBadge = 200; break;
		case mm.EMonsterSet.Pig_17 : pigBadge = 157; break;
		case mm.EMonsterSet.Pig_18 : pigBadge = 265; break;
		case mm.EMonsterSet.Pig_19 : pigBadge =   5; break;
		case mm.EMonsterSet.Pig_20 : pigBadge =  61; break;
		}

		if(pigBadge >= 0){
			if(ID != pigBadge){
				return true;
			}
		}

		return false;
	}

	//装備感情でスロット切り替えが必要かどうかを判定する
	private static void BadgeNeedSlotChange()
	{
		// Resets IsNeedSlotChange, then sets it when any badge in BadgeList is equipped in the Sub
		// slot; with only Main or other slots it stays false.
		BattleManager battleManager = BattleManager.GetBattleManager;
		BattleParam battleParam = BattleParam.GetBattleParam;

		bool isMainSlotBadgeEquip = false;

		battleParam.IsNeedSlotChange = false;

		foreach(BattleBadge battleBadge in battleManager.BadgeList){
			if(battleBadge.Slot == PlayerParam.eBadgeSlotType.Sub){
				isMainSlotBadgeEquip = true;
				break;
			}
		}

		if(isMainSlotBadgeEquip){
			battleParam.IsNeedSlotChange = true;
		}else{
			return;
		}
	}

	/// <summary>
	/// Checks three badge groups by NameID: 213–218 (six), 219–221 (three) and 222–226 (five). A
	/// group's flag is raised only when every distinct NameID of that group is present, and the
	/// bool arrays make duplicates count once. For example, two badges with NameID 213 plus 214–217
	/// give numA 5, so IsBadgeBlackSix stays false.
	/// </summary>
	private static void BadgeEquipSpecialCheck()
	{
		BattleManager battleManager = BattleManager.GetBattleManager;
		BattleParam battleParam = BattleParam.GetBattleParam;

		battleParam.IsBadgeBlackSix = false;
		int numA = 0;
		bool[] isBadgeEquipA = new bool[6];
		
		battleParam.IsBadgeFreeThree = false;
		int numB = 0;
		bool[] isBadgeEquipB = new bool[3];
		
		battleParam.IsBadgeInvincibleFive = false;
		int numC = 0;
		bool[] isBadgeEquipC = new bool[5];

		foreach(BattleBadge battleBadge in battleManager.BadgeList){
			if(battleBadge.Param.NameID < 213 || battleBadge.Param.NameID > 226){
				continue;
			}

			//黒い六成員
			if(battleBadge.Param.NameID >= 213 && battleBadge.Param.NameID <= 218){
				int index = battleBadge.Param.NameID - 213;
				if(isBadgeEquipA[index] == false){
					isBadgeEquipA[index] = true;
					numA++;
				}
				continue;
			}
			//フリーの3人成員
			if(battleBadge.Param.NameID >= 219 && battleBadge.Param.NameID <= 221){
				int index = battleBadge.Param.NameID - 219;
				if(isBadgeEquipB[index] == false){
					isBadgeEquipB[index] = true;
					numB++;
				}
				continue;
			}

			if(battleBadge.Param.NameID >= 222 && battleBadge.Param.NameID <= 226){
				int index = battleBadge.Param.NameID - 222;
				if(isBadgeEquipC[index] == false){
					isBadgeEquipC[index] = true;
					numC++;
				}
				continue;
			}
		}

		if(numA >= 6){
			battleParam.IsBadgeBlackSix = true;
		}
		
		if(numB >= 3){
			battleParam.IsBadgeFreeThree = true;
		}
		
		if(numC >= 5){
			battleParam.IsBadgeInvincibleFive = true;
		}
	}

	/// <summary>
	/// Fills outBadgeList by PsychicsRank with active badges of this psychics type. This badge, if
	/// active, takes its own rank's entry, and other badges of that rank are skipped; for other
	/// ranks the first active match wins. Ranks at or past inLength are ignored. The result
	/// succeeds when the filled count equals GetPairNum: for CHARGELASER_PP, active matches at
	/// ranks 0 and 1 fill 2 entries and pass.
	/// </summary>
	public bool IsCheckPairBadge(int inLength, out BattleBadge[] outBadgeList)
	{
		BattleManager battleManager = BattleManager.GetBattleManager;

		outBadgeList = new BattleBadge[inLength];
		for(int i=0; i<outBadgeList.Length; ++i){
			outBadgeList[i] = null;
		}

		foreach(BattleBadge checkBadge in battleManager.BadgeList){
			if(this.Param.PsychicsID != checkBadge.Param.PsychicsID) continue;
			if(this.Param.PsychicsRank == checkBadge.Param.PsychicsRank && this != checkBadge) continue;
			if(! checkBadge.GetIsActive()) continue;
			if((int)checkBadge.Param.PsychicsRank >= outBadgeList.Length) continue;
			if( (outBadgeList[(int)checkBadge.Param.PsychicsRank] != null) ) continue;
			outBadgeList[(int)checkBadge.Param.PsychicsRank] = checkBadge;
		}

		int hitNum = 0;
		for(int i=0; i<outBadgeList.Length; ++i){
			if( (outBadgeList[i] != null) ){
				hitNum++;
			}
		}

		if(GetPairNum() != hitNum){
			return false;
		}
		return true;
	}

	/// <summary>
	/// Badges a pair psychic needs: 2 for CHARGELASER_PP, 4 for BADGEFORMATION_PBT, and −1 for
	/// anything else, which no count can match.
	/// </summary>
	private int GetPairNum()
	{
		int retPairNum = -1;

		switch(Param.PsychicsID){
			case BadgeParam.ePsychicsType.CHARGELASER_PP:   retPairNum = 2; break;
			case BadgeParam.ePsychicsType.BADGEFORMATION_PBT: retPairNum = 4; break;
		}

		return retPairNum;
	}


	/// <summary>
	/// True only when all three badges of the 219–221 group are equipped and all three BOOT_FREE
	/// abilities are enabled; FirstBootRequest then lets a TIME badge skip its countdown.
	/// </summary>
	public static bool BadgeAbilityAnyTime()
	{
		BattleParam battleParam = BattleParam.GetBattleParam;
		if(! battleParam.IsBadgeFreeThree ) return false;
		
		BattleAbility battleAbility = BattleAbility.GetBattleAbility;
		if( battleAbility.IsEnableAbility(AbilityParam.eExecuteType.BOOT_FREE_A) &&
		     battleAbility.IsEnableAbility(AbilityParam.eExecuteType.BOOT_FREE_B)  &&
		     battleAbility.IsEnableAbility(AbilityParam.eExecuteType.BOOT_FREE_C) )
		    return true;
		
		return false;
	}
	
	/// <summary>
	/// Same pattern for the five-badge group (IsBadgeInvincibleFive) and the five
	/// SYNCHRO_INVINCIBLE abilities.
	/// </summary>
	public static bool BadgeAbilityInvincible()
	{
		BattleParam battleParam = BattleParam.GetBattleParam;
		if(! battleParam.IsBadgeInvincibleFive ) return false;
		
		BattleAbility battleAbility = BattleAbility.GetBattleAbility;
		if( battleAbility.IsEnableAbility(AbilityParam.eExecuteType.SYNCHRO_INVINCIBLE_A) &&
		     battleAbility.IsEnableAbility(AbilityParam.eExecuteType.SYNCHRO_INVINCIBLE_B) &&
		     battleAbility.IsEnableAbility(AbilityParam.eExecuteType.SYNCHRO_INVINCIBLE_C) &&
		     battleAbility.IsEnableAbility(AbilityParam.eExecuteType.SYNCHRO_INVINCIBLE_D) &&
		     battleAbility.IsEnableAbility(AbilityParam.eExecuteType.SYNCHRO_INVINCIBLE_E) ) 
		    return true;
		
		return false;
	}


	/// <summary>
	/// Maps the tutorial sets, two boss sets and EBTL_Y5_03 to their fixed badge sets; any other
	/// enemy set uses GLOBAL.
	/// </summary>
	public static BadgeSet.eBadgeSet GetEnemySetConvertBadge(mm.EMonsterSet inEnemySetID)
	{
		BadgeSet.eBadgeSet badgeSetID = BadgeSet.eBadgeSet.GLOBAL;
		
		switch(inEnemySetID){
		case mm.EMonsterSet.Btl_Tutorial_00      : badgeSetID = BadgeSet.eBadgeSet.TUTORIAL00; break; 
		case mm.EMonsterSet.Btl_Tutorial_01      : badgeSetID = BadgeSet.eBadgeSet.TUTORIAL01; break; 
		case mm.EMonsterSet.Btl_Tutorial_02      : badgeSetID = BadgeSet.eBadgeSet.TUTORIAL02; break; 
		case mm.EMonsterSet.Btl_Tutorial_03      : badgeSetID = BadgeSet.eBadgeSet.TUTORIAL03; break; 
		case mm.EMonsterSet.Btl_Tutorial_04      : badgeSetID = BadgeSet.eBadgeSet.TUTORIAL04; break; 
		case mm.EMonsterSet.Btl_Tutorial_05      : badgeSetID = BadgeSet.eBadgeSet.TUTORIAL05; break; 
		case mm.EMonsterSet.Btl_Tutorial_06      : badgeSetID = BadgeSet.eBadgeSet.TUTORIAL06; break; 
		case mm.EMonsterSet.Btl_Tutorial_07      : badgeSetID = BadgeSet.eBadgeSet.TUTORIAL07; break; 
		case mm.EMonsterSet.Btl_Tutorial_08      : badgeSetID = BadgeSet.eBadgeSet.TUTORIAL08; break; 
		case mm.EMonsterSet.BOS_02_03	     	 : 
		case mm.EMonsterSet.BOS_02_04        	 : badgeSetID = BadgeSet.eBadgeSet.BOSS02_PHASE3;  break;
		case mm.EMonsterSet.EBTL_Y5_03		     : badgeSetID = BadgeSet.eBadgeSet.JOSHUA_5_3; break;
		}

		return badgeSetID;
	}

	/// <summary>
	/// Records the chosen set on the manager and creates a badge for each filled slot 0–5,
	/// registering its ability. It creates the partner badge unless the player is alone. Only after
	/// that do the slot-change and group checks run, since they scan the finished BadgeList.
	/// </summary>
	public static void EntryBadge(mm.EMonsterSet inEnemySetID)
	{
		BattleManager battleManager = BattleManager.GetBattleManager;
		
		BadgeSet.eBadgeSet badgeSetID = GetEnemySetConvertBadge(inEnemySetID);

		battleManager.BadgeSetID = badgeSetID;
		PlayerParam.SetBadgeData badgeSet = BadgeSet.GetBadgeSet(badgeSetID);
		
		for(int i = 0; i < 6; ++i){
			BattleBadge battleBadge = CreateBadgeObject(badgeSet, i);
			if(battleBadge != null){
				battleBadge.EntryAbility();
				battleBadge.PreEntryPsychics();
				battleManager.BadgeList.Add(battleBadge);
			}
		}
		
		//パートナーバッジを作る
		if(! battleManager.IsAlone()){
			BattleBadgePartner.CreateBadgePartnerObject(battleManager.BattlePartner);
		}
		
		//サブパートナーやとりあえず自身のパートナーに
		battleManager.SetPartner = battleManager.BattlePartner;

		BadgeNeedSlotChange();
		BadgeEquipSpecialCheck();
	}

	/// <summary>
	/// When the new enemy set maps to the current badge set, existing badges are kept: SetNextRound
	/// re-queues their tasks, abilities are registered again and touch is restored. Otherwise every
	/// badge is removed, unused assets are unloaded and the list is rebuilt as in EntryBadge.
	/// Unlike EntryBadge, this path recreates the partner badge without an IsAlone check.
	/// </summary>
	public static void ReEntryBadge(mm.EMonsterSet inEnemySetID)
	{
		BattleManager battleManager = BattleManager.GetBattleManager;

		BadgeSet.eBadgeSet badgeSetID = GetEnemySetConvertBadge(inEnemySetID);

		if(battleManager.BadgeSetID == badgeSetID){
			foreach(BattleBadge battleBadge in battleManager.BadgeList){
				battleBadge.SetNextRound();
				battleBadge.EntryAbility();
			}

			BattleBadgePartner.ReCreateBadgePartnerObject(battleManager.BattlePartner);
			battleManager.SetPartner = battleManager.BattlePartner;

			battleManager.Player.RestoreTouchEnable();

			return;
		}

		foreach(BattleBadge battleBadge in battleManager.BadgeList){
			battleBadge.RemoveBadge();
		}
		battleManager.BadgeList.Clear();
		// Runs after the old badges are destroyed, so assets they alone referenced can be unloaded
		// before the new set loads.
		Resources.UnloadUnusedAssets();
		
		battleManager.BadgeSetID = badgeSetID;
		PlayerParam.SetBadgeData badgeSet = BadgeSet.GetBadgeSet(badgeSetID);
		for(int i = 0; i < 6; ++i){
			BattleBadge battleBadge = CreateBadgeObject(badgeSet, i);
			if(battleBadge != null){
				battleBadge.EntryAbility();
				battleBadge.PreEntryPsychics();
				battleManager.BadgeList.Add(battleBadge);
			}
		}

		BattleBadgePartner.ReCreateBadgePartnerObject(battleManager.BattlePartner);
		battleManager.SetPartner = battleManager.BattlePartner;
		
		BadgeNeedSlotChange();
		BadgeEquipSpecialCheck();
	}

	/// <summary>
	/// Returned by BootBadge from the psychic's PsychicAction.
	/// </summary>
	public enum eActionType
	{
		NONE,

		PSYCHICS_SLASH,		//斬る：斜め １入力１演出
		PSYCHICS_STAB,		//刺す：前方 ２入力以上１演出
		PSYCHICS_PIERCE,	//貫通：前方 １入力１演出
		PSYCHICS_UPPER,		//昇竜：上方 ２入力１演出
		PSYCHICS_RUSH,		//突進：前方 １入力１演出
		PSYCHICS_SMASH,		//粉砕：前方 １入力１演出
		PSYCHICS_FALL,		//落下：上方 １入力１演出
		PSYCHICS_SPIRAL,	//螺旋：上方 ３入力以上１演出
		PSYCHICS_SPIN,		//回転：斜め １入力１演出
		PSYCHICS_TACKLE,	//急速移動：

		PSYCHICS_INVISBLE, //姿消し：斜め 
		PSYCHICS_TELEPORT, //位置移動：
		PSYCHICS_FLOAT,   //滑空：斜め
		PSYCHICS_SHOT,     //射撃：続けて何回も
		PSYCHICS_BURST,    //爆発系：１回
		
		PSYCHICS_RECOVER, //回復：
	}
	
	/// <summary>
	/// Posted through PostRequest and applied by HandleRequest; PostRequest turns RECOVER into the
	/// badge's opening request, and RECOVER has no matching state.
	/// </summary>
	public enum eBadgeRequest
	{
		NONE,
		BOOT,
		REBOOT,
		EXEC,   //Staitingが終わったとき
		LOST,   // ターゲット（エネルギー）をロスト
		RECOVER, // HPオバーキルからの復帰
		DISABLE, // 装着バッジステータス異常
	}

	/// <summary>
	/// A badge stays in INIT until its first request is handled, sits in BOOT or REBOOT while
	/// counting down, and in EXEC its gauge can be used.
	/// </summary>
	public enum eBadgeState
	{
		INIT,
		BOOT,     //ゲージ発動待ち
		REBOOT,   //ゲージ発動待ち再開
		EXEC,     //ゲージ利用サイコ発動待ち
		LOST,     // ターゲット（エネルギー）をロスト
		DISABLE,  // 装着バッジステータス異常
	}
}
