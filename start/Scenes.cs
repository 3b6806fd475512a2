// The scenes, built in code: the first scene (the persistent root, the plugin's controller, the logo) and a builder
// for every scene name the game loads. Each holds the fewest objects and the plainest data its jobs need.
using System;
using System.Linq;
using UnityEngine;
using static Start.Build;

namespace Start
{
    public static class Scenes
    {
        public static readonly string[] Names =
            new[] { "LogoIntro", "Menu", "StageLoading", "Intro" }
            .Concat(Enumerable.Range(0, 6).SelectMany(b => Enumerable.Range(1, 12).Select(n => "s" + b + "_" + n)))
            .Concat(new[] { "Challenge", "ChallengeTu", "Collection", "Credit", "stageEnding", "challengeEnding" }).ToArray();

        // A fresh engine with every scene registered; the first scene loaded.
        public static void Start()
        {
            Statics.FreshRun();
            Engine.Reset();
            foreach (string name in Names)
            {
                string scene = name;
                Engine.Scenes.Add(new System.Collections.Generic.KeyValuePair<string, Action>(scene, () => Load(scene)));
            }
            Engine.LoadScene("LogoIntro");
        }

        static void Load(string name)
        {
            if (name == "LogoIntro") FirstScene();
            else if (name == "Menu") MenuScene();
            else if (name == "Intro") IntroScene();
            else if (name.StartsWith("s") && name.Contains("_"))
            {
                string[] bookAndStage = name.Substring(1).Split('_');
                StageScene(PlayedAs(ChapterStages[int.Parse(bookAndStage[1]) - 1]), name == "s0_1");
                Define.itemMaker.itemInfo = new[] { ItemType.eBoom, ItemType.eShield, ItemType.eLife, ItemType.eTimeStop }.Select(t => new ItemInfo { type = t }).ToArray();
                StageHelps(int.Parse(bookAndStage[0]), int.Parse(bookAndStage[1]));
            }
            else if (name == "Challenge") ChallengeScene(StageScene(GameType.Challenge, false));
            else if (name == "ChallengeTu") TutorialScene(StageScene(GameType.Normal, false, true));
            else if (name == "Collection") CollectionScene(StageScene(GameType.Collection, false, true));
            else if (name == "Credit") CreditScene(StageScene(GameType.Bowling, false));
            else if (name == "stageEnding") EndingScene();
            else if (name == "challengeEnding") EpilogueScene();
        }

        // ---- the first scene ------------------------------------------------------------------------------------

