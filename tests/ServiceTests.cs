using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class ServiceTests : Stage
{
    [Fact]
    public void RewardedVideoIsRequestedAtStartAndItsRewardRevivesTheHero()
    {
        Player_Controller hero = Hero();
        hero.obj = hero.gameObject;
        hero.point_reset.position = new Vector3(3, 1, 0);
        Add<ManagerQC>();
        Run(Frame);
        RewardBasedVideoAd video = RewardBasedVideoAd.Instance;
        Assert.Equal(1, video.requestCount);

        hero.out_Health = 1;
        Contact(hero, Thing("attack_enemy"), "OnTriggerEnter2D");
        Assert.Equal(0, Time.timeScale);
        Assert.True(hero.gameover.activeSelf);
        Assert.Equal(1, MyAdvertisement.fullNormalRequests);

        video.Show();
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(3, hero.transform.position.x);
        Assert.Equal(1, hero.transform.position.y);
        Assert.Equal(2, video.requestCount);
        video.Show();
        Assert.Equal(3, video.requestCount);
    }
}
