using UnityEngine;
using UnityEngine.UI;

public class imgcolorch : MonoBehaviour {
	public Image imga;
	// Use this for initialization
	void Start () {
		// Picks a new random hue every 0.5 s, fully saturated, with brightness between 0.5 and 1,
		// so the colour is never dark.
		InvokeRepeating ("color",0.5f,0.5f);
	}

	void color(){


	

		imga.color = UnityEngine.Random.ColorHSV (0f, 1f, 1f, 1f, 0.5f, 1f);










	}

	// Update is called once per frame
	void Update () {
	}
}
