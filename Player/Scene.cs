// Stands in for the Unity player's scene and prefab files: builds in code only the objects,
// names, components and bindings that the scripts look up or bind, and wires each handler to a
// button or toggle as the scene would. The art is missing: blank placeholders stand in for it.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds in code, with blank placeholder assets, the scene tree and the prefab trees that the
/// scripts look up by name, filling each script's fields and wiring each button and toggle to its
/// handler. RegisterResources stores sprites and clips under resource paths. For each prefab path
/// it stores a builder method from below, which runs afresh on every Instantiate. It should run
/// before any prefab is instantiated, since TitlePrefabs itself loads a registered clip. Build
/// makes the Canvas inside Engine.Build, so scripts get Awake and OnEnable only once their fields
/// are set.
/// </summary>
public static class Scene
{
    public static void RegisterResources()
    {
        // Seven logo sprites, logo_0 to logo_6, follow right and wrong, each registered as a bare
        // Sprite named after its key, for example Textures/logo_3.
        foreach (string sprite in new[] { "right", "wrong" }.Concat(Enumerable.Range(0, 7).Select(i => "logo_" + i)))
        {
            Resources.Register("Textures/" + sprite, new Sprite { name = sprite });
        }
        foreach (string clip in new[] { "select", "beep" })
        {
            // The clips go under the Aduio folder name exactly as spelled here; TitlePrefabs loads
            // Aduio/select from this same path.
            Resources.Register("Aduio/" + clip, new AudioClip { name = clip });
        }
        // Each prefab path keeps a builder, not an object, so every Instantiate builds a new tree
        // and no state is shared between copies.
        Resources.RegisterPrefab("Prefabs/titlePrefabs", TitlePrefabs);
        Resources.RegisterPrefab("Prefabs/chooseBG", ChooseBG);
        Resources.RegisterPrefab("Prefabs/choosePanel", ChoosePanel);
        Resources.RegisterPrefab("Prefabs/computePanel", ComputePanel);
        Resources.RegisterPrefab("Prefabs/overPanel", OverPanel);
        // The formula prefab is a Text whose child Image is named mark.
        Resources.RegisterPrefab("Prefabs/formula", () => { Text formula = Label("formula", null); Image("mark", formula.gameObject); return formula.gameObject; });
        Resources.RegisterPrefab("Prefabs/timeText", () => Label("timeText", null).gameObject);
        Resources.RegisterPrefab("Prefabs/formulaUnit", () => Label("formulaUnit", null).gameObject);
        Resources.RegisterPrefab("Prefabs/PracticePre", PracticePre);
        Resources.RegisterPrefab("Prefabs/unitPrefab", UnitPrefab);
        Resources.RegisterPrefab("Prefabs/unitPanel", UnitPanel);
        Resources.RegisterPrefab("Prefabs/titleChoose", TitleChoosePrefab);
        Resources.RegisterPrefab("Prefabs/PaintBrush", () => { GameObject brush = Go("PaintBrush", null); brush.AddComponent<LineRenderer>(); return brush; });
    }

