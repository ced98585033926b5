#if DEBUG || BTL_DEBUG_MENU


public class DebugBattlePauseMenu : DebugMenuObject
{
	enum ePauseMenuID
	{
		ePlayerInfo = 0,	//戦闘結果メニュー
		eEnemyInfo,			//戦闘結果メニュー
		ePlayerInv,			//戦闘結果メニュー
		eEnemyInv,			//戦闘結果メニュー
		eBadge,				//バッジ
		eBattleSkip,		//バトルスキップ
		eEnemyDying,    	//雑魚撤退
	}

	// -------------------------------------------
	private DebugRootList PauseMenuList	{ get; set; }	//デルグメニューリスト

	// -------------------------------------------
	// DebugMenuObjectの継承クラス
	public DebugBattlePauseMenu () : base( null )	{}


	// ===========================================
	// ---- public below ----------

	//メニュー解放処理
	public override void ReleaseDebugMenu ()
	{
	}

	//メニュー初期化
	public override void InitDebugMenu ()
	{
	}

	//メニュー更新処理
	public override void UpdateDebugMenu ()
	{
	}

	//値読み込み
	public override void SetParamMenu ()
	{

	}
}
#endif
