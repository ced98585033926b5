/*
 * Describes how field maps connect and which connections are open. eRoad numbers each road so that
 * both directions share one value, eLine names the exit lines on each map, and the per-map LineDst
 * tables pair an exit line with a destination map, an arrival line and a road. cLineDstTbl gathers
 * those tables by map position and holds null where a map has no table. DrawLine reads one map's
 * table and turns the frame of each map-specific line, taken from FieldMapLineDst, into world
 * corners through FieldManager. Fld_Road_Init and Fld_Road_NoShop_Init fill the RoadStatus array
 * from Global.GetFieldParam() with one FLD_PASSAGE value, indexed by eRoad.
 */
using UnityEngine;

public class FieldMapJump{

	/// <summary>
	/// Each road between two maps gets one number. The reverse-direction name is assigned the
	/// forward member's value, and the next member without an initializer continues at that value
	/// plus one, so Ce001toCe003 and Ce003toCe001 are both 1. The value indexes RoadStatus, so both
	/// directions always share one passage state. Members below ShopStart are map-to-map roads, and
	/// those from ShopStart up to MAX lead into shops.
	/// </summary>
	public enum eRoad {
		Ce001toCe002 = 0,
		Ce002toCe001 = Ce001toCe002,

		Ce001toCe003,
		Ce003toCe001 = Ce001toCe003,

		Ce001toCe004,
		Ce004toCe001 = Ce001toCe004,

		Ce001toNo008,
		No008toCe001 = Ce001toNo008,

		Ce002toWe001,
		We001toCe002 = Ce002toWe001,
		
		Ce002toWe004,
		We004toCe002 = Ce002toWe004,

		Ce003toNo001,
		No001toCe003 = Ce003toNo001,

		Ce004toSo001,
		So001toCe004 = Ce004toSo001,

		No001toNo002,
		No002toNo001 = No001toNo002,

		No002toNo003,
		No003toNo002 = No002toNo003,

		No002toNo004,
		No004toNo002 = No002toNo004,

		No003toNo005,
		No005toNo003 = No003toNo005,

		No004toNo006,
		No006toNo004 = No004toNo006,

		No005toNo009,
		No009toNo005 = No005toNo009,

		No008toNo009,
		No009toNo008  = No008toNo009,
		
		No009toNo010,
		No010toNo009 = No009toNo010,

		No010toEa002,
		Ea002toNo010 = No010toEa002,

		Ea001toEa002,
		Ea002toEa001 = Ea001toEa002,

		Ea001toEa003,
		Ea003toEa001 = Ea001toEa003,

		So001toSo002,
		So002toSo001 = So001toSo002,

		So002toEx001,
		Ex001toSo002 = So002toEx001,

		We001toWe002,
		We002toWe001 = We001toWe002,

		We001toWe003,
		We003toWe001 = We001toWe003,

		We001toMk001,
		Mk001toWe001 = We001toMk001,

		We003toWe004,
		We004toWe003 = We003toWe004,

		We003toWe005,
		We005toWe003 = We003toWe005,

		Mk001toMk002,
		Mk002toMk001 = Mk001toMk002,

		Mk001toTop,
		ToptoMk001 = Mk001toTop,
		
		Mk002toMk003,
		Mk003toMk002 = Mk002toMk003,

		Mk003toMk004,
		Mk004toMk003 = Mk003toMk004,

		Mk003toMk001,
		Mk001toMk003 = Mk003toMk001,

		Mk004toMk005,
		Mk005toMk004 = Mk004toMk005,

		Mk004toMk001,
		Mk001toMk004 = Mk004toMk001,

		Mk005toMk006,
		Mk006toMk005 = Mk005toMk006,

		Mk005toMk001,
		Mk001toMk005 = Mk005toMk001,

		Mk006toMk007,
		Mk007toMk006 = Mk006toMk007,

		Mk006toMk001,
		Mk001toMk006 = Mk006toMk001,

		Mk007toMk008,
		Mk008toMk007 = Mk007toMk008,

		Mk007toMk001,
		Mk001toMk007 = Mk007toMk001,

		Mk008toMk009,
		Mk009toMk008 = Mk008toMk009,

		Mk008toMk001,
		Mk001toMk008 = Mk008toMk001,

		Mk009toMk010,
		Mk010toMk009 = Mk009toMk010,

		Mk009toMk001,
		Mk001toMk009 = Mk009toMk001,

		Mk010toMk011,
		Mk011toMk010 = Mk010toMk011,

		Mk010toMk001,
		Mk001toMk010 = Mk010toMk001,

		Mk011toMk012,
		Mk012toMk011 = Mk011toMk012,

		Mk011toMk001,
		Mk001toMk011 = Mk011toMk001,

		Mk012toMk013,
		Mk013toMk012 = Mk012toMk013,

		Mk012toMk001,
		Mk001toMk012 = Mk012toMk001,

		Mk013toMk014,
		Mk014toMk013 = Mk013toMk014,

		Mk013toMk001,
		Mk001toMk013 = Mk013toMk001,

		Ex001toEx002,
		Ex002toEx001 = Ex001toEx002,

		Ex002toEx003,
		Ex003toEx002 = Ex002toEx003,

		Ex003toEx004,
		Ex004toEx003 = Ex003toEx004,

		Ex004toEx005,
		Ex005toEx004 = Ex004toEx005,

		Ex005toEx006,
		Ex006toEx005 = Ex005toEx006,

