/*
 * Draws a badge whose remaining uses are shown as a stock overlay, plus a one-shot effect when it
 * starts executing. DoBadgeUpdate turns requests into animation changes, keeps the overlay's
 * animation in step with the truncated UseNow during EXEC, and posts REBOOT when UseNow reaches
 * zero. UpdateDraw positions, colours and shows the sprites. IsStockBadgeDisp caches the
 * visibility last applied so the show and hide calls run only on a change, and IsStockExecStart
 * marks the effect as live until its animation ends.
 */
using UnityEngine;

public class BattleBadgeStock : BattleBadge {
  private enum eStockAnimID {
    Badge_Stock_Base    = 41, // 5会心玉（バッジの上に被せるやつ）
    Badge_Stock_MeterFilled = 52, // 発動バース
  }

  /// <summary>
  /// Count that the overlay animation was last set for; it is compared with (int)UseNow to avoid
  /// replaying the same animation.
  /// </summary>
  private int StockNum { get; set; }
  private AnimSprite StockSprite { get; set; }
  private AnimSprite StockExec { get; set; }
  private bool IsStockExecStart { get; set; }
  private bool IsStockBadgeDisp { get; set; }

  /// <summary>
  /// The animation index is the base index plus the count, so a count of 3 plays 41 + 3 = 44 and a
  /// count of 0 plays the base index itself.
  /// </summary>
  private void SetStockAnim(int inSetStockNum) {
    StockNum = inSetStockNum;
    StockSprite.PlayAnimation(((int)eStockAnimID.Badge_Stock_Base) + inSetStockNum, true);
  }

  /// <summary>
  /// Both sprites created in Start are deleted before the base class removes the rest.
  /// </summary>
  public override void RemoveBadge() {
    StockSprite.DeleteSprite();
    StockExec.DeleteSprite();

    base.RemoveBadge();
  }

  /// <summary>
  /// Depths step down from DrawPriority: 0.01 for the stock overlay, 0.011 for the disable overlay
  /// and, in UpdateDraw, 0.012 for the effect.
  /// </summary>
  private void UpdatePosition() {
    Vector3 stPos = this.BadgePosition;
    stPos.z = DrawPriority;
    this.BadgeSprite.Position = stPos;
    stPos.z = DrawPriority - 0.01f;
    this.StockSprite.Position = stPos;

    //ポジションのみ下げる
    stPos.z = DrawPriority - 0.011f;
    this.DisableSprite.Position = stPos;
  }

  private void UpdateDraw() {
    // When the badge is hidden, all sprites are turned off once and the method returns before any
    // positioning or colouring.
    if (IsDisp()==false) {
      if (IsStockBadgeDisp) {
        BadgeSprite.SetShow( false );
        StockSprite.SetShow( false );
        StockSprite.SetActive( false );
        if (IsStockExecStart) {
          StockExec.SetShow( false );
          StockExec.SetActive( false );
        }
        DisableSprite.SetShow( false );
        DisableSprite.SetActive( false );
        //更新
        IsStockBadgeDisp = false;
      }
      return;
    }

    //表示状態を保持するように変更
    if (IsStockBadgeDisp == false) {

      BadgeSprite.SetShow(true);
      // The stock overlay is shown even while the badge is disabled; only the effect and the
      // disable overlay depend on Status.
      StockSprite.SetActive(true);
      StockSprite.SetShow(true);
      if (Status != eBadgeState.DISABLE) {
        if (IsStockExecStart) {
          StockExec.SetActive(true);
          StockExec.SetShow(true);
        }
        DisableSprite.SetShow(false);
        DisableSprite.SetActive(false);
      }
      else {
        DisableSprite.SetActive(true);
        DisableSprite.SetShow(true);
      }
      IsStockBadgeDisp = true;
    }

    UpdatePosition();

    // Colours are reapplied only on a main-slot change or after a request set IsSetColor, which is
    // cleared at the end.
    if (BattleManagerObject.IsChangeMainSlot || IsSetColor) {
      BadgeSprite.Color = BaseColor;
      StockSprite.Color = BaseColor;
      DisableSprite.Color = BaseColor;
    }

    if (IsStockExecStart) {
      if (StockExec.IsActive()) {
        bool animat = StockExec.IsAnimating();
        if (animat) {
          if (BattleManagerObject.IsChangeMainSlot || IsSetColor) {
            StockExec.Color = BaseColor;
          }
          Vector3 stPos = this.BadgePosition;
          stPos.z = DrawPriority - 0.012f;
          this.StockExec.Position = stPos;
        }
        else {
          // An ended effect is hidden and deactivated and its flag is cleared, so later passes
          // skip it.
          StockExec.Hide(true);
          StockExec.SetActive(false);
          IsStockExecStart = false;
        }
      }
    }

    IsSetColor = false;
  }

