using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Eliminates racers that reach this trigger last in a round: once as many hits as cars have been
/// counted, the one causing the final hit is removed.
/// </summary>
public class CheckKnock : MonoBehaviour
{
	public Text knock;
	private int hits = 0;
	private int hitsNeeded;
	private int winorretry;
	private GameObject[] AICars;
	
	public GameObject WinorFail;
	public Sprite failed;
	public Text WFText;

    // Use this for initialization
    void Start()
    {
		AICars = GameObject.FindGameObjectsWithTag("Vehicle");
	}

    // Update is called once per frame
    void Update()
    {
		AICars = GameObject.FindGameObjectsWithTag("Vehicle");
		// Cars tagged "Vehicle" plus one for the player; with 5 such cars hitsNeeded is 6, so the
		// sixth hit triggers an elimination.
		hitsNeeded = AICars.Length + 1;
	}
	void func()
	{
		Application.LoadLevel("PlayScreen");
		PlayerPrefs.SetInt("winning", 1);
	}
    private void OnTriggerEnter(Collider other)
    {
		if (other.gameObject.tag == "Vehicle" || other.gameObject.tag == "Player")
		{
			hits = hits + 1;
			// The count only resets when it reaches hitsNeeded, so if cars are removed and hitsNeeded
			// drops below hits, this test stays false.
			if ( hits == hitsNeeded)
			{
				knock.text = hits + " One ";

				if (other.gameObject.tag == "Vehicle")
				{
					other.gameObject.SetActive(false);
				}
				else if (other.gameObject.tag == "Player")
                {
					WinorFail.SetActive(true);
					WFText.text = PlayerPrefs.GetInt("PlayerPos").ToString() + "  Position";
					// The delay keeps the position panel on screen for 3 seconds before the scene
					// changes.
					Invoke("func", 3f);
				}
				hits = 0;
			}
		}
	}
}
