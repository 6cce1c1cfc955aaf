// Takes the player's typed commands and turns them into what the engine would get from the screen:
// clicks on buttons, taps, holds and swipes of one finger, the device's tilt, and waits; prints what
// the screen shows and the sounds that start.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

namespace Host
{
    public sealed class Player : IDisposable
    {
        private readonly TextWriter m_out;
        private readonly List<SpriteText> m_changed = new List<SpriteText>();

        public Player(TextWriter output)
        {
            m_out = output;
            EngineHost.SceneLoaded += OnScene;
            EngineHost.Logged += OnLog;
            EngineHost.UrlOpened += OnUrl;
            EngineHost.SoundStarted += OnSound;
            EngineHost.ScriptError += OnError;
            SpriteText.TextChanged += OnLabel;
        }

        public void Dispose()
        {
            EngineHost.SceneLoaded -= OnScene;
            EngineHost.Logged -= OnLog;
            EngineHost.UrlOpened -= OnUrl;
            EngineHost.SoundStarted -= OnSound;
            EngineHost.ScriptError -= OnError;
            SpriteText.TextChanged -= OnLabel;
        }

        private void OnScene(string name) { Flush(); m_out.WriteLine("scene " + name); }
        private void OnLog(string line) { m_out.WriteLine("debug " + line); }
        private void OnUrl(string url) { m_out.WriteLine("open " + url); }
        private void OnSound(string clip) { m_out.WriteLine("sound " + clip); }

        private void OnError(Exception e)
        {
            string where = e.TargetSite != null && e.TargetSite.DeclaringType != null ? " (in " + e.TargetSite.DeclaringType.Name + "." + e.TargetSite.Name + ")" : "";
            m_out.WriteLine("error " + e.GetType().Name + ": " + e.Message + where);
        }
        private void OnLabel(SpriteText label) { if (!m_changed.Contains(label)) m_changed.Add(label); }

        /// <summary>Prints the labels whose text changed since the last time.</summary>
        public void Flush()
        {
            foreach (SpriteText label in m_changed)
                if (label && Shown(label.gameObject)) m_out.WriteLine("label " + label.name + ": " + label.Text);
            m_changed.Clear();
        }

        /// <summary>Starts the game from its first scene.</summary>
        public void Start()
        {
            Scenes.Register();
            EngineHost.LoadScene(Scenes.First);
            Flush();
        }

        /// <summary>Runs one command line; false for quit.</summary>
        public bool Execute(string line)
        {
            string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return true;
            switch (words[0].ToLowerInvariant())
            {
                case "quit": return false;
                case "wait": Wait(Number(words, 1)); break;
                case "click": Click(line.Trim().Substring(words[0].Length).Trim()); break;
                case "tap": Touch(new Vector2(Number(words, 1), Number(words, 2)), new Vector2(Number(words, 1), Number(words, 2)), 0f); break;
                case "hold": Touch(new Vector2(Number(words, 1), Number(words, 2)), new Vector2(Number(words, 1), Number(words, 2)), Number(words, 3)); break;
                case "swipe": Touch(new Vector2(Number(words, 1), Number(words, 2)), new Vector2(Number(words, 3), Number(words, 4)), Number(words, 5)); break;
                case "tilt": Input.acceleration = new Vector3(Number(words, 1), Number(words, 2), Number(words, 3)); break;
                case "show": Show(); break;
                default: m_out.WriteLine("unknown command: " + words[0] + " (wait, click, tap, hold, swipe, tilt, show, quit)"); break;
            }
            Flush();
            return true;
        }

        private static float Number(string[] words, int index)
        {
            return words.Length > index ? float.Parse(words[index], CultureInfo.InvariantCulture) : 0f;
        }

        public void Wait(float seconds)
        {
            for (float waited = 0f; waited < seconds - 1e-4f; waited += EngineHost.FrameTime)
            {
                EngineHost.Step();
                if (Mathf.Repeat(Time.time, 0.5f) < EngineHost.FrameTime) Flush();
            }
        }

        public void Click(string name)
        {
            UIButton button = FindButton(name);
            if (button == null || !button.Click()) m_out.WriteLine("no active button " + name);
            EngineHost.Step();
        }

        /// <summary>Puts a finger down at one point, moves it to the other over the time and lifts it.</summary>
        public void Touch(Vector2 from, Vector2 to, float seconds)
        {
            int frames = Math.Max(1, (int)Math.Round(seconds / EngineHost.FrameTime));
            for (int i = 0; i < frames; i++)
            {
                Input.SetFinger(from + (to - from) * (frames == 1 ? 1f : (float)i / (frames - 1)));
                EngineHost.Step();
            }
            Input.SetFinger(null);
            EngineHost.Step();
            EngineHost.Step();
        }

        /// <summary>Whether the object and all its parents are active.</summary>
        public static bool Shown(GameObject go)
        {
            for (Transform t = go.transform; t != null; t = t.parent) if (!t.gameObject.active) return false;
            return true;
        }

