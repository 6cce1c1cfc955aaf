// The weapon store.
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Most tests open the store through OpenStore and find list entries by weapon name.
    /// </summary>
    public class StoreTests : GameTest
    {
        /// <summary>
        /// Saving STORE_TUTORIAL_STARTED skips the tutorial; StoreTutorial loads without it. The
        /// wallet reads the saved money before the scene loads, and LevelID matches the saved
        /// level.
        /// </summary>
        private void OpenStore(int level, int money)
        {
            PlayerPrefs.SetInt("LEVEL", level);
            PlayerPrefs.SetInt("MONEY", money);
            PlayerPrefs.SetInt("STORE_TUTORIAL_STARTED", 1);
            Wallet.Load();
            GameManager.LevelID = level;
            Load("WeaponStore");
            Wait(0.1f);
        }

        /// <summary>
        /// Returns the entry whose WeaponName matches, or null when there is none.
        /// </summary>
        private static WeaponListItem Item(string weaponName)
        {
            foreach (Object o in Object.FindObjectsOfType(typeof(WeaponListItem)))
                if (((WeaponListItem)o).WeaponName == weaponName) return (WeaponListItem)o;
            return null;
        }

        [Fact]
        public void Browse()
        {
            // The label shows the level one higher than its id: level 5 reads "LEVEL 6".
            OpenStore(5, 0);
            Assert.Equal("LEVEL 6", LabelText("StoreLevel"));
            Assert.False(Shown("NewHandguns"));
            Click("Handguns");
            Wait(1f);
            Assert.True(Shown("HandgunList"));
            Assert.False(Shown("Handguns"));
            Assert.Equal("PEA SHOOTER", LabelText("WeaponName"));
            Assert.True(Shown("EquippedMark"));
            Assert.True(Item("Pea Shooter").Equipped);
            Assert.True(Item("Snubby").Locked);
            Assert.False(Item("Pea Shooter X 2").Locked);
            Assert.False(Item("Pea Shooter X 2").Owned);
            Player.Show();
            Assert.Contains("item Pea Shooter: selected, equipped", Output.ToString());
            Assert.Contains("item Snubby: locked, not owned", Output.ToString());
            Assert.DoesNotContain("label Speaker", Output.ToString());

            // An unlocked weapon that is not owned offers Buy at 450. A locked one shows only
            // "WEAPON LOCKED".
            Click("Pea Shooter X 2");
            Assert.Equal("PEA SHOOTER X 2", LabelText("WeaponName"));
            Assert.True(Shown("Buy"));
            Assert.Contains("450", LabelText("WeaponPrice"));
            Click("Snubby");
            Assert.Equal("WEAPON LOCKED", LabelText("WeaponName"));

            Click("DetailBack");
            Assert.Equal("SELECT A WEAPON", LabelText("WeaponName"));
            Assert.True(Shown("Handguns"));
            Click("Specials");
            Wait(1f);
            Assert.True(Shown("SpecialList"));
            Assert.False(Shown("HandgunList"));
        }

        [Fact]
        public void NewWeaponsAreMarkedOnTheLevelThatUnlocksThem()
        {
            // Level 10 unlocks new weapons in all three lists. The 11.5-second wait outlasts the
            // level's opening dialog. A clip is 15 rounds for 80, as BuyAmmo also shows.
            OwnChunker(30);
            OpenStore(10, 0);
            Wait(11.5f);
            Assert.True(Shown("NewHandguns") && Shown("NewSpecials") && Shown("NewMelee"));
            Assert.Equal("AMMO 30", LabelText("AmmoInfo"));
            Assert.Contains("$", LabelText("AmmoCost"));
            Assert.Contains("80", LabelText("AmmoCost"));
            Assert.Equal("+15", LabelText("AmmoClip"));
            Click("Melee");
            Wait(1f);
            Assert.Equal("new", ((MeshRenderer)Field(Item(GameData.MeleeWeapons[1003].Name), "_newIcon")).material.mainTexture.name);
        }

        [Fact]
        public void BuyAWeapon()
        {
            // The wallet goes from 1000 to 550 after the 450 price. The weapon is saved as owned
            // with entry "2|0|0" and equipped, and the purchase flag and level are recorded.
            OpenStore(5, 1000);
            Click("Handguns");
            Wait(1f);
            Click("Pea Shooter X 2");
            Click("Buy");
            Assert.Equal(550, Wallet.Money);
            Assert.Equal(550, PlayerPrefs.GetInt("MONEY"));
            Assert.True(ItemsOwnedList.Instance.CheckOwned(2));
            Assert.Contains("2|0|0", PlayerPrefs.GetString("OWNED"));
            Assert.Equal(2, GameManager.CurrentHandgunID);
            Assert.Equal(2, PlayerPrefs.GetInt("HANDGUN"));
            Assert.Equal(1, PlayerPrefs.GetInt("HANDGUN_PURCHASED"));
            Assert.Equal(5, PlayerPrefs.GetInt("WEAPON_PURCHASED_LVL"));
            Assert.True(Item("Pea Shooter X 2").Equipped);
        }

        [Fact]
        public void BuyingWithoutEnoughMoneyPlaysTheErrorSound()
        {
            // 100 is not enough for this melee weapon, so only the error sound plays and nothing
            // is bought.
            OpenStore(5, 100);
            Click("Melee");
            Wait(1f);
            Click(GameData.MeleeWeapons[1002].Name);
            Click("Buy");
            Assert.Contains("sound ErrorSound", Output.ToString());
            Assert.Equal(100, Wallet.Money);
            Assert.False(ItemsOwnedList.Instance.CheckOwned(1002));
        }

        [Fact]
        public void DiversifiedIsEarnedByBuyingOneOfEachKind()
        {
            // With the handgun and special flags already set, buying a melee weapon completes the
            // set. DIVERSIFIED is stored as 2 and the achievement count rises to 1.
            PlayerPrefs.SetInt("HANDGUN_PURCHASED", 1);
            PlayerPrefs.SetInt("SPECIAL_PURCHASED", 1);
            OpenStore(5, 1000);
            Click("Melee");
            Wait(1f);
            Click(GameData.MeleeWeapons[1002].Name);
            Click("Buy");
            Assert.Equal(2, PlayerPrefs.GetInt("DIVERSIFIED"));
            Assert.Equal(1, PlayerPrefs.GetInt("ACHIEVEMENT_COUNT"));
        }

        [Fact]
        public void EquipAnOwnedWeapon()
        {
            // Handgun 2 is owned but not equipped, so its detail offers Equip instead of Buy.
            PlayerPrefs.SetString("OWNED", "1|0|0,2|0|0,1001|0|0");
            ItemsOwnedList.Instance.RefreshList();
            OpenStore(5, 0);
            Click("Handguns");
            Wait(1f);
            Click("Pea Shooter X 2");
            Assert.True(Shown("Equip"));
            Click("Equip");
            Assert.Equal(2, GameManager.CurrentHandgunID);
            Assert.Equal(2, PlayerPrefs.GetInt("HANDGUN"));
            Assert.True(Shown("EquippedMark"));
            Assert.False(Shown("Equip"));
        }

        [Fact]
        public void BuyAmmo()
        {
            // Each clip costs 80 and adds 15 rounds: money goes 200 to 120 to 40 and ammo 30 to 45
            // to 60. The third buy finds 40 short of 80, so it plays the error sound and ammo
            // stays at 60.
            OwnChunker(30);
            OpenStore(5, 200);
            Click("BuyAmmo");
            Assert.Equal(45, ItemsOwnedList.Instance.GetWeaponAmmo(2001));
            Assert.Equal("AMMO 45", LabelText("AmmoInfo"));
            Assert.Equal(120, PlayerPrefs.GetInt("MONEY"));
            Click("Specials");
            Wait(1f);
            Click("DetailAmmo");
            Assert.Equal("AMMO: 60", LabelText("WeaponAmmo"));
            Assert.Equal(40, Wallet.Money);
            Click("DetailAmmo");
            Assert.Contains("sound ErrorSound", Output.ToString());
            Assert.Equal(60, ItemsOwnedList.Instance.GetWeaponAmmo(2001));
        }

        [Fact]
        public void StoreTutorial()
        {
            // Level 0 without the saved flag starts the tutorial. After its 19.5-second intro,
            // only the highlighted button works and DetailBack does not exist yet. The 300 it
            // grants is spent on the Chunker and one clip, ending at 0 money and 45 rounds.
            GameManager.LevelID = 0;
            Load("WeaponStore");
            Wait(19.5f);
            Assert.Contains("CLICK THE HIGHLIGHTED BUTTON", LabelText("InfoText"));
            Assert.Null(Host.Player.FindButton("DetailBack"));
            Assert.False(Player.FindButtonEnabled("Handguns"));
            Assert.False(Player.FindButtonEnabled("Fight"));
            Click("Specials");
            Wait(1f);
            Assert.Equal(300, Wallet.Money);
            Assert.False(Player.FindButtonEnabled("Equip"));
            Click("Buy");
            Assert.Contains("NOW PURCHASE THE AMMO", LabelText("InfoText"));
            Click("DetailAmmo");
            Assert.False(Player.FindButtonEnabled("DetailAmmo"));
            Click("DetailBack");
            Assert.True(Player.FindButtonEnabled("Fight"));
            Assert.False(Player.FindButtonEnabled("Specials"));
            Assert.Equal(45, ItemsOwnedList.Instance.GetWeaponAmmo(2001));
            Assert.Equal(0, Wallet.Money);
            Assert.Equal(1, PlayerPrefs.GetInt("STORE_TUTORIAL_STARTED"));
        }

        [Fact]
        public void StoreDialogs()
        {
            // Level 10 opens with a dialog that hides the lists. The social load counter is only
            // written once the dialog ends, about 12 seconds in.
            GameManager.LevelID = 10;
            Load("WeaponStore");
            Wait(1f);
            Assert.False(Shown("Handguns"));
            Assert.True(Shown("SpeakerMoz"));
            Assert.StartsWith("HEY RED!", LabelText("DialogText"));
            Assert.False(PlayerPrefs.HasKey("SOCIAL_LOAD_NUMBER"));
            Wait(11f);
            Assert.True(Shown("Handguns"));
            Assert.False(Shown("DialogText"));
            Assert.True(Find<StoreTutorial>().enabled);
            Assert.Equal(2, PlayerPrefs.GetInt("SOCIAL_LOAD_NUMBER"));
        }

        [Fact]
        public void SocialShare()
        {
            // A load counter of 4 sets the next nag target to 9. Posting pays 250 (100 to 350),
            // marks SOCIAL as 2 and stops further nags.
            PlayerPrefs.SetInt("SOCIAL_LOAD_NUMBER", 4);
            OpenStore(5, 100);
            Assert.True(Shown("SocialWindow"));
            Assert.False(Shown("Handguns"));
            Assert.Equal(9, PlayerPrefs.GetInt("SOCIAL_NAG_LOAD_TARGET"));
            Click("PostFacebook");
            Assert.Equal(350, Wallet.Money);
            Assert.Equal(350, PlayerPrefs.GetInt("MONEY"));
            Assert.True(Find<SocialConnection>().purchaseSound.isPlaying);
            Assert.Equal(2, PlayerPrefs.GetInt("SOCIAL"));
            Assert.Equal(0, PlayerPrefs.GetInt("CAN_SHOW_SOCIAL_NAG"));
            Assert.False(Shown("SocialWindow"));
            Assert.True(Shown("Handguns"));
        }

        [Fact]
        public void SocialPromptCountsLoadsAndTwitterNeverAndNotNow()
        {
            // A first visit shows no prompt and saves the counter as 2. A counter of 8 with a
            // target of 9 makes the next load show it; the Twitter post also pays 250.
            OpenStore(5, 0);
            Assert.False(Shown("SocialWindow"));
            Assert.Equal(2, PlayerPrefs.GetInt("SOCIAL_LOAD_NUMBER"));

            PlayerPrefs.SetInt("SOCIAL_LOAD_NUMBER", 8);
            PlayerPrefs.SetInt("SOCIAL_NAG_LOAD_TARGET", 9);
            Load("WeaponStore");
            Wait(0.1f);
            Assert.True(Shown("SocialWindow"));
            Click("PostTwitter");
            Assert.Equal(250, Wallet.Money);
            Assert.Contains("Tweet has znn hashtag? True", Output.ToString());

            PlayerPrefs.SetInt("CAN_SHOW_SOCIAL_NAG", 1);
            PlayerPrefs.SetInt("SOCIAL_LOAD_NUMBER", 12);
            Load("WeaponStore");
            Wait(0.1f);
            // Not now closes the prompt and leaves nags allowed.
            Click("NotNow");
            Assert.False(Shown("SocialWindow"));
            Assert.Equal(1, PlayerPrefs.GetInt("CAN_SHOW_SOCIAL_NAG", 1));

            // forceGoSocial with Init reopens the prompt so Never can be clicked. Never sets the
            // flag to 0, and the next load shows no prompt.
            Find<SocialConnection>().forceGoSocial = true;
            Find<SocialConnection>().Init();
            Click("Never");
            Assert.Equal(0, PlayerPrefs.GetInt("CAN_SHOW_SOCIAL_NAG", 1));
            Load("WeaponStore");
            Wait(0.1f);
            Assert.False(Shown("SocialWindow"));
        }

        [Fact]
        public void CoinPurse()
        {
            // Opening the purse changes no money; it shows the frame without the spinner.
            OpenStore(5, 100);
            Assert.True(Player.FindButtonEnabled("CoinPurse"));
            Click("CoinPurse");
            Assert.Equal(100, Wallet.Money);
            Assert.False(Shown("PurseSpinner"));
            Assert.True(Shown("PurseFrame"));
        }

        [Fact]
        public void CoinPurseAddsCoinsOnThePaidAnswer()
        {
            OpenStore(5, 100);
            // The billing stand-in never pays: the test raises the paid answer itself.
            FieldInfo paid = typeof(IABAndroidManager).GetField("purchaseSucceededEvent", BindingFlags.Static | BindingFlags.NonPublic);
            ((System.Action<string>)paid.GetValue(null)).Invoke("mcp1k");
            // This product id adds 2000: 100 becomes 2100, in the wallet and in prefs alike.
            Assert.Equal(2100, Wallet.Money);
            Assert.Equal(2100, PlayerPrefs.GetInt("MONEY"));
            Assert.True(Find<InAppPurchase>().moneySound.isPlaying);
        }

        [Fact]
        public void LeaveTheStore()
        {
            // Fight leads to the battle and MainMenu to the main scene, each from a freshly opened
            // store.
            OpenStore(5, 0);
            Click("Fight");
            Wait(0.1f);
            Assert.Equal("Battleground", Application.loadedLevelName);
            OpenStore(5, 0);
            Click("MainMenu");
            Wait(0.1f);
            Assert.Equal("MainScene", Application.loadedLevelName);
        }

        [Fact]
        public void MoneyLabelsFollowTheWallet()
        {
            // Committing money refreshes the labels within a frame: 10 plus 40 shows "$50".
            OpenStore(5, 10);
            Assert.Equal("$10", LabelText("Wallet"));
            Wallet.AddAndCommitMoney(40);
            Wait(0.1f);
            Assert.Equal("$50", LabelText("Wallet"));
            Assert.EndsWith(")50", LabelText("Money"));
        }
    }
}
