/*
 * Runs a falling dropping. It plays a random falling sound on Start and always schedules its own
 * destruction after lifetime seconds. An ultimate shot removes it at once. A normal shot or a
 * table hit starts the CocoEnd animation, stops it, and destroys it 0.7 seconds later. A table hit
 * also plays a splat sound, switches off gravity and the collider, so the dropping stays where it
 * landed.
 */
using UnityEngine;

public class GaivotaCoco : MonoBehaviour
{
    [Header("Coco")]
    public int lifetime = 6;

    [Header("GameController")]
    public GameObject myGameController;

    public Animator animator;

    [Header("Som")]
    private AudioSource audioSource;
    public AudioClip[] cocoEspatifando;
    public AudioClip[] cocoCaindo;
    
    private void Start()
    {
        if (myGameController == null) myGameController = GameObject.FindGameObjectWithTag("MyGameController");

        animator = gameObject.GetComponent<Animator>();
        audioSource = gameObject.GetComponent<AudioSource>();
        
        var soundChoice = Random.Range(0, cocoCaindo.Length);
        audioSource.clip = cocoCaindo[soundChoice];
        audioSource.Play();

        // Stays pending even when a hit schedules a sooner destroy; whichever call comes first
        // removes the object.
        Invoke("DestroyMe", lifetime);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "TiroUltimate") Destroy(gameObject);

        if (other.tag == "Tiro")
        {
            animator.Play("CocoEnd");

            var rb2d = gameObject.GetComponent<Rigidbody2D>();

            rb2d.velocity = Vector2.zero;

            Invoke("DestroyMe", .7f);
        }

        if (other.tag == "MesaCollision" || other.tag == "Mesa")
        {
            animator.Play("CocoEnd");
            var soundChoice = Random.Range(0, cocoEspatifando.Length);
            audioSource.clip = cocoEspatifando[soundChoice];
            audioSource.Play();


            var rb2d = gameObject.GetComponent<Rigidbody2D>();

            rb2d.velocity = Vector2.zero;
            rb2d.gravityScale = 0;
            // Turning the collider off stops any more trigger hits during the closing 0.7 seconds.
            gameObject.GetComponent<CircleCollider2D>().enabled = false;

            Invoke("DestroyMe", .7f);
        }
    }

    private void DestroyMe()
    {
        Destroy(gameObject);
    }
}
