/*
 * Exercises Player_Controller in a level. Covered here: damage from traps, enemies and falls;
 * movement and jumps from held keys; pickups and their timers; finish triggers that save idlv; the
 * camera that follows the hero; and enemies patrolling and dying. Each test makes a fresh hero
 * with Hero(), fires collision callbacks by name through Contact, and steps time with Run or the
 * one-frame Press.
 */
using UnityEngine;
using Xunit;

public class HeroTests : Stage
{
    [Fact]
    public void TrapHurtsAtOnceEveryThreeSecondsWhileTouchedAndOnEachNewTouch()
    {
        Player_Controller hero = Hero();
        GameObject trap = Thing("trap");
        Contact(hero, trap, "OnCollisionEnter2D");
        Assert.Equal(6, hero.out_Health);
        for (int i = 0; i < 3 / Frame; i++)
        {
            Contact(hero, trap, "OnCollisionStay2D");
            Run(Frame);
        }
        Assert.Equal(5, hero.out_Health);
        Contact(hero, trap, "OnCollisionExit2D");
        Run(3);
        Assert.Equal(5, hero.out_Health);
        Contact(hero, trap, "OnCollisionEnter2D");
        Assert.Equal(4, hero.out_Health);
    }

    /// <summary>
    /// Holds the key for a single frame and releases it, so consecutive calls count as separate
    /// presses rather than one long hold.
    /// </summary>
    static void Press(KeyCode key)
    {
        Input.Hold(key);
        Run(Frame);
        Input.Release(key);
    }

    [Fact]
    public void HeroRunsTurnsJumpsDoubleJumpsOnlyWithTheItemAttacksAndLands()
    {
        Player_Controller hero = Hero();
        Rigidbody2D body = hero.GetComponent<Rigidbody2D>();
        Input.Hold(KeyCode.RightArrow);
        Run(1);
        // The first held frame only sets the direction that FixedUpdate uses from the next one.
        Assert.Equal(9 * (1 - Frame), hero.transform.position.x, 4);
        Assert.Equal(180, hero.transform.eulerAngles.y);
        Input.Release(KeyCode.RightArrow);
        Input.Hold(KeyCode.LeftArrow);
        // Two frames holding left are expected to turn the hero to 0 degrees while x stays where
        // the right run left it.
        Run(2 * Frame);
        Input.Release(KeyCode.LeftArrow);
        Assert.Equal(0, hero.transform.eulerAngles.y);
        Assert.Equal(9 * (1 - Frame), hero.transform.position.x, 4);

        Press(KeyCode.UpArrow);
        Assert.Equal(12, body.velocity.y);
        Assert.False(hero.isground);
        // With velocity cleared and the hero airborne, a second press gives no lift until
        // item_jump is touched; then it gives the full 12 again.
        body.velocity = Vector2.zero;
        Press(KeyCode.UpArrow);
        Assert.Equal(0, body.velocity.y);
        Contact(hero, Thing("item_jump"), "OnTriggerEnter2D");
        Press(KeyCode.UpArrow);
        Assert.Equal(12, body.velocity.y);

        hero.attack = 2;
        Press(KeyCode.Space);
        Assert.Equal("Player2_Attack 1", Animator(hero).playing);
        Contact(hero, Thing("wall_moving"), "OnCollisionEnter2D");
        Assert.True(hero.isground);
    }

    [Fact]
    public void PickupsCountCoinsRefillHealthSpeedUpAndShowEffects()
    {
        Player_Controller hero = Hero();
        GameObject coin = Thing("coin");
        coin.AddComponent<Coin>();
        Contact(hero, coin, "OnTriggerEnter2D");
        Run(Frame);
        // The coin counts one and is destroyed. Health rises from 3 by 5 to 8, and item_speed
        // lifts speed from the 9 seen in the movement test to 13.
        Assert.Equal(1, hero._coin);
        Assert.True(coin == null);
        hero.out_Health = 3;
        Contact(hero, Thing("item_health"), "OnTriggerEnter2D");
        Assert.Equal(8, hero.out_Health);
        Contact(hero, Thing("item_speed"), "OnTriggerEnter2D");
        Assert.Equal(13, hero.speed);
        hero.ani_damage = Prefab("ani_damage");
        Contact(hero, Thing("item_dama"), "OnTriggerEnter2D");
        Assert.Equal(1, Count("ani_damage"));
    }

