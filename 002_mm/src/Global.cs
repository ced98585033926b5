/*
 * Holds game-wide state in one component that survives scene loads. Awake stores the instance in
 * the static mGlobal, picks Japanese or English from the system language and creates the player,
 * battle, field and misc parameter objects. The static getters and setters then hand those objects
 * out. Start fixes the frame rate and reads the Android files directory that asset paths are built
 * on, and Update adds elapsed time to the player's total play time. The parameter getters, setters
 * and GetLanguageFolder dereference mGlobal, so they throw NullReferenceException until Awake has
 * run.
 */
using UnityEngine;

public class Global : MonoBehaviour
{
	/// <summary>
	/// JP, JAPANESE and japanese have the same value as JA, so switches and comparisons treat them
	/// as JA; JA and EN are the only distinct values.
	/// </summary>
	public enum eLanguageType
	{
		JA,
		EN,
		JP = JA,
		JAPANESE = JA,
		japanese = JA,
	}

	/// <summary>
	/// Size of the field's noise symbol handle table: the count tables give up to 34 random
	/// symbols a map, and fixed and flag symbols come on top.
	/// </summary>
	public const int NOISE_LIMIT = 64;
	/// <summary>
	/// Static, so it can be read before any instance exists, with JA as the default; Awake
	/// overwrites it from the system language.
	/// </summary>
	public static eLanguageType LanguageType = eLanguageType.JA;	//言語設定
	//====================================================================
	//	再生パラメータ
	//====================================================================
	private PlayerParam mPlayerParam;
	//戦闘用パラメータ
	private BattleParam mBattleParam;
	//フィールド用パラメータ
	private FieldParam mFieldParam;
	//その他のパラメータ
	private MiscParam mMiscParam;
    //静的インスタンス
	public static Global mGlobal;
	//
	public string mVersion = "2011/10/14 : b";
	//カメラフェード
	private static CameraFade mCameraFade;

	//====================================================================
	//====================================================================
	public static bool IsOneceTryAuthentication
	{
		get;
		set;
	}
	
	/// <summary>
	/// MovieManager appends .Utilities to this to reach its Android helper class.
	/// </summary>
	public static string mPackageName = "com.lanritix.android_googleplay.subarashikikonosekai_solo";
	
	/// <summary>
	/// Set only by LanguageDistinction and null until that runs, so resource paths depend on Awake
	/// having called it.
	/// </summary>
	public string LanguageString
	{
		get;
		private set;
	}

	//====================================================================
	//	座標系
	//====================================================================
	/// <summary>
	/// UIホイールのドラッグ状況
	/// </summary>
	public static bool GUIMoveH
	{
		get;
		set;
	}

	/// <summary>
	/// カーソル位置
	/// </summary>
	public static int UIMenuParam
	{
		get;
		set;
	}

	//====================================================================
	//	カメラ
	//====================================================================
	/// <summary>
	/// カメラフェードインスタンス取得
	/// </summary>
	public static CameraFade CameraFade
	{
		get
		{
			return mCameraFade;
		}
	}

	/// <summary>
	/// カメラサイズ
	/// Scene上では420だが、1024*768上では480で出す必要があるため
	/// </summary>
	public float CameraSize
	{
		get;
		set;
	}
	
	/// <summary>
	/// 画像やテキスト格納パス
	/// </summary>
	public static string AndroidAssetPath
	{
		// Null until Start has run; outside the editor GetAssetBundleBasePath builds every path on
		// this value.
		get;
		set;
	}

	//-----------------------------------------------------
	//	Awake
	//-----------------------------------------------------
	void Awake()
	{
		// The static instance is assigned first so later code can use the getters, and
		// DontDestroyOnLoad keeps this component and its parameter references alive across scene
		// changes.
		mGlobal = this;
		DontDestroyOnLoad(gameObject);

		//Android
		LanguageType = eLanguageType.JA;
		// Any system language other than Japanese falls back to English; for example, French gives
		// EN.
		if(Application.systemLanguage == SystemLanguage.Japanese)
		{	// 日本語
			LanguageType = eLanguageType.JA;
		}
		else
		{	// それ以外
			LanguageType = eLanguageType.EN;
		}

		// Must follow the language choice, because it copies LanguageType into LanguageString,
		// which resource paths use.
		LanguageDistinction();
		
		mCameraFade = GetComponent("CameraFade") as CameraFade;
		
		// New parameter objects are created on every Awake; the Set methods below can later
		// replace the player, field and misc objects wholesale.
		mPlayerParam = new PlayerParam();
		mBattleParam = new BattleParam();
		mFieldParam = new FieldParam();
		mMiscParam = new MiscParam();

		CalcCamera cc = GetComponentInChildren< CalcCamera >();
		Camera cam = cc.GetComponent< Camera >();
		if( cam.pixelWidth >= 1024 )
			CameraSize = 480;
		else
			CameraSize = 420;

		CameraSize = 420;
	}

