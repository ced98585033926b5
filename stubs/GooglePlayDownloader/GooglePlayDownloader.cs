// Stand-in for the expansion-file downloader plug-in: expansion files are looked for under persistentDataPath; the fetch has no network and brings nothing.
using System.IO;
using UnityEngine;

public class GooglePlayDownloader
{
	// The folder expansion files live in.
	public static string GetExpansionFilePath()
	{
		return Path.Combine( Application.persistentDataPath, "obb" );
	}

	public static string GetMainOBBPath( string expansionFilePath )
	{
		return FindOBB( expansionFilePath, "main" );
	}

	public static string GetPatchOBBPath( string expansionFilePath )
	{
		return FindOBB( expansionFilePath, "patch" );
	}

	public static void FetchOBB()
	{
	}

	// The file "<kind>.<version>.<package>.obb" in the folder, or null.
	private static string FindOBB( string expansionFilePath, string kind )
	{
		if( expansionFilePath == null || !Directory.Exists( expansionFilePath ) ) {
			return null;
		}
		string[] files = Directory.GetFiles( expansionFilePath, kind + ".*.obb" );
		if( files.Length == 0 ) {
			return null;
		}
		return files[0];
	}
}