        static void FirstScene()
        {
            GameObject root = Make("V3Manager", null, typeof(BoxCollider), typeof(AudioSource));
            Make("UIManager", root.transform, typeof(UIManager));
            V3Manager manager = root.AddComponent<V3Manager>();
            manager.guiCamera = Make<Camera>("GUICamera", root.transform);
            manager.stageloadingObj = Engine.Prefab(Fill(Make<StageLoading>("StageLoading")).gameObject);
            manager.objGetCoin = Engine.Prefab(Fill(Make<GetCoin>("objGetCoin")));
            manager.objShowDamage = Engine.Prefab(Fill(Make<ShowDamage>("objShowDamage")));
            manager.enemyGauge = Engine.Prefab(Part<UIProgressBar>("enemyGauge", null));
            Parts(manager.enemyGauge, "text");
            manager.clover_Icon = Parts<PackedSprite>(manager, "clover_Icon", 5);
            manager.throwObjs = Enum.GetValues(typeof(ThrowType)).Cast<ThrowType>().Distinct().Select(ThrowPrefab).ToArray();
            foreach (string item in new[] { "objSlotListItem", "objListItem_ResultChallenge", "objListItem_ResultSuccess", "objListItem_ResultFail",
                "objListItem_Category", "objListItem_Skill", "objListItem_Item", "objListItem_Throw" })
                typeof(V3Manager).GetField(item).SetValue(manager, Engine.Prefab(ListItem(item)));
            Fill(manager);
            // the HUD's counters and buttons inside the windows the game shows and hides
            Under(manager.cherryWindow, manager.cherryCount, manager.cherryButton);
            Under(manager.cloverWindow, new Component[] { manager.cloverCount, manager.cloverTimer, manager.cloverButton }.Concat(manager.clover_Icon).ToArray());
            Under(manager.levelGauge, manager.levelCountText, manager.levelPersText);
            Parts(manager.cherryButton, "text");
            Parts(manager.cloverButton, "text");
            // the HUD's invite button, wired to V3Manager as the scene wires it
            UIButton invite = Part<UIButton>("inviteButton", root.transform);
            invite.scriptWithMethodToInvoke = manager;
            invite.methodToInvoke = "InviteButton";

            ViewRanking ranking = View<ViewRanking>(root, view =>
            {
                view.objListItem = FriendRow("objListItem", "ranking", "score", "button", "back");
                view.objListNextItem = PageRow();
            });
            Parts(ranking, "windowBack");
            Parts(ranking.myRanking, "back", "name", "photo", "photo front", "ranking", "score");
            ranking.myRanking.gameObject.AddComponent<ItemPhotoLoader>();
            ViewRecommend recommend = View<ViewRecommend>(root, view =>
            {
                view.objListItem = FriendRow("objListItem", "button text", "button");
                view.objListNextItem = PageRow();
            });
            Parts(recommend, "windowBack");
            ViewRankingUp rankingUp = View<ViewRankingUp>(root, null, typeof(AudioSource));
            foreach (Component user in new Component[] { rankingUp.userA, rankingUp.userB })
            {
                user.gameObject.AddComponent<ItemPhotoLoader>();
                Parts(user, "name", "photo", "photo front", "rabbit", "score");
            }
            Parts(rankingUp.buttonMessage, "text");
            View<ViewRankingWeek>(root, week =>
            {
                week.itemLists = Enumerable.Range(0, 3).Select(i => Part<PackedSprite>("itemList" + i, week.rootObj.transform).gameObject).ToArray();
                foreach (GameObject item in week.itemLists)
                {
                    item.AddComponent<ItemPhotoLoader>();
                    Parts(item.transform, "name", "photo", "photo front", "ranking", "score");
                }
            }, typeof(AudioSource));
            ViewSending sending = View<ViewSending>(root);
            Parts(sending.buttonYes, "info");
            View<ViewSlot>(root, null, typeof(UIScrollList));
            ViewPopup popup = View<ViewPopup>(root);
            foreach (UIButton button in new[] { popup.buttonYes, popup.buttonNo, popup.buttonOK }) Parts(button, "info");
            ViewOption option = View<ViewOption>(root);
            Parts(option.sensitivity, "scroll - Knob");
            View<ViewStore>(root, store =>
            {
                store.cloverInfo = new[] { 1, 5, 10, 20, 50 }.Select(n => new CloverStore { count = n, cost = 10 * n }).ToArray();
                store.itemCherry = StoreRow("itemCherry");
                store.itemCherryE = StoreRow("itemCherryE");
                store.itemClover = StoreRow("itemClover");
                store.itemInfoList = StoreRow("itemInfoList");
            }, typeof(UIScrollList));
            ViewUpgrade upgrade = View<ViewUpgrade>(root, null, typeof(UIScrollList));
            upgrade.thunderbolt_cost = 300;
            upgrade.powerShot_cost = upgrade.life_cost = upgrade.rocket_cost = upgrade.item_cost = new[] { 100, 200, 400, 800, 1600 };
            upgrade.powerShot_gaugeSpeed = upgrade.item_eBallscale = upgrade.item_eBallscale_1 = new[] { 1f, 1.2f, 1.4f, 1.6f, 1.8f };
            upgrade.rocket_moveTime = new[] { 1f, 2f, 3f, 4f, 5f };
            upgrade.item_frequency = new[] { 1f, 1.5f, 2f, 2.5f, 3f };
            View<ViewLevelUp>(root);
            ViewGameUI gameUI = View<ViewGameUI>(root);
            Under(gameUI.buttonThunder, gameUI.textThunderNumber);
            View<V3ScreenEffect>(root, null, typeof(PackedSprite));

            GameObject plugin = Make("HSPUnityPluginController", null, typeof(HSPUnityPluginController));
            Camera main = Make<Camera>("Main Camera");
            main.gameObject.tag = "MainCamera";
            LogoIntro logo = Fill(Make<LogoIntro>("LogoIntro"));
            logo.gameObject.AddComponent<GUITexture>();

            foreach (GameObject go in new[] { root, plugin, main.gameObject, logo.gameObject }) Engine.Activate(go);
        }

