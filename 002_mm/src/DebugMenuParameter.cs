using UnityEngine;

/// <summary>
/// DEBUGメニュー パラメータ
/// </summary>
public class DebugMenuParameter : DebugMenuObject
{
	/// <summary>
	/// コンストラクタ.
	/// </summary>
	public DebugMenuParameter( DebugMenu inParentMenu ) : base( inParentMenu ) {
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
