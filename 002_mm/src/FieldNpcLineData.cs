/*
 * Holds fixed movement data for NPCs that travel along a line on each field map. Each entry gives
 * a start point, an end point, an error value for each point and what happens when the move ends.
 * The per-map arrays are gathered into lineMapTbl, a jagged array of 24 slots, where the slot
 * position is the map index. Only indices 0 to 23 exist, and slots 0, 10, 20 and 23 hold null
 * instead of an array, so a reader must check for null before using a slot's length or entries.
 * Every row shown uses LINE_NPC_TERMINATE.WARP.
 */
using UnityEngine;

/// <summary>
/// The arrays are static readonly, which fixes only the array references. Entries and their Vector2
/// fields stay writable, so a runtime change to an entry is seen by every later reader of that
/// table.
/// </summary>
public class FieldNpcLineData
{
  /// <summary>
  /// Sits in lineMapTbl slot 3, although it is declared first. It has 15 entries: seven identical
  /// rows, then six identical rows, then two single rows. For example, the first row gives src
  /// (-100,120), srcError (30,50), dst (1400,10) and dstError (30,30).
  /// </summary>
  public static readonly NPC_LINE_DATA[] ce004lineData = new NPC_LINE_DATA[]
  {
    new NPC_LINE_DATA( -100 , 120 ,  30 ,  50 , 1400 ,  10 ,  30  , 30 , LINE_NPC_TERMINATE.WARP ) ,
    new NPC_LINE_DATA( -100 , 120 ,  30 ,  50 , 1400 ,  10 ,  30  , 30 , LINE_NPC_TERMINATE.WARP ) ,
    new NPC_LINE_DATA( -100 , 120 ,  30 ,  50 , 1400 ,  10 ,  30  , 30 , LINE_NPC_TERMINATE.WARP ) ,
    new NPC_LINE_DATA( -100 , 120 ,  30 ,  50 , 1400 ,  10 ,  30  , 30 , LINE_NPC_TERMINATE.WARP ) ,
    new NPC_LINE_DATA( -100 , 120 ,  30 ,  50 , 1400 ,  10 ,  30  , 30 , LINE_NPC_TERMINATE.WARP ) ,
    new NPC_LINE_DATA( -100 , 120 ,  30 ,  50 , 1400 ,  10 ,  30  , 30 , LINE_NPC_TERMINATE.WARP ) ,
    new NPC_LINE_DATA( -100 , 120 ,  30 ,  50 , 1400 ,  10 ,  30  , 30 , LINE_NPC_TERMINATE.WARP ) ,
    new NPC_LINE_DATA( -100 , -50 ,  30 ,  80 , 1400 , 270 ,   0  , 90 , LINE_NPC_TERMINATE.WARP ) ,
    new NPC_LINE_DATA( -100 , -50 ,  30 ,  80 , 1400 , 270 ,   0  , 90 , LINE_NPC_TERMINATE.WARP ) ,
    new NPC_LINE_DATA( -100 , -50 ,  30 ,  80 , 1400 , 270 ,   0  , 90 , LINE_NPC_TERMINATE.WARP ) ,
    new NPC_LINE_DATA( -100 , -50 ,  30 ,  80 , 1400 , 270 ,   0  , 90 , LINE_NPC_TERMINATE.WARP ) ,
    new NPC_LINE_DATA( -100 , -50 ,  30 ,  80 , 1400 , 270 ,   0  , 90 , LINE_NPC_TERMINATE.WARP ) ,
    new NPC_LINE_DATA( -100 , -50 ,  30 ,  80 , 1400 , 270 ,   0  , 90 , LINE_NPC_TERMINATE.WARP ) ,
    new NPC_LINE_DATA(  400 , 340 ,   0 ,   0 ,   60 , -250 ,  30 , 50 , LINE_NPC_TERMINATE.WARP ) ,
    new NPC_LINE_DATA(  390 , 340 ,   0 ,   0 ,  460 , -200 ,  10 ,  0 , LINE_NPC_TERMINATE.WARP )
  };

