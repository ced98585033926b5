namespace Item
{
	/// <summary>
	/// The parameter a food raises, as the food tables number it (TargetParamID column).
	/// </summary>
	public enum eAddParamID : int
	{
		Attack,		// 0: ATK capsule
		Defence,	// 1: DEF medicine
		HP,			// 2: HP tablet
		Brave,		// 3: BRAVE+
		Luck,		// 4
		Sync,		// 5: SYNC stick
	}
}