        // A throw: plain data for its five levels.
        static ThrowObject ThrowPrefab(ThrowType type)
        {
            ThrowObject throwObj = Make<ThrowObject>("throw_" + type);
            throwObj.gameObject.AddComponent<Rigidbody>().isKinematic = true;
            throwObj.gameObject.AddComponent<SphereCollider>();
            throwObj.model = Part<MeshRenderer>("model", throwObj.transform).gameObject;
            throwObj.type = type;
            throwObj.speed = new[] { 20f, 22f, 24f, 26f, 28f };
            throwObj.collisionRadius = 0.5f;
            throwObj.cameraOffset = 2f;
            throwObj.upgrade_cost = new[] { 100, 200, 400, 800, 1600 };
            throwObj.upgrade_power = new[] { 1, 2, 3, 4, 5 };
            throwObj.upgrade_callTime = type == ThrowType.eTutorial ? new[] { 0, 0, 0, 0, 0 } : new[] { 10, 9, 8, 7, 6 };
            return Engine.Prefab(Fill(throwObj));
        }

        // Parts moved under the window or button that shows and hides them.
        static void Under(Component window, params Component[] parts)
        {
            foreach (Component part in parts) part.transform.parent = window.transform;
        }

        // A view of the persistent root, its art and parts blank.
        static T View<T>(GameObject root, Action<T> setup = null, params Type[] more) where T : MonoBehaviour
        {
            GameObject go = Make(typeof(T).Name, root.transform, new[] { typeof(T), typeof(MeshRenderer) }.Concat(more).ToArray());
            if (go.GetComponent<UIScrollList>())
            {
                go.GetComponent<UIScrollList>().slider = Part<UISlider>("slider", go.transform);
                Parts(go.GetComponent<UIScrollList>().slider, "scroll - Knob");
            }
            // a view that shows and hides its rootObj holds its parts there
            System.Reflection.FieldInfo rootObj = typeof(T).GetField("rootObj");
            if (rootObj != null) rootObj.SetValue(go.GetComponent<T>(), Make("rootObj", go.transform));
            if (setup != null) setup(go.GetComponent<T>());
            return Fill(go.GetComponent<T>(), rootObj != null ? go.transform.FindChild("rootObj") : go.transform);
        }

        // A row of the friends' lists: name, photo and the row's own parts.
        static UIListItemContainer FriendRow(string name, params string[] parts)
        {
            UIListItemContainer row = Make<UIListItemContainer>(name);
            row.gameObject.AddComponent<ItemPhotoLoader>();
            Parts(row, new[] { "name", "photo", "photo front" }.Concat(parts).ToArray());
            return Engine.Prefab(row);
        }

        // The last row of a long list: the buttons to the page before and after.
        static UIListItemContainer PageRow()
        {
            UIListItemContainer row = Make<UIListItemContainer>("objListNextItem");
            Parts(row, "buttonFront", "buttonNext");
            return Engine.Prefab(row);
        }

        // A row of the store: its pack, price and buy button.
        static GameObject StoreRow(string name)
        {
            GameObject row = Make(name, null, typeof(UIListItemContainer));
            Parts(row, "bonus", "button", "button/text", "coin", "count");
            return Engine.Prefab(row);
        }

        // A list row prefab with the parts the screens look for in their rows.
        static UIListItemContainer ListItem(string name)
        {
            UIListItemContainer item = Make<UIListItemContainer>(name);
            Parts(item, "best", "bonus", "button", "cherry", "coin", "coin image", "coin_", "count", "distance", "gauge", "image", "info",
                "level", "rabbit", "score", "score number", "button text", "timer", "name", "photo", "photo front", "ranking");
            if (name == "objListItem_ResultSuccess") Parts(item, "star0", "star1", "star2");
            return item;
        }

        // ---- Intro ----------------------------------------------------------------------------------------------

        static void IntroScene()
        {
            Intro intro = Make<Intro>("Intro");
            intro.gameObject.AddComponent<GUITexture>();
            intro.page = Enumerable.Range(0, 6).Select(i => (Texture)new Texture2D(1, 1) { name = "page" + i }).ToArray();
            Engine.Activate(Fill(intro).gameObject);
        }

        // ---- a stage --------------------------------------------------------------------------------------------

