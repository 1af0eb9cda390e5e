using GooglePlayGames.BasicApi;
using GooglePlayGames.Android;

namespace GooglePlayGames
{
    class PlayGamesClientFactory
    {

        /// <summary>
        /// Return the platform-specific PlayGamesClient.
        /// </summary>
        /// <returns>The platform play games client.</returns>
        internal static IPlayGamesClient GetPlatformPlayGamesClient()
        {
            // The editor gets DummyClient; every player build gets AndroidClient.
            if (UnityEngine.Application.isEditor)
            {
                return new DummyClient();
            }
            else
            {
                return new AndroidClient();
            }
        }
    }
}