		/// <summary>
		/// First shop road. Fld_Road_NoShop_Init stops just before this value, so every road from
		/// here up to MAX keeps its status when only the map roads are reset.
		/// </summary>
		ShopStart,
		/// <summary>
		/// Ce002's shop road shares ShopStart's value, and the Ce002 table refers to it by the
		/// ShopStart name.
		/// </summary>
		Ce002toShop = ShopStart,
		
		/// <summary>
		/// Shop roads have no reverse alias, so each one takes its own consecutive value.
		/// </summary>
		Ce004toShop,

		No001toShop,
		No002toShop,
		No003toShop,
		No004toShop,
		No005toShop,

		/// <summary>
		/// No006 has two shop entrances, each with its own road and its own status.
		/// </summary>
		No006toShopUp,
		No006toShopDown,

		No008toShop,
		No009toShop,
		No010toShop,

		Ea003toShopL,
		Ea003toShopR,

		We001toShopL,
		We001toShopM,
		We001toShopR,

		We003toShop,

		We004toShop,

		/// <summary>
		/// Count of distinct road values, used as the loop bound in Fld_Road_Init. Any new road
		/// must be added above it.
		/// </summary>
		MAX
	};


	public enum FLD_PASSAGE{			//フィールドの通路にはこんな種類がある
		/// <summary>
		/// Numeric values follow declaration order: STOP is 0, STOPNAMEWALL 1, STOPNAME 2,
		/// STOPNONAMENOWALL 3 and ALLPASS 4.
		/// </summary>
		STOP = 0,						//通れない
		STOPNAMEWALL,						//名前のある店に通じていて通れない
		STOPNAME,						//名前のある店に通じていて通れる
		STOPNONAMENOWALL,						//名前の無い店に通じていて通れる
		/// <summary>
		/// LV0 is another name for ALLPASS (4). The level entries that follow count up from it, so
		/// LV1 is 5 and LV4 is 8.
		/// </summary>
		ALLPASS, LV0 = ALLPASS,						//いつでも通れる
		LV1,							//1週クリア後
		LV2,							//2週クリア後
		LV3,							//3週クリア後
		LV4,
		/// <summary>
		/// UNUSE and USE are aliases for STOP (0) and ALLPASS (4), not new states, so either name
		/// matches the same stored value.
		/// </summary>
		UNUSE = STOP,
		USE = ALLPASS,
	};

	/// <summary>
	/// Eight directions stepping 45 degrees at a time from down through right, up and left.
	/// Opposite directions differ by 4, for example D is 0 and U is 4, and MAX is 8.
	/// </summary>
	public enum eDir {
		D = 0,
		DR,
		R,
		UR,
		U,
		UL,
		L,
		DL,
		MAX
	};

	/// <summary>
	/// Exit lines on a map. The first twelve, below NORMAL_MAX, are generic edge lines. Everything
	/// from NORMAL_MAX up to Ex006_Down is a map-specific line, and DrawLine turns such a line into
	/// a frame index by subtracting NORMAL_MAX.
	/// </summary>
	public enum eLine {
		Up_Left = 0,
		Up_Center,
		Up_Right,
		Down_Left,
		Down_Center,
		Down_Right,
		Right_Up,
		Right_Center,
		Right_Down,
		Left_Up,
		Left_Center,
		Left_Down,
		/// <summary>
		/// NORMAL_MAX is 12 and marks where the map-specific lines begin.
		/// </summary>
		NORMAL_MAX,

		/// <summary>
		/// Ce001_Center shares the value 12 with NORMAL_MAX, which is why tables that mean the
		/// centre of ce001 write eLine.NORMAL_MAX. The numbers in the trailing comments count up
		/// from here.
		/// </summary>
		Ce001_Center = NORMAL_MAX,
		Ce001_RightUp,				//13
		Ce001_Right,
		Ce001_Left,
		
		Ce002_Up_Right,				//16
		Ce002_Up_Left,
		Ce002_DownL,
		Ce002_DownM,				//19
		Ce002_DownR,
		Ce002_Up_Center,

		Ce003_Up,					//22

		Ce003_Down,					//23

		Ce004_Up,					//24
		Ce004_Right,
		Ce004_shop,					//26

		No001_Right,				//27
		No001_Left,
		No001_shop,

		No002_Up_Left,				//30
		No002_shop,
		No002_Up_Right,				//32
		No002_Right,

		No003_Left,					//34
		No003_Right,
		No003_shop,

		No004_Left,					//37
		No004_shop,
		No004_Right,				//39

		/// <summary>
		/// No005 has two lower lines, and in cLineDstNo005 both lead to the same No009 arrival
		/// line.
		/// </summary>
		No005_Down2,
		No005_Down,
		No005_Left,
		No005_shop,

		No006_Right,				//44
		No006_shopUp,				//45
		No006_shopDown,				//46

		No008_Left,					//47
		No008_Right,				//48
		No008_shopL,				//49
		No008_shopR,				//50

		No009_Up_Right,				//51
		No009_Up_Left,				//52
		No009_shop,					//53
		No009_Left,					//54

		No010_Up,					//55
		No010_shop,					//56
		No010_shop2,				//57
		No010_Down,				//58

		Ea001_Left,					//59
		Ea001_Right,				//60

		Ea002_Left,					//61
		Ea002_Right,				//62
		
		Ea003_Left,					//63
		Ea003_shopL,				
		Ea003_shopR,				

		So001_Up,
		So001_Down,					//67

		So002_Left,					//68
		So002_Right,				//69

