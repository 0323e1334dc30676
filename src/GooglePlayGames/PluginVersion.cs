/*
 * Constants giving the games-service plugin version and its minimum core-services version code.
 */
namespace GooglePlayGames
{
    public class PluginVersion
    {
        public const int VersionInt = 2321;
        public const string VersionString = "0.9.11";

        public const long MinGmsCoreVersionCode = 6111000;
    }
}
