/*
 * Holds the state of one battle in a single shared instance and moves data between it and the
 * player's saved parameters. CreateGlobalToBattleParam picks the mode, enemy list and field from a
 * battle ID. InitTemporary copies level, experience, partner sync and the noize report in and
 * clears the counters. SetRound and SetNextBattle then step through Round and Phase across
 * EnemySet, and the Result methods and CalcResultBonus write outcomes back or derive bonus bits.
 * Tutorial mode skips every write-back of experience, sync and report, and time records need
 * TimeAttack mode on Hard or above. The static helpers all act on whichever instance was
 * constructed last.
 */
using mm;
using UnityEngine;

public class BattleParam
{
	/// <summary>
	/// Size of EnemySet, so Chain can name at most 16 sets in sequence; B8_SPB_02 uses 11 of them.
	/// </summary>
	public const int cChainMax = 16;

	/// <summary>
	/// Size of Prize; InitTemporary resets these slots in place rather than allocating new ones.
	/// </summary>
	public const int cPrizeMax = 32;

	/// <summary>
	/// Registers itself as the shared instance returned by GetBattleParam, so constructing a second
	/// BattleParam redirects every static helper to the new one. All 32 prize slots start with ID
	/// 65535 and count 0, the same empty state that InitTemporary restores and CalcResultBonus
	/// tests for.
	/// </summary>
	public BattleParam()
	{
		BattleParam.mBattleparam = this;
		// Three slots, indexed 0, 1 and 2 for Shiki, Joshua and Beat, as in
		// GetPartnerSynchroValue.
		this.SyncPartner = new int[3];
		this.EnemySet = new EMonsterSet[cChainMax];
		this.Prize = new BattleParam.PrizeInfo[cPrizeMax];
		for (int i = 0; i < cPrizeMax; i++)
		{
			this.Prize[i] = new BattleParam.PrizeInfo(65535, 0);
		}
	}

	/// <summary>
	/// Null until the first constructor runs; the static methods use it without a null check.
	/// </summary>
	private static BattleParam mBattleparam;

	public static BattleParam GetBattleParam
	{
		get
		{
			return BattleParam.mBattleparam;
		}
	}

	/// <summary>
	/// Chosen by SetBattleMode; Tutorial blocks the Result write-backs and TimeAttack enables
	/// best-time records.
	/// </summary>
	public BattleParam.eBattleMode Mode { get; set; }

	public BattleParam.eBattleID ID { get; set; }

	public BattleParam.eBattleField Field { get; set; }

	/// <summary>
	/// Snapshot of Field taken at the end of ConvertBattleIDtoEnemyFieldID; SetCustomField falls
	/// back to it for enemy sets it has no field for.
	/// </summary>
	public BattleParam.eBattleField BaseField { get; set; }

	public int NormalBGM { get; set; }

	public int PrevBGM { get; set; }

	/// <summary>
	/// Bit set of eBattleFlag values, changed in this class through the static flag helpers and not
	/// cleared by CreateGlobalToBattleParam.
	/// </summary>
	public int Flag { get; set; }

	public PlayerParam.eDifficultyType Difficulty { get; set; }

	/// <summary>
	/// Index into EnemySet for the current fight; SetRound reads EnemySet[Round], so it must stay
	/// below Chain.
	/// </summary>
	public int Round { get; set; }

	/// <summary>
	/// Number of EnemySet entries fought one after another; SetNextBattle reports no more fights
	/// once Round reaches it.
	/// </summary>
	public int Chain { get; set; }

	public EMonsterSet[] EnemySet { get; set; }

	public int Luck { get; set; }

	/// <summary>
	/// Index into the phase list of a multi-phase enemy set; goes back to 0 whenever Round
	/// advances.
	/// </summary>
	public int Phase { get; set; }

	/// <summary>
	/// Written by SetRound, 1 unless the set has a phase list, and read by SetNextBattle.
	/// </summary>
	public int PhaseMax { get; set; }

	public int LevelNow { get; set; }

	public int LevelMax { get; set; }

	public int Exp { get; set; }

	public int DamageState { get; set; }

	public int CntSp { get; set; }

	public int SyncValue { get; set; }

	/// <summary>
	/// Part of SyncValue that ResultSyncToBattleParam subtracts before storing, then zeroes.
	/// </summary>
	public int SyncAbilityAdd { get; set; }

	public int SyncMax { get; set; }

	public int[] SyncPartner { get; set; }

	public bool IsSpecialEnabel { get; set; }

	public bool IsSynchroEnable { get; set; }

	/// <summary>
	/// Compared against 10, 30, 50 and 100 in CalcResultBonus.
	/// </summary>
	public int SynchoComboCount { get; set; }

	// Bits of DamageResultState: who has dealt damage this battle.
	public enum eDamageResultState
	{
		Neku		= 1,
		Partner		= 2,
	}
	public int DamageResultState { get; set; }

	public int DamageMax { get; set; }

	public int Finish { get; set; }

	public int BP { get; set; }

	public float TimeEnemy { get; set; }

	/// <summary>
	/// The value that best-time records compare and store.
	/// </summary>
	public float TimeTotal { get; set; }

	public int MaxCombo { get; set; }

	/// <summary>
	/// Capped at 255 by AddEnemyRankParam.
	/// </summary>
	public int DamageEnemy { get; set; }

	public int DamageTaken { get; set; }

	/// <summary>
	/// Bit set built by CalcResultBonus; each bit is 1 shifted left by an eBonus position, for
	/// example COMBO_50 at position 3 gives 8.
	/// </summary>
	public int Bonus { get; set; }

	public BattleParam.PrizeInfo[] Prize { get; set; }

	/// <summary>
	/// The set actually fought after SetRound has replaced a multi-phase set with its current
	/// phase, for example BOS_02_02 in phase 2.
	/// </summary>
	public EMonsterSet CurrentEnemySetID { get; set; }

	public bool IsBadgeBlackSix { get; set; }

	public bool IsBadgeFreeThree { get; set; }

	public bool IsBadgeInvincibleFive { get; set; }

	public bool IsNeedSlotChange { get; set; }

	public bool IsBossBattle { get; set; }

	public int BossNowHP { get; set; }

	public int BossMaxHP { get; set; }

	/// <summary>
	/// Battle-time copy of the player's noize report; defeats and drops go here and reach
	/// PlayerParam only through ResultNoizeReportToPlayerParam.
	/// </summary>
	public PlayerParam.NoizeReportData TempNoizeReport { get; set; }

