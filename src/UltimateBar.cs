using UnityEngine;


/// <summary>
/// Shows MyGameController.progressToUlt as a sprite bar. Below 0.07 it shows frame 0, hides the Q
/// prompt and re-arms the pop animation. From 0.14 up to 1 it picks frames 1 to 13 in steps of
/// 0.07. Between 0.07 and 0.14 no frame is assigned, so the last one stays. At 1 it swaps to the
/// animated object, stops this object's audio, plays "UltimatePoping" once per fill and can show
/// the Q button. sprites must hold at least 14 entries.
/// </summary>
public class UltimateBar : MonoBehaviour
{
    private GameObject gameController;

    [Header("Animation")]
    public GameObject spriteNormal;
    public GameObject spriteAnimada;
    public Sprite[] sprites;
    public Animator anim;


    [Header("Tutorial")]
    public GameObject qButton;
    public bool isFirstTimeUlt;
    /// <summary>
    /// Lets the empty-bar branch hide the Q button only once, after it has been shown.
    /// </summary>
    private bool isQButtonShown =false;




    /// <summary>
    /// Cleared when the pop animation plays and set again when the bar empties, so the animation
    /// runs once per fill.
    /// </summary>
    bool neverDoneAnimation = true;
    /// <summary>
    /// Starts true, so the clip plays on the first empty frame. It is set again only when the bar
    /// is full, so the clip also plays each time the bar drops back below 0.07, such as right after
    /// an ult resets progress.
    /// </summary>
    bool neverDoneAudio = true;
    // Start is called before the first frame update
    void Start()
    {
        gameController = GameObject.FindGameObjectWithTag("MyGameController");

        // The animated bar starts hidden, and only a full bar shows it.
        spriteAnimada.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

        // Change bar sprite as the progressToUlt increases
        if (gameController.GetComponent<MyGameController>().progressToUlt < 0.07)
        {
            spriteNormal.SetActive(true);
            spriteAnimada.SetActive(false);
            if (neverDoneAudio == true)
            {
                GetComponent<AudioSource>().Play();
                neverDoneAudio = false;
            }
            

            // Frame 0 is the empty bar.
            spriteNormal.GetComponent<SpriteRenderer>().sprite = sprites[0];

            if (isQButtonShown)
            {
                qButton.SetActive(false);
                isQButtonShown = false;
            }

            neverDoneAnimation = true;
        }
        else
        {
            // MyGameController clamps progress to exactly 1, so this branch holds until the ult is
            // used.
            if (gameController.GetComponent<MyGameController>().progressToUlt >= 1)
            {
                spriteNormal.SetActive(false);
                spriteAnimada.SetActive(true);

                // Stops this object's AudioSource while the bar is full.
                gameObject.GetComponent<AudioSource>().Stop();
                neverDoneAudio = true;
                
                if (neverDoneAnimation == true)
                {
                    anim.Play("UltimatePoping");
                    neverDoneAnimation = false;
                }
   
                // isFirstTimeUlt is never set back to true here, so the Q prompt appears at most
                // once for this component.
                if (isFirstTimeUlt) // first time show Q
                {
                    qButton.SetActive(true);
                    Debug.Log("Ativou");

                    isFirstTimeUlt = false;
                    isQButtonShown = true;
                }

            }
            else
            {
                // The thresholds go down in steps of 0.07, from 0.98 (frame 13) to 0.14 (frame 1).
                // A progress of 0.5 fails 0.56 and passes 0.49, so frame 6 is shown.
                if (gameController.GetComponent<MyGameController>().progressToUlt >= 0.98)
                {
                    spriteNormal.GetComponent<SpriteRenderer>().sprite = sprites[13];
                }
                else
                {
                    if (gameController.GetComponent<MyGameController>().progressToUlt >= 0.91)
                    {
                        spriteNormal.GetComponent<SpriteRenderer>().sprite = sprites[12];
                    }
                    else
                    {
                        if (gameController.GetComponent<MyGameController>().progressToUlt >= 0.84)
                        {
                            spriteNormal.GetComponent<SpriteRenderer>().sprite = sprites[11];
                        }
                        else
                        {
                            if (gameController.GetComponent<MyGameController>().progressToUlt >= 0.77)
                            {
                                spriteNormal.GetComponent<SpriteRenderer>().sprite = sprites[10];
                            }
                            else
                            {
                                if (gameController.GetComponent<MyGameController>().progressToUlt >= 0.7)
                                {
                                    spriteNormal.GetComponent<SpriteRenderer>().sprite = sprites[9];
                                }
                                else
                                {
                                    if (gameController.GetComponent<MyGameController>().progressToUlt >= 0.63)
                                    {
                                        spriteNormal.GetComponent<SpriteRenderer>().sprite = sprites[8];
                                    }
                                    else
                                    {
                                        if (gameController.GetComponent<MyGameController>().progressToUlt >= 0.56)
                                        {
                                            spriteNormal.GetComponent<SpriteRenderer>().sprite = sprites[7];
                                        }
                                        else
                                        {
                                            if (gameController.GetComponent<MyGameController>().progressToUlt >= 0.49)
                                            {
                                                spriteNormal.GetComponent<SpriteRenderer>().sprite = sprites[6];
                                            }
                                            else
                                            {
                                                if (gameController.GetComponent<MyGameController>().progressToUlt >= 0.42)
                                                {
                                                    spriteNormal.GetComponent<SpriteRenderer>().sprite = sprites[5];
                                                }
                                                else
                                                {
                                                    if (gameController.GetComponent<MyGameController>().progressToUlt >= 0.35)
                                                    {
                                                        spriteNormal.GetComponent<SpriteRenderer>().sprite = sprites[4];
                                                    }
                                                    else
                                                    {
                                                        if (gameController.GetComponent<MyGameController>().progressToUlt >= 0.28)
                                                        {
                                                            spriteNormal.GetComponent<SpriteRenderer>().sprite = sprites[3];
                                                        }
                                                        else
                                                        {
                                                            if (gameController.GetComponent<MyGameController>().progressToUlt >= 0.21)
                                                            {
                                                                spriteNormal.GetComponent<SpriteRenderer>().sprite = sprites[2];
                                                            }
                                                            else
                                                            {
                                                                // This is the lowest threshold, so 0.07 up to just
                                                                // below 0.14 falls through and keeps the current
                                                                // frame.
                                                                if (gameController.GetComponent<MyGameController>().progressToUlt >= 0.14)
                                                                {
                                                                    spriteNormal.GetComponent<SpriteRenderer>().sprite = sprites[1];


                                                                    

                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
