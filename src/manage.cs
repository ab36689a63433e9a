using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Gives thirdpe's catches the stamina slider through a static reference.
/// </summary>
public class manage : MonoBehaviour
{
    public static manage manageobject;
    public Slider mainSlider;

    void Awake ()
    {
        manageobject = this;
    }
}
