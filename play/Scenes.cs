// play/: the build list. Each scene sets up its objects, their components and the Inspector fields of their
// scripts, as Unity's scene files would. Art is a blank placeholder Sprite with a name.
using System;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.Video;

// Boton de la interfaz: button:NOMBRE en la entrada llama a sus handlers
public class Button : MonoBehaviour
{
    /// <summary>
    /// Can be assigned after the button is made, where the handler needs objects created later, as
    /// in Choice.
    /// </summary>
    public Action onClick;
}

public static class Scenes
{
    /// <summary>
    /// Build indices matter here: 0 to 7 are the named scenes, Range(8, 9) adds Escena8 to Escena16
    /// with nothing in them, so Final is index 17 and Creditos 18.
    /// </summary>
    public static readonly (string name, Action build)[] List = new (string, Action)[]
    {
        ("MenuInicio", Menu), ("Decision", Decision), ("Bifurcacion", Bifurcacion),
        ("Dinos", Dinos), ("Volar", Volar), ("Atrapar", Atrapar), ("Gatos", Gatos), ("Plataforma", Plataforma),
    }
    .Concat(Enumerable.Range(8, 9).Select(i => ("Escena" + i, (Action)Empty)))
    .Concat(new (string, Action)[] { ("Final", Final), ("Creditos", Creditos) }).ToArray();

    /// <summary>
    /// Tag and position are set before SetActive; during a scene build SetActive sends no OnEnable
    /// or OnDisable, because Engine.Load wakes the new active objects only after build returns.
    /// </summary>
    static GameObject Obj(string name, float x = 0, float y = 0, string tag = "Untagged", bool active = true)
    {
        var g = new GameObject(name) { tag = tag };
        g.transform.position = new Vector3(x, y, 0);
        g.SetActive(active);
        return g;
    }

    // Los campos del Inspector, privados o publicos
    static T Set<T>(this T c, params (string field, object value)[] fields)
    {
        foreach (var (field, value) in fields)
            typeof(T).GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(c, value);
        return c;
    }

    static GameObject Box(this GameObject g, float width, float height, bool trigger = false)
    {
        var box = g.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return g;
    }

    static GameObject Body(this GameObject g, bool kinematic = false)
    {
        g.AddComponent<Rigidbody2D>().isKinematic = kinematic;
        return g;
    }

    static TextMeshProUGUI Text(string name, string text, bool active = true)
    {
        var t = Obj(name, active: active).AddComponent<TextMeshProUGUI>();
        t.text = text;
        return t;
    }

    static Sprite Art(string name) => new Sprite { name = name };

    static Button Boton(string name, bool active, Action onClick = null)
    {
        var button = Obj(name, active: active).AddComponent<Button>();
        button.onClick = onClick;
        return button;
    }

    // Cada GameManager con su Logic
    static GameManager Manager(params (string, object)[] fields)
    {
        var g = Obj("GameManager");
        var manager = g.AddComponent<GameManager>().Set(fields);
        manager._karma = g.AddComponent<Logic>();
        return manager;
    }

    // Los paneles de los minijuegos
    static GameManager Games(GameObject score = null, bool startShown = false) =>
        Manager(("gameOverText", Text("GameOver", "Game Over", false).gameObject),
            ("startGameText", Text("StartGame", "Pulsa para empezar", startShown).gameObject), ("score", score));

    /// <summary>
    /// Each video lasts 2 s; the stub player adds 0.02 per Update, so loopPointReached fires on the
    /// 100th Update after Play.
    /// </summary>
    static GameObject Video<T>(string name, bool active, params (string, object)[] fields) where T : Component, new()
    {
        var g = Obj(name, active: active);
        g.AddComponent<VideoPlayer>().length = 2;
        g.AddComponent<T>().Set(fields);
        return g;
    }

    static void Empty() { }

    static void Menu()
    {
        var manager = Manager();
        Boton("Jugar", true, manager.IndexLoadLevelBad);
        Boton("Creditos", true, manager.Credits);
        Boton("Salir", true, manager.Quit);
    }

