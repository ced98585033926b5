using UnityEngine;

/// <summary>
/// The field's cockpit frame: shown by Entry, taken away by Leave, switched to its scan look by
/// ScanMode.
/// </summary>
public class FieldCockpit : MonoBehaviour
{
	public bool isEntry { get; private set; }
	public bool isScanMode { get; private set; }

	private static FieldCockpit mFieldCockpit = null;
	public static FieldCockpit instance {
		get { return mFieldCockpit; }
	}

	void Awake()
	{
		mFieldCockpit = this;
	}

	public void Entry()
	{
		isEntry = true;
	}

	public void Leave()
	{
		isEntry = false;
	}

	public void ScanMode(bool inIsScan)
	{
		isScanMode = inIsScan;
	}

	public void Term()
	{
		isEntry = false;
		isScanMode = false;
	}
}
