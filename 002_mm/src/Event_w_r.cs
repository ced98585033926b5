/// <summary>
/// The scripts EventList pairs with these names, which EventManager runs. Their contents are
/// not in the first commit, so every entry plays the plain end-only script: BgInit, then END.
/// </summary>
public class Event_w_r
{
	static readonly int[] cPlain = { 0, 86 };

	public static readonly int[]
		r_03_t01a = cPlain,
		r_03_t01b = cPlain,
		r_03_t01c = cPlain,
		r_03_t01d = cPlain,
		r_03_t01e = cPlain,
		r_03_t01f = cPlain,
		r_03_t01g = cPlain,
		r_07_002_w01 = cPlain,
		r_07_002_w02 = cPlain,
		r_07_004_w01 = cPlain;
}
