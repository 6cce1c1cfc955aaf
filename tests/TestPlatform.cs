// A Game Center that signs in and takes every report, set by the tests in place of the absent one.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace Tests
{
    public sealed class TestPlatform : ISocialPlatform, ILocalUser
    {
        public readonly List<string> Reported = new List<string>();
        public bool ShownUI;
        public ILocalUser localUser { get { return this; } }
        public bool authenticated { get; private set; }
        public void Authenticate(Action<bool> callback) { authenticated = true; callback(true); }
        public void ReportProgress(string id, double progress, Action<bool> callback) { Reported.Add(id); callback(true); }
        public void ShowAchievementsUI() { ShownUI = true; }
    }
}