    /// <summary>The app's one scene: the camera and the Canvas with every screen.</summary>
    public static GameObject Build()
    {
        // Engine.Build holds back Awake and OnEnable until the lambda returns. Fields such as
        // practice.myPracticeText are assigned after AddComponent, so building outside it would
        // wake scripts while those fields were still null.
        return Engine.Build(() =>
        {
            // The camera is a separate root beside the Canvas and is not passed to Build's wake;
            // it carries no script that takes messages.
            Go("MainCamera", null).AddComponent<Camera>();
            GameObject canvas = Go("Canvas", null);
            canvas.AddComponent<InitAllData>();
            ErrorInterface errorInterface = canvas.AddComponent<ErrorInterface>();

            GameObject main = Go("mainPanel", canvas);
            ToggleGroup tabs = Go("tabs", main).AddComponent<ToggleGroup>();
            GameObject volume1 = Go("volume1", main);
            volume1.AddComponent<VolumeOne>();
            volume1.AddComponent<ToggleGroup>();
            Go("Content", volume1);
            // volume2 starts inactive, so VolumeTwo gets Awake and OnEnable only when tab2 first
            // activates it.
            GameObject volume2 = Go("volume2", main, false);
            volume2.AddComponent<VolumeTwo>();
            volume2.AddComponent<ToggleGroup>();
            Go("Content_2", volume2);
            // Each tab toggle drives its volume's SetActive with its own on value, and the shared
            // group links the two tabs. isOn is set before the listener is attached, so the
            // starting states come from Go alone and must agree: tab1 on with volume1 active, tab2
            // off with volume2 inactive.
            Toggle("tab1", tabs.gameObject, volume1.SetActive, tabs, true, "上册");
            Toggle("tab2", tabs.gameObject, volume2.SetActive, tabs, false, "下册");

            // The records panel starts hidden and is opened and closed by the recordsBtn and
            // recordsBack buttons below.
            GameObject records = Go("PracticeRecordsPanel", canvas, false);
            PracticeRecords practice = records.AddComponent<PracticeRecords>();
            Button("recordsBtn", main, () => records.SetActive(true), "练习记录");
            Button("recordsBack", records, () => records.SetActive(false));
            practice.myPracticeText = Label("myPracticeText", records);
            Label("tipsText", records, "还没有练习记录");
            Go("Content_Practice", records);
            practice.deleteText = Button("deleteText", records, practice.SetClearPanel, "删除").gameObject;
            practice.clearPanel = Go("clearPanel", records, false);
            // clearBtn is made without a label, so its Text child, with a starting count of 0, is
            // added here by hand.
            Label("clearText", Button("clearBtn", practice.clearPanel, practice.DeleteTheToggleChoose).gameObject, "清除记录(0)");
            Button("cancelClear", practice.clearPanel, practice.CloseClear, "取消");
            Button("clearAll", practice.clearPanel, practice.SetDeletePanel, "清空全部");
            practice.deletePanel = Go("deletePanel", records, false);
            Button("confirmDelete", practice.deletePanel, practice.ClearAllPracticeRecords, "确定");
            Button("cancelDelete", practice.deletePanel, () => practice.deletePanel.SetActive(false), "取消");

            GameObject wrong = Go("wrongInterfacePanel", canvas, false);
            wrongInterface book = wrong.AddComponent<wrongInterface>();
            // ErrorInterface is given the panel object, not the wrongInterface script, and the
            // mistakes button goes through ErrorInterface rather than SetActive.
            errorInterface.wrongInterface = wrong;
            Button("mistakesBtn", main, errorInterface.ShowWrongInterface, "错题本");
            Button("wrongBack", wrong, () => wrong.SetActive(false));
            book._chapterPanel = Go("chapterPanel", wrong);
            Go("Content_Wrong", book._chapterPanel);
            book._tips = Label("wrongTips", wrong, "还没有错题").gameObject;

            // The setting object stays active, so setBtn shows beside mainPanel; only setPanel and
            // versionPanel start hidden.
            GameObject setting = Go("setting", canvas);
            MySetPanel set = setting.AddComponent<MySetPanel>();
            Button("setBtn", setting, set.SetApp, "设置");
            set.setPanel = Go("setPanel", setting, false);
            ToggleGroup music = set.setPanel.AddComponent<ToggleGroup>();
            // The handlers ignore the toggle's bool, so MusicON and MusicOFF each run on any
            // change of their toggle, off as well as on; musicOn starts on.
            set.musicOn = Toggle("musicOn", set.setPanel, _ => set.MusicON(), music, true, "音乐开");
            set.musicOff = Toggle("musicOff", set.setPanel, _ => set.MusicOFF(), music, false, "音乐关");
            set.vipBtn = Button("vipBtn", set.setPanel, set.VipAppPay, "付费去广告");
            set.allVersionBtn = Button("allVersionBtn", set.setPanel, set.VersionApp, "全部版本");
            Button("shareApp", set.setPanel, set.ShareApp, "分享");
            Button("exitApp", set.setPanel, set.ExitApp, "退出");
            Button("setBack", set.setPanel, () => set.setPanel.SetActive(false));
            set.versionPanel = Go("versionPanel", setting, false);
            set.versionPanel.AddComponent<VersionDownLoad>();
            Button("versionBack", set.versionPanel, () => set.versionPanel.SetActive(false));
            return canvas;
        });
    }

