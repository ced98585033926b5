/*
 * Extends the gauge badge for the partner's always-present badge. Start reads item counts for the
 * current PartnerType, and the GetCalc overrides use them to shorten boot and reboot times and
 * raise the gauge maximum. The static create methods build the badge's GameObject, fill in its
 * parameters and hand it to BattleManager. The partner version also places itself from the
 * screen's draw rectangle, needs SyncValue for its special state and waits for its psychic before
 * rebooting.
 */
using UnityEngine;

public class BattleBadgePartner : BattleBadgeGauge {
  private PlayerParam.ePartnerType PartnerType { get; set; }
  private int BootStekkerNum { get; set; }
  private int GaugeStekkerNum { get; set; }
  private int GaugeAddValue { get; set; }

  private const int cPartnerShikiID = 304;
  private const int cPartnerJoshuaAID = 305;
  private const int cPartnerJoshuaBID = 306;
  private const int cPartnerBeatID = 307;

  public override void Start() {
    //適合すれば増強
    GaugeAddValue = 0;
    // These values are set before base.Start because the GetCalc overrides below read them. A
    // partner type with no case keeps both item counts at their default of 0 and gets no bonus.
    switch ( PartnerType ) {
    case PlayerParam.ePartnerType.Shiki:
      {    
        BootStekkerNum = ParameterUtility.GetItemNum( 715 );
        GaugeStekkerNum = ParameterUtility.GetItemNum( 719 );
        if (GaugeStekkerNum > 0) {
          GaugeAddValue = 3;
        }
      }
      break;
    case PlayerParam.ePartnerType.Joshua:
      {    
        BootStekkerNum = ParameterUtility.GetItemNum( 723 );
        GaugeStekkerNum = ParameterUtility.GetItemNum( 727 );
        if (GaugeStekkerNum > 0) {
          GaugeAddValue = 4;
        }
      }
      break;
    case PlayerParam.ePartnerType.Beat:
      {    
        BootStekkerNum = ParameterUtility.GetItemNum( 731 );
        GaugeStekkerNum = ParameterUtility.GetItemNum( 735 );
        if (GaugeStekkerNum > 0) {
          GaugeAddValue = 2;
        }
      }
      break;
    }

    //パートナーの特化バッジに装着ボーナス情報を渡しておく
    base.Start();
    UpdatePosition();
    //パートナーバッジだよ宣言
    IsPartnerBadge = true;
  }

  public override bool IsSpecialBadgeEnable() {
    // Both the special flag and a SyncValue of at least 1000 are needed; a SyncValue of 999 still
    // returns false.
    if (BattleParam.GetBattleParam.IsSpecialEnabel && BattleParam.GetBattleParam.SyncValue >= 1000) {
      return true;
    }
    return false;
  }

  protected override Vector2 CalcBasePosition() {
    Vector2 ret = Vector2.zero;
    Rect Size = UICameraObject.GetDrawScreenRect();
    float Right = -146;
    float Down =  82;

    // The position is offset from the draw rectangle, 146 in from xMax and 82 from yMin; a
    // rectangle spanning x 0 to 960 with yMin 0 gives (814, 82).
    ret.x = Size.xMax + Right;
    ret.y = Size.yMin + Down;
    return ret;
  }

