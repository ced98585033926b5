using System;
using System.IO;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class FieldEventTests : IDisposable
{
	readonly string mDataFolder = Path.Combine(Path.GetTempPath(), "field-event-tests-" + Guid.NewGuid().ToString("N"));
	readonly string mOldResources = Engine.ResourcesFolder;

	public FieldEventTests()
	{
		// The placeholder materials sit in Resources/ at the top of the tree.
		string dir = AppContext.BaseDirectory;
		while( dir != null && !Directory.Exists(Path.Combine(dir, "Resources", "Materials")) ) dir = Path.GetDirectoryName(dir);
		if( dir != null ) Engine.ResourcesFolder = Path.Combine(dir, "Resources");
	}

	public void Dispose()
	{
		Engine.ResourcesFolder = mOldResources;
		if( Directory.Exists(mDataFolder) ) Directory.Delete(mDataFolder, true);
	}

	void FreshEngine()
	{
		Engine.Reset();
		Engine.DataFolder = mDataFolder;
		Engine.Scenes = Host.ReadScenes(Path.Combine(AppContext.BaseDirectory, "scenes.txt"));
		Engine.ResolveType = name => typeof(Boot).Assembly.GetType(name);
		Global.mGlobal = null;
		// The Global scene makes the object that holds the params, as at boot.
		Application.LoadLevel("Global");
		Engine.Frame();
	}

	// e_01_002 of the first chapter: the Event scene runs its script from EventList to END, and the
	// chapter's end handler sets the flag of the scene that follows.
	[Fact]
	public void EventFromListRunsToItsEndAndSetsItsFlag()
	{
		FreshEngine();
		PlayerParam.GetPlayerParam.ChapterID = PlayerParam.eChapterType.Shiki_Day1;
		Global.GetFieldParam().isFromField = true;
		Global.GetFieldParam().IsSetEvent = false;
		Global.GetFieldParam().EventNum = (int)EventList.FLD_EVENT.FLD_EVENT_e_01_002;
		Assert.True(ChapterStub.isFlagOFF((int)ChapterE1.FLG.e_01_003));

		Application.LoadLevel("Event");
		for( int i = 0; i < 600 && ChapterStub.isFlagOFF((int)ChapterE1.FLG.e_01_003); i++ ) {
			Engine.Frame();
		}

		Assert.True(ChapterStub.isFlagON((int)ChapterE1.FLG.e_01_003));
	}

}
