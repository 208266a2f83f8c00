// The engine's part, done by hand: loads one scene of the project's components, runs the player
// loop, passes on what a player does and prints what the components show after each step.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// Reads an optional width and height from the first two arguments (with fewer than two, 1080x2400
// is used) and builds the scene with Scene.Add, so every object starts inactive. Private
// serialized fields are filled through Scene.Set, and then the objects are activated, which runs
// Awake and OnEnable. Scene.Run advances the shared clock in 0.01 s frames that run Start, Update,
// coroutines and tweens. The later steps call the components' handlers directly, as input would,
// and print what each one leaves.
int width = args.Length > 1 ? int.Parse(args[0]) : 1080, height = args.Length > 1 ? int.Parse(args[1]) : 2400;
// Set before any component is woken, so whatever reads Screen during Awake, OnEnable or Start sees
// this size.
Screen.SetResolution(width, height, true);
// A fresh load clears coroutines and tweens and puts the clock at zero, and the splash timings
// below count from there.
Scene.Load(true);

// The scene, loaded as the engine loads one: objects inactive, serialized fields set, then activated.
var canvas = Scene.Add("Canvas");
var scaler = canvas.AddComponent<CanvasScaler>();
scaler.referenceResolution = new Vector2(1080, 1920);
canvas.AddComponent<CanvasScreenAutoFix>();
var topBar = Scene.Add("TopBar");
// Scene.Set finds the field by name, private ones too, so a misspelt name makes GetField return
// null and SetValue throw.
Scene.Set(topBar.AddComponent<SafeArea>(), "parentCanvas", scaler);
var itemBar = Scene.Add("ItemBar");
var itemBarArea = itemBar.AddComponent<SafeAreaItems>();
Scene.Set(itemBarArea, "parentCanvas", scaler);
Scene.Set(itemBarArea, "offset", 8f);

var manager = Scene.Add("Manager");
Scene.Set(manager.AddComponent<ItemManager>(), "collectedItems", Enumerable.Range(1, 12).Select(i => "item" + i).ToList());
var rate = Scene.Add("Rate");
var rateText = rate.AddComponent<Text>();
Scene.Set(rate.AddComponent<ItemCollectRate>(), "itemRatio", rateText);

// Image.color starts as all zeros, so no dot has alpha 1 until something sets its colour.
var dots = Enumerable.Range(0, 3).Select(i => Scene.Add("Dot" + i)).ToArray();
foreach (var dot in dots) dot.AddComponent<Image>();
var content = Scene.Add("Content").GetComponent<RectTransform>();
var scroll = Scene.Add("PageScroll").AddComponent<SnapScrollRect>();
Scene.Set(scroll, "content", content);
// With three pages hIndex stays within 0 to 2, matching the dot indices, and page n puts the
// content at x = -1080n.
Scene.Set(scroll, "pageCount", dots.Length);
Scene.Set(scroll, "pageWidth", 1080f);
var nation = Scene.Add("PageDots").AddComponent<PageNation>();
Scene.Set(nation, "pages", dots);
Scene.Set(nation, "snapscroll", scroll);
scroll.onPageChanged.AddListener(nation.onPageScrolled);

var debugPanel = Scene.Add("DebugPanel");
var debugText = debugPanel.AddComponent<Text>();
var debug = Scene.Add("DebugButton").AddComponent<GuiDebug>();
Scene.Set(debug, "debugPanel", debugPanel);
Scene.Set(debug, "debugText", debugText);

var box = Scene.Add("Box");
box.transform.localPosition = new Vector3(540, 960, 0);
var drag = box.AddComponent<DragObject>();
var dialog = Scene.Add("Dialog").AddComponent<ScreenObjectManager>();

var splashCanvas = Scene.Add("CanvasSplash");
var splashPanel = Scene.Add("SplashPanel").AddComponent<CanvasGroup>();
splashPanel.alpha = 0;
var splash = Scene.Add("Splash").AddComponent<SplashManager>();

