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
            manager.clover_Icon = Parts<PackedSprite>(manager, "clover_Icon", 5);
            foreach (string item in new[] { "objSlotListItem", "objListItem_ResultChallenge", "objListItem_ResultSuccess", "objListItem_ResultFail",
                "objListItem_Category", "objListItem_Skill", "objListItem_Item", "objListItem_Throw" })
                typeof(V3Manager).GetField(item).SetValue(manager, Engine.Prefab(ListItem(item)));
            Fill(manager);
            Parts(manager.cherryButton, "text");
            Parts(manager.cloverButton, "text");

            ViewRanking ranking = View<ViewRanking>(root);
            Parts(ranking, "windowBack");
            Parts(ranking.objListItem, "name", "photo", "photo front", "ranking", "score", "button");
            Parts(ranking.myRanking, "back", "name", "photo", "photo front", "ranking", "score");
            ViewRecommend recommend = View<ViewRecommend>(root);
            Parts(recommend, "windowBack");
            Parts(recommend.objListItem, "button text", "name", "photo", "photo front", "button");
            ViewRankingUp rankingUp = View<ViewRankingUp>(root);
            foreach (Component user in new Component[] { rankingUp.userA, rankingUp.userB }) Parts(user, "name", "photo", "photo front", "rabbit", "score");
            Parts(rankingUp.buttonMessage, "text");
            ViewRankingWeek week = View<ViewRankingWeek>(root);
            week.itemLists = Enumerable.Range(0, 3).Select(i => Make("itemList" + i, week.transform)).ToArray();
            foreach (GameObject item in week.itemLists) Parts(item.transform, "name", "photo", "photo front", "ranking", "score");
            ViewSending sending = View<ViewSending>(root);
            Parts(sending.buttonYes, "info");
            View<ViewSlot>(root, typeof(UIScrollList));
            ViewPopup popup = View<ViewPopup>(root);
            foreach (UIButton button in new[] { popup.buttonYes, popup.buttonNo, popup.buttonOK }) Parts(button, "info");
            ViewOption option = View<ViewOption>(root);
            Parts(option.sensitivity, "scroll - Knob");
            ViewStore store = View<ViewStore>(root, typeof(UIScrollList));
            foreach (GameObject item in new[] { store.itemCherry, store.itemCherryE, store.itemClover, store.itemInfoList })
            {
                item.AddComponent<UIListItemContainer>();
                Parts(item, "bonus", "button", "button/text", "coin", "count");
            }
            ViewUpgrade upgrade = View<ViewUpgrade>(root, typeof(UIScrollList));
            View<ViewLevelUp>(root);
            View<ViewGameUI>(root);
            View<V3ScreenEffect>(root, typeof(PackedSprite));

            GameObject plugin = Make("HSPUnityPluginController", null, typeof(HSPUnityPluginController));
            Camera main = Make<Camera>("Main Camera");
            main.gameObject.tag = "MainCamera";
            LogoIntro logo = Fill(Make<LogoIntro>("LogoIntro"));
            logo.gameObject.AddComponent<GUITexture>();

            foreach (GameObject go in new[] { root, plugin, main.gameObject, logo.gameObject }) Engine.Activate(go);
        }

        // A view of the persistent root, its art and parts blank.
        static T View<T>(GameObject root, params Type[] more) where T : MonoBehaviour
        {
            GameObject go = Make(typeof(T).Name, root.transform, new[] { typeof(T), typeof(MeshRenderer) }.Concat(more).ToArray());
            System.Reflection.FieldInfo rootObj = typeof(T).GetField("rootObj");
            if (rootObj == null) return Fill(go.GetComponent<T>());
            rootObj.SetValue(go.GetComponent<T>(), Make("rootObj", go.transform));
            return Fill(go.GetComponent<T>(), go.transform.FindChild("rootObj"));
        }

        // A list row prefab with the parts the screens look for in their rows.
        static UIListItemContainer ListItem(string name)
        {
            UIListItemContainer item = Make<UIListItemContainer>(name);
            Parts(item, "best", "bonus", "button", "cherry", "coin", "coin image", "coin_", "count", "distance", "gauge", "image", "info",
                "level", "rabbit", "score", "score number", "star0", "star1", "star2", "button text", "timer", "name", "photo", "photo front", "ranking");
            return item;
        }

        // ---- Menu -----------------------------------------------------------------------------------------------

        // The chapters' costs in cherries, and the stages' types, chapter by chapter.
        public static readonly int[] ChapterCost = { 10, 500, 1000, 2000, 3000, 5000 };
        public static readonly StageType[] ChapterStages = {
            StageType.eDefence, StageType.eDefence, StageType.eDownAll, StageType.eDefence, StageType.eQuickQuick, StageType.eDefence,
            StageType.eDownAll, StageType.eDefence, StageType.eQuickQuick, StageType.eDownAll, StageType.eDefence, StageType.eBoss };

        static void MenuScene()
        {
            Menu menu = Make<Menu>("Menu");
            menu.menuBGMAudio = Engine.Prefab(Make("menuBGMAudio", null, typeof(AudioSource)));
            menu.menuBGMAudio.tag = "BGM";
            Fill(menu);
            foreach (UIButton button in new[] { menu.buttonPlay, menu.buttonChallenge, menu.buttonCollection, menu.buttonOption, menu.buttonExit, menu.buttonCredits })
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
