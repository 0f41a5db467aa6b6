/*
 * Two button handlers load scenes by build index, 3 and 4, rather than by name, so changing the
 * build order changes which scenes they open.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Load_Scene : MonoBehaviour
{
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void NextScene1()
    {

        SceneManager.LoadScene(3);
    }
    public void NextScene2()
    {

        SceneManager.LoadScene(4);
    }
}
