/*
 * Holds a fixed table of localized, possibly multi-line display strings for a list of link
 * entries, selected by a numeric ID. The enum gives each entry its position, two parallel string
 * arrays hold the Japanese and English text at those positions, and GetMessage picks the array
 * from the global language setting and indexes into it. The enum and both arrays must keep the
 * same order and length for IDs to resolve to the matching text.
 */
using System;

public class LINK_MSG_ID
{
	/// <summary>
	/// Members take the implicit values 0 through 48, and these are the array indices. MAX equals
	/// 49, the entry count, so it can serve as an exclusive loop bound. A new member must be
	/// inserted before MAX, with a string added at the same position in both arrays.
	/// </summary>
	public enum LINK_MSG_IDL
	{
		MORE_APP_DALTALOR,
		MORE_APP_SLIDING,
		MORE_APP_FF,
		MORE_APP_CHAOS,
		MORE_APP_FF2,
		MORE_APP_SONG,
		MORE_APP_SANGA,
		MORE_APP_DEFENDERS,
		MORE_APP_VANGUARD,
		MORE_APP_FF13_GALLERY,
		MORE_APP_FF7_GALLERY,
		MORE_APP_CHAOS_IPAD,
		MORE_APP_CHOCOBO,
		MORE_APP_FF13_GALLERY_IPAD,
		MORE_APP_DEFENDERS_IPAD,
		MORE_APP_FF7_GALLERY_IPAD,
		MORE_APP_FULLMETAL_GALLERY,
		MORE_APP_VOICE,
		MORE_APP_MANA2,
		MORE_APP_GANGAN_ONLINE,
		MORE_APP_FF7_WALL_PAPER,
		MORE_APP_COMIC02_00,
		MORE_APP_COMIC02_01,
		MORE_APP_COMIC02_02,
		MORE_APP_COMIC02_03,
		MORE_APP_COMIC02_04,
		MORE_APP_COMIC02_05,
		MORE_APP_COMIC02_06,
		MORE_APP_COMIC02_07,
		MORE_APP_COMIC02_08,
		MORE_APP_CHAOS_RINGS_2,
		MORE_APP_IMAGINARY_RANGE,
		MORE_APP_DALTALOR_MAIL,
		MORE_APP_NATIVES,
		MORE_APP_CHRONO_TRIGGER,
		MORE_APP_NANASHI_APLLI,
		MORE_APP_774_DEATHS,
		MORE_APP_ITADAKI_STREET,
		MORE_APP_CRYSTAL_DEFENDERS_LITE,
		MORE_APP_DEUSEXS,
		MORE_APP_SANGA_LITE,
		MORE_APP_SONG_SAMMANER_LITE,
		MORE_APP_CHAOS_RINGS_II_IPAD,
		MORE_APP_IMAGINARY_RANGE_IPAD,
		MORE_APP_FFT_IPAD,
		MORE_APP_AND_MORE,
		MORE_APP_GUARDIAN_CROSS,
		MORE_APP_ANATA_LIBRALY,
		MORE_APP_MILLION_AUTHOR,
		MAX
	}

	/// <summary>
	/// Japanese text, one entry per enum member in declaration order (49 entries). Embedded newline
	/// characters split a title across display lines. Some positions hold empty strings, and
	/// callers receive those unchanged.
	/// </summary>
	public static readonly string[] _JP_ = new string[]
	{
		"SQUARE ZENVIVEL Co.,LTD.",
		"SLIDING HEROES",
		"FINAL FANTASY",
		"CHAOS RINGS",
		"FINAL FANTASY II",
		"ソングサマナー\n歌われぬ戦士の旋律\n：完全版",
		"国破れて山河あり",
		"CRYSTAL DEFENDERS",
		"VANGUARD STORM",
		"FINAL FANTASY XIII\nLarger-than-Life Gallery",
		"FINAL FANTASY VII \nADVENT CHILDREN\nCOMPLETE\nLarger-than-Life Gallery",
		"CHAOS RINGS for iPad",
		"Chocobo Panic",
		"FINAL FANTASY XIII \nLarger-than-Life Gallery\nfor iPad",
		"CRYSTAL DEFENDERS\n for iPad",
		"FINAL FANTASY VII\nADVENT CHILDREN\nCOMPLETE\nLarger-than-Life Gallery",
		"鋼の錬金術師Gallery",
		"ボイスファンタジー",
		"聖剣伝説2",
		"ガンガンONLINE (i)",
		"FINAL FANTASY VII\nCompilation Wallpaper",
		"ソウルイーターGallery",
		"ディシディア デュオデシム\nファイナルファンタジー\nLarger-than-Life Gallery",
		"DISSIDIA 012\nFINAL FANTASY AR",
		"Final Fantasy Ⅲ",
		"SUMMER STORY",
		"CHAOS RINGS_Ω",
		"FINAL FANTASY\nTACTICS 獅子戦争",
		"Final Fantasy Ⅲ\nfor iPad",
		"CHAOS RINGS_Ω\nfor iPad",
		"CHAOS RINGS_II",
		"Imaginary Range",
		"SQUARE ZENVIVEL\nCHARACTERS MAIL",
		"ネイティブが使う表現集",
		"クロノ・トリガー",
		"ナナシ ノ 或プリ",
		"774 DEATHS",
		"いただきストリート\nfor SMART PHONE\nわたしのお店にタッチして",
		string.Empty,
		string.Empty,
		string.Empty,
		string.Empty,
		"CHAOS RINGS_II\nfor iPad",
		"Imaginary Range HD",
		"FINAL FANTASY TACTICS\n獅子戦争 for iPad",
		"... and more.",
		"ガーディアンクルス",
		"アナタ図書館",
		"拡散性ミリオンアーサー"
	};

