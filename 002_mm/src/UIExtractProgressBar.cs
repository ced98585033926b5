/*
 * Unpacks the .bytes and .mp4 entries of the app's archive into persistent storage, and draws a
 * progress bar whose fill follows the bytes written. Start builds the bar and frame sprites only
 * when the menu kind is FIRSTINIT. It then waits three seconds, adds up the sizes of the matching
 * entries and compares the total with the free internal space reported by an Android helper class.
 * ExecExtract runs as a coroutine only if that space is known and larger than the total; otherwise
 * the outcome is left in the public flags and LackSize. ExecExtract raises ZipEntrySize chunk by
 * chunk, and Update turns the ratio ZipEntrySize / MaxZipEntrySize into the bar's horizontal
 * scale.
 */
using System.IO;
using System;    
using System.Collections;
using System.Collections.Generic;
using ICSharpCode.SharpZipLib.Zip;
using UnityEngine;

public class UIExtractProgressBar : MonoBehaviour
{
	public bool IsInternalUsable { get; set; }
	public bool IsCompleteProgress { get; set; }
	public bool IsExtractErorr { get; set; }

	public long MaxZipEntrySize { get; set; }
	public long ZipEntrySize { get; set; }

	public string ReadPath { get; set; }
	public string WritePath { get; set; }
	/// <summary>
	/// Shortfall in MiB, rounded to two decimals, or 0 when the entries fit in the free space.
	/// </summary>
	public float LackSize { get; set; }

	/// <summary>
	/// Filled by Start with the matching entries; ExecExtract walks this list, so it must be built
	/// first.
	/// </summary>
	List<ZipEntry> zipEntryList;

	// Sprite objects.
	Sprite progressBarFrameSprite;
	Sprite progressBarSprite;

