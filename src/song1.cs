using UnityEngine;

/// <summary>
/// Scrolls right and snaps back to its start once local x passes -390.8, making a looping strip.
/// </summary>
public class song1 : MonoBehaviour
{
    public int speed;
    Vector3 pos;
    // Start is called before the first frame update
    void Start()
    {
        pos = transform.localPosition;
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(new Vector3(1,0,0)*speed*Time.deltaTime);
        if(transform.localPosition.x > -390.8f)
        {
            transform.localPosition = pos;
        }
    }
}
