/*
 * Patrols an enemy between minx and maxx, turning it at each bound. Each attack_player hit takes
 * one Health. Update moves it by speed every frame, while the Move coroutine checks the bounds
 * only every half second, so the enemy can pass a bound by up to half a second of travel before it
 * turns. At zero Health the dead flag is set and the object is removed after three seconds.
 */
using UnityEngine;
using System.Collections;

public class Enemy : MonoBehaviour {
    public int Health = 4;
    public float speed;
    public Transform minx, maxx;
    Animator enemy_ani;
    GameObject attack_player;
    bool ismin, ismax;
	// Use this for initialization
	void Start () {
        
        enemy_ani = GetComponent<Animator>();
        attack_player = GameObject.FindGameObjectWithTag("attack_player");
        StartCoroutine("Move");
	}
	
	// Update is called once per frame
	void Update () {
        if (Health <= 0)
        {
            enemy_ani.SetBool("isdead", true);
            Destroy(gameObject, 3);
        }
        // Positive speed moves left and negative speed moves right.
        transform.position += Vector3.left * Time.deltaTime * speed;
    }
    IEnumerator Move()
    {
        yield return new WaitForSeconds(0.5f);
        // Past minx the enemy faces y 180 and takes a negative speed, so it heads right; past maxx
        // it faces y 0 and heads left.
        if (transform.position.x <= minx.position.x)
        {
            transform.eulerAngles = new Vector2(0, 180);
            speed = -Mathf.Abs(speed);
        }
        if (transform.position.x >= maxx.position.x)
        {
            transform.eulerAngles = new Vector2(0, 0);
            speed = Mathf.Abs(speed);
            Debug.Log(2);
        }
        // A fresh copy of the coroutine keeps the bound check repeating for as long as the object
        // lives.
        StartCoroutine("Move");
    }
 
    void Damage(int damege)
    {
        Health -= damege;
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "attack_player")
        {
            enemy_ani.SetBool("ishurt", true);
            Damage(1);
        }
    }
    void OnDestroy()
    {
        Destroy(gameObject, 3);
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
        // Resumes the way the enemy faces: y 180 faces right, which is negative speed.
        speed = transform.eulerAngles.y > 90 ? -3 : 3;
    }
    public void sound()
    {
        AudioControl.Instance.OpenSound("explosive_enemy");
    }
}
