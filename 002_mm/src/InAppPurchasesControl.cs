/*
 * Wraps a Java purchase plugin object, built through Unity's Android bridge, behind static methods
 * that the game polls. Initialize creates the plugin from the app package name and records whether
 * that worked. Each private underscore method forwards one call to the Java method of the same
 * name, and the public methods relay to those wrappers. Only the network check consults the
 * success flag; every other public call assumes Initialize has already set iabPlugin. Product and
 * transaction results come back as raw ints and are turned into the two enums declared here.
 */
using System;

using UnityEngine;

public class InAppPurchasesControl {

	// StoreKit状態フラグ
	private const int StateStoreKit_Open					= 0x00000001;	// オープン
	private const int StateStoreKit_GetProductInfos			= 0x00000002;	// 製品情報取得している
	private const int StateStoreKit_GetProductInfos_Error	= 0x00000004;	// 製品情報取得失敗
	private const int StateStoreKit_GetProductInfos_Complite= 0x00000008;	// 製品情報取得成功
	private const int StateStoreKit_GetProductInfos_Restored= 0x00000010;	// 再開
	private const int StateStoreKit_BootConnectNetwork		= 0x00100000;	// 起動時にネットワークに接続中

	public enum eGetProductInfoResult {
		None	= 0,
		Complite,
		Invalid,
	}

	public enum eTransactionState {
		None	= 0,
		Purchasing,
		Complite,
		Failed,
		Restored,
	}

	/// <summary>
	/// Set by Initialize: true only when the plugin object was constructed without an exception.
	/// </summary>
	private static bool pluginEnabled = false;

	// プラグイン参照用ハンドラ
	public static AndroidJavaObject iabPlugin=null;

	private static void _OpenInAppPurchaseHelper(){
		iabPlugin.CallStatic("_openInAppPurchaseHelper");
	}
	private static void _CloseInAppPurchaseHelper(){
		iabPlugin.CallStatic("_closeInAppPurchaseHelper");
	}
	private static void _PauseNotifier(bool inIsPause){
		iabPlugin.CallStatic("_pauseNotifier", new object[]{ inIsPause });
	}
	private static void _StopInAppPurchaseHelper(){
		iabPlugin.CallStatic("_stopInAppPurchaseHelper");
	}
	private static bool _IsCheckEnableNetwork(){
		return iabPlugin.CallStatic<bool>("_isCheckEnableNetwork");
	}
	private static bool _IsCheckEnableInAppPurchase() {
		return iabPlugin.CallStatic<bool>("_isCheckEnableInAppPurchase");
	}
	private static int _GetStoreKitState(){
		return iabPlugin.CallStatic<int>("_getPluginState");
	}

	private static void _GetProductInfo(){
		iabPlugin.CallStatic("_getProductInfo");
	}
	private static bool _IsGetProductInfo(){
		return iabPlugin.CallStatic<bool>("_isGetProductInfo");
	}

	private static string _GetProductPrice(int inIndex){
		return iabPlugin.CallStatic<string>("_getProductPrice",new object[]{ inIndex });
	}

	private static void _InAppPurchaseStart(int inIndex){
		iabPlugin.CallStatic("_inAppPurchaseStart", new object[]{ inIndex } );	// 購入開始時に指定
	}

	private static void _RestoreStart(){
		iabPlugin.CallStatic("_restoreStart");
	}

	private static int _GetTransactionState(){
		return iabPlugin.CallStatic<int>("_getTransactionState");
	}
	private static void _ResetTransaction(){
		iabPlugin.CallStatic("_resetTransaction");
	}

	private static int _GetComplitePDLCID(){
		return iabPlugin.CallStatic<int>("_getCompletePDLCID");
	}

	private static int _GetRestoredPDLCFlag(){
		return iabPlugin.CallStatic<int>("_getRestoredPDLCFlag");
	}

	/// <summary>
	/// If the constructor throws, pluginEnabled stays false and iabPlugin is left at its previous
	/// value, because the assignment never completes.
	/// </summary>
	public static void Initialize(){
		try {
			iabPlugin = new AndroidJavaObject( Global.mPackageName + ".iab.PurchasePlugin" );
		}
		catch( System.Exception ){
			pluginEnabled = false;
			return;
		}
		pluginEnabled = true;
	}

	public static void OpenInAppPurchaseHelper(){
		_OpenInAppPurchaseHelper();
	}

	public static void CloseInAppPurchaseHelper(){
		_CloseInAppPurchaseHelper();
	}
	public static void PauseNotifier(bool inIsPause){
		_PauseNotifier(inIsPause);
	}

	public static void StopInAppPurchaseHelper(){
		_StopInAppPurchaseHelper();
	}

	public static bool IsCheckEnableNetwork(){
		// Without a working plugin this reports no network instead of calling into Java.
		if( pluginEnabled ){
			return _IsCheckEnableNetwork();
		}
		return false;
	}

	public static bool IsCheckEnableInAppPurchase() {
		return _IsCheckEnableInAppPurchase();
	}


	public static void GetProductInfos(){
		_GetProductInfo();
	}

	// 取得状態の取得
	public static eGetProductInfoResult GetProductInfoState() {
		eGetProductInfoResult ret = eGetProductInfoResult.None;

		// A finished fetch takes priority over any state bits, and the state word is read only
		// when the fetch is not finished. Example: state 0x6 contains the error bit, 6 & 4 = 4 >
		// 0, so the result is Invalid; state 0x2 gives 2 & 4 = 0 and the result stays None.
		if( _IsGetProductInfo() ) {
			ret = eGetProductInfoResult.Complite;
		}
		else {
			int iOsStatus = _GetStoreKitState();
			if( ( iOsStatus & StateStoreKit_GetProductInfos_Error ) > 0 ) {
				ret = eGetProductInfoResult.Invalid;
			}
		}
		return ret;
	}

	public static string GetProductPrice(int inIndex){
		return _GetProductPrice(inIndex);
	}


	public static void InAppPurchaseStart( int inPDLC_ID ){
		_InAppPurchaseStart( inPDLC_ID );
	}

	public static void RestoreStart(){
		_RestoreStart();
	}
	public static eTransactionState GetTransactionState() {
		eTransactionState ret = eTransactionState.None;
		// Plugin codes 0 to 4 map in order onto the enum; any other code matches no case and
		// returns None.
		switch( _GetTransactionState() ) {
		case 0:	ret = eTransactionState.None;				break;
		case 1:	ret = eTransactionState.Purchasing;			break;
		case 2:	ret = eTransactionState.Complite;			break;
		case 3:	ret = eTransactionState.Failed;				break;
		case 4:	ret = eTransactionState.Restored;			break;
		}
		return ret;
	}

	public static int GetComplitePDLCID(){
		return _GetComplitePDLCID();
	}

	public static int GetRestoredPDLCFlag(){
		return _GetRestoredPDLCFlag();
	}

	public static void ResetTransaction(){
		_ResetTransaction();
	}

}
