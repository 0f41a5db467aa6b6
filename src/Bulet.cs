/*
 * Sends a shot toward the point where the player stood when the shot spawned, and removes it when
 * it touches Player or dau1.
 */
using UnityEngine;

public class Bulet : MonoBehaviour {
    public float speed;
    GameObject player;
    Vector2 pos;
	// Use this for initialization
	void Start () {
        player = GameObject.FindGameObjectWithTag("Player");

        // The direction is not normalised, so the shot's speed grows with distance. A player 4
        // units away gives a shot twice as fast as one 2 units away.
        pos = new Vector2(player.transform.position.x - transform.position.x, player.transform.position.y - transform.position.y);
	}
	// Update is called once per frame
	void Update () {
        transform.Translate(pos * speed * Time.deltaTime);
        Destroy(gameObject, 5);
    }
    void OnTriggerEnter2D (Collider2D collision)
    {
        if (collision.gameObject.tag == "Player" || collision.gameObject.tag == "dau1")
        {
            Destroy(gameObject);
        }
    }
}
