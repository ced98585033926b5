/// <summary>
/// Looks up a sound's info in the SoundParam tables. Each label's number is its table index.
/// </summary>
public class SoundAccess
{
	public static SoundParam.SoundInfo GetSEInfo(SoundManager.eSELabel inSEID)
	{
		return SoundParam.sSESoundInfo[(int)inSEID];
	}

	public static SoundParam.SoundInfo GetBGMInfo(SoundManager.eBGMLabel inSoundID)
	{
		return SoundParam.sBGMSoundInfo[(int)inSoundID];
	}

	/// <summary>
	/// Voice lines have one table a language: Japanese reads the JA table, every other language the EN one.
	/// </summary>
	public static SoundParam.SoundInfo GetStreamInfo(SoundManager.eStreamLabel inStreamID, Global.eLanguageType inLanguageType)
	{
		if( inLanguageType == Global.eLanguageType.JA )
		{
			return SoundParam.sStreamJAInfo[(int)inStreamID];
		}
		return SoundParam.sStreamENInfo[(int)inStreamID];
	}
}
