/*
 * Runs each cutscene pair, a dialogue script on a Text and a picture script on an Image, through
 * timed frames and clicks. It checks the typed text, the pictures shown and the scene loaded at
 * the end. ClickThrough is the shared driver: it waits for a line to finish typing, records it,
 * clicks, and notes each new picture until a scene load happens.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CutsceneTests : GameTest
{
    readonly Text text;
    readonly Image image;

    /// <summary>
    /// GameTest's constructor runs before this body, so these objects are made after the engine
    /// reset.
    /// </summary>
    public CutsceneTests()
    {
        text = Level.Text();
        image = Level.Image();
    }

    static string[] Lines(int count) => Enumerable.Range(0, count).Select(i => "Line " + i).ToArray();

    /// <summary>
    /// Sprites are named from scene2 upward, matching the scene2 to scene7 fields they fill.
    /// </summary>
    static Sprite[] Pictures(int count) => Enumerable.Range(2, count).Select(i => new Sprite { name = "scene" + i }).ToArray();

    /// <summary>Clicks once each time a line has typed out, and once more after each range; returns the lines and pictures seen.</summary>
    (List<string> lines, List<Sprite> pictures) ClickThrough()
    {
        var lines = new List<string>();
        var pictures = new List<Sprite>();
        // At most 40 rounds, ending once a load sets ActiveScene. Each round waits ten 0.15 s
        // frames, 1.5 s, for a line to finish; a single-space text marks a gap between ranges and
        // is skipped, and lines lose the leading space the typing shows. A picture counts only
        // when it differs from the last recorded, and since LastOrDefault of an empty list is
        // null, the initial null sprite is never added.
        for (int i = 0; i < 40 && ActiveScene == ""; i++)
        {
            Frames(10, 0.15f);
            if (text.text != " ")
            {
                lines.Add(text.text.Trim());
            }
            Click(0.15f);
            if (image.sprite != pictures.LastOrDefault())
            {
                pictures.Add(image.sprite);
            }
        }
        return (lines, pictures);
    }

    [Fact]
    public void OpeningTypesEachLineAndClicksThroughSevenPicturesToTheMenu()
    {
        var dialogue = text.gameObject.AddComponent<Dialogue>();
        var cutscenes = image.gameObject.AddComponent<CutscenesScript>();
        (dialogue.DialogueStrings, dialogue.SceneImage, cutscenes.SceneText) = (Lines(21), image.gameObject, text.gameObject);
        Sprite[] p = Pictures(6);
        (cutscenes.scene2, cutscenes.scene3, cutscenes.scene4, cutscenes.scene5, cutscenes.scene6, cutscenes.scene7) = (p[0], p[1], p[2], p[3], p[4], p[5]);
        // Steps of 0.15, 0.1 and 0.05 s make totals of 0.15, 0.25 and 0.3 s, and the text is
        // expected to show one, one, then two letters, so the partial step carries over.
        Frames(1, 0.15f);
        Assert.Equal(" L", text.text);
        Frames(1, 0.1f);
        Assert.Equal(" L", text.text);
        Frames(1, 0.05f);
        Assert.Equal(" Li", text.text);
        (List<string> lines, List<Sprite> pictures) = ClickThrough();
        Assert.Equal(Lines(21), lines);
        Assert.Equal(p, pictures);
        Assert.Equal("MainMenu", ActiveScene);
    }

    [Fact]
    public void MidCutsceneClicksThroughThreePicturesToThePresent()
    {
        var dialogue = text.gameObject.AddComponent<MiddleDialogue>();
        var cutscenes = image.gameObject.AddComponent<MidCutscenes>();
        (dialogue.DialogueStrings, dialogue.SceneImage, cutscenes.SceneText) = (Lines(7), image.gameObject, text.gameObject);
        Sprite[] p = Pictures(2);
        (cutscenes.scene2, cutscenes.scene3) = (p[0], p[1]);
        (List<string> lines, List<Sprite> pictures) = ClickThrough();
        Assert.Equal(Lines(7), lines);
        Assert.Equal(p, pictures);
        Assert.Equal("PresentScene", ActiveScene);
    }

    [Fact]
    public void AClickWhileARangesLastLineTypesNeitherEndsTheRangeNorTurnsThePicture()
    {
        var dialogue = text.gameObject.AddComponent<MiddleDialogue>();
        var cutscenes = image.gameObject.AddComponent<MidCutscenes>();
        (dialogue.DialogueStrings, dialogue.SceneImage, cutscenes.SceneText, cutscenes.scene2) = (Lines(7), image.gameObject, text.gameObject, Pictures(1)[0]);
        for (int i = 0; i < 2; i++)
        {
            Frames(10, 0.15f);
            Click(0.15f);
        }
        Frames(2, 0.15f);
        Click(0.15f);
        Frames(10, 0.15f);
        Assert.Equal((" Line 2", null), (text.text, image.sprite));
        Click(0.15f);
        Frames(1);
        Assert.Equal((" ", null), (text.text, image.sprite));
        Click();
        Frames(1);
        Assert.Equal((" L", cutscenes.scene2), (text.text, image.sprite));
    }

    [Fact]
    public void EndCutsceneClicksThroughTwoPicturesToDefeated()
    {
        var dialogue = text.gameObject.AddComponent<EndDialogue>();
        var cutscenes = image.gameObject.AddComponent<EndCutscenes>();
        (dialogue.DialogueStrings, dialogue.SceneImage, cutscenes.SceneText) = (Lines(5), image.gameObject, text.gameObject);
        cutscenes.scene2 = Pictures(1)[0];
        (List<string> lines, List<Sprite> pictures) = ClickThrough();
        Assert.Equal(Lines(5), lines);
        Assert.Equal(new[] { cutscenes.scene2 }, pictures);
        Assert.Equal("Defeated", ActiveScene);
    }

    [Fact]
    public void ClicksWhileALineTypesDoNotAdvanceIt()
    {
        var dialogue = text.gameObject.AddComponent<EndDialogue>();
        var cutscenes = image.gameObject.AddComponent<EndCutscenes>();
        (dialogue.DialogueStrings, dialogue.SceneImage, cutscenes.SceneText, cutscenes.scene2) = (Lines(5), image.gameObject, text.gameObject, Pictures(1)[0]);
        // Each Click also steps 0.15 s, so the text grows from " L" to " Lin" during the two
        // clicks.
        Frames(1, 0.15f);
        Click(0.15f);
        Click(0.15f);
        Assert.Equal(1, dialogue.clicks);
        Assert.Equal(" Lin", text.text);
        // Once the line is done, one click counts; the next, made while the following line types,
        // does not, and the picture stays unchanged.
        Frames(10, 0.15f);
        Click(0.15f);
        Frames(1, 0.15f);
        Click(0.15f);
        Assert.Equal((2, null), (dialogue.clicks, image.sprite));
    }

    [Fact]
    public void SkipLeavesAtOnce()
    {
        // Skip needs no fields set; one frame lets the requested load take effect.
        Make<CutscenesScript>().Skip();
        Frames(1);
        Assert.Equal("MainMenu", ActiveScene);
        Make<MidCutscenes>().Skip();
        Frames(1);
        Assert.Equal("PresentScene", ActiveScene);
    }
}