		We001_Right,				//70
		We001_Up,					//71
		We001_Left,					//72
		We001_shopL,				//73
		We001_shopM,				//74
		We001_shopR,				//75

		We003_Up_Left,				//76
		We003_Down,					//77
		We003_Right_Center,			//78
		We003_shop,					//79

		We004_Left_Up,				//80
		We004_DownL,				//81
		We004_DownM,				//82
		We004_DownR,				//83
		We004_shop,					//84

		We005,						//85

		/// <summary>
		/// The three elevator lines are reused on every Mk map as both exit and arrival lines, so
		/// each Mk table refers to these same three values.
		/// </summary>
		Mk001_Elevator_Left,		//86
		Mk001_Elevator_Center,		//87
		Mk001_Elevator_Right,		//88

		Mk001_ToWe001,				//89

		Ex001_Left,					//90
		Ex001_Right,
		
		Ex002_Left,					//92
		Ex002_Right,
		
		Ex003_Left,					//94
		Ex003_Right,
		
		Ex004_Down,					//96
		Ex004_Up,
		
		Ex005_Left,					//98
		Ex005_Right,
		
		Ex006_Down,					//100
		
		/// <summary>
		/// MapCenter (101) and MapDstPos (102) come after every map line. DrawLine returns when it
		/// meets either one, so neither becomes a frame index.
		/// </summary>
		MapCenter,					//101
		MapDstPos,					//102
      
		/// <summary>
		/// Total count of lines, 103.
		/// </summary>
		MAX,						//103

	};

	/// <summary>
	/// One exit from a map: the line crossed on the current map, the map entered, the line where
	/// the player arrives there, and the road whose RoadStatus entry governs the crossing.
	/// </summary>
	public class LineDst{

		/// <summary>
		/// Stores the four values as given without checking them, so any pairing of lines, maps and
		/// roads is accepted.
		/// </summary>
		public LineDst(eLine inSrcLine, FieldMap.eIdx inDstMap, eLine inDstLine, eRoad inRoad){
			mSrcLine = inSrcLine;
			mDstMap = inDstMap;
			mDstLine = inDstLine;
			mRoad = inRoad;
		}

		public eLine mSrcLine;
		public FieldMap.eIdx mDstMap;
		public eLine mDstLine;
		/// <summary>
		/// Matches the mRoad of the opposite row on the destination map, because forward and
		/// reverse road names share a value. For example, No001_Left and No002_Right both use
		/// No001toNo002.
		/// </summary>
		public FieldMapJump.eRoad mRoad;
	}

	/// <summary>
	/// Exits from ce001. The first row's source, eLine.NORMAL_MAX, is Ce001_Center, and each
	/// arrival line here is one that ce002, ce003, ce004 or no008 lists as its way back.
	/// </summary>
	public static readonly LineDst[] cLineDstCe001 = {
		new LineDst(eLine.NORMAL_MAX,FieldMap.eIdx.ce002,eLine.Ce002_DownM,eRoad.Ce001toCe002),
		new LineDst(eLine.Ce001_RightUp,FieldMap.eIdx.ce003,eLine.Ce003_Down,eRoad.Ce001toCe003),
		new LineDst(eLine.Ce001_Left,FieldMap.eIdx.ce004,eLine.Ce004_Right,eRoad.Ce001toCe004),
		new LineDst(eLine.Ce001_Right,FieldMap.eIdx.no008,eLine.No008_Left,eRoad.Ce001toNo008),
	}; // Ce001

	/// <summary>
	/// The three lower lines of ce002 all lead to ce001's centre over the same road, so one status
	/// opens or closes all three. Up_Center is the shop exit and uses the ShopStart road.
	/// </summary>
	public static readonly LineDst[] cLineDstCe002 = {
		new LineDst(eLine.Ce002_Up_Right,FieldMap.eIdx.we001,eLine.We001_Right,eRoad.Ce002toWe001),
		new LineDst(eLine.Ce002_Up_Left,FieldMap.eIdx.we004,eLine.We004_DownM,eRoad.Ce002toWe004),
		new LineDst(eLine.Ce002_DownL,FieldMap.eIdx.ce001,eLine.NORMAL_MAX,eRoad.Ce001toCe002),
		new LineDst(eLine.Ce002_DownM,FieldMap.eIdx.ce001,eLine.NORMAL_MAX,eRoad.Ce001toCe002),
		new LineDst(eLine.Ce002_DownR,FieldMap.eIdx.ce001,eLine.NORMAL_MAX,eRoad.Ce001toCe002),
		new LineDst(eLine.Ce002_Up_Center,FieldMap.eIdx.IMD_MAX,eLine.NORMAL_MAX,eRoad.ShopStart)
	}; // Ce002

	public static readonly LineDst[] cLineDstCe003 = {
		new LineDst(eLine.Ce003_Up,FieldMap.eIdx.no001,eLine.No001_Right,eRoad.Ce003toNo001),
		new LineDst(eLine.Ce003_Down,FieldMap.eIdx.ce001,eLine.Ce001_RightUp,eRoad.Ce001toCe003),
	}; // Ce003

	/// <summary>
	/// Besides the two map exits, the shop row enters FieldMap.eIdx.ShopCe004 on the Ce004toShop
	/// road, whose status is kept apart from the map roads.
	/// </summary>
	public static readonly LineDst[] cLineDstCe004 = {
		new LineDst(eLine.Ce004_Up,FieldMap.eIdx.so001,eLine.So001_Up,eRoad.Ce004toSo001),
		new LineDst(eLine.Ce004_Right,FieldMap.eIdx.ce001,eLine.Ce001_Left,eRoad.Ce001toCe004),
		new LineDst(eLine.Ce004_shop,FieldMap.eIdx.ShopCe004,eLine.Ce001_Left ,eRoad.Ce004toShop),

	}; // Ce004

