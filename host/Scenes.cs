// The scenes the game loads, built as their scene files would hold them: the objects each scene's
// scripts use, their fields, buttons wired to the methods the scripts define for them, labels,
// sounds, animation clips and prefabs. Art is absent: textures are blank placeholders.
using System.Collections.Generic;
using UnityEngine;
using static Host.SceneKit;

namespace Host
{
    public static class Scenes
    {
        public const string First = "SplashScreen";

        /// <summary>Where the levels file is read from.</summary>
        public static string LevelsFile = System.IO.Path.Combine(System.AppContext.BaseDirectory, "Levels.txt");

        public static void Register()
        {
            EngineHost.RegisterScene("SplashScreen", BuildSplash);
            EngineHost.RegisterScene(LoadingManager.LVL_LOADER, BuildLoading);
            EngineHost.RegisterScene(LoadingManager.LVL_MAINMENU, BuildMainScene);
            EngineHost.RegisterScene(LoadingManager.LVL_STORE, BuildStore);
            EngineHost.RegisterScene(LoadingManager.LVL_BATTLEGROUND, BuildBattleground);
            EngineHost.RegisterScene(LoadingManager.LVL_STORY_INTRO, () => BuildStory(Stories.Intro, LoadingManager.LVL_STORE));
            EngineHost.RegisterScene(LoadingManager.LVL_STORY_SET_2, () => BuildStory(Stories.Set2, LoadingManager.LVL_STORE));
            EngineHost.RegisterScene(LoadingManager.LVL_STORY_SET_3, () => BuildStory(Stories.Set3, LoadingManager.LVL_STORE));
            EngineHost.RegisterScene(LoadingManager.LVL_STORY_SET_4, () => BuildStory(Stories.Set4, LoadingManager.LVL_STORE));
            EngineHost.RegisterScene(LoadingManager.LVL_STORY_SET_5, () => BuildStory(Stories.Set5, LoadingManager.LVL_STORE));
            EngineHost.RegisterScene(LoadingManager.LVL_STORY_END, () => BuildStory(Stories.End, LoadingManager.LVL_MAINMENU));
        }

        private static void BuildSplash()
        {
            MainCamera("Main Camera", new Vector3(0, 0, -10), Vector3.zero, 320);
            Obj("SplashScreen").AddComponent<SplashScreen>().delay = 3;
        }

        private static void BuildLoading()
        {
            MainCamera("Main Camera", new Vector3(0, 0, -10), Vector3.zero, 320);
            Obj("Loading").AddComponent<Loading>();
        }

        private static AchievementDisplay AchievementBanner()
        {
            GameObject root = Obj("AchievementDisplay");
            GameObject banner = Obj("AchievementBanner", root);
            AchievementDisplay display = root.AddComponent<AchievementDisplay>();
            display.text = Label("AchievementTitle", banner);
            display.UItoHide = new GameObject[] { banner };
            Animation anim = Anim(root, 0.5f, display.AnimShow, display.AnimHide);
            anim[display.AnimHide].clip.AddEvent(new AnimationEvent { time = 0.5f, functionName = "Hide" });
            return display;
        }

        #region Main menu