  /// <summary>
  /// Slot 1 of lineMapTbl. It has 11 entries: four identical rows, four more identical rows, then
  /// three distinct ones.
  /// </summary>
  public static readonly NPC_LINE_DATA[] ce002lineData = new NPC_LINE_DATA[]
  {
    new NPC_LINE_DATA(  -50 , 280 ,   0 ,  50 , 1700 ,  350 ,    0 ,    10 , LINE_NPC_TERMINATE.WARP ) ,
    new NPC_LINE_DATA(  -50 , 280 ,   0 ,  50 , 1700 ,  350 ,    0 ,    10 , LINE_NPC_TERMINATE.WARP ) ,
    new NPC_LINE_DATA(  -50 , 280 ,   0 ,  50 , 1700 ,  350 ,    0 ,    10 , LINE_NPC_TERMINATE.WARP ) ,
    new NPC_LINE_DATA(  -50 , 280 ,   0 ,  50 , 1700 ,  350 ,    0 ,    10 , LINE_NPC_TERMINATE.WARP ) ,
    new NPC_LINE_DATA(  -50 , 380 ,   0 ,   5 , 1700 ,  150 ,    0 ,    70 , LINE_NPC_TERMINATE.WARP ) ,
    new NPC_LINE_DATA(  -50 , 380 ,   0 ,   5 , 1700 ,  150 ,    0 ,    70 , LINE_NPC_TERMINATE.WARP ) ,
    new NPC_LINE_DATA(  -50 , 380 ,   0 ,   5 , 1700 ,  150 ,    0 ,    70 , LINE_NPC_TERMINATE.WARP ) ,
    new NPC_LINE_DATA(  -50 , 380 ,   0 ,   5 , 1700 ,  150 ,    0 ,    70 , LINE_NPC_TERMINATE.WARP ) ,
    new NPC_LINE_DATA(  460 , 415 ,  30 ,   0 , -200 ,  -50 ,   50 ,    50 , LINE_NPC_TERMINATE.WARP ) ,
    new NPC_LINE_DATA(  840 , 390 ,  10 ,   0 , -100 ,  100 ,    0  ,   150 , LINE_NPC_TERMINATE.WARP ) ,
    new NPC_LINE_DATA( 1700 ,  80 ,   0 ,  50 ,  130 , -300 ,    0  ,    30 , LINE_NPC_TERMINATE.WARP )
  };

  /// <summary>
  /// Slot 2 of lineMapTbl. It holds one entry whose error values have x 300 and y 0 at both ends.
  /// </summary>
  public static readonly NPC_LINE_DATA[] ce003lineData = new NPC_LINE_DATA[]
  {
    new NPC_LINE_DATA( 390 , 1090 , 300 ,   0 , 305 , -185 , 300 ,   0 , LINE_NPC_TERMINATE.WARP ) ,
  };

  /// <summary>
  /// Slot 6 of lineMapTbl, with a single entry.
  /// </summary>
  public static readonly NPC_LINE_DATA[] no003lineData = new NPC_LINE_DATA[]
  {
    new NPC_LINE_DATA( 3090 , 130 ,  0 , 200 , -30 ,  60 ,    0 , 40 , LINE_NPC_TERMINATE.WARP ) ,
  };

  /// <summary>
  /// Slot 4 of lineMapTbl. It has 11 entries, seven of them identical. The trailing comma after the
  /// last row is allowed by C# and adds no element.
  /// </summary>
  public static readonly NPC_LINE_DATA[] no001lineData = new NPC_LINE_DATA[]
  {
    new NPC_LINE_DATA( 1580 ,  30 ,   0 , 320 , -50 ,  30 ,    0 , 320 , LINE_NPC_TERMINATE.WARP ) ,
    new NPC_LINE_DATA( 1580 ,  30 ,   0 , 320 , -50 ,  30 ,    0 , 320 , LINE_NPC_TERMINATE.WARP ) ,
    new NPC_LINE_DATA( 1580 ,  30 ,   0 , 320 , -50 ,  30 ,    0 , 320 , LINE_NPC_TERMINATE.WARP ) ,
    new NPC_LINE_DATA( 1580 ,  30 ,   0 , 320 , -50 ,  30 ,    0 , 320 , LINE_NPC_TERMINATE.WARP ) ,
    new NPC_LINE_DATA( 1580 ,  30 ,   0 , 320 , -50 ,  30 ,    0 , 320 , LINE_NPC_TERMINATE.WARP ) ,
    new NPC_LINE_DATA( 1580 ,  30 ,   0 , 320 , -50 ,  30 ,    0 , 320 , LINE_NPC_TERMINATE.WARP ) ,
    new NPC_LINE_DATA( 1580 ,  30 ,   0 , 320 , -50 ,  30 ,    0 , 320 , LINE_NPC_TERMINATE.WARP ) ,
    new NPC_LINE_DATA( 1580 , 340 ,   0 ,  10 , -50 , 340 ,    0 ,  10 , LINE_NPC_TERMINATE.WARP ) ,
    new NPC_LINE_DATA( 1580 , 200 ,   0 , 150 , -50 ,  30 ,   30 , 150 , LINE_NPC_TERMINATE.WARP ) ,
    new NPC_LINE_DATA(  -50 , 350 ,   0 ,  50 , 1580 , -20 ,    0 , 100 , LINE_NPC_TERMINATE.WARP ) ,
    new NPC_LINE_DATA(  740 , 466 ,   0 ,   0 ,  740 ,-1200 ,  100 ,   0 , LINE_NPC_TERMINATE.WARP ) ,
  };

