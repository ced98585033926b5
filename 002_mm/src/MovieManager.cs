/*
 * Plays the chain of full-screen movies in the FlashTable entry picked by FieldParam.FlashMovie,
 * then sends the game on to the next scene. Each movie file is stored with a scrambled block and a
 * .bytes extension. D restores the block and renames the file to .mp4 just before playback, and E
 * scrambles it back and restores .bytes afterwards. Update drives a state machine in mState: -1
 * waits for the BGM to stop, 0 prepares or plays, 1 advances mCnt, 2 pauses between movies, 4
 * starts a chapter, 5 and 6 pause before Finish. Finish picks the next scene, or loads another
 * table and restarts the machine within this scene.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public class MovieManager : MonoBehaviour
{
	//======================================================================
	//	Defvar
	//======================================================================
	private const float cNextMovieWaitTime = 0.60f;
	/// <summary>
	/// Set by D and cleared by ActivateMovie and Finish. State 0 plays only while it is true, so
	/// preparation and playback happen on separate Update calls.
	/// </summary>
	public bool IsMovieInit
	{
		get;
		set;
	}
	//動画管理テーブル
	private FlashDef.FlashTableData mData;
	//現在再生中のムービー番号
	private int mCnt;
	//状態
	private int mState;
	//
	private float mTime;

	private readonly string DecryptionKeycord = "Sampling";

	//======================================================================
	//	System
	//======================================================================
	//-----------------------------------------------------
	//	Awake
	//-----------------------------------------------------
	void Awake()
	{
	}

	//-----------------------------------------------------
	//	Start
	//-----------------------------------------------------
	void Start()
	{
		//フェードを即時に終わらせる
		CameraFade lFade = Global.CameraFade;
		lFade.SetScreenOverlayColor(new Color(0.0f, 0.0f, 0.0f, 0.0f));
		
		// The table entry is chosen here once; after that, only Finish replaces mData, when it
		// chains another table.
		mData = FlashDef.FlashTable[Global.GetFieldParam().FlashMovie];
		
		mCnt = 0;
		// Starting at -1 makes the first Update wait until the BGM has stopped.
		mState = -1;
		mTime = 0.0f;
		
		//再生中の音を止める
		SoundManager.StopAllStream();
		SoundManager.StopBGM(0.0f);
		SoundManager.StopAllSE();
		

		IsMovieInit = false;

		// スリープ禁止
		var utilityJava = new AndroidJavaClass(Global.mPackageName + ".Utilities");
		// Sleep stays inhibited through the Android helper for the whole sequence; Finish turns it
		// back on.
		utilityJava.CallStatic("inhibitSleep", true);
		
	}
	
	//-----------------------------------------------------
	//	Update
	//-----------------------------------------------------
	void Update()
	{
		// Checked every frame: for these three table numbers the overlay is forced to opaque
		// black.
		if(Global.GetFieldParam().FlashMovie == 7 ||
		   Global.GetFieldParam().FlashMovie == 15 ||
		   Global.GetFieldParam().FlashMovie == 32)
		{	// 時枝の動画は黒でフェードアウト
			Global.CameraFade.SetScreenOverlayColor(new Color(0f, 0f, 0f, 1f));
		}

		//	動画を飛ばしてメインシーンに行きたい
		if (Global.GetFieldParam().isSkipFlash == true)
		{
			SoundManager.StopBGM(0.0f);
			// Finish runs before any state handling. It scrambles file mCnt - 1 again, or file 0
			// while mCnt is still 0.
			Finish();
			return;
		}
		
		if (mState == -1)
		{
			//主人公の声の再生が終わるまで待つ
			if (SoundManager.IsPlayBGM() == true) return;

			mState = 0;
		}

		if (mState == 0)
		{
			// State 0 spans two Updates: the first prepares the files and sets IsMovieInit, and
			// the next starts playback and moves to state 1.
			if (IsMovieInit == true)
			{
				mState = 1;
				ActivateMovie();
			}
			else
			{
				// 再生中のムービーを暗号化しておきたい
				if (1 <= mCnt)
				{
					// The previous movie is scrambled back only now, after it has played, so the
					// movie about to play is the only one left in .mp4 form.
					E(mCnt - 1);
				}
				// 次のムービーを復号しておく
				D(mCnt);
			}
		}
		else if (mState == 1)
		{
			// Trace for a two-movie table: mCnt goes from 0 to 1, below the length 2, so state 2
			// waits 0.6 s and state 0 then scrambles movie 0 and restores movie 1. After movie 1
			// plays, mCnt becomes 2, equal to the length, so states 5 and 6 wait 0.5 s and 0.2 s
			// before Finish scrambles movie 1.
			mCnt++;
			if (mData.FlashData.Length <= mCnt)
			{
				DeactivateMovie();
				
				mState = 5;
				mTime = 0.5f;
			}
			else
			{
				mTime = cNextMovieWaitTime;
				mState = 2;
			}
		}
		else if(mState == 2)
		{
			mTime -= Time.deltaTime;
			if(mTime < 0.0f)
			{
				mState = 0;
			}
		}
		else if(mState == 4)
		{
			// Reached only through the INITCHAPTER branch of Finish. It advances the chapter by
			// one enum step, runs chapter setup and enters the field; state 3 has no branch, so
			// later Updates do nothing.
			PlayerParam param = PlayerParam.GetPlayerParam;
			param.ChapterID = (PlayerParam.eChapterType)((int)param.ChapterID + 1);
			ChapterInit.Init();
			FieldManager.Enter();
			mState = 3;
		}
		//ムービーが終わった事を主人公の声が読み終わるのを待つ
		else if (mState == 5)
		{
			mTime -= Time.deltaTime;
			if (mTime < 0.0f)
			{
				mTime = 0.2f;
				mState = 6;
			}
		}
		else if (mState == 6)
		{
			mTime -= Time.deltaTime;
			if (mTime < 0.0f)
			{
				SoundManager.StopBGM(0.0f);
				Finish();
			}
		}
		
	}

	private void D(int movieCounter)
	{
		// The name matches the one ActivateMovie plays except for the extension, so the renamed
		// .mp4 is exactly what playback opens. English uses the _N file only when the entry has
		// hasEng set.
		FlashDef.FdsBGM data = mData.FlashData[movieCounter];

		// ファイル名
		string movieFild = "Movie/" + data.FlashFile;
		if (Global.LanguageType == Global.eLanguageType.EN && data.hasEng == true)
		{
			movieFild += "_N";
		}
		movieFild += ".bytes";

		// ムービーファイルのフルパス
		string fileName = Global.GetAssetBundleBasePath() + movieFild;
		
		int cryptStart = 0x3f;
		byte[] cryptBytes = new byte[0x100];

		// ファイル名を鍵にする
		string keycord = Path.GetFileNameWithoutExtension(movieFild);
		MD5 md5 = new MD5CryptoServiceProvider();
		byte[] hashKey = Encoding.ASCII.GetBytes(keycord);
		hashKey = md5.ComputeHash(hashKey);

		FileStream fsRead = null;
		FileStream fsWrite = null;
		try
		{
			// ファイルから復号するバイナリを読み取る
			fsRead = new FileStream(fileName, FileMode.Open, FileAccess.Read);
			var rBinariy = new BinaryReader(fsRead);
			// Exactly 256 bytes starting at offset 0x3f are changed, each XORed with key byte i
			// mod 16, so bytes 0x3f through 0x13e change and the rest stay as they are. A shorter
			// file makes ReadByte throw, and the catch leaves the file with its .bytes name.
			rBinariy.BaseStream.Seek(cryptStart, SeekOrigin.Begin);
			foreach (int i in Enumerable.Range(0, cryptBytes.Length))
			{
				cryptBytes[i] = (byte)((byte)rBinariy.ReadByte() ^ (byte)hashKey[i%hashKey.Length]);
			}
			rBinariy.Close();
			fsRead.Close();

			// 復号したバイナリを所定の位置に上書き
			fsWrite = new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.Write);
			var wBinariy = new BinaryWriter(fsWrite);
			fsWrite.Seek(cryptStart, SeekOrigin.Begin);
			wBinariy.Write(cryptBytes, 0, cryptBytes.Length);
			wBinariy.Close();
			fsWrite.Close();
			
			// 再生できるように拡張子を .mp4 に変更する
			string destfliename = Path.ChangeExtension(fileName, ".mp4");
			File.Move(fileName, destfliename);
			
			md5.Clear();
		}
		catch (Exception e)
		{
			//エラー
			if (fsRead != null)
			{
				fsRead.Close();
			}
			if (fsWrite != null)
			{
				fsWrite.Close();
			}
			md5.Clear();
		}
		// IsMovieInit becomes true whether or not the try completed, so the next Update moves on
		// to playback either way.
		IsMovieInit = true;
	}

	/// <summary>
	/// Mirror of D: XOR with the same key at the same offset is its own inverse, so E returns the
	/// block to its stored form and the name to .bytes, ready for the next D. When no .mp4 of that
	/// name exists, opening the file throws and the catch leaves the file as it is.
	/// </summary>
	private void E(int movieCounter)
	{
		FlashDef.FdsBGM data = mData.FlashData[movieCounter];
		
		// ファイル名
		string movieFild = "Movie/" + data.FlashFile;
		if (Global.LanguageType == Global.eLanguageType.EN && data.hasEng == true)
		{
			movieFild += "_N";
		}
		movieFild += ".mp4";
		
		// ムービーファイルのフルパス
		string fileName = Global.GetAssetBundleBasePath() + movieFild;

		// ファイル名を鍵にする
		string keycord = Path.GetFileNameWithoutExtension(movieFild);
		MD5 md5 = new MD5CryptoServiceProvider();
		FileStream fsRead = null;
		FileStream fsWrite = null;
		byte[] hashKey = Encoding.ASCII.GetBytes(keycord);
		hashKey = md5.ComputeHash(hashKey);
		
		try
		{
			int cryptStart = 0x3f;
			byte[] cryptBytes = new byte[0x100];

			// ファイルから暗号化するバイナリを読み取る
			fsRead = new FileStream(fileName, FileMode.Open, FileAccess.Read);
			var rBinariy = new BinaryReader(fsRead);
			rBinariy.BaseStream.Seek(cryptStart, SeekOrigin.Begin);
			foreach (int i in Enumerable.Range(0, cryptBytes.Length))
			{
				cryptBytes[i] = (byte)((byte)rBinariy.ReadByte() ^ (byte)hashKey[i % hashKey.Length]);
			}
			rBinariy.Close();
			fsRead.Close();
			
			// 暗号化したバイナリを所定の位置に上書き
			fsWrite = new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.Write);
			var wBinariy = new BinaryWriter(fsWrite);
			fsWrite.Seek(cryptStart, SeekOrigin.Begin);
			wBinariy.Write(cryptBytes, 0, cryptBytes.Length);
			wBinariy.Close();
			fsWrite.Close();

			// 拡張子を .bytes に戻しておく
			string destfliename = Path.ChangeExtension(fileName, ".bytes");
			File.Move(fileName, destfliename);
			
			md5.Clear();
		}
		catch (Exception e)
		{
			//エラー
			if (fsRead != null)
			{
				fsRead.Close();
			}
			if (fsWrite != null)
			{
				fsWrite.Close();
			}
			md5.Clear();
		}
	}

	//-----------------------------------------------------
	//	ムービーを再生する
	//-----------------------------------------------------
	private void ActivateMovie()
	{
		// Uses movie mCnt, which D has just restored; the path must match D's except for the
		// extension.
		FlashDef.FdsBGM	lData = mData.FlashData[mCnt];

		//黒い画面がでないように、デフォルトの背景色を白に変更する
		if(Global.GetFieldParam().FlashMovie == 47)
		{
			Camera cam = GameObject.FindWithTag("MainCamera").GetComponent<Camera>();
			cam.backgroundColor = Color.white;
		}
		
		//動画ファイルの名前設定
		string movieFild = "Movie/" + lData.FlashFile;
		if(Global.LanguageType == Global.eLanguageType.EN && lData.hasEng == true )
		{
			movieFild += "_N";
		}
		movieFild += ".mp4";

		string lString = Global.GetAssetBundleBasePath() + movieFild;
		FullScreenMovieScalingMode	lMode = FullScreenMovieScalingMode.AspectFill;
		
		//動画をダイアログを出して再生させる
		bool skipEnabled = ParameterUtility.CheckItemHave(712, 1, 0);
		Handheld.PlayFullScreenMovie(lString, Color.black, skipEnabled
		                             ? FullScreenMovieControlMode.CancelOnInput
		                             : FullScreenMovieControlMode.Hidden, lMode);		
		
		// Clearing the flag makes the next pass through state 0 prepare again instead of
		// replaying.
		IsMovieInit = false;
	}
	
	//-----------------------------------------------------
	//	ムービーの再生を終える
	//-----------------------------------------------------
	private void DeactivateMovie()
	{
	}
	
	//-----------------------------------------------------
	//	ムービーを終了してステージに戻る
	//-----------------------------------------------------
	private void Finish()
	{
		// 再生したmp4ファイルを暗号化しておく
		if (mCnt <= 1)
		{
			// Runs before mData can be swapped, so the old table's file name is used. mCnt values
			// 0 and 1 both map to movie 0; from 2 up, mCnt - 1 is the last movie prepared.
			E(0);
		}
		else
		{
			E(mCnt - 1);
		}

		IsMovieInit = false;

		// スリープ解禁
		var utilityJava = new AndroidJavaClass(Global.mPackageName + ".Utilities");
		utilityJava.CallStatic("inhibitSleep", false);

		int movie = Global.GetFieldParam().FlashMovie;
		
		// FlashMovie is cleared before the branches, and the branches that chain or replay a movie
		// write a new number back.
		Global.GetFieldParam().FlashMovie = -1;
		Global.GetFieldParam().EnterMode = FieldParam.FLD_ENTERMODE.FLASH;
		// The return mode is checked before the movie numbers, so FLASHSEL takes precedence over
		// all of them.
		if(Global.GetFieldParam().FlashReturnMode == FieldParam.FLASH_RETURNMODE.FLASHSEL)
		{
			//継続して再生
			Global.GetFieldParam().FlashMovie = movie;
			Utility.ChangeLoadLevel("DebugFlash");
		}
		//ムービーが終了したとき	チャプター04後半ムービーを再生
		else if(movie == 75)
		{
			// If the chapter report check passes, the chain continues with 52, otherwise with 50.
			if (ParameterUtility.IsChapterReportComplete() == true)
			{
				// チャプター４完全クリア
				Global.GetFieldParam().FlashMovie = 52;
			}
			else
			{
				// チャプター４未完全クリア
				Global.GetFieldParam().FlashMovie = 50;
			}
			// mData is replaced and mCnt reset, so state 2 waits 0.6 s and then prepares movie 0
			// of the new table in this scene. Setting ENDING sends the next Finish to the
			// EndPicture branch, where 52 marks the true end.
			mData = FlashDef.FlashTable[Global.GetFieldParam().FlashMovie];
			mCnt = 0;
			mTime = cNextMovieWaitTime;
			mState = 2;

			//エンディング移行への設定
			Global.GetFieldParam().FlashReturnMode = FieldParam.FLASH_RETURNMODE.ENDING;
		}
		//決戦戦闘へ
		else if (movie == 45)
		{
			Global.GetFieldParam().IsSetEvent = true;
			EventManager.S_pEventSetEx(731);
			BattleParam.SetBattleFlag(BattleParam.eBattleFlag.FORBID_ESCAPE);
			BattleParam param = BattleParam.GetBattleParam;
			param.Luck = PlayerParam.GetPlayerParam.Neku.Luck;
			BattleParam.CreateGlobalToBattleParam(BattleParam.eBattleID.B7_SPB_03);
			//黒背景へのフェード
			CameraFade camfade = Global.CameraFade;
			camfade.SetScreenOverlayColor(new Color(0.0f, 0.0f, 0.0f, 1.0f));
			Utility.ChangeLoadLevel("Battle");
		}
		//決戦戦闘２へ
		else if (movie == 46)
		{
			Global.GetFieldParam().FlashMovie = 47;
			BattleParam.SetBattleFlag(BattleParam.eBattleFlag.FORBID_ESCAPE);
			BattleParam param = BattleParam.GetBattleParam;
			param.Luck = PlayerParam.GetPlayerParam.Neku.Luck;
			BattleParam.CreateGlobalToBattleParam(BattleParam.eBattleID.B7_SPB_04);
			//白背景へのフェード
			CameraFade camfade = Global.CameraFade;
			camfade.SetScreenOverlayColor(new Color(1.0f, 1.0f, 1.0f, 1.0f));
			Utility.ChangeLoadLevel("Battle");
		}
		//エピローグムービーへ
		else if (movie == 47)
		{
			Global.GetFieldParam().IsSetEvent = true;
			EventManager.S_pEventSetEx(732);
			//白背景へのフェード
			CameraFade camfade = Global.CameraFade;
			camfade.SetScreenOverlayColor(new Color(1.0f, 1.0f, 1.0f, 1.0f));
			Utility.ChangeLoadLevel("BattleResult");
		}
		//ムービー再生終了後、ムービー再生
		else if (movie == 49)
		{
			// Chains to 75, whose own Finish then chains to 50 or 52.
			Global.GetFieldParam().FlashMovie = 75;
			mData = FlashDef.FlashTable[Global.GetFieldParam().FlashMovie];
			mCnt = 0;
			mTime = cNextMovieWaitTime;
			mState = 2;
		}
		// しろ、主人公戦のあと、EXタルタロスへ
		else if (movie == 14)
		{
			EventManager.Seq_Fld_SetToBattle(BattleParam.eBattleID.E7_SPB_01);

			//黒背景へのフェード
			CameraFade camfade = Global.CameraFade;
			camfade.SetScreenOverlayColor(new Color(0.0f, 0.0f, 0.0f, 1.0f));
			Utility.ChangeLoadLevel("Battle");
		}
		//ランチャーから再生した場合、ランチャーへ戻る
		else if(Global.GetFieldParam().FlashReturnMode == FieldParam.FLASH_RETURNMODE.LAUNCHER)
		{
			Utility.ChangeLoadLevel("Debug");
		}
		//初回チャプター進行への呼び出しの場合、1チャプター毎の初期化
		else if(Global.GetFieldParam().FlashReturnMode == FieldParam.FLASH_RETURNMODE.INITCHAPTER)
		{
			Global.GetFieldParam().FlashReturnMode = FieldParam.FLASH_RETURNMODE.FLD;
			// State 4 lets the next Update advance the chapter instead of loading a scene here.
			mState = 4;
		}
		//エンディング関連の場合
		else if(Global.GetFieldParam().FlashReturnMode == FieldParam.FLASH_RETURNMODE.ENDING)
		{
			Global.GetFieldParam().FlashReturnMode = FieldParam.FLASH_RETURNMODE.FLD;
			if(movie == 52)
			{
				EndPictureMain.mIsTrueEnd = true;
			}
			Utility.ChangeLoadLevel("EndPicture");
		}
		else
		{
			//solwhite
			if (S_isToWhite(movie) == true)
			{
				CameraFade camfade = Global.CameraFade;
				camfade.SetScreenOverlayColor(new Color(1.0f, 1.0f, 1.0f, 1.0f));
			}
			else
			{
				CameraFade camfade = Global.CameraFade;
				camfade.SetScreenOverlayColor(new Color(0.0f, 0.0f, 0.0f, 1.0f));
			}

			// IsSetEvent decides between loading the Event scene and the Field scene.
			if (Global.GetFieldParam().IsSetEvent == true)
			{
				//solwhite
				if(Global.GetFieldParam().FlashMovie == 7 ||
				   Global.GetFieldParam().FlashMovie == 15 ||
				   Global.GetFieldParam().FlashMovie == 32)
				{
					CameraFade camfade = Global.CameraFade;
					camfade.SetScreenOverlayColor(new Color(0.0f, 0.0f, 0.0f, 1.0f));
					
				}
				Utility.ChangeLoadLevel("Event");
			}
			else
			{
				Utility.ChangeLoadLevel("Field");
			}
		}
	}
	//------------------------------------------------------------
	// Funcs
	//------------------------------------------------------------
	/// <summary>
	/// ムービーが白背景にフェードするかどうか
	/// </summary>
	private bool S_isToWhite(int inMovie)
	{
		if (inMovie == 45) return true;
		if (inMovie == 46) return true;
		return false;
	}
	private bool S_isFromBattle()
	{
		if (Global.GetFieldParam().FlashMovie == 47) return true;
		return false;
	}
}