	public static readonly LineDst[] cLineDstNo001 = {
		new LineDst(eLine.No001_Left,FieldMap.eIdx.no002,eLine.No002_Right,eRoad.No001toNo002),
		new LineDst(eLine.No001_Right,FieldMap.eIdx.ce003,eLine.Ce003_Up,eRoad.Ce003toNo001),
		new LineDst(eLine.No001_shop,FieldMap.eIdx.ShopNo001,eLine.Ce003_Up,eRoad.No001toShop),

	}; // No001

	/// <summary>
	/// The two upper lines split toward no003 and no004, while the right line goes back to no001.
	/// </summary>
	public static readonly LineDst[] cLineDstNo002 = {
		new LineDst(eLine.No002_Up_Right,FieldMap.eIdx.no003,eLine.No003_Left,eRoad.No002toNo003),
		new LineDst(eLine.No002_Up_Left,FieldMap.eIdx.no004,eLine.No004_Right,eRoad.No002toNo004),
		new LineDst(eLine.No002_Right,FieldMap.eIdx.no001,eLine.No001_Left,eRoad.No001toNo002),
		new LineDst(eLine.No002_shop,FieldMap.eIdx.ShopNo002,eLine.No001_Left,eRoad.No002toShop),
	}; // No002

	public static readonly LineDst[] cLineDstNo003 = {
		new LineDst(eLine.No003_Left,FieldMap.eIdx.no002,eLine.No002_Up_Right,eRoad.No002toNo003),
		new LineDst(eLine.No003_Right,FieldMap.eIdx.no005,eLine.No005_Left,eRoad.No003toNo005),
		new LineDst(eLine.No003_shop,FieldMap.eIdx.ShopNo003,eLine.No005_Left,eRoad.No003toShop),

	}; // No003

	public static readonly LineDst[] cLineDstNo004 = {
		new LineDst(eLine.No004_Left,FieldMap.eIdx.no006,eLine.No006_Right,eRoad.No004toNo006),
		new LineDst(eLine.No004_Right,FieldMap.eIdx.no002,eLine.No002_Up_Left,eRoad.No002toNo004),
		new LineDst(eLine.No004_shop,FieldMap.eIdx.ShopNo004,eLine.No002_Up_Left,eRoad.No004toShop),

	}; // No004

	/// <summary>
	/// Down and Down2 both lead to the same no009 line over No005toNo009, so they open and close
	/// together.
	/// </summary>
	public static readonly LineDst[] cLineDstNo005 = {
		new LineDst(eLine.No005_Left,FieldMap.eIdx.no003,eLine.No003_Right,eRoad.No003toNo005),
		new LineDst(eLine.No005_Down,FieldMap.eIdx.no009,eLine.No009_Up_Left,eRoad.No005toNo009),
		new LineDst(eLine.No005_Down2,FieldMap.eIdx.no009,eLine.No009_Up_Left,eRoad.No005toNo009),
		new LineDst(eLine.No005_shop,FieldMap.eIdx.ShopNo005,eLine.No009_Up_Left,eRoad.No005toShop),

	}; // No005

	public static readonly LineDst[] cLineDstNo006 = {
		new LineDst(eLine.No006_Right,FieldMap.eIdx.no004,eLine.No004_Left,eRoad.No004toNo006),
		new LineDst(eLine.No006_shopUp,FieldMap.eIdx.ShopNo006Up,eLine.No004_Left,eRoad.No006toShopUp),
		new LineDst(eLine.No006_shopDown,FieldMap.eIdx.ShopNo006Down,eLine.No004_Left,eRoad.No006toShopDown),

	}; // No006

	public static readonly LineDst[] cLineDstNo007 = {
		new LineDst(eLine.MAX,FieldMap.eIdx.ce001,eLine.MAX,eRoad.MAX),

	}; // No007

	/// <summary>
	/// Both shop lines enter ShopNo008 on the same No008toShop road.
	/// </summary>
	public static readonly LineDst[] cLineDstNo008 = {
		new LineDst(eLine.No008_Left,FieldMap.eIdx.ce001,eLine.Ce001_Right,eRoad.Ce001toNo008),
		new LineDst(eLine.No008_Right,FieldMap.eIdx.no009,eLine.No009_Left,eRoad.No008toNo009),
		new LineDst(eLine.No008_shopL,FieldMap.eIdx.ShopNo008,eLine.No009_Left,eRoad.No008toShop),
		new LineDst(eLine.No008_shopR,FieldMap.eIdx.ShopNo008,eLine.No009_Left,eRoad.No008toShop),

	}; // No008

	public static readonly LineDst[] cLineDstNo009 = {
		new LineDst(eLine.No009_Up_Left,FieldMap.eIdx.no005,eLine.No005_Down2,eRoad.No005toNo009),
		new LineDst(eLine.No009_Left,FieldMap.eIdx.no008,eLine.No008_Right,eRoad.No008toNo009),
		new LineDst(eLine.No009_Up_Right,FieldMap.eIdx.no010,eLine.No010_Down,eRoad.No009toNo010),
		new LineDst(eLine.No009_shop,FieldMap.eIdx.ShopNo009,eLine.No010_Down,eRoad.No009toShop),

	}; // No009

