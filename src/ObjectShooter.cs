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
        Vector2 worldShootDirection = relativeToRotation ? (Vector2)(Quaternion.Euler(0f, 0f, transform.eulerAngles.z) * shootDirection) : shootDirection;

        GameObject newObject = Instantiate(prefabToSpawn);
        newObject.transform.position = transform.position;
        newObject.transform.eulerAngles = new Vector3(0f, 0f, Utils.Angle(worldShootDirection));

        Rigidbody2D otherRigidbody = newObject.GetComponent<Rigidbody2D>();

        if (otherRigidbody != null)
        {
            otherRigidbody.AddForce(worldShootDirection * shootSpeed, ForceMode2D.Impulse);
        }
    }
}
