/*
 * Tests the ship stage and the fourth boss. PlayerBay_Conltrol is steered by
 * CrossPlatformInputManager axes, fires at a limited rate, and takes pickups and damage shown on a
 * Panel_Player HUD. Boss4 patrols vertically, fires, drops items as its health falls and
 * alternates bullet types. Ship runs one frame so the ship's start-up has happened before a test
 * begins.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

public class ShipTests : Stage
{
    static PlayerBay_Conltrol Ship()
    {
        PlayerBay_Conltrol ship = Add<PlayerBay_Conltrol>("Player");
        ship.speed = 4;
        ship.bulet = Prefab("bulet_player");
        Run(Frame);
        return ship;
    }

    [Fact]
    public void ShipMovesOnAStrongStickFiresTakesPickupsShowsItsHudAndIsLostAtZero()
    {
        PlayerBay_Conltrol ship = Ship();
        Panel_Player hud = Add<Panel_Player>();
        hud.i = 1;
        hud._health = Bar(out hud.health, 9);
        hud.coin = Bar(out hud.Coint, 3);
        CrossPlatformInputManager.SetAxis("Horizontal", 0.7f);
        Run(0.5f);
        // An axis of 0.7 does not move the ship. At 0.9 on both axes it moves right and down at
        // speed 4, losing the first frame: 4 × (0.5 - Frame) each way.
        Assert.Equal(0, ship.transform.position.x);
        CrossPlatformInputManager.SetAxis("Horizontal", 0.9f);
        CrossPlatformInputManager.SetAxis("Vertical", -0.9f);
        Run(0.5f);
        Assert.Equal(4 * (0.5f - Frame), ship.transform.position.x, 4);
        Assert.Equal(-4 * (0.5f - Frame), ship.transform.position.y, 4);
        ship.Attack_gun(true);
        Run(Frame);
        Assert.Equal(1, Count("bulet_player"));

        Contact(ship, Thing("coin"), "OnTriggerEnter2D");
        Assert.Equal(1, ship._coin);
        ship.out_Health = 5;
        Contact(ship, Thing("item_health"), "OnTriggerEnter2D");
        // A health pickup gives the ship 3 (5 to 8). A bulet1_boss4 hit takes one, and a frame
        // later the HUD shows health[7] and Coint[1] for one coin.
        Assert.Equal(8, ship.out_Health);
        ship.ani_damage = Prefab("ani_damage");
        Contact(ship, Thing("item_dama"), "OnTriggerEnter2D");
        Assert.Equal(1, Count("ani_damage"));
        Contact(ship, Thing("bulet1_boss4"), "OnTriggerEnter2D");
        Run(Frame);
        Assert.Equal(7, ship.out_Health);
        Assert.Same(hud.health[7], hud._health.sprite);
        Assert.Same(hud.Coint[1], hud.coin.sprite);

        ship.out_Health = 2;
        Run(Frame);
        // At 2 health ship.health is shown. A bulet2_boss4 hit at 1 stops time and shows gameover,
        // and the ship is destroyed a frame later.
        Assert.True(ship.health.activeSelf);
        ship.out_Health = 1;
        Contact(ship, Thing("bulet2_boss4"), "OnTriggerEnter2D");
        Assert.Equal(0, Time.timeScale);
        Assert.True(ship.gameover.activeSelf);
        Run(Frame);
        Assert.True(ship == null);
    }

    [Fact]
    public void HoldingFireShootsAtMostOncePerTimeRate()
    {
        PlayerBay_Conltrol ship = Ship();
        ship.Attack_gun(true);
        Run(0.5f);
        // The first bullet leaves on the first frame; holding fire gives no second bullet within
        // 0.5 s, only one frame after, so shots are at least 0.5 s apart.
        Assert.Equal(1, Count("bulet_player"));
        Run(Frame);
        Assert.Equal(2, Count("bulet_player"));
    }

    static Boss4 FourthBoss()
    {
        Boss4 boss = Add<Boss4>("boss4", 10, 0);
        boss.speed = 2;
        boss.dan = 1;
        boss.miny.position = new Vector3(0, -1, 0);
        boss.maxy.position = new Vector3(0, 1, 0);
        boss.bulet1 = Engine.Prefab(Add<Bulet_boss4>("bulet1_boss4", 10, 0).gameObject);
        boss.bulet2 = Prefab("bulet2_boss4");
        boss.shoot_ani.SetActive(true);
        return boss;
    }

    [Fact]
    public void FourthBossMovesFiresIsHurtByEverySecondShotDropsItemsAndDies()
    {
        Boss4 boss = FourthBoss();
        Image bar = Bar(out Sprite[] sprites, 28);
        Health_boss4 health = bar.gameObject.AddComponent<Health_boss4>();
        health.health = bar;
        health.Health = sprites;
        Run(1);
        // Bounds are y = -1 and 1; after one second the boss has reversed and is moving down.
        Assert.True(boss.speed < 0);
        float top = boss.transform.position.y;
        Run(Frame);
        Assert.True(boss.transform.position.y < top);
        // Far past a bound, the boss heads back in rather than turning at every check.
        boss.transform.position = new Vector3(10, -5, 0);
        Run(2.5f);
        Assert.True(boss.transform.position.y > -3);

        boss.Gun();
        Run(2 * Frame);
        Assert.True(GameObject.FindGameObjectWithTag("bulet1_boss4").transform.position.x < 10);

        boss.Health = 21;
        GameObject shot = Thing("bulet_player");
        Contact(shot, boss, "OnTriggerEnter2D");
        // Player shots count in pairs: the first leaves 21, and the second takes one, showing
        // coin1 and the bar's sprites[20]. Lowering health to 14, 9 and 7 then shows coin2, damage
        // and coin3.
        Assert.Equal(21, boss.Health);
        Contact(shot, boss, "OnTriggerEnter2D");
        Run(Frame);
        Assert.Equal(20, boss.Health);
        Assert.True(boss.coin1.activeSelf && !boss.coin2.activeSelf);
        Assert.Same(sprites[20], bar.sprite);
        foreach (int drop in new[] { 14, 9, 7 })
        {
            boss.Health = drop;
            Run(Frame);
        }
        Assert.True(boss.coin2.activeSelf && boss.damage.activeSelf && boss.coin3.activeSelf);

        Assert.True(boss.shoot_ani.activeSelf);
        Run(8 - 2 * Frame);
        Assert.False(boss.shoot_ani.activeSelf);
        boss.Health = 0;
        Run(Frame);
        Assert.Equal("Boss4_Dead", Animator(boss).playing);
    }

    [Fact]
    public void FourthBossSwitchesBulletTypeEverySevenShots()
    {
        Boss4 boss = FourthBoss();
        Run(Frame);
        for (int shot = 0; shot < 14; shot++)
        {
            boss.Gun();
            Run(Frame);
        }
        // Fourteen shots split seven and seven between bulet1 and bulet2. The fifteenth is bulet1
        // again and is counted with no frame run, so Gun spawns at once.
        Assert.Equal(7, Count("bulet1_boss4"));
        Assert.Equal(7, Count("bulet2_boss4"));
        boss.Gun();
        Assert.Equal(8, Count("bulet1_boss4"));
    }
}
