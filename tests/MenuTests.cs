// Start, main menu, settings, achievements panel, play, rate prompt, title menu, story.
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Each test saves the prefs it needs first, then loads a scene and drives it with clicks, taps
    /// and waits.
    /// </summary>
    public class MenuTests : GameTest
    {
        [Fact]
        public void Start()
        {
            // Prefs are saved before the splash, so the loaded statistics and wallet must show
            // them.
            PlayerPrefs.SetInt("ZOMBIES_KILLED", 7);
            PlayerPrefs.SetInt("MONEY", 120);
            Load("SplashScreen");
            // At 2.5 seconds the splash is still up. By 3.5 seconds the main scene has loaded,
            // with the Loading scene passing in between.
            Wait(2.5f);
            Assert.Equal("SplashScreen", Application.loadedLevelName);
            Wait(1f);
            Assert.Equal("MainScene", Application.loadedLevelName);
            Assert.Contains("scene Loading", Output.ToString());
            Assert.Equal(7, PlayerStatistics.TotalZombiesKilled);
            Assert.Equal(120, Wallet.Money);
        }

        [Fact]
        public void MainMenuTickerAndBadge()
        {
            // A nonzero LEVEL is what lets the ticker show; see TickerHiddenWhileSavedLevelIsZero.
            // A stored SOCIAL of 2 is reported once to the active platform and then saved as 1.
            PlayerPrefs.SetInt("LEVEL", 3);
            PlayerPrefs.SetInt("ZOMBIES_KILLED", 12);
            PlayerPrefs.SetInt("ACHIEVEMENT_COUNT", 2);
            PlayerPrefs.SetInt("SOCIAL", 2);
            TestPlatform platform = new TestPlatform();
            Social.Active = platform;
            Load("SplashScreen");
            Wait(3.5f);
            Assert.True(Shown("ZNNTicker"));
            Assert.Contains("TOTAL ZOMBIES KILLED - 12", LabelText("ZNNTicker"));
            Assert.Contains("WEAPON OF CHOICE - NONE", LabelText("ZNNTicker"));
            // Two readings 0.5 seconds apart show the ticker scrolling left.
            Transform ticker = Find<ZNN>().transform.FindChild("ZNNTicker");
            float x = ticker.position.x;
            Wait(0.5f);
            Assert.True(ticker.position.x < x);
            Assert.True(Shown("AchievementBadge"));
            Assert.Equal("2", LabelText("BadgeCount"));
            Assert.Equal(new[] { "SOCIAL" }, platform.Reported);
            Assert.Equal(1, PlayerPrefs.GetInt("SOCIAL"));
        }

        [Fact]
        public void TickerHiddenWhileSavedLevelIsZero()
        {
            // No prefs are saved, so LEVEL reads zero and neither the ticker nor the badge
            // appears.
            Load("MainScene");
            Wait(0.1f);
            Assert.False(Shown("ZNNTicker"));
            Assert.False(Shown("AchievementBadge"));
        }

        [Fact]
        public void Settings()
        {
            PlayerPrefs.SetInt("SOCIAL", 1);
            PlayerPrefs.SetInt("MONEY", 500);
            Load("MainScene");
            // These overrides are the values erasing writes back: 1000 money and level 5.
            Find<MainScene>().Set("overrideLevel", true).Set("startingMoney", 1000).Set("lvlNumber", 5);
            Wait(0.1f);
            Click("Settings");
            Wait(1f);
            // The default of 1 in GetInt makes the check fail if AUDIO was never written.
            Click("MusicOff");
            Assert.Equal(0f, AudioListener.volume);
            Assert.Equal(0, PlayerPrefs.GetInt("AUDIO", 1));
            Assert.True(Shown("MusicOn"));
            Assert.False(Shown("MusicOff"));
            Click("MusicOn");
            Assert.Equal(1f, AudioListener.volume);

            // The confirmation pane disables the play button. Answering no keeps the saved money
            // of 500.
            Click("EraseData");
            Assert.True(Shown("ConfirmationPane"));
            Assert.False(Find<PlayButtonManager>().GetComponentInChildren<UIButton>().controlIsEnabled);
            Click("EraseNo");
            Assert.False(Shown("ConfirmationPane"));
            Assert.Equal(500, PlayerPrefs.GetInt("MONEY"));

            // Erasing keeps SOCIAL at 1 while resetting money and level to the overrides.
            Click("EraseData");
            Click("EraseYes");
            Assert.Equal(1, PlayerPrefs.GetInt("SOCIAL"));
            Assert.Equal(1000, PlayerPrefs.GetInt("MONEY"));
            Assert.Equal(5, PlayerPrefs.GetInt("LEVEL"));
            Assert.True(Find<PlayButtonManager>().GetComponentInChildren<UIButton>().controlIsEnabled);
        }

        [Fact]
        public void TrophyAndFacebookButtons()
        {
            PlayerPrefs.SetInt("ACHIEVEMENT_COUNT", 3);
            Load("MainScene");
            Wait(0.1f);
            // Opening the trophy panel slides the selector up by more than 500 units and clears
            // the badge count.
            Transform selector = Find<ScrollListManager>().transform;
            float selectorY = selector.position.y;
            Click("Trophy");
            Wait(1f);
            Assert.False(Shown("AchievementBadge"));
            Assert.Equal(0, PlayerPrefs.GetInt("ACHIEVEMENT_COUNT"));
            Assert.True(selector.position.y > selectorY + 500);

            // The host prints "open" and the address for each link the game opens.
            Click("Facebook");
            Assert.Contains("open http://www.facebook.com/SampleGameMaker", Output.ToString());

            // Once a platform is active and initialized, Trophy asks it to show its own
            // achievements UI. SelectorBack first leaves the panel that is already open.
            TestPlatform platform = new TestPlatform();
            Social.Active = platform;
            GameCenterSingleton.Instance.Initialize();
            Click("SelectorBack");
            Wait(1f);
            Click("Trophy");
            Assert.True(platform.ShownUI);
        }

        [Fact]
        public void AchievementsPanel()
        {
            // Eleven achievements are listed. SOCIAL is earned and stays enabled, while
            // Diversified is not and is tinted grey. The colours are compared as strings because
            // Color.ToString rounds to three decimals, so tiny float differences do not matter.
            PlayerPrefs.SetInt("SOCIAL", 1);
            Load("MainScene");
            Wait(0.1f);
            UIScrollList list = Find<UIScrollList>();
            Assert.Equal(11, list.Count);
            Color grey = new Color(0.25f, 0.25f, 0.25f, 1f);
            ScrollListButtonManager social = list.GetItem(0).gameObject.GetComponentInChildren<ScrollListButtonManager>();
            ScrollListButtonManager diversified = list.GetItem(1).gameObject.GetComponentInChildren<ScrollListButtonManager>();
            Assert.False(social.Disabled);
            Assert.True(diversified.Disabled);
            Assert.Equal(grey.ToString(), ((MeshRenderer)Field(diversified, "buttonRenderer")).material.GetColor("_Color").ToString());

            Click("Trophy");
            Wait(1f);
            // No leaves SOCIAL in place. Ok deletes the key entirely.
            Click("ResetProgress");
            Assert.True(Shown("ResetDialog"));
            Click("ResetNo");
            Assert.False(Shown("ResetDialog"));
            Assert.Equal(1, PlayerPrefs.GetInt("SOCIAL"));
            Click("ResetProgress");
            Click("ResetOk");
            Assert.False(PlayerPrefs.HasKey("SOCIAL"));
        }

        [Fact]
        public void Play()
        {
            // Level 5 is not a story level, so Play goes straight to the store and keeps the saved
            // money.
            PlayerPrefs.SetInt("LEVEL", 5);
            PlayerPrefs.SetInt("MONEY", 300);
            Load("MainScene");
            Wait(0.1f);
            Click("Play");
            Wait(1f);
            Assert.Equal("WeaponStore", Application.loadedLevelName);
            Assert.Equal(5, GameManager.LevelID);
            Assert.Equal(300, Wallet.Money);
        }

        [Fact]
        public void PlayLoadsTheStoryOrEndForItsLevel()
        {
            // Each multiple of ten from 0 to 40 maps to its story scene and 50 to the ending;
            // level 7 goes to the store. Only the chosen scene name is checked, since
            // LoadStore(false) is not followed by a frame.
            int[] levels = { 0, 10, 20, 30, 40, 7, 50 };
            string[] scenes = { "StoryIntro", "StorySet2", "StorySet3", "StorySet4", "StorySet5", "WeaponStore", "StoryEnd" };
            for (int i = 0; i < levels.Length; i++)
            {
                GameManager.LevelID = levels[i];
                LoadingManager.LoadStore(false);
                Assert.Equal(scenes[i], LoadingManager.SceneToLoad);
            }
        }

        [Fact]
        public void StoreButtonRestoresTheEquippedWeapons()
        {
            // The saved handgun and special are applied on load. The melee weapon falls back to
            // 1001 when none is saved.
            PlayerPrefs.SetInt("HANDGUN", 3);
            PlayerPrefs.SetInt("RIFLE", 2002);
            Load("MainScene");
            Wait(0.1f);
            Assert.Equal(3, GameManager.CurrentHandgunID);
            Assert.Equal(2002, GameManager.CurrentSpecialWeaponID);
            Assert.Equal(1001, GameManager.CurrentMeleeWeaponID);
            Click("Store");
            Wait(0.1f);
            Assert.Equal("WeaponStore", Application.loadedLevelName);
        }

        [Fact]
        public void RatePrompt()
        {
            // A RATE_APP of 1 shows the prompt and disables the menu buttons. Yes opens the store
            // link, re-enables them and saves 2.
            PlayerPrefs.SetInt("RATE_APP", 1);
            Load("MainScene");
            Wait(0.1f);
            Assert.True(Shown("RateWindow"));
            Assert.False(Player.FindButtonEnabled("Play"));
            Assert.False(Player.FindButtonEnabled("Settings"));
            Click("RateYes");
            Assert.Contains("open market://details?id=com.example.game", Output.ToString());
            Assert.False(Shown("RateWindow"));
            Assert.True(Player.FindButtonEnabled("Play"));
            Assert.Equal(2, PlayerPrefs.GetInt("RATE_APP"));
        }

        [Fact]
        public void TitleMenu()
        {
            Load("MainScene");
            Wait(0.1f);
            Renderer foreground = Find<MainMenu>().transform.FindChild("Foreground").renderer;
            Transform moon = Find<MainMenu>().transform.FindChild("Moon");
            // The tilt command moves the foreground texture offset below zero and raises the moon
            // to at most 0.51. After tilting back and forth and waiting 5 seconds, the moon is
            // still held at that cap.
            Player.Execute("tilt 1 0 0");
            Wait(1f);
            Assert.True(foreground.material.GetTextureOffset("_MainTex").x < 0f);
            Assert.True(moon.position.y > 0f && moon.position.y <= 0.51f);
            Player.Execute("tilt -1 0 0");
            Wait(0.1f);
            Player.Execute("tilt 1 0 0");
            Wait(5f);
            Assert.True(moon.position.y <= 0.51f);

            // TitleSettings deletes the saved money key.
            PlayerPrefs.SetInt("MONEY", 75);
            Click("TitleSettings");
            Assert.False(PlayerPrefs.HasKey("MONEY"));
            PlayerPrefs.SetInt("MONEY", 75);
            PlayerPrefs.SetInt("LEVEL", 5);
            // The wallet shows 75 right after the click, before any frame runs; the scene changes
            // after the next frames.
            Click("TitlePlay");
            Assert.Equal(75, Wallet.Money);
            Wait(0.1f);
            Assert.Contains("scene Loading", Output.ToString());
            Assert.Equal("WeaponStore", Application.loadedLevelName);
            Assert.Equal(5, GameManager.LevelID);
        }

        [Fact]
        public void Story()
        {
            // Timings add up to 2.9, 4.4, 6.0 and 13.4 seconds. First comes the opening line with
            // the white scientist and one sound, then the camera moves right with size 320 and
            // panel two's animation plays, then the black scientist's label, and finally the
            // store.
            Load("StoryIntro");
            StoryIntro story = Find<StoryIntro>();
            Wait(2.9f);
            Assert.Equal("THE SERUM IS READY. ONE DROP AND THE GARDEN GROWS OVERNIGHT.", LabelText("DialogText"));
            Assert.True(Shown("SpeakerScientistWhite"));
            Assert.False(Shown("SpeakerRed"));
            Assert.Single(story.asource.OneShots);
            Wait(1.5f);
            Assert.True(story.transform.position.x > 300f);
            Assert.Equal(320f, story.camera.orthographicSize, 0);
            Assert.True(story.Cells[1].anim.IsPlaying("Panel2Anim"));
            Wait(1.6f);
            Player.Show();
            Assert.Contains("label SpeakerScientistBlack: SCIENTIST", Output.ToString());
            Wait(7.4f);
            Assert.Equal("WeaponStore", Application.loadedLevelName);

            // Skip on the ending story returns to the main menu.
            Load("StoryEnd");
            Click("Skip");
            Wait(0.1f);
            Assert.Equal("MainScene", Application.loadedLevelName);
        }
    }
}
