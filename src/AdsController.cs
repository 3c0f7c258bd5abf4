/*
 * Keeps one persistent object that shows ads at fixed game moments through the ConsoliAds
 * singleton. Each public method passes its own slot number and does nothing once the stored
 * RemoveAds preference is nonzero.
 */
using UnityEngine;

public class AdsController : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so it stays null until this object's first frame; other scripts must not
    /// read it from their own Awake.
    /// </summary>
    public static AdsController _adsController;

	void Start () {
		_adsController = this;
	}

    void Awake()
    {
        // Keeps the object, and with it the static reference, alive across scene loads.
        DontDestroyOnLoad(gameObject);
    }

    public void MAIN_MENU()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so ads show until a nonzero RemoveAds
        // value is stored.
        if (PlayerPrefs.GetInt("RemoveAds") == 0)
        {
            ConsoliAds.Instance.ShowInterstitial(0);
        }
    }

    public void LOADING_1()
    {
        if (PlayerPrefs.GetInt("RemoveAds") == 0)
        {
            ConsoliAds.Instance.ShowInterstitial(1);
        }
    }

    public void LOADING_2()
    {
        if (PlayerPrefs.GetInt("RemoveAds") == 0)
        {
            ConsoliAds.Instance.ShowInterstitial(2);
        }
    }

    public void ON_PAUSE()
    {
        if (PlayerPrefs.GetInt("RemoveAds") == 0)
        {
            ConsoliAds.Instance.ShowInterstitial(3);
        }
    }

    public void ON_SUCCESS()
    {
        if (PlayerPrefs.GetInt("RemoveAds") == 0)
        {
            ConsoliAds.Instance.ShowInterstitial(4);
        }
    }

    public void ON_FAIL()
    {
        if (PlayerPrefs.GetInt("RemoveAds") == 0)
        {
            ConsoliAds.Instance.ShowInterstitial(5);
        }
    }

    public void REWARDED_VIDEO()
    {
        if (PlayerPrefs.GetInt("RemoveAds") == 0)
        {
            // Unlike the other methods, this requests a rewarded video in slot 6; no reward is
            // handled here.
            ConsoliAds.Instance.ShowRewardedVideo(6);
        }
    }

    public void ON_EXIT()
    {
        if (PlayerPrefs.GetInt("RemoveAds") == 0)
        {
            ConsoliAds.Instance.ShowInterstitial(7);
        }
    }

    public void ShowAd(string zone = "")
    {
    }

    public void SHOW_UNITY()
    {
        // Reuses the slot 4 interstitial of ON_SUCCESS, so it obeys the same RemoveAds check.
        ON_SUCCESS();
    }
}
