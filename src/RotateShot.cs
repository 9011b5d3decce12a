using UnityEngine;

/// <summary>
/// Holds a rotation rate and has no behaviour of its own.
/// </summary>
public class RotateShot : MonoBehaviour
{
   public float rotationRate = 1f;
}
