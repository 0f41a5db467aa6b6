/*
 * Runs the fourth boss. It drifts up and down between miny and maxy and fires one of two bullet
 * prefabs. Start launches two coroutines: move, which restarts itself every half second to reverse
 * the speed at the bounds, and time_ani_shoot, which after eight seconds lets Update hide
 * shoot_ani. Every second bulet_player hit costs one Health. Certain Health values switch on the
 * coin and damage objects.
 */
using UnityEngine;
using System.Collections;

public class Boss4 : MonoBehaviour
{
    public static Boss4 Intance;

    /// <summary>
    /// Starting from 27, coins appear at 20, 14 and 7, and the damage object at 9. The checks use
    /// exact equality, and each object stays active once switched on.
    /// </summary>
    public int Health = 27;
    Animator boss4_ani;
    public GameObject bulet1, bulet2;
    public Transform point_gun;
    /// <summary>
    /// 1 makes Gun fire bulet1 and -1 makes it fire bulet2; any other value fires nothing and never
    /// advances dem.
    /// </summary>
    public int dan;
    /// <summary>
    /// Counts shots since the last prefab switch.
    /// </summary>
    public int dem;
    public int i;
    int dem_bulet;
    public GameObject wingame;
    public Transform miny, maxy;
    public float speed;
    public GameObject coin1, coin2, coin3, damage;
    public GameObject shoot_ani;
    bool isactive;
    void Awake()
    {
        Intance = this;
    }
    void Start()
    {
        boss4_ani = GetComponent<Animator>();
        StartCoroutine("move");
        StartCoroutine("time_ani_shoot");

    }
    IEnumerator time_ani_shoot()
    {
        yield return new WaitForSeconds(8);
        isactive = true;
        Debug.Log(121);
    }
    void Update()
    {
        if (isactive)
        {
            shoot_ani.SetActive(false);
        }
        if (Health == 20)
        {
            coin1.SetActive(true);
        }
        if (Health == 14)
        {
            coin2.SetActive(true);
        }
        if (Health == 7)
        {
            coin3.SetActive(true);
        }
        if (Health == 9)
        {
            damage.SetActive(true);
        }
        if (Health <= 0)
        {
            boss4_ani.Play("Boss4_Dead");
        }
        // After seven shots with one prefab, dan changes sign and the count restarts. For example,
        // dan 1 becomes -1 and the next seven shots use bulet2.
        if (dem == 7)
        {
            dan *= -1;
            dem = 0;
        }
        // Positive speed moves up and negative speed moves down.
        transform.position += Vector3.up * speed * Time.deltaTime;
    }
    /// <summary>
    /// Every half second, turns vertical speed back inside at or past miny or maxy; Update moves it
    /// every frame.
    /// </summary>
    IEnumerator move()
    {
        yield return new WaitForSeconds(0.5f);
        if (transform.position.y <= miny.position.y || transform.position.y >= maxy.position.y)
        {
            // At or below miny the speed turns positive, which is upward; at or above maxy it
            // turns negative.
            speed = transform.position.y <= miny.position.y ? Mathf.Abs(speed) : -Mathf.Abs(speed);

        }

        // Starting a fresh copy keeps the check looping every half second for the life of the
        // object.
        StartCoroutine("move");
    }
    public void Gun()
    {
        if (dan == 1)
        {
            AudioControl.Instance.OpenSound("rong_gun");
            Instantiate(bulet1, point_gun.position, Quaternion.identity);
            dem++;
        }
        if (dan == -1)
        {
            AudioControl.Instance.OpenSound("rong_gun");
            Instantiate(bulet2, point_gun.position, Quaternion.identity);
            dem++;
        }
    }
    public void Damage(int damage)
    {
        Health -= damage;
    }
    public void OnTriggerEnter2D(Collider2D collision)
    {

        if (collision.gameObject.tag == "bulet_player")
        {
            AudioControl.Instance.OpenSound("hurt_play");
            dem_bulet++;
            // It takes two hits per Health point, so the full 27 Health needs 54 hits.
            if (dem_bulet == 2)
            {
                Damage(1);
                dem_bulet = 0;
            }
        }
    }
    public void OnDestroy()
    {
        Destroy(gameObject);
    }
    public void win_game()
    {
        Time.timeScale = 0;
        wingame.SetActive(true);
        if (PlayerPrefs.GetInt("idlv") <= Follow_Player.instance._idlv)
        {
            PlayerPrefs.SetInt("idlv", PlayerPrefs.GetInt("idlv") + 1);
        }
        Debug.Log("lv" + PlayerPrefs.GetInt("idlv"));
    }
    public void _speed0()
    {
        speed = 0;
    }
    public void sound()
    {
        AudioControl.Instance.OpenSound("rong_chet");
    }
}
