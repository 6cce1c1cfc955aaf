// Stand-in for Unity's Social API (UnityEngine and UnityEngine.SocialPlatforms). The default
// platform stands for Game Center, which this machine lacks: signing in answers false, progress
// reports fail, and the achievements UI prints a line. Social.Active can be replaced, as in Unity.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
        bool authenticated { get; }
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
        void ShowAchievementsUI();
    }

    internal sealed class AbsentGameCenter : ISocialPlatform, ILocalUser
    {
        public ILocalUser localUser { get { return this; } }
        public bool authenticated { get { return false; } }
        public void Authenticate(Action<bool> callback) { callback(false); }
        public void ReportProgress(string achievementID, double progress, Action<bool> callback) { callback(false); }
        public void ShowAchievementsUI() { Debug.Log("Game Center is not available on this device."); }
    }
}

namespace UnityEngine
{
    public static class Social
    {
        private static ISocialPlatform s_active = new AbsentGameCenter();
        public static ISocialPlatform Active { get { return s_active; } set { s_active = value ?? new AbsentGameCenter(); } }
        public static ILocalUser localUser { get { return s_active.localUser; } }
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { s_active.ReportProgress(achievementID, progress, callback); }
        public static void ShowAchievementsUI() { s_active.ShowAchievementsUI(); }
    }
}
