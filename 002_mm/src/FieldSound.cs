/*
 * Selects and plays field background music and a looping crowd ambience, keeping the last choices
 * in static fields and in the shared field parameters. The ambience comes from the NPC count with
 * the unscanned share removed, and it restarts only when the chosen label changes. Music comes
 * from a per-chapter random pool that avoids the previous track, except on a few maps that have
 * fixed music or none. FLDSOUND_RestartBGM first checks whether the current track should keep
 * playing and otherwise falls through to FLDSOUND_StartBGM. Both rely on BgmOld in the field
 * parameters as their memory.
 */
using System;

public class FieldSound
{
	/// <summary>
	/// FLDSOUND_Req_EventBGM treats this value as a request for a random field track, not as a
	/// label to play.
	/// </summary>
	public const int	BGM_FLD_RAND	= 70;

	/// <summary>
	/// SE_Max means no ambience is playing; the Play, Stop and Reset methods compare against it and
	/// write it back.
	/// </summary>
	private static SoundManager.eSELabel		EnvironmentSoundNum	= SoundManager.eSELabel.SE_Max;
	private static SoundObject					EnvironmentSoundObj	= null;

	private static readonly int[] _fld_bgm_shiki_01 = { 39, 38 };
	private static readonly int[] _fld_bgm_shiki_02 = { 39, 38 };
	private static readonly int[] _fld_bgm_shiki_03 = { 39, 38, 46 };
	private static readonly int[] _fld_bgm_shiki_04 = { 38, 46 };
	private static readonly int[] _fld_bgm_shiki_05 = { 39, 46, 02 };
	private static readonly int[] _fld_bgm_shiki_06 = { 38, 46, 02 };
	private static readonly int[] _fld_bgm_shiki_07 = { 46, 02, 23 };

	private static readonly int[] _fld_bgm_joshua_01 = { 41, 42 };
	private static readonly int[] _fld_bgm_joshua_02 = { 42, 45 };
	private static readonly int[] _fld_bgm_joshua_03 = { 41, 42, 45 };
	private static readonly int[] _fld_bgm_joshua_04 = { 45, 49, 09, 57 };
	private static readonly int[] _fld_bgm_joshua_05 = { 45, 49, 26, 58 };
	private static readonly int[] _fld_bgm_joshua_06 = { 45, 49, 57 };
	private static readonly int[] _fld_bgm_joshua_07 = { 45, 49, 40, 26 };

	private static readonly int[] _fld_bgm_beat_01 = { 11, 44 };
	private static readonly int[] _fld_bgm_beat_02 = { 11, 44, 28 };
	private static readonly int[] _fld_bgm_beat_03 = { 23, 11, 44, 28 };
	private static readonly int[] _fld_bgm_beat_04 = { 11, 44, 28 };
	private static readonly int[] _fld_bgm_beat_05 = { 47, 43, 51, 26, 09, 57 };
	private static readonly int[] _fld_bgm_beat_06 = { 40, 47, 43, 26, 57, 58 };
	private static readonly int[] _fld_bgm_beat_07 = { 40, 47, 43, 21, 51, 09, 58 };
	private static readonly int[] _fld_bgm_beat_08 = { 39, 38, 46, 02, 23, 41, 42, 45, 49, 40, 11, 44, 28, 47, 43, 21, 51, 26, 09, 57, 58, 60, 61, 62, 63, 64, 65, 66, 67, 68 };

	/// <summary>
	/// Indexed by chapter ID, after the shift in FLDSOUND_StartBGM. It holds 22 pools: seven,
	/// seven, then eight. Each entry is cast to a BGM label when played.
	/// </summary>
	private static readonly int[][] _fld_bgm = { _fld_bgm_shiki_01, _fld_bgm_shiki_02, _fld_bgm_shiki_03, _fld_bgm_shiki_04, _fld_bgm_shiki_05, _fld_bgm_shiki_06, _fld_bgm_shiki_07,
												 _fld_bgm_joshua_01, _fld_bgm_joshua_02, _fld_bgm_joshua_03, _fld_bgm_joshua_04, _fld_bgm_joshua_05, _fld_bgm_joshua_06, _fld_bgm_joshua_07,
												 _fld_bgm_beat_01, _fld_bgm_beat_02, _fld_bgm_beat_03, _fld_bgm_beat_04, _fld_bgm_beat_05, _fld_bgm_beat_06, _fld_bgm_beat_07, _fld_bgm_beat_08
	};

