/*
 * Checks scene flow outside play: the splash timer, level-select locks driven by the saved idlv,
 * menu music and time scale, the loading overlay, rating panels, the link and quit buttons, and
 * the in-game pause menu. Each step is judged by the active scene's name or build index, with time
 * stepped by Run.
 */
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
        // At exactly four seconds the splash scene (build index 0) is still active; the load comes
        // one frame later.
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Run(Frame);
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void LevelSelectShowsLocksPastTheSavedLevelAndLoadsLevels()
    {
        Select_Lv select = null;
        // For each saved level from 1 to 20 a new Select_Lv reads idlv. Fields khoa2 to khoa20 are
        // fetched by name through reflection, which finds only public fields, and all are switched
        // on first so the frame can be seen hiding some. The rule is on exactly when n > saved:
        // with saved = 5, khoa2 to khoa5 go off and khoa6 to khoa20 stay on. Slots 0 and 1 are
        // unused so that the index matches n.
        for (int saved = 1; saved <= 20; saved++)
        {
            PlayerPrefs.SetInt("idlv", saved);
            select = Add<Select_Lv>();
            GameObject[] locks = new GameObject[21];
            for (int n = 2; n <= 20; n++)
            {
                locks[n] = (GameObject)typeof(Select_Lv).GetField("khoa" + n).GetValue(select);
                locks[n].SetActive(true);
            }
            Run(Frame);
            for (int n = 2; n <= 20; n++)
            {
                Assert.Equal(n > saved, locks[n].activeSelf);
            }
        }
        // Paging right shows the second panel and the left button and hides the first panel and
        // the right button; left does the reverse.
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

    [Fact]
    public void MenuStopsGameplayTracksKeepsMusicPlayingAndPlayLoadsTheNextScene()
    {
        Sound("gameplay1").Play();
        Sound("gameplay2").Play();
        Time.timeScale = 0;
        MenuDemoControl menu = Add<MenuDemoControl>();
        menu.NextScenes = "Select_Level";
        Run(Frame);
        // Starting the menu stops both gameplay tracks, restores time scale 1 from 0 and plays
        // music. Music moved to 2 s is still at 2 s a frame later, so the menu does not restart a
        // track already playing.
        Assert.False(Sound("gameplay1").isPlaying || Sound("gameplay2").isPlaying);
        Assert.Equal(1, Time.timeScale);
        Assert.True(Sound("music").isPlaying);
        Sound("music").time = 2;
        Run(Frame);
        Assert.Equal(2, Sound("music").time);
        menu.Play();
        Assert.Equal("Select_Level", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void LoadingOverlayCountsUnscaledTimeWhileTheMenuIsFrozen()
    {
        MenuDemoControl menu = Add<MenuDemoControl>();
        menu.NextScenes = "Scene1";
        menu._loading = Add<LoadingScenesControll>();
        menu._loading.gameObject.SetActive(false);
        Run(Frame);
        menu.Play();
        Assert.True(menu._loading.gameObject.activeSelf);
        Assert.Equal(0, Time.timeScale);
        // Play freezes time, yet the overlay still loads Scene1 after five seconds, so its wait
        // counts unscaled time; one frame short, Splash is still active.
        Run(5 - Frame);
        Assert.Equal("Splash", SceneManager.GetActiveScene().name);
        Run(Frame);
        Assert.Equal("Scene1", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void RatingLightsTheChosenStarsThenThanksAndBackHidesThePanels()
    {
        MenuDemoControl menu = Add<MenuDemoControl>();
        Run(Frame);
        menu.button_rate();
        Assert.True(menu.panel_rate.activeSelf);
        menu.click_3start();
        Assert.True(menu.star1.activeSelf && menu.star2.activeSelf && menu.star3.activeSelf);
        Assert.False(menu.star4.activeSelf || menu.star5.activeSelf);
        // Three stars light stars 1 to 3; the rating panel stays for one second, then it and the
        // stars go and the thanks panel shows.
        Run(1 - Frame);
        Assert.True(menu.panel_rate.activeSelf);
        Run(Frame);
        Assert.False(menu.panel_rate.activeSelf || menu.star1.activeSelf || menu.star2.activeSelf || menu.star3.activeSelf);
        Assert.True(menu.panel_thankrate.activeSelf);
        menu.back2();
        menu.button_rate();
        menu.back1();
        Assert.False(menu.panel_thankrate.activeSelf || menu.panel_rate.activeSelf);
    }

    [Fact]
    public void MoreGamesOpensTheUrlAndQuitAsksToQuit()
    {
        MenuDemoControl menu = Add<MenuDemoControl>();
        menu.OnClickMoregame("https://example.org/more-games");
        Assert.Equal("https://example.org/more-games", Application.openedURL);
        menu.QQQQQ();
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void InGameMenuPausesResumesRestartsAndLeaves()
    {
        SceneManager.LoadScene("Scene4");
        GameUI ui = Add<GameUI>();
        Run(Frame);
        ui.Pause();
        Assert.True(Sound("pause").isPlaying);
        Assert.Equal(0, Time.timeScale);
        Assert.True(ui.panel_pause.activeSelf);
        // Pause plays its sound, stops time, shows panel_pause and counts one request. Restart
        // after a pause is expected to reach build index 6 with time back at 1.
        Assert.Equal(1, MyAdvertisement.fullNormalRequests);
        ui.Resum();
        Assert.Equal(1, Time.timeScale);
        Assert.False(ui.panel_pause.activeSelf);
        ui.Pause();
        ui.Restart();
        Assert.Equal(6, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(1, Time.timeScale);
        ui.Home();
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        ui.select_lv();
        Assert.Equal("Select_Level", SceneManager.GetActiveScene().name);
    }
}
