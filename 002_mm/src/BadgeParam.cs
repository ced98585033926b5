/// <summary>
/// The badge table: one BadgeData per badge, looked up by badge number (0 to cBadgeMax-1, the
/// partner badges after them, and the extra badges by their all-item number from cExtraBadgeOffset,
/// whose rows follow the partners' as UIBadgeLayout.MB_MstBdg_SetAll reads them). The first commit
/// holds none of the table's values, so every entry holds the same plain ones: the class with no
/// deck limit, two levels, a price of 100, and but for the partners' a touch shot with a stock of
/// ten that reboots in five seconds; no ability.
/// </summary>
public class BadgeParam
{
	/// <summary>
	/// Psychic kinds. PsychicsRankParam indexes its 66 rows by this value; the order is the one
	/// BattleBadge lists them in, after None, which puts the boomerang shots on the rows that hold
	/// their shot counts. The partners' psychics, which every partner badge builds, take the last
	/// rows; the two kinds after them have none, as no badge of the table carries them.
	/// </summary>
	public enum ePsychicsType
	{
		None,

		FIREWAVE_D,
		FIRESTORM_P,
		STRAIGHTSHOT_T,
		STRAIGHTSHOT_S,
		BOOMERANGSHOT_T,
		BOOMERANGSHOT_S,
		BURSTSHOT_P,
		PSYCHOKINESIS_D,
		PSYCHOKINESIS_S,
		PSYCHOKINESIS_T,
		PSYCHOQUAKE_K,
		PSYCHOTYPHOON_M,
		SWORD_SLASH_S,
		SWORD_SLASH_D,
		SWORD_PIERCE_T,
		SWORD_PIERCE_S,
		SWORD_PIERCE_R,
		SWORD_SYORYU_S,
		SWORD_KABUTO_S,
		SWORD_SLASH_Z,
		SWORD_SLASH_M,
		VEROCITYATTACK_D,
		REBOUNDTACKLE_D,
		TELEPORTDASH_D,
		TELEPORT_T,
		PSYCHOTERRITORY_S,
		LINETHUNDER_S,
		PSYCHOTHUNDER_T,
		ICEPILLAR_S,
		ICEPILLAR_R,
		FIREBARRIER_P,
		WATERBARRIER_P,
		DARKBARRIER_R,
		HEAL_BT,
		RESTORE_BT,
		HEAL_AT,
		RECOVER_AUTO,
		HEAL_SPECIAL_AT,
		OPTICALHOLD_P,
		FIREHOLD_K,
		ICEHOLD_R,
		ICEBIND_P,
		ROCKBIND_T,
		FIREBALL_S,
		THUNDERBALL_Z,
		WATERBALL_T,
		ELECTRICGEN_K,
		ELECTRICGEN_R,
		PSYCHOFALL_T,
		PSYCHOFALL_Z,
		LIME_T,
		PSYCHOBOMB_T,
		FIREWORKS_P,
		OBJECTBOMB_P,
		CHARGELASER_P,
		CHARGELASER_PP,
		BLACKHOLL_P,
		BLACKHOLL_Z,
		LOCKONTHUNDER_T,
		LOCKONTHUNDER_D,
		LOCKONTHUNDER_P,
		SHIKI,
		JOSHUA_A,
		JOSHUA_B,
		BEAT,
		STREETLIVE_M,
		BADGEFORMATION_PBT,
	}

	/// <summary>
	/// Psychic rank; the columns of PsychicsRankParam's table.
	/// </summary>
	public enum ePsychicsRank
	{
		A,
		B,
		C,
		D,
	}

	/// <summary>
	/// 0 is no trigger; the others number the trigger messages after it.
	/// </summary>
	public enum ePsychicsTrigger
	{
		None,
		BadgeTouch,
	}

	public enum eBadgeGaugeType
	{
		NONE,
		NORMAL,
		TIMEVIEW,
		STOCK,
		PAIR,
	}

	public enum eBadgeBootType
	{
		INSTANT,
		TIME,
		PAIR,
	}

	public enum eBadgeReBootType
	{
		NONE,
		TIME,
	}

	public enum eEvolveType
	{
		NONE,
		BATTLE,
		BATTLE_OLD,
		ACCESS,
		ACCESS_OLD,
		SLEEP,
		SLEEP_OLD,
	}

	/// <summary>
	/// One way a badge evolves: at Level, by Type, into badge BadgeID.
	/// </summary>
	public class EvolveInfo
	{
		public eEvolveType	Type	{ get; set; }
		public int			Level	{ get; set; }
		public int			BadgeID	{ get; set; }
	}

	public class BadgeData
	{
		public BadgeData( int inNameID )
		{
			NameID = inNameID;
			PsychicsID = ePsychicsType.None;
			PsychicsRank = ePsychicsRank.A;
			PsychicsTrigger = ePsychicsTrigger.None;
			Brand = PlayerParam.eBrandType.None;
			GaugeType = eBadgeGaugeType.NONE;
			BootType = eBadgeBootType.INSTANT;
			ReBootType = eBadgeReBootType.NONE;
			AbilityID = Item.ItemParam.cItemSetNone;
			MaxLevel = 1;
			Evolve = new EvolveInfo[]{ new EvolveInfo(), new EvolveInfo() };
		}

