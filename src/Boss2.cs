/*
 * Moves the second boss back and forth between minx and maxx. Each collider tagged bulet_phao that
 * touches it takes one Health and sets the hurt flag. Once Health is 0 or below, every frame plays
 * the death clip and hides the health bar. The public methods stop and restart movement, set the
 * attack flag, clear the hurt flag after a delay, play sounds, and in wingame pause play and may
 * raise the saved level.
 */
using UnityEngine;
using System.Collections;

public class Boss2 : MonoBehaviour
{
    public static Boss2 Intance;
    public int Health;
    public float speed;
    public Transform minx, maxx;
    public GameObject health_boss2;
    public Animator boss2_ani;
    public GameObject win_game;
    void Awake()
    {
        Intance = this;
    }

    // Use this for initialization
    void Start()
    {
        // This replaces any Animator assigned in the Inspector with the one on this object.
        boss2_ani = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Health <= 0)
        {
            boss2_ani.Play("Boss2_Dead");
            health_boss2.SetActive(false);
        }
        // At each bound speed takes the sign that heads back in. Positive speed moves left, negative
        // moves right.
        if(transform.position.x <= minx.position.x)
        {
            speed = -Mathf.Abs(speed);
        }
        if(transform.position.x >= maxx.position.x)
        {
            speed = Mathf.Abs(speed);
        }
        // With speed 3 the boss moves 3 units a second to the left; with speed -3 it moves to the
        // right.
        transform.Translate(Vector3.left * speed * Time.deltaTime);
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "bulet_phao")
        {
            AudioControl.Instance.OpenSound("gun_phao");
            Damage(1);
            boss2_ani.SetBool("ishurt", true);
        }
    }
    void Damage(int damege)
    {
        Health -= damege;
    }
    public void isattack()
    {
        GetComponent<Animator>().SetBool("isattack", true);
    }
    public void wingame()
    {
        Time.timeScale = 0;
        win_game.SetActive(true);
        // idlv rises by one only while it is not above _idlv, so finishing an earlier level leaves
        // a higher saved level unchanged.
        if(PlayerPrefs.GetInt("idlv") <= Follow_Player.instance._idlv)
        {
            PlayerPrefs.SetInt("idlv",PlayerPrefs.GetInt("idlv") + 1);
        }
        Debug.Log("lv"+PlayerPrefs.GetInt("idlv"));
    }
    public void OnDestroy()
    {
        Destroy(gameObject);
    }
    public void _speed()
    {
        speed = 0;
    }
    public void isspeed()
    {
        // The positive value always resumes movement to the left, whichever way the boss was going
        // before _speed stopped it.
        speed = 3;
    }
    IEnumerator time_attack()
    {
        // Scaled time is used, so the hurt flag stays set while timeScale is 0.
        yield return new WaitForSeconds(5);
        boss2_ani.SetBool("ishurt", false);
    }
    public void attack()
    {
        StartCoroutine("time_attack");
    }
    public void boss2_gun()
    {
        AudioControl.Instance.OpenSound("boss2_gun");
    }
    public void sound()
    {
        AudioControl.Instance.OpenSound("boss2_dead");
    }
}