	/// <summary>
	/// English text in the same order and length as the Japanese array. Several positions that have
	/// Japanese text are empty here, so the same ID can give text in one language and an empty
	/// string in the other.
	/// </summary>
	public static readonly string[] _EN_ = new string[]
	{
		"SQUARE ZENVIVEL Co.,LTD.",
		"SLIDING HEROES",
		"FINAL FANTASY",
		"CHAOS RINGS",
		"FINAL FANTASY II",
		"SONG SUMMONER:\nThe Unsung Heroes - Encore",
		"Hills and Rivers Remain",
		"CRYSTAL DEFENDERS",
		"VANGUARD STORM",
		"FINAL FANTASY XIII\nLarger-than-Life Gallery",
		"FINAL FANTASY VII\nADVENT CHILDREN\nCOMPLETE\nLarger-than-Life Gallery",
		"CHAOS RINGS for iPad",
		"Chocobo Panic",
		"FINAL FANTASY XIII \nLarger-than-Life Gallery\nfor iPad",
		"CRYSTAL DEFENDERS\nfor iPad",
		"FINAL FANTASY VII\nADVENT CHILDREN\nCOMPLETE\nLarger-than-Life Gallery",
		"FULLMETAL ALCHEMIST\nGallery",
		"Voice Fantasy",
		"Secret of Mana",
		"GANGAN ONLINE(i)",
		"FINAL FANTASY VII\nCompilation Wallpaper",
		"SOUL EATER Gallery",
		"DISSIDIA 012\nFINAL FANTASY\nLarger-than-Life Gallery",
		"DISSIDIA 012\nFINAL FANTASY AR",
		"Final Fantasy Ⅲ",
		"SUMMER STORY",
		"CHAOS RINGS Ω",
		"FINAL FANTASY TACTICS:\nTHE WAR OF THE LIONS",
		"Final Fantasy Ⅲ\nfor iPad",
		"CHAOS RINGS Ω\nfor iPad",
		"CHAOS RINGS II",
		"Imaginary Range",
		"SQUARE ZENVIVEL\nCHARACTERS MAIL",
		"Phrases Used by \nNative English-Speakers",
		"CHRONO TRIGGER",
		string.Empty,
		"774 DEATHS",
		string.Empty,
		string.Empty,
		string.Empty,
		string.Empty,
		string.Empty,
		"CHAOS RINGS II\nfor iPad",
		"Imaginary Range HD",
		"FINAL FANTASY TACTICS:\nTHE WAR OF THE LIONS\nfor iPad",
		"... and more.",
		string.Empty,
		string.Empty,
		string.Empty
	};

	/// <summary>
	/// Expects an enum value cast to int. For example, (int)MORE_APP_FF2 is 4 and returns element 4
	/// of the chosen array. There is no range check, so a value outside 0 to 48 (including MAX)
	/// throws IndexOutOfRangeException.
	/// </summary>
	public static string GetMessage(int num)
	{
		// Only JP selects the Japanese array, and every other language type falls through to
		// English.
		if (Global.LanguageType == Global.eLanguageType.JP)
		{
			return LINK_MSG_ID._JP_[num];
		}
		return LINK_MSG_ID._EN_[num];
	}
}
