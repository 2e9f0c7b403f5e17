/*
 * Plays the mini-games in their build order (runner at scene 3, flying at 4, catching at 5, cats
 * at 6) by feeding input lines to Play.Line, and checks score labels, the GameOver and StartGame
 * objects, Time.timeScale and which scene loads next. Each test clears PlayerPrefs first, so saved
 * values from an earlier test don't carry over. The helpers read a TMP_Text label, find the first
 * live object showing a given sprite, and turn an object's position into a click line. Every frame
 * loop has a cap, so a game that never finishes fails its assert instead of hanging.
 */
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;
using static Host;

public class GamesTests
{
    /// <summary>
    /// Find gives null when no live object has that name, so a missing label throws here instead of
    /// returning text.
    /// </summary>
    static string Text(string name) => Find(name).GetComponent<TMP_Text>().text;

    // "Socre:  7"; un negativo lleva el signo delante: "-Socre:  7"
    static int Score => int.Parse(Text("Score").Replace("Socre:", "").Replace(" ", ""));

    /// <summary>
    /// The null-conditional chain skips objects without a SpriteRenderer or without a sprite; it
    /// gives null when nothing shows the sprite.
    /// </summary>
    static GameObject Showing(string sprite) => Engine.Live().FirstOrDefault(g => g.GetComponent<SpriteRenderer>()?.sprite?.name == sprite);

    /// <summary>
    /// A null object becomes an empty line, a frame with no click, so the loops below can alternate
    /// a click frame with a plain frame.
    /// </summary>
    static void Click(GameObject g) => Play.Line(g == null ? "" : $"click:{g.transform.position.x},{g.transform.position.y}");

    [Fact]
    public void RunnerCountsJumpedCactiAndLoadsTheFlyingGameAt13()
    {
        PlayerPrefs.DeleteAll();
        Run("Dinos", "10*");
        Assert.NotNull(Find("StartGame"));
        // StartGame has to outlive the 10 idle frames and go away only on Space.
        Play.Line("Space");
        Assert.Null(Find("StartGame"));
        var dino = Find<dinos>();
        var body = dino.GetComponent<Rigidbody2D>();
        float rising = body.velocity.y;
        // A second Space while airborne must not push upward again, so the vertical speed can only
        // have dropped since the first reading.
        Play.Line("Space");
        Assert.True(body.velocity.y < rising);
        // The loop stops when the scene leaves 3 and gives up after 5000 frames.
        for (int i = 0; i < 5000 && CurrentScene == 3; i++)
        {
            // Salta cuando un cactus esta a unas tres unidades
            Play.Line(Engine.Live().Any(g => g.name == "Proyectile" && g.transform.position.x - dino.transform.position.x is > 3 and < 3.5f) ? "Space" : "");
            // The runner's label reads "Score: 1", unlike the cats label "Socre:"; it is checked
            // only while the score is exactly 1.
            if (dino.score == 1) Assert.Equal("Score: 1", Text("Score"));
        }
        Assert.Equal(4, CurrentScene);
    }

    // Un choque muestra Game Over (el corredor ademas para el tiempo) y Space recarga la escena
    [Theory]
    [InlineData("Dinos", "300*")]
    [InlineData("Volar", "100*")]
    public void HitShowsGameOverAndSpaceRestarts(string scene, string idle)
    {
        PlayerPrefs.DeleteAll();
        Run(scene, "Space", idle);
        Assert.NotNull(Find("GameOver"));
        if (scene == "Dinos") Assert.Equal(0, Time.timeScale);
        Play.Line("Space");
        // The check waits one more empty frame after Space before looking for GameOver and
        // StartGame.
        Play.Line("");
        Assert.Null(Find("GameOver"));
        Assert.NotNull(Find("StartGame"));
    }

    [Fact]
    public void FlyingToTheGoalLoadsTheCatchingGameAndTheBackgroundWraps()
    {
        PlayerPrefs.DeleteAll();
        Run("Volar");
        var background = Find("Fondo").transform;
        bool wrapped = false;
        for (int i = 0; i < 500 && CurrentScene == 4; i++)
        {
            float x = background.position.x;
            // Space every 70 frames keeps the flyer going until the scene changes from 4 or 500
            // frames pass.
            Play.Line(i % 70 == 0 ? "Space" : "");
            // Any frame where the background's x grows counts as a wrap back to the right.
            wrapped |= background.position.x > x;
        }
        Assert.True(wrapped);
        Assert.Equal(5, CurrentScene);
    }

    [Fact]
    public void CatchingSixteenAnimalsLoadsThePlatformer()
    {
        PlayerPrefs.DeleteAll();
        Run("Atrapar", "Space");
        var catcher = Find<move>().transform;
        for (int i = 0; i < 6000 && CurrentScene == 5; i++)
        {
            // The target is the lowest animal still above the catcher; animals already below it
            // are ignored.
            var animal = Engine.Live().Where(g => g.CompareTag("Animal") && g.transform.position.y > catcher.position.y)
                .OrderBy(g => g.transform.position.y).FirstOrDefault();
            float dx = animal == null ? 0 : animal.transform.position.x - catcher.position.x;
            // Within 0.3 units either way no key is pressed.
            Play.Line(dx > 0.3f ? "RightArrow" : dx < -0.3f ? "LeftArrow" : "");
        }
        // Catching sixteen loads scene 7, not 6.
        Assert.Equal(7, CurrentScene);
    }