	/// <summary>
	/// Resets IsSynchroEnable to true, then picks Mode from the battle ID. For RandomEncount it
	/// reads EnemySet[0] and Chain, which ConvertBattleIDtoEnemyFieldID leaves alone for that ID,
	/// so the caller must fill them before CreateGlobalToBattleParam.
	/// </summary>
	private void SetBattleMode(BattleParam.eBattleID inBattleID)
	{
		this.IsSynchroEnable = true;
		switch (inBattleID)
		{
		case BattleParam.eBattleID.Start:
			this.Mode = BattleParam.eBattleMode.Check;
			break;
		// Cases match by value, not position, so this default catches only IDs not listed in the
		// other cases, such as E3_SPB_02 or B7_SPB_03.
		default:
			this.Mode = BattleParam.eBattleMode.Normal;
			break;
		case BattleParam.eBattleID.E1_SPB_01:
		case BattleParam.eBattleID.E1_SPB_02:
		case BattleParam.eBattleID.E1_SPB_03:
		case BattleParam.eBattleID.E1_SPB_04:
		case BattleParam.eBattleID.TUTORIAL_02:
			this.IsSynchroEnable = false;
			// These five fight without synchro and then take the Tutorial mode of the next group;
			// the TUTORIAL_00 to TUTORIAL_04 names share values 2 to 5 with the E1 IDs and land
			// here too.
			goto case BattleParam.eBattleID.E1_SPB_05;
		case BattleParam.eBattleID.E1_SPB_05:
		case BattleParam.eBattleID.E3_SPB_01:
		case BattleParam.eBattleID.TUTORIAL_06:
		case BattleParam.eBattleID.TUTORIAL_07:
		case BattleParam.eBattleID.TUTORIAL_08:
		case BattleParam.eBattleID.B1_SPB_01:
		case BattleParam.eBattleID.B1_SPB_03:
		case BattleParam.eBattleID.R1_SPB_03:
			this.Mode = BattleParam.eBattleMode.Tutorial;
			break;
		case BattleParam.eBattleID.B7_SPB_04:
		case BattleParam.eBattleID.B8_SPB_01:
		case BattleParam.eBattleID.B8_SPB_02:
			this.Mode = BattleParam.eBattleMode.TimeAttack;
			break;
		case BattleParam.eBattleID.RandomEncount:
			// Only the first set decides the mode of a random encounter.
			switch (this.EnemySet[0])
			{
			case EMonsterSet.BOS_00:
			case EMonsterSet.BOS_00_01:
			case EMonsterSet.BOS_01:
			case EMonsterSet.BOS_02_00:
			case EMonsterSet.BOS_03_00:
			case EMonsterSet.BOS_04:
			case EMonsterSet.BOS_05_00:
			case EMonsterSet.BOS_10_3:
			case EMonsterSet.BOS_11:
			case EMonsterSet.BOS_15:
			case EMonsterSet.BOS_16:
			case EMonsterSet.BOS_15_16_2:
			case EMonsterSet.BOS_03_01B:
			case EMonsterSet.KAMA_02:
			case EMonsterSet.ZOU:
			case EMonsterSet.WAI:
			case EMonsterSet.SEP_Y06:
				// A listed boss set counts as a time attack only when it is fought alone. With
				// Chain other than 1, Mode is Normal.
				if (this.Chain == 1)
				{
					this.Mode = BattleParam.eBattleMode.TimeAttack;
				}
				else
				{
					this.Mode = BattleParam.eBattleMode.Normal;
				}
				break;
			default:
				this.Mode = BattleParam.eBattleMode.Normal;
				break;
			}
			break;
		}
	}