    static void Decision()
    {
        var k = Obj("karma").AddComponent<karma>();
        Choice(true, logic => { logic.addGood(); k.DesicionBuena(); }, logic => { logic.addBad(); k.DesicionMala(); });
    }

    static void Bifurcacion()
    {
        var ecenas = Obj("LoadEcenas").AddComponent<LoadEcenas>();
        Choice(false, logic => { logic.addGoodG(); ecenas.DesicionBuena(); }, logic => { logic.addBadG(); ecenas.DesicionMala(); });
    }

    // El video de la eleccion muestra los botones; cada boton su video de resultado, que carga lo siguiente
    static void Choice(bool game, Action<Logic> good, Action<Logic> bad)
    {
        // Only the choice video has choise set and starts active; both result videos and both
        // buttons start hidden, and game is true in Decision and false in Bifurcacion.
        var choice = Video<PlayDetectGOOD>("Eleccion", true, ("choise", true));
        var goodVideo = Video<PlayDetectGOOD>("VideoBueno", false, ("game", game));
        var badVideo = Video<PlayDetectBAD>("VideoMalo", false, ("game", game));
        var goodButton = Boton("BootonGood", false);
        var badButton = Boton("BootonBad", false);
        // The buttons must exist before the manager, which takes their objects as fields; the
        // Logic then gets the GameObjects of the three videos.
        var manager = Manager(("BootonGood", goodButton.gameObject), ("BootonBad", badButton.gameObject));
        manager._karma.Set(("goodChoise", goodVideo), ("badChoise", badVideo), ("ecenap", choice));
        // The handlers read manager._karma at click time, so they reach the Logic that Manager
        // attached, running its counter step before the scene script's decision.
        goodButton.onClick = () => good(manager._karma);
        badButton.onClick = () => bad(manager._karma);
    }

    static void Final()
    {
        // Each ending object starts inactive and goes into the GameManager field of the same name.
        Manager(new[] { "EndingVerryGood", "EndingGood", "EndingBad", "EndingVerryBad" }
            .Select(ending => (ending, (object)Obj(ending, active: false))).ToArray());
        Boton("Creditos", true, Obj("LoadEcenas").AddComponent<LoadEcenas>()._Creditos);
    }

    static void Creditos() => Manager();

    static void Dinos()
    {
        var score = Text("Score", "Score: 0", false);
        Games(score.gameObject);
        var dino = Obj("dinos", -5, 0.5f).Box(1, 1).Body();
        dino.AddComponent<Animator>();
        dino.AddComponent<dinos>().Set(("upForce", 400f), ("ScoreText", score));
        // Two ground pieces, 40 wide, at x 0 and 40; at y -1 with height 2 their top is at 0,
        // where the dino's 1-unit box centred at 0.5 rests.
        for (int i = 0; i < 2; i++) Obj("pisorepeticion", 40 * i, -1, "Ground").Box(40, 2).AddComponent<pisorepeticion>();
        // Cada cactus lleva encima un trigger "Counter" que cuenta el salto
        var cactus = Enumerable.Range(0, 3).Select(i =>
        {
            var c = Obj("Proyectile", 0, 0.5f, "Cactus", false).Box(1, 1);
            c.AddComponent<Proyectile>().Set(("lifeTime", 4f));
            // The parent is set after the position and only localPosition is kept, so the Counter
            // sits 3.6 above its cactus: at y 4.1 its 6-tall trigger spans 1.1 to 7.1, above the
            // cactus top at 1; it is active but hidden while its cactus is.
            Obj("Counter", 0, 3.6f, "Counter").Box(1, 6, true).transform.parent = c.transform;
            return c;
        }).ToArray();
        // The spawner fires from its own transform at x 15 and gets the three hidden cacti as its
        // set.
        var spawner = Obj("Cactus", 15, 0.5f);
        spawner.AddComponent<Cactus>().Set(("firePoint", spawner.transform), ("cactus", cactus));
    }

    static GameObject Scrolling(GameObject g)
    {
        g.Body(true).AddComponent<Scroll>().Set(("speed", 3f));
        return g;
    }

