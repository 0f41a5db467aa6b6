/*
 * Drives a 2D platformer player. Update reads the arrow keys, Space and the flags set by the
 * public Move_* button handlers, and FixedUpdate applies the chosen direction through Move. Health
 * in out_Health drops through Damage from traps, fall zones, enemy hits and boss bullets, and
 * reaching zero calls LoseCall. Collisions with wall-tagged objects keep the isground flag that
 * gates jumping. Pickups grant timed boosts whose expiry runs in coroutines started by name, so a
 * repeat pickup can stop and restart them. Finish triggers freeze time, show the win panel and
 * raise the saved idlv progress value that Select_Lv reads.
 */
using GoogleMobileAds.Api;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class Player_Controller : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to the most recent instance, so other scripts can reach the player through a
    /// static handle.
    /// </summary>
    public static Player_Controller Instance;
    public int speed;
    public int jumphight;
    public bool isground;
    bool double_jump;
    bool isjump, isspeed, check_trap;
    int velocity;
    Rigidbody2D mybody;
    Animator play_ani;
    Vector2 move;
    public int _coin;
    GameObject item_jump, item_speed, item_health, coin, item_dama;
    public GameObject toi_bg, startboss;
    public GameObject boss1, start_boss2, daurong;
    public GameObject health_boss1, health_boss2;

    public int max_Health = 7;
    /// <summary>
    /// Current health. It starts at 7, Damage lowers it, and a health pickup sets it to 8, so it
    /// can rise above max_Health.
    /// </summary>
    public int out_Health = 7;
    /// <summary>
    /// Selects the attack animation in Update. The values 1, 2 and 3 each pick a clip, and any
    /// other value makes attack input do nothing.
    /// </summary>
    public int attack;
    public GameObject panel_win;
    public GameObject panelPopInter;
    public GameObject box_falling1, box_falling2, box_falling3, box_falling4;
    /// <summary>
    /// Held-state flags for the on-screen buttons. Move_Left, Move_Right, Move_Jump and Move_Attack
    /// write them, and Update reads them alongside the keyboard.
    /// </summary>
    bool left_ui, right_ui, jump_ui, attack_ui;
    /// <summary>
    /// Counts speed-trail spawns during one continuous move, so the trail spawns once per press. It
    /// resets when no direction is held.
    /// </summary>
    int dem_ps_speed;
    void Awake()
    {
        Instance = this;
        Instantiate(ps_reset, point_reset.position, Quaternion.identity);
    }
    int countHS;
    void Start()
    {
        CheckVideos = false;
        countHS = 1;
        AudioControl.Instance.OpenSound("start_map1");
        mybody = GetComponent<Rigidbody2D>();
        play_ani = GetComponent<Animator>();
        // Each tag lookup returns one active object that carries the tag, or null when there is
        // none.
        item_jump = GameObject.FindGameObjectWithTag("item_jump");
        item_speed = GameObject.FindGameObjectWithTag("item_speed");
        item_health = GameObject.FindGameObjectWithTag("item_health");
        item_dama = GameObject.FindGameObjectWithTag("item_dama");
        // Starts the player as grounded, so the first jump works before any wall collision is
        // reported.
        isground = true;
        play_ani.SetBool("isground", isground);
    }
    public void Move_Left(bool _move_left)
    {
        left_ui = _move_left;
    }
    public void Move_Right(bool _move_right)
    {
        right_ui = _move_right;
    }
    public void Move_Jump(bool _move_jump)
    {
        jump_ui = _move_jump;
    }
    public void Move_Attack(bool _move_attack)
    {
        attack_ui = _move_attack;
    }
    void FixedUpdate()
    {
        // Motion is applied in the physics step, while Update only decides the move vector.
        Move(move);
    }
    public GameObject ps_health, ps_speed, ps_jump, ps_reset, ps_coin, psdamage;
    public Transform point_health, point_speed, point_jump, point_reset, point_coin, point_damage;
    public GameObject ani_health, ani_speed, ani_jump, ani_damage, ani_speed1, ani_jump1, ani_damage1;
    public Transform point_health1, point_speed1, point_jump1, point_damage1;
    public GameObject gameover;
    public GameObject ani_attackboss;
    public GameObject point_intance1, point_intance2, point_intance3, point_intance4;

    public int map;
    public GameObject wall_destroy,box_falling;
    bool istext_attack = true;
    Vector3 pos;
    void Update()
    {

        // Shows the boss attack banner when Dau_Rong.dem reaches 4. time_aniattack clears
        // istext_attack after 2 s, and after that the banner is never shown again.
        if (Dau_Rong.dem == 4 && istext_attack)
        {
            ani_attackboss.SetActive(true);
            StartCoroutine("time_aniattack");
        }
        if (out_Health <= 0)
        {
        }
        // Truncates vertical speed to an int for the animator. For example, 4.8 becomes 4 and -0.6
        // becomes 0, so slow falls read as zero.
        play_ani.SetInteger("velocity", (int)mybody.velocity.y);
        // Left is tested first, so holding both directions moves left. A left press also clears
        // right_ui so the right-button flag does not linger.
        if (Input.GetKey(KeyCode.LeftArrow) || left_ui)
        {
            right_ui = false;
            // While the speed boost is active, the trail spawns only once. dem_ps_speed goes from
            // 0 to 1 on the first frame and blocks further spawns until direction input stops.
            if (isspeed && dem_ps_speed < 1)
            {
                Instantiate(ps_speed, point_speed.position, Quaternion.identity);
                dem_ps_speed++;
            }
            move = new Vector2(-1, 0);
        }
        else if (Input.GetKey(KeyCode.RightArrow) || right_ui)
        {
            left_ui = false;
            if (isspeed && dem_ps_speed < 1)
            {
                Instantiate(ps_speed, point_speed.position, Quaternion.identity);
                dem_ps_speed++;
            }
            move = new Vector2(1, 0);
        }
        else
        {
            // Releasing both directions resets the trail counter and both UI direction flags, and
            // stops horizontal motion.
            dem_ps_speed = 0;
            left_ui = false;
            right_ui = false;
            move = Vector2.zero;
        }
        if (Input.GetKeyDown(KeyCode.UpArrow) || jump_ui)
        {
            // A ground jump replaces the whole velocity with (0, jumphight), which drops
            // horizontal speed. It also arms isjump, which allows one air jump if double_jump is
            // active.
            if (isground)
            {
                AudioControl.Instance.OpenSound("jump3");
                isground = false;
                play_ani.SetBool("isground", isground);
                mybody.velocity = new Vector2(0, jumphight);
                isjump = true;
                jump_ui = false;
            }
            else if (double_jump && isjump)
            {
                AudioControl.Instance.OpenSound("jump3");
                Instantiate(ps_jump, point_jump.position, Quaternion.identity);
                isjump = false;
                mybody.velocity = new Vector2(mybody.velocity.x, 0);
                mybody.velocity = new Vector2(0, jumphight);
            }
        }
        // Plays a different clip for each attack form, while all forms share the same Attack
        // sound.
        if (Input.GetKeyDown(KeyCode.Space) || attack_ui)
        {
            switch (attack)
            {
                case 1:
                    AudioControl.Instance.OpenSound("Attack");
                    play_ani.Play("Player_Attack");
                    break;
                case 2:
                    AudioControl.Instance.OpenSound("Attack");
                    play_ani.Play("Player2_Attack 1");
                    break;
                case 3:
                    AudioControl.Instance.OpenSound("Attack");
                    play_ani.Play("Player3_Attack");
                    break;
            }
        }
    }
    void Move(Vector2 _move)
    {
        // Turning is done by rotating 180 degrees around Y. Zero input keeps the last facing.
        if (_move.x > 0)
        {
            this.transform.eulerAngles = new Vector2(0, 180);
        }
        else if (_move.x < 0)
        {
            this.transform.eulerAngles = new Vector2(0, 0);
        }
        // Moves the transform directly instead of setting Rigidbody2D velocity. Because Move is
        // called from FixedUpdate, Time.deltaTime is the fixed step: speed 9 with a 0.02 s step
        // moves 0.18 units.
        transform.position += new Vector3(_move.x, 0, 0) * speed * Time.deltaTime;
        // Passes -1, 0 or 1 to the animator as its speed parameter.
        play_ani.SetInteger("speed", (int)_move.x);

    }

    void Damage(int damage)
    {
        // Health has no lower clamp. For example, a hit at 1 health gives 0 and calls LoseCall,
        // and each further hit below zero calls LoseCall again.
        out_Health -= damage;
        if (out_Health <= 0)
        {
            LoseCall();
        }
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Any contact with a wall or moving wall counts as ground, side contacts included, because
        // the contact direction is not checked.
        if (collision.gameObject.tag == "wall" || collision.gameObject.tag == "wall_moving")
        {
            isground = true;
            play_ani.SetBool("isground", isground);
        }
        // The first touch of a trap deals 1 damage at once. While the stay handler has check_trap
        // set, new entries deal nothing.
        if (collision.gameObject.tag == "trap" && !check_trap)
        {
            isground = true;
            play_ani.SetBool("isground", isground);
            AudioControl.Instance.OpenSound("hurt3");
            play_ani.SetBool("ishurt", true);
            Instantiate(ps_reset, point_reset.position, Quaternion.identity);
            Damage(1);
            Debug.Log("die1");
        }
    }
    /// <summary>
    /// Handles repeat trap damage. It fires 3 s after the stay handler starts it, deals 1 damage
    /// and clears check_trap, so the next stay callback starts another cycle: 1 damage every 3 s
    /// while touching.
    /// </summary>
    IEnumerator time_trap()
    {
        yield return new WaitForSeconds(3f);
        isground = true;
        play_ani.SetBool("isground", isground);
        AudioControl.Instance.OpenSound("hurt3");
        play_ani.SetBool("ishurt", true);
        Instantiate(ps_reset, point_reset.position, Quaternion.identity);
        Damage(1);
        check_trap = false;
    }
    private void OnCollisionStay2D(Collision2D collision)
    {

        if (collision.gameObject.tag == "wall" || collision.gameObject.tag == "wall_moving")
        {
            isground = true;
            play_ani.SetBool("isground", isground);
        }
        if (collision.gameObject.tag == "trap" && !check_trap)
        {
            // Started by name, so OnCollisionExit2D can stop it by passing the same string to
            // StopCoroutine.
            StartCoroutine("time_trap");
            check_trap = true;
        }

    }
    private void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "wall" || collision.gameObject.tag == "wall_moving")
        {
            // Leaving any wall clears isground, even when another wall is still touched. The next
            // stay callback from that other wall sets it again.
            isground = false;
            play_ani.SetBool("isground", isground);
        }

        if (collision.gameObject.tag == "trap")
        {
            // Leaving a trap stops the repeat damage and clears check_trap, so the next touch hurts
            // at once again.
            StopCoroutine("time_trap");
            check_trap = false;
        }
    }
    public Transform pos1, pos2, pos3, startPos;
    public GameObject boxx;

    /// <summary>
    /// Re-enables a hidden pickup after 6 s of scaled time.
    /// </summary>
    IEnumerator time_active(GameObject obj)
    {
        yield return new WaitForSeconds(6);
        obj.SetActive(true);
    }
    /// <summary>
    /// Leaving an item_jump trigger grants double jump again and schedules the object to reappear
    /// in 6 s. It also restarts the 12 s double-jump timer from zero.
    /// </summary>
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "item_jump")
        {
            AudioControl.Instance.OpenSound("item_nuoc");
            Instantiate(ani_jump, point_jump.position, Quaternion.identity);
            Instantiate(ps_jump, point_jump.position, Quaternion.identity);
            double_jump = true;
            StartCoroutine(time_active(collision.gameObject));
            StopCoroutine("time_doublejump");
            StartCoroutine("time_doublejump");
        }
    }
    /// <summary>
    /// Handles trigger entries by tag. Each check is an independent if, so an object whose tag
    /// matches none of them is ignored.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "pos")
        {
            // Stores the respawn point used by the destroy tag. Until the player enters a pos
            // trigger, this point stays at (0,0,0).
            pos = collision.transform.position;
        }
        // Falling into a destroy zone costs 1 health. If the player survives, the missing falling
        // blocks are rebuilt and the player returns to the checkpoint.
        if (collision.gameObject.tag == "destroy")
        {
            AudioControl.Instance.OpenSound("hurt3");
            play_ani.SetBool("ishurt", true);
            Damage(1);
            if (out_Health > 0)
            {
                if(map==1){
                  // A destroyed Unity object compares equal to null, so only slots whose block was
                  // destroyed or never spawned are refilled. Map 1 refills them with wall_destroy.
                  if (box_falling1 == null)
                {
                    box_falling1 = Instantiate(wall_destroy, point_intance1.transform.position, Quaternion.identity);
                }
                if (box_falling2 == null)
                {
                    box_falling2 = Instantiate(wall_destroy, point_intance2.transform.position, Quaternion.identity);
                }
                if (box_falling3 == null)
                {
                    box_falling3 = Instantiate(wall_destroy, point_intance3.transform.position, Quaternion.identity);
                }
                 if (box_falling4 == null)
                {
                    box_falling4 = Instantiate(wall_destroy, point_intance4.transform.position, Quaternion.identity);
                }
                }
                // Map 2 refills the same four slots from box_falling, and any other map value
                // rebuilds nothing.
                if(map==2){
                      if (box_falling1 == null)
                {
                    box_falling1 = Instantiate(box_falling, point_intance1.transform.position, Quaternion.identity);
                }
                if (box_falling2 == null)
                {
                    box_falling2 = Instantiate(box_falling, point_intance2.transform.position, Quaternion.identity);
                }
                if (box_falling3 == null)
                {
                    box_falling3 = Instantiate(box_falling, point_intance3.transform.position, Quaternion.identity);
                }
                 if (box_falling4 == null)
                {
                    box_falling4 = Instantiate(box_falling, point_intance4.transform.position, Quaternion.identity);
                }
                }
                transform.position = pos;
                Instantiate(ps_reset, point_reset.position, Quaternion.identity);
            }
        }

        if (collision.gameObject.tag == "finish1")
        {
            StartCoroutine(showFullNormal());
            panel_win.SetActive(true);
            // With time frozen, every WaitForSeconds timer in this class pauses until timeScale is
            // set back.
            Time.timeScale = 0;
            // Progress rises only when the saved idlv is at or below this level's _idlv, so
            // replaying an older level unlocks nothing. For example, idlv 3 with _idlv 3 becomes
            // 5, since finish1 adds 2.
            if (PlayerPrefs.GetInt("idlv") <= Follow_Player.instance._idlv)
            {
                PlayerPrefs.SetInt("idlv", PlayerPrefs.GetInt("idlv") + 2);
            }
            Debug.Log("lv" + PlayerPrefs.GetInt("idlv"));

        }
        // Works like finish1 but unlocks one level; finish_rate below does the same.
        if (collision.gameObject.tag == "finish2")
        {
            StartCoroutine(showFullNormal());
            panel_win.SetActive(true);
            Time.timeScale = 0;
            if (PlayerPrefs.GetInt("idlv") <= Follow_Player.instance._idlv)
            {
                PlayerPrefs.SetInt("idlv", PlayerPrefs.GetInt("idlv") + 1);
            }
            Debug.Log("lv" + PlayerPrefs.GetInt("idlv"));

        }
        if (collision.gameObject.tag == "finish_rate")
        {
            StartCoroutine(showFullNormal());
            panel_win.SetActive(true);
            Time.timeScale = 0;
            if (PlayerPrefs.GetInt("idlv") <= Follow_Player.instance._idlv)
            {
                PlayerPrefs.SetInt("idlv", PlayerPrefs.GetInt("idlv") + 1);
            }
            Debug.Log("lv" + PlayerPrefs.GetInt("idlv"));

        }

        // Enemy attacks and boss 4 bullets knock the player up with DayLui(70) and cost 1 health.
        if (collision.gameObject.tag == "attack_enemy1" || collision.gameObject.tag == "attack_enemy" || collision.gameObject.tag == "bulet1_boss4" ||
        collision.gameObject.tag == "bulet2_boss4")
        {
            AudioControl.Instance.OpenSound("hurt3");
            play_ani.SetBool("ishurt", true);
            Instantiate(ps_reset, point_reset.position, Quaternion.identity);
            DayLui(70);
            Damage(1);
        }
        if (collision.gameObject.tag == "item_jump")
        {
            AudioControl.Instance.OpenSound("item_nuoc");
            Instantiate(ani_jump, point_jump.position, Quaternion.identity);
            Instantiate(ps_jump, point_jump.position, Quaternion.identity);
            double_jump = true;
            // The pickup is hidden instead of destroyed, and time_active from OnTriggerExit2D
            // brings it back.
            collision.gameObject.SetActive(false) ;

            StartCoroutine("time_doublejump");
        }
        if (collision.gameObject.tag == "item_speed")
        {
            AudioControl.Instance.OpenSound("item_nuoc");
            // Speed rises to 13. After 3 s, time_speed sets it to 9, not back to the inspector
            // value.
            speed = 13;
            Instantiate(ani_speed, point_speed1.position, Quaternion.identity);
            Instantiate(ps_speed, point_speed.position, Quaternion.identity);
            isspeed = true;
            Destroy(collision.gameObject, 0.1f);
            // Stopping the named coroutine first means a second pickup restarts the full 3 s
            // instead of keeping the older end time.
            StopCoroutine("time_speed");
            StartCoroutine("time_speed");
        }
        if (collision.gameObject.tag == "item_health")
        {
            AudioControl.Instance.OpenSound("item_nuoc");
            // Sets health to 8 outright instead of adding to it, so it may exceed max_Health.
            out_Health = 8;
            Instantiate(ani_health, point_health1.position, Quaternion.identity);
            Instantiate(ps_health, point_health.position, Quaternion.identity);
            Destroy(collision.gameObject, 0.1f);
        }
        // The coin count goes up, but this handler does not remove the coin object.
        if (collision.gameObject.tag == "coin")
        {
            AudioControl.Instance.OpenSound("cham_coin");
            _coin++;
            Instantiate(ps_coin, point_coin.position, Quaternion.identity);

        }
        // This pickup changes no stat here. time_dama only spawns the end-of-effect animation
        // after 12 s.
        if (collision.gameObject.tag == "item_dama")
        {
            AudioControl.Instance.OpenSound("item_nuoc");
            Instantiate(ani_damage, point_damage1.position, Quaternion.identity);
            Instantiate(psdamage, point_damage.position, Quaternion.identity);
            Destroy(collision.gameObject, 0.1f);
            StartCoroutine("time_dama");
        }
        if (collision.gameObject.tag == "start_boss")
        {
            boss1.SetActive(true);
            health_boss1.SetActive(true);
            startboss.SetActive(false);
            // Making the collider a trigger stops it from blocking the player, and the object is
            // destroyed 2 s later.
            daurong.GetComponent<Collider2D>().isTrigger = true;
            Destroy(daurong, 2f);
        }
        if (collision.gameObject.tag == "start_boss2")
        {
            health_boss2.SetActive(true);
            start_boss2.SetActive(false);
            // Wakes the second boss by clearing issleep on the Boss2 singleton's animator.
            Boss2.Intance.GetComponent<Animator>().SetBool("issleep", false);
        }
        if (collision.gameObject.tag == "toi_bg")
        {
        }
        if (collision.gameObject.tag == "bulet_boss")
        {
            AudioControl.Instance.OpenSound("hurt3");
            Damage(1);
            DayLui(70);
            play_ani.SetBool("ishurt", true);
            Instantiate(ps_reset, point_reset.position, Quaternion.identity);

        }
    }
    /// <summary>
    /// Knockback zeroes velocity, then moves the player up by pow_day × deltaTime. For example, 70
    /// with a deltaTime of 0.02 moves 1.4 units.
    /// </summary>
    public void DayLui(float pow_day)
    {
        mybody.velocity = new Vector2(0, 0);
        transform.Translate(Vector2.up * pow_day * Time.deltaTime);
    }
    /// <summary>
    /// Clears the ishurt flag that each damage path sets.
    /// </summary>
    public void Idie()
    {
        play_ani.SetBool("ishurt", false);
    }
    /// <summary>
    /// Ends double jump 12 s after it starts and spawns the expiry effect.
    /// </summary>
    IEnumerator time_doublejump()
    {
        yield return new WaitForSeconds(12f);

        Instantiate(ani_jump1, point_jump.position, Quaternion.identity);
        double_jump = false;
    }
    IEnumerator time_speed()
    {
        yield return new WaitForSeconds(3f);
        Instantiate(ani_speed1, point_speed1.position, Quaternion.identity);
        speed = 9;
        isspeed = false;
    }
    IEnumerator time_dama()
    {
        yield return new WaitForSeconds(12f);
        Instantiate(ani_damage1, point_damage1.position, Quaternion.identity);

    }
    /// <summary>
    /// Hides the boss attack banner after 2 s and stops it from being shown again.
    /// </summary>
    IEnumerator time_aniattack()
    {
        yield return new WaitForSeconds(2f);
        ani_attackboss.SetActive(false);
        istext_attack = false;
    }
    /// <summary>
    /// Freezes time, tries to show the full-screen ad while ignoring any exception it throws, then
    /// shows the game-over panel.
    /// </summary>
    public void LoseCall()
    {
        Time.timeScale = 0;
        try{
        MyAdvertisement.ShowFullNormal();
        }catch{}
        gameover.gameObject.SetActive(true);
    }
    public void back_hs()
    {

    }
    public void showVideos()
    {

    }

    public void backgameover()
    {

    }
    /// <summary>
    /// Moves obj to point_reset and resumes time, undoing the timeScale 0 set by LoseCall or a
    /// finish trigger.
    /// </summary>
    public void checkEndShowVideo()
    {
        obj.transform.position = point_reset.position;
        Time.timeScale = 1;
    }
    public bool CheckVideos;
    public  GameObject obj;
    /// <summary>
    /// Shows the full-screen ad after one yield and swallows any exception, so the win flow carries
    /// on.
    /// </summary>
    public  IEnumerator showFullNormal()
    {
        yield return new WaitForSeconds(0);
        try{
        MyAdvertisement.ShowFullNormal();

        }catch{

        }
    
    }
}