	/// <summary>
	/// Fixes the enemy list and field for scripted battle IDs, adds NOSTOP_BGM for most of them,
	/// then records BaseField and ID. Start and RandomEncount change none of EnemySet, Chain or
	/// Field, so those keep what the caller set.
	/// </summary>
	private void ConvertBattleIDtoEnemyFieldID(BattleParam.eBattleID inBattleID)
	{
		switch (inBattleID)
		{
		case BattleParam.eBattleID.Start:
			break;
		case BattleParam.eBattleID.RandomEncount:
			break;
		case BattleParam.eBattleID.E1_SPB_01:
			this.FixBattleIDtoEnemyFieldID(EMonsterSet.Btl_Tutorial_00, BattleParam.eBattleField.CE001);
			break;
		case BattleParam.eBattleID.E1_SPB_02:
			this.FixBattleIDtoEnemyFieldID(EMonsterSet.Btl_Tutorial_01, BattleParam.eBattleField.CE004);
			break;
		case BattleParam.eBattleID.TUTORIAL_02:
			this.FixBattleIDtoEnemyFieldID(EMonsterSet.Btl_Tutorial_02, BattleParam.eBattleField.CE004);
			break;
		case BattleParam.eBattleID.E1_SPB_03:
			this.FixBattleIDtoEnemyFieldID(EMonsterSet.Btl_Tutorial_03, BattleParam.eBattleField.CE002);
			break;
		case BattleParam.eBattleID.E1_SPB_04:
			this.FixBattleIDtoEnemyFieldID(EMonsterSet.Btl_Tutorial_04, BattleParam.eBattleField.CE002);
			break;
		case BattleParam.eBattleID.E1_SPB_05:
			this.FixBattleIDtoEnemyFieldID(EMonsterSet.Btl_Tutorial_05, BattleParam.eBattleField.CE002);
			break;
		case BattleParam.eBattleID.TUTORIAL_06:
			this.FixBattleIDtoEnemyFieldID(EMonsterSet.Btl_Tutorial_06, BattleParam.eBattleField.SO002);
			break;
		case BattleParam.eBattleID.TUTORIAL_07:
			this.FixBattleIDtoEnemyFieldID(EMonsterSet.Btl_Tutorial_07, BattleParam.eBattleField.SO002);
			break;
		case BattleParam.eBattleID.TUTORIAL_08:
			this.FixBattleIDtoEnemyFieldID(EMonsterSet.Btl_Tutorial_08, BattleParam.eBattleField.SO002);
			break;
		case BattleParam.eBattleID.E2_SPB_02:
			this.FixBattleIDtoEnemyFieldID(EMonsterSet.EBTL_S2_03, BattleParam.eBattleField.CE004);
			break;
		case BattleParam.eBattleID.E2_SPB_03:
			this.FixBattleIDtoEnemyFieldID(EMonsterSet.EBTL_S2_04, BattleParam.eBattleField.CE004);
			break;
		case BattleParam.eBattleID.E3_SPB_01:
			this.FixBattleIDtoEnemyFieldID(EMonsterSet.Btl_Tutorial_09, BattleParam.eBattleField.WE003);
			break;
		case BattleParam.eBattleID.E3_SPB_02:
			// Custom field, the same one SetCustomField gives BOS_00.
			this.FixBattleIDtoEnemyFieldID(EMonsterSet.BOS_00, BattleParam.eBattleField.Custom);
			break;
		case BattleParam.eBattleID.E4_SPB_01:
			this.FixBattleIDtoEnemyFieldID(EMonsterSet.EBTL_S4_01, BattleParam.eBattleField.NO010);
			break;
		case BattleParam.eBattleID.E4_SPB_02:
			this.FixBattleIDtoEnemyFieldID(EMonsterSet.EBTL_S4_02, BattleParam.eBattleField.NO010);
			break;
		case BattleParam.eBattleID.E5_SPB_01:
			this.FixBattleIDtoEnemyFieldID(EMonsterSet.EBTL_S5_02, BattleParam.eBattleField.NO003);
			break;
		case BattleParam.eBattleID.E7_SPB_01:
			this.FixBattleIDtoEnemyFieldID(EMonsterSet.BOS_04, BattleParam.eBattleField.Custom);
			break;
		case BattleParam.eBattleID.E7_SPB_02:
			this.FixBattleIDtoEnemyFieldID(EMonsterSet.BOS_01, BattleParam.eBattleField.EX003);
			break;
		case BattleParam.eBattleID.R1_SPB_01:
			this.FixBattleIDtoEnemyFieldID(EMonsterSet.EBTL_Y1_01, BattleParam.eBattleField.CE004);
			break;
		case BattleParam.eBattleID.R1_SPB_02:
			this.FixBattleIDtoEnemyFieldID(EMonsterSet.EBTL_Y1_02, BattleParam.eBattleField.CE002);
			break;
		case BattleParam.eBattleID.R1_SPB_03:
			this.FixBattleIDtoEnemyFieldID(EMonsterSet.Btl_Tutorial_10, BattleParam.eBattleField.CE001);
			break;
		case BattleParam.eBattleID.R2_SPB_01:
			this.FixBattleIDtoEnemyFieldID(EMonsterSet.EBTL_Y2_01, BattleParam.eBattleField.NO009);
			break;
		case BattleParam.eBattleID.R3_SPB_01:
			this.FixBattleIDtoEnemyFieldID(EMonsterSet.BOS_10_0, BattleParam.eBattleField.NO010);
			break;
		case BattleParam.eBattleID.R4_SPB_01:
			this.FixBattleIDtoEnemyFieldID(EMonsterSet.BOS_10_1, BattleParam.eBattleField.NO004);
			break;
		case BattleParam.eBattleID.R5_SPB_01:
			this.FixBattleIDtoEnemyFieldID(EMonsterSet.BOS_10_2, BattleParam.eBattleField.EA002);
			break;
		case BattleParam.eBattleID.R5_SPB_02:
			this.FixBattleIDtoEnemyFieldID(EMonsterSet.EBTL_Y5_02, BattleParam.eBattleField.SO002);
			break;
		case BattleParam.eBattleID.R5_SPB_03:
			// Passing None keeps whatever Field was already set, because FixBattleIDtoEnemyFieldID
			// skips None.
			this.FixBattleIDtoEnemyFieldID(EMonsterSet.EBTL_Y5_03, global::BattleParam.eBattleField.None);
			break;
		case BattleParam.eBattleID.R6_SPB_01:
			this.FixBattleIDtoEnemyFieldID(EMonsterSet.EBTL_Y6_01, BattleParam.eBattleField.CE001);
			break;
		case BattleParam.eBattleID.R6_SPB_02:
			this.FixBattleIDtoEnemyFieldID(EMonsterSet.EBTL_Y6_02, BattleParam.eBattleField.NO002);
			break;
		case BattleParam.eBattleID.R6_SPB_03:
			this.FixBattleIDtoEnemyFieldID(EMonsterSet.EBTL_Y6_03, BattleParam.eBattleField.NO006);
			break;
		case BattleParam.eBattleID.R6_SPB_04:
			this.FixBattleIDtoEnemyFieldID(EMonsterSet.EBTL_Y6_04, BattleParam.eBattleField.NO001);
			break;
		case BattleParam.eBattleID.R6_SPB_05:
			this.FixBattleIDtoEnemyFieldID(EMonsterSet.EBTL_Y6_05, BattleParam.eBattleField.NO004);
			break;
		case BattleParam.eBattleID.R7_SPB_01:
			this.FixBattleIDtoEnemyFieldID(EMonsterSet.BOS_03_00, BattleParam.eBattleField.MK014);
			break;
		case BattleParam.eBattleID.B1_SPB_01:
			this.FixBattleIDtoEnemyFieldID(EMonsterSet.EBTL_B1_01, BattleParam.eBattleField.CE004);
			break;
		case BattleParam.eBattleID.B1_SPB_02:
			this.FixBattleIDtoEnemyFieldID(EMonsterSet.EBTL_B1_02, BattleParam.eBattleField.CE004);
			break;
		case BattleParam.eBattleID.B1_SPB_03:
			this.FixBattleIDtoEnemyFieldID(EMonsterSet.Btl_Tutorial_11, BattleParam.eBattleField.CE001);
			break;
		case BattleParam.eBattleID.B2_SPB_01:
			this.FixBattleIDtoEnemyFieldID(EMonsterSet.EBTL_B2_01, BattleParam.eBattleField.WE001);
			break;
		case BattleParam.eBattleID.B2_SPB_02:
			this.FixBattleIDtoEnemyFieldID(EMonsterSet.EBTL_B2_02, BattleParam.eBattleField.WE003);
			break;
		case BattleParam.eBattleID.B2_SPB_03:
			this.FixBattleIDtoEnemyFieldID(EMonsterSet.BOS_00_01, BattleParam.eBattleField.Custom);
			break;
		case BattleParam.eBattleID.B3_SPB_01:
			this.FixBattleIDtoEnemyFieldID(EMonsterSet.BOS_16, BattleParam.eBattleField.NO002);
			break;
		case BattleParam.eBattleID.B4_SPB_01:
			this.FixBattleIDtoEnemyFieldID(EMonsterSet.BOS_15_16, BattleParam.eBattleField.NO010);
			break;
		case BattleParam.eBattleID.B4_SPB_02:
			this.FixBattleIDtoEnemyFieldID(EMonsterSet.BOS_15, BattleParam.eBattleField.NO010);
			break;
		case BattleParam.eBattleID.B5_SPB_01:
			this.FixBattleIDtoEnemyFieldID(EMonsterSet.BOS_15_16_2, BattleParam.eBattleField.NO006);
			break;
		case BattleParam.eBattleID.B5_SPB_02:
			this.FixBattleIDtoEnemyFieldID(EMonsterSet.EBTL_B5_02, BattleParam.eBattleField.NO002);
			break;
		case BattleParam.eBattleID.B5_SPB_03:
			this.FixBattleIDtoEnemyFieldID(EMonsterSet.EBTL_B5_03, BattleParam.eBattleField.NO004);
			break;
		case BattleParam.eBattleID.B6_SPB_01:
			this.FixBattleIDtoEnemyFieldID(EMonsterSet.BOS_03_01B, BattleParam.eBattleField.NO009);
			break;
		case BattleParam.eBattleID.B7_SPB_01:
			this.FixBattleIDtoEnemyFieldID(EMonsterSet.BOS_02_00, BattleParam.eBattleField.Custom);
			break;
		case BattleParam.eBattleID.B7_SPB_02:
			this.FixBattleIDtoEnemyFieldID(EMonsterSet.BOS_11, BattleParam.eBattleField.Custom);
			break;
		case BattleParam.eBattleID.B7_SPB_03:
			this.FixBattleIDtoEnemyFieldID(EMonsterSet.BOS_05_00, BattleParam.eBattleField.Custom);
			break;
		case BattleParam.eBattleID.B7_SPB_04:
			this.FixBattleIDtoEnemyFieldID(EMonsterSet.BOS_06, BattleParam.eBattleField.Custom);
			break;
		case BattleParam.eBattleID.B8_SPB_01:
			this.FixBattleIDtoEnemyFieldID(EMonsterSet.BOS_SEC, BattleParam.eBattleField.MK014);
			break;
		case BattleParam.eBattleID.B8_SPB_02:
			// Multi-set battle: eleven bosses fought in order, each round getting its own field
			// from SetRound through SetCustomField; index 10 is the last slot used of the 16.
			this.Chain = 11;
			this.EnemySet[0] = EMonsterSet.BOS_01;
			this.EnemySet[1] = EMonsterSet.BOS_04;
			this.EnemySet[2] = EMonsterSet.BOS_10_3;
			this.EnemySet[3] = EMonsterSet.BOS_03_00;
			this.EnemySet[4] = EMonsterSet.BOS_00_01;
			this.EnemySet[5] = EMonsterSet.BOS_16;
			this.EnemySet[6] = EMonsterSet.BOS_15;
			this.EnemySet[7] = EMonsterSet.BOS_15_16_2;
			this.EnemySet[8] = EMonsterSet.BOS_02_00;
			this.EnemySet[9] = EMonsterSet.BOS_11;
			this.EnemySet[10] = EMonsterSet.BOS_05_00;
			this.Field = BattleParam.eBattleField.Custom;
			break;
		}
		// Second pass over the same ID. Listed battles add NOSTOP_BGM to Flag without clearing
		// other bits; E1_SPB_04, E3_SPB_01, R1_SPB_02, R1_SPB_03, R5_SPB_03, R6_SPB_01, B7_SPB_03,
		// B7_SPB_04, B8_SPB_01, B8_SPB_02, Start and RandomEncount are not listed. SetBattleFlag
		// writes to the shared instance, which is this one when reached through
		// CreateGlobalToBattleParam.
		switch (inBattleID)
		{
		case BattleParam.eBattleID.E1_SPB_01:
		case BattleParam.eBattleID.E1_SPB_02:
		case BattleParam.eBattleID.E1_SPB_03:
		case BattleParam.eBattleID.E1_SPB_05:
		case BattleParam.eBattleID.E2_SPB_02:
		case BattleParam.eBattleID.E2_SPB_03:
		case BattleParam.eBattleID.E3_SPB_02:
		case BattleParam.eBattleID.E4_SPB_01:
		case BattleParam.eBattleID.E4_SPB_02:
		case BattleParam.eBattleID.E5_SPB_01:
		case BattleParam.eBattleID.E7_SPB_01:
		case BattleParam.eBattleID.E7_SPB_02:
		case BattleParam.eBattleID.R1_SPB_01:
		case BattleParam.eBattleID.R2_SPB_01:
		case BattleParam.eBattleID.R3_SPB_01:
		case BattleParam.eBattleID.R4_SPB_01:
		case BattleParam.eBattleID.R5_SPB_01:
		case BattleParam.eBattleID.R5_SPB_02:
		case BattleParam.eBattleID.R6_SPB_02:
		case BattleParam.eBattleID.R6_SPB_03:
		case BattleParam.eBattleID.R6_SPB_04:
		case BattleParam.eBattleID.R6_SPB_05:
		case BattleParam.eBattleID.R7_SPB_01:
		case BattleParam.eBattleID.B1_SPB_01:
		case BattleParam.eBattleID.B1_SPB_02:
		case BattleParam.eBattleID.B1_SPB_03:
		case BattleParam.eBattleID.B2_SPB_01:
		case BattleParam.eBattleID.B2_SPB_02:
		case BattleParam.eBattleID.B2_SPB_03:
		case BattleParam.eBattleID.B3_SPB_01:
		case BattleParam.eBattleID.B4_SPB_01:
		case BattleParam.eBattleID.B4_SPB_02:
		case BattleParam.eBattleID.B5_SPB_01:
		case BattleParam.eBattleID.B5_SPB_02:
		case BattleParam.eBattleID.B5_SPB_03:
		case BattleParam.eBattleID.B6_SPB_01:
		case BattleParam.eBattleID.B7_SPB_01:
		case BattleParam.eBattleID.B7_SPB_02:
		case BattleParam.eBattleID.TUTORIAL_06:
		case BattleParam.eBattleID.TUTORIAL_07:
		case BattleParam.eBattleID.TUTORIAL_08:
		case BattleParam.eBattleID.TUTORIAL_02:
			BattleParam.SetBattleFlag(BattleParam.eBattleFlag.NOSTOP_BGM);
			break;
		}
		// Taken after the switch so BaseField holds the field just fixed, or the caller's field
		// where the switch left Field unchanged.
		this.BaseField = this.Field;
		this.ID = inBattleID;
	}