        // The stage types of the level list as the game plays them.
        static GameType PlayedAs(StageType type)
        {
            switch (type)
            {
                case StageType.eDownAll: return GameType.Bowling;
                case StageType.eQuickQuick: return GameType.Apple;
                case StageType.eBoss: return GameType.Boss;
                default: return GameType.Normal;
            }
        }

        public const float StageTime = 30f;

        // The kinds of animals the stages and the Challenge bring, and a stage's timeline of them: a predator comes
        // close behind its prey on the same track.
        static readonly AnimalType[] Kinds = { AnimalType.eRabbit1, AnimalType.eSheep1, AnimalType.eWolf, AnimalType.eLion, AnimalType.eTiger,
            AnimalType.eTurtle, AnimalType.eRhino, AnimalType.eGiraffe1 };
        static readonly (float time, int track, AnimalType kind)[] Timeline = {
            (1, 2, AnimalType.eRabbit1), (3, 2, AnimalType.eLion), (5, 1, AnimalType.eSheep1), (7, 1, AnimalType.eWolf),
            (10, 3, AnimalType.eTurtle), (13, 2, AnimalType.eRhino), (16, 1, AnimalType.eGiraffe1), (19, 3, AnimalType.eTiger) };

        // One layout for every stage of a type: the field seen from the thrower, three tracks to the wall at x = 9.
        // The first stage teaches: its animals come one by one on the middle track, straight ahead of the thrower.
        static StageManager StageScene(GameType gameType, bool firstStage, bool tutorial = false)
        {
            StageManager stage = Make<StageManager>("StageManager", null);
            stage.gameObject.AddComponent<SpriteManager2>();
            stage.gameType = gameType;
            stage.StarCalculateBank = stage.gameType == GameType.Apple ? new[] { 1, 5, 10 } : new[] { 0, 1, 2 };
            stage.wall = Part<MeshRenderer>("wall", null).gameObject;
            TreeLog log = Make<TreeLog>("treeLog");
            log.gameObject.AddComponent<Rigidbody>().isKinematic = true;
            log.gameObject.AddComponent<BoxCollider>();
            stage.treeLog = Engine.Prefab(log.gameObject);
            Fill(stage);

            AnimalsMaker maker = Make<AnimalsMaker>("AnimalsMaker");
            AnimationClip clock = new AnimationClip { name = "stage", length = stage.gameType == GameType.Apple ? AppleTime : StageTime };
            for (int i = 0; i < (stage.gameType == GameType.Normal && !tutorial ? 8 : 0); i++)
                clock.AddEvent(firstStage ? new AnimationEvent { time = 1 + i * 3, functionName = "AddEvent_2", argument = AnimalType.eRabbit1 }
                    : new AnimationEvent { time = Timeline[i].time, functionName = "AddEvent_" + Timeline[i].track, argument = Timeline[i].kind });
            Animation animation = maker.gameObject.AddComponent<Animation>();
            animation.AddClip(clock, "stage");
            foreach (AnimalType kind in firstStage || tutorial ? new[] { AnimalType.eRabbit1 } : Kinds)
                maker.animalList.Add(new AnimalInfo { animal = AnimalPrefab(kind), appearMaxNum = firstStage || tutorial ? 0 : 1, appearEndTime = StageTime - 10 });
            foreach (float pos in new[] { 2f, 4f, 6f }) maker.trackList.Add(new TrackInfo { pos = pos });
            maker.delayAnimationTimer = 4;

            ItemMaker items = Fill(Make<ItemMaker>("ItemMaker"));
            items.gameObject.AddComponent<SpriteManager2>();
            Camera camera = Make<Camera>("Main Camera");
            camera.gameObject.tag = "MainCamera";
            // the Challenge holds its camera low (ChallengeManager): it stands back to see the UFOs over the tracks
            camera.transform.position = gameType == GameType.Challenge ? new Vector3(0, -1, -20) : new Vector3(0, 2, -12);
            camera.gameObject.AddComponent<CameraManager>();

            Player player = Make<Player>("Player");
            player.aimMark = Make("aimMark", player.transform).transform;
            player.itemBoom = Engine.Prefab(Fill(Make<ItemBoom>("itemBoom")));
            player.itemShield = Engine.Prefab(Fill(Make<ItemShield>("itemShield")));
            Fill(player);

            Thunderbolt thunder = Make<Thunderbolt>("Thunderbolt");
            thunder.gameObject.AddComponent<SpriteManager2>();
            Make("light", thunder.transform, typeof(SpriteManager2));
            Make("screenEffect", thunder.transform, typeof(GUITexture));
            Fill(thunder);

            GameObject field = Make("Field");
            if (stage.gameType == GameType.Bowling)
                foreach (float x in new[] { -2f, 0f, 2f }) Standing(AnimalType.eRabbit1, new Vector3(x, 2.3f, 3.28f), field.transform);
            else if (stage.gameType == GameType.Apple)
            {
                foreach (float x in new[] { -3f, -1f, 1f, 3f }) FruitOf(FruitType.Apple, field.transform).transform.position = new Vector3(x, 2.5f, 0);
                TreeCone tree = Make<TreeCone>("TreeCone", field.transform);
                tree.gameObject.AddComponent<BoxCollider>();
                tree.transform.position = new Vector3(5, 3, 2);
                tree.fruits = new[] { new TreeConeFruit { appearPos = Vector3.up, appearTerm = 3 } };
                tree.fruitObj = Engine.Prefab(FruitOf(FruitType.Cone, null));
            }
            else if (stage.gameType == GameType.Boss)
            {
                Boss boss = Make<Boss>("Boss", field.transform);
                Body(boss.gameObject, typeof(MeshCollider));
                boss.transform.position = new Vector3(0, 2.5f, -2);
                boss.transform.rotation = Quaternion.Euler(270, 0, 0);
                boss.bulletObj = Bullet(false);
                boss.bulletEmptyObj = Bullet(true);
                BossShield shield = Make<BossShield>("shield", boss.transform);
                Body(shield.gameObject, typeof(BoxCollider));
                shield.transform.localPosition = new Vector3(-1.5f, 0, 0);
                Fill(boss);
            }
            player.itemBoom.layerMask = thunder.layerMask = ~0;

            GameObject effects = Make("Effects");
            foreach (Type t in new[] { typeof(CloudManager), typeof(HitParticleEffect), typeof(SmokeManager), typeof(ScreenParticleEffect) })
                Make(t.Name, effects.transform, typeof(SpriteManager2), t);

            if (gameType == GameType.Challenge) foreach (float pos in new[] { 1f, 3f, 5f }) maker.trackList.Add(new TrackInfo { pos = pos });
            foreach (Component c in new Component[] { stage, maker, items, camera, player, thunder, field.transform, effects.transform }) Engine.Activate(c.gameObject);
            return stage;
        }

