/*
 * Checks the rewarded video and AudioControl. ManagerQC requests a video when it starts, and each
 * shown video revives the hero at point_reset, restarts time and requests the next. AudioControl
 * plays and stops sounds by name and keeps one instance across a scene load.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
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

        // Showing the video grants the reward: time back to 1, hero moved to point_reset (3, 1),
        // and a new request, so two shows give three requests.
        video.Show();
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(3, hero.transform.position.x);
        Assert.Equal(1, hero.transform.position.y);
        Assert.Equal(2, video.requestCount);
        video.Show();
        Assert.Equal(3, video.requestCount);
    }

    [Fact]
    public void OpenSoundPlaysByNameLeavesAPlayingLoopAloneAndStopSoundStopsIt()
    {
        audio.OpenSound("jump3");
        Assert.True(Sound("jump3").isPlaying);
        Sound("jump3").time = 1;
        // OpenSound restarts jump3 from 0 but leaves music at 1 s because it is already playing.
        // After Menu loads, the extra AudioControl is destroyed and the first stays as Instance
        // with its sounds.
        audio.OpenSound("jump3");
        Assert.Equal(0, Sound("jump3").time);
        audio.OpenSound("music");
        Sound("music").time = 1;
        audio.OpenSound("music");
        Assert.Equal(1, Sound("music").time);
        audio.StopSound("music");
        Assert.False(Sound("music").isPlaying);

        AudioControl second = new GameObject().AddComponent<AudioControl>();
        SceneManager.LoadScene("Menu");
        Run(Frame);
        Assert.True(second == null);
        Assert.Same(audio, AudioControl.Instance);
        Assert.False(audio == null || Sound("music") == null);
    }
}
