/*
 * Reads the stored "winorretry" flag once at start: 0 shows the retry button and failure image, 1
 * shows the next button and completion image, and any other value leaves all four objects as they
 * were.
 */
using UnityEngine;

public class EndingScreen : MonoBehaviour {
    public GameObject tryBtn;
    public GameObject nextBtn;
    public GameObject imageFailed;
    public GameObject imageComplete;
    public GameObject loadImage;

    // Use this for initialization
    void Start () {
        if (PlayerPrefs.GetInt("winorretry") == 0)
        {
            tryBtn.SetActive(true);
            nextBtn.SetActive(false);
            imageFailed.SetActive(true);
            imageComplete.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("winorretry") == 1)
        {
            tryBtn.SetActive(false);
            nextBtn.SetActive(true);
            imageFailed.SetActive(false);
            imageComplete.SetActive(true);
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
