/*
 * Shows one full-screen event picture at a time as a Unity component. It loads a sprite prefab
 * named by a static table and animates it in, holds it, and animates it out in 15-frame phases. A
 * caller starts a picture by calling Entry with an ID. Entry indexes picDataTbl for the prefab
 * name and motion type, builds the sprite (plus a second copy for BACK), sets start and target
 * positions and enters IN. Update then advances the state machine each frame, easing alpha or
 * position toward targets and destroying the sprites when an exit ends. The caller keeps polling
 * Entry for progress, Touch starts the tap-driven exit and Leave starts the scripted one, all
 * through the single component that Awake publishes as the static instance.
 */
using UnityEngine;






/// <summary>
/// Component that Awake registers as the shared instance. It holds at most one picture (for BACK,
/// one picture with an extra copy) and its per-frame state, so Entry accepts a new picture only
/// after the previous one has returned to IDLE.
/// </summary>
public class EventOnePicture : MonoBehaviour
{
	
	

	/// <summary>
	/// Horizontal slide endpoints in field units, with 480 used throughout as the centred x.
	/// Left-entry pictures start at -480 and stop at 480, a shift of 960, and Leave sends them back
	/// to -480.
	/// </summary>
	private const int SLIDE_LEFT_IN_START_X		=	-480;
	private const int SLIDE_LEFT_IN_END_X		=	 480;

	/// <summary>
	/// Right-entry pictures start at 1440 and stop at the same centre 480, travelling 960 the other
	/// way; Leave sends them back to 1440.
	/// </summary>
	private const int SLIDE_RIGHT_IN_START_X	=	1440;
	private const int SLIDE_RIGHT_IN_END_X		=	 480;

	private const int SLIDE_LEFT_OUT_END_X		=	-480;
	private const int SLIDE_RIGHT_OUT_END_X		=	1440;

	private const int SLIDE_TIME				=	 15;

	private const int FADE_TIME					=	 15;

	/// <summary>
	/// Motion style of a picture, read from picDataTbl in Entry. It picks the start position, draw
	/// layer, fade or slide behaviour and whether a tap can dismiss the picture. It also picks
	/// where IN ends: FRONT, BACK, the SLIDE_UNDER types and SPECIAL go to KEY_WAIT, the rest go to
	/// PRE_SHOW.
	/// </summary>
	public enum ETYPE
	{
		FRONT			=	0,

		/// <summary>
		/// BACK builds two sprites from one prefab: the front copy fades, while the second sits on
		/// the back layer untouched until the picture ends.
		/// </summary>
		BACK,
		/// <summary>
		/// SINGLE_BACK fades one sprite in on the back layer and cannot be tapped away; only Leave
		/// removes it.
		/// </summary>
		SINGLE_BACK,

		/// <summary>
		/// SLIDE_LEFT and SLIDE_RIGHT move horizontally with no fade and, like SINGLE_BACK, are
		/// ignored by Touch.
		/// </summary>
		SLIDE_LEFT,
		SLIDE_RIGHT,
		/// <summary>
		/// SLIDE_UNDER rises from below to the vertical centre at x 480; the LEFT and RIGHT
		/// variants do the same at x 320 and 640.
		/// </summary>
		SLIDE_UNDER,
		SLIDE_UNDER_LEFT,
		SLIDE_UNDER_RIGHT,
		/// <summary>
		/// SPECIAL fades in, then after a tap plays animation 1 and rises from below as a second
		/// stage before being held.
		/// </summary>
		SPECIAL,

		/// <summary>
		/// MAX has no case in Entry's type switch, so no start position or count would be set for
		/// it.
		/// </summary>
		MAX,
	}

	/// <summary>
	/// Picture IDs, used only as indices into picDataTbl: pic_001 is index 0, pic_002 is index 1
	/// and so on. The mapping is purely positional, so each ID takes whatever table row sits at its
	/// position. An ID whose value is at or past the table length makes Entry throw
	/// IndexOutOfRangeException.
	/// </summary>
	public enum EPICID
	{
		pic_001,
		pic_002,
		pic_003,
		pic_004,
		pic_005,
		pic_006,
		pic_007,
		pic_008,
		pic_009,
		pic_010,
		pic_011,
		pic_012,
		pic_013,
		pic_014,
		pic_015,
		pic_016,
		pic_017,
		pic_018,
		pic_019,
		pic_020,
		pic_021,
		pic_022,
		pic_023,
		pic_024,
		pic_025,
		pic_026,
		pic_027,
		pic_028,
		pic_029,
		pic_030,
		pic_031,
		pic_032,
		pic_033,
		pic_034,
		pic_035,
		pic_036,
		pic_037,
		pic_038,
		pic_039,
		pic_040,
		pic_041,
		pic_042,
		pic_043,
		pic_044,
		pic_045,
		pic_046,
		pic_047,
		pic_048,
		pic_049,
		pic_050,
		pic_051,
		pic_052,
		pic_053,
		pic_054,
		pic_055,
		pic_056,
		pic_057,
		pic_058,
		pic_059,
		pic_060,
		pic_061,
		pic_062,
		pic_063,
		pic_064,
		pic_065,
		pic_066,
		pic_067,
		pic_068,
		pic_069,
		pic_070,
		pic_071,
		pic_072,
		pic_073,
		pic_074,
		pic_075,
		pic_076,
		pic_077,
		pic_078,
		pic_079,
		pic_080,
		pic_081,
		pic_082,
		pic_083,
		pic_084,
		pic_085,
		pic_086,
		pic_087,
		pic_088,
		pic_089,
		pic_090,
		pic_091,
		pic_092,
		pic_093,
		pic_094,
		pic_095,
		pic_096,
		pic_097,
		pic_098,
		pic_099,
		pic_100,
		pic_101,
		pic_102,
		pic_103,
		pic_104,
		pic_105,
		pic_106,
		pic_107,
		pic_108,
		pic_109,
		pic_110,
		pic_111,
		pic_112,
		pic_113,
		pic_114,
		pic_115,
		pic_116,
		pic_117,
		pic_118,
		pic_119,
		pic_120,
		pic_121,
		pic_122,
		pic_123,
		pic_124,
		pic_125,
		pic_126,
		pic_127,
		pic_128,
		pic_129,
		pic_130,
		pic_131,
		pic_132,
		pic_133,
		pic_134,
		pic_135,
		pic_136,
		pic_137,
		pic_138,
		pic_139,
		pic_140,
		pic_141,
		pic_142,
		pic_143,
		pic_144,
		pic_145,
		pic_146,
		pic_147,
		pic_148,
		pic_149,
		pic_150,
		pic_151,
		pic_152,
		pic_153,
		pic_154,
		pic_155,
		pic_156,
		pic_157,
		pic_158,
		pic_159,
		pic_160,
		pic_161,
		pic_162,
		pic_163,
		pic_164,
		pic_165,
		pic_166,
		pic_167,
		pic_168,
		pic_169,
		pic_170,
		pic_171,
		pic_172,
		pic_173,
		pic_174,
		pic_175,
		pic_176,
		pic_177,
		pic_178,
		pic_179,
		pic_180,
		pic_181,
		pic_182,
		pic_183,
		pic_184,
		pic_185,
		pic_186,
		pic_187,
		pic_188,
		pic_189,
		pic_190,
		pic_191,
		pic_192,
		pic_193,
		pic_194,
		pic_195,
		pic_196,
		pic_197,
		pic_198,
		pic_199,
		pic_200,
		pic_201,
		pic_202,
		pic_203,
		pic_204,
		pic_205,
		pic_206,
		pic_207,
		pic_208,
		pic_209,
		pic_210,
		pic_211,
		pic_212,
		pic_213,
		pic_214,
		pic_215,
		pic_216,
		pic_217,
		pic_218,
		pic_219,
		pic_220,
		pic_221,
		pic_222,
		pic_223,
		pic_224,
		pic_225,
		pic_226,
		pic_227,
		pic_228,
		pic_229,
		pic_230,
		pic_231,
		pic_232,
		pic_233,
		pic_234,
		pic_235,
		pic_236,
		pic_237,
		pic_238,
		pic_239,
		pic_240,
		pic_241,
		pic_242,
		pic_243,
		pic_244,
		pic_245,
		pic_246,
		pic_247,
		pic_248,
		pic_249,
		pic_250,
		pic_251,
		pic_252,
		pic_253,
		pic_254,
		pic_255,
		pic_256,
		pic_257,
		pic_258,
		pic_259,
		pic_260,
		pic_261,
		pic_262,
		pic_263,
		pic_264,
		pic_265,
		pic_266,
		pic_267,
		pic_268,
		pic_269,
		pic_270,
		pic_271,
		pic_272,
		pic_273,
		pic_274,
		pic_275,
		pic_276,
		pic_277,
		pic_278,
		pic_279,
		pic_280,
		pic_281,
		pic_282,
		pic_283,
		pic_284,
		pic_285,
		pic_286,
		pic_287,
		pic_288,
		pic_289,
		pic_290,
		pic_291,
		pic_292,
		pic_293,
		pic_294,
		pic_295,
		pic_296,
		pic_297,
		pic_298,
		pic_299,
		pic_300,
		pic_301,
		pic_302,
		pic_303,
		pic_304,
		pic_305,
		pic_306,
		pic_307,
		pic_308,
		pic_309,
		pic_310,
		pic_311,
		pic_312,
		pic_313,
		pic_314,
		pic_315,
		pic_316,
		pic_317,
		pic_318,
		pic_319,
		pic_320,
		pic_321,
		pic_322,
		pic_323,
		pic_324,
		pic_325,
		pic_326,
		pic_327,
		pic_328,
		pic_329,
		pic_330,
		pic_331,
		pic_332,
		pic_333,
		pic_334,
		pic_335,
		pic_336,
		pic_337,
		pic_338,
		pic_339,
		pic_340,
		pic_341,
		pic_342,
		pic_343,
		pic_344,
		pic_345,
		pic_346,
		pic_347,
		pic_348,
		pic_349,
		pic_350,
		pic_351,
		pic_352,
		pic_353,
		pic_354,
		pic_355,
		pic_356,
		pic_357,
		pic_358,
		pic_359,
		pic_360,
		pic_361,
		pic_362,
		pic_363,
		pic_364,
		pic_365,
		pic_366,
		pic_367,
		pic_368,
		pic_369,
		pic_370,
		pic_371,
		pic_372,
		pic_373,
		pic_374,
		pic_375,
		pic_376,
		pic_377,
		pic_378,
		pic_379,
		pic_380,
		pic_381,
		pic_382,
		pic_383,
		pic_384,
		pic_385,
		pic_386,
		pic_387,
		pic_388,
		pic_389,
		pic_390,
		pic_391,
		pic_392,
		pic_393,
		pic_394,
		pic_395,
		pic_396,
		pic_397,
		pic_398,
		pic_399,
		pic_400,
		pic_401,
		pic_402,
		pic_403,

	}