var animated = Scene.Add("Animated");
var frameImage = animated.AddComponent<Image>();
var animation = animated.AddComponent<SpriteAnimation>();
animation.clip = Enumerable.Range(0, 3).Select(i => new Sprite { name = "frame" + i }).ToArray();
animation.intervals = new[] { 0.1f, 0.1f, 0.1f };
animation.destroyOnFinished = true;
Scene.Set(animation, "animTargetImage", frameImage);
var map = Scene.Add("Map").AddComponent<TMELoader>();

// The debug panel starts closed.
foreach (var g in new[] { canvas, topBar, itemBar, manager, rate, content.gameObject, scroll.gameObject, nation.gameObject, debug.gameObject, box,
    dialog.gameObject, splashCanvas, splashPanel.gameObject, splash.gameObject, animated, map.gameObject }.Concat(dots))
    g.SetActive(true);
// Activation above already ran Awake and OnEnable in the listed order, the canvas before the bars
// and the manager before the rate. This one frame runs each active component's Start and then its
// Update.
Scene.Run(0.01f);
Console.WriteLine($"canvas {width}x{height}: matches {(scaler.matchWidthOrHeight == 0 ? "width" : "height")}");
Console.WriteLine($"bars: top bar y {topBar.transform.position.y:0.#}, item bar y {itemBar.transform.position.y:0.#}");
Console.WriteLine($"items collected: {rateText.text}");

splash.FadeIn();
// 150 frames of 0.01 s; the loop below then steps 0.1 s at a time until the splash canvas is no
// longer active.
Scene.Run(1.5f);
Console.WriteLine($"splash at 1.5 s: alpha {splashPanel.alpha}");
while (splashCanvas.activeSelf) Scene.Run(0.1f);
Console.WriteLine($"splash hidden: alpha {splashPanel.alpha}, canvas shown {splashCanvas.activeSelf}, shown once {splash.isShowedSplash}");

debug.Log("stage 1 loaded");
debug.Log("12 items");
debug.onPushDebug();
Console.WriteLine($"debug panel shown {debugPanel.activeSelf}: {debugText.text.Replace("\n", " | ")}");

var touch = new PointerEventData { pressPosition = new Vector2(540, 960), position = new Vector2(200, 300), pointerDrag = box };
drag.OnBeginDrag(touch);
drag.OnDrag(touch);
Console.WriteLine($"box dragged to ({box.transform.position.x}, {box.transform.position.y})");
drag.OnEndDrag(touch);
Console.WriteLine($"box released at ({box.transform.position.x}, {box.transform.position.y})");

// Releasing at x 200 after pressing at 900 is a swipe left: hIndex goes from 0 to Min(1, 2) = 1,
// content x becomes -1080 and onPageChanged calls the dot listener.
scroll.OnEndDrag(new PointerEventData { pressPosition = new Vector2(900, 1000), position = new Vector2(200, 1000) });
// FindIndex gives -1 when no dot's alpha is exactly 1.
Console.WriteLine($"swiped left: page {scroll.hIndex}, highlighted dot {Array.FindIndex(dots, d => d.GetComponent<Image>().color.a == 1f)}, content x {content.anchoredPosition.x}");

dialog.deleteObject();
Console.WriteLine($"dialog shown {dialog.gameObject.activeSelf}");

animation.StartCoroutine(animation.StartAnimation());
var frames = "";
// Goes through Object's == overload, so the loop ends once the object is destroyed; the variable
// itself never becomes null.
while (animated != null)
{
    // Five frames per check, so with 0.1 s intervals a sprite can be seen twice, and the EndsWith
    // test records it once.
    Scene.Run(0.05f);
    var shown = frameImage.sprite?.name;
    if (shown != null && !frames.EndsWith(shown)) frames += " " + shown;
}
Console.WriteLine($"animation frames:{frames}, then destroyed");

// The stub's Resources.Load reads Resources/map.* beside the program; the first GetMapTip argument
// picks the layer, as the printed labels read.
map.Loader("map");
Console.WriteLine($"map: tiles (2,0)={map.GetMapTip(0, 2, 0)} (1,1)={map.GetMapTip(0, 1, 1)} items (1,0)={map.GetMapTip(1, 1, 0)}, layers {map.GetWidth(0)}x{map.GetHeight(0)} and {map.GetWidth(1)}x{map.GetHeight(1)}");