  //------------------------------------
  public override void Start() {
    base.Start();

    IsStockExecStart = false;
    IsStockBadgeDisp = false;

    SpritePrefab Prefab = BattleManager.GetBattleManager.BattlePrefab;
    //ゲージベースの作成

    SpritePrefab.PrefabInfo tmpPrefabInfo = Prefab.FindSpritePrefab("Touch");
    PackedSprite spriteStockBase = tmpPrefabInfo.CreateSprite(Vector2.zero);
    StockSprite = new AnimSprite(  spriteStockBase  );
    StockSprite.Sprite.SetCamera(UICameraBase);
    StockSprite.Sprite.gameObject.layer = UILayer;
    StockSprite.Hide(true);
    StockSprite.SetActive(false);

    //ゲージ発動エフェクトの作成
    PackedSprite SpriteGaugeExec = tmpPrefabInfo.CreateSprite(Vector2.zero);
    StockExec = new AnimSprite(  SpriteGaugeExec  );
    StockExec.Sprite.SetCamera(UICameraBase);
    StockExec.Sprite.gameObject.layer = UILayer;
    StockExec.Hide(true);
    StockExec.SetActive(false);

    UpdatePosition();
  }

  public override bool DoBadgeUpdate() {
    //バッジ共通処理
    bool isFinish = base.DoBadgeUpdate();
    // When the base update does not finish, the badge is redrawn only while paused outside the
    // special state, and false is reported.
    if (isFinish == false) {
      if (BattleManagerObject.IsPause && ! BattleManagerObject.IsSpecial()) {
        UpdateDraw();
      }
      return false;
    }


    switch( HandleRequest() ) {
      case eBadgeRequest.EXEC:
        IsSetColor = true;
        StockSprite.SetActive(true);
        // The count is truncated from the float UseNow, so 2.7 shows as 2.
        SetStockAnim( (int)UseNow );
        IsStockExecStart = true;
        StockExec.SetActive(true);
        StockExec.PlayAnimation( (int)eStockAnimID.Badge_Stock_MeterFilled , true);
        break;
      case eBadgeRequest.DISABLE:
        // Disabling stops a live effect but leaves the stock overlay showing.
        DisableSprite.SetActive(true);
        DisableSprite.SetShow(true);
        if (IsStockExecStart) {
          StockExec.SetShow( false );
          StockExec.SetActive( false );
          IsStockExecStart = false;
        }
        break;

      default:
        break;
    }

    switch( Status ) {
      case eBadgeState.EXEC:
        // On each EXEC update the overlay follows UseNow; when UseNow is exactly zero the empty
        // sound plays and REBOOT is posted.
        if (StockNum != (int)UseNow) {
          SetStockAnim( (int)UseNow );
        }

        if (UseNow == (float)0) {
          BattleUtility.BattlePlaySE(SoundManager.eSELabel.SE_psy_empty);
          PostRequest(eBadgeRequest.REBOOT);
        }
        break;
    }
    UpdateDraw();

    return true;
  }

  //--
  public override void SetSpecial(bool inIsSpecial) {
    base.SetSpecial( inIsSpecial );

    // A displayed badge hides or restores its badge sprite and stock overlay, and the effect is
    // only touched when the badge is not disabled. A badge not yet displayed is hidden when there
    // is no ConditionDrawTask.
    if (IsStockBadgeDisp) {
      BadgeSprite.Hide( inIsSpecial );
      StockSprite.Hide( inIsSpecial );
      if (Status != eBadgeState.DISABLE) {
        if (IsStockExecStart) {
          StockExec.Hide( inIsSpecial );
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
    // True hides the stock overlay and any live effect and false shows them again; disabled badges
    // are left as they are.
    if (inIsSpecial) {
      if (Status != eBadgeState.DISABLE) {
        StockSprite.SetShow( false );
        if (IsStockExecStart) {
          StockExec.SetShow( false );
        }
      }
    }
    else {
      if (Status != eBadgeState.DISABLE) {
        StockSprite.SetShow( true );
        if (IsStockExecStart) {
          StockExec.SetShow( true );
        }
      }
    }
  }
}
