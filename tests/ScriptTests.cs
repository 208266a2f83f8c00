/*
 * Checks each project component against the scene stub by building only the objects that component
 * needs. It then drives the component through activation, Scene.Run frames or direct handler
 * calls, and asserts on fields, positions and text. Objects made with Scene.Add stay inactive
 * until their fields are set, while objects made with new GameObject are active, so their
 * components wake inside AddComponent. The screen size, scene list, clock and tween list are
 * static, so each test starts by resetting them.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

// One test a behaviour, each from an empty scene; the scene is shared, so they run one at a time.
public class ScriptTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test begins with no objects, coroutines
    /// or tweens and the clock at zero.
    /// </summary>
    public ScriptTests() => Scene.Load(true);

    /// <summary>
    /// Screen is set first because it is static, and the canvas is left inactive so that components
    /// added later wake only on SetActive.
    /// </summary>
    static CanvasScaler Canvas(int width, int height)
    {
        Screen.SetResolution(width, height, true);
        var scaler = Scene.Add("Canvas").AddComponent<CanvasScaler>();
        scaler.referenceResolution = new Vector2(1080, 1920);
        return scaler;
    }

    /// <summary>
    /// At 1080x2400 the aspect 0.45 is below the reference 1080/1920 = 0.5625 and 0 is expected; at
    /// 1080x1920 the aspect equals the reference and 1 is expected.
    /// </summary>
    [Theory]
    [InlineData(1080, 2400, 0f)]
    [InlineData(1080, 1920, 1f)]
    public void CanvasMatchesWidthOnlyOnNarrowScreens(int width, int height, float match)
    {
        var scaler = Canvas(width, height);
        scaler.gameObject.AddComponent<CanvasScreenAutoFix>();
        // The component was added while inactive, so Awake and OnEnable run here, after the screen
        // size is set.
        scaler.gameObject.SetActive(true);
        Assert.Equal(match, scaler.matchWidthOrHeight);
    }

    [Theory]
    [InlineData(false, 1080, 2400, -125.6f)]
    [InlineData(false, 1080, 1920, 0f)]
    [InlineData(true, 2400, 1080, -80f * 1920 / 1080)]
    [InlineData(true, 1080, 1920, 0f)]
    public void BarsMoveBelowTheNotchOnLongScreens(bool items, int width, int height, float y)
    {
        var scaler = Canvas(width, height);
        var bar = Scene.Add("Bar");
        Component safeArea = items ? bar.AddComponent<SafeAreaItems>() : bar.AddComponent<SafeArea>();
        Scene.Set(safeArea, "parentCanvas", scaler);
        if (items) Scene.Set(safeArea, "offset", 8f);
        bar.SetActive(true);
        // Compared to three decimal places; at the reference size 1080x1920 neither bar is
        // expected to move.
        Assert.Equal(y, bar.GetComponent<RectTransform>().anchoredPosition.y, 3);
    }

    [Fact]
    public void DraggedObjectFollowsThePointerAndGoesBack()
    {
        var box = new GameObject("Box");
        box.transform.localPosition = new Vector3(5, 6, 0);
        var drag = box.AddComponent<DragObject>();
        // One frame, so Start has run before the drag begins.
        Scene.Run(0.01f);
        // pressPosition is left at its default (0, 0).
        var e = new PointerEventData { position = new Vector2(300, 400), pointerDrag = box };
        drag.OnBeginDrag(e);
        drag.OnDrag(e);
        Assert.Equal(new Vector3(300, 400, 0), box.transform.position);
        drag.OnEndDrag(e);
        Assert.Equal(new Vector3(5, 6, 0), box.transform.localPosition);
    }

    [Fact]
    public void DeletedObjectIsHiddenAndCanBeShownAgain()
    {
        var dialog = new GameObject("Dialog");
        dialog.AddComponent<ScreenObjectManager>().deleteObject();
        Assert.False(dialog.activeSelf);
        dialog.SetActive(true);
        Assert.True(dialog.activeSelf);
    }

    [Fact]
    public void RateShowsTheCollectedShareOnEachEnable()
    {
        var manager = Scene.Add("Manager");
        var items = Enumerable.Repeat("key", 20).ToList();
        // The same list object goes into the manager, so the AddRange below changes what it holds
        // without setting the field again.
        Scene.Set(manager.AddComponent<ItemManager>(), "collectedItems", items);
        manager.SetActive(true);
        var rate = Scene.Add("Rate");
        var text = rate.AddComponent<Text>();
        Scene.Set(rate.AddComponent<ItemCollectRate>(), "itemRatio", text);
        rate.SetActive(true);
        Assert.Equal("62%", text.text);
        items.AddRange(Enumerable.Repeat("key", 13));
        rate.SetActive(false);
        // Turning the object off and on reruns OnEnable, and the text is expected to show the
        // grown list's share.
        rate.SetActive(true);
        Assert.Equal("100%", text.text);
    }

    [Fact]
    public void DotsFollowTheSwipedPage()
    {
        // These objects are active at once, and their Image colours start as all zeros.
        var dots = Enumerable.Range(0, 3).Select(i => new GameObject("Dot" + i)).ToArray();
        foreach (var dot in dots) dot.AddComponent<Image>();
        var content = new GameObject("Content").GetComponent<RectTransform>();
        var pages = Scene.Add("Pages");
        var scroll = pages.AddComponent<SnapScrollRect>();
        Scene.Set(scroll, "content", content);
        Scene.Set(scroll, "pageCount", 3);
        Scene.Set(scroll, "pageWidth", 1080f);
        var nation = pages.AddComponent<PageNation>();
        Scene.Set(nation, "pages", dots);
        Scene.Set(nation, "snapscroll", scroll);
        scroll.onPageChanged.AddListener(nation.onPageScrolled);
        pages.SetActive(true);
        var lit = new Color(1f, 1f, 1f, 1f);
        // Color has no Equals of its own, so the struct's default Equals compares all four
        // channels.
        Func<bool[]> shown = () => dots.Select(d => d.GetComponent<Image>().color.Equals(lit)).ToArray();
        Assert.Equal(new[] { true, false, false }, shown());
        // Releasing right of the press is a swipe right: Max(0 - 1, 0) keeps page 0, and
        // onPageChanged still fires.
        scroll.OnEndDrag(new PointerEventData { pressPosition = new Vector2(200, 0), position = new Vector2(600, 0) });
        Assert.Equal(new[] { true, false, false }, shown());
        // A swipe left: Min(0 + 1, 2) = 1, so content x = -1 * 1080.
        scroll.OnEndDrag(new PointerEventData { pressPosition = new Vector2(600, 0), position = new Vector2(200, 0) });
        Assert.Equal(new[] { false, true, false }, shown());
        Assert.Equal(0.5529412f, dots[0].GetComponent<Image>().color.a);
        Assert.Equal(-1080f, content.anchoredPosition.x);
    }

    [Fact]
    public void SplashFadesHidesAndStaysTheInstanceAcrossLoads()
    {
        var canvas = new GameObject("CanvasSplash");
        var panel = new GameObject("SplashPanel").AddComponent<CanvasGroup>();
        var splash = new GameObject("Splash").AddComponent<SplashManager>();
        splash.FadeIn();
        Scene.Run(1.5f);
        Assert.Equal(1f, panel.alpha);
        Scene.Run(1.2f);
        Assert.Equal(0.3f, panel.alpha);
        Assert.True(splash.isShowedSplash);
        Assert.True(canvas.activeSelf);
        Scene.Run(0.2f);
        Assert.False(canvas.activeSelf);

        // Without fresh, Load keeps the clock, coroutines and tweens and destroys only objects not
        // marked by DontDestroyOnLoad. The first SplashManager is expected to survive as Instance
        // and to hide the new splash canvas.
        Scene.Load();
        var newCanvas = new GameObject("CanvasSplash");
        new GameObject("Splash").AddComponent<SplashManager>();
        Assert.False(newCanvas.activeSelf);
        Assert.Same(splash, SplashManager.Instance);
        Scene.Load();
        var lastCanvas = new GameObject("CanvasSplash");
        splash.hide();
        Assert.False(lastCanvas.activeSelf);
    }

    [Fact]
    public void SingletonWithNoneInTheSceneLogsAndIsNull()
    {
        var log = new StringWriter();
        // Redirects all console output; the stub's Debug.Log writes to Console, so the logged
        // message lands in this writer.
        Console.SetOut(log);
        Assert.Null(SplashManager.Instance);
        Assert.Contains("SplashManager is nothing", log.ToString());
    }

    static SpriteAnimation Animation(bool loop, out Image image, out Sprite[] clip)
    {
        var g = Scene.Add("Anim");
        image = g.AddComponent<Image>();
        var anim = g.AddComponent<SpriteAnimation>();
        anim.clip = clip = new[] { new Sprite(), new Sprite() };
        anim.intervals = new[] { 0.1f, 0.2f };
        anim.isLoop = loop;
        anim.destroyOnFinished = !loop;
        Scene.Set(anim, "animTargetImage", image);
        g.SetActive(true);
        // Started after activation; the stub runs the coroutine's first step inside
        // StartCoroutine.
        anim.StartCoroutine(anim.StartAnimation());
        return anim;
    }

    [Fact]
    public void AnimationShowsFramesAtTheirIntervalsThenFinishes()
    {
        var anim = Animation(false, out var image, out var clip);
        var finished = false;
        anim.onFinished += () => finished = true;
        // Expected timeline: no sprite at 0.05 s, the first frame at 0.25 s, and the second frame
        // plus onFinished at 0.35 s.
        Scene.Run(0.05f);
        Assert.Null(image.sprite);
        Scene.Run(0.2f);
        Assert.Same(clip[0], image.sprite);
        Assert.False(finished);
        Scene.Run(0.1f);
        Assert.Same(clip[1], image.sprite);
        Assert.True(finished);
        // Uses == rather than Assert.Null, because only Object's overload treats a destroyed
        // object as null.
        Assert.True(anim.gameObject == null);
    }

    [Fact]
    public void LoopingAnimationShowsTheLastFrameBeforeWrapping()
    {
        Animation(true, out var image, out var clip);
        // With intervals 0.1 and 0.2, the second frame is expected at 0.35 s and the first again
        // by 0.45 s.
        Scene.Run(0.35f);
        Assert.Same(clip[1], image.sprite);
        Scene.Run(0.1f);
        Assert.Same(clip[0], image.sprite);
    }

    [Fact]
    public void MapGivesTilesAndSizesPerLayerAndMissingOneThrows()
    {
        var loader = new GameObject("Map").AddComponent<TMELoader>();
        loader.Loader("map");
        Assert.Equal(2, loader.GetMapTip(0, 2, 0));
        Assert.Equal(4, loader.GetMapTip(0, 3, 2));
        Assert.Equal(7, loader.GetMapTip(1, 0, 1));
        // Layer 0 is expected to be 4 by 3 and layer 1 to be 2 by 2, checked together as one
        // tuple.
        Assert.Equal((4, 3, 2, 2), (loader.GetWidth(0), loader.GetHeight(0), loader.GetWidth(1), loader.GetHeight(1)));
        // No Resources/none file exists, so the stub's Resources.Load gives null and Loader is
        // expected to throw.
        Assert.Throws<NullReferenceException>(() => loader.Loader("none"));
    }

    [Fact]
    public void DebugPanelShowsLoggedLinesAndHidesOnSecondPush()
    {
        var panel = new GameObject("Panel");
        panel.SetActive(false);
        var text = new GameObject("Text").AddComponent<Text>();
        var debug = Scene.Add("Debug").AddComponent<GuiDebug>();
        Scene.Set(debug, "debugPanel", panel);
        Scene.Set(debug, "debugText", text);
        debug.gameObject.SetActive(true);
        debug.Log("one");
        debug.Log("two");
        debug.onPushDebug();
        Assert.True(panel.activeSelf);
        Assert.Equal("one\ntwo\n", text.text);
        debug.onPushDebug();
        Assert.False(panel.activeSelf);
        // Opening the panel again must not add the logged lines a second time.
        debug.onPushDebug();
        Assert.Equal("one\ntwo\n", text.text);
    }

    [Fact]
    public void NoTwoSoundConstantsNameTheSameClip()
    {
        // GetValue(null) reads static fields, and the cast throws if any public field is not a
        // string.
        var clips = typeof(SEConst).GetFields().Select(f => (string)f.GetValue(null)).ToList();
        Assert.Equal(clips.Count, clips.Distinct().Count());
    }
}