    /// <summary>
    /// Builds the title entry: a visible header with its open toggle, and a hidden BGImage that
    /// holds the choose controls, the count picker, and the start, print and buy-print buttons.
    /// </summary>
    static GameObject TitlePrefabs()
    {
        GameObject root = Go("titlePrefabs", null);
        TitleContorl title = root.AddComponent<TitleContorl>();
        title.logo = Image("logo", root);
        title.knowledgeText = Label("knowledgeText", root);
        title.open = Toggle("open", root, null);
        GameObject bg = title.showBg = Go("BGImage", root, false);
        TitleChoose choose = bg.AddComponent<TitleChoose>();
        // The clip is loaded when the prefab is built, so RegisterResources must already have run;
        // otherwise Load gives null and the source has no clip.
        bg.AddComponent<AudioSource>().clip = Resources.Load<AudioClip>("Aduio/select");
        choose.chooseTexture = Go("chooseTexture", bg);
        // With no handler and no label, the button gets no listener and no Text child.
        choose.chooseBtn = Button("chooseBtn", choose.chooseTexture, null);
        choose.chooseText = Label("chooseText", bg);
        choose.topicNumText = Label("topicNumText", bg);
        Button("countBtn", bg, choose.TopicNumChooseClick);
        choose.topicNum = Go("topicNum", bg, false);
        GameObject counts = Go("toggleNum", choose.topicNum);
        ToggleGroup group = counts.AddComponent<ToggleGroup>();
        // Four count toggles, count_0 to count_3, share one group. The empty label still creates a
        // Text child, and each toggle calls ToggleNumChooseClick whichever way it changed.
        choose.toggleNum = Enumerable.Range(0, 4).Select(i => Toggle("count_" + i, counts, _ => choose.ToggleNumChooseClick(), group, false, "")).ToArray();
        Button("start", bg, choose.SetComputeViewActive, "开始练习");
        Button("print", bg, choose.PrintTheMathTitle, "打印");
        GameObject offer = Go("buyPrint", bg);
        BuyPrint buy = offer.AddComponent<BuyPrint>();
        Button("buy", offer, buy.NeedBuyPrint, "购买打印");
        Button("closeBuy", offer, buy.CloseBuyPrint, "关闭");
        return root;
    }

    /// <summary>
    /// Six hidden menus, choose_0 to choose_5, each with its own ToggleGroup and aContent_ child;
    /// the array index matches the number in the name.
    /// </summary>
    static GameObject ChooseBG()
    {
        GameObject root = Go("chooseBG", null);
        chooseWhichOneClick which = root.AddComponent<chooseWhichOneClick>();
        which.title = Label("title", root);
        Button("closeChoose", root, which.CloseAndDestory);
        which.chooseChild = Enumerable.Range(0, 6).Select(i =>
        {
            GameObject child = Go("choose_" + i, root, false);
            child.AddComponent<ChooseKnowledgeMenu>();
            child.AddComponent<ToggleGroup>();
            Go("aContent_" + i, child);
            return child;
        }).ToArray();
        return root;
    }

    /// <summary>
    /// A plain layout with no script: two titles and a toggle with no listener.
    /// </summary>
    static GameObject ChoosePanel()
    {
        GameObject root = Go("choosePanel", null);
        Label("title_1", root);
        Label("title_2", root);
        Toggle("chooseBtn", root, null);
        return root;
    }

