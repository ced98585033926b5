using UnityEngine;

/// <summary>
/// Shared state of a special attack: the pose the caught enemies take (read by the enemies) and
/// the voice lines of Neku and the partner, played one after the other.
/// </summary>
public class SPBattleFeatSub
{
	public enum BTLSPCL_NOISE_STAT
	{
		BTLSPL_NOISE_UNKNOWN = -1,
		BTLSPL_NOISE_IDLE,
		BTLSPL_NOISE_CATCH,
	}

	private static SPBattleFeatSub mInstance = null;

	private BTLSPCL_NOISE_STAT mNoiseStat = BTLSPCL_NOISE_STAT.BTLSPL_NOISE_IDLE;

	private SoundManager.eStreamLabel[] mVoices = null;
	private int mVoiceIndex = 0;
	private SoundObject mVoice = null;

	// Neku's line and the partner's line for levels 1 to 3.
	private static readonly SoundManager.eStreamLabel[][] cNekuVoice = new SoundManager.eStreamLabel[][] {
		new SoundManager.eStreamLabel[] { SoundManager.eStreamLabel.STRM_neku_btl_spc_shiki01, SoundManager.eStreamLabel.STRM_neku_btl_spc_shiki02, SoundManager.eStreamLabel.STRM_neku_btl_spc_shiki03 },
		new SoundManager.eStreamLabel[] { SoundManager.eStreamLabel.STRM_neku_btl_spc_yoshua01, SoundManager.eStreamLabel.STRM_neku_btl_spc_yoshua02, SoundManager.eStreamLabel.STRM_neku_btl_spc_yoshua03 },
		new SoundManager.eStreamLabel[] { SoundManager.eStreamLabel.STRM_neku_btl_spc_biito01, SoundManager.eStreamLabel.STRM_neku_btl_spc_biito02, SoundManager.eStreamLabel.STRM_neku_btl_spc_biito03 },
	};
	private static readonly SoundManager.eStreamLabel[][] cPartnerVoice = new SoundManager.eStreamLabel[][] {
		new SoundManager.eStreamLabel[] { SoundManager.eStreamLabel.STRM_shiki_btl_spc_01, SoundManager.eStreamLabel.STRM_shiki_btl_spc_02, SoundManager.eStreamLabel.STRM_shiki_btl_spc_03 },
		new SoundManager.eStreamLabel[] { SoundManager.eStreamLabel.STRM_yoshua_btl_spc_01, SoundManager.eStreamLabel.STRM_yoshua_btl_spc_02, SoundManager.eStreamLabel.STRM_yoshua_btl_spc_03 },
		new SoundManager.eStreamLabel[] { SoundManager.eStreamLabel.STRM_biito_btl_spc_01, SoundManager.eStreamLabel.STRM_biito_btl_spc_02, SoundManager.eStreamLabel.STRM_biito_btl_spc_03 },
	};

	public static SPBattleFeatSub getInstance()
	{
		if( mInstance == null )
		{
			mInstance = new SPBattleFeatSub();
		}
		return mInstance;
	}

	public BTLSPCL_NOISE_STAT GetSpclNoiseStat()
	{
		return mNoiseStat;
	}

	public void SetSpclNoiseStat( BTLSPCL_NOISE_STAT stat )
	{
		mNoiseStat = stat;
	}

	// Sets up the two lines of this partner and level; the first plays on the next PlayVoiceUpdate.
	public void resetVoiceState( SpecialBattleManager.ePartnerType inPartner, int inLv )
	{
		mVoiceIndex = 0;
		mVoice = null;
		mVoices = null;
		if( inPartner == SpecialBattleManager.ePartnerType.YASHIRO || inLv < 1 || inLv > 3 )
		{
			return;
		}
		mVoices = new SoundManager.eStreamLabel[] { cNekuVoice[(int)inPartner][inLv - 1], cPartnerVoice[(int)inPartner][inLv - 1] };
	}

	// Starts the next line once the one before has ended.
	public void PlayVoiceUpdate()
	{
		if( mVoices == null || mVoiceIndex >= mVoices.Length )
		{
			return;
		}
		if( mVoice != null && !mVoice.IsEndCheckPlaying() )
		{
			return;
		}
		mVoice = SoundManager.PlayStream( mVoices[mVoiceIndex] );
		mVoiceIndex++;
	}
}
