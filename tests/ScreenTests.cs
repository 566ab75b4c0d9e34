/*
 * Checks the game's screen, ad, audio and purchase scripts through the Play test host. Each test
 * builds objects with Make or Button, advances with Frame or taps with Click, then reads the host
 * log, PlayerPrefs, the loaded level and the static AppController flags. The constructor runs
 * Scene before each test, so every test starts with a main camera and an AdMob object. Tests that
 * load a level register Scene in Host.Levels so the loaded level has these too. Shown counts log
 * lines to tell which ad network displayed an interstitial.
 */
using System;
using ChartboostSDK;
using UnityEngine;
using Xunit;

// Screens, dialogs, sound, ads and purchases.
public class ScreenTests : Play
{
    public ScreenTests() { Scene(); }

    // What every scene here holds: the camera and the AdMob object.
    static void Scene()
    {
        Program.MainCamera();
        new GameObject("AdMob").AddComponent<GoogleMobileAdsDemoScript>();
    }

    /// <summary>
    /// Matches either the bare message or one followed by " at " and a location, so
    /// Shown("Chartboost") counts both forms for that network.
    /// </summary>
    static int Shown(string ad) { return Host.Log.FindAll(line => line == ad + " interstitial shown" || line.StartsWith(ad + " interstitial shown at ")).Count; }

    /// <summary>A button: a collider at a point, with the scripts that setUp adds.</summary>
    static GameObject Button(Action<GameObject> setUp, float x = 0, float y = 0)
    {
        // The BoxCollider2D is added before setUp runs, so setUp can rely on it. The button sits
        // at (x, y) on the z = 0 plane.
        return Make("Button", g => { g.AddComponent<BoxCollider2D>(); setUp(g); }, new Vector3(x, y, 0));
    }

    /// <summary>
    /// Taps the button's world position, so tests that make several buttons give them different
    /// offsets.
    /// </summary>
    static void Click(GameObject button) { Tap(button.transform.position); }

    [Fact]
    public void LaunchShowsChartboostOrAppLovinOrAdMobAndLoadsLevelOne()
    {
        // In the constructor's scene the first launch shows AdMob once, leaves a Chartboost
        // MainMenu interstitial cached and an AppLovin one preloaded, and loads level 1.
        Make("Launch", g => g.AddComponent<Calling>());
        Frame();
        Assert.Equal(1, Shown("AdMob"));
        Assert.True(Chartboost.hasInterstitial(CBLocation.MainMenu));
        Assert.True(AppLovin.HasPreloadedInterstitial());
        Assert.Equal(1, Application.loadedLevel);

        // With Scene registered for level 1, the next two launches show Chartboost and then
        // AppLovin. AdMob's count stays at one.
        Host.Levels[1] = Scene;
        Make("Launch", g => g.AddComponent<Calling>());
        Frame();
        Assert.Equal(1, Shown("Chartboost"));
        Make("Launch", g => g.AddComponent<Calling>());
        Frame();
        Assert.Equal(1, Shown("AppLovin"));
        Assert.Equal(1, Shown("AdMob"));
    }

    [Fact]
    public void AdSetUpCachesChartboostAndPreloadsAppLovinUnlessAdsAreRemoved()
    {
        // Adding Chche is enough, with no Frame, for all three Chartboost locations to report a
        // cached interstitial.
        Make("Cache", g => g.AddComponent<Chche>());
        Assert.True(Chartboost.hasInterstitial(CBLocation.Static) && Chartboost.hasInterstitial(CBLocation.MainMenu) && Chartboost.hasInterstitial(CBLocation.GameLoopEnd));

        Make("AppLovin", g => g.AddComponent<Lovin>());
        Frame();
        Assert.True(AppLovin.HasPreloadedInterstitial());
        Assert.Contains("AppLovin is loaded", Host.Log);
        // Showing the AppLovin interstitial logs the hidden event, and afterwards an interstitial
        // is preloaded again.
        AppLovin.ShowInterstitial();
        Assert.Contains("AppLovin Event Recieved : HIDDENINTER", Host.Log);
        Assert.True(AppLovin.HasPreloadedInterstitial());

        // RemoveAds is set and saved before Host.Reset, and the Lovin made after the reset
        // preloads nothing.
        PlayerPrefs.SetInt("RemoveAds", 1);
        PlayerPrefs.Save();
        Host.Reset();
        Make("AppLovin", g => g.AddComponent<Lovin>());
        Frame();
        Assert.False(AppLovin.HasPreloadedInterstitial());
    }