	// X////////////////////////////////////////
	// Start
	//
	// [説明]
	// 開始処理
	//
	// [引数]
	// なし
	//
	// [返り値]
	// void
	//
	// ////////////////////////////////////X
	//-----------------------------------------------------
	//	Start
	//-----------------------------------------------------
	void Start()
	{
		Application.targetFrameRate = 60;
		
		// Asks the current Android activity for its internal files directory; the using block
		// disposes the Java class handle afterwards.
		using (var player = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			var activity = player.GetStatic<AndroidJavaObject>("currentActivity");
			var files = activity.Call<AndroidJavaObject>("getFilesDir");
			AndroidAssetPath = files.Call<string>( "getPath" );	// パスがかえってくる(.../files)
		}
	}

	// X////////////////////////////////////////
	// Update
	//
	// [説明]
	// 更新処理
	//
	// [引数]
	// なし
	//
	// [返り値]
	// void
	//
	// ////////////////////////////////////X
	//-----------------------------------------------------
	//	Update
	//-----------------------------------------------------
	void Update()
	{
		// Play time grows by the frame's seconds and is held at 3600000, which is 1000 hours. For
		// example, 3599999.99 plus a 0.02 frame is clamped to 3600000, and after that no more time
		// is added.
		if (mPlayerParam.TotalPlayTime < 3600000f)
		{
			mPlayerParam.TotalPlayTime += Time.deltaTime;
			if (mPlayerParam.TotalPlayTime >= 3600000f)
			{
				mPlayerParam.TotalPlayTime = 3600000f;
			}
		}
	}

	public void LanguageDistinction()
	{
		// The alias members take the JA case; a value other than JA or EN leaves LanguageString
		// unchanged.
		switch (LanguageType)
		{
			case eLanguageType.JA:
				LanguageString = "JA";
				break;
			case eLanguageType.EN:
				LanguageString = "EN";
				break;
		}
	}
	
	//====================================================================
	//	静的パラメータ
	//====================================================================
	/// <summary>
	/// 各パラメータ参照
	/// </summary>
	public static Global GetVariable
	{
		get
		{
			return mGlobal;
		}
	}
	
	/// <summary>
	/// 再生情報
	/// </summary>
	/// <returns></returns>
	public static PlayerParam GetPlayerParam()
	{
		return mGlobal.mPlayerParam;
	}
	
	/// <summary>
	/// 戦闘用情報
	/// </summary>
	/// <returns></returns>
	public static BattleParam GetBattleParam()
	{
		return mGlobal.mBattleParam;
	}
	
	/// <summary>
	/// フィールド遷移用情報
	/// </summary>
	/// <returns></returns>
	public static FieldParam GetFieldParam()
	{
		return mGlobal.mFieldParam;
	}
	
	/// <summary>
	/// その他の情報
	/// </summary>
	/// <returns></returns>
	public static MiscParam GetMiscParam()
	{
		return mGlobal.mMiscParam;
	}

	/// <summary>
	/// 各パラメータ上書き
	/// </summary>
	public static void SetPlayerParam(PlayerParam param)
	{
		// Only the reference is replaced, so objects fetched earlier through the getter still
		// point at the old instance.
		mGlobal.mPlayerParam = param;
	}
	public static void SetFieldParam(FieldParam param)
	{
		mGlobal.mFieldParam = param;
	}
	public static void SetMiscParam(MiscParam param)
	{
		mGlobal.mMiscParam = param;
	}

	//リソースの言語依存フォルダを自動的に取得する
	public static string GetLanguageFolder(string inName)
	{
		// Example: with LanguageString EN and name Title, the result is
		// Resource/Language/EN/Title.
		return "Resource/Language/" + mGlobal.LanguageString + "/" + inName; 
	}

	/// <summary>
	/// fps誤魔化しをしているか
	/// </summary>
	public static bool IsGetLowFPSTarget()
	{
		return false;
	}

	public static void SetTargetFPS()
	{
	}

	public static void ClearTargetFPS()
	{
	}

	public static string GetAssetBundleBasePath()
	{
		// In the editor the base is two folders above the project's Assets folder. On a device it
		// is the files directory from Start plus /assets/, for example .../files/assets/, and
		// MovieManager appends Movie/ file names to it.
		if (Application.isEditor)
		{
			//EditorよりAssetsまでのパスを指定
			return Application.dataPath + "/../../";
		}
		return AndroidAssetPath + "/assets/";
	}
}
