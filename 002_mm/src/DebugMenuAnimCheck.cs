#if DEBUG || BTL_DEBUG_MENU

//=============================================================================
//アニメーションチェックメニュー
public class DebugMenuAnimCheck : DebugMenuObject
{
	// -------------------------------------------
	// DebugMenuObjectの継承クラス
	public DebugMenuAnimCheck( DebugAnimCheck inParentAnimCheck ) : base ( null ) { }

	//-------------------------------------------
	//メニュー初期化
	public override void InitDebugMenu ()
	{
	}

	//-------------------------------------------
	//メニュー更新
	public override void UpdateDebugMenu ()
	{
	}
}
#endif
