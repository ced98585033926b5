/*
 * カード配布のIF
 */
public interface CardGameDealer
{
	/// <summary>
	/// Both flags have public setters, so code outside the dealer can change them too.
	/// </summary>
	bool IsEnd
	{
		get;
		set;
	}

	bool IsDealEnd
	{
		get;
		set;
	}

	void Destroy();

	bool Update();
}
