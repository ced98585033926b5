/// <summary>
/// Shop quests, one row per quest (quest event id minus 800): label, reward item id, three needed
/// item ids, their three counts, stock, special. The first commit holds none of the table's values,
/// so every row is blank.
/// </summary>
class ShopQuestData
{
	public const int QUEST_MAX = 180;

	public static readonly ushort[,] QuestData = new ushort[QUEST_MAX, 10];
}