    /// <summary>
    /// The three drills are built as hidden siblings and handed to computeManager as objects;
    /// tipsPanel starts shown and draftPanel hidden.
    /// </summary>
    static GameObject ComputePanel()
    {
        GameObject root = Go("computePanel", null);
        computeManager manager = root.AddComponent<computeManager>();
        Button("draftBtn", root, manager.DraftBtn, "草稿");
        manager.tipsPanel = Go("tipsPanel", root);
        manager.draftPanel = Go("draftPanel", root, false);
        PaintView paint = manager.draftPanel.AddComponent<PaintView>();
        Button("clearDraft", manager.draftPanel, paint.ClearLine);
        Button("closeDraft", manager.draftPanel, paint.Close);

        // Drill returns the script and passes out its mark and exit prompt. The mark's object name
        // differs between drills, for example rightWrongImage in unitConversion.
        NumCompute number = Drill<NumCompute>(root, "numCompute", "rightOrWrongImage", out GameObject mark, out GameObject exitPanel);
        number.rightOrWrongImage = mark;
        number.exitPanel = exitPanel;
        // These labels are stored in no field, so they can only be reached by name under the
        // drill's object.
        Labels(number.gameObject, "num_1", "num_3", "inputNum", "time", "tips");
        number.btnArray = Keypad(number);
        manager.numCompute = number.gameObject;

        // mark and exitPanel are reused as out targets, so each drill's values must be stored
        // before the next Drill call overwrites them.
        UnitConversion unit = Drill<UnitConversion>(root, "unitConversion", "rightWrongImage", out mark, out exitPanel);
        unit.rightWrongImage = mark;
        unit.exitPanel = exitPanel;
        Labels(unit.gameObject, "num_left", "num_right", "num_unit", "inputSymbol", "unitTime", "unitNext", "uText");
        // Each symbol button is labelled with its symbol and bound by name: < to InputLess, > to
        // InputMore and = to InputEqual. The array keeps that order.
        unit.btnSymbolArray = new[] { ("<", "InputLess"), (">", "InputMore"), ("=", "InputEqual") }
            .Select(symbol => LabelOf(Button(symbol.Item1, unit.gameObject, Call(unit, symbol.Item2), symbol.Item1))).ToArray();
        manager.unitConversion = unit.gameObject;

        ErrorCompute error = Drill<ErrorCompute>(root, "errorCompute", "rightOrWrongImage", out mark, out exitPanel);
        error.rightOrWrongImage = mark;
        error.exitPanel = exitPanel;
        Labels(error.gameObject, "num_1", "num_3", "inputNum", "time");
        error.btnArray = Keypad(error);
        manager.errorCompute = error.gameObject;
        return root;
    }

    /// <summary>A drill panel with what the three drills share: sound, mark, exit prompt and the answer buttons.</summary>
    static T Drill<T>(GameObject parent, string name, string markName, out GameObject mark, out GameObject exitPanel) where T : MonoBehaviour, new()
    {
        // The panel starts inactive, so the drill's Awake waits until the panel is shown.
        GameObject panel = Go(name, parent, false);
        T drill = panel.AddComponent<T>();
        panel.AddComponent<AudioSource>();
        Label("remainNum", panel);
        mark = Image(markName, panel, false).gameObject;
        exitPanel = Go("exitPanel", panel, false);
        // Call binds by method name when the prefab is built, so a drill type without a matching
        // parameterless method makes CreateDelegate throw and the Instantiate fail.
        Button("continue", exitPanel, Call(drill, "CloseTipsPanel"), "继续");
        Button("quit", exitPanel, Call(drill, "ExitErrorPanel"), "退出");
        // These four buttons get no label and so no Text child.
        foreach ((string button, string method) in new[] { ("delete", "DeleteTextBtn"), ("confirm", "ConfirmBtn"), ("skip", "SkipQuestion"), ("exit", "OpenTipsPanel") })
        {
            Button(button, panel, Call(drill, method));
        }
        return drill;
    }

    /// <summary>Ten digit buttons labelled "0" to "9", wired to InputText, InputText_1 ... InputText_9.</summary>
    static Text[] Keypad(MonoBehaviour drill)
    {
        // The index equals the digit: i 0 binds InputText and i 7 binds InputText_7. Every key is
        // labelled, which LabelOf needs in order to find its Text.
        return Enumerable.Range(0, 10).Select(i => LabelOf(Button(i.ToString(), drill.gameObject, Call(drill, i == 0 ? "InputText" : "InputText_" + i), i.ToString()))).ToArray();
    }

    static GameObject OverPanel()
    {
        GameObject root = Go("overPanel", null);
        OverView over = root.AddComponent<OverView>();
        Labels(root, "title_1", "totalNumber", "rightNum", "timeNum");
        Go("showContent", root);
        Button("closeOver", root, over.CloseAndDestory);
        Button("again", root, over.AnswerTheQuestionAgain, "再练一次");
        Button("share", root, over.ShareTheApp, "分享");
        return root;
    }