	/// <summary>
	/// One table row: the prefab name under Prefabs/Event_Pic/, the motion style, and whether a
	/// separate non-Japanese version exists.
	/// </summary>
	public class PicData
	{
		public string mFileName;
		public ETYPE mType;
		/// <summary>
		/// When true and Global.LanguageType is not JAPANESE, Entry loads the name with _e appended
		/// instead.
		/// </summary>
		public bool mHasEVersion;

		/// <summary>
		/// The last parameter defaults to false, so rows that give only a name and a type load one
		/// prefab for every language.
		/// </summary>
		public PicData( string inFileName, ETYPE inType, bool inHasEVersion = false)
		{
			mFileName		= inFileName;
			mType			= inType;
			mHasEVersion	= inHasEVersion;
		}
	}

	 /// <summary>
	 /// Lookup table indexed by (int)EPICID, so row order is the ID contract: inserting or removing
	 /// a row shifts the picture of every later ID. The same prefab name appears in several rows
	 /// with different types, such as gra_001_m as SLIDE_UNDER, SLIDE_UNDER_LEFT and
	 /// SLIDE_UNDER_RIGHT, or gra_004_b as BACK, FRONT and SINGLE_BACK. A caller therefore chooses
	 /// the motion for an image by choosing which ID to pass. The array reference is readonly, but
	 /// the PicData fields are public and writable.
	 /// </summary>
	 public static readonly PicData[]  picDataTbl = new PicData[]
	 {
			new PicData( "gra_001_m", ETYPE.SLIDE_UNDER, false ),
			new PicData( "gra_001_r", ETYPE.SLIDE_RIGHT, false ),
			new PicData( "gra_002_m", ETYPE.SLIDE_UNDER, false ),
			new PicData( "gra_002_r", ETYPE.SLIDE_RIGHT, false ),
			new PicData( "gra_003_m", ETYPE.SLIDE_UNDER, false ),
			new PicData( "gra_004_b", ETYPE.BACK, false ),
			new PicData( "gra_005_r", ETYPE.SLIDE_RIGHT, false ),
			new PicData( "gra_006_l", ETYPE.SLIDE_LEFT, false ),
			new PicData( "gra_006_m", ETYPE.SLIDE_UNDER, false ),
			new PicData( "gra_006_r", ETYPE.SLIDE_RIGHT, false ),
			new PicData( "gra_007_m", ETYPE.SLIDE_UNDER, false ),
			new PicData( "gra_008_m", ETYPE.SLIDE_UNDER, false ),
			new PicData( "gra_009_l", ETYPE.SLIDE_LEFT, false ),
			new PicData( "gra_009_m", ETYPE.SLIDE_UNDER, false ),
			new PicData( "gra_009_r", ETYPE.SLIDE_RIGHT, false ),
			new PicData( "gra_010_m", ETYPE.SLIDE_UNDER,false ),
			new PicData( "gra_011_l", ETYPE.SLIDE_LEFT,false  ),
			new PicData( "gra_011_m", ETYPE.SLIDE_UNDER,false  ),
			new PicData( "gra_012_m", ETYPE.SLIDE_UNDER,false  ),
			new PicData( "gra_013_b", ETYPE.BACK,false  ),
			new PicData( "gra_014_r", ETYPE.SLIDE_RIGHT,false ),
			new PicData( "gra_015_b", ETYPE.BACK,false  ),
			new PicData( "gra_016_m", ETYPE.SLIDE_UNDER,false  ),
			new PicData( "gra_017_m", ETYPE.SLIDE_UNDER,false  ),
			new PicData( "gra_018_b", ETYPE.FRONT,false  ),
			new PicData( "gra_019_l", ETYPE.SLIDE_LEFT,false  ),
			new PicData( "gra_019_m", ETYPE.SLIDE_UNDER,false  ),
			new PicData( "gra_020_m", ETYPE.SLIDE_UNDER,false  ),
			new PicData( "gra_020_r", ETYPE.SLIDE_RIGHT,false  ),
			new PicData( "gra_021_b", ETYPE.FRONT,false  ),
			new PicData( "gra_022_b", ETYPE.BACK,false  ),
			new PicData( "gra_023_b", ETYPE.BACK,false  ),
			new PicData( "gra_024_m", ETYPE.SLIDE_UNDER,false  ),
			new PicData( "gra_025_m", ETYPE.SLIDE_UNDER ,false ),
			new PicData( "gra_026_m", ETYPE.SLIDE_UNDER ,false ),
			new PicData( "gra_027_m", ETYPE.SLIDE_UNDER ,false ),
			new PicData( "gra_028_b", ETYPE.BACK ,false ),
			new PicData( "gra_029_r", ETYPE.SLIDE_RIGHT ,false ),
			new PicData( "gra_030_b", ETYPE.FRONT ,false ),
			new PicData( "gra_031_b", ETYPE.BACK ,true ),
			new PicData( "gra_032_b", ETYPE.BACK ,false ),
			new PicData( "gra_033_b", ETYPE.FRONT,false  ),
			new PicData( "gra_034_m", ETYPE.SLIDE_UNDER,false  ),
			new PicData( "gra_035_b", ETYPE.BACK ,false ),
			new PicData( "gra_036_m", ETYPE.SLIDE_UNDER,false  ),
			new PicData( "gra_036_r", ETYPE.SLIDE_RIGHT ,false ),
			new PicData( "gra_037_b", ETYPE.FRONT ,false ),
			new PicData( "gra_038_b", ETYPE.BACK ,false ),
			new PicData( "gra_039_m", ETYPE.SLIDE_UNDER ,false ),
			new PicData( "gra_040_b", ETYPE.FRONT ,false ),
			new PicData( "gra_041_b", ETYPE.BACK ,false ),
			new PicData( "gra_042_m", ETYPE.SLIDE_UNDER, false ),
			new PicData( "gra_043_b", ETYPE.BACK, false ),
			new PicData( "gra_043_m", ETYPE.SLIDE_UNDER, false ),
			new PicData( "gra_044_l", ETYPE.SLIDE_LEFT, false ),
			new PicData( "gra_044_m", ETYPE.SLIDE_UNDER, false ),
			new PicData( "gra_044_r", ETYPE.SLIDE_RIGHT, false ),
			new PicData( "gra_045_l", ETYPE.SLIDE_LEFT, false ),
			new PicData( "gra_045_r", ETYPE.SLIDE_RIGHT, false ),
			new PicData( "gra_046_b", ETYPE.BACK, false ),
			new PicData( "gra_047_m", ETYPE.SLIDE_UNDER, false ),
			new PicData( "gra_048_m", ETYPE.SLIDE_UNDER, false ),
			new PicData( "gra_049_m", ETYPE.SLIDE_UNDER, false ),
			new PicData( "gra_050_m", ETYPE.SLIDE_UNDER, false ),
			new PicData( "gra_051_b", ETYPE.BACK, false ),
			new PicData( "gra_052_m", ETYPE.SLIDE_UNDER, false ),
			new PicData( "gra_052_r", ETYPE.SLIDE_RIGHT, false ),
			new PicData( "gra_053_b", ETYPE.BACK, false ),
			new PicData( "gra_053_s", ETYPE.SPECIAL, false ),
			new PicData( "gra_054_b", ETYPE.BACK, false ),
			new PicData( "gra_055_b", ETYPE.BACK, false ),
			new PicData( "gra_056_b", ETYPE.BACK, false ),
			new PicData( "gra_057_b", ETYPE.BACK, false ),
			new PicData( "gra_057_m", ETYPE.SLIDE_UNDER, false ),
			new PicData( "gra_058_m", ETYPE.SLIDE_UNDER, false ),
			new PicData( "gra_060_b", ETYPE.FRONT, false ),
			new PicData( "gra_061_l", ETYPE.SLIDE_LEFT, false ),
			new PicData( "gra_061_m", ETYPE.SLIDE_UNDER, false ),
			new PicData( "gra_061_r", ETYPE.SLIDE_RIGHT, false ),
			new PicData( "gra_063_l", ETYPE.SLIDE_LEFT, false ),
			new PicData( "gra_063_m", ETYPE.SLIDE_UNDER, false ),
			new PicData( "gra_064_m", ETYPE.SLIDE_UNDER, false ),
			new PicData( "gra_065_m", ETYPE.SLIDE_UNDER, false ),
			new PicData( "gra_066_b", ETYPE.BACK, false ),
			new PicData( "gra_067_l", ETYPE.SLIDE_LEFT, false ),
			new PicData( "gra_067_m", ETYPE.SLIDE_UNDER, false ),
			new PicData( "gra_068_b", ETYPE.BACK, false ),
			new PicData( "gra_069_l", ETYPE.SLIDE_LEFT, false ),
			new PicData( "gra_069_m", ETYPE.SLIDE_UNDER, false ),
			new PicData( "gra_069_r", ETYPE.SLIDE_RIGHT, false ),
			new PicData( "gra_070_m", ETYPE.SLIDE_UNDER, false ),
			new PicData( "gra_070_r", ETYPE.SLIDE_RIGHT, false ),
			new PicData( "gra_071_b", ETYPE.BACK, false ),
			new PicData( "gra_072_b", ETYPE.BACK, false ),
			new PicData( "gra_073_s", ETYPE.SPECIAL, false ),
			new PicData( "gra_074_b", ETYPE.BACK, false ),
			new PicData( "gra_075_m", ETYPE.SLIDE_UNDER, false ),
			new PicData( "gra_075_r", ETYPE.SLIDE_RIGHT, false ),
			new PicData( "gra_076_m", ETYPE.SLIDE_UNDER, false ),
			new PicData( "gra_077_m", ETYPE.SLIDE_UNDER, false ),
			new PicData( "gra_078_m", ETYPE.SLIDE_UNDER, false ),
			new PicData( "gra_079_m", ETYPE.SLIDE_UNDER, false ),
			new PicData( "gra_080_b", ETYPE.BACK, false ),
			new PicData( "gra_081_m", ETYPE.SLIDE_UNDER, false ),
			new PicData( "gra_082_m", ETYPE.SLIDE_UNDER, false ),
			new PicData( "gra_083_m", ETYPE.SLIDE_UNDER, false ),
			new PicData( "gra_083_r", ETYPE.SLIDE_RIGHT, false ),
			new PicData( "gra_084_m", ETYPE.SLIDE_UNDER, false ),
			new PicData( "gra_085_m", ETYPE.SLIDE_UNDER, false ),
			new PicData( "gra_085_r", ETYPE.SLIDE_RIGHT, false ),
			new PicData( "gra_086_m", ETYPE.SLIDE_UNDER, false ),
			new PicData( "gra_087_m", ETYPE.SLIDE_UNDER, false ),
			new PicData( "gra_087_r", ETYPE.SLIDE_RIGHT, false ),
			new PicData( "gra_088_b", ETYPE.BACK, false ),
			new PicData( "gra_089_b", ETYPE.BACK, false ),
			new PicData( "gra_090_b", ETYPE.FRONT ,true ),
			new PicData( "gra_091_b", ETYPE.FRONT ,true ),
			new PicData( "gra_092_b", ETYPE.FRONT ,true),
			new PicData( "gra_093_b", ETYPE.FRONT ),
			new PicData( "gra_094_b", ETYPE.FRONT ,true ),
			new PicData( "gra_095_m", ETYPE.SLIDE_UNDER ),
			new PicData( "gra_096_m", ETYPE.SLIDE_UNDER ),
			new PicData( "gra_097_m", ETYPE.SLIDE_UNDER ),
			new PicData( "gra_098_m", ETYPE.SLIDE_UNDER ),
			new PicData( "gra_099_m", ETYPE.SLIDE_UNDER ),
			new PicData( "gra_100_l", ETYPE.SLIDE_LEFT, false ),
			new PicData( "gra_100_m", ETYPE.SLIDE_UNDER, false ),
			new PicData( "gra_100_r", ETYPE.SLIDE_RIGHT, false ),
			new PicData( "gra_101_l", ETYPE.SLIDE_LEFT  ),
			new PicData( "gra_101_m", ETYPE.SLIDE_UNDER  ),
			new PicData( "gra_102_l", ETYPE.SLIDE_LEFT ),
			new PicData( "gra_102_m", ETYPE.SLIDE_UNDER  ),
			new PicData( "gra_103_l", ETYPE.SLIDE_LEFT  ),
			new PicData( "gra_103_m", ETYPE.SLIDE_UNDER   ),
			new PicData( "gra_103_s", ETYPE.SPECIAL  ),
			new PicData( "gra_104_s", ETYPE.SPECIAL  ),
			new PicData( "gra_105_s", ETYPE.SPECIAL ),
			new PicData( "gra_106_s", ETYPE.SPECIAL ),
			new PicData( "gra_107_s", ETYPE.SPECIAL,true ),
			new PicData( "gra_108_s", ETYPE.SPECIAL,true ),
			new PicData( "gra_109_s", ETYPE.SPECIAL,true ),

			new PicData( "gra_111_m", ETYPE.SLIDE_UNDER ),

			new PicData( "gra_112_m", ETYPE.SLIDE_UNDER ),

			new PicData( "gra_117_m", ETYPE.SLIDE_UNDER ),
			new PicData( "gra_118_m", ETYPE.SLIDE_UNDER ),
			new PicData( "gra_119_b", ETYPE.BACK, true ),

			new PicData( "gra_120_b", ETYPE.BACK),
			new PicData( "gra_121_b", ETYPE.FRONT ),
			new PicData( "gra_122_s", ETYPE.SPECIAL),
			new PicData( "gra_123_b", ETYPE.BACK),
			new PicData( "gra_124_l", ETYPE.SLIDE_LEFT),
			new PicData( "gra_125_b", ETYPE.FRONT), 
			new PicData( "gra_126_b", ETYPE.FRONT ),
			new PicData( "gra_127_b", ETYPE.BACK),
			new PicData( "gra_128_b", ETYPE.BACK),
			new PicData( "gra_129_b", ETYPE.BACK),
			new PicData( "gra_130_m", ETYPE.SLIDE_UNDER),

			new PicData( "gra_131_b", ETYPE.FRONT ),
			new PicData( "gra_132_b", ETYPE.FRONT ),
			new PicData( "gra_133_b", ETYPE.FRONT ),
			new PicData( "gra_134_b", ETYPE.FRONT ),
			new PicData( "gra_135_b", ETYPE.FRONT ),

			new PicData( "gra_005_l", ETYPE.SLIDE_LEFT ),
			new PicData( "gra_001_l", ETYPE.SLIDE_LEFT ),
			new PicData( "gra_002_ｌ", ETYPE.SLIDE_LEFT ),
			new PicData( "gra_011_r", ETYPE.SLIDE_RIGHT ),
			new PicData( "gra_014_l", ETYPE.SLIDE_LEFT ),
			new PicData( "gra_019_r", ETYPE.SLIDE_RIGHT ),
			new PicData( "gra_020_l", ETYPE.SLIDE_LEFT ),
			new PicData( "gra_029_l", ETYPE.SLIDE_LEFT ),
			new PicData( "gra_036_l", ETYPE.SLIDE_LEFT ),
			new PicData( "gra_052_ｌ", ETYPE.SLIDE_LEFT ),
			new PicData( "gra_063_ｒ", ETYPE.SLIDE_RIGHT ),
			new PicData( "gra_067_r", ETYPE.SLIDE_RIGHT ),
			new PicData( "gra_070_l", ETYPE.SLIDE_LEFT ),
			new PicData( "gra_075_l", ETYPE.SLIDE_LEFT ),
			new PicData( "gra_083_l", ETYPE.SLIDE_LEFT ),
			new PicData( "gra_085_l", ETYPE.SLIDE_LEFT ),
			new PicData( "gra_087_l", ETYPE.SLIDE_LEFT ),
			new PicData( "gra_101_r", ETYPE.SLIDE_RIGHT ),
			new PicData( "gra_102_r", ETYPE.SLIDE_RIGHT ),
			new PicData( "gra_103_r", ETYPE.SLIDE_RIGHT ),
			new PicData( "gra_112_l", ETYPE.SLIDE_LEFT ),
			new PicData( "gra_112_r", ETYPE.SLIDE_RIGHT ),
			new PicData( "gra_124_r", ETYPE.SLIDE_RIGHT ),

			new PicData( "gra_001_m", ETYPE.SLIDE_UNDER_LEFT ),
			new PicData( "gra_002_m", ETYPE.SLIDE_UNDER_LEFT ),
			new PicData( "gra_003_m", ETYPE.SLIDE_UNDER_LEFT ),
			new PicData( "gra_006_m", ETYPE.SLIDE_UNDER_LEFT ),
			new PicData( "gra_007_m", ETYPE.SLIDE_UNDER_LEFT ),
			new PicData( "gra_008_m", ETYPE.SLIDE_UNDER_LEFT ),
			new PicData( "gra_009_m", ETYPE.SLIDE_UNDER_LEFT ),
			new PicData( "gra_010_m", ETYPE.SLIDE_UNDER_LEFT ),
			new PicData( "gra_011_m", ETYPE.SLIDE_UNDER_LEFT ),
			new PicData( "gra_012_m", ETYPE.SLIDE_UNDER_LEFT ),
			new PicData( "gra_016_m", ETYPE.SLIDE_UNDER_LEFT ),
			new PicData( "gra_017_m", ETYPE.SLIDE_UNDER_LEFT ),
			new PicData( "gra_019_m", ETYPE.SLIDE_UNDER_LEFT ),
			new PicData( "gra_020_m", ETYPE.SLIDE_UNDER_LEFT ),
			new PicData( "gra_024_m", ETYPE.SLIDE_UNDER_LEFT ),
			new PicData( "gra_025_m", ETYPE.SLIDE_UNDER_LEFT ),
			new PicData( "gra_026_m", ETYPE.SLIDE_UNDER_LEFT ),
			new PicData( "gra_027_m", ETYPE.SLIDE_UNDER_LEFT ),
			new PicData( "gra_034_m", ETYPE.SLIDE_UNDER_LEFT ),
			new PicData( "gra_036_m", ETYPE.SLIDE_UNDER_LEFT ),
			new PicData( "gra_039_m", ETYPE.SLIDE_UNDER_LEFT ),
			new PicData( "gra_042_m", ETYPE.SLIDE_UNDER_LEFT ),
			new PicData( "gra_043_m", ETYPE.SLIDE_UNDER_LEFT ),
			new PicData( "gra_044_m", ETYPE.SLIDE_UNDER_LEFT ),
			new PicData( "gra_047_m", ETYPE.SLIDE_UNDER_LEFT ),
			new PicData( "gra_048_m", ETYPE.SLIDE_UNDER_LEFT ),
			new PicData( "gra_049_m", ETYPE.SLIDE_UNDER_LEFT ),
			new PicData( "gra_050_m", ETYPE.SLIDE_UNDER_LEFT ),
			new PicData( "gra_052_m", ETYPE.SLIDE_UNDER_LEFT ),
			new PicData( "gra_057_m", ETYPE.SLIDE_UNDER_LEFT ),
			new PicData( "gra_058_m", ETYPE.SLIDE_UNDER_LEFT ),
			new PicData( "gra_061_m", ETYPE.SLIDE_UNDER_LEFT ),
			new PicData( "gra_063_m", ETYPE.SLIDE_UNDER_LEFT ),
			new PicData( "gra_064_m", ETYPE.SLIDE_UNDER_LEFT ),
			new PicData( "gra_065_m", ETYPE.SLIDE_UNDER_LEFT ),
			new PicData( "gra_067_m", ETYPE.SLIDE_UNDER_LEFT ),
			new PicData( "gra_069_m", ETYPE.SLIDE_UNDER_LEFT ),
			new PicData( "gra_070_m", ETYPE.SLIDE_UNDER_LEFT ),
			new PicData( "gra_075_m", ETYPE.SLIDE_UNDER_LEFT ),
			new PicData( "gra_076_m", ETYPE.SLIDE_UNDER_LEFT ),
			new PicData( "gra_077_m", ETYPE.SLIDE_UNDER_LEFT ),
			new PicData( "gra_078_m", ETYPE.SLIDE_UNDER_LEFT ),
			new PicData( "gra_079_m", ETYPE.SLIDE_UNDER_LEFT ),
			new PicData( "gra_081_m", ETYPE.SLIDE_UNDER_LEFT ),
			new PicData( "gra_082_m", ETYPE.SLIDE_UNDER_LEFT ),
			new PicData( "gra_083_m", ETYPE.SLIDE_UNDER_LEFT ),
			new PicData( "gra_084_m", ETYPE.SLIDE_UNDER_LEFT ),
			new PicData( "gra_085_m", ETYPE.SLIDE_UNDER_LEFT ),
			new PicData( "gra_086_m", ETYPE.SLIDE_UNDER_LEFT ),
			new PicData( "gra_087_m", ETYPE.SLIDE_UNDER_LEFT ),
			new PicData( "gra_095_m", ETYPE.SLIDE_UNDER_LEFT ),
			new PicData( "gra_096_m", ETYPE.SLIDE_UNDER_LEFT ),
			new PicData( "gra_097_m", ETYPE.SLIDE_UNDER_LEFT ),
			new PicData( "gra_098_m", ETYPE.SLIDE_UNDER_LEFT ),
			new PicData( "gra_099_m", ETYPE.SLIDE_UNDER_LEFT ),
			new PicData( "gra_100_m", ETYPE.SLIDE_UNDER_LEFT ),
			new PicData( "gra_101_m", ETYPE.SLIDE_UNDER_LEFT ),
			new PicData( "gra_102_m", ETYPE.SLIDE_UNDER_LEFT ),
			new PicData( "gra_103_m", ETYPE.SLIDE_UNDER_LEFT ),
			new PicData( "gra_111_m", ETYPE.SLIDE_UNDER_LEFT ),
			new PicData( "gra_112_m", ETYPE.SLIDE_UNDER_LEFT ),
			new PicData( "gra_117_m", ETYPE.SLIDE_UNDER_LEFT ),
			new PicData( "gra_118_m", ETYPE.SLIDE_UNDER_LEFT ),
			new PicData( "gra_130_m", ETYPE.SLIDE_UNDER_LEFT ),

			new PicData( "gra_001_m", ETYPE.SLIDE_UNDER_RIGHT ),
			new PicData( "gra_002_m", ETYPE.SLIDE_UNDER_RIGHT ),
			new PicData( "gra_003_m", ETYPE.SLIDE_UNDER_RIGHT ),
			new PicData( "gra_006_m", ETYPE.SLIDE_UNDER_RIGHT ),
			new PicData( "gra_007_m", ETYPE.SLIDE_UNDER_RIGHT ),
			new PicData( "gra_008_m", ETYPE.SLIDE_UNDER_RIGHT ),
			new PicData( "gra_009_m", ETYPE.SLIDE_UNDER_RIGHT ),
			new PicData( "gra_010_m", ETYPE.SLIDE_UNDER_RIGHT ),
			new PicData( "gra_011_m", ETYPE.SLIDE_UNDER_RIGHT ),
			new PicData( "gra_012_m", ETYPE.SLIDE_UNDER_RIGHT ),
			new PicData( "gra_016_m", ETYPE.SLIDE_UNDER_RIGHT ),
			new PicData( "gra_017_m", ETYPE.SLIDE_UNDER_RIGHT ),
			new PicData( "gra_019_m", ETYPE.SLIDE_UNDER_RIGHT ),
			new PicData( "gra_020_m", ETYPE.SLIDE_UNDER_RIGHT ),
			new PicData( "gra_024_m", ETYPE.SLIDE_UNDER_RIGHT ),
			new PicData( "gra_025_m", ETYPE.SLIDE_UNDER_RIGHT ),
			new PicData( "gra_026_m", ETYPE.SLIDE_UNDER_RIGHT ),
			new PicData( "gra_027_m", ETYPE.SLIDE_UNDER_RIGHT ),
			new PicData( "gra_034_m", ETYPE.SLIDE_UNDER_RIGHT ),
			new PicData( "gra_036_m", ETYPE.SLIDE_UNDER_RIGHT ),
			new PicData( "gra_039_m", ETYPE.SLIDE_UNDER_RIGHT ),
			new PicData( "gra_042_m", ETYPE.SLIDE_UNDER_RIGHT ),
			new PicData( "gra_043_m", ETYPE.SLIDE_UNDER_RIGHT ),
			new PicData( "gra_044_m", ETYPE.SLIDE_UNDER_RIGHT ),
			new PicData( "gra_047_m", ETYPE.SLIDE_UNDER_RIGHT ),
			new PicData( "gra_048_m", ETYPE.SLIDE_UNDER_RIGHT ),
			new PicData( "gra_049_m", ETYPE.SLIDE_UNDER_RIGHT ),
			new PicData( "gra_050_m", ETYPE.SLIDE_UNDER_RIGHT ),
			new PicData( "gra_052_m", ETYPE.SLIDE_UNDER_RIGHT ),
			new PicData( "gra_057_m", ETYPE.SLIDE_UNDER_RIGHT ),
			new PicData( "gra_058_m", ETYPE.SLIDE_UNDER_RIGHT ),
			new PicData( "gra_061_m", ETYPE.SLIDE_UNDER_RIGHT ),
			new PicData( "gra_063_m", ETYPE.SLIDE_UNDER_RIGHT ),
			new PicData( "gra_064_m", ETYPE.SLIDE_UNDER_RIGHT ),
			new PicData( "gra_065_m", ETYPE.SLIDE_UNDER_RIGHT ),
			new PicData( "gra_067_m", ETYPE.SLIDE_UNDER_RIGHT ),
			new PicData( "gra_069_m", ETYPE.SLIDE_UNDER_RIGHT ),
			new PicData( "gra_070_m", ETYPE.SLIDE_UNDER_RIGHT ),
			new PicData( "gra_075_m", ETYPE.SLIDE_UNDER_RIGHT ),
			new PicData( "gra_076_m", ETYPE.SLIDE_UNDER_RIGHT ),
			new PicData( "gra_077_m", ETYPE.SLIDE_UNDER_RIGHT ),
			new PicData( "gra_078_m", ETYPE.SLIDE_UNDER_RIGHT ),
			new PicData( "gra_079_m", ETYPE.SLIDE_UNDER_RIGHT ),
			new PicData( "gra_081_m", ETYPE.SLIDE_UNDER_RIGHT ),
			new PicData( "gra_082_m", ETYPE.SLIDE_UNDER_RIGHT ),
			new PicData( "gra_083_m", ETYPE.SLIDE_UNDER_RIGHT ),
			new PicData( "gra_084_m", ETYPE.SLIDE_UNDER_RIGHT ),
			new PicData( "gra_085_m", ETYPE.SLIDE_UNDER_RIGHT ),
			new PicData( "gra_086_m", ETYPE.SLIDE_UNDER_RIGHT ),
			new PicData( "gra_087_m", ETYPE.SLIDE_UNDER_RIGHT ),
			new PicData( "gra_095_m", ETYPE.SLIDE_UNDER_RIGHT ),
			new PicData( "gra_096_m", ETYPE.SLIDE_UNDER_RIGHT ),
			new PicData( "gra_097_m", ETYPE.SLIDE_UNDER_RIGHT ),
			new PicData( "gra_098_m", ETYPE.SLIDE_UNDER_RIGHT ),
			new PicData( "gra_099_m", ETYPE.SLIDE_UNDER_RIGHT ),
			new PicData( "gra_100_m", ETYPE.SLIDE_UNDER_RIGHT ),
			new PicData( "gra_101_m", ETYPE.SLIDE_UNDER_RIGHT ),
			new PicData( "gra_102_m", ETYPE.SLIDE_UNDER_RIGHT ),
			new PicData( "gra_103_m", ETYPE.SLIDE_UNDER_RIGHT ),
			new PicData( "gra_111_m", ETYPE.SLIDE_UNDER_RIGHT ),
			new PicData( "gra_112_m", ETYPE.SLIDE_UNDER_RIGHT ),
			new PicData( "gra_117_m", ETYPE.SLIDE_UNDER_RIGHT ),
			new PicData( "gra_118_m", ETYPE.SLIDE_UNDER_RIGHT ),
			new PicData( "gra_130_m", ETYPE.SLIDE_UNDER_RIGHT ),


			new PicData( "gra_005_m", ETYPE.SLIDE_UNDER ),
			new PicData( "gra_032_m", ETYPE.SLIDE_UNDER_RIGHT ),

			new PicData( "gra_004_b", ETYPE.FRONT ),
			new PicData( "gra_013_b", ETYPE.FRONT ),
			new PicData( "gra_015_b", ETYPE.FRONT ),
			new PicData( "gra_022_b", ETYPE.FRONT ),
			new PicData( "gra_023_b", ETYPE.FRONT ),
			new PicData( "gra_028_b", ETYPE.FRONT ),
			new PicData( "gra_031_b", ETYPE.FRONT ,true ),
			new PicData( "gra_032_b", ETYPE.FRONT ),
			new PicData( "gra_035_b", ETYPE.FRONT ),
			new PicData( "gra_038_b", ETYPE.FRONT ),
			new PicData( "gra_041_b", ETYPE.FRONT ),
			new PicData( "gra_043_b", ETYPE.FRONT ),
			new PicData( "gra_046_b", ETYPE.FRONT ),
			new PicData( "gra_051_b", ETYPE.FRONT ),
			new PicData( "gra_053_b", ETYPE.FRONT ),
			new PicData( "gra_054_b", ETYPE.FRONT ),
			new PicData( "gra_055_b", ETYPE.FRONT ),
			new PicData( "gra_056_b", ETYPE.FRONT ),
			new PicData( "gra_057_b", ETYPE.FRONT ),
			new PicData( "gra_066_b", ETYPE.FRONT ),
			new PicData( "gra_068_b", ETYPE.FRONT ),
			new PicData( "gra_071_b", ETYPE.FRONT ),
			new PicData( "gra_072_b", ETYPE.FRONT ),
			new PicData( "gra_074_b", ETYPE.FRONT ),
			new PicData( "gra_080_b", ETYPE.FRONT ),
			new PicData( "gra_088_b", ETYPE.FRONT ),
			new PicData( "gra_089_b", ETYPE.FRONT ),
			new PicData( "gra_119_b", ETYPE.FRONT ),
			new PicData( "gra_120_b", ETYPE.FRONT ),
			new PicData( "gra_123_b", ETYPE.FRONT ),
			new PicData( "gra_127_b", ETYPE.FRONT ),
			new PicData( "gra_128_b", ETYPE.FRONT ),
			new PicData( "gra_129_b", ETYPE.FRONT ),

			new PicData( "gra_004_b", ETYPE.SINGLE_BACK ),
			new PicData( "gra_013_b", ETYPE.SINGLE_BACK ),
			new PicData( "gra_015_b", ETYPE.SINGLE_BACK ),
			new PicData( "gra_018_b", ETYPE.SINGLE_BACK ),
			new PicData( "gra_021_b", ETYPE.SINGLE_BACK ),
			new PicData( "gra_022_b", ETYPE.SINGLE_BACK ),
			new PicData( "gra_023_b", ETYPE.SINGLE_BACK ),
			new PicData( "gra_028_b", ETYPE.SINGLE_BACK ),
			new PicData( "gra_030_b", ETYPE.SINGLE_BACK ),
			new PicData( "gra_031_b", ETYPE.SINGLE_BACK ,true ),
			new PicData( "gra_032_b", ETYPE.SINGLE_BACK, false ),
			new PicData( "gra_033_b", ETYPE.SINGLE_BACK, false ),
			new PicData( "gra_035_b", ETYPE.SINGLE_BACK, false ),
			new PicData( "gra_037_b", ETYPE.SINGLE_BACK, false ),
			new PicData( "gra_038_b", ETYPE.SINGLE_BACK, false ),
			new PicData( "gra_040_b", ETYPE.SINGLE_BACK, false ),
			new PicData( "gra_041_b", ETYPE.SINGLE_BACK, false ),
			new PicData( "gra_043_b", ETYPE.SINGLE_BACK, false ),
			new PicData( "gra_046_b", ETYPE.SINGLE_BACK, false ),
			new PicData( "gra_051_b", ETYPE.SINGLE_BACK, false ),
			new PicData( "gra_053_b", ETYPE.SINGLE_BACK, false ),
			new PicData( "gra_054_b", ETYPE.SINGLE_BACK, false ),
			new PicData( "gra_055_b", ETYPE.SINGLE_BACK, false ),
			new PicData( "gra_056_b", ETYPE.SINGLE_BACK, false ),
			new PicData( "gra_057_b", ETYPE.SINGLE_BACK, false ),
			new PicData( "gra_060_b", ETYPE.SINGLE_BACK, false ),
			new PicData( "gra_066_b", ETYPE.SINGLE_BACK, false ),
			new PicData( "gra_068_b", ETYPE.SINGLE_BACK, false ),
			new PicData( "gra_071_b", ETYPE.SINGLE_BACK, false ),
			new PicData( "gra_072_b", ETYPE.SINGLE_BACK, false ),
			new PicData( "gra_074_b", ETYPE.SINGLE_BACK, false ),
			new PicData( "gra_080_b", ETYPE.SINGLE_BACK, false ),
			new PicData( "gra_088_b", ETYPE.SINGLE_BACK, false ),
			new PicData( "gra_089_b", ETYPE.SINGLE_BACK, false ),
			new PicData( "gra_090_b", ETYPE.SINGLE_BACK, false ),
			new PicData( "gra_091_b", ETYPE.SINGLE_BACK, false ),
			new PicData( "gra_092_b", ETYPE.SINGLE_BACK, false ),
			new PicData( "gra_093_b", ETYPE.SINGLE_BACK, false ),
			new PicData( "gra_094_b", ETYPE.SINGLE_BACK, false ),
			new PicData( "gra_119_b", ETYPE.SINGLE_BACK, false ),
			new PicData( "gra_120_b", ETYPE.SINGLE_BACK, false ),
			new PicData( "gra_121_b", ETYPE.SINGLE_BACK, false ),
			new PicData( "gra_123_b", ETYPE.SINGLE_BACK, false ),
			new PicData( "gra_125_b", ETYPE.SINGLE_BACK, false ),
			new PicData( "gra_126_b", ETYPE.SINGLE_BACK, false ),
			new PicData( "gra_127_b", ETYPE.SINGLE_BACK, false ),
			new PicData( "gra_128_b", ETYPE.SINGLE_BACK, false ),
			new PicData( "gra_129_b", ETYPE.SINGLE_BACK, false ),
			new PicData( "gra_131_b", ETYPE.SINGLE_BACK, false ),
			new PicData( "gra_132_b", ETYPE.SINGLE_BACK, false ),
			new PicData( "gra_133_b", ETYPE.SINGLE_BACK, false ),
			new PicData( "gra_134_b", ETYPE.SINGLE_BACK, false ),
			new PicData( "gra_135_b", ETYPE.SINGLE_BACK, false ),

			new PicData( "gra_032_m", ETYPE.SLIDE_UNDER_LEFT, false ),
			new PicData( "gra_032_m", ETYPE.SLIDE_UNDER , false ),
	 };



