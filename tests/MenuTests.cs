using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : Stage
{
    [Fact]
    public void SplashLoadsTheMenuAfterFourSeconds()
    {
        Add<splPageControl>();
        // Start runs in the first frame; the four seconds count from there.
        Run(4);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Run(Frame);
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
    }
}
