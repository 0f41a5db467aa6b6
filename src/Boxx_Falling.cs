/*
 * Drops a platform after the player lands on it. Touching a Player-tagged collider waits timedelay
 * seconds, then makes the Rigidbody2D Dynamic so gravity pulls it down. The object is destroyed
 * 1.5 seconds after that touch, so with the default delay of 1 it falls for about half a second.
 */
using UnityEngine;
using System.Collections;
public class Boxx_Falling : MonoBehaviour
{
    public Rigidbody2D body_land;

    public float timedelay = 1.0f;
    // Use this for initialization
    void Start()
    {
        body_land = GetComponent<Rigidbody2D>();
    }
    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.collider.CompareTag("Player"))
        {
            Destroy(gameObject, 1.5f);
            StartCoroutine(fall());
        }
    }
    IEnumerator fall()
    {
        yield return new WaitForSeconds(timedelay);
        body_land.bodyType = RigidbodyType2D.Dynamic;
        yield return 0;
    }
    void Update()
    {

    }
}
