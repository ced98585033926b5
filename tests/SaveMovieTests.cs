using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class SaveMovieTests
{
	// The field's autosave keeps the past report's snapshot; a new start's title Continue (layout
	// 770,396,152,152) 30 minutes later while item 709 is held shows those 30 minutes in the sleep
	// result, a BP for each 10 minutes. The game reads the system clock, so the saved snapshot's
	// time is set back 30 minutes in the save.
	[Fact]
	public void ContinueAfterTheSaveSleepsTheTimeSinceIt()
	{
		BattleTests.FromTheTitle(() => {
			PlayerParam.GetPlayerParam.ChapterID = PlayerParam.eChapterType.Beat_Day4;
			ChapterInit.Init();
			ParameterUtility.ItemGet(709, ParameterUtility.eItemGetFlag.Default);
			FieldManager.StaticInit(FieldMap.eIdx.ea002);
			Global.GetFieldParam().FlashMovie = -1;
			FieldManager.Enter();
			Host.Run(60, new Dictionary<int, List<string[]>>());
			Assert.Equal("Field", Application.loadedLevelName);
			SetSnapshotBack(TimeSpan.FromMinutes(30));

			Host.Start(Path.Combine(AppContext.BaseDirectory, "scenes.txt"), Engine.DataFolder);
			Host.Run(1300, new Dictionary<int, List<string[]>> {
				{ 1200, new List<string[]> { new[] { "1200", "846", "168", "Began" } } },
				{ 1205, new List<string[]> { new[] { "1205", "846", "168", "Ended" } } },
			});
			Assert.Equal("BattleResult", Application.loadedLevelName);
			Assert.Equal(0, BattleResult.TempSleep.Days);
			Assert.Equal(0, BattleResult.TempSleep.Hour);
			Assert.Equal(30, BattleResult.TempSleep.Minute);
			Assert.Equal(3, BattleResult.TempSleep.ResultTotalBP);
		});
	}

	// The snapshot's time in the save (six ints, year to second) set back, and the save's CRC32 renewed.
	static void SetSnapshotBack(TimeSpan inSpan)
	{
		string path = Path.Combine(Engine.DataFolder, "BackUp.dat");
		byte[] data = File.ReadAllBytes(path);
		DateTime saved = PlayerParam.GetPlayerParam.PastReport.DataTime;
		int at = Find(data, TimeBytes(saved));
		Assert.True(at > 0);
		TimeBytes(saved - inSpan).CopyTo(data, at);
		BitConverter.GetBytes(MiscParam.CalcCrc32(data, 4, data.Length - 4)).CopyTo(data, 0);
		File.WriteAllBytes(path, data);
	}

	static byte[] TimeBytes(DateTime inTime)
	{
		var bytes = new List<byte>();
		foreach( int part in new[] { inTime.Year, inTime.Month, inTime.Day, inTime.Hour, inTime.Minute, inTime.Second } ) bytes.AddRange(BitConverter.GetBytes(part));
		return bytes.ToArray();
	}

	static int Find(byte[] inData, byte[] inPart)
	{
		for( int i = 0; i + inPart.Length <= inData.Length; i++ ) {
			if( inData.AsSpan(i, inPart.Length).SequenceEqual(inPart) ) return i;
		}
		return -1;
	}

	// After the last boss battle (B7_SPB_04, won) the battle's end enters the field, which plays
	// the movie that movie 46 set, 47, on the Movie scene's main camera; the game goes on to the
	// result screen.
	[Fact]
	public void MovieAfterTheLastBossBattlePlaysAndGoesOn()
	{
		BattleTests.FromTheTitle(() => {
			Global.GetFieldParam().FlashMovie = 47;
			BattleParam.CreateGlobalToBattleParam(BattleParam.eBattleID.B7_SPB_04);
			Global.GetFieldParam().EnterMode = FieldParam.FLD_ENTERMODE.BATTLE_WIN;
			FieldManager.Enter();
			Host.Run(2, new Dictionary<int, List<string[]>>());
			Assert.Equal("Movie", Application.loadedLevelName);
			Host.Run(120, new Dictionary<int, List<string[]>>());
			Assert.Equal("BattleResult", Application.loadedLevelName);
		});
	}
}