    [Fact]
    public void MissedAnimalsTakePointsOffAndOnlyMinusFiveLoses()
    {
        PlayerPrefs.DeleteAll();
        // Holding LeftArrow for 80 frames and idling 220 more lets animals fall past the catcher.
        Run("Atrapar", "Space", "80*LeftArrow", "220*");
        var catcher = Find<move>();
        Assert.True(catcher._points < 0);
        Assert.Equal(catcher._points.ToString(), Text("Puntos"));
        // At -6 no GameOver appears, though it is lower than -5; only exactly -5 loses.
        catcher._points = -6;
        Play.Line("");
        Assert.Null(Find("GameOver"));
        catcher._points = -5;
        Play.Line("");
        Assert.NotNull(Find("GameOver"));
        Play.Line("Space");
        Play.Line("");
        Assert.NotNull(Find("StartGame"));
    }

    [Theory]
    [InlineData("GatoM", 1)]
    [InlineData("GatoB", -1)]
    [InlineData("hueco", 0)]
    public void ClickOnAHoleScoresByItsSprite(string sprite, int change)
    {
        PlayerPrefs.DeleteAll();
        Run("Gatos", "click:-10,-10", "");
        // Up to 500 idle frames wait for a hole with that sprite; Click on null then only sends an
        // empty frame and the score assert fails.
        for (int i = 0; i < 500 && Showing(sprite) == null; i++) Play.Line("");
        int before = Score;
        Click(Showing(sprite));
        // Expected changes: GatoM adds 1, GatoB takes 1, an empty hueco leaves the score alone.
        Assert.Equal(before + change, Score);
    }

    [Fact]
    public void CatsStartOnAClickStopAtThirtyRestartAtZeroAndBelowMinusTenLoadScene8()
    {
        PlayerPrefs.DeleteAll();
        Run("Gatos", "10*");
        // Before the first click the game is paused at timeScale 0; the click resumes it at 1.
        Assert.Equal(0, Time.timeScale);
        Play.Line("click:-10,-10");
        Play.Line("");
        Assert.Null(Find("StartGame"));
        Assert.Equal(1, Time.timeScale);
        // Clicking GatoM on every other frame climbs to 30, where GameOver appears.
        for (int i = 0; i < 20000 && Find("GameOver") == null; i++) Click(i % 2 == 0 ? Showing("GatoM") : null);
        Assert.Equal("Socre:  30", Text("Score"));
        Play.Line("");
        Assert.Equal(0, Time.timeScale);
        Play.Line("click:-10,-10");
        Play.Line("click:-10,-10");
        Play.Line("");
        // After two clicks and an empty frame the score text is back to zero.
        Assert.Equal("Socre:  0", Text("Score"));
        // Clicking GatoB drives the score down until scene 8 loads, with a cap of 20000 frames.
        for (int i = 0; i < 20000 && CurrentScene == 6; i++) Click(i % 2 == 0 ? Showing("GatoB") : null);
        Assert.Equal(8, CurrentScene);
    }

    [Fact]
    public void PlatformerRunsJumpsOnlyFromTheGroundAndTheCameraNeverGoesBack()
    {
        PlayerPrefs.DeleteAll();
        Run("Plataforma", "50*RightArrow");
        var player = Find("Player").transform;
        var camera = Find("Main Camera").transform;
        var sprite = Find("Sprite").GetComponent<SpriteRenderer>();
        // After 50 frames of RightArrow the player is past x = 4 on a run sprite, and the camera x
        // matches the player's.
        Assert.True(player.position.x > 4);
        Assert.StartsWith("run", sprite.sprite.name);
        Assert.Equal(player.position.x, camera.position.x);
        Play.Line("Space");
        Assert.Equal("jump", sprite.sprite.name);
        var body = player.GetComponent<Rigidbody2D>();
        float rising = body.velocity.y;
        // Ten frames later the player is still airborne, so the next Space must not raise the
        // vertical speed.
        Play.Line("10*");
        Play.Line("Space");
        Assert.True(body.velocity.y < rising);
        Assert.Equal(player.position.y, camera.position.y);
        // A hundred idle frames bring the player back to the ground with the idle sprite.
        Play.Line("100*");
        Assert.Equal("idle", sprite.sprite.name);
        // The camera's x after moving right is its highest; walking left moves the player below it
        // while the camera stays put.
        float right = camera.position.x;
        Play.Line("50*LeftArrow");
        Assert.True(player.position.x < right);
        Assert.Equal(right, camera.position.x);
    }
}
