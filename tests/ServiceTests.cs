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

	static string StoreClass
	{
		get { return Global.mPackageName + ".iab.PurchasePlugin"; }
	}

	// Global first, fresh params, then the screen's own scene from the scene table.
	void OpenScene(string scene, Action setup)
	{
		Engine.Reset();
		Engine.DataFolder = mDataFolder;
		Engine.Scenes = Host.ReadScenes(Path.Combine(AppContext.BaseDirectory, "scenes.txt"));
		Engine.ResolveType = name => typeof(Boot).Assembly.GetType(name);
		Global.mGlobal = null;
		Utility.ChangeLoadLevel("Global");
		Engine.Frame();
		new PlayerParam();
		new FieldParam();
		new MiscParam();
		setup();
		Utility.ChangeLoadLevel(scene);
	}

	// With no network (the store stand-in's plain answer) the add-on screen lists nothing and its
	// shop keeper says so, in the line after the shop table's own.
	[Fact]
	public void AddOnScreenWithoutNetworkShowsTheKeepersErrorLine()
	{
		OpenScene("UI_PDLC", () => {
			InAppPurchasesControl.Initialize();
			UIPDLCLayout.UI_PDLC_SetBootMode(UIPDLCLayout.ePDLCBootMode.Title);
		});
		Host.Run(30, new Dictionary<int, List<string[]>>());
		UIPDLCLayout pdlc = (UIPDLCLayout)UnityEngine.Object.FindObjectOfType(typeof(UIPDLCLayout));
		Host.Run(240, Touches("0 480 228 Began", "5 480 228 Ended", "30 480 228 Began", "35 480 228 Ended"));
		Assert.Equal("Main", Prop(pdlc, "PDLCLayoutState").ToString());
		Assert.False((bool)Prop(pdlc, "IsEnableNetWork"));
		object keeper = Prop(pdlc, "ShopCharacter");
		Assert.Equal("ErrorNetWork", Prop(keeper, "CharacterState").ToString());
		Assert.Equal((int)MENU_SHOP_.eMessage.PDLC_0003, (int)Prop(keeper, "MessageID"));
	}

	[Fact]
	public void AddOnScreenPurchaseLeftUnpaidUnlocksNothingAndRestoreFindsNothing()
	{
		OpenScene("UI_PDLC", () => {
			// The store is reachable and lists its products; it never reports a purchase paid.
			AndroidJavaObject.SetAnswer(StoreClass, "_isCheckEnableNetwork", true);
			AndroidJavaObject.SetAnswer(StoreClass, "_isCheckEnableInAppPurchase", true);
			AndroidJavaObject.SetAnswer(StoreClass, "_isGetProductInfo", true);
			InAppPurchasesControl.Initialize();
			UIPDLCLayout.UI_PDLC_SetBootMode(UIPDLCLayout.ePDLCBootMode.Title);
		});
		Host.Run(30, new Dictionary<int, List<string[]>>());
		UIPDLCLayout pdlc = (UIPDLCLayout)UnityEngine.Object.FindObjectOfType(typeof(UIPDLCLayout));

		// The caution window's OK, layout (350,378,260,68), twice; touch y counted from the bottom.
		Host.Run(240, Touches("0 480 228 Began", "5 480 228 Ended", "30 480 228 Began", "35 480 228 Ended"));
		Assert.Equal("Main", Prop(pdlc, "PDLCLayoutState").ToString());
		Assert.True((bool)Prop(pdlc, "IsGetProductInfo"));
		// The first page's two add-ons show, pack 1 in the second row and buyable.
		object plate = ((Array)Prop(pdlc, "PlateList")).GetValue(3);
		Assert.True((bool)Prop(plate, "IsShow"));
		Assert.Equal(1, (int)Prop(plate, "PDLCID"));
		Assert.True((bool)Prop(plate, "IsEnablePDLC"));

		// The second row's buy control, layout (16,378,598,160): the purchase goes to the store.
		// The touch control reads the release in the frame after the touch.
		Host.Run(2, Touches("0 300 190 Began"));
		Assert.Equal("Transaction", Prop(pdlc, "PDLCLayoutState").ToString());
		Assert.Equal(InAppPurchasesControl.eTransactionState.Failed, InAppPurchasesControl.GetTransactionState());
		// The store's refusal ends the wait without the completion window; pack 1 stays locked.
		Host.Run(10, Touches("3 300 190 Ended"));
		Assert.Equal("Main", Prop(pdlc, "PDLCLayoutState").ToString());
		Assert.Equal(InAppPurchasesControl.eTransactionState.None, InAppPurchasesControl.GetTransactionState());
		Assert.Equal(0, ParameterUtility.GetItemNum(1104));
		Assert.True(ParameterUtility.CheckPDLCPurchase(1));
		Assert.True((bool)Prop(plate, "IsEnablePDLC"));

		// The restore control, layout (810,578,140,52): the store gives nothing back.
		Host.Run(2, Touches("0 880 36 Began"));
		Assert.Equal("Transaction", Prop(pdlc, "PDLCLayoutState").ToString());
		Assert.Equal(InAppPurchasesControl.eTransactionState.Failed, InAppPurchasesControl.GetTransactionState());
		Host.Run(10, Touches("3 880 36 Ended"));
		Assert.Equal("Main", Prop(pdlc, "PDLCLayoutState").ToString());
		// Every add-on but pack 2 (which also wants item 643 or 644) is still for sale.
		for( int id = 0; id < (int)UIPDLCLayout.ePDLCID.MAX; id++ )
		{
			if( id != 2 ) Assert.True(ParameterUtility.CheckPDLCPurchase(id));
		}
		Assert.Equal(0, ParameterUtility.GetItemNum(1104));
		Assert.False(File.Exists(Path.Combine(mDataFolder, "BackUp.dat")));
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
	public void DownloadScreenWaitsWithoutTheExpansionFileAndStartsTheGameOnceItLands()
	{
		Engine.Reset();
		Engine.DataFolder = mDataFolder;
		Engine.Scenes = Host.ReadScenes(Path.Combine(AppContext.BaseDirectory, "scenes.txt"));
		Engine.ResolveType = name => typeof(Boot).Assembly.GetType(name);
		// The download scene: its parts by the names the screen finds them by; a 960x640 view, the
		// buttons' scale their size, the download button at (0,-200), the start button at (0,-100).
		foreach( string name in new[] { "BackGround", "TitleBase", "Left Frame", "Right Frame", "Off DownloadButton", "On DownloadButton", "Off GameStartButton", "On GameStartButton", "Foundation", "Discription" } )
		{
			new GameObject(name).AddComponent<MeshRenderer>();
		}
		GameObject.Find("Discription").AddComponent<TextMesh>();
		GameObject.Find("Off DownloadButton").transform.localPosition = new Vector3(0f, -200f, 0.5f);
		GameObject.Find("Off DownloadButton").transform.localScale = new Vector3(200f, 80f, 1f);
		GameObject.Find("Off GameStartButton").transform.localPosition = new Vector3(0f, -100f, 0.5f);
		GameObject.Find("Off GameStartButton").transform.localScale = new Vector3(200f, 80f, 1f);
		new GameObject("OBBSceneCheckObject");
		Engine.CreateSceneObject("DownloadObb", typeof(Camera), typeof(DownloadObb)).GetComponent<Camera>().orthographicSize = 320f;
		DownloadObb obb = (DownloadObb)UnityEngine.Object.FindObjectOfType(typeof(DownloadObb));

		// No expansion file: the screen fades in and waits at its download button.
		Host.Run(40, new Dictionary<int, List<string[]>>());
		Assert.Equal(DownloadObb.EState.WAIT, obb.State);
		Assert.False(obb.IsMainExpansionFile);
		Assert.Equal(1f, GameObject.Find("Off DownloadButton").renderer.material.color.a);
		Assert.Equal(0f, GameObject.Find("Off GameStartButton").renderer.material.color.a);
		string asked = GameObject.Find("Discription").GetComponent<TextMesh>().text;
		// The download button (touch y counted from the bottom) shows pressed; its release fetches,
		// which brings nothing, and the screen keeps asking.
		Host.Run(1, Touches("0 480 120 Began"));
		Assert.Equal(0.35f, GameObject.Find("On DownloadButton").transform.position.z);
		Host.Run(60, Touches("0 480 120 Ended"));
		Assert.Equal(0.5f, GameObject.Find("On DownloadButton").transform.position.z);
		Assert.Equal(DownloadObb.EState.WAIT, obb.State);
		Assert.Equal(asked, GameObject.Find("Discription").GetComponent<TextMesh>().text);
		Assert.DoesNotContain("scene: Sampling", mLog);

		// The file lands: the start button shows, and its touch fades out into the game.
		Directory.CreateDirectory(Path.Combine(mDataFolder, "obb"));
		File.WriteAllBytes(Path.Combine(mDataFolder, "obb", "main.1." + Global.mPackageName + ".obb"), new byte[0]);
		Host.Run(2, new Dictionary<int, List<string[]>>());
		Assert.NotEqual(asked, GameObject.Find("Discription").GetComponent<TextMesh>().text);
		Assert.Equal(0f, GameObject.Find("Off DownloadButton").renderer.material.color.a);
		Assert.Equal(1f, GameObject.Find("Off GameStartButton").renderer.material.color.a);
		Host.Run(60, Touches("0 480 220 Began", "5 480 220 Ended"));
		Assert.Contains("scene: Sampling", mLog);
		Assert.Contains("scene: Global", mLog);
		Assert.Contains("scene: UI_Title", mLog);
	}

	[Fact]
	public void FriendListShowsTheSavedFriendAndRemovesItFromTheSave()
	{
		OpenScene("UI_FriendList", () => {
			MiscParam.ExchangeData friend = MiscParam.GetMiscParam.friendData[0];
			friend.uniqueID = "peer-1";
			friend.name = "peer";
			friend.exchangeCount = 1;
			friend.ExchangeDateSet();
			Assert.Equal(SaveLoad.eSaveResult.Success, SaveLoad.BackUpProcess.SaveProcess());
			// The screen shows what the save holds.
			new MiscParam();
			Assert.Equal(SaveLoad.eLoadResult.Success, SaveLoad.BackUpProcess.LoadProcess());
		});
		Host.Run(60, new Dictionary<int, List<string[]>>());
		UIFriendListLayout list = (UIFriendListLayout)UnityEngine.Object.FindObjectOfType(typeof(UIFriendListLayout));
		Assert.Equal(1, (int)Prop(list, "mFriendMax"));
		Assert.Equal(0, (int)Prop(list, "mFriendNo"));
		// Its page counter and its name on the detail page.
		Assert.Equal("[#1C1C1C]1/1", ((SpriteText[])Prop(list, "detail_text"))[1].Text);
		Assert.Contains((GameObject[])Prop(list, "detailtext"), text => (string)Prop(text.GetComponent<TestFontSprite>(), "mString") == "peer");

		// The list control, layout (418,4,124,62), opens the list; touch y counted from the bottom.
		Host.Run(60, Touches("0 480 605 Began", "5 480 605 Ended"));
		Assert.True((bool)Prop(list, "mIsListWinOpen"));
		// Delete, layout (98,544,128,56), then the confirmation's OK, layout (510,378,260,68).
		Host.Run(30, Touches("0 160 68 Began", "5 160 68 Ended"));
		Assert.True((bool)Prop(list, "onDeletewin"));
		Host.Run(60, Touches("0 640 228 Began", "5 640 228 Ended"));
		Assert.False((bool)Prop(list, "onDeletewin"));
		Assert.Equal(0, (int)Prop(list, "mFriendMax"));
		Assert.Equal(0, MiscParam.GetMiscParam.GetFriendNum());

		// Back, layout (838,4,94,62): the top menu saves on its way in.
		Host.Run(60, Touches("0 884 605 Began", "5 884 605 Ended"));
		Assert.Equal("UI_Top", Application.loadedLevelName);
		new MiscParam();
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

	// A field or property of the object, its own or a base class's, public or not.
	static object Prop(object o, string name)
	{
		const System.Reflection.BindingFlags all = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public;
		for( Type t = o.GetType(); t != null; t = t.BaseType )
		{
			System.Reflection.FieldInfo f = t.GetField(name, all);
			if( f != null ) return f.GetValue(o);
			System.Reflection.PropertyInfo p = t.GetProperty(name, all);
			if( p != null ) return p.GetValue(o);
		}
		throw new MissingMemberException(o.GetType().Name, name);
	}

	static object Field(object o, string name)
	{
		return o.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).GetValue(o);
	}
}
