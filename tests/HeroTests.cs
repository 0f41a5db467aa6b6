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
}
