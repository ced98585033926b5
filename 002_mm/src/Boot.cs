/*
 * Sets a 60 fps target, initialises platform, purchase and Google Play services, then loads the
 * Global scene and adds UI_Title on top.
 */
using UnityEngine;

public class Boot : MonoBehaviour
{
	void Awake()
	{
		Application.targetFrameRate = 60;

		//　GameKit機能の初期化
		CommRaw.GameKitControl.Initialize();

		// インアプリ課金機能
		InAppPurchasesControl.Initialize();

		// GooglePlay利用準備
		GooglePlayGames.PlayGamesPlatform.Activate();
	}
	
	// Use this for initialization
	private void Start()
	{
		Utility.ChangeLoadLevel("Global");
		Utility.ChangeLoadLevelAdditive("UI_Title");
	}
}
