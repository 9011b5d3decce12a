using UnityEngine;

/// <summary>
/// Data read by TiroPlayer: a type string and the number of points a hit passes to the player's
/// numeroDeGuardaSois.
/// </summary>
public class PowerUpType : MonoBehaviour
{
    public string powerUpType = "GS";
    public int pointsToGive = 1;
}
