/*
 * Draws a badge with a three-layer gauge on top of the shared BattleBadge behaviour: a base frame,
 * a meter whose width tracks UseNow against UseMax, and a one-shot effect played when the badge
 * starts executing. DoBadgeUpdate turns requests from HandleRequest into animation and visibility
 * changes, checks the gauge while the badge is in EXEC, then calls UpdateDraw, which handles
 * positioning, colouring and showing or hiding. IsBadgeGaugeDisp records the visibility last
 * applied, so the sprite calls run only when IsDisp changes. IsGaugeExecStart marks the effect as
 * live until its animation ends.
 */
using UnityEngine;

public class BattleBadgeGauge : BattleBadge {
  /// <summary>
  /// All three gauge layers are created from the same "Touch" prefab, so these animation indices
  /// are what make each layer look different.
  /// </summary>
  private enum eGaugeAnimID {
    Badge_Gage_Base    = 18, // バッジ処理ゲージ
    Badge_Gage_MeterFull = 20, // メーターOK
    Badge_Gage_MeterGrow = 19, // メーター進行

    Badge_Gage_MeterFilled = 52, // 発動パース
    Badge_Gage_MeterFilledSP  = 162, // 発動パース
  }

  private AnimSprite GaugeBase { get; set; }
  private AnimSprite GaugeMeter { get; set; }
  private AnimSprite GaugeExec { get; set; }
  private bool IsGaugeExecStart { get; set; }
  /// <summary>
  /// True while the meter plays the full animation; it lets DoBadgeUpdate switch back to the grow
  /// animation once UseNow drops below UseMax.
  /// </summary>
  private bool IsFullGauge { get; set; }
  /// <summary>
  /// Visibility last applied by UpdateDraw; it is compared with IsDisp so the show and active calls
  /// are made only on a change.
  /// </summary>
  private bool IsBadgeGaugeDisp { get; set; }
  /// <summary>
  /// Screen position the meter was last placed from; the meter is moved only when BasePosition
  /// differs from it.
  /// </summary>
  private Vector2 GaugePosition { get; set; }
  
  /// <summary>
  /// Each gauge sprite is unregistered from the time-stop list before it is deleted, matching the
  /// registration in Start, and the base class then removes the rest.
  /// </summary>
  public override void RemoveBadge() {
    //ポーズ対象解除
    BattleUtility.RemoveTimeStopSprite(GaugeBase.Sprite); 
    BattleUtility.RemoveTimeStopSprite(GaugeMeter.Sprite);
    BattleUtility.RemoveTimeStopSprite(GaugeExec.Sprite);

    GaugeBase.DeleteSprite();
    GaugeMeter.DeleteSprite();
    GaugeExec.DeleteSprite();

    base.RemoveBadge();
  }

  /// <summary>
  /// Places the badge at DrawPriority, and the gauge base and disable overlay 0.01 below it; the
  /// meter and exec effect get their own depths in UpdateDraw, 0.011 and 0.012 below.
  /// </summary>
  protected void UpdatePosition() {
    Vector3 stPos = this.BadgePosition;
    stPos.z = DrawPriority;
    this.BadgeSprite.Position = stPos;

    stPos.z = DrawPriority - 0.01f;
    this.GaugeBase.Position = stPos;

    //ポジションのみ下げる
    stPos.z = DrawPriority - 0.01f;
    this.DisableSprite.Position = stPos;
  }
  