        // ---- Collection, the endings and the credits ------------------------------------------------------------

        // The medal chain: the blocks in MedalType order in a row up to the boss; the start ball drops on the first
        // block, a block knocked free is pushed on to the next, and the last one into the boss.
        static void CollectionScene(StageManager stage)
        {
            CollectionBoss boss = Make("CollectionBoss", null, typeof(CollectionBoss), typeof(AudioSource)).GetComponent<CollectionBoss>();
            Body(boss.gameObject, typeof(BoxCollider));
            GameObject blocks = Make("Blocks");
            boss.blockInfoList = Enumerable.Range(0, (int)MedalType.MAX).Select(i =>
            {
                BlockAnimal block = Make<BlockAnimal>("block_" + (MedalType)i, blocks.transform);
                Body(block.gameObject, typeof(BoxCollider));
                block.transform.position = Step(i);
                return new BlockAnimalInfo { block = block };
            }).ToArray();
            // the start ball is a block itself: the first block falls only to another block
            boss.startBall = Make("startBall", null, typeof(BlockAnimal));
            Body(boss.startBall, typeof(SphereCollider));
            boss.startBall.transform.position = new Vector3(-0.9f, 41.5f, 0);
            boss.transform.position = Step((int)MedalType.MAX);
            Fill(boss);
            Animation clip = Define.mainCamera.gameObject.AddComponent<Animation>();
            clip.playAutomatically = false;
            clip.AddClip(new AnimationClip { length = 5 }, "Collection");
            HelpBox help = Help("helpCollection", null, "Your medals line up: knock the first one over!", true);
            foreach (GameObject go in new[] { blocks, boss.gameObject, boss.startBall, help.gameObject }) Engine.Activate(go);
        }

