using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class StartTests : IDisposable
{
	readonly string mDataFolder = Path.Combine(Path.GetTempPath(), "start-tests-" + Guid.NewGuid().ToString("N"));
	readonly List<string> mLog = new List<string>();
	readonly Action<string> mOldLog = Engine.Log;
	readonly string mOldResources = Engine.ResourcesFolder;

	static string ScenesPath
	{
		get { return Path.Combine(AppContext.BaseDirectory, "scenes.txt"); }
	}

	string SavePath
	{
		get { return Path.Combine(mDataFolder, "BackUp.dat"); }
	}

	public StartTests()
	{
		Engine.Log = line => mLog.Add(line);
		// The placeholder text tables sit in Resources/ at the top of the tree.
		string dir = AppContext.BaseDirectory;
		while( dir != null && !Directory.Exists(Path.Combine(dir, "Resources", "Language")) ) dir = Path.GetDirectoryName(dir);
		if( dir != null ) Engine.ResourcesFolder = Path.Combine(dir, "Resources");
	}

	public void Dispose()
	{
		Engine.Log = mOldLog;
		Engine.ResourcesFolder = mOldResources;
		if( Directory.Exists(mDataFolder) ) Directory.Delete(mDataFolder, true);
	}

	void Boot(int frames)
	{
		Host.Start(ScenesPath, mDataFolder);
		Host.Run(frames, new Dictionary<int, List<string[]>>());
	}

	// Params on their own, without the Global scene.
	void FreshParams()
	{
		Engine.Reset();
		Engine.DataFolder = mDataFolder;
		Global.mGlobal = null;
		new PlayerParam();
		new FieldParam();
		new MiscParam();
	}

	[Fact]
	public void BootToTitleWithoutSaveGoesToFirstInit()
	{
		Boot(30);

		Assert.Contains("scene: Global", mLog);
		Assert.Contains("scene: UI_Title", mLog);
		// No save: the title writes a fresh one and leaves for the first-time menu.
		Assert.Contains("scene: UI_MbsRank", mLog);
		Assert.Equal(MiscParam.MBSMENU_.FIRSTINIT, MiscParam.GetMiscParam.mbsMenuKind);
		Assert.True(File.Exists(SavePath));
		Assert.Equal(0, (int)(PlayerParam.GetPlayerParam.GameFlag & PlayerParam.eGameFlag.BackupSave));

		// A second start finds the save the first one wrote.
		Assert.Equal(SaveLoad.eLoadResult.Success, SaveLoad.BackUpProcess.LoadProcess());
	}

	[Fact]
	public void SecondBootFindsTheSaveAndStaysAtTheTitle()
	{
		Boot(30);
		mLog.Clear();

		Boot(30);

		Assert.Contains("scene: UI_Title", mLog);
		Assert.DoesNotContain("scene: UI_MbsRank", mLog);
	}

	[Fact]
	public void SaveThenLoadGivesTheSameParams()
	{
		FreshParams();
		PlayerParam saved = PlayerParam.GetPlayerParam;
		saved.Neku.Yen = 12345;
		saved.Neku.LevelNow = 17;
		saved.ChapterID = PlayerParam.eChapterType.Shiki_Day4;
		saved.GameFlag |= PlayerParam.eGameFlag.BackupSave;
		saved.TotalPlayTime = 4321.5f;
		FieldParam.GetFieldParam.FldMap = 7;

		Assert.Equal(SaveLoad.eSaveResult.Success, SaveLoad.BackUpProcess.SaveProcess());
		new PlayerParam();
		new FieldParam();
		Assert.Equal(SaveLoad.eLoadResult.Success, SaveLoad.BackUpProcess.LoadProcess());

		PlayerParam loaded = PlayerParam.GetPlayerParam;
		Assert.NotSame(saved, loaded);
		Assert.Equal(12345u, loaded.Neku.Yen);
		Assert.Equal(17, (int)loaded.Neku.LevelNow);
		Assert.Equal(PlayerParam.eChapterType.Shiki_Day4, loaded.ChapterID);
		Assert.Equal(saved.GameFlag, loaded.GameFlag);
		Assert.Equal(4321.5f, loaded.TotalPlayTime);
		Assert.Equal(7, FieldParam.GetFieldParam.FldMap);
	}

	[Fact]
	public void NoSaveFileIsNotFileExists()
	{
		FreshParams();
		Assert.Equal(SaveLoad.eLoadResult.NotFileExists, SaveLoad.BackUpProcess.LoadProcess());
	}

	[Fact]
	public void BrokenSaveIsFileBrokenAndKeepsTheParams()
	{
		FreshParams();
		Assert.Equal(SaveLoad.eSaveResult.Success, SaveLoad.BackUpProcess.SaveProcess());
		byte[] data = File.ReadAllBytes(SavePath);
		data[data.Length / 2] ^= 0x5a;
		File.WriteAllBytes(SavePath, data);

		PlayerParam before = PlayerParam.GetPlayerParam;
		Assert.Equal(SaveLoad.eLoadResult.FileBroken, SaveLoad.BackUpProcess.LoadProcess());
		Assert.Same(before, PlayerParam.GetPlayerParam);

		File.WriteAllBytes(SavePath, new byte[] { 1, 2, 3 });
		Assert.Equal(SaveLoad.eLoadResult.FileBroken, SaveLoad.BackUpProcess.LoadProcess());
	}

	[Fact]
	public void BootWithBrokenSaveTakesTheBrokenDataMenu()
	{
		Directory.CreateDirectory(mDataFolder);
		File.WriteAllBytes(SavePath, new byte[] { 0, 0, 0, 0, 9, 9, 9 });

		Boot(30);

		Assert.Contains("scene: UI_MbsRank", mLog);
		Assert.Equal(MiscParam.MBSMENU_.BROKENDATA, MiscParam.GetMiscParam.mbsMenuKind);

		// The menu renews the params and writes them; a tap after the new save reads back, a tap
		// on the closing window, and the title comes back.
		Host.Run(600, Touches("270 480 320 Began", "275 480 320 Ended", "470 480 320 Began", "475 480 320 Ended"));
		Assert.Equal(2, mLog.FindAll(line => line == "scene: UI_Title").Count);
		Assert.Equal(SaveLoad.eLoadResult.Success, SaveLoad.BackUpProcess.LoadProcess());
	}

	[Fact]
	public void FirstBootThenStartControlLeavesTheTitle()
	{
		// Dismiss the first-time window, watch the whole opening, then tap the start control:
		// layout (38,396,152,152), touch y counted from the bottom.
		Host.Start(ScenesPath, mDataFolder);
		Host.Run(1300, Touches("300 480 320 Began", "305 480 320 Ended", "1200 114 168 Began", "1205 114 168 Ended"));

		Assert.Equal(2, mLog.FindAll(line => line == "scene: UI_Title").Count);
		Assert.Contains("scene: Movie", mLog);
		// The README's start: by frame 1500 the game has reached the field.
		Host.Run(200, new Dictionary<int, List<string[]>>());
		Assert.Contains("scene: Field", mLog);
	}

	// Touch lines as the host's input file holds them, the frames counted from this run's start.
	static Dictionary<int, List<string[]>> Touches(params string[] lines)
	{
		var touches = new Dictionary<int, List<string[]>>();
		foreach( string line in lines )
		{
			string[] parts = line.Split(' ');
			int frame = int.Parse(parts[0]);
			if( !touches.ContainsKey(frame) ) touches[frame] = new List<string[]>();
			touches[frame].Add(parts);
		}
		return touches;
	}
}
