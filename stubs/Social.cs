// Stand-in for the Unity engine's Social API (game services sign-in, leaderboards, achievements):
// no service is reached, so the local user is never authenticated and nothing is sent.
using System;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    class OfflineUser : ILocalUser
    {
        public bool authenticated => false;
        public void Authenticate(Action<bool> callback) => callback(false);
    }
}

namespace UnityEngine
{
    public static class Social
    {
        public static SocialPlatforms.ILocalUser localUser { get; } = new SocialPlatforms.OfflineUser();

        public static void ShowLeaderboardUI() => Debug.Log("Social: no game service, no leaderboard shown");
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) => callback(false);
        public static void ReportScore(long score, string board, Action<bool> callback) => callback(false);
    }
}