  /// <summary>
  /// Slot 5 of lineMapTbl, with a single entry.
  /// </summary>
  public static readonly NPC_LINE_DATA[] no002lineData = new NPC_LINE_DATA[]
  {
    new NPC_LINE_DATA( -85 , 40 ,  0 , 230 , 2040 , 30 ,  0 , 50 , LINE_NPC_TERMINATE.WARP ) ,
  };

  /// <summary>
  /// Slot 7 of lineMapTbl. It has 13 entries: six identical rows at y 200, six identical rows at y
  /// -70, then one row running from (575,650) to (-90,-150).
  /// </summary>
  public static readonly NPC_LINE_DATA[] no004lineData = new NPC_LINE_DATA[]
  {
    new NPC_LINE_DATA( -150 ,   200 , 100 , 170 , 2300 ,   200 , 50 , 170 , LINE_NPC_TERMINATE.WARP ) ,
    new NPC_LINE_DATA( -150 ,   200 , 100 , 170 , 2300 ,   200 , 50 , 170 , LINE_NPC_TERMINATE.WARP ) ,
    new NPC_LINE_DATA( -150 ,   200 , 100 , 170 , 2300 ,   200 , 50 , 170 , LINE_NPC_TERMINATE.WARP ) ,
    new NPC_LINE_DATA( -150 ,   200 , 100 , 170 , 2300 ,   200 , 50 , 170 , LINE_NPC_TERMINATE.WARP ) ,
    new NPC_LINE_DATA( -150 ,   200 , 100 , 170 , 2300 ,   200 , 50 , 170 , LINE_NPC_TERMINATE.WARP ) ,
    new NPC_LINE_DATA( -150 ,   200 , 100 , 170 , 2300 ,   200 , 50 , 170 , LINE_NPC_TERMINATE.WARP ) ,
    new NPC_LINE_DATA( -150 ,   -70 ,  50 , 250 , 2300 ,   -70 , 100 , 250 , LINE_NPC_TERMINATE.WARP ) ,
    new NPC_LINE_DATA( -150 ,   -70 ,  50 , 250 , 2300 ,   -70 , 100 , 250 , LINE_NPC_TERMINATE.WARP ) ,
    new NPC_LINE_DATA( -150 ,   -70 ,  50 , 250 , 2300 ,   -70 , 100 , 250 , LINE_NPC_TERMINATE.WARP ) ,
    new NPC_LINE_DATA( -150 ,   -70 ,  50 , 250 , 2300 ,   -70 , 100 , 250 , LINE_NPC_TERMINATE.WARP ) ,
    new NPC_LINE_DATA( -150 ,   -70 ,  50 , 250 , 2300 ,   -70 , 100 , 250 , LINE_NPC_TERMINATE.WARP ) ,
    new NPC_LINE_DATA( -150 ,   -70 ,  50 , 250 , 2300 ,   -70 , 100 , 250 , LINE_NPC_TERMINATE.WARP ) ,
    new NPC_LINE_DATA(  575 ,   650 ,   0 ,   0 ,  -90 ,  -150 ,  60 ,   0 , LINE_NPC_TERMINATE.WARP)
  };

  /// <summary>
  /// Slot 8 of lineMapTbl. Both entries start at y -180 and end at a larger y, with error only on
  /// x.
  /// </summary>
  public static readonly NPC_LINE_DATA[] no005lineData = new NPC_LINE_DATA[]
  {
    new NPC_LINE_DATA( 800 , -180 , 390 , 0 , 270 , 930 , 120 , 0 , LINE_NPC_TERMINATE.WARP ) ,
    new NPC_LINE_DATA( 350 , -180 , 390 , 0 , 880 , 960 ,  80 , 0 , LINE_NPC_TERMINATE.WARP )
  };

