using UnityEngine;

/// <summary>
/// Holds a knockout object reference and does nothing per frame.
/// </summary>
public class GameManagement : MonoBehaviour {
    public GameObject knockout;
    // Use this for initialization
    void Awake () {
	
	}
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	    
	}
}
