/*
 * Checks the story scenes: choice buttons that write karma to PlayerPrefs and load the next scene,
 * a branching choice, the ending picked from the saved counts, and the menu and final screen
 * buttons. Each test clears PlayerPrefs, loads a scene through Host.Run and presses buttons with
 * "button:" lines.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Host;

public class StoryTests
{
    [Theory]
    [InlineData("BootonGood", "valorx", "karmaBueno", 1)]
    [InlineData("BootonBad", "valory", "karmaMalo", -1)]
    public void ChoiceCountsKarmaAndLoadsTheNextScene(string button, string logicKey, string karmaKey, int tally)
    {
        PlayerPrefs.DeleteAll();
        // Mientras el video de la eleccion corre, los botones estan ocultos y no hacen nada
        Run("Decision", "50*", "button:" + button, "55*");
        // The default 9 would come back for a missing key, so reading 0 shows the scene has
        // already written the key as 0.
        Assert.Equal(0, PlayerPrefs.GetInt(logicKey, 9));
        Play.Line("button:" + button);
        Play.Line("2*");
        // Good choices add 1 to valorx; bad ones store -1 in valory.
        Assert.Equal(tally, PlayerPrefs.GetInt(logicKey));
        // karma cuenta cada lado hacia arriba; con mas malas que buenas deja de ser good
        Assert.Equal(1, PlayerPrefs.GetInt(karmaKey));
        Assert.Equal(tally > 0, Find<karma>().good);
        // The choice first loads scene 1, and after 100 more frames scene 2 is active.
        Assert.Equal(1, CurrentScene);
        Play.Line("100*");
        Assert.Equal(2, CurrentScene);
    }

    [Theory]
    [InlineData("BootonGood", 4, 1)]
    [InlineData("BootonBad", 3, -1)]
    public void BranchingChoiceGoesTwoAheadWhenGoodAndOneWhenBad(string button, int next, int decisions)
    {
        PlayerPrefs.DeleteAll();
        Run("Bifurcacion", "101*", "button:" + button, "2*");
        // _karmama holds 1 after a good choice and -1 after a bad one; a good choice then lands on
        // scene 4, a bad one on scene 3.
        Assert.Equal(decisions, Find<LoadEcenas>()._karmama);
        Play.Line("100*");
        Assert.Equal(next, CurrentScene);
    }

    [Theory]
    [InlineData(8, 0, "EndingVerryGood")]
    [InlineData(10, -1, "EndingGood")]
    [InlineData(3, -1, "EndingBad")]
    [InlineData(1, 0, "EndingVerryBad")]
    public void EndingFollowsTheSavedKarma(int good, int bad, string ending)
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("valorx", good);
        PlayerPrefs.SetInt("valory", bad);
        Run("17", "2*");
        // Exactly one object whose name starts with "Ending" must be live, and these four count
        // pairs fix which one appears.
        var shown = Engine.Live().Where(g => g.name.StartsWith("Ending")).Select(g => g.name);
        Assert.Equal(new[] { ending }, shown);
    }

    [Theory]
    [InlineData("Jugar", 1, 3)]
    [InlineData("Creditos", 18, 0)]
    [InlineData("Salir", 0, 0)]
    public void MenuButtonsLoadOrQuitAndClearKarmaAsGameManagerDoes(string button, int scene, int karmaLeft)
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("valorx", 3);
        Run("MenuInicio", "button:" + button);
        Assert.Equal(scene, CurrentScene);
        // Only Salir sets Application.quitting and stays on scene 0; Jugar keeps valorx at 3,
        // while Creditos and Salir clear it to 0.
        Assert.Equal(button == "Salir", Application.quitting);
        Assert.Equal(karmaLeft, PlayerPrefs.GetInt("valorx"));
    }

    [Fact]
    public void PReloadsLGoesToTheMenuAndCreditosShowsTheCreditsThenTheMenu()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("valorx", 2);
        var log = new StringWriter();
        // Output is captured only while the Run call executes and is restored before any assert,
        // so a failing assert can't leave it redirected.
        Engine.output = log;
        Run("Final", "2*", "P", "L");
        Engine.output = Console.Out;
        // P reloads scene 17, named Final; L then goes to the menu, scene 0, and writes valorx as
        // 0 rather than removing it.
        Assert.Contains("3: scene 17 Final", log.ToString());
        Assert.Equal(0, CurrentScene);
        Assert.Equal(0, PlayerPrefs.GetInt("valorx", 9));
        // The Creditos button opens the credits scene, which returns to the menu after 100 more
        // frames.
        Run("Final", "button:Creditos", "200*");
        Assert.Equal("Creditos", SceneManager.GetActiveScene().name);
        Play.Line("100*");
        Assert.Equal(0, CurrentScene);
    }
}
