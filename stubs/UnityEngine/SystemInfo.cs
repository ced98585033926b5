// Engine stand-in: UnityEngine.SystemInfo and SystemLanguage, what the device says about itself (here: the host machine).
using System;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
	public enum SystemLanguage
	{
		English,
		Japanese,
	}

	public static class SystemInfo
	{
		// Stable for this machine and user, as a device's id is.
		public static string deviceUniqueIdentifier
		{
			get
			{
				byte[] hash = SHA1.HashData( Encoding.UTF8.GetBytes( Environment.MachineName + "/" + Environment.UserName ) );
				return Convert.ToHexString( hash ).ToLowerInvariant();
			}
		}

		public static string deviceName { get { return Environment.MachineName; } }
	}
}