        private static void BuildMainScene()
        {
            MainCamera("Main Camera", new Vector3(0, 0, -10), Vector3.zero, 320);
            GameObject menu = Obj("MainScene");
            MainScene scene = menu.AddComponent<MainScene>();

            GameObject title = Obj("Title", menu, 0, 200);
            Label("TitleText", title);

            GameObject playHand = Obj("PlayHand", menu, 0, -100);
            PlayButtonManager play = playHand.AddComponent<PlayButtonManager>();
            GameObject leftFoot = Obj("LeftFootPivot", playHand, -40, 0);
            GameObject rightFoot = Obj("RightFootPivot", playHand, 40, 0);
            UIButton playButton = Button("Play", playHand, play, "PlayClicked");
            play.Set("playButton", playButton).Set("leftFootPivot", leftFoot).Set("rightFootPivot", rightFoot);

            UIButton settingsButton = Button("Settings", menu, scene, "Settings_Clicked");
            GameObject trophy = Button("Trophy", menu, scene, "Launch_Achievement").gameObject;
            Button("Facebook", menu, scene, "Launch_Facebook");
            GameObject badge = Obj("AchievementBadge", trophy);
            Label("BadgeCount", badge);
            badge.SetActiveRecursively(false);

            GameObject settings = Obj("SettingsPanel", menu, 700, 0);
            GameObject musicOn = Button("MusicOn", settings, scene, "ToggleMusic_Clicked").gameObject;
            GameObject musicOff = Button("MusicOff", settings, scene, "ToggleMusic_Clicked").gameObject;
            Button("EraseData", settings, scene, "EraseGameData_Clicked");
            Button("Back", settings, scene, "Back_Clicked");

            GameObject confirm = Obj("ConfirmationPane", menu);
            Label("ConfirmText", confirm, "ERASE ALL GAME DATA?");
            Button("EraseYes", confirm, scene, "EraseDataYes_Clicked");
            Button("EraseNo", confirm, scene, "EraseDataNo_Clicked");

            GameObject selector = Obj("LevelSelector", menu, 0, -700);
            Button("SelectorBack", selector, scene, "Back_Clicked");
            UIScrollList list = Obj("AchievementList", selector).AddComponent<UIScrollList>();
            GameObject item = Prefab(Obj("AchievementItem"));
            UIListItemContainer container = item.AddComponent<UIListItemContainer>();
            Label("AchievementText", item);
            GameObject itemButton = Obj("AchievementButton", item);
            itemButton.AddComponent<ScrollListButtonManager>()
                .Set("buttonRenderer", Mesh("ButtonArt", itemButton))
                .Set("labelLevelRenderer", Mesh("LabelArt", itemButton))
                .Set("trophyRenderer", Mesh("TrophyArt", itemButton));
            selector.AddComponent<ScrollListManager>().Set("_scrollList", list).Set("_listItemContainer", container);

            Confirmation erase = Obj("EraseAchievements", selector).AddComponent<Confirmation>();
            GameObject plane = Obj("ResetDialog", erase.gameObject);
            Label("ResetText", plane, "RESET ALL PROGRESS?");
            Button("ResetOk", plane, erase, "Ok_Clicked");
            Button("ResetNo", plane, erase, "No_Clicked");
            Button("ResetProgress", erase.gameObject, erase, "ShowDialog");
            erase.Set("confirmationPlane", plane).Set("_scrollListManager", selector.GetComponent<ScrollListManager>());

            AudioSource music = Sound("MenuMusic", menu, 120f);
            scene.Set("zomnomnomLabel", title.transform).Set("playHandButton", playHand.transform)
                .Set("settingsButton", settingsButton.transform).Set("trophyButton", trophy.transform)
                .Set("levelSelector", selector.transform).Set("settingsPanel", settings.transform)
                .Set("confirmationPane", confirm.transform).Set("musicOnButton", musicOn.transform)
                .Set("musicOffButton", musicOff.transform).Set("achievementNotification", badge)
                .Set("music", music);

            GameObject ticker = Obj("ZNN", menu, 0, 290);
            SpriteText heading = Label("ZNNHeading", ticker, "ZNN");
            SpriteText message = Label("ZNNTicker", ticker);
            Transform tickerStart = Obj("TickerStart", ticker, 480).transform;
            Transform tickerEnd = Obj("TickerEnd", ticker, -480).transform;
            ticker.AddComponent<ZNN>().Set("msg", message).Set("heading", heading).Set("startPos", tickerStart).Set("endPos", tickerEnd);

            GameObject rate = Obj("RatePrompt", menu);
            RateApplication rater = rate.AddComponent<RateApplication>();
            GameObject rateWindow = Obj("RateWindow", rate);
            Label("RateText", rateWindow, "ENJOYING THE GAME? PLEASE RATE IT!");
            Button("RateYes", rateWindow, rater, "YesClicked");
            Button("RateNo", rateWindow, rater, "NoClicked");
            rateWindow.SetActiveRecursively(false);
            rater.container = rateWindow;
            rater.playButton = playButton;
            rater.settingsButton = settingsButton;
            rater.androidAppRateURL = "market://details?id=com.example.game";

            GameObject store = Obj("StoreButtonManager", menu);
            Button("Store", store, store.AddComponent<StoreButtonManager>(), "StoreButton_Clicked");

            GameObject titleMenu = Obj("TitleMenu", menu);
            MainMenu background = titleMenu.AddComponent<MainMenu>();
            Button("TitlePlay", titleMenu, background, "PlayGame");
            Button("TitleSettings", titleMenu, background, "Settings");
            background.Set("foreground", Mesh("Foreground", titleMenu).gameObject)
                .Set("background", Mesh("Background", titleMenu).gameObject)
                .Set("moon", Obj("Moon", titleMenu));

            Obj("Marquee").AddComponent<Marquee>().Set("_showTicker", true).Set("_heading", "ZNN").Set("_message", "ZOMBIES SIGHTED ON THE LAWN");
            AchievementBanner();
        }

        #endregion

        #region Weapon store

