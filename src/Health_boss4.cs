using UnityEngine;
using UnityEngine.UI;
public class Health_boss4 : MonoBehaviour
{
    public Sprite[] Health;
    public Image health;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // The boss Health value indexes the sprite array directly. The array needs an entry for
        // every value from 0 to full health.
        health.sprite = Health[Boss4.Intance.Health];
    }
}
