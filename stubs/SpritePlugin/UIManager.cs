// Stand-in for the sprite and button plug-in: the object that hands touches to the controls (each control here checks its own).
using UnityEngine;

public class UIManager : MonoBehaviour
{
}
