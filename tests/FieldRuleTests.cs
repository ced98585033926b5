using System;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class FieldRuleTests : IDisposable
{
	readonly FieldEventTests mField = new FieldEventTests();

	public void Dispose()
	{
		mField.Dispose();
	}

	// Beat's seventh day once ex004's fight (b_07_008) and b_07_009 have played (their flags on,
	// and Ex004toEx005 open as b_07_009's end leaves it), with no encounter on the way: a walk
	// into ex004's upper exit takes the player on to ex005.
	[Fact]
	public void Ex004UpperExitLeadsToEx005()
	{
		mField.EnterField(PlayerParam.eChapterType.Beat_Day7, FieldMap.eIdx.ex004, (int)ChapterB7.FLG.b_07_008, (int)ChapterB7.FLG.b_07_007_i01, (int)ChapterB7.FLG.b_07_009);
		Global.GetFieldParam().RoadStatus[(int)FieldMapJump.eRoad.Ex004toEx005] = FieldMapJump.FLD_PASSAGE.ALLPASS;
		ChapterStub.FldSetMapJumpEncountRatio(0);
		FieldMap.GetMapJumpLine2Sq((int)FieldMap.eIdx.ex004, FieldMapJump.eLine.Ex004_Up, out Rect frame, out _, out _);
		FieldEventTests.TapField(frame.center, 2);
		for( int i = 0; i < 900 && Global.GetFieldParam().FldMap == (int)FieldMap.eIdx.ex004; i++ ) {
			Engine.Frame();
		}
		Assert.Equal((int)FieldMap.eIdx.ex005, Global.GetFieldParam().FldMap);
	}
}
