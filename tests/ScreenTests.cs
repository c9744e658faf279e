/*
 * Each screen outside the level is tested the same way: load its scene with Load, send a typed
 * command through Program.Do, then check the scene Application.loadedLevelName reports or the
 * entries in Engine.Drawn.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time, each from a freshly loaded scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The screens around the level (J1 to J5), driven as the example's typed commands drive them.</summary>
public class ScreenTests
{
    /// <summary>
    /// Registers the scenes before starting the named one, so every call, including repeats within
    /// a test, begins from a newly loaded scene.
    /// </summary>
    internal static void Load(string scene)
    {
        Scenes.Register();
        Engine.Start(scene);
    }

    [Fact]
    public void MainMenuButtonsLoadTheirScreensAndExitQuits()
    {
        // Each pair holds a menu button and the scene its click should load; the menu is reloaded
        // every pass because the click leaves it.
        foreach (var (button, scene) in new[] { ("NEW GAME", "Prologo"), ("MANUAL", "Manual"), ("CREDITS", "Creditos") })
        {
            Load("MenuPrincipal");
            Program.Do("click " + button);
            Assert.Equal(scene, Application.loadedLevelName);
        }
        Load("MenuPrincipal");
        // Asserting false first shows that the EXIT click sets the flag.
        Assert.False(Engine.Quit);
        Program.Do("click EXIT");
        Assert.True(Engine.Quit);
    }

    [Fact]
    public void PrologueTellsTheStoryAndBeginLoadsTheLevel()
    {
        Load("Prologo");
        Assert.Contains(Engine.Drawn, d => d.StartsWith("label \"En un intento"));
        Program.Do("click Begin");
        Assert.Equal("Level1", Application.loadedLevelName);
    }

    [Fact]
    public void ManualGoesBackToTheMenu()
    {
        Load("Manual");
        Program.Do("click BACK");
        Assert.Equal("MenuPrincipal", Application.loadedLevelName);
    }

    [Fact]
    public void CreditsShowTitleAndNamesAndGoBack()
    {
        Load("Creditos");
        // Only label entries are counted: the title is the first and the last name is the fifth.
        string[] labels = Engine.Drawn.Where(d => d.StartsWith("label")).ToArray();
        Assert.Equal(5, labels.Length);
        Assert.Contains("EUSKAL ENCOUNTER TD", labels[0]);
        Assert.Contains("Jorge Navas", labels[4]);
        Program.Do("click BACK");
        Assert.Equal("MenuPrincipal", Application.loadedLevelName);
    }

    [Fact]
    public void GameOverRetriesOrGoesToTheMenu()
    {
        Load("GameOver");
        Assert.Contains("label \"GAME OVER\"", Engine.Drawn);
        Program.Do("click Volver a intentar");
        Assert.Equal("Level1", Application.loadedLevelName);
        Load("GameOver");
        Program.Do("click Menu principal");
        Assert.Equal("MenuPrincipal", Application.loadedLevelName);
    }
}
