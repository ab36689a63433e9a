using UnityEngine;

/// <summary>
/// Keeps this object facing the object tagged "Player"; Start throws if none exists.
/// </summary>
public class LIGHT : MonoBehaviour {

    Transform player;
    
   // Use this for initialization
	void Start () {
        player = GameObject.FindWithTag("Player").transform;
    }
	
	// Update is called once per frame
	void Update () {
        transform.LookAt(player.position);
    }
}