	/// <summary>
	/// Up leads to ea002. The two shop lines share ShopNo010 and its single road.
	/// </summary>
	public static readonly LineDst[] cLineDstNo010 = {
		new LineDst(eLine.No010_Up,FieldMap.eIdx.ea002,eLine.Ea002_Left,eRoad.No010toEa002),
		new LineDst(eLine.No010_Down,FieldMap.eIdx.no009,eLine.No009_Up_Right,eRoad.No009toNo010),
		new LineDst(eLine.No010_shop,FieldMap.eIdx.ShopNo010,eLine.No009_Up_Right,eRoad.No010toShop),
		new LineDst(eLine.No010_shop2,FieldMap.eIdx.ShopNo010,eLine.No009_Up_Right,eRoad.No010toShop),

	}; // No010

	public static readonly LineDst[] cLineDstEa001 = {
		new LineDst(eLine.Ea001_Left,FieldMap.eIdx.ea002,eLine.Ea002_Right,eRoad.Ea001toEa002),
		new LineDst(eLine.Ea001_Right,FieldMap.eIdx.ea003,eLine.Ea003_Left,eRoad.Ea001toEa003),

	}; // Ea001

	public static readonly LineDst[] cLineDstEa002 = {
		new LineDst(eLine.Ea002_Left,FieldMap.eIdx.no010,eLine.No010_Up,eRoad.No010toEa002),
		new LineDst(eLine.Ea002_Right,FieldMap.eIdx.ea001,eLine.Ea001_Left,eRoad.Ea001toEa002),

	}; // Ea002

	/// <summary>
	/// Each of the two shop lines has its own shop map and its own road.
	/// </summary>
	public static readonly LineDst[] cLineDstEa003 = {
		new LineDst(eLine.Ea003_Left,FieldMap.eIdx.ea001,eLine.Ea001_Right,eRoad.Ea001toEa003),
		new LineDst(eLine.Ea003_shopL,FieldMap.eIdx.ShopEa003L,eLine.Ea001_Right,eRoad.Ea003toShopL),
		new LineDst(eLine.Ea003_shopR,FieldMap.eIdx.ShopEa003R,eLine.Ea001_Right,eRoad.Ea003toShopR),

	}; // Ea003

	public static readonly LineDst[] cLineDstSo001 = {
		new LineDst(eLine.So001_Up,FieldMap.eIdx.ce004,eLine.Ce004_Up,eRoad.Ce004toSo001),
		new LineDst(eLine.So001_Down,FieldMap.eIdx.so002,eLine.So002_Left,eRoad.So001toSo002),

	}; // So001

	public static readonly LineDst[] cLineDstSo002 = {
		new LineDst(eLine.So002_Left,FieldMap.eIdx.so001,eLine.So001_Down,eRoad.So001toSo002),
		new LineDst(eLine.So002_Right,FieldMap.eIdx.ex001,eLine.Ex001_Left,eRoad.So002toEx001),

	}; // So002

	/// <summary>
	/// Six exits, three of them shops with the separate roads We001toShopL, We001toShopM and
	/// We001toShopR.
	/// </summary>
	public static readonly LineDst[] cLineDstWe001 = {
		new LineDst(eLine.We001_Up,FieldMap.eIdx.we003,eLine.We003_Down,eRoad.We001toWe003),
		new LineDst(eLine.We001_Left,FieldMap.eIdx.mk001,eLine.Mk001_ToWe001,eRoad.We001toMk001),
		new LineDst(eLine.We001_Right,FieldMap.eIdx.ce002,eLine.Ce002_Up_Right,eRoad.Ce002toWe001),
		new LineDst(eLine.We001_shopL,FieldMap.eIdx.ShopWe001L,eLine.Ce002_Up_Left,eRoad.We001toShopL),
		new LineDst(eLine.We001_shopM,FieldMap.eIdx.ShopWe001M,eLine.Ce002_Up_Left,eRoad.We001toShopM),
		new LineDst(eLine.We001_shopR,FieldMap.eIdx.ShopWe001R,eLine.Ce002_Up_Left,eRoad.We001toShopR),

	}; // We001

	/// <summary>
	/// The only row uses the generic line Right_Center, which is below NORMAL_MAX, so DrawLine
	/// returns at this row and draws nothing for this map.
	/// </summary>
	public static readonly LineDst[] cLineDstWe002 = {
		new LineDst(eLine.Right_Center,FieldMap.eIdx.we001,eLine.Left_Center,eRoad.We001toWe002),

	}; // We002

	public static readonly LineDst[] cLineDstWe003 = {
		new LineDst(eLine.We003_Up_Left,FieldMap.eIdx.we004,eLine.We004_Left_Up,eRoad.We003toWe004),
		new LineDst(eLine.We003_Down,FieldMap.eIdx.we001,eLine.We001_Up,eRoad.We001toWe003),
		new LineDst(eLine.We003_Right_Center,FieldMap.eIdx.we005,eLine.We005,eRoad.We003toWe005),
		new LineDst(eLine.We003_shop,FieldMap.eIdx.ShopWe003,eLine.Left_Center,eRoad.We003toShop),

	}; // We003

