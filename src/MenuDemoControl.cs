/*
 * Drives the main menu. Start stops the two gameplay tracks and sets timeScale to 1, and every
 * frame asks AudioControl to play the music. Play either loads NextScenes directly or hands it to
 * the loading object and pauses time. The rating panel lights one to five stars, then after a
 * second hides them and shows a thank-you panel. DisplayMoregame downloads an image onto one or
 * two buttons.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;
using UnityEngine.UI;

public class MenuDemoControl : MonoBehaviour
{
	public string NextScenes;
	public LoadingScenesControll _loading;
	public GameObject MoreGameQuit;
	public Image btn_mg1;
	public Image btn_mg2;
	public Image btn_mg3;
	public Image btn_mg4;
	public Image btn_mg5;
	public Image btn_mg6;
	public string package1;
	public string package2;
	public string package3;
    public GameObject panel_rate;
    public GameObject panel_thankrate;
    public GameObject star1;
    public GameObject star2;
    public GameObject star3;
    public GameObject star4;
    public GameObject star5;

	void Start()
	{
		AudioControl.Instance.StopSound ("gameplay1");
		AudioControl.Instance.StopSound ("gameplay2");
		// A timeScale of 1 is needed for time_thank, whose WaitForSeconds counts scaled time.
		Time.timeScale = 1;
	}

	IEnumerator DisplayMoregame (string url, Image img , Image img1)
	{
		WWW www = new WWW (url);
		yield return www;

		if(img!=null)
		{
			// The sprite covers the whole downloaded texture, with its pivot at the bottom-left
			// corner.
			img.GetComponent<Image> ().sprite = Sprite.Create (www.texture, new Rect (0, 0, www.texture.width, www.texture.height), Vector2.zero);
			if(img1!=null)
			{
				// The second image shows the same sprite, so one download fills both buttons.
				img1.GetComponent<Image> ().sprite = img.GetComponent<Image> ().sprite;
			}
		}
		Debug.Log ("Lay dc data anh");
	}

	public void OnClickMoregame (string url)
	{
		Application.OpenURL(url);
	}

	void Update()
	{
		AudioControl.Instance.OpenSound ("music");
	}

    public void QQQQQ ()
    {
        Application.Quit ();
    }
	public void Play()
	{
		if (_loading == null)
		{
			Application.LoadLevel (NextScenes);
		}
		else
		{
			_loading.NextScenes = NextScenes;
			_loading.gameObject.SetActive (true);
			// The loading countdown still runs with time paused, because it counts unscaled time.
			Time.timeScale = 0;
		}
	}

    public void back1()
    {
        panel_rate.SetActive(false);
    }
    public void back2()
    {
        panel_thankrate.SetActive(false);
    }
    public void button_rate()
    {
        panel_rate.SetActive(true);
    }
    public void click_1star()
    {
        star1.SetActive(true);
        StartCoroutine("time_thank");
    }
    public void click_2start()
    {
        star1.SetActive(true);
        star2.SetActive(true);
        StartCoroutine("time_thank");
    }
    public void click_3start()
    {
        star1.SetActive(true);
        star2.SetActive(true);
        star3.SetActive(true);
        StartCoroutine("time_thank");
    }
    public void click_4star()
    {
        star1.SetActive(true);
        star2.SetActive(true);
        star3.SetActive(true);
        star4.SetActive(true);
        StartCoroutine("time_thank");
    }
    public void click_5star()
    {
        star1.SetActive(true);
        star2.SetActive(true);
        star3.SetActive(true);
        star4.SetActive(true);
        star5.SetActive(true);
        StartCoroutine("time_thank");
    }
    /// <summary>
    /// Because it counts scaled time, this only finishes while timeScale is above 0.
    /// </summary>
    IEnumerator time_thank()
    {
        yield return new WaitForSeconds(1);
        panel_rate.SetActive(false);
        star1.SetActive(false);
        star2.SetActive(false);
        star3.SetActive(false);
        star4.SetActive(false);
        star5.SetActive(false);
        panel_thankrate.SetActive(true);
    }
}
