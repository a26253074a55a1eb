// The UI prefabs that UIManager instantiates under its canvas: one prefab a screen, keyed by its tag,
// plus the full cross-promo panel, the leaderboard (with its row prefab) and the how-to-play panel.
// Each holds the objects, values and references its components read, with its English words and
// blank placeholder art, as the prefab files would.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    public static partial class Scenes
    {
        /// <summary>The UI prefabs that UIManager instantiates.</summary>
        static void BuildPanels(UIManager ui)
        {
            // The twelve screen prefabs go into Panels in this order. The cross-promo, leaderboard
            // and how-to-play panels go into their own fields instead, and they carry no tag.
            ui.Panels.Add(MainMenuPanel());
            ui.Panels.Add(HudPanel());
            ui.Panels.Add(LooseScreenPanel());
            ui.Panels.Add(MissionsPanel());
            ui.Panels.Add(SettingsPanel());
            ui.Panels.Add(ShopPanel());
            ui.Panels.Add(StorePanel());
            ui.Panels.Add(RewardPanel());
            ui.Panels.Add(PausePanel());
            ui.Panels.Add(TutorialPanel());
            ui.Panels.Add(CreditsPanel());
            ui.Panels.Add(DetectSurfacePanel());
            ui.AdPanelFull = AdPanelFull();
            ui.LeaderBoardPanel = LeaderBoardPanel();
            ui.tutorialPanel = HowToPlayPanel();
        }

        static GameObject MainMenuPanel()
        {
            // The root has no parent and is tagged with the same word as its name.
            GameObject root = Build.Ui("MainMenu", null, true, "MainMenu");
            MainMenu menu = Build.Add<MainMenu>(root);
            Image background = Build.Picture("Background", root);
            // The background keeps its placeholder sprite as the normal one, next to a Halloween
            // sprite.
            SwapImae backgroundTheme = Build.Add<SwapImae>(background.gameObject);
            backgroundTheme.normalSprite = background.sprite;
            backgroundTheme.halloweenSprite = Build.Art<Sprite>("BackgroundHalloween");
            RawImage clouds = Build.Ui("Clouds", root).AddComponent<RawImage>();
            clouds.texture = Build.Art<Texture>("Clouds");
            // The cloud texture scrolls at Speed 0.05.
            Build.Add<AnimateTextureRepeat>(clouds.gameObject).Speed = 0.05f;
            Image logo = Build.Picture("Logo", root);
            SwapImae logoTheme = Build.Add<SwapImae>(logo.gameObject);
            // hasBillingual marks the logo as having Arabic sprites for both themes, filled in
            // next.
            logoTheme.hasBillingual = true;
            logoTheme.normalSprite = logo.sprite;
            logoTheme.normalSpriteAr = Build.Art<Sprite>("LogoAr");
            logoTheme.halloweenSprite = Build.Art<Sprite>("LogoHalloween");
            logoTheme.halloweenSpriteAr = Build.Art<Sprite>("LogoHalloweenAr");
            if (Host.ActiveScene == "Main_Halloween")
            {
                // The Halloween scene's menu shows one of its decorations, picked at random.
                GameObject decorations = Build.Ui("HalloweenItems", root);
                HalloweenItemsSelector selector = Build.Add<HalloweenItemsSelector>(decorations);
                // Each decoration is built inactive; only the selector turns one on.
                selector.Items = new[]
                {
                    Build.Picture("Pumpkin", decorations, false).gameObject,
                    Build.Picture("Bat", decorations, false).gameObject,
                    Build.Picture("Ghost", decorations, false).gameObject,
                };
            }

            menu.PlayButton = Build.Press("PlayButton", root);
            ScaleRepeate pulse = Build.Add<ScaleRepeate>(menu.PlayButton.gameObject);
            // The play button pulses between scale 1.1 and 1, repeating, starting whenever it is
            // enabled.
            pulse.scaleVectorUp = new Vector3(1.1f, 1.1f, 1);
            pulse.scaleVectorDown = Vector3.one;
            pulse.shouldRepeat = true;
            pulse.shouldPlayOnEnable = true;
            Text play = Build.Label("PlayButtonText", menu.PlayButton.gameObject, "PLAY");
            // The button's label gets its own BilingualSystem with the English and Arabic words,
            // using the field names as the component spells them.
            BilingualSystem playWords = Build.Add<BilingualSystem>(play.gameObject);
            playWords.englishText = "PLAY";
            playWords.arabiText = "إلعب";

            // The daily reward and player-of-day components each sit on a new empty UI object and
            // get no values here.
            menu.dailyRewardMainMenu = Build.Add<DailyRewardManager>(Build.Ui("DailyReward", root));
            menu.playerOfDayUiScript = Build.Add<PlayerOfDayUi>(Build.Ui("PlayerOfDay", root));
            ChangeTextColor bestColour = Build.Add<ChangeTextColor>(Words("BestLabel", root, "BEST", "أفضل نتيجة").gameObject);
            bestColour.normalColor = Color.white;
            // The BEST label is white normally and orange (1, 0.5, 0) in the Halloween theme.
            bestColour.halloweenColor = new Color(1f, 0.5f, 0f);
            menu.HighScoreText = Build.Label("HighScoreText", root, "0");
            Words("GlobalBestLabel", root, "WORLD BEST", "الأفضل عالميا");
            menu.GlobalHighScoreText = Build.Label("GlobalHighScoreText", root, "0");
            // The small cross-promo picture is saved inactive.
            menu.SmallCrossPromo = Build.Picture("SmallCrossPromo", root, false).gameObject;
            Coins(root);
            // These buttons get labels only; no listener is wired here.
            PanelButton("ShopButton", root, "SHOP", "المتجر");
            PanelButton("SettingsButton", root, "SETTINGS", "الإعدادات");
            PanelButton("MissionsButton", root, "MISSIONS", "المهمات");
            PanelButton("LeaderboardButton", root, "LEADERBOARD", "المتصدرين");
            PanelButton("HowToPlayButton", root, "HOW TO PLAY", "طريقة اللعب");
            // Build.Prefab's result, not root, is what goes into UIManager.
            return Build.Prefab(root);
        }

        static GameObject HudPanel()
        {
            GameObject root = Build.Ui("HUD", null, true, "HUD");
            HUD hud = Build.Add<HUD>(root);
            // The pause button is not stored on the HUD component.
            Build.Press("PauseButton", root);
            Text scoreLabel = Build.Label("ScoreLabel", root, "SCORE");
            // The English label and its Arabic counterpart are sibling objects;
            // BilingualTextSwitch holds the Arabic one.
            Build.Add<BilingualTextSwitch>(scoreLabel.gameObject).arabicText = Build.Label("ScoreLabelAr", root, "النقاط");
            hud.ScoreText = Build.Label("ScoreText", root, "0");
            // The mission bar's maximum is 10.
            hud.MissionBar = Build.Bar("MissionBar", root, 10);
            hud.GemsText = Build.Label("GemsText", root, "+0");
            // The saved position equals newLocalPosEn. Arabic mirrors x to -300, and useOnEnable
            // applies the language's position each time the text is enabled.
            hud.GemsText.transform.localPosition = new Vector3(300, 400, 0);
            PositionInArabic gemsPlace = Build.Add<PositionInArabic>(hud.GemsText.gameObject);
            gemsPlace.newLocalPosAr = new Vector3(-300, 400, 0);
            gemsPlace.newLocalPosEn = new Vector3(300, 400, 0);
            gemsPlace.definitionForEnglish = true;
            gemsPlace.useOnEnable = true;
            hud.LevelNumberStatic = Build.Label("LevelNumberStatic", root, "LEVEL 1");
            // The level banner image is saved inactive, with its number text as a child.
            hud.LevelNumberImage = Build.Picture("LevelNumberImage", root, false);
            hud.LevelNumberText = Build.Label("LevelNumberText", hud.LevelNumberImage.gameObject);
            // The level banner rises, hides and goes back to its place each time it is shown.
            MoveTween banner = Build.Add<MoveTween>(hud.LevelNumberImage.gameObject);
            // The banner moves with positionToMove (0, 300, 0) over timeToMove 1, after
            // delayAtStart 1.
            banner.target = hud.LevelNumberImage.gameObject;
            banner.positionToMove = new Vector3(0, 300, 0);
            banner.timeToMove = 1;
            banner.delayAtStart = 1;
            banner.shouldRestOnDone = true;
            banner.shouldDisableOnDone = true;
            banner.shouldPlayOnStart = true;
            // The "Go" text starts inactive and empty.
            hud.goTextScript = Build.Add<GoText>(Build.Label("GoText", root, "", false).gameObject);
            hud.GrassEatUI = Build.Picture("GrassEatUI", root, false).gameObject;
            hud.NoOfSheepText = Build.Label("NoOfSheepText", root);
            hud.BBSScoreText = Build.Label("BBSScoreText", root);
            hud.TimerBlinkIcon = Build.Picture("TimerBlinkIcon", root, false).gameObject;
            return Build.Prefab(root);
        }

        static GameObject LooseScreenPanel()
        {
            GameObject root = Build.Ui("LooseScreen", null, true, "LooseScreen");
            LooseScreen loose = Build.Add<LooseScreen>(root);
            // The root's music source holds its clip but does not play on awake.
            Build.Source(root).clip = Build.Art<AudioClip>("LooseScreenMusic");
            loose.dailyRewardLooseScreen = Build.Add<DailyRewardManager>(Build.Ui("DailyReward", root));
            Words("Title", root, "GAME OVER", "انتهت اللعبة");
            Words("ScoreLabel", root, "SCORE", "النقاط");
            loose.ScoreText = Build.Label("ScoreText", root, "0");
            Scale scorePop = Build.Add<Scale>(loose.ScoreText.gameObject);
            // The score text pops up to scale 1.3 over 0.3.
            scorePop.targetScale = new Vector3(1.3f, 1.3f, 1);
            scorePop.animationTime = 0.3f;
            Words("CoinsLabel", root, "COINS", "العملات");
            loose.CoinsText = Build.Label("CoinsText", root, "0");
            Words("TimeLabel", root, "TIME", "الوقت");
            loose.TimeText = Build.Label("TimeText", root, "00:00");

            GameObject offer = Build.Ui("ContinuePanel", root, false);
            // The continue offer is saved inactive and gets its own AudioSource, separate from the
            // root's.
            loose.continuePanel = Build.Add<ContinuePanel>(offer);
            loose.continuePanel.mySource = Build.Source(offer);
            loose.continuePanel.mySource.clip = Build.Art<AudioClip>("ContinueMusic");
            // The countdown text starts at "5".
            loose.CountdownText = Build.Label("CountdownText", offer, "5");
            PanelButton("ContinueButton", offer, "CONTINUE", "استمرار");
            PanelButton("NoThanksButton", offer, "NO THANKS", "لا شكرا");

            // The replay buttons, the remove-ads popup and the native ad container all start
            // inactive.
            loose.ReplayButtons = Build.Ui("ReplayButtons", root, false);
            PanelButton("PlayAgainButton", loose.ReplayButtons, "PLAY AGAIN", "العب مجددا");
            PanelButton("HomeButton", loose.ReplayButtons, "HOME", "الرئيسية");

            loose.RemoveAdsPopup = Build.Ui("RemoveAdsPopup", root, false);
            Words("RemoveAdsText", loose.RemoveAdsPopup, "REMOVE ADS?", "إزالة الإعلانات؟");
            Build.Press("CloseButton", loose.RemoveAdsPopup);

            GameObject nativeAd = Build.Ui("NativeAd", root, false);
            loose.NativeAdParent = nativeAd.transform;
            loose.NativeAdImage = Build.Picture("NativeAdImage", nativeAd);

            GameObject rubies = Build.Ui("FireRubyBar", root);
            FireRubyBarHandler bar = Build.Add<FireRubyBarHandler>(rubies);
            // Both ruby bars and the counter's "0/" text share Constants.MaximumFireballsPerLife
            // as their maximum.
            bar.RubyBar = Build.Bar("RubyBar", rubies, Constants.MaximumFireballsPerLife);
            bar.RubyBarGlow = Build.Bar("RubyBarGlow", rubies, Constants.MaximumFireballsPerLife);
            bar.CounterText = Build.Label("CounterText", rubies, "0/" + Constants.MaximumFireballsPerLife);
            bar.HeartText = Build.Label("HeartText", rubies);
            GameObject heart = Build.Ui("HeartAnimation", rubies);
            // The heart animation component gets its own count label as a child.
            bar.HeartAnimation = Build.Add<HeartHandler>(heart);
            bar.HeartAnimation.HeartCount = Build.Label("HeartCount", heart);
            return Build.Prefab(root);
        }

        static GameObject MissionsPanel()
        {
            GameObject root = Build.Ui("Missions", null, true, "Missions");
            MissionsScript missions = Build.Add<MissionsScript>(root);
            GameObject board = Build.Ui("Board", root);
            HeightAnimation grow = Build.Add<HeightAnimation>(board);
            // The board grows to height 600 after a 0.2 delay.
            grow.isAttached = true;
            grow.TargetHeight = 600;
            grow.delay = 0.2f;
            Words("Title", board, "MISSIONS", "المهمات");
            missions.MissionText = Build.Label("MissionText", board);
            missions.ProgressText = Build.Label("ProgressText", board);
            // The missions' words by id (Constants' order), then the words for when all are done.
            missions.EnglishMissions = new[]
            {
                "REACH 50 METERS", "PLAY 5 GAMES", "COLLECT 10 COINS", "UNLOCK 3 HEADS", "UNLOCK 3 BODIES",
                "REACH 100 METERS", "PLAY 15 GAMES", "COLLECT 20 COINS", "UNLOCK 9 HEADS", "UNLOCK 6 BODIES",
                "REACH 200 METERS", "PLAY 50 GAMES", "COLLECT 40 COINS", "UNLOCK 18 HEADS", "UNLOCK 9 BODIES",
                "REACH 300 METERS", "PLAY 150 GAMES", "COLLECT 60 COINS",
                "REACH 600 METERS", "PLAY 250 GAMES", "COLLECT 100 COINS",
                "REACH 1000 METERS", "PLAY 500 GAMES", "COLLECT 150 COINS",
                "ALL MISSIONS DONE!",
            };
            // The Arabic list matches the English one entry for entry: 24 missions, then the
            // all-done line at index 24. Both must keep the same length and order.
            missions.ArabicMissions = new[]
            {
                "اجتز 50 مترا", "العب 5 مرات", "اجمع 10 عملات", "افتح 3 رؤوس", "افتح 3 أجسام",
                "اجتز 100 متر", "العب 15 مرة", "اجمع 20 عملة", "افتح 9 رؤوس", "افتح 6 أجسام",
                "اجتز 200 متر", "العب 50 مرة", "اجمع 40 عملة", "افتح 18 رأسا", "افتح 9 أجسام",
                "اجتز 300 متر", "العب 150 مرة", "اجمع 60 عملة",
                "اجتز 600 متر", "العب 250 مرة", "اجمع 100 عملة",
                "اجتز 1000 متر", "العب 500 مرة", "اجمع 150 عملة",
                "أنجزت كل المهمات!",
            };
            Build.Press("BackButton", root);
            return Build.Prefab(root);
        }

        static GameObject SettingsPanel()
        {
            GameObject root = Build.Ui("Settings", null, true, "Settings");
            SettingsScript settings = Build.Add<SettingsScript>(root);
            // The buttons live on the SettingsPanel page, while the back button and the credits
            // objects sit directly on the root.
            settings.SettingsPanel = Build.Ui("SettingsPanel", root);
            GameObject page = settings.SettingsPanel;
            Words("Title", page, "SETTINGS", "الإعدادات");
            // These private fields are filled by their exact names. A misspelt name makes GetField
            // return null, and SetValue then throws.
            SetSerialized(settings, "On", Build.Art<Sprite>("On"));
            SetSerialized(settings, "OFF", Build.Art<Sprite>("Off"));
            SetSerialized(settings, "Eng", Build.Art<Sprite>("English"));
            SetSerialized(settings, "Ar", Build.Art<Sprite>("Arabic"));
            // Each Image field gets the Image that Build.Press put on the button itself.
            SetSerialized(settings, "SoundImageBG", PanelButton("SoundButton", page, "SOUND", "الصوت").GetComponent<Image>());
            SetSerialized(settings, "VibrateImageBG", PanelButton("VibrationButton", page, "VIBRATION", "الاهتزاز").GetComponent<Image>());
            SetSerialized(settings, "LanguageImageBg", PanelButton("LanguageButton", page, "LANGUAGE", "اللغة").GetComponent<Image>());
            SetSerialized(settings, "TutorialImageBG", PanelButton("TutorialButton", page, "TUTORIAL", "الشرح").GetComponent<Image>());
            SetSerialized(settings, "GoreImageBg", PanelButton("GoreButton", page, "GORE", "الدماء").GetComponent<Image>());
            // Facebook, Instagram and rate-us all use the same FacebookButtonScript setup.
            settings.facebookButtonScript = SocialButton("FacebookButton", page);
            settings.instagramButtonScript = SocialButton("InstagramButton", page);
            settings.rateUsButtonScript = SocialButton("RateUsButton", page);
            PanelButton("CreditsButton", page, "CREDITS", "فريق العمل");
            PanelButton("PrivacyPolicyButton", page, "PRIVACY POLICY", "سياسة الخصوصية");
            PanelButton("MoreGamesButton", page, "MORE GAMES", "المزيد من الألعاب");
            settings.SettingsBackButton = Build.Press("BackButton", root).gameObject;
            // The credits panel and its back button are saved inactive.
            settings.CreditsPanel = Build.Ui("CreditsPanel", root, false);
            settings.CreditsBackButton = Build.Press("CreditsBackButton", root, false).gameObject;
            return Build.Prefab(root);
        }

        /// <summary>A link button with its one-time coin reward badge.</summary>
        static FacebookButtonScript SocialButton(string name, GameObject parent)
        {
            Button button = Build.Press(name, parent);
            FacebookButtonScript social = Build.Add<FacebookButtonScript>(button.gameObject);
            // "FacebookButton" gives a label named "FacebookGems". GemsValue is read right after
            // AddComponent, so the label shows the component's starting value.
            social.GemsText = Build.Label(name.Replace("Button", "Gems"), button.gameObject, "+" + social.GemsValue).gameObject;
            social.GemImage = Build.Picture("GemImage", button.gameObject).gameObject;
            return social;
        }

        static GameObject ShopPanel()
        {
            GameObject root = Build.Ui("Shop", null, true, "Shop");
            Shop shop = Build.Add<Shop>(root);
            shop.ItemUnlockedSfx = Build.Art<AudioClip>("ItemUnlocked");
            shop.shopTitleText = Build.Picture("ShopTitle", root);
            BillingualImage title = Build.Add<BillingualImage>(shop.shopTitleText.gameObject);
            // The English title is the placeholder "ShopTitle", and the Arabic one is a separate
            // sprite.
            title.englishSprite = shop.shopTitleText.sprite;
            title.arabicSprite = Build.Art<Sprite>("ShopTitleAr");
            shop.headsTitle = Words("HeadsTitle", root, "HEADS", "الرؤوس").gameObject;
            // Only the heads title starts visible; the bodies and perks titles are saved inactive.
            shop.bodiesTitle = Words("BodiesTitle", root, "BODIES", "الأجسام", false).gameObject;
            shop.PerksTitle = Words("PerksTitle", root, "PERKS", "المزايا", false).gameObject;
            Coins(root);

            // The pages: the page's name and a tile's myIndex make the key of the item's stored state.
            GameObject scroller = Build.Ui("Scroller", root);
            // The Scroller object carries both the ScrollRect and the ScrollSnap.
            shop.ShopScroller = Build.Add<ScrollRect>(scroller);
            shop.ItemScroller = Build.Add<ScrollSnap>(scroller);
            string[] pages = { "Heads1", "Heads2", "Bodies", "Perks" };
            // One Locked sprite is shared by every tile, while each page gets its own Unlocked
            // sprite.
            Sprite locked = Build.Art<Sprite>("Locked");
            for (int p = 0; p < pages.Length; p++)
            {
                GameObject page = Build.Ui(pages[p], scroller);
                ShopScrollPanel panel = Build.Add<ShopScrollPanel>(page);
                panel.Unlocked = Build.Art<Sprite>("Unlocked");
                panel.watchAdButton = Build.Press("WatchAdButton", page).gameObject;
                // The p < 3 test gives the Perks page no tiles. Heads1 holds indices 0–8 and
                // Heads2 holds 9–17, so p = 1, i = 4 gives Tile13. Bodies reuses 0–8, flagged as
                // body and colour mesh.
                for (int i = 0; i < 9 && p < 3; i++)
                {
                    int index = p == 1 ? 9 + i : i;
                    GameObject item = Build.Ui("Tile" + index, page);
                    ShopTile tile = Build.Add<ShopTile>(item);
                    tile.myIndex = index;
                    tile.isBody = p == 2;
                    tile.IsColorMesh = p == 2;
                    tile.StateImage = item.AddComponent<Image>();
                    tile.StateImage.sprite = locked;
                    panel.Tiles.Add(tile);
                }
                shop.PanelInList.Add(panel);
            }
            // PanelInList[3] is the Perks page, since pages are added in array order.
            GameObject perks = shop.PanelInList[3].gameObject;
            shop.PerksPanel = Build.Add<PerksPanelHandler>(perks);
            Build.Press("InvincibilityButton", perks);
            Build.Press("HeadStartButton", perks);
            Build.Press("FasterButton", perks);
            Build.Press("SlowerButton", perks);
            Build.Press("MagnetButton", perks);

            shop.UnlockTextPlate = Build.Ui("UnlockTextPlate", root);
            // The unlocked count starts as "0/18".
            shop.totalUnlockedItemsText = Build.Label("TotalUnlockedItemsText", shop.UnlockTextPlate, "0/18");
            shop.BuyRandomButton = Build.Press("BuyRandomButton", root).gameObject;
            // The button texts show the Constants prices and rewards as numbers.
            shop.BuyRandomButtonText = Build.Label("BuyRandomButtonText", shop.BuyRandomButton, Constants.CoinPriceForRandomBuy.ToString());
            shop.WatchVideoButton = Build.Press("WatchVideoButton", root).gameObject;
            shop.WatchAdButtonText = Build.Label("WatchAdButtonText", shop.WatchVideoButton, Constants.CoinRewardForAds.ToString());
            shop.BuyCoinsButton = Build.Press("BuyCoinsButton", root, false).gameObject;
            shop.BuyItemCoinsButtonText = Build.Label("BuyItemCoinsButtonText", shop.BuyCoinsButton, Constants.CoinPriceForDirectBuy.ToString());
            // With no Arabic words, this button's label gets no BillingualText.
            shop.BuyRandomButttonPerk = PanelButton("BuyRandomPerkButton", root, Constants.RandomPerkValue.ToString(), null, false).gameObject;
            shop.PerkDirectBuyButton = Build.Press("PerkDirectBuyButton", root, false).gameObject;
            shop.PowerUpDescriptionText = Words("PowerUpDescriptionText", root, "PICK A PERK FOR YOUR NEXT RUN", "اختر ميزة لجولتك القادمة", false).gameObject;

            // The bought item, shown by its own animation (DeactivateObject is its animation event).
            GameObject shown = Build.Ui("ItemTweener", root, false);
            shop.ItemTweener = Build.Add<ShopItemAnimator>(shown);
            shop.ItemTweener.BaseItemImage = Build.Picture("BaseItemImage", shown);
            // There are 18 head sprites (Head0–Head17) and 9 body sprites (Body0–Body8), matching
            // the tile index ranges.
            shop.ItemTweener.headItems = Sprites("Head", 18);
            shop.ItemTweener.bodyItems = Sprites("Body", 9);

            // The message that pops up when the coins do not cover a price, and hides itself.
            Text notEnough = Words("NotEnoughCoins", root, "NOT ENOUGH COINS!", "لا توجد عملات كافية!", false);
            ScaleSizeAnim pop = Build.Add<ScaleSizeAnim>(notEnough.gameObject);
            // The message pops from scale 0 to 1 over 0.3, resets its scale on start, and disables
            // itself after a 1.5 delay.
            pop.isAttachedWithTarget = true;
            pop.scaleVectorUp = Vector3.one;
            pop.scaleVectorDown = Vector3.zero;
            pop.ResetScaleOnStart = true;
            pop.timeToScale = 0.3f;
            pop.shouldDisable = true;
            pop.delayForReset = 1.5f;
            Build.Press("BackButton", root);
            return Build.Prefab(root);
        }

        static GameObject StorePanel()
        {
            GameObject root = Build.Ui("Store", null, true, "Store");
            // Unlike the shop, the store uses only a ScrollRect.
            FireballStoreHandler store = Build.Add<FireballStoreHandler>(root);
            Words("Title", root, "FIRE RUBIES", "ياقوت النار");
            store.FireballsCounter = Build.Label("FireballsCounter", root, "0/" + Constants.MaximumFireballsPerLife);
            // The heart button is saved inactive.
            store.HeartImage = Build.Press("HeartButton", root, false).gameObject;
            GameObject scroller = Build.Ui("Scroller", root);
            store.Scroller = Build.Add<ScrollRect>(scroller);
            Sprite locked = Build.Art<Sprite>("FireballLocked");
            Sprite unlocked = Build.Art<Sprite>("FireballUnlocked");
            // A slot is made for every 10 fireballs up to the maximum, for example 10, 20 and 30
            // if that maximum were 30. myIndex is the count, not the slot's position.
            for (int count = 10; count <= Constants.MaximumFireballsPerLife; count += 10)
            {
                Image slot = Build.Picture("Fireball" + count, scroller);
                FireBallItem item = Build.Add<FireBallItem>(slot.gameObject);
                item.myIndex = count;
                // The slot's own Image is the placeholder, and FireGem is a child picture.
                item.FireballPlaceHolder = slot;
                item.FireGem = Build.Picture("FireGem", slot.gameObject);
                item.LockedSprite = locked;
                item.UnlockedSprite = unlocked;
            }
            Build.Press("BackButton", root);
            return Build.Prefab(root);
        }

        static GameObject RewardPanel()
        {
            GameObject root = Build.Ui("Reward", null, true, "Reward");
            RewardScreen reward = Build.Add<RewardScreen>(root);
            // The reward title flips up and keeps its two languages.
            Build.Add<FlipUpAnimation>(Words("Title", root, "REWARD", "مكافأة").gameObject);
            Image coin = Build.Picture("CoinIcon", root);
            ScaleTween coinPop = Build.Add<ScaleTween>(coin.gameObject);
            coinPop.target = coin.gameObject;
            // The coin grows from 1 to 1.3 over 0.3, resets when done, and plays on start.
            coinPop.SizeDown = Vector3.one;
            coinPop.SizeUp = new Vector3(1.3f, 1.3f, 1);
            coinPop.timeToScale = 0.3f;
            coinPop.shouldResetOnDone = true;
            coinPop.shouldPlayOnStart = true;
            reward.CoinsPlaceHolder = Build.Label("CoinsPlaceHolder", root);
            PanelButton("OkButton", root, "OK", "حسنا");
            return Build.Prefab(root);
        }

        static GameObject PausePanel()
        {
            // Saved inactive: its window's scale animation stops time once it has played, so the
            // prefab must not wake (and stop the game) when UIManager builds the screens.
            GameObject root = Build.Ui("Pause", null, false, "Pause");
            PauseScreen pause = Build.Add<PauseScreen>(root);
            GameObject window = Build.Ui("Window", root);
            // Saved at its scaled-down size: the scale animation grows it when the pause opens.
            window.transform.localScale = Vector3.zero;
            ScaleSizeAlpha grow = Build.Add<ScaleSizeAlpha>(window);
            grow.isAttachedWithTarget = true;
            // Both animations are flagged for the pause panel and play on pause. The slide holds
            // the scale animation, so the two act on the same window.
            grow.isPausePanel = true;
            grow.playOnPause = true;
            grow.scaleVectorUp = Vector3.one;
            grow.scaleVectorDown = Vector3.zero;
            PanelSlideUpAnim slide = Build.Add<PanelSlideUpAnim>(window);
            slide.isPausePanel = true;
            slide.shouldPlayOnPause = true;
            slide.scaleAnim = grow;
            Words("Title", window, "PAUSED", "توقف مؤقت");
            // Pause reuses the same sprite and image field names as Settings, but has no tutorial
            // or gore buttons.
            SetSerialized(pause, "On", Build.Art<Sprite>("On"));
            SetSerialized(pause, "OFF", Build.Art<Sprite>("Off"));
            SetSerialized(pause, "Eng", Build.Art<Sprite>("English"));
            SetSerialized(pause, "Ar", Build.Art<Sprite>("Arabic"));
            SetSerialized(pause, "SoundImageBG", PanelButton("SoundButton", window, "SOUND", "الصوت").GetComponent<Image>());
            SetSerialized(pause, "VibrateImageBG", PanelButton("VibrationButton", window, "VIBRATION", "الاهتزاز").GetComponent<Image>());
            SetSerialized(pause, "LanguageImageBg", PanelButton("LanguageButton", window, "LANGUAGE", "اللغة").GetComponent<Image>());
            PanelButton("ResumeButton", window, "RESUME", "استئناف");
            PanelButton("HomeButton", window, "HOME", "الرئيسية");
            return Build.Prefab(root);
        }

        static GameObject TutorialPanel()
        {
            GameObject root = Build.Ui("Tutorial", null, true, "Tutorial");
            // The tutorial screen has no script of its own; it only holds its words, a hand
            // picture and the button.
            Words("TutorialText", root, "TAP TO MOVE THE GLOWING BLOCKS", "اضغط لتحريك الكتل المضيئة");
            Build.Picture("Hand", root);
            // The button flips in, and takes taps only once the flip is over.
            Button gotIt = PanelButton("GotItButton", root, "GOT IT", "فهمت");
            FlipAnimation flip = Build.Add<FlipAnimation>(gotIt.gameObject);
            // The button starts turned 90 degrees on Y, edge-on, and rotates to zero.
            flip.resetAngle = new Vector3(0, 90, 0);
            flip.angleToRotate = Vector3.zero;
            flip.isTutButton = true;
            return Build.Prefab(root);
        }

        static GameObject CreditsPanel()
        {
            GameObject root = Build.Ui("Credits", null, true, "Credits");
            CreditsScreen credits = Build.Add<CreditsScreen>(root);
            // Credit lines start from (0, -600, 0).
            credits.StartingPosition = new Vector3(0, -600, 0);
            Words("Title", root, "CREDITS", "فريق العمل");
            string[,] lines =
            {
                { "Studio", "EXAMPLE STUDIO" },
                { "Programming", "PROGRAMMING" },
                { "Art", "ART & DESIGN" },
                { "Thanks", "THANKS FOR PLAYING!" },
            };
            // The array is sized from the table's rows, four here.
            credits.TextsList = new CreditsItem[lines.GetLength(0)];
            for (int i = 0; i < credits.TextsList.Length; i++)
            {
                // Each line is an inactive label named by the first column and showing the second.
                CreditsItem item = Build.Add<CreditsItem>(Build.Label(lines[i, 0], root, lines[i, 1], false).gameObject);
                // The last line, the message, stops in the middle and stays.
                item.isMessage = i == credits.TextsList.Length - 1;
                // Every line but the last moves to (0, 600, 0); with four rows, i = 3 is the
                // message and targets zero.
                item.targetPosition = item.isMessage ? Vector3.zero : new Vector3(0, 600, 0);
                credits.TextsList[i] = item;
            }
            Build.Press("BackButton", root);
            return Build.Prefab(root);
        }

        static GameObject DetectSurfacePanel()
        {
            GameObject root = Build.Ui("DetectSurface", null, true, "DetectSurface");
            PlaneDetectionScript detection = Build.Add<PlaneDetectionScript>(root);
            Words("DetectText", root, "MOVE YOUR PHONE TO FIND A SURFACE", "حرك هاتفك لإيجاد سطح");
            GameObject start = Build.Ui("PhoneStart", root);
            // PhoneStart is an empty marker at (-100, 0, 0), and the phone picture starts on that
            // same spot.
            start.transform.localPosition = new Vector3(-100, 0, 0);
            Image phone = Build.Picture("Phone", root);
            phone.transform.localPosition = start.transform.localPosition;
            SlidingAnimation sweep = Build.Add<SlidingAnimation>(phone.gameObject);
            sweep.targetObject = phone.rectTransform;
            sweep.targetPosition = start.GetComponent<RectTransform>();
            // The phone sweeps 100 along X over 1.5, measured from the marker's RectTransform.
            sweep.X_axis = 100;
            sweep.timeToAnimate = 1.5f;
            // Only the start button is stored on the detection script.
            detection.StartGameButton = PanelButton("StartGameButton", root, "START", "ابدأ");
            Build.Press("CloseButton", root);
            return Build.Prefab(root);
        }

        /// <summary>The full cross-promo panel: another game's picture; it slides out and goes when closed.</summary>
        static GameObject AdPanelFull()
        {
            GameObject root = Build.Ui("AdPanelFull", null);
            // PanelSlideInAnim is set to destroy the panel.
            Build.Add<PanelSlideInAnim>(root).shouldDestroy = true;
            Build.Picture("PromoImage", root);
            PanelButton("InstallButton", root, "PLAY NOW", "إلعب الآن");
            Build.Press("CloseButton", root);
            return Build.Prefab(root);
        }

        /// <summary>The how-to-play panel: it slides out and goes when closed.</summary>
        static GameObject HowToPlayPanel()
        {
            GameObject root = Build.Ui("Tut_Panel", null);
            Build.Add<PanelSlideInAnim>(root).shouldDestroy = true;
            Words("Title", root, "HOW TO PLAY", "طريقة اللعب");
            Words("HowToPlayText", root, "TAP TO MOVE THE GLOWING BLOCKS OUT OF YOUR WAY", "اضغط لإبعاد الكتل المضيئة عن طريقك");
            Build.Press("CloseButton", root);
            return Build.Prefab(root);
        }

        static GameObject LeaderBoardPanel()
        {
            GameObject root = Build.Ui("LeaderBoardPanel", null);
            Leaderboard board = Build.Add<Leaderboard>(root);
            // The row prefab is built first and stored, so rows come from it.
            board.leaderboardListingPrefab = LeaderboardListingRow();
            // Rows are parented to the root transform, while the scroll content is a separate
            // RectTransform.
            board.leaderboardParent = root.transform;
            board.leaderboardName = "HighScore";
            // The board reads "HighScore" and shows 10 entries.
            board.loeaderboardEntries = 10;
            // The title and the loading text are English only.
            board.LeaderBoardTitle = Build.Label("LeaderBoardTitle", root, "LEADERBOARD");
            board.topperName = Build.Label("TopperName", root);
            board.topperScore = Build.Label("TopperScore", root);
            board.ContentHolder = Build.Ui("Content", root).GetComponent<RectTransform>();
            board.loadingUi = Build.Label("Loading", root, "LOADING...").gameObject;
            board.otherLeaderboardButton = PanelButton("OtherLeaderboardButton", root, "WEEKLY", "أسبوعي");
            board.NameEntryParent = Build.Ui("NameEntry", root);
            Words("EnterNameText", board.NameEntryParent, "ENTER YOUR NAME", "أدخل اسمك");
            // The name field is an InputField on its own UI object, under the name-entry parent.
            board.nameField = Build.Ui("NameField", board.NameEntryParent).AddComponent<InputField>();
            PanelButton("SubmitButton", board.NameEntryParent, "OK", "حسنا");
            Build.Press("CloseButton", root);
            return Build.Prefab(root);
        }

        /// <summary>One leaderboard row: rank, flag, name, score, and the badge of the player's own row.</summary>
        static GameObject LeaderboardListingRow()
        {
            GameObject root = Build.Ui("LeaderboardListing", null);
            LeaderboardListing row = Build.Add<LeaderboardListing>(root);
            row.statRank = Build.Label("Rank", root);
            row.flag = Build.Picture("Flag", root);
            row.playerName = Build.Label("PlayerName", root);
            row.statValue = Build.Label("Score", root);
            // The own-row badge starts inactive.
            row.myBadgeObject = Build.Picture("MyBadge", root, false).gameObject;
            return Build.Prefab(root);
        }

        /// <summary>The coins balance, as the menu and the shop show it.</summary>
        static void Coins(GameObject parent)
        {
            Text coins = Build.Label("CoinsText", parent, "0");
            // CurrenyUi's currencyText points back at the label it sits on.
            Build.Add<CurrenyUi>(coins.gameObject).currencyText = coins;
        }

        /// <summary>A button with its label, in both languages when arabic is given.</summary>
        static Button PanelButton(string name, GameObject parent, string text, string arabic = null, bool active = true)
        {
            Button button = Build.Press(name, parent, active);
            // The label is a child named after the button plus "Text". The method returns the
            // button, not the label.
            Text label = Build.Label(name + "Text", button.gameObject, text);
            if (arabic != null)
            {
                BillingualText words = Build.Add<BillingualText>(label.gameObject);
                words.englishText = text;
                words.arabicText = arabic;
            }
            return button;
        }

        /// <summary>A label with its English and Arabic words.</summary>
        static Text Words(string name, GameObject parent, string english, string arabic, bool active = true)
        {
            Text label = Build.Label(name, parent, english, active);
            // Every call adds a BillingualText, even when both words are the same.
            BillingualText words = Build.Add<BillingualText>(label.gameObject);
            words.englishText = english;
            words.arabicText = arabic;
            return label;
        }

        static Sprite[] Sprites(string name, int count)
        {
            Sprite[] sprites = new Sprite[count];
            for (int i = 0; i < count; i++)
            {
                // Names run from 0, so Sprites("Head", 18) gives Head0 to Head17.
                sprites[i] = Build.Art<Sprite>(name + i);
            }
            return sprites;
        }

        /// <summary>An inspector value of a private [SerializeField] field.</summary>
        static void SetSerialized(Component component, string field, object value)
        {
            // Only non-public instance fields declared on the component's own type are found;
            // private fields of a base class are not.
            component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(component, value);
        }
    }
}
