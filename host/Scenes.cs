// The start's scenes and prefabs: the objects that the game's scenes would hold, built in code with blank placeholder art.
using System;
using System.Linq;
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// Host.Boot installs this as World.sceneBuilder and loads "first" or "sample"; a name matched
    /// by no case builds nothing.
    /// </summary>
    public static void Build(string name)
    {
        switch (name)
        {
            case "first": First(); break;
            case "title": Title(); break;
            case "main": Game(); break;
            case "end": Ending(); break;
            // Only Host.Boot asks for this scene, when the program's arguments contain "sample".
            // It holds a camera without gestures, the ad manager and the Sample behaviour.
            case "sample":
                AddCamera();
                Obj("AdMobManager").AddComponent<AdMobManager>();
                Obj("Sample").AddComponent<Sample>();
                break;
        }
    }

    // ---- building blocks ----

    static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null)
    {
        var go = new GameObject(name);
        // The test uses Object's bool operator, so a destroyed parent counts as none. The parent
        // setter keeps world position, and localPosition is then overwritten, so x y z end up
        // relative to the parent. Example: StoryButton at 0 -380 -1 under a story at 0 0 -25 sits
        // at world 0 -380 -26.
        if (parent) go.transform.parent = parent.transform;
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    /// <summary>
    /// Art is a name only. Host.Screen prints this name for a renderer whose object has no text or
    /// sprite.
    /// </summary>
    static Texture2D Tex(string name) { return new Texture2D { name = name }; }

    static Renderer Show(GameObject go, string texture = null)
    {
        // A new Renderer is enabled with an opaque white material, so Host.Screen lists the
        // object. With no texture, its line falls back to a sprite name or "-".
        var renderer = go.AddComponent<Renderer>();
        if (texture != null) renderer.material.mainTexture = Tex(texture);
        return renderer;
    }

    static T Sprite<T>(GameObject go, string sprite) where T : tk2dSprite, new()
    {
        // The renderer comes first so that Host.Screen counts the sprite as visible and prints its
        // spriteName.
        Show(go);
        var s = go.AddComponent<T>();
        s.spriteName = sprite;
        return s;
    }

    static void Box(GameObject go, float width, float height) { go.AddComponent<BoxCollider>().size = new Vector3(width, height, 1); }

    // A frame is "sprite" or "sprite:event"; an empty sprite is the clip's name.
    static tk2dSpriteAnimationClip Clip(string name, float fps, bool loop, params string[] frames)
    {
        // Each frame string splits at colons. "box_open:SE_OPEN" gives sprite box_open with event
        // SE_OPEN, ":catchOn" gives the clip's own name with event catchOn, and "trap" gives event
        // "". Text after a second colon is dropped.
        return new tk2dSpriteAnimationClip
        {
            name = name,
            fps = fps,
            wrapMode = loop ? tk2dSpriteAnimationClip.WrapMode.Loop : tk2dSpriteAnimationClip.WrapMode.Once,
            frames = frames.Select(f => f.Split(':')).Select(p => new tk2dSpriteAnimationFrame { spriteName = p[0] == "" ? name : p[0], eventInfo = p.Length > 1 ? p[1] : "" }).ToArray(),
        };
    }

    static void Anim(GameObject go, bool playOnStart, params tk2dSpriteAnimationClip[] clips)
    {
        // The sprite starts on the first clip's first frame, so at least one clip with at least
        // one frame is required; fewer throws.
        var sprite = Sprite<tk2dAnimatedSprite>(go, clips[0].frames[0].spriteName);
        sprite.anim = new tk2dSpriteAnimation { clips = clips };
        sprite.playAutomatically = playOnStart;
    }

    // A one-shot effect that plays its clip and so removes itself.
    static GameObject Effect<T>(string name) where T : MonoBehaviour, new()
    {
        var go = Obj(name);
        // The clip takes the lowercased name and has four blank frames, so every frame shows a
        // sprite of that name, e.g. "sleepspark". At 8 fps, once through, that is half a second.
        Anim(go, true, Clip(name.ToLowerInvariant(), 8, false, "", "", "", ""));
        go.AddComponent<T>();
        return World.Prefab(go);
    }

    static TextMesh Text(string name, float y, GameObject parent)
    {
        // z -1 puts the text in front of its parent. The renderer from Show is what lets
        // Host.Screen list a TextMesh, which it would otherwise skip.
        var go = Obj(name, 0, y, -1, parent);
        Show(go);
        return go.AddComponent<TextMesh>();
    }

    static button MakeButton(string name, float x, float y, float z, string texture, GameObject parent = null)
    {
        var go = Obj(name, x, y, z, parent);
        // Every button gets the same 240 by 90 box. Its selected texture adds "_on", so
        // title_start pairs with title_start_on.
        Box(go, 240, 90);
        Show(go, texture);
        var b = go.AddComponent<button>();
        b.selectTexture = Tex(texture + "_on");
        return b;
    }

    static void AddCamera(bool gestures = false)
    {
        // At z -100 the camera is in front of every object built here (the nearest other is AdZone
        // at -95). The MainCamera tag is how Camera.main finds it.
        var go = Obj("Main Camera", 0, 0, -100);
        go.tag = "MainCamera";
        go.AddComponent<UnityEngine.Camera>();
        go.AddComponent<CameraAspect>();
        if (gestures) go.AddComponent<Gesture>();
    }

    // ---- the first scene: what stays for the whole run ----

    static void First()
    {
        AddCamera();
        var mother = Obj("Mother").AddComponent<Mother>();
        // Both fades are prefabs at z -90, just behind the camera: fadeIn runs alpha 1 to 0,
        // fadeOut runs 0 to 1.
        mother.fadeIn = MakeFade("fadeIn", 1, 0);
        mother.fadeOut = MakeFade("fadeOut", 0, 1);

        var sound = Obj("SoundMan");
        sound.AddComponent<AudioSource>();
        var soundMan = sound.AddComponent<SoundMan>();
        // One named clip is made per sound effect and stored at the enum value's integer index, so
        // audioClipTbl must be long enough for every value.
        foreach (SoundMan.SE se in Enum.GetValues(typeof(SoundMan.SE))) soundMan.audioClipTbl[(int)se] = new AudioClip { name = se.ToString() };

        var treasureMan = Obj("TreasureMan").AddComponent<TreasureMan>();
        // D2 pads the number: i 0 gives Treasure01 and i 9 gives Treasure10. The list must hold
        // treasureNum entries.
        for (int i = 0; i < TreasureMan.treasureNum; i++)
            treasureMan.treasureDataList[i] = new TreasureMan.TreasureData { name = $"Treasure{i + 1:D2}", info = $"About treasure {i + 1}." };

        Obj("AdMobManager").AddComponent<AdMobManager>();
        Obj("Adfurikun").AddComponent<AdfurikunMovieInterstitialUtility>();
    }

    static GameObject MakeFade(string name, float from, float to)
    {
        var go = Obj(name, 0, 0, -90);
        Show(go, "fade");
        var fade = go.AddComponent<Fade>();
        fade.alphaStart = from;
        fade.alphaGoal = to;
        return World.Prefab(go);
    }

    // ---- title ----

    static void Title()
    {
        AddCamera();
        var start = MakeButton("StartButton", 0, -80, 0, "title_start");
        start.contTexture = Tex("title_continue");
        start.contSelectTexture = Tex("title_continue_on");
        MakeButton("ContButton", 0, -220, 0, "title_restart");
        // The collection opened from the title uses out-of-game stories, so its second story
        // closes with a Story01button rather than a Story02button.
        MakeButton("CollectionButton", 0, -360, 0, "title_collection").prefab = MakeCollections(MakeStories(false));

        // StartEffect and ContEffect sit at the StartButton and ContButton positions, one step
        // nearer the camera. ContEffect's contTexture is the same title_restart art it already
        // shows.
        var startEffect = Obj("StartEffect", 0, -80, -1);
        Show(startEffect, "title_start");
        startEffect.AddComponent<ZoomEffect>().contTexture = Tex("title_continue");
        var contEffect = Obj("ContEffect", 0, -220, -1);
        Show(contEffect, "title_restart");
        contEffect.AddComponent<ZoomEffect>().contTexture = Tex("title_restart");

        var home = Obj("HomePage", 220, -440, 0);
        Box(home, 160, 60);
        Show(home, "homepage");
        var page = home.AddComponent<HomePage>();
        page.normalTex = Tex("homepage");
        page.changeTex = Tex("homepage_on");
        page.Android = "market://details?id=placeholder.game";
        page.iOS = "itms-apps://placeholder.game";
    }

    // ---- stories and the collection ----

    static GameObject MakeStory(int number, bool inGame, bool isEnd = false)
    {
        // The name joins "0" and the number, so 1 to 5 give Story01 to Story05. At z -25 a story
        // sits in front of the collection at -20.
        var go = Obj("Story0" + number, 0, 0, -25);
        Sprite<tk2dSprite>(go, "story0" + number);
        var close = Obj("StoryButton", 0, -380, -1, go);
        Box(close, 200, 80);
        Sprite<tk2dSprite>(close, "story_Next");
        // Story02button goes only on the second story inside the game. Every other close button is
        // a Story01button, and only those carry isEnd.
        if (number == 2 && inGame) close.AddComponent<Story02button>();
        else close.AddComponent<Story01button>().isEnd = isEnd;
        return go;
    }

    static GameObject[] MakeStories(bool inGame) { return Enumerable.Range(1, 5).Select(n => World.Prefab(MakeStory(n, inGame))).ToArray(); }

    static GameObject MakeCollections(GameObject[] stories)
    {
        var go = Obj("Collections", 0, 0, -20);
        Box(go, 640, 960);
        Show(go, "collection_back");
        var collections = go.AddComponent<Collections>();
        collections.story = stories;
        collections.collectionInfo = MakeCollectionInfo();
        var scroller = go.AddComponent<scroll>();
        scroller.scrollDirc = scroll.SCROLL_DIRCTION.V;
        scroller.maxPos = new Vector3(0, 400, 0);
        for (int id = 1; id <= TreasureMan.treasureNum; id++)
        {
            // Five columns 120 apart start at x -240, and rows 150 apart run down from y 330.
            // Example: id 7 gives column 1, row 1, so x -120, y 180.
            var t = Obj($"Treasure{id:D2}", -240 + 120 * ((id - 1) % 5), 330 - 150 * ((id - 1) / 5), -1, go);
            Box(t, 100, 100);
            Sprite<tk2dSprite>(t, "collection_lock");
            var treasure = t.AddComponent<Treasure>();
            treasure.treasureID = id;
            treasure.isBG = id > 20;
        }
        var back = Obj("BackButton", 0, -420, -1, go);
        Box(back, 200, 80);
        Sprite<tk2dSprite>(back, "collection_back_off");
        back.AddComponent<collectionBack>();
        return World.Prefab(go);
    }

    static GameObject MakeCollectionInfo()
    {
        // At z -30 the info panel sits in front of the collection at -20, and its box covers the
        // whole 640 by 960 screen.
        var go = Obj("CollectionInfo", 0, 0, -30);
        Box(go, 640, 960);
        Show(go, "collection_info");
        var info = go.AddComponent<CollectionInfo>();
        info.nameText = Text("Name", -150, go);
        info.infoText = Text("Info", -200, go);
        var image = Obj("TreasureImage", 0, 100, -1, go);
        Sprite<tk2dSprite>(image, "treasure00");
        image.AddComponent<TreasureImage>();
        return World.Prefab(go);
    }

    // ---- the game ----

    static void Game()
    {
        AddCamera(true);
        var adZone = Obj("AdZone", 0, 455, -95);
        // A 640 by 50 box centred at y 455 covers the screen's top strip from 430 to 480. At z -95
        // it is in front of every game object.
        Box(adZone, 640, 50);
        Obj("ItemDummy", 0, -150, 0);

        // These in-game stories go to storyList. The collection reached from an item get uses a
        // separate out-of-game set, as on the title.
        GameObject[] stories = MakeStories(true);
        var gameMan = Obj("GameMan").AddComponent<GameMan>();
        gameMan.stageNumber = MakeStageNumber();
        gameMan.Tutorial = MakeTutorial();
        gameMan.player = MakePlayer();
        gameMan.SleepMan = MakeSleeper();
        gameMan.GameStart = MakeGameStart();
        gameMan.gameOver = MakeGameOver();
        gameMan.itemGet = MakeItemGet(MakeCollections(MakeStories(false)));
        gameMan.dayChange = MakeDayChange();
        gameMan.itemMover = MakeItemMover();
        gameMan.storyList = stories;
        gameMan.storyEntryStage = new[] { 0, 2, 7, 12, GameMan.stageCount };
        gameMan.itemEntryTimeList = new[] { 3f, 3f, 2.5f, 2f };
        gameMan.sleepManPos = new Vector3(0, 280, 0);
        GameObject trap = MakeTrap();
        for (int i = 0; i < GameMan.stageCount; i++) gameMan.stageList[i] = MakeStage(i, trap);
    }

    static GameObject MakeStage(int index, GameObject trap)
    {
        var go = Obj($"Stage{index + 1:D2}");
        Show(go, $"stage{index + 1:D2}");
        var s = go.AddComponent<stage>();
        // Every way gets moveCount 3 and every trap starts at its defaults. wayList and trapList
        // must be at least wayMax and trapMax long.
        for (int i = 0; i < stage.wayMax; i++) s.wayList[i] = new stage.WayData { moveCount = 3 };
        for (int i = 0; i < stage.trapMax; i++) s.trapList[i] = new stage.TrapData();
        // From the fourth stage (index 3) on, trap 0 uses trapIndex 2, and trap 1 moves to way 1
        // with trapIndex 1. This needs trapMax of at least 2.
        if (index >= 3)
        {
            s.trapList[0].trapIndex = 2;
            s.trapList[1].wayIndex = 1;
            s.trapList[1].trapIndex = 1;
        }
        s.trapPrefab = trap;
        s.isItemEntry = index >= 1;
        // Start and the two goals are empty markers; with no renderer they never appear in
        // Host.Screen.
        Obj("Start", -180, -250, 0, go);
        Obj("Goal1", 170, -250, 0, go);
        Obj("Goal2", 170, 50, 0, go);
        var box = Obj("TreasureBox", 0, 0, -7, go);
        // The clip is not played on start. Once played, its four frames at 8 fps raise SE_OPEN on
        // the second.
        Anim(box, false, Clip("open", 8, false, "box_close", "box_open:SE_OPEN", "box_open", "box_open"));
        box.AddComponent<TreasureBoxAnim>();
        return World.Prefab(go);
    }

    static GameObject MakeTrap()
    {
        var go = Obj("Trap");
        go.tag = "Trap";
        // Six frames at 8 fps, played once and not on start: hitOn comes with the third frame and
        // hitOff with the fifth.
        Anim(go, false, Clip("bite", 8, false, "trap", "trap_ready", "trap_bite:hitOn", "trap_bite", "trap:hitOff", "trap"));
        Box(go, 20, 20);
        var t = go.AddComponent<Trap>();
        t.sleepTimeSeed = 1.5f;
        t.trapSleepTimeList = new[] { 3f, 2.5f, 2f, 1.5f };
        return World.Prefab(go);
    }

    static GameObject MakePlayer()
    {
        var go = Obj("Player");
        // Frames written as "" or ":event" show the clip's own sprite. For example, player_catch
        // raises catchOn on its second frame and catchOff on its fifth.
        Anim(go, false,
            Clip("player_walk", 8, false, "", ":SE_WALK", "", ""),
            Clip("player_catch", 8, false, "", ":catchOn", "", "", ":catchOff", ""),
            Clip("player_miss", 8, false, "", ":SE_MISS", ":WakeUp", ""),
            Clip("player_open", 4, true, ""),
            Clip("player_surprise", 4, false, ":WakeUp"),
            Clip("player_wait", 4, true, ""),
            Clip("player_gameover", 4, false, ""),
            Clip("player", 4, false, ""),
            Clip("player_get", 4, false, ""));
        Box(go, 30, 40);
        // The open icon is built loose, not under the player, at z -10, and is handed to
        // PlayerAnim as a prefab.
        var icon = Obj("openIcon", 0, 0, -10);
        Sprite<tk2dSprite>(icon, "icon_open");
        icon.AddComponent<openIcon>();
        go.AddComponent<PlayerAnim>().openIcon = World.Prefab(icon);

        var walkIcon = Obj("WalkIcon", 0, 90, -1, go);
        string[] names = { "icon_slow", "icon_normal", "icon_fast", "icon_veryfast", "icon_superslow" };
        float[] fps = { 6, 8, 10, 12, 4 };
        // names and fps pair by index, so icon_slow runs at 6 fps and icon_superslow at 4. Each
        // looping clip shows the base sprite for five frames, then n_on twice with walkOn, then
        // the base sprite with walkOff. animName gets the same array, so the order must stay.
        Anim(walkIcon, false, names.Select((n, i) => Clip(n, fps[i], true, "", "", "", "", "", n + "_on:walkOn", n + "_on", ":walkOff")).ToArray());
        walkIcon.AddComponent<WalkIcon>().animName = names;
        return World.Prefab(go);
    }

    static GameObject MakeSleeper()
    {
        var go = Obj("SleepMan");
        // sleep loops two frames at 2 fps with SE_SLEEP on the second; light and wakeup play once.
        Anim(go, true,
            Clip("sleep", 2, true, "sleeper", "sleeper:SE_SLEEP"),
            Clip("light", 4, false, "sleeper_stir:SE_LIGHTWAKE", "sleeper_stir", "sleeper:SE_TOSLEEP"),
            Clip("wakeup", 4, false, "sleeper_awake:SE_WAKEVOICE", "sleeper_awake", "sleeper_awake:SE_WAKE", "sleeper_awake"));
        go.AddComponent<SleepManAnim>();
        var effect = Obj("SleepEffect", 40, 60, -1, go);
        effect.tag = "SleepEffect";
        Show(effect, "zzz");
        effect.AddComponent<SleepEffect>();
        var group = Obj("SleepIconGrp", 0, 130, -1, go);
        var icons = group.AddComponent<SleepIcon>();
        // Three icons sit 50 apart at x -50, 0 and 50, under a group 130 above the sleeper.
        // sleepIcon must hold at least three.
        for (int i = 0; i < 3; i++) icons.sleepIcon[i] = Sprite<tk2dSprite>(Obj("SleepIcon" + (i + 1), -50 + 50 * i, 0, 0, group), "sleep_icon").gameObject;
        icons.sleepSpark = Effect<SleepSpark>("SleepSpark");
        icons.sleepDeep = Effect<SleepDeep>("SleepDeep");
        return World.Prefab(go);
    }

    static GameObject MakeStageNumber()
    {
        var go = Obj("StageNumber", -60, 330, -15);
        Sprite<tk2dSprite>(go, "stage_title");
        go.AddComponent<StageTitle>();
        var number = Obj("Number", 130, 0, 0, go);
        Sprite<tk2dSprite>(number, "Stage_00");
        number.AddComponent<StageNumber>();
        return World.Prefab(go);
    }

    static GameObject MakeTutorial()
    {
        var go = Obj("Tutorial", 0, 0, -20);
        for (int number = 1; number <= 2; number++)
        {
            // Page z is number - 2, so under the Tutorial at -20, page 1 sits at -21 and page 2 at
            // -20. Page 1 is therefore nearer the camera.
            var page = Obj("TutorialPage" + number, 0, 0, number - 2, go);
            Box(page, 640, 960);
            Show(page);
            page.AddComponent<AudioSource>();
            var t = page.AddComponent<tutorial>();
            t.page = number;
            t.texture = Tex("tutorial0" + number);
            t.audioClip = new AudioClip { name = "PAGE" };
        }
        return World.Prefab(go);
    }

    static GameObject MakeGameStart()
    {
        var go = Obj("GameStart", 0, 0, -18);
        // Two frames at 2 fps, once through, make one second. Both show the clip-named sprite
        // countdown.
        Anim(go, true, Clip("countdown", 2, false, "", ""));
        var gameStart = go.AddComponent<GameStart>();
        var gameGo = Obj("GameGo");
        Anim(gameGo, true, Clip("effect_go", 2, false, "", ""));
        gameGo.AddComponent<GameGo>();
        gameGo.AddComponent<CountDownFade>();
        gameStart.gameGo = World.Prefab(gameGo);
        // The countdown digit is a clipped sprite starting on effect_countdown_3, one step in
        // front of GameStart.
        Sprite<tk2dClippedSprite>(Obj("CountDown", 0, 0, -1, go), "effect_countdown_3").gameObject.AddComponent<CountDown>();
        return World.Prefab(go);
    }

    static GameObject MakeGameOver()
    {
        var go = Obj("GameOver", 0, 0, -30);
        Show(go, "gameover");
        MakeButton("toRetry", 0, -100, -1, "gameover_retry", go);
        MakeButton("toTitle", 0, -240, -1, "gameover_title", go);
        return World.Prefab(go);
    }

    static GameObject MakeItemGet(GameObject collections)
    {
        var go = Obj("ItemGet");
        Show(go, "itemget");
        var itemGet = go.AddComponent<ItemGet>();
        itemGet.nameText = Text("Name", -110, go);
        itemGet.infoText = Text("Info", -150, go);
        itemGet.fireworkNum = new[] { 1, 2, 3, 4 };
        GameObject firework = Effect<ItemEffect>("Firework");
        // Every effect slot holds the same Firework prefab, so particle must hold
        // ItemGet.effectMax entries.
        for (int i = 0; i < ItemGet.effectMax; i++) itemGet.particle[i] = firework;
        var image = Obj("ItemImage", 0, 20, -2, go);
        Sprite<tk2dSprite>(image, "treasure00");
        image.AddComponent<ItemImage>();
        // The image carries both ItemImage and TreasureImage. ItemLight sits one step behind it at
        // the same spot.
        image.AddComponent<TreasureImage>();
        var light = Obj("ItemLight", 0, 20, -1, go);
        Show(light, "item_light");
        light.AddComponent<ItemLight>();
        var next = Obj("toNext", -130, -250, -3, go);
        Box(next, 220, 80);
        var nextButton = Sprite<tk2dSprite>(next, "Clear_Next_off").gameObject.AddComponent<tkButton>();
        // Only the next button is flagged isNextButton; the collection button carries the
        // collections prefab instead. The two sit 130 left and right of centre.
        nextButton.isNextButton = true;
        nextButton.selectSprite = "Clear_Next_on";
        var toCollection = Obj("toCollection", 130, -250, -3, go);
        Box(toCollection, 220, 80);
        var collectionButton = Sprite<tk2dSprite>(toCollection, "Clear_Collection_off").gameObject.AddComponent<tkButton>();
        collectionButton.selectSprite = "Clear_Collection_on";
        collectionButton.collection = collections;
        return World.Prefab(go);
    }

    static GameObject MakeDayChange()
    {
        // Move slides the banner from x 0 to -3090: its art crosses the screen, centred halfway.
        var go = Obj("DayChange", 0, 0, -40);
        go.AddComponent<Move>();
        var back = Obj("back", 1545, 0, 0, go);
        Show(back, "day_back");
        back.AddComponent<TimeBack>();
        Show(Obj("dayinfo", 1545, 200, -1, go), "day_info");
        // The three time pieces sit at 1345, 1545 and 1745, 200 apart and centred on the back's
        // 1545.
        for (int i = 1; i <= 3; i++) Show(Obj("Time0" + i, 1345 + 200 * (i - 1), 0, -1, go), "day_time0" + i);
        var clock = Obj("Clock", 1545, -200, -1, go);
        Anim(clock, true, Clip("clock", 4, true, "", ":SE_CLOCK"));
        clock.AddComponent<Clock>();
        return World.Prefab(go);
    }

    static GameObject MakeItemMover()
    {
        var go = Obj("ItemMover");
        Anim(go, true, Clip("item_fly", 8, true, "", "", ":SE_FLY", ""));
        var mover = go.AddComponent<ItemMover>();
        mover.moveSpeedList = new[] { 4f, 5f, 6f, 7f };
        mover.waitMaxList = new[] { 60, 50, 40, 30 };
        mover.particle = Effect<ItemEffect>("ItemParticle");
        var hint = Obj("DoubleTapInfo", 0, -60, -14);
        Show(hint, "doubletap_info");
        hint.AddComponent<DoubleTapInfo>();
        mover.doubleTapInfo = World.Prefab(hint);
        var caught = Sprite<tk2dSprite>(Obj("item", 0, 0, -1, go), "item").gameObject.AddComponent<item>();
        caught.easyMove = MakeGauge("ItemEasyMove", ItemGauge.ITEM_TYPE.EASY_BUTTON, -400);
        caught.stopTrap = MakeGauge("ItemStopTrap", ItemGauge.ITEM_TYPE.STOP_TRAP, -440);
        return World.Prefab(go);
    }

    static GameObject MakeGauge(string name, ItemGauge.ITEM_TYPE type, float y)
    {
        var go = Obj(name, 0, y, -14);
        Show(go, name.ToLowerInvariant());
        go.AddComponent<ItemGauge>().type = type;
        var bar = Obj("Bar", 0, 0, -1, go);
        Show(bar, "gauge_bar");
        var gaugeBar = bar.AddComponent<ItemGaugeBar>();
        gaugeBar.timeMax = new[] { 5f, 4.5f, 4f, 3.5f };
        gaugeBar.normalColor = new Color(0, 1, 0, 1);
        gaugeBar.midColor = new Color(1, 1, 0, 1);
        gaugeBar.lowColor = new Color(1, 0, 0, 1);
        return World.Prefab(go);
    }

    // ---- the ending ----

    static void Ending()
    {
        AddCamera();
        var go = Obj("End", 0, 0, -30);
        Show(go, "the_end");
        var titleFade = Obj("TitleFade", 0, 0, -90);
        Show(titleFade, "fade");
        titleFade.AddComponent<TitleFade>();
        go.AddComponent<End>().titleFade = World.Prefab(titleFade);
        // Story 5 stays a live scene object rather than going through World.Prefab, and its
        // Story01button gets isEnd true.
        MakeStory(5, false, true);
    }
}
