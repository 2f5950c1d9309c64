/*
 * Each test loads a fresh scene with Program.LoadScene, clicks buttons by label with Program.Click
 * and then checks the controller's public fields or the returned screen text. LoadScene resets the
 * static engine state, so it must come before any click, and the scene from one test never reaches
 * the next. A default Click runs FramesPerClick frames, which is 50 × 0.02 = 1.0 simulated second,
 * so every screen change has finished by the time the assertions run.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The scene and the engine stand-in are static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The guide's jobs, driven as the example drives them: the scene it loads and clicks by label.
/// </summary>
public class GuideTests
{
    /// <summary>
    /// Clicks each label in turn and returns the last screen.
    /// </summary>
    static string ClickAll(params string[] labels)
    {
        // With no labels, nothing is clicked and null is returned.
        string screen = null;
        foreach (string label in labels)
        {
            screen = Program.Click(label);
        }
        return screen;
    }

    static readonly string[] ToKroneResult = { "Start", "KRONE", "1290 HDP II", "Forage", "Extreme weather" };

    [Fact]
    public void StartKeepsTheScreenAwakeAndShowsOneButtonPerBrand()
    {
        var control = (Control_CorrectTwine)Program.LoadScene();
        // Engine.Reset puts sleepTimeout back to 0, so NeverSleep here can only come from the
        // controller, through its Awake or the Start that LoadScene's first frame runs.
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);

        string screen = Program.Click("Start");

        Assert.True(control.Lv2.activeSelf);
        Assert.False(control.Lv1.activeSelf);
        string[] brands = control.brand.Select(b => b.name).ToArray();
        // GetComponentsInChildren walks depth-first in sibling order and skips inactive objects,
        // so this checks the brand buttons' order as well as their names.
        Assert.Equal(brands, control.PanelBrand.GetComponentsInChildren<Brand_C>().Select(b => b.name_Brand));
        // ScreenText brackets button labels, so this unbroken run shows that the brand buttons sit
        // together on screen in the array's order.
        Assert.Contains(string.Concat(brands.Select(b => "[" + b + "]\n")), screen);
    }

    [Fact]
    public void BrandShowsItsModelsAndAnotherBrandReplacesThem()
    {
        var control = (Control_CorrectTwine)Program.LoadScene();

        ClickAll("Start", "KRONE");

        Assert.True(control.Lv3.activeSelf);
        Assert.True(control.Back_.activeSelf);
        // Lv3's Texts are "Choose the model" and then the blank label that LoadScene added, so
        // index 1 is that blank label, now holding the brand.
        Assert.Equal("KRONE", control.Lv3.GetComponentsInChildren<Text>()[1].text);
        Assert.Equal(control.brand.First(b => b.name == "KRONE").balerType, control.PanelBalerType.GetComponentsInChildren<balerType_C>().Select(b => b.name_balerType));

        // Destroy takes effect only at the end of a frame, so FENDT's models can match exactly
        // only after KRONE's buttons have left the panel.
        ClickAll("Back", "FENDT");

        Assert.Equal(control.brand.First(b => b.name == "FENDT").balerType, control.PanelBalerType.GetComponentsInChildren<balerType_C>().Select(b => b.name_balerType));
    }

    [Fact]
    public void ModelLeadsToCropAndCropToWeather()
    {
        var control = (Control_CorrectTwine)Program.LoadScene();

        ClickAll("Start", "KRONE", "890");
        Assert.True(control.Lv4.activeSelf);
        Assert.False(control.Lv3.activeSelf);

        Program.Click("Straw");
        Assert.True(control.Lv5.activeSelf);
        Assert.False(control.Lv4.activeSelf);
    }

    [Fact]
    public void ResultShowsOneColourAndTheBreadcrumbOfDisplayTexts()
    {
        var control = (Control_CorrectTwine)Program.LoadScene();

        string screen = ClickAll(ToKroneResult);

        // The order follows the tree: the shown colour placeholder, Breadcrumbs, Lv6's two
        // buttons, then Back, which is a Canvas child after the levels. The final blank line is
        // ScreenText's.
        Assert.Equal("redorange\nKRONE -> 1290 HDP II -> Forage -> Extreme weather\n[From the beginning]\n[Tools]\n[Back]\n\n", screen);
        Assert.True(control.redorange.activeSelf);
    }

    [Fact]
    public void SecondControllerHasClaas()
    {
        var control = (Control_CorrectTwine_a)Program.LoadScene("Control_CorrectTwine_a");

        ClickAll("Start", "CLAAS", "5300", "Straw", "Extreme weather");

        Assert.True(control.black.activeSelf);
        Assert.Equal("CLAAS -> 5300 -> Straw -> Extreme weather", control.Breadcrumbs.text);
    }

    [Fact]
    public void BackStepsOneScreenBackAndHidesTheColourAndTheButton()
    {
        var control = (Control_CorrectTwine)Program.LoadScene();
        ClickAll(ToKroneResult);

        Program.Click("Back");
        Assert.True(control.Lv5.activeSelf);
        Assert.False(control.Lv6.activeSelf);
        Assert.False(control.redorange.activeSelf);

        // Starting from Lv5, the three Backs step to Lv4, then Lv3, then Lv2.
        ClickAll("Back", "Back", "Back");
        Assert.True(control.Lv2.activeSelf);
        Assert.True(control.Back_.activeSelf);

        Program.Click("Back");
        Assert.True(control.Lv1.activeSelf);
        Assert.False(control.Lv2.activeSelf);
        Assert.False(control.Back_.activeSelf);
    }

    [Fact]
    public void FromTheBeginningLeavesOnlyTheStartScreen()
    {
        var control = (Control_CorrectTwine)Program.LoadScene();
        ClickAll(ToKroneResult);

        Program.Click("From the beginning");

        GameObject[] levels = { control.Lv1, control.Lv2, control.Lv3, control.Lv4, control.Lv5, control.Lv6 };
        Assert.Equal(new[] { true, false, false, false, false, false }, levels.Select(l => l.activeSelf));
        // Skip(1).Take(4) checks Lv2 to Lv5. Lv6's alpha is not checked.
        Assert.All(levels.Skip(1).Take(4), l => Assert.Equal(0f, l.GetComponent<CanvasGroup>().alpha));
    }

    [Fact]
    public void ToolsAsksForTheToolsSceneAndQuitAsksToQuit()
    {
        Program.LoadScene();
        ClickAll(ToKroneResult);
        Program.Click("Tools");
        Assert.Equal("Norvevel Tools", SceneManager.requestedScene);

        // Reloading clears quitRequested and requestedScene, so the Quit check starts from false.
        Program.LoadScene();
        Assert.False(Application.quitRequested);
        Program.Click("Quit");
        Assert.True(Application.quitRequested);
    }

    // The rules the jobs rest on.

    [Fact]
    public void ClickDuringATransitionIsIgnoredAndTakenOnceTheFadeOutEnds()
    {
        var control = (Control_CorrectTwine)Program.LoadScene();

        // Giving 10 frames and then 15 frames makes 25 frames, or 0.5 simulated seconds, in place
        // of the usual 50 per click.
        Program.Click("Start", 10);
        Program.Click("KRONE", 15);
        Assert.False(control.Lv3.activeSelf);

        Program.Click("KRONE");
        Assert.True(control.Lv3.activeSelf);
    }

    [Fact]
    public void TheBrandScopesTheModelsColour()
    {
        var control = (Control_CorrectTwine)Program.LoadScene();

        ClickAll("Start", "KRONE", "1270", "Straw", "Standard weather");
        Assert.True(control.green.activeSelf);

        // The four Backs lead back to Lv2. FENDT also has a "1270", so only the brand differs
        // between the two runs.
        ClickAll("Back", "Back", "Back", "Back", "FENDT", "1270", "Straw", "Standard weather");
        Assert.True(control.orange.activeSelf);
        Assert.False(control.green.activeSelf);
    }

    [Fact]
    public void SecondPassShowsOnlyTheNewColour()
    {
        var control = (Control_CorrectTwine)Program.LoadScene();
        ClickAll(ToKroneResult);

        string screen = ClickAll("From the beginning", "Start", "KRONE", "1290 HDP II", "Straw", "Standard weather");

        Assert.False(control.redorange.activeSelf);
        // The first line is the only active colour placeholder, so redorange from the first pass
        // is not on screen.
        Assert.StartsWith("orange\nKRONE -> ", screen);
    }
}
