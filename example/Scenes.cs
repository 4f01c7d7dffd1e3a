/*
 * Builds the scene for a given index. Build picks one of three builders, and every race index
 * shares one layout. Each builder creates objects with Make, Btn, Slide and Label, sets the public
 * fields of the scripts it adds and hooks their methods to buttons and sliders through UnityAction
 * listeners. The Text arrays passed to the language switchers are filled slot by slot, so a
 * label's position in its array is part of the layout. Panels that start hidden are created and
 * then deactivated, which keeps them out of Show and gives way to active objects in Find.
 */
using EVP;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds the scenes in code, as Unity loads them from the project: the objects the scripts look
/// up, the public fields the scene sets and the buttons and sliders the scene wires. Art is a blank
/// placeholder: materials and textures with a name only.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// There are twelve names. Index 0 is the start screen, 1 is car selection and 2 to 11 are
    /// races.
    /// </summary>
    public static readonly string[] names = { "StartScreen", "CarSelect", "Race2", "Race3", "Race4", "Race5", "Race6", "Race7", "Race8", "Race9", "Race10", "Race11" };

    public static void Build(int index)
    {
        // Every index other than 0 and 1 builds the race layout, including indices past the end of
        // names.
        if (index == 0)
        {
            StartScreen();
        }
        else if (index == 1)
        {
            CarSelect();
        }
        else
        {
            Race();
        }
    }

    static void StartScreen()
    {
        Transform canvas = Make("Canvas", null).transform;
        StartSceneManager manager = Make("StartSceneManager", null).AddComponent<StartSceneManager>();
        Make("StartAppBackPlugin", null).AddComponent<StartAppBackPlugin>();
        TestStartScreen test = Make("TestStartScreen", null).AddComponent<TestStartScreen>();
        // One animated object, with a 1.5-second clip, is shared by both scripts.
        manager.car = Animated("Car", null, 1.5f);
        test.car = manager.car;
        // The wheels are children of the car, so their paths are "Car/Wheel1" and so on.
        manager.wheel1 = Make("Wheel1", manager.car.transform);
        manager.wheel2 = Make("Wheel2", manager.car.transform);
        manager.wheel3 = Make("Wheel3", manager.car.transform);
        manager.wheel4 = Make("Wheel4", manager.car.transform);
        manager.butPan = Animated("Buttons", canvas, 0.5f);
        Transform buttons = manager.butPan.transform;
        // The four start-screen buttons sit under the animated Buttons panel. PlayBtn and StartBtn
        // are wired to different manager methods.
        Button play = Btn("PlayBtn", buttons, manager.StartBtnClick);
        Button start = Btn("StartBtn", buttons, manager.AsyncLoad);
        Button testStart = Btn("TestBtn", buttons, test.AsyncLoad);
        Button settings = Btn("SettingsBtn", buttons, manager.SettingsBtnClick);
        // This object gets its Text later, from the texts array below, on itself rather than on a
        // child.
        manager.animTextLoading = Animated("LoadingText", canvas, 0.5f);
        manager.loadingPan = Make("LoadingPanel", canvas);
        // The panel starts inactive, so it is not shown and Find prefers active objects of the
        // same name.
        manager.loadingPan.SetActive(false);

        manager.settingsPan = Make("SettingsPanel", canvas);
        manager.settingsPan.SetActive(false);
        Transform panel = manager.settingsPan.transform;
        // Any change of value calls the handler with no arguments, because Slide drops the value.
        manager.musicSlider = Slide("MusicSlider", panel, manager.OnMusicValChanged);
        manager.soundSlider = Slide("SoundSlider", panel, manager.OnSoundValChanged);
        // Quality1 to Quality5 have no listeners here; they go to btn1 to btn5 in the same order.
        Button[] quality = QualityButtons(panel);
        manager.btn1 = quality[0];
        manager.btn2 = quality[1];
        manager.btn3 = quality[2];
        manager.btn4 = quality[3];
        manager.btn5 = quality[4];
        Button back = Btn("BackBtn", panel, manager.BackBtnClick);

        StartScreenLanguageSwitcher switcher = canvas.gameObject.AddComponent<StartScreenLanguageSwitcher>();
        // These codes are in the same order as the columns Sheet1Row reads: tr, en, fr, de, es,
        // it, ru, pt.
        string[] languages = { "TR", "EN", "FR", "DE", "ES", "IT", "RU", "PT" };
        switcher.langButtons = new Button[languages.Length];
        for (int i = 0; i < languages.Length; i++)
        {
            // The language buttons have no listeners and live in the hidden SettingsPanel. Each is
            // named and captioned with its code.
            switcher.langButtons[i] = Btn(languages[i], panel, null);
            Caption(switcher.langButtons[i]).text = languages[i];
        }
        // This array is in the order the switcher receives it. Entry 2 is a Text added directly on
        // LoadingText; the other button entries are "Text" children made by Caption.
        switcher.texts = new Text[]
        {
            Caption(play), Caption(settings), manager.animTextLoading.AddComponent<Text>(),
            Label("MusicLabel", panel), Label("SoundLabel", panel), Label("LanguageLabel", panel), Caption(start),
            Label("QualityLabel", panel), Caption(quality[0]), Caption(quality[1]), Caption(quality[2]),
            Caption(quality[3]), Caption(quality[4]), Caption(back), Caption(testStart)
        };
    }

    static void CarSelect()
    {
        Transform canvas = Make("Canvas", null).transform;
        GameObject managers = Make("Managers", null);
        // The three managers share one object and are wired to each other directly.
        CarPlaceManager place = managers.AddComponent<CarPlaceManager>();
        VehicleManager vehicles = managers.AddComponent<VehicleManager>();
        CarStatsManager stats = managers.AddComponent<CarStatsManager>();
        place.carManager = vehicles;
        place.carStatsManager = stats;
        stats.carManager = vehicles;
        // The holder must be named "Cylinder", because VehicleManager.Awake finds it by that name
        // and reads its children in order as car indices.
        Cars("Cylinder");

        // Every one of the 24 slots is filled below. Slot 0 is PlayBtn; 1 and 11 to 17, 19 and 20
        // are plain labels; 2 to 4 are the tab captions; 5 to 7 are upgrade names; 8 to 10 are
        // stat labels; 18 is BuyBtn; 21 to 23 are the Yes, No and Yes panel buttons.
        Text[] texts = new Text[24];
        // Page hands back the item holder, for example Canvas/ColorsTab/ColorsPage/Colors, which
        // is where the swatches are placed.
        place.colors = Page(canvas, "Colors", place.OnColorsClick, texts, 3);
        place.wheels = Page(canvas, "Tires", place.OnTiresClick, texts, 4);
        place.upgrades = Page(canvas, "Upgrades", place.OnUpgradesClick, texts, 2);
        string[] colorNames = { "Red", "Blue", "Green" };
        Color[] colorCodes = { new Color(1f, 0f, 0f, 1f), new Color(0f, 0f, 1f, 1f), new Color(0f, 1f, 0f, 1f) };
        ColorPick[] swatches = new ColorPick[colorNames.Length];
        for (int i = 0; i < swatches.Length; i++)
        {
            // Each swatch is a Button with a ColorPick on the same object, and its colorId is its
            // index.
            swatches[i] = Btn(colorNames[i], place.colors, null).gameObject.AddComponent<ColorPick>();
            swatches[i].colorId = i;
            swatches[i].colorCode = colorCodes[i];
        }
        // The first swatch starts with the Border, so ColorPick.RefreshColor disables that swatch.
        Make("Border", swatches[0].transform).tag = "ColorBorder";
        string[] wheelNames = { "Sport", "Classic" };
        wheel[] tires = new wheel[wheelNames.Length];
        for (int i = 0; i < tires.Length; i++)
        {
            tires[i] = Btn(wheelNames[i], place.wheels, null).gameObject.AddComponent<wheel>();
            tires[i].wheelId = i;
            // Each tire texture carries only a name, for example "SportTire", which is what Show
            // prints.
            tires[i].texture = new Texture { name = wheelNames[i] + "Tire" };
        }
        Make("Border", tires[0].transform).tag = "WheelBorder";
        for (int i = 0; i < 3; i++)
        {
            // Casting 0 to 2 to UpgradeType names each object after the enum value, with "Upgrade"
            // added.
            Upgrade upgrade = Make(((Upgrade.UpgradeType)i) + "Upgrade", place.upgrades).AddComponent<Upgrade>();
            upgrade.upgradeId = i;
            upgrade.type = (Upgrade.UpgradeType)i;
            // 7 - i fills slots 7, 6 and 5 for upgrades 0, 1 and 2.
            texts[7 - i] = Label("Name", upgrade.transform);
            Label("Text", Make("Blue", upgrade.transform).transform);
        }

        // Each array has one entry per car and is indexed by child position in "Cylinder", which
        // has four cars. Car 1 is the textured one, to match the "Textured" body material that
        // Cars gives index 1.
        vehicles.prices = new int[] { 0, 0, 500, 1000 };
        vehicles.textured = new bool[] { false, true, false, false };
        vehicles.startColors = new ColorPick[] { swatches[0], swatches[1], swatches[2], swatches[1] };
        vehicles.startWheels = new wheel[] { tires[0], tires[1], tires[0], tires[1] };
        vehicles.speeds = new int[] { 60, 70, 80, 95 };
        vehicles.brakes = new int[] { 50, 65, 70, 90 };
        vehicles.steers = new int[] { 55, 60, 75, 85 };

        // Only the GameObjects are kept for the arrows; their clicks go to CarPlaceManager.
        place.left = Btn("Left", canvas, place.OnLeftClick).gameObject;
        place.right = Btn("Right", canvas, place.OnRightClick).gameObject;
        Button play = Btn("PlayBtn", canvas, place.OnStartClick);
        play.gameObject.tag = "PlayBtn";
        texts[0] = Caption(play);
        Label("TotalMoney", canvas);
        Transform statsPanel = Make("Stats", canvas).transform;
        // These sliders have no listeners. CarStatsManager.SetSliderSettings sets their values
        // from the current car.
        stats.speedSlider = Slide("SpeedSlider", statsPanel, null);
        stats.brakeSlider = Slide("BrakeSlider", statsPanel, null);
        stats.steerSlider = Slide("SteerSlider", statsPanel, null);
        texts[8] = Label("SpeedLabel", statsPanel);
        texts[9] = Label("BrakeLabel", statsPanel);
        texts[10] = Label("SteerLabel", statsPanel);

        // BuyPanel and WinPanel each have a YesBtn, so Find needs a path tail such as
        // BuyPanel/YesBtn to tell them apart.
        place.carPricePanel = Panel("PricePanel", canvas);
        texts[18] = Caption(Btn("BuyBtn", place.carPricePanel.transform, null));
        place.buyPanel = Panel("BuyPanel", canvas);
        texts[21] = Caption(Btn("YesBtn", place.buyPanel.transform, null));
        texts[22] = Caption(Btn("NoBtn", place.buyPanel.transform, null));
        place.winPanel = Panel("WinPanel", canvas);
        texts[23] = Caption(Btn("YesBtn", place.winPanel.transform, null));

        Transform labels = Make("Labels", canvas).transform;
        // These ten labels fill the slots that no button caption takes.
        foreach (int i in new int[] { 1, 11, 12, 13, 14, 15, 16, 17, 19, 20 })
        {
            texts[i] = Label("Label" + i, labels);
        }
        canvas.gameObject.AddComponent<CarSelectLanguageSwitcher>().texts = texts;
        RoadAndModeLanguageSwitcher roadAndMode = Make("RoadAndMode", canvas).AddComponent<RoadAndModeLanguageSwitcher>();
        // There are 25 separate labels, Label0 to Label24, under RoadAndMode. Their names repeat
        // those under Labels, but their paths differ.
        roadAndMode.texts = new Text[25];
        for (int i = 0; i < roadAndMode.texts.Length; i++)
        {
            roadAndMode.texts[i] = Label("Label" + i, roadAndMode.transform);
        }
    }

    static void Race()
    {
        CarSpawn spawn = Make("CarSpawn", null).AddComponent<CarSpawn>();
        // The race uses the same four-car layout as car selection, under a holder named "Cars".
        spawn.vehicles = Cars("Cars");
        spawn.cam = Make("Camera", null).AddComponent<VehicleCameraController>();
        spawn.vm = Make("VehicleMenu", null).AddComponent<VehicleMenu1>();
        GameObject music = Make("GameMusicBox", null);
        // The AudioSource sits on the same object and becomes the player, which State reads the
        // volume of.
        music.AddComponent<GameMusicBox>().player = music.AddComponent<AudioSource>();

        Transform canvas = Make("Canvas", null).transform;
        SettingsPanel settings = canvas.gameObject.AddComponent<SettingsPanel>();
        settings.settingsPan = Make("SettingsPanel", canvas);
        settings.settingsPan.SetActive(false);
        // Only opening the panel is wired here; BackBtn goes to SettingsPanel.BackBtnClick.
        Btn("SettingsBtn", canvas, () => settings.settingsPan.SetActive(true));
        Transform panel = settings.settingsPan.transform;
        Button[] quality = QualityButtons(panel);
        settings.btn1 = quality[0];
        settings.btn2 = quality[1];
        settings.btn3 = quality[2];
        settings.btn4 = quality[3];
        settings.btn5 = quality[4];
        settings.musicSlider = Slide("MusicSlider", panel, settings.OnMusicValChanged);
        settings.soundSlider = Slide("SoundSlider", panel, settings.OnSoundValChanged);
        Btn("BackBtn", panel, settings.BackBtnClick);
        // Gas is the object to press with the hold command.
        Make("Gas", canvas).AddComponent<DownstateButton>();
    }

    /// <summary>
    /// Four inactive cars, the second one textured: a body tagged "BodyColor" and tires tagged
    /// "WheelTire", each with its own materials.
    /// </summary>
    static GameObject[] Cars(string holder)
    {
        // Index 1 gets a "Textured" body material and the others get "Color". Each tire has a Rim
        // material and a Tire material.
        Transform parent = Make(holder, null).transform;
        GameObject[] cars = new GameObject[4];
        for (int i = 0; i < cars.Length; i++)
        {
            cars[i] = Make("Car" + i, parent);
            cars[i].AddComponent<Vehicle>();
            GameObject body = Make("Body", cars[i].transform);
            body.tag = "BodyColor";
            body.AddComponent<Renderer>().sharedMaterials = new Material[] { new Material { name = i == 1 ? "Textured" : "Color" } };
            GameObject tire = Make("Tire", cars[i].transform);
            tire.tag = "WheelTire";
            tire.AddComponent<Renderer>().sharedMaterials = new Material[] { new Material { name = "Rim" }, new Material { name = "Tire" } };
            // The car is deactivated only after its children exist, so the whole car is hidden.
            cars[i].SetActive(false);
        }
        return cars;
    }

    /// <summary>
    /// A tab button with its page under it and the page's item holder under that, which is the
    /// Transform that CarPlaceManager is given.
    /// </summary>
    static Transform Page(Transform canvas, string name, UnityAction onClick, Text[] texts, int label)
    {
        Button tab = Btn(name + "Tab", canvas, onClick);
        // The tab's caption goes into the slot given by label, for example slot 3 for Colors.
        texts[label] = Caption(tab);
        // The page is the tab's child and the holder is the page's child, so the holder's path is
        // Canvas/NameTab/NamePage/Name.
        return Make(name, Make(name + "Page", tab.transform).transform).transform;
    }

    static GameObject Panel(string name, Transform parent)
    {
        GameObject panel = Make(name, parent);
        // The panel's message is a Text under an Image child, so its path is Panel/Image/Text.
        Label("Text", Make("Image", panel.transform).transform);
        panel.SetActive(false);
        return panel;
    }

    static Button[] QualityButtons(Transform parent)
    {
        Button[] buttons = new Button[5];
        for (int i = 0; i < buttons.Length; i++)
        {
            // The names run from Quality1 to Quality5, one higher than the array index.
            buttons[i] = Btn("Quality" + (i + 1), parent, null);
        }
        return buttons;
    }

    static GameObject Make(string name, Transform parent)
    {
        GameObject gameObject = new GameObject(name);
        // A null parent makes the object a root, which Show starts its walk from.
        gameObject.transform.parent = parent;
        return gameObject;
    }

    static GameObject Animated(string name, Transform parent, float seconds)
    {
        GameObject gameObject = Make(name, parent);
        // isPlaying stays true for this many seconds after Play.
        gameObject.AddComponent<Animation>().clip = new AnimationClip { length = seconds };
        return gameObject;
    }

    static Button Btn(string name, Transform parent, UnityAction onClick)
    {
        Button button = Make(name, parent).AddComponent<Button>();
        // A null handler is skipped, so a button can be built with nothing wired.
        if (onClick != null)
        {
            button.onClick.AddListener(onClick);
        }
        return button;
    }

    static Slider Slide(string name, Transform parent, UnityAction onChange)
    {
        Slider slider = Make(name, parent).AddComponent<Slider>();
        if (onChange != null)
        {
            // The lambda drops the float, so handlers that take no arguments can listen to a
            // slider.
            slider.onValueChanged.AddListener(value => onChange());
        }
        return slider;
    }

    static Text Label(string name, Transform parent)
    {
        return Make(name, parent).AddComponent<Text>();
    }

    /// <summary>
    /// The label of a button: a child named "Text".
    /// </summary>
    static Text Caption(Button button)
    {
        return Label("Text", button.transform);
    }
}
