using UnityEngine;

/// <summary>
/// Ends a croc round: a loss, or a win that first raises the level of the active environment.
/// </summary>
public class GamePoint : MonoBehaviour
{
    public static GamePoint game;
    public PauseSetting pause;

    void Awake ()
    {
        game = this;
    }

    public void EndCan ()
    {
        pause.continfal();
    }

    /// <summary>
    /// env 1 raises LevelNumber, env 2 raises LevelNumber1; continwin and Restart1 read it less one.
    /// </summary>
    public void EndCanWin ()
    {
        if (PlayerPrefs.GetInt("env") == 1)
        {
            PlayerPrefs.SetInt("LevelNumber", PlayerPrefs.GetInt("LevelNumber") + 1);
        }
        if (PlayerPrefs.GetInt("env") == 2)
        {
            PlayerPrefs.SetInt("LevelNumber1", PlayerPrefs.GetInt("LevelNumber1") + 1);
        }
        pause.continwin();
    }
}
