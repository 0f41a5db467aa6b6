/*
 * Shows the player's health and coin count as sprites, reading from PlayerBay_Conltrol when i is 1
 * and from Player_Controller otherwise.
 */
using UnityEngine;
using UnityEngine.UI;
public class Panel_Player : MonoBehaviour
{
    Player_Controller player;
    PlayerBay_Conltrol player_bay;
    public Sprite[] health;
    public Image _health;
    public int i;
    public Sprite[] Coint;
    public Image coin;

    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player_Controller>();
        player_bay = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerBay_Conltrol>();
    }

    // Update is called once per frame
    void Update()
    {
        if (i == 1)
        {
            // The values index the sprite arrays directly, so a health of 8 needs at least nine
            // sprites, and a value past the end of an array throws.
            _health.sprite = health[player_bay.out_Health];
            coin.sprite = Coint[player_bay._coin];
        }
        else
        {
            _health.sprite = health[player.out_Health];
            coin.sprite = Coint[player._coin];
        }
    }
}
