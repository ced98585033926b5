using UnityEngine;

public partial class FieldMapParts 
{
	/// <summary>
	/// Explicit parameterless constructor stays available even if other parts declare constructors.
	/// </summary>
	public FieldMapParts()
	{
	}
}