    static void Volar()
    {
        Games();
        var player = Obj("Player").Box(1, 1).Body();
        player.AddComponent<Animator>();
        player.AddComponent<Player>();
        foreach (var x in new[] { 8f, 14f })
        {
            // At x 8 and 14 the lower pipe spans y -11 to -1 and the upper 3.5 to 13.5, leaving a
            // gap from -1 to 3.5.
            Scrolling(Obj("Tubo", x, -6).Box(1, 10));
            Scrolling(Obj("Tubo", x, 8.5f).Box(1, 10));
        }
        // The goal at x 20 scrolls with the pipes and, 30 tall, spans the whole height; the floor
        // does not scroll.
        Scrolling(Obj("Meta", 20, 0, "Win").Box(1, 30));
        Obj("Suelo", 0, -5.5f).Box(60, 1);
        Scrolling(Obj("Fondo").Box(10, 10, true)).AddComponent<BackGroundRepeat>();
    }

    static void Atrapar()
    {
        Games(startShown: true);
        var animals = new[] { "Vaca", "Oveja" }.Select(name =>
        {
            // The animals are taken out of Engine.objects, so they are never live, run no scripts
            // and are not shown; they only serve as the gun's _animals.
            var prefab = Obj(name, tag: "Animal").Box(1, 1, true).Body();
            Engine.objects.Remove(prefab);
            return prefab;
        }).ToArray();
        Obj("gun", 0, 4).Box(1, 1, true).Body(true).AddComponent<gun>().Set(("_speed", 3f), ("_animals", animals));
        // Borde triggers at x -6 and 6, at the gun's height of 4.
        Obj("Borde", -6, 4, "Borde").Box(1, 2, true);
        Obj("Borde", 6, 4, "Borde").Box(1, 2, true);
        // The catcher's box spans y -4 to -3.5 and rests on the floor, which spans -5 to -4.
        var catcher = Obj("move", 0, -3.75f).Box(2, 0.5f).Body();
        catcher.AddComponent<SpriteRenderer>();
        catcher.AddComponent<move>().Set(("_pointstext", (TMP_Text)Text("Puntos", "0")), ("_playerSpeed", 8f));
        Obj("Suelo", 0, -4.5f).Box(40, 1);
        // The Destroy trigger lies at y -7, below the floor.
        Obj("Destroy", 0, -7).Box(40, 1, true).AddComponent<Destroy>();
    }

    static void Gatos()
    {
        var score = Text("Score", "", false);
        Games(score.gameObject);
        Sprite gatoM = Art("GatoM"), gatoB = Art("GatoB"), hueco = Art("hueco");
        for (int i = 0; i < 3; i++)
        {
            // Holes at x -3, 0 and 3; all share the same three Sprite objects and start showing
            // hueco.
            var hole = Obj("Hueco" + i, 3 * i - 3, 0).Box(2, 2);
            hole.AddComponent<SpriteRenderer>().sprite = hueco;
            hole.AddComponent<Points>().Set(("_puntuaje_text", score), ("_GatoM", gatoM), ("_GatoB", gatoB), ("_hueco", hueco),
                ("_sprites", new[] { gatoM, gatoB, hueco }));
        }
    }

    static void Plataforma()
    {
        Manager();
        // The player's box spans y 0 to 1 and rests on the 200-wide floor whose top is at 0.
        var player = Obj("Player", 0, 0.5f, "Player").Box(1, 1).Body();
        player.layer = 3;
        player.AddComponent<PlayerMovement>();
        // The sprite child carries the renderers; its position follows the player through
        // Transform.position.
        var sprite = Obj("Sprite");
        sprite.transform.parent = player.transform;
        sprite.AddComponent<SpriteRenderer>();
        var run = sprite.AddComponent<AnimatedSprite>();
        run.sprites = new[] { Art("run1"), Art("run2"), Art("run3") };
        sprite.AddComponent<PlayerSpriteRenderer>().Set(("idle", Art("idle")), ("jump", Art("jump")), ("slide", Art("slide")), ("run", run));
        Obj("Suelo", 0, -0.5f).Box(200, 1);
        // The camera object carries both Sidescroll and SideScrolling.
        var camera = Obj("Main Camera");
        camera.AddComponent<Sidescroll>();
        camera.AddComponent<SideScrolling>();
    }
}