	/// <summary>
	/// The three lower lines lead to the same ce002 arrival line over Ce002toWe004.
	/// </summary>
	public static readonly LineDst[] cLineDstWe004 = {
		new LineDst(eLine.We004_Left_Up,FieldMap.eIdx.we003,eLine.We003_Up_Left,eRoad.We003toWe004),
		new LineDst(eLine.We004_DownL,FieldMap.eIdx.ce002,eLine.Ce002_Up_Left,eRoad.Ce002toWe004),
		new LineDst(eLine.We004_DownM,FieldMap.eIdx.ce002,eLine.Ce002_Up_Left,eRoad.Ce002toWe004),
		new LineDst(eLine.We004_DownR,FieldMap.eIdx.ce002,eLine.Ce002_Up_Left,eRoad.Ce002toWe004),
		new LineDst(eLine.We004_shop,FieldMap.eIdx.ShopWe004,eLine.Ce002_Up_Right,eRoad.We004toShop),

	}; // We004

	public static readonly LineDst[] cLineDstWe005 = {
		new LineDst(eLine.We005,FieldMap.eIdx.we003,eLine.We003_Right_Center,eRoad.We003toWe005),

	}; // We005

	/// <summary>
	/// Mk maps are linked through the elevator lines. Here Left goes to mk014 on Mk001toTop and
	/// Center goes to mk002, while Mk001_ToWe001 leads back out to we001.
	/// </summary>
	public static readonly LineDst[] cLineDstMk001 = {
		new LineDst(eLine.Mk001_ToWe001,FieldMap.eIdx.we001,eLine.We001_Left,eRoad.We001toMk001),
		new LineDst(eLine.Mk001_Elevator_Left,FieldMap.eIdx.mk014,eLine.Mk001_Elevator_Left,eRoad.Mk001toTop),
		new LineDst(eLine.Mk001_Elevator_Center,FieldMap.eIdx.mk002,eLine.Mk001_Elevator_Center,eRoad.Mk001toMk002),

	}; // Mk001

	public static readonly LineDst[] cLineDstMk002 = {
		new LineDst(eLine.Mk001_Elevator_Left,FieldMap.eIdx.mk001,eLine.Mk001_Elevator_Left,eRoad.Mk001toMk002),
		new LineDst(eLine.Mk001_Elevator_Center,FieldMap.eIdx.mk003,eLine.Mk001_Elevator_Center,eRoad.Mk002toMk003),

	}; // Mk002

	/// <summary>
	/// From here on, each Mk table has the same shape: Left returns to mk001, Center goes to the
	/// next Mk map and Right to the previous one. Each row uses the road named for that pair of
	/// maps.
	/// </summary>
	public static readonly LineDst[] cLineDstMk003 = {
		new LineDst(eLine.Mk001_Elevator_Left,FieldMap.eIdx.mk001,eLine.Mk001_Elevator_Left,eRoad.Mk003toMk001),
		new LineDst(eLine.Mk001_Elevator_Center,FieldMap.eIdx.mk004,eLine.Mk001_Elevator_Center,eRoad.Mk003toMk004),
		new LineDst(eLine.Mk001_Elevator_Right,FieldMap.eIdx.mk002,eLine.Mk001_Elevator_Center,eRoad.Mk002toMk003),

	}; // Mk003

	public static readonly LineDst[] cLineDstMk004 = {
		new LineDst(eLine.Mk001_Elevator_Left,FieldMap.eIdx.mk001,eLine.Mk001_Elevator_Left,eRoad.Mk004toMk001),
		new LineDst(eLine.Mk001_Elevator_Center,FieldMap.eIdx.mk005,eLine.Mk001_Elevator_Center,eRoad.Mk004toMk005),
		new LineDst(eLine.Mk001_Elevator_Right,FieldMap.eIdx.mk003,eLine.Mk001_Elevator_Right,eRoad.Mk003toMk004),

	}; // Mk004

	public static readonly LineDst[] cLineDstMk005 = {
		new LineDst(eLine.Mk001_Elevator_Left,FieldMap.eIdx.mk001,eLine.Mk001_Elevator_Left,eRoad.Mk005toMk001),
		new LineDst(eLine.Mk001_Elevator_Center,FieldMap.eIdx.mk006,eLine.Mk001_Elevator_Center,eRoad.Mk005toMk006),
		new LineDst(eLine.Mk001_Elevator_Right,FieldMap.eIdx.mk004,eLine.Mk001_Elevator_Right,eRoad.Mk004toMk005),

	}; // Mk005

	public static readonly LineDst[] cLineDstMk006 = {
		new LineDst(eLine.Mk001_Elevator_Left,FieldMap.eIdx.mk001,eLine.Mk001_Elevator_Left,eRoad.Mk006toMk001),
		new LineDst(eLine.Mk001_Elevator_Center,FieldMap.eIdx.mk007,eLine.Mk001_Elevator_Center,eRoad.Mk006toMk007),
		new LineDst(eLine.Mk001_Elevator_Right,FieldMap.eIdx.mk005,eLine.Mk001_Elevator_Right,eRoad.Mk005toMk006),

	}; // Mk006

	public static readonly LineDst[] cLineDstMk007 = {
		new LineDst(eLine.Mk001_Elevator_Left,FieldMap.eIdx.mk001,eLine.Mk001_Elevator_Left,eRoad.Mk007toMk001),
		new LineDst(eLine.Mk001_Elevator_Center,FieldMap.eIdx.mk008,eLine.Mk001_Elevator_Center,eRoad.Mk007toMk008),
		new LineDst(eLine.Mk001_Elevator_Right,FieldMap.eIdx.mk006,eLine.Mk001_Elevator_Right,eRoad.Mk006toMk007),

	}; // Mk007