        private static void BuildStore()
        {
            Camera cam = MainCamera("StoreCamera", new Vector3(0, 0, -10), Vector3.zero, 320);
            CameraController controller = cam.gameObject.AddComponent<CameraController>();
            Camera guiCamera = Obj("GuiCamera").AddComponent<Camera>();

            GameObject positions = Obj("CameraPositions");
            GameObject root = Obj("Store");

            // Panes: the scroll lists sit two levels below the store root, so an item's parent.parent
            // is its list and parent.parent.parent.parent is the store root.
            GameObject listPane = Obj("ListPane", root, -600, 0);
            GameObject detailPane = Obj("DetailPane", root, 600, 0);
            WeaponListManager lists = listPane.AddComponent<WeaponListManager>();
            WeaponDetailHandler detail = detailPane.AddComponent<WeaponDetailHandler>();

            GameObject item = Prefab(Obj("WeaponItem"));
            item.AddComponent<UIListItemContainer>();
            WeaponListItem listItem = item.AddComponent<WeaponListItem>();
            listItem.Set("_image", Mesh("Image", item)).Set("_itemContainer", Mesh("Frame", item))
                .Set("_newIcon", Mesh("NewIcon", item)).Set("_lockedGraphic", Mesh("Lock", item))
                .Set("_selectedTexture", Art("selected")).Set("_equippedTexture", Art("equipped"))
                .Set("_selectedEquipedTexture", Art("selected, equipped")).Set("_notOwnedTexture", Art("not owned"))
                .Set("_transparentTexture", Art("transparent")).Set("_newTexture", Art("new")).Set("_lockedTexture", Art("locked"));
            GameObject select = Obj("Select", item);
            select.AddComponent<MeshRenderer>();
            UIButton selectButton = select.AddComponent<UIButton>();
            selectButton.scriptWithMethodToInvoke = select.AddComponent<WeaponButton>();
            selectButton.methodToInvoke = "SelectedItem";

            UIScrollList weaponList = Obj("WeaponList", listPane).AddComponent<UIScrollList>();
            UIScrollList handguns = Obj("HandgunList", listPane).AddComponent<UIScrollList>();
            UIScrollList rifles = Obj("SpecialList", listPane).AddComponent<UIScrollList>();
            UIScrollList melee = Obj("MeleeList", listPane).AddComponent<UIScrollList>();
            lists.Set("_weaponList", weaponList).Set("_handGunList", handguns).Set("_rifleList", rifles)
                .Set("_meleeList", melee).Set("_weaponItem", item.GetComponent<UIListItemContainer>());

            GameObject equipped = Obj("EquippedMark", detailPane);
            UIButton buy = Button("Buy", detailPane, detail, "PurchaseWeapon");
            UIButton equip = Button("Equip", detailPane, detail, "EquipWeapon");
            UIButton detailAmmo = Button("DetailAmmo", detailPane, detail, "PurchaseAmmo");
            UIButton detailBack = Button("DetailBack", detailPane, controller, "BackButtonClicked");
            detail.Set("_name", Label("WeaponName", detailPane)).Set("_info", Label("WeaponPrice", detailPane))
                .Set("_weaponAmmo", Label("WeaponAmmo", detailPane)).Set("_weaponAmmoClipSize", Label("WeaponClip", detailPane))
                .Set("_weaponDescription", Label("WeaponDescription", detailPane)).Set("_ammoCost", Label("WeaponAmmoCost", detailPane))
                .Set("_renderer", Mesh("WeaponPicture", detailPane)).Set("_purchaseButton", buy.gameObject)
                .Set("_ammoButton", detailAmmo.gameObject).Set("_equipButton", equip.gameObject).Set("_equippedTexture", equipped)
                .Set("_moneySound", Sound("MoneySound", detailPane)).Set("_equipSound", Sound("EquipSound", detailPane))
                .Set("_rifleEquipSound", Sound("RifleEquipSound", detailPane)).Set("_errorSound", Sound("ErrorSound", detailPane))
                .Set("_meleeEquipSound", Sound("MeleeEquipSound", detailPane)).Set("_cameraController", controller)
                .Set("_lockedIcon", Art("lockedIcon")).Set("_weaponListManager", lists);

            GameObject ui = Obj("StoreButtons", root);
            UIButton handgunButton = Button("Handguns", ui, controller, "HandGunButtonClicked");
            UIButton specialButton = Button("Specials", ui, controller, "RifleButtonClicked");
            UIButton meleeButton = Button("Melee", ui, controller, "MeleeButtonClicked");
            UIButton fight = Button("Fight", ui, controller, "FightButtonClicked");
            UIButton mainMenu = Button("MainMenu", ui, controller, "MainMenuClicked");
            UIButton ammo = Button("BuyAmmo", ui, detail, "PurchaseEquippedWeaponAmmo");
            GameObject ammoBox = Obj("AmmoBox", ui);
            SpriteText ammoInfo = Label("AmmoInfo", ammoBox), ammoCost = Label("AmmoCost", ammoBox), ammoClip = Label("AmmoClip", ammoBox);
            GameObject level = Obj("LevelDisplay", ui);
            Label("StoreLevel", level);
            GameObject purse = Obj("CoinPurseWindow", ui);
            InAppPurchase iap = purse.AddComponent<InAppPurchase>();
            UIButton coinPurse = Button("CoinPurse", ui, iap, "PurchaseCoins");

            SpriteText money = Label("Money", root);
            root.AddComponent<MoneyDisplay>().Set("_labelMoney", money);
            Obj("Wallet", root).AddComponent<SpriteText>().gameObject.AddComponent<WalletManager>();

            GameObject newHandgun = Label("NewHandguns", root, "NEW").gameObject;
            GameObject newRifle = Label("NewSpecials", root, "NEW").gameObject;
            GameObject newMelee = Label("NewMelee", root, "NEW").gameObject;
            foreach (GameObject label in new[] { newHandgun, newRifle, newMelee }) label.SetActiveRecursively(false);

            controller.Set("_guiCamera", guiCamera)
                .Set("_meleePos", Obj("MeleePos", positions, -200).transform).Set("_handgunPos", Obj("HandgunPos", positions, 200).transform)
                .Set("_riflePos", Obj("RiflePos", positions, 0, 200).transform).Set("_startPos", Obj("StartPos", positions, 0, 0, -10).transform)
                .Set("_detailStartPos", Obj("DetailStart", positions, 600).transform).Set("_detailEndPos", Obj("DetailEnd", positions, 200).transform)
                .Set("_listStartPos", Obj("ListStart", positions, -600).transform).Set("_listEndPos", Obj("ListEnd", positions, -200).transform)
                .Set("_detialPane", detailPane).Set("_listPane", listPane).Set("_weaponListManager", lists).Set("_weaponDetailHandler", detail)
                .Set("ammoInformation", ammoInfo).Set("ammoCost", ammoCost).Set("ammoClipSize", ammoClip)
                .Set("_new_rifle_label", newRifle).Set("_new_handgun_label", newHandgun).Set("_new_melee_label", newMelee)
                .Set("buttonHandGuns", handgunButton.gameObject).Set("buttonRifles", specialButton.gameObject)
                .Set("buttonMelee", meleeButton.gameObject).Set("buttonGo", fight.gameObject).Set("buttonBack", mainMenu.gameObject)
                .Set("buttonAmmo", ammo.gameObject).Set("ammoContainer", ammoBox).Set("buttonInApp", coinPurse.gameObject)
                .Set("levelDisplay", level);

            GameObject purseSpinner = Obj("PurseSpinner", purse);
            iap.moneySound = Sound("PurseSound", purse);
            iap.labelMoney = money.gameObject;
            iap.purchaseButton = coinPurse;
            iap.spinner = purseSpinner;
            iap.loadingText = Label("PurseLoading", purseSpinner);
            iap.manager = Obj("PurseFrame", purse);

            GameObject dialog = Obj("DialogBox", root, 0, -250);
            DialogBox dbox = dialog.AddComponent<DialogBox>();
            Speakers(dbox);
            // Hidden, as CutScene leaves the dialog when none plays.
            for (int i = 0; i < dialog.transform.childCount; i++) dialog.transform.GetChild(i).gameObject.active = false;

            GameObject social = Obj("SocialPrompt", root);
            SocialConnection connection = social.AddComponent<SocialConnection>();
            GameObject window = Obj("SocialWindow", social);
            connection.text = Label("SocialText", window, "SPREAD THE WORD AND EARN $250!");
            connection.buttonFacebook = Button("PostFacebook", window, connection, "PostFBClicked").gameObject;
            connection.buttonTwitter = Button("PostTwitter", window, connection, "PostTwitterClicked").gameObject;
            connection.buttonNever = Button("Never", window, connection, "NeverClicked").gameObject;
            connection.buttonNotNow = Button("NotNow", window, connection, "MaybeLaterClicked").gameObject;
            connection.spinner = Obj("SocialSpinner", window);
            connection.socialMessage = window;
            connection.UIToHide = new GameObject[] { ui };
            connection.moneyLabel = money.gameObject;
            connection.purchaseSound = Sound("SocialSound", social);
            window.SetActiveRecursively(false);

            GameObject director = Obj("StoreDirector", root);
            StoreTutorial tutorial = director.AddComponent<StoreTutorial>();
            CutScene cutScene = director.AddComponent<CutScene>();
            cutScene.Set("uiContainer", ui).Set("detailContainer", Obj("DetailFrame", root)).Set("camerraController", controller).Set("guiCamera", guiCamera);
            cutScene.socialDialog = connection;
            cutScene.dbox = dbox;
            tutorial.Set("meleeWeaponButton", meleeButton).Set("specialWeaponButton", specialButton).Set("mainAmmoButton", ammo)
                .Set("handgunWeaponButton", handgunButton).Set("goButton", fight).Set("backButton", mainMenu).Set("iapButton", coinPurse)
                .Set("purchaseWeaponButton", buy).Set("equipWeaponButton", equip).Set("detailBackButton", detailBack)
                .Set("detailAmmoButton", detailAmmo).Set("specialWeaponsList", rifles).Set("moneySound", Sound("TutorialMoneySound", director));
            tutorial.labelMoney = money.gameObject;

            InfoBoxObject(root);
            AchievementBanner();
        }