	/// <summary>
	/// Turns the battle into a single fight against inEnemyID. Only slot 0 is written; later slots
	/// keep earlier values but are not reached while Chain is 1. A field of None leaves Field as it
	/// was.
	/// </summary>
	private void FixBattleIDtoEnemyFieldID(EMonsterSet inEnemyID, BattleParam.eBattleField inFieldID)
	{
		this.Chain = 1;
		this.EnemySet[0] = inEnemyID;
		if (inFieldID != global::BattleParam.eBattleField.None)
		{
			this.Field = inFieldID;
		}
	}

	/// <summary>
	/// Gives listed boss sets a fixed field, including every phase name of the BOS_02 and BOS_05
	/// series so a phase change keeps Custom; any other set gets BaseField back, replacing a field
	/// left by an earlier round. Example in B8_SPB_02: round 0 with BOS_01 sets EX003, round 1 with
	/// BOS_04 sets Custom.
	/// </summary>
	private void SetCustomField(EMonsterSet inEnemyID)
	{
		switch (inEnemyID)
		{
		case EMonsterSet.BOS_00:
			this.Field = BattleParam.eBattleField.Custom;
			break;
		case EMonsterSet.BOS_01:
			this.Field = BattleParam.eBattleField.EX003;
			break;
		case EMonsterSet.BOS_04:
			this.Field = BattleParam.eBattleField.Custom;
			break;
		case EMonsterSet.BOS_03_00:
			this.Field = BattleParam.eBattleField.MK014;
			break;
		case EMonsterSet.BOS_02_00:
		case EMonsterSet.BOS_02_01:
		case EMonsterSet.BOS_02_02:
		case EMonsterSet.BOS_02_03:
		case EMonsterSet.BOS_02_04:
			this.Field = BattleParam.eBattleField.Custom;
			break;
		case EMonsterSet.BOS_05_00:
		case EMonsterSet.BOS_05_01:
			this.Field = BattleParam.eBattleField.Custom;
			break;
		case EMonsterSet.BOS_00_01:
			this.Field = BattleParam.eBattleField.Custom;
			break;
		case EMonsterSet.BOS_11:
			this.Field = BattleParam.eBattleField.Custom;
			break;
		case EMonsterSet.BOS_03_01B:
			this.Field = BattleParam.eBattleField.NO009;
			break;
		case EMonsterSet.BOS_15_16_2:
			this.Field = BattleParam.eBattleField.NO006;
			break;
		case EMonsterSet.BOS_16:
			this.Field = BattleParam.eBattleField.NO002;
			break;
		case EMonsterSet.BOS_15:
			this.Field = BattleParam.eBattleField.NO010;
			break;
		case EMonsterSet.BOS_10_3:
			this.Field = BattleParam.eBattleField.EA002;
			break;
		default:
			this.Field = this.BaseField;
			break;
		}
	}

	/// <summary>
	/// Sets up the shared instance for a new battle. SetBattleMode runs first and resets
	/// IsSynchroEnable, then ConvertBattleIDtoEnemyFieldID fills the enemy list; SetBattleMode
	/// reads that list only for RandomEncount, where the caller has already filled it. Round and
	/// Phase go back to 0 so the first SetRound reads EnemySet[0] at phase 0. Flag is not emptied
	/// here; ClearBattleFlag does that.
	/// </summary>
	public static void CreateGlobalToBattleParam(BattleParam.eBattleID inBattleID)
	{
		PlayerParam playerParam = PlayerParam.GetPlayerParam;
		BattleParam battleParam = BattleParam.GetBattleParam;
		battleParam.SetBattleMode(inBattleID);
		battleParam.ConvertBattleIDtoEnemyFieldID(inBattleID);
		battleParam.Difficulty = playerParam.Neku.Difficulty;
		battleParam.IsBossBattle = false;
		battleParam.Round = 0;
		battleParam.Phase = 0;
		battleParam.NormalBGM = 53;
	}

	/// <summary>
	/// ORs the bits in, so setting a flag that is already set changes nothing.
	/// </summary>
	public static void SetBattleFlag(BattleParam.eBattleFlag inFlag)
	{
		BattleParam battleParam = BattleParam.GetBattleParam;
		battleParam.Flag |= (int)inFlag;
	}

