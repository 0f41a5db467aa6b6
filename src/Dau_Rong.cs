using UnityEngine;

public class Dau_Rong : MonoBehaviour {
    public static Dau_Rong Instance = null;
    public GameObject  sang;
    public GameObject den;
    GameObject bulet;
    /// <summary>
    /// Lit-lamp count shared by all instances; Boss1 sets it back to 0 when the fight starts and
    /// after two hits.
    /// </summary>
    public static int dem;
    Collider2D _colider;
    public GameObject ani_daurong;
    void Awake (){
        Instance = this;
    }
    // Use this for initialization
    void Start () {
        bulet = GameObject.FindGameObjectWithTag("bulet_boss");
        _colider = GetComponent<Collider2D>();
    }
    void Update()
    {
        // While dem is 0, every lamp re-enables its collider and hides its lights.
        if (dem == 0)
        {
            _colider.enabled = true;
            sang.SetActive(false);
            den.SetActive(false);
        }
    }
    void OnTriggerEnter2D (Collider2D collision)
    {
        if(collision.gameObject.tag == "bulet_boss")
        {
            AudioControl.Instance.OpenSound("thap-den");
            sang.SetActive(true);
            den.SetActive(true);
            _colider.enabled = false;
            dem++;
            // The fourth lit lamp sends Boss1 to Boss1_Idie.
            if (dem == 4)
            {
                Boss1.Instance.boss_ani.Play("Boss1_Idie");
            }
        }
    }
    public void move()
    {
        transform.Translate(Vector3.down * 3 * Time.deltaTime);
    }
}
