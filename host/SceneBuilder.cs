/*
 * Builds each scene's objects in code when EngineHost loads that scene by name; Register ties the
 * names Menu, Map and Level to the three Build methods. Each builder creates its panels through
 * Panel and gives every texture field a blank texture named after the owning type and field, so a
 * printed screen shows which texture a line uses. It then creates the controller and wires the
 * panels into the controller's public fields. The Level builder also creates the camera and the
 * prefabs for blocks, bots and totem bolts, and fills every audio clip field by reflection.
 */
using System.Linq;
using IxroNia.UIObjects;
using UnityEngine;

/// <summary>
/// Builds the Menu, Map and Level scenes in code, as the engine's scene and prefab files would
/// hold them. Textures, skins and clips that would come from the inspector are blank and named
/// after their fields. Panels are created before their controller, so their Start runs first.
/// </summary>
public static class SceneBuilder
{
    /// <summary>
    /// Every skin gets one custom style for each of these names, all at font size 30, so a panel
    /// that looks up a style by one of these names finds one.
    /// </summary>
    private static readonly string[] StyleNames = { "Centered", "Score", "LevelText", "SkillTitle", "SkillDesc", "SkillCost", "SkillCostTitle" };

    public static void Register()
    {
        EngineHost.RegisterScene("Menu", BuildMenu);
        EngineHost.RegisterScene("Map", BuildMap);
        EngineHost.RegisterScene("Level", BuildLevel);
    }

    private static Texture2D Tex(string name, int width, int height)
    {
        // Only the name and size are set; the name is what Show prints for a renderer's texture.
        return new Texture2D(width, height) { name = name };
    }

    private static GUISkin Skin(string name)
    {
        return new GUISkin { name = name, customStyles = StyleNames.Select(s => new GUIStyle { name = s, fontSize = 30 }).ToArray() };
    }

    private static T Panel<T>(int width, int height) where T : UIPanel, new()
    {
        // The object is named after the panel type, and its background is a blank texture named
        // 'Type.Bachground' over a rectangle at the origin of the given size; for example,
        // Panel<ResetSurePanel>(600, 400) gets a 600 by 400 rect at 0,0.
        var panel = new GameObject(typeof(T).Name).AddComponent<T>();
        panel.Bachground = Tex(typeof(T).Name + ".Bachground", width, height);
        panel.BackgroundRect = new Rect(0f, 0f, width, height);
        return panel;
    }

    private static GameObject Child(GameObject parent, string name, bool particles, string texture, bool active)
    {
        var child = new GameObject(name);
        // The child is parented before its active state is set; particles and a 64 by 64 textured
        // renderer are added only when asked for, and a null texture leaves the child with no
        // renderer.
        child.transform.parent = parent.transform;
        if (particles) { child.AddComponent<ParticleSystem>(); }
        if (texture != null) { child.AddComponent<Renderer>().material.mainTexture = Tex(texture, 64, 64); }
        child.SetActive(active);
        return child;
    }

    private static void BuildMenu()
    {
        var menu = Panel<MainMenuPanel>(768, 1280);
        menu.ButtonsTexture = Tex("MainMenuPanel.ButtonsTexture", 600, 180);
        menu.ButtonsTexture2 = Tex("MainMenuPanel.ButtonsTexture2", 400, 200);
        menu.SignTexture = Tex("MainMenuPanel.SignTexture", 768, 60);
        menu.Skin = Skin("MainMenuPanel.Skin");

        var options = Panel<OptionsPanel>(768, 1280);
        options.ButtonsTexture = Tex("OptionsPanel.ButtonsTexture", 300, 200);
        options.OptionButtonsTexture = Tex("OptionsPanel.OptionButtonsTexture", 1200, 400);
        options.Skin = Skin("OptionsPanel.Skin");

        var sure = Panel<ResetSurePanel>(600, 400);
        sure.ButtonsTexture = Tex("ResetSurePanel.ButtonsTexture", 600, 400);

        // The controller is created after its three panels and then given references to them, and
        // the menu panel gets a reference back to the controller.
        var controller = new GameObject("GameController").AddComponent<GameController>();
        controller.MainMenuPanel = menu;
        controller.OptionsPanel = options;
        controller.ResetSurePanel = sure;
        // Clips carry only a name.
        controller.AudioStart = new AudioClip("AudioStart");
        controller.AudioClick = new AudioClip("AudioClick");
        menu.Controller = controller;
    }

