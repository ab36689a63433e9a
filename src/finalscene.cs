/*
 * End-of-level screen: Start shows the win or lose panel from PauseSetting.winsc, and the button
 * handlers restart, retry, advance or return to the menu. Each handler resets Time.timeScale to 1
 * before loading a scene. PlayerPrefs SoundOnOff sets the audio: 0 plays the click sound and
 * unpauses the listener, and 1 pauses it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using admob;

public class finalscene : MonoBehaviour
{

    public AudioSource button;
    /// <summary>
    /// Static, so it keeps its value across scene loads; it is set true only when MainMenu shows an
    /// interstitial.
    /// </summary>
    public static bool AdmobSplash = false;
    // Use this for initialization
    public GameObject winpanel, losepanel;
    void Start ()
    {
        if (PauseSetting.winsc == true)
        {

            winpanel.SetActive(true);
        }
        if (PauseSetting.winsc == false)
        {

            losepanel.SetActive(true);
        }




    }
	public void Restart()
    {
        if (PlayerPrefs.GetInt("SoundOnOff") == 0)
        {
            button.Play();
        }

        AudioListener.volume = 1;
        Time.timeScale = 1;

        Application.LoadLevel(Application.loadedLevel);


        if (PlayerPrefs.GetInt("SoundOnOff") == 0)
        {


            AudioListener.pause = false;
        }

        else if (PlayerPrefs.GetInt("SoundOnOff") == 1)
        {


            AudioListener.pause = true;
        }
        Application.LoadLevel("Game4");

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

        AudioListener.volume = 1;
        Time.timeScale = 1;


        // Decrements the saved LevelNumber before loading Game4; for example, 4 becomes 3.
        PlayerPrefs.SetInt("LevelNumber", PlayerPrefs.GetInt("LevelNumber") - 1);

        Application.LoadLevel("Game4");

    }

    void time12()
    {




        Time.timeScale = 1;
    }

    /// <summary>
    /// Sets the static PauseSetting.levelbool and Bus_Selection.win flags and sets
    /// DestroyBackground to 1 alongside loading PlayScreen1.
    /// </summary>
    public void NextButton()
    {
        Time.timeScale = 1;
        Application.LoadLevel("PlayScreen1");


        PauseSetting.levelbool = true;
        if (PlayerPrefs.GetInt("SoundOnOff") == 0)
        {

            button.Play();
            AudioListener.volume = 1;
        }




        PlayerPrefs.SetInt("DestroyBackground", 1);

        //for Nexlevel Code

        Bus_Selection.win = true;
        PauseSetting.levelbool = true;






          



     



    }
  
  
    public void MainMenu()
    {
        if (PlayerPrefs.GetInt("SoundOnOff") == 0)
        {

            button.Play();
            AudioListener.volume = 1;
        }


      



        Time.timeScale = 1;


        PlayerPrefs.SetInt("DestroyBackground", 1);
     
        Application.LoadLevel("Loading");
        
        // With ADSUNLOCK at 0, an interstitial is shown only if one is ready, and a new one is
        // requested right after it.
        if (PlayerPrefs.GetInt("ADSUNLOCK") == 0)
        {
            if (Admob.Instance().isInterstitialReady())
            {
                Admob.Instance().showInterstitial();
                Admob.Instance().loadInterstitial();
                AdmobSplash = true;
            }
        }

    }




    // Update is called once per frame
    void Update ()
    {
	
	}
}
