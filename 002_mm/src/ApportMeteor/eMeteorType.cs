namespace ApportMeteor
{
	/// <summary>
	/// Meteor size; ApportMeteorTask indexes its parameter table by it.
	/// </summary>
	public enum eMeteorType
	{
		Small,
		Large,
	}
}
