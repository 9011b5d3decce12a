/*
 * Runs a seagull enemy that always destroys itself lifeTime seconds after Start. Hits from tagged
 * trigger colliders lower its health, and the tag decides what happens when health reaches zero.
 * On death it reports the cause to ScoreOnKill or starts its animation, disables its box collider,
 * plays a sound and gets flung upward. Update then shrinks it each frame until the timed destroy.
 * If gaivotaSplit is set, its two GaivotaSpawner components are removed once after death.
 */
using UnityEngine;

public class Gaivota : MonoBehaviour
{
    [Header("Vida")] 
    public float lifeTime = 6;
    /// <summary>
    /// Each qualifying hit subtracts 1, so the default of 1 dies on the first hit.
    /// </summary>
    public float health = 1;

    [Header("GameController")]
    public GameObject myGameController;

    [Header("Som")]
    public AudioClip[] comendoNoAr;
    public AudioClip[] comendoNaMesa;
    
    private ScoreOnKill scoreOnKillRef;

    private Rigidbody2D rb2d;

    /// <summary>
    /// Set once health reaches zero; Update applies the shrink only while this is true.
    /// </summary>
    private bool dead;

    /// <summary>
    /// Lets the split run on just one frame after death instead of every frame.
    /// </summary>
    private bool neverDone = true;
    
    public bool gaivotaSplit = false;

    private void Start()
    {
        if (myGameController == null) myGameController = GameObject.FindGameObjectWithTag("MyGameController");

        scoreOnKillRef = gameObject.GetComponent<ScoreOnKill>();
        rb2d = gameObject.GetComponent<Rigidbody2D>();

        // Scheduled whatever happens, so a killed gull keeps shrinking until this timer removes
        // it.
        Invoke("DestroyMe", lifeTime);
    }

    private void Update()
    {
        var localScaleX = transform.localScale.x;
        var localScaleY = transform.localScale.y;
        var localScaleZ = transform.localScale.z;

        // Scale drops 0.65 per second and is clamped at 0, so a scale of 1 reaches 0 after about
        // 1.54 seconds.
        localScaleX = Mathf.Max(0f, localScaleX - .65f * Time.deltaTime);
        localScaleY = Mathf.Max(0f, localScaleY - .65f * Time.deltaTime);
        localScaleZ = Mathf.Max(0f, localScaleZ - .65f * Time.deltaTime);

        if (dead)
        {
            transform.localScale = new Vector3(localScaleX, localScaleY, localScaleZ);
            if (neverDone && gaivotaSplit){
                SplitOnly();
                neverDone=false;
            }
        }
    }
    
    private void DestroyMe()
    {
        Destroy(gameObject);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Tiro")
        {
            health--;
            // Only a normal shot is consumed here; an ultimate shot is left alone.
            Destroy(other.gameObject);

            if (health <= 0)
            {
                scoreOnKillRef.DestroyedByShot();
                GetComponent<BoxCollider2D>().enabled = false;
                dead = true;

                ComendoNoArSound();

                // When flipX is set the body is thrown right and up at (5, 3); otherwise left and
                // up at (-5, 3).
                if (GetComponent<SpriteRenderer>().flipX) rb2d.velocity = new Vector2(5, 3);
                else rb2d.velocity = new Vector2(-5, 3);
            }
        }

        if (other.tag == "TiroUltimate")
        {
            health--;

            if (health <= 0)
            {
                scoreOnKillRef.DestroyedByUlt();
                GetComponent<BoxCollider2D>().enabled = false;
                dead = true;

                ComendoNoArSound();

                if (GetComponent<SpriteRenderer>().flipX) rb2d.velocity = new Vector2(5, 3);
                else rb2d.velocity = new Vector2(-5, 3);
            }
        }

        // Table hits score nothing. They only start the ScoreOnKill animation, and only the "Mesa"
        // tag also plays the table sound.
        if (other.tag == "MesaCollision")
        {
            health--;

            if (health <= 0)
            {
                GetComponent<BoxCollider2D>().enabled = false;
                dead = true;

                scoreOnKillRef.PlayAnimation();

                if (GetComponent<SpriteRenderer>().flipX) rb2d.velocity = new Vector2(5, 3);
                else rb2d.velocity = new Vector2(-5, 3);
            }
        }

        if (other.tag == "Mesa")
        {
            health--;

            if (health <= 0)
            {
                GetComponent<BoxCollider2D>().enabled = false;
                dead = true;

                scoreOnKillRef.PlayAnimation();

                ComendoNaMesaSound();

                if (GetComponent<SpriteRenderer>().flipX) rb2d.velocity = new Vector2(5, 3);
                else rb2d.velocity = new Vector2(-5, 3);
            }
        }

        // Reaching the finish changes neither health nor death state; it only reports.
        if (other.tag == "Finish")
        {
            scoreOnKillRef.DestroyedByFinish();
            Debug.Log("Finished");
        }
    }

    public void ComendoNoArSound()
    {
        var soundChoice = Random.Range(0, comendoNoAr.Length);
        gameObject.GetComponent<AudioSource>().clip = comendoNoAr[soundChoice];
        gameObject.GetComponent<AudioSource>().Play();
    }
    public void ComendoNaMesaSound()
    {
        var soundChoice = Random.Range(0, comendoNaMesa.Length);
        gameObject.GetComponent<AudioSource>().clip = comendoNaMesa[soundChoice];
        gameObject.GetComponent<AudioSource>().Play();
    }

    public void SplitOnly(){
        // Indexes 0 and 1 directly, so the object must carry at least two GaivotaSpawner
        // components.
        GaivotaSpawner[] gaivotaSpawner = gameObject.GetComponents<GaivotaSpawner>();
        Destroy(gaivotaSpawner[0]);
        Destroy(gaivotaSpawner[1]);
    }
}
