/*
 * Drives the expansion file (OBB) download screen through the Google Play downloader plugin. Start
 * widens the orthographic camera on taller screens, finds the UI objects by name and, when a main
 * OBB already exists, goes straight to the Sampling scene; otherwise it keeps a marker object
 * alive across scene loads and begins a fade-in. Update then runs a small state machine (FADEIN,
 * then WAIT, then FADEOUT) that fades the UI materials, and it asks for the OBB path again every
 * frame. While no main OBB exists it shows the download button and calls FetchOBB when a touch is
 * released inside it. Once a main OBB exists it shows the start button instead, and releasing a
 * touch on that button starts the fade-out that loads Sampling.
 */
using UnityEngine;
using System;
using System.Linq;
//*******************************************************************
//obbダウンロード
//*******************************************************************
public class DownloadObb : MonoBehaviour 
{
	//定数
	private const float MAIN_FRAME_DISTANCE = 16.0f;		//メインフレームの開きの幅
	/// <summary>
	/// Fades move at 1 / MAX_FADE_TIME per second, so a full fade from 0 to 1 takes 0.5 s.
	/// </summary>
	private const float MAX_FADE_TIME = 0.5f;				//フェードにかける最大時間
	//フェードステート
	public enum EState{
		NONE,			//初期化のみ
		FADEIN,			//フェードイン
		WAIT,			//ダウンロードとゲーム開始待ち
		FADEOUT,		//フェードアウト
		END,			//終了
	};
	//プロパティ
	public EState		State{get;set;}					//ステータス
	public float		Alpha{get;set;}					//アルファ
	public float		FrameAlpha{get;set;}			//フレームのアルファ
	/// <summary>
	/// Once this is true, Update returns at once and the screen stops all processing.
	/// </summary>
	public bool 		IsMainExpansionFile{get; set;}	//MainOBBがあるかどうか
	public bool 		IsPatchExpansionFile{get; set;}	//LimitOBBがあるかどうか
	
	//UIオブジェクト関連
	public GameObject 	Back {get; private set;}				//背景
	public GameObject 	TitleBase {get; private set;}			//タイトルベース
	public GameObject 	LeftFrame {get; private set;}			//左フレーム
	public GameObject 	RightFrame {get; private set;}			//右フレーム
	public GameObject 	OffDownloadButton {get; private set;}	//オフダウンロードボタン
	public GameObject 	OnDownloadButton {get; private set;}	//オンダウンロードボタン
	public GameObject 	OffGameStartButton {get; private set;}	//オフゲームスタートボタン
	public GameObject 	OnGameStartButton {get; private set;}	//オンゲームスタートボタン
	public GameObject 	Foundation {get; private set;}			//土台
	public TextMesh 	DiscriptionText { get; private set; }	//説明文

	//初期化
	void Start () 
	{
		//縦長の画面ではカメラサイズを広げる
		float screen_ratio = (float)Screen.height / (float)Screen.width;
		// The camera grows only when height / width is above 2/3; for example 1024x768 gives 0.75
		// and is enlarged, while 960x640 gives exactly 2/3 and keeps its size.
		float checkResolution = 2.0f / 3.0f;
		if(screen_ratio > checkResolution ){
			camera.orthographicSize = 380.0f;
		}		
	
		//UIオブジェクトの取得
		Back = GameObject.Find("BackGround");
		TitleBase = GameObject.Find("TitleBase");
		LeftFrame = GameObject.Find("Left Frame");
		RightFrame = GameObject.Find("Right Frame");
		OffDownloadButton = GameObject.Find("Off DownloadButton");
		OnDownloadButton = GameObject.Find("On DownloadButton");
		OffGameStartButton = GameObject.Find("Off GameStartButton");
		OnGameStartButton = GameObject.Find("On GameStartButton");
		Foundation = GameObject.Find("Foundation");
		DiscriptionText = GameObject.Find("Discription").GetComponent<TextMesh>();
		// The start buttons begin invisible because FADEIN fades only the background, title, text,
		// download buttons, foundation and frames.
		OffGameStartButton.renderer.material.color = new Color(255.0f,255.0f,255.0f,0);//あらかじめ透明状態で設置しておく
		OnGameStartButton.renderer.material.color = new Color(255.0f,255.0f,255.0f,0);//あらかじめ透明状態で設置しておく
			
		//OBB情報の取得
		string expPath = GooglePlayDownloader.GetExpansionFilePath();
		string mainPath = GooglePlayDownloader.GetMainOBBPath(expPath);
		string patchPath = GooglePlayDownloader.GetPatchOBBPath(expPath);
		
		//OBBファイルがあったとき
		if(mainPath != null){
			IsMainExpansionFile = true;
			
			//各種必要な物を初期化
			Finalize();
			Application.LoadLevel("Sampling");
		}else{
			//絶対に消えないゲームオブジェクトを作成,DontDestroyOnLoadをつけておけば、後は以下の様に名前で検索すれば良い
			DontDestroyOnLoad(GameObject.Find("OBBSceneCheckObject"));
		}
		//アップデートOBBがあったときの設定
		if(patchPath != null){
			IsPatchExpansionFile = true;
		}
		//ダウンロードOBBだけの場合
		if(mainPath == null){
			//フェードイン状態からスタートさせる
			State = EState.FADEIN;
		}
	}

