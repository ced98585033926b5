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

	// The title's way into the field (FieldManager.StaticInit, ChapterInit.Init), then a touch to the right
	// of the player: the player walks right, and a touch beyond the map's ground stops it at the edge.
	[Fact]
	public void PlayerWalksToTheTouchAndStopsAtTheGroundsEdge()
	{
		FreshEngine();
		PlayerParam.GetPlayerParam.ChapterID = PlayerParam.eChapterType.Shiki_Day1;
		FieldManager.StaticInit(FieldMap.eIdx.ce001);
		ChapterInit.Init();
		// The scan tutorial, the field's first event, has run.
		ChapterStub.SetFlag((int)ChapterE1.FLG.tutrial_scan);
		Application.LoadLevel("Field");
		Host.Run(120, new System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<string[]>>());
		Vector2 start = Global.GetFieldParam().PlayerPos;

		Engine.Touch(900f, 320f, TouchPhase.Began);
		Engine.Frame();
		Engine.Touch(900f, 320f, TouchPhase.Ended);
		Host.Run(60, new System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<string[]>>());
		Assert.True(Global.GetFieldParam().PlayerPos.x > start.x + 20f, start + " " + Global.GetFieldParam().PlayerPos + " " + Application.loadedLevelName + " " + FieldCursor.instance.isValid + " " + FieldCursor.instance.GetPos() + " " + FieldPlayerCol.instance.isLock);

		Rect ground = FieldDef.GetPlayerFrame((int)FieldMap.IdxToNo(FieldMap.eIdx.ce001));
		for( int i = 0; i < 12; i++ ) {
			Engine.Touch(950f, 320f, TouchPhase.Began);
			Engine.Frame();
			Engine.Touch(950f, 320f, TouchPhase.Ended);
			Host.Run(60, new System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<string[]>>());
		}
		Assert.InRange(Global.GetFieldParam().PlayerPos.x, ground.xMax - 30f, ground.xMax);
	}
}
