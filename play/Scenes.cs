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
    public Action onClick;
}

public static class Scenes
{
    public static readonly (string name, Action build)[] List = new (string, Action)[]
    {
        ("MenuInicio", Menu), ("Decision", Decision), ("Bifurcacion", Bifurcacion),
        ("Dinos", Empty), ("Volar", Empty), ("Atrapar", Empty), ("Gatos", Empty), ("Plataforma", Empty),
    }
    .Concat(Enumerable.Range(8, 9).Select(i => ("Escena" + i, (Action)Empty)))
    .Concat(new (string, Action)[] { ("Final", Final), ("Creditos", Creditos) }).ToArray();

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
        var choice = Video<PlayDetectGOOD>("Eleccion", true, ("choise", true));
        var goodVideo = Video<PlayDetectGOOD>("VideoBueno", false, ("game", game));
        var badVideo = Video<PlayDetectBAD>("VideoMalo", false, ("game", game));
        var goodButton = Boton("BootonGood", false);
        var badButton = Boton("BootonBad", false);
        var manager = Manager(("BootonGood", goodButton.gameObject), ("BootonBad", badButton.gameObject));
        manager._karma.Set(("goodChoise", goodVideo), ("badChoise", badVideo), ("ecenap", choice));
        goodButton.onClick = () => good(manager._karma);
        badButton.onClick = () => bad(manager._karma);
    }

    static void Final()
    {
        Manager(new[] { "EndingVerryGood", "EndingGood", "EndingBad", "EndingVerryBad" }
            .Select(ending => (ending, (object)Obj(ending, active: false))).ToArray());
        Boton("Creditos", true, Obj("LoadEcenas").AddComponent<LoadEcenas>()._Creditos);
    }

    static void Creditos() => Manager();
}
