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
	private int i = 0;
	private int j;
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
		// Cars tagged "Vehicle" plus one for the player; with 5 such cars j is 6, so the sixth hit
		// triggers an elimination.
		j = AICars.Length + 1;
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
			i = i + 1;
			// The count only resets when it reaches j, so if cars are removed and j drops below i,
			// this test stays false.
			if ( i == j)
			{
				knock.text = (i+" One ").ToString();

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
				i = 0;
			}
		}
	}
}
