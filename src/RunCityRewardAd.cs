/*
 * Plays rewarded videos from the shared RewardBasedVideoAd instance. Start registers the handlers
 * and loads a video. Each ShowFor method picks which transform will receive RewardedWatched and
 * then shows a loaded video. While a show started here is playing, watchState is 1. The first
 * reward or close event sets it to 2 and requests the next video.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class RunCityRewardAd : MonoBehaviour
{
    /// <summary>
    /// These are the reward receivers for the home, shop and continue screens.
    /// </summary>
    public Transform fideo, shop,cont;

    private RewardBasedVideoAd rewardBasedVideo;
    /// <summary>
    /// watchState is 0 before any show, 1 while a show is playing, and 2 once that show has been
    /// handled.
    /// </summary>
    int watchState;
    Transform vidRec;

    void Start()
    {
        ReqRewardVideo();
    }

    public void ReqRewardVideo()
    {
        this.rewardBasedVideo = RewardBasedVideoAd.Instance;
        // This runs after every finished video, so the handlers are removed before they are added
        // and each instance holds one pair; OnDestroy removes them.
        this.rewardBasedVideo.OnAdRewarded -= this.HandleRewardBasedVideoRewarded;
        this.rewardBasedVideo.OnAdClosed -= this.HandleRewardBasedVideoClosed;
        this.rewardBasedVideo.OnAdRewarded += this.HandleRewardBasedVideoRewarded;
        this.rewardBasedVideo.OnAdClosed += this.HandleRewardBasedVideoClosed;

        RequestRewardBasedVideo();
    }

    void OnDestroy()
    {
        RewardBasedVideoAd.Instance.OnAdRewarded -= this.HandleRewardBasedVideoRewarded;
        RewardBasedVideoAd.Instance.OnAdClosed -= this.HandleRewardBasedVideoClosed;
    }

    void RequestRewardBasedVideo()
    {
        string adUnitId = "YOUR_REWARDED_AD_UNIT_ID";

        AdRequest request = new AdRequest.Builder()
            .TagForChildDirectedTreatment(false)
            .Build();
        this.rewardBasedVideo.LoadAd(request, adUnitId);
    }

    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        // Closing without a reward still reloads but sends no RewardedWatched. Whichever event
        // arrives first sets watchState to 2, so the other event is ignored.
        if (watchState == 1) { watchState = 2; ReqRewardVideo(); }
    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        // The receiver is the transform chosen by the last ShowFor call, for example fideo after
        // ShowForHome.
        if (watchState == 1) { watchState = 2; vidRec.SendMessage("RewardedWatched"); ReqRewardVideo(); }
    }

    public void ShowForHome()
    {
        vidRec = fideo;
        // If nothing is loaded, vidRec still changes but no video is shown and watchState keeps
        // its value.
        if (this.rewardBasedVideo.IsLoaded()) { watchState = 1; this.rewardBasedVideo.Show(); }
    }
    public void ShowForShop()
    {
        vidRec = shop;
        if (this.rewardBasedVideo.IsLoaded()) { watchState = 1; this.rewardBasedVideo.Show(); }
    }
    public void ShowForContinue()
    {
        vidRec = cont;
        if (this.rewardBasedVideo.IsLoaded()) { watchState = 1; this.rewardBasedVideo.Show(); }
    }
    public void ShowForPack()
    {
        // This receiver is the root's "shop" child, found by name rather than taken from the shop
        // field.
        vidRec = shop.root.Find("shop");
        if (this.rewardBasedVideo.IsLoaded()) { watchState = 1; this.rewardBasedVideo.Show(); }
    }
}