	//終了処理
	void Finalize(){
		// NONE falls into the default branch of Update's switch, so the fades stop.
		State = EState.NONE;
		Alpha = 0;
		FrameAlpha = 0;
	}
	
	//更新
	void Update () 
	{
		//OBBファイルがあるとき
		if(IsMainExpansionFile == true)return;
		
		//ステータスごとの更新処理
		switch (State) {
			//フェードイン中の場合
			case EState.FADEIN:
			{
				//文章をセット
				if(Application.systemLanguage == SystemLanguage.Japanese){
					DiscriptionText.text = "ゲームをプレイするためには\nデータのダウンロードが必要です\nダウンロードボタンを押してください";
				}else{
					DiscriptionText.text = "You must update to play this game.\nPress the download button to continue.";
				}
				//アルファを増加させる
				Alpha += Time.deltaTime * (1.0f / MAX_FADE_TIME);
				FrameAlpha += Time.deltaTime * (1.0f / MAX_FADE_TIME);
				// Alpha and FrameAlpha both start at 0 and rise by the same amount, so both reach
				// 1 in the same frame; at 60 fps each frame adds about 0.033, and WAIT is reached
				// after about 30 frames.
				if(Alpha >= 1.0f){
					Alpha = 1.0f;
					State = EState.WAIT;
				}
				if(FrameAlpha >= 1.0f){
					FrameAlpha = 1.0f;
				}
				//各UIにアルファ情報を送る
				Back.renderer.material.color = new Color(Alpha,Alpha,Alpha,Alpha);
				TitleBase.renderer.material.color = new Color(Alpha,Alpha,Alpha,Alpha);
				DiscriptionText.renderer.material.color = new Color(Alpha,Alpha,Alpha,Alpha);
				OffDownloadButton.renderer.material.color = new Color(Alpha,Alpha,Alpha,Alpha);
				OnDownloadButton.renderer.material.color = new Color(Alpha,Alpha,Alpha,Alpha);
				Foundation.renderer.material.color = new Color(Alpha,Alpha,Alpha,Alpha);
				// The frames use FrameAlpha, and every material gets the same value in RGB and
				// alpha, so the UI fades in from black as well as from transparent.
				LeftFrame.renderer.material.color = new Color(FrameAlpha,FrameAlpha,FrameAlpha,FrameAlpha);
				RightFrame.renderer.material.color = new Color(FrameAlpha,FrameAlpha,FrameAlpha,FrameAlpha);
			}
			break;
			
			//ボタン入力待ちの場合
			case EState.WAIT:
			{
				//なにもしない
			}
			break;
			
			//フェードアウト中の場合
			case EState.FADEOUT:
			{	
				//アルファを減少させる
				Alpha -= Time.deltaTime * (1.0f / MAX_FADE_TIME);
				FrameAlpha -= Time.deltaTime * (1.0f / MAX_FADE_TIME);
				// Finalize sets Alpha and FrameAlpha back to 0, so the colour writes below use 0
				// in the frame the scene load is requested.
				if(Alpha <= 0.0f){
					//各種必要な物を初期化
					Finalize();
					Application.LoadLevel("Sampling");
				}
				//各UIにアルファ情報を送る
				Back.renderer.material.color = new Color(Alpha,Alpha,Alpha,Alpha);
				TitleBase.renderer.material.color = new Color(Alpha,Alpha,Alpha,Alpha);
				DiscriptionText.renderer.material.color = new Color(Alpha,Alpha,Alpha,Alpha);
				// The fade-out covers the start buttons instead of the download buttons, which the
				// WAIT handling in the completed branch has already set to alpha 0.
				OffGameStartButton.renderer.material.color = new Color(Alpha,Alpha,Alpha,Alpha);
				OnGameStartButton.renderer.material.color = new Color(Alpha,Alpha,Alpha,Alpha);
				Foundation.renderer.material.color = new Color(Alpha,Alpha,Alpha,Alpha);
				LeftFrame.renderer.material.color = new Color(FrameAlpha,FrameAlpha,FrameAlpha,FrameAlpha);
				RightFrame.renderer.material.color = new Color(FrameAlpha,FrameAlpha,FrameAlpha,FrameAlpha);
			}
			break;

			//その他の場合
			default:
			break;
		}
	
		//OBBファイルがあるとき
		if(IsMainExpansionFile == true)return;

		//OBB情報の取得
		string expPath = GooglePlayDownloader.GetExpansionFilePath();
		
		//有効なダウンロードファイルが無かったとき
		if(expPath == null){
			
		}else{
			
		// The main OBB path is checked every frame, so the screen switches to the start button as
		// soon as the download has produced the file; when expPath is null nothing below runs.
		string mainPath = GooglePlayDownloader.GetMainOBBPath(expPath);
		//OBBファイルがみつからなかったときの処理
		if(mainPath == null){
			//スクリーン座標とワールド座標には変換が必要
			//言語で分岐
			if(Application.systemLanguage == SystemLanguage.Japanese){
				DiscriptionText.transform.localPosition = new Vector3(58.0f,156.0f,0.4f);
				DiscriptionText.text = "ゲームをプレイするためには\nデータのダウンロードが必要です\nダウンロードボタンを押してください";
			}else{
				DiscriptionText.transform.localPosition = new Vector3(57.0f,140.0f,0.4f);
				DiscriptionText.text = "You must update to play this game.\nPress the download button to continue.";
			}
			// The hit rectangle is the button's local position plus or minus half its local scale;
			// for example, position (0,-100) with scale (200,80) gives x from -100 to 100 and y
			// from -140 to -60, and it is compared with the touch's world position.
			Vector3 buttonPos = OffDownloadButton.transform.localPosition;
			Vector3 buttonSize = OffDownloadButton.transform.localScale;
			//ボタンのタッチ判定をとる
			Rect hitAreaRect = new Rect(buttonPos.x - buttonSize.x / 2, buttonPos.y - buttonSize.y / 2, buttonSize.x, buttonSize.y);
			// Button colours are forced only in WAIT, so they do not override the fade-in while it
			// runs.
			if(State == EState.WAIT){
				OffGameStartButton.renderer.material.color = new Color(1.0f,1.0f,1.0f,0);
				OnGameStartButton.renderer.material.color = new Color(1.0f,1.0f,1.0f,0);
				OffDownloadButton.renderer.material.color = new Color(1.0f,1.0f,1.0f,1);
				OnDownloadButton.renderer.material.color = new Color(1.0f,1.0f,1.0f,1);
			}
			foreach(int i in Enumerable.Range(0, Input.touchCount)){
				//タッチされたポジションをワールド座標とZ座標に変換する
				Touch touch = Input.touches[i];
				// The touch is converted with the main camera at depth 1; for an orthographic
				// camera the depth does not change x and y.
				Vector3 pos = new Vector3(touch.position.x, touch.position.y, 1.0f);
				Vector3 worldPos = Camera.main.ScreenToWorldPoint(pos);
				//タッチ開始のターンだった場合
				if (touch.phase == TouchPhase.Began) {
					if( (worldPos.x >= hitAreaRect.xMin && worldPos.x <= hitAreaRect.xMax) && (worldPos.y <= hitAreaRect.yMax && worldPos.y >= hitAreaRect.yMin) ){
						//ボタンが押されたとき
						OnDownloadButton.transform.position = new Vector3 (OnDownloadButton.transform.position.x,OnDownloadButton.transform.position.y,0.35f);
					}
				//タッチ終了のターンだった場合
				}else if(touch.phase == TouchPhase.Ended){
					// FetchOBB runs only when a touch ends inside the button, so a touch that
					// slides off does nothing.
					if( (worldPos.x >= hitAreaRect.xMin && worldPos.x <= hitAreaRect.xMax) && (worldPos.y <= hitAreaRect.yMax && worldPos.y >= hitAreaRect.yMin) ){
						//リソースの場所だけ指定して処理してくれる
						GooglePlayDownloader.FetchOBB();
					}
					// The pressed image goes back to z 0.5 on any touch end, inside the button or
					// not; Began pushed it to 0.35.
					OnDownloadButton.transform.position = new Vector3 (OnDownloadButton.transform.position.x,OnDownloadButton.transform.position.y,0.5f);
				}
			}
		}else{
			//ダウンロード完了後の処理
			//言語で分岐
			if(Application.systemLanguage == SystemLanguage.Japanese){
				DiscriptionText.transform.localPosition = new Vector3(101.0f,170.0f,0.4f);
				DiscriptionText.text = "ダウンロードが完了しました\n\nゲーム開始ボタンを押すと\nゲームを開始します";
			}else{
				DiscriptionText.transform.localPosition = new Vector3(57.0f,140.0f,0.4f);
				DiscriptionText.text = "Download complete!\nPress the Start button to begin playing.";
			}
			//ゲーム開始ボタンのらベルをタッチしたときの処理
			if(State == EState.WAIT){
				OffDownloadButton.renderer.material.color = new Color(1.0f,1.0f,1.0f,0);
				OnDownloadButton.renderer.material.color = new Color(1.0f,1.0f,1.0f,0);
				OffGameStartButton.renderer.material.color = new Color(1.0f,1.0f,1.0f,1);
				OnGameStartButton.renderer.material.color = new Color(1.0f,1.0f,1.0f,1);
			}
			Vector3 buttonPos = OffGameStartButton.transform.localPosition;
			Vector3 buttonSize = OffGameStartButton.transform.localScale;
			//ボタンのタッチ判定をとる
			Rect hitAreaRect = new Rect(buttonPos.x - buttonSize.x / 2, buttonPos.y - buttonSize.y / 2, buttonSize.x, buttonSize.y);
			foreach(int i in Enumerable.Range(0, Input.touchCount)){
				//タッチされたポジションをワールド座標とZ座標に変換する
				Touch touch = Input.touches[i];
				Vector3 pos = new Vector3(touch.position.x, touch.position.y, 1.0f);
				Vector3 worldPos = Camera.main.ScreenToWorldPoint(pos);
				//タッチ開始のターンだった場合
				if (touch.phase == TouchPhase.Began) {
					if( (worldPos.x >= hitAreaRect.xMin && worldPos.x <= hitAreaRect.xMax) && (worldPos.y <= hitAreaRect.yMax && worldPos.y >= hitAreaRect.yMin) ){
						//ボタンが押されたとき
						OnGameStartButton.transform.position = new Vector3 (OnGameStartButton.transform.position.x,OnGameStartButton.transform.position.y,0.35f);	
					}
				//タッチ終了のターンだった場合
				}else if(touch.phase == TouchPhase.Ended){
					// Only a release inside the start button while in WAIT begins the fade-out, so
					// touches during FADEIN or during a running FADEOUT are ignored.
					if( (worldPos.x >= hitAreaRect.xMin && worldPos.x <= hitAreaRect.xMax) && (worldPos.y <= hitAreaRect.yMax && worldPos.y >= hitAreaRect.yMin) ){
						//ボタンが押されたとき
						if(State == EState.WAIT)State = EState.FADEOUT;
					}
					OnGameStartButton.transform.position = new Vector3 (OnGameStartButton.transform.position.x,OnGameStartButton.transform.position.y,0.5f);
				}
			}
		}
		}
	}
}
