// Shared set-up for the tests: a fresh engine, prefs in memory, the game's static state reset,
// and a player that drives scenes with the host's commands.
using System;
using System.IO;
using System.Reflection;
using Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public abstract class GameTest : IDisposable
    {
        protected readonly StringWriter Output = new StringWriter();
        protected readonly Player Player;

        protected GameTest()
        {
            EngineHost.Reset();
            PlayerPrefs.UseFile(null);
            Social.Active = null;
            AudioListener.volume = 1f;
            Cheats.BigHeadMode = Cheats.SqueakyMode = Cheats.BeefyMode = false;
            ResetStatics();
            Scenes.Register();
            Player = new Player(Output);
        }

        public void Dispose() { Player.Dispose(); EngineHost.Reset(); }

        /// <summary>Puts the game's static fields back to their first values, as a new launch would.</summary>
        private static void ResetStatics()
        {
            Type[] types = { typeof(GameManager), typeof(PlayerStatistics), typeof(Wallet), typeof(LoadingManager), typeof(MainPlayer), typeof(AudioManager), typeof(InfoBox) };
            foreach (Type t in types)
                t.TypeInitializer?.Invoke(null, null);
            typeof(ItemsOwnedList).GetMethod("RefreshList").Invoke(ItemsOwnedList.Instance, null);
        }

        protected void Load(string scene) { EngineHost.LoadScene(scene); }
        protected void Wait(float seconds) { Player.Wait(seconds); }
        protected void Click(string button) { Player.Click(button); }
        protected void Tap(float x, float y) { Player.Touch(new Vector2(x, y), new Vector2(x, y), 0f); }

        protected static T Find<T>() where T : Component
        {
            UnityEngine.Object[] found = UnityEngine.Object.FindObjectsOfType(typeof(T));
            return found.Length > 0 ? (T)found[0] : null;
        }

        protected static string LabelText(string name)
        {
            foreach (UnityEngine.Object o in UnityEngine.Object.FindObjectsOfType(typeof(SpriteText)))
                if (((SpriteText)o).name == name) return ((SpriteText)o).Text;
            return null;
        }

        protected static object Field(object target, string name)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (f != null) return f.GetValue(target);
            }
            throw new MissingFieldException(name);
        }
    }
}
