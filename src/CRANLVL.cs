/*
 * Calls EndCan on the assigned GamePoint when a collider tagged machine leaves this trigger.
 */
using UnityEngine;
using UnityEngine.UI;

public class CRANLVL : MonoBehaviour
{
	
    public GamePoint a;
	void Start ()
    {
	
	}
	
    void OnTriggerExit(Collider other)
     {
     
     
		  if (other.gameObject.tag == "machine")
         {
		 
		      a.EndCan();
		 
         }



     }
	void Update ()
    {
	
	
	}
}
