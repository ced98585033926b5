/*
 * Holds a fixed table of per-obstacle parameters (size, shadow, weight class, physics
 * coefficients, hit points, animation base and sound label) and hands out rows by obstacle type.
 * GetObstacleParam turns the eObstacleType value into an array index, so the row order of the
 * table is the only link between an enum value and its data. Every caller receives the same shared
 * instance for a given type. Because the properties have public setters, a change made through one
 * lookup is seen by every later lookup of that type for the rest of the run.
 */
using UnityEngine;
using ObstacleData;

namespace ObstacleData
{
	/// <summary>
	/// One instance is one row of the table; it carries data only and has no behaviour besides the
	/// static lookup.
	/// </summary>
	public class ObstacleParam
	{
		/// <summary>
		/// Copies each argument into the matching property without checking it. Several
		/// neighbouring parameters share a type (six floats, then three ints), so swapping two of
		/// them in a table row still compiles and silently mislabels the values.
		/// </summary>
		public ObstacleParam( string inName,
				      eWeightType inWeightType,
				      ObjectShadow.eShadowSize inShadowType,
				      float  inThick,
				      float  inHeight,
				      float  inGravityCof,
				      float  inAirRes,
				      float  inFric,
				      float  inBound,
				      int    inMaxHP,
				      int    inRevThrow,
				      int    inBaseAnimID,
				      SoundManager.eSELabel inSElabel
				      )
		{
			Name        = inName;
			WeightType  = inWeightType;
			Shadow      = inShadowType;
			Thick       = inThick;
			Height      = inHeight;
			GravityCof  = inGravityCof;
			AirRes      = inAirRes;
			Fric        = inFric;
			Bound       = inBound;
			MaxHP       = inMaxHP;
			RevThrow    = inRevThrow;
			BaseAnimID  = inBaseAnimID;
			SElabel     = inSElabel;
		}

