/// <summary>
/// Keeps a fixed table of badge loadouts, each an array of PlayerParam.SetBadgeInfo, and hands one
/// out as a PlayerParam.SetBadgeData chosen by an eBadgeSet value. GetBadgeSet reads the static
/// mSituationSetArray table and copies the chosen row's entries into a fresh SetBadgeData. Values
/// below MAX index the table directly. TEST and any value cast above it index from row 12 onward.
/// MAX and GLOBAL skip the table and return Global.GetPlayerParam().SetBadge. The row arrays are
/// static, several rows reference the same array, and nothing in the class writes to them after
/// initialization.
/// </summary>
public class BadgeSet
{
	/// <summary>
	/// The members' ordinal values drive table indexing: the twelve members before MAX are rows 0
	/// to 11, so inserting or reordering a member before MAX remaps every scenario. TEST must also
	/// stay numerically above GLOBAL, because GetBadgeSet sends everything from TEST upward to the
	/// offset branch.
	/// </summary>
	public enum eBadgeSet
	{
		/// <summary>
		/// Value 0, which GetBadgeSet resolves to row 0, the blank set.
		/// </summary>
		TUTORIAL00,
		/// <summary>
		/// TUTORIAL01 to TUTORIAL05 (values 1 to 5) all resolve to rows holding the same
		/// mBadgeSetFile array, so they get identical loadouts.
		/// </summary>
		TUTORIAL01,
		TUTORIAL02,
		TUTORIAL03,
		TUTORIAL04,
		TUTORIAL05,
		/// <summary>
		/// Value 6, row 6, mBadgeSetSword.
		/// </summary>
		TUTORIAL06,
		/// <summary>
		/// Value 7, row 7, mBadgeSetShotAndThunder, which has two entries.
		/// </summary>
		TUTORIAL07,
		/// <summary>
		/// Value 8, row 8, mBadgeSetFireAndPsy, which has two entries.
		/// </summary>
		TUTORIAL08,
		/// <summary>
		/// Value 9, row 9, which is mBadgeSetBlank again, the same array as TUTORIAL00.
		/// </summary>
		BOSS02_PHASE2,
		/// <summary>
		/// Value 10, row 10, mBadgeRhyme.
		/// </summary>
		BOSS02_PHASE3,
		/// <summary>
		/// Value 11, row 11, mBadgeMicOnly; this is the last directly indexed row.
		/// </summary>
		JOSHUA_5_3,
		/// <summary>
		/// Value 12 is the boundary tested with "&lt; MAX", so it is not a row of its own; passing
		/// it falls through to the player's current set.
		/// </summary>
		MAX,
		/// <summary>
		/// Value 13 lies between MAX and TEST, so GetBadgeSet returns the player's current SetBadge
		/// for it instead of a table row.
		/// </summary>
		GLOBAL,
		/// <summary>
		/// Value 14 maps to row 12 (mBadgeTest_01). The other test rows are reached by casting
		/// larger integers, up to (eBadgeSet)102 for row 100.
		/// </summary>
		TEST
	}

	/// <summary>
	/// This entry uses the inIsNow: false constructor instead of a badge number. It fills row
	/// 0 (TUTORIAL00) and row 9 (BOSS02_PHASE2), so those scenarios get a one-entry set built by
	/// that constructor.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeSetBlank = new PlayerParam.SetBadgeInfo[1]
	{
		new PlayerParam.SetBadgeInfo(inIsNow: false)
	};