	public static readonly LineDst[] cLineDstMk008 = {
		new LineDst(eLine.Mk001_Elevator_Left,FieldMap.eIdx.mk001,eLine.Mk001_Elevator_Left,eRoad.Mk008toMk001),
		new LineDst(eLine.Mk001_Elevator_Center,FieldMap.eIdx.mk009,eLine.Mk001_Elevator_Center,eRoad.Mk008toMk009),
		new LineDst(eLine.Mk001_Elevator_Right,FieldMap.eIdx.mk007,eLine.Mk001_Elevator_Right,eRoad.Mk007toMk008),
		
	}; // Mk008
	
	public static readonly LineDst[] cLineDstMk009 = {
		new LineDst(eLine.Mk001_Elevator_Left,FieldMap.eIdx.mk001,eLine.Mk001_Elevator_Left,eRoad.Mk009toMk001),
		new LineDst(eLine.Mk001_Elevator_Center,FieldMap.eIdx.mk010,eLine.Mk001_Elevator_Center,eRoad.Mk009toMk010),
		new LineDst(eLine.Mk001_Elevator_Right,FieldMap.eIdx.mk008,eLine.Mk001_Elevator_Right,eRoad.Mk008toMk009),
		
	}; // Mk009
	
	public static readonly LineDst[] cLineDstMk010 = {
		new LineDst(eLine.Mk001_Elevator_Left,FieldMap.eIdx.mk001,eLine.Mk001_Elevator_Left,eRoad.Mk010toMk001),
		new LineDst(eLine.Mk001_Elevator_Center,FieldMap.eIdx.mk011,eLine.Mk001_Elevator_Center,eRoad.Mk010toMk011),
		new LineDst(eLine.Mk001_Elevator_Right,FieldMap.eIdx.mk009,eLine.Mk001_Elevator_Right,eRoad.Mk009toMk010),
		
	}; // Mk010
	
	public static readonly LineDst[] cLineDstMk011 = {
		new LineDst(eLine.Mk001_Elevator_Left,FieldMap.eIdx.mk001,eLine.Mk001_Elevator_Left,eRoad.Mk011toMk001),
		new LineDst(eLine.Mk001_Elevator_Center,FieldMap.eIdx.mk012,eLine.Mk001_Elevator_Center,eRoad.Mk011toMk012),
		new LineDst(eLine.Mk001_Elevator_Right,FieldMap.eIdx.mk010,eLine.Mk001_Elevator_Right,eRoad.Mk010toMk011),
		
	}; // Mk011
	
	public static readonly LineDst[] cLineDstMk012 = {
		new LineDst(eLine.Mk001_Elevator_Left,FieldMap.eIdx.mk001,eLine.Mk001_Elevator_Left,eRoad.Mk012toMk001),
		new LineDst(eLine.Mk001_Elevator_Center,FieldMap.eIdx.mk013,eLine.Mk001_Elevator_Center,eRoad.Mk012toMk013),
		new LineDst(eLine.Mk001_Elevator_Right,FieldMap.eIdx.mk011,eLine.Mk001_Elevator_Right,eRoad.Mk011toMk012),
		
	}; // Mk012
	
	public static readonly LineDst[] cLineDstMk013 = {
		new LineDst(eLine.Mk001_Elevator_Left,FieldMap.eIdx.mk001,eLine.Mk001_Elevator_Left,eRoad.Mk013toMk001),
		new LineDst(eLine.Mk001_Elevator_Center,FieldMap.eIdx.mk014,eLine.Mk001_Elevator_Center,eRoad.Mk013toMk014),
		new LineDst(eLine.Mk001_Elevator_Right,FieldMap.eIdx.mk012,eLine.Mk001_Elevator_Right,eRoad.Mk012toMk013),
		
	}; // Mk013

	/// <summary>
	/// The Ex maps form a chain, and each row shares its road with the reverse row on the
	/// neighbouring map. For example, Ex001_Right and Ex002_Left both use Ex001toEx002.
	/// </summary>
	public static readonly LineDst[] cLineDstEx001 = {
		new LineDst(eLine.Ex001_Left,FieldMap.eIdx.so002,eLine.So002_Right,eRoad.So002toEx001),
		new LineDst(eLine.Ex001_Right,FieldMap.eIdx.ex002,eLine.Ex002_Left,eRoad.Ex001toEx002)
		
	}; // Ex001
	
	public static readonly LineDst[] cLineDstEx002 = {
		new LineDst(eLine.Ex002_Left,FieldMap.eIdx.ex001,eLine.Ex001_Right,eRoad.Ex001toEx002),
		new LineDst(eLine.Ex002_Right,FieldMap.eIdx.ex003,eLine.Ex003_Left,eRoad.Ex002toEx003)
		
	}; // Ex002
	
	public static readonly LineDst[] cLineDstEx003 = {
		new LineDst(eLine.Ex003_Left,FieldMap.eIdx.ex002,eLine.Ex002_Right,eRoad.Ex002toEx003),
		new LineDst(eLine.Ex003_Right,FieldMap.eIdx.ex004,eLine.Ex004_Down,eRoad.Ex003toEx004)
		
	}; // Ex003
	
	public static readonly LineDst[] cLineDstEx004 = {
		new LineDst(eLine.Ex004_Down,FieldMap.eIdx.ex003,eLine.Ex003_Right,eRoad.Ex003toEx004),
		new LineDst(eLine.Ex004_Up,FieldMap.eIdx.ex005,eLine.Ex005_Left,eRoad.Ex004toEx005)
		
	}; // Ex004
	
