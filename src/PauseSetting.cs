/*
 * Handles the in-race pause, settings and end-of-race buttons. It couples Time.timeScale, the
 * sound preference "SoundOnOff" (0 on, 1 off) and ads: an Admob banner named "defaultBanner" plus
 * interstitials from Unity Ads, Heyzap or Admob. Scene changes go through Application.LoadLevel.
 * The static flags winsc, levelbool and AdmobSplash keep their values across scene loads, unlike
 * instance fields.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using admob;
using UnityEngine.Advertisements;
using Heyzap;
public class PauseSetting : MonoBehaviour
{

    public Canvas pauseCanvas;
    public Canvas mobile;
    public AudioSource button;
    public static bool AdmobSplash = false;
    public GameObject settin;
    public GameObject settin2;
    public GameObject soundon;
    public GameObject soundoff;
    public GameObject loading;
    public static bool winsc = false;
    /// <summary>
    /// Per-instance guard, so continwin and continfal show at most one ad round while this object
    /// exists.
    /// </summary>
    bool adsShown = false;

    void Update()
    {

    }

    void Start()
    {
        // An "ADSUNLOCK" value of 0 means ads are enabled; this key gates every banner in this
        // class except those in continwin and continfal.
        if (PlayerPrefs.GetInt("ADSUNLOCK") == 0)
        {
            Admob.Instance().showBannerRelative(AdSize.Banner, AdPosition.TOP_LEFT, 0, "defaultBanner");
        }
        AudioListener.volume = 1.0f;
        // 0 unpauses audio and 1 pauses it; any other value leaves AudioListener.pause as it was.
        if (PlayerPrefs.GetInt("SoundOnOff") == 0)
        {
            AudioListener.pause = false;
        }
        else if (PlayerPrefs.GetInt("SoundOnOff") == 1)
        {
            AudioListener.pause = true;
        }
    }
    //Setting
    public void setting()
    {
        // settin2 simply follows settin's current state, so both panels open or close together.
        if (settin.activeInHierarchy)
        {
            settin.SetActive(false);
            settin2.SetActive(false);
        }
        else if (!settin.activeInHierarchy)
        {
            settin.SetActive(true);
            settin2.SetActive(true);
        }
    }
    public void settingback()
    {
        settin.SetActive(false);
        Time.timeScale = 1.0f;
    }
    //Pause
    public void pause()
    {
        if (PlayerPrefs.GetInt("SoundOnOff") == 0)
        {
            button.Play();
        }
        // The pause canvas appears at once, and pausead stops time half a second later through
        // Invoke; Resume cancels that call.
        pauseCanvas.enabled = true;
        Invoke("pausead", 0.5f);
    }
    public void pausead()
    {
        // Leaves a tiny nonzero scale, so scaled time still advances, just very slowly.
        Time.timeScale = 0.000001f;
        if (PlayerPrefs.GetInt("ADSUNLOCK") == 0)
        {
            Admob.Instance().showBannerRelative(AdSize.MediumRectangle, AdPosition.TOP_RIGHT, 0, "defaultBanner");
        }
    }
    public void tim()
    {
    }
    public void Restart()
    {
        if (PlayerPrefs.GetInt("SoundOnOff") == 0)
        {
            button.Play();
        }
        AudioListener.volume = 1.0f;
        Time.timeScale = 1.0f;
        // The coroutine does not delay the lines that follow. The level load takes effect at the
        // end of the frame, so the audio and banner steps below still run first.
        StartCoroutine(WaitTwoSeconds());
        Application.LoadLevel(Application.loadedLevel);
        if (PlayerPrefs.GetInt("SoundOnOff") == 0)
        {
            AudioListener.pause = false;
        }
        else if (PlayerPrefs.GetInt("SoundOnOff") == 1)
        {
            AudioListener.pause = true;
        }
        if (PlayerPrefs.GetInt("ADSUNLOCK") == 0)
        {
            Admob.Instance().removeBanner("defaultBanner");
            Admob.Instance().showBannerRelative(AdSize.Banner, AdPosition.TOP_LEFT, 0, "defaultBanner");
        }
    }
    public void Restart1()
    {
        if (PlayerPrefs.GetInt("SoundOnOff") == 0)
        {
            AudioListener.pause = false;
        }
        else if (PlayerPrefs.GetInt("SoundOnOff") == 1)
        {
            AudioListener.pause = true;
        }
        if (PlayerPrefs.GetInt("SoundOnOff") == 0)
        {
            button.Play();
        }
        AudioListener.volume = 1.0f;
        Time.timeScale = 1.0f;
        StartCoroutine(WaitTwoSeconds());
        // Saves the level number one lower before reloading, so 5 becomes 4.
        PlayerPrefs.SetInt("LevelNumber", PlayerPrefs.GetInt("LevelNumber") - 1);
        Application.LoadLevel(Application.loadedLevel);
        if (PlayerPrefs.GetInt("ADSUNLOCK") == 0)
        {
            Admob.Instance().removeBanner("defaultBanner");
            Admob.Instance().showBannerRelative(AdSize.Banner, AdPosition.TOP_LEFT, 0, "defaultBanner");
        }
    }
    //Resume
    public void Resume()
    {
        if (PlayerPrefs.GetInt("SoundOnOff") == 0)
        {
            AudioListener.pause = false;
        }
        else if (PlayerPrefs.GetInt("SoundOnOff") == 1)
        {
            AudioListener.pause = true;
        }
        if (PlayerPrefs.GetInt("SoundOnOff") == 0)
        {
            button.Play();
        }
        AudioListener.volume = 1.0f;
        // A pause still within its half-second delay must not stop time after the resume.
        CancelInvoke("pausead");
        Time.timeScale = 1.0f;

        pauseCanvas.enabled = false;
        if (PlayerPrefs.GetInt("ADSUNLOCK") == 0)
        {
            Admob.Instance().removeBanner("defaultBanner");
            Admob.Instance().showBannerRelative(AdSize.Banner, AdPosition.TOP_LEFT, 0, "defaultBanner");
        }
    }
    private void time12()
    {
        Time.timeScale = 1.0f;
    }
    /// <summary>
    /// Sets the static levelbool and Bus_Selection.win flags and the "DestroyBackground"
    /// preference, which survive the switch to "PlayScreen1".
    /// </summary>
    public void NextButton()
    {
        Time.timeScale = 1.0f;
        StartCoroutine(WaitTwoSeconds());
        Application.LoadLevel("PlayScreen1");
        levelbool = true;
        if (PlayerPrefs.GetInt("SoundOnOff") == 0)
        {
            button.Play();
            AudioListener.volume = 1.0f;
        }
        PlayerPrefs.SetInt("DestroyBackground", 1);
        Bus_Selection.win = true;
    }
    public void continwin()
    {

        winsc = true;
        Invoke("scene1", 2f);
        loading.SetActive(true);
        print("level numb 1111111111111       " + (PlayerPrefs.GetInt("LevelNumber") - 1));
        print("level numb 2222222222       " + (PlayerPrefs.GetInt("LevelNumber1") - 1));
        // Shows ads only when both stored level numbers minus one are even and no ad has shown
        // yet. LevelNumber 3 and LevelNumber1 1 give 2 and 0, so ads show; LevelNumber 4 does not.
        if ((PlayerPrefs.GetInt("LevelNumber") - 1) % 2 == 0 && (PlayerPrefs.GetInt("LevelNumber1") - 1) % 2 == 0 && adsShown == false)
        {
            // Reads the lowercase "adsunlock" key, which PlayerPrefs treats as separate from
            // "ADSUNLOCK". It then tries Unity Ads first, then Heyzap, then Admob.
            if (PlayerPrefs.GetInt("adsunlock") == 0)
            {
                if (Advertisement.IsReady())
                {
                    Advertisement.Show();
                }
                else if (HZInterstitialAd.IsAvailable())
                {
                    HZInterstitialAd.fetch();
                    HZInterstitialAd.show();
                }
                else if (Admob.Instance().isInterstitialReady())
                {
                    Admob.Instance().showInterstitial();
                    Admob.Instance().loadInterstitial();
                }
                Admob.Instance().showBannerRelative(AdSize.MediumRectangle, AdPosition.TOP_LEFT, 0, "defaultBanner");
            }
            Admob.Instance().showBannerRelative(AdSize.MediumRectangle, AdPosition.TOP_LEFT, 0, "defaultBanner");
            adsShown = true;
        }
    }
    /// <summary>
    /// Called by Invoke two seconds after continwin or continfal.
    /// </summary>
    void scene1()
    {
        Application.LoadLevel("GAME5");
    }
    /// <summary>
    /// Zeroes one level counter, chosen by "env", before the ad test. That makes the zeroed value
    /// even, so that part of the test passes.
    /// </summary>
    public void continfal()
    {
        if (PlayerPrefs.GetInt("env") == 1)
        {
            PlayerPrefs.SetInt("LevelNumber1", 0);
        }
        if (PlayerPrefs.GetInt("env") == 2)
        {
            PlayerPrefs.SetInt("LevelNumber", 0);
        }
        winsc = false;
        Invoke("scene1", 2f);
        loading.SetActive(true);
        print("level numb 1111111111111       " + PlayerPrefs.GetInt("LevelNumber"));
        print("level numb 2222222222       " + PlayerPrefs.GetInt("LevelNumber1"));
        Debug.Log(" end can11111111111111");
        // Unlike continwin, this tests the raw values and tries Heyzap before Unity Ads.
        if (PlayerPrefs.GetInt("LevelNumber") % 2 == 0 && PlayerPrefs.GetInt("LevelNumber1") % 2 == 0 && adsShown == false)
        {
            if (PlayerPrefs.GetInt("adsunlock") == 0)
            {
                if (HZInterstitialAd.IsAvailable())
                {
                    HZInterstitialAd.fetch();
                    HZInterstitialAd.show();
                }
                else if (Advertisement.IsReady())
                {
                    Advertisement.Show();
                }
                else if (Admob.Instance().isInterstitialReady())
                {
                    Admob.Instance().showInterstitial();
                    Admob.Instance().loadInterstitial();
                }
                Admob.Instance().showBannerRelative(AdSize.MediumRectangle, AdPosition.TOP_LEFT, 0, "defaultBanner");
            }
            Admob.Instance().showBannerRelative(AdSize.MediumRectangle, AdPosition.TOP_LEFT, 0, "defaultBanner");
            adsShown = true;
        }
    }
    public void MainMenu()
    {
        if (PlayerPrefs.GetInt("SoundOnOff") == 0)
        {
            button.Play();
            AudioListener.volume = 1.0f;
        }
        Time.timeScale = 1.0f;
        StartCoroutine(WaitTwoSeconds());
        PlayerPrefs.SetInt("DestroyBackground", 1);
        Application.LoadLevel("Loading");
        if (PlayerPrefs.GetInt("ADSUNLOCK") == 0)
        {
            if (Admob.Instance().isInterstitialReady())
            {
                Admob.Instance().showInterstitial();
                Admob.Instance().loadInterstitial();
                // AdmobSplash turns true only when an Admob interstitial was actually shown here.
                AdmobSplash = true;
            }
        }
    }
    public void YesBtn()
    {
        if (PlayerPrefs.GetInt("SoundOnOff") == 0)
        {
            button.Play();
        }
        Time.timeScale = 1.0f;
        StartCoroutine(WaitTwoSeconds());
        PlayerPrefs.SetInt("DestroyBackground", 1);
        Application.LoadLevel("PlayScreen1");
        AudioListener.volume = 1.0f;
    }
    /// <summary>
    /// Restores time and volume but loads no scene.
    /// </summary>
    public void NoBtn()
    {
        if (PlayerPrefs.GetInt("SoundOnOff") == 0)
        {
            button.Play();
        }
        StartCoroutine(WaitTwoSeconds());
        AudioListener.volume = 1.0f;
        Time.timeScale = 1.0f;
    }
    /// <summary>
    /// Only waits and does nothing afterwards, so starting it delays none of the callers.
    /// </summary>
    IEnumerator WaitTwoSeconds()
    {
        yield return new WaitForSeconds(2f);
    }
    public static bool levelbool = false;
}