	public static SoundManager.eSELabel S_GetEnvironmentSound(int inNpcNum)
	{
		SoundManager.eSELabel	x;

		int		ratio = FieldHumanGrpMgr.Fld_InitNpc_GetNotScanRatio();

		// Removes the unscanned percentage using integer division. For example, 7 NPCs at ratio 30
		// lose 7*30/100 = 2, leaving 5, which falls in the 5..19 band and picks BG_city_ambiS.
		inNpcNum	-= inNpcNum * ratio / 100;

		if (inNpcNum < 5)
		{
			x = SoundManager.eSELabel.SE_Max;
		}
		else if(inNpcNum < 20)
		{
			x = SoundManager.eSELabel.BG_city_ambiS;
		}
		else if(inNpcNum < 40)
		{
			x = SoundManager.eSELabel.BG_city_ambiM;
		}
		else
		{
			x = SoundManager.eSELabel.BG_city_ambiL;
		}

		// The map checks run after the count bands, so these maps get their own ambience whatever
		// the NPC count.
		if (Global.GetFieldParam().FldMap == FieldMap_Common.MAP_0015_GARE_ || Global.GetFieldParam().FldMap == FieldMap_Common.MAP_0018_CLTRAIN)
		{
			x = SoundManager.eSELabel.BG_city_train;
		}
		else if (Global.GetFieldParam().FldMap == FieldMap_Common.MAP_0041_BOTTLEB)
		{
			x = SoundManager.eSELabel.BG_city_water_room;
		}

		return x;
	}

	public static void FLDSOUND_PlayEnvironmentSound(int inNpcNum)
	{
		SoundManager.eSELabel	x	= S_GetEnvironmentSound(inNpcNum);

		// A call that picks the same label as last time does nothing, so repeated calls don't
		// restart the loop.
		if (EnvironmentSoundNum != x)
		{
			if (x == SoundManager.eSELabel.SE_Max)
			{
				if (EnvironmentSoundObj != null)
				{
					EnvironmentSoundObj.Stop();
					EnvironmentSoundObj = null;
				}
			}
			else
			{
				if (EnvironmentSoundObj != null)
				{
					EnvironmentSoundObj.Stop();
					EnvironmentSoundObj = null;
				}

				// The returned object is kept so that later calls can stop this exact sound.
				EnvironmentSoundObj = SoundManager.PlaySE(x);
			}

			EnvironmentSoundNum = x;
		}
	}

	public static void FLDSOUND_StopEnvironmentSound()
	{
		// Stop only touches the object when a real label was recorded, while Reset below stops any
		// held object whatever the label.
		if (EnvironmentSoundNum != SoundManager.eSELabel.SE_Max && EnvironmentSoundObj != null)
		{
			EnvironmentSoundObj.Stop();
			EnvironmentSoundObj = null;
		}

		EnvironmentSoundNum = SoundManager.eSELabel.SE_Max;
	}

	public static void FLDSOUND_ResetEnvrironmentSound()
	{
		if (EnvironmentSoundObj != null)
		{
			EnvironmentSoundObj.Stop();
			EnvironmentSoundObj = null;
		}

		EnvironmentSoundNum = SoundManager.eSELabel.SE_Max;
	}

	//	フェッチMAP

	public static bool S_canBgmPlay()
	{
		if (Global.GetFieldParam().FldMap == FieldMap_Common.MAP_0043_FETTI)
		{
			return false;
		}

		return true;
	}

	//	F.Term以外での、BGM再生リクエスト
	public static void FLDSOUND_RestartBGM(int inBgm = -1)
	{
		// The playback time is read before anything is stopped, so S_isRetuen sees the track as it
		// was.
		float		playTime	= SoundManager.GetPlayBGMTime();

		if (S_canBgmPlay() == false)
		{
			SoundManager.StopBGM(0.2f);
			// Setting BgmOld to -1 leaves the next random pick with no track to avoid.
			Global.GetFieldParam().BgmOld = -1;
			return;
		}

		if (S_isRetuen(playTime) == true)
		{
			return;
		}

		FLDSOUND_StartBGM(inBgm);
	}

