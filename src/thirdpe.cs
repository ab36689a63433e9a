/*
 * Player-side trigger and audio logic for a creature that bites prey, swims and runs. Awake picks
 * the number of kills needed from PlayerPrefs env and level, stores it in killing and shows it in
 * valus. OnTriggerEnter handles a bite while crocanicontrol.cro.col is set: it hides the prey,
 * shows a matching civls object, disables the mobile canvas and schedules bitef three seconds
 * later. bitef counts the kill and can end the level through GamePoint. The water triggers keep
 * the static inWater flag, which Update reads to choose between walking and swimming sounds.
 * Update also fills and drains mainSlider, which gates the kj button.
 */
using UnityEngine;
using UnityEngine.UI;
using ControlFreak2;

public class thirdpe : MonoBehaviour {
 public static thirdpe th = null;
  public GameObject[] btns;
  public bool swim;
    public Canvas mobile;
    public GameObject[] civls;
	// Use this for initialization
	void Start () 
    {
	
	}
    /// <summary>
    /// Completed bites in this scene; Awake resets it to 0, and bitef compares it against b.
    /// </summary>
    public int kills;
    public Text valus;
    /// <summary>
    /// Bites still needed; it starts equal to b and drops by one with each bitef.
    /// </summary>
    public int a;
    /// <summary>
    /// Kill target, read from PlayerPrefs killing in Awake.
    /// </summary>
    public int b;
    /// <summary>
    /// Static gate: bitef updates the counter text and checks for a win only while this is true.
    /// </summary>
    public static bool win1;
    /// <summary>
    /// Set true once EndCanWin has been called, so it is not called again.
    /// </summary>
    public bool win;
    public ControlFreak2.TouchButton kj;
    /// <summary>
    /// True after ani1 has gone above 1; Update uses it to tell running apart from walking.
    /// </summary>
    public bool runq;
    public Slider mainSlider;

    public AudioSource swim1;
    public AudioSource walk1;
    public AudioSource walk2;
    public GameObject swim3;

