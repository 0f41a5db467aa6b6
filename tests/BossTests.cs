/*
 * Drives three boss fights: the dragon (Boss1) with its lamps and gun, and the patrolling second
 * boss (Boss2) with its cannon. Each test builds objects with Add, Thing and Bar, fires collision
 * callbacks by name through Contact and advances time with Run. It then checks animator flags and
 * clips, health-bar sprites, bullet counts and positions. Dragon wires a Boss1, its bar and the
 * hero so that touching the start trigger begins the fight, which both dragon tests rely on.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BossTests : Stage
{
    /// <summary>
    /// Returns a dragon whose fight has already started. Boss and bar begin inactive so the caller
    /// can assert that the start_boss contact switched them on and hid hero.startboss. The target
    /// sits one unit straight above the boss at (5, -1). The contact comes last because the objects
    /// the trigger acts on must already be assigned on the hero.
    /// </summary>
    static Boss1 Dragon(Player_Controller hero, out Image bar, out Sprite[] sprites)
    {
        Boss1 boss = Add<Boss1>("boss1", 5, -1);
        boss.boss_ani = Animator(boss);
        boss.speed = 2;
        boss.taget.position = new Vector3(5, 0, 0);
        boss.gameObject.SetActive(false);
        bar = Bar(out sprites, 7);
        Health_boss1 health = bar.gameObject.AddComponent<Health_boss1>();
        health.health = bar;
        health.Health = sprites;
        bar.gameObject.SetActive(false);
        hero.boss1 = boss.gameObject;
        hero.health_boss1 = boss.health_boss1 = bar.gameObject;
        hero.daurong = Thing("dau");
        hero.startboss.SetActive(true);
        Contact(hero, Thing("start_boss"), "OnTriggerEnter2D");
        return boss;
    }

    [Fact]
    public void DragonWakesRisesAttacksTheHeroFiresAndDies()
    {
        Player_Controller hero = Hero();
        Boss1 boss = Dragon(hero, out Image bar, out Sprite[] sprites);
        Assert.True(boss.gameObject.activeSelf && bar.gameObject.activeSelf);
        Assert.False(hero.startboss.activeSelf);
        Assert.True(hero.daurong.GetComponent<Collider2D>().isTrigger);
        // After one second the boss is expected to have stopped (speed 0), to be attacking and
        // facing 180 degrees, and the bar to show sprites[6], the last of the seven Bar was asked
        // for.
        Run(1);
        Assert.Equal(0, boss.speed);
        Assert.True(boss.boss_ani.GetBool("isattack"));
        Assert.Equal(180, boss.transform.eulerAngles.y);
        Assert.Same(sprites[6], bar.sprite);
        Run(1);
        // Unity's overloaded == reports a destroyed object as null, so this checks that
        // hero.daurong was destroyed during the second second.
        Assert.True(hero.daurong == null);

        Boss1_Gun gun = Add<Boss1_Gun>();
        gun.bulet = Engine.Prefab(Add<Bulet>("bulet_boss").gameObject);
        gun.bulet.GetComponent<Bulet>().speed = 1;
        gun.point_gun1.position = new Vector3(4, 2, 0);
        // Gun3 spawns its three bullets before any frame runs; two frames later the one found by
        // tag is below and left of the muzzle at (4, 2).
        gun.Gun3();
        Assert.Equal(3, Count("bulet_boss"));
        Run(Frame);
        Transform bullet = GameObject.FindGameObjectWithTag("bulet_boss").transform;
        Run(Frame);
        Assert.True(bullet.position.x < 4 && bullet.position.y < 2);

        // Setting health straight to zero is enough: one frame later the death clip plays and the
        // bar is hidden.
        boss.health = 0;
        Run(Frame);
        Assert.Equal("Boss1_Dead", boss.boss_ani.playing);
        Assert.False(bar.gameObject.activeSelf);
    }

    [Fact]
    public void FourLitLampsStunTheDragonAndTwoHitsPutThemOut()
    {
        // A lost run leaves two lamps lit; the restarted fight counts from none.
        Dragon(Hero(), out _, out _);
        // Two lamps are lit in a first fight. Dau_Rong.dem is read through the type, so it is
        // static and is not cleared by objects going away; reaching exactly 4 after four new lamps
        // shows that Restart reset it.
        Dau_Rong[] lit = { Add<Dau_Rong>("lamp"), Add<Dau_Rong>("lamp") };
        Run(Frame);
        Contact(Thing("bulet_boss"), lit[0], "OnTriggerEnter2D");
        Contact(Thing("bulet_boss"), lit[1], "OnTriggerEnter2D");
        Add<GameUI>().Restart();
        Run(Frame);

        Player_Controller hero = Hero();
        Boss1 boss = Dragon(hero, out Image bar, out Sprite[] sprites);
        Dau_Rong[] lamps = new Dau_Rong[4];
        for (int i = 0; i < 4; i++)
        {
            lamps[i] = Add<Dau_Rong>("lamp");
        }
        Run(Frame);
        GameObject shot = Thing("bulet_boss");
        for (int i = 0; i < 4; i++)
        {
            // The stun clip must not start before the fourth lamp, and each hit lamp shows its
            // sang object and turns its collider off.
            Assert.Null(boss.boss_ani.playing);
            Contact(shot, lamps[i], "OnTriggerEnter2D");
            Assert.True(lamps[i].sang.activeSelf && !lamps[i].GetComponent<Collider2D>().enabled);
        }
        Assert.Equal("Boss1_Idie", boss.boss_ani.playing);
        Run(Frame);
        Assert.True(hero.ani_attackboss.activeSelf);

        GameObject sword = Thing("attack_player");
        // The first sword hit on the stunned dragon leaves the lamp count at 4. The second sets
        // reset_attack one frame later, lowers the bar to sprites[4] and returns the first lamp to
        // unlit with its collider on.
        Contact(sword, boss, "OnTriggerEnter2D");
        Assert.Equal(4, Dau_Rong.dem);
        Contact(sword, boss, "OnTriggerEnter2D");
        Run(Frame);
        Assert.True(boss.boss_ani.GetBool("reset_attack"));
        Assert.Same(sprites[4], bar.sprite);
        Assert.True(lamps[0].GetComponent<Collider2D>().enabled && !lamps[0].sang.activeSelf);
    }

    [Fact]
    public void CannonShellsHurtTheSecondBossWhileItPatrolsUntilItDies()
    {
        Player_Controller hero = Hero();
        Boss2 boss = Add<Boss2>("boss2", 0, 5);
        boss.Health = 3;
        boss.speed = 2;
        // Patrol bounds sit at x = -1 and 1 around a start at x = 0. After one second the boss is
        // heading left within a small margin of the left bound. Moved to x = -3, well outside, it
        // must head back in.
        boss.minx.position = new Vector3(-1, 0, 0);
        boss.maxx.position = new Vector3(1, 0, 0);
        Image bar = Bar(out Sprite[] sprites, 4);
        Health_boss2 health = bar.gameObject.AddComponent<Health_boss2>();
        health.health = bar;
        health.Health = sprites;
        bar.gameObject.SetActive(false);
        hero.health_boss2 = boss.health_boss2 = bar.gameObject;
        Boss1_Gun cannon = Add<Boss1_Gun>("cannon");
        cannon.bulet = Engine.Prefab(Add<Bulet_phao>("bulet_phao").gameObject);
        cannon.bulet.GetComponent<Bulet_phao>().speed = 4;
        Run(Frame);
        Animator(boss).SetBool("issleep", true);
        Contact(hero, Thing("start_boss2"), "OnTriggerEnter2D");
        Assert.False(Animator(boss).GetBool("issleep"));
        Assert.True(bar.gameObject.activeSelf);
        Run(1);
        Assert.True(boss.speed < 0 && boss.transform.position.x >= -1.2f);
        boss.transform.position = new Vector3(-3, 5, 0);
        Run(1);
        Assert.True(boss.transform.position.x > -2);

        GameObject sword = Thing("attack_player");
        // Two sword hits in a row fire only one shell; after wait_gunphao the next hit fires
        // again, making two.
        Contact(sword, cannon, "OnTriggerEnter2D");
        Contact(sword, cannon, "OnTriggerEnter2D");
        Assert.Equal(1, Count("bulet_phao"));
        Run(Frame);
        Bulet_phao shell = GameObject.FindGameObjectWithTag("bulet_phao").GetComponent<Bulet_phao>();
        // A shell hitting the boss takes one health (3 to 2), stops at speed 0 and plays its No
        // clip.
        Contact(shell, boss, "OnTriggerEnter2D");
        Assert.Equal(2, boss.Health);
        Assert.Equal(0, shell.speed);
        Assert.Equal("No", Animator(shell).playing);
        cannon.wait_gunphao();
        Contact(sword, cannon, "OnTriggerEnter2D");
        Assert.Equal(2, Count("bulet_phao"));

        bulet_boss2 drop = Add<bulet_boss2>("bulet_boss2", 0, 5);
        drop.speed = 3;
        Run(Frame);
        Assert.True(drop.transform.position.y < 5);
        Contact(drop, Thing("wall"), "OnTriggerEnter2D");
        Assert.Equal(0, drop.speed);

        boss.Health = 0;
        Run(Frame);
        Assert.Equal("Boss2_Dead", Animator(boss).playing);
        Assert.False(bar.gameObject.activeSelf);
    }
}
