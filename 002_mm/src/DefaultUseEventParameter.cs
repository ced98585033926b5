/// <summary>
/// Badge numbers the battle code picks out by name.
/// </summary>
public static class DefaultUseEventParameter
{
	public enum eBadgeNameID
	{
		// The five-badge set BattleBadge counts for IsBadgeInvincibleFive: NameID 222 to 226.
		Pair_Five_A = 222,
		Pair_Five_C,
		Pair_Five_D,
		Pair_Five_E,
		Pair_Five_F,
	}
}