  /// <summary>
  /// Slot 9 of lineMapTbl, with two entries.
  /// </summary>
  public static readonly NPC_LINE_DATA[] no006lineData = new NPC_LINE_DATA[]
  {
    new NPC_LINE_DATA( 330 , 780 , 0 , 0, 1475 , -260 , 60 , 20 , LINE_NPC_TERMINATE.WARP ) ,
    new NPC_LINE_DATA( 310 , 660 , 0 , 0,  750 , -100 , 60 ,  0 , LINE_NPC_TERMINATE.WARP )
  };

  /// <summary>
  /// Slot 11, not slot 8, because slot 10 of lineMapTbl is null. The number in an array's name does
  /// not match its index.
  /// </summary>
  public static readonly NPC_LINE_DATA[] no008lineData = new NPC_LINE_DATA[]
  {
    new NPC_LINE_DATA( -85 , 0 , 0 , 350 , 1280 , 0 , 0 , 350 , LINE_NPC_TERMINATE.WARP ) ,
  };

  /// <summary>
  /// Slot 12 of lineMapTbl, with three distinct entries.
  /// </summary>
  public static readonly NPC_LINE_DATA[] no009lineData = new NPC_LINE_DATA[]
  {
    new NPC_LINE_DATA( -50 , 130 , 0 , 75 , 2000 ,  30 , 0 ,  96 , LINE_NPC_TERMINATE.WARP ) ,
    new NPC_LINE_DATA( 1420 , 280 , 0 , 0 , 2000 ,  180 , 0 ,  30 , LINE_NPC_TERMINATE.WARP ) ,
    new NPC_LINE_DATA( -150 , -20 , 0 , 75 , 1280 ,  280 , 0 ,  0 , LINE_NPC_TERMINATE.WARP )
  };

  /// <summary>
  /// Slot 13 of lineMapTbl. It has six entries, the first four identical.
  /// </summary>
  public static readonly NPC_LINE_DATA[] no010lineData = new NPC_LINE_DATA[]
  {
    new NPC_LINE_DATA( 180 , 1000 , 0 , 0 , 1550 , 50 , 0 , 150 , LINE_NPC_TERMINATE.WARP ) ,
    new NPC_LINE_DATA( 180 , 1000 , 0 , 0 , 1550 , 50 , 0 , 150 , LINE_NPC_TERMINATE.WARP ) ,
    new NPC_LINE_DATA( 180 , 1000 , 0 , 0 , 1550 , 50 , 0 , 150 , LINE_NPC_TERMINATE.WARP ) ,
    new NPC_LINE_DATA( 180 , 1000 , 0 , 0 , 1550 , 50 , 0 , 150 , LINE_NPC_TERMINATE.WARP ) ,
    new NPC_LINE_DATA( 735 ,  750 , 0 , 0 ,  100 ,  850 , 0 , 60 , LINE_NPC_TERMINATE.WARP ) ,
    new NPC_LINE_DATA( 1180 , 570 ,60 , 0 , 1470 , -200 ,  100 , 0 , LINE_NPC_TERMINATE.WARP )
  };

  /// <summary>
  /// Slot 14 of lineMapTbl. It has two entries, and the trailing comma adds no third one.
  /// </summary>
  public static readonly NPC_LINE_DATA[] ea001lineData = new NPC_LINE_DATA[]
  {
    new NPC_LINE_DATA( -130 ,  290 ,  100 ,  20 , 1780 ,   0 ,  100 ,  50 , LINE_NPC_TERMINATE.WARP ),
    new NPC_LINE_DATA( -130 ,  140 ,  100 ,  20 , 1780 , -400 ,  100 ,  50 , LINE_NPC_TERMINATE.WARP ),
  };

  /// <summary>
  /// Slot 15 of lineMapTbl. All three entries go from x -85 to x 2208 with error (0,30) at both
  /// ends.
  /// </summary>
  public static readonly NPC_LINE_DATA[] ea002lineData = new NPC_LINE_DATA[]
  {
    new NPC_LINE_DATA( -85 , 150 , 0 , 30 , 2208 , 150 , 0 , 30 , LINE_NPC_TERMINATE.WARP ) ,
    new NPC_LINE_DATA( -85 ,  80 , 0 , 30 , 2208 , 100 , 0 , 30 , LINE_NPC_TERMINATE.WARP ) ,
    new NPC_LINE_DATA( -85 ,  50 , 0 , 30 , 2208 ,  80 , 0 , 30 , LINE_NPC_TERMINATE.WARP )
  };

