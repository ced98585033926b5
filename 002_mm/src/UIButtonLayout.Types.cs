using UnityEngine;

public partial class UIButtonLayout : MonoBehaviour
{
	// Item list filter; the values are the ITEMCTGR_ numbers.
	private enum eItemSortKind
	{
		ALL = ITEMCTGR_ALL,
	}
}