	/// <summary>
	/// Rows 1 through 5 all reference this single array, so a change to it affects TUTORIAL01 to
	/// TUTORIAL05 together. Badge 265 also appears in mBadgeSetFireAndPsy and mBadgeTest_02.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeSetFile = new PlayerParam.SetBadgeInfo[1]
	{
		new PlayerParam.SetBadgeInfo(265, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 6. Badge 266 recurs in mBadgeTest_23.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeSetSword = new PlayerParam.SetBadgeInfo[1]
	{
		new PlayerParam.SetBadgeInfo(266, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 7. Both entries reappear separately: 270 in mBadgeTest_81 and 268 in mBadgeTest_05.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeSetShotAndThunder = new PlayerParam.SetBadgeInfo[2]
	{
		new PlayerParam.SetBadgeInfo(270, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(268, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 8. 265 is shared with mBadgeSetFile and 269 with mBadgeTest_17.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeSetFireAndPsy = new PlayerParam.SetBadgeInfo[2]
	{
		new PlayerParam.SetBadgeInfo(265, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(269, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 10. It holds the same single badge, 261, as mBadgeTest_71 (row 82), but the two are
	/// separate arrays.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeRhyme = new PlayerParam.SetBadgeInfo[1]
	{
		new PlayerParam.SetBadgeInfo(261, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 11, the highest row reachable without the TEST offset. Badge 34 recurs in mBadgeTest_20
	/// and 99 in mBadgeTest_85.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeMicOnly = new PlayerParam.SetBadgeInfo[2]
	{
		new PlayerParam.SetBadgeInfo(34, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(99, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 12, returned for TEST itself, since 12 + (14 - 14) = 12. Each numbered entry in this and
	/// every later test row passes 1 and eBadgeSlotType.Main.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_01 = new PlayerParam.SetBadgeInfo[4]
	{
		new PlayerParam.SetBadgeInfo(68, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(98, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(154, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(155, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 13, reached by (eBadgeSet)15, TEST + 1. Badge 265 is the same number used by
	/// mBadgeSetFile.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_02 = new PlayerParam.SetBadgeInfo[3]
	{
		new PlayerParam.SetBadgeInfo(156, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(212, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(265, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 14, reached by (eBadgeSet)16.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_03 = new PlayerParam.SetBadgeInfo[3]
	{
		new PlayerParam.SetBadgeInfo(157, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(237, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(297, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 15, reached by (eBadgeSet)17, since 12 + 3 = 15.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_04 = new PlayerParam.SetBadgeInfo[3]
	{
		new PlayerParam.SetBadgeInfo(21, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(22, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(23, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 16, reached by (eBadgeSet)18. Badge 268 is shared with mBadgeSetShotAndThunder.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_05 = new PlayerParam.SetBadgeInfo[3]
	{
		new PlayerParam.SetBadgeInfo(215, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(268, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(286, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 17, reached by (eBadgeSet)19.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_06 = new PlayerParam.SetBadgeInfo[3]
	{
		new PlayerParam.SetBadgeInfo(24, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(25, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(27, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 18, reached by (eBadgeSet)20. Badge 166 reappears in mBadgeTest_89.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_07 = new PlayerParam.SetBadgeInfo[3]
	{
		new PlayerParam.SetBadgeInfo(26, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(165, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(166, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 19, reached by (eBadgeSet)21; it has four entries.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_08 = new PlayerParam.SetBadgeInfo[4]
	{
		new PlayerParam.SetBadgeInfo(11, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(12, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(13, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(15, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 20, reached by (eBadgeSet)22.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_09 = new PlayerParam.SetBadgeInfo[4]
	{
		new PlayerParam.SetBadgeInfo(16, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(17, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(20, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(278, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 21, reached by (eBadgeSet)23.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_10 = new PlayerParam.SetBadgeInfo[3]
	{
		new PlayerParam.SetBadgeInfo(14, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(18, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(19, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 22, reached by (eBadgeSet)24.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_11 = new PlayerParam.SetBadgeInfo[2]
	{
		new PlayerParam.SetBadgeInfo(29, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(287, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 23, reached by (eBadgeSet)25.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_12 = new PlayerParam.SetBadgeInfo[4]
	{
		new PlayerParam.SetBadgeInfo(182, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(183, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(231, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(292, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 24, reached by (eBadgeSet)26.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_13 = new PlayerParam.SetBadgeInfo[3]
	{
		new PlayerParam.SetBadgeInfo(150, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(151, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(152, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 25, reached by (eBadgeSet)27.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_14 = new PlayerParam.SetBadgeInfo[3]
	{
		new PlayerParam.SetBadgeInfo(167, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(230, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(280, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 26, reached by (eBadgeSet)28.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_15 = new PlayerParam.SetBadgeInfo[4]
	{
		new PlayerParam.SetBadgeInfo(5, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(6, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(7, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(296, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 27, reached by (eBadgeSet)29. Badge 71 reappears in mBadgeTest_88.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_16 = new PlayerParam.SetBadgeInfo[3]
	{
		new PlayerParam.SetBadgeInfo(71, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(188, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(189, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 28, reached by (eBadgeSet)30. Badge 269 is shared with mBadgeSetFireAndPsy.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_17 = new PlayerParam.SetBadgeInfo[2]
	{
		new PlayerParam.SetBadgeInfo(190, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(269, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 29, reached by (eBadgeSet)31.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_18 = new PlayerParam.SetBadgeInfo[3]
	{
		new PlayerParam.SetBadgeInfo(158, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(159, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(160, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 30, reached by (eBadgeSet)32.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_19 = new PlayerParam.SetBadgeInfo[3]
	{
		new PlayerParam.SetBadgeInfo(4, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(243, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(295, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 31, reached by (eBadgeSet)33. Badge 34 is shared with mBadgeMicOnly.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_20 = new PlayerParam.SetBadgeInfo[2]
	{
		new PlayerParam.SetBadgeInfo(34, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(288, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 32, reached by (eBadgeSet)34.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_21 = new PlayerParam.SetBadgeInfo[3]
	{
		new PlayerParam.SetBadgeInfo(70, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(80, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(81, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 33, reached by (eBadgeSet)35.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_22 = new PlayerParam.SetBadgeInfo[3]
	{
		new PlayerParam.SetBadgeInfo(82, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(83, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(84, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 34, reached by (eBadgeSet)36. Badge 266 matches mBadgeSetSword, and 85 reappears in
	/// mBadgeTest_88.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_23 = new PlayerParam.SetBadgeInfo[2]
	{
		new PlayerParam.SetBadgeInfo(85, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(266, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 35, reached by (eBadgeSet)37.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_24 = new PlayerParam.SetBadgeInfo[4]
	{
		new PlayerParam.SetBadgeInfo(86, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(87, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(88, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(89, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 36, reached by (eBadgeSet)38.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_25 = new PlayerParam.SetBadgeInfo[3]
	{
		new PlayerParam.SetBadgeInfo(96, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(141, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(142, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 37, reached by (eBadgeSet)39.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_26 = new PlayerParam.SetBadgeInfo[3]
	{
		new PlayerParam.SetBadgeInfo(90, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(91, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(168, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 38, reached by (eBadgeSet)40.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_27 = new PlayerParam.SetBadgeInfo[2]
	{
		new PlayerParam.SetBadgeInfo(169, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(277, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 39, reached by (eBadgeSet)41.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_28 = new PlayerParam.SetBadgeInfo[3]
	{
		new PlayerParam.SetBadgeInfo(92, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(93, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(94, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 40, reached by (eBadgeSet)42.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_29 = new PlayerParam.SetBadgeInfo[2]
	{
		new PlayerParam.SetBadgeInfo(196, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(197, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 41, reached by (eBadgeSet)43.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_30 = new PlayerParam.SetBadgeInfo[2]
	{
		new PlayerParam.SetBadgeInfo(198, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(293, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 42, reached by (eBadgeSet)44.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_31 = new PlayerParam.SetBadgeInfo[2]
	{
		new PlayerParam.SetBadgeInfo(95, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(199, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 43, reached by (eBadgeSet)45.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_32 = new PlayerParam.SetBadgeInfo[2]
	{
		new PlayerParam.SetBadgeInfo(200, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(289, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 44, reached by (eBadgeSet)46; it has a single entry, so only slot 0 of the result is
	/// written.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_33 = new PlayerParam.SetBadgeInfo[1]
	{
		new PlayerParam.SetBadgeInfo(97, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 45, reached by (eBadgeSet)47.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_34 = new PlayerParam.SetBadgeInfo[3]
	{
		new PlayerParam.SetBadgeInfo(143, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(144, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(232, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 46, reached by (eBadgeSet)48.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_35 = new PlayerParam.SetBadgeInfo[3]
	{
		new PlayerParam.SetBadgeInfo(138, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(233, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(302, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 47, reached by (eBadgeSet)49.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_36 = new PlayerParam.SetBadgeInfo[2]
	{
		new PlayerParam.SetBadgeInfo(139, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(234, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 48, reached by (eBadgeSet)50.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_37 = new PlayerParam.SetBadgeInfo[3]
	{
		new PlayerParam.SetBadgeInfo(35, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(75, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(273, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 49, reached by (eBadgeSet)51.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_38 = new PlayerParam.SetBadgeInfo[4]
	{
		new PlayerParam.SetBadgeInfo(36, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(37, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(126, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(283, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 50, reached by (eBadgeSet)52.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_39 = new PlayerParam.SetBadgeInfo[3]
	{
		new PlayerParam.SetBadgeInfo(30, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(31, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(32, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 51, reached by (eBadgeSet)53.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_40 = new PlayerParam.SetBadgeInfo[4]
	{
		new PlayerParam.SetBadgeInfo(184, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(185, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(213, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(239, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 52, reached by (eBadgeSet)54.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_41 = new PlayerParam.SetBadgeInfo[3]
	{
		new PlayerParam.SetBadgeInfo(74, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(186, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(187, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 53, reached by (eBadgeSet)55. Badge number 0 goes through the numbered constructor like
	/// any other, so this row is not built the way mBadgeSetBlank is. Badge 214 reappears in
	/// mBadgeTest_88.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_42 = new PlayerParam.SetBadgeInfo[3]
	{
		new PlayerParam.SetBadgeInfo(0, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(1, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(214, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 54, reached by (eBadgeSet)56.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_43 = new PlayerParam.SetBadgeInfo[4]
	{
		new PlayerParam.SetBadgeInfo(2, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(3, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(242, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(279, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 55, reached by (eBadgeSet)57.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_44 = new PlayerParam.SetBadgeInfo[2]
	{
		new PlayerParam.SetBadgeInfo(123, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(300, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 56, reached by (eBadgeSet)58; it has one entry.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_45 = new PlayerParam.SetBadgeInfo[1]
	{
		new PlayerParam.SetBadgeInfo(124, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 57, reached by (eBadgeSet)59.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_46 = new PlayerParam.SetBadgeInfo[2]
	{
		new PlayerParam.SetBadgeInfo(125, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(216, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 58, reached by (eBadgeSet)60.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_47 = new PlayerParam.SetBadgeInfo[4]
	{
		new PlayerParam.SetBadgeInfo(100, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(127, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(128, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(129, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 59, reached by (eBadgeSet)61.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_48 = new PlayerParam.SetBadgeInfo[4]
	{
		new PlayerParam.SetBadgeInfo(146, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(175, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(267, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(272, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 60, reached by (eBadgeSet)62.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_49 = new PlayerParam.SetBadgeInfo[4]
	{
		new PlayerParam.SetBadgeInfo(101, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(130, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(131, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(132, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 61, reached by (eBadgeSet)63.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_50 = new PlayerParam.SetBadgeInfo[3]
	{
		new PlayerParam.SetBadgeInfo(133, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(147, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(176, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 62, reached by (eBadgeSet)64.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_51 = new PlayerParam.SetBadgeInfo[3]
	{
		new PlayerParam.SetBadgeInfo(9, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(53, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(226, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 63, reached by (eBadgeSet)65.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_52 = new PlayerParam.SetBadgeInfo[2]
	{
		new PlayerParam.SetBadgeInfo(52, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(135, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 64, reached by (eBadgeSet)66.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_53 = new PlayerParam.SetBadgeInfo[3]
	{
		new PlayerParam.SetBadgeInfo(67, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(106, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(107, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 65, reached by (eBadgeSet)67.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_54 = new PlayerParam.SetBadgeInfo[2]
	{
		new PlayerParam.SetBadgeInfo(108, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(109, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 66, reached by (eBadgeSet)68; it has one entry.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_55 = new PlayerParam.SetBadgeInfo[1]
	{
		new PlayerParam.SetBadgeInfo(229, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 67, reached by (eBadgeSet)69.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_56 = new PlayerParam.SetBadgeInfo[3]
	{
		new PlayerParam.SetBadgeInfo(110, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(111, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(271, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 68, reached by (eBadgeSet)70.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_57 = new PlayerParam.SetBadgeInfo[2]
	{
		new PlayerParam.SetBadgeInfo(104, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(290, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 69, reached by (eBadgeSet)71; it has one entry.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_58 = new PlayerParam.SetBadgeInfo[1]
	{
		new PlayerParam.SetBadgeInfo(103, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 70, reached by (eBadgeSet)72.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_59 = new PlayerParam.SetBadgeInfo[3]
	{
		new PlayerParam.SetBadgeInfo(61, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(62, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(63, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 71, reached by (eBadgeSet)73.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_60 = new PlayerParam.SetBadgeInfo[2]
	{
		new PlayerParam.SetBadgeInfo(236, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(291, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 72, reached by (eBadgeSet)74.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_61 = new PlayerParam.SetBadgeInfo[2]
	{
		new PlayerParam.SetBadgeInfo(59, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(60, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 73, reached by (eBadgeSet)75.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_62 = new PlayerParam.SetBadgeInfo[2]
	{
		new PlayerParam.SetBadgeInfo(179, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(180, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 74, reached by (eBadgeSet)76.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_63 = new PlayerParam.SetBadgeInfo[3]
	{
		new PlayerParam.SetBadgeInfo(64, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(65, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(66, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 75, reached by (eBadgeSet)77.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_64 = new PlayerParam.SetBadgeInfo[3]
	{
		new PlayerParam.SetBadgeInfo(181, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(217, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(303, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 76, reached by (eBadgeSet)78.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_65 = new PlayerParam.SetBadgeInfo[2]
	{
		new PlayerParam.SetBadgeInfo(137, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(281, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 77, reached by (eBadgeSet)79.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_66 = new PlayerParam.SetBadgeInfo[2]
	{
		new PlayerParam.SetBadgeInfo(153, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(275, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 78, reached by (eBadgeSet)80.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_67 = new PlayerParam.SetBadgeInfo[3]
	{
		new PlayerParam.SetBadgeInfo(39, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(40, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(41, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 79, reached by (eBadgeSet)81.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_68 = new PlayerParam.SetBadgeInfo[3]
	{
		new PlayerParam.SetBadgeInfo(72, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(174, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(285, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 80, reached by (eBadgeSet)82. Badge 201 reappears in mBadgeTest_88.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_69 = new PlayerParam.SetBadgeInfo[2]
	{
		new PlayerParam.SetBadgeInfo(201, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(202, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 81, reached by (eBadgeSet)83.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_70 = new PlayerParam.SetBadgeInfo[2]
	{
		new PlayerParam.SetBadgeInfo(203, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(276, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 82, reached by (eBadgeSet)84. Its single badge, 261, is the same number as in
	/// mBadgeRhyme.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_71 = new PlayerParam.SetBadgeInfo[1]
	{
		new PlayerParam.SetBadgeInfo(261, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 83, reached by (eBadgeSet)85.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_72 = new PlayerParam.SetBadgeInfo[3]
	{
		new PlayerParam.SetBadgeInfo(193, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(241, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(294, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 84, reached by (eBadgeSet)86.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_73 = new PlayerParam.SetBadgeInfo[2]
	{
		new PlayerParam.SetBadgeInfo(69, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(140, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 85, reached by (eBadgeSet)87.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_74 = new PlayerParam.SetBadgeInfo[2]
	{
		new PlayerParam.SetBadgeInfo(194, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(195, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 86, reached by (eBadgeSet)88; it has one entry.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_75 = new PlayerParam.SetBadgeInfo[1]
	{
		new PlayerParam.SetBadgeInfo(38, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 87, reached by (eBadgeSet)89.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_76 = new PlayerParam.SetBadgeInfo[4]
	{
		new PlayerParam.SetBadgeInfo(206, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(207, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(244, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(298, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 88, reached by (eBadgeSet)90.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_77 = new PlayerParam.SetBadgeInfo[2]
	{
		new PlayerParam.SetBadgeInfo(117, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(118, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 89, reached by (eBadgeSet)91.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_78 = new PlayerParam.SetBadgeInfo[2]
	{
		new PlayerParam.SetBadgeInfo(119, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(274, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 90, reached by (eBadgeSet)92.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_79 = new PlayerParam.SetBadgeInfo[4]
	{
		new PlayerParam.SetBadgeInfo(120, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(121, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(122, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(282, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 91, reached by (eBadgeSet)93.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_80 = new PlayerParam.SetBadgeInfo[3]
	{
		new PlayerParam.SetBadgeInfo(73, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(170, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(171, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 92, reached by (eBadgeSet)94. Badge 270 is shared with mBadgeSetShotAndThunder.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_81 = new PlayerParam.SetBadgeInfo[3]
	{
		new PlayerParam.SetBadgeInfo(172, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(270, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(284, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 93, reached by (eBadgeSet)95.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_82 = new PlayerParam.SetBadgeInfo[2]
	{
		new PlayerParam.SetBadgeInfo(112, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(113, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 94, reached by (eBadgeSet)96.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_83 = new PlayerParam.SetBadgeInfo[2]
	{
		new PlayerParam.SetBadgeInfo(114, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(240, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 95, reached by (eBadgeSet)97.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_84 = new PlayerParam.SetBadgeInfo[3]
	{
		new PlayerParam.SetBadgeInfo(161, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(162, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(163, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 96, reached by (eBadgeSet)98. Badge 99 is shared with mBadgeMicOnly.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_85 = new PlayerParam.SetBadgeInfo[3]
	{
		new PlayerParam.SetBadgeInfo(76, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(99, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(145, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 97, reached by (eBadgeSet)99.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_86 = new PlayerParam.SetBadgeInfo[3]
	{
		new PlayerParam.SetBadgeInfo(173, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(238, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(301, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 98, reached by (eBadgeSet)100.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_87 = new PlayerParam.SetBadgeInfo[4]
	{
		new PlayerParam.SetBadgeInfo(208, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(209, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(210, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(211, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 99, reached by (eBadgeSet)101. It has five entries in non-ascending order, and
	/// GetBadgeSet keeps that order slot for slot. Every badge here except 28 also appears in an
	/// earlier test row.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_88 = new PlayerParam.SetBadgeInfo[5]
	{
		new PlayerParam.SetBadgeInfo(85, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(28, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(71, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(201, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(214, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Row 100, the last row, reached by (eBadgeSet)102, since 12 + (102 - 14) = 100. At six
	/// entries it is the longest row, so SetBadgeData.SetBadgeArray must hold at least six slots
	/// for this row to copy without an out-of-range write.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[] mBadgeTest_89 = new PlayerParam.SetBadgeInfo[6]
	{
		new PlayerParam.SetBadgeInfo(221, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(222, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(223, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(224, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(225, 1, PlayerParam.eBadgeSlotType.Main),
		new PlayerParam.SetBadgeInfo(166, 1, PlayerParam.eBadgeSlotType.Main)
	};

	/// <summary>
	/// Position in this initializer is the lookup key: rows 0 to 11 follow the enum members before
	/// MAX, and rows 12 to 100 follow TEST upward. That makes 12 + 89 = 101 rows. Inserting a row
	/// anywhere shifts every later mapping, and the declared length must match the initializer
	/// count or compilation fails.
	/// </summary>
	private static PlayerParam.SetBadgeInfo[][] mSituationSetArray = new PlayerParam.SetBadgeInfo[101][]
	{
		mBadgeSetBlank, mBadgeSetFile, mBadgeSetFile, mBadgeSetFile, mBadgeSetFile, mBadgeSetFile, mBadgeSetSword, mBadgeSetShotAndThunder, mBadgeSetFireAndPsy, mBadgeSetBlank,
		mBadgeRhyme, mBadgeMicOnly, mBadgeTest_01, mBadgeTest_02, mBadgeTest_03, mBadgeTest_04, mBadgeTest_05, mBadgeTest_06, mBadgeTest_07, mBadgeTest_08,
		mBadgeTest_09, mBadgeTest_10, mBadgeTest_11, mBadgeTest_12, mBadgeTest_13, mBadgeTest_14, mBadgeTest_15, mBadgeTest_16, mBadgeTest_17, mBadgeTest_18,
		mBadgeTest_19, mBadgeTest_20, mBadgeTest_21, mBadgeTest_22, mBadgeTest_23, mBadgeTest_24, mBadgeTest_25, mBadgeTest_26, mBadgeTest_27, mBadgeTest_28,
		mBadgeTest_29, mBadgeTest_30, mBadgeTest_31, mBadgeTest_32, mBadgeTest_33, mBadgeTest_34, mBadgeTest_35, mBadgeTest_36, mBadgeTest_37, mBadgeTest_38,
		mBadgeTest_39, mBadgeTest_40, mBadgeTest_41, mBadgeTest_42, mBadgeTest_43, mBadgeTest_44, mBadgeTest_45, mBadgeTest_46, mBadgeTest_47, mBadgeTest_48,
		mBadgeTest_49, mBadgeTest_50, mBadgeTest_51, mBadgeTest_52, mBadgeTest_53, mBadgeTest_54, mBadgeTest_55, mBadgeTest_56, mBadgeTest_57, mBadgeTest_58,
		mBadgeTest_59, mBadgeTest_60, mBadgeTest_61, mBadgeTest_62, mBadgeTest_63, mBadgeTest_64, mBadgeTest_65, mBadgeTest_66, mBadgeTest_67, mBadgeTest_68,
		mBadgeTest_69, mBadgeTest_70, mBadgeTest_71, mBadgeTest_72, mBadgeTest_73, mBadgeTest_74, mBadgeTest_75, mBadgeTest_76, mBadgeTest_77, mBadgeTest_78,
		mBadgeTest_79, mBadgeTest_80, mBadgeTest_81, mBadgeTest_82, mBadgeTest_83, mBadgeTest_84, mBadgeTest_85, mBadgeTest_86, mBadgeTest_87, mBadgeTest_88,
		mBadgeTest_89
	};

	/// <summary>
	/// Builds a badge loadout for a scenario: either a copy of a table row, or, for MAX and GLOBAL,
	/// the player's current SetBadge.
	/// </summary>
	public static PlayerParam.SetBadgeData GetBadgeSet(eBadgeSet inBadgeSet)
	{
		// Created up front so the two table branches can fill it. The else branch discards it and
		// returns a different object.
		PlayerParam.SetBadgeData result = new PlayerParam.SetBadgeData();
		// The comparison uses the underlying integer, so this branch covers 0 to 11 and also any
		// negative cast value; a negative value would index before row 0 and throw.
		if (inBadgeSet < eBadgeSet.MAX)
		{
			// The row index is the enum value itself. For example, TUTORIAL03 (3) gives row 3,
			// mBadgeSetFile, and BOSS02_PHASE3 (10) gives row 10, mBadgeRhyme.
			PlayerParam.SetBadgeInfo[] array = mSituationSetArray[(int)inBadgeSet];
			// Only array.Length slots are written, so slots past the row keep whatever a new
			// SetBadgeData holds. For example, JOSHUA_5_3 fills slots 0 and 1 and leaves the rest
			// untouched.
			for (int i = 0; i < array.Length; i++)
			{
				// The slot index matches the row index, so entry order in the table decides which
				// slot each badge lands in.
				result.SetBadgeArray[i] = array[i];
			}
		}
		else if (inBadgeSet >= eBadgeSet.TEST)
		{
			// The offset places TEST at row 12, the first row after the directly indexed ones.
			// (eBadgeSet)20 gives 12 + 6 = 18, mBadgeTest_07. Anything above (eBadgeSet)102 lands
			// past row 100 and throws IndexOutOfRangeException.
			PlayerParam.SetBadgeInfo[] array2 = mSituationSetArray[12 + (inBadgeSet - eBadgeSet.TEST)];
			// The copy works as in the direct branch: the row length sets how many slots are
			// written.
			for (int j = 0; j < array2.Length; j++)
			{
				// Test rows hold up to six entries, so this write needs SetBadgeArray to hold at
				// least that many.
				result.SetBadgeArray[j] = array2[j];
			}
		}
		else
		{
			// Only MAX (12) and GLOBAL (13) reach this line, because every value below 12 or from
			// 14 upward is handled above. The result is the player's own SetBadge from
			// Global.GetPlayerParam(), not a table row.
			result = Global.GetPlayerParam().SetBadge;
		}
		// Single exit for all three branches.
		return result;
	}
}
