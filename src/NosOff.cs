using UnityEngine;
using UnityEngine.UI;

public class NosOff : MonoBehaviour {
    public Slider sld;
    public GameObject nos;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "Player")
        {
            print("yes");
            sld.value = 0.01f;
            GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        }
    }
}
