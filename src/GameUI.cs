/*
 * Handles the pause, resume, restart and scene navigation buttons, each playing a sound before it
 * acts. Pause freezes the game by setting Time.timeScale to 0, and Resum and Restart set it back
 * to 1, while Home and select_lv load other scenes without changing it. The NextScene methods load
 * Scene1 through Scene20 by name, so each of those names must be in the build settings.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameUI : MonoBehaviour
{
    [SerializeField] public GameObject panel_pause;

    // Start is called before the first frame update
    void Start()
    {
        // Time.timeScale carries over when a scene loads, so setting it here lets a scene that was
        // reached while paused run normally.
        Time.timeScale = 1;
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void Pause()
    {

        AudioControl.Instance.OpenSound("pause");
        // A timeScale of 0 stops time-scaled movement and WaitForSeconds coroutines, but UI
        // buttons still respond, so Resum can still be clicked.
        Time.timeScale = 0;
        panel_pause.SetActive(true);
        // Any exception from the advertisement call is swallowed, and the game is already paused
        // with the panel shown, so pausing still works when the ad call fails.
        try
        {
            MyAdvertisement.ShowFullNormal();
        }
        catch { }
    }
    public void Resum()
    {
        AudioControl.Instance.OpenSound("click_buton");
        Time.timeScale = 1;
        panel_pause.SetActive(false);
    }
    public void Home()
    {
        AudioControl.Instance.OpenSound("click_buton");
        SceneManager.LoadScene("Menu");
    }
    public void Restart()
    {
        AudioControl.Instance.OpenSound("click_buton");
        Time.timeScale = 1;
        panel_pause.SetActive(false);
        // Reloading by build index restarts whichever scene is current without needing its name.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    public void select_lv()
    {
        AudioControl.Instance.OpenSound("start_menu");
        SceneManager.LoadScene("Select_Level");

    }
    /// <summary>
    /// Every NextScene method follows the same pattern with a different scene name, so adding a
    /// level means adding another such method.
    /// </summary>
    public void NextScene1()
    {

        AudioControl.Instance.OpenSound("click_buton");
        SceneManager.LoadScene("Scene1");

    }
    public void NextScene2()
    {
        AudioControl.Instance.OpenSound("click_buton");
        SceneManager.LoadScene("Scene2");

    }
    public void NextScene3()
    {
        AudioControl.Instance.OpenSound("click_buton");
        SceneManager.LoadScene("Scene3");

    }
    public void NextScene4()
    {
        AudioControl.Instance.OpenSound("click_buton");
        SceneManager.LoadScene("Scene4");

    }
    public void NextScene5()
    {
        AudioControl.Instance.OpenSound("click_buton");
        SceneManager.LoadScene("Scene5");

    }
    public void NextScene6()
    {
        AudioControl.Instance.OpenSound("click_buton");
        SceneManager.LoadScene("Scene6");

    }
    public void NextScene7()
    {
        AudioControl.Instance.OpenSound("click_buton");
        SceneManager.LoadScene("Scene7");

    }
    public void NextScene8()
    {
        AudioControl.Instance.OpenSound("click_buton");
        SceneManager.LoadScene("Scene8");
    }
    public void NextScene9()
    {
        AudioControl.Instance.OpenSound("click_buton");
        SceneManager.LoadScene("Scene9");
    }
    public void NextScene10()
    {
        AudioControl.Instance.OpenSound("click_buton");
        SceneManager.LoadScene("Scene10");
    }
    public void NextScene11()
    {
        AudioControl.Instance.OpenSound("click_buton");
        SceneManager.LoadScene("Scene11");
    }
    public void NextScene12()
    {
        AudioControl.Instance.OpenSound("click_buton");
        SceneManager.LoadScene("Scene12");
    }
    public void NextScene13()
    {
        AudioControl.Instance.OpenSound("click_buton");
        SceneManager.LoadScene("Scene13");
    }
    public void NextScene14()
    {
        AudioControl.Instance.OpenSound("click_buton");
        SceneManager.LoadScene("Scene14");
    }
    public void NextScene15()
    {
        AudioControl.Instance.OpenSound("click_buton");
        SceneManager.LoadScene("Scene15");
    }
    public void NextScene16()
    {
        AudioControl.Instance.OpenSound("click_buton");
        SceneManager.LoadScene("Scene16");
    }
    public void NextScene17()
    {
        AudioControl.Instance.OpenSound("click_buton");
        SceneManager.LoadScene("Scene17");
    }
    public void NextScene18()
    {
        AudioControl.Instance.OpenSound("click_buton");
        SceneManager.LoadScene("Scene18");
    }
    public void NextScene19()
    {
        AudioControl.Instance.OpenSound("click_buton");
        SceneManager.LoadScene("Scene19");
    }
    public void NextScene20()
    {
        AudioControl.Instance.OpenSound("click_buton");
        SceneManager.LoadScene("Scene20");
    }

}