	/// <summary>
	/// Clears only the given bits; other flags stay.
	/// </summary>
	public static void RemoveBattleFlag(BattleParam.eBattleFlag inFlag)
	{
		BattleParam battleParam = BattleParam.GetBattleParam;
		battleParam.Flag &= ~(int)inFlag;
	}

	public static void ClearBattleFlag()
	{
		BattleParam battleParam = BattleParam.GetBattleParam;
		battleParam.Flag = 0;
	}

	/// <summary>
	/// True when any bit of inFlag is set in Flag, so for a combined mask one matching bit is
	/// enough.
	/// </summary>
	public static bool IsBattleFlag(BattleParam.eBattleFlag inFlag)
	{
		BattleParam battleParam = BattleParam.GetBattleParam;
		return (battleParam.Flag & (int)inFlag) > 0;
	}

	/// <summary>
	/// Starts the per-battle record: copies level and experience from the player, zeroes counters
	/// and bonus bits, copies each partner's sync, empties every prize slot and takes a Clone of
	/// the noize report. The Result methods copy values back later, so this must run before them;
	/// it does not touch Round, Phase, Chain or Flag.
	/// </summary>
	public void InitTemporary()
	{
		PlayerParam playerParam = PlayerParam.GetPlayerParam;
		this.LevelNow = playerParam.Neku.LevelNow;
		this.LevelMax = playerParam.Neku.LevelMax;
		// Cast to int here and to uint on write-back in ResultExpToPlayerParam.
		this.Exp = (int)playerParam.Neku.Exp;
		this.CntSp = 0;
		this.DamageState = 0;
		this.DamageMax = 0;
		this.DamageTaken = 0;
		this.MaxCombo = 0;
		this.BP = 0;
		this.TimeTotal = 0f;
		this.TimeEnemy = 0f;
		this.DamageEnemy = 0;
		this.Bonus = 0;
		this.Finish = 0;
		this.SynchoComboCount = 0;
		this.DamageResultState = 0;
		for (int i = 0; i < 3; i++)
		{
			this.SyncPartner[i] = playerParam.Partner.PartnerArray[i].Sync;
		}
		// PrizeInfo is a class, so setting members through the loop variable changes the stored
		// slots.
		foreach (BattleParam.PrizeInfo prizeInfo in this.Prize)
		{
			prizeInfo.ID = 65535;
			prizeInfo.Num = 0;
		}
		this.TempNoizeReport = playerParam.NoizeReport.Clone();
	}

	/// <summary>
	/// Prepares the fight at EnemySet[Round]: sets PhaseMax, swaps a multi-phase set for its entry
	/// at Phase, sets BattleManager display flags and synchro, picks a field where needed, and
	/// stores the result in CurrentEnemySetID. Phase must be below the phase list's length, which
	/// SetNextBattle keeps. Example: BOS_02_00 at Phase 3 becomes BOS_02_03, hides the ready and
	/// win displays and disables synchro.
	/// </summary>
	public void SetRound()
	{
		BattleManager battleManager = BattleManager.GetBattleManager;
		EMonsterSet emonsterSet = this.EnemySet[this.Round];
		this.PhaseMax = 1;
		// Scripted battles already have their field; of them only B8_SPB_02 picks a field per
		// round, while random encounters always do in the branch below.
		if (this.ID != BattleParam.eBattleID.RandomEncount)
		{
			switch (emonsterSet)
			{
			case EMonsterSet.BOS_02_00:
			{
				EMonsterSet[] phaseSets = new EMonsterSet[]
				{
					EMonsterSet.BOS_02_00,
					EMonsterSet.BOS_02_01,
					EMonsterSet.BOS_02_02,
					EMonsterSet.BOS_02_03,
					EMonsterSet.BOS_02_04
				};
				emonsterSet = phaseSets[this.Phase];
				this.PhaseMax = phaseSets.Length;
				// Every phase after the first hides the ready display, and every phase but the
				// last hides the win display, so the win shows once, at the end.
				if (emonsterSet != EMonsterSet.BOS_02_00)
				{
					battleManager.SetFlag(BattleManager.eFlag.NODISP_READY);
				}
				// In this class only SetBattleMode sets synchro back to true, so it stays off
				// through the remaining phases.
				if (emonsterSet == EMonsterSet.BOS_02_02 || emonsterSet == EMonsterSet.BOS_02_03 || emonsterSet == EMonsterSet.BOS_02_04)
				{
					this.IsSynchroEnable = false;
				}
				if (emonsterSet != EMonsterSet.BOS_02_04)
				{
					battleManager.SetFlag(BattleManager.eFlag.NODISP_WIN);
				}
				break;
			}
			case EMonsterSet.BOS_05_00:
			{
				EMonsterSet[] phaseSets = new EMonsterSet[]
				{
					EMonsterSet.BOS_05_00,
					EMonsterSet.BOS_05_01
				};
				emonsterSet = phaseSets[this.Phase];
				this.PhaseMax = phaseSets.Length;
				if (emonsterSet != EMonsterSet.BOS_05_00)
				{
					// The second phase also hides the finish display.
					battleManager.SetFlag(BattleManager.eFlag.NODISP_READY | BattleManager.eFlag.NODISP_FINISH);
				}
				if (emonsterSet != EMonsterSet.BOS_05_01)
				{
					battleManager.SetFlag(BattleManager.eFlag.NODISP_WIN);
				}
				break;
			}
			// Single phase, so PhaseMax stays 1, with the win display hidden.
			case EMonsterSet.BOS_06:
				battleManager.SetFlag(BattleManager.eFlag.NODISP_WIN);
				break;
			case EMonsterSet.SEP_S01:
			{
				EMonsterSet[] phaseSets = new EMonsterSet[]
				{
					EMonsterSet.SEP_S01,
					EMonsterSet.SEP_S02,
					EMonsterSet.SEP_S03
				};
				emonsterSet = phaseSets[this.Phase];
				this.PhaseMax = phaseSets.Length;
				// Each of the three phases gets its own field; this set has a branch only for
				// non-random battles.
				switch (this.Phase)
				{
				case 0:
					this.Field = BattleParam.eBattleField.NO001;
					break;
				case 1:
					this.Field = BattleParam.eBattleField.NO002;
					break;
				case 2:
					this.Field = BattleParam.eBattleField.NO003;
					break;
				}
				break;
			}
			}
			if (this.ID == BattleParam.eBattleID.B8_SPB_02)
			{
				this.SetCustomField(emonsterSet);
			}
		}
		else
		{
			// Same phase handling as above for the two multi-phase series; BOS_06 and SEP_S01 have
			// no case here and stay single phase.
			switch (emonsterSet)
			{
			case EMonsterSet.BOS_02_00:
			{
				EMonsterSet[] phaseSets = new EMonsterSet[]
				{
					EMonsterSet.BOS_02_00,
					EMonsterSet.BOS_02_01,
					EMonsterSet.BOS_02_02,
					EMonsterSet.BOS_02_03,
					EMonsterSet.BOS_02_04
				};
				emonsterSet = phaseSets[this.Phase];
				this.PhaseMax = phaseSets.Length;
				if (emonsterSet != EMonsterSet.BOS_02_00)
				{
					battleManager.SetFlag(BattleManager.eFlag.NODISP_READY);
				}
				if (emonsterSet == EMonsterSet.BOS_02_02 || emonsterSet == EMonsterSet.BOS_02_03 || emonsterSet == EMonsterSet.BOS_02_04)
				{
					this.IsSynchroEnable = false;
				}
				if (emonsterSet != EMonsterSet.BOS_02_04)
				{
					battleManager.SetFlag(BattleManager.eFlag.NODISP_WIN);
				}
				break;
			}
			case EMonsterSet.BOS_05_00:
			{
				EMonsterSet[] phaseSets = new EMonsterSet[]
				{
					EMonsterSet.BOS_05_00,
					EMonsterSet.BOS_05_01
				};
				emonsterSet = phaseSets[this.Phase];
				this.PhaseMax = phaseSets.Length;
				if (emonsterSet != EMonsterSet.BOS_05_00)
				{
					battleManager.SetFlag(BattleManager.eFlag.NODISP_READY | BattleManager.eFlag.NODISP_FINISH);
				}
				if (emonsterSet != EMonsterSet.BOS_05_01)
				{
					battleManager.SetFlag(BattleManager.eFlag.NODISP_WIN);
				}
				break;
			}
			}
			// Random encounters always take the set's field, or BaseField for sets SetCustomField
			// does not list.
			this.SetCustomField(emonsterSet);
		}
		this.CurrentEnemySetID = emonsterSet;
	}

