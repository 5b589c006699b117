/*
 * Holds the names used for banner, video and rewarded-video ads.
 */
using UnityEngine;
static class Ads
{
    public static string BANNERID = "banner";
    public static string VIDEOAD = "video";
    public static string REWARDED = "rewardedVideo";
}