    private static void BuildMap()
    {
        var map = Panel<MapPanel>(768, 1280);
        map.ButtonsTexture = Tex("MapPanel.ButtonsTexture", 300, 200);
        map.MapTexture = Tex("MapPanel.MapTexture", 300, 200);
        map.LevelAnimTexture = Tex("MapPanel.LevelAnimTexture", 110, 110);
        map.Skin = Skin("MapPanel.Skin");

        var control = Panel<MapControlPanel>(768, 1280);
        control.ButtonsTexture = Tex("MapControlPanel.ButtonsTexture", 1230, 180);
        control.ButtonsTexture2 = Tex("MapControlPanel.ButtonsTexture2", 400, 200);
        control.Skin = Skin("MapControlPanel.Skin");

        var skills = Panel<SkillPanel>(768, 1280);
        skills.ButtonsTexture = Tex("SkillPanel.ButtonsTexture", 1000, 450);
        skills.StarTexture = Tex("SkillPanel.StarTexture", 640, 80);
        skills.Skin = Skin("SkillPanel.Skin");
        skills.AudioLevelUp = new AudioClip("AudioLevelUp");

        var story = Panel<StoryWinPanel>(768, 1280);
        story.ButtonsTexture = Tex("StoryWinPanel.ButtonsTexture", 300, 200);
        story.EndObjects = Tex("StoryWinPanel.EndObjects", 320, 240);

        // The Map scene gets its own LevelTransparentPanel, separate from the one that Level
        // builds.
        var transparent = Panel<LevelTransparentPanel>(768, 1280);

        // MapController shares its object with an AudioSource that is added first.
        var go = new GameObject("MapController");
        go.AddComponent<AudioSource>();
        var controller = go.AddComponent<MapController>();
        controller.MapPanel = map;
        controller.MapControlPanel = control;
        controller.SkillPanel = skills;
        controller.StoryWinPanel = story;
        controller.TransparentPanel = transparent;
        controller.AudioClick = new AudioClip("AudioClick");
    }

    private static GameObject Bot(string name)
    {
        // A bot template has a BotWorld, an Animation and a renderer textured with the prefab's
        // name, so a printed bot line names its colour; the controller receives the result of
        // EngineHost.MakePrefab, not the object built here.
        var bot = new GameObject(name);
        bot.AddComponent<BotWorld>();
        bot.AddComponent<Animation>();
        bot.AddComponent<Renderer>().material.mainTexture = Tex(name, 64, 64);
        return EngineHost.MakePrefab(bot);
    }

    private static GameObject Bolt<T>(string name) where T : TotemBoltFloater, new()
    {
        var bolt = new GameObject(name);
        // The bolt's particle child is created active and handed to the TotemBoltFloater subclass
        // T as its Particles.
        bolt.AddComponent<T>().Particles = Child(bolt, "Particles", true, null, true);
        bolt.AddComponent<Renderer>().material.mainTexture = Tex(name, 64, 64);
        return EngineHost.MakePrefab(bolt);
    }

    private static GameObject Cube()
    {
        var cube = new GameObject("Cube");
        cube.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
        var block = cube.AddComponent<BlockWorld>();
        // The cube's own renderer has no texture, so a printed cube line shows 'none'.
        cube.AddComponent<Renderer>();
        cube.AddComponent<Collider>();
        // All six effect children start inactive; only CubeFreeze and Star carry a textured
        // renderer.
        block.Particles = Child(cube, "Particles", true, null, false);
        block.Explosion = Child(cube, "Explosion", true, null, false);
        block.GoldSpawn = Child(cube, "GoldSpawn", true, null, false);
        block.CubeFreeze = Child(cube, "CubeFreeze", false, "CubeFreeze", false);
        block.CubeFreezeParticles = Child(cube, "CubeFreezeParticles", true, null, false);
        block.Star = Child(cube, "Star", false, "Star", false);
        return EngineHost.MakePrefab(cube);
    }

