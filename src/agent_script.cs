using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Makes the prey flee: off until hiphop turns it on, then each frame the agent heads for the
/// point opposite the player.
/// </summary>
public class agent_script : MonoBehaviour
{
    NavMeshAgent agent;
    Transform player;

    void Start ()
    {
        agent = GetComponent<NavMeshAgent>();
        player = GameObject.FindWithTag("Player").transform;
    }

    void Update ()
    {
        agent.SetDestination(transform.position + (transform.position - player.position));
    }
}
