using System;
using System.Collections.Generic;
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

	// Starts the program, then enters the field the code's way (FieldManager.Enter) at a chapter's
	// map with the given chapter flag on.
	void EnterField(PlayerParam.eChapterType inChapter, FieldMap.eIdx inMap, int inFlag)
	{
		Host.Start(Path.Combine(AppContext.BaseDirectory, "scenes.txt"), mDataFolder);
		Host.Run(30, new Dictionary<int, List<string[]>>());
		PlayerParam.GetPlayerParam.ChapterID = inChapter;
		ChapterInit.Init();
		FieldManager.StaticInit(inMap);
		Global.GetFieldParam().FlashMovie = -1;
		ChapterStub.SetFlag(inFlag);
		FieldManager.Enter();
		Host.Run(60, new Dictionary<int, List<string[]>>());
		Assert.Equal("Field", Application.loadedLevelName);
	}

	// A tap at a field position and the frames after it. The view is centred on the field camera's
	// position and its half-width, in field pixels, is the camera size (Global.CameraSize).
	static void TapField(Vector2 inFieldPos, int inFrames)
	{
		float scale = Screen.width * 0.5f / Global.GetVariable.CameraSize;
		Vector2 screen = new Vector2(Screen.width, Screen.height) * 0.5f + (inFieldPos - FieldCamera.instance.GetPos()) * scale;
		string x = screen.x.ToString(System.Globalization.CultureInfo.InvariantCulture);
		string y = screen.y.ToString(System.Globalization.CultureInfo.InvariantCulture);
		Host.Run(inFrames, new Dictionary<int, List<string[]>> {
			{ 0, new List<string[]> { new[] { "0", x, y, "Began" } } },
			{ 1, new List<string[]> { new[] { "1", x, y, "Ended" } } },
		});
	}

	static int SpritesShownAt(Vector2 inFieldPos)
	{
		int shown = 0;
		foreach( PackedSprite sprite in (PackedSprite[])UnityEngine.Object.FindObjectsOfType(typeof(PackedSprite)) ) {
			Vector2 pos = FieldManager.WorldToFieldPos(sprite.transform.position);
			if( sprite.gameObject.active && !sprite.IsHidden() && Vector2.Distance(pos, inFieldPos) < 10 ) shown++;
		}
		return shown;
	}

	// Beat's fourth day puts four fixed noise symbols on ea002 (ChapterB4.FixNoiseDataB4_01). A tap
	// on the badge scans: the symbols show at their places; a tap on one starts a battle with its
	// monster set.
	[Fact]
	public void ScanShowsTheNoiseAndTouchingOneStartsItsBattle()
	{
		EnterField(PlayerParam.eChapterType.Beat_Day4, FieldMap.eIdx.ea002, 4);
		FieldParam param = Global.GetFieldParam();
		Assert.Equal(4, param.NSymbol_TblNum);
		Vector2 symbol = new Vector2(param.NSymbol[0].x, param.NSymbol[0].y);

		Assert.Equal(0, SpritesShownAt(symbol));
		// The badge sits 60 field pixels in from the view's lower right corner.
		Vector2 view = FieldCamera.instance.GetPos();
		TapField(new Vector2(view.x + FieldCamera.instance.halfWidth - 60, view.y - FieldCamera.instance.halfHeight + 60), 240);
		Assert.Equal(FieldScan.SCANMODE.WIDE, FieldScan.instance.Seq_Fld_scanMode());
		Assert.Equal(1, SpritesShownAt(symbol));

		TapField(symbol, 200);
		Assert.Equal("Battle", Application.loadedLevelName);
		Assert.Equal(BattleParam.eBattleID.RandomEncount, BattleParam.GetBattleParam.ID);
		Assert.Equal((mm.EMonsterSet)param.NSymbol[0].enmParty, BattleParam.GetBattleParam.EnemySet[0]);
	}

	// The first chapter's init puts its person on ce001 (InitNpcDataE1): the field shows it at the
	// table's place.
	[Fact]
	public void ChapterInitPlacesItsPeople()
	{
		EnterField(PlayerParam.eChapterType.Shiki_Day1, FieldMap.eIdx.ce001, (int)ChapterE1.FLG.tutrial_scan);
		FieldHuman.HUMAN_DATA person = InitNpcDataE1.E1_human_ce001[0];
		Assert.Equal(1, SpritesShownAt(person.pos));
	}

	// A tap on the ground sends the player there; a tap past the map's wall leaves it at the wall,
	// inside the player frame the map data gives.
	[Fact]
	public void PlayerWalksWhereTheTouchSendsItAndStopsAtWalls()
	{
		EnterField(PlayerParam.eChapterType.Shiki_Day1, FieldMap.eIdx.ce001, (int)ChapterE1.FLG.tutrial_scan);
		TapField(new Vector2(900, 330), 240);
		Assert.True(Vector2.Distance(new Vector2(900, 330), Global.GetFieldParam().PlayerPos) < 8);

		TapField(new Vector2(900, 850), 240);
		Vector2 stop = Global.GetFieldParam().PlayerPos;
		Host.Run(120, new Dictionary<int, List<string[]>>());
		Assert.Equal(stop, Global.GetFieldParam().PlayerPos);
		Assert.True(stop.y > 330 + 100 && stop.y < 850 - 100);
		Assert.True(FieldDef.GetPlayerFrame((int)FieldMap.IdxToNo(FieldMap.eIdx.ce001)).Contains(stop));
	}

}
