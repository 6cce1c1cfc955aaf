// The battle.
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Plays battles through the test host and checks spawning, each weapon type, enemy behaviours,
    /// damage effects, pausing, the tutorial, level end, player death and sound. Results are read
    /// from game state, UI labels and PlayerPrefs. Each test begins with StartBattle, whose
    /// optional arrays give one wave each, every entry a count of one zombie type. Time moves
    /// through Wait, WaitFor or EngineHost.Step, and touches are simulated with Tap, TapAt, Touch
    /// or Shoot. The waits are placed around spawn delays and effect durations, so the assertions
    /// depend on those timings.
    /// </summary>
    public class BattleTests : GameTest
    {
        /// <summary>
        /// One wave holding a single zombie of the type at index 1, the setup most tests fight.
        /// </summary>
        private static readonly int[] OneBasic = { 0, 1, 0, 0, 0, 0 };

        /// <summary>
        /// Waits up to 10 seconds for a spawn, then indexes the array. If none appeared it throws
        /// instead of returning null.
        /// </summary>
        private ZombieBase FirstZombie()
        {
            WaitFor(() => Zombies().Length > 0, 10f);
            return Zombies()[0];
        }

        /// <summary>
        /// Counts every Transform whose name begins with the prefix, so clones such as
        /// 'MuzzleFlash(Clone)' and numbered parts such as 'FlyingLimb_' match without exact names.
        /// </summary>
        private static int Count(string name)
        {
            return Object.FindObjectsOfType(typeof(Transform)).Count(t => ((Transform)t).name.StartsWith(name));
        }

        [Fact]
        public void LevelStart()
        {
            // Battle index 1 is shown to the player as level 2. It starts with the handgun active
            // and all weapons enabled.
            StartBattle(1);
            Wait(0.1f);
            Assert.Equal("2", LabelText("LevelNumber"));
            Assert.Equal("SUBURBS 2", LabelText("LevelName"));
            Assert.Equal("LEVEL 2", LabelText("LevelPopup"));
            Assert.Equal(MainPlayer.WeaponType.HandGun, MainPlayer.Instance.ActiveWeapon);
            Assert.Equal(MainPlayer.WeaponType.All, MainPlayer.EnabledWeapons);
            Assert.True(Player.FindButtonEnabled("EquipSpecial"));
            // Checks the loaded level table: 50 levels, and a GroupTutorial count of 3 stage right
            // in the first level's wave at index 2.
            Assert.Equal(50, GameManager.Levels.Count);
            Assert.Equal(3, GameManager.Levels[0].Waves[2].GroupTutorial.CountStageRight);
            // No zombie exists at 3.6 seconds but one does by 4.2, which brackets the first spawn
            // delay.
            Wait(3.5f);
            Assert.Empty(Zombies());
            Wait(0.6f);
            Assert.Single(Zombies());
        }

        [Fact]
        public void GameManagerLoadsTheBattleAndStoreScenes()
        {
            // Each load call takes a frame to switch scenes, so the loaded level name is checked
            // after a short wait.
            GameManager.LoadGameScene();
            Wait(0.1f);
            Assert.Equal("Battleground", Application.loadedLevelName);
            GameManager.LoadStoreScene();
            Wait(0.1f);
            Assert.Equal("WeaponStore", Application.loadedLevelName);
        }

        [Fact]
        public void Spawning()
        {
            // With three zombies queued, SpawnArea already lists all three at 4.1 seconds while
            // only one is on the field. That one is placed between x = 29 and 35.
            StartBattle(1, new[] { 0, 3, 0, 0, 0, 0 });
            Wait(4.1f);
            Assert.Equal(3, SpawnArea.Instance.Zombies.Count);
            ZombieBase first = Zombies().Single();
            Assert.InRange(first.transform.position.x, 29f, 35f);
            // Reads the private entrance poof array to confirm the first poof plays with the
            // spawn.
            Assert.True(((ParticleSystem[])Field(ResourceBank.Instance, "m_entrancePoofs"))[0].isPlaying);
            Wait(3f);
            Assert.Equal(2, Zombies().Length);
            // Spawns come about every 3 seconds, and paused time does not count toward the next
            // one. Two zombies remain through the 4-second pause and for 1 second after resuming,
            // and the third appears within 3.1 seconds of resuming.
            GameManager.Paused = true;
            Wait(4f);
            Assert.Equal(2, Zombies().Length);
            GameManager.Paused = false;
            Wait(1f);
            Assert.Equal(2, Zombies().Length);
            Wait(2.1f);
            Assert.Equal(3, Zombies().Length);
        }

        [Fact]
        public void Handgun()
        {
            StartBattle(1, OneBasic);
            Wait(0.1f);
            // The popup is requested twice, 2 seconds apart. Its GO text is still active 1.5
            // seconds after the second request.
            HUD.Instance.ShowHandgunPopup(5);
            Wait(2f);
            HUD.Instance.ShowHandgunPopup(5);
            Wait(1.5f);
            Assert.True(HUD.Instance.handgunPopup.goText.active);
            ZombieBase zombie = FirstZombie();
            // Fixing the hit part's multiplier and adjustment makes the damage exact: a 0.6 hit
            // becomes 0.6 × 0.5 + 0.1 = 0.4, leaving 1.2 − 0.4 = 0.8 health.
            HealthRelayer bodyPart = zombie.GetComponentInChildren<HealthRelayer>();
            bodyPart.DamageMultiplier = 0.5f;
            bodyPart.DamageAdjust = 0.1f;
            TapAt(zombie);
            Assert.Equal(1.2f - (0.6f * 0.5f + 0.1f), zombie.Health.CurrentHealth, 3);
            // One shot leaves 24 bullets, spawns one muzzle flash and leaves a bullet trail left
            // of x = 100.
            Assert.Equal("24", LabelText("Bullets"));
            Assert.Equal(1, Count("MuzzleFlash(Clone)"));
            Assert.Contains(Object.FindObjectsOfType(typeof(BulletTrail)), t => ((BulletTrail)t).transform.position.x < 100f);

            Handgun gun = MainPlayer.Instance.EquippedHandgun;
            while (gun.BulletsInMagazine > 0) Tap(100, 100);
            Tap(100, 100);
            Assert.Equal("HANDGUN BULLETS DEPLETED. WAIT 5 SECONDS FOR 5 MORE SHOTS.", LabelText("InfoText"));
            Assert.Equal(10, PlayerPrefs.GetInt("DisplayedHandgunTutorial"));
            // A tap 1.1 seconds later dismisses the hint without leaving the game paused. Five
            // seconds on, the magazine holds 5 and a '+5' popup shows.
            Wait(1.1f);
            Tap(100, 100);
            Assert.False(GameManager.Paused);
            Wait(5f);
            Assert.Equal(5, gun.BulletsInMagazine);
            Assert.Equal("+5", LabelText("PopupText"));
        }

        [Fact]
        public void SpecialWeapon()
        {
            // 45 rounds become a full 15-round magazine plus 30 in reserve, shown on the label as
            // 'X 2'.
            OwnChunker(45);
            StartBattle(1, OneBasic);
            ZombieBase zombie = FirstZombie();
            Click("EquipSpecial");
            SpecialWeapon gun = MainPlayer.Instance.EquippedSpecialWeapon;
            Assert.Equal("15", LabelText("Bullets"));
            Assert.Equal("X 2", LabelText("Magazines"));
            Vector3 p = Camera.main.WorldToScreenPoint(zombie.transform.position);
            // Holding the touch on the zombie for 0.6 seconds fires on its own, and the 2–4 range
            // allows for frame timing. After a manual reload the magazine is full and the reserve
            // is 30 minus the rounds fired.
            Player.Touch(new Vector2(p.x, p.y), new Vector2(p.x, p.y), 0.6f);
            int fired = 15 - gun.BulletsInMagazine;
            Assert.InRange(fired, 2, 4);
            Assert.True(zombie.Health.CurrentHealth < 1.2f);
            Click("Reload");
            Wait(2.1f);
            Assert.Equal(15, gun.BulletsInMagazine);
            Assert.Equal(30 - fired, gun.BulletsRemaining);
        }

        [Fact]
        public void SpecialWeaponReloadsFromAShortReserveThenShowsTheHint()
        {
            // With 20 rounds the magazine holds 15 and the reserve 5. Four seconds of held fire
            // empty the magazine, and the automatic reload takes the last 5, leaving 'X 0'.
            OwnChunker(20);
            StartBattle(1, OneBasic);
            Wait(0.1f);
            Click("EquipSpecial");
            SpecialWeapon gun = MainPlayer.Instance.EquippedSpecialWeapon;
            Assert.Equal(5, gun.BulletsRemaining);
            Player.Touch(new Vector2(100, 100), new Vector2(100, 100), 4f);
            Assert.Equal(0, gun.BulletsInMagazine);
            Wait(2.1f);
            Assert.Equal(5, gun.BulletsInMagazine);
            Assert.Equal(0, gun.BulletsRemaining);
            Assert.Equal("X 0", LabelText("Magazines"));
            // Reloading with nothing left shows the out-of-ammo hint and pauses the game.
            Click("Reload");
            Assert.Equal("YOU RAN OUT OF AMMO. DON'T FORGET TO BUY MORE BETWEEN ROUNDS!", LabelText("InfoText"));
            Assert.True(GameManager.Paused);
        }

        [Fact]
        public void Melee()
        {
            StartBattle(1, OneBasic);
            ZombieBase zombie = FirstZombie();
            Click("EquipMelee");
            Assert.Equal(MainPlayer.WeaponType.Melee, MainPlayer.Instance.ActiveWeapon);
            Vector3 p = Camera.main.WorldToScreenPoint(zombie.transform.position);
            // A 160-pixel swipe across the zombie takes 0.2 off its 1.2 health, starts blood in
            // the swipe particles and lowers stamina below full.
            Player.Touch(new Vector2(p.x - 80, p.y), new Vector2(p.x + 80, p.y), 0.2f);
            Assert.Equal(1.0f, zombie.Health.CurrentHealth, 3);
            Assert.Contains(Object.FindObjectsOfType(typeof(SwipeParticles)), o => ((SwipeParticles)o).bloodEmitter != null && ((SwipeParticles)o).bloodEmitter.isPlaying);
            MeleeWeapon melee = MainPlayer.Instance.EquippedMeleeWeapon;
            Assert.True(melee.StaminaBar.Health < 1f);

            // Alternating the finger between two distant points for 20 frames drains stamina.
            // After the finger lifts, the bar mask turns gray and the lift-your-finger hint
            // appears.
            for (int i = 0; i < 20; i++)
            {
                Input.SetFinger(i % 2 == 0 ? new Vector2(100, 50) : new Vector2(900, 600));
                EngineHost.Step();
            }
            Input.SetFinger(null);
            EngineHost.Step();
            Assert.Equal(Color.gray.ToString(), ((Transform)Field(melee.StaminaBar, "maskBar")).GetComponent<MeshRenderer>().material.color.ToString());
            Assert.Equal("YOUR STAMINA HAS RUN DRY. LIFT UP YOUR FINGER TO BUILD IT BACK UP.", LabelText("InfoText"));
            // A tap clears the hint. Three seconds after the drain, stamina is back to full within
            // 0.01 and no swipe trail remains.
            Wait(1.5f);
            Tap(100, 100);
            Wait(1.5f);
            Assert.Equal(1f, melee.StaminaBar.Health, 2);
            Assert.Equal(0, Count("MeleeSwipeTrail"));
        }

        [Fact]
        public void WeaponButtons()
        {
            // Each equip button sets ActiveWeapon, only the equipped gun's mesh renders, and melee
            // shows the stamina bar.
            OwnChunker(30);
            StartBattle(1, OneBasic);
            Wait(0.1f);
            Click("EquipSpecial");
            Assert.Equal(MainPlayer.WeaponType.SpecialWeapon, MainPlayer.Instance.ActiveWeapon);
            Assert.True(MainPlayer.Instance.EquippedSpecialWeapon.GunMesh.enabled);
            Assert.False(MainPlayer.Instance.EquippedHandgun.GunMesh.enabled);
            Click("EquipMelee");
            Assert.Equal(MainPlayer.WeaponType.Melee, MainPlayer.Instance.ActiveWeapon);
            Assert.True(Shown("StaminaBar"));
            Click("EquipHandgun");
            Assert.Equal(MainPlayer.WeaponType.HandGun, MainPlayer.Instance.ActiveWeapon);
            // Once the special button is hidden through the HUD, clicking it leaves the handgun
            // active.
            HUD.Instance.SetButtonSpecialVisible(false);
            Click("EquipSpecial");
            Assert.Equal(MainPlayer.WeaponType.HandGun, MainPlayer.Instance.ActiveWeapon);
        }

        [Fact]
        public void EatersBiteAndExplodersBlowUp()
        {
            // This wave holds one index-1 zombie and one index-4 zombie. The player is first hurt
            // within 40 seconds, and about two seconds later health sits between 65 and 90.
            StartBattle(1, new[] { 0, 1, 0, 0, 1, 0 });
            Health player = MainPlayer.Instance.Health;
            Assert.True(WaitFor(() => player.CurrentHealth < 100f, 40f));
            Wait(2.05f);
            Assert.InRange(player.CurrentHealth, 65f, 90f);
            // The zombie flagged Exploder is awaited until x < 1.5, and the other zombie is moved
            // onto it. Shooting the exploder then costs the player at least 15 health and kills or
            // removes the other zombie.
            ZombieEater exploder = (ZombieEater)Zombies().First(z => ((ZombieEater)z).Exploder);
            Assert.True(WaitFor(() => exploder.transform.position.x < 1.5f, 20f));
            ZombieBase other = Zombies().First(z => z != exploder);
            other.transform.position = exploder.transform.position;
            float before = player.CurrentHealth, otherBefore = other.Health.CurrentHealth;
            Shoot(exploder);
            Assert.True(player.CurrentHealth <= before - 15f);
            Assert.True(!other || other.Health.Dead);
            before = player.CurrentHealth;
            // A grenade placed at (−30, 0, −5) leaves the player's health unchanged.
            ResourceBank.PlaceGrenade(new Vector3(-30f, 0f, -5f));
            Assert.Equal(before, player.CurrentHealth);
        }

        [Fact]
        public void ThrowersThrowBirds()
        {
            // A lone index-5 zombie throws a Zombird within 20 seconds while standing between x =
            // 15 and 20.
            StartBattle(1, new[] { 0, 0, 0, 0, 0, 1 });
            ZombieBase thrower = FirstZombie();
            Assert.True(WaitFor(() => Object.FindObjectsOfType(typeof(Zombird)).Length > 0, 20f));
            Assert.InRange(thrower.transform.position.x, 15f, 20f);
            Zombird bird = (Zombird)Object.FindObjectsOfType(typeof(Zombird))[0];
            // One tap destroys the bird within 0.1 seconds and leaves one feather gib. Within 10
            // seconds the player plays its damage animation, and the thrower has still stayed in
            // the 15–20 band.
            TapAt(bird);
            Wait(0.1f);
            Assert.False(bird);
            Assert.Equal(1, Count("FeatherGibs(Clone)"));
            Assert.True(WaitFor(() => MainPlayer.Instance.Animator.IsPlaying(MainPlayer.Instance.AnimDamage), 10f));
            Assert.InRange(thrower.transform.position.x, 15f, 20f);
        }

        [Fact]
        public void ZombieDeath()
        {
            // Killing one of two zombies breaks it into at least six flying limbs. The kill is
            // recorded in PlayerStatistics, in PlayerPrefs and in the per-weapon count for id 1.
            // One pickup drops and one zombie is left alive in the wave. By 3.1 seconds the corpse
            // is gone while blood particles remain.
            StartBattle(1, new[] { 0, 2, 0, 0, 0, 0 });
            ZombieBase zombie = FirstZombie();
            Shoot(zombie);
            Assert.True(Count("FlyingLimb_") >= 6);
            Assert.Equal(1, PlayerStatistics.TotalZombiesKilled);
            Assert.Equal(1, PlayerPrefs.GetInt("ZOMBIES_KILLED"));
            Assert.Equal(1, ItemsOwnedList.Instance.GetZombiesKilledByWeapon(1));
            Assert.Single(Object.FindObjectsOfType(typeof(PickupWeaponItem)));
            Assert.Equal(1, GameManager.Wave.AliveZombies);
            Wait(3.1f);
            Assert.False(zombie);
            Assert.True(ResourceBank.Instance.psBlood.particleCount > 0);
        }

        [Fact]
        public void Coins()
        {
            // Tapping the dropped coin adds 10 to the pending transaction and shows '+$10'. The
            // coin is removed within 0.1 seconds.
            StartBattle(1, new[] { 0, 3, 0, 0, 0, 0 });
            Shoot(FirstZombie());
            PickupWeaponItem coin = (PickupWeaponItem)Object.FindObjectsOfType(typeof(PickupWeaponItem))[0];
            TapAt(coin);
            Assert.Equal(10, Wallet.PendingTransaction);
            Assert.Equal("+$10", LabelText("PopupText"));
            Wait(0.1f);
            Assert.False(coin);

            // A coin left alone still exists at 5.5 seconds and is gone by 6.5. It adds nothing,
            // so the pending amount stays 10.
            Assert.True(WaitFor(() => Zombies().Length > 0, 5f));
            Shoot(Zombies()[0]);
            coin = (PickupWeaponItem)Object.FindObjectsOfType(typeof(PickupWeaponItem))[0];
            Wait(5.5f);
            Assert.True(coin);
            Wait(1f);
            Assert.False(coin);
            Assert.Equal(10, Wallet.PendingTransaction);
        }

        [Fact]
        public void DamageFeedback()
        {
            // One tap on the index-3 zombie shows its health bar at 3.4 of 4, and blood-tagged
            // objects appear.
            StartBattle(1, new[] { 0, 0, 0, 1, 0, 0 });
            ZombieBase sponge = FirstZombie();
            TapAt(sponge);
            HealthBar bar = sponge.GetComponentInChildren<HealthBar>();
            Assert.NotNull(bar);
            Assert.Equal(3.4f / 4f, bar.Health, 3);
            Assert.True(GameObject.FindGameObjectsWithTag("blood").Length > 0);

            // With the crate's gibChunks emptied, breaking it still yields exactly one CrateGibs
            // clone.
            BreakableObject crate = Find<BreakableObject>();
            Vector3 cratePosition = crate.transform.position;
            crate.GetComponent<Health>().gibChunks = new GameObject[0];
            // A hit takes the crate from 3 to 2.4 health and knocks it sideways. It is back at its
            // original x within 0.5 seconds, and up to five more taps break it.
            TapAt(crate);
            Assert.Equal(2.4f / 3f, crate.GetComponentInChildren<HealthBar>().Health, 3);
            Assert.NotEqual(cratePosition.x, crate.transform.position.x);
            Wait(0.5f);
            Assert.Equal(cratePosition.x, crate.transform.position.x);
            for (int i = 0; i < 5 && crate; i++) TapAt(crate);
            Assert.False(crate);
            Assert.Equal(1, Count("CrateGibs(Clone)"));

            // Hurting the player shakes the camera on the very next frame. By 0.1 seconds the red
            // overlay shows and the camera is back in place, and by 1.2 seconds the overlay is
            // gone.
            Vector3 cameraPosition = Camera.main.transform.position;
            MainPlayer.Instance.Health.Hurt(5, Vector3.zero, HealthRelayer.BodyArea.None, Health.DamageInflictor.other);
            EngineHost.Step();
            Assert.NotEqual(cameraPosition, Camera.main.transform.position);
            Wait(0.1f);
            Assert.True(Shown("RedHitDisplay"));
            Assert.Equal(cameraPosition, Camera.main.transform.position);
            Wait(1.1f);
            Assert.False(Shown("RedHitDisplay"));
        }

        [Fact]
        public void TutorialLevel()
        {
            // Battle 0 runs two tutorial waves and starts with no weapons enabled. After 8 seconds
            // the game pauses on the handgun prompt.
            StartBattle(0, new[] { 1, 0, 0, 0, 0, 0 }, new[] { 1, 0, 0, 0, 0, 0 });
            Wait(0.1f);
            Assert.False(Player.FindButtonEnabled("EquipHandgun"));
            Assert.Equal(MainPlayer.WeaponType.None, MainPlayer.EnabledWeapons);
            Wait(8f);
            Assert.True(GameManager.Paused);
            Assert.Equal("TAP THE HANDGUN BUTTON TO DRAW YOUR HANDGUN", LabelText("InfoText"));
            // Equipping advances to the shooting prompt while still paused, and the shot resumes
            // play. Within 15 seconds the special weapon prompt appears, the special button is
            // enabled and the handgun button is disabled.
            Click("EquipHandgun");
            Assert.Equal("TAP A ZOMBIE TO SHOOT IT", LabelText("InfoText"));
            Assert.True(GameManager.Paused);
            Shoot(Zombies()[0]);
            Assert.False(GameManager.Paused);
            Assert.True(WaitFor(() => LabelText("InfoText") == "TAP THE SPECIAL WEAPON BUTTON TO DRAW IT", 15f));
            Assert.True(Player.FindButtonEnabled("EquipSpecial"));
            Assert.False(Player.FindButtonEnabled("EquipHandgun"));
        }

        [Fact]
        public void PauseMenu()
        {
            // Pausing sets both pause flags, ducks the music to 0.15 and freezes zombie movement,
            // and the menu slides in past x = −800.
            StartBattle(1, OneBasic);
            ZombieBase zombie = FirstZombie();
            Wait(1f);
            Click("Pause");
            Assert.True(GameManager.Paused && GameManager.MainPlayerPaused);
            Assert.Equal(0.15f, Find<MusicManager>().GetComponent<AudioSource>().volume, 3);
            float x = zombie.transform.position.x;
            Wait(2f);
            Assert.Equal(x, zombie.transform.position.x, 3);
            Assert.True(Find<PauseMenu>().transform.localPosition.x > -800f);
            // Resuming clears both flags, restores full volume and lets zombies walk again.
            Click("Resume");
            Assert.False(GameManager.Paused || GameManager.MainPlayerPaused);
            Assert.Equal(1f, Find<MusicManager>().GetComponent<AudioSource>().volume, 3);
            Wait(0.5f);
            Assert.True(zombie.transform.position.x < x);
            Click("Pause");
            Wait(1f);
            // Restart reloads Battleground, which is confirmed by the 'scene Loading' line in
            // Output. The pause menu's store button loads WeaponStore.
            Click("Restart");
            Wait(0.1f);
            Assert.Contains("scene Loading", Output.ToString());
            Assert.Equal("Battleground", Application.loadedLevelName);
            Click("Pause");
            Wait(1f);
            Click("PauseStore");
            Wait(0.1f);
            Assert.Equal("WeaponStore", Application.loadedLevelName);
        }

        [Fact]
        public void PausingHandsEachPausableThePausedSpan()
        {
            // A 3-second pause shifts SpawnArea's last spawn time forward by the same 3 seconds,
            // to one decimal place, so the paused span is added rather than counted as waiting.
            StartBattle(1, OneBasic);
            Wait(4.5f);
            float lastSpawn = (float)Field(SpawnArea.Instance, "m_lastSpawn");
            GameManager.Pause(true, true);
            Wait(3f);
            GameManager.Pause(false, true);
            Assert.Equal(lastSpawn + 3f, (float)Field(SpawnArea.Instance, "m_lastSpawn"), 1);
        }

        [Fact]
        public void LevelEnd()
        {
            // Two one-zombie waves. Killing the first brings the INCOMING WAVE popup and sets
            // WaveID to 1.
            OwnChunker(30);
            StartBattle(1, OneBasic, OneBasic);
            Shoot(FirstZombie());
            Assert.True(WaitFor(() => LabelText("LevelPopup") == "INCOMING WAVE!", 5f));
            Assert.True(WaitFor(() => Zombies().Length > 0, 5f));
            Assert.Equal(1, GameManager.WaveID);
            Shoot(Zombies()[0]);
            // Two seconds after the last kill the music is below full volume. It is back at 1 once
            // the review shows.
            Wait(2f);
            Assert.True(Find<MusicManager>().GetComponent<AudioSource>().volume < 1f);
            Assert.True(WaitFor(() => Shown("ReviewContainer"), 4f));
            Assert.Equal(1f, Find<MusicManager>().GetComponent<AudioSource>().volume, 3);
            // The review reports two kills and a bonus of 10, and TotalCollected matches the saved
            // MONEY. LEVEL and LevelID both become 2, and the 30 rounds owned before the battle
            // are saved under id 2001.
            Assert.Contains("LEVEL 2 COMPLETE", LabelText("LevelResult"));
            Assert.Equal("2", LabelText("ZombiesKilled"));
            Assert.True(Shown("BonusContainer"));
            Assert.EndsWith(")10", LabelText("Bonus"));
            Assert.EndsWith(")" + PlayerPrefs.GetInt("MONEY"), LabelText("TotalCollected"));
            Assert.Equal(2, PlayerPrefs.GetInt("LEVEL"));
            Assert.Equal(2, GameManager.LevelID);
            Assert.Equal(30, ItemsOwnedList.Instance.GetWeaponAmmo(2001));
            Click("Continue");
            Wait(0.1f);
            Assert.Equal("WeaponStore", Application.loadedLevelName);
        }

        [Fact]
        public void ReviewChargesTheMedicalBillAndCommitsTheWallet()
        {
            // Money starts at 100 saved plus 100 earned in battle, and the player takes 50 damage.
            OwnChunker(30);
            PlayerPrefs.SetInt("MONEY", 100);
            Wallet.Load();
            StartBattle(1, OneBasic);
            Wait(4.2f);
            Wallet.AddMoney(100);
            MainPlayer.Instance.Health.Hurt(50, Vector3.zero, HealthRelayer.BodyArea.None, Health.DamageInflictor.other);
            Shoot(Zombies()[0]);
            Assert.True(WaitFor(() => Shown("ReviewContainer"), 6f));
            // That damage produces a medical bill of 20, so 100 − 20 = 80 is collected and no
            // bonus shows. Committing saves 100 + 80 = 180.
            Assert.EndsWith(")20", LabelText("MedicalBill"));
            Assert.EndsWith(")100", LabelText("MoneyEarned"));
            Assert.EndsWith(")80", LabelText("TotalCollected"));
            Assert.False(Shown("BonusContainer"));
            Assert.Equal(180, PlayerPrefs.GetInt("MONEY"));
        }

        [Fact]
        public void PlayerDeath()
        {
            // Leaving the player at 5 health lets the two zombies kill it within 40 seconds.
            StartBattle(1, new[] { 0, 2, 0, 0, 0, 0 });
            MainPlayer.Instance.Health.Hurt(95, Vector3.zero, HealthRelayer.BodyArea.None, Health.DamageInflictor.other);
            Assert.True(WaitFor(() => MainPlayer.Instance.Health.Dead, 40f));
            ZombieBase[] eaters = Zombies();
            // After the death the camera zooms in to an orthographic size under 14, a ZombieRed
            // walks left and every eater is marked victorious. The review shows the failure with
            // game-over music, and LEVEL is saved as 0.
            Wait(2f);
            Transform red = ((Component)Object.FindObjectsOfType(typeof(ZombieRed))[0]).transform;
            float redX = red.position.x;
            Assert.True(Camera.main.orthographicSize < 14f);
            Wait(5f);
            Assert.True(red.position.x < redX);
            Assert.All(eaters, z => Assert.True((bool)Field(z, "m_victorious")));
            Assert.True(Shown("ReviewContainer"));
            Assert.Contains("LEVEL 2 FAILED", LabelText("LevelResult"));
            Assert.Equal("GameOverMusic", Find<MusicManager>().GetComponent<AudioSource>().clip.name);
            Assert.Equal(0, PlayerPrefs.GetInt("LEVEL"));
            // Showing the review again after the player object is destroyed still reports the
            // failure, so Show works without MainPlayer.
            Object.Destroy(MainPlayer.Instance.gameObject);
            EngineHost.Step();
            GameReview.Instance.Show();
            Assert.Contains("LEVEL 2 FAILED", LabelText("LevelResult"));
        }

        [Fact]
        public void Sound()
        {
            // Game music plays during battle. Two low-priority plays of one clip in the same frame
            // yield a single one-shot.
            StartBattle(1, OneBasic);
            Wait(0.1f);
            AudioSource music = Find<MusicManager>().GetComponent<AudioSource>();
            Assert.Equal("GameMusic", music.clip.name);
            Assert.True(music.isPlaying);
            AudioClip clip = new AudioClip("Test", 1f);
            AudioManager.ChZombies.Play(clip, AudioPriority.Low);
            AudioManager.ChZombies.Play(clip, AudioPriority.Low);
            Assert.Single(AudioManager.AudioSourceLow.OneShots, c => c == clip);
            Wait(0.25f);
            // 0.25 seconds later the same clip is accepted again, and squeaky mode sets the low
            // source's pitch to 1.4.
            Cheats.SqueakyMode = true;
            AudioManager.ChZombies.Play(clip, AudioPriority.Low);
            Assert.Equal(2, AudioManager.AudioSourceLow.OneShots.Count(c => c == clip));
            Assert.Equal(1.4f, AudioManager.AudioSourceLow.pitch, 3);
            // A muted channel drops a play even at high priority.
            AudioManager.ChUI.Mute();
            AudioManager.ChUI.Play(clip, AudioPriority.High);
            Assert.DoesNotContain(clip, AudioManager.AudioSourceHigh.OneShots);
        }

        [Fact]
        public void CheatsBigHeadsAndPitch()
        {
            // With both cheats on, the zombie's head scale is 4 on x and the music pitch is 0.7.
            Cheats.BigHeadMode = true;
            Cheats.BeefyMode = true;
            StartBattle(1, OneBasic);
            ZombieBase zombie = FirstZombie();
            Wait(0.5f);
            Assert.Equal(4f, zombie.LimbHead.transform.localScale.x, 3);
            Assert.Equal(0.7f, Find<MusicManager>().GetComponent<AudioSource>().pitch, 3);
        }
    }
}
