using UnityEngine;

/// <summary>
/// Spins the object around z at rotationRate degrees per second, independent of frame rate through
/// deltaTime.
/// </summary>
public class RotateForever : MonoBehaviour
{
   public float rotationRate = 1f;

    void Update()
    {
        transform.Rotate(0,0 , 1 * rotationRate * Time.deltaTime);
    }
}
