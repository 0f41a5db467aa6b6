using UnityEngine;
using UnityEngine.UI;
public class Health_boss1 : MonoBehaviour
{
    public Sprite[] Health;
    public Image health;
    Boss1 boss;
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // The boss health value indexes the sprite array directly. The array needs an entry for
        // every value from 0 to full health.
        health.sprite = Health[Boss1.Instance.health];
    }
}
