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
	// map with the given chapter flags on.
	internal void EnterField(PlayerParam.eChapterType inChapter, FieldMap.eIdx inMap, params int[] inFlags)
	{
		Host.Start(Path.Combine(AppContext.BaseDirectory, "scenes.txt"), mDataFolder);
		Host.Run(30, new Dictionary<int, List<string[]>>());
		PlayerParam.GetPlayerParam.ChapterID = inChapter;
		ChapterInit.Init();
		FieldManager.StaticInit(inMap);
		Global.GetFieldParam().FlashMovie = -1;
		foreach( int flag in inFlags ) ChapterStub.SetFlag(flag);
		FieldManager.Enter();
		Host.Run(60, new Dictionary<int, List<string[]>>());
		Assert.Equal("Field", Application.loadedLevelName);
	}

	// A tap at a field position and the frames after it. The view is centred on the field camera's
	// position and its half-width, in field pixels, is the camera size (Global.CameraSize).
	internal static void TapField(Vector2 inFieldPos, int inFrames)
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

		TapField(symbol, 300);
		Assert.Equal("Battle", Application.loadedLevelName);
		Assert.Equal(BattleParam.eBattleID.RandomEncount, BattleParam.GetBattleParam.ID);
		Assert.Equal((mm.EMonsterSet)param.NSymbol[0].enmParty, BattleParam.GetBattleParam.EnemySet[0]);
	}

	// The field's autosave on Beat's fourth day at ea002 keeps the map's four noise symbols; a new
	// start's title Continue (layout 770,396,152,152) enters the field without making them again,
	// and a scan shows them where they stood.
	[Fact]
	public void ContinueFromTheTitleKeepsTheNoiseSymbols()
	{
		EnterField(PlayerParam.eChapterType.Beat_Day4, FieldMap.eIdx.ea002, 4);
		FieldParam saved = Global.GetFieldParam();
		Assert.Equal(4, saved.NSymbol_TblNum);

		Host.Start(Path.Combine(AppContext.BaseDirectory, "scenes.txt"), mDataFolder);
		Host.Run(1300, new Dictionary<int, List<string[]>> {
			{ 1200, new List<string[]> { new[] { "1200", "846", "168", "Began" } } },
			{ 1205, new List<string[]> { new[] { "1205", "846", "168", "Ended" } } },
		});
		for( int i = 0; i < 600 && Application.loadedLevelName != "Field"; i++ ) {
			Engine.Frame();
		}
		Host.Run(60, new Dictionary<int, List<string[]>>());
		Assert.Equal("Field", Application.loadedLevelName);
		FieldParam param = Global.GetFieldParam();
		Assert.NotSame(saved, param);
		Assert.Equal(4, param.NSymbol_TblNum);

		Vector2 view = FieldCamera.instance.GetPos();
		TapField(new Vector2(view.x + FieldCamera.instance.halfWidth - 60, view.y - FieldCamera.instance.halfHeight + 60), 240);
		for( int i = 0; i < 4; i++ ) {
			Assert.Equal(saved.NSymbol[i].enmParty, param.NSymbol[i].enmParty);
			Assert.Equal(1, SpritesShownAt(new Vector2(saved.NSymbol[i].x, saved.NSymbol[i].y)));
		}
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

	// b_01_w01a of Beat's first day, a wall script that talks: each tap closes a line of the wall
	// table, and after its last the event ends and leaves the Event scene.
	[Fact]
	public void WallEventTalksThroughItsLinesToItsEnd()
	{
		FreshEngine();
		PlayerParam.GetPlayerParam.ChapterID = PlayerParam.eChapterType.Beat_Day1;
		Global.GetFieldParam().isFromField = true;
		Global.GetFieldParam().IsSetEvent = false;
		Global.GetFieldParam().EventNum = (int)EventList.FLD_EVENT.FLD_EVENT_b_01_w01a;
		Application.LoadLevel("Event");
		Engine.Frame();
		string x = (Screen.width * 0.5f).ToString(System.Globalization.CultureInfo.InvariantCulture);
		string y = (Screen.height * 0.5f).ToString(System.Globalization.CultureInfo.InvariantCulture);
		int taps = 0;
		for( ; taps < 60 && Application.loadedLevelName == "Event"; taps++ ) {
			Host.Run(30, new Dictionary<int, List<string[]>> {
				{ 0, new List<string[]> { new[] { "0", x, y, "Began" } } },
				{ 1, new List<string[]> { new[] { "1", x, y, "Ended" } } },
			});
		}
		Assert.NotEqual("Event", Application.loadedLevelName);
		Assert.True(taps > 1);
	}

	// Pork City's third floor with the way up open (a chapter's road setting): a walk into the
	// centre elevator's line opens its doors (the floor's door parts) and takes the player to the
	// fourth floor.
	[Fact]
	public void ElevatorTakesThePlayerToTheNextFloor()
	{
		EnterField(PlayerParam.eChapterType.Beat_Day3, FieldMap.eIdx.mk003);
		Global.GetFieldParam().RoadStatus[(int)FieldMapJump.eRoad.Mk003toMk004] = FieldMapJump.FLD_PASSAGE.ALLPASS;
		FieldMap.GetMapJumpLine2Sq((int)FieldMap.eIdx.mk003, FieldMapJump.eLine.Mk001_Elevator_Center, out Rect frame, out _, out _);
		TapField(frame.center, 2);
		for( int i = 0; i < 900 && Global.GetFieldParam().FldMap == (int)FieldMap.eIdx.mk003; i++ ) {
			Engine.Frame();
		}
		Assert.Equal((int)FieldMap.eIdx.mk004, Global.GetFieldParam().FldMap);
	}

	// On ce004 the first chapter's second person (InitNpcDataE1, shown while flag 0 is on and flag 1
	// off) has talk event 55. A tap on it counts once the player stands within its talk range
	// (its talk icon shows): the field goes to the Event scene with that event. Event 55 is e_01_box:
	// its end sets the chapter's item flag, gives equipment 562, shows it until a touch and goes
	// back to the field, where the flag now hides the person.
	[Fact]
	public void TalkingToAPersonRunsItsEvent()
	{
		EnterField(PlayerParam.eChapterType.Shiki_Day1, FieldMap.eIdx.ce004, (int)ChapterE1.FLG.e_01_GameClear, (int)ChapterE1.FLG.e_01_005);
		FieldHuman.HUMAN_DATA person = InitNpcDataE1.E1_human_ce004[1];
		TapField(person.pos + new Vector2(0, -60), 240);
		Assert.Equal("Field", Application.loadedLevelName);
		Assert.Equal(1, SpritesShownAt(person.pos));

		TapField(person.pos + new Vector2(0, 40), 2);
		for( int i = 0; i < 120 && Application.loadedLevelName == "Field"; i++ ) {
			Engine.Frame();
		}
		Assert.Equal("Event", Application.loadedLevelName);
		Assert.Equal(person.talk, Global.GetFieldParam().EventNum);
		Assert.False(ChapterStub.CheickItemEquipHave(562, 1));
		Assert.True(ChapterStub.isFlagOFF((int)ChapterE1.FLG.e_01_ChapterItem_01));

		// The event's end hands out the item and waits for a touch before it leaves for the field.
		string x = (Screen.width * 0.5f).ToString(System.Globalization.CultureInfo.InvariantCulture);
		string y = (Screen.height * 0.5f).ToString(System.Globalization.CultureInfo.InvariantCulture);
		for( int i = 0; i < 20 && Application.loadedLevelName != "Field"; i++ ) {
			Host.Run(60, new Dictionary<int, List<string[]>> {
				{ 0, new List<string[]> { new[] { "0", x, y, "Began" } } },
				{ 1, new List<string[]> { new[] { "1", x, y, "Ended" } } },
			});
		}
		Assert.Equal("Field", Application.loadedLevelName);
		Assert.True(ChapterStub.isFlagON((int)ChapterE1.FLG.e_01_ChapterItem_01));
		Assert.True(ChapterStub.CheickItemEquipHave(562, 1));
		Host.Run(60, new Dictionary<int, List<string[]>>());
		Assert.Equal("Field", Application.loadedLevelName);
		Assert.Equal(0, SpritesShownAt(person.pos));
	}

	// Entering a map is a save point: the field's first Main frame saves (BackUpProcess). After a
	// walk, loading the save brings back the map and the place the player stood when it was made.
	[Fact]
	public void ReachingASavePointSaves()
	{
		EnterField(PlayerParam.eChapterType.Shiki_Day1, FieldMap.eIdx.ce004, (int)ChapterE1.FLG.e_01_005);
		Vector2 saved = Global.GetFieldParam().PlayerPos;
		TapField(saved + new Vector2(150, 0), 240);
		Assert.NotEqual(saved, Global.GetFieldParam().PlayerPos);

		Assert.Equal(SaveLoad.eLoadResult.Success, SaveLoad.BackUpProcess.LoadProcess());
		Assert.Equal((int)FieldMap.eIdx.ce004, Global.GetFieldParam().FldMap);
		Assert.Equal(saved, Global.GetFieldParam().PlayerPos);
		Assert.Equal(PlayerParam.eChapterType.Shiki_Day1, PlayerParam.GetPlayerParam.ChapterID);
	}

	// The title's New enters the field with the first chapter set up: its comic movie is set, so
	// FieldManager.Enter goes to the Movie scene. MovieManager turns each stored movie file into a
	// playable .mp4, plays it, turns it back, and then goes on to the chapter's first event.
	[Fact]
	public void TheMovieSceneOpensItsFileAndReturnsToTheEvent()
	{
		Host.Start(Path.Combine(AppContext.BaseDirectory, "scenes.txt"), mDataFolder);
		Host.Run(30, new Dictionary<int, List<string[]>>());
		PlayerParam.GetPlayerParam.ChapterID = PlayerParam.eChapterType.Shiki_Day1;
		ChapterInit.Init();
		Assert.NotEqual(-1, Global.GetFieldParam().FlashMovie);
		string bytes = Path.Combine(Global.GetAssetBundleBasePath(), "Movie", FlashDef.FlashTable[Global.GetFieldParam().FlashMovie].FlashData[0].FlashFile + ".bytes");
		string mp4 = Path.ChangeExtension(bytes, ".mp4");
		byte[] stored = new byte[0x200];
		Directory.CreateDirectory(Path.GetDirectoryName(bytes));
		File.WriteAllBytes(bytes, stored);

		FieldManager.Enter();
		Engine.Frame();
		Assert.Equal("Movie", Application.loadedLevelName);
		bool played = false;
		for( int i = 0; i < 600 && Application.loadedLevelName == "Movie"; i++ ) {
			Engine.Frame();
			if( File.Exists(mp4) ) {
				played = true;
				Assert.False(File.Exists(bytes));
				Assert.NotEqual(stored, File.ReadAllBytes(mp4));
			}
		}
		Assert.True(played);
		Assert.Equal("Event", Application.loadedLevelName);
		Assert.False(File.Exists(mp4));
		Assert.Equal(stored, File.ReadAllBytes(bytes));
	}
}
