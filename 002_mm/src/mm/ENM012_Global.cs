/*
 * Holds static fields, shared by all instances rather than per component.
 */
using UnityEngine;

namespace mm
{
    public class ENM012_Global : MonoBehaviour
    {
		public static int _Enm012_BossSeqID;
		public static float _Enm012_BossSeqChgTimer;
		public static int _Enm012_BossSeqChgDmg;
	}
}
