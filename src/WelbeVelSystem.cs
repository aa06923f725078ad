/*
 * Shows ads unless ad removal is recorded in PlayerPrefs, and raises OnAdRequested after each ad
 * load request.
 */
using System;
using UnityEngine;
using WelbeVel.Modules.Ads.Config;

public class WelbeVelSystem : MonoBehaviour , IShowAd
{
    const string ADREMOVAL_KEY = "AdRemoval_Key";

    public static bool IsAdRemovalBought
    {
        get
        {
            // A missing key defaults to 0, meaning not bought; any nonzero value counts as bought.
            return PlayerPrefs.GetInt(ADREMOVAL_KEY, new int()) == 0? false : true;
        }
        set
        {
            PlayerPrefs.SetInt(ADREMOVAL_KEY, value ? 1 : 0);
        }
    }

    public event Action OnAdRequested;
    public void ShowAd()
    {
        if(IsAdRemovalBought)
            return;

        AdsHandler.Instance.LoadAd(); 

        // Raised only when an ad load was actually requested.
        onAdRequested();
    }

    private void onAdRequested()
    {
        if(OnAdRequested != null)
        {
            OnAdRequested();
        }
    }
}
