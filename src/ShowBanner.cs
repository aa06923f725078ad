using UnityEngine;

/// <summary>
/// Shows the banner advert when the object starts
/// </summary>
public class ShowBanner : MonoBehaviour
{
    void Start()
    {
        AdsHandler.Instance.ShowBannerAd();
    }
}
