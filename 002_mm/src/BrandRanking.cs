/// <summary>
/// A brand's place as BattleUtility.GetBrandRanking gives it: 0 is the top; 12, the last of the
/// thirteen, is also given for a brand not in the ranking.
/// </summary>
public enum BrandRanking
{
	First	= 0,
	Second	= 1,
	Third	= 2,
	Low		= 12,
}
