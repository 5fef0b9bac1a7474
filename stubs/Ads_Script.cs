// Stand-in for the full-screen ad service: it shows no ad, it only prints that one was asked for.
using System;

public class Ads_Script
{
    public static Ads_Script current = new Ads_Script();

    public void ShowFullScreenAd()
    {
        Console.WriteLine("ad: full-screen ad (stand-in, none shown)");
    }
}
