namespace BattleCircleCheck
{
	/// <summary>
	/// Outcome of a CircleCheck: None while it runs.
	/// </summary>
	public enum eResult
	{
		None,
		Success,
		Failed,
		TimeUp,
	}
}
