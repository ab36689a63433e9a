/*
 * Activates this character when a collider tagged Player enters its trigger, by enabling its
 * NavMeshAgent and agent_script and setting the Animator's run flag.
 */
using UnityEngine;
using UnityEngine.AI;

public class hiphop : MonoBehaviour {

    private NavMeshAgent agent;
    private Animator animator;
    // Use this for initialization
    void Start () {
        // Cached here because OnTriggerEnter needs both components.
        agent = GetComponent<NavMeshAgent>();
        animator = GetComponent<Animator>();








    }


    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
           agent.enabled = true;
           gameObject.GetComponent<agent_script>().enabled = true;
           animator.SetBool("run", true);
            
        }


        




    }









    // Update is called once per frame
    void Update () {
	
	}
}
