// Shared set-up for the tests: a fresh engine, prefs in memory, the game's static state reset,
// and a player that drives scenes with the host's commands.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Base class for every test; xUnit builds a new instance for each test, so the constructor and
    /// Dispose bracket every single test. Reset covers the engine, prefs, platform, volume, cheats
    /// and all recorded static fields.
    /// </summary>
    public abstract class GameTest : IDisposable
    {
        /// <summary>
        /// Collects every line the host writes for the player; tests assert on it, and Dispose
        /// scans it for errors.
        /// </summary>
        protected readonly StringWriter Output = new StringWriter();
        protected readonly Player Player;

        /// <summary>
        /// Resets the engine before anything else touches it. The Player is created last, writing
        /// into Output, after prefs, platform, audio, cheats and statics are back to their starting
        /// values.
        /// </summary>
        protected GameTest()
        {
            EngineHost.Reset();
            PlayerPrefs.UseFile(null);
            Social.Active = null;
            AudioListener.volume = 1f;
            // These toggles are plain statics a test may switch on, so they are cleared explicitly
            // on top of the general static reset.
            Cheats.BigHeadMode = Cheats.SqueakyMode = Cheats.BeefyMode = false;
            // Puts back the values recorded once in the static constructor, so nothing one test
            // changed leaks into the next.
            ResetStatics();
            Scenes.Register();
            Player = new Player(Output);
        }

        /// <summary>Ends the test, failing it when a script threw: the host printed an error line.</summary>
        public void Dispose()
        {
            // Cleanup runs before the assertion, so the engine is reset even when the error check
            // fails.
            Player.Dispose();
            EngineHost.Reset();
            // A newline is put in front so an error on the very first line also matches: output
            // "error x\n" becomes "\nerror x\n". Only lines that begin with "error " count.
            Assert.DoesNotContain("\nerror ", "\n" + Output);
        }

        /// <summary>
        /// Pairs of a static field and a copy of its value as first read; filled once per process,
        /// and each reset copies from it again.
        /// </summary>
        private static readonly List<KeyValuePair<FieldInfo, object>> s_statics = new List<KeyValuePair<FieldInfo, object>>();

        /// <summary>Notes the first value of every static field of the game, before any test runs.</summary>
        static GameTest()
        {
            // Reads every type in the game assembly. Open generic types are skipped because their
            // static fields cannot be read without type arguments, and consts are skipped because
            // they have no storage to reset.
            foreach (Type t in typeof(GameManager).Assembly.GetTypes())
            {
                if (t.IsGenericTypeDefinition) continue;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsLiteral) s_statics.Add(new KeyValuePair<FieldInfo, object>(f, Copy(f.GetValue(null))));
            }
        }

        /// <summary>
        /// Makes a copy so that later changes to the live value do not reach the snapshot.
        /// AudioChannel arrays get new channels carrying Name and DelayTime, other arrays a shallow
        /// clone, and generic collections are rebuilt through a constructor that takes the old
        /// collection. Any other value comes back as the same reference.
        /// </summary>
        private static object Copy(object value)
        {
            if (value is AudioChannel[])
                return Array.ConvertAll((AudioChannel[])value, c => new AudioChannel(c.Name, c.DelayTime));
            if (value is Array) return ((Array)value).Clone();
            if (value is ICollection && value.GetType().IsGenericType) return Activator.CreateInstance(value.GetType(), value);
            return value;
        }

        /// <summary>Puts the game's static fields back to their first values, as a new launch would.</summary>
        private static void ResetStatics()
        {
            // Each entry is copied again, so the stored snapshot itself is never handed out.
            // Writable fields get the copy. Readonly fields are not reassigned: when they hold a
            // collection with a Clear method, the live collection is emptied in place, so it ends
            // empty rather than with its first contents.
            foreach (KeyValuePair<FieldInfo, object> entry in s_statics)
            {
                object value = Copy(entry.Value);
                if (!entry.Key.IsInitOnly) entry.Key.SetValue(null, value);
                else if (value is ICollection && value.GetType().GetMethod("Clear") != null)
                    entry.Key.FieldType.GetMethod("Clear").Invoke(entry.Key.GetValue(null), null);
            }
            // Rebuilds the owned-items list from the current prefs, as the tests do after writing
            // OWNED.
            ItemsOwnedList.Instance.RefreshList();
        }

        /// <summary>Saves the starting weapons and the Chunker with that ammo, equipped.</summary>
        protected static void OwnChunker(int ammo)
        {
            // Each comma-separated entry is id|ammo|third field, so OwnChunker(30) saves
            // "1|0|0,1001|0|0,2001|30|0".
            PlayerPrefs.SetString("OWNED", "1|0|0,1001|0|0,2001|" + ammo + "|0");
            // Writes both the saved choice and the live static, then refreshes the owned list so
            // it reads the new OWNED string.
            PlayerPrefs.SetInt("RIFLE", 2001);
            GameManager.CurrentSpecialWeaponID = 2001;
            ItemsOwnedList.Instance.RefreshList();
        }

        protected void Load(string scene) { EngineHost.LoadScene(scene); }
        protected void Wait(float seconds) { Player.Wait(seconds); }
        protected void Click(string button) { Player.Click(button); }
        /// <summary>
        /// A touch that starts and ends at the same point and takes zero time.
        /// </summary>
        protected void Tap(float x, float y) { Player.Touch(new Vector2(x, y), new Vector2(x, y), 0f); }

        /// <summary>
        /// Converts the target's world position through the main camera to screen pixels and taps
        /// there; a main camera must exist.
        /// </summary>
        protected void TapAt(Component target)
        {
            Vector3 p = Camera.main.WorldToScreenPoint(target.transform.position);
            Tap(p.x, p.y);
        }

        /// <summary>Runs frames until the condition holds, for at most the given time.</summary>
        protected bool WaitFor(Func<bool> condition, float seconds)
        {
            for (float t = 0; t < seconds; t += EngineHost.FrameTime)
            {
                if (condition()) return true;
                EngineHost.Step();
            }
            return condition();
        }

        /// <summary>Loads the battle at a level, its waves holding the given zombie counts (six groups a wave).</summary>
        protected void StartBattle(int levelId, params int[][] waves)
        {
            GameManager.LevelID = levelId;
            Load(LoadingManager.LVL_BATTLEGROUND);
            if (waves.Length == 0) return;
            GameManager.Levels[levelId].Waves.RemoveRange(waves.Length, GameManager.Levels[levelId].Waves.Count - waves.Length);
            for (int w = 0; w < waves.Length; w++)
                for (int g = 0; g < 6; g++) GameManager.Levels[levelId].Waves[w].ZombieGroups[g].CountStageRight = waves[w][g];
        }

        /// <summary>
        /// Only zombies whose Health is not dead are returned.
        /// </summary>
        protected static ZombieBase[] Zombies()
        {
            List<ZombieBase> alive = new List<ZombieBase>();
            foreach (UnityEngine.Object o in UnityEngine.Object.FindObjectsOfType(typeof(ZombieBase)))
                if (!((ZombieBase)o).Health.Dead) alive.Add((ZombieBase)o);
            return alive.ToArray();
        }

        /// <summary>Shoots the zombie with the drawn handgun until it dies.</summary>
        protected void Shoot(ZombieBase zombie)
        {
            for (int i = 0; i < 20 && zombie && !zombie.Health.Dead; i++)
            {
                TapAt(zombie);
                if (MainPlayer.Instance.EquippedHandgun.BulletsInMagazine == 0) Wait(5f);
            }
        }

        /// <summary>
        /// Player here is the Host.Player type, since the method is static, so the host's own
        /// visibility check is used. Returns true on the first object with that name that it
        /// reports shown.
        /// </summary>
        protected static bool Shown(string name)
        {
            foreach (UnityEngine.Object o in UnityEngine.Object.FindObjectsOfType(typeof(Transform)))
                if (o.name == name && Player.Shown(((Transform)o).gameObject)) return true;
            return false;
        }

        /// <summary>
        /// Returns any one match, with no order promised, or null when there is none.
        /// </summary>
        protected static T Find<T>() where T : Component
        {
            UnityEngine.Object[] found = UnityEngine.Object.FindObjectsOfType(typeof(T));
            return found.Length > 0 ? (T)found[0] : null;
        }

        /// <summary>
        /// Returns the text of the first SpriteText with that name, or null when there is none.
        /// </summary>
        protected static string LabelText(string name)
        {
            foreach (UnityEngine.Object o in UnityEngine.Object.FindObjectsOfType(typeof(SpriteText)))
                if (((SpriteText)o).name == name) return ((SpriteText)o).Text;
            return null;
        }

        /// <summary>
        /// Walks up the base types, because a private field declared in a base class is not found
        /// through the derived type. An unknown name throws MissingFieldException.
        /// </summary>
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

namespace Tests
{
    internal static class TestExtensions
    {
        /// <summary>
        /// A missing button reads the same as a disabled one. Tests that must tell the two apart
        /// call FindButton directly.
        /// </summary>
        public static bool FindButtonEnabled(this Host.Player player, string name) { UIButton b = Host.Player.FindButton(name); return b != null && b.controlIsEnabled; }
    }
}