    static GameObject PracticePre()
    {
        GameObject root = Go("PracticePre", null);
        PracticePrefabs entry = root.AddComponent<PracticePrefabs>();
        // The root itself is the button, so a click anywhere on the entry calls OnPracticeClick.
        root.AddComponent<Button>().onClick.AddListener(entry.OnPracticeClick);
        entry._elText = Label("_elText", root);
        entry._exText = Label("_exText", root);
        entry._rightText = Label("_rightText", root);
        entry._timeText = Label("_timeText", root);
        entry.toggle = Toggle("toggle", root, _ => entry.DeleteChoose()).gameObject;
        // The delete toggle is built and then hidden, so it is reached only through the toggle
        // field.
        entry.toggle.SetActive(false);
        return root;
    }

    static GameObject UnitPrefab()
    {
        GameObject root = Go("unitPrefab", null);
        UnitPre unit = root.AddComponent<UnitPre>();
        // As in PracticePre, the root itself is the button that calls UnitOnClick.
        root.AddComponent<Button>().onClick.AddListener(unit.UnitOnClick);
        unit._unit = Label("_unit", root);
        unit._num = Label("_num", root);
        return root;
    }

    static GameObject UnitPanel()
    {
        GameObject root = Go("unitPanel", null);
        UnitError unit = root.AddComponent<UnitError>();
        unit._unit = Label("_unit", root);
        unit._num = Label("_num", root);
        unit._selectAll = Toggle("_selectAll", root, _ => unit.SelectedAllUnitToggle());
        unit._chooseNum = Label("_chooseNum", root);
        // btnTips starts hidden, and its Text child is not stored in any field.
        unit.btnTips = Go("btnTips", root, false);
        Label("Text", unit.btnTips);
        Go("Content_Unit", root);
        Button("closeUnit", root, unit.CloseAndDestory);
        Button("practise", root, unit.IntensiveExercises, "强化练习");
        Button("printWrong", root, unit.PrintWrongQuestion, "打印");
        return root;
    }

    static GameObject TitleChoosePrefab()
    {
        GameObject root = Go("titleChoose", null);
        UnitTitlehoose topic = root.AddComponent<UnitTitlehoose>();
        Label("topic", root);
        topic._unitToggle = Toggle("_unitToggle", root, _ => topic.ToggleIsOn());
        return root;
    }

    static GameObject Go(string name, GameObject parent, bool active = true)
    {
        // new GameObject puts the object at the scene root and SetParent moves it under parent, so
        // a null parent leaves a new root.
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.transform.SetParent(parent.transform, false);
        }
        // Active state is set last, after parenting. Components added later to an object made
        // inactive here get no Awake until it is activated.
        go.SetActive(active);
        return go;
    }

    static Text Label(string name, GameObject parent, string text = "")
    {
        // The Text sits on its own child object called name, not on parent.
        Text label = Go(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static void Labels(GameObject parent, params string[] names)
    {
        foreach (string name in names)
        {
            Label(name, parent);
        }
    }

    /// <summary>
    /// Needs a child named Text, which Button and Toggle add only when given a label; without one,
    /// Find gives null and GetComponent throws.
    /// </summary>
    static Text LabelOf(Button button) => button.transform.Find("Text").GetComponent<Text>();

    static Image Image(string name, GameObject parent, bool active = true) => Go(name, parent, active).AddComponent<Image>();

    static Button Button(string name, GameObject parent, UnityAction onClick, string label = null)
    {
        Button button = Go(name, parent).AddComponent<Button>();
        // A null handler adds no listener.
        if (onClick != null)
        {
            button.onClick.AddListener(onClick);
        }
        // A null label adds no Text child, while an empty string still adds one.
        if (label != null)
        {
            Label("Text", button.gameObject, label);
        }
        return button;
    }

    static Toggle Toggle(string name, GameObject parent, UnityAction<bool> onValueChanged, ToggleGroup group = null, bool isOn = false, string label = null)
    {
        Toggle toggle = Go(name, parent).AddComponent<Toggle>();
        // isOn and group are set before any listener is attached, so building never runs the
        // handler.
        toggle.isOn = isOn;
        toggle.group = group;
        if (onValueChanged != null)
        {
            toggle.onValueChanged.AddListener(onValueChanged);
        }
        if (label != null)
        {
            Label("Text", toggle.gameObject, label);
        }
        return toggle;
    }

    /// <summary>A handler bound by its method name, as a scene's persistent listener is.</summary>
    static UnityAction Call(object target, string method) => (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), target, method);
}