	/// <summary>
	/// Phases driven by Update, Entry, Leave and Touch. Slides and SINGLE_BACK run IDLE, IN,
	/// PRE_SHOW, SHOW, OUT, IDLE. Tapped FRONT and SLIDE_UNDER pictures run IDLE, IN, KEY_WAIT,
	/// KEY_WAIT_OUT, KEY_WAIT_FINISH, IDLE. BACK goes from KEY_WAIT_OUT to PRE_SHOW and leaves
	/// through OUT. SPECIAL passes through IN_2 after its tap and leaves by KEY_WAIT_OUT_2.
	/// </summary>
	private enum ESTATE
	{
		IDLE							= 0,
		IN,											// 入場
		OUT,										// 退場
		KEY_WAIT,									// キー待ち
		KEY_WAIT_OUT,								// キーで退場
		KEY_WAIT_FINISH,							// キーで退場完了
		IN_2,										// (特殊)入場2
		KEY_WAIT_2,									// (特殊)キー待ち2
		KEY_WAIT_OUT_2,								// (特殊)キーで退場2
		KEY_WAIT_FINISH_2,							// (特殊)キーで退場完了2

		/// <summary>
		/// PRE_SHOW lasts exactly one Update. It is the state in which Entry returns FINISH without
		/// changing state, giving the poller a signal that the picture is fully shown.
		/// </summary>
		PRE_SHOW,
		/// <summary>
		/// SHOW holds the picture with no animation until Leave, or a call to Entry made in this
		/// state, starts the exit.
		/// </summary>
		SHOW,	

