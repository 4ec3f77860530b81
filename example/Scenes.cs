/*
 * The three scenes the game names, built in code as the engine would load them from its scene
 * files: the objects the scripts look up, with the fields the inspector would set and the buttons
 * wired to the handlers the scripts offer. Each root is built inactive, its fields set, then
 * activated. Level 1 holds one small room and level 25 the tutorial room; levels 16 and 18 hold the
 * objects their set-up switches on. The other levels' rooms are scene content the first commit does
 * not have.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Purchasing;
using UnityEngine.UI;

/// <summary>
/// Builds the object trees of three named scenes. Register maps each name to a builder. Each
/// builder creates its roots through the helpers Root, Obj, Pic, Btn and Label, then fills
/// component fields directly or through Set. It wires button clicks to methods of components made
/// in the same builder. Panels and hidden props start inactive, and the scripts switch them on.
/// Sprites come from the shared Assets cache, and each builder call makes new objects.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // These strings must match the names used to start or load a scene, such as
        // Engine.Start("StartGame") in the player.
        Engine.RegisterScene("Init", Init);
        Engine.RegisterScene("StartGame", StartGame);
        Engine.RegisterScene("EscapeClass", EscapeClass);
    }

    static GameObject Root(string name)
    {
        var go = new GameObject(name);
        // Unity holds back Awake and OnEnable of components added to an inactive object until it
        // is activated, so each builder can set fields before any script runs.
        go.SetActive(false);
        return go;
    }

    static GameObject Obj(string name, GameObject parent, bool active = true)
    {
        var go = new GameObject(name);
        // Passing false keeps the local position as it is, instead of recomputing it to hold the
        // world position.
        go.transform.SetParent(parent.transform, false);
        go.SetActive(active);
        return go;
    }

    static GameObject Pic(string name, GameObject parent, bool active = true, string sprite = null)
    {
        var go = Obj(name, parent, active);
        // Assets.Sprite uses the name as a dictionary key, so a null name leaves the image empty
        // instead of going through the cache.
        go.AddComponent<Image>().sprite = sprite == null ? null : Assets.Sprite(sprite);
        return go;
    }

    static Button Btn(string name, GameObject parent, UnityAction click, bool active = true)
    {
        // Every button gets an Image through Pic, and several builders below rely on
        // GetComponent<Image> finding one on it.
        var button = Pic(name, parent, active).AddComponent<Button>();
        // With a null click the button has no listener. Callers such as Icon and TipBtn attach one
        // later, once the component it calls exists.
        if (click != null) button.onClick.AddListener(click);
        return button;
    }

    static Text Label(string name, GameObject parent, bool active = true)
    {
        return Obj(name, parent, active).AddComponent<Text>();
    }

    // A private [SerializeField] the inspector would set.
    static void Set(object target, string field, object value)
    {
        // Searches only non-public instance fields of the runtime type. Public fields are assigned
        // directly elsewhere in this class.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }

    static void OnEnter(GameObject go, UnityAction enter)
    {
        var entry = new EventTrigger.Entry();
        // The event data is dropped, because enter takes no arguments.
        entry.callback.AddListener(data => enter());
        go.AddComponent<EventTrigger>().triggers.Add(entry);
    }

    static void Init()
    {
        var root = Root("GameManager");
        var game = root.AddComponent<GameManager>();
        game.tipDataAll = Assets.Tips();
        game._levelIconGrounp = Assets.LevelIcons();
        game._MergeItemGrounp = Assets.Merge();
        // Image and ClickQuan are added to the object Engine.Prefab returns, which is the same
        // object stored in game.quan.
        game.quan = Engine.Prefab(new GameObject("quan"));
        game.quan.AddComponent<Image>();
        game.quan.AddComponent<ClickQuan>();
        root.AddComponent<NativeShare>();
        var sound = root.AddComponent<SoundManager>();
        sound.bgm = Obj("bgm", root).AddComponent<AudioSource>();
        sound.bgm2 = Obj("bgm2", root).AddComponent<AudioSource>();
        sound.effect = Obj("effect", root).AddComponent<AudioSource>();
        // Makes one SoundData per SoundType value, each with a clip named after that value, so
        // every sound type has an entry.
        root.AddComponent<SoundRegister>().soundList = System.Enum.GetValues<SoundType>()
            .Select(t => new SoundData { soundType = t, audioClip = new AudioClip(t.ToString()) }).ToList();
        root.AddComponent<AchievementManager>().achievement = Assets.Achievements();
        root.AddComponent<ItemManager>().itemDataAll = Assets.Items();
        root.AddComponent<LocalizationManager>().languageData = Assets.Languages();
        var change = root.AddComponent<PeopleChange>();
        change.sprites = Assets.People();
        var people = root.AddComponent<PeoPleManager>();
        // Each of the five names is both a public field of PeopleChange and a private field of
        // PeoPleManager. One empty PeopleDataGrounp per name goes into both fields, so the two
        // components share the same instance for that group.
        foreach (var group in new[] { "NanZhu", "NvZhu", "NanEr", "NvEr", "Npc" })
        {
            var data = ScriptableObject.CreateInstance<PeopleDataGrounp>();
            data.peoplesList = new System.Collections.Generic.List<PeopleData>();
            // GetField without flags finds only public fields, which is why the PeoPleManager side
            // goes through Set.
            typeof(PeopleChange).GetField(group).SetValue(change, data);
            Set(people, group, data);
        }
        var ads = root.AddComponent<AdmobInterface>();
        // The adTest4399 field gets a component added to the same root.
        ads.adTest4399 = root.AddComponent<AdTest4399>();
        root.SetActive(true);
    }

    static void StartGame()
    {
        var canvas = Root("Canvas");
        var start = canvas.AddComponent<StartGame>();

        // Every panel starts inactive. The buttons below open them through StartGame.OpenPanel or
        // through the panels' own handlers.
        var startPanelGo = Pic("StartPanel", canvas, false);
        var startPanel = startPanelGo.AddComponent<StartPanel>();
        var choiceGo = Pic("ChoicePanel", canvas, false);
        var choice = choiceGo.AddComponent<ChoicePanel>();
        start.startPanel = startPanelGo;
        start.choicePanel = choiceGo;
        startPanel.choicePanel = choiceGo;
        Btn("StartBtn", startPanelGo, startPanel.OnStartBtn);
        var soundBtn = Btn("SoundBtn", startPanelGo, startPanel.OnSoundBtn);
        startPanel.sound = soundBtn.GetComponent<Image>();
        startPanel.soundOff = Pic("SoundOff", soundBtn.gameObject);
        // OverBtn gets no listener and a disabled Button. StartGame receives the object and its
        // OverMask child.
        var over = Btn("OverBtn", startPanelGo, null);
        over.enabled = false;
        start.over = over.gameObject;
        start.mask = Pic("OverMask", over.gameObject);

        choice.nextBtn = Btn("NextBtn", choiceGo, choice.OnNextBtn);
        choice.lastBtn = Btn("LastBtn", choiceGo, choice.OnLastBtn);
        choice.text = Label("PageText", choiceGo);
        choice.contentTrans = Obj("Contents", choiceGo).transform;
        choice.contentPrefab = ContentPrefab();
        choice.configBtn = Btn("ConfigBtn", choiceGo, null);
        choice.redPoint = Pic("RedPoint", choiceGo);
        // ChoicePanel.OnBackBtn runs first, and only then does StartGame open the start panel.
        Btn("BackBtn", choiceGo, () => { choice.OnBackBtn(); start.OpenPanel(startPanelGo); });
        Btn("StartAniBtn", choiceGo, choice.OnStartAni);
        Btn("EndAniBtn", choiceGo, choice.OnEndAni);

        var configGo = Pic("ConfigPanel", canvas, false);
        var config = configGo.AddComponent<ConfigPanel>();
        choice.config = configGo;
        config.startPanel = startPanelGo;
        config.choicePanel = choiceGo;
        config.image = configGo.GetComponent<Image>();
        // Gang and Gang2 are hidden children of BgmBtn and EffectBtn, whose clicks go to OnBgmBtn
        // and OnEffectBtn.
        config.gang = Pic("Gang", Btn("BgmBtn", configGo, config.OnBgmBtn).gameObject, false);
        config.gang2 = Pic("Gang2", Btn("EffectBtn", configGo, config.OnEffectBtn).gameObject, false);
        config.playWayPanel = Pic("PlayWayPanel", configGo, false);
        Btn("CloseBtn", config.playWayPanel, config.playWayPanel.AddComponent<PlayWayPanel>().Close);
        var help = Obj("Text", config.playWayPanel);
        help.AddComponent<Text>();
        help.AddComponent<LocalizationText>().key = "游戏介绍";
        Btn("HelpBtn", configGo, config.OnPlayWay);
        Btn("PlayWayBtn", configGo, config.OnPlayWayBtn);
        Btn("CommentBtn", configGo, config.OnComment);
        Btn("BackBtn", configGo, config.OnBack);
        Btn("CloseBtn", configGo, () => config.CloseBtn(configGo));
        var iap = configGo.AddComponent<IAPManager>();
        iap.wait = Pic("Wait", configGo, false);
        // The button's own listener shows IAPManager's wait picture. The IAPButton on the same
        // object handles the purchase of the removeads product and reports completion or failure
        // to the two IAPManager handlers.
        var removeAds = Btn("RemoveAdsBtn", configGo, iap.ShowWait).gameObject.AddComponent<IAPButton>();
        removeAds.productId = "removeads";
        removeAds.onPurchaseComplete.AddListener(iap.OnPuchaseComplete1);
        removeAds.onPurchaseFailed.AddListener(iap.OnPuchaseFail);
        var languageGo = Obj("Language", configGo);
        var language = languageGo.AddComponent<ChangeLanguage>();
        // These five buttons use the same codes, in the same order, as the language files
        // Assets.Languages loads.
        Btn("CN", languageGo, language.ChangeChinese);
        Btn("CT", languageGo, language.ChangeChineseT);
        Btn("EN", languageGo, language.ChangeEnglish);
        Btn("JP", languageGo, language.ChangeJapanese);
        Btn("KR", languageGo, language.ChangeKorean);

        var achievementGo = AchievementPanel(canvas, start);
        choice.achievementPanel = achievementGo;
        // ChoicePanel's handler runs before StartGame opens the gallery.
        Btn("AchievementBtn", choiceGo, () => { choice.OnAchievementBtn(); start.OpenPanel(achievementGo); });
        var itemGo = ItemPanel(canvas, start);
        Btn("ItemBtn", choiceGo, () => start.OpenPanel(itemGo));
        var people = PeoplePanel(canvas, start);
        // Opens people group 1, after ChoicePanel's handler.
        Btn("PeopleBtn", choiceGo, () => { choice.OnPeopleBtn(); people.Show(1); });
        canvas.SetActive(true);
    }

    static GameObject ContentPrefab()
    {
        // Both the page prefab and the star prefab come from Engine.Prefab. The six level slots
        // are children of the page prefab, and all six share the one star prefab.
        var prefab = Engine.Prefab(new GameObject("Content"));
        var star = Engine.Prefab(new GameObject("Star"));
        star.AddComponent<Image>();
        // levels[n - 1] holds the slot named level n, so levels[0] is level1. Its Lock picture is
        // visible, while Qiao and Question start hidden.
        prefab.AddComponent<Content>().levels = Enumerable.Range(1, 6).Select(n =>
        {
            var go = Pic("level" + n, prefab);
            go.AddComponent<Button>();
            var level = go.AddComponent<Level>();
            level.image = go.GetComponent<Image>();
            level.panel = Pic("Lock", go);
            level.Qiao = Pic("Qiao", go, false);
            level.question = Pic("Question", go, false);
            level.starPrefab = star;
            level.starContent = Obj("Stars", go).transform;
            level.start = Assets.Sprite("star");
            return level;
        }).ToArray();
        return prefab;
    }

    static GameObject AchievementPanel(GameObject canvas, StartGame start)
    {
        var panelGo = Pic("AchievementPanel", canvas, false);
        var panel = panelGo.AddComponent<AchievementPanel>();
        // BigImagePanel and AchievementTip are hidden overlays, each with its own close button.
        // Every icon receives both, as panel1 and panel2.
        var big = Pic("BigImagePanel", panelGo, false);
        panel.imgae = Pic("BigImage", big).GetComponent<Image>();
        Btn("CloseBtn", big, () => start.ClosePanel(big));
        var tipGo = Pic("AchievementTip", panelGo, false);
        panel.tip = tipGo.AddComponent<AchievementTip>();
        panel.tip.getTipBtn = Btn("GetTipBtn", tipGo, null).gameObject;
        panel.tip.showText = Obj("ShowText", tipGo, false);
        panel.tip.text = Label("TipText", panel.tip.showText);
        Btn("CloseBtn", tipGo, () => start.ClosePanel(tipGo));
        panel.text = Label("PageText", panelGo);
        panel.AchievementNum = Label("AchievementNum", panelGo);
        panel.lastBtn = Btn("LastBtn", panelGo, panel.OnLast).gameObject;
        panel.nextBtn = Btn("NextBtn", panelGo, panel.OnNext).gameObject;
        // Two pages of twelve icons give 24 slots, named Achievement1 to Achievement12 on each
        // page.
        var pages = Pages(panelGo, page => page.AddComponent<AchievementContent>().achevementIcons = Enumerable.Range(1, 12).Select(n =>
        {
            var icon = Icon("Achievement" + n, page).AddComponent<AchevementIcon>();
            // The click is attached here because AchevementIcon exists only after Icon has made
            // the button without a listener.
            icon.GetComponent<Button>().onClick.AddListener(icon.OnClick);
            icon.image = icon.GetComponent<Image>();
            // Returns the Question picture that Icon made as the slot's only child.
            icon.question = icon.transform.Find("Question").gameObject;
            icon.achievementPanel = panel;
            icon.panel1 = big;
            icon.panel2 = tipGo;
            return icon;
        }).ToArray());
        panel.content1 = pages[0];
        panel.content2 = pages[1];
        Btn("CloseBtn", panelGo, () => start.ClosePanel(panelGo));
        return panelGo;
    }

    // The two pages a gallery slides between, each filled by fill.
    static Transform[] Pages(GameObject panel, System.Action<GameObject> fill)
    {
        // Returns Content1 and then Content2, the order callers store as content1 and content2.
        return new[] { "Content1", "Content2" }.Select(name =>
        {
            var page = Obj(name, panel);
            fill(page);
            return page.transform;
        }).ToArray();
    }

    // A gallery slot: a button with its question mark.
    static GameObject Icon(string name, GameObject page)
    {
        var go = Btn(name, page, null).gameObject;
        Pic("Question", go);
        return go;
    }

    static GameObject ItemPanel(GameObject canvas, StartGame start)
    {
        var panelGo = Pic("ItemPanel", canvas, false);
        var panel = panelGo.AddComponent<ItemPanel>();
        // Unlike the achievement panel, the big image sits directly on ItemPanel, with no overlay
        // or close button of its own.
        panel.imgae = Pic("BigImage", panelGo).GetComponent<Image>();
        panel.text = Label("PageText", panelGo);
        panel.ItemNum = Label("ItemNum", panelGo);
        panel.lastBtn = Btn("LastBtn", panelGo, panel.OnLast).gameObject;
        panel.nextBtn = Btn("NextBtn", panelGo, panel.OnNext).gameObject;
        // ItemContent also stores its twelve icons in a field named achevementIcons.
        var pages = Pages(panelGo, page => page.AddComponent<ItemContent>().achevementIcons = Enumerable.Range(1, 12).Select(n =>
        {
            var icon = Icon("Item" + n, page).AddComponent<ItemIcon>();
            icon.GetComponent<Button>().onClick.AddListener(icon.Show);
            icon.image = icon.GetComponent<Image>();
            icon.question = icon.transform.Find("Question").gameObject;
            icon.itemPanel = panel;
            return icon;
        }).ToArray());
        panel.content1 = pages[0];
        panel.content2 = pages[1];
        Btn("CloseBtn", panelGo, () => start.ClosePanel(panelGo));
        return panelGo;
    }

    static PeoplePanel PeoplePanel(GameObject canvas, StartGame start)
    {
        var panelGo = Pic("PeoplePanel", canvas, false);
        var panel = panelGo.AddComponent<PeoplePanel>();
        panel.text = Label("PageText", panelGo);
        panel.ItemNum = Label("PeopleNum", panelGo);
        panel.lastBtn = Btn("LastBtn", panelGo, panel.OnLast).gameObject;
        panel.nextBtn = Btn("NextBtn", panelGo, panel.OnNext).gameObject;
        // Each page holds a single PeopleIcon with its own Image, not a grid of slots.
        var pages = Pages(panelGo, page => page.AddComponent<PeopleIcon>().image = page.AddComponent<Image>());
        panel.content1 = pages[0];
        panel.content2 = pages[1];
        for (int i = 1; i <= 5; i++)
        {
            // A for-loop variable is shared by every iteration, so without this copy each button
            // would call Show(6). With it, Group3 calls Show(3).
            int group = i;
            Btn("Group" + i, panelGo, () => panel.Show(group));
        }
        Btn("CloseBtn", panelGo, () => start.ClosePanel(panelGo));
        return panel;
    }

    static void EscapeClass()
    {
        // Canvas2 is built and activated first, so its CanvasScaler is already in place when
        // UIGameManager receives it as otherCanvas.
        var other = Root("Canvas2");
        other.AddComponent<CanvasScaler>();
        other.SetActive(true);
        var canvas = Root("Canvas");
        canvas.AddComponent<CanvasScaler>();
        var ui = canvas.AddComponent<UIGameManager>();
        ui.otherCanvas = other.GetComponent<CanvasScaler>();
        // gamePanelArray[0] is Level1 and gamePanelArray[24] is Level25.
        ui.gamePanelArray = Enumerable.Range(1, 25).Select(n => LevelPanel(n, canvas)).ToArray();
        ui.title = Obj("Title", canvas);
        ui.levelText = Label("LevelText", ui.title);
        ui.text = Label("Text", canvas);
        ui.leftBtn = Btn("LeftBtn", canvas, ui.OnLeft).gameObject;
        ui.rightBtn = Btn("RightBtn", canvas, ui.OnRight).gameObject;
        Btn("BackBtn", canvas, ui.OnBackBtn);
        Btn("ShareBtn", canvas, ui.OnShare);
        Btn("SkipBtn", canvas, ui.WathchAdsJumpNext);

        var packGo = Obj("ItemPack", canvas, false);
        var pack = packGo.AddComponent<ItemPack>();
        ui.ItemPack = packGo;
        // The six normal grids and the one merge grid differ by their Constant tags. All of them
        // are children of the pack, whose own transform is DragTrans.
        pack.itemGrids = Enumerable.Range(1, 6).Select(n => Grid<ItemGrid>("Grid" + n, packGo, Constant.NormalItem)).ToArray();
        pack.mergeItem = Grid<MergeItemGrid>("MergeGrid", packGo, Constant.MergeItem);
        pack.DragTrans = packGo.transform;
        pack.tip = Pic("FullTip", packGo, false);

        ui.tipPanel = Pic("TipPanel", canvas, false);
        ui.tipPanel.AddComponent<TipPanel>().itemImage = Pic("ItemImage", ui.tipPanel).GetComponent<Image>();
        ui.loadPanel = Pic("LoadingPanel", canvas, false);
        ui.loadPanel.AddComponent<LoadingPanel>();

        ui.getTipPanel = Pic("GetTipPanel", canvas, false);
        var hint = ui.getTipPanel.AddComponent<GetTipPanel>();
        // TipBtn is made without a listener and gets ShowTIp.Show once that component exists.
        // ShowTIp reaches the panel through getTip.
        var tipBtn = Btn("TipBtn", ui.getTipPanel, null);
        var show = tipBtn.gameObject.AddComponent<ShowTIp>();
        show.getTip = hint;
        tipBtn.onClick.AddListener(show.Show);
        var gongBtn = Btn("GongBtn", ui.getTipPanel, hint.OnGong);
        var tipContent = Pic("TipContent", ui.getTipPanel, false);
        tipContent.AddComponent<TipCOntent>().text = Label("Text", tipContent);
        var gongContent = Pic("GongContent", ui.getTipPanel, false);
        hint.gongImage = gongContent.GetComponent<Image>();
        hint.gongText = Label("Text", gongContent);
        // The two arrays list buttons and contents in matching order: TipBtn with TipContent, and
        // GongBtn with GongContent.
        hint.hideItem = new[] { tipBtn.gameObject, gongBtn.gameObject };
        hint.ShowItem = new[] { tipContent, gongContent };
        hint.mask = Pic("Mask", ui.getTipPanel);
        Btn("CloseBtn", ui.getTipPanel, () => ui.ClosePanel(ui.getTipPanel));
        // HintBtn is the only object here that opens GetTipPanel. Its CloseBtn closes it through
        // the same UIGameManager.
        Btn("HintBtn", canvas, () => ui.OpenPanel(ui.getTipPanel));

        // Success and Failed are built alike, each with two images and a hidden IsNew marker kept
        // on UIGameManager. They differ only in their buttons.
        ui.SuccessPanel = Pic("Success", canvas, false);
        ui.success = ui.SuccessPanel.AddComponent<Success>();
        ui.success.achievementImage = Pic("AchievementImage", ui.SuccessPanel).GetComponent<Image>();
        ui.success.normalImage = Pic("NormalImage", ui.SuccessPanel).GetComponent<Image>();
        ui.successIsNew = Pic("IsNew", ui.SuccessPanel, false);
        Btn("NextBtn", ui.SuccessPanel, ui.Next);
        Btn("ShareBtn", ui.SuccessPanel, ui.OnShare);
        ui.FailedPanel = Pic("Failed", canvas, false);
        ui.failed = ui.FailedPanel.AddComponent<Failed>();
        ui.failed.achievementImage = Pic("AchievementImage", ui.FailedPanel).GetComponent<Image>();
        ui.failed.normalImage = Pic("NormalImage", ui.FailedPanel).GetComponent<Image>();
        ui.failedIsNew = Pic("IsNew", ui.FailedPanel, false);
        Btn("ResetBtn", ui.FailedPanel, ui.Reset);
        Btn("BackBtn", ui.FailedPanel, ui.OnBackBtn);

        ui.TutorialPanel = Pic("TutorialPanel", canvas, false);
        var tutorial = ui.TutorialPanel.AddComponent<TutorialPanel>();
        // Eleven hidden pictures followed by the hidden EnterBtn make twelve entries, so EnterBtn
        // sits at index 11.
        tutorial.gameObjects = new[] { "badBeer", "beer", "JianDao", "Item", "HandItem", "bg", "Quan", "Hand", "position1", "position2", "itemPack" }
            .Select(n => Pic(n, ui.TutorialPanel, false)).Append(Btn("EnterBtn", ui.TutorialPanel, tutorial.OnEnterBtn, false).gameObject).ToArray();
        tutorial.text = Label("Text", ui.TutorialPanel, false);

        ui.first = Pic("First", canvas, false);
        // FirstPanel gets six figures and Over gets nine, in the order listed.
        ui.first.AddComponent<FirstPanel>().gameObjects = Actors(ui.first, "XiaoHuang", "XiaoHuangTurn-", "XiaoHuangRun-", "XiaoHuangRunEnd", "Teacher", "TeacherRun-");
        ui.over = Pic("Over", canvas, false);
        ui.over.AddComponent<Over>().gameObjects = Actors(ui.over, "XiaoHuang", "WeakMen", "MuscleMen", "XiaoHuangRun-", "WeakMenRun-", "MuscleMenRun-", "XiaoHuangRunEnd", "Teacher", "TeacherRun-");
        canvas.SetActive(true);
    }

    /// <summary>
    /// One builder serves ItemGrid and MergeItemGrid, since the constraint accepts ItemGrid or any
    /// subclass with a parameterless constructor.
    /// </summary>
    static T Grid<T>(string name, GameObject parent, string tag) where T : ItemGrid, new()
    {
        var go = Pic(name, parent);
        go.tag = tag;
        var grid = go.AddComponent<T>();
        grid.icon = Pic("Icon", go, false).GetComponent<Image>();
        return grid;
    }

    // The figures of a cut scene; a name ending in '-' starts hidden. The run's end lies to the right.
    static GameObject[] Actors(GameObject panel, params string[] names)
    {
        return names.Select(n =>
        {
            // For example, "XiaoHuangRun-" makes a hidden XiaoHuangRun object with the
            // XiaoHuangRun sprite, and "XiaoHuangRunEnd" is shown and moved to x 1000.
            // "TeacherRun-" ends in '-', not End, so it stays at the origin.
            var go = Pic(n.TrimEnd('-'), panel, !n.EndsWith("-"), n.TrimEnd('-'));
            if (n.EndsWith("End")) go.transform.localPosition = new Vector3(1000, 0, 0);
            return go;
        }).ToArray();
    }

    static GameObject LevelPanel(int n, GameObject canvas)
    {
        var panel = Obj("Level" + n, canvas, false);
        var scene = panel.AddComponent<Scene>();
        // Each background uses the sprite bg plus the level number, bg1 to bg25. The room's props
        // are children of this background.
        scene.bg = Pic("Bg", panel, true, "bg" + n);
        if (n == 1) Room(scene);
        if (n == 25) TutorialRoom(scene);
        if (n == 16) scene.gameObjects = new[] { Pic("QiFei", scene.bg, false) };
        if (n == 18) scene.gameObjects = new[] { "CloderL", "CloderR", "CloderL2" }.Select(name => Pic(name, scene.bg, false)).ToArray();
        return panel;
    }

    // Level 1: two things to pick up that merge into the door's handle, the door that wins; the
    // hammer used on the door loses.
    static void Room(Scene scene)
    {
        // The door's click goes to Door.ActionS2, and its pointer entry goes to EnterAction.
        var door = Door<Door>(scene, action => action.ActionS2);
        var hero = Pic("XiaoHuang", scene.bg, true, "男主1");
        // The hero's ShowPeoPle gets PeopleType.NanZhu, the same name as the first people group
        // Init creates.
        hero.AddComponent<ShowPeoPle>().peopleType = PeopleType.NanZhu;
        var chui = Pic("XiaoHuangChui2", scene.bg, false);
        chui.AddComponent<CanvasGroup>();
        // Thirteen entries in a fixed order, starting with the door and the hero. The pickables
        // take their sprites from ids 124, 125 and 114.
        scene.gameObjects = new[]
        {
            door, hero, Pic("MenBa", scene.bg), Pic("MenBa2", scene.bg, false), Pic("DoorOpen", scene.bg, false), Pic("YinYing1", scene.bg),
            Pic("YinYing4", scene.bg, false), Pic("XiaoHuangBack2", scene.bg, false), Pickable("Rope", scene.bg, 124), Pickable("Stick", scene.bg, 125),
            Pickable("Chui", scene.bg, 114), chui, Pic("XiaoHuangDian", scene.bg, false),
        };
    }

    // A door the pointer enters with an item, and clicks.
    static GameObject Door<T>(Scene scene, System.Func<T, UnityAction> click) where T : BaseProp, new()
    {
        // Every door is named Door and shows the door sprite, whatever component type T adds.
        var door = Pic("Door", scene.bg, true, "door");
        door.AddComponent<CanvasGroup>();
        var action = door.AddComponent<T>();
        OnEnter(door, action.EnterAction);
        // click chooses which method of the new component handles the click, so one helper serves
        // Door with ActionS2 and DoorS25 with Action.
        door.AddComponent<Button>().onClick.AddListener(click(action));
        return door;
    }

    static GameObject Pickable(string name, GameObject parent, int id, PropType type = PropType.PICK)
    {
        // The picture and prop.itemSprite are the same cached sprite, item plus the id, for
        // example item101 for the key.
        var go = Pic(name, parent, true, "item" + id);
        var prop = go.AddComponent<Prop>();
        prop.id = id;
        prop.propType = type;
        prop.itemSprite = Assets.Sprite("item" + id);
        return go;
    }

    // Level 25: the key to pick up and use on the door, then the door; the steps follow along.
    static void TutorialRoom(Scene scene)
    {
        var door = Door<DoorS25>(scene, action => action.Action);
        var key = Pickable("Key", scene.bg, 101, PropType.NOTPICK);
        // The key is NOTPICK and gets its own Button wired to Key.ActionS25. The Key component is
        // added in this same statement, before its handler is taken.
        key.AddComponent<Button>().onClick.AddListener(key.AddComponent<Key>().ActionS25);
        var back = Pic("XiaoHuangBack2", scene.bg, false);
        back.AddComponent<CanvasGroup>();
        scene.gameObjects = new[] { door, key, back, Pic("XiaoHuang", scene.bg), Pic("MenBa", scene.bg), Pic("MenBa2", scene.bg, false), Pic("DoorOpen", scene.bg, false) };
        var stepsGo = Obj("Tutorial", scene.bg);
        var tutorial = stepsGo.AddComponent<Tutorial>();
        // Step1 to Step4 and the hand start hidden. end1 and end2 are the transforms of the door
        // and the key.
        tutorial.steps = Enumerable.Range(1, 4).Select(n => Pic("Step" + n, stepsGo, false)).ToArray();
        tutorial.hand = Pic("Hand", stepsGo, false);
        tutorial.end1 = door.transform;
        tutorial.end2 = key.transform;
    }
}
