using UnityEngine;

/// <summary>
/// Only holds two canvas references; no logic here uses them.
/// </summary>
public class EndingCube : MonoBehaviour {

	public Canvas RccCanvas;
	public Canvas EndCanvas;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