        static Vector3 Step(int i) { return new Vector3(1.2f * i, 40, 0); }

        // After the last stage: the two pictures, day and night, and the devil with his button to Collection.
        static void EndingScene()
        {
            Ending ending = Fill(Make<Ending>("Ending"));
            Devil devil = Make<Devil>("Devil", null);
            devil.gameObject.AddComponent<AudioSource>();
            devil.gameObject.AddComponent<MeshRenderer>();
            Fill(devil);
            Parts(devil.button, "text");
            foreach (Component c in new Component[] { ending, devil }) Engine.Activate(c.gameObject);
        }

        // After the medal chain: the rabbit flip-book and Back.
        static void EpilogueScene()
        {
            Epilogue epilogue = Make<Epilogue>("Epilogue", null);
            epilogue.gameObject.AddComponent<SpriteManager2>();
            epilogue.gameObject.AddComponent<AudioSource>();
            Engine.Activate(Fill(epilogue).gameObject);
        }

        // The staff credits, played as a Bowling stage; its close button waits in the root shown at the end.
        static void CreditScene(StageManager stage)
        {
            CreditStage credit = Make<CreditStage>("CreditStage", null);
            credit.gameObject.AddComponent<AudioSource>();
            credit.root = Make("root", credit.transform);
            credit.buttonClose = Part<UIButton>("buttonClose", credit.root.transform);
            Engine.Activate(Fill(credit).gameObject);
        }

        // ---- Challenge ------------------------------------------------------------------------------------------

        // The endless run: plain curves that reach both speed-ups, the pieces it makes by distance, blank art.
        static void ChallengeScene(StageManager stage)
        {
            ChallengeManager challenge = Make<ChallengeManager>("ChallengeManager", null);
            challenge.gameObject.AddComponent<SpriteManager2>();
            challenge.gameObject.AddComponent<AudioSource>();
            challenge.animals = Kinds.Select(kind => new ChallengeAnimalInfo { animal = AnimalPrefab(kind), makeAmount = kind == AnimalType.eRabbit1 ? 3 : 1 }).ToArray();
            challenge.levelCurves = new[] {
                new ChallengeRandMakeInfo { animalMaxNum = 3, eventAnimalNum = 5, speedUpTime_1 = 10, speedUpAnimal_1 = 0.5f, speedUpScroll_1 = 0.2f,
                    speedUpTime_2 = 20, speedUpAnimal_2 = 1, speedUpScroll_2 = 0.4f,
                    objects = new[] { new ChallengeObject { obj = ObjectType.eFlower1, makeAmount = 1 } } },
                new ChallengeRandMakeInfo { startDistace = 100, animalMaxNum = 4, eventAnimalNum = 5, AddLevel_byTime = 0.01f,
                    objects = new[] { new ChallengeObject { obj = ObjectType.eGrass1, makeAmount = 1 } } } };
            challenge.makeTimeCurve = new AnimationCurve(new Keyframe(0, 3), new Keyframe(100, 1));
            challenge.items = new[] { new ChallengeItem { type = ItemType.eBoom, makeAmount = 1 } };
            challenge.objBackTree = Enumerable.Range(0, 8).Select(i => Engine.Prefab(Part<MeshRenderer>("objBackTree" + i, null).gameObject)).ToArray();
            challenge.objOnGround = Enum.GetNames(typeof(ObjectType)).Select(n => Engine.Prefab(Part<MeshRenderer>(n, null).gameObject)).ToArray();
            UFO ufo = Make<UFO>("UFO");
            Body(ufo.gameObject, typeof(BoxCollider));
            Make("light", ufo.transform, typeof(MeshRenderer));
            ufo.layerMask = ~0;
            challenge.UFO = Engine.Prefab(Fill(ufo));
            ScrollBoost rocket = Make<ScrollBoost>("objScrollBoost");
            Body(rocket.gameObject, typeof(BoxCollider));
            challenge.objScrollBoost = Engine.Prefab(rocket);
            challenge.bigTarget = Engine.Prefab(Make("bigTarget", null, typeof(Target), typeof(BoxCollider), typeof(MeshRenderer)));
            Fill(challenge);

            MakeHelp_Challenge help = Make<MakeHelp_Challenge>("MakeHelp_Challenge");
            // the helps stand apart: MakeHelp_Challenge destroys itself in the frame it shows the second
            help.gameObj_Rocket = Help("helpRocket", null, "Hit the rocket to fly ahead!", false).gameObject;
            help.gameObj_UFO = Help("helpUFO", null, "Hit the UFO: its beam catches the animals.", false).gameObject;
            foreach (Component c in new Component[] { challenge, help }) Engine.Activate(c.gameObject);
        }

