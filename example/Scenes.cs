/*
 * Builds each scene in code as a tree of GameObjects carrying the game's scripts, with their
 * references wired by hand. Register gives Engine a builder for each scene name, and Levels sets
 * the order in which each level's LevelChanger leads to the next, ending at Credits. Level makes
 * the prefabs first, then the controller and HUD, the player, tables, cart, spawners and scenery.
 * The tutorial setup comes last because it searches for spawners that must already exist. Menu
 * keeps the menu object for Program, which calls its scripts in place of UI events.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

/// <summary>
/// The scenes, built from the game's scripts as the editor would lay them out; sprites and clips
/// are blank placeholders with names.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Order matters: each entry's level leads to the one after it, and Credits, which is last, has
    /// a builder of its own.
    /// </summary>
    public static readonly string[] Levels = { "Tutorial", "Fase_01", "Fase_02", "Fase_03", "Fase_04", "Fase_05", "Fase_06", "Fase_07", "Fase_08", "Fase_09", "Credits" };

    /// <summary>The menu object whose methods the buttons and sliders call.</summary>
    public static GameObject Menu;

    // Mixers are assets: they outlive the scenes.
    static readonly AudioMixer Music = new AudioMixer { name = "Music" }, Effects = new AudioMixer { name = "VFX" };

    public static void Register()
    {
        Engine.Scenes["MainMenu"] = MainMenu;
        Engine.Scenes["Intro"] = () => Add<ChangeLevelIntro>(Make("Intro"));
        Engine.Scenes["Credits"] = () => Add<CreditsScript>(Make("Credits"));
        // The loop stops one short, so Credits keeps its own builder; the tutorial flag is true
        // only for Tutorial, whose next level is Fase_01.
        for (int i = 0; i < Levels.Length - 1; i++)
        {
            // This is copied into a local for each pass. A lambda that used Levels[i + 1] would
            // capture the one shared loop variable and, at scene load, see i at 10, reading past
            // the array.
            string next = Levels[i + 1];
            Engine.Scenes[Levels[i]] = () => Level(next, next == "Fase_01");
        }
    }

    static void MainMenu()
    {
        // Kept in a static field for Program; with this engine's Object ==, a destroyed menu also
        // compares equal to null in Program.Screen.
        Menu = Make("Menu");
        var menu = Add<MenuFunctions>(Menu);
        menu.gaivotinhas = Clips("gaivotinha", 3);
        menu.gaivotinhasJogar = Clips("gaivotinhaJogar", 1);
        menu.gaivotinhaSair = Clips("gaivotinhaSair", 1)[0];
        menu.mainAudioSource = Add<AudioSource>(Menu);
        Add<CreditButton>(Menu);
        var settings = Add<SettingsMenu>(Menu);
        settings.musicMixer = Music;
        settings.vfxMixer = Effects;
    }

    static void Level(string next, bool tutorial)
    {
        // Prefabs
        var batata = Thrown("Batata", "Tiro");
        Add<TiroPlayer>(batata);
        var estilhaco = Thrown("BatataEstilhaco", "TiroUltimate");
        Add<TiroUltimate>(estilhaco);
        var especial = Thrown("BatataEspecial", "TiroUltimate");
        Add<TiroUltimate>(especial);
        // These are four Explosao children of the special potato, a quarter turn apart. With
        // relativeToRotation on by default, each piece's ObjectShooter turns its default (1, 1) by
        // the piece's angle, to (1, 1), (-1, 1), (-1, -1) or (1, -1): the four diagonals.
        float[] angles = { 0, 90, 180, 270 };
        foreach (float angle in angles)
        {
            var piece = Make("Explosao", parent: especial.transform);
            piece.transform.eulerAngles = new Vector3(0, 0, angle);
            Add<ObjectShooter>(piece).prefabToSpawn = estilhaco;
            Add<TriggerPotatoBomb>(piece).timeToSpawn = 1.5f;
        }

        var coco = Engine.Prefab("Coco");
        coco.tag = "Coco";
        // Gravity stays at 1, so droppings fall, unlike the gulls and power-up, which set it to 0.
        Add<Rigidbody2D>(coco);
        Add<CircleCollider2D>(coco).radius = .25f;
        // As a trigger, a dropping reports its overlaps instead of bouncing off what it meets.
        coco.GetComponent<CircleCollider2D>().isTrigger = true;
        Add<SpriteRenderer>(coco).sprite = Sprite("coco");
        Add<Animator>(coco);
        Add<AudioSource>(coco);
        var gaivotaCoco = Add<GaivotaCoco>(coco);
        gaivotaCoco.cocoCaindo = Clips("cocoCaindo", 2);
        gaivotaCoco.cocoEspatifando = Clips("cocoEspatifando", 2);

        var gaivota45 = Gull("Gaivota45", "Gaivota");
        var gaivota90 = Gull("Gaivota90", "Gaivota");
        var kamikaze = Gull("GaivotaKamikaze", "GaivotaKamikaze");
        var split = Gull("GaivotaSplit", "Gaivota");
        split.GetComponent<Gaivota>().gaivotaSplit = true;
        // The split gull carries two GaivotaSpawner components, one per side, aimed at (-1, -1)
        // and (1, -1). These are fixed world directions, since relativeToRotation is off, and both
        // spawn gaivota90 with spawnDelay 2.
        foreach (float side in new[] { -1f, 1f })
        {
            var pieces = Add<GaivotaSpawner>(split);
            pieces.spawnerSplit = true;
            pieces.gaivotaSplit = gaivota90;
            pieces.spawnDelay = 2;
            pieces.shootDirection = new Vector2(side, -1);
            pieces.relativeToRotation = false;
        }

        // With diving false the Gaivota script is left out, and this gull gets GaivotaHorizontal,
        // which holds the dropping prefab and its sounds.
        var horizontal = Gull("GaivotaHorizontal", "Gaivota", false);
        var gaivotaHorizontal = Add<GaivotaHorizontal>(horizontal);
        gaivotaHorizontal.cocoPrefab = coco;
        gaivotaHorizontal.poopSounds = Clips("cocoSaindo", 2);
        gaivotaHorizontal.comendoNoAr = Clips("comendoNoAr", 2);
        var check = Make("CheckAboveTable", parent: horizontal.transform, y: -.4f);
        Trigger(check, .2f, .2f);
        Add<CheckAboveTable>(check);

        var powerUp = Engine.Prefab("PowerUp");
        // The tag is spelled PowerUP, and Program.Screen finds the power-up only by this exact
        // spelling.
        powerUp.tag = "PowerUP";
        Add<Rigidbody2D>(powerUp).gravityScale = 0;
        Add<BoxCollider2D>(powerUp).isTrigger = true;
        Add<SpriteRenderer>(powerUp).sprite = Sprite("powerUpGuardaSol");
        Add<PowerUpType>(powerUp);

        // Game controller and HUD
        var controllerObject = Make("MyGameController", "MyGameController");
        Add<AudioSource>(controllerObject).clip = Clips("ultimatePronta", 1)[0];
        var controller = Add<MyGameController>(controllerObject);
        // This must match the three tables built in the loop further down.
        controller.numeroDeMesas = 3;
        // This is true only in the Tutorial scene; see Register.
        controller.isTutorial = tutorial;
        controller.isUltActivatedThisLevel = true;
        controller.ultPointsPerSecond = .1f;
        controller.mainAudioSource = Add<AudioSource>(Make("MainAudio"));
        controller.personagemFelizEndGame = Clips("personagemFeliz", 2);
        controller.personagemTristeEndGame = Clips("personagemTriste", 2);
        controller.persistentScoreText = Text("PersistentScore", null);
        controller.textoDoTimer = Text("Timer", null);
        controller.gameOverPanel = Make("GameOverPanel");
        // Both end screens start inactive. Through activeInHierarchy their text children count as
        // hidden too, so Program.Screen leaves them out until a screen is shown.
        controller.gameOverPanel.SetActive(false);
        controller.gameOverScoreText = Text("GameOverScore", controller.gameOverPanel.transform);
        controller.endScoreScreen = Make("EndScoreScreen");
        controller.endScoreScreen.SetActive(false);
        Add<Animator>(controller.endScoreScreen);
        controller.endScoreText = Text("EndScore", controller.endScoreScreen.transform);
        controller.gsEndScore = Text("MesasBonus", controller.endScoreScreen.transform);
        controller.FinalScore = Text("FinalScore", controller.endScoreScreen.transform);

        var scoreText = Text("Score", null).gameObject;
        Add<Animator>(scoreText);
        Add<UpdateScoreText>(scoreText);
        Add<UpdatePlayerShotsText>(Text("Batatas", null).gameObject);
        Add<UpdateMesasText>(Text("GuardaSois", null).gameObject);

        var barObject = Make("UltimateBar");
        Add<AudioSource>(barObject).clip = Clips("barraEnchendo", 1)[0];
        var bar = Add<UltimateBar>(barObject);
        bar.anim = Add<Animator>(barObject);
        // Fourteen bar sprites, named barra0 to barra13.
        bar.sprites = Enumerable.Range(0, 14).Select(i => Sprite("barra" + i)).ToArray();
        bar.spriteNormal = Make("BarraNormal", parent: barObject.transform);
        // The renderer starts with no sprite, so Program prints an empty bar name until one is
        // assigned.
        Add<SpriteRenderer>(bar.spriteNormal);
        bar.spriteAnimada = Make("BarraAnimada", parent: barObject.transform);
        Add<SpriteRenderer>(bar.spriteAnimada).sprite = Sprite("barraCheia");
        bar.qButton = Text("DicaQ", barObject.transform, "Q: batata especial").gameObject;
        bar.qButton.SetActive(false);
        bar.isFirstTimeUlt = true;

        var feedback = Make("PotatoFeedback");
        Add<Animator>(feedback);

        // Player
        var player = Make("Player", "Player", x: -2, y: -3);
        // No Rigidbody2D is added to the player here. GetComponent relies on AddComponent having
        // added one for a RequireComponent attribute on Move's type chain, and then turns its
        // gravity off.
        Add<Move>(player).GetComponent<Rigidbody2D>().gravityScale = 0;
        Add<BoxCollider2D>(player);
        Add<SpriteRenderer>(player).sprite = Sprite("personagem");
        var playerAnimator = Add<Animator>(player);
        Add<PlayerAnimController>(player);
        // Interaction's feedback is an Image on the PotatoFeedback object made above, which also
        // holds that object's Animator.
        Add<Interaction>(player).potatoIncreasedFeedbackAnimation = Add<Image>(feedback);
        // As a child at local (.8, .9), the shot spawner moves with the player.
        var shotSpawner = Make("ShotSpawner", parent: player.transform, x: .8f, y: .9f);
        Add<AudioSource>(shotSpawner);
        var shooter = Add<PlayerShotSpawner>(shotSpawner);
        shooter.prefabToSpawn = batata;
        shooter.prefabToSpawnUltimate = especial;
        // (.2, 1) points about 79 degrees from +x: mostly upward, leaning right.
        shooter.shootDirection = new Vector2(.2f, 1);
        shooter.shootSpeed = 10;
        shooter.arremessos = Clips("arremesso", 2);
        shooter.arremessosUlt = Clips("arremessoUlt", 1);
        shooter.negandoMunition = Clips("semBatata", 1);
        shooter.animator = playerAnimator;

        // Tables and cart
        for (int i = 0; i < 3; i++)
        {
            // The three tables sit at x -5, 0 and 5 on y -3, matching numeroDeMesas. Each is a 1.5
            // by 1.5 trigger, with its potato pile, umbrella and two more triggers as children.
            var mesa = Make("Mesa" + i, "Mesa", x: -5 + 5 * i, y: -3);
            Trigger(mesa, 1.5f, 1.5f);
            Add<AudioSource>(mesa);
            var guardaSol = Add<GuardaSol>(mesa);
            guardaSol.gaivotasBatendo = Clips("gaivotaBatendo", 2);
            guardaSol.quebrando = Clips("guardaSolQuebrando", 1)[0];
            guardaSol.abrindo = Clips("guardaSolAbrindo", 1)[0];
            guardaSol.spriteBatatas = Enumerable.Range(0, 4).Select(n => Sprite("batatas" + n)).ToArray();
            guardaSol.batatas = Make("BatatasDaMesa", parent: mesa.transform);
            Add<SpriteRenderer>(guardaSol.batatas);
            guardaSol.guardaSolChildren = Make("GuardaSol", parent: mesa.transform, y: 1.3f);
            Add<SpriteRenderer>(guardaSol.guardaSolChildren).sprite = Sprite("guardaSol");
            guardaSol.animator = Add<Animator>(guardaSol.guardaSolChildren);
            // The event fires when the bool comGuardaSol is set to false, not true. Half a second
            // later it calls AnimationEventTakeUmbrelaOff on the scripts of the umbrella object,
            // which holds Umbrela.
            guardaSol.animator.AddEvent("comGuardaSol", "AnimationEventTakeUmbrelaOff", .5f, false);
            Add<Umbrela>(guardaSol.guardaSolChildren);
            // This trigger is tagged MesaCollision, 2.5 wide and 1 high at the umbrella's height,
            // and it starts inactive.
            guardaSol.guardaSolCollision = Make("GuardaSolCollision", "MesaCollision", mesa.transform, y: 1.25f);
            Trigger(guardaSol.guardaSolCollision, 2.5f, 1);
            Add<GuardaSolCollision>(guardaSol.guardaSolCollision).parent = mesa;
            guardaSol.guardaSolCollision.SetActive(false);
            guardaSol.aboveMesaTrigger = Make("AboveTable", "AboveTable", mesa.transform, y: 3.5f);
            // It is centred 3.5 above the table and 5 high, so it spans local y 1 to 6, which is
            // world y -2 to 3.
            Trigger(guardaSol.aboveMesaTrigger, 1.5f, 5);
        }

        // The cart object has no SpriteRenderer of its own, so GetComponentInChildren in Program
        // reaches the CarrinhoSprite child. That child has no sprite at first, which prints as
        // vazio.
        var carrinho = Make("Carrinho", "Carrinho", x: 8, y: -3);
        Trigger(carrinho, 1.5f, 1.5f);
        Add<AudioSource>(carrinho);
        var cart = Add<Carrinho>(carrinho);
        cart.sprites = Enumerable.Range(0, 5).Select(n => Sprite("carrinho" + n)).ToArray();
        cart.sons = Clips("carrinho", 2);
        var cartSprite = Make("CarrinhoSprite", parent: carrinho.transform);
        Add<SpriteRenderer>(cartSprite);
        Add<Animator>(cartSprite);

        var finish = Make("Finish", "Finish", y: -5.5f);
        // At 60 wide, the strip at y -5.5 runs from x -30 to 30, well past the spawners at x ±12.
        Trigger(finish, 60, 1);

        // Spawners
        var aimed = Spawner("SpawnerMira", 0, 5, new Vector2(0, -1), 4);
        // Every spawner here is tagged Spawner by the helper and differs by place, direction and
        // delay. For example, kamikazes come from (-12, -3) heading right with delay 13, and
        // splits from (12, 5) heading (-1, -.5) with delay 12.
        aimed.rotateObject = Add<RotateObject>(aimed.gameObject);
        aimed.rotateObject.minAngle = -60;
        aimed.rotateObject.maxAngle = 60;
        aimed.gaivota45 = gaivota45;
        aimed.gaivota90 = gaivota90;
        var lateral = Spawner("SpawnerLateral", -12, 2, new Vector2(1, 0), 4);
        lateral.spawnerLateral = true;
        lateral.gaivotaDefeca = horizontal;
        var kamikazes = Spawner("SpawnerKamikaze", -12, -3, new Vector2(1, 0), 13);
        kamikazes.spawnerKamikaze = true;
        kamikazes.gaivotaKamikaze = kamikaze;
        var splits = Spawner("SpawnerSplit", 12, 5, new Vector2(-1, -.5f), 12);
        splits.spawnerSplit = true;
        splits.gaivotaSplit = split;
        var powerUps = Spawner("SpawnerPowerUp", -12, 2.5f, new Vector2(1, 0), 5);
        powerUps.spawnerPowerUP = true;
        powerUps.powerUP = powerUp;
        powerUps.shootSpeed = 2;

        // Level change and scenery
        var changer = Make("LevelChanger");
        var levelChanger = Add<LevelChangerScript>(changer);
        levelChanger.animator = Add<Animator>(changer);
        // Reaching FadeOut as a state or trigger calls OnFadeComplete one second later, and
        // levelToLoad names the next scene set in Register.
        levelChanger.animator.AddEvent("FadeOut", "OnFadeComplete", 1);
        levelChanger.levelToLoad = next;

        for (int i = 0; i < 2; i++)
        {
            Add<CloudsScript>(Make("Nuvem" + i, y: 3 + i));
        }
        var agua = Make("Agua", y: -6);
        Add<SpriteRenderer>(agua).sprite = Sprite("agua");
        Add<MoveWater>(agua);
        Add<RotateForever>(Make("Sol", x: -9, y: 5)).rotationRate = 30;

        if (tutorial)
        {
            var tutorialController = Add<TutorialController>(Make("Tutorial"));
            tutorialController.player = player;
            tutorialController.tutorialPanel = Make("TutorialPanel");
            tutorialController.tutorialPanelText = Text("TutorialText", tutorialController.tutorialPanel.transform, "Use a seta da esquerda para se mover para a esquerda!");
            tutorialController.leftButton = Hint("DicaEsquerda", "<-", true);
            tutorialController.rightButton = Hint("DicaDireita", "->", false);
            tutorialController.mesaButton = Hint("DicaMesa", "E", false);
            tutorialController.carButton = Hint("DicaCarrinho", "E", false);
            tutorialController.spaceButton = Hint("DicaEspaco", "Espaco", false);
            // This must come after every spawner is built, because FindGameObjectsWithTag only
            // sees objects that exist and are active. The split gull's own spawners are tagged
            // Gaivota and are not found.
            tutorialController.spawners = GameObject.FindGameObjectsWithTag("Spawner");
            foreach (var spawner in tutorialController.spawners)
            {
                spawner.GetComponent<GaivotaSpawner>().isSpawnStoped = true;
            }
            controller.controllerRef = tutorialController;
        }
    }

    /// <summary>
    /// Each spawner gets the Spawner tag, which the tutorial search depends on.
    /// </summary>
    static GaivotaSpawner Spawner(string name, float x, float y, Vector2 direction, float delay)
    {
        var spawner = Add<GaivotaSpawner>(Make(name, "Spawner", x: x, y: y));
        spawner.shootDirection = direction;
        spawner.spawnDelay = delay;
        return spawner;
    }

    /// <summary>
    /// A thrown prefab is a solid .5 by .5 box, not a trigger, with gravity left on, and its sprite
    /// is named after the prefab.
    /// </summary>
    static GameObject Thrown(string name, string tag)
    {
        var thrown = Engine.Prefab(name);
        thrown.tag = tag;
        Add<Rigidbody2D>(thrown);
        Add<BoxCollider2D>(thrown).size = new Vector2(.5f, .5f);
        Add<SpriteRenderer>(thrown).sprite = Sprite(name);
        return thrown;
    }

    /// <summary>
    /// Every gull has gravity 0, a trigger box and a kill score of 10. With diving false the
    /// Gaivota script is left out, for gulls that use another movement script.
    /// </summary>
    static GameObject Gull(string name, string tag, bool diving = true)
    {
        var gull = Engine.Prefab(name);
        gull.tag = tag;
        Add<Rigidbody2D>(gull).gravityScale = 0;
        Add<BoxCollider2D>(gull).isTrigger = true;
        Add<SpriteRenderer>(gull).sprite = Sprite(name);
        Add<AudioSource>(gull);
        Add<Animator>(gull);
        Add<ScoreOnKill>(gull).scoreOnKill = 10;
        if (diving)
        {
            var gaivota = Add<Gaivota>(gull);
            gaivota.comendoNoAr = Clips("comendoNoAr", 2);
            gaivota.comendoNaMesa = Clips("comendoNaMesa", 2);
        }
        return gull;
    }

    static GameObject Hint(string name, string text, bool active)
    {
        // The hint has no parent, so the SetActive call alone decides whether it is visible.
        var hint = Text(name, null, text).gameObject;
        hint.SetActive(active);
        return hint;
    }

    static TextMeshProUGUI Text(string name, Transform parent, string text = "")
    {
        var label = Add<TextMeshProUGUI>(Make(name, parent: parent));
        // The default empty text keeps a label out of Program.Screen's listing, which skips empty
        // texts.
        label.text = text;
        return label;
    }

    static GameObject Make(string name, string tag = "Untagged", Transform parent = null, float x = 0, float y = 0)
    {
        var gameObject = new GameObject(name) { tag = tag };
        // Passing false keeps the local values, so the position set next is measured from the
        // parent: CheckAboveTable's y -.4 puts it .4 below its gull.
        if (parent != null) gameObject.transform.SetParent(parent, false);
        gameObject.transform.localPosition = new Vector3(x, y, 0);
        return gameObject;
    }

    static void Trigger(GameObject gameObject, float width, float height)
    {
        var box = Add<BoxCollider2D>(gameObject);
        box.size = new Vector2(width, height);
        box.isTrigger = true;
    }

    static T Add<T>(GameObject gameObject) where T : Component => gameObject.AddComponent<T>();
    static Sprite Sprite(string name) => new Sprite { name = name };
    /// <summary>
    /// For example, Clips("cocoCaindo", 2) yields clips named cocoCaindo0 and cocoCaindo1.
    /// </summary>
    static AudioClip[] Clips(string name, int count) => Enumerable.Range(0, count).Select(i => new AudioClip { name = name + i }).ToArray();
}