		MAX,
	};

	/// <summary>
	/// Values Entry returns as an int while it is being polled; the 0 it returns right after
	/// starting a picture equals EXEC.
	/// </summary>
	public enum ERESULT
	{
		EXEC			=	0,
		FINISH,
		/// <summary>
		/// Returned by Entry in both KEY_WAIT and KEY_WAIT_2, meaning the picture is waiting for
		/// Touch.
		/// </summary>
		KEY_WAIT,
	}

	/// <summary>
	/// Motion style copied from the table row at Entry; every branch in Update, Leave and Touch
	/// switches on it.
	/// </summary>
	private ETYPE mType;
	private ESTATE mState;
	/// <summary>
	/// Main sprite, instantiated by Entry and destroyed when an exit ends or by Term. It is null
	/// whenever the state is IDLE or KEY_WAIT_FINISH.
	/// </summary>
	private PackedSprite mSprite;
	/// <summary>
	/// Second copy, created only for BACK and placed on the back layer. Update never changes its
	/// color or position; it is only destroyed together with mSprite.
	/// </summary>
	private PackedSprite mSprite2;
	/// <summary>
	/// Frames left in the current animated phase. Each phase sets it to 15, and Update decrements
	/// it once per frame while it is above 0. An animated phase therefore runs 15 easing steps, and
	/// the state changes on the 16th Update.
	/// </summary>
	private int mCnt;