		public int				NameID			{ get; set; }
		public ePsychicsType	PsychicsID		{ get; set; }
		public ePsychicsRank	PsychicsRank	{ get; set; }
		public ePsychicsTrigger	PsychicsTrigger	{ get; set; }
		public PlayerParam.eBrandType	Brand	{ get; set; }
		public int				Class			{ get; set; }
		public int				LevelUpType		{ get; set; }
		public int				MaxLevel		{ get; set; }
		public int				YenBase			{ get; set; }
		public int				YenAdd			{ get; set; }
		public int				AttackBase		{ get; set; }
		public int				AttackAdd		{ get; set; }
		public eBadgeGaugeType	GaugeType		{ get; set; }
		public int				GaugeBase		{ get; set; }
		public int				GaugeAdd		{ get; set; }
		public eBadgeBootType	BootType		{ get; set; }
		public int				BootBase		{ get; set; }	// frames
		public int				BootAdd			{ get; set; }
		public eBadgeReBootType	ReBootType		{ get; set; }
		public int				ReBootBase		{ get; set; }	// frames
		public int				ReBootAdd		{ get; set; }
		public int				AbilityID		{ get; set; }	// 9999: none
		public int				ComboMax		{ get; set; }
		public int				ComboTime		{ get; set; }
		public EvolveInfo[]		Evolve			{ get; set; }

		// Each value grows by its Add for every level above 1, as UIBadgeLayout.S_GetLimit shows.
		public int GetCalcAttack( int inLevel )
		{
			return AttackBase + AttackAdd * ( inLevel - 1 );
		}

		public float GetCalcUseMax( int inLevel )
		{
			return GaugeBase + GaugeAdd * ( inLevel - 1 );
		}

		// Boot times are kept in frames at 60 a second and counted down in seconds.
		public float GetCalcBootTime( int inLevel )
		{
			return ( BootBase + BootAdd * ( inLevel - 1 ) ) / 60.0f;
		}

		public float GetCalcReBootTime( int inLevel )
		{
			return ( ReBootBase + ReBootAdd * ( inLevel - 1 ) ) / 60.0f;
		}
	}

	// Shiki 304, Joshua 305 and 306, Beat 307 (BattleBadgePartner.CreateBadgePartnerObject).
	private const int cPartnerBadgeMax = 4;

	private static BadgeData[] sBadgeDataTable = CreateTable();

	private static BadgeData[] CreateTable()
	{
		BadgeData[] table = new BadgeData[ Item.ItemParam.cBadgeAllMax + cPartnerBadgeMax ];
		for( int i = 0; i < table.Length; i++ ){
			// NameID counts from 1; callers take NameID - 1 as the badge's text and picture number,
			// which for the extra badges follows the regular ones (900 is picture 304).
			table[ i ] = new BadgeData( ( i < Item.ItemParam.cBadgeMax + cPartnerBadgeMax ? i : i - cPartnerBadgeMax ) + 1 );
			// Class 6 is UIBadgeLayout's BDGCLS_NONE once Class - 1 is taken.
			table[ i ].Class = 6;
			table[ i ].MaxLevel = 2;
			table[ i ].YenBase = 100;
			// The touch shot's rank B fires the plain wave, with a brand or without.
			if( i < Item.ItemParam.cBadgeMax || i >= Item.ItemParam.cBadgeMax + cPartnerBadgeMax ){
				table[ i ].PsychicsID = ePsychicsType.STRAIGHTSHOT_T;
				table[ i ].PsychicsRank = ePsychicsRank.B;
				table[ i ].GaugeType = eBadgeGaugeType.STOCK;
				table[ i ].GaugeBase = 10;
				table[ i ].AttackBase = 10;
				table[ i ].ReBootType = eBadgeReBootType.TIME;
				table[ i ].ReBootBase = 300;
			}
		}
		// The partner badges carry their partner's psychic (BattleBadge.SetUpPsychic).
		table[ 304 ].PsychicsID = ePsychicsType.SHIKI;
		table[ 305 ].PsychicsID = ePsychicsType.JOSHUA_A;
		table[ 306 ].PsychicsID = ePsychicsType.JOSHUA_B;
		table[ 307 ].PsychicsID = ePsychicsType.BEAT;
		// A partner's gauge fills again after use, and a combo of five finishes.
		for( int i = 304; i <= 307; i++ ){
			table[ i ].GaugeType = eBadgeGaugeType.NORMAL;
			table[ i ].GaugeBase = 100;
			table[ i ].ComboMax = 5;
		}
		return table;
	}

	/// <summary>
	/// The shared table entry for a badge number; an extra badge is asked for by its all-item number.
	/// </summary>
	public static BadgeData GetBadgeData( int inBadgeID )
	{
		if( inBadgeID >= Item.ItemParam.cExtraBadgeOffset ){
			return sBadgeDataTable[ Item.ItemParam.cBadgeMax + cPartnerBadgeMax + inBadgeID - Item.ItemParam.cExtraBadgeOffset ];
		}
		return sBadgeDataTable[ inBadgeID ];
	}
}
