/*
 * Tracks a beach table and its optional umbrella as they are hit by gulls, droppings and kamikaze
 * gulls. While the umbrella is up, gull and dropping hits wear it down instead of the table. After
 * three such hits the umbrella is taken down and its health refilled. Table hits lower vidaDaMesa
 * and swap the fries sprite to match. At zero the table counts itself out of the game controller's
 * total and stops reacting. Interaction calls PutUmbrela to raise the umbrella again.
 */
using UnityEngine;

public class GuardaSol : MonoBehaviour
{
    [Header("Game Controller")]
    public GameObject myGameController;

    [Header("Sobre a Mesa")]
    public int vidaDoGuardaSol = 3;
    public int vidaDaMesa = 3;
    public GameObject guardaSolChildren;
    public bool comGuardaSol;


    BoxCollider2D bc;
    bool mesaQuebrada = false;
    public GameObject aboveMesaTrigger;

    [Header("Sobre Animacao")]
    public Animator animator;
    public GameObject batatas;
    public Sprite[] spriteBatatas;

    public GameObject guardaSolCollision;

    [Header("Som")]
    public AudioClip[] gaivotasBatendo;
    public AudioClip quebrando, abrindo; 
    void Start()
    {
        if (myGameController == null)
        {
            myGameController = GameObject.FindGameObjectWithTag("MyGameController");
        }
        // spriteBatatas is indexed by the table's remaining health, so it needs vidaDaMesa + 1
        // entries: with 3 that is indexes 0 to 3.
        batatas.GetComponent<SpriteRenderer>().sprite = spriteBatatas[vidaDaMesa];

        if (comGuardaSol == false)
        {
            guardaSolChildren.GetComponent<SpriteRenderer>().enabled = false;
        }

        bc = gameObject.GetComponent<BoxCollider2D>();

    }

    void Update()
    {
        // Re-enables the umbrella sprite every frame it is up, undoing the hide done in Start once
        // PutUmbrela sets the flag.
        if (comGuardaSol == true)
        {
            guardaSolChildren.GetComponent<SpriteRenderer>().enabled = true;
        }
    }

    public void PutUmbrela()
    {
        comGuardaSol = true;
        animator.SetBool("comGuardaSol", true); 
        guardaSolCollision.SetActive(true);

        gameObject.GetComponent<AudioSource>().clip = abrindo;
        gameObject.GetComponent<AudioSource>().Play();
        Debug.Log("Audio GS Abrindo");
    }

    public void RemoveUmbrela()
    {
        comGuardaSol = false;
        animator.SetBool("comGuardaSol", false);
        guardaSolCollision.SetActive(false);
        gameObject.GetComponent<AudioSource>().clip = quebrando;
        gameObject.GetComponent<AudioSource>().Play();
        Debug.Log("Audio GS Quebrando");
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // Once broken the table ignores every later trigger; its collider is also turned off
        // below.
        if (mesaQuebrada == false)
        {
            if (other.tag == "Gaivota")
            {
                if (comGuardaSol == true)
                {
                    vidaDoGuardaSol -= 1;
                    TomandoHitGuardaSol();
                    if (vidaDoGuardaSol <= 0)
                    {
                        comGuardaSol = false;
                        RemoveUmbrela();
                        // Health is refilled to 3 here so the next raised umbrella again takes
                        // three hits.
                        vidaDoGuardaSol = 3;
                    }
                }
                else
                {
                    // Each table hit lowers health by one and picks the matching sprite, so going
                    // from 3 to 2 shows spriteBatatas[2].
                    vidaDaMesa -= 1;
                    batatas.GetComponent<SpriteRenderer>().sprite = spriteBatatas[vidaDaMesa];
                    TomandoHitGuardaSol();
                }
            }

            if (other.tag == "Coco")
            {

                if (comGuardaSol == true)
                {
                    vidaDoGuardaSol -= 1;
                    TomandoHitGuardaSol();
                    if (vidaDoGuardaSol <= 0)
                    {
                        comGuardaSol = false;
                        RemoveUmbrela();
                        vidaDoGuardaSol = 3;
                    }

                }
                else
                {
                    vidaDaMesa -= 1;
                    batatas.GetComponent<SpriteRenderer>().sprite = spriteBatatas[vidaDaMesa];
                    TomandoHitMesa();

                }
            }

            if (other.tag == "GaivotaKamikaze")
            {
                // Kamikaze gulls skip the umbrella check and always damage the table.
                vidaDaMesa -= 1;
                batatas.GetComponent<SpriteRenderer>().sprite = spriteBatatas[vidaDaMesa];
                TomandoHitMesa(); 
            }

            // Checked after every trigger while unbroken, so the table is counted out once, on the
            // hit that brings it to zero.
            if (vidaDaMesa <= 0)
            {
                myGameController.GetComponent<MyGameController>().numeroDeMesas -= 1;
                gameObject.GetComponent<BoxCollider2D>().enabled = false;
                mesaQuebrada = true;
                aboveMesaTrigger.SetActive(false);
            }
        }
    }

    public void TomandoHitGuardaSol()
    {
        int randomIndex = Random.Range(0, gaivotasBatendo.Length);
        gameObject.GetComponent<AudioSource>().clip = gaivotasBatendo[randomIndex];
        gameObject.GetComponent<AudioSource>().Play();
    }
    public void TomandoHitMesa()
    {
        int randomIndex = Random.Range(0, gaivotasBatendo.Length);
        gameObject.GetComponent<AudioSource>().clip = gaivotasBatendo[randomIndex];
        gameObject.GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// Takes the umbrella down and refills its health only when vidaDoGuardaSol is already at or
    /// below zero; otherwise does nothing.
    /// </summary>
    public void CheckVidaGuardaSol()
    {
        if (vidaDoGuardaSol <= 0)
        {
            RemoveUmbrela();
            vidaDoGuardaSol = 3;
        }
    }
}
