public static class GuardProbe
{
	public static System.Collections.Generic.HashSet<string> Hits = new System.Collections.Generic.HashSet<string>();
	public static string Hit(string s, string where) { if( s == string.Empty ) { Hits.Add(where); return "x"; } return s; }
}
