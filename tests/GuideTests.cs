using System.Linq;
using UnityEngine;
using Xunit;

// The scene and the engine stand-in are static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The guide's jobs, driven as the example drives them: the scene it loads and clicks by label.
/// </summary>
public class GuideTests
{
    [Fact]
    public void StartKeepsTheScreenAwakeAndShowsOneButtonPerBrand()
    {
        var control = (Control_CorrectTwine)Program.LoadScene();
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);

        string screen = Program.Click("Start");

        Assert.True(control.Lv2.activeSelf);
        Assert.False(control.Lv1.activeSelf);
        string[] brands = control.brand.Select(b => b.name).ToArray();
        Assert.Equal(brands, control.PanelBrand.GetComponentsInChildren<Brand_C>().Select(b => b.name_Brand));
        Assert.Contains(string.Concat(brands.Select(b => "[" + b + "]\n")), screen);
    }
}