  public static void CreateBadgePartnerObject(PlayerParam.ePartnerType inPartner) {
    //バッジ情報に変更をかけて再利用できるが
    //パートナーは常時お引き渡ししたい

    BattleManager battleManager = BattleManager.GetBattleManager;
    int setBadgeId = 0;
    // An unmatched partner leaves setBadgeId at 0. For one partner the ID switches to its
    // alternate when item 728 is held.
    switch (inPartner) {
      case PlayerParam.ePartnerType.Shiki:
        setBadgeId = 304;
        break;
      case PlayerParam.ePartnerType.Joshua:
        setBadgeId = 305;
        if (ParameterUtility.GetItemNum(728) > 0) {
          setBadgeId = 306;
        }
        break;
      case PlayerParam.ePartnerType.Beat:
        setBadgeId = 307;
        break;
    }
    BadgeParam.BadgeData badgeParam = BadgeParam.GetBadgeData( setBadgeId );
    var tmpObj = new GameObject("Badge");
    // PartnerType is assigned right after the component is added, because Start's bonus lookup
    // depends on it.
    var badgeObj = tmpObj.AddComponent("BattleBadgePartner") as BattleBadgePartner;
    //バッジのパラメータを保存しとくで
    badgeObj.PartnerType = inPartner;
    BattleBadge badge = tmpObj.GetComponent("BattleBadge") as BattleBadge;
    badge.Param = badgeParam;
    badge.BadgeIndex = -1;
    badge.ID = setBadgeId;
    badge.Level = 0;
    badge.Slot = PlayerParam.eBadgeSlotType.Always;

    // PreEntryPsychics and EntryAbility run after every parameter above is set, and the badge is
    // then stored as BattleManager.PartnerBadge.
    badgeObj.PreEntryPsychics();
    badgeObj.EntryAbility();

    battleManager.PartnerBadge = badge as BattleBadgePartner;
  }

  public static void ReCreateBadgePartnerObject(PlayerParam.ePartnerType inPartner) {
    //バッジ情報に変更をかけて再利用できるが
    //パートナーは常時お引き渡ししたい

    BattleManager battleManager = BattleManager.GetBattleManager;
    //なにもしない
    if (battleManager.SetPartner == inPartner) {
       //そのバトルの段階まで教育して
       if (!battleManager.IsAlone()) {
        // For the same partner the existing badge is reused: it is advanced with SetNextRound and
        // the special badge button task is added again, and both happen only when the battle is
        // not alone.
        battleManager.PartnerBadge.SetNextRound();
        if (battleManager.SpecialBadgeButton != null) {
          battleManager.BattleTaskManager.AddTask( battleManager.SpecialBadgeButton );
        }
       }
      return;
    }
    // For a different partner, the textures of the old badge and the button are released and
    // unused assets are unloaded before a new badge is built; when alone, no new badge is created.
    battleManager.PartnerBadge.ReleaseTexture();
    if (battleManager.SpecialBadgeButton != null) {
      battleManager.SpecialBadgeButton.ReleaseTexture();
    }
    Resources.UnloadUnusedAssets();
    if (!battleManager.IsAlone()) {
      CreateBadgePartnerObject( inPartner );
    }
  }

  protected override void SetRebootRequest() {
    // Unlike the gauge version, an empty gauge reboots only once the psychic reports IsFinish.
    if (UseNow == (float)0 && Psychics.IsFinish ) {
      BattleUtility.BattlePlaySE(SoundManager.eSELabel.SE_psy_empty);
      PostRequest(eBadgeRequest.REBOOT);
    }
  }

  //--
  public override void SetSpecial(bool inIsSpecial) {
    base.SetSpecial( inIsSpecial );
    // The special flag is passed on to the psychic as well as to the sprites.
    Psychics.SetSpecial( inIsSpecial );
  }

  protected override float GetCalcBootTime( int inLevel ) {
    float ret = Param.GetCalcBootTime( inLevel );
    // Any boot item shortens the time by a flat 1.5 whatever the count, so a base of 8 becomes
    // 6.5.
    if (BootStekkerNum > 0) {
      ret -= 1.5f;
    }
    return ret;
  }
  protected override float GetCalcReBootTime( int inLevel ) {
    float ret = Param.GetCalcReBootTime( inLevel );
    if (BootStekkerNum > 0) {
      ret -= 1.5f;
    }
    return ret;
  }

  /// <summary>
  /// Adds the partner-specific GaugeAddValue when the gauge item is held; a base maximum of 10 with
  /// an add value of 3 gives 13.
  /// </summary>
  protected override float GetCalcUseMax( int inLevel ) {
    float ret = Param.GetCalcUseMax( inLevel );
    if (GaugeStekkerNum > 0) {
      ret += GaugeAddValue;
    }
    return ret;
  }
}
