/*
 * Carries a shot straight up along its local y axis and stops it when it hits the second boss.
 */
using UnityEngine;

public class Bulet_phao : MonoBehaviour {
    public float speed;
    Animator ani;
    // Use this for initialization
    void Start () {
        ani = GetComponent<Animator>();
    }
	
	// Update is called once per frame
	void Update () {
        transform.Translate( new Vector3(0, 1, 0) * speed * Time.deltaTime);
        Destroy(gameObject, 3);
    }
    void OnTriggerEnter2D (Collider2D collision)
    {
        // On a boss2 hit the shot stops and plays the No clip. It is still removed three seconds
        // after it starts updating, so the clip has at most that long.
        if(collision.gameObject.tag == "boss2")
        {
            ani.Play("No");
            speed = 0;
            Debug.Log(2222);
        }
    }
    void OnDestroy()
    {
        Destroy(gameObject);
    }
    public void sound()
    {
        AudioControl.Instance.OpenSound("Bomb");
    }
}