	/// <summary>
	/// Current position in field units, converted to world space by EventUtility.FieldToWorldPos
	/// each time it changes.
	/// </summary>
	private Vector2 mPos;
	/// <summary>
	/// Target of the current slide. Only the axis the motion uses is read: x for SLIDE_LEFT and
	/// SLIDE_RIGHT, and y for the SLIDE_UNDER types and for SPECIAL in IN_2 and KEY_WAIT_OUT_2.
	/// </summary>
	private Vector2 mDst;

	/// <summary>
	/// Draw layer, turned into a depth by EventUtility.WgtToPri whenever a position is applied.
	/// Entry sets it per type, and SPECIAL switches to ONEPICTURE_SLIDE for its second stage.
	/// </summary>
	private EventDef.SORT mWgt;

	/// <summary>
	/// Picture ID from the last accepted Entry; it is read only inside Entry for the table lookup.
	/// </summary>
	private EPICID mID;

	/// <summary>
	/// Current opacity of mSprite for fading types, eased toward 1 on entry and toward 0 on exit.
	/// It keeps its last value between pictures, so Entry resets it to 0 for each fading type
	/// before IN starts.
	/// </summary>
	private float mAlpha 	= 0;

	/// <summary>
	/// Vertical centre in field units. Start sets 320, and Entry recomputes it from the camera
	/// before each picture; the off-screen start for rising slides is 2 * mHeightHalf + 360.
	/// </summary>
	private	float mHeightHalf;


