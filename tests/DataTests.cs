// The public calls of the game's data and helper classes.
using System.Collections.Generic;
using System.Runtime.Serialization;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Exercises save data, the owned-items text, weapon unlocks, PlayerPrefs object serialization,
    /// touch input and orientation, depth scaling, and small gizmo and UI helpers, mostly without a
    /// running battle. The owned-items text is a comma-separated list of id|ammo|kills entries,
    /// rebuilt by GetOwnedItems after each change. Wallet keeps an in-battle pending amount apart
    /// from the saved MONEY key until CommitPending writes it.
    /// </summary>
    public class DataTests : GameTest
    {
        [Fact]
        public void Saving()
        {
            // ClearData zeroes money but keeps the SOCIAL flag.
            PlayerPrefs.SetInt("SOCIAL", 1);
            SaveState.Money = 500;
            SaveState.ClearData();
            Assert.Equal(0, SaveState.Money);
            Assert.Equal(1, SaveState.AchievementSocial);

            // BeatGame sets the level to 1 and equips special weapon 2001.
            SaveState.BeatGame();
            Assert.Equal(1, SaveState.Level);
            Assert.Equal(2001, SaveState.EquippedSpecialWeaponID);

            // Adding 2002 gives it 20 rounds, and kills land in the third field. Entries 1 and
            // 1001 are already present ahead of it.
            ItemsOwnedList.Instance.Add(2002);
            ItemsOwnedList.Instance.AddZombiesKilledByWeapon(2002, 3);
            Assert.Equal("1|0|0,1001|0|0,2002|20|3", ItemsOwnedList.Instance.GetOwnedItems());

            // After the 500 subtraction Money reads 0. CommitPending still writes 40 to MONEY, and
            // MoneyEarned becomes 100 + 40 = 140.
            Wallet.SetMoney(100, 100);
            Wallet.AddMoney(40);
            Wallet.SubtractMoney(500);
            Assert.Equal(0, Wallet.Money);
            Wallet.CommitPending();
            Assert.Equal(40, PlayerPrefs.GetInt("MONEY"));
            Assert.Equal(140, Wallet.MoneyEarned);
        }

        [Fact]
        public void ResetGameKeepsAchievementsAndRestoresAFinishedGame()
        {
            // ResetGame(false) keeps the achievement keys, the count and GameCompleted. It deletes
            // MONEY, sets the level to 0, sets the special weapon to −1 and rebuilds the default
            // owned list.
            PlayerPrefs.SetInt("KABLEWY", 1);
            PlayerPrefs.SetInt("ACHIEVEMENT_COUNT", 4);
            PlayerPrefs.SetInt("GameCompleted", 1);
            PlayerPrefs.SetInt("MONEY", 700);
            PlayerPrefs.SetInt("MONEY_EARNED", 900);
            PlayerPrefs.SetString("OWNED", "1|0|0,2001|15|2");
            PlayerPrefs.SetInt("LEVEL", 12);
            GameManager.ResetGame(false);
            Assert.Equal(1, PlayerPrefs.GetInt("KABLEWY"));
            Assert.Equal(4, PlayerPrefs.GetInt("ACHIEVEMENT_COUNT"));
            Assert.Equal(1, PlayerPrefs.GetInt("GameCompleted"));
            Assert.False(PlayerPrefs.HasKey("MONEY"));
            Assert.Equal(0, GameManager.LevelID);
            Assert.Equal(-1, GameManager.CurrentSpecialWeaponID);
            Assert.Equal("1|0|0,1001|0|0", ItemsOwnedList.Instance.GetOwnedItems());

            // ResetGame(true) keeps the saved money, earnings and owned list. It sets the level to
            // 1 and stores the owned 2001 under RIFLE.
            PlayerPrefs.SetInt("MONEY", 700);
            PlayerPrefs.SetInt("MONEY_EARNED", 900);
            PlayerPrefs.SetString("OWNED", "1|0|0,2001|15|2");
            GameManager.ResetGame(true);
            Assert.Equal(700, PlayerPrefs.GetInt("MONEY"));
            Assert.Equal(900, PlayerPrefs.GetInt("MONEY_EARNED"));
            Assert.Equal(1, GameManager.LevelID);
            Assert.Equal(2001, PlayerPrefs.GetInt("RIFLE"));
            Assert.Equal("1|0|0,2001|15|2", ItemsOwnedList.Instance.GetOwnedItems());
        }

        [Fact]
        public void OwnedListTextForm()
        {
            // A trailing comma parses and an empty string is rejected. Re-adding id 3 keeps its 0
            // ammo and 5 kills, and 1001 still leads the list after id 1 is removed.
            Assert.True(ItemsOwnedList.Instance.SetOwnedItems("3|0|5,2003|40|1,"));
            Assert.False(ItemsOwnedList.Instance.SetOwnedItems(""));
            ItemsOwnedList.Instance.Add(3, 99, 99);
            ItemsOwnedList.Instance.SetWeaponAmmo(2003, 12);
            ItemsOwnedList.Instance.Remove(1);
            Assert.Equal("1001|0|0,3|0|5,2003|12|1", ItemsOwnedList.Instance.GetOwnedItems());
            // An id that is not owned reads as 0 ammo. PlayerStatistics returns the kill count
            // stored in the owned list.
            Assert.Equal(0, ItemsOwnedList.Instance.GetWeaponAmmo(77));
            Assert.Equal(1, PlayerStatistics.GetZombiesKilledByWeapon(2003));
        }

        [Fact]
        public void UnlockedWeaponsFollowTheSavedLevel()
        {
            // At saved level 20 the unlocked list holds two handguns, three rifles and two melee
            // weapons in that order. 2008 counts as newly unlocked and handgun 3 does not.
            PlayerPrefs.SetInt("LEVEL", 20);
            Assert.Equal(new[] { WeaponType.HANDGUN, WeaponType.HANDGUN, WeaponType.RIFLE, WeaponType.RIFLE, WeaponType.RIFLE, WeaponType.MELEE, WeaponType.MELEE }, PlayerStatistics.UnlockedWeaponTypes);
            Assert.Equal(new[] { 5, 6, 2007, 2008, 2009, 1005, 1006 }, PlayerStatistics.UnlockedWeaponID);
            Assert.True(PlayerStatistics.IsWeaponNewlyUnlocked(2008));
            Assert.False(PlayerStatistics.IsWeaponNewlyUnlocked(3));
        }

        [Fact]
        public void SavedObjects()
        {
            // A DialogInfo list round-trips through a PlayerPrefs key, and a missing key loads as
            // null.
            List<DialogInfo> lines = new List<DialogInfo> { new DialogInfo(Actor.Moz, "Hello", 2f) };
            PlayerPrefsSerializer.Save("LINES", lines);
            List<DialogInfo> back = (List<DialogInfo>)PlayerPrefsSerializer.Load("LINES");
            Assert.Equal("Hello", back[0].Dialog);
            Assert.Equal(Actor.Moz, back[0].Speaker);
            Assert.Null(PlayerPrefsSerializer.Load("NOTHING"));

            // Loading a saved System.Version throws SerializationException.
            PlayerPrefsSerializer.Save("FOREIGN", new System.Version(1, 2));
            Assert.Throws<SerializationException>(() => PlayerPrefsSerializer.Load("FOREIGN"));
        }

        [Fact]
        public void InputTouchesAndOrientation()
        {
            // Before any touch, the input position equals the camera position.
            Load("Battleground");
            Assert.Equal(Camera.main.transform.position, InputManager.InputController.position);
            // One finger frame gives KeyDown and Key on Mouse0 at the touch point. Lifting gives
            // KeyUp, and one frame later Key is false.
            Input.SetFinger(new Vector2(200, 300));
            EngineHost.Step();
            Assert.True(InputManager.InputController.GetKeyDown(KeyCode.Mouse0));
            Assert.True(InputManager.InputController.GetKey(KeyCode.Mouse0));
            Assert.Equal(new Vector3(200, 300, 0), InputManager.InputController.position);
            Input.SetFinger(null);
            EngineHost.Step();
            Assert.True(InputManager.InputController.GetKeyUp(KeyCode.Mouse0));
            EngineHost.Step();
            Assert.False(InputManager.InputController.GetKey(KeyCode.Mouse0));

            // In the default mode, a portrait device leaves the landscape screen unchanged.
            // DYNAMIC makes the screen follow the device.
            Screen.orientation = ScreenOrientation.LandscapeLeft;
            Input.deviceOrientation = DeviceOrientation.Portrait;
            InputManager.InputController.Instance.Update();
            Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
            InputManager.InputController.SetOrientationMode(InputManager.OrientationMode.DYNAMIC);
            InputManager.InputController.Instance.Update();
            Assert.Equal(ScreenOrientation.Portrait, Screen.orientation);
            InputManager.InputController.SetOrientationMode(InputManager.OrientationMode.DEFAULT);
        }

        [Fact]
        public void Depth()
        {
            // Scale and height are linear in z. At z = −10 the scale is 2 and y is 24.5; at z =
            // 4.5 they are 1.1 and 10. The midpoint z = −2.75 gives (2 + 1.1) / 2 = 1.55.
            GameObject near = new GameObject("Near");
            near.transform.position = new Vector3(0, 0, -10);
            near.AddComponent<DepthPositioner>();
            GameObject far = new GameObject("Far");
            far.transform.position = new Vector3(0, 0, 4.5f);
            far.AddComponent<DepthPositioner>();
            EngineHost.Step();
            Assert.Equal(2f, near.transform.localScale.x, 3);
            Assert.Equal(24.5f, near.transform.position.y, 3);
            Assert.Equal(1.1f, far.transform.localScale.x, 3);
            Assert.Equal(10f, far.transform.position.y, 3);
            Assert.Equal(1.55f, DepthPositioner.GetScale(new Vector3(0, 0, -2.75f)).x, 3);
        }

        [Fact]
        public void Helpers()
        {
            // Square draws four lines at the center's y. With center (1,0,1) and size 2, the first
            // line runs from (0,0,0) to (2,0,0).
            GizmoEx.Square(new Vector3(1, 0, 1), new Vector3(2, 2, 2));
            Assert.Equal(4, EngineHost.GizmoLines.Count);
            Assert.Equal(new Vector3(0, 0, 0), EngineHost.GizmoLines[0].Key);
            Assert.Equal(new Vector3(2, 0, 0), EngineHost.GizmoLines[0].Value);
            // Under a matrix translated by 10 on x, the next square's first point is (10,0,0).
            // Axes then adds lines, the third of which ends at (0,0,1).
            Gizmos.matrix = Matrix4x4.TRS(new Vector3(10, 0, 0), Quaternion.identity, Vector3.one);
            GizmoEx.Square(new Vector3(1, 0, 1), new Vector3(2, 2, 2));
            Gizmos.matrix = Matrix4x4.identity;
            Assert.Equal(new Vector3(10, 0, 0), EngineHost.GizmoLines[4].Key);
            GizmoEx.Axes(Vector3.zero, Vector3.one);
            Assert.Equal(new Vector3(0, 0, 1), EngineHost.GizmoLines[10].Value);

            // PlaceBubble upper-cases the text and enables only the chosen side's pointer. With
            // Right and horizontalOffset 5, the text lands at x = −5. Hide moves the bubble to
            // (10000, 2000, 0).
            GameObject bubbleObject = new GameObject("Bubble");
            DialogBubble bubble = bubbleObject.AddComponent<DialogBubble>();
            bubble.Text = new GameObject("Text").AddComponent<SpriteText>();
            bubble.PointerLeft = new GameObject("Left").AddComponent<MeshRenderer>();
            bubble.PointerRight = new GameObject("Right").AddComponent<MeshRenderer>();
            bubble.horizontalOffset = 5;
            bubble.ChildObjects = new[] { bubble.Text.transform };
            EngineHost.Step();
            bubble.PlaceBubble("hi there", Color.red, BubbleLocation.Right, new Vector3(0, 1, 0));
            Assert.Equal("HI THERE", bubble.Text.Text);
            Assert.False(bubble.PointerLeft.enabled);
            Assert.True(bubble.PointerRight.enabled);
            Assert.Equal(new Vector3(-5, 1, 0), bubble.Text.transform.position);
            bubble.Hide();
            Assert.Equal(new Vector3(10000, 2000, 0), bubbleObject.transform.position);

            // HideMesh and ShowMesh toggle the assigned renderer's enabled flag.
            MeshHider hider = new GameObject("Hider").AddComponent<MeshHider>();
            hider.mesh = hider.gameObject.AddComponent<MeshRenderer>();
            hider.HideMesh();
            Assert.False(hider.mesh.enabled);
            hider.ShowMesh();
            Assert.True(hider.mesh.enabled);

            // After one frame, CameraHelper2D has set the camera to orthographic transparency
            // sorting.
            Camera cam = new GameObject("Cam").AddComponent<Camera>();
            cam.gameObject.AddComponent<CameraHelper2D>();
            EngineHost.Step();
            Assert.Equal(TransparencySortMode.Orthographic, cam.transparencySortMode);

            StartBattle(1);
            Wait(0.1f);
            // ShowWave(2) labels 'Level 3', and ShowWave(4) leaves that label unchanged. ShowText
            // creates no center label at this point.
            HUD.Instance.ShowWave(2);
            Assert.Equal("Level 3", LabelText("WaveLabel"));
            HUD.Instance.ShowWave(4);
            Assert.Equal("Level 3", LabelText("WaveLabel"));
            HUD.Instance.ShowText("hello");
            Assert.Null(LabelText("CenterScreenLabel(Clone)"));

            HUD hud = HUD.Instance;
            // Once the private _waveLabelNotShown flag is set true by reflection, ShowText puts
            // 'GO' on screen. The label is gone after 3.1 seconds.
            typeof(HUD).GetField("_waveLabelNotShown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(hud, true);
            HUD.Instance.ShowText("GO");
            Assert.Equal("GO", LabelText("CenterScreenLabel(Clone)"));
            Wait(3.1f);
            Assert.Null(LabelText("CenterScreenLabel(Clone)"));

            // GameOver sets _gameOver and grows the label past scale 2 within 0.1 seconds. NewGame
            // clears the flag and sets LevelID to 0.
            hud.GameOver();
            Assert.True((bool)Field(hud, "_gameOver"));
            Wait(0.1f);
            Assert.True(hud.gameOverLabel.transform.localScale.x > 2f);
            hud.NewGame();
            Assert.False((bool)Field(hud, "_gameOver"));
            Assert.Equal(0, GameManager.LevelID);
        }
    }
}
