/*
 * Drives the level-select menu, with all state passed through PlayerPrefs. Start unlocks buttons
 * up to the furthest level reached, and Update keeps the car name label in step with "BusNumber".
 * Each LevelN handler saves "LevelNumber" and "TrackNumber" and fills the instruction panel for
 * that level's mode. race then loads the "Game" scene, so a level handler has to run first for the
 * saved numbers to match the chosen button. back only hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using admob;

public class LevelSetting : MonoBehaviour
{
    int LevelNumber;
    int lockNumb;
    int levelNumberDesert;
    int lockNumbDesert;
    /// <summary>
    /// btn and loc are indexed together: for each unlocked index a, Start enables btn[a] and hides
    /// loc[a], so the two arrays must list levels in the same order.
    /// </summary>
    public GameObject[] btn;
    public GameObject[] loc;
    public AudioSource button;
    public AudioSource RaceButton;
    /// <summary>
    /// Enabled by race just before the scene load begins.
    /// </summary>
    public Canvas loading;
    //instruction
    public GameObject instr;
    public Image mode;
    public Sprite clasmode;
    public Sprite knockmode;
    public Sprite timemode;
    public Sprite onemode;
    public Image lap;
    public Sprite laps;
    public Sprite knocks;
    public Sprite time;
    public Text lapknocktime;
    public Text racernum;
    public Text carname;
    public Image maps;
    public Sprite map1;
    public Sprite map2;
    public Sprite map3;
    public Text Descr;

    void Start()
    {
        // Raises the stored unlock count to the last chosen level, so progress never drops below
        // it: lockNumb 2 with LevelNumber 5 becomes 5, while lockNumb 7 with LevelNumber 5 stays
        // 7.
        if (PlayerPrefs.GetInt("lockNumb") < PlayerPrefs.GetInt("LevelNumber"))
        {
            PlayerPrefs.SetInt("lockNumb", PlayerPrefs.GetInt("LevelNumber"));
        }
        print("lock level " + PlayerPrefs.GetInt("LevelNumber"));
        print("lock " + PlayerPrefs.GetInt("lockNumb"));
        // Unlocks lockNumb − 1 entries: with lockNumb 4, a runs 0, 1, 2, giving three buttons.
        // With lockNumb 0 or 1 nothing is unlocked. btn and loc need at least lockNumb − 1
        // entries, or the indexing throws.
        for (int a = 0; a < PlayerPrefs.GetInt("lockNumb") - 1; a++)
        { 
            btn[a].GetComponent<Button>().interactable = true;
            loc[a].SetActive(false);
        }
        // Clears the "winning" flag, which CheckKnock's delayed scene load sets to 1.
        PlayerPrefs.SetInt("winning", 0);
    }
    void Update()
    {
        // Runs every frame, so a "BusNumber" changed elsewhere shows up at once. Values 0–4 map to
        // names, and any other value keeps the previous text.
        if (PlayerPrefs.GetInt("BusNumber") == 0)
        {
            carname.text = "Mercedes";
        }
        else if (PlayerPrefs.GetInt("BusNumber") == 1)
        {
            carname.text = "Shubert";
        }
        else if (PlayerPrefs.GetInt("BusNumber") == 2)
        {
            carname.text = "Jafeerson";
        }
        else if (PlayerPrefs.GetInt("BusNumber") == 3)
        {
            carname.text = "Lassiter";
        }
        else if (PlayerPrefs.GetInt("BusNumber") == 4)
        {
            carname.text = "SmithCoupe";
        }
    }
    /// <summary>
    /// Levels 1–3 are the classic mode. A "SoundOnOff" value of 0 means sound is on, which is why
    /// the click only plays on 0.
    /// </summary>
    public void Level1()
    {
        if (PlayerPrefs.GetInt("SoundOnOff") == 0)
        {
            button.Play();
        }
        // The track cycles 1, 2, 3 across each group of three levels, so track = (level − 1) % 3 +
        // 1: for example Level 4 gives track 1 and Level 8 gives track 2.
        PlayerPrefs.SetInt("LevelNumber", 1);
        PlayerPrefs.SetInt("TrackNumber", 1);


        //instrutions
        instr.SetActive(true);
        mode.sprite = clasmode;
        lap.sprite = laps;
        // This label holds the count for the mode's unit: laps "1" here, knocks "5" for levels
        // 4–6, and a time "01:30" for levels 7–9.
        lapknocktime.text = "1";
        // Shows 6 racers for levels 1–9 and 2 for the one-versus-one levels 10–12.
        racernum.text = "6";
        maps.sprite = map1;
        Descr.text = "Classic is the usual race mode, where the player races against a number of other racers try to cross the finish line first and the number of racers are always 6.";

    }
    /// <summary>
    /// Same as Level1 with level and track 2 and the second map.
    /// </summary>
    public void Level2()
    {
        if (PlayerPrefs.GetInt("SoundOnOff") == 0)
        {
            button.Play();
        }
        PlayerPrefs.SetInt("LevelNumber", 2);
        PlayerPrefs.SetInt("TrackNumber", 2);


        //instrutions
        instr.SetActive(true);
        mode.sprite = clasmode;
        lap.sprite = laps;
        lapknocktime.text = "1";
        racernum.text = "6";
        maps.sprite = map2;
        Descr.text = "Classic is the usual race mode, where the player races against a number of other racers try to cross the finish line first and the number of racers are always 6.";


    }
    /// <summary>
    /// Same as Level1 with level and track 3 and the third map.
    /// </summary>
    public void Level3()
    {
        if (PlayerPrefs.GetInt("SoundOnOff") == 0)
        {
            button.Play();
        }
        PlayerPrefs.SetInt("LevelNumber", 3);
        PlayerPrefs.SetInt("TrackNumber", 3);

        //instrutions
        instr.SetActive(true);
        mode.sprite = clasmode;
        lap.sprite = laps;
        lapknocktime.text = "1";
        racernum.text = "6";
        maps.sprite = map3;
        Descr.text = "Classic is the usual race mode, where the player races against a number of other racers try to cross the finish line first and the number of racers are always 6.";
    }
    /// <summary>
    /// Levels 4–6 use the knock sprites with "5" as the count. Level 4 saves TrackNumber 1 because
    /// the track cycle restarts here.
    /// </summary>
    public void Level4()
    {
        if (PlayerPrefs.GetInt("SoundOnOff") == 0)
        {
            button.Play();
        }
        PlayerPrefs.SetInt("LevelNumber", 4);
        PlayerPrefs.SetInt("TrackNumber", 1);

        //instrutions
        instr.SetActive(true);
        mode.sprite = knockmode;
        lap.sprite = knocks;
        lapknocktime.text = "5";
        racernum.text = "6";
        maps.sprite = map1;
        Descr.text = "In Elimination mode, the player faces off against other racer. The targets are other cars that are traveling the track. The event ends when the Player runs out or the maximum number of Checkpoints has been achieved.";
    }
    /// <summary>
    /// Knock mode on track 2.
    /// </summary>
    public void Level5()
    {
        if (PlayerPrefs.GetInt("SoundOnOff") == 0)
        {
            button.Play();
        }
        PlayerPrefs.SetInt("LevelNumber", 5);
        PlayerPrefs.SetInt("TrackNumber", 2);

        //instrutions
        instr.SetActive(true);
        mode.sprite = knockmode;
        lap.sprite = knocks;
        lapknocktime.text = "5";
        racernum.text = "6";
        maps.sprite = map2;
        Descr.text = "In Elimination mode, the player faces off against other racer. The targets are other cars that are traveling the track. The event ends when the Player runs out or the maximum number of Checkpoints has been achieved.";
    }
    /// <summary>
    /// Knock mode on track 3.
    /// </summary>
    public void Level6()
    {
        if (PlayerPrefs.GetInt("SoundOnOff") == 0)
        {
            button.Play();
        }
        PlayerPrefs.SetInt("LevelNumber", 6);
        PlayerPrefs.SetInt("TrackNumber", 3);

        //instrutions
        instr.SetActive(true);
        mode.sprite = knockmode;
        lap.sprite = knocks;
        lapknocktime.text = "5";
        racernum.text = "6";
        maps.sprite = map3;
        Descr.text = "In Elimination mode, the player faces off against other racer. The targets are other cars that are traveling the track. The event ends when the Player runs out or the maximum number of Checkpoints has been achieved.";
    }
    /// <summary>
    /// Levels 7–9 use the time sprites with "01:30" in the count label; the track cycle restarts at
    /// 1.
    /// </summary>
    public void Level7()
    {
        if (PlayerPrefs.GetInt("SoundOnOff") == 0)
        {
            button.Play();
        }
        PlayerPrefs.SetInt("LevelNumber", 7);
        PlayerPrefs.SetInt("TrackNumber", 1);

        //instrutions
        instr.SetActive(true);
        mode.sprite = timemode;
        lap.sprite = time;
        lapknocktime.text = "01:30";
        racernum.text = "6";
        maps.sprite = map1;
        Descr.text = "In Time Trail mode, Track is on for 100 Seconds, where the player races against a number of other racers. Try to cross the finish line first.";
    }
    /// <summary>
    /// Time mode on track 2.
    /// </summary>
    public void Level8()
    {
        if (PlayerPrefs.GetInt("SoundOnOff") == 0)
        {
            button.Play();
        }
        PlayerPrefs.SetInt("LevelNumber", 8);
        PlayerPrefs.SetInt("TrackNumber", 2);

        //instrutions
        instr.SetActive(true);
        mode.sprite = timemode;
        lap.sprite = time;
        lapknocktime.text = "01:30";
        racernum.text = "6";
        maps.sprite = map2;
        Descr.text = "In Time Trail mode, Track is on for 100 Seconds, where the player races against a number of other racers. Try to cross the finish line first.";
    }
    /// <summary>
    /// Time mode on track 3.
    /// </summary>
    public void Level9()
    {
        if (PlayerPrefs.GetInt("SoundOnOff") == 0)
        {
            button.Play();
        }
        PlayerPrefs.SetInt("LevelNumber", 9);
        PlayerPrefs.SetInt("TrackNumber", 3);

        //instrutions
        instr.SetActive(true);
        mode.sprite = timemode;
        lap.sprite = time;
        lapknocktime.text = "01:30";
        racernum.text = "6";
        maps.sprite = map3;
        Descr.text = "In Time Trail mode, Track is on for 100 Seconds, where the player races against a number of other racers. Try to cross the finish line first.";
    }
    /// <summary>
    /// Levels 10–12 reuse the lap sprite with one lap and a racer count of 2. The track cycle
    /// restarts at 1.
    /// </summary>
    public void Level10()
    {
        if (PlayerPrefs.GetInt("SoundOnOff") == 0)
        {
            button.Play();
        }
        PlayerPrefs.SetInt("LevelNumber", 10);
        PlayerPrefs.SetInt("TrackNumber", 1);


        //instrutions
        instr.SetActive(true);
        mode.sprite = onemode;
        lap.sprite = laps;
        lapknocktime.text = "1" ;
        racernum.text = "2";
        maps.sprite = map1;
        Descr.text = "One Versus One is exactly the same as Classic, except that the player faces off against just one racer using a different car. Try to cross the finish line first.";
    }
    /// <summary>
    /// One-versus-one on track 2.
    /// </summary>
    public void Level11()
    {
        if (PlayerPrefs.GetInt("SoundOnOff") == 0)
        {
            button.Play();
        }
        PlayerPrefs.SetInt("LevelNumber", 11);
        PlayerPrefs.SetInt("TrackNumber", 2);


        //instrutions
        instr.SetActive(true);
        mode.sprite = onemode;
        lap.sprite = laps;
        lapknocktime.text = "1";
        racernum.text = "2";
        maps.sprite = map2;
        Descr.text = "One Versus One is exactly the same as Classic, except that the player faces off against just one racer using a different car. Try to cross the finish line first.";
    }
    /// <summary>
    /// One-versus-one on track 3.
    /// </summary>
    public void Level12()
    {
        if (PlayerPrefs.GetInt("SoundOnOff") == 0)
        {
            button.Play();
        }
        PlayerPrefs.SetInt("LevelNumber", 12);
        PlayerPrefs.SetInt("TrackNumber", 3);


        //instrutions
        instr.SetActive(true);
        mode.sprite = onemode;
        lap.sprite = laps;
        lapknocktime.text = "1";
        racernum.text = "2";
        maps.sprite = map3;
        Descr.text = "One Versus One is exactly the same as Classic, except that the player faces off against just one racer using a different car. Try to cross the finish line first.";
    }



    /// <summary>
    /// Uses its own RaceButton sound, under the same "SoundOnOff" rule as the other buttons. The
    /// loading canvas is enabled before the load call, so it is up while the "Game" scene loads
    /// with whatever level and track were saved last.
    /// </summary>
    public void race()
    {
        if (PlayerPrefs.GetInt("SoundOnOff") == 0)
        {
            RaceButton.Play();
        }
        loading.enabled = true;
        Application.LoadLevel("Game");
    }
    /// <summary>
    /// Hides the panel without touching the saved level or track, so race still uses the last
    /// choice.
    /// </summary>
    public void back()
    {
        if (PlayerPrefs.GetInt("SoundOnOff") == 0)
        {
            button.Play();
        }
        instr.SetActive(false);
    }
}
