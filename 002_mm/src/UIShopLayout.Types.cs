using UnityEngine;

public partial class UIShopLayout : MonoBehaviour
{
	// Shop work mode: NOP takes input, BUY runs the buy step.
	public enum SHOPTYPE_
	{
		NOP = 0,
		BUY,
	}
}
