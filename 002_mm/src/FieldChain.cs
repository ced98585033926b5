using UnityEngine;

/// <summary>
/// The chain count of noise symbols taken on in a row, shown while a chain is on.
/// </summary>
public class FieldChain : MonoBehaviour
{
	public int chain { get; private set; }
	public bool isEntry { get; private set; }

	private static FieldChain mFieldChain = null;
	public static FieldChain instance {
		get { return mFieldChain; }
	}

	void Awake()
	{
		mFieldChain = this;
	}

	public void Entry(int inChain)
	{
		chain = inChain;
		isEntry = true;
	}

	public void Leave()
	{
		isEntry = false;
	}

	public void Term()
	{
		isEntry = false;
		chain = 0;
	}
}
