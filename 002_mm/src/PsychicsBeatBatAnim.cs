namespace m2d
{
	/// <summary>
	/// Animations of Beat's sprite in the bat-field battle, which PsychicsBeatBat plays. The first
	/// commit does not number them; they are numbered here in the order the battle plays them.
	/// </summary>
	public enum eAnim
	{
		PC1_R_bat_in,
		PC1_R_bat_beat_start,
		PC1_R_bat_beat_loop2,
		PC1_R_bat_eless,
	}
}
