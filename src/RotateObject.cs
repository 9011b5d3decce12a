using UnityEngine;

/// <summary>
/// Every 2 seconds, starting 2 seconds after Start, snaps the z rotation to a random angle between
/// minAngle and maxAngle.
/// </summary>
public class RotateObject : MonoBehaviour
{
    public float maxAngle;
    public float minAngle;
    public int rotationToGo;


    void Start()
    {
        InvokeRepeating("RotateFunction", 2f, 2f);
    }

    void RotateFunction()
    {
        // The int cast drops the fraction toward zero, so 37.8 becomes 37.
        rotationToGo = (int)Random.Range(minAngle, maxAngle);

        transform.eulerAngles = new Vector3(0, 0, rotationToGo);
    }
}
