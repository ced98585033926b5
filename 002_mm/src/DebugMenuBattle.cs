using UnityEngine;

/// <summary>
/// DEBUGメニュー バトルシステム
/// </summary>
public class DebugMenuBattle : DebugMenuObject
{
	/// <summary>
	/// コンストラクタ.
	/// </summary>
	public DebugMenuBattle( DebugMenu inParentMenu ) : base( inParentMenu ) {
	}

	/// <summary>
	/// デバッグメニューの初期化.
	/// </summary>
	public override void InitDebugMenu()
	{
	}

	/// <summary>
	/// 更新
	/// </summary>
	public override void UpdateDebugMenu()
	{
	}

	/// <summary>
	/// パラメータのセットメニュー.
	/// </summary>
	public override void SetParamMenu()
	{
	}
}