        private static void Speakers(DialogBox dbox)
        {
            GameObject dialog = dbox.gameObject;
            dbox.text = Label("DialogText", dialog);
            dbox.background = Obj("DialogBackground", dialog).AddComponent<Sprite>();
            dbox.Red = Label("SpeakerRed", dialog, "RED").gameObject.AddComponent<Sprite>();
            dbox.ScientistBlack = Label("SpeakerScientistBlack", dialog, "SCIENTIST").gameObject.AddComponent<Sprite>();
            dbox.ScientistWhite = Label("SpeakerScientistWhite", dialog, "SCIENTIST").gameObject.AddComponent<Sprite>();
            dbox.Moz = Label("SpeakerMoz", dialog, "MOZ").gameObject.AddComponent<Sprite>();
        }

        private static InfoBox InfoBoxObject(GameObject parent)
        {
            InfoBox box = Obj("InfoBox", parent).AddComponent<InfoBox>();
            box.Text = Label("InfoText", box.gameObject);
            box.PositionCenter = new Vector2(0, 0);
            box.PositionBottomCenter = new Vector2(0, -120);
            box.PositionOffScreen = new Vector2(0, 2000);
            return box;
        }

        #endregion

        #region Stories

        private static void BuildStory(List<DialogInfo>[] panels, string next)
        {
            Camera cam = MainCamera("StoryCamera", new Vector3(0, 0, -10), Vector3.zero, 320);
            StoryIntro story = cam.gameObject.AddComponent<StoryIntro>();
            story.asource = cam.GetComponent<AudioSource>();
            story.levelToLoad = next;
            story.isFinalScene = next == LoadingManager.LVL_MAINMENU;
            // The dialog is drawn by a GUI camera of its own, so it stays in view on every panel.
            GameObject gui = Obj("DialogLayer", (Transform)null, 0, 0, 1000);
            Obj("DialogCamera", gui, 0, 0, -10).AddComponent<Camera>().orthographicSize = 320;
            DialogBox dbox = Obj("DialogBox", gui, 0, -250).AddComponent<DialogBox>();
            Speakers(dbox);
            story.dialogDisplay = dbox;
            for (int i = 0; i < panels.Length; i++)
            {
                GameObject panel = Obj("Panel" + (i + 1), (Transform)null, i * 400, (i % 2) * 300);
                ComicPanelInfo info = new ComicPanelInfo(panel.transform.position + new Vector3(0, 0, -10), 280 + 40 * i, i == 1 ? 5 : 0);
                info.DisplayTime = 1f;
                info.AnimateToTime = 1f;
                info.ActivateNoise = Clip("PanelSound" + (i + 1));
                info.ShakeAmount = i == panels.Length - 1 ? 5f : 0f;
                info.ShakeDuration = 0.5f;
                info.anim = Anim(panel, 1f, "Panel" + (i + 1) + "Anim");
                info.DialogueItems = panels[i];
                story.Cells.Add(info);
            }
            Button("Skip", cam.gameObject, story, "Skip");
        }

