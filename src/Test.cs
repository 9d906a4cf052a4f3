/*
 * Drives a Tapdaq ad test: Start initialises the SDK, and once its config loads, a large 1x1
 * native ad is requested for the "overall" tag. When that ad becomes available, ShowAd fetches it,
 * puts its texture into nativeAdImage and reports an impression. The other public methods load or
 * show interstitial, tagged video and rewarded video ads.
 */
using UnityEngine;
using Tapdaq;
using UnityEngine.UI;

public class Test : MonoBehaviour
{
    public Image nativeAdImage;

    private  Sprite nativeAdSprite;

    private TDNativeAd ad;
    // Use this for initialization
    void Start()
    {
        Tapdaq.AdManager.Init();
    }


    void OnEnable()
    {
        // Handlers are attached here and detached in OnDisable, so a disabled object stops
        // reacting to SDK events.
        TDCallbacks.TapdaqConfigLoaded += LoadConfig;
        TDCallbacks.AdAvailable += AdAvailable;
    }

    void OnDisable()
    {
        TDCallbacks.TapdaqConfigLoaded -= LoadConfig;
        TDCallbacks.AdAvailable -= AdAvailable;
    }

    private void LoadConfig(string str)
    {
        LoadAd();
    }

    void AdAvailable(TDAdEvent e)
    {
        // Only native ads for the "overall" tag trigger ShowAd, and other ad types or tags are
        // ignored.
        if (e.adType.Equals("NATIVE_AD") && e.tag.Equals("overall"))
        {
            ShowAd();
        }
    }

    public void LoadAd()
    {
        Tapdaq.AdManager.LoadNativeAdvertForTag("overall", TDNativeAdType.TDNativeAdType1x1Large);
    }

    public void ShowAd()
    {
        ad = Tapdaq.AdManager.GetNativeAd(TDNativeAdType.TDNativeAdType1x1Large, "overall");
        ad.LoadTexture((obj) =>
        {
            if (ad != null)
            {
                // The sprite covers the whole texture, with its pivot at the centre.
                nativeAdSprite = Sprite.Create(ad.texture, new Rect(0, 0, ad.texture.width, ad.texture.height), Vector2.one * 0.5f);
                nativeAdImage.sprite = nativeAdSprite;

                Tapdaq.AdManager.SendNativeImpression(ad);
            }
        });
    }
    public void ClickNativeAd()
    {
        Tapdaq.AdManager.SendNativeClick(ad);
    }

    public void ClickLoadStatic()
    {
        Tapdaq.AdManager.LoadInterstitial();
    }

    public void ClickLoadVideo()
    {
        Tapdaq.AdManager.LoadVideoWithTag("advert");
    }

    public void ClickLoadRewardedVideo()
    {
        Tapdaq.AdManager.LoadRewardedVideo();
    }

    public void ShowStatic()
    {
        Tapdaq.AdManager.ShowInterstitial();
    }
    public void ShowVideo()
    {
        Tapdaq.AdManager.ShowVideo("advert");
    }
    public void ShowRewardedVideo()
    {
        Tapdaq.AdManager.ShowRewardVideo();
    }

}