        /// <summary>Whether the object is shown and an enabled camera of the scene has it in view.</summary>
        private static bool Visible(GameObject go)
        {
            if (!Shown(go)) return false;
            foreach (UnityEngine.Object o in UnityEngine.Object.FindObjectsOfType(typeof(Camera)))
            {
                Camera cam = (Camera)o;
                if (!cam.enabled) continue;
                Vector3 p = cam.WorldToScreenPoint(go.transform.position);
                if (p.z >= 0 && p.x >= 0 && p.y >= 0 && p.x <= Screen.width && p.y <= Screen.height) return true;
            }
            return false;
        }

        private static string Caption(UIButton button)
        {
            Transform parent = button.transform.parent;
            WeaponListItem item = parent != null ? parent.GetComponent<WeaponListItem>() : null;
            return item != null ? item.WeaponName : button.name;
        }

        public static UIButton FindButton(string name)
        {
            foreach (UnityEngine.Object o in UnityEngine.Object.FindObjectsOfType(typeof(UIButton)))
            {
                UIButton b = (UIButton)o;
                if (Visible(b.gameObject) && (string.Equals(b.name, name, StringComparison.OrdinalIgnoreCase) || string.Equals(Caption(b), name, StringComparison.OrdinalIgnoreCase)))
                    return b;
            }
            return null;
        }

        /// <summary>The marks a store item's pictures show: the frame's, the new icon's and the lock's.</summary>
        private static string Marks(Transform item)
        {
            List<string> marks = new List<string>();
            foreach (string part in new[] { "Lock", "NewIcon", "Frame" })
            {
                Texture shown = item.FindChild(part).GetComponent<MeshRenderer>().material.mainTexture;
                if (shown != null && shown.name != "transparent") marks.Add(shown.name);
                else if (part == "Frame") marks.Add("owned");
            }
            return string.Join(", ", marks);
        }

        public void Show()
        {
            m_out.WriteLine("scene " + Application.loadedLevelName + " at " + Time.time.ToString("F1", CultureInfo.InvariantCulture) + "s" + (GameManager.Paused ? " (paused)" : ""));
            List<string> buttons = new List<string>();
            foreach (UnityEngine.Object o in UnityEngine.Object.FindObjectsOfType(typeof(UIButton)))
            {
                UIButton b = (UIButton)o;
                if (Visible(b.gameObject)) buttons.Add(Caption(b) + (b.controlIsEnabled ? "" : " (disabled)"));
            }
            m_out.WriteLine("buttons: " + string.Join(", ", buttons));
            foreach (UnityEngine.Object o in UnityEngine.Object.FindObjectsOfType(typeof(SpriteText)))
            {
                SpriteText label = (SpriteText)o;
                if (Visible(label.gameObject) && label.Text.Length > 0) m_out.WriteLine("label " + label.name + ": " + label.Text);
            }
            foreach (UnityEngine.Object o in UnityEngine.Object.FindObjectsOfType(typeof(WeaponListItem)))
            {
                WeaponListItem item = (WeaponListItem)o;
                if (Visible(item.gameObject)) m_out.WriteLine("item " + item.WeaponName + ": " + Marks(item.transform));
            }
            foreach (KeyValuePair<Rect, string> drawn in GUI.Drawn)
                m_out.WriteLine(string.Format(CultureInfo.InvariantCulture, "gui {0:F0} {1:F0} {2:F0}x{3:F0}{4}", drawn.Key.x, drawn.Key.y, drawn.Key.width, drawn.Key.height,
                    string.IsNullOrEmpty(drawn.Value) ? "" : ": " + drawn.Value));
            Camera cam = Camera.main;
            if (cam == null) return;
            foreach (Type type in new[] { typeof(ZombieBase), typeof(Zombird), typeof(PickupBaseClass), typeof(BreakableObject) })
                foreach (UnityEngine.Object o in UnityEngine.Object.FindObjectsOfType(type))
                {
                    Component c = (Component)o;
                    Health h = c.GetComponent<Health>();
                    if (h != null && h.Dead) continue;
                    Vector3 p = cam.WorldToScreenPoint(c.transform.position);
                    if (p.x < 0 || p.y < 0 || p.x > Screen.width || p.y > Screen.height) continue;
                    m_out.WriteLine(string.Format(CultureInfo.InvariantCulture, "target {0}{1} at {2:F0} {3:F0}", c.name,
                        h != null ? string.Format(CultureInfo.InvariantCulture, " health {0:0.##}/{1:0.##}", h.CurrentHealth, h.MaxHealth) : "", p.x, p.y));
                }
            if (MainPlayer.Instance != null)
                m_out.WriteLine(string.Format(CultureInfo.InvariantCulture, "player health {0:0.##}", MainPlayer.Instance.Health.CurrentHealth));
        }
    }
}
