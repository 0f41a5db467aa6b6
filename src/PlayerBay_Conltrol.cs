/*
 * Controls a player that moves in four directions, fires bullets on a cooldown, collects coins and
 * power-up items, and takes damage from boss bullets. Update reads the cross-platform input axes,
 * moves the transform directly, fires and checks health each frame, while trigger collisions
 * change health and coins and spawn effect objects. When health reaches zero the game freezes with
 * Time.timeScale at 0 and the game-over panel is shown.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.CrossPlatformInput;
public class PlayerBay_Conltrol : MonoBehaviour
{
    public float speed;
    Animator play_ani;
    Rigidbody2D mybody;
    Vector2 movex;
    Vector2 movey;
    public GameObject point_gun;
    public GameObject bulet;
    public GameObject gameover;
    public int _coin = 0;
    public int max_Health = 8;
    public int out_Health = 8;
    GameObject item_jump;
    GameObject item_speed;
    GameObject item_health;
    GameObject coin;
    GameObject item_dama;
    public GameObject ps_health;
    public GameObject ps_speed;
    public GameObject ps_jump;
    public GameObject ps_reset;
    public GameObject ps_coin;
    public GameObject psdamage;
    public Transform point_health;
    public Transform point_speed;
    public Transform point_jump;
    public Transform point_reset;
    public Transform point_coin;
    public Transform point_damage;
    public GameObject ani_health;
    public GameObject ani_speed;
    public GameObject ani_jump;
    public GameObject ani_damage;
    public GameObject ani_speed1;
    public GameObject ani_jump1;
    public GameObject ani_damage1;
    public Transform point_health1;
    public Transform point_speed1;
    public Transform point_jump1;
    public Transform point_damage1;
    public GameObject health;
    public float TimeRate = 0.5f;
    /// <summary>
    /// Attack_gun sets this so an on-screen control can hold fire the way Space does.
    /// </summary>
    private bool attack_ui = false;
    /// <summary>
    /// This holds the earliest Time.time at which the next bullet may be fired.
    /// </summary>
    float TimeAttack = 0;
    int countHS = 0;
    public GameObject obj;
    public GameObject panelPop;
    void Start()
    {
        countHS = 0;
        item_jump = GameObject.FindGameObjectWithTag("item_jump");
        item_speed = GameObject.FindGameObjectWithTag("item_speed");
        item_health = GameObject.FindGameObjectWithTag("item_health");
        item_dama = GameObject.FindGameObjectWithTag("item_dama");
        play_ani = GetComponent<Animator>();
        mybody = GetComponent<Rigidbody2D>();
    }
    public void Attack_gun(bool _attack)
    {
        attack_ui = _attack;
    }
    void Update()
    {

        if (Input.GetKeyDown(KeyCode.Space) || attack_ui)
        {
            // With TimeRate 0.5, a shot at 10.0 s sets TimeAttack to 10.5, so holding fire gives
            // at most two bullets per second.
            if (TimeAttack <= Time.time)
            {
                TimeAttack = Time.time + TimeRate;
                Instantiate(bulet, point_gun.transform.position, Quaternion.identity);
            }

        }
        // Movement uses the movex and movey left from the previous Update, so input takes effect
        // one frame later.
        Movex(movex);
        Movey(movey);
        movex = new Vector2(CrossPlatformInputManager.GetAxis("Horizontal"), CrossPlatformInputManager.GetAxis("Vertical"));
        movey = new Vector2(CrossPlatformInputManager.GetAxis("Horizontal"), CrossPlatformInputManager.GetAxis("Vertical"));

        // When health is exactly 2, the health object is shown if one is assigned.
        if (out_Health == 2 && health != null)
        {
            health.SetActive(true);
        }
        // Damage already calls LoseCall at zero, and this check also handles health that is set to
        // zero or below some other way, removing the player as well.
        if (out_Health <= 0)
        {
            Time.timeScale = 0;
            Destroy(gameObject);
            gameover.SetActive(true);
        }
        // Axis values beyond 0.8 snap to a full unit step, and smaller tilts leave that axis at
        // zero, so the player never moves at partial speed.
        if (CrossPlatformInputManager.GetAxis("Vertical") > 0.8)
        {

            play_ani.SetBool("isup", true);
            movey = new Vector2(0, 1);
        }
        else if (CrossPlatformInputManager.GetAxis("Vertical") < -0.8)
        {
            play_ani.SetBool("isdown", true);
            movey = new Vector2(0, -1);
        }
        else
        {


            play_ani.SetBool("isup", false);
            play_ani.SetBool("isdown", false);
            movey = Vector2.zero;

        }
        if (CrossPlatformInputManager.GetAxis("Horizontal") < -0.8)
        {
            movex = new Vector2(-1, 0);


        }
        else if (CrossPlatformInputManager.GetAxis("Horizontal") > 0.8)
        {

            movex = new Vector2(1, 0);

        }
        else
        {

            movex = Vector2.zero;
        }



    }
    IEnumerator time_gun()
    {

        yield return new WaitForSeconds(0.5f);
        AudioControl.Instance.OpenSound("gun_phao");
        Instantiate(bulet, point_gun.transform.position, Quaternion.identity);

    }

    void FixedUpdate()
    {

    }
    public void Movex(Vector2 _movex)
    {
        // Speed is in units per second because it is scaled by Time.deltaTime.
        transform.position += new Vector3(_movex.x, 0, 0) * speed * Time.deltaTime;
    }
    public void Movey(Vector2 _movey)
    {
        transform.position += new Vector3(0, _movey.y, 0) * speed * Time.deltaTime;
    }
    void Damage(int damege)
    {
        out_Health -= damege;
        if (out_Health <= 0)
        {
            LoseCall();
        }
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        // The coin is counted and an effect is spawned, but this method does not destroy the coin
        // object.
        if (collision.gameObject.tag == "coin")
        {
            AudioControl.Instance.OpenSound("cham_coin");
            _coin++;
            Instantiate(ps_coin, point_coin.position, Quaternion.identity);

        }

        if (collision.gameObject.tag == "bulet1_boss4" || collision.gameObject.tag == "bulet2_boss4")
        {
            AudioControl.Instance.OpenSound("hurt3");
            play_ani.SetBool("ishurt", true);
            Instantiate(ps_reset, point_reset.position, Quaternion.identity);
            // Each boss bullet removes one point, so eight hits from full health end the game.
            Damage(1);
        }
        if (collision.gameObject.tag == "item_dama")
        {
            AudioControl.Instance.OpenSound("item_nuoc");
            Instantiate(ani_damage, point_damage1.position, Quaternion.identity);
            Instantiate(psdamage, point_damage.position, Quaternion.identity);
            Destroy(collision.gameObject, 0.1f);
            // time_dama waits 12 seconds of scaled time, then spawns ani_damage1 at the same point
            // as ani_damage.
            StartCoroutine("time_dama");
        }



        if (collision.gameObject.tag == "item_health")
        {

            AudioControl.Instance.OpenSound("item_nuoc");
            // Health is refilled straight to 8 rather than raised by an amount.
            out_Health = 8;
            Instantiate(ani_health, point_health1.position, Quaternion.identity);
            Instantiate(ps_health, point_health.position, Quaternion.identity);
            Destroy(collision.gameObject, 0.1f);
        }

    }
    IEnumerator time_dama()
    {
        yield return new WaitForSeconds(12f);
        Instantiate(ani_damage1, point_damage1.position, Quaternion.identity);

    }
    public void Idie()
    {
        // Clears the hurt flag that is set when a boss bullet hits.
        play_ani.SetBool("ishurt", false);
    }
    /// <summary>
    /// Freezes time, tries the advertisement with any exception swallowed, then shows the game-over
    /// panel.
    /// </summary>
    public void LoseCall()
    {
        Time.timeScale = 0;
        try
        {
            MyAdvertisement.ShowFullNormal();
        }
        catch { }
        gameover.gameObject.SetActive(true);
    }
    public void back_hs()
    {
    }
    public void showVideos()
    {
    }
    public void gogameover()
    {
    }
    /// <summary>
    /// Moves obj to point_reset and resumes time, undoing the freeze set by LoseCall.
    /// </summary>
    public void checkEndShowVideo()
    {
        obj.transform.position = point_reset.position;
        Time.timeScale = 1;
    }
    public IEnumerator showFullNormal()
    {
        yield return new WaitForSeconds(0.5f);

        try
        {
            MyAdvertisement.ShowFullNormal();
        }
        catch { }
    }
}