    [Fact]
    public void TimedPickupsEndSpeedAfterThreeSecondsDoubleJumpAfterTwelveAndRespawnTheJumpItem()
    {
        Player_Controller hero = Hero();
        Rigidbody2D body = hero.GetComponent<Rigidbody2D>();
        GameObject item = Thing("item_jump");
        Contact(hero, Thing("item_speed"), "OnTriggerEnter2D");
        Contact(hero, item, "OnTriggerEnter2D");
        Contact(hero, item, "OnTriggerExit2D");
        Assert.False(item.activeSelf);
        Run(3);
        Assert.Equal(9, hero.speed);
        Run(3);
        Assert.True(item.activeSelf);
        Run(6 - 2 * Frame);
        Press(KeyCode.UpArrow);
        body.velocity = Vector2.zero;
        Press(KeyCode.UpArrow);
        Assert.Equal(12, body.velocity.y);
        hero.isground = true;
        Press(KeyCode.UpArrow);
        body.velocity = Vector2.zero;
        Press(KeyCode.UpArrow);
        Assert.Equal(0, body.velocity.y);
    }

    [Fact]
    public void HitsKnockBackAFallReturnsToTheCheckpointAndZeroHealthEndsTheGame()
    {
        Player_Controller hero = Hero();
        hero.map = 1;
        hero.wall_destroy = Prefab("wall_destroy");
        hero.point_intance1.transform.position = new Vector3(4, 0, 0);
        Object.Destroy(hero.box_falling1);
        Run(Frame);
        // Hit by attack_enemy, the hero drops to 6 and is knocked upward. The pos trigger at (5,
        // 2) then acts as a checkpoint: with map set to 1, falling into destroy costs one (5),
        // returns the hero exactly to (5, 2) and spawns a single wall_destroy at point_intance1 (x
        // = 4).
        Contact(hero, Thing("attack_enemy"), "OnTriggerEnter2D");
        Assert.Equal(6, hero.out_Health);
        Assert.True(hero.transform.position.y > 0);
        Contact(hero, Thing("pos", 5, 2), "OnTriggerEnter2D");
        Contact(hero, Thing("destroy", 5, -20), "OnTriggerEnter2D");
        Assert.Equal(5, hero.out_Health);
        Assert.Equal(5, hero.transform.position.x);
        Assert.Equal(2, hero.transform.position.y);
        Assert.Equal(4, GameObject.FindGameObjectWithTag("wall_destroy").transform.position.x);
        Assert.Equal(1, Count("wall_destroy"));

        // A bulet_boss hit at one health stops time, shows gameover and counts one request in
        // MyAdvertisement.fullNormalRequests.
        hero.out_Health = 1;
        Contact(hero, Thing("bulet_boss"), "OnTriggerEnter2D");
        Assert.Equal(0, Time.timeScale);
        Assert.True(hero.gameover.activeSelf);
        Assert.Equal(1, MyAdvertisement.fullNormalRequests);
    }

