/*
 * Converts between noise report numbers (PlayerParam.eNoizeReportID) and battle enemy IDs
 * (BTLENM_), in both directions. S_cnvData pairs each report base number with an enemy ID, and
 * S_cnvData_Enm026 lists the ID_026 transformation variants. GetEnmParam goes from a report number
 * to an enemy ID plus version offset. GetEnmIndex goes back: it snaps the enemy ID down with
 * changeID, looks up the report base, then remaps the version. Several version remaps in one
 * direction are mirrored in the other, so an edit to one table or switch usually needs a matching
 * edit in the other place.
 */
using UnityEngine;

public class NrepGbl_ {

	public NrepGbl_() {
	}
	/// <summary>
	/// Pairs one report number with one enemy ID; both lookups scan the arrays in a fixed
	/// direction, so entry order carries meaning.
	/// </summary>
	public class NREPCNVDATA {
		public NREPCNVDATA(PlayerParam.eNoizeReportID inrID ,BTLENM_ ienmID) {
			nrID = inrID;
			enmID = ienmID;
		}
		public PlayerParam.eNoizeReportID nrID {
			get;
			set;
		}
		public BTLENM_ enmID {
			get;
			set;
		}
	};
	/// <summary>
	/// 39 entries, a count GetEnmParam hard-codes as its start index. Several report numbers share
	/// one enemy ID. GetEnmParam's backward scan relies on report numbers rising through the array.
	/// GetEnmIndex takes the first entry with a matching enemy ID, so ID_028 resolves to SINI_1 and
	/// ID_Boss00Lrg to BOSKOU_1.
	/// </summary>
	public static NREPCNVDATA[] S_cnvData = new NREPCNVDATA[] {
		new NREPCNVDATA( PlayerParam.eNoizeReportID.KAERU		,BTLENM_.ID_001),
		new NREPCNVDATA( PlayerParam.eNoizeReportID.OTAMA		,BTLENM_.ID_000),		
		new NREPCNVDATA( PlayerParam.eNoizeReportID.OKAMI		,BTLENM_.ID_002),		//-3
		new NREPCNVDATA( PlayerParam.eNoizeReportID.KUMA		,BTLENM_.ID_003),		
		new NREPCNVDATA( PlayerParam.eNoizeReportID.KOUMORI		,BTLENM_.ID_004),		//-2
		new NREPCNVDATA( PlayerParam.eNoizeReportID.KAMAITACHI	,BTLENM_.ID_012),		//-3
		new NREPCNVDATA( PlayerParam.eNoizeReportID.MOGURA		,BTLENM_.ID_022),		
		new NREPCNVDATA( PlayerParam.eNoizeReportID.PENGIN		,BTLENM_.ID_021),
		new NREPCNVDATA( PlayerParam.eNoizeReportID.KURAGE		,BTLENM_.ID_019),		//-1
		new NREPCNVDATA( PlayerParam.eNoizeReportID.YAMAARASHI	,BTLENM_.ID_013),		//-2
		new NREPCNVDATA( PlayerParam.eNoizeReportID.KANGARU		,BTLENM_.ID_024),		//-3
		new NREPCNVDATA( PlayerParam.eNoizeReportID.KITUNE		,BTLENM_.ID_023),		//-3
		new NREPCNVDATA( PlayerParam.eNoizeReportID.WAIBAN		,BTLENM_.ID_010),		//-2
		new NREPCNVDATA( PlayerParam.eNoizeReportID.SAI			,BTLENM_.ID_014),		//-6
		new NREPCNVDATA( PlayerParam.eNoizeReportID.KANI		,BTLENM_.ID_044),		//-3
		new NREPCNVDATA( PlayerParam.eNoizeReportID.KARASU		,BTLENM_.ID_011),		//-1
		new NREPCNVDATA( PlayerParam.eNoizeReportID.SAME		,BTLENM_.ID_006),		
		new NREPCNVDATA( PlayerParam.eNoizeReportID.ZOU			,BTLENM_.ID_015),		//-1
		new NREPCNVDATA( PlayerParam.eNoizeReportID.BUTA		,BTLENM_.ID_026),		//-9
		new NREPCNVDATA( PlayerParam.eNoizeReportID.SINI_1		,BTLENM_.ID_028),		//-5
		new NREPCNVDATA( PlayerParam.eNoizeReportID.SINI_2		,BTLENM_.ID_028),		//-5
		new NREPCNVDATA( PlayerParam.eNoizeReportID.SINI_3		,BTLENM_.ID_028),		//-5
		new NREPCNVDATA( PlayerParam.eNoizeReportID.BEAT		,BTLENM_.ID_Boss10),
		new NREPCNVDATA( PlayerParam.eNoizeReportID.SUBLEAD_1	,BTLENM_.ID_Boss16UG),
		new NREPCNVDATA( PlayerParam.eNoizeReportID.SUBLEAD_2	,BTLENM_.ID_Boss16UG),
		new NREPCNVDATA( PlayerParam.eNoizeReportID.LEADER_1	,BTLENM_.ID_Boss15UG),
		new NREPCNVDATA( PlayerParam.eNoizeReportID.LEADER_2	,BTLENM_.ID_Boss15UG),
		new NREPCNVDATA( PlayerParam.eNoizeReportID.HIGHER_1	,BTLENM_.ID_Boss03_00),
		new NREPCNVDATA( PlayerParam.eNoizeReportID.HIGHER_2	,BTLENM_.ID_Boss03_01),
		new NREPCNVDATA( PlayerParam.eNoizeReportID.HIGHER_3	,BTLENM_.ID_Boss11),
		new NREPCNVDATA( PlayerParam.eNoizeReportID.BOSKOU_1	,BTLENM_.ID_Boss00Lrg),		//-2
		new NREPCNVDATA( PlayerParam.eNoizeReportID.BOSKOU_2	,BTLENM_.ID_Boss00Lrg),		//-2
		new NREPCNVDATA( PlayerParam.eNoizeReportID.BOSKARASU	,BTLENM_.ID_Boss01),
		new NREPCNVDATA( PlayerParam.eNoizeReportID.HITUZI		,BTLENM_.ID_Boss04),
		new NREPCNVDATA( PlayerParam.eNoizeReportID.LION		,BTLENM_.ID_Boss03_02),
		new NREPCNVDATA( PlayerParam.eNoizeReportID.TORA		,BTLENM_.ID_Boss02_00),
		new NREPCNVDATA( PlayerParam.eNoizeReportID.COBRA		,BTLENM_.ID_Boss05),
		new NREPCNVDATA( PlayerParam.eNoizeReportID.DORAGON		,BTLENM_.ID_Boss06),
		new NREPCNVDATA( PlayerParam.eNoizeReportID.HANEKOMA	,BTLENM_.ID_Boss03_04),
	};

