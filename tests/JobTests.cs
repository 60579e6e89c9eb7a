// One short test a job of ../shared/PLAN.md, through the scripts of src/ as the example joins them.
using UnityEngine;
using Xunit;

// PlayerPrefs, the scene, Input, Application and Time are static and shared.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    public JobTests()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
    }

    [Fact]
    public void Splash_loads_the_main_menu()
    {
        Program.Press("splash", false);
        Assert.Equal("mainmenu", Application.loadedLevelName);
    }
}