	/// <summary>
	/// Last component that ran Awake; null until one has.
	/// </summary>
	public static EventOnePicture instance
	{
		get
		{
			return mEventOnePicture;
		}
	}

	private static EventOnePicture mEventOnePicture = null;

	/// <summary>
	/// Registers this component as the shared instance; a later Awake on another copy replaces it.
	/// </summary>
	private void Awake()
	{ 
		mEventOnePicture = this;
	}

	// Use this for initialization
	void Start () 
	{
		mSprite				= null;
		mSprite2			= null;

		// Fallback vertical centre until the first Entry recomputes it from the camera.
		mHeightHalf		= 320;
	}

	// 終了
	public void 
	Term()
	{
		// Destroys whichever sprites exist and clears their references; mState, mCnt and the
		// positions are left as they were.
		if( mSprite != null )
		{
			Destroy( mSprite.gameObject ) ;
			mSprite = null;
		}
		if( mSprite2 != null )
		{
			Destroy( mSprite2.gameObject ) ;
			mSprite2 = null;

		}
	}

	// Update is called once per frame
	void Update () 
	{

		// One step per frame for the phase in mState. The animated phases share one pattern: ease
		// toward a target with EventUtility.SMOOTH_cnt2, passing the remaining count mCnt, then
		// act once mCnt reaches 0.
		switch( mState )
		{
		case ESTATE.IDLE:
			break;
		case ESTATE.IN:
			// While frames remain, move the picture one step toward its shown state: alpha toward
			// 1 for fading types, x toward mDst.x for horizontal slides, and y toward mDst.y for
			// rising slides.
			if( mCnt > 0 ) 
			{
				// SINGLE_BACK, FRONT, BACK and SPECIAL all fade the same way here; they differ
				// only in layer and in what follows IN.
				if( mType == ETYPE.SINGLE_BACK)
				{
					mAlpha	= EventUtility.SMOOTH_cnt2(mAlpha, 1.0f, mCnt );
					mSprite.SetColor( new Color(1.0f, 1.0f, 1.0f, mAlpha )); 
				}
				else
				if( mType == ETYPE.FRONT || mType == ETYPE.BACK )
				{

					mAlpha	= EventUtility.SMOOTH_cnt2(mAlpha, 1.0f, mCnt );
					mSprite.SetColor( new Color(1.0f, 1.0f, 1.0f, mAlpha )); 
				}
				else
				if( mType == ETYPE.SLIDE_RIGHT ||  mType == ETYPE.SLIDE_LEFT)
				{

					// For SLIDE_LEFT, x goes from -480 toward 480 over 15 frames. The new position
					// is applied at once, so the sprite moves every frame.
					mPos.x	= EventUtility.SMOOTH_cnt2(mPos.x, mDst.x, mCnt );
					mSprite.transform.position = EventUtility.FieldToWorldPos( mPos, EventUtility.WgtToPri( mWgt ) );
				}
				else
				if (  mType == ETYPE.SLIDE_UNDER || mType == ETYPE.SLIDE_UNDER_LEFT || mType == ETYPE.SLIDE_UNDER_RIGHT)
				{

					// Rising slides start at y 2 * mHeightHalf + 360, which is 1000 when
					// mHeightHalf is 320, and move toward mHeightHalf.
					mPos.y	= EventUtility.SMOOTH_cnt2(mPos.y, mDst.y, mCnt );
					mSprite.transform.position = EventUtility.FieldToWorldPos( mPos, EventUtility.WgtToPri( mWgt ) );
				}
				else
				if( mType == ETYPE.SPECIAL )
				{
					mAlpha	= EventUtility.SMOOTH_cnt2(mAlpha, 1.0f, mCnt );
					mSprite.SetColor( new Color(1.0f, 1.0f, 1.0f, mAlpha )); 
				}

				mCnt--;
			}
			else
			{
				// Entrance done. Tappable types wait for Touch, while SINGLE_BACK, SLIDE_LEFT and
				// SLIDE_RIGHT go to PRE_SHOW so the next poll of Entry reports FINISH.
				if(  mType == ETYPE.FRONT ||
					mType == ETYPE.BACK ||
					mType == ETYPE.SLIDE_UNDER ||
					mType == ETYPE.SLIDE_UNDER_LEFT ||
					mType == ETYPE.SLIDE_UNDER_RIGHT ||
					mType == ETYPE.SPECIAL )
				{
					mState	= ESTATE.KEY_WAIT;
				} else {
					mState	= ESTATE.PRE_SHOW;
				}
			}
			break;

		// Held for one Update so the poller can read FINISH before the picture settles in SHOW.
		case ESTATE.PRE_SHOW:
			mState = ESTATE.SHOW;
			break;

		// Scripted exit started by Leave. Fading types ease alpha to 0, and slides move toward the
		// off-screen target Leave set. When the count runs out, the sprites are destroyed and the
		// component is free for another Entry.
		case ESTATE.OUT:
			if( mCnt > 0 ) 
			{
				if( mType == ETYPE.SINGLE_BACK)
				{
					mAlpha	= EventUtility.SMOOTH_cnt2(mAlpha, 0.0f, mCnt );
					mSprite.SetColor( new Color(1.0f, 1.0f, 1.0f, mAlpha )); 
				}
				else
				if( mType == ETYPE.FRONT || mType == ETYPE.BACK )
				{

					mAlpha	= EventUtility.SMOOTH_cnt2(mAlpha, 0.0f, mCnt );
					mSprite.SetColor( new Color(1.0f, 1.0f, 1.0f, mAlpha )); 
				}
				else
				if( mType == ETYPE.SLIDE_RIGHT ||  mType == ETYPE.SLIDE_LEFT)
				{

					mPos.x	= EventUtility.SMOOTH_cnt2(mPos.x, mDst.x, mCnt );
					mSprite.transform.position = EventUtility.FieldToWorldPos( mPos, EventUtility.WgtToPri( mWgt ) );
				}
				else
				if (  mType == ETYPE.SLIDE_UNDER || mType == ETYPE.SLIDE_UNDER_LEFT || mType == ETYPE.SLIDE_UNDER_RIGHT)
				{

					mPos.y	= EventUtility.SMOOTH_cnt2(mPos.y, mDst.y, mCnt );
					mSprite.transform.position = EventUtility.FieldToWorldPos( mPos, EventUtility.WgtToPri( mWgt ) );
				}
				else
				if( mType == ETYPE.SPECIAL )
				{
					mAlpha	= EventUtility.SMOOTH_cnt2(mAlpha, 0.0f, mCnt );
					mSprite.SetColor( new Color(1.0f, 1.0f, 1.0f, mAlpha )); 
				}

				mCnt--;
			}
			else
			{
				// Destroy the main copy and, for BACK, the second copy. Returning to IDLE makes
				// Leave return true and lets Entry accept a new picture.
				Destroy( mSprite.gameObject ) ;
				mSprite = null;
				if( mSprite2 != null )
				{
					Destroy( mSprite2.gameObject ) ;
					mSprite2 = null;
				}
				mState = ESTATE.IDLE;
			}
			break;

		case ESTATE.SHOW:
			break;

		// Nothing happens per frame here; Entry returns KEY_WAIT until Touch moves the state to
		// KEY_WAIT_OUT.
		case ESTATE.KEY_WAIT:
			break;

		// Tap-driven exit set up by Touch. FRONT, BACK and SPECIAL fade alpha toward 0, and the
		// SLIDE_UNDER types drop toward the y that Touch placed in mDst. Types with no branch here
		// only run the count down.
		case ESTATE.KEY_WAIT_OUT:

			
			if( mCnt > 0 ) 
			{
				if ( mType == ETYPE.FRONT || mType == ETYPE.BACK)
				{
					mAlpha	= EventUtility.SMOOTH_cnt2(mAlpha, 0.0f, mCnt );
					mSprite.SetColor( new Color(1.0f, 1.0f, 1.0f, mAlpha )); 
		
				}
				else if( mType == ETYPE.SLIDE_UNDER || mType == ETYPE.SLIDE_UNDER_LEFT || mType == ETYPE.SLIDE_UNDER_RIGHT )
				{
					mPos.y	= EventUtility.SMOOTH_cnt2(mPos.y, mDst.y, mCnt );
					mSprite.transform.position = EventUtility.FieldToWorldPos( mPos, EventUtility.WgtToPri( mWgt ) );
						
				}
				else if( mType == ETYPE.SPECIAL )
				{
					mAlpha	= EventUtility.SMOOTH_cnt2(mAlpha, 0.0f, mCnt );
					mSprite.SetColor( new Color(1.0f, 1.0f, 1.0f, mAlpha )); 
				}

				mCnt--;
			}
			else
			{
				// When the count is spent, SPECIAL starts its second stage and BACK stays loaded,
				// its front copy faded out over the back-layer copy. Every other type is removed.
				if( mType==ETYPE.SPECIAL)
				{
					// Switch SPECIAL to animation 1, restore full opacity and place it at the
					// off-screen start below, so IN_2 can raise it to the centre on the slide
					// layer.
					mSprite.PlayAnim( 1 );
					mWgt	= EventDef.SORT.ONEPICTURE_SLIDE;
					// With mHeightHalf at 320, this starts at (480, 1000) and targets (480, 320),
					// the same path as a SLIDE_UNDER entry.
					mPos	= new Vector2( 480, mHeightHalf * 2 + 360 );
					mDst	= new Vector2( 480, mHeightHalf );

					mSprite.SetColor( Color.white  ); 

					mSprite.transform.position = EventUtility.FieldToWorldPos( mPos, EventUtility.WgtToPri( mWgt ) );

					mCnt	= 15;
					mState	= ESTATE.IN_2;
				}
				else if( mType == ETYPE.BACK)
				{
					// BACK skips IN_2 and becomes PRE_SHOW, so Entry reports FINISH, and a later
					// Leave or Entry call runs OUT. That OUT eases alpha from where it now is
					// toward 0 for 15 frames, then destroys both copies.
					mState = ESTATE.PRE_SHOW;
				}
				else
				{
					Destroy( mSprite.gameObject ) ;
					mSprite = null;
					if( mSprite2 != null )
					{
						Destroy( mSprite2.gameObject ) ;
						mSprite2 = null;
					}

					// KEY_WAIT_FINISH keeps the component busy until the next call to Entry, which
					// resets it to IDLE and returns FINISH; Touch ignores this state.
					mState	= ESTATE.KEY_WAIT_FINISH;
				}
			}
			break;

		// Second entrance, used by SPECIAL after its tap: it eases y up to mDst.y and then goes to
		// PRE_SHOW. The BACK branch below fades the front copy back toward full opacity.
		case ESTATE.IN_2:
			if( mCnt > 0 ) 
			{
				if( mType == ETYPE.SPECIAL )
				{
					mPos.y	= EventUtility.SMOOTH_cnt2(mPos.y, mDst.y, mCnt );
					mSprite.transform.position = EventUtility.FieldToWorldPos( mPos, EventUtility.WgtToPri( mWgt ) );
				}
				else
				if( mType == ETYPE.BACK)
				{
					mAlpha	= EventUtility.SMOOTH_cnt2(mAlpha, 1.0f, mCnt );
					mSprite.SetColor( new Color(1.0f, 1.0f, 1.0f, mAlpha )); 
				}
				mCnt--;
			}
			else
			{
				mState	= ESTATE.PRE_SHOW;
			}
			break;

		case ESTATE.KEY_WAIT_2:
			break;

		// Leave's exit for SPECIAL: the sprite slides toward the off-screen y that Leave set, then
		// the sprites are destroyed and the state returns to IDLE.
		case ESTATE.KEY_WAIT_OUT_2:
			if( mCnt > 0 ) 
			{
				mPos.y	= EventUtility.SMOOTH_cnt2(mPos.y, mDst.y, mCnt );
				mSprite.transform.position = EventUtility.FieldToWorldPos( mPos, EventUtility.WgtToPri( mWgt ) );

				mCnt--;
			}
			else
			{
				Destroy( mSprite.gameObject ) ;
				mSprite = null;
				if( mSprite2 != null )
				{
					Destroy( mSprite2.gameObject ) ;
					mSprite2 = null;
				}
				mState = ESTATE.IDLE;
			}
			break;
		}
	}