        #endregion

        #region Battle

        private static void BuildBattleground()
        {
            Camera cam = MainCamera("BattleCamera", new Vector3(15.12066f, 126.3232f, 4.485239f), new Vector3(90, 0, 0), 14.0581f);

            // Levels first, so that GameManager holds this scene's levels before the others awake.
            LevelInfo levelInfo = Obj("LevelInfo").AddComponent<LevelInfo>();
            levelInfo.Load(LevelsFile);

            GameObject field = Obj("ZeroPlane", (Transform)null, 15, 0, 4);
            Box(field, LayerField, new Vector3(120, 0.2f, 80));

            GameObject music = Obj("Music");
            AudioSource musicSource = music.AddComponent<AudioSource>();
            MusicManager musicManager = music.AddComponent<MusicManager>();
            musicManager.Set("musicSource", musicSource).Set("gameMusic", Clip("GameMusic", 120)).Set("gameOverMusic", Clip("GameOverMusic", 30)).Set("gameCompleteMusic", Clip("GameCompleteMusic", 30));

            Obj("NotificationManager").AddComponent<NotificationManager>()
                .Set("achievement", NoticePrefab("AchievementNotice", true)).Set("statusMessage", NoticePrefab("StatusNotice", false));

            GameObject blood = Prefab(Obj("BloodSplat"));
            blood.tag = "blood";
            blood.AddComponent<MeshRenderer>();

            GameObject coin = Prefab(Obj("Coin"));
            coin.tag = "ZeroPlane";
            Box(coin, LayerPickups, new Vector3(3, 3, 3));
            PickupWeaponItem pickup = coin.AddComponent<PickupWeaponItem>();
            pickup.m_money = 10;
            pickup.m_lifeTime = 5f;
            pickup.PickupNoise = Clip("CoinPickup");
            pickup.graphicAnimation = Anim(coin, 1f, "coin_fade");

            GameObject gibChunk = Prefab(Obj("GibChunk"));
            Gib chunkGib = Obj("Chunk", gibChunk).AddComponent<Gib>();
            chunkGib.BounceSound = Clip("GibBounce");

            GameObject bar = Prefab(Obj("HealthBar"));
            bar.AddComponent<HealthBar>().Set("maskBar", Mesh("Mask", bar).transform);

            GameObject deathGibs = Prefab(Obj("DeathGibs"));
            Obj("Emitter", deathGibs).AddComponent<ParticleEmitter>();

            GameObject birdGibs = Prefab(Obj("FeatherGibs"));
            GameObject bird = Prefab(Obj("Zombird"));
            Box(bird, LayerTargets, new Vector3(2, 40, 2));
            Health birdHealth = bird.AddComponent<Health>();
            birdHealth.MaxHealth = 0.5f;
            birdHealth.gibChunks = new GameObject[0];
            bird.AddComponent<Zombird>().Set("m_deathGibs", birdGibs).Set("m_speed", 10f);

            ZombieBase[] zombies =
            {
                Zombie("Zombie_Tutorial", ZombieType.Tutorial, 1f, 2f, 2.5f, false, coin, gibChunk, blood, deathGibs, null, null),
                Zombie("Zombie_Basic", ZombieType.Basic, 1.2f, 2f, 3f, false, coin, gibChunk, blood, deathGibs, null, null),
                Zombie("Zombie_Speedy", ZombieType.Speedy, 1f, 4f, 5f, false, coin, gibChunk, blood, deathGibs, null, null),
                Zombie("Zombie_BulletSponge", ZombieType.BulletSponge, 4f, 1.5f, 2f, false, coin, gibChunk, blood, deathGibs, bar, null),
                Zombie("Zombie_Exploder", ZombieType.Exploder, 1.2f, 2f, 3f, true, coin, gibChunk, blood, deathGibs, null, null),
                Zombie("Zombie_Thrower", ZombieType.Thrower, 1.2f, 2f, 3f, false, coin, gibChunk, blood, deathGibs, null, bird),
            };
            levelInfo.m_zombiePrefabs = zombies;

            // The HUD is drawn by its own camera, away from the field.
            GameObject hud = Obj("HUD", (Transform)null, 0, 0, 1000);
            Obj("HudCamera", hud, 0, 0, -10).AddComponent<Camera>().orthographicSize = 160;
            HUD hudScript = hud.AddComponent<HUD>();
            GameObject popup = Obj("LevelPopup", hud);
            popup.AddComponent<SpriteText>();
            Anim(popup, 0.5f, "level_display_expand", "SimpleFadeAndHide");
            PopupLabel levelPopup = popup.AddComponent<PopupLabel>();

            GameObject player = Obj("Player", (Transform)null, -3, 0, -5);
            GameObject redHit = Obj("RedHitDisplay", hud);
            player.AddComponent<RedHit>().redHitDisplay = redHit;
            Health playerHealth = player.AddComponent<Health>();
            playerHealth.gibChunks = new GameObject[0];
            MainPlayer mainPlayer = player.AddComponent<MainPlayer>();
            List<string> clips = new List<string>();
            foreach (System.Reflection.FieldInfo f in typeof(MainPlayer).GetFields())
                if (f.Name.StartsWith("Anim")) clips.Add((string)f.GetValue(mainPlayer));
            Animation playerAnim = Anim(player, 0.5f, clips.ToArray());
            GameObject rightHand = Obj("RightHand", player), leftHand = Obj("LeftHand", player);

            GameObject handgunObj = Obj("Handgun", rightHand);
            Handgun handgun = handgunObj.AddComponent<Handgun>();
            handgun.GunEmptyFire = Clip("GunEmpty");
            handgun.DrawHandgun = Clip("DrawHandgun");
            handgun.AddAmmoNoise = Clip("AddAmmo");
            handgun.Set("m_gunMesh", Mesh("GunMesh", handgunObj)).Set("m_muzzleFlash", MuzzleFlash()).Set("m_bulletLayerMask", (LayerMask)(1 << LayerTargets))
                .Set("m_trailMaterial", new Material(Shader.Find("Trail")));

            GameObject fullPlane = FullPlane("SpecialZeroPlane");
            GameObject specialObj = Obj("SpecialWeapon", rightHand);
            SpecialWeapon special = specialObj.AddComponent<SpecialWeapon>();
            special.UnloadClip = Clip("Unload");
            special.LoadClip = Clip("Load");
            special.DrawSound = Clip("DrawSpecial");
            special.GunEmptyFire = Clip("SpecialEmpty");
            special.ZeroPlaneFull = fullPlane;
            special.Set("m_gunMesh", Mesh("GunMesh", specialObj)).Set("m_muzzleFlash", MuzzleFlash()).Set("m_bulletLayerMask", (LayerMask)(1 << LayerTargets))
                .Set("m_trailMaterial", new Material(Shader.Find("Trail")));

            GameObject swipeParticles = Prefab(Obj("SwipeParticles"));
            SwipeParticles swipe = swipeParticles.AddComponent<SwipeParticles>();
            swipe.bloodEmitter = Particles("Blood", swipeParticles);
            swipe.animations = new Animation[] { Anim(Obj("Splash", swipeParticles), 0.3f, "splash") };

            GameObject staminaBar = Obj("StaminaBar", hud);
            HealthBar stamina = staminaBar.AddComponent<HealthBar>();
            stamina.Set("maskBar", Mesh("StaminaMask", staminaBar).transform);
            GameObject meleeObj = Obj("MeleeWeapon", leftHand);
            MeleeWeapon meleeWeapon = meleeObj.AddComponent<MeleeWeapon>();
            meleeWeapon.DrawSound = Clip("DrawMelee");
            meleeWeapon.StaminaBar = stamina;
            meleeWeapon.ZeroPlaneFullArea = FullPlane("MeleeZeroPlane");
            meleeWeapon.Set("m_weaponMesh", Mesh("WeaponMesh", meleeObj)).Set("m_particles", Obj("SwipeParticlesInScene").AddComponent<SwipeParticles>());

            GameObject redZombie = Prefab(Obj("ZombieRed"));
            Anim(redZombie, 1f, "Idle", "Walk");
            redZombie.AddComponent<ZombieRed>();

            mainPlayer.Set("m_tapLayerMask", (LayerMask)((1 << LayerField) | (1 << LayerPickups)))
                .Set("m_equippedHandgun", handgun).Set("m_equippedSpecialWeapon", special).Set("m_equippedMeleeWeapon", meleeWeapon)
                .Set("m_equipHand", rightHand.transform).Set("m_leftHand", leftHand.transform).Set("m_rightHand", rightHand.transform)
                .Set("m_zombieRedPrefab", redZombie).Set("m_animator", playerAnim)
                .Set("m_transformationParticles", Prefab(Obj("TransformationParticles")).AddComponent<ParticleSystem>())
                .Set("m_levelMusic", music);

            GameObject trailPrefab = Prefab(Obj("BulletTrail"));
            trailPrefab.AddComponent<BulletTrail>();
            Obj("BulletTrailRenderer").AddComponent<BulletTrailRenderer>().BulletTrailPrefab = trailPrefab.transform;

            ResourceBank bank = Obj("ResourceBank").AddComponent<ResourceBank>();
            bank.EntrancePoofPrefab = Prefab(Obj("EntrancePoof")).AddComponent<ParticleSystem>();
            bank.SwipeParticlesPrefab = swipe;
            bank.SpawnPoof = Clip("SpawnPoof");
            GameObject grenade = Prefab(Obj("Grenade"));
            Grenade grenadeScript = grenade.AddComponent<Grenade>();
            grenadeScript.ExplosionSound = Clip("Explosion");
            grenadeScript.ExplosionParticleSystem = Prefab(Obj("Explosion")).AddComponent<ParticleSystem>();
            bank.GrenadePrefab = grenadeScript;
            bank.MoneyPopupPrefab = MoneyPopupObject(true);
            bank.ZombieGroans = new AudioClip[] { Clip("Groan1"), Clip("Groan2") };
            bank.ZombieNoms = new AudioClip[] { Clip("Nom1"), Clip("Nom2") };
            bank.psBlood = Particles("BloodPools");
            bank.psCoins = Particles("CoinSparkles");

            UIButton equipHandgun = Button("EquipHandgun", hud, hudScript, "EquipHandgun");
            UIButton equipSpecial = Button("EquipSpecial", hud, hudScript, "EquipSpecialWeapon");
            UIButton equipMelee = Button("EquipMelee", hud, hudScript, "EquipMelee");
            Button("DebugLoadXML", hud, hudScript, "LoadXML_Click");
            Button("DebugClearSave", hud, hudScript, "ClearSave_Click");
            hudScript.ButtonEquipHandgun = equipHandgun;
            hudScript.ButtonEquipSpecial = equipSpecial;
            hudScript.ButtonEquipMelee = equipMelee;
            hudScript.playerObject = mainPlayer;
            hudScript.scoreLabel = Label("Score", hud);
            hudScript.gameOverLabel = Label("GameOver", hud);
            hudScript.mainWaveLabel = Label("WaveLabel", hud);
            hudScript.moneyLabel = Label("HudMoney", hud);
            hudScript.handgunPopup = MoneyPopupObject(false);
            GameObject centerLabel = Prefab(Obj("CenterScreenLabel"));
            centerLabel.AddComponent<SpriteText>();
            EngineHost.RegisterResource("CenterScreenLabel", centerLabel);

            GameObject weaponDisplay = Obj("WeaponDisplay", hud);
            BulletDisplay bullets = weaponDisplay.AddComponent<BulletDisplay>();
            bullets.Set("m_staminaBar", staminaBar).Set("m_weaponGraphic", Mesh("WeaponGraphic", weaponDisplay))
                .Set("m_bullets", Label("Bullets", weaponDisplay)).Set("m_magazines", Label("Magazines", weaponDisplay));
            Button("Reload", weaponDisplay, bullets, "Reload");

            GameObject levelLabel = Obj("LevelLabel", hud);
            InfoBox info = InfoBoxObject(hud);

            GameObject pause = Obj("PauseMenu", Obj("PauseAnchor", hud, 786, 0), -1210, -128);
            PauseMenu pauseMenu = pause.AddComponent<PauseMenu>();
            GameObject pauseButton = Button("Pause", hud, pauseMenu, "PauseButton_Clicked").gameObject;
            Button("Resume", pause, pauseMenu, "ResumeButton_Clicked");
            Button("PauseStore", pause, pauseMenu, "StoreButton_Clicked");
            Button("PauseMainMenu", pause, pauseMenu, "MainMenuButton_Clicked");
            Button("Restart", pause, pauseMenu, "RestartLevelButton_Clicked");
            pauseMenu.Set("pauseButton", pauseButton).Set("meleeButton", equipMelee.gameObject).Set("specialWeaponButton", equipSpecial.gameObject)
                .Set("handGunButton", equipHandgun.gameObject).Set("mainMusic", musicSource);

            GameObject review = Obj("GameReview", hud);
            review.AddComponent<Camera>();
            GameReview gameReview = review.AddComponent<GameReview>();
            GameObject reviewBox = Obj("ReviewContainer", review);
            GameObject bonusBox = Obj("BonusContainer", review);
            Button("Continue", reviewBox, gameReview, "Continue_clicked");
            gameReview.musicManager = musicManager;
            gameReview.Set("_labelLvlComplete", Label("LevelResult", reviewBox)).Set("_zombiesKilled", Label("ZombiesKilled", reviewBox))
                .Set("_moneyEarned", Label("MoneyEarned", reviewBox)).Set("_medicalBill", Label("MedicalBill", reviewBox))
                .Set("_totalCollected", Label("TotalCollected", reviewBox)).Set("_labelBonus", Label("BonusTitle", bonusBox, "BONUS"))
                .Set("_bonus", Label("Bonus", bonusBox)).Set("_meleeButton", equipMelee.gameObject).Set("_specialButton", equipSpecial.gameObject)
                .Set("_handButton", equipHandgun.gameObject).Set("_pauseButton", pauseButton).Set("_weaponDisplay", weaponDisplay)
                .Set("_levelLabel", levelLabel).Set("_audioSource", review.AddComponent<AudioSource>())
                .Set("_bonusContainer", bonusBox).Set("_gameReviewContainer", reviewBox);

            GameObject crate = Obj("Crate", (Transform)null, 28, 5, 16);
            Box(crate, LayerTargets, new Vector3(3, 40, 3));
            Health crateHealth = crate.AddComponent<Health>();
            crateHealth.MaxHealth = 3f;
            GameObject splinters = Prefab(Obj("Splinters"));
            Obj("Splinter", splinters).AddComponent<Gib>().BounceSound = Clip("WoodBounce");
            crateHealth.gibChunks = new GameObject[] { splinters };
            crateHealth.HealthBarPrefab = bar;
            GameObject crateGibs = Prefab(Obj("CrateGibs"));
            Obj("Plank", crateGibs).AddComponent<Gib>();
            crate.AddComponent<BreakableObject>().Gibs = crateGibs;

            AchievementBanner();

            LevelManager levelManager = Obj("LevelManager").AddComponent<LevelManager>();
            levelManager.Set("m_levelDisplay", levelPopup).Set("m_levelNumberLabel", Label("LevelNumber", levelLabel))
                .Set("m_levelNameLabel", Label("LevelName", levelLabel)).Set("m_levelMusic", music);
            levelManager.TutorialEquipHandgun = "Tap the handgun button to draw your handgun";
            levelManager.TutorialUseHandgun = "Tap a zombie to shoot it";
            levelManager.TutorialEquipSpecial = "Tap the special weapon button to draw it";
            levelManager.TutorialUseSpecial = "Hold your finger on the zombies to fire";
            levelManager.TutorialEquipMelee = "Tap the melee button to draw your melee weapon";
            levelManager.TutorialUseMelee = "Swipe across the zombies to hit them";

            SpawnArea spawn = Obj("SpawnArea", (Transform)null, 32, 0, 4).AddComponent<SpawnArea>();
            spawn.SpawnZone = new Vector2(4, 16);
        }

