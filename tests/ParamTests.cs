using System.IO;
using System.Text;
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

	[Fact]
	public void FieldAndMiscParamSurviveSaveAndLoad()
	{
		FieldParam fp = new FieldParam();
		fp.FldMap = 12;
		fp.SetGlobalFlg(FieldParam.FLD_GLOBAL_FLG.EX002_BRIDGE);
		fp.KeyWordTbl[0] = 5;
		MiscParam mp = new MiscParam();
		mp.MyAccount = "me";
		mp.friendData[3].uniqueID = "peer";
		mp.friendData[3].badgeID[2] = 229;
		mp.friendData[3].ExchangeDateSet();

		MemoryStream ms = new MemoryStream();
		BinaryWriter w = new BinaryWriter(ms);
		fp.Serialize(w);
		mp.Serialize(w);
		ms.Seek(0, SeekOrigin.Begin);
		BinaryReader r = new BinaryReader(ms);
		FieldParam fp2 = new FieldParam();
		fp2.Deserialize(r);
		MiscParam mp2 = new MiscParam();
		mp2.Deserialize(r);

		Assert.Equal(ms.Length, ms.Position);
		Assert.Equal(12, fp2.FldMap);
		Assert.True(fp2.GetGlobalFlg(FieldParam.FLD_GLOBAL_FLG.EX002_BRIDGE));
		Assert.Equal(5, fp2.KeyWordTbl[0]);
		Assert.Equal(-1, fp2.KeyWordTbl[1]);
		Assert.Same(mp2, MiscParam.GetMiscParam);
		Assert.Equal("me", MiscParam.GetMiscParam.MyAccount);
		Assert.Equal(1, MiscParam.GetMiscParam.GetFriendNum());
		Assert.Equal((ushort)229, mp2.friendData[3].badgeID[2]);
		Assert.Equal(mp.friendData[3].exchangeDate, mp2.friendData[3].exchangeDate);

		mp2.friendData[3].Delete();
		Assert.Equal(0, mp2.GetFriendNum());
	}

	[Fact]
	public void Crc32MatchesTheStandardCheckValue()
	{
		byte[] data = Encoding.ASCII.GetBytes("xx123456789");
		Assert.Equal(0xCBF43926u, MiscParam.CalcCrc32(data, 2, 9));
	}
}