        // The Challenge tutorial: no animals come of themselves; a lesson's animals stand where the lesson aims,
        // each group shown by its lesson.
        static void TutorialScene(StageManager stage)
        {
            ChallengeTu tutorial = Make<ChallengeTu>("ChallengeTu");
            Vector3[][] groups = {
                new[] { new Vector3(-3, 2, 0), new Vector3(3, 2, 0) },
                new[] { new Vector3(0, 3.5f, 0), new Vector3(0, 0.8f, 0) },
                new[] { new Vector3(-3, 3.5f, 0), new Vector3(3, 0.8f, 0) },
                new[] { new Vector3(2, 2, 0) },
                new[] { new Vector3(-2, 2, -4) } };
            for (int g = 0; g < groups.Length; g++)
            {
                GameObject group = Make("_animals" + g, tutorial.transform);
                foreach (Vector3 at in groups[g])
                {
                    Animal animal = Standing(AnimalType.eRabbit1, at, group.transform);
                    animal.speed = 0;
                    animal.gameObject.active = false;
                }
                group.active = false;
                typeof(ChallengeTu).GetField("_animals" + g).SetValue(tutorial, group);
            }
            Fill(tutorial);
            Parts(tutorial._button, "text");
            Engine.Activate(tutorial.gameObject);
        }

        public const float AppleTime = 20f;

        // A body of the field: it stays where it is put, frozen, until a hit frees it.
        static void Body(GameObject go, Type shape)
        {
            go.AddComponent(shape);
            (go.GetComponent<Rigidbody>() ?? go.AddComponent<Rigidbody>()).constraints = RigidbodyConstraints.FreezeAll;
            if (!go.GetComponent<Renderer>()) go.AddComponent<MeshRenderer>();
        }

        static Animal Standing(AnimalType type, Vector3 position, Transform parent)
        {
            Animal animal = Fill(Make<Animal>("animal_" + type, parent));
            animal.type = type;
            Body(animal.gameObject, typeof(MeshCollider));
            animal.transform.position = position;
            animal.transform.rotation = Quaternion.Euler(270, 0, 0);
            return animal;
        }

        static Fruit FruitOf(FruitType type, Transform parent)
        {
            Fruit fruit = Fill(Make<Fruit>("fruit_" + type, parent));
            fruit.type = type;
            if (type == FruitType.Apple) fruit.gameObject.tag = "Apple";
            Body(fruit.gameObject, typeof(SphereCollider));
            return fruit;
        }

        static BossBullet Bullet(bool empty)
        {
            BossBullet bullet = Make<BossBullet>(empty ? "bulletEmptyObj" : "bulletObj");
            bullet.emptyBullet = empty;
            Body(bullet.gameObject, typeof(SphereCollider));
            return Engine.Prefab(bullet);
        }

        // The helps that show on the way: the controls on the first stage, then the cherries, the upgrade and the
        // second throw after the next clears, and Challenge opening with the second chapter.
        static void StageHelps(int book, int stage)
        {
            GameObject helps = Make("Helps");
            if (book == 0 && stage == 1)
            {
                Help("helpControl", helps.transform, "Tilt to move the red dot onto an animal,@touch the screen to release the veggie.", true);
                Tutorial tutorial = Fill(Make<Tutorial>("Tutorial", helps.transform));
                tutorial.showControl1 = true;
            }
            else if (book == 0 && stage == 2)
                Fill(Make<ThrowGet>("ThrowGet", helps.transform)).helpBox = Help("helpCherry", helps.transform, "A gift of 50 cherries!", false);
            else if (book == 0 && stage == 3)
                Fill(Make<ThrowUpgrade>("ThrowUpgrade", helps.transform)).helpBox = Help("helpUpgrade", helps.transform, "Upgrade your throw with cherries.", false);
            else if (book == 0 && stage == 4)
            {
                RecommendThrow recommend = Make<RecommendThrow>("RecommendThrow", helps.transform);
                recommend.helpBox0 = Help("helpThrow0", helps.transform, "Try a new throw!", true);
                recommend.helpBox1 = Help("helpThrow1", helps.transform, "Choose your throw in the slots.", true);
            }
            else if (book == 1 && stage == 12)
            {
                ChallengeOpen open = Make<ChallengeOpen>("ChallengeOpen", helps.transform);
                open.helpBox = Help("helpChallenge", helps.transform, V3Manager._ChallengeLock, false);
                Parts(open.helpBox, "challenge");
            }
            Engine.Activate(helps);
        }

