using UnityEngine;

/// <summary>
/// アニメーションチェック用
/// </summary>
public class DebugAnimCheck : MonoBehaviour
{
}