        private static GameObject FullPlane(string name)
        {
            GameObject plane = Obj("ZeroPlane", (Transform)null, 15, 0, 4);
            Box(plane, LayerField, new Vector3(120, 0.2f, 80));
            plane.SetActiveRecursively(false);
            return plane;
        }

        private static GameObject MuzzleFlash()
        {
            GameObject flash = Prefab(Obj("MuzzleFlash"));
            flash.AddComponent<MeshRenderer>();
            Anim(flash, 0.1f, "flash");
            return flash;
        }

        private static GameObject NoticePrefab(string name, bool withSound)
        {
            GameObject notice = Prefab(Obj(name));
            if (withSound) notice.AddComponent<AudioSource>().clip = Clip(name + "Sound");
            Obj("Box", notice).AddComponent<MeshRenderer>();
            Label("Text", notice);
            return notice;
        }

        private static MoneyPopup MoneyPopupObject(bool prefab)
        {
            GameObject root = Obj(prefab ? "MoneyPopup" : "HandgunPopup");
            MoneyPopup popup = root.AddComponent<MoneyPopup>();
            GameObject text = Obj("PopupText", root);
            popup.text = text.AddComponent<SpriteText>();
            popup.transText = text.transform;
            popup.goText = text;
            popup.anim = Anim(root, 0.5f, "popup");
            if (prefab) Prefab(root);
            return popup;
        }

