using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Carga una escena de la lista de play/ y corre sus frames como play/
static class Host
{
    public static int CurrentScene => SceneManager.GetActiveScene().buildIndex;

    public static void Run(string scene, params string[] lines)
    {
        Play.Begin(scene);
        foreach (var line in lines) Play.Line(line);
    }

    public static GameObject Find(string name) => Engine.Live().FirstOrDefault(g => g.name == name);

    public static T Find<T>() => Object.FindObjectOfType<T>();
}