	/// <summary>
	/// Moves to the next phase, or to phase 0 of the next round once the last phase is done, and
	/// returns whether a fight remains. Example with Chain 1 and PhaseMax 2: Phase 0 to 1 returns
	/// true; Phase 1 to 2 reaches PhaseMax, Round becomes 1 and it returns false. SetRound must run
	/// again after a true result so PhaseMax matches the new round.
	/// </summary>
	public bool SetNextBattle()
	{
		this.Phase++;
		if (this.Phase >= this.PhaseMax)
		{
			this.Round++;
			this.Phase = 0;
		}
		return this.Round < this.Chain;
	}

	/// <summary>
	/// Counts a defeat in the temporary report; an enemy with a negative index is ignored.
	/// </summary>
	public void NoizeReportEntryDefeat(EMonster inEnemyID, int inVersion, PlayerParam.eDifficultyType inDifficulty)
	{
		int enmIndex = NrepGbl_.GetEnmIndex((BTLENM_)inEnemyID, (short)inVersion);
		if (enmIndex < 0)
		{
			return;
		}
		// Above Easy, the current level becomes the lowest when there was no earlier defeat, no
		// level stored yet, or a higher stored level; the test sees DefeatNum before the increment
		// below. Example on Hard: MinLevel 30 with LevelNow 25 stores 25.
		if (inDifficulty > PlayerParam.eDifficultyType.Easy && (this.TempNoizeReport.Report[enmIndex].DefeatNum == 0 || this.TempNoizeReport.Report[enmIndex].MinLevel == 0 || this.LevelNow < (int)this.TempNoizeReport.Report[enmIndex].MinLevel))
		{
			this.TempNoizeReport.Report[enmIndex].MinLevel = (ushort)this.LevelNow;
		}
		this.TempNoizeReport.Report[enmIndex].DefeatNum++;
		// Cap at 9999: a count of 9999 becomes 10000 and is set back to 9999.
		if (this.TempNoizeReport.Report[enmIndex].DefeatNum > 9999)
		{
			this.TempNoizeReport.Report[enmIndex].DefeatNum = 9999;
		}
	}

	public void NoizeReportEntryDrop(EMonster inEnemyID, int inVersion, PlayerParam.eDifficultyType inDifficulty)
	{
		int enmIndex = NrepGbl_.GetEnmIndex((BTLENM_)inEnemyID, (short)inVersion);
		if (enmIndex < 0)
		{
			return;
		}
		// One bit per difficulty, 1, 2, 4 and 8 for Easy to Ultimate, ORed so drops on several
		// difficulties add up; any other value changes nothing.
		switch (inDifficulty)
		{
		case PlayerParam.eDifficultyType.Easy:
		{
			this.TempNoizeReport.Report[enmIndex].Drop |= 1;
			break;
		}
		case PlayerParam.eDifficultyType.Normal:
		{
			this.TempNoizeReport.Report[enmIndex].Drop |= 2;
			break;
		}
		case PlayerParam.eDifficultyType.Hard:
		{
			this.TempNoizeReport.Report[enmIndex].Drop |= 4;
			break;
		}
		case PlayerParam.eDifficultyType.Ultimate:
		{
			this.TempNoizeReport.Report[enmIndex].Drop |= 8;
			break;
		}
		}
	}

	/// <summary>
	/// Keeps the fastest time per slot, only for Hard and difficulties ordered after it; 0 marks an
	/// empty slot. Writes straight to the player's NoizeTime, not the temporary report. Example:
	/// best 40.0 and new 42.5 keeps 40.0; best 0 takes 42.5.
	/// </summary>
	private void NoizeReportEntryTime(int inNoizeReportID, float inTime)
	{
		if (this.Difficulty < PlayerParam.eDifficultyType.Hard)
		{
			return;
		}
		PlayerParam.NoizeReportTime noizeTime = PlayerParam.GetPlayerParam.NoizeTime;
		if (noizeTime.BestTime[inNoizeReportID] == 0f || noizeTime.BestTime[inNoizeReportID] > inTime)
		{
			noizeTime.BestTime[inNoizeReportID] = inTime;
		}
	}

	private void NoizeReportEntryTimeAttack()
	{
		// Stays 0 for sets not listed below, so their time goes into slot 0.
		int noizeReportID = 0;
		// Uses the set after phase substitution: of the BOS_02 series only BOS_02_04, the last
		// phase, has a slot, while both BOS_05 phases share one.
		switch (this.CurrentEnemySetID)
		{
		case EMonsterSet.BOS_00:
			noizeReportID = 87;
			break;
		case EMonsterSet.BOS_01:
			noizeReportID = 89;
			break;
		case EMonsterSet.BOS_04:
			noizeReportID = 90;
			break;
		case EMonsterSet.BOS_03_00:
			noizeReportID = 91;
			break;
		case EMonsterSet.BOS_02_04:
			noizeReportID = 92;
			break;
		case EMonsterSet.BOS_05_00:
		case EMonsterSet.BOS_05_01:
			noizeReportID = 93;
			break;
		case EMonsterSet.KAMA_02:
			noizeReportID = 21;
			break;
		case EMonsterSet.SEP_Y06:
			noizeReportID = 43;
			break;
		case EMonsterSet.ZOU:
			noizeReportID = 65;
			break;
		case EMonsterSet.WAI:
			noizeReportID = 46;
			break;
		case EMonsterSet.BOS_00_01:
			noizeReportID = 88;
			break;
		case EMonsterSet.BOS_11:
			noizeReportID = 86;
			break;
		case EMonsterSet.BOS_03_01B:
			noizeReportID = 85;
			break;
		case EMonsterSet.BOS_15_16_2:
			noizeReportID = 81;
			break;
		case EMonsterSet.BOS_16:
			noizeReportID = 80;
			break;
		case EMonsterSet.BOS_15:
			noizeReportID = 82;
			break;
		case EMonsterSet.BOS_10_0:
		case EMonsterSet.BOS_10_1:
		case EMonsterSet.BOS_10_2:
		case EMonsterSet.BOS_10_3:
			noizeReportID = 79;
			break;
		case EMonsterSet.BOS_06:
			noizeReportID = 94;
			break;
		case EMonsterSet.BOS_SEC:
			noizeReportID = 95;
			break;
		}
		this.NoizeReportEntryTime(noizeReportID, this.TimeTotal);
		// These two sets also record the same total time into a second slot.
		if (this.CurrentEnemySetID == EMonsterSet.BOS_03_00)
		{
			this.NoizeReportEntryTime(84, this.TimeTotal);
		}
		if (this.CurrentEnemySetID == EMonsterSet.BOS_15_16_2)
		{
			this.NoizeReportEntryTime(83, this.TimeTotal);
		}
	}

