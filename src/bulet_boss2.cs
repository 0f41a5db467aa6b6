/*
 * Moves a boss projectile down its local Y axis at speed units per second. When it hits a wall or
 * the player, it plays its No clip and stops.
 */
using UnityEngine;

public class bulet_boss2 : MonoBehaviour
{  
    public float speed;
    Animator ani;

    // Start is called before the first frame update
    void Start()
    {
        ani = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(new Vector3(0, -1, 0) * speed * Time.deltaTime);

    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "wall" || collision.gameObject.tag == "Player")
        {
            // The projectile stops because speed is set to zero, and nothing here destroys the
            // object.
            ani.Play("No");
            Debug.Log(111111111111);
            speed = 0;
        }
    }
    private void OnDestroy()
    {
        Destroy(gameObject);
    }
    public void sound()
    {
         AudioControl.Instance.OpenSound("Bomb");
    }
}