	/// <summary>
	/// 13 entries, a count hard-coded in S_GetCmvData_nrID. Report numbers repeat: BUTA three
	/// times, BUTA5 twice. GetEnmParam takes the first exact match, so ID_026_02, ID_026_03 and
	/// ID_026_05 are never chosen from here, in line with the -1 those IDs get in
	/// S_GetCmvData_nrID.
	/// </summary>
	public static NREPCNVDATA[] S_cnvData_Enm026 = new NREPCNVDATA[] {
		new NREPCNVDATA( PlayerParam.eNoizeReportID.BUTA		,BTLENM_.ID_026),
		new NREPCNVDATA( PlayerParam.eNoizeReportID.BUTA1		,BTLENM_.ID_026_01),
		new NREPCNVDATA( PlayerParam.eNoizeReportID.BUTA		,BTLENM_.ID_026_02),
		new NREPCNVDATA( PlayerParam.eNoizeReportID.BUTA		,BTLENM_.ID_026_03),
		new NREPCNVDATA( PlayerParam.eNoizeReportID.BUTA4		,BTLENM_.ID_026_04),
		new NREPCNVDATA( PlayerParam.eNoizeReportID.BUTA5		,BTLENM_.ID_026_06),
		new NREPCNVDATA( PlayerParam.eNoizeReportID.BUTA5		,BTLENM_.ID_026_05),
		new NREPCNVDATA( PlayerParam.eNoizeReportID.BUTA6		,BTLENM_.ID_026_07),
		new NREPCNVDATA( PlayerParam.eNoizeReportID.BUTA7		,BTLENM_.ID_026_08),
		new NREPCNVDATA( PlayerParam.eNoizeReportID.BUTA8		,BTLENM_.ID_026_09),
		new NREPCNVDATA( PlayerParam.eNoizeReportID.BUTA9		,BTLENM_.ID_026_10),
		new NREPCNVDATA( PlayerParam.eNoizeReportID.BUTA10		,BTLENM_.ID_026_11),
		new NREPCNVDATA( PlayerParam.eNoizeReportID.BUTA11		,BTLENM_.ID_026_12),
	};

