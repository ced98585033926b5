/// <summary>
/// Maps shop map numbers to a menu shop label, a shop type and a department flag through one static
/// table. The three Seq_Fld_ lookups index the table by offset from MAP_0070_NO001, while
/// IsDepartment searches it by shop type instead.
/// </summary>
public class FieldShop
{
	public class FLD_SHOP
	{
		public MENU_SHOP_.MENU_SHOP_L shop_str;
		public PlayerParam.eShopType map_shop;
		public bool isDepartment;
		public FLD_SHOP( MENU_SHOP_.MENU_SHOP_L inShopStr, PlayerParam.eShopType inMapShop, bool inIsDepartment )
		{
			shop_str = inShopStr;
			map_shop = inMapShop;
			isDepartment = inIsDepartment;
		}
	};
	
	/// <summary>
	/// Row order is the index the Seq_Fld_ methods use: row 0 is map MAP_0070_NO001, row 1 the next
	/// map number, and so on up to row 18. Rows flagged true use the ce002_D label and the rest use
	/// no001_S1, so many rows share a label.
	/// </summary>
	public static readonly FLD_SHOP[] fld2shopTbl = new FLD_SHOP[]{
		new FLD_SHOP( MENU_SHOP_.MENU_SHOP_L.ce002_D, PlayerParam.eShopType.CE002_D ,true), 
		new FLD_SHOP( MENU_SHOP_.MENU_SHOP_L.ce002_D, PlayerParam.eShopType.CE004_D ,true),
		new FLD_SHOP( MENU_SHOP_.MENU_SHOP_L.no001_S1, PlayerParam.eShopType.NO001_S1 ,false),
		new FLD_SHOP( MENU_SHOP_.MENU_SHOP_L.no001_S1, PlayerParam.eShopType.NO002_S1 ,false),
		new FLD_SHOP( MENU_SHOP_.MENU_SHOP_L.no001_S1, PlayerParam.eShopType.NO003_S1 ,false),
		new FLD_SHOP( MENU_SHOP_.MENU_SHOP_L.ce002_D, PlayerParam.eShopType.NO004_D ,true), 
		new FLD_SHOP( MENU_SHOP_.MENU_SHOP_L.ce002_D, PlayerParam.eShopType.NO005_D ,true),
		new FLD_SHOP( MENU_SHOP_.MENU_SHOP_L.no001_S1, PlayerParam.eShopType.NO006_S1 ,false),
		new FLD_SHOP( MENU_SHOP_.MENU_SHOP_L.no001_S1, PlayerParam.eShopType.NO006_S2 ,false),
		new FLD_SHOP( MENU_SHOP_.MENU_SHOP_L.ce002_D, PlayerParam.eShopType.NO008_D ,true), 
		new FLD_SHOP( MENU_SHOP_.MENU_SHOP_L.ce002_D, PlayerParam.eShopType.NO009_D ,true),
		new FLD_SHOP( MENU_SHOP_.MENU_SHOP_L.no001_S1, PlayerParam.eShopType.NO010_S1 ,false),
		new FLD_SHOP( MENU_SHOP_.MENU_SHOP_L.no001_S1, PlayerParam.eShopType.EA003_S1 ,false),
		new FLD_SHOP( MENU_SHOP_.MENU_SHOP_L.no001_S1, PlayerParam.eShopType.EA003_S2 ,false),
		new FLD_SHOP( MENU_SHOP_.MENU_SHOP_L.no001_S1, PlayerParam.eShopType.WE001_S3 ,false),
		new FLD_SHOP( MENU_SHOP_.MENU_SHOP_L.no001_S1, PlayerParam.eShopType.WE001_S2 ,false),
		new FLD_SHOP( MENU_SHOP_.MENU_SHOP_L.no001_S1, PlayerParam.eShopType.WE001_S1 ,false),
		new FLD_SHOP( MENU_SHOP_.MENU_SHOP_L.no001_S1, PlayerParam.eShopType.WE003_S1 ,false),
		new FLD_SHOP( MENU_SHOP_.MENU_SHOP_L.ce002_D, PlayerParam.eShopType.WE004_D ,true),
	};
	public static bool IsDepartment( PlayerParam.eShopType inType )
	{
		// Linear scan that returns the flag of the first row whose shop type matches; a type with
		// no row gives false.
		for( int i = 0; i < fld2shopTbl.Length; ++i )
		{
			if( fld2shopTbl[i].map_shop == inType )
			{
				return fld2shopTbl[i].isDepartment;
			}
		}

		return false;
	}

	/**
	 * @brief	Fld_Shopで使用する店舗表示類
	 * @param	inMapNum	対象マップ
	 */
	public static PlayerParam.eShopType Seq_Fld_GetShopNum( int inMapNum )
	{
		// Map numbers below MAP_0070_NO001 or more than 18 above it fall outside the 19 rows and
		// throw IndexOutOfRangeException. For example, MAP_0070_NO001 + 2 reads row 2 and returns
		// NO001_S1.
		return fld2shopTbl[ inMapNum - FieldMap_Common.MAP_0070_NO001 ].map_shop;
	}
	/**
	 * @brief	Fld_Shopで使用する店舗表示類
	 * @param	inMapNum	対象マップ
	 */
	public static MENU_SHOP_.MENU_SHOP_L Seq_Fld_GetShopStr( int inMapNum )
	{
		return fld2shopTbl[ inMapNum -FieldMap_Common.MAP_0070_NO001 ].shop_str;
	}

	public static bool Seq_Fld_isDepartment( int inMapNum )
	{
		// Uses the same offset rule as the two lookups above; each shop type appears in only one
		// row, so an in-range map gives the same flag that IsDepartment returns for its shop type.
		return fld2shopTbl[ inMapNum - FieldMap_Common.MAP_0070_NO001 ].isDepartment;
	}
	
}