        private static ZombieBase Zombie(string name, ZombieType type, float health, float slow, float fast, bool exploder,
            GameObject coin, GameObject gibChunk, GameObject blood, GameObject deathGibs, GameObject healthBar, GameObject bird)
        {
            GameObject root = Prefab(Obj(name));
            GameObject model = Obj("Model", root);
            GameObject[] limbs = new GameObject[12];
            string[] limbNames = { "ArmLeft", "ArmRight", "Chest", "ForearmLeft", "ForearmRight", "Head", "LegLeft", "LegRight", "ThighLeft", "ThighRight", "Torso", "Hips" };
            for (int i = 0; i < limbs.Length; i++) limbs[i] = Mesh(limbNames[i], model).gameObject;
            GameObject colliderObj = Obj("Collider", root);
            Box(colliderObj, LayerTargets, new Vector3(2.5f, 60, 3));
            colliderObj.AddComponent<HealthRelayer>();

            root.AddComponent<BloodSplatter>().bloodSplatter = blood.transform;
            Health h = root.AddComponent<Health>();
            h.MaxHealth = health;
            h.gibChunks = new GameObject[] { gibChunk };
            h.HealthBarPrefab = healthBar;
            h.HealthBarOffset = new Vector3(-1, 20, 4.5f);

            ZombieBase zombie;
            Animation anim;
            if (bird == null)
            {
                anim = Anim(model, 1f, "Idle", "Walk", "Run", "flash_red", "Noms", "Trot");
                ZombieEater eater = root.AddComponent<ZombieEater>();
                eater.Exploder = exploder;
                eater.Set("m_deathGibs", deathGibs.transform).Set("m_deathSound", Clip("ZombieDeath"));
                zombie = eater;
            }
            else
            {
                anim = Anim(model, 1f, "Chuck_copy", "Derrick", "flash_red", "DieFront", "Idle", "Noms", "Run", "Trot", "Walk");
                anim["Chuck_copy"].clip.AddEvent(new AnimationEvent { time = 0.5f, functionName = "ThrowBird" });
                ZombieRanged ranged = root.AddComponent<ZombieRanged>();
                ranged.DeathSound = Clip("ZombieDeath");
                ranged.Set("m_attackNoise", Clip("Throw")).Set("m_attackPrefab", bird).Set("m_attackSpawnPosition", Obj("Hand", root, -1, 0, 0).transform)
                    .Set("m_deathGibs", deathGibs.transform).Set("m_arriveDistance", 20f);
                model.AddComponent<AnimationEventRelayer>().zombie = ranged;
                zombie = ranged;
            }
            zombie.m_animationComponent = anim;
            zombie.PickupObject = coin;
            zombie.Hurt = Clip("ZombieHurt");
            zombie.Set("m_type", type).Set("m_maxSpeedLow", slow).Set("m_maxSpeedHigh", fast);
            string[] fields = { "m_limbArmLeft", "m_limbArmRight", "m_limbChest", "m_limbForearmLeft", "m_limbForearmRight", "m_limbHead", "m_limbLegLeft", "m_limbLegRight", "m_limbThighLeft", "m_limbThighRight", "m_limbTorso", "m_limbHips" };
            for (int i = 0; i < fields.Length; i++) zombie.Set(fields[i], limbs[i]);

            root.AddComponent<DepthPositioner>();
            root.AddComponent<BigHeadModifier>().HeadTransform = limbs[5].transform;
            return zombie;
        }

        #endregion
    }
}
