// The host's scenes: what the Unity scene files would hold (objects, tags, inspector values and
// button wiring), built in code whenever SceneManager.LoadScene asks for a scene.
using System;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Register hands Build to PlayerLoop as its scene builder and registers prefab builders by
/// Resources path; the helpers below make named, tagged, parented objects.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The eight names Build's switch knows; Build throws ArgumentException for any other.
    /// </summary>
    public static readonly string[] Names = { "start", "scene0", "NBackRank", "CubeLogicRank", "VoiceLogicRank", "DanShow", "rank", "NBack" };

    /// <summary>
    /// Tier names shown in the start scene's dan introduction, each covering 100 points, in order.
    /// </summary>
    static readonly string[] Tiers = { "启蒙", "平凡", "见智", "聪慧", "睿智", "千悟", "通悟", "先知" };

    public static void Register()
    {
        PlayerLoop.SceneBuilder = Build;
        // The rank board cell: its children 名次, 名字 and 段位 become scoreCell's Order, NameText and
        // ScoreText, which BoardView fills through SetModel.
        PlayerLoop.Prefab("Prefabs/rankBoard/cell", go =>
        {
            go.AddComponent<Image>();
            var cell = go.AddComponent<scoreCell>();
            Make("箭头", go).AddComponent<Image>();
            cell.Order = Label("名次", go, "");
            cell.NameText = Label("名字", go, "");
            cell.ScoreText = Label("段位", go, "");
        });
        PlayerLoop.Prefab("Prefabs/cubeLogic/Bxing/xing", go =>
        {
            // The clip that plays when broken.showVoiceStar runs on an instance of this prefab.
            go.AddComponent<AudioSource>().clip = Resources.Load<AudioClip>("Voice/show");
            go.AddComponent<broken>();
        });
        PlayerLoop.Prefab("Prefabs/guide/action", go => go.AddComponent<Animator>());
        // The clue digits of the cube board: a text in place of the digit's picture.
        for (int i = 0; i < 10; i++)
        {
            // Copied into a variable declared in the loop body, because closures over a for loop's
            // own variable all share it and would read 10 once the loop ends.
            string digit = i.ToString();
            PlayerLoop.Prefab("Prefabs/cubeLogic/Bxing/x" + i, go => go.AddComponent<Text>().text = digit);
        }
        // The N-back squares, of which one is lit a step, and the two skins of each answer button.
        for (int i = 0; i < 5; i++) PlayerLoop.Prefab("Prefabs/nback/fn" + i, go => go.AddComponent<Text>().text = "■");
        for (int i = 0; i < 2; i++)
        {
            PlayerLoop.Prefab("Prefabs/nback/position" + i, go => go.AddComponent<Text>().text = "位置");
            PlayerLoop.Prefab("Prefabs/nback/voice" + i, go => go.AddComponent<Text>().text = "语音");
        }
    }

    /// <summary>
    /// Every scene gets a GameManager object before its own objects; an unknown name still gets it
    /// and then throws.
    /// </summary>
    static void Build(string scene)
    {
        Make("GameManager").AddComponent<GameManager>();
        switch (scene)
        {
            case "start": Start(); break;
            // The scene0 script moves on to the last game in GameManager.CurrentRankGames, so the
            // loading label stays only when that list is empty.
            case "scene0": Label("加载中", Canvas(), "加载中..."); Make("scene0").AddComponent<scene0>(); break;
            // Both N-back scenes share one builder; the flag picks the ranked or the practice set.
            case "NBackRank": NBack(true); break;
            case "NBack": NBack(false); break;
            case "CubeLogicRank": CubeLogic(); break;
            case "VoiceLogicRank": VoiceLogic(); break;
            case "DanShow": DanShow(); break;
            case "rank": Rank(); break;
            default: throw new ArgumentException("no scene named " + scene);
        }
    }

    /// <summary>
    /// SetParent with false keeps the object's local values, so positions set later are relative to
    /// the parent; with a null tag, no tag is assigned.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, string tag = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        if (tag != null) go.tag = tag;
        go.SetActive(active);
        return go;
    }

    static Text Label(string name, GameObject parent, string text, string tag = null)
    {
        // The Text sits on a new child named NAME, so its path is PARENT/NAME.
        var t = Make(name, parent, tag).AddComponent<Text>();
        t.text = text;
        return t;
    }

    static TextMeshProUGUI Tmp(string name, GameObject parent, string tag)
    {
        // Text is left unset; only the practice N-back uses these.
        return Make(name, parent, tag).AddComponent<TextMeshProUGUI>();
    }

    // A panel that GameManager.Show/Hide and the fade scripts work on.
    static GameObject Panel(string name, GameObject parent, bool shown, string tag = null)
    {
        GameObject go = Make(name, parent, tag);
        var group = go.AddComponent<CanvasGroup>();
        // Hidden panels get alpha 0, which also keeps their texts out of Program.Show;
        // interactable and blocksRaycasts follow the same flag.
        group.alpha = shown ? 1 : 0;
        group.interactable = group.blocksRaycasts = shown;
        return go;
    }

    /// <summary>
    /// The caption goes on a child named Text, so it shows as NAME/Text in show output while click
    /// takes NAME.
    /// </summary>
    static Button Press(string name, GameObject parent, string caption, UnityAction onClick = null, string tag = null)
    {
        GameObject go = Make(name, parent, tag);
        go.AddComponent<Image>();
        var button = go.AddComponent<Button>();
        // Without onClick the button gets no listener here; any behaviour comes from scripts added
        // to it afterwards.
        if (onClick != null) button.onClick.AddListener(onClick);
        if (caption != null) Label("Text", go, caption);
        return button;
    }

    /// <summary>
    /// The root named Canvas, in world space, with an AudioSource; texts under it print without a
    /// place in Program.Show.
    /// </summary>
    static GameObject Canvas()
    {
        GameObject canvas = Make("Canvas");
        canvas.AddComponent<Canvas>().renderMode = RenderMode.WorldSpace;
        canvas.AddComponent<AudioSource>();
        return canvas;
    }

    static void FinishPanel()
    {
        // A root object outside the canvas; Program.Show prints no place for texts under a Finish
        // either.
        GameObject finish = Make("Finish");
        finish.AddComponent<CanvasGroup>();
        finish.AddComponent<Finish>();
        Label("完成", finish, "完成!");
    }

    // The guide mask of a tutorial: one inactive child a step, each with its event name and its text.
    static GameObject Mask<T>(GameObject canvas, string[] steps, string[] texts) where T : Component
    {
        // The mask starts hidden; Table shows Canvas/Mask through GameManager.Show when guiding,
        // and T is the scene's step controller.
        GameObject mask = Panel("Mask", canvas, false);
        mask.AddComponent<Image>();
        mask.AddComponent<MainGuide>();
        mask.AddComponent<T>();
        // Children are made in step order, so a step's index is its child index, which Target and
        // the GetChild calls below rely on; texts must be at least as long as steps, and each pair
        // here has equal counts.
        for (int i = 0; i < steps.Length; i++)
        {
            GameObject go = Make(steps[i], mask, null, false);
            go.AddComponent<Step>().EventName = steps[i];
            Label("Text", go, texts[i]);
        }
        return mask;
    }

    static void Target(GameObject mask, int step, GameObject target, ChangeShapeType shape = ChangeShapeType.ToDO)
    {
        // step is a child index of the mask, that is, an index into the steps array given to Mask.
        Step s = mask.transform.GetChild(step).GetComponent<Step>();
        s.target = (RectTransform)target.transform;
        s.ChangeShape = shape;
        s.translateType = TranslateType.Slow;
        s.time = s.scale = s.translateTime = 1;
    }

    static void Start()
    {
        // The naming panel starts shown and the level panel hidden; index.Start swaps them when a
        // userName is stored.
        Make("index").AddComponent<index>();
        Make("AD").AddComponent<AD>();
        GameObject canvas = Canvas();
        GameObject naming = Panel("起名", canvas, true);
        var input = Make("昵称", naming, "set_name").AddComponent<InputField>();
        input.placeholder = Label("Placeholder", input.gameObject, "请输入昵称");
        Button ok = Press("确定", naming, "确定");
        ok.gameObject.AddComponent<CanvasGroup>();
        ok.gameObject.AddComponent<setName>();
        GameObject level = Panel("真实水平", canvas, false);
        // index.Start finds this label by the showName tag and writes the stored name into it.
        Label("名字", level, "", "showName");
        Button start = Press("开始", level, "开始排位", GameManager.StartRank);

        GameObject tip = Panel("NoviceTip", canvas, false);
        var novice = tip.AddComponent<NoviceTip>();
        Label("Text", tip, "第一次来? 进入新手引导吧");
        Press("进入引导", tip, "进入引导", novice.EnterSelect);
        Press("跳过", tip, "跳过", novice.SkipSelect);
        // A one-step guide whose step 0 points at the 开始排位 button.
        GameObject mask = Mask<IndexStepController>(canvas, new[] { StepMenu.ClickStartButton }, new[] { "点击开始排位" });
        Target(mask, 0, start.gameObject);

        GameObject danPanel = Panel("段位介绍", canvas, false);
        var fade = danPanel.AddComponent<to_fade_out>();
        Press("关闭", danPanel, "关闭", fade.UI_fade_out);
        Press("段位", canvas, "段位", fade.UI_fade_in).transform.localPosition = new Vector3(-300, -400);
        // A hidden panel inside the dan panel, tagged dan_introduce, holding one inactive label
        // for each tier.
        GameObject intro = Panel("dan_introduce", danPanel, false, "dan_introduce");
        for (int i = 0; i < Tiers.Length; i++)
        {
            // Eight labels: i 0 gives "启蒙: 0 - 99", i 3 gives "聪慧: 300 - 399", and i 7, the last,
            // gives "先知: 700 以上".
            Label(Tiers[i], intro, Tiers[i] + ": " + i * 100 + (i < 7 ? " - " + (i * 100 + 99) : " 以上")).gameObject.SetActive(false);
        }

        Press("排行榜", canvas, "排行榜", () => GameManager.goToTheScene("rank")).transform.localPosition = new Vector3(300, -400);
        GameObject menu = Make("菜单", canvas);
        menu.transform.localPosition = new Vector3(-300, 400);
        var dropdown = menu.AddComponent<Dropdown>();
        // The menu holds a single option, index 0; onValueChanged is wired to
        // MenuDropDown.Drop_select.
        dropdown.options.Add(new Dropdown.OptionData { text = "菜单" });
        dropdown.captionText = Label("Label", menu, "菜单");
        dropdown.onValueChanged.AddListener(menu.AddComponent<MenuDropDown>().Drop_select);
        GameObject sound = Make("声音菜单", canvas);
        sound.transform.localPosition = new Vector3(300, 400);
        // The sound menu's 关闭 has no listener; it carries VoiceMenu instead.
        Press("关闭", sound, "关闭").gameObject.AddComponent<VoiceMenu>();
        GameObject help = Panel("说明页", canvas, false);
        // The help page uses fade_out and the dan panel uses to_fade_out; both supply UI_fade_in
        // and UI_fade_out to their buttons.
        var helpFade = help.AddComponent<fade_out>();
        Label("Text", help, "三个小游戏的平均分决定你的段位");
        Press("关闭", help, "关闭", helpFade.UI_fade_out);
        Press("说明", canvas, "说明", helpFade.UI_fade_in).transform.localPosition = new Vector3(0, -400);
    }

    /// <summary>
    /// Event names in guide order; positions matter, since NBack targets steps 1, 2, 7 and 14 and
    /// sets sound and bird flags on 3, 6 and 12.
    /// </summary>
    static readonly string[] NBackSteps =
    {
        "NB_ButtonInstruction", "NB_ButtonPositionShow", "NB_VoiceInstruction", "NB_VoiceShow", "LetMeLearn",
        "PleaseListen", "IfIsSame", "IfIsSameClickVoice", "CongratulationRight", "IfWrongAlsoShow",
        "StartPositionInstruction", "WatchPos", "BeforeRemember", "rememberBirdPos", "RightClickPosButton",
        "IfRightScoreAdd", "LetMeReviewRules", "ReviewRules", "DoActualCombat"
    };

    /// <summary>
    /// One text per step, in the same order and count (19) as NBackSteps.
    /// </summary>
    static readonly string[] NBackTexts =
    {
        "下面有两个按钮", "这是位置按钮", "这是语音按钮", "每一步会读出一个字母", "我们来学一学",
        "请听", "和前一个字母一样吗?", "一样就点语音按钮", "恭喜, 答对了!", "答错了也会显示出来",
        "下面看位置", "注意小鸟出现的位置", "记住小鸟的位置", "小鸟出现在同一个位置吗?", "一样就点位置按钮",
        "答对了, 分数加一", "我们复习一下规则", "位置一样点位置, 字母一样点语音", "开始实战吧!"
    };

    // ranked: NBackRank (main_rank, Novice_rank and the tutorial); else the practice NBack (main).
    static void NBack(bool ranked)
    {
        FinishPanel();
        GameObject canvas = Canvas();
        // Root tagged nullObject; in practice it becomes main.parentObject, and its AudioSource
        // becomes main.effect_audio.
        GameObject cells = Make("nullObject_effect", null, "nullObject");
        cells.AddComponent<AudioSource>();
        // 倒计时 and Border carry nothing but a name and a tag.
        Make("倒计时", canvas, "倒计时");
        Make("Border", null, "Border");
        Make("开始", canvas).AddComponent<MoveTo>();
        GameObject result = Panel("结果", canvas, false);
        result.AddComponent<fade_in_out>();
        GameObject pause = Make("暂停", canvas);
        pause.AddComponent<Image>();
        pause.AddComponent<Button>().onClick.AddListener(pause.AddComponent<pause>().pause_);
        // Both answer panels are shown and tagged; only the ranked scene later makes them Buttons.
        GameObject position = Panel("位置", canvas, true, "PositionButton");
        GameObject voice = Panel("语音", canvas, true, "VoiceButton");
        position.transform.localPosition = new Vector3(-300, -400);
        voice.transform.localPosition = new Vector3(300, -400);
        foreach (GameObject go in new[] { position, voice })
        {
            go.AddComponent<Image>();
            go.AddComponent<AudioSource>();
        }
        position.AddComponent<Pos>();
        voice.AddComponent<Voi>();
        GameObject game = Make("NBack");
        var ad = game.AddComponent<AudioSource>();
        // Practice returns early, so NBack has no answer buttons, guide mask or birds; its score
        // labels are TextMeshProUGUI, the ranked ones Text, under the same tags.
        if (!ranked)
        {
            Make("NBGameManager").AddComponent<NBGameManager>();
            Tmp("对", canvas, "rightScore");
            Tmp("错", canvas, "wrongScore");
            Tmp("level", canvas, "level");
            Tmp("level_before", canvas, "level_before");
            Tmp("评价", result, "Score");
            for (int i = 0; i < 3; i++) Make("leaf" + i, canvas, "leaf" + i).AddComponent<Image>();
            var practice = game.AddComponent<main>();
            practice.parentObject = cells;
            practice.ad = ad;
            practice.effect_audio = cells.GetComponent<AudioSource>();
            practice.myMusicArray = Resources.LoadAll<AudioClip>("Voice/readVoice");
            practice.countDown = new GameObject[3];
            for (int i = 0; i < 3; i++) practice.countDown[i] = Resources.Load<GameObject>("Prefabs/nback/123_" + i);
            return;
        }
        Label("对", canvas, "0", "rightScore");
        Label("错", canvas, "0", "wrongScore");
        Label("level", canvas, "", "level");
        Label("level_before", canvas, "", "level_before");
        Label("评价", result, "", "Score");
        game.AddComponent<main_rank>();
        game.AddComponent<Novice_rank>();
        foreach (GameObject go in new[] { position, voice })
        {
            // Each answer panel gets its own Button and button1, whose ChangeData runs on click.
            go.AddComponent<Button>().onClick.AddListener(go.AddComponent<button1>().ChangeData);
        }
        GameObject fence = Panel("border_guide", canvas, false, "NBGuideOBs");
        // Three hidden bird panels, with paths from border_guide/bird0/鸟0 to bird2/鸟2, inside the
        // hidden fence tagged NBGuideOBs.
        for (int i = 0; i < 3; i++) Label("鸟" + i, Panel("bird" + i, fence, false), "小鸟");
        GameObject mask = Mask<StepController>(canvas, NBackSteps, NBackTexts);
        mask.AddComponent<AudioSource>();
        // Two inactive answer buttons under the mask, tagged TwoButton, each calling its own
        // button2.click.
        foreach (string answer in new[] { "一样", "不一样" })
        {
            Button two = Press(answer, mask, answer, null, "TwoButton");
            two.onClick.AddListener(two.gameObject.AddComponent<button2>().click);
            two.gameObject.SetActive(false);
        }
        // In NBackSteps, 1 NB_ButtonPositionShow and 14 RightClickPosButton point at the position
        // panel; 2 NB_VoiceInstruction and 7 IfIsSameClickVoice point at the voice panel.
        Target(mask, 1, position);
        Target(mask, 2, voice);
        Target(mask, 7, voice);
        Target(mask, 14, position);
        // Child 3, NB_VoiceShow, is flagged for the first sound set, child 6, IfIsSame, for the
        // second, and child 12, BeforeRemember, for the birds.
        Step sounds = mask.transform.GetChild(3).GetComponent<Step>();
        sounds.needSounds = sounds.NBSounds_1 = true;
        Step twoSounds = mask.transform.GetChild(6).GetComponent<Step>();
        twoSounds.needSounds = twoSounds.NBSounds_2 = true;
        mask.transform.GetChild(12).GetComponent<Step>().needBird = true;
    }

    static readonly string[] CubeSteps =
    {
        "Instruction", "LearHowToPlay", "rowTwo1", "rowTwo2", "rowTwo3", "IntroductionToVertical", "ToVerticalClick1",
        "IntroductionToVertical2", "ToVerticalClick2", "LastTwoIntroduce", "LastTwoTh1_1", "LastTwoTh1_2",
        "LastTwoTh2_1", "LastTwoTh2_2", "EndGuide"
    };

    static readonly string[] CubeTexts =
    {
        "欢迎来到立方体逻辑", "数字是每行每列连续方块的个数", "点击亮起的格子", "再点这一格", "这一行也对了, 再点这一格",
        "再看竖着的一列", "点击这一格", "再看下一列", "点击这一格", "还剩最后几个空", "这里放一个方块", "这里也放一个",
        "换一种放法", "这样也可以", "学会了吧, 开始挑战!"
    };

    static void CubeLogic()
    {
        FinishPanel();
        GameObject camera = Make("Main Camera", null, "MainCamera");
        camera.AddComponent<Camera>();
        GameObject canvas = Canvas();
        Make("Image", canvas).AddComponent<Image>();
        GameObject table = Make("Table");
        table.AddComponent<AudioSource>();
        table.AddComponent<Table>();
        // Table.Awake takes its first child as the cube board, so Cubes must stay Table's first
        // child; it starts inactive, and Table's first Update activates it unless guiding.
        GameObject cubes = Make("Cubes", table, null, false);
        cubes.AddComponent<AudioSource>();
        cubes.AddComponent<ClickCubes>();
        Make("StFunction").AddComponent<StFunction>();
        Make("CubeManage").AddComponent<CubeManage>();
        GameObject stars = Make("SmallStarGroup");
        for (int i = 0; i < 5; i++)
        {
            GameObject star = Make("star" + i, stars);
            // Five stars at x -4, -2, 0, 2 and 4 with y 12, each turning 30 degrees a second.
            star.transform.localPosition = new Vector3(i * 2 - 4, 12);
            star.AddComponent<RandomRotation>().rotationSpeed = 30;
        }
        Make("CubeLogicGuide").AddComponent<CubeLogicGuide>();
        // The tutorial board is active only if GameManager.isGuiding is true when the scene is
        // built.
        GameObject board = Make("board", canvas, null, GameManager.isGuiding);
        var cells = new GameObject[36];
        for (int i = 0; i < cells.Length; i++)
        {
            cells[i] = Make("Image (" + i + ")", board);
            // Rows of six cells, 100 units apart: cell i sits at column i % 6 and row i / 6, so
            // cell 14 is at (200, 200) and cell 22 at (400, 300).
            cells[i].transform.localPosition = new Vector3(i % 6 * 100, i / 6 * 100);
            cells[i].AddComponent<Image>().sprite = Resources.Load<Sprite>("Graphic/cubeLogic/table_cube");
            cells[i].AddComponent<Button>();
            cells[i].AddComponent<CLClick>();
            Make("hand", cells[i], null, false);
        }
        GameObject mask = Mask<CLStepController>(canvas, CubeSteps, CubeTexts);
        // Pairs of step index and cell: steps 2, 3 and 4 (rowTwo1 to rowTwo3) point at cells 14,
        // 16 and 17, step 6 at cell 20 and step 8 at cell 22.
        int[] clicks = { 2, 14, 3, 16, 4, 17, 6, 20, 8, 22 };
        for (int i = 0; i < clicks.Length; i += 2) Target(mask, clicks[i], cells[clicks[i + 1]], ChangeShapeType.NoDO);
    }

    static readonly string[] VoiceSteps =
    {
        "VLIntroduce", "conditionShowByVoice", "GiveConditionGetAnswer", "LetMeHaveATry", "PleaseListenVoice",
        "AnswerThisQuestion", "Right", "SecondQuestion", "listenSecond", "AnswerSecond", "VeryNice", "EndVoiceGuide"
    };

    static readonly string[] VoiceTexts =
    {
        "欢迎来到语音逻辑", "语音会读出几个条件", "听完条件回答问题", "我们来试一试", "请听题", "刘勇比张亮年龄大吗?",
        "回答正确!", "第二题", "请听题", "刘敏和张亮性格相似吗?", "非常好!", "开始正式的游戏吧"
    };

    static void VoiceLogic()
    {
        FinishPanel();
        GameObject canvas = Canvas();
        Make("BG", canvas).AddComponent<Image>();
        // A hidden result panel with fade_in_out and a 侦探上场 label.
        Label("Text", Panel("结果", canvas, false).AddComponent<fade_in_out>().gameObject, "侦探上场");
        GameObject game = Make("question");
        game.AddComponent<AudioSource>();
        var q = game.AddComponent<question>();
        Make("VoiceLogicGuide").AddComponent<VoiceLogicGuide>();
        Label("同步文字", Panel("QuestionContent", canvas, false), "");
        // The health bar starts full at 1, hidden, and tagged 血条.
        Panel("血条", canvas, false, "血条").AddComponent<Slider>().value = 1;
        Label("问题", canvas, "", "question");
        Label("Text", Panel("提示", canvas, false), "");
        Make("思考", canvas, "ask").AddComponent<Image>();
        Make("finish", canvas);
        GameObject choice = Make("选择", canvas);
        // Each foreach pass has its own yes, so 是 calls q.Answer(true) and 否 calls
        // q.Answer(false).
        foreach (bool yes in new[] { true, false })
        {
            GameObject answer = Panel(yes ? "是" : "否", choice, false, "语音的选择按钮");
            answer.AddComponent<Button>().onClick.AddListener(() => q.Answer(yes));
            // The caption is the panel's name, 是 or 否.
            Label("Text", answer, answer.name);
        }
        GameObject tutorial = Panel("教程按钮", canvas, false);
        // The tutorial answers have no listener; ClickYes and ClickNo are attached instead.
        Press("是", tutorial, "是").gameObject.AddComponent<ClickYes>();
        Press("否", tutorial, "否").gameObject.AddComponent<ClickNo>();
        // The voice guide also uses CLStepController, the cube guide's controller.
        GameObject mask = Mask<CLStepController>(canvas, VoiceSteps, VoiceTexts);
        // Steps 5 AnswerThisQuestion and 9 AnswerSecond point at the tutorial yes/no panel.
        Target(mask, 5, tutorial);
        Target(mask, 9, tutorial);
    }

    static void DanShow()
    {
        GameObject canvas = Canvas();
        GameObject dan = Make("MakeDan");
        dan.AddComponent<AudioSource>();
        dan.AddComponent<MakeDan>().myMaterial = new Material { name = "亮星" };
        Label("段位", canvas, "", "段位");
        GameObject stars = Make("stars", canvas, "stars");
        // Four star images; only the first holds the 数量 count label.
        for (int i = 0; i < 4; i++) Make("star" + i, stars).AddComponent<Image>();
        Label("数量", stars.transform.GetChild(0).gameObject, "");
        Make("dan", canvas, "dan").AddComponent<Image>();
    }

    static void Rank()
    {
        GameObject canvas = Canvas();
        // BoardView instantiates one cell per row as children of this object.
        Make("排行榜", canvas).AddComponent<BoardView>();
        Press("返回", canvas, "返回", () => GameManager.goToTheScene("start"));
    }
}
