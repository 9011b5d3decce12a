using UnityEngine;

/// <summary>
/// Behaviour of a normal thrown potato. It spins on spawn and destroys itself after lifeTime
/// seconds. If it touches a Player-tagged collider, it gives back one potato. If it enters a "Coco"
/// trigger, both objects are destroyed. If it enters a "PowerUP" trigger of type "GS" with positive
/// points, those points are added to the player's numeroDeGuardaSois and both objects are
/// destroyed.
/// </summary>
public class TiroPlayer : MonoBehaviour
{
    
    [Header("Sobre o Tiro")]
    public float torquePower = 10;
    public int lifeTime = 6;

    [Header("Sobre o Player")]
    public GameObject player;



    void Start()
    {
        // The int Random.Range excludes 1, so the result is -1 or 0. -1 reverses the torque and 0
        // keeps it, so about half the throws spin each way.
        int geradorDeRotations = Random.Range(-1, 1);

        if (geradorDeRotations != 0)
        {
            torquePower *= geradorDeRotations;
        }

        if (player == null)
        {
            player = GameObject.FindGameObjectWithTag("Player");
        }

        Invoke("DestroyMe", lifeTime);
        gameObject.GetComponent<Rigidbody2D>().AddTorque(torquePower);
    }


    void DestroyMe()
    {
        Destroy(gameObject);
    }


    private void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            // The potato is credited to the object in the player field, which is the first
            // "Player"-tagged object when left unassigned, not necessarily the one hit.
            player.GetComponent<Interaction>().numberOfPotatos += 1;
            Destroy(gameObject);
        }
    }


    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Coco")
        {
            Destroy(gameObject);
            Destroy(other.gameObject);
        }

        if (other.tag == "PowerUP" && other.GetComponent<PowerUpType>().powerUpType == "GS" && other.GetComponent<PowerUpType>().pointsToGive > 0)
        {
            player.GetComponent<Interaction>().numeroDeGuardaSois += other.GetComponent<PowerUpType>().pointsToGive;

            Destroy(other.gameObject);
            Destroy(gameObject);
        }
    }
}
