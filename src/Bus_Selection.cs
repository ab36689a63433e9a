using UnityEngine;

/// <summary>
/// Level choice of the croc hunt: stores the environment and its level, then starts Game4.
/// </summary>
public class Bus_Selection : MonoBehaviour
{
    /// <summary>
    /// Set by the next-level buttons before they load this scene.
    /// </summary>
    public static bool win;

    public void env1 (int level)
    {
        PlayerPrefs.SetInt("env", 1);
        PlayerPrefs.SetInt("LevelNumber", level);
        thirdpe.win1 = true;
        Application.LoadLevel("Game4");
    }

    public void env2 (int level)
    {
        PlayerPrefs.SetInt("env", 2);
        PlayerPrefs.SetInt("LevelNumber1", level);
        thirdpe.win1 = true;
        Application.LoadLevel("Game4");
    }
}
