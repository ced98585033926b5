using UnityEngine;
using System;

public class FPSDraw : MonoBehaviour {

	/// <summary>
	/// 前回の時間.
	/// </summary>
	private float PrevTime { get; set; }

	/// <summary>
	/// FPSを更新する時間.
	/// </summary>
	public float gUpdateInterval = 0.5f;
	
	/// <summary>
	/// フレーム数.
	/// </summary>
	private int frames;

	/// <summary>
	/// BGM名.
	/// </summary>
	public string BgmName { get; set; }

	/// <summary>
	/// EnableAudioの名前.
	/// </summary>
	public string Shake { get; set; }

	/// <summary>
	/// 文章表示用.
	/// </summary>
	public static string logMsg { get; set; }

	/// <summary>
	/// enableのログ情報を表示する.
	/// </summary>
	public static bool isEventLog { get; set; }

	/// <summary>
	/// フェードカラーのα値.
	/// </summary>
	public float FadeColorAlpha { get; set; }

	/// <summary>
	/// The s FP sdraw.
	/// </summary>
	private static	FPSDraw	sFPSDraw = null;

	/// <summary>
	/// This class instance.
	/// </summary>
	public static	FPSDraw	Instance {
		get {
			return sFPSDraw;
		}
	}

	void Awake()
	{
		//重複しないように(念のため)
		if ( sFPSDraw != null ) {
			// The older instance's whole GameObject is destroyed, and Instance is taken over by
			// this one.
			Destroy ( sFPSDraw.gameObject );
		}

		// BGM名の初期化をする.
		BgmName = "Nothing";

		sFPSDraw = this;

	}


	/// <summary>
	/// 生成
	/// </summary>
	void Start () {

		// Without a GUIText the component disables itself, so Update never touches a missing
		// guiText.
		if (!this.guiText) {
			this.enabled = false;
			return;
		}
		PrevTime = Time.realtimeSinceStartup;
		DontDestroyOnLoad( this.gameObject );
	}

	/// <summary>
	/// 更新
	/// </summary>
	void Update() {
		++frames;
		float timenow = Time.realtimeSinceStartup;
		// The overlay refreshes only after gUpdateInterval seconds of real time. For example, 30
		// frames over 0.5 seconds shows 60.00.
		if( timenow - PrevTime >= this.gUpdateInterval ){

				// FPS
			this.guiText.text = "[FPS] :" + ((float)frames / (timenow - PrevTime)).ToString ("f2") + "\n";
				// フレーム数
			this.guiText.text += "[FRAME] :" + Time.frameCount + "\n";

				// GC数
			this.guiText.text += "[CollectCount] :" + GC.CollectionCount(0) + "\n";
				//アプリケーションで確保しているメモリ量
			this.guiText.text += "[GetTotalMemory] :" + ShowMegaByte(GC.GetTotalMemory(false)) + "MB\n";

			// 文章表示用.
			if(isEventLog==true){
				this.guiText.text += logMsg;
			}

			// Takes the time again instead of reusing timenow, so the time spent building the
			// strings is left out of the next interval.
			PrevTime = Time.realtimeSinceStartup;
			frames = 0;
		}
		
	}
	
	/// <summary>
	/// メガバイトを表示する.
	/// </summary>
	float ShowMegaByte(Int64 memByte)
	{
		// Divides by 2^20; 3,145,728 bytes shows as 3.
		return memByte / Mathf.Pow (2f, 20f);
	}
}
