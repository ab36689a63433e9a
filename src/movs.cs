/*
 * Drives one character's Animator walk and push flags and a footstep AudioSource. Other code
 * reaches it through the static ani field, which is set in Awake.
 */
using UnityEngine;

public class movs : MonoBehaviour
{

    public static movs ani;
  
    Animator animator;
    void Start ()
    {
       
        animator = GetComponent<Animator>();
     
      

    }
   
	void Awake()
	{
       ani = this;


	}


    public AudioSource v1;
    public void walk()
    {
        animator.SetBool("walk", true);
       
       

        // Checked so that repeated walk calls don't restart the sound from its beginning.
        if (!v1.isPlaying)
        {
            v1.Play();
        }


    }
    public void idle()
    {
        animator.SetBool("walk", false);
        
        v1.Stop();

    }
    public void push()
    {
        animator.SetBool("push", true);

    }
    public void pushstop()
    {
        animator.SetBool("push", false);

    }
    void Update ()
    {

      
    }
   
}
