using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Public hooks with empty bodies, kept so UI events can point at them.
/// </summary>
public class native : MonoBehaviour
{

    // Use this for initialization
    void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        
    }

    public void native1()
    {


    }


    public void native2()
    {


    }

    public void native3()
    {


    }
}
