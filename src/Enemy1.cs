/*
 * Patrols an enemy left and right between two marker transforms, switches to its attack animation
 * when the player is close, and dies after enough hits. Update moves it each frame by speed and
 * handles death, while the Move coroutine checks the patrol bounds and player distance and flips
 * facing and speed sign at each bound.
 */
using UnityEngine;
using System.Collections;

public class Enemy1 : MonoBehaviour
{
    public float speed;
    public Transform minx;
    public Transform maxx;
    Animator enemy_ani;
    GameObject attack_player;
    public int Health = 4;

    void Start()
    {
        // Move starts itself again at its end, so these checks repeat roughly every 0.5 seconds
        // while the enemy exists.
        StartCoroutine("Move");
        enemy_ani = GetComponent<Animator>();
        attack_player = GameObject.FindGameObjectWithTag("attack_player");
    }
    void Update()
    {

        // This branch runs every frame once Health reaches zero, and speed 0 stops the movement
        // line below.
        if (Health <= 0)
        {
            speed = 0;
            enemy_ani.Play("E1_Dead");
            Destroy(gameObject, 3f);
        }
        transform.position += Vector3.left * Time.deltaTime * speed;
    }
    IEnumerator Move()
    {
        yield return new WaitForSeconds(0.5f);
        if (transform.position.x <= minx.position.x)
        {
            transform.eulerAngles = new Vector2(0, 180);
            // Update moves along Vector3.left times speed, so a negative speed heads right, back
            // inside the patrol.
            speed = -Mathf.Abs(speed);
        }
        if (transform.position.x >= maxx.position.x)
        {
            transform.eulerAngles = new Vector2(0, 0);
            speed = Mathf.Abs(speed);
        }
        // The player counts as in range within 3 units horizontally and 0.5 units vertically.
        if (Mathf.Abs(transform.position.x - Player_Controller.Instance.transform.position.x) <= 3
            && Mathf.Abs(transform.position.y - Player_Controller.Instance.transform.position.y) <= 0.5)
        {
            AudioControl.Instance.OpenSound("enemy_chem");
            enemy_ani.SetBool("isattack", true);
        }
        else
        {
            enemy_ani.SetBool("isattack", false);
        }
        StartCoroutine("Move");
    }
    void Damage(int damege)
    {
        Health -= damege;
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "attack_player")
        {
            // Health starts at 4, so two hits bring it to 0 and trigger the death branch in
            // Update.
            Damage(2);
            enemy_ani.SetBool("ishurt", true);
        }

    }
    void OnDestroy()
    {
        Destroy(gameObject, 3f);
    }
    public void Idie()
    {
        enemy_ani.SetBool("ishurt", false);
    }

    public void _speed0()
    {
        speed = 0;
    }
    public void _speed1()
    {
        // A y angle above 90 means the enemy was turned at minx to face right, so -3 keeps it
        // moving right.
        speed = transform.eulerAngles.y > 90 ? -3 : 3;
    }
    public void sound()
    {
        AudioControl.Instance.OpenSound("explosive_enemy");
    }
}
