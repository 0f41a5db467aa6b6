/*
 * Spawns copies of the bulet prefab from points on the boss. Gun3 fires from all three points. A
 * hit from attack_player sets the animator's isattack flag and fires one shot from point_gun1; gun
 * then stays false until wait_gunphao clears the flag and rearms it. Hits before that only replay
 * the sound and set the flag.
 */
using UnityEngine;

public class Boss1_Gun: MonoBehaviour {
    public Transform point_gun1,point_gun2,point_gun3;
    public GameObject bulet;
    bool gun;
    public bool  gun_phao;
	// Use this for initialization
	void Start () {
        gun = true;
	}
	
	// Update is called once per frame
	void Update () {
       
    }
    public void Gun3()
    {
        Instantiate(bulet, point_gun1.position, Quaternion.identity);
        Instantiate(bulet, point_gun2.position, Quaternion.identity);
        Instantiate(bulet, point_gun3.position, Quaternion.identity);
    }
    void Gun()
    {
        AudioControl.Instance.OpenSound("rong_gun");
        Instantiate(bulet, point_gun1.position, Quaternion.identity);
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "attack_player")
        {
            AudioControl.Instance.OpenSound("Bomb");
            gun_phao = true;
            GetComponent<Animator>().SetBool("isattack", gun_phao);
            // The gun flag makes sure only the first hit before each wait_gunphao call fires a
            // shot.
            if (gun == true)
            {
                GunPhao();
                gun = false;
            }
        }
    }
    void GunPhao()
    {
        // GunPhao has no effect unless gun_phao is true; the trigger handler sets it just before
        // the call.
        if(gun_phao == true)
        {
            AudioControl.Instance.OpenSound("gun_phao");
            Instantiate(bulet, point_gun1.position, Quaternion.identity);
        }
    }
    public void wait_gunphao()
    {
        gun_phao = false;
        GetComponent<Animator>().SetBool("isattack", gun_phao);
        gun = true;
    }
}
