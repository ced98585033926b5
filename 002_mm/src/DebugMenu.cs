using UnityEngine;

/// <summary>
/// デバッグメニュークラス.
/// </summary>
public class DebugMenu : MonoBehaviour {
}