	/// <summary>
	/// Writes level and experience back unless in Tutorial, narrowing them to ushort and uint.
	/// </summary>
	public void ResultExpToPlayerParam()
	{
		if (this.Mode == BattleParam.eBattleMode.Tutorial)
		{
			return;
		}
		PlayerParam.NekuData neku = PlayerParam.GetPlayerParam.Neku;
		neku.LevelNow = (ushort)this.LevelNow;
		neku.LevelMax = (ushort)this.LevelMax;
		neku.Exp = (uint)this.Exp;
	}

	/// <summary>
	/// Returns 0 for a partner type other than the three handled.
	/// </summary>
	public int GetPartnerSynchroValue(PlayerParam.ePartnerType inPartner)
	{
		int result = 0;
		switch (inPartner)
		{
		case PlayerParam.ePartnerType.Shiki:
			result = this.SyncPartner[0];
			break;
		case PlayerParam.ePartnerType.Joshua:
			result = this.SyncPartner[1];
			break;
		case PlayerParam.ePartnerType.Beat:
			result = this.SyncPartner[2];
			break;
		}
		return result;
	}

	/// <summary>
	/// Stores SyncValue minus SyncAbilityAdd into the partner's slot, never below 0, and zeroes
	/// SyncAbilityAdd. Example: SyncValue 350 with 50 added stores 300; SyncValue 30 with 50 stores
	/// 0. Another partner type changes no slot but still zeroes SyncAbilityAdd.
	/// </summary>
	public void ResultSyncToBattleParam(PlayerParam.ePartnerType inPartner)
	{
		if (this.Mode == BattleParam.eBattleMode.Tutorial)
		{
			return;
		}
		int syncValue = this.SyncValue;
		syncValue -= this.SyncAbilityAdd;
		if (syncValue < 0)
		{
			syncValue = 0;
		}
		this.SyncAbilityAdd = 0;
		switch (inPartner)
		{
		case PlayerParam.ePartnerType.Shiki:
			this.SyncPartner[0] = syncValue;
			break;
		case PlayerParam.ePartnerType.Joshua:
			this.SyncPartner[1] = syncValue;
			break;
		case PlayerParam.ePartnerType.Beat:
			this.SyncPartner[2] = syncValue;
			break;
		}
	}

	/// <summary>
	/// Folds the given partner's value in first, then writes all three slots to the player clamped
	/// to 0..1000, so 1200 is stored as 1000 and -5 as 0.
	/// </summary>
	public void ResultSyncToPlayerParam(PlayerParam.ePartnerType inPartner)
	{
		if (this.Mode == BattleParam.eBattleMode.Tutorial)
		{
			return;
		}
		this.ResultSyncToBattleParam(inPartner);
		PlayerParam.PartnerInfo partnerInfo = PlayerParam.GetPlayerParam.GetPartnerInfo(PlayerParam.ePartnerType.Shiki);
		partnerInfo.Sync = (ushort)Mathf.Clamp(this.SyncPartner[0], 0, 1000);
		partnerInfo = PlayerParam.GetPlayerParam.GetPartnerInfo(PlayerParam.ePartnerType.Joshua);
		partnerInfo.Sync = (ushort)Mathf.Clamp(this.SyncPartner[1], 0, 1000);
		partnerInfo = PlayerParam.GetPlayerParam.GetPartnerInfo(PlayerParam.ePartnerType.Beat);
		partnerInfo.Sync = (ushort)Mathf.Clamp(this.SyncPartner[2], 0, 1000);
	}

	/// <summary>
	/// Records times only for TimeAttack on Hard or later. B8_SPB_02 keeps its best total in
	/// Report.TimeAttack, with 0 meaning no time yet; other battles go through the per-set slots.
	/// </summary>
	public void ResultTimeToPlayerParam()
	{
		if (this.Mode != BattleParam.eBattleMode.TimeAttack)
		{
			return;
		}
		if (this.Difficulty < PlayerParam.eDifficultyType.Hard)
		{
			return;
		}
		if (this.ID == BattleParam.eBattleID.B8_SPB_02)
		{
			PlayerParam.ReportData report = PlayerParam.GetPlayerParam.Report;
			if (report.TimeAttack == 0f || report.TimeAttack > this.TimeTotal)
			{
				report.TimeAttack = this.TimeTotal;
			}
		}
		else
		{
			this.NoizeReportEntryTimeAttack();
		}
	}

	/// <summary>
	/// Skipped for Tutorial, so defeats and drops counted there never reach the player's report.
	/// </summary>
	public void ResultNoizeReportToPlayerParam()
	{
		if (this.Mode == BattleParam.eBattleMode.Tutorial)
		{
			return;
		}
		PlayerParam.GetPlayerParam.NoizeReport = this.TempNoizeReport.Clone();
	}

	/// <summary>
	/// Applies the BP_BONUS ability as a truncated percentage: BP 250 with parameter 20 adds 50. On
	/// Easy it stops there. Otherwise it ORs bits into Bonus; the thresholds are independent, so
	/// MaxCombo 120 sets 16, 8, 4 and 2 together. Bonus is only ORed here, and InitTemporary is
	/// what clears it.
	/// </summary>
	public void CalcResultBonus()
	{
		BattleAbility abilityManager = BattleManager.GetBattleManager.AbilityManager;
		if (abilityManager.IsEnableAbility(AbilityParam.eExecuteType.BP_BONUS))
		{
			this.BP += (int)((float)this.BP * abilityManager.GetAbilityParam(AbilityParam.eExecuteType.BP_BONUS) / 100f);
		}
		if (this.Difficulty == PlayerParam.eDifficultyType.Easy)
		{
			return;
		}
		if (this.DamageTaken == 0)
		{
			this.Bonus |= 1;
		}
		if (this.MaxCombo >= 1000)
		{
			this.Bonus |= 128;
		}
		if (this.MaxCombo >= 500)
		{
			this.Bonus |= 64;
		}
		if (this.MaxCombo >= 200)
		{
			this.Bonus |= 32;
		}
		if (this.MaxCombo >= 100)
		{
			this.Bonus |= 16;
		}
		if (this.MaxCombo >= 50)
		{
			this.Bonus |= 8;
		}
		if (this.MaxCombo >= 30)
		{
			this.Bonus |= 4;
		}
		if (this.MaxCombo >= 10)
		{
			this.Bonus |= 2;
		}
		if (this.SynchoComboCount >= 100)
		{
			this.Bonus |= 2048;
		}
		if (this.SynchoComboCount >= 50)
		{
			this.Bonus |= 1024;
		}
		if (this.SynchoComboCount >= 30)
		{
			this.Bonus |= 512;
		}
		if (this.SynchoComboCount >= 10)
		{
			this.Bonus |= 256;
		}
		// Without the Partner bit, 8192 is set even if the Neku bit is also missing; only with
		// Partner present and Neku missing is 4096 set.
		if ((this.DamageResultState & 2) == 0)
		{
			this.Bonus |= 8192;
		}
		else if ((this.DamageResultState & 1) == 0)
		{
			this.Bonus |= 4096;
		}
		// Slot 0 still holding the empty ID 65535 sets the NO_PRIZE bit.
		if (this.Prize[0].ID == 65535)
		{
			this.Bonus |= 16384;
		}
	}