	public static readonly LineDst[] cLineDstEx005 = {
		new LineDst(eLine.Ex005_Left,FieldMap.eIdx.ex004,eLine.Ex004_Up,eRoad.Ex004toEx005),
		new LineDst(eLine.Ex005_Right,FieldMap.eIdx.ex006,eLine.Ex006_Down,eRoad.Ex005toEx006)
		
	}; // Ex005
	
	/// <summary>
	/// Last map of the chain, with only the way back to ex005.
	/// </summary>
	public static readonly LineDst[] cLineDstEx006 = {
		new LineDst(eLine.Ex006_Down,FieldMap.eIdx.ex005,eLine.Ex005_Right,eRoad.Ex005toEx006)
		
	}; // Ex006
	



	// データテーブル化
	public static readonly LineDst[][] cLineDstTbl = {
		cLineDstCe001,
		cLineDstCe002,
		cLineDstCe003,
		cLineDstCe004,

		cLineDstNo001,
		cLineDstNo002,
		cLineDstNo003,
		cLineDstNo004,
		cLineDstNo005,
		cLineDstNo006,
		null,
		cLineDstNo008,
		cLineDstNo009,
		cLineDstNo010,

		cLineDstEa001,
		cLineDstEa002,
		cLineDstEa003,

		cLineDstSo001,
		cLineDstSo002,

		cLineDstWe001,
		cLineDstWe002,
		cLineDstWe003,
		cLineDstWe004,
		cLineDstWe005,
		cLineDstMk001,
		cLineDstMk002,
		cLineDstMk003,
		cLineDstMk004,
		cLineDstMk005,
		cLineDstMk006,
		cLineDstMk007,
		cLineDstMk008,
		cLineDstMk009,
		cLineDstMk010,
		cLineDstMk011,
		cLineDstMk012,
		cLineDstMk013,
		null,
		cLineDstEx001,
		cLineDstEx002,
		cLineDstEx003,
		cLineDstEx004,
		cLineDstEx005,
		cLineDstEx006,
		null,
		null,
		null,
		null,
		null,
		null,
		null,
		null,
		null,
		null,
		null,
		null,
		null,
		null,
		null,
		null,
		null,
		null,
		null,
		null,
		null,
		null,
		null,
		null,

		null

	};

	/// <summary>
	/// Walks the exit table of one map, chosen by its position in cLineDstTbl, and builds the four
	/// world-space corners of each map-specific line's frame. inMapIdx must lie within cLineDstTbl.
	/// A null slot means the map has no exits, and the call does nothing.
	/// </summary>
	public static void DrawLine(int inMapIdx){
		if(cLineDstTbl[inMapIdx] == null)	// １つもないなら
			return;

		for(int i=0;i<cLineDstTbl[inMapIdx].Length;++i){
		    eLine srcLine = cLineDstTbl[inMapIdx][i].mSrcLine;

			// This returns from the method rather than skipping the row, so any rows after a
			// generic line are not processed. In cLineDstWe002 the first row is Right_Center (7),
			// so nothing is computed.
			if(srcLine < eLine.NORMAL_MAX)	// FieldMapLineDst にあるので書かない
				return;

			// Also ends the whole walk, not just this row.
			if((srcLine == eLine.MapCenter) || (srcLine == eLine.MapDstPos))
				return;	// 書かない

			// Turns the line into a frame index. Ce001_RightUp (13) becomes 1, and the NORMAL_MAX
			// row of ce001 (12) becomes 0.
			srcLine = srcLine-(int)eLine.NORMAL_MAX;

		   
			// GetFrame takes the index relative to the first map-specific line, so the subtraction
			// above has to happen first.
			Rect Frame = FieldMapLineDst.GetFrame((int)srcLine);
			
			Vector2[] scvec = new Vector2[4];
			Vector3[] dvec = new Vector3[4];
			
			
			// The corners run around the frame in order: 0 is (x, y), 1 is (x + width, y), 2 is (x
			// + width, y + height) and 3 is (x, y + height).
			scvec[0].x = scvec[3].x = Frame.x;
			scvec[0].y = scvec[1].y = Frame.y;
			
			scvec[1].x = scvec[2].x = Frame.x+Frame.width;
			scvec[2].y = scvec[3].y = Frame.y+Frame.height;			

			for(int j=0;j<4;++j){
				// Each field-space corner goes through FieldManager.FieldToWorldPos at the same
				// index, so dvec keeps the corner order of scvec.
				dvec[j] = FieldManager.FieldToWorldPos(scvec[j]);	// 移動先座標に変換
			}
			
		}
	}	
	//移動可能フラグ初期化
	public static void Fld_Road_Init(FLD_PASSAGE inPassage){
		// Sets every road, shop roads included, to the same passage state. RoadStatus is indexed
		// by eRoad value and needs room for eRoad.MAX entries. Because reverse names share the
		// forward value, each write covers both directions.
		for(int i=0;i<(int)eRoad.MAX;i++){
			Global.GetFieldParam().RoadStatus[i] = inPassage;	//移動出来るフラグのセット
		}
	}	
	
	public static void Fld_Road_NoShop_Init(FLD_PASSAGE inPassage){
		// Stops below ShopStart, so only map-to-map roads change and every shop road keeps the
		// status it already had, for example one set by Fld_Road_Init.
		for(int i=0;i<(int)eRoad.ShopStart;i++){
			Global.GetFieldParam().RoadStatus[i] = inPassage;	//移動出来るフラグのセット
		}
	}	

}
