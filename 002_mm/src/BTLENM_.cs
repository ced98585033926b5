/// <summary>
/// 敵ID
/// </summary>
public enum BTLENM_
{
	/// <summary>
	/// Every value is set explicitly, so reordering members changes no ID, but editing a number
	/// does. The gaps between values carry no members.
	/// </summary>
	ID_000=0,
	ID_001=2,
	ID_002=14,  
	ID_003=17,
	ID_004=20,  
	
	ID_006=22,
	ID_010=25,  
	ID_011=29,
	ID_012=33,  
	
	ID_013=38,
	ID_014=44,  
	ID_015=48,
	ID_019=51,
  
	ID_021=55,
	ID_022=58,  
	ID_023=60,
	ID_024=63,

	ID_026=66,  
	ID_026_01=73,
	ID_026_02=78,
	ID_026_03=84,	
	ID_026_04=85,
	ID_026_05=96,  
	ID_026_06=99,
	ID_026_07=102,  
	ID_026_08=106,
	ID_026_09=110,
	ID_026_10=112,
	ID_026_11=114,
	ID_026_12=115,
	
	ID_028=116,
	ID_044=122,

	/// <summary>
	/// ID_MAX_ENM and ID_Boss00Sml share 127, so a switch cannot list both as cases, and turning
	/// 127 into a name may give either one.
	/// </summary>
	ID_MAX_ENM=127,

	/* ボス */
	ID_Boss00Sml=127,	// ボス地震全壊：BTLID_026
	ID_Boss00Lrg=129,	// ボス地震準壊：BTLID_026
	ID_Boss01=131,		// ボスレンズ蟹：BTLID_028
	ID_Boss02_00=132,	// ボス雷牙：BTLID_010
	ID_Boss02_01=133,	// ボス雷牙：BTLID_010
	ID_Boss02_02=134,	// ボス雷牙：BTLID_010
	ID_Boss02_03=135,	// ボス雷牙：BTLID_010
	ID_Boss02_04=136,	// ボス雷牙：BTLID_010
	ID_Boss02_Ex=137,	// ボス雷牙：BTLID_010
	ID_Boss02_SdwB02=138,	// ボス雷牙：BTLID_010
	ID_Boss02_SdwB03=140,	// ボス雷牙：BTLID_010
	ID_Boss03_00=141,	// ボスハヒフ：BTLID_006
	ID_Boss03_01=142,	// ボスハヒフ：BTLID_006
	ID_Boss03_02=145,	// ボスハヒフ：BTLID_006
	ID_Boss03_03=146,	// ボスハヒフ：BTLID_006
	ID_Boss03_04=147,	// ボスハヒフ：BTLID_006
	ID_Boss04=148,		// ボスボスコマ：BTLID_013
	ID_Boss05=149,		// ボスヒャンディ：BTLID_014
	ID_Boss05_BindShot = 154,	// ボスヒャンディ：BTLID_014
	ID_Boss06=155,		// ボス大王：BTLID_015
	ID_Boss06_BindShot = 160, // ボス大王：BTLID_015
	ID_Boss10=161,		// ボス魔神：BTLID_021
	ID_Boss11=167,		// ボス双子：BTLID_022
	ID_Boss15UG=168,	// ボス暗雲ウロボロス：BTLID_023
	ID_Boss15RG=171,	// ボス暗雲レヴィアタン：BTLID_023
	ID_Boss16UG=174,	// ボス断罪神姫ウロボロス：BTLID_024
	ID_Boss16RG=177,	// ボス断罪神姫レヴィアタン：BTLID_024
	
	ID_BossPlayer01=180,
	 
	/// <summary>
	/// Has no explicit value, so it is one past ID_BossPlayer01, which makes it 181.
	/// </summary>
	ID_MAX
}
