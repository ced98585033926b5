namespace Message
{
	// Item IDs named by UIPDLCLayout; the values are the two wallets ParameterUtility.CheckPDLCPurchase
	// requires for pack 2.
	public enum item
	{
		NK_MAMENUBLES_B1 = 643,
		NK_MAMENUBLES_B2 = 644,
	}
}
