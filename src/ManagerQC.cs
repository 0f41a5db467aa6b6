/*
 * Keeps a rewarded video ad loading through the Google Mobile Ads plugin. Start stores the shared
 * instance and requests the first ad. Each close removes the three handlers and requests again. A
 * granted reward calls Player_Controller.Instance.checkEndShowVideo.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using System;

public class ManagerQC : MonoBehaviour
{
    public static ManagerQC instance;
    public RewardBasedVideoAd rewardBasedVideo;
    
    void Start()
    {
        instance = this;
        rewardBasedVideo = RewardBasedVideoAd.Instance;
       
        RequestRewardedVideo();
    }
    public void RequestRewardedVideo()
    {
        
        string adUnitId = string.Empty;
        AdRequest request = new AdRequest.Builder().Build();
        rewardBasedVideo.LoadAd(request, adUnitId);
        rewardBasedVideo.OnAdLoaded += HandleVideoLoaded;
        rewardBasedVideo.OnAdClosed += HandleVideoClosed;
        rewardBasedVideo.OnAdRewarded += HandleAdRewarded;
    }
    public void HandleVideoLoaded(object sender, EventArgs eventArgs)
    {
    }

    void HandleVideoClosed(object sender, EventArgs eventArgs)
    {
        // Removing the handlers before RequestRewardedVideo adds them again keeps each handler
        // registered once for each request.
        rewardBasedVideo.OnAdLoaded -= HandleVideoLoaded;
        rewardBasedVideo.OnAdClosed -= HandleVideoClosed;
        rewardBasedVideo.OnAdRewarded -= HandleAdRewarded;
        RequestRewardedVideo();
    }

    void HandleAdRewarded(object sender, Reward reward)
    {
        Player_Controller.Instance.checkEndShowVideo();
    }
}
