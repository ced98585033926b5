/*
 * Draws a pair badge that carries a condition mark on top of the badge until it executes. Start
 * classifies the badge by Param.NameID and borrows the mark sprite. DoBadgeUpdate handles BOOT,
 * EXEC and DISABLE requests, and while booting outside preparation it posts EXEC for a five pair
 * when the battle's IsBadgeInvincibleFive flag is set. UpdateDraw shows the sprites except in
 * REBOOT or LOST.
 */
using UnityEngine;

public class BattleBadgePair : BattleBadge {
  public static int UseSpriteNum { get { return 1; }}

  private enum ePairType {
    None = 0,
    FivePair,
  }

  private enum eAnimID {
    Condition = 40, // 条件マーク
  }
  private AnimSprite MarkSprite { get; set; }

  private ePairType PairType { get; set; }
  
  public override void Start() {
    base.Start(); // 親開始

    // Name IDs not listed leave PairType at None, so the auto-exec in DoBadgeUpdate never fires
    // for them.
    switch (Param.NameID) {
      case (int)DefaultUseEventParameter.eBadgeNameID.Pair_Five_A:
      case (int)DefaultUseEventParameter.eBadgeNameID.Pair_Five_C:
      case (int)DefaultUseEventParameter.eBadgeNameID.Pair_Five_D:
      case (int)DefaultUseEventParameter.eBadgeNameID.Pair_Five_E:
      case (int)DefaultUseEventParameter.eBadgeNameID.Pair_Five_F:
        PairType = ePairType.FivePair;
        break;
    }

    MarkSprite = BorrowSprite();
    MarkSprite.SetShow(true);
    MarkSprite.PlayAnimation( (int)eAnimID.Condition , true);
    UpdateDraw();

  }

  public override void RemoveBadge() {

    // Only the reference is dropped here; this class does not delete the borrowed mark sprite.
    MarkSprite = null;

    base.RemoveBadge();
  }

  //--
  private void UpdateDraw() {
    Vector3 stPos = this.BadgePosition;
    stPos.z = DrawPriority;
    this.BadgeSprite.Position = stPos;
    //ポジションのみ下げる
    stPos.z = DrawPriority - 0.01f;
    this.DisableSprite.Position = stPos;
    //ポジションのみ下げる
    stPos.z = DrawPriority - 0.001f;
    // The mark sits 0.001 below DrawPriority, which puts it in depth between the badge and the
    // disable overlay at 0.01.
    this.MarkSprite.Position = stPos;

    if (BattleManagerObject.IsChangeMainSlot || IsSetColor) {
      BadgeSprite.Color = BaseColor;
      DisableSprite.Color = BaseColor;
      MarkSprite.Color = BaseColor;
    }

    IsSetColor = false;
    bool isDisp = true;
    // Visibility here depends on Status rather than IsDisp, and only REBOOT and LOST hide the
    // sprites.
    switch (Status) {
      case eBadgeState.REBOOT:
      case eBadgeState.LOST:
        isDisp = false;
        break;
    }
    BadgeSprite.SetShow(isDisp);
    if (DisableSprite.IsActive()) {
      DisableSprite.SetShow(isDisp);
    }
    // A deactivated mark is skipped, so once EXEC or DISABLE has turned it off it does not come
    // back.
    if (MarkSprite.IsActive()) {
      MarkSprite.SetShow(isDisp);
    }
  }

  //--
  public override bool DoBadgeUpdate() {
    //バッジ共通処理
    bool isFinish = base.DoBadgeUpdate();
    if (isFinish == false) {
      if (BattleManagerObject.IsPause && ! BattleManagerObject.IsSpecial()) {
        UpdateDraw();
      }
      return false;
    }

    switch( HandleRequest() ) {
      case eBadgeRequest.BOOT:
        IsSetColor = true;

        BadgeSprite.SetShow(true);
        break;
      case eBadgeRequest.EXEC:
        // Executing removes the condition mark for good and leaves the badge itself untouched.
        MarkSprite.SetShow(false);
        MarkSprite.SetActive(false);
        break;
      case eBadgeRequest.DISABLE:
        IsSetColor = true;

        BadgeSprite.SetShow(true);
        MarkSprite.SetShow(false);
        MarkSprite.SetActive(false);

        //表示アニメ開始
        DisableSprite.SetActive(true);
        DisableSprite.SetShow(true);
        break;
      default:
        break;
    }

    switch (Status) {
      case eBadgeState.BOOT:
        // The auto-exec is held off during preparation, and only a five pair with
        // IsBadgeInvincibleFive set posts it.
        if (BattleManagerObject.IsPreparation==false) {
          bool isGauge = false;
          //5のペア
          if (PairType == ePairType.FivePair && BattleParam.GetBattleParam.IsBadgeInvincibleFive) {
            isGauge = true;
          }
          if (isGauge) {
            PostRequest(eBadgeRequest.EXEC);
          }
          break;
        }
        break;
    }

    UpdateDraw();
    return true;
  }
  
  //--
  public override void SetSpecial(bool inIsSpecial) {
    base.SetSpecial( inIsSpecial );
    // This only hides the mark; when special ends, the next UpdateDraw shows the mark again if it
    // is still active.
    if (inIsSpecial) {
      MarkSprite.SetShow(false);
    }
  }
}