    [Fact]
    public void SelectShowsTheMainMenuAdOrAdMobAndLoadsItsLevel()
    {
        // With only the constructor's scene, Select shows AdMob and loads its LevelNumber, 4.
        Make("Select", g => g.AddComponent<Select>().LevelNumber = 4);
        Frame();
        Assert.Equal(1, Shown("AdMob"));
        Assert.Equal(4, Application.loadedLevel);

        // Once Scene is registered for level 4, the next Select shows Chartboost and loads level
        // 2.
        Host.Levels[4] = Scene;
        Make("Select", g => g.AddComponent<Select>().LevelNumber = 2);
        Frame();
        Assert.Equal(1, Shown("Chartboost"));
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void HomeGrowsWhilePressedThenShowsTheGameEndAdUnlessSelectAndLoadsItsLevel()
    {
        // Registering Scene for level 5 means the level that Home loads also has a camera and an
        // AdMob object.
        Host.Levels[5] = Scene;
        Sprite design = SpriteOf(Picture(8, (x, y) => Blue));
        GameObject home = Button(g =>
        {
            Home h = g.AddComponent<Home>();
            h.noAd = h.gamePlay = true;
            h.sp = g.AddComponent<SpriteRenderer>();
            h.sp.sprite = design;
            h.LevelNumber = 5;
        });
        // Pressing the button scales it to 1.3 on x. Releasing brings it back to 1 but loads
        // nothing yet.
        Frame(Finger(home.transform.position, TouchPhase.Began));
        Assert.Equal(1.3f, home.transform.localScale.x, 4);
        Frame(Finger(home.transform.position, TouchPhase.Ended));
        Assert.Equal(1f, home.transform.localScale.x, 4);
        Assert.Equal(0, Application.loadedLevel);
        // The load comes one frame after the release. By then saveDesignLoad holds the button's
        // sprite, AdMob has shown once and level 5 is loaded.
        Frame();
        Assert.Same(design, AppController.saveDesignLoad);
        Assert.Equal(1, Shown("AdMob"));
        Assert.Equal(5, Application.loadedLevel);

        // A GameLoopEnd interstitial is cached before each click. With select true no Chartboost
        // ad shows, and with select false one does; both cases load level 5.
        foreach (bool select in new[] { true, false })
        {
            Chartboost.cacheInterstitial(CBLocation.GameLoopEnd);
            GameObject menu = Button(g => { Home h = g.AddComponent<Home>(); h.select = select; h.LevelNumber = 5; });
            Click(menu);
            Assert.Equal(select ? 0 : 1, Shown("Chartboost"));
            Assert.Equal(5, Application.loadedLevel);
        }
    }

    [Fact]
    public void AnimClickTriggersTheCameraAndEscapeGoesBackButNotUnderADialog()
    {
        // The Animator on the main camera records the triggers that AnimClick fires. After one
        // frame the camera aspect is 0.5625, that is 9 / 16.
        Animator animator = Camera.main.gameObject.AddComponent<Animator>();
        GameObject terminate = new GameObject("Terminate");
        GameObject play = Button(g => { AnimClick a = g.AddComponent<AnimClick>(); a.anim = "play"; a.terminate = terminate; });
        GameObject level = Button(g => { AnimClick a = g.AddComponent<AnimClick>(); a.change = true; a.levelChange = 6; }, 0, 4);
        Frame();
        Assert.Equal(0.5625f, Camera.main.aspect);

        // While _isDialog is true, neither button fires a trigger nor loads a level.
        AppController._isDialog = true;
        Click(play);
        Click(level);
        Assert.Empty(animator.Triggers);
        Assert.Equal(0, Application.loadedLevel);
        AppController._isDialog = false;

        // Clicking play fires "play" and deactivates terminate.
        Click(play);
        Assert.Equal(new[] { "play" }, animator.Triggers);
        Assert.False(terminate.activeSelf);
        // Releasing Escape fires "back" on the next frame and reactivates terminate.
        Host.KeyReleased = KeyCode.Escape;
        Frame();
        Assert.Equal(new[] { "play", "back" }, animator.Triggers);
        Assert.True(terminate.activeSelf);

        // Because change is true, the click loads levelChange, 6.
        Click(level);
        Assert.Equal(6, Application.loadedLevel);
    }

    [Fact]
    public void LoadBackShowsTheGameEndAdOrAdMobAndLoadsLevelThree()
    {
        Host.Levels[3] = Scene;
        // The first LoadBack click shows AdMob, leaves a GameLoopEnd interstitial cached and loads
        // level 3, and no snapshot directory exists afterwards.
        Click(Button(g => g.AddComponent<LoadBack>()));
        Assert.Equal(1, Shown("AdMob"));
        Assert.True(Chartboost.hasInterstitial(CBLocation.GameLoopEnd));
        Assert.Equal(3, Application.loadedLevel);
        Assert.False(System.IO.Directory.Exists(Snapshot("")));

        // The second click shows the cached Chartboost interstitial, and AdMob's count stays at
        // one.
        Click(Button(g => g.AddComponent<LoadBack>()));
        Assert.Equal(1, Shown("Chartboost"));
        Assert.Equal(1, Shown("AdMob"));
    }

    [Fact]
    public void GameEndAdShowsAtEveryEnableUnlessAdsAreRemoved()
    {
        // Make enables the object, so the first show happens on creation and is AdMob. Each
        // re-enable after that shows Chartboost until RemoveAds is 1. From then on a re-enable
        // shows nothing new.
        GameObject end = Make("End", g => g.AddComponent<GameLoopEndChartBoost>());
        Assert.Equal(1, Shown("AdMob"));
        end.SetActive(false);
        end.SetActive(true);
        Assert.Equal(1, Shown("Chartboost"));
        PlayerPrefs.SetInt("RemoveAds", 1);
        end.SetActive(false);
        end.SetActive(true);
        Assert.Equal(1, Shown("AdMob"));
        Assert.Equal(1, Shown("Chartboost"));
    }

    [Fact]
    public void QuitEndsTheRun()
    {
        // Clicking Quit stops the host run.
        Click(Button(g => g.AddComponent<Quit>()));
        Assert.False(Host.Running);
    }

    [Fact]
    public void ADialogBlocksTouchesUntilItsCloseButtonAndDoneShowsTheFirstPanel()
    {
        // DialogAppear sets _isDialog as soon as it is made. The close button is parented under
        // the dialog.
        GameObject dialog = Make("Dialog", g => g.AddComponent<DialogAppear>());
        GameObject close = Button(g => g.AddComponent<exitDialoge>(), 0, 3);
        close.transform.SetParent(dialog.transform);
        Assert.True(AppController._isDialog);
        GameObject sound = Button(g => { g.AddComponent<SpriteRenderer>(); g.AddComponent<Sound>(); });
        GameObject music = Button(g => { g.AddComponent<SpriteRenderer>(); g.AddComponent<AudioSource>(); g.AddComponent<Musicbtn>(); }, 0, -5);
        // While the dialog is up, clicks on sound and music leave both flags true.
        Click(sound);
        Click(music);
        Assert.True(AppController.isSound && AppController.isMusic);
        // Close hides the dialog and clears _isDialog. After that, a sound click turns isSound
        // off.
        Click(close);
        Assert.False(dialog.activeSelf);
        Assert.False(AppController._isDialog);
        Click(sound);
        Assert.False(AppController.isSound);

        GameObject[] panels = { new GameObject("A"), new GameObject("B"), new GameObject("C") };
        panels[0].SetActive(false);
        // Done activates the first panel in fals, which was inactive before, and deactivates the
        // other two.
        Click(Button(g => g.AddComponent<Done>().fals = panels, 0, -3));
        Assert.True(panels[0].activeSelf);
        Assert.False(panels[1].activeSelf || panels[2].activeSelf);
    }

    [Fact]
    public void SoundAndMusicButtonsFlipTheirFlagsSpritesAndMusic()
    {
        Sprite on = SpriteOf(Picture(2, (x, y) => White)), off = SpriteOf(Picture(2, (x, y) => Black));
        AudioClip tune = Resources.Load("Mandala coloring book/click") as AudioClip;
        GameObject sound = Button(g => { g.AddComponent<SpriteRenderer>(); Sound s = g.AddComponent<Sound>(); s.onSprite = on; s.offSprite = off; });
        GameObject music = Button(g => { g.AddComponent<SpriteRenderer>(); g.AddComponent<AudioSource>().clip = tune; Musicbtn m = g.AddComponent<Musicbtn>(); m.onSprite = on; m.offSprite = off; }, 0, 3);
        AudioSource player = music.GetComponent<AudioSource>();
        player.loop = true;
        player.Play();

        // Each sound click flips isSound and swaps in the matching sprite.
        Click(sound);
        Assert.False(AppController.isSound);
        Assert.Same(off, sound.GetComponent<SpriteRenderer>().sprite);
        Click(sound);
        Assert.True(AppController.isSound);
        Assert.Same(on, sound.GetComponent<SpriteRenderer>().sprite);

        // A music click clears isMusic, stops the looping source and shows offSprite. A second
        // click plays it again and shows onSprite.
        Click(music);
        Assert.False(AppController.isMusic);
        Assert.False(player.isPlaying);
        Assert.Same(off, music.GetComponent<SpriteRenderer>().sprite);
        Click(music);
        Assert.True(player.isPlaying);
        Assert.Same(on, music.GetComponent<SpriteRenderer>().sprite);

        // With both flags false before the buttons are made, new Sound and Musicbtn buttons start
        // on their off sprites.
        AppController.isSound = AppController.isMusic = false;
        GameObject quiet = Button(g => { g.AddComponent<SpriteRenderer>(); g.AddComponent<AudioSource>().clip = tune; Sound s = g.AddComponent<Sound>(); s.offSprite = off; });
        GameObject still = Button(g => { g.AddComponent<SpriteRenderer>(); g.AddComponent<AudioSource>().clip = tune; Musicbtn m = g.AddComponent<Musicbtn>(); m.offSprite = off; });
        Assert.Same(off, quiet.GetComponent<SpriteRenderer>().sprite);
        Assert.Same(off, still.GetComponent<SpriteRenderer>().sprite);
    }

    [Fact]
    public void BackgroundMusicStartsOnceAndKeepsThroughLoadsUntilAudioEndsIt()
    {
        AudioClip tune = Resources.Load("Mandala coloring book/click") as AudioClip;
        GameObject music = Make("GamePlayM", g => g.AddComponent<SoundInit>().SoundClip = tune);
        AudioSource source = music.GetComponent<AudioSource>();
        // SoundInit makes its object play the clip looped at volume 0.504.
        Assert.True(source.isPlaying && source.loop);
        Assert.Equal(0.504f, source.volume);

        Host.Levels[2] = () => Make("GamePlayM", g => g.AddComponent<SoundInit>().SoundClip = tune);
        // Loading a level that makes another GamePlayM keeps the first object alive, and only one
        // "AudioSource plays" line is logged.
        Application.LoadLevel(2);
        Frame();
        Assert.True(music);
        Assert.Single(Host.Log.FindAll(line => line.StartsWith("AudioSource plays")));

        Host.Levels[3] = () =>
        {
            Make("Menu", g => g.AddComponent<Audio>());
            Make("GamePlayM", g => g.AddComponent<SoundInit>().SoundClip = tune);
        };
        // With an Audio object in the loaded level, the first music object is gone after two
        // frames and the new GamePlayM plays.
        Application.LoadLevel(3);
        Frame();
        Frame();
        Assert.False(music);
        Assert.True(GameObject.Find("GamePlayM").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void PurchasesAddCoinsAndUnlockLevels()
    {
        // From 10 coins, adding 25 gives 35. Purchased becomes 1, PurchasedAmount 25 and inApp 3,
        // all read after Host.Reset, and RemoveAds stays absent.
        PlayerPrefs.SetInt("Coins", 10);
        Data.CoinsAddition(25);
        Data.LevelUnlockedInAPP(3);
        Host.Reset();
        Assert.Equal(1, PlayerPrefs.GetInt("Purchased"));
        Assert.Equal(25, PlayerPrefs.GetInt("PurchasedAmount"));
        Assert.Equal(35, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(3, PlayerPrefs.GetInt("inApp"));
        Assert.False(PlayerPrefs.HasKey("RemoveAds"));
    }
}
