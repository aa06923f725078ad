// Stand-in for the ad SDK's vg_interstitial settings: push sender ID, bundle ID and the game server's base link.
using System;

public class vg_interstitial
{
    public static string GAndroidPushNotId = "000000000000";
    public static string GBundleId = "com.example.game";

    // The game server points at this machine unless GAME_SERVER_LINK says otherwise.
    public static string houseadslink = Environment.GetEnvironmentVariable("GAME_SERVER_LINK") ?? "http://127.0.0.1:8080";
}
