using Xunit;

public class ParamTests
{
	[Fact]
	public void GlobalAndPigFlagsSetAndReset()
	{
		FieldParam.SetFieldParam = new FieldParam();
		FieldParam fp = FieldParam.GetFieldParam;

		fp.SetGlobalFlg(FieldParam.FLD_GLOBAL_FLG.PARTNER_ON);
		fp.SetGlobalFlg(FieldParam.FLD_GLOBAL_FLG.NOHATI);
		fp.ResetGlobalFlg(FieldParam.FLD_GLOBAL_FLG.NOHATI);
		Assert.True(fp.GetGlobalFlg(FieldParam.FLD_GLOBAL_FLG.PARTNER_ON));
		Assert.False(fp.GetGlobalFlg(FieldParam.FLD_GLOBAL_FLG.NOHATI));

		// Index 40 is word 1, bit 8: PigFlg[1], the word UIChapterLayout reads for it.
		fp.Seq_Fld_SetPigFlg(40);
		Assert.True(fp.Seq_Fld_GetPigFlg(40));
		Assert.False(fp.Seq_Fld_GetPigFlg(41));
		Assert.Equal(1u << 8, fp.PigFlg[1]);
		// Words 2 and 3 share BossFlg[0].
		fp.Seq_Fld_SetPigFlg(64);
		Assert.True(fp.Seq_Fld_GetPigFlg(96));
	}

	// A defeat counts in the battle's copy of the noise report under the enemy's report number,
	// BossPlayer01's (past the screen's 96 seals) too; an enemy without a report records nothing.
	[Fact]
	public void DefeatCountsInTheNoiseReport()
	{
		new PlayerParam();
		BattleParam bp = new BattleParam();
		bp.InitTemporary();
		bp.NoizeReportEntryDefeat(mm.EMonster.BossPlayer01_a, 0, PlayerParam.eDifficultyType.Normal);
		bp.NoizeReportEntryDefeat((mm.EMonster)(int)BTLENM_.ID_Boss02_SdwB02, 0, PlayerParam.eDifficultyType.Normal);
		int counted = 0;
		foreach( PlayerParam.NoizeReportInfo info in bp.TempNoizeReport.Report ) counted += info.DefeatNum;
		Assert.Equal(1, bp.TempNoizeReport.Report[(int)PlayerParam.eNoizeReportID.BossPlayer01].DefeatNum);
		Assert.Equal(1, counted);
		Assert.Equal(0, PlayerParam.GetPlayerParam.NoizeReport.Report[(int)PlayerParam.eNoizeReportID.BossPlayer01].DefeatNum);
	}
}
