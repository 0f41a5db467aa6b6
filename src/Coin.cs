using UnityEngine;

public class Coin : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnTriggerEnter2D(Collider2D collision)
    {
        // Only the player collects it; here the coin just disappears.
        if(collision.gameObject.tag == "Player")
        {
            Destroy(gameObject);
        }
    }
}