  private void UpdateDraw() {
    bool isDisp = IsDisp();
    // When the badge should not be shown, every layer is hidden and deactivated once, and the
    // method returns before any position or colour work.
    if (isDisp==false) {
      if (IsBadgeGaugeDisp) {
        BadgeSprite.SetShow( false );
        GaugeBase.SetShow( false );
        GaugeBase.SetActive( false );
        GaugeMeter.SetShow( false );
        GaugeMeter.SetActive( false );
        // The exec effect is only touched while it is live; otherwise it is already hidden and
        // inactive.
        if (IsGaugeExecStart) {
          GaugeExec.SetShow( false );
          GaugeExec.SetActive( false );
        }
        DisableSprite.SetShow( false );
        DisableSprite.SetActive( false );
        //更新
        IsBadgeGaugeDisp = false;
      }
      return;
    }

    //表示状態を保持するように変更
    if (IsBadgeGaugeDisp == false) {

      BadgeSprite.SetShow(true);
      // A disabled badge shows only the badge sprite and the disable overlay and leaves the gauge
      // layers off.
      if (Status != eBadgeState.DISABLE) {
        GaugeBase.SetActive(true);
        GaugeBase.SetShow(true);
        GaugeMeter.SetActive(true);
        GaugeMeter.SetShow(true);
        if (IsGaugeExecStart) {
          GaugeExec.SetActive(true);
          GaugeExec.SetShow(true);
        }
        DisableSprite.SetShow(false);
        DisableSprite.SetActive(false);
      }
      else {
        DisableSprite.SetActive(true);
        DisableSprite.SetShow(true);
      }
      IsBadgeGaugeDisp = true;
    }

    UpdatePosition();

    // Colours are reapplied only when the main slot changes or a request set IsSetColor, which is
    // cleared at the end of this method.
    if (BattleManagerObject.IsChangeMainSlot || IsSetColor) {
      DisableSprite.Color = BaseColor;
      BadgeSprite.Color = BaseColor;
      GaugeBase.Color = BaseColor;
    }

    if (GaugeMeter.IsActive()) {
      if (GaugeMeter.IsShow()) {
        if (BattleManagerObject.IsChangeMainSlot || IsSetColor) {
          GaugeMeter.Color = BaseColor;
        }
        // The meter's position comes from BasePosition in screen space, moved 39 left and 35.25 up
        // and then converted by ScreenToGlobal; a base of (100, 200) gives (61, 235.25).
        if (GaugePosition != BasePosition) {
          GaugePosition = BasePosition;
          Vector2 baseTmp = GaugePosition ;
          baseTmp.x -= 39;
          baseTmp.y+=35.25f;
          Vector3 tmpPos = CalcCamera.ScreenToGlobal(baseTmp);
          tmpPos.z = DrawPriority - 0.011f;
          GaugeMeter.Position = tmpPos;
        }
        // Width scales with the remaining fraction up to 1.5: with UseNow 3 and UseMax 6 the x
        // scale is 0.75. The MIDDLE_LEFT anchor set in Start keeps the left end fixed as the meter
        // shrinks.
        GaugeMeter.transform.localScale = new Vector3(UseNow/UseMax*1.5f,1.0f,1.0f);
      }
    }

    if (IsGaugeExecStart) {
      if (GaugeExec.IsActive()) {
        bool animat = GaugeExec.IsAnimating();
        if (animat) {
          if (BattleManagerObject.IsChangeMainSlot || IsSetColor) {
            GaugeExec.Color = BaseColor;
          }
          Vector3 stPos = this.BadgePosition;
          stPos.z = DrawPriority - 0.012f;
          this.GaugeExec.Position = stPos;
          // If the special state becomes available while the normal filled animation is playing,
          // that animation is swapped for the special one.
          if (IsSpecialBadgeEnable() && GaugeExec.CurAnimIndex == (int)eGaugeAnimID.Badge_Gage_MeterFilled) {
            GaugeExec.PlayAnimation((int)eGaugeAnimID.Badge_Gage_MeterFilledSP, true);
          }
        }
        else {
          // Once the effect animation has ended, the effect is hidden and deactivated and the flag
          // is cleared, so later passes skip it.
          GaugeExec.Hide(true);
          GaugeExec.SetActive(false);
          IsGaugeExecStart = false;
        }
      }
    }
    IsSetColor = false;
  }

  //------------------------------------
  public override void Start() {
    base.Start();
    // With GaugePosition at zero, the first UpdateDraw that sees a non-zero BasePosition places
    // the meter.
    GaugePosition = Vector2.zero;

    IsFullGauge = false;
    IsGaugeExecStart = false;
    IsBadgeGaugeDisp = false;

    SpritePrefab Prefab = BattleManager.GetBattleManager.BattlePrefab;
    //ゲージベースの作成

    SpritePrefab.PrefabInfo tmpPrefabInfo = Prefab.FindSpritePrefab("Touch");
    // Only the base gets its animation here; the meter and the effect get theirs from
    // DoBadgeUpdate when an EXEC request arrives. Each layer starts hidden and inactive until
    // UpdateDraw shows it, and each is registered with AddTimeStopSprite, which RemoveBadge
    // undoes.
    PackedSprite spriteGaugeBase = tmpPrefabInfo.CreateSprite(Vector2.zero);
    GaugeBase = new AnimSprite(  spriteGaugeBase  );
    GaugeBase.PlayAnimation((int)eGaugeAnimID.Badge_Gage_Base);
    GaugeBase.Sprite.SetCamera(UICameraBase);
    GaugeBase.Sprite.gameObject.layer = UILayer;
    GaugeBase.Hide(true);
    GaugeBase.SetActive(false);
    BattleUtility.AddTimeStopSprite(GaugeBase.Sprite); 

    //ゲージ本体の作成
    PackedSprite SpriteGaugeMeter = tmpPrefabInfo.CreateSprite(Vector2.zero);
    GaugeMeter = new AnimSprite(  SpriteGaugeMeter  );
    GaugeMeter.Sprite.SetCamera(UICameraBase);
    GaugeMeter.Sprite.gameObject.layer = UILayer;
    GaugeMeter.Hide(true);
    // Left anchoring makes the x scale set in UpdateDraw shrink the meter toward its left end.
    GaugeMeter.Sprite.SetAnchor(Sprite.ANCHOR_METHOD.MIDDLE_LEFT);
    GaugeMeter.SetActive(false);
    BattleUtility.AddTimeStopSprite(GaugeMeter.Sprite); 

    //ゲージ発動エフェクトの作成
    PackedSprite SpriteGaugeExec = tmpPrefabInfo.CreateSprite(Vector2.zero);
    GaugeExec = new AnimSprite(  SpriteGaugeExec  );
    GaugeExec.Sprite.SetCamera(UICameraBase);
    GaugeExec.Sprite.gameObject.layer = UILayer;
    GaugeExec.Hide(true);
    GaugeExec.SetActive(false);
    BattleUtility.AddTimeStopSprite(GaugeExec.Sprite); 

    UpdatePosition();
  }
  
