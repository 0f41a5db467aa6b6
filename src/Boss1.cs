/*
 * Runs the first boss. It climbs until it reaches the taget height, then stops and sets the
 * animator's isattack flag, and every frame it turns to face the object tagged Player. Each hit
 * from a collider tagged attack_player takes one health and raises dem_hurt. At two hits the
 * reset_attack flag is set and the lamp count shared with Dau_Rong is cleared. At zero health the
 * health bar is hidden and the death clip plays.
 */
using UnityEngine;
using System.Collections;

public class Boss1 : MonoBehaviour {
    /// <summary>
    /// Set in Awake so Dau_Rong can reach this boss's animator. If more than one Boss1 wakes, the
    /// last one to wake is kept.
    /// </summary>
    public static Boss1 Instance;
    public float speed;
    public int health = 6;
    public Animator boss_ani;
    public Transform taget;
    GameObject player;
    public GameObject health_boss1;
    public int dem_hurt;
    /// <summary>
    /// Lets ani_den show only while this stays true; time_aniden clears it six seconds after the
    /// target height is first reached.
    /// </summary>
    bool is_aniden = true;
    public GameObject win_game;
    public GameObject ani_den;
    void Awake(){
        Instance = this;
    }

    // Use this for initialization
    void Start () {
        AudioControl.Instance.OpenSound("rong_active");
        // Clears the lamp count shared by all Dau_Rong objects, so each fight starts with no lamps
        // lit.
        Dau_Rong.dem = 0;
        // Looked up once here; Update reads its x position every frame to choose the facing.
        player = GameObject.FindGameObjectWithTag("Player");
        
	}

    // Update is called once per frame
    void Update () {
        // Below two hits the reset_attack flag is cleared every frame. It stays set only while
        // dem_hurt is 2 or more, until reset_dem_hurt sets the count back to 0.
        if (dem_hurt < 2)
        {
            boss_ani.SetBool("reset_attack", false);
        }
        // Runs every frame while health is 0 or below, so the death clip is asked for again each
        // frame.
        if (health <= 0)
        {
            health_boss1.SetActive(false);
            boss_ani.Play("Boss1_Dead");
        }
     // A y angle of 180 turns the boss toward a player on its left. When both x values are equal,
     // neither branch runs and the facing stays as it was.
     if (transform.position.x > player.transform.position.x)
        {
            transform.eulerAngles = new Vector2(0, 180);
        }
        else if (transform.position.x < player.transform.position.x)
        {
            transform.eulerAngles = new Vector2(0, 0);
        }
     if(transform.position.y >= taget.position.y)
        {
            if (is_aniden)
            {
                ani_den.SetActive(true);
                StartCoroutine("time_aniden");
            }
            // Zero speed ends the climb, because the Translate below moves by speed.
            speed = 0;
            boss_ani.SetBool("isattack", true);

        }
        transform.Translate(Vector3.up * Time.deltaTime * speed);
    
	}
    public void Damage(int damage)
    {
        health -= damage;
    }
    void OnTriggerEnter2D (Collider2D collision)
    {
        if(collision.gameObject.tag == "attack_player")
        {
            AudioControl.Instance.OpenSound("rong_hit");
            Damage(1);
            boss_ani.SetBool("ishurt", true);
            dem_hurt++;
            // The second hit sets reset_attack and clears the lit lamps. Further hits keep doing
            // the same until reset_dem_hurt runs.
            if (dem_hurt >= 2)
            {
                boss_ani.SetBool("reset_attack", true);
                Dau_Rong.dem = 0;
            }
        }
    }
    public void reset_dem_hurt() {
         dem_hurt = 0;
    }
    public void Idie()
    {
        boss_ani.SetBool("ishurt", false);
    }
    public void OnDestroy()
    {
        Destroy(gameObject);
    }
    public void _wingame()
    {
        Time.timeScale = 0;
        win_game.SetActive(true);
        // The saved idlv goes up by one only when it is not above the player's _idlv. For example,
        // a saved 5 with _idlv 3 stays 5, and a saved 3 with _idlv 3 becomes 4.
        if (PlayerPrefs.GetInt("idlv") <= Follow_Player.instance._idlv)
        {
            PlayerPrefs.SetInt("idlv", PlayerPrefs.GetInt("idlv") + 1);
        }
        Debug.Log("lv" + PlayerPrefs.GetInt("idlv"));
    }
    IEnumerator time_aniden()
    {
        // WaitForSeconds counts scaled time, so a timeScale of 0 holds ani_den on.
        yield return new WaitForSeconds(6);
        ani_den.SetActive(false);
        is_aniden = false;
    }
    public void sound()
    {
        AudioControl.Instance.OpenSound("rong_chet");
    }
}
