/*
 * Draws a badge with no gauge, made of only the badge sprite and its disable overlay. These are
 * repositioned, recoloured and shown on each update according to the requests handled in
 * DoBadgeUpdate.
 */
using UnityEngine;

public class BattleBadgeNormal : BattleBadge {
  public override void Start() {
    base.Start();
    UpdatePosition();
  }

  //------------------------------------
  // クリーンアップ無しっ！
  private void UpdatePosition() {
    Vector3 stPos = this.BadgePosition;
    stPos.z = DrawPriority;
    this.BadgeSprite.Position = stPos;

    //ポジションのみ下げる
    stPos.z = DrawPriority - 0.01f;
    this.DisableSprite.Position = stPos;
  }

  private void UpdateDraw() {
    UpdatePosition();

    if (BattleManagerObject.IsChangeMainSlot || IsSetColor) {
      BadgeSprite.Color = BaseColor;
      DisableSprite.Color = BaseColor;
    }

    IsSetColor = false;
    bool isDisp = IsDisp();
    BadgeSprite.SetShow( isDisp );
    // The disable overlay follows IsDisp only after a DISABLE request has activated it; before
    // that it stays hidden.
    if (DisableSprite.IsActive()) {
      DisableSprite.SetShow( isDisp );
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

    // Both requests force a colour refresh and show the badge; DISABLE also activates the overlay,
    // which UpdateDraw then keeps in step.
    switch( HandleRequest() ) {
      case eBadgeRequest.EXEC:
        IsSetColor = true;

        BadgeSprite.SetShow(true);
        break;
      case eBadgeRequest.DISABLE:
        IsSetColor = true;

        BadgeSprite.SetShow(true);

        //表示アニメ開始
        DisableSprite.SetActive(true);
        DisableSprite.SetShow(true);
        break;

      default:
        break;
    }

    UpdateDraw();
    return true;
  }
}