	//ナンバリングからモデルIDに変換する関数
	public static int GetEnmParam(int inrID){
		// Both parts start at -1, and the loop runs only until the first hit sets them. If no
		// entry's report number is at or below inrID, the method returns -1 + -1 = -2.
		int 		ret1 = -1, ret2 = -1;
		// Report numbers of 96 and above are rejected outright with -1.
		if(inrID >= 96) return -1;

		// Walking down from the last entry picks the highest-index entry whose report number does
		// not exceed inrID. That is the nearest base below inrID only while the table stays in
		// ascending report order. ret2 is then the distance from that base and serves as the
		// version offset.
		for( int i = 39-1 ; i >= 0 && ( ret1 == -1 && ret2 == -1 ) ; i-- ){
			if( inrID >= (int)S_cnvData[i].nrID ){
				ret1 = (int)S_cnvData[i].enmID;
				ret2 = (inrID - (int)S_cnvData[i].nrID);
				// Per-enemy fixes turn the report offset into the model version. Worked case: an
				// inrID whose nearest base is KAERU at offset 5 gives ret1 = ID_001 and ret2 = 5,
				// which is rotated to 6, so the result is ID_001 + 6. GetEnmIndex's KAERU remap
				// turns version 6 back into 5.
				switch( (BTLENM_)ret1 ){
					case BTLENM_.ID_001:
						switch(ret2){
							case 5: ret2 = 6; break;
							case 6: ret2 = 7; break;
							case 7: ret2 = 8; break;
							case 8: ret2 = 5; break;
							default: break;
						}
						break;

					// The 2/3 swap here, and the swaps for ID_013, ID_014, ID_015 and ID_019, each
					// undo themselves. GetEnmIndex repeats them for the matching report entries.
					case BTLENM_.ID_010:
						if(ret2 == 2) ret2 = 3;
						else if( ret2 == 3)		ret2 = 2;
						break;
					// Offset 3 becomes version 4; GetEnmIndex turns version 4 back into offset 3
					// for KAMAITACHI.
					case BTLENM_.ID_012:
						if( ret2 == 3)		ret2 = 4;
						break;

					case BTLENM_.ID_013:
						if(ret2 == 4) ret2 = 5;
						else if( ret2 == 5)		ret2 = 4;
						break;
					case BTLENM_.ID_014:
						if(ret2 == 2) ret2 = 3;
						else if( ret2 == 3)		ret2 = 2;
						break;
					case BTLENM_.ID_015:
						if(ret2 == 1) ret2 = 2;
						else if( ret2 == 2)		ret2 = 1;
						break;
					case BTLENM_.ID_019:
						if(ret2 == 2) ret2 = 1;
						else if( ret2 == 1)		ret2 = 2;
						break;

					case BTLENM_.ID_026:
						// Only an exact report-number match replaces ret1 with a variant ID, and
						// the first match wins, so a repeated BUTA always yields ID_026 itself.
						// With no match, ret1 stays ID_026.
						for( int j = 0 ; j < S_cnvData_Enm026.Length ; j++ ){
							if(inrID == (int)S_cnvData_Enm026[j].nrID){
								ret1 = (int)S_cnvData_Enm026[j].enmID;
								ret2 = 0;
								break;
							}
						}

						// Each variant gets a fixed version, the same one S_GetCmvData_nrID
						// requires for that ID, so the result is the variant ID plus its required
						// version. ID_026 and an unmatched number both end with version 1.
						switch( (BTLENM_)ret1 ){
							case BTLENM_.ID_026:		ret2 = 1;	break;
							case BTLENM_.ID_026_01:		ret2 = 1;	break;
							case BTLENM_.ID_026_04:		ret2 = 5;	break;
							case BTLENM_.ID_026_06:		ret2 = 0;	break;
							case BTLENM_.ID_026_07:		ret2 = 1;	break;
							case BTLENM_.ID_026_08:		ret2 = 0;	break;
							case BTLENM_.ID_026_09:		ret2 = 1;	break;
							case BTLENM_.ID_026_10:		ret2 = 1;	break;
							case BTLENM_.ID_026_11:		ret2 = 0;	break;
							case BTLENM_.ID_026_12:		ret2 = 0;	break;
							default: break;
						}

						break;

					case BTLENM_.ID_028:
						// SINI_2 and SINI_3 share ID_028 with SINI_1, so the offset is measured
						// from SINI_1 rather than from the matched entry. In the other direction,
						// GetEnmIndex maps versions 3, 4 and 5 down to 0, 1 and 2.
						ret2 = inrID - (int)PlayerParam.eNoizeReportID.SINI_1;
						break;
					case BTLENM_.ID_Boss10:
						ret2 = 0;
						break;

					case BTLENM_.ID_Boss16UG:
						// The two report numbers sharing one boss ID are told apart by version:
						// the second gets 2 and the first 0. The Boss15UG case below applies the
						// same rule.
						ret2 = inrID == (int)PlayerParam.eNoizeReportID.SUBLEAD_2 ? 2:0;
						break;
					case BTLENM_.ID_Boss15UG:
						ret2 = inrID == (int)PlayerParam.eNoizeReportID.LEADER_2 ? 2:0;
						break;
					case BTLENM_.ID_Boss03_01:
						ret2 = 1;
						break;

					case BTLENM_.ID_Boss03_00:
					case BTLENM_.ID_Boss11:
						ret2 = 0;
						break;

					case BTLENM_.ID_Boss00Lrg:
						// BOSKOU_2 shares its enemy ID with BOSKOU_1, so the version is the
						// distance from BOSKOU_1 even when BOSKOU_2 was the matched entry.
						ret2 = (inrID - (int)PlayerParam.eNoizeReportID.BOSKOU_1);
						break;

					case BTLENM_.ID_Boss01:
					case BTLENM_.ID_Boss02_00:
					case BTLENM_.ID_Boss04:
					case BTLENM_.ID_Boss05:
					case BTLENM_.ID_Boss06:
						ret2 = 0;
						break;
					default:break;
				}
			}
		}
		// The enemy ID and version are returned summed into one int.
		return ret1 + ret2;
	}


