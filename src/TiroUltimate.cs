using UnityEngine;

/// <summary>
/// Spawn behaviour matches TiroPlayer.Start: the torque direction is picked from -1 or 0, the
/// player is found by tag if unset, and the object destroys itself after lifeTime seconds. This
/// class has no collision handling.
/// </summary>
public class TiroUltimate : MonoBehaviour
{

    [Header("Sobre o Tiro")]
    public float torquePower = 10;
    public int lifeTime = 6;

    [Header("Sobre o Player")]
    public GameObject player;

    void Start()
    {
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

}
