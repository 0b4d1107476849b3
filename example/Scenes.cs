// The host's part of each scene: Unity loads these from scene files, which are not here, so
// each builder makes the GameObjects, adds the project's components, sets their fields and
// wires the buttons. Art is blank: a Sprite or AudioClip with a name.
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// Builds each scene in code: Start registers one builder per scene name with Host, builds the
    /// objects kept across scenes, then loads the first scene. Each builder creates GameObjects
    /// through the small helpers Obj, Pic and Btn, adds the game's components, assigns their fields
    /// and wires button clicks to methods of those components. Pictures get a blank Sprite named
    /// after their object, which is what Commands.Show prints as sprite=.
    /// </summary>
    public static class Scenes
    {
        /// <summary>Registers every scene, makes the objects kept across scenes and loads the first scene.</summary>
        public static void Start(string first)
        {
            Host.AddScene("Loading", Loading);
            Host.AddScene("Menu", Menu);
            Host.AddScene("levels", Levels);
            Host.AddScene("Settings", Settings);
            Host.AddScene("Store", Store);
            Host.AddScene("Game", Game);
            Host.AddScene("MainGame", MainGame);
            // Kept objects are built once, before the first scene, so they exist whichever scene
            // Start is given.
            Host.Build(Kept);
            Host.Load(first);
        }

        static void Kept()
        {
            SoundManager sound = Obj("SoundManager").AddComponent<SoundManager>();
            // Range(0, 19) makes clip0 to clip18, so the largest AudioType index, LevelComplete =
            // 18, is the last clip; the count must grow if a higher index is used.
            sound.Clips = Enumerable.Range(0, 19).Select(i => new AudioClip("clip" + i, 1f)).ToArray();
            sound.gameObject.AddComponent<DontDestroy>();
            GameObject loop = Obj("LoopSoundManager");
            // The AudioSource goes on before LoopSoundManager, whose Awake caches
            // GetComponent<AudioSource>() once and would otherwise hold null.
            loop.AddComponent<AudioSource>();
            loop.AddComponent<LoopSoundManager>();
            loop.AddComponent<DontDestroy>();
            GirlGameConfigs ads = Obj("GirlGameConfigs").AddComponent<GirlGameConfigs>();
            ads.skus = new[] { "noads", "unlockall" };
            ads.gameObject.AddComponent<DontDestroy>();
            Obj("BribeviaMoreGames").AddComponent<BribeviaMoreGames>().gameObject.AddComponent<DontDestroy>();
        }

        /// <summary>
        /// Position is set after parenting, so x and y are local to the parent; z is always 0, and
        /// only the camera helper moves its object afterwards.
        /// </summary>
        static GameObject Obj(string name, GameObject parent = null, float x = 0f, float y = 0f)
        {
            GameObject go = new GameObject(name);
            if (parent) go.transform.SetParent(parent.transform);
            go.transform.localPosition = new Vector3(x, y, 0f);
            return go;
        }

        static GameObject Pic(string name, GameObject parent = null, float x = 0f, float y = 0f)
        {
            GameObject go = Obj(name, parent, x, y);
            // The sprite shares the object's name, so Show lists each picture as sprite= followed
            // by its own name.
            go.AddComponent<SpriteRenderer>().sprite = new Sprite(name);
            return go;
        }

        static GameObject Btn(string name, GameObject parent, UnityAction onClick, float x = 0f, float y = 0f)
        {
            GameObject go = Obj(name, parent, x, y);
            go.AddComponent<Image>().sprite = new Sprite(name);
            // The listener is the component method passed in, bound to that instance; Commands.Tap
            // reaches it by invoking onClick.
            go.AddComponent<Button>().onClick.AddListener(onClick);
            return go;
        }

        static GameObject Camera(float size)
        {
            GameObject cam = Obj("Main Camera");
            cam.transform.position = new Vector3(0f, 0f, -10f);
            // Named "Main Camera" and placed at z = -10, in front of the z = 0 plane that every
            // other object uses.
            cam.AddComponent<Camera>().orthographicSize = size;
            return cam;
        }

        static void Loading()
        {
            BribeviaLoading loading = Obj("Loading").AddComponent<BribeviaLoading>();
            loading.timuzlogo = Pic("timuzlogo", loading.gameObject);
            loading.plystore = Pic("plystore", loading.gameObject, 0f, -3f);
            loading.loadingTxt = Obj("loadingTxt", loading.gameObject, 0f, -4f).AddComponent<TextMesh>();
        }

        static void Menu()
        {
            GameObject root = Obj("Menu");
            Menupage menu = root.AddComponent<Menupage>();
            menu.bg = Pic("bg", root);
            menu.charimg = Pic("charimg", root, -3f, 0f);
            menu.title = Pic("title", root, 0f, 3f);
            menu.char1 = Pic("char1", root, -3f, 0f);
            menu.eyes = Pic("eyes", root, -3f, 1f);
            menu.settings = Obj("settings", root);
            menu.playbtn = Btn("playbtn", root, menu.clicked_play, 3f, 0f);
            menu.playbtn.AddComponent<Animator>().enabled = false;
            menu.settingsbtn = Btn("settingsbtn", root, menu.clicked_settings, 3f, -2f);
            menu.storebtn = Btn("storebtn", root, menu.clicked_store, 3f, -4f);
            foreach (GameObject b in new[] { menu.playbtn, menu.settingsbtn, menu.storebtn }) b.AddComponent<OnbtnDown>();
        }

        static void Levels()
        {
            GameObject root = Obj("levels");
            changescene change = root.AddComponent<changescene>();
            // All three buttons call methods of the one changescene on this root; no other
            // component is made here.
            Btn("spabtn", root, change.changespa, -3f, 0f);
            Btn("fashionbtn", root, change.changefasion, 3f, 0f);
            Btn("backbtn", root, change.backtomenu, -6f, 4f);
        }

        static void Settings()
        {
            GameObject root = Obj("Settings");
            Settings settings = root.AddComponent<Settings>();
            settings.bg = Pic("bg", root);
            settings.setting_board = Pic("setting_board", root);
            settings.homebtn = Btn("homebtn", root, settings.clicked_home, -2f, -2f);
            settings.soundbtn = Btn("soundbtn", root, settings.clicked_soundbtn, 2f, -2f);
            // soundon and soundoff are held only as fields; no object displays them when the scene
            // is built.
            settings.soundon = new Sprite("soundon");
            settings.soundoff = new Sprite("soundoff");
        }

        static void Store()
        {
            GameObject root = Obj("Store");
            Store store = root.AddComponent<Store>();
            store.bg = Pic("bg", root);
            store.store_board = Pic("store_board", root);
            store.noadsimg = Pic("noadsimg", root, -2f, 1f);
            store.unlockimg = Pic("unlockimg", root, 2f, 1f);
            store.homebtn = Btn("homebtn", root, store.clicked_home, -5f, 3f);
            store.noadsbtn = Btn("noadsbtn", root, store.clicked_noads, -2f, -2f);
            store.unlockallbtn = Btn("unlockallbtn", root, store.clicked_unlockall, 2f, -2f);
        }

        /// <summary>
        /// holders and itemCounts are parallel and must stay the same length: index i names a slot
        /// and says how many pictures it gets. Index 1, eyebrows, gives eyebrows0 to eyebrows3; in
        /// all 61 item pictures are made.
        /// </summary>
        static readonly string[] holders = { "hair", "eyebrows", "eyelashes", "eyes", "earrings", "necklace", "dress", "lipstick" };
        static readonly int[] itemCounts = { 10, 4, 2, 5, 10, 10, 10, 10 };

        /// <summary>The dress-up. Components are made so that each Awake finds what it reads already awake.</summary>
        static void Game()
        {
            GameObject cam = Camera(3.6f);
            GameObject background = Obj("background");
            changebackground bg = background.AddComponent<changebackground>();
            bg.Bg1 = Pic("Bg1", background);
            bg.Bg2 = Pic("Bg2", background);
            bg.Bg3 = Pic("Bg3", background);
            bg.bg4 = Pic("bg4", background);

            GameObject charObj = Obj("char_obj");
            GameObject[] aces = new GameObject[holders.Length];
            Transform[] targets = new Transform[holders.Length];
            GameObject goPos = Obj("GO_pos", charObj);
            for (int i = 0; i < holders.Length; i++)
            {
                // Slots stack downward from y = 2 in steps of 0.5 (hair at 2, lipstick at -1.5),
                // and each pos target under GO_pos gets the same local spot, so targets[i] lines
                // up with aces[i].
                aces[i] = Obj(holders[i], charObj, 0f, 2f - i * 0.5f);
                for (int j = 0; j < itemCounts[i]; j++) Pic(holders[i] + j, aces[i]);
                targets[i] = Obj("pos" + i, goPos, 0f, 2f - i * 0.5f).transform;
            }

            GameObject ui = Obj("Game_buttons");
            ui.AddComponent<Canvas>();
            GameObject subGroup = Obj("sub_group", ui, 5f, 0f);
            GameObject btnGroup = Obj("btn_group", subGroup);
            GameObject gameBtns = Obj("game_btns", ui);
            GameObject mainBtns = Obj("mainbtns_group", gameBtns, -5f, 0f);
            GameObject sliderBox = Obj("slider_box");
            sliderBox.AddComponent<Canvas>().planeDistance = 50f;

            GameObject colorslider = Obj("colorslider", sliderBox, 3f, -3f);
            ColorChanger colors = colorslider.AddComponent<ColorChanger>();
            // All four sliders report to the same ColorChanger, so moving any of them calls
            // colorUpdate.
            colors.hue_slider = Slider("hue", colorslider, colors);
            colors.saturation_slider = Slider("saturation", colorslider, colors);
            colors.bright_slider = Slider("bright", colorslider, colors);
            colors.alpha_slider = Slider("alpha", colorslider, colors);
            Btn("colorreset", colorslider, colors.resetfun);
            // Deactivated only after its sliders and reset button exist, so it starts hidden but
            // already wired; Commands cannot find its children until something activates it.
            colorslider.SetActive(false);

            GameObject eyelash = Pic("eyelashanim", charObj);
            // The animated picture and the component's anim field are the same object;
            // GameController is given these same two objects below.
            eyelash.AddComponent<Animator>().AddEvent("starlashes", "animdone", 1.9f);
            eyelash.AddComponent<EyelashAnim>().anim_eyelashes = eyelash;
            GameObject lipstick = Pic("lipstickanim", charObj);
            lipstick.AddComponent<Animator>().AddEvent("startlipstick", "animdonelipstick", 0.5f);
            lipstick.AddComponent<LipstickAnim>().anim_lipstick = lipstick;

            GameObject shot = Obj("capture");
            capture cap = shot.AddComponent<capture>();
            cap.Flashimg = Pic("Flashimg", shot);
            cap.blackbg = Pic("blackbg", shot);
            cap.blackbg.SetActive(false);
            cap.Quads_g = Obj("Quads_g", shot);
            cap.photo_img = Obj("photo_img", cap.Quads_g);
            cap.photo_img.AddComponent<MeshRenderer>();
            // Share and close are plain pictures with OnMouseClick rather than Buttons, so
            // Commands.Tap reaches them only through its OnMouseDown and OnMouseUp messages.
            Pic("sharebtn", cap.Quads_g, 3f, -3f).AddComponent<OnMouseClick>();
            Pic("closebtn", cap.Quads_g, 3f, 3f).AddComponent<OnMouseClick>();

            GameObject lcObj = Obj("levelcomplete");
            // Set inactive before LevelComplete is added and before its children are made, so the
            // whole panel and its buttons stay hidden and unfindable until activated.
            lcObj.SetActive(false);
            LevelComplete lc = lcObj.AddComponent<LevelComplete>();
            lc.cong_board = Pic("cong_board", lcObj);
            lc.nextbtn = Btn("nextbtn", lcObj, lc.nextgo, 5f, -3f);
            lc.camerabtn = Btn("camerabtn", lcObj, lc.TakePhoto, 5f, -1f);
            lc.falling_stars = Obj("falling_stars", lcObj);
            lc.canvas_lc = Obj("canvas_lc", lcObj);
            lc.image2 = Pic("image2", lcObj);
            lc.partical_camera = Obj("partical_camera", lcObj).AddComponent<Camera>();

            GameObject prefab = Obj("subbtn");
            prefab.AddComponent<Image>();
            prefab.AddComponent<Button>();
            prefab.AddComponent<SubbtnsClick>();
            Obj("lock", prefab).AddComponent<Image>();
            // Registered as the asset subbtn; Changesubbuttons also gets this same object directly
            // as its subbtn field below.
            Host.AddAsset("subbtn", prefab);
            Host.AddAsset("starseffect3_small", new GameObject("starseffect3_small"));

            GameObject manager = Obj("GameManager");
            // Changesubbuttons, Presentationtweens and GameController all sit on GameManager and
            // are added in that order, each after the objects its fields point to.
            Changesubbuttons subs = manager.AddComponent<Changesubbuttons>();
            subs.sub_group = subGroup;
            subs.btn_group = btnGroup;
            subs.subbtn = prefab;
            subs.char_aces = aces;
            subs.videolockimg = new Sprite("videolockimg");
            subs.lockimg = new Sprite("lockimg");
            // One ItemsData per slot, in holders order: its thisObj sprites are named slot, index
            // and _btn, as hair0_btn to hair9_btn, and colorbox is true only for slot 0 (hair) and
            // slot 6 (dress).
            subs.myDat = aces.Select((a, i) => new Changesubbuttons.ItemsData
            {
                thisObj = Enumerable.Range(0, itemCounts[i]).Select(j => new Sprite(holders[i] + j + "_btn")).ToArray(),
                colorbox = i == 0 || i == 6
            }).ToArray();

            Presentationtweens show = manager.AddComponent<Presentationtweens>();
            show.maincam = cam;
            show.Game_buttons = ui;
            show.slider_box = sliderBox;
            show.effect_obj = Obj("effect_obj");
            show.eff1 = Obj("eff1");
            show.textimg1 = Pic("textimg1", ui);
            show.textimg2 = Pic("textimg2", ui);
            show.textimg3 = Pic("textimg3", ui);
            show.GO_pos = targets;
            show.myDat = aces.Select(a => new Presentationtweens.ItemsData
            {
                obj_prese = Enumerable.Range(0, a.transform.childCount).Select(j => a.transform.GetChild(j).gameObject).ToArray()
            }).ToArray();

            GameController game = manager.AddComponent<GameController>();
            game.colorslider = colorslider;
            game.effect_obj = show.effect_obj;
            game.eff1 = show.eff1;
            game.mainbtns_group = mainBtns;
            game.sub_group = subGroup;
            game.levelcomplete_go = lcObj;
            game.char_obj = charObj;
            game.game_btns = gameBtns;
            game.blackimg = Pic("blackimg");
            game.anim_eyelashes = eyelash;
            game.anim_lipstick = lipstick;
            // Only donebtn is kept in a field; resetbtn is wired but not stored.
            game.donebtn = Btn("donebtn", gameBtns, game.GameCompleted, 6f, -3f);
            Btn("resetbtn", gameBtns, game.resetGame, 6f, 3f);
            for (int i = 0; i < holders.Length; i++)
            {
                // item copies i for each button; a lambda capturing the loop variable itself would
                // see 8 after the loop, so every category button would call changeAllButtons(8).
                // Buttons cat0 to cat7 run from y = 3 down to y = -4.
                int item = i;
                Btn("cat" + i, mainBtns, () => subs.changeAllButtons(item), 0f, 3f - i).AddComponent<OnbtnDown>();
            }
        }

        static Slider Slider(string name, GameObject parent, ColorChanger colors)
        {
            Slider slider = Obj(name, parent).AddComponent<Slider>();
            // The slider's new value is ignored; colorUpdate is called with no arguments on every
            // change.
            slider.onValueChanged.AddListener(v => colors.colorUpdate());
            return slider;
        }

        /// <summary>The spa: tools to drag onto spots on the skin.</summary>
        static void MainGame()
        {
            Camera(5f);
            GameObject effects = Obj("effects");
            effects.AddComponent<EffectsController1>();
            GameObject bubbles = Obj("bubbles");
            bubbles.AddComponent<ParticleSystem>();
            GameObject fur = Obj("Fur");
            fur.AddComponent<ParticleSystem>();
            GameObject blink = Pic("BlinkAnim");
            blink.AddComponent<DestryPoolObj1>();
            // The pool gets the three effect objects as prefabs, and each is also registered as an
            // asset under its own object name: bubbles, Fur and BlinkAnim.
            effects.AddComponent<PoolingSystem1>().prefabs = new[] { bubbles, fur, blink };
            foreach (GameObject p in new[] { bubbles, fur, blink }) Host.AddAsset(p.name, p);

            // Tool makes a picture with a Collider and the base component T; the tool's own
            // component is added afterwards, and the trimmer is the brush component with isTrimmer
            // set.
            Tool<ToolBase21>("brush", -5f, 2f).AddComponent<Brush>();
            Tool<ToolBase21>("trimmer", -5f, -1f).AddComponent<Brush>().isTrimmer = true;
            Tool<ToolBase1>("icecube", 5f, 2f).AddComponent<IceCube>();
            Tool<ToolBase1>("bandaid", 5f, -1f).AddComponent<BandAid>();

            Spot("damage", null, 2f, 1f, DeseaseType1.ThisType.demage);
            Spot("fungus", null, -1f, 1f, DeseaseType1.ThisType.fungus1);
            GameObject task = Obj("task", null, 0f, -2f);
            // The infection spot sits at the task's origin, so its world position is (0, -2);
            // InteractiveTask1 is added only after that child exists.
            Spot("infection", task, 0f, 0f, DeseaseType1.ThisType.sideInfection);
            task.AddComponent<InteractiveTask1>();

            GameObject managers = Obj("managers");
            managers.AddComponent<TaskController1>();
            managers.AddComponent<InteractiveTaskController1>();
            managers.AddComponent<PetsManager1>();
            changescene change = managers.AddComponent<changescene>();
            // Back and next sit in opposite top corners, both handled by one changescene.
            Btn("backbtn", managers, change.changelevel, -6f, 4f);
            Btn("nextbtn", managers, change.changemaingame, 6f, 4f);
        }

        static GameObject Tool<T>(string name, float x, float y) where T : Component, new()
        {
            GameObject tool = Pic(name, null, x, y);
            tool.AddComponent<Collider>();
            tool.AddComponent<T>();
            return tool;
        }

        static void Spot(string name, GameObject parent, float x, float y, DeseaseType1.ThisType type)
        {
            GameObject spot = Pic(name, parent, x, y);
            spot.AddComponent<Collider>();
            spot.AddComponent<DeseaseType1>().myType = type;
        }
    }
}
