using UnityEngine;

/// <summary>
/// Builds each scene of the game in code, as the editor's scene files would: the objects that the
/// scripts look for, their public fields filled with plain values. Missing art is a blank
/// placeholder: a bare object, an empty material, a sprite with only a name.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Application.Levels["splash"] = Splash;
        Application.Levels["scene"] = Game;
        Application.Levels["XPTester"] = XPTester;
        Application.Levels["HatSelection"] = HatSelection;
        Application.Levels["dpaddemo"] = DpadDemo;
    }

    static GameObject Make(string name, Transform parent = null)
    {
        var o = new GameObject(name);
        o.transform.parent = parent;
        return o;
    }

    static T Add<T>(string name, Transform parent = null) where T : Component
    {
        return Make(name, parent).AddComponent<T>();
    }

    static UILabel Label(string name, Transform parent, string text = "")
    {
        UILabel label = Add<UILabel>(name, parent);
        label.text = text;
        return label;
    }

    static T Sprite<T>(string name, Transform parent, string spriteName) where T : UISprite
    {
        T sprite = Add<T>(name, parent);
        sprite.spriteName = spriteName;
        return sprite;
    }

    static void Splash()
    {
        Add<SplashScreen>("SplashScreen");
    }

    static void Game()
    {
        var mainCamera = Add<Camera>("Main Camera");
        mainCamera.transform.position = new Vector3(1.5f, 8f, -4f);
        mainCamera.gameObject.AddComponent<CameraMovement>();
        mainCamera.gameObject.AddComponent<PositionResetter>();
        var benchCamera = Add<Camera>("Bench Camera");
        benchCamera.enabled = false;

        var board = Add<GameBoard>("GameBoard");
        board.mainCamera = mainCamera;
        board.benchCamera = benchCamera;
        board.BlackTileMaterial = new Material { name = "Black" };
        board.WhiteTileMaterial = new Material { name = "White" };
        board.Tile = TilePrefab();
        board.HealthBarWhite = HealthBar("Left Base");
        board.HealthBarBlack = HealthBar("Right Base");

        var damageText = Add<DamageText>("DamageText");
        damageText.Label = damageText.gameObject.AddComponent<UILabel>();
        Engine.MakePrefab(damageText.gameObject);
        board.DamageTextPrefab = damageText;

        var projectile = Add<Projectile>("Projectile");
        projectile.gameObject.tag = "projectile";
        projectile.gameObject.AddComponent<Rigidbody>();
        Engine.MakePrefab(projectile.gameObject);

        board.FighterNovicePrefab = Fighter(FighterType.Offense1, FighterType.Offense2, 5, 2, 4, projectile);
        board.FighterIntermediatePrefab = Fighter(FighterType.Offense2, FighterType.Offense3, 10, 4, 8, projectile);
        board.FighterAdvancedPrefab = Fighter(FighterType.Offense3, FighterType.Offense4, 20, 8, 16, projectile);
        board.FighterSpecialistPrefab = Fighter(FighterType.Offense4, FighterType.Offense4, 40, 16, 32, projectile);
        board.FighterDefense1Prefab = Fighter(FighterType.Defense1, FighterType.Defense2, 10, 1, 2, projectile);
        board.FighterDefense2Prefab = Fighter(FighterType.Defense2, FighterType.Defense3, 20, 2, 4, projectile);
        board.FighterDefense3Prefab = Fighter(FighterType.Defense3, FighterType.Defense4, 40, 4, 8, projectile);
        board.FighterDefense4Prefab = Fighter(FighterType.Defense4, FighterType.Defense4, 80, 8, 16, projectile);
        WithHat<AutoUpgradeHat>(board.FighterIntermediatePrefab);
        WithHat<BaseHealerHat>(board.FighterDefense2Prefab);
        WithHat<DoubleHealthHat>(board.FighterAdvancedPrefab);

        Make("NextFighterCursor").AddComponent<AudioSource>().gameObject.AddComponent<NextFighterCursor>().MoveSound = new AudioClip();
        Add<GamepadController>("GamepadController");

        var hud = Add<HUD>("HUD");
        hud.PlayersTurnLabel = Label("Turn", hud.transform);
        hud.HelpLabel = Label("HelpLabel", hud.transform, "A: Help");
        hud.CreditsLabel = Label("CreditsLabel", hud.transform, "RB: Credits");
        var queue = Add<UIGamePieceQueue>("PieceQueue", hud.transform);
        queue.Label = Label("QueueLabel", queue.transform);
        queue.Arrow = Sprite<UISprite>("QueueArrow", queue.transform, "Arrow");
        queue.Background = Sprite<UISlicedSprite>("QueueBackground", queue.transform, "Background");
        queue.Fighter1Graphic = PieceSprite(FighterType.Offense1);
        queue.Fighter2Graphic = PieceSprite(FighterType.Offense2);
        queue.Fighter3Graphic = PieceSprite(FighterType.Offense3);
        queue.Fighter4Graphic = PieceSprite(FighterType.Offense4);
        queue.Defense1Graphic = PieceSprite(FighterType.Defense1);
        queue.Defense2Graphic = PieceSprite(FighterType.Defense2);
        queue.Defense3Graphic = PieceSprite(FighterType.Defense3);
        queue.Defense4Graphic = PieceSprite(FighterType.Defense4);
        hud.QueueList = queue;

        var information = Add<UIFighterInformation>("FighterInformation", Make("FighterInformationPanel").transform);
        information.Details = Label("FighterDetails", information.transform);
        information.HealthBar = Add<UISlider>("FighterHealth", information.transform);

        var review = Add<EndGameReview>("EndGameReview");
        review.Title = Label("Title", review.transform, "Choose a game");
        review.Taunt = Label("Taunt", review.transform);
        review.Button_SinglePlayer = Add<Single_Player_Button>("Single_Player_Button", review.transform).gameObject.AddComponent<UILabel>();
        review.Button_SinglePlayer.text = "Single Player (U)";
        review.Button_Versus = Add<Two_Player_Button>("Two_Player_Button", review.transform).gameObject.AddComponent<UILabel>();
        review.Button_Versus.text = "Versus (Y)";
        Add<EndGameReview_Button_NextGame>("EndGameReview_Button_NextGame", review.transform).gameObject.AddComponent<UILabel>().text = "Next Game";

        Label("HelpText", Add<HelpWindow>("HelpWindow").transform, "Place your pieces; three alike merge; lines attack the enemy base.");
        Label("CreditsText", Add<Credits>("Credits").transform, "Credits");

        Box(new Vector3(1.5f, 0f, -1f));
        Box(new Vector3(1.5f, 0f, board.SizeY * 2));
    }

    static Tile TilePrefab()
    {
        var tile = Add<Tile>("Tile");
        tile.mesh = tile.gameObject.AddComponent<MeshRenderer>();
        tile.health = Make("health", tile.transform).transform;
        tile.healthExtra = Make("healthExtra", tile.transform).transform;
        Engine.MakePrefab(tile.gameObject);
        return tile;
    }

    static UIHealthBar HealthBar(string name)
    {
        var bar = Add<UIHealthBar>(name);
        bar.Label = bar.gameObject.AddComponent<UILabel>();
        bar.ProgressBar = bar.gameObject.AddComponent<UISlider>();
        return bar;
    }

    static FighterBase Fighter(FighterType type, FighterType mergeType, int health, int damageLow, int damageHigh, Projectile projectile)
    {
        var fighter = Add<FighterBase>(type.ToString());
        fighter.Type = type;
        fighter.MergeType = mergeType;
        fighter.DefaultHealth = health;
        fighter.DamageLow = damageLow;
        fighter.DamageHigh = damageHigh;
        fighter.Projectile = projectile;
        Engine.MakePrefab(fighter.gameObject);
        return fighter;
    }

    static void WithHat<T>(FighterBase fighter) where T : HatBase
    {
        Engine.MakePrefab(Add<T>(typeof(T).Name, fighter.transform).gameObject);
    }

    static UISprite PieceSprite(FighterType type)
    {
        UISprite sprite = Sprite<UISprite>(type.ToString(), null, type.ToString());
        Engine.MakePrefab(sprite.gameObject);
        return sprite;
    }

    static void Box(Vector3 position)
    {
        var box = Add<ProjectileDestroyer>("Box");
        box.transform.position = position;
        box.boxHit = box.gameObject.AddComponent<ParticleSystem>();
        box.gameObject.AddComponent<Animation>();
        box.gameObject.AddComponent<Collider>();
    }

    static void XPTester()
    {
        var bar = Add<ProgressBar>("ProgressBar");
        bar.xpBar = Add<UISlider>("XPBar", bar.transform);
        bar.labelLevel = Label("Level", bar.transform);
        bar.labelGoal = Label("Goal", bar.transform);
        bar.labelCurrentXP = Label("XP", bar.transform);
        bar.particleLauncher = Make("ParticleLauncher", bar.transform);
        bar.xpParticle = Make("XPParticle");
        bar.xpParticle.AddComponent<ParticleSystem>();
        Engine.MakePrefab(bar.xpParticle);
        bar.hb001 = HatButton(HatType.HAT_01);
        bar.hb002 = HatButton(HatType.HAT_02);
        bar.hb003 = HatButton(HatType.HAT_03);
        bar.hb004 = HatButton(HatType.HAT_04);
        bar.hb005 = HatButton(HatType.HAT_05);
        bar.hb006 = HatButton(HatType.HAT_06);
        bar.hb007 = HatButton(HatType.HAT_07);
        bar.hb008 = HatButton(HatType.HAT_08);

        var clear = Add<XPUIListener>("ClearData");
        clear.bar = bar;
        clear.gameObject.AddComponent<UILabel>().text = "Clear Data";
        Add<PlayButton>("Play").gameObject.AddComponent<UILabel>().text = "Play (Return)";
    }

    static HatButton HatButton(HatType type)
    {
        var button = Add<HatButton>(type.ToString());
        button.type = type;
        button.gameObject.AddComponent<UISprite>().spriteName = "Hat" + (int)type;
        return button;
    }

    static void HatSelection()
    {
        var panels = Add<PanelManagement>("PanelManagement");
        panels.allHats = Panel("AllHats", panels.transform, PanelLocation.LEFT, -1f);
        panels.myHats = Panel("MyHats", panels.transform, PanelLocation.CENTER, 0f);
        panels.filterHats = Panel("FilterHats", panels.transform, PanelLocation.RIGHT, 1f);

        HatSlot(HatSlotType.HAT_SLOT_01);
        HatSlot(HatSlotType.HAT_SLOT_02);
        HatSlot(HatSlotType.HAT_SLOT_03);
        for (HatType type = HatType.HAT_01; type <= HatType.HAT_10; type++)
        {
            HatButton(type);
        }

        Add<StartGameButton>("Start").gameObject.AddComponent<UILabel>().text = "Start (Return)";
    }

    static Panel Panel(string name, Transform parent, PanelLocation location, float x)
    {
        var panel = Add<Panel>(name, parent);
        panel.Location = location;
        panel.ActivePanel = location == PanelLocation.CENTER;
        panel.transform.localPosition = new Vector3(x, 0f, 0f);
        Sprite<UISlicedSprite>(name + "Background", panel.transform, "Panel");
        return panel;
    }

    static void HatSlot(HatSlotType type)
    {
        var slot = Add<HatSlot>(type.ToString());
        slot.slot = type;
        slot.gameObject.AddComponent<UISlicedSprite>();
        slot.toggle = Sprite<UISlicedSprite>(type + " Next", slot.transform, "Next");
    }

    static void DpadDemo()
    {
        var demo = Add<dpaddemo>("dpaddemo");
        demo.LabelCounter = Label("Counter", demo.transform);
        demo.LabelButton = Label("Button", demo.transform);
    }
}
