/*
 * Moves a platform along its local X axis each physics step, reverses it at finish_moving
 * triggers, and carries the player by parenting.
 */
using UnityEngine;

public class wall_moving : MonoBehaviour
{
    public float speed = 2f;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void FixedUpdate()
    {
        transform.Translate(Vector3.right * speed * Time.deltaTime);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "finish_moving")
        {
            // Negating speed flips the direction, so 2 becomes -2.
            speed = -speed;
        }
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            // Parenting makes the player follow the platform until OnCollisionExit2D unparents it.
            collision.gameObject.transform.SetParent(this.transform);
        }
    }
    private void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            collision.gameObject.transform.SetParent(null);
        }
    }
}
