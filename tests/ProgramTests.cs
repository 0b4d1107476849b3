/*
 * Drives the whole program through its scenes as a player would: each test starts fresh on one
 * scene with Play.Fresh, then taps, slides and advances simulated time through Commands and Host,
 * and checks the loaded scene, which objects exist, the stored AllObjs unlock table, captured
 * console output and Host.Errors. Time moves only inside Host.Run and Host.Frame, so timed checks
 * pick durations just before and just after an expected change. Item buttons are tapped by a
 * one-based index, while the Button and Locked helpers count from zero, so tapping "subbtn(Clone)"
 * 5 acts on item 4.
 */
using System.IO;
using System.Linq;
using Example;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class ProgramTests
{
    /// <summary>
    /// Looked up on every read rather than cached, so after a scene load it reaches whichever
    /// LoopSoundManager object exists then.
    /// </summary>
    static AudioSource Loop { get { return Find("LoopSoundManager").GetComponent<AudioSource>(); } }

    /// <summary>
    /// Each AllObjs row holds one character per button of a category, and '1' marks a locked item;
    /// with row 0 stored as "0000111111", Locked(0, 3) is false and Locked(0, 7) is true.
    /// </summary>
    static bool Locked(int item, int obj) { return PlayerPrefsX.GetStringArray("AllObjs")[item][obj] == '1'; }

    /// <summary>
    /// Zero-based: Button(4) is the fifth generated button, the one that
    /// Commands.Tap("subbtn(Clone)", 5) presses.
    /// </summary>
    static GameObject Button(int n) { return Find("btn_group").transform.GetChild(n).gameObject; }

    [Fact]
    public void LoadingGainsADotAfterOneSecondThenEveryHalfSecond()
    {
        Fresh("Loading");
        TextMesh text = Find("loadingTxt").GetComponent<TextMesh>();
        Assert.Equal("Loading.", text.text);
        // 1.05 rather than 1.0 s so the first one-second step has surely passed; each later half
        // second adds a dot, and the step after three dots wraps back to "Loading.".
        Host.Run(1.05f);
        Assert.Equal("Loading..", text.text);
        Host.Run(0.5f);
        Assert.Equal("Loading...", text.text);
        Host.Run(0.5f);
        Assert.Equal("Loading.", text.text);
        Assert.Equal(0, Host.Errors);
    }

    [Fact]
    public void MenuStoresTheUnlockTablePlaysMusicAndOpensTheLevels()
    {
        Fresh("Menu");
        Host.Run(2.1f);
        // One row per category, eight in all; each row's length matches the number of buttons its
        // category builds, as row 0's ten characters meet the ten buttons of cat0 and row 1's four
        // meet the four of cat1.
        Assert.Equal(new[] { "0000111111", "0001", "00", "00011", "0000111111", "0000111111", "0000111111", "0000111111" },
            PlayerPrefsX.GetStringArray("AllObjs"));
        Assert.Equal(Vector3.zero, Find("Menu").transform.position);
        Assert.True(Loop.isPlaying && Loop.clip.name == "clip0");
        Commands.Tap("playbtn");
        Assert.Equal("levels", Application.loadedLevelName);
        Assert.Equal(0, Host.Errors);
    }

    [Fact]
    public void ALaterMenuVisitKeepsTheStoredTableAndUnlockAllUnlocksEveryItem()
    {
        Fresh("Menu");
        PlayerPrefsX.SetStringArray("AllObjs", new[] { "01" });
        // Reloading Menu over a table that is already stored, and stepping two frames so the
        // menu's startup runs, shows that the menu keeps an existing table instead of writing its
        // defaults.
        Application.LoadLevel("Menu");
        Host.Frame();
        Host.Frame();
        Assert.Equal(new[] { "01" }, PlayerPrefsX.GetStringArray("AllObjs"));
        // Called directly, with no store purchase; Game is loaded next so that
        // Changesubbuttons.instance and GameController.instance exist to check against.
        Menupage.instance.unlockAll();
        Application.LoadLevel("Game");
        Host.Frame();
        GameObject[] categories = Changesubbuttons.instance.char_aces;
        // Output is captured because isitLocked prints an error for an index past the end of its
        // row; empty output therefore shows that unlockAll widened every row to cover every
        // button, not just cleared the one stored "01" row.
        string said = Output(() => Assert.All(Enumerable.Range(0, categories.Length), i =>
            Assert.All(Enumerable.Range(0, categories[i].transform.childCount), j => Assert.False(GameController.instance.isitLocked(i, j)))));
        Assert.Empty(said);
    }

    [Theory]
    [InlineData("settingsbtn", "Settings")]
    [InlineData("storebtn", "Store")]
    public void MenuButtonsLoadTheirScenes(string button, string scene)
    {
        Fresh("Menu");
        Commands.Tap(button);
        Assert.Equal(scene, Application.loadedLevelName);
    }

    [Theory]
    [InlineData("Menu", "playbtn")]
    [InlineData("Settings", "homebtn")]
    [InlineData("Store", "homebtn")]
    public void NoButtonActsWhileTheExitPromptShows(string scene, string button)
    {
        Fresh(scene);
        // Set on the shared instance after the scene has started; while it is true, the tapped
        // button must leave the current scene loaded.
        BribeviaMoreGames.mee.IsExitShowing = true;
        Commands.Tap(button);
        Assert.Equal(scene, Application.loadedLevelName);
    }

    [Fact]
    public void SceneButtonsLoadTheirLevels()
    {
        Fresh("levels");
        Commands.Tap("spabtn");
        Assert.Equal("MainGame", Application.loadedLevelName);
        Commands.Tap("backbtn");
        Assert.Equal("levels", Application.loadedLevelName);
        Commands.Tap("fashionbtn");
        Assert.Equal("Game", Application.loadedLevelName);
        // Scenes loaded directly get one Host.Frame before a tap so their buttons exist; after a
        // tap the new scene name is checked at once.
        Application.LoadLevel("MainGame");
        Host.Frame();
        Commands.Tap("nextbtn");
        Assert.Equal("Game", Application.loadedLevelName);
        Application.LoadLevel("levels");
        Host.Frame();
        Commands.Tap("backbtn");
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    [Fact]
    public void SoundButtonMutesBothManagersAndTheIconFollows()
    {
        Fresh("Settings");
        // One frame lets the Settings scene set the icon from the current mute state before it is
        // read.
        Host.Frame();
        Image icon = Find("soundbtn").GetComponent<Image>();
        Assert.Equal("soundon", icon.sprite.name);
        Commands.Tap("soundbtn");
        Assert.True(SoundManager.Instance.IsMute && LoopSoundManager.Instance.IsMute);
        Assert.Equal("soundoff", icon.sprite.name);
        // Reloading Settings and running a tenth of a second shows the mute survives a scene load:
        // the new icon reads soundoff and the loop source stays muted; the next tap unmutes both
        // managers again.
        Application.LoadLevel("Settings");
        Host.Run(0.1f);
        Assert.Equal("soundoff", Find("soundbtn").GetComponent<Image>().sprite.name);
        Assert.True(Loop.mute);
        Commands.Tap("soundbtn");
        Assert.False(SoundManager.Instance.IsMute || LoopSoundManager.Instance.IsMute);
        Commands.Tap("homebtn");
        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.Equal(0, Host.Errors);
    }

    [Fact]
    public void StoreAsksForBothProductsAndUnpaidNothingUnlocks()
    {
        Fresh("Store");
        Host.Frame();
        string said = Output(() =>
        {
            Commands.Tap("noadsbtn");
            Commands.Tap("unlockallbtn");
        });
        Assert.Contains("purchase of noads was not made", said);
        Assert.Contains("purchase of unlockall was not made", said);
        Commands.Tap("homebtn");
        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.Equal(0, Host.Errors);
    }

    [Fact]
    public void GameStartsWithOneBackgroundHiddenAnimationsAndItsMusic()
    {
        Fresh("Game");
        // Unity objects convert to false when null, so exactly one of the four background names
        // must resolve to an object.
        Assert.Single(new[] { "Bg1", "Bg2", "Bg3", "bg4" }, n => Find(n));
        Assert.Null(Find("levelcomplete"));
        Assert.Null(Find("eyelashanim"));
        Assert.Null(Find("lipstickanim"));
        Assert.Null(Find("colorslider"));
        Assert.Null(Find("blackbg"));
        Assert.Null(Find("photo_img"));
        Assert.True(Loop.isPlaying && Loop.clip.name == "clip1");
        Assert.Equal(0, Host.Errors);
    }

    [Fact]
    public void CategoryBuildsItsMarkedButtonsZoomsAndShowsDone()
    {
        Fresh("Game");
        Commands.Tap("cat0");
        Assert.Equal(10, Find("btn_group").transform.childCount);
        // Child 0 of each button is its lock badge, and a hidden badge is recorded as "-". The
        // expected list follows row 0 of the table, "0000111111": items 0 to 3 are open, 4 to 6
        // need a video, 7 to 9 need the store.
        string[] locks = Enumerable.Range(0, 10).Select(i => Button(i).transform.GetChild(0).gameObject)
            .Select(l => l.activeSelf ? l.GetComponent<Image>().sprite.name : "-").ToArray();
        Assert.Equal(new[] { "-", "-", "-", "-", "videolockimg", "videolockimg", "videolockimg", "lockimg", "lockimg", "lockimg" }, locks);
        Assert.True(Find("donebtn"));
        // After 1.6 s the camera has settled at orthographic size 1.55 and height 1.81, compared
        // to three decimal places.
        Host.Run(1.6f);
        Assert.Equal(1.55f, UnityEngine.Camera.main.orthographicSize, 3);
        Assert.Equal(1.81f, UnityEngine.Camera.main.transform.position.y, 3);
        Assert.Equal(0, Host.Errors);
    }

    [Fact]
    public void ANewCategoryReplacesEveryButtonOfTheLast()
    {
        Fresh("Game");
        Commands.Tap("cat0");
        Commands.Tap("cat1");
        // Four, not fourteen: the ten cat0 buttons are gone as soon as cat1 is tapped.
        Assert.Equal(4, Find("btn_group").transform.childCount);
    }

    [Fact]
    public void AnUnlockedItemFliesInAndIsShownAfterSixTenths()
    {
        Fresh("Game");
        Commands.Tap("cat0");
        // The third button is item 2; at 0.5 s the old hair0 is still worn, and by 0.6 s hair2 has
        // replaced it and the colour slider shows.
        Commands.Tap("subbtn(Clone)", 3);
        Assert.True(Find("animimg"));
        Host.Run(0.5f);
        Assert.True(Find("hair0") && !Find("hair2"));
        Host.Run(0.1f);
        Assert.True(Find("hair2") && !Find("hair0"));
        Assert.True(Find("colorslider"));
        Assert.Equal(0, Host.Errors);
    }

    [Theory]
    [InlineData(2, 2, "eyelashes1", "eyelashanim", 1.85f)]
    [InlineData(7, 3, "lipstick2", "lipstickanim", 0.45f)]
    public void EyelashesAndLipstickShowAtTheirAnimationsEnd(int category, int button, string item, string anim, float before)
    {
        Fresh("Game");
        Commands.Tap("cat" + category);
        Commands.Tap("subbtn(Clone)", button);
        Host.Run(before);
        Assert.True(Find(anim) && !Find(item));
        Host.Run(0.1f);
        Assert.True(Find(item) && !Find(anim));
        Assert.Equal(0, Host.Errors);
    }

    [Fact]
    public void ALockedItemBelowSevenUnlocksThroughTheVideo()
    {
        Fresh("Game");
        Commands.Tap("cat0");
        // The fifth button is item 4, behind a video lock; after the tap its table entry reads
        // '0', the same ten buttons remain and item 4's badge is hidden.
        Commands.Tap("subbtn(Clone)", 5);
        Assert.False(Locked(0, 4));
        Assert.Equal(10, Find("btn_group").transform.childCount);
        Assert.False(Button(4).transform.GetChild(0).gameObject.activeSelf);
    }

    [Fact]
    public void ALockedItemFromSevenAsksTheStoreAndStaysLocked()
    {
        Fresh("Game");
        Commands.Tap("cat0");
        // The eighth button is item 7, behind a store lock; the unpaid purchase leaves it locked
        // and, a second later, hair0 is still worn.
        string said = Output(() => Commands.Tap("subbtn(Clone)", 8));
        Assert.Contains("purchase of unlockall was not made", said);
        Assert.True(Locked(0, 7));
        Host.Run(1f);
        Assert.True(Find("hair0") && !Find("hair7"));
    }

    [Fact]
    public void AnItemBeyondItsUnlockStringCountsAsLocked()
    {
        Fresh("Game");
        // A one-character row: index 0 lies inside it and reads unlocked, index 1 lies past its
        // end and counts as locked while printing the error line.
        PlayerPrefsX.SetStringArray("AllObjs", new[] { "0" });
        Assert.False(GameController.instance.isitLocked(0, 0));
        string said = Output(() => Assert.True(GameController.instance.isitLocked(0, 1)));
        Assert.Contains("ERROR__no of objects created more", said);
    }

    [Fact]
    public void SlidersSetTheItemsHsvaAndResetClearsIt()
    {
        Fresh("Game");
        Commands.Tap("cat6");
        Commands.Tap("subbtn(Clone)", 2);
        // 0.7 s covers the item's fly-in, after which the slider shown for dress1 is the one
        // ColorChanger.obj points at.
        Host.Run(0.7f);
        Assert.Same(Find("colorslider").GetComponent<ColorChanger>(), ColorChanger.obj);
        Commands.Slide("hue", 0.5f);
        Commands.Slide("alpha", 0.25f);
        Material dress = Find("dress1").GetComponent<SpriteRenderer>().material;
        // Hue lands in x and alpha in w of _HSVAAdjust, with y and z left at zero; colorreset then
        // sets all four to zero.
        Assert.Equal(new Vector4(0.5f, 0f, 0f, 0.25f), dress.GetVector("_HSVAAdjust"));
        Commands.Tap("colorreset");
        Assert.Equal(Vector4.zero, dress.GetVector("_HSVAAdjust"));
        Assert.Equal(0, Host.Errors);
    }

    [Fact]
    public void DonePlaysTheLevelCompleteSequenceAndNextGoesToTheMenu()
    {
        Fresh("Game");
        Commands.Tap("cat0");
        Commands.Tap("donebtn");
        Assert.True(Find("levelcomplete") && !Find("game_btns"));
        Assert.False(Loop.isPlaying);
        Assert.Contains(SoundManager.Instance.AudioSources, s => s.isPlaying && s.clip.name == "clip18");
        // The character starts at x -44.5 and by 4.1 s has reached 0 as the congratulation board
        // appears; 2.5 s later the board is gone and the loop plays clip2.
        Assert.Equal(-44.5f, Find("char_obj").transform.localPosition.x, 3);
        Host.Run(4.1f);
        Assert.True(Find("cong_board"));
        Assert.Equal(0f, Find("char_obj").transform.localPosition.x, 3);
        Host.Run(2.5f);
        Assert.False(Find("cong_board"));
        Assert.True(Loop.isPlaying && Loop.clip.name == "clip2");
        Commands.Tap("nextbtn");
        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.Equal(0, Host.Errors);
    }

    [Fact]
    public void PhotoWritesAPngShowsItAndSharesIt()
    {
        Fresh("Game");
        // Deleted first so the read below can only find a file this test's photo wrote; Fresh set
        // the persistent data path to DataPath.
        File.Delete(Path.Combine(Application.persistentDataPath, "t1.png"));
        Commands.Tap("cat0");
        Commands.Tap("donebtn");
        Host.Run(5f);
        Commands.Tap("camerabtn");
        Host.Run(0.5f);
        byte[] png = File.ReadAllBytes(Path.Combine(DataPath, "t1.png"));
        // A PNG opens with the bytes 137 80 78 71, and bytes 16 to 19 and 20 to 23 are the
        // big-endian width and height of its IHDR chunk, so the photo is 712 by 720 pixels.
        Assert.Equal(new byte[] { 137, 80, 78, 71 }, png.Take(4));
        Assert.Equal(712, png[16] << 24 | png[17] << 16 | png[18] << 8 | png[19]);
        Assert.Equal(720, png[20] << 24 | png[21] << 16 | png[22] << 8 | png[23]);
        Assert.Null(Find("char_obj"));
        Assert.True(Find("blackbg"));
        Assert.Same(Find("Quads_g").transform, Find("photo_img").transform.parent);
        Assert.NotNull(Find("photo_img").GetComponent<MeshRenderer>().material.mainTexture);
        // Sharing prints the Android intent calls it makes, so the captured text must attach the
        // photo's file path as EXTRA_STREAM.
        string said = Output(() => Commands.Tap("sharebtn"));
        Assert.Contains("putExtra(EXTRA_STREAM, android.net.Uri(java.io.File(" + Path.Combine(DataPath, "t1.png") + ")))", said);
        Commands.Tap("closebtn");
        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.Equal(0, Host.Errors);
    }

    [Fact]
    public void ShareWithoutTheFileSendsNoImage()
    {
        Fresh("Game");
        File.Delete(Path.Combine(Application.persistentDataPath, "t1.png"));
        // With no photo file, sharing still starts the activity but attaches no stream.
        string said = Output(() => capture.instance.postimage());
        Assert.Contains("startActivity", said);
        Assert.DoesNotContain("EXTRA_STREAM", said);
    }

    [Fact]
    public void ResetLoadsTheGameAfresh()
    {
        Fresh("Game");
        Commands.Tap("cat0");
        GameController before = GameController.instance;
        Commands.Tap("resetbtn");
        Assert.Equal("Game", Application.loadedLevelName);
        // A new GameController shows the scene was rebuilt, and an empty btn_group shows that
        // nothing from the cat0 tap carries over.
        Assert.NotSame(before, GameController.instance);
        Assert.Equal(0, Find("btn_group").transform.childCount);
    }
}