	//	F.Termでの、BGM再生リクエスト
	public static void FLDSOUND_StartBGM(int inBgm = -1)
	{
		if (S_canBgmPlay() == false)
		{
			return;	
		}

		int		chapterID	= (int)PlayerParam.GetPlayerParam.ChapterID;

		// Chapters above 22 reuse the earlier pools; for example, chapter 25 becomes 3 and draws
		// from _fld_bgm_shiki_04.
		if (chapterID > 22)
		{
			chapterID -= 22;	//挑戦《ストーリー》
		}

		int[]	map_bgm		= _fld_bgm[chapterID];

		int		selIdx		= -1;

		if (inBgm == -1)
		{
			if (Global.GetFieldParam().FldMap == FieldMap_Common.MAP_0039_TNCPNT)
			{
				SoundManager.PlayBGM(SoundManager.eBGMLabel.Bz03_R);
				Global.GetFieldParam().BgmOld = 21;
			}
			else if (Global.GetFieldParam().FldMap == FieldMap_Common.MAP_0040_MASK_R)
			{
				SoundManager.PlayBGM(SoundManager.eBGMLabel.Bz03_R);
				Global.GetFieldParam().BgmOld = 21;
			}
			else if (Global.GetFieldParam().FldMap == FieldMap_Common.MAP_0041_BOTTLEB)
			{
				SoundManager.PlayBGM(SoundManager.eBGMLabel.B01);
				Global.GetFieldParam().BgmOld = 0;
			}
			else if (Global.GetFieldParam().FldMap == FieldMap_Common.MAP_0042_ELVL)
			{
				SoundManager.PlayBGM(SoundManager.eBGMLabel.Bz03_R);
				Global.GetFieldParam().BgmOld = 21;
			}
			else if (Global.GetFieldParam().FldMap == FieldMap_Common.MAP_0043_FETTI)
			{
				SoundManager.StopBGM(0.0f);
				Global.GetFieldParam().BgmOld = -1;
			}
			else
			{
				for ( ; ; )
				{
					int	i	= UnityEngine.Random.Range(0, map_bgm.Length);

					// Rejecting the previous track means a pool with other entries never gives the
					// same BGM twice in a row.
					if (map_bgm[i] != Global.GetFieldParam().BgmOld)
					{
						if (PlayerParam.GetPlayerParam.ChapterID == PlayerParam.eChapterType.Secret)
						{
							// In the Secret chapter, a pool value of 60 or more is accepted only
							// when the matching item is held. For example, value 62 checks item
							// 1105 + 2 = 1107; if it is missing, the loop draws again.
							if (map_bgm[i] >= 60)
							{
								int		bgmIdx;

								bgmIdx = map_bgm[i] - 60;

								if (!ParameterUtility.CheckItemHave(1105 + bgmIdx, 1, 0))
								{
									continue;
								}
							}
						}

						selIdx = i;
						break;
					}
				}

				SoundManager.PlayBGM((SoundManager.eBGMLabel)map_bgm[selIdx]);
				Global.GetFieldParam().BgmOld = map_bgm[selIdx];
			}
		}
		else
		{
			SoundManager.PlayBGM((SoundManager.eBGMLabel)inBgm);
			Global.GetFieldParam().BgmOld = inBgm;
		}
	}

	//	term以外でFld_Startの呼ばれるマップはここに書いておく
	public static bool S_isRetuen(float inPlayTime)
	{
		// Maps from MAP_0039_TNCPNT through MAP_0043_FETTI always let the music selection run.
		if (Global.GetFieldParam().FldMap >= FieldMap_Common.MAP_0039_TNCPNT &&
			Global.GetFieldParam().FldMap <= FieldMap_Common.MAP_0043_FETTI)
		{
			return false;
		}

		// On other maps, a track that has played for more than 0 and up to 200 is kept (true): 150
		// keeps it, while 0 or 250 lets a new track start.
		if (inPlayTime > 200.0f)
		{
			return false;
		}

		if (inPlayTime > 0.0f)
		{
			return true;
		}

		return false;
	}

	public static void FLDSOUND_Req_EventBGM(int inBgm)
	{
		if (inBgm == BGM_FLD_RAND)
		{
			FLDSOUND_StartBGM();
			return;
		}

		SoundObject bgmObj = SoundManager.GetSoundManager().CurrentBGM;
		// The call is skipped when the requested ID is already the current BGM, so the event
		// doesn't restart a track that is playing.
		if (bgmObj == null || (bgmObj.SoundInfo.SoundID != inBgm))
		{
			SoundManager.PlayBGM((SoundManager.eBGMLabel)inBgm);
			Global.GetFieldParam().BgmOld = inBgm;
		}
	}

	public static void FLDSOUND_train	(UnityEngine.Vector2	inMapPos)
	{
	}
}
