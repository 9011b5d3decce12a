/*
 * Spawns thrown objects at this object's position on two keys. The first key fires prefabToSpawn.
 * It is limited by creationRate and by the numberOfPotatos count on playerParent's Interaction,
 * which each shot lowers by one. Pressing it with none left plays a refusal clip. The second key
 * fires prefabToSpawnUltimate only when MyGameController.progressToUlt has reached 1, and then
 * sets that progress back to 0. Both shots get a BulletAttribute with this shooter's player number
 * and an impulse along shootDirection.
 */
using UnityEngine;

[AddComponentMenu("Playground/Player Shot Spawner")]
public class PlayerShotSpawner : MonoBehaviour
{
    [Header("Controls")]

    public KeyCode keyToPress = KeyCode.Space;
    public KeyCode keyToPress2 = KeyCode.Q;

    [Header("Game Controller")]

    public GameObject myGameController;

    [Header("Object creation")]

    public GameObject prefabToSpawn;
    public GameObject prefabToSpawnUltimate;


    [Header("Other options")]
    public float creationRate = 0.5f;
    public float shootSpeed = 5f;
    public Vector2 shootDirection = new Vector2(1f, 1f);
    public bool relativeToRotation = true;

    [Header("Saunds")]
    public AudioClip[] arremessos;
    public AudioClip[] arremessosUlt;
    public AudioClip[] negandoMunition;
    private AudioSource thisAudio;

    private float timeOfLastSpawn;
    private int playerNumber;

    public GameObject playerParent;


    [Header("Anim")]
    public Animator animator;

    private void Start()
    {
        // Starting at -creationRate makes the first shot allowed as soon as the game begins.
        timeOfLastSpawn = -creationRate;

        // 0 when this object is tagged "Player", 1 for any other tag.
        playerNumber = gameObject.CompareTag("Player") ? 0 : 1;

        

        if (playerParent == null)
        {
            playerParent = GameObject.FindGameObjectWithTag("Player");
        }

        thisAudio = gameObject.GetComponent<AudioSource>();

        if (myGameController == null)
        {
            myGameController = GameObject.FindGameObjectWithTag("MyGameController");
        }

    }

    private void Update()
    {
        // With creationRate 0.5 and the last shot at 3.2 s, holding the key fires again at 3.7 s
        // or later.
        if (Input.GetKey(keyToPress) && Time.time >= timeOfLastSpawn + creationRate && playerParent.GetComponent<Interaction>().numberOfPotatos > 0)
        {
            // When relativeToRotation is set, the direction turns with the object's z angle. A
            // shootDirection of (1,1) on an object rotated 90° becomes (-1,1).
            Vector2 worldShootDirection = relativeToRotation ? (Vector2)(Quaternion.Euler(0f, 0f, transform.eulerAngles.z) * shootDirection) : shootDirection;

            GameObject newObject = Instantiate(prefabToSpawn);
            newObject.transform.position = transform.position;
            newObject.transform.eulerAngles = new Vector3(0f, 0f, Utils.Angle(worldShootDirection));

            Rigidbody2D otherRigidbody = newObject.GetComponent<Rigidbody2D>();

            if (otherRigidbody != null)
            {
                // The force is not normalised. The default (1,1) at speed 5 gives an impulse of
                // about 7.07.
                otherRigidbody.AddForce(worldShootDirection * shootSpeed, ForceMode2D.Impulse);
            }

            BulletAttribute bulletAttribute = newObject.GetComponent<BulletAttribute>();
            if (bulletAttribute == null)
            {
                bulletAttribute = newObject.AddComponent<BulletAttribute>();
            }

            bulletAttribute.playerId = playerNumber;


            timeOfLastSpawn = Time.time;

            playerParent.GetComponent<Interaction>().numberOfPotatos--;

            int sorteio = UnityEngine.Random.Range(0, arremessos.Length);

            thisAudio.clip = arremessos[sorteio];
            thisAudio.Play();

        }
        else if (Input.GetKeyDown(keyToPress) && playerParent.GetComponent<Interaction>().numberOfPotatos <= 0)
        {
            int sorteio = UnityEngine.Random.Range(0, negandoMunition.Length);
            thisAudio.clip = negandoMunition[sorteio];
            thisAudio.Play();
        }

        // creationRate does not limit this shot. Setting progressToUlt to 0 blocks another until
        // the bar refills, and timeOfLastSpawn is also updated, which delays the next normal shot.
        if (Input.GetKey(keyToPress2) && myGameController.GetComponent<MyGameController>().progressToUlt >= 1)
        {
            Vector2 worldShootDirection = relativeToRotation ? (Vector2)(Quaternion.Euler(0f, 0f, transform.eulerAngles.z) * shootDirection) : shootDirection;

            GameObject newObject = Instantiate(prefabToSpawnUltimate);
            newObject.transform.position = transform.position;
            newObject.transform.eulerAngles = new Vector3(0f, 0f, Utils.Angle(worldShootDirection));

            Rigidbody2D otherRigidbody = newObject.GetComponent<Rigidbody2D>();

            if (otherRigidbody != null)
            {
                otherRigidbody.AddForce(worldShootDirection * shootSpeed, ForceMode2D.Impulse);
            }

            BulletAttribute bulletAttribute = newObject.GetComponent<BulletAttribute>();
            if (bulletAttribute == null)
            {
                bulletAttribute = newObject.AddComponent<BulletAttribute>();
            }

            bulletAttribute.playerId = playerNumber;


            timeOfLastSpawn = Time.time;

            Debug.Log("Ultou");
            animator.Play("Personagem_TacandoBatata");

            myGameController.GetComponent<MyGameController>().progressToUlt = 0;

            int sorteio = UnityEngine.Random.Range(0, arremessosUlt.Length);

            thisAudio.clip = arremessosUlt[sorteio];
            thisAudio.Play();
        }
    }

    /// <summary>
    /// Draws the shoot direction in the editor, rotated by the same z angle used when firing.
    /// </summary>
    void OnDrawGizmosSelected()
    {
        if (enabled)
        {
            float relativeRotation = relativeToRotation ? transform.rotation.eulerAngles.z : 0f;

            Utils.DrawShootArrowGizmo(transform.position, shootDirection, relativeRotation, 1f);
        }
    }

}