    private static void BuildLevel()
    {
        var camera = new GameObject("Camera").AddComponent<Camera>();
        // The camera looks at y 10.667 with a half-height of 10.667, so the view spans world y 0
        // to 21.333. Over 1280 pixels that is 60 pixels per unit, and 768 pixels across gives x
        // from -6.4 to 6.4, which holds both the bots' start at x 6 and the castle at x -5.
        camera.center = new Vector2(0f, 10.667f);
        camera.orthographicSize = 10.667f;
        // Show places renderers only through Camera.main, so setting it here is what lets Level
        // objects be printed.
        Camera.main = camera;

        var transparent = Panel<LevelTransparentPanel>(768, 1280);

        var hud = Panel<LevelPanel>(768, 1280);
        hud.TextTexture = Tex("LevelPanel.TextTexture", 1000, 120);
        hud.ObjectsTexture = Tex("LevelPanel.ObjectsTexture", 740, 200);
        hud.TextSkin = Skin("LevelPanel.TextSkin");
        hud.AnimTexture = Tex("LevelPanel.AnimTexture", 384, 192);
        hud.TotemsTexture = Tex("LevelPanel.TotemsTexture", 480, 320);

        // The pause, lose and win panels share the 680 by 920 size, and like every panel their
        // Bachground rect starts at 0,0.
        var pause = Panel<GamePanel>(680, 920);
        pause.ButtonsTexture = Tex("GamePanel.ButtonsTexture", 500, 200);
        pause.PanelsTexture = Tex("GamePanel.PanelsTexture", 1128, 270);
        pause.TextSkin = Skin("GamePanel.TextSkin");

        var lose = Panel<LevelLosePanel>(680, 920);
        lose.ButtonsTexture = Tex("LevelLosePanel.ButtonsTexture", 500, 200);
        lose.PanelsTexture = Tex("LevelLosePanel.PanelsTexture", 1128, 270);

        var win = Panel<LevelWinPanel>(680, 920);
        win.ButtonsTexture = Tex("LevelWinPanel.ButtonsTexture", 500, 200);
        win.PanelsTexture = Tex("LevelWinPanel.PanelsTexture", 1128, 270);
        win.CasinoTexture = Tex("LevelWinPanel.CasinoTexture", 450, 320);
        win.CasinoAnimTexture = Tex("LevelWinPanel.CasinoAnimTexture", 1400, 200);

        var tutorial = Panel<TutorialPanel>(720, 560);
        tutorial.ButtonsTexture = Tex("TutorialPanel.ButtonsTexture", 300, 200);

        var arrow = new GameObject("HelpArrow");
        arrow.AddComponent<HelpArrow>();
        arrow.AddComponent<Renderer>().material.mainTexture = Tex("HelpArrowPrefab", 64, 64);
        // The help arrow is built in the scene but set inactive, and it is given to the controller
        // as HelpArrowPrefab without going through MakePrefab.
        arrow.SetActive(false);

        var controller = new GameObject("LevelController").AddComponent<LevelController>();
        controller.TransparentPanel = transparent;
        controller.LevelPanel = hud;
        controller.GamePanel = pause;
        controller.LevelLosePanel = lose;
        controller.LevelWinPanel = win;
        controller.TutorialPanel = tutorial;
        // The chained assignment gives all five panels the same controller.
        hud.LevelController = pause.LevelController = lose.LevelController = win.LevelController = tutorial.LevelController = controller;
        controller.HelpArrowPrefab = arrow;
        controller.ScaryTexture = Tex("ScaryTexture", 560, 560);
        controller.BlockPrefab = Cube();
        controller.BotPrefabWhite = Bot("BotPrefabWhite");
        controller.BotPrefabGreen = Bot("BotPrefabGreen");
        controller.BotPrefabBlue = Bot("BotPrefabBlue");
        controller.BotPrefabRed = Bot("BotPrefabRed");
        controller.BotPrefabYellow = Bot("BotPrefabYellow");
        controller.BotPrefabPurple = Bot("BotPrefabPurple");
        controller.TotemWhitePrefab = Bolt<TotemBoltWhite>("TotemWhitePrefab");
        controller.TotemGreenPrefab = Bolt<TotemBoltGreen>("TotemGreenPrefab");
        controller.TotemBluePrefab = Bolt<TotemBoltBlue>("TotemBluePrefab");
        controller.TotemRedPrefab = Bolt<TotemBoltRed>("TotemRedPrefab");
        controller.TotemYellowPrefab = Bolt<TotemBoltYellow>("TotemYellowPrefab");
        controller.TotemPurplePrefab = Bolt<TotemBoltPurple>("TotemPurplePrefab");
        // Every public instance AudioClip field of LevelController, found by reflection, gets a
        // clip named after the field, so a new clip field is filled without changing this method;
        // private fields are not returned by GetFields().
        foreach (var field in typeof(LevelController).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
        {
            field.SetValue(controller, new AudioClip(field.Name));
        }
    }
}
