/// <summary>
/// One row per shop, with columns read through eIndex. Label equals the row position, 0 to 46, in
/// every row, so keep rows in Label order and add new shops at the end. Every row with Board 0 also
/// has CastID 0, and that shop has no rows in ShopItemData.ShopData. CastID 0 alone does not mean
/// that, because shop 1 has CastID 0 with a board.
/// </summary>
class ShopData
{
  // テーブルデータ
  public static readonly ushort[,] ShopDataArray = {
//   Label  Bg  Bgm  Board  CastID  Card
    {  0,  3,   0,      0,       0,    0}, //  00 Back
    {  1,  2,   0,    328,       0,  304}, //  01 Back
    {  2,  2,   1,    518,       1,    0}, //  02 Back
    {  3,  4,   2,    318,       3,    0}, //  03 Back
    {  4,  1,   0,    411,       4,    0}, //  04 Back
    {  5,155,   0,      0,       0,    0}, //  05 Back
    {  6,  0,   2,    473,       5,    0}, //  06 Back
    {  7,  7,   0,    417,       6,    0}, //  07 Back
    {  8,  5,   1,    584,       7,    0}, //  08 Back
    {  9,  0,   0,      0,       0,    0}, //  09 Back
    { 10,  6,   0,    645,       8,    0}, //  10 Back
    { 11,  7,   1,    318,       9,    0}, //  11 Back
    { 12,  5,   1,    587,      29,    0}, //  12 Back
    { 13, 18,   0,      0,       0,    0}, //  13 Back
    { 14,  8,   0,    626,       9,    0}, //  14 Back
    { 15,  8,   1,    630,      10,  305}, //  15 Back
    { 16,  8,   2,    629,      11,  306}, //  16 Back
    { 17,  8,   0,    613,      12,    0}, //  17 Back
    { 18, 20,   0,      0,       0,    0}, //  18 Back
    { 19,  3,   2,    450,      13,  307}, //  19 Back
    { 20,  4,   0,    318,      32,    0}, //  20 Back
    { 21,  2,   1,    341,      14,  308}, //  21 Back
    { 22,  2,   2,    338,      15,  309}, //  22 Back
    { 23,  2,   0,    532,      17,    0}, //  23 Back
    { 24,  6,   1,    645,      16,    0}, //  24 Back
    { 25, 24,   0,      0,       0,    0}, //  25 Back
    { 26,  0,   0,    426,      18,    0}, //  26 Back
    { 27,  0,   1,    475,      19,  310}, //  27 Back
    { 28, 11,   2,    615,      20,    0}, //  28 Back
    { 29,  0,   0,      0,       0,  311}, //  29 Back
    { 30, 26,   0,      0,       0,    0}, //  30 Back
    { 31,  3,   2,    504,      21,    0}, //  31 Back
    { 32,  4,   0,    318,       2,  312}, //  32 Back
    { 33,  1,   1,    494,      30,    0}, //  33 Back
    { 34,  0,   0,      0,       0,    0}, //  34 Back
    { 35,  6,   0,    645,      22,    0}, //  35 Back
    { 36,  1,   1,    469,      23,    0}, //  36 Back
    { 37, 12,   2,    598,      24,  313}, //  37 Back
    { 38,  9,   0,    603,      25,  314}, //  38 Back
    { 39,  7,   1,    405,      26,    0}, //  39 Back
    { 40, 10,   2,    607,      34,    0}, //  40 Back
    { 41,  2,   0,    364,      27,    0}, //  41 Back
    { 42, 46,   0,      0,       0,    0}, //  42 Back
    { 43,  0,   1,    393,      28,    0}, //  43 Back
    { 44,  4,   2,    318,      31,    0}, //  44 Back
    { 45,  5,   0,    584,      33,    0}, //  45 Back
    { 46,  0,   0,      0,       0,    0}, //  46 Back
  };

  // テーブルデータ参照用
  public enum eIndex
  {
    Label = 0,        // ショップ画面テーブル項目: 管理ID
    Bg,               // ショップ画面テーブル項目: 背景画像
    Bgm,              // ショップ画面テーブル項目: BGM
    Board,            // ショップ画面テーブル項目: Board
    /// <summary>
    /// A CastID can be shared: shops 11 and 14 both use 9. Values here run 0 to 34.
    /// </summary>
    CastID,           // ショップ画面テーブル項目: キャストID
    /// <summary>
    /// Card is 0 on most rows. The non-zero values, 304 to 314, rise with shop order.
    /// </summary>
    Card,             // ショップ画面テーブル項目: カード
  }
}
