using UnityEngine;

/// <summary>
/// Drives the croc's animator from the move, run and attack input, and plays its bite.
/// </summary>
public class crocanicontrol : MonoBehaviour
{
    public static crocanicontrol cro;
    // Above 0.2 the croc moves, above 1 it runs.
    public float ani1;
    // True while attack is held; thirdpe only counts catches then.
    public bool col;
    public bool enemykil;
    public AudioSource bite;
    Animator animator;

    void Awake ()
    {
        cro = this;
    }

    void Start ()
    {
        animator = GetComponent<Animator>();
    }

    void Update ()
    {
        ani1 = Input.GetAxis("Vertical");
        // Running doubles the speed, but only while the run button has stamina to press.
        if (Input.GetButton("Run") && thirdpe.th.kj.pressBinding.enabled)
        {
            ani1 = ani1 * 2;
        }
        animator.SetFloat("ani1", ani1);
        col = Input.GetButton("Fire1");
    }

    public void bite1 ()
    {
        animator.SetBool("bite", true);
    }

    public void bite1false ()
    {
        animator.SetBool("bite", false);
        enemykil = false;
    }

    public void collides ()
    {
        bite.Play();
    }
}
