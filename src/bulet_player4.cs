/*
 * Moves a player projectile along its local X axis. When it hits the boss4 tag or a bulet2_boss4
 * bullet, it plays a sound and its Destroy clip.
 */
using UnityEngine;
 
public class bulet_player4 : MonoBehaviour
{   
    Animator bulet_ani;
    public int speed=3;

    // Start is called before the first frame update
    void Start()
    {
        // Removes the projectile after 5 s, whether or not it hits anything.
        Destroy(this.gameObject, 5f);
        bulet_ani = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(new Vector3(1, 0, 0) *speed* Time.deltaTime);
    }
    public void OnDestroy()
    {
        Destroy(this.gameObject);
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "boss4" || collision.gameObject.tag == "bulet2_boss4")
        {
            AudioControl.Instance.OpenSound("hurt_play");
            bulet_ani.Play("Destroy");
        }
    }
    /// <summary>
    /// Sets speed to zero, so the projectile stops in place.
    /// </summary>
    public void speed0()
    {
        speed=0;
    }
}
