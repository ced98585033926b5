using UnityEngine;

/// <summary>
/// DEBUGメニュー バトル用リザルトシステム
/// </summary>
public class DebugMenuResult : MonoBehaviour
{

	/// <summary>
	/// DEBUGメニュー バトルリザルト生成クラス
	/// </summary>
	private class	DebugMenuResultCreate : DebugMenuObject
	{
		/// <summary>
		/// Passes null as the parent, so DebugMenuParent is always null in this subclass.
		/// </summary>
		public DebugMenuResultCreate() : base( null )
		{
		}

		/// <summary>
		/// 初期化処理を行う
		/// </summary>
		public override void InitDebugMenu()
		{
			return;
		}

		/// <summary>
		/// 更新
		/// </summary>
		public override void UpdateDebugMenu()
		{
			return;
		}
	}
}