	// Use this for initialization
	private IEnumerator Start()
	{
	        LackSize = 0;
		IsExtractErorr = false;
		// Starts true, so outside FIRSTINIT, where no size check runs, the flag stays true.
		IsInternalUsable = true;

		//PDファイル展開ならばスキップさせる
		if (MiscParam.GetMiscParam.mbsMenuKind == MiscParam.MBSMENU_.FIRSTINIT)
		{
			// Texture set.
			Material seedMaterial2 = Resources.Load("Materials/BG/BGAlphaMaterial", typeof(Material)) as Material;
			Material progressBarMaterial2 = new Material(seedMaterial2);
			Texture progressBarTexture = Resources.Load("Textures/BG/ProgressBar", typeof(Texture)) as Texture;
			progressBarMaterial2.mainTexture = progressBarTexture;

			// Sprite instance.
			progressBarSprite = Sprite.Create("ProgressBar", Vector3.zero);

			// Sprite statement.
			float bgWidth = CalcCamera.PixelSizeToWorldSize(progressBarTexture.width);
			float bgHeight = CalcCamera.PixelSizeToWorldSize(progressBarTexture.height);
			progressBarSprite.Setup(bgWidth, bgHeight,
				Vector2.zero, new Vector2(progressBarTexture.width, progressBarTexture.height), progressBarMaterial2);
			progressBarSprite.CalcCamera = CalcCamera.GetCamera;
			progressBarSprite.anchor = SpriteRoot.ANCHOR_METHOD.LOWER_LEFT;

			// アスペクトを取る
			float nowAspect = ((float)Screen.height / (float)Screen.width);

			// try iphone settings
			float baseAspectIPhone = 1280.0f / 1920.0f;
			// Screens taller than 2:3 (height/width above 1280/1920) centre on the sprite width;
			// other screens use half the texture width plus a fixed 145 offset.
			if (nowAspect > baseAspectIPhone)
			{
				progressBarSprite.transform.position = new Vector3(-(progressBarSprite.width / 2), -300.0f, 3.0f);
				progressBarSprite.transform.position += new Vector3(0.0f, -9.0f, 0.0f);
				// An x scale of 0 makes the bar start empty. Update later replaces the whole scale
				// with (fraction, 1, 1).
				progressBarSprite.transform.localScale = new Vector3(0.0f, 1.2f, 1.0f);		
			} else {
				progressBarSprite.transform.position = new Vector3(-((progressBarTexture.width / 2) + 145), -300.0f, 3.0f);
				progressBarSprite.transform.position += new Vector3(11.0f, -8.0f, 0.0f);
				progressBarSprite.transform.localScale = new Vector3(0.0f, 1.05f, 1.0f);		
			}

	
			// Texture set.
			Material seedMaterial = Resources.Load("Materials/BG/BGAlphaMaterial", typeof(Material)) as Material;
			Material progressBarMaterial = new Material(seedMaterial);
			Texture progressBarFrameTexture = Resources.Load("Textures/BG/ProgressBarFrame", typeof(Texture)) as Texture;
			progressBarMaterial.mainTexture = progressBarFrameTexture;

			// Sprite instance.
			progressBarFrameSprite = Sprite.Create("ProgressBarFrame", Vector3.zero);

			// Sprite statement.
			bgWidth = CalcCamera.PixelSizeToWorldSize(progressBarFrameTexture.width);
			bgHeight = CalcCamera.PixelSizeToWorldSize(progressBarFrameTexture.height);
			progressBarFrameSprite.Setup(bgWidth, bgHeight,
				Vector2.zero, new Vector2(progressBarFrameTexture.width, progressBarFrameTexture.height), progressBarMaterial);
			progressBarFrameSprite.CalcCamera = CalcCamera.GetCamera;
			progressBarFrameSprite.anchor = SpriteRoot.ANCHOR_METHOD.LOWER_LEFT;
			
			if (nowAspect > baseAspectIPhone)
			{
				progressBarFrameSprite.transform.position = new Vector3(-(progressBarFrameSprite.width / 2), -300.0f, 1.0f);
			} else {
				progressBarFrameSprite.transform.position = new Vector3(-((progressBarFrameTexture.width / 2) + 145), -300.0f, 1.0f);
				progressBarFrameSprite.transform.localScale = new Vector3(1.03f, 0.8f, 1.0f);			
			}

			yield return new WaitForSeconds(3.0f);

			// -1 means the free space is unknown. It stays -1 if the Java call throws, and the
			// check below then refuses to extract.
			long internalSize = -1;

			try
			{
				AndroidJavaClass utilities = new AndroidJavaClass(Global.mPackageName + ".Utilities");
				internalSize = utilities.CallStatic<long>("getInternalUseableSize");

				//Android/obbにあるか？
				string expPath = GooglePlayDownloader.GetExpansionFilePath();
				ReadPath = GooglePlayDownloader.GetMainOBBPath(expPath);
				WritePath = string.Empty;
				
				// 無ければ旧パス使用
				using (AndroidJavaClass unity_player = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
				{
					AndroidJavaObject current_activity = unity_player.GetStatic<AndroidJavaObject>("currentActivity");

					AndroidJavaObject filesDirectoryFile = current_activity.Call<AndroidJavaObject>("getFilesDir");
					WritePath = filesDirectoryFile.Call<string>("getPath");
				}
			
				if (ReadPath == null)
				{
					// With no expansion path, the archive is read from Application.dataPath
					// instead.
					ReadPath = Application.dataPath;
				}
				zipEntryList = new List<ZipEntry>();

				//zipのエントリーリストを取得
				ZipFile zf = new ZipFile(ReadPath);
				zf.BeginUpdate();
				foreach(ZipEntry ze in zf)
				{
					if (Path.GetExtension(ze.Name) == ".bytes" || Path.GetExtension(ze.Name) == ".mp4")
					{
						zipEntryList.Add(ze);	
						MaxZipEntrySize += ze.Size;
					}
				}
				zf.Close();

				// Example: entries of 300 MiB with 200 MiB free give (314572800 - 209715200) /
				// 1048576 = 100.
				LackSize = ((float)(MaxZipEntrySize - internalSize) / 1024.0f / 1024.0f);
				if (LackSize > 0)
				{
				   LackSize = (float)Math.Round(LackSize, 2, System.MidpointRounding.AwayFromZero);
				} else {
					LackSize = 0;
				}
				// Strict less-than: entries exactly equal to the free space count as not fitting.
				if (internalSize != -1 && MaxZipEntrySize < internalSize)
				{
					IsInternalUsable = true;
					IsCompleteProgress = false;
					StartCoroutine("ExecExtract");
				} else {
					IsInternalUsable = false;
				}
			} catch (Exception e) {
				// No readable archive: reported as an extraction error, which the menu shows
				// without a size.
				IsInternalUsable = false;
				IsExtractErorr = true;
			}
		}
	}
	
	/// <summary>
	/// Writes under Application.persistentDataPath, not WritePath, and adds every chunk to
	/// ZipEntrySize so that Update can draw progress.
	/// </summary>
	public IEnumerator ExecExtract()
	{
		// 展開実行
		ZipFile zf = new ZipFile(ReadPath);
		foreach(ZipEntry ze in this.zipEntryList)
		{		
			string unzipPath   = Application.persistentDataPath;
			string filePath    = ze.Name;

			//フォルダ
			if (filePath.EndsWith("/")) 
			{
				string localFile = Path.Combine(unzipPath, filePath);
				if (IsInsideFolder(unzipPath, localFile))
				{
					Directory.CreateDirectory(localFile);
				}
				continue;
			}
			

			string extractPath = Path.Combine(unzipPath, filePath);
			// Entries whose combined path resolves outside the persistent folder are skipped and
			// not written.
			if (!IsInsideFolder(unzipPath, extractPath))
			{
				continue;
			}
			string parentDir   = Path.GetDirectoryName(extractPath);
			
			//親ディレクトリ無かったら作る
			if(!Directory.Exists(parentDir))
			{
				Directory.CreateDirectory(parentDir);
			}
		
			Stream instr = zf.GetInputStream(ze);
			FileStream targetFile = new FileStream(extractPath, FileMode.Create, FileAccess.Write);

			//書く
			int bufferSize = 1024 * 4;
			byte[] buf = new byte[bufferSize];
			
			while (true)
			{
				int size = instr.Read(buf, 0, bufferSize);
				if (size <= 0)  break;
				
				targetFile.Write(buf, 0, size);
				ZipEntrySize += size;	
				// Yielding after each read limits the work to at most 4096 bytes per frame. A 40
				// KiB entry therefore takes about ten frames.
				yield return null;
			}
			
			targetFile.Close();
		}
		zf.Close();
		// Set only after every listed entry has been written and the archive is closed.
		IsCompleteProgress = true;
	}
	
	// Update is called once per frame
	void Update()
	{
		// Skips the division while the total is still 0. Example: 2 MiB written of 8 MiB gives an
		// x scale of 0.25.
		if (progressBarSprite != null && MaxZipEntrySize != 0)
		{
			progressBarSprite.transform.localScale = new Vector3((float)(ZipEntrySize) / MaxZipEntrySize, 1.0f, 1.0f);
		}
	}

	private static bool IsInsideFolder(string baseDir, string path)
	{
		// Appending a separator means a base of "/data/files" does not match "/data/files2/x". The
		// comparison is ordinal and case-sensitive, and both sides are fully resolved, so ".."
		// segments are already collapsed.
		string root = Path.GetFullPath(baseDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
		return Path.GetFullPath(path).StartsWith(root, StringComparison.Ordinal);
	}

	void OnApplicationQuit()
	{
	}
	void OnDestroy()
	{
	}
}