        // A help box; one its controller shows later stays inactive until then.
        static HelpBox Help(string name, Transform parent, string text, bool shown)
        {
            HelpBox help = Fill(Make<HelpBox>(name, parent));
            help.eng_text = help.jap_text = text;
            if (!shown) help.gameObject.SetActiveRecursively(false);
            return help;
        }

        // An animal of the stage: it walks kinematic, frozen, until a hit frees its body.
        public static Animal AnimalPrefab(AnimalType type)
        {
            Animal animal = Make<Animal>("animal_" + type);
            animal.type = type;
            animal.speed = 1.5f;
            // a big animal's target, which the Challenge makes big
            if (new[] { AnimalType.eLion, AnimalType.eTiger, AnimalType.eRhino, AnimalType.eGiraffe1 }.Contains(type))
                Make("target", animal.transform, typeof(Target), typeof(BoxCollider), typeof(MeshRenderer));
            Body(animal.gameObject, typeof(MeshCollider));
            return Engine.Prefab(Fill(animal));
        }

        // ---- Menu -----------------------------------------------------------------------------------------------

        // The chapters' costs in cherries, and the stages' types, chapter by chapter.
        public static readonly int[] ChapterCost = { 10, 500, 1000, 2000, 3000, 5000 };
        public static readonly StageType[] ChapterStages = {
            StageType.eDefence, StageType.eDefence, StageType.eDownAll, StageType.eDefence, StageType.eQuickQuick, StageType.eDefence,
            StageType.eDownAll, StageType.eBoss, StageType.eQuickQuick, StageType.eDownAll, StageType.eDefence, StageType.eDefence };

        static void MenuScene()
        {
            Menu menu = Make<Menu>("Menu");
            menu.menuBGMAudio = Engine.Prefab(Make("menuBGMAudio", null, typeof(AudioSource)));
            menu.menuBGMAudio.tag = "BGM";
            Fill(menu);
            foreach (UIButton button in new[] { menu.buttonPlay, menu.buttonChallenge, menu.buttonCollection, menu.buttonOption, menu.buttonUpgrade, menu.buttonExit, menu.buttonCredits })
                Parts(button, "text");

            BookSelect book = Make<BookSelect>("BookSelect");
            book.chapterCost = ChapterCost;
            book.bookAudio = Engine.Prefab(Make("bookAudio", null, typeof(AudioSource)));
            book.scrollItem = Engine.Prefab(Make<UIListItemContainer>("scrollItem"));
            Parts(book.scrollItem, "button", "button/page:PackedSprite", "button/count", "button/open:UIButton", "button/open/coin", "button/open/text",
                "button/star count", "button/score", "button/lock", "button/star:PackedSprite", "button/medal");
            book.scrollList = Part<UIScrollList>("scrollList", book.transform);
            Fill(book);
            Parts(book.buttonBack, "text");
            StarBookEffect stars = Make<StarBookEffect>("StarBookEffect", book.transform);
            stars.gameObject.AddComponent<SpriteManager2>();
            stars.bookSelect = book;

            LevelSelect level = Make<LevelSelect>("LevelSelect");
            level.stageInfo = Enumerable.Range(0, 72).Select(i => new StageInfo { type = ChapterStages[i % 12] }).ToArray();
            level.itemObj = Engine.Prefab(Part<UIButton>("itemObj", null));
            Parts(level.itemObj, "info:PackedSprite", "back", "text", "star:PackedSprite", "medal0", "medal1");
            Fill(level);
            Parts(level.buttonBack, "text");

            MenuRabbit rabbit = Make<MenuRabbit>("MenuRabbit");
            foreach (Component c in new Component[] { menu, book, level, rabbit }) Engine.Activate(c.gameObject);
        }
    }
}
