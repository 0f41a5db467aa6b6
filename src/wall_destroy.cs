using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class wall_destroy : MonoBehaviour
{
    Animator wall_ani;

    // Start is called before the first frame update
    void Start()
    {
        wall_ani = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// A platform breaks one second after the player touches it, by playing the destroy animation.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            StartCoroutine("time_destroywall");
        }
    }
    IEnumerator time_destroywall()
    {
        yield return new WaitForSeconds(1f);
        wall_ani.Play("wall_destroy");
    }
    private void OnDestroy()
    {
        Destroy(gameObject);
    }
}