	/// <summary>
	/// True only if all four of Neku's equip slots hold 9999 and, for Shiki to Beat, all four of
	/// that partner's slots do too; other partner types check Neku alone. The partner index is the
	/// type minus Shiki.
	/// </summary>
	private bool IsEquipNone(PlayerParam.ePartnerType inPartnerType)
	{
		PlayerParam playerParam = PlayerParam.GetPlayerParam;
		for (int i = 0; i < 4; i++)
		{
			if (playerParam.Neku.Equip.Item[i] != 9999)
			{
				return false;
			}
		}
		if (inPartnerType >= PlayerParam.ePartnerType.Shiki && inPartnerType <= PlayerParam.ePartnerType.Beat)
		{
			for (int j = 0; j < 4; j++)
			{
				if (playerParam.Partner.PartnerArray[(int)(inPartnerType - PlayerParam.ePartnerType.Shiki)].Equip.Item[j] != 9999)
				{
					return false;
				}
			}
		}
		return true;
	}

	/// <summary>
	/// Adds to the shared instance's enemy time without limit and to DamageEnemy with a cap of 255,
	/// so 250 plus 10 stores 255.
	/// </summary>
	public static void AddEnemyRankParam(float inAddTimeEnemy, int inAddEnemyDamage)
	{
		BattleParam battleParam = BattleParam.GetBattleParam;
		battleParam.TimeEnemy += inAddTimeEnemy;
		int damage = battleParam.DamageEnemy + inAddEnemyDamage;
		if (damage > 255)
		{
			damage = 255;
		}
		battleParam.DamageEnemy = damage;
	}

	/// <summary>
	/// Reference type, so the slots in Prize can be reset in place.
	/// </summary>
	public class PrizeInfo
	{
		public PrizeInfo(int inPrizeID, int inNum)
		{
			this.ID = inPrizeID;
			this.Num = inNum;
		}

		public int ID { get; set; }

		public int Num { get; set; }
	}

	/// <summary>
	/// Bit positions for Bonus; CalcResultBonus sets positions 0 to 14, and the names after
	/// NO_PRIZE get no bit there.
	/// </summary>
	public enum eBonus
	{
		NO_DAMAGE,
		COMBO_10,
		COMBO_30,
		COMBO_50,
		COMBO_100,
		COMBO_200,
		COMBO_500,
		COMBO_1000,
		SYNCHRO_10,
		SYNCHRO_30,
		SYNCHRO_50,
		SYNCHRO_100,
		ONLY_RG,
		ONLY_UG,
		NO_PRIZE,
		NO_AUTO,
		NO_EQUIP,
		FINISH_SP,
		DAMAGE_500,
		DAMAGE_1000,
		DAMAGE_2000,
		DAMAGE_3000,
		DAMAGE_5000,
		DAMAGE_9999,
		Max
	}

	/// <summary>
	/// Several names share a value: Default and Start are 0, TUTORIAL_00 to TUTORIAL_05 equal
	/// E1_SPB_01 to E1_SPB_05 (2 to 6), TUTORIAL_10 is R1_SPB_03 (18), TUTORIAL_11 is B1_SPB_03
	/// (33), END equals TUTORIAL_02 (53), and the BOSS_ names likewise reuse battle values. A case
	/// for one name also catches its alias, and two aliases cannot both label cases in one switch.
	/// </summary>
	public enum eBattleID
	{
		Start,
		Default = 0,
		RandomEncount = 1,
		E1_SPB_01 = 2,
		E1_SPB_02 = 3,
		E1_SPB_03 = 4,
		E1_SPB_04 = 5,
		E1_SPB_05 = 6,
		E2_SPB_02 = 7,
		E2_SPB_03 = 8,
		E3_SPB_01 = 9,
		E3_SPB_02,
		E4_SPB_01,
		E4_SPB_02,
		E5_SPB_01,
		E7_SPB_01,
		E7_SPB_02,
		R1_SPB_01,
		R1_SPB_02,
		R1_SPB_03,
		R2_SPB_01,
		R3_SPB_01,
		R4_SPB_01,
		R5_SPB_01,
		R5_SPB_02,
		R5_SPB_03,
		R6_SPB_01,
		R6_SPB_02,
		R6_SPB_03,
		R6_SPB_04,
		R6_SPB_05,
		R7_SPB_01,
		B1_SPB_01,
		B1_SPB_02,
		B1_SPB_03,
		B2_SPB_01,
		B2_SPB_02,
		B2_SPB_03,
		B3_SPB_01,
		B4_SPB_01,
		B4_SPB_02,
		B5_SPB_01,
		B5_SPB_02,
		B5_SPB_03,
		B6_SPB_01,
		B7_SPB_01,
		B7_SPB_02,
		B7_SPB_03,
		B7_SPB_04,
		B8_SPB_01,
		B8_SPB_02,
		TUTORIAL_06,
		TUTORIAL_07,
		TUTORIAL_08,
		TUTORIAL_02,
		MAX,
		END = 53,
		TUTORIAL_00 = 2,
		TUTORIAL_01 = 3,
		TUTORIAL_03 = 4,
		TUTORIAL_04 = 5,
		TUTORIAL_05 = 6,
		TUTORIAL_09 = 9,
		TUTORIAL_10 = 18,
		TUTORIAL_11 = 33,
		BOSS_BAT = 10,
		BOSS_RAVEN = 15,
		BOSS_TIGER_00 = 44,
		BOSS_SHEEP = 14,
		BOSS_JOKYU1 = 45,
		BOSS_COBRA_00 = 46,
		BOSS_DRAGON = 47,
		NOW_PLACE_BATTLE = -1,
		NOW_PLACE_HUMANBATTLE = -2
	}

	/// <summary>
	/// OriginMAX, MK_Start and MK001 are all 27, CE004_Etc shares 41 with MAX, and Custom is 42.
	/// FixBattleIDtoEnemyFieldID treats None as keeping the current field.
	/// </summary>
	public enum eBattleField
	{
		None,
		CE001,
		CE002,
		CE003,
		CE004,
		NO001,
		NO002,
		NO003,
		NO004,
		NO005,
		NO006,
		NO007,
		NO008,
		NO009,
		NO010,
		EA001,
		EA002,
		EA003,
		SO001,
		SO002,
		WE001,
		WE002,
		WE003,
		WE004,
		EX001,
		EX002,
		EX003,
		OriginMAX,
		MK_Start = 27,
		MK001 = 27,
		MK002,
		MK003,
		MK004,
		MK005,
		MK006,
		MK007,
		MK008,
		MK009,
		MK010,
		MK011,
		MK012,
		MK013,
		MK014,
		MAX,
		Custom,
		CE004_Etc = 41
	}

	/// <summary>
	/// Single-bit values combined in Flag.
	/// </summary>
	public enum eBattleFlag
	{
		FORBID_ESCAPE = 1,
		FREE_ESCAPE,
		NOREPLAY_BGM = 4,
		NOSTOP_BGM = 8
	}

	/// <summary>
	/// In SetBattleMode only Start gives Check; Tutorial blocks result write-back and TimeAttack
	/// enables best-time records.
	/// </summary>
	public enum eBattleMode
	{
		Normal,
		Tutorial,
		TimeAttack,
		Check
	}
}