	/// <summary>
	/// Starts a picture when idle and otherwise reports progress, so a caller can poll it every
	/// frame. It returns 0 after a start, FINISH in PRE_SHOW or KEY_WAIT_FINISH, KEY_WAIT in
	/// KEY_WAIT or KEY_WAIT_2, and EXEC otherwise. In SHOW it first starts the exit through Leave.
	/// The ID is read only when starting, so a different ID passed while busy is ignored.
	/// </summary>
	public int
	Entry( EPICID inPicID )
	{
		if( mState == ESTATE.IDLE )
		{
			// Half the visible height in field units, derived from the camera as height *
			// orthographicSize / width. For example, a 960x640 pixel rect with orthographicSize
			// 480 gives 640 * 480 / 960 = 320, the same value Start uses.
			float	cameraSize		= EventCamera.instance.cameraObject.orthographicSize;
			Rect	fieldRect		= EventCamera.instance.cameraObject.pixelRect;
			mHeightHalf		= fieldRect.height * cameraSize / fieldRect.width;

			// Defaults set before the type switch; a type with no case keeps mPos at zero.
			mWgt		= EventDef.SORT.NORMAL;
			mPos		= Vector2.zero;

			mID			= inPicID;
			// The ID indexes the table directly, so its value must be below picDataTbl.Length.
			string fileName =  picDataTbl[ (int)mID ].mFileName;
			// Non-Japanese players get the _e prefab for rows flagged mHasEVersion, so gra_031_b
			// becomes gra_031_b_e; other rows load the same prefab in every language.
			if( (Global.LanguageType != Global.eLanguageType.JAPANESE) && picDataTbl[(int)inPicID].mHasEVersion )
			{
				fileName = fileName + "_e";
			}

			mType		= picDataTbl[ (int)mID ].mType;

			// Loads the prefab from Resources under Prefabs/Event_Pic/ and creates an instance at
			// the origin, scaled by 1.5 in x and y, with animation 0 started. Positioning waits
			// until after the type switch.
			mSprite 				= PackedSprite.Instantiate( PackedSprite.LoadFromResource("Prefabs/Event_Pic/" + fileName), Vector3.zero, Quaternion.identity ) as PackedSprite;
			mSprite.CalcCamera		= CalcCamera.GetCamera;
			mSprite.SetAnchor(SpriteRoot.ANCHOR_METHOD.TEXTURE_OFFSET);
			mSprite.transform.localScale = new Vector3( 1.5f, 1.5f, 1.0f );

			mSprite.Hide( false );
			mSprite.PlayAnim(0);


			// BACK gets a second instance of the same prefab, set up identically, to sit on the
			// back layer under the fading copy.
			if( mType == ETYPE.BACK)
			{
				mSprite2 				= PackedSprite.Instantiate( PackedSprite.LoadFromResource("Prefabs/Event_Pic/" + fileName ), Vector3.zero, Quaternion.identity ) as PackedSprite;
				mSprite2.CalcCamera		= CalcCamera.GetCamera;
				mSprite2.SetAnchor(SpriteRoot.ANCHOR_METHOD.TEXTURE_OFFSET);
				mSprite2.transform.localScale = new Vector3( 1.5f, 1.5f, 1.0f );

				mSprite2.Hide( false );
				mSprite2.PlayAnim(0);
			}
			// Per-type start. Fading types begin fully transparent at the centre, slides begin
			// off-screen with mDst at their resting point, and every case sets a 15-frame count.
			switch( mType )
			{
			// SINGLE_BACK is the one type whose main sprite is drawn on ONEPICTURE_BACK.
			case ETYPE.SINGLE_BACK:
				mWgt		= EventDef.SORT.ONEPICTURE_BACK;
				mPos		= new Vector2( 480, mHeightHalf );
				mAlpha		= 0;
				mSprite.SetColor( new Color( 1.0f, 1.0f, 1.0f, 0 )); 
				mCnt		= 15;
				break;
			case ETYPE.FRONT:
				mWgt		= EventDef.SORT.ONEPICTURE_FRONT;
				mPos		= new Vector2( 480, mHeightHalf );
				mAlpha		= 0;
				mSprite.SetColor( new Color( 1.0f, 1.0f, 1.0f, 0 )); 
				mCnt		= 15;
				break;
			// BACK's main copy uses the front layer and fades like FRONT; its second copy is
			// positioned after the switch using ONEPICTURE_BACK.
			case ETYPE.BACK:
				mWgt		= EventDef.SORT.ONEPICTURE_FRONT;
				mPos		= new Vector2( 480, mHeightHalf );
				mAlpha		= 0;
				mSprite.SetColor( new Color( 1.0f, 1.0f, 1.0f, 0 )); 
				mCnt		= 15;
				break;
			// Horizontal slides use the slide layer and no fade; mAlpha is not reset because their
			// branches never read it.
			case ETYPE.SLIDE_LEFT:
				mWgt		= EventDef.SORT.ONEPICTURE_SLIDE;
				mPos		= new Vector2( SLIDE_LEFT_IN_START_X, mHeightHalf );
				mDst		= new Vector2( SLIDE_LEFT_IN_END_X, mHeightHalf );
				mCnt		= 15;
				break;
			case ETYPE.SLIDE_RIGHT:
				mWgt		= EventDef.SORT.ONEPICTURE_SLIDE;
				mPos		= new Vector2( SLIDE_RIGHT_IN_START_X, mHeightHalf );
				mDst		= new Vector2( SLIDE_RIGHT_IN_END_X, mHeightHalf );
				mCnt		= 15;
				break;
			case ETYPE.SLIDE_UNDER:
				mWgt		= EventDef.SORT.ONEPICTURE_FRONT;
				// SLIDE_UNDER rises at the centre x 480 from 2 * mHeightHalf + 360 to mHeightHalf.
				mPos		= new Vector2( 480, mHeightHalf * 2 + 360 );
				mDst		= new Vector2( 480, mHeightHalf );
				mCnt		= 15;
				break;
			case ETYPE.SLIDE_UNDER_LEFT:
				mWgt		= EventDef.SORT.ONEPICTURE_FRONT;
				// The LEFT and RIGHT variants are offset 160 from the centre x 480, rising at x
				// 320 and x 640.
				mPos		= new Vector2( 480 - 160, mHeightHalf * 2 + 360 );
				mDst		= new Vector2( 480 - 160, mHeightHalf);
				mCnt		= 15;
				break;
			case ETYPE.SLIDE_UNDER_RIGHT:
				mWgt		= EventDef.SORT.ONEPICTURE_FRONT;
				mPos		= new Vector2( 480 + 160, mHeightHalf * 2 + 360 ); 
				mDst		= new Vector2( 480 + 160, mHeightHalf );
				mCnt		= 15;
				break;
			// SPECIAL begins like FRONT, fading in at the centre; its rising stage comes later,
			// from KEY_WAIT_OUT.
			case ETYPE.SPECIAL:
				mWgt		= EventDef.SORT.ONEPICTURE_FRONT;
				mPos		= new Vector2( 480, mHeightHalf );
				mAlpha		= 0;

				mSprite.SetColor( new Color( 1.0f, 1.0f, 1.0f, 0 )); 
				mCnt		= 15;
				break;
			}
			// Apply the start position now so the first frame already shows the sprite at its
			// start, not at the origin where it was instantiated.
			mSprite.transform.position = EventUtility.FieldToWorldPos( mPos, EventUtility.WgtToPri( mWgt ) );
			if( mType == ETYPE.BACK)
			{
				mSprite2.transform.position = EventUtility.FieldToWorldPos( mPos, EventUtility.WgtToPri( EventDef.SORT.ONEPICTURE_BACK ) );
			}
			// Update runs the entrance from the next frame; the 0 returned here equals EXEC.
			mState		= ESTATE.IN;
			return 0;

		}
		else if( mState == ESTATE.PRE_SHOW)
		{
			// Reporting FINISH does not change state; Update moves PRE_SHOW on to SHOW.
			return (int)ERESULT.FINISH;
		}
		else if( mState == ESTATE.SHOW )
		{
			// Polling Entry in SHOW begins the scripted exit, and the call then returns EXEC while
			// OUT or KEY_WAIT_OUT_2 runs. Once Update reaches IDLE, another call starts the given
			// picture again.
			Leave();
		}
		else if( mState == ESTATE.KEY_WAIT_FINISH )
		{
			if( mState == ESTATE.KEY_WAIT_FINISH )
			{
				// Clearing KEY_WAIT_FINISH here reports FINISH only once; the next call starts a
				// new picture.
				mState	= ESTATE.IDLE;
			}

			return (int)ERESULT.FINISH;
		}
		else if( mState == ESTATE.KEY_WAIT || mState == ESTATE.KEY_WAIT_2)
		{
			return (int)ERESULT.KEY_WAIT;
		}


		// Every other state, including IN, OUT, IN_2 and the KEY_WAIT_OUT phases, reports EXEC.
		return (int)ERESULT.EXEC;
	}

