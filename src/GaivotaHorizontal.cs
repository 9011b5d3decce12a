/*
 * Drives one flying gull. Start finds the game controller and schedules the gull's removal after
 * lifeTime seconds. Trigger hits from normal and ultimate shots lower health, and the finish zone
 * reports to ScoreOnKill. At zero health the gull reports the kill, turns off its collider, plays
 * a clip and is knocked sideways and up while Update shrinks it. SpawnPoop may drop one dropping,
 * using the controller's chance setting.
 */
using UnityEngine;

public class GaivotaHorizontal : MonoBehaviour
{
    [Header("GameController")]
    public GameObject myGameController;

    [Header("Vida")]
    public float lifeTime = 15f;
    public float health = 1f;

    [Header("Outros")]
    public GameObject cocoPrefab;
    /// <summary>
    /// Counts droppings made; SpawnPoop only acts while this is below 1, so each gull drops at most
    /// one.
    /// </summary>
    int counter = 0;
    ScoreOnKill scoreOnKillRef;

    public AudioClip[] poopSounds;
    [Header("Som")]
    public AudioClip[] comendoNoAr;


    Rigidbody2D rb2d;
    bool dead = false;

    void Start()
    {

        if (myGameController == null)
        {
            myGameController = GameObject.FindGameObjectWithTag("MyGameController");
        }
        Invoke("DestroyMe", lifeTime);
        rb2d = gameObject.GetComponent<Rigidbody2D>();
        scoreOnKillRef = gameObject.GetComponent<ScoreOnKill>();
    }

    void Update()
    {
        float scalex = transform.localScale.x;
        float scaley = transform.localScale.y;
        float scalez = transform.localScale.z;

        // The scale is worked out every frame but only written once dead; at 0.65 per second a
        // scale of 1 reaches zero after about 1.5 seconds and then stays there until the object is
        // destroyed.
        scalex = Mathf.Max(0f, scalex - 0.65f * Time.deltaTime);
        scaley = Mathf.Max(0f, scaley - 0.65f * Time.deltaTime);
        scalez = Mathf.Max(0f, scalez - 0.65f * Time.deltaTime);

        if (dead == true)
        {
            transform.localScale = new Vector3(scalex, scaley, scalez);
        }

    }

    void DestroyMe()
    {
        Destroy(gameObject);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Tiro")
        {
            health -= 1;

            // Only the normal shot is destroyed on contact; the ultimate branch below leaves its
            // projectile in place.
            Destroy(other.gameObject);

            if (health <= 0)
            {
                scoreOnKillRef.DestroyedByShot();
                // Disabling the collider stops further trigger calls, so the kill is reported only
                // once.
                GetComponent<BoxCollider2D>().enabled = false;

                dead = true;

                ComendoNoArSound();

                // flipX true gives (5, 3), pushing the body right and up; otherwise (-5, 3) pushes
                // it left and up.
                if (GetComponent<SpriteRenderer>().flipX)
                {
                    rb2d.velocity = new Vector2(5f, 3f);
                }
                else
                {
                    rb2d.velocity = new Vector2(-5f, 3f);
                }
                
            }
        }

        if (other.tag == "TiroUltimate")
        {
            health -= 1;

            if (health <= 0)
            {
                scoreOnKillRef.DestroyedByUlt();
                GetComponent<BoxCollider2D>().enabled = false;

                dead = true;

                ComendoNoArSound();

                if (GetComponent<SpriteRenderer>().flipX)
                {
                    rb2d.velocity = new Vector2(5f, 3f);
                }
                else
                {
                    rb2d.velocity = new Vector2(-5f, 3f);
                }
                
            }
        }

        if (other.tag == "Finish")
        {

            // The finish zone only reports the score; the gull is not removed here and stays until
            // its lifetime runs out.
            scoreOnKillRef.DestroyedByFinish();


            Debug.Log("Finished");
        }
    }

    public void SpawnPoop()
    {
        // Random.Range with ints returns 0 to 99, so a chance of 30 lets 31 of the 100 values
        // pass.
        if (counter < 1 && Random.Range(0, 100) <= myGameController.GetComponent<MyGameController>().chanceToSpawnGaivotaCoco)
        {
            int randomIndex = Random.Range(0, poopSounds.Length);
            gameObject.GetComponent<AudioSource>().clip = poopSounds[randomIndex];
            gameObject.GetComponent<AudioSource>().Play();
            Debug.Log("Audio GH");

            // The dropping spawns at the first child's position, so the prefab needs at least one
            // child transform.
            Vector3 pos = gameObject.transform.GetChild(0).position;
            Instantiate(cocoPrefab, pos, Quaternion.identity);

        
            counter++;
        }
    }

    public void ComendoNoArSound()
    {
        int randomIndex = Random.Range(0, comendoNoAr.Length);
        gameObject.GetComponent<AudioSource>().clip = comendoNoAr[randomIndex];
        gameObject.GetComponent<AudioSource>().Play();
    }


}
