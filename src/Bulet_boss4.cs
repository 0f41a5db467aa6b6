/*
 * Moves a boss bullet leftward along one of three paths chosen once when it spawns.
 */
using UnityEngine;

public class Bulet_boss4 : MonoBehaviour {
    int i;
    public int speed = 3;
	// Use this for initialization
	void Start () {
         // Integer Random.Range leaves out the upper bound, so i is 1, 2 or 3: down-left, up-left
         // or straight left.
         i = Random.Range(1, 4);
    }
    
	// Update is called once per frame
	void Update () {
		if(i == 1)
        {
            transform.Translate(new Vector3(-2, -0.5f, 0) * speed * Time.deltaTime);
        }
        if (i == 2)
        {
            transform.Translate(new Vector3(-2, 0.5f, 0) * speed * Time.deltaTime);

        }
        if (i == 3)
        {
            transform.Translate(new Vector3(-2, 0, 0) * speed * Time.deltaTime);
        }
       
    }
}
