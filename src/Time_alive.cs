using UnityEngine;

/// <summary>
/// Destroys its object time_destroy seconds after Start.
/// </summary>
public class Time_alive : MonoBehaviour
{
    public float time_destroy;
    // Start is called before the first frame update
    void Start()
    {
        Destroy(this.gameObject, time_destroy);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