	// エネミーからレポートを得る関数（ＢＴＬと違うＩＤが振ってあったり変身とか違いがあるのでここにリストを作る）
	public static int S_GetCmvData_nrID(BTLENM_ iid, ushort iver){				//S_GetCmvData.変身ごとのナンバーIDを得る関数
		// Each ID_026 variant passes only with the one version it accepts, which is the value
		// GetEnmParam assigns. Any other version returns -1, and the _02, _03 and _05 variants
		// return -1 regardless of version.
		switch(iid){
			case BTLENM_.ID_026:
				if (iver != 1) return -1;
				break;
			case BTLENM_.ID_026_01:
				if (iver != 1) return -1;
				break;
			case BTLENM_.ID_026_04:
				if (iver != 5) return -1;
				break;
			case BTLENM_.ID_026_06:
				if (iver != 0) return -1;
				break;
			case BTLENM_.ID_026_07:
				if (iver != 1) return -1;
				break;
			case BTLENM_.ID_026_08:
				if (iver != 0) return -1;
				break;
			case BTLENM_.ID_026_09:
				if (iver != 1) return -1;
				break;
			case BTLENM_.ID_026_10:
				if (iver != 1) return -1;
				break;
			case BTLENM_.ID_026_11:
				if (iver != 0) return -1;
				break;
			case BTLENM_.ID_026_12:
				if (iver != 0) return -1;
				break;
			case BTLENM_.ID_026_02:		return -1;
			case BTLENM_.ID_026_03:		return -1;
			case BTLENM_.ID_026_05:		return -1;
			default:
				break;
		}

		// For an ID that passes, the report number is read from S_cnvData_Enm026. The enemy IDs
		// there are all distinct, so scan direction does not change the result. An ID outside that
		// table finds nothing and returns -1.
		for( int i = 13-1 ; i >= 0 ; i-- ){
			if(iid == S_cnvData_Enm026[i].enmID){
				return (int)S_cnvData_Enm026[i].nrID;
			}
		}
		return -1;
	}