		/// <summary>
		/// Built once by the static initializer before the class is first used. It has 25 rows, and
		/// row n is returned for the eObstacleType value whose integer is n, so the first row
		/// serves 0 and the last serves 24. Inserting or reordering rows shifts every later type
		/// onto different data unless the enum changes in step. In each row the last three numbers
		/// fill MaxHP, RevThrow and BaseAnimID, in that order.
		/// </summary>
		private static ObstacleParam[] cObstacleParamTable = {
		//                           Name        WeigType            Shadow                      Thick, Height, Grav, AirRes,  Fric,  Bound, MaxHP,  RevT, anmID  SE-No
		new ObstacleParam("SignBoard00", eWeightType.LIGHT , ObjectShadow.eShadowSize.SMALL , 36, 96 , 0.510f, 0.06f, 0.95f, 0.80f, 0  , 100,  0,  SoundManager.eSELabel.SE_obj_SS01),
		new ObstacleParam("SignBoard01", eWeightType.TUMBLE, ObjectShadow.eShadowSize.SMALL , 39, 96 , 0.510f, 0.066f,0.95f, 0.60f, 0  , 170,  3,  SoundManager.eSELabel.SE_obj_S01),
		new ObstacleParam("SignBoard02", eWeightType.TUMBLE, ObjectShadow.eShadowSize.SMALL , 42, 123, 0.510f, 0.069f,0.95f, 0.60f, 0  , 150,  6,  SoundManager.eSELabel.SE_obj_S01),
		new ObstacleParam("SignBoard03", eWeightType.TUMBLE, ObjectShadow.eShadowSize.SMALL , 51, 159, 0.510f, 0.072f,0.95f, 0.60f, 0  , 210,  9,  SoundManager.eSELabel.SE_obj_S01),
		new ObstacleParam("SignBoard04", eWeightType.TUMBLE, ObjectShadow.eShadowSize.SMALL , 75, 111, 0.510f, 0.075f,0.95f, 0.60f, 0  , 190, 12,  SoundManager.eSELabel.SE_obj_S01),
		new ObstacleParam("SignBoard05", eWeightType.TUMBLE, ObjectShadow.eShadowSize.MIDDLE, 72, 111, 0.510f, 0.084f,0.95f, 0.60f, 0  , 200, 15,  SoundManager.eSELabel.SE_obj_S01),
		new ObstacleParam("SignBoard06", eWeightType.TUMBLE, ObjectShadow.eShadowSize.MIDDLE, 48, 156, 0.510f, 0.090f,0.95f, 0.60f, 0  , 250, 18,  SoundManager.eSELabel.SE_obj_S01),
		new ObstacleParam("SignBoard07", eWeightType.TUMBLE, ObjectShadow.eShadowSize.MIDDLE, 75, 207, 0.510f, 0.096f,0.95f, 0.60f, 0  , 300, 21,  SoundManager.eSELabel.SE_obj_S01),
		new ObstacleParam("SignBoard08", eWeightType.TUMBLE, ObjectShadow.eShadowSize.MIDDLE, 75, 192, 0.510f, 0.240f,0.95f, 0.50f, 16 , 320, 24,  SoundManager.eSELabel.SE_obj_M01),
		new ObstacleParam("SignBoard09", eWeightType.TUMBLE, ObjectShadow.eShadowSize.MIDDLE, 87, 192, 0.510f, 0.300f,0.80f, 0.50f, 12 , 380, 27,  SoundManager.eSELabel.SE_obj_L01),
		new ObstacleParam("SignBoard10", eWeightType.HEAVY , ObjectShadow.eShadowSize.HUGE  , 183,195, 0.600f, 0.600f,0.50f, 0.40f, 10 , 400,  0,  SoundManager.eSELabel.SE_obj_L01),
		new ObstacleParam("SignBoard11", eWeightType.HEAVY , ObjectShadow.eShadowSize.HUGE  , 210,198, 0.600f, 0.660f,0.50f, 0.40f, 10 , 430,  0,  SoundManager.eSELabel.SE_obj_L01),
		new ObstacleParam("SignBoard12", eWeightType.HEAVY , ObjectShadow.eShadowSize.HUGE  , 216,195, 0.600f, 0.720f,0.50f, 0.40f, 10 , 440,  0,  SoundManager.eSELabel.SE_obj_L01),
		new ObstacleParam("SignBoard13", eWeightType.HEAVY , ObjectShadow.eShadowSize.HUGE  , 261,216, 0.600f, 0.780f,0.50f, 0.40f, 10 , 500,  0,  SoundManager.eSELabel.SE_obj_L01),
		new ObstacleParam("SignBoard14", eWeightType.HEAVY , ObjectShadow.eShadowSize.HUGE  , 228,267, 0.600f, 0.840f,0.50f, 0.40f, 10 , 550,  0,  SoundManager.eSELabel.SE_obj_M01),
		new ObstacleParam("SignBoard15", eWeightType.TUMBLE, ObjectShadow.eShadowSize.MIDDLE, 102,150, 0.510f, 0.120f,0.80f, 0.40f, 12 , 270, 30,  SoundManager.eSELabel.SE_obj_M01),
		new ObstacleParam("SignBoard16", eWeightType.TUMBLE, ObjectShadow.eShadowSize.MIDDLE, 126,156, 0.510f, 0.120f,0.80f, 0.40f, 12 , 310, 33,  SoundManager.eSELabel.SE_obj_M01),
		new ObstacleParam("SignBoard17", eWeightType.TUMBLE, ObjectShadow.eShadowSize.MIDDLE, 156,162, 0.510f, 0.150f,0.80f, 0.40f, 12 , 350, 36,  SoundManager.eSELabel.SE_obj_S01),
		new ObstacleParam("SignBoard18", eWeightType.TUMBLE, ObjectShadow.eShadowSize.SMALL , 96, 108, 0.510f, 0.075f,0.95f, 0.70f, 16 , 220, 39,  SoundManager.eSELabel.SE_obj_S01),
		new ObstacleParam("SignBoard19", eWeightType.TUMBLE, ObjectShadow.eShadowSize.SMALL , 102,129, 0.510f, 0.075f,0.95f, 0.70f, 16 , 225, 42,  SoundManager.eSELabel.SE_obj_S01),
		new ObstacleParam("SignBoard20", eWeightType.TUMBLE, ObjectShadow.eShadowSize.SMALL , 102,123, 0.510f, 0.075f,0.95f, 0.70f, 16 , 230, 45,  SoundManager.eSELabel.SE_obj_S01),
		new ObstacleParam("SignBoard21", eWeightType.TUMBLE, ObjectShadow.eShadowSize.SMALL , 108,144, 0.510f, 0.075f,0.95f, 0.70f, 20 , 260, 48,  SoundManager.eSELabel.SE_obj_S01),
		new ObstacleParam("SignBoard22", eWeightType.HEAVY , ObjectShadow.eShadowSize.SMALL , 36, 192, 0.510f, 0.069f,0.95f, 0.75f, 0  , 150, 51,  SoundManager.eSELabel.SE_obj_S01),
		new ObstacleParam("SignBoard23", eWeightType.HEAVY , ObjectShadow.eShadowSize.SMALL , 36, 135, 0.510f, 0.060f,0.95f, 0.80f, 0  , 100, 52,  SoundManager.eSELabel.SE_obj_S01),
		new ObstacleParam("SignBoard24", eWeightType.CUSTOM, ObjectShadow.eShadowSize.LARGE , 96, 90 , 0.480f, 0.105f,0.925f,0.50f, 0  , 300,  0,  SoundManager.eSELabel.SE_obj_M01) };

		/// <summary>
		/// Not used by the lookup, which goes by position only, so a row's name can disagree with
		/// its enum value without any error.
		/// </summary>
		public string Name
		{
			get;
			set;
		}
		public eWeightType WeightType
		{
			get;
			set;
		}
		public ObjectShadow.eShadowSize Shadow
		{
			get;
			set;
		}
		public float Thick
		{
			get ;
			set ;
		}
		public float Height
		{
			get ;
			set ;
		}
		public float GravityCof
		{
			get ;
			set ;
		}
		public float AirRes
		{
			get ;
			set ;
		}
		public float Fric
		{
			get ;
			set ;
		}
		public float Bound
		{
			get ;
			set ;
		}
		/// <summary>
		/// In the table this is 0 for the first eight rows and for rows 22 to 24, and between 10
		/// and 20 elsewhere.
		/// </summary>
		public int MaxHP
		{
			get ;
			set ;
		}
		public int RevThrow
		{
			get ;
			set ;
		}
		/// <summary>
		/// Rows typed TUMBLE step this by 3, from 3 up to 48. Most HEAVY rows and the first and
		/// last rows use 0, while rows 22 and 23 use 51 and 52.
		/// </summary>
		public int BaseAnimID
		{
			get ;
			set ;
		}
		public SoundManager.eSELabel SElabel
		{
			get ;
			set ;
		}

		/// <summary>
		/// Returns the shared array element itself, not a copy. A value outside 0 to 24, such as an
		/// enum value with no row, makes the array access throw IndexOutOfRangeException.
		/// </summary>
		static public ObstacleParam GetObstacleParam( eObstacleType inObstacleType )
		{
			return cObstacleParamTable[(int)inObstacleType];
		}
	}
}