  /// <summary>
  /// Slot 16 of lineMapTbl. It has two pairs of identical entries.
  /// </summary>
  public static readonly NPC_LINE_DATA[] ea003lineData = new NPC_LINE_DATA[]
  {
    new NPC_LINE_DATA( -50 , 0 , 0 , 60 , 2600 , 390 , 0 , 30 , LINE_NPC_TERMINATE.WARP ) ,
    new NPC_LINE_DATA( -50 , 0 , 0 , 60 , 2600 , 390 , 0 , 30 , LINE_NPC_TERMINATE.WARP ) ,
    new NPC_LINE_DATA( 900 , -300 , 60 , 30 , 2600 , 350 , 0 , 60 , LINE_NPC_TERMINATE.WARP ) ,
    new NPC_LINE_DATA( 900 , -300 , 60 , 30 , 2600 , 350 , 0 , 60 , LINE_NPC_TERMINATE.WARP )
  };

  /// <summary>
  /// Slot 17 of lineMapTbl. It has seven entries, the first three identical.
  /// </summary>
  public static readonly NPC_LINE_DATA[] so001lineData = new NPC_LINE_DATA[]
  {
    new NPC_LINE_DATA( 230 , 1465 , 5 , 0 , 780 , -100 , 30 , 10 , LINE_NPC_TERMINATE.WARP ) ,
    new NPC_LINE_DATA( 230 , 1465 , 5 , 0 , 780 , -100 , 30 , 10 , LINE_NPC_TERMINATE.WARP ) ,
    new NPC_LINE_DATA( 230 , 1465 , 5 , 0 , 780 , -100 , 30 , 10 , LINE_NPC_TERMINATE.WARP ) ,
    new NPC_LINE_DATA( 830 , 1277 , 0 , 0 , -200 , 1330 , 0 , 100 , LINE_NPC_TERMINATE.WARP ) ,
    new NPC_LINE_DATA( 940 , 1140 , 0 , 0 , -200 , 550 , 60 , 10 , LINE_NPC_TERMINATE.WARP ) ,
    new NPC_LINE_DATA( 940 , 1140 , 0 , 0 , 640 , -100 , 100 , 50 , LINE_NPC_TERMINATE.WARP) ,
    new NPC_LINE_DATA( 1820 , 500 , 0 , 5 , 700 , -40 , 20 , 30 , LINE_NPC_TERMINATE.WARP )
  };

  /// <summary>
  /// Slot 18 of lineMapTbl. Its single entry runs from x 1400 down to x 70 at a constant y of 50.
  /// </summary>
  public static readonly NPC_LINE_DATA[] so002lineData = new NPC_LINE_DATA[]
  {
    new NPC_LINE_DATA( 1400 , 50 , 0 , 129 , 70 , 50 , 0 , 129 , LINE_NPC_TERMINATE.WARP ) ,
  };

  /// <summary>
  /// Slot 19 of lineMapTbl, with a single entry.
  /// </summary>
  public static readonly NPC_LINE_DATA[] we001lineData = new NPC_LINE_DATA[]
  {
    new NPC_LINE_DATA( -85 , 250 , 0 , 105 , 3470 , 0 , 0 , 60 , LINE_NPC_TERMINATE.WARP ) ,
  };

  /// <summary>
  /// Sits in slot 22 of lineMapTbl, after we003lineData, even though it is declared first. The
  /// table's order, not the declaration order, sets the index. The last four of its seven entries
  /// are identical.
  /// </summary>
  public static readonly NPC_LINE_DATA[] we004lineData = new NPC_LINE_DATA[]
  {
    new NPC_LINE_DATA( 1080 , -200 , 200,  0 , 60 , 620 , 0 , 30 , LINE_NPC_TERMINATE.WARP ) ,
    new NPC_LINE_DATA( 1520 , 630 , 60 , 0 , 1950 , -200 , 200 , 0 , LINE_NPC_TERMINATE.WARP ) ,
    new NPC_LINE_DATA( 1590 , 630 , 60 , 0 , 2200 , 410 , 0 , 30 , LINE_NPC_TERMINATE.WARP ) ,
    new NPC_LINE_DATA( 0    , 410 , 0 , 30 , 2250 , 400 , 0 , 30 , LINE_NPC_TERMINATE.WARP ) ,
    new NPC_LINE_DATA( 0    , 410 , 0 , 30 , 2250 , 400 , 0 , 30 , LINE_NPC_TERMINATE.WARP ) ,
    new NPC_LINE_DATA( 0    , 410 , 0 , 30 , 2250 , 400 , 0 , 30 , LINE_NPC_TERMINATE.WARP ) ,
    new NPC_LINE_DATA( 0    , 410 , 0 , 30 , 2250 , 400 , 0 , 30 , LINE_NPC_TERMINATE.WARP ) ,
  };