	// 群れ相手はボスとしてレポ取できないので置き換える
	private static BTLENM_ changeID(BTLENM_ inID){
		// Each test snaps inID down to the largest listed ID that is not above it. For example, a
		// value two above ID_010 but below ID_011 returns ID_010, and GetEnmIndex reads the gap,
		// 2, as the version. This holds only while BTLENM_ declares these members in this
		// ascending order, so a new enemy ID needs its own line here. Values below ID_001 give
		// ID_000, and values at or above ID_MAX give ID_MAX.
		if(inID < BTLENM_.ID_001)			return BTLENM_.ID_000;
		if(inID < BTLENM_.ID_002)			return BTLENM_.ID_001;
		if(inID < BTLENM_.ID_003)			return BTLENM_.ID_002;
		if(inID < BTLENM_.ID_004)			return BTLENM_.ID_003;
		if(inID < BTLENM_.ID_006)			return BTLENM_.ID_004;
		if(inID < BTLENM_.ID_010)			return BTLENM_.ID_006;
		if(inID < BTLENM_.ID_011)			return BTLENM_.ID_010;
		if(inID < BTLENM_.ID_012)			return BTLENM_.ID_011;
		if(inID < BTLENM_.ID_013)			return BTLENM_.ID_012;
		if(inID < BTLENM_.ID_014)			return BTLENM_.ID_013;
		if(inID < BTLENM_.ID_015)			return BTLENM_.ID_014;
		if(inID < BTLENM_.ID_019)			return BTLENM_.ID_015;
		if(inID < BTLENM_.ID_021)			return BTLENM_.ID_019;
		if(inID < BTLENM_.ID_022)			return BTLENM_.ID_021;
		if(inID < BTLENM_.ID_023)			return BTLENM_.ID_022;
		if(inID < BTLENM_.ID_024)			return BTLENM_.ID_023;
		if(inID < BTLENM_.ID_026)			return BTLENM_.ID_024;
		if(inID < BTLENM_.ID_026_01)		return BTLENM_.ID_026;
		if(inID < BTLENM_.ID_026_02)		return BTLENM_.ID_026_01;
		if(inID < BTLENM_.ID_026_03)		return BTLENM_.ID_026_02;
		if(inID < BTLENM_.ID_026_04)		return BTLENM_.ID_026_03;
		if(inID < BTLENM_.ID_026_05)		return BTLENM_.ID_026_04;
		if(inID < BTLENM_.ID_026_06)		return BTLENM_.ID_026_05;
		if(inID < BTLENM_.ID_026_07)		return BTLENM_.ID_026_06;
		if(inID < BTLENM_.ID_026_08)		return BTLENM_.ID_026_07;
		if(inID < BTLENM_.ID_026_09)		return BTLENM_.ID_026_08;
		if(inID < BTLENM_.ID_026_10)		return BTLENM_.ID_026_09;
		if(inID < BTLENM_.ID_026_11)		return BTLENM_.ID_026_10;
		if(inID < BTLENM_.ID_026_12)		return BTLENM_.ID_026_11;
		if(inID < BTLENM_.ID_028)			return BTLENM_.ID_026_12;
		if(inID < BTLENM_.ID_044)			return BTLENM_.ID_028;
		if(inID < BTLENM_.ID_MAX_ENM)		return BTLENM_.ID_044;
		if(inID < BTLENM_.ID_Boss00Lrg)		return BTLENM_.ID_MAX_ENM;
		if(inID < BTLENM_.ID_Boss01)		return BTLENM_.ID_Boss00Lrg;
		if(inID < BTLENM_.ID_Boss02_00)		return BTLENM_.ID_Boss01;
		if(inID < BTLENM_.ID_Boss02_01)		return BTLENM_.ID_Boss02_00;
		if(inID < BTLENM_.ID_Boss02_02)		return BTLENM_.ID_Boss02_01;
		if(inID < BTLENM_.ID_Boss02_03)		return BTLENM_.ID_Boss02_02;
		if(inID < BTLENM_.ID_Boss02_04)		return BTLENM_.ID_Boss02_03;
		if(inID < BTLENM_.ID_Boss02_Ex)		return BTLENM_.ID_Boss02_04;
		if(inID < BTLENM_.ID_Boss02_SdwB02)	return BTLENM_.ID_Boss02_Ex;
		if(inID < BTLENM_.ID_Boss02_SdwB03)	return BTLENM_.ID_Boss02_SdwB02;
		if(inID < BTLENM_.ID_Boss03_00)		return BTLENM_.ID_Boss02_SdwB03;
		if(inID < BTLENM_.ID_Boss03_01)		return BTLENM_.ID_Boss03_00;
		if(inID < BTLENM_.ID_Boss03_02)		return BTLENM_.ID_Boss03_01;
		if(inID < BTLENM_.ID_Boss03_03)		return BTLENM_.ID_Boss03_02;
		if(inID < BTLENM_.ID_Boss03_04)		return BTLENM_.ID_Boss03_03;
		if(inID < BTLENM_.ID_Boss04)		return BTLENM_.ID_Boss03_04;
		if(inID < BTLENM_.ID_Boss05)		return BTLENM_.ID_Boss04;
		if(inID < BTLENM_.ID_Boss05_BindShot)	return BTLENM_.ID_Boss05;
		if(inID < BTLENM_.ID_Boss06)		return BTLENM_.ID_Boss05_BindShot;
		if(inID < BTLENM_.ID_Boss06_BindShot)	return BTLENM_.ID_Boss06;
		if(inID < BTLENM_.ID_Boss10)		return BTLENM_.ID_Boss06_BindShot;
		if(inID < BTLENM_.ID_Boss11)		return BTLENM_.ID_Boss10;
		if(inID < BTLENM_.ID_Boss15UG)		return BTLENM_.ID_Boss11;
		if(inID < BTLENM_.ID_Boss15RG)		return BTLENM_.ID_Boss15UG;
		if(inID < BTLENM_.ID_Boss16UG)		return BTLENM_.ID_Boss15RG;
		if(inID < BTLENM_.ID_Boss16RG)		return BTLENM_.ID_Boss16UG;
		if(inID < BTLENM_.ID_BossPlayer01)	return BTLENM_.ID_Boss16RG;
		if(inID < BTLENM_.ID_MAX)			return BTLENM_.ID_BossPlayer01;
		return BTLENM_.ID_MAX;
	}