  public override bool DoBadgeUpdate() {
    //バッジ共通処理
    bool isFinish = base.DoBadgeUpdate();
    // When the base update does not finish, the badge is redrawn only while the battle is paused
    // outside the special state, and false is passed up.
    if (isFinish == false) {
      if (BattleManagerObject.IsPause && ! BattleManagerObject.IsSpecial()) {
        UpdateDraw();
      }
      return false;
    }

    switch( HandleRequest() ) {
      case eBadgeRequest.EXEC:
        // A meter already at UseMax plays the full animation and any other plays the grow one;
        // with UseMax 5, UseNow 5 chooses full and UseNow 4 chooses grow.
        if (UseNow == UseMax) {
          IsFullGauge = true;
          GaugeMeter.SetActive(true);
          GaugeMeter.PlayAnimation( (int)eGaugeAnimID.Badge_Gage_MeterFull , true);
        }
        else {
          IsFullGauge = false;
          GaugeMeter.SetActive(true);
          GaugeMeter.PlayAnimation( (int)eGaugeAnimID.Badge_Gage_MeterGrow , true);
        }
        // Starting an exec also forces a colour refresh on the next UpdateDraw.
        IsGaugeExecStart = true;
        IsSetColor = true;
        GaugeExec.SetActive(true);
        if (IsSpecialBadgeEnable()) {
          GaugeExec.PlayAnimation( (int)eGaugeAnimID.Badge_Gage_MeterFilledSP , true);
        }
        else {
          GaugeExec.PlayAnimation( (int)eGaugeAnimID.Badge_Gage_MeterFilled , true);
        }
        break;
      case eBadgeRequest.DISABLE:
        // Disabling hides every gauge layer and cancels a live effect; UpdateDraw then keeps only
        // the badge and the disable overlay.
        DisableSprite.SetActive(true);
        DisableSprite.SetShow(true);
        GaugeBase.SetShow( false );
        GaugeBase.SetActive( false );
        GaugeMeter.SetShow( false );
        GaugeMeter.SetActive( false );
        if (IsGaugeExecStart) {
          GaugeExec.SetShow( false );
          GaugeExec.SetActive( false );
          IsGaugeExecStart = false;
        }
        break;

      default:
        break;
    }

    switch( Status ) {
      case eBadgeState.EXEC:
        //処理ゲージが MAX になったら点灯させる
        if (IsFullGauge && UseNow < UseMax) {
          IsFullGauge = false;
          GaugeMeter.PlayAnimation( (int)eGaugeAnimID.Badge_Gage_MeterGrow , true);
        }
        SetRebootRequest();
        break;
    }
    UpdateDraw();

    return true;
  }

  /// <summary>
  /// The empty sound plays and REBOOT is posted as soon as UseNow is exactly zero;
  /// BattleBadgePartner overrides this to also wait for its psychic to finish.
  /// </summary>
  protected virtual void SetRebootRequest() {
    if (UseNow == (float)0) {
      BattleUtility.BattlePlaySE(SoundManager.eSELabel.SE_psy_empty);
      PostRequest(eBadgeRequest.REBOOT);
    }
  }

  //--
  public override void SetSpecial(bool inIsSpecial) {
    base.SetSpecial( inIsSpecial );

    // Only a badge that is currently displayed is hidden or restored, and the gauge layers of a
    // disabled badge are left alone. A badge not yet displayed is hidden outright when there is no
    // ConditionDrawTask.
    if (IsBadgeGaugeDisp) {
      BadgeSprite.Hide( inIsSpecial );
      if (Status != eBadgeState.DISABLE) {
        GaugeBase.Hide( inIsSpecial );
        GaugeMeter.Hide( inIsSpecial );
        if (IsGaugeExecStart) {
          GaugeExec.Hide( inIsSpecial );
        }
      }
    }
    else if (ConditionDrawTask == null) {
      BadgeSprite.SetShow(false);
    }
  }

  //--
  public override void SetPartnerBaegeOnly(bool inIsSpecial) {
    base.SetPartnerBaegeOnly( inIsSpecial );
    // True hides the gauge layers and false shows them again, skipping disabled badges; this
    // override does not touch BadgeSprite.
    if (inIsSpecial) {
      if (Status != eBadgeState.DISABLE) {
        GaugeBase.SetShow( false );
        GaugeMeter.SetShow( false );
        if (IsGaugeExecStart) {
          GaugeExec.SetShow( false );
        }
      }
    }
    else {
      if (Status != eBadgeState.DISABLE) {
        GaugeBase.SetShow( true );
        GaugeMeter.SetShow( true );
        if (IsGaugeExecStart) {
          GaugeExec.SetShow( true );
        }
      }
    }
  }
}
