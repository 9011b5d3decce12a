/*
 * Spawns prefabToSpawn here, turned to face the direction of travel, and gives it an impulse of
 * direction times shootSpeed. The direction is shootDirection turned by this object's z angle
 * unless relativeToRotation is off; at z 90, (1, 1) becomes (-1, 1).
 */
using UnityEngine;

public class ObjectShooter : MonoBehaviour
{
    [Header("Object creation")]
    public GameObject prefabToSpawn;

    [Header("Other options")]
    public float shootSpeed = 5f;
    public Vector2 shootDirection = new Vector2(1f, 1f);
    public bool relativeToRotation = true;

    public void UltmateOnly()
    {
        Vector2 direction = relativeToRotation ? (Vector2)(Quaternion.Euler(0f, 0f, transform.eulerAngles.z) * shootDirection) : shootDirection;

        GameObject newObject = Instantiate(prefabToSpawn, transform.position, Quaternion.Euler(0f, 0f, Utils.Angle(direction)));

        Rigidbody2D rb = newObject.GetComponent<Rigidbody2D>();
        if (rb != null) rb.AddForce(direction * shootSpeed, ForceMode2D.Impulse);
    }
}