	//エネミIDはバージョン違いだったらインデックスから取得するのが確実
	public static int GetEnmIndex(BTLENM_ ienmID, short ienmVer){
		// ret_nrID stays 0 if no S_cnvData entry carries the snapped ID and no case in the switch
		// below sets it.
		int ret_nrID = 0 ,ret_enmVer = ienmVer;

		BTLENM_ chId = changeID(ienmID);		// 置換ＩＤを取る
		ret_enmVer = (int)ienmID - (int)chId;	// 差分でバージョンを取得
		ienmID = chId;							// 置き換え適用

		// The first match wins, so a shared enemy ID resolves to the earliest report number in the
		// table.
		for(int i = 0 ; i < S_cnvData.Length ; i++ ){
			if(S_cnvData[i].enmID == ienmID ){
				ret_nrID = (int)S_cnvData[i].nrID;
				break;
			}
		}

		// 変身系は個別処理
		switch ( ienmID ) {
			case BTLENM_.ID_026_08:		// 041
			case BTLENM_.ID_026_09:		// 044
			case BTLENM_.ID_026_10:		// 045
			case BTLENM_.ID_026_11:		// 046
			case BTLENM_.ID_026_12:		// 047
			case BTLENM_.ID_026_05:		// 042
			case BTLENM_.ID_026_06:		// 043
			case BTLENM_.ID_026_03:		// 040
			case BTLENM_.ID_026_04:		// 041
			case BTLENM_.ID_026:			// 035
			case BTLENM_.ID_026_01:		// 036
			case BTLENM_.ID_026_02:		// 039
			case BTLENM_.ID_026_07:		// 043
				ret_nrID = S_GetCmvData_nrID(ienmID, (ushort)ret_enmVer);
				if ( ret_nrID == -1 )	return -1;
				ret_enmVer = 0;
				break;
			case BTLENM_.ID_MAX_ENM:
				ret_nrID = (int)PlayerParam.eNoizeReportID.WANWAN;
				break;

			case BTLENM_.ID_BossPlayer01:		ret_nrID = (int)PlayerParam.eNoizeReportID.BossPlayer01; ret_enmVer = 0;	break;
			case BTLENM_.ID_Boss02_SdwB02:		return -1;
			case BTLENM_.ID_Boss02_SdwB03:		return -1;
			case BTLENM_.ID_Boss02_00:
			case BTLENM_.ID_Boss02_01:
			case BTLENM_.ID_Boss02_02:
			case BTLENM_.ID_Boss02_03:		ret_nrID = (int)PlayerParam.eNoizeReportID.Boss02_Tora;	break;
			case BTLENM_.ID_Boss03_02:		//ライオン三体目、四体目
			case BTLENM_.ID_Boss03_03:		ret_nrID = (int)PlayerParam.eNoizeReportID.Boss03_Lion;	break;

			case BTLENM_.ID_Boss15UG:
			case BTLENM_.ID_Boss15RG:
				ret_nrID = (int)PlayerParam.eNoizeReportID.Boss15_ARC;
				break;
			case BTLENM_.ID_Boss16UG:
			case BTLENM_.ID_Boss16RG:
				ret_nrID = (int)PlayerParam.eNoizeReportID.Boss16_ARC;
				break;

			case BTLENM_.ID_Boss02_Ex:
			case BTLENM_.ID_Boss03_04:
				ret_nrID = (int)PlayerParam.eNoizeReportID.BOS003_04;
				break;
			default:break;
		}

		// This switch works on the resolved report number and undoes the version swaps GetEnmParam
		// applies. KAERU's rotation of 5 to 8 is the inverse of GetEnmParam's, and versions 9, 10
		// and 11 additionally fold onto 1, 4 and 0.
		switch( (PlayerParam.eNoizeReportID)ret_nrID ){
			case PlayerParam.eNoizeReportID.KAERU:
				switch(ret_enmVer){
					case 5:			ret_enmVer = 8;break;
					case 6:			ret_enmVer = 5;break;
					case 7:			ret_enmVer = 6;break;
					case 8:			ret_enmVer = 7;break;
					case 9:			ret_enmVer = 1;break;
					case 10:		ret_enmVer = 4;break;
					case 11:		ret_enmVer = 0;break;
					default:break;
				}
				break;

			case PlayerParam.eNoizeReportID.KARASU:		//3番目ははぐれだからリストに残しておかないと壊れる
				if(ret_enmVer == 3)		ret_enmVer = 0;		break;
			case PlayerParam.eNoizeReportID.KAMAITACHI:
				if(ret_enmVer == 3)		ret_enmVer = 2;
				else if(ret_enmVer == 4)	ret_enmVer = 3;
				break;
			case PlayerParam.eNoizeReportID.WAIBAN:
				if(ret_enmVer == 2)		ret_enmVer = 3;
				else if(ret_enmVer == 3)	ret_enmVer = 2;
				break;
			case PlayerParam.eNoizeReportID.YAMAARASHI:
				if(ret_enmVer == 4)		ret_enmVer = 5;
				else if(ret_enmVer == 5)	ret_enmVer = 4;
				break;
			case PlayerParam.eNoizeReportID.SAI:
				if(ret_enmVer == 2)		ret_enmVer = 3;
				else if(ret_enmVer == 3)	ret_enmVer = 2;
				break;
			case PlayerParam.eNoizeReportID.ZOU:		//3番目ははぐれだからリストに残しておかないと壊れる
				if(ret_enmVer == 1)		ret_enmVer = 2;
				else if(ret_enmVer == 2)	ret_enmVer = 1;
				break;
			case PlayerParam.eNoizeReportID.KURAGE:		//3番目ははぐれだからリストに残しておかないと壊れる
				if(ret_enmVer == 2)		ret_enmVer = 1;
				else if(ret_enmVer == 1)	ret_enmVer = 2;
				break;

			case PlayerParam.eNoizeReportID.SINI_1:
			case PlayerParam.eNoizeReportID.SINI_2:
			case PlayerParam.eNoizeReportID.SINI_3:
				if(ret_enmVer == 3)			ret_enmVer = 0;
				else if(ret_enmVer == 4)		ret_enmVer = 1;
				else if(ret_enmVer == 5)		ret_enmVer = 2;
				break;

			case PlayerParam.eNoizeReportID.SUBLEAD_1:
			case PlayerParam.eNoizeReportID.SUBLEAD_2:
			case PlayerParam.eNoizeReportID.LEADER_1:
			case PlayerParam.eNoizeReportID.LEADER_2:
				// Versions shift down by one, so versions 0 and 1 both give offset 0 and version 2
				// gives 1.
				if(ret_enmVer > 0)	ret_enmVer--;
				break;

			case PlayerParam.eNoizeReportID.BEAT:
			case PlayerParam.eNoizeReportID.HIGHER_1:
			case PlayerParam.eNoizeReportID.HIGHER_2:
			case PlayerParam.eNoizeReportID.HIGHER_3:
			case PlayerParam.eNoizeReportID.BOSKARASU:
			case PlayerParam.eNoizeReportID.HITUZI:
			case PlayerParam.eNoizeReportID.LION:
			case PlayerParam.eNoizeReportID.TORA:
			case PlayerParam.eNoizeReportID.COBRA:
			case PlayerParam.eNoizeReportID.DORAGON:
			case PlayerParam.eNoizeReportID.HANEKOMA:
				// The listed bosses report their base number with no version offset.
				ret_enmVer = 0;
				break;
			default:break;
		}
		// The result is the report base number plus the adjusted version.
		return ret_nrID + ret_enmVer;
	}
}