    [Fact]
    public void FinishShowsTheWinPanelStopsTimeAndUnlocksTheNextLevel()
    {
        Player_Controller hero = Hero(1);
        Contact(hero, Thing("finish1"), "OnTriggerEnter2D");
        Assert.True(hero.panel_win.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(2, PlayerPrefs.GetInt("idlv"));
        // Level 1's finish saves idlv as 2; the request is counted only after a frame has run.
        Run(Frame);
        Assert.Equal(1, MyAdvertisement.fullNormalRequests);
    }

    [Fact]
    public void OtherFinishesAndBossWinsRaiseTheSavedLevelByOneOnlyWhenNotPastThisLevel()
    {
        // Hero(3) with idlv 3: finish2 raises it to 4, and finish_rate leaves 4 since the save is
        // past level 3. With _idlv 4, Boss1 raises 4 to 5 while Boss2 finds 5 and leaves it; with
        // _idlv 5, Boss4 raises 5 to 6.
        Player_Controller hero = Hero(3);
        PlayerPrefs.SetInt("idlv", 3);
        Contact(hero, Thing("finish2"), "OnTriggerEnter2D");
        Assert.Equal(4, PlayerPrefs.GetInt("idlv"));
        Contact(hero, Thing("finish_rate"), "OnTriggerEnter2D");
        Assert.Equal(4, PlayerPrefs.GetInt("idlv"));
        Follow_Player.instance._idlv = 4;
        Boss1 boss1 = Add<Boss1>();
        boss1._wingame();
        Assert.Equal(5, PlayerPrefs.GetInt("idlv"));
        Boss2 boss2 = Add<Boss2>();
        boss2.wingame();
        Assert.Equal(5, PlayerPrefs.GetInt("idlv"));
        Follow_Player.instance._idlv = 5;
        Boss4 boss4 = Add<Boss4>();
        boss4.win_game();
        Assert.Equal(6, PlayerPrefs.GetInt("idlv"));
        // Boss4 swaps the names the other two use: its panel is wingame and its method win_game.
        Assert.True(boss1.win_game.activeSelf && boss2.win_game.activeSelf && boss4.wingame.activeSelf);
    }

    [Fact]
    public void CameraFollowsTheHeroWithinBoundsStartsLevelMusicAndRates()
    {
        Sound("music").Play();
        Sound("gameplay1").Play();
        Sound("gameplay2").Play();
        Player_Controller hero = Hero();
        Follow_Player follow = Follow_Player.instance;
        Assert.False(Sound("music").isPlaying);
        // Making the hero stops the menu music and starts exactly one of the two gameplay tracks,
        // hence the exclusive or.
        Assert.True(Sound("gameplay1").isPlaying ^ Sound("gameplay2").isPlaying);
        hero.transform.position = new Vector3(10, 5, 0);
        Run(Frame);
        // The camera eases toward the hero: after one frame it is part of the way to x = 10, after
        // a further second within 0.1 of it; once bound is set it is clamped to max_pos (4, 3).
        Assert.InRange(follow.transform.position.x, 0.1f, 9);
        Run(1);
        Assert.InRange(follow.transform.position.x, 9.9f, 10);
        follow.bound = true;
        follow.min_pos = new Vector2(-4, -3);
        follow.max_pos = new Vector2(4, 3);
        Run(Frame);
        Assert.Equal(4, follow.transform.position.x);
        Assert.Equal(3, follow.transform.position.y);

        follow.pannel_rate.SetActive(true);
        follow.click_2start();
        // Two stars light the first two and keep the rating panel; five light all, close it and
        // show the win panel.
        Assert.True(follow.star1.activeSelf && follow.star2.activeSelf && !follow.star3.activeSelf);
        Assert.True(follow.pannel_rate.activeSelf);
        follow.click_5star();
        Assert.True(follow.star3.activeSelf && follow.star4.activeSelf && follow.star5.activeSelf);
        Assert.False(follow.pannel_rate.activeSelf);
        Assert.True(follow.pannel_win.activeSelf);
    }

    [Fact]
    public void EnemiesPatrolTurnAtTheirBoundsAttackNearTheHeroAndDie()
    {
        Player_Controller hero = Hero();
        Enemy enemy = Add<Enemy>("enemy", 0, 0);
        enemy.speed = 2;
        enemy.maxx.position = new Vector3(10, 0, 0);
        Enemy1 enemy1 = Add<Enemy1>("enemy1", 2, 0);
        enemy1.minx.position = new Vector3(-10, 0, 0);
        enemy1.maxx.position = new Vector3(10, 0, 0);
        // The enemy at x = 0 with speed 2 is expected to face 180 degrees by 0.5 s plus a frame
        // and to move right after that. enemy1 attacks at first and stops once the hero is raised
        // to (0, 1).
        Run(0.5f + Frame);
        Assert.Equal(180, enemy.transform.eulerAngles.y);
        float turnedAt = enemy.transform.position.x;
        Run(0.25f);
        Assert.True(enemy.transform.position.x > turnedAt);
        Assert.True(Animator(enemy1).GetBool("isattack"));
        hero.transform.position = new Vector3(0, 1, 0);
        Run(0.5f);
        Assert.False(Animator(enemy1).GetBool("isattack"));
        enemy.transform.position = new Vector3(-5, 0, 0);
        Run(1.5f);
        Assert.True(enemy.transform.position.x > -3);

        GameObject sword = Thing("attack_player");
        // isdead turns true only on the fourth sword hit; enemy1 needs two, the second playing
        // E1_Dead and zeroing its speed.
        for (int hit = 1; hit <= 4; hit++)
        {
            Contact(sword, enemy, "OnTriggerEnter2D");
            Run(Frame);
            Assert.Equal(hit == 4, Animator(enemy).GetBool("isdead"));
        }
        Contact(sword, enemy1, "OnTriggerEnter2D");
        Run(Frame);
        Assert.Null(Animator(enemy1).playing);
        Contact(sword, enemy1, "OnTriggerEnter2D");
        Run(Frame);
        Assert.Equal("E1_Dead", Animator(enemy1).playing);
        Assert.Equal(0, enemy1.speed);
        // _speed0 and _speed1 are called directly to check the values they set, 0 and -3; both
        // enemies are gone within three more seconds.
        enemy._speed0();
        Assert.Equal(0, enemy.speed);
        enemy._speed1();
        Assert.Equal(-3, enemy.speed);
        Run(3);
        Assert.True(enemy == null && enemy1 == null);
    }
}
