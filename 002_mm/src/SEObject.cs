/// <summary>
/// A sound effect or voice line played through the AudioSource that SoundManager puts on the
/// same object. SoundManager releases it once it has ended.
/// </summary>
public class SEObject : SoundObject
{
	public override void InitSound()
	{
		base.InitSound();
		IsPlayObject = (audio != null && audio.clip != null);
	}

	protected override bool IsReachEnd()
	{
		if( audio == null || audio.clip == null )
		{
			return true;
		}
		if( audio.loop )
		{
			return false;
		}
		return PlayTime() >= audio.clip.length;
	}
}
