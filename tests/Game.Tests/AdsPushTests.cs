/*
 * Exercises the reward video, banner and interstitial adverts, the remove-ads purchase, push
 * registration and notification taps against a simulated engine. Each test calls TestGame.Start,
 * attaches the component under test to an object under the "Main" root (or the "IAP" root for the
 * purchase handler), advances frames where needed with Host.Run or Engine.Step, and then checks
 * tokens, request counters, HTTP traffic or Engine.OpenedUrls. Every test ends by asserting
 * Engine.Exceptions is empty, so an exception the engine recorded during a frame still fails it.
 * The registration test changes the static vg_interstitial.houseadslink and restores it in
 * finally.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using WelbeVel.Adverts.RewardAds;
using WelbeVel.HorseBraiding.SaveLoad;
using WelbeVel.Modules.IAP.Services;
using WelbeVel.Modules.IAP.Views;
using WelbeVel.Modules.PersistantData.Config;
using Xunit;

public class AdsPushTests
{
    /// <summary>
    /// SetActive runs before parenting, so an object made inactive stays inactive once attached
    /// under the "Main" root.
    /// </summary>
    static GameObject Child(string name, bool active = true)
    {
        var go = new GameObject(name);
        go.SetActive(active);
        go.transform.SetParent(Host.Roots["Main"].transform);
        return go;
    }

    // The scene's video button, wired to RewardAdvert.ShowRewardAdvert.
    static RewardAdvert RewardButton(out Button button)
    {
        // The object starts inactive so that _text and _errorNotification are assigned before it
        // is activated, and any callback run on activation already sees them.
        var go = Child("RewardVideo", false);
        var advert = go.AddComponent<RewardAdvert>();
        advert._text = go.AddComponent<Text>();
        advert._errorNotification = Child("VideoError", false);
        button = go.AddComponent<Button>();
        button.onClick.AddListener(advert.ShowRewardAdvert);
        go.SetActive(true);
        Host.Run(1);
        return advert;
    }

    [Fact]
    public void FinishedVideoAddsTokensShowsAndSavesThem()
    {
        TestGame.Start();
        int before = Persistance.GetTokens();
        Button button;
        var advert = RewardButton(out button);
        Advertisement.SetReady(advert.zoneID, true);

        Pointer.Click(button.gameObject);

        Assert.Equal(before + advert.rewardTokens, Persistance.GetTokens());
        Assert.Equal((before + advert.rewardTokens).ToString(), advert._text.text);
        Assert.False(advert._errorNotification.activeSelf);
        // Wiping the tokens in memory and then reloading shows that the reward was saved, not just
        // held in memory.
        Persistance.RemoveTokens(Persistance.GetTokens());
        Assert.True(Persistance.LoadGame());
        Assert.Equal(before + advert.rewardTokens, Persistance.GetTokens());
        Assert.Empty(Engine.Exceptions);
    }

    /// <summary>
    /// Each row gives readiness, the show result and whether the error shows: a skipped or failed
    /// show pays nothing and shows no error, while an unready zone shows the error even though the
    /// result would be Finished.
    /// </summary>
    [Theory]
    [InlineData(true, ShowResult.Skipped, false)]
    [InlineData(true, ShowResult.Failed, false)]
    [InlineData(false, ShowResult.Finished, true)]
    public void SkippedFailedOrMissingVideoGivesNothing(bool ready, ShowResult result, bool errorShown)
    {
        TestGame.Start();
        int before = Persistance.GetTokens();
        Button button;
        var advert = RewardButton(out button);
        Advertisement.SetReady(advert.zoneID, ready);
        Advertisement.NextResult = result;

        Pointer.Click(button.gameObject);

        Assert.Equal(before, Persistance.GetTokens());
        Assert.Equal(before.ToString(), advert._text.text);
        Assert.Equal(errorShown, advert._errorNotification.activeSelf);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void BannerShowsAtStartAndBoughtAdRemovalStopsInterstitials()
    {
        TestGame.Start();
        Child("Banner").AddComponent<ShowBanner>();
        var system = Child("AdSystem").AddComponent<WelbeVelSystem>();
        int requested = 0;
        system.OnAdRequested += () => requested++;
        // One frame lets ShowBanner start, which gives exactly one banner request.
        Host.Run(1);
        Assert.Equal(1, AdsHandler.Instance.BannerRequests);

        // One ShowAd both counts one interstitial request and raises OnAdRequested once.
        system.ShowAd();
        Assert.Equal(1, AdsHandler.Instance.InterstitialRequests);
        Assert.Equal(1, requested);

        // The shipped remove-ads pack paid through the billing, as the IAP context's coin-pack handler hears it.
        var handler = new GameObject("CoinPacks");
        // The handler goes under the "IAP" root and gets one frame to start before the purchase is
        // reported to it.
        handler.transform.SetParent(Host.Roots["IAP"].transform);
        handler.AddComponent<CurrencyHandlerView>();
        Host.Run(1);
        InAppBilling.ReportPaid("remove_ads");

        Assert.True(WelbeVelSystem.IsAdRemovalBought);
        Assert.Equal(1, PlayerPrefs.GetInt("AdRemoval_Key"));
        // After the purchase, a second ShowAd leaves both counts at 1: it neither requests an
        // interstitial nor raises the event.
        system.ShowAd();
        Assert.Equal(1, AdsHandler.Instance.InterstitialRequests);
        Assert.Equal(1, requested);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void RegistrationSendsTheCodeToTheGameServer()
    {
        int port;
        // Binding port 0 lets the OS pick a free port; the probe is stopped so that HttpListener
        // can take that port.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        var server = new HttpListener();
        server.Prefixes.Add("http://127.0.0.1:" + port + "/");
        server.Start();
        string link = vg_interstitial.houseadslink;
        try
        {
            vg_interstitial.houseadslink = "http://127.0.0.1:" + port;
            // The listener starts waiting before the game starts, so a request sent on the first
            // frames is still caught.
            var request = server.GetContextAsync();
            TestGame.Start();
            Child("Push").AddComponent<NativeGCMListener>();
            // Frames are pumped with short sleeps until the request arrives or 10 seconds pass;
            // the assert below then reports a timeout.
            DateTime deadline = DateTime.UtcNow.AddSeconds(10);
            while (!request.IsCompleted && DateTime.UtcNow < deadline)
            {
                Engine.Step();
                Thread.Sleep(5);
            }
            Assert.True(request.IsCompleted, "no request reached the game server");
            HttpListenerContext context = request.Result;
            // Closing the response completes the game's request.
            context.Response.Close();

            Assert.Equal("/androidpush.php", context.Request.Url.AbsolutePath);
            Assert.Equal("reg-" + SystemInfo.deviceUniqueIdentifier, context.Request.QueryString["savedevicecode"]);
            Assert.Equal(vg_interstitial.GBundleId, context.Request.QueryString["bid"]);
            Assert.Equal(SystemInfo.deviceUniqueIdentifier, context.Request.QueryString["deviceid"]);
            Assert.Empty(Engine.Exceptions);
        }
        finally
        {
            vg_interstitial.houseadslink = link;
            server.Close();
        }
    }

    [Fact]
    public void TappedNotificationOpensItsLinkOrTheStorePage()
    {
        TestGame.Start();
        Child("Notifications").AddComponent<NativeNotificationListener>();

        // Only the first two taps open something: an openurl link opens as given, and an opengame
        // package becomes a store details link. Openurl with no actioninfo, and a payload with no
        // action, open nothing, so exactly two URLs are expected, in order.
        NativeNotificationAgent.RaiseClicked(new Dictionary<string, string> { { "action", "openurl" }, { "actioninfo", "http://127.0.0.1/news" } });
        NativeNotificationAgent.RaiseClicked(new Dictionary<string, string> { { "action", "opengame" }, { "actioninfo", "com.example.other" } });
        NativeNotificationAgent.RaiseClicked(new Dictionary<string, string> { { "action", "openurl" } });
        NativeNotificationAgent.RaiseClicked(new Dictionary<string, string> { { "title", "Hello" } });

        Assert.Equal(new[] { "http://127.0.0.1/news", "market://details?id=com.example.other" }, Engine.OpenedUrls);
        Assert.Empty(Engine.Exceptions);
    }
}
