// Stand-in for the ConsoliAds ad SDK: ad services are not rebuilt here. It shows no ad; it prints
// the placement asked for and remembers it.
using System;
using System.Collections.Generic;

public class ConsoliAds
{
    public static ConsoliAds Instance { get; } = new ConsoliAds();

    /// <summary>The placements asked for, in order: "interstitial N" or "rewarded N".</summary>
    public readonly List<string> Shown = new List<string>();

    public void ShowInterstitial(int placement) => Ask("interstitial " + placement);
    public void ShowRewardedVideo(int placement) => Ask("rewarded " + placement);

    void Ask(string what)
    {
        Shown.Add(what);
        Console.WriteLine("ad: " + what);
    }
}
