using UnityEngine;

public class Bg2 : MonoBehaviour {
    public float speed;
    Vector3 pos;
	// Use this for initialization
	void Start () {
        pos = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
        transform.Translate(new Vector3(-1,0,0) * speed * Time.deltaTime);
        // Past x = -24.7 it snaps to the camera's x and y, keeping its own z so draw depth is
        // unchanged.
        if (transform.position.x < -24.7)
        {
            transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, transform.position.z);
        }
    }
}
