namespace GooglePlayGames
{
    /// <summary>
    /// This class contains the version number of the Play Games platform plugin.
    /// </summary>
    public class PluginVersion
    {
        /// <summary>
        /// Version of the plugin.
        /// </summary>
        public const int VersionInt = 2304;

        /// <summary>
        /// Nicely formatted version string.
        /// </summary>
        public const string VersionString = "0.9.00";


        /// <summary>
        /// Minimum version code of GMS Core.
        /// </summary>
        public const long MinGmsCoreVersionCode = 4234030L;

    }
}