    /// <summary>
    /// Static, so every instance shares it, and Awake does not reset it; only OnTriggerExit clears
    /// it.
    /// </summary>
    static bool inWater;
    void Awake()
    {

        th = this;
        kills = 0;


        // Table for env 1, keyed by LevelNumber 1 to 10: 3, 4, 5, 6, 8, 10, 12, 14, 16 and 20
        // kills. A level outside 1 to 10, or an env other than 1 or 2, leaves killing at its
        // earlier saved value, or 0 if it was never set.
        if (PlayerPrefs.GetInt("env") == 1)
        {


            if (PlayerPrefs.GetInt("LevelNumber") == 1)
            {


                PlayerPrefs.SetInt("killing", 3);
            }

            if (PlayerPrefs.GetInt("LevelNumber") == 2)
            {


                PlayerPrefs.SetInt("killing", 4);
            }

            if (PlayerPrefs.GetInt("LevelNumber") == 3)
            {


                PlayerPrefs.SetInt("killing", 5);
            }
            if (PlayerPrefs.GetInt("LevelNumber") == 4)
            {


                PlayerPrefs.SetInt("killing", 6);
            }

            if (PlayerPrefs.GetInt("LevelNumber") == 5)
            {


                PlayerPrefs.SetInt("killing", 8);
            }

            if (PlayerPrefs.GetInt("LevelNumber") == 6)
            {


                PlayerPrefs.SetInt("killing", 10);
            }
            if (PlayerPrefs.GetInt("LevelNumber") == 7)
            {


                PlayerPrefs.SetInt("killing", 12);
            }
            if (PlayerPrefs.GetInt("LevelNumber") == 8)
            {


                PlayerPrefs.SetInt("killing", 14);
            }
            if (PlayerPrefs.GetInt("LevelNumber") == 9)
            {


                PlayerPrefs.SetInt("killing", 16);
            }
            if (PlayerPrefs.GetInt("LevelNumber") == 10)
            {


                PlayerPrefs.SetInt("killing", 20);
            }

        }

        // Table for env 2, keyed by LevelNumber1 instead: 5, 7, 8, 6, 8, 10, 16, 18, 20 and 25
        // kills.
        if (PlayerPrefs.GetInt("env") == 2)
        {


            if (PlayerPrefs.GetInt("LevelNumber1") == 1)
            {


                PlayerPrefs.SetInt("killing", 5);
            }

            if (PlayerPrefs.GetInt("LevelNumber1") == 2)
            {


                PlayerPrefs.SetInt("killing", 7);
            }

            if (PlayerPrefs.GetInt("LevelNumber1") == 3)
            {


                PlayerPrefs.SetInt("killing", 8);
            }
            if (PlayerPrefs.GetInt("LevelNumber1") == 4)
            {


                PlayerPrefs.SetInt("killing", 6);
            }

            if (PlayerPrefs.GetInt("LevelNumber1") == 5)
            {


                PlayerPrefs.SetInt("killing", 8);
            }

            if (PlayerPrefs.GetInt("LevelNumber1") == 6)
            {


                PlayerPrefs.SetInt("killing", 10);
            }
            if (PlayerPrefs.GetInt("LevelNumber1") == 7)
            {


                PlayerPrefs.SetInt("killing", 16);
            }
            if (PlayerPrefs.GetInt("LevelNumber1") == 8)
            {


                PlayerPrefs.SetInt("killing", 18);
            }
            if (PlayerPrefs.GetInt("LevelNumber1") == 9)
            {


                PlayerPrefs.SetInt("killing", 20);
            }
            if (PlayerPrefs.GetInt("LevelNumber1") == 10)
            {


                PlayerPrefs.SetInt("killing", 25);
            }


        }







        // The target and the remaining count start from the same value; for example, env 1 with
        // LevelNumber 5 gives b = 8, a = 8 and the text 8.
        b = PlayerPrefs.GetInt("killing");
        a = b;
        PlayerPrefs.SetInt("killing", b);
        valus.text = (PlayerPrefs.GetInt("killing")).ToString();









    }
    /// <summary>
    /// Leaving water clears all the water state at once, which lets Update resume the walking
    /// sounds.
    /// </summary>
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "water")
        {
            swim = false;

            swim1.Stop();
            swim3.SetActive(false);
            inWater = false;
        }
    }
    
    /// <summary>
    /// Swimming effects run only while moving, that is above 0.2 on ani1; standing still in water
    /// stops the swim sound but keeps inWater set, so walking sounds stay muted.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "water")
        {

            if (crocanicontrol.cro.ani1 > 0.2f)
            {

                swim3.SetActive(true);
                // inWater is set only when the swim sound starts, together with stopping the
                // walking sounds, so the swap happens once per start rather than on every physics
                // step.
                if (!swim1.isPlaying)
                {
                    swim1.Play();
                    walk1.Stop();
                    walk2.Stop();
                    inWater = true;
                }

            }
            else
            {
                swim3.SetActive(false);
                swim1.Stop();

            }


        }
    }



 
    /// <summary>
    /// swim is set on any water contact, while inWater waits for movement in OnTriggerStay.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "water") 
        {
            swim = true;
        }



        // Bites are handled only while the controller's col flag is on; the water check above runs
        // either way.
        if (crocanicontrol.cro.col)
        {






            // Each prey tag runs the same steps with its own civls slot: civil1 to civil6 use
            // slots 0 to 5, chicken 6, goat 7, horse 8, cow 9, zebra 10 and stag 11, and sheep
            // shares slot 5 with civil6.
            if (other.gameObject.tag == "civil1")
            {
                // The parent of the collider's object is deactivated, not the collider's own
                // object.
                other.transform.parent.gameObject.SetActive(false);
                civls[0].SetActive(true);

                crocanicontrol.cro.bite1();
                // The mobile canvas stays disabled until bitef re-enables it three seconds later.
                mobile.enabled = false;
                 // Each bite schedules its own bitef, so two bites within three seconds count two
                 // kills and reset twice.
                 Invoke("bitef",3.0f);
                 crocanicontrol.cro.collides();
                 crocanicontrol.cro.enemykil = true;
            }




            if (other.gameObject.tag == "civil2")
            {

                other.transform.parent.gameObject.SetActive(false);
                civls[1].SetActive(true);

                crocanicontrol.cro.bite1();
                mobile.enabled = false;
                 Invoke("bitef",3.0f);
                 crocanicontrol.cro.collides();
                 crocanicontrol.cro.enemykil = true;
            }



            if (other.gameObject.tag == "civil3")
            {

                other.transform.parent.gameObject.SetActive(false);
                civls[2].SetActive(true);

                crocanicontrol.cro.bite1();
                mobile.enabled = false;
                 Invoke("bitef",3.0f);
                 crocanicontrol.cro.collides();
                 crocanicontrol.cro.enemykil = true;
            }



            if (other.gameObject.tag == "civil4")
            {

                other.transform.parent.gameObject.SetActive(false);
                civls[3].SetActive(true);

                crocanicontrol.cro.bite1();
                mobile.enabled = false;
                 Invoke("bitef",3.0f);
				 crocanicontrol.cro.collides();
				 crocanicontrol.cro.enemykil = true;
            }



            if (other.gameObject.tag == "civil5")
            {

                other.transform.parent.gameObject.SetActive(false);
                civls[4].SetActive(true);

                crocanicontrol.cro.bite1();
                mobile.enabled = false;
                 Invoke("bitef",3.0f);
				 crocanicontrol.cro.collides();
				 crocanicontrol.cro.enemykil = true;
                }



            if (other.gameObject.tag == "civil6")
            {

                other.transform.parent.gameObject.SetActive(false);
                civls[5].SetActive(true);

                crocanicontrol.cro.bite1();
                mobile.enabled = false;
                 Invoke("bitef",3.0f);
				 crocanicontrol.cro.collides();
				 crocanicontrol.cro.enemykil = true;
                }

            if (other.gameObject.tag == "chicken")
            {

                other.transform.parent.gameObject.SetActive(false);
                civls[6].SetActive(true);

                crocanicontrol.cro.bite1();
                mobile.enabled = false;
                 Invoke("bitef",3.0f);
				 crocanicontrol.cro.collides();
				 crocanicontrol.cro.enemykil = true;
                }
            if (other.gameObject.tag == "horse")
            {

                other.transform.parent.gameObject.SetActive(false);
                civls[8].SetActive(true);

                crocanicontrol.cro.bite1();
                mobile.enabled = false;
                 Invoke("bitef",3.0f);
                 crocanicontrol.cro.collides();
                 crocanicontrol.cro.enemykil = true;
            }

            if (other.gameObject.tag == "stag")
            {

                other.transform.parent.gameObject.SetActive(false);
                civls[11].SetActive(true);

                crocanicontrol.cro.bite1();
                mobile.enabled = false;
                 Invoke("bitef",3.0f);
                 crocanicontrol.cro.collides();
                 crocanicontrol.cro.enemykil = true;
            }
            if (other.gameObject.tag == "cow")
            {

                other.transform.parent.gameObject.SetActive(false);
                civls[9].SetActive(true);

                crocanicontrol.cro.bite1();
                mobile.enabled = false;
                 Invoke("bitef",3.0f);
                 crocanicontrol.cro.collides();
                 crocanicontrol.cro.enemykil = true;
            }
            if (other.gameObject.tag == "sheep")
            {

                other.transform.parent.gameObject.SetActive(false);
                civls[5].SetActive(true);

                crocanicontrol.cro.bite1();
                mobile.enabled = false;
                 Invoke("bitef",3.0f);
                 crocanicontrol.cro.collides();
                 crocanicontrol.cro.enemykil = true;
            }
            if (other.gameObject.tag == "goat")
            {

                other.transform.parent.gameObject.SetActive(false);
                civls[7].SetActive(true);

                crocanicontrol.cro.bite1();
                mobile.enabled = false;
                 Invoke("bitef",3.0f);
                 crocanicontrol.cro.collides();
                 crocanicontrol.cro.enemykil = true;
            }





            if (other.gameObject.tag == "zebra")
            {

                other.transform.parent.gameObject.SetActive(false);
                civls[10].SetActive(true);

                crocanicontrol.cro.bite1();
                mobile.enabled = false;
                 Invoke("bitef",3.0f);
                 crocanicontrol.cro.collides();
                 crocanicontrol.cro.enemykil = true;
            }








        





        
         }




    }
    /// <summary>
    /// Ends a bite: it clears the controller's bite state and hides all twelve civls slots, so
    /// civls needs at least twelve entries.
    /// </summary>
    void bitef()
    {   

         crocanicontrol.cro.bite1false();
         civls[0].SetActive(false);
         civls[1].SetActive(false);
         civls[2].SetActive(false);
         civls[3].SetActive(false);
         civls[4].SetActive(false);
         civls[5].SetActive(false);
         civls[6].SetActive(false);
         civls[7].SetActive(false);
         civls[8].SetActive(false);
         civls[9].SetActive(false);
         civls[10].SetActive(false);
         civls[11].SetActive(false);

         // kills and a move together, so kills + a stays equal to b.
         kills = kills + 1;
         a = a - 1;
         mobile.enabled = true;
         // Each kill adds 0.1 to the slider on manage.manageobject.
         manage.manageobject.mainSlider.value = manage.manageobject.mainSlider.value + 0.1f;
         // While win1 is false, the kill still counts, but the text update and the win check are
         // skipped.
         if (win1 == true)
         {
             valus.text = a.ToString();
             if (win == false)
             {
                 // Equality test: with b = 3, the third bitef calls EndCanWin and sets win, so
                 // later kills do nothing more.
                 if (kills == b)
                 {
                     GamePoint.game.EndCanWin();
					 win = true;
                 }
             }


         }
    }
    void bitoff()
    {

        
    }
      


	// Update is called once per frame
    void Update()
    {

        // Walking sounds play only out of water and while ani1 is above 0.2; walk2 starts and
        // stops with walk1, keyed on walk1 alone.
        if (!inWater)
        {
            if (crocanicontrol.cro.ani1 > 0.2f)
            {







                if (!walk1.isPlaying)
                {

                    walk1.Play();
                    walk2.Play();
                }








            }
            else
            {



                walk1.Stop();

                walk2.Stop();

            }
        }

        if (inWater)
        {

            walk1.Stop();

            walk2.Stop();
        }








        // The button's press binding turns off only at exactly 0 and turns back on only above 0.4,
        // so between those values it keeps its last state. Reaching exactly 0 relies on the Slider
        // clamping its value at its minimum.
        if (mainSlider.value < 1)
        {

            if (mainSlider.value == 0)
            {
                kj.pressBinding.enabled = false;
            }
            if (mainSlider.value > 0.4)
            {
                kj.pressBinding.enabled = true;
            }
            // Refills at 0.1 per second while not running, so from 0 it takes 4 seconds to
            // re-enable the button and 10 seconds to fill. runq still holds its value from the
            // previous frame here, because it is updated below.
            if (crocanicontrol.cro.ani1 <= 1 && runq == false)
            {



                mainSlider.value = mainSlider.value + Time.deltaTime * 0.1f;


            }
        }

        // When ani1 is exactly 1, runq keeps its previous value.
        if (crocanicontrol.cro.ani1 < 1)
        {


            runq = false;
        }


        if (crocanicontrol.cro.ani1 > 1)
        {


            runq = true;
        }


        // Drains at 0.2 per second while running, twice the refill rate, so a full slider empties
        // in 5 seconds.
        if (crocanicontrol.cro.ani1 > 1 && runq == true)
        {




            mainSlider.value = mainSlider.value - Time.deltaTime * 0.2f;


        }
    }
}