	/// <summary>
	/// Starts a scripted exit and reports whether the component is idle. It returns true only in
	/// IDLE. In SHOW or KEY_WAIT it sets a 15-frame count and an exit target and returns false. In
	/// any other state it does nothing and returns false, so a caller can repeat it each frame
	/// until it returns true.
	/// </summary>
	public bool
	Leave()
	{
		if( mState == ESTATE.IDLE )
		{
			return true;
		}
		else 
		if( mState == ESTATE.SHOW || mState == ESTATE.KEY_WAIT)
		{
			// Fading types only need a count; OUT eases their alpha to 0.
			if( mType == ETYPE.BACK || mType  == ETYPE.FRONT)
			{
				mCnt			= 15;
			}
			else if( mType == ETYPE.SPECIAL )
			{
				// SPECIAL drops to the same off-screen y used for its entrance and takes
				// KEY_WAIT_OUT_2 instead of OUT, returning at once.
				mCnt			= 15;
				mDst.y = mHeightHalf * 2 + 360;
				mState	= ESTATE.KEY_WAIT_OUT_2;

				return false;
			}
			else if( mType == ETYPE.SINGLE_BACK )
			{
				mCnt			= 15;
			}
			else if( mType == ETYPE.SLIDE_RIGHT )
			{
				// Horizontal slides leave the way they came: right-entry pictures go back to 1440
				// and left-entry ones to -480.
				mCnt			= 15;
				mDst.x	= SLIDE_RIGHT_OUT_END_X;
			}
			else if( mType == ETYPE.SLIDE_LEFT )
			{
				mCnt			= 15;
				mDst.x	= SLIDE_LEFT_OUT_END_X;
			}
			else if (mType == ETYPE.SLIDE_UNDER || mType == ETYPE.SLIDE_UNDER_LEFT || mType == ETYPE.SLIDE_UNDER_RIGHT)
			{
				// Rising slides go back down to 2 * mHeightHalf + 360.
				mCnt			= 15;
				mDst.y = mHeightHalf * 2 + 360;
			}

			// Every type except SPECIAL runs its exit in OUT.
			mState				= ESTATE.OUT;
		}
		return false;
	}

	/// <summary>
	/// Starts the tap-driven exit for FRONT, BACK, SPECIAL and the SLIDE_UNDER types; SINGLE_BACK
	/// and the horizontal slides ignore it. A tap during IN cuts the entrance short: the state
	/// switches to KEY_WAIT_OUT, and the exit continues from wherever mAlpha or mPos had reached.
	/// </summary>
	public void
	Touch()
	{
		if( mType != ETYPE.FRONT && mType != ETYPE.BACK && mType != ETYPE.SLIDE_UNDER && mType != ETYPE.SPECIAL && mType != ETYPE.SLIDE_UNDER_LEFT  && mType != ETYPE.SLIDE_UNDER_RIGHT )
		{
			return;
		}
		// With no picture loaded, or one already tapped away, there is nothing to move.
		if( mState == ESTATE.IDLE || mState == ESTATE.KEY_WAIT_FINISH )
		{
			return;
		}
		if( mType == ETYPE.FRONT || mType == ETYPE.BACK)
		{
			// Once FRONT or BACK is in PRE_SHOW or SHOW, a tap is ignored, and only Leave or Entry
			// removes the picture.
			if( mState == ESTATE.PRE_SHOW || mState == ESTATE.SHOW )
			{
				return;
			}

			mCnt			= 15;
		}
		else if( mType == ETYPE.SLIDE_UNDER || mType == ETYPE.SLIDE_UNDER_RIGHT || mType == ETYPE.SLIDE_UNDER_LEFT )
		{
			// Rising slides get the off-screen y as target and a fresh 15-frame count, so the drop
			// always takes 15 frames from wherever the picture is.
			mDst.y			= mHeightHalf * 2 + 360;
			mCnt			= 15;
		}
		else
		if( mType == ETYPE.SPECIAL )
		{
			// SPECIAL resets the count only from KEY_WAIT. From other states, KEY_WAIT_OUT runs
			// for whatever is left in mCnt: a tap during IN with 7 frames left gives a 7-frame
			// fade. A tap in SHOW, where the count is 0, starts the second stage again on the next
			// Update.
			if( mState == ESTATE.KEY_WAIT )
			{
				mCnt			= 15;
			}
		}

		// Every accepted tap ends here, and Update carries out the exit from the next frame.
		mState				= ESTATE.KEY_WAIT_OUT;
	}
}