  /// <summary>
  /// Slot 21 of lineMapTbl. This is the last array declared before lineMapTbl. C# runs static field
  /// initializers in text order, so an array declared below lineMapTbl would still be null when the
  /// table is built, and its slot would hold null.
  /// </summary>
  public static readonly NPC_LINE_DATA[] we003lineData = new NPC_LINE_DATA[]
  {
    new NPC_LINE_DATA( 485 , 1530 ,   0 ,   0 ,  800  , -300 , 20 , 0 , LINE_NPC_TERMINATE.WARP ) ,
    new NPC_LINE_DATA( 485 , 1530 ,   0 ,   0 ,  800  , -300 , 20 , 0 , LINE_NPC_TERMINATE.WARP ) ,
    new NPC_LINE_DATA( 485 , 1530 ,   0 ,   0 ,  800  , -300 , 20 , 0 , LINE_NPC_TERMINATE.WARP ) ,
    new NPC_LINE_DATA( 1220 , 1070 ,  0 ,   0 , 1000  , -300 , 20 , 0 , LINE_NPC_TERMINATE.WARP ) ,
  };
// -----------------------------------------------------------------------
  public static readonly NPC_LINE_DATA[][] lineMapTbl = new NPC_LINE_DATA[][]
  {
      null,
      ce002lineData,  // fld_ce002
      ce003lineData,  // fld_ce003
      ce004lineData,  // fld_ce004
      no001lineData,  // fld_no001
      no002lineData,  // fld_no002
      no003lineData,  // fld_no003
      no004lineData,  // fld_no004
      no005lineData,  // fld_no005
      no006lineData,  // fld_no006
      null,           // fld_ni007
      no008lineData,  // fld_no008
      no009lineData,  // fld_no009
      no010lineData,  // fld_no010
      ea001lineData,  // fld_ea001
      ea002lineData,  // fld_ea002
      ea003lineData,  // fld_ea003
      so001lineData,  // fld_so001
      so002lineData,  // fld_so002
      we001lineData,  // fld_we001
      null,           // fld_we002
      we003lineData,  // fld_we003
      we004lineData,  // fld_we004
      null
  };
// -----------------------------------------------------------------------

  // ワープ移動終了時の NPC の状況
  public enum LINE_NPC_TERMINATE
  {
    /// <summary>
    /// WARP is set to 0 explicitly, and DIRCHANGE takes 1 implicitly. A default-initialized
    /// LINE_NPC_TERMINATE therefore reads as WARP.
    /// </summary>
    WARP = 0,
    DIRCHANGE,
  };

  // ===================================================
  // ライン上の npc の移動情報
  // ===================================================
  public class NPC_LINE_DATA
  {
    /// <summary>
    /// The start point in map coordinates. For example, ce004lineData row 0 stores (-100,120) here.
    /// </summary>
    public Vector2 src;       // 開始位置
    /// <summary>
    /// Error value paired with src, kept as separate x and y, where either may be zero.
    /// </summary>
    public Vector2 srcError;  // 開始位置のエラー値
    /// <summary>
    /// The end point, stored in the same coordinate form as src.
    /// </summary>
    public Vector2 dst;       // 終了位置
    public Vector2 dstError;  // 終了位置のエラー値
    /// <summary>
    /// Set from the constructor's last argument. Every entry shown passes WARP.
    /// </summary>
    public LINE_NPC_TERMINATE terminate; // 移動終了時の NPC の状況

    /// <summary>
    /// Takes the eight integers as four x,y pairs in the order src, srcError, dst, dstError, so
    /// swapping two arguments silently moves a point or its error.
    /// </summary>
    public NPC_LINE_DATA( int inSrcX , int inSrcY , int inSrcErrorX , int inSrcErrorY ,
                          int inDstX , int inDstY , int inDstErrorX , int inDstErrorY , LINE_NPC_TERMINATE inTerm )
    {
      // The ints are widened to float. Values of this size convert exactly, so (-100,120) is
      // stored as (-100f,120f).
      src = new Vector2( inSrcX , inSrcY );
      srcError = new Vector2( inSrcErrorX , inSrcErrorY );
      dst = new Vector2( inDstX , inDstY );
      dstError = new Vector2( inDstErrorX , inDstErrorY );
      terminate = inTerm;
    }
  };
};
