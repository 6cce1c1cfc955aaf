// Jobs 40 to 44: the public calls of the game's data and helper classes.
using UnityEngine;
using Xunit;

namespace Tests
{
    public class DataTests : GameTest
    {
        [Fact]
        public void Job40_Saving()
        {
            PlayerPrefs.SetInt("SOCIAL", 1);
            SaveState.Money = 500;
            SaveState.ClearData();
            Assert.Equal(0, SaveState.Money);
            Assert.Equal(1, SaveState.AchievementSocial);

            SaveState.BeatGame();
            Assert.Equal(1, SaveState.Level);
            Assert.Equal(2001, SaveState.EquippedSpecialWeaponID);

            ItemsOwnedList.Instance.Add(2002);
            ItemsOwnedList.Instance.AddZombiesKilledByWeapon(2002, 3);
            Assert.Equal("1|0|0,1001|0|0,2002|20|3", ItemsOwnedList.Instance.GetOwnedItems());

            Wallet.SetMoney(100, 100);
            Wallet.AddMoney(40);
            Wallet.SubtractMoney(500);
            Assert.Equal(0, Wallet.Money);
            Wallet.CommitPending();
            Assert.Equal(40, PlayerPrefs.GetInt("MONEY"));
            Assert.Equal(140, Wallet.MoneyEarned);
        }
    }
}
