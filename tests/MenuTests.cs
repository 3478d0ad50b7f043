/*
 * Drives the menu, library, tutorial and pause scripts through their public button methods and
 * checks the scene each one loads, the saved high score read at boot and the clock freeze during
 * pause. Each test builds objects with Make, advances the engine with Frames and reads the loaded
 * scene through ActiveScene, all inherited from GameTest. A load requested by a button is only
 * asserted after at least one frame, so it counts as done on the next frame. The library and
 * tutorial tests share CheckArticles, which needs the article methods passed in the same order as
 * the sprites they assign.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void BootReadsTheSavedHighScoreStaysAndOpens()
    {
        // The high score is stored under the key "HS"; the death test in PlayerTests writes the
        // same key.
        PlayerPrefs.SetFloat("HS", 42);
        var data = Make<ScoreData>("ScoreData");
        // Two frames let the object read the stored 42 and switch to the opening scene before the
        // checks.
        Frames(2);
        Assert.Equal(42, data.HighScore);
        Assert.Equal("Opening", ActiveScene);
        // Finding the same instance after the scene change shows it outlives the load.
        Assert.Same(data, UnityEngine.Object.FindObjectOfType<ScoreData>());
    }

    [Fact]
    public void ALevelsOwnScoreDataNeitherLoadsNorOutlivesTheScene()
    {
        var data = Make<ScoreData>("ScoreData");
        // With cancelLoad set, the object neither reads the saved score nor loads a scene, so
        // HighScore stays 0 and no scene name is reported.
        data.cancelLoad = true;
        Frames(1);
        Assert.Equal(0, data.HighScore);
        Assert.Equal("", ActiveScene);
        // Leaving through the menu must then destroy this ScoreData, unlike the boot instance
        // above.
        Make<MenuManager>().Menu();
        Frames(1);
        Assert.Null(UnityEngine.Object.FindObjectOfType<ScoreData>());
    }

    [Theory]
    [InlineData("StartGame", "PastScene")]
    [InlineData("TryAgain", "PastScene")]
    [InlineData("OpenLibrary", "Library")]
    [InlineData("Tutor", "Tutorial")]
    public void MainMenuButtonsLoadTheirScenes(string button, string scene)
    {
        // SendMessage calls the button method by name, as a UI button would; TryAgain is expected
        // to load the same scene as StartGame.
        Make<MainMenu>("MainMenu").SendMessage(button);
        Frames(1);
        Assert.Equal(scene, ActiveScene);
    }

    [Theory]
    [InlineData("Menu", "MainMenu")]
    [InlineData("PastScene", "PastScene")]
    [InlineData("PresentScene", "PresentScene")]
    public void MenuManagerUnpausesAndLoads(string button, string scene)
    {
        // A pause menu object is supplied so Pause has something to show.
        var pause = Make<PauseScript>("Pause");
        pause.menuP = new GameObject("PauseMenu");
        pause.Pause();
        Make<MenuManager>("Menu").SendMessage(button);
        // Time.timeScale is global, so it must already be back at 1 before any frame runs, or the
        // paused value would carry into the next scene.
        Assert.Equal(1f, Time.timeScale);
        Frames(1);
        Assert.Equal(scene, ActiveScene);
    }

    /// <summary>Calls each article button and checks that it shows its own picture and words.</summary>
    static void CheckArticles(Component script, Sprite[] pictures, Image image, Text text, params Action[] articles)
    {
        // One frame lets the script start before its article methods are called.
        Frames(1);
        // Every article must show non-empty text that differs from all earlier ones; HashSet.Add
        // returns false on a repeat and fails the check.
        var seen = new System.Collections.Generic.HashSet<string>();
        for (int i = 0; i < articles.Length; i++)
        {
            articles[i]();
            // Article i must show pictures[i], so the article methods have to be passed in the
            // same order as the sprites were assigned.
            Assert.Same(pictures[i], image.sprite);
            Assert.False(string.IsNullOrEmpty(text.text));
            Assert.True(seen.Add(text.text));
        }
        // BackToMain is expected to return to the MainMenu scene after a frame.
        script.SendMessage("BackToMain");
        Frames(1);
        Assert.Equal("MainMenu", ActiveScene);
    }

    /// <summary>
    /// Five separate instances, so Assert.Same can tell which sprite an article picked.
    /// </summary>
    static Sprite[] Pictures() => new[] { new Sprite(), new Sprite(), new Sprite(), new Sprite(), new Sprite() };

    [Fact]
    public void LibraryArticlesShowTheirPictureAndText()
    {
        var library = Make<LibraryScript>("Library");
        Text text = Level.Text();
        Image image = Level.Image();
        library.ArticleText = text.gameObject;
        library.ArticleImage = image.gameObject;
        Sprite[] p = Pictures();
        (library.artImg1, library.artImg2, library.artImg3, library.artImg4, library.artImg5) = (p[0], p[1], p[2], p[3], p[4]);
        CheckArticles(library, p, image, text, library.TheRuinsArticle, library.OriginsArticle, library.WW2Article,
            library.ColonialArticle, library.FarmingArticle);
    }

    [Fact]
    public void TutorialArticlesShowTheirPictureAndText()
    {
        var tutorial = Make<Tutorial>("Tutorial");
        Text text = Level.Text();
        Image image = Level.Image();
        tutorial.ArticleText = text.gameObject;
        tutorial.ArticleImage = image.gameObject;
        Sprite[] p = Pictures();
        (tutorial.artImg1, tutorial.artImg2, tutorial.artImg3, tutorial.artImg4, tutorial.artImg5) = (p[0], p[1], p[2], p[3], p[4]);
        CheckArticles(tutorial, p, image, text, tutorial.MoveShootArticle, tutorial.BuildDefensesArticle,
            tutorial.ResourceManageArticle, tutorial.EnemiesArticle, tutorial.ObjectivesArticle);
    }

    [Fact]
    public void PauseFreezesTheClockAndResumeRestartsIt()
    {
        GameScriptManager manager = Level.Manager();
        var pause = Make<PauseScript>("Pause");
        pause.menuP = new GameObject("PauseMenu");
        pause.menuP.SetActive(false);
        // Three frames let the clock run first, so there is a running time to freeze.
        Frames(3);
        pause.Pause();
        Assert.True(pause.menuP.activeSelf);
        Frames(1);
        float time = manager.TimeCounter;
        string shown = manager.DisplayTime.text;
        Frames(10);
        // Ten paused frames must change neither the counter nor its displayed text.
        Assert.Equal(time, manager.TimeCounter);
        Assert.Equal(shown, manager.DisplayTime.text);
        pause.Resume();
        Frames(3);
        Assert.False(pause.menuP.activeSelf);
        // Three frames after Resume must add 0.1, one thirtieth of a second per frame, checked to
        // four decimals.
        Assert.Equal(time + 0.1f, manager.TimeCounter, 4);
        Assert.NotEqual(shown, manager.DisplayTime.text);
    }
}
