using System;
using System.Collections.Generic;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class ServiceTests : IDisposable
{
	readonly string mDataFolder = Path.Combine(Path.GetTempPath(), "service-tests-" + Guid.NewGuid().ToString("N"));
	readonly List<string> mLog = new List<string>();
	readonly Action<string> mOldLog = Engine.Log;
	readonly string mOldResources = Engine.ResourcesFolder;

	static string UtilitiesClass
	{
		get { return Global.mPackageName + ".Utilities"; }
	}

	public ServiceTests()
	{
		Engine.Log = line => mLog.Add(line);
		// The placeholder text tables sit in Resources/ at the top of the tree.
		string dir = AppContext.BaseDirectory;
		while( dir != null && !Directory.Exists(Path.Combine(dir, "Resources", "Language")) ) dir = Path.GetDirectoryName(dir);
		if( dir != null ) Engine.ResourcesFolder = Path.Combine(dir, "Resources");
	}

	public void Dispose()
	{
		AndroidJavaObject.SetAnswer(UtilitiesClass, "getInternalUseableSize", 0L);
		Engine.Log = mOldLog;
		Engine.ResourcesFolder = mOldResources;
		if( Directory.Exists(mDataFolder) ) Directory.Delete(mDataFolder, true);
	}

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
	public void PurchaseTheStoreLeavesUnpaidUnlocksNothing()
	{
		FreshParams();
		InAppPurchasesControl.Initialize();

		// Pack 1 adds item 1104 once the store reports the purchase complete.
		Assert.True(ParameterUtility.CheckPDLCPurchase(1));
		InAppPurchasesControl.InAppPurchaseStart(1);
		Assert.NotEqual(InAppPurchasesControl.eTransactionState.Complite, InAppPurchasesControl.GetTransactionState());
		Assert.Equal(0, ParameterUtility.GetItemNum(1104));
		Assert.True(ParameterUtility.CheckPDLCPurchase(1));

		// A restore finds nothing to give back.
		int restored = -1;
		GameObject go = Engine.CreateSceneObject("Restore", typeof(IABRestoreProcess));
		go.GetComponent<IABRestoreProcess>().StartRestore(count => restored = count);
		for( int frame = 0; frame < 10; frame++ ) Engine.Frame();
		Assert.Equal(0, restored);
		Assert.Equal(0, ParameterUtility.GetItemNum(1104));
	}

	[Fact]
	public void FirstStartExtractsTheExpansionZipWithProgress()
	{
		string obbFolder = Path.Combine(mDataFolder, "obb");
		Directory.CreateDirectory(obbFolder);
		byte[] payload = new byte[10000];
		for( int i = 0; i < payload.Length; i++ ) payload[i] = (byte)(i * 7);
		using( ZipOutputStream zip = new ZipOutputStream(File.Create(Path.Combine(obbFolder, "main.1." + Global.mPackageName + ".obb"))) )
		{
			zip.PutNextEntry(new ZipEntry("Data/movie.mp4"));
			zip.Write(payload, 0, payload.Length);
			zip.PutNextEntry(new ZipEntry("readme.txt"));
			zip.Write(new byte[] { 1 }, 0, 1);
		}

		// No save: the title sends the first start to the extraction screen.
		Host.Start(Path.Combine(AppContext.BaseDirectory, "scenes.txt"), mDataFolder);
		// Host.Start resets the engine, the Java side's answers with it.
		AndroidJavaObject.SetAnswer(UtilitiesClass, "getInternalUseableSize", 1L << 30);
		Host.Run(30, new Dictionary<int, List<string[]>>());
		Assert.Contains("scene: UI_MbsRank", mLog);
		UIExtractProgressBar bar = (UIExtractProgressBar)UnityEngine.Object.FindObjectOfType(typeof(UIExtractProgressBar));
		Assert.False(bar.IsCompleteProgress);
		Sprite barSprite = null;
		foreach( Sprite sprite in (Sprite[])UnityEngine.Object.FindObjectsOfType(typeof(Sprite)) )
		{
			if( sprite.gameObject.name == "ProgressBar" ) barSprite = sprite;
		}
		Assert.Equal(0f, barSprite.transform.localScale.x, 3);

		Host.Run(240, new Dictionary<int, List<string[]>>());

		Assert.True(bar.IsInternalUsable);
		Assert.True(bar.IsCompleteProgress);
		Assert.Equal(payload.Length, bar.MaxZipEntrySize);
		Assert.Equal(payload.Length, bar.ZipEntrySize);
		Assert.Equal(payload, File.ReadAllBytes(Path.Combine(mDataFolder, "Data", "movie.mp4")));
		Assert.False(File.Exists(Path.Combine(mDataFolder, "readme.txt")));
		// The bar's sprite is stretched to the written fraction: all of it.
		Assert.Equal(1f, barSprite.transform.localScale.x, 3);
	}

	[Fact]
	public void FirstStartWithBrokenExpansionZipReportsTheExtractionError()
	{
		string obbFolder = Path.Combine(mDataFolder, "obb");
		Directory.CreateDirectory(obbFolder);
		File.WriteAllBytes(Path.Combine(obbFolder, "main.1." + Global.mPackageName + ".obb"), new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 });

		Host.Start(Path.Combine(AppContext.BaseDirectory, "scenes.txt"), mDataFolder);
		// Host.Start resets the engine, the Java side's answers with it.
		AndroidJavaObject.SetAnswer(UtilitiesClass, "getInternalUseableSize", 1L << 30);
		Host.Run(30, new Dictionary<int, List<string[]>>());
		UIExtractProgressBar bar = (UIExtractProgressBar)UnityEngine.Object.FindObjectOfType(typeof(UIExtractProgressBar));
		Assert.True(bar.IsInternalUsable);

		// After its three-second wait the bar finds the archive unreadable.
		Host.Run(240, new Dictionary<int, List<string[]>>());
		Assert.False(bar.IsInternalUsable);
		Assert.True(bar.IsExtractErorr);
		Assert.False(bar.IsCompleteProgress);
	}

	[Fact]
	public void FirstStartWithoutRoomStopsBeforeExtracting()
	{
		string obbFolder = Path.Combine(mDataFolder, "obb");
		Directory.CreateDirectory(obbFolder);
		using( ZipOutputStream zip = new ZipOutputStream(File.Create(Path.Combine(obbFolder, "main.1." + Global.mPackageName + ".obb"))) )
		{
			zip.PutNextEntry(new ZipEntry("Data/movie.mp4"));
			zip.Write(new byte[3 * 1024 * 1024], 0, 3 * 1024 * 1024);
		}

		Host.Start(Path.Combine(AppContext.BaseDirectory, "scenes.txt"), mDataFolder);
		// Host.Start resets the engine, the Java side's answers with it.
		AndroidJavaObject.SetAnswer(UtilitiesClass, "getInternalUseableSize", 1L * 1024 * 1024);
		Host.Run(270, new Dictionary<int, List<string[]>>());
		UIExtractProgressBar bar = (UIExtractProgressBar)UnityEngine.Object.FindObjectOfType(typeof(UIExtractProgressBar));

		// 3 MB of entries against 1 MB free: 2 MB short, nothing written.
		Assert.False(bar.IsInternalUsable);
		Assert.False(bar.IsExtractErorr);
		Assert.Equal(2f, bar.LackSize);
		Assert.False(File.Exists(Path.Combine(mDataFolder, "Data", "movie.mp4")));
	}

	[Fact]
	public void FriendAddedAndRemovedIsKeptInTheSave()
	{
		FreshParams();
		MiscParam.ExchangeData friend = MiscParam.GetMiscParam.friendData[0];
		friend.uniqueID = "peer-1";
		friend.name = "peer";
		friend.exchangeCount = 1;
		friend.ExchangeDateSet();
		Assert.Equal(SaveLoad.eSaveResult.Success, SaveLoad.BackUpProcess.SaveProcess());

		new MiscParam();
		Assert.Equal(0, MiscParam.GetMiscParam.GetFriendNum());
		Assert.Equal(SaveLoad.eLoadResult.Success, SaveLoad.BackUpProcess.LoadProcess());
		Assert.Equal(1, MiscParam.GetMiscParam.GetFriendNum());
		Assert.Equal("peer", MiscParam.GetMiscParam.friendData[0].name);

		MiscParam.GetMiscParam.friendData[0].Delete();
		Assert.Equal(SaveLoad.eSaveResult.Success, SaveLoad.BackUpProcess.SaveProcess());
		Assert.Equal(SaveLoad.eLoadResult.Success, SaveLoad.BackUpProcess.LoadProcess());
		Assert.Equal(0, MiscParam.GetMiscParam.GetFriendNum());
	}

	[Fact]
	public void PeerSearchFindsNoOne()
	{
		FreshParams();
		CommRaw.GameKitControl.Initialize();
		CommRaw.GameKitControl.CommOpenPeer();

		for( int frame = 0; frame < 60; frame++ )
		{
			Assert.False(CommRaw.GameKitControl.CommCheckPeer());
		}
		// With no peer linked the link reads as cut.
		Assert.Equal(-1, CommRaw.GameKitControl.CommCheckFriendData());
		Assert.Null(CommRaw.GameKitControl.CommGetExchangeData());
		CommRaw.GameKitControl.CommClose();
	}

	[Fact]
	public void ExchangeScreenSearchTimesOutWithNoPeer()
	{
		Engine.Reset();
		Engine.DataFolder = mDataFolder;
		Engine.Scenes = Host.ReadScenes(Path.Combine(AppContext.BaseDirectory, "scenes.txt"));
		Engine.ResolveType = name => typeof(Boot).Assembly.GetType(name);
		Utility.ChangeLoadLevel("Global");
		Engine.Frame();
		new PlayerParam();
		new FieldParam();
		new MiscParam();
		CommRaw.GameKitControl.Initialize();
		Utility.ChangeLoadLevel("UI_Commu");
		Host.Run(120, new Dictionary<int, List<string[]>>());
		UICommuLayout commu = (UICommuLayout)UnityEngine.Object.FindObjectOfType(typeof(UICommuLayout));
		Assert.True((bool)Field(commu, "isMainScreen"));

		// The exchange control: layout (704,562,256,78), touch y counted from the bottom.
		Host.Run(10, Touches("0 830 40 Began", "5 830 40 Ended"));
		Assert.False((bool)Field(commu, "isMainScreen"));
		Assert.Equal(0, (int)Field(commu, "commstep"));

		// Sixty seconds without a peer end the search with the OK button.
		Host.Run(61 * 60, new Dictionary<int, List<string[]>>());
		Assert.Equal(4, (int)Field(commu, "commstep"));
		Assert.True((bool)Field(commu, "mesisOK"));
		Assert.Equal(0, MiscParam.GetMiscParam.GetFriendNum());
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

	static object Field(object o, string name)
	{
		return o.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).GetValue(o);
	}
}
