// Achievements, notifications and the marquee.
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Drives achievement unlocking, on-screen notices and the scrolling ticker through the test
    /// host. Each test checks what is written to PlayerPrefs, what is drawn on screen, and what is
    /// reported to a substituted social platform. Achievement state is stored in PlayerPrefs under
    /// each achievement's name. A separate ACHIEVEMENT_COUNT tally is stored alongside, and the
    /// tests check it to catch double-awarding. Time is advanced with Wait and the UI is read back
    /// through Shown and LabelText.
    /// </summary>
    public class AchievementTests : GameTest
    {
        [Fact]
        public void Achievements()
        {
            // WEAPON_PURCHASED_LVL is given a nonzero value so that reaching level 10 awards only
            // STUMBLERS here. AchievementConditions shows that HARDENED stays locked at this
            // value.
            PlayerPrefs.SetInt("WEAPON_PURCHASED_LVL", 3);
            StartBattle(1);
            Wait(0.1f);
            // Reaching level ID 10 unlocks STUMBLERS. With no social platform attached, its key is
            // stored as 2 and the count rises to 1.
            GameManager.SetLevelID(10);
            Assert.Equal(2, PlayerPrefs.GetInt("STUMBLERS"));
            Assert.Equal(1, PlayerPrefs.GetInt("ACHIEVEMENT_COUNT"));
            // The banner is checked only after another short wait, because it is not yet shown at
            // the moment the achievement is awarded.
            Wait(0.1f);
            Assert.True(Shown("AchievementBanner"));
            Assert.Equal("STUMBLERS", LabelText("AchievementTitle"));
            // By about 3.7 seconds after the unlock the banner is hidden. The in-memory record
            // holds the same status 2 as the saved key.
            Wait(3.6f);
            Assert.False(Shown("AchievementBanner"));
            Assert.Equal(2, Achievement.Instance.GetAchievements()["STUMBLERS"].achievedStatus);

            // Hitting the same level again must not re-award: the count stays 1 and no banner
            // returns.
            GameManager.SetLevelID(10);
            Assert.Equal(1, PlayerPrefs.GetInt("ACHIEVEMENT_COUNT"));
            Assert.False(Shown("AchievementBanner"));

            // A recording platform is installed and the Game Center singleton is re-initialized.
            // Level 20 then reports STUMBLERS and the newly earned RUNNERS in that order, and both
            // saved keys change to 1.
            TestPlatform platform = new TestPlatform();
            Social.Active = platform;
            GameCenterSingleton.Instance.Initialize();
            GameManager.SetLevelID(20);
            Assert.Equal(new[] { "STUMBLERS", "RUNNERS" }, platform.Reported);
            Assert.Equal(1, PlayerPrefs.GetInt("STUMBLERS"));
            Assert.Equal(1, PlayerPrefs.GetInt("RUNNERS"));
            Assert.Equal(2, PlayerPrefs.GetInt("ACHIEVEMENT_COUNT"));
            // Repeating level 20 reports nothing new, so Reported keeps exactly two entries.
            GameManager.SetLevelID(20);
            Assert.Equal(2, platform.Reported.Count);
        }

        [Fact]
        public void AchievementConditions()
        {
            // A balance of 29999 does not unlock HOARDER. Committing one more coin does, with no
            // further Hoarder call, so AddAndCommitMoney runs the check itself. BLING_BLING stays
            // 0 at this total.
            Wallet.SetMoney(29999, 0);
            Achievement.Instance.Hoarder();
            Assert.Equal(0, PlayerPrefs.GetInt("HOARDER"));
            Wallet.AddAndCommitMoney(1);
            Assert.Equal(2, PlayerPrefs.GetInt("HOARDER"));
            Assert.Equal(0, PlayerPrefs.GetInt("BLING_BLING"));

            // At purchase level 3, reaching level 10 leaves HARDENED locked. Once
            // WeaponPurchasedLevel is reset to 0, a direct Hardened check unlocks it.
            PlayerPrefs.SetInt("WEAPON_PURCHASED_LVL", 3);
            GameManager.SetLevelID(10);
            Assert.Equal(0, PlayerPrefs.GetInt("HARDENED"));
            PlayerStatistics.WeaponPurchasedLevel = 0;
            Achievement.Instance.Hardened();
            Assert.Equal(2, PlayerPrefs.GetInt("HARDENED"));

            // 999 kills with weapon 1 leave POPULATION_CONTROL locked and the 1000th unlocks it.
            // WeaponOfChoice then reports that weapon's name with its kill count.
            for (int i = 0; i < 999; i++) PlayerStatistics.AddZombiesKilledByWeapon(1, 1);
            Assert.Equal(0, PlayerPrefs.GetInt("POPULATION_CONTROL"));
            PlayerStatistics.AddZombiesKilledByWeapon(1, 1);
            Assert.Equal(2, PlayerPrefs.GetInt("POPULATION_CONTROL"));
            Assert.Equal("Pea Shooter - 1000 KILLS", PlayerStatistics.WeaponOfChoice());
        }

        [Fact]
        public void Notifications()
        {
            StartBattle(1);
            Wait(0.1f);
            // The debug load raises a notice that is found by its clone name among Untagged
            // objects, waiting up to 1 second for it.
            Click("DebugLoadXML");
            GameObject notice = null;
            Assert.True(WaitFor(() => (notice = GameObject.FindGameObjectsWithTag("Untagged").FirstOrDefault(g => g.name == "AchievementNotice(Clone)")) != null, 1f));
            Assert.Equal("Pea Shooter", notice.GetComponentInChildren<SpriteText>().Text);
            // The notice is parented to the main camera and plays its sound. It moves down the
            // screen within 0.6 seconds and is destroyed about 4.1 seconds in.
            Assert.Equal(Camera.main.transform, notice.transform.parent);
            Assert.True(notice.audio.isPlaying);
            Vector3 start = Camera.main.WorldToScreenPoint(notice.transform.position);
            Wait(0.6f);
            Assert.True(Camera.main.WorldToScreenPoint(notice.transform.position).y < start.y);
            Wait(3.5f);
            Assert.False(notice);

            // Clearing the save deletes the MONEY key at once and, shortly after, raises a notice
            // reading 'Game Save Deleted'.
            PlayerPrefs.SetInt("MONEY", 5);
            Click("DebugClearSave");
            Assert.False(PlayerPrefs.HasKey("MONEY"));
            Wait(0.6f);
            Assert.Contains(GameObject.FindGameObjectsWithTag("Untagged"), g => g.name == "AchievementNotice(Clone)" && g.GetComponentInChildren<SpriteText>().Text == "Game Save Deleted");
        }

        [Fact]
        public void Marquee()
        {
            // The ticker line drawn through GUI moves left over one second. With ShowTicker off,
            // nothing is drawn after the next frames.
            Load("MainScene");
            Wait(0.1f);
            float x = GUI.Drawn.Single(d => d.Value == "ZOMBIES SIGHTED ON THE LAWN").Key.x;
            Wait(1f);
            Assert.True(GUI.Drawn.Single(d => d.Value == "ZOMBIES SIGHTED ON THE LAWN").Key.x < x);
            Find<Marquee>().ShowTicker = false;
            Wait(0.1f);
            Assert.Empty(GUI.Drawn);
        }
    }
}
