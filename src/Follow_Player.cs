/*
 * Makes this object smoothly follow the player, optionally kept inside a rectangle, starts one of
 * two gameplay music tracks, and drives a five-star rating panel. Start stops the other music
 * tracks before picking a new one and stores the instance in a static field. Update eases each
 * axis toward the player on its own.
 */
using UnityEngine;

public class Follow_Player : MonoBehaviour
{
    public static Follow_Player instance;
    public bool bound;
    public GameObject player;
    public float smooth_time_x = 0.1f;
    public float smooth_time_y = 0.1f;
    /// <summary>
    /// SmoothDamp reads and writes this velocity every frame, so it must persist between calls.
    /// </summary>
    Vector2 velocity;
    public Vector2 min_pos;
    public Vector2 max_pos;
    public GameObject pannel_win;
    public GameObject pannel_rate;
    public GameObject star1;
    public GameObject star2;
    public GameObject star3;
    public GameObject star4;
    public GameObject star5;
    public int _idlv;


    public int getlv()
    {
        return PlayerPrefs.GetInt("idlv");
    }
    public void setlv()
    {
        PlayerPrefs.SetInt("idlv", PlayerPrefs.GetInt("idlv"));
    }
    void Start()
    {
        AudioControl.Instance.StopSound("music");
        AudioControl.Instance.StopSound("gameplay1");
        AudioControl.Instance.StopSound("gameplay2");
        instance = this;
        // Random.Range with int arguments excludes the upper bound, so this picks 1 or 2 and never
        // reaches the default case.
        sound(Random.Range(1, 3));

    }
    public void sound(int i)
    {
        switch (i)
        {

            case 1:
                AudioControl.Instance.OpenSound("gameplay1");
                break;
            case 2:
                AudioControl.Instance.OpenSound("gameplay2");
                break;
            default:
                break;
        }
    }
    void Update()
    {
        float update_pos_x = Mathf.SmoothDamp(transform.position.x, player.transform.position.x, ref velocity.x, smooth_time_x);
        float update_pos_y = Mathf.SmoothDamp(transform.position.y, player.transform.position.y, ref velocity.y, smooth_time_y);
        transform.position = new Vector3(update_pos_x, update_pos_y, transform.position.z);


        // Clamping after smoothing keeps the view inside min_pos and max_pos even when the player
        // leaves that area.
        if (bound)
        {
            transform.position = new Vector3(Mathf.Clamp(transform.position.x, min_pos.x, max_pos.x), Mathf.Clamp(transform.position.y, min_pos.y, max_pos.y), Mathf.Clamp(transform.position.z, transform.position.z, transform.position.z));
        }
    }

    /// <summary>
    /// Each click method turns on the first N stars, counting up from star1, and none of them turns
    /// stars off.
    /// </summary>
    public void click_1star()
    {
        star1.SetActive(true);
    }
    public void click_2start()
    {
        star1.SetActive(true);
        star2.SetActive(true);
    }
    public void click_3start()
    {
        star1.SetActive(true);
        star2.SetActive(true);
        star3.SetActive(true);

    }
    public void click_4star()
    {
        star1.SetActive(true);
        star2.SetActive(true);
        star3.SetActive(true);
        star4.SetActive(true);

    }
    public void click_5star()
    {
        star1.SetActive(true);
        star2.SetActive(true);
        star3.SetActive(true);
        star4.SetActive(true);
        star5.SetActive(true);
        // Only the five-star choice closes the rating panel and opens the win panel.
        pannel_rate.SetActive(false);
        pannel_win.SetActive(true);

    }
}
