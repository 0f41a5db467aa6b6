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

    [Fact]
    public void LevelSelectShowsLocksPastTheSavedLevelAndLoadsLevels()
    {
        PlayerPrefs.SetInt("idlv", 18);
        Select_Lv select = Add<Select_Lv>();
        GameObject[] locks = new GameObject[21];
        for (int n = 2; n <= 20; n++)
        {
            locks[n] = (GameObject)typeof(Select_Lv).GetField("khoa" + n).GetValue(select);
            locks[n].SetActive(true);
        }
        Run(Frame);
        for (int n = 2; n <= 20; n++)
        {
            Assert.Equal(n > 18, locks[n].activeSelf);
        }
        select.click_right();
        Assert.True(select.panel_selcet20.activeSelf && select.btnleft.activeSelf);
        Assert.False(select.panel_select10.activeSelf || select.btnright.activeSelf);
        select.click_left();
        Assert.True(select.panel_select10.activeSelf && select.btnright.activeSelf);
        Assert.False(select.panel_selcet20.activeSelf || select.btnleft.activeSelf);

        Add<GameUI>().NextScene17();
        Assert.Equal("Scene17", SceneManager.GetActiveScene().name);
        Assert.True(Sound("click_buton").isPlaying);
        Add<Load_Scene>().NextScene2();
        Assert.Equal(4, SceneManager.GetActiveScene().buildIndex);
    }
}
