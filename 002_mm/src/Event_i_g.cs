/// <summary>
/// The scripts EventList pairs with these names, which EventManager runs. Their contents are
/// not in the first commit, so every entry plays the plain end-only script: BgInit, then END.
/// </summary>
public class Event_i_g
{
	static readonly int[] cPlain = { 0, 86 };

	public static readonly int[]
		g_runaway_e01 = cPlain,
		g_runaway_e02 = cPlain,
		g_runaway_e03 = cPlain,
		g_runaway_e04 = cPlain,
		g_runaway_e05 = cPlain,
		g_runaway_e06 = cPlain,
		g_runaway_r01 = cPlain,
		g_runaway_r02 = cPlain,
		g_runaway_r03 = cPlain,
		g_runaway_b01 = cPlain,
		g_runaway_b02 = cPlain,
		g_runaway_b03 = cPlain,
		g_encount_before_01 = cPlain,
		g_encount_after_01 = cPlain,
		g_encount_before_02 = cPlain,
		g_encount_after_02 = cPlain,
		g_encount_before_03 = cPlain,
		g_encount_after_03 = cPlain,
		trivia_01 = cPlain,
		trivia_01_i01 = cPlain,
		trivia_02 = cPlain,
		trivia_03 = cPlain,
		trivia_04 = cPlain,
		trivia_04_i01 = cPlain,
		trivia_04_i02 = cPlain,
		mab_01 = cPlain,
		mab_02 = cPlain,
		mab_03 = cPlain,
		mab_04 = cPlain,
		mab_05 = cPlain,
		mab_06 = cPlain;
}
