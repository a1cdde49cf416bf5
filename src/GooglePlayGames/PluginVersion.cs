namespace GooglePlayGames
{
    public class PluginVersion
    {
        /// <summary>
        /// Integer and string forms of the plugin version, kept as separate constants.
        /// </summary>
        public const int VersionInt = 2306;

        public const string VersionString = "0.9.02";

        ///<summary>The minimum Google Play Services version code required for this client.</summary>
        public const long MinGmsCoreVersionCode = 4452000;
    }
}
