/*
 * Covers scenery and props: a background that scrolls and then jumps to the camera, a strip that
 * scrolls and wraps, a box that drops after a delay, a wall that breaks, an object destroyed on a
 * timer, and a moving wall that carries the hero.
 */
using UnityEngine;
using Xunit;

public class PropsTests : Stage
{
    [Fact]
    public void BackgroundsScrollAndWrap()
    {
        Thing("MainCamera", 3, 4).AddComponent<Camera>();
        Bg2 bg = Add<Bg2>();
        bg.transform.position = new Vector3(-24, 0, 5);
        bg.speed = 10;
        song1 strip = Add<song1>("strip", -392, 0);
        strip.speed = 4;
        Run(Frame);
        // Both first-frame moves match one step of 0.0625 per unit of speed: 10 gives 0.625 left,
        // and 4 gives 0.25 right. On the next frame the background takes the camera's x and y (3,
        // 4) and keeps its own z of 5. Within three more frames the strip is back at -392.
        Assert.Equal(-24.625f, bg.transform.position.x);
        Assert.Equal(-391.75f, strip.transform.localPosition.x);
        Run(Frame);
        Assert.Equal("(3.00, 4.00, 5.00)", bg.transform.position.ToString());
        Run(3 * Frame);
        Assert.Equal(-392, strip.transform.localPosition.x);
    }

    [Fact]
    public void BoxFallsAfterItsDelayWallBreaksASecondAfterATouchAndTimedObjectsGo()
    {
        GameObject hero = Thing("Player");
        Boxx_Falling box = Add<Boxx_Falling>("box");
        box.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
        wall_destroy wall = Add<wall_destroy>("wall");
        Time_alive timed = Add<Time_alive>();
        timed.time_destroy = 2;
        Run(Frame);
        Contact(hero, box, "OnCollisionEnter2D");
        Contact(hero, wall, "OnCollisionEnter2D");
        // Contacts happen one frame in, so the box turns dynamic and the wall starts breaking at 1
        // s plus a frame. The box goes at 1.5 s plus a frame, and the two-second Time_alive object
        // at 2 s plus a frame.
        Run(1 - Frame);
        Assert.Equal(RigidbodyType2D.Kinematic, box.body_land.bodyType);
        Assert.Null(Animator(wall).playing);
        Run(Frame);
        Assert.Equal(RigidbodyType2D.Dynamic, box.body_land.bodyType);
        Assert.Equal("wall_destroy", Animator(wall).playing);
        Run(0.5f - Frame);
        Assert.False(box == null);
        Run(Frame);
        Assert.True(box == null);
        Run(0.5f - Frame);
        Assert.False(timed == null);
        Run(Frame);
        Assert.True(timed == null);
    }

    [Fact]
    public void MovingWallReversesAtItsMarksAndCarriesTheHero()
    {
        wall_moving wall = Add<wall_moving>("wall_moving");
        Player_Controller hero = Hero();
        Contact(hero, wall, "OnCollisionEnter2D");
        float start = wall.transform.position.x;
        float heroStart = hero.transform.position.x;
        Run(0.5f);
        // The wall covers 1 unit in 0.5 s and moves the hero the same amount while they touch;
        // after finish_moving it goes back, and after the exit the hero stays put.
        Assert.Equal(start + 1, wall.transform.position.x, 4);
        Assert.Equal(heroStart + 1, hero.transform.position.x, 4);
        Contact(wall, Thing("finish_moving"), "OnTriggerEnter2D");
        Run(0.5f);
        Assert.Equal(start, wall.transform.position.x, 4);
        Assert.Equal(heroStart, hero.transform.position.x, 4);
        Contact(hero, wall, "OnCollisionExit2D");
        Run(0.5f);
        Assert.Equal(heroStart, hero.transform.position.x, 4);
    }
}
